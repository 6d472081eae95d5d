/*
 * Starts the inventory application. It fixes the date culture and installs a reloadable
 * configuration system, then makes sure both SQL CE files next to the executable exist, creating
 * empty ones if needed. It counts users in MasterDB and runs data validations on SISMUE. Only when
 * there are users does it show the login form, and it quits on exit or refusal. It then opens
 * SISMUE for the main form; without a login, it first writes TipoUsuario to the app configuration.
 * A matching SqlCeException triggers a verify and repair of the affected file. GetSHA1 and GetMD5
 * are static hashing helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using WFInventario.Logica;

namespace WFInventario
{
    public class Program
    {
        [STAThread]
        static void Main()
        {
            // The culture must be set before any date is parsed or written, and the configuration
            // wrapper must be in place before the RefreshSection call further down.
            FijarCultura();
            RefrescarConfiguracion();
            string dir;
            dir = System.AppDomain.CurrentDomain.BaseDirectory;
            // Paths come from the application base directory, not the working directory, so the
            // databases always sit beside the executable.
            dir = System.AppDomain.CurrentDomain.BaseDirectory + @"MasterDB.sdf";
            string dir2; dir2 = System.AppDomain.CurrentDomain.BaseDirectory + @"SISMUE.sdf";
            try
            {
                // MasterDB is created silently, while creating SISMUE is announced. A failure
                // creating either stops the program before any form opens.
                if (!File.Exists(dir))
                {
                    MDB_InventarioBL objMDB = new MDB_InventarioBL();
                    objMDB.CreaMasterDB();
                }
                if (!File.Exists(dir2))
                {
                    MessageBox.Show("NO Hay BASE DE DATOS - Se creará Estructura Vacía ", "ATENCION", MessageBoxButtons.OK);
                    MDB_InventarioBL objSis = new MDB_InventarioBL();
                    objSis.CreaSismueDB();
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show("ERROR CREANDO BASE DE DATOS - Cierra el Sistema " + Ex.Message, "ATENCION", MessageBoxButtons.OK);
                Application.Exit();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool isAuthenticated;
            isAuthenticated = false;

            dir = System.AppDomain.CurrentDomain.BaseDirectory;

            // Max Database Size is given in megabytes and raised here to 4091.
            string conStr = @"Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + @"SISMUE.sdf;Max Database Size=4091";

            string conStrMASTER = @"Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + @"MasterDB.sdf;Max Database Size=4091";

            try
            {
                // The master connection stays open while the login form runs, because LoginForm
                // receives it. It is disposed only when this block ends.
                using (SqlCeConnection cn = new SqlCeConnection(conStrMASTER))
                {
                    SqlCeCommand cmd = new SqlCeCommand();
                    cn.Open();
                    cmd.CommandText = "SELECT COUNT(*) From USUARIOS ";
                    cmd.Connection = cn;
                    String cuenta = cmd.ExecuteScalar().ToString();

                    Int32 cantidadUser = Convert.ToInt32(cuenta);

                    // carga datos programas nuevos que no esta el sistema

                    SqlCeConnection cnsismue = new SqlCeConnection(conStr);
                    cnsismue.Open();
                    cmd.Connection = cnsismue; // SISMUE.sdf

                    // este es para popular los datos del ADAPTA.SDF AL SISMUE.SDF - SOLO si existen nuevos programas
                    // Cuando se salio de adapta , se pidio poblar algunas tablas ya que hubo modificaciones en el formato de las
                    // tablas.

                    SisMueBL objSismue = new SisMueBL();
                    // These four calls run on every start, in this order, before any login, on a
                    // separate SISMUE connection that is closed afterwards.
                    objSismue.ValidarSISMUE(cnsismue);

                    AutosBL objAutosBl = new AutosBL();
                    objAutosBl.ValidarTRABAUT(cnsismue);

                    ReparticionBL objReparBl = new ReparticionBL();
                    objReparBl.ValidarADAPTAREP(cnsismue);
                    // se actualiza Flag en adaptarep siempre
                    objReparBl.ActualizaADAPTAREP(cnsismue);

                    cnsismue.Close();

                    // With zero users no login is shown, and the program goes on to the
                    // unauthenticated branch below, which still opens the main form.
                    if (cantidadUser == 0) isAuthenticated = false;
                    else
                    {
                        using (LoginForm frm = new LoginForm(cn))
                        {
                            frm.ShowDialog();
                            frm.Focus();
                            // IsExit is checked before IsAuthorized. Either leaving or not being
                            // authorized ends the program.
                            if (frm.IsExit == true)
                            {
                                Application.Exit();
                                return;
                            }
                            else
                                if (frm.IsAuthorized == true)
                                {
                                    isAuthenticated = true;

                                }
                                else
                                {
                                    Application.Exit();
                                    return;
                                }

                        }
                    }


                }
            }

            catch (SqlCeException sqlCExc)
            {
                // Only this error code leads to a verify of MasterDB. A repair with null as the
                // target rewrites the file in place, and the program then exits so the user
                // restarts against the repaired file.
                if (sqlCExc.ErrorCode == -2147467259)
                {
                    SqlCeEngine engine = new SqlCeEngine(conStrMASTER);

                    if (!engine.Verify())
                    {
                        // Attempt a REPAIR

                        MessageBox.Show("ERROR DE DATOS. Reparar - MasterDB.  (Luego Reinicie el Sistema)");

                        engine.Repair(null, RepairOption.RecoverAllOrFail);
                    }
                }
                else
                {
                    MessageBox.Show("ERROR INESPERADO DEL SISTEMA => " + sqlCExc.Message, "ATENCION", MessageBoxButtons.OK);
                }
                Application.Exit();
                return;
            }
            // This SISMUE connection is handed to the main form and stays open for as long as that
            // form runs.
            SqlCeConnection cnn = new SqlCeConnection(conStr); // SISMUE

            // valida que exista la base de datos
            
            if (!File.Exists(dir2))
            {
                // If the file is still missing, the administration form runs first with the
                // connection unopened, for example to restore a backup. After that, execution
                // continues and tries to open it.
                MessageBox.Show("NO Hay BASE DE DATOS - Trate de restaurar un Respaldo ", "ATENCION", MessageBoxButtons.OK);
                Application.Run(new FrmAdministracion(cnn));
            }
            
            try
            {
                cnn.Open();
                if (isAuthenticated)
                {
                    Application.Run(new FrmPrincipal(cnn));

                }
                else
                {
                    Configuration configuration =
                    ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                    // cambio para decidir si va ver el administra
                    string dirAdmin = @"c:\windows\system\prilelio.ref";
                    string microTipo = ConfigurationManager.AppSettings.Get("TipoUsuario");
                    // The user type depends only on whether the marker file exists: Administra if
                    // it does, otherwise Actualiza.
                    if (File.Exists(dirAdmin))
                    {
                        microTipo = "Administra";
                    }
                    else
                        microTipo = "Actualiza";

                    // Remove before Add matters, because adding an existing appSettings key
                    // appends a comma-separated second value instead of replacing the first.
                    configuration.AppSettings.Settings.Remove("TipoUsuario");
                    configuration.AppSettings.Settings.Add("TipoUsuario", microTipo);
                    configuration.Save(ConfigurationSaveMode.Modified);
                    // Through the wrapper installed at startup, this refresh makes later
                    // AppSettings reads, such as those by the main form, see the new TipoUsuario.
                    ConfigurationManager.RefreshSection("appSettings");

                    isAuthenticated = true;
                    Application.Run(new FrmPrincipal(cnn));

                }
                // Reached only after the main form closes, since Application.Run blocks until
                // then.
                cnn.Close();
            }
            catch (SqlCeException sqlCExc)
            {
                // Same verify and repair as for MasterDB, but for SISMUE. No explicit exit is
                // needed because Main ends here.
                if (sqlCExc.ErrorCode == -2147467259)
                {
                    SqlCeEngine engine = new SqlCeEngine(conStr);

                    if (!engine.Verify())
                    {

                        // Attempt a REPAIR

                        MessageBox.Show("ERROR DE DATOS. Reparar - SISMUE. (Luego Reinicie el Sistema)");

                        engine.Repair(null, RepairOption.RecoverAllOrFail);

                    }
                }
                else
                {
                    MessageBox.Show("ERROR INESPERADO DEL SISTEMA => " + sqlCExc.Message, "ATENCION", MessageBoxButtons.OK);
                }

            }

        }

        /// <summary>
        /// Fechas como las escribe y lee el código (es-AR de Windows: dd/MM/yyyy y "a.m."), que
        /// la cultura es-AR de Mono escribe d/M/yyyy y "a. m.".
        /// </summary>
        public static void FijarCultura()
        {
            // The current culture may be read-only, so a clone is modified instead.
            System.Globalization.CultureInfo cultura = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            cultura.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            // hh is a 12-hour clock paired with tt, so 15:07:09 is written as "03:07:09 p.m.".
            cultura.DateTimeFormat.LongTimePattern = "hh:mm:ss tt";
            cultura.DateTimeFormat.AMDesignator = "a.m.";
            cultura.DateTimeFormat.PMDesignator = "p.m.";
            // The default covers threads created later, while the running thread has to be set
            // directly.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = cultura;
            System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
        }

        /// <summary>
        /// Mono no relee appSettings en ConfigurationManager.RefreshSection, que el código llama
        /// después de grabar la configuración: se le antepone un sistema que sí la relee.
        /// </summary>
        public static void RefrescarConfiguracion()
        {
            // The private fields are found by name. If either the static field or the inner "cfg"
            // field is missing, nothing is replaced and configuration behaves as before.
            FieldInfo sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object actual = sistema == null ? null : sistema.GetValue(null);
            FieldInfo cfg = actual == null ? null : actual.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            if (cfg != null)
                sistema.SetValue(null, new ConfiguracionRecargable((IInternalConfigSystem)actual, cfg));
        }

        /// <summary>
        /// Forwards section reads and the user-config flag to the wrapped system. Only a refresh is
        /// handled here.
        /// </summary>
        private class ConfiguracionRecargable : IInternalConfigSystem
        {
            private IInternalConfigSystem actual;
            private FieldInfo cfg;

            public ConfiguracionRecargable(IInternalConfigSystem sistema, FieldInfo campo)
            {
                actual = sistema;
                cfg = campo;
            }

            public object GetSection(string configKey) { return actual.GetSection(configKey); }
            /// <summary>
            /// The section name is ignored: any refresh clears the wrapped system's whole cached
            /// cfg field.
            /// </summary>
            public void RefreshConfig(string sectionName) { cfg.SetValue(actual, null); }
            public bool SupportsUserConfig { get { return actual.SupportsUserConfig; } }
        }

        /// <summary>
        /// Hashes the ASCII bytes of the string and returns the 20-byte SHA-1 digest as 28 Base64
        /// characters, unlike GetMD5, which returns hex. A value must be compared against a hash
        /// made by the same method. A null input throws inside the try and yields an empty string.
        /// </summary>
        public static string GetSHA1(string str)
        {
            string hex = "";
            try
            {
                SHA1 sha = SHA1.Create();
                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] stream = null;

                stream = encoding.GetBytes(str);
                sha.ComputeHash(stream);
                hex = Convert.ToBase64String(sha.Hash);
            }
            catch (Exception e)
            {
                string message = "Error in HashSHA1 : " + e.Message;
            }

            return hex;
        }
        /// <summary>
        /// Returns the MD5 digest as 32 lowercase hex characters. A null input is not caught and
        /// throws. Non-ASCII characters become '?' when encoded, so "ñ" and "é" hash alike.
        /// </summary>
        public static string GetMD5(string str)
        {
            MD5 md5 = MD5.Create();

            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] stream = null;
            StringBuilder sb = new StringBuilder();
            stream = md5.ComputeHash(encoding.GetBytes(str));
            for (int i = 0; i < stream.Length; i++) sb.AppendFormat("{0:x2}", stream[i]);
            return sb.ToString();
        }
    }
}
