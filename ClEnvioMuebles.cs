/*
 * Sends furniture (muebles) records out as an arj archive and loads such an archive back into the
 * local SISMUE tables. EnvioMuebles takes the user's scope, has ClEnviaMuebles write
 * sismue\muecopi.dbf, adds EMuebles.txt from GeneraEmueblesTXT when EMBL reports rows, archives
 * with arj.exe and copies enviomue.arj to a picked folder. VerDatosEnvio and CargaDatosEnvio_Solo
 * go the other way: CargaDatosEnvio extracts a picked enviomue.arj and leaves muebles.dbf in
 * folder_DBF, where CargarSISMUE and ClCargaSisMue read it. The public entry points store their
 * connection in conex, which GeneraEmueblesTXT then uses, so they must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using WFInventario.Logica;
namespace WFInventario
{
    class ClEnvioMuebles
    {
        /// <summary>
        /// Shared connection, assigned by each public entry point; GeneraEmueblesTXT reads it, so
        /// it only works after EnvioMuebles has set it.
        /// </summary>
        SqlCeConnection conex = null;
        ErrorMuebBL EMBL = new ErrorMuebBL();
        /// <summary>
        /// Filled by CargarSISMUE with the rows of muebles.dbf.
        /// </summary>
        DataTable dt = null;
        OleDbConnection conDBF = null;
        OleDbCommand custCMD = null;
        /// <summary>
        /// Folder holding muebles.dbf for the load side; it is only assigned in VerDatosEnvio and
        /// CargaDatosEnvio_Solo, and CargarSISMUE depends on that.
        /// </summary>
        string folder_DBF = "";
        /// <summary>
        /// AppDomain BaseDirectory ends with a path separator, which is why "sismue" is appended
        /// without one.
        /// </summary>
        string folder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs one send: the user picks a scope in FrmSelRepEnvio, ClEnviaMuebles writes muecopi.dbf,
        /// an optional EMuebles.txt is added, and everything is archived to a chosen folder. A
        /// single log event is written at the end, even when the selection dialog is exited.
        /// </summary>
        public void EnvioMuebles(SqlCeConnection conexion)
        {
            conex = conexion;
            using (FrmSelRepEnvio q = new FrmSelRepEnvio(conex))
            {
                // Both stay null when the user exits the selection dialog, and are logged that
                // way.
                Nullable<DateTime> HoraInicio = null;
                Nullable<DateTime> HoraFin = null;
                // Ends as "OK", "Err" or "Cancela"; an exited dialog leaves it "OK" with an empty
                // message.
                string logError = "OK";
                string sMensaje = "";
                q.ShowDialog();
                q.Focus();
                string sFolder_SISMUE = folder + "sismue";
                // Everything up to the log write is skipped when the dialog was exited.
                if (!q.IsExit)
                {
                    // Scope chosen in the dialog; the same value drives the count and the export,
                    // so the count shown matches what is sent.
                    string sDonde = q.IsDonde;
                    WFInventario.Logica.ClEnviaMuebles eml = new WFInventario.Logica.ClEnviaMuebles();
                    FrmEsperar f1 = new FrmEsperar("Envio registros de Muebles...");
                    f1.Show(); f1.Refresh();
                    // The count is taken before the export only so the wait window can show it.
                    int Cuenta = eml.CuentaEnvioMue(conex, sDonde);
                    f1.Cursor = Cursors.WaitCursor;
                    f1.Text = "Envio " + Cuenta + " registros de Muebles...";
                    f1.Refresh();
                    HoraInicio = DateTime.Now;
                    // Lets the wait window paint before EnviaMuebles blocks the UI thread.
                    Application.DoEvents();

                    string sRetorna = eml.EnviaMuebles(conex, sDonde);
                    HoraFin = DateTime.Now;

                    f1.Cursor = Cursors.Default; f1.Close();
                    // EnviaMuebles reports "OK" on success and "NF" when the scope has no records,
                    // judging by the messages below; any other string is treated as a failure.
                    if (sRetorna == "OK")
                    {
                        string sArchivo = sFolder_SISMUE + @"\muecopi.dbf";
                        if (File.Exists(sArchivo))
                        {
                            string Ruta = sFolder_SISMUE;
                            // Number of error rows; when it is not zero, EMuebles.txt is written
                            // and later added to the archive.
                            int ctaEMBL = EMBL.ObtenerTotal(conex);

                            if (ctaEMBL != 0) GeneraEmueblesTXT();
                            List<string> Archivos = new List<string>();

                             Archivos.Add(AppDomain.CurrentDomain.BaseDirectory + @"sismue\muecopi.dbf");
                             if (ctaEMBL != 0)

                                 Archivos.Add(AppDomain.CurrentDomain.BaseDirectory + @"sismue\EMuebles.txt");

                            // Checked again after GeneraEmueblesTXT has run; if the dbf is gone,
                            // the else branch reports it and logs "Err".
                            if (File.Exists(sArchivo))
                            {
                                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                                {
                                    bool exito = true;
                                    // Every branch below sets exito to false, so the folder dialog
                                    // is shown once per send.
                                    while (exito)
                                    {
                                        dlg.Description = "Seleccionar Carpeta donde COPIARÁ el Archivo";
                                        dlg.ShowNewFolderButton = false;
                                        dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                                        if (dlg.ShowDialog() == DialogResult.OK)
                                        {
                                            string folderSelec = dlg.SelectedPath;
                                            FileInfo fiTrabajo = new FileInfo(sArchivo);
                                            // The copy is given the same name that VerDatosEnvio
                                            // and CargaDatosEnvio_Solo require when loading an
                                            // archive.
                                            string newFileName = folderSelec + @"\enviomue.arj";
                                            if (File.Exists(newFileName))
                                            {
                                                // File.Delete throws on a read-only file, so
                                                // attributes are reset first.
                                                File.SetAttributes(newFileName, FileAttributes.Normal);
                                                File.Delete(newFileName);
                                            }

                                            string archivoejec = "arj.exe";
                                            ProcessStartInfo ProcesoInicio = new ProcessStartInfo(archivoejec);
                                            ProcesoInicio.CreateNoWindow = true;
                                            ProcesoInicio.UseShellExecute = false;
                                            // arj runs in sismue so the relative file names in the
                                            // arguments resolve there.
                                            ProcesoInicio.WorkingDirectory = sFolder_SISMUE;
                                            // The muecopi.db? wildcard takes muecopi.dbf and its
                                            // muecopi.dbt memo file when present. EMuebles.txt is
                                            // listed only when ctaEMBL is not zero, and an archive
                                            // left from an earlier run is removed first.
                                            string oldFilNam = sFolder_SISMUE + @"\enviomue.arj";
                                            if (File.Exists(oldFilNam))
                                            {
                                                File.SetAttributes(oldFilNam, FileAttributes.Normal);
                                                File.Delete(oldFilNam);
                                            }
                                            // With no EMuebles.txt the arguments are "a -va -m4
                                            // enviomue.arj muecopi.db? -y "; -y keeps arj from
                                            // waiting on a prompt in its hidden window while
                                            // WaitForExit blocks.
                                            string argumentos = "a -va -m4 enviomue.arj muecopi.db? " + (ctaEMBL != 0 ? "EMuebles.txt " : "") + "-y ";
                                            ProcesoInicio.Arguments = argumentos;
                                            ProcesoInicio.WindowStyle = ProcessWindowStyle.Hidden;
                                            try
                                            {
                                                Process proceso = Process.Start(ProcesoInicio);
                                                // The wait is needed because the copy below reads
                                                // the archive arj is writing.
                                                proceso.WaitForExit();
                                            }
                                            catch (Win32Exception ex)
                                            {
                                                MessageBox.Show(ex.Message + " *** " + argumentos, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                logError = "Err";
                                                sMensaje = ex.Message;
                                                exito = false;
                                                continue;
                                            }
                                            // The copy runs only when arj was started.
                                            FileInfo myFileInfo = new FileInfo(oldFilNam);

                                            // CopyTo does not overwrite; a destination file left
                                            // from earlier was deleted above.
                                            myFileInfo.CopyTo(newFileName);
                                            MessageBox.Show("Archivo de Datos GENERADO ", "ATENCION", MessageBoxButtons.OK);
                                            exito = false;
                                        }
                                        else
                                        {
                                            // Reached when the folder dialog is closed without OK;
                                            // it is logged as "Cancela" rather than "Err".
                                            MessageBox.Show("Envio CANCELADO", "ATENCION", MessageBoxButtons.OK);
                                            exito = false;
                                            logError = "Cancela";
                                            sMensaje = "Envio CANCELADO";

                                        }

                                    } // while

                                } // using folder  

                            }
                            else
                            {
                                MessageBox.Show("NO Existe el Archivo muecopi.dbf", "ATENCION", MessageBoxButtons.OK);
                                logError = "Err";
                                sMensaje = "NO Existe el Archivo muecopi.dbf";

                            }
                        }
                        else
                        {
                            MessageBox.Show("NO se encuentra el archivo para enviar", "ATENCION", MessageBoxButtons.OK);
                            logError = "Err";
                            sMensaje = "NO se encuentra el archivo para enviar";
                        }

                    }
                    else if (sRetorna == "NF")
                    {
                        MessageBox.Show("NO HAY REGISTROS DE ENVÍO", "ATENCION", MessageBoxButtons.OK);
                        logError = "Err";
                        sMensaje = "No Hay registros para Enviar - " + sDonde;

                    }
                    else
                    {
                        MessageBox.Show("ERRORES AL GENERAR ARCHIVO DE ENVÍO", "ATENCION", MessageBoxButtons.OK);
                        logError = "Err";
                        sMensaje = "ERRORES AL GENERAR ARCHIVO DE ENVÍO";

                    }
                }
                // One log event is written per call, always of type "Info"; success or failure is
                // carried by logError and sMensa, and the remaining fields are fixed placeholders.
                string sTipo = "Info";
                string sModulo = "Muebles";
                string sTema = "Envios";
                string sSubTema = "Enviar Datos";
                string sMensa = sMensaje;
                string sMensa1 = "";
                Decimal nNumero = 0;
                int nInicio = 0;
                int nCantidad = 0;
                int nNivel = 0;
                char cLetra = ' ';
                char cLetra1 = ' ';
                char cLetra2 = ' ';
                string sTexto = "";
                string sTexto1 = "";
                string sTexto2 = "";
                Decimal npForm = 0;
                Decimal npForzar = 0;
                Decimal npApuntar = 0;
                MDB_InventarioBL ce = new MDB_InventarioBL();
                ce.InsertarLogEvento(sTipo, sModulo, sTema, sSubTema, sMensa, HoraInicio, HoraFin, logError, sMensa1, nNumero,
                                nInicio, nCantidad, nNivel, cLetra, cLetra1, cLetra2, sTexto, sTexto1, sTexto2,
                                npForm, npForzar, npApuntar);


            }


        }
        /// <summary>
        /// Extracts a picked arj archive and places its muecopi.dbf, and muecopi.dbt when present,
        /// in folder_DBF as muebles.dbf and muebles.dbt. The folder_DBF parameter hides the field
        /// of the same name. The result is archEnvio on success and "N" when no dbf was extracted
        /// or any exception was caught; callers only compare it with "N".
        /// </summary>
        public string CargaDatosEnvio(string resultado, string folder_DBF)
        {
            string archEnvio = "";
            string archEnv1 = "";
            // The result of VerArchivo is split on '|', and both parts must exist or sep1[1]
            // throws IndexOutOfRangeException.
            char[] sep = new char[] { '|' };
            string[] sep1 = null;
            // Given "D:\x\enviomue.arj|enviomue.arj", sep1[0] is the path used as the copy source
            // and sep1[1] the bare name.
            sep1 = resultado.Split(sep);
            archEnvio = sep1[0];
            archEnv1 = sep1[1];

            string archMueble = AppDomain.CurrentDomain.BaseDirectory + "muebles.dbf";
            string archMueble1 = AppDomain.CurrentDomain.BaseDirectory + "muebles.dbt";
            string archCopia = AppDomain.CurrentDomain.BaseDirectory + "muecopi.dbf";
            string archCopia1 = AppDomain.CurrentDomain.BaseDirectory + "muecopi.dbt";
            // The picked file is copied under this name into the base directory so arj can take it
            // by a relative name.
            string archARJ = AppDomain.CurrentDomain.BaseDirectory + "enviomueb.arj";
            try
            {
                // Leftovers from an earlier run are removed first, so a muecopi.dbf found after
                // extraction can only come from this archive.
                if (File.Exists(archMueble))
                {
                    File.SetAttributes(archMueble, FileAttributes.Normal);
                    File.Delete(archMueble);
                }
                if (File.Exists(archMueble1))
                {
                    File.SetAttributes(archMueble1, FileAttributes.Normal);
                    File.Delete(archMueble1);
                }

                if (File.Exists(archCopia))
                {
                    File.SetAttributes(archCopia, FileAttributes.Normal);
                    File.Delete(archCopia);
                }
                if (File.Exists(archCopia1))
                {
                    File.SetAttributes(archCopia1, FileAttributes.Normal);
                    File.Delete(archCopia1);
                }

                if (File.Exists(archARJ))
                {
                    File.SetAttributes(archARJ, FileAttributes.Normal);
                    File.Delete(archARJ);
                }
                // Overwrites, although the delete above already removed any earlier copy.
                File.Copy(archEnvio, archARJ, true);
                string archivoejec = "arj.exe";
                ProcessStartInfo ProcesoInicio = new ProcessStartInfo(archivoejec);
                ProcesoInicio.CreateNoWindow = true;
                ProcesoInicio.UseShellExecute = false;
                ProcesoInicio.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                ProcesoInicio.ErrorDialog = true;
                // "e" extracts into the working directory, the base directory, and -y answers
                // arj's prompts.
                string argumentos = "e enviomueb.arj -y";
                ProcesoInicio.Arguments = argumentos;
                ProcesoInicio.WindowStyle = ProcessWindowStyle.Maximized;
                // A failure to start arj.exe lands in the catch below and the method returns "N".
                using (Process proceso = Process.Start(ProcesoInicio))
                {
                    proceso.WaitForExit();
                }
                // The extracted files are renamed to muebles.*, the table name that CargarSISMUE
                // queries in folder_DBF.
                string nArchDBF = folder_DBF + @"\muebles.dbf";
                string nArchDBT = folder_DBF + @"\muebles.dbt";

                // Without the extracted dbf nothing is copied and "N" is returned, so callers
                // neither open the view nor clear SISMUE.
                if (File.Exists(archCopia))
                {
                    if (File.Exists(nArchDBF))
                    {
                        File.SetAttributes(nArchDBF, FileAttributes.Normal);
                        File.Delete(nArchDBF);

                    }
                    FileInfo fiTrabajo = new FileInfo(archCopia);
                    fiTrabajo.CopyTo(nArchDBF);
                }
                else
                {
                    MessageBox.Show("No hay archivo de datos  ** " + archCopia, "ATENCION", MessageBoxButtons.OK);
                    return "N";
                }
                // The memo file is optional; its absence is not an error.
                if (File.Exists(archCopia1))
                {
                    if (File.Exists(nArchDBT))
                    {
                        File.SetAttributes(nArchDBT, FileAttributes.Normal);
                        File.Delete(nArchDBT);

                    }
                    FileInfo fiTrabajo = new FileInfo(archCopia1);
                    fiTrabajo.CopyTo(nArchDBT);
                }

                // Removes the temporary extraction and archive copies from the base directory;
                // this cleanup runs only on the success path.
                if (File.Exists(archMueble))
                {
                    File.SetAttributes(archMueble, FileAttributes.Normal);
                    File.Delete(archMueble);
                }
                if (File.Exists(archMueble1))
                {
                    File.SetAttributes(archMueble1, FileAttributes.Normal);
                    File.Delete(archMueble1);
                }

                if (File.Exists(archCopia))
                {
                    File.SetAttributes(archCopia, FileAttributes.Normal);
                    File.Delete(archCopia);
                }
                if (File.Exists(archCopia1))
                {
                    File.SetAttributes(archCopia1, FileAttributes.Normal);
                    File.Delete(archCopia1);
                }

                if (File.Exists(archARJ))
                {
                    File.SetAttributes(archARJ, FileAttributes.Normal);
                    File.Delete(archARJ);
                }
            }
            catch (Exception ex)
            {
                // Any file, copy or process error ends up here and returns "N".
                MessageBox.Show(ex.Message + " *** ", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "N";

            }
            return archEnvio;
        }


        /// <summary>
        /// Writes every row from EMBL.ObtenerTodos to sismue\EMuebles.txt as '|'-separated text
        /// with a header line. Every field, including the last, is followed by '|', so each line
        /// ends in a separator. The 33 columns are written in the same order in the header and in
        /// the rows.
        /// </summary>
        public void GeneraEmueblesTXT()
        {
            // A column missing from this table makes the indexer throw ArgumentException, which
            // the IOException catch below does not handle.
            DataTable resul = EMBL.ObtenerTodos(conex);

            string archivoTXT = folder + @"sismue\EMuebles.txt";
            // Replaced, not appended to; FileMode.Create below would truncate it too.
            if (File.Exists(archivoTXT))
            {
                File.SetAttributes(archivoTXT, FileAttributes.Normal);
                File.Delete(archivoTXT);
            }
            SqlCeDataAdapter adaptador = new SqlCeDataAdapter();

            try
            {
                //crear archivo y abrirlo para escritura
                FileStream archivo = File.Open(archivoTXT, FileMode.Create);
                // Encoding.Default writes in the system ANSI code page, not UTF-8.
                StreamWriter Escribe = new StreamWriter(archivo, System.Text.Encoding.Default);
                //guardar en archivo desde tabla
                //guarda encabezado

                string lrecord = "";
                lrecord += "copia|";
                lrecord += "tipomovi|";
                lrecord += "nume_mueb|";
                lrecord += "cuenta|";
                lrecord += "subcta|";
                lrecord += "designa|";
                lrecord += "compra|";
                lrecord += "fecompra|";
                lrecord += "detabien|";
                lrecord += "estado|";
                lrecord += "cant|";
                lrecord += "orga|";
                lrecord += "dep|";
                lrecord += "rep|";
                lrecord += "deta|";
                lrecord += "inciso|";
                lrecord += "parpri|";
                lrecord += "parpar|";
                lrecord += "dpto|";
                lrecord += "dis|";
                lrecord += "loc|";
                lrecord += "ubicacion|";
                lrecord += "fac_estima|";
                lrecord += "preuni|";
                lrecord += "devalua|";
                lrecord += "pretot|";
                lrecord += "preact|";
                lrecord += "observa|";
                lrecord += "femovim|";
                lrecord += "febaja|";
                lrecord += "destino|";
                lrecord += "error|";
                lrecord += "id|";
                Escribe.WriteLine(lrecord);
                foreach (DataRow dr in resul.Rows)
                {
                    lrecord = "";
                    lrecord += dr["copia"].ToString() + "|";
                    lrecord += dr["tipomovi"].ToString() + "|";
                    lrecord += dr["nume_mueb"].ToString() + "|";
                    lrecord += dr["cuenta"].ToString() + "|";
                    lrecord += dr["subcta"].ToString() + "|";
                    lrecord += dr["designa"].ToString() + "|";
                    lrecord += dr["compra"].ToString() + "|";
                    lrecord += dr["fecompra"].ToString() + "|";
                    lrecord += dr["detabien"].ToString() + "|";
                    lrecord += dr["estado"].ToString() + "|";
                    lrecord += dr["cant"].ToString() + "|";
                    lrecord += dr["orga"].ToString() + "|";
                    lrecord += dr["dep"].ToString() + "|";
                    lrecord += dr["rep"].ToString() + "|";
                    lrecord += dr["deta"].ToString() + "|";
                    lrecord += dr["inciso"].ToString() + "|";
                    lrecord += dr["parpri"].ToString() + "|";
                    lrecord += dr["parpar"].ToString() + "|";
                    lrecord += dr["dpto"].ToString() + "|";
                    lrecord += dr["dis"].ToString() + "|";
                    lrecord += dr["loc"].ToString() + "|";
                    lrecord += dr["ubicacion"].ToString() + "|";
                    lrecord += dr["fac_estima"].ToString() + "|";
                    lrecord += dr["preuni"].ToString() + "|";
                    lrecord += dr["devalua"].ToString() + "|";
                    lrecord += dr["pretot"].ToString() + "|";
                    lrecord += dr["preact"].ToString() + "|";
                    lrecord += dr["observa"].ToString() + "|";
                    string femovi = dr["femovim"].ToString();
                    // An empty date comes back as 30/12/1899 and is written as an empty field; the
                    // match is on the formatted text, so it only works when the current culture
                    // formats dates exactly like this.
                    if (femovi == "30/12/1899 12:00:00 a.m.") femovi = "";
                    lrecord += femovi + "|";
                    string febaja = dr["febaja"].ToString();
                    if (febaja == "30/12/1899 12:00:00 a.m.") febaja = "";
                    lrecord += febaja + "|";
                    lrecord += dr["destino"].ToString() + "|";
                    lrecord += dr["error"].ToString() + "|";
                    lrecord += dr["id"].ToString() + "|";
                    Escribe.WriteLine(lrecord);
                }
                // Closing the writer also flushes it and closes the FileStream; without this the
                // last rows might not reach the file before it is archived.
                Escribe.Close();
            }
            catch (System.IO.IOException e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        /// <summary>
        /// Lets the user pick an archive, extracts it into sismue and opens FrmConEnvioMue without
        /// blocking. Only a file named exactly enviomue.arj is accepted, and the comparison is
        /// case-sensitive.
        /// </summary>
        public void VerDatosEnvio(SqlCeConnection conexion)
        {
            conex = conexion;
            try
            {
                // Reset here so folder_DBF points at sismue under the base directory before
                // CargaDatosEnvio and FrmConEnvioMue use it.
                folder = AppDomain.CurrentDomain.BaseDirectory;
                folder_DBF = folder + @"sismue";
                ClComunesBL cl = new ClComunesBL();
                string resultado = cl.VerArchivo("Arj Files (.arj)|*.arj");
                string archEnvio = "";
                string archEnv1 = "";
                char[] sep = new char[] { '|' };
                string[] sep1 = null;
                sep1 = resultado.Split(sep);
                archEnvio = sep1[0];
                // If the result has no '|', this index throws, and the catch below shows the
                // message.
                archEnv1 = sep1[1];
                if (archEnv1 == "enviomue.arj")
                {
                    string ok = CargaDatosEnvio(resultado, folder_DBF);
                    // The form opens only when extraction left muebles.dbf in folder_DBF.
                    if (ok != "N")
                    {
                        FrmConEnvioMue q = new FrmConEnvioMue(conex);
                        q.Show();

                    }
                }
                else MessageBox.Show("No existe el archivo de envío 'enviomue.arj' ");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Loads a picked enviomue.arj into SISMUE, clearing it first. Nothing is cleared or
        /// loaded if CargaDatosEnvio returned "N".
        /// </summary>
        public string CargaDatosEnvio_Solo(SqlCeConnection conexion)
        {
            conex = conexion;
            try
            {
                SisMueBL sbl = new SisMueBL();
                folder = AppDomain.CurrentDomain.BaseDirectory;
                folder_DBF = folder + @"sismue";
                ClComunesBL cl = new ClComunesBL();
                // Same pick-and-check as VerDatosEnvio, but the extracted table goes into SISMUE
                // instead of a view form.
                string resultado = cl.VerArchivo("Arj Files (.arj)|*.arj");
                string archEnvio = "";
                string archEnv1 = "";
                char[] sep = new char[] { '|' };
                string[] sep1 = null;
                sep1 = resultado.Split(sep);
                archEnvio = sep1[0];
                archEnv1 = sep1[1];
                if (archEnv1 == "enviomue.arj")
                {
                    string ok = CargaDatosEnvio(resultado, folder_DBF);
                    if (ok == "N") return "NO";
                    // SISMUE is cleared only after extraction succeeded, so a failed extraction
                    // keeps the existing data.
                    sbl.LimpiarSISMUE(conex);
                    ClCargaSisMue clcarga = new ClCargaSisMue();
                    // Reads from folder_DBF, where CargaDatosEnvio just wrote muebles.dbf.
                    clcarga.cargaSisMue(conex, folder_DBF);
                    return "OK";

                }
                else
                {
                    MessageBox.Show("No existe el archivo de envío 'enviomue.arj' ");
                    return "NO";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Any exception, including one from LimpiarSISMUE or cargaSisMue, returns "NO"; if
                // cargaSisMue throws, SISMUE may already be cleared.
                return "NO";
            }
        }

        /// <summary>
        /// Reads muebles.dbf from folder_DBF through the Visual FoxPro OLE DB provider into dt,
        /// warning when the table has no rows. It selects 31 columns, without the error and id
        /// columns that EMuebles.txt carries.
        /// </summary>
        private void CargarSISMUE()
        {

            try
            {

                // With this provider, Data Source is the folder and each dbf in it is a table, so
                // "from muebles" reads muebles.dbf.
                conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
                conDBF.Open();
                dt = new DataTable("GridEnvio");
                string cadena = "select copia,tipomovi,nume_mueb,cuenta,subcta,designa,compra,fecompra,detabien, "
                              + "estado,cant,orga,dep,rep,deta,inciso,parpri,parpar,dpto,dis,loc,ubicacion, "
                              + "fac_estima,preuni,devalua,pretot,preact,observa,femovim,febaja,destino "
                              + "from muebles ";

                custCMD = new OleDbCommand(cadena, conDBF);
                custCMD.Connection = conDBF;
                OleDbDataAdapter adapter = new OleDbDataAdapter(custCMD);
                // Fill opens nothing itself here because the connection is already open, and it
                // leaves the connection open.
                adapter.Fill(dt);



                int tot = dt.Rows.Count;
                if (tot == 0) MessageBox.Show("No hay Registros para la selección", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion _ Carga SISMUE ",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on error too, so the dbf is not left held open.
                conDBF.Close();
            }
        }
    }
}
