/*
 * Lets the user search, list, add, edit and delete locality records, each keyed by department,
 * district and locality codes. Search fields filter the grid through the shared `donde` condition,
 * which CargarDatos passes to LocalidadBL.ObtenerGrid. Linked combo boxes and code text boxes fill
 * each other in cascade, from department to district to locality. The `carga_combo` flag mutes
 * selection handlers while a combo is being rebound. A hidden data panel is reused for both adding
 * and editing, with `accion_cfg` selecting the mode. The shared `cmd` command runs the checks,
 * deletes, updates and inserts on the connection given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Logica;
using System.Configuration;

namespace WFInventario
{
    public partial class FrmAcUbiGeo : Form
    {
      
        /// <summary>
        /// Panel mode read by btActualiza_Click: 0 means the panel is idle (initial value, reset by
        /// btnCancelDat), 1 means editing a grid row, 2 means adding a new locality.
        /// </summary>
        private int accion_cfg = 0;
        /// <summary>
        /// Row index of the last grid cell clicked; the header row gives -1, which the click
        /// handler ignores.
        /// </summary>
        private int currentRow = 0;


        /// <summary>
        /// Department, district and locality codes of the last clicked grid row, kept as text. They
        /// are used by the delete checks and by the update's test for whether the key changed.
        /// </summary>
        private string vDpto = "";
        private string vDis = "";
        private string vLoc = "";
        /// <summary>
        /// idDistrito of the district most recently resolved by any district combo or Leave
        /// handler. It is written into the new row by the insert branch of btActualiza_Click.
        /// </summary>
        private int vID_Dis = 0;
        
        /// <summary>
        /// A single command object reused for every query. Each use resets Connection, and most
        /// call Parameters.Clear first, so parameters from an earlier statement are not carried
        /// over.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        /// <summary>
        /// Set to 1 while a combo's DataSource is being assigned. Binding raises
        /// SelectedIndexChanged, and the handlers check this flag so they do not cascade loads or
        /// overwrite text boxes during binding.
        /// </summary>
        int carga_combo = 0;
        /// <summary>
        /// WHERE condition for the grid, kept between calls so that reloads after a delete or
        /// update repeat the last search or drill-down; "1=1" matches every row.
        /// </summary>
        string donde = "1=1";
        WFInventario.Logica.LocalidadBL LOC_BL = new WFInventario.Logica.LocalidadBL();

        /// <summary>
        /// The connection is only stored and handed on to LocalidadBL calls, the shared command and
        /// child forms; the shown code never opens or closes it.
        /// </summary>
        public FrmAcUbiGeo(SqlCeConnection Conexion)
        {
            this.conex = Conexion;
            InitializeComponent();
        }

        private void CargarDatos()
        {
            // With auto-generation off, only the designer's columns appear, and they are bound to
            // Localidad properties through their DataPropertyName values.
            DG_UbiGeo.AutoGenerateColumns = false;
            WFInventario.Logica.LocalidadBL locBL = new Logica.LocalidadBL();
            List<WFInventario.Enti_Mue.Localidad> Loca = new List<WFInventario.Enti_Mue.Localidad>();

            // Reloads the whole list using the current `donde`; the grid shows the list object as
            // a whole, replacing the previous one.
            Loca = locBL.ObtenerGrid(conex,donde);

            DG_UbiGeo.DataSource = Loca;
        }

        private void btVerUbigeo_Click(object sender, EventArgs e)
        {
            // Builds the WHERE clause from the four search fields, joining the non-empty ones with
            // "and". For example, dpto "3", district empty, loc "12" and name "SAN" give " dpto =
            // 3 and loc = 12 and nombre LIKE '%SAN%'".
            string filtro = "";
            int nDpto, nDis, nLoc;
            if (this.tbDptoPri.Text != "")
            {
                // Each code must parse as an integer; otherwise the search stops with a message
                // and focus returns to that field, leaving `donde` unchanged.
                if (!int.TryParse(tbDptoPri.Text, out nDpto))
                {
                    MessageBox.Show("Departamento inexistente - Reintente", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDptoPri.Focus();
                    return;
                }
                filtro = " dpto = " + nDpto;
            }
            if (this.tbDisPri.Text != "")
            {
                if (!int.TryParse(tbDisPri.Text, out nDis))
                {
                    MessageBox.Show("Distrito inexistente - Reintente", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDisPri.Focus();
                    return;
                }
                if (filtro != "") filtro = filtro + " and dis = " + nDis;
                else filtro = " dis = " + nDis;
            }
            if (this.tbLocPri.Text != "")
            {
                if (!int.TryParse(tbLocPri.Text, out nLoc))
                {
                    MessageBox.Show("Localidad inexistente - Reintente", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbLocPri.Focus();
                    return;
                }
                if (filtro != "") filtro = filtro + " and loc = " + nLoc;
                else filtro = " loc = " + nLoc;
            }
            if (this.tbNombre.Text != "")
            {
                // Doubling each single quote keeps a name such as O'HARA inside the SQL string
                // literal: it becomes 'O''HARA'.
                string nombreFiltro = tbNombre.Text.Replace("'", "''");
                if (filtro != "") filtro = filtro + " and nombre LIKE '%" + nombreFiltro + "%'";
                else filtro = " nombre LIKE '%" + nombreFiltro + "%'";
            }
            
            // With every field empty, the filter becomes " 1=1 ", so the grid lists all
            // localities.
            if (filtro == "") filtro=" 1=1 ";
            donde = filtro;
            CargarDatos();
           
        }

        private void CmdCancelar_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormUbiGeo_Load(object sender, EventArgs e)
        {
            // Both "Consulta" and "Actualiza" hide the ABM buttons, the add button and the edit
            // and remove columns. "Administra", a missing setting or any other value leaves
            // everything visible.
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                    btABMDep.Visible = false;
                    btABMDis.Visible = false;
                    btAgregarUG.Visible = false;
                    DG_UbiGeo.Columns["Editar_Loc"].Visible = false;
                    DG_UbiGeo.Columns["Eliminar_Loc"].Visible = false;
                    break;

                case "Actualiza":
                    btABMDep.Visible = false;
                    btABMDis.Visible = false;
                    btAgregarUG.Visible = false;
                    DG_UbiGeo.Columns["Editar_Loc"].Visible = false;
                    DG_UbiGeo.Columns["Eliminar_Loc"].Visible = false;
                    break;
                case "Administra":
                    break;
            }
            // Department data must be loaded before any cascade can work, because every later
            // combo is filled from a department or district chosen here.
            cagar_Inicio();
        }

     
        private void cagar_Inicio()
        {
            WFInventario.Logica.LocalidadBL locBL = new Logica.LocalidadBL();

            // The flag is raised before binding so that cbDptoPri_SelectedIndexChanged ignores the
            // selection changes that binding causes. Clearing Text afterwards starts the combo
            // with no department shown.
            carga_combo = 1;
            cbDptoPri.DataSource = locBL.GetAllDepa(conex);
            cbDptoPri.DisplayMember = "NOMBRE";
            cbDptoPri.ValueMember = "DPTO";
            cbDptoPri.Text = "";
            carga_combo = 0;
        }

        #region  Seleccion de Departamento,Distrito,Localidad y Set Texbox
        private void cbDptoPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Contador = 0;            
            int nDpto = 0;
            // Only user selections count: binding in progress is filtered out by `carga_combo`,
            // and a cleared combo gives SelectedIndex -1.
            if (cbDptoPri.SelectedIndex != -1 && carga_combo == 0)
            {
                // Walks Items to find the element at SelectedIndex; for example, index 2 picks the
                // third department. Its code goes to the text box and drives the district load.
                foreach (WFInventario.Enti_Mue.Departamento d in cbDptoPri.Items)
                {
                    if (cbDptoPri.SelectedIndex == Contador)
                    {
                        tbDptoPri.Text = d.dpto.ToString();
                        nDpto = d.dpto;
                    }
                    Contador += 1;
                }
                LoadComboDistrito(nDpto);
            }

        }
        #endregion

        #region  Load ComboBox Distrito-Localidad

        /// <summary>
        /// Takes a department code, not an internal id, and fills the district combo with that
        /// department's districts.
        /// </summary>
        private void LoadComboDistrito(int DptoID)
        {
            carga_combo = 1;
            WFInventario.Logica.LocalidadBL locBL = new Logica.LocalidadBL();
            cbDisPri.DataSource = locBL.GetAllDistri(conex, DptoID);
            cbDisPri.DisplayMember = "NOMBRE";
            cbDisPri.ValueMember = "idDISTRITO";
            cbDisPri.Text = "";
            carga_combo = 0;
        }

        /// <summary>
        /// Shows the district code `dis` in the text box but passes the internal `idDistrito` to
        /// the locality load, because localities are fetched by district id.
        /// </summary>
        private void cbDisPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Contador = 0;
            int nDis = 0;
            if (cbDisPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (WFInventario.Enti_Mue.Distrito d in cbDisPri.Items)
                {
                    if (cbDisPri.SelectedIndex == Contador)
                    {
                        tbDisPri.Text = d.dis.ToString();
                        nDis = d.idDistrito;
                    }
                    Contador += 1;
                }
                LoadComboLocalidad(nDis);
            }
        }

        /// <summary>
        /// Takes a district's internal id and fills the locality combo with that district's
        /// localities, muting the selection handler while it binds.
        /// </summary>
        private void LoadComboLocalidad(int DisID)
        {
            carga_combo = 1;
            WFInventario.Logica.LocalidadBL locBL = new Logica.LocalidadBL();
            cbLocPri.DataSource = locBL.GetAllLoca(conex, DisID);
            cbLocPri.DisplayMember = "NOMBRE";
            cbLocPri.ValueMember = "idDISTRITO";
            cbLocPri.Text = "";
            carga_combo = 0;
        }

        /// <summary>
        /// Only mirrors the chosen locality's code into tbLocPri; no further combo depends on it.
        /// </summary>
        private void cbLocPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Contador = 0;
            if (cbLocPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (WFInventario.Enti_Mue.Localidad l in cbLocPri.Items)
                {
                    if (cbLocPri.SelectedIndex == Contador)
                    {
                        tbLocPri.Text = l.loc.ToString();
                    }
                    Contador += 1;
                }
            }
        } 
        #endregion

        #region  Set Texbox Departamento-Distrito-Localidad

        /// <summary>
        /// Resolves a typed department code into its name and reloads districts. It is skipped when
        /// focus moved to the Cancel button, so closing the form does not raise an error message.
        /// </summary>
        private void tbDptoPri_Leave(object sender, EventArgs e)
        {

            if (!BtnCancelar.Focused)
            {
                cbDptoPri.Text = "";
                bool esta = false;
                foreach (WFInventario.Enti_Mue.Departamento d in cbDptoPri.Items)
                {
                    // Matching is by exact text against the code's decimal form: "5" matches
                    // department 5, but "05" or " 5" does not and produces the error.
                    if (tbDptoPri.Text == d.dpto.ToString())
                    {
                        cbDptoPri.Text = d.nombre;
                        esta = true;


                        int nDpto = d.dpto;
                        LoadComboDistrito(nDpto);
                        // A new department invalidates any district and locality already entered,
                        // so those fields are cleared and focus moves on to the district code.
                        tbDisPri.Text = "";
                        cbDisPri.Text = "";
                        tbLocPri.Text = "";
                        cbLocPri.Text = "";
                        tbDisPri.Focus();

                    }

                }
                // An empty code is allowed and just leaves the combo blank; only a non-empty code
                // with no match is reported.
                if (!esta && tbDptoPri.Text != "")
                {
                    MessageBox.Show("Departamento inexistente - Reintente", "Error",

MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDptoPri.Focus();
                }
            }

        }

        /// <summary>
        /// Same resolution as for departments. On a match it also records `vID_Dis` and reloads
        /// localities for that district, clearing any locality already entered.
        /// </summary>
        private void tbDisPri_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused)
            {
                cbDisPri.Text = "";
                bool esta = false;
                foreach (WFInventario.Enti_Mue.Distrito d in cbDisPri.Items)
                {
                    if (tbDisPri.Text == d.dis.ToString())
                    {
                        cbDisPri.Text = d.nombre;
                        esta = true;
                        vID_Dis = d.idDistrito;


                        LoadComboLocalidad(vID_Dis);

                        tbLocPri.Text = "";
                        cbLocPri.Text = "";
                        tbLocPri.Focus();
                    }
                }
                if (!esta && tbDisPri.Text != "")
                {
                    MessageBox.Show("Distrito inexistente - Reintente", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDisPri.Focus();
                }
            }
        }

        /// <summary>
        /// Resolves a typed locality code against the loaded localities and, on a match, moves
        /// focus to the search button.
        /// </summary>
        private void tbLocPri_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused)
            {
                cbLocPri.Text = "";
                bool esta = false;
                foreach (WFInventario.Enti_Mue.Localidad l in cbLocPri.Items)
                {
                    if (tbLocPri.Text == l.loc.ToString())
                    {
                        cbLocPri.Text = l.nombre;
                        esta = true;
                        this.btVerUbigeo.Focus();
                        
                    }
                }
                if (!esta && tbLocPri.Text != "")
                {
                    MessageBox.Show("Localidad inexistente - Reintente", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbLocPri.Focus();
                }
            }
        } 
        #endregion

        /// <summary>
        /// Sends the grid's current data source, that is the last filtered list, to FrmPrintView.
        /// An empty grid shows a message instead.
        /// </summary>
        private void btListado_Click(object sender, EventArgs e)
        {
            String donde_sel = "";            
            int num_regs = DG_UbiGeo.Rows.Count;
            if (num_regs != 0 )
            {
                string tipo = "listar";
                // The checkbox chooses the mode string passed to the print view: "PDF" when
                // checked, otherwise "listar".
                if (chB_PDF.Checked)
                    tipo = "PDF";
                FrmPrintView PrintView = new FrmPrintView("Rp_UbiGeo.rdlc", DG_UbiGeo.DataSource, "UG", this.conex, donde_sel,tipo);
                PrintView.ShowDialog();
            }
            else
                System.Windows.Forms.MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region  Botones ABM y Agregar
        private void button2_Click(object sender, EventArgs e)
        {
            FrmAcDepartamento ABMDep = new FrmAcDepartamento(this.conex);
            ABMDep.Show();
        }
        /// <summary>
        /// Opens the data panel in add mode, with the ID field hidden and the action button
        /// relabelled "Agregar".
        /// </summary>
        private void btAgregarUG_Click(object sender, EventArgs e)
        {
            cbDptoDat.Enabled = true;
            tbDptoDat.Enabled = true;
            cbDisDat.Enabled = true;
            tbDisDat.Enabled = true;
            gbUGDat.Visible = true;
            this.btAgregarUG.Visible = false;
            this.lbID.Visible = false;
            this.tbID.Visible = false;
            this.btActualiza.Text = "Agregar";
            tbDptoDat.Text = "";
            tbDisDat.Text = "";
            // Departments are reloaded only when the panel was idle (mode 0), which is the initial
            // value and the value that btnCancelDat sets.
            if (accion_cfg == 0)
            {
                LoadCbDptoDat();
                cbDptoDat.Text = "";

            }
            // Mode 2 makes btActualiza_Click run the insert branch.
            accion_cfg = 2;
            tbDptoDat.Focus();
        } 
        #endregion


        #region  Selecion Departmento-Distrito y Load Combo para gbDatos
        /// <summary>
        /// Fills the panel's department combo the same way cagar_Inicio fills the search combo,
        /// with selection events muted during binding.
        /// </summary>
        private void LoadCbDptoDat()
        {
            WFInventario.Logica.LocalidadBL locBL = new Logica.LocalidadBL();
            carga_combo = 1;
            cbDptoDat.DataSource = locBL.GetAllDepa(conex);
            cbDptoDat.DisplayMember = "NOMBRE";
            cbDptoDat.ValueMember = "DPTO";
            cbDptoDat.Text = "";
            carga_combo = 0;

        }

        /// <summary>
        /// Panel version of the department cascade: writes the chosen code to tbDptoDat and loads
        /// that department's districts into cbDisDat.
        /// </summary>
        private void cbDptoDat_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Contador = 0;
            int nDpto = 0;
            if (cbDptoDat.SelectedIndex != -1 && carga_combo == 0)
            {

                foreach (WFInventario.Enti_Mue.Departamento d in cbDptoDat.Items)
                {
                    if (cbDptoDat.SelectedIndex == Contador)
                    {
                        tbDptoDat.Text = d.dpto.ToString();
                        nDpto = d.dpto;
                    }
                    Contador += 1;
                }
                LoadComboDisDat(nDpto);
            }

        }

        /// <summary>
        /// Takes a department code and rebinds the panel's district combo, muting its handler while
        /// binding.
        /// </summary>
        private void LoadComboDisDat(int DptoID)
        {
            carga_combo = 1;
            WFInventario.Logica.LocalidadBL locBL = new Logica.LocalidadBL();
            cbDisDat.DataSource = locBL.GetAllDistri(conex, DptoID);
            cbDisDat.DisplayMember = "NOMBRE";
            cbDisDat.ValueMember = "idDISTRITO";
            cbDisDat.Text = "";
            carga_combo = 0;
        }

        /// <summary>
        /// Besides showing the district code, records `vID_Dis`, which the insert branch stores as
        /// the new locality's idDistrito.
        /// </summary>
        private void cbDisDat_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            int Contador = 0;
            int nDis = 0;
            if (cbDisDat.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (WFInventario.Enti_Mue.Distrito d in cbDisDat.Items)
                {
                    if (cbDisDat.SelectedIndex == Contador)
                    {
                        tbDisDat.Text = d.dis.ToString();
                        nDis = d.idDistrito;
                        vID_Dis = d.idDistrito;
                    }
                    Contador += 1;
                }
            }
        } 
        #endregion


        /// <summary>
        /// Skipped when either Cancel button has focus, so cancelling the panel or the form does
        /// not trigger lookups or error messages.
        /// </summary>
        private void tbDptoDat_Leave(object sender, EventArgs e)
        {


            if (!BtnCancelar.Focused && !btnCancelDat.Focused)
            {
                cbDptoDat.Text = "";
                bool esta = false;
                foreach (WFInventario.Enti_Mue.Departamento d in cbDptoDat.Items)
                {
                    if (tbDptoDat.Text == d.dpto.ToString())
                    {
                        cbDptoDat.Text = d.nombre;
                        esta = true;

                        // A matched department reloads the panel's districts and clears the
                        // district and locality fields, which now belong to a different
                        // department.
                        int nDpto = d.dpto;
                        LoadComboDisDat(nDpto);
                        tbDisDat.Text = "";

                        cbDisDat.Text = "";
                        tbDisDat.Focus();
                        tbLocDat.Text = "";
                    }
                }
                if (!esta && tbDptoDat.Text != "")
                {
                    MessageBox.Show("Departamento inexistente - Reintente", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbDptoDat.Focus();
                }
            }
        }

        /// <summary>
        /// Delegates to carga_cbDisDat, which the edit flow also calls directly.
        /// </summary>
        private void tbDisDat_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused && !btnCancelDat.Focused)
            {
                carga_cbDisDat();
            }
        }

        /// <summary>
        /// Looks up the typed district code among the loaded districts. On a match it shows the
        /// name, records `vID_Dis` and clears the locality field; an unknown non-empty code is
        /// reported.
        /// </summary>
        private void carga_cbDisDat()
        {
            cbDisDat.Text = "";
            bool esta = false;
            foreach (WFInventario.Enti_Mue.Distrito d in cbDisDat.Items)
            {
                if (tbDisDat.Text == d.dis.ToString())
                {
                    cbDisDat.Text = d.nombre;
                    esta = true;
                    vID_Dis = d.idDistrito;
                    tbLocDat.Text = "";
                    tbLocDat.Focus();
                }
            }
            if (!esta && tbDisDat.Text != "")
            {
                MessageBox.Show("Distrito inexistente - Reintente", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDisDat.Focus();
            }
        }

        #region Boton Cancelar y Limpiar gbDatos
        /// <summary>
        /// Returns the panel to idle: mode 0, add button shown again, button text and ID field
        /// restored, fields cleared and panel hidden.
        /// </summary>
        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            this.btAgregarUG.Visible = true;
            this.btActualiza.Text = "Actualizar";
            this.lbID.Visible = true;
            this.tbID.Visible = true;
            limpiar_UG();
            tbDptoPri.Focus();
        }

        /// <summary>
        /// Clears every panel field and hides the panel; it does not change `accion_cfg`.
        /// </summary>
        private void limpiar_UG()
        {
            tbID.Text = String.Empty;
            tbDptoDat.Text = String.Empty;
            tbDisDat.Text = String.Empty;
            tbLocDat.Text = String.Empty;
            tbNombreDat.Text = String.Empty;
            cbDptoDat.Text = String.Empty;
            cbDisDat.Text = String.Empty;
            gbUGDat.Visible = false;
        } 
        #endregion
       

        #region  AccionDel boton Remover y Editar

        private void DG_UbiGeo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                // Indices follow the designer's column order: 0 DPTO, 1 DIS, 2 LOC, 3 NOMBRE, then
                // the hidden 4 idLocalidad and 5 idDistrito. Hidden columns still hold their bound
                // values.
                vDpto = (Convert.ToString(DG_UbiGeo[0, currentRow].Value));
                vDis = (Convert.ToString(DG_UbiGeo[1, currentRow].Value));
                vLoc = (Convert.ToString(DG_UbiGeo[2, currentRow].Value));

                string vNombre = (Convert.ToString(DG_UbiGeo[3, currentRow].Value));

                string vidLoc = (Convert.ToString(DG_UbiGeo[4, currentRow].Value));

                string vidDis = (Convert.ToString(DG_UbiGeo[5, currentRow].Value));
                string vidDpto = (Convert.ToString(DG_UbiGeo[6, currentRow].Value));
                string error = (Convert.ToString(DG_UbiGeo[7, currentRow].Value));
                // Clicking a department cell narrows the grid to that department, and the filter
                // stays in `donde` for later reloads.
                if (DG_UbiGeo.Columns[e.ColumnIndex].Name == "DPTO")
                {
                    donde = " dpto =" + vDpto;
                    CargarDatos();
                }
                else if (DG_UbiGeo.Columns[e.ColumnIndex].Name == "DIS")
                {
                    // Clicking a district cell narrows the grid to that department and district;
                    // for example, dpto 3 and dis 7 give " dpto =3 AND dis =7".
                    donde = " dpto =" + vDpto + " AND dis =" + vDis;
                    CargarDatos();
                }
                else if (DG_UbiGeo.Columns[e.ColumnIndex].Name == "Editar_Loc")
                {
                    this.lbID.Visible = true;
                    this.tbID.Visible = true;
                    // tbID keeps the idLocalidad that the UPDATE statement targets.
                    tbID.Text = vidLoc;

                    tbDptoDat.Text = vDpto;

                    LoadCbDptoDat();
                    // carga_cbDptoDat clears the district and locality boxes as part of resolving
                    // the department. That is why the district code is written only after this
                    // call.
                    carga_cbDptoDat();
                    tbDisDat.Text = vDis;

                    LoadComboDisDat(Convert.ToInt32(vDpto));

                    // carga_cbDisDat sets `vID_Dis` and clears tbLocDat, so the locality code and
                    // name are filled in afterwards.
                    carga_cbDisDat();

                    tbLocDat.Text = vLoc;

                    tbNombreDat.Text = vNombre;

                    this.btAgregarUG.Visible = false;
                    this.btActualiza.Visible = true;
                    gbUGDat.Visible = true;
                    // Mode 1 makes btActualiza_Click run the update branch for this row.
                    accion_cfg = 1;

                }
                else if (DG_UbiGeo.Columns[e.ColumnIndex].Name == "Eliminar_Loc")
                {
                    DG_UbiGeo.Rows[currentRow].Selected = true;
                    DialogResult dr = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        try
                        {
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            // A locality is deleted only when no inmuebles row uses its
                            // department/district/locality codes and no muebles row uses its
                            // idLocalidad. Otherwise a message reports the count that blocks it.
                            cmd.CommandText = "select count(*) from inmuebles where dpt = " + vDpto + " and dist = " + vDis + " and ciu = " + vLoc;
                            string regs = cmd.ExecuteScalar().ToString();
                            int regInm = Convert.ToInt32(regs);
                            if (regInm == 0)
                            {
                                cmd.Connection = conex;
                                cmd.CommandText = "select count(*) from muebles where idLocalidad = "+vidLoc;
                                string regsMue = cmd.ExecuteScalar().ToString();
                                int regMue = Convert.ToInt32(regsMue);
                                if (regMue == 0)
                                {
                                    string query = "DELETE FROM localidad WHERE idLocalidad = " + vidLoc;
                                    cmd.CommandText = query;
                                    cmd.Connection = conex;
                                    cmd.ExecuteNonQuery();
                                }
                                else
                                    System.Windows.Forms.MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + regsMue + " REGISTROS EN MUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                System.Windows.Forms.MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + regs + " REGISTROS EN INMUEBLES ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception sqle)
                        {
                            // Any failure in the checks or the delete is shown with the exception
                            // text, and the grid is still reloaded.
                            System.Windows.Forms.MessageBox.Show("Error: " + sqle.ToString(),
                                    "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                        }
                        // Reloads with the current `donde`, so a deleted row disappears while the
                        // active filter is kept.
                        CargarDatos();
                    }
                }

            }
        }

        /// <summary>
        /// Resolves tbDptoDat into a department name and reloads the panel's districts, without the
        /// cancel-focus check of tbDptoDat_Leave, for use from the edit flow.
        /// </summary>
        private void carga_cbDptoDat()
        {
            cbDptoDat.Text = "";
            bool esta = false;
            foreach (WFInventario.Enti_Mue.Departamento d in cbDptoDat.Items)
            {
                if (tbDptoDat.Text == d.dpto.ToString())
                {
                    cbDptoDat.Text = d.nombre;
                    esta = true;
                    int nDpto = d.dpto;
                    LoadComboDisDat(nDpto);
                    tbDisDat.Text = "";
                    cbDisDat.Text = "";
                    tbLocDat.Text = "";
                    tbDisDat.Focus();
                }
            }
            if (!esta && tbDptoPri.Text != "")
            {
                MessageBox.Show("Departamento inexistente - Reintente", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbDptoDat.Focus();
            }
        } 
        #endregion

        #region Botones Actualizar|Agregar Localidad

        /// <summary>
        /// The panel's confirm button, whose meaning depends on `accion_cfg`.
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)

        {
            string Actualizado = "N";
            // Checks run in order (department, district, locality code, name). The first empty one
            // shows a message, moves focus there and stops the save.
            if (cbDptoDat.Text == null || cbDptoDat.Text == "")
            {
                MessageBox.Show("Ingresar Departamento", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbDptoDat.Focus();
            }
            else
                if (cbDisDat.Text == null || cbDisDat.Text == "")
                {
                    MessageBox.Show("Ingresar Distrito", "ERROR",
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cbDisDat.Focus();
                }
                else
                    if (tbLocDat.Text == null || tbLocDat.Text == "")
                    {
                        MessageBox.Show("Ingresar Localidad", "ERROR",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tbLocDat.Focus();
                    }
                    else
                        if (tbNombreDat.Text == null || tbNombreDat.Text == "")
                        {
                            MessageBox.Show("Ingresar Nombre", "ERROR",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbNombreDat.Focus();
                        }
                        else
                        {
                            if (accion_cfg == 1)
                            {


                                try
                                {


                                    cmd.Connection = conex;
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("@dpto", tbDptoDat.Text);
                                    cmd.Parameters.AddWithValue("@dis", tbDisDat.Text);
                                    cmd.Parameters.AddWithValue("@loc", tbLocDat.Text);

                                    int existe = 0;

                                    // The duplicate count runs only when the department/district
                                    // pair or the locality code differs from the row being edited.
                                    // For example, changing only the name keeps `existe` at 0, so
                                    // the record is not counted as a duplicate of itself.
                                    if (!(tbDptoDat.Text == vDpto && tbDisDat.Text == vDis) || !(tbLocDat.Text == vLoc))
                                    {
                                        cmd.CommandText = "SELECT count(*) FROM localidad where  dpto =@dpto AND dis=@dis AND loc=@loc";
                                        existe = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                                    }

                                    if (existe == 0)
                                    {
                                        // The name parameter is added after the count query, so
                                        // that query runs with only the three key parameters.
                                        cmd.Parameters.AddWithValue("@nombre", tbNombreDat.Text);
                                        cmd.CommandText = "UPDATE localidad SET dpto =@dpto, dis=@dis, loc=@loc"
                                                + ", nombre=@nombre where  idLocalidad=" + tbID.Text;


                                        int res1 = cmd.ExecuteNonQuery();

                                        // Marks success so the grid is reloaded after the branch
                                        // finishes; the panel is cleared and hidden.
                                        Actualizado = "S";
                                        limpiar_UG();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Localidad EXISTENTE", "ERROR",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        tbDptoDat.Focus();
                                    }
                                }
                                catch (Exception sqle)
                                {
                                    MessageBox.Show("Error: " + sqle.ToString(),
                                            "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                finally
                                {

                                }
                            }
                            else
                                if (accion_cfg == 2)
                                {
                                    //Agregar

                                    try
                                    {
                                        cmd.Connection = conex;
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@dpto", tbDptoDat.Text);
                                        cmd.Parameters.AddWithValue("@dis", tbDisDat.Text);
                                        cmd.Parameters.AddWithValue("@loc", tbLocDat.Text);

                                        cmd.CommandText = "SELECT count(*) FROM localidad where  dpto =@dpto AND dis=@dis AND loc=@loc";

                                        // Adding a locality is refused when another row already
                                        // has the same department, district and locality codes.
                                        int existe = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                                        if (existe == 0)
                                        {
                                            // The new idLocalidad is the current maximum plus one;
                                            // for example, a maximum of 57 gives 58.
                                            int vIdMax = new WFInventario.Logica.NomenclaBL().MAX_IDlocalidad(conex) + 1;

                                            cmd.Parameters.AddWithValue("@nombre", tbNombreDat.Text);
                                            // `vID_Dis` is the district last resolved in the
                                            // panel, either picked in cbDisDat or typed and
                                            // matched in tbDisDat.
                                            cmd.CommandText = "INSERT INTO localidad (dpto,dis,loc,nombre,idLocalidad, idDistrito)  VALUES("
                                                + "@dpto,@dis,@loc,@nombre"
                                                + "," + vIdMax + "," + vID_Dis + ")";

                                            cmd.ExecuteNonQuery();
                                            Actualizado = "S";
                                            limpiar_UG();
                                        }
                                        else
                                        {
                                            MessageBox.Show("Localidad EXISTENTE", "ERROR",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            tbDptoDat.Focus();
                                        }
                                    }
                                    catch (Exception sqle)
                                    {
                                        MessageBox.Show("Error: " + sqle.ToString(),
                                                "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    finally
                                    {

                                    }


                                }


                            // The grid is reloaded only after a successful update or insert,
                            // keeping the active filter.
                            if (Actualizado == "S")
                            {

                                CargarDatos();
                            }
                            // The add button and the "Actualizar" label are restored whatever the
                            // outcome, including after a validation or duplicate failure.
                            this.btAgregarUG.Visible = true;
                            this.btActualiza.Text = "Actualizar";
                        }
        } 
        #endregion
        
        
        /// <summary>
        /// Opens the district maintenance form non-modally on the same connection.
        /// </summary>
        private void btABMDis_Click(object sender, EventArgs e)
        {
            FrmAcDistrito ABMDis = new FrmAcDistrito(this.conex);
            ABMDis.Show();
        }
    
    }
}
