/*
 * Reads and maintains the organismo, dependencia and reparticion tables of a SQL Server Compact
 * database through the caller's connection, which must already be open for the reader and scalar
 * calls. Each method builds its own command on that connection. Lookups return entity lists built
 * by the private Load helpers, a DataTable, a single name, id or count. The vaciar methods empty
 * one table each and report "OK" or the exception text. The ADAPTAREP methods create or rebuild
 * two working tables, and ActualizaADAPTAREP then fills ADAPTAREP_TMP with one row per organismo,
 * mapping each ORG to itself unless ADAPTAREP gives another value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;
using WFInventario.Enti_Mue;

namespace WFInventario.Logica
{
    /// <summary>
    /// Holds no state of its own; every method works only through the connection it is passed.
    /// </summary>
    public class ReparticionBL
    {
        /// <summary>
        /// donde is inserted verbatim after WHERE, so it must be a complete SQL condition; "1=1"
        /// returns all rows. Rows come ordered by org, dep, rep, and each one becomes a Reparticion
        /// through LoadRepa.
        /// </summary>
        public List<Reparticion> ObtenerGrid(SqlCeConnection conex, string donde)
        {
            List<Reparticion> Reparticions = new List<Reparticion>();

            string select = "SELECT idReparticion,idDependencia,org,dep,rep,nombre,baja FROM reparticion where " + donde + " order by org,dep,rep";
            // The reader is disposed before the command, and the list is returned only after both
            // are closed.
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Reparticions.Add(LoadRepa(reader));
            }

            return Reparticions;
        }
        /// <summary>
        /// Maps the current reader row. Convert.ToInt32 throws on a DBNull in any id or code
        /// column, while a null Nombre or Baja becomes an empty string. Callers that alias a "Rep -
        /// NOMBRE" expression as nombre get that combined text in Nombre.
        /// </summary>
        private static Reparticion LoadRepa(SqlCeDataReader reader)
        {
            Reparticion Reparticion = new Reparticion();
            Reparticion.idReparticion = Convert.ToInt32(reader["idReparticion"]);
            Reparticion.idDependencia = Convert.ToInt32(reader["idDependencia"]);
            Reparticion.Org = Convert.ToInt32(reader["Org"]);
            Reparticion.Dep = Convert.ToInt32(reader["Dep"]);
            Reparticion.Rep = Convert.ToInt32(reader["Rep"]);
            Reparticion.Nombre = Convert.ToString(reader["Nombre"]);
            Reparticion.Baja = Convert.ToString(reader["Baja"]);

            return Reparticion;
        }

        /// <summary>
        /// The three codes are bound as string parameters.
        /// </summary>
        public int ObtenerIDreparticion(SqlCeConnection conex, string rorga, string rdep, string rrep)
        {
            string select = "select idreparticion from reparticion where (org = @org) AND (dep = @dep) AND (rep = @rep)";
            SqlCeCommand command = new SqlCeCommand(select, conex);
            command.Parameters.AddWithValue("@org", rorga);
            command.Parameters.AddWithValue("@dep", rdep);
            command.Parameters.AddWithValue("@rep", rrep);
            // ExecuteScalar gives null when no row matches, and Convert.ToInt32(null) is 0, so 0
            // means not found; with several matches the first row's id is returned.
            int id = Convert.ToInt32(command.ExecuteScalar());
            return id;
        }

        /// <summary>
        /// Returns a table with the matching row, or an empty table when the id is unknown; unlike
        /// ObtenerGrid, Baja is not selected.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable dt = new DataTable();

            string select = "SELECT idReparticion,idDependencia,org,dep,rep,nombre FROM reparticion where idReparticion = @id";
            SqlCeCommand command = new SqlCeCommand(select, conex);
            command.Parameters.AddWithValue("@id", id);
            SqlCeDataAdapter adapter = new SqlCeDataAdapter(command);
            adapter.Fill(dt);
            return dt;
        }

        public List<Organismo> GetAllOrga(SqlCeConnection conex)
        {
            // The display text is "code - name", so ORG 12 named X gives "12 - X"; LoadOrga reads
            // it back through the nombre alias.
            string select = "SELECT ORG, CAST(ORG AS nvarchar) + ' - ' + NOMBRE AS nombre FROM ORGANISMO order by org";
            List<Organismo> Organismos = new List<Organismo>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Organismos.Add(LoadOrga(reader));
            }

            return Organismos;

        }

        public List<Organismo> GetAllOrgaAlf(SqlCeConnection conex)
        {
            // One-digit codes get three spaces before the dash and two-digit codes one, so ORG 5
            // gives "5   - name" and ORG 12 gives "12 - name". Rows are sorted by the plain name,
            // not by the padded text.
            string select = "SELECT ORG,  case when ORG < 10 then (CAST(ORG as nvarchar) + '   - ' + nombre) else (CAST(ORG as nvarchar) + ' - ' + nombre) end as nombreA,  nombre FROM ORGANISMO order by nombre";
            List<Organismo> Organismos = new List<Organismo>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                // LoadOrgaAlf reads the padded nombreA column rather than nombre.
                Organismos.Add(LoadOrgaAlf(reader));
            }

            return Organismos;
        }

        /// <summary>
        /// Follows the same caller-built condition rule as ObtenerGrid; here Nombre holds the bare
        /// name.
        /// </summary>
        public List<Organismo> GetGridOrga(SqlCeConnection conex,string donde)
        {
            string select = "SELECT ORG, NOMBRE FROM ORGANISMO where " + donde + " order by org";
            List<Organismo> Organismos = new List<Organismo>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Organismos.Add(LoadOrga(reader));
            }

            return Organismos;
        }
        private static Organismo LoadOrga(SqlCeDataReader reader)
        {
            Organismo Organismo = new Organismo();
            Organismo.Org = Convert.ToInt32(reader["Org"]);
            Organismo.Nombre = Convert.ToString(reader["Nombre"]);

            return Organismo;
        }
        private static Organismo LoadOrgaAlf(SqlCeDataReader reader)
        {
            Organismo Organismo = new Organismo();
            Organismo.Org = Convert.ToInt32(reader["Org"]);
            Organismo.Nombre = Convert.ToString(reader["NombreA"]);

            return Organismo;
        }
        public string GetDepeNombre(SqlCeConnection conex, int idDepe)
        {
            // The int is concatenated into the SQL. When no dependencia has that id, ExecuteScalar
            // returns null and the ToString call throws NullReferenceException.
            string select = "SELECT nombre FROM dependencia where idDependencia = "+ idDepe;
            SqlCeCommand command = new SqlCeCommand(select, conex);
            string nombre = command.ExecuteScalar().ToString();
            return nombre;
        }
        public string GetOrgaNombre(SqlCeConnection conex, int Organismo)
        {
            // An unknown ORG throws here in the same way as in GetDepeNombre.
            string select = "SELECT NOMBRE FROM ORGANISMO where ORG =" + Organismo;
            SqlCeCommand command = new SqlCeCommand(select, conex);
            string nombre = command.ExecuteScalar().ToString();
            return nombre;
        }

        public List<Dependencia> GetAllDepe(SqlCeConnection conex, int idOrga)
        {
            // Lists the dependencias of one organismo sorted by dep, with Nombre set to "dep -
            // name".
            string select = "SELECT idDependencia,Org,Dep, CAST(Dep AS nvarchar) + ' - ' + NOMBRE AS nombre FROM dependencia where org = " + idOrga + " ORDER BY dep";
            List<Dependencia> Dependencias = new List<Dependencia>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Dependencias.Add(LoadDepe(reader));
            }

            return Dependencias;

        }
        public List<Dependencia> GetGridDepe(SqlCeConnection conex, string donde)
        {
            // donde is a full SQL condition as in ObtenerGrid; Nombre holds the bare name.
            string select = "SELECT idDependencia,Org,Dep, nombre FROM dependencia where " + donde + " order by org, dep";
            List<Dependencia> Dependencias = new List<Dependencia>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Dependencias.Add(LoadDepe(reader));
            }

            return Dependencias;
        }
        private static Dependencia LoadDepe(SqlCeDataReader reader)
        {
            Dependencia Dependencia = new Dependencia();
            Dependencia.idDependencia = Convert.ToInt32(reader["idDependencia"]);
            Dependencia.Org = Convert.ToInt32(reader["Org"]);
            Dependencia.Dep = Convert.ToInt32(reader["Dep"]);
            Dependencia.Nombre = Convert.ToString(reader["Nombre"]);

            return Dependencia;
        }
        public List<Reparticion> GetAllRepa_Act(SqlCeConnection conex, int idDepe)
        {
            // A null baja compares as unknown with <> 'B', so the explicit is null test keeps rows
            // that have no mark. Only rows marked 'B' are left out.
            string select = "SELECT idReparticion,idDependencia,Org,Dep,Rep, CAST(Rep AS nvarchar) + ' - ' + NOMBRE AS nombre, Baja FROM reparticion where idDependencia = " + idDepe + " AND (baja <> 'B' or baja is null) ORDER BY Org,Dep,Rep";
            List<Reparticion> Reparticions = new List<Reparticion>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Reparticions.Add(LoadRepa(reader));
            }
            return Reparticions;

        }
        public List<Reparticion> GetAllRepa_Exis(SqlCeConnection conex, int idDepe)
        {
            // Same as GetAllRepa_Act but also keeps the rows marked 'B'.
            string select = "SELECT idReparticion,idDependencia,Org,Dep,Rep, CAST(Rep AS nvarchar) + ' - ' + NOMBRE AS nombre, Baja FROM reparticion where idDependencia = " + idDepe + " ORDER BY Org,Dep,Rep";
            List<Reparticion> Reparticions = new List<Reparticion>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Reparticions.Add(LoadRepa(reader));
            }
            return Reparticions;

        }
        /// <summary>
        /// Deletes every row and returns "OK", or the full exception text on failure, so callers
        /// must compare the result against "OK" instead of catching an exception.
        /// </summary>
        public string vaciarReparticion(SqlCeConnection conex)
        {
            string rta = "OK";

            try
            {
                string select = "delete from reparticion where 1=1";
                SqlCeCommand command = new SqlCeCommand(select, conex);
                command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                rta = ex.ToString();
            }

            finally
            {

            }

            return rta;
        }
        public string vaciarDependencia(SqlCeConnection conex)
        {
            // Same result contract as vaciarReparticion, applied to dependencia.
            string rta = "OK";

            try
            {
                string select = "delete from dependencia where 1=1";
                SqlCeCommand command = new SqlCeCommand(select, conex);
                command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                rta = ex.ToString();
            }

            finally
            {

            }

            return rta;
        }

        public string vaciarOrganismo(SqlCeConnection conex)
        {
            // Same result contract as vaciarReparticion, applied to organismo.
            string rta = "OK";

            try
            {
                string select = "delete from organismo where 1=1";
                SqlCeCommand command = new SqlCeCommand(select, conex);
                command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                rta = ex.ToString();
            }

            finally
            {

            }

            return rta;
        }

        public int CountOrganismo(SqlCeConnection conex)
        {
            string select = "select count(*) from organismo ";
            SqlCeCommand command = new SqlCeCommand(select, conex);
            // count(*) is never null, so the result is the row count, 0 for an empty table.
            int tipo = Convert.ToInt32(command.ExecuteScalar());
            return tipo;
        }

        public int CountDependencia(SqlCeConnection conex)
        {
            string select = "select count(*) from dependencia ";
            SqlCeCommand command = new SqlCeCommand(select, conex);
            int tipo = Convert.ToInt32(command.ExecuteScalar());
            return tipo;
        }

        public int CountReparticion(SqlCeConnection conex)
        {
            string select = "select count(*) from reparticion ";
            SqlCeCommand command = new SqlCeCommand(select, conex);
            int tipo = Convert.ToInt32(command.ExecuteScalar());
            return tipo;
        }

        public int CountRepa_Baja(SqlCeConnection conex)
        {
            // Counts only rows whose baja is exactly 'B'; rows with a null baja are not counted.
            string select = "select count(*) from reparticion where baja = 'B'";
            SqlCeCommand command = new SqlCeCommand(select, conex);
            int cant = Convert.ToInt32(command.ExecuteScalar());
            return cant;
        }

        /// <summary>
        /// Ensures both working tables exist without touching their existing data. Each table is
        /// looked up by name in INFORMATION_SCHEMA.TABLES and created only when the count is 0. The
        /// result is always "OK"; errors propagate as exceptions.
        /// </summary>
        public string ValidarADAPTAREP(SqlCeConnection conex)
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = conex;
            command.CommandText = " SELECT COUNT(*) AS Expr1 FROM INFORMATION_SCHEMA.TABLES AS t1 " +
                " WHERE (t1.table_name = 'ADAPTAREP')";
            int existe = Convert.ToInt32(command.ExecuteScalar().ToString());
            if (existe == 0)
            {
                //no existe la tabla debe crearla
                CrearADAPTAREP(conex);
            }
            command.CommandText = " SELECT COUNT(*) AS Expr1 FROM INFORMATION_SCHEMA.TABLES AS t1 " +
                " WHERE (t1.table_name = 'ADAPTAREP_TMP')";
            existe = Convert.ToInt32(command.ExecuteScalar().ToString());
            if (existe == 0)
            {
                //no existe la tabla debe crearla
                CrearADAPTAREPTMP(conex);
            }
            return "OK";
        }

        /// <summary>
        /// Unlike ValidarADAPTAREP, an existing table is dropped and recreated, so all of its rows
        /// are lost.
        /// </summary>
        public string LimpiarADAPTAREP(SqlCeConnection conex)
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = conex;
            command.CommandText = " SELECT COUNT(*) AS Expr1 FROM INFORMATION_SCHEMA.TABLES AS t1 "+
                " WHERE (t1.table_name = 'ADAPTAREP')";
            int existe = Convert.ToInt32(command.ExecuteScalar().ToString());
            if (existe == 0)
            {
                //no existe la tabla debe crearla
                CrearADAPTAREP(conex);
            } else {
                //existe la tabla debe borrarla y crearla
                string select = "DROP TABLE [ADAPTAREP];";
                // The new command still carries the connection, so setting CommandText on it for
                // the ADAPTAREP_TMP check below works.
                command = new SqlCeCommand(select, conex);
                command.ExecuteNonQuery();
                //ahora no existe la tabla, la debe crear
                CrearADAPTAREP(conex);
            }
            command.CommandText = " SELECT COUNT(*) AS Expr1 FROM INFORMATION_SCHEMA.TABLES AS t1 " +
                " WHERE (t1.table_name = 'ADAPTAREP_TMP')";
            existe = Convert.ToInt32( command.ExecuteScalar().ToString());
            if (existe == 0)
            {
                //no existe la tabla debe crearla
                CrearADAPTAREPTMP(conex);
            }
            else
            {
                //existe la tabla debe borrarla y crearla
                string select = "DROP TABLE [ADAPTAREP_TMP];";
                command = new SqlCeCommand(select, conex);
                command.ExecuteNonQuery();
                //ahora no existe la tabla, la debe crear
                CrearADAPTAREPTMP(conex);
            }
            return "OK";
        }

        /// <summary>
        /// numeric(2,0) limits ORG and NOR to -99..99, and numeric(4,0) limits idADAPTA to
        /// -9999..9999. The table must exist before the key and the index are added, and calling
        /// this while it already exists throws, which is why callers check INFORMATION_SCHEMA
        /// first.
        /// </summary>
        public string CrearADAPTAREP(SqlCeConnection conex) {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = conex;
            command.CommandText = "CREATE TABLE [ADAPTAREP] (" +
                " [idADAPTA] numeric(4, 0) NOT NULL ," +
                " [ORG] numeric(2, 0) NOT NULL ," +
                " [NOR] numeric(2, 0) NOT NULL" +
                ")";
            command.ExecuteScalar();

            command.CommandText = "ALTER TABLE[ADAPTAREP] ADD CONSTRAINT[PK_ADAPTAREP] PRIMARY KEY ([idADAPTA])";
            command.ExecuteScalar();

            command.CommandText = "CREATE INDEX[ORG] ON[ADAPTAREP]([ORG] ASC)";
            command.ExecuteScalar();

            return "OK";
        }

        /// <summary>
        /// ORG_T is the primary key, so the table holds at most one NOR_T for each org.
        /// </summary>
        public string CrearADAPTAREPTMP(SqlCeConnection conex)
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = conex;
            command.CommandText = "CREATE TABLE [ADAPTAREP_TMP] (" +
                " [ORG_T] numeric(2, 0) NOT NULL ," +
                " [NOR_T] numeric(2, 0) NOT NULL" +
                ")";
            command.ExecuteScalar();

            command.CommandText = "ALTER TABLE[ADAPTAREP_TMP] ADD CONSTRAINT[PK_ADAPTAREPTMP] PRIMARY KEY ([ORG_T])";
            command.ExecuteScalar();

            command.CommandText = "CREATE INDEX[ORG_T] ON[ADAPTAREP_TMP]([ORG_T] ASC)";
            command.ExecuteScalar();

            return "OK";
        }
        /// <summary>
        /// Requires both tables to exist, for example after ValidarADAPTAREP has run.
        /// </summary>
        public void ActualizaADAPTAREP(SqlCeConnection conex)
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = conex;

            // Emptying the table first keeps the insert below from colliding on the ORG_T primary
            // key with rows left from an earlier run.
            command.CommandText = "delete from ADAPTAREP_TMP where 1=1";
            command.ExecuteScalar();

            // Seeds every organismo mapped to itself, so orgs that have no ADAPTAREP row keep
            // their own code.
            command.CommandText = "INSERT INTO ADAPTAREP_TMP(ORG_T, NOR_T) SELECT org, org as org1 FROM ORGANISMO";
            command.ExecuteScalar();

            command.CommandText = "SELECT ORG, NOR FROM ADAPTAREP ";
            SqlCeDataReader reader = command.ExecuteReader();
            SqlCeCommand update = new SqlCeCommand();
            update.Connection = conex;
            // Each ADAPTAREP row overwrites the target for its org. With ORGANISMO orgs 1, 2, 3
            // and an ADAPTAREP row (ORG 2, NOR 7), the result is (1,1), (2,7), (3,3). An ORG
            // missing from ORGANISMO updates no row, and a second row for the same ORG overwrites
            // the first.
            while (reader.Read())
            {
                int org = Convert.ToInt32(reader["ORG"]);
                int nor = Convert.ToInt32(reader["NOR"]);
                // An exception on one update is caught, and the loop moves on to the next row.
                try
                {

                    update.CommandText = "UPDATE ADAPTAREP_TMP  set NOR_T = " + nor + " WHERE ORG_T = " + org;
                    update.ExecuteScalar();
                }
                catch (Exception ex) { string res = ex.ToString(); }
            };
        }
    }
}
