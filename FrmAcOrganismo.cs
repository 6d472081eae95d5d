/*
 * A Windows Forms screen for listing, searching, adding, renaming and deleting rows of the
 * organismo table in a SQL Server Compact database. One connection, passed to the constructor, is
 * shared by ReparticionBL (which loads the grid and the combo), by a single reused SqlCeCommand
 * for counts and writes, and by the print preview. A search builds a WHERE fragment in donde, and
 * CargarDatos rebinds the grid with it. The grid's edit icon and the Agregar button open the
 * gbRepa panel, and accion_cfg tells btActualiza_Click whether to run an UPDATE (1) or an INSERT
 * (2).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Enti_Mue;
using WFInventario.Logica;

namespace WFInventario
{
    public class FrmAcOrganismo : Form
    {
        private System.Windows.Forms.ComboBox cbOrgaPri;
        private System.Windows.Forms.TextBox tbOrgaPri;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView DG_ActOrga;
        private System.Windows.Forms.Button btVerOrga;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.Button btAgregarOrga;
        private System.Windows.Forms.Button BtnCancelar;
        private System.Windows.Forms.GroupBox gbRepa;
        private System.Windows.Forms.TextBox tbOrganismo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbNombre;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelOrga;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbOrgaNomb;
        private System.Windows.Forms.DataGridViewTextBoxColumn ORG;
        private System.Windows.Forms.DataGridViewTextBoxColumn NOMBRE;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Org;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Org;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private GroupBox groupBox1;
        private CheckBox chB_PDF;
        /// <summary>
        /// Panel mode: 0 when idle, 1 after the grid's edit icon is clicked, 2 after Agregar;
        /// btActualiza_Click only writes in modes 1 and 2.
        /// </summary>
        int accion_cfg = 0;
        int currentRow = 0;
        /// <summary>
        /// Set to 1 while cagar_Inicio binds the combo, so the SelectedIndexChanged events fired
        /// during binding do not copy a code into tbOrgaPri.
        /// </summary>
        int carga_combo = 0;
        /// <summary>
        /// Holds a code as text: the combo's selection, "0" when adding from idle, and empty after
        /// limpiar_Repa.
        /// </summary>
        string Organismo = "";
        SqlCeCommand cmd = new SqlCeCommand();
        private SqlCeConnection conex = null; //Variable Conexion
        DataSet DS = new DataSet();
        /// <summary>
        /// Condition text handed to GetGridOrga; "1=1" matches every row.
        /// </summary>
        string donde = "1=1";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The connection is stored and used for every query, but this form does not dispose of it.
        /// </summary>
        public FrmAcOrganismo(SqlCeConnection Conexion)
        {
            this.conex = Conexion;
            InitializeComponent();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the filter from both search boxes. A code that does not parse as an int is
        /// ignored. For example, code "5" and name "O'HARA" give " org = 5 and nombre LIKE
        /// '%O''HARA%'", and two empty boxes give " 1=1 ".
        /// </summary>
        private void btVerOrga_Click(object sender, EventArgs e)
        {
            donde = "";
            int orgNum;
            if (tbOrgaPri.Text != "" && int.TryParse(tbOrgaPri.Text, out orgNum))
                donde = " org = " + orgNum;
            if (tbOrgaNomb.Text != "")
            {
                // Doubling single quotes keeps the typed name inside the SQL string literal.
                string nombreBusca = tbOrgaNomb.Text.Replace("'", "''");
                if (donde != "")
                    donde = donde + " and nombre LIKE '%" + nombreBusca + "%'";
                else
                    donde = " nombre LIKE '%" + nombreBusca + "%'";
            }
            if (donde == "")
                donde = " 1=1 ";
            CargarDatos();
        }

        /// <summary>
        /// Re-queries with the current donde and replaces the grid's DataSource; the ORG and NOMBRE
        /// columns bind by their DataPropertyName values Org and Nombre.
        /// </summary>
        private void CargarDatos()
        {
            ReparticionBL RepaBltmp = new ReparticionBL();
            DG_ActOrga.DataSource = RepaBltmp.GetGridOrga(conex,donde) ;
        }

        private void FormActOrg_Load(object sender, EventArgs e)
        {
            // Only "Consulta" changes the screen, hiding Agregar and both icon columns. Any other
            // value, or a missing setting, leaves all controls visible.
            switch (System.Configuration.ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":

                    btAgregarOrga.Visible = false;
                    DG_ActOrga.Columns["Editar_Org"].Visible = false;
                    DG_ActOrga.Columns["Eliminar_Org"].Visible = false;
                    break;

                case "Actualiza":
                    //Estamos bien defaul
                    break;

                case "Administra":
                    //Estamos bien defaul
                    break;
            }
            cagar_Inicio();
        }

        /// <summary>
        /// Fills the combo with every organismo, showing NOMBRE and keeping ORG as the value. Text
        /// is then cleared so no entry appears chosen when the form opens.
        /// </summary>
        private void cagar_Inicio()
        {
            ReparticionBL RepaBltmp = new ReparticionBL();
            this.carga_combo = 1;
            this.cbOrgaPri.DataSource = RepaBltmp.GetAllOrga(conex);
            this.cbOrgaPri.DisplayMember = "NOMBRE";
            this.cbOrgaPri.ValueMember = "ORG";
            this.cbOrgaPri.Text = "";
            this.carga_combo = 0;
        }

        private void cbOrgaPri_SelectedIndexChanged(object sender, EventArgs e)
        {

            int cont = 0;
            // Skips the event when nothing is selected (-1) or while the combo is being bound.
            if (this.cbOrgaPri.SelectedIndex != -1 && this.carga_combo == 0)
            {
                // Walks the items, counting positions to find the one at SelectedIndex, and copies
                // its Org into the code box. The foreach casts each item, so every item must be an
                // Organismo.
                foreach (Organismo OrgaBl in cbOrgaPri.Items)
                {
                    if (cbOrgaPri.SelectedIndex == cont)
                    {
                        this.tbOrgaPri.Text = OrgaBl.Org.ToString();
                        this.Organismo = OrgaBl.Org.ToString();
                    }

                    cont++;
                }
            }
        }

        private void btAgregarOrga_Click(object sender, EventArgs e)
        {
            tbOrganismo.Enabled = true;
            gbRepa.Visible = true;
            btAgregarOrga.Visible = false;
            btActualiza.Text = "Agregar";
            // Sets Organismo to "0" only when coming from the idle state, not when switching from
            // an edit.
            if (accion_cfg == 0)
            {
                Organismo = "0";
            }

            accion_cfg = 2; //Agregar
            tbOrganismo.Focus();
        }

        private void DG_ActOrga_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click arrives with RowIndex -1, which the check below ignores.
            this.currentRow = int.Parse((e.RowIndex).ToString());
            if (currentRow > -1)
            {
                if (DG_ActOrga.Columns[e.ColumnIndex].Name == "Editar_Org")
                {
                    // Copies the row's code and name into the panel; the save then matches the row
                    // by that code.
                    tbOrganismo.Text = Convert.ToString(DG_ActOrga["ORG", this.currentRow].Value);
                    tbNombre.Text = Convert.ToString(DG_ActOrga["NOMBRE", this.currentRow].Value);
                    btAgregarOrga.Visible = false;
                    btActualiza.Visible = true;
                    gbRepa.Visible = true;
                    accion_cfg = 1; //modificar
                }
                else if (DG_ActOrga.Columns[e.ColumnIndex].Name == "Eliminar_Org")
                {
                    DG_ActOrga.Rows[currentRow].Selected = true;
                    string reg = Convert.ToString(DG_ActOrga["ORG", this.currentRow].Value);
                    DialogResult dialogResult = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        try
                        {
                            //Elimintar
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@reg", reg);
                            // Deletion happens only when nothing references the code: first
                            // inmuebles, as poseedor or titular_2, then dependencia. Either count
                            // above zero shows how many rows block it.
                            cmd.CommandText = "select count(*) from inmuebles where poseedor = @reg or titular_2 = @reg";
                            string result = cmd.ExecuteScalar().ToString();
                            int a = Convert.ToInt32(result);
                            if (a == 0)
                            {
                                cmd.Connection = conex;
                                cmd.CommandText = "select count(*) from dependencia where org = @reg";
                                string result2 = cmd.ExecuteScalar().ToString();
                                int a2 = Convert.ToInt32(result2);
                                if (a2 == 0)
                                {
                                    string sql = "DELETE FROM organismo WHERE org = @reg";
                                    cmd.CommandText = sql;
                                    cmd.Connection = conex;
                                    cmd.ExecuteNonQuery();
                                }
                                else
                                    MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + result2 + " REGISTROS EN DEPENDENCIAS ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + result + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        }
                        catch (Exception ex)
                        {
                            // Shows the full exception text; the grid is still reloaded
                            // afterwards.
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally
                        {

                        }

                        // Reloads after every confirmed attempt, whether the row was deleted or
                        // refused.
                        CargarDatos();
                    }
                }
            }
        }

        /// <summary>
        /// Returns to idle mode: resets the button caption, clears and hides the panel, and puts
        /// focus back on the search code.
        /// </summary>
        private void btnCancelOrga_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            btAgregarOrga.Visible = true;
            btActualiza.Text = "Actualizar";
            limpiar_Repa();
            tbOrgaPri.Focus();

        }

        /// <summary>
        /// Clears the stored code and both panel boxes, then hides the panel.
        /// </summary>
        private void limpiar_Repa()
        {
            Organismo = string.Empty;
            tbOrganismo.Text = string.Empty;
            tbNombre.Text = string.Empty;
            gbRepa.Visible = false;
        }

        private void btActualiza_Click(object sender, EventArgs e)
        {
            // Becomes "S" only after a successful UPDATE or INSERT, and that is what triggers the
            // grid reload.
            string actualizo = "N";

            // Both boxes must be filled before any database work; each failure focuses the empty
            // box and leaves the panel open.
            if (tbOrganismo.Text == "")
            {
                MessageBox.Show("Ingresar Organismo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbOrganismo.Focus();
            }
            else
            {
                if (tbNombre.Text == "")
                {
                    MessageBox.Show("Ingresar Nombre", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbNombre.Focus();
                }
                else
                {

                    if (accion_cfg == 1)
                    {
                        //Actualizar
                        try
                        {
                            cmd.Connection = conex;
                            int numRow = 0;
                            cmd.Parameters.Clear();
                            // The code is passed as text. The UPDATE only runs when exactly one
                            // row has it, so an edited code that matches no row is rejected as
                            // incorrect.
                            cmd.Parameters.AddWithValue("@org", tbOrganismo.Text);
                            cmd.CommandText = "SELECT count(*) FROM organismo where  org = @org";
                            numRow = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                            if (numRow == 1)
                            {
                                // @nombre is added after @org, which stays from the count query
                                // because Parameters is not cleared between the two commands.
                                cmd.Parameters.AddWithValue("@nombre", tbNombre.Text);
                                cmd.CommandText = "UPDATE organismo SET nombre = @nombre where  org = @org";
                                int result = cmd.ExecuteNonQuery();
                                actualizo = "S";
                                limpiar_Repa();
                            }
                            else
                            {
                                MessageBox.Show("Organismo Incorrecto", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally
                        {

                        }

                    }
                    else
                        if (accion_cfg == 2)
                    {
                        //Agregar
                        try
                        {

                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@org", tbOrganismo.Text);
                            cmd.CommandText = "SELECT count(*) FROM organismo where  org = @org";
                            int numRow = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                            // Inserts only when no row already uses the code. tbOrganismo's
                            // MaxLength of 2 limits new codes to two characters.
                            if (numRow == 0)
                            {
                                cmd.Parameters.AddWithValue("@nombre", tbNombre.Text);
                                cmd.CommandText = "INSERT INTO organismo (org, nombre)  VALUES(@org, @nombre)";
                                cmd.ExecuteNonQuery();
                                actualizo = "S";
                                limpiar_Repa();
                            }
                            else
                            {
                                MessageBox.Show("Organismo EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        finally
                        {

                        }
                    }
                    if (actualizo == "S")
                    {
                        CargarDatos();
                    }
                    // Restores the Agregar button and caption after any save attempt that passed
                    // validation, even a failed one. The panel stays visible unless limpiar_Repa
                    // ran.
                    btAgregarOrga.Visible = true;
                    btActualiza.Text = "Actualizar";
                }
            }

        }

        private void tbOrgaPri_Leave(object sender, EventArgs e)
        {
            // Skipped when focus has moved to Cancelar, so a bad code does not block closing the
            // form.
            if (!(this.BtnCancelar.Focused))
            {
                this.cbOrgaPri.Text = "";
                bool encontro = false;
                // Matches the typed code against the combo items and shows the matching name. The
                // combo text was blanked first, so it stays empty when nothing matches.
                foreach (Organismo OrgaBl in cbOrgaPri.Items)
                {
                    if (tbOrgaPri.Text == OrgaBl.Org.ToString())
                    {
                        this.cbOrgaPri.Text = OrgaBl.Nombre;
                        encontro = true;
                        int a = OrgaBl.Org;
                    }
                }
                // Only a non-empty code with no match is an error; focus returns to the box until
                // it is fixed or cleared.
                if (!(encontro) && (this.tbOrgaPri.Text != ""))
                {
                    MessageBox.Show("Organismo inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbOrgaPri.Focus();
                }
            }
        }

        private void btListado_Click(object sender, EventArgs e)
        {
            string imprimir = "";
            int numrows = DG_ActOrga.Rows.Count;
            // The grid rows decide whether there is anything to print, so the report covers the
            // current search result.
            if (numrows != 0)
            {
                //Debe cargar el reporte con informacion para ver.
                string _muestra = "listar";
                if (this.chB_PDF.Checked) _muestra = "PDF";
                // Passes the grid's current DataSource to the preview with the report file, the
                // "OR" code, the connection, an empty string and the output mode. The mode is
                // "PDF" while the checkbox is checked, which is its initial state.
                FrmPrintView frmPrintView1 = new FrmPrintView("Rp_Organismos.rdlc", DG_ActOrga.DataSource, "OR", conex,imprimir,_muestra);
                frmPrintView1.ShowDialog();
            }
            else
            {
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Disposes only the designer components; the shared connection is left to whoever passed
        /// it in.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The edit panel starts hidden, the grid is read-only without user add
        /// or delete rows, and the tbNombre and tbOrgaNomb boxes force upper case.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbOrgaPri = new System.Windows.Forms.ComboBox();
            this.tbOrgaPri = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DG_ActOrga = new System.Windows.Forms.DataGridView();
            this.ORG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NOMBRE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar_Org = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Org = new System.Windows.Forms.DataGridViewImageColumn();
            this.btVerOrga = new System.Windows.Forms.Button();
            this.btListado = new System.Windows.Forms.Button();
            this.btAgregarOrga = new System.Windows.Forms.Button();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.gbRepa = new System.Windows.Forms.GroupBox();
            this.tbOrganismo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbNombre = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelOrga = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tbOrgaNomb = new System.Windows.Forms.TextBox();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ActOrga)).BeginInit();
            this.gbRepa.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbOrgaPri
            // 
            this.cbOrgaPri.FormattingEnabled = true;
            this.cbOrgaPri.Location = new System.Drawing.Point(133, 17);
            this.cbOrgaPri.Name = "cbOrgaPri";
            this.cbOrgaPri.Size = new System.Drawing.Size(347, 21);
            this.cbOrgaPri.TabIndex = 55;
            this.cbOrgaPri.SelectedIndexChanged += new System.EventHandler(this.cbOrgaPri_SelectedIndexChanged);
            // 
            // tbOrgaPri
            // 
            this.tbOrgaPri.Location = new System.Drawing.Point(91, 17);
            this.tbOrgaPri.Name = "tbOrgaPri";
            this.tbOrgaPri.Size = new System.Drawing.Size(33, 20);
            this.tbOrgaPri.TabIndex = 54;
            this.tbOrgaPri.Leave += new System.EventHandler(this.tbOrgaPri_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 56;
            this.label4.Text = "Organismo:";
            // 
            // DG_ActOrga
            // 
            this.DG_ActOrga.AllowUserToAddRows = false;
            this.DG_ActOrga.AllowUserToDeleteRows = false;
            this.DG_ActOrga.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_ActOrga.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ORG,
            this.NOMBRE,
            this.Editar_Org,
            this.Eliminar_Org});
            this.DG_ActOrga.Location = new System.Drawing.Point(181, 71);
            this.DG_ActOrga.Name = "DG_ActOrga";
            this.DG_ActOrga.ReadOnly = true;
            this.DG_ActOrga.RowHeadersVisible = false;
            this.DG_ActOrga.Size = new System.Drawing.Size(544, 260);
            this.DG_ActOrga.TabIndex = 58;
            this.DG_ActOrga.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_ActOrga_CellContentClick);
            // 
            // ORG
            // 
            this.ORG.DataPropertyName = "Org";
            this.ORG.HeaderText = "Org.";
            this.ORG.Name = "ORG";
            this.ORG.ReadOnly = true;
            this.ORG.Width = 30;
            // 
            // NOMBRE
            // 
            this.NOMBRE.DataPropertyName = "Nombre";
            this.NOMBRE.HeaderText = "Nombre";
            this.NOMBRE.Name = "NOMBRE";
            this.NOMBRE.ReadOnly = true;
            this.NOMBRE.Width = 400;
            // 
            // Editar_Org
            // 
            this.Editar_Org.HeaderText = "Editar";
            this.Editar_Org.Image = global::WFInventario.Properties.Resources.change;
            this.Editar_Org.Name = "Editar_Org";
            this.Editar_Org.ReadOnly = true;
            this.Editar_Org.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Editar_Org.Width = 55;
            // 
            // Eliminar_Org
            // 
            this.Eliminar_Org.HeaderText = "Remover";
            this.Eliminar_Org.Image = global::WFInventario.Properties.Resources.remove;
            this.Eliminar_Org.Name = "Eliminar_Org";
            this.Eliminar_Org.ReadOnly = true;
            this.Eliminar_Org.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Eliminar_Org.Width = 55;
            // 
            // btVerOrga
            // 
            this.btVerOrga.Location = new System.Drawing.Point(498, 43);
            this.btVerOrga.Name = "btVerOrga";
            this.btVerOrga.Size = new System.Drawing.Size(75, 23);
            this.btVerOrga.TabIndex = 59;
            this.btVerOrga.Text = "Buscar";
            this.btVerOrga.UseVisualStyleBackColor = true;
            this.btVerOrga.Click += new System.EventHandler(this.btVerOrga_Click);
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 62;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // btAgregarOrga
            // 
            this.btAgregarOrga.Location = new System.Drawing.Point(650, 43);
            this.btAgregarOrga.Name = "btAgregarOrga";
            this.btAgregarOrga.Size = new System.Drawing.Size(75, 23);
            this.btAgregarOrga.TabIndex = 60;
            this.btAgregarOrga.Text = "Agregar";
            this.btAgregarOrga.UseVisualStyleBackColor = true;
            this.btAgregarOrga.Click += new System.EventHandler(this.btAgregarOrga_Click);
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Location = new System.Drawing.Point(650, 337);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.BtnCancelar.TabIndex = 61;
            this.BtnCancelar.Text = "Cancelar";
            this.BtnCancelar.UseVisualStyleBackColor = true;
            this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // gbRepa
            // 
            this.gbRepa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbRepa.Controls.Add(this.tbOrganismo);
            this.gbRepa.Controls.Add(this.label3);
            this.gbRepa.Controls.Add(this.tbNombre);
            this.gbRepa.Controls.Add(this.label1);
            this.gbRepa.Controls.Add(this.btActualiza);
            this.gbRepa.Controls.Add(this.btnCancelOrga);
            this.gbRepa.Location = new System.Drawing.Point(210, 107);
            this.gbRepa.Name = "gbRepa";
            this.gbRepa.Size = new System.Drawing.Size(485, 96);
            this.gbRepa.TabIndex = 63;
            this.gbRepa.TabStop = false;
            this.gbRepa.Text = "Datos";
            this.gbRepa.Visible = false;
            // 
            // tbOrganismo
            // 
            this.tbOrganismo.Location = new System.Drawing.Point(107, 13);
            this.tbOrganismo.MaxLength = 2;
            this.tbOrganismo.Name = "tbOrganismo";
            this.tbOrganismo.Size = new System.Drawing.Size(35, 20);
            this.tbOrganismo.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Organismo :";
            // 
            // tbNombre
            // 
            this.tbNombre.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbNombre.Location = new System.Drawing.Point(107, 35);
            this.tbNombre.MaxLength = 50;
            this.tbNombre.Name = "tbNombre";
            this.tbNombre.Size = new System.Drawing.Size(348, 20);
            this.tbNombre.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Nombre:";
            // 
            // btActualiza
            // 
            this.btActualiza.Location = new System.Drawing.Point(289, 65);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 4;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
            // 
            // btnCancelOrga
            // 
            this.btnCancelOrga.Location = new System.Drawing.Point(380, 65);
            this.btnCancelOrga.Name = "btnCancelOrga";
            this.btnCancelOrga.Size = new System.Drawing.Size(75, 23);
            this.btnCancelOrga.TabIndex = 5;
            this.btnCancelOrga.Text = "Cancelar";
            this.btnCancelOrga.UseVisualStyleBackColor = true;
            this.btnCancelOrga.Click += new System.EventHandler(this.btnCancelOrga_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(76, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 65;
            this.label6.Text = "Nombre:";
            // 
            // tbOrgaNomb
            // 
            this.tbOrgaNomb.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbOrgaNomb.Location = new System.Drawing.Point(133, 44);
            this.tbOrgaNomb.Name = "tbOrgaNomb";
            this.tbOrgaNomb.Size = new System.Drawing.Size(346, 20);
            this.tbOrgaNomb.TabIndex = 64;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Editar";
            this.dataGridViewImageColumn1.Image = global::WFInventario.Properties.Resources.change;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 55;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remover";
            this.dataGridViewImageColumn2.Image = global::WFInventario.Properties.Resources.remove;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 55;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(181, 331);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(158, 29);
            this.groupBox1.TabIndex = 124;
            this.groupBox1.TabStop = false;
            // 
            // chB_PDF
            // 
            this.chB_PDF.AutoSize = true;
            this.chB_PDF.Checked = true;
            this.chB_PDF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chB_PDF.Location = new System.Drawing.Point(9, 10);
            this.chB_PDF.Name = "chB_PDF";
            this.chB_PDF.Size = new System.Drawing.Size(47, 17);
            this.chB_PDF.TabIndex = 122;
            this.chB_PDF.Text = "PDF";
            this.chB_PDF.UseVisualStyleBackColor = true;
            // 
            // FrmAcOrganismo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 365);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbOrgaNomb);
            this.Controls.Add(this.gbRepa);
            this.Controls.Add(this.btAgregarOrga);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.btVerOrga);
            this.Controls.Add(this.DG_ActOrga);
            this.Controls.Add(this.cbOrgaPri);
            this.Controls.Add(this.tbOrgaPri);
            this.Controls.Add(this.label4);
            this.Name = "FrmAcOrganismo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de Organismos";
            this.Load += new System.EventHandler(this.FormActOrg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_ActOrga)).EndInit();
            this.gbRepa.ResumeLayout(false);
            this.gbRepa.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
