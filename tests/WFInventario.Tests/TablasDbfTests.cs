/*
 * Tests the data exchange between the SQL CE database and the DBF tables in the program's sismue
 * folder, plus the ARJ packages that carry those tables. Each test instance holds a
 * Dbf.Plantillas, which saves the sismue files at construction and restores them in Dispose.
 * Results are read back in two ways: Vfp opens the DBF through the program's own OleDb type, and
 * Dbf parses the bytes directly. Code that shows MessageBox outside a screen runs through
 * Accion.Correr, which answers the boxes and records their text in Avisos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WFInventario.Logica;
using Xunit;

namespace WFInventario.Tests
{
    /// <summary>Tablas DBF de sismue\ y paquetes ARJ: Tablas ▸ Enviar Tablas, Recibir Usos y los envíos.</summary>
    public class TablasDbfTests : IDisposable
    {
        private static readonly string Sismue = Dbf.Sismue;
        /// <summary>
        /// xUnit creates one class instance per test, so every test gets its own save and restore
        /// of the sismue folder.
        /// </summary>
        private readonly Dbf.Plantillas plantillas = new Dbf.Plantillas();

        public void Dispose() { plantillas.Dispose(); }

        /// <summary>
        /// This gives 12 × 35 = 420 characters, ending in a space. The DBF check compares it with
        /// Trim(), because Vfp.Texto drops trailing spaces.
        /// </summary>
        private static readonly string DetalleInciso = string.Concat(Enumerable.Repeat("BIENES MUEBLES E INMUEBLES DE USO. ", 12));

        /// <summary>
        /// Inserts one small chain per hierarchy (organism, dependency, repartition; inciso,
        /// parpri, parcial; cuenta, nomencla; departamento, distrito, localidad) plus single rows
        /// for the other catalogs. The quote doubled in O''BRIEN is stored as one quote and must
        /// reach the DBF that way.
        /// </summary>
        internal static void CargarCatalogos(SqlCeConnection cn)
        {
            foreach (string sql in new[] {
                "INSERT INTO ORGANISMO (ORG, NOMBRE) VALUES (1, 'MINISTERIO')",
                "INSERT INTO DEPENDENCIA (idDEPENDENCIA, ORG, DEP, NOMBRE) VALUES (1, 1, 2, 'DIRECCION')",
                "INSERT INTO REPARTICION (idREPARTICION, idDEPENDENCIA, ORG, DEP, REP, NOMBRE) VALUES (1, 1, 1, 2, 3, 'OFICINA O''BRIEN')",
                "INSERT INTO INCISO (INCISO, TITULO, DETALLE) VALUES (4, 'BIENES DE USO', '" + DetalleInciso + "')",
                "INSERT INTO PARPRI (INCISO, PARPRI, TITULO, DETALLE, idPARPRI) VALUES (4, 3, 'MAQUINARIA', '', 1)",
                "INSERT INTO PARCIAL (idPARCIAL, idPARPRI, INCISO, PARPRI, PARPAR, TITULO) VALUES (1, 1, 4, 3, 5, 'MUEBLES DE OFICINA')",
                "INSERT INTO CUENTA (CUENTA, DETALLE) VALUES (1101, 'MUEBLES')",
                "INSERT INTO NOMENCLA (CUENTA, SUBCTA, IND_DEVAL, DETALLE, idNOMENCLA) VALUES (1101, 1, 0.5, 'SILLAS', 1)",
                "INSERT INTO DEPARTAMENTO (DPTO, NOMBRE) VALUES (1, 'CAPITAL')",
                "INSERT INTO DISTRITO (DPTO, DIS, NOMBRE, idDISTRITO) VALUES (1, 2, 'CENTRO', 1)",
                "INSERT INTO LOCALIDAD (DPTO, DIS, LOC, NOMBRE, idLOCALIDAD, idDISTRITO) VALUES (1, 2, 3, 'BARRIO NORTE', 1, 1)",
                "INSERT INTO MARCAS (idMARCA, COD, MARCA, MODELO, GRUPO, IND_DEVAL) VALUES (1, 'FOR', 'FORD', 'FALCON', 'A', 0.25)",
                "INSERT INTO USOS (COD, DETALLE) VALUES (1, 'OFICIAL')",
                "INSERT INTO USOS (COD, DETALLE) VALUES (2, 'AMBULANCIA')",
                "INSERT INTO GRUPO (GRUPO_INMU, DESCRIPCION) VALUES (1, 'EDIFICIOS')",
                "INSERT INTO SUBGRUPO (SUB_GRUPO, DESCRIPCION) VALUES (10, 'OFICINAS PUBLICAS')",
                "INSERT INTO MODO_ALTA (MOD_ALTA, DESCRIPCION) VALUES (1, 'COMPRA')",
                "INSERT INTO NATURALEZA (NAT_JURI, DESCRIPCION) VALUES (2, 'DOMINIO')",
                "INSERT INTO RESPALDO_LEGAL (RESP_LEG, DESCRIPCION) VALUES (3, 'ESCRITURA')",
                "INSERT INTO PLANTA (PLANTA, DESCRIPCION) VALUES (4, 'PLANTA BAJA')" })
                new SqlCeCommand(sql, cn).ExecuteNonQuery();
        }

        [Fact]
        public void EnviarTablasVuelcaCadaCatalogoEnSuDbfYRepetirloNoDuplica()
        {
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                CargarCatalogos(cn);
                Pantalla menu = new Pantalla(new FrmPrincipal(cn));
                // Running the menu twice must give the same counts both times. Two equal messages
                // show that the second run replaces the DBF content instead of appending to it.
                // Each hierarchy counts one row per level, so Organismos gives 1 + 1 + 1 = 3.
                menu.Evento("mnuEnviarTablas_Click");
                menu.Evento("mnuEnviarTablas_Click");
                string cuentas = "Enviar Tablas: Organismos: 3\nPresupuesto: 3\nNomenclador: 2\nDistritos: 3\nMarcas: 1\nUsos: 2\nGrupos: 1\n"
                    + "Subgrupos: 1\nModos de Alta: 1\nNaturaleza Jurídica: 1\nRespaldo Legal: 1\nPlantas: 1";
                // Carriage returns are removed so the check does not depend on how the message
                // breaks its lines.
                Assert.Equal(new[] { cuentas, cuentas }, menu.Avisos.Select(a => a.Replace("\r", "")).ToArray());
            }
            // The three organism levels end up as rows of one table, with 0 in the levels below
            // each row. For example, the dependency row is 1|2|0.
            Assert.Equal("1|0|0|MINISTERIO;1|2|0|DIRECCION;1|2|3|OFICINA O'BRIEN", Vfp.Filas("select org, dep, rep, nombre from organi order by rep"));
            Assert.Equal("4|0|0|BIENES DE USO|" + DetalleInciso.Trim() + ";4|3|0|MAQUINARIA|;4|3|5|MUEBLES DE OFICINA|",
                Vfp.Filas("select inciso, parpri, parpar, titulo, detalle from presu order by parpar"));
            Assert.Equal("1|0|0|CAPITAL;1|2|0|CENTRO;1|2|3|BARRIO NORTE", Vfp.Filas("select dpto, dis, loc, nombre from distrito order by loc"));
            Assert.Equal("FOR|FORD|FALCON|A|0.25", Vfp.Filas("select cod, marca, modelo, grupo, ind_deval from marcas"));
            Assert.Equal("1|OFICIAL;2|AMBULANCIA", Vfp.Filas("select cod, detalle from usos order by cod"));
            Assert.Equal("1|EDIFICIOS", Vfp.Filas("select grupo, descrip from grupo"));
            Assert.Equal("10|OFICINAS PUBLICAS", Vfp.Filas("select subgrupo, descrip from subgrupo"));
            Assert.Equal("1|COMPRA", Vfp.Filas("select modo, descrip from modoalta"));
            Assert.Equal("2|DOMINIO", Vfp.Filas("select natu, descrip from naturajuri"));
            Assert.Equal("3|ESCRITURA", Vfp.Filas("select resp, descrip from resplegal"));
            Assert.Equal("4|PLANTA BAJA", Vfp.Filas("select planta, descrip from planta"));

            // Lector propio: tras DELETE ALL + PACK el archivo tiene sólo los registros vivos, sin marcas de borrado.
            Dbf.Tabla usos = Dbf.Leer(Path.Combine(Sismue, "usos.dbf"));
            // Cabecera is the record count written in the file header, which must match the two
            // live USOS rows.
            Assert.Equal(2, usos.Cabecera);
            // Every record must start with a space, which means "not deleted".
            Assert.Equal(new[] { " 1|OFICIAL", " 2|AMBULANCIA" }, usos.Registros.Select(r => (r.Borrado ? "*" : " ") + r["COD"] + "|" + r["DETALLE"]).ToArray());
            // The account itself is written as a nomenclator row with subcta 0 and a 0 devaluation
            // index.
            Assert.Equal("MUEBLES|1101|0|0.00;SILLAS|1101|1|0.50", Vfp.Filas("select detalle, cuenta, subcta, ind_deval from nomencla order by subcta"));
        }

        [Fact]
        public void RecibirUsosCargaElDbfYUnaSegundaCargaActualiza()
        {
            Bases.Nuevas();
            string carpeta = Dbf.Temporal();
            // Writes a three-record USOS.DBF and then marks record 3 (COD 9) as deleted without
            // packing.
            Dbf.Escribir(Path.Combine(carpeta, "USOS.DBF"), new[] { "COD,N,2", "DETALLE,C,30" },
                new[] { "1", "OFICIAL" }, new[] { "7", "AMBULANCIA" }, new[] { "9", "BORRADO" });
            Dbf.Borrar(Path.Combine(carpeta, "USOS.DBF"), 3);
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                // A row with COD 1 already exists, so the load has to overwrite it instead of
                // failing or duplicating it.
                new SqlCeCommand("INSERT INTO USOS (COD, DETALLE) VALUES (1, 'VIEJO')", cn).ExecuteNonQuery();
                // The first load reports "1,1" and the repeat with the same file reports "0,2":
                // the first count drops to 0 once no code is new. The final rows show that the
                // deleted COD 9 is skipped and VIEJO becomes OFICIAL.
                Assert.Equal("1,1", new ClCargaUsos().cargaUSOS(cn, carpeta));
                Assert.Equal("0,2", new ClCargaUsos().cargaUSOS(cn, carpeta));
                DataTable usos = new DataTable();
                new SqlCeDataAdapter("SELECT COD, DETALLE FROM USOS ORDER BY COD", cn).Fill(usos);
                Assert.Equal(new[] { "1 OFICIAL", "7 AMBULANCIA" }, usos.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]).ToArray());
            }
            Directory.Delete(carpeta, true);
        }

        [Fact]
        public void RecibirUsosSinUsosDbfAvisaYNoCarga()
        {
            Bases.Nuevas();
            string carpeta = Dbf.Temporal();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                string res = null;
                // cargaUSOS shows its error in a MessageBox, so it runs through Accion, whose
                // Avisos keep the text for the check below.
                Pantalla p = Accion.Correr(() => res = new ClCargaUsos().cargaUSOS(cn, carpeta));
                Assert.Equal("0,0", res);
                Assert.Contains(p.Avisos, a => a.StartsWith("Error Cargando USOS"));
                Assert.Equal(0, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM USOS")));
            }
            Directory.Delete(carpeta, true);
        }

        /// <summary>
        /// Reglas del reemplazo de VFPOLEDB en las que se apoyan los envíos: una fecha nula sale como
        /// CTOD("") y vuelve como 30/12/1899 (que la carga deja vacía); los memos largos van y vuelven enteros.
        /// </summary>
        [Fact]
        public void EnvioDeMueblesIdaYVueltaConFechaEnBlancoYMemo()
        {
            Bases.Nuevas();
            // 13 × 15 characters, trimmed, gives 194 characters, a long OBSERVA that the check
            // expects back whole.
            string observa = string.Concat(Enumerable.Repeat("SILLA TAPIZADA ", 13)).Trim();
            string carpeta = Dbf.Temporal();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                CargarCatalogos(cn);
                // FEBAJA is NULL on purpose. It has to go out as a blank date and come back empty
                // after loading.
                new SqlCeCommand("INSERT INTO MUEBLES (idMUEBLES, idPARCIAL, idREPARTICION, idLOCALIDAD, idNOMENCLA, NUME, MUEB, TIPOMOV, COMPRA, "
                    + "FECOMPRA, DETABIEN, ESTADO, CANTIDAD, FACESTIMA, PREUNI, PRETOT, OBSERVA, FEBAJA, DESTINO, FEMOVIM) VALUES (1, 1, 1, 1, 1, "
                    + "'1', '0001', 'A', 'C', '2019-05-20', 'SILLA', 'B', 2, 'F', 150.5, 301, '" + observa + "', NULL, 'DEPOSITO', '2020-03-15')", cn).ExecuteNonQuery();
                string res = null;
                Pantalla p = Accion.Correr(() => res = new ClEnviaMuebles().EnviaMuebles(cn, "r.ORG = 1"));
                Assert.Equal("OK", res);
                Assert.Equal(new[] { "ENVIO DE MUEBLES: Registros: 1" }, p.Avisos);

                // Como al recibir enviomue.arj: muecopi.dbf/.dbt pasan a muebles.dbf/.dbt.
                File.Copy(Path.Combine(Sismue, "muecopi.dbf"), Path.Combine(carpeta, "muebles.dbf"));
                File.Copy(Path.Combine(Sismue, "muecopi.dbt"), Path.Combine(carpeta, "muebles.dbt"));
                // Read through the provider, the NULL FEBAJA shows as the 1899-12-30 date, which
                // Vfp.Texto prints as "(en blanco)".
                Assert.Equal("1 0001|1101|2019-05-20|(en blanco)|" + observa + "|DEPOSITO", Vfp.Filas(
                    "select nume_mueb, cuenta, fecompra, febaja, observa, destino from muebles", carpeta));

                // After loading, the blank FEBAJA must be an empty value. The other dates appear
                // as dd/MM/yyyy, and the row carries the "50" no-errors code.
                Accion.Correr(() => res = new ClCargaSisMue().cargaSisMue(cn, carpeta));
                Assert.StartsWith("1,", res);
                DataTable dt = new SisMueBL().ObtenerTodos(cn);
                Assert.Equal("1 0001|20/05/2019|15/03/2020||" + observa + "|50-Registro Sin ERRORES",
                    string.Join("|", new[] { "nume_mueb", "fecompra", "femovim", "febaja", "observa", "error" }.Select(c => dt.Rows[0][c])));
            }
            Directory.Delete(carpeta, true);
        }

        [Fact]
        public void EnvioDeVehiculosLlevaObservacionesYDestinoLargosEnMemos()
        {
            Bases.Nuevas();
            // 40 × 24 characters, trimmed, gives 959 characters of OBSERVA.
            string observa = string.Concat(Enumerable.Repeat("CAMBIO DE MOTOR Y CAJA. ", 40)).Trim();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                CargarCatalogos(cn);
                SqlCeCommand alta = new SqlCeCommand("INSERT INTO AUTOS (idAUTOS, idREPAPOSE, idLOCALIDAD, idMARCA, idREPATITU, CODUSO, NUME, AUTO, TIPOMOVI, FEALTA, MOD, NUMERO, "
                    + "TITULAR, FAC_ESTIMA, PREUNI, OBSERVA, FEMOVIM, DESTINO) VALUES (1, 1, 1, 1, 1, 2, '1', '0007', 'A', '2020-01-02', 1998, 0, "
                    + "'P', 'F', 1000, '" + observa + "', '2020-01-02', @destino)", cn);
                // DESTINO is passed as a parameter. The check expects its CR LF line break
                // unchanged in the DBF.
                alta.Parameters.AddWithValue("@destino", "DEPOSITO\r\nCENTRAL");
                alta.ExecuteNonQuery();
                string res = null;
                Pantalla p = Accion.Correr(() => res = new ClEnviaVehiculos().EnviaVehiculos(cn, "org = 1"));
                Assert.Equal("OK", res);
                Assert.Equal(new[] { "ENVIO DE VEHICULOS: Registros: 1" }, p.Avisos);
            }
            // Read after the connection is disposed. MARCA holds the model FALCON and DETA_USO
            // holds the USOS text for CODUSO 2, so the export resolves both codes through their
            // catalogs.
            Assert.Equal("10007|FALCON|AMBULANCIA|" + observa + "|DEPOSITO\r\nCENTRAL|2020-01-02",
                Vfp.Filas("select nromov, marca, deta_uso, observa, destino, femovim from autocopi"));
        }

        /// <summary>Ventanas por número de registro: la recepción de muebles lee muebles.dbf de a 1000 por recno().</summary>
        [Fact]
        public void RecepcionDeMueblesLeeTodasLasVentanasDeRegistros()
        {
            Bases.Nuevas();
            string carpeta = Dbf.Temporal();
            // Each entry is "NAME,type,length[,decimals]" in the format Dbf.Escribir takes. The
            // order must match the values of each row below.
            string[] campos = ("COPIA,C,1;TIPOMOVI,C,1;NUME_MUEB,C,6;CUENTA,N,6;SUBCTA,N,6;DESIGNA,C,50;COMPRA,C,1;FECOMPRA,D,8;DETABIEN,C,50;ESTADO,C,2;"
                + "CANT,N,4;ORGA,N,2;DEP,N,2;REP,N,4;DETA,C,50;INCISO,N,1;PARPRI,N,1;PARPAR,N,1;DPTO,N,2;DIS,N,2;LOC,N,3;UBICACION,C,25;FAC_ESTIMA,C,2;"
                + "PREUNI,N,12,2;DEVALUA,N,6,2;PRETOT,N,12,2;PREACT,N,12,2;OBSERVA,C,10;FEMOVIM,D,8;FEBAJA,D,8;DESTINO,C,10").Split(';');
            // 1003 records means the load needs a second 1000-record window, which holds only 3
            // records.
            const int total = 1003;
            // Row i gets NUME_MUEB "01" plus i in four digits (for i = 1001 that is "011001") and
            // DETABIEN "SILLA i". Empty strings fill fields with spaces.
            string[][] filas = Enumerable.Range(1, total).Select(i => new[] { "", "A", "01" + i.ToString("0000"), "1101", "1", "SILLAS", "C", "20190520",
                "SILLA " + i, "B", "1", "1", "2", "3", "OFICINA", "4", "3", "5", "1", "2", "3", "BARRIO", "F", "10.00", "0.00", "10.00", "10.00", "", "20200315", "", "" }).ToArray();
            Dbf.Escribir(Path.Combine(carpeta, "muebles.dbf"), campos, filas);
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                CargarCatalogos(cn);
                string res = null;
                Accion.Correr(() => res = new ClCargaMueb().cargaMUEB(cn, carpeta, total, "N", "(org >= 0) ", new FrmEsperar(""), "N", "M", "1", "99999999"));
                // The expected result starts with two counts equal to 1003 and ends with three
                // zeros.
                Assert.Equal(total + "," + total + ",0,0,0", res);
                // MUEB 1001 and MUEB 1003 are only present if the records after the first 1000
                // were read.
                Assert.Equal("SILLA 1001|SILLA " + total, Bases.Valor(cn, "SELECT MIN(DETABIEN) FROM MUEBLES WHERE MUEB = '1001'") + "|"
                    + Bases.Valor(cn, "SELECT DETABIEN FROM MUEBLES WHERE MUEB = '" + total + "'"));
            }
            Directory.Delete(carpeta, true);
        }

        [Fact]
        public void ArjEmpaquetaYDesempaquetaLosMismosArchivosSinDistinguirMayusculas()
        {
            string origen = Dbf.Temporal(), destino = Dbf.Temporal();
            File.WriteAllBytes(Path.Combine(origen, "MUECOPI.DBF"), Encoding.ASCII.GetBytes("registros"));
            File.WriteAllBytes(Path.Combine(origen, "muecopi.dbt"), new byte[] { 1, 2, 3, 0x1A, 0 });
            File.WriteAllText(Path.Combine(origen, "EMuebles.txt"), "errores|");
            File.WriteAllText(Path.Combine(origen, "otro.txt"), "no va");
            // The wildcard and the upper-case TXT name must match MUECOPI.DBF, muecopi.dbt and
            // EMuebles.txt whatever their case. otro.txt must stay out, which the file list
            // checked below confirms.
            Assert.Equal(0, Arj(origen, "a -va -m4 enviomue.arj muecopi.db? emuebles.TXT -y"));

            // The archive is copied under an upper-case name to check that extraction finds it
            // anyway.
            File.Copy(Path.Combine(origen, "enviomue.arj"), Path.Combine(destino, "ENVIOMUE.ARJ"));
            // A stale muecopi.dbf in the target must be replaced by the archived bytes, and it
            // must keep its lower-case name.
            File.WriteAllText(Path.Combine(destino, "muecopi.dbf"), "viejo");
            Assert.Equal(0, Arj(destino, "e enviomue.arj -y"));
            // The names are sorted without regard to case because they mix cases. Exactly four
            // files means nothing else was extracted.
            Assert.Equal(new[] { "EMuebles.txt", "ENVIOMUE.ARJ", "muecopi.dbf", "muecopi.dbt" },
                Directory.GetFiles(destino).Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray());
            Assert.Equal(File.ReadAllBytes(Path.Combine(origen, "MUECOPI.DBF")), File.ReadAllBytes(Path.Combine(destino, "muecopi.dbf")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(origen, "muecopi.dbt")), File.ReadAllBytes(Path.Combine(destino, "muecopi.dbt")));
            Assert.Equal("errores|", File.ReadAllText(Path.Combine(destino, "EMuebles.txt")));
            Directory.Delete(origen, true);
            Directory.Delete(destino, true);
        }

        /// <summary>Como lo arranca el programa: arj.exe por el PATH, sin shell, en la carpeta de trabajo.</summary>
        private static int Arj(string carpeta, string argumentos)
        {
            // Uses a bare executable name, so arj.exe is found through the PATH. Without the
            // shell, output is not shown in a console window.
            ProcessStartInfo inicio = new ProcessStartInfo("arj.exe", argumentos);
            inicio.UseShellExecute = false;
            inicio.CreateNoWindow = true;
            // The archive and file names in the arguments are relative, so they resolve against
            // this folder.
            inicio.WorkingDirectory = carpeta;
            using (Process proceso = Process.Start(inicio))
            {
                // Waits for the process, so the exit code and the files written are ready when the
                // method returns.
                proceso.WaitForExit();
                return proceso.ExitCode;
            }
        }
    }

    /// <summary>Corre código del programa fuera de una pantalla contestando sus MessageBox (en Avisos).</summary>
    internal class Accion : Form
    {
        /// <summary>
        /// The code to run, set by Correr before the form is shown.
        /// </summary>
        private Action hacer;
        /// <summary>
        /// Pantalla.Evento finds this handler by the name "Correr". Its lookup asks for instance
        /// methods only, so the static Correr below does not match.
        /// </summary>
        private void Correr(object sender, EventArgs e) { hacer(); }

        public static Pantalla Correr(Action hacer)
        {
            // Pantalla's constructor shows the form, and any MessageBox shown while it opens is
            // answered. ShowInTaskbar is off, so no taskbar button is added.
            Pantalla p = new Pantalla(new Accion { hacer = hacer, ShowInTaskbar = false });
            // Evento starts the answering timer for the whole action. An exception from the action
            // comes out unwrapped and skips the Close below.
            p.Evento("Correr");
            p.Form.Close();
            return p;
        }
    }

    /// <summary>
    /// Lee DBF con el System.Data.OleDb del programa (VFPOLEDB), como lo hacen sus clases; el tipo se toma de
    /// WFInventario.exe porque las pruebas también ven el System.Data.OleDb del framework.
    /// </summary>
    internal static class Vfp
    {
        public static string Filas(string sql, string carpeta = null)
        {
            // The type is taken from the program's assembly, so the DBF is read through the same
            // OleDb type the program uses.
            Type tipo = typeof(ClEnviaUsos).Assembly.GetType("System.Data.OleDb.OleDbConnection");
            // Uses sismue unless a folder is given. The provider treats that folder as the data
            // source, with each DBF as a table.
            using (DbConnection cn = (DbConnection)Activator.CreateInstance(tipo, "Provider=VFPOLEDB;Data Source="
                + (carpeta ?? Dbf.Sismue) + ";Extended Properties=dBASE IV"))
            {
                cn.Open();
                DbCommand cmd = cn.CreateCommand();
                cmd.CommandText = sql;
                List<string> filas = new List<string>();
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                        filas.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Texto(r.GetValue(i)))));
                return string.Join(";", filas);
            }
        }

        private static string Texto(object v)
        {
            // A date of 1899-12-30 is how a blank date comes back, so it prints as "(en blanco)".
            // Other dates print as yyyy-MM-dd.
            if (v is DateTime)
                return (DateTime)v == new DateTime(1899, 12, 30) ? "(en blanco)" : ((DateTime)v).ToString("yyyy-MM-dd");
            // Fixed-width character fields come back padded with spaces, so trailing spaces are
            // trimmed. The invariant culture keeps "." as the decimal separator.
            return Convert.ToString(v, CultureInfo.InvariantCulture).TrimEnd();
        }
    }

    /// <summary>Lector y escritor mínimos de dBASE III, independientes del reemplazo de VFPOLEDB.</summary>
    internal static class Dbf
    {
        /// <summary>
        /// Field name to trimmed text, plus the deletion mark of the record.
        /// </summary>
        public class Registro : Dictionary<string, string> { public bool Borrado; }
        /// <summary>
        /// Cabecera is the record count taken from the header, which can differ from
        /// Registros.Count when the file has extra bytes.
        /// </summary>
        public class Tabla { public int Cabecera; public List<Registro> Registros = new List<Registro>(); }

        public static Tabla Leer(string archivo)
        {
            byte[] b = File.ReadAllBytes(archivo);
            // The header holds the record count as Int32 at offset 4, the header length at 8 and
            // the record length at 10.
            int registros = BitConverter.ToInt32(b, 4), largoCabecera = BitConverter.ToUInt16(b, 8), largo = BitConverter.ToUInt16(b, 10);
            var campos = new List<Tuple<string, int, int>>();
            // Field descriptors are 32 bytes each, starting at offset 32 and ending at the 0x0D
            // byte. The name is in the first 11 bytes and the length is at byte 16. Data starts at
            // offset 1 of each record, after the deletion flag, and each field starts where the
            // one before it ends.
            for (int p = 32, desde = 1; b[p] != 0x0D; desde += b[p + 16], p += 32)
                campos.Add(Tuple.Create(Encoding.ASCII.GetString(b, p, 11).TrimEnd('\0'), desde, (int)b[p + 16]));
            Tabla t = new Tabla { Cabecera = registros };
            // Reads only complete records, so the trailing 0x1A end-of-file byte is never read as
            // a record.
            for (int o = largoCabecera; o + largo <= b.Length; o += largo)
            {
                Registro r = new Registro { Borrado = b[o] == '*' };
                // The text is decoded as Windows-1252 and both ends are trimmed. For numeric
                // fields, this trimming removes the left padding.
                foreach (var c in campos) r[c.Item1] = Encoding.GetEncoding(1252).GetString(b, o + c.Item2, c.Item3).Trim();
                t.Registros.Add(r);
            }
            return t;
        }

        /// <summary>campos: "NOMBRE,tipo,largo[,decimales]"; los valores van como texto (fechas yyyyMMdd).</summary>
        public static void Escribir(string archivo, string[] campos, params string[][] filas)
        {
            string[][] c = campos.Select(x => x.Split(',')).ToArray();
            // For "COD,N,2" and "DETALLE,C,30", a record is 1 + 2 + 30 = 33 bytes and the header
            // is 32 + 64 + 1 = 97 bytes.
            int largo = 1 + c.Sum(x => int.Parse(x[2])), cabecera = 32 + 32 * c.Length + 1;
            using (BinaryWriter w = new BinaryWriter(File.Create(archivo)))
            {
                // 0x03 marks a dBASE III file without memo. The three bytes after it fill the
                // header's date field.
                w.Write(new byte[] { 0x03, 120, 1, 1 });
                // Record count, header length and record length go at offsets 4, 8 and 10, then 20
                // zero bytes complete the 32-byte header.
                w.Write(filas.Length); w.Write((short)cabecera); w.Write((short)largo); w.Write(new byte[20]);
                foreach (string[] x in c)
                {
                    byte[] d = new byte[32];
                    Encoding.ASCII.GetBytes(x[0]).CopyTo(d, 0);
                    // Byte 11 holds the type letter, byte 16 the length and byte 17 the decimals
                    // (0 when none are given).
                    d[11] = (byte)x[1][0]; d[16] = byte.Parse(x[2]); d[17] = x.Length > 3 ? byte.Parse(x[3]) : (byte)0;
                    w.Write(d);
                }
                w.Write((byte)0x0D);
                foreach (string[] f in filas)
                {
                    // Every record is written as not deleted. Borrar can mark one afterwards.
                    w.Write((byte)' ');
                    for (int i = 0; i < c.Length; i++)
                    {
                        int n = int.Parse(c[i][2]);
                        // Numbers are aligned right and text left, then everything is cut to the
                        // field length. "7" in N,2 becomes " 7".
                        string v = c[i][1] == "N" ? f[i].PadLeft(n) : f[i].PadRight(n);
                        w.Write(Encoding.GetEncoding(1252).GetBytes(v.Substring(0, n)));
                    }
                }
                // The 0x1A byte after the last record marks the end of the file. Leer skips it
                // because it does not fill a record.
                w.Write((byte)0x1A);
            }
        }

        /// <summary>Marca borrado el registro n (1..), como DELETE sin PACK.</summary>
        public static void Borrar(string archivo, int n)
        {
            byte[] b = File.ReadAllBytes(archivo);
            // The record starts at header length + (n − 1) × record length, so with the USOS
            // layout record 3 is at 97 + 2 × 33 = 163.
            b[BitConverter.ToUInt16(b, 8) + (n - 1) * BitConverter.ToUInt16(b, 10)] = (byte)'*';
            File.WriteAllBytes(archivo, b);
        }

        /// <summary>La carpeta de DBF del programa: AppDomain BaseDirectory + "sismue", como la arma cada clase.</summary>
        public static readonly string Sismue = AppDomain.CurrentDomain.BaseDirectory + "sismue";

        /// <summary>
        /// Deja en la carpeta del programa una copia de las plantillas que copió el build (bin/sismue) y
        /// al terminar las devuelve vacías, para las demás pruebas.
        /// </summary>
        public sealed class Plantillas : IDisposable
        {
            private static readonly string build = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sismue");
            /// <summary>
            /// Each instance has its own temporary folder, which holds the saved files until
            /// Dispose.
            /// </summary>
            private readonly string copia = Temporal();

            public Plantillas()
            {
                // The files are copied to the temporary folder first, so the original content
                // survives whatever the test writes into sismue.
                CopiarCarpeta(build, copia);
                CopiarCarpeta(copia, Sismue);
            }

            public void Dispose()
            {
                // Deletes everything the test left in sismue, then copies back only the saved
                // files.
                Directory.Delete(Sismue, true);
                CopiarCarpeta(copia, build);
                Directory.Delete(copia, true);
            }
        }

        public static string Temporal()
        {
            // A GUID in the name keeps folders from separate tests or runs apart.
            string d = Path.Combine(Path.GetTempPath(), "dbf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        public static void CopiarCarpeta(string desde, string hacia)
        {
            // Copies only the files at the top level, not subfolders, and overwrites files that
            // already exist.
            Directory.CreateDirectory(hacia);
            foreach (string f in Directory.GetFiles(desde))
                File.Copy(f, Path.Combine(hacia, Path.GetFileName(f)), true);
        }
    }
}
