using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace WFInventario.Logica
{
    /// <summary>
    /// Manejo de planillas Excel (.xls, formato Excel 97-2003) con NPOI, para la pantalla
    /// "MANEJO DE EXCEL" (FrmExcel). La planilla de trabajo tiene dos columnas, como muestra la
    /// pantalla (Columna1 numérica, Columna2 texto, la primera fila con los nombres): son los
    /// USOS de vehículos, código y detalle.
    /// </summary>
    public class ExcelBL
    {
        // Nombre de la planilla que genera GeneraExcel.
        private const string PlanillaUsos = "Usos.xls";
        // Largo del campo DETALLE de usos.dbf (C 30) y de la columna de USOS (nvarchar 30).
        private const int LargoDetalle = 30;

        /// <summary>
        /// Lee la primera hoja de la planilla: la primera fila da los nombres de las columnas y
        /// cada fila siguiente es un registro. Devuelve un DataTable con columnas de texto, los
        /// valores como los muestra Excel en la cultura actual. Si no puede leer la planilla
        /// avisa y devuelve la tabla vacía.
        /// </summary>
        public object cargaExcel(SqlCeConnection conex, string file)
        {
            DataTable dt = new DataTable("Excel");
            try
            {
                ISheet hoja = AbrirPrimeraHoja(file);
                if (hoja == null)
                    return dt;

                IRow titulos = hoja.GetRow(hoja.FirstRowNum);
                int columnas = 0;
                for (int f = hoja.FirstRowNum; f <= hoja.LastRowNum; f++)
                {
                    IRow fila = hoja.GetRow(f);
                    if (fila != null && fila.LastCellNum > columnas)
                        columnas = fila.LastCellNum;
                }

                // Nombres de columna: el texto de la primera fila; si falta o se repite, "ColumnaN".
                for (int c = 0; c < columnas; c++)
                {
                    string nombre = titulos == null ? "" : TextoCelda(titulos.GetCell(c)).Trim();
                    if (nombre == "" || dt.Columns.Contains(nombre))
                        nombre = "Columna" + (c + 1).ToString();
                    dt.Columns.Add(nombre, typeof(string));
                }

                for (int f = hoja.FirstRowNum + 1; f <= hoja.LastRowNum; f++)
                {
                    IRow fila = hoja.GetRow(f);
                    if (fila == null)
                        continue;
                    DataRow registro = dt.NewRow();
                    bool vacia = true;
                    for (int c = 0; c < columnas; c++)
                    {
                        string valor = TextoCelda(fila.GetCell(c));
                        if (valor.Trim() != "")
                            vacia = false;
                        registro[c] = valor;
                    }
                    // Las filas en blanco (con formato pero sin datos) no se muestran.
                    if (!vacia)
                        dt.Rows.Add(registro);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error Leyendo EXCEL",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return dt;
        }

        /// <summary>
        /// Genera la planilla Usos.xls en la carpeta elegida con la tabla USOS (COD, DETALLE),
        /// ordenada por código; la primera fila lleva los nombres de las columnas. Si ya existe
        /// la reemplaza. Devuelve el nombre del archivo generado, o "" si hubo un error.
        /// </summary>
        public string GeneraExcel(SqlCeConnection conex, string folder)
        {
            string archivo = Path.Combine(folder, PlanillaUsos);
            try
            {
                HSSFWorkbook libro = new HSSFWorkbook();
                ISheet hoja = libro.CreateSheet("USOS");

                ICellStyle estiloTitulo = libro.CreateCellStyle();
                IFont negrita = libro.CreateFont();
                negrita.Boldweight = (short)FontBoldWeight.Bold;
                estiloTitulo.SetFont(negrita);

                IRow titulos = hoja.CreateRow(0);
                titulos.CreateCell(0).SetCellValue("COD");
                titulos.CreateCell(1).SetCellValue("DETALLE");
                titulos.GetCell(0).CellStyle = estiloTitulo;
                titulos.GetCell(1).CellStyle = estiloTitulo;

                string miSelect = "SELECT cod, detalle FROM usos ORDER BY cod";
                SqlCeCommand cmd = new SqlCeCommand(miSelect, conex);
                int f = 0;
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        f++;
                        IRow fila = hoja.CreateRow(f);
                        fila.CreateCell(0).SetCellValue(Convert.ToDouble(reader["cod"]));
                        fila.CreateCell(1).SetCellValue(Convert.ToString(reader["detalle"]));
                    }
                }

                // Ancho en 1/256 de carácter.
                hoja.SetColumnWidth(0, 8 * 256);
                hoja.SetColumnWidth(1, (LargoDetalle + 2) * 256);

                using (FileStream fs = new FileStream(archivo, FileMode.Create, FileAccess.Write))
                {
                    libro.Write(fs);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error Generando EXCEL",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            return Path.GetFileName(archivo);
        }

        /// <summary>
        /// Lee la planilla (primera hoja, primera fila de títulos; Columna1 = código, Columna2 =
        /// detalle) y la graba en la tabla usos de la carpeta sismue (usos.dbf, COD N(2) y
        /// DETALLE C(30)), que antes se vacía como en ClEnviaUsos. Las filas sin código numérico
        /// entero entre 0 y 99 no se graban y cuentan como error; las filas en blanco se saltean.
        /// Devuelve "grabados,leidos,errores"; si la tabla no se pudo grabar avisa y devuelve
        /// "0,leidos,errores".
        /// </summary>
        public string GeneraDBF(SqlCeConnection conex, string file)
        {
            int leidos = 0;
            int grabados = 0;
            int errores = 0;
            string folder_DBF = AppDomain.CurrentDomain.BaseDirectory + "sismue";
            // CR+LF separa las líneas del script que recibe ExecScript.
            string _crlf = (Convert.ToChar(13)).ToString() + (Convert.ToChar(10)).ToString();

            ISheet hoja = null;
            try
            {
                hoja = AbrirPrimeraHoja(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error Leyendo EXCEL",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (hoja == null)
                return "0,0,0";

            OleDbConnection conDBF_VFP = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
            string vfpInsert = "";
            try
            {
                conDBF_VFP.Open();

                // PACK requiere uso exclusivo: DELETE ALL solo marca los registros.
                string script = @"SET EXCLUSIVE ON " + _crlf +
                                "USE usos " + _crlf +
                                "DELETE ALL" + _crlf +
                                "PACK";
                OleDbCommand OleDb_CMD = new OleDbCommand();
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = script;
                OleDb_CMD.Connection = conDBF_VFP;
                OleDb_CMD.ExecuteNonQuery();

                vfpInsert = "INSERT INTO usos (cod, detalle) VALUES (?,?)";
                for (int f = hoja.FirstRowNum + 1; f <= hoja.LastRowNum; f++)
                {
                    IRow fila = hoja.GetRow(f);
                    if (fila == null)
                        continue;
                    ICell celCod = fila.GetCell(0);
                    string detalle = TextoCelda(fila.GetCell(1)).Trim();
                    if (TextoCelda(celCod).Trim() == "" && detalle == "")
                        continue;
                    leidos++;

                    decimal cod;
                    if (!CodigoCelda(celCod, out cod))
                    {
                        errores++;
                        continue;
                    }
                    if (detalle.Length > LargoDetalle)
                        detalle = detalle.Substring(0, LargoDetalle);

                    // Los ? se enlazan por posición: cod antes que detalle.
                    OleDbCommand comando = new OleDbCommand(vfpInsert);
                    OleDbParameterCollection parametros = comando.Parameters;
                    parametros.Add("cod", OleDbType.Decimal);
                    parametros["cod"].Value = cod;
                    parametros.Add("detalle", OleDbType.VarChar);
                    parametros["detalle"].Value = detalle;
                    comando.Connection = conDBF_VFP;
                    comando.ExecuteNonQuery();
                    grabados++;
                }

                script = @"SET EXCLUSIVE OFF " + _crlf +
                         "USE usos " + _crlf +
                         "CLOSE DATABASES";
                OleDb_CMD = new OleDbCommand();
                OleDb_CMD.CommandType = CommandType.StoredProcedure;
                OleDb_CMD.CommandText = "ExecScript";
                OleDb_CMD.Parameters.Add("myScript", OleDbType.Char).Value = script;
                OleDb_CMD.Connection = conDBF_VFP;
                OleDb_CMD.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Error Generando DBF usos",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show("Datos: " + vfpInsert, "SELECT del Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                grabados = 0;
            }
            finally
            {
                conDBF_VFP.Close();
            }

            return grabados.ToString() + "," + leidos.ToString() + "," + errores.ToString();
        }

        //------------------------ FUNCIONES ---------------------------

        /// <summary>
        /// Abre el .xls y devuelve su primera hoja (null si el libro no tiene hojas). El archivo
        /// se lee entero y se cierra enseguida, y se comparte para poder leerlo aunque Excel lo
        /// tenga abierto.
        /// </summary>
        private ISheet AbrirPrimeraHoja(string file)
        {
            HSSFWorkbook libro;
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                libro = new HSSFWorkbook(fs);
            }
            if (libro.NumberOfSheets == 0)
                return null;
            return libro.GetSheetAt(0);
        }

        /// <summary>
        /// El valor de la celda como texto en la cultura actual: números sin separador de miles
        /// (11, 1234,5), fechas cortas (dd/MM/yyyy), y de las fórmulas su último resultado.
        /// </summary>
        private string TextoCelda(ICell celda)
        {
            if (celda == null)
                return "";
            CellType tipo = celda.CellType;
            if (tipo == CellType.Formula)
                tipo = celda.CachedFormulaResultType;
            switch (tipo)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(celda))
                    {
                        DateTime fecha = celda.DateCellValue;
                        return fecha.TimeOfDay == TimeSpan.Zero ? fecha.ToShortDateString() : fecha.ToString(CultureInfo.CurrentCulture);
                    }
                    return celda.NumericCellValue.ToString(CultureInfo.CurrentCulture);
                case CellType.String:
                    return celda.StringCellValue ?? "";
                case CellType.Boolean:
                    return celda.BooleanCellValue ? "VERDADERO" : "FALSO";
                case CellType.Error:
                    return "#ERROR";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Código de usos de la celda: un número entero entre 0 y 99, sea celda numérica o texto
        /// (en la cultura actual o con punto decimal).
        /// </summary>
        private bool CodigoCelda(ICell celda, out decimal cod)
        {
            cod = 0;
            if (celda == null)
                return false;
            CellType tipo = celda.CellType;
            if (tipo == CellType.Formula)
                tipo = celda.CachedFormulaResultType;
            if (tipo == CellType.Numeric)
            {
                cod = Convert.ToDecimal(celda.NumericCellValue);
            }
            else
            {
                string texto = TextoCelda(celda).Trim();
                if (!decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out cod) &&
                    !decimal.TryParse(texto, NumberStyles.Number, CultureInfo.InvariantCulture, out cod))
                    return false;
            }
            return cod == decimal.Truncate(cod) && cod >= 0 && cod <= 99;
        }
    }
}
