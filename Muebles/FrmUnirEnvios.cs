/*
 * Merges furniture send files into sismue\muecopi.dbf and packs that table into enviomue.arj. On
 * load the form builds a Visual FoxPro OLE DB connection to the sismue folder, creates muecopi.dbf
 * as a copy of V_Muebles.dbf if it is missing, and shows its row count. Each accepted .arj is
 * unpacked by ClEnvioMuebles into the same folder, and its muebles rows are appended to muecopi.
 * Limpiar restores the initial copy, and Generar runs arj.exe in sismue and copies the archive to
 * a chosen folder. The connection, command and sql fields are shared, and each method opens and
 * closes the connection itself, so these methods must not run inside one another while it is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;

namespace WFInventario.Muebles
{
    public class FrmUnirEnvios : Form
    {
        string folder = "";
        string folder_DBF = "";
        string sql = "";
        string f_origen_DBF = "";
        string destino_DBF1 = "";
        OleDbConnection conDBF = null;
        OleDbCommand custCMD = null;
        ClComunesBL ClCom = new ClComunesBL();

        public FrmUnirEnvios()
        {
            InitializeComponent();
        }

        private void FrmUnirEnvios_Load(object sender, EventArgs e)
        {
            folder = AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = folder + "sismue";
            // The data source is a folder, so table names in the SQL, such as muebles and muecopi,
            // resolve to .dbf files inside sismue.
            conDBF = new OleDbConnection("Provider=VFPOLEDB;Data Source=" + folder_DBF + ";Extended Properties=dBASE IV");
            f_origen_DBF = folder_DBF + "\\V_Muebles.dbf";
            destino_DBF1 = folder_DBF + "\\muecopi.dbf";
            // Copying only when the file is missing keeps rows merged in earlier sessions when the
            // form is reopened.
            if (!File.Exists(destino_DBF1))
            {
                File.Copy(f_origen_DBF, destino_DBF1, true);
            }
            ContarUnidos();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            FrmEsperar frmesperar = new FrmEsperar("Cargando Datos de Envío Muebles...");
            try
            {
                // The result is split on '|', with the directory in the first part and the file
                // name in the second; with no '|' the index at [1] throws and the catch below
                // shows the message.
                string texto = ClCom.VerArchivo("Arj Files (.arj)|*.arj");
                string dir = "";
                string archivo = "";
                char[] delimitador = new char[] { '|' };
                string[] txtArchivo = null;
                txtArchivo = texto.Split(delimitador);
                dir = txtArchivo[0];
                archivo = txtArchivo[1];
                // The comparison is exact and case-sensitive, so a file named ENVIOMUE.ARJ is
                // rejected.
                if (archivo == "enviomue.arj")
                {
                    this.Cursor = Cursors.WaitCursor;
                    frmesperar.Show(); frmesperar.Refresh();
                    ClEnvioMuebles clenvio = new ClEnvioMuebles();
                    lbDirOrigen.Text = clenvio.CargaDatosEnvio(texto,folder_DBF);
                    // Counters are reset so a failure inside CargarOriginales does not leave
                    // figures from a previous load on screen.
                    lbExisten.Text = "0";lbOriginal.Text = "0";lbProcesados.Text = "0";
                    CargarOriginales();
                }
                else MessageBox.Show("No existe el archivo de envío 'enviomue.arj' ");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            finally
            { 
                // Runs on every path, including the rejected file name, restoring the cursor and
                // closing the wait window.
                this.Cursor = Cursors.Default;
                frmesperar.Close();
            }
              this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Counts the rows in muebles, appends them all to muecopi and shows the insert's
        /// affected-row count, then refreshes the merged total. For example, if muecopi has 120
        /// rows and muebles has 30, the form shows 30, 30 and 150. Nothing here filters rows, so
        /// loading the same send twice appends its rows twice.
        /// </summary>
        private void CargarOriginales()
        {
            // The connection is closed even if a statement throws, so the next Open on the same
            // connection still works.
            conDBF.Open();
            try
            {
                //contar en muebles.dbf
                sql = "select count(*) from muebles";
                custCMD = new OleDbCommand(sql, conDBF);  //COUNT(*)
                custCMD.Connection = conDBF;
                lbOriginal.Text = Convert.ToString(custCMD.ExecuteScalar());
                //copiando------------------------------------------
                sql = "insert into muecopi select * from muebles";
                custCMD = new OleDbCommand(sql, conDBF);
                custCMD.Connection = conDBF;
                lbProcesados.Text = Convert.ToString(custCMD.ExecuteNonQuery());
            }
            finally
            {
                conDBF.Close();
            }
            ContarUnidos();
        }

        private void ContarUnidos()
        {
            conDBF.Open();
            //contar en muecopi.dbf
            sql = "select count(*) from muecopi";
            custCMD = new OleDbCommand(sql, conDBF);  //COUNT(*)
            custCMD.Connection = conDBF;
            lbExisten.Text = Convert.ToString(custCMD.ExecuteScalar());
            conDBF.Close();
        }

        /// <summary>
        /// Attributes are reset so that a read-only file can still be deleted; the fresh copy of
        /// V_Muebles.dbf discards all merged rows and returns to the state of a first load.
        /// </summary>
        private void bt_LimpiarUnidos_Click(object sender, EventArgs e)
        {
            File.SetAttributes(destino_DBF1, FileAttributes.Normal);
            File.Delete(destino_DBF1);
            File.Copy(f_origen_DBF, destino_DBF1, true);
            ContarUnidos();
        }

        private void btCancelCargaM_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btCargaEnvio_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlgSave = new FolderBrowserDialog())
            {
                bool vContinua = true;
                // Both branches set vContinua to false, so the dialog is shown once per click.
                while (vContinua)
                {
                    dlgSave.Description = "Seleccionar Carpeta donde COPIARÁ el Archivo";
                    dlgSave.ShowNewFolderButton = false;
                    dlgSave.RootFolder = Environment.SpecialFolder.MyComputer;
                    if (dlgSave.ShowDialog() == DialogResult.OK)
                    {
                        string myFolder = dlgSave.SelectedPath;
                        string destino = myFolder + @"\enviomue.arj";
                        // An earlier archive at the destination is removed because the CopyTo call
                        // below does not overwrite.
                        if (File.Exists(destino))
                        {
                            File.SetAttributes(destino, FileAttributes.Normal);
                            File.Delete(destino);
                        }
                        //-------------------------------------------------------  -y  asume Yes en todo
                        string programa = "arj.exe";
                        ProcessStartInfo startInfo = new ProcessStartInfo(programa);
                        startInfo.CreateNoWindow = true;
                        startInfo.UseShellExecute = false;
                        startInfo.WorkingDirectory = folder_DBF;
                        // The muecopi.db? pattern matches muecopi.dbf and any other muecopi file
                        // with a three-letter extension starting with "db".
                        string pam1 = "a -va -m4 enviomue.arj muecopi.db? -y ";
                        // An archive left in sismue by an earlier send is removed first, so arj
                        // builds a new one instead of adding to it.
                        string sourceFile = folder_DBF + @"\enviomue.arj";
                        if (File.Exists(sourceFile))
                        {
                            File.SetAttributes(sourceFile, FileAttributes.Normal);
                            File.Delete(sourceFile);
                        }
                        startInfo.Arguments = pam1;
                        startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        // If arj.exe cannot be started, only the message is shown and nothing is
                        // copied.
                        try
                        {
                            // Start the process with the info we specified and wait for it to finish.
                            Process exeProcess = Process.Start(startInfo);
                            // Waiting ensures arj has finished writing the archive before it is
                            // copied; the exit code is not checked.
                            exeProcess.WaitForExit();
                        }
                        catch (System.ComponentModel.Win32Exception a)
                        {
                            MessageBox.Show(a.Message + " *** " + pam1, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The archive is copied, not moved, so it stays in sismue until the next
                        // generation deletes it.
                        FileInfo theSourceFile = new FileInfo(sourceFile);
                        theSourceFile.CopyTo(destino);

                        MessageBox.Show("Archivo de Datos GENERADO ", "ATENCION", MessageBoxButtons.OK);
                        vContinua = false;
                    }
                    else
                    {
                        MessageBox.Show("Envio CANCELADO", "ATENCION", MessageBoxButtons.OK);
                        vContinua = false;
                    }
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GbMuebles = new System.Windows.Forms.GroupBox();
            this.btCancelCargaM = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bt_LimpiaUnidos = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbProcesados = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label39 = new System.Windows.Forms.Label();
            this.lbOriginal = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lbExisten = new System.Windows.Forms.Label();
            this.btCargaEnvio = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.lbDirOrigen = new System.Windows.Forms.Label();
            this.GbMuebles.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // GbMuebles
            // 
            this.GbMuebles.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.GbMuebles.Controls.Add(this.btCancelCargaM);
            this.GbMuebles.Controls.Add(this.groupBox3);
            this.GbMuebles.Controls.Add(this.btCargaEnvio);
            this.GbMuebles.Location = new System.Drawing.Point(62, 60);
            this.GbMuebles.Name = "GbMuebles";
            this.GbMuebles.Size = new System.Drawing.Size(506, 201);
            this.GbMuebles.TabIndex = 67;
            this.GbMuebles.TabStop = false;
            this.GbMuebles.Text = "Enviomue.arj";
            // 
            // btCancelCargaM
            // 
            this.btCancelCargaM.Location = new System.Drawing.Point(366, 169);
            this.btCancelCargaM.Name = "btCancelCargaM";
            this.btCancelCargaM.Size = new System.Drawing.Size(75, 23);
            this.btCancelCargaM.TabIndex = 54;
            this.btCancelCargaM.Text = "&Salir";
            this.btCancelCargaM.UseVisualStyleBackColor = true;
            this.btCancelCargaM.Click += new System.EventHandler(this.btCancelCargaM_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bt_LimpiaUnidos);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lbProcesados);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.lbOriginal);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.lbExisten);
            this.groupBox3.Location = new System.Drawing.Point(41, 22);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(443, 127);
            this.groupBox3.TabIndex = 59;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ENVIOS UNIDOS";
            // 
            // bt_LimpiaUnidos
            // 
            this.bt_LimpiaUnidos.Location = new System.Drawing.Point(284, 39);
            this.bt_LimpiaUnidos.Name = "bt_LimpiaUnidos";
            this.bt_LimpiaUnidos.Size = new System.Drawing.Size(116, 23);
            this.bt_LimpiaUnidos.TabIndex = 71;
            this.bt_LimpiaUnidos.Text = "&Limpiar Unido";
            this.bt_LimpiaUnidos.UseVisualStyleBackColor = true;
            this.bt_LimpiaUnidos.Click += new System.EventHandler(this.bt_LimpiarUnidos_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(282, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 69;
            this.label1.Text = "Procesados:";
            // 
            // lbProcesados
            // 
            this.lbProcesados.AutoSize = true;
            this.lbProcesados.Location = new System.Drawing.Point(353, 20);
            this.lbProcesados.Name = "lbProcesados";
            this.lbProcesados.Size = new System.Drawing.Size(13, 13);
            this.lbProcesados.TabIndex = 70;
            this.lbProcesados.Text = "0";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(71, 98);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(142, 23);
            this.button1.TabIndex = 68;
            this.button1.Text = "&Buscar y Unir Archivo ";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(73, 20);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(103, 13);
            this.label39.TabIndex = 61;
            this.label39.Text = "Registros Del Envio:";
            // 
            // lbOriginal
            // 
            this.lbOriginal.AutoSize = true;
            this.lbOriginal.Location = new System.Drawing.Point(206, 20);
            this.lbOriginal.Name = "lbOriginal";
            this.lbOriginal.Size = new System.Drawing.Size(13, 13);
            this.lbOriginal.TabIndex = 62;
            this.lbOriginal.Text = "0";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(73, 44);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(90, 13);
            this.label43.TabIndex = 52;
            this.label43.Text = "Registros Unidos:";
            // 
            // lbExisten
            // 
            this.lbExisten.AutoSize = true;
            this.lbExisten.Location = new System.Drawing.Point(206, 44);
            this.lbExisten.Name = "lbExisten";
            this.lbExisten.Size = new System.Drawing.Size(13, 13);
            this.lbExisten.TabIndex = 53;
            this.lbExisten.Text = "0";
            // 
            // btCargaEnvio
            // 
            this.btCargaEnvio.Location = new System.Drawing.Point(126, 169);
            this.btCargaEnvio.Name = "btCargaEnvio";
            this.btCargaEnvio.Size = new System.Drawing.Size(116, 23);
            this.btCargaEnvio.TabIndex = 67;
            this.btCargaEnvio.Text = "&Generar Envio Unido";
            this.btCargaEnvio.UseVisualStyleBackColor = true;
            this.btCargaEnvio.Click += new System.EventHandler(this.btCargaEnvio_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.InfoText;
            this.label10.Location = new System.Drawing.Point(59, 35);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(106, 13);
            this.label10.TabIndex = 71;
            this.label10.Text = "Origen de los Datos: ";
            // 
            // lbDirOrigen
            // 
            this.lbDirOrigen.AutoSize = true;
            this.lbDirOrigen.Location = new System.Drawing.Point(171, 35);
            this.lbDirOrigen.Name = "lbDirOrigen";
            this.lbDirOrigen.Size = new System.Drawing.Size(19, 13);
            this.lbDirOrigen.TabIndex = 72;
            this.lbDirOrigen.Text = "....";
            // 
            // FrmUnirEnvios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 294);
            this.Controls.Add(this.lbDirOrigen);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.GbMuebles);
            this.Name = "FrmUnirEnvios";
            this.Text = "Unir Envios";
            this.Load += new System.EventHandler(this.FrmUnirEnvios_Load);
            this.GbMuebles.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox GbMuebles;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btCargaEnvio;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lbOriginal;
        private System.Windows.Forms.Button btCancelCargaM;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lbExisten;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbDirOrigen;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbProcesados;
        private System.Windows.Forms.Button bt_LimpiaUnidos;
    }
}
