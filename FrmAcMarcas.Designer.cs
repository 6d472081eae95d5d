namespace WFInventario
{
    partial class FrmAcMarcas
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
            this.tbMarcaPri = new System.Windows.Forms.TextBox();
            this.gbMarcas = new System.Windows.Forms.GroupBox();
            this.tbIndDev = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbGrupo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbModelo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCodigo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbMarca = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelMarcas = new System.Windows.Forms.Button();
            this.btListado = new System.Windows.Forms.Button();
            this.btAgregarMarcas = new System.Windows.Forms.Button();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.btVerMarcas = new System.Windows.Forms.Button();
            this.DG_ActMarcas = new System.Windows.Forms.DataGridView();
            this.cod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.marca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modelo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grupo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ind_deval = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar_Ma = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Ma = new System.Windows.Forms.DataGridViewImageColumn();
            this.idmarca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbCodigoPri = new System.Windows.Forms.ComboBox();
            this.tbCodigoPri = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbModeloPri = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            this.gbMarcas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ActMarcas)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(102, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 98;
            this.label6.Text = "Marca:";
            // 
            // tbMarcaPri
            // 
            this.tbMarcaPri.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbMarcaPri.Location = new System.Drawing.Point(159, 43);
            this.tbMarcaPri.Name = "tbMarcaPri";
            this.tbMarcaPri.Size = new System.Drawing.Size(346, 20);
            this.tbMarcaPri.TabIndex = 2;
            // 
            // gbMarcas
            // 
            this.gbMarcas.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gbMarcas.Controls.Add(this.tbIndDev);
            this.gbMarcas.Controls.Add(this.label7);
            this.gbMarcas.Controls.Add(this.tbGrupo);
            this.gbMarcas.Controls.Add(this.label5);
            this.gbMarcas.Controls.Add(this.tbModelo);
            this.gbMarcas.Controls.Add(this.label2);
            this.gbMarcas.Controls.Add(this.tbCodigo);
            this.gbMarcas.Controls.Add(this.label3);
            this.gbMarcas.Controls.Add(this.tbMarca);
            this.gbMarcas.Controls.Add(this.label1);
            this.gbMarcas.Controls.Add(this.btActualiza);
            this.gbMarcas.Controls.Add(this.btnCancelMarcas);
            this.gbMarcas.Location = new System.Drawing.Point(159, 202);
            this.gbMarcas.Name = "gbMarcas";
            this.gbMarcas.Size = new System.Drawing.Size(485, 186);
            this.gbMarcas.TabIndex = 96;
            this.gbMarcas.TabStop = false;
            this.gbMarcas.Text = "Datos";
            this.gbMarcas.Visible = false;
            // 
            // tbIndDev
            // 
            this.tbIndDev.Location = new System.Drawing.Point(119, 116);
            this.tbIndDev.MaxLength = 6;
            this.tbIndDev.Name = "tbIndDev";
            this.tbIndDev.Size = new System.Drawing.Size(35, 20);
            this.tbIndDev.TabIndex = 4;
            this.tbIndDev.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbIndDev_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(91, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Ind. Devaluación:";
            // 
            // tbGrupo
            // 
            this.tbGrupo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbGrupo.Location = new System.Drawing.Point(119, 92);
            this.tbGrupo.MaxLength = 4;
            this.tbGrupo.Name = "tbGrupo";
            this.tbGrupo.Size = new System.Drawing.Size(35, 20);
            this.tbGrupo.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Grupo :";
            // 
            // tbModelo
            // 
            this.tbModelo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbModelo.Location = new System.Drawing.Point(119, 68);
            this.tbModelo.MaxLength = 30;
            this.tbModelo.Name = "tbModelo";
            this.tbModelo.Size = new System.Drawing.Size(295, 20);
            this.tbModelo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Modelo:";
            // 
            // tbCodigo
            // 
            this.tbCodigo.Location = new System.Drawing.Point(119, 20);
            this.tbCodigo.MaxLength = 5;
            this.tbCodigo.Name = "tbCodigo";
            this.tbCodigo.Size = new System.Drawing.Size(42, 20);
            this.tbCodigo.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Código :";
            // 
            // tbMarca
            // 
            this.tbMarca.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbMarca.Location = new System.Drawing.Point(119, 44);
            this.tbMarca.MaxLength = 20;
            this.tbMarca.Name = "tbMarca";
            this.tbMarca.Size = new System.Drawing.Size(198, 20);
            this.tbMarca.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Marca:";
            // 
            // btActualiza
            // 
            this.btActualiza.Location = new System.Drawing.Point(289, 157);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 5;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
            // 
            // btnCancelMarcas
            // 
            this.btnCancelMarcas.Location = new System.Drawing.Point(380, 157);
            this.btnCancelMarcas.Name = "btnCancelMarcas";
            this.btnCancelMarcas.Size = new System.Drawing.Size(75, 23);
            this.btnCancelMarcas.TabIndex = 6;
            this.btnCancelMarcas.Text = "Cancelar";
            this.btnCancelMarcas.UseVisualStyleBackColor = true;
            this.btnCancelMarcas.Click += new System.EventHandler(this.btnCancelMarcas_Click);
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 95;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // btAgregarMarcas
            // 
            this.btAgregarMarcas.Location = new System.Drawing.Point(728, 41);
            this.btAgregarMarcas.Name = "btAgregarMarcas";
            this.btAgregarMarcas.Size = new System.Drawing.Size(75, 23);
            this.btAgregarMarcas.TabIndex = 93;
            this.btAgregarMarcas.Text = "Agregar";
            this.btAgregarMarcas.UseVisualStyleBackColor = true;
            this.btAgregarMarcas.Click += new System.EventHandler(this.btAgregarMarcas_Click);
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Location = new System.Drawing.Point(728, 500);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.BtnCancelar.TabIndex = 94;
            this.BtnCancelar.Text = "Cancelar";
            this.BtnCancelar.UseVisualStyleBackColor = true;
            this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // btVerMarcas
            // 
            this.btVerMarcas.Location = new System.Drawing.Point(521, 67);
            this.btVerMarcas.Name = "btVerMarcas";
            this.btVerMarcas.Size = new System.Drawing.Size(75, 23);
            this.btVerMarcas.TabIndex = 4;
            this.btVerMarcas.Text = "Buscar";
            this.btVerMarcas.UseVisualStyleBackColor = true;
            this.btVerMarcas.Click += new System.EventHandler(this.btVerMarcas_Click);
            // 
            // DG_ActMarcas
            // 
            this.DG_ActMarcas.AllowUserToAddRows = false;
            this.DG_ActMarcas.AllowUserToDeleteRows = false;
            this.DG_ActMarcas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_ActMarcas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cod,
            this.marca,
            this.modelo,
            this.grupo,
            this.ind_deval,
            this.Editar_Ma,
            this.Eliminar_Ma,
            this.idmarca});
            this.DG_ActMarcas.Location = new System.Drawing.Point(23, 112);
            this.DG_ActMarcas.Name = "DG_ActMarcas";
            this.DG_ActMarcas.ReadOnly = true;
            this.DG_ActMarcas.RowHeadersVisible = false;
            this.DG_ActMarcas.Size = new System.Drawing.Size(780, 382);
            this.DG_ActMarcas.TabIndex = 91;
            this.DG_ActMarcas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_ActMarcas_CellContentClick);
            // 
            // cod
            // 
            this.cod.DataPropertyName = "Cod";
            this.cod.HeaderText = "Código";
            this.cod.Name = "cod";
            this.cod.ReadOnly = true;
            this.cod.Width = 50;
            // 
            // marca
            // 
            this.marca.DataPropertyName = "Marca";
            this.marca.HeaderText = "Marca";
            this.marca.Name = "marca";
            this.marca.ReadOnly = true;
            this.marca.Width = 200;
            // 
            // modelo
            // 
            this.modelo.DataPropertyName = "Modelo";
            this.modelo.HeaderText = "Modelo";
            this.modelo.Name = "modelo";
            this.modelo.ReadOnly = true;
            this.modelo.Width = 300;
            // 
            // grupo
            // 
            this.grupo.DataPropertyName = "Grupo";
            this.grupo.HeaderText = "Grupo";
            this.grupo.Name = "grupo";
            this.grupo.ReadOnly = true;
            this.grupo.Width = 50;
            // 
            // ind_deval
            // 
            this.ind_deval.DataPropertyName = "Ind_Deval";
            this.ind_deval.HeaderText = "Ind.Dev.";
            this.ind_deval.Name = "ind_deval";
            this.ind_deval.ReadOnly = true;
            this.ind_deval.Width = 50;
            // 
            // Editar_Ma
            // 
            this.Editar_Ma.HeaderText = "Editar";
            this.Editar_Ma.Image = global::WFInventario.Properties.Resources.change;
            this.Editar_Ma.Name = "Editar_Ma";
            this.Editar_Ma.ReadOnly = true;
            this.Editar_Ma.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Editar_Ma.Width = 55;
            // 
            // Eliminar_Ma
            // 
            this.Eliminar_Ma.HeaderText = "Remover";
            this.Eliminar_Ma.Image = global::WFInventario.Properties.Resources.@remove;
            this.Eliminar_Ma.Name = "Eliminar_Ma";
            this.Eliminar_Ma.ReadOnly = true;
            this.Eliminar_Ma.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Eliminar_Ma.Width = 55;
            // 
            // idmarca
            // 
            this.idmarca.DataPropertyName = "IdMarca";
            this.idmarca.HeaderText = "IdMarca";
            this.idmarca.Name = "idmarca";
            this.idmarca.ReadOnly = true;
            this.idmarca.Visible = false;
            // 
            // cbCodigoPri
            // 
            this.cbCodigoPri.FormattingEnabled = true;
            this.cbCodigoPri.Location = new System.Drawing.Point(159, 16);
            this.cbCodigoPri.Name = "cbCodigoPri";
            this.cbCodigoPri.Size = new System.Drawing.Size(347, 21);
            this.cbCodigoPri.TabIndex = 1;
            this.cbCodigoPri.SelectedIndexChanged += new System.EventHandler(this.cbCodigoPri_SelectedIndexChanged);
            // 
            // tbCodigoPri
            // 
            this.tbCodigoPri.Location = new System.Drawing.Point(105, 16);
            this.tbCodigoPri.Name = "tbCodigoPri";
            this.tbCodigoPri.Size = new System.Drawing.Size(47, 20);
            this.tbCodigoPri.TabIndex = 0;
            this.tbCodigoPri.Leave += new System.EventHandler(this.tbCodigoPri_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(55, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 90;
            this.label4.Text = "Código:";
            // 
            // tbModeloPri
            // 
            this.tbModeloPri.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbModeloPri.Location = new System.Drawing.Point(159, 69);
            this.tbModeloPri.Name = "tbModeloPri";
            this.tbModeloPri.Size = new System.Drawing.Size(346, 20);
            this.tbModeloPri.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(102, 72);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.TabIndex = 100;
            this.label8.Text = "Modelo:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(216, 494);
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
            // FrmAcMarcas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 528);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbModeloPri);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbMarcaPri);
            this.Controls.Add(this.gbMarcas);
            this.Controls.Add(this.btAgregarMarcas);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.btVerMarcas);
            this.Controls.Add(this.DG_ActMarcas);
            this.Controls.Add(this.cbCodigoPri);
            this.Controls.Add(this.tbCodigoPri);
            this.Controls.Add(this.label4);
            this.Name = "FrmAcMarcas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de Tabla Marcas de Automotores";
            this.Load += new System.EventHandler(this.FrmAcMarcas_Load);
            this.gbMarcas.ResumeLayout(false);
            this.gbMarcas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ActMarcas)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbMarcaPri;
        private System.Windows.Forms.GroupBox gbMarcas;
        private System.Windows.Forms.TextBox tbCodigo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbMarca;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelMarcas;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.Button btAgregarMarcas;
        private System.Windows.Forms.Button BtnCancelar;
        private System.Windows.Forms.Button btVerMarcas;
        private System.Windows.Forms.DataGridView DG_ActMarcas;
        private System.Windows.Forms.ComboBox cbCodigoPri;
        private System.Windows.Forms.TextBox tbCodigoPri;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbGrupo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbModelo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbIndDev;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn cod;
        private System.Windows.Forms.DataGridViewTextBoxColumn marca;
        private System.Windows.Forms.DataGridViewTextBoxColumn modelo;
        private System.Windows.Forms.DataGridViewTextBoxColumn grupo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ind_deval;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Ma;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Ma;
        private System.Windows.Forms.DataGridViewTextBoxColumn idmarca;
        private System.Windows.Forms.TextBox tbModeloPri;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
