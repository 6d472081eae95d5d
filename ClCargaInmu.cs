using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WFInventario.Logica;

namespace WFInventario
{
    /// <summary>
    /// Migración por única vez de inmuebles a la tabla INMUEBLES: desde la tabla movim.dbf del
    /// SISINMUE anterior (cargaINMU) o desde una planilla Inmueble.xls con las columnas de
    /// Inmu_exel (cargaINMUexel). Lo de movim.dbf se graba con PISOS = 'VI', los registros viejos
    /// que FrmTraInmuebles cuenta y borra. Lo de la planilla se graba con PISOS = '' si está bien
    /// o 'ER' si no pasa la validación de FrmCorrigeGrupoInmuErr, para corregirlo después con ese
    /// formulario. Ambos devuelven "originales,existentes,errores,grabados": leídos del origen,
    /// buenos que quedan en la tabla, que no pasan la validación y que la pasan.
    /// </summary>
    public class ClCargaInmu
    {
        private ProgressBar barra = null;
        private ClAdaptaTXT CATXT = new ClAdaptaTXT();
        private InmueblesBL IBL = new InmueblesBL();

        private SqlCeConnection conex = null;
        private SqlCeCommand cmdInsert = null;
        // Resultado de cada búsqueda en las tablas de códigos, para no repetirla en cada registro.
        private Dictionary<string, bool> existe = new Dictionary<string, bool>();

        private int idNROREG = 0;
        private bool viejos = false;
        private int originales = 0;
        private int errores = 0;
        private int grabados = 0;

        #region columnas
        // "COLUMNA de INMUEBLES : campo(s) de movim.dbf : tipo". Tipos: D fecha; N<p> numeric(p,0);
        // M numeric(18,2); T<n> nvarchar(n) pasado por ClAdaptaTXT; C<n> nvarchar(n) tal cual.
        // Los campos de movim.dbf llevan los nombres del SISINMUE, los mismos del Inmuecopi que
        // arma ClEnviaInmueble (más titular y ciu_reg); si falta uno se busca el siguiente nombre
        // y, al final, el de la columna de INMUEBLES. idNROREG y PISOS los pone la carga.
        private static readonly string[] Definicion = {
            "FECH_MOVI:fec_movi:D", "MARCA:marca:N3", "MOD_ALTA:mod_alta:N3", "NAT_JURI:nat_juri:N3",
            "RESP_LEG:resp_leg:N3", "NUMERO:numero:T10", "FECH_NUM:fec_nume:D", "NUM_ESCRIT:num_escrit:T10",
            "FECH_ESCRIT:fec_escrit:D", "NUM_DOMI:num_domi:N8", "TOMO:tomo:N10", "FOLIO:folio:N6",
            "DPT_REG:dpt_reg:N5", "CIU_REG:ciu_reg:N5", "DPTO_REGI:dpto_regi:T15", "FECH_INSCR:fec_inscr:D",
            "FECH_INCOR:fec_incor:D", "DA:da:N3", "CARACTER:caracter:N1", "JURIS:juris:N2",
            "SUBJURIS:subjuris:N2", "ENTIDAD:entidad:N3", "PROGRAMA:programa:N2", "SUBPROG:subprog:N2",
            "PROYECTO:proyecto:N2", "ACTIVIDAD:actividad:N2", "OBRA:obra:N2", "FINALIDAD:finalidad:N1",
            "FUNCION:funcion:N2", "FUE_FIN:fue_fin:N2", "SUBFUE:subfue:N3", "INCISO:inciso:N1",
            "PRINCIPAL:principal:N1", "PARCIAL:parcial:N1", "SUBPAR:subpar:N4", "DEPTO:depto:N2",
            "UBIC_GEO:ubic_geo:N2", "NROPARPROV:nroparprov:N8", "PLAMENPROV:plamenprov:N8",
            "NROPARMUNI:nroparmuni:N8", "PLAMUNI:plamuni:N8", "OFI_REC:ofi_rec:N2", "DPT:dpt:N18",
            "DIST:dist:N5", "DISTRITO:distrito:T20", "SECCION:seccion:T20", "PLANTA:planta:N2",
            "CIU:ciu:N5", "CIUDAD:ciudad:T40", "UBIC_PARCE:ubic_parce:T50", "TITULAR:titular:C50",
            "POSEEDOR:poseedor:N5", "TITULAR_2:titular_2:N5", "DOMICILIO:domicilio:T50",
            "GRUPO:grupo|grupo_inmu:N3", "SUBGRUPO:subgrupo|sub_grupo:N3", "CLASE_CONST:clas_const:T30",
            "MEDIDAS:medidas:T30", "LIM_LINDERO:limi_linde:T4000", "SUP_TERRENO:sup_terr:T10",
            "SUP_EDIFICIO:sup_edif:T10", "DESTINO:destino:T4000", "AVAL_OPER:aval_oper:C1",
            "VAL_TERRENO:val_terr:M", "VAL_EDIFICIO:val_edif:M", "FECH_MEJORA:fec_mejora:D",
            "TIPO_MEJORA:ti_mejora:T50", "VALOR_MEJORA:val_mejora:M", "SUPERFICIE:superficie:T20",
            "OBSERVACIONES:observa:T4000", "MOTIVO_BAJA:motiv_baja:T4000", "FL_BAJA:baja:C2" };

