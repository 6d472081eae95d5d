/*
 * Lets the user move inventory records from one origin to one destination, either between
 * reparticiones (furniture and vehicles) or between organismos (real estate), and then logs the
 * operation. Origin and destination each have a cascade of code text box plus combo per level:
 * organismo loads its dependencias, a dependencia loads its reparticiones, and each level's
 * handlers keep the box, the combo and the stored ID in step. Every combo reload goes through
 * carga_combo so its SelectedIndexChanged handler ignores the binding. btAceptar_Click reads only
 * the stored IDs and organismo codes, not the combos, so those fields must be filled through the
 * handlers first.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using WFInventario.Enti_Mue;
using WFInventario.Logica;

namespace WFInventario.Mantenimiento
{
    public partial class FrmReimputaOrganismos : Form
    {
        /// <summary>
        /// Organismo code as text, set when an origin organismo is matched by code or picked in the
        /// combo; read by btAceptar_Click for the real-estate mode and for the log text.
        /// </summary>
        public string Ori_Orga;
        public string Ori_Depe;
        public string Ori_Repa;
        public string Ori_detalle;

        /// <summary>
        /// Stored IDs for the origin cascade; a value of 0 means nothing is selected at that level.
        /// </summary>
        private int Ori_OrgID = 0;
        private int Ori_DepID = 0;
        private int Ori_RepID = 0;

        public string Des_Orga;
        public string Des_Depe;
        public string Des_Repa;
        public string Des_detalle;

        /// <summary>
        /// Destination counterparts of the Ori_ IDs, with the same meaning of 0.
        /// </summary>
        private int Des_OrgID = 0;
        private int Des_DepID = 0;
        private int Des_RepID = 0;

        private string donde_Ori = "";
        private string donde_Des = "";

        /// <summary>
        /// Set to 1 while any combo is being rebound; the SelectedIndexChanged handlers do nothing
        /// but reset their ID while it is not 0.
        /// </summary>
        private int carga_combo = 0;

        private SqlCeCommand cmd = new SqlCeCommand();
        /// <summary>
        /// Connection handed in by the constructor and passed to every business-layer call; the
        /// form never opens or closes it.
        /// </summary>
        private SqlCeConnection conex = null;
        private DataSet DS = new DataSet();

        /// <summary>
        /// Used only after a furniture and vehicles reimputation.
        /// </summary>
        TraTabBaseBL TTB = new TraTabBaseBL();

        //------------------------ INICIO ---------------------------

        public FrmReimputaOrganismos(SqlCeConnection Conexion)
        {
            // The connection is stored before InitializeComponent so it is already set when the
            // designer-wired events start firing.
            conex = Conexion;
            InitializeComponent();
        }

        //------------------------ FUNCIONES ---------------------------

        private void FrmReimputaOrganismos_Load(object sender, EventArgs e)
        {
            cagar_Inicio();
        }

        /// <summary>
        /// Fills both organismo combos with carga_combo raised so their handlers skip the binding.
        /// Each combo gets its own GetAllOrga result; a shared list would also share the current
        /// position, so choosing an origin would move the destination too.
        /// </summary>
        private void cagar_Inicio()
        {
            ReparticionBL negReparticion = new ReparticionBL();

            carga_combo = 1;

            cbOrgaOri.DataSource = negReparticion.GetAllOrga(conex);
            cbOrgaOri.DisplayMember = "NOMBRE";
            cbOrgaOri.ValueMember = "ORG";
            // Clears the text the binding shows, so the form opens with no organismo visibly
            // chosen.
            cbOrgaOri.Text = "";

            cbOrgaDes.DataSource = negReparticion.GetAllOrga(conex);
            cbOrgaDes.DisplayMember = "NOMBRE";
            cbOrgaDes.ValueMember = "ORG";
            cbOrgaDes.Text = "";

            carga_combo = 0;
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btAceptar_Click(object sender, EventArgs e)
        {
            // Nothing is changed unless the user answers Yes.
            DialogResult res = MessageBox.Show("¿Esta seguro de realizar esta operación de REIMPUTACION?", "Atención", MessageBoxButtons.YesNo);
            if (res == DialogResult.Yes)
            {
                string leyen = "";
                int CuantosOri = 0;
                int CuantosDes = 0;

                ProcesosBL ProcesoN = new ProcesosBL();

                // Furniture mode checks the repartición IDs; real-estate mode checks the organismo
                // codes, because the dependencia and repartición fields are disabled there.
                if (rbMuebles.Checked)
                {
                    CuantosOri = Ori_RepID;
                    CuantosDes = Des_RepID;
                    leyen = "ambas Reparticiones";
                }
                else
                {
                    // Convert.ToInt16 turns a null string into 0, so an organismo that was never
                    // chosen is rejected by the zero check below; for example "12" becomes 12 and
                    // passes.
                    CuantosOri = Convert.ToInt16(Ori_Orga); ;
                    CuantosDes = Convert.ToInt16(Des_Orga); ;
                    leyen = "ambos Organismos";

                }

                // Either side being 0 stops the operation with a message naming the missing pair,
                // and no data changes.
                if (CuantosOri == 0 || CuantosDes == 0)
                    MessageBox.Show("Se deben seleccionar " + leyen + ", selecciónelos y pruebe nuevamente.", "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    int Cuantos = 0;
                    string log_EventoTipo = "Info";
                    string log_EventoOrigen = "Mantenimiento";
                    string log_Categoria = "Datos";
                    string log_Descripcion = "Reimputa Organismo";
                    if (rbMuebles.Checked)
                    {
                        // ReimpuOrga gets the two repartición IDs and returns the count of records
                        // it moved, which is shown to the user below.
                        Cuantos = ProcesoN.ReimpuOrga(conex, Ori_RepID, Des_RepID);
                        log_Descripcion += " de Muebles y Vehículos";
                        // After the furniture move the business layer is asked to clean up the
                        // removed-record data for reparticiones; real-estate mode skips this step.
                        TTB.LimpiaBajasReparticion(conex);
                    }
                    else
                    {
                        Cuantos = ProcesoN.ReimpuOrgaInmu(conex, Convert.ToInt16(Ori_Orga), Convert.ToInt16(Des_Orga));
                        log_Descripcion += " de Inmuebles";
                    }

                    // The log keeps the codes as the text boxes showed them; in real-estate mode
                    // the dependencia and repartición boxes are empty, so only the organismo codes
                    // carry data.
                    string DatosAdicionales = "Origen :  Org. " + Ori_Orga + " - Dep. " + tbDepeOri.Text + " - Rep. " + tbRepaOri.Text +
                                              "       Destino :  Org. " + Des_Orga + " - Dep. " + tbDepeDes.Text +
                                              " - Rep. " + tbRepaDes.Text;
                    // Everything from here to the call is a fixed default for the log row; only
                    // the description and the added data change between runs.
                    Nullable<DateTime> log_FechaEvento = null;
                    Nullable<DateTime> log_FechaAlta = DateTime.Now;
                    string log_Observacion = "OK";
                    string log_datosSistema = "";
                    decimal log_Importe = 0;
                    int log_Val1 = 0;
                    int log_Val2 = 0;
                    int log_Val3 = 0;
                    Char log_Estado = ' ';
                    Char log_USer1 = ' ';
                    Char log_USer2 = ' ';
                    string log_UbicacionFisica = "";
                    string log_Ubicacion1 = "";
                    string log_Ubicacion2 = "";
                    decimal log_ValorO1 = 0;
                    decimal log_ValorO2 = 0;
                    decimal log_ValorO3 = 0;

                    MDB_InventarioBL negLog = new MDB_InventarioBL();
                    negLog.InsertarLogEvento(log_EventoTipo, log_EventoOrigen, log_Categoria, log_Descripcion, DatosAdicionales, log_FechaEvento,
                                     log_FechaAlta, log_Observacion, log_datosSistema, log_Importe, log_Val1, log_Val2,
                                     log_Val3, log_Estado, log_USer1, log_USer2, log_UbicacionFisica, log_Ubicacion1,
                                     log_Ubicacion2, log_ValorO1, log_ValorO2, log_ValorO3);

                    // "#,##0" groups thousands, so 1234 shows as 1,234 (the separator follows the
                    // current culture).
                    MessageBox.Show("Se reimputaron " + Cuantos.ToString("#,##0") + " registros", "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Matches the typed code against each loaded organismo's Org value as text. On a match it
        /// sets the combo text, the code and the ID, loads that organismo's dependencias and moves
        /// focus to the dependencia box. A non-empty code with no match warns and returns focus; an
        /// empty box only clears the combo text.
        /// </summary>
        private void tbOrgaOri_Leave(object sender, EventArgs e)
        {
            cbOrgaOri.Text = "";
            bool esta = false;

            foreach (Organismo org in cbOrgaOri.Items)
            {
                if (tbOrgaOri.Text == org.Org.ToString())
                {
                    Ori_Orga = org.Org.ToString();
                    cbOrgaOri.Text = org.Nombre;
                    esta = true;
                    tbDepeOri.Focus();
                    // The organismo code itself is used as the ID for loading dependencias.
                    Ori_OrgID = org.Org;
                    LoadComboDepeOri(Ori_OrgID);
                }
            }

            if (esta == false && tbOrgaOri.Text != "")
            {
                MessageBox.Show("Organismo ORIGEN inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbOrgaOri.Focus();
            }
        }

        /// <summary>
        /// Rebinds the origin dependencia combo for one organismo with carga_combo raised, so the
        /// bound items do not count as a user choice.
        /// </summary>
        private void LoadComboDepeOri(int OrgID)
        {
            carga_combo = 1;

            ReparticionBL negReparticion = new ReparticionBL();

            cbDepeOri.DataSource = negReparticion.GetAllDepe(conex, OrgID);
            cbDepeOri.DisplayMember = "NOMBRE";
            cbDepeOri.ValueMember = "idDEPENDENCIA";
            cbDepeOri.Text = "";

            carga_combo = 0;
        }

        /// <summary>
        /// The ID is cleared first, so a combo with no selection, or one being rebound, leaves
        /// Ori_OrgID at 0.
        /// </summary>
        private void cbOrgaOri_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 itm = 0;
            Ori_OrgID = 0;

            if (cbOrgaOri.SelectedIndex != -1 && carga_combo == 0)
            {
                // Enumerates the items with a counter to reach the one at SelectedIndex, then
                // copies its code into the text box and the stored fields.
                foreach (Organismo org in cbOrgaOri.Items)
                {
                    if (cbOrgaOri.SelectedIndex == itm)
                    {
                        tbOrgaOri.Text = org.Org.ToString();
                        Ori_Orga = org.Org.ToString();
                        Ori_OrgID = org.Org;
                    }

                    itm++;
                }

                // Reloading the dependencias drops any earlier dependencia pick.
                LoadComboDepeOri(Ori_OrgID);
            }
        }

        /// <summary>
        /// Same matching as the organismo box, but on Dep codes. A match stores the dependencia's
        /// idDependencia, loads its reparticiones and empties the repartición code box so an old
        /// code cannot stay next to a new list.
        /// </summary>
        private void tbDepeOri_Leave(object sender, EventArgs e)
        {
            cbDepeOri.Text = "";
            bool esta = false;

            foreach (Dependencia dependencia in cbDepeOri.Items)
            {
                if (tbDepeOri.Text == dependencia.Dep.ToString())
                {
                    cbDepeOri.Text = dependencia.Nombre;
                    esta = true;
                    Ori_DepID = dependencia.idDependencia;
                    LoadComboRepaOri(Ori_DepID);
                    tbRepaOri.Text = "";
                    tbRepaOri.Focus();
                }
            }

            if (esta == false && tbDepeOri.Text != "")
            {
                MessageBox.Show("Dependencia ORIGEN inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbDepeOri.Focus();
            }
        }

        /// <summary>
        /// Origin reparticiones come from GetAllRepa_Exis, while the destination side uses
        /// GetAllRepa_Act, so the two lists can differ for the same dependencia.
        /// </summary>
        private void LoadComboRepaOri(int DepID)
        {
            carga_combo = 1;

            ReparticionBL negReparticion = new ReparticionBL();

            cbRepaOri.DataSource = negReparticion.GetAllRepa_Exis(conex, DepID);
            cbRepaOri.DisplayMember = "NOMBRE";
            cbRepaOri.ValueMember = "idREPARTICION";
            cbRepaOri.Text = "";

            carga_combo = 0;
        }

        /// <summary>
        /// Mirrors the organismo combo handler one level down: clear the ID, find the selected item
        /// by position, fill the code box and reload the reparticiones.
        /// </summary>
        private void cbDepeOri_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 itm = 0;
            Ori_DepID = 0;

            if (cbDepeOri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Dependencia dependencia in cbDepeOri.Items)
                {
                    if (cbDepeOri.SelectedIndex == itm)
                    {
                        tbDepeOri.Text = dependencia.Dep.ToString();
                        Ori_DepID = dependencia.idDependencia;
                    }
                    itm++;
                }

                LoadComboRepaOri(Ori_DepID);
            }
        }

        /// <summary>
        /// The last origin level; a valid code sets Ori_RepID and sends focus to the destination
        /// organismo box to continue entry.
        /// </summary>
        private void tbRepaOri_Leave(object sender, EventArgs e)
        {
            cbRepaOri.Text = "";
            bool esta = false;

            foreach (Reparticion reparticion in cbRepaOri.Items)
            {
                if (tbRepaOri.Text == reparticion.Rep.ToString())
                {
                    cbRepaOri.Text = reparticion.Nombre;
                    Ori_RepID = reparticion.idReparticion;
                    esta = true;
                    tbOrgaDes.Focus();
                }
            }

            if (esta == false && tbRepaOri.Text != "")
            {
                MessageBox.Show("Reparticion ORIGEN inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbRepaOri.Focus();
            }
        }

        /// <summary>
        /// Besides syncing the box and Ori_RepID, builds a text filter from the three origin code
        /// boxes.
        /// </summary>
        private void cbRepaOri_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 itm = 0;
            Ori_RepID = 0;

            if (cbRepaOri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Reparticion reparticion in cbRepaOri.Items)
                {
                    if (cbRepaOri.SelectedIndex == itm)
                    {
                        tbRepaOri.Text = reparticion.Rep.ToString();
                        Ori_RepID = reparticion.idReparticion;
                    }

                    itm++;
                }

                donde_Ori = " org = " + tbOrgaOri.Text + " and dep = " + tbDepeOri.Text + " and rep = " + tbRepaOri.Text;
            }
        }

        /// <summary>
        /// Destination twin of tbOrgaOri_Leave: match on Org text, store Des_Orga and Des_OrgID,
        /// load dependencias, or warn and refocus on an unknown code.
        /// </summary>
        private void tbOrgaDes_Leave(object sender, EventArgs e)
        {
            cbOrgaDes.Text = "";
            bool esta = false;

            foreach (Organismo org in cbOrgaDes.Items)
            {
                if (tbOrgaDes.Text == org.Org.ToString())
                {
                    Des_Orga = org.Org.ToString();
                    cbOrgaDes.Text = org.Nombre;
                    esta = true;
                    tbDepeDes.Focus();
                    Des_OrgID = org.Org;
                    LoadComboDepeDes(Des_OrgID);
                }
            }

            if (esta == false && tbOrgaDes.Text != "")
            {
                MessageBox.Show("Organismo DESTINO inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbOrgaDes.Focus();
            }
        }

        /// <summary>
        /// Rebinds the destination dependencia combo under carga_combo, like LoadComboDepeOri.
        /// </summary>
        private void LoadComboDepeDes(int OrgID)
        {
            carga_combo = 1;

            ReparticionBL negReparticion = new ReparticionBL();

            cbDepeDes.DataSource = negReparticion.GetAllDepe(conex, OrgID);
            cbDepeDes.DisplayMember = "NOMBRE";
            cbDepeDes.ValueMember = "idDEPENDENCIA";
            cbDepeDes.Text = "";

            carga_combo = 0;
        }

        /// <summary>
        /// Clears Des_OrgID, then copies the selected organismo into the box and fields and reloads
        /// its dependencias.
        /// </summary>
        private void cbOrgaDes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 itm = 0;
            Des_OrgID = 0;

            if (cbOrgaDes.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Organismo org in cbOrgaDes.Items)
                {
                    if (cbOrgaDes.SelectedIndex == itm)
                    {
                        tbOrgaDes.Text = org.Org.ToString();
                        Des_Orga = org.Org.ToString();
                        Des_OrgID = org.Org;
                    }

                    itm++;
                }

                LoadComboDepeDes(Des_OrgID);
            }
        }

        /// <summary>
        /// Destination dependencia by code: a match stores idDependencia, loads the active
        /// reparticiones and empties the repartición box.
        /// </summary>
        private void tbDepeDes_Leave(object sender, EventArgs e)
        {
            cbDepeDes.Text = "";
            bool esta = false;

            foreach (Dependencia dependencia in cbDepeDes.Items)
            {
                if (tbDepeDes.Text == dependencia.Dep.ToString())
                {
                    cbDepeDes.Text = dependencia.Nombre;
                    esta = true;
                    Des_DepID = dependencia.idDependencia;
                    LoadComboRepaDes(Des_DepID);
                    tbRepaDes.Text = "";
                    tbRepaDes.Focus();
                }
            }

            if (esta == false && tbDepeDes.Text != "")
            {
                MessageBox.Show("Dependencia DESTINO inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbDepeDes.Focus();
            }
        }

        /// <summary>
        /// Destination reparticiones are loaded from GetAllRepa_Act.
        /// </summary>
        private void LoadComboRepaDes(int DepID)
        {
            carga_combo = 1;

            ReparticionBL negReparticion = new ReparticionBL();

            cbRepaDes.DataSource = negReparticion.GetAllRepa_Act(conex, DepID);
            cbRepaDes.DisplayMember = "NOMBRE";
            cbRepaDes.ValueMember = "idREPARTICION";
            cbRepaDes.Text = "";

            carga_combo = 0;
        }

        /// <summary>
        /// Clears Des_DepID, finds the selected dependencia by position and reloads the destination
        /// reparticiones.
        /// </summary>
        private void cbDepeDes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 itm = 0;
            Des_DepID = 0;

            if (cbDepeDes.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Dependencia dependencia in cbDepeDes.Items)
                {
                    if (cbDepeDes.SelectedIndex == itm)
                    {
                        tbDepeDes.Text = dependencia.Dep.ToString();
                        Des_DepID = dependencia.idDependencia;
                    }

                    itm++;
                }

                LoadComboRepaDes(Des_DepID);
            }
        }

        /// <summary>
        /// A valid destination repartición sets Des_RepID and moves focus to the Reimputar button,
        /// the end of the entry order.
        /// </summary>
        private void tbRepaDes_Leave(object sender, EventArgs e)
        {
            cbRepaDes.Text = "";
            bool esta = false;

            foreach (Reparticion reparticion in cbRepaDes.Items)
            {
                if (tbRepaDes.Text == reparticion.Rep.ToString())
                {
                    cbRepaDes.Text = reparticion.Nombre;
                    Des_RepID = reparticion.idReparticion;
                    esta = true;
                    btAceptar.Focus();
                }
            }

            if (esta == false && tbRepaDes.Text != "")
            {
                MessageBox.Show("Reparticion DESTINO inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbRepaDes.Focus();
            }
        }

        /// <summary>
        /// Syncs the box and Des_RepID with the selected repartición and builds the destination
        /// filter text from the three destination code boxes.
        /// </summary>
        private void cbRepaDes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 itm = 0;
            Des_RepID = 0;

            if (cbRepaDes.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Reparticion reparticion in cbRepaDes.Items)
                {
                    if (cbRepaDes.SelectedIndex == itm)
                    {
                        tbRepaDes.Text = reparticion.Rep.ToString();
                        Des_RepID = reparticion.idReparticion;
                    }

                    itm++;
                }

                donde_Des = " org = " + tbOrgaDes.Text + " and dep = " + tbDepeDes.Text + " and rep = " + tbRepaDes.Text;
            }
        }

        //---------------------- OPCIONES: muebles / inmuebles ----------------------------

        private void rbMuebles_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The mode switch is handled in the MouseClick handlers, so a change of Checked made in
        /// code does not run it.
        /// </summary>
        private void rbInmue_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returning to furniture mode re-enables the lower levels and, when an organismo code is
        /// already typed, reloads its dependencias, since the real-estate switch had cleared those
        /// lists. Convert.ToInt16 expects that box to hold a number.
        /// </summary>
        private void rbMuebles_MouseClick(object sender, MouseEventArgs e)
        {
            Muebles_condi(true);
            if (tbOrgaOri.Text != "")
                LoadComboDepeOri(Convert.ToInt16(tbOrgaOri.Text));

            if (tbOrgaDes.Text != "")
                LoadComboDepeDes(Convert.ToInt16(tbOrgaDes.Text));
        }

        /// <summary>
        /// true enables and false disables the dependencia and repartición boxes and combos on both
        /// sides; the organismo fields always stay usable.
        /// </summary>
        private void Muebles_condi(bool FL)
        {
            if (FL == true)
            {
                tbDepeOri.Enabled = true;
                cbDepeOri.Enabled = true;
                tbRepaOri.Enabled = true;
                cbRepaOri.Enabled = true;

                tbDepeDes.Enabled = true;
                cbDepeDes.Enabled = true;
                tbRepaDes.Enabled = true;
                cbRepaDes.Enabled = true;
            }
            else
            {
                tbDepeOri.Enabled = false;
                cbDepeOri.Enabled = false;
                tbRepaOri.Enabled = false;
                cbRepaOri.Enabled = false;

                tbDepeDes.Enabled = false;
                cbDepeDes.Enabled = false;
                tbRepaDes.Enabled = false;
                cbRepaDes.Enabled = false;
            }
        }

        /// <summary>
        /// Empties the dependencia and repartición levels on both sides. DataSource must be set to
        /// null before Items.Clear, because WinForms does not let the Items of a bound combo be
        /// changed.
        /// </summary>
        private void LimpioCampo()
        {
            tbDepeOri.Text = "";
            cbDepeOri.DataSource = null;
            cbDepeOri.Items.Clear();
            tbRepaOri.Text = "";
            cbRepaOri.DataSource = null;
            cbRepaOri.Items.Clear();

            tbDepeDes.Text = "";
            cbDepeDes.DataSource = null;
            cbDepeDes.Items.Clear();
            tbRepaDes.Text = "";
            cbRepaDes.DataSource = null;
            cbRepaDes.Items.Clear();
        }

        /// <summary>
        /// Real-estate mode works on organismos only, so the lower levels are emptied and then
        /// disabled.
        /// </summary>
        private void rbInmue_MouseClick(object sender, MouseEventArgs e)
        {
            LimpioCampo();
            Muebles_condi(false);
        }

        //---------------------- BOTONES Extras ----------------------------

        private void btLimpiar_Click(object sender, EventArgs e)
        {
            // Clears the organismo boxes and combo texts; LimpioCampo then handles the lower
            // levels.
            tbOrgaOri.Text = "";
            cbOrgaOri.Text = "";

            tbOrgaDes.Text = "";
            cbOrgaDes.Text = "";

            LimpioCampo();
            // Zeroing the repartición IDs and nulling the organismo codes makes btAceptar_Click
            // reject the form until new choices are made.
            Ori_RepID = 0; Des_RepID = 0;
            Ori_Orga = null; Des_Orga = null;

            // Setting Checked in code raises no MouseClick, so Muebles_condi is called directly to
            // re-enable the lower fields.
            rbMuebles.Checked = true;
            Muebles_condi(true);
        }
    }
}
