/*
 * Reads and maintains two lookup tables through a SqlCeConnection supplied by the caller: nomencla
 * rows keyed by cuenta and subcta, and the cuenta rows above them. The list queries stream a data
 * reader into entity objects through the shared LoadNome and LoadCuenta mappers. Single-row
 * lookups bind parameters or fill a DataTable. The vaciar methods empty a whole table and report
 * the outcome as text, the Count methods count rows, and MAX_IDlocalidad reads the separate
 * localidad table. The reader and scalar methods run commands directly, so the connection must
 * already be open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;

using WFInventario.Enti_Mue;

namespace WFInventario.Logica
{
    public class NomenclaBL
    {
        /// <summary>
        /// Returns the nomencla rows that match donde, sorted by cuenta and then subcta. donde is
        /// placed verbatim after WHERE, so it must be a complete SQL condition such as cuenta = 5.
        /// </summary>
        public List<Nomencla> ObtenerGrid(SqlCeConnection conex, string donde)
        {
            List<Nomencla> lista = new List<Nomencla>();
            string sql = "SELECT cuenta,subcta,ind_deval,detalle,idnomencla FROM nomencla where " + donde + " order by cuenta, subcta";
            // The command and the reader are both disposed when the loop ends, and each row read
            // is mapped by LoadNome.
            using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            lista.Add(LoadNome(reader));

            return lista;
        }

		/// <summary>
		/// Maps the current reader row to a Nomencla by column name. idNomencla and Detalle differ
		/// in case from the selected names, so this relies on the reader matching names without
		/// regard to case. Convert.ToInt32 throws on DBNull, so the integer columns must hold
		/// values, while a null detalle becomes an empty string.
		/// </summary>
		private static Nomencla LoadNome(SqlCeDataReader reader)
        	{
            		Nomencla item = new Nomencla();

		item.idNomencla = Convert.ToInt32( reader["idNomencla"]);
		item.cuenta = Convert.ToInt32( reader["cuenta"]);
		item.subcta = Convert.ToInt32( reader["subcta"]);
		item.Detalle = Convert.ToString( reader["Detalle"]);
		item.ind_deval = Convert.ToInt32( reader["ind_deval"]);         
            		return item;
        	}

        /// <summary>
        /// Fills a DataTable with the nomencla row whose id matches, or with no rows if none does.
        /// id arrives as text but is bound to an Int parameter, so it must hold a whole number.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable tabla = new DataTable();

            string sql = "SELECT cuenta,subcta,ind_deval,detalle,idnomencla FROM nomencla where idNomencla = @id";
            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id;
            SqlCeDataAdapter adap = new SqlCeDataAdapter(cmd);

            adap.Fill(tabla);
            
            return tabla;        
        }

        /// <summary>
        /// Gets the id of the nomencla row with this cuenta and subcta, both bound as text to Int
        /// parameters. When no row matches, ExecuteScalar returns null and Convert.ToInt32(null)
        /// gives 0, so 0 means not found.
        /// </summary>
        public int ObtenerIDnomencla(SqlCeConnection conex, string rcuenta, string rsubcta)
        {
            string sql = "select idnomencla from nomencla where cuenta = @cuenta AND subcta = @subcta";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            comm.Parameters.Add("@cuenta", SqlDbType.Int).Value = rcuenta;
            comm.Parameters.Add("@subcta", SqlDbType.Int).Value = rsubcta;
            int conta;


            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

        /// <summary>
        /// Lists every cuenta with detalle rewritten as the number joined to its text, so cuenta 12
        /// with detalle Caja becomes 12 - Caja. LoadCuenta stores that combined text in Detalle.
        /// </summary>
        public List<Cuenta> GetAllCuenta(SqlCeConnection conex)
        {
			string sql = "SELECT cuenta, CAST(cuenta as nvarchar) + ' - ' + detalle as detalle FROM Cuenta ORDER BY cuenta";

			List<Cuenta> lista = new List<Cuenta>();
			using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
			using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
				lista.Add(LoadCuenta( reader));

			return lista;
        }

		/// <summary>
		/// Uses the same mapping as GetAllCuenta but keeps detalle plain and filters the rows by
		/// donde, which must be a full condition to follow WHERE.
		/// </summary>
		public List<Cuenta> GetGridCuenta(SqlCeConnection conex, string donde)
		{
			string sql = "SELECT cuenta, detalle FROM Cuenta  where " + donde + " order by cuenta";

			List<Cuenta> lista = new List<Cuenta>();
			using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
			using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
				lista.Add(LoadCuenta( reader));

			return lista;
		}

        /// <summary>
        /// Reads upper-case names that match the lower-case columns of both cuenta queries only
        /// when the name lookup ignores case.
        /// </summary>
        private static Cuenta LoadCuenta(SqlCeDataReader reader)
        {
            Cuenta item = new Cuenta();

            item.cuenta = Convert.ToInt32( reader["CUENTA"]);
            item.Detalle = Convert.ToString( reader["DETALLE"]);

            return item;
        }

        /// <summary>
        /// Lists the nomencla rows under one cuenta, with detalle prefixed by subcta, so subcta 3
        /// with detalle Sillas gives 3 - Sillas. idCuenta is written into the SQL as a quoted
        /// literal, for example cuenta = '7'.
        /// </summary>
        public List<Nomencla> GetALLNomencla(SqlCeConnection conex,int idCuenta)
        {
            string sql = "SELECT idNomencla, cuenta, subcta, CAST(subcta as nvarchar) + ' - ' + detalle as detalle, ind_deval FROM Nomencla where cuenta = '" + idCuenta + "' order by cuenta, subcta";

            List<Nomencla> lista = new List<Nomencla>();
            using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
                lista.Add(LoadNome(reader));

            return lista;
        }

        /// <summary>
        /// Deletes every nomencla row. It returns OK on success, or the full exception text if the
        /// delete throws, so callers must compare the result with OK instead of catching an
        /// exception.
        /// </summary>
        public string vaciarNomencla(SqlCeConnection conex)
        {
            string rta = "OK";
        
            try
            {

                string sql;
                sql = "delete from nomencla where 1=1";

                SqlCeCommand cmd = new SqlCeCommand(sql, conex);

                // ExecuteScalar only runs the statement here. Its result is discarded, so the
                // number of deleted rows is not reported.
                cmd.ExecuteScalar();

            }
            catch (Exception ex)
            {
                rta = ex.ToString();

            }
            return rta;
        }

        /// <summary>
        /// Follows the same OK-or-error-text pattern as vaciarNomencla, applied to the cuenta
        /// table.
        /// </summary>
        public string vaciarCuenta(SqlCeConnection conex)
        {
            string rta = "OK";

            try
            {

                string sql;
                sql = "delete from cuenta where 1=1";

                SqlCeCommand cmd = new SqlCeCommand(sql, conex);

                cmd.ExecuteScalar();

            }
            catch (Exception ex)
            {
                rta = ex.ToString();

            }
            return rta;
        }

        /// <summary>
        /// count(*) returns one row even when the table is empty, so the scalar is 0 rather than
        /// null.
        /// </summary>
        public int CountNomencla(SqlCeConnection conex)
        {
            string sql = "select count(*) from nomencla ";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            int conta;

            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

        /// <summary>
        /// Returns how many nomencla rows carry this cuenta and subcta pair. 0 means the pair is
        /// unused.
        /// </summary>
        public int HayNomencla(SqlCeConnection conex, string rcuenta, string rsubcta)
        {
            string sql = "select count(*) from nomencla where cuenta = @cuenta AND subcta = @subcta";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            comm.Parameters.Add("@cuenta", SqlDbType.Int).Value = rcuenta;
            comm.Parameters.Add("@subcta", SqlDbType.Int).Value = rsubcta;
            int conta;

            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

        public int CountCuenta(SqlCeConnection conex)
        {
            string sql = "select count(*) from cuenta ";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            int conta;

            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

        public int MAX_IDlocalidad(SqlCeConnection conex)
        {
            string sql = "select MAX(IDlocalidad) FROM localidad";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            int maximo;

            object max = comm.ExecuteScalar();
            // MAX over an empty table yields NULL, which ExecuteScalar returns as DBNull and
            // Convert.ToInt32 would reject, so that case is mapped to 0 first.
            maximo = max == DBNull.Value ? 0 : Convert.ToInt32(max);

            return maximo;
        }

    }
}
