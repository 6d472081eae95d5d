/*
 * Queries and updates the inmuebles table of a SQL Server Compact database, using the pisos column
 * as a row state. Counts and deletes pick rows by pisos being '', 'ER' or 'VI', and the Modificar
 * methods move rows from '' or 'ER' to 'CO'. Filters arrive from the caller as SQL text.
 * ObtenerTotalOrg and ObtenerErrorOrg take a bare condition placed after AND. ObtenerGrid,
 * BuscarTexto, ContarSelecc and the Modificar methods take text that starts with WHERE, or may be
 * empty where the method allows it. Every method runs on a connection the caller supplies.
 */
using System;
using System.Linq;
using System.Data.SqlServerCe;
using System.Data;
using System.Windows.Forms;

namespace WFInventario.Logica
{
    public class InmueblesBL
    {
        /// <summary>
        /// Returns the inmuebles rows whose idnroreg equals id, bound as a parameter with null
        /// turned into "".
        /// </summary>
        public DataTable ObtenerUno(SqlCeConnection conex, string que, string id)
        {
            DataTable dt = new DataTable();
            string consulta = "SELECT * FROM inmuebles" +
                            " WHERE idnroreg = @id";
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            comando.Parameters.AddWithValue("@id", id ?? "");
            SqlCeDataAdapter adap = new SqlCeDataAdapter(comando);
            adap.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Counts rows whose pisos is empty; ObtenerTotalOrg does the same with a caller condition
        /// added after AND.
        /// </summary>
        public int ObtenerTotal(SqlCeConnection conex)
        {
            int rdo = 0;
                string consulta = "select count(*) from inmuebles where pisos = ''";
                SqlCeCommand comando = new SqlCeCommand(consulta, conex);
                rdo = Convert.ToInt32(comando.ExecuteScalar());
            return rdo;
        }

        public  int ObtenerTotalOrg(SqlCeConnection conex, string donde)
        {
            int rdo = 0;
            string consulta = "select count(*) from inmuebles where pisos = '' and " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            rdo = Convert.ToInt32(comando.ExecuteScalar());
            return rdo;
        }

        /// <summary>
        /// Counts rows whose pisos is 'ER'; ObtenerErrorOrg does the same with a caller condition
        /// added after AND.
        /// </summary>
        public int ObtenerError(SqlCeConnection conex)
        {
            int rdo = 0;
            string consulta = "select count(*) from inmuebles where pisos = 'ER'";
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            rdo = Convert.ToInt32(comando.ExecuteScalar());
            return rdo;
        }

        public int ObtenerErrorOrg(SqlCeConnection conex, string donde)
        {
            int rdo = 0;
            string consulta = "select count(*) from inmuebles where pisos = 'ER' and " + donde;
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            rdo = Convert.ToInt32(comando.ExecuteScalar());
            return rdo;
        }

        public  int ObtenerViejo(SqlCeConnection conex)
        {
            int rdo = 0;
            string consulta = "select count(*) from inmuebles where pisos = 'VI'";
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            rdo = Convert.ToInt32(comando.ExecuteScalar());
            return rdo;
        }

        /// <summary>
        /// When que is "VI", only rows with pisos 'VI' are deleted. Any other value deletes the
        /// rows whose pisos differs from 'VI'. Returns the number of rows removed.
        /// </summary>
        public int BorrarTodoInmueble(SqlCeConnection conex, string que)
        {
            string instruccion;
            if (que == "VI")
             { instruccion = "DELETE FROM inmuebles where pisos = 'VI'"; }
            else { instruccion = "DELETE FROM inmuebles where pisos <> 'VI'"; }

            SqlCeCommand comando = new SqlCeCommand(instruccion, conex);
            int registroAfectado = comando.ExecuteNonQuery();
            return registroAfectado;
        }

        /// <summary>
        /// Modes V and R sort by the resolved titular, and mode R also adds the pisos column. Any
        /// other mode sorts by the code columns poseedor, dpt, dist and ciu. donde sits between the
        /// join and ORDER BY, so it must be empty or begin with WHERE.
        /// </summary>
        public DataTable ObtenerGrid(SqlCeConnection conex, string donde, string modo)
        {
            string orden = "";
            string columnaExtra = "";
            DataTable dt = new DataTable("GridInmuebles");

            if (modo == "V" || modo == "R")
                orden = " ORDER BY titular, i.dpt, i.distrito, i.ciudad, i.idnroreg";
            else
                orden = " ORDER BY i.poseedor, i.dpt, i.dist, i.ciu, i.idnroreg";

            if (modo == "R")
                columnaExtra = ", pisos";
            else
                columnaExtra = "";

            // When poseedor is 0 or more, titular comes from the matching organismo row; otherwise
            // it comes from the property's own titular. The LEFT JOIN keeps properties with no
            // organismo match, and their titular is NULL when poseedor >= 0.
            string consulta =
                "SELECT poseedor, " +
                "CASE WHEN i.poseedor >= 0 THEN t.nombre ELSE i.titular END AS titular, dpt, dist, distrito, ciu, ciudad, idnroreg, nroparprov, plamenprov, nroparmuni, plamuni, destino, fl_baja" + columnaExtra +
                " FROM inmuebles i LEFT JOIN organismo AS t ON t.org = i.poseedor " + donde + orden;

            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            SqlCeDataAdapter adap = new SqlCeDataAdapter(comando);
            adap.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns the distinct non-empty values of one column, sorted, in a column named TEXTO.
        /// For example, columna CIUDAD with an empty filtro runs SELECT CIUDAD AS TEXTO FROM
        /// INMUEBLES WHERE CIUDAD &lt;&gt; '' GROUP BY CIUDAD ORDER BY CIUDAD. A non-empty filtro
        /// must already start with WHERE.
        /// </summary>
        public DataTable BuscarTexto(SqlCeConnection conex, string columna, string filtro)
        {
            if (filtro != "")
                filtro = filtro + " AND " + columna + " <> ''";
            else
                filtro = "WHERE " + columna + " <> ''";

            DataTable dt = new DataTable();
            string consulta = "SELECT " + columna + " AS TEXTO FROM INMUEBLES " +
                filtro +
                " GROUP BY " + columna +
                " ORDER BY " + columna;

            SqlCeCommand comando = new SqlCeCommand(consulta, conex);
            SqlCeDataAdapter adap = new SqlCeDataAdapter(comando);
            adap.Fill(dt);
            return dt;
        }

        /// <summary>
        /// An empty filtro returns 0 without querying instead of counting the whole table. Any
        /// other filtro must start with WHERE.
        /// </summary>
        public int ContarSelecc(SqlCeConnection conex, string filtro)
        {
            int rdo = 0;
            if (filtro != "")
            {
                string consulta = "SELECT COUNT(*) FROM inmuebles " + filtro;
                SqlCeCommand comando = new SqlCeCommand(consulta, conex);
                rdo = Convert.ToInt32(comando.ExecuteScalar());
            }
            else
                rdo = 0;
            return rdo;

        }

        /// <summary>
        /// Returns the largest idnroreg among rows whose pisos is not 'VI'. An empty table gives
        /// DBNull, whose text does not parse, so the result is 0.
        /// </summary>
        public int BuscarUltimo(SqlCeConnection conex)
        {
            int rdo = 0;
            string consulta = "SELECT MAX(idnroreg) FROM inmuebles WHERE pisos <> 'VI'";
            SqlCeCommand comando = new SqlCeCommand(consulta, conex);

            bool result =
                Int32.TryParse(comando.ExecuteScalar().ToString(), out rdo);

            if(!result){
                rdo = 0;
            }

            return rdo;
        }

        /// <summary>
        /// For rows matching filtro, sets columna1 to valor, blanks columna2, stamps FECH_MOVI with
        /// today's date as yyyyMMdd and marks the row 'CO'. que selects the rows: "B" takes pisos
        /// '', "E" takes 'ER' and "A" takes both. The two counts are added and returned as text.
        /// Nothing runs when valor is 0 unless columna2 is DISTRITO or CIUDAD.
        /// </summary>
        public string ModificarSelecc(SqlCeConnection conex, string filtro, string columna2, string columna1, int valor, string que)
        {
            int regA = 0;
            int regM = 0;
            int regCO = 0;
            string lafecha = System.DateTime.Now.ToString("yyyyMMdd");

            bool continuar = true;
            if (columna2 != "DISTRITO" && columna2 != "CIUDAD" && valor == 0) { continuar = false; }

            if (continuar)
            {
                string instrucM = "UPDATE INMUEBLES SET " + columna1 + " = " + valor +
                    ", " + columna2 + " = ''" + ", FECH_MOVI = '" + lafecha +
                    "', PISOS = 'CO' " + filtro + " AND PISOS = ''";
                string instrucE = "UPDATE INMUEBLES SET " + columna1 + " = " + valor +
                    ", " + columna2 + " = ''" + ", FECH_MOVI = '" + lafecha +
                    "', PISOS = 'CO' " + filtro + " AND PISOS = 'ER'";
                // Each update matches only its own pisos value and writes 'CO', so under "A" no
                // row is changed by both statements.
                if (que == "A" || que == "B")
                {
                    SqlCeCommand comandoM = new SqlCeCommand(instrucM);
                    comandoM.Connection = conex;
                    regCO = comandoM.ExecuteNonQuery();
                }
                if (que == "A" || que == "E")
                {
                    SqlCeCommand comandoE = new SqlCeCommand(instrucE);
                    comandoE.Connection = conex;
                    regM = comandoE.ExecuteNonQuery();
                }
            }


            regA = regCO + regM;
            return Convert.ToString(regA);

        }

        /// <summary>
        /// Follows ModificarSelecc for a fixed set of columns: CIU and DIST receive the two codes,
        /// while CIUDAD and DISTRITO are blanked. No check on zero values is made, so every call
        /// with que "A", "B" or "E" runs its updates.
        /// </summary>
        public string ModificarSeleccCD(SqlCeConnection conex, string filtro, int ValorCiu, int ValorDis, string que)
        {
            int regA = 0;
            int regM = 0;
            int regCO = 0;
            string lafecha = System.DateTime.Now.ToString("yyyyMMdd");

            string instrucM = "UPDATE INMUEBLES SET CIU = " + ValorCiu +
                ", DIST = " + ValorDis + ", CIUDAD = '', DISTRITO = '', FECH_MOVI = '" + lafecha +
                "', PISOS = 'CO' " + filtro + " AND PISOS = ''";
            string instrucE = "UPDATE INMUEBLES SET CIU = " + ValorCiu +
                ", DIST = " + ValorDis + ", CIUDAD = '', DISTRITO = '', FECH_MOVI = '" + lafecha +
                "', PISOS = 'CO' " + filtro + " AND PISOS = 'ER'";
            if (que == "A" || que == "B")
            {
                SqlCeCommand comandoM = new SqlCeCommand(instrucM);
                comandoM.Connection = conex;
                regCO = comandoM.ExecuteNonQuery();
            }
            if (que == "A" || que == "E")
            {
                SqlCeCommand comandoE = new SqlCeCommand(instrucE);
                comandoE.Connection = conex;
                regM = comandoE.ExecuteNonQuery();
            }

            regA = regCO + regM;
            return Convert.ToString(regA);

        }

    }
}
