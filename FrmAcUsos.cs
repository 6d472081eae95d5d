/*
 * Maintains the usos table of a SQL Server Compact database from one form. A filter built from the
 * code and detail boxes goes to UsosBL to fill the grid, and the grid's image columns either open
 * an edit panel or delete a row. Adding and editing share the gbUsos panel and one Actualizar
 * button, and the accion_cfg field records which of the two is pending, so that button depends on
 * a prior Agregar or Editar click. All SQL runs through one shared SqlCeCommand on the connection
 * the caller passes in. The user type read from app settings decides whether add, edit and remove
 * are offered.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using WFInventario.Logica;
using System.Configuration;


namespace WFInventario
{
    public partial class FrmAcUsos : Form
    {
        /// <summary>
        /// One command object is reused by every query. Each use resets Connection and CommandText,
        /// and any parameter not cleared carries into the next statement.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        /// <summary>
        /// Supplied by the constructor; this form opens no connection of its own.
        /// </summary>
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        /// <summary>
        /// Filter text handed to UsosBL.GetGridUsos; "1=1" matches every row.
        /// </summary>
        string donde = "1=1";
        /// <summary>
        /// Pending action for the shared panel: 0 none, 1 modify, 2 add, as tested in
        /// btActualiza_Click_1.
        /// </summary>
        int accion_cfg = 0;
        int currentRow = 0;
        /// <summary>
        /// Set to 1 while the combo is being bound so cbCodigoPri_SelectedIndexChanged ignores the
        /// selection changes that binding raises.
        /// </summary>
        int carga_combo = 0;
        string vCodigo = "";

        public FrmAcUsos(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        private void FrmAcUsos_Load(object sender, EventArgs e)
        {
            // "Consulta" and "Actualiza" both hide add, edit and remove; "Administra", any other
            // value, or a missing key leaves them shown.
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                    btAgregarUsos.Visible = false;
                    DG_ActUsos.Columns["Editar_Uso"].Visible = false;
                    DG_ActUsos.Columns["Eliminar_Uso"].Visible = false;
                    break;
                case "Actualiza":
                    btAgregarUsos.Visible = false;                  
                    DG_ActUsos.Columns["Editar_Uso"].Visible = false;
                    DG_ActUsos.Columns["Eliminar_Uso"].Visible = false;
                    break;
                case "Administra":
                    break;
            }
            // Only the combo is filled here; the grid stays empty until Buscar is clicked.
            cagar_Inicio();
        }

        private void CmdCancelar_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btVerUsos_Click(object sender, EventArgs e)
        {
            // Example: code 3 and detail ABC give " cod = '3' and detalle LIKE '%ABC%'". With both
            // boxes empty the filter falls back to " 1=1 ", which lists every row.
            donde = "";
            // Single quotes are doubled so the typed text stays inside the SQL string literal,
            // e.g. O'X becomes 'O''X'.
            if (tbCodigoPri.Text != "") donde = " cod = '" + tbCodigoPri.Text.Replace("'", "''") + "'";
            if (tbCodigoDetalle.Text != "")
            {
                if (donde != "") donde = donde + " and detalle LIKE '%" + tbCodigoDetalle.Text.Replace("'", "''") + "%'";
                else donde = " detalle LIKE '%" + tbCodigoDetalle.Text.Replace("'", "''") + "%'";
            }
            if (donde == "") donde = " 1=1 ";
            CargarDatos();
        }

        private void CargarDatos()
        {
            UsosBL usoBL = new UsosBL();
            // Rebinding replaces the grid contents each time; the designer columns pick Cod and
            // Detalle through their DataPropertyName.
            DG_ActUsos.DataSource = usoBL.GetGridUsos(conex, donde);
        }

        private void cagar_Inicio()
        {
            UsosBL usoBL = new UsosBL();
            // Setting DataSource, DisplayMember and ValueMember can raise SelectedIndexChanged;
            // the flag stops those events from copying a code into tbCodigoPri.
            carga_combo = 1;
            cbCodigoPri.DataSource = usoBL.GetAllUsos(conex);
            cbCodigoPri.DisplayMember = "DETALLE";
            cbCodigoPri.ValueMember = "COD";
            // Clearing Text leaves the combo showing no choice after binding.
            cbCodigoPri.Text = "";
            carga_combo = 0;
        }

        private void btAgregarUsos_Click(object sender, EventArgs e)
        {
            tbCodigo.Enabled = true;
            gbUsos.Visible = true;
            btAgregarUsos.Visible = false;
            btActualiza.Text = "Agregar";
            // vCodigo is reset only when no edit or add is already pending.
            if (accion_cfg == 0)
            {
                vCodigo = "0";
            }
            accion_cfg = 2; // accion agregar
            tbCodigo.Focus();
        }

        private void btnCancelUsos_Click(object sender, EventArgs e)
        {
            // Returns to no pending action; limpiar_Cta then hides the panel and empties its
            // boxes.
            accion_cfg = 0;
            btAgregarUsos.Visible = true;
            btActualiza.Text = "Actualizar";
            limpiar_Cta();
            tbCodigoPri.Focus();
        }

        private void limpiar_Cta()
        {
            vCodigo = string.Empty;
            tbCodigo.Text = string.Empty;
            tbDetalle.Text = string.Empty;
            gbUsos.Visible = false;
        }

        private void btActualiza_Click_1(object sender, EventArgs e)
        {
            string actualizar = "N";

            // Both code and detail are required; only when both are filled does accion_cfg choose
            // between update and insert, and with accion_cfg 0 neither runs.
            if (tbCodigo.Text == "") { MessageBox.Show("Ingresar Código", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error); tbCodigo.Focus(); }
            else
            {
                if (tbDetalle.Text == "") { MessageBox.Show("Ingresar Detalle", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error); tbDetalle.Focus(); }
                else
                {
                    // The update goes ahead only when exactly one row has this code; otherwise
                    // "Codigo Incorrecto" is shown.
                    if (accion_cfg == 1)  //accion_cfg=1 modificacion
                    {
                        try
                        {
                            cmd.Connection = conex;
                            int esta = 0;
                            cmd.Parameters.Clear();
                            cmd.CommandText = "SELECT count(*) FROM usos where  cod = @cod";
                            cmd.Parameters.AddWithValue("@cod", tbCodigo.Text);
                            // ExecuteScalar returns the COUNT(*) value, which is turned into text
                            // and then back into an int.
                            esta = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                            if (esta == 1)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "UPDATE usos SET detalle = @detalle where  cod = @cod";
                                cmd.Parameters.AddWithValue("@detalle", tbDetalle.Text);
                                cmd.Parameters.AddWithValue("@cod", tbCodigo.Text);
                                cmd.ExecuteNonQuery();
                                actualizar = "S";
                                limpiar_Cta();
                            }
                            else
                            {
                                MessageBox.Show("Codigo Incorrecto", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }
                        catch (Exception ex) { MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        finally { }
                    }
                    else if (accion_cfg == 2)  //accion_cfg=2 Alta
                    {
                        try
                        {
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            cmd.CommandText = "SELECT count(*) FROM usos where cod = @cod";
                            cmd.Parameters.AddWithValue("@cod", tbCodigo.Text);
                            int esta = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                            // The insert happens only when the code is not yet present, so a
                            // duplicate code is refused with a message before any write.
                            if (esta == 0)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "INSERT INTO usos (cod, detalle)  VALUES(@cod, @detalle)";
                                cmd.Parameters.AddWithValue("@cod", tbCodigo.Text);
                                cmd.Parameters.AddWithValue("@detalle", tbDetalle.Text);
                                cmd.ExecuteNonQuery();
                                actualizar = "S";
                                limpiar_Cta();
                            }
                            else
                            {
                                MessageBox.Show("Código EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }
                        catch (Exception ex) { MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        finally { }
                    }
                    // The grid is reloaded with the current filter only after a successful write.
                    // After a failure the panel stays open with the typed values.
                    if (actualizar == "S")
                    {
                        this.CargarDatos();
                    }
                    // These lines run whether or not the write worked, so Agregar reappears even
                    // while the panel is still open.
                    btAgregarUsos.Visible = true;
                    btActualiza.Text = "Actualizar";
                }
            }
        }

        private void DG_ActUsos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (currentRow > -1)
            {
                if (DG_ActUsos.Columns[e.ColumnIndex].Name == "Editar_Uso")
                {
                    // Cells are read by column name: the order of bound columns differs by runtime.
                    tbCodigo.Text = Convert.ToString(DG_ActUsos["cod", currentRow].Value);
                    tbDetalle.Text = Convert.ToString(DG_ActUsos["Detalle", currentRow].Value);
                    btActualiza.Visible = true;
                    gbUsos.Visible = true;
                    // The code box stays editable; the update branch then checks that the typed
                    // code still exists.
                    accion_cfg = 1; // accion modificar
                }
                else if (DG_ActUsos.Columns[e.ColumnIndex].Name == "Eliminar_Uso")
                {
                    DG_ActUsos.Rows[currentRow].Selected = true;
                    string codigo = Convert.ToString(DG_ActUsos["cod", currentRow].Value);
                    DialogResult respuesta = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención",
                  MessageBoxButtons.YesNo);
                    if (respuesta == DialogResult.Yes)
                    {
                        try
                        {
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            // A use that is referenced by any autos row through coduso is kept,
                            // and that count is shown in the refusal message.
                            cmd.CommandText = "select count(*) from autos where coduso = @cod";
                            cmd.Parameters.AddWithValue("@cod", codigo);
                            string cadena = cmd.ExecuteScalar().ToString();
                            int esta = Convert.ToInt32(cadena);
                            if (esta == 0)
                            {
                                // Parameters are not cleared here, so the DELETE reuses the @cod
                                // value added for the count query above.
                                string caesql = "DELETE FROM usos WHERE cod = @cod";
                                cmd.CommandText = caesql;
                                cmd.Connection = conex;
                                cmd.ExecuteNonQuery();
                            }
                            else
                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + cadena + " REGISTROS  en Autos "
                                        , " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex) { MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        finally { }
                        // This runs after any Yes answer: when the delete happened, when it was
                        // refused, and when it threw.
                        CargarDatos();
                    }
                }
            }
        }

        private void btListado_Click_1(object sender, EventArgs e)
        {
            string caption = "";
            // AllowUserToAddRows is false, so Rows.Count equals the number of data rows.
            int registros = DG_ActUsos.Rows.Count;
            if (registros != 0)
            {
                string formato = "listar";
                if (chB_PDF.Checked) formato = "PDF";
                // The grid's current data source is passed as it is, so the report covers exactly
                // the last search result.
                FrmPrintView ver = new FrmPrintView("Rp_UsosAutos.rdlc", DG_ActUsos.DataSource, "UA", conex, caption, formato);
                ver.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void tbCodigoPri_Leave(object sender, EventArgs e)
        {
            // Leaving the code box for the Cancelar button skips the check, so the form can close
            // without a "Código inexistente" prompt.
            if (!BtnCancelar.Focused)
            {
                cbCodigoPri.Text = "";
                bool esta = false;
                // Combo items are Enti_Vehiculos.Usos objects from GetAllUsos. Example: typing 4
                // shows the detalle of the item whose cod is 4.
                foreach (Enti_Vehiculos.Usos fila in cbCodigoPri.Items)
                {
                    if (tbCodigoPri.Text == fila.cod.ToString())
                    {
                        cbCodigoPri.Text = fila.detalle;
                        esta = true;
                    }
                }
                // An empty box is accepted and only clears the combo; an unknown code shows an
                // error and puts focus back in the box.
                if (!esta && tbCodigoPri.Text != "")
                {
                    MessageBox.Show("Código inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbCodigoPri.Focus();
                }
            }
        }

        private void cbCodigoPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            if (cbCodigoPri.SelectedIndex != -1)
                if (carga_combo == 0)
                {
                    // Counts positions while walking the items to find the one at SelectedIndex,
                    // then copies its code into the text box and vCodigo.
                    foreach (Enti_Vehiculos.Usos fila in cbCodigoPri.Items)
                    {
                        if (cbCodigoPri.SelectedIndex == i)
                        {
                            tbCodigoPri.Text = fila.cod.ToString();
                            vCodigo = fila.cod.ToString();
                        }
                        i++;
                    }
                }
        }
    }
}
