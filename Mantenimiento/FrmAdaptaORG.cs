/*
 * Shows the ADAPTAREP table's ORG/NOR pairs in a grid and lets the user add, edit or delete rows
 * against a SQL Server CE connection supplied by the caller. Every action runs through one shared
 * command object and then reloads the grid from the table. Add and edit share a single input
 * panel; accion_cfg records which mode opened it, and the panel's confirm button reads it to
 * choose between INSERT and UPDATE.
 */
namespace WFInventario.Mantenimiento
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.SqlServerCe;
    using System.Collections.Generic;

    public class FrmAdaptaORG : Form
    {
        private System.Windows.Forms.DataGridView DG_Adaptar;
        private System.Windows.Forms.Button BtAgregar;
        /// <summary>
        /// Reused by every query in the form; each handler resets CommandText and clears Parameters
        /// before running it.
        /// </summary>
        private SqlCeCommand cmd = new SqlCeCommand();

        private SqlCeConnection Mconex = null;
        /// <summary>
        /// 1 means the panel was opened for editing, 2 for adding; it starts at 0.
        /// </summary>
        private int accion_cfg = 0;
        private System.Windows.Forms.GroupBox gbAdaptar;
        private System.Windows.Forms.TextBox tbIdAdapta;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button btActUsr;
        private System.Windows.Forms.Button btnCancelUsr;
        private System.Windows.Forms.TextBox tbNuevoOr;
        private System.Windows.Forms.TextBox tbOrganismo;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DataGridViewTextBoxColumn _idADAPTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn _ORG;
        private System.Windows.Forms.DataGridViewTextBoxColumn _NOR;
        private System.Windows.Forms.DataGridViewImageColumn _Editar;
        private System.Windows.Forms.DataGridViewImageColumn _Remover;
        private System.Windows.Forms.Button CmdVolver;
        private DataSet DS = new DataSet();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The connection is stored before CargarDatos runs, because CargarDatos queries through
        /// Mconex and binds to the grid created by InitializeComponent.
        /// </summary>
        public FrmAdaptaORG(SqlCeConnection Conexion)
        {
            Mconex = Conexion;
            InitializeComponent();
            CargarDatos();
        }

        private void FrmAdaptaORG_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills a new DataTable on every call and makes it the grid's DataSource, with rows sorted
        /// by org. On failure the error is shown and the grid keeps its previous source.
        /// </summary>
        private void CargarDatos()
        {
            try
            {
                string sql4 = "SELECT idADAPTA,ORG,NOR FROM ADAPTAREP order by org";
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql4, Mconex))
                {
                    DataTable dataTable = new DataTable();
                    da.Fill(dataTable);
                    DG_Adaptar.DataSource = dataTable;
                }
            }

            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally

            {

            }

        }

        /// <summary>
        /// Opens the panel in add mode and proposes the next id as the table's highest idADAPTA
        /// plus one.
        /// </summary>
        private void CmdAceptar_Click(object sender, EventArgs e)
        {
            gbAdaptar.Visible = true;
            BtAgregar.Visible = false;
            btActUsr.Text = "Agregar";
            accion_cfg = 2;



            try
            {
                cmd.Connection = Mconex;
                cmd.Parameters.Clear();
                cmd.CommandText = "SELECT MAX(idADAPTA)FROM ADAPTAREP";
                int MAXID;
                // On an empty table MAX returns DBNull, whose ToString is an empty string, so the
                // check below turns it into "0".
                string str_maxid = cmd.ExecuteScalar().ToString();
                if (str_maxid == null || str_maxid == "") str_maxid = "0";

                // With 7 as the current maximum this gives 8; with an empty table it gives 1.
                MAXID = Convert.ToInt32(str_maxid) + 1;
                tbIdAdapta.Text = MAXID.ToString();

            }

            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally

            {

            }



        }

        /// <summary>
        /// Handles clicks on the Editar and Remover image columns; clicks on the other columns do
        /// nothing.
        /// </summary>
        private void DG_Usuarios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            cmd.Connection = Mconex;
            // A negative row index is a click on the column header.
            if (e.RowIndex < 0) return;
            int row;
            row = e.RowIndex;
            if (DG_Adaptar.Columns[e.ColumnIndex].Name == "_Editar")
            {

                // Indices 0, 1 and 2 follow the column order set in InitializeComponent, so column
                // 0 is the hidden id column.
                tbIdAdapta.Text = Convert.ToString(DG_Adaptar[0, row].Value);
                tbOrganismo.Text = Convert.ToString(DG_Adaptar[1, row].Value);
                tbNuevoOr.Text = Convert.ToString(DG_Adaptar[2, row].Value);

                btActUsr.Visible = true;
                gbAdaptar.Visible = true;
                accion_cfg = 1;

            }
            else if (DG_Adaptar.Columns[e.ColumnIndex].Name == "_Remover")
            {
                DG_Adaptar.Rows[row].Selected = true;

                DialogResult drResult = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                if (drResult == DialogResult.Yes)
                {
                    try
                    {
                        string sql5 = "DELETE FROM ADAPTAREP WHERE idADAPTA=@idADAPTA";
                        cmd.CommandText = sql5;
                        cmd.Parameters.Clear();
                        // The key comes from the hidden id column of the clicked row.
                        cmd.Parameters.AddWithValue("@idADAPTA", DG_Adaptar[0, row].Value);
                        cmd.ExecuteNonQuery();
                    }

                    catch (Exception err)
                    {
                        MessageBox.Show("Error: " + err.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Runs whether or not the delete succeeded, so the grid always shows what the
                    // table now holds.
                    CargarDatos();
                }
            }
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Leaves add mode and restores the confirm button's label before emptying and hiding the
        /// panel.
        /// </summary>
        private void btnCancelUsr_Click(object sender, EventArgs e)
        {
            BtAgregar.Visible = true;
            btActUsr.Text = "Actualizar";
            limpiar_Usr();
        }


        private void limpiar_Usr()
        {
            tbIdAdapta.Text = string.Empty;
            tbOrganismo.Text = string.Empty;
            tbNuevoOr.Text = string.Empty;

            gbAdaptar.Visible = false;
        }

        /// <summary>
        /// Saves the panel's values after checking that both two-character fields are filled; on a
        /// missing field it warns, focuses that box and runs no SQL.
        /// </summary>
        private void btActUsr_Click(object sender, EventArgs e)
        {
            if (tbOrganismo.Text == "" || tbOrganismo.Text == null)
            {
                MessageBox.Show("Cargar Organismo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbOrganismo.Focus();
            }
            else if (tbNuevoOr.Text == "" || tbNuevoOr.Text == null)
            {
                MessageBox.Show("Cargar Nuevo Organismo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbNuevoOr.Focus();
            }
            else
            {
                BtAgregar.Visible = true;
                btActUsr.Text = "Actualizar";

                // Any value other than 1 or 2 skips both statements, and the method only reloads
                // the grid.
                if (accion_cfg == 1)
                {
                    try
                    {
                        cmd.Connection = Mconex;
                        cmd.CommandText = "UPDATE ADAPTAREP SET ORG =@ORG, NOR=@NOR where  idADAPTA=@idADAPTA";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@ORG", tbOrganismo.Text);
                        cmd.Parameters.AddWithValue("@NOR", tbNuevoOr.Text);
                        cmd.Parameters.AddWithValue("@idADAPTA", tbIdAdapta.Text);
                        int result_d = cmd.ExecuteNonQuery();
                        // The panel is cleared only after a successful update, so on an error it
                        // stays open with the entered values.
                        limpiar_Usr();
                    }

                    catch (Exception err)
                    {
                        MessageBox.Show("Error: " + err.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                else if (accion_cfg == 2)
                {
                    try
                    {
                        // The connection was already assigned in CmdAceptar_Click, which is the
                        // only place that sets accion_cfg to 2.
                        cmd.CommandText = "INSERT INTO ADAPTAREP (idADAPTA, ORG, NOR)  VALUES(@idADAPTA,@ORG,@NOR)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@idADAPTA", tbIdAdapta.Text);
                        cmd.Parameters.AddWithValue("@ORG", tbOrganismo.Text);
                        cmd.Parameters.AddWithValue("@NOR", tbNuevoOr.Text);
                        cmd.ExecuteNonQuery();
                        limpiar_Usr();
                    }

                    catch (Exception err)
                    {
                        MessageBox.Show("Error: " + err.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                }

                // Reloads after either branch, including after a failed statement.
                CargarDatos();
            }


        } //end actualizar

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleans up.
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
        /// Builds the layout and wires the events: Agregar calls CmdAceptar_Click, Volver calls
        /// CmdCancelar_Click and also acts as the form's CancelButton, so Esc closes the form. The
        /// Datos panel starts hidden and lies over the grid, and both text fields are limited to
        /// two characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.DG_Adaptar = new System.Windows.Forms.DataGridView();
            this.BtAgregar = new System.Windows.Forms.Button();
            this.gbAdaptar = new System.Windows.Forms.GroupBox();
            this.tbIdAdapta = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.btActUsr = new System.Windows.Forms.Button();
            this.btnCancelUsr = new System.Windows.Forms.Button();
            this.tbNuevoOr = new System.Windows.Forms.TextBox();
            this.tbOrganismo = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.CmdVolver = new System.Windows.Forms.Button();
            this._idADAPTA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._ORG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._NOR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._Editar = new System.Windows.Forms.DataGridViewImageColumn();
            this._Remover = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Adaptar)).BeginInit();
            this.gbAdaptar.SuspendLayout();
            this.SuspendLayout();
            // 
            // DG_Adaptar
            // 
            this.DG_Adaptar.AllowUserToAddRows = false;
            this.DG_Adaptar.AllowUserToDeleteRows = false;
            this.DG_Adaptar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Adaptar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._idADAPTA,
            this._ORG,
            this._NOR,
            this._Editar,
            this._Remover});
            this.DG_Adaptar.Location = new System.Drawing.Point(46, 12);
            this.DG_Adaptar.Name = "DG_Adaptar";
            this.DG_Adaptar.ReadOnly = true;
            this.DG_Adaptar.RowHeadersVisible = false;
            this.DG_Adaptar.Size = new System.Drawing.Size(210, 191);
            this.DG_Adaptar.TabIndex = 0;
            this.DG_Adaptar.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_Usuarios_CellContentClick);
            // 
            // BtAgregar
            // 
            this.BtAgregar.DialogResult = System.Windows.Forms.DialogResult.None;
            this.BtAgregar.Location = new System.Drawing.Point(73, 214);
            this.BtAgregar.Name = "BtAgregar";
            this.BtAgregar.Size = new System.Drawing.Size(75, 23);
            this.BtAgregar.TabIndex = 1;
            this.BtAgregar.Text = "Agregar";
            this.BtAgregar.UseVisualStyleBackColor = true;
            this.BtAgregar.Click += new System.EventHandler(this.CmdAceptar_Click);
            // 
            // gbAdaptar
            // 
            this.gbAdaptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbAdaptar.Controls.Add(this.tbIdAdapta);
            this.gbAdaptar.Controls.Add(this.label37);
            this.gbAdaptar.Controls.Add(this.btActUsr);
            this.gbAdaptar.Controls.Add(this.btnCancelUsr);
            this.gbAdaptar.Controls.Add(this.tbNuevoOr);
            this.gbAdaptar.Controls.Add(this.tbOrganismo);
            this.gbAdaptar.Controls.Add(this.label32);
            this.gbAdaptar.Controls.Add(this.label33);
            this.gbAdaptar.Location = new System.Drawing.Point(52, 45);
            this.gbAdaptar.Name = "gbAdaptar";
            this.gbAdaptar.Size = new System.Drawing.Size(196, 149);
            this.gbAdaptar.TabIndex = 3;
            this.gbAdaptar.TabStop = false;
            this.gbAdaptar.Text = "Datos";
            this.gbAdaptar.Visible = false;
            // 
            // tbIdAdapta
            // 
            this.tbIdAdapta.Enabled = false;
            this.tbIdAdapta.Location = new System.Drawing.Point(111, 22);
            this.tbIdAdapta.Name = "tbIdAdapta";
            this.tbIdAdapta.ReadOnly = true;
            this.tbIdAdapta.Size = new System.Drawing.Size(41, 20);
            this.tbIdAdapta.TabIndex = 0;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(45, 25);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(21, 13);
            this.label37.TabIndex = 9;
            this.label37.Text = "ID:";
            // 
            // btActUsr
            // 
            this.btActUsr.Location = new System.Drawing.Point(6, 115);
            this.btActUsr.Name = "btActUsr";
            this.btActUsr.Size = new System.Drawing.Size(75, 23);
            this.btActUsr.TabIndex = 2;
            this.btActUsr.Text = "Actualizar";
            this.btActUsr.UseVisualStyleBackColor = true;
            this.btActUsr.Click += new System.EventHandler(this.btActUsr_Click);
            // 
            // btnCancelUsr
            // 
            this.btnCancelUsr.Location = new System.Drawing.Point(111, 115);
            this.btnCancelUsr.Name = "btnCancelUsr";
            this.btnCancelUsr.Size = new System.Drawing.Size(75, 23);
            this.btnCancelUsr.TabIndex = 3;
            this.btnCancelUsr.Text = "Cancelar";
            this.btnCancelUsr.UseVisualStyleBackColor = true;
            this.btnCancelUsr.Click += new System.EventHandler(this.btnCancelUsr_Click);
            // 
            // tbNuevoOr
            // 
            this.tbNuevoOr.Location = new System.Drawing.Point(111, 77);
            this.tbNuevoOr.MaxLength = 2;
            this.tbNuevoOr.Name = "tbNuevoOr";
            this.tbNuevoOr.Size = new System.Drawing.Size(41, 20);
            this.tbNuevoOr.TabIndex = 1;
            // 
            // tbOrganismo
            // 
            this.tbOrganismo.Location = new System.Drawing.Point(111, 49);
            this.tbOrganismo.MaxLength = 2;
            this.tbOrganismo.Name = "tbOrganismo";
            this.tbOrganismo.Size = new System.Drawing.Size(41, 20);
            this.tbOrganismo.TabIndex = 0;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(45, 80);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(59, 13);
            this.label32.TabIndex = 1;
            this.label32.Text = "Nuevo Or :";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(45, 52);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(60, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Organismo:";
            // 
            // CmdVolver
            // 
            this.CmdVolver.Location = new System.Drawing.Point(164, 214);
            this.CmdVolver.Name = "CmdVolver";
            this.CmdVolver.Size = new System.Drawing.Size(75, 23);
            this.CmdVolver.TabIndex = 2;
            this.CmdVolver.Text = "Volver";
            this.CmdVolver.UseVisualStyleBackColor = true;
            this.CmdVolver.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // _idADAPTA
            // 
            this._idADAPTA.DataPropertyName = "idADAPTA";
            this._idADAPTA.Frozen = true;
            this._idADAPTA.HeaderText = "ID";
            this._idADAPTA.Name = "_idADAPTA";
            this._idADAPTA.ReadOnly = true;
            this._idADAPTA.Visible = false;
            this._idADAPTA.Width = 30;
            // 
            // _ORG
            // 
            this._ORG.DataPropertyName = "ORG";
            this._ORG.HeaderText = "ORG";
            this._ORG.Name = "_ORG";
            this._ORG.ReadOnly = true;
            this._ORG.Width = 50;
            // 
            // _NOR
            // 
            this._NOR.DataPropertyName = "NOR";
            this._NOR.HeaderText = "NOR";
            this._NOR.Name = "_NOR";
            this._NOR.ReadOnly = true;
            this._NOR.Width = 50;
            // 
            // _Editar
            // 
            this._Editar.DataPropertyName = "Editar";
            this._Editar.HeaderText = "Editar";
            this._Editar.Image = global::WFInventario.Properties.Resources.change;
            this._Editar.Name = "_Editar";
            this._Editar.ReadOnly = true;
            this._Editar.Width = 50;
            // 
            // _Remover
            // 
            this._Remover.DataPropertyName = "Remover";
            this._Remover.HeaderText = "Remover";
            this._Remover.Image = global::WFInventario.Properties.Resources.@remove;
            this._Remover.Name = "_Remover";
            this._Remover.ReadOnly = true;
            this._Remover.Width = 50;
            // 
            // FrmAdaptaORG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CmdVolver;
            this.ClientSize = new System.Drawing.Size(294, 243);
            this.Controls.Add(this.CmdVolver);
            this.Controls.Add(this.gbAdaptar);
            this.Controls.Add(this.BtAgregar);
            this.Controls.Add(this.DG_Adaptar);
            this.Name = "FrmAdaptaORG";
            this.Text = "Adapta ORG";
            this.Load += new System.EventHandler(this.FrmAdaptaORG_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Adaptar)).EndInit();
            this.gbAdaptar.ResumeLayout(false);
            this.gbAdaptar.PerformLayout();
            this.ResumeLayout(false);

        }


    }
}
