/*
 * Creates and uses two SQL Server Compact database files in the application's base directory:
 * MasterDB.sdf, which holds backup records, users and an event log, and SISMUE.sdf, which holds
 * the inventory tables. The constructor builds both connection strings once. Every method except
 * LimpiarEvento opens its own short-lived connection from one of those strings; LimpiarEvento runs
 * on a connection the caller passes in. CreaMasterDB must have built MasterDB.sdf before
 * InsertaRespaldo, InsertarLogEvento, MaximoID_Resp or ObtenerUltimoRespaldo can find their
 * tables. The last two read the RESPALDOS rows that InsertaRespaldo writes.
 */
namespace WFInventario.Logica
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;

    /// <summary>
    /// No connection stays open between calls, so an instance carries only the two connection
    /// strings and the base directory path. Each method opens and disposes whatever it needs.
    /// </summary>
    public class MDB_InventarioBL
    {
        /// <summary>
        /// Connection string for MasterDB.sdf, used by CreaMasterDB, InsertaRespaldo,
        /// InsertarLogEvento, MaximoID_Resp and ObtenerUltimoRespaldo.
        /// </summary>
        private string connectMasterDB;
        /// <summary>
        /// Connection string for SISMUE.sdf; in this class only CreaSismueDB reads it.
        /// </summary>
        private string connectSismue;
        private string path = AppDomain.CurrentDomain.BaseDirectory;

        public MDB_InventarioBL()
        {
            // The file name is appended straight onto the base directory, so the database files
            // always sit next to the application. Max Database Size is in megabytes, and 4091 is
            // the highest value SQL Server Compact accepts, which lets each file grow to about 4
            // GB instead of the smaller default limit.
            this.connectMasterDB = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "MasterDB.sdf;Max Database Size=4091";
            this.connectSismue = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "SISMUE.sdf;Max Database Size=4091";
        }

        /// <summary>
        /// SqlCeEngine.CreateDatabase throws when MasterDB.sdf already exists, so a second call
        /// stops at the first line and leaves the existing file untouched. The statements after it
        /// run one by one with no transaction. An exception partway through leaves a file that has
        /// only the objects created before it, and a rerun then fails at CreateDatabase.
        /// </summary>
        public void CreaMasterDB()
        {
            new SqlCeEngine(this.connectMasterDB).CreateDatabase();
            using (SqlCeConnection connection = new SqlCeConnection(this.connectMasterDB))
            {
                // One command object is reused for every statement, and only CommandText changes
                // between runs. ExecuteScalar just executes each DDL statement; its return value
                // is ignored.
                SqlCeCommand command = new SqlCeCommand();
                connection.Open();
                command.Connection = connection;
                // NUMERO is numeric(2,0), so a backup number can have at most two digits.
                // Inserting 100 through InsertaRespaldo fails and that method returns false. The
                // table gets no primary key, so nothing stops two rows from sharing a NUMERO.
                command.CommandText = " CREATE TABLE RESPALDOS (NUMERO numeric(2,0) NOT NULL,   FECHA datetime NOT NULL,   USUARIO nvarchar(15) NOT NULL,   UBICACION nvarchar(1000) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE USUARIOS (Usuario nvarchar(15) NOT NULL,   Clave nvarchar(30) NOT NULL,   Tipo nvarchar(1) NOT NULL,   idUSUARIOS numeric(18,0) NOT NULL,   OBSERVACIONES nvarchar(200) NULL)";
                command.ExecuteScalar();
                // The key sits on idUSUARIOS, so two users with the same id are rejected. The
                // Usuario name column carries no uniqueness rule in this schema.
                command.CommandText = "ALTER TABLE USUARIOS ADD CONSTRAINT PK__USUARIOS__000000000000032C PRIMARY KEY (idUSUARIOS)";
                command.ExecuteScalar();
                // ID is an IDENTITY column that starts at 1 and steps by 1, which is why
                // InsertarLogEvento leaves it out of its column list. The numbered NUMERO, CHAR,
                // CADENA and DECIMAL columns are filled from that method's parameters of the same
                // names.
                command.CommandText = " CREATE TABLE [EVENTOS] ( [ID] int IDENTITY (1,1) NOT NULL , [TIPO] nvarchar(15) NOT NULL , [MODULO] nvarchar(20) NOT NULL , [FUNCION] nvarchar(30) NOT NULL , [DESCRIPCION] nvarchar(100) NOT NULL , [OBSERVACIONES] nvarchar(500) NULL , [FEMOVIM] datetime NOT NULL , [INICIO] datetime NULL , [FIN] datetime NULL , [USUARIO] nvarchar(15) NOT NULL , [MARCA] nvarchar(10) NULL , [PROCESO] nvarchar(20) NULL , [IMPORTE] numeric(18,2) NULL , [NUMERO1] int NULL , [NUMERO2] int NULL , [NUMERO3] int NULL , [CHAR1] nchar(1) NULL , [CHAR2] nchar(1) NULL , [CHAR3] nchar(1) NULL , [CADENA1] nvarchar(100) NULL , [CADENA2] nvarchar(100) NULL , [CADENA3] nvarchar(100) NULL , [DECIMAL1] numeric(18,2) NULL , [DECIMAL2] numeric(18,2) NULL , [DECIMAL3] numeric(18,2) NULL )";
                command.ExecuteScalar();
                // The primary key is added as a separate ALTER after the CREATE TABLE, so it must
                // come after the table exists and before the indexes below.
                command.CommandText = "ALTER TABLE [EVENTOS] ADD CONSTRAINT [PK_EVENTOS] PRIMARY KEY ([ID])";
                command.ExecuteScalar();
                // These four single-column, non-unique indexes let the log be searched by TIPO,
                // MODULO, FUNCION or the FEMOVIM timestamp without a full scan.
                command.CommandText = " CREATE INDEX TIPO ON EVENTOS (TIPO ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX MODULO ON EVENTOS (MODULO ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX FUNCION ON EVENTOS (FUNCION ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX FEMOVIM ON EVENTOS (FEMOVIM ASC)";
                command.ExecuteScalar();
                connection.Close();
            }
        }

        /// <summary>
        /// Returns true when the row was written and false when the insert threw; the exception
        /// itself is discarded. The caller learns only success or failure, never the reason.
        /// </summary>
        public bool InsertaRespaldo(int pNumero, string pFecha, string pUser, string pNuevo)
        {
            using (SqlCeConnection connection = new SqlCeConnection(this.connectMasterDB))
            {
                // Open sits outside the try, so a missing or locked MasterDB.sdf raises an
                // exception to the caller instead of returning false.
                connection.Open();
                try
                {
                    // pFecha arrives as a string but FECHA is a datetime column, so the engine
                    // must convert it. Text it cannot read as a date makes the insert throw, and
                    // the method returns false.
                    string cmdText = "INSERT INTO RESPALDOS  (NUMERO, FECHA, USUARIO, UBICACION)  VALUES (@Numero, @Fecha, @User, @Ubicacion)";
                    SqlCeCommand command = new SqlCeCommand(cmdText, connection);
                    command.Parameters.AddWithValue("@Numero", pNumero);
                    // Null arguments become DBNull. All four RESPALDOS columns are NOT NULL,
                    // however, so a null date, user or location makes the insert fail and the
                    // method return false.
                    command.Parameters.AddWithValue("@Fecha", (object)pFecha ?? DBNull.Value);
                    command.Parameters.AddWithValue("@User", (object)pUser ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Ubicacion", (object)pNuevo ?? DBNull.Value);
                    command.ExecuteScalar();
                }
                catch (Exception)
                {
                    connection.Close();
                    return false;
                }
                connection.Close();
                return true;
            }
        }

        /// <summary>
        /// Writes one row to EVENTOS. Failures appear only in a message box and are neither
        /// returned nor rethrown, so the caller carries on the same way whether or not the row was
        /// stored. The USUARIO column is filled from configuration, not from a parameter.
        /// </summary>
        public void InsertarLogEvento(string pTipo, string pModulo, string pFuncion, string pDescripcion, string pObservaciones, DateTime? pInicio, DateTime? pFin, string pMarca, string pProceso, decimal pImporte, int pNumero1, int pNumero2, int pNumero3, char pChar1, char pChar2, char pChar3, string pCadena1, string pCadena2, string pCadena3, decimal pDecimal1, decimal pDecimal2, decimal pDecimal3)
        {
            string text = "";
            // Read from the application's appSettings on every call. The same value also goes into
            // the message box text if the insert fails.
            string str2 = ConfigurationManager.AppSettings.Get("Usuario");
            using (SqlCeConnection connection = new SqlCeConnection(this.connectMasterDB))
            {
                connection.Open();
                try
                {
                    SqlCeCommand command = new SqlCeCommand();
                    // FEMOVIM is stamped with the local time of this call, apart from the
                    // caller-supplied pInicio and pFin.
                    DateTime now = DateTime.Now;
                    command.Connection = connection;
                    command.Parameters.Clear();
                    command.CommandText = "INSERT INTO EVENTOS  (TIPO, MODULO, FUNCION,  DESCRIPCION, OBSERVACIONES, FEMOVIM, INICIO, FIN,  USUARIO, MARCA, PROCESO, IMPORTE, NUMERO1, NUMERO2, NUMERO3,  CHAR1, CHAR2, CHAR3,  CADENA1, CADENA2, CADENA3,  DECIMAL1, DECIMAL2, DECIMAL3)  VALUES( @Tipo, @Modulo, @Funcion, @Descripcion, @Observaciones, @Femovim, @Inicio, @Fin, @User, @Marca, @Proceso, @Importe, @Numero1, @Numero2, @Numero3, @Char1, @Char2, @Char3, @Cadena1, @Cadena2, @Cadena3, @Decimal1, @Decimal2, @Decimal3)";
                    command.Parameters.Add("@Tipo", SqlDbType.NVarChar).Value = pTipo;
                    command.Parameters.Add("@Modulo", SqlDbType.NVarChar).Value = pModulo;
                    command.Parameters.Add("@Funcion", SqlDbType.NVarChar).Value = pFuncion;
                    command.Parameters.Add("@Descripcion", SqlDbType.NVarChar).Value = pDescripcion;
                    // An empty observation is stored as NULL rather than as an empty string, so ""
                    // and no note read back the same way. A null pObservaciones throws on Length,
                    // which sends control to the catch and the message box, and no row is written.
                    if (pObservaciones.Length == 0)
                    {
                        command.Parameters.Add("@Observaciones", SqlDbType.NVarChar).Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters.Add("@Observaciones", SqlDbType.NVarChar).Value = pObservaciones;
                    }
                    command.Parameters.Add("@Femovim", SqlDbType.DateTime).Value = now;
                    // Missing start or end times map to DBNull, which INICIO and FIN accept
                    // because they are nullable columns; given values are stored as passed.
                    if (!pInicio.HasValue)
                    {
                        command.Parameters.Add("@Inicio", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters.Add("@Inicio", SqlDbType.DateTime).Value = pInicio;
                    }
                    if (!pFin.HasValue)
                    {
                        command.Parameters.Add("@Fin", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    else
                    {
                        command.Parameters.Add("@Fin", SqlDbType.DateTime).Value = pFin;
                    }
                    // USUARIO is NOT NULL in EVENTOS, so the configured user value must be present
                    // for the row to be accepted.
                    command.Parameters.Add("@User", SqlDbType.NVarChar).Value = str2;
                    command.Parameters.Add("@Marca", SqlDbType.NVarChar).Value = pMarca;
                    command.Parameters.Add("@Proceso", SqlDbType.NVarChar).Value = pProceso;
                    // The amount, the three integers and the three decimals are value types and
                    // can never be null. A caller that means "no value" stores 0 in those columns
                    // rather than NULL. The integers are bound as Decimal parameters and land in
                    // int columns.
                    command.Parameters.Add("@Importe", SqlDbType.Decimal).Value = pImporte;
                    command.Parameters.Add("@Numero1", SqlDbType.Decimal).Value = pNumero1;
                    command.Parameters.Add("@Numero2", SqlDbType.Decimal).Value = pNumero2;
                    command.Parameters.Add("@Numero3", SqlDbType.Decimal).Value = pNumero3;
                    // The char parameters always carry a value, and each CHAR column is nchar(1),
                    // holding exactly one character per slot.
                    command.Parameters.Add("@Char1", SqlDbType.NChar).Value = pChar1;
                    command.Parameters.Add("@Char2", SqlDbType.NChar).Value = pChar2;
                    command.Parameters.Add("@Char3", SqlDbType.NChar).Value = pChar3;
                    command.Parameters.Add("@Cadena1", SqlDbType.NVarChar).Value = pCadena1;
                    command.Parameters.Add("@Cadena2", SqlDbType.NVarChar).Value = pCadena2;
                    command.Parameters.Add("@Cadena3", SqlDbType.NVarChar).Value = pCadena3;
                    command.Parameters.Add("@Decimal1", SqlDbType.Decimal).Value = pDecimal1;
                    command.Parameters.Add("@Decimal2", SqlDbType.Decimal).Value = pDecimal2;
                    command.Parameters.Add("@Decimal3", SqlDbType.Decimal).Value = pDecimal3;
                    // The explicit Close runs only on success; the using block still disposes the
                    // connection when the catch is taken.
                    command.ExecuteScalar();
                    connection.Close();
                }
                catch (Exception exception)
                {
                    text = exception.Message;
                    // The message box blocks the calling thread until dismissed. The configured
                    // user name is appended so the shown text says which user the failed log entry
                    // belonged to.
                    MessageBox.Show(exception.Message + " User: " + str2);
                }
            }
        }

        /// <summary>
        /// SqlCeEngine.CreateDatabase throws when SISMUE.sdf already exists, so this too works only
        /// on a fresh file and has no transaction around its statements. The order is: all tables
        /// first, then the INMUEBLES key and indexes, then the keys of the other tables, and
        /// finally the remaining indexes. Every ALTER and CREATE INDEX names a table created
        /// earlier in the sequence.
        /// </summary>
        public void CreaSismueDB()
        {
            new SqlCeEngine(this.connectSismue).CreateDatabase();
            using (SqlCeConnection connection = new SqlCeConnection(this.connectSismue))
            {
                SqlCeCommand command = new SqlCeCommand();
                connection.Open();
                command.Connection = connection;
                // AUTOS links to other tables only through its id columns (idREPAPOSE,
                // idLOCALIDAD, idMARCA, idREPATITU). No foreign key constraints are declared
                // anywhere in this schema, so those links are not enforced by the database.
                command.CommandText = " CREATE TABLE AUTOS(idAUTOS numeric(5,0) NOT NULL , idREPAPOSE numeric(5,0) NOT NULL , idLOCALIDAD numeric(5,0) NOT NULL , idMARCA numeric(5,0) NOT NULL , idREPATITU numeric(5,0) NOT NULL , CODUSO numeric(2,0) NOT NULL , NUME nvarchar(2) NOT NULL , AUTO nvarchar(4) NOT NULL , TIPOMOVI nvarchar(1) NOT NULL , FEALTA datetime NOT NULL , MOD numeric(4,0) NOT NULL , NRO_INT nvarchar(9) NULL , LET nvarchar(2) NULL , NUMERO numeric(8,0) NULL , PAT_NUEVA nvarchar(12) NULL , NRO_MOTOR nvarchar(25) NULL , NRO_CHASIS nvarchar(20) NULL , TITULAR nvarchar(1) NOT NULL , FAC_ESTIMA nvarchar(1) NOT NULL , PREUNI numeric(16,2) NOT NULL , OBSERVA nvarchar(4000) NULL , FEMOVIM datetime NOT NULL , FEBAJA datetime NULL , DESTINO nvarchar(1000) NULL , USUARIO nvarchar(15) NULL) ";
                command.ExecuteScalar();
                command.CommandText = "CREATE TABLE USOS (COD numeric(2,0) NOT NULL, DETALLE nvarchar(30) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE SUBGRUPO ( SUB_GRUPO numeric(3,0) NOT NULL, DESCRIPCION nvarchar(500) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE RESPALDO_LEGAL (RESP_LEG numeric(2,0) NOT NULL, DESCRIPCION nvarchar(150) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE REPARTICION (idREPARTICION numeric(18,0) NOT NULL, idDEPENDENCIA numeric(18,0) NOT NULL, ORG numeric(2,0) NOT NULL, DEP numeric(2,0) NOT NULL, REP numeric(4,0) NOT NULL, NOMBRE nvarchar(50) NOT NULL, BAJA nvarchar(1) NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE PLANTA (PLANTA numeric(2,0) NOT NULL, DESCRIPCION nvarchar(50) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE PARPRI (  INCISO numeric(1,0) NOT NULL, PARPRI numeric(1,0) NOT NULL, TITULO nvarchar(50) NOT NULL, DETALLE nvarchar(500) NULL, idPARPRI numeric(18,0) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE PARCIAL (idPARCIAL numeric(18,0) NOT NULL, idPARPRI numeric(18,0) NOT NULL, INCISO numeric(1,0) NOT NULL, PARPRI numeric(1,0) NOT NULL, PARPAR numeric(1,0) NOT NULL, TITULO nvarchar(45) NOT NULL, DETALLE nvarchar(600) NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE ORGANISMO (ORG numeric(2,0) NOT NULL, NOMBRE nvarchar(50) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE NOMENCLA ( CUENTA numeric(18,0) NOT NULL, SUBCTA numeric(18,0) NOT NULL, IND_DEVAL numeric(5,2) NOT NULL, DETALLE nvarchar(50) NOT NULL, idNOMENCLA numeric(18,0) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE NATURALEZA (  NAT_JURI numeric(3,0) NOT NULL, DESCRIPCION nvarchar(150) NOT NULL)";
                command.ExecuteScalar();
                // PRETOT is stored beside PREUNI and CANTIDAD with no computed column or
                // constraint tying them, so any code that writes MUEBLES must keep the total
                // consistent itself.
                command.CommandText = " CREATE TABLE MUEBLES (idMUEBLES numeric(18,0) NOT NULL, idPARCIAL numeric(18,0) NOT NULL, idREPARTICION numeric(18,0) NOT NULL, idLOCALIDAD numeric(18,0) NOT NULL, idNOMENCLA numeric(18,0) NOT NULL, NUME nvarchar(2) NOT NULL, MUEB nvarchar(4) NOT NULL, TIPOMOV nvarchar(1) NOT NULL, COMPRA nvarchar(1) NOT NULL, FECOMPRA datetime NULL, DETABIEN nvarchar(210) NOT NULL, ESTADO nvarchar(2) NOT NULL, CANTIDAD numeric(4,0) NOT NULL, FACESTIMA nvarchar(2) NOT NULL, PREUNI numeric(18,2) NOT NULL, PRETOT numeric(18,2) NOT NULL, OBSERVA nvarchar(210) NULL, FEBAJA datetime NULL, DESTINO nvarchar(140) NULL, FEMOVIM datetime NULL, USUARIO nvarchar(15) NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE MODO_ALTA (MOD_ALTA numeric(3,0) NOT NULL, DESCRIPCION nvarchar(150) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE MARCAS (  idMARCA numeric(5,0) NOT NULL, COD nvarchar(5) NOT NULL, MARCA nvarchar(20) NULL, MODELO nvarchar(30) NOT NULL, GRUPO nvarchar(4) NOT NULL, IND_DEVAL numeric(5,2) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE LOCALIDAD ( DPTO  numeric(2,0) NOT NULL,  DIS  numeric(2,0) NOT NULL,  LOC  numeric(3,0) NOT NULL,  NOMBRE  nvarchar(25) NULL,  idLOCALIDAD  numeric(18,0) NOT NULL,  idDISTRITO  numeric(18,0) NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE  INCISO  (   INCISO  numeric(1,0) NOT NULL,  TITULO  nvarchar(50) NOT NULL,  DETALLE  nvarchar(600) NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE  GRUPO  (   GRUPO_INMU  numeric(2,0) NOT NULL,  DESCRIPCION  nvarchar(150) NOT NULL)";
                command.ExecuteScalar();
                // ERRORMUE and SISMUE below share the same 33 columns, and all but id are text:
                // dates such as fecompra are nvarchar(10) and amounts such as preuni are
                // nvarchar(13). Rows can therefore hold values that have not been converted to
                // dates or numbers, and the error column holds up to 50 characters of text beside
                // them.
                command.CommandText = " CREATE TABLE  ERRORMUE  (   copia  nvarchar(1) NULL,  tipomovi  nvarchar(1) NULL,  nume_mueb  nvarchar(6) NULL,  cuenta  nvarchar(6) NULL,  subcta  nvarchar(6) NULL,  designa  nvarchar(50) NULL,  compra  nvarchar(1) NULL,  fecompra  nvarchar(10) NULL,  detabien  nvarchar(210) NULL,  estado  nvarchar(2) NULL,  cant  nvarchar(4) NULL,  orga  nvarchar(2) NULL,  dep  nvarchar(2) NULL,  rep nvarchar(4) NULL,  deta  nvarchar(50) NULL,  inciso  nvarchar(1) NULL,  parpri  nvarchar(1) NULL,  parpar  nvarchar(1) NULL,  dpto  nvarchar(2) NULL,  dis  nvarchar(2) NULL,  loc  nvarchar(2) NULL,  ubicacion  nvarchar(25) NULL,  fac_estima  nvarchar(1) NULL,  preuni  nvarchar(13) NULL,  devalua  nvarchar(7) NULL,  pretot  nvarchar(13) NULL,  preact  nvarchar(13) NULL,  observa  nvarchar(210) NULL,  femovim  nvarchar(10) NULL,  febaja  nvarchar(10) NULL,  destino  nvarchar(140) NULL,  error  nvarchar(50) NULL,  id  numeric(18,0) NULL)";
                command.ExecuteScalar();
                // Unlike ERRORMUE, SISMUE declares id NOT NULL, which the primary key added to it
                // later requires.
                command.CommandText = " CREATE TABLE  SISMUE  (   copia  nvarchar(1) NULL,  tipomovi  nvarchar(1) NULL,  nume_mueb  nvarchar(6) NULL,  cuenta  nvarchar(6) NULL,  subcta  nvarchar(6) NULL,  designa  nvarchar(50) NULL,  compra  nvarchar(1) NULL,  fecompra  nvarchar(10) NULL,  detabien  nvarchar(210) NULL,  estado  nvarchar(2) NULL,  cant  nvarchar(4) NULL,  orga  nvarchar(2) NULL,  dep  nvarchar(2) NULL,  rep nvarchar(4) NULL,  deta  nvarchar(50) NULL,  inciso  nvarchar(1) NULL,  parpri  nvarchar(1) NULL,  parpar  nvarchar(1) NULL,  dpto  nvarchar(2) NULL,  dis  nvarchar(2) NULL,  loc  nvarchar(2) NULL,  ubicacion  nvarchar(25) NULL,  fac_estima  nvarchar(1) NULL,  preuni  nvarchar(13) NULL,  devalua  nvarchar(7) NULL,  pretot  nvarchar(13) NULL,  preact  nvarchar(13) NULL,  observa  nvarchar(210) NULL,  femovim  nvarchar(10) NULL,  febaja  nvarchar(10) NULL,  destino  nvarchar(140) NULL,  error  nvarchar(50) NULL,  id  numeric(18,0) NOT NULL)";
                command.ExecuteScalar();
                // ERRORAUT uses numeric and datetime types for its codes, amounts and dates rather
                // than all text, and its nullable id gets no key or index.
                command.CommandText = " CREATE TABLE  ERRORAUT  (   NROMOV  nvarchar(5) NULL,  TIPOMOVI  nvarchar(1) NULL,  ORG1  numeric(2,0) NULL,  DEP1  numeric(2,0) NULL,  REP1  numeric(4,0) NULL,  REPARTI1  nvarchar(50) NULL,  COMPRA nvarchar(1) NULL,  DPTO  numeric(2,0) NULL,  DIS  numeric(2,0) NULL,  LOC  numeric(2,0) NULL,  UBICACION  nvarchar(25) NULL,  MOD  numeric(4,0) NULL,  CODMARCA  nvarchar(5) NULL,  MARCA  nvarchar(30) NULL,  GRUMARCA  nvarchar(4) NULL,  CODUSO  numeric(2,0) NULL,  DETA_USO  nvarchar(30) NULL,  NRO_INT  nvarchar(9) NULL,  LET  nvarchar(2) NULL,  NUMERO  numeric(8,0) NULL,  PAT_NUEVA  nvarchar(12) NULL,  NRO_MOTOR  nvarchar(25) NULL,  NRO_CHASIS  nvarchar(20) NULL,  ORG2  numeric(2,0) NULL,  DEP2  numeric(2,0) NULL,  REP2  numeric(4,0) NULL,  REPARTI2  nvarchar(50) NULL,  TITULAR  nvarchar(1) NULL,  FAC_ESTIMA  nvarchar(1) NULL,  PREUNI  numeric(16,2) NULL,  DEVALUA  numeric(5,2) NULL,  PREACT  numeric(12,2) NULL,  OBSERVA  nvarchar(4000) NULL,  FEMOVIM  datetime NULL,  BAJA  nvarchar(1) NULL,  FEBAJA  datetime NULL,  DESTINO  nvarchar(1000) NULL,  error  nvarchar(50) NULL,  id  numeric(18,0) NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE  DISTRITO  (   DPTO  numeric(18,0) NOT NULL,  DIS  numeric(18,0) NOT NULL,  NOMBRE  nvarchar(25) NOT NULL,  idDISTRITO  numeric(18,0) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE  DEPENDENCIA  ( idDEPENDENCIA  numeric(18,0) NOT NULL,  ORG  numeric(2,0) NOT NULL,  DEP  numeric(2,0) NOT NULL,  NOMBRE  nvarchar(50) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE  DEPARTAMENTO  (   DPTO  numeric(3,0) NOT NULL,  NOMBRE  nvarchar(25) NOT NULL)";
                command.ExecuteScalar();
                command.CommandText = " CREATE TABLE  CUENTA  (   CUENTA  numeric(6,0) NOT NULL,  DETALLE  nvarchar(50) NOT NULL)";
                command.ExecuteScalar();
                // Every column except idNROREG is nullable, so an INMUEBLES row can be saved with
                // only its key and filled in later. The square brackets quote names such as
                // [FUNCION] and [DESTINO] as column identifiers.
                command.CommandText = "CREATE TABLE INMUEBLES  (idNROREG numeric(18,0) NOT NULL, [FECH_MOVI] datetime NULL, [MARCA] numeric(3,0) NULL, [MOD_ALTA] numeric(3,0) NULL, [NAT_JURI] numeric(3,0) NULL, [RESP_LEG] numeric(3,0) NULL, [NUMERO] nvarchar(10) NULL, [FECH_NUM] datetime NULL, [NUM_ESCRIT] nvarchar(10) NULL, [FECH_ESCRIT] datetime NULL,  [NUM_DOMI] numeric(8,0) NULL, [TOMO] numeric(10,0) NULL, [FOLIO] numeric(6,0) NULL, [DPT_REG] numeric(5,0) NULL, [CIU_REG] numeric(5,0) NULL, [DPTO_REGI] nvarchar(15) NULL, [FECH_INSCR] datetime NULL, [FECH_INCOR] datetime NULL, [DA] numeric(3,0) NULL, [CARACTER] numeric(1,0) NULL, [JURIS] numeric(2,0) NULL, [SUBJURIS] numeric(2,0) NULL, [ENTIDAD] numeric(3,0) NULL, [PROGRAMA] numeric(2,0) NULL, [SUBPROG] numeric(2,0) NULL, [PROYECTO] numeric(2,0) NULL, [ACTIVIDAD] numeric(2,0) NULL, [OBRA] numeric(2,0) NULL, [FINALIDAD] numeric(1,0) NULL, [FUNCION] numeric(2,0) NULL, [FUE_FIN] numeric(2,0) NULL, [SUBFUE] numeric(3,0) NULL, [INCISO] numeric(1,0) NULL, [PRINCIPAL] numeric(1,0) NULL, [PARCIAL] numeric(1,0) NULL, [SUBPAR] numeric(4,0) NULL, [DEPTO] numeric(2,0) NULL, [UBIC_GEO] numeric(2,0) NULL, [NROPARPROV] numeric(8,0) NULL, [PLAMENPROV] numeric(8,0) NULL, [NROPARMUNI] numeric(8,0) NULL, [PLAMUNI] numeric(8,0) NULL, [OFI_REC] numeric(2,0) NULL, [DPT] numeric(18,0) NULL, [DIST] numeric(5,0) NULL, [DISTRITO] nvarchar(20) NULL, [SECCION] nvarchar(20) NULL, [PLANTA] numeric(2,0) NULL, [CIU] numeric(5,0) NULL, [CIUDAD] nvarchar(40) NULL, [UBIC_PARCE] nvarchar(50) NULL, [TITULAR] nvarchar(50) NULL, [POSEEDOR] numeric(5,0) NULL, [TITULAR_2] numeric(5,0) NULL, [DOMICILIO] nvarchar(50) NULL, [GRUPO] numeric(3,0) NULL, [SUBGRUPO] numeric(3,0) NULL, [CLASE_CONST] nvarchar(30) NULL, [PISOS] nvarchar(4) NULL, [MEDIDAS] nvarchar(30) NULL, [LIM_LINDERO] nvarchar(4000) NULL, [SUP_TERRENO] nvarchar(10) NULL, [SUP_EDIFICIO] nvarchar(10) NULL, [DESTINO] nvarchar(4000) NULL, [AVAL_OPER] nvarchar(1) NULL, [VAL_TERRENO] numeric(18,2) NULL, [VAL_EDIFICIO] numeric(18,2) NULL, [FECH_MEJORA] datetime NULL, [TIPO_MEJORA] nvarchar(50) NULL, [VALOR_MEJORA] numeric(18,2) NULL, [SUPERFICIE] nvarchar(20) NULL, [OBSERVACIONES] nvarchar(4000) NULL, [MOTIVO_BAJA] nvarchar(4000) NULL, [FL_BAJA] nvarchar(2) NULL)";
                command.ExecuteScalar();
                // idNROREG becomes the primary key, so two properties cannot share a registration
                // id.
                command.CommandText = "ALTER TABLE [INMUEBLES] ADD CONSTRAINT [PK_INMUEBLES] PRIMARY KEY ([idNROREG])";
                command.ExecuteScalar();
                command.CommandText = "CREATE UNIQUE INDEX [Principal] ON [INMUEBLES] ([POSEEDOR] ASC,[idNROREG] ASC)";
                // These non-unique indexes cover the department, the provincial and municipal
                // parcel and plan numbers, and the holder name. Plani puts DPT first, so besides
                // serving lookups on DPT and NROPARPROV together it can also serve searches on DPT
                // alone.
                command.CommandText = "CREATE INDEX [MovDpt] ON [INMUEBLES] ([DPT] ASC)";
                command.ExecuteScalar();
                command.CommandText = "CREATE INDEX [MovParMun] ON [INMUEBLES] ([NROPARMUNI] ASC)";
                command.ExecuteScalar();
                command.CommandText = "CREATE INDEX [MovPlaMun] ON [INMUEBLES] ([PLAMUNI] ASC)";
                command.ExecuteScalar();
                command.CommandText = "CREATE INDEX [MovPlaProv] ON [INMUEBLES] ([PLAMENPROV] ASC)";
                command.ExecuteScalar();
                command.CommandText = "CREATE INDEX [MovTitular] ON [INMUEBLES] ([TITULAR] ASC)";
                command.ExecuteScalar();
                command.CommandText = "CREATE INDEX [NroParProv] ON [INMUEBLES] ([NROPARPROV] ASC)";
                command.ExecuteScalar();
                command.CommandText = "CREATE INDEX [Plani] ON [INMUEBLES] ([DPT] ASC,[NROPARPROV] ASC)";
                command.ExecuteScalar();
                command.CommandText = "CREATE UNIQUE INDEX [UQ__INMUEBLES__0000000000000594] ON [INMUEBLES] ([idNROREG] ASC)";
                command.ExecuteScalar();
                // Keys must come after the table they refer to, and AUTOS was created at the start
                // of the sequence, so its key and unique index are added only here.
                command.CommandText = " ALTER TABLE AUTOS ADD CONSTRAINT PK__AUTOS__0000000000000645 PRIMARY KEY (idAUTOS)";
                command.ExecuteScalar();
                // The unique index rejects a second car with the same NUME and AUTO within one
                // idREPAPOSE. For example, (5, "01", "0001") and (6, "01", "0001") can both exist,
                // but a second (5, "01", "0001") is refused.
                command.CommandText = " CREATE UNIQUE INDEX UQ_RepNumeAuto ON AUTOS (idREPAPOSE ASC,NUME ASC,AUTO ASC)";
                command.ExecuteScalar();
                // Each lookup table from here down is keyed on its own code column, such as COD,
                // SUB_GRUPO or RESP_LEG, so a duplicate code is rejected on insert.
                command.CommandText = " ALTER TABLE  USOS  ADD CONSTRAINT  PK__USOS__0000000000000477  PRIMARY KEY ( COD )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  SUBGRUPO  ADD CONSTRAINT  PK__SUBGRUPO__0000000000000570  PRIMARY KEY ( SUB_GRUPO )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  RESPALDO_LEGAL  ADD CONSTRAINT  PK__RESPALDO_LEGAL__0000000000000552  PRIMARY KEY ( RESP_LEG )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  REPARTICION  ADD CONSTRAINT  PK_REPARTICION  PRIMARY KEY ( idREPARTICION )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  PLANTA  ADD CONSTRAINT  PK__PLANTA__000000000000055C  PRIMARY KEY ( PLANTA )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  PARPRI  ADD CONSTRAINT  PK__PARPRI__000000000000027F  PRIMARY KEY ( idPARPRI )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  PARCIAL  ADD CONSTRAINT  PK_PARCIAL  PRIMARY KEY ( idPARCIAL )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  ORGANISMO  ADD CONSTRAINT  PK_ORGANISMO  PRIMARY KEY ( ORG )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  NOMENCLA  ADD CONSTRAINT  PK__NOMENCLA__000000000000045D  PRIMARY KEY ( idNOMENCLA )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  NATURALEZA  ADD CONSTRAINT  PK__NATURALEZA__0000000000000548  PRIMARY KEY ( NAT_JURI )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  MUEBLES  ADD CONSTRAINT  PK__MUEBLES__00000000000007CD  PRIMARY KEY ( idMUEBLES )";
                command.ExecuteScalar();
                // This key on id is why the SISMUE table needed id NOT NULL, while the matching
                // ERRORMUE table got no key.
                command.CommandText = " ALTER TABLE  SISMUE  ADD CONSTRAINT  PK__SISMUE__00000000000017CD  PRIMARY KEY ( id )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  MODO_ALTA  ADD CONSTRAINT  PK__MODO_ALTA__000000000000053E  PRIMARY KEY ( MOD_ALTA )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  MARCAS  ADD CONSTRAINT  PK__MARCAS__0000000000000489  PRIMARY KEY ( idMARCA )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  LOCALIDAD  ADD CONSTRAINT  PK__LOCALIDAD__000000000000044A  PRIMARY KEY ( idLOCALIDAD )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  INCISO  ADD CONSTRAINT  PK__INCISO__0000000000000369  PRIMARY KEY ( INCISO )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  GRUPO  ADD CONSTRAINT  PK__GRUPO__0000000000000566  PRIMARY KEY ( GRUPO_INMU )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  DISTRITO  ADD CONSTRAINT  PK__DISTRITO__0000000000000452  PRIMARY KEY ( idDISTRITO )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  DEPENDENCIA  ADD CONSTRAINT  PK_DEPENDENCIA  PRIMARY KEY ( idDEPENDENCIA )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  DEPARTAMENTO  ADD CONSTRAINT  PK__DEPARTAMENTO__0000000000000229  PRIMARY KEY ( DPTO )";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE  CUENTA  ADD CONSTRAINT  PK_CUENTA  PRIMARY KEY ( CUENTA )";
                command.ExecuteScalar();
                // Same pattern as AUTOS: the combination of NUME and MUEB must be unique within
                // each idREPARTICION.
                command.CommandText = " CREATE UNIQUE INDEX  UQ_RepNumeMue  ON  MUEBLES  ( idREPARTICION  ASC, NUME  ASC, MUEB  ASC)";
                command.ExecuteScalar();
                command.CommandText = " ALTER TABLE SISMUE ADD CONSTRAINT[sismue] UNIQUE([id])";
                command.ExecuteScalar();
                // These composite indexes follow code hierarchies such as ORG, DEP and REP, or
                // INCISO, PARPRI and PARPAR. They are not unique, so two rows with the same code
                // combination are allowed; uniqueness in those tables comes only from their id
                // primary keys.
                command.CommandText = " CREATE INDEX ORG_DEP_REP ON REPARTICION (ORG ASC,DEP ASC,REP ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX INCISO_PARPRI ON PARPRI (INCISO ASC,PARPRI ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX INCISO_PARPRI_PARPAR ON PARCIAL (INCISO ASC,PARPRI ASC,PARPAR ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX CUENTA_SUBCTA ON NOMENCLA (CUENTA ASC,SUBCTA ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX DPTO_DIS_LOC ON LOCALIDAD (DPTO ASC,DIS ASC,LOC ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX DPTO_DIS ON DISTRITO (DPTO ASC,DIS ASC)";
                command.ExecuteScalar();
                command.CommandText = " CREATE INDEX ORG_DEP ON DEPENDENCIA (ORG ASC,DEP ASC)";
                command.ExecuteScalar();
                // Index on the MARCAS code column for lookups by COD. It is not unique, so the
                // same COD can appear under different idMARCA values.
                command.CommandText = " CREATE INDEX cod ON MARCAS (COD ASC)";
                command.ExecuteScalar();
                connection.Close();
            }
        }

        /// <summary>
        /// The caller owns Mconex: it must already be open and pointed at a database with an
        /// EVENTOS table, and this method neither opens nor closes it. "where 1=1" matches every
        /// row, so the whole log is emptied. The return value is the number of rows deleted; 12 log
        /// rows give 12, and an empty table gives 0.
        /// </summary>
        public int LimpiarEvento(SqlCeConnection Mconex)
        {
            string cmdText = "DELETE FROM eventos where 1=1";
            // ExecuteNonQuery already returns an int, which is boxed here and turned back into a
            // number through ToString and int.Parse.
            object obj2 = new SqlCeCommand(cmdText, Mconex).ExecuteNonQuery();
            return int.Parse(obj2.ToString());
        }

        /// <summary>
        /// Returns the highest backup NUMERO in RESPALDOS, or 0 when the table is empty. For rows
        /// numbered 1, 2 and 7 it returns 7.
        /// </summary>
        public int MaximoID_Resp()
        {
            using (SqlCeConnection connection = new SqlCeConnection(this.connectMasterDB))
            {
                connection.Open();
                string cmdText = "SELECT MAX(numero)FROM respaldos";
                // MAX over zero rows yields SQL NULL, which ExecuteScalar returns as DBNull.
                // DBNull.ToString() is the empty string, and the check below turns that case into
                // "0".
                string str2 = new SqlCeCommand(cmdText, connection).ExecuteScalar().ToString();
                if ((str2 == null) || (str2 == ""))
                {
                    str2 = "0";
                }
                int num = Convert.ToInt32(str2);
                connection.Close();
                return num;
            }
        }

        /// <summary>
        /// Finds the highest NUMERO the same way as MaximoID_Resp, then loads every RESPALDOS row
        /// with that number into a new DataTable. Because RESPALDOS has no key on NUMERO, two rows
        /// sharing the maximum are both returned. With an empty table the number falls back to 0
        /// and the result holds no rows unless a backup numbered 0 exists.
        /// </summary>
        public DataTable ObtenerUltimoRespaldo()
        {
            DataTable dataTable = new DataTable();
            using (SqlCeConnection connection = new SqlCeConnection(this.connectMasterDB))
            {
                connection.Open();
                string cmdText = "SELECT MAX(numero)FROM respaldos";
                SqlCeCommand selectCommand = new SqlCeCommand(cmdText, connection);
                // The command is reused for both queries on the same open connection; only
                // CommandText changes before the second one.
                selectCommand.Connection = connection;
                selectCommand.CommandText = cmdText;
                string str2 = selectCommand.ExecuteScalar().ToString();
                if ((str2 == null) || (str2 == ""))
                {
                    str2 = "0";
                }
                int num = Convert.ToInt32(str2);
                // num is an int produced by Convert.ToInt32, so the SQL text built here contains
                // only digits and an optional sign.
                cmdText = "SELECT * FROM respaldos where numero = " + num;
                selectCommand.CommandText = cmdText;
                // SqlCeDataAdapter.Fill opens nothing new, because the connection is already open,
                // and appends the matching rows to dataTable.
                new SqlCeDataAdapter(selectCommand).Fill(dataTable);
                connection.Close();
                return dataTable;
            }
        }
    }
}
