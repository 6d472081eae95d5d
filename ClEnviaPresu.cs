/*
 * Rebuilds the presu table of the FoxPro folder sismue from three levels of budget codes in the
 * caller's SQL Server Compact database. EnviaPresu empties presu with an ExecScript call and reads
 * inciso, parpri and parcial rows as one union with missing levels set to 0. It inserts each row
 * through a positional-parameter command, then runs a closing script. The finally block closes and
 * disposes the DBF connection. It returns the row count as text on success, or null after any
 * exception, which it also shows in message boxes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlServerCe;
namespace WFInventario
{  
    public class ClEnviaPresu
    {
        private OleDbConnection conDBF_VFP = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeCommand cmd = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;
        /// <summary>
        /// Set to null by either catch; otherwise replaced by the row count before returning.
        /// </summary>
        private string final = "OK";
        private string folder = "";
        private string folder_DBF = "";
        /// <summary>
        /// Counts rows read; each row is counted before its insert.
        /// </summary>
        private int registros = 0;
        private string vfpInsert = "";


        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        public string EnviaPresu(SqlCeConnection conex)
        {
            int incis = 0;
            int parpr = 0;
            int parpa = 0;
            String titu = "";
            String deta = "";

            folder = AppDomain.CurrentDomain.BaseDirectory;// fichero ejecutable
            // The DBF data lives in the sismue subfolder of the executable's directory.
            folder_DBF = folder + "sismue";
            
            try
            {
                // CR LF separates FoxPro commands so ExecScript runs them as separate lines.
                string _crlf = (Convert.ToChar(13)).ToString() + (Convert.ToChar(10)).ToString();

                // Like the other tables, presu is emptied (DELETE ALL + PACK) before it is filled.
                string script = @"SET EXCLUSIVE ON " + _crlf + "USE presu " + _crlf + "DELETE ALL" + _crlf + "PACK";

                // The data source is a folder, so presu resolves to the presu.dbf file in it.
                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");

                conDBF_VFP.Open();
                // The object initializer sets the command to call the provider's ExecScript
                // procedure, with the script as its only parameter. PACK inside that script needs
                // the exclusive mode the script sets first.
                OleDb_CMD = new OleDbCommand("ExecScript", conDBF_VFP) { CommandType = CommandType.StoredProcedure };
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = script;
                OleDb_CMD.ExecuteNonQuery();
                
                // leemos tabla del pc del inspector
                string miSelect = "SELECT inciso, 0 as parpri, 0 as parpar, titulo, detalle "+
                                  "FROM inciso UNION "+
                                  "SELECT inciso, parpri, 0 as parpar, titulo, detalle "+
                                  "FROM parpri UNION "+
                                  "SELECT inciso, parpri, parpar, titulo, detalle "+
                                  "FROM parcial";
                // Each level pads the codes it lacks with 0. An inciso row reads as (inciso, 0,
                // 0), a parpri row as (inciso, parpri, 0), and a parcial row carries all three.
                // UNION removes rows that are identical in all five columns.
                cmd = new SqlCeCommand(miSelect);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();
                // This builder is never appended to or read.
                System.Text.StringBuilder miSelectBre = new System.Text.StringBuilder("");
                // Hago un bucle para leer cada registro

                while (custReader.Read())
                {
                    registros++;
                    record = (IDataRecord)custReader;
                    // Converting through ToString turns a DBNull code into "" and makes
                    // Convert.ToInt32 throw FormatException; the general catch handles it.
                    incis = Convert.ToInt32(record[0].ToString());
                    parpr = Convert.ToInt32(record[1].ToString());
                    parpa = Convert.ToInt32(record[2].ToString());
                    titu  = record[3].ToString() ;
                    deta  = record[4].ToString() ;
                    
                    String sql = "";

                    // The five ? markers are bound by position, so the parameters below must be
                    // added in INCISO, PARPRI, PARPAR, TITULO, DETALLE order.
                    sql = "INSERT INTO presu " +
                                 "(INCISO, PARPRI, PARPAR, TITULO, DETALLE) " +
                                 "VALUES (?,?,?,?,?) ";

                    OleDbCommand comando = new OleDbCommand(sql);
                    OleDbParameterCollection parametros = comando.Parameters;

                    parametros.Add("inciso", OleDbType.Integer);
                    parametros["inciso"].Value = incis;
                    parametros.Add("parpri", OleDbType.Integer);
                    parametros["parpri"].Value = parpr;
                    parametros.Add("parpar", OleDbType.Integer);
                    parametros["parpar"].Value = parpa;

                    parametros.Add("titulo", OleDbType.VarChar);
                    parametros["titulo"].Value = titu;

                    // DETALLE is bound as LongVarChar, the long-text type, while TITULO uses
                    // VarChar.
                    parametros.Add("detalle", OleDbType.LongVarChar);
                    parametros["detalle"].Value = deta;

                    comando.Connection = conDBF_VFP;
                    // Each insert is committed immediately, so rows written before a failure stay
                    // in presu.
                    comando.ExecuteNonQuery();

                }
                custReader.Close();
                OleDb_CMD = new OleDbCommand();



                // Switches exclusive mode off and closes all open tables once every row is
                // written.
                script = @"SET EXCLUSIVE OFF " + _crlf +
                    "USE presu " + _crlf +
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
                MessageBox.Show("Error: " + OLEDBex.ToString(), "Error Cargando PRESU",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO" + incis + " " + parpr + " " + parpa + " " + titu;
                // Any failed run returns null to the caller.
                final = null;
            }
            // error sin determinar
            catch (Exception ex)
            {

                // Catches SqlCeException from the local query, conversion errors and other
                // non-OleDb failures.
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando PRESU",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
               
                final = "NO" + incis + " " + parpr + " " + parpa + " " + titu;
                final = null;
            }// catch
            finally
            {
                // Runs on both success and failure; Dispose also releases the connection object.
                conDBF_VFP.Close();
                conDBF_VFP.Dispose();
            }
            // El error de la excepcion para acallar sobreescribire
            if (final == "OK")
                final = registros.ToString();

            // For example, 3 incisos, 5 parpri and 9 parcial rows with no duplicates give "17"; an
            // error gives null.
            return (final);
        }
    }
}
