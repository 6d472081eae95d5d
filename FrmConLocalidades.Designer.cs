namespace WFInventario
{
    partial class FrmConLocalidades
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
            this.cbLocPri = new System.Windows.Forms.ComboBox();
            this.tbLocPri = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbDisPri = new System.Windows.Forms.ComboBox();
            this.cbDptoPri = new System.Windows.Forms.ComboBox();
            this.tbDisPri = new System.Windows.Forms.TextBox();
            this.tbDptoPri = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btAceptar = new System.Windows.Forms.Button();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbLocPri
            // 
            this.cbLocPri.FormattingEnabled = true;
            this.cbLocPri.Location = new System.Drawing.Point(146, 49);
            this.cbLocPri.Name = "cbLocPri";
            this.cbLocPri.Size = new System.Drawing.Size(367, 21);
            this.cbLocPri.TabIndex = 5;
            this.cbLocPri.SelectedIndexChanged += new System.EventHandler(this.cbLocPri_SelectedIndexChanged_1);
            // 
            // tbLocPri
            // 
            this.tbLocPri.Location = new System.Drawing.Point(92, 50);
            this.tbLocPri.Name = "tbLocPri";
            this.tbLocPri.Size = new System.Drawing.Size(45, 20);
            this.tbLocPri.TabIndex = 4;
            this.tbLocPri.Leave += new System.EventHandler(this.tbLocPri_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 47;
            this.label5.Text = "Localidad:";
            // 
            // cbDisPri
            // 
            this.cbDisPri.FormattingEnabled = true;
            this.cbDisPri.Location = new System.Drawing.Point(146, 27);
            this.cbDisPri.Name = "cbDisPri";
            this.cbDisPri.Size = new System.Drawing.Size(367, 21);
            this.cbDisPri.TabIndex = 3;
            this.cbDisPri.SelectedIndexChanged += new System.EventHandler(this.cbDisPri_SelectedIndexChanged_1);
            // 
            // cbDptoPri
            // 
            this.cbDptoPri.FormattingEnabled = true;
            this.cbDptoPri.Location = new System.Drawing.Point(146, 3);
            this.cbDptoPri.Name = "cbDptoPri";
            this.cbDptoPri.Size = new System.Drawing.Size(367, 21);
            this.cbDptoPri.TabIndex = 1;
            this.cbDptoPri.SelectedIndexChanged += new System.EventHandler(this.cbDptoPri_SelectedIndexChanged_1);
            // 
            // tbDisPri
            // 
            this.tbDisPri.Location = new System.Drawing.Point(92, 27);
            this.tbDisPri.Name = "tbDisPri";
            this.tbDisPri.Size = new System.Drawing.Size(45, 20);
            this.tbDisPri.TabIndex = 2;
            this.tbDisPri.Leave += new System.EventHandler(this.tbDisPri_Leave);
            // 
            // tbDptoPri
            // 
            this.tbDptoPri.Location = new System.Drawing.Point(92, 3);
            this.tbDptoPri.Name = "tbDptoPri";
            this.tbDptoPri.Size = new System.Drawing.Size(45, 20);
            this.tbDptoPri.TabIndex = 0;
            this.tbDptoPri.Leave += new System.EventHandler(this.tbDptoPri_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "Distrito :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 45;
            this.label4.Text = "Departamento:";
            // 
            // btAceptar
            // 
            this.btAceptar.Location = new System.Drawing.Point(533, 50);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(75, 23);
            this.btAceptar.TabIndex = 6;
            this.btAceptar.Text = "Aceptar";
            this.btAceptar.UseVisualStyleBackColor = true;
            this.btAceptar.Click += new System.EventHandler(this.btVerUbigeo_Click);
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Location = new System.Drawing.Point(533, 79);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.BtnCancelar.TabIndex = 7;
            this.BtnCancelar.Text = "Cancelar";
            this.BtnCancelar.UseVisualStyleBackColor = true;
            this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // FrmConLocalidades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 108);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.btAceptar);
            this.Controls.Add(this.cbLocPri);
            this.Controls.Add(this.tbLocPri);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbDisPri);
            this.Controls.Add(this.cbDptoPri);
            this.Controls.Add(this.tbDisPri);
            this.Controls.Add(this.tbDptoPri);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Name = "FrmConLocalidades";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Localidades";
            this.Load += new System.EventHandler(this.FormConsuLoca_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbLocPri;
        private System.Windows.Forms.TextBox tbLocPri;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbDisPri;
        private System.Windows.Forms.ComboBox cbDptoPri;
        private System.Windows.Forms.TextBox tbDisPri;
        private System.Windows.Forms.TextBox tbDptoPri;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btAceptar;
        private System.Windows.Forms.Button BtnCancelar;
    }
}
