/*
 * Moves vehicle inventory data between the local SQL Server CE database and ARJ archives named
 * envioaut.arj. The sending path asks what to send, calls ClEnviaVehiculos, and then expects
 * autocopi.dbf/.dbt in the sismue folder. When the error table has rows, it also writes a
 * pipe-delimited EVehiculos.txt, packs the files with arj.exe, copies the archive to a folder the
 * user picks, and logs the outcome as an event. The receiving paths let the user pick an archive
 * and extract it through CargaDatosEnvio into sismue as autos.dbf/.dbt, then either open a viewing
 * form or load the data into work tables. The public entry points store the connection in a shared
 * field that GeneraEvehiculosTXT reads, so one of them must run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;


using System.Data;
using WFInventario.Logica;

using System.IO;
using System.ComponentModel;
using Microsoft.Win32;

namespace WFInventario
{
    public class ClEnvioVehiculos
    {
        #region Variables

        /// <summary>
        /// Set by each public entry point that receives a connection. GeneraEvehiculosTXT reads it
        /// without a parameter, so calling that method before any entry point passes null to
        /// ObtenerTodos.
        /// </summary>
        SqlCeConnection conex = null;

        /// <summary>
        /// Application base directory; "sismue" is appended to it directly to form the working
        /// folder for generated and exported files.
        /// </summary>
        string folder = AppDomain.CurrentDomain.BaseDirectory;

        ErrorVehiculosBL EVBL = new ErrorVehiculosBL();


        #endregion

        /// <summary>
        /// Runs the whole sending flow on the UI thread: choose scope, generate data, archive it,
        /// copy it out, then log. If the selection dialog reports IsExit, nothing is generated and
        /// nothing is logged.
        /// </summary>
        public void EnvioVehiculos(SqlCeConnection conexion)
        {
            conex = conexion;

            using (FrmSelRepEnvio f1 = new FrmSelRepEnvio(conex))
            {
                f1.ShowDialog();
                f1.Focus();
                if (!f1.IsExit)
                {
                    // IsDonde from the dialog selects which records are counted and sent, and it
                    // is echoed in the log text when there is nothing to send.
                    string Donde = f1.IsDonde;

                    ClEnviaVehiculos objeto = new ClEnviaVehiculos();
                    DateTime? fecinici = null;
                    DateTime? fecfin = null;
                    // resUlt stays "OK" only if no failure branch below runs; each failure branch
                    // sets it to "Err" and fills errDesc for the log entry.
                    string resUlt = "OK";
                    string errDesc = "";
                    string folder1 = folder + "sismue";
                    
                    // The count is only shown in the wait form's caption; it does not decide
                    // whether sending continues.
                    int cantidad = objeto.CuentaEnvioVehi(conex, Donde);
                    FrmEsperar x = new FrmEsperar("Envio " + cantidad + " registros de Vehículos...");
                    x.Show();
                    x.Refresh();
                    // fecinici and fecfin bracket only the EnviaVehiculos call, so the logged
                    // times leave out the folder dialog and compression.
                    fecinici = DateTime.Now;
                    x.Cursor = Cursors.WaitCursor;
                    // Lets the wait form paint before EnviaVehiculos blocks the UI thread.
                    Application.DoEvents();
                    string Respuesta = objeto.EnviaVehiculos(conex, Donde);
                    fecfin = DateTime.Now;
                    x.Cursor = Cursors.Default;
                    x.Close();
                    // "OK" means data was generated and "NF" means there was nothing to send; any
                    // other reply is treated as a generation error.
                    if (Respuesta == "OK")
                    {
                        string file = folder1 + "\\autocopi.dbf";
                        if (File.Exists(file))
                        {

                            string Dir = folder1;
                            // A non-zero count of error rows both regenerates EVehiculos.txt and
                            // adds it to the archive. With zero rows, any older EVehiculos.txt
                            // left in sismue is not archived.
                            int Total = EVBL.ObtenerTotal(conex);
                            if (Total != 0)
                            {
                                GeneraEvehiculosTXT();

                            }

                            List<string> filepaths = new List<string>();
                            filepaths.Add(AppDomain.CurrentDomain.BaseDirectory + "sismue\\autocopi.dbf");
                            filepaths.Add(AppDomain.CurrentDomain.BaseDirectory + "sismue\\autocopi.dbt");
                            
                            if (Total != 0)
                                filepaths.Add(AppDomain.CurrentDomain.BaseDirectory + "sismue\\EVehiculos.txt");

                            if (File.Exists(file))
                            {
                                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                                {
                                    Boolean Continuar = true;
                                    // Every pass that completes sets Continuar to false (archive
                                    // copied, arj failed to start, or dialog cancelled), so the
                                    // folder dialog is shown once per send.
                                    while (Continuar)
                                    {
                                        fbd.Description = "Seleccionar Carpeta donde COPIARÁ el Archivo";
                                        fbd.ShowNewFolderButton = false;
                                        fbd.RootFolder = Environment.SpecialFolder.MyComputer;

                                        if (fbd.ShowDialog() == DialogResult.OK)
                                        {

                                            string rutaDestino = fbd.SelectedPath;
                                            string rutaArchivo = rutaDestino + "\\envioaut.arj";
                                            // The old archive at the destination is removed first
                                            // because FileInfo.CopyTo below does not overwrite.
                                            // Resetting the attributes to Normal lets a read-only
                                            // file be deleted.
                                            if (File.Exists(rutaArchivo))
                                            {
                                                File.SetAttributes(rutaArchivo, FileAttributes.Normal);
                                                File.Delete(rutaArchivo);
                                            }

                                            // ARJ

                                            string filename = "arj.exe";
                                            string archiOrigen = folder1 + "\\envioaut.arj";
                                            // The previous archive in sismue is removed so the "a"
                                            // command builds a new archive holding only this run's
                                            // files, instead of adding to an old one.
                                            if (File.Exists(archiOrigen))
                                            {
                                                File.SetAttributes(archiOrigen, FileAttributes.Normal);
                                                File.Delete(archiOrigen);
                                            }

                                            // If arj.exe cannot be started, Process.Start throws
                                            // Win32Exception, which the catch below handles.
                                            ProcessStartInfo startInfo = new ProcessStartInfo(filename);
                                            startInfo.CreateNoWindow = true;
                                            startInfo.UseShellExecute = false;
                                            startInfo.WorkingDirectory = folder1;
                                            // The "?" wildcard picks up both autocopi.dbf and
                                            // autocopi.dbt; EVehiculos.txt is listed only when it
                                            // was regenerated above.
                                            string args = "a -va -m4 envioaut.arj autocopi.db? " + (Total != 0 ? "EVehiculos.txt " : "") + "-y ";

                                            // The -y switch keeps the hidden, windowless arj
                                            // process from waiting on a prompt nobody can answer.
                                            startInfo.Arguments = args;
                                            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                            try
                                            {
                                                Process p = Process.Start(startInfo);
                                                // Waiting for exit ensures the archive is finished
                                                // before it is copied. The exit code is not read, so
                                                // the archive's existence is the only outcome used
                                                // afterwards.
                                                p.WaitForExit();
                                            }
                                            catch (Win32Exception Ex)
                                            {
                                                // The argument string is shown with the error so the
                                                // attempted command line is visible.
                                                MessageBox.Show(Ex.Message + " *** " + args, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                Continuar = false;
                                                resUlt = "Err";
                                                errDesc = Ex.Message;
                                                // Because Continuar is already false, continue ends
                                                // the loop and skips the copy and the success
                                                // message.
                                                continue;
                                            }


                                            // The archive is built inside sismue and then copied
                                            // out.
                                            FileInfo dfile = new FileInfo(archiOrigen);
                                            dfile.CopyTo(rutaArchivo);


                                            MessageBox.Show("Archivo de Datos GENERADO ", "ATENCION", MessageBoxButtons.OK);
                                            Continuar = false;
                                        }
                                        else
                                        {
                                            // Cancelling the folder dialog is logged as a failed
                                            // send with this description.
                                            MessageBox.Show("Envio CANCELADO", "ATENCION", MessageBoxButtons.OK);
                                            Continuar = false;
                                            resUlt = "Err";
                                            errDesc = "Envio CANCELADO";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("NO Existe el Archivo envioaut.arj", "ATENCION", MessageBoxButtons.OK);
                                resUlt = "Err";
                                errDesc = "NO Existe el Archivo envioaut.arj";
                            }
                        }
                        else
                        {
                            MessageBox.Show("NO se encuentra el archivo para enviar", "ATENCION", MessageBoxButtons.OK);
                            resUlt = "Err";
                            errDesc = "NO se encuentra el archivo para enviar";
                        }
                    }
                    else if (Respuesta == "NF")
                    {
                        // "NF" from EnviaVehiculos ends up here; the log text appends the Donde
                        // scope, for example "No Hay registros para Enviar - " followed by the
                        // chosen value.
                        MessageBox.Show("NO HAY REGISTROS DE ENVÍO", "ATENCION", MessageBoxButtons.OK);
                        resUlt = "Err";
                        errDesc = "No Hay registros para Enviar - " + Donde;
                    }
                    else
                    {
                        MessageBox.Show("ERRORES AL GENERAR ARCHIVO DE ENVÍO", "ATENCION", MessageBoxButtons.OK);
                        resUlt = "Err";
                        errDesc = "ERRORES AL GENERAR ARCHIVO DE ENVÍO";
                    }

                    // Only the description, the two timestamps and the result vary between runs.
                    // The remaining log fields are passed as empty strings, spaces or zeros.
                    string tipo = "Info";
                    string devicetype = "Vehículos";
                    string func = "Envios";
                    string opera = "Enviar Datos";
                    string desc = errDesc;
                    string tipoArchivo = "";
                    decimal tamanyo = 0;
                    int reg = 0;
                    int orgaCod = 0;
                    int depenCod = 0;
                    char codubip = ' ';
                    char codubid = ' ';
                    char tipoarchi = ' ';
                    string estadistica = "";
                    string nroinciden = "";
                    string tiporam = "";
                    decimal memTotal = 0;
                    decimal memFree = 0;
                    decimal espacioDisco = 0;

                    MDB_InventarioBL objEvento = new MDB_InventarioBL();

                    // Exactly one log event is written per run, whatever the outcome, once the
                    // selection dialog was not exited.
                    objEvento.InsertarLogEvento(tipo, devicetype, func, opera, desc, fecinici, fecfin,
                        resUlt, tipoArchivo, tamanyo, reg, orgaCod, depenCod,
                        codubip, codubid, tipoarchi, estadistica, nroinciden, tiporam,
                        memTotal, memFree, espacioDisco);
                }
            }
        }


        /// <summary>
        /// Expects resultado as "full path|file name", the form the callers split from VerArchivo.
        /// Extracts the archive in the base folder and copies the extracted autocopi files into
        /// folder_DBF as autos.dbf/.dbt. Returns the source path on success, or "N" when no
        /// autocopi.dbf comes out or arj.exe cannot be started.
        /// </summary>
        public string CargaDatosEnvio(string resultado, string folder_DBF)
        {
            string archivoOrigen = "";
            string archivoDescomprimido = "";


            char[] splitter = { '|' };
            string[] Campos = null;
            // A string without '|' makes Campos[1] throw IndexOutOfRangeException. The
            // Win32Exception handler below does not catch it, so it reaches the caller.
            Campos = resultado.Split(splitter);
            archivoOrigen = Campos[0];
            archivoDescomprimido = Campos[1];


            string currentPath = AppDomain.CurrentDomain.BaseDirectory;

            // Leftover autos and autocopi files in the base folder are deleted up front, so a
            // stale autocopi.dbf cannot pass the existence check after extraction.
            string file = currentPath + "autos.dbf";
            string file1 = currentPath + "autos.dbt";
            string file3 = currentPath + "autocopi.dbf";
            string file4 = currentPath + "autocopi.dbt";


            string Origen = currentPath + archivoDescomprimido;
            try
            {
                if (File.Exists(file))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);

                }

                if (File.Exists(file1))
                {
                    File.SetAttributes(file1, FileAttributes.Normal);
                    File.Delete(file1);

                }
                if (File.Exists(file3))
                {
                    File.SetAttributes(file3, FileAttributes.Normal);
                    File.Delete(file3);

                }
                if (File.Exists(file4))
                {
                    File.SetAttributes(file4, FileAttributes.Normal);
                    File.Delete(file4);

                }


                // The selected archive is copied into the base folder under its own file name and
                // overwrites any earlier copy; arj then works on this copy.
                File.Copy(archivoOrigen, Origen, true);

                //ARJ
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = currentPath;
                // Quotes are stripped from the name before it is wrapped in quotes, so a name with
                // spaces reaches arj as one argument. The "e" command extracts into the working
                // directory, the base folder.
                string args = "e \"" + archivoDescomprimido.Replace("\"", "") + "\" -y";

                startInfo.Arguments = args;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.ErrorDialog = true;

                startInfo.FileName = "arj.exe";

 
                // The extracted files are checked only after arj has exited.
                using (Process exeProcess = Process.Start(startInfo))
                {
                    exeProcess.WaitForExit();
                }

                // The extracted autocopi files are written to the target folder under the name
                // autos. Callers pass the base directory plus "sismue" as that folder.
                string fileDest = folder_DBF + "\\autos.dbf";
                string fileDest1 = folder_DBF + "\\autos.dbt";

                // A missing autocopi.dbf aborts with "N", while a missing autocopi.dbt is
                // tolerated and simply not copied.
                if (File.Exists(file3))
                {
                    if (File.Exists(fileDest))
                    {
                        File.SetAttributes(fileDest, FileAttributes.Normal);
                        File.Delete(fileDest);
                    }

                    FileInfo dfile = new FileInfo(file3);
                    dfile.CopyTo(fileDest);

                }
                else
                {
                    // On this path the archive copy and any extracted files stay in the base
                    // folder until the next call overwrites or deletes them.
                    MessageBox.Show("No hay archivo de datos  ** " + args, "ATENCION", MessageBoxButtons.OK);
                    return "N";
                }

                if (File.Exists(file4))
                {
                    if (File.Exists(fileDest1))
                    {
                        File.SetAttributes(fileDest1, FileAttributes.Normal);
                        File.Delete(fileDest1);
                    }

                    FileInfo dfile1 = new FileInfo(file4);
                    dfile1.CopyTo(fileDest1);
                }


                // After a successful copy, all temporary files in the base folder are removed,
                // including the archive copy at Origen.
                if (File.Exists(file))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);

                }

                if (File.Exists(file1))
                {
                    File.SetAttributes(file1, FileAttributes.Normal);
                    File.Delete(file1);

                }

                if (File.Exists(file3))
                {
                    File.SetAttributes(file3, FileAttributes.Normal);
                    File.Delete(file3);

                }
                if (File.Exists(file4))
                {
                    File.SetAttributes(file4, FileAttributes.Normal);
                    File.Delete(file4);

                }

                if (File.Exists(Origen))
                {
                    File.SetAttributes(Origen, FileAttributes.Normal);
                    File.Delete(Origen);

                }

            }
            catch (Win32Exception Ex)
            {
                // Only Win32Exception is caught here. File errors such as IOException or
                // UnauthorizedAccessException propagate to the caller, whose catch shows the
                // message.
                MessageBox.Show(Ex.Message, "ERROR",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return "N";
            }

            return archivoOrigen;
        }

        /// <summary>
        /// Rewrites sismue\EVehiculos.txt from every row that ErrorVehiculosBL.ObtenerTodos
        /// returns, with one header line followed by one pipe-delimited line per row. It depends on
        /// conex having been set by an entry point.
        /// </summary>
        public void GeneraEvehiculosTXT()
        {
            DataTable dtd = new DataTable();
            dtd = EVBL.ObtenerTodos(conex);

            string archi = folder + "sismue\\EVehiculos.txt";

            // The old file is deleted first; FileMode.Create below would truncate it anyway, but
            // deleting also clears read-only attributes that would block the open.
            if (File.Exists(archi))
            {
                File.SetAttributes(archi, FileAttributes.Normal);
                File.Delete(archi);
            }

            SqlCeDataAdapter da = new SqlCeDataAdapter();


            try
            {
                FileStream fs = File.Open(archi, FileMode.Create);
                // Encoding.Default writes text in the system's default ANSI code page under .NET
                // Framework, not UTF-8.
                StreamWriter escritor = new StreamWriter(fs, Encoding.Default);



                // The header lists 36 column names, each followed by '|' including the last one.
                // The row loop must emit the same columns in the same order, or the header and
                // data drift apart.
                string linea = "";
                linea = linea + "nromov" + "|";
                linea = linea + "tipomovi" + "|";
                linea = linea + "org1" + "|";
                linea = linea + "dep1" + "|";
                linea = linea + "rep1" + "|";
                linea = linea + "reparti1" + "|";
                linea = linea + "dpto" + "|";
                linea = linea + "dis" + "|";
                linea = linea + "loc" + "|";
                linea = linea + "ubicacion" + "|";
                linea = linea + "mod" + "|";
                linea = linea + "codmarca" + "|";
                linea = linea + "marca" + "|";
                linea = linea + "grumarca" + "|";
                linea = linea + "deta_uso" + "|";
                linea = linea + "nro_int" + "|";
                linea = linea + "let" + "|";
                linea = linea + "pat_nueva" + "|";
                linea = linea + "nro_motor" + "|";
                linea = linea + "nro_chasis" + "|";
                linea = linea + "org2" + "|";
                linea = linea + "dep2" + "|";
                linea = linea + "rep2" + "|";
                linea = linea + "reparti2" + "|";
                linea = linea + "titular" + "|";
                linea = linea + "fac_estima" + "|";
                linea = linea + "preuni" + "|";
                linea = linea + "devalua" + "|";
                linea = linea + "preact" + "|";
                linea = linea + "observa" + "|";
                linea = linea + "femovim" + "|";
                linea = linea + "baja" + "|";
                linea = linea + "febaja" + "|";
                linea = linea + "destino" + "|";
                linea = linea + "error" + "|";
                linea = linea + "id" + "|";


                escritor.WriteLine(linea);

                foreach (DataRow orow in dtd.Rows)
                {


                    linea = "";
                    // A DBNull value becomes an empty field through ToString. A missing column
                    // throws ArgumentException, which the IOException handler does not catch.
                    linea = linea + orow["nromov"].ToString() + "|";
                    linea = linea + orow["tipomovi"].ToString() + "|";
                    linea = linea + orow["org1"].ToString() + "|";
                    linea = linea + orow["dep1"].ToString() + "|";
                    linea = linea + orow["rep1"].ToString() + "|";
                    linea = linea + orow["reparti1"].ToString() + "|";
                    linea = linea + orow["dpto"].ToString() + "|";
                    linea = linea + orow["dis"].ToString() + "|";
                    linea = linea + orow["loc"].ToString() + "|";
                    linea = linea + orow["ubicacion"].ToString() + "|";
                    linea = linea + orow["mod"].ToString() + "|";
                    linea = linea + orow["codmarca"].ToString() + "|";
                    linea = linea + orow["marca"].ToString() + "|";
                    linea = linea + orow["grumarca"].ToString() + "|";
                    linea = linea + orow["deta_uso"].ToString() + "|";
                    linea = linea + orow["nro_int"].ToString() + "|";
                    linea = linea + orow["let"].ToString() + "|";
                    linea = linea + orow["pat_nueva"].ToString() + "|";
                    linea = linea + orow["nro_motor"].ToString() + "|";
                    linea = linea + orow["nro_chasis"].ToString() + "|";
                    linea = linea + orow["org2"].ToString() + "|";
                    linea = linea + orow["dep2"].ToString() + "|";
                    linea = linea + orow["rep2"].ToString() + "|";
                    linea = linea + orow["reparti2"].ToString() + "|";
                    linea = linea + orow["titular"].ToString() + "|";
                    linea = linea + orow["fac_estima"].ToString() + "|";
                    linea = linea + orow["preuni"].ToString() + "|";
                    linea = linea + orow["devalua"].ToString() + "|";
                    linea = linea + orow["preact"].ToString() + "|";
                    linea = linea + orow["observa"].ToString() + "|";

                    // Dates whose text equals this exact string are written as blank. The
                    // comparison uses DateTime.ToString in the current culture, so under a
                    // different date format the value is written as is.
                    String fmovimi = orow["femovim"].ToString();
                    if (fmovimi == "30/12/1899 12:00:00 a.m.")
                        fmovimi = "";

                    linea = linea + fmovimi + "|";

                    linea = linea + orow["baja"].ToString() + "|";

                    // Same blanking rule as femovim, applied to the write-off date.
                    String FBaja = orow["febaja"].ToString();
                    if (FBaja == "30/12/1899 12:00:00 a.m.")
                        FBaja = "";

                    linea = linea + FBaja + "|";
                    linea = linea + orow["destino"].ToString() + "|";
                    linea = linea + orow["error"].ToString() + "|";
                    linea = linea + orow["id"].ToString() + "|";


                    escritor.WriteLine(linea);
                }

                // Closing the writer flushes it and also closes the underlying FileStream.
                escritor.Close();


            }
            catch (IOException exc)
            {
                // Only IOException is handled, and the full exception text is shown.
                MessageBox.Show(exc.ToString());
            }

        }

        /// <summary>
        /// Lets the user pick an archive and, if it is named envioaut.arj, extracts it into sismue
        /// and opens FrmConEnvioVehiculos non-modally on the same connection.
        /// </summary>
        public void VerDatosEnvio(SqlCeConnection conexion)
        {

            conex = conexion;

            try
            {
                string folder_DBF = AppDomain.CurrentDomain.BaseDirectory;
                string fold = folder_DBF + "sismue";


                ClComunesBL objCom = new ClComunesBL();

                // The returned string carries the full path and the file name separated by '|',
                // which is split the same way CargaDatosEnvio splits it.
                string resultado = objCom.VerArchivo("Arj Files (.arj)|*.arj");

                string archivoOrigen = "";
                string archivoDescomprimido = "";


                char[] splitter = { '|' };
                string[] Campos = null;
                Campos = resultado.Split(splitter);
                archivoOrigen = Campos[0];
                archivoDescomprimido = Campos[1];

                // Exact, case-sensitive comparison: a file named ENVIOAUT.ARJ or a renamed copy
                // goes to the else branch.
                if (archivoDescomprimido == "envioaut.arj")
                {


                    // A fresh instance is used for extraction; CargaDatosEnvio does not read
                    // conex, so its unset connection does not matter.
                    ClEnvioVehiculos objEnvio = new ClEnvioVehiculos();
                    // "N" from extraction ends silently here, because CargaDatosEnvio has already
                    // shown its own message.
                    if (objEnvio.CargaDatosEnvio(resultado, fold) == "N")
                        return;

                    FrmConEnvioVehiculos f = new FrmConEnvioVehiculos(conex);
                    f.Show();
                }
                else
                    MessageBox.Show("No existe el archivo de envío 'envioaut.arj' ");


            }
            catch (Exception ex)
            {
                // Any exception, including those passed up from CargaDatosEnvio, is reduced to its
                // message text.
                MessageBox.Show(ex.Message);
            }
            finally
            {

            }

        }

        /// <summary>
        /// Clears the work tables, lets the user pick an envioaut.arj archive, extracts it into
        /// sismue, and loads it through ClCargaAuto.cargaAUTO_TRAB. Returns "OK" only after that
        /// load runs, and "NO" on any other outcome.
        /// </summary>
        public string CargaDatosEnvio_Solo(SqlCeConnection conexion)
        {

            // Created before the try block so the finally clause can close it on every path, even
            // when it was never shown.
            FrmEsperar fe = new FrmEsperar("Cargando Datos...");
            conex = conexion;


            try
            {

                AutosBL objetoAux = new AutosBL();
                // The work tables are cleared before a file is chosen, so cancelling or picking
                // the wrong archive still leaves them empty.
                objetoAux.LimpiarTRABAUT(conex);

                string folder_DBF = AppDomain.CurrentDomain.BaseDirectory;
                string fold = folder_DBF + "sismue";


                ClComunesBL objCom = new ClComunesBL();

                string resultado = objCom.VerArchivo("Arj Files (.arj)|*.arj");

                string archivoOrigen = "";
                string archivoDescomprimido = "";


                char[] splitter = { '|' };
                string[] Campos = null;
                Campos = resultado.Split(splitter);
                archivoOrigen = Campos[0];
                archivoDescomprimido = Campos[1];

                if (archivoDescomprimido == "envioaut.arj")
                {


                    ClEnvioVehiculos objEnvio = new ClEnvioVehiculos();
                    if (objEnvio.CargaDatosEnvio(resultado, fold) == "N")
                        return "NO";



                    ClCargaAuto obAuto = new ClCargaAuto();
                    fe.Show();
                    fe.Refresh();
                    // Loads from the sismue folder, where CargaDatosEnvio has just placed
                    // autos.dbf/.dbt.
                    obAuto.cargaAUTO_TRAB(conex, fold);
                    return "OK";
                }
                else
                    MessageBox.Show("No existe el archivo de envío 'envioaut.arj' ");
                    // Reached only when the file name does not match, because the matching branch
                    // always returns before this point.
                    return "NO";

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "NO";
            }
            finally
            {
                // Closes the wait form on success, on every "NO" return, and after exceptions.
                fe.Close();
            }


        }
        
    }
}
