/*
 * Runs every SQL Server Compact statement for the AUTOS table and the work table TRABAUT. Each
 * method builds its command on a connection the caller passes in, and none of them opens or closes
 * it. Reads return a DataTable or a scalar, and most of them splice the caller's condition text
 * after WHERE, with REPARTICION joined as r. The insert and update methods report through short
 * status strings ("I", "U", "E") or exception text instead of throwing. They turn string dates
 * into DateTime or DBNull by per-method rules, and TRABAUT is checked or recreated through
 * INFORMATION_SCHEMA.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

using System.Windows.Forms ;

namespace WFInventario.Logica
{
    #region "Clase AutosBL"
    /// <summary>
    /// Todos los métodos para guardar en la tabla AUTOS (acceso a datos)
    /// </summary>
    public class AutosBL
    {
        #region "Métodos de Formulario"

        #region "Método BorrarSeleccion() "

        /// <summary>
        /// Deletes the AUTOS rows whose idautos appear in a subquery filtered by the caller's
        /// condition, and returns how many rows were removed.
        /// </summary>
        public int BorrarSeleccion(SqlCeConnection conex, string donde)
        {
            string sql;

            // Inside the subquery AUTOS is aliased m and REPARTICION r, so donde must use those
            // aliases; ObtenerGrid instead uses a for AUTOS and m for MARCAS, so only r-based
            // conditions fit both.
            sql = "DELETE FROM autos " + " Where idautos in( SELECT idautos " + " FROM  AUTOS m" + " INNER JOIN REPARTICION r " + "    ON r.idREPARTICION = m.idREPAPOSE " + " Where " + donde + ")";

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            // ExecuteNonQuery yields the deleted row count, which is 0 when the condition matches
            // nothing.
            int filas = cmd.ExecuteNonQuery();

            return filas;

        }

        #endregion

        #region "Método BorrarTodoAuto() "

        /// <summary>
        /// Removes every AUTOS row, since the 1=1 condition is true for all of them, and returns
        /// the number deleted.
        /// </summary>
        public int BorrarTodoAuto(SqlCeConnection conex)
        {
            string sql;

            sql = "DELETE FROM autos " + " Where 1=1";

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            int filas = cmd.ExecuteNonQuery();

            return filas;

        }

        #endregion
        #region "Método ObtenerUno() "

        /// <summary>
        /// Returns the full column list of the AUTOS row whose idautos equals id, as a DataTable
        /// with no rows when nothing matches.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable dt = new DataTable();

            string sql;
            sql = "SELECT idAutos,idRepapose,idLocalidad,idMarca,idRepatitu,coduso,nume,auto,tipomovi,fealta,mod,nro_int,let,numero,pat_nueva,nro_motor,nro_chasis,titular,fac_estima,preuni,observa,femovim,febaja,destino,usuario " + "FROM autos " + "Where idautos = @id";


            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            // The id goes in as a bound parameter, unlike the condition strings the other read
            // methods splice into their SQL.
            cmd.Parameters.AddWithValue("@id", id);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            // Fill adds the selected columns to dt even when the query returns no rows.
            da.Fill(dt);
            return dt;
        }

        #endregion
        #region "Método ObtenerGrid() "

        /// <summary>
        /// Builds the grid table "GridAutos" from AUTOS joined to MARCAS and REPARTICION, filtered
        /// by the caller's condition. Rows are sorted by org, dep, rep, then nume and auto.
        /// </summary>
        public DataTable ObtenerGrid(SqlCeConnection conex, string donde)
        {
            DataTable dt = new DataTable("GridAutos");

            string sql;
            // Both joins are inner, so an AUTOS row without a matching brand or repartición is
            // left out of the grid.
            sql = "SELECT idautos,tipomovi,nume,auto,r.org,r.dep,r.rep,fealta,preuni,mod,m.marca, m.modelo " + " FROM  AUTOS a " + " INNER JOIN MARCAS m ON a.idMARCA = m.idMARCA " + " INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where " + donde + " ORDER BY r.org,r.dep,r.rep,nume,auto";


            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            da.Fill(dt);
            return dt;
        }

        #endregion
        #region "Método ObtenerSumaImporte() "

        /// <summary>
        /// Sums preuni over rows with tipomovi 'A' or 'I' that also satisfy the caller's condition;
        /// rows with 'B' are excluded.
        /// </summary>
        public decimal ObtenerSumaImporte(SqlCeConnection conex, string donde)
        {
            string sql;
            // COALESCE turns the NULL that SUM gives on no rows into 0. For example, rows A 1000,
            // I 500 and B 200 give 1500.
            sql = "select COALESCE(SUM(preuni), 0) " + "from autos a " + "INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where (a.tipomovi = 'A' or a.tipomovi = 'I') AND " + donde;

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            // The condition is ANDed after the tipomovi test, so donde must be a complete boolean
            // expression without a leading AND.
            decimal importe = Convert.ToDecimal(cmd.ExecuteScalar());
            return importe;
        }

        #endregion
        #region "Método ObtenerTotal() "

        /// <summary>
        /// Counts every AUTOS row with no filter and returns the count as an int.
        /// </summary>
        public int ObtenerTotal(SqlCeConnection conex)
        {
            string sql;
            sql = "select count(*) from autos";

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            int id = Convert.ToInt32(cmd.ExecuteScalar());
            return id;
        }

        #endregion
        #region "Método MaximoID() "

        /// <summary>
        /// Returns the highest idAUTOS, or 0 when the table is empty.
        /// </summary>
        public int MaximoID(SqlCeConnection conex)
        {
            string sql;
            sql = "SELECT MAX(idAUTOS)FROM autos";

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            // MAX over an empty table returns DBNull, whose ToString is the empty string, so id
            // becomes "" rather than null in that case.
            string id = cmd.ExecuteScalar().ToString();

            // The non-short-circuit | evaluates both comparisons. Empty text is replaced by "0",
            // so ids 3, 7 and 12 give 12 and no rows give 0.
            if (id == null | id == "")
                id = "0";
            int cantidad = Convert.ToInt32(id);
            return cantidad;
        }

        #endregion
        #region "Método ActualizaCargaAut() "

        /// <summary>
        /// Tries to insert one AUTOS row and returns "I" on success. It returns "U" when the engine
        /// reports native error 25016, and otherwise the error text; the row itself is not updated
        /// here.
        /// </summary>
        public string ActualizaCargaAut(SqlCeConnection pconex, Int32 pidAUTOS, Int32 pidREPAPOSE, Int32 pidLOCALIDAD, Int32 pidMARCA, Int32 pidREPATITU, Int32 pcoduso, string pnume, string pauto, string ptipomovi, string pfealta, Int32 pmod, string pnro_int, string plet, Int32 pnumero, string ppat_nueva, string pnro_motor, string pnro_chasis, string ptitular, string pfac_estima, decimal ppreuni, string pobserva, string pfemovim, string pfebaja, string pdestino, string pusuario)
        {
            // These hold DateTime.MinValue until TryParse replaces them with the parsed date.
            DateTime dfealta = DateTime.MinValue;
            DateTime dfemovim = DateTime.MinValue;
            DateTime dfebaja = DateTime.MinValue;
            string r_preuni = ppreuni.ToString().Replace(",", ".");
            string sql;
            sql = "INSERT INTO autos " + "(idAUTOS,idREPAPOSE,idLOCALIDAD, " + "idMARCA,idREPATITU, " + "coduso,nume,auto,tipomovi,fealta, " + "mod,nro_int,let,numero, " + "pat_nueva, " + "nro_motor, nro_chasis, titular, fac_estima, " + "preuni,observa,femovim,febaja,destino, " + "usuario) " + "VALUES(@idAUTOS,@idREPAPOSE,@idLOCALIDAD, " + "@idMARCA,@idREPATITU," + "@coduso,@nume,@auto,@tipomovi,@fealta, " + "@mod , @nro_int , @let, @numero , @pat_nueva, @nro_motor, @nro_chasis, @titular, @fac_estima, @preuni ," + "@observa ,@femovim , @febaja , @destino,  @usuario)";

            // The command is built without a connection; the connection is attached inside the try
            // so parameter setup shares the same error handling.
            SqlCeCommand cmd = new SqlCeCommand(sql);

            try
            {
                cmd.Parameters.Clear();
                cmd.Connection = pconex;
                cmd.Parameters.Add("@idAUTOS", SqlDbType.Decimal).Value = pidAUTOS;
                cmd.Parameters.Add("@idREPAPOSE", SqlDbType.Decimal).Value = pidREPAPOSE;
                cmd.Parameters.Add("@idLOCALIDAD", SqlDbType.Decimal).Value = pidLOCALIDAD;
                cmd.Parameters.Add("@idMARCA", SqlDbType.Decimal).Value = pidMARCA;
                cmd.Parameters.Add("@idREPATITU", SqlDbType.Decimal).Value = pidREPATITU;
                cmd.Parameters.Add("@coduso", SqlDbType.Decimal).Value = pcoduso;
                cmd.Parameters.Add("@nume", SqlDbType.NVarChar).Value = pnume;
                cmd.Parameters.Add("@auto", SqlDbType.NVarChar).Value = pauto;
                cmd.Parameters.Add("@tipomovi", SqlDbType.NVarChar).Value = ptipomovi;
                // The @fealta parameter is added only when pfealta is empty or parses under the
                // current culture. If it is non-empty and unparseable, no @fealta parameter is
                // added at all.
                if (pfealta == "" || DateTime.TryParse(pfealta, out dfealta))
                {
                    // Empty text and the literal "01/01/1904" are stored as NULL. A value such as
                    // "15/03/2010" that parses under a day-first culture is stored as that date.
                    if (pfealta == "01/01/1904" | pfealta == "")
                    {
                        cmd.Parameters.Add("@fealta", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    else
                    {
                        cmd.Parameters.Add("@fealta", SqlDbType.DateTime).Value = dfealta;
                    }
                }
                cmd.Parameters.Add("@mod", SqlDbType.Decimal).Value = pmod;
                cmd.Parameters.Add("@nro_int", SqlDbType.NVarChar).Value = pnro_int;
                cmd.Parameters.Add("@let", SqlDbType.NVarChar).Value = plet;
                cmd.Parameters.Add("@numero", SqlDbType.Decimal).Value = pnumero;
                cmd.Parameters.Add("@pat_nueva", SqlDbType.NVarChar).Value = ppat_nueva;
                cmd.Parameters.Add("@nro_motor", SqlDbType.NVarChar).Value = pnro_motor;
                cmd.Parameters.Add("@nro_chasis", SqlDbType.NVarChar).Value = pnro_chasis;
                cmd.Parameters.Add("@titular", SqlDbType.NVarChar).Value = ptitular;
                cmd.Parameters.Add("@fac_estima", SqlDbType.NVarChar).Value = pfac_estima;
                cmd.Parameters.Add("@preuni", SqlDbType.Decimal).Value = ppreuni;
                cmd.Parameters.Add("@observa", SqlDbType.NVarChar).Value = pobserva;
                // femovim follows the same rule as fealta: it is added only when empty or
                // parseable, and stored as NULL for "" or "01/01/1904".
                if (pfemovim == "" || DateTime.TryParse(pfemovim, out dfemovim))
                {
                    if (pfemovim == "01/01/1904" | pfemovim == "")
                    {
                        cmd.Parameters.Add("@femovim", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    else
                    {
                        cmd.Parameters.Add("@femovim", SqlDbType.DateTime).Value = dfemovim;
                    }
                }
                if (pfebaja == "" || DateTime.TryParse(pfebaja, out dfebaja))
                {
                    // febaja is NULL unless tipomovi is "B" and the text is not one of the listed
                    // literals. For example, tipomovi "A" with "10/05/2012" stores NULL, while
                    // tipomovi "B" with the same text stores the parsed date.
                    if (pfebaja == "01/01/1904" | pfebaja == "" | pfebaja == "30/12/1904" | pfebaja == "01/01/0001" | ptipomovi != "B")
                    {
                        cmd.Parameters.Add("@febaja", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    else
                    {
                        cmd.Parameters.Add("@febaja", SqlDbType.DateTime).Value = dfebaja;
                    }
                }
                cmd.Parameters.Add("@destino", SqlDbType.NVarChar).Value = pdestino;
                cmd.Parameters.Add("@usuario", SqlDbType.NVarChar).Value = pusuario;

                // This inner try separates failures of the INSERT itself from failures while
                // binding parameters.
                try
                {
                    cmd.ExecuteNonQuery();
                    return "I";
                }
                catch (SqlCeException ex)
                {
                    foreach (SqlCeError err in ex.Errors)
                    {
                        // If any error in the collection carries native code 25016, the method
                        // reports "U" to the caller instead of an error message.
                        if (err.NativeError == 25016)
                        {
                            return "U";
                        }
                    }
                    // For other engine errors only the Message text is returned here, while the
                    // outer handlers return the longer ToString text.
                    return ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                // Engine errors raised before execution get the same 25016 check, and otherwise
                // return the full exception text.
                foreach (SqlCeError err in ex.Errors)
                {
                    if (err.NativeError == 25016)
                    {
                        try
                        {
                            return "U";
                        }
                        catch (Exception e)
                        {
                            return e.ToString();
                        }

                    }
                }
                return ex.ToString();
            }
            catch (Exception e)
            {
                // Any non-engine exception is returned as its ToString text, so callers must treat
                // any result other than "I" or "U" as an error description.
                return e.ToString();
            }
        }

        #endregion

        //update
        #region "Metodos Funcion UpdateVehiculo() "

        public string UpdateVehiculo(SqlCeConnection pconex, Int32 pidAUTOS, Int32 pidREPAPOSE, Int32 pidLOCALIDAD, Int32 pidMARCA, Int32 pidREPATITU, Int32 pcoduso, string pnume, string pauto, string ptipomovi, string pfealta, Int32 pmod, string pnro_int, string plet, Int32 pnumero, string ppat_nueva, string pnro_motor, string pnro_chasis, string ptitular, string pfac_estima, decimal ppreuni, string pobserva, string pfemovim, string pfebaja, string pdestino, string pusuario)
        {
            // Rewrites the AUTOS row matched by idREPAPOSE, nume and auto together. idAUTOS and
            // fealta are not part of the SET list, so they stay as stored, and idREPAPOSE, nume
            // and auto are set to the values they were matched by.
            string sql = "UPDATE AUTOS SET " +
            "  idREPAPOSE = @idREPAPOSE, " + "idLOCALIDAD = @idLOCALIDAD, " + "idMARCA = @idMARCA, " + "idREPATITU = @idREPATITU, " + "coduso = @coduso, " + "nume = @nume, " + "auto = @auto, " + "tipomovi = @tipomovi, " + "mod = @mod, " + "nro_int = @nro_int, " + "let = @let, " +
            "numero = @numero, " + "pat_nueva = @pat_nueva,  " + "nro_motor = @nro_motor, " + "nro_chasis = @nro_chasis, " + "titular = @titular, " + "fac_estima = @fac_estima, " + "preuni = @preuni, " + "observa = @observa, " + "femovim = @femovim, " + "febaja = @febaja, " + "destino = @destino, " + "usuario = @usuario " + "WHERE idREPAPOSE = @idREPAPOSE " + " and nume = @nume and auto = @auto"
            ;
            SqlCeCommand cmd = new SqlCeCommand(sql);
            try
            {
                // The parameters are added by name, so their order here does not need to match the
                // order in the SQL text.
                cmd.Parameters.Clear();
                cmd.Connection = pconex;
                cmd.Parameters.Add("@idREPAPOSE", SqlDbType.Decimal).Value = pidREPAPOSE;
                cmd.Parameters.Add("@idLOCALIDAD", SqlDbType.Decimal).Value = pidLOCALIDAD;
                cmd.Parameters.Add("@idMARCA", SqlDbType.Decimal).Value = pidMARCA;
                cmd.Parameters.Add("@idREPATITU", SqlDbType.Decimal).Value = pidREPATITU;
                cmd.Parameters.Add("@coduso", SqlDbType.Decimal).Value = pcoduso;
                cmd.Parameters.Add("@nume", SqlDbType.NVarChar).Value = pnume;
                cmd.Parameters.Add("@auto", SqlDbType.NVarChar).Value = pauto;
                cmd.Parameters.Add("@tipomovi", SqlDbType.NVarChar).Value = ptipomovi;
                cmd.Parameters.Add("@mod", SqlDbType.Decimal).Value = pmod;
                cmd.Parameters.Add("@nro_int", SqlDbType.NVarChar).Value = pnro_int;
                cmd.Parameters.Add("@let", SqlDbType.NVarChar).Value = plet;
                cmd.Parameters.Add("@numero", SqlDbType.Decimal).Value = pnumero;
                cmd.Parameters.Add("@pat_nueva", SqlDbType.NVarChar).Value = ppat_nueva;
                cmd.Parameters.Add("@nro_motor", SqlDbType.NVarChar).Value = pnro_motor;
                cmd.Parameters.Add("@nro_chasis", SqlDbType.NVarChar).Value = pnro_chasis;
                cmd.Parameters.Add("@titular", SqlDbType.NVarChar).Value = ptitular;
                cmd.Parameters.Add("@fac_estima", SqlDbType.NVarChar).Value = pfac_estima;
                cmd.Parameters.Add("@preuni", SqlDbType.Decimal).Value = ppreuni;
                cmd.Parameters.Add("@observa", SqlDbType.NVarChar).Value = pobserva;
                cmd.Parameters.Add("@destino", SqlDbType.NVarChar).Value = pdestino;

                cmd.Parameters.Add("@usuario", SqlDbType.NVarChar).Value = pusuario;
                // febaja is stored as NULL unless tipomovi is "B" and the text is not "",
                // "01/01/1904" or "30/12/1904". Unlike ActualizaCargaAut, "01/01/0001" is not in
                // this list.
                if (pfebaja == "01/01/1904" | pfebaja == "" | pfebaja == "30/12/1904" | ptipomovi != "B")
                {
                    cmd.Parameters.Add("@febaja", SqlDbType.DateTime).Value = DBNull.Value;
                }
                else
                {
                    // Convert.ToDateTime throws FormatException on text it cannot read. The catch
                    // at the end of this method returns that exception's text.
                    DateTime dtFebaja = Convert.ToDateTime(pfebaja);
                    cmd.Parameters.Add("@febaja", SqlDbType.DateTime).Value = dtFebaja;
                }
                // femovim becomes NULL for "" or "01/01/1904"; any other text is converted and can
                // fail the same way as febaja.
                if (pfemovim == "01/01/1904" | pfemovim == "")
                {
                    cmd.Parameters.Add("@femovim", SqlDbType.DateTime).Value = DBNull.Value;
                }
                else
                {
                    DateTime dtFemovim = Convert.ToDateTime(pfemovim);
                    cmd.Parameters.Add("@femovim", SqlDbType.DateTime).Value = dtFemovim;
                }
                try
                {
                    int filas = cmd.ExecuteNonQuery();
                    // "U" means exactly one row matched the key. "E" covers both no match and more
                    // than one matched row, since the key columns are not idAUTOS.
                    if (filas == 1)
                        return "U";
                    else
                        return "E";
                }
                catch (SqlCeException ex)
                {
                    // Engine errors during execution return only the message text, with no 25016
                    // special case here.
                    return ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                // Engine errors while binding return the full exception text.
                return ex.ToString();
            }
            catch (Exception e)
            {
                return e.ToString();
            }
        }

        #endregion

        #region "Método InsertVehiculo() "

        /// <summary>
        /// Inserts one AUTOS row and returns "I" on success or the exception text on failure.
        /// Unlike ActualizaCargaAut, it never returns "U".
        /// </summary>
        public string InsertVehiculo(SqlCeConnection pconex, Int32 pidAUTOS, Int32 pidREPAPOSE, Int32 pidLOCALIDAD, Int32 pidMARCA, Int32 pidREPATITU, Int32 pcoduso, string pnume, string pauto, string ptipomovi, string pfealta, Int32 pmod, string pnro_int, string plet, Int32 pnumero, string ppat_nueva, string pnro_motor, string pnro_chasis, string ptitular, string pfac_estima, decimal ppreuni, string pobserva, string pfemovim, string pfebaja, string pdestino, string pusuario)
        {
            string sql;
            sql = "INSERT INTO autos " + "(idAUTOS,idREPAPOSE,idLOCALIDAD, idMARCA,idREPATITU, coduso,nume,auto,tipomovi," + "mod,fealta, nro_int,let,numero, pat_nueva, nro_motor, nro_chasis, titular, fac_estima, preuni,observa,femovim,febaja," + "destino, usuario) " + "VALUES(@idAUTOS,@idREPAPOSE,@idLOCALIDAD, @idMARCA,@idREPATITU,@coduso,@nume,@auto,@tipomovi,@mod,@fealta, " + "@nro_int , @let, @numero , @pat_nueva, @nro_motor, " + "@nro_chasis, @titular, @fac_estima, @preuni ,@observa ,@femovim , @febaja , @destino,  " + "@usuario)";

            SqlCeCommand cmd = new SqlCeCommand(sql);

            try
            {
                cmd.Parameters.Clear();
                cmd.Connection = pconex;

                cmd.Parameters.Add("@idAUTOS", SqlDbType.Decimal).Value = pidAUTOS;
                cmd.Parameters.Add("@idREPAPOSE", SqlDbType.Decimal).Value = pidREPAPOSE;
                cmd.Parameters.Add("@idLOCALIDAD", SqlDbType.Decimal).Value = pidLOCALIDAD;
                cmd.Parameters.Add("@idMARCA", SqlDbType.Decimal).Value = pidMARCA;
                cmd.Parameters.Add("@idREPATITU", SqlDbType.Decimal).Value = pidREPATITU;
                cmd.Parameters.Add("@coduso", SqlDbType.Decimal).Value = pcoduso;
                cmd.Parameters.Add("@nume", SqlDbType.NVarChar).Value = pnume;
                cmd.Parameters.Add("@auto", SqlDbType.NVarChar).Value = pauto;
                cmd.Parameters.Add("@tipomovi", SqlDbType.NVarChar).Value = ptipomovi;
                cmd.Parameters.Add("@mod", SqlDbType.Decimal).Value = pmod;
                cmd.Parameters.Add("@nro_int", SqlDbType.NVarChar).Value = pnro_int;
                cmd.Parameters.Add("@let", SqlDbType.NVarChar).Value = plet;
                cmd.Parameters.Add("@numero", SqlDbType.Decimal).Value = pnumero;
                cmd.Parameters.Add("@pat_nueva", SqlDbType.NVarChar).Value = ppat_nueva;
                cmd.Parameters.Add("@nro_motor", SqlDbType.NVarChar).Value = pnro_motor;
                cmd.Parameters.Add("@nro_chasis", SqlDbType.NVarChar).Value = pnro_chasis;
                cmd.Parameters.Add("@titular", SqlDbType.NVarChar).Value = ptitular;
                cmd.Parameters.Add("@fac_estima", SqlDbType.NVarChar).Value = pfac_estima;
                cmd.Parameters.Add("@preuni", SqlDbType.Decimal).Value = ppreuni;
                cmd.Parameters.Add("@observa", SqlDbType.NVarChar).Value = pobserva;
                cmd.Parameters.Add("@destino", SqlDbType.NVarChar).Value = pdestino;
                cmd.Parameters.Add("@usuario", SqlDbType.NVarChar).Value = pusuario;
                // Uses the same febaja rule as UpdateVehiculo: NULL unless tipomovi is "B" and the
                // text is a real date, so a non-"B" movement never stores a baja date.
                if (pfebaja == "01/01/1904" | pfebaja == "" | pfebaja == "30/12/1904" | ptipomovi != "B")
                {
                    cmd.Parameters.Add("@febaja", SqlDbType.DateTime).Value = DBNull.Value;
                }
                else
                {
                    DateTime dtFebaja = Convert.ToDateTime(pfebaja);
                    cmd.Parameters.Add("@febaja", SqlDbType.DateTime).Value = dtFebaja;
                }
                // femovim is stamped with the local time of the insert rather than converted from
                // a string.
                cmd.Parameters.Add("@femovim", SqlDbType.DateTime).Value = DateTime.Now;
                // fealta becomes NULL for "" or "01/01/1904"; otherwise Convert.ToDateTime runs,
                // and text it cannot read ends in the general catch below.
                if (pfealta == "01/01/1904" | pfealta == "")
                {
                    cmd.Parameters.Add("@fealta", SqlDbType.DateTime).Value = DBNull.Value;
                }
                else
                {
                    DateTime dtfealta = Convert.ToDateTime(pfealta);
                    cmd.Parameters.Add("@fealta", SqlDbType.DateTime).Value = dtfealta;
                }

                // The return value of ExecuteNonQuery is not checked; reaching the next line means
                // the INSERT did not throw.
                cmd.ExecuteNonQuery();
                return "I";
            }
            catch (SqlCeException ex)
            {
                foreach (SqlCeError err in ex.Errors)
                {
                    if (err.NativeError == 25016)
                    {
                    }
                    else
                    {
                        string errmsg = string.Format("{0}: {1}", err.NativeError, err.Message);
                    }
                }
                // Every engine error, including native code 25016, ends up here as the full
                // exception text.
                return ex.ToString();
            }
            catch (Exception er)
            {
                return er.ToString();
            }
        }

        #endregion

        #region "Metodo ObtenerCantidadAltas() "

        /// <summary>
        /// Counts the rows with tipomovi 'A' that satisfy the caller's condition, joined to
        /// REPARTICION as r.
        /// </summary>
        public decimal ObtenerCantidadAltas(SqlCeConnection conex, string donde)
        {
            decimal res;
            res = 0;
            string sql;
            sql = "select count(*) from autos a " + "INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where (a.tipomovi = 'A') AND " + donde;

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            object retval = cmd.ExecuteScalar();

            // The count comes back as an object and is parsed from its string form, falling back
            // to 0 if parsing fails.
            if (!decimal.TryParse(retval.ToString(), out res))
                res = 0;

            return res;
        }

        #endregion
        #region "Metodo ObtenerCantidadInventario() "

        /// <summary>
        /// Counts the tipomovi 'I' rows matching donde, with the same join and parse fallback as
        /// ObtenerCantidadAltas.
        /// </summary>
        public decimal ObtenerCantidadInventario(SqlCeConnection conex, string donde)
        {
            decimal res;
            res = 0;
            string sql;
            sql = "select count(*) from autos a " + "INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where (a.tipomovi = 'I') AND " + donde;

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            object retval = cmd.ExecuteScalar();

            if (!decimal.TryParse(retval.ToString(), out res))
                res = 0;

            return res;
        }

        #endregion
        #region "Metodo ObtenerCantidadBajas() "

        /// <summary>
        /// Counts the tipomovi 'B' rows matching donde, with the same join and parse fallback.
        /// </summary>
        public decimal ObtenerCantidadBajas(SqlCeConnection conex, string donde)
        {
            decimal res;
            res = 0;
            string sql;
            sql = "select count(*) from autos a " + "INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where (a.tipomovi = 'B') AND " + donde;

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            object retval = cmd.ExecuteScalar();

            if (!decimal.TryParse(retval.ToString(), out res))
                res = 0;

            return res;
        }

        #endregion
        #region "Metodo ObtenerSumaAltas() "

        /// <summary>
        /// Sums preuni for tipomovi 'A' rows matching donde. COALESCE gives 0 when nothing matches,
        /// and the parse step also falls back to 0.
        /// </summary>
        public decimal ObtenerSumaAltas(SqlCeConnection conex, string donde)
        {
            decimal res;
            res = 0;
            string sql;
            sql = "select COALESCE(SUM(preuni), 0) " + "from autos a " + "INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where (a.tipomovi = 'A') AND " + donde;

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            object retval = cmd.ExecuteScalar();

            if (!decimal.TryParse(retval.ToString(), out res))
                res = 0;

            return res;
        }

        #endregion
        #region "Metodo ObtenerSumaInventario() "

        /// <summary>
        /// Sums preuni for tipomovi 'I' rows matching donde. Adding this to ObtenerSumaAltas gives
        /// the same total as ObtenerSumaImporte for the same condition.
        /// </summary>
        public decimal ObtenerSumaInventario(SqlCeConnection conex, string donde)
        {
            decimal res;
            res = 0;
            string sql;
            sql = "select COALESCE(SUM(preuni), 0) " + "from autos a " + "INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where (a.tipomovi = 'I') AND " + donde;

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            object retval = cmd.ExecuteScalar();

            if (!decimal.TryParse(retval.ToString(), out res))
                res = 0;

            return res;
        }

        #endregion
        #region "Metodo ObtenerSumaBajas() "

        /// <summary>
        /// Sums preuni for tipomovi 'B' rows matching donde, the one type ObtenerSumaImporte leaves
        /// out.
        /// </summary>
        public decimal ObtenerSumaBajas(SqlCeConnection conex, string donde)
        {
            decimal res;
            res = 0;
            string sql;
            sql = "select COALESCE(SUM(preuni), 0) " + "from autos a " + "INNER JOIN REPARTICION r ON a.idREPAPOSE = r.idREPARTICION " + " Where (a.tipomovi = 'B') AND " + donde;

            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            object retval = cmd.ExecuteScalar();

            if (!decimal.TryParse(retval.ToString(), out res))
                res = 0;

            return res;
        }

        #endregion

        #endregion
        #region "Métodos de TRABAUT"

        #region "Método ValidarTRABAUT() "

        /// <summary>
        /// Ensures TRABAUT exists by counting its entry in INFORMATION_SCHEMA.TABLES and creating
        /// it when the count is 0. Existing rows are kept, and "OK" is returned either way.
        /// </summary>
        public string ValidarTRABAUT(SqlCeConnection pconex)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = pconex;
            cmd.CommandText = " SELECT COUNT(*) AS Expr1 " + "FROM INFORMATION_SCHEMA.TABLES AS t1 " + " WHERE (t1.table_name = 'TRABAUT')";

            // The scalar is converted through its string form; 0 means the table is absent.
            int existe = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            if (existe == 0)
            {
                CrearTRABAUT(pconex);
            }
            return "OK";
        }

        #endregion
        #region "Método LimpiarTRABAUT() "

        /// <summary>
        /// Leaves TRABAUT empty with a fresh schema: it creates the table when absent, or drops and
        /// recreates it when present.
        /// </summary>
        public string LimpiarTRABAUT(SqlCeConnection pconex)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = pconex;
            cmd.CommandText = " SELECT COUNT(*) AS Expr1 " + "FROM INFORMATION_SCHEMA.TABLES AS t1 " + " WHERE (t1.table_name = 'TRABAUT')";

            int existe = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            if (existe == 0)
            {
                //no hay taba
                CrearTRABAUT(pconex);
            }
            else
            {
                // Dropping first is required because CrearTRABAUT issues a plain CREATE TABLE,
                // which would fail on an existing table.
                string drop = "DROP TABLE [TRABAUT];";
                cmd = new SqlCeCommand(drop, pconex);
                cmd.ExecuteNonQuery();
                CrearTRABAUT(pconex);
            }
            return "OK";
        }

        #endregion
        #region "Método CrearTRABAUT() "

        /// <summary>
        /// Creates TRABAUT and then adds a primary key on id in a second statement. There is no
        /// existence check or catch here, so calling it while the table exists lets the engine
        /// exception reach the caller.
        /// </summary>
        public string CrearTRABAUT(SqlCeConnection pconex)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = pconex;
            // All columns are nullable except id, which must be NOT NULL for the primary key added
            // next.
            cmd.CommandText = "CREATE TABLE [TRABAUT] ( " + "[NUME] nvarchar(2) NULL , " + "[AUTO] nvarchar(4) NULL , " + "[TIPOMOVI] nvarchar(1) NULL, " + "[ORG1] numeric(2,0) NULL, " + "[DEP1] numeric(2,0) NULL, " + "[REP1] numeric(4,0) NULL, " + "[REPARTI1] nvarchar(50) NULL, " + "[DPTO] numeric(2,0) NULL, " + "[DIS] numeric(2,0) NULL, " + "[LOC] numeric(2,0) NULL, " + "[UBICACION] nvarchar(25) NULL, " + "[MOD] numeric(4,0) NULL, " + "[CODMARCA] nvarchar(5) NULL, " + "[MARCA] nvarchar(30) NULL, " + "[GRUMARCA] nvarchar(4) NULL, " + "[CODUSO] numeric(2,0) NULL, " + "[DETA_USO] nvarchar(30) NULL, " + "[NRO_INT] nvarchar(9) NULL, " + "[LET] nvarchar(2) NULL, " + "[NUMERO] numeric(8,0) NULL, " + "[PAT_NUEVA] nvarchar(12) NULL, " + "[NRO_MOTOR] nvarchar(25) NULL, " + "[NRO_CHASIS] nvarchar(20) NULL, " + "[ORG2] numeric(2,0) NULL, " + "[DEP2] numeric(2,0) NULL, " + "[REP2] numeric(4,0) NULL, " + "[REPARTI2] nvarchar(50) NULL, " + "[TITULAR] nvarchar(1) NULL, " + "[FAC_ESTIMA] nvarchar(1) NULL, " + "[PREUNI] numeric(16,2) NULL, " + "[DEVALUA] numeric(5,2) NULL, " + "[PREACT] numeric(12,2) NULL, " + "[OBSERVA] nvarchar(4000) NULL, " + "[FEMOVIM] datetime NULL, " + "[BAJA] nvarchar(1) NULL, " + "[FEBAJA] datetime NULL, " + "[DESTINO] nvarchar(1000) NULL, " + "[error] nvarchar(50) NULL, " + "[id] numeric(18,0) NOT NULL" + ")";
            cmd.ExecuteScalar();
            // The constraint is added after the table exists because it is issued as a separate
            // ALTER TABLE on the same command object.
            cmd.CommandText = "ALTER TABLE[TRABAUT] ADD CONSTRAINT[PK__TRABAUT__0000000000000646] PRIMARY KEY ([id])";
            cmd.ExecuteScalar();

            return "OK";
        }

        #endregion

        #endregion
    }
    #endregion

}
