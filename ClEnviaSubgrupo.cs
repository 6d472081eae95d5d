/*
 * Copies the subgroup list from the caller's SQL Server Compact database into the subgrupo table
 * of the FoxPro folder sismue, beside the executable. EnviaSgrupo opens the folder with VFPOLEDB,
 * empties subgrupo with an ExecScript call, and reads the local subgroups ordered by code. It
 * inserts each one with a positional-parameter command and then runs a closing script. It returns
 * the row count as text, or null after any exception, which it also shows in message boxes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlServerCe;
namespace WFInventario
{  
    public class ClEnviaSubgrupo
    {
        private OleDbConnection conDBF_VFP = null;
        private SqlCeCommand cmd = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;
        /// <summary>
        /// Stays "OK" unless a catch sets it to null; on success it is replaced by the row count.
        /// </summary>
        private string final = "OK";
        private string folder = "";
        private string folder_DBF = "";
        /// <summary>
        /// Counts every row read, before that row is inserted.
        /// </summary>
        private int registros = 0;
        /// <summary>
        /// Kept so the OleDbException handler can show the INSERT text.
        /// </summary>
        private string vfpInsert = "";

        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        public string EnviaSgrupo(SqlCeConnection conex)
        {
            Decimal xsg=0;
            String xde="";
            folder = AppDomain.CurrentDomain.BaseDirectory;// fichero ejecutable
            // The DBF folder is the sismue subfolder of the executable's directory.
            folder_DBF = folder + "sismue";
            
            try
            {
                // With a folder as data source, subgrupo resolves to the subgrupo.dbf file inside
                // it; the finally block closes the connection.
                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF_VFP.Open();
                // borramos los registros de prueba
                OleDb_CMD = new OleDbCommand();

                
                // CR LF puts each FoxPro command on its own line for ExecScript.
                string _crlf = (Convert.ToChar(13)).ToString() + (Convert.ToChar(10)).ToString();

                // PACK permanently drops the records DELETE ALL marks and needs exclusive use, so
                // the table is empty before any insert.
                string script = @"SET EXCLUSIVE ON " + _crlf +
                                "USE subgrupo " + _crlf +
                                "DELETE ALL" + _crlf +
                                "PACK";
                // The provider's ExecScript procedure takes the whole script as its single
                // parameter.
                OleDb_CMD.CommandType = CommandType.StoredProcedure; // command executing stored procedure
                OleDb_CMD.CommandText = "ExecScript";


                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = script;
                // Associamos conexion a una instrucion del objeto comando:
                OleDb_CMD.Connection = conDBF_VFP;
                int resu = OleDb_CMD.ExecuteNonQuery();

                // leemos tabla del pc del inspector
                string miSelect = "SELECT sub_grupo, descripcion "+
                                  "FROM subgrupo ORDER BY sub_grupo";
                // Rows arrive in ascending sub_grupo order and are written in that order.
                cmd = new SqlCeCommand(miSelect);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();
                // Hago un bucle para leer cada registro
                while (custReader.Read())
                {
                    registros++;
                    record = (IDataRecord)custReader;

                    // A DBNull code becomes "" through ToString, and Convert.ToDecimal throws
                    // FormatException, which the general catch handles.
                    xsg = Convert.ToDecimal(record[0].ToString());
                    xde = (record[1].ToString());


                    #region insert VFP
                    // The local sub_grupo and descripcion columns map to the DBF columns subgrupo
                    // and descrip.
                    vfpInsert = "INSERT INTO subgrupo (subgrupo, descrip) " +
                    "VALUES (?,?)";

                    OleDbCommand comando = new OleDbCommand(vfpInsert);
                    OleDbParameterCollection parametros = comando.Parameters;

                    // Parameters bind by position, so subgrupo must come before descrip; descrip
                    // is bound as LongVarChar, the long-text type.
                    parametros.Add("subgrupo", OleDbType.Integer);
                    parametros["subgrupo"].Value = xsg;
                    parametros.Add("descrip", OleDbType.LongVarChar);
                    parametros["descrip"].Value = xde;

                    comando.Connection = conDBF_VFP;
                    // Each insert commits immediately, so rows already written stay in the table
                    // if a later one fails.
                    comando.ExecuteNonQuery();

                    #endregion


                }
                custReader.Close();
                OleDb_CMD = new OleDbCommand();
                
                // Turns exclusive mode off and closes the open tables once every row is written.
                script = @"SET EXCLUSIVE OFF " + _crlf +
                    "USE subgrupo " + _crlf +
                    "CLOSE DATABASES";
                OleDb_CMD.CommandType = CommandType.StoredProcedure; // command executing stored procedure
                OleDb_CMD.CommandText = "ExecScript";


                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = script;
                // Associamos conexion a una instrucion del objeto comando:
                OleDb_CMD.Connection = conDBF_VFP;
                OleDb_CMD.ExecuteNonQuery();
            }
            // error de alta sin comprobarse el dato
            catch (OleDbException OLEDBex)
            {
                // falla el miselect, insert o select IS NULL

                MessageBox.Show("Error: " + OLEDBex.ToString(), "Error Cargando SUBGRUPO",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
             
                // Any failed run gives the caller null.
                final = null;
            }
            // error sin determinar
            catch (Exception ex)
            {

                // Catches SqlCeException from the local query, conversion errors and other
                // non-OleDb failures.
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando SUBGRUPO",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
             
                final =  null;
            }// catch
            finally
            {
                // Always runs, releasing the DBF folder.
                conDBF_VFP.Close();
            }
            // El error de la excepcion para acallar sobreescribire
            if (final == "OK")
                final = registros.ToString();

            // For example, 20 rows copied returns "20"; an error returns null.
            return (final);
        }
    }
}
