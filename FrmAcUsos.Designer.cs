namespace WFInventario
{
    partial class FrmAcUsos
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
            this.label6 = new System.Windows.Forms.Label();
            this.tbCodigoDetalle = new System.Windows.Forms.TextBox();
            this.gbUsos = new System.Windows.Forms.GroupBox();
            this.tbCodigo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDetalle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelUsos = new System.Windows.Forms.Button();
            this.btListado = new System.Windows.Forms.Button();
            this.btAgregarUsos = new System.Windows.Forms.Button();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.btVerUsos = new System.Windows.Forms.Button();
            this.DG_ActUsos = new System.Windows.Forms.DataGridView();
            this.cod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Detalle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar_Uso = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Uso = new System.Windows.Forms.DataGridViewImageColumn();
            this.cbCodigoPri = new System.Windows.Forms.ComboBox();
            this.tbCodigoPri = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            this.gbUsos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ActUsos)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(57, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 87;
            this.label6.Text = "Detalle:";
            // 
            // tbCodigoDetalle
            // 
            this.tbCodigoDetalle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbCodigoDetalle.Location = new System.Drawing.Point(114, 37);
            this.tbCodigoDetalle.Name = "tbCodigoDetalle";
            this.tbCodigoDetalle.Size = new System.Drawing.Size(346, 20);
            this.tbCodigoDetalle.TabIndex = 86;
            // 
            // gbUsos
            // 
            this.gbUsos.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gbUsos.Controls.Add(this.tbCodigo);
            this.gbUsos.Controls.Add(this.label3);
            this.gbUsos.Controls.Add(this.tbDetalle);
            this.gbUsos.Controls.Add(this.label1);
            this.gbUsos.Controls.Add(this.btActualiza);
            this.gbUsos.Controls.Add(this.btnCancelUsos);
            this.gbUsos.Location = new System.Drawing.Point(197, 119);
            this.gbUsos.Name = "gbUsos";
            this.gbUsos.Size = new System.Drawing.Size(485, 108);
            this.gbUsos.TabIndex = 85;
            this.gbUsos.TabStop = false;
            this.gbUsos.Text = "Datos";
            this.gbUsos.Visible = false;
            // 
            // tbCodigo
            // 
            this.tbCodigo.Location = new System.Drawing.Point(107, 20);
            this.tbCodigo.Name = "tbCodigo";
            this.tbCodigo.Size = new System.Drawing.Size(35, 20);
            this.tbCodigo.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Código :";
            // 
            // tbDetalle
            // 
            this.tbDetalle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbDetalle.Location = new System.Drawing.Point(107, 42);
            this.tbDetalle.MaxLength = 50;
            this.tbDetalle.Name = "tbDetalle";
            this.tbDetalle.Size = new System.Drawing.Size(348, 20);
            this.tbDetalle.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Detalle:";
            // 
            // btActualiza
            // 
            this.btActualiza.Location = new System.Drawing.Point(289, 72);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 4;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click_1);
            // 
            // btnCancelUsos
            // 
            this.btnCancelUsos.Location = new System.Drawing.Point(380, 72);
            this.btnCancelUsos.Name = "btnCancelUsos";
            this.btnCancelUsos.Size = new System.Drawing.Size(75, 23);
            this.btnCancelUsos.TabIndex = 5;
            this.btnCancelUsos.Text = "Cancelar";
            this.btnCancelUsos.UseVisualStyleBackColor = true;
            this.btnCancelUsos.Click += new System.EventHandler(this.btnCancelUsos_Click);
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(74, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 84;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click_1);
            // 
            // btAgregarUsos
            // 
            this.btAgregarUsos.Location = new System.Drawing.Point(642, 35);
            this.btAgregarUsos.Name = "btAgregarUsos";
            this.btAgregarUsos.Size = new System.Drawing.Size(75, 23);
            this.btAgregarUsos.TabIndex = 82;
            this.btAgregarUsos.Text = "Agregar";
            this.btAgregarUsos.UseVisualStyleBackColor = true;
            this.btAgregarUsos.Click += new System.EventHandler(this.btAgregarUsos_Click);
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Location = new System.Drawing.Point(642, 335);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.BtnCancelar.TabIndex = 83;
            this.BtnCancelar.Text = "Cancelar";
            this.BtnCancelar.UseVisualStyleBackColor = true;
            this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click_1);
            // 
            // btVerUsos
            // 
            this.btVerUsos.Location = new System.Drawing.Point(465, 34);
            this.btVerUsos.Name = "btVerUsos";
            this.btVerUsos.Size = new System.Drawing.Size(75, 23);
            this.btVerUsos.TabIndex = 81;
            this.btVerUsos.Text = "Buscar";
            this.btVerUsos.UseVisualStyleBackColor = true;
            this.btVerUsos.Click += new System.EventHandler(this.btVerUsos_Click);
            // 
            // DG_ActUsos
            // 
            this.DG_ActUsos.AllowUserToAddRows = false;
            this.DG_ActUsos.AllowUserToDeleteRows = false;
            this.DG_ActUsos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_ActUsos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cod,
            this.Detalle,
            this.Editar_Uso,
            this.Eliminar_Uso});
            this.DG_ActUsos.Location = new System.Drawing.Point(149, 63);
            this.DG_ActUsos.Name = "DG_ActUsos";
            this.DG_ActUsos.ReadOnly = true;
            this.DG_ActUsos.RowHeadersVisible = false;
            this.DG_ActUsos.Size = new System.Drawing.Size(568, 260);
            this.DG_ActUsos.TabIndex = 80;
            this.DG_ActUsos.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_ActUsos_CellContentClick);
            // 
            // cod
            // 
            this.cod.DataPropertyName = "Cod";
            this.cod.HeaderText = "Código";
            this.cod.Name = "cod";
            this.cod.ReadOnly = true;
            this.cod.Width = 50;
            // 
            // Detalle
            // 
            this.Detalle.DataPropertyName = "Detalle";
            this.Detalle.HeaderText = "Detalle";
            this.Detalle.Name = "Detalle";
            this.Detalle.ReadOnly = true;
            this.Detalle.Width = 400;
            // 
            // Editar_Uso
            // 
            this.Editar_Uso.HeaderText = "Editar";
            this.Editar_Uso.Image = global::WFInventario.Properties.Resources.change;
            this.Editar_Uso.Name = "Editar_Uso";
            this.Editar_Uso.ReadOnly = true;
            this.Editar_Uso.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Editar_Uso.Width = 55;
            // 
            // Eliminar_Uso
            // 
            this.Eliminar_Uso.HeaderText = "Remover";
            this.Eliminar_Uso.Image = global::WFInventario.Properties.Resources.remove;
            this.Eliminar_Uso.Name = "Eliminar_Uso";
            this.Eliminar_Uso.ReadOnly = true;
            this.Eliminar_Uso.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Eliminar_Uso.Width = 55;
            // 
            // cbCodigoPri
            // 
            this.cbCodigoPri.FormattingEnabled = true;
            this.cbCodigoPri.Location = new System.Drawing.Point(114, 10);
            this.cbCodigoPri.Name = "cbCodigoPri";
            this.cbCodigoPri.Size = new System.Drawing.Size(347, 21);
            this.cbCodigoPri.TabIndex = 78;
            this.cbCodigoPri.SelectedIndexChanged += new System.EventHandler(this.cbCodigoPri_SelectedIndexChanged);
            // 
            // tbCodigoPri
            // 
            this.tbCodigoPri.Location = new System.Drawing.Point(72, 10);
            this.tbCodigoPri.Name = "tbCodigoPri";
            this.tbCodigoPri.Size = new System.Drawing.Size(33, 20);
            this.tbCodigoPri.TabIndex = 77;
            this.tbCodigoPri.Leave += new System.EventHandler(this.tbCodigoPri_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 79;
            this.label4.Text = "Código:";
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
            this.groupBox1.Location = new System.Drawing.Point(149, 329);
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
            // FrmAcUsos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 363);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbCodigoDetalle);
            this.Controls.Add(this.gbUsos);
            this.Controls.Add(this.btAgregarUsos);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.btVerUsos);
            this.Controls.Add(this.DG_ActUsos);
            this.Controls.Add(this.cbCodigoPri);
            this.Controls.Add(this.tbCodigoPri);
            this.Controls.Add(this.label4);
            this.Name = "FrmAcUsos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de Tabla Usos de Automotores";
            this.Load += new System.EventHandler(this.FrmAcUsos_Load);
            this.gbUsos.ResumeLayout(false);
            this.gbUsos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ActUsos)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbCodigoDetalle;
        private System.Windows.Forms.GroupBox gbUsos;
        private System.Windows.Forms.TextBox tbCodigo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbDetalle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelUsos;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.Button btAgregarUsos;
        private System.Windows.Forms.Button BtnCancelar;
        private System.Windows.Forms.Button btVerUsos;
        private System.Windows.Forms.DataGridView DG_ActUsos;
        private System.Windows.Forms.ComboBox cbCodigoPri;
        private System.Windows.Forms.TextBox tbCodigoPri;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn cod;
        private System.Windows.Forms.DataGridViewTextBoxColumn Detalle;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Uso;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Uso;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
