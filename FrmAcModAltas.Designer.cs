namespace WFInventario
{
    partial class FrmAcModAltas
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.CmdCancelar = new System.Windows.Forms.Button();
            this.btListado = new System.Windows.Forms.Button();
            this.btAgregar_MA = new System.Windows.Forms.Button();
            this.DG_ModAlt = new System.Windows.Forms.DataGridView();
            this.MOD_ALTA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DESCRIPCION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Edit_alta = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Alta = new System.Windows.Forms.DataGridViewImageColumn();
            this.gbDatos = new System.Windows.Forms.GroupBox();
            this.tbModo = new System.Windows.Forms.TextBox();
            this.tbDetaAlt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelDat = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ModAlt)).BeginInit();
            this.gbDatos.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CmdCancelar
            // 
            this.CmdCancelar.Location = new System.Drawing.Point(787, 402);
            this.CmdCancelar.Name = "CmdCancelar";
            this.CmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.CmdCancelar.TabIndex = 82;
            this.CmdCancelar.Text = "Cancelar";
            this.CmdCancelar.UseVisualStyleBackColor = true;
            this.CmdCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 87;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // btAgregar_MA
            // 
            this.btAgregar_MA.Location = new System.Drawing.Point(706, 402);
            this.btAgregar_MA.Name = "btAgregar_MA";
            this.btAgregar_MA.Size = new System.Drawing.Size(75, 23);
            this.btAgregar_MA.TabIndex = 89;
            this.btAgregar_MA.Text = "Agregar";
            this.btAgregar_MA.UseVisualStyleBackColor = true;
            this.btAgregar_MA.Click += new System.EventHandler(this.btAgregarPresu_Click);
            // 
            // DG_ModAlt
            // 
            this.DG_ModAlt.AllowUserToAddRows = false;
            this.DG_ModAlt.AllowUserToDeleteRows = false;
            this.DG_ModAlt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_ModAlt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MOD_ALTA,
            this.DESCRIPCION,
            this.Edit_alta,
            this.Eliminar_Alta});
            this.DG_ModAlt.Location = new System.Drawing.Point(5, 12);
            this.DG_ModAlt.Name = "DG_ModAlt";
            this.DG_ModAlt.ReadOnly = true;
            this.DG_ModAlt.RowHeadersVisible = false;
            this.DG_ModAlt.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_ModAlt.Size = new System.Drawing.Size(880, 375);
            this.DG_ModAlt.TabIndex = 94;
            this.DG_ModAlt.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_ModAlt_CellContentClick);
            // 
            // MOD_ALTA
            // 
            this.MOD_ALTA.DataPropertyName = "MOD_ALTA";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MOD_ALTA.DefaultCellStyle = dataGridViewCellStyle1;
            this.MOD_ALTA.HeaderText = "Nro.";
            this.MOD_ALTA.Name = "MOD_ALTA";
            this.MOD_ALTA.ReadOnly = true;
            this.MOD_ALTA.Width = 50;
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
            // gbDatos
            // 
            this.gbDatos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbDatos.Controls.Add(this.tbModo);
            this.gbDatos.Controls.Add(this.tbDetaAlt);
            this.gbDatos.Controls.Add(this.label6);
            this.gbDatos.Controls.Add(this.btActualiza);
            this.gbDatos.Controls.Add(this.btnCancelDat);
            this.gbDatos.Controls.Add(this.label33);
            this.gbDatos.Location = new System.Drawing.Point(21, 160);
            this.gbDatos.Name = "gbDatos";
            this.gbDatos.Size = new System.Drawing.Size(841, 127);
            this.gbDatos.TabIndex = 95;
            this.gbDatos.TabStop = false;
            this.gbDatos.Text = "Modificando datos";
            this.gbDatos.Visible = false;
            // 
            // tbModo
            // 
            this.tbModo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbModo.Location = new System.Drawing.Point(91, 19);
            this.tbModo.Name = "tbModo";
            this.tbModo.Size = new System.Drawing.Size(45, 20);
            this.tbModo.TabIndex = 0;
            // 
            // tbDetaAlt
            // 
            this.tbDetaAlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDetaAlt.Location = new System.Drawing.Point(91, 52);
            this.tbDetaAlt.MaxLength = 150;
            this.tbDetaAlt.Multiline = true;
            this.tbDetaAlt.Name = "tbDetaAlt";
            this.tbDetaAlt.Size = new System.Drawing.Size(731, 35);
            this.tbDetaAlt.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 55);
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
            this.label33.Location = new System.Drawing.Point(12, 22);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(73, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Nº Modo Alta:";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Editar";
            this.dataGridViewImageColumn1.Image = global::WFInventario.Properties.Resources.change;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remover";
            this.dataGridViewImageColumn2.Image = global::WFInventario.Properties.Resources.remove;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(350, 396);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(158, 29);
            this.groupBox1.TabIndex = 125;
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
            // FrmAcModAltas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 437);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbDatos);
            this.Controls.Add(this.DG_ModAlt);
            this.Controls.Add(this.btAgregar_MA);
            this.Controls.Add(this.CmdCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAcModAltas";
            this.Text = "Modo Altas de Inmuebles";
            this.Load += new System.EventHandler(this.FrmAcModAltas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_ModAlt)).EndInit();
            this.gbDatos.ResumeLayout(false);
            this.gbDatos.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button CmdCancelar;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.Button btAgregar_MA;
        private System.Windows.Forms.DataGridView DG_ModAlt;
        private System.Windows.Forms.GroupBox gbDatos;
        private System.Windows.Forms.TextBox tbModo;
        private System.Windows.Forms.TextBox tbDetaAlt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelDat;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MOD_ALTA;
        private System.Windows.Forms.DataGridViewTextBoxColumn DESCRIPCION;
        private System.Windows.Forms.DataGridViewImageColumn Edit_alta;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Alta;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
