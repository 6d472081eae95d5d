/*
 * Empties eleven tables of a SQL Server Compact database with one reused command, running one
 * DELETE after another in a fixed order. The first exception stops the sequence; tables already
 * emptied stay empty because there is no transaction. It returns "OK" on success or "KK" after
 * showing the error.
 */
using System;
using  System.Data.SqlServerCe;
using System.Windows.Forms;

namespace WFInventario
{
    public class ClVaciarTabMue
    {
        SqlCeCommand cmd = null;
        
        /// <summary>
        /// conex must already be open; it is neither opened nor closed here.
        /// </summary>
        public String vaciarTabMue(SqlCeConnection conex)
        {
            String final = "OK";
            try
            {
                cmd = new SqlCeCommand();
                cmd.Connection = conex;
                // Se trata de vaciar tabla por tabla en orden inverso
                cmd.CommandText = "delete from nomencla where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from cuenta where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from localidad where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from distrito where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from departamento where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from parcial where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from parpri where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from inciso where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from reparticion where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from dependencia where 1=1"; // OK
                cmd.ExecuteScalar();
                cmd.CommandText = "delete from organismo where 1=1"; // OK
                cmd.ExecuteScalar();

            } 
            catch (Exception ERR)
            {
                // Any exception skips the remaining deletes; tables emptied before it stay empty.
                MessageBox.Show("Error: " + ERR.ToString(),  "Error Vaciando TABLAS Muebles", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "KK";
            } 

            return final;
        }

    }
}
