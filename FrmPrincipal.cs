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
        /// <summary>
        /// Max Database Size is in megabytes, and 4091 is the largest value SQL Server Compact
        /// accepts. The file is looked up in the program's own folder.
        /// </summary>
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
                // The using blocks dispose the form before the connection, so FrmAcUsuarios never
                // outlives the open MasterDB connection.
                cn.Open();
                using (FrmAcUsuarios frm = new FrmAcUsuarios(cn))
                    frm.ShowDialog();
            }
        }

        private void mnuAdministracion_Click(object sender, EventArgs e)
        {
            // The form is disposed when the dialog closes, but the shared connection stays open.
            using (FrmAdministracion frm = new FrmAdministracion(cnn))
                frm.ShowDialog();
        }

        private void mnuEjercicio_Click(object sender, EventArgs e)
        {
            new Mantenimiento.FrmAcEjercicio().ShowDialog();
        }

        private void mnuEnviarTablas_Click(object sender, EventArgs e)
        {
            // Los doce exportadores vuelcan cada tabla base en su .dbf de sismue\.
            Cursor = Cursors.WaitCursor;
            // The exporters run one after another in the order listed, and each one's return value
            // is shown after its label. If one throws, the later ones do not run.
            string resultado = "Organismos: " + new ClEnviaOrgani().EnviaOrgani(cnn) + Environment.NewLine
                + "Presupuesto: " + new ClEnviaPresu().EnviaPresu(cnn) + Environment.NewLine
                + "Nomenclador: " + new ClEnviaNomencla().EnviaNomencla(cnn) + Environment.NewLine
                + "Distritos: " + new ClEnviaDistrito().EnviaDistritos(cnn) + Environment.NewLine
                + "Marcas: " + new ClEnviaMarcas().EnviaMarcas(cnn) + Environment.NewLine
                + "Usos: " + new ClEnviaUsos().EnviaUsos(cnn) + Environment.NewLine
                + "Grupos: " + new ClEnviaGrupo().EnviaGrupo(cnn) + Environment.NewLine
                + "Subgrupos: " + new ClEnviaSubgrupo().EnviaSgrupo(cnn) + Environment.NewLine
                + "Modos de Alta: " + new ClEnviaModAlta().EnviaModAlta(cnn) + Environment.NewLine
                + "Naturaleza Jurídica: " + new ClEnviaNatuJuri().EnviaNatuJuri(cnn) + Environment.NewLine
                + "Respaldo Legal: " + new ClEnviaRespLeg().EnviaRespLeg(cnn) + Environment.NewLine
                + "Plantas: " + new ClEnviaPlanta().EnviaPlanta(cnn);
            Cursor = Cursors.Default;
            MessageBox.Show(resultado, "Enviar Tablas", MessageBoxButtons.OK);
        }

        private void mnuRecibirUsos_Click(object sender, EventArgs e)
        {
            string carpeta = new ClComunesBL().VerCarpeta("Carpeta que contiene usos.dbf");
            if (carpeta == "") return;
            // The result is read as two counts separated by a comma, so "5,2" shows 5 usos added
            // and 2 updated.
            string[] res = new ClCargaUsos().cargaUSOS(cnn, carpeta).Split(',');
            MessageBox.Show("Usos agregados: " + res[0] + Environment.NewLine + "Usos actualizados: " + res[1], "Recibir Usos", MessageBoxButtons.OK);
        }

        private void mnuVaciarTablas_Click(object sender, EventArgs e)
        {
            // Nothing is emptied unless the user answers Yes.
            if (MessageBox.Show("Se vaciarán las tablas de muebles, ¿desea continuar?", "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                MessageBox.Show("Vaciar tablas de muebles: " + new ClVaciarTabMue().vaciarTabMue(cnn), "ATENCION", MessageBoxButtons.OK);
        }

        private void mnuFicha_Click(object sender, EventArgs e)
        {
            // La ficha digital del bien (FrmListar modo 3) de un solo registro, por su número.
            int n;
            // Cancel or non-numeric input fails TryParse, and then nothing opens. A parsed 1234
            // becomes the filter "WHERE i.idnroreg = 1234".
            if (int.TryParse(Microsoft.VisualBasic.Interaction.InputBox("Número de registro", "Ficha digital del Bien", ""), out n))
                new FrmListar(cnn, "WHERE i.idnroreg = " + n, 3).Show();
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

        /// <summary>Ítem que abre la pantalla que crea la función con la conexión SISMUE.</summary>
        private ToolStripMenuItem Pantalla(string texto, Func<SqlCeConnection, Form> crear)
        {
            // The form is created anew on each click and shown modeless. cnn is read at click
            // time, not when the menu is built.
            return new ToolStripMenuItem(texto, null, delegate { crear(cnn).Show(); });
        }

        /// <summary>
        /// If the Usuario or TipoUsuario setting is missing, AppSettings.Get returns null and that
        /// part of the title is left empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuPrincipal = new MenuStrip();
            this.menuPrincipal.Items.Add(Menu("Sistema",
                Item("Usuarios", mnuUsuarios_Click),
                Item("Administración", mnuAdministracion_Click),
                Item("Ejercicio", mnuEjercicio_Click),
                new ToolStripSeparator(),
                Item("Salir", mnuSalir_Click)));
            this.menuPrincipal.Items.Add(Menu("Tablas",
                Pantalla("Organismos", c => new FrmAcOrganismo(c)),
                Pantalla("Incisos", c => new FrmAcInciso(c)),
                Pantalla("Partidas Principales", c => new FrmAcPPrincipal(c)),
                Pantalla("Cuentas", c => new FrmAcCuenta(c)),
                Pantalla("Ubicaciones Geográficas", c => new FrmAcUbiGeo(c)),
                new ToolStripSeparator(),
                Pantalla("Marcas", c => new FrmAcMarcas(c)),
                Pantalla("Usos", c => new FrmAcUsos(c)),
                new ToolStripSeparator(),
                Pantalla("Grupos", c => new FrmAcGrupo(c)),
                Pantalla("Subgrupos", c => new FrmAcSubgrupo(c)),
                Pantalla("Modos de Alta", c => new FrmAcModAltas(c)),
                Pantalla("Naturaleza Jurídica", c => new FrmAcNatJur(c)),
                Pantalla("Respaldo Legal", c => new FrmAcRespLeg(c)),
                Pantalla("Plantas", c => new FrmAcPlanta(c)),
                new ToolStripSeparator(),
                Item("Enviar Tablas", mnuEnviarTablas_Click),
                Item("Recibir Usos", mnuRecibirUsos_Click)));
            this.menuPrincipal.Items.Add(Menu("Muebles",
                Pantalla("Recepción de envíos", c => new FrmEnvioMue(c, "M")),
                Pantalla("Control de envíos (Rector)", c => new FrmEnvioMue(c, "C")),
                Item("Enviar datos", delegate { new ClEnvioMuebles().EnvioMuebles(cnn); }),
                Item("Ver datos de envío", delegate { new ClEnvioMuebles().VerDatosEnvio(cnn); }),
                Item("Unir envíos", delegate { new Muebles.FrmUnirEnvios().Show(); })));
            this.menuPrincipal.Items.Add(Menu("Vehículos",
                Pantalla("Recepción de envíos", c => new FrmEnvioVehiculos(c, "V")),
                Item("Enviar datos", delegate { new ClEnvioVehiculos().EnvioVehiculos(cnn); }),
                Item("Ver datos de envío", delegate { new ClEnvioVehiculos().VerDatosEnvio(cnn); })));
            this.menuPrincipal.Items.Add(Menu("Inmuebles",
                Pantalla("Listados", c => new FrmListar(c, "", 2)),
                Item("Ficha digital del Bien", mnuFicha_Click),
                Pantalla("Codificar por grupo", c => new FrmCorrigeGrupoInmuErr(c)),
                Pantalla("Envío", c => new FrmSelOrgaEnvio(c)),
                Pantalla("Consulta de envío", c => new FrmConEnvioInmueble(c)),
                new ToolStripSeparator(),
                Pantalla("Migración desde DBF", c => new FrmTraInmuebles(c, "I")),
                Pantalla("Migración desde XLS", c => new FrmTraInmueblesExel(c, "I"))));
            this.menuPrincipal.Items.Add(Menu("Mantenimiento",
                Pantalla("Control de cambios en Muebles", c => new Mantenimiento.FrmListManteMuebles(c)),
                Pantalla("Control de cambios en Vehículos", c => new FrmListManteVehic(c)),
                Pantalla("Reimputación de Organismos", c => new Mantenimiento.FrmReimputaOrganismos(c)),
                Pantalla("Adapta ORG", c => new Mantenimiento.FrmAdaptaORG(c)),
                Pantalla("Manejo de Excel", c => new FrmExcel(c)),
                Item("Vaciar tablas de muebles", mnuVaciarTablas_Click)));
            this.Controls.Add(this.menuPrincipal);
            this.MainMenuStrip = this.menuPrincipal;
            this.ClientSize = new Size(800, 500);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "INVENTARIO - " + System.Configuration.ConfigurationManager.AppSettings.Get("Usuario") + " (" + System.Configuration.ConfigurationManager.AppSettings.Get("TipoUsuario") + ")";
        }
    }
}
