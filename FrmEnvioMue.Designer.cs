namespace WFInventario
{
    partial class FrmEnvioMue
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEnvioMue));
            this.GbMuebles = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDesde = new System.Windows.Forms.TextBox();
            this.tbHasta = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chB_Duplicados = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lBfin = new System.Windows.Forms.Label();
            this.lBInicio = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbSumaActivos = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lbTransferencias_impo = new System.Windows.Forms.Label();
            this.lbSumaCantidad = new System.Windows.Forms.Label();
            this.lbBajas_impo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbAltas_impo = new System.Windows.Forms.Label();
            this.lbInventario_impo = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lbTransferencias = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lbMuebles = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbBajas = new System.Windows.Forms.Label();
            this.lbAltas = new System.Windows.Forms.Label();
            this.lbInventario = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbErrSis = new System.Windows.Forms.Label();
            this.btCargaEnvio = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lbRegrabados = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.lbErrores = new System.Windows.Forms.Label();
            this.btCancelCargaM = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.lbExisten = new System.Windows.Forms.Label();
            this.btCargaFiltro = new System.Windows.Forms.Button();
            this.tbTodo = new System.Windows.Forms.TextBox();
            this.menuTranBase = new System.Windows.Forms.MenuStrip();
            this.label10 = new System.Windows.Forms.Label();
            this.lbDirOrigen = new System.Windows.Forms.Label();
            this.gbRector = new System.Windows.Forms.GroupBox();
            this.chkSinValidar = new System.Windows.Forms.CheckBox();
            this.rbSinValidar = new System.Windows.Forms.RadioButton();
            this.rbCompara = new System.Windows.Forms.RadioButton();
            this.rbCorrige = new System.Windows.Forms.RadioButton();
            this.GbMuebles.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbRector.SuspendLayout();
            this.SuspendLayout();
            // 
            // GbMuebles
            // 
            this.GbMuebles.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.GbMuebles.Controls.Add(this.groupBox2);
            this.GbMuebles.Controls.Add(this.chB_Duplicados);
            this.GbMuebles.Controls.Add(this.label9);
            this.GbMuebles.Controls.Add(this.label4);
            this.GbMuebles.Controls.Add(this.lBfin);
            this.GbMuebles.Controls.Add(this.lBInicio);
            this.GbMuebles.Controls.Add(this.groupBox3);
            this.GbMuebles.Location = new System.Drawing.Point(72, 45);
            this.GbMuebles.Name = "GbMuebles";
            this.GbMuebles.Size = new System.Drawing.Size(806, 284);
            this.GbMuebles.TabIndex = 66;
            this.GbMuebles.TabStop = false;
            this.GbMuebles.Text = "Enviomue.arj";
            this.GbMuebles.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Silver;
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.tbDesde);
            this.groupBox2.Controls.Add(this.tbHasta);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(41, 237);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(459, 38);
            this.groupBox2.TabIndex = 142;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Seleccionar Registros";
            this.groupBox2.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(276, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(10, 13);
            this.label7.TabIndex = 97;
            this.label7.Text = " ";
            // 
            // tbDesde
            // 
            this.tbDesde.Location = new System.Drawing.Point(88, 12);
            this.tbDesde.MaxLength = 8;
            this.tbDesde.Name = "tbDesde";
            this.tbDesde.Size = new System.Drawing.Size(53, 20);
            this.tbDesde.TabIndex = 95;
            this.tbDesde.Text = "1";
            this.tbDesde.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHasta
            // 
            this.tbHasta.Location = new System.Drawing.Point(191, 12);
            this.tbHasta.MaxLength = 8;
            this.tbHasta.Name = "tbHasta";
            this.tbHasta.Size = new System.Drawing.Size(60, 20);
            this.tbHasta.TabIndex = 96;
            this.tbHasta.Text = "99999999";
            this.tbHasta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(41, 15);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(41, 13);
            this.label33.TabIndex = 93;
            this.label33.Text = "Desde:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(147, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 94;
            this.label6.Text = "Hasta:";
            // 
            // chB_Duplicados
            // 
            this.chB_Duplicados.AutoSize = true;
            this.chB_Duplicados.Location = new System.Drawing.Point(239, 217);
            this.chB_Duplicados.Name = "chB_Duplicados";
            this.chB_Duplicados.Size = new System.Drawing.Size(360, 17);
            this.chB_Duplicados.TabIndex = 69;
            this.chB_Duplicados.Text = "Cargar Registros Duplicados (Actualiza el existente - NO genera Error ) ";
            this.chB_Duplicados.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(651, 245);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 13);
            this.label9.TabIndex = 66;
            this.label9.Text = "Fin:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(521, 245);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 65;
            this.label4.Text = "Inicio:";
            // 
            // lBfin
            // 
            this.lBfin.AutoSize = true;
            this.lBfin.Location = new System.Drawing.Point(651, 262);
            this.lBfin.Name = "lBfin";
            this.lBfin.Size = new System.Drawing.Size(13, 13);
            this.lBfin.TabIndex = 64;
            this.lBfin.Text = "_";
            // 
            // lBInicio
            // 
            this.lBInicio.AutoSize = true;
            this.lBInicio.Location = new System.Drawing.Point(521, 262);
            this.lBInicio.Name = "lBInicio";
            this.lBInicio.Size = new System.Drawing.Size(13, 13);
            this.lBInicio.TabIndex = 63;
            this.lBInicio.Text = "_";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lbErrSis);
            this.groupBox3.Controls.Add(this.btCargaEnvio);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.lbRegrabados);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.lbErrores);
            this.groupBox3.Controls.Add(this.btCancelCargaM);
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.lbExisten);
            this.groupBox3.Location = new System.Drawing.Point(41, 22);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(723, 195);
            this.groupBox3.TabIndex = 59;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "DATOS CARGADOS";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Silver;
            this.groupBox1.Controls.Add(this.lbSumaActivos);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.lbTransferencias_impo);
            this.groupBox1.Controls.Add(this.lbSumaCantidad);
            this.groupBox1.Controls.Add(this.lbBajas_impo);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbAltas_impo);
            this.groupBox1.Controls.Add(this.lbInventario_impo);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.lbTransferencias);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.lbMuebles);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lbBajas);
            this.groupBox1.Controls.Add(this.lbAltas);
            this.groupBox1.Controls.Add(this.lbInventario);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Location = new System.Drawing.Point(119, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(522, 94);
            this.groupBox1.TabIndex = 136;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Envio";
            // 
            // lbSumaActivos
            // 
            this.lbSumaActivos.AutoSize = true;
            this.lbSumaActivos.Location = new System.Drawing.Point(111, 51);
            this.lbSumaActivos.Name = "lbSumaActivos";
            this.lbSumaActivos.Size = new System.Drawing.Size(33, 13);
            this.lbSumaActivos.TabIndex = 141;
            this.lbSumaActivos.Text = "S Act";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(414, 6);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(42, 13);
            this.label34.TabIndex = 140;
            this.label34.Text = "Importe";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(307, 6);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(49, 13);
            this.label30.TabIndex = 139;
            this.label30.Text = "Cantidad";
            // 
            // lbTransferencias_impo
            // 
            this.lbTransferencias_impo.AutoSize = true;
            this.lbTransferencias_impo.Location = new System.Drawing.Point(414, 69);
            this.lbTransferencias_impo.Name = "lbTransferencias_impo";
            this.lbTransferencias_impo.Size = new System.Drawing.Size(29, 13);
            this.lbTransferencias_impo.TabIndex = 138;
            this.lbTransferencias_impo.Text = "I Tra";
            // 
            // lbSumaCantidad
            // 
            this.lbSumaCantidad.AutoSize = true;
            this.lbSumaCantidad.Location = new System.Drawing.Point(111, 69);
            this.lbSumaCantidad.Name = "lbSumaCantidad";
            this.lbSumaCantidad.Size = new System.Drawing.Size(36, 13);
            this.lbSumaCantidad.TabIndex = 126;
            this.lbSumaCantidad.Text = "S Can";
            // 
            // lbBajas_impo
            // 
            this.lbBajas_impo.AutoSize = true;
            this.lbBajas_impo.Location = new System.Drawing.Point(414, 52);
            this.lbBajas_impo.Name = "lbBajas_impo";
            this.lbBajas_impo.Size = new System.Drawing.Size(28, 13);
            this.lbBajas_impo.TabIndex = 137;
            this.lbBajas_impo.Text = "I Baj";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 125;
            this.label2.Text = "Suma Cantidad:";
            // 
            // lbAltas_impo
            // 
            this.lbAltas_impo.AutoSize = true;
            this.lbAltas_impo.Location = new System.Drawing.Point(414, 19);
            this.lbAltas_impo.Name = "lbAltas_impo";
            this.lbAltas_impo.Size = new System.Drawing.Size(25, 13);
            this.lbAltas_impo.TabIndex = 135;
            this.lbAltas_impo.Text = "I Alt";
            // 
            // lbInventario_impo
            // 
            this.lbInventario_impo.AutoSize = true;
            this.lbInventario_impo.Location = new System.Drawing.Point(413, 35);
            this.lbInventario_impo.Name = "lbInventario_impo";
            this.lbInventario_impo.Size = new System.Drawing.Size(28, 13);
            this.lbInventario_impo.TabIndex = 136;
            this.lbInventario_impo.Text = "I Inv";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(208, 52);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(36, 13);
            this.label23.TabIndex = 129;
            this.label23.Text = "Bajas:";
            // 
            // lbTransferencias
            // 
            this.lbTransferencias.AutoSize = true;
            this.lbTransferencias.Location = new System.Drawing.Point(307, 69);
            this.lbTransferencias.Name = "lbTransferencias";
            this.lbTransferencias.Size = new System.Drawing.Size(33, 13);
            this.lbTransferencias.TabIndex = 134;
            this.lbTransferencias.Text = "C Tra";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(208, 19);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(33, 13);
            this.label25.TabIndex = 127;
            this.label25.Text = "Altas:";
            // 
            // lbMuebles
            // 
            this.lbMuebles.AutoSize = true;
            this.lbMuebles.Location = new System.Drawing.Point(111, 19);
            this.lbMuebles.Name = "lbMuebles";
            this.lbMuebles.Size = new System.Drawing.Size(38, 13);
            this.lbMuebles.TabIndex = 122;
            this.lbMuebles.Text = "T Mue";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(208, 69);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 13);
            this.label17.TabIndex = 133;
            this.label17.Text = "Tránsito:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(208, 35);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(54, 13);
            this.label24.TabIndex = 128;
            this.label24.Text = "Inventario";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 121;
            this.label5.Text = "Suma Activos:";
            // 
            // lbBajas
            // 
            this.lbBajas.AutoSize = true;
            this.lbBajas.Location = new System.Drawing.Point(307, 52);
            this.lbBajas.Name = "lbBajas";
            this.lbBajas.Size = new System.Drawing.Size(32, 13);
            this.lbBajas.TabIndex = 132;
            this.lbBajas.Text = "C Baj";
            // 
            // lbAltas
            // 
            this.lbAltas.AutoSize = true;
            this.lbAltas.Location = new System.Drawing.Point(307, 19);
            this.lbAltas.Name = "lbAltas";
            this.lbAltas.Size = new System.Drawing.Size(29, 13);
            this.lbAltas.TabIndex = 130;
            this.lbAltas.Text = "C Alt";
            // 
            // lbInventario
            // 
            this.lbInventario.AutoSize = true;
            this.lbInventario.Location = new System.Drawing.Point(306, 35);
            this.lbInventario.Name = "lbInventario";
            this.lbInventario.Size = new System.Drawing.Size(32, 13);
            this.lbInventario.TabIndex = 131;
            this.lbInventario.Text = "C Inv";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(12, 19);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(96, 13);
            this.label31.TabIndex = 114;
            this.label31.Text = "Total de Registros:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(278, 161);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(103, 23);
            this.button1.TabIndex = 70;
            this.button1.Text = "CARGAR &SisMue";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 68;
            this.label1.Text = "ERRORES:";
            // 
            // lbErrSis
            // 
            this.lbErrSis.AutoSize = true;
            this.lbErrSis.Location = new System.Drawing.Point(139, 153);
            this.lbErrSis.Name = "lbErrSis";
            this.lbErrSis.Size = new System.Drawing.Size(34, 13);
            this.lbErrSis.TabIndex = 69;
            this.lbErrSis.Text = "ErrSis";
            // 
            // btCargaEnvio
            // 
            this.btCargaEnvio.Location = new System.Drawing.Point(494, 166);
            this.btCargaEnvio.Name = "btCargaEnvio";
            this.btCargaEnvio.Size = new System.Drawing.Size(103, 23);
            this.btCargaEnvio.TabIndex = 67;
            this.btCargaEnvio.Text = "CARGAR &Datos";
            this.btCargaEnvio.UseVisualStyleBackColor = true;
            this.btCargaEnvio.Click += new System.EventHandler(this.btCargaEnvio_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(470, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "Registros Regrabados:";
            // 
            // lbRegrabados
            // 
            this.lbRegrabados.AutoSize = true;
            this.lbRegrabados.Enabled = false;
            this.lbRegrabados.Location = new System.Drawing.Point(591, 127);
            this.lbRegrabados.Name = "lbRegrabados";
            this.lbRegrabados.Size = new System.Drawing.Size(42, 13);
            this.lbRegrabados.TabIndex = 64;
            this.lbRegrabados.Text = "Regrab";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(271, 127);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(99, 13);
            this.label41.TabIndex = 59;
            this.label41.Text = "Registros Erroneos:";
            // 
            // lbErrores
            // 
            this.lbErrores.AutoSize = true;
            this.lbErrores.Location = new System.Drawing.Point(373, 127);
            this.lbErrores.Name = "lbErrores";
            this.lbErrores.Size = new System.Drawing.Size(26, 13);
            this.lbErrores.TabIndex = 60;
            this.lbErrores.Text = "Erro";
            // 
            // btCancelCargaM
            // 
            this.btCancelCargaM.Location = new System.Drawing.Point(637, 166);
            this.btCancelCargaM.Name = "btCancelCargaM";
            this.btCancelCargaM.Size = new System.Drawing.Size(75, 23);
            this.btCancelCargaM.TabIndex = 54;
            this.btCancelCargaM.Text = "&Salir";
            this.btCancelCargaM.UseVisualStyleBackColor = true;
            this.btCancelCargaM.Click += new System.EventHandler(this.btCancelCargaM_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(32, 127);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(105, 13);
            this.label43.TabIndex = 52;
            this.label43.Text = "Registros Existentes:";
            // 
            // lbExisten
            // 
            this.lbExisten.AutoSize = true;
            this.lbExisten.Location = new System.Drawing.Point(139, 127);
            this.lbExisten.Name = "lbExisten";
            this.lbExisten.Size = new System.Drawing.Size(26, 13);
            this.lbExisten.TabIndex = 53;
            this.lbExisten.Text = "Exis";
            // 
            // btCargaFiltro
            // 
            this.btCargaFiltro.Location = new System.Drawing.Point(467, 56);
            this.btCargaFiltro.Name = "btCargaFiltro";
            this.btCargaFiltro.Size = new System.Drawing.Size(70, 23);
            this.btCargaFiltro.TabIndex = 68;
            this.btCargaFiltro.Text = "Procesar";
            this.btCargaFiltro.UseVisualStyleBackColor = true;
            this.btCargaFiltro.Click += new System.EventHandler(this.btProcesa_Click);
            // 
            // tbTodo
            // 
            this.tbTodo.Enabled = false;
            this.tbTodo.Location = new System.Drawing.Point(59, 85);
            this.tbTodo.Multiline = true;
            this.tbTodo.Name = "tbTodo";
            this.tbTodo.Size = new System.Drawing.Size(432, 112);
            this.tbTodo.TabIndex = 70;
            this.tbTodo.Text = resources.GetString("tbTodo.Text");
            // 
            // menuTranBase
            // 
            this.menuTranBase.AllowMerge = false;
            this.menuTranBase.Location = new System.Drawing.Point(0, 0);
            this.menuTranBase.Name = "menuTranBase";
            this.menuTranBase.Size = new System.Drawing.Size(923, 24);
            this.menuTranBase.TabIndex = 68;
            this.menuTranBase.Text = "menuStrip1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.SystemColors.InfoText;
            this.label10.Location = new System.Drawing.Point(34, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(106, 13);
            this.label10.TabIndex = 70;
            this.label10.Text = "Origen de los Datos: ";
            // 
            // lbDirOrigen
            // 
            this.lbDirOrigen.AutoSize = true;
            this.lbDirOrigen.Location = new System.Drawing.Point(145, 15);
            this.lbDirOrigen.Name = "lbDirOrigen";
            this.lbDirOrigen.Size = new System.Drawing.Size(19, 13);
            this.lbDirOrigen.TabIndex = 69;
            this.lbDirOrigen.Text = "....";
            // 
            // gbRector
            // 
            this.gbRector.Controls.Add(this.chkSinValidar);
            this.gbRector.Controls.Add(this.rbSinValidar);
            this.gbRector.Controls.Add(this.rbCompara);
            this.gbRector.Controls.Add(this.rbCorrige);
            this.gbRector.Controls.Add(this.tbTodo);
            this.gbRector.Controls.Add(this.btCargaFiltro);
            this.gbRector.Location = new System.Drawing.Point(192, 335);
            this.gbRector.Name = "gbRector";
            this.gbRector.Size = new System.Drawing.Size(562, 201);
            this.gbRector.TabIndex = 73;
            this.gbRector.TabStop = false;
            this.gbRector.Text = "Rector";
            // 
            // chkSinValidar
            // 
            this.chkSinValidar.AutoSize = true;
            this.chkSinValidar.Location = new System.Drawing.Point(190, 62);
            this.chkSinValidar.Name = "chkSinValidar";
            this.chkSinValidar.Size = new System.Drawing.Size(135, 17);
            this.chkSinValidar.TabIndex = 76;
            this.chkSinValidar.Text = "SIN Validar ERRORES";
            this.chkSinValidar.UseVisualStyleBackColor = true;
            this.chkSinValidar.Visible = false;
            // 
            // rbSinValidar
            // 
            this.rbSinValidar.AutoSize = true;
            this.rbSinValidar.Location = new System.Drawing.Point(20, 62);
            this.rbSinValidar.Name = "rbSinValidar";
            this.rbSinValidar.Size = new System.Drawing.Size(148, 17);
            this.rbSinValidar.TabIndex = 75;
            this.rbSinValidar.TabStop = true;
            this.rbSinValidar.Text = "Cargar SIN Validar Errores";
            this.rbSinValidar.UseVisualStyleBackColor = true;
            // 
            // rbCompara
            // 
            this.rbCompara.AutoSize = true;
            this.rbCompara.Location = new System.Drawing.Point(20, 37);
            this.rbCompara.Name = "rbCompara";
            this.rbCompara.Size = new System.Drawing.Size(397, 17);
            this.rbCompara.TabIndex = 74;
            this.rbCompara.TabStop = true;
            this.rbCompara.Text = "COMPARA (Lee Envio - Genera Errores  con Códigos de Muebles Inexistentes)";
            this.rbCompara.UseVisualStyleBackColor = true;
            // 
            // rbCorrige
            // 
            this.rbCorrige.AutoSize = true;
            this.rbCorrige.Location = new System.Drawing.Point(20, 14);
            this.rbCorrige.Name = "rbCorrige";
            this.rbCorrige.Size = new System.Drawing.Size(516, 17);
            this.rbCorrige.TabIndex = 73;
            this.rbCorrige.TabStop = true;
            this.rbCorrige.Text = "CORRIGE (Lee Envio - Genera Errores  con Códigos de Muebles Inexistentes y Correcciones realizadas)";
            this.rbCorrige.UseVisualStyleBackColor = true;
            // 
            // FrmEnvioMue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 536);
            this.Controls.Add(this.gbRector);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lbDirOrigen);
            this.Controls.Add(this.GbMuebles);
            this.Controls.Add(this.menuTranBase);
            this.MainMenuStrip = this.menuTranBase;
            this.Name = "FrmEnvioMue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Muebles                               R E C E P C I Ó N   D E    E N V I O S ";
            this.Load += new System.EventHandler(this.FrmTraBases_Load);
            this.GbMuebles.ResumeLayout(false);
            this.GbMuebles.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbRector.ResumeLayout(false);
            this.gbRector.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox GbMuebles;
        private System.Windows.Forms.Button btCargaEnvio;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lBfin;
        private System.Windows.Forms.Label lBInicio;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbRegrabados;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lbErrores;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lbExisten;
        private System.Windows.Forms.Button btCancelCargaM;
        private System.Windows.Forms.MenuStrip menuTranBase;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbDirOrigen;
        private System.Windows.Forms.TextBox tbTodo;
        private System.Windows.Forms.Button btCargaFiltro;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbErrSis;
        private System.Windows.Forms.CheckBox chB_Duplicados;
        private System.Windows.Forms.GroupBox gbRector;
        private System.Windows.Forms.RadioButton rbCorrige;
        private System.Windows.Forms.RadioButton rbSinValidar;
        private System.Windows.Forms.RadioButton rbCompara;
        private System.Windows.Forms.CheckBox chkSinValidar;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbSumaActivos;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lbTransferencias_impo;
        private System.Windows.Forms.Label lbSumaCantidad;
        private System.Windows.Forms.Label lbBajas_impo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbAltas_impo;
        private System.Windows.Forms.Label lbInventario_impo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lbTransferencias;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lbMuebles;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbBajas;
        private System.Windows.Forms.Label lbAltas;
        private System.Windows.Forms.Label lbInventario;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbDesde;
        private System.Windows.Forms.TextBox tbHasta;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
