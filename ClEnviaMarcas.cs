/*
 * Refills the FoxPro marcas table in the sismue folder beside the executable from the marcas table
 * of a SQL Server Compact database. EnviaMarcas clears the DBF with an ExecScript call, then reads
 * cod, marca, modelo, grupo and ind_deval from the caller's open SqlCeConnection. It appends one
 * DBF record per row with a generated FoxPro script. The four text columns pass through
 * LiteralVfp, ind_deval is written as a bare number, and a closing script releases the table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Text;
using System.Windows.Forms;


namespace WFInventario
{
    public class ClEnviaMarcas
    {
        private OleDbConnection conDBF_VFP = null;
        private SqlCeCommand cmd = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;
        
        /// <summary>
        /// Checked after the finally block: if it is still "OK", the run succeeded and it becomes
        /// the row count. The catches leave it null.
        /// </summary>
        private string final = "OK";

        private string folder = "";
        private string folder_DBF = "";

        private int registros = 0;
        private string vfpInsert = "";

        private ClAdaptaTXT CATXT = new ClAdaptaTXT();

        /// <summary>
        /// Returns the number of rows read as text, or null after an exception, which is shown in a
        /// message box. The DBF has already been emptied, so on failure the rows appended before
        /// the error remain and the rest are missing.
        /// </summary>
        public string EnviaMarcas(SqlCeConnection conex)
        {
            string w_cod = "";
            string w_marca = "";
            string w_model = "";
            string w_grupo = "";
            // Starts as "0" and is derived again from each row; it is never left empty when
            // written.
            string w_indDeval = "0";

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
                        + "USE marcas " + chr13r10
                        + "DELETE ALL" + chr13r10
                        + "PACK";
                // Executing the command
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = Script;
                OleDb_CMD.Connection = conDBF_VFP;
                int val = OleDb_CMD.ExecuteNonQuery();

                string w_sql = "SELECT cod, marca, modelo, grupo, ind_deval FROM marcas";

                cmd = new SqlCeCommand(w_sql);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();

                while (custReader.Read())
                {
                    registros++;
                    record = custReader;
                    // These four values are kept in their text form and quoted by LiteralVfp, so
                    // no numeric conversion can fail on them.
                    w_cod = record[0].ToString();
                    w_marca= record[1].ToString();
                    w_model = record[2].ToString();
                    w_grupo = record[3].ToString();
                    // ind_deval goes in unquoted, so the decimal comma is swapped for a dot. For
                    // example "1,5" becomes 1.5. An empty value is sent as 0 so REPLACE always
                    // has an expression.
                    w_indDeval = record[4].ToString().Replace(",", ".");
                    if (w_indDeval.Trim().Length == 0)
                        w_indDeval = "0";

                    OleDb_CMD = new OleDbCommand();
                    // Creating the Insert
                    vfpInsert = "SET CENTURY ON " 
                            + chr13r10 + "SET EXCLUSIVE OFF "
                            + chr13r10 + " USE marcas "
                            + chr13r10 + " APPEND BLANK "
                            + chr13r10 + " REPLACE  cod WITH " + LiteralVfp(w_cod)
                            + chr13r10 + " REPLACE  marca WITH " + LiteralVfp(w_marca)
                            + chr13r10 + " REPLACE  modelo WITH " + LiteralVfp(w_model)
                            + chr13r10 + " REPLACE  grupo WITH " + LiteralVfp(w_grupo)
                            + chr13r10 + " REPLACE  ind_deval WITH " + w_indDeval;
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
                Script = "SET EXCLUSIVE OFF "+ chr13r10
                        + "USE marcas"+ chr13r10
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
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando MARCAS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO, Codigo = " + w_cod +
                        " - Marca =  " + w_marca +
                        " - Modelo = " + w_model +
                        " - Grupo = " + w_grupo;
                final = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando MARCAS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO, Codigo = " + w_cod +
                        " - Marca =  " + w_marca +
                        " - Modelo = " + w_model +
                        " - Grupo = " + w_grupo;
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
        /// Returns value inside single quotes, with each control character, quote and ampersand
        /// swapped for a CHR(n) piece, so marca or modelo text cannot close the literal or trigger
        /// FoxPro macro substitution. For example, a tab between a and b gives 'a' + CHR(9) + 'b',
        /// and null gives ''.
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
