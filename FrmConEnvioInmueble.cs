/*
 * Lets the user pick an .arj file, hands it to ClEnviaInmueble.CargaDatosEnvio, and once that
 * returns "V" reads the inmuecopi table from the sismue folder under the application directory
 * into a read-only grid. The constructor runs the whole load before the form appears and closes
 * the form on Shown if the load fails or the grid ends up empty. Load then fills the poseedor and
 * department combos from the SQL CE connection. The Buscar button turns the filter controls into a
 * WHERE clause with positional "?" parameters, kept in the shared fields donde and parametros, and
 * CargarDatos re-runs the query with them. The code boxes and combos stay in step through Leave
 * and SelectedIndexChanged handlers, guarded by carga_combo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using WFInventario.Enti_Mue;
using WFInventario.Logica;

namespace WFInventario
{
    public class FrmConEnvioInmueble : Form
    {
        /// <summary>
        /// SQL CE connection supplied by the caller; it is passed to the file load and to every
        /// combo lookup.
        /// </summary>
        SqlCeConnection conex = null;
        //creamos el nuevo dataset
        DataSet DS = new DataSet();


        private GroupBox gbBuscar;
        private GroupBox gBPoseedor;
        private ComboBox cbPosee;
        private TextBox tbPosee;
        private Label label74;
        private Button btLimpiar;
        private GroupBox gbCual;
        private RadioButton rbRegistro;
        private Label label70;
        private RadioButton rbPartProv;
        private TextBox tbNumero_hasta;
        private RadioButton rbMensProv;
        private RadioButton rbPartMuni;
        private RadioButton rbPlanMuni;
        private TextBox tbNumero;
        private Label label26;
        private GroupBox gbQue;
        private Label label71;
        private RadioButton rbBajas;
        private RadioButton rbAltas;
        private RadioButton rbRegTodos;
        private Button btBuscar;
        private Button btListar;
        private Button btSalir;
        private Label lbRegistros;
        private Label lbSeleccion;
        private ComboBox cbCiudad;
        private TextBox tbCiudad;
        private Label label3;
        private ComboBox cbDistri;
        private TextBox tbDistri;
        private Label label2;
        private ComboBox cbDepart;
        private TextBox tbDepart;
        private Label label1;
        private GroupBox groupBox1;
        private Label label4;
        private RadioButton rbError;
        private RadioButton rbBuenos;
        private RadioButton rbEstTodos;

        ClEnviaInmueble EIBL;
        /// <summary>
        /// Table behind the grid; CargarDatos replaces it with a new instance on each query.
        /// </summary>
        DataTable dt = null;
        private DataGridView DG_Inmuebles;
        ProgressBar pgsBarra;

        /// <summary>
        /// Folder that VFPOLEDB opens as its data source, so inmuecopi is read from the sismue
        /// folder under the application directory.
        /// </summary>
        string folder_DBF = "";
        Label lbArchivo;
        OleDbConnection conDBF = null;
        OleDbCommand custCMD = null;
        private GroupBox groupBox3;
        private RadioButton rbDistriDistinto;
        private RadioButton rbDistriIgual;
        private RadioButton rbDistriTodos;
        private GroupBox groupBox2;
        private RadioButton rbCiudadDistinto;
        private RadioButton rbCiudadIgual;
        private RadioButton rbCiudadTodos;
        ClAdaptaTXT CATXT = new ClAdaptaTXT();
        /// <summary>
        /// Set to 1 while a combo's DataSource is being assigned, so the SelectedIndexChanged
        /// handlers ignore the selection events that the binding raises.
        /// </summary>
        int carga_combo = 0; 
  
        /// <summary>
        /// WHERE clause for the grid query: empty, or a full "WHERE ..." string built by
        /// btBuscar_Click and pasted into the SELECT by CargarDatos.
        /// </summary>
        string donde = "";
        /// <summary>
        /// Values for the "?" markers in donde, in the same order as the markers appear in the
        /// text, because OLE DB binds parameters by position.
        /// </summary>
        List<OleDbParameter> parametros = new List<OleDbParameter>();
        private ToolTip toolTip1;
        private bool CancelClick = false;
        /// <summary>
        /// Set by Buscar_archivo to show whether the file loaded. The Leave handlers also reuse it
        /// as a scratch "code found" flag.
        /// </summary>
        private bool flOK = false;
        /// <summary>
        /// Department code last matched or selected; it is passed to cargar_Distrito.
        /// </summary>
        int xDpt = 0;
        /// <summary>
        /// idDistrito of the chosen district, not its visible code; cargar_Ciudad looks cities up
        /// by this value.
        /// </summary>
        int xDis = 0;
        /// <summary>
        /// Department and district codes whose child lists were last loaded. The Leave handlers
        /// compare against them to skip reloading when the code has not changed.
        /// </summary>
        string xDpt_ant = "";
        string xDis_ant = "";

        /// <summary>
        /// total is the row count right after the unfiltered load. subtotal is the count after the
        /// latest filter.
        /// </summary>
        int total = 0;
        int subtotal = 0;
        private DataGridViewTextBoxColumn Poseedor;
        private DataGridViewTextBoxColumn dpt;
        private DataGridViewTextBoxColumn distrito;
        private DataGridViewTextBoxColumn localidad;
        private DataGridViewTextBoxColumn idnroreg;
        private DataGridViewTextBoxColumn Fec_Movi;
        private DataGridViewTextBoxColumn nroparprov;
        private DataGridViewTextBoxColumn plamenprov;
        private DataGridViewTextBoxColumn nroparmuni;
        private DataGridViewTextBoxColumn plamuni;
        private DataGridViewTextBoxColumn Val_terr;
        private DataGridViewTextBoxColumn Val_edif;
        private DataGridViewTextBoxColumn Val_mejora;
        private DataGridViewTextBoxColumn AVAL_OPER;
        private DataGridViewTextBoxColumn Envio;
        private DataGridViewTextBoxColumn flbaja;
        private DataGridViewTextBoxColumn Pisos;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Everything happens before the form is shown. The file is chosen and loaded, then
        /// CargarDatos runs with an empty donde and no parameters so every row appears, then both
        /// counters are set. Calling Close directly here would act on a form that is not displayed
        /// yet, so a failed load or an empty table instead hooks MyForm_CloseOnStart to Shown.
        /// </summary>
        public FrmConEnvioInmueble(SqlCeConnection Conexion)
        {
            this.conex = Conexion; 
            InitializeComponent();

            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = sDir + "sismue";

            btListar.Visible = false;
            flOK = false;
            donde = "";
            Buscar_archivo();

            if (flOK)
            {
                this.Cursor = Cursors.WaitCursor;
                CargarDatos();
                contarRegT();
                // contarRegT has already shown its own empty-table notice by this point, so the
                // user sees two messages before the form closes.
                if (total == 0)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("El archivo viene vacío, sin registros", "Atención",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Shown += new EventHandler(MyForm_CloseOnStart);
                }
                contarRegF();
                this.Cursor = Cursors.Default;
            }
            else
                Shown += new EventHandler(MyForm_CloseOnStart);
        }



        #region Eventos Form
        /// <summary>
        /// Evento de Load del Form
        /// </summary>
        private void FrmConEnvioInmueble_Load(object sender, EventArgs e)
        {
            // Runs after the constructor, so the grid is already filled when the combos are bound.
            // It resets donde, which the next Buscar rebuilds anyway.
            cagar_Inicio();
            btListar.Visible = false;
            flOK = false;
            donde = "";
        }

        /// <summary>
        /// Cierre del Formulario del Form
        /// </summary>
        private void MyForm_CloseOnStart(object sender, EventArgs e)
        {
            // Hiding first keeps the form from flashing on screen while Close runs.
            this.Visible = false; ;
            Close();
        }
        #endregion

        #region Metodos
        public void contarRegT()
        {
            // RowCount matches the data rows only because AllowUserToAddRows is false, so the grid
            // has no blank new-row line. Example: 1234 rows show as "1,234", with the current
            // culture's group separator.
            total = DG_Inmuebles.RowCount;
            lbRegistros.Text = "Total de Inmuebles en envios: " + total.ToString("#,##0");
            if (total == 0)
                MessageBox.Show("No hay datos enviados/recibidos, el archivo tiene tablas vacías" , "Atención", MessageBoxButtons.OK);
        }

        public void contarRegF()
        {
            // Counts the same grid as contarRegT, but is called after each filter. It warns when
            // the filter matched nothing.
            subtotal = DG_Inmuebles.RowCount;
            lbSeleccion.Text = "Seleccionados: " + subtotal.ToString("#,##0");
            if (subtotal == 0)
                MessageBox.Show("No hay registros seleccionados", "Atención", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Agrega un parametro a la consulta y devuelve su marcador
        /// </summary>
        private string agregarParametro(OleDbType tipo, string valor)
        {
            // The name is only a marker; OLE DB ignores it and binds by position. The value stays
            // a string even for Decimal parameters and is converted when the command runs.
            // Example: poseedor "5" and department "2" give "poseedor = ? AND dpt = ?" with
            // parameters "5" and "2", in that order.
            OleDbParameter par = new OleDbParameter("?", tipo);
            par.Value = valor;
            parametros.Add(par);
            return "?";
        }

        /// <summary>
        /// Busca un archivo a través de un cuadro de dialogo
        /// </summary>
        private void Buscar_archivo()
        {
            // Exceptions are shown and swallowed, leaving flOK at false, the value the constructor
            // set, so the form closes on Shown.
            try
            {
                //extraemos el path de la aplicacion
                string sDir = AppDomain.CurrentDomain.BaseDirectory;
                string nomDir = sDir + "sismue";
                ClComunesBL CBL = new ClComunesBL();

                // The result is either empty, meaning nothing was chosen, or "name|directory". The
                // split below takes the file name from part 0 and the directory from part 1.
                string strRta = CBL.VerArchivo("Arj Files (.arj)|*.arj");

                if (strRta != "")
                {
                    string narchivo = "";
                    string sDIR = "";
                    char[] delimitador = new char[] { '|' };
                    string[] parte = null;
                    parte = strRta.Split(delimitador);
                    narchivo = parte[0];
                    sDIR = parte[1];

                    // The progress bar is handed to the loader. A return of "V" is the only
                    // outcome treated as success; lbArchivo shows the file name either way.
                    EIBL = new ClEnviaInmueble(pgsBarra); string str = EIBL.CargaDatosEnvio(conex, narchivo, sDIR, "V");

                    lbArchivo.Text = "Archivo: " + narchivo;

                    //Controlamos si se cargaron los datos del archivo
                    if (str == "V")
                        flOK = true;
                    else
                        flOK = false;
                }
                else
                    flOK = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Carga los datos en el DataGridView
        /// </summary>
        private void CargarDatos()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                //Dejamos abierta la conexion en caso de grilla vacia 
                conDBF = new OleDbConnection(@"Provider=VFPOLEDB;Data Source=" + folder_DBF + ";" + "Extended Properties=dBASE IV");
                //abre la conexion 
                conDBF.Open();
                // A fresh table on each call means earlier results never mix with new ones.
                dt = new DataTable("GridEnvio");

                //Creamos nuestra consulta.
                string consultaSql = "SELECT cast(poseedor as int) as poseedor, cast(dpt as int) as dpt, cast(dist as int) as dist, cast(ciu as int) as ciu, nroreg, fec_movi, cast(nroparprov as int) as nroparprov, cast(plamenprov as int) as plamenprov, cast(nroparmuni as int) nroparmuni, cast(plamuni as int) as plamuni, val_terr, val_edif, val_mejora, aval_oper, marca, baja, pisos FROM inmuecopi " + donde + " order by poseedor, dpt, dist, ciu, nroreg";

                //seteamos la consulta y le pasamos la conexion
                custCMD = new OleDbCommand(consultaSql, conDBF);
                // An OleDbParameter can belong to only one parameter collection at a time. The
                // stored parameters are therefore cloned into each new command, so a second Buscar
                // with the same list does not throw.
                custCMD.Connection = conDBF;
                foreach (OleDbParameter par in parametros)
                {
                    OleDbParameter copia = new OleDbParameter(par.ParameterName, par.OleDbType);
                    copia.Value = par.Value;
                    custCMD.Parameters.Add(copia);
                }

                //Creamos el adaptador que utilizaremos para tomar los datos 
                OleDbDataAdapter ODA = new OleDbDataAdapter(custCMD);

                //llenamos la tabla
                ODA.Fill(dt);
                //las columnas ya estan definidas en la grilla, no se generan automaticamente
                DG_Inmuebles.AutoGenerateColumns = false;

                //Le pasamos los datos de la tabla a nuestro datagridview
                DG_Inmuebles.DataSource = dt;
            }
            catch (Exception ex)
            {
                // Query errors, for example a missing inmuecopi table or a bad number in a
                // parameter, are shown here. In that case the grid keeps its previous DataSource.
                MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // The DBF connection is closed after each query. The DataTable holds the rows, so
                // the grid does not need it open.
                conDBF.Close();
                conDBF.Dispose();
            }
        }

        private void cagar_Inicio()
        {
            // Loads the department and poseedor combos. Text is blanked afterwards so neither
            // combo shows the first item as a chosen filter.
            carga_combo = 1;
            //Departamentos
            LocalidadBL LBL = new LocalidadBL();
            cbDepart.DataSource = LBL.GetAllDepaAlf(conex);
            cbDepart.DisplayMember = "NOMBRE";
            cbDepart.ValueMember = "DPTO";
            cbDepart.Text = "";

            //Poseedor
            ReparticionBL RBL = new ReparticionBL();
            cbPosee.DataSource = RBL.GetAllOrgaAlf(conex);
            cbPosee.DisplayMember = "NOMBRE";
            cbPosee.ValueMember = "ORG";
            cbPosee.Text = "";

            carga_combo = 0;
        }

        /// <summary>
        /// Replaces the district list for one department code. The guard flag stops
        /// cbDistri_SelectedIndexChanged from copying a code into tbDistri while the binding runs.
        /// </summary>
        private void cargar_Distrito(int Dpto)
        {
            carga_combo = 1;
            LocalidadBL LBL = new LocalidadBL();
            cbDistri.DataSource = LBL.GetAllDistriAlf(conex, Dpto);
            cbDistri.DisplayMember = "NOMBRE";
            cbDistri.ValueMember = "DIS";
            cbDistri.Text = "";
            carga_combo = 0;
        }

        /// <summary>
        /// Receives an idDistrito, not the visible district code, and binds the matching cities to
        /// cbCiudad.
        /// </summary>
        private void cargar_Ciudad(int Distri)
        {
            carga_combo = 1;
            LocalidadBL LBL = new LocalidadBL();
            cbCiudad.DataSource = LBL.GetAllLocaAlf(conex, Distri);
            cbCiudad.DisplayMember = "NOMBRE";
            cbCiudad.ValueMember = "LOC";
            cbCiudad.Text = "";
            carga_combo = 0;
        }
        #endregion

        #region Click
        private void btSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the filter from scratch on every click: donde and parametros are cleared first
        /// so no earlier marker or value is left over. Conditions are appended in a fixed order and
        /// joined with AND. Since the "?" markers bind by position, each agregarParametro call must
        /// happen at the point where its marker enters the text.
        /// </summary>
        private void btBuscar_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string campo = "";
            string filtro = "";
            donde = "";
            parametros.Clear();

            if (tbPosee.Text != "")
                donde = "poseedor = " + agregarParametro(OleDbType.VarChar, tbPosee.Text);

            if (tbDepart.Text != "")
            {
                if (donde == "")
                    donde = "dpt = " + agregarParametro(OleDbType.VarChar, tbDepart.Text);
                else
                    donde = donde + " AND dpt = " + agregarParametro(OleDbType.VarChar, tbDepart.Text);
            }

            // "Nulo" and "No Nulo" compare the district with an empty string and take priority
            // over any typed code, so the code boxes are cleared to match what is really filtered.
            if (rbDistriIgual.Checked == true)
            {
                if (donde == "")
                    donde = "dist = ''";
                else
                    donde = donde + " AND dist = ''";
                tbDistri.Text = "";
                cbDistri.Text = "";
            }
            else if (rbDistriDistinto.Checked == true)
            {
                if (donde == "")
                    donde = "dist <> ''";
                else
                    donde = donde + " AND dist <> ''";
                tbDistri.Text = "";
                cbDistri.Text = "";
            }
            else
            {
                if (tbDistri.Text != "")
                {
                    if (donde == "")
                        donde = "dist = " + agregarParametro(OleDbType.VarChar, tbDistri.Text);
                    else
                        donde = donde + " AND dist = " + agregarParametro(OleDbType.VarChar, tbDistri.Text);
                }
            }

            // Same three-way choice as for the district: empty, non-empty, or the typed city code.
            if (rbCiudadIgual.Checked == true)
            {
                if (donde == "")
                    donde = "ciu = ''";
                else
                    donde = donde + " AND ciu = ''";
                tbCiudad.Text = "";
                cbCiudad.Text = "";
            }
            else if (rbCiudadDistinto.Checked == true)
            {
                if (donde == "")
                    donde = "ciu <> ''";
                else
                    donde = donde + " AND ciu <> ''";
                tbCiudad.Text = "";
                cbCiudad.Text = "";
            }
            else
            {
                if (tbCiudad.Text != "")
                {
                    if (donde == "")
                        donde = "ciu = " + agregarParametro(OleDbType.VarChar, tbCiudad.Text);
                    else
                        donde = donde + " AND ciu = " + agregarParametro(OleDbType.VarChar, tbCiudad.Text);
                }
            }

            // Normalises the range before it is used. Example: desde 50, hasta 10 becomes desde
            // 10, hasta 50. A non-numeric entry skips the swap and is left for the query to
            // reject.
            if (tbNumero.Text != "" && tbNumero_hasta.Text != "")
            {
                long num1;
                long num2;

                //Si el Nº hasta es menor al desde, lo intercambio
                if (long.TryParse(tbNumero.Text, out num1) && long.TryParse(tbNumero_hasta.Text, out num2) && num1 > num2)
                {
                    tbNumero.Text = num2.ToString();
                    tbNumero_hasta.Text = num1.ToString();
                }
            }
            else if (tbNumero.Text == "" && tbNumero_hasta.Text != "")
            {
                tbNumero.Text = tbNumero_hasta.Text;
                tbNumero_hasta.Text = "";
            }

            // The radio group chooses which number field the range applies to; nroreg is the
            // fallback.
            if (rbPartProv.Checked == true)
                campo = "nroparprov";
            else if (rbMensProv.Checked == true)
                campo = "plamenprov";
            else if (rbPartMuni.Checked == true)
                campo = "nroparmuni";
            else if (rbPlanMuni.Checked == true)
                campo = "plamuni";
            else
                campo = "nroreg";

            // nroreg is compared as a decimal. The other number fields are stored as text, so
            // BETWEEN on them casts the field to a number first, keeping "9" before "10".
            if (campo == "nroreg")
            {
                if (tbNumero.Text != "")
                {
                    if (tbNumero_hasta.Text == "")
                        filtro = campo + " = " + agregarParametro(OleDbType.Decimal, tbNumero.Text);
                    else
                        filtro = campo + " BETWEEN " + agregarParametro(OleDbType.Decimal, tbNumero.Text) + " AND " + agregarParametro(OleDbType.Decimal, tbNumero_hasta.Text);
                }
                else
                    if (rbRegistro.Checked == false)
                        filtro = campo + " IS NULL";
            }
            else
            {
                // With a field chosen but no number typed, the filter becomes campo = '', which
                // lists the records where that field is blank. An exact match compares as text,
                // while a range uses the cast described above.
                if (tbNumero.Text != "")
                {
                    if (tbNumero_hasta.Text == "")
                        filtro = campo + " = " + agregarParametro(OleDbType.VarChar, tbNumero.Text);
                    else
                        filtro = "cast(" + campo + " as int) BETWEEN " + agregarParametro(OleDbType.Decimal, tbNumero.Text) + " AND " + agregarParametro(OleDbType.Decimal, tbNumero_hasta.Text);
                }
                else
                    if (rbRegistro.Checked == false)
                        filtro = campo + " = ''";
            }
            if (filtro != "")
            {
                if (donde != "")
                    donde = donde + " AND " + filtro;
                else
                    donde = filtro;
            }

            filtro = "";
            // Baja filter: "Bajas" keeps only 'SI'. "Activos" keeps empty or null, so records with
            // no mark at all also count as active.
            if (rbBajas.Checked == true)
                filtro = "baja = 'SI'";
            else if (rbAltas.Checked == true)
                filtro = "(baja = '' OR baja IS NULL)";

            if (filtro != "")
            {
                if (donde == "")
                    donde = filtro;
                else
                    donde = donde + " AND " + filtro;
            }

            filtro = "";
            // Estado filter on the pisos field: 'ER' marks an erroneous record, and empty or null
            // counts as good.
            if (rbError.Checked == true)
                filtro = "pisos = 'ER'";
            else if (rbBuenos.Checked == true)
                filtro = "(pisos = '' OR pisos IS NULL)";

            if (filtro != "")
            {
                if (donde == "")
                    donde = filtro;
                else
                    donde = donde + " AND " + filtro;
            }

            // Example: poseedor 5 with "Activos" gives "WHERE poseedor = ? AND (baja = '' OR baja
            // IS NULL)" with one parameter, "5".
            if (donde != "")
                donde = "WHERE " + donde;

            CargarDatos();

            contarRegF();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only resets the controls. The grid keeps its last result until Buscar runs again.
        /// </summary>
        private void btLimpiar_Click(object sender, EventArgs e)
        {
            //Poseedor
            tbPosee.ResetText();
            cbPosee.ResetText();

            //Localidad
            tbDepart.ResetText();
            cbDepart.ResetText();
            // A bound ComboBox's Items cannot be changed, so DataSource is set to null before
            // Items.Clear.
            cbDistri.DataSource = null;
            cbDistri.Items.Clear();
            cbDistri.ResetText();
            tbDistri.ResetText();
            cbCiudad.DataSource = null;
            cbCiudad.Items.Clear();
            cbCiudad.ResetText();
            tbCiudad.ResetText();

            tbNumero.Text = "";
            tbNumero_hasta.Text = "";
            rbRegistro.Checked = true;
            rbEstTodos.Checked = true;
            rbRegTodos.Checked = true;
            rbDistriTodos.Checked = true;
            rbCiudadTodos.Checked = true;
        }

        private void btListar_Click(object sender, EventArgs e)
        {
            MessageBox.Show("ESTA OPCIÓN ESTÁ EN CONSTRUCCIÓN, momentaneamente no está disponible");
        }
        #endregion

        #region Control Campos
        /// <summary>
        /// Checks a typed poseedor code against the Org values of the loaded Organismo items. A
        /// match shows its name in the combo; no match warns and puts focus back on the box.
        /// </summary>
        private void tbPosee_Leave(object sender, EventArgs e)
        {
            //Si quiero salis sin ejecutar el Validating
            if (CancelClick == false)
            {
                cbPosee.Text = "";
                if (tbPosee.Text != "")
                {
                    flOK = false;
                    //Busco en el Combo si el codigo existe y cargo descripcion
                    foreach (Organismo itemx in cbPosee.Items)
                    {
                        if (tbPosee.Text == itemx.Org.ToString())
                        {
                            cbPosee.Text = itemx.Nombre;
                            flOK = true;
                        }
                    }
                    if (flOK == false)
                    {
                        MessageBox.Show("Poseedor inexistente - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tbPosee.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the item at SelectedIndex by counting through Items, then copies its Org code into
        /// tbPosee. Nothing happens while carga_combo is set or when nothing is selected.
        /// </summary>
        private void cbPosee_SelectedIndexChanged(object sender, EventArgs e)
        {
            int aux = 0;
            if (cbPosee.SelectedIndex != -1 && carga_combo == 0)
            {
                //Poseedor
                foreach (Organismo itemx in cbPosee.Items)
                {
                    if (cbPosee.SelectedIndex == aux)
                    {
                        tbPosee.Text = itemx.Org.ToString();
                    }
                    aux++;
                }
            }
        }

        /// <summary>
        /// Runs only when the code differs from xDpt_ant, so leaving the box with the same
        /// department keeps the loaded districts.
        /// </summary>
        private void tbDepart_Leave(object sender, EventArgs e)
        {
            if (xDpt_ant != tbDepart.Text)
            {
                // District and city depend on the department, so both are cleared before the new
                // code is checked.
                cbDistri.DataSource = null;
                cbDistri.Items.Clear();
                cbDistri.ResetText();
                tbDistri.ResetText();
                cbCiudad.DataSource = null;
                cbCiudad.Items.Clear();
                cbCiudad.ResetText();
                tbCiudad.ResetText();

                cbDepart.ResetText();
                // Empty input and "-1" are not looked up. They leave the department and its
                // children blank without touching xDpt_ant.
                if (tbDepart.Text != "" && tbDepart.Text != "-1")
                {
                    flOK = false;
                    //Busco en el Combo si el codigo existe y cargo descripcion
                    foreach (Departamento itemx in cbDepart.Items)
                    {
                        if (tbDepart.Text == itemx.dpto.ToString())
                        {
                            cbDepart.Text = itemx.nombre;
                            // The typed text equals the ToString of an integer code here, so the
                            // conversion cannot fail.
                            xDpt = Convert.ToInt32(tbDepart.Text.ToString());
                            flOK = true;
                        }
                    }
                    // Resetting xDis_ant makes the next Leave from the district box reload cities
                    // even if the same district code is typed again.
                    if (flOK == true)
                    {
                        cargar_Distrito(xDpt);
                        xDpt_ant = tbDepart.Text;
                        xDis_ant = "";
                    }
                }
            }
        }

        private void cbDepart_TabIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picking a department from the list copies its code into tbDepart and binds its
        /// districts. It also clears district and city and updates xDpt_ant, so the following Leave
        /// on tbDepart does not reload again.
        /// </summary>
        private void cbDepart_SelectedIndexChanged(object sender, EventArgs e)
        {
            int aux = 0;
            if (cbDepart.SelectedIndex != -1 && carga_combo == 0)
            {
                //Deptos
                foreach (Departamento itemx in cbDepart.Items)
                {
                    if (cbDepart.SelectedIndex == aux)
                    {
                        tbDepart.Text = itemx.dpto.ToString();
                        xDpt = Convert.ToInt32(tbDepart.Text.ToString());
                    }
                    aux++;
                    cargar_Distrito(xDpt);
                    cbDistri.ResetText();
                    tbDistri.ResetText();
                    cbCiudad.DataSource = null;
                    cbCiudad.Items.Clear();
                    cbCiudad.ResetText();
                    tbCiudad.ResetText();
                    xDpt_ant = tbDepart.Text;
                }
            }
        }

        private void tbDistri_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same pattern as the department box, one level down. A matched district stores its
        /// idDistrito in xDis, which is the value cargar_Ciudad uses to find the cities.
        /// </summary>
        private void tbDistri_Leave(object sender, EventArgs e)
        {
            if (xDis_ant != tbDistri.Text)
            {
                cbCiudad.DataSource = null;
                cbCiudad.Items.Clear();
                cbCiudad.ResetText();
                tbCiudad.ResetText();

                cbDistri.Text = "";
                // Empty or "-1" leaves the city list empty and xDis_ant unchanged.
                if (tbDistri.Text != "" && tbDistri.Text != "-1")
                {
                    flOK = false;
                    //Busco en el Combo si el codigo existe y cargo descripcion
                    foreach (Distrito itemx in cbDistri.Items)
                    {
                        if (tbDistri.Text == itemx.dis.ToString())
                        {
                            cbDistri.Text = itemx.nombre;
                            xDis = itemx.idDistrito;
                            flOK = true;
                        }
                    }
                    if (flOK == true)
                    {
                        cargar_Ciudad(xDis);
                        xDis_ant = tbDistri.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the chosen district's code into tbDistri and its idDistrito into xDis, binds that
        /// district's cities, and records xDis_ant.
        /// </summary>
        private void cbDistri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int aux = 0;
            if (cbDistri.SelectedIndex != -1 && carga_combo == 0)
            {
                //Distrito
                foreach (Distrito itemx in cbDistri.Items)
                {
                    if (cbDistri.SelectedIndex == aux)
                    {
                        tbDistri.Text = itemx.dis.ToString();
                        xDis = itemx.idDistrito;
                    }
                    aux++;
                    cargar_Ciudad(xDis);
                    cbCiudad.ResetText();
                    tbCiudad.ResetText();
                    xDis_ant = tbDistri.Text;
                }
            }
        }

        /// <summary>
        /// Only shows the city name for a typed code. No match just leaves the combo blank, with no
        /// warning, and nothing further depends on the city.
        /// </summary>
        private void tbCiudad_Leave(object sender, EventArgs e)
        {
            cbCiudad.Text = "";
            if (tbCiudad.Text != "" && tbCiudad.Text != "-1")
            {
                flOK = false;
                //Busco en el Combo si el codigo existe y cargo descripcion
                foreach (Localidad itemx in cbCiudad.Items)
                {
                    if (tbCiudad.Text == itemx.loc.ToString())
                    {
                        cbCiudad.Text = itemx.nombre;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the chosen city's loc code into tbCiudad, which is the value btBuscar_Click
        /// filters by.
        /// </summary>
        private void cbCiudad_SelectedIndexChanged(object sender, EventArgs e)
        {
            int aux = 0;
            if (cbCiudad.SelectedIndex != -1 && carga_combo == 0)
            {
                //Localidad
                foreach (Localidad itemx in cbCiudad.Items)
                {
                    if (cbCiudad.SelectedIndex == aux)
                    {
                        tbCiudad.Text = itemx.loc.ToString();
                    }
                    aux++;
                }
            }
        }
        #endregion

        #region Codigo generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, which is the only designer component created with the
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with no add or delete rows, and its columns are fixed, each bound
        /// by DataPropertyName to an alias from the CargarDatos SELECT. Code boxes take up to 3
        /// characters. The number boxes allow 18, which always fits the long.TryParse used for the
        /// range swap, since the largest long has 19 digits. btListar starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DG_Inmuebles = new System.Windows.Forms.DataGridView();
            this.gbBuscar = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbDistriDistinto = new System.Windows.Forms.RadioButton();
            this.rbDistriIgual = new System.Windows.Forms.RadioButton();
            this.rbDistriTodos = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbCiudadDistinto = new System.Windows.Forms.RadioButton();
            this.rbCiudadIgual = new System.Windows.Forms.RadioButton();
            this.rbCiudadTodos = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbError = new System.Windows.Forms.RadioButton();
            this.rbBuenos = new System.Windows.Forms.RadioButton();
            this.rbEstTodos = new System.Windows.Forms.RadioButton();
            this.gBPoseedor = new System.Windows.Forms.GroupBox();
            this.cbCiudad = new System.Windows.Forms.ComboBox();
            this.tbCiudad = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDistri = new System.Windows.Forms.ComboBox();
            this.tbDistri = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDepart = new System.Windows.Forms.ComboBox();
            this.tbDepart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPosee = new System.Windows.Forms.ComboBox();
            this.tbPosee = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.btLimpiar = new System.Windows.Forms.Button();
            this.gbCual = new System.Windows.Forms.GroupBox();
            this.rbRegistro = new System.Windows.Forms.RadioButton();
            this.label70 = new System.Windows.Forms.Label();
            this.rbPartProv = new System.Windows.Forms.RadioButton();
            this.tbNumero_hasta = new System.Windows.Forms.TextBox();
            this.rbMensProv = new System.Windows.Forms.RadioButton();
            this.rbPartMuni = new System.Windows.Forms.RadioButton();
            this.rbPlanMuni = new System.Windows.Forms.RadioButton();
            this.tbNumero = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.gbQue = new System.Windows.Forms.GroupBox();
            this.label71 = new System.Windows.Forms.Label();
            this.rbBajas = new System.Windows.Forms.RadioButton();
            this.rbAltas = new System.Windows.Forms.RadioButton();
            this.rbRegTodos = new System.Windows.Forms.RadioButton();
            this.btBuscar = new System.Windows.Forms.Button();
            this.lbArchivo = new System.Windows.Forms.Label();
            this.btListar = new System.Windows.Forms.Button();
            this.btSalir = new System.Windows.Forms.Button();
            this.lbRegistros = new System.Windows.Forms.Label();
            this.lbSeleccion = new System.Windows.Forms.Label();
            this.pgsBarra = new System.Windows.Forms.ProgressBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Poseedor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dpt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.distrito = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.localidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idnroreg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fec_Movi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nroparprov = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plamenprov = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nroparmuni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plamuni = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Val_terr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Val_edif = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Val_mejora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AVAL_OPER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Envio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flbaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pisos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Inmuebles)).BeginInit();
            this.gbBuscar.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gBPoseedor.SuspendLayout();
            this.gbCual.SuspendLayout();
            this.gbQue.SuspendLayout();
            this.SuspendLayout();
            this.DG_Inmuebles.AllowUserToAddRows = false;
            this.DG_Inmuebles.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_Inmuebles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_Inmuebles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Inmuebles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Poseedor,
            this.dpt,
            this.distrito,
            this.localidad,
            this.idnroreg,
            this.Fec_Movi,
            this.nroparprov,
            this.plamenprov,
            this.nroparmuni,
            this.plamuni,
            this.Val_terr,
            this.Val_edif,
            this.Val_mejora,
            this.AVAL_OPER,
            this.Envio,
            this.flbaja,
            this.Pisos});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_Inmuebles.DefaultCellStyle = dataGridViewCellStyle2;
            this.DG_Inmuebles.Location = new System.Drawing.Point(8, 201);
            this.DG_Inmuebles.Name = "DG_Inmuebles";
            this.DG_Inmuebles.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DG_Inmuebles.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DG_Inmuebles.RowHeadersVisible = false;
            this.DG_Inmuebles.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DG_Inmuebles.Size = new System.Drawing.Size(1030, 388);
            this.DG_Inmuebles.TabIndex = 119;
            // 
            // gbBuscar
            // 
            this.gbBuscar.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gbBuscar.Controls.Add(this.groupBox3);
            this.gbBuscar.Controls.Add(this.groupBox2);
            this.gbBuscar.Controls.Add(this.groupBox1);
            this.gbBuscar.Controls.Add(this.gBPoseedor);
            this.gbBuscar.Controls.Add(this.btLimpiar);
            this.gbBuscar.Controls.Add(this.gbCual);
            this.gbBuscar.Controls.Add(this.gbQue);
            this.gbBuscar.Controls.Add(this.btBuscar);
            this.gbBuscar.Location = new System.Drawing.Point(8, 23);
            this.gbBuscar.Name = "gbBuscar";
            this.gbBuscar.Size = new System.Drawing.Size(1030, 170);
            this.gbBuscar.TabIndex = 120;
            this.gbBuscar.TabStop = false;
            this.gbBuscar.Text = "FILTRO SELECCIÓN";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.rbDistriDistinto);
            this.groupBox3.Controls.Add(this.rbDistriIgual);
            this.groupBox3.Controls.Add(this.rbDistriTodos);
            this.groupBox3.Location = new System.Drawing.Point(512, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(186, 34);
            this.groupBox3.TabIndex = 153;
            this.groupBox3.TabStop = false;
            // 
            // rbDistriDistinto
            // 
            this.rbDistriDistinto.AutoSize = true;
            this.rbDistriDistinto.Location = new System.Drawing.Point(120, 12);
            this.rbDistriDistinto.Name = "rbDistriDistinto";
            this.rbDistriDistinto.Size = new System.Drawing.Size(64, 17);
            this.rbDistriDistinto.TabIndex = 54;
            this.rbDistriDistinto.Text = "No Nulo";
            this.toolTip1.SetToolTip(this.rbDistriDistinto, "Selecciona aquellos registros que el código  DISTRITO estaría como NO NULO");
            this.rbDistriDistinto.UseVisualStyleBackColor = true;
            // 
            // rbDistriIgual
            // 
            this.rbDistriIgual.AutoSize = true;
            this.rbDistriIgual.Location = new System.Drawing.Point(67, 11);
            this.rbDistriIgual.Name = "rbDistriIgual";
            this.rbDistriIgual.Size = new System.Drawing.Size(47, 17);
            this.rbDistriIgual.TabIndex = 53;
            this.rbDistriIgual.Text = "Nulo";
            this.toolTip1.SetToolTip(this.rbDistriIgual, "Selecciona aquellos registros que el código  DISTRITO estaría como NULO");
            this.rbDistriIgual.UseVisualStyleBackColor = true;
            // 
            // rbDistriTodos
            // 
            this.rbDistriTodos.AutoSize = true;
            this.rbDistriTodos.Checked = true;
            this.rbDistriTodos.Location = new System.Drawing.Point(6, 11);
            this.rbDistriTodos.Name = "rbDistriTodos";
            this.rbDistriTodos.Size = new System.Drawing.Size(55, 17);
            this.rbDistriTodos.TabIndex = 52;
            this.rbDistriTodos.TabStop = true;
            this.rbDistriTodos.Text = "Todos";
            this.rbDistriTodos.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.rbCiudadDistinto);
            this.groupBox2.Controls.Add(this.rbCiudadIgual);
            this.groupBox2.Controls.Add(this.rbCiudadTodos);
            this.groupBox2.Location = new System.Drawing.Point(512, 94);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(186, 34);
            this.groupBox2.TabIndex = 152;
            this.groupBox2.TabStop = false;
            // 
            // rbCiudadDistinto
            // 
            this.rbCiudadDistinto.AutoSize = true;
            this.rbCiudadDistinto.Location = new System.Drawing.Point(120, 11);
            this.rbCiudadDistinto.Name = "rbCiudadDistinto";
            this.rbCiudadDistinto.Size = new System.Drawing.Size(64, 17);
            this.rbCiudadDistinto.TabIndex = 54;
            this.rbCiudadDistinto.Text = "No Nulo";
            this.toolTip1.SetToolTip(this.rbCiudadDistinto, "Selecciona aquellos registros que el código CIUDAD estaría como NO NULO");
            this.rbCiudadDistinto.UseVisualStyleBackColor = true;
            // 
            // rbCiudadIgual
            // 
            this.rbCiudadIgual.AutoSize = true;
            this.rbCiudadIgual.Location = new System.Drawing.Point(67, 11);
            this.rbCiudadIgual.Name = "rbCiudadIgual";
            this.rbCiudadIgual.Size = new System.Drawing.Size(47, 17);
            this.rbCiudadIgual.TabIndex = 53;
            this.rbCiudadIgual.Text = "Nulo";
            this.toolTip1.SetToolTip(this.rbCiudadIgual, "Selecciona aquellos registros que el código CIUDAD estaría como NULO");
            this.rbCiudadIgual.UseVisualStyleBackColor = true;
            // 
            // rbCiudadTodos
            // 
            this.rbCiudadTodos.AutoSize = true;
            this.rbCiudadTodos.Checked = true;
            this.rbCiudadTodos.Location = new System.Drawing.Point(6, 11);
            this.rbCiudadTodos.Name = "rbCiudadTodos";
            this.rbCiudadTodos.Size = new System.Drawing.Size(55, 17);
            this.rbCiudadTodos.TabIndex = 52;
            this.rbCiudadTodos.TabStop = true;
            this.rbCiudadTodos.Text = "Todos";
            this.rbCiudadTodos.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.rbError);
            this.groupBox1.Controls.Add(this.rbBuenos);
            this.groupBox1.Controls.Add(this.rbEstTodos);
            this.groupBox1.Location = new System.Drawing.Point(741, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 34);
            this.groupBox1.TabIndex = 151;
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 126;
            this.label4.Text = "Estado:";
            // 
            // rbError
            // 
            this.rbError.AutoSize = true;
            this.rbError.Location = new System.Drawing.Point(181, 12);
            this.rbError.Name = "rbError";
            this.rbError.Size = new System.Drawing.Size(67, 17);
            this.rbError.TabIndex = 54;
            this.rbError.Text = "Erroneos";
            this.toolTip1.SetToolTip(this.rbError, "Selecciona aquellos registros que SI estan marcados como ERRONEO");
            this.rbError.UseVisualStyleBackColor = true;
            // 
            // rbBuenos
            // 
            this.rbBuenos.AutoSize = true;
            this.rbBuenos.Location = new System.Drawing.Point(114, 12);
            this.rbBuenos.Name = "rbBuenos";
            this.rbBuenos.Size = new System.Drawing.Size(61, 17);
            this.rbBuenos.TabIndex = 53;
            this.rbBuenos.Text = "Buenos";
            this.toolTip1.SetToolTip(this.rbBuenos, "Selecciona aquellos registros que NO estan marcados como ERRONEO");
            this.rbBuenos.UseVisualStyleBackColor = true;
            // 
            // rbEstTodos
            // 
            this.rbEstTodos.AutoSize = true;
            this.rbEstTodos.Checked = true;
            this.rbEstTodos.Location = new System.Drawing.Point(53, 12);
            this.rbEstTodos.Name = "rbEstTodos";
            this.rbEstTodos.Size = new System.Drawing.Size(55, 17);
            this.rbEstTodos.TabIndex = 52;
            this.rbEstTodos.TabStop = true;
            this.rbEstTodos.Text = "Todos";
            this.rbEstTodos.UseVisualStyleBackColor = true;
            // 
            // gBPoseedor
            // 
            this.gBPoseedor.BackColor = System.Drawing.SystemColors.Control;
            this.gBPoseedor.Controls.Add(this.cbCiudad);
            this.gBPoseedor.Controls.Add(this.tbCiudad);
            this.gBPoseedor.Controls.Add(this.label3);
            this.gBPoseedor.Controls.Add(this.cbDistri);
            this.gBPoseedor.Controls.Add(this.tbDistri);
            this.gBPoseedor.Controls.Add(this.label2);
            this.gBPoseedor.Controls.Add(this.cbDepart);
            this.gBPoseedor.Controls.Add(this.tbDepart);
            this.gBPoseedor.Controls.Add(this.label1);
            this.gBPoseedor.Controls.Add(this.cbPosee);
            this.gBPoseedor.Controls.Add(this.tbPosee);
            this.gBPoseedor.Controls.Add(this.label74);
            this.gBPoseedor.Location = new System.Drawing.Point(5, 13);
            this.gBPoseedor.Name = "gBPoseedor";
            this.gBPoseedor.Size = new System.Drawing.Size(508, 115);
            this.gBPoseedor.TabIndex = 150;
            this.gBPoseedor.TabStop = false;
            // 
            // cbCiudad
            // 
            this.cbCiudad.FormattingEnabled = true;
            this.cbCiudad.Location = new System.Drawing.Point(125, 87);
            this.cbCiudad.Name = "cbCiudad";
            this.cbCiudad.Size = new System.Drawing.Size(367, 21);
            this.cbCiudad.TabIndex = 160;
            this.cbCiudad.SelectedIndexChanged += new System.EventHandler(this.cbCiudad_SelectedIndexChanged);
            // 
            // tbCiudad
            // 
            this.tbCiudad.Location = new System.Drawing.Point(88, 87);
            this.tbCiudad.MaxLength = 3;
            this.tbCiudad.Name = "tbCiudad";
            this.tbCiudad.Size = new System.Drawing.Size(31, 20);
            this.tbCiudad.TabIndex = 159;
            this.tbCiudad.Leave += new System.EventHandler(this.tbCiudad_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 158;
            this.label3.Text = "Ciudad:";
            // 
            // cbDistri
            // 
            this.cbDistri.FormattingEnabled = true;
            this.cbDistri.Location = new System.Drawing.Point(125, 62);
            this.cbDistri.Name = "cbDistri";
            this.cbDistri.Size = new System.Drawing.Size(367, 21);
            this.cbDistri.TabIndex = 157;
            this.cbDistri.SelectedIndexChanged += new System.EventHandler(this.cbDistri_SelectedIndexChanged);
            // 
            // tbDistri
            // 
            this.tbDistri.Location = new System.Drawing.Point(88, 62);
            this.tbDistri.MaxLength = 3;
            this.tbDistri.Name = "tbDistri";
            this.tbDistri.Size = new System.Drawing.Size(31, 20);
            this.tbDistri.TabIndex = 156;
            this.tbDistri.TextChanged += new System.EventHandler(this.tbDistri_TextChanged);
            this.tbDistri.Leave += new System.EventHandler(this.tbDistri_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 155;
            this.label2.Text = "Distrito:";
            // 
            // cbDepart
            // 
            this.cbDepart.FormattingEnabled = true;
            this.cbDepart.Location = new System.Drawing.Point(125, 37);
            this.cbDepart.Name = "cbDepart";
            this.cbDepart.Size = new System.Drawing.Size(367, 21);
            this.cbDepart.TabIndex = 154;
            this.cbDepart.SelectedIndexChanged += new System.EventHandler(this.cbDepart_SelectedIndexChanged);
            this.cbDepart.TabIndexChanged += new System.EventHandler(this.cbDepart_TabIndexChanged);
            // 
            // tbDepart
            // 
            this.tbDepart.Location = new System.Drawing.Point(88, 37);
            this.tbDepart.MaxLength = 3;
            this.tbDepart.Name = "tbDepart";
            this.tbDepart.Size = new System.Drawing.Size(31, 20);
            this.tbDepart.TabIndex = 153;
            this.tbDepart.Leave += new System.EventHandler(this.tbDepart_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 152;
            this.label1.Text = "Departamento:";
            // 
            // cbPosee
            // 
            this.cbPosee.FormattingEnabled = true;
            this.cbPosee.Location = new System.Drawing.Point(125, 9);
            this.cbPosee.Name = "cbPosee";
            this.cbPosee.Size = new System.Drawing.Size(367, 21);
            this.cbPosee.TabIndex = 151;
            this.cbPosee.SelectedIndexChanged += new System.EventHandler(this.cbPosee_SelectedIndexChanged);
            // 
            // tbPosee
            // 
            this.tbPosee.Location = new System.Drawing.Point(88, 9);
            this.tbPosee.MaxLength = 3;
            this.tbPosee.Name = "tbPosee";
            this.tbPosee.Size = new System.Drawing.Size(31, 20);
            this.tbPosee.TabIndex = 150;
            this.tbPosee.Leave += new System.EventHandler(this.tbPosee_Leave);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(5, 13);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(55, 13);
            this.label74.TabIndex = 149;
            this.label74.Text = "Poseedor:";
            // 
            // btLimpiar
            // 
            this.btLimpiar.Location = new System.Drawing.Point(949, 11);
            this.btLimpiar.Name = "btLimpiar";
            this.btLimpiar.Size = new System.Drawing.Size(75, 23);
            this.btLimpiar.TabIndex = 123;
            this.btLimpiar.Text = "Limpiar";
            this.toolTip1.SetToolTip(this.btLimpiar, "Resetea o limpia los datos del filtro");
            this.btLimpiar.UseVisualStyleBackColor = true;
            this.btLimpiar.Click += new System.EventHandler(this.btLimpiar_Click);
            // 
            // gbCual
            // 
            this.gbCual.BackColor = System.Drawing.SystemColors.Control;
            this.gbCual.Controls.Add(this.rbRegistro);
            this.gbCual.Controls.Add(this.label70);
            this.gbCual.Controls.Add(this.rbPartProv);
            this.gbCual.Controls.Add(this.tbNumero_hasta);
            this.gbCual.Controls.Add(this.rbMensProv);
            this.gbCual.Controls.Add(this.rbPartMuni);
            this.gbCual.Controls.Add(this.rbPlanMuni);
            this.gbCual.Controls.Add(this.tbNumero);
            this.gbCual.Controls.Add(this.label26);
            this.gbCual.Location = new System.Drawing.Point(5, 130);
            this.gbCual.Name = "gbCual";
            this.gbCual.Size = new System.Drawing.Size(888, 34);
            this.gbCual.TabIndex = 122;
            this.gbCual.TabStop = false;
            // 
            // rbRegistro
            // 
            this.rbRegistro.AutoSize = true;
            this.rbRegistro.BackColor = System.Drawing.SystemColors.Control;
            this.rbRegistro.Checked = true;
            this.rbRegistro.Location = new System.Drawing.Point(362, 10);
            this.rbRegistro.Name = "rbRegistro";
            this.rbRegistro.Size = new System.Drawing.Size(68, 17);
            this.rbRegistro.TabIndex = 44;
            this.rbRegistro.TabStop = true;
            this.rbRegistro.Text = "Nro.Reg.";
            this.rbRegistro.UseVisualStyleBackColor = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(189, 12);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(36, 13);
            this.label70.TabIndex = 125;
            this.label70.Text = "hasta:";
            // 
            // rbPartProv
            // 
            this.rbPartProv.AutoSize = true;
            this.rbPartProv.Location = new System.Drawing.Point(436, 10);
            this.rbPartProv.Name = "rbPartProv";
            this.rbPartProv.Size = new System.Drawing.Size(107, 17);
            this.rbPartProv.TabIndex = 45;
            this.rbPartProv.Text = "Partida Provincial";
            this.rbPartProv.UseVisualStyleBackColor = true;
            // 
            // tbNumero_hasta
            // 
            this.tbNumero_hasta.Location = new System.Drawing.Point(231, 9);
            this.tbNumero_hasta.MaxLength = 18;
            this.tbNumero_hasta.Name = "tbNumero_hasta";
            this.tbNumero_hasta.Size = new System.Drawing.Size(118, 20);
            this.tbNumero_hasta.TabIndex = 124;
            // 
            // rbMensProv
            // 
            this.rbMensProv.AutoSize = true;
            this.rbMensProv.Location = new System.Drawing.Point(549, 10);
            this.rbMensProv.Name = "rbMensProv";
            this.rbMensProv.Size = new System.Drawing.Size(115, 17);
            this.rbMensProv.TabIndex = 46;
            this.rbMensProv.Text = "Mensura Provincial";
            this.rbMensProv.UseVisualStyleBackColor = true;
            // 
            // rbPartMuni
            // 
            this.rbPartMuni.AutoSize = true;
            this.rbPartMuni.Location = new System.Drawing.Point(670, 10);
            this.rbPartMuni.Name = "rbPartMuni";
            this.rbPartMuni.Size = new System.Drawing.Size(106, 17);
            this.rbPartMuni.TabIndex = 47;
            this.rbPartMuni.Text = "Partida Municipal";
            this.rbPartMuni.UseVisualStyleBackColor = true;
            // 
            // rbPlanMuni
            // 
            this.rbPlanMuni.AutoSize = true;
            this.rbPlanMuni.Location = new System.Drawing.Point(782, 10);
            this.rbPlanMuni.Name = "rbPlanMuni";
            this.rbPlanMuni.Size = new System.Drawing.Size(100, 17);
            this.rbPlanMuni.TabIndex = 48;
            this.rbPlanMuni.Text = "Plano Municipal";
            this.rbPlanMuni.UseVisualStyleBackColor = true;
            // 
            // tbNumero
            // 
            this.tbNumero.Location = new System.Drawing.Point(58, 10);
            this.tbNumero.MaxLength = 18;
            this.tbNumero.Name = "tbNumero";
            this.tbNumero.Size = new System.Drawing.Size(118, 20);
            this.tbNumero.TabIndex = 0;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(5, 12);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(47, 13);
            this.label26.TabIndex = 35;
            this.label26.Text = "Número:";
            // 
            // gbQue
            // 
            this.gbQue.BackColor = System.Drawing.SystemColors.Control;
            this.gbQue.Controls.Add(this.label71);
            this.gbQue.Controls.Add(this.rbBajas);
            this.gbQue.Controls.Add(this.rbAltas);
            this.gbQue.Controls.Add(this.rbRegTodos);
            this.gbQue.Location = new System.Drawing.Point(741, 44);
            this.gbQue.Name = "gbQue";
            this.gbQue.Size = new System.Drawing.Size(248, 34);
            this.gbQue.TabIndex = 122;
            this.gbQue.TabStop = false;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(4, 14);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(54, 13);
            this.label71.TabIndex = 126;
            this.label71.Text = "Registros:";
            // 
            // rbBajas
            // 
            this.rbBajas.AutoSize = true;
            this.rbBajas.Location = new System.Drawing.Point(191, 12);
            this.rbBajas.Name = "rbBajas";
            this.rbBajas.Size = new System.Drawing.Size(51, 17);
            this.rbBajas.TabIndex = 54;
            this.rbBajas.Text = "Bajas";
            this.toolTip1.SetToolTip(this.rbBajas, "Selecciona aquellos registros que estan dados DE BAJA");
            this.rbBajas.UseVisualStyleBackColor = true;
            // 
            // rbAltas
            // 
            this.rbAltas.AutoSize = true;
            this.rbAltas.Location = new System.Drawing.Point(125, 12);
            this.rbAltas.Name = "rbAltas";
            this.rbAltas.Size = new System.Drawing.Size(60, 17);
            this.rbAltas.TabIndex = 53;
            this.rbAltas.Text = "Activos";
            this.toolTip1.SetToolTip(this.rbAltas, "Selecciona aquellos registros que NO estan dados DE BAJA");
            this.rbAltas.UseVisualStyleBackColor = true;
            // 
            // rbRegTodos
            // 
            this.rbRegTodos.AutoSize = true;
            this.rbRegTodos.Checked = true;
            this.rbRegTodos.Location = new System.Drawing.Point(64, 12);
            this.rbRegTodos.Name = "rbRegTodos";
            this.rbRegTodos.Size = new System.Drawing.Size(55, 17);
            this.rbRegTodos.TabIndex = 52;
            this.rbRegTodos.TabStop = true;
            this.rbRegTodos.Text = "Todos";
            this.rbRegTodos.UseVisualStyleBackColor = true;
            // 
            // btBuscar
            // 
            this.btBuscar.Location = new System.Drawing.Point(949, 141);
            this.btBuscar.Name = "btBuscar";
            this.btBuscar.Size = new System.Drawing.Size(75, 23);
            this.btBuscar.TabIndex = 5;
            this.btBuscar.Text = "Buscar";
            this.toolTip1.SetToolTip(this.btBuscar, "Selecciona aquellos registros que cumplan con la condición del filtro");
            this.btBuscar.UseVisualStyleBackColor = true;
            this.btBuscar.Click += new System.EventHandler(this.btBuscar_Click);
            // 
            // lbArchivo
            // 
            this.lbArchivo.AutoSize = true;
            this.lbArchivo.Location = new System.Drawing.Point(209, 5);
            this.lbArchivo.Name = "lbArchivo";
            this.lbArchivo.Size = new System.Drawing.Size(46, 13);
            this.lbArchivo.TabIndex = 152;
            this.lbArchivo.Text = "Archivo:";
            // 
            // btListar
            // 
            this.btListar.Location = new System.Drawing.Point(746, 601);
            this.btListar.Name = "btListar";
            this.btListar.Size = new System.Drawing.Size(99, 23);
            this.btListar.TabIndex = 124;
            this.btListar.Text = "Listar Selección";
            this.toolTip1.SetToolTip(this.btListar, "Genera listados con todos los registros seleccionados según el filtro");
            this.btListar.UseVisualStyleBackColor = true;
            this.btListar.Visible = false;
            this.btListar.Click += new System.EventHandler(this.btListar_Click);
            // 
            // btSalir
            // 
            this.btSalir.Location = new System.Drawing.Point(933, 601);
            this.btSalir.Name = "btSalir";
            this.btSalir.Size = new System.Drawing.Size(75, 23);
            this.btSalir.TabIndex = 123;
            this.btSalir.Text = "Salir";
            this.toolTip1.SetToolTip(this.btSalir, "Sale de la pantalla");
            this.btSalir.UseVisualStyleBackColor = true;
            this.btSalir.Click += new System.EventHandler(this.btSalir_Click);
            // 
            // lbRegistros
            // 
            this.lbRegistros.AutoSize = true;
            this.lbRegistros.Location = new System.Drawing.Point(21, 596);
            this.lbRegistros.Name = "lbRegistros";
            this.lbRegistros.Size = new System.Drawing.Size(158, 13);
            this.lbRegistros.TabIndex = 125;
            this.lbRegistros.Text = "Total de Inmuebles en envios: 0";
            // 
            // lbSeleccion
            // 
            this.lbSeleccion.AutoSize = true;
            this.lbSeleccion.Location = new System.Drawing.Point(90, 612);
            this.lbSeleccion.Name = "lbSeleccion";
            this.lbSeleccion.Size = new System.Drawing.Size(89, 13);
            this.lbSeleccion.TabIndex = 126;
            this.lbSeleccion.Text = "Seleccionados: 0";
            // 
            // pgsBarra
            // 
            this.pgsBarra.Location = new System.Drawing.Point(395, 601);
            this.pgsBarra.Name = "pgsBarra";
            this.pgsBarra.Size = new System.Drawing.Size(48, 23);
            this.pgsBarra.Step = 1;
            this.pgsBarra.TabIndex = 127;
            this.pgsBarra.Visible = false;
            // 
            // Poseedor
            // 
            this.Poseedor.DataPropertyName = "Poseedor";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.Poseedor.DefaultCellStyle = dataGridViewCellStyle4;
            this.Poseedor.HeaderText = "Pos";
            this.Poseedor.Name = "Poseedor";
            this.Poseedor.ReadOnly = true;
            this.Poseedor.ToolTipText = "Código Organo Poseedor";
            this.Poseedor.Width = 30;
            // 
            // dpt
            // 
            this.dpt.DataPropertyName = "DPT";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dpt.DefaultCellStyle = dataGridViewCellStyle5;
            this.dpt.HeaderText = "Dpto";
            this.dpt.Name = "dpt";
            this.dpt.ReadOnly = true;
            this.dpt.ToolTipText = "Código Departamento";
            this.dpt.Width = 30;
            // 
            // distrito
            // 
            this.distrito.DataPropertyName = "DIST";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.distrito.DefaultCellStyle = dataGridViewCellStyle6;
            this.distrito.HeaderText = "Dis";
            this.distrito.Name = "distrito";
            this.distrito.ReadOnly = true;
            this.distrito.ToolTipText = "Código Distrito";
            this.distrito.Width = 30;
            // 
            // localidad
            // 
            this.localidad.DataPropertyName = "CIU";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.NullValue = null;
            this.localidad.DefaultCellStyle = dataGridViewCellStyle7;
            this.localidad.HeaderText = "Ciu";
            this.localidad.Name = "localidad";
            this.localidad.ReadOnly = true;
            this.localidad.ToolTipText = "Código Ciudad";
            this.localidad.Width = 30;
            // 
            // idnroreg
            // 
            this.idnroreg.DataPropertyName = "NROREG";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N0";
            dataGridViewCellStyle8.NullValue = null;
            this.idnroreg.DefaultCellStyle = dataGridViewCellStyle8;
            this.idnroreg.HeaderText = "Nº Registro";
            this.idnroreg.Name = "idnroreg";
            this.idnroreg.ReadOnly = true;
            this.idnroreg.ToolTipText = "Número Registro";
            this.idnroreg.Width = 70;
            // 
            // Fec_Movi
            // 
            this.Fec_Movi.DataPropertyName = "FEC_MOVI";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.NullValue = null;
            this.Fec_Movi.DefaultCellStyle = dataGridViewCellStyle9;
            this.Fec_Movi.HeaderText = "Fecha Movimiento";
            this.Fec_Movi.Name = "Fec_Movi";
            this.Fec_Movi.ReadOnly = true;
            this.Fec_Movi.ToolTipText = "Fecha de actualización del movimiento";
            this.Fec_Movi.Width = 70;
            // 
            // nroparprov
            // 
            this.nroparprov.DataPropertyName = "NROPARPROV";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N0";
            dataGridViewCellStyle10.NullValue = null;
            this.nroparprov.DefaultCellStyle = dataGridViewCellStyle10;
            this.nroparprov.HeaderText = "Partida Provincial";
            this.nroparprov.Name = "nroparprov";
            this.nroparprov.ReadOnly = true;
            this.nroparprov.ToolTipText = "Número de la Partida Provincial";
            this.nroparprov.Width = 70;
            // 
            // plamenprov
            // 
            this.plamenprov.DataPropertyName = "PLAMENPROV";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N0";
            dataGridViewCellStyle11.NullValue = null;
            this.plamenprov.DefaultCellStyle = dataGridViewCellStyle11;
            this.plamenprov.HeaderText = "Mensura Provincial";
            this.plamenprov.Name = "plamenprov";
            this.plamenprov.ReadOnly = true;
            this.plamenprov.ToolTipText = "Número de la Mensura Provincial";
            this.plamenprov.Width = 70;
            // 
            // nroparmuni
            // 
            this.nroparmuni.DataPropertyName = "NROPARMUNI";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N0";
            dataGridViewCellStyle12.NullValue = null;
            this.nroparmuni.DefaultCellStyle = dataGridViewCellStyle12;
            this.nroparmuni.HeaderText = "Partida Municipal";
            this.nroparmuni.Name = "nroparmuni";
            this.nroparmuni.ReadOnly = true;
            this.nroparmuni.ToolTipText = "Número de la Partida Municipal";
            this.nroparmuni.Width = 70;
            // 
            // plamuni
            // 
            this.plamuni.DataPropertyName = "PLAMUNI";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N0";
            dataGridViewCellStyle13.NullValue = null;
            this.plamuni.DefaultCellStyle = dataGridViewCellStyle13;
            this.plamuni.HeaderText = "Plano Municipal";
            this.plamuni.Name = "plamuni";
            this.plamuni.ReadOnly = true;
            this.plamuni.ToolTipText = "Número del Plano Municipal";
            this.plamuni.Width = 70;
            // 
            // Val_terr
            // 
            this.Val_terr.DataPropertyName = "VAL_TERR";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N2";
            dataGridViewCellStyle14.NullValue = null;
            this.Val_terr.DefaultCellStyle = dataGridViewCellStyle14;
            this.Val_terr.HeaderText = "Valor Terreno";
            this.Val_terr.Name = "Val_terr";
            this.Val_terr.ReadOnly = true;
            this.Val_terr.ToolTipText = "Valor del Terreno";
            this.Val_terr.Width = 110;
            // 
            // Val_edif
            // 
            this.Val_edif.DataPropertyName = "VAL_EDIF";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = null;
            this.Val_edif.DefaultCellStyle = dataGridViewCellStyle15;
            this.Val_edif.HeaderText = "Valor Edificado";
            this.Val_edif.Name = "Val_edif";
            this.Val_edif.ReadOnly = true;
            this.Val_edif.ToolTipText = "Valor del Edificado";
            this.Val_edif.Width = 110;
            // 
            // Val_mejora
            // 
            this.Val_mejora.DataPropertyName = "VAL_MEJORA";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N2";
            dataGridViewCellStyle16.NullValue = null;
            this.Val_mejora.DefaultCellStyle = dataGridViewCellStyle16;
            this.Val_mejora.HeaderText = "Valor Mejora";
            this.Val_mejora.Name = "Val_mejora";
            this.Val_mejora.ReadOnly = true;
            this.Val_mejora.ToolTipText = "Valor de la mejora";
            this.Val_mejora.Width = 110;
            // 
            // AVAL_OPER
            // 
            this.AVAL_OPER.DataPropertyName = "AVAL_OPER";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.NullValue = null;
            this.AVAL_OPER.DefaultCellStyle = dataGridViewCellStyle17;
            this.AVAL_OPER.HeaderText = "A/O";
            this.AVAL_OPER.MaxInputLength = 5;
            this.AVAL_OPER.Name = "AVAL_OPER";
            this.AVAL_OPER.ReadOnly = true;
            this.AVAL_OPER.ToolTipText = "Avalúo=A u Operación=O";
            this.AVAL_OPER.Width = 30;
            // 
            // Envio
            // 
            this.Envio.DataPropertyName = "MARCA";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "N0";
            dataGridViewCellStyle18.NullValue = null;
            this.Envio.DefaultCellStyle = dataGridViewCellStyle18;
            this.Envio.HeaderText = "Env";
            this.Envio.Name = "Envio";
            this.Envio.ReadOnly = true;
            this.Envio.ToolTipText = "Número de envío";
            this.Envio.Width = 30;
            // 
            // flbaja
            // 
            this.flbaja.DataPropertyName = "BAJA";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.flbaja.DefaultCellStyle = dataGridViewCellStyle19;
            this.flbaja.HeaderText = "Baja";
            this.flbaja.Name = "flbaja";
            this.flbaja.ReadOnly = true;
            this.flbaja.ToolTipText = "Marca de Baja, baja=\'SI\', activo=nada ";
            this.flbaja.Width = 30;
            // 
            // Pisos
            // 
            this.Pisos.DataPropertyName = "PISOS";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Pisos.DefaultCellStyle = dataGridViewCellStyle20;
            this.Pisos.HeaderText = "Estado";
            this.Pisos.Name = "Pisos";
            this.Pisos.ReadOnly = true;
            this.Pisos.ToolTipText = "Estodo Erroneo=\'ER\' o Bueno=nada";
            this.Pisos.Width = 50;
            // 
            // FrmConEnvioInmueble
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 631);
            this.Controls.Add(this.lbArchivo);
            this.Controls.Add(this.pgsBarra);
            this.Controls.Add(this.lbRegistros);
            this.Controls.Add(this.lbSeleccion);
            this.Controls.Add(this.btListar);
            this.Controls.Add(this.btSalir);
            this.Controls.Add(this.gbBuscar);
            this.Controls.Add(this.DG_Inmuebles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmConEnvioInmueble";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Consulta de envio/recepción de Inmuebles";
            this.Load += new System.EventHandler(this.FrmConEnvioInmueble_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Inmuebles)).EndInit();
            this.gbBuscar.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gBPoseedor.ResumeLayout(false);
            this.gBPoseedor.PerformLayout();
            this.gbCual.ResumeLayout(false);
            this.gbCual.PerformLayout();
            this.gbQue.ResumeLayout(false);
            this.gbQue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
