using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using WFInventario.Enti_Vehiculos;
using WFInventario.Logica;


namespace WFInventario
{
    /// <summary>
    /// Loads a received vehicle shipment, sismue\autos.dbf (autocopi.dbf unpacked from
    /// envioaut.arj, with the columns ClEnviaVehiculos writes), into the local database:
    /// cargaAUTO into AUTOS, with the rows whose codes are not in the catalogues into ERRORAUT;
    /// cargaAUTO_TRAB into TRABAUT, the working copy that FrmListManteVehic compares with AUTOS.
    /// Its model is ClCargaMueb: per-record values live in instance fields, and GuardarErrores and
    /// grabarEvento write whatever those fields hold when they are called.
    /// </summary>
    public class ClCargaAuto
    {
        //Conexiones
        SqlCeConnection conex = null;
        OleDbConnection conDBF = null;
        OleDbCommand custCMD = null;
        OleDbDataReader custReader = null;
        IDataRecord record = null;

        //Clases
        ClAdaptaTXT CATXT = new ClAdaptaTXT();

        //variables
        int originales = 0;
        int insertados = 0;
        int existentes = 0;
        int regrabados = 0;
        int erroneos = 0;
        int errores = 0;
        string rerror = "";
        int idERROR = 0;
        int idAUTOS = 0;
        string p_Duplicados = "N";

        //variables
        int idREPAPOSE = 0;
        int idREPATITU = 0;
        int idLOCALIDAD = 0;
        int idMARCA = 0;
        string rnromov = "";
        string rnume = "";
        string rauto = "";
        string rtipomovi = "";
        string rorg1 = "";
        string rdep1 = "";
        string rrep1 = "";
        string rreparti1 = "";
        string rdpto = "";
        string rdis = "";
        string rloc = "";
        string rubicacion = "";
        string rmod = "";
        string rcodmarca = "";
        string rmarca = "";
        string rgrumarca = "";
        string rcoduso = "";
        string rdeta_uso = "";
        string rnro_int = "";
        string rlet = "";
        string rnumero = "";
        string rpat_nueva = "";
        string rnro_motor = "";
        string rnro_chasis = "";
        string rorg2 = "";
        string rdep2 = "";
        string rrep2 = "";
        string rreparti2 = "";
        string rtitular = "";
        string rfac_estima = "";
        string rpreuni = "";
        string rdevalua = "";
        string rpreact = "";
        string robserva = "";
        string rfemovim = "";
        string rbaja = "";
        string rfebaja = "";
        string rdestino = "";
        string rusuario = "";

        AutosBL ABL = new AutosBL();
        ErrorVehiculosBL ERRAU = new ErrorVehiculosBL();
        ReparticionBL MBre = new ReparticionBL();
        LocalidadBL MBlo = new LocalidadBL();
        MarcasBL MBma = new MarcasBL();
        UsosBL MBus = new UsosBL();
        MDB_InventarioBL InserLog = new MDB_InventarioBL();

        // Column order fixes the record[...] indexes used in LeerRegistro, from 0 = nromov through
        // 35 = destino: the columns of autocopi in the order of the INSERT of ClEnviaVehiculos.
        const string strSQLSelect = "select nromov,tipomovi,org1,dep1,rep1,reparti1,dpto,dis,loc,ubicacion," +
                                    "mod,codmarca,marca,grumarca,coduso,deta_uso,nro_int,let,numero,pat_nueva," +
                                    "nro_motor,nro_chasis,org2,dep2,rep2,reparti2,titular,fac_estima,preuni,devalua," +
                                    "preact,observa,femovim,baja,febaja,destino from autos";


        /// <summary>
        /// Loads autos.dbf of folder_DBF into AUTOS and returns "originales,existentes,errores,
        /// regrabados": the rows read, the rows already in AUTOS (same repartición poseedora, nume
        /// and auto), the rows not loaded (written to ERRORAUT, or refused by the database and
        /// logged in EVENTOS) and the existing rows rewritten. p_Duplicados "S" rewrites the
        /// existing vehicles with the shipment's data; "N" leaves them as they are and writes them
        /// to ERRORAUT as "8-Registro Duplicado", as ClCargaMueb does.
        /// total is the AUTOS + ERRORAUT count the form showed before the load
        /// (FrmEnvioVehiculos:155); the rows to read are counted in autos.dbf itself.
        /// Errors that stop the whole load (the table cannot be opened or read) are thrown to the
        /// caller, whose catch shows and logs them.
        /// </summary>
        public string cargaAUTO(SqlCeConnection conexion, string folder_DBF, int total, string dupl)
        {
            this.conex = conexion;
            this.p_Duplicados = dupl;
            originales = 0; insertados = 0; existentes = 0; regrabados = 0; erroneos = 0; errores = 0;

            // Both ids are seeded from the current maximum, so new vehicles and error rows
            // continue numbering after the rows already stored.
            idAUTOS = ABL.MaximoID(conex);
            idERROR = ERRAU.MaximoID(conex);
            rusuario = ConfigurationManager.AppSettings.Get("Usuario") ?? "";
            if (rusuario.Length > 15) rusuario = rusuario.Substring(0, 15);

            Recorrer(folder_DBF, "A");

            return originales.ToString() + "," + existentes.ToString() + "," + (erroneos + errores).ToString() + "," +
                regrabados.ToString();
        }