        private static readonly int Cant = Definicion.Length;
        private static readonly string[] Columna = Parte(0);
        private static readonly string[] Legado = Parte(1);
        private static readonly string[] Tipo = Parte(2);

        private static string[] Parte(int n)
        {
            string[] r = new string[Definicion.Length];
            for (int i = 0; i < Definicion.Length; i++) r[i] = Definicion[i].Split(':')[n];
            return r;
        }

        private static int Col(string columna) { return Array.IndexOf(Columna, columna); }

        private static readonly int cPOSEEDOR = Col("POSEEDOR"), cTITULAR_2 = Col("TITULAR_2"),
            cDPT = Col("DPT"), cDIST = Col("DIST"), cDISTRITO = Col("DISTRITO"), cCIU = Col("CIU"),
            cCIUDAD = Col("CIUDAD"), cMOD_ALTA = Col("MOD_ALTA"), cNAT_JURI = Col("NAT_JURI"),
            cRESP_LEG = Col("RESP_LEG"), cPLANTA = Col("PLANTA"), cGRUPO = Col("GRUPO"),
            cSUBGRUPO = Col("SUBGRUPO"), cAVAL_OPER = Col("AVAL_OPER"), cNROPARPROV = Col("NROPARPROV"),
            cPLAMENPROV = Col("PLAMENPROV"), cNROPARMUNI = Col("NROPARMUNI"), cPLAMUNI = Col("PLAMUNI"),
            cUBIC_PARCE = Col("UBIC_PARCE"), cDESTINO = Col("DESTINO"), cVAL_TERRENO = Col("VAL_TERRENO"),
            cVAL_EDIFICIO = Col("VAL_EDIFICIO"), cFECH_MOVI = Col("FECH_MOVI");

        // Las seis fechas, y los números que la validación sólo pide que sean enteros si vienen.
        private static readonly int[] Fechas = { Col("FECH_MOVI"), Col("FECH_NUM"), Col("FECH_ESCRIT"),
            Col("FECH_INSCR"), Col("FECH_INCOR"), Col("FECH_MEJORA") };
        private static readonly int[] Enteros = { Col("NUM_ESCRIT"), Col("NUM_DOMI"), Col("TOMO"), Col("FOLIO"),
            Col("DA"), Col("CARACTER"), Col("JURIS"), Col("SUBJURIS"), Col("ENTIDAD"), Col("PROGRAMA"),
            Col("SUBPROG"), Col("PROYECTO"), Col("ACTIVIDAD"), Col("OBRA"), Col("FINALIDAD"), Col("FUNCION"),
            Col("FUE_FIN"), Col("SUBFUE"), Col("INCISO"), Col("PRINCIPAL"), Col("PARCIAL"), Col("SUBPAR"),
            Col("DEPTO"), Col("UBIC_GEO"), Col("OFI_REC") };
        private static readonly int[] Decimales = { Col("VAL_TERRENO"), Col("VAL_EDIFICIO"), Col("VALOR_MEJORA") };

