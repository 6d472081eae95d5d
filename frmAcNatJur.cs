/*
 * Shows the records of the naturaleza table in a grid and lets the user filter, view, edit, add,
 * delete and print them. The constructor stores a caller-supplied connection. On load, the
 * TipoUsuario app setting picks a mode in MF_TU, and CargarDatos binds the list returned by
 * AnexosBL.GetGridNatJuri, filtered by the clause in donde. Grid clicks are routed by column name,
 * and the Edit and Add paths share the gbDatos panel, with accion_cfg telling btActualiza_Click
 * whether to run UPDATE or INSERT. Every query goes through the one shared cmd object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Globalization;
using System.Data.SqlServerCe;
using WFInventario.Logica;
using WFInventario.Enti_Inmu;

namespace WFInventario
{
    public partial class FrmAcNatJur : Form
    {
        /// <summary>
        /// 0 means no pending action, 1 means edit and 2 means add; btActualiza_Click writes
        /// nothing when it is 0.
        /// </summary>
        int accion_cfg = 0;
        int currentRow = 0;
        /// <summary>
        /// vDescri and vNro hold the clicked row's description and number as strings, taken from
        /// grid columns 1 and 0.
        /// </summary>
        private string vDescri = "";
        private string vNro = "";

        /// <summary>
        /// Reused for every query; each use sets CommandText and usually clears Parameters first.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        /// <summary>
        /// Never opened or closed in this form, so the caller must keep it usable for as long as
        /// the form is open.
        /// </summary>
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        /// <summary>
        /// WHERE text passed to GetGridNatJuri; empty means no filter. Only a click on a number
        /// cell sets it, so every later reload keeps that filter while the form stays open.
        /// </summary>
        private string donde = "";
        /// <summary>
        /// "C" is consult, "A" is update and "X" is administer. It stays "A" when the setting is
        /// missing or has no match.
        /// </summary>
        string MF_TU = "A";
        public FrmAcNatJur(System.Data.SqlServerCe.SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Buttons are restored only outside consult mode, because Load hid them for "C" and they
        /// must stay hidden.
        /// </summary>
        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            if (MF_TU!="C")
            {
                btAgregar_NJ.Visible = true;
                btListado.Visible = true;
                CmdCancelar.Visible = true;
                btActualiza.Text = "Actualizar";
            }
            gbDatos.Visible = false;
        }

        private void FrmAcNatJur_Load(object sender, EventArgs e)
        {
            string vTU = System.Configuration.ConfigurationManager.AppSettings.Get("TipoUsuario");
            switch (vTU)
            {
                // The Editar column stays visible so consult users can still open a record
                // read-only.
                case "Consulta": MF_TU = "C"; btAgregar_NJ.Visible = false; btListado.Visible = false; DG_NatJur.Columns["Eliminar_Alta"].Visible = false; break;
                case "Actualiza": MF_TU = "A"; break;
                case "Administra": MF_TU = "X"; break;
            }

            CargarDatos();
        }

        /// <summary>
        /// Enables tbNro so a new key can be typed, since the Edit path leaves it disabled.
        /// </summary>
        private void btAgregar_NJ_Click(object sender, EventArgs e)
        {
            accion_cfg = 2;
            btAgregar_NJ.Visible = false;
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
            string whr = "";
            // AllowUserToAddRows is false, so no placeholder row is counted and 0 really means an
            // empty list.
            int eloskeys = DG_NatJur.Rows.Count;
            if (eloskeys != 0)
            {
                string preguntaPDF = "Listar";
                if (chB_PDF.Checked == true)
                    preguntaPDF = "PDF";
                // Passes the grid's bound list, so the report shows the current, possibly
                // filtered, rows.
                FrmPrintViewIn listado = new FrmPrintViewIn("Rp_NatJuri.rdlc", DG_NatJur.DataSource, "NJ", conex, whr,preguntaPDF);
                listado.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Atención", MessageBoxButtons.OK);
        }

            /// <summary>
            /// Checks both fields, counts rows with the typed number, then updates or inserts
            /// according to accion_cfg.
            /// </summary>
            private void btActualiza_Click(object sender, EventArgs e)
            {
                string sw = "N";
                Int32 cantReg = 0;
                if (tbNro.Text == "")
                {
                    MessageBox.Show("Ingresar el número del Naturalez Jurídica", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tbNro.Focus();
                }
                else if (tbDetalle.Text == "")
                {
                    MessageBox.Show("Ingresar la descripción del Naturalez Jurídica", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tbDetalle.Focus();
                }
                else
                {
                    cmd.Connection = conex; cmd.CommandText = "SELECT count(*) FROM naturaleza where nat_juri = @nro";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@nro", tbNro.Text);
                    // The count runs before the branch and decides both cases: edit needs it
                    // non-zero and add needs it zero.
                    cantReg = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    if (accion_cfg == 1)
                    {
                        try
                        {
                            // Example: if the record was deleted after the edit panel opened, the
                            // count is 0 and the INEXISTENTE warning appears instead of an UPDATE.
                            if (cantReg != 0)
                            {
                                cmd.CommandText = "UPDATE naturaleza SET descripcion = @descri where nat_juri = @nro";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@descri", tbDetalle.Text);
                                cmd.Parameters.AddWithValue("@nro", tbNro.Text);
                                int afec = cmd.ExecuteNonQuery();
                                sw = "S";
                                Limpiar();
                                gbDatos.Visible = false;
                                btAgregar_NJ.Visible = true;
                                btListado.Visible = true;                                
                            }
                            else
                            {
                                MessageBox.Show("Naturalez Jurídica INEXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                tbNro.Focus();
                            }
                        }
                        catch (Exception e1)
                        {
                            MessageBox.Show("Error: " + e1.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally { }
                    }
                    else if (accion_cfg == 2)
                    {
                        try
                        {
                            // After an insert the panel stays open, so several records can be
                            // added in a row.
                            if (cantReg == 0)
                            {
                                cmd.CommandText = "INSERT INTO naturaleza (nat_juri, descripcion)  VALUES(@nro, @descri)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@nro", tbNro.Text);
                                cmd.Parameters.AddWithValue("@descri", tbDetalle.Text);
                                cmd.ExecuteNonQuery();
                                sw = "S";
                            }
                            else
                            {
                                MessageBox.Show("Naturalez Jurídica EXISTENTE", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                tbNro.Focus();
                            }
                        }
                        catch (Exception e2)
                        {
                            MessageBox.Show("Error: " + e2.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally { }
                    }
                    // The grid is reloaded only after a successful write.
                    if (sw == "S")
                    {
                        CargarDatos();
                    }
                    // Runs on every path past validation, so the fields are also cleared after a
                    // duplicate or missing-record warning.
                    Limpiar();

                }
            }

            private void Limpiar()
            {
                tbNro.Text = string.Empty;
                tbDetalle.Text = string.Empty;
                tbNro.Focus();
            }

        private void CargarDatos()
        {
            // Only the designer columns show, filled through their DataPropertyName values
            // NAT_JURI and DESCRIPCION.
            DG_NatJur.AutoGenerateColumns = false;
            AnexosBL Eligio = new AnexosBL();
            List<NatJuri> ANAT = new List<NatJuri>();
            ANAT = Eligio.GetGridNatJuri(conex, donde);
            DG_NatJur.DataSource = ANAT;
        }

        private void DG_NatJur_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1 and are ignored.
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                // Columns 0 and 1 are NAT_JURI and DESCRIPCION, by their order in the designer.
                vNro = Convert.ToString(DG_NatJur[0, currentRow].Value);
                vDescri = Convert.ToString(DG_NatJur[1, currentRow].Value);
                if (DG_NatJur.Columns[e.ColumnIndex].Name == "NAT_JURI")
                {
                    long nroFiltro;
                    // The number is parsed first, so only the formatted integer goes into the SQL
                    // text. For example "12" gives " where nat_juri =12", while non-numeric text
                    // leaves the filter unchanged.
                    if (long.TryParse(vNro, NumberStyles.Integer, CultureInfo.InvariantCulture, out nroFiltro))
                    {
                        donde = " where nat_juri =" + nroFiltro.ToString(CultureInfo.InvariantCulture);
                        CargarDatos();
                    }
                }
                else if (DG_NatJur.Columns[e.ColumnIndex].Name == "Edit_alta")
                {
                    tbNro.Text = vNro; tbDetalle.Text = vDescri;
                    // The number is locked because it is the key in the UPDATE's WHERE clause.
                    tbNro.Enabled = false; btAgregar_NJ.Visible = false; btListado.Visible = false;

                    // In consult mode accion_cfg is not set, so the panel is view-only.
                    if ((MF_TU=="C"))
                    {
                        tbNro.Enabled = false;
                        tbDetalle.Enabled = false;
                        btActualiza.Visible = false;
                    }
                    else
                    {
                        accion_cfg = 1;
                        btActualiza.Visible = true;
                    }
                    gbDatos.Visible = true;
                }
                else if (DG_NatJur.Columns[e.ColumnIndex].Name == "Eliminar_Alta")
                {
                    DG_NatJur.Rows[currentRow].Selected = true;
                    DialogResult dr = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dr == DialogResult.Yes)
                    {
                        try
                        {
                            // Counts inmuebles rows that reference this number; deletion goes
                            // ahead only when there are none.
                            cmd.Connection = conex; cmd.CommandText = "select count(*) from inmuebles where nat_juri = @nro";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@nro", vNro);
                            String consulta = (cmd.ExecuteScalar().ToString());
                            int ramon = Convert.ToInt32(consulta);
                            if (ramon == 0)
                            {
                                // The DELETE uses the @nro parameter left from the count query,
                                // because Parameters is not cleared between the two.
                                string qDel = "DELETE FROM naturaleza WHERE nat_juri = @nro";
                                cmd.CommandText = qDel;
                                cmd.Connection = conex;
                                cmd.ExecuteNonQuery();
                            }
                            else
                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + consulta + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        catch (Exception e3)
                        {
                            MessageBox.Show("Error: " + e3.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally { }
                        // Reloads after any confirmed delete attempt, whether or not a row was
                        // removed.
                        CargarDatos();
                    }
                }
            }
        }
    }
}
