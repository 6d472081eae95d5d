/*
 * Drives the property-menu screens through Pantalla against a freshly seeded database, and checks
 * what each action leaves in the INMUEBLES table, in the report viewer or in the exported files.
 * Preparar seeds catalog code 1 in every lookup table and a second organism. Inmueble adds one
 * valid property that the test then alters field by field, so codes such as 9 or 7 stand for
 * unknown values. Dialogos runs on a WinForms timer while a screen is busy and answers its modal
 * prompts, so each action can run without a person. Marcas and Fila read back the mark column and
 * single rows for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace WFInventario.Tests
{
    /// <summary>Menú Inmuebles: migración, codificación por grupo, envío, consulta de envío y listados.</summary>
    public class InmueblesTests : IDisposable
    {
        /// <summary>
        /// Reflection flags for reading and writing private instance fields of WinForms, Mono
        /// dialog and report-viewer objects.
        /// </summary>
        private const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Dbf.Plantillas plantillas = new Dbf.Plantillas();

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so the templates
        /// object lives for exactly one test.
        /// </summary>
        public void Dispose() { plantillas.Dispose(); }

        /// <summary>
        /// Contesta los diálogos de archivo y de carpeta con la ruta dada, el pedido de un número
        /// con Numero (null es cancelarlo), y cierra el visor de reportes anotando el reporte y
        /// sus filas.
        /// </summary>
        private sealed class Dialogos : IDisposable
        {
            /// <summary>
            /// A System.Windows.Forms.Timer ticks on the UI thread only while a message loop runs,
            /// which is the case while a modal dialog or viewer is shown.
            /// </summary>
            private readonly Timer timer = new Timer();
            /// <summary>
            /// Report file names in the order the viewer opened them; the test asserts the whole
            /// sequence.
            /// </summary>
            public readonly List<string> Reportes = new List<string>();
            /// <summary>
            /// The DataTable bound to each viewer, kept at the same index as its entry in Reportes.
            /// </summary>
            public readonly List<DataTable> Filas = new List<DataTable>();
            /// <summary>
            /// Text typed into the number prompt; null cancels it, and a non-numeric value such as
            /// "uno" is passed through unchanged.
            /// </summary>
            public string Numero;

            public Dialogos(string ruta)
            {
                // Every 50 ms the open forms are scanned; at most one form is answered per tick.
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        // The viewer is checked first, and its private fields are read before
                        // Close, while the form still holds them.
                        if (f is FrmPrintViewIn)
                        {
                            Reportes.Add(Path.GetFileName((string)typeof(FrmPrintViewIn).GetField("rptact", Privado).GetValue(f)));
                            Filas.Add((DataTable)typeof(FrmPrintViewIn).GetField("lst", Privado).GetValue(f));
                            f.Close();
                            // Each branch returns at once: closing or answering a form changes
                            // Application.OpenForms, and the foreach would fail if it went on
                            // enumerating.
                            return;
                        }
                        // Only a form of exactly type Form, never a subclass, counts as the number
                        // prompt; Single throws if it has no TextBox or more than one.
                        if (f.GetType() == typeof(Form))
                        {
                            f.Controls.OfType<TextBox>().Single().Text = Numero;
                            f.DialogResult = Numero == null ? DialogResult.Cancel : DialogResult.OK;
                            return;
                        }
                        // Mono's file and folder dialogs are forms whose private owner field
                        // points back to the dialog object; forms without that field are skipped.
                        FieldInfo duenio = f.GetType().GetField("owner", Privado);
                        object dlg = duenio == null ? null : duenio.GetValue(f);
                        // For a folder dialog, the chosen path is written straight into its
                        // private field before the form is closed with OK.
                        if (dlg is FolderBrowserDialog) typeof(FolderBrowserDialog).GetField("selectedPath", Privado).SetValue(dlg, ruta);
                        else if (dlg is FileDialog)
                        {
                            // Como el botón Abrir: sin esto, cerrar el diálogo de Mono es cancelarlo.
                            ((FileDialog)dlg).FileName = ruta;
                            typeof(FileDialog).GetField("disable_form_closed_event", Privado).SetValue(dlg, true);
                        }
                        else continue;
                        // Setting DialogResult on a modal form ends its loop, and the dialog
                        // returns OK to the code under test.
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Stopping the timer matters: a timer left running would answer dialogs in later
                // tests with this instance's path.
                timer.Dispose();
            }
        }

        private static void Ejecutar(SqlCeConnection cn, string sql)
        {
            new SqlCeCommand(sql, cn).ExecuteNonQuery();
        }

        /// <summary>
        /// A new database comes first, so each test starts without rows left by another.
        /// </summary>
        private static SqlCeConnection Preparar()
        {
            Bases.Nuevas();
            SqlCeConnection cn = Bases.Abrir(Bases.ConStr);
            // Only code 1 exists in each lookup table, and organisms 1 and 2 both exist, so
            // department 5 / district 1 / locality 1 is the single valid location.
            foreach (string sql in new[] {
                "INSERT INTO ORGANISMO (ORG, NOMBRE) VALUES (1, 'MINISTERIO DE EDUCACION')",
                "INSERT INTO ORGANISMO (ORG, NOMBRE) VALUES (2, 'MINISTERIO DE SALUD')",
                "INSERT INTO DEPARTAMENTO (DPTO, NOMBRE) VALUES (5, 'GUAYMALLEN')",
                "INSERT INTO DISTRITO (DPTO, DIS, NOMBRE, idDISTRITO) VALUES (5, 1, 'VILLA NUEVA', 1)",
                "INSERT INTO LOCALIDAD (DPTO, DIS, LOC, NOMBRE, idLOCALIDAD, idDISTRITO) VALUES (5, 1, 1, 'VILLA NUEVA', 1, 1)",
                "INSERT INTO GRUPO (GRUPO_INMU, DESCRIPCION) VALUES (1, 'EDIFICIOS')",
                "INSERT INTO SUBGRUPO (SUB_GRUPO, DESCRIPCION) VALUES (1, 'ESCUELAS')",
                "INSERT INTO MODO_ALTA (MOD_ALTA, DESCRIPCION) VALUES (1, 'COMPRA')",
                "INSERT INTO NATURALEZA (NAT_JURI, DESCRIPCION) VALUES (1, 'DOMINIO PUBLICO')",
                "INSERT INTO RESPALDO_LEGAL (RESP_LEG, DESCRIPCION) VALUES (1, 'ESCRITURA')",
                "INSERT INTO PLANTA (PLANTA, DESCRIPCION) VALUES (1, 'PLANTA BAJA')" })
                Ejecutar(cn, sql);
            return cn;
        }

        /// <summary>Un inmueble bueno de Guaymallén, Villa Nueva, del organismo 1; cambios "COLUMNA=valor SQL".</summary>
        private static void Inmueble(SqlCeConnection cn, int id, params string[] cambios)
        {
            // Values are SQL literals, which is why strings carry their own quotes. For id 3 the
            // parcels become NROPARPROV 103, PLAMENPROV 203, NROPARMUNI 303 and PLAMUNI 403, so
            // every row's numbers differ.
            var v = new Dictionary<string, string> {
                { "idNROREG", id.ToString() }, { "FECH_MOVI", "'2010-05-03'" }, { "MARCA", "0" }, { "POSEEDOR", "1" },
                { "DPT", "5" }, { "DIST", "1" }, { "CIU", "1" }, { "DISTRITO", "''" }, { "CIUDAD", "''" },
                { "NROPARPROV", (100 + id).ToString() }, { "PLAMENPROV", (200 + id).ToString() },
                { "NROPARMUNI", (300 + id).ToString() }, { "PLAMUNI", (400 + id).ToString() }, { "AVAL_OPER", "'A'" },
                { "VAL_TERRENO", "1500.5" }, { "VAL_EDIFICIO", "250000" }, { "VALOR_MEJORA", "12000.75" },
                { "UBIC_PARCE", "'SAN MARTÍN 123'" }, { "FL_BAJA", "''" }, { "PISOS", "''" } };
            // Each change splits at its first '='. "DIST=NULL" replaces a default, and a column
            // not in the defaults, such as "GRUPO=1", is added. Keys are case-sensitive, so a
            // change must use the same capitals as the default to replace it.
            foreach (string c in cambios)
                v[c.Substring(0, c.IndexOf('='))] = c.Substring(c.IndexOf('=') + 1);
            // Keys and Values of a dictionary enumerate in matching order, so each column lines up
            // with its value.
            Ejecutar(cn, "INSERT INTO INMUEBLES (" + string.Join(", ", v.Keys) + ") VALUES (" + string.Join(", ", v.Values) + ")");
        }

        /// <summary>
        /// PISOS holds the mark: VI, ER or empty. The result reads as "id:mark" joined by commas in
        /// id order, e.g. "1:VI,2:,3:ER".
        /// </summary>
        private static string Marcas(SqlCeConnection cn)
        {
            DataTable dt = new DataTable();
            new SqlCeDataAdapter("SELECT idnroreg, pisos FROM INMUEBLES ORDER BY idnroreg", cn).Fill(dt);
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
        }

        private static DataRow Fila(SqlCeConnection cn, int id)
        {
            // Goes through the business layer rather than plain SQL, so the columns the tests read
            // include descriptions it joins in. Rows[0] throws if the id is missing.
            return new WFInventario.Logica.InmueblesBL().ObtenerUno(cn, "", id.ToString()).Rows[0];
        }

        // ---- Migración, codificación, consulta y listados ------------------------------------

        [Fact]
        public void MigrarMovimDbfGrabaCadaCampoComoVIYAlRepetirlaReemplazaLoMigrado()
        {
            // The legacy movim.dbf gets three records. Record 2 has organism 9 and a baja with its
            // reason. Record 3 has an empty district code but a district name, plus an empty city
            // code.
            string legado = Dbf.Temporal();
            Dbf.Escribir(Path.Combine(legado, "movim.dbf"), new[] { "NROREG,N,6", "FEC_MOVI,D,8", "POSEEDOR,C,5", "DPT,C,5", "DIST,C,5", "DISTRITO,C,20",
                "CIU,C,5", "GRUPO,C,3", "NROPARPROV,C,8", "PLAMENPROV,C,8", "NROPARMUNI,C,8", "PLAMUNI,C,8", "AVAL_OPER,C,1", "VAL_TERR,N,19,2",
                "VAL_EDIF,N,19,2", "VAL_MEJORA,N,19,2", "UBIC_PARCE,C,50", "OBSERVA,C,60", "BAJA,C,2", "MOTIV_BAJA,C,30" },
                new[] { "1", "20100523", "1", "5", "1", "", "1", "1", "1234", "55", "77", "88", "A", "1500.50", "250000.00", "12000.75", "SAN MARTÍN 123", "Observación larga", "", "" },
                new[] { "2", "20110607", "9", "5", "1", "", "1", "1", "1", "2", "3", "4", "A", "1.00", "2.00", "0.00", "X", "", "SI", "Demolido" },
                new[] { "3", "20120102", "1", "5", "", "VILLA NUEVA", "", "1", "1", "2", "3", "4", "O", "1.00", "2.00", "0.00", "Y", "", "", "" });

            using (SqlCeConnection cn = Preparar())
            using (new Dialogos(legado))
            {
                Pantalla p = new Pantalla(new FrmTraInmuebles(cn, "I"));
                p.Evento("btCargaMue_Click");
                // Three records were read and two counted as errors, yet every one is stored with
                // mark VI, as the next assertion shows.
                Assert.Equal("3|2|1", p.Control<Label>("lbOriginal").Text + "|" + p.Control<Label>("lbErrores").Text + "|" + p.Control<Label>("lbGrabados").Text);
                Assert.Equal("1:VI,2:VI,3:VI", Marcas(cn));

                DataRow f = Fila(cn, 1);
                // The DBF date 20100523 arrives as a DateTime.
                Assert.Equal(new DateTime(2010, 5, 23), f["FECH_MOVI"]);
                Assert.Equal("1|5|1|1|1|1234|55|77|88|A", string.Join("|", f["POSEEDOR"], f["DPT"], f["DIST"], f["CIU"], f["GRUPO"], f["NROPARPROV"], f["PLAMENPROV"], f["NROPARMUNI"], f["PLAMUNI"], f["AVAL_OPER"]));
                // Numeric DBF fields with two decimals come back with their cents intact.
                Assert.Equal(new[] { 1500.50m, 250000m, 12000.75m }, new[] { f["VAL_TERRENO"], f["VAL_EDIFICIO"], f["VALOR_MEJORA"] }.Select(Convert.ToDecimal));
                Assert.Equal("SAN MARTÍN 123|Observación larga|", f["UBIC_PARCE"] + "|" + f["OBSERVACIONES"] + "|" + f["FL_BAJA"]);
                Assert.Equal("SI|Demolido", Fila(cn, 2)["FL_BAJA"] + "|" + Fila(cn, 2)["MOTIVO_BAJA"]);
                DataRow f3 = Fila(cn, 3);
                // An empty district code in the DBF becomes NULL, while the district name is kept
                // in DISTRITO.
                Assert.True(f3["DIST"] is DBNull);
                Assert.Equal("VILLA NUEVA", f3["DISTRITO"]);

                // Reabierta, la pantalla cuenta lo migrado, y cargar de nuevo lo borra antes.
                p = new Pantalla(new FrmTraInmuebles(cn, "I"));
                Assert.Equal("3", p.Control<Label>("lbInmuebles").Text);
                p.Evento("btCargaMue_Click");
                // The confirmation shows the 3 migrated rows. Afterwards the marks list is the
                // same three entries, so the second load replaced them rather than adding more.
                Assert.Contains(p.Avisos, a => a.Contains("tiene 3 registros, ¿los borra"));
                Assert.Equal("1:VI,2:VI,3:VI", Marcas(cn));
            }
        }

        [Fact]
        public void MigrarInmuebleXlsBorraLoAnteriorMenosLoVIYGrabaLasColumnasDeLaPlanilla()
        {
            // The spreadsheet has a header row and two data rows. Its cell types matter: an empty
            // string creates no cell, and every non-string is written as a double.
            string xls = Path.Combine(Dbf.Temporal(), "Inmueble.xls");
            HSSFWorkbook libro = new HSSFWorkbook();
            ISheet hoja = libro.CreateSheet("Inmuebles");
            object[][] filas = {
                new object[] { "poseedor", "departamento", "distrito", "ciudad", "ubiparce", "partprov", "planmens", "partmuni", "destino", "avalterreno", "avaledificio" },
                new object[] { 1, 5, 1, 1, "BELGRANO 45", 111, 222, 333, "OFICINAS", 1000.5, 2000 },
                new object[] { 2, 5, "VILLA NUEVA", "", "ÑANDÚ S/N", 112, 223, 334, "DEPÓSITO", 10, "" } };
            for (int i = 0; i < filas.Length; i++)
            {
                IRow fila = hoja.CreateRow(i);
                for (int j = 0; j < filas[i].Length; j++)
                    if (filas[i][j] is string) { if ((string)filas[i][j] != "") fila.CreateCell(j).SetCellValue((string)filas[i][j]); }
                    else fila.CreateCell(j).SetCellValue(Convert.ToDouble(filas[i][j]));
            }
            using (FileStream fs = new FileStream(xls, FileMode.Create)) libro.Write(fs);

            using (SqlCeConnection cn = Preparar())
            using (new Dialogos(xls))
            {
                // Row 1 is marked VI and row 2 is unmarked; only row 2 should be counted for
                // deletion.
                Inmueble(cn, 1, "PISOS='VI'");
                Inmueble(cn, 2);
                Pantalla p = new Pantalla(new FrmTraInmueblesExel(cn, "I"));
                p.Evento("btCargaInmu_Click");
                // The prompt counts 1 record, the non-VI one. After loading, VI row 1 is kept, and
                // the two spreadsheet rows become ids 2 and 3, with the second marked ER.
                Assert.Contains(p.Avisos, a => a.Contains("tiene 1 registros, ¿los borra"));
                Assert.Equal("2|1|1", p.Control<Label>("lbOriginal").Text + "|" + p.Control<Label>("lbErrores").Text + "|" + p.Control<Label>("lbGrabados").Text);
                Assert.Equal("1:VI,2:,3:ER", Marcas(cn));

                DataRow f = Fila(cn, 2);
                // Spreadsheet partprov, planmens and partmuni fill NROPARPROV, PLAMENPROV and
                // NROPARMUNI. PLAMUNI has no column and reads 0, and AVAL_OPER comes out as A.
                Assert.Equal("1|5|1|1|BELGRANO 45|111|222|333|0|OFICINAS|A", string.Join("|", f["POSEEDOR"], f["DPT"], f["DIST"], f["CIU"], f["UBIC_PARCE"], f["NROPARPROV"], f["PLAMENPROV"], f["NROPARMUNI"], f["PLAMUNI"], f["DESTINO"], f["AVAL_OPER"]));
                Assert.Equal(new[] { 1000.50m, 2000m }, new[] { f["VAL_TERRENO"], f["VAL_EDIFICIO"] }.Select(Convert.ToDecimal));
                // The spreadsheet carries no date, so the movement date is the day of the load.
                Assert.Equal(DateTime.Today, f["FECH_MOVI"]);
                DataRow f3 = Fila(cn, 3);
                // Text in the distrito column goes to DISTRITO and leaves DIST empty. The blank
                // avaledificio cell reads as 0.
                Assert.Equal("2||VILLA NUEVA|ÑANDÚ S/N|DEPÓSITO|0", string.Join("|", f3["POSEEDOR"], f3["DIST"], f3["DISTRITO"], f3["UBIC_PARCE"], f3["DESTINO"], Convert.ToDecimal(f3["VAL_EDIFICIO"]).ToString("0.##")));
            }
        }

        [Fact]
        public void LaFichaDelBienSePideDesdeElMenuPorSuNumero()
        {
            using (SqlCeConnection cn = Preparar())
            using (Dialogos visor = new Dialogos(""))
            {
                // Property 1 gets a second holder (organism 2) and group 1, so the card can show
                // both organism names and the group description.
                Inmueble(cn, 1, "TITULAR_2=2", "GRUPO=1");
                Inmueble(cn, 2, "POSEEDOR=2");
                // A cancelled prompt and a non-numeric answer must both end without opening the
                // listing screen.
                foreach (string nada in new[] { null, "uno" })
                {
                    visor.Numero = nada;
                    Envios.Menu(cn, "Inmuebles", "Ficha digital del Bien");
                    Assert.Empty(Application.OpenForms.OfType<FrmListar>());
                }
                visor.Numero = "1";
                Envios.Menu(cn, "Inmuebles", "Ficha digital del Bien");
                Pantalla p = new Pantalla(Application.OpenForms.OfType<FrmListar>().Single());
                p.Control<RadioButton>("rbImpresora").Checked = true;
                p.Evento("btAceptar_Click");
                // Choosing the printer and accepting opens the viewer once with the complete form
                // report, and the viewer holds exactly one row for property 1.
                Assert.Equal(new[] { "Rp_InmueFormuCom.rdlc" }, visor.Reportes);
                DataRow f = visor.Filas[0].Rows.Cast<DataRow>().Single();
                Assert.Equal("1|MINISTERIO DE EDUCACION|MINISTERIO DE SALUD|GUAYMALLEN|EDIFICIOS",
                    string.Join("|", f["idnroreg"], f["POSEE_DESCRI"], f["TITULAR_DESCRI"], f["dpt_nom"], f["GR_DESCRI"]));
            }
        }

        private static Pantalla Enviar(SqlCeConnection cn, string org, string destino, string que = "rbTodos")
        {
            // Sending needs the Actualiza user type; finally puts Administra back even when the
            // screen throws.
            Bases.Configurar("TipoUsuario", "Actualiza");
            try
            {
                // The dialog helper picks the destination folder. Its timer is disposed before
                // returning, but the screen stays usable for the caller's checks of Avisos.
                using (new Dialogos(destino))
                {
                    Pantalla p = new Pantalla(new FrmSelOrgaEnvio(cn));
                    p.Control<RadioButton>(que).Checked = true;
                    p.Texto("tbOrga", org);
                    p.Evento("btSele_Click");
                    return p;
                }
            }
            finally
            {
                Bases.Configurar("TipoUsuario", "Administra");
            }
        }

        [Fact]
        public void ConsultaDeEnvioDevuelveCadaCampoYFiltraPorPoseedorYNumeros()
        {
            string destino = Dbf.Temporal();
            using (SqlCeConnection cn = Preparar())
            {
                Inmueble(cn, 1);
                // Row 2 has a null district with text, an ER mark and a zero improvement. Row 3 is
                // a baja with a different valuation, a later date, a tiny land value and no city.
                // Together they exercise every field of the export.
                Inmueble(cn, 2, "DIST=NULL", "DISTRITO='VILLA NUEVA'", "PISOS='ER'", "MARCA=3", "VALOR_MEJORA=0");
                Inmueble(cn, 3, "FL_BAJA='SI'", "AVAL_OPER='O'", "FECH_MOVI='2015-12-31'", "VAL_TERRENO=0.01", "CIU=NULL");
                Enviar(cn, "1", destino);

                Pantalla p;
                // The consultation screen asks for the package while it is being built, so the
                // file dialog must already be answered before the constructor runs.
                using (new Dialogos(Path.Combine(destino, "Envioinmue1.arj")))
                    p = new Pantalla(new FrmConEnvioInmueble(cn));
                DataTable dt = (DataTable)p.Control<DataGridView>("DG_Inmuebles").DataSource;
                Assert.Equal(3, dt.Rows.Count);
                foreach (DataRow e in dt.Rows)
                {
                    DataRow o = Fila(cn, Convert.ToInt32(e["nroreg"]));
                    // Each number is compared as text with two decimals, with NULL read as 0; for
                    // example a NULL CIU and an exported 0 both give "0.00".
                    Func<object, string> n = x => (x is DBNull ? 0m : Convert.ToDecimal(x)).ToString("0.00");
                    Assert.Equal(
                        string.Join("|", new[] { "POSEEDOR", "DPT", "DIST", "CIU", "NROPARPROV", "PLAMENPROV", "NROPARMUNI", "PLAMUNI", "VAL_TERRENO", "VAL_EDIFICIO", "VALOR_MEJORA", "MARCA" }.Select(c => n(o[c])))
                            + "|" + o["AVAL_OPER"] + "|" + o["FL_BAJA"] + "|" + o["PISOS"] + "|" + Convert.ToDateTime(o["FECH_MOVI"]).ToString("yyyyMMdd"),
                        string.Join("|", new[] { "poseedor", "dpt", "dist", "ciu", "nroparprov", "plamenprov", "nroparmuni", "plamuni", "val_terr", "val_edif", "val_mejora", "marca" }.Select(c => n(e[c])))
                            + "|" + e["aval_oper"].ToString().Trim() + "|" + e["baja"].ToString().Trim() + "|" + e["pisos"].ToString().Trim() + "|" + Convert.ToDateTime(e["fec_movi"]).ToString("yyyyMMdd"));
                }

                p.Texto("tbPosee", "1");
                p.Texto("tbNumero", "3");
                // The range is given backwards, 3 to 2, and still selects ids 2 and 3 of organism
                // 1.
                p.Texto("tbNumero_hasta", "2");
                p.Evento("btBuscar_Click");
                dt = (DataTable)p.Control<DataGridView>("DG_Inmuebles").DataSource;
                Assert.Equal("2,3", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["nroreg"])));
                Assert.Equal("Seleccionados: 2", p.Control<Label>("lbSeleccion").Text);
                // Las partidas se comparan como números: de 99 a 102 son la 101 y la 102.
                p.Control<RadioButton>("rbPartProv").Checked = true;
                // NROPARPROV is 100 + id, so the parcels are 101, 102 and 103. As text "99" would
                // sort after "102"; the match of ids 1 and 2 shows numeric comparison.
                p.Texto("tbNumero", "99");
                p.Texto("tbNumero_hasta", "102");
                p.Evento("btBuscar_Click");
                dt = (DataTable)p.Control<DataGridView>("DG_Inmuebles").DataSource;
                Assert.Equal("1,2", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["nroreg"]).OrderBy(x => x)));
                // Organism 2 holds none of the sent rows, so the search warns instead of filling
                // the grid.
                p.Texto("tbPosee", "2");
                p.Evento("btBuscar_Click");
                Assert.Contains("Atención: No hay registros seleccionados", p.Avisos);
            }
        }

        [Fact]
        public void ListadosAnaliticoCompletoReducidoIndiceResumenYErroresDevuelvenSusFilas()
        {
            using (SqlCeConnection cn = Preparar())
            using (Dialogos visor = new Dialogos(""))
            {
                Inmueble(cn, 1);
                // Row 2 has an unknown district 9 and the ER mark. Row 3 belongs to organism 2 and
                // is a baja. Row 4 belongs to organism 2 with land 100 and building 50.
                Inmueble(cn, 2, "DIST=9", "PISOS='ER'");
                Inmueble(cn, 3, "POSEEDOR=2", "FL_BAJA='SI'");
                Inmueble(cn, 4, "POSEEDOR=2", "VAL_TERRENO=100", "VAL_EDIFICIO=50");
                foreach (string tipo in new[] { "rbAnalitico", "rbCompleto", "rbReducido", "rbIndice", "rbResuMes", "rbErroneos" })
                {
                    // A new listing screen for each report type; after accepting, each one must
                    // hide itself.
                    Pantalla p = new Pantalla(new FrmListar(cn, "", 2));
                    p.Control<RadioButton>("rbImpresora").Checked = true;
                    p.Control<RadioButton>(tipo).Checked = true;
                    p.Evento("btAceptar_Click");
                    Assert.False(p.Form.Visible);
                }
                Assert.Equal(new[] { "Rp_InmueListAnal.rdlc", "Rp_InmueListComp.rdlc", "Rp_InmueListRedu.rdlc", "Rp_InmueListIndice.rdlc", "Rp_InmueListResuMes.rdlc", "Rp_InmueListErrores.rdlc" }, visor.Reportes);
                Func<DataTable, string, string> col = (dt, c) => string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r[c]));
                // The analytic and complete listings return rows in the same order, 2,1,3,4, which
                // is not id order.
                Assert.Equal("2,1,3,4", col(visor.Filas[0], "idnroreg"));
                Assert.Equal("2,1,3,4", col(visor.Filas[1], "idnroreg"));
                Assert.Equal("MINISTERIO DE EDUCACION,MINISTERIO DE EDUCACION,MINISTERIO DE SALUD,MINISTERIO DE SALUD", col(visor.Filas[2], "POSEE_DESCRI"));
                // The index has one row per holder, each labelled "code - name".
                Assert.Equal("1 - MINISTERIO DE EDUCACION,2 - MINISTERIO DE SALUD", col(visor.Filas[3], "POSEE_DESCRI"));
                // The monthly summary has a single row for department 5 with 2 properties. Its
                // sums match rows 1 and 4: land 1500.50 + 100 = 1600.50 and building 250000 + 50 =
                // 250050.00. The ER row 2 and the baja row 3 are left out.
                Assert.Equal("5|GUAYMALLEN|2|1600.50|250050.00", string.Join("|", visor.Filas[4].Rows[0].ItemArray.Select(x => Convert.ToString(x, System.Globalization.CultureInfo.InvariantCulture))));
                DataRow err = visor.Filas[5].Rows.Cast<DataRow>().Single();
                // Only row 2 is listed as an error. Both its district 9 and its city 1 are
                // flagged, because locality 1 exists only under district 1.
                Assert.Equal("2|1 - MINISTERIO DE EDUCACION|5 - GUAYMALLEN|9 - *** ERROR ***|1 - *** ERROR ***", string.Join("|", err["idnroreg"], err["posee_deta"], err["dpto_codi"], err["distri_deta"], err["ciud_deta"]));
            }
        }

        // ---- Reglas de validación ------------------------------------------------------------

        [Fact]
        public void RevisarNuevamenteMarcaERCadaCodigoDesconocidoYDejaLosVI()
        {
            using (SqlCeConnection cn = Preparar())
            {
                // Each entry breaks exactly one rule on an otherwise valid row; "CIU=NULL,
                // CIUDAD='EL BERMEJO'" splits on ", " into two changes.
                string[] errores = { "POSEEDOR=9", "POSEEDOR=NULL", "TITULAR_2=9", "DPT=7", "DIST=9", "DIST=NULL", "CIU=9", "CIU=NULL, CIUDAD='EL BERMEJO'",
                    "MOD_ALTA=9", "NAT_JURI=9", "RESP_LEG=9", "PLANTA=9", "GRUPO=9", "SUBGRUPO=9", "AVAL_OPER='X'", "PLAMUNI=NULL", "NROPARPROV=NULL" };
                // Row 1 starts as ER with every optional code valid, so the review must clear its
                // mark.
                Inmueble(cn, 1, "PISOS='ER'", "MOD_ALTA=1", "NAT_JURI=1", "RESP_LEG=1", "PLANTA=1", "GRUPO=1", "SUBGRUPO=1", "TITULAR_2=2");
                // A null city code with an empty city name is still accepted, unlike the same null
                // with a name in errores.
                Inmueble(cn, 2, "CIU=NULL");
                // A VI row keeps its mark even with an unknown organism.
                Inmueble(cn, 3, "POSEEDOR=9", "PISOS='VI'");
                for (int i = 0; i < errores.Length; i++)
                    Inmueble(cn, 10 + i, errores[i].Split(new[] { ", " }, StringSplitOptions.None));

                Pantalla p = new Pantalla(new FrmCorrigeGrupoInmuErr(cn));
                p.Evento("btRevisar_Click");
                // The expected marks are "1:,2:,3:VI," followed by "10:ER" through "26:ER" for the
                // 17 entries.
                Assert.Equal("1:,2:,3:VI," + string.Join(",", errores.Select((e, i) => (10 + i) + ":ER")), Marcas(cn));
                Assert.Contains(p.Avisos, a => a.Contains("2 registros buenos y " + errores.Length + " registros en error"));
                Assert.False(p.Form.Visible);
            }
        }

        [Fact]
        public void CodificarPorGrupoPoneElCodigoMarcaCOYVuelveARevisar()
        {
            using (SqlCeConnection cn = Preparar())
            {
                // Rows 1, 2 and 4 share the district text VILLA NUEVA and row 3 has DORREGO. Row 2
                // also has a bad organism, and row 4 is VI.
                Inmueble(cn, 1, "DIST=NULL", "DISTRITO='VILLA NUEVA'", "PISOS='ER'");
                Inmueble(cn, 2, "DIST=NULL", "DISTRITO='VILLA NUEVA'", "POSEEDOR=9", "PISOS='ER'");
                Inmueble(cn, 3, "DIST=NULL", "DISTRITO='DORREGO'", "PISOS='ER'");
                Inmueble(cn, 4, "DIST=NULL", "DISTRITO='VILLA NUEVA'", "PISOS='VI'");

                Pantalla p = new Pantalla(new FrmCorrigeGrupoInmuErr(cn));
                p.Texto("tbDpt", "5");
                p.Evento("tbDpt_Leave");
                ComboBox textos = p.Control<ComboBox>("cbTexto");
                // Leaving the department field fills the combo with the distinct district texts
                // for department 5, in alphabetical order.
                Assert.Equal("DORREGO,VILLA NUEVA", string.Join(",", ((DataTable)textos.DataSource).Rows.Cast<DataRow>().Select(r => r["TEXTO"])));
                textos.SelectedIndex = 1;
                // Index 1 picks VILLA NUEVA; the count is 2 because VI row 4 is not offered for
                // coding.
                Assert.Equal("Registros seleccionados para modicar: 2", p.Control<Label>("lbCuenta").Text);
                p.Texto("tbCodigo", "1");
                p.Evento("btAceptar_Click");

                Assert.Contains(p.Avisos, a => a.Contains("fueron MODIFICADOS correctamente"));
                // After coding, the review runs again. Row 1 is now valid and cleared, while row 2
                // stays ER for its organism 9.
                Assert.Equal("1:,2:ER,3:ER,4:VI", Marcas(cn));
                foreach (int id in new[] { 1, 2 })
                    Assert.Equal("1||" + DateTime.Today.ToString("yyyyMMdd"), Fila(cn, id)["DIST"] + "|" + Fila(cn, id)["DISTRITO"] + "|" + Convert.ToDateTime(Fila(cn, id)["FECH_MOVI"]).ToString("yyyyMMdd"));
                Assert.Equal("|DORREGO", Fila(cn, 3)["DIST"] + "|" + Fila(cn, 3)["DISTRITO"]);
                Assert.Equal("|VILLA NUEVA", Fila(cn, 4)["DIST"] + "|" + Fila(cn, 4)["DISTRITO"]);
            }
        }

        [Fact]
        public void EnvioArmaElArjDelOrganismoElegidoSinLosVI()
        {
            string destino = Dbf.Temporal();
            using (SqlCeConnection cn = Preparar())
            {
                Inmueble(cn, 1);
                // Row 2 is ER with no organism, so it belongs to no organism's package.
                Inmueble(cn, 2, "PISOS='ER'", "POSEEDOR=NULL");
                Inmueble(cn, 3, "PISOS='ER'");
                Inmueble(cn, 4, "PISOS='VI'");
                Inmueble(cn, 5, "POSEEDOR=2");
                Inmueble(cn, 6, "VAL_TERRENO=NULL", "VAL_EDIFICIO=NULL", "VALOR_MEJORA=NULL");
                Pantalla p = Enviar(cn, "1", destino, "rbError");
                // Only erroneous rows of organism 1 go: row 3.
                Assert.Contains(p.Avisos, a => a.Contains("Se van a enviar 1 registros") && a.Contains("solo son los erroneos"));
                p = Enviar(cn, "1", destino, "rbBuenos");
                // Only good rows of organism 1 go: rows 1 and 6, since NULL valuations don't
                // exclude a row.
                Assert.Contains(p.Avisos, a => a.Contains("Termino bien, los registros grabados son 2"));
                p = Enviar(cn, "1", destino);
                // The full send of organism 1 is rows 1, 3 and 6. VI row 4, organism 2's row 5 and
                // the orphan row 2 are left out.
                Assert.Contains(p.Avisos, a => a.Contains("Se van a enviar 3 registros"));
                Assert.Contains(p.Avisos, a => a.Contains("Termino bien, los registros grabados son 3"));
                Assert.True(File.Exists(Path.Combine(destino, "Envioinmue1.arj")));
            }
            // The copy table is deleted before unpacking, so the rows read next come only from
            // this package.
            File.Delete(Path.Combine(Dbf.Sismue, "Inmuecopi.dbf"));
            File.Delete(Path.Combine(Dbf.Sismue, "Inmuecopi.fpt"));
            new ClEnviaInmueble(new ProgressBar()).CargaDatosEnvio(null, Path.Combine(destino, "Envioinmue1.arj"), "Envioinmue1.arj", "V");
            // Unpacking the .arj and reading the copy table shows ids 1, 3 and 6, each with
            // organism 1.
            Assert.Equal("1|1;3|1;6|1", Vfp.Filas("SELECT nroreg, poseedor FROM inmuecopi ORDER BY nroreg"));
        }
    }
}
