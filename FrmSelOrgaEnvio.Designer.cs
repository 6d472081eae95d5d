namespace WFInventario
{
    partial class FrmSelOrgaEnvio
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
            this.components = new System.ComponentModel.Container();
            this.btCancela = new System.Windows.Forms.Button();
            this.btTodos = new System.Windows.Forms.Button();
            this.btSele = new System.Windows.Forms.Button();
            this.cbOrga = new System.Windows.Forms.ComboBox();
            this.tbOrga = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pgsBarra = new System.Windows.Forms.ProgressBar();
            this.gbQue = new System.Windows.Forms.GroupBox();
            this.rbTodos = new System.Windows.Forms.RadioButton();
            this.rbBuenos = new System.Windows.Forms.RadioButton();
            this.rbError = new System.Windows.Forms.RadioButton();
            this.lBfin = new System.Windows.Forms.Label();
            this.lBInicio = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbQue.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancela
            // 
            this.btCancela.Location = new System.Drawing.Point(449, 127);
            this.btCancela.Name = "btCancela";
            this.btCancela.Size = new System.Drawing.Size(75, 23);
            this.btCancela.TabIndex = 44;
            this.btCancela.Text = "Cancelar";
            this.toolTip1.SetToolTip(this.btCancela, "Sale del proceso");
            this.btCancela.UseVisualStyleBackColor = true;
            this.btCancela.Click += new System.EventHandler(this.btCancela_Click);
            // 
            // btTodos
            // 
            this.btTodos.Location = new System.Drawing.Point(124, 127);
            this.btTodos.Name = "btTodos";
            this.btTodos.Size = new System.Drawing.Size(148, 23);
            this.btTodos.TabIndex = 45;
            this.btTodos.Text = "Enviar todos los organismos";
            this.toolTip1.SetToolTip(this.btTodos, "Se envían TODOS los registros de la base en un solo archivo");
            this.btTodos.UseVisualStyleBackColor = true;
            this.btTodos.Click += new System.EventHandler(this.btTodos_Click);
            // 
            // btSele
            // 
            this.btSele.Location = new System.Drawing.Point(278, 127);
            this.btSele.Name = "btSele";
            this.btSele.Size = new System.Drawing.Size(165, 23);
            this.btSele.TabIndex = 46;
            this.btSele.Text = "Enviar organismo seleccionado";
            this.toolTip1.SetToolTip(this.btSele, "Se envían los registros del Organismo Poseedor seleccionado");
            this.btSele.UseVisualStyleBackColor = true;
            this.btSele.Visible = false;
            this.btSele.Click += new System.EventHandler(this.btSele_Click);
            // 
            // cbOrga
            // 
            this.cbOrga.FormattingEnabled = true;
            this.cbOrga.Location = new System.Drawing.Point(141, 23);
            this.cbOrga.Name = "cbOrga";
            this.cbOrga.Size = new System.Drawing.Size(367, 21);
            this.cbOrga.TabIndex = 48;
            this.toolTip1.SetToolTip(this.cbOrga, "Descripción del código del Organo Poseedor a ser enviado");
            this.cbOrga.SelectedIndexChanged += new System.EventHandler(this.cbOrga_SelectedIndexChanged);
            // 
            // tbOrga
            // 
            this.tbOrga.Location = new System.Drawing.Point(90, 23);
            this.tbOrga.Name = "tbOrga";
            this.tbOrga.Size = new System.Drawing.Size(45, 20);
            this.tbOrga.TabIndex = 47;
            this.toolTip1.SetToolTip(this.tbOrga, "Código del Organo Poseedor a ser enviado, si se deja en blanco TODOS");
            this.tbOrga.TextChanged += new System.EventHandler(this.tbOrga_TextChanged);
            this.tbOrga.Leave += new System.EventHandler(this.tbOrga_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 49;
            this.label4.Text = "Organismo:";
            // 
            // pgsBarra
            // 
            this.pgsBarra.Location = new System.Drawing.Point(27, 90);
            this.pgsBarra.Name = "pgsBarra";
            this.pgsBarra.Size = new System.Drawing.Size(481, 23);
            this.pgsBarra.Step = 1;
            this.pgsBarra.TabIndex = 82;
            this.pgsBarra.Visible = false;
            // 
            // gbQue
            // 
            this.gbQue.Controls.Add(this.rbTodos);
            this.gbQue.Controls.Add(this.rbBuenos);
            this.gbQue.Controls.Add(this.rbError);
            this.gbQue.Location = new System.Drawing.Point(280, 47);
            this.gbQue.Name = "gbQue";
            this.gbQue.Size = new System.Drawing.Size(228, 41);
            this.gbQue.TabIndex = 127;
            this.gbQue.TabStop = false;
            this.gbQue.Text = "¿Que condición de registros envía?";
            this.gbQue.Visible = false;
            // 
            // rbTodos
            // 
            this.rbTodos.AutoSize = true;
            this.rbTodos.Checked = true;
            this.rbTodos.Location = new System.Drawing.Point(26, 19);
            this.rbTodos.Name = "rbTodos";
            this.rbTodos.Size = new System.Drawing.Size(55, 17);
            this.rbTodos.TabIndex = 46;
            this.rbTodos.TabStop = true;
            this.rbTodos.Text = "Todos";
            this.toolTip1.SetToolTip(this.rbTodos, "Envía todos los registros");
            this.rbTodos.UseVisualStyleBackColor = true;
            // 
            // rbBuenos
            // 
            this.rbBuenos.AutoSize = true;
            this.rbBuenos.Location = new System.Drawing.Point(87, 19);
            this.rbBuenos.Name = "rbBuenos";
            this.rbBuenos.Size = new System.Drawing.Size(61, 17);
            this.rbBuenos.TabIndex = 44;
            this.rbBuenos.Text = "Buenos";
            this.toolTip1.SetToolTip(this.rbBuenos, "Envía solo los registros BUENOS de la base");
            this.rbBuenos.UseVisualStyleBackColor = true;
            // 
            // rbError
            // 
            this.rbError.AutoSize = true;
            this.rbError.Location = new System.Drawing.Point(154, 19);
            this.rbError.Name = "rbError";
            this.rbError.Size = new System.Drawing.Size(67, 17);
            this.rbError.TabIndex = 45;
            this.rbError.Text = "Erroneos";
            this.toolTip1.SetToolTip(this.rbError, "Envía solo los registros ERRONEOS de la base");
            this.rbError.UseVisualStyleBackColor = true;
            // 
            // lBfin
            // 
            this.lBfin.AutoSize = true;
            this.lBfin.Location = new System.Drawing.Point(248, 61);
            this.lBfin.Name = "lBfin";
            this.lBfin.Size = new System.Drawing.Size(27, 13);
            this.lBfin.TabIndex = 129;
            this.lBfin.Text = "Fin: ";
            this.lBfin.Visible = false;
            // 
            // lBInicio
            // 
            this.lBInicio.AutoSize = true;
            this.lBInicio.Location = new System.Drawing.Point(76, 61);
            this.lBInicio.Name = "lBInicio";
            this.lBInicio.Size = new System.Drawing.Size(38, 13);
            this.lBInicio.TabIndex = 128;
            this.lBInicio.Text = "Inicio: ";
            this.lBInicio.Visible = false;
            // 
            // FrmSelOrgaEnvio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 162);
            this.ControlBox = false;
            this.Controls.Add(this.lBfin);
            this.Controls.Add(this.lBInicio);
            this.Controls.Add(this.gbQue);
            this.Controls.Add(this.pgsBarra);
            this.Controls.Add(this.cbOrga);
            this.Controls.Add(this.tbOrga);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btSele);
            this.Controls.Add(this.btTodos);
            this.Controls.Add(this.btCancela);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSelOrgaEnvio";
            this.Text = "Seleccionar Organismo Poseedor para enviar";
            this.Load += new System.EventHandler(this.FrmSelOrgaEnvio_Load);
            this.gbQue.ResumeLayout(false);
            this.gbQue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btCancela;
        private System.Windows.Forms.Button btTodos;
        private System.Windows.Forms.Button btSele;
        private System.Windows.Forms.ComboBox cbOrga;
        private System.Windows.Forms.TextBox tbOrga;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ProgressBar pgsBarra;
        private System.Windows.Forms.GroupBox gbQue;
        private System.Windows.Forms.RadioButton rbTodos;
        private System.Windows.Forms.RadioButton rbBuenos;
        private System.Windows.Forms.RadioButton rbError;
        private System.Windows.Forms.Label lBfin;
        private System.Windows.Forms.Label lBInicio;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
