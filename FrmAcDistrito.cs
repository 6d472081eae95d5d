/*
 * Lists, filters, adds, renames and deletes rows of the distrito table through a grid and a hidden
 * data panel, using a SqlCeConnection handed in by the caller. Load sets the user mode from the
 * TipoUsuario app setting, then CargarDatos fills the grid through LocalidadBL.GetGridDistri with
 * the WHERE text held in donde; the search button, a click on the department column and each
 * deletion rebuild or reuse that text and reload. Add and edit share one data panel: accion_cfg
 * records which one opened it, and btActualiza_Click reads it to choose UPDATE or INSERT. A single
 * SqlCeCommand field runs every statement, with its parameters cleared before each use.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using WFInventario.Enti_Mue;

namespace WFInventario
{
    /// <summary>
    /// ABM de la tabla DISTRITO (DPTO, DIS, NOMBRE nvarchar(25), idDISTRITO numeric(18,0) PK).
    /// Se abre desde FrmAcUbiGeo con la conexion ya abierta, que este formulario nunca cierra.
    /// </summary>
    public class FrmAcDistrito : Form
    {
        private System.Windows.Forms.Label label4, label2, label1, label33, label32, label6, lbID;
        private System.Windows.Forms.TextBox tbDptoPri, tbDisPri, tbNombre, tbDisDat, tbNombreDat, tbID;
        private System.Windows.Forms.ComboBox cbDptoDat;
        private System.Windows.Forms.Button btVerDis, btAgregarDis, btActualiza, btnCancelDat, btListado, BtnCancelar;
        private System.Windows.Forms.DataGridView DG_Distri;
        private System.Windows.Forms.DataGridViewTextBoxColumn DPTO, DIS, NOMBRE, idDistrito;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Dis, Eliminar_Dis;
        private System.Windows.Forms.GroupBox gbDatos, groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
        private System.ComponentModel.IContainer components = null;

        private int accion_cfg = 0;     // panel de datos: 0 cerrado, 1 editando, 2 agregando
        /// <summary>
        /// Index of the grid row last clicked in DG_Distri_CellContentClick; -1 when the header was
        /// clicked.
        /// </summary>
        private int currentRow = 0;
        private string MF_TU = "X";     // "C" solo lectura (Consulta, Actualiza), "X" Administra
        /// <summary>
        /// Shared by save and delete; both set Connection and clear Parameters first, so no
        /// parameter from an earlier statement is carried over.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        /// <summary>
        /// Every query here runs on this connection as given, with no check of its state.
        /// </summary>
        SqlCeConnection conex = null;
        string donde = "1=1";           // predicado WHERE para GetGridDistri; "1=1" lista todos

        /// <summary>
        /// The connection is stored before the controls are built; the grid stays empty until Load
        /// runs CargarDatos.
        /// </summary>
        public FrmAcDistrito(SqlCeConnection Conexion)
        {
            this.conex = Conexion;
            InitializeComponent();
        }

        /// <summary>
        /// AutoGenerateColumns is false so only the six declared columns show, each bound by
        /// DataPropertyName to a Distrito property. The list is replaced on each call, so the grid
        /// always reflects the current donde.
        /// </summary>
        private void CargarDatos()
        {
            DG_Distri.AutoGenerateColumns = false;
            WFInventario.Logica.LocalidadBL locBL = new WFInventario.Logica.LocalidadBL();
            List<Distrito> Lista = locBL.GetGridDistri(conex, donde);
            DG_Distri.DataSource = Lista;
        }

        private void FrmAcDistrito_Load(object sender, EventArgs e)
        {
            // Igual que FrmAcUbiGeo: Consulta y Actualiza solo consultan, Administra hace el ABM.
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                // If TipoUsuario is missing or holds any other value, no case matches and MF_TU
                // keeps its initial "X", so add, edit and delete stay available.
                case "Consulta":
                case "Actualiza":
                    btAgregarDis.Visible = false;
                    DG_Distri.Columns["Editar_Dis"].Visible = false;
                    DG_Distri.Columns["Eliminar_Dis"].Visible = false;
                    // "C" also makes DG_Distri_CellContentClick ignore the edit and delete
                    // columns.
                    MF_TU = "C";
                    break;
                case "Administra":
                    MF_TU = "X";
                    break;
            }
            CargarDatos();
        }

        /// <summary>
        /// Arma el filtro con los cuadros completados, p.ej. " dpto = 3 and dis = 2".
        /// </summary>
        private void btVerDis_Click(object sender, EventArgs e)
        {
            // Only text that int.TryParse accepts reaches the SQL as a number. Example: department
            // "3", district empty and name "SAN" build " dpto = 3 and nombre LIKE '%SAN%'".
            string filtro = "";
            int nDpto, nDis;
            if (tbDptoPri.Text.Trim() != "")
            {
                if (!int.TryParse(tbDptoPri.Text.Trim(), out nDpto))
                {
                    MessageBox.Show("Departamento inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDptoPri.Focus();
                    return;
                }
                filtro = " dpto = " + nDpto;
            }
            if (tbDisPri.Text.Trim() != "")
            {
                if (!int.TryParse(tbDisPri.Text.Trim(), out nDis))
                {
                    MessageBox.Show("Distrito inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDisPri.Focus();
                    return;
                }
                if (filtro != "") filtro = filtro + " and dis = " + nDis;
                else filtro = " dis = " + nDis;
            }
            // The name is not trimmed, so leading or trailing spaces become part of the LIKE
            // pattern.
            if (tbNombre.Text != "")
            {
                // Se duplican las comillas para que el nombre quede dentro del literal SQL.
                string nombreFiltro = tbNombre.Text.Replace("'", "''");
                if (filtro != "") filtro = filtro + " and nombre LIKE '%" + nombreFiltro + "%'";
                else filtro = " nombre LIKE '%" + nombreFiltro + "%'";
            }
            // With all three boxes empty the filter lists every row, which also replaces a filter
            // set by clicking the department column.
            if (filtro == "") filtro = " 1=1 ";
            donde = filtro;
            CargarDatos();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // Llena el combo de departamentos como FrmAcUbiGeo llena cbDptoDat, sin seleccion.
        private void LoadCbDptoDat()
        {
            // The combo items are Departamento objects, which btActualiza_Click casts and the edit
            // branch compares by dpto. SelectedIndex is reset after binding so no department is
            // preselected and a save without choosing one is rejected.
            WFInventario.Logica.LocalidadBL locBL = new WFInventario.Logica.LocalidadBL();
            cbDptoDat.DataSource = locBL.GetAllDepa(conex);
            cbDptoDat.DisplayMember = "nombre";
            cbDptoDat.ValueMember = "dpto";
            cbDptoDat.SelectedIndex = -1;
        }

        private void btAgregarDis_Click(object sender, EventArgs e)
        {
            // Mode 2 makes btActualiza_Click run the duplicate check and the INSERT. The ID box is
            // hidden because the id is computed at save time.
            accion_cfg = 2;
            limpiar_Dis();
            LoadCbDptoDat();
            HabilitarClave(true);
            lbID.Visible = false;
            tbID.Visible = false;
            btAgregarDis.Visible = false;
            btActualiza.Text = "Agregar";
            gbDatos.Text = "Ingresando datos";
            gbDatos.Visible = true;
            cbDptoDat.Focus();
        }

        // Departamento y distrito forman la clave: solo se cargan al agregar.
        private void HabilitarClave(bool habilitar)
        {
            cbDptoDat.Enabled = habilitar;
            tbDisDat.Enabled = habilitar;
        }

        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            // Also runs after each successful save, so it must leave the panel closed and the mode
            // at 0. The add button returns only for users not in read-only mode.
            accion_cfg = 0;
            if (MF_TU != "C") btAgregarDis.Visible = true;
            btActualiza.Text = "Actualizar";
            limpiar_Dis();
            gbDatos.Visible = false;
            tbDptoPri.Focus();
        }

        private void limpiar_Dis()
        {
            // Clearing tbID means an edit must fill it again before saving, since the UPDATE
            // converts it to int.
            tbID.Text = string.Empty;
            tbDisDat.Text = string.Empty;
            tbNombreDat.Text = string.Empty;
            cbDptoDat.SelectedIndex = -1;
        }

        private void btListado_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so a count of zero means the current filter matched
            // nothing.
            if (DG_Distri.Rows.Count != 0)
            {
                string tipo = "listar";
                if (chB_PDF.Checked)
                    tipo = "PDF";
                // The grid's DataSource is the list loaded by CargarDatos, so the report covers
                // only the rows under the current filter. chB_PDF starts checked, choosing "PDF"
                // unless the user clears it.
                FrmPrintView PrintView = new FrmPrintView("Rp_UbiGeo.rdlc", DG_Distri.DataSource, "UG", this.conex, "", tipo);
                PrintView.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Avisa un dato faltante o erroneo y deja el foco en el control.
        private void Aviso(string mensaje, Control foco)
        {
            MessageBox.Show(mensaje, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            foco.Focus();
        }

        /// <summary>
        /// Valida departamento, distrito y nombre; luego actualiza el nombre (modo 1) o inserta
        /// con idDISTRITO = MAX(idDISTRITO) + 1 (modo 2).
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)
        {
            // Checks run in order (department, district present, district number, name); the first
            // failure warns, focuses the control and returns before any database work.
            string Actualizado = "N";
            int nDis;
            Departamento dep = cbDptoDat.SelectedItem as Departamento;
            if (dep == null) { Aviso("Ingresar Departamento", cbDptoDat); return; }
            if (tbDisDat.Text.Trim() == "") { Aviso("Ingresar Distrito", tbDisDat); return; }
            // The range 0 to 999 matches the three-character box; "-5" fits in three characters
            // and TryParse accepts it, so the lower bound rejects it here.
            if (!int.TryParse(tbDisDat.Text.Trim(), out nDis) || nDis < 0 || nDis > 999)
            {
                Aviso("El Distrito debe ser un número de hasta 3 dígitos", tbDisDat);
                return;
            }
            if (tbNombreDat.Text.Trim() == "") { Aviso("Ingresar Nombre", tbNombreDat); return; }
            try
            {
                cmd.Connection = conex;
                cmd.Parameters.Clear();
                // Mode 1 changes only the name, located by the id shown in tbID; no key columns
                // are touched.
                if (accion_cfg == 1)
                {
                    cmd.Parameters.AddWithValue("@id", Convert.ToInt32(tbID.Text));
                    cmd.Parameters.AddWithValue("@nombre", tbNombreDat.Text.Trim());
                    cmd.CommandText = "UPDATE distrito SET nombre = @nombre WHERE idDistrito = @id";
                    // Zero affected rows means no row has that id, so the panel stays open with a
                    // message.
                    if (cmd.ExecuteNonQuery() != 0)
                        Actualizado = "S";
                    else
                        MessageBox.Show("Distrito INEXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (accion_cfg == 2)
                {
                    // @dpto and @dis stay in the collection and are reused by the INSERT below.
                    cmd.Parameters.AddWithValue("@dpto", dep.dpto);
                    cmd.Parameters.AddWithValue("@dis", nDis);
                    cmd.CommandText = "SELECT count(*) FROM distrito WHERE dpto = @dpto AND dis = @dis";
                    // A count above zero means the department and district pair already exists.
                    int existe = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    if (existe == 0)
                    {
                        // El nuevo id es el maximo actual mas uno; con la tabla vacia MAX da NULL -> 1.
                        cmd.CommandText = "SELECT MAX(idDistrito) FROM distrito";
                        string obtenMax = cmd.ExecuteScalar().ToString();
                        if (obtenMax == "") obtenMax = "0";
                        // Example: MAX 41 gives id 42; an empty table returns DBNull, whose text
                        // is "", so "0" gives 1.
                        int vIdMax = Convert.ToInt32(obtenMax) + 1;
                        // @nombre and @id are added only now, after the count and MAX queries that
                        // do not use them.
                        cmd.Parameters.AddWithValue("@nombre", tbNombreDat.Text.Trim());
                        cmd.Parameters.AddWithValue("@id", vIdMax);
                        cmd.CommandText = "INSERT INTO distrito (dpto, dis, nombre, idDistrito) VALUES (@dpto, @dis, @nombre, @id)";
                        cmd.ExecuteNonQuery();
                        Actualizado = "S";
                    }
                    else
                        Aviso("Distrito EXISTENTE", tbDisDat);
                }
            }
            catch (Exception sqle)
            {
                // Any failure leaves Actualizado as "N", so the panel stays open with the typed
                // values.
                MessageBox.Show("Error: " + sqle.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Solo tras grabar se cierra el panel y se recarga la grilla; si no, queda para corregir.
            if (Actualizado == "S")
            {
                // The cancel handler is reused to reset the panel and mode before the grid
                // reloads.
                btnCancelDat_Click(sender, e);
                CargarDatos();
            }
        }

        /// <summary>
        /// RowIndex -1 es el encabezado. Clic en el departamento filtra la grilla por el; las
        /// columnas de imagen editan o eliminan la fila.
        /// </summary>
        private void DG_Distri_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            if (currentRow < 0 || e.ColumnIndex < 0) return;
            // All three keys are read before the column is checked, so each branch can use them.
            int vDpto = Convert.ToInt32(DG_Distri["DPTO", currentRow].Value);
            int vDis = Convert.ToInt32(DG_Distri["DIS", currentRow].Value);
            int vidDis = Convert.ToInt32(DG_Distri["idDistrito", currentRow].Value);
            string columna = DG_Distri.Columns[e.ColumnIndex].Name;

            if (columna == "DPTO")
            {
                // Replaces any earlier filter; the search boxes are not updated, so the next
                // Buscar rebuilds the filter from whatever they still hold.
                donde = " dpto = " + vDpto;
                CargarDatos();
            }
            else if (columna == "Editar_Dis" && MF_TU != "C")
            {
                LoadCbDptoDat();
                // If no department matches, the combo stays without a selection and the save is
                // rejected with "Ingresar Departamento".
                foreach (Departamento d in cbDptoDat.Items)
                    if (d.dpto == vDpto) cbDptoDat.SelectedItem = d;
                tbID.Text = vidDis.ToString();
                tbDisDat.Text = vDis.ToString();
                tbNombreDat.Text = Convert.ToString(DG_Distri["NOMBRE", currentRow].Value);
                // La clave (departamento + distrito) queda bloqueada: solo cambia el nombre.
                HabilitarClave(false);
                lbID.Visible = true;
                tbID.Visible = true;
                btAgregarDis.Visible = false;
                btActualiza.Text = "Actualizar";
                gbDatos.Text = "Modificando datos";
                gbDatos.Visible = true;
                // Mode 1 makes btActualiza_Click run the UPDATE by the id just put in tbID.
                accion_cfg = 1;
                tbNombreDat.Focus();
            }
            else if (columna == "Eliminar_Dis" && MF_TU != "C")
            {
                // Selecting the row shows the user which row the confirmation refers to.
                DG_Distri.Rows[currentRow].Selected = true;
                DialogResult dr = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                if (dr != DialogResult.Yes) return;
                // No se elimina mientras haya localidades que lo referencian (por id o por codigos).
                try
                {
                    cmd.Connection = conex;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@id", vidDis);
                    cmd.Parameters.AddWithValue("@dpto", vDpto);
                    cmd.Parameters.AddWithValue("@dis", vDis);
                    // A locality blocks the delete when it matches either by id or by the
                    // department and district pair.
                    cmd.CommandText = "SELECT count(*) FROM localidad WHERE idDistrito = @id OR (dpto = @dpto AND dis = @dis)";
                    string regsLoc = cmd.ExecuteScalar().ToString();
                    if (Convert.ToInt32(regsLoc) == 0)
                    {
                        cmd.CommandText = "DELETE FROM distrito WHERE idDistrito = @id";
                        cmd.ExecuteNonQuery();
                    }
                    else
                        MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + regsLoc + " REGISTROS EN LOCALIDADES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception sqle)
                {
                    MessageBox.Show("Error: " + sqle.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The grid reloads after every confirmed attempt, deleted or not, keeping the
                // current donde.
                CargarDatos();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Controles
        // Ayudantes para crear los controles con pocas lineas.
        private static Label NuevoLabel(string nombre, string texto, int x, int y)
        {
            return new Label { Name = nombre, Text = texto, AutoSize = true, Location = new Point(x, y) };
        }

        private static TextBox NuevoTexto(string nombre, int x, int y, int ancho, int largo, int tab)
        {
            // MaxLength is 3 for the code boxes and 25 for the name boxes, which matches NOMBRE
            // nvarchar(25).
            return new TextBox { Name = nombre, MaxLength = largo, TabIndex = tab, Location = new Point(x, y), Size = new Size(ancho, 20) };
        }

        private static Button NuevoBoton(string nombre, string texto, int x, int y, int tab, EventHandler click)
        {
            Button b = new Button { Name = nombre, Text = texto, TabIndex = tab, Location = new Point(x, y), Size = new Size(75, 23), UseVisualStyleBackColor = true };
            b.Click += click;
            return b;
        }

        private static DataGridViewTextBoxColumn NuevaColumna(string nombre, string propiedad, string titulo, int ancho)
        {
            return new DataGridViewTextBoxColumn { Name = nombre, DataPropertyName = propiedad, HeaderText = titulo, ReadOnly = true, Width = ancho };
        }

        private static DataGridViewImageColumn NuevaImagen(string nombre, string titulo, Image imagen, int ancho)
        {
            // Every row shows the same image; clicks on it are told apart by the column Name, not
            // by the image.
            return new DataGridViewImageColumn { Name = nombre, HeaderText = titulo, Image = imagen, ReadOnly = true, Width = ancho };
        }

        /// <summary>
        /// Column names given here are the strings used in Load and in DG_Distri_CellContentClick,
        /// so they must stay the same. gbDatos is added to Controls before the others, which puts
        /// it in front of the grid it overlaps when it is made visible.
        /// </summary>
        private void InitializeComponent()
        {
            // busqueda
            this.label4 = NuevoLabel("label4", "Departamento:", 20, 18);
            this.tbDptoPri = NuevoTexto("tbDptoPri", 105, 15, 40, 3, 0);
            this.label2 = NuevoLabel("label2", "Distrito:", 155, 18);
            this.tbDisPri = NuevoTexto("tbDisPri", 205, 15, 40, 3, 1);
            this.label1 = NuevoLabel("label1", "Nombre:", 255, 18);
            this.tbNombre = NuevoTexto("tbNombre", 310, 15, 180, 25, 2);
            this.tbNombre.CharacterCasing = CharacterCasing.Upper;
            this.btVerDis = NuevoBoton("btVerDis", "Buscar", 500, 13, 3, this.btVerDis_Click);
            this.btAgregarDis = NuevoBoton("btAgregarDis", "Agregar", 585, 13, 4, this.btAgregarDis_Click);
            // grilla
            this.DG_Distri = new DataGridView();
            this.DPTO = NuevaColumna("DPTO", "dpto", "Departamento", 90);
            this.DIS = NuevaColumna("DIS", "dis", "Distrito", 60);
            this.NOMBRE = NuevaColumna("NOMBRE", "nombre", "Nombre", 300);
            this.idDistrito = NuevaColumna("idDistrito", "idDistrito", "ID_Distrito", 75);
            this.Editar_Dis = NuevaImagen("Editar_Dis", "Editar", global::WFInventario.Properties.Resources.change, 55);
            this.Eliminar_Dis = NuevaImagen("Eliminar_Dis", "Remover", global::WFInventario.Properties.Resources.remove, 60);
            // panel de datos
            this.gbDatos = new GroupBox();
            this.label33 = NuevoLabel("label33", "Departamento:", 20, 25);
            this.cbDptoDat = new ComboBox { Name = "cbDptoDat", DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(110, 22), Size = new Size(290, 21), TabIndex = 0 };
            this.label32 = NuevoLabel("label32", "Distrito:", 20, 51);
            this.tbDisDat = NuevoTexto("tbDisDat", 110, 48, 40, 3, 1);
            this.lbID = NuevoLabel("lbID", "ID:", 300, 51);
            this.tbID = NuevoTexto("tbID", 325, 48, 75, 18, 9);
            this.tbID.ReadOnly = true;
            this.tbID.TabStop = false;
            this.label6 = NuevoLabel("label6", "Nombre:", 20, 77);
            this.tbNombreDat = NuevoTexto("tbNombreDat", 110, 74, 290, 25, 2);
            this.tbNombreDat.CharacterCasing = CharacterCasing.Upper;
            this.btActualiza = NuevoBoton("btActualiza", "Actualizar", 244, 104, 3, this.btActualiza_Click);
            this.btnCancelDat = NuevoBoton("btnCancelDat", "Cancelar", 325, 104, 4, this.btnCancelDat_Click);
            // Listar + PDF y Volver
            this.groupBox1 = new GroupBox();
            this.chB_PDF = new CheckBox { Name = "chB_PDF", Text = "PDF", AutoSize = true, Checked = true,
                Location = new Point(9, 11), UseVisualStyleBackColor = true };
            this.btListado = NuevoBoton("btListado", "Listar", 77, 6, 0, this.btListado_Click);
            this.BtnCancelar = NuevoBoton("BtnCancelar", "Volver", 585, 356, 7, this.CmdCancelar_Click);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Distri)).BeginInit();
            this.gbDatos.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // DG_Distri
            this.DG_Distri.AllowUserToAddRows = false;
            this.DG_Distri.AllowUserToDeleteRows = false;
            this.DG_Distri.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Distri.Columns.AddRange(new DataGridViewColumn[] {
                this.DPTO, this.DIS, this.NOMBRE, this.idDistrito, this.Editar_Dis, this.Eliminar_Dis});
            this.DG_Distri.Location = new Point(20, 45);
            this.DG_Distri.Name = "DG_Distri";
            this.DG_Distri.ReadOnly = true;
            this.DG_Distri.RowHeadersVisible = false;
            this.DG_Distri.Size = new Size(640, 300);
            this.DG_Distri.TabIndex = 5;
            this.DG_Distri.CellContentClick += new DataGridViewCellEventHandler(this.DG_Distri_CellContentClick);
            // gbDatos
            this.gbDatos.BackColor = Color.FromArgb(224, 224, 224);
            this.gbDatos.Controls.AddRange(new Control[] {
                this.label33, this.cbDptoDat, this.label32, this.tbDisDat, this.lbID, this.tbID,
                this.label6, this.tbNombreDat, this.btActualiza, this.btnCancelDat});
            this.gbDatos.Location = new Point(120, 110);
            this.gbDatos.Name = "gbDatos";
            this.gbDatos.Size = new Size(430, 136);
            this.gbDatos.TabIndex = 6;
            this.gbDatos.TabStop = false;
            this.gbDatos.Text = "Datos";
            this.gbDatos.Visible = false;
            // groupBox1
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new Point(20, 350);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(158, 32);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // FrmAcDistrito
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(680, 392);
            this.Controls.Add(this.gbDatos);
            this.Controls.AddRange(new Control[] {
                this.DG_Distri, this.label4, this.tbDptoPri, this.label2, this.tbDisPri, this.label1,
                this.tbNombre, this.btVerDis, this.btAgregarDis, this.groupBox1, this.BtnCancelar});
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmAcDistrito";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Actualización de Distritos";
            this.Load += new EventHandler(this.FrmAcDistrito_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Distri)).EndInit();
            this.gbDatos.ResumeLayout(false);
            this.gbDatos.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
