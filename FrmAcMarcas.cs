/*
 * Maintains the table of car brands and models through a search grid, an edit panel and a report
 * button. The load handler hides the add, edit and remove controls by user type, then fills the
 * code combo; searches build the WHERE fragment in donde, which CargarDatos passes to MarcasBL to
 * refill the grid. The grid's edit and remove image cells either fill the hidden Datos panel or
 * delete a row, and the Agregar button opens the same panel empty. btActualiza_Click saves the
 * panel according to accion_cfg. Each write is followed by a reload of both grid and combo, all
 * sharing one SqlCeCommand on the caller's connection.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Configuration;
using WFInventario.Logica;
using WFInventario.Enti_Vehiculos;


namespace WFInventario
{
    public partial class FrmAcMarcas : Form
    {
        /// <summary>
        /// Panel mode read by btActualiza_Click: 0 when idle, 1 after the grid's edit cell fills
        /// the panel, 2 after Agregar opens it for a new row.
        /// </summary>
        int accion_cfg = 0;
        int currentRow = 0;
        /// <summary>
        /// Set to 1 while cagar_Inicio rebinds the combo so that cbCodigoPri_SelectedIndexChanged
        /// ignores the index changes raised by binding.
        /// </summary>
        int carga_combo = 0;
        string vCodigo = "";
        /// <summary>
        /// Shared by every database call in the form; each use clears its parameters and resets
        /// CommandText before executing.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        /// <summary>
        /// WHERE fragment handed to GetGridMarcas; the initial value matches every row.
        /// </summary>
        String donde = "1=1";
        ClComunesBL COM = new ClComunesBL();

        /// <summary>
        /// The connection belongs to the caller and is stored before the controls are built;
        /// nothing in this form opens or closes it.
        /// </summary>
        public FrmAcMarcas(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        private void FrmAcMarcas_Load(object sender, EventArgs e)
        {
            // A missing TipoUsuario setting gives null, which matches no case, so every control
            // stays visible just as for Administra.
            switch (System.Configuration.ConfigurationManager.AppSettings.Get("TipoUsuario"))
                {
                    // Consulta and Actualiza are handled the same way: no adding and no edit or
                    // remove columns in the grid.
                    case "Consulta":
                        btAgregarMarcas.Visible = false;
                        DG_ActMarcas.Columns["Editar_Ma"].Visible = false;
                        DG_ActMarcas.Columns["Eliminar_Ma"].Visible = false;
                        break;
                    case "Actualiza":
                        btAgregarMarcas.Visible = false;
                        DG_ActMarcas.Columns["Editar_Ma"].Visible = false;
                        DG_ActMarcas.Columns["Eliminar_Ma"].Visible = false;
                        break;
                        case "Administra":
                        break;
                }

            cagar_Inicio();
        }

        private void CargarDatos()
        {
            MarcasBL MARCA = new MarcasBL();
            // Rebinds the grid to the rows that the current donde filter selects, replacing any
            // earlier data source.
            DG_ActMarcas.DataSource = MARCA.GetGridMarcas(conex, donde);
        }

        /// <summary>
        /// Rebinds the code combo to all brands, showing MARCA and keeping COD as the value, then
        /// blanks the combo text and the code box.
        /// </summary>
        private void cagar_Inicio()
        {
            MarcasBL MARCA = new MarcasBL();
            carga_combo = 1;
            cbCodigoPri.DataSource = MARCA.GetAllMarcas(conex);
            cbCodigoPri.DisplayMember = "MARCA";
            cbCodigoPri.ValueMember = "COD";
            // Blanks the combo text after binding, so no brand appears chosen until the user picks
            // one.
            cbCodigoPri.Text = "";
            carga_combo = 0;
            tbCodigoPri.Text = "";
        }

        private void limpiar_Marcas()
        {
            tbCodigoPri.Text = string.Empty;
            vCodigo = string.Empty;
            tbCodigo.Text = string.Empty;
            tbMarca.Text = string.Empty;
            tbModelo.Text = string.Empty;
            tbGrupo.Text = string.Empty;
            tbIndDev.Text = string.Empty;
            // Clears every panel field and hides the panel; accion_cfg is left for the caller to
            // reset.
            gbMarcas.Visible = false;
        }

        /// <summary>
        /// Joins the non-empty filters with "and", doubling single quotes in typed text; code A1
        /// plus brand FOR gives " cod = 'A1' and marca LIKE '%FOR%'", and no filters at all falls
        /// back to " 1=1 ".
        /// </summary>
        private void btVerMarcas_Click(object sender, EventArgs e)
        {
            donde = "";
            if (tbCodigoPri.Text != "")
                donde = " cod = '" + tbCodigoPri.Text.Replace("'", "''") + "'";
            if (tbMarcaPri.Text != "")
            {
                if (donde != "")
                    donde = donde + " and marca LIKE '%" + tbMarcaPri.Text.Replace("'", "''") + "%'";
                else
                    donde = " marca LIKE '%" + tbMarcaPri.Text.Replace("'", "''") + "%'";
            }
            if (tbModeloPri.Text != "")
            {
                if (donde != "")
                    donde = donde + " and modelo LIKE '%" + tbModeloPri.Text.Replace("'", "''") + "%'";
                else
                    donde = " modelo LIKE '%" + tbModeloPri.Text.Replace("'", "''") + "%'";
            }
            if (donde == "")
                donde = " 1=1 ";
            CargarDatos();
        }

        /// <summary>
        /// Looks up the typed code in the combo's items and shows the matching brand, or reports an
        /// unknown code and keeps focus in the box.
        /// </summary>
        private void tbCodigoPri_Leave(object sender, EventArgs e)
        {
            // Skipped while the Cancelar button has focus, so the form can be closed without the
            // unknown-code error firing first.
            if (!BtnCancelar.Focused)
            {
                cbCodigoPri.Text = "";
                bool esta = false;
                // The cast in this foreach requires every combo item to be a Marcas object, so
                // GetAllMarcas must return those.
                foreach (Marcas c in cbCodigoPri.Items)
                {
                    if (tbCodigoPri.Text == c.cod)
                    {
                        cbCodigoPri.Text = c.marca;
                        esta = true;
                    }
                }
                // An empty code is accepted quietly and leaves the combo blank.
                if (!esta && tbCodigoPri.Text != "")
                {
                    MessageBox.Show("Código inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbCodigoPri.Focus();
                }
            }
        }

        /// <summary>
        /// Copies the code of the picked brand into the code box and vCodigo, finding the item by
        /// counting positions through Items.
        /// </summary>
        private void cbCodigoPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int item = 0;
            // Index -1 means nothing is selected, and a non-zero carga_combo means the change came
            // from rebinding rather than from the user.
            if (cbCodigoPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Marcas c in cbCodigoPri.Items)
                {
                    if (cbCodigoPri.SelectedIndex == item)
                    {
                        tbCodigoPri.Text = c.cod;
                        vCodigo = c.cod;
                    }
                    item++;
                }
            }
        }

        /// <summary>
        /// Sends the grid's current data source to FrmPrintView with the brands report; the
        /// checkbox chooses PDF output over plain listing, and an empty grid only raises an error
        /// message.
        /// </summary>
        private void btListado_Click(object sender, EventArgs e)
        {
            string nombre = "";
            int filas = DG_ActMarcas.Rows.Count;
            if (filas != 0)
            {
                string guardar_como = "listar";
                if (chB_PDF.Checked) guardar_como = "PDF";
                FrmPrintView Marcas = new FrmPrintView("Rp_MarcaAutos.rdlc", DG_ActMarcas.DataSource, "MA", conex, nombre, guardar_como);
                Marcas.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the panel for a new brand, with the code box enabled, since an edit leaves it
        /// disabled.
        /// </summary>
        private void btAgregarMarcas_Click(object sender, EventArgs e)
        {
            tbCodigo.Enabled = true;
            gbMarcas.Visible = true;
            btAgregarMarcas.Visible = false;
            btActualiza.Text = "Agregar";
            // vCodigo is set to "0" only when no edit or add was in progress.
            if (accion_cfg == 0)
            {
                vCodigo = "0";
            }
            accion_cfg = 2;
            tbCodigo.Focus();
        }

        /// <summary>
        /// Leaves any mode, restores the Agregar button and the caption, clears and hides the
        /// panel, and returns focus to the search code.
        /// </summary>
        private void btnCancelMarcas_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            btAgregarMarcas.Visible = true;
            btActualiza.Text = "Actualizar";
            limpiar_Marcas();
            tbCodigoPri.Focus();
        }

        /// <summary>
        /// Checks code, brand, model and group in that order, stopping at the first empty one; the
        /// devaluation index may stay empty.
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)
        {
            // Set to "S" only after a successful write, which triggers the reload of grid and
            // combo further down.
            string cargarDG = "N";
            if (string.IsNullOrEmpty(tbCodigo.Text))
            {
                MessageBox.Show("Ingresar Código", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbCodigo.Focus();
            }
            else
            {
                if (string.IsNullOrEmpty(tbMarca.Text))
                {
                    MessageBox.Show("Ingresar Marca", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbMarca.Focus();
                }
                else
                {
                    if (string.IsNullOrEmpty(tbModelo.Text))
                    {
                        MessageBox.Show("Ingresar Modelo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbModelo.Focus();
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(tbGrupo.Text))
                        {
                            MessageBox.Show("Ingresar Grupo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbGrupo.Focus();
                        }
                        else
                        {
                            // Mode 1 updates the row with this code; the code box is disabled
                            // during edits, so the key itself never changes here.
                            if (accion_cfg == 1)
                            {
                                //Actualizar datos
                                try
                                {
                                    cmd.Connection = conex;
                                    cmd.Parameters.Clear();
                                    int contar = 0;
                                    cmd.CommandText = "SELECT count(*) FROM marcas where  cod = @cod";
                                    // The @cod parameter added for this count stays on the command
                                    // and is reused by the UPDATE below, which adds only the other
                                    // four.
                                    cmd.Parameters.AddWithValue("@cod", tbCodigo.Text);
                                    contar = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                                    // Exactly one row with this code must exist; zero or several
                                    // counts are reported as an incorrect code and nothing is
                                    // written.
                                    if (contar == 1)
                                    {
                                        cmd.CommandText = "UPDATE marcas SET marca= @marca, modelo = @modelo, grupo = @grupo, ind_deval = @ind_deval where  cod= @cod";
                                        cmd.Parameters.AddWithValue("@marca", tbMarca.Text);
                                        cmd.Parameters.AddWithValue("@modelo", tbModelo.Text);
                                        cmd.Parameters.AddWithValue("@grupo", tbGrupo.Text);
                                        // A decimal comma becomes a dot before storing, so "1,5"
                                        // is sent as "1.5".
                                        cmd.Parameters.AddWithValue("@ind_deval", tbIndDev.Text.Replace(",", "."));
                                        int res = cmd.ExecuteNonQuery();
                                        cargarDG = "S";
                                        limpiar_Marcas();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Codigo Incorrecto", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                catch (Exception sqlEx)
                                {
                                    MessageBox.Show("Error: " + sqlEx.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                finally
                                {
                                }
                            }
                                else if (accion_cfg == 2)
                            {
                                try
                                {
                                    cmd.Connection = conex;
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = "SELECT MAX(idMarca) FROM marcas";
                                    // On an empty table MAX returns DBNull, whose text is "",
                                    // which the next line turns into "0" so the first id is 1; a
                                    // maximum of 41 gives 42.
                                    string obtenMax = cmd.ExecuteScalar().ToString();
                                    if (obtenMax == null || obtenMax == "")
                                        obtenMax = "0";
                                    int nuevoorden = Convert.ToInt32(obtenMax) + 1;
                                    cmd.CommandText = "SELECT count(*) FROM marcas where cod = @cod";
                                    cmd.Parameters.AddWithValue("@cod", tbCodigo.Text);
                                    // The new row is written only when no row carries this code;
                                    // otherwise "Código EXISTENTE" is shown and the panel stays
                                    // open.
                                    int buscar = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                                    if (buscar == 0)
                                    {
                                        cmd.CommandText = "INSERT INTO marcas (idMarca, cod, marca, modelo, grupo, ind_deval)  VALUES(@idMarca, @cod, @marca, @modelo, @grupo, @ind_deval)";
                                        cmd.Parameters.AddWithValue("@idMarca", nuevoorden);
                                        cmd.Parameters.AddWithValue("@marca", tbMarca.Text);
                                        cmd.Parameters.AddWithValue("@modelo", tbModelo.Text);
                                        cmd.Parameters.AddWithValue("@grupo", tbGrupo.Text);
                                        cmd.Parameters.AddWithValue("@ind_deval", tbIndDev.Text.Replace(",", "."));
                                        cmd.ExecuteNonQuery();
                                        cargarDG = "S";
                                        limpiar_Marcas();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Código EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                catch (Exception sqlEx)
                                {
                                    MessageBox.Show("Error: " + sqlEx.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                finally
                                {
                                }
                            }
                            // After a write, the grid is requeried with the current filter and the
                            // combo is rebound so that both show the change.
                            if (cargarDG == "S")
                            {
                                CargarDatos();
                                cagar_Inicio();
                            }
                            // The Agregar button and the caption are restored whether the save
                            // succeeded, was refused or failed.
                            btAgregarMarcas.Visible = true;
                            btActualiza.Text = "Actualizar";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles clicks on the two image columns, edit and remove; a row index of -1 is the
        /// header row and is ignored.
        /// </summary>
        private void DG_ActMarcas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                if (DG_ActMarcas.Columns[e.ColumnIndex].Name == "Editar_Ma")
                {
                    // Cells are read by column name: the order of bound columns differs by runtime.
                    tbCodigo.Text = Convert.ToString(DG_ActMarcas["cod", currentRow].Value);
                    tbMarca.Text = Convert.ToString(DG_ActMarcas["marca", currentRow].Value);
                    tbModelo.Text = Convert.ToString(DG_ActMarcas["modelo", currentRow].Value);
                    tbGrupo.Text = Convert.ToString(DG_ActMarcas["grupo", currentRow].Value);
                    tbIndDev.Text = Convert.ToString(DG_ActMarcas["ind_deval", currentRow].Value);
                    // The code box is disabled in edit mode because the UPDATE locates its row by
                    // this code.
                    tbCodigo.Enabled = false;
                    btActualiza.Visible = true;
                    gbMarcas.Visible = true;
                    accion_cfg = 1;
                }
                else if (DG_ActMarcas.Columns[e.ColumnIndex].Name == "Eliminar_Ma")
                {
                    DG_ActMarcas.Rows[currentRow].Selected = true;
                    // The remove action works on the hidden idmarca column rather than on the
                    // visible code.
                    int idMarca = Convert.ToInt32(DG_ActMarcas["idmarca", currentRow].Value);
                    DialogResult result = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            // The row is deleted only when no autos row refers to this idMarca;
                            // otherwise the count of linked autos records is shown.
                            cmd.CommandText = "select count(*) from autos where idMarca = " + idMarca;
                            string buscar = cmd.ExecuteScalar().ToString();
                            int cantidad = Convert.ToInt32(buscar);
                            if (cantidad == 0)
                            {
                                string sql = "DELETE FROM marcas WHERE idMarca =" + idMarca;
                                cmd.CommandText = sql;
                                cmd.Connection = conex;
                                cmd.ExecuteNonQuery();
                            }
                            else
                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + buscar + " REGISTROS  en Autos ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception sqlEx)
                        {
                            MessageBox.Show("Error: " + sqlEx.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                        }
                        // Grid and combo are reloaded after any confirmed remove, including ones
                        // refused or failed above.
                        CargarDatos();
                        cagar_Inicio();
                    }
                }
            }
        }

        /// <summary>
        /// When COM.ValidoNumero returns true for the key and the current text, setting Handled
        /// keeps the character out of the box; otherwise it is typed normally.
        /// </summary>
        private void tbIndDev_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (COM.ValidoNumero(e.KeyChar, tbIndDev.Text))
            {
                e.Handled = true;
            }
            else
                e.Handled = false;
        }
    }
}