        // Columnas de Inmu_exel (la fila de títulos de Inmueble.xls), en su orden.
        private static readonly string[] ColExel = { "poseedor", "departamento", "distrito", "ciudad", "ubiparce",
            "partprov", "planmens", "partmuni", "destino", "avalterreno", "avaledificio" };
        #endregion

        public ClCargaInmu(ProgressBar barra)
        {
            this.barra = barra;
        }

        /// <summary>
        /// Migra movim.dbf de la carpeta dada. Los idNROREG siguen a idInicio (la cantidad ya
        /// migrada) o al mayor idNROREG de la tabla si es más alto, para no repetir ninguno.
        /// </summary>
        public string cargaINMU(SqlCeConnection conex, string folder, int idInicio)
        {
            Empezar(conex, idInicio);
            viejos = true;
            OleDbConnection conDBF = null;
            try
            {
                conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder + ";Extended Properties=dBASE IV");
                conDBF.Open();

                OleDbCommand cuenta = new OleDbCommand("select count(*) from movim", conDBF);
                IniciarBarra(Convert.ToInt32(cuenta.ExecuteScalar()));

                OleDbCommand custCMD = new OleDbCommand("select * from movim", conDBF);
                OleDbDataReader custReader = custCMD.ExecuteReader();

                // Posición de cada campo buscado en movim.dbf, por nombre; -1 si no está.
                int[] campo = new int[Cant];
                for (int i = 0; i < Cant; i++)
                {
                    campo[i] = -1;
                    List<string> nombres = new List<string>(Legado[i].Split('|'));
                    nombres.Add(Columna[i]);
                    foreach (string nombre in nombres)
                    {
                        for (int k = 0; k < custReader.FieldCount && campo[i] < 0; k++)
                            if (string.Equals(custReader.GetName(k), nombre, StringComparison.OrdinalIgnoreCase)) campo[i] = k;
                        if (campo[i] >= 0) break;
                    }
                }

                IDataRecord record = custReader;
                while (custReader.Read())
                {
                    object[] dato = new object[Cant];
                    for (int i = 0; i < Cant; i++)
                        if (campo[i] >= 0) dato[i] = record[campo[i]];
                    Grabar(dato);
                }
                custReader.Close();
            }
            finally
            {
                if (conDBF != null)
                {
                    conDBF.Close();
                    conDBF.Dispose();
                }
            }
            return Resultado();
        }

