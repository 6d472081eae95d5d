/*
 * Lets the user send records either for one holding agency or for all of them, then packs the
 * result into an archive that is copied to a chosen folder. The load handler reads TipoUsuario
 * from the app settings to decide which send button is shown and whether flAdministra is set, and
 * the code box and combo keep each other in step. Both send buttons build a WHERE fragment in
 * donde. Continuar narrows that fragment by the radio choice, counts matches through InmueblesBL,
 * asks for confirmation and hands the filter to ClEnviaInmueble. GrabarArchivo then asks for a
 * destination folder, runs arj.exe over the DBF files in the sismue folder, copies the archive
 * there and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using WFInventario.Logica;
using WFInventario.Enti_Mue;

namespace WFInventario
{
    public partial class FrmSelOrgaEnvio : Form
    {
        private SqlCeConnection conex = null;
        private System.Data.DataSet DS = new System.Data.DataSet();
        private InmueblesBL IMBL = new InmueblesBL();

        public FrmSelOrgaEnvio(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        /// <summary>
        /// flOK is set by tbOrga_Leave when the typed code matches an item in cbOrga; CancelClick
        /// is set by Cancel so that tbOrga_Leave stops validating.
        /// </summary>
        bool flOK = false;
        bool CancelClick = false;
        /// <summary>
        /// carga_combo is 1 while cagar_Inicio binds the combo, so cbOrga_SelectedIndexChanged
        /// ignores the selection changes raised by binding.
        /// </summary>
        int carga_combo = 0;
        /// <summary>
        /// Filter text built by the send buttons and extended in Continuar; it is passed verbatim
        /// to ContarSelecc and EnviaInmueble.
        /// </summary>
        string donde = "";
        string msg = "";
        int cuantos = 0;
        /// <summary>
        /// True when the single-agency button started the send; it chooses the wording of
        /// Continuar's messages.
        /// </summary>
        bool BotonSeleccion = false;
        bool flAdministra = false;
        private string resultado = "";
        /// <summary>
        /// folder_Destino holds the folder picked in Buscar_dir, which also sets folder_DBF and
        /// curFile from the application base directory; Nombre_ARJ is replaced in GrabarArchivo
        /// before use.
        /// </summary>
        private string folder_Destino = "";
        private string curFile = "";
        private string folder_DBF = "";
        private string Nombre_ARJ = "envioinmue.arj";

        private void btCancela_Click(object sender, EventArgs e)
        {
            CancelClick = true;
            Close();
        }

        private void cagar_Inicio()
        {
            carga_combo = 1;

            ReparticionBL Esqu = new ReparticionBL();
            // Items are bound as Organismo objects shown by NOMBRE with ORG as value, and the text
            // is cleared so that no agency appears chosen.
            cbOrga.DataSource = Esqu.GetAllOrgaAlf(conex);
            cbOrga.DisplayMember = "NOMBRE";
            cbOrga.ValueMember = "ORG";
            cbOrga.Text = "";

            carga_combo = 0;
        }

        private void FrmSelOrgaEnvio_Load(object sender, EventArgs e)
        {
            //Habilitar los botones
            string ss = System.Configuration.ConfigurationManager.AppSettings.Get("TipoUsuario");

            // Consulta and Actualiza users get only the single-agency button. Administra keeps the
            // designer layout, with the all-agencies button visible, and sets flAdministra. Any
            // other value, including a missing setting, keeps the designer layout with
            // flAdministra false.
            switch (ss)
            {
                case "Consulta":
                    btTodos.Visible = false;
                    btSele.Visible = true;
                    flAdministra = false;
                    break;

                case "Actualiza":
                    btTodos.Visible = false;
                    btSele.Visible = true;
                    flAdministra = false;
                    break;

                case "Administra":
                    flAdministra = true;
                    break;
            }
            cagar_Inicio();
        }

        private void Hora_Inicio()
        {
            lBInicio.Visible = true;
            lBInicio.Text = "Inicio: " + DateTime.Now.ToString();
        }

        private void Hora_Final()
        {
            lBfin.Visible = true;
            lBfin.Text = "Fin: " + DateTime.Now.ToString();
        }

        private void tbOrga_Leave(object sender, EventArgs e)
        {
            // Validation is skipped once Cancel has been clicked. The combo text is cleared first,
            // so it shows a name again only when the typed code matches; "0" and an empty box pass
            // without a lookup.
            if (!CancelClick)
            {
                cbOrga.Text = "";
                if (tbOrga.Text != "0")
                {
                    if (tbOrga.Text != "")
                    {
                        flOK = false;

                        // Compares the exact text with each item's Org.ToString(); if several
                        // items matched, the last name would win.
                        foreach (Organismo  Org in cbOrga.Items)
                        {
                            if (tbOrga.Text == Org.Org.ToString())
                            {
                                cbOrga.Text = Org.Nombre;
                                flOK = true;
                            }
                        }

                        if (!flOK)
                        {
                            MessageBox.Show("Poseedor inexistente - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            tbOrga.Focus();
                        }
                    }
                }
            }
        }

        private void cbOrga_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Walks the items, counting positions, to reach the selected index and copies that
            // item's code into tbOrga. This fires tbOrga_TextChanged, which swaps the visible send
            // buttons.
            int ii = 0;
            if (cbOrga.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Organismo Org in cbOrga.Items)
                {
                    if (cbOrga.SelectedIndex == ii)
                    {
                        tbOrga.Text = Org.Org.ToString();
                    }
                    ii++;
                }
            }
        }

        private void btSele_Click(object sender, EventArgs e)
        {
            // Non-administrators must enter a code; for administrators an empty box falls through
            // to the message in the else branch.
            if (!flAdministra)
            {
                if (tbOrga.Text == "")
                {
                    MessageBox.Show("Ponga un Organismo Poseedor - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbOrga.Focus();
                    return;
                }
            }
            if (tbOrga.Text != "")
            {
                long poseedor;
                // The trimmed code must parse as a long, and the parsed value goes into the
                // filter; " 42" becomes " WHERE pisos <> 'VI' and poseedor = 42".
                if (!long.TryParse(tbOrga.Text.Trim(), out poseedor))
                {
                    MessageBox.Show("Poseedor inexistente - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbOrga.Focus();
                    return;
                }
                BotonSeleccion = true;
                donde = " WHERE pisos <> 'VI' and poseedor = " + poseedor.ToString();
                Continuar();
            }
            else
            {
                MessageBox.Show("No definió el Organismo Poseedor a enviar", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbOrga.Focus();
            }
        }

        private void btTodos_Click(object sender, EventArgs e)
        {
            BotonSeleccion = false;
            // For all agencies only the pisos <> 'VI' condition is set before Continuar adds the
            // radio filter.
            donde = " WHERE pisos <> 'VI'";
            Continuar();
        }

        private void Continuar()
        {
            if (rbBuenos.Checked) donde = donde + " and pisos <> 'ER'";
            if (rbError.Checked) donde = donde + " and pisos = 'ER'";
            // A count of zero ends here with a warning: nothing is sent and the form stays open.
            cuantos = IMBL.ContarSelecc(conex, donde);
            if (cuantos == 0)
            {
                if (BotonSeleccion)
                    MessageBox.Show("No hay registros para enviar del Organismo Poseedor seleccionado", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("No hay registros para enviar, seguramente la tabla debe estar vacía", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // For "all agencies" the text depends on which radio button is chosen, as the
                // filter string does.
                if (!BotonSeleccion)
                {
                    if (rbTodos.Checked)
                        msg = "OJO que se van a enviar TODOS los registros de la base, que hacen un total de " +
                            cuantos.ToString("#,0") + " registros";
                    else
                        if (rbBuenos.Checked)
                        msg = "OJO que se van a enviar TODOS los registros BUENOS de la base y se eceptúan los erroneos, lo que hace un total de " +
                            cuantos.ToString("#,0") + " registros";
                    else  msg = "OJO que se van a enviar SOLO los registros ERRONEOS, lo que hace un total de " +
                            cuantos.ToString("#,0") + " registros";
                }
                else
                {
                    msg = "Se van a enviar " + cuantos.ToString("#,0") + " registros pertenecientes al Organismo Poseedor seleccionado";
                    if (rbBuenos.Checked)
                        msg = msg + ", no incluye a los erroneos";
                    else
                    {
                        if (rbError.Checked)
                            msg = msg + " solo son los erroneos";
                        else
                            msg = msg + ", tanto los buenos como los erroneos";
                    }
                }
                DialogResult dlgResult;

                dlgResult = MessageBox.Show(msg + ", ¿desea continuar con el procedimiento?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                // The send happens only on Yes; No leaves the form open, and donde keeps its
                // filter until a button rebuilds it.
                if (dlgResult == DialogResult.Yes)
                {
                    ClEnviaInmueble EN = new ClEnviaInmueble(pgsBarra);
                    // The progress bar maximum equals the count, and ClEnviaInmueble gets the bar so
                    // it can advance it.
                    pgsBarra.Maximum = cuantos;
                    pgsBarra.Step = 1;
                    pgsBarra.Visible = true;
                    Hora_Inicio();
                    // Gets the same filter and count used for the confirmation; GrabarArchivo runs
                    // once EnviaInmueble returns, and its text is shown at the end.
                    resultado = EN.EnviaInmueble(conex, donde, cuantos,flAdministra);
                    GrabarArchivo();
                }
            }
        }

        private void tbOrga_TextChanged(object sender, EventArgs e)
        {
            // For non-administrators an empty box warns and leaves the buttons as they were. A
            // code shows only the single-agency button, and an empty box (administrators only)
            // clears the combo and shows only the all-agencies button.
            if (!flAdministra)
            {
                if (tbOrga.Text == "")
                {
                    MessageBox.Show("Ponga un Organismo Poseedor - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbOrga.Focus();
                    return;
                }
            }
            if (tbOrga.Text != "")
            {
                btSele.Visible = true;
                btTodos.Visible = false;
            }
            else
            {
                cbOrga.Text = "";
                btSele.Visible = false;
                btTodos.Visible = true;
            }
        }
        private void GrabarArchivo()
        {
            // Buscar_dir returns true when a destination folder was chosen; a cancelled choice
            // closes the form without writing anything.
            bool flCancelado = Buscar_dir();
            if (flCancelado)
            {
                // The archive name depends on the code box: "12" gives Envioinmue12.arj and an
                // empty box gives EnvioinmueT.arj.
                if (tbOrga.Text == "")
                    Nombre_ARJ = "EnvioinmueT.arj";
                else
                    Nombre_ARJ = "Envioinmue" + tbOrga.Text + ".arj";

                //Hay que cursar el comando arj para distribuir los archivos a enviar
                string nom_DBF = folder_DBF + "\\Envioinmue.arj";
                // The old local archive is removed so arj builds a new one; attributes are reset
                // to Normal because File.Delete fails on read-only files.
                if (File.Exists(nom_DBF))
                {
                    File.SetAttributes(nom_DBF, FileAttributes.Normal);
                    File.Delete(nom_DBF);
                }
                FileInfo fileExcel = new FileInfo(curFile);
                string nom_PER = folder_Destino + "\\" + Nombre_ARJ;
                // An existing destination file is removed the same way, because FileInfo.CopyTo
                // without overwrite throws when the target exists.
                if (File.Exists(nom_PER))
                {
                    File.SetAttributes(nom_PER, FileAttributes.Normal);
                    File.Delete(nom_PER);
                }
                //Ahora que está en su lugar se ejecuta el comando arj
                string f_ara = @"arj.exe";
                // Started without a shell or window, with folder_DBF as the working directory so
                // the bare file names in the arguments resolve there; the form then waits for it
                // to exit.
                ProcessStartInfo procStartInfo = new ProcessStartInfo(f_ara);
                procStartInfo.CreateNoWindow = true;
                procStartInfo.UseShellExecute = false;
                procStartInfo.WorkingDirectory = folder_DBF;
                string sarj = "a -va -m4 Envioinmue.arj inmuecopi.dbf inmuecopi.fpt -y ";
                procStartInfo.Arguments = sarj;
                procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                try
                {
                    // A Win32Exception, such as arj.exe not being found, shows the error with the
                    // arguments and returns, leaving the form open.
                    Process proceso = Process.Start(procStartInfo);
                    proceso.WaitForExit();
                }
                catch (System.ComponentModel.Win32Exception eri) { MessageBox.Show(eri.Message + " *** " + sarj, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
                //hasta acá el proceso arj

                FileInfo fileARJ = new FileInfo(nom_DBF);
                fileARJ.CopyTo(nom_PER);


                Hora_Final();
                MessageBox.Show("Termino " + resultado);
                pgsBarra.Visible = false;
                lBInicio.Visible = false;
                lBfin.Visible = false;
                Close();
            }
            else
                Close();
        }

        private bool Buscar_dir()
        {
            // The sismue subfolder of the application base directory and the Inmuecopi.dbf file
            // inside it are derived here.
            string ssBasedeDatos = System.AppDomain.CurrentDomain.BaseDirectory;
            folder_DBF = ssBasedeDatos + "sismue";
            curFile = folder_DBF + "\\Inmuecopi.dbf";
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                //Muestra una caja de diálogo para seleccionar una carpeta. 
                bool repetir = true;
                while (repetir)
                {
                    fbd.Description = "Seleccionar Carpeta donde COPIARÁ el Archivo"; //Descripción
                    fbd.ShowNewFolderButton = false;         //Crear una nueva carpeta
                    fbd.RootFolder = Environment.SpecialFolder.MyComputer;//establece el tipo de carpeta raíz para examinar.
                    // The dialog is shown once: OK stores the folder and returns true, and cancel
                    // warns and returns false.
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        //Ruta de la carpeta
                        folder_Destino = fbd.SelectedPath;
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("Envio CANCELADO", "ATENCION", MessageBoxButtons.OK);
                        return false;
                    }
                }
                return repetir;
            }
        }
    }
}
