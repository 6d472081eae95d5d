namespace WFInventario
{
    partial class FrmAcNatJur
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
            this.btAgregar_NJ = new System.Windows.Forms.Button();
            this.btListado = new System.Windows.Forms.Button();
            this.CmdCancelar = new System.Windows.Forms.Button();
            this.DG_NatJur = new System.Windows.Forms.DataGridView();
            this.NAT_JURI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DESCRIPCION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Edit_alta = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Alta = new System.Windows.Forms.DataGridViewImageColumn();
            this.gbDatos = new System.Windows.Forms.GroupBox();
            this.tbNro = new System.Windows.Forms.TextBox();
            this.tbDetalle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelDat = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.DG_NatJur)).BeginInit();
            this.gbDatos.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btAgregar_NJ
            // 
            this.btAgregar_NJ.Location = new System.Drawing.Point(714, 402);
            this.btAgregar_NJ.Name = "btAgregar_NJ";
            this.btAgregar_NJ.Size = new System.Drawing.Size(75, 23);
            this.btAgregar_NJ.TabIndex = 92;
            this.btAgregar_NJ.Text = "Agregar";
            this.btAgregar_NJ.UseVisualStyleBackColor = true;
            this.btAgregar_NJ.Click += new System.EventHandler(this.btAgregar_NJ_Click);
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 91;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // CmdCancelar
            // 
            this.CmdCancelar.Location = new System.Drawing.Point(795, 402);
            this.CmdCancelar.Name = "CmdCancelar";
            this.CmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.CmdCancelar.TabIndex = 90;
            this.CmdCancelar.Text = "Cancelar";
            this.CmdCancelar.UseVisualStyleBackColor = true;
            this.CmdCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // DG_NatJur
            // 
            this.DG_NatJur.AllowUserToAddRows = false;
            this.DG_NatJur.AllowUserToDeleteRows = false;
            this.DG_NatJur.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_NatJur.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NAT_JURI,
            this.DESCRIPCION,
            this.Edit_alta,
            this.Eliminar_Alta});
            this.DG_NatJur.Location = new System.Drawing.Point(6, 12);
            this.DG_NatJur.Name = "DG_NatJur";
            this.DG_NatJur.ReadOnly = true;
            this.DG_NatJur.RowHeadersVisible = false;
            this.DG_NatJur.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DG_NatJur.Size = new System.Drawing.Size(880, 375);
            this.DG_NatJur.TabIndex = 95;
            this.DG_NatJur.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_NatJur_CellContentClick);
            // 
            // NAT_JURI
            // 
            this.NAT_JURI.DataPropertyName = "NAT_JURI";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.NAT_JURI.DefaultCellStyle = dataGridViewCellStyle1;
            this.NAT_JURI.HeaderText = "Nro.";
            this.NAT_JURI.Name = "NAT_JURI";
            this.NAT_JURI.ReadOnly = true;
            this.NAT_JURI.Width = 50;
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
            this.Eliminar_Alta.Image = global::WFInventario.Properties.Resources.@remove;
            this.Eliminar_Alta.Name = "Eliminar_Alta";
            this.Eliminar_Alta.ReadOnly = true;
            this.Eliminar_Alta.Width = 60;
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
            this.gbDatos.Size = new System.Drawing.Size(841, 127);
            this.gbDatos.TabIndex = 96;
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
            this.label33.Location = new System.Drawing.Point(12, 22);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(117, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Nº Naturaleza Jurídica:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(347, 396);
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
            // FrmAcNatJur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 437);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbDatos);
            this.Controls.Add(this.DG_NatJur);
            this.Controls.Add(this.btAgregar_NJ);
            this.Controls.Add(this.CmdCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAcNatJur";
            this.Text = "Naturaleza Jurídica de Inmuebles";
            this.Load += new System.EventHandler(this.FrmAcNatJur_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_NatJur)).EndInit();
            this.gbDatos.ResumeLayout(false);
            this.gbDatos.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btAgregar_NJ;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.Button CmdCancelar;
        private System.Windows.Forms.DataGridView DG_NatJur;
        private System.Windows.Forms.DataGridViewTextBoxColumn NAT_JURI;
        private System.Windows.Forms.DataGridViewTextBoxColumn DESCRIPCION;
        private System.Windows.Forms.DataGridViewImageColumn Edit_alta;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Alta;
        private System.Windows.Forms.GroupBox gbDatos;
        private System.Windows.Forms.TextBox tbNro;
        private System.Windows.Forms.TextBox tbDetalle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelDat;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
