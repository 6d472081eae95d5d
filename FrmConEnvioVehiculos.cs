/*
 * Reads the autos table of a received shipment from the sismue folder under the application
 * directory through the VFP OLE DB provider and shows it read-only, filtered on the holding
 * repartición's fields. The constructor's unfiltered load fixes the total. Each Buscar then
 * rebuilds donde and the positional parameter list in step, reloads dt and recomputes the row
 * count, the number of bajas and the summed current value. The organismo text box and combo stay
 * in sync, with carga_combo silencing the combo handler while code changes its selection, and the
 * SQL CE connection only feeds that combo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using WFInventario.Enti_Mue;
using WFInventario.Logica;

namespace WFInventario
{
    /// <summary>
    /// Consulta de un envío de Vehículos ya descomprimido por ClEnvioVehiculos.VerDatosEnvio en
    /// sismue\autos.dbf (solo lectura). Filtra por organismo, dependencia y repartición
    /// poseedora (org1, dep1, rep1), tipo de movimiento, rango de número de movimiento y dominio,
    /// y muestra la cantidad y el valor actual. Modelo: FrmConEnvioInmueble.
    /// </summary>
    public class FrmConEnvioVehiculos : Form
    {
        /// <summary>
        /// Used only to fill the organismo combo through ReparticionBL on Load.
        /// </summary>
        SqlCeConnection conex = null;
        string folder_DBF = "";
        DataTable dt = null;
        /// <summary>Vacío o "WHERE ..."; cada "?" corresponde, en orden, a un elemento de parametros.</summary>
        string donde = "";
        List<OleDbParameter> parametros = new List<OleDbParameter>();
        /// <summary>
        /// Row count of the unfiltered load made in the constructor; searches never change it, and
        /// contarRegF relies on it to skip the no-selection warning when the file itself is empty.
        /// </summary>
        int total = 0;
        /// <summary>
        /// Guard flag: 1 while code moves cbOrga's selection, so the combo's handler does not
        /// rewrite tbOrga.
        /// </summary>
        int carga_combo = 0;

        private GroupBox gbBuscar;
        private Label label1, label2, label3, label4, label5, label6, label7;
        private TextBox tbOrga, tbDep, tbRep, tbDesde, tbHasta, tbDominio;
        private ComboBox cbOrga, cbTipo;
        private Button btBuscar, btLimpiar, btSalir;
        private DataGridView DG_Vehiculos;
        private Label lbArchivo, lbRegistros, lbSeleccion, lbCantidad, lbImporte;

        public FrmConEnvioVehiculos(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
            folder_DBF = AppDomain.CurrentDomain.BaseDirectory + "sismue";
            lbArchivo.Text = "Archivo: " + folder_DBF + @"\autos.dbf";

            // With donde still empty the whole autos table is read, and that row count becomes
            // total for the life of the form.
            CargarDatos();
            total = dt == null ? 0 : dt.Rows.Count;
            lbRegistros.Text = "Total de Vehículos en envío: " + total.ToString("#,##0");
            if (total == 0)
            {
                MessageBox.Show("El archivo viene vacío, sin registros", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The close waits for the first Shown event, so an empty shipment never leaves
                // this form open.
                Shown += new EventHandler(MyForm_CloseOnStart);
            }
            contarRegF();
        }

        private void MyForm_CloseOnStart(object sender, EventArgs e)
        {
            Visible = false;
            Close();
        }

        private void FrmConEnvioVehiculos_Load(object sender, EventArgs e)
        {
            // Raised during the fill so the index changes it causes do not copy anything into
            // tbOrga.
            carga_combo = 1;
            ReparticionBL RBL = new ReparticionBL();
            // Sin DataSource: con el combo enlazado Mono no deja SelectedIndex en -1 (vuelve al primero).
            cbOrga.DisplayMember = "Nombre";
            cbOrga.Items.AddRange(RBL.GetAllOrgaAlf(conex).ToArray());
            cbOrga.SelectedIndex = -1;
            carga_combo = 0;
        }

        private void CargarDatos()
        {
            Cursor = Cursors.WaitCursor;
            OleDbConnection conDBF = null;
            try
            {
                // The folder is the data source; the table name autos in the query maps to
                // autos.dbf inside it.
                conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF.Open();
                dt = new DataTable("GridEnvio");
                // The sort is org1, dep1, rep1, then nromov, so each holding repartición's
                // movements appear together.
                string consultaSql = "select tipomovi, org1, dep1, rep1, reparti1, nromov, mod, codmarca, marca, deta_uso, "
                                   + "let, numero, pat_nueva, nro_motor, nro_chasis, org2, dep2, rep2, titular, preuni, preact, "
                                   + "femovim, baja, febaja from autos " + donde
                                   + " order by org1, dep1, rep1, nromov";
                OleDbCommand custCMD = new OleDbCommand(consultaSql, conDBF);
                // Fresh copies are added because an OleDbParameter cannot sit in two parameter
                // collections and each call creates a new command; keeping list order keeps each
                // value aligned with its ? in donde.
                foreach (OleDbParameter par in parametros)
                {
                    OleDbParameter copia = new OleDbParameter(par.ParameterName, par.OleDbType);
                    copia.Value = par.Value;
                    custCMD.Parameters.Add(copia);
                }
                new OleDbDataAdapter(custCMD).Fill(dt);
                DG_Vehiculos.AutoGenerateColumns = false;
                DG_Vehiculos.DataSource = dt;
            }
            catch (Exception ex)
            {
                // Errors are only shown; on failure the grid is not rebound and keeps its earlier
                // rows.
                MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                // Runs on success and on failure, so the DBF is never left open; dt keeps its rows
                // after the close.
                if (conDBF != null) conDBF.Close();
            }
        }

        /// <summary>Cantidad de filas, de bajas y suma del valor actual de la selección.</summary>
        private void contarRegF()
        {
            int sub = dt == null ? 0 : dt.Rows.Count;
            decimal importe = 0;
            int bajas = 0;
            if (sub > 0)
            {
                importe = Convert.ToDecimal(dt.Compute("SUM(preact)", ""));
                bajas = Convert.ToInt32(dt.Compute("COUNT(tipomovi)", "tipomovi = 'B'"));
            }
            lbSeleccion.Text = "Seleccionados: " + sub.ToString("#,##0");
            lbCantidad.Text = "Bajas: " + bajas.ToString("#,##0");
            lbImporte.Text = "Valor Actual: " + importe.ToString("#,##0.00");
            // Shown only when a filter emptied a non-empty file; the constructor already handles
            // the empty file.
            if (sub == 0 && total > 0)
                MessageBox.Show("No hay registros seleccionados", "Atención", MessageBoxButtons.OK);
        }

        private string agregarParametro(OleDbType tipo, object valor)
        {
            // All parameters share the name ? since the provider matches them by position; the
            // caller appends the returned ? to the filter text at the moment the value is queued.
            OleDbParameter par = new OleDbParameter("?", tipo);
            par.Value = valor;
            parametros.Add(par);
            return "?";
        }

        /// <summary>Agrega "campo = ?" con el entero del cuadro; false si no es un número.</summary>
        private bool filtroEntero(TextBox tb, string campo, List<string> filtros)
        {
            // An empty or all-blank box adds no condition and lets the search continue.
            if (tb.Text.Trim() == "") return true;
            int valor;
            if (!int.TryParse(tb.Text.Trim(), out valor))
            {
                MessageBox.Show("Valor inválido - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tb.Focus();
                // false aborts btBuscar_Click before donde changes, so the grid keeps the previous
                // search.
                return false;
            }
            filtros.Add(campo + " = " + agregarParametro(OleDbType.Integer, valor));
            return true;
        }

        /// <summary>
        /// Arma el WHERE. nromov es texto (nume + auto, 6 caracteres) y con SET EXACT OFF el
        /// "hasta" incluye todo lo que empieza con él; el dominio busca las patentes que empiezan
        /// con lo tipeado.
        /// </summary>
        private void btBuscar_Click(object sender, EventArgs e)
        {
            List<string> filtros = new List<string>();
            // Emptied first so leftovers from the last search do not misalign the new
            // placeholders.
            parametros.Clear();
            // Short-circuit evaluation stops at the first non-numeric box; later boxes are not
            // validated.
            if (!filtroEntero(tbOrga, "org1", filtros) || !filtroEntero(tbDep, "dep1", filtros) || !filtroEntero(tbRep, "rep1", filtros))
                return;
            if (cbTipo.SelectedIndex > 0)
                filtros.Add("tipomovi = '" + cbTipo.Text.Substring(0, 1) + "'");

            // A hasta typed alone becomes desde, giving an exact search instead of an open range.
            if (tbDesde.Text == "" && tbHasta.Text != "") { tbDesde.Text = tbHasta.Text; tbHasta.Text = ""; }
            // Ordinal order matches how the text field compares; desde 000200 with hasta 000100 is
            // swapped in the boxes before the filter is built.
            if (tbDesde.Text != "" && tbHasta.Text != "" && string.CompareOrdinal(tbDesde.Text, tbHasta.Text) > 0)
            {
                string aux = tbDesde.Text; tbDesde.Text = tbHasta.Text; tbHasta.Text = aux;
            }
            if (tbDesde.Text != "")
            {
                if (tbHasta.Text == "")
                    filtros.Add("nromov = " + agregarParametro(OleDbType.VarChar, tbDesde.Text));
                else
                    filtros.Add("nromov >= " + agregarParametro(OleDbType.VarChar, tbDesde.Text)
                              + " AND nromov <= " + agregarParametro(OleDbType.VarChar, tbHasta.Text));
            }
            // Blank or spaces means no plate filter; the text is trimmed and uppercased before
            // binding, so ' ab123 ' is sent as AB123.
            if (tbDominio.Text.Trim() != "")
                filtros.Add("pat_nueva = " + agregarParametro(OleDbType.VarChar, tbDominio.Text.Trim().ToUpper()));

            // Example: Rep 5, desde 000100 and hasta 000200 give WHERE rep1 = ? AND nromov >= ?
            // AND nromov <= ? with three parameters in that order.
            donde = filtros.Count == 0 ? "" : "WHERE " + string.Join(" AND ", filtros);
            CargarDatos();
            contarRegF();
        }

        private void btLimpiar_Click(object sender, EventArgs e)
        {
            // Resets the inputs, dominio included, without searching again; donde still holds the
            // last filter.
            tbOrga.Text = ""; tbDep.Text = ""; tbRep.Text = "";
            tbDesde.Text = ""; tbHasta.Text = ""; tbDominio.Text = "";
            cbOrga.SelectedIndex = -1;
            cbTipo.SelectedIndex = 0;
        }

        private void btSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbOrga_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a user selection reaches the box: changes made while carga_combo is 1, or to no
            // selection, are ignored.
            if (carga_combo == 0 && cbOrga.SelectedIndex != -1)
                tbOrga.Text = ((Organismo)cbOrga.SelectedItem).Org.ToString();
        }

        /// <summary>El envío puede traer organismos que no están en la base: el código tipeado manda.</summary>
        private void tbOrga_Leave(object sender, EventArgs e)
        {
            carga_combo = 1;
            // Starts from no selection, so a typed code absent from the combo leaves it blank but
            // keeps the text.
            cbOrga.SelectedIndex = -1;
            int i = 0;
            // Every item is checked; if two share the code, the later one ends up selected.
            foreach (Organismo Org in cbOrga.Items)
            {
                if (Org.Org.ToString() == tbOrga.Text.Trim()) cbOrga.SelectedIndex = i;
                i++;
            }
            carga_combo = 0;
        }

        /// <summary>
        /// Las fechas en blanco se muestran vacías: el DBF las entrega como 30/12/1899 y el envío de
        /// vehículos graba 01/01/1900 cuando no hay fecha.
        /// </summary>
        private void DG_Vehiculos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Everything before the cutoff is blanked, which covers both blank-date values
            // described above; FormattingApplied keeps the grid from formatting the value again.
            if (e.Value is DateTime && (DateTime)e.Value < new DateTime(1900, 1, 2))
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
        }

        private DataGridViewTextBoxColumn Columna(string campo, string titulo, int ancho, string formato)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = campo;
            c.Name = campo;
            c.HeaderText = titulo;
            c.Width = ancho;
            if (formato != "")
            {
                c.DefaultCellStyle.Format = formato;
                // Right alignment only for numeric formats; date (d) and plain text columns keep
                // the default.
                if (formato != "d") c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            return c;
        }

        /// <summary>
        /// The Columna field names have to match the select in CargarDatos; AutoGenerateColumns is
        /// off, so the grid shows exactly these columns and any name the query lacks stays empty.
        /// </summary>
        private void InitializeComponent()
        {
            // El tamaño va antes de agregar los controles anclados, así no se estiran de más.
            ClientSize = new Size(1000, 548);
            gbBuscar = new GroupBox { Text = "Buscar", Location = new Point(12, 25), Size = new Size(976, 78) };
            label1 = new Label { Text = "Organismo:", Location = new Point(10, 22), AutoSize = true };
            tbOrga = new TextBox { Location = new Point(80, 19), Size = new Size(30, 20), MaxLength = 2 };
            cbOrga = new ComboBox { Location = new Point(115, 19), Size = new Size(260, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            label2 = new Label { Text = "Dep:", Location = new Point(385, 22), AutoSize = true };
            tbDep = new TextBox { Location = new Point(418, 19), Size = new Size(30, 20), MaxLength = 2 };
            label3 = new Label { Text = "Rep:", Location = new Point(458, 22), AutoSize = true };
            tbRep = new TextBox { Location = new Point(490, 19), Size = new Size(40, 20), MaxLength = 4 };
            label4 = new Label { Text = "Movimiento:", Location = new Point(10, 50), AutoSize = true };
            cbTipo = new ComboBox { Location = new Point(80, 47), Size = new Size(130, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbTipo.Items.AddRange(new object[] { "Todos", "A - Altas", "I - Inventario", "B - Bajas", "L - Tránsito" });
            cbTipo.SelectedIndex = 0;
            label5 = new Label { Text = "Nº Movim. desde:", Location = new Point(230, 50), AutoSize = true };
            tbDesde = new TextBox { Location = new Point(325, 47), Size = new Size(60, 20), MaxLength = 6 };
            label6 = new Label { Text = "hasta:", Location = new Point(395, 50), AutoSize = true };
            tbHasta = new TextBox { Location = new Point(435, 47), Size = new Size(60, 20), MaxLength = 6 };
            label7 = new Label { Text = "Dominio:", Location = new Point(520, 50), AutoSize = true };
            tbDominio = new TextBox { Location = new Point(575, 47), Size = new Size(90, 20), MaxLength = 12, CharacterCasing = CharacterCasing.Upper };
            btBuscar = new Button { Text = "&Buscar", Location = new Point(800, 45), Size = new Size(75, 23) };
            btLimpiar = new Button { Text = "&Limpiar", Location = new Point(885, 45), Size = new Size(75, 23) };
            gbBuscar.Controls.AddRange(new Control[] { label1, tbOrga, cbOrga, label2, tbDep, label3, tbRep, label4, cbTipo,
                label5, tbDesde, label6, tbHasta, label7, tbDominio, btBuscar, btLimpiar });

            lbArchivo = new Label { Location = new Point(12, 6), AutoSize = true };
            DG_Vehiculos = new DataGridView
            {
                Location = new Point(12, 110), Size = new Size(976, 400),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersWidth = 20,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false
            };
            DG_Vehiculos.Columns.AddRange(new DataGridViewColumn[] {
                Columna("tipomovi", "Mov", 35, ""), Columna("org1", "Org", 35, "0"), Columna("dep1", "Dep", 35, "0"),
                Columna("rep1", "Rep", 40, "0"), Columna("reparti1", "Repartición Poseedora", 160, ""), Columna("nromov", "Nº Movim.", 65, ""),
                Columna("mod", "Modelo", 50, "0"), Columna("codmarca", "Cód.", 45, ""), Columna("marca", "Marca", 150, ""),
                Columna("deta_uso", "Uso", 100, ""), Columna("let", "Let", 30, ""), Columna("numero", "Número", 65, "0"),
                Columna("pat_nueva", "Dominio", 75, ""), Columna("nro_motor", "Nº Motor", 110, ""), Columna("nro_chasis", "Nº Chasis", 110, ""),
                Columna("org2", "Org Tit.", 50, "0"), Columna("dep2", "Dep Tit.", 50, "0"), Columna("rep2", "Rep Tit.", 50, "0"),
                Columna("titular", "Tit", 30, ""), Columna("preuni", "Precio Unit.", 85, "#,##0.00"), Columna("preact", "Valor Actual", 90, "#,##0.00"),
                Columna("femovim", "F.Movim.", 75, "d"), Columna("baja", "Baja", 35, ""), Columna("febaja", "F.Baja", 75, "d") });
            DG_Vehiculos.CellFormatting += DG_Vehiculos_CellFormatting;

            AnchorStyles abajo = AnchorStyles.Bottom | AnchorStyles.Left;
            lbRegistros = new Label { Location = new Point(12, 520), AutoSize = true, Anchor = abajo };
            lbSeleccion = new Label { Location = new Point(250, 520), AutoSize = true, Anchor = abajo };
            lbCantidad = new Label { Location = new Point(420, 520), AutoSize = true, Anchor = abajo };
            lbImporte = new Label { Location = new Point(580, 520), AutoSize = true, Anchor = abajo };
            btSalir = new Button { Text = "&Salir", Location = new Point(913, 515), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

            btBuscar.Click += btBuscar_Click;
            btLimpiar.Click += btLimpiar_Click;
            btSalir.Click += btSalir_Click;
            cbOrga.SelectedIndexChanged += cbOrga_SelectedIndexChanged;
            tbOrga.Leave += tbOrga_Leave;
            Load += FrmConEnvioVehiculos_Load;

            Controls.AddRange(new Control[] { lbArchivo, gbBuscar, DG_Vehiculos, lbRegistros, lbSeleccion, lbCantidad, lbImporte, btSalir });
            CancelButton = btSalir;
            MinimumSize = new Size(800, 400);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Consulta de envio/recepción de Vehículos";
        }
    }
}
