namespace WFInventario
{
    partial class FrmAcRespLeg
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.tbNro = new System.Windows.Forms.TextBox();
            this.gbDatos = new System.Windows.Forms.GroupBox();
            this.tbDetalle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelDat = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.CmdCancelar = new System.Windows.Forms.Button();
            this.btAgregar_RL = new System.Windows.Forms.Button();
            this.btListado = new System.Windows.Forms.Button();
            this.DG_RespLeg = new System.Windows.Forms.DataGridView();
            this.RESP_LEG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DESCRIPCION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Edit_alta = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Alta = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            this.gbDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_RespLeg)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remover";
            this.dataGridViewImageColumn2.Image = global::WFInventario.Properties.Resources.remove;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Editar";
            this.dataGridViewImageColumn1.Image = global::WFInventario.Properties.Resources.change;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // tbNro
            // 
            this.tbNro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNro.Location = new System.Drawing.Point(135, 19);
            this.tbNro.Name = "tbNro";
            this.tbNro.Size = new System.Drawing.Size(45, 20);
            this.tbNro.TabIndex = 0;
            // 
            // gbDatos
            // 
            this.gbDatos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbDatos.Controls.Add(this.tbNro);
            this.gbDatos.Controls.Add(this.tbDetalle);
            this.gbDatos.Controls.Add(this.label6);
            this.gbDatos.Controls.Add(this.btActualiza);
            this.gbDatos.Controls.Add(this.btnCancelDat);
            this.gbDatos.Controls.Add(this.label33);
            this.gbDatos.Location = new System.Drawing.Point(28, 155);
            this.gbDatos.Name = "gbDatos";
            this.gbDatos.Size = new System.Drawing.Size(841, 127);
            this.gbDatos.TabIndex = 101;
            this.gbDatos.TabStop = false;
            this.gbDatos.Text = "Modificando datos";
            this.gbDatos.Visible = false;
            // 
            // tbDetalle
            // 
            this.tbDetalle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDetalle.Location = new System.Drawing.Point(135, 52);
            this.tbDetalle.MaxLength = 150;
            this.tbDetalle.Multiline = true;
            this.tbDetalle.Name = "tbDetalle";
            this.tbDetalle.Size = new System.Drawing.Size(687, 35);
            this.tbDetalle.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(63, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Descripción:";
            // 
            // btActualiza
            // 
            this.btActualiza.Location = new System.Drawing.Point(666, 97);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 7;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
            // 
            // btnCancelDat
            // 
            this.btnCancelDat.Location = new System.Drawing.Point(747, 97);
            this.btnCancelDat.Name = "btnCancelDat";
            this.btnCancelDat.Size = new System.Drawing.Size(75, 23);
            this.btnCancelDat.TabIndex = 8;
            this.btnCancelDat.Text = "Cancelar";
            this.btnCancelDat.UseVisualStyleBackColor = true;
            this.btnCancelDat.Click += new System.EventHandler(this.btnCancelDat_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(30, 22);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(99, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Nº Respaldo Legal:";
            // 
            // CmdCancelar
            // 
            this.CmdCancelar.Location = new System.Drawing.Point(796, 402);
            this.CmdCancelar.Name = "CmdCancelar";
            this.CmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.CmdCancelar.TabIndex = 97;
            this.CmdCancelar.Text = "Cancelar";
            this.CmdCancelar.UseVisualStyleBackColor = true;
            this.CmdCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // btAgregar_RL
            // 
            this.btAgregar_RL.Location = new System.Drawing.Point(715, 402);
            this.btAgregar_RL.Name = "btAgregar_RL";
            this.btAgregar_RL.Size = new System.Drawing.Size(75, 23);
            this.btAgregar_RL.TabIndex = 99;
            this.btAgregar_RL.Text = "Agregar";
            this.btAgregar_RL.UseVisualStyleBackColor = true;
            this.btAgregar_RL.Click += new System.EventHandler(this.btAgregar_RL_Click);
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 98;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // DG_RespLeg
            // 
            this.DG_RespLeg.AllowUserToAddRows = false;
            this.DG_RespLeg.AllowUserToDeleteRows = false;
            this.DG_RespLeg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_RespLeg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RESP_LEG,
            this.DESCRIPCION,
            this.Edit_alta,
            this.Eliminar_Alta});
            this.DG_RespLeg.Location = new System.Drawing.Point(7, 12);
            this.DG_RespLeg.Name = "DG_RespLeg";
            this.DG_RespLeg.ReadOnly = true;
            this.DG_RespLeg.RowHeadersVisible = false;
            this.DG_RespLeg.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_RespLeg.Size = new System.Drawing.Size(880, 375);
            this.DG_RespLeg.TabIndex = 100;
            this.DG_RespLeg.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_RespLeg_CellContentClick);
            // 
            // RESP_LEG
            // 
            this.RESP_LEG.DataPropertyName = "RESP_LEG";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.RESP_LEG.DefaultCellStyle = dataGridViewCellStyle1;
            this.RESP_LEG.HeaderText = "Nro.";
            this.RESP_LEG.Name = "RESP_LEG";
            this.RESP_LEG.ReadOnly = true;
            this.RESP_LEG.Width = 50;
            // 
            // DESCRIPCION
            // 
            this.DESCRIPCION.DataPropertyName = "DESCRIPCION";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DESCRIPCION.DefaultCellStyle = dataGridViewCellStyle2;
            this.DESCRIPCION.HeaderText = "Descripción";
            this.DESCRIPCION.Name = "DESCRIPCION";
            this.DESCRIPCION.ReadOnly = true;
            this.DESCRIPCION.Width = 700;
            // 
            // Edit_alta
            // 
            this.Edit_alta.HeaderText = "Editar";
            this.Edit_alta.Image = global::WFInventario.Properties.Resources.change;
            this.Edit_alta.Name = "Edit_alta";
            this.Edit_alta.ReadOnly = true;
            this.Edit_alta.Width = 50;
            // 
            // Eliminar_Alta
            // 
            this.Eliminar_Alta.HeaderText = "Remover";
            this.Eliminar_Alta.Image = global::WFInventario.Properties.Resources.remove;
            this.Eliminar_Alta.Name = "Eliminar_Alta";
            this.Eliminar_Alta.ReadOnly = true;
            this.Eliminar_Alta.Width = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(342, 396);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(158, 29);
            this.groupBox1.TabIndex = 126;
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
            // FrmAcRespLeg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 437);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbDatos);
            this.Controls.Add(this.CmdCancelar);
            this.Controls.Add(this.btAgregar_RL);
            this.Controls.Add(this.DG_RespLeg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAcRespLeg";
            this.Text = "Respaldo Legal de Inmuebles";
            this.Load += new System.EventHandler(this.FrmAcRespLeg_Load);
            this.gbDatos.ResumeLayout(false);
            this.gbDatos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_RespLeg)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.TextBox tbNro;
        private System.Windows.Forms.GroupBox gbDatos;
        private System.Windows.Forms.TextBox tbDetalle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelDat;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button CmdCancelar;
        private System.Windows.Forms.Button btAgregar_RL;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.DataGridView DG_RespLeg;
        private System.Windows.Forms.DataGridViewTextBoxColumn RESP_LEG;
        private System.Windows.Forms.DataGridViewTextBoxColumn DESCRIPCION;
        private System.Windows.Forms.DataGridViewImageColumn Edit_alta;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Alta;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
