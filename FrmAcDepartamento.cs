/*
 * Lists, filters, adds, renames and deletes rows of the departamento table through a
 * SqlCeConnection handed in by the caller. Load reads TipoUsuario from the app settings to hide
 * the editing controls, then CargarDatos fills the grid through LocalidadBL.GetGridDepa using the
 * WHERE predicate kept in donde. The search button rebuilds donde. The add button opens the data
 * panel in mode 2, and the grid's edit image opens it in mode 1. btActualiza_Click reads
 * accion_cfg to choose between UPDATE and INSERT. One SqlCeCommand field is reused by the save and
 * delete handlers, and each clears its parameters before use.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using WFInventario.Enti_Mue;

namespace WFInventario
{
    /// <summary>
    /// ABM de la tabla DEPARTAMENTO (DPTO numeric(3,0) PK, NOMBRE nvarchar(25)). Se abre desde
    /// FrmAcUbiGeo con la conexion ya abierta, que este formulario nunca cierra.
    /// </summary>
    public class FrmAcDepartamento : Form
    {
        private System.Windows.Forms.Label label4, label1, label33, label6;
        private System.Windows.Forms.TextBox tbDptoPri, tbNombre, tbDptoDat, tbNombreDat;
        private System.Windows.Forms.Button btVerDpto, btAgregarDpto, btActualiza, btnCancelDat, btListado, BtnCancelar;
        private System.Windows.Forms.DataGridView DG_Dpto;
        private System.Windows.Forms.DataGridViewTextBoxColumn DPTO, NOMBRE;
        private System.Windows.Forms.DataGridViewImageColumn Editar_Dpto, Eliminar_Dpto;
        private System.Windows.Forms.GroupBox gbDatos, groupBox1;
        private System.Windows.Forms.CheckBox chB_PDF;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by the add button and the grid edit click, and reset by btnCancelDat_Click. With 0,
        /// btActualiza_Click only validates and counts, and writes nothing.
        /// </summary>
        private int accion_cfg = 0;     // panel de datos: 0 cerrado, 1 editando, 2 agregando
        /// <summary>
        /// Assigned on every cell click, including the negative header index, before the early
        /// return.
        /// </summary>
        private int currentRow = 0;
        /// <summary>
        /// Stays "X" when TipoUsuario is missing or holds any other value, because the switch has
        /// no default, so the full ABM stays available.
        /// </summary>
        private string MF_TU = "X";     // "C" solo lectura (Consulta, Actualiza), "X" Administra
        /// <summary>
        /// Shared by the save and delete handlers. Each sets Connection and clears Parameters
        /// first, so values from the previous run are not left behind.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        /// <summary>
        /// Only btVerDpto_Click replaces it, so reloads after a save or delete keep the last search
        /// filter.
        /// </summary>
        string donde = "1=1";           // predicado WHERE para GetGridDepa; "1=1" lista todos

        public FrmAcDepartamento(SqlCeConnection Conexion)
        {
            // The connection is only stored here; no query runs until the Load event calls
            // CargarDatos.
            this.conex = Conexion;
            InitializeComponent();
        }

        private void CargarDatos()
        {
            // Turned off so only the four designed columns show. DPTO and NOMBRE bind through
            // DataPropertyName "dpto" and "nombre".
            DG_Dpto.AutoGenerateColumns = false;
            WFInventario.Logica.LocalidadBL locBL = new WFInventario.Logica.LocalidadBL();
            // Each call builds a new list, and assigning it to DataSource replaces every row in
            // the grid.
            List<Departamento> Lista = locBL.GetGridDepa(conex, donde);
            DG_Dpto.DataSource = Lista;
        }

        private void FrmAcDepartamento_Load(object sender, EventArgs e)
        {
            // Igual que FrmAcUbiGeo: Consulta y Actualiza solo consultan, Administra hace el ABM.
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                case "Actualiza":
                    btAgregarDpto.Visible = false;
                    DG_Dpto.Columns["Editar_Dpto"].Visible = false;
                    DG_Dpto.Columns["Eliminar_Dpto"].Visible = false;
                    MF_TU = "C";
                    break;
                case "Administra":
                    MF_TU = "X";
                    break;
            }
            // Runs after the switch, so the first load uses the initial "1=1" and lists every
            // department.
            CargarDatos();
        }

        /// <summary>
        /// Arma el filtro con los cuadros completados, p.ej. " dpto = 3 and nombre LIKE '%CEN%'".
        /// </summary>
        private void btVerDpto_Click(object sender, EventArgs e)
        {
            string filtro = "";
            int nDpto;
            // The code box is trimmed and skipped when blank. Text that is not an integer, such as
            // "A1", shows the error and returns, leaving donde and the grid unchanged.
            if (tbDptoPri.Text.Trim() != "")
            {
                if (!int.TryParse(tbDptoPri.Text.Trim(), out nDpto))
                {
                    MessageBox.Show("Departamento inexistente - Reintente", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDptoPri.Focus();
                    return;
                }
                filtro = " dpto = " + nDpto;
            }
            // Unlike the code box, the name is not trimmed, so a name of only spaces still becomes
            // a LIKE filter. CharacterCasing makes the typed text uppercase.
            if (tbNombre.Text != "")
            {
                // Se duplican las comillas para que el nombre quede dentro del literal SQL.
                string nombreFiltro = tbNombre.Text.Replace("'", "''");
                // Example: with the code box blank and name O'HARA, the filter is " nombre LIKE
                // '%O''HARA%'".
                if (filtro != "") filtro = filtro + " and nombre LIKE '%" + nombreFiltro + "%'";
                else filtro = " nombre LIKE '%" + nombreFiltro + "%'";
            }
            // With both boxes empty, the filter lists every department again.
            if (filtro == "") filtro = " 1=1 ";
            donde = filtro;
            CargarDatos();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btAgregarDpto_Click(object sender, EventArgs e)
        {
            // Add mode re-enables tbDptoDat, which edit mode locks.
            accion_cfg = 2;
            limpiar_Dpto();
            tbDptoDat.Enabled = true;
            btAgregarDpto.Visible = false;
            btActualiza.Text = "Agregar";
            gbDatos.Text = "Ingresando datos";
            gbDatos.Visible = true;
            tbDptoDat.Focus();
        }

        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            // Returns to mode 0. The add button comes back only for users who are not read-only,
            // and the save button's text reverts.
            accion_cfg = 0;
            if (MF_TU != "C") btAgregarDpto.Visible = true;
            btActualiza.Text = "Actualizar";
            limpiar_Dpto();
            gbDatos.Visible = false;
            tbDptoPri.Focus();
        }

        private void limpiar_Dpto()
        {
            tbDptoDat.Text = string.Empty;
            tbNombreDat.Text = string.Empty;
        }

        private void btListado_Click(object sender, EventArgs e)
        {
            // The row count is zero after a search that matched nothing.
            if (DG_Dpto.Rows.Count != 0)
            {
                string tipo = "listar";
                if (chB_PDF.Checked)
                    tipo = "PDF";
                // Passes the grid's current list, so the listing holds exactly the filtered rows.
                // The chB_PDF box starts checked, so tipo defaults to "PDF".
                FrmPrintView PrintView = new FrmPrintView("Rp_UbiGeo.rdlc", DG_Dpto.DataSource, "UG", this.conex, "", tipo);
                PrintView.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Avisa un dato faltante o erroneo y deja el foco en el control.
        private void Aviso(string mensaje, Control foco)
        {
            MessageBox.Show(mensaje, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            foco.Focus();
        }

        /// <summary>
        /// Valida codigo y nombre, luego actualiza el nombre (modo 1) o inserta (modo 2).
        /// El codigo es la clave, por eso no se modifica al editar.
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)
        {
            string Actualizado = "N";
            int nDpto;
            // Checks run in this order: code present, code an integer from 0 to 999, name present.
            // Each failure focuses the offending box. For example, "1000" or "-1" fails the range
            // check.
            if (tbDptoDat.Text.Trim() == "") { Aviso("Ingresar Departamento", tbDptoDat); return; }
            if (!int.TryParse(tbDptoDat.Text.Trim(), out nDpto) || nDpto < 0 || nDpto > 999)
            {
                Aviso("El Departamento debe ser un número de hasta 3 dígitos", tbDptoDat);
                return;
            }
            if (tbNombreDat.Text.Trim() == "") { Aviso("Ingresar Nombre", tbNombreDat); return; }
            try
            {
                cmd.Connection = conex;
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@dpto", nDpto);
                cmd.CommandText = "SELECT count(*) FROM departamento WHERE dpto = @dpto";
                // The number of rows with this code decides which branch may write. The scalar is
                // converted through its string form.
                int existe = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                // @nombre se agrega despues del conteo; el comando reutiliza @dpto.
                cmd.Parameters.AddWithValue("@nombre", tbNombreDat.Text.Trim());
                // Edit needs the row to still exist, since it may have been deleted since the grid
                // loaded. Add needs the code to be free; otherwise it warns and refocuses the code
                // box.
                if (accion_cfg == 1)
                {
                    if (existe != 0)
                    {
                        cmd.CommandText = "UPDATE departamento SET nombre = @nombre WHERE dpto = @dpto";
                        cmd.ExecuteNonQuery();
                        Actualizado = "S";
                    }
                    else
                        MessageBox.Show("Departamento INEXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (accion_cfg == 2)
                {
                    if (existe == 0)
                    {
                        cmd.CommandText = "INSERT INTO departamento (dpto, nombre) VALUES (@dpto, @nombre)";
                        cmd.ExecuteNonQuery();
                        Actualizado = "S";
                    }
                    else
                        Aviso("Departamento EXISTENTE", tbDptoDat);
                }
            }
            catch (Exception sqle)
            {
                // A failed statement leaves Actualizado at "N", so the panel stays open with the
                // entered values.
                MessageBox.Show("Error: " + sqle.ToString(), "Error de Tiempo de Ejecucion",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Solo tras grabar se cierra el panel y se recarga la grilla; si no, queda para corregir.
            if (Actualizado == "S")
            {
                // Reuses the cancel handler to reset the mode, restore the add button and hide the
                // panel before reloading.
                btnCancelDat_Click(sender, e);
                CargarDatos();
            }
        }

        /// <summary>
        /// RowIndex -1 es el encabezado. Las columnas de imagen editan o eliminan la fila.
        /// </summary>
        private void DG_Dpto_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            // RowIndex -1 is the column header and ColumnIndex -1 is the row header, which holds
            // no data.
            if (currentRow < 0 || e.ColumnIndex < 0) return;
            // Convert.ToString yields "" for a null cell value.
            string vDpto = Convert.ToString(DG_Dpto["DPTO", currentRow].Value);
            string vNombre = Convert.ToString(DG_Dpto["NOMBRE", currentRow].Value);
            string columna = DG_Dpto.Columns[e.ColumnIndex].Name;

            if (columna == "Editar_Dpto" && MF_TU != "C")
            {
                tbDptoDat.Text = vDpto;
                tbNombreDat.Text = vNombre;
                // El codigo es la clave del WHERE: se bloquea y solo cambia el nombre.
                tbDptoDat.Enabled = false;
                btAgregarDpto.Visible = false;
                btActualiza.Text = "Actualizar";
                gbDatos.Text = "Modificando datos";
                gbDatos.Visible = true;
                accion_cfg = 1;
                tbNombreDat.Focus();
            }
            else if (columna == "Eliminar_Dpto" && MF_TU != "C")
            {
                // Highlights the row so the user sees which department the question refers to.
                DG_Dpto.Rows[currentRow].Selected = true;
                DialogResult dr = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                if (dr != DialogResult.Yes) return;
                // No se elimina mientras haya distritos o localidades que lo referencian.
                try
                {
                    cmd.Connection = conex;
                    cmd.Parameters.Clear();
                    // A conversion failure here is caught below and shown like any SQL error.
                    cmd.Parameters.AddWithValue("@dpto", Convert.ToInt32(vDpto));
                    // Districts are counted first. Localities are counted only when no districts
                    // exist, and the refusal message shows the blocking count.
                    cmd.CommandText = "SELECT count(*) FROM distrito WHERE dpto = @dpto";
                    string regsDis = cmd.ExecuteScalar().ToString();
                    if (Convert.ToInt32(regsDis) == 0)
                    {
                        cmd.CommandText = "SELECT count(*) FROM localidad WHERE dpto = @dpto";
                        string regsLoc = cmd.ExecuteScalar().ToString();
                        if (Convert.ToInt32(regsLoc) == 0)
                        {
                            cmd.CommandText = "DELETE FROM departamento WHERE dpto = @dpto";
                            cmd.ExecuteNonQuery();
                        }
                        else
                            MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + regsLoc + " REGISTROS EN LOCALIDADES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + regsDis + " REGISTROS EN DISTRITOS ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception sqle)
                {
                    MessageBox.Show("Error: " + sqle.ToString(), "Error de Tiempo de Ejecucion",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reloads after any outcome of the delete attempt, whether deleted, refused or
                // failed, but not when the user answers No.
                CargarDatos();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // base.Dispose also disposes the controls held in the form's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Controles
        // Ayudantes para crear los controles con pocas lineas.
        private static Label NuevoLabel(string nombre, string texto, int x, int y)
        {
            return new Label { Name = nombre, Text = texto, AutoSize = true, Location = new Point(x, y) };
        }

        private static TextBox NuevoTexto(string nombre, int x, int y, int ancho, int largo, int tab)
        {
            // largo becomes MaxLength: 3 for the code boxes and 25 for the name boxes, matching
            // nvarchar(25).
            return new TextBox { Name = nombre, MaxLength = largo, TabIndex = tab, Location = new Point(x, y), Size = new Size(ancho, 20) };
        }

        private static Button NuevoBoton(string nombre, string texto, int x, int y, int tab, EventHandler click)
        {
            // Every button gets the same 75x23 size, and the click handler is attached here, so
            // callers pass it in.
            Button b = new Button { Name = nombre, Text = texto, TabIndex = tab, Location = new Point(x, y), Size = new Size(75, 23), UseVisualStyleBackColor = true };
            b.Click += click;
            return b;
        }

        private static DataGridViewTextBoxColumn NuevaColumna(string nombre, string propiedad, string titulo, int ancho)
        {
            // DataPropertyName ties the column to the bound object's property; the column is
            // read-only because the grid is only used for display.
            return new DataGridViewTextBoxColumn { Name = nombre, DataPropertyName = propiedad, HeaderText = titulo, ReadOnly = true, Width = ancho };
        }

        private static DataGridViewImageColumn NuevaImagen(string nombre, string titulo, Image imagen, int ancho)
        {
            // These columns are unbound and always show the given image. The cell-click handler
            // tells them apart by Name.
            return new DataGridViewImageColumn { Name = nombre, HeaderText = titulo, Image = imagen, ReadOnly = true, Width = ancho };
        }

        /// <summary>
        /// The controls are built by the helpers before BeginInit and SuspendLayout, then
        /// configured and added. gbDatos is added first, so it sits at the front of the z-order and
        /// appears over the grid it overlaps.
        /// </summary>
        private void InitializeComponent()
        {
            // busqueda
            this.label4 = NuevoLabel("label4", "Departamento:", 20, 18);
            this.tbDptoPri = NuevoTexto("tbDptoPri", 105, 15, 40, 3, 0);
            this.label1 = NuevoLabel("label1", "Nombre:", 160, 18);
            this.tbNombre = NuevoTexto("tbNombre", 215, 15, 200, 25, 1);
            this.tbNombre.CharacterCasing = CharacterCasing.Upper;
            this.btVerDpto = NuevoBoton("btVerDpto", "Buscar", 430, 13, 2, this.btVerDpto_Click);
            this.btAgregarDpto = NuevoBoton("btAgregarDpto", "Agregar", 515, 13, 3, this.btAgregarDpto_Click);
            // grilla
            this.DG_Dpto = new DataGridView();
            this.DPTO = NuevaColumna("DPTO", "dpto", "Departamento", 90);
            this.NOMBRE = NuevaColumna("NOMBRE", "nombre", "Nombre", 340);
            this.Editar_Dpto = NuevaImagen("Editar_Dpto", "Editar", global::WFInventario.Properties.Resources.change, 55);
            this.Eliminar_Dpto = NuevaImagen("Eliminar_Dpto", "Remover", global::WFInventario.Properties.Resources.remove, 60);
            // panel de datos
            this.gbDatos = new GroupBox();
            this.label33 = NuevoLabel("label33", "Departamento:", 20, 25);
            this.tbDptoDat = NuevoTexto("tbDptoDat", 110, 22, 40, 3, 0);
            this.label6 = NuevoLabel("label6", "Nombre:", 20, 51);
            this.tbNombreDat = NuevoTexto("tbNombreDat", 110, 48, 290, 25, 1);
            this.tbNombreDat.CharacterCasing = CharacterCasing.Upper;
            this.btActualiza = NuevoBoton("btActualiza", "Actualizar", 244, 78, 2, this.btActualiza_Click);
            this.btnCancelDat = NuevoBoton("btnCancelDat", "Cancelar", 325, 78, 3, this.btnCancelDat_Click);
            // Listar + PDF y Volver
            this.groupBox1 = new GroupBox();
            this.chB_PDF = new CheckBox { Name = "chB_PDF", Text = "PDF", AutoSize = true, Checked = true,
                Location = new Point(9, 11), UseVisualStyleBackColor = true };
            this.btListado = NuevoBoton("btListado", "Listar", 77, 6, 0, this.btListado_Click);
            this.BtnCancelar = NuevoBoton("BtnCancelar", "Volver", 515, 356, 7, this.CmdCancelar_Click);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Dpto)).BeginInit();
            this.gbDatos.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // DG_Dpto
            this.DG_Dpto.AllowUserToAddRows = false;
            this.DG_Dpto.AllowUserToDeleteRows = false;
            this.DG_Dpto.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_Dpto.Columns.AddRange(new DataGridViewColumn[] {
                this.DPTO, this.NOMBRE, this.Editar_Dpto, this.Eliminar_Dpto});
            this.DG_Dpto.Location = new Point(20, 45);
            this.DG_Dpto.Name = "DG_Dpto";
            this.DG_Dpto.ReadOnly = true;
            this.DG_Dpto.RowHeadersVisible = false;
            this.DG_Dpto.Size = new Size(570, 300);
            this.DG_Dpto.TabIndex = 4;
            this.DG_Dpto.CellContentClick += new DataGridViewCellEventHandler(this.DG_Dpto_CellContentClick);
            // gbDatos
            this.gbDatos.BackColor = Color.FromArgb(224, 224, 224);
            this.gbDatos.Controls.AddRange(new Control[] {
                this.label33, this.tbDptoDat, this.label6, this.tbNombreDat, this.btActualiza, this.btnCancelDat});
            this.gbDatos.Location = new Point(90, 110);
            this.gbDatos.Name = "gbDatos";
            this.gbDatos.Size = new Size(430, 110);
            this.gbDatos.TabIndex = 5;
            this.gbDatos.TabStop = false;
            this.gbDatos.Text = "Datos";
            this.gbDatos.Visible = false;
            // groupBox1
            this.groupBox1.Controls.Add(this.chB_PDF);
            this.groupBox1.Controls.Add(this.btListado);
            this.groupBox1.Location = new Point(20, 350);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(158, 32);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // FrmAcDepartamento
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(610, 392);
            this.Controls.Add(this.gbDatos);
            this.Controls.AddRange(new Control[] {
                this.DG_Dpto, this.label4, this.tbDptoPri, this.label1, this.tbNombre,
                this.btVerDpto, this.btAgregarDpto, this.groupBox1, this.BtnCancelar});
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmAcDepartamento";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Actualización de Departamentos";
            this.Load += new EventHandler(this.FrmAcDepartamento_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_Dpto)).EndInit();
            this.gbDatos.ResumeLayout(false);
            this.gbDatos.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
