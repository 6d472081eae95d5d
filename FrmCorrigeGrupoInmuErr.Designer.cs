namespace WFInventario
{
    partial class FrmCorrigeGrupoInmuErr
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
            this.components = new System.ComponentModel.Container();
            this.gbQue = new System.Windows.Forms.GroupBox();
            this.rbTodos = new System.Windows.Forms.RadioButton();
            this.rbActivos = new System.Windows.Forms.RadioButton();
            this.rbBajas = new System.Windows.Forms.RadioButton();
            this.cbCodigo = new System.Windows.Forms.ComboBox();
            this.tbCodigo = new System.Windows.Forms.TextBox();
            this.btAceptar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbLocDisE = new System.Windows.Forms.RadioButton();
            this.rbLocDis = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.rbLocalidad = new System.Windows.Forms.RadioButton();
            this.rbDistrito = new System.Windows.Forms.RadioButton();
            this.cbTexto = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbCuenta = new System.Windows.Forms.Label();
            this.lbModificados = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbBuenos = new System.Windows.Forms.RadioButton();
            this.rbErroneos = new System.Windows.Forms.RadioButton();
            this.rbAmbos = new System.Windows.Forms.RadioButton();
            this.lbDiferencia = new System.Windows.Forms.Label();
            this.cbDpt = new System.Windows.Forms.ComboBox();
            this.tbDpt = new System.Windows.Forms.TextBox();
            this.cbDistri = new System.Windows.Forms.ComboBox();
            this.tbDistri = new System.Windows.Forms.TextBox();
            this.lbDpt = new System.Windows.Forms.Label();
            this.lbDistri = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btRevisar = new System.Windows.Forms.Button();
            this.CartelDistri = new System.Windows.Forms.Label();
            this.CartelDistri2 = new System.Windows.Forms.Label();
            this.pgsBarra = new System.Windows.Forms.ProgressBar();
            this.lBfin = new System.Windows.Forms.Label();
            this.lBInicio = new System.Windows.Forms.Label();
            this.gbQue.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbQue
            // 
            this.gbQue.Controls.Add(this.rbTodos);
            this.gbQue.Controls.Add(this.rbActivos);
            this.gbQue.Controls.Add(this.rbBajas);
            this.gbQue.Enabled = false;
            this.gbQue.Location = new System.Drawing.Point(271, 19);
            this.gbQue.Name = "gbQue";
            this.gbQue.Size = new System.Drawing.Size(212, 41);
            this.gbQue.TabIndex = 127;
            this.gbQue.TabStop = false;
            this.gbQue.Text = "¿Que estado de registro codifica?";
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
            this.toolTip1.SetToolTip(this.rbTodos, "Trabaja sobre todos los registros");
            this.rbTodos.UseVisualStyleBackColor = true;
            this.rbTodos.CheckedChanged += new System.EventHandler(this.rbTodos_CheckedChanged);
            this.rbTodos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbTodos_MouseClick);
            // 
            // rbActivos
            // 
            this.rbActivos.AutoSize = true;
            this.rbActivos.Location = new System.Drawing.Point(89, 19);
            this.rbActivos.Name = "rbActivos";
            this.rbActivos.Size = new System.Drawing.Size(60, 17);
            this.rbActivos.TabIndex = 44;
            this.rbActivos.Text = "Activos";
            this.toolTip1.SetToolTip(this.rbActivos, "Trabaja sobre los registros activos solamente");
            this.rbActivos.UseVisualStyleBackColor = true;
            this.rbActivos.CheckedChanged += new System.EventHandler(this.rbActivos_CheckedChanged);
            this.rbActivos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbActivos_MouseClick);
            // 
            // rbBajas
            // 
            this.rbBajas.AutoSize = true;
            this.rbBajas.Location = new System.Drawing.Point(155, 19);
            this.rbBajas.Name = "rbBajas";
            this.rbBajas.Size = new System.Drawing.Size(51, 17);
            this.rbBajas.TabIndex = 45;
            this.rbBajas.Text = "Bajas";
            this.toolTip1.SetToolTip(this.rbBajas, "Trabaja sobre los registros dados de baja solamente");
            this.rbBajas.UseVisualStyleBackColor = true;
            this.rbBajas.CheckedChanged += new System.EventHandler(this.rbBajas_CheckedChanged);
            this.rbBajas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbBajas_MouseClick);
            // 
            // cbCodigo
            // 
            this.cbCodigo.FormattingEnabled = true;
            this.cbCodigo.Location = new System.Drawing.Point(145, 203);
            this.cbCodigo.Name = "cbCodigo";
            this.cbCodigo.Size = new System.Drawing.Size(405, 21);
            this.cbCodigo.TabIndex = 213;
            this.toolTip1.SetToolTip(this.cbCodigo, "Descripción del código a modificar");
            this.cbCodigo.SelectedIndexChanged += new System.EventHandler(this.cbCodigo_SelectedIndexChanged);
            // 
            // tbCodigo
            // 
            this.tbCodigo.Location = new System.Drawing.Point(108, 203);
            this.tbCodigo.MaxLength = 3;
            this.tbCodigo.Name = "tbCodigo";
            this.tbCodigo.Size = new System.Drawing.Size(31, 20);
            this.tbCodigo.TabIndex = 212;
            this.toolTip1.SetToolTip(this.tbCodigo, "Código a poner según texto a buscar");
            this.tbCodigo.TextChanged += new System.EventHandler(this.tbCodigo_TextChanged);
            this.tbCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCodigo_KeyPress);
            this.tbCodigo.Leave += new System.EventHandler(this.tbCodigo_Leave);
            // 
            // btAceptar
            // 
            this.btAceptar.Location = new System.Drawing.Point(395, 313);
            this.btAceptar.Name = "btAceptar";
            this.btAceptar.Size = new System.Drawing.Size(75, 23);
            this.btAceptar.TabIndex = 215;
            this.btAceptar.Text = "Aceptar";
            this.toolTip1.SetToolTip(this.btAceptar, "Boton para aceptar el trámite");
            this.btAceptar.UseVisualStyleBackColor = true;
            this.btAceptar.Click += new System.EventHandler(this.btAceptar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Location = new System.Drawing.Point(476, 313);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 214;
            this.btCancelar.Text = "Cancelar";
            this.toolTip1.SetToolTip(this.btCancelar, "Boton para salir de esta pantalla");
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbLocDisE);
            this.groupBox1.Controls.Add(this.rbLocDis);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.rbLocalidad);
            this.groupBox1.Controls.Add(this.rbDistrito);
            this.groupBox1.Location = new System.Drawing.Point(15, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(427, 45);
            this.groupBox1.TabIndex = 216;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "¿Que campo codifica?";
            // 
            // rbLocDisE
            // 
            this.rbLocDisE.AutoSize = true;
            this.rbLocDisE.BackColor = System.Drawing.SystemColors.Control;
            this.rbLocDisE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLocDisE.ForeColor = System.Drawing.Color.Red;
            this.rbLocDisE.Location = new System.Drawing.Point(333, 19);
            this.rbLocDisE.Name = "rbLocDisE";
            this.rbLocDisE.Size = new System.Drawing.Size(89, 17);
            this.rbLocDisE.TabIndex = 232;
            this.rbLocDisE.Text = "4º) Ciu-C/Dist";
            this.toolTip1.SetToolTip(this.rbLocDisE, "Codifica el campo Ciudad que si tiene Distrito codificado pero erroneo en el De" +
        "partamento indicado");
            this.rbLocDisE.UseVisualStyleBackColor = false;
            this.rbLocDisE.CheckedChanged += new System.EventHandler(this.rbLocDisE_CheckedChanged);
            this.rbLocDisE.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbLocDisE_MouseClick);
            // 
            // rbLocDis
            // 
            this.rbLocDis.AutoSize = true;
            this.rbLocDis.ForeColor = System.Drawing.Color.Blue;
            this.rbLocDis.Location = new System.Drawing.Point(232, 19);
            this.rbLocDis.Name = "rbLocDis";
            this.rbLocDis.Size = new System.Drawing.Size(104, 17);
            this.rbLocDis.TabIndex = 231;
            this.rbLocDis.Text = "3º) Ciu-S/Dist →";
            this.toolTip1.SetToolTip(this.rbLocDis, "Codifica el campo Ciudad que no tiene Distrito codificado en el Departamento indi" +
        "cado");
            this.rbLocDis.UseVisualStyleBackColor = true;
            this.rbLocDis.CheckedChanged += new System.EventHandler(this.rbLocDis_CheckedChanged);
            this.rbLocDis.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbLocDis_MouseClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(22, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 229;
            this.label3.Text = "Dpto:";
            // 
            // rbLocalidad
            // 
            this.rbLocalidad.AutoSize = true;
            this.rbLocalidad.Location = new System.Drawing.Point(146, 19);
            this.rbLocalidad.Name = "rbLocalidad";
            this.rbLocalidad.Size = new System.Drawing.Size(89, 17);
            this.rbLocalidad.TabIndex = 47;
            this.rbLocalidad.Text = "2º) Ciudad →";
            this.toolTip1.SetToolTip(this.rbLocalidad, "Codifica el campo Ciudad en el Distrito indicado del Departamento indicado");
            this.rbLocalidad.UseVisualStyleBackColor = true;
            this.rbLocalidad.CheckedChanged += new System.EventHandler(this.rbLocalidad_CheckedChanged);
            this.rbLocalidad.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbLocalidad_MouseClick);
            // 
            // rbDistrito
            // 
            this.rbDistrito.AutoSize = true;
            this.rbDistrito.Checked = true;
            this.rbDistrito.Location = new System.Drawing.Point(61, 19);
            this.rbDistrito.Name = "rbDistrito";
            this.rbDistrito.Size = new System.Drawing.Size(88, 17);
            this.rbDistrito.TabIndex = 45;
            this.rbDistrito.TabStop = true;
            this.rbDistrito.Text = "1º) Distrito →";
            this.toolTip1.SetToolTip(this.rbDistrito, "Codifica el campo Distrito en el Departamento indicado");
            this.rbDistrito.UseVisualStyleBackColor = true;
            this.rbDistrito.CheckedChanged += new System.EventHandler(this.rbDistrito_CheckedChanged);
            this.rbDistrito.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbDistrito_MouseClick);
            // 
            // cbTexto
            // 
            this.cbTexto.FormattingEnabled = true;
            this.cbTexto.Location = new System.Drawing.Point(108, 170);
            this.cbTexto.Name = "cbTexto";
            this.cbTexto.Size = new System.Drawing.Size(442, 21);
            this.cbTexto.TabIndex = 217;
            this.toolTip1.SetToolTip(this.cbTexto, "Texto a buscar según el campo a modificar para codificar");
            this.cbTexto.SelectedIndexChanged += new System.EventHandler(this.cbTexto_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 174);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 218;
            this.label1.Text = "Texto a buscar:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 207);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 219;
            this.label2.Text = "Código a colocar:";
            // 
            // lbCuenta
            // 
            this.lbCuenta.AutoSize = true;
            this.lbCuenta.Location = new System.Drawing.Point(74, 236);
            this.lbCuenta.Name = "lbCuenta";
            this.lbCuenta.Size = new System.Drawing.Size(198, 13);
            this.lbCuenta.TabIndex = 220;
            this.lbCuenta.Text = "Registros seleccionados para modicar: 0";
            // 
            // lbModificados
            // 
            this.lbModificados.AutoSize = true;
            this.lbModificados.Location = new System.Drawing.Point(155, 254);
            this.lbModificados.Name = "lbModificados";
            this.lbModificados.Size = new System.Drawing.Size(117, 13);
            this.lbModificados.TabIndex = 221;
            this.lbModificados.Text = "Registros modicados: 0";
            this.lbModificados.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbBuenos);
            this.groupBox2.Controls.Add(this.rbErroneos);
            this.groupBox2.Controls.Add(this.rbAmbos);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(15, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(232, 41);
            this.groupBox2.TabIndex = 222;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "¿Que condición de registro codifica?";
            // 
            // rbBuenos
            // 
            this.rbBuenos.AutoSize = true;
            this.rbBuenos.Location = new System.Drawing.Point(89, 19);
            this.rbBuenos.Name = "rbBuenos";
            this.rbBuenos.Size = new System.Drawing.Size(61, 17);
            this.rbBuenos.TabIndex = 48;
            this.rbBuenos.Text = "Buenos";
            this.toolTip1.SetToolTip(this.rbBuenos, "Trabaja sobre los registros buenos solamente");
            this.rbBuenos.UseVisualStyleBackColor = true;
            this.rbBuenos.CheckedChanged += new System.EventHandler(this.rbBuenos_CheckedChanged);
            this.rbBuenos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbBuenos_MouseClick);
            // 
            // rbErroneos
            // 
            this.rbErroneos.AutoSize = true;
            this.rbErroneos.Location = new System.Drawing.Point(156, 19);
            this.rbErroneos.Name = "rbErroneos";
            this.rbErroneos.Size = new System.Drawing.Size(67, 17);
            this.rbErroneos.TabIndex = 47;
            this.rbErroneos.Text = "Erroneos";
            this.toolTip1.SetToolTip(this.rbErroneos, "Trabaja sobre los registros erroneos solamente");
            this.rbErroneos.UseVisualStyleBackColor = true;
            this.rbErroneos.CheckedChanged += new System.EventHandler(this.rbErroneos_CheckedChanged);
            this.rbErroneos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbErroneos_MouseClick);
            // 
            // rbAmbos
            // 
            this.rbAmbos.AutoSize = true;
            this.rbAmbos.Checked = true;
            this.rbAmbos.Location = new System.Drawing.Point(26, 19);
            this.rbAmbos.Name = "rbAmbos";
            this.rbAmbos.Size = new System.Drawing.Size(57, 17);
            this.rbAmbos.TabIndex = 46;
            this.rbAmbos.TabStop = true;
            this.rbAmbos.Text = "Ambos";
            this.toolTip1.SetToolTip(this.rbAmbos, "Trabaja sobre todos los registros");
            this.rbAmbos.UseVisualStyleBackColor = true;
            this.rbAmbos.CheckedChanged += new System.EventHandler(this.rbAmbos_CheckedChanged);
            this.rbAmbos.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbAmbos_MouseClick);
            // 
            // lbDiferencia
            // 
            this.lbDiferencia.AutoSize = true;
            this.lbDiferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDiferencia.ForeColor = System.Drawing.Color.Red;
            this.lbDiferencia.Location = new System.Drawing.Point(136, 272);
            this.lbDiferencia.Name = "lbDiferencia";
            this.lbDiferencia.Size = new System.Drawing.Size(136, 13);
            this.lbDiferencia.TabIndex = 223;
            this.lbDiferencia.Text = "Registros NO modicados: 0";
            this.lbDiferencia.Visible = false;
            // 
            // cbDpt
            // 
            this.cbDpt.FormattingEnabled = true;
            this.cbDpt.Location = new System.Drawing.Point(89, 138);
            this.cbDpt.Name = "cbDpt";
            this.cbDpt.Size = new System.Drawing.Size(178, 21);
            this.cbDpt.TabIndex = 225;
            this.toolTip1.SetToolTip(this.cbDpt, "Descripción del código del Departamento");
            this.cbDpt.SelectedIndexChanged += new System.EventHandler(this.cbDpt_SelectedIndexChanged);
            // 
            // tbDpt
            // 
            this.tbDpt.Location = new System.Drawing.Point(52, 138);
            this.tbDpt.MaxLength = 3;
            this.tbDpt.Name = "tbDpt";
            this.tbDpt.Size = new System.Drawing.Size(31, 20);
            this.tbDpt.TabIndex = 224;
            this.toolTip1.SetToolTip(this.tbDpt, "Código del Departamento");
            this.tbDpt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDpt_KeyPress);
            this.tbDpt.Leave += new System.EventHandler(this.tbDpt_Leave);
            // 
            // cbDistri
            // 
            this.cbDistri.FormattingEnabled = true;
            this.cbDistri.Location = new System.Drawing.Point(372, 138);
            this.cbDistri.Name = "cbDistri";
            this.cbDistri.Size = new System.Drawing.Size(178, 21);
            this.cbDistri.TabIndex = 227;
            this.toolTip1.SetToolTip(this.cbDistri, "Descripción del código del Distrito");
            this.cbDistri.Visible = false;
            this.cbDistri.SelectedIndexChanged += new System.EventHandler(this.cbDistri_SelectedIndexChanged);
            // 
            // tbDistri
            // 
            this.tbDistri.Location = new System.Drawing.Point(335, 138);
            this.tbDistri.MaxLength = 3;
            this.tbDistri.Name = "tbDistri";
            this.tbDistri.Size = new System.Drawing.Size(31, 20);
            this.tbDistri.TabIndex = 226;
            this.toolTip1.SetToolTip(this.tbDistri, "Código del Distrito");
            this.tbDistri.Visible = false;
            this.tbDistri.TextChanged += new System.EventHandler(this.tbDistri_TextChanged);
            this.tbDistri.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDistri_KeyPress);
            this.tbDistri.Leave += new System.EventHandler(this.tbDistri_Leave);
            // 
            // lbDpt
            // 
            this.lbDpt.AutoSize = true;
            this.lbDpt.Location = new System.Drawing.Point(12, 141);
            this.lbDpt.Name = "lbDpt";
            this.lbDpt.Size = new System.Drawing.Size(33, 13);
            this.lbDpt.TabIndex = 228;
            this.lbDpt.Text = "Dpto:";
            // 
            // lbDistri
            // 
            this.lbDistri.AutoSize = true;
            this.lbDistri.Location = new System.Drawing.Point(287, 141);
            this.lbDistri.Name = "lbDistri";
            this.lbDistri.Size = new System.Drawing.Size(42, 13);
            this.lbDistri.TabIndex = 229;
            this.lbDistri.Text = "Distrito:";
            this.lbDistri.Visible = false;
            // 
            // btRevisar
            // 
            this.btRevisar.Location = new System.Drawing.Point(15, 313);
            this.btRevisar.Name = "btRevisar";
            this.btRevisar.Size = new System.Drawing.Size(135, 23);
            this.btRevisar.TabIndex = 232;
            this.btRevisar.Text = "5º) Revisrar nuevamente";
            this.toolTip1.SetToolTip(this.btRevisar, "Boton para revisar nuevamente los posibles errores no corregidos con anterioridad" +
        "");
            this.btRevisar.UseVisualStyleBackColor = true;
            this.btRevisar.Click += new System.EventHandler(this.btRevisar_Click);
            // 
            // CartelDistri
            // 
            this.CartelDistri.AutoSize = true;
            this.CartelDistri.Location = new System.Drawing.Point(372, 124);
            this.CartelDistri.Name = "CartelDistri";
            this.CartelDistri.Size = new System.Drawing.Size(16, 13);
            this.CartelDistri.TabIndex = 230;
            this.CartelDistri.Text = "...";
            this.CartelDistri.Visible = false;
            // 
            // CartelDistri2
            // 
            this.CartelDistri2.AutoSize = true;
            this.CartelDistri2.Location = new System.Drawing.Point(252, 124);
            this.CartelDistri2.Name = "CartelDistri2";
            this.CartelDistri2.Size = new System.Drawing.Size(77, 13);
            this.CartelDistri2.TabIndex = 231;
            this.CartelDistri2.Text = "Nuevo Distrito:";
            this.CartelDistri2.Visible = false;
            // 
            // pgsBarra
            // 
            this.pgsBarra.Location = new System.Drawing.Point(15, 279);
            this.pgsBarra.Name = "pgsBarra";
            this.pgsBarra.Size = new System.Drawing.Size(535, 23);
            this.pgsBarra.Step = 1;
            this.pgsBarra.TabIndex = 233;
            this.pgsBarra.Visible = false;
            // 
            // lBfin
            // 
            this.lBfin.AutoSize = true;
            this.lBfin.Location = new System.Drawing.Point(213, 325);
            this.lBfin.Name = "lBfin";
            this.lBfin.Size = new System.Drawing.Size(24, 13);
            this.lBfin.TabIndex = 235;
            this.lBfin.Text = "Fin:";
            this.lBfin.Visible = false;
            // 
            // lBInicio
            // 
            this.lBInicio.AutoSize = true;
            this.lBInicio.Location = new System.Drawing.Point(202, 310);
            this.lBInicio.Name = "lBInicio";
            this.lBInicio.Size = new System.Drawing.Size(35, 13);
            this.lBInicio.TabIndex = 234;
            this.lBInicio.Text = "Inicio:";
            this.lBInicio.Visible = false;
            // 
            // FrmCorrigeGrupoInmuErr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 345);
            this.ControlBox = false;
            this.Controls.Add(this.lBfin);
            this.Controls.Add(this.lBInicio);
            this.Controls.Add(this.pgsBarra);
            this.Controls.Add(this.btRevisar);
            this.Controls.Add(this.CartelDistri2);
            this.Controls.Add(this.CartelDistri);
            this.Controls.Add(this.lbDistri);
            this.Controls.Add(this.lbDpt);
            this.Controls.Add(this.cbDistri);
            this.Controls.Add(this.tbDistri);
            this.Controls.Add(this.cbDpt);
            this.Controls.Add(this.tbDpt);
            this.Controls.Add(this.lbDiferencia);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lbModificados);
            this.Controls.Add(this.lbCuenta);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbTexto);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btAceptar);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.cbCodigo);
            this.Controls.Add(this.tbCodigo);
            this.Controls.Add(this.gbQue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmCorrigeGrupoInmuErr";
            this.Text = "Codificando por grupo de registros en Inmuebles";
            this.Load += new System.EventHandler(this.FrmCorrigeGrupoInmuErr_Load);
            this.gbQue.ResumeLayout(false);
            this.gbQue.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbQue;
        private System.Windows.Forms.RadioButton rbTodos;
        private System.Windows.Forms.RadioButton rbActivos;
        private System.Windows.Forms.RadioButton rbBajas;
        private System.Windows.Forms.ComboBox cbCodigo;
        private System.Windows.Forms.TextBox tbCodigo;
        private System.Windows.Forms.Button btAceptar;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbDistrito;
        private System.Windows.Forms.ComboBox cbTexto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbCuenta;
        private System.Windows.Forms.Label lbModificados;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbBuenos;
        private System.Windows.Forms.RadioButton rbErroneos;
        private System.Windows.Forms.RadioButton rbAmbos;
        private System.Windows.Forms.RadioButton rbLocalidad;
        private System.Windows.Forms.Label lbDiferencia;
        private System.Windows.Forms.ComboBox cbDpt;
        private System.Windows.Forms.TextBox tbDpt;
        private System.Windows.Forms.ComboBox cbDistri;
        private System.Windows.Forms.TextBox tbDistri;
        private System.Windows.Forms.Label lbDpt;
        private System.Windows.Forms.Label lbDistri;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton rbLocDis;
        private System.Windows.Forms.RadioButton rbLocDisE;
        private System.Windows.Forms.Label CartelDistri;
        private System.Windows.Forms.Label CartelDistri2;
        private System.Windows.Forms.Button btRevisar;
        private System.Windows.Forms.ProgressBar pgsBarra;
        private System.Windows.Forms.Label lBfin;
        private System.Windows.Forms.Label lBInicio;
    }
}
