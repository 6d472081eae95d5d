/*
 * Lists the records of the modo_alta table in a grid and lets the user add, edit, delete and print
 * them, using a SQL Server CE connection supplied by the caller. On load, the TipoUsuario app
 * setting sets MF_TU and hides controls for read-only users, and then CargarDatos fills the grid
 * through AnexosBL, filtered by donde. Clicks in the grid's image columns open the gbDatos panel
 * in edit mode (accion_cfg 1) or delete a row. The Agregar button opens the same panel in add mode
 * (accion_cfg 2). btActualiza reads accion_cfg to choose between UPDATE and INSERT. Every query
 * goes through the single shared cmd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Configuration;
using System.Globalization;

using WFInventario.Enti_Inmu;
using WFInventario.Logica;

namespace WFInventario
{
    public partial class FrmAcModAltas : Form
    {
        /// <summary>
        /// accion_cfg is 0 when no panel action is pending, 1 when editing an existing mode and 2
        /// when adding one; btActualiza writes only for 1 or 2. currentRow keeps the index of the
        /// last clicked grid row.
        /// </summary>
        int accion_cfg = 0, currentRow = 0;
        /// <summary>
        /// donde is the filter text passed to GetGridModAlt and starts empty. Clicking a number
        /// cell sets it, and nothing here clears it, so later reloads after an edit or delete keep
        /// that filter.
        /// </summary>
        string vDescri = "", vNro = "", donde = "";
        /// <summary>
        /// The setting gives "C" for Consulta, "A" for Actualiza and "X" for Administra; only "C"
        /// changes behaviour in this form.
        /// </summary>
        String MF_TU = "A";
        /// <summary>
        /// One command object is reused for every query, so each use sets CommandText and normally
        /// clears Parameters first.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();

        /// <summary>
        /// The form stores the connection and runs commands on it, but never opens, closes or
        /// disposes it.
        /// </summary>
        public FrmAcModAltas(SqlCeConnection Conexion)
        {
            conex = Conexion;            
            InitializeComponent();
        }

        /// <summary>
        /// AutoGenerateColumns is false, so only the columns with DataPropertyName MOD_ALTA and
        /// DESCRIPCION show data from the list. The image columns stay as fixed icons. Each call
        /// replaces the whole DataSource.
        /// </summary>
        private void CargarDatos()
        {
            DG_ModAlt.AutoGenerateColumns = false;
            AnexosBL BL = new AnexosBL();
            List<ModoAlta> tb = new List<ModoAlta>();
            tb = BL.GetGridModAlt(conex, donde);
            DG_ModAlt.DataSource = tb;
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Add mode hides Agregar, Listar and Cancelar, so the panel's own buttons must end the
        /// action. tbModo is re-enabled because edit mode leaves it disabled.
        /// </summary>
        private void btAgregarPresu_Click(object sender, EventArgs e)
        {
            accion_cfg = 2;
            btAgregar_MA.Visible = false;
            btListado.Visible = false;
            CmdCancelar.Visible = false;
            btActualiza.Text = "Agregar";
            gbDatos.Text = "Ingresando datos";
            tbModo.Enabled = true;
            gbDatos.Visible = true;
            Limpiar();
        }

        private void btClaPresu_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// If TipoUsuario is missing or matches no case, MF_TU stays "A" and every control stays
        /// visible. Consulta hides add, list and the delete column.
        /// </summary>
        private void FrmAcModAltas_Load(object sender, EventArgs e)
        {
            string TU = ConfigurationManager.AppSettings.Get("TipoUsuario");
            switch (TU)
            {
                case "Consulta":
                    this.btAgregar_MA.Visible = false;
                    this.btListado.Visible = false;

                    DG_ModAlt.Columns["Eliminar_Alta"].Visible = false;
                    MF_TU = "C";
                    break;

                case "Actualiza":
                    MF_TU = "A";
                    break;

                case "Administra":
                    MF_TU = "X";
                    break ;
            }
            CargarDatos();
        }

        /// <summary>
        /// The key field is checked first, then the description, and only then is the database
        /// queried. The count decides the action: an update needs an existing row and an insert
        /// needs a missing one. For example, adding mode 5 when 5 already exists gives the
        /// EXISTENTE warning. The key goes in as a text parameter.
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)
        {
            string gan = "N";
            int existe = 0;
            if (tbModo.Text == "")
            {
                MessageBox.Show("Ingresar el número del Modo de Alta", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbModo.Focus();
            }
            else
            {
                if (tbDetaAlt.Text == "")
                {
                    MessageBox.Show("Ingresar la descripción del Modo de Alta", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbDetaAlt.Focus();
                }
                else
                {
                    cmd.Connection = conex;
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT count(*) FROM modo_alta where mod_alta = @mod_alta";
                    cmd.Parameters.AddWithValue("@mod_alta", this.tbModo.Text);
                    try
                    {
                        existe = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbModo.Focus();
                        // Returning here skips the final Limpiar, so the user's input stays in
                        // place after a query error.
                        return;
                    }
                    if (accion_cfg == 1)
                    {
                        try
                        {
                            if (existe != 0)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "UPDATE modo_alta SET descripcion = @descripcion where mod_alta = @mod_alta";
                                cmd.Parameters.AddWithValue("@descripcion", this.tbDetaAlt.Text);
                                cmd.Parameters.AddWithValue("@mod_alta", this.tbModo.Text);
                                int recaf = cmd.ExecuteNonQuery();
                                gan = "S";
                                // A successful update closes the panel and brings back Agregar and
                                // Listar. A successful insert keeps the panel open for another
                                // entry.
                                Limpiar();
                                gbDatos.Visible = false;
                                btAgregar_MA.Visible = true;
                                btListado.Visible = true;
                            }
                            else
                            {
                                MessageBox.Show("Modo de Alta INEXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tbModo.Focus();
                            }
                        }
                        catch (Exception H)
                        {
                            MessageBox.Show("Error: " + H.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (accion_cfg == 2)
                    {
                        try
                        {
                            if (existe == 0)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "INSERT INTO modo_alta (mod_alta, descripcion)  VALUES(@mod_alta, @descripcion)";
                                cmd.Parameters.AddWithValue("@mod_alta", this.tbModo.Text);
                                cmd.Parameters.AddWithValue("@descripcion", this.tbDetaAlt.Text);
                                cmd.ExecuteNonQuery();
                                gan = "S";
                            }
                            else
                            {
                                MessageBox.Show("Modo de Alta EXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                tbModo.Focus();
                            }
                        }
                        catch (Exception Hh)
                        {
                            MessageBox.Show("Error: " + Hh.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The grid is reloaded only after a write has run.
                    if (gan == "S")
                    {
                        CargarDatos();
                    }
                    // This clears the fields on every path that reaches it, including after an
                    // EXISTENTE or INEXISTENTE warning.
                    Limpiar();
                }
            }
        }

        /// <summary>
        /// Resetting accion_cfg stops a later Actualizar from writing. Read-only users keep the
        /// hidden buttons hidden, and the button caption goes back to "Actualizar" after add mode.
        /// </summary>
        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            if (MF_TU != "C")
            {
                btAgregar_MA.Visible = true;
                btListado.Visible = true;
                CmdCancelar.Visible = true;
                btActualiza.Text = "Actualizar";
            }
            gbDatos.Visible = false;
        }

        private void Limpiar()
        {
            tbModo.Text = String.Empty;
            tbDetaAlt.Text = String.Empty;
            tbModo.Focus();
        }

        /// <summary>
        /// The report gets the grid's current DataSource, so a filtered grid prints only the
        /// filtered rows. tSalida is "PDF" when the box is checked and "Listar" otherwise.
        /// </summary>
        private void btListado_Click(object sender, EventArgs e)
        {
            String pApel = "";
            int cantRows = this.DG_ModAlt.Rows.Count;
            if (cantRows != 0)
            {
                string tSalida = "Listar";
                if (chB_PDF.Checked == true)
                    tSalida = "PDF";

                FrmPrintViewIn ModalPVIn = new FrmPrintViewIn("Rp_ModAlt.rdlc", DG_ModAlt.DataSource, "MA", conex,pApel,tSalida);
                ModalPVIn.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A RowIndex of -1 is the header row and is ignored. The number and description are read
        /// by column position 0 and 1, which depends on MOD_ALTA and DESCRIPCION staying the first
        /// two columns.
        /// </summary>
        private void DG_ModAlt_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                this.vNro = Convert.ToString(DG_ModAlt[0, currentRow].Value);
                this.vDescri = Convert.ToString(DG_ModAlt[1, currentRow].Value);

                if (this.DG_ModAlt.Columns[e.ColumnIndex].Name == "MOD_ALTA")
                {
                    long nroModo;
                    // Only text that parses as an invariant-culture integer reaches the built
                    // filter. For example, "12" gives " where mod_alta =12", and the grid reloads
                    // to show only that row.
                    if (long.TryParse(this.vNro, NumberStyles.Integer, CultureInfo.InvariantCulture, out nroModo))
                    {
                        this.donde = " where mod_alta =" + nroModo.ToString(CultureInfo.InvariantCulture);
                        CargarDatos();
                    }
                }
                else if (this.DG_ModAlt.Columns[e.ColumnIndex].Name == "Edit_alta")
                {
                    tbModo.Text = this.vNro;
                    tbDetaAlt.Text = this.vDescri;
                    // The key is locked because it is the WHERE value of the UPDATE; changing it
                    // would target another row.
                    tbModo.Enabled = false;

                    btAgregar_MA.Visible = false;
                    btListado.Visible = false;
                    
                    // Read-only users see the values in a panel with both fields disabled and no
                    // Actualizar button, and accion_cfg is not set.
                    if (MF_TU == "C")
                    {
                        tbModo.Enabled = false;
                        tbDetaAlt.Enabled = false;
                        this.btActualiza.Visible = false;
                    }
                    else 
                    {
                        accion_cfg = 1;
                        this.btActualiza.Visible = true;
                    }
                    gbDatos.Visible = true;
                }
                else if (this.DG_ModAlt.Columns[e.ColumnIndex].Name == "Eliminar_Alta")
                {
                    DG_ModAlt.Rows[currentRow].Selected = true;
                    DialogResult Resp;
                    Resp = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                
                    if (Resp == DialogResult.Yes)
                    {
                        try
                        {
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            cmd.CommandText = "select count(*) from inmuebles where mod_alta = @mod_alta";
                            // A mode still used by any row of inmuebles is not deleted, and the
                            // message shows the count text held in ccc, for example "3".
                            cmd.Parameters.AddWithValue("@mod_alta", vNro);
                            String ccc = cmd.ExecuteScalar().ToString();
                            int ex = Convert.ToInt32(ccc);
                            if (ex == 0)
                            {
                                // The DELETE reuses the @mod_alta parameter added for the count
                                // query, because Parameters is not cleared between the two
                                // commands.
                                String tSql = "DELETE FROM modo_alta WHERE mod_alta = @mod_alta";
                                cmd.CommandText = tSql;
                                cmd.Connection = conex;
                                cmd.ExecuteNonQuery();
                            }
                            else
                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + ccc + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception hh)
                        {
                            MessageBox.Show("Error: " + hh.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // The grid reloads after every confirmed delete attempt, whether the row
                        // was removed, refused or failed.
                        CargarDatos();
                    }
                }
            }
        }

    }
}
