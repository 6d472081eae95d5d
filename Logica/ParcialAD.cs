/*
 * Reads and maintains a three-level classification: inciso rows, parpri rows filtered by inciso,
 * and parcial rows filtered by idParpri. Each level has a display list, a filtered grid query and
 * a row mapper (LoadInciso, LoadParPri and LoadParcial). Lookups bind text values to Int
 * parameters, and ObtenerUno fills a DataTable. The vaciar methods empty a whole table and return
 * OK or the exception text, while the Count methods count rows. Every method works on the caller's
 * SqlCeConnection, and the methods that use a reader or a scalar need it already open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;

using WFInventario.Enti_Mue;

namespace WFInventario.Logica
{
    public class ParcialBL
    {

        /// <summary>
        /// Returns the parcial rows that match donde, a complete SQL condition placed after WHERE.
        /// Ordering by inciso, parpri and then parpar keeps the rows grouped by level.
        /// </summary>
        public List<Parcial> ObtenerGrid(SqlCeConnection conex, string donde)
        {
            
            List<Parcial> lista = new List<Parcial>();
            string sql = "SELECT idParcial,idParPri,inciso,ParPri,ParPar,titulo,detalle FROM parcial where " + donde + " order by inciso,parpri,parpar";
            // Both the command and the reader are disposed once every row has been mapped.
            using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
				lista.Add( LoadParcial( reader));

            return lista;
        }

		/// <summary>
		/// Maps a row by name. The queries select ParPri and ParPar while this code reads parpri
		/// and parpar, so it relies on the name lookup ignoring case. The integer columns must be
		/// non-null for Convert.ToInt32, while a null titulo or detalle becomes an empty string.
		/// </summary>
		private static Parcial LoadParcial(SqlCeDataReader reader)
		{
			Parcial item = new Parcial();

			item.idParcial = Convert.ToInt32(reader["idParcial"]);
			item.idParPri = Convert.ToInt32(reader["idParPri"]);
			item.inciso = Convert.ToInt32(reader["inciso"]);
			item.parpri = Convert.ToInt32(reader["parpri"]);
			item.parpar = Convert.ToInt32(reader["parpar"]);
			item.titulo = Convert.ToString(reader["titulo"]);
			item.detalle = Convert.ToString(reader["detalle"]);

			return item;
		}

		/// <summary>
		/// Lists the parcial rows whose idParpri equals Principal, which is written into the SQL as
		/// a quoted literal. titulo is prefixed by parpar, so parpar 4 with titulo Sillas becomes 4
		/// - Sillas.
		/// </summary>
		public List<Parcial> GetALLParcial(SqlCeConnection conex, int Principal)
		{

			string sql = "SELECT idParcial,idParPri,inciso,ParPri,ParPar, CAST(ParPar as nvarchar) + ' - ' + titulo as titulo ,detalle FROM parcial where idParpri = '" + Principal + "' order by inciso,parpri,parpar";

			List<Parcial> lista = new List<Parcial>();
			using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
			using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
			{
				Parcial aux = new Parcial();

				aux = LoadParcial(reader);
				lista.Add(aux);
			}

			return lista;

		}

        /// <summary>
        /// Finds the id of the parcial identified by its three numbers, each bound as text to an
        /// Int parameter. When no row matches, ExecuteScalar returns null, which converts to 0.
        /// </summary>
        public int ObtenerIDparcial(SqlCeConnection conex, string rinciso,string rparpri, string rparpar)
        {
            string sql = "select idparcial from parcial where (inciso = @inciso) AND (parpri = @parpri) AND (parpar = @parpar)";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            comm.Parameters.Add("@inciso", SqlDbType.Int).Value = rinciso;
            comm.Parameters.Add("@parpri", SqlDbType.Int).Value = rparpri;
            comm.Parameters.Add("@parpar", SqlDbType.Int).Value = rparpar;
            int conta;


            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

        /// <summary>
        /// Fills a DataTable with the parcial row whose idParcial equals id. id is text bound to an
        /// Int parameter, so it must hold a whole number, and an unknown id leaves the table empty.
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string id)
        {
            DataTable tabla = new DataTable();

            string sql = "SELECT idParcial,idParPri,inciso,ParPri,ParPar,titulo,detalle FROM parcial where idParcial = @id order by parpar";
            SqlCeCommand cmd = new SqlCeCommand(sql, conex);
            cmd.Parameters.Add("@id", SqlDbType.Int).Value = id;
            SqlCeDataAdapter adap = new SqlCeDataAdapter(cmd);

            adap.Fill(tabla);

            return tabla;
        }

		/// <summary>
		/// Lists every inciso with titulo rewritten as the number plus its text, so inciso 2 with
		/// titulo Personal becomes 2 - Personal.
		/// </summary>
		public List<Inciso> GetAllInciso(SqlCeConnection conex)
		{
			string sql = "SELECT inciso, CAST(inciso as nvarchar) + ' - ' + titulo as titulo, detalle FROM Inciso order by inciso";

			List<Inciso> lista = new List<Inciso>();
			using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
			using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
				lista.Add(LoadInciso(reader));

			return lista;
		}

		/// <summary>
		/// Returns the inciso rows that match donde with titulo left plain. donde must be a
		/// complete condition for WHERE.
		/// </summary>
		public List<Inciso> GetGridInciso(SqlCeConnection conex, string donde)
		{
			string sql = "SELECT inciso, titulo, detalle FROM Inciso where " + donde + " order by inciso";

			List<Inciso> lista = new List<Inciso>();
			using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
			using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
				lista.Add(LoadInciso(reader));

			return lista;
		}

		/// <summary>
		/// Needs inciso, titulo and detalle in the row, which both inciso queries select. A null
		/// text column becomes an empty string.
		/// </summary>
		private static Inciso LoadInciso(SqlCeDataReader reader)
		{
			Inciso item = new Inciso();

			item.inciso = Convert.ToInt32(reader["inciso"]);
			item.titulo = Convert.ToString(reader["titulo"]);
			item.detalle = Convert.ToString(reader["detalle"]);

			return item;
		}


		/// <summary>
		/// Lists the parpri rows of one inciso, written into the SQL as a quoted literal, with
		/// titulo shown as the parpri number plus text, for example 1 - Bienes.
		/// </summary>
		public List<ParPri> GetAllParPri(SqlCeConnection conex, int idInciso)
		{
			string sql = "SELECT idParPri, inciso, parpri, CAST(parpri as nvarchar) + ' - ' + titulo as titulo, detalle FROM Parpri where inciso = '" + idInciso + "' order by parpri ";

			List<ParPri> lista = new List<ParPri>();
			using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
			using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
				lista.Add(LoadParPri(reader));

			return lista;
		}

		/// <summary>
		/// Returns the parpri rows that match donde, ordered by inciso and then parpri, with titulo
		/// left plain.
		/// </summary>
		public List<ParPri> GetGridParPri(SqlCeConnection conex, string donde)
		{
			string sql = "SELECT idParPri, inciso, parpri, titulo, detalle FROM Parpri where " + donde + " order by inciso, parpri";

			List<ParPri> lista = new List<ParPri>();
			using (SqlCeCommand cmd = new SqlCeCommand(sql, conex))
			using (SqlCeDataReader reader = cmd.ExecuteReader())
			while (reader.Read())
				lista.Add(LoadParPri(reader));

			return lista;
		}

        /// <summary>
        /// Maps idParPri, inciso and parpri as integers, which must be non-null, and maps titulo
        /// and detalle as strings.
        /// </summary>
        private static ParPri LoadParPri(SqlCeDataReader reader)
        {
           ParPri item = new ParPri();

            item.idParPri = Convert.ToInt32( reader["idParPri"]);
            item.inciso = Convert.ToInt32( reader["inciso"]);
            item.parpri = Convert.ToInt32( reader["parpri"]);
            item.titulo = Convert.ToString( reader["titulo"]);
            item.detalle = Convert.ToString( reader["detalle"]);
         
            return item;
        }
		
        /// <summary>
        /// Deletes every inciso row. It returns OK, or the full exception text when the delete
        /// throws.
        /// </summary>
        public string vaciarInciso(SqlCeConnection conex)
        {
            string rta = "OK";

            try
            {

                string sql;
                sql = "delete from inciso where 1=1";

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
        /// Empties the parpri table and returns the same OK-or-error text as the other vaciar
        /// methods.
        /// </summary>
        public string vaciarPrincipal(SqlCeConnection conex)
        {
            string rta = "OK";

            try
            {

                string sql;
                sql = "delete from parpri where 1=1";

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
        /// Empties the parcial table. The ExecuteScalar result is discarded, so the deleted row
        /// count is not reported.
        /// </summary>
        public string vaciarParcial(SqlCeConnection conex)
        {
            string rta = "OK";

            try
            {

                string sql;
                sql = "delete from parcial where 1=1";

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
        /// count(*) yields a single row even for an empty table, so this returns 0 rather than
        /// null.
        /// </summary>
        public int CountInciso(SqlCeConnection conex)
        {
            string sql = "select count(*) from inciso ";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            int conta;

            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

        /// <summary>
        /// Counts the parpri rows the same way as CountInciso.
        /// </summary>
        public int CountParPri(SqlCeConnection conex)
        {
            string sql = "select count(*) from parpri ";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            int conta;

            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

        /// <summary>
        /// Counts the parcial rows the same way as CountInciso.
        /// </summary>
        public int CountParcial(SqlCeConnection conex)
        {
            string sql = "select count(*) from parcial ";
            SqlCeCommand comm = new SqlCeCommand(sql, conex);
            int conta;

            conta = Convert.ToInt32(comm.ExecuteScalar());

            return conta;
        }

    }

}
