/*
 * Receives a vehicle shipment file into the local database. On load it asks for an .arj file and
 * accepts only one named envioaut.arj. It passes that file to ClEnvioVehiculos along with the
 * sismue folder, then shows record counts from two sources: the SQL CE tables (existing and
 * erroneous vehicles) and the autos table read through the Visual FoxPro OLE DB provider. The load
 * button hands the connection, folder, prior total and duplicate flag to ClCargaAuto and shows the
 * four counts it returns. Every load attempt is logged through MDB_InventarioBL. Load must run
 * first, because it sets folder_DBF and makes the load button visible.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Logica;
using System.Data.OleDb;

namespace WFInventario
{
    public class FrmEnvioVehiculos : Form
    {
        private GroupBox gBVehiculos;
        private Label label9;
        private Label label4;
        private Label lBfin;
        private Label lBInicio;
        private GroupBox groupBox3;
        private Label label3;
        private Label lbRegrabados;
        private Label label39;
        private Label lbOriginal;
        private Label label41;
        private Label lbErrores;
        private Button btCargaVehiculos;
        private Label label43;
        private Label lbExisten;
        private Button btCancelCargaM;
        private Label label10;
        private Label lbDirOrigen;
        private CheckBox chB_Duplicados;

        /// <summary>
        /// Supplied by the caller and never opened or closed here; the counters and cargaAUTO all
        /// use it as given.
        /// </summary>
        private SqlCeConnection conex = null;
        private SqlCeCommand cmd = new SqlCeCommand();
        private OleDbConnection conDBF = null;
        private OleDbCommand custCMD = null;
        private string sql = "";
        private string Gmenu = "";
        private string folder = "";
        /// <summary>
        /// Empty until Load runs; it is the application base directory followed by "sismue", and
        /// both ContarOriginales and cargaAUTO read from it.
        /// </summary>
        private string folder_DBF = "";
        private AutosBL ABL = new AutosBL();
        private ErrorVehiculosBL ERRAU = new ErrorVehiculosBL();
        private ClComunesBL ClCom = new ClComunesBL();

        private System.ComponentModel.IContainer components = null;

        public FrmEnvioVehiculos(SqlCeConnection Conexion, string menu)
        {
            conex = Conexion;
            this.Gmenu = menu;
            
            InitializeComponent();
        }

        private void FrmEnvioVehiculos_Load(object sender, EventArgs e)
        {
            folder = AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = folder + "sismue";

            FrmEsperar F = new FrmEsperar("Cargando Datos de Envío Vehículos...");
            try
            {
                // The result is split on '|' into directory and file name, e.g.
                // "C:\in|envioaut.arj" gives "C:\in" and "envioaut.arj"; a result without '|'
                // throws IndexOutOfRangeException, which the catch turns into closing the form.
                string arch = ClCom.VerArchivo("Arj Files (.arj)|*.arj");
                string dir = "";
                string archivo = "";
                char[] splitter = { '|' };
                string[] arrParArc = null;
                arrParArc = arch.Split(splitter);
                dir = arrParArc[0];
                archivo = arrParArc[1];
                // Case-sensitive match, so "ENVIOAUT.ARJ" falls to the else message; the whole
                // "dir|name" string is passed on, not just the directory.
                if (archivo == "envioaut.arj")
                {

                    this.Cursor = Cursors.WaitCursor;
                    F.Show();
                    // Forces the wait window to paint before the blocking work runs on the UI
                    // thread.
                    F.Refresh();

                    ClEnvioVehiculos cv = new ClEnvioVehiculos();
                    lbDirOrigen.Text = cv.CargaDatosEnvio(arch, folder_DBF);

                    gBVehiculos.Visible = true;
                    btCargaVehiculos.Visible = true;
                    btCargaVehiculos.Enabled = true;
                    lbExisten.Text = ABL.ObtenerTotal(conex).ToString();
                    lbErrores.Text = ERRAU.ObtenerTotal(conex).ToString();
                    // Placeholder only; ContarOriginales overwrites it with the autos row count.
                    lbOriginal.Text = "0";
                    lbRegrabados.Text = "0";
                    ContarOriginales();
                    gBVehiculos.Visible = true;
                    btCargaVehiculos.Visible = true;
                }
                else
                    MessageBox.Show("No existe el archivo de envío 'envioaut.arj' ");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Close cannot simply be called during Load, so the form hides and closes itself
                // once Shown fires.
                Shown += new EventHandler(MyForm_CloseOnStart);
            }
            finally
            {
                // Runs on every path, including when the file name did not match, so the wait
                // window never stays open.
                this.Cursor = Cursors.Default;
                F.Close();
            }
            this.Cursor = Cursors.Default;
        }

        void MyForm_CloseOnStart(object sender, EventArgs e)
        {
            this.Visible = false;
            Close();
        }

        private void ContarOriginales()
        {
            // Data Source is the folder itself; autos is a table file inside it, and a new
            // connection is opened for each count.
            conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
            conDBF.Open();
            sql = "select count(*) from autos";
            custCMD = new OleDbCommand(sql, conDBF);
            custCMD.Connection = conDBF;
            lbOriginal.Text = Convert.ToString(custCMD.ExecuteScalar());
            conDBF.Close();
        }

        private void btCargaVehiculos_Click(object sender, EventArgs e)
        {
            string descError = "Proceso Exitoso";
            DateTime? FechaIni = null;
            DateTime? FechaFin = null;
            string estado = "OK";
            this.Cursor = Cursors.WaitCursor;
            btCargaVehiculos.Enabled = false;
            btCancelCargaM.Focus();
            this.Cursor = Cursors.WaitCursor;
            FrmEsperar F = new FrmEsperar("Cargando Datos...");
            FechaIni = DateTime.Now;

            F.Show();
            F.Refresh();
            try
            {
                // Sum of the counts shown after Load, e.g. errors "5" plus existing "120" gives
                // 125; the button is visible only after Load has written numeric text here.
                int archTotaler = Convert.ToInt32(lbErrores.Text) + Convert.ToInt32(lbExisten.Text);

                // Lets the wait window and the disabled button repaint before the long cargaAUTO
                // call.
                Application.DoEvents();
                lBInicio.Text = DateTime.Now.ToString();
                string arch = "";
                char[] splitter = { ',' };
                string[] arrar = null;

                string Duplic = "N";
                // "S" sends duplicate handling to cargaAUTO; the checkbox caption describes this
                // as updating the existing record instead of recording an error.
                if (chB_Duplicados.Checked)
                    Duplic = "S";
                ClCargaAuto cg = new ClCargaAuto();
                arch = cg.cargaAUTO(conex, folder_DBF, archTotaler, Duplic);
                // Expected form is "original,existing,errors,rewritten", e.g. "300,280,15,5";
                // fewer than four parts throws here and is logged as Err.
                arrar = arch.Split(splitter);
                lbOriginal.Text = arrar[0];
                lbExisten.Text = arrar[1];
                lbErrores.Text = arrar[2];
                lbRegrabados.Text = arrar[3];
                lBfin.Text = DateTime.Now.ToString();
                FechaFin = DateTime.Now;
            }
            catch (Exception ex)
            {
                // The load button stays disabled after a failure, so a retry means reopening the
                // form.
                estado = "Err";
                descError = ex.Message;
                FechaFin = DateTime.Now;
                MessageBox.Show("Error: " + ex.Message, "Error Cargando VEHÍCULOS", MessageBoxButtons.OK,
                                               MessageBoxIcon.Error);
            }
            finally
            {
                // Logs both success and failure with the start and end times; FechaFin is set in
                // both branches, and the remaining arguments are fixed blanks and zeros.
                string Tipo ="Info";
                string ProcMdb = "Vehículos";
                string ProcMdbVal = "Envios";
                string DescAccion = "Recepción de Datos";
                string DescError = descError;
                string Objeto = "";
                decimal ErrVal = 0;
                int ErrMdb = 0;
                int ErrPoda = 0;
                int ErrSoap = 0;
                char Opcion = ' ';
                char Modo = ' ';
                char Estado = ' ';
                string VALOR_1 = "";
                string VALOR_2 = "";
                string VALOR_3 = "";
                decimal VALOR_4 = 0;
                decimal VALOR_5 = 0;
                decimal VALOR_6 = 0;

                MDB_InventarioBL MdbBL = new MDB_InventarioBL();
                MdbBL.InsertarLogEvento(Tipo, ProcMdb, ProcMdbVal, DescAccion, DescError, FechaIni, FechaFin,
                    estado, Objeto, ErrVal, ErrMdb, ErrPoda, ErrSoap, Opcion,
                    Modo, Estado, VALOR_1, VALOR_2, VALOR_3, VALOR_4, VALOR_5, VALOR_6);

                this.Cursor = Cursors.Default;
                F.Close();
            }

        }

        private void btCancelCargaM_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// gBVehiculos starts hidden and is shown only when Load accepts envioaut.arj.
        /// </summary>
        private void InitializeComponent()
        {
            this.gBVehiculos = new GroupBox();
            this.label9 = new Label();
            this.label4 = new Label();
            this.lBfin = new Label();
            this.lBInicio = new Label();
            this.groupBox3 = new GroupBox();
            this.label3 = new Label();
            this.lbRegrabados = new Label();
            this.label39 = new Label();
            this.lbOriginal = new Label();
            this.label41 = new Label();
            this.lbErrores = new Label();
            this.btCargaVehiculos = new Button();
            this.label43 = new Label();
            this.lbExisten = new Label();
            this.btCancelCargaM = new Button();
            this.label10 = new Label();
            this.lbDirOrigen = new Label();
            this.chB_Duplicados = new CheckBox();
            this.gBVehiculos.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBVehiculos
            // 
            this.gBVehiculos.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.gBVehiculos.Controls.Add(this.label9);
            this.gBVehiculos.Controls.Add(this.label4);
            this.gBVehiculos.Controls.Add(this.lBfin);
            this.gBVehiculos.Controls.Add(this.lBInicio);
            this.gBVehiculos.Controls.Add(this.groupBox3);
            this.gBVehiculos.Controls.Add(this.btCancelCargaM);
            this.gBVehiculos.Location = new System.Drawing.Point(134, 68);
            this.gBVehiculos.Name = "gBVehiculos";
            this.gBVehiculos.Size = new System.Drawing.Size(415, 284);
            this.gBVehiculos.TabIndex = 75;
            this.gBVehiculos.TabStop = false;
            this.gBVehiculos.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(185, 207);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 13);
            this.label9.TabIndex = 66;
            this.label9.Text = "Fin:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(39, 207);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 65;
            this.label4.Text = "Inicio:";
            // 
            // lBfin
            // 
            this.lBfin.AutoSize = true;
            this.lBfin.Location = new System.Drawing.Point(185, 224);
            this.lBfin.Name = "lBfin";
            this.lBfin.Size = new System.Drawing.Size(13, 13);
            this.lBfin.TabIndex = 64;
            this.lBfin.Text = "_";
            // 
            // lBInicio
            // 
            this.lBInicio.AutoSize = true;
            this.lBInicio.Location = new System.Drawing.Point(39, 224);
            this.lBInicio.Name = "lBInicio";
            this.lBInicio.Size = new System.Drawing.Size(13, 13);
            this.lBInicio.TabIndex = 63;
            this.lBInicio.Text = "_";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chB_Duplicados);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.lbRegrabados);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.lbOriginal);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.lbErrores);
            this.groupBox3.Controls.Add(this.btCargaVehiculos);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.lbExisten);
            this.groupBox3.Location = new System.Drawing.Point(27, 28);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(373, 167);
            this.groupBox3.TabIndex = 59;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "DATOS CARGADOS";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(7, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "Registros Regrabados:";
            // 
            // lbRegrabados
            // 
            this.lbRegrabados.AutoSize = true;
            this.lbRegrabados.Enabled = false;
            this.lbRegrabados.Location = new System.Drawing.Point(122, 85);
            this.lbRegrabados.Name = "lbRegrabados";
            this.lbRegrabados.Size = new System.Drawing.Size(42, 13);
            this.lbRegrabados.TabIndex = 64;
            this.lbRegrabados.Text = "Regrab";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(7, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(103, 13);
            this.label39.TabIndex = 61;
            this.label39.Text = "Registros Originales:";
            // 
            // lbOriginal
            // 
            this.lbOriginal.AutoSize = true;
            this.lbOriginal.Location = new System.Drawing.Point(122, 16);
            this.lbOriginal.Name = "lbOriginal";
            this.lbOriginal.Size = new System.Drawing.Size(26, 13);
            this.lbOriginal.TabIndex = 62;
            this.lbOriginal.Text = "Orig";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(7, 62);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(99, 13);
            this.label41.TabIndex = 59;
            this.label41.Text = "Registros Erroneos:";
            // 
            // lbErrores
            // 
            this.lbErrores.AutoSize = true;
            this.lbErrores.Location = new System.Drawing.Point(122, 62);
            this.lbErrores.Name = "lbErrores";
            this.lbErrores.Size = new System.Drawing.Size(26, 13);
            this.lbErrores.TabIndex = 60;
            this.lbErrores.Text = "Erro";
            // 
            // btCargaVehiculos
            // 
            this.btCargaVehiculos.Location = new System.Drawing.Point(239, 134);
            this.btCargaVehiculos.Name = "btCargaVehiculos";
            this.btCargaVehiculos.Size = new System.Drawing.Size(119, 23);
            this.btCargaVehiculos.TabIndex = 0;
            this.btCargaVehiculos.Text = "CAR&GAR Vehículos";
            this.btCargaVehiculos.UseVisualStyleBackColor = true;
            this.btCargaVehiculos.Click += new EventHandler(this.btCargaVehiculos_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(7, 40);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(105, 13);
            this.label43.TabIndex = 52;
            this.label43.Text = "Registros Existentes:";
            // 
            // lbExisten
            // 
            this.lbExisten.AutoSize = true;
            this.lbExisten.Location = new System.Drawing.Point(122, 40);
            this.lbExisten.Name = "lbExisten";
            this.lbExisten.Size = new System.Drawing.Size(26, 13);
            this.lbExisten.TabIndex = 53;
            this.lbExisten.Text = "Exis";
            // 
            // btCancelCargaM
            // 
            this.btCancelCargaM.Location = new System.Drawing.Point(310, 255);
            this.btCancelCargaM.Name = "btCancelCargaM";
            this.btCancelCargaM.Size = new System.Drawing.Size(75, 23);
            this.btCancelCargaM.TabIndex = 54;
            this.btCancelCargaM.Text = "&Salir";
            this.btCancelCargaM.UseVisualStyleBackColor = true;
            this.btCancelCargaM.Click += new EventHandler(this.btCancelCargaM_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.InfoText;
            this.label10.Location = new System.Drawing.Point(20, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(106, 13);
            this.label10.TabIndex = 74;
            this.label10.Text = "Origen de los Datos: ";
            // 
            // lbDirOrigen
            // 
            this.lbDirOrigen.AutoSize = true;
            this.lbDirOrigen.Location = new System.Drawing.Point(131, 33);
            this.lbDirOrigen.Name = "lbDirOrigen";
            this.lbDirOrigen.Size = new System.Drawing.Size(19, 13);
            this.lbDirOrigen.TabIndex = 73;
            this.lbDirOrigen.Text = "....";
            // 
            // chB_Duplicados
            // 
            this.chB_Duplicados.AutoSize = true;
            this.chB_Duplicados.Location = new System.Drawing.Point(10, 111);
            this.chB_Duplicados.Name = "chB_Duplicados";
            this.chB_Duplicados.Size = new System.Drawing.Size(360, 17);
            this.chB_Duplicados.TabIndex = 70;
            this.chB_Duplicados.Text = "Cargar Registros Duplicados (Actualiza el existente - NO genera Error ) ";
            this.chB_Duplicados.UseVisualStyleBackColor = true;
            // 
            // FrmEnvioVehiculos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 374);
            this.Controls.Add(this.gBVehiculos);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lbDirOrigen);
            this.Name = "FrmEnvioVehiculos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Vehículos                       R E C E P C I Ó N   D E    E N V I O S ";
            this.Load += new EventHandler(this.FrmEnvioVehiculos_Load);
            this.gBVehiculos.ResumeLayout(false);
            this.gBVehiculos.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
