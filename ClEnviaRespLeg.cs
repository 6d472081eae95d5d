/*
 * Copies the legal-backing codes from the caller's SQL Server Compact database into the resplegal
 * table of the FoxPro folder sismue, beside the executable. EnviaRespLeg opens the folder with
 * VFPOLEDB, empties resplegal through ExecScript, and reads the local rows ordered by code. It
 * inserts each row with a positional-parameter command and finishes with a closing script. The
 * result is the row count as text, or null after any exception, which it also shows in message
 * boxes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlServerCe;
namespace WFInventario
{  
    public class ClEnviaRespLeg
    {
        private OleDbConnection conDBF_VFP = null;
        private SqlCeCommand cmd = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;
        /// <summary>
        /// Stays "OK" unless a catch sets it to null; on success it becomes the row count before
        /// returning.
        /// </summary>
        private string final = "OK";
        private string folder = "";
        private string folder_DBF = "";
        /// <summary>
        /// Incremented for each row read, ahead of its insert.
        /// </summary>
        private int registros = 0;
        /// <summary>
        /// Keeps the INSERT text for the OleDbException message box.
        /// </summary>
        private string vfpInsert = "";

        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        public string EnviaRespLeg(SqlCeConnection conex)
        {
            Decimal xrl=0;
            String xde="";
            folder = AppDomain.CurrentDomain.BaseDirectory;// fichero ejecutable
            // The DBF tables are in the sismue subfolder of the executable's directory.
            folder_DBF = folder + "sismue";
            
            try
            {
                // A folder data source exposes each .dbf file in it as a table; the finally block
                // closes it.
                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF_VFP.Open();
                // borramos los registros de prueba
                OleDb_CMD = new OleDbCommand();

                
                // CR LF gives each FoxPro command its own line in the ExecScript text.
                string _crlf = (Convert.ToChar(13)).ToString() + (Convert.ToChar(10)).ToString();

                // PACK removes the records that DELETE ALL only marks, and it needs the exclusive
                // mode set first, so resplegal is empty before the inserts.
                string script = @"SET EXCLUSIVE ON " + _crlf +
                                "USE resplegal " + _crlf +
                                "DELETE ALL" + _crlf +
                                "PACK";
                // ExecScript is called as a provider procedure with the script as its one
                // parameter.
                OleDb_CMD.CommandType = CommandType.StoredProcedure; // command executing stored procedure
                OleDb_CMD.CommandText = "ExecScript";


                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = script;
                // Associamos conexion a una instrucion del objeto comando:
                OleDb_CMD.Connection = conDBF_VFP;
                int resu = OleDb_CMD.ExecuteNonQuery();

                // leemos tabla del pc del inspector
                string miSelect = "SELECT resp_leg, descripcion "+
                                  "FROM respaldo_legal ORDER BY resp_leg";
                // The local table respaldo_legal is read in ascending resp_leg order.
                cmd = new SqlCeCommand(miSelect);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();
                // Hago un bucle para leer cada registro
                while (custReader.Read())
                {
                    registros++;
                    record = (IDataRecord)custReader;

                    // A DBNull code becomes "" through ToString, and Convert.ToDecimal then throws
                    // FormatException, which the general catch reports.
                    xrl = Convert.ToDecimal(record[0].ToString());
                    xde = (record[1].ToString());

                    #region insert VFP
                    // Local resp_leg and descripcion map to the DBF columns resp and descrip.
                    vfpInsert = "INSERT INTO resplegal (resp, descrip) " +
                                "VALUES (?,?)";

                    OleDbCommand comando = new OleDbCommand(vfpInsert);
                    OleDbParameterCollection parametros = comando.Parameters;

                    // Bound by position, so resp must be added before descrip to match the column
                    // list.
                    parametros.Add("resp", OleDbType.Decimal);
                    parametros["resp"].Value = xrl;
                    parametros.Add("descrip", OleDbType.VarChar);
                    parametros["descrip"].Value = xde;

                    comando.Connection = conDBF_VFP;
                    // Each insert commits on its own, so a later failure leaves the earlier rows
                    // in place.
                    comando.ExecuteNonQuery();
                    #endregion
                }
                custReader.Close();
                OleDb_CMD = new OleDbCommand();
                
                script = @"SET EXCLUSIVE OFF " + _crlf +
                    "USE naturajuri " + _crlf +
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

                MessageBox.Show("Error: " + OLEDBex.ToString(), "Error Cargando RESPALDO LEGAL",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
             
                // A failed run always returns null.
                final = null;
            }
            // error sin determinar
            catch (Exception ex)
            {

                // Catches SqlCeException from the local query, conversion errors and other
                // non-OleDb failures.
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando RESPALDO LEGAL",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
             
                final =  null;
            }// catch
            finally
            {
                // Runs after success or failure, releasing the DBF folder.
                conDBF_VFP.Close();
            }
            // El error de la excepcion para acallar sobreescribire
            if (final == "OK")
                final = registros.ToString();

            // For example, 8 rows copied returns "8"; an error returns null.
            return (final);
        }
    }
}
