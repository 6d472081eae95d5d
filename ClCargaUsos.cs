/*
 * Copies the usos table from a dBASE/FoxPro folder into a SQL Server Compact database, one row at
 * a time. cargaUSOS opens the folder through the VFP OLE DB provider and reads cod and detalle. It
 * passes detalle through ClAdaptaTXT.adaptaText with type "U", then looks up the cod in the
 * caller's SqlCeConnection to choose between INSERT and UPDATE. The fields carry the reader, the
 * command and the current row between steps. The caller owns conex and must already have opened
 * it.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Windows.Forms;


namespace WFInventario
{
    public class ClCargaUsos
    {
        private OleDbConnection conDBF = null;
        private SqlCeCommand cmd = null;
        private OleDbCommand custCMD = null;
        private OleDbDataReader custReader = null;
        private IDataRecord record = null;

        private int rcod = 0;
        private string rdetalle = "";
        private string sql = "";

        /// <summary>
        /// Returns "inserted,updated"; for example, 3 new codes and 2 existing ones give "3,2". An
        /// exception is shown in a message box, and the counts reached so far are still returned.
        /// </summary>
        public string cargaUSOS(SqlCeConnection conex, string folder)
        {
            string tipo = "U";
            ClAdaptaTXT CATXT = new ClAdaptaTXT();

            int registros = 0;
            int actualizados = 0;
            int aux = 0;
            string contador = "";

            try
            {
                using (conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder + ";Extended Properties=dBASE IV"))
                {
                    conDBF.Open();
                    sql = "select cod, detalle from usos ";
                    custCMD = new OleDbCommand(sql, conDBF);
                    custReader = custCMD.ExecuteReader();

                    cmd = new SqlCeCommand();
                    cmd.Connection = conex;

                    rcod = 0;
                    rdetalle = "";
                    while (custReader.Read())
                    {
                        record = custReader;

                        // cod must parse as an int; a non-numeric value throws here and ends the
                        // load.
                        rcod = Convert.ToInt32(record[0].ToString());
                        rdetalle = CATXT.adaptaText(record[1].ToString(), tipo);

                        // A count of 0 means the code is new and gets inserted; any other count
                        // updates detalle on every matching row.
                        cmd.CommandText = "select count(*) from usos where cod = " + rcod;
                        contador = cmd.ExecuteScalar().ToString();
                        aux = Convert.ToInt32(contador);

                        if (aux == 0)
                        {
                            registros++;
                            cmd.CommandText = "INSERT INTO usos (cod, detalle)  VALUES(" + rcod.ToString() + ", @detalle)";
                            cmd.Parameters.AddWithValue("@detalle", rdetalle);
                            cmd.ExecuteNonQuery();
                            // One command object is reused for every row, so the parameter is
                            // cleared to leave exactly one @detalle for the next statement.
                            cmd.Parameters.Clear();
                        }
                        else
                        {
                            actualizados++;
                            cmd.CommandText = "UPDATE usos SET  detalle = @detalle where cod = " + rcod;
                            cmd.Parameters.AddWithValue("@detalle", rdetalle);
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    custReader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando USOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                conDBF.Close();
                conDBF.Dispose();
            }
            return registros.ToString() + "," + actualizados.ToString();
        }

    }


}
