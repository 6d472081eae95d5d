/*
 * Reads, writes and maintains the SISMUE table of a SQL Server Compact database. It can fetch one
 * row, all rows, or a filtered grid; insert, update or delete rows; count rows; find the highest
 * id; and sum pretot over rows of type A or I. It can also create, check or rebuild the table and
 * its numemueb index. Every method takes the caller's SqlCeConnection and builds a new command on
 * each call, so the class holds no state between calls. The table must exist before the query
 * methods run, and ValidarSISMUE and LimpiarSISMUE create it through CrearSISMUE when it is
 * missing.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data;

namespace WFInventario.Logica
{
    //----------------------------------------------------------------------------------------------
	public class SisMueBL
	{
    //----------------------------------------------------------------------------------------------
    public DataTable ObtenerUno(SqlCeConnection conex, string id)
    {
        // Returns the table even when nothing matches. Because CrearSISMUE makes id the primary
        // key, the result has zero or one rows.
        DataTable dt = new DataTable();
        string  sql = "SELECT  copia,tipomovi,nume_mueb,cuenta,subcta,designa,compra,fecompra,detabien,estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion,fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja, destino,error,id   FROM SISMUE Where id = @id";

        SqlCeCommand Comando = new SqlCeCommand(sql , conex);
        // The id text is converted with the current culture. Non-numeric text throws a
        // FormatException before any query runs, while a null string converts to 0.
        Comando.Parameters.Add("@id", SqlDbType.Decimal).Value = Convert.ToDecimal(id);
        SqlCeDataAdapter Adap = new SqlCeDataAdapter(Comando);
        // Fill opens a closed connection for the query and restores its state afterwards, so this
        // method works with the connection open or closed.
        Adap.Fill(dt);
        return dt;
    }
    //----------------------------------------------------------------------------------------------
    public DataTable ObtenerTodos(SqlCeConnection conex)
    {
        DataTable dt = new DataTable();
        // The ORDER BY runs from orga down to subcta, so rows of the same organisational and
        // account branch come out next to each other. The column list matches ObtenerUno, with id
        // last.
        string sql = "SELECT  copia,tipomovi,nume_mueb,cuenta,subcta,designa,compra,fecompra,detabien,estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion,fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja, destino,error,id   FROM SISMUE  ORDER BY orga,dep,rep,dpto,dis,loc,inciso,parpri,parpar, cuenta,subcta";

        SqlCeCommand Comando = new SqlCeCommand(sql, conex);
        SqlCeDataAdapter Adap = new SqlCeDataAdapter(Comando);
        Adap.Fill(dt);
        return dt;
    }
    //----------------------------------------------------------------------------------------------
    public DataTable ObtenerGrid(SqlCeConnection conex, string donde)
    {
        // The DataTable is named GridMuebles and carries only the columns a list view needs: id,
        // the classification keys, detabien and error.
        DataTable dt = new DataTable("GridMuebles");

        // donde is inserted verbatim after WHERE and must be a complete SQL condition. An empty
        // donde leaves "Where  order by", which fails to parse.
        string sql = "SELECT id,tipomovi,nume_mueb,orga,dep,rep,dpto,dis,loc,inciso,parpri,parpar, cuenta,subcta,detabien, error FROM  SISMUE  Where " + donde + 
                    " order by orga,dep,rep,dpto,dis,loc,inciso,parpri,parpar, cuenta,subcta"; 

        SqlCeCommand Comando = new SqlCeCommand(sql, conex);
        SqlCeDataAdapter Adap = new SqlCeDataAdapter(Comando);
        Adap.Fill(dt);
        return dt;
    }
    //----------------------------------------------------------------------------------------------
    public int BorrarSeleccion(SqlCeConnection conex, string donde)
    {
        // Deletes every row matching donde and returns how many were removed. donde has the same
        // requirement as in ObtenerGrid.
        string sql = "DELETE FROM sismue Where " + donde;

        SqlCeCommand Comando = new SqlCeCommand(sql);
        Comando.Connection = conex;
        // Unlike Fill, ExecuteNonQuery does not open the connection itself, so conex must already
        // be open.
        int retorno = Comando.ExecuteNonQuery();
        return retorno;
    }
    //----------------------------------------------------------------------------------------------
   public int InsertarSismue(SqlCeConnection conex, string rcopia, string rtipomovi, string rnume_mueb,
    string rcuenta, string rsubcta, string rdesigna, string rcompra, string rfecompra_E, string rdetabien,
    string restado, int rcant, string rorga, string rdep, string rrep, string rdeta,
    string rinciso, string rparpri, string rparpar, string rdpto, string rdis, string rloc,
    string rubicacion, string rfac_estima, string rpreuni, string rdevalua, string rpretot, string rpreact,
    string robserva, string rfemovim_E, string rfebaja_E, string rdestino, string rerror, string r_id)

    {
        // Returns the number of rows inserted, which is 1 when the INSERT succeeds.
        int cant = 0;

        // Every comma becomes a point, so "1234,50" is stored as "1234.50". This matches the
        // convert(Float, pretot) used in ObtenerSumaImporte. A value with both separators, such as
        // "1.234,50", becomes "1.234.50". A null price throws here, before any SQL runs.
        rpreuni    = rpreuni.Replace(",", ".");
        rdevalua   = rdevalua.Replace(",", ".");
        rpretot    = rpretot.Replace(",", ".");
        rpreact    = rpreact.Replace(",", ".");

        // Only an exact match of this date string is cleared to empty text. Any other spelling of
        // that date is stored unchanged.
        if (rfecompra_E == "30/12/1899") rfecompra_E = "";
        if (rfemovim_E == "30/12/1899" ) rfemovim_E  = "";
        if (rfebaja_E  == "30/12/1899" ) rfebaja_E   = "";
        // In rerror, every occurrence of the same string is removed anywhere in the text, not only
        // when it is the whole value.
        rerror = rerror.Replace("30/12/1899", "");

        // The column list and the VALUES list both hold 33 entries in the same order. Adding or
        // moving a column means changing both lists and the parameter block below.
        string sql = "INSERT INTO sismue " +
                    "(copia,tipomovi,nume_mueb,cuenta,subcta, designa,compra,fecompra,detabien, estado,cant," +
                    "orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion, fac_estima,preuni,devalua," +
                    "pretot,preact,observa,femovim,febaja,destino,error,id) "
                    +
                     " VALUES" +
                    "(@rcopia,@rtipomovi,@rnume_mueb, @rcuenta,@rsubcta,@rdesigna,@rcompra,@rfecompra_E,@rdetabien,@restado, @rcant , @rorga , @rdep, @rrep, @rdeta ,@rinciso ,@rparpri ,@rparpar, "
                    + "@rdpto ,@rdis ,@rloc ,@rubicacion, @rfac_estima, @rpreuni, @rdevalua, @rpretot, @rpreact, @robserva, @rfemovim_E, @rfebaja_E, @rdestino, @rerror, @id)";

        SqlCeCommand Comando = new SqlCeCommand(sql);
        Comando.Connection = conex;
        Comando.Parameters.Clear();
        Comando.Parameters.Add("@rcopia", SqlDbType.NVarChar).Value = rcopia;
        Comando.Parameters.Add("@rtipomovi", SqlDbType.NVarChar).Value = rtipomovi;
        Comando.Parameters.Add("@rnume_mueb", SqlDbType.NVarChar).Value = rnume_mueb;
        Comando.Parameters.Add("@rcuenta", SqlDbType.NVarChar).Value = rcuenta;

        Comando.Parameters.Add("@rsubcta", SqlDbType.NVarChar).Value = rsubcta;
        Comando.Parameters.Add("@rdesigna", SqlDbType.NVarChar).Value = rdesigna;
        Comando.Parameters.Add("@rcompra", SqlDbType.NVarChar).Value = rcompra;
        Comando.Parameters.Add("@rfecompra_E", SqlDbType.NVarChar).Value = rfecompra_E;
        Comando.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien;
        Comando.Parameters.Add("@restado", SqlDbType.NVarChar).Value = restado;
        Comando.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
        Comando.Parameters.Add("@rorga", SqlDbType.NVarChar).Value = rorga;
        Comando.Parameters.Add("@rdep", SqlDbType.NVarChar).Value = rdep;
        Comando.Parameters.Add("@rrep", SqlDbType.NVarChar).Value = rrep;
        Comando.Parameters.Add("@rdeta", SqlDbType.NVarChar).Value = rdeta;
        Comando.Parameters.Add("@rinciso", SqlDbType.NVarChar).Value = rinciso;
        Comando.Parameters.Add("@rparpri", SqlDbType.NVarChar).Value = rparpri;
        Comando.Parameters.Add("@rparpar", SqlDbType.NVarChar).Value = rparpar;
        Comando.Parameters.Add("@rdpto", SqlDbType.NVarChar).Value = rdpto;
        Comando.Parameters.Add("@rdis", SqlDbType.NVarChar).Value = rdis;
        Comando.Parameters.Add("@rloc", SqlDbType.NVarChar).Value = rloc;
        Comando.Parameters.Add("@rubicacion", SqlDbType.NVarChar).Value = rubicacion;
        Comando.Parameters.Add("@rfac_estima", SqlDbType.NVarChar).Value = rfac_estima;
        Comando.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
        Comando.Parameters.Add("@rdevalua", SqlDbType.NVarChar).Value = rdevalua;
        Comando.Parameters.Add("@rpretot", SqlDbType.NVarChar).Value = rpretot;
        Comando.Parameters.Add("@rpreact", SqlDbType.NVarChar).Value = rpreact;
        Comando.Parameters.Add("@robserva", SqlDbType.NVarChar).Value = robserva;
        Comando.Parameters.Add("@rfemovim_E", SqlDbType.NVarChar).Value = rfemovim_E;
        Comando.Parameters.Add("@rfebaja_E", SqlDbType.NVarChar).Value = rfebaja_E;
        Comando.Parameters.Add("@rdestino", SqlDbType.NVarChar).Value = rdestino;
        Comando.Parameters.Add("@rerror", SqlDbType.NVarChar).Value = rerror;
        // id is a NOT NULL primary key, so a null or duplicate r_id makes ExecuteNonQuery throw
        // instead of inserting a second row.
        Comando.Parameters.Add("@id", SqlDbType.NVarChar).Value = r_id;

        cant = Comando.ExecuteNonQuery();
        return cant;
    }
    //----------------------------------------------------------------------------------------------
    public int ActualizaSismue(SqlCeConnection conex, string rcopia, string rtipomovi, string rnume_mueb,
    string rcuenta, string rsubcta, string rdesigna, string rcompra, string rfecompra_E, string rdetabien,
    string restado, int rcant, string rorga, string rdep, string rrep, string rdeta,
    string rinciso, string rparpri, string rparpar, string rdpto, string rdis, string rloc,
    string rubicacion, string rfac_estima, string rpreuni, string rdevalua, string rpretot, string rpreact,
    string robserva, string rfemovim_E, string rfebaja_E, string rdestino, string rerror, int idERROR)
    {
        // Overwrites all 32 non-key columns of the row whose id equals idERROR. It returns 1 when
        // that row exists and 0 when it does not.
        int cant = 0;

        // Performs the same normalisation as InsertarSismue: commas to points and the fixed date
        // string blanked. Updated rows then store values in the same form as inserted ones.
        rpreuni    = rpreuni.Replace(",", ".");
        rdevalua   = rdevalua.Replace(",", ".");
        rpretot    = rpretot.Replace(",", ".");
        rpreact    = rpreact.Replace(",", ".");

        if (rfecompra_E == "30/12/1899") rfecompra_E = "";
        if (rfemovim_E == "30/12/1899" ) rfemovim_E  = "";
        if (rfebaja_E  == "30/12/1899" ) rfebaja_E   = "";
        rerror = rerror.Replace("30/12/1899", "");

        // id appears only in the WHERE clause, never in SET, so an update can't change a row's
        // key.
        string sql = "UPDATE sismue SET " +
        " copia = @rcopia," +
        " tipomovi = @rtipomovi," +
        " nume_mueb = @rnume_mueb," +
        " cuenta = @rcuenta," +
        " subcta = @rsubcta," +
        " designa = @rdesigna," +
        " compra = @rcompra," +
        " fecompra = @rfecompra_E," +
        " detabien = @rdetabien," +
        " estado = @restado," +
        " cant = @rcant," +
        " orga = @rorga," +
        " dep = @rdep," +
        " rep = @rrep," +
        " deta = @rdeta," +
        " inciso = @rinciso," +
        " parpri = @rparpri," +
        " parpar = @rparpar," +
        " dpto = @rdpto," +
        " dis = @rdis," +
        " loc = @rloc," +
        " ubicacion = @rubicacion," +
        " fac_estima= @rfac_estima," +
        " preuni = @rpreuni," +
        " devalua = @rdevalua," +
        " pretot = @rpretot," +
        " preact = @rpreact," +
        " observa = @robserva," +
        " femovim = @rfemovim_E," +
        " febaja = @rfebaja_E," +
        " destino = @rdestino," +
        " error = @rerror" +
        " WHERE id = @idERROR";

        SqlCeCommand Comando = new SqlCeCommand(sql);
        Comando.Connection = conex;
        Comando.Parameters.Clear();
        Comando.Parameters.Add("@rcopia", SqlDbType.NVarChar).Value = rcopia;
        Comando.Parameters.Add("@rtipomovi", SqlDbType.NVarChar).Value = rtipomovi;
        Comando.Parameters.Add("@rnume_mueb", SqlDbType.NVarChar).Value = rnume_mueb;
        Comando.Parameters.Add("@rcuenta", SqlDbType.NVarChar).Value = rcuenta;
        Comando.Parameters.Add("@rsubcta", SqlDbType.NVarChar).Value = rsubcta;
        Comando.Parameters.Add("@rdesigna", SqlDbType.NVarChar).Value = rdesigna;
        Comando.Parameters.Add("@rcompra", SqlDbType.NVarChar).Value = rcompra;
        Comando.Parameters.Add("@rfecompra_E", SqlDbType.NVarChar).Value = rfecompra_E;
        Comando.Parameters.Add("@rdetabien", SqlDbType.NVarChar).Value = rdetabien;
        Comando.Parameters.Add("@restado", SqlDbType.NVarChar).Value = restado;
        Comando.Parameters.Add("@rcant", SqlDbType.NVarChar).Value = rcant;
        Comando.Parameters.Add("@rorga", SqlDbType.NVarChar).Value = rorga;
        Comando.Parameters.Add("@rdep", SqlDbType.NVarChar).Value = rdep;
        Comando.Parameters.Add("@rrep", SqlDbType.NVarChar).Value = rrep;
        Comando.Parameters.Add("@rdeta", SqlDbType.NVarChar).Value = rdeta;
        Comando.Parameters.Add("@rinciso", SqlDbType.NVarChar).Value = rinciso;
        Comando.Parameters.Add("@rparpri", SqlDbType.NVarChar).Value = rparpri;
        Comando.Parameters.Add("@rparpar", SqlDbType.NVarChar).Value = rparpar;
        Comando.Parameters.Add("@rdpto", SqlDbType.NVarChar).Value = rdpto;
        Comando.Parameters.Add("@rdis", SqlDbType.NVarChar).Value = rdis;
        Comando.Parameters.Add("@rloc", SqlDbType.NVarChar).Value = rloc;
        Comando.Parameters.Add("@rubicacion", SqlDbType.NVarChar).Value = rubicacion;
        Comando.Parameters.Add("@rfac_estima", SqlDbType.NVarChar).Value = rfac_estima;
        Comando.Parameters.Add("@rpreuni", SqlDbType.NVarChar).Value = rpreuni;
        Comando.Parameters.Add("@rdevalua", SqlDbType.NVarChar).Value = rdevalua;
        Comando.Parameters.Add("@rpretot", SqlDbType.NVarChar).Value = rpretot;
        Comando.Parameters.Add("@rpreact", SqlDbType.NVarChar).Value = rpreact;
        Comando.Parameters.Add("@robserva", SqlDbType.NVarChar).Value = robserva;
        Comando.Parameters.Add("@rfemovim_E", SqlDbType.NVarChar).Value = rfemovim_E;
        Comando.Parameters.Add("@rfebaja_E", SqlDbType.NVarChar).Value = rfebaja_E;
        Comando.Parameters.Add("@rdestino", SqlDbType.NVarChar).Value = rdestino;
        Comando.Parameters.Add("@rerror", SqlDbType.NVarChar).Value = rerror;
        // This is the one parameter typed Decimal, matching the numeric(18,0) id column used in
        // the WHERE clause.
        Comando.Parameters.Add("@idERROR", SqlDbType.Decimal).Value = idERROR;

        cant = Comando.ExecuteNonQuery();
        return cant;
    }
    //----------------------------------------------------------------------------------------------
    public int MaximoID(SqlCeConnection conex)
    {
        // MAX over an empty table yields NULL, which ExecuteScalar returns as DBNull.Value.
        string sql = "SELECT MAX(id)FROM sismue";

        SqlCeCommand Comando = new SqlCeCommand(sql, conex);
        // DBNull.Value.ToString() gives an empty string, which the next check turns into "0". With
        // ids 1, 2 and 7 the result is 7, and with no rows it is 0.
        string c = Comando.ExecuteScalar().ToString();
        if ((c == null) || (c == ""))
            c = "0";
        // id is numeric(18,0), so a stored value above int.MaxValue makes this conversion throw an
        // OverflowException.
        int retorno = Convert.ToInt32(c);
        return retorno;
    }
    //----------------------------------------------------------------------------------------------
    public int ObtenerTotal(SqlCeConnection conex)
    {
        string sql = "select count(*) from sismue";

        SqlCeCommand Comando = new SqlCeCommand(sql, conex);
        // COUNT(*) always returns a number, even 0 on an empty table, so no null handling is
        // needed here.
        int retorno = Convert.ToInt32(Comando.ExecuteScalar());
        return retorno;
    }
    //----------------------------------------------------------------------------------------------
    public decimal ObtenerSumaImporte(SqlCeConnection conex, string donde)
    {
        // The result stays 0 when no row matches the filter.
        decimal c;
        c = 0;


        string sql = "select Count(*) from sismue e  Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;

        SqlCeCommand Comando = new SqlCeCommand(sql, conex);
        string a = Comando.ExecuteScalar().ToString();
        int b = Convert.ToInt32(a);
        // The sum runs only when rows exist. SUM over no rows yields NULL, and Convert.ToDecimal
        // on DBNull.Value throws an InvalidCastException.
        if (b != 0)
        {

            // pretot is text and is converted to Float row by row. Any matching row whose pretot
            // can't be read as a number makes the query fail.
            string sql2 = "select sum(convert(Float,pretot)) from sismue e  Where (e.tipomovi = 'A' or e.tipomovi = 'I') AND " + donde;

            SqlCeCommand Comando2 = new SqlCeCommand(sql2, conex);
            object o = Comando2.ExecuteScalar();
            // The Float total becomes a decimal. For example, matching pretot values "100.50" and
            // "20" give 120.5.
            c = Convert.ToDecimal(o);
        }
        return c;
    }
  
    //----------------------------------------------------------------------------------------------
    public string ValidarSISMUE(SqlCeConnection pconex)
    {
        // One command object is reused for each statement below by changing its CommandText.
        SqlCeCommand cm = new SqlCeCommand();
        cm.Connection = pconex;

        //busca si existe la tabla SISMUE
        cm.CommandText = " SELECT COUNT(*) AS Expr1 FROM INFORMATION_SCHEMA.TABLES AS t1" +
            "  WHERE (t1.table_name = 'SISMUE')";
        // The result is 1 when a table named SISMUE exists and 0 otherwise.
        int contar = Convert.ToInt32(cm.ExecuteScalar().ToString());
        // A missing table is created with its primary key and the numemueb index, so no separate
        // index check is needed on that branch.
        if (contar == 0)
        {
            //CREA tabla
            CrearSISMUE(pconex);
        }
        else
        {
            //busca si existe el indice NUM_MUEB (numero patrinonial)
            cm.CommandText = " SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES " +
                " where table_name = 'SISMUE' and index_name = 'numemueb'";
            // For an existing table, only the numemueb index is checked and added. The column
            // layout and primary key are not inspected.
            contar = Convert.ToInt32(cm.ExecuteScalar().ToString());
            if (contar == 0)
            {
                //AGREGAR INDICE
                cm.CommandText = " CREATE INDEX [numemueb] ON [SISMUE] ([nume_mueb] ASC)";
                // ExecuteScalar runs the CREATE INDEX statement, and its return value is ignored.
                cm.ExecuteScalar();
            }
        }
        // Returns "OK" on both branches. Any database error surfaces as an exception instead.
        return "OK";

    }
    //----------------------------------------------------------------------------------------------
    public string LimpiarSISMUE(SqlCeConnection pconex)
    {
        // Empties SISMUE by dropping and recreating it. All rows are lost, and the schema returns
        // to exactly what CrearSISMUE defines.
        SqlCeCommand cm = new SqlCeCommand();
        cm.Connection = pconex;

        //busca si existe la tabla SISMUE
        cm.CommandText = " SELECT COUNT(*) AS Expr1 FROM INFORMATION_SCHEMA.TABLES AS t1" +
            "  WHERE (t1.table_name = 'SISMUE')";
        int contar = Convert.ToInt32(cm.ExecuteScalar().ToString());
        if (contar == 0)
        {
            //CREA tabla sismue
            CrearSISMUE(pconex);
        }
        else
        {
//BORRA tabla SISMUE
 string sq1 = "DROP TABLE [SISMUE];";
              // A new command replaces cm, bound to the same connection, to run the DROP.
              cm = new SqlCeCommand(sq1, pconex);
            cm.ExecuteNonQuery();

            // Recreating the table immediately after the drop restores the primary key and the
            // numemueb index along with the columns.
            CrearSISMUE(pconex);
        }
        // Returns "OK" whether the table was missing or dropped. Errors from DROP or CREATE
        // propagate as exceptions.
        return "OK";
    }
    //----------------------------------------------------------------------------------------------
    public string CrearSISMUE(SqlCeConnection pconex)
    {
        // Creates the table with every column as nvarchar except id. Dates, amounts and cant are
        // therefore kept as text, and each value must fit its declared length: for example 13
        // characters for preuni, pretot and preact, and 10 for the dates.
        SqlCeCommand cm = new SqlCeCommand();
        cm.Connection = pconex;

        //CREA tabla sismue
         cm.CommandText = " CREATE TABLE " +
         " SISMUE " +
         " (" +
         "  copia  nvarchar(1) NULL," +
         "  tipomovi  nvarchar(1) NULL," +
         "  nume_mueb  nvarchar(6) NULL," +
         "  cuenta  nvarchar(6) NULL," +
         "  subcta  nvarchar(6) NULL," +
         "  designa  nvarchar(50) NULL," +
         "  compra  nvarchar(1) NULL," +
         "  fecompra  nvarchar(10) NULL," +
         "  detabien  nvarchar(210) NULL," +
         "  estado  nvarchar(2) NULL," +
         "  cant  nvarchar(4) NULL," +
         "  orga  nvarchar(2) NULL," +
         "  dep  nvarchar(2) NULL," +
         "  rep nvarchar(4) NULL," +
         "  deta  nvarchar(50) NULL," +
         "  inciso  nvarchar(1) NULL," +
         "  parpri  nvarchar(1) NULL," +
         "  parpar  nvarchar(1) NULL," +
         "  dpto  nvarchar(2) NULL," +
         "  dis  nvarchar(2) NULL," +
         "  loc  nvarchar(2) NULL," +
         "  ubicacion  nvarchar(25) NULL," +
         "  fac_estima  nvarchar(1) NULL," +
         "  preuni  nvarchar(13) NULL," +
         "  devalua  nvarchar(7) NULL," +
         "  pretot  nvarchar(13) NULL," +
         "  preact  nvarchar(13) NULL," +
         "  observa  nvarchar(210) NULL," +
         "  femovim  nvarchar(10) NULL," +
         "  febaja  nvarchar(10) NULL," +
         "  destino  nvarchar(140) NULL," +
         "  error  nvarchar(50) NULL," +
         "  id  numeric(18,0) NOT NULL" +
         " )";
          // CREATE TABLE throws if SISMUE already exists, which is why both callers check for the
          // table or drop it first.
          cm.ExecuteScalar();

        //primary key
        cm.CommandText = " ALTER TABLE " +
        " SISMUE " +
        " ADD CONSTRAINT " +
         " PK__SISMUE__00000000000017CD PRIMARY KEY " +
         " ( id ) ";
        // The primary key on id gives the uniqueness that ObtenerUno and ActualizaSismue depend on
        // to address a single row.
        cm.ExecuteScalar();

        //indices 
        cm.CommandText = " CREATE INDEX [numemueb] ON [SISMUE] ([nume_mueb] ASC)";
        // Uses the same index name that ValidarSISMUE looks for, so a later validation finds it
        // and does not try to add it again.
        cm.ExecuteScalar();

        // The three statements run one after another without a transaction. A failure throws with
        // the earlier statements already applied.
        return "OK";
    }
}
}
