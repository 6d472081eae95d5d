/*
 * Lists "parpri" rows (inciso, parpri, titulo, detalle, idParpri) from a SQL Server Compact
 * connection handed in by the caller, and lets the user filter, edit, add or delete them. The
 * search controls at the top build a WHERE fragment in donde, and CargarDatos passes it to
 * ParcialBL.GetGridParPri to fill the grid. Clicks on grid cells can narrow that filter further or
 * open the hidden gbPresuDat panel. Edit and add share that panel, and accion_cfg tells
 * btActualiza_Click whether to UPDATE or INSERT. One SqlCeCommand, cmd, is reused for every write,
 * and its parameters are cleared before and after each use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Enti_Mue;
using WFInventario.Logica;
using System.Configuration;

namespace WFInventario
{
    public partial class FrmAcPPrincipal : Form
    {
        /// <summary>
        /// Panel mode: 0 means none pending, 1 means editing a row taken from the grid, 2 means
        /// adding. The Editar_Pri click and btAgregarPresu_Click set it, and btnCancelDat_Click
        /// resets it. btAgregarPresu_Click reloads the panel's inciso combo only while it is 0.
        /// </summary>
        private int accion_cfg = 0;
        /// <summary>
        /// Row index of the last grid click; it is -1 when the click was on the column header.
        /// </summary>
        int currentRow = 0;
        /// <summary>
        /// Set to 1 while a combo's DataSource is being bound. The SelectedIndexChanged handlers
        /// act only when it is 0, so binding cannot overwrite the textboxes or reload the dependent
        /// combo.
        /// </summary>
        private int carga_combo = 0;
        /// <summary>
        /// Inciso and principal of the row last clicked in the grid. btActualiza_Click compares
        /// them with the panel's text to decide whether an edit changed the key.
        /// </summary>
        private  string vInciso = "";
        private string vPrincipal = "";
        /// <summary>
        /// Shared by the delete, update and insert code, each of which reassigns Connection before
        /// use.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        /// <summary>
        /// WHERE condition text for GetGridParPri; "1=1" matches every row. The search button and
        /// clicks on the INC and PRIN cells replace it.
        /// </summary>
        string donde = "1=1";

        /// <summary>
        /// Keeps the caller's connection for every query; nothing in this form opens or closes it.
        /// </summary>
        public FrmAcPPrincipal(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        /// <summary>
        /// For the "Consulta" and "Actualiza" settings, hides the add button, the inciso
        /// maintenance button and the edit and remove columns. "Administra", or any other or
        /// missing value, leaves them visible. The grid stays empty until the first search or grid
        /// reload.
        /// </summary>
        private void FormActPrincipal_Load(object sender, EventArgs e)
        {
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                    btABMInc.Visible = false;
                    btAgregarPresu.Visible = false;
                    DG_Principal.Columns["Editar_Pri"].Visible = false;
                    DG_Principal.Columns["Eliminar_Pri"].Visible = false;
                    break;
                case "Actualiza":
                    btABMInc.Visible = false;
                    btAgregarPresu.Visible = false;
                    DG_Principal.Columns["Editar_Pri"].Visible = false;
                    DG_Principal.Columns["Eliminar_Pri"].Visible = false;
                    break;
                case "Administra":
                    break;
            }

            cagar_Inicio();
        }

        // Cargar opciones iniciales 
        private void cagar_Inicio()
        {
            // carga_combo surrounds the binding so cbIncPri_SelectedIndexChanged does not fill
            // tbIncPri or load the principal combo while the items arrive. Clearing Text leaves no
            // visible choice.
            ParcialBL objClaPar = new ParcialBL();
            carga_combo = 1;
            cbIncPri.DataSource = objClaPar.GetAllInciso(conex);
            cbIncPri.DisplayMember = "TITULO";
            cbIncPri.ValueMember = "INCISO";
            cbIncPri.Text = "";
            carga_combo = 0;
        }

        //Carga la tabla con los datos correspondientes
        private void CargarDatos()
        {
            // With auto-generation off, only the designer's columns appear, bound through their
            // DataPropertyName values.
            DG_Principal.AutoGenerateColumns = false;
            ParcialBL objPresu = new ParcialBL();
            List<ParPri> listClaPre = new List<ParPri>();

            // Each call replaces the grid's list, so the grid always shows the rows matching the
            // current donde.
            listClaPre = objPresu.GetGridParPri(conex, donde);
            DG_Principal.DataSource = listClaPre;
        }

        private void DG_ClaPresu_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
                // Header clicks give -1 and are skipped by the check below.
                currentRow = e.RowIndex;
            
            if (currentRow > -1)
            {
                
                // Cells are read by position: 0 is INC, 1 is PRIN, 2 is TITULO, 3 is DETALLE and 4
                // is the hidden idPARPRI. Reordering the designer columns would change what these
                // variables hold.
                vInciso = Convert.ToString(DG_Principal[0, currentRow].Value);
                vPrincipal = Convert.ToString(DG_Principal[1, currentRow].Value);
                String vTitulo = Convert.ToString(DG_Principal[2, currentRow].Value);
                String vDetalle = Convert.ToString(DG_Principal[3, currentRow].Value);
                String vId = Convert.ToString(DG_Principal[4, currentRow].Value);
                

            
                    // Clicking an Inciso cell narrows the grid to that inciso; for inciso 3 the
                    // condition becomes " inciso =3".
                    if (DG_Principal.Columns[e.ColumnIndex].Name == "INC")
                    {
                        donde = " inciso =" + vInciso ;
                        CargarDatos();
                    }
                    else if (DG_Principal.Columns[e.ColumnIndex].Name == "PRIN")
                    {
                        // Clicking a Principal cell narrows the grid to the pair, for example "
                        // inciso =3 AND parpri =12".
                        donde = " inciso =" + vInciso + " AND parpri =" + vPrincipal;
                        CargarDatos();
                    }

                    //Edicion de la partida PRINCIPAL 
                    else if (DG_Principal.Columns[e.ColumnIndex].Name == "Editar_Pri")
                    {
                        // The inciso combo and tbIncDat are filled before carga_cbInDat, which looks
                        // the inciso text up among that combo's items.
                        LoadCbIncisoDat();
                        tbIncDat.Text = vInciso;
                        // Runs before tbPriDat is filled because a match clears tbPriDat. If the
                        // inciso is not among the combo items, the error message appears instead.
                        carga_cbInDat();
                        lbID.Visible = true;
                        tbID.Visible = true;
                        // tbID carries idParpri, which the UPDATE uses in its WHERE clause.
                        tbID.Text = vId;
                        tbPriDat.Text  = vPrincipal;
                        tbTituDat.Text = vTitulo;
                        tbDetaDat.Text = vDetalle;
                        btAgregarPresu.Visible = false;
                        btActualiza.Visible = true;
                        gbPresuDat.Visible = true;
                        // Makes btActualiza_Click take the UPDATE branch.
                        accion_cfg = 1;
                    }

                    // Eliminacion de la partida Principal
                    else if (DG_Principal.Columns[e.ColumnIndex].Name == "Eliminar_Pri")
                    {
                        // Highlights the row so the user can see which one the confirmation refers
                        // to.
                        DG_Principal.Rows[currentRow].Selected = true;
                        DialogResult dr = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);

                        if (dr == DialogResult.Yes)
                        {

                            try
                            {
                                // Counts parcial rows that reference this idParpri; the delete
                                // runs only when the count is zero.
                                cmd.Connection = conex;
                                cmd.Parameters.Clear();
                                cmd.CommandText = "select count(*) from parcial where idParpri = @idParpri";
                                cmd.Parameters.AddWithValue("@idParpri", Convert.ToInt32(vId));
                                string cantidad = cmd.ExecuteScalar().ToString();
                                int cant = Convert.ToInt32(cantidad);

                                if (cant == 0)
                                {
                                    // Reuses the @idParpri parameter added for the count, so
                                    // parameters must not be cleared between the two commands.
                                    string sql = "DELETE FROM parpri WHERE idParpri = @idParpri";
                                    cmd.CommandText = sql;
                                    cmd.Connection = conex;
                                    cmd.ExecuteNonQuery();
                                }
                                else
                                    MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + cantidad + " REGISTROS  en Parcial ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            }


                            catch (Exception o)
                            {
                                // Any failure, including a non-numeric id in Convert.ToInt32, ends
                                // here. The finally block then leaves the shared cmd without
                                // parameters.
                                MessageBox.Show("Error: " + o.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            finally
                            {
                                cmd.Parameters.Clear();
                            }

                            // Reloads with the current donde whether the delete ran, was refused
                            // or failed.
                            CargarDatos();
                        }
                    }
            }
        }

        private void CmdCancelar_Click_1(object sender, EventArgs e)
        {
            Close();
        }
        
        private void btClaPresu_Click(object sender, EventArgs e)
        {
            // Joins the non-empty search boxes with "and". Inciso and principal go through
            // ANumero, the title is matched as a substring with LIKE, and single quotes are
            // doubled. Example: inciso "3", empty principal and title "AUTO" give " inciso = 3 and
            // titulo LIKE '%AUTO%'". With every box empty the condition becomes " 1=1 ".
            donde = "";
            if (tbIncPri.Text != "")
                donde = " inciso = " + ANumero(tbIncPri.Text);
            if (tbPriPri.Text != "")
            {
                if (donde!="")
                    donde = donde + " and parpri = " + ANumero(tbPriPri.Text);
                else
                donde = " parpri = " + ANumero(tbPriPri.Text);
            }
            if (tbTitulo.Text != "")
            {
                if (donde != "")
                    donde = donde + " and titulo LIKE '%"+tbTitulo.Text.Replace("'", "''")+"%'";
                else
                    donde = " titulo LIKE '%"+tbTitulo.Text.Replace("'", "''")+"%'";
            }
            
           if (donde =="")
               donde=" 1=1 ";

            CargarDatos();
        }

        /// <summary>
        /// TryParse leaves 0 when parsing fails, so "12a" yields "0", while " 7" yields "7".
        /// </summary>
        private string ANumero(string texto)
        {
            int numero;
            int.TryParse(texto, out numero);
            return numero.ToString();
        }

        /// <summary>
        /// Walks the items, counting up to SelectedIndex, to find the chosen Inciso. It copies that
        /// inciso's number into tbIncPri and loads its principales. The foreach cast requires every
        /// item to be an Inciso.
        /// </summary>
        private void cbIncPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cont = 0;
            int vIdinciso = 0;
            if (cbIncPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Inciso objInc in cbIncPri.Items)
                {
                    if (cbIncPri.SelectedIndex == cont)
                    {
                        tbIncPri.Text = objInc.inciso.ToString();
                        vIdinciso = objInc.inciso;
                    }
                    cont += 1;
                }

                LoadComboParPri(vIdinciso);
            }
        }
        /// <summary>
        /// Rebinds the principal combo to the ParPri rows of the given inciso, with carga_combo
        /// guarding the binding. Clearing Text leaves no selection shown.
        /// </summary>
        private void LoadComboParPri(int IncisoID)
        {
            carga_combo = 1;
            ParcialBL objParcialBL = new ParcialBL();
            cbPriPri.DataSource = objParcialBL.GetAllParPri(conex, IncisoID);
            cbPriPri.DisplayMember = "TITULO";
            cbPriPri.ValueMember = "idParPri";
            cbPriPri.Text = "";
            carga_combo = 0;
        }
        /// <summary>
        /// Copies the selected item's parpri number into tbPriPri, found by counting items as in
        /// cbIncPri_SelectedIndexChanged.
        /// </summary>
        private void cbPriPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int cont = 0;
            int vID_Parcial = 0;
            if (cbPriPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (ParPri objPar in cbPriPri.Items)
                {
                    if (cbPriPri.SelectedIndex == cont)
                    {
                        tbPriPri.Text = objPar.parpri.ToString();
                        vID_Parcial = objPar.idParPri;
                    }
                    cont += 1;
                }
            }
        }

        /// <summary>
        /// Skipped when focus moved to Cancelar, so closing the form does not trigger validation.
        /// The typed text must equal the number's string exactly, so "03" does not match 3. On a
        /// match it shows the title, reloads the principales, clears the principal fields and moves
        /// on to tbPriPri. On non-empty text with no match it shows an error and keeps focus here;
        /// empty text just leaves the combo blank.
        /// </summary>
        private void tbIncPri_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused)
            {
                cbIncPri.Text = "";               
                Boolean existe = false;

                foreach (Inciso objInc in cbIncPri.Items)
                {
                    if (tbIncPri.Text == objInc.inciso.ToString())
                    {
                        cbIncPri.Text = objInc.titulo;
                        existe = true;
                        int vIdinciso = objInc.inciso;
                        LoadComboParPri(vIdinciso);
                        tbPriPri.Text = "";
                        cbPriPri.Text = "";
                        tbPriPri.Focus();
                    }
                }

                if (!existe && tbIncPri.Text != "")
                {
                    MessageBox.Show("Inciso inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbIncPri.Focus();
                }
            }
        }

        /// <summary>
        /// Matches against the principal combo's current items, which hold only the last loaded
        /// inciso's principales. If no inciso has been loaded, any typed value is reported as
        /// nonexistent. On a match it shows the title and moves focus to tbTitulo.
        /// </summary>
        private void tbPriPri_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused)
            {
                cbPriPri.Text = "";
                Boolean existe = false;
                
                foreach (ParPri objPar in cbPriPri.Items)
                {
                    if (tbPriPri.Text == objPar.parpri.ToString())
                    {
                        cbPriPri.Text = objPar.titulo;
                        existe = true;
                        int vIdParpri = objPar.idParPri;

                        tbTitulo.Focus();
                    }
                }

                if (!existe && tbPriPri.Text != "")
                {
                    MessageBox.Show("Principal inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbPriPri.Focus();
                }
            }
        }
               

        /// <summary>
        /// The row count is also zero before the first search. The report receives the grid's
        /// current list, so it prints exactly the filtered rows. chB_PDF selects "PDF" and
        /// otherwise "listar", and the viewer opens modally.
        /// </summary>
        private void btListado_Click(object sender, EventArgs e)
        {
            String opcSel = "";
            int cantidad = DG_Principal.Rows.Count;

            if (cantidad != 0)
            {
                string tipo_list = "listar";
                if (chB_PDF.Checked)
                    tipo_list = "PDF";

                FrmPrintView frmlistado = new FrmPrintView("Rp_ParPrincipal.rdlc", DG_Principal.DataSource, "PR", conex, opcSel, tipo_list);
               
                frmlistado.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Checks the inciso combo text, then the principal, then the title; the first empty one
        /// shows a message and gets focus. It then branches on accion_cfg, and with 0 only the
        /// button reset at the end runs.
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)
        {
            string cargado = "N";
            if (cbIncDat.Text == "")
            { 
                MessageBox.Show("Ingresar Inciso", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbIncDat.Focus();
            }
            else
            {
                if (tbPriDat.Text == "")
                {
                    MessageBox.Show("Ingresar Par. Principal", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbPriDat.Focus();
                }
                else
                {
                    
                        if (tbTituDat.Text == "")
                        {
                            MessageBox.Show("Ingresar Titulo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbTituDat.Focus();
                        }
                        else
                        {
                            //Modifica el Parcial Principal 
                            if (accion_cfg == 1)
                            {
                                try
                                {

                                    cmd.Connection = conex;
                                    cmd.Parameters.Clear();
                                    int xErr = 0;
                                    // On edit, the duplicate check runs only if the inciso or
                                    // principal text differs from the row loaded. That way an
                                    // unchanged key is not counted against itself. Example:
                                    // editing 3/12 to 3/13 counts existing 3/13 rows, and any
                                    // count above 0 gives "Principal EXISTENTE".
                                    if (!(tbIncDat.Text == vInciso && tbPriDat.Text == vPrincipal))
                                    {
                                        cmd.CommandText = "SELECT count(*) FROM parpri where  inciso = @inciso" +
                                                                                " AND parpri = @parpri";
                                        cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                                        cmd.Parameters.AddWithValue("@parpri", tbPriDat.Text);
                                        xErr = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                                        cmd.Parameters.Clear();

                                    }
                                    if (xErr == 0)
                                    {
                                        cmd.CommandText = "UPDATE parpri SET inciso = @inciso, " +
                                                                                    "parpri = @parpri, " +
                                                                                    "titulo = @titulo, " +
                                                                                    "detalle = @detalle " +
                                                                                    "where  idParpri = @idParpri";
                                        cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                                        cmd.Parameters.AddWithValue("@parpri", tbPriDat.Text);
                                        cmd.Parameters.AddWithValue("@titulo", tbTituDat.Text);
                                        cmd.Parameters.AddWithValue("@detalle", tbDetaDat.Text);
                                        // An empty or non-numeric tbID throws here and is reported
                                        // by the catch below.
                                        cmd.Parameters.AddWithValue("@idParpri", Convert.ToInt32(tbID.Text));
                                        int n = cmd.ExecuteNonQuery();
                                        cargado = "S";
                                        // Clears and hides the panel only after the row was
                                        // written.
                                        limpiar_Presu();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Principal EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        tbIncDat.Focus();
                                    }
                                }
                                catch (Exception p)
                                {
                                    MessageBox.Show("Error: " + p.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                finally
                                {
                                    cmd.Parameters.Clear();
                                }
                            }
                            //Agrega el Parcial Principal
                            else if (accion_cfg == 2)
                            {
                                try
                                {

                                    cmd.Connection = conex;
                                    cmd.Parameters.Clear();
                                    // For an add, the (inciso, parpri) pair is always checked for
                                    // duplicates.
                                    cmd.CommandText = "SELECT count(*) FROM parpri where  inciso = @inciso" +
                                                                                 " AND parpri = @parpri";
                                    cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                                    cmd.Parameters.AddWithValue("@parpri", tbPriDat.Text);
                                    int maxID;
                                    int xErr = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                                    cmd.Parameters.Clear();
                                    if (xErr == 0)
                                    {
                                        // The new id is the current maximum plus one. An empty
                                        // table returns DBNull, whose text is "", which becomes
                                        // "0" and gives id 1; a maximum of 41 gives 42.
                                        cmd.CommandText = "SELECT MAX(IDparpri) FROM parpri";
                                        string q = cmd.ExecuteScalar().ToString();
                                        if (q == null || q == "") q = "0";
                                        maxID = Convert.ToInt32(q) + 1;

                                        cmd.CommandText = "INSERT INTO parpri (idParPri, inciso, parpri, titulo, detalle) " +
                                                                                 "VALUES(@idParPri, @inciso, @parpri, @titulo, @detalle)";
                                        // The parameters were cleared after the count, so the
                                        // INSERT binds a fresh set.
                                        cmd.Parameters.AddWithValue("@idParPri", maxID);
                                        cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                                        cmd.Parameters.AddWithValue("@parpri", tbPriDat.Text);
                                        cmd.Parameters.AddWithValue("@titulo", tbTituDat.Text);
                                        cmd.Parameters.AddWithValue("@detalle", tbDetaDat.Text);
                                        cmd.ExecuteNonQuery();
                                        cargado = "S";
                                        limpiar_Presu();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Principal EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        tbIncDat.Focus();
                                    }
                                }
                                catch (Exception p)
                                {
                                    MessageBox.Show("Error: " + p.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                finally
                                {
                                    cmd.Parameters.Clear();
                                }
                            }
                            // Reloads only after a successful write. After a validation, duplicate
                            // or runtime error the panel stays open with its data.
                            if (cargado == "S")
                            {
                                CargarDatos();
                            }
                            // Restores the add button and the caption even when nothing was saved.
                            btAgregarPresu.Visible = true;
                            btActualiza.Text = "Actualizar";
                        }
                    }
                }

            }
         

        /// <summary>
        /// Leaves panel mode and shows the ID fields again that add mode hid. It then clears and
        /// hides the panel and returns focus to the search inciso.
        /// </summary>
        private void btnCancelDat_Click(object sender, EventArgs e)
        {
            accion_cfg = 0;
            btAgregarPresu.Visible = true;
            btActualiza.Text = "Actualizar";
            lbID.Visible = true;
            tbID.Visible = true;
            limpiar_Presu();
            tbIncPri.Focus();
            
        }

        /// <summary>
        /// Clears and hides the panel but leaves accion_cfg as it is.
        /// </summary>
        private void limpiar_Presu()
        {
            tbID.Text = string.Empty;
            tbIncDat.Text = string.Empty;
            tbPriDat.Text = string.Empty;
            tbTituDat.Text = string.Empty;
            tbDetaDat.Text = string.Empty;
            cbIncDat.Text = string.Empty;
            gbPresuDat.Visible = false;
        }
        /// <summary>
        /// Hides the ID fields because the insert computes a new id. The inciso combo is reloaded
        /// only when no mode was active; otherwise it keeps the items bound earlier. accion_cfg 2
        /// sends btActualiza_Click to the INSERT branch.
        /// </summary>
        private void btAgregarPresu_Click(object sender, EventArgs e)
        {
            cbIncDat.Enabled = true;
            tbIncDat.Enabled = true;
            tbPriDat.Enabled = true;
            gbPresuDat.Visible = true;
            btAgregarPresu.Visible = false;
            lbID.Visible = false;
            tbID.Visible = false;
             btActualiza.Text = "Agregar";
            tbIncDat.Text = "";
            tbPriDat.Text = "";
            if (accion_cfg == 0)
            {
                LoadCbIncisoDat();
                cbIncDat.Text = "";
            }
            accion_cfg = 2;
            tbIncDat.Focus();
        }
        /// <summary>
        /// Binds the panel's inciso combo the same way cagar_Inicio binds the search combo, guarded
        /// by carga_combo.
        /// </summary>
        private void LoadCbIncisoDat()
        {
            ParcialBL objClaPar = new ParcialBL();
            carga_combo = 1;
            cbIncDat.DataSource = objClaPar.GetAllInciso(conex);
            cbIncDat.DisplayMember = "TITULO";
            cbIncDat.ValueMember = "INCISO";
            cbIncDat.Text = "";
            carga_combo = 0;
        }
        
        /// <summary>
        /// Finds the Inciso whose number matches tbIncDat's text and shows its title. Because the
        /// principal belongs to the inciso, it clears tbPriDat and focuses it. Non-empty text with
        /// no match shows an error and refocuses tbIncDat.
        /// </summary>
        private void carga_cbInDat()
        {
            cbIncDat.Text = "";
            Boolean existe = false;

            foreach (Inciso objInc in cbIncDat.Items)
            {
                if (tbIncDat.Text == objInc.inciso.ToString())
                {
                    cbIncDat.Text = objInc.titulo;
                    existe = true;
                    int vIdinciso = objInc.inciso;
                    tbPriDat.Text = "";
                    tbPriDat.Focus();
                }
            }

            if (!existe && tbIncDat.Text != "")
            {
                MessageBox.Show("Inciso inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbIncDat.Focus();
            }
        }


        /// <summary>
        /// Copies the chosen inciso's number into tbIncDat. tbPriDat is cleared because it belonged
        /// to the previous inciso.
        /// </summary>
        private void cbIncDat_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            int cont = 0;
            int vIdinciso = 0;
            if (cbIncDat.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Inciso objInc in cbIncDat.Items)
                {
                    if (cbIncDat.SelectedIndex == cont)
                    {
                        tbIncDat.Text = objInc.inciso.ToString();
                        vIdinciso = objInc.inciso;
                        tbPriDat.Text = "";
                    }
                    cont += 1;
                }
            }
        }
       
        /// <summary>
        /// Opens FrmAcOrganismo non-modally with the same connection.
        /// </summary>
        private void btABMInc_Click(object sender, EventArgs e)
        {
            FrmAcOrganismo frmAcInc = new FrmAcOrganismo(conex);
            frmAcInc.Show();
        }
        /// <summary>
        /// Skips validation when focus moved to either cancel button.
        /// </summary>
        private void tbIncDat_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused && !btnCancelDat.Focused)
            {
                carga_cbInDat();
            }
        }

        /// <summary>
        /// Opens FrmAcInciso non-modally with the same connection. The search inciso combo keeps
        /// the items bound at load.
        /// </summary>
        private void btABMInc_Click_1(object sender, EventArgs e)
        {
            FrmAcInciso frmAcInc = new FrmAcInciso(conex);
            frmAcInc.Show();
        }

        
      
    
    }
}
