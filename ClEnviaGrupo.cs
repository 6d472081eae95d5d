/*
 * Replaces the contents of the FoxPro grupo table in the application's sismue folder with the
 * grupo rows of a SQL Server Compact database. EnviaGrupo empties the DBF through ExecScript, then
 * reads grupo_inmu and descripcion in grupo_inmu order from the caller's open SqlCeConnection. It
 * appends each row as a DBF record by running a generated FoxPro script. Descriptions are written
 * through LiteralVfp, and the last script closes the table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Text;
using System.Windows.Forms;


namespace WFInventario
{
    public class ClEnviaGrupo
    {
        private OleDbConnection conDBF_VFP = null;
        private SqlCeCommand cmd = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;

        /// <summary>
        /// Either catch sets this to null; only if it is still "OK" at the end is it replaced by
        /// the row count.
        /// </summary>
        private string final = "OK";

        private string folder = "";
        private string folder_DBF = "";

        private int registros = 0;
        private string vfpInsert = "";

        private ClAdaptaTXT CATXT = new ClAdaptaTXT();

        /// <summary>
        /// Returns the count of rows read, for example "12" for twelve groups, or null when any
        /// step threw. Errors are reported in message boxes. The DBF is emptied before reading, so
        /// a failure leaves it partly filled.
        /// </summary>
        public string EnviaGrupo(SqlCeConnection conex)
        {
            decimal w_gru;
            w_gru = 0;
            string w_desc = "";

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
                        + "USE grupo " + chr13r10
                        + "DELETE ALL" + chr13r10
                        + "PACK";
                // Executing the command
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = Script;
                OleDb_CMD.Connection = conDBF_VFP;
                int val = OleDb_CMD.ExecuteNonQuery();

                string w_sql = "SELECT grupo_inmu, descripcion FROM grupo ORDER BY grupo_inmu";

                cmd = new SqlCeCommand(w_sql);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();

                while (custReader.Read())
                {
                    registros++;
                    record = custReader;
                    // grupo_inmu must convert to decimal; its default text form is written
                    // unquoted as a numeric FoxPro expression.
                    w_gru = Convert.ToDecimal(record[0].ToString());
                    w_desc = record[1].ToString();

                    OleDb_CMD = new OleDbCommand();
                    // Creating the Insert
                    vfpInsert = "SET CENTURY ON "
                            + chr13r10 + "SET EXCLUSIVE OFF "
                            + chr13r10 + " USE grupo "
                            + chr13r10 + " APPEND BLANK "
                            + chr13r10 + " REPLACE grupo WITH " + w_gru
                            + chr13r10 + " REPLACE descrip WITH " + LiteralVfp(w_desc);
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
                        + "USE grupo " + chr13r10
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
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando GRUPO", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // vfpInsert still holds the last script built. This box shows the failing row's
                // script, or the last appended one if the error came elsewhere, or nothing if no
                // row was reached.
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando GRUPO", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// Builds a quoted FoxPro string literal. Characters below 32, single quotes and ampersands
        /// are written as CHR(n) pieces joined with +, so a description cannot close the quotes or
        /// start macro substitution; for example, a&amp;b becomes 'a' + CHR(38) + 'b'.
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
