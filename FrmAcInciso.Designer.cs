namespace WFInventario
{
    partial class FrmAcInciso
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
            this.btAgregarPresu = new System.Windows.Forms.Button();
            this.gbPresuDat = new System.Windows.Forms.GroupBox();
            this.tbDetaDat = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbIncDat = new System.Windows.Forms.TextBox();
            this.tbTituDat = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelDat = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.btListado = new System.Windows.Forms.Button();
            this.tbTitulo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbIncPri = new System.Windows.Forms.ComboBox();
            this.tbIncPri = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DG_Inciso = new System.Windows.Forms.DataGridView();
            this.INC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TITULO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DETALLE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar_Inc = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Inc = new System.Windows.Forms.DataGridViewImageColumn();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.btClaPresu = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            this.gbPresuDat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Inciso)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btAgregarPresu
            // 
            this.btAgregarPresu.Location = new System.Drawing.Point(790, 37);
            this.btAgregarPresu.Name = "btAgregarPresu";
            this.btAgregarPresu.Size = new System.Drawing.Size(75, 23);
            this.btAgregarPresu.TabIndex = 88;
            this.btAgregarPresu.Text = "Agregar";
            this.btAgregarPresu.UseVisualStyleBackColor = true;
            this.btAgregarPresu.Click += new System.EventHandler(this.btAgregarPresu_Click);
            // 
            // gbPresuDat
            // 
            this.gbPresuDat.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gbPresuDat.Controls.Add(this.tbDetaDat);
            this.gbPresuDat.Controls.Add(this.label7);
            this.gbPresuDat.Controls.Add(this.tbIncDat);
            this.gbPresuDat.Controls.Add(this.tbTituDat);
            this.gbPresuDat.Controls.Add(this.label6);
            this.gbPresuDat.Controls.Add(this.btActualiza);
            this.gbPresuDat.Controls.Add(this.btnCancelDat);
            this.gbPresuDat.Controls.Add(this.label33);
            this.gbPresuDat.Location = new System.Drawing.Point(144, 128);
            this.gbPresuDat.Name = "gbPresuDat";
            this.gbPresuDat.Size = new System.Drawing.Size(596, 118);
            this.gbPresuDat.TabIndex = 87;
            this.gbPresuDat.TabStop = false;
            this.gbPresuDat.Text = "Datos";
            this.gbPresuDat.Visible = false;
            // 
            // tbDetaDat
            // 
            this.tbDetaDat.Location = new System.Drawing.Point(110, 63);
            this.tbDetaDat.MaxLength = 600;
            this.tbDetaDat.Name = "tbDetaDat";
            this.tbDetaDat.Size = new System.Drawing.Size(447, 20);
            this.tbDetaDat.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Detalle:";
            // 
            // tbIncDat
            // 
            this.tbIncDat.Location = new System.Drawing.Point(110, 19);
            this.tbIncDat.Name = "tbIncDat";
            this.tbIncDat.Size = new System.Drawing.Size(45, 20);
            this.tbIncDat.TabIndex = 0;
            // 
            // tbTituDat
            // 
            this.tbTituDat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbTituDat.Location = new System.Drawing.Point(110, 40);
            this.tbTituDat.MaxLength = 45;
            this.tbTituDat.Name = "tbTituDat";
            this.tbTituDat.Size = new System.Drawing.Size(447, 20);
            this.tbTituDat.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Titulo:";
            // 
            // btActualiza
            // 
            this.btActualiza.Location = new System.Drawing.Point(292, 90);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 7;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
            // 
            // btnCancelDat
            // 
            this.btnCancelDat.Location = new System.Drawing.Point(482, 90);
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
            this.label33.Location = new System.Drawing.Point(26, 22);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(38, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Inciso:";
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 86;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // tbTitulo
            // 
            this.tbTitulo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbTitulo.Location = new System.Drawing.Point(144, 37);
            this.tbTitulo.Name = "tbTitulo";
            this.tbTitulo.Size = new System.Drawing.Size(367, 20);
            this.tbTitulo.TabIndex = 79;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(87, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 85;
            this.label1.Text = "Titulo:";
            // 
            // cbIncPri
            // 
            this.cbIncPri.FormattingEnabled = true;
            this.cbIncPri.Location = new System.Drawing.Point(144, 10);
            this.cbIncPri.Name = "cbIncPri";
            this.cbIncPri.Size = new System.Drawing.Size(367, 21);
            this.cbIncPri.TabIndex = 76;
            this.cbIncPri.SelectedIndexChanged += new System.EventHandler(this.cbIncPri_SelectedIndexChanged);
            // 
            // tbIncPri
            // 
            this.tbIncPri.Location = new System.Drawing.Point(90, 10);
            this.tbIncPri.Name = "tbIncPri";
            this.tbIncPri.Size = new System.Drawing.Size(45, 20);
            this.tbIncPri.TabIndex = 75;
            this.tbIncPri.Leave += new System.EventHandler(this.tbIncPri_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "Inciso:";
            // 
            // DG_Inciso
            // 
            this.DG_Inciso.AllowUserToAddRows = false;
            this.DG_Inciso.AllowUserToDeleteRows = false;
            this.DG_Inciso.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Inciso.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.INC,
            this.TITULO,
            this.DETALLE,
            this.Editar_Inc,
            this.Eliminar_Inc});
            this.DG_Inciso.Location = new System.Drawing.Point(10, 64);
            this.DG_Inciso.Name = "DG_Inciso";
            this.DG_Inciso.ReadOnly = true;
            this.DG_Inciso.RowHeadersVisible = false;
            this.DG_Inciso.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_Inciso.Size = new System.Drawing.Size(855, 285);
            this.DG_Inciso.TabIndex = 82;
            this.DG_Inciso.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_ClaPresu_CellContentClick);
            // 
            // INC
            // 
            this.INC.DataPropertyName = "Inciso";
            this.INC.HeaderText = "Inciso";
            this.INC.Name = "INC";
            this.INC.ReadOnly = true;
            this.INC.Width = 40;
            // 
            // TITULO
            // 
            this.TITULO.DataPropertyName = "Titulo";
            this.TITULO.HeaderText = "Título";
            this.TITULO.Name = "TITULO";
            this.TITULO.ReadOnly = true;
            this.TITULO.Width = 250;
            // 
            // DETALLE
            // 
            this.DETALLE.DataPropertyName = "DETALLE";
            this.DETALLE.HeaderText = "DETALLE";
            this.DETALLE.Name = "DETALLE";
            this.DETALLE.ReadOnly = true;
            this.DETALLE.Width = 450;
            // 
            // Editar_Inc
            // 
            this.Editar_Inc.HeaderText = "Editar";
            this.Editar_Inc.Image = WFInventario.Properties.Resources.change;
            this.Editar_Inc.Name = "Editar_Inc";
            this.Editar_Inc.ReadOnly = true;
            this.Editar_Inc.Width = 50;
            // 
            // Eliminar_Inc
            // 
            this.Eliminar_Inc.HeaderText = "Remover";
            this.Eliminar_Inc.Image = WFInventario.Properties.Resources.@remove;
            this.Eliminar_Inc.Name = "Eliminar_Inc";
            this.Eliminar_Inc.ReadOnly = true;
            this.Eliminar_Inc.Width = 60;
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Location = new System.Drawing.Point(790, 355);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.BtnCancelar.TabIndex = 81;
            this.BtnCancelar.Text = "Cancelar";
            this.BtnCancelar.UseVisualStyleBackColor = true;
            this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // btClaPresu
            // 
            this.btClaPresu.Location = new System.Drawing.Point(556, 35);
            this.btClaPresu.Name = "btClaPresu";
            this.btClaPresu.Size = new System.Drawing.Size(93, 23);
            this.btClaPresu.TabIndex = 80;
            this.btClaPresu.Text = "Buscar";
            this.btClaPresu.UseVisualStyleBackColor = true;
            this.btClaPresu.Click += new System.EventHandler(this.btClaPresu_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Editar";
            this.dataGridViewImageColumn1.Image = WFInventario.Properties.Resources.change;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remover";
            this.dataGridViewImageColumn2.Image = WFInventario.Properties.Resources.@remove;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(200, 349);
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
            // FrmAcInciso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 380);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btAgregarPresu);
            this.Controls.Add(this.gbPresuDat);
            this.Controls.Add(this.tbTitulo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbIncPri);
            this.Controls.Add(this.tbIncPri);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.DG_Inciso);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.btClaPresu);
            this.Name = "FrmAcInciso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de Inciso";
            this.Load += new System.EventHandler(this.FormActInciso_Load);
            this.gbPresuDat.ResumeLayout(false);
            this.gbPresuDat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Inciso)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btAgregarPresu;
        private System.Windows.Forms.GroupBox gbPresuDat;
        private System.Windows.Forms.TextBox tbDetaDat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbIncDat;
        private System.Windows.Forms.TextBox tbTituDat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelDat;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.TextBox tbTitulo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbIncPri;
        private System.Windows.Forms.TextBox tbIncPri;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView DG_Inciso;
        private System.Windows.Forms.Button BtnCancelar;
        private System.Windows.Forms.Button btClaPresu;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn INC;
        private System.Windows.Forms.DataGridViewTextBoxColumn TITULO;
        private System.Windows.Forms.DataGridViewTextBoxColumn DETALLE;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Inc;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Inc;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
