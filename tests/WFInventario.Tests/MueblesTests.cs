using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WFInventario.Logica;
using Xunit;

namespace WFInventario.Tests
{
    /// <summary>
    /// Menú Muebles (envíos: enviar, recibir, ver, unir; Rector) y Mantenimiento ▸ Control de
    /// cambios en Muebles. La oficina que envía es otra base, cargada y enviada con el programa.
    /// </summary>
    public class MueblesTests : IDisposable
    {
        private readonly CarpetaDelPrograma carpeta = new CarpetaDelPrograma();

        public void Dispose() { carpeta.Dispose(); }

        [Fact]
        public void ElEnvioLlevaSoloLasReparticionesElegidas()
        {
            Oficina();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Assert.Equal("5-1-20", Enviados(cn, "(org = 5 and ((dep = 1 and rep = 20))) "));
                Assert.Equal("5-1-10 5-2-30", Enviados(cn, "(org = 5 and ((dep = 1 and rep = 10) or (dep = 2 and rep = 30))) "));
                Assert.Equal("5-1-10 5-1-20 5-2-30", Enviados(cn, "(org = 5) "));
            }
        }

        private static string Enviados(SqlCeConnection cn, string donde)
        {
            ClEnviaMuebles envia = new ClEnviaMuebles();
            int cuenta = envia.CuentaEnvioMue(cn, donde);
            new Dialogos().Durante(() => Assert.Equal("OK", envia.EnviaMuebles(cn, donde)));
            string[] filas = Envios.Dbf("select orga, dep, rep from muecopi").Rows.Cast<DataRow>()
                .Select(r => r[0] + "-" + r[1] + "-" + r[2]).OrderBy(x => x).ToArray();
            Assert.Equal(cuenta, filas.Length);
            return string.Join(" ", filas);
        }

