/*
 * Modal picker for a locality through three cascading lists: department, then district, then
 * locality. Each level can be chosen from its combo or by typing its code in the text box beside
 * it. Either way, the code goes into the public p_ fields and the next combo is reloaded from
 * LocalidadBL using the connection the caller passed in. The carga_combo flag is raised while a
 * combo is being rebound so that combo's selection handler ignores the events caused by binding.
 * Aceptar returns DialogResult.OK only after a locality has set p_LocID, and callers read the p_
 * fields once the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WFInventario.Logica;
using System.Data.SqlServerCe;
using System.Data.Common;

namespace WFInventario
{
    public partial class FrmConLocalidades : Form
    {
        /// <summary>
        /// Codes of the chosen department, district and locality as text; both the combo handlers
        /// and the text box Leave handlers write them.
        /// </summary>
        public string p_Dpto;
        public string p_Dis;
        public string p_Loc;
        public string p_detalle;
        /// <summary>
        /// Database id of the chosen locality; an empty string means none is chosen, and
        /// btVerUbigeo_Click refuses to close with OK while it is empty.
        /// </summary>
        public string p_LocID = "";

        /// <summary>
        /// Holds the district's idDistrito, not the district code shown in tbDisPri; the locality
        /// lookup takes this id.
        /// </summary>
        int DisID = 0;
        /// <summary>
        /// Set to 1 while a combo's DataSource is assigned, because binding raises
        /// SelectedIndexChanged; the handlers only act when it is 0.
        /// </summary>
        int carga_combo = 0;

        SqlCeCommand cmd = new SqlCeCommand();
        /// <summary>
        /// Supplied by the caller and passed to every LocalidadBL lookup.
        /// </summary>
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();

        public FrmConLocalidades(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }
        private void FormConsuLoca_Load(object sender, EventArgs e)
        {
            //-------------------------------------------------------DEPARTAMENTO--------------------------------------------------------------


            Logica.LocalidadBL BL_LOCA = new Logica.LocalidadBL();

            // Without the flag, the selection event raised by binding would load districts before
            // the user chose anything.
            carga_combo = 1;

            //--------------------------------------------------combo del principal-----------------------------------------------

            cbDptoPri.DataSource = BL_LOCA.GetAllDepa(conex);//llamado a metodo para llenar dropdownlist
            cbDptoPri.DisplayMember = "NOMBRE";
            cbDptoPri.ValueMember = "DPTO";
            // Cleared so the form opens with no department name shown.
            cbDptoPri.Text = "";

            carga_combo = 0;
            tbDptoPri.Focus();
        }
        private void cbDptoPri_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            int i = 0;
            int DptoPriID = 0;

            // Skips the no-selection state (-1) and events raised while a list is being bound.
            if (cbDptoPri.SelectedIndex != -1 && carga_combo == 0)
            {
                // Walks Items while counting positions to find the item at SelectedIndex; for
                // example, SelectedIndex 2 matches the third item, whose dpto code goes to
                // tbDptoPri and p_Dpto.
                foreach (Enti_Mue.Departamento dpto in cbDptoPri.Items)
                {
                    if (cbDptoPri.SelectedIndex == i)
                    {
                        tbDptoPri.Text = dpto.dpto.ToString();
                        p_Dpto = dpto.dpto.ToString();
                        DptoPriID = dpto.dpto;
                    }
                    i++;
                }
                LoadComboDistrito(DptoPriID);
            }
        }
        /// <summary>
        /// Rebinds the district combo to the districts of the given department code, under the same
        /// carga_combo guard as the load.
        /// </summary>
        private void LoadComboDistrito(int DptoID)
        {
            carga_combo = 1;

            Logica.LocalidadBL BL_LOCA = new Logica.LocalidadBL();

            //--------------------------------------------------combo del principal-----------------------------------------------

            cbDisPri.DataSource = BL_LOCA.GetAllDistri(conex, DptoID);//llamado a metodo para llenar dropdownlist
            cbDisPri.DisplayMember = "NOMBRE";
            cbDisPri.ValueMember = "idDISTRITO";
            cbDisPri.Text = "";
            // A new department makes any earlier locality choice stale, so Aceptar will refuse
            // until a locality is chosen again.
            p_LocID = "";

            carga_combo = 0;
        }
        private void cbDisPri_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            //------------------------------------------------------------------Principal--------------------------------------------------

            int i = 0;

            if (cbDisPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Enti_Mue.Distrito dis in cbDisPri.Items)
                {
                    if (cbDisPri.SelectedIndex == i)
                    {
                        tbDisPri.Text = dis.dis.ToString();
                        p_Dis = dis.dis.ToString();
                        // The id, not the displayed code, is what LoadComboLocalidad needs.
                        DisID = dis.idDistrito;
                    }
                    i++;
                }
                LoadComboLocalidad(DisID);
            }
        }
        /// <summary>
        /// Rebinds the locality combo to the localities of the given district id.
        /// </summary>
        private void LoadComboLocalidad(int DisID)
        {
            carga_combo = 1;

            Logica.LocalidadBL BL_LOCA = new Logica.LocalidadBL();

            //--------------------------------------------------combo del principal-----------------------------------------------
            cbLocPri.DataSource = BL_LOCA.GetAllLoca(conex, DisID);//llamado a metodo para llenar dropdownlist
            cbLocPri.DisplayMember = "NOMBRE";
            cbLocPri.ValueMember = "idDISTRITO";
            cbLocPri.Text = "";
            // Clears the locality id for the same reason as in LoadComboDistrito.
            p_LocID = "";

            carga_combo = 0;
        }
        private void cbLocPri_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            //------------------------------------------------------------------------------principal-------------------------------

            int i = 0;

            if (cbLocPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Enti_Mue.Localidad loca in cbLocPri.Items)
                {
                    if (cbLocPri.SelectedIndex == i)
                    {
                        tbLocPri.Text = loca.loc.ToString();
                        p_Loc = loca.loc.ToString();
                        // Setting this is what lets Aceptar succeed.
                        p_LocID = loca.idLocalidad.ToString();

                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// Closes without setting DialogResult to OK, so the caller gets no selection.
        /// </summary>
        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        #region procedimientos para el  escribir en una caja de texto no combo
        //----------------------------------------------------procedimientos para el  escribir en una caja de texto no combo------------------------

        //------------------------------------------Principal--------------------------------------------------------------------

        private void tbDptoPri_Leave(object sender, EventArgs e)
        {
            // Validation is skipped when focus is leaving toward Cancelar, so the user can cancel
            // without first getting a not-found message.
            if (!BtnCancelar.Focused)//si salgo por otro objeto que no sea el boton cancelar
            {
                // Cleared first so that a code matching nothing leaves no stale name shown.
                cbDptoPri.Text = "";
                bool encontrar = false;

                foreach (Enti_Mue.Departamento loca in cbDptoPri.Items)
                {
                    // Compares the typed text with the code's ToString, so it needs an exact
                    // match: "05" does not match code 5.
                    if (tbDptoPri.Text == loca.dpto.ToString())
                    {
                        p_Dpto = loca.dpto.ToString();
                        cbDptoPri.Text = loca.nombre;
                        encontrar = true;
                        tbDisPri.Focus();
                        int DptoPriID = loca.dpto;
                        // On a match, focus moves to the district box and the district list is
                        // reloaded for this code.
                        LoadComboDistrito(DptoPriID);
                    }
                }
                // An empty box passes silently; only a non-empty code with no match shows the
                // error and returns focus here.
                if ((encontrar == false) && (tbDptoPri.Text != ""))
                {
                    MessageBox.Show("Departamento inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbDptoPri.Focus();

                }
            }
        }

        /// <summary>
        /// Same pattern as tbDptoPri_Leave: a matching district code fills the combo, stores
        /// idDistrito and reloads the localities.
        /// </summary>
        private void tbDisPri_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused)//si salgo por otro objeto que no sea el boton cancelar
            {
                cbDisPri.Text = "";
                bool encontrar = false;
                foreach (Enti_Mue.Distrito dis in cbDisPri.Items)
                {
                    if (tbDisPri.Text == dis.dis.ToString())
                    {
                        p_Dis = dis.dis.ToString();
                        cbDisPri.Text = dis.nombre;
                        encontrar = true;
                        tbLocPri.Focus();
                        DisID = dis.idDistrito;
                        LoadComboLocalidad(DisID);
                    }
                }
                if ((encontrar == false) && (tbDisPri.Text != ""))
                {
                    MessageBox.Show("Distrito inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbDisPri.Focus();
                }
            }
        }

        private void tbLocPri_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused)//si salgo por otro objeto que no sea el boton cancelar
            {
                cbLocPri.Text = "";
                // Cleared before the search, so an empty or unmatched code leaves no locality
                // selected.
                p_LocID = "";
                bool encontrar = false;
                foreach (Enti_Mue.Localidad loca in cbLocPri.Items)
                {
                    if (tbLocPri.Text == loca.loc.ToString())
                    {
                        p_Loc = loca.loc.ToString();
                        cbLocPri.Text = loca.nombre;
                        encontrar = true;
                        p_LocID = loca.idLocalidad.ToString();
                        // A valid locality code sends focus straight to Aceptar.
                        btAceptar.Focus();
                    }
                }
                if ((encontrar == false) && (tbLocPri.Text != ""))
                {
                    MessageBox.Show("Localidad inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tbLocPri.Focus();
                }
            }
        }


        #endregion

        /// <summary>
        /// p_detalle is taken from the locality combo text before the check; only a non-empty
        /// p_LocID closes the form with OK, otherwise focus returns to the locality code box.
        /// </summary>
        private void btVerUbigeo_Click(object sender, EventArgs e)
        {
            p_detalle = cbLocPri.Text;
            if (p_LocID != "")
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Debe Seleccionar la Localidad", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tbLocPri.Focus();

            }
        }

    }
}
