/*
 * Rebuilds the FoxPro distrito table in the application's sismue folder from a SQL Server Compact
 * database. EnviaDistritos first empties the DBF through the provider's ExecScript procedure. It
 * then reads departments, districts and localities as one UNION from the caller's open
 * SqlCeConnection and appends one DBF record per row with a generated FoxPro script. Names go
 * through ClAdaptaTXT.adaptaText with type "D" and then LiteralVfp, which makes them quoted FoxPro
 * literals. A final script releases the table and closes the databases.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Text;
using System.Windows.Forms;


namespace WFInventario
{
   public class ClEnviaDistrito
   {
       private OleDbConnection conDBF_VFP = null;
       private SqlCeCommand cmd = null;
       private OleDbCommand OleDb_CMD = null;
       private SqlCeDataReader custReader = null;
       private IDataRecord record = null;
       
       /// <summary>
       /// Stays "OK" only while no exception has been caught. It and registros are instance fields,
       /// so a second call on the same object starts from the values the first call left.
       /// </summary>
       private string final = "OK";

       private string folder = "";
       private string folder_DBF = "";

       private int registros = 0;
       private string vfpInsert = "";

       private ClAdaptaTXT CATXT = new ClAdaptaTXT();

        /// <summary>
        /// Returns the number of rows read as a string, or null after any exception, which is also
        /// shown in a message box. The table is emptied first, so a failure part-way leaves
        /// distrito holding only the rows appended so far.
        /// </summary>
        public string EnviaDistritos(SqlCeConnection conex)
        {
            string tipo = "D";
            decimal w_dpto;
            w_dpto = 0;
            decimal w_dis;
            w_dis = 0;
            decimal w_loc;
            w_loc = 0;
            string w_nom = "";

            folder = System.AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = folder + "sismue";

            try
            {
                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF_VFP.Open();

                OleDb_CMD = new OleDbCommand();
                String chr13r10 = System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString();
                // Creating the Script
                string Script = "SET EXCLUSIVE ON " + chr13r10
                        + "USE distrito " + chr13r10
                        + "DELETE ALL" + chr13r10
                        + "PACK";
                // Executing the command
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = Script;
                OleDb_CMD.Connection = conDBF_VFP;
                int val = OleDb_CMD.ExecuteNonQuery();

                // Departments get dis and loc of 0, and districts get loc of 0, so all three
                // levels share one shape; for example, department 5 becomes (5, 0, 0, name). UNION
                // also drops rows that are exact duplicates.
                string w_sql = "SELECT dpto, 0 AS dis, 0 AS loc, NOMBRE FROM departamento UNION " +
                               "SELECT dpto, dis, 0 AS loc, NOMBRE FROM distrito UNION " +
                               "SELECT dpto, dis, loc, NOMBRE FROM localidad ";

                cmd = new SqlCeCommand(w_sql);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();

                while (custReader.Read())
                {
                    registros++;

                    record = custReader;
                    w_dpto = Convert.ToDecimal(record[0].ToString());
                    w_dis = Convert.ToDecimal(record[1].ToString());
                    w_loc = Convert.ToDecimal(record[2].ToString());
                    w_nom = CATXT.adaptaText(record[3].ToString(), tipo);

                    OleDb_CMD = new OleDbCommand();
                    // Creating the Insert
                    vfpInsert = "SET CENTURY ON "
                            + chr13r10 + "SET EXCLUSIVE OFF "
                            + chr13r10 + " USE distrito "
                            + chr13r10 + " APPEND BLANK "
                            + chr13r10 + " REPLACE  dpto WITH " + w_dpto
                            + chr13r10 + " REPLACE  dis WITH " + w_dis
                            + chr13r10 + " REPLACE  loc WITH " + w_loc
                            + chr13r10 + " REPLACE  nombre WITH " + LiteralVfp(w_nom);
                    // Executing the command
                    OleDb_CMD.CommandType = CommandType.StoredProcedure;
                    OleDb_CMD.CommandText = "ExecScript";
                    OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = vfpInsert;
                    OleDb_CMD.Connection = conDBF_VFP;
                    OleDb_CMD.ExecuteNonQuery();
                }

                custReader.Close();

                OleDb_CMD = new OleDbCommand();
                // Creating the Script
                Script = "SET EXCLUSIVE OFF " + chr13r10
                        + "USE distrito " + chr13r10
                        + "CLOSE DATABASES";
                // Executing the command
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = Script;
                OleDb_CMD.Connection = conDBF_VFP;
                OleDb_CMD.ExecuteNonQuery();
            }
            catch (OleDbException ex)
            {
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando Distrito", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO, Dpto = " + w_dpto.ToString() + 
                        " - Distrito = " + w_dis.ToString()+ 
                        " - Localidad = "+ w_loc.ToString();
                final = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando Distrito", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO, Dpto = " + w_dpto.ToString() +
                        " - Distrito = " + w_dis.ToString() +
                        " - Localidad = " + w_loc.ToString();
                final = null;
            }
            finally
            {
                conDBF_VFP.Close();
            }

            if (final == "OK")
                final = registros.ToString();

            return (final);
        }

        /// <summary>
        /// Wraps value in single quotes and writes any control character, quote or ampersand as
        /// CHR(n) joined with +, so the text cannot end the literal or trigger macro substitution.
        /// For example, it's becomes 'it' + CHR(39) + 's', and null or empty gives ''.
        /// </summary>
        private static string LiteralVfp(string value)
        {
            StringBuilder sb = new StringBuilder("'");
            foreach (char c in value ?? "")
            {
                if (c < 32 || c == '\'' || c == '&')
                    sb.Append("' + CHR(" + ((int)c).ToString() + ") + '");
                else
                    sb.Append(c);
            }
            sb.Append("'");
            return sb.ToString();
        }

   }


}
