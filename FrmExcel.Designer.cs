namespace WFInventario
{
    partial class FrmExcel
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
            this.btLeerExcel = new System.Windows.Forms.Button();
            this.btGeneraExcel = new System.Windows.Forms.Button();
            this.btSalir = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.dGDatos = new System.Windows.Forms.DataGridView();
            this.btGeneraDBF = new System.Windows.Forms.Button();
            this.lbRegistros = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dGDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btLeerExcel
            // 
            this.btLeerExcel.Location = new System.Drawing.Point(12, 12);
            this.btLeerExcel.Name = "btLeerExcel";
            this.btLeerExcel.Size = new System.Drawing.Size(391, 23);
            this.btLeerExcel.TabIndex = 0;
            this.btLeerExcel.Text = "Leer Archivo Excel";
            this.btLeerExcel.UseVisualStyleBackColor = true;
            this.btLeerExcel.Click += new System.EventHandler(this.LeerExcel_Click);
            // 
            // btGeneraExcel
            // 
            this.btGeneraExcel.Location = new System.Drawing.Point(12, 284);
            this.btGeneraExcel.Name = "btGeneraExcel";
            this.btGeneraExcel.Size = new System.Drawing.Size(292, 23);
            this.btGeneraExcel.TabIndex = 2;
            this.btGeneraExcel.Text = "Genera Planilla Excel";
            this.btGeneraExcel.UseVisualStyleBackColor = true;
            this.btGeneraExcel.Click += new System.EventHandler(this.btGeneraExcel_Click);
            // 
            // btSalir
            // 
            this.btSalir.Location = new System.Drawing.Point(782, 14);
            this.btSalir.Name = "btSalir";
            this.btSalir.Size = new System.Drawing.Size(75, 23);
            this.btSalir.TabIndex = 3;
            this.btSalir.Text = "Salir";
            this.btSalir.UseVisualStyleBackColor = true;
            this.btSalir.Click += new System.EventHandler(this.btSalir_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(121, 313);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(127, 65);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "Columna1   Columna2\r\n         11         Dato12\r\n         21         Dato22  \r\n         31         Dato32\r\n   ";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // dGDatos
            // 
            this.dGDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGDatos.Location = new System.Drawing.Point(12, 43);
            this.dGDatos.Name = "dGDatos";
            this.dGDatos.Size = new System.Drawing.Size(845, 218);
            this.dGDatos.TabIndex = 5;
            // 
            // btGeneraDBF
            // 
            this.btGeneraDBF.Location = new System.Drawing.Point(414, 284);
            this.btGeneraDBF.Name = "btGeneraDBF";
            this.btGeneraDBF.Size = new System.Drawing.Size(333, 23);
            this.btGeneraDBF.TabIndex = 6;
            this.btGeneraDBF.Text = "Leer Excel - Genera DBF";
            this.btGeneraDBF.UseVisualStyleBackColor = true;
            this.btGeneraDBF.Click += new System.EventHandler(this.btGeneraDBF_Click);
            // 
            // lbRegistros
            // 
            this.lbRegistros.AutoSize = true;
            this.lbRegistros.Location = new System.Drawing.Point(469, 314);
            this.lbRegistros.Name = "lbRegistros";
            this.lbRegistros.Size = new System.Drawing.Size(57, 13);
            this.lbRegistros.TabIndex = 7;
            this.lbRegistros.Text = "Registros :";
            // 
            // FrmExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 445);
            this.Controls.Add(this.lbRegistros);
            this.Controls.Add(this.btGeneraDBF);
            this.Controls.Add(this.dGDatos);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btSalir);
            this.Controls.Add(this.btGeneraExcel);
            this.Controls.Add(this.btLeerExcel);
            this.Name = "FrmExcel";
            this.Text = "MANEJO DE EXCEL";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGDatos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btLeerExcel;
        private System.Windows.Forms.Button btGeneraExcel;
        private System.Windows.Forms.Button btSalir;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DataGridView dGDatos;
        private System.Windows.Forms.Button btGeneraDBF;
        private System.Windows.Forms.Label lbRegistros;
    }
}
