/*
 * Backs up and restores the SISMUE.sdf database file next to the executable, records each backup
 * through MDB_InventarioBL, and clears the event log and the backup history kept in MasterDB.sdf.
 * Respaldar and Restaurar both copy through CopiarConConexionCerrada, which closes the shared
 * SISMUE connection for the file copy and reopens it only if it was open before. Each button
 * handler asks for a path or a confirmation, reports the result and, except for event cleanup,
 * refreshes the last-backup label, which also enables the backup button only while SISMUE.sdf
 * exists. The two cleanup handlers open their own MasterDB connection and dispose it when done.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WFInventario.AccesoADatos;
using WFInventario.Logica;

namespace WFInventario
{
    /// <summary>
    /// Administración: respaldo y restauración de SISMUE.sdf (RESPALDOS en MasterDB),
    /// limpieza del registro de eventos y del historial de respaldos. Program la abre con la
    /// conexión SISMUE cerrada cuando falta la base, para restaurar un respaldo.
    /// </summary>
    public class FrmAdministracion : Form
    {
        /// <summary>
        /// May arrive closed; this form reopens it only when it was open before a copy.
        /// </summary>
        private SqlCeConnection conex;
        private string archSismue = AppDomain.CurrentDomain.BaseDirectory + "SISMUE.sdf";
        /// <summary>
        /// Used only by the two cleanup handlers, each with its own connection.
        /// </summary>
        private string conStrMASTER = @"Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"MasterDB.sdf;Max Database Size=4091";
        private MDB_InventarioBL objMDB = new MDB_InventarioBL();
        private Label lbUltimo;
        private Button btRespaldo;
        private Button btRestaurar;
        private Button btLimpiaEventos;
        private Button btBorraRespaldos;
        private Button btSalir;

        public FrmAdministracion(SqlCeConnection cnn)
        {
            conex = cnn;
            InitializeComponent();
            // The label is filled at once so the form opens showing the last backup.
            MostrarUltimoRespaldo();
        }

        private void MostrarUltimoRespaldo()
        {
            DataTable dt = objMDB.ObtenerUltimoRespaldo();
            if (dt.Rows.Count == 0)
                lbUltimo.Text = "Último respaldo: no hay respaldos registrados";
            else
                lbUltimo.Text = "Último respaldo: Nº " + dt.Rows[0]["NUMERO"] + " del " + dt.Rows[0]["FECHA"] + " por " + dt.Rows[0]["USUARIO"] + Environment.NewLine + dt.Rows[0]["UBICACION"];
            // Without SISMUE.sdf only a restore can be done.
            btRespaldo.Enabled = File.Exists(archSismue);
        }

        /// <summary>
        /// Copia SISMUE.sdf a la carpeta elegida y registra el respaldo. La conexión abierta se
        /// cierra durante la copia y se vuelve a abrir.
        /// </summary>
        public string Respaldar(string carpeta)
        {
            // Example: a highest recorded number of 7 gives SISMUE_8.sdf in the chosen folder.
            int numero = objMDB.MaximoID_Resp() + 1;
            string destino = Path.Combine(carpeta, "SISMUE_" + numero + ".sdf");
            CopiarConConexionCerrada(archSismue, destino);
            // Runs only after the copy succeeds, since a copy exception skips it. A missing
            // Usuario setting is recorded as "".
            objMDB.InsertaRespaldo(numero, DateTime.Now.ToString(), System.Configuration.ConfigurationManager.AppSettings.Get("Usuario") ?? "", destino);
            return destino;
        }

        /// <summary>
        /// Copia el respaldo elegido sobre SISMUE.sdf con la conexión cerrada.
        /// </summary>
        public void Restaurar(string respaldo)
        {
            CopiarConConexionCerrada(respaldo, archSismue);
        }

        /// <summary>
        /// Copia con la conexión SISMUE cerrada, y la vuelve a abrir si estaba abierta.
        /// </summary>
        private void CopiarConConexionCerrada(string origen, string destino)
        {
            bool abierta = conex.State == ConnectionState.Open;
            if (abierta) conex.Close();
            try
            {
                // Overwrite is true: a restore replaces the live file, and a backup replaces a
                // file of the same name in the folder.
                File.Copy(origen, destino, true);
            }
            finally
            {
                // Runs even when the copy fails, so the connection returns to its earlier state.
                if (abierta) conex.Open();
            }
        }

        private void btRespaldo_Click(object sender, EventArgs e)
        {
            string carpeta = new ClComunesBL().VerCarpeta("Carpeta donde guardar el Respaldo del Sistema");
            // An empty result ends the handler without copying or refreshing.
            if (carpeta == "") return;
            try
            {
                string destino = Respaldar(carpeta);
                MessageBox.Show("Respaldo realizado en " + destino, "ATENCION", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se pudo realizar el respaldo: " + ex.Message, "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            MostrarUltimoRespaldo();
        }

        private void btRestaurar_Click(object sender, EventArgs e)
        {
            string valor = new ClComunesBL().VerArchivo("Respaldos (.sdf)|*.sdf");
            if (valor == "") return;
            // The chosen value holds two parts split by '|': the first is the path copied, the
            // second is only shown in this message.
            if (MessageBox.Show("Se reemplazarán los datos actuales por el respaldo " + valor.Split('|')[1] + ", ¿desea continuar?", "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                Restaurar(valor.Split('|')[0]);
                MessageBox.Show("Respaldo restaurado", "ATENCION", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se pudo restaurar el respaldo: " + ex.Message, "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            MostrarUltimoRespaldo();
        }

        private void btLimpiaEventos_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Se borrará el registro de eventos, ¿desea continuar?", "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            using (SqlCeConnection cn = new SqlCeConnection(conStrMASTER))
            {
                cn.Open();
                int cuantos = objMDB.LimpiarEvento(cn);
                MessageBox.Show("Se borraron " + cuantos + " eventos", "ATENCION", MessageBoxButtons.OK);
            }
        }

        private void btBorraRespaldos_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Se borrará el historial de respaldos, ¿desea continuar?", "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            using (SqlCeConnection cn = new SqlCeConnection(conStrMASTER))
            {
                cn.Open();
                // The always-true predicate passes every history row to the delete; the returned
                // count is shown.
                int cuantos = new RespaldosAD().BorrarSeleccion(cn, "1=1");
                MessageBox.Show("Se borraron " + cuantos + " respaldos del historial", "ATENCION", MessageBoxButtons.OK);
            }
            // Refreshed so the label no longer shows a cleared backup.
            MostrarUltimoRespaldo();
        }

        private void btSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each button is added to the form and wired here, at x 20 and 300 wide, so the caller
        /// sets only the text, height position and handler.
        /// </summary>
        private Button NuevoBoton(string texto, int y, EventHandler click)
        {
            Button bt = new Button();
            bt.Text = texto;
            bt.Location = new Point(20, y);
            bt.Size = new Size(300, 28);
            bt.Click += click;
            this.Controls.Add(bt);
            return bt;
        }

        private void InitializeComponent()
        {
            this.lbUltimo = new Label();
            this.lbUltimo.Location = new Point(20, 15);
            this.lbUltimo.Size = new Size(420, 40);
            this.Controls.Add(this.lbUltimo);
            this.btRespaldo = NuevoBoton("Realizar Respaldo del Sistema", 65, new EventHandler(this.btRespaldo_Click));
            this.btRestaurar = NuevoBoton("Restaurar un Respaldo", 100, new EventHandler(this.btRestaurar_Click));
            this.btLimpiaEventos = NuevoBoton("Limpiar Registro de Eventos", 135, new EventHandler(this.btLimpiaEventos_Click));
            this.btBorraRespaldos = NuevoBoton("Borrar Historial de Respaldos", 170, new EventHandler(this.btBorraRespaldos_Click));
            this.btSalir = NuevoBoton("Volver", 215, new EventHandler(this.btSalir_Click));
            this.ClientSize = new Size(460, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ADMINISTRACION DEL SISTEMA";
        }
    }
}
