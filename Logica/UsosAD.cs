/*
 * Reads and empties the usos code table of a SQL Server Compact database through the caller's
 * connection. Lists are built row by row through LoadCodigo, which maps cod and detalle into Usos
 * objects. vaciarUsos and contarUsos report errors by returning the exception text instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using WFInventario.Enti_Vehiculos;

namespace WFInventario.Logica
{
    public class UsosBL
    {
        /// <summary>
        /// cod is bound as a string parameter, and an unknown code yields an empty table.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string cod)
        {
            DataTable dt = new DataTable();

            string select = "SELECT cod,detalle FROM usos where cod = @cod";
            SqlCeCommand command = new SqlCeCommand(select, conex);
            command.Parameters.AddWithValue("@cod", cod);
            SqlCeDataAdapter adapter = new SqlCeDataAdapter(command);
            adapter.Fill(dt);
            return dt;
        }

        public List<Usos> GetAllUsos(SqlCeConnection conex)
        {
            // detalle comes back as "cod - detalle", so code 4 with text X gives "4 - X", and
            // LoadCodigo stores that in detalle.
            string select = "SELECT cod, CAST(cod as nvarchar) + ' - ' + detalle as detalle FROM usos ORDER BY cod";
            List<Usos> Uso = new List<Usos>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Uso.Add(LoadCodigo(reader));
            }

            return Uso;

        }

        /// <summary>
        /// Convert.ToInt32 throws on a null cod, while a null detalle becomes an empty string.
        /// </summary>
        private static Usos LoadCodigo(SqlCeDataReader reader)
        {
            Usos Usos = new Usos();
            Usos.cod = Convert.ToInt32(reader["COD"]);
            Usos.detalle = Convert.ToString(reader["DETALLE"]);

            return Usos;
        }
        /// <summary>
        /// donde must be a full SQL condition placed after WHERE; here detalle holds the bare text.
        /// </summary>
        public List<Usos> GetGridUsos(SqlCeConnection conex, string donde)
        {
            string select = "SELECT cod, detalle FROM usos  where " + donde + " order by cod";
            List<Usos> Usos = new List<Usos>();
            using (SqlCeCommand command = new SqlCeCommand(select, conex))
            using (SqlCeDataReader reader = command.ExecuteReader())
            while (reader.Read())
            {
                Usos.Add(LoadCodigo(reader));
            }

            return Usos;
        }
        /// <summary>
        /// Returns "OK" after deleting every row, or the exception text on failure.
        /// </summary>
        public string vaciarUsos(SqlCeConnection conex)
        {
            string rta = "OK";

            try
            {
                string select = "delete from usos where 1=1";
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

        /// <summary>
        /// On success the result is the row count as text, such as "0", and on failure it is the
        /// exception text. "OK" is therefore never returned, so callers must parse the number to
        /// tell the two cases apart.
        /// </summary>
        public string contarUsos(SqlCeConnection conex)
        {
            string rta = "OK";

            try
            {
                string select = "select count(*) from usos";
                SqlCeCommand command = new SqlCeCommand(select, conex);
                rta = command.ExecuteScalar().ToString();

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
    }
}
