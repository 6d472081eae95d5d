/*
 * Maintains legal-backing records (table respaldo_legal) in a SQL Server Compact database from one
 * grid form: it lists them, filters by number, adds, edits, deletes and sends the bound list to a
 * report viewer. All database work goes through one shared SqlCeCommand on the caller's
 * connection, so every operation resets its Connection, parameters and text before running.
 * accion_cfg carries the mode chosen by the Agregar button or the Editar column into
 * btActualiza_Click. MF_TU, set on load from the TipoUsuario setting, makes the form read-only for
 * "Consulta" users, and donde is the filter reused by every CargarDatos reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using WFInventario.Logica;
using WFInventario.Enti_Inmu;
using System.Data.SqlServerCe;
using System.Configuration;
using System.Globalization;

namespace WFInventario
{
    public partial class FrmAcRespLeg : Form
    {
        /// <summary>
        /// Supplied by the constructor; this class never opens or closes it, so it must already be
        /// open when any handler runs a query.
        /// </summary>
        SqlCeConnection conex = null;
        /// <summary>
        /// Shared by every handler; parameters stay on it between calls, which is why each
        /// operation begins with Parameters.Clear().
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        DataSet DS = new DataSet();

        /// <summary>
        /// Mode read by btActualiza_Click: 1 updates an existing record, 2 inserts a new one, and 0
        /// writes nothing.
        /// </summary>
        private int accion_cfg = 0;
        /// <summary>
        /// Row index and the number and description copied from the last clicked grid row; vNro
        /// also supplies the key for the delete.
        /// </summary>
        private int currentRow = 0;
        private string vDescri = "";
        private string vNro = "";
        /// <summary>
        /// Filter passed to GetGridRespLeg on every reload; it starts empty, and nothing in this
        /// class clears it once a number click has set it.
        /// </summary>
        private string donde = "";
        /// <summary>
        /// "C" for Consulta, "A" for Actualiza and for any unmatched setting, "X" for Administra;
        /// only "C" is tested here.
        /// </summary>
        private string MF_TU = "A";

        public FrmAcRespLeg(SqlCeConnection Conexion)
        {
            conex = Conexion;

            InitializeComponent();
        }

        private void FrmAcRespLeg_Load(object sender, EventArgs e)
        {
            // A missing or unrecognised setting matches no case, so MF_TU keeps "A" and every
            // control stays visible.
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                    btAgregar_RL.Visible = false;
                    btListado.Visible = false;
                    DG_RespLeg.Columns["Eliminar_Alta"].Visible = false;
                    MF_TU = "C"; break;
                case "Actualiza":
                    MF_TU = "A"; break;
                case "Administra":
                    MF_TU = "X"; break;
            }
            CargarDatos();
        }
        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /*---------------------------------------------------------------------*/
        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            // For Consulta users the buttons hidden on load stay hidden when the panel closes.
            if (MF_TU != "C")
            {
                btAgregar_RL.Visible = true;
                btListado.Visible = true;
                CmdCancelar.Visible = true;
                btActualiza.Text = "Actualizar";
            }
            gbDatos.Visible = false;
        }

        /*---------------------------------------------------------------------*/
        private void Limpiar()
        {
            tbNro.Text = string.Empty;
            tbDetalle.Text = string.Empty;
            tbNro.Focus();
        }

        /*---------------------------------------------------------------------*/
        private void CargarDatos()
        {
            // The grid uses the designer columns, bound by DataPropertyName to RESP_LEG and
            // DESCRIPCION; without this it would add a column for each RespLeg property.
            DG_RespLeg.AutoGenerateColumns = false;

            AnexosBL eBL = new AnexosBL();
            List<RespLeg> lista = new List<RespLeg>();
            lista = eBL.GetGridRespLeg(conex, donde);

            // Assigning a new list refreshes the grid; this list is also what btListado_Click
            // hands to the report viewer.
            DG_RespLeg.DataSource = lista;

        }

        /*---------------------------------------------------------------------*/
        private void btAgregar_RL_Click(object sender, EventArgs e)
        {
            // Mode 2 means insert; tbNro is re-enabled because opening a row for editing disables
            // it.
            accion_cfg = 2;
            btAgregar_RL.Visible = false;
            btListado.Visible = false;
            CmdCancelar.Visible = false;
            btActualiza.Text = "Agregar";
            gbDatos.Text = "Ingresando datos";
            tbNro.Enabled = true;
            gbDatos.Visible = true;
            Limpiar();
        }

        /*---------------------------------------------------------------------*/
        private void btListado_Click(object sender, EventArgs e)
        {
            string Tbusqueda = "";
            // Counts all rows, not selected ones; an empty grid shows a message instead of opening
            // the viewer.
            Int32 selectedRowCount = DG_RespLeg.Rows.Count;

            if (selectedRowCount != 0)
            {
                string accion = "Listar";
                // The checkbox starts checked, so the default request is "PDF" rather than
                // "Listar".
                if (chB_PDF.Checked == true) accion = "PDF";
                FrmPrintViewIn DatosR = new FrmPrintViewIn("Rp_RespLeg.rdlc", DG_RespLeg.DataSource, "RL", conex, Tbusqueda,accion);
                DatosR.ShowDialog();
            }
            else MessageBox.Show("No hay registros para listar", "Atención", MessageBoxButtons.OK);
        }

        /*---------------------------------------------------------------------*/
        private void btActualiza_Click(object sender, EventArgs e)
        {
            string hizo_algo = "N";
            Int32 selectedCount = 0;

            // Only empty text is rejected; the number goes to the query as a string, so its
            // conversion is left to the database.
            if (tbNro.Text == "")
            {
                MessageBox.Show("Ingresar el número del Respaldo Legal", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tbNro.Focus();
            }
            else if (tbDetalle.Text == "")
            {
                MessageBox.Show("Ingresar la descripción del Respaldo Legal", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tbDetalle.Focus();
            }
            else
            {
                // The count of rows with this number decides both branches: an update needs at
                // least one, an insert needs none. The @resp_leg parameter added here stays on the
                // command and is reused by the UPDATE or INSERT below.
                cmd.Connection = conex;
                cmd.Parameters.Clear();
                cmd.CommandText = "SELECT count(*) FROM respaldo_legal where resp_leg = @resp_leg";
                cmd.Parameters.AddWithValue("@resp_leg", tbNro.Text);
                try
                {
                    // On a query failure the handler returns before writing anything, leaving both
                    // fields as typed.
                    selectedCount = Convert.ToInt32(cmd.ExecuteScalar().ToString());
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
                        if (selectedCount != 0)
                        {
			    // Only CommandText changes and @descripcion is added; @resp_leg is still on the
			    // command from the count query.
			    cmd.CommandText = "UPDATE respaldo_legal SET descripcion = @descripcion where resp_leg = @resp_leg";
                            cmd.Parameters.AddWithValue("@descripcion", tbDetalle.Text);
                            int rows = cmd.ExecuteNonQuery();
                            hizo_algo = "S";
                            // After a successful update the panel closes and the add and list
                            // buttons return.
                            Limpiar();
                            gbDatos.Visible = false;
                            btAgregar_RL.Visible = true;
                            btListado.Visible = true;
                        }
                        else
                        {
                            MessageBox.Show("Respaldo Legal INEXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        // Unlike the update branch, a successful insert leaves the panel open so
                        // several records can be entered in a row.
                        if (selectedCount == 0)
                        {                            
                            cmd.CommandText = "INSERT INTO respaldo_legal (resp_leg, descripcion)  VALUES(@resp_leg, @descripcion)";
                            cmd.Parameters.AddWithValue("@descripcion", tbDetalle.Text);
                            cmd.ExecuteNonQuery();
                            hizo_algo = "S";
                        }
                        else
                        {
                            MessageBox.Show("Respaldo Legal EXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                // The grid is reloaded only when a write ran, but Limpiar below clears both fields
                // after every validated attempt, including rejected duplicates and failed writes.
                if (hizo_algo == "S")
                {
                    CargarDatos();
                }
                Limpiar();
            }               
        }

        private void DG_RespLeg_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row give an index of -1 and are ignored.
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                // Cells are read by position, 0 and 1 being RESP_LEG and DESCRIPCION in the
                // designer's column order.
                vNro = Convert.ToString(DG_RespLeg[0, currentRow].Value);
                vDescri = Convert.ToString(DG_RespLeg[1, currentRow].Value);

                if (DG_RespLeg.Columns[e.ColumnIndex].Name == "RESP_LEG")
                {
                    long nroFiltro;
                    if (long.TryParse(vNro.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out nroFiltro))
                    {
                        // The filter is built as SQL text, so the value is first parsed as a long
                        // and printed with the invariant culture; any non-numeric cell leaves the
                        // filter and grid unchanged. Example: "  42 " becomes " where resp_leg =42".
                        donde = " where resp_leg =" + nroFiltro.ToString(CultureInfo.InvariantCulture);
                        CargarDatos();
                    }
                }
                // The key field is disabled so an edit can change only the description of the
                // clicked number.
                if (DG_RespLeg.Columns[e.ColumnIndex].Name == "Edit_alta")
                {
                    tbNro.Text = vNro; 
                    tbDetalle.Text = vDescri;
                    tbNro.Enabled = false;
                    btAgregar_RL.Visible = false;
                    btListado.Visible = false;
                    btActualiza.Visible = true;
                    // Consulta users see the record read-only with no Actualizar button, and
                    // accion_cfg is left unchanged.
                    if (MF_TU == "C")
                    {
                        tbNro.Enabled=false; tbDetalle.Enabled = false; btActualiza.Visible = false;
                    }
                    else
                    {
                        accion_cfg = 1;
                        btActualiza.Visible = true;
                    }
                    gbDatos.Visible = true;
                }

                if (DG_RespLeg.Columns[e.ColumnIndex].Name == "Eliminar_Alta")
                {
                    // Selecting the row shows which record the confirmation refers to.
                    DG_RespLeg.Rows[currentRow].Selected = true;
                    DialogResult dialogResult = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dialogResult == DialogResult.Yes)
                    {
                        try
                        {
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            // Deletion is refused while any inmuebles row still uses this number;
                            // the count found is shown in the message.
                            cmd.CommandText = "select count(*) from inmuebles where resp_leg = @resp_leg";
                            cmd.Parameters.AddWithValue("@resp_leg", vNro);
                            string retorno = cmd.ExecuteScalar().ToString();
                            int cantidad = Convert.ToInt32(retorno);
                            if (cantidad == 0)
                            {
                                // The DELETE reuses the @resp_leg parameter already set from vNro
                                // for the count.
                                string strSQL = "DELETE FROM respaldo_legal WHERE resp_leg = @resp_leg";
                                cmd.CommandText = strSQL;
                                cmd.Connection = conex;
                                cmd.ExecuteNonQuery();
                            }
                            else MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + retorno + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                        }
                        // The grid is reloaded after every confirmed attempt, whether the row was
                        // deleted, refused or failed.
                        CargarDatos();
                    }
                }
            }
        }

    }
}
