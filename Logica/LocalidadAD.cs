/*
 * Reads and clears the departamento, distrito and localidad tables of a SQL Server Compact
 * database, using a connection the caller supplies. Each list method builds a SELECT, reads the
 * rows one at a time and passes each row to a private loader that copies columns into an entity.
 * The Alf loaders take the display name from the computed nombreA column instead of nombre.
 * Several queries build a "code - name" label in SQL and return it as nombre, so those entities
 * hold the label rather than the plain name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using WFInventario.Enti_Mue;

namespace WFInventario.Logica
{
    public class LocalidadBL
    {
        /// <summary>
        /// donde is pasted verbatim after WHERE, so it must be a complete, non-empty condition such
        /// as "1=1" to get every row; an empty string leaves "where  order by" and the command
        /// fails. Rows come back sorted by dpto, dis, loc, and an empty list means nothing matched.
        /// </summary>
        public List<Localidad> ObtenerGrid(SqlCeConnection conex, string donde)
        {
            List<Localidad> regLoca = new List<Localidad>();
            string selectSQL = "SELECT idLocalidad,idDistrito,dpto,dis,loc,nombre FROM localidad where "+ donde + " order by dpto,dis,loc";
            // The using blocks dispose the command and the reader when the loop ends; the
            // connection is left as it was and stays the caller's to close.
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                regLoca.Add(LoadLoca(reader));
            }

            return regLoca;
        }


        /// <summary>
        /// Copies the current reader row into a new Localidad. Convert.ToInt32 throws on a NULL
        /// integer column, while Convert.ToString turns a NULL nombre into an empty string.
        /// </summary>
        private static Localidad LoadLoca(SqlCeDataReader reader)
        {
            Localidad regLoca = new Localidad();
            regLoca.idLocalidad = Convert.ToInt32(reader["idLocalidad"]);
            regLoca.idDistrito = Convert.ToInt32(reader["idDistrito"]);
            regLoca.dpto = Convert.ToInt32(reader["dpto"]); // entero
            regLoca.dis = Convert.ToInt32(reader["dis"]); // entero
            regLoca.loc = Convert.ToInt32(reader["loc"]); // entero
            regLoca.nombre = Convert.ToString(reader["nombre"]);
            return regLoca;
        }


        /// <summary>
        /// Same mapping as LoadLoca except that nombre is read from the nombreA alias, so it only
        /// works with queries that select a column named nombreA; with any other query the lookup
        /// of that column throws.
        /// </summary>
        private static Localidad LoadLocaAlf(SqlCeDataReader reader)
        {
            Localidad regLoca = new Localidad();
            regLoca.idLocalidad = Convert.ToInt32(reader["idLocalidad"]);
            regLoca.idDistrito = Convert.ToInt32(reader["idDistrito"]);
            regLoca.dpto = Convert.ToInt32(reader["dpto"]); // entero
            regLoca.dis = Convert.ToInt32(reader["dis"]); // entero
            regLoca.loc = Convert.ToInt32(reader["loc"]); // entero
            regLoca.nombre = Convert.ToString(reader["nombreA"]);
            return regLoca;
        }
        /// <summary>
        /// idCuenta is compared with idDistrito, so this returns the localities of one district.
        /// The SQL relabels the name column, so for loc 7 and name "X" the entity's nombre is "7 -
        /// X".
        /// </summary>
        public List<Localidad> GetAllLoca(SqlCeConnection conex, int idCuenta)
        {
            string selectSQL = "SELECT idLocalidad,idDistrito,dpto,dis,loc, CAST(loc as nvarchar) + ' - ' + nombre as nombre FROM localidad where idDistrito = " + idCuenta + " order by dpto,dis,loc";
            List<Localidad> cuentas = new List<Localidad>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadLoca(reader));
            }

            return cuentas;
        }


        /// <summary>
        /// Localities of one district listed alphabetically by name within dpto and dis, with loc
        /// only breaking ties between equal names.
        /// </summary>
        public List<Localidad> GetAllLocaAlf(SqlCeConnection conex, int idCuenta)
        {
            // The CASE adds three spaces before the dash when loc is a single digit, so loc 5
            // gives "5   - X" and loc 12 gives "12 - X", which roughly lines up the dashes in a
            // list. The plain nombre is selected as well so that ORDER BY sorts on the bare name
            // and not on the label.
            string selectSQL = "SELECT idLocalidad, idDistrito, dpto, dis, loc,  case when loc < 10 then (CAST(loc as nvarchar) + '   - ' + nombre) else (CAST(loc as nvarchar) + ' - ' + nombre) end as nombreA,  nombre FROM localidad where idDistrito = " + idCuenta + " order by dpto, dis, nombre, loc";
            List<Localidad> cuentas = new List<Localidad>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadLocaAlf(reader));
            }

            return cuentas;
        }

        /// <summary>
        /// Unlike GetAllLocaAlf, the parameter is compared with dpto, so this returns every
        /// locality of a department. The label has the form "dis - loc - name", for example "3 - 12
        /// - X", with no padding. Sorting by nombre first mixes localities from all districts into
        /// one alphabetical list.
        /// </summary>
        public List<Localidad> GetAllLocaAlf2(SqlCeConnection conex, int idCuenta)
        {
            string selectSQL = "SELECT idLocalidad, idDistrito, dpto, dis, loc, (CAST(dis as nvarchar) + ' - ' + CAST(loc as nvarchar) + ' - ' + nombre) as nombreA,  nombre FROM localidad where dpto = " + idCuenta + " order by nombre, dpto, dis, loc";

            List<Localidad> cuentas = new List<Localidad>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadLocaAlf(reader));
            }

            return cuentas;
        }

        /// <summary>
        /// Looks up a locality id from its three codes, passed as strings, with null sent as an
        /// empty string. ExecuteScalar returns the first column of the first row, or null when no
        /// row matches, and Convert.ToInt32(null) gives 0. A return value of 0 therefore means "not
        /// found".
        /// </summary>
        public int ObtenerIDlocalidad(SqlCeConnection conex, string rdpto, string rdis, string rloc)
        {
            string selectSQL = "select idlocalidad from localidad where (dpto = @dpto) AND (dis = @dis) AND (loc = @loc)";
            SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
            cmdConsul.Parameters.AddWithValue("@dpto", rdpto ?? "");
            cmdConsul.Parameters.AddWithValue("@dis", rdis ?? "");
            cmdConsul.Parameters.AddWithValue("@loc", rloc ?? "");
            int existe = Convert.ToInt32(cmdConsul.ExecuteScalar());
            return existe;
        }


        /// <summary>
        /// Returns a DataTable with the row whose idLocalidad equals id, or an empty table when
        /// none matches. DataAdapter.Fill opens the connection itself if it is closed and closes it
        /// again afterwards.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable dtrol = new DataTable();
            string selectSQL = "SELECT idLocalidad,idDistrito,dpto,dis,loc,nombre FROM localidad where idLocalidad = @id";
            SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
            cmdConsul.Parameters.AddWithValue("@id", id ?? "");
            SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmdConsul);
            adapter.Fill(dtrol);
            return dtrol;
        }

        /// <summary>
        /// Districts of one department, sorted by dis. The name comes back as the label "dis -
        /// name", for example "4 - X".
        /// </summary>
        public List<Distrito> GetAllDistri(SqlCeConnection conex, int idDpto) //tiene q ver con la busqueda por distrito
        {
            string selectSQL = "SELECT idDistrito, dpto, dis, CAST(dis as nvarchar) + ' - ' + nombre as nombre FROM distrito where dpto = '"+idDpto+"' order by dpto, dis ";
            List<Distrito> cuentas = new List<Distrito>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadDistri(reader));
            }

            return cuentas;
        }


        /// <summary>
        /// Districts of one department sorted by plain name. The nombreA label pads single-digit
        /// dis values with three spaces, the same way as the locality query, and LoadDistriAlf puts
        /// that label into nombre.
        /// </summary>
        public List<Distrito> GetAllDistriAlf(SqlCeConnection conex, int idDpto)
        {
            string selectSQL = "SELECT idDistrito, dpto, dis,  case when dis < 10 then (CAST(dis as nvarchar) + '   - ' + nombre) else (CAST(dis as nvarchar) + ' - ' + nombre) end as nombreA,  nombre FROM distrito where dpto = '"+ idDpto +"' order by dpto, nombre, dis";
            List<Distrito> cuentas = new List<Distrito>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadDistriAlf(reader));
            }

            return cuentas;
        }

        /// <summary>
        /// donde has the same rule as in ObtenerGrid: it must be a complete, non-empty WHERE
        /// condition. nombre here is the plain name because this query does not relabel it.
        /// </summary>
        public List<Distrito> GetGridDistri(SqlCeConnection conex, string donde) 
        {
            string selectSQL = "SELECT idDistrito, dpto, dis, nombre FROM distrito where " + donde + " order by dpto,dis";
            List<Distrito> cuentas = new List<Distrito>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadDistri(reader));
            }
            return cuentas;
        }

        /// <summary>
        /// Shared by GetAllDistri and GetGridDistri. nombre gets whatever the query selected under
        /// that name, which is the label in one case and the plain name in the other.
        /// </summary>
        private static Distrito LoadDistri(SqlCeDataReader reader)
        {
            Distrito regdistrito = new Distrito();
            regdistrito.idDistrito = Convert.ToInt32(reader["idDistrito"]);
            regdistrito.dpto = Convert.ToInt32(reader["dpto"]); // entero
            regdistrito.dis = Convert.ToInt32(reader["dis"]); // entero
            regdistrito.nombre = Convert.ToString(reader["nombre"]);
            return regdistrito;
        }
        /// <summary>
        /// Reads the display name from nombreA, so it only suits queries that select that alias,
        /// such as GetAllDistriAlf.
        /// </summary>
        private static Distrito LoadDistriAlf(SqlCeDataReader reader)
        {
            Distrito regdistrito = new Distrito();
            regdistrito.idDistrito = Convert.ToInt32(reader["idDistrito"]);
            regdistrito.dpto = Convert.ToInt32(reader["dpto"]); // entero
            regdistrito.dis = Convert.ToInt32(reader["dis"]); // entero
            regdistrito.nombre = Convert.ToString(reader["nombreA"]);
            return regdistrito;
        }

        /// <summary>
        /// All departments sorted by code, each with nombre replaced by the label "dpto - name".
        /// </summary>
        public List<Departamento> GetAllDepa(SqlCeConnection conex)
        {
            string selectSQL = "SELECT dpto, CAST(dpto as nvarchar) + ' - ' + nombre as nombre FROM Departamento order by dpto";
            List<Departamento> cuentas = new List<Departamento>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadDpto(reader));
            }

            return cuentas;
        }

        /// <summary>
        /// All departments sorted alphabetically by plain name. Single-digit codes are padded with
        /// three spaces in the label, for example "2   - X" next to "15 - X".
        /// </summary>
        public List<Departamento> GetAllDepaAlf(SqlCeConnection conex)
        {
            string selectSQL = "SELECT dpto,  case when dpto < 10 then (CAST(dpto as nvarchar) + '   - ' + nombre) else (CAST(dpto as nvarchar) + ' - ' + nombre) end as nombreA,  nombre FROM Departamento order by nombre, dpto";
            List<Departamento> cuentas = new List<Departamento>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadDptoAlf(reader));
            }

            return cuentas;
        }

        /// <summary>
        /// donde must be a complete, non-empty WHERE condition; rows keep their plain name and are
        /// sorted by code.
        /// </summary>
        public List<Departamento> GetGridDepa(SqlCeConnection conex, string donde) 
        {
            string selectSQL = "SELECT dpto, nombre FROM Departamento where " + donde + " order by dpto";
            List<Departamento> cuentas = new List<Departamento>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadDpto(reader));
            }

            return cuentas;
        }

        /// <summary>
        /// Used by both GetAllDepa and GetGridDepa, so nombre holds either the label or the plain
        /// name, depending on the query.
        /// </summary>
        private static Departamento LoadDpto(SqlCeDataReader reader)
        {
            Departamento regdepa = new Departamento();
            regdepa.dpto = Convert.ToInt32(reader["dpto"]); // entero
            regdepa.nombre = Convert.ToString(reader["nombre"]);
            return regdepa;
        }
        private static Departamento LoadDptoAlf(SqlCeDataReader reader)
        {
            Departamento regdepa = new Departamento();
            regdepa.dpto = Convert.ToInt32(reader["dpto"]); // entero
            regdepa.nombre = Convert.ToString(reader["nombreA"]);
            return regdepa;
        }



        /// <summary>
        /// Deletes every row of localidad, since the condition 1=1 is true for all of them. It
        /// returns "OK" on success or the full exception text on failure, so callers must check the
        /// returned string because nothing is thrown.
        /// </summary>
        public string vaciarLocalidad(SqlCeConnection conex)
        {
            //si es OK tod bien sino Error
            string mensaje = "OK";
            try
            {
                string selectSQL = "delete from localidad where 1=1";
                SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
                // The delete runs through ExecuteScalar, and the result is discarded, so no count
                // of deleted rows is reported.
                cmdConsul.ExecuteScalar();
            }
            catch (Exception ex)
            {
                mensaje = ex.ToString();
            }
            finally
            {
            }
            return mensaje;

        }

        /// <summary>
        /// Empties distrito with the same "OK" or exception-text convention as vaciarLocalidad.
        /// </summary>
        public string vaciarDistrito(SqlCeConnection conex)
        {
            //si es OK tod bien sino Error
             string mensaje = "OK";
            try
            {
                string selectSQL = "delete from distrito where 1=1";
                SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
                cmdConsul.ExecuteScalar();
            }
            catch (Exception ex)
            {
                mensaje = ex.ToString();
            }
            finally
            {
            }
            return mensaje;

        }

        /// <summary>
        /// Empties departamento with the same "OK" or exception-text convention as vaciarLocalidad.
        /// </summary>
        public string vaciarDepartamento(SqlCeConnection conex)
        {
            //si es OK tod bien sino Error
            string mensaje = "OK";
            try
            {
                string selectSQL = "delete from departamento where 1=1";
                SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
                cmdConsul.ExecuteScalar();
            }
            catch (Exception ex)
            {
                mensaje = ex.ToString();
            }
            finally
            {
            }
            return mensaje;

        }

        /// <summary>
        /// count(*) always returns exactly one row, so the scalar is never null and 0 means the
        /// table is empty. Unlike the vaciar methods, these counts let exceptions propagate to the
        /// caller.
        /// </summary>
        public int CountDepartamento(SqlCeConnection conex)
        {
            string selectSQL = "select count(*) from departamento ";
            SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
            int cantidad = Convert.ToInt32(cmdConsul.ExecuteScalar());
            return cantidad;
        }

        public int CountDistrito(SqlCeConnection conex)
        {
            string selectSQL = "select count(*) from distrito ";
            SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
            int cantidad = Convert.ToInt32(cmdConsul.ExecuteScalar());
            return cantidad;
        }

        public int CountLocalidad(SqlCeConnection conex)
        {
            string selectSQL = "select count(*) from localidad ";
            SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
            int cantidad = Convert.ToInt32(cmdConsul.ExecuteScalar());
            return cantidad;
        }



    }
}
