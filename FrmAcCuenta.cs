/*
 * Windows Forms screen for browsing, adding, editing and deleting rows of the cuenta table in a
 * SQL Server Compact database, through a connection passed in by the caller. The search controls
 * build a WHERE fragment in the shared field donde, and CargarDatos passes it to
 * NomenclaBL.GetGridCuenta to fill the grid. The field accion_cfg carries the edit mode from the
 * grid's edit click (1) or the add button (2) to the save button, which runs parameterized
 * commands through one shared SqlCeCommand. A delete is refused while rows in nomencla still
 * reference the account.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Data;
using WFInventario.Enti_Mue;
using WFInventario.Logica;

namespace WFInventario
{
	public class FrmAcCuenta : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tbCtaNomb;
		private System.Windows.Forms.GroupBox gbCta;
		private System.Windows.Forms.TextBox tbCuenta;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbDetalle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btActualiza;
		private System.Windows.Forms.Button btnCancelCta;
		private System.Windows.Forms.Button btListado;
		private System.Windows.Forms.Button btAgregarCta;
		private System.Windows.Forms.Button BtnCancelar;
		private System.Windows.Forms.Button btVerCta;
		private System.Windows.Forms.DataGridView DG_ActCta;
		private System.Windows.Forms.ComboBox cbCtaPri;
		private System.Windows.Forms.TextBox tbCtaPri;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
		private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn cuenta;
		private System.Windows.Forms.DataGridViewTextBoxColumn Detalle;
		private System.Windows.Forms.DataGridViewImageColumn Editar_Cta;
		private System.Windows.Forms.DataGridViewImageColumn Eliminar_Cta;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chB_PDF;
		 

			
		#region Variables de instancia
		/// <summary>
		/// Edit mode read by btActualiza_Click: 0 idle, 1 editing a grid row, 2 adding;
		/// btnCancelCta_Click resets it to 0.
		/// </summary>
		private int accion_cfg=0;
		private int currentRow=0;
		/// <summary>
		/// Guard flag, set to 1 while cagar_Inicio rebinds the combo so that SelectedIndexChanged
		/// does not copy a code into tbCtaPri during binding.
		/// </summary>
		private int carga_combo=0;
		
		private string vCuenta="";
		#endregion
		

		#region Objetos Conexion
		private SqlCeCommand cmd = new SqlCeCommand();	
		private SqlCeConnection conex = null;
		DataSet DS = new DataSet();
		/// <summary>
		/// WHERE fragment handed to GetGridCuenta; "1=1" matches every row.
		/// </summary>
		private string donde="1=1";
		private System.ComponentModel.IContainer components = null;
		#endregion
		#region Codigos Generados
		/// <summary>
		/// The connection is stored, not created here, and every query on this form runs on it.
		/// </summary>
		public FrmAcCuenta(SqlCeConnection Conexion)
		{
			
			conex = Conexion;
			InitializeComponent();
			
		}
		//Si Deciden Cancelar la Actualizacion
		void CmdCancelar_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
		#region Cargar Datagrid y Buscar
	
			/// <summary>
			/// Builds donde from the search boxes. Example: code "12" and name "CAJA" give " cuenta
			/// = 12 and detalle LIKE '%CAJA%'". A non-numeric code becomes cuenta = -1. Single
			/// quotes in the name are doubled so they stay literal inside the LIKE string. With
			/// both boxes empty the filter falls back to " 1=1 ".
			/// </summary>
			void btVerCta_Click(object sender, EventArgs e)
		{
			donde="";
			int ctaBusca;
			if (tbCtaPri.Text!="") donde=" cuenta = "+(int.TryParse(tbCtaPri.Text, out ctaBusca) ? ctaBusca : -1) ;
			if (tbCtaNomb.Text!=""){
				string nombBusca=tbCtaNomb.Text.Replace("'", "''");
				if (donde!="") donde=donde+" and detalle LIKE '%"+nombBusca+"%'" ;
				else donde=" detalle LIKE '%"+nombBusca+"%'" ;
			}
			if (donde=="")donde = " 1=1 " ;
			CargarDatos();
		}
		/// <summary>
		/// Rebinds the grid with the current donde; called after a search, a successful save and a
		/// confirmed delete.
		/// </summary>
		private void CargarDatos()
		{
			NomenclaBL ctaBo = new NomenclaBL();
			DG_ActCta.DataSource= ctaBo.GetGridCuenta(conex, donde);
		}
		#endregion

		/// <summary>
		/// "Consulta" and "Actualiza" both hide the add button and the edit and delete columns.
		/// "Administra" or any other value leaves them visible. The grid itself stays empty until a
		/// search runs.
		/// </summary>
		private void FormActCta_Load(object sender, EventArgs e)
		{
			string tipofiltro=ConfigurationManager.AppSettings.Get("TipoUsuario");
			switch (tipofiltro)
			{
				case "Consulta":
					btAgregarCta.Visible=false;
					DG_ActCta.Columns["Editar_Cta"].Visible =false	;
					DG_ActCta.Columns["Eliminar_Cta"].Visible=false;
					
					break;

				case "Actualiza":
					btAgregarCta.Visible=false;
					DG_ActCta.Columns["Editar_Cta"].Visible =false	;
					DG_ActCta.Columns["Eliminar_Cta"].Visible=false;
					
					break;

				case "Administra":
					
					
					break;	
			}
			
			cagar_Inicio();
		}
			private void cagar_Inicio()
		{
			NomenclaBL ctaBo = new NomenclaBL();
			carga_combo=1;// para que no entre al combo de detalle
			cbCtaPri.DataSource = ctaBo.GetAllCuenta(conex);
			cbCtaPri.DisplayMember = "DETALLE";
			cbCtaPri.ValueMember = "CUENTA";
			// Clears the text after binding so no account appears preselected.
			cbCtaPri.Text="";
			carga_combo=0;
		}
		
		
		#region Cargar Datos de las Comobobox con datos de la BD
		/// <summary>
		/// metodo que ejecuta el evento en el momento de realizar la seleccion
		/// con el Combobox
		/// </summary>
		void cbCuentaPri_SelectedIndexChanged(object sender, EventArgs e)
		{
			int indice=0;
			if (cbCtaPri.SelectedIndex != -1&&carga_combo==0) // para que no entre al combo de detalle
			{
				// Walks the items with a counter until it equals SelectedIndex, then copies that
				// item's Org value.
				foreach (Organismo spc in cbCtaPri.Items)
				{
					if (cbCtaPri.SelectedIndex == indice)
					{
						tbCtaPri.Text = spc.Org.ToString();
						vCuenta=spc.Org.ToString();
					}
					indice++;
				}
			}
		}
		#endregion
		/// <summary>
		/// Opens the data panel in add mode with tbCuenta enabled; vCuenta becomes "0" only when
		/// starting from idle.
		/// </summary>
		void btAgregarCta_Click(object sender, EventArgs e)
		{

			tbCuenta.Enabled=true;
			gbCta.Visible=true;
			btAgregarCta.Visible=false;
			btActualiza.Text="Agregar";
			if (accion_cfg==0)
			{
				vCuenta="0";
			}
			accion_cfg=2;
			tbCuenta.Focus();
			
		}
		/// <summary>
		/// Returns to idle and hides and clears the data panel.
		/// </summary>
		void btnCancelCta_Click(object sender, EventArgs e)
		{
			accion_cfg=0;
			btAgregarCta.Visible=true;
			btActualiza.Text="Actualizar";
			limpiar_Cta();
			tbCtaPri.Focus();
		}
		private void limpiar_Cta(){
			vCuenta=String.Empty;
	        tbCuenta.Text = String.Empty;
	        tbDetalle.Text = String.Empty;
	        gbCta.Visible=false;
		}


		/// <summary>
		/// Both boxes must be non-empty before anything runs. In edit mode the count for the code
		/// must be exactly 1 before the UPDATE. In add mode it must be 0 before the INSERT. A
		/// successful write clears and hides the panel. The add button reappears whatever the
		/// outcome.
		/// </summary>
		void btActualiza_Click(object sender, EventArgs e)
		{
			string acciono="N";
		   if (tbCuenta.Text == "")
            {
                MessageBox.Show("Ingresar Cuenta", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbCuenta.Focus();
            }
			else
			{
		
			
            if (tbDetalle.Text == "")
            {
               MessageBox.Show("Ingresar Nombre", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDetalle.Focus();
                
            }
            else
            {
        					if (accion_cfg==1) {
							// Actualizar Cuenta
								try
								{	
									cmd.Connection  = conex;
									int existe=0;

									cmd.CommandText ="SELECT count(*) FROM cuenta where  cuenta = @cuenta";
									cmd.Parameters.Clear();
									cmd.Parameters.AddWithValue("@cuenta", tbCuenta.Text);
									// ExecuteScalar returns the count, which is converted through
									// its string form.
									existe= Convert.ToInt32(cmd.ExecuteScalar().ToString());
									if (existe==1){
										
										cmd.CommandText ="UPDATE cuenta SET detalle = @detalle where  cuenta = @cuenta";
										// @cuenta from the count query is still in the collection,
										// so the UPDATE binds both parameters.
										cmd.Parameters.AddWithValue("@detalle", tbDetalle.Text);
										int regins=cmd.ExecuteNonQuery();
										acciono="S";
										limpiar_Cta();
									}									
									else
									{
										MessageBox.Show("Cuenta Incorrecta", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
									}
								}
								catch(Exception ex) {
									MessageBox.Show("Error: "+ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
								finally {
								}
							}

							// Neither branch changes accion_cfg, so at most one of the two blocks
							// runs per click.
							if (accion_cfg==2){ //AGREGAR CUENTA
							// prueba si existe la cuenta.
								try {
								// estamos utilizando un comando SQL	
								cmd.Connection  = conex;
			
								cmd.CommandText ="SELECT count(*) FROM cuenta where cuenta = @cuenta";
								cmd.Parameters.Clear();
								cmd.Parameters.AddWithValue("@cuenta", tbCuenta.Text);
								int existe= Convert.ToInt32(cmd.ExecuteScalar().ToString());
								if (existe==0){	
									cmd.CommandText ="INSERT INTO cuenta (cuenta, detalle)  "+
									"VALUES(@cuenta, @detalle)";
									cmd.Parameters.AddWithValue("@detalle", tbDetalle.Text);
					   				cmd.ExecuteNonQuery();
					   				acciono="S";
									limpiar_Cta();
								}
								else {
									MessageBox.Show("Cuenta EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
								 
								}
								}
	
								catch(Exception ex) {
									MessageBox.Show("Error: "+ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
								finally {
								}		
							}	
							// acciono becomes "S" only after a successful write, so the grid
							// reloads only then.
							if (acciono=="S"){  
							    	CargarDatos();
							}
							btAgregarCta.Visible=true;
							btActualiza.Text="Actualizar";
		
				
            }
          }
		}
		
		/// <summary>
		/// Handler wired to the combo. Its items are the Cuenta objects from GetAllCuenta. Picking
		/// the third item, for example, copies that item's cuenta number into tbCtaPri and vCuenta.
		/// </summary>
		void cbCtaPri_SelectedIndexChanged(object sender, EventArgs e)
		{
				int indice=0;
			if (cbCtaPri.SelectedIndex != -1&&carga_combo==0) // para que no entre al combo de detalle
			{
				foreach (WFInventario.Enti_Mue.Cuenta spc in cbCtaPri.Items)
				{
					if (cbCtaPri.SelectedIndex == indice)
					{
						tbCtaPri.Text = spc.cuenta.ToString();
						vCuenta=spc.cuenta.ToString();
					}
					indice++;
				}
			}
		}
		/// <summary>
		/// Skipped while the Cancelar button has focus, so leaving the box to close the form raises
		/// no error. Otherwise the typed code is compared as text against each item's cuenta.
		/// </summary>
		void tbCtaPri_Leave(object sender, EventArgs e)
		{
		
				if (BtnCancelar.Focused == false){
					
					// Cleared first so that a name from an earlier match does not remain when the
					// new code has no match.
					cbCtaPri.Text="";//para refrescar
					bool encontre=false;
					foreach(WFInventario.Enti_Mue.Cuenta  cb in cbCtaPri.Items)
					{
						
						
						if(tbCtaPri.Text==cb.cuenta.ToString())
						{
							cbCtaPri.Text=cb.Detalle;
							encontre=true;
							int c =cb.cuenta;
						}
					}
				
					// An empty box is accepted silently. Any unmatched code shows an error and
					// puts the focus back in the box.
					if (encontre==false && tbCtaPri.Text != ""){
							MessageBox.Show("Cuenta inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							tbCtaPri.Focus();
							
					}								
				}	
			}
		
		/// <summary>
		/// RowIndex -1 is the header row and is ignored. The column is recognized by its Name, as
		/// set in InitializeComponent.
		/// </summary>
		private void DG_ActCta_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		 currentRow = e.RowIndex;
			if (currentRow>-1)
			{
			if (this.DG_ActCta.Columns[e.ColumnIndex].Name =="Editar_Cta" )
			{
				tbCuenta.Text =  Convert.ToString( DG_ActCta["cuenta",currentRow].Value) ;
				tbDetalle.Text = Convert.ToString( DG_ActCta["Detalle",currentRow].Value) ;
				btActualiza.Visible=true;
				gbCta.Visible=true;
				// Puts the form in edit mode; the save button then runs the UPDATE path for the
				// copied code.
				accion_cfg=1;
			}
			else
			{
					 if (this.DG_ActCta.Columns[e.ColumnIndex].Name =="Eliminar_Cta" ) 
					 {
					 	DG_ActCta.Rows[currentRow].Selected = true;
					    string CodEli =  Convert.ToString(DG_ActCta["cuenta",currentRow].Value);
					    DialogResult dialog = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
						if(dialog == DialogResult.Yes)
						{
							
					    	try {
					    			cmd.Connection =conex;
					    			cmd.CommandText = "select count(*) from nomencla where Cuenta = @cuenta";
					    			cmd.Parameters.Clear();
					    			// This parameter is also used by the DELETE below, because
					    			// Parameters is not cleared between the two commands.
					    			cmd.Parameters.AddWithValue("@cuenta", CodEli);
					    			string c = cmd.ExecuteScalar().ToString();
					    			int contar =Convert.ToInt32(c);
					    			if (contar==0){
						    			string cons1 = "DELETE FROM cuenta WHERE cuenta = @cuenta";
					    				cmd.CommandText = cons1;
					    				cmd.Connection =conex;
					    				cmd.ExecuteNonQuery();
					    			}
					    			else MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS "+c+" REGISTROS  en Nomenclador ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
				    		}
		    				catch(Exception ex) {
		    					MessageBox.Show("Error: "+ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
		    				}
		    				finally {
		   	 				}	
					    	// The grid reloads after any confirmed delete, including one refused
					    	// because of references.
					    	CargarDatos();					
						}
						
					}
				}	
			}
		}
		

		
		/// <summary>
		/// Needs at least one grid row. It passes the grid's current data source, the report name,
		/// "CU", an empty local donde that hides the field, and "PDF" or "listar" depending on the
		/// checkbox.
		/// </summary>
		void btListado_Click(object sender, EventArgs e)
		{
		string donde="";
			int filas= DG_ActCta.Rows.Count;
			if (filas != 0){
			
				string imprime="listar";
				if (chB_PDF.Checked )imprime="PDF";	    
			    
			    FrmPrintView v = new FrmPrintView( "Rp_CuentaNom.rdlc", DG_ActCta.DataSource, "CU",conex,donde, imprime);
			 	v.ShowDialog();
			}
			else MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

				
		}

		/// <summary>
		/// Releases designer components before the base form disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring. The code boxes take at most 3 characters and the name
		/// box 50, upper-cased. The data panel starts hidden, and the grid columns bind to the
		/// Cuenta and Detalle properties.
		/// </summary>
		void InitializeComponent()
		{
			this.label6 = new System.Windows.Forms.Label();
			this.tbCtaNomb = new System.Windows.Forms.TextBox();
			this.gbCta = new System.Windows.Forms.GroupBox();
			this.tbCuenta = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbDetalle = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btActualiza = new System.Windows.Forms.Button();
			this.btnCancelCta = new System.Windows.Forms.Button();
			this.btListado = new System.Windows.Forms.Button();
			this.btAgregarCta = new System.Windows.Forms.Button();
			this.BtnCancelar = new System.Windows.Forms.Button();
			this.btVerCta = new System.Windows.Forms.Button();
			this.DG_ActCta = new System.Windows.Forms.DataGridView();
			this.cuenta = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Detalle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Editar_Cta = new System.Windows.Forms.DataGridViewImageColumn();
			this.Eliminar_Cta = new System.Windows.Forms.DataGridViewImageColumn();
			this.cbCtaPri = new System.Windows.Forms.ComboBox();
			this.tbCtaPri = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
			this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chB_PDF = new System.Windows.Forms.CheckBox();
			this.gbCta.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DG_ActCta)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(59, 38);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 13);
			this.label6.TabIndex = 76;
			this.label6.Text = "Detalle:";
			// 
			// tbCtaNomb
			// 
			this.tbCtaNomb.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbCtaNomb.Location = new System.Drawing.Point(116, 35);
			this.tbCtaNomb.Name = "tbCtaNomb";
			this.tbCtaNomb.Size = new System.Drawing.Size(346, 20);
			this.tbCtaNomb.TabIndex = 75;
			// 
			// gbCta
			// 
			this.gbCta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gbCta.Controls.Add(this.tbCuenta);
			this.gbCta.Controls.Add(this.label3);
			this.gbCta.Controls.Add(this.tbDetalle);
			this.gbCta.Controls.Add(this.label1);
			this.gbCta.Controls.Add(this.btActualiza);
			this.gbCta.Controls.Add(this.btnCancelCta);
			this.gbCta.Location = new System.Drawing.Point(199, 117);
			this.gbCta.Name = "gbCta";
			this.gbCta.Size = new System.Drawing.Size(485, 108);
			this.gbCta.TabIndex = 74;
			this.gbCta.TabStop = false;
			this.gbCta.Text = "Datos";
			this.gbCta.Visible = false;
			// 
			// tbCuenta
			// 
			this.tbCuenta.Location = new System.Drawing.Point(107, 20);
			this.tbCuenta.MaxLength = 3;
			this.tbCuenta.Name = "tbCuenta";
			this.tbCuenta.Size = new System.Drawing.Size(35, 20);
			this.tbCuenta.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(23, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Cuenta :";
			// 
			// tbDetalle
			// 
			this.tbDetalle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbDetalle.Location = new System.Drawing.Point(107, 42);
			this.tbDetalle.MaxLength = 50;
			this.tbDetalle.Name = "tbDetalle";
			this.tbDetalle.Size = new System.Drawing.Size(348, 20);
			this.tbDetalle.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(23, 45);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Detalle:";
			// 
			// btActualiza
			// 
			this.btActualiza.Location = new System.Drawing.Point(289, 72);
			this.btActualiza.Name = "btActualiza";
			this.btActualiza.Size = new System.Drawing.Size(75, 23);
			this.btActualiza.TabIndex = 4;
			this.btActualiza.Text = "Actualizar";
			this.btActualiza.UseVisualStyleBackColor = true;
			this.btActualiza.Click += new System.EventHandler(this.btActualiza_Click);
			// 
			// btnCancelCta
			// 
			this.btnCancelCta.Location = new System.Drawing.Point(380, 72);
			this.btnCancelCta.Name = "btnCancelCta";
			this.btnCancelCta.Size = new System.Drawing.Size(75, 23);
			this.btnCancelCta.TabIndex = 5;
			this.btnCancelCta.Text = "Cancelar";
			this.btnCancelCta.UseVisualStyleBackColor = true;
			this.btnCancelCta.Click += new System.EventHandler(this.btnCancelCta_Click);
			// 
			// btListado
			// 
			this.btListado.Location = new System.Drawing.Point(63, 6);
			this.btListado.Name = "btListado";
			this.btListado.Size = new System.Drawing.Size(75, 23);
			this.btListado.TabIndex = 73;
			this.btListado.Text = "Listar";
			this.btListado.UseVisualStyleBackColor = true;
			this.btListado.Click += new System.EventHandler(this.btListado_Click);
			// 
			// btAgregarCta
			// 
			this.btAgregarCta.Location = new System.Drawing.Point(644, 33);
			this.btAgregarCta.Name = "btAgregarCta";
			this.btAgregarCta.Size = new System.Drawing.Size(75, 23);
			this.btAgregarCta.TabIndex = 71;
			this.btAgregarCta.Text = "Agregar";
			this.btAgregarCta.UseVisualStyleBackColor = true;
			this.btAgregarCta.Click += new System.EventHandler(this.btAgregarCta_Click);
			// 
			// BtnCancelar
			// 
			this.BtnCancelar.Location = new System.Drawing.Point(644, 333);
			this.BtnCancelar.Name = "BtnCancelar";
			this.BtnCancelar.Size = new System.Drawing.Size(75, 23);
			this.BtnCancelar.TabIndex = 72;
			this.BtnCancelar.Text = "Cancelar";
			this.BtnCancelar.UseVisualStyleBackColor = true;
			this.BtnCancelar.Click += new System.EventHandler(this.CmdCancelar_Click);
			// 
			// btVerCta
			// 
			this.btVerCta.Location = new System.Drawing.Point(467, 32);
			this.btVerCta.Name = "btVerCta";
			this.btVerCta.Size = new System.Drawing.Size(75, 23);
			this.btVerCta.TabIndex = 70;
			this.btVerCta.Text = "Buscar";
			this.btVerCta.UseVisualStyleBackColor = true;
			this.btVerCta.Click += new System.EventHandler(this.btVerCta_Click);
			// 
			// DG_ActCta
			// 
			this.DG_ActCta.AllowUserToAddRows = false;
			this.DG_ActCta.AllowUserToDeleteRows = false;
			this.DG_ActCta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DG_ActCta.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.cuenta,
									this.Detalle,
									this.Editar_Cta,
									this.Eliminar_Cta});
			this.DG_ActCta.Location = new System.Drawing.Point(151, 61);
			this.DG_ActCta.Name = "DG_ActCta";
			this.DG_ActCta.ReadOnly = true;
			this.DG_ActCta.RowHeadersVisible = false;
			this.DG_ActCta.Size = new System.Drawing.Size(568, 260);
			this.DG_ActCta.TabIndex = 69;
			this.DG_ActCta.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_ActCta_CellContentClick);
			// 
			// cuenta
			// 
			this.cuenta.DataPropertyName = "Cuenta";
			this.cuenta.HeaderText = "Cuenta";
			this.cuenta.Name = "cuenta";
			this.cuenta.ReadOnly = true;
			this.cuenta.Width = 50;
			// 
			// Detalle
			// 
			this.Detalle.DataPropertyName = "Detalle";
			this.Detalle.HeaderText = "Detalle";
			this.Detalle.Name = "Detalle";
			this.Detalle.ReadOnly = true;
			this.Detalle.Width = 400;
			// 
			// Editar_Cta
			// 
			this.Editar_Cta.HeaderText = "Editar";
			this.Editar_Cta.Image = ((System.Drawing.Image)(WFInventario.Properties.Resources.change));
			this.Editar_Cta.Name = "Editar_Cta";
			this.Editar_Cta.ReadOnly = true;
			this.Editar_Cta.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Editar_Cta.Width = 55;
			// 
			// Eliminar_Cta
			// 
			this.Eliminar_Cta.HeaderText = "Remover";
			this.Eliminar_Cta.Image = ((System.Drawing.Image)(WFInventario.Properties.Resources.@remove));
			this.Eliminar_Cta.Name = "Eliminar_Cta";
			this.Eliminar_Cta.ReadOnly = true;
			this.Eliminar_Cta.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Eliminar_Cta.Width = 55;
			// 
			// cbCtaPri
			// 
			this.cbCtaPri.FormattingEnabled = true;
			this.cbCtaPri.Location = new System.Drawing.Point(116, 8);
			this.cbCtaPri.Name = "cbCtaPri";
			this.cbCtaPri.Size = new System.Drawing.Size(347, 21);
			this.cbCtaPri.TabIndex = 67;
			this.cbCtaPri.SelectedIndexChanged += new System.EventHandler(this.cbCtaPri_SelectedIndexChanged);
			// 
			// tbCtaPri
			// 
			this.tbCtaPri.Location = new System.Drawing.Point(74, 8);
			this.tbCtaPri.MaxLength = 3;
			this.tbCtaPri.Name = "tbCtaPri";
			this.tbCtaPri.Size = new System.Drawing.Size(33, 20);
			this.tbCtaPri.TabIndex = 66;
			this.tbCtaPri.Leave += new System.EventHandler(this.tbCtaPri_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 13);
			this.label4.TabIndex = 68;
			this.label4.Text = "Cuenta:";
			// 
			// dataGridViewImageColumn1
			// 
			this.dataGridViewImageColumn1.HeaderText = "Editar";
			this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(WFInventario.Properties.Resources.change));
			this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
			this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewImageColumn1.Width = 55;
			// 
			// dataGridViewImageColumn2
			// 
			this.dataGridViewImageColumn2.HeaderText = "Remover";
			this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(WFInventario.Properties.Resources.@remove));
			this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
			this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewImageColumn2.Width = 55;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chB_PDF);
			this.groupBox1.Controls.Add(this.btListado);
			this.groupBox1.Location = new System.Drawing.Point(162, 327);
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
			// FrmAcCuenta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(731, 360);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.tbCtaNomb);
			this.Controls.Add(this.gbCta);
			this.Controls.Add(this.btAgregarCta);
			this.Controls.Add(this.BtnCancelar);
			this.Controls.Add(this.btVerCta);
			this.Controls.Add(this.DG_ActCta);
			this.Controls.Add(this.cbCtaPri);
			this.Controls.Add(this.tbCtaPri);
			this.Controls.Add(this.label4);
			this.Name = "FrmAcCuenta";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Actualizacion de Cuenta";
			this.Load += new System.EventHandler(this.FormActCta_Load);
			this.gbCta.ResumeLayout(false);
			this.gbCta.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DG_ActCta)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