        /// <summary>
        /// Migra Inmueble.xls (hoja 1). La primera fila puede traer los títulos de Inmu_exel, en
        /// cualquier orden; si no los trae, las columnas van en el orden de Inmu_exel. Distrito y
        /// ciudad con un número son códigos (DIST, CIU); con texto van a DISTRITO y CIUDAD, y el
        /// registro queda 'ER' hasta que se codifique. Los valores son de avalúo (AVAL_OPER 'A'),
        /// una celda numérica vacía vale 0 como en Inmu_exel y PLAMUNI, que la planilla no trae,
        /// también. Los idNROREG siguen a registros (los que tenía la tabla antes de borrarlos) o
        /// al mayor idNROREG de la tabla si es más alto.
        /// </summary>
        public string cargaINMUexel(SqlCeConnection conex, string xlsPath, int registros)
        {
            if (Directory.Exists(xlsPath)) xlsPath = Path.Combine(xlsPath, "Inmueble.xls");
            Empezar(conex, registros);

            ISheet hoja;
            using (FileStream fs = new FileStream(xlsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                hoja = new HSSFWorkbook(fs).GetSheetAt(0);

            // Columna de la planilla para cada dato de Inmu_exel.
            int[] pos = new int[ColExel.Length];
            int primera = hoja.FirstRowNum;
            IRow titulos = hoja.GetRow(primera);
            bool hayTitulos = false;
            for (int j = 0; j < ColExel.Length; j++)
            {
                pos[j] = j;
                if (titulos == null) continue;
                foreach (ICell c in titulos.Cells)
                    if (Celda(titulos, c.ColumnIndex).ToLowerInvariant() == ColExel[j])
                    {
                        pos[j] = c.ColumnIndex;
                        hayTitulos = true;
                    }
            }
            if (hayTitulos) primera++;

            // Las filas en blanco no cuentan.
            List<string[]> filas = new List<string[]>();
            List<bool[]> esNumero = new List<bool[]>();
            for (int r = primera; r <= hoja.LastRowNum; r++)
            {
                IRow fila = hoja.GetRow(r);
                if (fila == null) continue;
                string[] v = new string[ColExel.Length];
                bool[] n = new bool[ColExel.Length];
                bool vacia = true;
                for (int j = 0; j < ColExel.Length; j++)
                {
                    v[j] = Celda(fila, pos[j]);
                    ICell c = fila.GetCell(pos[j]);
                    n[j] = c != null && (c.CellType == CellType.Numeric ||
                        (c.CellType == CellType.Formula && c.CachedFormulaResultType == CellType.Numeric));
                    if (v[j] != "") vacia = false;
                }
                if (vacia) continue;
                filas.Add(v);
                esNumero.Add(n);
            }
            IniciarBarra(filas.Count);

            for (int r = 0; r < filas.Count; r++)
            {
                string[] v = filas[r];
                object[] dato = new object[Cant];
                dato[cPOSEEDOR] = Numero(v[0]);
                dato[cDPT] = Numero(v[1]);
                if (EsCodigo(v[2], esNumero[r][2])) dato[cDIST] = v[2]; else dato[cDISTRITO] = v[2];
                if (EsCodigo(v[3], esNumero[r][3])) dato[cCIU] = v[3]; else dato[cCIUDAD] = v[3];
                dato[cUBIC_PARCE] = v[4];
                dato[cNROPARPROV] = Numero(v[5]);
                dato[cPLAMENPROV] = Numero(v[6]);
                dato[cNROPARMUNI] = Numero(v[7]);
                dato[cPLAMUNI] = "0";
                dato[cDESTINO] = v[8];
                dato[cVAL_TERRENO] = Numero(v[9]);
                dato[cVAL_EDIFICIO] = Numero(v[10]);
                dato[cAVAL_OPER] = "A";
                dato[cFECH_MOVI] = DateTime.Today;
                Grabar(dato);
            }
            return Resultado();
        }

        #region carga
        private void Empezar(SqlCeConnection conexion, int desde)
        {
            conex = conexion;
            originales = 0; errores = 0; grabados = 0;
            viejos = false;
            existe.Clear();

            SqlCeCommand maximo = new SqlCeCommand("SELECT MAX(idNROREG) FROM INMUEBLES", conex);
            object max = maximo.ExecuteScalar();
            idNROREG = desde;
            if (max != null && max != DBNull.Value && Convert.ToInt32(max) > idNROREG) idNROREG = Convert.ToInt32(max);

            // Un solo INSERT con un parámetro por columna, reusado en cada registro.
            string columnas = "idNROREG, PISOS";
            string valores = "@idNROREG, @PISOS";
            cmdInsert = new SqlCeCommand();
            cmdInsert.Connection = conex;
            cmdInsert.Parameters.Add("@idNROREG", SqlDbType.Decimal);
            cmdInsert.Parameters.Add("@PISOS", SqlDbType.NVarChar);
            for (int i = 0; i < Cant; i++)
            {
                columnas += ", " + Columna[i];
                valores += ", @" + Columna[i];
                SqlDbType tipo = Tipo[i] == "D" ? SqlDbType.DateTime :
                    (Tipo[i][0] == 'N' || Tipo[i] == "M") ? SqlDbType.Decimal : SqlDbType.NVarChar;
                cmdInsert.Parameters.Add("@" + Columna[i], tipo);
            }
            cmdInsert.CommandText = "INSERT INTO INMUEBLES (" + columnas + ") VALUES (" + valores + ")";
        }

        private void IniciarBarra(int total)
        {
            if (barra == null) return;
            barra.Minimum = 0;
            barra.Value = 0;
            barra.Maximum = total;
            barra.Step = 1;
            barra.Visible = true;
        }

        /// <summary>
        /// Convierte, valida y graba un registro; dato trae el valor de origen de cada columna.
        /// </summary>
        private void Grabar(object[] dato)
        {
            originales++;
            object[] valor = new object[Cant];
            string[] texto = new string[Cant];
            bool cabe = true;
            for (int i = 0; i < Cant; i++)
            {
                if (!Convertir(i, dato[i], out valor[i], out texto[i])) cabe = false;
                // Como en el DBF, un texto que falta queda vacío y no nulo (FL_BAJA = '' es activo),
                // y un importe que falta vale 0 (ClEnviaInmueble no puede enviar un importe nulo).
                if (valor[i] == null && (Tipo[i][0] == 'T' || Tipo[i][0] == 'C')) valor[i] = "";
                if (valor[i] == null && Tipo[i] == "M") valor[i] = 0m;
            }

            // Un valor que no entra en su columna se pierde, y el registro queda en error.
            bool esError = !cabe || Validacion(texto);

            idNROREG++;
            cmdInsert.Parameters["@idNROREG"].Value = idNROREG;
            cmdInsert.Parameters["@PISOS"].Value = viejos ? "VI" : esError ? "ER" : "";
            for (int i = 0; i < Cant; i++)
                cmdInsert.Parameters["@" + Columna[i]].Value = valor[i] ?? DBNull.Value;
            cmdInsert.ExecuteNonQuery();

            if (esError) errores++; else grabados++;
            if (barra != null)
            {
                if (barra.Value < barra.Maximum) barra.PerformStep();
                if (originales % 50 == 0) barra.Refresh();
            }
        }

        private string Resultado()
        {
            int existentes = IBL.ObtenerTotal(conex);
            return originales.ToString() + "," + existentes.ToString() + "," + errores.ToString() + "," + grabados.ToString();
        }

        /// <summary>
        /// Pasa el valor de origen al tipo de la columna i (valor, null si no hay) y al texto con
        /// que lo lee la validación, como lo leería FrmCorrigeGrupoInmuErr de la tabla. Devuelve
        /// false si el valor no se puede guardar en la columna.
        /// </summary>
        private bool Convertir(int i, object origen, out object valor, out string texto)
        {
            valor = null;
            texto = "";
            if (origen == null || origen == DBNull.Value) return true;
            string tipo = Tipo[i];

            if (tipo == "D")
            {
                DateTime fecha;
                if (origen is DateTime) fecha = (DateTime)origen;
                else
                {
                    texto = Convert.ToString(origen).Trim();
                    if (texto == "") return true;
                    if (!DateTime.TryParse(texto, out fecha)) return false;
                }
                // VFP devuelve la fecha vacía como 30/12/1899 (y el Inmuecopi la graba 01/01/1899).
                if (fecha.Year < 1900) { texto = ""; return true; }
                valor = fecha.Date;
                texto = fecha.Date.ToString();
                return true;
            }

            if (tipo[0] == 'N' || tipo == "M")
            {
                decimal numero;
                if (origen is string)
                {
                    texto = ((string)origen).Trim();
                    if (texto == "") return true;
                    if (!LeerDecimal(texto, out numero)) return false;
                }
                else
                {
                    numero = Convert.ToDecimal(origen, CultureInfo.InvariantCulture);
                    texto = Texto(numero);
                }
                if (tipo == "M")
                {
                    numero = Math.Round(numero, 2);
                    if (Math.Abs(numero) >= 10000000000000000m) return false;
                }
                else
                {
                    int digitos = int.Parse(tipo.Substring(1), CultureInfo.InvariantCulture);
                    if (numero != decimal.Truncate(numero)) return false;
                    if (digitos < 28 && Math.Abs(numero) >= (decimal)Math.Pow(10, digitos)) return false;
                }
                valor = numero;
                return true;
            }

            // Texto: sin blancos de relleno, recortado al largo de la columna.
            string s = origen is decimal || origen is double ? Texto(Convert.ToDecimal(origen)) : Convert.ToString(origen);
            int largo = int.Parse(tipo.Substring(1), CultureInfo.InvariantCulture);
            s = s.Trim();
            if (s.Length > largo) s = s.Substring(0, largo);
            if (tipo[0] == 'T' && s != "")
            {
                s = CATXT.adaptaText(s, "I").Trim();
                if (s.Length > largo) s = s.Substring(0, largo).TrimEnd(' ');
            }
            valor = s;
            texto = s;
            return true;
        }

        /// <summary>Un número como texto: entero sin decimales, o con la coma de la cultura.</summary>
        private static string Texto(decimal numero)
        {
            if (numero == decimal.Truncate(numero)) return decimal.Truncate(numero).ToString("0", CultureInfo.InvariantCulture);
            return numero.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>Lee "1234,50", "1234.50" o "1.234,50".</summary>
        private static bool LeerDecimal(string s, out decimal numero)
        {
            if (s.IndexOf(',') >= 0 && s.IndexOf('.') >= 0)
                return decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out numero);
            return decimal.TryParse(s.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out numero);
        }

        /// <summary>Un número de Inmu_exel: la celda vacía vale 0.</summary>
        private static string Numero(string celda)
        {
            return celda == "" ? "0" : celda;
        }

        /// <summary>Distrito o ciudad de la planilla: es un código si la celda es un número entero.</summary>
        private static bool EsCodigo(string celda, bool numerica)
        {
            if (celda == "") return false;
            decimal n;
            if (numerica) return LeerDecimal(celda, out n) && n == decimal.Truncate(n);
            return SoloDigitos(celda);
        }

        /// <summary>El texto de una celda (los números con la coma de la cultura); "" si no hay.</summary>
        private static string Celda(IRow fila, int columna)
        {
            ICell c = columna < 0 ? null : fila.GetCell(columna);
            if (c == null) return "";
            CellType tipo = c.CellType == CellType.Formula ? c.CachedFormulaResultType : c.CellType;
            switch (tipo)
            {
                case CellType.Numeric: return Texto(Convert.ToDecimal(c.NumericCellValue));
                case CellType.String: return (c.StringCellValue ?? "").Trim();
                case CellType.Boolean: return c.BooleanCellValue ? "1" : "0";
                default: return "";
            }
        }
        #endregion

        #region validacion
        /// <summary>
        /// Las reglas de FrmCorrigeGrupoInmuErr.Validacion sobre el registro ya convertido;
        /// devuelve true si el registro es erróneo. Poseedor obligatorio y en ORGANISMO; el
        /// segundo titular, si no es 0, también; departamento obligatorio y distinto de 0,
        /// distrito obligatorio, y los tres en DEPARTAMENTO, DISTRITO y (si hay ciudad) LOCALIDAD;
        /// una ciudad escrita sin código es error; modo de alta, naturaleza jurídica, respaldo
        /// legal, planta, grupo y subgrupo, si vienen, en sus tablas; fechas válidas; AVAL_OPER
        /// 'O' o 'A'; números enteros donde van; las cuatro partidas y planos obligatorios; y
        /// los tres valores con sólo dígitos, punto o coma.
        /// </summary>
        private bool Validacion(string[] r)
        {
            string posee = r[cPOSEEDOR];
            if (posee == "" || posee == "0" || !SoloDigitos(posee) || !Existe("organismo", "org", posee)) return true;

            string tit2 = r[cTITULAR_2];
            if (tit2 != "" && tit2 != "0" && (!SoloDigitos(tit2) || !Existe("organismo", "org", tit2))) return true;

            // Ubicación geográfica.
            string dp = r[cDPT], dist = r[cDIST], ciu = r[cCIU];
            if (dp == "0" || dp == "" || !SoloDigitos(dp)) return true;
            if (dist == "" || !SoloDigitos(dist)) return true;
            if (ciu != "" && !SoloDigitos(ciu)) return true;
            if (ciu == "" && r[cCIUDAD] != "") return true;
            if (!Existe("departamento", "dpto", dp)) return true;
            if (!Existe("distrito", "dpto", dp, "dis", dist)) return true;
            if (ciu != "" && !Existe("localidad", "dpto", dp, "dis", dist, "loc", ciu)) return true;

            // Códigos optativos: si vienen, enteros y en su tabla.
            int[] codigo = { cMOD_ALTA, cNAT_JURI, cRESP_LEG, cPLANTA, cGRUPO, cSUBGRUPO };
            string[] tabla = { "modo_alta", "naturaleza", "respaldo_legal", "planta", "grupo", "subgrupo" };
            string[] clave = { "mod_alta", "nat_juri", "resp_leg", "planta", "grupo_inmu", "sub_grupo" };
            for (int k = 0; k < codigo.Length; k++)
                if (r[codigo[k]] != "" && !SoloDigitos(r[codigo[k]])) return true;
            for (int k = 0; k < codigo.Length; k++)
                if (r[codigo[k]] != "" && !Existe(tabla[k], clave[k], r[codigo[k]])) return true;

            DateTime fecha;
            foreach (int f in Fechas)
                if (r[f] != "" && !DateTime.TryParse(r[f], out fecha)) return true;

            if (r[cAVAL_OPER] != "O" && r[cAVAL_OPER] != "A") return true;

            foreach (int e in Enteros)
                if (r[e] != "" && !SoloDigitos(r[e])) return true;

            // Partida y plano, provinciales y municipales: obligatorios.
            foreach (int p in new int[] { cNROPARPROV, cPLAMENPROV, cNROPARMUNI, cPLAMUNI })
                if (r[p].Trim() == "" || !SoloDigitos(r[p])) return true;

            foreach (int d in Decimales)
                if (r[d] != "" && !SoloDigitos(r[d].Replace(".", "").Replace(",", ""))) return true;

            return false;
        }

        /// <summary>Sólo números, como Validar_Numero_Enteros (que deja pasar el texto vacío).</summary>
        private static bool SoloDigitos(string campo)
        {
            for (int i = 0; i < campo.Length; i++)
                if (!char.IsNumber(campo, i)) return false;
            return true;
        }

        /// <summary>
        /// Si el código está en la tabla, como EsDato: busca la clave con los valores dados y un
        /// resultado 0 o ninguno es "no está". Pares campo, valor.
        /// </summary>
        private bool Existe(string tabla, params string[] par)
        {
            string llave = tabla + "|" + string.Join("|", par);
            bool hay;
            if (existe.TryGetValue(llave, out hay)) return hay;

            SqlCeCommand comando = new SqlCeCommand();
            comando.Connection = conex;
            string donde = "";
            hay = true;
            for (int k = 0; k < par.Length; k += 2)
            {
                long numero;
                if (!long.TryParse(par[k + 1], out numero)) hay = false;
                donde += (donde == "" ? " WHERE " : " AND ") + par[k] + " = @" + par[k];
                comando.Parameters.Add("@" + par[k], SqlDbType.BigInt).Value = numero;
            }
            if (hay)
            {
                comando.CommandText = "SELECT " + par[0] + " FROM " + tabla + donde;
                object res = comando.ExecuteScalar();
                hay = res != null && res != DBNull.Value && Convert.ToInt64(res) != 0;
            }
            existe[llave] = hay;
            return hay;
        }
        #endregion
    }
}
