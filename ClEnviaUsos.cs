/*
 * Copies the usage codes from the caller's SQL Server Compact database into the usos table of the
 * FoxPro folder sismue, beside the executable. EnviaUsos opens the folder with VFPOLEDB and
 * empties usos through ExecScript. It then reads the local usos table, which has no ORDER BY, so
 * rows come in whatever order the engine returns. Each row is written through a
 * positional-parameter INSERT, and a closing script follows. The result is the row count as text,
 * or null after any exception, which is also shown in message boxes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlServerCe;
namespace WFInventario
{  
    public class ClEnviaUsos
    {
        private OleDbConnection conDBF_VFP = null;
        private SqlCeCommand cmd = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;
        /// <summary>
        /// Stays "OK" unless a catch sets it to null; on success the row count replaces it.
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

        public string EnviaUsos(SqlCeConnection conex)
        {
            Decimal xus=0;
            String xde="";
            folder = AppDomain.CurrentDomain.BaseDirectory;// fichero ejecutable
            // The DBF tables live in the sismue subfolder of the executable's directory.
            folder_DBF = folder + "sismue";
            
            try
            {
                // A folder data source exposes usos.dbf as the table usos; the finally block
                // closes this connection.
                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF_VFP.Open();
                // borramos los registros de prueba
                OleDb_CMD = new OleDbCommand();

                
                // CR LF separates FoxPro commands so ExecScript runs each as its own line.
                string _crlf = (Convert.ToChar(13)).ToString() + (Convert.ToChar(10)).ToString();

                // PACK removes the records DELETE ALL marks and needs the exclusive mode set
                // first, so the DBF usos is empty before the copy.
                string script = @"SET EXCLUSIVE ON " + _crlf +
                                "USE usos " + _crlf +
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
                string miSelect = "SELECT cod, detalle "+
                                  "FROM usos ";
                // The source and target tables share the name usos, but this command runs against
                // conex, the local database.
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
                    xus = Convert.ToDecimal(record[0].ToString());
                    xde = (record[1].ToString());

                    #region insert VFP
                    // The ? markers bind by position to cod then detalle, in the order the
                    // parameters are added below.
                    vfpInsert = "INSERT INTO usos (cod, detalle) " +
                                "VALUES (?,?)";

                    OleDbCommand comando = new OleDbCommand(vfpInsert);
                    OleDbParameterCollection parametros = comando.Parameters;

                    parametros.Add("cod", OleDbType.Decimal);
                    parametros["cod"].Value = xus;
                    parametros.Add("detalle", OleDbType.VarChar);
                    parametros["detalle"].Value = xde;

                    comando.Connection = conDBF_VFP;
                    // Each insert commits on its own, so rows written before a failure remain.
                    comando.ExecuteNonQuery();
                    #endregion
                }
                custReader.Close();
                OleDb_CMD = new OleDbCommand();
                
                // Turns exclusive mode off and closes the open tables so usos is released.
                script = @"SET EXCLUSIVE OFF " + _crlf +
                    "USE usos " + _crlf +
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

                MessageBox.Show("Error: " + OLEDBex.ToString(), "Error Cargando USOS",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
             
                final = "NO" + xus;
                // Any failed run returns null to the caller.
                final = null;
            }
            // error sin determinar
            catch (Exception ex)
            {

                // Catches SqlCeException from the local query, conversion errors and other
                // non-OleDb failures.
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando USOS",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
             
                final = "NO" + xus;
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

            // For example, 6 rows copied returns "6"; an error returns null.
            return (final);
        }
    }
}
