/*
 * Checks a user name and password against the USUARIOS table and, on a match, saves the user and a
 * derived role to the application's config file. Clicking Aceptar or pressing Enter calls
 * Ingresar. Success sets IsAuthorized and closes the form, while failure keeps the form open with
 * the password cleared. Every close, including Cancelar, Escape and the close box, passes through
 * FormClosing, which sets IsExit to the opposite of IsAuthorized. The connection comes from the
 * caller, is never opened or closed here, and must already be open.
 */
using System;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WFInventario
{
    /// <summary>
    /// Ingreso al sistema: controla usuario y clave contra USUARIOS (MasterDB) y guarda
    /// "Usuario" y "TipoUsuario" en appSettings. Program lee IsExit e IsAuthorized.
    /// </summary>
    public class LoginForm : Form
    {
        private SqlCeConnection conex;
        private TextBox tbUsuario;
        private TextBox tbClave;
        private Button btAceptar;
        private Button btCancelar;

        public bool IsExit { get; private set; }
        public bool IsAuthorized { get; private set; }

        public LoginForm(SqlCeConnection cn)
        {
            conex = cn;
            InitializeComponent();
        }

        /// <summary>
        /// Devuelve true y graba la configuración cuando el usuario (en mayúsculas, como lo
        /// guarda FrmAcUsuarios) y la clave están en USUARIOS.
        /// </summary>
        public bool Ingresar(string usuario, string clave)
        {
            SqlCeCommand cmd = new SqlCeCommand("SELECT Tipo FROM USUARIOS WHERE Usuario = @usuario AND Clave = @clave", conex);
            cmd.Parameters.AddWithValue("@usuario", usuario.Trim().ToUpper());
            cmd.Parameters.AddWithValue("@clave", clave);
            object tipo = cmd.ExecuteScalar();
            // No matching row gives null, and a row with a null Tipo gives DBNull; both count as a
            // failed login.
            if (tipo == null || tipo == DBNull.Value)
                return false;

            // Mismo criterio que Program: un usuario 'A' es Administra en la máquina central.
            string microTipo;
            // Only Tipo 'C' gives Consulta. Any other Tipo gives Administra when that file exists
            // on this machine, and Actualiza when it does not.
            if (tipo.ToString() == "C")
                microTipo = "Consulta";
            else if (File.Exists(@"c:\windows\system\prilelio.ref"))
                microTipo = "Administra";
            else
                microTipo = "Actualiza";

            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Each key is removed before it is added, so the new value replaces the old one.
            configuration.AppSettings.Settings.Remove("Usuario");
            configuration.AppSettings.Settings.Add("Usuario", usuario.Trim().ToUpper());
            configuration.AppSettings.Settings.Remove("TipoUsuario");
            configuration.AppSettings.Settings.Add("TipoUsuario", microTipo);
            configuration.Save(ConfigurationSaveMode.Modified);
            // Refreshing makes later AppSettings reads see the values just saved.
            ConfigurationManager.RefreshSection("appSettings");
            return true;
        }

        private void btAceptar_Click(object sender, EventArgs e)
        {
            if (Ingresar(tbUsuario.Text, tbClave.Text))
            {
                IsAuthorized = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("Usuario o Clave incorrectos", "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbClave.Text = "";
                tbClave.Focus();
            }
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsExit = !IsAuthorized;
        }

        private void InitializeComponent()
        {
            Label lbUsuario = new Label();
            Label lbClave = new Label();
            this.tbUsuario = new TextBox();
            this.tbClave = new TextBox();
            this.btAceptar = new Button();
            this.btCancelar = new Button();
            lbUsuario.Text = "Usuario:";
            lbUsuario.Location = new Point(20, 23);
            lbUsuario.AutoSize = true;
            lbClave.Text = "Clave:";
            lbClave.Location = new Point(20, 53);
            lbClave.AutoSize = true;
            this.tbUsuario.Location = new Point(90, 20);
            this.tbUsuario.Size = new Size(150, 20);
            this.tbUsuario.MaxLength = 15;
            this.tbUsuario.CharacterCasing = CharacterCasing.Upper;
            this.tbUsuario.TabIndex = 0;
            this.tbClave.Location = new Point(90, 50);
            this.tbClave.Size = new Size(150, 20);
            this.tbClave.MaxLength = 30;
            this.tbClave.PasswordChar = '*';
            this.tbClave.TabIndex = 1;
            this.btAceptar.Text = "Aceptar";
            this.btAceptar.Location = new Point(40, 90);
            this.btAceptar.Size = new Size(75, 23);
            this.btAceptar.TabIndex = 2;
            this.btAceptar.Click += new EventHandler(this.btAceptar_Click);
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.Location = new Point(150, 90);
            this.btCancelar.Size = new Size(75, 23);
            this.btCancelar.TabIndex = 3;
            this.btCancelar.Click += new EventHandler(this.btCancelar_Click);
            this.Controls.AddRange(new Control[] { lbUsuario, lbClave, this.tbUsuario, this.tbClave, this.btAceptar, this.btCancelar });
            this.AcceptButton = this.btAceptar;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new Size(270, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "INGRESO AL SISTEMA";
            this.FormClosing += new FormClosingEventHandler(this.LoginForm_FormClosing);
        }
    }
}
