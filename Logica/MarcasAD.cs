/*
 * Reads, fills and clears the marcas table of a SQL Server Compact database through a connection
 * the caller supplies. List methods run a SELECT and pass each reader row to a private loader that
 * fills only the Marcas fields that query returns, leaving the rest at their defaults. Write and
 * maintenance methods catch every exception and return its text in place of a result, so callers
 * inspect the returned string instead of handling exceptions.
 */
using System;
using System.Collections.Generic;
using WFInventario.Enti_Vehiculos;
using WFInventario.Enti_Mue;
using System.Data;
using System.Data.SqlServerCe;

namespace WFInventario.Logica
{
    public class MarcasBL
    {
        
        /// <summary>
        /// Returns a DataTable with the marcas row whose idMarca equals id, or an empty table when
        /// none matches. A null id is sent as an empty string.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable dtrol = new DataTable();
            string selectSQL = "SELECT idMarca,cod,marca,modelo,grupo,ind_deval FROM marcas where idMarca = @id";
            SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
            cmdConsul.Parameters.AddWithValue("@id", id ?? "");
            SqlCeDataAdapter adapter = new SqlCeDataAdapter(cmdConsul);
            adapter.Fill(dtrol);

            return dtrol;
        }



        /// <summary>
        /// Deletes every row of marcas. It returns "OK" on success or the full exception text on
        /// failure.
        /// </summary>
        public string vaciarMarcas(SqlCeConnection conex)
        {
            //si es OK tod bien sino Error
            string mensaje = "OK";
            try
            {
                string selectSQL = "delete from marcas where 1=1";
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
        /// On success the initial "OK" is replaced by the count as text, for example "125", so this
        /// never returns "OK". A caller can only tell a count from an error message by trying to
        /// parse the result as a number.
        /// </summary>
        public string contarMarcas(SqlCeConnection conex)
        {
            //si es OK tod bien sino Error
            string mensaje = "OK";
            try
            {
                string selectSQL = "select count(*) from marcas";
                SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
                mensaje = cmdConsul.ExecuteScalar().ToString();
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
        /// pidMARCA is written into the SQL text as a number, and the other values go in as
        /// parameters, with null sent as an empty string. pdeval arrives as a string and is stored
        /// in ind_deval. The method returns "OK", or the exception text if the insert fails.
        /// </summary>
        public string InsMarcas(SqlCeConnection conex, int pidMARCA, string pcod, string pmarca, string pmodelo, string pgrupo, string pdeval)
        {
            //si es OK tod bien sino Error
            string mensaje = "OK";
            try
            {
                string selectSQL = "INSERT INTO marcas (idMARCA, cod, marca, modelo, grupo, ind_deval) " +
                                         " VALUES(" + pidMARCA + ", @cod, @marca, @modelo, @grupo, @deval)";

                SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
                cmdConsul.Parameters.AddWithValue("@cod", pcod ?? "");
                cmdConsul.Parameters.AddWithValue("@marca", pmarca ?? "");
                cmdConsul.Parameters.AddWithValue("@modelo", pmodelo ?? "");
                cmdConsul.Parameters.AddWithValue("@grupo", pgrupo ?? "");
                cmdConsul.Parameters.AddWithValue("@deval", pdeval ?? "");
                cmdConsul.ExecuteNonQuery();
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
        /// donde is pasted after WHERE verbatim and must be a complete, non-empty condition, for
        /// example "1=1" to list everything. Rows are sorted by cod.
        /// </summary>
        public List<Marcas> GetGridMarcas(SqlCeConnection conex, string donde)
        {
            string selectSQL = "SELECT idmarca, cod, marca, modelo, grupo, ind_deval FROM marcas  where " + donde + " order by cod";
            List<Marcas> reg = new List<Marcas>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                reg.Add(LoadCodigo(reader));
            }
            return reg;
        }

        /// <summary>
        /// Fills all six fields. ind_deval is converted to decimal, and Convert.ToDecimal throws if
        /// that column is NULL.
        /// </summary>
        private static Marcas LoadCodigo(SqlCeDataReader reader)
        {
            Marcas reg = new Marcas();
            reg.idMarca = Convert.ToInt32(reader["IDMARCA"]);
            reg.cod = Convert.ToString(reader["COD"]);
            reg.marca = Convert.ToString(reader["MARCA"]);
            reg.modelo = Convert.ToString(reader["MODELO"]);
            reg.grupo = Convert.ToString(reader["GRUPO"]);
            reg.ind_deval = Convert.ToDecimal(reader["IND_DEVAL"]);
            return reg;
        }

        /// <summary>
        /// All rows sorted by cod, with marca relabelled in SQL as "cod - marca". Only cod and
        /// marca are filled; idMarca and the other fields keep their defaults.
        /// </summary>
        public List<Marcas> GetAllMarcas(SqlCeConnection conex)
        {
            string selectSQL = "SELECT cod, CAST(cod as nvarchar) + ' - ' + marca as marca FROM marcas ORDER BY cod";
            List<Marcas> cuentas = new List<Marcas>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadMarcas(reader));
            }
            return cuentas;
        }





        private static Marcas LoadMarcas(SqlCeDataReader reader)
        {
            Marcas reg = new Marcas();
            reg.cod = Convert.ToString(reader["COD"]);
            reg.marca = Convert.ToString(reader["MARCA"]);
            return reg;
        }


        /// <summary>
        /// GROUP BY on marca returns one row per distinct brand in alphabetical order, so repeated
        /// brands across models appear once. Only the marca field is filled.
        /// </summary>
        public List<Marcas> GetSoloMarcas(SqlCeConnection conex)
        {
            string selectSQL = "SELECT marca FROM marcas GROUP BY marca ORDER BY marca";
            List<Marcas> cuentas = new List<Marcas>();
            using (SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex))
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadSoloMarcas(reader));
            }
            return cuentas;
        }

        private static Marcas LoadSoloMarcas(SqlCeDataReader reader)
        {
            Marcas reg = new Marcas();
            reg.marca = Convert.ToString(reader["MARCA"]);
            return reg;
        }




        /// <summary>
        /// Every row of one brand, sorted by modelo; a null brand is sent as an empty string. The
        /// command is not in a using block, but the reader is.
        /// </summary>
        public List<Marcas> GetModelos(SqlCeConnection conex, string pmarca)
        {
            string selectSQL = "SELECT * FROM marcas where marca = @marca ORDER BY modelo";
            List<Marcas> cuentas = new List<Marcas>();
            SqlCeCommand cmdConsul = new SqlCeCommand(selectSQL, conex);
            cmdConsul.Parameters.AddWithValue("@marca", pmarca ?? "");
            using (SqlCeDataReader reader = cmdConsul.ExecuteReader())
            while (reader.Read())
            {
                cuentas.Add(LoadModelo(reader));
            }
            return cuentas;
        }


        /// <summary>
        /// Same mapping as LoadCodigo. It relies on SELECT * returning these six column names, so
        /// renaming or dropping a column in marcas makes this lookup throw.
        /// </summary>
        private static Marcas LoadModelo(SqlCeDataReader reader)
        {
            Marcas reg = new Marcas();
            reg.idMarca = Convert.ToInt32(reader["idMARCA"]);
            reg.cod = Convert.ToString(reader["COD"]);
            reg.marca = Convert.ToString(reader["MARCA"]);
            reg.modelo = Convert.ToString(reader["MODELO"]);
            reg.grupo = Convert.ToString(reader["GRUPO"]);
            reg.ind_deval = Convert.ToDecimal(reader["IND_DEVAL"]);
            return reg;
        }



    }

}
