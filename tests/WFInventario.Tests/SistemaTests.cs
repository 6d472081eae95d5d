/*
 * Tests for the System menu screens: the users screen, the administration screen and the fiscal
 * year screen. Each test drives a screen through Pantalla, which invokes its handlers by name and
 * answers any MessageBox with Yes. The test then checks the database directly. Each test starts
 * with Bases.Nuevas(). A setting changed with Bases.Configurar is set back at the end of the test,
 * so later tests see the administrator setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WFInventario.Tests
{
    /// <summary>Menú Sistema: Usuarios, Administración y Ejercicio.</summary>
    public class SistemaTests
    {
        /// <summary>
        /// The users screen works on the connection it is given; these tests pass the master
        /// database connection.
        /// </summary>
        private static Pantalla AbrirUsuarios(SqlCeConnection cn)
        {
            return new Pantalla(new FrmAcUsuarios(cn));
        }

        /// <summary>
        /// The order matters: btAgregarUsr_Click puts the screen in add mode before the text boxes
        /// are filled, and only btActUsr_Click saves. Any rejection shows a MessageBox, which
        /// Pantalla answers and records in Avisos.
        /// </summary>
        private static void Agregar(Pantalla p, string usuario, string clave, string confirma, string tipo)
        {
            p.Evento("btAgregarUsr_Click");
            p.Texto("tbUsuario", usuario);
            p.Texto("tbClave", clave);
            p.Texto("tbClaveConf", confirma);
            p.Texto("tbTipo", tipo);
            p.Evento("btActUsr_Click");
        }

        [Fact]
        public void UsuariosAgregaConSusReglasYSiempreDejaUnUsuarioA()
        {
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStrMaster))
            {
                Pantalla p = AbrirUsuarios(cn);
                // The first add fails because the password and its confirmation differ; the second
                // fails because "X" is not an accepted type. The count below confirms that nothing
                // was saved.
                Agregar(p, "JUAN", "uno", "otro", "A");
                Agregar(p, "JUAN", "uno", "uno", "X");
                Assert.Equal(0, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM USUARIOS")));
                // LUIS is a "C" user and no "A" user exists yet, so this add is rejected too and
                // the count stays at 0.
                Agregar(p, "LUIS", "dos", "dos", "C");
                Assert.Equal(0, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM USUARIOS")));
                // Once JUAN exists as "A", the same LUIS add goes through.
                Agregar(p, "JUAN", "uno", "uno", "A");
                Agregar(p, "LUIS", "dos", "dos", "C");
                Assert.Equal("C", Bases.Valor(cn, "SELECT tipo FROM USUARIOS WHERE usuario = 'LUIS'"));

                // JUAN es el único 'A': ni se borra ni pasa a 'C'.
                p.Celda("DG_Usuarios", "Eliminar_Usr", 0, "DG_Usuarios_CellContentClick");
                // The test expects row 0 to be JUAN. Editing him to "C" would leave no "A" user,
                // so the saved type stays "A".
                p.Celda("DG_Usuarios", "Editar_Usr", 0, "DG_Usuarios_CellContentClick");
                p.Texto("tbTipo", "C");
                p.Evento("btActUsr_Click");
                Assert.Equal("A", Bases.Valor(cn, "SELECT tipo FROM USUARIOS WHERE usuario = 'JUAN'"));
                // Row 1 is LUIS. The delete confirmation is answered Yes by Pantalla's default
                // Respuesta, so LUIS is removed and only JUAN remains.
                p.Celda("DG_Usuarios", "Eliminar_Usr", 1, "DG_Usuarios_CellContentClick");
                Assert.Equal(1, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM USUARIOS")));
            }
        }

        [Fact]
        public void EliminarTodosLosUsuariosDejaElIngresoSinLogin()
        {
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStrMaster))
            {
                // The row is inserted with plain SQL, so it bypasses the screen's rules. The
                // "delete all" button must empty the table even though ANA is the only "A" user.
                new SqlCeCommand("INSERT INTO USUARIOS (Usuario, Clave, Tipo, idUSUARIOS) VALUES ('ANA', 'x', 'A', 1)", cn).ExecuteNonQuery();
                AbrirUsuarios(cn).Evento("btBorraTodo_Click");
                Assert.Equal(0, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) From USUARIOS ")));
            }
        }

        [Fact]
        public void UnUsuarioDeConsultaNoPuedeModificarUsuarios()
        {
            Bases.Nuevas();
            // The setting is changed before the screen is built, because Pantalla shows the form
            // at construction and the screen applies the user type when it opens.
            Bases.Configurar("TipoUsuario", "Consulta");
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStrMaster))
            {
                Pantalla p = AbrirUsuarios(cn);
                Assert.False(p.Control<Button>("btAgregarUsr").Visible);
                Assert.False(p.Control<DataGridView>("DG_Usuarios").Columns["Eliminar_Usr"].Visible);
            }
            // Puts the administrator type back so that later tests can use the buttons.
            Bases.Configurar("TipoUsuario", "Administra");
        }

        [Fact]
        public void RespaldoRegistradoYRestauradoDevuelveLosDatosAnteriores()
        {
            Bases.Nuevas();
            string carpeta = Path.Combine(Bases.Dir, "respaldos");
            Directory.CreateDirectory(carpeta);
            using (SqlCeConnection cnn = Bases.Abrir(Bases.ConStr))
            {
                new SqlCeCommand("INSERT INTO ORGANISMO (ORG, NOMBRE) VALUES (1, 'ANTES')", cnn).ExecuteNonQuery();
                FrmAdministracion adm = new FrmAdministracion(cnn);
                // Respaldar returns the path of the copy it wrote in the given folder. The
                // business layer must report that same path as UBICACION of the latest backup.
                string copia = adm.Respaldar(carpeta);
                Assert.True(File.Exists(copia));
                DataTable ultimo = new WFInventario.Logica.MDB_InventarioBL().ObtenerUltimoRespaldo();
                Assert.Equal(copia, ultimo.Rows[0]["UBICACION"]);

                new SqlCeCommand("UPDATE ORGANISMO SET NOMBRE = 'DESPUES'", cnn).ExecuteNonQuery();
                // Restore must leave the passed connection open and bring back the data as it was
                // at backup time, so the later UPDATE is undone.
                adm.Restaurar(copia);
                Assert.Equal(ConnectionState.Open, cnn.State);
                Assert.Equal("ANTES", Bases.Valor(cnn, "SELECT NOMBRE FROM ORGANISMO"));
            }
        }

        [Fact]
        public void LimpiarEventosYHistorialDeRespaldosVacianSusTablas()
        {
            Bases.Nuevas();
            var mdb = new WFInventario.Logica.MDB_InventarioBL();
            // Writes one event and one backup record through the business layer, so that both
            // tables start with rows.
            mdb.InsertarLogEvento("Info", "Muebles", "Envios", "Prueba", "", null, null, "", "", 0, 0, 0, 0, 'A', 'A', 'A', "", "", "", 0, 0, 0);
            mdb.InsertaRespaldo(1, DateTime.Now.ToString(), "ANA", "/tmp/x.sdf");
            using (SqlCeConnection cnn = Bases.Abrir(Bases.ConStr))
            {
                Pantalla p = new Pantalla(new FrmAdministracion(cnn));
                p.Evento("btLimpiaEventos_Click");
                p.Evento("btBorraRespaldos_Click");
            }
            // The counts are read on the master connection after the screen's connection is
            // disposed.
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStrMaster))
            {
                Assert.Equal(0, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM EVENTOS")));
                Assert.Equal(0, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM RESPALDOS")));
            }
        }

        [Fact]
        public void ElEjercicioGuardadoSeMuestraAlVolverAAbrir()
        {
            Bases.Nuevas();
            Bases.Configurar("Ejercicio", "2025");
            // The current fiscal year comes from the "Ejercicio" setting when the screen opens.
            Pantalla p = new Pantalla(new Mantenimiento.FrmAcEjercicio());
            Assert.Equal("2025", p.Control<TextBox>("tbEjActual").Text);
            p.Texto("tbEjNuevo", "2026");
            p.Evento("btActUsr_Click");
            // A second, new instance of the screen must show the saved value, which shows it was
            // stored and not just kept in the first form.
            Assert.Equal("2026", new Pantalla(new Mantenimiento.FrmAcEjercicio()).Control<TextBox>("tbEjActual").Text);
        }
    }
}
