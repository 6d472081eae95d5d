/*
 * Reads, writes and totals rows of the erroraut table in a SQL Server Compact database, and copies
 * rows into TRABAUT, always through a connection the caller passes in. Reads fill DataTables
 * through SqlCeDataAdapter, counts and sums go through ExecuteScalar, and inserts and updates bind
 * most values through AgregarParametro, which turns null into an empty string. Several methods
 * take donde, a condition the caller writes as SQL text. It is appended right after WHERE or AND,
 * so it must be a complete predicate without the WHERE keyword. Insert and update methods catch
 * failures of their execute step, show a message box and return a code instead of throwing.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;


namespace WFInventario.Logica
{
    /// <summary>
    /// Keeps no state between calls. Each method builds its command on the caller's connection,
    /// runs one or two statements and leaves opening, closing and transactions to the caller.
    /// </summary>
    public class ErrorVehiculosBL
    {

        /// <summary>
        /// Returns the erroraut rows whose id equals the given string, bound as a parameter. The
        /// table has no rows when nothing matches.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable dt = new DataTable();
            string consulta;

            consulta =
              "SELECT " +
              " nromov, tipomovi, org1, dep1, rep1, " +
              " reparti1, dpto, dis, loc, ubicacion, mod, " +
              " codmarca, marca, grumarca, coduso, deta_uso, " +
              " nro_int, let, numero, pat_nueva, " +
              " nro_motor, nro_chasis, org2, dep2, rep2, reparti2, " +
              " titular, fac_estima, " +
              " preuni, devalua, preact, observa, femovim, " +
              " baja, febaja, destino, " +
              " error, id  " +
              " FROM erroraut Where id = @id";

            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            AgregarParametro(comando, "@id", id);
            SqlCeDataAdapter adap = new SqlCeDataAdapter(comando);
            adap.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns every erroraut row with the same columns as ObtenerUno, sorted by org1, dep1,
        /// rep1 and then nromov.
        /// </summary>
        public DataTable ObtenerTodos(SqlCeConnection conex)
        {
            DataTable dt = new DataTable();
            string consulta;

            consulta =
              "SELECT " +
              " nromov, tipomovi, org1, dep1, rep1, " +
              " reparti1, dpto, dis, loc, ubicacion, mod, " +
              " codmarca, marca, grumarca, coduso, deta_uso, " +
              " nro_int, let, numero, pat_nueva, " +
              " nro_motor, nro_chasis, org2, dep2, rep2, reparti2, " +
              " titular, fac_estima, " +
              " preuni, devalua, preact, observa, femovim, " +
              " baja, febaja, destino, " +
              " error, id  " +
              " FROM erroraut ORDER BY org1 , dep1, rep1, nromov";


            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            SqlCeDataAdapter adap = new SqlCeDataAdapter(comando);
            adap.Fill(dt);
            return dt;
        }



        /// <summary>
        /// Fills a table named GridErrorAuto with the smaller column set shown in a grid. donde
        /// must be non-empty: an empty value leaves "Where" followed directly by "order by", and
        /// the statement fails.
        /// </summary>
        public DataTable ObtenerGrid(SqlCeConnection conex, string donde)
        {
            DataTable dt = new DataTable("GridErrorAuto");
            string consulta = "SELECT id,tipomovi,nromov,org1,dep1,rep1,dpto,dis,loc,mod,codmarca,marca, error" +
                                   " FROM  erroraut " +
                                   " Where " + donde + " order by org1,dep1,rep1,dpto,dis,loc,nromov";
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            SqlCeDataAdapter adap = new SqlCeDataAdapter(comando);
            adap.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Deletes the erroraut rows matching donde and returns the count reported by
        /// ExecuteNonQuery. As in ObtenerGrid, donde cannot be empty.
        /// </summary>
        public int BorrarSeleccion(SqlCeConnection conex, string donde)
        {
            string instruccion = "DELETE FROM erroraut Where " + donde;
            SqlCeCommand comando = new SqlCeCommand(instruccion, conex);
            int registroAfectado = comando.ExecuteNonQuery();
            return registroAfectado;
        }


        /// <summary>
        /// Inserts one erroraut row. The two dates and pidERROR are written into the SQL text, and
        /// every other value is bound as a parameter. It returns the rows affected, which is 1 when
        /// the insert succeeds. After a SqlCeException it returns 0, and after any other exception
        /// from the execute it returns 1, each time after showing a message box.
        /// </summary>
        public int InsertarErrores(SqlCeConnection pconex, string pnromov, string ptipomovi,
                    string porg1, string pdep1, string prep1, string preparti1,
                    string pdpto, string pdis, string ploc, string pubicacion, string pmod,
                    string pcodmarca, string pmarca, string pgrumarca, string pcoduso, string pdeta_uso,
                    string pnro_int, string plet, string pnumero, string ppat_nueva,
                    string pnro_motor, string pnro_chasis, string porg2, string pdep2, string prep2, string preparti2,
                    string ptitular, string pfac_estima,
                    string ppreuni, string pdevalua, string ppreact, string pobserva, string pfemovim,
                    string pbaja, string pfebaja, string pdestino, string pusuario, string perror, int pidERROR)
        {
            SqlCeCommand comando = new SqlCeCommand();
            comando.Connection = pconex;
            // Both dates are parsed with the current culture before the try block. A null string
            // gives DateTime.MinValue, and an unparseable string throws FormatException straight
            // to the caller without a message box.
            DateTime fecha_f1; fecha_f1 = Convert.ToDateTime(pfebaja);
            DateTime fecha_f2; fecha_f2 = Convert.ToDateTime(pfemovim);
            // FEMOVIM and FEBAJA receive the parsed dates as quoted eight-digit year-month-day
            // literals from ToString("yyyyMMdd"), and id receives pidERROR as quoted text. The
            // column list and the VALUES list hold 38 entries each and must stay in the same
            // order.
            comando.CommandText =
                "INSERT INTO ERRORAUT " +
                "([NROMOV],[TIPOMOVI],[ORG1],[DEP1],[REP1],[REPARTI1],[DPTO],[DIS],[LOC],[UBICACION],[MOD],[CODMARCA],[MARCA],[GRUMARCA],[CODUSO],[DETA_USO]," +
                "[NRO_INT],[LET],[NUMERO],[PAT_NUEVA]" +
                ",[NRO_MOTOR],[NRO_CHASIS],[ORG2],[DEP2],[REP2],[REPARTI2]" +
                ",[TITULAR],[FAC_ESTIMA]" +
                ",[PREUNI],[DEVALUA],[PREACT],[OBSERVA],[FEMOVIM]" +
                ",[BAJA],[FEBAJA],[DESTINO],[error],[id])" +
                "   VALUES" +
                "(@nromov" +
                ",@tipomovi" +

                ",@org1" +
                ",@dep1" +
                ",@rep1" +
                ",@reparti1" +
                ",@dpto" +
                ",@dis" +
                ",@loc" +
                ",@ubicacion" +
                ",@mod" +
                ",@codmarca" +
                ",@marca" +
                ",@grumarca" +
                ",@coduso" +
                ",@deta_uso" +

                ",@nro_int" +
                ",@let" +
                ",@numero" +
                ",@pat_nueva" +

                ",@nro_motor" +
                ",@nro_chasis" +
                ",@org2" +
                ",@dep2" +
                ",@rep2" +
                ",@reparti2" +

                ",@titular" +
                ",@fac_estima" +

                ",@preuni" +
                ",@devalua" +
                ",@preact" +

                ",@observa" +
                ",'" + fecha_f2.ToString("yyyyMMdd") + "'" +
                ",@baja" +
                ",'" + fecha_f1.ToString("yyyyMMdd") + "'" +

                ",@destino" +
                ",@error" +
                ",'" + pidERROR.ToString() + "')";
            // Every @name placeholder in the text needs a parameter added here under exactly the
            // same name.
            AgregarParametro(comando, "@nromov", pnromov);
            AgregarParametro(comando, "@tipomovi", ptipomovi);
            AgregarParametro(comando, "@org1", porg1);
            AgregarParametro(comando, "@dep1", pdep1);
            AgregarParametro(comando, "@rep1", prep1);
            AgregarParametro(comando, "@reparti1", preparti1);
            AgregarParametro(comando, "@dpto", pdpto);
            AgregarParametro(comando, "@dis", pdis);
            AgregarParametro(comando, "@loc", ploc);
            AgregarParametro(comando, "@ubicacion", pubicacion);
            AgregarParametro(comando, "@mod", pmod);
            AgregarParametro(comando, "@codmarca", pcodmarca);
            AgregarParametro(comando, "@marca", pmarca);
            AgregarParametro(comando, "@grumarca", pgrumarca);
            AgregarParametro(comando, "@coduso", pcoduso);
            AgregarParametro(comando, "@deta_uso", pdeta_uso);
            AgregarParametro(comando, "@nro_int", pnro_int);
            AgregarParametro(comando, "@let", plet);
            AgregarParametro(comando, "@numero", pnumero);
            AgregarParametro(comando, "@pat_nueva", ppat_nueva);
            AgregarParametro(comando, "@nro_motor", pnro_motor);
            AgregarParametro(comando, "@nro_chasis", pnro_chasis);
            AgregarParametro(comando, "@org2", porg2);
            AgregarParametro(comando, "@dep2", pdep2);
            AgregarParametro(comando, "@rep2", prep2);
            AgregarParametro(comando, "@reparti2", preparti2);
            AgregarParametro(comando, "@titular", ptitular);
            AgregarParametro(comando, "@fac_estima", pfac_estima);
            // Commas in the three amounts become points, so "1234,56" is bound as "1234.56". These
            // three arguments must not be null, because Replace runs before AgregarParametro's
            // null substitution.
            AgregarParametro(comando, "@preuni", ppreuni.Replace(",", "."));
            AgregarParametro(comando, "@devalua", pdevalua.Replace(",", "."));
            AgregarParametro(comando, "@preact", ppreact.Replace(",", "."));
            AgregarParametro(comando, "@observa", pobserva);
            AgregarParametro(comando, "@baja", pbaja);
            AgregarParametro(comando, "@destino", pdestino);
            AgregarParametro(comando, "@error", perror);
            // Only ExecuteNonQuery sits inside the try. Its failures are shown to the user and
            // turned into return codes, so the exception never reaches the caller.
            try
            {
                int registroAfectado = comando.ExecuteNonQuery();
                return registroAfectado;
            }
            catch (SqlCeException ex)
            {
                MessageBox.Show("Error: " + ex.Message, "3_Error Cargando AUTOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "4_Error Cargando AUTOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 1;
            }
        }


        /// <summary>
        /// Overwrites every listed column of the erroraut row whose id equals pidERROR and sets
        /// error to an empty string. Date parsing, amount handling and return codes work as in
        /// InsertarErrores. A result of 0 therefore means either that no row had that id or that a
        /// SqlCeException occurred.
        /// </summary>
        public int UpdateErrores(SqlCeConnection pconex, string pnromov, string ptipomovi,
                    string porg1, string pdep1, string prep1, string preparti1,
                    string pdpto, string pdis, string ploc, string pubicacion, string pmod,
                    string pcodmarca, string pmarca, string pgrumarca, string pcoduso, string pdeta_uso,
                    string pnro_int, string plet, string pnumero, string ppat_nueva,
                    string pnro_motor, string pnro_chasis, string porg2, string pdep2, string prep2, string preparti2,

                    string ptitular, string pfac_estima,
                    string ppreuni, string pdevalua, string ppreact, string pobserva, string pfemovim,
                    string pbaja, string pfebaja, string pdestino, string pusuario, string perror,
                    int pidERROR)
        {
            SqlCeCommand comando = new SqlCeCommand();
            comando.Connection = pconex;
            DateTime fecha_f1; fecha_f1 = Convert.ToDateTime(pfebaja);
            DateTime fecha_f2; fecha_f2 = Convert.ToDateTime(pfemovim);
            // pidERROR is appended as a plain integer in the WHERE clause. The error column gets a
            // literal empty string instead of a parameter.
            comando.CommandText =
                "Update ERRORAUT " +
                "set " +
                 " [NROMOV] = @nromov" +
                ",[TIPOMOVI] = @tipomovi" +

                ",[ORG1] = @org1" +
                ",[DEP1] = @dep1" +
                ",[REP1] = @rep1" +
                ",[REPARTI1] = @reparti1" +
                ",[DPTO] = @dpto" +
                ",[DIS] = @dis" +
                ",[LOC] = @loc" +
                ",[UBICACION] = @ubicacion" +
                ",[MOD] = @mod" +
                ",[CODMARCA] = @codmarca" +
                ",[MARCA] = @marca" +
                ",[GRUMARCA] = @grumarca" +
                ",[CODUSO] = @coduso" +
                ",[DETA_USO] = @deta_uso" +

                ",[NRO_INT] = @nro_int" +
                ",[LET] = @let" +
                ",[NUMERO] = @numero" +
                ",[PAT_NUEVA] = @pat_nueva" +

                ",[NRO_MOTOR] = @nro_motor" +
                ",[NRO_CHASIS] = @nro_chasis" +
                ",[ORG2] = @org2" +
                ",[DEP2] = @dep2" +
                ",[REP2] = @rep2" +
                ",[REPARTI2] = @reparti2" +

                ",[TITULAR] = @titular" +
                ",[FAC_ESTIMA] = @fac_estima" +

                ",[PREUNI] = @preuni" +
                ",[DEVALUA] = @devalua" +
                ",[PREACT] = @preact" +

                ",[OBSERVA] = @observa" +
                ",[FEMOVIM] = '" + fecha_f2.ToString("yyyyMMdd") + "'" +
                ",[BAJA] = @baja" +
                ",[FEBAJA] = '" + fecha_f1.ToString("yyyyMMdd") + "'" +

                ",[DESTINO] = @destino" +
                ",[error] = ''" +

                " where [id] = " + pidERROR;
            // No @error parameter is added here because the update text has no @error placeholder.
            AgregarParametro(comando, "@nromov", pnromov);
            AgregarParametro(comando, "@tipomovi", ptipomovi);
            AgregarParametro(comando, "@org1", porg1);
            AgregarParametro(comando, "@dep1", pdep1);
            AgregarParametro(comando, "@rep1", prep1);
            AgregarParametro(comando, "@reparti1", preparti1);
            AgregarParametro(comando, "@dpto", pdpto);
            AgregarParametro(comando, "@dis", pdis);
            AgregarParametro(comando, "@loc", ploc);
            AgregarParametro(comando, "@ubicacion", pubicacion);
            AgregarParametro(comando, "@mod", pmod);
            AgregarParametro(comando, "@codmarca", pcodmarca);
            AgregarParametro(comando, "@marca", pmarca);
            AgregarParametro(comando, "@grumarca", pgrumarca);
            AgregarParametro(comando, "@coduso", pcoduso);
            AgregarParametro(comando, "@deta_uso", pdeta_uso);
            AgregarParametro(comando, "@nro_int", pnro_int);
            AgregarParametro(comando, "@let", plet);
            AgregarParametro(comando, "@numero", pnumero);
            AgregarParametro(comando, "@pat_nueva", ppat_nueva);
            AgregarParametro(comando, "@nro_motor", pnro_motor);
            AgregarParametro(comando, "@nro_chasis", pnro_chasis);
            AgregarParametro(comando, "@org2", porg2);
            AgregarParametro(comando, "@dep2", pdep2);
            AgregarParametro(comando, "@rep2", prep2);
            AgregarParametro(comando, "@reparti2", preparti2);
            AgregarParametro(comando, "@titular", ptitular);
            AgregarParametro(comando, "@fac_estima", pfac_estima);
            AgregarParametro(comando, "@preuni", ppreuni.Replace(",", "."));
            AgregarParametro(comando, "@devalua", pdevalua.Replace(",", "."));
            AgregarParametro(comando, "@preact", ppreact.Replace(",", "."));
            AgregarParametro(comando, "@observa", pobserva);
            AgregarParametro(comando, "@baja", pbaja);
            AgregarParametro(comando, "@destino", pdestino);
            try
            {
                int registroAfectado = comando.ExecuteNonQuery();
                return registroAfectado;
            }
            catch (SqlCeException ex)
            {
                MessageBox.Show("Error: " + ex.Message, "1_Error Cargando AUTOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "2_Error Cargando AUTOS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 1;
            }
        }

        /// <summary>
        /// Returns the largest id in erroraut, or 0 when the table is empty. MAX over no rows
        /// yields DBNull, whose text form is empty; that text is replaced by "0" before
        /// Convert.ToInt32.
        /// </summary>
        public int MaximoID(SqlCeConnection conex)
        {
            string consulta = "SELECT MAX(id)FROM erroraut";
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string val = comando.ExecuteScalar().ToString();
            if (val == null || val == "") { val = "0"; };
            int cantidad = Convert.ToInt32(val);
            return cantidad;
        }

        /// <summary>
        /// Counts all erroraut rows, whatever their tipomovi.
        /// </summary>
        public int ObtenerTotal(SqlCeConnection conex)
        {
            string consulta = "select count(*) from erroraut";
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            int rdo = Convert.ToInt32(comando.ExecuteScalar());
            return rdo;
        }

        public decimal ObtenerSumaImporte(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            // donde follows AND, so it must be a bare condition. It may use the alias e.
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            int cont = Convert.ToInt32(contar1);
            if (cont != 0)
            {
                string consulta1 = "select sum(convert(Float,preuni)) from erroraut e  " +
                        "Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;
                SqlCeCommand comando1 = new SqlCeCommand(consulta1, conex);
                object contar2 = comando1.ExecuteScalar();
                // The Float total becomes a decimal; for example, preuni values "1500.5" and "200"
                // give 1700.5.
                contar = Convert.ToDecimal(contar2);
            };
            return contar;
        }

        /// <summary>
        /// Works like ObtenerSumaImporte, with the same count-then-sum steps, but only over rows
        /// whose tipomovi is A.
        /// </summary>
        public decimal ObtenerSumaAltas(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'A') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            int cont = Convert.ToInt32(contar1);
            if (cont != 0)
            {
                string consulta1 = "select sum(convert(Float,preuni)) from erroraut e  " +
                    " Where (e.tipomovi = 'A') AND " + donde;
                SqlCeCommand comando1 = new SqlCeCommand(consulta1, conex);
                object contar2 = comando1.ExecuteScalar();
                contar = Convert.ToDecimal(contar2);
            };
            return contar;
        }

        /// <summary>
        /// Works like ObtenerSumaImporte, but only over rows whose tipomovi is I. Together with
        /// ObtenerSumaAltas it covers the rows that ObtenerSumaImporte adds up.
        /// </summary>
        public decimal ObtenerSumaInventario(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'I') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            int cont = Convert.ToInt32(contar1);
            if (cont != 0)
            {
                string consulta1 = "select sum(convert(Float,preuni)) from erroraut e  " +
                    " Where (e.tipomovi = 'I') AND " + donde;
                SqlCeCommand comando1 = new SqlCeCommand(consulta1, conex);
                object contar2 = comando1.ExecuteScalar();
                contar = Convert.ToDecimal(contar2);
            };
            return contar;
        }

        /// <summary>
        /// Works like ObtenerSumaImporte, but only over rows whose tipomovi is B, which
        /// ObtenerSumaImporte leaves out.
        /// </summary>
        public decimal ObtenerSumaBajas(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'B') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            int cont = Convert.ToInt32(contar1);
            if (cont != 0)
            {
                string consulta1 = "select sum(convert(Float,preuni)) from erroraut e  " +
                    " Where (e.tipomovi = 'B') AND " + donde;
                SqlCeCommand comando1 = new SqlCeCommand(consulta1, conex);
                object contar2 = comando1.ExecuteScalar();
                contar = Convert.ToDecimal(contar2);
            };
            return contar;
        }

        public decimal ObtenerCantidadBienes(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            contar = Convert.ToDecimal(contar1);
            return contar;
        }

        /// <summary>
        /// Counts rows with tipomovi A that match donde; these are the rows that ObtenerSumaAltas
        /// adds up.
        /// </summary>
        public decimal ObtenerCantidadAltas(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'A') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            contar = Convert.ToDecimal(contar1);
            return contar;
        }

        public decimal ObtenerCantidadInventario(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'I') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            contar = Convert.ToDecimal(contar1);
            return contar;
        }

        /// <summary>
        /// Counts rows with tipomovi B that match donde; these are the rows that ObtenerSumaBajas
        /// adds up.
        /// </summary>
        public decimal ObtenerCantidadBajas(SqlCeConnection conex, string donde)
        {
            decimal contar;
            contar = 0;
            string consulta = "select Count(*) from erroraut e  " +
                     "Where (e.tipomovi = 'B') AND " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            string contar1 = comando.ExecuteScalar().ToString();
            contar = Convert.ToDecimal(contar1);
            return contar;
        }

        /// <summary>
        /// Inserts one TRABAUT row with the same fields as InsertarErrores, except that NUME and
        /// AUTO take the place of NROMOV. The error and id columns are still filled from perror and
        /// pidERROR. Date parsing, amount handling and return codes follow InsertarErrores, with
        /// TRABAUT in the message titles.
        /// </summary>
        public int InsertarTRABAUT(SqlCeConnection pconex, string prnume, string prauto, string ptipomovi,
                    string porg1, string pdep1, string prep1, string preparti1,
                    string pdpto, string pdis, string ploc, string pubicacion, string pmod,
                    string pcodmarca, string pmarca, string pgrumarca, string pcoduso, string pdeta_uso,
                    string pnro_int, string plet, string pnumero, string ppat_nueva,
                    string pnro_motor, string pnro_chasis, string porg2, string pdep2, string prep2, string preparti2,
                    string ptitular, string pfac_estima,
                    string ppreuni, string pdevalua, string ppreact, string pobserva, string pfemovim,
                    string pbaja, string pfebaja, string pdestino, string pusuario, string perror, int pidERROR)
        {
            SqlCeCommand comando = new SqlCeCommand();
            comando.Connection = pconex;
            DateTime fecha_f1; fecha_f1 = Convert.ToDateTime(pfebaja);
            DateTime fecha_f2; fecha_f2 = Convert.ToDateTime(pfemovim);

            // The column list and the VALUES list hold 39 entries each and must stay in matching
            // order. The dates and the id are embedded as quoted text, just as in InsertarErrores.
            comando.CommandText =
                "INSERT INTO TRABAUT " +
                "([NUME],[AUTO],[TIPOMOVI],[ORG1],[DEP1],[REP1],[REPARTI1],[DPTO],[DIS],[LOC],[UBICACION],[MOD],[CODMARCA],[MARCA],[GRUMARCA],[CODUSO],[DETA_USO]," +
                "[NRO_INT],[LET],[NUMERO],[PAT_NUEVA]" +
                ",[NRO_MOTOR],[NRO_CHASIS],[ORG2],[DEP2],[REP2],[REPARTI2]" +
                ",[TITULAR],[FAC_ESTIMA]" +
                ",[PREUNI],[DEVALUA],[PREACT],[OBSERVA],[FEMOVIM]" +
                ",[BAJA],[FEBAJA],[DESTINO],[error],[id])" +
                "   VALUES" +
                "(@nume" +
                ",@auto" +
                ",@tipomovi" +

                ",@org1" +
                ",@dep1" +
                ",@rep1" +
                ",@reparti1" +
                ",@dpto" +
                ",@dis" +
                ",@loc" +
                ",@ubicacion" +
                ",@mod" +
                ",@codmarca" +
                ",@marca" +
                ",@grumarca" +
                ",@coduso" +
                ",@deta_uso" +

                ",@nro_int" +
                ",@let" +
                ",@numero" +
                ",@pat_nueva" +

                ",@nro_motor" +
                ",@nro_chasis" +
                ",@org2" +
                ",@dep2" +
                ",@rep2" +
                ",@reparti2" +

                ",@titular" +
                ",@fac_estima" +

                ",@preuni" +
                ",@devalua" +
                ",@preact" +

                ",@observa" +
                ",'" + fecha_f2.ToString("yyyyMMdd") + "'" +
                ",@baja" +
                ",'" + fecha_f1.ToString("yyyyMMdd") + "'" +

                ",@destino" +
                ",@error" +
                ",'" + pidERROR.ToString() + "')";
            AgregarParametro(comando, "@nume", prnume);
            AgregarParametro(comando, "@auto", prauto);
            AgregarParametro(comando, "@tipomovi", ptipomovi);
            AgregarParametro(comando, "@org1", porg1);
            AgregarParametro(comando, "@dep1", pdep1);
            AgregarParametro(comando, "@rep1", prep1);
            AgregarParametro(comando, "@reparti1", preparti1);
            AgregarParametro(comando, "@dpto", pdpto);
            AgregarParametro(comando, "@dis", pdis);
            AgregarParametro(comando, "@loc", ploc);
            AgregarParametro(comando, "@ubicacion", pubicacion);
            AgregarParametro(comando, "@mod", pmod);
            AgregarParametro(comando, "@codmarca", pcodmarca);
            AgregarParametro(comando, "@marca", pmarca);
            AgregarParametro(comando, "@grumarca", pgrumarca);
            AgregarParametro(comando, "@coduso", pcoduso);
            AgregarParametro(comando, "@deta_uso", pdeta_uso);
            AgregarParametro(comando, "@nro_int", pnro_int);
            AgregarParametro(comando, "@let", plet);
            AgregarParametro(comando, "@numero", pnumero);
            AgregarParametro(comando, "@pat_nueva", ppat_nueva);
            AgregarParametro(comando, "@nro_motor", pnro_motor);
            AgregarParametro(comando, "@nro_chasis", pnro_chasis);
            AgregarParametro(comando, "@org2", porg2);
            AgregarParametro(comando, "@dep2", pdep2);
            AgregarParametro(comando, "@rep2", prep2);
            AgregarParametro(comando, "@reparti2", preparti2);
            AgregarParametro(comando, "@titular", ptitular);
            AgregarParametro(comando, "@fac_estima", pfac_estima);
            AgregarParametro(comando, "@preuni", ppreuni.Replace(",", "."));
            AgregarParametro(comando, "@devalua", pdevalua.Replace(",", "."));
            AgregarParametro(comando, "@preact", ppreact.Replace(",", "."));
            AgregarParametro(comando, "@observa", pobserva);
            AgregarParametro(comando, "@baja", pbaja);
            AgregarParametro(comando, "@destino", pdestino);
            AgregarParametro(comando, "@error", perror);
            try
            {
                int registroAfectado = comando.ExecuteNonQuery();
                return registroAfectado;
            }
            catch (SqlCeException ex)
            {
                MessageBox.Show("Error: " + ex.Message, "5_Error Cargando TRABAUT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "6_Error Cargando TRABAUT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 1;
            }

        }

        /// <summary>
        /// Binds a value by name through AddWithValue, so every field is sent as text. A null value
        /// becomes "", which means a missing argument is stored as an empty string.
        /// </summary>
        private static void AgregarParametro(SqlCeCommand comando, string nombre, string valor)
        {
            comando.Parameters.AddWithValue(nombre, valor ?? "");
        }


    }
}