        [Fact]
        public void EnviarYRecibirPorArjDaLosMismosMueblesYLlevaLosErrores()
        {
            Oficina();
            string arj;
            string[] enviados;
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Envios.Sql(cn, "INSERT INTO ERRORMUE (nume_mueb, error, id) VALUES ('019999', '1-No Existe en NOMENCLADOR', 1)");
                Envios.Sql(cn, "UPDATE MUEBLES SET TIPOMOV = 'B', FEBAJA = @p0 WHERE idMUEBLES = 3", new DateTime(2014, 6, 30));
                arj = Enviar(cn, "(org = 5) ", "envio");
                enviados = Muebles(cn);
            }
            string contenido = Envios.Abrir(arj);
            Assert.True(File.Exists(Path.Combine(contenido, "muecopi.dbf")));
            Assert.Contains("|019999|", File.ReadAllText(Path.Combine(contenido, "EMuebles.txt")));
            // Un envío posterior sin errores no lleva la lista de errores del anterior.
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Envios.Sql(cn, "DELETE FROM ERRORMUE");
                Assert.False(File.Exists(Path.Combine(Envios.Abrir(Enviar(cn, "(org = 5) ", "envio2")), "EMuebles.txt")));
            }

            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Pantalla p = null;
                Dialogos d = new Dialogos { Archivo = arj, Donde = "(org = 5) " };
                d.Durante(() => p = new Pantalla(new FrmEnvioMue(cn, "M")));
                Assert.Equal("3", p.Control<Label>("lbMuebles").Text);
                d.Durante(() => p.Evento("btCargaEnvio_Click"));
                Assert.Equal("0", p.Control<Label>("lbErrores").Text);
                Assert.Equal(enviados, Muebles(cn));
                p.Form.Close();
            }
        }

        [Fact]
        public void LaCargaMandaAErrormueLosCodigosQueNoEstanEnLosCatalogos()
        {
            Oficina();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                // Catálogos que tiene la oficina y no la central: otra cuenta, repartición, localidad y partida.
                Envios.Sql(cn, "INSERT INTO ORGANISMO (ORG, NOMBRE) VALUES (6, 'EDUCACION')");
                Envios.Sql(cn, "INSERT INTO DEPENDENCIA (idDEPENDENCIA, ORG, DEP, NOMBRE) VALUES (3, 6, 1, 'ESCUELAS')");
                Envios.Sql(cn, "INSERT INTO REPARTICION (idREPARTICION, idDEPENDENCIA, ORG, DEP, REP, NOMBRE, BAJA) VALUES (4, 3, 6, 1, 10, 'ESCUELA 1', '')");
                Envios.Sql(cn, "INSERT INTO LOCALIDAD (DPTO, DIS, LOC, NOMBRE, idLOCALIDAD, idDISTRITO) VALUES (1, 1, 2, 'VILLA NUEVA', 2, 1)");
                Envios.Sql(cn, "INSERT INTO PARCIAL (idPARCIAL, idPARPRI, INCISO, PARPRI, PARPAR, TITULO) VALUES (2, 1, 4, 3, 6, 'EQUIPOS')");
                Envios.Sql(cn, "INSERT INTO NOMENCLA (CUENTA, SUBCTA, IND_DEVAL, DETALLE, idNOMENCLA) VALUES (102, 1, 1, 'EQUIPOS DE OFICINA', 2)");
                Mueble(cn, 11, 1, "02", "0001", "SIN CUENTA", idNom: 2);
                Mueble(cn, 12, 4, "02", "0002", "SIN REPARTICION");
                Mueble(cn, 13, 1, "02", "0003", "SIN LOCALIDAD", idLoc: 2);
                Mueble(cn, 14, 1, "02", "0004", "SIN PARTIDA", idPar: 2);
                Recibido(cn, "(org >= 0) ");
            }
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Assert.Equal("7,3,4,0,0", Cargar(cn, "N"));
                Assert.Equal(new[] { "020001 1-No Existe en NOMENCLADOR", "020002 2-No Existe en REPARTICION",
                    "020003 3-No Existe en LOCALIDAD", "020004 4-No Existe en PARCIAL" },
                    Filas(cn, "SELECT nume_mueb + ' ' + error FROM ERRORMUE ORDER BY nume_mueb"));
            }
        }

        [Fact]
        public void UnDuplicadoSeRechazaConNYSeReescribeConS()
        {
            Oficina();
            string primero = Path.Combine(Bases.Dir, "primero.dbf"), segundo = Path.Combine(Bases.Dir, "segundo.dbf");
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                File.Copy(Recibido(cn, "(org = 5 and ((dep = 1 and rep = 10))) "), primero, true);
                Envios.Sql(cn, "UPDATE MUEBLES SET DETABIEN = 'ESCRITORIO LUSTRADO', PRETOT = 400 WHERE idMUEBLES = 1");
                File.Copy(Recibido(cn, "(org = 5 and ((dep = 1 and rep = 10))) "), segundo, true);
            }
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                File.Copy(primero, Path.Combine(Envios.Sismue, "muebles.dbf"), true);
                Assert.Equal("1,1,0,0,0", Cargar(cn, "N"));
                Assert.Equal("1,1,1,0,0", Cargar(cn, "N"));
                Assert.Equal(new[] { "010001 8-Registro Duplicado" }, Filas(cn, "SELECT nume_mueb + ' ' + error FROM ERRORMUE"));

                File.Copy(segundo, Path.Combine(Envios.Sismue, "muebles.dbf"), true);
                Assert.Equal("1,1,0,1,0", Cargar(cn, "S"));
                Assert.Equal(new[] { "ESCRITORIO LUSTRADO 200.00 400.00" },
                    Filas(cn, "SELECT DETABIEN + ' ' + CAST(PREUNI AS nvarchar(20)) + ' ' + CAST(PRETOT AS nvarchar(20)) FROM MUEBLES"));
            }
        }

        [Fact]
        public void ElRectorComparaElEnvioConLosMueblesYCorrigeLosCodigos()
        {
            Oficina();
            string primero = Path.Combine(Bases.Dir, "primero.dbf"), segundo = Path.Combine(Bases.Dir, "segundo.dbf");
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Mueble(cn, 5, 1, "7", "0005", "MESA");
                File.Copy(Recibido(cn, "(org = 5) "), primero, true);
                Mueble(cn, 4, 1, "01", "0003", "PERCHERO");
                Envios.Sql(cn, "UPDATE MUEBLES SET MUEB = '' WHERE idMUEBLES = 5");
                File.Copy(Recibido(cn, "(org = 5) "), segundo, true);
            }
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                File.Copy(primero, Path.Combine(Envios.Sismue, "muebles.dbf"), true);
                Cargar(cn, "N");
                File.Copy(segundo, Path.Combine(Envios.Sismue, "muebles.dbf"), true);
                // Muebles ▸ Control de envíos (Rector) abre la pantalla con el envío ya recibido contado,
                // y Procesar con COMPARA muestra lo que da la carga.
                Pantalla rector = new Pantalla(new FrmEnvioMue(cn, "C"));
                Assert.True(rector.Control<Label>("lbMuebles").Visible);
                Assert.Equal("5|4", rector.Control<Label>("lbMuebles").Text + "|" + rector.Control<Label>("lbExisten").Text);
                rector.Control<RadioButton>("rbCompara").Checked = true;
                new Dialogos { Donde = "(org >= 0) " }.Durante(() => rector.Evento("btProcesa_Click"));
                Assert.True(rector.Control<Label>("lbErrores").Visible);
                Assert.Equal("5,4,2,0,0", string.Join(",", new[] { "lbMuebles", "lbExisten", "lbErrores", "lbRegrabados", "lbErrSis" }.Select(l => rector.Control<Label>(l).Text)));
                rector.Evento("btCancelCargaM_Click");
                Assert.False(rector.Form.Visible);
                Assert.Equal(new[] { "010003 99 - No existe / Cambiaron Datos ", "7 99 - No existe / Cambiaron Datos " },
                    Filas(cn, "SELECT nume_mueb + ' ' + error FROM ERRORMUE ORDER BY nume_mueb"));

                Envios.Sql(cn, "DELETE FROM ERRORMUE");
                Cargar(cn, "N", "O");
                Assert.Equal(new[] { "7 98-Mueb Ante = 0005" }, Filas(cn, "SELECT nume_mueb + ' ' + error FROM ERRORMUE"));
                Assert.Equal("", Bases.Valor(cn, "SELECT MUEB FROM MUEBLES WHERE DETABIEN = 'MESA'"));
            }
        }

        [Fact]
        public void VerDatosDeEnvioMuestraElArchivoRecibidoYFiltraPorReparticion()
        {
            Oficina();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                string arj = Enviar(cn, "(org = 5) ", "envio");
                new Dialogos { Archivo = arj }.Durante(() => Envios.Menu(cn, "Muebles", "Ver datos de envío"));
                Pantalla p = new Pantalla(Application.OpenForms.OfType<FrmConEnvioMue>().Single());
                Assert.Equal("Total de Muebles en envío: 3", p.Control<Label>("lbRegistros").Text);
                p.Texto("tbRep", "20");
                p.Evento("btBuscar_Click");
                DataTable dt = (DataTable)p.Control<DataGridView>("DG_Muebles").DataSource;
                Assert.Equal(new[] { "010002 SILLA GIRATORIA" }, dt.Rows.Cast<DataRow>().Select(r => r["nume_mueb"] + " " + r["detabien"].ToString().Trim()).ToArray());
                p.Form.Close();
            }
        }

        [Fact]
        public void UnirEnviosJuntaLosMueblesDeCadaEnvioEnUnSoloEnviomue()
        {
            Oficina();
            string uno, dos;
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                uno = Enviar(cn, "(org = 5 and ((dep = 1 and rep = 10))) ", "envio1");
                dos = Enviar(cn, "(org = 5 and ((dep = 1 and rep = 20) or (dep = 2 and rep = 30))) ", "envio2");
            }
            Envios.CarpetaNueva();
            Pantalla p = new Pantalla(new Muebles.FrmUnirEnvios());
            new Dialogos { Archivo = uno }.Durante(() => p.Evento("button1_Click"));
            new Dialogos { Archivo = dos }.Durante(() => p.Evento("button1_Click"));
            Assert.Equal("2", p.Control<Label>("lbProcesados").Text);
            Assert.Equal("3", p.Control<Label>("lbExisten").Text);

            string destino = Path.Combine(Bases.Dir, "unido");
            Directory.CreateDirectory(destino);
            File.Delete(Path.Combine(destino, "enviomue.arj"));
            new Dialogos { Carpeta = destino }.Durante(() => p.Evento("btCargaEnvio_Click"));
            DataTable unido = Envios.Dbf("select nume_mueb from muecopi order by nume_mueb", Envios.Abrir(Path.Combine(destino, "enviomue.arj")));
            Assert.Equal(new[] { "010001", "010002", "030001" }, unido.Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim()).ToArray());
            p.Form.Close();
        }

        [Fact]
        public void ControlDeCambiosListaLosMueblesNuevosModificadosYEliminadosRespectoDelEnvio()
        {
            Oficina();
            string arj;
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr)) arj = Enviar(cn, "(org = 5) ", "envio");
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Mueble(cn, 1, 1, "01", "0001", "ESCRITORIO DE ROBLE", 2, 150.25m);
                Mueble(cn, 2, 2, "01", "0002", "SILLA GIRATORIA", 1, 95m);
                Mueble(cn, 4, 1, "01", "0003", "PERCHERO");
                Pantalla p = new Pantalla(new Mantenimiento.FrmListManteMuebles(cn));
                new Dialogos { Archivo = arj }.Durante(() => p.Evento("button1_Click"));
                p.Form.Close();
                Assert.Equal(3, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM SISMUE")));

                Assert.Equal("Nuevo Registro  - 010003", Cambios(cn, "rBNuevos"));
                Assert.Equal("Registro Cambiado - 010002", Cambios(cn, "rBModificados"));
                Assert.Equal("Registro Eliminado - 030001", Cambios(cn, "rBEliminados"));
            }
        }

        /// <summary>El listado de Control de Cambios con la opción dada: caso y código de cada fila.</summary>
        private static string Cambios(SqlCeConnection cn, string opcion)
        {
            Pantalla p = new Pantalla(new Mantenimiento.FrmListManteMuebles(cn));
            p.Control<RadioButton>(opcion).Checked = true;
            Dialogos d = new Dialogos();
            d.Durante(() => p.Evento("btListarMue_Click"));
            Assert.Equal("", string.Join(" ", d.Avisos.Concat(p.Avisos)));
            return string.Join(" ", d.Listado.Rows.Cast<DataRow>().Select(r => r["caso"] + "" + r["NUME"] + r["MUEB"]));
        }

        // ---- datos ---------------------------------------------------------------------------

        /// <summary>La base de la oficina que envía: catálogos y un mueble en cada repartición del organismo 5.</summary>
        private static void Oficina()
        {
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Catalogos(cn);
                Mueble(cn, 1, 1, "01", "0001", "ESCRITORIO DE ROBLE", 2, 150.25m);
                Mueble(cn, 2, 2, "01", "0002", "SILLA GIRATORIA", 1, 80m);
                Mueble(cn, 3, 3, "03", "0001", "ARMARIO", 1, 300m);
            }
        }

        /// <summary>La base de la oficina central, con los mismos catálogos y sin muebles.</summary>
        private static void Central()
        {
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr)) Catalogos(cn);
        }

        /// <summary>Envía por el menú Muebles ▸ Enviar datos a la carpeta dada y devuelve el enviomue.arj.</summary>
        internal static string Enviar(SqlCeConnection cn, string donde, string carpeta)
        {
            string destino = Path.Combine(Bases.Dir, carpeta);
            if (Directory.Exists(destino)) Directory.Delete(destino, true);
            Directory.CreateDirectory(destino);
            new Dialogos { Donde = donde, Carpeta = destino }.Durante(() => Envios.Menu(cn, "Muebles", "Enviar datos"));
            return Path.Combine(destino, "enviomue.arj");
        }

        /// <summary>Lo que la central recibe de la oficina: su muecopi.dbf como sismue\muebles.dbf.</summary>
        private static string Recibido(SqlCeConnection cn, string donde)
        {
            new Dialogos().Durante(() => new ClEnviaMuebles().EnviaMuebles(cn, donde));
            string muebles = Path.Combine(Envios.Sismue, "muebles.dbf");
            File.Copy(Path.Combine(Envios.Sismue, "muecopi.dbf"), muebles, true);
            return muebles;
        }

        /// <summary>Carga sismue\muebles.dbf como el botón CARGAR Datos, todas las reparticiones.</summary>
        private static string Cargar(SqlCeConnection cn, string duplicados, string modo = "M")
        {
            int total = Convert.ToInt32(Envios.Dbf("select count(*) from muebles").Rows[0][0]);
            string res = null;
            new Dialogos().Durante(() => res = new ClCargaMueb().cargaMUEB(cn, Envios.Sismue, total, "N", "(org >= 0) ",
                new FrmEsperar(""), duplicados, modo, "1", "99999999"));
            return res;
        }

        internal static string[] Filas(SqlCeConnection cn, string sql)
        {
            return Envios.Tabla(cn, sql).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToArray();
        }

        /// <summary>Los muebles de la base, una línea cada uno.</summary>
        private static string[] Muebles(SqlCeConnection cn)
        {
            return Envios.Tabla(cn, "SELECT r.ORG, r.DEP, r.REP, m.NUME, m.MUEB, m.TIPOMOV, m.COMPRA, m.FECOMPRA, m.DETABIEN, m.ESTADO, m.CANTIDAD, "
                + "m.FACESTIMA, m.PREUNI, m.PRETOT, m.OBSERVA, m.DESTINO, m.FEMOVIM, m.FEBAJA, n.CUENTA, l.LOC, p.PARPAR FROM MUEBLES m "
                + "INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION INNER JOIN NOMENCLA n ON m.idNOMENCLA = n.idNOMENCLA "
                + "INNER JOIN LOCALIDAD l ON m.idLOCALIDAD = l.idLOCALIDAD INNER JOIN PARCIAL p ON m.idPARCIAL = p.idPARCIAL ORDER BY r.REP")
                .Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        /// <summary>Organismo 5 con reparticiones 1-10, 1-20 y 2-30, una localidad, una partida y una cuenta.</summary>
        internal static void Catalogos(SqlCeConnection cn)
        {
            Envios.Sql(cn, "INSERT INTO ORGANISMO (ORG, NOMBRE) VALUES (5, 'SALUD')");
            Envios.Sql(cn, "INSERT INTO DEPENDENCIA (idDEPENDENCIA, ORG, DEP, NOMBRE) VALUES (1, 5, 1, 'HOSPITALES')");
            Envios.Sql(cn, "INSERT INTO DEPENDENCIA (idDEPENDENCIA, ORG, DEP, NOMBRE) VALUES (2, 5, 2, 'CENTROS')");
            Envios.Sql(cn, "INSERT INTO REPARTICION (idREPARTICION, idDEPENDENCIA, ORG, DEP, REP, NOMBRE, BAJA) VALUES (1, 1, 5, 1, 10, 'HOSPITAL NORTE', '')");
            Envios.Sql(cn, "INSERT INTO REPARTICION (idREPARTICION, idDEPENDENCIA, ORG, DEP, REP, NOMBRE, BAJA) VALUES (2, 1, 5, 1, 20, 'HOSPITAL SUR', '')");
            Envios.Sql(cn, "INSERT INTO REPARTICION (idREPARTICION, idDEPENDENCIA, ORG, DEP, REP, NOMBRE, BAJA) VALUES (3, 2, 5, 2, 30, 'CENTRO OESTE', '')");
            Envios.Sql(cn, "INSERT INTO LOCALIDAD (DPTO, DIS, LOC, NOMBRE, idLOCALIDAD, idDISTRITO) VALUES (1, 1, 1, 'CAPITAL', 1, 1)");
            Envios.Sql(cn, "INSERT INTO PARPRI (INCISO, PARPRI, TITULO, idPARPRI) VALUES (4, 3, 'BIENES DE USO', 1)");
            Envios.Sql(cn, "INSERT INTO PARCIAL (idPARCIAL, idPARPRI, INCISO, PARPRI, PARPAR, TITULO) VALUES (1, 1, 4, 3, 5, 'MOBILIARIO')");
            Envios.Sql(cn, "INSERT INTO NOMENCLA (CUENTA, SUBCTA, IND_DEVAL, DETALLE, idNOMENCLA) VALUES (101, 1, 1, 'MUEBLES DE OFICINA', 1)");
        }

        /// <summary>Un mueble de inventario de la repartición dada, comprado el 21/01/2013.</summary>
        internal static void Mueble(SqlCeConnection cn, int id, int idRep, string nume, string mueb, string detalle,
            int cant = 1, decimal preuni = 100, int idNom = 1, int idLoc = 1, int idPar = 1)
        {
            Envios.Sql(cn, "INSERT INTO MUEBLES (idMUEBLES, idPARCIAL, idREPARTICION, idLOCALIDAD, idNOMENCLA, NUME, MUEB, TIPOMOV, COMPRA, FECOMPRA, "
                + "DETABIEN, ESTADO, CANTIDAD, FACESTIMA, PREUNI, PRETOT, OBSERVA, DESTINO, FEMOVIM, USUARIO) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 'I', 'C', @p7, "
                + "@p8, 'B', @p9, 'F', @p10, @p11, 'EN USO', 'OFICINA 2', @p12, 'ANA')",
                id, idPar, idRep, idLoc, idNom, nume, mueb, new DateTime(2013, 1, 21), detalle, cant, preuni, preuni * cant, new DateTime(2013, 2, 1));
        }
    }

    /// <summary>
    /// La carpeta del programa durante una prueba de envíos. Bajo el anfitrión de pruebas de Mono
    /// BaseDirectory no termina en "/" (la del .exe sí), y ClEnvioMuebles y ClEnvioVehiculos corren arj
    /// en BaseDirectory sobre BaseDirectory + "enviomueb.arj": mientras dura la prueba se le agrega la
    /// barra, a ella y a Bases, y sismue es una copia nueva de la del repositorio; al final todo queda
    /// como estaba.
    /// </summary>
    internal sealed class CarpetaDelPrograma : IDisposable
    {
        private static readonly FieldInfo baseApp = typeof(AppDomainSetup).GetField("application_base", BindingFlags.NonPublic | BindingFlags.Instance);
        private readonly object setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
        private readonly object baseAntes;
        private readonly string dirAntes = Bases.Dir;

        public CarpetaDelPrograma()
        {
            baseAntes = baseApp.GetValue(setup);
            Fijar(dirAntes.TrimEnd('/') + "/", dirAntes.TrimEnd('/') + "/");
            Envios.CarpetaNueva();
        }

        public void Dispose()
        {
            Envios.CarpetaNueva();
            Fijar(baseAntes, dirAntes);
        }

        private void Fijar(object baseApp, string dir)
        {
            CarpetaDelPrograma.baseApp.SetValue(setup, baseApp);
            typeof(Bases).GetField("Dir").SetValue(null, dir);
            typeof(Bases).GetField("ConStr").SetValue(null, @"Data Source=" + dir + @"SISMUE.sdf;Max Database Size=4091");
            typeof(Bases).GetField("ConStrMaster").SetValue(null, @"Data Source=" + dir + @"MasterDB.sdf;Max Database Size=4091");
        }
    }

    /// <summary>Lo que comparten las pruebas de envíos: la carpeta sismue, SQL, lectura de DBF y el menú.</summary>
    internal static class Envios
    {
        public static string Sismue { get { return Bases.Dir + "sismue"; } }

        /// <summary>Carpeta sismue nueva, copia de la del repositorio: las plantillas quedan vacías para otros.</summary>
        public static void CarpetaNueva()
        {
            string raiz = Bases.Dir.TrimEnd('/');
            while (!File.Exists(Path.Combine(raiz, "WFInventario.csproj"))) raiz = Path.GetDirectoryName(raiz);
            if (Directory.Exists(Sismue)) Directory.Delete(Sismue, true);
            Directory.CreateDirectory(Sismue);
            foreach (string f in Directory.GetFiles(Path.Combine(raiz, "sismue")))
                File.Copy(f, Path.Combine(Sismue, Path.GetFileName(f)));
        }

        /// <summary>Un ítem del menú principal, con la conexión SISMUE abierta como la pasa Program.</summary>
        public static void Menu(SqlCeConnection cn, string menu, string item)
        {
            using (FrmPrincipal frm = new FrmPrincipal(cn))
            {
                ToolStripMenuItem m = frm.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == menu);
                m.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == item).PerformClick();
            }
        }

        public static void Sql(SqlCeConnection cn, string sql, params object[] valores)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, cn);
            for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
            cmd.ExecuteNonQuery();
        }

        public static DataTable Tabla(SqlCeConnection cn, string sql)
        {
            DataTable dt = new DataTable();
            new SqlCeDataAdapter(sql, cn).Fill(dt);
            return dt;
        }

        /// <summary>Una consulta VFP sobre los DBF de sismue, con el proveedor que usa el programa.</summary>
        public static DataTable Dbf(string sql, string carpeta = null)
        {
            Type tipo = typeof(FrmEsperar).Assembly.GetType("System.Data.OleDb.OleDbConnection");
            using (DbConnection cn = (DbConnection)Activator.CreateInstance(tipo, "Provider=VFPOLEDB;Data Source=" + (carpeta ?? Sismue) + ";Extended Properties=dBASE IV"))
            {
                cn.Open();
                DbCommand cmd = cn.CreateCommand();
                cmd.CommandText = sql;
                DataTable dt = new DataTable();
                using (DbDataReader r = cmd.ExecuteReader()) dt.Load(r);
                return dt;
            }
        }

        /// <summary>Descomprime un .arj en una carpeta nueva y devuelve la carpeta.</summary>
        public static string Abrir(string arj)
        {
            string dir = Path.Combine(Bases.Dir, "arj_" + Path.GetFileNameWithoutExtension(arj));
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            File.Copy(arj, Path.Combine(dir, "x.arj"));
            ProcessStartInfo pi = new ProcessStartInfo("arj.exe", "e x.arj -y") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(pi)) { p.StandardOutput.ReadToEnd(); p.WaitForExit(); }
            File.Delete(Path.Combine(dir, "x.arj"));
            return dir;
        }
    }
}
