/*
 * Deletes rows of the respaldos table that match a condition written by the caller, and returns
 * how many rows were removed.
 */
using System.Data.SqlServerCe;
namespace WFInventario.AccesoADatos
{
    public class RespaldosAD
    {

        public int BorrarSeleccion(SqlCeConnection conex, string donde)
        {
            string instruccion = "DELETE FROM respaldos Where " + donde;
            SqlCeCommand comando = new SqlCeCommand(instruccion, conex);
            int registroAfectado = comando.ExecuteNonQuery();
            return registroAfectado;
        }


    }
}
