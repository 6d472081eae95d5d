/*
 * Reads, counts, sums, inserts, updates and deletes rows of the MUEBLES table in a SQL Server
 * Compact database through ADO.NET commands run on a connection the caller passes in. Lookups
 * match rows on key columns plus text fields. The grid, total and delete-by-selection methods
 * splice a caller-built SQL condition ("donde") into their WHERE clause, next to the table aliases
 * m (MUEBLES), r (REPARTICION) and n (NOMENCLA). Inserts get their new id from MaximoID, so they
 * depend on reading MAX(idMUEBLES) on the same connection just before the INSERT. The class keeps
 * no state, so any method can be called in any order.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace WFInventario.Logica
{
    /// <summary>
    /// Stateless access methods for MUEBLES; each call builds its own SqlCeCommand on the given
    /// connection, and none of them opens or closes it.
    /// </summary>
    public class MueblesBL
    {
        #region Muebles

        /// <summary>
        /// Returns the listed columns of the rows whose idMuebles equals id, passed as NVarChar so
        /// the database does the comparison; an unknown id gives an empty table with the columns,
        /// not null.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable dataTable = new DataTable();

            string cSQL = "SELECT idMuebles,idParcial,idReparticion,idLocalidad," +
                          "idNomencla,nume,mueb,tipomov,compra,fecompra," +
                          "detabien,estado,cantidad,facestima,preuni,observa," +
                          "febaja,destino,femovim,usuario FROM muebles Where idMuebles = @id";


            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            myCommand.Parameters.Add("@id", SqlDbType.NVarChar).Value = id;
            SqlCeDataAdapter da = new SqlCeDataAdapter(myCommand);
            da.Fill(dataTable);

            return (dataTable);
        }

        /// <summary>
        /// Counts MUEBLES rows that match all nine values: the three ids are written into the SQL
        /// text as integers, the six strings are bound as NVarChar parameters. A result of 0 means
        /// no matching row, anything else is the number of duplicates.
        /// </summary>
        public Int32 CuentaReg(SqlCeConnection conex, Int32 idNOMENCLA,
                                                Int32 idLOCALIDAD,
                                                Int32 idPARCIAL,
                                                String rnume,
                                                String rmueb,
                                                String rcant,
                                                String rpreuni,
                                                String rdetabien,
                                                String rfemovim)
        {
            // Verifica la existencia.
            string cSQL; cSQL = "SELECT count(*) FROM MUEBLES where idNOMENCLA = " + idNOMENCLA + " " +
                                                                    "AND idLOCALIDAD = " + idLOCALIDAD + " " +
                                                                    "AND idPARCIAL = " + idPARCIAL + " " +
                                                                    "AND nume = @rnume " +
                                                                    "AND mueb = @rmueb " +
                                                                    "AND cantidad = @rcant " +
                                                                    "AND preuni = @rpreuni " +
                                                                    "AND detabien = @rdetabien " +
                                                                    "AND femovim = @rfemovim";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            // Null strings are bound as empty strings, so a null argument only matches rows whose
            // column holds an empty string, never NULL columns; rcant and rpreuni are bound as
            // given, without that substitution.
            myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume ?? "";
            myCommand.Parameters.Add("@rmueb", SqlDbType.NVarChar).Value = rmueb ?? "";
            myCommand.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
            myCommand.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
            myCommand.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien ?? "";
            myCommand.Parameters.Add("@rfemovim", SqlDbType.NVarChar).Value = rfemovim ?? "";
            // count(*) always yields one row, so ExecuteScalar has a value here; it goes through
            // ToString before being converted to int.
            int cuenta = Convert.ToInt32(myCommand.ExecuteScalar().ToString());

            // Both branches return the same count, so a caller gets the raw number whether or not
            // a match was found.
            if (cuenta == 0)
            {
                return cuenta;
            }
            else
            {
                return (cuenta);
            }

        }

        /// <summary>
        /// Finds the idMUEBLES of the single row matching these values; unlike CuentaReg, mueb is
        /// not part of the match. Returns 0 when nothing matches and also when the match is
        /// ambiguous, so 0 cannot tell "missing" from "duplicated".
        /// </summary>
        public Int32 VerIDMueble(SqlCeConnection conex,
                                        Int32 idNOMENCLA,
                                                Int32 idLOCALIDAD,
                                                Int32 idPARCIAL,
                                                String rnume,
                                                String rcant,
                                                String rpreuni,
                                                String rdetabien,
                                                String rfemovim)
        {
            // Verifica la existencia.
            string cSQL; cSQL = "SELECT count(*) FROM MUEBLES where idNOMENCLA = " + idNOMENCLA + " " +
                                                                    "AND idLOCALIDAD = " + idLOCALIDAD + " " +
                                                                    "AND idPARCIAL = " + idPARCIAL + " " +
                                                                    "AND nume = @rnume " +
                                                                    "AND cantidad = @rcant " +
                                                                    "AND preuni = @rpreuni " +
                                                                    "AND detabien = @rdetabien " +
                                                                    "AND femovim = @rfemovim";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume ?? "";
            myCommand.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
            myCommand.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
            myCommand.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien ?? "";
            myCommand.Parameters.Add("@rfemovim", SqlDbType.NVarChar).Value = rfemovim ?? "";
            // First pass only counts, so the id query below runs only when exactly one row
            // qualifies and its scalar cannot come from an arbitrary duplicate.
            int cuenta = Convert.ToInt32(myCommand.ExecuteScalar().ToString());

            // Example: 0 matches returns 0; 1 match returns that row's id, such as 57; 3 matches
            // fall to the last else and return 0.
            if (cuenta == 0)
            {
                return cuenta;
            }
            else if (cuenta == 1)
            {
                // Same conditions and parameters as the count query, with idMUEBLES selected
                // instead; the two statements must stay in step, or the id could belong to a row
                // the count did not see.
                cSQL = "SELECT idMUEBLES FROM MUEBLES where idNOMENCLA = " + idNOMENCLA + " " +
                                                                    "AND idLOCALIDAD = " + idLOCALIDAD + " " +
                                                                    "AND idPARCIAL = " + idPARCIAL + " " +
                                                                    "AND nume = @rnume " +
                                                                    "AND cantidad = @rcant " +
                                                                    "AND preuni = @rpreuni " +
                                                                    "AND detabien = @rdetabien " +
                                                                    "AND femovim = @rfemovim";

                myCommand = new SqlCeCommand(cSQL, conex);
                myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume ?? "";
                myCommand.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
                myCommand.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
                myCommand.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien ?? "";
                myCommand.Parameters.Add("@rfemovim", SqlDbType.NVarChar).Value = rfemovim ?? "";
                cuenta = Convert.ToInt32(myCommand.ExecuteScalar().ToString());

                return cuenta;
            }
            else
            { return 0; }
        }

        /// <summary>
        /// Counts rows that match all four ids plus nume, mueb and tipomov, binding null strings as
        /// empty strings; the result is the plain row count, with 0 meaning no match.
        /// </summary>
        public Int32 CuentaReg1(SqlCeConnection conex, Int32 idREPARTICION,
                                                        Int32 idLOCALIDAD,
                                                        Int32 idPARCIAL,
                                                        Int32 idNOMENCLA,
                                                        String rnume,
                                                        String rmueb,
                                                        String rtipomovi)
        {
            // Verifica la existencia.
            string cSQL; cSQL = "SELECT count(*) FROM MUEBLES where idREPARTICION = " + idREPARTICION + " " +
                                                                   "AND idLOCALIDAD = " + idLOCALIDAD + " " +
                                                                   "AND idPARCIAL = " + idPARCIAL + " " +
                                                                   "AND idNOMENCLA = " + idNOMENCLA + " " +
                                                                   "AND nume = @rnume " +
                                                                   "AND mueb = @rmueb " +
                                                                   "AND tipomov = @rtipomovi";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume ?? "";
            myCommand.Parameters.Add("@rmueb", SqlDbType.NVarChar).Value = rmueb ?? "";
            myCommand.Parameters.Add("@rtipomovi", SqlDbType.NVarChar).Value = rtipomovi ?? "";
            // The count comes back as one scalar; both branches below return it unchanged.
            int cuenta = Convert.ToInt32(myCommand.ExecuteScalar().ToString());

            if (cuenta == 0)
            {
                return cuenta;
            }
            else
            {
                return (cuenta);
            }

        }

        /// <summary>
        /// Works like VerIDMueble but matches on idREPARTICION as well and leaves out the femovim
        /// date, returning the single matching id or 0 for none or several matches.
        /// </summary>
        public Int32 VerIDMueble1(SqlCeConnection conex,Int32 idREPARTICION,
                                                        Int32 idLOCALIDAD,
                                                        Int32 idPARCIAL,
                                                        Int32 idNOMENCLA,
                                                        String rnume,
                                                        String rcant,
                                                        String rpreuni,
                                                        String rdetabien)
        {
            // Verifica la existencia.
            string cSQL; cSQL = "SELECT count(*) FROM MUEBLES where idREPARTICION = " + idREPARTICION + " " +
                                                                   "AND idLOCALIDAD = " + idLOCALIDAD + " " +
                                                                   "AND idPARCIAL = " + idPARCIAL + " " +
                                                                   "AND idNOMENCLA = " + idNOMENCLA + " " +
                                                                   "AND nume = @rnume " +
                                                                   "AND cantidad = @rcant " +
                                                                   "AND preuni = @rpreuni " +
                                                                   "AND detabien = @rdetabien";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume ?? "";
            myCommand.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
            myCommand.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
            myCommand.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien ?? "";
            // Example: if two rows share these ids, nume, quantity, price and detail, the count is
            // 2 and the method returns 0 rather than either id.
            int cuenta = Convert.ToInt32(myCommand.ExecuteScalar().ToString());

            if (cuenta == 0)
            {
                return cuenta;
            }
            else if (cuenta == 1)
            {
                // The conditions are written in a different order than in the count query but are
                // the same set, so the single id found is the row that was counted.
                cSQL = "SELECT idMUEBLES FROM MUEBLES where idREPARTICION = " + idREPARTICION + " " +
                                                                    "AND idNOMENCLA = " + idNOMENCLA + " " +
                                                                    "AND idLOCALIDAD = " + idLOCALIDAD + " " +
                                                                    "AND idPARCIAL = " + idPARCIAL + " " +
                                                                    "AND nume = @rnume " +
                                                                    "AND cantidad = @rcant " +
                                                                    "AND preuni = @rpreuni " +
                                                                    "AND detabien = @rdetabien";

                myCommand = new SqlCeCommand(cSQL, conex);
                myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume ?? "";
                myCommand.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
                myCommand.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
                myCommand.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien ?? "";
                cuenta = Convert.ToInt32(myCommand.ExecuteScalar().ToString());

                return cuenta;
            }
            else
            { return 0; }
        }

        /// <summary>
        /// Loads the rows for the browsing grid into a table named "GridMuebles", with repartition
        /// names from REPARTICION; donde is inserted as raw SQL, so it must be a valid condition
        /// and may use the aliases m, r and n.
        /// </summary>
        public DataTable ObtenerGrid(SqlCeConnection conex,string donde)
        {
            DataTable dataTable = new DataTable("GridMuebles");

            // Inner joins drop any MUEBLES row whose idREPARTICION or idNOMENCLA has no partner
            // row, so such rows never show in the grid even if donde would match them. Rows come
            // sorted by org, dep, rep, then nume and mueb.
            string cSQL = "SELECT idmuebles,tipomov,nume,mueb,r.org,r.dep,r.rep,compra,fecompra," +
                          "preuni,detabien " +
                          " FROM  MUEBLES m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where " + donde + " ORDER BY r.org,r.dep,r.rep,nume,mueb";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);


            SqlCeDataAdapter da = new SqlCeDataAdapter(myCommand);
            da.Fill(dataTable);

            return (dataTable);
        }

        /// <summary>
        /// Deletes every MUEBLES row selected by donde and returns how many rows ExecuteNonQuery
        /// reports as affected.
        /// </summary>
        public Int32 BorrarSeleccion(SqlCeConnection conex, string donde)
        {
            // The selection runs in a subquery that joins only REPARTICION, so donde may use the
            // aliases m and r but not n here, unlike in the grid and sum queries.
            string cSQL = "DELETE FROM muebles " +
                          " Where idMuebles in( SELECT idmuebles " +
                          " FROM  MUEBLES m " +
                          " INNER JOIN REPARTICION r" +
                          "   ON m.idREPARTICION = r.idREPARTICION " +
                          " Where " + donde + ")";


            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            
            Int32 seguro = myCommand.ExecuteNonQuery();

            return seguro;
        }

        /// <summary>
        /// Empties the MUEBLES table and returns the number of rows removed; "Where 1=1" matches
        /// every row.
        /// </summary>
        public Int32 BorrarTodosMue(SqlCeConnection conex)
        {
            string cSQL = "DELETE FROM muebles " +
                          " Where 1=1";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            Int32 seguro = myCommand.ExecuteNonQuery();

            return seguro;
        }

        /// <summary>
        /// Deletes rows by id given as text, returning the affected row count, which lets the
        /// caller see 0 when the id did not exist.
        /// </summary>
        public Int32 BorrarUnMueble(SqlCeConnection conex, string p_idMueble)
        {
            string cSQL = "DELETE FROM muebles " +
                          "where idMuebles = @p_idMueble";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            // A null id becomes an empty string, so the delete runs and removes whatever rows
            // compare equal to "" instead of failing on a missing value.
            myCommand.Parameters.Add("@p_idMueble", SqlDbType.NVarChar).Value = p_idMueble ?? "";

            Int32 seguro = myCommand.ExecuteNonQuery();

            return seguro;
        }



        /// <summary>
        /// Adds up pretot over rows whose tipomov is 'A' or 'I' that also satisfy donde; the other
        /// Suma methods repeat this pattern with one movement type each.
        /// </summary>
        public Decimal ObtenerSumaImporte(SqlCeConnection conex, string donde)
        {
            decimal Total;
            // donde is appended after "AND" without parentheses; since AND binds tighter than OR,
            // a donde such as "x OR y" would let rows matched by y through regardless of tipomov,
            // so callers should parenthesize conditions with OR.
            string cSQL = "select sum(pretot) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'A' or m.tipomov = 'I') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            // With no matching rows SUM returns NULL, which comes back as DBNull; its ToString is
            // "", TryParse fails and the method returns 0 instead of throwing. Parsing uses the
            // current culture.
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sum of pretot for tipomov 'A' rows within donde, returning 0 when none match.
        /// </summary>
        public Decimal ObtenerSumaAltas(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(pretot) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'A') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;
            
            return Total;
        }

        /// <summary>
        /// Sum of pretot for tipomov 'I' rows within donde, returning 0 when none match.
        /// </summary>
        public Decimal ObtenerSumaInventario(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(pretot) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'I') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sum of pretot for tipomov 'B' rows within donde; 'B' is also the only type for which the
        /// insert and update methods store a febaja date.
        /// </summary>
        public Decimal ObtenerSumaBajas(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(pretot) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'B') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sum of pretot for tipomov 'L' rows within donde, returning 0 when none match.
        /// </summary>
        public Decimal ObtenerSumaTrasnfer(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(pretot) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'L') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sums the cantidad column over all rows matching donde, whatever their tipomov, with the
        /// same joins as the grid and 0 for no rows.
        /// </summary>
        public Decimal ObtenerCantidadBienes(SqlCeConnection conex, string donde)
        {
            decimal Total;
            // No tipomov filter here, so donde is the whole condition and the parenthesizing rule
            // above does not apply.
            string cSQL = "select sum(cantidad) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sum of cantidad for tipomov 'A' rows within donde; a NULL sum becomes 0 as in the
        /// importe methods.
        /// </summary>
        public Decimal ObtenerCantidadAltas(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(cantidad) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'A') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sum of cantidad for tipomov 'I' rows within donde; a NULL sum becomes 0.
        /// </summary>
        public Decimal ObtenerCantidadInventario(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(cantidad) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'I') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sum of cantidad for tipomov 'B' rows within donde; a NULL sum becomes 0.
        /// </summary>
        public Decimal ObtenerCantidadBajas(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(cantidad) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'B') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }

        /// <summary>
        /// Sum of cantidad for tipomov 'L' rows within donde; a NULL sum becomes 0.
        /// </summary>
        public Decimal ObtenerCantidadTransfer(SqlCeConnection conex, string donde)
        {
            decimal Total;
            string cSQL = "select sum(cantidad) " +
                          " from muebles m " +
                          " INNER JOIN REPARTICION r ON m.idREPARTICION = r.idREPARTICION " +
                          " INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA " +
                          " Where (m.tipomov = 'L') AND " + donde;

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            object result = myCommand.ExecuteScalar();
            if (!decimal.TryParse(result.ToString(), out Total)) Total = 0;

            return Total;
        }


        #region Utilidades
        /// <summary>
        /// Counts every row in MUEBLES without joins, so, unlike the cantidad sums, rows lacking a
        /// REPARTICION or NOMENCLA partner are included.
        /// </summary>
        public int ObtenerTotal(SqlCeConnection conex)
        {
            string cSQL = "select count(*) from muebles";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            int total = Convert.ToInt32(myCommand.ExecuteScalar());

            return total;
        }

        /// <summary>
        /// Returns the largest idMUEBLES, or 0 when the table is empty, so InsertaCargaMue can add
        /// 1 to get the next id.
        /// </summary>
        public int MaximoID(SqlCeConnection conex)
        {
            // Devuelve maximo ID limpio.
            string cSQL = "SELECT MAX(idMUEBLES)" +
                          "FROM MUEBLES";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);

            // On an empty table MAX yields NULL, returned as DBNull, whose ToString is an empty
            // string.
            string result = myCommand.ExecuteScalar().ToString();
            // The empty string is mapped to "0" so that Convert.ToInt32 does not throw; an empty
            // table therefore makes the first inserted id 1.
            if (result == null || result == "") result = "0";

            int Cod = Convert.ToInt32(result);

            return Cod;
        }

        #endregion
        #endregion

        #region Carga y Actualiza MUEBLES

        /// <summary>
        /// Inserts one MUEBLES row inside the caller's transaction and reports the outcome as a
        /// string: "I" on success, "U" when the database returns native error 25016, or the
        /// exception message for any other SqlCeException. Text prices and dates are parsed here;
        /// anything that fails to parse is stored as 0 or NULL.
        /// </summary>
        public String InsertaCargaMue(SqlCeConnection conex,Int32 idMUEBLES,
                                            Int32 idPARCIAL,
                                            Int32 idREPARTICION,
                                            Int32 idLOCALIDAD,
                                            Int32 idNOMENCLA,
                                            String rnume ,
                                            String rmueb ,
                                            String rtipomovi ,
                                            String rcompra ,
                                            String rdetabien ,
                                            String restado ,
                                            Int32 rcant,
                                            String rfac_estima ,
                                            String rpreuni ,
                                            String rpreact ,
                                            String robserva ,
                                            String rfebaja ,
                                            String rfemovim ,
                                            String rfecompra ,
                                            String rdestino ,
                                            String Fe_Falta ,
                                            String rusuario ,
                                            SqlCeTransaction tran)
        {            
            DateTime valFecha;
            decimal valCant = 0;
            decimal valImpo = 0;

            // The idMUEBLES argument is overwritten, so the new row always gets MAX(idMUEBLES)+1:
            // with a largest id of 41 the row is inserted as 42. The MAX query runs on conex
            // without tran.
            idMUEBLES = MaximoID(conex) + 1;
                string Clave = idMUEBLES.ToString();
                string cSQL = "INSERT INTO muebles (idMUEBLES,idPARCIAL,idREPARTICION, "+
                                    "idLOCALIDAD,idNOMENCLA, nume,mueb,tipomov,compra,fecompra, "+ 
                                    "detabien,estado,cantidad,facestima, preuni,pretot,observa,febaja,destino, "+
                                    "femovim, usuario) " + 
                    "VALUES(@idMUEBLES,@idPARCIAL,@idREPARTICION, @idLOCALIDAD,@idNOMENCLA,@rnume,@rmueb,@rtipomovi,"+
                    "@rcompra,@rfecompra, @rdetabien , @restado , @rcant, @rfac_estima , @rpreuni , @rpretot ,  @robserva ,"+
                    "@rfebaja ,@rdestino, @rfemovim , @rusuario)";

                // Connection and Transaction are set separately; the transaction must belong to
                // conex, and the insert only persists once the caller commits tran.
                SqlCeCommand myCommand = new SqlCeCommand(cSQL);
                myCommand.Parameters.Clear();
                myCommand.Connection = conex;
                myCommand.Transaction = tran;

                myCommand.Parameters.Add("@idMUEBLES", SqlDbType.Decimal).Value = idMUEBLES;
                myCommand.Parameters.Add("@idPARCIAL", SqlDbType.Decimal).Value = idPARCIAL;
                myCommand.Parameters.Add("@idREPARTICION", SqlDbType.Decimal).Value = idREPARTICION;
                myCommand.Parameters.Add("@idLOCALIDAD", SqlDbType.Decimal).Value = idLOCALIDAD;
                myCommand.Parameters.Add("@idNOMENCLA", SqlDbType.Decimal).Value = idNOMENCLA;
                myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume;
                myCommand.Parameters.Add("@rmueb", SqlDbType.NVarChar).Value = rmueb;
                myCommand.Parameters.Add("@rtipomovi", SqlDbType.NVarChar).Value = rtipomovi;
                myCommand.Parameters.Add("@rcompra", SqlDbType.NVarChar).Value = rcompra;
                myCommand.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien;
                myCommand.Parameters.Add("@restado", SqlDbType.NVarChar).Value = restado;
                myCommand.Parameters.Add("@rcant", SqlDbType.Decimal).Value = rcant;
                myCommand.Parameters.Add("@rfac_estima", SqlDbType.NVarChar).Value = rfac_estima;

                // preuni and pretot are parsed as a pair: if rpreuni parses, preuni gets its value
                // and pretot gets rpreact or 0; if rpreuni fails, both become 0. Example: rpreuni
                // "abc" with rpreact "100" stores 0 and 0.
                if (decimal.TryParse(rpreuni, out valImpo))
                {
                    myCommand.Parameters.Add("@rpreuni", SqlDbType.Decimal).Value = valImpo;
                    if (decimal.TryParse(rpreact, out valImpo))
                    {
                        myCommand.Parameters.Add("@rpretot", SqlDbType.Decimal).Value = valImpo;
                    }
                    else
                    {
                        myCommand.Parameters.Add("@rpretot", SqlDbType.Decimal).Value = 0;
                    }
                }
                else
                {
                    myCommand.Parameters.Add("@rpreuni", SqlDbType.Decimal).Value = 0;
                    myCommand.Parameters.Add("@rpretot", SqlDbType.Decimal).Value = 0;
                }

                myCommand.Parameters.Add("@robserva", SqlDbType.NVarChar).Value = robserva;

                // febaja is stored only when rfebaja parses as a date, the movement type is "B",
                // and the text is not one of the three listed strings; every other case stores
                // NULL. Example: a valid date with type "A" still stores NULL.
                if (DateTime.TryParse(rfebaja, out valFecha))
                {
                    // The comparisons are on the exact text, so the same date written in another
                    // format is not caught by this check.
                    if ((rfebaja == "01/01/1904" || rfebaja == "" || rfebaja == "30/12/1904") || rtipomovi != "B")
                    {
                        myCommand.Parameters.Add("@rfebaja", SqlDbType.DateTime).Value = DBNull.Value; 
                    }
                    else
                    {
                        myCommand.Parameters.Add("@rfebaja", SqlDbType.DateTime).Value = valFecha;
                    }              
                }
                else myCommand.Parameters.Add("@rfebaja", SqlDbType.DateTime).Value = DBNull.Value;

                myCommand.Parameters.Add("@rdestino", SqlDbType.NVarChar).Value = rdestino;

                // Movement and purchase dates are stored when they parse as dates in the current
                // culture and as NULL otherwise, so bad text never stops the insert.
                if (DateTime.TryParse(rfemovim, out valFecha))
                {
                    myCommand.Parameters.Add("@rfemovim", SqlDbType.DateTime).Value = valFecha;
                }
                else myCommand.Parameters.Add("@rfemovim", SqlDbType.DateTime).Value = DBNull.Value;

                if (DateTime.TryParse(rfecompra, out valFecha))
                {
                    myCommand.Parameters.Add("@rfecompra", SqlDbType.DateTime).Value = valFecha;
                }
                else myCommand.Parameters.Add("@rfecompra", SqlDbType.DateTime).Value = DBNull.Value;

                myCommand.Parameters.Add("@rusuario", SqlDbType.NVarChar).Value = rusuario;

                // Ejecuta la operacion.
                try
                {
                    // Only a SqlCeException is caught below; any other exception leaves the method
                    // to the caller.
                    myCommand.ExecuteNonQuery();
                        return ("I");
                }

                catch (SqlCeException ex)
                {
                    // Scans all errors in the exception, and 25016 anywhere in the list makes the
                    // result "U" instead of the message text.
                    foreach (SqlCeError errornumber in ex.Errors)
                    {
                        // error existe ID.
                        if (errornumber.NativeError == 25016)
                        {
                                
                                return ("U");
                        }
                    }
                    // The message is returned as the result, so callers must treat any value other
                    // than "I" or "U" as an error text.
                    return (ex.Message);
                }

        }

        /// <summary>
        /// Updates the fields of every row that has the given idREPARTICION, nume and mueb, inside
        /// the caller's transaction, using the same parsing rules for prices and dates as the
        /// insert. The idMUEBLES argument is not used in the statement, and those three key values
        /// are only matched, never changed.
        /// </summary>
        public String ActualizaCargaMue(SqlCeConnection conex, Int32 idMUEBLES,
                                            Int32 idPARCIAL,
                                            Int32 idREPARTICION,
                                            Int32 idLOCALIDAD,
                                            Int32 idNOMENCLA,
                                            String rnume,
                                            String rmueb,
                                            String rtipomovi,
                                            String rcompra,
                                            String rdetabien,
                                            String restado,
                                            Int32 rcant,
                                            String rfac_estima,
                                            String rpreuni,
                                            String rpreact,
                                            String robserva,
                                            String rfebaja,
                                            String rfemovim,
                                            String rfecompra,
                                            String rdestino,
                                            String Fe_Falta,
                                            String rusuario,
                                            SqlCeTransaction tran)
        {
            DateTime valFecha;
            decimal valCant = 0;
            decimal valImpo = 0;

            // Ya viene idMUEBLES lleno y existente!
            
                string cSQL = "UPDATE MUEBLES SET idPARCIAL = @idPARCIAL, "+ 
                    " idLOCALIDAD = @idLOCALIDAD, "+
                    "idNOMENCLA = @idNOMENCLA, "+
                    "tipomov = @rtipomovi, "+
                    "compra = @rcompra, "+ 
                    "fecompra = @rfecompra, " +
                    "detabien = @rdetabien, "+
                    "estado = @restado, "+
                    "cantidad = @rcant, "+
                    "facestima= @rfac_estima, "+
                    "preuni = @rpreuni, " +
                    "pretot = @rpretot, " +
                    "observa = @robserva, "+
                    "febaja = @rfebaja,  " +
                    "destino = @rdestino, " +
                    "femovim = @rfemovim, " + 
                    "usuario = @rusuario "+
                    "WHERE idreparticion =  @idREPARTICION "+
                    "and nume = @rnume "+
                    "and mueb = @rmueb";


                // Since the WHERE clause matches on repartition, nume and mueb, several rows can
                // be changed at once, and a call that matches none changes nothing yet still
                // returns "U".
                SqlCeCommand myCommand = new SqlCeCommand(cSQL);
                myCommand.Parameters.Clear();
                myCommand.Connection = conex;
                // No try block wraps the execution, so database errors here propagate to the
                // caller, who is responsible for rolling back tran.
                myCommand.Transaction = tran;

                myCommand.Parameters.Add("@idPARCIAL", SqlDbType.Decimal).Value = idPARCIAL;
                myCommand.Parameters.Add("@idREPARTICION", SqlDbType.Decimal).Value = idREPARTICION;
                myCommand.Parameters.Add("@idLOCALIDAD", SqlDbType.Decimal).Value = idLOCALIDAD;
                myCommand.Parameters.Add("@idNOMENCLA", SqlDbType.Decimal).Value = idNOMENCLA;
                myCommand.Parameters.Add("@rnume", SqlDbType.NVarChar).Value = rnume;
                myCommand.Parameters.Add("@rmueb", SqlDbType.NVarChar).Value = rmueb;
                myCommand.Parameters.Add("@rtipomovi", SqlDbType.NVarChar).Value = rtipomovi;
                myCommand.Parameters.Add("@rcompra", SqlDbType.NVarChar).Value = rcompra;
                myCommand.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien;
                myCommand.Parameters.Add("@restado", SqlDbType.NVarChar).Value = restado;
                myCommand.Parameters.Add("@rcant", SqlDbType.Decimal).Value = rcant;
                myCommand.Parameters.Add("@rfac_estima", SqlDbType.NVarChar).Value = rfac_estima;

                // Same price rule as the insert: rpreact is only used when rpreuni parses;
                // otherwise both amounts become 0.
                if (decimal.TryParse(rpreuni, out valImpo))
                {
                    myCommand.Parameters.Add("@rpreuni", SqlDbType.Decimal).Value = valImpo;
                    if (decimal.TryParse(rpreact, out valImpo))
                    {
                        myCommand.Parameters.Add("@rpretot", SqlDbType.Decimal).Value = valImpo;
                    }
                    else
                    {
                        myCommand.Parameters.Add("@rpretot", SqlDbType.Decimal).Value = 0;
                    }
                }
                else
                {
                    myCommand.Parameters.Add("@rpreuni", SqlDbType.Decimal).Value = 0;
                    myCommand.Parameters.Add("@rpretot", SqlDbType.Decimal).Value = 0;
                }

                myCommand.Parameters.Add("@robserva", SqlDbType.NVarChar).Value = robserva;

                // Same febaja rule as the insert: a date is kept only for type "B" rows with a
                // parsable date that is not one of the three listed strings.
                if (DateTime.TryParse(rfebaja, out valFecha))
                {
                    if ((rfebaja == "01/01/1904" || rfebaja == "" || rfebaja == "30/12/1904") || rtipomovi != "B")
                    {
                        myCommand.Parameters.Add("@rfebaja", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    else
                    {
                        myCommand.Parameters.Add("@rfebaja", SqlDbType.DateTime).Value = valFecha;
                    }
                }
                else myCommand.Parameters.Add("@rfebaja", SqlDbType.DateTime).Value = DBNull.Value;

                myCommand.Parameters.Add("@rdestino", SqlDbType.NVarChar).Value = rdestino;

                if (DateTime.TryParse(rfemovim, out valFecha))
                {
                    myCommand.Parameters.Add("@rfemovim", SqlDbType.DateTime).Value = valFecha;
                }
                else myCommand.Parameters.Add("@rfemovim", SqlDbType.DateTime).Value = DBNull.Value;

                if (DateTime.TryParse(rfecompra, out valFecha))
                {
                    myCommand.Parameters.Add("@rfecompra", SqlDbType.DateTime).Value = valFecha;
                }
                else myCommand.Parameters.Add("@rfecompra", SqlDbType.DateTime).Value = DBNull.Value;

                myCommand.Parameters.Add("@rusuario", SqlDbType.NVarChar).Value = rusuario;

                // Ejecuta la operacion.
                myCommand.ExecuteNonQuery();
                // "U" is returned whenever ExecuteNonQuery does not throw, whatever the number of
                // rows it affected.
                return ("U");

        }

        /// <summary>
        /// Replaces the mueb value of the row with this idMUEBLES and returns the value it held
        /// before, outside any transaction; rnume is accepted but not used.
        /// </summary>
        public String ActualizaMueb(SqlCeConnection conex,Int32 idMUEBLES,
                                            String rnume,
                                            String rmueb)
                                           
        {
            // Ya viene idMUEBLES lleno y existente!

            string cSQL = "SELECT mueb FROM MUEBLES WHERE idMUEBLES = @idMUEBLES";

            SqlCeCommand myCommand = new SqlCeCommand(cSQL, conex);
            myCommand.Parameters.Add("@idMUEBLES", SqlDbType.Decimal).Value = idMUEBLES;
            
            // The old mueb is read before the update so it can be returned; if no row has this id,
            // ExecuteScalar returns null and the ToString call throws before anything is updated.
            string cambio = myCommand.ExecuteScalar().ToString();
            
            // The update targets the id alone, so exactly the row read above is changed, unlike
            // ActualizaCargaMue, which matches on repartition, nume and mueb.
            string rSQL = "UPDATE MUEBLES SET mueb = @rmueb " +
            "WHERE idMUEBLES = @idMUEBLES";


            SqlCeCommand myCommand1 = new SqlCeCommand(rSQL);
            myCommand1.Parameters.Clear();
            myCommand1.Connection = conex;

            myCommand1.Parameters.Add("@rmueb", SqlDbType.NVarChar).Value = rmueb;
            myCommand1.Parameters.Add("@idMUEBLES", SqlDbType.Decimal).Value = idMUEBLES;

            // Ejecuta la operacion.
            myCommand1.ExecuteNonQuery();
            // The returned string is the previous mueb, not the new one, which lets the caller
            // compare old and new values.
            return (cambio);

        }


        #endregion



    }
}
