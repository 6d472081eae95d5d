/*
 * These tests cover sending and receiving vehicles between two databases. Oficina builds the
 * sending database with catalogs and three vehicles, and the vehicles are sent through
 * ClEnviaVehiculos or the Vehículos menu into dbf and arj files. Central then builds a database
 * holding only catalogs, which loads those files through FrmEnvioVehiculos, ClCargaAuto or
 * FrmListManteVehic. Both helpers start from Bases.Nuevas, so each test must send before calling
 * Central and then load. Every program action that may open a dialog runs inside Dialogos.Durante,
 * whose timer answers the dialog from the fields set on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WFInventario.Tests
{
    /// <summary>
    /// Menú Vehículos (envíos: enviar, recibir, ver) y Mantenimiento ▸ Control de cambios en
    /// Vehículos. La oficina que envía es otra base, cargada y enviada con el programa.
    /// </summary>
    public class VehiculosTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test and calls Dispose after it, so each test gets its
        /// own CarpetaDelPrograma.
        /// </summary>
        private readonly CarpetaDelPrograma carpeta = new CarpetaDelPrograma();

        public void Dispose() { carpeta.Dispose(); }

        [Fact]
        public void ElEnvioDeVehiculosLlevaSoloLasReparticionesPoseedorasElegidas()
        {
            Oficina();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                // The assertions expect vehicle 1 in 5-1-10, vehicle 2 in 5-1-20 and vehicle 3 in
                // 5-2-30. The predicate selects only the pairs it names, and "(org = 5) " selects
                // all three.
                Assert.Equal("5-1-20", Enviados(cn, "(org = 5 and ((dep = 1 and rep = 20))) "));
                Assert.Equal("5-1-10 5-2-30", Enviados(cn, "(org = 5 and ((dep = 1 and rep = 10) or (dep = 2 and rep = 30))) "));
                Assert.Equal("5-1-10 5-1-20 5-2-30", Enviados(cn, "(org = 5) "));
            }
        }

        /// <summary>
        /// Counts with CuentaEnvioVehi, then sends and reads autocopi back. The count must match
        /// the rows written, and the result lists each row as org-dep-rep in sorted order.
        /// </summary>
        private static string Enviados(SqlCeConnection cn, string donde)
        {
            ClEnviaVehiculos envia = new ClEnviaVehiculos();
            int cuenta = envia.CuentaEnvioVehi(cn, donde);
            // Durante answers any message box the send raises; the send must return "OK".
            new Dialogos().Durante(() => Assert.Equal("OK", envia.EnviaVehiculos(cn, donde)));
            string[] filas = Envios.Dbf("select org1, dep1, rep1 from autocopi").Rows.Cast<DataRow>()
                .Select(r => r[0] + "-" + r[1] + "-" + r[2]).OrderBy(x => x).ToArray();
            Assert.Equal(cuenta, filas.Length);
            return string.Join(" ", filas);
        }

        [Fact]
        public void EnviarYRecibirPorArjDaLosMismosVehiculosYLlevaLosErrores()
        {
            Oficina();
            string arj;
            string[] enviados;
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Envios.Sql(cn, "INSERT INTO ERRORAUT (NROMOV, error, id) VALUES ('099999', '4-No Existe en MARCAS', 1)");
                // Vehicle 3 becomes a baja with a date, so the round trip also checks TIPOMOVI and
                // FEBAJA, which Vehiculos includes.
                Envios.Sql(cn, "UPDATE AUTOS SET TIPOMOVI = 'B', FEBAJA = @p0 WHERE idAUTOS = 3", new DateTime(2014, 6, 30));
                arj = Enviar(cn, "(org = 5) ", "envio");
                enviados = Vehiculos(cn);
            }
            // Envios.Abrir unpacks the arj and returns the folder that holds its files.
            string contenido = Envios.Abrir(arj);
            Assert.True(File.Exists(Path.Combine(contenido, "autocopi.dbt")));
            Assert.Contains("099999|", File.ReadAllText(Path.Combine(contenido, "EVehiculos.txt")));

            // The receiving base has no vehicles, so any AUTOS row found after loading came from
            // the arj.
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Pantalla p = null;
                Dialogos d = new Dialogos { Archivo = arj };
                // The form is built inside Durante with Archivo set, so a file chooser it opens
                // receives the arj. lbOriginal then shows the 3 vehicles in the envio.
                d.Durante(() => p = new Pantalla(new FrmEnvioVehiculos(cn, "V")));
                Assert.Equal("3", p.Control<Label>("lbOriginal").Text);
                d.Durante(() => p.Evento("btCargaVehiculos_Click"));
                // Zero load errors, and every vehicle row, compared by codes, equals what the
                // office sent.
                Assert.Equal("0", p.Control<Label>("lbErrores").Text);
                Assert.Equal(enviados, Vehiculos(cn));
                p.Form.Close();
            }
        }

        [Fact]
        public void LaCargaMandaAErrorautLosCodigosQueNoEstanEnLosCatalogos()
        {
            // The extras (organismo 6, repartición id 4, locality 2, brand 3 and use 3) exist only
            // in the office. Central lacks them, so vehicles 11 to 15 each point at one missing
            // code.
            Oficina(true);
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                // With idTitu left at 0, vehicle 11 has repartición 4 as both poseedor and
                // titular, yet the expected list reports only the poseedor error for it.
                Auto(cn, 11, 4, "02", "0001", "SIN POSEEDOR");
                Auto(cn, 12, 1, "02", "0002", "SIN LOCALIDAD", idLoc: 2);
                Auto(cn, 13, 1, "02", "0003", "SIN MARCA", idMarca: 3);
                Auto(cn, 14, 1, "02", "0004", "SIN USO", coduso: 3);
                Auto(cn, 15, 1, "02", "0005", "SIN TITULAR", idTitu: 4);
                // "(org >= 0) " selects all eight vehicles.
                Recibido(cn, "(org >= 0) ");
            }
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                // Across these tests the four numbers line up with read, duplicates, errors and
                // rewritten. Here 8 are read and 5 fail, one per missing catalog code.
                Assert.Equal("8,0,5,0", Cargar(cn, "N"));
                Assert.Equal(new[] { "020001 2-No Existe en REPARTICION (Poseedor)", "020002 3-No Existe en LOCALIDAD",
                    "020003 4-No Existe en MARCAS", "020004 5-No Existe en USOS", "020005 7-No Existe en REPARTICION (Titular)" },
                    MueblesTests.Filas(cn, "SELECT NROMOV + ' ' + error FROM ERRORAUT ORDER BY NROMOV"));
                // Only the three catalog-consistent vehicles reach AUTOS.
                Assert.Equal(3, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM AUTOS")));
            }
        }

        [Fact]
        public void UnVehiculoDuplicadoSeRechazaConNYSeReescribeConS()
        {
            Oficina();
            // Two snapshots of the same vehicle 010001, taken before and after its plate and price
            // change.
            string primero = Path.Combine(Bases.Dir, "autos1"), segundo = Path.Combine(Bases.Dir, "autos2");
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Guardar(Recibido(cn, "(org = 5 and ((dep = 1 and rep = 10))) "), primero);
                Envios.Sql(cn, "UPDATE AUTOS SET PAT_NUEVA = 'AB123CD', PREUNI = 9000 WHERE idAUTOS = 1");
                Guardar(Recibido(cn, "(org = 5 and ((dep = 1 and rep = 10))) "), segundo);
            }
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                // The first snapshot is copied explicitly because Recibido left the second one in
                // sismue\autos.
                Guardar(primero, Envios.Sismue + "/autos");
                Assert.Equal("1,0,0,0", Cargar(cn, "N"));
                // Loading the same file again with "N" counts one duplicate. The vehicle is not
                // written, and the result is one ERRORAUT row with code 8.
                Assert.Equal("1,1,1,0", Cargar(cn, "N"));
                Assert.Equal(new[] { "010001 8-Registro Duplicado" }, MueblesTests.Filas(cn, "SELECT NROMOV + ' ' + error FROM ERRORAUT"));

                Guardar(segundo, Envios.Sismue + "/autos");
                // With "S" the duplicate is rewritten, so AUTOS still holds one row, now with the
                // new plate and price (9000 shown as 9000.00).
                Assert.Equal("1,1,0,1", Cargar(cn, "S"));
                Assert.Equal(new[] { "AB123CD 9000.00" },
                    MueblesTests.Filas(cn, "SELECT PAT_NUEVA + ' ' + CAST(PREUNI AS nvarchar(20)) FROM AUTOS"));
            }
        }

        [Fact]
        public void VerDatosDeEnvioMuestraLosVehiculosRecibidosYFiltraPorReparticion()
        {
            Oficina();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                // The arj is written first, and the menu's file chooser is answered with it.
                string arj = Enviar(cn, "(org = 5) ", "envio");
                new Dialogos { Archivo = arj }.Durante(() => Envios.Menu(cn, "Vehículos", "Ver datos de envío"));
                // The viewer stays open after Durante returns, so it is taken from
                // Application.OpenForms.
                Pantalla p = new Pantalla(Application.OpenForms.OfType<FrmConEnvioVehiculos>().Single());
                Assert.Equal("Total de Vehículos en envío: 3", p.Control<Label>("lbRegistros").Text);
                // Filtering by repartición 20 leaves only vehicle 010002, the one in 5-1-20.
                p.Texto("tbRep", "20");
                p.Evento("btBuscar_Click");
                DataTable dt = (DataTable)p.Control<DataGridView>("DG_Vehiculos").DataSource;
                Assert.Equal(new[] { "010002" }, dt.Rows.Cast<DataRow>().Select(r => r["nromov"].ToString().Trim()).ToArray());
                p.Form.Close();
            }
        }

        [Fact]
        public void ControlDeCambiosListaLosVehiculosNuevosModificadosYEliminadosRespectoDelEnvio()
        {
            Oficina();
            string arj;
            // The office sends its three vehicles, and the central then builds a different set.
            // Vehicle 1 matches the sent copy. Vehicle 2 differs in price, brand and titular.
            // Vehicle 4 (010003) exists only in the central. Vehicle 3 (030001) is missing from
            // the central.
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr)) arj = Enviar(cn, "(org = 5) ", "envio");
            Central();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Auto(cn, 1, 1, "01", "0001", "AA111AA");
                Auto(cn, 2, 2, "01", "0002", "BB222BB", preuni: 6500);
                Auto(cn, 4, 1, "01", "0003", "DD444DD");
                Pantalla p = new Pantalla(new FrmListManteVehic(cn));
                // button1_Click reads the arj through the file chooser and fills TRABAUT with the
                // 3 sent vehicles.
                new Dialogos { Archivo = arj }.Durante(() => p.Evento("button1_Click"));
                p.Form.Close();
                Assert.Equal(3, Convert.ToInt32(Bases.Valor(cn, "SELECT COUNT(*) FROM TRABAUT")));

                // The double space belongs to the caso text that the listing produces.
                Assert.Equal("Nuevo Registro  - 010003", Cambios(cn, "rBNuevos"));
                Assert.Equal("Registro Cambiado - 010002", Cambios(cn, "rBModificados"));
                Assert.Equal("Registro Eliminado - 030001", Cambios(cn, "rBEliminados"));
            }
        }

        /// <summary>El listado de Control de Cambios con la opción dada: caso y código de cada fila.</summary>
        private static string Cambios(SqlCeConnection cn, string opcion)
        {
            // A fresh form is used per option. The listing reaches FrmPrintView, whose table
            // Dialogos captures in Listado. No message box, from a dialog or from the form, may
            // appear.
            Pantalla p = new Pantalla(new FrmListManteVehic(cn));
            p.Control<RadioButton>(opcion).Checked = true;
            Dialogos d = new Dialogos();
            d.Durante(() => p.Evento("btListarMue_Click"));
            Assert.Equal("", string.Join(" ", d.Avisos.Concat(p.Avisos)));
            return string.Join(" ", d.Listado.Rows.Cast<DataRow>().Select(r => r["caso"] + "" + r["nume"] + r["auto"]));
        }

        // ---- datos ---------------------------------------------------------------------------

        /// <summary>La base de la oficina que envía: catálogos y un vehículo en cada repartición del organismo 5.</summary>
        private static void Oficina(bool extras = false)
        {
            // Bases.Nuevas runs first, so the office data is built on a new base.
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr))
            {
                Catalogos(cn);
                if (extras)
                {
                    Envios.Sql(cn, "INSERT INTO ORGANISMO (ORG, NOMBRE) VALUES (6, 'EDUCACION')");
                    Envios.Sql(cn, "INSERT INTO DEPENDENCIA (idDEPENDENCIA, ORG, DEP, NOMBRE) VALUES (3, 6, 1, 'ESCUELAS')");
                    Envios.Sql(cn, "INSERT INTO REPARTICION (idREPARTICION, idDEPENDENCIA, ORG, DEP, REP, NOMBRE, BAJA) VALUES (4, 3, 6, 1, 10, 'ESCUELA 1', '')");
                    Envios.Sql(cn, "INSERT INTO LOCALIDAD (DPTO, DIS, LOC, NOMBRE, idLOCALIDAD, idDISTRITO) VALUES (1, 1, 2, 'VILLA NUEVA', 2, 1)");
                    Envios.Sql(cn, "INSERT INTO MARCAS (idMARCA, COD, MARCA, MODELO, GRUPO, IND_DEVAL) VALUES (3, 'T03', 'TOYOTA', 'HILUX', 'C', 1)");
                    Envios.Sql(cn, "INSERT INTO USOS (COD, DETALLE) VALUES (3, 'ESCOLAR')");
                }
                // Vehicle 2 uses brand 2 and titular 3, and vehicle 3 uses use 2. This gives the
                // send rows that differ in brand, titular and use.
                Auto(cn, 1, 1, "01", "0001", "AA111AA");
                Auto(cn, 2, 2, "01", "0002", "BB222BB", idMarca: 2, idTitu: 3);
                Auto(cn, 3, 3, "03", "0001", "CC333CC", coduso: 2);
            }
        }

        /// <summary>
        /// Leaves the receiving base with catalogs only and no vehicles.
        /// </summary>
        private static void Central()
        {
            Bases.Nuevas();
            using (SqlCeConnection cn = Bases.Abrir(Bases.ConStr)) Catalogos(cn);
        }

        /// <summary>Los catálogos de Muebles, dos marcas y dos usos.</summary>
        private static void Catalogos(SqlCeConnection cn)
        {
            // Builds on the Muebles catalogs, which provide organismo, dependencias, reparticiones
            // and localities.
            MueblesTests.Catalogos(cn);
            Envios.Sql(cn, "INSERT INTO MARCAS (idMARCA, COD, MARCA, MODELO, GRUPO, IND_DEVAL) VALUES (1, 'F01', 'FORD', 'RANGER', 'A', 1)");
            Envios.Sql(cn, "INSERT INTO MARCAS (idMARCA, COD, MARCA, MODELO, GRUPO, IND_DEVAL) VALUES (2, 'R02', 'RENAULT', 'KANGOO', 'B', 1)");
            Envios.Sql(cn, "INSERT INTO USOS (COD, DETALLE) VALUES (1, 'OFICIAL')");
            Envios.Sql(cn, "INSERT INTO USOS (COD, DETALLE) VALUES (2, 'AMBULANCIA')");
        }

        /// <summary>Un vehículo de inventario, poseedor y titular la repartición dada salvo idTitu.</summary>
        private static void Auto(SqlCeConnection cn, int id, int idRep, string nume, string auto, string patente,
            decimal preuni = 5000.75m, int idMarca = 1, int coduso = 1, int idLoc = 1, int idTitu = 0)
        {
            // The row is an inventory vehicle ('I') with fixed alta and movement dates. A titular
            // id of 0 means the poseedor is also the titular. Motor and chassis come from the id,
            // so id 3 gives MOT3 and CHA3.
            Envios.Sql(cn, "INSERT INTO AUTOS (idAUTOS, idREPAPOSE, idLOCALIDAD, idMARCA, idREPATITU, CODUSO, NUME, AUTO, TIPOMOVI, FEALTA, MOD, "
                + "NRO_INT, LET, NUMERO, PAT_NUEVA, NRO_MOTOR, NRO_CHASIS, TITULAR, FAC_ESTIMA, PREUNI, OBSERVA, FEMOVIM, DESTINO, USUARIO) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 'I', @p8, 2010, 'A12', 'AB', 123, @p9, @p10, @p11, 'S', 'F', @p12, "
                + "'CON EQUIPO DE RADIO', @p13, 'TRASLADOS', 'ANA')",
                id, idRep, idLoc, idMarca, idTitu == 0 ? idRep : idTitu, coduso, nume, auto, new DateTime(2013, 2, 1), patente,
                "MOT" + id, "CHA" + id, preuni, new DateTime(2013, 2, 1));
        }

        /// <summary>Envía por el menú Vehículos ▸ Enviar datos a la carpeta dada y devuelve el envioaut.arj.</summary>
        private static string Enviar(SqlCeConnection cn, string donde, string carpeta)
        {
            // The folder is emptied first so that an arj left from an earlier send cannot satisfy
            // the test.
            string destino = Path.Combine(Bases.Dir, carpeta);
            if (Directory.Exists(destino)) Directory.Delete(destino, true);
            Directory.CreateDirectory(destino);
            new Dialogos { Donde = donde, Carpeta = destino }.Durante(() => Envios.Menu(cn, "Vehículos", "Enviar datos"));
            // The returned path assumes the send writes envioaut.arj into the chosen folder.
            return Path.Combine(destino, "envioaut.arj");
        }

        /// <summary>Lo que la central recibe de la oficina: su autocopi.dbf/.dbt como sismue\autos.dbf/.dbt.</summary>
        private static string Recibido(SqlCeConnection cn, string donde)
        {
            // EnviaVehiculos writes autocopi into Sismue. Copying it to autos gives the loader the
            // file name it reads.
            new Dialogos().Durante(() => new ClEnviaVehiculos().EnviaVehiculos(cn, donde));
            Guardar(Envios.Sismue + "/autocopi", Envios.Sismue + "/autos");
            return Envios.Sismue + "/autos";
        }

        /// <summary>Copia una tabla con su memo (.dbf y .dbt).</summary>
        private static void Guardar(string de, string a)
        {
            // Overwrite is on, so snapshots can be copied over one another repeatedly.
            File.Copy(de + ".dbf", a + ".dbf", true);
            File.Copy(de + ".dbt", a + ".dbt", true);
        }

        /// <summary>Carga sismue\autos.dbf como el botón CARGAR Vehículos.</summary>
        private static string Cargar(SqlCeConnection cn, string duplicados)
        {
            string res = null;
            // Calls the loader directly with the Sismue folder, 0 and the duplicates answer ("N"
            // rejects, "S" rewrites). It returns the loader's summary string.
            new Dialogos().Durante(() => res = new ClCargaAuto().cargaAUTO(cn, Envios.Sismue, 0, duplicados));
            return res;
        }

        /// <summary>Los vehículos de la base, una línea cada uno.</summary>
        private static string[] Vehiculos(SqlCeConnection cn)
        {
            // Joins every catalog so each row carries org, dep, rep, brand, use and locality codes
            // instead of internal ids. Rows from two bases can then be compared; they are ordered
            // by poseedor repartición.
            return Envios.Tabla(cn, "SELECT r1.ORG, r1.DEP, r1.REP, a.NUME, a.AUTO, a.TIPOMOVI, a.MOD, m.COD, a.CODUSO, l.LOC, a.NRO_INT, a.LET, "
                + "a.NUMERO, a.PAT_NUEVA, a.NRO_MOTOR, a.NRO_CHASIS, r2.REP, a.TITULAR, a.FAC_ESTIMA, a.PREUNI, a.OBSERVA, a.FEMOVIM, a.FEBAJA, a.DESTINO "
                + "FROM AUTOS a INNER JOIN REPARTICION r1 ON a.idREPAPOSE = r1.idREPARTICION INNER JOIN REPARTICION r2 ON a.idREPATITU = r2.idREPARTICION "
                + "INNER JOIN MARCAS m ON a.idMARCA = m.idMARCA INNER JOIN LOCALIDAD l ON a.idLOCALIDAD = l.idLOCALIDAD ORDER BY r1.REP")
                .Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }
    }

    /// <summary>
    /// Contesta los diálogos que el programa abre mientras corre una acción: anota los MessageBox,
    /// elige en FrmSelRepEnvio el predicado Donde (null = Cancelar), en el selector de carpetas
    /// Carpeta y en el de archivos Archivo (null = Cancelar), y guarda la tabla que recibe el visor
    /// de listados.
    /// </summary>
    internal class Dialogos
    {
        /// <summary>
        /// Text of each message box answered, as caption: message.
        /// </summary>
        public readonly List<string> Avisos = new List<string>();
        /// <summary>
        /// A null Donde or Archivo makes the matching dialog cancel; a null Carpeta cancels the
        /// folder chooser.
        /// </summary>
        public string Donde, Carpeta, Archivo;
        public DataTable Listado;

        public void Durante(Action accion)
        {
            // A Windows Forms timer ticks on the UI thread whenever a message loop runs, including
            // the loop of a modal dialog. It polls every 50 ms while the action blocks.
            Timer contestador = new Timer { Interval = 50 };
            contestador.Tick += delegate { Contestar(); };
            contestador.Start();
            // The timer is stopped and disposed even if the action throws, so it cannot answer
            // dialogs from a later action.
            try { accion(); }
            finally { contestador.Stop(); contestador.Dispose(); }
        }

        /// <summary>El campo privado de nombre dado, en la clase del objeto o en sus bases.</summary>
        private static FieldInfo Campo(object o, string nombre)
        {
            // Walks up the base types because the private field may be declared on a parent class.
            Type t = o.GetType();
            while (t.GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
            return t.GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        private void Contestar()
        {
            // The list is copied because closing a form changes Application.OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only the first FrmPrintView's private table is kept, and it is read even while
                // the form is hidden.
                if (f is FrmPrintView && Listado == null) Listado = Campo(f, "lst").GetValue(f) as DataTable;
                FrmSelRepEnvio sel = f as FrmSelRepEnvio;
                if (!f.Visible) continue;
                if (sel != null)
                {
                    // With no predicate the selector is closed as a cancel with an empty
                    // predicate.
                    sel.IsDonde = Donde ?? "";
                    sel.IsExit = Donde == null;
                    sel.Close();
                    // Only one dialog is answered per tick; any dialog opened next is handled on a
                    // later tick.
                    return;
                }
                switch (f.GetType().Name)
                {
                    // The framework's message box and file dialog forms are not public, so they
                    // are matched by type name.
                    case "MessageBoxForm":
                        Avisos.Add(f.Text + ": " + Campo(f, "msgbox_text").GetValue(f));
                        // Every message box is answered Yes, which also accepts yes/no
                        // confirmations.
                        f.DialogResult = DialogResult.Yes;
                        return;
                    case "DialogForm":
                        object dlg = Campo(f, "owner").GetValue(f);
                        if (dlg is FolderBrowserDialog && Carpeta != null)
                        {
                            // The chosen path is written into the dialog's private field before it
                            // closes with OK.
                            Campo(dlg, "selectedPath").SetValue(dlg, Carpeta);
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (dlg is OpenFileDialog && Archivo != null)
                        {
                            ((ComboBox)Campo(dlg, "fileNameComboBox").GetValue(dlg)).Text = Archivo;
                            // Runs the dialog's own open-button handler, so it processes the typed
                            // file name and closes as if clicked.
                            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(dlg, new object[] { null, EventArgs.Empty });
                        }
                        else f.DialogResult = DialogResult.Cancel;
                        // One dialog handled; stop scanning until the next tick.
                        return;
                }
            }
        }
    }
}
