/*
 * Reads, counts and empties six code-and-description lookup tables (modo_alta, naturaleza,
 * respaldo_legal, planta, grupo, subgrupo) in a SQL Server Compact database, over a connection the
 * caller opens and keeps. Each table has a GetGrid reader that appends a caller-built clause, a
 * GetALL reader that returns every row with the description prefixed by its code, a counting
 * method and an emptying method. Both readers of a table share one private loader that maps the
 * code column and a column named descripcion into a new entity. GetALL therefore aliases its
 * combined text as descripcion. The counting and emptying methods return any exception as text
 * instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using WFInventario.Enti_Inmu;
using System.Windows.Forms;

namespace WFInventario.Logica
{
    /// <summary>
    /// Holds no state of its own; every method works only through the connection argument, which
    /// must already be open and is never closed here.
    /// </summary>
    public class AnexosBL
    {
        /// <summary>
        /// donde is pasted verbatim between the table name and ORDER BY, so it is either empty,
        /// giving every row, or a whole clause such as "where mod_alta &gt; 2". Rows come back
        /// sorted by code, and no match gives an empty list rather than null.
        /// </summary>
        public List<WFInventario.Enti_Inmu.ModoAlta> GetGridModAlt(SqlCeConnection conex, String donde)
        {
            // Aliasing descripcion keeps the column name that LoadModAlt reads, the same name
            // GetALLModAlt gives its combined text.
            string str = @"SELECT mod_alta, descripcion as descripcion
                         FROM MODO_ALTA " + donde + " order by mod_alta";
            List<WFInventario.Enti_Inmu.ModoAlta> lista = new List<WFInventario.Enti_Inmu.ModoAlta>();
            // The stacked using blocks dispose the reader and the command when the loop ends or
            // throws, leaving the connection open for the caller.
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadModAlt(reader));
            }            
            return lista;
        }
        /// <summary>
        /// Reads columns by name, so any query fed to it must expose mod_alta and descripcion. A
        /// NULL description becomes an empty string through Convert.ToString, whereas a NULL code
        /// throws because DBNull cannot convert to Int32, and the exception leaves the calling Get
        /// method.
        /// </summary>
        private static ModoAlta LoadModAlt(SqlCeDataReader reader)
        {
            ModoAlta modoalta = new ModoAlta();
            modoalta.mod_alta = Convert.ToInt32(reader["mod_alta"]);
            modoalta.descripcion = Convert.ToString(reader["descripcion"]);
            return modoalta;
        }

        /// <summary>
        /// Same shape as GetGridModAlt for the naturaleza table: donde must be empty or a complete
        /// clause that fits before ORDER BY nat_juri.
        /// </summary>
        public List<WFInventario.Enti_Inmu.NatJuri> GetGridNatJuri(SqlCeConnection conex, String donde)
        {
            string str = @"SELECT nat_juri, descripcion
                         FROM NATURALEZA " + donde + " order by nat_juri";
            List<WFInventario.Enti_Inmu.NatJuri> lista = new List<WFInventario.Enti_Inmu.NatJuri>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadNatJuri(reader));
            }
            return lista;
        }
        /// <summary>
        /// Shared by GetGridNatJuri and GetALLNatJuri, so both queries must name their columns
        /// nat_juri and descripcion.
        /// </summary>
        private static NatJuri LoadNatJuri(SqlCeDataReader reader)
        {
            NatJuri natjuri = new NatJuri();
            natjuri.nat_juri = Convert.ToInt32(reader["nat_juri"]);
            natjuri.descripcion = Convert.ToString(reader["descripcion"]);
            return natjuri;
        }

        /// <summary>
        /// Filters respaldo_legal with the caller's clause and sorts by resp_leg; an empty donde
        /// returns the whole table.
        /// </summary>
        public List<WFInventario.Enti_Inmu.RespLeg> GetGridRespLeg(SqlCeConnection conex, String donde)
        {
            string str = @"SELECT resp_leg, descripcion
                         FROM respaldo_legal " + donde + " order by resp_leg";
            List<WFInventario.Enti_Inmu.RespLeg> lista = new List<WFInventario.Enti_Inmu.RespLeg>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadRespLeg(reader));
            }
            return lista;
        }
        /// <summary>
        /// Maps one respaldo_legal row; the code must be non-NULL and convertible to Int32, or the
        /// read stops with an exception.
        /// </summary>
        private static RespLeg LoadRespLeg(SqlCeDataReader reader)
        {
            RespLeg respleg = new RespLeg();
            respleg.resp_leg = Convert.ToInt32(reader["resp_leg"]);
            respleg.descripcion = Convert.ToString(reader["descripcion"]);
            return respleg;
        }

        /// <summary>
        /// Filters the planta table with donde and orders by the planta code; each row becomes a
        /// Planta through LoadPlanta.
        /// </summary>
        public List<WFInventario.Enti_Inmu.Planta> GetGridPlanta(SqlCeConnection conex, String donde)
        {
            string str = @"SELECT planta, descripcion
                         FROM planta " + donde + " order by planta";
            List<WFInventario.Enti_Inmu.Planta> lista = new List<WFInventario.Enti_Inmu.Planta>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadPlanta(reader));
            }
            return lista;
        }
        /// <summary>
        /// The entity field and the column share the name planta; only these two columns are read,
        /// so extra columns in a query are ignored.
        /// </summary>
        private static Planta LoadPlanta(SqlCeDataReader reader)
        {
            Planta planta = new Planta();
            planta.planta = Convert.ToInt32(reader["planta"]);
            planta.descripcion = Convert.ToString(reader["descripcion"]);
            return planta;
        }

        /// <summary>
        /// The code column here is grupo_inmu, not grupo, so a donde clause that filters by code
        /// must name grupo_inmu.
        /// </summary>
        public List<WFInventario.Enti_Inmu.Grupo> GetGridGrupo(SqlCeConnection conex, String donde)
        {
            string str = @"SELECT grupo_inmu, descripcion
                         FROM grupo " + donde + " order by grupo_inmu";
            List<WFInventario.Enti_Inmu.Grupo> lista = new List<WFInventario.Enti_Inmu.Grupo>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadGrupo(reader));
            }
            return lista;
        }
        /// <summary>
        /// Used by both grupo readers; a NULL description, or a combined text that turns NULL,
        /// arrives as an empty string.
        /// </summary>
        private static Grupo LoadGrupo(SqlCeDataReader reader)
        {
            Grupo grupo = new Grupo();
            grupo.grupo_inmu = Convert.ToInt32(reader["grupo_inmu"]);
            grupo.descripcion = Convert.ToString(reader["descripcion"]);
            return grupo;
        }

        /// <summary>
        /// Reads subgrupo filtered by donde and ordered by sub_grupo; only the code and description
        /// are selected, so any restriction on other columns must come in donde.
        /// </summary>
        public List<WFInventario.Enti_Inmu.SubGrupo> GetGridSubGrupo(SqlCeConnection conex, String donde)
        {
            string str = @"SELECT sub_grupo, descripcion
                         FROM subgrupo " + donde + " order by sub_grupo";
            List<WFInventario.Enti_Inmu.SubGrupo> lista = new List<WFInventario.Enti_Inmu.SubGrupo>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadSubGrupo(reader));
            }
            return lista;
        }
        /// <summary>
        /// Maps sub_grupo and descripcion; a code outside the Int32 range makes Convert.ToInt32
        /// throw OverflowException.
        /// </summary>
        private static SubGrupo LoadSubGrupo(SqlCeDataReader reader)
        {
            SubGrupo subgrupo = new SubGrupo();
            subgrupo.sub_grupo = Convert.ToInt32(reader["sub_grupo"]);
            subgrupo.descripcion = Convert.ToString(reader["descripcion"]);
            return subgrupo;
        }

        /// <summary>
        /// Builds the display text in SQL: a row with code 3 and description "Alta" comes back with
        /// descripcion "3 - Alta", which LoadModAlt stores as is. A NULL description makes the
        /// whole concatenation NULL, stored as an empty string.
        /// </summary>
        public List<WFInventario.Enti_Inmu.ModoAlta> GetALLModAlt(SqlCeConnection conex)
        {
            string str = @"SELECT mod_alta, CAST(mod_alta AS NVARCHAR) + ' - ' + descripcion AS descripcion FROM modo_alta ORDER BY mod_alta";
            List<WFInventario.Enti_Inmu.ModoAlta> lista = new List<WFInventario.Enti_Inmu.ModoAlta>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadModAlt(reader));
            }
            return lista;
        }
        public List<WFInventario.Enti_Inmu.NatJuri> GetALLNatJuri(SqlCeConnection conex)
        {
            // Unlike the other GetALL readers, this one orders by descripcion, which already
            // starts with the code. The order is therefore textual: "10 - ..." sorts before "2 -
            // ...".
            string str = @"SELECT nat_juri, CAST(nat_juri AS NVARCHAR) + ' - ' + descripcion AS descripcion FROM naturaleza ORDER BY descripcion";
            List<WFInventario.Enti_Inmu.NatJuri> lista = new List<WFInventario.Enti_Inmu.NatJuri>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadNatJuri(reader));
            }
            return lista;
        }
        /// <summary>
        /// Returns every respaldo_legal row labelled "code - description", ordered numerically by
        /// resp_leg.
        /// </summary>
        public List<WFInventario.Enti_Inmu.RespLeg> GetALLRespLeg(SqlCeConnection conex)
        {
            string str = @"SELECT resp_leg, CAST(resp_leg AS NVARCHAR) + ' - ' + descripcion AS descripcion FROM respaldo_legal ORDER BY resp_leg";
            List<WFInventario.Enti_Inmu.RespLeg> lista = new List<WFInventario.Enti_Inmu.RespLeg>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadRespLeg(reader));
            }
            return lista;
        }
        /// <summary>
        /// Lists every plant as "code - description", sorted by code, with no filter.
        /// </summary>
        public List<WFInventario.Enti_Inmu.Planta> GetALLPlanta(SqlCeConnection conex)
        {
            string str = @"SELECT planta, CAST(planta AS NVARCHAR) + ' - ' + descripcion AS descripcion FROM planta ORDER BY planta";
            List<WFInventario.Enti_Inmu.Planta> lista = new List<WFInventario.Enti_Inmu.Planta>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadPlanta(reader));
            }
            return lista;
        }
        /// <summary>
        /// The cast turns grupo_inmu into text so it can be joined with ' - ' and the description;
        /// the row order follows the numeric code.
        /// </summary>
        public List<WFInventario.Enti_Inmu.Grupo> GetALLGrupo(SqlCeConnection conex)
        {
            string str = @"SELECT grupo_inmu, CAST(grupo_inmu AS NVARCHAR) + ' - ' + descripcion AS descripcion FROM grupo ORDER BY grupo_inmu";
            List<WFInventario.Enti_Inmu.Grupo> lista = new List<WFInventario.Enti_Inmu.Grupo>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadGrupo(reader));
            }
            return lista;
        }
        /// <summary>
        /// Same combined label for subgrupo, sorted by sub_grupo; the list is empty when the table
        /// has no rows.
        /// </summary>
        public List<WFInventario.Enti_Inmu.SubGrupo> GetALLSubGrupo(SqlCeConnection conex)
        {
            string str = @"SELECT sub_grupo, CAST(sub_grupo AS NVARCHAR) + ' - ' + descripcion AS descripcion FROM subgrupo ORDER BY sub_grupo";
            List<WFInventario.Enti_Inmu.SubGrupo> lista = new List<WFInventario.Enti_Inmu.SubGrupo>();
            using (SqlCeCommand cmd = new SqlCeCommand(str, conex))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            while (reader.Read())
            {
                lista.Add(LoadSubGrupo(reader));
            }
            return lista;
        }

        /// <summary>
        /// Returns the row count as text, for example "14", or the full exception text on failure,
        /// so callers tell success from error by content. The initial "OK" is always overwritten,
        /// because a null scalar also ends in the catch.
        /// </summary>
        public string contarModoAlta(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "select count(*) from modo_alta";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                // COUNT(*) yields one value even for an empty table, so an empty modo_alta returns
                // "0".
                Object resultObj = cmd1.ExecuteScalar();
                final = resultObj.ToString();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Counts naturaleza rows, with the same text-or-exception result as contarModoAlta.
        /// </summary>
        public string contarNatJuridica(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "select count(*) from naturaleza";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
                final = resultObj.ToString();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Counts respaldo_legal; any failure, such as a closed connection, comes back as the
        /// exception text instead of being thrown.
        /// </summary>
        public string contarRespLegal(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "select count(*) from respaldo_legal";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
                final = resultObj.ToString();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Row count of planta as a string, or the exception text.
        /// </summary>
        public string contarPlanta(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "select count(*) from planta";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
                final = resultObj.ToString();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Row count of grupo as a string; a result of "0" means the table is empty, not that the
        /// query failed.
        /// </summary>
        public string contarGrupo(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "select count(*) from grupo";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
                final = resultObj.ToString();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Row count of subgrupo, reported the same way as the other counting methods.
        /// </summary>
        public string contarSubgrupo(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "select count(*) from subgrupo";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
                final = resultObj.ToString();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }

        /// <summary>
        /// Removes every row of modo_alta with no condition. The DELETE runs through ExecuteScalar
        /// and its result is discarded, so success is reported only as "OK", with no count of
        /// deleted rows, and failure as the exception text.
        /// </summary>
        public string vaciarModAl(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "delete from modo_alta";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Empties naturaleza, returning "OK" or the exception text.
        /// </summary>
        public string vaciarNatuJur(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "delete from naturaleza";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Empties respaldo_legal; if the database rejects the delete, its message comes back as
        /// the result instead of as an exception.
        /// </summary>
        public string vaciarRespLeg(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "delete from respaldo_legal";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Empties planta, with the same "OK"-or-exception-text result.
        /// </summary>
        public string vaciarPlanta(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "delete from planta";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Empties grupo. Each emptying method touches one table in its own command, so a failure
        /// on one table leaves the tables already emptied as they are.
        /// </summary>
        public string vaciarGrupo(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "delete from grupo";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
        /// <summary>
        /// Empties subgrupo and returns "OK" or the exception text, like the other emptying
        /// methods.
        /// </summary>
        public string vaciarSgrupo(SqlCeConnection conex)
        {
            string final = "OK";
            try
            {
                string str = "delete from subgrupo";
                SqlCeCommand cmd1 = new SqlCeCommand(str, conex);
                Object resultObj = cmd1.ExecuteScalar();
            }
            catch (Exception exp)
            {
                final = exp.ToString();
            }
            finally
            {
            }
            return final;
        }
    }

}
