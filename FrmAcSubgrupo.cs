/*
 * Maintains the subgroup table in a SQL Server Compact database through a grid and an edit panel.
 * On load, CargarDatos fills the grid from AnexosBL using the filter held in donde. Clicking a
 * number cell narrows that filter to one subgroup. The Editar image opens the panel with the row's
 * values, and the Eliminar image deletes the row after a confirmation and a check that no
 * inmuebles row refers to it. The Agregar button and the Editar cell share one panel, and
 * accion_cfg tells btActualiza_Click whether to UPDATE or INSERT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Globalization;
using WFInventario.Enti_Inmu;
using WFInventario.Logica;

namespace WFInventario
{
    public partial class FrmAcSubgrupo : Form
    {
        /// <summary>
        /// Panel mode: 0 means no panel action, 1 means editing the row chosen by the Editar cell,
        /// and 2 means adding. With 0, btActualiza_Click runs the count query and then writes
        /// nothing.
        /// </summary>
        int accion_cfg = 0;
        int currentRow = 0;

        /// <summary>
        /// Number and description of the last clicked row, read from grid columns 0 and 1.
        /// </summary>
        string vDescri = "";
        string vNro = "";
        /// <summary>
        /// SQL fragment passed to GetGridSubGrupo; it is set only by a click on a number cell and
        /// nothing in this form clears it, so later reloads after add, edit or delete keep that
        /// filter.
        /// </summary>
        string donde = "";

        /// <summary>
        /// Every query in the form goes through this one command object, so each use clears its
        /// parameters first.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        

        /// <summary>
        /// The connection is stored, not opened or disposed here; the commands below execute on it
        /// as supplied by the caller.
        /// </summary>
        public FrmAcSubgrupo( SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        private void FrmAcSubgrupo_Load(object sender, EventArgs e)
        {
            CargarDatos();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Limpiar()
        {
            this.tbNro.Text = string.Empty;
            this.tbDetalle.Text = string.Empty;
            tbNro.Focus();
        }

        private void CargarDatos()
        {
            // Without this, binding would add columns for every SubGrupo property; the four
            // designer columns bind through their DataPropertyName values instead.
            DG_Subgrupo.AutoGenerateColumns = false;
            AnexosBL oBL = new AnexosBL();
            List<SubGrupo> listado = new List<SubGrupo>();
            listado = oBL.GetGridSubGrupo(conex, donde);
            DG_Subgrupo.DataSource = listado;
        }

        private void btAgregar_SG_Click(object sender, EventArgs e)
        {
            // Mode 2 means insert; tbNro is re-enabled because the Editar path disables it.
            accion_cfg = 2;
            btAgregar_SG.Visible = false;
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
            string vopcio = "";

            // AllowUserToAddRows is false, so there is no blank new-row line and a count of 0
            // means the bound list is empty.
            int n = DG_Subgrupo.Rows.Count;
            if (n != 0)
            {
                string forma = "Listar";
                if (chB_PDF.Checked) forma = "PDF";
                // The grid's current DataSource is passed, so when donde has narrowed the grid,
                // only those rows are printed.
                FrmPrintViewIn Frm_PrintViewOutFd = new FrmPrintViewIn("Rp_Subgrupo.rdlc", DG_Subgrupo.DataSource, "SG",conex, vopcio, forma);
                Frm_PrintViewOutFd.ShowDialog();

            }
            else
                MessageBox.Show("No hay registros para listar", "Atención", MessageBoxButtons.OK);
        }

        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            // Leaves the text boxes as they are; the Agregar path clears them and the Editar path
            // overwrites them.
            accion_cfg = 0;
            btAgregar_SG.Visible = true;
            btListado.Visible = true;
            CmdCancelar.Visible = true;
            btActualiza.Text = "Actualizar";
            gbDatos.Visible = false;
        }

        private void btActualiza_Click(object sender, EventArgs e)
        {
            string accion = "N";
            int total=0;

            // Both fields must be non-empty before any database access; the focus moves to the
            // missing field.
            if (tbNro.Text == "")
            {

                MessageBox.Show("Ingresar el número del Subgrupo", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tbNro.Focus();
            }
            else
            {
                if (tbDetalle.Text == "")
                {

                    MessageBox.Show("Ingresar la descripción del Subgrupo", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tbDetalle.Focus();
                }
                else
                {
                    // Counting rows with this number decides the outcome: an update needs an
                    // existing row and an insert needs none.
                    cmd.Connection = conex;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@nro", tbNro.Text);
                    cmd.CommandText = "SELECT count(*) FROM subgrupo where sub_grupo = @nro";
                    try
                    {
                        // If the count fails, the handler returns before any write, so no UPDATE
                        // or INSERT runs on an unknown count.
                        total = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbNro.Focus();
                        return;
                    }
                    if (accion_cfg == 1)
                    {
                        try
                        {

                            if (total != 0)
                            {
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@descri", tbDetalle.Text);
                                cmd.Parameters.AddWithValue("@nro", tbNro.Text);
                                cmd.CommandText = "UPDATE subgrupo SET descripcion = @descri where sub_grupo = @nro";
                                // After a successful update the panel closes and the Agregar and
                                // Listar buttons return; the Editar path never hid CmdCancelar.
                                int rowAffected = cmd.ExecuteNonQuery();
                                accion = "S";
                                Limpiar();
                                gbDatos.Visible = false;
                                btAgregar_SG.Visible = true;
                                btListado.Visible = true;
                            }
                            else
                            {

                                MessageBox.Show("Subgrupo INEXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                tbNro.Focus();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (accion_cfg == 2)
                    {
                        try
                        {
                            // After an insert, the panel stays open and Limpiar empties it, so
                            // several subgroups can be entered one after another.
                            if (total == 0)
                            {

                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@nro", tbNro.Text);
                                cmd.Parameters.AddWithValue("@descri", tbDetalle.Text);
                                cmd.CommandText = "INSERT INTO subgrupo (sub_grupo, descripcion)  VALUES(@nro, @descri)";
                                cmd.ExecuteNonQuery();
                                accion = "S";
                            }
                            else
                            {

                                MessageBox.Show("Subgrupo EXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                tbNro.Focus();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The grid reloads only when a write succeeded.
                    if (accion == "S")
                    {
                        CargarDatos();
                    }
                    // Limpiar runs after every attempt that passed validation, including ones
                    // refused as existing or nonexistent.
                    Limpiar();
                }
            }
        }

        private void DG_Subgrupo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which is ignored.
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                // Indexes 0 and 1 follow the AddRange order of the designer columns, SUB_GRUPO
                // then DESCRIPCION.
                vNro = Convert.ToString(DG_Subgrupo[0, currentRow].Value);
                vDescri = Convert.ToString(DG_Subgrupo[1, currentRow].Value);

                if (DG_Subgrupo.Columns[e.ColumnIndex].Name == "SUB_GRUPO")
                {
                    long nroFiltro;
                    // Only a parsed integer is written into the SQL fragment. For example, " 12 "
                    // trims to 12 and gives " where sub_grupo =12". Text that does not parse
                    // leaves the filter and the grid unchanged.
                    if (long.TryParse(vNro.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out nroFiltro))
                    {
                        donde = " where sub_grupo =" + nroFiltro.ToString(CultureInfo.InvariantCulture);
                        CargarDatos();
                    }
                }
                else
                {
                    if (DG_Subgrupo.Columns[e.ColumnIndex].Name == "Editar")
                    {
                        tbNro.Text = vNro;
                        tbDetalle.Text = vDescri;
                        // The number is locked while editing because the UPDATE finds the row by
                        // that same number.
                        tbNro.Enabled = false;
                        btAgregar_SG.Visible = false;
                        btListado.Visible = false;
                        btActualiza.Visible = true;
                        gbDatos.Visible = true;
                        // Mode 1 means update: btActualiza_Click then requires that the number
                        // already exists.
                        accion_cfg = 1;
                    }
                    else
                    {
                        if (DG_Subgrupo.Columns[e.ColumnIndex].Name == "Eliminar")
                        {
                            // Selecting the row shows the user which row the confirmation refers
                            // to.
                            DG_Subgrupo.Rows[currentRow].Selected = true;
                            DialogResult result1 = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (result1 == System.Windows.Forms.DialogResult.Yes)
                            {
                                try
                                {
                                    cmd.Connection = conex;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("@nro", vNro);
                                    // A subgroup still referenced by inmuebles rows is kept, and
                                    // the user sees how many rows refer to it. The @nro parameter
                                    // stays in place for the DELETE.
                                    cmd.CommandText = "select count(*) from inmuebles where subgrupo = @nro";
                                    string mcuantos = cmd.ExecuteScalar().ToString();
                                    int cuantos = Convert.ToInt32(mcuantos);

                                    if (cuantos == 0)
                                    {
                                        string miComando = "DELETE FROM subgrupo WHERE sub_grupo = @nro";
                                        cmd.CommandText = miComando;
                                        cmd.Connection = conex;
                                        cmd.ExecuteNonQuery();
                                    }
                                    else
                                        MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + mcuantos + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                // Runs after any Yes answer, whether the delete happened, was
                                // refused or failed.
                                CargarDatos();

                            }
                        }
                    }
                }
            }
        }

    }
}
