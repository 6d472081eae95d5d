namespace WFInventario
{
    partial class FrmConUsos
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
            this.btVerUsos = new System.Windows.Forms.Button();
            this.cbCodigoPri = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.CmdCancelar = new System.Windows.Forms.Button();
            this.cbUsos = new System.Windows.Forms.ComboBox();
            this.btAceptar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btVerUsos
            // 
            this.btVerUsos.Location = new System.Drawing.Point(373, -68);
            this.btVerUsos.Name = "btVerUsos";
            this.btVerUsos.Size = new System.Drawing.Size(75, 23);
            this.btVerUsos.TabIndex = 85;
            this.btVerUsos.Text = "Buscar";
            this.btVerUsos.UseVisualStyleBackColor = true;
            // 
            // cbCodigoPri
            // 
            this.cbCodigoPri.FormattingEnabled = true;
            this.cbCodigoPri.Location = new System.Drawing.Point(22, -92);
            this.cbCodigoPri.Name = "cbCodigoPri";
            this.cbCodigoPri.Size = new System.Drawing.Size(347, 21);
            this.cbCodigoPri.TabIndex = 84;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(311, -190);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 88;
            this.button2.Text = "Buscar";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(-22, -210);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(347, 21);
            this.comboBox1.TabIndex = 87;
            // 
            // CmdCancelar
            // 
            this.CmdCancelar.Location = new System.Drawing.Point(444, 54);
            this.CmdCancelar.Name = "CmdCancelar";
            this.CmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.CmdCancelar.TabIndex = 91;
            this.CmdCancelar.Text = "Cancelar";
            this.CmdCancelar.UseVisualStyleBackColor = true;
            this.CmdCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // cbUsos
            // 
            this.cbUsos.FormattingEnabled = true;
            this.cbUsos.Location = new System.Drawing.Point(51, 25);
            this.cbUsos.Name = "cbUsos";
            this.cbUsos.Size = new System.Drawing.Size(347, 21);
            this.cbUsos.TabIndex = 89;
            this.cbUsos.SelectedIndexChanged += new System.EventHandler(this.cbUsos_SelectedIndexChanged);
            // 
            // btAceptar
            // 
            this.btAceptar.Location = new System.Drawing.Point(444, 25);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(75, 23);
            this.btAceptar.TabIndex = 92;
            this.btAceptar.Text = "Aceptar";
            this.btAceptar.UseVisualStyleBackColor = true;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // FrmConUsos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 83);
            this.Controls.Add(this.btAceptar);
            this.Controls.Add(this.CmdCancelar);
            this.Controls.Add(this.cbUsos);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.btVerUsos);
            this.Controls.Add(this.cbCodigoPri);
            this.Name = "FrmConUsos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Usos";
            this.Load += new System.EventHandler(this.FrmConUsos_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btVerUsos;
        private System.Windows.Forms.ComboBox cbCodigoPri;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button CmdCancelar;
        private System.Windows.Forms.ComboBox cbUsos;
        private System.Windows.Forms.Button btAceptar;
    }
}
