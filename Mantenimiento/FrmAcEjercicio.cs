/*
 * Shows the "Ejercicio" app setting in a read-only box and an editable box, and on Actualizar
 * writes the edited value back to the executable's config file. Reads go through
 * ConfigurationManager.AppSettings while the write goes through the Configuration object opened in
 * the field initializer, and refreshing the section afterwards makes later reads see the saved
 * value.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace WFInventario.Mantenimiento
{
    public class FrmAcEjercicio : Form
    {
        /// <summary>
        /// Opened when the form is constructed, before the constructor body runs; only the update
        /// handler writes through it.
        /// </summary>
        Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        public FrmAcEjercicio()
        {
            InitializeComponent();
            tbEjActual.Text = System.Configuration.ConfigurationManager.AppSettings.Get("Ejercicio");
            tbEjNuevo.Text = System.Configuration.ConfigurationManager.AppSettings.Get("Ejercicio");
        }

        private void btActUsr_Click(object sender, EventArgs e)
        {
            // Removing the key first lets Add create one fresh entry whatever the key held before,
            // including when it did not exist yet.
            config.AppSettings.Settings.Remove("Ejercicio");
            config.AppSettings.Settings.Add("Ejercicio", tbEjNuevo.Text);
            config.AppSettings.Settings["Ejercicio"].Value = tbEjNuevo.Text;
            // Modified mode writes only the changed settings; RefreshSection then drops the cached
            // appSettings so AppSettings.Get returns the new value without restarting.
            config.Save(ConfigurationSaveMode.Modified);
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            this.Close();
        }
       private void btnCancelUsr_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmAcEjercicio_Load(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;
            // Month/day/year with a 12-hour clock, milliseconds and AM/PM; the label it fills is
            // created hidden.
            String fechatxt = dt.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
            lbAhora.Text = fechatxt;
        }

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
            this.gbUsr = new System.Windows.Forms.GroupBox();
            this.lbAhora = new System.Windows.Forms.Label();
            this.tbEjActual = new System.Windows.Forms.TextBox();
            this.lbActual = new System.Windows.Forms.Label();
            this.btActUsr = new System.Windows.Forms.Button();
            this.btnCancelUsr = new System.Windows.Forms.Button();
            this.tbEjNuevo = new System.Windows.Forms.TextBox();
            this.lbNuevo = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.gbUsr.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbUsr
            // 
            this.gbUsr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbUsr.Controls.Add(this.lbAhora);
            this.gbUsr.Controls.Add(this.tbEjActual);
            this.gbUsr.Controls.Add(this.lbActual);
            this.gbUsr.Controls.Add(this.btActUsr);
            this.gbUsr.Controls.Add(this.btnCancelUsr);
            this.gbUsr.Controls.Add(this.tbEjNuevo);
            this.gbUsr.Controls.Add(this.lbNuevo);
            this.gbUsr.Location = new System.Drawing.Point(23, 12);
            this.gbUsr.Name = "gbUsr";
            this.gbUsr.Size = new System.Drawing.Size(266, 150);
            this.gbUsr.TabIndex = 16;
            this.gbUsr.TabStop = false;
            this.gbUsr.Text = "Ejercicio";
            // 
            // lbAhora
            // 
            this.lbAhora.AutoSize = true;
            this.lbAhora.Location = new System.Drawing.Point(30, 17);
            this.lbAhora.Name = "lbAhora";
            this.lbAhora.Size = new System.Drawing.Size(34, 13);
            this.lbAhora.TabIndex = 10;
            this.lbAhora.Text = "ahora";
            this.lbAhora.Visible = false;
            // 
            // tbEjActual
            // 
            this.tbEjActual.Enabled = false;
            this.tbEjActual.Location = new System.Drawing.Point(89, 36);
            this.tbEjActual.Name = "tbEjActual";
            this.tbEjActual.ReadOnly = true;
            this.tbEjActual.Size = new System.Drawing.Size(94, 20);
            this.tbEjActual.TabIndex = 0;
            // 
            // lbActual
            // 
            this.lbActual.AutoSize = true;
            this.lbActual.Location = new System.Drawing.Point(26, 39);
            this.lbActual.Name = "lbActual";
            this.lbActual.Size = new System.Drawing.Size(40, 13);
            this.lbActual.TabIndex = 9;
            this.lbActual.Text = "Actual:";
            // 
            // btActUsr
            // 
            this.btActUsr.Location = new System.Drawing.Point(31, 104);
            this.btActUsr.Name = "btActUsr";
            this.btActUsr.Size = new System.Drawing.Size(75, 23);
            this.btActUsr.TabIndex = 5;
            this.btActUsr.Text = "Actualizar";
            this.btActUsr.UseVisualStyleBackColor = true;
            this.btActUsr.Click += new System.EventHandler(this.btActUsr_Click);
            // 
            // btnCancelUsr
            // 
            this.btnCancelUsr.Location = new System.Drawing.Point(161, 104);
            this.btnCancelUsr.Name = "btnCancelUsr";
            this.btnCancelUsr.Size = new System.Drawing.Size(75, 23);
            this.btnCancelUsr.TabIndex = 4;
            this.btnCancelUsr.Text = "Cancelar";
            this.btnCancelUsr.UseVisualStyleBackColor = true;
            this.btnCancelUsr.Click += new System.EventHandler(this.btnCancelUsr_Click);
            // 
            // tbEjNuevo
            // 
            this.tbEjNuevo.Location = new System.Drawing.Point(89, 63);
            this.tbEjNuevo.MaxLength = 15;
            this.tbEjNuevo.Name = "tbEjNuevo";
            this.tbEjNuevo.Size = new System.Drawing.Size(94, 20);
            this.tbEjNuevo.TabIndex = 1;
            // 
            // lbNuevo
            // 
            this.lbNuevo.AutoSize = true;
            this.lbNuevo.Location = new System.Drawing.Point(26, 66);
            this.lbNuevo.Name = "lbNuevo";
            this.lbNuevo.Size = new System.Drawing.Size(42, 13);
            this.lbNuevo.TabIndex = 0;
            this.lbNuevo.Text = "Nuevo:";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Editar";
            this.dataGridViewImageColumn1.Image = global::WFInventario.Properties.Resources.change;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 55;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remover";
            this.dataGridViewImageColumn2.Image = global::WFInventario.Properties.Resources.remove;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 55;
            // 
            // FrmAcEjercicio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 171);
            this.Controls.Add(this.gbUsr);
            this.Name = "FrmAcEjercicio";
            this.Text = "Actualizacion de Ejercicio";
            this.Load += new System.EventHandler(this.FrmAcEjercicio_Load);
            this.gbUsr.ResumeLayout(false);
            this.gbUsr.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbUsr;
        private System.Windows.Forms.TextBox tbEjActual;
        private System.Windows.Forms.Label lbActual;
        private System.Windows.Forms.Button btActUsr;
        private System.Windows.Forms.Button btnCancelUsr;
        private System.Windows.Forms.TextBox tbEjNuevo;
        private System.Windows.Forms.Label lbNuevo;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.Label lbAhora;
    }
}
