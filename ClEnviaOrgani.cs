/*
 * Copies the organizational hierarchy from a SQL Server Compact database into the Visual FoxPro
 * table organi, in the sismue folder under the application's base directory. EnviaOrgani opens a
 * VFPOLEDB connection and empties organi with a FoxPro script run through ExecScript. It then
 * reads a union of ORGANISMO, DEPENDENCIA and REPARTICION rows and appends each as a new record
 * with another script. A closing script releases the table before the finally block closes the
 * connection. The caller gets the row count as text, or null when an exception was caught.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using  System.Data.OleDb;
using System.Windows.Forms;

namespace WFInventario
{
    public class ClEnviaOrgani
    {
        /// <summary>
        /// Held in a field so the finally block can close it whatever step failed.
        /// </summary>
        OleDbConnection conDBF_VFP = null;
        SqlCeCommand cmd = null;
        OleDbCommand OleDb_CMD = null;
        SqlCeDataReader custReader = null;
        IDataRecord record = null;
        /// <summary>
        /// Starts as "OK"; the catch handlers change it, and only a value still "OK" at the end is
        /// replaced by the row count.
        /// </summary>
        String final = "OK";
        String folder = "";
        String folder_DBF = "";
        int registros = 0;
        /// <summary>
        /// Holds the last append script built, so the OleDbException handler can show which record
        /// was being written.
        /// </summary>
        String vfpInsert = "";
        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        /// <summary>
        /// conex must already be open; the method reads through it but neither opens nor closes it.
        /// </summary>
        public String EnviaOrgani(SqlCeConnection conex)
        {
            decimal org = 0;
            decimal dep = 0;
            decimal rep = 0;
            String nombre = "";

            // BaseDirectory ends with a directory separator, so appending "sismue" gives the
            // sismue subfolder beside the executable.
            folder = AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = folder + "sismue";

            try
            {
                // Esta es la conexion para dbf de Visual FoxPro 
                // *********************************************
                // Ojo VFPOLEDB sustituye a Microsoft.Jet.OLEDB.4.0

                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF_VFP.Open();

               // ANTES de AGREGAR LOS REGISTROS HAGO UN DELETE ALL EN LA TABLA DBF  

                OleDb_CMD = new OleDbCommand();
                // rd is CR+LF; the FoxPro commands in each script are separated by it, one command
                // per line.
                String rd = System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString();
                // DELETE ALL only marks records as deleted and PACK removes them physically; PACK
                // needs organi opened exclusively, hence SET EXCLUSIVE ON first.
                String scrpt = "SET EXCLUSIVE ON " + rd + "USE organi " + rd + "DELETE ALL" + rd + "PACK";
                // ExecScript runs the FoxPro code passed in its single parameter.
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = scrpt;
                OleDb_CMD.Connection = conDBF_VFP;
                int cruva = OleDb_CMD.ExecuteNonQuery();

                // Organismo rows come out as (ORG, 0, 0, NOMBRE) and dependencia rows as (ORG,
                // DEP, 0, NOMBRE), so all three levels share one shape; UNION drops duplicate
                // rows.
                String strSelect = "SELECT ORG, 0 AS DEP, 0 AS REP, NOMBRE FROM ORGANISMO "+
                    "UNION SELECT ORG, DEP, 0 AS REP, NOMBRE FROM DEPENDENCIA "+
                    "UNION SELECT ORG, DEP, REP, NOMBRE FROM REPARTICION ";

                cmd = new SqlCeCommand(strSelect);
                cmd.Connection = conex;

                custReader = cmd.ExecuteReader();
                while (custReader.Read())
                {
                    registros++;
                    record = custReader;

                    // A null column turns into "" through ToString, and ToDecimal("") throws
                    // FormatException, which the general handler catches.
                    org = System.Convert.ToDecimal(record[0].ToString());
                    dep = System.Convert.ToDecimal(record[1].ToString());
                    rep = System.Convert.ToDecimal(record[2].ToString());
                    nombre = record[3].ToString();

                    OleDb_CMD = new OleDbCommand();
                    // Each row opens organi shared, appends a blank record and fills it with one
                    // REPLACE per field. In the name, every apostrophe closes the FoxPro literal,
                    // adds CHR(39) and reopens it: Don't becomes 'Don' + CHR(39) + 't'.
                    vfpInsert = "SET CENTURY ON " + rd + "SET EXCLUSIVE OFF " + rd + " USE organi " + rd + " APPEND BLANK " + rd +
                               " REPLACE  org WITH " + org + rd +
                               " REPLACE  dep WITH " + dep + rd +
                               " REPLACE  rep WITH " + rep + rd +
                               " REPLACE  nombre WITH '" + nombre.Replace("'", "' + CHR(39) + '") + "'";

                    OleDb_CMD.CommandType = CommandType.StoredProcedure;
                    OleDb_CMD.CommandText = "ExecScript";
                    OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = vfpInsert;
                    OleDb_CMD.Connection = conDBF_VFP;
                    OleDb_CMD.ExecuteNonQuery();
                }
                custReader.Close();

                // Antes de cerrar la conexion, me aseguro de dejar el archivo dbf sin la propiedad read-only
                OleDb_CMD = new OleDbCommand();
                // Reopening organi shared and then closing all tables releases the table the
                // appends left open.
                scrpt = "SET EXCLUSIVE OFF " + rd + "USE organi " + rd + "CLOSE DATABASES";
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = scrpt;
                OleDb_CMD.Connection = conDBF_VFP;
                OleDb_CMD.ExecuteNonQuery();

            }
            catch (OleDbException ORA)
            {
                // The script shown is the one from the last row reached; the method then returns
                // null instead of a count.
                MessageBox.Show("Error: " + ORA.ToString(), "Error Cargando ORGANI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO" + org.ToString() + dep.ToString() + rep.ToString();
                final = null;
            }
            catch (Exception ERR)
            {
                MessageBox.Show("Error: " + ERR.ToString(), "Error Cargando ORGANI", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO" + org.ToString() + dep.ToString() + rep.ToString();
                final = null;
            }
            finally
            {
                conDBF_VFP.Close();
            }
            // Only when no handler ran is final still "OK"; 37 rows read gives "37".
            if (final == "OK")
                final = registros.ToString();

            return final;
        }

    }
}
