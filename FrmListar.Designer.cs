namespace WFInventario
{
    partial class FrmListar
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
            this.btAceptar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.gbCual = new System.Windows.Forms.GroupBox();
            this.rbErroneos = new System.Windows.Forms.RadioButton();
            this.rbResuMes = new System.Windows.Forms.RadioButton();
            this.rbAnalitico = new System.Windows.Forms.RadioButton();
            this.rbIndice = new System.Windows.Forms.RadioButton();
            this.rbReducido = new System.Windows.Forms.RadioButton();
            this.rbCompleto = new System.Windows.Forms.RadioButton();
            this.tbObserv = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gbQue = new System.Windows.Forms.GroupBox();
            this.rbTodos = new System.Windows.Forms.RadioButton();
            this.rbActivos = new System.Windows.Forms.RadioButton();
            this.rbBajas = new System.Windows.Forms.RadioButton();
            this.lbCartelito = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbImpresora = new System.Windows.Forms.RadioButton();
            this.rbPdf = new System.Windows.Forms.RadioButton();
            this.rbExcel = new System.Windows.Forms.RadioButton();
            this.rbWord = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbCual.SuspendLayout();
            this.gbQue.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btAceptar
            // 
            this.btAceptar.Location = new System.Drawing.Point(214, 12);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(75, 23);
            this.btAceptar.TabIndex = 0;
            this.btAceptar.Text = "Imprimir";
            this.toolTip1.SetToolTip(this.btAceptar, "Genera impresión");
            this.btAceptar.UseVisualStyleBackColor = true;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Location = new System.Drawing.Point(469, 188);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "Cancelar";
            this.toolTip1.SetToolTip(this.btCancelar, "Cancela la operación de imprimir");
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // gbCual
            // 
            this.gbCual.BackColor = System.Drawing.SystemColors.Control;
            this.gbCual.Controls.Add(this.rbErroneos);
            this.gbCual.Controls.Add(this.rbResuMes);
            this.gbCual.Controls.Add(this.rbAnalitico);
            this.gbCual.Controls.Add(this.rbIndice);
            this.gbCual.Controls.Add(this.rbReducido);
            this.gbCual.Controls.Add(this.rbCompleto);
            this.gbCual.Location = new System.Drawing.Point(22, 12);
            this.gbCual.Name = "gbCual";
            this.gbCual.Size = new System.Drawing.Size(457, 41);
            this.gbCual.TabIndex = 123;
            this.gbCual.TabStop = false;
            this.gbCual.Text = "Tipo de listado";
            // 
            // rbErroneos
            // 
            this.rbErroneos.AutoSize = true;
            this.rbErroneos.Location = new System.Drawing.Point(389, 18);
            this.rbErroneos.Name = "rbErroneos";
            this.rbErroneos.Size = new System.Drawing.Size(58, 17);
            this.rbErroneos.TabIndex = 49;
            this.rbErroneos.Text = "Errores";
            this.toolTip1.SetToolTip(this.rbErroneos, "Genera un listado de registros en error");
            this.rbErroneos.UseVisualStyleBackColor = true;
            this.rbErroneos.CheckedChanged += new System.EventHandler(this.rbErroneos_CheckedChanged);
            // 
            // rbResuMes
            // 
            this.rbResuMes.AutoSize = true;
            this.rbResuMes.Location = new System.Drawing.Point(101, 18);
            this.rbResuMes.Name = "rbResuMes";
            this.rbResuMes.Size = new System.Drawing.Size(70, 17);
            this.rbResuMes.TabIndex = 48;
            this.rbResuMes.Text = "Resumen";
            this.toolTip1.SetToolTip(this.rbResuMes, "Genera un listado RESUMEN, anexo III - 3.1. con totales por departamento ");
            this.rbResuMes.UseVisualStyleBackColor = true;
            this.rbResuMes.CheckedChanged += new System.EventHandler(this.rbResuMes_CheckedChanged);
            // 
            // rbAnalitico
            // 
            this.rbAnalitico.AutoSize = true;
            this.rbAnalitico.Checked = true;
            this.rbAnalitico.Location = new System.Drawing.Point(28, 18);
            this.rbAnalitico.Name = "rbAnalitico";
            this.rbAnalitico.Size = new System.Drawing.Size(67, 17);
            this.rbAnalitico.TabIndex = 47;
            this.rbAnalitico.TabStop = true;
            this.rbAnalitico.Text = "Analítico";
            this.toolTip1.SetToolTip(this.rbAnalitico, "Genera el listado ANALITICO, anexo III - 3.2. ");
            this.rbAnalitico.UseVisualStyleBackColor = true;
            // 
            // rbIndice
            // 
            this.rbIndice.AutoSize = true;
            this.rbIndice.Location = new System.Drawing.Point(177, 18);
            this.rbIndice.Name = "rbIndice";
            this.rbIndice.Size = new System.Drawing.Size(54, 17);
            this.rbIndice.TabIndex = 46;
            this.rbIndice.Text = "Indice";
            this.toolTip1.SetToolTip(this.rbIndice, "Genera un listado de tipo INDICE de referencia");
            this.rbIndice.UseVisualStyleBackColor = true;
            this.rbIndice.CheckedChanged += new System.EventHandler(this.rbIndice_CheckedChanged);
            // 
            // rbReducido
            // 
            this.rbReducido.AutoSize = true;
            this.rbReducido.Location = new System.Drawing.Point(237, 18);
            this.rbReducido.Name = "rbReducido";
            this.rbReducido.Size = new System.Drawing.Size(71, 17);
            this.rbReducido.TabIndex = 44;
            this.rbReducido.Text = "Reducido";
            this.toolTip1.SetToolTip(this.rbReducido, "Genera un listado de tipo DETALLE REDUCIDO, con solo algunos campos");
            this.rbReducido.UseVisualStyleBackColor = true;
            this.rbReducido.CheckedChanged += new System.EventHandler(this.rbReducido_CheckedChanged);
            // 
            // rbCompleto
            // 
            this.rbCompleto.AutoSize = true;
            this.rbCompleto.Location = new System.Drawing.Point(314, 18);
            this.rbCompleto.Name = "rbCompleto";
            this.rbCompleto.Size = new System.Drawing.Size(69, 17);
            this.rbCompleto.TabIndex = 45;
            this.rbCompleto.Text = "Completo";
            this.toolTip1.SetToolTip(this.rbCompleto, "Genera un listado de tipo DETALLE COMPLETO, con todos los campos del registro");
            this.rbCompleto.UseVisualStyleBackColor = true;
            this.rbCompleto.CheckedChanged += new System.EventHandler(this.rbCompleto_CheckedChanged);
            // 
            // tbObserv
            // 
            this.tbObserv.Location = new System.Drawing.Point(22, 150);
            this.tbObserv.MaxLength = 80;
            this.tbObserv.Name = "tbObserv";
            this.tbObserv.Size = new System.Drawing.Size(503, 20);
            this.tbObserv.TabIndex = 124;
            this.toolTip1.SetToolTip(this.tbObserv, "Escriba o no un comentario que aparecera al pié del listado");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 134);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(339, 13);
            this.label7.TabIndex = 125;
            this.label7.Text = "Comentario u observación del listado que aparece al pié de cada hoja:";
            // 
            // gbQue
            // 
            this.gbQue.BackColor = System.Drawing.SystemColors.Control;
            this.gbQue.Controls.Add(this.rbTodos);
            this.gbQue.Controls.Add(this.rbActivos);
            this.gbQue.Controls.Add(this.rbBajas);
            this.gbQue.Location = new System.Drawing.Point(22, 59);
            this.gbQue.Name = "gbQue";
            this.gbQue.Size = new System.Drawing.Size(212, 41);
            this.gbQue.TabIndex = 126;
            this.gbQue.TabStop = false;
            this.gbQue.Text = "Estado de registro";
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
            this.toolTip1.SetToolTip(this.rbTodos, "Filtro que trae TODOS los registros pero BUENOS");
            this.rbTodos.UseVisualStyleBackColor = true;
            this.rbTodos.CheckedChanged += new System.EventHandler(this.rbTodos_CheckedChanged);
            // 
            // rbActivos
            // 
            this.rbActivos.AutoSize = true;
            this.rbActivos.Location = new System.Drawing.Point(87, 19);
            this.rbActivos.Name = "rbActivos";
            this.rbActivos.Size = new System.Drawing.Size(60, 17);
            this.rbActivos.TabIndex = 44;
            this.rbActivos.Text = "Activos";
            this.toolTip1.SetToolTip(this.rbActivos, "Filtro que trae los registros ACTIVOS pero de los BUENOS");
            this.rbActivos.UseVisualStyleBackColor = true;
            this.rbActivos.CheckedChanged += new System.EventHandler(this.rbActivos_CheckedChanged);
            // 
            // rbBajas
            // 
            this.rbBajas.AutoSize = true;
            this.rbBajas.Location = new System.Drawing.Point(153, 19);
            this.rbBajas.Name = "rbBajas";
            this.rbBajas.Size = new System.Drawing.Size(51, 17);
            this.rbBajas.TabIndex = 45;
            this.rbBajas.Text = "Bajas";
            this.toolTip1.SetToolTip(this.rbBajas, "Filtro que trae los registros DE BAJA pero de los BUENOS");
            this.rbBajas.UseVisualStyleBackColor = true;
            this.rbBajas.CheckedChanged += new System.EventHandler(this.rbBajas_CheckedChanged);
            // 
            // lbCartelito
            // 
            this.lbCartelito.AutoSize = true;
            this.lbCartelito.BackColor = System.Drawing.SystemColors.Info;
            this.lbCartelito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCartelito.Location = new System.Drawing.Point(282, 56);
            this.lbCartelito.Name = "lbCartelito";
            this.lbCartelito.Size = new System.Drawing.Size(269, 15);
            this.lbCartelito.TabIndex = 127;
            this.lbCartelito.Text = "Se hace solo con todos aquellos registros ERRONEOS";
            this.lbCartelito.Visible = false;
            // 
            // rbImpresora
            // 
            this.rbImpresora.AutoSize = true;
            this.rbImpresora.Location = new System.Drawing.Point(26, 19);
            this.rbImpresora.Name = "rbImpresora";
            this.rbImpresora.Size = new System.Drawing.Size(71, 17);
            this.rbImpresora.TabIndex = 46;
            this.rbImpresora.Text = "Impresora";
            this.toolTip1.SetToolTip(this.rbImpresora, "La salida es por IMPRESORA con una vista previa");
            this.rbImpresora.UseVisualStyleBackColor = true;
            // 
            // rbPdf
            // 
            this.rbPdf.AutoSize = true;
            this.rbPdf.Checked = true;
            this.rbPdf.Location = new System.Drawing.Point(103, 19);
            this.rbPdf.Name = "rbPdf";
            this.rbPdf.Size = new System.Drawing.Size(46, 17);
            this.rbPdf.TabIndex = 44;
            this.rbPdf.TabStop = true;
            this.rbPdf.Text = "PDF";
            this.toolTip1.SetToolTip(this.rbPdf, "La salida es un archivo con formato PDF con una vista previa");
            this.rbPdf.UseVisualStyleBackColor = true;
            // 
            // rbExcel
            // 
            this.rbExcel.AutoSize = true;
            this.rbExcel.Location = new System.Drawing.Point(157, 22);
            this.rbExcel.Name = "rbExcel";
            this.rbExcel.Size = new System.Drawing.Size(51, 17);
            this.rbExcel.TabIndex = 45;
            this.rbExcel.Text = "Excel";
            this.toolTip1.SetToolTip(this.rbExcel, "La salida es un archivo con formato Excel");
            this.rbExcel.UseVisualStyleBackColor = true;
            this.rbExcel.Visible = false;
            // 
            // rbWord
            // 
            this.rbWord.AutoSize = true;
            this.rbWord.Location = new System.Drawing.Point(157, 11);
            this.rbWord.Name = "rbWord";
            this.rbWord.Size = new System.Drawing.Size(51, 17);
            this.rbWord.TabIndex = 47;
            this.rbWord.Text = "Word";
            this.toolTip1.SetToolTip(this.rbWord, "La salida es un archivo con formato Word");
            this.rbWord.UseVisualStyleBackColor = true;
            this.rbWord.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.rbWord);
            this.groupBox1.Controls.Add(this.rbImpresora);
            this.groupBox1.Controls.Add(this.rbPdf);
            this.groupBox1.Controls.Add(this.rbExcel);
            this.groupBox1.Controls.Add(this.btAceptar);
            this.groupBox1.Location = new System.Drawing.Point(157, 176);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(301, 41);
            this.groupBox1.TabIndex = 128;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Salida de la impresión";
            // 
            // FrmListar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 224);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbCartelito);
            this.Controls.Add(this.gbQue);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbObserv);
            this.Controls.Add(this.gbCual);
            this.Controls.Add(this.btCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmListar";
            this.Text = "LISTAR INMUEBLE";
            this.Load += new System.EventHandler(this.FrmListar_Load);
            this.gbCual.ResumeLayout(false);
            this.gbCual.PerformLayout();
            this.gbQue.ResumeLayout(false);
            this.gbQue.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btAceptar;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.GroupBox gbCual;
        private System.Windows.Forms.RadioButton rbReducido;
        private System.Windows.Forms.RadioButton rbCompleto;
        private System.Windows.Forms.TextBox tbObserv;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gbQue;
        private System.Windows.Forms.RadioButton rbTodos;
        private System.Windows.Forms.RadioButton rbActivos;
        private System.Windows.Forms.RadioButton rbBajas;
        private System.Windows.Forms.RadioButton rbIndice;
        private System.Windows.Forms.RadioButton rbAnalitico;
        private System.Windows.Forms.Label lbCartelito;
        private System.Windows.Forms.RadioButton rbResuMes;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbImpresora;
        private System.Windows.Forms.RadioButton rbPdf;
        private System.Windows.Forms.RadioButton rbExcel;
        private System.Windows.Forms.RadioButton rbWord;
        private System.Windows.Forms.RadioButton rbErroneos;
    }
}
