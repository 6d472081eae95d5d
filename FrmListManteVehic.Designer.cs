namespace WFInventario
{
    partial class FrmListManteVehic
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btListarMue = new System.Windows.Forms.Button();
            this.CmdCancelar = new System.Windows.Forms.Button();
            this.gbGrl = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbDep1 = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbRep1 = new System.Windows.Forms.TextBox();
            this.tbOrg1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.gB_Seleccionar = new System.Windows.Forms.GroupBox();
            this.rBModificados = new System.Windows.Forms.RadioButton();
            this.rBEliminados = new System.Windows.Forms.RadioButton();
            this.rBNuevos = new System.Windows.Forms.RadioButton();
            this.gbGrl.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gB_Seleccionar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btListarMue
            // 
            this.btListarMue.Location = new System.Drawing.Point(516, 182);
            this.btListarMue.Name = "btListarMue";
            this.btListarMue.Size = new System.Drawing.Size(75, 23);
            this.btListarMue.TabIndex = 1;
            this.btListarMue.Text = "&Listar";
            this.btListarMue.UseVisualStyleBackColor = true;
            this.btListarMue.Click += new System.EventHandler(this.btListarMue_Click);
            // 
            // CmdCancelar
            // 
            this.CmdCancelar.Location = new System.Drawing.Point(592, 182);
            this.CmdCancelar.Name = "CmdCancelar";
            this.CmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.CmdCancelar.TabIndex = 4;
            this.CmdCancelar.Text = "&Cancelar";
            this.CmdCancelar.UseVisualStyleBackColor = true;
            this.CmdCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // gbGrl
            // 
            this.gbGrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbGrl.Controls.Add(this.groupBox1);
            this.gbGrl.Controls.Add(this.label24);
            this.gbGrl.Controls.Add(this.label13);
            this.gbGrl.Location = new System.Drawing.Point(12, 12);
            this.gbGrl.Name = "gbGrl";
            this.gbGrl.Size = new System.Drawing.Size(657, 114);
            this.gbGrl.TabIndex = 0;
            this.gbGrl.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Silver;
            this.groupBox1.Controls.Add(this.tbDep1);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbRep1);
            this.groupBox1.Controls.Add(this.tbOrg1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(15, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(620, 54);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // tbDep1
            // 
            this.tbDep1.Location = new System.Drawing.Point(338, 21);
            this.tbDep1.MaxLength = 2;
            this.tbDep1.Name = "tbDep1";
            this.tbDep1.Size = new System.Drawing.Size(21, 20);
            this.tbDep1.TabIndex = 1;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(261, 24);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(74, 13);
            this.label33.TabIndex = 3;
            this.label33.Text = "Dependencia:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(165, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(63, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "Organismo :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(387, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 54;
            this.label1.Text = "Repartición :";
            // 
            // tbRep1
            // 
            this.tbRep1.Location = new System.Drawing.Point(458, 21);
            this.tbRep1.MaxLength = 4;
            this.tbRep1.Name = "tbRep1";
            this.tbRep1.Size = new System.Drawing.Size(41, 20);
            this.tbRep1.TabIndex = 2;
            // 
            // tbOrg1
            // 
            this.tbOrg1.Location = new System.Drawing.Point(233, 21);
            this.tbOrg1.MaxLength = 2;
            this.tbOrg1.Name = "tbOrg1";
            this.tbOrg1.Size = new System.Drawing.Size(21, 20);
            this.tbOrg1.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(70, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 13);
            this.label8.TabIndex = 117;
            this.label8.Text = "(POSEEDOR)";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(244, 11);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(158, 20);
            this.label24.TabIndex = 140;
            this.label24.Text = "Criterio de Búsqueda";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(142, 371);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 13);
            this.label13.TabIndex = 111;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(27, 182);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(375, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "&Cargar Envio Autos a comparar con registros existentes de la base";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // gB_Seleccionar
            // 
            this.gB_Seleccionar.BackColor = System.Drawing.Color.Silver;
            this.gB_Seleccionar.Controls.Add(this.rBModificados);
            this.gB_Seleccionar.Controls.Add(this.rBEliminados);
            this.gB_Seleccionar.Controls.Add(this.rBNuevos);
            this.gB_Seleccionar.Location = new System.Drawing.Point(150, 134);
            this.gB_Seleccionar.Name = "gB_Seleccionar";
            this.gB_Seleccionar.Size = new System.Drawing.Size(378, 35);
            this.gB_Seleccionar.TabIndex = 117;
            this.gB_Seleccionar.TabStop = false;
            this.gB_Seleccionar.Text = "Seleccionar";
            // 
            // rBModificados
            // 
            this.rBModificados.AutoSize = true;
            this.rBModificados.Location = new System.Drawing.Point(169, 13);
            this.rBModificados.Name = "rBModificados";
            this.rBModificados.Size = new System.Drawing.Size(82, 17);
            this.rBModificados.TabIndex = 3;
            this.rBModificados.Text = "Modificados";
            this.rBModificados.UseVisualStyleBackColor = true;
            // 
            // rBEliminados
            // 
            this.rBEliminados.AutoSize = true;
            this.rBEliminados.Location = new System.Drawing.Point(273, 13);
            this.rBEliminados.Name = "rBEliminados";
            this.rBEliminados.Size = new System.Drawing.Size(75, 17);
            this.rBEliminados.TabIndex = 2;
            this.rBEliminados.Text = "Eliminados";
            this.rBEliminados.UseVisualStyleBackColor = true;
            // 
            // rBNuevos
            // 
            this.rBNuevos.AutoSize = true;
            this.rBNuevos.Checked = true;
            this.rBNuevos.Location = new System.Drawing.Point(82, 13);
            this.rBNuevos.Name = "rBNuevos";
            this.rBNuevos.Size = new System.Drawing.Size(62, 17);
            this.rBNuevos.TabIndex = 1;
            this.rBNuevos.TabStop = true;
            this.rBNuevos.Text = "Nuevos";
            this.rBNuevos.UseVisualStyleBackColor = true;
            // 
            // FrmListManteVehic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 208);
            this.Controls.Add(this.gB_Seleccionar);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btListarMue);
            this.Controls.Add(this.CmdCancelar);
            this.Controls.Add(this.gbGrl);
            this.Name = "FrmListManteVehic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MANTENIMIENTO _ Control de Cambios en Vehículos";
            this.Shown += new System.EventHandler(this.FrmListMoviVehic_Shown);
            this.gbGrl.ResumeLayout(false);
            this.gbGrl.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gB_Seleccionar.ResumeLayout(false);
            this.gB_Seleccionar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btListarMue;
        private System.Windows.Forms.Button CmdCancelar;
        private System.Windows.Forms.GroupBox gbGrl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbOrg1;
        private System.Windows.Forms.TextBox tbDep1;
        private System.Windows.Forms.TextBox tbRep1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox gB_Seleccionar;
        private System.Windows.Forms.RadioButton rBModificados;
        private System.Windows.Forms.RadioButton rBEliminados;
        private System.Windows.Forms.RadioButton rBNuevos;
    }
}
