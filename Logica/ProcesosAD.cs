/*
 * Runs bulk changes across several tables: deleting selected respaldos rows, and moving every
 * reference from one reparticion id to another in muebles, autos and inmuebles. Each method runs
 * its statements one after another on the caller's open connection and returns the sum of their
 * affected-row counts. If a later statement throws, the earlier ones stay applied and no count is
 * returned.
 */
using System.Data.SqlServerCe;


namespace WFInventario.Logica
{
    public class ProcesosBL
    {
        /// <summary>
        /// Deletes the respaldos rows that match donde, which must be a complete condition to
        /// follow WHERE, and returns how many rows were removed.
        /// </summary>
        public int BorrarSeleccion(SqlCeConnection conex, string donde)
        {
            string sql = "DELETE FROM respaldos Where " + donde;
            SqlCeCommand comma = new SqlCeCommand(sql,conex);
            

            int retorno;

            retorno = comma.ExecuteNonQuery();
            
            return retorno;
        }

        /// <summary>
        /// Replaces idRep_Ori with idRep_Des in muebles.idREPARTICION, then in autos.idREPAPOSE and
        /// autos.idREPATITU. It returns the total count, so 5 muebles plus 2 and 1 autos give 8. An
        /// auto matching both columns is counted twice.
        /// </summary>
        public int ReimpuOrga(SqlCeConnection conex,int idRep_Ori, int idRep_Des)
        {
            string sql = "UPDATE muebles SET idREPARTICION = " + idRep_Des + " WHERE idREPARTICION = " + idRep_Ori ;
            SqlCeCommand comma = new SqlCeCommand(sql);
            comma.Connection = conex;
            
            int retorno = comma.ExecuteNonQuery();

            sql = "UPDATE autos SET idREPAPOSE = " + idRep_Des + " WHERE idREPAPOSE = " + idRep_Ori;
            SqlCeCommand commb = new SqlCeCommand(sql);
            commb.Connection = conex;

            int retornoa = commb.ExecuteNonQuery();

            sql = "UPDATE autos SET idREPATITU = " + idRep_Des + " WHERE idREPATITU = " + idRep_Ori;
            SqlCeCommand commc = new SqlCeCommand(sql);
            commc.Connection = conex;

            int retornob = commc.ExecuteNonQuery();

            return retorno + retornoa + retornob;
        }

        /// <summary>
        /// Applies the same replacement to the poseedor and titular_2 columns of inmuebles and
        /// returns the combined number of rows updated.
        /// </summary>
        public int ReimpuOrgaInmu(SqlCeConnection conex, int idRep_Ori, int idRep_Des)
        {

            string sql = "UPDATE inmuebles SET poseedor = " + idRep_Des + " WHERE poseedor = " + idRep_Ori;
            SqlCeCommand commb = new SqlCeCommand(sql);
            commb.Connection = conex;

            int retornoa = commb.ExecuteNonQuery();

            sql = "UPDATE inmuebles SET titular_2 = " + idRep_Des + " WHERE titular_2 = " + idRep_Ori;
            SqlCeCommand commc = new SqlCeCommand(sql);
            commc.Connection = conex;

            int retornob = commc.ExecuteNonQuery();

            return retornoa + retornob;
        }

    }
}
