namespace WFInventario
{
    partial class FrmAcPPrincipal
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
            this.btABMInc = new System.Windows.Forms.Button();
            this.btAgregarPresu = new System.Windows.Forms.Button();
            this.gbPresuDat = new System.Windows.Forms.GroupBox();
            this.tbDetaDat = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbPriDat = new System.Windows.Forms.TextBox();
            this.tbIncDat = new System.Windows.Forms.TextBox();
            this.cbIncDat = new System.Windows.Forms.ComboBox();
            this.tbTituDat = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbID = new System.Windows.Forms.TextBox();
            this.lbID = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelDat = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btListado = new System.Windows.Forms.Button();
            this.tbTitulo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPriPri = new System.Windows.Forms.ComboBox();
            this.cbIncPri = new System.Windows.Forms.ComboBox();
            this.tbPriPri = new System.Windows.Forms.TextBox();
            this.tbIncPri = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.DG_Principal = new System.Windows.Forms.DataGridView();
            this.INC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TITULO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DETALLE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idPARPRI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar_Pri = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Pri = new System.Windows.Forms.DataGridViewImageColumn();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.btClaPresu = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            this.gbPresuDat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Principal)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btABMInc
            // 
            this.btABMInc.Location = new System.Drawing.Point(583, 10);
            this.btABMInc.Name = "btABMInc";
            this.btABMInc.Size = new System.Drawing.Size(75, 23);
            this.btABMInc.TabIndex = 74;
            this.btABMInc.Text = "ABM Inciso";
            this.btABMInc.UseVisualStyleBackColor = true;
            this.btABMInc.Click += new System.EventHandler(this.btABMInc_Click_1);
            // 
            // btAgregarPresu
            // 
            this.btAgregarPresu.Location = new System.Drawing.Point(847, 60);
            this.btAgregarPresu.Name = "btAgregarPresu";
            this.btAgregarPresu.Size = new System.Drawing.Size(75, 23);
            this.btAgregarPresu.TabIndex = 73;
            this.btAgregarPresu.Text = "Agregar";
            this.btAgregarPresu.UseVisualStyleBackColor = true;
            this.btAgregarPresu.Click += new System.EventHandler(this.btAgregarPresu_Click);
            // 
            // gbPresuDat
            // 
            this.gbPresuDat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbPresuDat.Controls.Add(this.tbDetaDat);
            this.gbPresuDat.Controls.Add(this.label7);
            this.gbPresuDat.Controls.Add(this.tbPriDat);
            this.gbPresuDat.Controls.Add(this.tbIncDat);
            this.gbPresuDat.Controls.Add(this.cbIncDat);
            this.gbPresuDat.Controls.Add(this.tbTituDat);
            this.gbPresuDat.Controls.Add(this.label6);
            this.gbPresuDat.Controls.Add(this.tbID);
            this.gbPresuDat.Controls.Add(this.lbID);
            this.gbPresuDat.Controls.Add(this.btActualiza);
            this.gbPresuDat.Controls.Add(this.btnCancelDat);
            this.gbPresuDat.Controls.Add(this.label32);
            this.gbPresuDat.Controls.Add(this.label33);
            this.gbPresuDat.Location = new System.Drawing.Point(164, 137);
            this.gbPresuDat.Name = "gbPresuDat";
            this.gbPresuDat.Size = new System.Drawing.Size(596, 147);
            this.gbPresuDat.TabIndex = 72;
            this.gbPresuDat.TabStop = false;
            this.gbPresuDat.Text = "Datos";
            this.gbPresuDat.Visible = false;
            // 
            // tbDetaDat
            // 
            this.tbDetaDat.Location = new System.Drawing.Point(110, 89);
            this.tbDetaDat.MaxLength = 500;
            this.tbDetaDat.Name = "tbDetaDat";
            this.tbDetaDat.Size = new System.Drawing.Size(447, 20);
            this.tbDetaDat.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Detalle:";
            // 
            // tbPriDat
            // 
            this.tbPriDat.Location = new System.Drawing.Point(110, 43);
            this.tbPriDat.Name = "tbPriDat";
            this.tbPriDat.Size = new System.Drawing.Size(45, 20);
            this.tbPriDat.TabIndex = 2;
            // 
            // tbIncDat
            // 
            this.tbIncDat.Location = new System.Drawing.Point(110, 19);
            this.tbIncDat.Name = "tbIncDat";
            this.tbIncDat.Size = new System.Drawing.Size(45, 20);
            this.tbIncDat.TabIndex = 0;
            this.tbIncDat.Leave += new System.EventHandler(this.tbIncDat_Leave);
            // 
            // cbIncDat
            // 
            this.cbIncDat.FormattingEnabled = true;
            this.cbIncDat.Location = new System.Drawing.Point(160, 19);
            this.cbIncDat.Name = "cbIncDat";
            this.cbIncDat.Size = new System.Drawing.Size(397, 21);
            this.cbIncDat.TabIndex = 1;
            this.cbIncDat.SelectedIndexChanged += new System.EventHandler(this.cbIncDat_SelectedIndexChanged_1);
            // 
            // tbTituDat
            // 
            this.tbTituDat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbTituDat.Location = new System.Drawing.Point(110, 66);
            this.tbTituDat.MaxLength = 50;
            this.tbTituDat.Name = "tbTituDat";
            this.tbTituDat.Size = new System.Drawing.Size(447, 20);
            this.tbTituDat.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Titulo:";
            // 
            // tbID
            // 
            this.tbID.Enabled = false;
            this.tbID.Location = new System.Drawing.Point(211, 44);
            this.tbID.Name = "tbID";
            this.tbID.ReadOnly = true;
            this.tbID.Size = new System.Drawing.Size(68, 20);
            this.tbID.TabIndex = 0;
            // 
            // lbID
            // 
            this.lbID.AutoSize = true;
            this.lbID.Location = new System.Drawing.Point(187, 47);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(21, 13);
            this.lbID.TabIndex = 9;
            this.lbID.Text = "ID:";
            // 
            // btActualiza
            // 
            this.btActualiza.Location = new System.Drawing.Point(292, 116);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 7;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
            // 
            // btnCancelDat
            // 
            this.btnCancelDat.Location = new System.Drawing.Point(482, 116);
            this.btnCancelDat.Name = "btnCancelDat";
            this.btnCancelDat.Size = new System.Drawing.Size(75, 23);
            this.btnCancelDat.TabIndex = 8;
            this.btnCancelDat.Text = "Cancelar";
            this.btnCancelDat.UseVisualStyleBackColor = true;
            this.btnCancelDat.Click += new System.EventHandler(this.btnCancelDat_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(26, 46);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 13);
            this.label32.TabIndex = 1;
            this.label32.Text = "Principal :";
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
            this.btListado.TabIndex = 71;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // tbTitulo
            // 
            this.tbTitulo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbTitulo.Location = new System.Drawing.Point(153, 60);
            this.tbTitulo.Name = "tbTitulo";
            this.tbTitulo.Size = new System.Drawing.Size(367, 20);
            this.tbTitulo.TabIndex = 63;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(96, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 70;
            this.label1.Text = "Titulo:";
            // 
            // cbPriPri
            // 
            this.cbPriPri.FormattingEnabled = true;
            this.cbPriPri.Location = new System.Drawing.Point(153, 36);
            this.cbPriPri.Name = "cbPriPri";
            this.cbPriPri.Size = new System.Drawing.Size(367, 21);
            this.cbPriPri.TabIndex = 60;
            this.cbPriPri.SelectedIndexChanged += new System.EventHandler(this.cbPriPri_SelectedIndexChanged);
            // 
            // cbIncPri
            // 
            this.cbIncPri.FormattingEnabled = true;
            this.cbIncPri.Location = new System.Drawing.Point(153, 12);
            this.cbIncPri.Name = "cbIncPri";
            this.cbIncPri.Size = new System.Drawing.Size(367, 21);
            this.cbIncPri.TabIndex = 58;
            this.cbIncPri.SelectedIndexChanged += new System.EventHandler(this.cbIncPri_SelectedIndexChanged);
            // 
            // tbPriPri
            // 
            this.tbPriPri.Location = new System.Drawing.Point(99, 36);
            this.tbPriPri.Name = "tbPriPri";
            this.tbPriPri.Size = new System.Drawing.Size(45, 20);
            this.tbPriPri.TabIndex = 59;
            this.tbPriPri.Leave += new System.EventHandler(this.tbPriPri_Leave);
            // 
            // tbIncPri
            // 
            this.tbIncPri.Location = new System.Drawing.Point(99, 12);
            this.tbIncPri.Name = "tbIncPri";
            this.tbIncPri.Size = new System.Drawing.Size(45, 20);
            this.tbIncPri.TabIndex = 57;
            this.tbIncPri.Leave += new System.EventHandler(this.tbIncPri_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 68;
            this.label2.Text = "Principal :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "Inciso:";
            // 
            // DG_Principal
            // 
            this.DG_Principal.AllowUserToAddRows = false;
            this.DG_Principal.AllowUserToDeleteRows = false;
            this.DG_Principal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Principal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.INC,
            this.PRIN,
            this.TITULO,
            this.DETALLE,
            this.idPARPRI,
            this.Editar_Pri,
            this.Eliminar_Pri});
            this.DG_Principal.Location = new System.Drawing.Point(19, 87);
            this.DG_Principal.Name = "DG_Principal";
            this.DG_Principal.ReadOnly = true;
            this.DG_Principal.RowHeadersVisible = false;
            this.DG_Principal.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_Principal.Size = new System.Drawing.Size(903, 285);
            this.DG_Principal.TabIndex = 66;
            this.DG_Principal.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_ClaPresu_CellContentClick);
            // 
            // INC
            // 
            this.INC.DataPropertyName = "Inciso";
            this.INC.HeaderText = "Inciso";
            this.INC.Name = "INC";
            this.INC.ReadOnly = true;
            this.INC.Width = 40;
            // 
            // PRIN
            // 
            this.PRIN.DataPropertyName = "parpri";
            this.PRIN.HeaderText = "Principal";
            this.PRIN.Name = "PRIN";
            this.PRIN.ReadOnly = true;
            this.PRIN.Width = 50;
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
            // idPARPRI
            // 
            this.idPARPRI.DataPropertyName = "idPARPRI";
            this.idPARPRI.HeaderText = "idPARPRI";
            this.idPARPRI.Name = "idPARPRI";
            this.idPARPRI.ReadOnly = true;
            this.idPARPRI.Visible = false;
            // 
            // Editar_Pri
            // 
            this.Editar_Pri.HeaderText = "Editar";
            this.Editar_Pri.Image = global::WFInventario.Properties.Resources.change;
            this.Editar_Pri.Name = "Editar_Pri";
            this.Editar_Pri.ReadOnly = true;
            this.Editar_Pri.Width = 50;
            // 
            // Eliminar_Pri
            // 
            this.Eliminar_Pri.HeaderText = "Remover";
            this.Eliminar_Pri.Image = global::WFInventario.Properties.Resources.@remove;
            this.Eliminar_Pri.Name = "Eliminar_Pri";
            this.Eliminar_Pri.ReadOnly = true;
            this.Eliminar_Pri.Width = 60;
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Location = new System.Drawing.Point(847, 379);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.BtnCancelar.TabIndex = 65;
            this.BtnCancelar.Text = "Cancelar";
            this.BtnCancelar.UseVisualStyleBackColor = true;
            this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click_1);
            // 
            // btClaPresu
            // 
            this.btClaPresu.Location = new System.Drawing.Point(565, 58);
            this.btClaPresu.Name = "btClaPresu";
            this.btClaPresu.Size = new System.Drawing.Size(93, 23);
            this.btClaPresu.TabIndex = 64;
            this.btClaPresu.Text = "Buscar";
            this.btClaPresu.UseVisualStyleBackColor = true;
            this.btClaPresu.Click += new System.EventHandler(this.btClaPresu_Click);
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
            this.dataGridViewImageColumn2.Image = global::WFInventario.Properties.Resources.@remove;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(193, 373);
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
            // FrmAcPPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(928, 404);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btABMInc);
            this.Controls.Add(this.btAgregarPresu);
            this.Controls.Add(this.gbPresuDat);
            this.Controls.Add(this.tbTitulo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbPriPri);
            this.Controls.Add(this.cbIncPri);
            this.Controls.Add(this.tbPriPri);
            this.Controls.Add(this.tbIncPri);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.DG_Principal);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.btClaPresu);
            this.Name = "FrmAcPPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de Partida Principal";
            this.Load += new System.EventHandler(this.FormActPrincipal_Load);
            this.gbPresuDat.ResumeLayout(false);
            this.gbPresuDat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Principal)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btABMInc;
        private System.Windows.Forms.Button btAgregarPresu;
        private System.Windows.Forms.GroupBox gbPresuDat;
        private System.Windows.Forms.TextBox tbDetaDat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbPriDat;
        private System.Windows.Forms.TextBox tbIncDat;
        private System.Windows.Forms.ComboBox cbIncDat;
        private System.Windows.Forms.TextBox tbTituDat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.Label lbID;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelDat;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.TextBox tbTitulo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPriPri;
        private System.Windows.Forms.ComboBox cbIncPri;
        private System.Windows.Forms.TextBox tbPriPri;
        private System.Windows.Forms.TextBox tbIncPri;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView DG_Principal;
        private System.Windows.Forms.Button BtnCancelar;
        private System.Windows.Forms.Button btClaPresu;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn INC;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn TITULO;
        private System.Windows.Forms.DataGridViewTextBoxColumn DETALLE;
        private System.Windows.Forms.DataGridViewTextBoxColumn idPARPRI;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Pri;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Pri;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
