namespace WFInventario
{
    partial class FrmTraInmuebles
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
            this.label10 = new System.Windows.Forms.Label();
            this.lbDirOrigen = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lBfin = new System.Windows.Forms.Label();
            this.lBInicio = new System.Windows.Forms.Label();
            this.GbMuebles = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbGrabados = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lbOriginal = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.lbErrores = new System.Windows.Forms.Label();
            this.btCargaInmu = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.lbInmuebles = new System.Windows.Forms.Label();
            this.btSalir = new System.Windows.Forms.Button();
            this.pgsBarra = new System.Windows.Forms.ProgressBar();
            this.GbMuebles.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.InfoText;
            this.label10.Location = new System.Drawing.Point(12, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(106, 13);
            this.label10.TabIndex = 69;
            this.label10.Text = "Origen de los Datos: ";
            // 
            // lbDirOrigen
            // 
            this.lbDirOrigen.AutoSize = true;
            this.lbDirOrigen.Location = new System.Drawing.Point(12, 27);
            this.lbDirOrigen.Name = "lbDirOrigen";
            this.lbDirOrigen.Size = new System.Drawing.Size(19, 13);
            this.lbDirOrigen.TabIndex = 70;
            this.lbDirOrigen.Text = "....";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(266, 308);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 13);
            this.label9.TabIndex = 74;
            this.label9.Text = "Fin:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(64, 308);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 73;
            this.label4.Text = "Inicio:";
            // 
            // lBfin
            // 
            this.lBfin.AutoSize = true;
            this.lBfin.Location = new System.Drawing.Point(296, 308);
            this.lBfin.Name = "lBfin";
            this.lBfin.Size = new System.Drawing.Size(13, 13);
            this.lBfin.TabIndex = 72;
            this.lBfin.Text = "_";
            // 
            // lBInicio
            // 
            this.lBInicio.AutoSize = true;
            this.lBInicio.Location = new System.Drawing.Point(105, 308);
            this.lBInicio.Name = "lBInicio";
            this.lBInicio.Size = new System.Drawing.Size(13, 13);
            this.lBInicio.TabIndex = 71;
            this.lBInicio.Text = "_";
            // 
            // GbMuebles
            // 
            this.GbMuebles.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.GbMuebles.Controls.Add(this.groupBox3);
            this.GbMuebles.Location = new System.Drawing.Point(92, 70);
            this.GbMuebles.Name = "GbMuebles";
            this.GbMuebles.Size = new System.Drawing.Size(282, 219);
            this.GbMuebles.TabIndex = 75;
            this.GbMuebles.TabStop = false;
            this.GbMuebles.Text = "movim.dbf";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.lbGrabados);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.lbOriginal);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.lbErrores);
            this.groupBox3.Controls.Add(this.btCargaInmu);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.lbInmuebles);
            this.groupBox3.Location = new System.Drawing.Point(15, 28);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(249, 173);
            this.groupBox3.TabIndex = 59;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "DATOS CARGADOS";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "Registros Grabados:";
            // 
            // lbGrabados
            // 
            this.lbGrabados.AutoSize = true;
            this.lbGrabados.Location = new System.Drawing.Point(129, 91);
            this.lbGrabados.Name = "lbGrabados";
            this.lbGrabados.Size = new System.Drawing.Size(13, 13);
            this.lbGrabados.TabIndex = 64;
            this.lbGrabados.Text = "0";
            this.lbGrabados.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(7, 45);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(103, 13);
            this.label39.TabIndex = 61;
            this.label39.Text = "Registros Originales:";
            // 
            // lbOriginal
            // 
            this.lbOriginal.AutoSize = true;
            this.lbOriginal.Location = new System.Drawing.Point(129, 45);
            this.lbOriginal.Name = "lbOriginal";
            this.lbOriginal.Size = new System.Drawing.Size(13, 13);
            this.lbOriginal.TabIndex = 62;
            this.lbOriginal.Text = "0";
            this.lbOriginal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(7, 68);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(99, 13);
            this.label41.TabIndex = 59;
            this.label41.Text = "Registros Erroneos:";
            // 
            // lbErrores
            // 
            this.lbErrores.AutoSize = true;
            this.lbErrores.Location = new System.Drawing.Point(129, 68);
            this.lbErrores.Name = "lbErrores";
            this.lbErrores.Size = new System.Drawing.Size(13, 13);
            this.lbErrores.TabIndex = 60;
            this.lbErrores.Text = "0";
            this.lbErrores.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btCargaInmu
            // 
            this.btCargaInmu.Location = new System.Drawing.Point(123, 139);
            this.btCargaInmu.Name = "btCargaInmu";
            this.btCargaInmu.Size = new System.Drawing.Size(112, 23);
            this.btCargaInmu.TabIndex = 0;
            this.btCargaInmu.Text = "CAR&GAR Inmuebles";
            this.btCargaInmu.UseVisualStyleBackColor = true;
            this.btCargaInmu.Click += new System.EventHandler(this.btCargaMue_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(7, 23);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(105, 13);
            this.label43.TabIndex = 52;
            this.label43.Text = "Registros Existentes:";
            // 
            // lbInmuebles
            // 
            this.lbInmuebles.AutoSize = true;
            this.lbInmuebles.Location = new System.Drawing.Point(129, 23);
            this.lbInmuebles.Name = "lbInmuebles";
            this.lbInmuebles.Size = new System.Drawing.Size(13, 13);
            this.lbInmuebles.TabIndex = 53;
            this.lbInmuebles.Text = "0";
            this.lbInmuebles.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btSalir
            // 
            this.btSalir.Location = new System.Drawing.Point(397, 368);
            this.btSalir.Name = "btSalir";
            this.btSalir.Size = new System.Drawing.Size(75, 23);
            this.btSalir.TabIndex = 76;
            this.btSalir.Text = "&Salir";
            this.btSalir.UseVisualStyleBackColor = true;
            this.btSalir.Click += new System.EventHandler(this.btSalir_Click);
            // 
            // pgsBarra
            // 
            this.pgsBarra.Location = new System.Drawing.Point(15, 333);
            this.pgsBarra.Name = "pgsBarra";
            this.pgsBarra.Size = new System.Drawing.Size(452, 23);
            this.pgsBarra.TabIndex = 82;
            this.pgsBarra.Visible = false;
            // 
            // FrmTraInmuebles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 403);
            this.ControlBox = false;
            this.Controls.Add(this.pgsBarra);
            this.Controls.Add(this.btSalir);
            this.Controls.Add(this.GbMuebles);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lBfin);
            this.Controls.Add(this.lBInicio);
            this.Controls.Add(this.lbDirOrigen);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmTraInmuebles";
            this.Text = "INMUEBLES          Migración por única vez de un DBF.";
            this.Load += new System.EventHandler(this.FrmTraInmuebles_Load);
            this.GbMuebles.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbDirOrigen;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lBfin;
        private System.Windows.Forms.Label lBInicio;
        private System.Windows.Forms.GroupBox GbMuebles;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbGrabados;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lbOriginal;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lbErrores;
        private System.Windows.Forms.Button btCargaInmu;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lbInmuebles;
        private System.Windows.Forms.Button btSalir;
        private System.Windows.Forms.ProgressBar pgsBarra;
    }
}
