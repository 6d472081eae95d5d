using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Logica;
using WFInventario.Properties;

namespace WFInventario
{
    public partial class FrmTraInmuebles : Form
    {
        private SqlCeConnection conex = null;
        private SqlCeCommand cmd = new SqlCeCommand();
        private InmueblesBL MBL = new InmueblesBL();
        private ClComunesBL ClCom = new ClComunesBL(); //Clase para funciones comunes

        private string folder = "";
        ClAdaptaTXT CATXT = new ClAdaptaTXT(); //Clase que contiene las variables para el adaptador
        private string folder_DBF = "";

        private int tInmuebles = 0; //Variable para contar inmuebles
        private int tErrores = 0; //Variable para contar registros erróneos
        private int tGrabados = 0; //Variable para contar cuantos inmuebles se grabaron
        private int tOriginales = 0; //Variable para contar los totales del archivo de origen
        private int TOTAL_Gral = 0; //Variable para contar el total existente

        private bool MF_sigo = false;

        public FrmTraInmuebles(SqlCeConnection Conexion, string menu)
        {
            conex = Conexion;
            InitializeComponent();
            // The count runs in the constructor, before the form is shown, so TOTAL_Gral is
            // already set when the load button is first clicked.
            ContarRegistrosExixtentes();
        }

        private void FrmTraInmuebles_Load(object sender, EventArgs e)
        {
        }

        //SUBPROCEDIMIENTOS Y FUNCIONES
        //Función para obtener la cantidad de datos ya cargados e introducirlos en los controles correspondientes
        private void ContarRegistrosExixtentes()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                //Primero dejo estos label en cero por que siempre deben incializarse así
                lbOriginal.Text = "0";
                //Pido la cuenta del total de registros existentes en la tabla de inmuebles
                tInmuebles = MBL.ObtenerViejo(conex);
                //Muestra la cuenta total de la tabla local migrada
                lbInmuebles.Text = tInmuebles.ToString("#,0");

                //Resto de los label
                lbErrores.Text = "0";
                lbGrabados.Text = "0";

                TOTAL_Gral = tInmuebles;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                        Cursor = Cursors.Default;
            }
        }

        private void btSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btCargaMue_Click(object sender, EventArgs e)
        {
            // MF_sigo only stays true when the table is empty, after a delete that empties it, or
            // after the user agrees to load on top. Every other path leaves it false, so no folder
            // is asked for.
            MF_sigo = true;

            //Controlo que no se vuelvan a cargar datos ya existentes
            if (TOTAL_Gral != 0)
            {
                MF_sigo = false;
                DialogResult MsjMayorA_Cero = MessageBox.Show("La tabla destinataria de inmuebles tiene " + TOTAL_Gral.ToString("#,0") + " registros, ¿los borra primeramente antes de cargar los nuevos?", "Atención",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (MsjMayorA_Cero == DialogResult.Yes)
                {
                    //Kito todos los registros que ya pueden haber sido grabados de la misma tabla
                    try
                    {
                        SqlCeCommand Cmd = new SqlCeCommand();
                        // Only rows with pisos = 'VI' are deleted, while the count comes from
                        // MBL.ObtenerViejo. If that count includes other rows, it stays above zero
                        // and the load is cancelled.
                        string cmdText = "DELETE FROM inmuebles WHERE pisos = 'VI'";
                        Cmd.CommandText = cmdText;
                        Cmd.Connection = conex;
                        Cmd.ExecuteNonQuery();

                        tInmuebles = MBL.ObtenerViejo(conex);

                        // tErrores is zero until a load has run in this form, so this total
                        // normally equals tInmuebles. After a load it also adds that run's faulty
                        // count to the message shown.
                        TOTAL_Gral = tInmuebles + tErrores; //Los totales de erroneos se cargan en cero no debiera incidir en el total
                        if (tInmuebles == 0)
                            MF_sigo = true;
                        else
                            MessageBox.Show("Error: La tabla sigue con " + TOTAL_Gral.ToString("#,0") + " registros aún, se cancela operación", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Answering No to deleting still lets the load run on top of existing rows,
                    // but only if this second question is answered Yes. Otherwise MF_sigo stays
                    // false and nothing happens.
                    DialogResult MsjDeseaBorrar = MessageBox.Show("Usted decidió sobreescribir los datos ya grabados, ¿está seguro de grabar encima de lo que está?", "Atención",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (MsjDeseaBorrar == DialogResult.Yes)
                        MF_sigo = true;
                }

            }

            if (MF_sigo)
            {
                folder = ClCom.VerCarpeta("Abrir Carpeta que contiene Datos de SISINMUE Anterior");
                // An empty string means no folder was chosen, and then nothing is imported.
                if (folder != "")
                {
                    //Cambio también la variable de la carpeta del otro sistema
                    folder_DBF = folder;

                    lbDirOrigen.Text = folder;
                    try
                    {
                        // The load button stays disabled after the load, whether it succeeds or
                        // fails. A second load needs the form to be reopened, which also recounts
                        // existing rows.
                        btCargaInmu.Enabled = false;
                        btSalir.Focus();
                        Cursor = Cursors.WaitCursor;
                        lBInicio.Text = System.DateTime.Now.ToString();
                        try
                        {
                             //Controla para no duplicar los registros
                            int IDInicio = tErrores + tInmuebles;

                            //Permite que se actualice el progress bar
                            System.Windows.Forms.Application.DoEvents();
                            string Devolver = "";
                            char[] Separador = { ',' };
                            string[] CortarCadena = null;

                            pgsBarra.Step = 1;
                            ClCargaInmu ClCargaI = new ClCargaInmu(pgsBarra);
                            Devolver = ClCargaI.cargaINMU(conex, folder_DBF, IDInicio);

                            //cortamos la cadena para luego poder presentar en los label de carga
                            CortarCadena = Devolver.Split(Separador);

                            //Presenta la cuenta de reguistros originales e incorrectos que encontró en el proceso
                            tOriginales = Convert.ToInt16(CortarCadena[0]);
                            lbOriginal.Text = tOriginales.ToString("#,0");

                            // Only fields 0, 2 and 3 of the comma-separated result are read, so
                            // any change to that return must keep this order. Convert.ToInt16
                            // throws an OverflowException above 32,767 (for example 40,000 rows),
                            // and the catch below then reports it as a load error.
                            tErrores = Convert.ToInt16(CortarCadena[2]);
                            lbErrores.Text = tErrores.ToString("#,0");

                            //Presenta la cuenta de registros grabados
                            tGrabados = Convert.ToInt16(CortarCadena[3]);
                            lbGrabados.Text = tGrabados.ToString("#,0");
                            pgsBarra.Visible = false;

                        }
                        catch (System.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show("Error: " + ex.Message, "Error Cargando MUEBLES", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                        finally
                        {
                            // The end time is written in finally, so it is shown even when the
                            // load or the parsing of its result fails.
                            lBfin.Text = System.DateTime.Now.ToString();
                            Cursor = Cursors.Default;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else
                    MessageBox.Show("No seleccionó la carpeta contenedora del Sistema Anterior", "Error en CARPETA", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);



                
            }

        }
    }
}
