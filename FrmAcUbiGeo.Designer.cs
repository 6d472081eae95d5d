namespace WFInventario
{
    partial class FrmAcUbiGeo
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.DG_UbiGeo = new System.Windows.Forms.DataGridView();
            this.DPTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DIS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LOC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NOMBRE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idLocalidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idDistrito = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar_Loc = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Loc = new System.Windows.Forms.DataGridViewImageColumn();
            this.btVerUbigeo = new System.Windows.Forms.Button();
            this.BtnCancelar = new System.Windows.Forms.Button();
            this.tbLocPri = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbDisPri = new System.Windows.Forms.ComboBox();
            this.cbDptoPri = new System.Windows.Forms.ComboBox();
            this.tbDisPri = new System.Windows.Forms.TextBox();
            this.tbDptoPri = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbNombre = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbLocPri = new System.Windows.Forms.ComboBox();
            this.btListado = new System.Windows.Forms.Button();
            this.gbUGDat = new System.Windows.Forms.GroupBox();
            this.tbDisDat = new System.Windows.Forms.TextBox();
            this.cbDisDat = new System.Windows.Forms.ComboBox();
            this.tbDptoDat = new System.Windows.Forms.TextBox();
            this.cbDptoDat = new System.Windows.Forms.ComboBox();
            this.tbLocDat = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbNombreDat = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbID = new System.Windows.Forms.TextBox();
            this.lbID = new System.Windows.Forms.Label();
            this.btActualiza = new System.Windows.Forms.Button();
            this.btnCancelDat = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btAgregarUG = new System.Windows.Forms.Button();
            this.btABMDep = new System.Windows.Forms.Button();
            this.btABMDis = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chB_PDF = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.DG_UbiGeo)).BeginInit();
            this.gbUGDat.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(168, 12);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(39, 17);
            this.radioButton2.TabIndex = 12;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "No";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(110, 12);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(34, 17);
            this.radioButton1.TabIndex = 11;
            this.radioButton1.Text = "Si";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // DG_UbiGeo
            // 
            this.DG_UbiGeo.AllowUserToAddRows = false;
            this.DG_UbiGeo.AllowUserToDeleteRows = false;
            this.DG_UbiGeo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_UbiGeo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DPTO,
            this.DIS,
            this.LOC,
            this.NOMBRE,
            this.idLocalidad,
            this.idDistrito,
            this.Editar_Loc,
            this.Eliminar_Loc});
            this.DG_UbiGeo.Location = new System.Drawing.Point(145, 108);
            this.DG_UbiGeo.Name = "DG_UbiGeo";
            this.DG_UbiGeo.ReadOnly = true;
            this.DG_UbiGeo.RowHeadersVisible = false;
            this.DG_UbiGeo.Size = new System.Drawing.Size(701, 284);
            this.DG_UbiGeo.TabIndex = 14;
            this.DG_UbiGeo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_UbiGeo_CellContentClick);
            // 
            // DPTO
            // 
            this.DPTO.DataPropertyName = "DPTO";
            this.DPTO.HeaderText = "Departamento";
            this.DPTO.Name = "DPTO";
            this.DPTO.ReadOnly = true;
            this.DPTO.Width = 80;
            // 
            // DIS
            // 
            this.DIS.DataPropertyName = "DIS";
            this.DIS.HeaderText = "Distrito";
            this.DIS.Name = "DIS";
            this.DIS.ReadOnly = true;
            this.DIS.Width = 50;
            // 
            // LOC
            // 
            this.LOC.DataPropertyName = "Loc";
            this.LOC.HeaderText = "Localidad";
            this.LOC.Name = "LOC";
            this.LOC.ReadOnly = true;
            this.LOC.Width = 60;
            // 
            // NOMBRE
            // 
            this.NOMBRE.DataPropertyName = "Nombre";
            this.NOMBRE.HeaderText = "Nombre";
            this.NOMBRE.Name = "NOMBRE";
            this.NOMBRE.ReadOnly = true;
            this.NOMBRE.Width = 400;
            // 
            // idLocalidad
            // 
            this.idLocalidad.DataPropertyName = "idLocalidad";
            this.idLocalidad.HeaderText = "ID_Localidad";
            this.idLocalidad.Name = "idLocalidad";
            this.idLocalidad.ReadOnly = true;
            this.idLocalidad.Visible = false;
            // 
            // idDistrito
            // 
            this.idDistrito.DataPropertyName = "idDistrito";
            this.idDistrito.HeaderText = "ID_Distrito";
            this.idDistrito.Name = "idDistrito";
            this.idDistrito.ReadOnly = true;
            this.idDistrito.Visible = false;
            // 
            // Editar_Loc
            // 
            this.Editar_Loc.HeaderText = "Editar";
            this.Editar_Loc.Image = global::WFInventario.Properties.Resources.change;
            this.Editar_Loc.Name = "Editar_Loc";
            this.Editar_Loc.ReadOnly = true;
            this.Editar_Loc.Width = 50;
            // 
            // Eliminar_Loc
            // 
            this.Eliminar_Loc.HeaderText = "Remover";
            this.Eliminar_Loc.Image = global::WFInventario.Properties.Resources.remove;
            this.Eliminar_Loc.Name = "Eliminar_Loc";
            this.Eliminar_Loc.ReadOnly = true;
            this.Eliminar_Loc.Width = 60;
            // 
            // btVerUbigeo
            // 
            this.btVerUbigeo.Location = new System.Drawing.Point(637, 79);
            this.btVerUbigeo.Name = "btVerUbigeo";
            this.btVerUbigeo.Size = new System.Drawing.Size(75, 23);
            this.btVerUbigeo.TabIndex = 15;
            this.btVerUbigeo.Text = "Buscar";
            this.btVerUbigeo.UseVisualStyleBackColor = true;
            this.btVerUbigeo.Click += new System.EventHandler(this.btVerUbigeo_Click);
            // 
            // BtnCancelar
            // 
            this.BtnCancelar.Location = new System.Drawing.Point(771, 399);
            this.BtnCancelar.Name = "BtnCancelar";
            this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.BtnCancelar.TabIndex = 16;
            this.BtnCancelar.Text = "Cancelar";
            this.BtnCancelar.UseVisualStyleBackColor = true;
            this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click_1);
            // 
            // tbLocPri
            // 
            this.tbLocPri.Location = new System.Drawing.Point(94, 59);
            this.tbLocPri.Name = "tbLocPri";
            this.tbLocPri.Size = new System.Drawing.Size(45, 20);
            this.tbLocPri.TabIndex = 32;
            this.tbLocPri.Leave += new System.EventHandler(this.tbLocPri_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 62);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 36;
            this.label5.Text = "Localidad:";
            // 
            // cbDisPri
            // 
            this.cbDisPri.FormattingEnabled = true;
            this.cbDisPri.Location = new System.Drawing.Point(148, 36);
            this.cbDisPri.Name = "cbDisPri";
            this.cbDisPri.Size = new System.Drawing.Size(367, 21);
            this.cbDisPri.TabIndex = 31;
            this.cbDisPri.SelectedIndexChanged += new System.EventHandler(this.cbDisPri_SelectedIndexChanged);
            // 
            // cbDptoPri
            // 
            this.cbDptoPri.FormattingEnabled = true;
            this.cbDptoPri.Location = new System.Drawing.Point(148, 12);
            this.cbDptoPri.Name = "cbDptoPri";
            this.cbDptoPri.Size = new System.Drawing.Size(367, 21);
            this.cbDptoPri.TabIndex = 29;
            this.cbDptoPri.SelectedIndexChanged += new System.EventHandler(this.cbDptoPri_SelectedIndexChanged);
            // 
            // tbDisPri
            // 
            this.tbDisPri.Location = new System.Drawing.Point(94, 36);
            this.tbDisPri.Name = "tbDisPri";
            this.tbDisPri.Size = new System.Drawing.Size(45, 20);
            this.tbDisPri.TabIndex = 30;
            this.tbDisPri.Leave += new System.EventHandler(this.tbDisPri_Leave);
            // 
            // tbDptoPri
            // 
            this.tbDptoPri.Location = new System.Drawing.Point(94, 12);
            this.tbDptoPri.Name = "tbDptoPri";
            this.tbDptoPri.Size = new System.Drawing.Size(45, 20);
            this.tbDptoPri.TabIndex = 28;
            this.tbDptoPri.Leave += new System.EventHandler(this.tbDptoPri_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Distrito :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "Departamento:";
            // 
            // tbNombre
            // 
            this.tbNombre.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbNombre.Location = new System.Drawing.Point(148, 82);
            this.tbNombre.Name = "tbNombre";
            this.tbNombre.Size = new System.Drawing.Size(367, 20);
            this.tbNombre.TabIndex = 38;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(91, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Nombre:";
            // 
            // cbLocPri
            // 
            this.cbLocPri.FormattingEnabled = true;
            this.cbLocPri.Location = new System.Drawing.Point(148, 58);
            this.cbLocPri.Name = "cbLocPri";
            this.cbLocPri.Size = new System.Drawing.Size(367, 21);
            this.cbLocPri.TabIndex = 39;
            this.cbLocPri.SelectedIndexChanged += new System.EventHandler(this.cbLocPri_SelectedIndexChanged);
            // 
            // btListado
            // 
            this.btListado.Location = new System.Drawing.Point(77, 6);
            this.btListado.Name = "btListado";
            this.btListado.Size = new System.Drawing.Size(75, 23);
            this.btListado.TabIndex = 40;
            this.btListado.Text = "Listar";
            this.btListado.UseVisualStyleBackColor = true;
            this.btListado.Click += new System.EventHandler(this.btListado_Click);
            // 
            // gbUGDat
            // 
            this.gbUGDat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbUGDat.Controls.Add(this.tbDisDat);
            this.gbUGDat.Controls.Add(this.cbDisDat);
            this.gbUGDat.Controls.Add(this.tbDptoDat);
            this.gbUGDat.Controls.Add(this.cbDptoDat);
            this.gbUGDat.Controls.Add(this.tbLocDat);
            this.gbUGDat.Controls.Add(this.label3);
            this.gbUGDat.Controls.Add(this.tbNombreDat);
            this.gbUGDat.Controls.Add(this.label6);
            this.gbUGDat.Controls.Add(this.tbID);
            this.gbUGDat.Controls.Add(this.lbID);
            this.gbUGDat.Controls.Add(this.btActualiza);
            this.gbUGDat.Controls.Add(this.btnCancelDat);
            this.gbUGDat.Controls.Add(this.label32);
            this.gbUGDat.Controls.Add(this.label33);
            this.gbUGDat.Location = new System.Drawing.Point(212, 162);
            this.gbUGDat.Name = "gbUGDat";
            this.gbUGDat.Size = new System.Drawing.Size(548, 156);
            this.gbUGDat.TabIndex = 53;
            this.gbUGDat.TabStop = false;
            this.gbUGDat.Text = "Datos";
            this.gbUGDat.Visible = false;
            // 
            // tbDisDat
            // 
            this.tbDisDat.Location = new System.Drawing.Point(90, 43);
            this.tbDisDat.Name = "tbDisDat";
            this.tbDisDat.Size = new System.Drawing.Size(45, 20);
            this.tbDisDat.TabIndex = 2;
            this.tbDisDat.Leave += new System.EventHandler(this.tbDisDat_Leave);
            // 
            // cbDisDat
            // 
            this.cbDisDat.FormattingEnabled = true;
            this.cbDisDat.Location = new System.Drawing.Point(140, 43);
            this.cbDisDat.Name = "cbDisDat";
            this.cbDisDat.Size = new System.Drawing.Size(397, 21);
            this.cbDisDat.TabIndex = 3;
            this.cbDisDat.SelectedIndexChanged += new System.EventHandler(this.cbDisDat_SelectedIndexChanged_1);
            // 
            // tbDptoDat
            // 
            this.tbDptoDat.Location = new System.Drawing.Point(90, 19);
            this.tbDptoDat.Name = "tbDptoDat";
            this.tbDptoDat.Size = new System.Drawing.Size(45, 20);
            this.tbDptoDat.TabIndex = 0;
            this.tbDptoDat.Leave += new System.EventHandler(this.tbDptoDat_Leave);
            // 
            // cbDptoDat
            // 
            this.cbDptoDat.FormattingEnabled = true;
            this.cbDptoDat.Location = new System.Drawing.Point(140, 19);
            this.cbDptoDat.Name = "cbDptoDat";
            this.cbDptoDat.Size = new System.Drawing.Size(397, 21);
            this.cbDptoDat.TabIndex = 1;
            this.cbDptoDat.SelectedIndexChanged += new System.EventHandler(this.cbDptoDat_SelectedIndexChanged);
            // 
            // tbLocDat
            // 
            this.tbLocDat.Location = new System.Drawing.Point(90, 77);
            this.tbLocDat.Name = "tbLocDat";
            this.tbLocDat.Size = new System.Drawing.Size(43, 20);
            this.tbLocDat.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Localidad:";
            // 
            // tbNombreDat
            // 
            this.tbNombreDat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbNombreDat.Location = new System.Drawing.Point(90, 99);
            this.tbNombreDat.MaxLength = 50;
            this.tbNombreDat.Name = "tbNombreDat";
            this.tbNombreDat.Size = new System.Drawing.Size(447, 20);
            this.tbNombreDat.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Nombre:";
            // 
            // tbID
            // 
            this.tbID.Enabled = false;
            this.tbID.Location = new System.Drawing.Point(191, 77);
            this.tbID.Name = "tbID";
            this.tbID.ReadOnly = true;
            this.tbID.Size = new System.Drawing.Size(68, 20);
            this.tbID.TabIndex = 0;
            // 
            // lbID
            // 
            this.lbID.AutoSize = true;
            this.lbID.Location = new System.Drawing.Point(167, 80);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(21, 13);
            this.lbID.TabIndex = 9;
            this.lbID.Text = "ID:";
            // 
            // btActualiza
            // 
            this.btActualiza.Location = new System.Drawing.Point(272, 125);
            this.btActualiza.Name = "btActualiza";
            this.btActualiza.Size = new System.Drawing.Size(75, 23);
            this.btActualiza.TabIndex = 7;
            this.btActualiza.Text = "Actualizar";
            this.btActualiza.UseVisualStyleBackColor = true;
            this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
            // 
            // btnCancelDat
            // 
            this.btnCancelDat.Location = new System.Drawing.Point(462, 125);
            this.btnCancelDat.Name = "btnCancelDat";
            this.btnCancelDat.Size = new System.Drawing.Size(75, 23);
            this.btnCancelDat.TabIndex = 8;
            this.btnCancelDat.Text = "Cancelar";
            this.btnCancelDat.UseVisualStyleBackColor = true;
            this.btnCancelDat.Click += new System.EventHandler(this.btnCancelDat_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(12, 46);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(42, 13);
            this.label32.TabIndex = 1;
            this.label32.Text = "Distrito:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(12, 22);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(77, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Departamento:";
            // 
            // btAgregarUG
            // 
            this.btAgregarUG.Location = new System.Drawing.Point(771, 79);
            this.btAgregarUG.Name = "btAgregarUG";
            this.btAgregarUG.Size = new System.Drawing.Size(75, 23);
            this.btAgregarUG.TabIndex = 54;
            this.btAgregarUG.Text = "Agregar";
            this.btAgregarUG.UseVisualStyleBackColor = true;
            this.btAgregarUG.Click += new System.EventHandler(this.btAgregarUG_Click);
            // 
            // btABMDep
            // 
            this.btABMDep.Location = new System.Drawing.Point(636, 9);
            this.btABMDep.Name = "btABMDep";
            this.btABMDep.Size = new System.Drawing.Size(75, 23);
            this.btABMDep.TabIndex = 55;
            this.btABMDep.Text = "ABM Dep";
            this.btABMDep.UseVisualStyleBackColor = true;
            this.btABMDep.Click += new System.EventHandler(this.button2_Click);
            // 
            // btABMDis
            // 
            this.btABMDis.Location = new System.Drawing.Point(636, 33);
            this.btABMDis.Name = "btABMDis";
            this.btABMDis.Size = new System.Drawing.Size(75, 23);
            this.btABMDis.TabIndex = 56;
            this.btABMDis.Text = "ABM Dis";
            this.btABMDis.UseVisualStyleBackColor = true;
            this.btABMDis.Click += new System.EventHandler(this.btABMDis_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Editar";
            this.dataGridViewImageColumn1.Image = global::WFInventario.Properties.Resources.change;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remover";
            this.dataGridViewImageColumn2.Image = global::WFInventario.Properties.Resources.remove;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new System.Drawing.Point(145, 393);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(158, 29);
            this.groupBox1.TabIndex = 124;
            this.groupBox1.TabStop = false;
            // 
            // chB_PDF
            // 
            this.chB_PDF.AutoSize = true;
            this.chB_PDF.Checked = true;
            this.chB_PDF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chB_PDF.Location = new System.Drawing.Point(9, 10);
            this.chB_PDF.Name = "chB_PDF";
            this.chB_PDF.Size = new System.Drawing.Size(47, 17);
            this.chB_PDF.TabIndex = 122;
            this.chB_PDF.Text = "PDF";
            this.chB_PDF.UseVisualStyleBackColor = true;
            // 
            // FrmAcUbiGeo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 424);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btABMDis);
            this.Controls.Add(this.btABMDep);
            this.Controls.Add(this.btAgregarUG);
            this.Controls.Add(this.gbUGDat);
            this.Controls.Add(this.cbLocPri);
            this.Controls.Add(this.tbNombre);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbLocPri);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbDisPri);
            this.Controls.Add(this.cbDptoPri);
            this.Controls.Add(this.tbDisPri);
            this.Controls.Add(this.tbDptoPri);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.BtnCancelar);
            this.Controls.Add(this.btVerUbigeo);
            this.Controls.Add(this.DG_UbiGeo);
            this.MaximizeBox = false;
            this.Name = "FrmAcUbiGeo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ubicaciones Geográficas";
            this.Load += new System.EventHandler(this.FormUbiGeo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_UbiGeo)).EndInit();
            this.gbUGDat.ResumeLayout(false);
            this.gbUGDat.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.DataGridView DG_UbiGeo;
        private System.Windows.Forms.Button btVerUbigeo;
        private System.Windows.Forms.Button BtnCancelar;
        private System.Windows.Forms.TextBox tbLocPri;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbDisPri;
        private System.Windows.Forms.ComboBox cbDptoPri;
        private System.Windows.Forms.TextBox tbDisPri;
        private System.Windows.Forms.TextBox tbDptoPri;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbNombre;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbLocPri;
        private System.Windows.Forms.Button btListado;
        private System.Windows.Forms.GroupBox gbUGDat;
        private System.Windows.Forms.TextBox tbDisDat;
        private System.Windows.Forms.ComboBox cbDisDat;
        private System.Windows.Forms.TextBox tbDptoDat;
        private System.Windows.Forms.ComboBox cbDptoDat;
        private System.Windows.Forms.TextBox tbLocDat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbNombreDat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.Label lbID;
        private System.Windows.Forms.Button btActualiza;
        private System.Windows.Forms.Button btnCancelDat;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btAgregarUG;
        private System.Windows.Forms.Button btABMDep;
        private System.Windows.Forms.Button btABMDis;
        private System.Windows.Forms.DataGridViewTextBoxColumn DPTO;
        private System.Windows.Forms.DataGridViewTextBoxColumn DIS;
        private System.Windows.Forms.DataGridViewTextBoxColumn LOC;
        private System.Windows.Forms.DataGridViewTextBoxColumn NOMBRE;
        private System.Windows.Forms.DataGridViewTextBoxColumn idLocalidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDistrito;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Loc;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Loc;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
    }
}
