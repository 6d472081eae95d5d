/*
 * Exports vehicle records from a SQL Server Compact database into autocopi, a Visual FoxPro table
 * made fresh each run by copying V_autos.dbf and its .dbt file in the sismue folder.
 * EnviaVehiculos copies the files, empties the copy with a FoxPro script and prefixes the caller's
 * filter with r1. It then reads AUTOS joined with two REPARTICION rows, LOCALIDAD, MARCAS and
 * USOS, and writes each row with a positional parameterized INSERT. It returns "OK", "NF" when
 * nothing matched, or "NO" plus the last movement number on error. CuentaEnvioVehi counts matches
 * with a shorter join.
 */
using System;
using System.IO;
using System.Data;
using  System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace WFInventario
{
    public class ClEnviaVehiculos
    {
        /// <summary>
        /// Kept in a field so the finally block can check it for null and close it.
        /// </summary>
        OleDbConnection conDBF_VFP = null;
        OleDbCommand OleDb_CMD = null;
        SqlCeCommand cmd = null;
        SqlCeDataReader custReader = null;
        IDataRecord record = null;
        /// <summary>
        /// Stays "OK" unless a catch handler replaces it; the final check turns "OK" with no rows
        /// into "NF".
        /// </summary>
        String final = "OK";
        String folder = "";
        String folder_DBF = "";
        int registros = 0;
       
        String vfpInsert = "";
        ClAdaptaTXT CATXT = new ClAdaptaTXT();
        /// <summary>
        /// conex must be open. donde is a SQL WHERE fragment that uses bare org, dep and rep names;
        /// the method adds the r1. prefix itself.
        /// </summary>
        public String EnviaVehiculos(SqlCeConnection conex, String donde)
        {
            String nromov = "";
            String tipomovi = "";
            decimal org1 = 0;
            decimal dep1 = 0;
            decimal rep1 = 0;
            String reparti1 = "";
            decimal dpto = 0;
            decimal dis = 0;
            decimal loc = 0;
            String ubicacion = "";
            decimal mod = 0;
            String codmarca = "";
            String marca = "";
            String grumarca = "";
            decimal coduso = 0;
            String deta_uso = "";
            String nro_int = "";
            String let = "";
            decimal numero = 0;
            String pat_nueva = "";
            String nro_motor = "";
            String nro_chasis = "";
            decimal org2 = 0;
            decimal dep2 = 0;
            decimal rep2 = 0;
            String reparti2 = "";
            String titular = "";
            String rfac_estima = "";
            String preuni = "0";
            String devalua = "0";
            String preact = "0";
            String observa = "";
            String femovim = "";
            String baja = "";
            String fbaja = "";
            DateTime? febaja = null;
            String destino = "";
            // The date parts default to 1900-01-01 and are reset to that on every row whose date
            // is empty.
            String canio = "1900";
            String cmes = "01";
            String cdia = "01";
            DateTime? biin = null;
            String biianio = "1900";
            String biimes = "01";
            String biidia = "01";

            folder = AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = folder + "sismue";

            try
            {
                // ACA COPIO LAS TABLAS QUE VOY A TENER QUE DEBER USAR PARA MODIFICARLAS

                String archD = AppDomain.CurrentDomain.BaseDirectory + "sismue\\V_autos.dbf";
                // The .dbt file holds the memo data for the .dbf, so both are copied together to
                // keep the copy readable.
                String archM = AppDomain.CurrentDomain.BaseDirectory + "sismue\\V_autos.dbt";
                String archD_dest = AppDomain.CurrentDomain.BaseDirectory + "sismue\\autocopi.dbf";
                String archM_dest = AppDomain.CurrentDomain.BaseDirectory + "sismue\\autocopi.dbt";

                FileInfo FFiD = new FileInfo(archD);
                FileInfo FFiM = new FileInfo(archM);

                // FileInfo.CopyTo without overwrite throws if the target exists, so any old copy
                // is deleted first. Attributes are reset to Normal because File.Delete fails on a
                // read-only file.
                if (File.Exists(archD_dest))
                {
                    File.SetAttributes(archD_dest, FileAttributes.Normal);
                    File.Delete(archD_dest);
                }
                if (File.Exists(archM_dest))
                {
                    File.SetAttributes(archM_dest, FileAttributes.Normal);
                    File.Delete(archM_dest);
                }

                // A missing V_autos file throws here, before the connection exists; the general
                // handler then returns "NO".
                FFiD.CopyTo(archD_dest);
                FFiM.CopyTo(archM_dest);

                // Esta es la conexion para dbf de Visual FoxPro 
                // *********************************************
                // Ojo VFPOLEDB sustituye a Microsoft.Jet.OLEDB.4.0

                conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF_VFP.Open();

               // ANTES de AGREGAR LOS REGISTROS HAGO UN DELETE ALL EN LA TABLA DBF  

                OleDb_CMD = new OleDbCommand();
                // CR+LF separates the FoxPro commands, one per line of the script.
                String rd = System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString();
                // PACK needs exclusive use. The trailing SET EXCLUSIVE OFF and bare USE close
                // autocopi so the later INSERTs can open it.
                String scrpt = "SET EXCLUSIVE ON " + rd + "USE autocopi " + rd + "DELETE ALL" + rd + "PACK" + rd + "SET EXCLUSIVE OFF" + rd + "USE";
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = scrpt;
                OleDb_CMD.Connection = conDBF_VFP;
                int cruva = OleDb_CMD.ExecuteNonQuery();

                // Plain text substitution in this order: "org = 3 AND dep = 1" becomes "r1.org = 3
                // AND r1.dep = 1". Every occurrence is changed, including ones inside longer
                // words, so donde must not already carry the prefix.
                donde = donde.Replace("org", "r1.org");
                donde = donde.Replace("dep", "r1.dep");
                donde = donde.Replace("rep", "r1.rep");

                // The loop reads by index 0 to 35, so this column order must match it; the three
                // trailing r1 columns are not read. r1 joins on idREPAPOSE and r2 on idREPATITU.
                // Inner joins leave out vehicles lacking any joined row.
                String strSelect = "SELECT m.nume + m.auto AS nromov , m.TIPOMOVI,  r1.ORG AS ORG1, r1.DEP AS DEP1, r1.REP AS REP1, r1.nombre AS REPARTI1,  l.DPTO, l.DIS, l.LOC, l.NOMBRE AS ubicacion,  m.mod, ma.cod AS codmarca,ma.modelo AS marca, ma.grupo AS grumarca,  m.coduso, u.detalle, m.nro_int, m.let, m.numero, m.pat_nueva,  m.nro_motor, m.nro_chasis,  r2.ORG AS ORG2, r2.DEP AS DEP2, r2.REP AS REP2, r2.nombre AS REPARTI2,  m. titular, m.FAC_ESTIMA, m.PREUNI, ma.IND_DEVAL AS devalua,  m.PREUNI AS preact, m.OBSERVA, m.FEMOVIM, '' AS baja, m.FEBAJA, m.DESTINO,  r1.ORG, r1.DEP, r1.REP  FROM AUTOS AS m  INNER JOIN REPARTICION r1 ON m.idREPAPOSE = r1.idREPARTICION  INNER JOIN LOCALIDAD AS l ON m.idLOCALIDAD = l.idLOCALIDAD  INNER JOIN MARCAS ma ON m.idMARCA = ma.idMARCA  INNER JOIN REPARTICION AS r2 ON m.idREPATITU = r2.idREPARTICION  INNER JOIN USOS AS u ON m.CODUSO = u.COD  WHERE " + donde;

                cmd = new SqlCeCommand(strSelect);
                cmd.Connection = conex;

                custReader = cmd.ExecuteReader();

                System.Text.StringBuilder datos = new System.Text.StringBuilder("");
                // Field values are overwritten for each row, so a value from one row never reaches
                // the next.
                while (custReader.Read())
                {
                    registros++;
                    record = custReader;

                    nromov = record[0].ToString();
                    tipomovi = record[1].ToString().ToUpper();
                    // A null numeric column becomes "" through ToString, and ToDecimal("") throws
                    // FormatException, which ends the whole export.
                    org1 = System.Convert.ToDecimal(record[2].ToString());
                    dep1 = System.Convert.ToDecimal(record[3].ToString());
                    rep1 = System.Convert.ToDecimal(record[4].ToString());
                    reparti1 = record[5].ToString();
                    dpto = System.Convert.ToDecimal(record[6].ToString());
                    dis = System.Convert.ToDecimal(record[7].ToString());
                    loc = System.Convert.ToDecimal(record[8].ToString());
                    ubicacion = record[9].ToString();
                    mod = System.Convert.ToDecimal(record[10].ToString());
                    codmarca = record[11].ToString();
                    marca = record[12].ToString();
                    grumarca = record[13].ToString();
                    coduso = System.Convert.ToDecimal(record[14].ToString());
                    deta_uso = record[15].ToString();
                    nro_int = record[16].ToString();
                    let = record[17].ToString();
                    numero = System.Convert.ToDecimal(record[18].ToString());
                    pat_nueva = record[19].ToString();
                    nro_motor = record[20].ToString();
                    nro_chasis = record[21].ToString();
                    org2 = System.Convert.ToDecimal(record[22].ToString());
                    dep2 = System.Convert.ToDecimal(record[23].ToString());
                    rep2 = System.Convert.ToDecimal(record[24].ToString());
                    reparti2 = record[25].ToString();
                    titular = record[26].ToString().ToUpper();
                    rfac_estima = record[27].ToString().ToUpper();
                    preuni = record[28].ToString();
                    devalua = record[29].ToString();
                    preact = record[30].ToString();
                    observa = record[31].ToString();

                    // An empty string means the column was null. Otherwise the value is parsed
                    // back into a DateTime and split into a four-digit year and two-digit month
                    // and day; month 3 gives "03".
                    femovim = record[32].ToString();
                    biin = null;
                    if (femovim != "")
                    {
                        biin = Convert.ToDateTime(record[32].ToString()); 
                        canio = String.Format("{0:yyyy}", biin);
                        cmes = String.Format("{0:MM}", biin);
                        cdia = String.Format("{0:dd}", biin);
                        femovim = biin.ToString();
                    }
                    else
                    {
                        // Reset so that a date from an earlier row is not reused for a row without
                        // one.
                        canio = "1900";
                        cmes = "01";
                        cdia = "01";
                    }

                    baja = record[33].ToString();

                    fbaja = record[34].ToString();
                    febaja = null;
                    if (fbaja != "")
                    {
                        febaja = Convert.ToDateTime(record[34].ToString());
                        biianio = String.Format("{0:yyyy}", febaja);
                        biimes = String.Format("{0:MM}", febaja);
                        biidia = String.Format("{0:dd}", febaja);
                        fbaja = febaja.ToString();
                    }
                    else
                    {
                        // Same reset for the second date, giving DATETIME(1900,01,01,12,0,0) when
                        // it is empty.
                        biianio = "1900";
                        biimes = "01";
                        biidia = "01";
                    }
                    destino = record[35].ToString();
                        // SE CONTRUYE LA SENTENCIA INSERT PARA ENVIAR LOS DATOS
                  String StrInsert = "INSERT INTO autocopi (NROMOV ,TIPOMOVI ,ORG1 ,DEP1 ,REP1 ,REPARTI1 , DPTO ,DIS ,LOC ,UBICACION ,MOD ,CODMARCA ,MARCA ,GRUMARCA ,CODUSO , DETA_USO ,NRO_INT ,LET ,NUMERO ,PAT_NUEVA ,NRO_MOTOR ,NRO_CHASIS ,  ORG2 ,DEP2 ,REP2 ,REPARTI2 ,TITULAR,FAC_ESTIMA ,PREUNI ,DEVALUA , PREACT , OBSERVA ,FEMOVIM ,BAJA ,FEBAJA ,DESTINO)   VALUES (?,?,?,?,?,?, ?,?,?,?,?,?,?,?,?, ?,?,?,?,?,?,?, ?,?,?,?,?,?,?,?,?  ,? , DATETIME(" + canio + "," + cmes + " ," + cdia + ", 12, 0, 0) ,'', DATETIME(" + biianio + "," + biimes + " ," + biidia + ", 12, 0, 0)  ,?) ";
                    OleDbCommand insCmd = new OleDbCommand(StrInsert);
                    OleDbParameterCollection pc = insCmd.Parameters;

                    // OLE DB matches parameters by position, not name, so the Add order must
                    // follow the ? order. observa is the 32nd placeholder and destino the 33rd,
                    // after the inline dates.
                    pc.Add("nromov", OleDbType.VarChar);
                    pc["nromov"].Value = nromov; 
                    pc.Add("tipomovi", OleDbType.VarChar);
                    pc["tipomovi"].Value = tipomovi ;
                    pc.Add("org1", OleDbType.Integer);
                    pc["org1"].Value = org1;
                    pc.Add("dep1", OleDbType.Integer);
                    pc["dep1"].Value = dep1;
                    pc.Add("rep1", OleDbType.Integer);
                    pc["rep1"].Value = rep1;
                    pc.Add("reparti1", OleDbType.VarChar);
                    pc["reparti1"].Value = reparti1;
                    pc.Add("dpto", OleDbType.Integer);
                    pc["dpto"].Value = dpto;
                    pc.Add("dis", OleDbType.Integer);
                    pc["dis"].Value = dis;
                    pc.Add("loc", OleDbType.Integer);
                    pc["loc"].Value = loc;
                    pc.Add("ubicacion", OleDbType.VarChar);
                    pc["ubicacion"].Value = ubicacion;
                    pc.Add("mod", OleDbType.Integer);
                    pc["mod"].Value = mod;
                    pc.Add("codmarca", OleDbType.VarChar);
                    pc["codmarca"].Value = codmarca;
                    pc.Add("marca", OleDbType.VarChar);
                    pc["marca"].Value = marca;
                    pc.Add("grumarca", OleDbType.VarChar);
                    pc["grumarca"].Value = grumarca;
                    pc.Add("coduso", OleDbType.Integer);
                    pc["coduso"].Value = coduso;
                    pc.Add("deta_uso", OleDbType.VarChar);
                    pc["deta_uso"].Value = deta_uso;
                    pc.Add("nro_int", OleDbType.VarChar);
                    pc["nro_int"].Value = nro_int;
                    pc.Add("let", OleDbType.VarChar);
                    pc["let"].Value = let;
                    pc.Add("numero", OleDbType.Integer);
                    pc["numero"].Value = numero;
                    pc.Add("pat_nueva", OleDbType.VarChar);
                    pc["pat_nueva"].Value = pat_nueva;
                    pc.Add("nro_motor", OleDbType.VarChar);
                    pc["nro_motor"].Value = nro_motor;
                    pc.Add("nro_chasis", OleDbType.VarChar);
                    pc["nro_chasis"].Value = nro_chasis;
                    pc.Add("org2", OleDbType.Integer);
                    pc["org2"].Value = org2;
                    pc.Add("dep2", OleDbType.Integer);
                    pc["dep2"].Value = dep2;
                    pc.Add("rep2", OleDbType.Integer);
                    pc["rep2"].Value = rep2;
                    pc.Add("reparti2", OleDbType.VarChar);
                    pc["reparti2"].Value = reparti2;
                    pc.Add("titular", OleDbType.VarChar);
                    pc["titular"].Value = titular;
                    pc.Add("rfac_estima", OleDbType.VarChar);
                    pc["rfac_estima"].Value = rfac_estima;
                    pc.Add("preuni", OleDbType.Decimal);
                    pc["preuni"].Value = preuni;
                    pc.Add("devalua", OleDbType.Decimal);
                    pc["devalua"].Value = devalua;
                    pc.Add("preact", OleDbType.Decimal);
                    pc["preact"].Value = preact;
                    // LongVarChar is used for the two long text fields, observa and destino.
                    pc.Add("observa", OleDbType.LongVarChar);
                    pc["observa"].Value = observa;
                    pc.Add("destino", OleDbType.LongVarChar);
                    pc["destino"].Value = destino;
 
                    insCmd.Connection = conDBF_VFP;
                    // One INSERT runs per row with no transaction, so rows written before a
                    // failure stay in autocopi.
                    insCmd.ExecuteNonQuery();
                }
                custReader.Close();

                // Antes de cerrar la conexion, me aseguro de dejar el archivo dbf sin la propiedad read-only
                OleDb_CMD = new OleDbCommand();
                // Reopening autocopi shared and closing all tables releases the table before the
                // connection closes.
                scrpt = "SET EXCLUSIVE OFF " + rd + "USE autocopi " + rd + "CLOSE DATABASES";
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = scrpt;
                OleDb_CMD.Connection = conDBF_VFP;
                OleDb_CMD.ExecuteNonQuery();

            }
            catch (OleDbException ORA)
            {
                MessageBox.Show("Error: " + ORA.ToString(), "Error Cargando VEHICULOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // nromov still holds the last row read, so the result names the vehicle being
                // processed; it is "NO" alone if the failure came before the first row.
                final = "NO" + nromov;
            }
            catch (Exception ERR)
            {
                MessageBox.Show("Error: " + ERR.ToString(), "Error Cargando VEHICULOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                final = "NO" + nromov;
            }
            finally
            {
                // The connection is created only after the file copy, so a copy failure leaves it
                // null.
                if (conDBF_VFP != null)
                {
                    conDBF_VFP.Close();
                    conDBF_VFP.Dispose();
                }

            }
            if (final == "OK")
            {
                // The count message appears only on success with rows; zero matches returns "NF"
                // instead of "OK".
                if (registros > 0)
                    MessageBox.Show("Registros: " + registros , "ENVIO DE VEHICULOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    final = "NF";                
            }

            return final;
        }

        /// <summary>
        /// Counts the vehicles matched by donde. donde is added without the r1. prefixing that
        /// EnviaVehiculos applies.
        /// </summary>
        public int CuentaEnvioVehi(SqlCeConnection conex, String donde)
        {
            // This local hides the field of the same name; the field is left unchanged.
            int registros = 0; // 0 = No Hay Registros

            try
            {
                // Only REPARTICION is joined, so vehicles without a matching LOCALIDAD, MARCAS,
                // second REPARTICION or USOS row are counted but not exported.
                String strSelect = "SELECT COUNT(*) "+
                    " FROM AUTOS AS m  INNER JOIN REPARTICION r1 ON m.idREPAPOSE = r1.idREPARTICION  WHERE " + donde; 

                cmd = new SqlCeCommand(strSelect);
                cmd.Connection = conex;
                // COUNT(*) returns one value, which is parsed back to int through its text.
                Object dato = cmd.ExecuteScalar();
                    registros = int.Parse(dato.ToString());
               
            }
            catch (Exception ERR)
            {
                MessageBox.Show("Error: " + ERR.ToString(), "Error Contando Vehículos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failure returns 0, the same value as no matches.
                return 0;
            }
            return registros;
        }
    }
}
