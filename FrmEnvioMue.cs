/*
 * Receives a furniture shipment and shows its totals. With menu "M", loading the form asks for the
 * shipment file and passes it and the "sismue" folder under the application directory to
 * ClEnvioMuebles, then shows counts. ContarOriginales sums the DBF table "muebles" over the record
 * range in tbDesde..tbHasta, and MostrarCuentas adds the MUEBLES and ERRORMUE totals from the SQL
 * CE connection. Every load button goes through CargaEnvio_ConFiltros, which asks for a selection,
 * calls a loader, parses its comma-separated result, writes a log event and recounts. The shared
 * fields Gmenu, mensa_Esperar, folder, carga_SisMue and chkSinValidar steer that path, so callers
 * set them before calling it.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlServerCe;
using WFInventario.Logica;
using System.Data.OleDb;

namespace WFInventario {
    public partial class FrmEnvioMue : Form {

        //Variables
        private SqlCeConnection conex = null;
        private SqlCeCommand cmd = new SqlCeCommand();
        /// <summary>
        /// Rebuilt on each ContarOriginales call, which opens it and closes it at the end.
        /// </summary>
        private OleDbConnection conDBF = null;
        /// <summary>
        /// Reused for every query in ContarOriginales; each query gets a fresh command object.
        /// </summary>
        private OleDbCommand custCMD = null;

        /// <summary>
        /// Holds the text of the last DBF query that ContarOriginales built.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// Mode letter. "M" runs reception on load and "C" only counts a shipment already received.
        /// btProcesa_Click changes it to "C" or "O", and it is passed on to cargaMUEB, so its last
        /// value sticks for later loads.
        /// </summary>
        private string Gmenu = "";
        /// <summary>
        /// Application base directory, set in Load or RecepciónDeEnvio. CargaEnvio_ConFiltros
        /// builds its path from it, so it must be set before any load.
        /// </summary>
        private string folder = "";
        /// <summary>
        /// Directory holding the received DBF tables; the OleDb connection uses it as its data
        /// source.
        /// </summary>
        private string folder_DBF = "";
        /// <summary>
        /// Text shown in the wait window; each button sets it before calling CargaEnvio_ConFiltros.
        /// </summary>
        private string mensa_Esperar = "";
        /// <summary>
        /// "N" sends loads to cargaMUEB. button1_Click sets it to "S", and nothing in this class
        /// sets it back, so later loads on this form go to cargaSisMue.
        /// </summary>
        string carga_SisMue = "N";

        /// <summary>
        /// Business objects for totals on the SQL CE tables; they use the connection passed to the
        /// constructor.
        /// </summary>
        private MueblesBL MBL = new MueblesBL();
        private ErrorMuebBL ERRMU = new ErrorMuebBL();

        private ClComunesBL ClCom = new ClComunesBL();

        /// <summary>
        /// The connection comes from the caller, and this form never opens or closes it. Gmenu is
        /// stored here and read only in Load, so it is ready in time.
        /// </summary>
        public FrmEnvioMue( SqlCeConnection Conexion, string menu)
        {
            conex = Conexion;
            InitializeComponent();
            Gmenu = menu;
            btCargaEnvio.Enabled = true;
            chB_Duplicados.Enabled = true;
        }

        /// <summary>
        /// Clears the no-validation flag so the confirmation questions are skipped, and locks the
        /// Rector group while the load runs.
        /// </summary>
        private void btCargaEnvio_Click(object sender, EventArgs e)
        {
            chkSinValidar.Checked = false;
            gbRector.Enabled = false;
            mensa_Esperar = "Cargando datos de Envio ...";
            CargaEnvio_ConFiltros();
        }

        private void FrmTraBases_Load(object sender, EventArgs e)
        {
            // Only "Consulta" and "Actualiza" hide the Rector controls. "Administra", any other
            // value or a missing setting leaves them visible.
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                    gbRector.Visible = false;
                    tbTodo.Visible = false;
                    break;
                case "Actualiza":
                    gbRector.Visible = false;
                    tbTodo.Visible = false;
                    break;
                case "Administra": //todos los permisos
                    break;
            }

            // "M" triggers reception when the form loads. With "C" the shipment already received
            // in sismue is counted, for the Rector to process.
            if (Gmenu == "M")
            {
                // Runs the file choice and reception at once, before the form is first shown.
                RecepciónDeEnvio();
            }
            if (Gmenu == "C")
            {
                // RecepciónDeEnvio does not run in this mode, so folder and folder_DBF must be set
                // here before the counts can read the DBF.
                folder = AppDomain.CurrentDomain.BaseDirectory;
                folder_DBF = folder + "sismue";
                try
                {
                    MostrarCuentas();
                }
                catch (OleDbException ex)
                {
                    // An OleDb error here, for example on opening a missing or empty folder, is
                    // reported as no shipment to check, and the form stays open.
                    MessageBox.Show("No hay un envío recibido para controlar: " + ex.Message, "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }
       
        /// <summary>
        /// Splits the selector's return on '|', taking part 0 and part 1. Only an exact,
        /// case-sensitive "enviomue.arj" as part 1 starts the load, and the whole unsplit string is
        /// passed to CargaDatosEnvio.
        /// </summary>
        private void RecepciónDeEnvio()
        {
            
            //Recepción de Datos
            folder = AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = folder + "sismue";

            FrmEsperar fes = new FrmEsperar("Cargando Datos de Envío Muebles...");
            try
            {

                string valor = ClCom.VerArchivo("Arj Files (.arj)|*.arj");
                string nombre = "";
                string name = "";
                char[] delimitador = { '|' };
                string[] valores = null;
                // If the string has no '|', valores[1] throws; the catch below then shows the
                // message and closes the form.
                valores = valor.Split(delimitador);
                nombre = valores[0];
                name = valores[1];
                if (name == "enviomue.arj")
                {
                    Cursor = Cursors.WaitCursor;
                    fes.Show(); 
                    fes.Refresh();

                    ClEnvioMuebles ClEnvMuebles = new ClEnvioMuebles();
                    // The loader's return text is shown as the data origin.
                    lbDirOrigen.Text = ClEnvMuebles.CargaDatosEnvio(valor, folder_DBF);
                    GbMuebles.Visible = true;
                    btCargaEnvio.Visible = true;
                    btCargaEnvio.Enabled = true;
                    chB_Duplicados.Enabled = true;

                    GbMuebles.Enabled = true;
                    MostrarCuentas();
                }
                else
                {
                    MessageBox.Show("No existe el archivo de envío 'enviomue.arj' ");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // During Load the form is not visible yet, so closing waits for the Shown event,
                // where the handler hides and closes it.
                Shown += new EventHandler(MyForm_CloseOnStart);
            }
            finally
            {
                // Runs on every path, so the wait window never stays open after an error.
                Cursor = Cursors.Default;
                fes.Close(); 
            }
            
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the group with the counts of MUEBLES and ERRORMUE and the shipment's totals, as
        /// reception and the Rector control both open it.
        /// </summary>
        private void MostrarCuentas()
        {
            GbMuebles.Visible = true;
            lbExisten.Text = MBL.ObtenerTotal(conex).ToString();
            lbErrores.Text = ERRMU.ObtenerTotal(conex).ToString();
            // Resets the per-run counters. ContarOriginales then overwrites lbMuebles with the DBF
            // count for the range.
            lbMuebles.Text = "0";
            lbRegrabados.Text = "0";
            lbErrSis.Text = "0";
            ContarOriginales();
        }

        /// <summary>
        /// Hides the form first so it closes without flashing on screen.
        /// </summary>
        private void MyForm_CloseOnStart(object sender, EventArgs e)
        {
            Visible = false;
            Close();
        }

        /// <summary>
        /// Reads the DBF tables through the VFPOLEDB provider. recno() is the record's position in
        /// the table, so the text boxes choose a block of physical records.
        /// </summary>
        private void ContarOriginales()
        { 
            //muestra cantidad de registros
            conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
            conDBF.Open();

            int desde = 0;
            int hasta = 0;
            // A failed parse leaves 0. With tbHasta empty, hasta is 0 and the range is empty. The
            // defaults 1..99999999 cover the whole table.
            int.TryParse(tbDesde.Text, out desde);
            int.TryParse(tbHasta.Text, out hasta);

            sql = "select count(*) from muebles " + " where recno() >= " + desde + " and recno() <= " + hasta;
            custCMD = new OleDbCommand(sql, conDBF);
            custCMD.Connection = conDBF;
            int Cantidad_reg = Convert.ToInt32(custCMD.ExecuteScalar());
            // Formatted with the current culture's group separator, so 12345 shows as "12,345" or
            // "12.345". CargaEnvio_ConFiltros reads this text back.
            lbMuebles.Text = Cantidad_reg.ToString("#,##0");
            decimal SumaActivos = 0;
            decimal SumaCantidad = 0;
            decimal SumaPreact_A = 0;
            decimal SumaCant_A = 0;
            decimal SumaCant_I = 0;
            decimal SumaPreact_I = 0;
            decimal SumaCant_B = 0;
            decimal SumaPreact_B = 0;
            decimal SumaCant_T = 0;
            decimal SumaPreact_T = 0;
            // With no records in range it warns and calls Close. The labels below still get zero
            // sums and the connection is still closed.
            if (Cantidad_reg == 0)
            {
                MessageBox.Show("No hay registros ", "Archivo VACIO", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
            else
            {
                // Altas ('A') and Inventario ('I') together make up the assets total.
                sql = " Select SUM(preact) from muebles " + "where (tipomovi ='A' OR tipomovi = 'I')" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                // SUM over no matching rows returns DBNull. Its text is empty, so TryParse fails
                // and the sum stays 0, and a type missing from the shipment shows 0.
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaActivos);

                sql = " Select SUM(cant) from muebles " + " where recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaCantidad);

                //Altas
                sql = " Select SUM(cant) from muebles " + "where tipomovi ='A'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaCant_A);

                //Importe Altas
                sql = " Select SUM(preact) from muebles " + "where tipomovi ='A'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaPreact_A);

                //Cantidad Inventario
                sql = " Select SUM(cant) from muebles " + "where tipomovi ='I'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaCant_I);

                //Importe Inventario
                sql = " Select SUM(preact) from muebles " + "where tipomovi ='I'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaPreact_I);

                //Cantidad Bajas
                sql = " Select SUM(cant) from muebles " + "where tipomovi ='B'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaCant_B);

                //Importe Bajas
                sql = " Select SUM(preact) from muebles " + "where tipomovi ='B'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaPreact_B);

                //Cantidad Transferencias
                sql = " Select SUM(cant) from muebles " + "where tipomovi ='L'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaCant_T);

                //Importe Transferencias
                sql = " Select SUM(preact) from muebles " + "where tipomovi ='L'" + " and recno() >= " + desde + " and recno() <= " + hasta;
                custCMD = new OleDbCommand(sql, conDBF);
                decimal.TryParse(custCMD.ExecuteScalar().ToString(), out SumaPreact_T);

                
            }
            lbSumaCantidad.Text = SumaCantidad.ToString("#,##0");
            lbSumaActivos.Text = SumaActivos.ToString("#,##0.00");

            // Each movement type shows a quantity with no decimals and an amount with two
            // decimals.
            lbAltas.Text = SumaCant_A.ToString("#,##0");
            lbAltas_impo.Text = SumaPreact_A.ToString("#,##0.00");
            lbInventario.Text = SumaCant_I.ToString("#,##0");
            lbInventario_impo.Text = SumaPreact_I.ToString("#,##0.00");
            lbBajas.Text = SumaCant_B.ToString("#,##0");
            lbBajas_impo.Text = SumaPreact_B.ToString("#,##0.00");
            lbTransferencias.Text = SumaCant_T.ToString("#,##0");
            lbTransferencias_impo.Text = SumaPreact_T.ToString("#,##0.00");

            conDBF.Close(); 
        }

        private void btCancelCargaM_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The radio buttons share one group, so at most one branch runs. Sin validar keeps the
        /// current Gmenu, while Compara and Corrige replace it.
        /// </summary>
        private void btProcesa_Click(object sender, EventArgs e)
        {
            gbRector.Enabled = false;
            chkSinValidar.Checked = false;
            if (rbSinValidar.Checked)
            {
                mensa_Esperar = "Cargando Todo SIN VALIDAR...";
                chkSinValidar.Checked = true;
                CargaEnvio_ConFiltros();

            }

            if (rbCompara.Checked)
            {
                mensa_Esperar = "Comparando datos de Envio ...";
                Gmenu = "C";
                CargaEnvio_ConFiltros();
            }
            if (rbCorrige.Checked)
            {
                mensa_Esperar = "Corrigiendo datos Según Envio ...";
                Gmenu = "O";
                CargaEnvio_ConFiltros();
            }
        }

        /// <summary>
        /// Shows the selection dialog modally. IsExit means it was left without choosing, and then
        /// nothing is loaded. IsDonde is passed to the loader as a filter.
        /// </summary>
        private void CargaEnvio_ConFiltros()
        { 
            //Primer formulario que se mostrará.
            using (FrmSelRepEnvio _frm = new FrmSelRepEnvio( conex))
            {
                DateTime? Iniciotodo = null;
                DateTime? FinTodo = null;

                //fecha/hora proceso
                string resultadoProceso = "OK";
                string mensajeError = "";

                _frm.ShowDialog();
                _frm.Focus();
                btCargaEnvio.Enabled = false;
                chB_Duplicados.Enabled = false;

                string donde = _frm.IsDonde;
                // Uses folder, not folder_DBF, so folder must already be set by Load.
                string ruta = folder + "sismue";
                if (!_frm.IsExit)
                {
                    _frm.Dispose(); 
                    FrmEsperar fes = new FrmEsperar(mensa_Esperar);
                    fes.Show();
                    fes.Refresh();
                    Iniciotodo = DateTime.Now;
                    fes.Cursor = Cursors.WaitCursor;

                    Cursor = Cursors.WaitCursor;
                    //SinValidar
                    string SinVal = "N";
                    bool grabar = true;
                    // Loading without validation needs two Yes answers. Any No restores the
                    // controls, closes the wait window and skips the load.
                    if (chkSinValidar.Checked)
                    {
                        SinVal = "S";                        
                        DialogResult sinV = MessageBox.Show("No se validará Falta de Fechas de compra, baja o movimiento. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                        DialogResult sinN = DialogResult.No;
                        if (sinV == DialogResult.Yes)
                        { 
                            sinN = MessageBox.Show("ESTE FUNCIONAMIENTO ES PARA PRUEBAS - NO SE PERMITE SU USO NORMAL. ¿Está SEGURO de continuar?", "Atención", MessageBoxButtons.YesNo);
                        }
                        if (sinN != DialogResult.Yes)
                        {
                            btCargaEnvio.Enabled = true;
                            chB_Duplicados.Enabled = true;
                            GbMuebles.Enabled = true;
                            gbRector.Enabled = true;
                            grabar = false;
                            Cursor = Cursors.Default;
                            fes.Close();
                        }
                    }

                    if (grabar)
                    {
                        btCancelCargaM.Focus();
                        this.Cursor = Cursors.WaitCursor;
                        Application.DoEvents();

                        Iniciotodo = DateTime.Now;
                        lBInicio.Text = DateTime.Now.ToString();
                        Refresh();
                        fes.Show();
                        fes.Refresh();

                        mensajeError = "Proceso Exitoso";
                        try
                        {
                            int TipoCreaTabla = 0;
                            // Rebuilds the record count from the displayed label by removing '.'.
                            // With '.' as group separator, "12.345" gives 12345, and the result
                            // goes to cargaMUEB.
                            string can = lbMuebles.Text.Replace(".", "");
                            int.TryParse(can, out TipoCreaTabla);
                            string sValor = "";
                            char[] delimitador = { ',' };
                            string[] valores = null;
                            string Dupl = "N";
                            if (chB_Duplicados.Checked) Dupl = "S";

                            ClCargaMueb ClMueb = new ClCargaMueb();

                            ClCargaSisMue ClMitra = new ClCargaSisMue();
                            // carga_SisMue picks the loader; the SisMue path takes only the
                            // connection and folder.
                            if (carga_SisMue == "N")
                                sValor = ClMueb.cargaMUEB(conex, ruta, TipoCreaTabla, SinVal, donde, fes, Dupl, Gmenu, tbDesde.Text, tbHasta.Text);
                            else
                                sValor = ClMitra.cargaSisMue(conex, ruta);

                            // The loader returns five comma-separated counts: total, existing,
                            // errors, rewritten, system errors, as in "120,80,3,5,0". Fewer than
                            // five parts throws, and the catch logs "Err".
                            valores = sValor.Split(delimitador);
                            lbMuebles.Text = valores[0];
                            lbExisten.Text = valores[1];
                            lbErrores.Text = valores[2];
                            lbRegrabados.Text = valores[3];
                            lbErrSis.Text = valores[4];
                            lBfin.Text = DateTime.Now.ToString();
                            FinTodo = DateTime.Now;
                        }
                        catch (Exception ex)
                        {
                            //Manejo de Error
                            resultadoProceso = "Err";
                            mensajeError = ex.Message;
                            FinTodo = DateTime.Now;

                            MessageBox.Show("Error: " + ex.Message, "Error Cargando MUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally
                        {

                            //Se Registra en El LOG
                            string tipoEvento = "Info";
                            string Area = "Muebles";
                            string Modulo = "Envios";
                            string Proceso = "Recepción de Datos SELECCION";

                            string Detalle = mensajeError;
                            string Archconex = "";
                            decimal TiempoTotal = 0;
                            int TotalmenteActualizados = 0;
                            int ParcialmenteActualizados = 0;
                            int SinMNemonicos = 0;
                            char Copia_Local = ' ';
                            char SwCorrecciones = ' ';
                            char Tipo_Ejec = ' ';
                            string nombre_tabla = "";
                            string Al_Menos_Conexion = "";
                            string despuesDeConexion = "";
                            decimal import1 = 0;
                            decimal import2 = 0;
                            decimal import3 = 0;

                            MDB_InventarioBL MBLL = new MDB_InventarioBL();
                            MBLL.InsertarLogEvento(tipoEvento, Area, Modulo, Proceso, Detalle, Iniciotodo, FinTodo, resultadoProceso, Archconex, TiempoTotal, TotalmenteActualizados, ParcialmenteActualizados, SinMNemonicos, Copia_Local, SwCorrecciones, Tipo_Ejec, nombre_tabla, Al_Menos_Conexion, despuesDeConexion, import1, import2, import3);

                            Cursor = Cursors.Default;
                            fes.Close(); 
                            // Recounts the DBF so the shipment totals show again; lbMuebles loses
                            // the loader's total here.
                            ContarOriginales();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This button is hidden in the designer; it switches this form to the SisMue loader for
        /// its loads.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            carga_SisMue = "S";
            chkSinValidar.Checked = false;
            gbRector.Enabled = false;
            mensa_Esperar = "Cargando datos de SisMue (muecopi.dbf)...";
            CargaEnvio_ConFiltros();  
        }
    }
}
