/*
 * Tests that database setup builds both databases with the expected tables, and that the login
 * form checks passwords and records the signed-in user in the application config. Each test calls
 * Bases.Nuevas before anything else.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Xunit;

namespace WFInventario.Tests
{
    public class ArranqueTests
    {
        [Fact]
        public void ElArranqueCreaLasTablasDelEsquemaYVuelveAArrancarSobreLasMismas()
        {
            Bases.Nuevas();
            Bases.Arrancar();
            // Cada tabla de shared/notes/schema.txt con su cantidad de columnas.
            var master = new[] { "RESPALDOS:4", "USUARIOS:5", "EVENTOS:25" };
            var sismue = new[] { "AUTOS:25", "USOS:2", "SUBGRUPO:2", "RESPALDO_LEGAL:2", "REPARTICION:7", "PLANTA:2", "PARPRI:5",
                "PARCIAL:7", "ORGANISMO:2", "NOMENCLA:5", "NATURALEZA:2", "MUEBLES:21", "MODO_ALTA:2", "MARCAS:6", "LOCALIDAD:6",
                "INCISO:3", "GRUPO:2", "ERRORMUE:33", "SISMUE:33", "ERRORAUT:39", "DISTRITO:4", "DEPENDENCIA:4", "DEPARTAMENTO:2",
                "CUENTA:2", "INMUEBLES:74", "TRABAUT:39", "ADAPTAREP:3", "ADAPTAREP_TMP:2" };
            VerificarTablas(Bases.ConStrMaster, master);
            VerificarTablas(Bases.ConStr, sismue);
        }

        private static void VerificarTablas(string conStr, string[] tablas)
        {
            using (SqlCeConnection cn = Bases.Abrir(conStr))
            {
                foreach (string t in tablas)
                {
                    DataTable dt = new DataTable();
                    // SELECT * fills the column schema even when the table has no rows, so only
                    // the column count is checked, not the data.
                    new SqlCeDataAdapter("SELECT * FROM " + t.Split(':')[0], cn).Fill(dt);
                    // Both sides are compared as "NAME:count" strings so a failure shows the table
                    // name; for example, "USOS:2" against "USOS:3".
                    Assert.Equal(t, t.Split(':')[0] + ":" + dt.Columns.Count);
                }
            }
        }

        [Fact]
        public void ElIngresoAceptaLaClaveCorrectaGrabaElTipoYRechazaLaIncorrecta()
        {
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStrMaster))
            {
                // The user is inserted on the master connection, and LoginForm is given that same
                // connection to look it up.
                new SqlCeCommand("INSERT INTO USUARIOS (Usuario, Clave, Tipo, idUSUARIOS) VALUES ('ANA', 'clave1', 'C', 1)", cn).ExecuteNonQuery();
                using (LoginForm frm = new LoginForm(cn))
                {
                    Assert.False(frm.Ingresar("ANA", "otra"));
                    // The name typed in lowercase is accepted against the stored 'ANA', so name
                    // matching ignores case.
                    Assert.True(frm.Ingresar("ana", "clave1"));
                }
            }
            var settings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            // The saved name is the stored "ANA", not the typed "ana", and type 'C' is written as
            // "Consulta".
            Assert.Equal("ANA", settings["Usuario"].Value);
            Assert.Equal("Consulta", settings["TipoUsuario"].Value);
        }
    }
}
