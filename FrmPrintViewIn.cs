/*
 * Shows or exports a local RDLC report from the Reportes folder under the application's base
 * directory. The constructor stores the report path, the bound data, the parameter string and the
 * output type, and derives a file filter, an extension and an output name for it. When the form
 * loads, the data is bound as the "ControlVehiculos" data source and parameters are built from the
 * string plus an "Observ" parameter. The report is then either shown in the viewer, rendered to
 * PDF and opened with xdg-open, or rendered to Excel or Word and saved through a dialog; the
 * export paths close the form afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;
using WFInventario.Logica;
using System.IO;
using System.Data.SqlServerCe;

namespace WFInventario
{
    public partial class FrmPrintViewIn : Form
    {
        /// <summary>
        /// pSpar holds report parameters as "name|value" pairs joined by commas; pTipo selects
        /// "Excel", "Word", "PDF" or, for any other value, on-screen listing.
        /// </summary>
        public FrmPrintViewIn(string nombrereporte, object lista, string pQue, SqlCeConnection Conexion, string pSpar, string pTipo)
        {
            InitializeComponent();
            string RuteInicio = AppDomain.CurrentDomain.BaseDirectory;
            // For example, a base directory of "C:\App\" and "Inv.rdlc" give
            // "C:\App\Reportes\Inv.rdlc".
            rptact = RuteInicio + @"Reportes\" + nombrereporte;
            lst = lista;
            conex = Conexion;
            Que = pQue;
            parametros = pSpar;
            TipoP = pTipo;
            // When TipoP becomes "Listar", Filtro, Extension and r_nombre are left null, since
            // only the export branches read them.
            if (TipoP == "Excel")
            {
                Filtro = "Archivos Excel (*.xls)|*.xls";
                Extension = ".xls";
                // Replace swaps every "rdlc" in the name, so "Inv.rdlc" becomes "Inv.xls";
                // r_nombre holds no folder.
                r_nombre = nombrereporte.Replace("rdlc", "xls");
            }
            else
                if (TipoP == "Word")
                {
                    Filtro = "Archivos Word (*.doc)|*.doc";
                    Extension = ".doc";
                    r_nombre = nombrereporte.Replace("rdlc", "doc");
                }
                else
                    if (TipoP == "PDF")
                    {
                        Filtro = "Archivos PDF (*.pdf)|*.pdf";
                        Extension = ".pdf";
                        r_nombre = nombrereporte.Replace("rdlc", "pdf");
                    }
                    else
                        TipoP = "Listar";
        }

        string rptact;
        SqlCeConnection conex = null;
        /// <summary>
        /// Bound as the report data source value as it is.
        /// </summary>
        object lst;       
        /// <summary>
        /// Sent to the report as the "Observ" parameter.
        /// </summary>
        public string Que;
        private string parametros;
        private string TipoP;
        private string Filtro;
        private string Extension;
        private string r_nombre;
        /// <summary>
        /// Counts PDF retries; reintentos holds the text appended to the retry prompt.
        /// </summary>
        private int cuento;
        private string reintentos;
        private string pNombreDelParametro = "";
        private string pDatosDelParametro = "";

        private void FrmPrintViewIn_Load(object sender, EventArgs e)
        {
            reportViewer1.ProcessingMode = ProcessingMode.Local;
            reportViewer1.LocalReport.ReportPath = rptact;
            ReportDataSource mes = new ReportDataSource();
            // This name must match the dataset name inside the RDLC file.
            mes.Name = "ControlVehiculos";
            mes.Value = lst;
            char[] delimitador1 = { ',' };
            // "A|1,B|2" splits into two entries; an empty string still yields one empty entry.
            String[] ArrPar = parametros.Split(delimitador1); /* Divide en Dos en delimitador */
            int cuantosP = ArrPar.Count();
            // One slot per pair plus one for Observ: "A|1,B|2" gives 3 slots, while an empty
            // parametros gives 1.
            ReportParameter[] param = new ReportParameter[ArrPar[0] != "" ? cuantosP + 1 : 1];
            int I = 0;
            if (cuantosP > 0 && ArrPar[0]!="")
            {
                foreach (String emple in ArrPar)
                {
                    char[] delimitador = { '|' };
                    // Each entry needs a '|' so that Arreglo[1] exists.
                    String[] Arreglo = emple.Split(delimitador); /* Divide en Dos en delimitador */
                    pNombreDelParametro = Arreglo[0];
                    pDatosDelParametro = Arreglo[1];
                    param[I] = new ReportParameter(pNombreDelParametro, pDatosDelParametro);
                    I++;
                }
            }
            param[I] = new ReportParameter("Observ", Que);
            if (param.Count() != 0)
            {
                reportViewer1.LocalReport.SetParameters(param);
            }
            // Cleared first so the report is bound to this single source.
            reportViewer1.LocalReport.DataSources.Clear();
            reportViewer1.LocalReport.DataSources.Add(mes);
            // Only "Listar" shows the report in the viewer; the other types render it off screen.
            if (TipoP == "Listar")
                reportViewer1.RefreshReport();
            else if (TipoP == "PDF")
                    {
                        // Repeats the export until it succeeds or the user cancels; a failure to
                        // delete or render, such as the PDF still being open elsewhere, lands in
                        // the outer catch.
                        while (true)
                        {
                            try
                            {
                                // Removes an earlier export of the same name; the relative name
                                // resolves against the current working directory.
                                File.Delete(r_nombre);
                                Warning[] warnings;
                                string[] streamIds;
                                string mimeType = string.Empty;
                                string encoding = string.Empty;
                                string extension = string.Empty;


                                //Export the RDLC Report to Byte Array.
                                byte[] bytes = reportViewer1.LocalReport.Render(TipoP, null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                                //Write the contents into a file PDF
                                try
                                {
                                    // After the delete, OpenOrCreate makes a new file; a write
                                    // error shows a message and returns without closing the form.
                                    FileStream fs = new FileStream(r_nombre, FileMode.OpenOrCreate, FileAccess.Write);
                                    fs.Write(bytes, 0, bytes.Length);
                                    fs.Close();
                                }catch(Exception v)
                                {   MessageBox.Show("PDF ERROR: "+v.InnerException.Message, "ERROR ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;

                                }

                                //Launch the Windows Default PDF viewer
                                System.Diagnostics.Process process = new System.Diagnostics.Process();
                                // Bajo Mono el .pdf no se abre por asociación: se lo pasa a xdg-open, que abre el visor.
                                process.StartInfo.FileName = "xdg-open";
                                // The quotes keep a name containing spaces as one argument.
                                process.StartInfo.Arguments = "\"" + r_nombre + "\"";
                                process.Start();
                                Close();
                                //Esto solo Pa que no se reptia el exp.
                                break;

                            }
                            catch (Exception)
                            {

                                // reintentos starts null, which concatenates as empty, so the
                                // first prompt shows no count.
                                DialogResult dr = MessageBox.Show("Salir de la vista en PDF del archivo :=> \"" + r_nombre + "\" \n y luego Reintentar." + reintentos, "ERROR ", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                                
                                if (dr == DialogResult.Cancel)
                                {
                                    Close();
                                    break;
                                }
                                else
                                {
                                    cuento++;
                                    // After two retries the prompt ends with "=> 2".
                                    reintentos = "\n \n REINTENTOS sin Salir de la Vista => " + cuento.ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        Warning[] warnings;
                        string[] streamIds;
                        string mimeType = string.Empty;
                        string encoding = string.Empty;
                        string extension = string.Empty;
                        // TipoP is "Excel" or "Word" here and is passed as the render format name.
                        byte[] bytes = reportViewer1.LocalReport.Render(TipoP, null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                        FileStream stream;
                        SaveFileDialog dialog = new SaveFileDialog();
                        dialog.Filter = Filtro;
                        dialog.RestoreDirectory = true;
                        // Proposes r_nombre, such as "Inv.xls", as the default file name.
                        dialog.FileName = r_nombre;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // OpenFile returns a Stream, which is cast to FileStream before
                            // writing.
                            if ((stream = (FileStream)dialog.OpenFile()) != null)
                            {
                                stream.Write(bytes, 0, bytes.Length);
                                stream.Close();
                            }
                        }
                        // The form closes whether the user saved or cancelled.
                        Close();
                    }
        }

        /// <summary>
        /// Wired to the viewer's Load event in the designer; it does nothing.
        /// </summary>
        private void reportViewer1_Load(object sender, EventArgs e)
        {

        }
    }
}
