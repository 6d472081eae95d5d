/*
 * Lets the user list, add, edit and remove rows of the planta table through a grid and a hidden
 * edit panel, and send the grid's rows to a report preview. The caller's open SqlCeConnection is
 * kept for the form's lifetime and shared by the grid loader and one reused SqlCeCommand that runs
 * every count, insert, update and delete. The Actualizar button's meaning depends on accion_cfg,
 * so an add or edit click must set it before the panel is submitted. The TipoUsuario app setting,
 * read at load, decides which buttons and grid columns a user sees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;using System.Configuration;
using System.Data.SqlServerCe;


namespace WFInventario
{
    public partial class FrmAcPlanta : Form
    {
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        /// <summary>
        /// 0 means no pending action, 1 means update (set by an Editar click), 2 means insert (set
        /// by Agregar); btActualiza_Click does nothing to the database when it is 0.
        /// </summary>
        Int32 accion_cfg = 0;
        Int32 currentRow = 0;
        String vDescri = "";
        String vNro = "";

        /// <summary>
        /// Filter text handed to GetGridPlanta; empty lists every row, and once a PLANTA cell is
        /// clicked the filter stays in force for every later reload.
        /// </summary>
        String donde = "";
        /// <summary>
        /// "C" for Consulta, "A" for Actualiza, "X" for Administra; any other or missing setting
        /// leaves the default "A".
        /// </summary>
        String MF_TU = "A";

        public FrmAcPlanta(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        private void Limpiar()
        {
            tbNro.Text = string.Empty;
            tbDetalle.Text = string.Empty;
            tbNro.Focus();
        }

        /// <summary>
        /// With column generation off, only the designer's columns show, and they pick up the list
        /// items' PLANTA and DESCRIPCION values through their DataPropertyName.
        /// </summary>
        private void CargarDatos()
        {
            DG_Planta.AutoGenerateColumns = false;
            Logica.AnexosBL logicaBL = new Logica.AnexosBL();
            List<Enti_Inmu.Planta> Lista = new List<Enti_Inmu.Planta>();
            Lista = logicaBL.GetGridPlanta(conex,donde);
            DG_Planta.DataSource= Lista;
        }

        private void FrmAcPlanta_Load(object sender, EventArgs e)
        {
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                    // Consult users cannot add, list or remove; the Editar column stays so they
                    // can still open a row read-only.
                    btAgregar_P.Visible = false;    btListado.Visible = false;
                    DG_Planta.Columns["Eliminar"].Visible = false;
                    MF_TU = "C";            break;
                case "Actualiza":
                    MF_TU = "A";         break;
                case "Administra":
                    MF_TU = "X";         break;
            }
            CargarDatos();
        }
        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            // In consult mode the buttons were hidden at load, so they are not brought back here.
            if (MF_TU != "C")
            {
                btAgregar_P.Visible = true;
                btListado.Visible = true;
                CmdCancelar.Visible = true;
                btActualiza.Text = "Actualizar";
            }
            gbDatos.Visible = false;
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btListado_Click(object sender, EventArgs e)
        {
            String tempFile = "";
            Int32 rows = DG_Planta.Rows.Count;
            // An empty grid would give an empty report, so the user is told instead.
            if (rows != 0)
            {
                string I_P = "Listar";
                if (chB_PDF.Checked) I_P = "PDF";
                // abrir vista preliminar
                FrmPrintViewIn ca = new FrmPrintViewIn("Rp_Planta.rdlc", DG_Planta.DataSource, "Pl", conex, tempFile, I_P);
                ca.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Atención", MessageBoxButtons.OK);

        }

        private void btAgregar_P_Click(object sender, EventArgs e)
        {
            accion_cfg = 2;
            btAgregar_P.Visible = false;
            btListado.Visible = false;
            CmdCancelar.Visible = false;
            btActualiza.Text = "Agregar";
            gbDatos.Text = "Ingresando datos";

            // Re-enabled because an earlier edit disables the number box to protect the key.
            tbNro.Enabled = true;
            gbDatos.Visible = true;
            Limpiar();
        }

        private void btActualiza_Click(object sender, EventArgs e)
        {
            // Set to "S" only after a successful insert or update, which is what triggers the grid
            // reload.
            string rpta = "N";
            Int32 conta = 0;
            if (tbNro.Text == "")
            {
                MessageBox.Show("Ingresar el número de la Planta",
                                "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbNro.Focus();
            }
            else
            {
                if (tbDetalle.Text == "")
                {
                    MessageBox.Show("Ingresar la descripción de la Planta", "ERROR",
                     MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    tbDetalle.Focus();
                }
                else
                {   /// captura datos
                    cmd.Connection = (SqlCeConnection)conex;
                    // Clearing first keeps the count query to the single @planta parameter; the
                    // later @descripcion is added onto it for the write.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@planta", tbNro.Text);
                    cmd.CommandText = "SELECT count(*) FROM planta where planta = @planta";
                    try
                    {
                        // The count decides the branch: an update needs a match (conta != 0) and
                        // an insert needs none, e.g. typing 3 when plant 3 exists rejects an add
                        // with "Planta EXISTENTE".
                        conta = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        tbNro.Focus();
                        // Returning here keeps the entered values so the user can retry.
                        return;
                    }

                    if (accion_cfg == 1)  // actualizar
                    {
                        try
                        {
                            if (conta != 0)
                            {
                                cmd.Parameters.AddWithValue("@descripcion", tbDetalle.Text);
                                cmd.CommandText = "UPDATE planta SET descripcion = @descripcion where planta = @planta";
                                Int32 dm = cmd.ExecuteNonQuery();
                                rpta = "S";
                                Limpiar();
                                gbDatos.Visible = false;
                                // A successful update closes the panel, while a successful insert
                                // below leaves it open for another entry.
                                btAgregar_P.Visible = true; btListado.Visible = true;
                            }
                            else
                            {
                                MessageBox.Show("Planta INEXISTENTE",
                                               "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tbNro.Focus();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    else if (accion_cfg == 2) // agregar
                    {
                        try                    {
                            if (conta == 0)
                            {
                                cmd.Parameters.AddWithValue("@descripcion", tbDetalle.Text);
                                cmd.CommandText = "INSERT INTO planta (planta, descripcion)  VALUES(@planta, @descripcion)";
                                cmd.ExecuteNonQuery();
                                rpta = "S"; 
                            }
                            else
                            {
                                MessageBox.Show("Planta EXISTENTE",
                                               "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tbNro.Focus();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    if (rpta == "S")
                    {
                        CargarDatos();
                    }
                    // Runs whether or not the write succeeded, so the fields are emptied even
                    // after a rejected number.
                    Limpiar();  

                }
            
            }
        }

        private void DG_Planta_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            // Clicking a column header gives a row index of -1, which is ignored.
            if (currentRow > -1)
            {
                // Columns 0 and 1 are PLANTA and DESCRIPCION in the designer's order, so these
                // read the clicked row's number and description.
                vNro = Convert.ToString(DG_Planta[0, currentRow].Value);
                vDescri = Convert.ToString(DG_Planta[1, currentRow].Value);

                if (DG_Planta.Columns[e.ColumnIndex].Name == "PLANTA")
                {
                    // Narrows the grid to the clicked plant; the condition is kept in donde for
                    // later reloads.
                    donde = " where planta =" + vNro;
                    CargarDatos();
                }
                else if (DG_Planta.Columns[e.ColumnIndex].Name == "Editar")
                {
                    tbNro.Text = vNro;    tbDetalle.Text = vDescri;
                    // The number is the row's key and the update matches on it, so it may not be
                    // changed while editing.
                    tbNro.Enabled = false;
                    btAgregar_P.Visible = false;
                    btListado.Visible = false;
                    // Consult users get the panel in view-only form with no submit button.
                    if (MF_TU == "C")
                    {
                        tbNro.Enabled = false;
                        tbDetalle.Enabled = false;
                        btActualiza.Visible = false;
                    }
                    else
                    {
                        accion_cfg = 1;
                        // The button may have been hidden by an earlier view-only open, so it is
                        // shown again.
                        btActualiza.Visible = true;
                    }
                    gbDatos.Visible = true;
                }
                else if (DG_Planta.Columns[e.ColumnIndex].Name == "Eliminar")
                {
                    DG_Planta.Rows[currentRow].Selected = true;
                    DialogResult pregunta = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                    // Si respuesta es SI (YES), eliminamos fila seleccionada y guardamos cambios.
                    if (pregunta == DialogResult.Yes)
                    {
                        try
                        {
                            cmd.Connection = (SqlCeConnection)conex;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@planta", vNro);
                            // A plant that inmuebles rows still refer to must not be deleted; the
                            // count guards that, e.g. 2 linked rows block it and the message shows
                            // 2.
                            cmd.CommandText = "select count(*) from inmuebles where planta = @planta";
                            String resultado = cmd.ExecuteScalar().ToString();
                            int mdfdatos = Convert.ToInt32(resultado);

                            if (mdfdatos == 0)
                            {
                                String sql = "DELETE FROM planta WHERE planta = @planta";
                                cmd.CommandText = sql;
                                cmd.Connection = (SqlCeConnection)conex;
                                // Reuses the @planta parameter already bound to vNro for the
                                // count.
                                cmd.ExecuteNonQuery();
                            }
                            else
                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + resultado + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        // Reloads after any confirmed removal attempt, whether the delete ran, was
                        // blocked or failed.
                        CargarDatos();
                    }
                }
            }
        }
    }
}