        /// <summary>
        /// Loads autos.dbf of folder_DBF into TRABAUT, emptied first, as it comes: no catalogue is
        /// looked up, because FrmListManteVehic compares it with AUTOS by the codes
        /// (nume, auto, org1, dep1, rep1). Returns "originales,grabados".
        /// </summary>
        public string cargaAUTO_TRAB(SqlCeConnection conexion, string folder_DBF)
        {
            this.conex = conexion;
            originales = 0; insertados = 0; errores = 0;
            rusuario = ConfigurationManager.AppSettings.Get("Usuario") ?? "";

            // TRABAUT holds one shipment only: it is dropped and created again (the caller,
            // ClEnvioVehiculos.CargaDatosEnvio_Solo, already empties it before the file is chosen).
            ABL.LimpiarTRABAUT(conex);
            idERROR = 0;

            Recorrer(folder_DBF, "T");

            return originales.ToString() + "," + insertados.ToString();
        }

        /// <summary>
        /// Reads autos.dbf in windows of 1000 physical record numbers and hands every row to
        /// Grabar_Datos (p_Menu "A") or Grabar_Trabajo (p_Menu "T").
        /// </summary>
        private void Recorrer(string folder_DBF, string p_Menu)
        {
            try
            {
                // Open connection to the database
                conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF.Open();

                custCMD = new OleDbCommand("select count(*) from autos", conDBF);
                custCMD.Connection = conDBF;
                int b = Convert.ToInt32(custCMD.ExecuteScalar());

                // Example: with 2500 records the windows are 1-1000, 1001-2000 and 2001-2500.
                int desde = 1; int hasta = 1000;
                if (hasta > b)
                    hasta = b;

                while (b > 0)
                {
                    custCMD = new OleDbCommand(strSQLSelect + " where between(recno()," + desde + "," + hasta + ")", conDBF);
                    custCMD.Connection = conDBF;
                    custReader = custCMD.ExecuteReader();

                    while (custReader.Read())
                    {
                        record = (IDataRecord)custReader;
                        originales++;

                        // A row that fails is logged in EVENTOS and the load goes on with the next.
                        try
                        {
                            LeerRegistro();
                            if (p_Menu == "T")
                                Grabar_Trabajo();
                            else
                                Grabar_Datos();
                        }
                        catch (System.Exception er)
                        {
                            grabarEvento(er.Message);
                        }
                    }
                    custReader.Close();

                    if (hasta >= b)
                        break;

                    desde = desde + 1000; hasta = hasta + 1000; if (hasta > b) hasta = b;
                }
            }
            finally
            {
                if (conDBF != null)
                {
                    conDBF.Close();
                    conDBF.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies the current record into the instance fields, as text. Character fields are
        /// trimmed, passed through ClAdaptaTXT and cut to the width of AUTOS/ERRORAUT; numbers keep
        /// the text of the decimal the provider gives; dates are "dd/MM/yyyy", a blank date being
        /// "30/12/1899" as the provider gives it.
        /// </summary>
        private void LeerRegistro()
        {
            rerror = "";
            idREPAPOSE = 0; idREPATITU = 0; idLOCALIDAD = 0; idMARCA = 0;

            // nromov is nume + auto (ClEnviaVehiculos: m.nume + m.auto). Example: "011234" gives
            // rnume "01" and rauto "1234", while "7" gives "7" and "".
            rnromov = Texto(0, 6);
            if (rnromov.Length < 2)
            {
                rnume = rnromov;
                rauto = "";
            }
            else
            {
                rnume = rnromov.Substring(0, 2);
                rauto = rnromov.Substring(2, rnromov.Length - 2).Trim();
            }

            rtipomovi = Texto(1, 1).ToUpper();
            rorg1 = Numero(2);
            rdep1 = Numero(3);
            rrep1 = Numero(4);
            rreparti1 = Texto(5, 50);
            rdpto = Numero(6);
            rdis = Numero(7);
            rloc = Numero(8);
            rubicacion = Texto(9, 25);
            rmod = Numero(10);
            rcodmarca = Texto(11, 5);
            rmarca = Texto(12, 30);
            rgrumarca = Texto(13, 4);
            rcoduso = Numero(14);
            rdeta_uso = Texto(15, 30);
            rnro_int = Texto(16, 9);
            rlet = Texto(17, 2);
            rnumero = Numero(18);
            rpat_nueva = Texto(19, 12);
            rnro_motor = Texto(20, 25);
            rnro_chasis = Texto(21, 20);
            rorg2 = Numero(22);
            rdep2 = Numero(23);
            rrep2 = Numero(24);
            rreparti2 = Texto(25, 50);
            rtitular = Texto(26, 1).ToUpper();
            rfac_estima = Texto(27, 1).ToUpper();
            rpreuni = Numero(28);
            rdevalua = Numero(29);
            rpreact = Numero(30);
            robserva = Texto(31, 4000);
            rfemovim = Fecha(32);
            rbaja = Texto(33, 1);
            rfebaja = Fecha(34);
            rdestino = Texto(35, 1000);
        }

        /// <summary>
        /// Validates and writes the current record to AUTOS. The codes are looked up in this fixed
        /// order, and the first that finds nothing sends the record to ERRORAUT with its number.
        /// </summary>
        private void Grabar_Datos()
        {
            if (rnromov == "")
            {
                rerror = "9-Registro Sin Codificar";
                GuardarErrores();
                return;
            }
            if (rtipomovi != "I" && rtipomovi != "A" && rtipomovi != "B")
            {
                rerror = "0-Tipo de Movimiento Erróneo";
                GuardarErrores();
                return;
            }
            // AUTOS.FEMOVIM is NOT NULL, and the shipment has no alta date: fealta is taken from it.
            if (FechaBlanca(rfemovim))
            {
                rerror = "6-Fecha de movimiento incorrecta(" + rfemovim + ")";
                GuardarErrores();
                return;
            }

            idREPAPOSE = MBre.ObtenerIDreparticion(conex, rorg1, rdep1, rrep1);
            if (idREPAPOSE == 0)
            {
                rerror = "2-No Existe en REPARTICION (Poseedor)";
                GuardarErrores();
                return;
            }

            idLOCALIDAD = MBlo.ObtenerIDlocalidad(conex, rdpto, rdis, rloc);
            if (idLOCALIDAD == 0)
            {
                rerror = "3-No Existe en LOCALIDAD";
                GuardarErrores();
                return;
            }

            List<Marcas> marcas = MBma.GetGridMarcas(conex, "cod = '" + rcodmarca.Replace("'", "''") + "'");
            if (marcas.Count > 0)
                idMARCA = marcas[0].idMarca;
            if (idMARCA == 0)
            {
                rerror = "4-No Existe en MARCAS";
                GuardarErrores();
                return;
            }

            if (MBus.ObtenerUno(conex, rcoduso).Rows.Count == 0)
            {
                rerror = "5-No Existe en USOS";
                GuardarErrores();
                return;
            }

            idREPATITU = MBre.ObtenerIDreparticion(conex, rorg2, rdep2, rrep2);
            if (idREPATITU == 0)
            {
                rerror = "7-No Existe en REPARTICION (Titular)";
                GuardarErrores();
                return;
            }

            idAUTOS++;
            int pmod = (int)Convert.ToDecimal(rmod);
            int pcoduso = (int)Convert.ToDecimal(rcoduso);
            int pnumero = (int)Convert.ToDecimal(rnumero);
            decimal ppreuni = Convert.ToDecimal(rpreuni);
            string pfebaja = FechaBlanca(rfebaja) ? "01/01/1904" : rfebaja;

            // ActualizaCargaAut is the load's INSERT: "I" inserted, "U" when the unique index
            // (idREPAPOSE, NUME, AUTO) already holds the vehicle; any other text is the failure.
            string imp = ABL.ActualizaCargaAut(conex, idAUTOS, idREPAPOSE, idLOCALIDAD, idMARCA, idREPATITU,
                pcoduso, rnume, rauto, rtipomovi, rfemovim, pmod, rnro_int, rlet, pnumero, rpat_nueva,
                rnro_motor, rnro_chasis, rtitular, rfac_estima, ppreuni, robserva, rfemovim, pfebaja,
                rdestino, rusuario);

            if (imp == "I")
            {
                insertados++;
            }
            else if (imp == "U")
            {
                // The reserved id was not used; it is given back for the next vehicle.
                idAUTOS--;
                existentes++;
                if (p_Duplicados == "S")
                {
                    // UpdateVehiculo finds the vehicle by idREPAPOSE, nume and auto and answers "U"
                    // when it rewrote one row.
                    string upd = ABL.UpdateVehiculo(conex, 0, idREPAPOSE, idLOCALIDAD, idMARCA, idREPATITU,
                        pcoduso, rnume, rauto, rtipomovi, rfemovim, pmod, rnro_int, rlet, pnumero, rpat_nueva,
                        rnro_motor, rnro_chasis, rtitular, rfac_estima, ppreuni, robserva, rfemovim, pfebaja,
                        rdestino, rusuario);
                    if (upd == "U")
                        regrabados++;
                    else
                        grabarEvento(upd);
                }
                else
                {
                    rerror = "8-Registro Duplicado";
                    GuardarErrores();
                }
            }
            else
            {
                idAUTOS--;
                grabarEvento(imp);
            }
        }

        /// <summary>
        /// Writes the current record to TRABAUT as it comes, numbered from 1.
        /// </summary>
        private void Grabar_Trabajo()
        {
            idERROR++;
            int grabo = ERRAU.InsertarTRABAUT(conex, rnume, rauto, rtipomovi,
                rorg1, rdep1, rrep1, rreparti1,
                rdpto, rdis, rloc, rubicacion, rmod,
                rcodmarca, rmarca, rgrumarca, rcoduso, rdeta_uso,
                rnro_int, rlet, rnumero, rpat_nueva,
                rnro_motor, rnro_chasis, rorg2, rdep2, rrep2, rreparti2,
                rtitular, rfac_estima,
                rpreuni, rdevalua, rpreact, robserva, rfemovim,
                rbaja, rfebaja, rdestino, rusuario, "", idERROR);
            if (grabo == 1)
                insertados++;
            else
                errores++;
        }

        /// <summary>
        /// Writes the current field values to ERRORAUT with rerror as the reason, and adds to
        /// erroneos. Dates go as read, so a blank one is stored as 30/12/1899, which
        /// ClEnvioVehiculos.GeneraEvehiculosTXT writes back as blank.
        /// </summary>
        private void GuardarErrores()
        {
            erroneos++;
            idERROR++;

            ERRAU.InsertarErrores(conex, rnromov, rtipomovi,
                rorg1, rdep1, rrep1, rreparti1,
                rdpto, rdis, rloc, rubicacion, rmod,
                rcodmarca, rmarca, rgrumarca, rcoduso, rdeta_uso,
                rnro_int, rlet, rnumero, rpat_nueva,
                rnro_motor, rnro_chasis, rorg2, rdep2, rrep2, rreparti2,
                rtitular, rfac_estima,
                rpreuni, rdevalua, rpreact, robserva, rfemovim,
                rbaja, rfebaja, rdestino, rusuario, rerror, idERROR);
        }

        /// <summary>
        /// Writes one failure to the event log, identifying the record by its code and
        /// repartición, and adds to errores.
        /// </summary>
        private void grabarEvento(string mensage)
        {
            string p_tipoEvento = "Error";
            string p_tabla = "Vehículos";
            string p_CatalogoEvento = "Envios";
            string p_codigoEvento = "Cargar Datos";
            string p_descripcion = mensage + " Registro IGNORADO -    Nume= " + rnume + "  - Auto= " + rauto + "  Org: " + rorg1 + "   Dep: " + rdep1 + "   Rep: " + rrep1;
            if (p_descripcion.Length > 500) p_descripcion = p_descripcion.Substring(0, 500);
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

        /// <summary>A character or memo field, trimmed, adapted and cut to largo.</summary>
        private string Texto(int i, int largo)
        {
            string valor = CATXT.adaptaText(record[i].ToString().Trim(), "N");
            if (valor.Length > largo) valor = valor.Substring(0, largo);
            return valor;
        }

        /// <summary>A numeric field as the text of its decimal (current culture); blank is "0".</summary>
        private string Numero(int i)
        {
            decimal valor = 0;
            decimal.TryParse(record[i].ToString().Trim(), out valor);
            return valor.ToString();
        }

        /// <summary>A date field as "dd/MM/yyyy". Example: 21/01/2013 12:00:00 a.m. gives
        /// "21/01/2013"; a blank date gives "30/12/1899".</summary>
        private string Fecha(int i)
        {
            object valor = record[i];
            if (valor is DateTime)
                return ((DateTime)valor).ToString("dd/MM/yyyy");
            string texto = valor.ToString().Trim();
            if (texto.Length > 9) texto = texto.Substring(0, 10);
            return texto;
        }

        /// <summary>
        /// True for a date with no value: blank ("30/12/1899" from the provider), unreadable, or
        /// the 01/01/1900 that ClEnviaVehiculos writes for a missing date.
        /// </summary>
        private bool FechaBlanca(string fecha)
        {
            DateTime aux;
            if (!DateTime.TryParse(fecha, out aux)) return true;
            return fecha == "30/12/1899" || fecha == "01/01/1900";
        }
    }
}
