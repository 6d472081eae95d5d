namespace WFInventario
{
    partial class FrmAcSubgrupo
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
            this.DG_Subgrupo = new System.Windows.Forms.DataGridView();
            this.SUB_GRUPO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DESCRIPCION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar = new System.Windows.Forms.DataGridViewImageColumn();
            this.btListado = new System.Windows.Forms.Button();
            this.CmdCancelar = new System.Windows.Forms.Button();
            this.btAgregar_SG = new System.Windows.Forms.Button();
            this.gbDatos = new System.Windows.Forms.GroupBox();
            this.tbNro = new System.Windows.Forms.TextBox();
            this.tbDetalle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelDat = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Subgrupo)).BeginInit();
            this.gbDatos.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DG_Subgrupo
            // 
            this.DG_Subgrupo.AllowUserToAddRows = false;
            this.DG_Subgrupo.AllowUserToDeleteRows = false;
            this.DG_Subgrupo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Subgrupo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SUB_GRUPO,
            this.DESCRIPCION,
            this.Editar,
            this.Eliminar});
            this.DG_Subgrupo.Location = new System.Drawing.Point(7, 10);
            this.DG_Subgrupo.Name = "DG_Subgrupo";
            this.DG_Subgrupo.ReadOnly = true;
            this.DG_Subgrupo.RowHeadersVisible = false;
            this.DG_Subgrupo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_Subgrupo.Size = new System.Drawing.Size(880, 375);
            this.DG_Subgrupo.TabIndex = 102;
            this.DG_Subgrupo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_Subgrupo_CellContentClick);
            // 
            // SUB_GRUPO
            // 
            this.SUB_GRUPO.DataPropertyName = "SUB_GRUPO";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SUB_GRUPO.DefaultCellStyle = dataGridViewCellStyle1;
            this.SUB_GRUPO.HeaderText = "Nro.";
            this.SUB_GRUPO.Name = "SUB_GRUPO";
            this.SUB_GRUPO.ReadOnly = true;
            this.SUB_GRUPO.Width = 50;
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
            // Editar
            // 
            this.Editar.HeaderText = "Editar";
            this.Editar.Image = ((System.Drawing.Image)(WFInventario.Properties.Resources.change));
            this.Editar.Name = "Editar";
            this.Editar.ReadOnly = true;
            this.Editar.Width = 50;
            // 
            // Eliminar
            // 
            this.Eliminar.HeaderText = "Remover";
            this.Eliminar.Image = ((System.Drawing.Image)(WFInventario.Properties.Resources.remove));
            this.Eliminar.Name = "Eliminar";
            this.Eliminar.ReadOnly = true;
            this.Eliminar.Width = 60;
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 107;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // CmdCancelar
            // 
            this.CmdCancelar.Location = new System.Drawing.Point(800, 402);
            this.CmdCancelar.Name = "CmdCancelar";
            this.CmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.CmdCancelar.TabIndex = 106;
            this.CmdCancelar.Text = "Cancelar";
            this.CmdCancelar.UseVisualStyleBackColor = true;
            this.CmdCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // btAgregar_SG
            // 
            this.btAgregar_SG.Location = new System.Drawing.Point(719, 402);
            this.btAgregar_SG.Name = "btAgregar_SG";
            this.btAgregar_SG.Size = new System.Drawing.Size(75, 23);
            this.btAgregar_SG.TabIndex = 108;
            this.btAgregar_SG.Text = "Agregar";
            this.btAgregar_SG.UseVisualStyleBackColor = true;
            this.btAgregar_SG.Click += new System.EventHandler(this.btAgregar_SG_Click);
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
            this.gbDatos.Location = new System.Drawing.Point(27, 155);
            this.gbDatos.Name = "gbDatos";
            this.gbDatos.Size = new System.Drawing.Size(841, 160);
            this.gbDatos.TabIndex = 109;
            this.gbDatos.TabStop = false;
            this.gbDatos.Text = "Modificando datos";
            this.gbDatos.Visible = false;
            // 
            // tbNro
            // 
            this.tbNro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNro.Location = new System.Drawing.Point(135, 19);
            this.tbNro.Name = "tbNro";
            this.tbNro.Size = new System.Drawing.Size(45, 20);
            this.tbNro.TabIndex = 0;
            // 
            // tbDetalle
            // 
            this.tbDetalle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDetalle.Location = new System.Drawing.Point(135, 52);
            this.tbDetalle.MaxLength = 1000;
            this.tbDetalle.Multiline = true;
            this.tbDetalle.Name = "tbDetalle";
            this.tbDetalle.Size = new System.Drawing.Size(687, 68);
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
            this.btActualiza.Location = new System.Drawing.Point(666, 129);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 7;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
            // 
            // btnCancelDat
            // 
            this.btnCancelDat.Location = new System.Drawing.Point(747, 129);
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
            this.label33.Location = new System.Drawing.Point(58, 22);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(71, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Nº Subgrupo:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(353, 396);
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
            // FrmAcSubgrupo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 437);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbDatos);
            this.Controls.Add(this.CmdCancelar);
            this.Controls.Add(this.btAgregar_SG);
            this.Controls.Add(this.DG_Subgrupo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAcSubgrupo";
            this.Text = "Subgrupo de Inmuebles";
            this.Load += new System.EventHandler(this.FrmAcSubgrupo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Subgrupo)).EndInit();
            this.gbDatos.ResumeLayout(false);
            this.gbDatos.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView DG_Subgrupo;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.Button CmdCancelar;
        private System.Windows.Forms.Button btAgregar_SG;
        private System.Windows.Forms.GroupBox gbDatos;
        private System.Windows.Forms.TextBox tbNro;
        private System.Windows.Forms.TextBox tbDetalle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelDat;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DataGridViewTextBoxColumn SUB_GRUPO;
        private System.Windows.Forms.DataGridViewTextBoxColumn DESCRIPCION;
        private System.Windows.Forms.DataGridViewImageColumn Editar;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
