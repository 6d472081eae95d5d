/*
 * Loads a local RDLC report with a caller-supplied data list and optional "name|value" parameters,
 * then shows it in the viewer, writes it to a PDF opened through xdg-open, or saves it as Excel or
 * Word through a save dialog. The constructor fixes the report path, output mode and file filter,
 * and the form's Load handler performs the rendering. Subreports are filled on demand by a handler
 * that queries the shared SQL CE connection, choosing the query by subreport name and, for
 * description subreports, by the public Que code.
 */
using System;
using System.Linq;

using System.Windows.Forms;

using Microsoft.Reporting.WinForms;
using WFInventario.Logica;
using System.Data.SqlServerCe;
using System.Data;
using System.IO;
namespace WFInventario
{
    public partial class FrmPrintView : Form
    {

        ClComunesBL Comun = new ClComunesBL();

        /// <summary>
        /// Full path of the .rdlc file under the application's Reportes folder, set once in the
        /// constructor.
        /// </summary>
        String rptact;
        /// <summary>
        /// Main data for the report, bound as "DataSet1" in Load; the report definition must
        /// declare a dataset with that name.
        /// </summary>
        Object lst;
        /// <summary>
        /// Connection used only by the subreport handler, so it must stay usable for as long as the
        /// report renders.
        /// </summary>
        SqlCeConnection conex = null;
        /// <summary>
        /// Selects which lookup query the description subreports run; the recognised codes are RE,
        /// NO, CU, PR and UG.
        /// </summary>
        public string Que;
        /// <summary>
        /// Comma-separated list of name|value pairs, for example "RPOrga|01,RPDepe|02"; an empty
        /// string means no parameters.
        /// </summary>
        string parametros;
        string pNombreDelParametro = "";
        string pDatosDelParametro = "";
        /// <summary>
        /// TipoP is the output mode and doubles as the render format name; Filtro and Extension are
        /// set only for Excel and Word and are used by the save dialog.
        /// </summary>
        string TipoP, Filtro,Extension;
        string path = System.AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Output PDF file name, relative to the current directory, for example "Inventario.rdlc"
        /// becomes "Inventario.pdf".
        /// </summary>
        string r_nombre = "";
        /// <summary>
        /// cuento counts PDF retries and reintentos holds the retry text appended to the warning
        /// message.
        /// </summary>
        int cuento = 0;
        string reintentos = "";


        /// <summary>
        /// pTipo "Excel", "Word" or "PDF" chooses an export; any other value, including null,
        /// becomes "Listar", which shows the report on screen.
        /// </summary>
        public FrmPrintView(string nombrereporte, object lista, string pQue, SqlCeConnection Conexion,string pSpar, string pTipo)
        {
            InitializeComponent();
            // Replace swaps every occurrence of "rdlc" in the name, not only the extension.
            r_nombre = nombrereporte.Replace("rdlc", "pdf");
            rptact = path + "Reportes\\" + nombrereporte;
            lst = lista;
            conex = Conexion;
            Que = pQue;
            parametros = pSpar;
            TipoP = pTipo;

            if (TipoP == "Excel")
            {
                Filtro = "Archivos Excel (*.xls)|*.xls";
                Extension = ".xls";
            }
            else if (TipoP == "Word")
            {
                Filtro = "Archivos Word (*.doc)|*.doc";
                Extension = ".doc";
            }
            else if (TipoP == "PDF")
            {
                Filtro = "Archivos PDF (*.pdf)|*.pdf";
                Extension = ".pdf";
            }
            else TipoP = "Listar";
        }

