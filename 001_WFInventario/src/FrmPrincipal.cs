using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace WFInventario
{
    /// <summary>
    /// Ventana principal: su menú abre cada pantalla y proceso con la conexión SISMUE abierta
    /// que recibe de Program, que la cierra al terminar.
    /// </summary>
    public class FrmPrincipal : Form
    {
        private SqlCeConnection cnn;
        private string conStrMASTER = @"Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"MasterDB.sdf;Max Database Size=4091";
        private MenuStrip menuPrincipal;

        public FrmPrincipal(SqlCeConnection conex)
        {
            cnn = conex;
            InitializeComponent();
        }

        private void mnuUsuarios_Click(object sender, EventArgs e)
        {
            // USUARIOS está en MasterDB.sdf, no en SISMUE.
            using (SqlCeConnection cn = new SqlCeConnection(conStrMASTER))
            {
                cn.Open();
                using (FrmAcUsuarios frm = new FrmAcUsuarios(cn))
                    frm.ShowDialog();
            }
        }

        private void mnuAdministracion_Click(object sender, EventArgs e)
        {
            using (FrmAdministracion frm = new FrmAdministracion(cnn))
                frm.ShowDialog();
        }

        private void mnuEjercicio_Click(object sender, EventArgs e)
        {
            new Mantenimiento.FrmAcEjercicio().ShowDialog();
        }

        private void mnuSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private ToolStripMenuItem Menu(string texto, params ToolStripItem[] items)
        {
            ToolStripMenuItem mnu = new ToolStripMenuItem(texto);
            mnu.DropDownItems.AddRange(items);
            return mnu;
        }

        private ToolStripMenuItem Item(string texto, EventHandler click)
        {
            return new ToolStripMenuItem(texto, null, click);
        }

        private void InitializeComponent()
        {
            this.menuPrincipal = new MenuStrip();
            this.menuPrincipal.Items.Add(Menu("Sistema",
                Item("Usuarios", mnuUsuarios_Click),
                Item("Administración", mnuAdministracion_Click),
                Item("Ejercicio", mnuEjercicio_Click),
                new ToolStripSeparator(),
                Item("Salir", mnuSalir_Click)));
            this.Controls.Add(this.menuPrincipal);
            this.MainMenuStrip = this.menuPrincipal;
            this.ClientSize = new Size(800, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "INVENTARIO - " + System.Configuration.ConfigurationManager.AppSettings.Get("Usuario") + " (" + System.Configuration.ConfigurationManager.AppSettings.Get("TipoUsuario") + ")";
        }
    }
}
