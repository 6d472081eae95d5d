/*
 * Reads, writes and totals rows of the errormue table in a SQL Server Compact database, always
 * through a connection the caller passes in. The read methods fill DataTables, and most of them
 * sort by the same chain of organisational and account columns. Inserts and updates bind every
 * value as a parameter. Before binding, both normalise the money strings and blank a fixed date
 * string. InsertarErrores picks the next id itself by calling MaximoID. Each total method counts
 * the rows that match a tipomovi filter plus the caller's condition, and sums preact or cant only
 * when that count is non-zero; no state is kept between calls.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace WFInventario.Logica
{
    /// <summary>
    /// Stateless: every method builds its own command on the given connection. The methods that
    /// call ExecuteNonQuery or ExecuteScalar need that connection to be open already. Fill opens
    /// and closes a closed connection by itself.
    /// </summary>
    public class ErrorMuebBL
    {
        /// <summary>
        /// Returns every column of the row whose id matches, or an empty table if none does.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable dt = new DataTable();

            String sSql = "SELECT  copia,tipomovi,nume_mueb,cuenta,subcta,designa,compra,fecompra,detabien,estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion,fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja, destino,error,id   FROM errormue Where id = @id";

            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            // The id arrives as text and is converted to decimal to match the id column. A
            // non-numeric string throws FormatException before the query runs.
            cmd.Parameters.Add("@id", SqlDbType.Decimal).Value = Convert.ToDecimal(id);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            // Fill adds the columns and rows to dt, so the caller gets a new table on each call.
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns the whole table with the same column list as ObtenerUno.
        /// </summary>
        public DataTable ObtenerTodos(SqlCeConnection conex)
        {
            DataTable dt = new DataTable();

            // Sorts by organisation, dep, rep, department, dis, loc, inciso, parpri and parpar,
            // then by cuenta and subcta, so rows of one place and account come out together.
            String sSql = "SELECT  copia,tipomovi,nume_mueb,cuenta,subcta,designa,compra,fecompra,detabien,estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion,fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja, destino,error,id   FROM errormue " + " ORDER BY orga,dep,rep,dpto,dis,loc,inciso,parpri,parpar, cuenta,subcta";

            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns a smaller column set, with id first, for display. donde is appended verbatim
        /// after WHERE, so it must be a complete SQL condition; an empty string leaves a dangling
        /// WHERE and the query fails.
        /// </summary>
        public DataTable ObtenerGrid(SqlCeConnection conex, String donde)
        {
            DataTable dt = new DataTable("GridMuebles");

            // Uses the same sort order as ObtenerTodos, so both lists show rows in matching
            // sequence.
            String sSql = "SELECT id,tipomovi,nume_mueb,orga,dep,rep,dpto,dis,loc,inciso,parpri,parpar, cuenta,subcta,detabien, error FROM  errormue " + " Where " + donde + " order by orga,dep,rep,dpto,dis,loc,inciso,parpri,parpar, cuenta,subcta";

            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmd);
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Deletes every row matching the raw condition donde and returns how many were removed.
        /// The condition is inserted as text, so "1=1" empties the table.
        /// </summary>
        public int BorrarSeleccion(SqlCeConnection conex, String donde)
        {
            // There is no transaction here, so the delete takes effect as soon as ExecuteNonQuery
            // returns.
            String sSql = "DELETE FROM errormue Where " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            int i = cmd.ExecuteNonQuery();
            return i;
        }

        /// <summary>
        /// Inserts one row inside the caller's transaction and returns the affected count, normally
        /// 1. The idERROR argument is not used as passed: it is overwritten with the next free id.
        /// The caller's transaction must belong to conex.
        /// </summary>
        public int InsertarErrores(SqlCeConnection conex, String rcopia, String rtipomovi, String rnume_mueb, String rcuenta, String rsubcta, String rdesigna, String rcompra, String rfecompra_E, String rdetabien, String restado, int rcant, String rorga, String rdep, String rrep, String rdeta, String rinciso, String rparpri, String rparpar, String rdpto, String rdis, String rloc, String rubicacion, String rfac_estima, String rpreuni, String rdevalua, String rpretot, String rpreact, String robserva, String rfemovim_E, String rfebaja_E, String rdestino, String rerror, int idERROR, SqlCeTransaction tran)
        {
            // The id is the current maximum plus one; for example, with a largest id of 41 the new
            // row gets 42. MaximoID runs its own command without the transaction.
            idERROR = MaximoID(conex) + 1;
            int i = 0;

            // The four money strings have decimal commas turned into dots before storage; for
            // example, "1234,50" becomes "1234.50". Any other text passes through unchanged.
            rpreuni = rpreuni.Replace(",", ".");
            rdevalua = rdevalua.Replace(",", ".");
            rpretot = rpretot.Replace(",", ".");
            rpreact = rpreact.Replace(",", ".");

            // A date parameter that equals this exact date string is stored as an empty string
            // instead. Only an exact match on the whole value is replaced.
            if (rfecompra_E == "30/12/1899") rfecompra_E = "";
            if (rfemovim_E == "30/12/1899") rfemovim_E = "";
            if (rfebaja_E == "30/12/1899") rfebaja_E = "";
            // Inside the error text, every occurrence of the same date string is removed wherever
            // it appears, not only whole-value matches.
            rerror = rerror.Replace("30/12/1899", "");

            String sSql1 = "INSERT INTO errormue (copia,tipomovi,nume_mueb,cuenta,subcta, designa,compra,fecompra,detabien, estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion, fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja,destino,error,id) " +
               " VALUES(@rcopia,@rtipomovi,@rnume_mueb, @rcuenta,@rsubcta,@rdesigna,@rcompra,@rfecompra_E,@rdetabien,@restado, @rcant , @rorga , @rdep, @rrep, @rdeta ,@rinciso ,@rparpri ,@rparpar, @rdpto ,@rdis ,@rloc ,@rubicacion, @rfac_estima, @rpreuni, @rdevalua, @rpretot, @rpreact, @robserva, @rfemovim_E, @rfebaja_E, @rdestino, @rerror, @idERROR)";

            // The command gets its connection and transaction separately. The transaction must be
            // set before execution, or SQL Server Compact rejects a command on a connection with a
            // pending transaction.
            SqlCeCommand cmd = new SqlCeCommand(sSql1); cmd.Connection = conex;
            cmd.Transaction = tran;
            cmd.Parameters.Clear();
            cmd.Parameters.Add("@rcopia", SqlDbType.NVarChar).Value = rcopia;
            cmd.Parameters.Add("@rtipomovi", SqlDbType.NVarChar).Value = rtipomovi;
            cmd.Parameters.Add("@rnume_mueb", SqlDbType.NVarChar).Value = rnume_mueb;
            cmd.Parameters.Add("@rcuenta", SqlDbType.NVarChar).Value = rcuenta;
            cmd.Parameters.Add("@rsubcta", SqlDbType.NVarChar).Value = rsubcta;
            cmd.Parameters.Add("@rdesigna", SqlDbType.NVarChar).Value = rdesigna;
            cmd.Parameters.Add("@rcompra", SqlDbType.NVarChar).Value = rcompra;
            cmd.Parameters.Add("@rfecompra_E", SqlDbType.NVarChar).Value = rfecompra_E;
            cmd.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien;
            cmd.Parameters.Add("@restado", SqlDbType.NVarChar).Value = restado;
            cmd.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
            cmd.Parameters.Add("@rorga", SqlDbType.NVarChar).Value = rorga;
            cmd.Parameters.Add("@rdep", SqlDbType.NVarChar).Value = rdep;
            cmd.Parameters.Add("@rrep", SqlDbType.NVarChar).Value = rrep;
            cmd.Parameters.Add("@rdeta", SqlDbType.NVarChar).Value = rdeta;

            cmd.Parameters.Add("@rinciso", SqlDbType.NVarChar).Value = rinciso;
            cmd.Parameters.Add("@rparpri", SqlDbType.NVarChar).Value = rparpri;
            cmd.Parameters.Add("@rparpar", SqlDbType.NVarChar).Value = rparpar;
            cmd.Parameters.Add("@rdpto", SqlDbType.NVarChar).Value = rdpto;
            cmd.Parameters.Add("@rdis", SqlDbType.NVarChar).Value = rdis;
            cmd.Parameters.Add("@rloc", SqlDbType.NVarChar).Value = rloc;
            cmd.Parameters.Add("@rubicacion", SqlDbType.NVarChar).Value = rubicacion;
            cmd.Parameters.Add("@rfac_estima", SqlDbType.NVarChar).Value = rfac_estima;
            cmd.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
            cmd.Parameters.Add("@rdevalua", SqlDbType.NVarChar).Value = rdevalua;

            cmd.Parameters.Add("@rpretot", SqlDbType.NVarChar).Value = rpretot;
            cmd.Parameters.Add("@rpreact", SqlDbType.NVarChar).Value = rpreact;
            cmd.Parameters.Add("@robserva", SqlDbType.NVarChar).Value = robserva;
            cmd.Parameters.Add("@rfemovim_E", SqlDbType.NVarChar).Value = rfemovim_E;
            cmd.Parameters.Add("@rfebaja_E", SqlDbType.NVarChar).Value = rfebaja_E;
            cmd.Parameters.Add("@rdestino", SqlDbType.NVarChar).Value = rdestino;
            cmd.Parameters.Add("@rerror", SqlDbType.NVarChar).Value = rerror;
            // The id is bound as Decimal, matching how ObtenerUno and ActualizaErrores address the
            // id column.
            cmd.Parameters.Add("@idERROR", SqlDbType.Decimal).Value = idERROR;

            // Returns the number of rows inserted; a constraint or type-conversion error from the
            // database surfaces here as an exception.
            i = cmd.ExecuteNonQuery();
            return i;
        }

        /// <summary>
        /// Rewrites every data column of the row whose id equals idERROR and returns the rows
        /// affected, 0 if no row has that id. Unlike the insert, it keeps the id it is given and
        /// takes no transaction.
        /// </summary>
        public int ActualizaErrores(SqlCeConnection conex, String rcopia, String rtipomovi, String rnume_mueb, String rcuenta, String rsubcta, String rdesigna, String rcompra, String rfecompra_E, String rdetabien, String restado, int rcant, String rorga, String rdep, String rrep, String rdeta, String rinciso, String rparpri, String rparpar, String rdpto, String rdis, String rloc, String rubicacion, String rfac_estima, String rpreuni, String rdevalua, String rpretot, String rpreact, String robserva, String rfemovim_E, String rfebaja_E, String rdestino, String rerror, int idERROR)
        {
            int i = 0;

            // Applies the same comma-to-dot change to the money values as InsertarErrores, so
            // edited and inserted rows store numbers in one format.
            rpreuni = rpreuni.Replace(",", ".");
            rdevalua = rdevalua.Replace(",", ".");
            rpretot = rpretot.Replace(",", ".");
            rpreact = rpreact.Replace(",", ".");
            // Blanks the same date string as on insert, both as a whole value and inside the error
            // text.
            if (rfecompra_E == "30/12/1899") rfecompra_E = "";
            if (rfemovim_E == "30/12/1899") rfemovim_E = "";
            if (rfebaja_E == "30/12/1899") rfebaja_E = "";
            rerror = rerror.Replace("30/12/1899", "");

            // The WHERE clause uses only id, so exactly the row read by ObtenerUno with that id is
            // changed. No other column is used to detect concurrent edits.
            String sSql1 = "UPDATE ERRORMUE SET  copia = @rcopia,  tipomovi = @rtipomovi, nume_mueb = @rnume_mueb, cuenta = @rcuenta, subcta = @rsubcta, designa = @rdesigna, compra = @rcompra, " +
                "fecompra = @rfecompra_E, detabien = @rdetabien, estado = @restado, cant = @rcant, orga = @rorga, dep = @rdep, rep = @rrep, deta = @rdeta, inciso = @rinciso, parpri = @rparpri, parpar = @rparpar, " +
                "dpto = @rdpto, dis = @rdis, loc = @rloc, ubicacion = @rubicacion, fac_estima= @rfac_estima, preuni = @rpreuni, devalua = @rdevalua, pretot = @rpretot, preact = @rpreact, observa = @robserva, " +
                "femovim = @rfemovim_E, febaja = @rfebaja_E,  destino = @rdestino, error = @rerror WHERE id = @idERROR";

            SqlCeCommand cmd = new SqlCeCommand(sSql1); cmd.Connection = conex;
            cmd.Parameters.Clear();
            cmd.Parameters.Add("@rcopia", SqlDbType.NVarChar).Value = rcopia;
            cmd.Parameters.Add("@rtipomovi", SqlDbType.NVarChar).Value = rtipomovi;
            cmd.Parameters.Add("@rnume_mueb", SqlDbType.NVarChar).Value = rnume_mueb;
            cmd.Parameters.Add("@rcuenta", SqlDbType.NVarChar).Value = rcuenta;
            cmd.Parameters.Add("@rsubcta", SqlDbType.NVarChar).Value = rsubcta;
            cmd.Parameters.Add("@rdesigna", SqlDbType.NVarChar).Value = rdesigna;
            cmd.Parameters.Add("@rcompra", SqlDbType.NVarChar).Value = rcompra;
            cmd.Parameters.Add("@rfecompra_E", SqlDbType.NVarChar).Value = rfecompra_E;
            cmd.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien;
            cmd.Parameters.Add("@restado", SqlDbType.NVarChar).Value = restado;
            cmd.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
            cmd.Parameters.Add("@rorga", SqlDbType.NVarChar).Value = rorga;
            cmd.Parameters.Add("@rdep", SqlDbType.NVarChar).Value = rdep;
            cmd.Parameters.Add("@rrep", SqlDbType.NVarChar).Value = rrep;
            cmd.Parameters.Add("@rdeta", SqlDbType.NVarChar).Value = rdeta;

            cmd.Parameters.Add("@rinciso", SqlDbType.NVarChar).Value = rinciso;
            cmd.Parameters.Add("@rparpri", SqlDbType.NVarChar).Value = rparpri;
            cmd.Parameters.Add("@rparpar", SqlDbType.NVarChar).Value = rparpar;
            cmd.Parameters.Add("@rdpto", SqlDbType.NVarChar).Value = rdpto;
            cmd.Parameters.Add("@rdis", SqlDbType.NVarChar).Value = rdis;
            cmd.Parameters.Add("@rloc", SqlDbType.NVarChar).Value = rloc;
            cmd.Parameters.Add("@rubicacion", SqlDbType.NVarChar).Value = rubicacion;
            cmd.Parameters.Add("@rfac_estima", SqlDbType.NVarChar).Value = rfac_estima;
            cmd.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
            cmd.Parameters.Add("@rdevalua", SqlDbType.NVarChar).Value = rdevalua;

            cmd.Parameters.Add("@rpretot", SqlDbType.NVarChar).Value = rpretot;
            cmd.Parameters.Add("@rpreact", SqlDbType.NVarChar).Value = rpreact;
            cmd.Parameters.Add("@robserva", SqlDbType.NVarChar).Value = robserva;
            cmd.Parameters.Add("@rfemovim_E", SqlDbType.NVarChar).Value = rfemovim_E;
            cmd.Parameters.Add("@rfebaja_E", SqlDbType.NVarChar).Value = rfebaja_E;
            cmd.Parameters.Add("@rdestino", SqlDbType.NVarChar).Value = rdestino;
            cmd.Parameters.Add("@rerror", SqlDbType.NVarChar).Value = rerror;
            // Binding idERROR as Decimal lets it match the id column type used in ObtenerUno.
            cmd.Parameters.Add("@idERROR", SqlDbType.Decimal).Value = idERROR;

            // Returns the affected row count so the caller can tell a missing id (0) from a
            // successful update (1).
            i = cmd.ExecuteNonQuery();
            return i;
        }

        /// <summary>
        /// Returns the largest id in the table, or 0 when the table is empty.
        /// </summary>
        public int MaximoID(SqlCeConnection conex)
        {
            String sSql = "SELECT MAX(id)FROM errormue";
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            // On an empty table MAX returns DBNull, whose ToString is an empty string. That case
            // is caught on the next line and turned into 0, so the first insert gets id 1.
            String m = cmd.ExecuteScalar().ToString();
            if (m == null || m == "")
                m = "0";
            // A maximum that is not a whole number in Int32 range makes Convert.ToInt32 throw.
            int id_max = Convert.ToInt32(m);
            return id_max;
        }

        /// <summary>
        /// Counts all rows, ignoring any filter.
        /// </summary>
        public int ObtenerTotal(SqlCeConnection conex)
        {
            String sSql = "select count(*) from errormue";
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            int total = Convert.ToInt32(cmd.ExecuteScalar());
            return total;
        }

        /// <summary>
        /// Sums preact over rows with tipomovi 'A' or 'I' that also satisfy donde. donde is joined
        /// with AND, must be a full condition, and may refer to the table through alias e.
        /// </summary>
        public decimal ObtenerSumaImporte(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            // The SUM runs only when at least one row matches. SUM over no rows yields NULL, which
            // Convert.ToDecimal would not turn into 0, so with zero matches the method returns 0.
            if (totalm != 0)
            {
                // preact is converted to Float in SQL before summing, so each stored value must
                // parse as a number with a dot decimal separator, as the write methods store it.
                String sSql1 = "select sum(convert(Float,preact)) from errormue e " + " Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                // The Float total is converted to decimal; for example, rows with preact "10.5"
                // and "4.5" give 15.
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Same count-then-sum pattern as ObtenerSumaImporte, limited to rows with tipomovi 'A'.
        /// </summary>
        public decimal ObtenerSumaAltas(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'A') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(Float,preact)) from errormue e " + " Where (e.tipomovi = 'A') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Same count-then-sum pattern over preact, limited to tipomovi 'I'; together with the 'A'
        /// total it adds up to ObtenerSumaImporte for the same donde.
        /// </summary>
        public decimal ObtenerSumaInventario(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'I') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(Float,preact)) from errormue e " + " Where (e.tipomovi = 'I') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Sums preact for rows with tipomovi 'B' that also satisfy donde, returning 0 when none
        /// match.
        /// </summary>
        public decimal ObtenerSumaBajas(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'B') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(Float,preact)) from errormue e " + " Where (e.tipomovi = 'B') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Sums preact for rows with tipomovi 'L' that also satisfy donde, returning 0 when none
        /// match.
        /// </summary>
        public decimal ObtenerSumaTrasnfer(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'L') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(Float,preact)) from errormue e " + " Where (e.tipomovi = 'L') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Adds up the cant column, not row counts, for tipomovi 'A' or 'I' plus donde. For
        /// example, two matching rows with cant 3 and 5 give 8.
        /// </summary>
        public decimal ObtenerCantidadBienes(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                // cant is converted to decimal in SQL, so the total comes back exact and
                // Convert.ToDecimal needs no floating-point step.
                String sSql1 = "select sum(convert(decimal,cant)) from errormue e " + " Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Sums cant for tipomovi 'A' with donde, and returns 0 when the count query finds no row.
        /// </summary>
        public decimal ObtenerCantidadAltas(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'A') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(decimal,cant)) from errormue e " + " Where (e.tipomovi = 'A') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Sums cant for tipomovi 'I' with donde; added to the 'A' total it equals
        /// ObtenerCantidadBienes for the same condition.
        /// </summary>
        public decimal ObtenerCantidadInventario(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'I') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(decimal,cant)) from errormue e " + " Where (e.tipomovi = 'I') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Sums cant for tipomovi 'B' with donde, and returns 0 when nothing matches.
        /// </summary>
        public decimal ObtenerCantidadBajas(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'B') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(decimal,cant)) from errormue e " + " Where (e.tipomovi = 'B') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

        /// <summary>
        /// Sums cant for tipomovi 'L' with donde, following the same count-then-sum order as the
        /// other total methods.
        /// </summary>
        public decimal ObtenerCantidadTransfer(SqlCeConnection conex, String donde)
        {
            decimal saldo = 0;
            String sSql = "select Count(*) from errormue e " + " Where (e.tipomovi = 'L') AND " + donde;
            SqlCeCommand cmd = new SqlCeCommand(sSql, conex);
            String total = cmd.ExecuteScalar().ToString();
            int totalm = Convert.ToInt32(total);
            if (totalm != 0)
            {
                String sSql1 = "select sum(convert(decimal,cant)) from errormue e " + " Where (e.tipomovi = 'L') AND " + donde;
                SqlCeCommand cmd1 = new SqlCeCommand(sSql1, conex);
                object st = cmd1.ExecuteScalar();
                saldo = Convert.ToDecimal(st);
            }
            return saldo;
        }

    }
}