        /// <summary>
        /// Runs once when the form loads: binds data and parameters, hooks subreport processing,
        /// then branches on TipoP; every export path closes the form itself.
        /// </summary>
        private void FormPrintView_Load(object sender, EventArgs e)
        {
            Microsoft.Reporting.WinForms.Warning[] warnings;
            string[] streamIds;
            string mimeType = string.Empty;
            string encoding = string.Empty;
            string filenameExtension = string.Empty;
            ReportDataSource rdc = new ReportDataSource();

            reportViewer1.ProcessingMode = ProcessingMode.Local;
            reportViewer1.LocalReport.ReportPath = rptact;

            rdc.Name = "DataSet1";
            rdc.Value = lst;
            // "RPOrga|01,RPDepe|02" splits into two entries that become two ReportParameters; an
            // empty string splits into one empty entry, which the check below treats as no
            // parameters.
            char[] delimit = new char[] { ',' };
            string[] parametrosv = parametros.Split(delimit);
            var cant = parametrosv.Count();
            if (cant > 0  && parametrosv[0]!= "")
            {
                ReportParameter[] rptParams = new ReportParameter[cant];
                int z = 0;
                foreach (var sParam in parametrosv)
                {

                    char[] delimit2 = new char[] { '|' };
                    // Each entry must contain a '|', since an entry without one leaves
                    // parametrosv2 with a single element and indexing [1] throws.
                    string[] parametrosv2 = sParam.Split(delimit2);

                    pNombreDelParametro = parametrosv2[0];
                    pDatosDelParametro = parametrosv2[1];
                    rptParams[z] = new ReportParameter(pNombreDelParametro,pDatosDelParametro);
                    z++;
               }
                // Parameters are set before the data source and before any render, so the report
                // sees them on first processing.
                reportViewer1.LocalReport.SetParameters(rptParams);
            }
            // Clearing first keeps "DataSet1" as the only main data source even if the viewer had
            // one already.
            reportViewer1.LocalReport.DataSources.Clear();
            reportViewer1.LocalReport.DataSources.Add(rdc);

            // Subscribed before RefreshReport or Render, because subreports are requested during
            // processing and need this handler to receive data.
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(reportViewer1_suberport1);

            if (TipoP == "Listar")
            {
                reportViewer1.RefreshReport();
            }
            else if (TipoP == "PDF")
            {

                // Loop lets the user retry when the PDF cannot be replaced or opened, typically
                // because a viewer still holds the file; a success path or Cancel ends it.
                while (true)
                {
                    try
                    {

                        // Any existing PDF is removed first; an exception here skips rendering and
                        // goes to the retry prompt.
                        File.Delete(r_nombre);
                        try
                        {
                            // A render or write failure is reported and the handler returns, which
                            // ends the loop and leaves the form open.
                            byte[] bytes = reportViewer1.LocalReport.Render(TipoP, null, out mimeType, out encoding, out filenameExtension, out streamIds, out warnings);
                            using (FileStream fs = new FileStream(r_nombre, FileMode.OpenOrCreate, FileAccess.Write))
                            {
                                fs.Write(bytes, 0, bytes.Length);
                                fs.Close();
                            }
                        }
                        catch (Exception e1)
                        {
                            MessageBox.Show("PDF ERROR: " + (e1.InnerException ?? e1).Message, "ERROR ", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;
                        }



                        System.Diagnostics.Process printReportProcess = new System.Diagnostics.Process();
                        // Bajo Mono el .pdf no se abre por asociación: se lo pasa a xdg-open, que abre el visor.
                        printReportProcess.StartInfo.FileName = "xdg-open";
                        // The name is quoted so that a path containing spaces reaches xdg-open as
                        // one argument.
                        printReportProcess.StartInfo.Arguments = "\"" + r_nombre + "\"";
                        printReportProcess.Start();
                        // Close is called from within Load once the viewer process has been
                        // started.
                        this.Close();
                    }
                    catch (Exception)
                    {
                        // The text grows with the retry count, for example after two retries it
                        // ends with "REINTENTOS sin Salir de la Vista => 2".
                        DialogResult rdc1 = MessageBox.Show("Salir de la vista en PDF del archivo :=> \"" + r_nombre + "\" \n y luego Reintentar." + reintentos , "ERROR ", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        if (rdc1 == DialogResult.Cancel)
                        {
                            this.Close();
                            break;
                        }
                        else
                        {
                            cuento++;
                            reintentos = "\n \n REINTENTOS sin Salir de la Vista => " + cuento;
                            continue;
                        }
                    }
                    // Reached only after the try block completes, so a successful save and open
                    // leaves the loop.
                    break;
                }
            }
            else
            {
                Microsoft.Reporting.WinForms.Warning[] warnings1;
                string[] streamIds1;
                string mimeType1 = string.Empty;
                string encoding1 = string.Empty;
                string filenameExtension1 = string.Empty;
                // The report is rendered before the dialog is shown, so a cancelled dialog
                // discards the bytes; render errors here are not caught in this handler.
                byte[] bytes1 = reportViewer1.LocalReport.Render(TipoP, null, out mimeType1, out encoding1, out filenameExtension1, out streamIds1, out warnings1);
                FileStream stream;
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = Filtro;
                save.RestoreDirectory = true;
                // Suggested name combines mode and extension, for example "RPT_Excel.xls".
                save.FileName = "RPT_" + TipoP + Extension;

                if (save.ShowDialog() == DialogResult.OK)
                {
                    if ((stream = (FileStream)save.OpenFile()) != null)
                    {
                        stream.Write(bytes1, 0, bytes1.Length);
                        stream.Close();
                    }
                }
                // The form closes whether or not the user saved a file.
                this.Close();
            }
        }

        /// <summary>
        /// Called by the report engine for each subreport instance; it queries using the
        /// subreport's parameters and attaches the result under the first data source name the
        /// subreport declares.
        /// </summary>
        void reportViewer1_suberport1(object sender, SubreportProcessingEventArgs e)
        {
            try
            {


                String pDataSourceName = e.DataSourceNames[0];
                // A new command and adapter per call, each with its own parameter list, so values
                // from one subreport never carry over to another.
                SqlCeCommand command = new SqlCeCommand();
                command.Connection = conex;
                SqlCeDataAdapter adapter = new SqlCeDataAdapter();
                adapter.SelectCommand = command;
                DataTable titulo = new DataTable();
                string pOrgRep;
                string pDeRip;
                string pReRtip;
                string sSql;
                // e.ReportPath holds the subreport name; a name matching no case adds no data
                // source.
                switch ((string)e.ReportPath)
                {
                    case "SR_Orga_Titu":
                        // Values.First() takes the first value of each parameter; a missing
                        // parameter name throws and is reported by the general catch.
                        pOrgRep = e.Parameters["RPOrga"].Values.First();
                        command.CommandText = "SELECT org, nombre from organismo where org = @org";
                        command.Parameters.AddWithValue("@org", pOrgRep);
                        adapter.Fill(titulo);
                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;
                    case "SR_Depe_Titu":
                        pOrgRep = e.Parameters["RPOrga"].Values.First();
                        pDeRip = e.Parameters["RPDepe"].Values.First();
                        command.CommandText = "SELECT org, dep, nombre from dependencia where org = @org and dep = @dep";
                        command.Parameters.AddWithValue("@org", pOrgRep);
                        command.Parameters.AddWithValue("@dep", pDeRip);
                        adapter.Fill(titulo);
                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;
                    case "SR_Repa_Titu":
                        pOrgRep = e.Parameters["RPOrga"].Values.First();
                        pDeRip = e.Parameters["RPDepe"].Values.First();
                        pReRtip = e.Parameters["RPRepa"].Values.First();
                        command.CommandText = "SELECT org, dep, rep, nombre from reparticion where org = @org and dep = @dep" +
                            " and rep = @rep";
                        command.Parameters.AddWithValue("@org", pOrgRep);
                        command.Parameters.AddWithValue("@dep", pDeRip);
                        command.Parameters.AddWithValue("@rep", pReRtip);
                        adapter.Fill(titulo);
                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;
                    case "SR_Inciso_Titu":
                        sSql = e.Parameters["RPInci"].Values.First();
                        command.CommandText = "SELECT TITULO from INCISO where INCISO = @valor";
                        command.Parameters.AddWithValue("@valor", sSql);
                        adapter.Fill(titulo);
                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;
                    case "SR_Parpri_Titu":
                        sSql = e.Parameters["RPPrin"].Values.First();
                        command.CommandText = "SELECT TITULO from PARPRI where idPARPRI = @valor";
                        command.Parameters.AddWithValue("@valor", sSql);
                        adapter.Fill(titulo);
                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;
                    case "SR_Cuenta_Titu":
                        sSql = e.Parameters["RPCuen"].Values.First();
                        command.CommandText = "SELECT DETALLE as TITULO from CUENTA where CUENTA = @valor";
                        command.Parameters.AddWithValue("@valor", sSql);
                        adapter.Fill(titulo);
                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;
                    case "SR_Descripcion1_Titu":
                        sSql = e.Parameters["RPPara1"].Values.First();
                        if (Que == "RE") command.CommandText = "SELECT NOMBRE as DESCRIP from ORGANISMO where ORG = @valor";
                        // NO and CU run the same account lookup; if Que matches none of the codes
                        // the command has no text and the exception from Fill is shown by a catch
                        // below.
                        if (Que == "NO") command.CommandText = "SELECT DETALLE as DESCRIP from CUENTA where CUENTA = @valor";
                        if (Que == "CU") command.CommandText = "SELECT DETALLE as DESCRIP from CUENTA where CUENTA = @valor";
                        if (Que == "PR") command.CommandText = "SELECT TITULO as DESCRIP from INCISO where INCISO = @valor";
                        if (Que == "UG") command.CommandText = "SELECT NOMBRE as DESCRIP from DEPARTAMENTO where DPTO = @valor";
                        command.Parameters.AddWithValue("@valor", sSql);
                        adapter.Fill(titulo);

                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;
                    case "SR_Descripcion2_Titu":
                        sSql = e.Parameters["RPPara2"].Values.First();
                        // Only RE, PR and UG have a second description query.
                        if (Que == "RE") command.CommandText = "SELECT NOMBRE as DESCRIP from DEPENDENCIA where idDEPENDENCIA = @valor";
                        if (Que == "PR") command.CommandText = "SELECT TITULO as DESCRIP from PARPRI where idPARPRI = @valor";
                        if (Que == "UG") command.CommandText = "SELECT NOMBRE as DESCRIP from DISTRITO where idDISTRITO = @valor";
                        command.Parameters.AddWithValue("@valor", sSql);
                        adapter.Fill(titulo);
                        e.DataSources.Add(new ReportDataSource(pDataSourceName, titulo));
                        break;


                }

            }
            catch (SqlCeException e1)
            {
                // SQL CE errors are shown and swallowed, so the subreport renders without its data
                // source instead of stopping the report.
                MessageBox.Show("SQLCEEXEP: " + e1.Message, "ERROR SQLCE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception e1)
            {
                MessageBox.Show("EXEP: " + (e1.InnerException ?? e1).Message, "ERROR ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
