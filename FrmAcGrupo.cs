/*
 * Lists property groups from a SQL Server Compact database in a grid and lets the user filter,
 * add, edit, delete or print them. Load calls CargarDatos, which fetches the list through AnexosBL
 * using the filter text in `donde`. Grid clicks copy the row's values into vNro and vDescri and
 * then filter, open the edit panel or delete. accion_cfg records whether the panel is adding or
 * editing, and btActualiza_Click reads it. One SqlCeCommand is reused for every query on the
 * connection passed to the constructor, which this code never opens or closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Logica;


namespace WFInventario
{
    public partial class FrmAcGrupo : Form
    {
        #region Variables
        /// <summary>
        /// Mode read by btActualiza_Click: 1 updates an existing group and 2 inserts a new one.
        /// With 0, set by cancel, it only validates, runs the count query and clears the fields.
        /// </summary>
        private int accion_cfg = 0;
        /// <summary>
        /// Row index of the last grid click; it is -1 when a header cell is clicked.
        /// </summary>
        private int currentRow = 0;
        /// <summary>
        /// Text of column 1 (description) of the clicked row.
        /// </summary>
        private string vDescri = "";
        /// <summary>
        /// Text of column 0 (group number) of the clicked row, used both as a SQL parameter and in
        /// the filter text.
        /// </summary>
        private string vNro = "";
        /// <summary>
        /// Filter passed to GetGridGrupo; an empty string lists all groups. Only a click on a
        /// number cell sets it, and this form never clears it, so every later reload keeps that
        /// filter.
        /// </summary>
        private string donde = "";
        /// <summary>
        /// Shared by delete and save. Parameters are cleared before each use so a value left from
        /// the previous action is not sent again.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        #endregion

        /// <summary>
        /// The connection is stored before the form loads, because the Load handler needs it to
        /// fill the grid.
        /// </summary>
        public FrmAcGrupo(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Empties both inputs and puts focus on the number box, ready for the next entry.
        /// </summary>
        private void Limpiar()
        {
            tbNro.Text = string.Empty;
            tbDetalle.Text = string.Empty;
            tbNro.Focus();
        }

        private void CargarDatos()
        {
            // Turning off auto-generation keeps only the designer's columns, which bind by
            // DataPropertyName to GRUPO_INMU and DESCRIPCION.
            this.DG_Grupo.AutoGenerateColumns = false;
            AnexosBL anxBL = new AnexosBL();
            List<Enti_Inmu.Grupo> listado = new List<Enti_Inmu.Grupo>();
            listado = anxBL.GetGridGrupo(conex,donde);
            // Assigning a new list replaces the grid's rows completely, so each reload reflects
            // the database as it is now.
            this.DG_Grupo.DataSource = listado;
        }

        private void FrmAcGrupo_Load(object sender, EventArgs e)
        {
            CargarDatos();
        }

        /// <summary>
        /// Returns to browse mode: clears the mode, shows the main buttons again and hides the
        /// entry panel.
        /// </summary>
        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            btAgregar_G.Visible = true;
            btListado.Visible = true;
            CmdCancelar.Visible = true;
            btActualiza.Text = "Actualizar";
            gbDatos.Visible = false;
        }

        /// <summary>
        /// Switches to add mode. The number box is enabled here because editing disables it.
        /// </summary>
        private void btAgregar_G_Click(object sender, EventArgs e)
        {
            accion_cfg = 2;
            btAgregar_G.Visible = false;
            btListado.Visible = false;
            CmdCancelar.Visible = false;
            btActualiza.Text = "Agregar";
            gbDatos.Text = "Ingresando datos";
            tbNro.Enabled = true;
            gbDatos.Visible = true;
            Limpiar();
        }

        private void btListado_Click(object sender, EventArgs e)
        {
            // No extra filter is passed; the report gets the rows currently bound to the grid, so
            // a filtered grid prints only the filtered groups.
            string whe = "";
            int nro_filas = DG_Grupo.Rows.Count;
            if (nro_filas != 0)
            {
                string formato = "Listar";
                // The format string is "PDF" when the box is checked, otherwise "Listar".
                if (chB_PDF.Checked)
                    formato = "PDF";
                FrmPrintViewIn ppFRM = new FrmPrintViewIn("Rp_Grupo.rdlc", DG_Grupo.DataSource, "Gr", conex, whe, formato);
                ppFRM.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Atención", MessageBoxButtons.OK);  
        }

        /// <summary>
        /// Dispatches on the clicked column's name: the number cell filters, Editar opens the panel
        /// and Eliminar deletes.
        /// </summary>
        private void DG_Grupo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                // Indices 0 and 1 are GRUPO_INMU and DESCRIPCION, in the designer's column order.
                vNro = Convert.ToString(DG_Grupo[0, currentRow].Value);
                vDescri = Convert.ToString(DG_Grupo[1, currentRow].Value);

                if (DG_Grupo.Columns[e.ColumnIndex].Name == "GRUPO_INMU")
                {
                    // Clicking group number 3 gives " where grupo_inmu =3", so the grid reloads
                    // showing only that group.
                    donde = " where grupo_inmu =" + vNro;
                    CargarDatos();
                }
                else if (DG_Grupo.Columns[e.ColumnIndex].Name == "Editar")
                {
                    // The number is shown but locked, so the update targets the row that was
                    // clicked.
                    tbNro.Text = vNro;
                    tbDetalle.Text = vDescri;
                    tbNro.Enabled = false;

                    btAgregar_G.Visible = false;
                    btListado.Visible = false;
                    btActualiza.Visible = true;

                    gbDatos.Visible = true;
                    accion_cfg = 1;         
                
                }
                else if (DG_Grupo.Columns[e.ColumnIndex].Name == "Eliminar")
                {
                    // Seleccionar Fila que se desea eliminar
                    DG_Grupo.Rows[currentRow].Selected = true;


                    // Asks for confirmation before anything touches the database; answering No
                    // leaves the grid unchanged.
                    DialogResult result = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            //-------------Realiza consulta-------------

                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@nro", vNro);
                            // Counts properties that reference the group. The delete runs only
                            // when this is 0; a count of 4 shows a message containing "4" instead.
                            cmd.CommandText = "select count(*) from inmuebles where grupo = @nro";

                            String resultado = cmd.ExecuteScalar().ToString();
                            int resu = Convert.ToInt32(resultado);
                            if (resu == 0)
                            {
                                // Reuses the @nro parameter added for the count query.
                                string consulta1 = "DELETE FROM grupo WHERE grupo_inmu = @nro";
                                cmd.CommandText = consulta1;
                                cmd.Connection = conex;
                                cmd.ExecuteNonQuery();
                            }
                            else
                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + resultado + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                        }
                        // Runs after success, refusal or error alike, so the grid always matches
                        // the database.
                        CargarDatos();
                    }
                }
            }


        }

        /// <summary>
        /// Validates both fields, then checks whether the number exists and updates or inserts
        /// depending on accion_cfg.
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)
        {
            string recon = "N";
            int resultado = 0;
            if (tbNro.Text == "")
            {
                MessageBox.Show("Ingresar el número del Grupo", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tbNro.Focus();
            }
            else
            {
                if (tbDetalle.Text == "")
                {
                    MessageBox.Show("Ingresar la descripción del Grupo", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tbDetalle.Focus();
                }
                else
                {
                    cmd.Connection = conex;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@nro", tbNro.Text);
                    // The count decides the branch: an update needs a count other than 0, and an
                    // insert needs exactly 0.
                    cmd.CommandText = "SELECT count(*) FROM grupo where grupo_inmu = @nro";

                    try
                    {
                        resultado = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbNro.Focus();
                        return;
                    }
                    // Added after the count query and kept for the UPDATE or INSERT that follows.
                    cmd.Parameters.AddWithValue("@descri", tbDetalle.Text);
                    if (accion_cfg == 1)
                    {
                        try
                        {
                            //-------------Update Sql Server-------------
                            if (resultado != 0)
                            {
                                cmd.CommandText = "UPDATE grupo SET descripcion = @descri where grupo_inmu = @nro";

                                // On success the panel closes and browsing resumes with the add
                                // and list buttons visible.
                                int resu = cmd.ExecuteNonQuery();
                                recon = "S";
                                Limpiar();
                                gbDatos.Visible = false;
                                btAgregar_G.Visible = true;
                                btListado.Visible = true;

                            }
                            else
                            {
                                MessageBox.Show("Grupo INEXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                tbNro.Focus();
                            }

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                        }

                    }
                    else if (accion_cfg == 2)
                    {
                        try
                        {

                            //-------------Insert Sql Server-------------
                            if (resultado == 0)
                            {

                                // After an insert the panel stays open, so several groups can be
                                // entered in a row.
                                cmd.CommandText = "INSERT INTO grupo (grupo_inmu, descripcion)"
                                    + "  VALUES(@nro, @descri)";
                                cmd.ExecuteNonQuery();
                                recon = "S";
                            }
                            else
                            {
                                MessageBox.Show("Grupo EXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                tbNro.Focus();
                            }

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                        }
                    }
                    // The grid reloads only after a successful update or insert.
                    if (recon == "S")
                    {
                        CargarDatos();
                    }
                    // Runs on every path past validation, so the inputs are cleared even when the
                    // save was refused.
                    Limpiar();
                }
            }
        }

    }
}
