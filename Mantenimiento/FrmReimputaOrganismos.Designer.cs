namespace WFInventario.Mantenimiento
{
    partial class FrmReimputaOrganismos
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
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
            this.gbDestino = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRepaDes = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbOrgaDes = new System.Windows.Forms.TextBox();
            this.tbDepeDes = new System.Windows.Forms.TextBox();
            this.tbRepaDes = new System.Windows.Forms.TextBox();
            this.cbOrgaDes = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbDepeDes = new System.Windows.Forms.ComboBox();
            this.ggOrigen = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbRepaOri = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbOrgaOri = new System.Windows.Forms.TextBox();
            this.tbDepeOri = new System.Windows.Forms.TextBox();
            this.tbRepaOri = new System.Windows.Forms.TextBox();
            this.cbOrgaOri = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbDepeOri = new System.Windows.Forms.ComboBox();
            this.btAceptar = new System.Windows.Forms.Button();
            this.CmdCancelar = new System.Windows.Forms.Button();
            this.gbQue = new System.Windows.Forms.GroupBox();
            this.rbMuebles = new System.Windows.Forms.RadioButton();
            this.rbInmue = new System.Windows.Forms.RadioButton();
            this.btLimpiar = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.gbDestino.SuspendLayout();
            this.ggOrigen.SuspendLayout();
            this.gbQue.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDestino
            // 
            this.gbDestino.Controls.Add(this.label1);
            this.gbDestino.Controls.Add(this.cbRepaDes);
            this.gbDestino.Controls.Add(this.label3);
            this.gbDestino.Controls.Add(this.tbOrgaDes);
            this.gbDestino.Controls.Add(this.tbDepeDes);
            this.gbDestino.Controls.Add(this.tbRepaDes);
            this.gbDestino.Controls.Add(this.cbOrgaDes);
            this.gbDestino.Controls.Add(this.label6);
            this.gbDestino.Controls.Add(this.cbDepeDes);
            this.gbDestino.Location = new System.Drawing.Point(12, 135);
            this.gbDestino.Name = "gbDestino";
            this.gbDestino.Size = new System.Drawing.Size(536, 113);
            this.gbDestino.TabIndex = 54;
            this.gbDestino.TabStop = false;
            this.gbDestino.Text = "Destino";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "Organismo:";
            // 
            // cbRepaDes
            // 
            this.cbRepaDes.FormattingEnabled = true;
            this.cbRepaDes.Location = new System.Drawing.Point(153, 71);
            this.cbRepaDes.Name = "cbRepaDes";
            this.cbRepaDes.Size = new System.Drawing.Size(367, 21);
            this.cbRepaDes.TabIndex = 43;
            this.cbRepaDes.SelectedIndexChanged += new System.EventHandler(this.cbRepaDes_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Dependencia :";
            // 
            // tbOrgaDes
            // 
            this.tbOrgaDes.Location = new System.Drawing.Point(99, 24);
            this.tbOrgaDes.Name = "tbOrgaDes";
            this.tbOrgaDes.Size = new System.Drawing.Size(45, 20);
            this.tbOrgaDes.TabIndex = 38;
            this.tbOrgaDes.Leave += new System.EventHandler(this.tbOrgaDes_Leave);
            // 
            // tbDepeDes
            // 
            this.tbDepeDes.Location = new System.Drawing.Point(99, 48);
            this.tbDepeDes.Name = "tbDepeDes";
            this.tbDepeDes.Size = new System.Drawing.Size(45, 20);
            this.tbDepeDes.TabIndex = 40;
            this.tbDepeDes.Leave += new System.EventHandler(this.tbDepeDes_Leave);
            // 
            // tbRepaDes
            // 
            this.tbRepaDes.Location = new System.Drawing.Point(99, 71);
            this.tbRepaDes.Name = "tbRepaDes";
            this.tbRepaDes.Size = new System.Drawing.Size(45, 20);
            this.tbRepaDes.TabIndex = 42;
            this.tbRepaDes.Leave += new System.EventHandler(this.tbRepaDes_Leave);
            // 
            // cbOrgaDes
            // 
            this.cbOrgaDes.FormattingEnabled = true;
            this.cbOrgaDes.Location = new System.Drawing.Point(153, 24);
            this.cbOrgaDes.Name = "cbOrgaDes";
            this.cbOrgaDes.Size = new System.Drawing.Size(367, 21);
            this.cbOrgaDes.TabIndex = 39;
            this.cbOrgaDes.SelectedIndexChanged += new System.EventHandler(this.cbOrgaDes_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "Repartición:";
            // 
            // cbDepeDes
            // 
            this.cbDepeDes.FormattingEnabled = true;
            this.cbDepeDes.Location = new System.Drawing.Point(153, 48);
            this.cbDepeDes.Name = "cbDepeDes";
            this.cbDepeDes.Size = new System.Drawing.Size(367, 21);
            this.cbDepeDes.TabIndex = 41;
            this.cbDepeDes.SelectedIndexChanged += new System.EventHandler(this.cbDepeDes_SelectedIndexChanged);
            // 
            // ggOrigen
            // 
            this.ggOrigen.Controls.Add(this.label4);
            this.ggOrigen.Controls.Add(this.cbRepaOri);
            this.ggOrigen.Controls.Add(this.label2);
            this.ggOrigen.Controls.Add(this.tbOrgaOri);
            this.ggOrigen.Controls.Add(this.tbDepeOri);
            this.ggOrigen.Controls.Add(this.tbRepaOri);
            this.ggOrigen.Controls.Add(this.cbOrgaOri);
            this.ggOrigen.Controls.Add(this.label5);
            this.ggOrigen.Controls.Add(this.cbDepeOri);
            this.ggOrigen.Location = new System.Drawing.Point(12, 13);
            this.ggOrigen.Name = "ggOrigen";
            this.ggOrigen.Size = new System.Drawing.Size(536, 113);
            this.ggOrigen.TabIndex = 53;
            this.ggOrigen.TabStop = false;
            this.ggOrigen.Text = "Origen";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 46;
            this.label4.Text = "Organismo:";
            // 
            // cbRepaOri
            // 
            this.cbRepaOri.FormattingEnabled = true;
            this.cbRepaOri.Location = new System.Drawing.Point(153, 71);
            this.cbRepaOri.Name = "cbRepaOri";
            this.cbRepaOri.Size = new System.Drawing.Size(367, 21);
            this.cbRepaOri.TabIndex = 43;
            this.cbRepaOri.SelectedIndexChanged += new System.EventHandler(this.cbRepaOri_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Dependencia :";
            // 
            // tbOrgaOri
            // 
            this.tbOrgaOri.Location = new System.Drawing.Point(99, 24);
            this.tbOrgaOri.Name = "tbOrgaOri";
            this.tbOrgaOri.Size = new System.Drawing.Size(45, 20);
            this.tbOrgaOri.TabIndex = 38;
            this.tbOrgaOri.Leave += new System.EventHandler(this.tbOrgaOri_Leave);
            // 
            // tbDepeOri
            // 
            this.tbDepeOri.Location = new System.Drawing.Point(99, 48);
            this.tbDepeOri.Name = "tbDepeOri";
            this.tbDepeOri.Size = new System.Drawing.Size(45, 20);
            this.tbDepeOri.TabIndex = 40;
            this.tbDepeOri.Leave += new System.EventHandler(this.tbDepeOri_Leave);
            // 
            // tbRepaOri
            // 
            this.tbRepaOri.Location = new System.Drawing.Point(99, 71);
            this.tbRepaOri.Name = "tbRepaOri";
            this.tbRepaOri.Size = new System.Drawing.Size(45, 20);
            this.tbRepaOri.TabIndex = 42;
            this.tbRepaOri.Leave += new System.EventHandler(this.tbRepaOri_Leave);
            // 
            // cbOrgaOri
            // 
            this.cbOrgaOri.FormattingEnabled = true;
            this.cbOrgaOri.Location = new System.Drawing.Point(153, 24);
            this.cbOrgaOri.Name = "cbOrgaOri";
            this.cbOrgaOri.Size = new System.Drawing.Size(367, 21);
            this.cbOrgaOri.TabIndex = 39;
            this.cbOrgaOri.SelectedIndexChanged += new System.EventHandler(this.cbOrgaOri_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 48;
            this.label5.Text = "Repartición:";
            // 
            // cbDepeOri
            // 
            this.cbDepeOri.FormattingEnabled = true;
            this.cbDepeOri.Location = new System.Drawing.Point(153, 48);
            this.cbDepeOri.Name = "cbDepeOri";
            this.cbDepeOri.Size = new System.Drawing.Size(367, 21);
            this.cbDepeOri.TabIndex = 41;
            this.cbDepeOri.SelectedIndexChanged += new System.EventHandler(this.cbDepeOri_SelectedIndexChanged);
            // 
            // btAceptar
            // 
            this.btAceptar.Location = new System.Drawing.Point(329, 339);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(75, 23);
            this.btAceptar.TabIndex = 51;
            this.btAceptar.Text = "Reimputar";
            this.btAceptar.UseVisualStyleBackColor = true;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // CmdCancelar
            // 
            this.CmdCancelar.Location = new System.Drawing.Point(473, 339);
            this.CmdCancelar.Name = "CmdCancelar";
            this.CmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.CmdCancelar.TabIndex = 52;
            this.CmdCancelar.Text = "Cancelar";
            this.CmdCancelar.UseVisualStyleBackColor = true;
            this.CmdCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // gbQue
            // 
            this.gbQue.Controls.Add(this.rbMuebles);
            this.gbQue.Controls.Add(this.rbInmue);
            this.gbQue.Location = new System.Drawing.Point(12, 256);
            this.gbQue.Name = "gbQue";
            this.gbQue.Size = new System.Drawing.Size(162, 66);
            this.gbQue.TabIndex = 128;
            this.gbQue.TabStop = false;
            this.gbQue.Text = "¿En donde reimputa?";
            // 
            // rbMuebles
            // 
            this.rbMuebles.AutoSize = true;
            this.rbMuebles.Checked = true;
            this.rbMuebles.Location = new System.Drawing.Point(26, 19);
            this.rbMuebles.Name = "rbMuebles";
            this.rbMuebles.Size = new System.Drawing.Size(124, 17);
            this.rbMuebles.TabIndex = 46;
            this.rbMuebles.TabStop = true;
            this.rbMuebles.Text = "Muebles y Vehículos";
            this.rbMuebles.UseVisualStyleBackColor = true;
            this.rbMuebles.CheckedChanged += new System.EventHandler(this.rbMuebles_CheckedChanged);
            this.rbMuebles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbMuebles_MouseClick);
            // 
            // rbInmue
            // 
            this.rbInmue.AutoSize = true;
            this.rbInmue.Location = new System.Drawing.Point(26, 42);
            this.rbInmue.Name = "rbInmue";
            this.rbInmue.Size = new System.Drawing.Size(73, 17);
            this.rbInmue.TabIndex = 44;
            this.rbInmue.Text = "Inmuebles";
            this.rbInmue.UseVisualStyleBackColor = true;
            this.rbInmue.CheckedChanged += new System.EventHandler(this.rbInmue_CheckedChanged);
            this.rbInmue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbInmue_MouseClick);
            // 
            // btLimpiar
            // 
            this.btLimpiar.Location = new System.Drawing.Point(185, 339);
            this.btLimpiar.Name = "btLimpiar";
            this.btLimpiar.Size = new System.Drawing.Size(75, 23);
            this.btLimpiar.TabIndex = 129;
            this.btLimpiar.Text = "Limpiar";
            this.btLimpiar.UseVisualStyleBackColor = true;
            this.btLimpiar.Click += new System.EventHandler(this.btLimpiar_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.SystemColors.Window;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label7.Location = new System.Drawing.Point(190, 298);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(353, 17);
            this.label7.TabIndex = 130;
            this.label7.Text = "Antes de Reimputar Realice un Respaldo del Sistema";
            // 
            // FrmReimputaOrganismos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 374);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btLimpiar);
            this.Controls.Add(this.gbQue);
            this.Controls.Add(this.gbDestino);
            this.Controls.Add(this.ggOrigen);
            this.Controls.Add(this.btAceptar);
            this.Controls.Add(this.CmdCancelar);
            this.Name = "FrmReimputaOrganismos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reimputación de Organismos";
            this.Load += new System.EventHandler(this.FrmReimputaOrganismos_Load);
            this.gbDestino.ResumeLayout(false);
            this.gbDestino.PerformLayout();
            this.ggOrigen.ResumeLayout(false);
            this.ggOrigen.PerformLayout();
            this.gbQue.ResumeLayout(false);
            this.gbQue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbDestino;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbRepaDes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbOrgaDes;
        private System.Windows.Forms.TextBox tbDepeDes;
        private System.Windows.Forms.TextBox tbRepaDes;
        private System.Windows.Forms.ComboBox cbOrgaDes;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbDepeDes;
        private System.Windows.Forms.GroupBox ggOrigen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbRepaOri;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbOrgaOri;
        private System.Windows.Forms.TextBox tbDepeOri;
        private System.Windows.Forms.TextBox tbRepaOri;
        private System.Windows.Forms.ComboBox cbOrgaOri;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbDepeOri;
        private System.Windows.Forms.Button btAceptar;
        private System.Windows.Forms.Button CmdCancelar;
        private System.Windows.Forms.GroupBox gbQue;
        private System.Windows.Forms.RadioButton rbMuebles;
        private System.Windows.Forms.RadioButton rbInmue;
        private System.Windows.Forms.Button btLimpiar;
        private System.Windows.Forms.Label label7;
    }
}
