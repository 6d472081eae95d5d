namespace WFInventario
{
    partial class FrmBarra
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pgsBarra = new System.Windows.Forms.ProgressBar();
            this.lblMensaBarra = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pgsBarra
            // 
            this.pgsBarra.Location = new System.Drawing.Point(12, 48);
            this.pgsBarra.Name = "pgsBarra";
            this.pgsBarra.Size = new System.Drawing.Size(560, 23);
            this.pgsBarra.TabIndex = 0;
            // 
            // lblMensaBarra
            // 
            this.lblMensaBarra.AutoSize = true;
            this.lblMensaBarra.Location = new System.Drawing.Point(236, 21);
            this.lblMensaBarra.Name = "lblMensaBarra";
            this.lblMensaBarra.Size = new System.Drawing.Size(107, 13);
            this.lblMensaBarra.TabIndex = 1;
            this.lblMensaBarra.Text = "Procesando Datos ...";
            // 
            // FrmBarra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 87);
            this.Controls.Add(this.lblMensaBarra);
            this.Controls.Add(this.pgsBarra);
            this.Name = "FrmBarra";
            this.Text = "PROCESANDO, espere un poco por favor ...";
            this.Load += new System.EventHandler(this.FrmBarra_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar pgsBarra;
        private System.Windows.Forms.Label lblMensaBarra;


    }
}
