/*
 * Exports rows of a MUEBLES query from SQL Server Compact into a Visual FoxPro table through the
 * VFPOLEDB provider. EnviaMuebles copies V_muebles.dbf to muecopi.dbf in the sismue folder and
 * empties the copy with a VFP script. It then reads the joined query row by row, and for each row
 * it runs a script that appends a blank record and fills it field by field. CuentaEnvioMue counts
 * the rows that the same joins and filter select. Both take the filter as raw SQL text placed
 * after WHERE. The connection, the commands, the result code and the row count live in instance
 * fields and keep their values between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

using System.Data.SqlServerCe;

namespace WFInventario.Logica
{
    public class ClEnviaMuebles
    {
        /// <summary>
        /// Connection to the sismue folder; EnviaMuebles opens it and closes it in its finally
        /// block.
        /// </summary>
        private OleDbConnection conDBF_VFP = null;
        private OleDbCommand OleDb_CMD = null;
        private SqlCeCommand cmd = null;
        private SqlCeDataReader custReader = null;
        private IDataRecord record = null;
        /// <summary>
        /// Result of EnviaMuebles: "OK"; "NF" when no row matched; or "NO" followed by the last
        /// item number built, when an exception stopped the export.
        /// </summary>
        private String final = "OK";

        String folder = "";
        private String folder_DBF = "";
        /// <summary>
        /// Rows read in EnviaMuebles. It is only ever incremented, so a second call on the same
        /// instance counts on from the first.
        /// </summary>
        private int registros = 0;

        /// <summary>
        /// Script for the current row, rebuilt on each pass of the read loop.
        /// </summary>
        private String vfpInsert = "";


        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        public String EnviaMuebles(SqlCeConnection conex, String donde)
        {
            String editpAlpha = "N";  //siempre es 'N'
            String copia = "", tipomovi = "", nume = "", muebia = "", numero = "";
            decimal cuenta = 0, subcta = 0;
            String designa = "", compra = "";
            // The dates are nullable so that an empty source value formats as an empty string
            // inside CTOD(""), which gives an empty VFP date.
            DateTime? fecompra = null;
            String fecomp = "";
            String detabien = "";
            String estado = "";
            decimal cant = 0, orga = 0, dep = 0, rep = 0;
            String deta = "";
            decimal inciso=0, parpri=0, parpar=0, dpto=0, dis=0, loc=0;
            String ubicacion = "";
            String fac_estima = "";
            String pre_uni = "", devalua = "", pre_tot = "", pre_act = "";
            String observa = "";
            DateTime? femov = null;
            String femovi = "";
            DateTime? febaj = null;
            String febaja = "";
            String destino = "";

            // folder_DBF is the sismue folder next to the executable; both DBF files live there,
            // and the OLE DB Data Source points at it.
            folder = AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = folder + "sismue";

            try
            {
                string strDB_Path = folder + "sismue" + "\\V_muebles.dbf";
                string strDB_Path2 = folder + "sismue" + "\\muecopi.dbf";

                System.IO.FileInfo fileDB_SQL_Path = new System.IO.FileInfo(strDB_Path);

                // A fresh copy of V_muebles.dbf replaces any old muecopi.dbf on every run.
                // Resetting the attributes lets Delete remove a read-only file, and CopyTo, which
                // does not overwrite, would throw if the old copy were still there.
                if (System.IO.File.Exists(strDB_Path2))
                {
                    System.IO.File.SetAttributes(strDB_Path2, FileAttributes.Normal);
                    System.IO.File.Delete(strDB_Path2);
                }
                fileDB_SQL_Path.CopyTo(strDB_Path2);

                // The provider opens the folder rather than a single file, so the scripts refer to
                // the table by name with USE muecopi.
                conDBF_VFP = new OleDbConnection(@"Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");

                conDBF_VFP.Open();
                OleDb_CMD = new OleDbCommand();
                // Commands in an ExecScript script are separated by line breaks, so every command
                // is joined with CR LF.
                String NL = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();

                //Eliminar contenido de VFP
                string Script_Token = "SET EXCLUSIVE ON " + NL + "USE muecopi " + NL + "DELETE ALL" + NL + "PACK" +
                    NL + "SET EXCLUSIVE OFF " + NL + "CLOSE DATABASES";

                // ExecScript runs the whole script passed as its single character parameter. This
                // script opens muecopi exclusively, as PACK requires, then marks every record
                // deleted and packs them away, so the export starts from an empty table.
                OleDb_CMD.CommandType = System.Data.CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", System.Data.OleDb.OleDbType.Char).Value = Script_Token;
                OleDb_CMD.Connection = conDBF_VFP;
                int intResult = OleDb_CMD.ExecuteNonQuery();

                // The column order of this SELECT is the contract for the index-based reads below.
                // Index 0 is always an empty string, 2 and 3 build the item number, and PRETOT is
                // selected twice (26 and 27), so pretot and preact get the same value. The INNER
                // JOINs drop any MUEBLES row without a matching PARCIAL, REPARTICION, LOCALIDAD or
                // NOMENCLA row. donde must be a non-empty condition, because WHERE is always
                // present.
                string sqlFromSingle = "SELECT '' AS copia, m.TIPOMOV, m.NUME, m.MUEB, n.CUENTA,  n.SUBCTA, n.DETALLE AS designa, m.COMPRA, m.FECOMPRA, m.DETABIEN, m.ESTADO,  " +
                                    " m.CANTIDAD, r.ORG AS org, r.DEP as dep, r.REP as rep, r.NOMBRE AS deta, p.INCISO, p.PARPRI,  p.PARPAR, l.DPTO as dpto, l.DIS as dis, l.LOC as loc, l.NOMBRE AS ubicacion,  " +
                                    " m.FACESTIMA AS fac_estima, m.PREUNI, n.IND_DEVAL AS devalua,  m.PRETOT AS pretot, m.PRETOT AS preact, m.OBSERVA, m.FEMOVIM, m.FEBAJA, m.DESTINO  " +
                                    " FROM MUEBLES AS m INNER JOIN  PARCIAL AS p ON m.idPARCIAL = p.idPARCIAL INNER JOIN  REPARTICION AS r ON m.idREPARTICION = r.idREPARTICION INNER JOIN  " +
                                    " LOCALIDAD AS l ON m.idLOCALIDAD = l.idLOCALIDAD INNER JOIN  NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA  WHERE " + donde;

                cmd = new SqlCeCommand(sqlFromSingle);
                cmd.Connection = conex;
                custReader = cmd.ExecuteReader();
                while (custReader.Read())
                {
                    registros++;
                    record = (IDataRecord)custReader;
                    copia  = record[0].ToString(); //siempre va en blanco ok
                    tipomovi = record[1].ToString().ToUpper();
                    nume = record[2].ToString();
                    // A one-character nume is padded to two so the prefix keeps a fixed width:
                    // nume "5" and MUEB "123" give "5 123", while "12" and "123" give "12123".
                    if (nume.Length == 1)
                    {
                        nume += " ";
                    }
                    muebia = record[3].ToString(); //ok
                    numero = nume + muebia;  //viene de la combinacion del nume y el muebia del mueble ok
                    // The numeric columns go through text and Convert.ToDecimal with the current
                    // culture. A NULL becomes "" and throws FormatException, which stops the whole
                    // export at that row.
                    cuenta = Convert.ToDecimal(record[4].ToString());
                    subcta = Convert.ToDecimal(record[5].ToString());
                    designa = record[6].ToString();
                    compra  = record[7].ToString().ToUpper();
                    fecomp = record[8].ToString();
                    fecompra = null;
                    // A NULL date reads as an empty string and leaves fecompra null; any other
                    // text is parsed with the current culture, and text that does not parse stops
                    // the export.
                    if (fecomp != "")
                    {
                        fecompra = Convert.ToDateTime(record[8].ToString());
                        fecomp = fecompra.ToString();
                    }
                    
                    detabien = CATXT.adaptaText(record[9].ToString(), editpAlpha);
                    estado = record[10].ToString().ToUpper();
                    cant = Convert.ToDecimal(record[11].ToString());
                    orga = Convert.ToDecimal(record[12].ToString());
                    dep = Convert.ToDecimal(record[13].ToString());
                    rep = Convert.ToDecimal(record[14].ToString());
                    deta = record[15].ToString();
                    inciso = Convert.ToDecimal(record[16].ToString());
                    parpri = Convert.ToDecimal(record[17].ToString());
                    parpar = Convert.ToDecimal(record[18].ToString());
                    dpto = Convert.ToDecimal(record[19].ToString());
                    dis = Convert.ToDecimal(record[20].ToString());
                    loc = Convert.ToDecimal(record[21].ToString());
                    ubicacion = record[22].ToString();
                    fac_estima = record[23].ToString().ToUpper();
                    // Commas become dots because these four values enter the script as bare
                    // numeric literals: with a comma-decimal culture, "12,5" turns into 12.5,
                    // which VFP reads as one number.
                    pre_uni = record[24].ToString().Replace(",", ".");
                    devalua = record[25].ToString().Replace(",", ".");
                    pre_tot = record[26].ToString().Replace(",", ".");
                    pre_act = record[27].ToString().Replace(",", ".");
                    observa = CATXT.adaptaText(record[28].ToString(), editpAlpha);

                    femovi = record[29].ToString();
                    femov = null;
                    if (femovi != "")
                    {
                        femov = Convert.ToDateTime(record[29].ToString());
                        femovi = femov.ToString();
                    }

                    febaja = record[30].ToString();
                    febaj = null;
                    if (febaja != "")
                    {
                        febaj = Convert.ToDateTime(record[30].ToString());
                        febaja = febaj.ToString();
                    }

                    destino = record[31].ToString();

                    // A new command for each row keeps exactly one myScript parameter; adding it
                    // again to the same command would stack parameters.
                    OleDb_CMD = new OleDbCommand();

                    char[] charsToTrim = { '\n', '\r' };
                    // Trim removes CR and LF only at the ends. Inner CR LF pairs are removed by
                    // the Replace in the script, since a line break inside a quoted literal would
                    // split the VFP command.
                    destino = destino.Trim(charsToTrim);

                    #region explicacionVFP
                    //Para lidiar con fechas se usa "SET CENTURY ON":
                    //Cuando la variable de sesion CENTURY es encendida no se muestran las fechas en formato corto (mm/dd/yy),
                    //sino que en formato complejo (mm/dd/yyyy)     
                    #endregion explicacionVFP
                        
                         vfpInsert = "SET CENTURY ON " + NL
                            + " USE muecopi " + NL
                            + " APPEND BLANK " + NL
                            + " REPLACE  copia       WITH '" + TextoVFP(copia) + "'" + NL
                            + " REPLACE  tipomovi    WITH '" + TextoVFP(tipomovi) + "'" + NL
                            + " REPLACE  nume_mueb   WITH '" + TextoVFP(numero) + "'" + NL
                            + " REPLACE  cuenta      WITH " + cuenta + NL
                            + " REPLACE  subcta      WITH " + subcta + NL
                            + " REPLACE  designa     WITH '" + TextoVFP(designa) + "'" + NL
                            + " REPLACE  compra      WITH '" + TextoVFP(compra) + "'" + NL
                            + " REPLACE  fecompra    WITH CTOD(\"" + String.Format("{0:MM-dd-yyyy}", fecompra) + "\")" + NL
                            + " REPLACE  detabien    WITH '" + TextoVFP(detabien.Replace(Environment.NewLine, "")) + "'" + NL
                            + " REPLACE  estado      WITH '" + TextoVFP(estado) + "'" + NL
                            + " REPLACE  cant        WITH " + cant + NL
                            + " REPLACE  orga        WITH " + orga + NL
                            + " REPLACE  dep         WITH " + dep + NL
                            + " REPLACE  rep         WITH " + rep + NL
                            + " REPLACE  deta        WITH '" + TextoVFP(deta) + "'" + NL
                            + " REPLACE  inciso      WITH " + inciso + NL
                            + " REPLACE  parpri      WITH " + parpri + NL
                            + " REPLACE  parpar      WITH " + parpar + NL
                            + " REPLACE  dpto        WITH " + dpto + NL
                            + " REPLACE  dis         WITH " + dis + NL
                            + " REPLACE  loc         WITH " + loc + NL
                            + " REPLACE  ubicacion   WITH '" + TextoVFP(ubicacion) + "'" + NL
                            + " REPLACE  fac_estima  WITH '" + TextoVFP(fac_estima) + "'" + NL
                            + " REPLACE  preuni      WITH " + pre_uni + NL
                            + " REPLACE  devalua     WITH " + devalua + NL
                            + " REPLACE  pretot      WITH " + pre_tot + NL
                            + " REPLACE  preact      WITH " + pre_act + NL
                            + " REPLACE  observa     WITH '" + TextoVFP(observa.Replace(Environment.NewLine, "")) + "'" + NL
                            + " REPLACE  femovim     WITH CTOD(\"" + String.Format("{0:MM-dd-yyyy}", femov) + "\")" + NL
                            + " REPLACE  febaja      WITH CTOD(\"" + String.Format("{0:MM-dd-yyyy}", febaj) + "\")" + NL
                            + " REPLACE  destino     WITH '" + TextoVFP(destino.Replace(Environment.NewLine, "")) + "'" + NL;

                    // Each record is appended and filled by its own ExecScript call, so a failure
                    // partway through leaves the records already appended in muecopi.
                    OleDb_CMD.CommandType = System.Data.CommandType.StoredProcedure;
                    OleDb_CMD.CommandText = "ExecScript";
                    OleDb_CMD.Parameters.Add("myScript", System.Data.OleDb.OleDbType.Char).Value = vfpInsert;
                    OleDb_CMD.Connection = conDBF_VFP;

                    intResult = OleDb_CMD.ExecuteNonQuery();

            }  //fin del while 

                // The reader is closed before the closing script runs; the SQL Server Compact
                // connection itself stays open for the caller.
                custReader.Close();

                // The closing script turns exclusive mode off and closes the tables that the
                // scripts opened in VFP.
                OleDb_CMD = new OleDbCommand();
                Script_Token = "SET EXCLUSIVE OFF " + NL + "USE muecopi " + NL + "CLOSE DATABASES";

                OleDb_CMD.CommandType = System.Data.CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", System.Data.OleDb.OleDbType.Char).Value = Script_Token;
                OleDb_CMD.Connection = conDBF_VFP;
                OleDb_CMD.ExecuteNonQuery();
            }
            catch (OleDbException oleDbEx)
            {
                // The user sees the exception, and final becomes "NO" plus numero, the item number
                // last built, for example "NO5 123". numero is still empty if the failure came
                // before the first row.
                MessageBox.Show("Error: " + oleDbEx.ToString(), "Error Cargando MUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                final = "NO" + numero;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a failed file copy or a value conversion, is
                // reported the same way.
                MessageBox.Show("Error: " + ex.ToString(), "Error Cargando MUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                final = "NO" + numero;
            }
            finally
            {
                // Runs on success and on failure, so the VFP connection is closed on every path.
                if (conDBF_VFP != null)
                {
                    conDBF_VFP.Close();
                    conDBF_VFP.Dispose();
                }
            }

            // A successful run with zero rows returns "NF" without a message; otherwise the count
            // is shown and "OK" is returned.
            if (final == "OK")
            {
                if (registros > 0)
                {
                    MessageBox.Show("Registros: " + registros.ToString(), "ENVIO DE MUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    final = "NF";
                }
            }
            return final;
        }

        /// <summary>
        /// Lets text sit inside a single-quoted VFP literal by closing the literal around each
        /// apostrophe and joining CHR(39): it's becomes it'+CHR(39)+'s, so 'it'+CHR(39)+'s'
        /// evaluates to the original text.
        /// </summary>
        private static String TextoVFP(String texto)
        {
            return texto.Replace("'", "'+CHR(39)+'");
        }

        /// <summary>
        /// Counts with the same joins and filter as EnviaMuebles, so it tells how many records an
        /// export would append. On any error it shows the exception and returns 0, the same value
        /// as no matches.
        /// </summary>
        public int CuentaEnvioMue(SqlCeConnection conex, String donde)
        {
            int envioMUE = 0;
            try
            {
                string sqlFromSingle = "SELECT COUNT(*) "
                                            + " FROM MUEBLES AS m INNER JOIN  PARCIAL AS p ON m.idPARCIAL = p.idPARCIAL INNER JOIN  REPARTICION AS r ON m.idREPARTICION = r.idREPARTICION INNER JOIN  "
                                            + " LOCALIDAD AS l ON m.idLOCALIDAD = l.idLOCALIDAD INNER JOIN  NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA "
                                            + " WHERE " + donde;
                cmd = new SqlCeCommand(sqlFromSingle);
                cmd.Connection = conex;
                Object resultObj = cmd.ExecuteScalar();
                envioMUE = int.Parse(resultObj.ToString());
            }
            catch (Exception exp1)
            {
                MessageBox.Show("Error: " + exp1.ToString(), "Error Contando MUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return 0; 
            }
            return envioMUE;
        }
    }
}
