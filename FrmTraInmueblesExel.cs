/*
 * Lets the user pick an .xls file of inmuebles and loads it into the inmuebles table through the
 * connection the caller supplies. The constructor counts valid and erroneous rows through
 * InmueblesBL and keeps their sum in TOTAL_Gral. The load button uses that sum to decide whether
 * to offer a delete first. MF_sigo carries the go/no-go decision through the click handler: a file
 * must be chosen, then any delete must be accepted and verified. Only then does ClCargaInmu run,
 * and its comma-separated result fills the count labels.
 */
#region librerias
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.Common;

using WFInventario.Logica;
#endregion

/// <summary>
/// Migracion de INMUEBLES      08/2011
/// </summary>
namespace WFInventario
{
    public partial class FrmTraInmueblesExel : Form
    {
        #region definición de variables
        /// <summary>
        /// Connection supplied by the caller; the form uses it for the counts, the delete and the
        /// load, and never opens or closes it here.
        /// </summary>
        private SqlCeConnection conex = null;          //  Objeto conexión al original 
        private SqlCeCommand cmd = new SqlCeCommand();
        private ClComunesBL ClCom = new ClComunesBL();
        private int registros;
        private InmueblesBL MBL = new InmueblesBL();
        private ClAdaptaTXT CATXT = new ClAdaptaTXT();
        private string folder = "";
        private string folder_XLS = "";
        private string file_XLS = "";
        private int tInmuebles = 0;
        private int tErrores = 0;
        private int tGrabados = 0;
        private int tOriginales = 0;
        /// <summary>
        /// Sum of valid and erroneous rows from the last count; zero means the table is treated as
        /// empty and the load goes ahead without asking.
        /// </summary>
        private int TOTAL_Gral = 0;
        /// <summary>
        /// Row count captured at the start of a load, before any delete, so lbInmuebles shows what
        /// the table held before this run.
        /// </summary>
        private int tExistentes = 0;
        /// <summary>
        /// Go/no-go flag passed through the click handler; each stage that can stop the load sets
        /// it false.
        /// </summary>
        private bool MF_sigo = false;
        #endregion

        public FrmTraInmueblesExel(SqlCeConnection Conexion, string menu)
        {
            conex = Conexion;
            InitializeComponent();
            // Must run after InitializeComponent because it writes to the count labels.
            ContarRegistrosExixtentes();
        }// constructor

        private void btSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }// btSalir_Click

        private void btCargaInmu_Click(object sender, EventArgs e)
        {
            // Uses the counts from the last ContarRegistrosExixtentes or delete recount, e.g. 40
            // valid plus 2 erroneous gives 42.
            tExistentes = tErrores + tInmuebles;
            MF_sigo = true;
            // Disabled before the file dialog so a second click cannot start another load; nothing
            // in this class turns it back on.
            btCargaInmu.Enabled = false;
            this.btSalir.Focus();
            folder = ClCom.VerArchivo("EXcel Files (.xls)|*.xls");
            if (folder != "")
            {
                char[] delimitador = { '|' };
                string[] linea = null;
                folder_XLS = folder;
                lbDirOrigen.Text = folder;
                // The picker's result is split on '|': the first part becomes folder_XLS, which is
                // passed to the loader, and the second becomes file_XLS, while lbDirOrigen shows
                // the whole string.
                linea = folder.Split(delimitador);
                folder_XLS = linea[0];
                file_XLS = linea[1];
            }// if
            else
                MF_sigo = false;
            if (MF_sigo)//if 1.00
            {
                if (TOTAL_Gral != 0)
                {
                    // registros is only assigned here, so when the table was empty the loader
                    // receives its previous value, zero on first use.
                    registros = TOTAL_Gral;
                    // Cleared so that answering No, or any failure in the delete, skips the load
                    // without a further message.
                    MF_sigo = false;
                    DialogResult resp;
                    resp = MessageBox.Show("La tabla destinataria de inmuebles tiene " + TOTAL_Gral.ToString("#,0")
                        + " registros, ¿los borra primeramente antes de cargar los nuevos?", "Atención", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (resp == DialogResult.Yes)//if 2.00
                    {
                        try
                        {
                            {
                                SqlCeCommand c = new SqlCeCommand();
                                // Rows whose pisos equals 'VI' survive, and under SQL comparison
                                // rules so do rows with NULL pisos; if any remain, the recount
                                // below is nonzero and the load is cancelled.
                                string sql = "DELETE FROM inmuebles WHERE pisos <> 'VI'";
                                c.CommandText = sql;
                                //Ejecutar Orden Tsql
                                c.Connection = conex;
                                c.ExecuteNonQuery();
                                tInmuebles = MBL.ObtenerTotal(conex);
                                tErrores = MBL.ObtenerError(conex);
                                TOTAL_Gral = tInmuebles + tErrores;
                                if (TOTAL_Gral == 0)
                                    MF_sigo = true;
                                else
                                    MessageBox.Show("Error: La tabla sigue con " + TOTAL_Gral.ToString("#,0") + " registros aún, se cancela operación",
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            this.Cursor = Cursors.Default;
                        }
                    }// if 2.00

                }//if 1.00
                if (MF_sigo)
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        lBInicio.Text = DateTime.Now.ToString();
                        Application.DoEvents();

                        string linea = "";
                        char[] delimitador = { ',' };
                        string[] columnas = null;
                        pgsBarra.Step = 1;
                        pgsBarra.Visible = true;                        
                        // This local ClCargaInmu shadows the InmueblesBL field of the same name
                        // and advances pgsBarra while it loads.
                        ClCargaInmu MBL = new ClCargaInmu(pgsBarra);
                        linea = MBL.cargaINMUexel(conex, folder_XLS, registros);
                        // The result is read as comma-separated integers: index 0 is original
                        // rows, 2 is errors and 3 is saved rows, while index 1 is not read. For
                        // "120,7,3,117" the labels show 120, 3 and 117.
                        columnas = linea.Split(delimitador);

                        lbInmuebles.Text = tExistentes.ToString("#,0");

                        // A non-numeric or short result throws here and is reported by the catch
                        // below.
                        tOriginales = Convert.ToInt32(columnas[0]);
                        lbOriginal.Text = tOriginales.ToString("#,0");

                        tErrores = Convert.ToInt32(columnas[2]);
                        lbErrores.Text = tErrores.ToString("#,0");

                        tGrabados = Convert.ToInt32(columnas[3]);
                        lbGrabados.Text = tGrabados.ToString("#,0");

                        pgsBarra.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.Message, "Error Cargando INMUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // Set in finally so the end time is shown whether the load succeeded or
                        // failed.
                        lBfin.Text = DateTime.Now.ToString();
                        this.Cursor = Cursors.Default;
                    }
                }
            }//if 1.00
            else
                MessageBox.Show("No seleccionó la carpeta contenedora del Sistema Anterior", "Error en CARPETA", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }// btCargaInmu_Click

        /// <summary>
        /// Obtiene los totales de todas las tablas de inventario y las muestra
        /// </summary>
        private void ContarRegistrosExixtentes()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The original and saved counters start at zero because no load has run yet.
                lbOriginal.Text = "0";

                tInmuebles = MBL.ObtenerTotal(conex);
                lbInmuebles.Text = tInmuebles.ToString("#,0");

                tErrores = MBL.ObtenerError(conex);
                lbErrores.Text = tErrores.ToString("#,0");

                lbGrabados.Text = "0";
                // Kept for btCargaInmu_Click, which offers the delete only when this sum is
                // nonzero.
                TOTAL_Gral = tInmuebles + tErrores;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }// ContarRegistrosExistentes


    }// class
}// namespace
