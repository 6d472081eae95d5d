namespace WFInventario
{
    partial class FrmAcUsuarios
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
            this.CmdVolver = new System.Windows.Forms.Button();
            this.btAgregarUsr = new System.Windows.Forms.Button();
            this.DG_Usuarios = new System.Windows.Forms.DataGridView();
            this.ID_Usr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.USUARIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Editar_Usr = new System.Windows.Forms.DataGridViewImageColumn();
            this.Eliminar_Usr = new System.Windows.Forms.DataGridViewImageColumn();
            this.Clave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Observa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbUsr = new System.Windows.Forms.GroupBox();
            this.tbTipo = new System.Windows.Forms.ComboBox();
            this.tbObservaciones = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbClaveConf = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbIDUsuario = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.btActUsr = new System.Windows.Forms.Button();
            this.btnCancelUsr = new System.Windows.Forms.Button();
            this.tbClave = new System.Windows.Forms.TextBox();
            this.tbUsuario = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.btBorraTodos = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DG_Usuarios)).BeginInit();
            this.gbUsr.SuspendLayout();
            this.SuspendLayout();
            // 
            // CmdVolver
            // 
            this.CmdVolver.Location = new System.Drawing.Point(237, 362);
            this.CmdVolver.Name = "CmdVolver";
            this.CmdVolver.Size = new System.Drawing.Size(75, 23);
            this.CmdVolver.TabIndex = 1;
            this.CmdVolver.Text = "Volver";
            this.CmdVolver.UseVisualStyleBackColor = true;
            this.CmdVolver.Click += new System.EventHandler(this.CmdCancelar_Click);
            // 
            // btAgregarUsr
            // 
            this.btAgregarUsr.Location = new System.Drawing.Point(237, 3);
            this.btAgregarUsr.Name = "btAgregarUsr";
            this.btAgregarUsr.Size = new System.Drawing.Size(75, 23);
            this.btAgregarUsr.TabIndex = 0;
            this.btAgregarUsr.Text = "Agregar";
            this.btAgregarUsr.UseVisualStyleBackColor = true;
            this.btAgregarUsr.Click += new System.EventHandler(this.btAgregarUsr_Click);
            // 
            // DG_Usuarios
            // 
            this.DG_Usuarios.AllowUserToAddRows = false;
            this.DG_Usuarios.AllowUserToDeleteRows = false;
            this.DG_Usuarios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Usuarios.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID_Usr,
            this.USUARIO,
            this.Tipo,
            this.Editar_Usr,
            this.Eliminar_Usr,
            this.Clave,
            this.Observa});
            this.DG_Usuarios.Location = new System.Drawing.Point(48, 32);
            this.DG_Usuarios.Name = "DG_Usuarios";
            this.DG_Usuarios.ReadOnly = true;
            this.DG_Usuarios.RowHeadersVisible = false;
            this.DG_Usuarios.Size = new System.Drawing.Size(264, 324);
            this.DG_Usuarios.TabIndex = 10;
            this.DG_Usuarios.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_Usuarios_CellContentClick);
            // 
            // ID_Usr
            // 
            this.ID_Usr.DataPropertyName = "idUSUARIOS";
            this.ID_Usr.HeaderText = "ID";
            this.ID_Usr.Name = "ID_Usr";
            this.ID_Usr.ReadOnly = true;
            this.ID_Usr.Width = 30;
            // 
            // USUARIO
            // 
            this.USUARIO.DataPropertyName = "Usuario";
            this.USUARIO.HeaderText = "Usuario";
            this.USUARIO.Name = "USUARIO";
            this.USUARIO.ReadOnly = true;
            this.USUARIO.Width = 80;
            // 
            // Tipo
            // 
            this.Tipo.DataPropertyName = "Tipo";
            this.Tipo.HeaderText = "Tipo";
            this.Tipo.Name = "Tipo";
            this.Tipo.ReadOnly = true;
            this.Tipo.Width = 40;
            // 
            // Editar_Usr
            // 
            this.Editar_Usr.HeaderText = "Editar";
            this.Editar_Usr.Image = global::WFInventario.Properties.Resources.change;
            this.Editar_Usr.Name = "Editar_Usr";
            this.Editar_Usr.ReadOnly = true;
            this.Editar_Usr.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Editar_Usr.Width = 55;
            // 
            // Eliminar_Usr
            // 
            this.Eliminar_Usr.HeaderText = "Remover";
            this.Eliminar_Usr.Image = global::WFInventario.Properties.Resources.@remove;
            this.Eliminar_Usr.Name = "Eliminar_Usr";
            this.Eliminar_Usr.ReadOnly = true;
            this.Eliminar_Usr.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Eliminar_Usr.Width = 55;
            // 
            // Clave
            // 
            this.Clave.DataPropertyName = "Clave";
            this.Clave.HeaderText = "Clave";
            this.Clave.Name = "Clave";
            this.Clave.ReadOnly = true;
            this.Clave.Visible = false;
            // 
            // Observa
            // 
            this.Observa.DataPropertyName = "Observaciones";
            this.Observa.HeaderText = "Observaciones";
            this.Observa.Name = "Observa";
            this.Observa.ReadOnly = true;
            this.Observa.Visible = false;
            // 
            // gbUsr
            // 
            this.gbUsr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gbUsr.Controls.Add(this.tbTipo);
            this.gbUsr.Controls.Add(this.tbObservaciones);
            this.gbUsr.Controls.Add(this.label4);
            this.gbUsr.Controls.Add(this.tbClaveConf);
            this.gbUsr.Controls.Add(this.label3);
            this.gbUsr.Controls.Add(this.label2);
            this.gbUsr.Controls.Add(this.label1);
            this.gbUsr.Controls.Add(this.tbIDUsuario);
            this.gbUsr.Controls.Add(this.label37);
            this.gbUsr.Controls.Add(this.btActUsr);
            this.gbUsr.Controls.Add(this.btnCancelUsr);
            this.gbUsr.Controls.Add(this.tbClave);
            this.gbUsr.Controls.Add(this.tbUsuario);
            this.gbUsr.Controls.Add(this.label32);
            this.gbUsr.Controls.Add(this.label33);
            this.gbUsr.Location = new System.Drawing.Point(61, 68);
            this.gbUsr.Name = "gbUsr";
            this.gbUsr.Size = new System.Drawing.Size(240, 275);
            this.gbUsr.TabIndex = 11;
            this.gbUsr.TabStop = false;
            this.gbUsr.Text = "Datos";
            this.gbUsr.Visible = false;
            this.gbUsr.Enter += new System.EventHandler(this.gbUsr_Enter);
            // 
            // tbTipo
            // 
            this.tbTipo.FormattingEnabled = true;
            this.tbTipo.Items.AddRange(new object[] {
            "",
            "A",
            "C"});
            this.tbTipo.Location = new System.Drawing.Point(62, 132);
            this.tbTipo.Name = "tbTipo";
            this.tbTipo.Size = new System.Drawing.Size(35, 21);
            this.tbTipo.TabIndex = 4;
            this.tbTipo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTipo_KeyPress);
            // 
            // tbObservaciones
            // 
            this.tbObservaciones.Location = new System.Drawing.Point(29, 177);
            this.tbObservaciones.MaxLength = 400;
            this.tbObservaciones.Multiline = true;
            this.tbObservaciones.Name = "tbObservaciones";
            this.tbObservaciones.Size = new System.Drawing.Size(199, 63);
            this.tbObservaciones.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 161);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Observaciones:";
            // 
            // tbClaveConf
            // 
            this.tbClaveConf.Location = new System.Drawing.Point(118, 107);
            this.tbClaveConf.MaxLength = 30;
            this.tbClaveConf.Name = "tbClaveConf";
            this.tbClaveConf.PasswordChar = '*';
            this.tbClaveConf.Size = new System.Drawing.Size(94, 20);
            this.tbClaveConf.TabIndex = 3;
            this.tbClaveConf.Leave += new System.EventHandler(this.tbClaveConf_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Confirmar Clave :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(102, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "(A / C - Actualiza/Consulta)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Tipo :";
            // 
            // tbIDUsuario
            // 
            this.tbIDUsuario.Enabled = false;
            this.tbIDUsuario.Location = new System.Drawing.Point(78, 24);
            this.tbIDUsuario.Name = "tbIDUsuario";
            this.tbIDUsuario.ReadOnly = true;
            this.tbIDUsuario.Size = new System.Drawing.Size(94, 20);
            this.tbIDUsuario.TabIndex = 0;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(26, 27);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(21, 13);
            this.label37.TabIndex = 9;
            this.label37.Text = "ID:";
            // 
            // btActUsr
            // 
            this.btActUsr.Location = new System.Drawing.Point(29, 246);
            this.btActUsr.Name = "btActUsr";
            this.btActUsr.Size = new System.Drawing.Size(75, 23);
            this.btActUsr.TabIndex = 5;
            this.btActUsr.Text = "Actualizar";
            this.btActUsr.UseVisualStyleBackColor = true;
            this.btActUsr.Click += new System.EventHandler(this.btActUsr_Click);
            // 
            // btnCancelUsr
            // 
            this.btnCancelUsr.Location = new System.Drawing.Point(159, 246);
            this.btnCancelUsr.Name = "btnCancelUsr";
            this.btnCancelUsr.Size = new System.Drawing.Size(75, 23);
            this.btnCancelUsr.TabIndex = 4;
            this.btnCancelUsr.Text = "Cancelar";
            this.btnCancelUsr.UseVisualStyleBackColor = true;
            this.btnCancelUsr.Click += new System.EventHandler(this.btnCancelUsr_Click);
            // 
            // tbClave
            // 
            this.tbClave.Location = new System.Drawing.Point(78, 79);
            this.tbClave.MaxLength = 30;
            this.tbClave.Name = "tbClave";
            this.tbClave.PasswordChar = '*';
            this.tbClave.Size = new System.Drawing.Size(94, 20);
            this.tbClave.TabIndex = 2;
            // 
            // tbUsuario
            // 
            this.tbUsuario.Location = new System.Drawing.Point(78, 51);
            this.tbUsuario.MaxLength = 15;
            this.tbUsuario.Name = "tbUsuario";
            this.tbUsuario.Size = new System.Drawing.Size(94, 20);
            this.tbUsuario.TabIndex = 1;
            this.tbUsuario.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUsuario_KeyPress);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(26, 82);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(40, 13);
            this.label32.TabIndex = 1;
            this.label32.Text = "Clave :";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(26, 54);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(46, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Usuario:";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Editar";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 55;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remover";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 55;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.HeaderText = "Editar";
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn3.Width = 55;
            // 
            // dataGridViewImageColumn4
            // 
            this.dataGridViewImageColumn4.HeaderText = "Remover";
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn4.Width = 55;
            // 
            // btBorraTodos
            // 
            this.btBorraTodos.Location = new System.Drawing.Point(46, 362);
            this.btBorraTodos.Name = "btBorraTodos";
            this.btBorraTodos.Size = new System.Drawing.Size(149, 23);
            this.btBorraTodos.TabIndex = 12;
            this.btBorraTodos.Text = "Eliminar todos los Usuarios";
            this.btBorraTodos.UseVisualStyleBackColor = true;
            this.btBorraTodos.Click += new System.EventHandler(this.btBorraTodo_Click);
            // 
            // FrmAcUsuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 391);
            this.Controls.Add(this.btBorraTodos);
            this.Controls.Add(this.gbUsr);
            this.Controls.Add(this.DG_Usuarios);
            this.Controls.Add(this.btAgregarUsr);
            this.Controls.Add(this.CmdVolver);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAcUsuarios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ACTUALIZACION DE USUARIOS";
            this.Load += new System.EventHandler(this.FrmAcUsuarios_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Usuarios)).EndInit();
            this.gbUsr.ResumeLayout(false);
            this.gbUsr.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button CmdVolver;
        private System.Windows.Forms.Button btAgregarUsr;
        private System.Windows.Forms.DataGridView DG_Usuarios;
        private System.Windows.Forms.GroupBox gbUsr;
        private System.Windows.Forms.TextBox tbIDUsuario;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button btActUsr;
        private System.Windows.Forms.Button btnCancelUsr;
        private System.Windows.Forms.TextBox tbClave;
        private System.Windows.Forms.TextBox tbUsuario;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private System.Windows.Forms.TextBox tbClaveConf;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbObservaciones;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID_Usr;
        private System.Windows.Forms.DataGridViewTextBoxColumn USUARIO;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tipo;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Usr;
        private System.Windows.Forms.DataGridViewImageColumn Eliminar_Usr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Clave;
        private System.Windows.Forms.DataGridViewTextBoxColumn Observa;
        private System.Windows.Forms.Button btBorraTodos;
        private System.Windows.Forms.ComboBox tbTipo;
    }
}
