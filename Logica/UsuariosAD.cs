/*
 * Deletes the usuarios rows matching a caller-built WHERE condition and returns how many rows were
 * removed.
 */
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace WFInventario.Logica
{
    public class UsuariosBL
    {
        public int BorrarSeleccion(SqlCeConnection conex, string donde)
        {
            string delete = "DELETE FROM usuarios Where " + donde;
            SqlCeCommand command = new SqlCeCommand(delete, conex);
            int insert = command.ExecuteNonQuery();
            return insert;
        }
    }
}
