using System;
using System.Configuration;
using System.Data.SqlServerCe;
using System.IO;
using WFInventario.Logica;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WFInventario.Tests
{
    /// <summary>
    /// Bases de prueba junto a la carpeta base del dominio (que bajo el anfitrión de pruebas no
    /// termina en barra, y el código le suma el nombre igual), creadas y validadas como en Program.Main.
    /// </summary>
    public static class Bases
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string ConStr = @"Data Source=" + Dir + @"SISMUE.sdf;Max Database Size=4091";
        public static readonly string ConStrMaster = @"Data Source=" + Dir + @"MasterDB.sdf;Max Database Size=4091";

        static Bases()
        {
            // En el programa appSettings se lee y se graba en el mismo WFInventario.exe.config;
            // bajo el anfitrión de pruebas se hace que lea el archivo en el que graba.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath);
            Program.RefrescarConfiguracion();
            // Las claves que trae App.config, con el usuario que firma los EVENTOS de las pruebas.
            Configurar("Usuario", "PRUEBA");
        }

        /// <summary>Graba una clave de appSettings como lo hacen Program y FrmAcEjercicio.</summary>
        public static void Configurar(string clave, string valor)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(clave);
            config.AppSettings.Settings.Add(clave, valor);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>Primer arranque: borra las bases y las crea vacías.</summary>
        public static void Nuevas()
        {
            Program.FijarCultura();
            File.Delete(Dir + "MasterDB.sdf");
            File.Delete(Dir + "SISMUE.sdf");
            new MDB_InventarioBL().CreaMasterDB();
            new MDB_InventarioBL().CreaSismueDB();
            Arrancar();
        }

        /// <summary>Las validaciones de esquema que Program corre en cada arranque.</summary>
        public static void Arrancar()
        {
            using (SqlCeConnection cn = new SqlCeConnection(ConStr))
            {
                cn.Open();
                new SisMueBL().ValidarSISMUE(cn);
                new AutosBL().ValidarTRABAUT(cn);
                ReparticionBL rep = new ReparticionBL();
                rep.ValidarADAPTAREP(cn);
                rep.ActualizaADAPTAREP(cn);
            }
        }

        public static SqlCeConnection Abrir(string conStr)
        {
            SqlCeConnection cn = new SqlCeConnection(conStr);
            cn.Open();
            return cn;
        }

        public static object Valor(SqlCeConnection cn, string sql)
        {
            return new SqlCeCommand(sql, cn).ExecuteScalar();
        }
    }
}
