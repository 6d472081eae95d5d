/*
 * Exercises every catalog maintenance screen through Pantalla: each test builds a fresh database
 * with Nueva, adds, edits, filters and deletes rows by raising the screens' handlers by name, then
 * reads the table back with Filas. Cargar fills text boxes between two events, Clic raises a grid
 * cell handler, and Renglones and Contiene check the grid and the messages shown. The later tests
 * check the shared rules: rows in use are not deleted, duplicate keys and empty required fields
 * are refused, the Consulta user type only views, and listings produce a PDF.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace WFInventario.Tests
{
    /// <summary>Menú Tablas: las pantallas de los catálogos (alta, baja, modificación y listado).</summary>
    public class TablasTests
    {
        /// <summary>
        /// Each call starts from new databases with the Administra user type, so the add, edit and
        /// delete controls are shown whatever a previous test left configured.
        /// </summary>
        private static SqlCeConnection Nueva(params string[] sentencias)
        {
            Bases.Nuevas();
            Bases.Configurar("TipoUsuario", "Administra");
            SqlCeConnection cn = Bases.Abrir(Bases.ConStr);
            // Seed statements run in the order given, so a parent row such as a department must
            // come before the district that refers to it.
            foreach (string s in sentencias)
                new SqlCeCommand(s, cn).ExecuteNonQuery();
            return cn;
        }

        /// <summary>Las filas de la consulta, como "a,b;c,d".</summary>
        private static string Filas(SqlCeConnection cn, string sql)
        {
            // Convert.ToString turns DBNull into "" and formats numbers with the current culture.
            // A two-row result of two columns reads "1,SALUD;2,EDUCACION", and an empty result is
            // "".
            List<string> filas = new List<string>();
            using (SqlCeDataReader r = new SqlCeCommand(sql, cn).ExecuteReader())
                while (r.Read())
                {
                    string[] campos = new string[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++)
                        campos[i] = Convert.ToString(r[i]);
                    filas.Add(string.Join(",", campos));
                }
            return string.Join(";", filas);
        }

        /// <summary>Pulsa un botón, completa los campos (nombre, valor, …) y pulsa otro.</summary>
        private static void Cargar(Pantalla p, string abrir, string guardar, params string[] campos)
        {
            // Either event may be null to skip it, so the helper also serves for filling fields
            // before a search, or only raising a handler.
            if (abrir != null)
                p.Evento(abrir);
            // Fields come as name/value pairs; an odd count makes campos[i + 1] go out of range.
            for (int i = 0; i < campos.Length; i += 2)
                p.Texto(campos[i], campos[i + 1]);
            if (guardar != null)
                p.Evento(guardar);
        }

        private static void Clic(Pantalla p, string grilla, string columna, int fila, string evento = null)
        {
            // By default the handler is the grid name plus "_CellContentClick". The inciso and
            // partida grids pass DG_ClaPresu_CellContentClick because their handler has a
            // different name.
            p.Celda(grilla, columna, fila, evento ?? grilla + "_CellContentClick");
        }

        private static int Renglones(Pantalla p, string grilla)
        {
            // Counts the rows now bound to the grid, after any filter the screen applied.
            return p.Control<DataGridView>(grilla).Rows.Count;
        }

        private static void Contiene(Pantalla p, string texto)
        {
            // Matches any message shown so far that contains the text, not only the last one.
            Assert.Contains(p.Avisos, a => a.Contains(texto));
        }

        // ---- Un ABM por pantalla ----

        [Fact]
        public void OrganismosAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva())
            {
                Pantalla p = new Pantalla(new FrmAcOrganismo(cn));
                // Each add presses the add button again, so the data fields start empty for the
                // second organism.
                Cargar(p, "btAgregarOrga_Click", "btActualiza_Click", "tbOrganismo", "1", "tbNombre", "SALUD");
                Cargar(p, "btAgregarOrga_Click", "btActualiza_Click", "tbOrganismo", "2", "tbNombre", "EDUCACION");
                // The name filter matches part of a name: "EDU" keeps only EDUCACION.
                Cargar(p, null, "btVerOrga_Click", "tbOrgaNomb", "EDU");
                Assert.Equal(1, Renglones(p, "DG_ActOrga"));
                // An empty filter lists both rows again, so row indices 0 and 1 are the two
                // organisms.
                Cargar(p, null, "btVerOrga_Click", "tbOrgaNomb", "");
                Clic(p, "DG_ActOrga", "Editar_Org", 0);
                Cargar(p, null, "btActualiza_Click", "tbNombre", "SALUD PUBLICA");
                Clic(p, "DG_ActOrga", "Eliminar_Org", 1);
                // The final table shows that row 0 was organism 1, renamed, and row 1, organism 2,
                // was deleted.
                Assert.Equal("1,SALUD PUBLICA", Filas(cn, "SELECT org, nombre FROM organismo"));
            }
        }

        [Fact]
        public void IncisosAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva())
            {
                Pantalla p = new Pantalla(new FrmAcInciso(cn));
                Cargar(p, "btAgregarPresu_Click", "btActualiza_Click", "tbIncDat", "1", "tbTituDat", "PERSONAL", "tbDetaDat", "SUELDOS");
                // An empty detail is accepted for incisos, unlike the title.
                Cargar(p, "btAgregarPresu_Click", "btActualiza_Click", "tbIncDat", "2", "tbTituDat", "BIENES", "tbDetaDat", "");
                Cargar(p, null, "btClaPresu_Click", "tbTitulo", "BIEN");
                Assert.Equal(1, Renglones(p, "DG_Inciso"));
                Cargar(p, null, "btClaPresu_Click", "tbTitulo", "");
                Clic(p, "DG_Inciso", "Editar_Inc", 0, "DG_ClaPresu_CellContentClick");
                Cargar(p, null, "btActualiza_Click", "tbTituDat", "GASTOS EN PERSONAL");
                Clic(p, "DG_Inciso", "Eliminar_Inc", 1, "DG_ClaPresu_CellContentClick");
                Assert.Equal("1,GASTOS EN PERSONAL,SUELDOS", Filas(cn, "SELECT inciso, titulo, detalle FROM inciso"));
            }
        }

        [Fact]
        public void PartidasPrincipalesAltaCambioBajaYBusqueda()
        {
            // Inciso 2 exists when the screen opens; inciso 1 is inserted afterwards.
            using (SqlCeConnection cn = Nueva("INSERT INTO inciso (inciso, titulo) VALUES (2, 'BIENES')"))
            {
                Pantalla p = new Pantalla(new FrmAcPPrincipal(cn));
                // An inciso added in its editor after the form opened is listed in the data combo only.
                new SqlCeCommand("INSERT INTO inciso (inciso, titulo) VALUES (1, 'PERSONAL')", cn).ExecuteNonQuery();
                p.Evento("btAgregarPresu_Click");
                // Index 1 yielding "2" shows the data combo lists inciso 1 first and then 2, so it
                // was reloaded when adding.
                p.Control<ComboBox>("cbIncDat").SelectedIndex = 1;
                Assert.Equal("2", p.Control<TextBox>("tbIncDat").Text);
                // Cancelling discards that trial before the real adds.
                p.Evento("btnCancelDat_Click");
                foreach (string[] pp in new[] { new[] { "1", "PRODUCTOS" }, new[] { "2", "TEXTILES" } })
                {
                    // Leaving the inciso field validates it before the partida fields are filled.
                    Cargar(p, "btAgregarPresu_Click", "tbIncDat_Leave", "tbIncDat", "2");
                    Cargar(p, null, "btActualiza_Click", "tbPriDat", pp[0], "tbTituDat", pp[1], "tbDetaDat", "");
                }
                // Filtering by partida 2 leaves one grid row.
                Cargar(p, null, "btClaPresu_Click", "tbPriPri", "2");
                Assert.Equal(1, Renglones(p, "DG_Principal"));
                Cargar(p, null, "btClaPresu_Click", "tbPriPri", "");
                Clic(p, "DG_Principal", "Editar_Pri", 0, "DG_ClaPresu_CellContentClick");
                Cargar(p, null, "btActualiza_Click", "tbTituDat", "ALIMENTOS");
                Clic(p, "DG_Principal", "Eliminar_Pri", 1, "DG_ClaPresu_CellContentClick");
                // The surviving partida is 1 under inciso 2, renamed, with idparpri 1.
                Assert.Equal("2,1,ALIMENTOS,1", Filas(cn, "SELECT inciso, parpri, titulo, idparpri FROM parpri"));
            }
        }

        [Fact]
        public void CuentasAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva())
            {
                Pantalla p = new Pantalla(new FrmAcCuenta(cn));
                Cargar(p, "btAgregarCta_Click", "btActualiza_Click", "tbCuenta", "10", "tbDetalle", "MUEBLES");
                Cargar(p, "btAgregarCta_Click", "btActualiza_Click", "tbCuenta", "20", "tbDetalle", "MAQUINAS");
                Cargar(p, null, "btVerCta_Click", "tbCtaNomb", "MAQ");
                Assert.Equal(1, Renglones(p, "DG_ActCta"));
                Cargar(p, null, "btVerCta_Click", "tbCtaNomb", "");
                Clic(p, "DG_ActCta", "Editar_Cta", 0);
                Cargar(p, null, "btActualiza_Click", "tbDetalle", "MUEBLES Y UTILES");
                Clic(p, "DG_ActCta", "Eliminar_Cta", 1);
                Assert.Equal("10,MUEBLES Y UTILES", Filas(cn, "SELECT cuenta, detalle FROM cuenta"));
            }
        }

        /// <summary>
        /// The department and then the district field are left in turn before the locality fields
        /// are filled and saved.
        /// </summary>
        private static void AltaLocalidad(Pantalla p, string loc, string nombre)
        {
            Cargar(p, "btAgregarUG_Click", "tbDptoDat_Leave", "tbDptoDat", "1");
            Cargar(p, null, "tbDisDat_Leave", "tbDisDat", "1");
            Cargar(p, null, "btActualiza_Click", "tbLocDat", loc, "tbNombreDat", nombre);
        }

        [Fact]
        public void LocalidadesAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva("INSERT INTO departamento (dpto, nombre) VALUES (1, 'CAPITAL')",
                "INSERT INTO distrito (dpto, dis, nombre, iddistrito) VALUES (1, 1, 'CIUDAD', 7)"))
            {
                Pantalla p = new Pantalla(new FrmAcUbiGeo(cn));
                AltaLocalidad(p, "1", "CENTRO");
                AltaLocalidad(p, "2", "SUR");
                // "SU" matches only SUR.
                Cargar(p, null, "btVerUbigeo_Click", "tbNombre", "SU");
                Assert.Equal(1, Renglones(p, "DG_UbiGeo"));
                Cargar(p, null, "btVerUbigeo_Click", "tbNombre", "");
                Clic(p, "DG_UbiGeo", "Editar_Loc", 0);
                Cargar(p, null, "btActualiza_Click", "tbNombreDat", "MICROCENTRO");
                Clic(p, "DG_UbiGeo", "Eliminar_Loc", 1);
                // The locality stores the district's own iddistrito 7, taken from the seeded row,
                // not the district code 1.
                Assert.Equal("1,1,1,MICROCENTRO,1,7", Filas(cn, "SELECT dpto, dis, loc, nombre, idlocalidad, iddistrito FROM localidad"));
                // El distrito elegido en la lista, sin escribir su código, queda en la localidad nueva.
                p = new Pantalla(new FrmAcUbiGeo(cn));
                Cargar(p, "btAgregarUG_Click", "tbDptoDat_Leave", "tbDptoDat", "1");
                ComboBox distritos = p.Control<ComboBox>("cbDisDat");
                // Going to -1 first makes choosing index 0 a real change, so the selection handler
                // runs even if the combo already showed the first district.
                distritos.SelectedIndex = -1;
                distritos.SelectedIndex = 0;
                Cargar(p, null, "btActualiza_Click", "tbLocDat", "3", "tbNombreDat", "OESTE");
                // The district came only from the combo, and the new locality still gets district
                // 1 and iddistrito 7.
                Assert.Equal("1,3,7", Filas(cn, "SELECT dis, loc, iddistrito FROM localidad WHERE loc = 3"));
            }
        }

        [Fact]
        public void DepartamentosAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva())
            {
                Pantalla p = new Pantalla(new FrmAcDepartamento(cn));
                Cargar(p, "btAgregarDpto_Click", "btActualiza_Click", "tbDptoDat", "1", "tbNombreDat", "CAPITAL");
                Cargar(p, "btAgregarDpto_Click", "btActualiza_Click", "tbDptoDat", "2", "tbNombreDat", "GODOY CRUZ");
                // "GODOY" matches only GODOY CRUZ.
                Cargar(p, null, "btVerDpto_Click", "tbNombre", "GODOY");
                Assert.Equal(1, Renglones(p, "DG_Dpto"));
                Cargar(p, null, "btVerDpto_Click", "tbNombre", "");
                Clic(p, "DG_Dpto", "Editar_Dpto", 0);
                Cargar(p, null, "btActualiza_Click", "tbNombreDat", "CIUDAD");
                Clic(p, "DG_Dpto", "Eliminar_Dpto", 1);
                // Row 0 was department 1, renamed; department 2 was deleted.
                Assert.Equal("1,CIUDAD", Filas(cn, "SELECT dpto, nombre FROM departamento"));
            }
        }

        /// <summary>
        /// Index 0 of the department combo is the one seeded department, LAVALLE.
        /// </summary>
        private static void AltaDistrito(Pantalla p, string dis, string nombre)
        {
            p.Evento("btAgregarDis_Click");
            p.Control<ComboBox>("cbDptoDat").SelectedIndex = 0;
            Cargar(p, null, "btActualiza_Click", "tbDisDat", dis, "tbNombreDat", nombre);
        }

        [Fact]
        public void DistritosAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva("INSERT INTO departamento (dpto, nombre) VALUES (4, 'LAVALLE')"))
            {
                Pantalla p = new Pantalla(new FrmAcDistrito(cn));
                AltaDistrito(p, "1", "COSTA");
                AltaDistrito(p, "2", "JOCOLI");
                // The district filter takes a code: 2 leaves one row.
                Cargar(p, null, "btVerDis_Click", "tbDisPri", "2");
                Assert.Equal(1, Renglones(p, "DG_Distri"));
                Cargar(p, null, "btVerDis_Click", "tbDisPri", "");
                Clic(p, "DG_Distri", "Editar_Dis", 0);
                Cargar(p, null, "btActualiza_Click", "tbNombreDat", "COSTA DE ARAUJO");
                Clic(p, "DG_Distri", "Eliminar_Dis", 1);
                // The remaining district keeps department 4, code 1 and iddistrito 1 after its
                // rename.
                Assert.Equal("4,1,COSTA DE ARAUJO,1", Filas(cn, "SELECT dpto, dis, nombre, iddistrito FROM distrito"));
            }
        }

        /// <summary>
        /// Every brand is added with group A1 and the index typed as "1,25".
        /// </summary>
        private static void AltaMarca(Pantalla p, string cod, string marca, string modelo)
        {
            Cargar(p, "btAgregarMarcas_Click", "btActualiza_Click",
                "tbCodigo", cod, "tbMarca", marca, "tbModelo", modelo, "tbGrupo", "A1", "tbIndDev", "1,25");
        }

        [Fact]
        public void MarcasAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva())
            {
                Pantalla p = new Pantalla(new FrmAcMarcas(cn));
                AltaMarca(p, "F01", "FORD", "FALCON");
                AltaMarca(p, "R01", "RENAULT", "12");
                // "REN" matches only RENAULT.
                Cargar(p, null, "btVerMarcas_Click", "tbMarcaPri", "REN");
                Assert.Equal(1, Renglones(p, "DG_ActMarcas"));
                Cargar(p, null, "btVerMarcas_Click", "tbMarcaPri", "");
                Clic(p, "DG_ActMarcas", "Editar_Ma", 0);
                // Al modificar, el código no se cambia: es el de la fila que se modifica.
                Assert.False(p.Control<TextBox>("tbCodigo").Enabled);
                Cargar(p, null, "btActualiza_Click", "tbModelo", "RANCHERO");
                Clic(p, "DG_ActMarcas", "Eliminar_Ma", 1);
                // The edit changed the model only; the id, code, brand and group of row 1 are
                // unchanged, while row 2 is gone.
                Assert.Equal("1,F01,FORD,RANCHERO,A1,1,25", Filas(cn, "SELECT idmarca, cod, marca, modelo, grupo, ind_deval FROM marcas"));
            }
        }

        [Fact]
        public void UsosAltaCambioBajaYBusqueda()
        {
            using (SqlCeConnection cn = Nueva())
            {
                Pantalla p = new Pantalla(new FrmAcUsos(cn));
                // This screen's save handler is btActualiza_Click_1, not btActualiza_Click.
                Cargar(p, "btAgregarUsos_Click", "btActualiza_Click_1", "tbCodigo", "1", "tbDetalle", "OFICIAL");
                Cargar(p, "btAgregarUsos_Click", "btActualiza_Click_1", "tbCodigo", "2", "tbDetalle", "AMBULANCIA");
                Cargar(p, null, "btVerUsos_Click", "tbCodigoDetalle", "AMB");
                Assert.Equal(1, Renglones(p, "DG_ActUsos"));
                Cargar(p, null, "btVerUsos_Click", "tbCodigoDetalle", "");
                Clic(p, "DG_ActUsos", "Editar_Uso", 0);
                Cargar(p, null, "btActualiza_Click_1", "tbDetalle", "USO OFICIAL");
                Clic(p, "DG_ActUsos", "Eliminar_Uso", 1);
                // The use code 1 kept its row with the new detail, and use 2 was deleted.
                Assert.Equal("1,USO OFICIAL", Filas(cn, "SELECT cod, detalle FROM usos"));
            }
        }

        /// <summary>
        /// Las seis tablas de inmuebles de número y descripción: alta de 1 y 2, cambio de 1, filtro
        /// por el número 2 (clic en su celda) y baja de 2. Devuelve la tabla al final.
        /// </summary>
        private static string NumeroYDescripcion(Func<SqlCeConnection, Form> abrir, string agregar, string nro, string detalle,
            string grilla, string editar, string eliminar, string tabla)
        {
            // Each call builds its own database, so the six screens are tested independently with
            // the same data.
            using (SqlCeConnection cn = Nueva())
            {
                Pantalla p = new Pantalla(abrir(cn));
                Cargar(p, agregar, "btActualiza_Click", nro, "1", detalle, "UNO");
                Cargar(p, agregar, "btActualiza_Click", nro, "2", detalle, "DOS");
                Clic(p, grilla, editar, 0);
                Cargar(p, null, "btActualiza_Click", detalle, "UNO NUEVO");
                DataGridView dg = p.Control<DataGridView>(grilla);
                // Clicking the first column of row 1, the number 2, filters the grid down to that
                // one row.
                Clic(p, grilla, dg.Columns[0].Name, 1);
                Assert.Equal(1, dg.Rows.Count);
                Clic(p, grilla, eliminar, 0);
                // The same grid object is checked, so the row count reflects the delete of number
                // 2 from the filtered grid.
                Assert.Equal(0, dg.Rows.Count);
                // ORDER BY 1 sorts by the first column, whatever the table's column names are.
                return Filas(cn, "SELECT * FROM " + tabla + " ORDER BY 1");
            }
        }

        [Fact]
        public void GruposAltaCambioBajaYFiltro()
        {
            // Groups use btAgregar_G_Click and the Editar/Eliminar columns.
            Assert.Equal("1,UNO NUEVO", NumeroYDescripcion(c => new FrmAcGrupo(c), "btAgregar_G_Click", "tbNro", "tbDetalle",
                "DG_Grupo", "Editar", "Eliminar", "grupo"));
        }

        [Fact]
        public void SubgruposAltaCambioBajaYFiltro()
        {
            Assert.Equal("1,UNO NUEVO", NumeroYDescripcion(c => new FrmAcSubgrupo(c), "btAgregar_SG_Click", "tbNro", "tbDetalle",
                "DG_Subgrupo", "Editar", "Eliminar", "subgrupo"));
        }

        [Fact]
        public void ModosDeAltaAltaCambioBajaYFiltro()
        {
            // Modes of acquisition use different field names (tbModo, tbDetaAlt) and the
            // Edit_alta/Eliminar_Alta columns.
            Assert.Equal("1,UNO NUEVO", NumeroYDescripcion(c => new FrmAcModAltas(c), "btAgregarPresu_Click", "tbModo", "tbDetaAlt",
                "DG_ModAlt", "Edit_alta", "Eliminar_Alta", "modo_alta"));
        }

        [Fact]
        public void NaturalezasJuridicasAltaCambioBajaYFiltro()
        {
            Assert.Equal("1,UNO NUEVO", NumeroYDescripcion(c => new FrmAcNatJur(c), "btAgregar_NJ_Click", "tbNro", "tbDetalle",
                "DG_NatJur", "Edit_alta", "Eliminar_Alta", "naturaleza"));
        }

        [Fact]
        public void RespaldosLegalesAltaCambioBajaYFiltro()
        {
            Assert.Equal("1,UNO NUEVO", NumeroYDescripcion(c => new FrmAcRespLeg(c), "btAgregar_RL_Click", "tbNro", "tbDetalle",
                "DG_RespLeg", "Edit_alta", "Eliminar_Alta", "respaldo_legal"));
        }

        [Fact]
        public void PlantasAltaCambioBajaYFiltro()
        {
            Assert.Equal("1,UNO NUEVO", NumeroYDescripcion(c => new FrmAcPlanta(c), "btAgregar_P_Click", "tbNro", "tbDetalle",
                "DG_Planta", "Editar", "Eliminar", "planta"));
        }

        // ---- Las reglas comunes ----

        [Fact]
        public void UnaFilaEnUsoNoSeElimina()
        {
            // Each parent row has exactly one child: a dependency for the organism, a car for
            // brand 5, a district for department 1, and a property on planta 3.
            using (SqlCeConnection cn = Nueva(
                "INSERT INTO organismo (org, nombre) VALUES (1, 'SALUD')",
                "INSERT INTO dependencia (iddependencia, org, dep, nombre) VALUES (1, 1, 1, 'HOSPITAL')",
                "INSERT INTO marcas (idmarca, cod, marca, modelo, grupo, ind_deval) VALUES (5, 'F01', 'FORD', 'FALCON', 'A1', 1)",
                "INSERT INTO autos (idautos, idrepapose, idlocalidad, idmarca, idrepatitu, coduso, nume, auto, tipomovi, fealta, mod, titular, fac_estima, preuni, femovim)"
                    + " VALUES (1, 1, 1, 5, 1, 1, '01', '0001', 'A', '2020-01-01', 2020, 'S', 'N', 0, '2020-01-01')",
                "INSERT INTO departamento (dpto, nombre) VALUES (1, 'CAPITAL')",
                "INSERT INTO distrito (dpto, dis, nombre, iddistrito) VALUES (1, 1, 'CIUDAD', 1)",
                "INSERT INTO planta (planta, descripcion) VALUES (3, 'TERCER PISO')",
                "INSERT INTO inmuebles (idnroreg, planta) VALUES (1, 3)"))
            {
                Pantalla org = new Pantalla(new FrmAcOrganismo(cn));
                // The organism grid fills only after the search button; the department and planta
                // grids below are filled when the screen opens.
                org.Evento("btVerOrga_Click");
                Clic(org, "DG_ActOrga", "Eliminar_Org", 0);
                Contiene(org, "NO SE ELIMINA PORQUE TIENE RELACIONADOS 1 REGISTROS EN DEPENDENCIAS");

                Pantalla mar = new Pantalla(new FrmAcMarcas(cn));
                mar.Evento("btVerMarcas_Click");
                Clic(mar, "DG_ActMarcas", "Eliminar_Ma", 0);
                // The message is matched exactly, including its double space before "en Autos".
                Contiene(mar, "NO SE ELIMINA PORQUE TIENE RELACIONADOS 1 REGISTROS  en Autos");

                Pantalla dep = new Pantalla(new FrmAcDepartamento(cn));
                Clic(dep, "DG_Dpto", "Eliminar_Dpto", 0);
                Contiene(dep, "NO SE ELIMINA PORQUE TIENE RELACIONADOS 1 REGISTROS EN DISTRITOS");

                Pantalla pla = new Pantalla(new FrmAcPlanta(cn));
                Clic(pla, "DG_Planta", "Eliminar", 0);
                Contiene(pla, "NO SE ELIMINA PORQUE TIENE RELACIONADOS 1 REGISTROS EN INMUEBLES");

                // Every parent row is still there after the refused deletes.
                Assert.Equal("1;1;1;1", Filas(cn, "SELECT COUNT(*) FROM organismo UNION ALL SELECT COUNT(*) FROM marcas"
                    + " UNION ALL SELECT COUNT(*) FROM departamento UNION ALL SELECT COUNT(*) FROM planta"));
            }
        }

        [Fact]
        public void UnaClaveRepetidaSeRechaza()
        {
            using (SqlCeConnection cn = Nueva("INSERT INTO departamento (dpto, nombre) VALUES (1, 'CAPITAL')"))
            {
                Pantalla org = new Pantalla(new FrmAcOrganismo(cn));
                Cargar(org, "btAgregarOrga_Click", "btActualiza_Click", "tbOrganismo", "1", "tbNombre", "SALUD");
                // A second organism 1 is refused.
                Cargar(org, "btAgregarOrga_Click", "btActualiza_Click", "tbOrganismo", "1", "tbNombre", "OTRO");
                Contiene(org, "Organismo EXISTENTE");

                // Al cambiar el número de un inciso por uno que ya existe.
                Pantalla inc = new Pantalla(new FrmAcInciso(cn));
                Cargar(inc, "btAgregarPresu_Click", "btActualiza_Click", "tbIncDat", "1", "tbTituDat", "PERSONAL");
                Cargar(inc, "btAgregarPresu_Click", "btActualiza_Click", "tbIncDat", "2", "tbTituDat", "BIENES");
                // Row 1 is inciso 2; its number is changed to 1, which already exists.
                Clic(inc, "DG_Inciso", "Editar_Inc", 1, "DG_ClaPresu_CellContentClick");
                Cargar(inc, null, "btActualiza_Click", "tbIncDat", "1");
                Contiene(inc, "Inciso EXISTENTE");

                Pantalla dis = new Pantalla(new FrmAcDistrito(cn));
                AltaDistrito(dis, "1", "CIUDAD");
                // District 1 of the same department is refused the second time.
                AltaDistrito(dis, "1", "OTRO");
                Contiene(dis, "Distrito EXISTENTE");

                Pantalla gru = new Pantalla(new FrmAcGrupo(cn));
                Cargar(gru, "btAgregar_G_Click", "btActualiza_Click", "tbNro", "1", "tbDetalle", "TERRENOS");
                Cargar(gru, "btAgregar_G_Click", "btActualiza_Click", "tbNro", "1", "tbDetalle", "OTRO");
                Contiene(gru, "Grupo EXISTENTE");

                // Only the first row of each key remains, and inciso 2 keeps its number and title.
                Assert.Equal("1,SALUD;1,PERSONAL;2,BIENES;1,CIUDAD;1,TERRENOS", Filas(cn, "SELECT org, nombre FROM organismo"
                    + " UNION ALL SELECT inciso, titulo FROM inciso UNION ALL SELECT dis, nombre FROM distrito"
                    + " UNION ALL SELECT grupo_inmu, descripcion FROM grupo"));
            }
        }

        [Fact]
        public void UnCampoObligatorioVacioAvisaYNoGraba()
        {
            using (SqlCeConnection cn = Nueva("INSERT INTO inciso (inciso, titulo) VALUES (2, 'BIENES')",
                "INSERT INTO departamento (dpto, nombre) VALUES (1, 'CAPITAL')"))
            {
                Pantalla cta = new Pantalla(new FrmAcCuenta(cn));
                // An empty detail on an account is refused.
                Cargar(cta, "btAgregarCta_Click", "btActualiza_Click", "tbCuenta", "10", "tbDetalle", "");
                Contiene(cta, "Ingresar Nombre");

                Pantalla mar = new Pantalla(new FrmAcMarcas(cn));
                // An empty group on a brand is refused.
                Cargar(mar, "btAgregarMarcas_Click", "btActualiza_Click", "tbCodigo", "F01", "tbMarca", "FORD", "tbModelo", "FALCON", "tbGrupo", "");
                Contiene(mar, "Ingresar Grupo");

                // Sin elegir el distrito de la localidad.
                Pantalla ubi = new Pantalla(new FrmAcUbiGeo(cn));
                Cargar(ubi, "btAgregarUG_Click", "tbDptoDat_Leave", "tbDptoDat", "1");
                // A locality saved without choosing a district is refused.
                Cargar(ubi, null, "btActualiza_Click", "tbLocDat", "1", "tbNombreDat", "CENTRO");
                Contiene(ubi, "Ingresar Distrito");

                Pantalla ppr = new Pantalla(new FrmAcPPrincipal(cn));
                Cargar(ppr, "btAgregarPresu_Click", "tbIncDat_Leave", "tbIncDat", "2");
                // A partida without a title is refused.
                Cargar(ppr, null, "btActualiza_Click", "tbPriDat", "1", "tbTituDat", "");
                Contiene(ppr, "Ingresar Titulo");

                Pantalla alt = new Pantalla(new FrmAcModAltas(cn));
                // A mode of acquisition without a description is refused.
                Cargar(alt, "btAgregarPresu_Click", "btActualiza_Click", "tbModo", "1", "tbDetaAlt", "");
                Contiene(alt, "Ingresar la descripción del Modo de Alta");

                // None of the refused saves wrote a row.
                Assert.Equal("0;0;0;0;0", Filas(cn, "SELECT COUNT(*) FROM cuenta UNION ALL SELECT COUNT(*) FROM marcas"
                    + " UNION ALL SELECT COUNT(*) FROM localidad UNION ALL SELECT COUNT(*) FROM parpri UNION ALL SELECT COUNT(*) FROM modo_alta"));
            }
        }

        [Fact]
        public void ComoConsultaLasTablasSoloSeMiran()
        {
            using (SqlCeConnection cn = Nueva("INSERT INTO respaldo_legal (resp_leg, descripcion) VALUES (1, 'ESCRITURA')"))
            {
                // Set after Nueva, which resets the user type to Administra, so the screens open
                // as Consulta; finally restores Administra even when an assertion fails.
                Bases.Configurar("TipoUsuario", "Consulta");
                try
                {
                    Pantalla mar = new Pantalla(new FrmAcMarcas(cn));
                    // As Consulta the add button and both action columns are hidden.
                    Assert.False(mar.Control<Button>("btAgregarMarcas").Visible);
                    DataGridView dg = mar.Control<DataGridView>("DG_ActMarcas");
                    Assert.False(dg.Columns["Editar_Ma"].Visible || dg.Columns["Eliminar_Ma"].Visible);

                    // Respaldo Legal deja abrir la fila, pero sin poder grabarla.
                    Pantalla rl = new Pantalla(new FrmAcRespLeg(cn));
                    Assert.False(rl.Control<DataGridView>("DG_RespLeg").Columns["Eliminar_Alta"].Visible);
                    // Opening the row still shows the data group, but hides the save button and
                    // locks the detail.
                    Clic(rl, "DG_RespLeg", "Edit_alta", 0);
                    Assert.True(rl.Control<GroupBox>("gbDatos").Visible);
                    Assert.False(rl.Control<Button>("btActualiza").Visible);
                    Assert.False(rl.Control<TextBox>("tbDetalle").Enabled);
                }
                finally
                {
                    Bases.Configurar("TipoUsuario", "Administra");
                }
            }
        }

        /// <summary>
        /// FrmPrintView y FrmPrintViewIn escriben &lt;reporte&gt;.pdf en la carpeta actual y lo abren con
        /// xdg-open. Si no se pudiera abrir, el programa ofrece "Reintentar": se contesta Cancelar.
        /// </summary>
        [Fact]
        public void ListarConPdfGeneraElArchivo()
        {
            using (SqlCeConnection cn = Nueva("INSERT INTO organismo (org, nombre) VALUES (1, 'SALUD')",
                "INSERT INTO grupo (grupo_inmu, descripcion) VALUES (1, 'TERRENOS')"))
            {
                // File.Delete ignores a missing file; deleting first means the check sees files
                // written by this test.
                File.Delete("Rp_Organismos.pdf");
                File.Delete("Rp_Grupo.pdf");
                Pantalla org = new Pantalla(new FrmAcOrganismo(cn));
                // Answers the retry prompt with Cancel if opening the PDF fails, so the test
                // doesn't block.
                org.Respuesta = DialogResult.Cancel;
                // The organism grid is filled with the search before listing; the group screen
                // lists without that step.
                org.Evento("btVerOrga_Click");
                org.Evento("btListado_Click");
                Pantalla gru = new Pantalla(new FrmAcGrupo(cn));
                gru.Respuesta = DialogResult.Cancel;
                gru.Evento("btListado_Click");
                foreach (string pdf in new[] { "Rp_Organismos.pdf", "Rp_Grupo.pdf" })
                    Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            }
        }
    }
}
