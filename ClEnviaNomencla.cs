/*
 * Copies the account nomenclature from the caller's SQL Server Compact database into the NOMENCLA
 * table of the FoxPro data folder sismue, which sits beside the executable. EnviaNomencla first
 * opens that folder through the VFPOLEDB provider and empties NOMENCLA with a FoxPro script. It
 * then reads the union of CUENTA and NOMENCLA rows from conex, inserts each row through a
 * parameterized command, and runs a closing script. The caller owns conex and must pass it already
 * open. On success the method returns the number of rows copied as text; on any exception it shows
 * message boxes and returns null.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Globalization;
namespace WFInventario
{  
    public class ClEnviaNomencla
    {
        private OleDbConnection conDBF_VFP = null;
        private SqlCeCommand cmd = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;
        /// <summary>
        /// Run status: it stays "OK" unless a catch sets it to null, and it is replaced by the row
        /// count just before the return.
        /// </summary>
        private string final = "OK";
        private string folder = "";
        private string folder_DBF = "";
        /// <summary>
        /// Counted once per row read, before that row's insert runs, and returned as the result
        /// when the run succeeds.
        /// </summary>
        private int registros = 0;
        /// <summary>
        /// Holds the INSERT text so the OleDbException handler can show it; it stays empty if the
        /// failure happens before the first row.
        /// </summary>
        private string vfpInsert = "";

        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        public string EnviaNomencla(SqlCeConnection conex)
        {
          
            String xde = "";
            Int32 xcu = 0;
            Int32 xsu = 0;
            String xin = "";

            folder = AppDomain.CurrentDomain.BaseDirectory;// fichero ejecutable
            // BaseDirectory is the executable's folder, so appending sismue names a subfolder
            // beside it that holds the DBF tables.
            folder_DBF = folder + "sismue";
            
            try
            {
                // The data source is a folder, so each .dbf file in it can be addressed as a table
                // by name; the finally block closes this connection whether or not the copy
                // succeeds.
                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");

                conDBF_VFP.Open();

                OleDb_CMD = new OleDbCommand();

                // CR LF separates the script commands so that ExecScript reads each one as its own
                // FoxPro line.
                string _crlf = (Convert.ToChar(13)).ToString() + (Convert.ToChar(10)).ToString();

                // DELETE ALL only marks records; PACK removes them for good, and it needs the
                // table opened exclusively, hence SET EXCLUSIVE ON first. The result is an empty
                // NOMENCLA before any insert.
                string script = @"SET EXCLUSIVE ON " + _crlf +
                                "USE NOMENCLA " + _crlf +
                                "DELETE ALL" + _crlf +
                                "PACK";
                // ExecScript is a procedure of the provider and takes the whole script as its
                // single parameter.
                OleDb_CMD.CommandType = CommandType.StoredProcedure; // command executing stored procedure
                OleDb_CMD.CommandText = "ExecScript";


                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = script;
                // Associamos conexion a una instrucion del objeto comando:
                OleDb_CMD.Connection = conDBF_VFP;
                int resu = OleDb_CMD.ExecuteNonQuery();

                // leemos tabla del pc del inspector
                string miSelect = "SELECT detalle, cuenta, 0 AS subcta, 0 as ind_deval FROM CUENTA UNION " +
                                  "SELECT detalle, cuenta, subcta, ind_deval FROM NOMENCLA";
                // CUENTA rows are padded with subcta 0 and ind_deval 0 so both halves have four
                // matching columns. UNION also drops rows that are equal in all four, so an
                // account that appears in both tables with subcta 0 and ind_deval 0 is copied
                // once.
                cmd = new SqlCeCommand(miSelect);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();
                // Hago un bucle para leer cada registro
                while (custReader.Read())
                {
                    registros++;
                    record = (IDataRecord)custReader;

                    xde = record[0].ToString();
                    // Values are converted through their string form, so a DBNull becomes "" and
                    // Convert.ToInt32 throws FormatException; the general catch then reports it
                    // and ends the copy.
                    xcu = Convert.ToInt32(record[1].ToString());
                    xsu = Convert.ToInt32(record[2].ToString());
                    // The current culture may write ind_deval with a comma; replacing it and
                    // parsing with InvariantCulture turns "1,25" into 1.25.
                    xin = record[3].ToString().Replace(",", ".");

                    #region insert VFP
                    // The INSERT is rebuilt for every row. OLE DB binds ? markers by position, so
                    // parameters must be added in the column-list order; their names are only
                    // labels.
                    vfpInsert = "INSERT INTO NOMENCLA (detalle, cuenta, subcta, ind_deval) " +
                                "VALUES (?,?,?,?)";

                    OleDbCommand comando = new OleDbCommand(vfpInsert);
                    OleDbParameterCollection parametros = comando.Parameters;

                    parametros.Add("detalle", OleDbType.VarChar);
                    parametros["detalle"].Value = xde;
                    parametros.Add("cuenta", OleDbType.Integer);
                    parametros["cuenta"].Value = xcu;
                    parametros.Add("subcta", OleDbType.Integer);
                    parametros["subcta"].Value = xsu;
                    parametros.Add("ind_deval", OleDbType.Decimal);
                    parametros["ind_deval"].Value = Convert.ToDecimal(xin, CultureInfo.InvariantCulture);

                    // Each row is written at once and outside any transaction, so rows inserted
                    // before a failure stay in NOMENCLA.
                    comando.Connection = conDBF_VFP;
                    comando.ExecuteNonQuery();
                    #endregion
                }
                custReader.Close();
                OleDb_CMD = new OleDbCommand();

                // Runs only after every row is written; it turns exclusive mode off and closes the
                // open tables so NOMENCLA is released.
                script = @"SET EXCLUSIVE OFF " + _crlf +
                         "USE NOMENCLA" + _crlf +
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

                MessageBox.Show("Error: " + OLEDBex.ToString(), "Error Cargando NOMENCLA",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO" + xde + " " + xcu + " " + xsu;
                // Every failed run gives the caller null.
                final = null;
            }
            // error sin determinar
            catch (Exception ex)
            {

                // Catches SqlCeException from the local query, FormatException from the
                // conversions and every other non-OleDb error.
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando NOMENCLA",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO" + xde + " " + xcu + " " + xsu;
                final = null;
            }// catch
            finally
            {
                // Runs on success and on failure, so the DBF folder is released either way.
                conDBF_VFP.Close();
            }
            // El error de la excepcion para acallar sobreescribire
            if (final == "OK")
                final = registros.ToString();

            // For example, after 37 rows the result is "37"; after an error it is null.
            return final;
        }
    }
}
