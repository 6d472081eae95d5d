/*
 * Reads the muebles table from a dBASE folder through the VFPOLEDB provider, in windows of 10000
 * record numbers. Each row is trimmed, checked and inserted with a status code into a SQL Server
 * Compact database through SisMueBL. cargaSisMue runs the loop and a wait form, and hands each row
 * to Grabar_DatosSM. Grabar_DatosSM fills the per-row fields, sets rerror and calls
 * InsertarSismue; if it throws, grabarEvento writes a log entry instead. Row values and counters
 * live in instance fields shared by all these methods, so the counters keep growing across calls
 * on one instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using WFInventario.Logica;

namespace WFInventario
{
    public class ClCargaSisMue
    {
        SqlCeConnection conex = null;
        OleDbConnection conDBF = null;
        OleDbCommand custCMD = null;
        OleDbDataReader custReader = null;
        IDataRecord record = null;
        ClNoAdaptaTXT CATXT = new ClNoAdaptaTXT();
        /// <summary>
        /// Counters for the result string of cargaSisMue and for the log path. None is reset, so a
        /// second load on the same instance adds to the first.
        /// </summary>
        private int insertados = 0;
        private int regrabados = 0;
        private int originales = 0;
        private int erroneos = 0;
        private int existentes = 0;
        private int errores = 0;
        private int procesados = 0;

        /// <summary>
        /// Status text for the current row. Each failing check overwrites it, so only the last
        /// failure found is kept. An empty value becomes code 50 before the row is inserted.
        /// </summary>
        private string rerror = "";
        private int idERROR = 0;
        private int idNOMENCLA = 0;
        private int idREPARTICION = 0;
        private int idLOCALIDAD = 0;
        private int idPARCIAL = 0;

        /// <summary>
        /// Per-row values, cut to fixed lengths in Grabar_DatosSM and sent by InsertarSismue. They
        /// are overwritten row by row, never cleared, so a field not yet reached still holds the
        /// previous row's value.
        /// </summary>
        private string rcopia = "";
        private string rtipomovi = "";
        private string rnume_mueb = "";
        private string rnume = "";
        private string rcuenta = "";
        private string rsubcta = "";
        private string rmueb = "";
        private string rdesigna = "";
        private string rcompra = "";
        private string rfecompra = "";
        private string rfecompra_E = "";
        private string rdetabien = "";
        private string restado = "";
        private int rcant = 0;
        private string rorga = "";
        private string rdep = "";
        private string rrep = "";
        private string rdeta = "";
        private string rinciso = "";
        private string rparpri = "";
        private string rparpar = "";
        private string rdpto = "";
        private string rdis = "";
        private string rloc = "";
        private string rubicacion = "";
        private string rfac_estima = "";
        private string rpreuni = "";
        private string rdevalua = "";
        private string rpretot = "";
        private string rpreact = "";
        private string robserva = "";
        private string rfebaja = "";
        private string rfemovim = "";
        private string rfemovim_E = "";
        private string rfebaja_E = "";
        private string Fe_Falta = "";
        private string rdestino = "";

        private string rusuario = "user";
        private MueblesBL MBL = new MueblesBL();
        private SisMueBL SMBL = new SisMueBL();
        private NomenclaBL MBNo = new NomenclaBL();
        private ReparticionBL MBre = new ReparticionBL();
        private LocalidadBL MBlo = new LocalidadBL();
        private ParcialBL MBpa = new ParcialBL();
        MDB_InventarioBL InserLog = new MDB_InventarioBL();
        private SqlCeTransaction tran = null;

        /// <summary>
        /// Opens the dBASE folder, counts the rows, then reads them window by window and passes
        /// each to Grabar_DatosSM on conexion. On success it returns
        /// "procesados,existentes,erroneos,regrabados,errores". If the read or a row call throws,
        /// it shows a message box and returns text starting with "Error: ", which lets the caller
        /// tell the two outcomes apart.
        /// </summary>
        public string cargaSisMue(SqlCeConnection conexion ,string folder_DBF)
        {

            // The wait form stays open for the whole load, shows per-row progress, and is closed
            // in the finally block.
            FrmEsperar fesp = new FrmEsperar("Cargando Datos...");
            fesp.Show();
            fesp.Refresh();

            try
            {
                // The VFP OLE DB provider is pointed at the folder, so muebles in the queries
                // names a table inside it.
                conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF +
                                                    ";Extended Properties=dBASE IV");
                conDBF.Open();
                string consulta = " Select Count(*) from muebles ";
                custCMD = new OleDbCommand(consulta, conDBF);
                // totalRegistros feeds both the progress text and the test that ends the window
                // loop.
                int totalRegistros = Convert.ToInt32(custCMD.ExecuteScalar());
                string totalReg = totalRegistros.ToString();
                // Worked example for 25000 rows: the windows are 1-10000, 10001-20000 and
                // 20001-25000; after that regIni is 30001, which is past the total, so the loop
                // stops. With 0 rows, the first window reads nothing and the loop ends after it.
                int regIni = 1;
                int regFin = 10000;
                int reg = 0;
                while (true)
                {
                    // between(recno(),a,b) filters on physical record number, both ends included.
                    // The column order fixes the indexes Grabar_DatosSM reads, for example 7 for
                    // fecompra and 30 for destino, so changing this list means changing those
                    // indexes too.
                    consulta = "select copia,tipomovi,nume_mueb,cuenta,subcta,designa,compra,fecompra,detabien, estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion, fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja,destino from muebles where between(recno()," + regIni + "," + regFin + ")";
                    custCMD = new OleDbCommand(consulta, conDBF);
                    custCMD.Connection = conDBF;
                    custReader = custCMD.ExecuteReader();
                    reg = regIni - 1;
                    while (custReader.Read())
                    {
                        // reg restarts at each window and counts its rows, so it stays inside the
                        // current regIni..regFin range even when a window returns fewer rows.
                        reg++;
                        if (reg >= regIni && reg <= regFin)
                        {
                            idERROR++;
                            // record is the live reader itself, not a copy of the row. It is valid
                            // only until the next Read, so Grabar_DatosSM has to finish with it
                            // before returning.
                            record = custReader;
                            procesados++;

                            fesp.Cursor = Cursors.WaitCursor;
                            fesp.Text = "Envio " + procesados + " registros de " + (totalReg);
                            fesp.Refresh();
                            try
                            {
                                // The bool result is not checked. A row that Grabar_DatosSM logs
                                // as failed does not stop the load; only an exception escaping
                                // from it reaches the catch below and ends the whole run.
                                Grabar_DatosSM(conexion, record);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Error: "+ex.Message,"Error Grabando Datos", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return "Error: " + ex.ToString();
                            }
                         }

                    } 
                    custReader.Close();
                    fesp.Text = "van " + regFin.ToString() + " Registros  - TOTAL = " + totalReg;
                    fesp.Show();
                    fesp.Refresh();

                    // Moves to the next window and clamps its end to the total row count. The loop
                    // ends once the start passes the total.
                    regIni = regIni + 10000;
                    regFin = regFin + 10000;
                    if (regFin > totalRegistros)
                        regFin = totalRegistros;
                    if (regIni > totalRegistros)
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error : " + ex.Message, "Error Cargando MUEBLES", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return "Error: " + ex.ToString();
                
            }
            finally
            {
                // The finally block also runs after the returns in the catch blocks, so the form
                // is closed and the dBASE connection released on every path.
                fesp.Close();
                conDBF.Close();
                conDBF.Dispose();
            }
            // Reached only when neither catch has returned. existentes is whatever
            // MBL.ObtenerTotal reports for the target connection.
            existentes = MBL.ObtenerTotal(conexion);
            return procesados.ToString() + "," + existentes.ToString() + "," + erroneos.ToString() + "," + regrabados.ToString() + "," + errores.ToString();

        }

        /// <summary>
        /// Copies one source row into the instance fields, trimming and cutting each value to its
        /// column length. Field checks set rerror, and the row is inserted even when a check fails.
        /// Returns true once the insert call has completed. If anything throws, the row is logged
        /// through grabarEvento instead and the method returns false.
        /// </summary>
        public bool Grabar_DatosSM(SqlCeConnection conex, IDataRecord record)
        {
            try
            {
                rerror = "";

                originales++;
                rcopia = CATXT.adaptaText(record[0].ToString().Trim());
                if (rcopia.Length > 1)
                    rcopia = rcopia.Substring(0, 1);

                rtipomovi = CATXT.adaptaText(record[1].ToString().Trim());
                if (rtipomovi.Length > 1)
                    rtipomovi = rtipomovi.Substring(0, 1);
                // Only I, A and B are accepted as movement codes. B also makes the baja date
                // mandatory further down.
                if (rtipomovi != "I" && rtipomovi != "A" && rtipomovi != "B")
                {
                    rerror = "0-Tipo de Movimiento Erróneo";
                }
                Decimal d;
                string mueb = record[2].ToString();
                string rnr = CATXT.adaptaText(record[2].ToString());

                // Only trailing spaces are removed here, so leading spaces count toward the
                // 6-character limit. The code is then split: "123456" gives rnume "12" and rmueb
                // "3456", while "7" gives rnume "7" and an empty rmueb.
                rnume_mueb = CATXT.adaptaText(record[2].ToString().TrimEnd(new char[] { ' ' }));
                if (rnume_mueb.Length > 6)
                    rnume_mueb = rnume_mueb.Substring(0, 6);
                int num_mueb = rnume_mueb.Length;
                if (num_mueb > 0)
                {

                    int E_numero = 2;
                    int E_mueble = num_mueb - 2; ;
                    if (num_mueb < 2)
                    {
                        E_numero = num_mueb;
                        rnume = rnume_mueb.Substring(0, num_mueb);
                        rmueb = "";
                    }
                    else
                    {
                        rnume = rnume_mueb.Substring(0, E_numero);
                        rmueb = rnume_mueb.Substring(2, E_mueble);
                    }

                }
                else
                {
                    // An empty code is still inserted; it just carries this status.
                    rerror = "9-Registro Sin Codificar";
                }
                rcuenta = CATXT.adaptaText(record[3].ToString().Trim());
                if (rcuenta.Length > 6)
                    rcuenta = rcuenta.Substring(0, 6);

                rsubcta = CATXT.adaptaText(record[4].ToString().Trim());
                if (rsubcta.Length > 6)
                    rsubcta = rsubcta.Substring(0, 6);

                rdesigna = CATXT.adaptaText(record[5].ToString().Trim());
                if (rdesigna.Length > 49)
                    rdesigna = rdesigna.Substring(0, 49);

                rcompra = CATXT.adaptaText(record[6].ToString().Trim());
                if (rcompra.Length > 1)
                    rcompra = rcompra.Substring(0, 1);
                // Allowed purchase codes are C, T, D, P and A.
                if (rcompra != "C" && rcompra != "T" && rcompra != "D" && rcompra != "P" && rcompra != "A")
                {
                    rerror = "15-Código de Compra Erróneo";
                }
                rdetabien = CATXT.adaptaText(record[8].ToString().Trim());
                if (rdetabien.Length > 209)
                    rdetabien = rdetabien.Substring(0, 209);

                restado = CATXT.adaptaText(record[9].ToString().Trim());
                if (restado.Length > 2)
                    restado = restado.Substring(0, 2);
                // Status may be up to two characters long; the allowed values are B, MB, R and M.
                if (restado != "B" && restado != "MB" && restado != "R" && restado != "M")
                {
                    rerror = "16-Código de Estado Erróneo";
                }
                // When parsing fails, TryParse leaves rcant at 0. That 0 is sent together with
                // error code 10.
                if (int.TryParse(CATXT.adaptaText(record[10].ToString()).Trim(), out rcant) == true)
                {
                }
                else
                {
                    rerror = "10-Error En Cantidad";
                }

                rorga = CATXT.adaptaText(record[11].ToString().Trim());
                if (rorga.Length > 2)
                    rorga = rorga.Substring(0, 2);
                rdep = CATXT.adaptaText(record[12].ToString().Trim());
                if (rdep.Length > 2)
                    rdep = rdep.Substring(0, 2);
                rrep = CATXT.adaptaText(record[13].ToString().Trim());
                if (rrep.Length > 4)
                    rrep = rrep.Substring(0, 4);

                rdeta = CATXT.adaptaText(record[14].ToString().Trim());
                if (rdeta.Length > 49)
                    rdeta = rdeta.Substring(0, 49);
                
                rinciso = CATXT.adaptaText(record[15].ToString().Trim());
                if (rinciso.Length > 1)
                    rinciso = rinciso.Substring(0, 1);

                rparpri = CATXT.adaptaText(record[16].ToString().Trim());
                if (rparpri.Length > 1)
                    rparpri = rparpri.Substring(0, 1);
                
                rparpar = CATXT.adaptaText(record[17].ToString().Trim());
                if (rparpar.Length > 1)
                    rparpar = rparpar.Substring(0, 1);
                
                rdpto = CATXT.adaptaText(record[18].ToString().Trim());
                if (rdpto.Length > 2)
                    rdpto = rdpto.Substring(0, 2);
                
                rdis = CATXT.adaptaText(record[19].ToString().Trim());
                if (rdis.Length > 2)
                    rdis = rdis.Substring(0, 2);

                rloc = CATXT.adaptaText(record[20].ToString().Trim());
                if (rloc.Length > 2)
                    rloc = rloc.Substring(0, 2);

                rubicacion = CATXT.adaptaText(record[21].ToString().Trim());
                if (rubicacion.Length > 24)
                    rubicacion = rubicacion.Substring(0, 24);
                
                rfac_estima = CATXT.adaptaText(record[22].ToString().Trim());
                if (rfac_estima.Length > 1)
                    rfac_estima = rfac_estima.Substring(0, 1);
                if (rfac_estima != "F" && rfac_estima != "E")
                {
                    rerror = "17-Código de Facturado Erróneo";
                }
                // The price fields are not passed through adaptaText. The TryParse calls below
                // only test them and discard d, so the prices are sent on as text. TryParse uses
                // the current culture's number format.
                rpreuni = record[23].ToString().Trim();
                
                rdevalua = record[24].ToString().Trim();
                rpretot = record[25].ToString().Trim();
                
                rpreact = record[26].ToString().Trim();
                if (decimal.TryParse(rpreuni, out d) == true)
                {
                }
                else
                {
                    rerror = "11-Error En Precio Unitario";
                }
                if (decimal.TryParse(rdevalua, out d) == true)
                {
                }
                else
                {
                    rerror = "12-Error En Porcentaje de devaluación";
                }
                if (decimal.TryParse(rpretot, out d) == true)
                {
                }
                else
                {
                    rerror = "13-Error En Precio Total";
                }

                if (decimal.TryParse(rpreact, out d) == true)
                {
                }
                else
                {
                    rerror = "14-Error En Precio Actual";
                }
                robserva = CATXT.adaptaText(record[27].ToString().Trim());
                if (robserva.Length > 209)
                    robserva = robserva.Substring(0, 209);

                // Dates are kept to at most 10 characters. The else branch leaves shorter text
                // unchanged.
                rfecompra = CATXT.adaptaText(record[7].ToString().Trim()); 
                if (rfecompra.Length > 9)
                    rfecompra = rfecompra.Substring(0, 10);
                else
                    rfecompra = rfecompra.Substring(0, rfecompra.Length);
                // The _E copies keep each date as read. These copies, not the reordered dates, are
                // what InsertarSismue sends.
                rfecompra_E = rfecompra;
                
                rfemovim = CATXT.adaptaText(record[28].ToString().Trim());
                if (rfemovim.Length > 9)
                    rfemovim = rfemovim.Substring(0, 10);
                else
                    rfemovim = rfemovim.Substring(0, rfemovim.Length);
               
                rfemovim_E = rfemovim;

                rfebaja = CATXT.adaptaText(record[29].ToString().Trim());
                if (rfebaja.Length > 9)
                    rfebaja = rfebaja.Substring(0, 10);
                else
                    rfebaja = rfebaja.Substring(0, rfebaja.Length);

                rfebaja_E = rfebaja;

                rdestino = CATXT.adaptaText(record[30].ToString().Trim());
                if (rdestino.Length > 139)
                    rdestino = rdestino.Substring(0, 139);

                // The date is read by position as dd/mm/yyyy: year at offset 6, month at 3, day at
                // 0. So "25/03/2010" becomes "2010/03/25". A non-numeric year makes
                // Convert.ToInt32 throw, and the row goes to the log path instead of being
                // inserted.
                if (rfecompra.Length < 10 )
                {
                    rerror = "5-Fecha de compra incorrecta(" + rfecompra+")";
                }
                else
                {
                    int yy = Convert.ToInt32(rfecompra.Substring(6, 4));
                    if (yy < 1900)
                    {
                        rerror = "5-Fecha de compra incorrecta(" + rfecompra + ")";
                    }
                    else
                    {
                        rfecompra = rfecompra.Substring(6, 4) + "/" + rfecompra.Substring(3, 2) + "/" + rfecompra.Substring(0, 2);
                    }
                }

                if (rfemovim.Length < 10)
                {
                    rerror = "6-Fecha de movimiento incorrecta(" + rfemovim + ")";
                }
                else
                {
                    int yy = Convert.ToInt32(rfemovim.Substring(6, 4));
                    if (yy < 1900)
                    {
                        rerror = "6-Fecha de movimiento incorrecta(" + rfemovim + ")";
                    }
                    else
                    {
                        rfemovim = rfemovim.Substring(6, 4) + "/" + rfemovim.Substring(3, 2) + "/" + rfemovim.Substring(0, 2);
                    }
                }

                // The baja date is required only for movement B. For any other code, short or
                // unparsable text passes without an error code.
                if (rfebaja.Length < 10 && rtipomovi == "B")
                {
                    rerror = "7-Fecha de baja incorrecta(" + rfebaja + ")";
                }
                else
                {
                    DateTime fechabaja;

                    // DateTime.TryParse follows the current culture. Only text that parses is
                    // reordered into year/month/day.
                    if (DateTime.TryParse(rfebaja, out fechabaja) == true)
                    {
                        int yy = Convert.ToInt32(rfebaja.Substring(6, 4));
                        if (yy < 1900 && rtipomovi == "B")
                        {
                            rerror = "7-Fecha de baja incorrecta(" + rfebaja + ")";
                        }
                        else
                        {
                            rfebaja = rfebaja.Substring(6, 4) + "/" + rfebaja.Substring(3, 2) + "/" + rfebaja.Substring(0, 2);
                        }
                    }
                    else
                    {
                        if (rtipomovi == "B")
                        {
                            rerror = "7-Fecha de baja incorrecta(" + rfebaja + ")";
                        }
                    }
                }
                // Code 50 marks a row that passed every check. Rows that failed a check are
                // inserted too, carrying the last code set.
                if (rerror == "")
                    rerror = "50-Registro Sin ERRORES";
                InsertarSismue(conex);
                return true;

            }
            catch (Exception ex)
            {
                // The row is not inserted. Its failure is counted and logged, and the caller gets
                // false.
                grabarEvento(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Counts the failure in errores and writes one log entry through MDB_InventarioBL. The
        /// detail text joins the message with rnume, rmueb, rorga, rdep and rrep. These may still
        /// hold the previous row's values if the exception came before they were assigned.
        /// </summary>
        private void grabarEvento(string mensage)
        {
            string E_respuesta = "Error";
            string E_operacion = "Muebles";
            string E_Modulo = "Envios";
            string E_Metodo = "Cargar SisMue";
            string E_Detalle = mensage + " Registro IGNORADO -    Nume= " + rnume + "  - Mue= " + rmueb + "  Org: " + rorga + "   Dep: " + rdep + "   Rep: " + rrep;
            // Start and end are both the current time. The remaining arguments are fixed zeros,
            // blanks and empty strings.
            DateTime? E_FecIni = DateTime.Now;
            DateTime? E_FecFin = DateTime.Now;
            string E_Estado = "Err";
            string E_Args = "";
            decimal E_Val;
            E_Val = 0;
            int E_innum1 = 0;
            int E_innum2 = 0;
            int E_innum3 = 0;
            char E_policar1 = ' ';
            char E_policar2 = ' ';
            char E_policar3 = ' ';
            string E_instr1 = "";
            string E_instr2 = "";
            string E_instr3 = "";
            decimal E_decnum1 = 0;
            decimal E_decnum2 = 0;
            decimal E_decnum3 = 0;
            errores++;
            InserLog.InsertarLogEvento(E_respuesta, E_operacion, E_Modulo, E_Metodo, E_Detalle, E_FecIni, E_FecFin, E_Estado, E_Args, E_Val, E_innum1, E_innum2, E_innum3, E_policar1, E_policar2, E_policar3, E_instr1, E_instr2, E_instr3, E_decnum1, E_decnum2, E_decnum3);
           
        }

        /// <summary>
        /// Sends the current field values to SisMueBL, including rows with an error code. erroneos
        /// therefore counts every row that reached this call. The dates go as the _E copies, and
        /// the running processed count is passed as text.
        /// </summary>
        private void InsertarSismue(SqlCeConnection conex)
        {
             erroneos++;
             int resultado = SMBL.InsertarSismue(conex, rcopia, rtipomovi, rnume_mueb, rcuenta, rsubcta, rdesigna, rcompra, rfecompra_E, rdetabien, restado, rcant, rorga, rdep, rrep, rdeta, rinciso, rparpri, rparpar, rdpto, rdis, rloc, rubicacion, rfac_estima, rpreuni, rdevalua, rpretot, rpreact, robserva, rfemovim_E, rfebaja_E, rdestino, rerror, procesados.ToString());
        }


    }
}
