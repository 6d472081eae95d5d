/*
 * Reads rows of the muebles DBF table through the Visual FoxPro OLE DB provider and, for each row,
 * either loads it through MueblesBL or checks or corrects it against stored records, using the SQL
 * Server CE connection passed in. cargaMUEB drives the run. It pages through the table by record
 * number and sends each row in the chosen range to Controla_Datos, Corrige_Datos or Grabar_Datos.
 * The handlers share state through instance fields: they copy the row's columns, by position, into
 * the r* fields, and GuardarErrores writes whatever those fields hold, with rerror, to the error
 * table. Failures that have no row to log go to the event log through grabarEvento. Counters live
 * on the instance and are never reset, so they accumulate across calls.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using WFInventario.Logica;


namespace WFInventario
{
    public class ClCargaMueb
    { 
        //Conexiones
        SqlCeConnection conex = null;
        /// <summary>
        /// Connection to the folder holding the DBF files; cargaMUEB opens it, and its finally
        /// block closes and disposes it.
        /// </summary>
        OleDbConnection conDBF = null;
        OleDbCommand custCMD = null;
        OleDbDataReader custReader = null;
        /// <summary>
        /// Current row, handed to the chosen handler. The handlers read its columns by ordinal, so
        /// they depend on the column order of the SELECT built in cargaMUEB.
        /// </summary>
        IDataRecord record = null;

        //Clases
        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        //variables 
        int insertados = 0;
        /// <summary>
        /// Run counters shared by all handlers. cargaMUEB returns procesados, existentes, erroneos,
        /// regrabados and errores, in that order, as comma-separated text.
        /// </summary>
        int regrabados = 0;
        int originales = 0;
        int erroneos = 0;
        int existentes = 0;
        int errores = 0; int procesados = 0;
        /// <summary>
        /// Error text for the current row. A non-empty value is what makes Grabar_Datos and
        /// Controla_Datos send the row to GuardarErrores, which stores this text with it.
        /// </summary>
        string rerror = "";
        /// <summary>
        /// Set once from ErrorMuebBL.MaximoID at the start of cargaMUEB and passed to every
        /// GuardarErrores call.
        /// </summary>
        int idERROR = 0;

        //variables
        int idMUEBLES = 0; 
        /// <summary>
        /// Ids returned by the catalogue lookups for the current row; zero means no match, and each
        /// handler treats zero as an error.
        /// </summary>
        int idNOMENCLA = 0; 
        int idREPARTICION = 0; 
        int idLOCALIDAD = 0; 
        int idPARCIAL = 0;
        /// <summary>
        /// Per-row text taken from the DBF record and cut to fixed lengths. These fields persist
        /// from row to row, and GuardarErrores sends whatever they hold, so a handler fills every
        /// field it logs before calling it.
        /// </summary>
        string rcopia = ""; 
        string rtipomovi = ""; 
        string rnume_mueb = ""; 
        string rnume = ""; 
        string rcuenta = ""; 
        string rsubcta = ""; 
        string rmueb = ""; 
        string rdesigna = ""; 
        string rcompra = ""; 
        string rfecompra = ""; 
        /// <summary>
        /// The _E copies keep a date's first 10 characters as read, before Grabar_Datos reorders
        /// them to year/month/day. The error table receives these copies.
        /// </summary>
        string rfecompra_E = "";
        string rdetabien = ""; 
        string restado = ""; 
        int rcant = 0; 
        string rorga = ""; 
        string rdep = ""; 
        string rrep = ""; 
        string rdeta = ""; 
        string rinciso = ""; 
        string rparpri = ""; 
        string rparpar = ""; 
        string rdpto = ""; 
        string rdis = ""; 
        string rloc = ""; 
        string rubicacion = ""; 
        string rfac_estima = "";
        string rpreuni = ""; 
        string rdevalua = "";
        string rpretot = ""; 
        string rpreact = ""; 
        string robserva = ""; 
        string rfebaja = ""; 
        string rfemovim = ""; 
        string rfemovim_E = ""; 
        string rfebaja_E = ""; 
        /// <summary>
        /// Always empty here; passed unchanged to the insert and update calls.
        /// </summary>
        string Fe_Falta = "";
        string rdestino = "";
        /// <summary>
        /// Fixed user name sent with every insert and update.
        /// </summary>
        string rusuario = "user";

        /// <summary>
        /// Data-layer objects used for id lookups, inserts, updates, error rows and event log
        /// entries; each takes the connection as an argument.
        /// </summary>
        MueblesBL MBL = new MueblesBL();
        ErrorMuebBL ERRMU = new ErrorMuebBL();
        NomenclaBL MBNo =new NomenclaBL();
        ReparticionBL MBre = new ReparticionBL();
        LocalidadBL MBlo = new LocalidadBL();
        ParcialBL MBpa = new ParcialBL();
        MDB_InventarioBL InserLog = new MDB_InventarioBL();

        /// <summary>
        /// No method in this class assigns it, so the insert, update and error calls receive the
        /// null it starts with.
        /// </summary>
        SqlCeTransaction tran = null;
             


        /// <summary>
        /// registros is the number of records to page through, donde is a FoxPro filter, p_Menu
        /// picks the handler, and p_desde/p_hasta bound the overall position of the rows that are
        /// handled. Returns the comma-separated summary, or "Error: " plus the exception text for
        /// the first exception that reaches this method.
        /// </summary>
        public string cargaMUEB(SqlCeConnection conexion, 
            string folder_DBF, int registros, string p_Todo, 
            string donde, FrmEsperar frm1, string p_Duplicados,
            string p_Menu, string p_desde, string p_hasta)
        {
            
            // The wait form is shown before any work starts; its caption is updated after each
            // page.
            frm1.Show(); frm1.Focus(); frm1.Refresh();
            
            this.conex = conexion;
            int b = registros;

            // idMUEBLES starts at the current maximum and is incremented before each handled row.
            // With a maximum of 40, Grabar_Datos receives 41, then 42, and so on.
            idMUEBLES = MBL.MaximoID(conex);
            idERROR = ERRMU.MaximoID(conex);
            
            try
            {
                // Open connection to the database
                conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");

                conDBF.Open();

                // Every occurrence of "org" in the filter becomes "orga", and all single quotes
                // are removed before the filter is used.
                donde = donde.Replace("org", "orga").Replace("'", "");

                // Pages span 1000 record numbers; the first page is cut to b when there are fewer
                // records.
                int desde = 1; int hasta = 1000;
                if (hasta > b)
                 hasta = b;

                // Keeps the base filter so that each page appends its own range to it rather than
                // to the previous page's text.
                string donde0 = donde;

                // If a bound fails to parse, TryParse sets it to 0. An unparsable p_hasta
                // therefore leaves no row in range, and an unparsable p_desde lets every row
                // through from the first.
                int desde1 =0; int hasta1 =99999999;
                int.TryParse(p_desde, out desde1);
                int.TryParse(p_hasta, out hasta1);

                // Counts rows read across all pages, so desde1 and hasta1 are positions in the
                // whole filtered result, not positions within a page.
                int procesados1 = 0;
                // With b = 2500 the pages are 1–1000, 1001–2000 and 2001–2500, after which the
                // break below ends the loop. With b = 0, one page with an empty range runs and
                // then breaks.
                while (hasta <= b)
                {
                    // The range text is appended directly after the base filter with no separator,
                    // so donde must end in a way that lets "and" follow it.
                    donde = donde0 + "and between(recno()," + desde + "," + hasta + ")";

                    // Column positions used by the handlers: 0 copia, 1 tipomovi, 2 nume_mueb, 7
                    // fecompra, 10 cant, 11–13 org/dep/rep, 15–17 inciso/parpri/parpar, 18–20
                    // dpto/dis/loc, 23–26 prices, 28 femovim, 29 febaja, 30 destino. Reordering
                    // this list changes what every handler reads.
                    string strSQLSelect = "select copia,tipomovi,nume_mueb,cuenta,subcta,designa,compra,fecompra," +
                                     "detabien, estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion, " +
                                     "fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja,destino from muebles where " + donde;
                    
                    custCMD = new OleDbCommand(strSQLSelect, conDBF);

                    custCMD.Connection = conDBF;
                    // A new reader is opened for each page and closed after it; the handlers run
                    // while it is open.
                    custReader = custCMD.ExecuteReader();

                    while (custReader.Read())
                    {
                        procesados1++;
                        // Rows outside the p_desde..p_hasta range are still read so that the
                        // overall position stays correct.
                        if (procesados1 >= desde1 && procesados1 <=  hasta1)
                        {

                            idMUEBLES++;

                            // The reader itself is passed as the record, so its values are valid
                            // only until the next Read call.
                            record = (IDataRecord)custReader;

                            try
                            {
                                // "C" checks rows against stored records, "O" tries to match and
                                // correct them, and any other value loads them. Only the load path
                                // receives p_Todo and p_Duplicados.
                                switch (p_Menu)
                                {
                                    case "C": 
                                        // The flag is passed to CATXT.adaptaText. Grabar_Datos
                                        // always gets "N" from here, which also keeps its price
                                        // text as read.
                                        Controla_Datos(conex, record, "D"); 
                                        break;
                                    case "O":
                                        Corrige_Datos(conex, record, "O"); break;
                                    default:
                                        Grabar_Datos(conex, record, idMUEBLES, "N", tran,
                                        p_Todo, p_Duplicados, p_desde, p_hasta); break;
                                }
                                

                                // Counts each row whose handler returned without throwing,
                                // whatever it returned. Grabar_Datos catches its own exceptions,
                                // so its rows are always counted here.
                                procesados++;
                            }
                            catch (System.Exception er)
                            {
                                // An exception from Controla_Datos or Corrige_Datos, such as
                                // Convert.ToDateTime failing on an unreadable movement date, ends
                                // the whole run here after a message box; the finally block still
                                // closes the DBF connection.
                                System.Windows.Forms.MessageBox.Show("Error: " + er.Message,
                                 "Error Grabando Datos",
                                  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                return "Error: " + er.ToString();
                            }
                        }
                    }
                    custReader.Close();


                    // Shows the last record number of the page just read, not the number of rows
                    // handled.
                    frm1.Text = "van " + hasta.ToString() + " Registros";
                    frm1.Show();
                    frm1.Refresh();

                    // Needed to end the loop: once hasta has been clamped to b, advancing would
                    // clamp it to b again and the last page would repeat indefinitely.
                    if (hasta >= b)
                        break;

                    desde = desde + 1000; hasta = hasta + 1000; if (hasta > b) hasta = b;
                }
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error : " + e.Message,
                 "Error Cargando MUEBLES",
                 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return "Error: " + e.ToString();
            }
            finally {
                // Runs on both the normal return and the error returns.
                conDBF.Close();
                conDBF.Dispose();
            }
            // Total row count from MueblesBL after the run; it becomes the second value of the
            // result.
            existentes = MBL.ObtenerTotal(conex);
            // insertados and originales are counted during the run but are not part of this text.
            return procesados.ToString() + "," + existentes.ToString() + "," + erroneos.ToString() + "," +
            regrabados.ToString() + "," + errores.ToString();

        }

        /// <summary>
        /// Handles a row in the "O" menu. Only rows with movement I, A or B and a code of at most
        /// one character go further. If the nomenclature, locality and partial ids resolve and
        /// CuentaReg finds no match, it looks for a record with VerIDMueble, updates that record
        /// when found, and logs the row either way. Returns true only when a row was logged.
        /// </summary>
        public bool Corrige_Datos(SqlCeConnection conex, IDataRecord record, string flag)
        {            
            //Datos del movimiento
            rtipomovi = CATXT.adaptaText(record[1].ToString().Trim(), flag); if (rtipomovi.Length > 1) rtipomovi = rtipomovi.Substring(0, 1);


            if ((rtipomovi == "I") || (rtipomovi == "A") || (rtipomovi == "B"))
            {
                //Datos del Mueble
                string nume_MUEBLE = CATXT.adaptaText(record[2].ToString(), flag);
                // The trailing spaces are trimmed before adaptaText here, whereas Grabar_Datos
                // trims after it.
                rnume_mueb = CATXT.adaptaText(record[2].ToString().TrimEnd(' '), flag);


                if (rnume_mueb.Length > 6) rnume_mueb = rnume_mueb.Substring(0, 6);

                int posi = rnume_mueb.Length;
                // Only codes of zero or one character are handled; longer codes skip every lookup
                // and the method returns false.
                if (posi < 2)
                {
                    rnume = rnume_mueb.Substring(0, posi);
                    rmueb = "";


                    rorga = CATXT.adaptaText(record[11].ToString().Trim(), flag); if (rorga.Length > 2) rorga = rorga.Substring(0, 2);
                    rdep = CATXT.adaptaText(record[12].ToString().Trim(), flag); if (rdep.Length > 2) rdep = rdep.Substring(0, 2);
                    rrep = CATXT.adaptaText(record[13].ToString().Trim(), flag); if (rrep.Length > 4) rrep = rrep.Substring(0, 4);
                    rdpto = CATXT.adaptaText(record[18].ToString().Trim(), flag); if (rdpto.Length > 2) rdpto = rdpto.Substring(0, 2);
                    rdis = CATXT.adaptaText(record[19].ToString().Trim(), flag); if (rdis.Length > 2) rdis = rdis.Substring(0, 2);
                    rloc = CATXT.adaptaText(record[20].ToString().Trim(), flag); if (rloc.Length > 2) rloc = rloc.Substring(0, 2);
                    rinciso = CATXT.adaptaText(record[15].ToString().Trim(), flag); if (rinciso.Length > 1) rinciso = rinciso.Substring(0, 1);
                    rparpri = CATXT.adaptaText(record[16].ToString().Trim(), flag); if (rparpri.Length > 1) rparpri = rparpri.Substring(0, 1);
                    rparpar = CATXT.adaptaText(record[17].ToString().Trim(), flag); if (rparpar.Length > 1) rparpar = rparpar.Substring(0, 1);
                    rcuenta = CATXT.adaptaText(record[3].ToString().Trim(), flag); if (rcuenta.Length > 6) rcuenta = rcuenta.Substring(0, 6);
                    rsubcta = CATXT.adaptaText(record[4].ToString().Trim(), flag); if (rsubcta.Length > 6) rsubcta = rsubcta.Substring(0, 6);


                    // The repartición id is looked up but is not part of the condition below,
                    // which needs only the nomenclature, locality and partial ids.
                    idREPARTICION = MBre.ObtenerIDreparticion(conex, rorga, rdep, rrep);
                    idLOCALIDAD = MBlo.ObtenerIDlocalidad(conex, rdpto, rdis, rloc);
                    idPARCIAL = MBpa.ObtenerIDparcial(conex, rinciso, rparpri, rparpar);
                    idNOMENCLA = MBNo.ObtenerIDnomencla(conex, rcuenta, rsubcta);

                    //Datos del Bien
                    //Verificar que la cantidad sea numérica
                    int.TryParse(CATXT.adaptaText(record[10].ToString(), flag).Trim(), out rcant);
                    // Decimal commas become dots before the unit price is used in the matching
                    // queries.
                    rpreuni = record[23].ToString().Trim().Replace(",", ".");

                    rdetabien = CATXT.adaptaText(record[8].ToString().Trim(), flag); if (rdetabien.Length > 209) rdetabien = rdetabien.Substring(0, 209);

                    //Fecha Movimiento
                    rfemovim = CATXT.adaptaText(record[28].ToString().Trim(), flag); if (rfemovim.Length > 9) rfemovim = rfemovim.Substring(0, 10); else rfemovim = rfemovim.Substring(0, rfemovim.Length);
                    rfemovim_E = rfemovim;
                    // Convert.ToDateTime throws on text it cannot read as a date, which ends the
                    // run in cargaMUEB. A readable date is passed on in yyyyMMdd form.
                    DateTime aux1 = Convert.ToDateTime(rfemovim); string aux2 = aux1.ToString("yyyyMMdd");

                    if ((idNOMENCLA != 0) && (idLOCALIDAD != 0) && (idPARCIAL != 0))
                    {
                        // The result overwrites the shared idMUEBLES field, so cargaMUEB's next id
                        // counts on from this value. A non-zero result means the row matches, and
                        // the method returns false without logging it.
                        idMUEBLES = MBL.CuentaReg(conex, idNOMENCLA, idLOCALIDAD, idPARCIAL, rnume,
                        rmueb, rcant.ToString(), rpreuni, rdetabien, aux2);

                        if (idMUEBLES == 0)
                        {
                            // Searches again without the rmueb part. When a record is found, the
                            // text returned by ActualizaMueb goes into the 98 message.
                            idMUEBLES = MBL.VerIDMueble(conex, idNOMENCLA, idLOCALIDAD, idPARCIAL, rnume,
                            rcant.ToString(), rpreuni, rdetabien, aux2);

                            if (idMUEBLES != 0) 
                            {
                                string auxmue = MBL.ActualizaMueb(conex, idMUEBLES, rnume, rmueb);

                                rerror = "98-Mueb Ante = " + auxmue;
                            }
                            else
                                rerror = "99-CodMue INEXISTENTE";

                            // Fills the remaining fields so that GuardarErrores logs this row's
                            // values and not values left from an earlier row.
                            rcopia = CATXT.adaptaText(record[0].ToString().Trim(), flag); if (rcopia.Length > 1) rcopia = rcopia.Substring(0, 1);
                            rdesigna = CATXT.adaptaText(record[5].ToString().Trim(), flag); if (rdesigna.Length > 49) rdesigna = rdesigna.Substring(0, 49);
                            rcompra = CATXT.adaptaText(record[6].ToString().Trim(), flag); if (rcompra.Length > 1) rcompra = rcompra.Substring(0, 1);

                            // Estado is not cut to a length on this path.
                            restado = CATXT.adaptaText(record[9].ToString().Trim(), flag); 
                            rdeta = CATXT.adaptaText(record[14].ToString().Trim(), flag); if (rdeta.Length > 49) rdeta = rdeta.Substring(0, 49);
                            rubicacion = CATXT.adaptaText(record[21].ToString().Trim(), flag); if (rubicacion.Length > 24) rubicacion = rubicacion.Substring(0, 24);
                            rfac_estima = CATXT.adaptaText(record[22].ToString().Trim(), flag);
                            
                            rdevalua = record[24].ToString().Trim();
                            rpretot = record[25].ToString().Trim(); rpreact = record[26].ToString().Trim();
                            robserva = CATXT.adaptaText(record[27].ToString().Trim(), flag); if (robserva.Length > 209) robserva = robserva.Substring(0, 209);

                            //Fecha Compra
                            rfecompra = CATXT.adaptaText(record[7].ToString().Trim(), flag); if (rfecompra.Length > 9) rfecompra = rfecompra.Substring(0, 10); else rfecompra = rfecompra.Substring(0, rfecompra.Length);
                            rfecompra_E = rfecompra;

                            //Fecha Baja
                            rfebaja = CATXT.adaptaText(record[29].ToString().Trim(), flag); if (rfebaja.Length > 9) rfebaja = rfebaja.Substring(0, 10); else rfebaja = rfebaja.Substring(0, rfebaja.Length);
                            rfebaja_E = rfebaja;

                            rdestino = CATXT.adaptaText(record[30].ToString().Trim(), flag); if (rdestino.Length > 139) rdestino = rdestino.Substring(0, 139);


                            GuardarErrores(conex);
                            return true;
                        }
                    }
                }
            }

          return false;                
        }

        /// <summary>
        /// Checks a row in the "C" menu. It sets rerror for the first failing test among movement
        /// type, repartición, locality and partial, or when CuentaReg1 finds no record, then logs
        /// the row and returns true. It returns false when no message is set.
        /// </summary>
        public bool Controla_Datos(SqlCeConnection conex, IDataRecord record, string flag)
        {
            // Cleared so that a message from an earlier row does not make this row look failed.
            rerror = "";
            //Datos del movimiento
            rtipomovi = CATXT.adaptaText(record[1].ToString().Trim(), flag); if (rtipomovi.Length > 1) rtipomovi = rtipomovi.Substring(0, 1);

            //Datos del Mueble
            string nume_MUEBLE = CATXT.adaptaText(record[2].ToString(), flag);
            rnume_mueb = CATXT.adaptaText(record[2].ToString().TrimEnd(' '), flag);


            if (rnume_mueb.Length > 6) rnume_mueb = rnume_mueb.Substring(0, 6);

            rorga = CATXT.adaptaText(record[11].ToString().Trim(), flag); if (rorga.Length > 2) rorga = rorga.Substring(0, 2);
            rdep = CATXT.adaptaText(record[12].ToString().Trim(), flag); if (rdep.Length > 2) rdep = rdep.Substring(0, 2);
            rrep = CATXT.adaptaText(record[13].ToString().Trim(), flag); if (rrep.Length > 4) rrep = rrep.Substring(0, 4);
            rdpto = CATXT.adaptaText(record[18].ToString().Trim(), flag); if (rdpto.Length > 2) rdpto = rdpto.Substring(0, 2);
            rdis = CATXT.adaptaText(record[19].ToString().Trim(), flag); if (rdis.Length > 2) rdis = rdis.Substring(0, 2);
            rloc = CATXT.adaptaText(record[20].ToString().Trim(), flag); if (rloc.Length > 2) rloc = rloc.Substring(0, 2);
            rinciso = CATXT.adaptaText(record[15].ToString().Trim(), flag); if (rinciso.Length > 1) rinciso = rinciso.Substring(0, 1);
            rparpri = CATXT.adaptaText(record[16].ToString().Trim(), flag); if (rparpri.Length > 1) rparpri = rparpri.Substring(0, 1);
            rparpar = CATXT.adaptaText(record[17].ToString().Trim(), flag); if (rparpar.Length > 1) rparpar = rparpar.Substring(0, 1);

            // Splits the code into its first two characters (rnume) and the rest (rmueb). For
            // example, "123456" gives "12" and "3456", and "7" gives "7" with an empty rmueb.
            int posi = rnume_mueb.Length;
            if (posi > 0)
            {
                int a = 2;
                int b = posi - 2; 
                if (posi < 2)
                {
                    a = posi;
                    rnume = rnume_mueb.Substring(0, posi);
                    rmueb = "";
                }
                else
                {
                    rnume = rnume_mueb.Substring(0, a);
                    rmueb = rnume_mueb.Substring(2, b);
                }
            }
            else
            {
                // This message survives only when every check below passes and CuentaReg1 finds a
                // record, because each failing check assigns rerror outright.
                rerror = "99 - Código Erróneo";
            }
            rcuenta = CATXT.adaptaText(record[3].ToString().Trim(), flag); if (rcuenta.Length > 6) rcuenta = rcuenta.Substring(0, 6);
            rsubcta = CATXT.adaptaText(record[4].ToString().Trim(), flag); if (rsubcta.Length > 6) rsubcta = rsubcta.Substring(0, 6);

            idREPARTICION = MBre.ObtenerIDreparticion(conex, rorga, rdep, rrep);
            idLOCALIDAD = MBlo.ObtenerIDlocalidad(conex, rdpto, rdis, rloc);
            idPARCIAL = MBpa.ObtenerIDparcial(conex, rinciso, rparpri, rparpar);
            idNOMENCLA = MBNo.ObtenerIDnomencla(conex, rcuenta, rsubcta);

            //Fecha Movimiento
            rfemovim = CATXT.adaptaText(record[28].ToString().Trim(), flag); if (rfemovim.Length > 9) rfemovim = rfemovim.Substring(0, 10); else rfemovim = rfemovim.Substring(0, rfemovim.Length);
            rfemovim_E = rfemovim;
            // Convert.ToDateTime throws on an unreadable movement date, and that exception ends
            // the run in cargaMUEB.
            DateTime aux1 = Convert.ToDateTime(rfemovim); string aux2 = aux1.ToString("yyyyMMdd");
            //              21/01/2013
            //              20130121

            if (rtipomovi != "I" && rtipomovi != "A" && rtipomovi != "B")
                rerror = "99 - Movimiento ERRÓNEO ";
            else if (idREPARTICION == 0)
                rerror = "99 - Repartición ERRÓNEA ";
            else if (idLOCALIDAD == 0)
                rerror = "99 - Localidad ERRÓNEA ";
            else if (idPARCIAL == 0)
                rerror = "99 - Presupuesto ERRÓNEO ";
            else  
            {
                    // A zero result means no stored record has these ids, code parts and movement
                    // type. The result also overwrites the shared idMUEBLES field.
                    idMUEBLES = MBL.CuentaReg1(conex, idREPARTICION, idLOCALIDAD, idPARCIAL, idNOMENCLA, rnume,
                            rmueb, rtipomovi);

                if (idMUEBLES == 0)
                {
                    rerror = "99 - No existe / Cambiaron Datos ";
                }
            }

            // A row with any message is logged with all its fields, and they are refilled here so
            // that the logged values belong to this row.
            if (rerror != "") 
            {

                rcopia = CATXT.adaptaText(record[0].ToString().Trim(), flag); if (rcopia.Length > 1) rcopia = rcopia.Substring(0, 1);
                rcuenta = CATXT.adaptaText(record[3].ToString().Trim(), flag); if (rcuenta.Length > 6) rcuenta = rcuenta.Substring(0, 6);
                rsubcta = CATXT.adaptaText(record[4].ToString().Trim(), flag); if (rsubcta.Length > 6) rsubcta = rsubcta.Substring(0, 6);
                rdesigna = CATXT.adaptaText(record[5].ToString().Trim(), flag); if (rdesigna.Length > 49) rdesigna = rdesigna.Substring(0, 49);
                rcompra = CATXT.adaptaText(record[6].ToString().Trim(), flag); if (rcompra.Length > 1) rcompra = rcompra.Substring(0, 1);
                rdetabien = CATXT.adaptaText(record[8].ToString().Trim(), flag); if (rdetabien.Length > 209) rdetabien = rdetabien.Substring(0, 209);
                restado = CATXT.adaptaText(record[9].ToString().Trim(), flag); 

                int.TryParse(CATXT.adaptaText(record[10].ToString(), flag).Trim(), out rcant);

                rdeta = CATXT.adaptaText(record[14].ToString().Trim(), flag); if (rdeta.Length > 49) rdeta = rdeta.Substring(0, 49);
                rubicacion = CATXT.adaptaText(record[21].ToString().Trim(), flag); if (rubicacion.Length > 24) rubicacion = rubicacion.Substring(0, 24);
                rfac_estima = CATXT.adaptaText(record[22].ToString().Trim(), flag);
                
                // Prices are logged as read, without the comma-to-dot change that Corrige_Datos
                // applies.
                rpreuni = record[23].ToString().Trim();
                rdevalua = record[24].ToString().Trim();
                rpretot = record[25].ToString().Trim(); 
                rpreact = record[26].ToString().Trim();

                robserva = CATXT.adaptaText(record[27].ToString().Trim(), flag); if (robserva.Length > 209) robserva = robserva.Substring(0, 209);

                //Fecha Compra
                rfecompra = CATXT.adaptaText(record[7].ToString().Trim(), flag); if (rfecompra.Length > 9) rfecompra = rfecompra.Substring(0, 10); else rfecompra = rfecompra.Substring(0, rfecompra.Length);
                rfecompra_E = rfecompra;

                //Fecha Baja
                rfebaja = CATXT.adaptaText(record[29].ToString().Trim(), flag); if (rfebaja.Length > 9) rfebaja = rfebaja.Substring(0, 10); else rfebaja = rfebaja.Substring(0, rfebaja.Length);
                rfebaja_E = rfebaja;

                rdestino = CATXT.adaptaText(record[30].ToString().Trim(), flag); if (rdestino.Length > 139) rdestino = rdestino.Substring(0, 139);


                GuardarErrores(conex);
                return true;
            }
            else     
                return false;    
        

        }

        /// <summary>
        /// Validates and loads one row: format checks first, then catalogue lookups, then the
        /// insert with duplicate handling. When p_Todo is "S", a bad code is stored as "X", a bad
        /// number as "0" and a bad date as empty text, instead of failing the row. Returns false
        /// only when an exception is caught; every other path returns true, including rows sent to
        /// the error table.
        /// </summary>
        public bool Grabar_Datos(SqlCeConnection conex, IDataRecord record, int idMUEBLES, string flag, SqlCeTransaction tran
            , string p_Todo, string p_Duplicados, string p_desde, string p_hasta)
        {
            try
            {
                rerror = "";
                // Counts every row that reaches this method, valid or not.
                originales++;

                //Verificar que la cantidad sea numérica
                if (int.TryParse(CATXT.adaptaText(record[10].ToString(), flag).Trim(), out rcant))
                { }
                else
                {
                    // TryParse already leaves rcant at 0 when it fails; without p_Todo "S", the
                    // row gets error 10 instead.
                    if (p_Todo == "S") rcant = 0;
                    else rerror = "10-Error En Cantidad";
                }

                rcopia = CATXT.adaptaText(record[0].ToString().Trim(), flag); if (rcopia.Length > 1) rcopia = rcopia.Substring(0, 1);
                
                //Datos del movimiento
                rtipomovi = CATXT.adaptaText(record[1].ToString().Trim(), flag); if (rtipomovi.Length > 1) rtipomovi = rtipomovi.Substring(0, 1);
                //* verificar'
                if (rtipomovi != "I" && rtipomovi != "A" && rtipomovi != "B")
                {
                    // Like every check in this method, the fallback assigns rerror outright, so
                    // when several checks fail only the last message is kept.
                    if (p_Todo == "S") rtipomovi = "X";
                    else
                    { rerror = "0-Tipo de Movimiento Erróneo"; }
                }

                //Datos del Mueble
                string b = record[2].ToString();
                string nume_MUEBLE = CATXT.adaptaText(record[2].ToString(), flag);
                // Trailing spaces are removed after adaptaText. The code is then cut to six
                // characters and split into rnume and rmueb the same way Controla_Datos splits it.
                rnume_mueb = nume_MUEBLE.TrimEnd(' '); 


                if (rnume_mueb.Length > 6) rnume_mueb = rnume_mueb.Substring(0, 6);

                int posi = rnume_mueb.Length;
                if (posi > 0)
                {
                    int mue1 = 2;
                    int mue2 = posi - 2;
                    if (posi < 2)
                    {
                        mue1 = posi;
                        rnume = rnume_mueb.Substring(0, posi);
                        rmueb = "";
                    }
                    else
                    { 
                        rnume = rnume_mueb.Substring(0, mue1);
                        rmueb =  rnume_mueb.Substring(2,mue2);
                    }
                }
                else
                {
                    // An empty code is an error even when p_Todo is "S".
                    rerror = "9-Registro Sin Codificar";
                }

                rcuenta = CATXT.adaptaText(record[3].ToString().Trim(), flag); if (rcuenta.Length > 6) rcuenta = rcuenta.Substring(0, 6);
                rsubcta = CATXT.adaptaText(record[4].ToString().Trim(), flag); if (rsubcta.Length > 6) rsubcta = rsubcta.Substring(0, 6);
                rdesigna = CATXT.adaptaText(record[5].ToString().Trim(), flag); if (rdesigna.Length > 49) rdesigna = rdesigna.Substring(0, 49);
                rcompra = CATXT.adaptaText(record[6].ToString().Trim(), flag); if (rcompra.Length > 1) rcompra = rcompra.Substring(0, 1);
                // * verificar
                if (rcompra != "C" && rcompra != "T" && rcompra != "D" && rcompra != "P" && rcompra != "A")
                {
                    // Only C, T, D, P and A pass; anything else becomes X or error 15.
                    if (p_Todo == "S") rcompra = "X";
                    else
                    { rerror = "15-Código de Compra Erróneo"; }
                }

                rdetabien = CATXT.adaptaText(record[8].ToString().Trim(), flag); if (rdetabien.Length > 209) rdetabien = rdetabien.Substring(0, 209);
                // Estado is cut to two characters so that MB can pass; the accepted values are B,
                // MB, R and M.
                restado = CATXT.adaptaText(record[9].ToString().Trim(), flag); if (restado.Length > 2) restado = restado.Substring(0, 2);
                // * verificar
                if (restado != "B" && restado != "MB" && restado != "R" && restado != "M")
                {
                    if (p_Todo == "S") restado = "X";
                    else
                    { rerror = "16-Código de Estado Erróneo"; }
                }

                rorga = CATXT.adaptaText(record[11].ToString().Trim(), flag); if (rorga.Length > 2) rorga = rorga.Substring(0, 2);
                rdep = CATXT.adaptaText(record[12].ToString().Trim(), flag); if (rdep.Length > 2) rdep = rdep.Substring(0, 2);
                rrep = CATXT.adaptaText(record[13].ToString().Trim(), flag); if (rrep.Length > 4) rrep = rrep.Substring(0, 4);
                rdeta = CATXT.adaptaText(record[14].ToString().Trim(), flag); if (rdeta.Length > 49) rdeta = rdeta.Substring(0, 49);
                rinciso = CATXT.adaptaText(record[15].ToString().Trim(), flag); if (rinciso.Length > 1) rinciso = rinciso.Substring(0, 1);
                rparpri = CATXT.adaptaText(record[16].ToString().Trim(), flag); if (rparpri.Length > 1) rparpri = rparpri.Substring(0, 1);
                rparpar = CATXT.adaptaText(record[17].ToString().Trim(), flag); if (rparpar.Length > 1) rparpar = rparpar.Substring(0, 1);
                rdpto = CATXT.adaptaText(record[18].ToString().Trim(), flag); if (rdpto.Length > 2) rdpto = rdpto.Substring(0, 2);
                rdis = CATXT.adaptaText(record[19].ToString().Trim(), flag); if (rdis.Length > 2) rdis = rdis.Substring(0, 2);
                rloc = CATXT.adaptaText(record[20].ToString().Trim(), flag); if (rloc.Length > 2) rloc = rloc.Substring(0, 2);
                rubicacion = CATXT.adaptaText(record[21].ToString().Trim(), flag); if (rubicacion.Length > 24) rubicacion = rubicacion.Substring(0, 24);
                rfac_estima = CATXT.adaptaText(record[22].ToString().Trim(), flag); if (rfac_estima.Length > 1) rfac_estima = rfac_estima.Substring(0, 1);
                // * verificar
                if (rfac_estima != "F" && rfac_estima != "E")
                {
                    // Only F and E pass; anything else becomes X or error 17.
                    if (p_Todo == "S") rfac_estima = "X";
                    else
                    { rerror = "17-Código de Facturado Erróneo"; }
                }


                // "N" keeps the price text as read; any other flag turns dots into decimal commas
                // before parsing.
                if (flag == "N")
                {
                    rpreuni = record[23].ToString().Trim();
                    rdevalua = record[24].ToString().Trim();
                    rpretot = record[25].ToString().Trim();
                    rpreact = record[26].ToString().Trim();
                }
                else
                {
                    rpreuni = record[23].ToString().Trim().Replace(".", ",");
                    rdevalua = record[24].ToString().Trim().Replace(".", ",");
                    rpretot = record[25].ToString().Trim().Replace(".", ",");
                    rpreact = record[26].ToString().Trim().Replace(".", ",");
                }

                // Each of the four prices must parse as a decimal. A failure becomes "0" when
                // p_Todo is "S", otherwise it sets one of errors 11 to 14.
                decimal aux;
                // * Verificar formato decimal
                if (decimal.TryParse(rpreuni, out aux))
                {
                }
                else
                {
                    if (p_Todo == "S") rpreuni = "0";
                    else rerror = "11-Error En Precio Unitario";
                }

                if (decimal.TryParse(rdevalua, out aux))
                {
                }
                else
                {
                    if (p_Todo == "S") rdevalua = "0";
                    else rerror = "12-Error En Porcentaje de devaluación";
                }

                if (decimal.TryParse(rpretot, out aux))
                {
                }
                else
                {
                    if (p_Todo == "S") rpretot = "0";
                    else rerror = "13-Error En Precio Total";
                }
                if (decimal.TryParse(rpreact, out aux))
                {


                    decimal prAct;
                    decimal prUni;

                    prAct = 0;
                    prUni = 0;
                    decimal nuevo2;
                    nuevo2 = 0;
                    decimal.TryParse(rpreact, out prAct);
                    decimal.TryParse(rpreuni, out prUni);
                    // A zero quantity is raised to 1 here, and that 1 is also the quantity that
                    // gets inserted.
                    if (rcant == 0) rcant = 1;

                    // When unit price times quantity differs from the current price, the unit
                    // price is recomputed from the current price. For example, preact 300, cant 4
                    // and preuni 70 give 280, so preuni becomes 75; preact 100 and cant 3 give
                    // 33.33.
                    if (prUni * rcant != prAct)
                    {
                        nuevo2 = Decimal.Round(prAct / rcant, 2);
                        rpreuni = nuevo2.ToString();
                    }

                }
                else
                {
                    if (p_Todo == "S") rpreact = "0";
                    else rerror = "14-Error En Precio Actual";
                }

                robserva = CATXT.adaptaText(record[27].ToString().Trim(), flag); if (robserva.Length > 209) robserva = robserva.Substring(0, 209);

                //Fecha Compra
                rfecompra = CATXT.adaptaText(record[7].ToString().Trim(), flag); if (rfecompra.Length > 9) rfecompra = rfecompra.Substring(0, 10); else rfecompra = rfecompra.Substring(0, rfecompra.Length);
                rfecompra_E = rfecompra;

                //Fecha Movimiento
                //              21/01/2013
                //              20130121
                rfemovim = CATXT.adaptaText(record[28].ToString().Trim(), flag); if (rfemovim.Length > 9) rfemovim = rfemovim.Substring(0, 10); else rfemovim = rfemovim.Substring(0, rfemovim.Length);
                rfemovim_E = rfemovim;

                //Fecha Baja
                rfebaja = CATXT.adaptaText(record[29].ToString().Trim(), flag); if (rfebaja.Length > 9) rfebaja = rfebaja.Substring(0, 10); else rfebaja = rfebaja.Substring(0, rfebaja.Length);
                rfebaja_E = rfebaja;

                rdestino = CATXT.adaptaText(record[30].ToString().Trim(), flag); if (rdestino.Length > 139) rdestino = rdestino.Substring(0, 139);


                // Format errors found so far are logged at this point, so a row that already has
                // one is never reported for its dates.
                if (rerror != "")
                {
                    GuardarErrores(conex);
                    return true;
                }
                
                // A date needs at least 10 characters in day/month/year layout; characters 6 to 9
                // are read as the year.
                if (rfecompra.Length < 10)
                {
                    if (p_Todo == "S") rfecompra = "";
                    else rerror = "5-Fecha de compra incorrecta(" + rfecompra + ")";
                }
                else 
                {
                    // Convert.ToInt32 throws on non-digits, and the catch at the end of this
                    // method sends that to the event log.
                    int x2 = Convert.ToInt32(rfecompra.Substring(6, 4));
                    if (x2 < 1900)
                    {
                        // With p_Todo "S", a year before 1900 keeps the date in its read order
                        // instead of reordering it.
                        if (p_Todo == "S") rfecompra = rfecompra.ToString().Trim();
                        else rerror = "5-Fecha de compra incorrecta(" + rfecompra + ")";
                    }
                    else
                    {
                        // Reorders day/month/year into year/month/day; for example, "05/03/2014"
                        // becomes "2014/03/05".
                        rfecompra = rfecompra.Substring(6, 4) + "/" + rfecompra.Substring(3, 2) + "/" + rfecompra.Substring(0, 2);
                    }
                }


                if (rfemovim.Length < 10)
                {
                    if (p_Todo == "S") rfemovim="";
                    else rerror = "6-Fecha de movimiento incorrecta(" + rfemovim + ")";
                }
                else
                {
                    int x2 = Convert.ToInt32(rfemovim.Substring(6, 4));
                    if (x2 < 1900)
                    {
                        if (p_Todo == "S") rfemovim = rfemovim.ToString().Trim();
                        else rerror = "6-Fecha de movimiento incorrecta(" + rfemovim + ")";
                    }
                    else
                    {
                        rfemovim = rfemovim.Substring(6, 4) + "/" + rfemovim.Substring(3, 2) + "/" + rfemovim.Substring(0, 2);
                    }
                }
                
                // The baja date is required only for movement B; for other movements a short or
                // unreadable date is left as read.
                if (rfebaja.Length < 10 && rtipomovi == "B")
                {
                    if (p_Todo == "S") rfebaja="";
                    else rerror = "7-Fecha de baja incorrecta(" + rfebaja + ")";
                }
                else 
                {
                    DateTime bb;
                    // DateTime.TryParse follows the current culture. On success, the year is read
                    // from the same character positions as for the other dates.
                    if (DateTime.TryParse(rfebaja, out bb))
                    {
                        int x2 = Convert.ToInt32(rfebaja.Substring(6, 4));
                        if (x2 < 1900 && rtipomovi == "B")
                        {
                            if (p_Todo == "S") rfebaja = rfebaja.ToString().Trim();
                            else rerror = "7-Fecha de baja incorrecta(" + rfebaja + ")";
                        }
                        else 
                        {
                            rfebaja = rfebaja.Substring(6, 4) + "/" + rfebaja.Substring(3, 2) + "/" + rfebaja.Substring(0, 2);
                        }
                    }
                    else 
                    {
                        if (rtipomovi == "B"){ 
                            if (p_Todo == "S") rfebaja = "";
                            else rerror = "7-Fecha de baja incorrecta(" + rfebaja + ")";
                        }
                    }
                }


                // Date errors are logged here, before any catalogue lookup runs.
                if (rerror != "")
                {
                    GuardarErrores(conex);
                    return true;
                }

                // The lookups run in this order, and the first one that returns zero logs the row
                // with code 1 to 4 and ends the method.
                idNOMENCLA = MBNo.ObtenerIDnomencla(conex, rcuenta, rsubcta);
                if (idNOMENCLA == 0) {
                    rerror = "1-No Existe en NOMENCLADOR";
                    GuardarErrores(conex);
                    return true;
                }
                
                idREPARTICION = MBre.ObtenerIDreparticion(conex, rorga, rdep, rrep);
                if (idREPARTICION == 0)
                {
                    rerror = "2-No Existe en REPARTICION";
                    GuardarErrores(conex);
                    return true;
                }
                
                idLOCALIDAD = MBlo.ObtenerIDlocalidad(conex, rdpto, rdis, rloc);
                if (idLOCALIDAD == 0)
                {
                    rerror = "3-No Existe en LOCALIDAD";
                    GuardarErrores(conex);
                    return true;
                }

                idPARCIAL = MBpa.ObtenerIDparcial(conex, rinciso, rparpri, rparpar);
                if (idPARCIAL == 0)
                {
                    rerror = "4-No Existe en PARCIAL";
                    GuardarErrores(conex);
                    return true;
                }  
                
                // "I" means the row was inserted and "U" that the record already exists. Any other
                // returned text is treated as a failure message and sent to the event log.
                string imp = MBL.InsertaCargaMue(conex, idMUEBLES, idPARCIAL, idREPARTICION,
                    idLOCALIDAD, idNOMENCLA, rnume,
                    rmueb, rtipomovi, rcompra,
                    rdetabien, restado, rcant, rfac_estima, rpreuni, rpreact,
                    robserva, rfebaja, rfemovim, rfecompra, rdestino, Fe_Falta,rusuario, tran);

              
                
                if (imp == "U")
                {
                    // When p_Duplicados is "N", the duplicate is logged as error 8; otherwise the
                    // stored record is overwritten with this row and counted in regrabados.
                    if (p_Duplicados == "N")
                    {
                        rerror = "8-Registro Duplicado";
                        GuardarErrores(conex);
                    }
                    else
                    {
                        MBL.ActualizaCargaMue(conex, idMUEBLES, idPARCIAL, idREPARTICION,
                    idLOCALIDAD, idNOMENCLA, rnume,
                    rmueb, rtipomovi, rcompra,
                    rdetabien, restado, rcant, rfac_estima, rpreuni, rpreact,
                    robserva, rfebaja, rfemovim, rfecompra, rdestino, Fe_Falta, rusuario, tran);
                        regrabados++;
                    }
                }
                else if (imp == "I")
                {
                    insertados++;
                }
                else
                {
                    errores++;
                    grabarEvento(imp);
                }
                return true;
            }
            catch (System.Exception er)
            {
                // Any exception here, such as a non-numeric year, is logged as an event and the
                // row is skipped, so the run continues with the next row.
                grabarEvento(er.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes one event log entry with fixed type, table, catalogue, code and state texts. The
        /// description adds the current rnume, rmueb and org/dep/rep values to the message so the
        /// skipped row can be identified. It also increments errores.
        /// </summary>
        private void grabarEvento(string mensage)
        {
            string p_tipoEvento = "Error";
            string p_tabla = "Muebles";
            string p_CatalogoEvento = "Envios";
            string p_codigoEvento = "Cargar Datos";
            string p_descripcion = mensage + " Registro IGNORADO -    Nume= " + rnume + "  - Mue= " + rmueb + "  Org: " + rorga + "   Dep: " + rdep + "   Rep: " + rrep;
            DateTime? p_fechaEvento = DateTime.Now;
            DateTime? p_FechaAlta = DateTime.Now;
            string p_estado = "Err";
            string p_usrMaq = "";
            decimal p_Monto = 0;
            int p_cantidad = 0;
            int p_nroComprobante = 0;
            int p_idUsuario = 0;
            char p_signo = ' ';
            char p_antiguo = ' ';
            char p_eliminado = ' ';
            string p_jurisdiccion = "";
            string p_expediente = "";
            string p_auxiliar = "";
            decimal p_cantaux = 0;
            decimal p_cantaux1 = 0;
            decimal p_cantaux2 = 0;


            errores++;
            InserLog.InsertarLogEvento(p_tipoEvento, p_tabla, p_CatalogoEvento, p_codigoEvento, p_descripcion, p_fechaEvento, p_FechaAlta, p_estado, p_usrMaq,
                                                                                p_Monto, p_cantidad, p_nroComprobante, p_idUsuario, p_signo,
                                                                                p_antiguo, p_eliminado, p_jurisdiccion, p_expediente, p_auxiliar,
                                                                                p_cantaux, p_cantaux1, p_cantaux2);
        }

        /// <summary>
        /// Counts the row in erroneos and writes one error-table row from the current field values,
        /// the unformatted _E dates, rerror and idERROR; the returned number is not used.
        /// </summary>
        private void GuardarErrores(SqlCeConnection conex) 
        {
            erroneos++;

            // Error_MUE
            int loguear = ERRMU.InsertarErrores(conex, rcopia, rtipomovi, rnume_mueb, rcuenta,
                rsubcta, rdesigna, rcompra,
                rfecompra_E, rdetabien, restado, rcant,
                rorga, rdep, rrep, rdeta, rinciso, rparpri, rparpar,
                rdpto, rdis, rloc, rubicacion, rfac_estima,
                rpreuni, rdevalua, rpretot, rpreact, robserva,
                rfemovim_E, rfebaja_E, rdestino, rerror, idERROR, tran);

        }
    }   
}
