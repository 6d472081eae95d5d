/*
 * Lets the user write one numeric code into a group of records of the inmuebles table, picked by
 * department, district and a text value, and then re-checks the records it touched. Choosing a
 * department or district calls ArmoFiltro to rebuild the WHERE clauses in Filtro and Prefiltro,
 * reloads the text and code lists for the current field mode, and counts the matching rows into
 * total through contarRegT. Choosing a text sets Valor and recounts, and choosing or typing a code
 * sets Nvalor, plus Nvalor2 in the city modes. btAceptar_Click passes Filtro and the codes to
 * InmueblesBL, then Revisar reads rows and Grabar_Datos, with Validacion, rewrites each row's
 * PISOS flag to 'ER' or ''. The shared carga_combo flag is raised while lists are bound, so the
 * selection handlers ignore changes that binding causes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Enti_Mue;
using WFInventario.Logica;

namespace WFInventario
{
    public partial class FrmCorrigeGrupoInmuErr : Form
    {
        /// <summary>
        /// Holds the SELECT that Revisar runs, whose reader feeds Grabar_Datos. Revisar replaces it
        /// with a new command on every run, so nothing else should rely on its text or parameters.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        /// <summary>
        /// Connection passed in by the caller. Every query and update in this form runs on it,
        /// including those made through the business classes. The form's own code never opens or
        /// closes it.
        /// </summary>
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        /// <summary>
        /// Text adapter that Grabar_Datos applies to the free-text columns of each row before
        /// Validacion reads them.
        /// </summary>
        ClAdaptaTXT CATXT = new ClAdaptaTXT();
        /// <summary>
        /// District number of the city picked in the fourth mode (rbLocDisE). CargarDisCiu uses it
        /// to show the district name, and btAceptar_Click turns it into Nvalor2 for the update.
        /// </summary>
        private string xDistrito;
        private string cartelDistrito;
        /// <summary>
        /// MBL serves the row counts in contarRegT and btRevisar_Click. MOD runs the group updates
        /// in btAceptar_Click.
        /// </summary>
        InmueblesBL MBL = new InmueblesBL();
        InmueblesBL MOD = new InmueblesBL();

        /// <summary>
        /// Reader shared by Revisar and Grabar_Datos. Revisar advances it and Grabar_Datos reads
        /// the current row through record, so Grabar_Datos may only be called inside Revisar's read
        /// loop while the reader is open.
        /// </summary>
        SqlCeDataReader custReader = null;
        IDataRecord record = null;

        /// <summary>
        /// Coluna is the text column that ArmoFiltro matches against Valor, and the list loaders
        /// switch it to DISTRITO, CIUDAD, TITULAR or DPTO_REGI. Coluna2 names the matching code
        /// column, and both go to ModificarSelecc.
        /// </summary>
        String Coluna = "TITULAR";
        String Coluna2 = "POSEEDOR";
        /// <summary>
        /// Text chosen in cbTexto. It stays empty until a selection is made, and ArmoFiltro escapes
        /// it before putting it into the filter.
        /// </summary>
        String Valor = "";

        /// <summary>
        /// flSelect is set when a code is picked from the list and cleared when the department
        /// or district changes. Aceptar accepts either this or a typed code.
        /// </summary>
        Boolean flSelect = false;
        /// <summary>
        /// Set to 1 while a loader binds a data source and back to 0 afterwards. The cbCodigo,
        /// cbDpt and cbDistri selection handlers do nothing while it is 1, so binding a list never
        /// copies an item into the code boxes or triggers reloads.
        /// </summary>
        int carga_combo = 0;
        /// <summary>
        /// Filtro is the full WHERE clause including the text match, used for counting and for the
        /// update. Prefiltro is the same clause without the text match and feeds the text list, so
        /// that list offers only values found in the current scope.
        /// </summary>
        String Filtro = "";
        String Prefiltro = "";
        /// <summary>
        /// Text-match condition built by ArmoFiltro from Coluna and Valor; it is appended to Filtro
        /// but kept out of Prefiltro.
        /// </summary>
        String texto = "";
        /// <summary>
        /// Number of rows matching the current Filtro. btAceptar_Click refuses to run while it is
        /// 0, uses it as the progress maximum and compares it with the count the update reports.
        /// </summary>
        int total = 0;
        /// <summary>
        /// Nvalor is the code to write, parsed from tbCodigo. Nvalor2 is the district code written
        /// together with a city code in the third and fourth modes.
        /// </summary>
        int Nvalor = 0;
        int Nvalor2 = 0;
        /// <summary>
        /// xDpto and xDist are the department and district numbers used in the filter. iDist is the
        /// district's idDistrito, which the locality-by-district query takes instead of the number.
        /// </summary>
        int xDpto = 0;
        int xDist = 0;
        int iDist = 0;

        /// <summary>
        /// EsError holds Validacion's verdict for the current row. Fl_OK holds the result of the
        /// last digit check, decimal check or EsDato lookup, and each of those calls overwrites it.
        /// </summary>
        Boolean EsError = false;
        Boolean Fl_OK = false;

        /// <summary>
        /// Key of the row under validation. Grabar_Datos uses it to target its UPDATE.
        /// </summary>
        int idNROREG = 0;
        /// <summary>
        /// One field per column of Revisar's SELECT. Grabar_Datos fills them from the current row
        /// and Validacion reads them, so they only hold meaningful data during a Revisar pass.
        /// </summary>
        String rfech_movi = "";
        String rmarca = "";
        String rmod_alta = "";
        String rnat_juri = "";
        String rresp_leg = "";
        String rnume = "";
        String rfec_nume = "";
        String rn_escrit = "";
        String rfec_escr = "";
        String rnum_domi = "";
        String rtomo = "";
        String rfolio = "";
        String rdpt_reg = "";
        String rdpto_regi = "";
        String rfec_inscr = "";
        String rfec_incor = "";
        String rda = "";
        String rc = "";
        String rj = "";
        String rsj = "";
        String rent = "";
        String rpg = "";
        String rsp = "";
        String rpy = "";
        String rac = "";
        String rob = "";
        String rf = "";
        String rfu = "";
        String rff = "";
        String rsf = "";
        String ri = "";
        String rpr = "";
        String rpa = "";
        String rspa = "";
        String rdto = "";
        String rug = "";
        String rnroparprov = "";
        String rplamenprov = "";
        String rnroparmuni = "";
        String rplamuni = "";
        String ror = "";
        String rdp = "";
        String rdistrito = "";
        String rdist = "";
        String rseccion = "";
        String rplanta = "";
        String rciudad = "";
        String rciu = "";
        String rubic_parce = "";
        String rtitular = "";
        String rposeedor = "";
        String rtitular_2 = "";
        String rdomicilio = "";
        String rgrupo_inmu = "";
        String rsub_grupo = "";
        String rclas_const = "";
        String rpisos = "";
        String rmedidas = "";
        String rlimi_linde = "";
        String rsup_terr = "";
        String rsup_edif = "";
        String rdestino = "";
        String raval_oper = "";
        String rval_terr = "";
        String rval_edif = "";
        String rfec_mejora = "";
        String rti_mejora = "";
        String rval_mejora = "";
        String rsuperficie = "";
        String robserva = "";
        String rbaja = "";
        String rmotivo = "";

        /// <summary>
        /// Stores the caller's connection before the controls are built. The Load handler queries
        /// through it right away.
        /// </summary>
        public FrmCorrigeGrupoInmuErr(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        /// <summary>
        /// Fills only the department list. tbDpt is empty at start, so CargarDepDis(1) leaves xDpto
        /// at 0 and the text and code lists stay empty until a department is chosen.
        /// </summary>
        private void FrmCorrigeGrupoInmuErr_Load(object sender, EventArgs e)
        {
            CargarDepDis(1);
        }

        /// <summary>
        /// Writes the chosen code into every row that matches Filtro once the user confirms, then
        /// re-validates the rows flagged 'CO' and reports how many changed. For example, with total
        /// 120 and an update that reports 118, lbModificados shows 118 and lbDiferencia shows 2.
        /// </summary>
        private void btAceptar_Click(object sender, EventArgs e)
        {
            string xModi = "0";
            int SumaB = 0;
            int Sumaproc = 0;

            // total comes from the last contarRegT, so 0 means no text has been chosen yet or
            // nothing matched the current selection.
            if (total == 0)
            {
                MessageBox.Show("No hay registros seleccionados para modificar, reintente", "Atención", MessageBoxButtons.OK);
                cbTexto.Focus();
            }
            else
            {
                string Mensa = "";

                if (total > 1)
                    Mensa = "Se Modificarán " + total.ToString("#,##0") + " registros de la base en forma permanente. ¿Esta seguro de modificar los registros?";
                else
                    Mensa = "Se Modificará un registro de la base en forma permanente. ¿Esta seguro de modificar ese registro?";

                DialogResult resp = MessageBox.Show(Mensa, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (resp == DialogResult.Yes)
                {
                    // A code counts as given if tbCodigo parsed to a non-zero Nvalor or an item
                    // was picked from cbCodigo. The confirmation comes first, so a missing code is
                    // only reported after the user answers Yes.
                    if (Nvalor == 0 && !flSelect)
                    {
                        MessageBox.Show("Ponga el código para el reemplazo por favor", "Atención", MessageBoxButtons.OK);
                        tbCodigo.Focus();
                    }
                    else
                    {
                        xModi = "0";
                        SumaB = 0;
                        Sumaproc = 0;
                        this.Cursor = Cursors.WaitCursor;
                        // BARRA DE PROCESO
                        pgsBarra.Maximum = 1;
                        pgsBarra.PerformStep();
                        pgsBarra.Maximum = total;
                        pgsBarra.Step = 1;
                        pgsBarra.Visible = true;

                        String Escr;

                        // Condition letter passed to the update: B for good rows, E for erroneous
                        // ones and A for both. These match the PISOS choices that ArmoFiltro makes
                        // for the same buttons.
                        if (rbBuenos.Checked) Escr = "B"; else if (rbErroneos.Checked) Escr = "E"; else Escr = "A";

                        // Both city-with-district modes go through ModificarSeleccCD, which also
                        // takes a district code. In the third mode Nvalor2 was set by CargarDisCiu
                        // from the picked city's district.
                        if (rbLocDis.Checked)
                        {
                            xModi = MOD.ModificarSeleccCD(conex, Filtro, Nvalor, Nvalor2, Escr);
                        }
                        else if (rbLocDisE.Checked)
                        {
                            // In the fourth mode the district comes from the chosen locality
                            // stored in xDistrito, not from tbDistri. tbDistri there only narrows
                            // the rows being selected.
                            Nvalor2 = Convert.ToInt16(xDistrito);
                            xModi = MOD.ModificarSeleccCD(conex, Filtro, Nvalor, Nvalor2, Escr);
                        }
                        else
                            xModi = MOD.ModificarSelecc(conex, Filtro, Coluna, Coluna2, Nvalor, Escr);

                        // Runs after the update and before the counts are shown. It re-validates
                        // every row whose PISOS is 'CO', writes 'ER' or '' into it and steps the
                        // progress bar once per row.
                        Revisar("CO");

                        // The update returns its count as a string, which is parsed here and
                        // compared with total. For example, total 120 and xModi 118 give Sumaproc
                        // 2.
                        SumaB = Convert.ToInt16(xModi);

                        lbModificados.Text = "Registros modicados: " + SumaB.ToString("#,##0");
                        lbModificados.Visible = true;

                        Sumaproc = total - SumaB;

                        this.Cursor = Cursors.Default;
                        pgsBarra.Visible = false;

                        // A zero difference means every selected row was reported as changed.
                        // Otherwise the shortfall is shown next to a warning, and the label is
                        // hidden again once the message closes.
                        if (Sumaproc == 0)
                        {
                            MessageBox.Show("Los registros de Inmuebles seleccionados fueron MODIFICADOS correctamente", "CORRIGIENDO POR GRUPO", MessageBoxButtons.OK);
                            lbModificados.Visible = false;
                        }
                        else
                        {
                            lbDiferencia.Text = "Registros NO modicados: " + Sumaproc.ToString("#,##0");
                            lbDiferencia.Visible = true;
                            MessageBox.Show("Problemas con los registros Inmuebles, NO todos fueron modificados o ninguno. REVISAR POR FAVOR O REINTENTAR NUEVAMENTE...", "ATENCION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            lbDiferencia.Visible = false;
                        }

                        // Clears the text list and reloads it for the current mode, so it reflects
                        // the data after the update. Keeping the old list would offer texts
                        // counted before the change.
                        cbTexto.DataSource = null;
                        cbTexto.Items.Clear();
                        if (rbDistrito.Checked) CargarDepDis(0); else CargarDepDisLoc(0);
                    }
                }
            }
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            // The designer hides the control box, so this button is the form's only way to close.
            Close();
        }

        private void ArmoFiltro()
        {
            Filtro = "";
            Prefiltro = "";

            // Maps the condition choice to PISOS: '' for good rows, 'ER' for erroneous ones, and
            // anything but 'VI' for both. This clause always leaves Filtro non-empty.
            if (!rbAmbos.Checked)
            {
                if (rbBuenos.Checked) Filtro = "PISOS = ''"; else Filtro = "PISOS = 'ER'";
            }
            else
                Filtro = "PISOS <> 'VI'";

            if (!rbTodos.Checked)
            {
                if (Filtro != "") Filtro += " AND ";

                if (rbActivos.Checked) Filtro += "FL_BAJA = ''"; else Filtro += "FL_BAJA = 'SI'";
            }

            // Adds the location terms. The district mode filters by department only, the city mode
            // by department and district, the third mode by department with DIST IS NULL, and the
            // fourth by department and district.
            if (rbDistrito.Checked)
            {
                Coluna2 = "DIST";
                if (Filtro != "") Filtro = Filtro + " AND DPT = " + xDpto; else Filtro = "DPT = " + xDpto;
            }
            else if (rbLocalidad.Checked)
            {
                Coluna2 = "CIU";
                if (Filtro != "") Filtro = Filtro + " AND DPT = " + xDpto + " AND DIST = " + xDist;
                else Filtro = "DPT = " + xDpto + " AND DIST = " + xDist;
            }
            else if (rbLocDis.Checked)
            {
                Coluna2 = "CIU";
                if (Filtro != "") Filtro = Filtro + " AND DPT = " + xDpto + " AND DIST IS NULL";
                else Filtro = "DPT = " + xDpto + " AND DIST IS NULL";
            }
            else if (rbLocDisE.Checked)
            {
                Coluna2 = "CIU";
                if (Filtro != "") Filtro = Filtro + " AND DPT = " + xDpto + " AND DIST = " + xDist;
                else Filtro = "DPT = " + xDpto + " AND DIST = " + xDist;
            }

            // Doubles single quotes in the chosen text, so a value such as D'ORO stays one SQL
            // literal. With no text chosen, the column is compared with the literal ':)' instead.
            if (Valor != "")
                texto = Coluna + " = '" + Valor.Replace("'", "''") + "'";
            else
                texto = Coluna + " = ':)'";

            // The PISOS term is always present, so this first branch is the one taken. Prefiltro
            // is captured here, before the text match is appended to Filtro.
            if (Filtro != "")
            {
                Prefiltro = "WHERE " + Filtro;
                Filtro = "WHERE " + Filtro + " AND " + texto;
            }
            else
                Filtro = "WHERE " + texto;
        }

        /// <summary>
        /// Counts the rows that match Filtro through InmueblesBL and shows the number. If the count
        /// throws, the message is shown and total keeps its previous value, because the assignment
        /// never happens.
        /// </summary>
        public void contarRegT()
        {
            try
            {
                total = MBL.ContarSelecc(conex, Filtro);
                lbCuenta.Text = "Registros seleccionados para modicar: " + total.ToString("#,##0");
            }
            catch (Exception mens)
            {
                MessageBox.Show("Error: " + mens.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Loads the TITULAR text list and, for que 2, the organism list as codes keyed by ORG. An
        /// empty Prefiltro defaults to all rows whose PISOS is not 'VI'.
        /// </summary>
        private void CargarPosee(int que)
        {
            carga_combo = 1;
            Coluna = "TITULAR";
            Coluna2 = "POSEEDOR";

            if (Prefiltro == "") Prefiltro = "WHERE PISOS <> 'VI'";

            InmueblesBL IBL = new InmueblesBL();
            cbTexto.DataSource = IBL.BuscarTexto(conex, Coluna, Prefiltro);
            cbTexto.DisplayMember = "TEXTO";

            if (que == 2)
            {
                ReparticionBL RBL = new ReparticionBL();
                cbCodigo.DataSource = RBL.GetAllOrgaAlf(conex);
                cbCodigo.DisplayMember = "NOMBRE";
                cbCodigo.ValueMember = "ORG";
                cbCodigo.ResetText();
                tbCodigo.ResetText();
            }

            carga_combo = 0;
        }

        /// <summary>
        /// Loads the DPTO_REGI text list and, for que 2, the department list as codes keyed by
        /// DPTO.
        /// </summary>
        private void CargarDep(int que)
        {
            carga_combo = 1;
            Coluna = "DPTO_REGI";
            Coluna2 = "DPT_REG";

            InmueblesBL IBL = new InmueblesBL();
            cbTexto.DataSource = IBL.BuscarTexto(conex, Coluna, Prefiltro);
            cbTexto.DisplayMember = "TEXTO";

            if (que == 2)
            {
                LocalidadBL DBL = new LocalidadBL();
                cbCodigo.DataSource = DBL.GetAllDepaAlf(conex);
                cbCodigo.DisplayMember = "NOMBRE";
                cbCodigo.ValueMember = "DPTO";
                cbCodigo.ResetText();
                tbCodigo.ResetText();

                carga_combo = 0;
            }
        }

        /// <summary>
        /// que selects what to load: 0 loads the DISTRITO text list under Prefiltro, 1 the
        /// department list into cbDpt, and 2 the districts of xDpto into cbCodigo. carga_combo is
        /// raised around the binding.
        /// </summary>
        private void CargarDepDis(int que)
        {
            carga_combo = 1;

            if (que == 0)
            {
                Coluna = "DISTRITO";
                Coluna2 = "DIST";

                InmueblesBL IBL = new InmueblesBL();
                cbTexto.DataSource = IBL.BuscarTexto(conex, Coluna, Prefiltro);
                cbTexto.DisplayMember = "TEXTO";
            }
            // Each que value maps to one block here, so any value other than 0, 1 or 2 loads
            // nothing.
            if (que == 1)
            {
                LocalidadBL DBL = new LocalidadBL();
                cbDpt.DataSource = DBL.GetAllDepaAlf(conex);
                cbDpt.DisplayMember = "NOMBRE";
                cbDpt.ValueMember = "DPTO";

                // Reads xDpto from tbDpt before tbDpt is cleared. Every caller in this form either
                // clears tbDpt first or runs at start, so xDpto ends at 0.
                if (tbDpt.Text != "") xDpto = Convert.ToInt16(tbDpt.Text); else xDpto = 0;

                cbDpt.ResetText();
                tbDpt.ResetText();
                cbCodigo.ResetText();
                tbCodigo.ResetText();
            }
            if (que == 2)
            {
                // With no department chosen the code list is left as it was.
                if (xDpto != 0)
                {
                    LocalidadBL LBL = new LocalidadBL();
                    cbCodigo.DataSource = LBL.GetAllDistriAlf(conex, xDpto);
                    cbCodigo.DisplayMember = "NOMBRE";
                    cbCodigo.ValueMember = "DIS";
                    cbCodigo.ResetText();
                    tbCodigo.ResetText();
                }
            }

            carga_combo = 0;
        }

        /// <summary>
        /// que selects what to load: 0 loads the CIUDAD text list under Prefiltro, 2 the districts
        /// of xDpto into cbDistri, 3 the localities of district iDist into cbCodigo, and 4 the
        /// localities of the whole department into cbCodigo. Options 2, 3 and 4 do nothing while
        /// xDpto is 0.
        /// </summary>
        private void CargarDepDisLoc(int que)
        {
            carga_combo = 1;

            if (que == 0)
            {
                Coluna = "CIUDAD";
                Coluna2 = "CIU";

                InmueblesBL IBL = new InmueblesBL();
                cbTexto.DataSource = IBL.BuscarTexto(conex, Coluna, Prefiltro);
                cbTexto.DisplayMember = "TEXTO";
            }
            if (que == 2)
            {
                if (xDpto != 0)
                {
                    LocalidadBL DBL = new LocalidadBL();
                    cbDistri.DataSource = DBL.GetAllDistriAlf(conex, xDpto);
                    cbDistri.DisplayMember = "NOMBRE";
                    cbDistri.ValueMember = "DIS";

                    // Same pattern as for departments: xDist is read from tbDistri before that box
                    // is cleared.
                    if (tbDistri.Text != "") xDist = Convert.ToInt16(tbDistri.Text); else xDist = 0;

                    cbDistri.ResetText();
                    tbDistri.ResetText();
                    cbCodigo.ResetText();
                    tbCodigo.ResetText();
                }
            }
            if (que == 3)
            {
                if (xDpto != 0)
                {
                    LocalidadBL LBL = new LocalidadBL();
                    // This query takes iDist, the district's idDistrito, not the district number
                    // xDist.
                    cbCodigo.DataSource = LBL.GetAllLocaAlf(conex, iDist);
                    cbCodigo.DisplayMember = "NOMBRE";
                    cbCodigo.ValueMember = "LOC";
                    cbCodigo.ResetText();
                    tbCodigo.ResetText();
                }
            }
            if (que == 4)
            {
                if (xDpto != 0)
                {
                    LocalidadBL LBL = new LocalidadBL();
                    // Option 4 lists localities by department, for modes where the district is not
                    // fixed first.
                    cbCodigo.DataSource = LBL.GetAllLocaAlf2(conex, xDpto);
                    cbCodigo.DisplayMember = "NOMBRE";
                    cbCodigo.ValueMember = "LOC";
                    cbCodigo.ResetText();
                    tbCodigo.ResetText();
                }
            }

            carga_combo = 0;
        }

        /// <summary>
        /// Copies the code of the chosen list item into tbCodigo. It walks the items with a counter
        /// until it reaches SelectedIndex, reading them as Distrito in the first mode and as
        /// Localidad in the others. It is skipped while carga_combo is 1 or nothing is selected.
        /// </summary>
        private void cbCodigo_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int16 s = 0;

            if (rbDistrito.Checked)
            {
                if (cbCodigo.SelectedIndex != -1 && carga_combo == 0)
                {
                    foreach (Distrito item in cbCodigo.Items)
                    {
                        if (cbCodigo.SelectedIndex == s)
                        {
                            tbCodigo.Text = item.dis.ToString();
                        }
                        s++;
                        // flSelect turns true on the first item visited, so any selection in a
                        // non-empty list marks the code as picked for btAceptar_Click.
                        flSelect = true;
                    }
                }
            }
            else if (rbLocalidad.Checked)
            {
                if (cbCodigo.SelectedIndex != -1 && carga_combo == 0)
                {
                    foreach (Localidad item in cbCodigo.Items)
                    {
                        if (cbCodigo.SelectedIndex == s)
                        {
                            tbCodigo.Text = item.loc.ToString();
                        }
                        s++;
                        flSelect = true;
                    }
                }
            }
            else if (rbLocDis.Checked)
            {
                if (cbCodigo.SelectedIndex != -1 && carga_combo == 0)
                {
                    foreach (Localidad item in cbCodigo.Items)
                    {
                        if (cbCodigo.SelectedIndex == s)
                        {
                            tbCodigo.Text = item.loc.ToString();
                            tbDistri.Text = item.dis.ToString();
                            // In the third mode the city brings its own district: tbDistri is
                            // filled, and CargarDisCiu shows the district name and sets Nvalor2.
                            CargarDisCiu();
                        }
                        s++;
                        flSelect = true;
                    }
                }
            }
            else if (rbLocDisE.Checked)
            {
                // Resets the district caption first, so a stale name does not remain when no item
                // matches.
                CartelDistri.Text = "...";

                if (cbCodigo.SelectedIndex != -1 && carga_combo == 0)
                {
                    foreach (Localidad item in cbCodigo.Items)
                    {
                        if (cbCodigo.SelectedIndex == s)
                        {
                            tbCodigo.Text = item.loc.ToString();
                            // The fourth mode keeps the city's district in xDistrito rather than
                            // tbDistri, so the district used for filtering is left alone.
                            xDistrito = item.dis.ToString();
                            CargarDisCiu();
                        }
                        s++;
                        flSelect = true;
                    }
                }
            }
        }

        /// <summary>
        /// Looks the current district up among cbDistri's items, which CargarDepDisLoc(2) filled
        /// for the chosen department. In the fourth mode it only shows the name of xDistrito in
        /// CartelDistri. Otherwise it shows the name for tbDistri's number in cbDistri and sets
        /// Nvalor2 to that number; for example, tbDistri 3 and an item with dis 3 give Nvalor2 3.
        /// </summary>
        private void CargarDisCiu()
        {
            if (!rbLocDisE.Checked)
            {
                if (tbDistri.Text != "")
                {
                    foreach (Distrito item in cbDistri.Items)
                    {
                        if (tbDistri.Text == item.dis.ToString())
                        {
                            cbDistri.Text = item.nombre;
                            Nvalor2 = Convert.ToInt16(tbDistri.Text);
                        }
                    }
                }
            }
            else
            {
                if (xDistrito != "")
                {
                    foreach (Distrito item in cbDistri.Items)
                    {
                        if (xDistrito == item.dis.ToString())
                        {
                            CartelDistri.Text = item.nombre;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks a typed code against the loaded code list and shows the matching name in
        /// cbCodigo. When nothing matches, it warns and puts focus back on tbCodigo. An empty box
        /// passes, and the check is skipped while btCancelar has focus.
        /// </summary>
        private void tbCodigo_Leave(object sender, EventArgs e)
        {
            Boolean ExisRegistro = true;
            String Titulo = "";
            cbCodigo.Text = "";

            CartelDistri.Text = "...";

            if (!btCancelar.Focused)
            {
                if (tbCodigo.Text != "")
                {
                    // ExisRegistro starts true, so an empty box is accepted. It only becomes false
                    // once there is text that must match an item.
                    ExisRegistro = false;

                    if (rbDistrito.Checked)
                    {
                        Titulo = "Distrito";

                        foreach (Distrito item in cbCodigo.Items)
                        {
                            if (tbCodigo.Text == item.dis.ToString())
                            {
                                cbCodigo.Text = item.nombre;
                                ExisRegistro = true;
                            }
                        }
                    }
                    else if (rbLocalidad.Checked)
                    {
                        Titulo = "Ciudad o Localidad";

                        foreach (Localidad item in cbCodigo.Items)
                        {
                            if (tbCodigo.Text == item.loc.ToString())
                            {
                                cbCodigo.Text = item.nombre;
                                ExisRegistro = true;
                            }
                        }
                    }
                    else if (rbLocDis.Checked)
                    {
                        Titulo = "Ciudad o Localidad y Distrito";

                        foreach (Localidad item in cbCodigo.Items)
                        {
                            if (tbCodigo.Text == item.loc.ToString())
                            {
                                cbCodigo.Text = item.nombre;
                                // A typed city code in the third mode also fills its district,
                                // just like a city picked from the list.
                                tbDistri.Text = item.dis.ToString();
                                CargarDisCiu();
                                ExisRegistro = true;
                            }
                        }  
                    }

                    if (!ExisRegistro)
                    {
                        MessageBox.Show(Titulo + " inexistente - Reintente nuevamente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tbCodigo.Focus();
                    }
                }
            }
        }

        private void tbCodigo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace get into the box, and the designer limits it to three
            // characters.
            Validar_Numero_Enteros(sender, e, tbCodigo.Text, tbCodigo.Text.Length);
        }

        /// <summary>
        /// Lets digits 0 to 9 and backspace through. Every other key is marked handled, which
        /// discards it.
        /// </summary>
        private void Validar_Numero_Enteros(object sender, KeyPressEventArgs e, String campo, int largo)
        {
            if ((int)e.KeyChar == (int)Keys.Back)
            {
                e.Handled = false;
            }
            else if ('0' <= e.KeyChar && e.KeyChar <= '9')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stores the chosen text, hides the previous result label and recounts with a filter
        /// rebuilt for that text. It does not check carga_combo.
        /// </summary>
        private void cbTexto_SelectedIndexChanged(object sender, EventArgs e)
        {
            Valor = cbTexto.Text;
            lbModificados.Visible = false;

            ArmoFiltro();
            contarRegT();
        }

        /// <summary>
        /// The state and condition buttons act through their MouseClick handlers below, and these
        /// CheckedChanged handlers are empty.
        /// </summary>
        private void rbTodos_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbActivos_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbBajas_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbAmbos_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbBuenos_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbErroneos_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbPoseedor_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbDptReg_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps Nvalor in step with the box. An empty box means no code, and in the third mode it
        /// also clears the district code that came with the city.
        /// </summary>
        private void tbCodigo_TextChanged(object sender, EventArgs e)
        {
            if (tbCodigo.Text != "")
            {
                Nvalor = Convert.ToInt16(tbCodigo.Text);
            }
            else
            {
                Nvalor = 0;
                if (rbLocDis.Checked) Nvalor2 = 0;
            }
        }

        /// <summary>
        /// Rebuilds the filter before reloading the text list, so the list uses the new Prefiltro,
        /// and then counts with the new Filtro. The other state and condition buttons repeat this
        /// same sequence.
        /// </summary>
        private void rbTodos_MouseClick(object sender, MouseEventArgs e)
        {
            ArmoFiltro();

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();
            cbTexto.ResetText();
            // Reloads the text list of the current field: DISTRITO in the first mode, CIUDAD in
            // the others.
            if (rbDistrito.Checked) CargarDepDis(0); else CargarDepDisLoc(0);
            contarRegT();
        }

        /// <summary>
        /// Same sequence as rbTodos_MouseClick, for active rows only.
        /// </summary>
        private void rbActivos_MouseClick(object sender, MouseEventArgs e)
        {
            ArmoFiltro();

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();
            cbTexto.ResetText();
            if (rbDistrito.Checked) CargarDepDis(0); else CargarDepDisLoc(0);
            contarRegT();
        }

        /// <summary>
        /// Same sequence, for rows whose FL_BAJA is 'SI'.
        /// </summary>
        private void rbBajas_MouseClick(object sender, MouseEventArgs e)
        {
            ArmoFiltro();

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();
            cbTexto.ResetText();
            if (rbDistrito.Checked) CargarDepDis(0); else CargarDepDisLoc(0);
            contarRegT();
        }

        /// <summary>
        /// Same sequence, for rows whose PISOS is ''.
        /// </summary>
        private void rbBuenos_MouseClick(object sender, MouseEventArgs e)
        {
            ArmoFiltro();

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();
            cbTexto.ResetText();
            if (rbDistrito.Checked) CargarDepDis(0); else CargarDepDisLoc(0);
            contarRegT();
        }

        /// <summary>
        /// Same sequence, for rows whose PISOS is 'ER'.
        /// </summary>
        private void rbErroneos_MouseClick(object sender, MouseEventArgs e)
        {
            ArmoFiltro();

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();
            cbTexto.ResetText();
            if (rbDistrito.Checked) CargarDepDis(0); else CargarDepDisLoc(0);
            contarRegT();
        }

        /// <summary>
        /// Same sequence, for every row whose PISOS is not 'VI'.
        /// </summary>
        private void rbAmbos_MouseClick(object sender, MouseEventArgs e)
        {
            ArmoFiltro();

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();
            cbTexto.ResetText();
            if (rbDistrito.Checked) CargarDepDis(0); else CargarDepDisLoc(0);
            contarRegT();
        }

        /// <summary>
        /// Loads the TITULAR text list together with the organism code list.
        /// </summary>
        private void rbPoseedor_MouseClick(object sender, MouseEventArgs e)
        {
            CargarPosee(2);
        }

        /// <summary>
        /// Loads the DPTO_REGI text list together with the department code list.
        /// </summary>
        private void rbDptReg_MouseClick(object sender, MouseEventArgs e)
        {
            CargarDep(2);
        }

        /// <summary>
        /// Enters the first mode. It shows the department inputs, empties the lists and all
        /// location inputs, zeroes xDpto and xDist, and reloads departments. On a click that
        /// changes the selection, the CheckedChanged handlers run first and hide these inputs, so
        /// they are shown again here.
        /// </summary>
        private void rbDistrito_MouseClick(object sender, MouseEventArgs e)
        {
            lbDpt.Visible = true;
            cbDpt.Visible = true;
            tbDpt.Visible = true;

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();

            cbCodigo.DataSource = null;
            cbCodigo.Items.Clear();

            tbDpt.Text = "";
            cbDpt.Text = "";
            tbDistri.Text = "";
            cbDistri.Text = "";
            CartelDistri.Text = "...";

            // Zeroes the location numbers, so a filter built before a new department is chosen
            // does not carry the old ones.
            xDist = 0;
            xDpto = 0;
            CargarDepDis(1);
            cbTexto.ResetText();
        }

        /// <summary>
        /// Enters the second mode. It works like the first, but also shows and empties the district
        /// inputs and their list, because a district must be chosen before localities load.
        /// </summary>
        private void rbLocalidad_MouseClick(object sender, MouseEventArgs e)
        {
            lbDpt.Visible = true;
            cbDpt.Visible = true;
            tbDpt.Visible = true;

            lbDistri.Visible = true;
            cbDistri.Visible = true;
            tbDistri.Visible = true;

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();

            cbCodigo.DataSource = null;
            cbCodigo.Items.Clear();

            cbDistri.DataSource = null;
            cbDistri.Items.Clear();

            tbDpt.Text = "";
            cbDpt.Text = "";
            tbDistri.Text = "";
            cbDistri.Text = "";

            xDist = 0;
            xDpto = 0;
            CargarDepDis(1);
            cbTexto.ResetText();
        }

        /// <summary>
        /// Validates a typed department number against cbDpt's items and sets xDpto. On a match it
        /// rebuilds the filter, clears the text list, the code list and the chosen code, then
        /// reloads for the mode. In the third mode, for example, department 5 loads its districts
        /// into cbDistri for CargarDisCiu, its localities into cbCodigo, the CIUDAD texts under DPT
        /// = 5 AND DIST IS NULL, and the count.
        /// </summary>
        private void tbDpt_Leave(object sender, EventArgs e)
        {
            Boolean ExisRegistro = true;
            cbDpt.Text = "";

            if (!btCancelar.Focused)
            {
                if (tbDpt.Text != "")
                {
                    ExisRegistro = false;

                    foreach (Departamento item in cbDpt.Items)
                    {
                        if (tbDpt.Text == item.dpto.ToString())
                        {
                            cbDpt.Text = item.nombre;
                            // The number is only stored once it matches a listed department, so an
                            // unknown number leaves xDpto unchanged.
                            xDpto = Convert.ToInt32(tbDpt.Text.ToString());
                            ExisRegistro = true;
                        }
                    }
                    if (!ExisRegistro)
                    {
                        MessageBox.Show("Departamento inexistente - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cbDpt.Focus();
                    }
                    else
                    {
                        // The filter is rebuilt before any list reloads, so Prefiltro already
                        // carries the new department.
                        ArmoFiltro();

                        cbTexto.DataSource = null;
                        cbTexto.Items.Clear();

                        cbCodigo.DataSource = null;
                        cbCodigo.Items.Clear();

                        cbCodigo.ResetText();
                        tbCodigo.ResetText();
                        // A new department invalidates any picked code, so btAceptar_Click again
                        // needs one.
                        flSelect = false;
                        if (rbLocDis.Checked)
                        {
                            CargarDepDisLoc(2);
                            CargarDepDisLoc(4);
                            CargarDepDisLoc(0);
                            contarRegT();
                        }
                        else if (rbLocDisE.Checked)
                        {
                            // The fourth mode loads no text list at this point. Its filter also
                            // needs DIST, so the texts load once a district is chosen.
                            CargarDepDisLoc(2);
                            CargarDepDisLoc(4);
                            contarRegT();
                        }
                        else if (rbDistrito.Checked)
                        {
                            CargarDepDis(0);
                            CargarDepDis(2);
                            contarRegT();
                        }
                        else
                        {
                            // In the second mode only the districts load here. Texts and codes
                            // follow the choice made in cbDistri or tbDistri.
                            CargarDepDisLoc(2);
                        }
                    }
                }
            }
        }

        private void tbDpt_KeyPress(object sender, KeyPressEventArgs e)
        {
            Validar_Numero_Enteros(sender, e, tbDpt.Text, tbDpt.Text.Length);
        }

        /// <summary>
        /// List counterpart of tbDpt_Leave. It copies the picked department into tbDpt and xDpto,
        /// then runs the same per-mode reload, and does nothing during binding.
        /// </summary>
        private void cbDpt_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int16 s = 0;

            if (cbDpt.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Departamento item in cbDpt.Items)
                {
                    if (cbDpt.SelectedIndex == s)
                    {
                        tbDpt.Text = item.dpto.ToString();
                        xDpto = Convert.ToInt32(tbDpt.Text.ToString());
                    }
                    s++;
                }

                ArmoFiltro();

                cbTexto.DataSource = null;
                cbTexto.Items.Clear();

                cbCodigo.ResetText();
                tbCodigo.ResetText();

                cbCodigo.DataSource = null;
                cbCodigo.Items.Clear();

                flSelect = false;
                if (rbLocDis.Checked)
                {
                    CargarDepDisLoc(2);
                    CargarDepDisLoc(4);
                    CargarDepDisLoc(0);
                    contarRegT();
                }
                else if (rbLocDisE.Checked)
                {
                    CargarDepDisLoc(2);
                    CargarDepDisLoc(4);
                    contarRegT();
                }
                else if (rbDistrito.Checked)
                {
                    // Here codes load before texts, the reverse of tbDpt_Leave. The two loads
                    // touch different combos.
                    CargarDepDis(2);
                    CargarDepDis(0);
                    contarRegT();
                }
                else
                {
                    CargarDepDisLoc(2);
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button losing the check and for the one gaining it. So
        /// these handlers all hide the location inputs, and the MouseClick of the chosen mode shows
        /// what it needs.
        /// </summary>
        private void rbDistrito_CheckedChanged(object sender, EventArgs e)
        {
            lbDpt.Visible = false;
            cbDpt.Visible = false;
            tbDpt.Visible = false;
        }

        private void rbLocalidad_CheckedChanged(object sender, EventArgs e)
        {
            lbDpt.Visible = false;
            cbDpt.Visible = false;
            tbDpt.Visible = false;

            lbDistri.Visible = false;
            cbDistri.Visible = false;
            tbDistri.Visible = false;
        }

        private void rbLocDis_CheckedChanged(object sender, EventArgs e)
        {
            lbDpt.Visible = false;
            cbDpt.Visible = false;
            tbDpt.Visible = false;

            lbDistri.Visible = false;
            cbDistri.Visible = false;
            tbDistri.Visible = false;

            // Re-enables the district and code boxes that rbLocDis_MouseClick disables, whether
            // this button is being checked or cleared.
            cbDistri.Enabled = true;
            tbDistri.Enabled = true;
            tbCodigo.Enabled = true;

        }

        private void rbLocDisE_CheckedChanged(object sender, EventArgs e)
        {
            lbDpt.Visible = false;
            cbDpt.Visible = false;
            tbDpt.Visible = false;

            lbDistri.Visible = false;
            cbDistri.Visible = false;
            tbDistri.Visible = false;

            cbDistri.Enabled = true;
            tbDistri.Enabled = true;
            tbCodigo.Enabled = true;

            // The district caption belongs to the fourth mode and is hidden on any change of that
            // button.
            CartelDistri.Visible = false;
            CartelDistri2.Visible = false;
        }

        /// <summary>
        /// Copies the picked district into tbDistri, xDist and iDist, rebuilds the filter, and
        /// clears the lists and the chosen code. It then loads the CIUDAD texts and the localities:
        /// those of the whole department in the fourth mode, those of iDist otherwise. It is
        /// skipped in the third mode, where the district comes from the picked city.
        /// </summary>
        private void cbDistri_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!rbLocDis.Checked)
            {
                Int16 s = 0;

                if (cbDistri.SelectedIndex != -1 && carga_combo == 0)
                {
                    foreach (Distrito item in cbDistri.Items)
                    {
                        if (cbDistri.SelectedIndex == s)
                        {
                            tbDistri.Text = item.dis.ToString();
                            xDist = Convert.ToInt16(tbDistri.Text);
                            // Keeps idDistrito as well, because the locality query for option 3
                            // takes it instead of the district number.
                            iDist = item.idDistrito;
                        }
                        s++;
                    }

                    ArmoFiltro();

                    cbTexto.DataSource = null;
                    cbTexto.Items.Clear();

                    cbCodigo.DataSource = null;
                    cbCodigo.Items.Clear();

                    cbCodigo.ResetText();
                    tbCodigo.ResetText();
                    flSelect = false;

                    CargarDepDisLoc(0);
                    CartelDistri.Text = "...";

                    if (rbLocDisE.Checked)
                    {
                        CargarDepDisLoc(4);
                    }
                    else
                        CargarDepDisLoc(3);

                    // The count runs after the lists reload, using the Filtro built before them.
                    contarRegT();
                }
            }
        }

        private void tbDistri_KeyPress(object sender, KeyPressEventArgs e)
        {
            Validar_Numero_Enteros(sender, e, tbDistri.Text, tbDistri.Text.Length);
        }

        /// <summary>
        /// Typed-number counterpart of cbDistri_SelectedIndexChanged, with the same reload. A
        /// number not found in cbDistri's items brings a warning and moves focus to cbDistri.
        /// </summary>
        private void tbDistri_Leave(object sender, EventArgs e)
        {
            Boolean ExisRegistro = true;
            cbDistri.Text = "";
            CartelDistri.Text = "...";

            if (!btCancelar.Focused)
            {
                if (tbDistri.Text != "")
                {
                    ExisRegistro = false;

                    foreach (Distrito item in cbDistri.Items)
                    {
                        if (tbDistri.Text == item.dis.ToString())
                        {
                            cbDistri.Text = item.nombre;
                            xDist = Convert.ToInt16(tbDistri.Text);
                            iDist = item.idDistrito;
                            ExisRegistro = true;
                        }
                    }
                    if (!ExisRegistro)
                    {
                        MessageBox.Show("Distrito inexistente - Reintente", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cbDistri.Focus();
                    }
                    else
                    {
                        ArmoFiltro();

                        cbTexto.DataSource = null;
                        cbTexto.Items.Clear();

                        cbCodigo.DataSource = null;
                        cbCodigo.Items.Clear();

                        cbCodigo.ResetText();
                        tbCodigo.ResetText();

                        flSelect = false;
                        CargarDepDisLoc(0);
                        if (rbLocDisE.Checked)
                        {
                            CargarDepDisLoc(4);
                        }
                        else
                            CargarDepDisLoc(3);

                        contarRegT();
                    }
                }
            }
        }

        /// <summary>
        /// Enters the third mode. The district and code boxes are disabled, so the code must be
        /// picked from the city list, which also supplies the district.
        /// </summary>
        private void rbLocDis_MouseClick(object sender, MouseEventArgs e)
        {
            lbDpt.Visible = true;
            cbDpt.Visible = true;
            tbDpt.Visible = true;

            lbDistri.Visible = true;
            cbDistri.Visible = true;
            tbDistri.Visible = true;

            cbDistri.Enabled = false;
            tbDistri.Enabled = false;
            tbCodigo.Enabled = false;

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();

            cbCodigo.DataSource = null;
            cbCodigo.Items.Clear();

            tbDpt.Text = "";
            cbDpt.Text = "";
            tbDistri.Text = "";
            cbDistri.Text = "";

            xDist = 0;
            xDpto = 0;
            CargarDepDis(1);
            cbTexto.ResetText();
        }

        /// <summary>
        /// Re-validates rows of inmuebles: with CO only rows whose PISOS is 'CO', otherwise every
        /// row whose PISOS is not 'VI'. For each row read it calls Grabar_Datos, which updates that
        /// row's PISOS through another command on the same connection while the reader is still
        /// open.
        /// </summary>
        private void Revisar(String xpiso)
        {
            // This local Filtro hides the field of the same name, so the form's selection filter
            // is left untouched.
            String Filtro = "";

            if (xpiso == "CO")
                Filtro = " where pisos = 'CO'";
            else
                Filtro = " where pisos <> 'VI'";

            // The column order here fixes the indexes that Grabar_Datos reads. For example, 0 is
            // idnroreg, 42 dpt, 43 dist, 47 ciu, 52 poseedor and 72 motivo_baja, and adding or
            // moving a column shifts every later index.
            String sql = "SELECT idnroreg, fech_movi, marca, mod_alta, nat_juri, resp_leg, numero, fech_num, num_escrit, fech_escrit, num_domi, tomo, folio, dpt_reg, dpto_regi, fech_inscr, fech_incor, da, caracter, juris, subjuris, entidad, programa, subprog, proyecto, actividad, obra, finalidad, funcion, fue_fin, subfue, inciso, principal, parcial, subpar, depto, ubic_geo, nroparprov, plamenprov, nroparmuni, plamuni, ofi_rec, dpt, dist, distrito, seccion, planta, ciu, ciudad, ubic_parce, titular, titular_2, poseedor, domicilio, grupo, subgrupo, clase_const, pisos, medidas, lim_lindero, sup_terreno, sup_edificio, destino, aval_oper, val_terreno, val_edificio, fech_mejora, tipo_mejora, valor_mejora, superficie, observaciones, fl_baja, motivo_baja" +
                        " FROM inmuebles" + Filtro;

            cmd = new SqlCeCommand(sql);
            cmd.Connection = conex;
            custReader = cmd.ExecuteReader();
            while (custReader.Read())
            {
                Grabar_Datos();
            }
            // The reader is closed only after every row has been processed.
            custReader.Close();
        }

        /// <summary>
        /// Copies the current reader row into the r* fields, runs Validacion, and writes 'ER' or ''
        /// into that row's PISOS by idnroreg. If the update throws, the exception is shown and the
        /// method returns normally, so Revisar goes on to the next row.
        /// </summary>
        private void Grabar_Datos()
        {
            // Mode argument for adaptaText. This local hides the field Valor that holds the chosen
            // text.
            String Valor = "I";
            // Reset for each row, so the outcome of the previous row's checks does not carry over
            // into checks made before Fl_OK is next assigned.
            Fl_OK = true;

            record = custReader;

            idNROREG = Convert.ToInt32(record[0]);

            rfech_movi = record[1].ToString();
            rmarca = record[2].ToString();
            rmod_alta = record[3].ToString();
            rnat_juri = record[4].ToString();
            rresp_leg = record[5].ToString();
            // Free-text columns pass through adaptaText, while code and number columns keep their
            // plain ToString. A DBNull column becomes an empty string.
            rnume = CATXT.adaptaText(record[6].ToString(), Valor);
            rfec_nume = record[7].ToString();
            rn_escrit = CATXT.adaptaText(record[8].ToString(), Valor);
            rfec_escr = record[9].ToString();
            rnum_domi = record[10].ToString();
            rtomo = record[11].ToString();
            rfolio = record[12].ToString();
            rdpt_reg = record[13].ToString();
            rdpto_regi = CATXT.adaptaText(record[14].ToString(), Valor);
            rfec_inscr = record[15].ToString();
            rfec_incor = record[16].ToString();
            rda = record[17].ToString();
            rc = record[18].ToString();
            rj = record[19].ToString();
            rsj = record[20].ToString();
            rent = record[21].ToString();
            rpg = record[22].ToString();
            rsp = record[23].ToString();
            rpy = record[24].ToString();
            rac = record[25].ToString();
            rob = record[26].ToString();
            rf = record[27].ToString();
            rfu = record[28].ToString();
            rff = record[29].ToString();
            rsf = record[30].ToString();
            ri = record[31].ToString();
            rpr = record[32].ToString();
            rpa = record[33].ToString();
            rspa = record[34].ToString();
            rdto = record[35].ToString();
            rug = record[36].ToString();
            rnroparprov = record[37].ToString();
            rplamenprov = record[38].ToString();
            rnroparmuni = record[39].ToString();
            rplamuni = record[40].ToString();
            ror = record[41].ToString();
            rdp = record[42].ToString();
            rdist = record[43].ToString();
            rdistrito = CATXT.adaptaText(record[44].ToString(), Valor);
            rseccion = CATXT.adaptaText(record[45].ToString(), Valor);
            rplanta = record[46].ToString();
            rciu = record[47].ToString();
            rciudad = CATXT.adaptaText(record[48].ToString(), Valor);
            rubic_parce = CATXT.adaptaText(record[49].ToString(), Valor);
            rtitular = record[50].ToString();
            rtitular_2 = record[51].ToString();
            rposeedor = record[52].ToString();
            rdomicilio = CATXT.adaptaText(record[53].ToString(), Valor);
            rgrupo_inmu = record[54].ToString();
            rsub_grupo = record[55].ToString();
            rclas_const = CATXT.adaptaText(record[56].ToString(), Valor);
            rpisos = record[57].ToString();
            rmedidas = CATXT.adaptaText(record[58].ToString(), Valor);
            rlimi_linde = CATXT.adaptaText(record[59].ToString(), Valor);
            rsup_terr = CATXT.adaptaText(record[60].ToString(), Valor);
            rsup_edif = CATXT.adaptaText(record[61].ToString(), Valor);
            rdestino = CATXT.adaptaText(record[62].ToString(), Valor);
            raval_oper = record[63].ToString();
            rval_terr = record[64].ToString();
            rval_edif = record[65].ToString();
            rfec_mejora = record[66].ToString();
            rti_mejora = CATXT.adaptaText(record[67].ToString(), Valor);
            rval_mejora = record[68].ToString();
            rsuperficie = CATXT.adaptaText(record[69].ToString(), Valor);
            robserva = CATXT.adaptaText(record[70].ToString(), Valor);
            rbaja = record[71].ToString();
            rmotivo = CATXT.adaptaText(record[72].ToString(), Valor);

            // Validacion reads only the fields just filled and leaves its verdict in EsError.
            Validacion();

            try
            {
                SqlCeCommand command = new SqlCeCommand();
                command.Connection = conex;
                // The key goes into the command text directly, while the new PISOS value goes in
                // as a parameter.
                command.CommandText = "UPDATE INMUEBLES SET PISOS = @PISOS WHERE idnroreg = " + idNROREG;

                if (EsError)
                    command.Parameters.Add("@PISOS", SqlDbType.NVarChar).Value = "ER";
                else
                    command.Parameters.Add("@PISOS", SqlDbType.NVarChar).Value = "";

                // The bar advances before the update runs, so a row whose update throws still
                // counts as a step.
                pgsBarra.PerformStep();
                command.ExecuteNonQuery();
            }
            catch (Exception mens)
            {
                MessageBox.Show("Error: " + mens.ToString(), "Error en Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sets EsError for the current row by checking fields in a fixed order: rposeedor,
        /// rtitular_2, location, catalogue codes, dates, raval_oper, registry and budget numbers,
        /// parcel numbers and values. Most failures return at once. Later steps only ever set
        /// EsError and never clear it, so once set it stays set.
        /// </summary>
        private void Validacion()
        {
            EsError = false;

            // rposeedor is required: empty or '0' is an error, and otherwise it must be all digits
            // and exist in organismo.
            if (rposeedor == "" || rposeedor == null)
            {
                EsError = true;
            }
            else
            {
                if (rposeedor != "0")
                {
                    Validar_Numero_Enteros(rposeedor);
                    if (!Fl_OK)
                    {
                        EsError = true;
                        return;
                    }
                    else
                    {
                        EsDato("", "", "", "", "", "", "", "", "", rposeedor); //Validar que exista en sus tablas
                        if (!Fl_OK)
                        {
                            EsError = true;
                            return;
                        }
                    }
                }
                else
                {
                    EsError = true;
                    return;
                }

                // rtitular_2 is optional. When present and not '0', it gets the same digit and
                // organismo checks.
                if (rtitular_2 != "" && rtitular_2 != null)
                {
                    if (rtitular_2 != "0")
                    {
                        Validar_Numero_Enteros(rtitular_2.ToString());
                        if (!Fl_OK)
                        {
                            EsError = true;
                            return;
                        }
                        else
                        {
                            EsDato("", "", "", "", "", "", "", "", "", rtitular_2); //Validar que exista en sus tablas
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }
                    }
                }

                //ubicacion geografica
                if (rdp == "0" || rdp == "")
                {
                    EsError = true;
                }
                else
                {
                    // rdp must be non-empty, not '0' and all digits. If it fails, the rest of the
                    // record is never examined, because everything below is nested in this branch.
                    Validar_Numero_Enteros(rdp);
                    if (!Fl_OK)
                    {
                        EsError = true;
                    }
                    else
                    {
                        // A missing district is an error but does not return. It only skips the
                        // location lookup further down.
                        if (rdist == "") EsError = true;
                        else
                        {
                            Validar_Numero_Enteros(rdist);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        // A city code must be all digits, and a city name with no code is an
                        // error.
                        if (rciu != "")
                        {
                            Validar_Numero_Enteros(rciu);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }
                        else if (rciudad != "")
                        {
                            EsError = true;
                            return;
                        }

                        if (!EsError)
                        {
                            // Checks the department alone, then the department with its district,
                            // then the department, district and city, each in its own table. An
                            // empty rciu skips the city lookup.
                            EsDato("", "", "", "", "", "", rdp, rdist, rciu, ""); //Validar que exista en sus tablas
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        if (rmod_alta != "")
                        {
                            Validar_Numero_Enteros(rmod_alta);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        if (rnat_juri != "")
                        {
                            Validar_Numero_Enteros(rnat_juri);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        if (rresp_leg != "")
                        {
                            Validar_Numero_Enteros(rresp_leg);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        if (rplanta != "")
                        {
                            Validar_Numero_Enteros(rplanta);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        //Grupo
                        if (rgrupo_inmu != "")
                        {
                            Validar_Numero_Enteros(rgrupo_inmu);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        if (rsub_grupo != "")
                        {
                            Validar_Numero_Enteros(rsub_grupo);
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        if (!EsError)
                        {
                            // One EsDato call covers the six catalogue codes, and empty ones are
                            // skipped inside it.
                            EsDato(rmod_alta, rnat_juri, rresp_leg, rplanta, rgrupo_inmu, rsub_grupo, "", "", "", ""); //Validar que exista en sus tablas
                            if (!Fl_OK)
                            {
                                EsError = true;
                                return;
                            }
                        }

                        //Fechas
                        if (EsFecha(rfech_movi) == false && rfech_movi != "")
                        {
                            // Each date may be empty, but a non-empty one must parse. The first
                            // bad date ends this else-if chain, so every check after it is
                            // skipped.
                            EsError = true;
                        }
                        else if (EsFecha(rfec_nume) == false && rfec_nume != "")
                        {
                            EsError = true;
                        }
                        else if (EsFecha(rfec_escr) == false && rfec_escr != "")
                        {
                            EsError = true;
                        }
                        else if (EsFecha(rfec_inscr) == false && rfec_inscr != "")
                        {
                            EsError = true;
                        }
                        else if (EsFecha(rfec_incor) == false && rfec_incor != "")
                        {
                            EsError = true;
                        }
                        else if (EsFecha(rfec_mejora) == false && rfec_mejora != "")
                        {
                            EsError = true;
                        }
                        else if (raval_oper != "O" && raval_oper != "A" || raval_oper == "")
                        {
                            // raval_oper must be exactly O or A. The test reads as (not O and not
                            // A) or empty, and the empty case is already covered by its first
                            // part.
                            EsError = true;
                        }
                        else
                        {
                            if (rn_escrit != "")
                            {
                                Validar_Numero_Enteros(rn_escrit);
                                if (!Fl_OK)
                                {
                                    EsError = true;
                                    return;
                                }
                            }

                            if (rnum_domi != "")
                            {
                                Validar_Numero_Enteros(rnum_domi);
                                if (!Fl_OK)
                                {
                                    EsError = true;
                                    return;
                                }
                            }

                            if (rtomo != "")
                            {
                                Validar_Numero_Enteros(rtomo);
                                if (!Fl_OK)
                                {
                                    EsError = true;
                                    return;
                                }
                            }

                            if (rfolio != "")
                            {
                                Validar_Numero_Enteros(rfolio);
                                if (!Fl_OK)
                                {
                                    EsError = true;
                                    return;
                                }
                            }

                            // The budget fields from rda to rug are checked one after another. The
                            // first that fails sets EsError, and the nesting skips the rest
                            // without a return.
                            Validar_Numero_Enteros(rda);
                            if (!Fl_OK)
                            {
                                EsError = true;
                            }
                            else
                            {
                                Validar_Numero_Enteros(rc);
                                if (!Fl_OK)
                                {
                                    EsError = true;
                                }
                                else
                                {
                                    Validar_Numero_Enteros(rj);
                                    if (!Fl_OK)
                                    {
                                        EsError = true;
                                    }
                                    else
                                    {
                                        Validar_Numero_Enteros(rsj);
                                        if (!Fl_OK)
                                        {
                                            EsError = true;
                                        }
                                        else
                                        {
                                            Validar_Numero_Enteros(rent);
                                            if (!Fl_OK)
                                            {
                                                EsError = true;
                                            }
                                            else
                                            {
                                                Validar_Numero_Enteros(rpg);
                                                if (!Fl_OK)
                                                {
                                                    EsError = true;
                                                }
                                                else
                                                {
                                                    Validar_Numero_Enteros(rsp);
                                                    if (!Fl_OK)
                                                    {
                                                        EsError = true;
                                                    }
                                                    else
                                                    {
                                                        Validar_Numero_Enteros(rpy);
                                                        if (!Fl_OK)
                                                        {
                                                            EsError = true;
                                                        }
                                                        else
                                                        {
                                                            Validar_Numero_Enteros(rac);
                                                            if (!Fl_OK)
                                                            {
                                                                EsError = true;
                                                            }
                                                            else
                                                            {
                                                                Validar_Numero_Enteros(rob);
                                                                if (!Fl_OK)
                                                                {
                                                                    EsError = true;
                                                                }
                                                                else
                                                                {
                                                                    Validar_Numero_Enteros(rf);
                                                                    if (!Fl_OK)
                                                                    {
                                                                        EsError = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        Validar_Numero_Enteros(rfu);
                                                                        if (!Fl_OK)
                                                                        {
                                                                            EsError = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            Validar_Numero_Enteros(rff);
                                                                            if (!Fl_OK)
                                                                            {
                                                                                EsError = true;
                                                                            }
                                                                            else
                                                                            {
                                                                                Validar_Numero_Enteros(rsf);
                                                                                if (!Fl_OK)
                                                                                {
                                                                                    EsError = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    Validar_Numero_Enteros(ri);
                                                                                    if (!Fl_OK)
                                                                                    {
                                                                                        EsError = true;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        Validar_Numero_Enteros(rpr);
                                                                                        if (!Fl_OK)
                                                                                        {
                                                                                            EsError = true;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            Validar_Numero_Enteros(rpa);
                                                                                            if (!Fl_OK)
                                                                                            {
                                                                                                EsError = true;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                Validar_Numero_Enteros(rspa);
                                                                                                if (!Fl_OK)
                                                                                                {
                                                                                                    EsError = true;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    Validar_Numero_Enteros(rdto);
                                                                                                    if (!Fl_OK)
                                                                                                    {
                                                                                                        EsError = true;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        Validar_Numero_Enteros(rug);
                                                                                                        if (!Fl_OK)
                                                                                                        {
                                                                                                            EsError = true;
                                                                                                        }
                                                                                                        else if (rnroparprov == "" || rnroparprov == " " || rnroparprov == null)
                                                                                                        {
                                                                                                            // The provincial parcel number is required, and a
                                                                                                            // single space also counts as missing.
                                                                                                            EsError = true;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            Validar_Numero_Enteros(rnroparprov);
                                                                                                            if (!Fl_OK)
                                                                                                            {
                                                                                                                EsError = true;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // The remaining parcel fields, rplamenprov,
                                                                                                                // rnroparmuni and rplamuni, are each required and
                                                                                                                // must be all digits.
                                                                                                                if (rplamenprov == "")
                                                                                                                {
                                                                                                                    EsError = true;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    Validar_Numero_Enteros(rplamenprov);
                                                                                                                    if (!Fl_OK)
                                                                                                                    {
                                                                                                                        EsError = true;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (rnroparmuni == "")
                                                                                                                        {
                                                                                                                            EsError = true;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            Validar_Numero_Enteros(rnroparmuni);
                                                                                                                            if (!Fl_OK)
                                                                                                                            {
                                                                                                                                EsError = true;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (rplamuni == "")
                                                                                                                                {
                                                                                                                                    EsError = true;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    Validar_Numero_Enteros(rplamuni);
                                                                                                                                    if (!Fl_OK)
                                                                                                                                    {
                                                                                                                                        EsError = true;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        // ror is optional but must be all digits when
                                                                                                                                        // present.
                                                                                                                                        if (ror != "")
                                                                                                                                        {
                                                                                                                                            Validar_Numero_Enteros(ror);
                                                                                                                                            if (!Fl_OK)
                                                                                                                                            {
                                                                                                                                                EsError = true;
                                                                                                                                                return;
                                                                                                                                            }
                                                                                                                                        }

                                                                                                                                        //VALORES
                                                                                                                                        if (rval_terr != "")
                                                                                                                                        {
                                                                                                                                            // Values may contain dots and commas, following the
                                                                                                                                            // rules of Validar_Numero_Decimales.
                                                                                                                                            Validar_Numero_Decimales(rval_terr);
                                                                                                                                            if (!Fl_OK)
                                                                                                                                            {
                                                                                                                                                EsError = true;
                                                                                                                                                return;
                                                                                                                                            }
                                                                                                                                        }

                                                                                                                                        if (rval_edif != "")
                                                                                                                                        {
                                                                                                                                            Validar_Numero_Decimales(rval_edif);
                                                                                                                                            if (!Fl_OK)
                                                                                                                                            {
                                                                                                                                                EsError = true;
                                                                                                                                                return;
                                                                                                                                            }
                                                                                                                                        }

                                                                                                                                        if (rval_mejora != "")
                                                                                                                                        {
                                                                                                                                            Validar_Numero_Decimales(rval_mejora);
                                                                                                                                            if (!Fl_OK) EsError = true;
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when DateTime.Parse accepts the text under the current culture. Any
        /// exception, including the one thrown for empty text, gives false, so callers add their
        /// own empty check to let empty dates pass.
        /// </summary>
        private static Boolean EsFecha(String fecha)
        {
            try
            {
                DateTime.Parse(fecha);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a BigInt parameter only when the value parses as a long. A false result lets EsDato
        /// treat a non-numeric code as not found without running the query; for example, 12 adds
        /// 12, while 1A adds nothing and returns false.
        /// </summary>
        private static Boolean PonerParametro(SqlCeCommand comando, String nombre, String valor)
        {
            long numero;

            if (!long.TryParse(valor, out numero)) return false;

            comando.Parameters.Add(nombre, SqlDbType.BigInt).Value = numero;
            return true;
        }

        /// <summary>
        /// Checks that each non-empty code exists in its table and clears Fl_OK on the first one
        /// missing. A lookup counts as found only when ExecuteScalar returns a non-zero first
        /// column; no row gives null, which Convert.ToInt32 turns into 0. The district and city
        /// lookups reuse D and DI, so callers pass the department along with them; for example, D
        /// 5, DI 3 and an empty CI query departamento for 5, then distrito for 5 and 3.
        /// </summary>
        private void EsDato(String MA, String NJ, String RL, String P, String G, String SG, String D, String DI, String CI, String PO)
        {
            SqlCeCommand comando = new SqlCeCommand();
            comando.Connection = conex;
            int numero = 0;
            Fl_OK = true;

            // Parameters are cleared before each query, because the same command object serves
            // every lookup.
            if (MA != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select mod_alta from modo_alta where mod_alta = @MA";
                if (!PonerParametro(comando, "@MA", MA)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (NJ != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select nat_juri from naturaleza where nat_juri = @NJ";
                if (!PonerParametro(comando, "@NJ", NJ)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (RL != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select resp_leg from respaldo_legal where resp_leg = @RL";
                if (!PonerParametro(comando, "@RL", RL)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (P != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select planta from planta where planta = @P";
                if (!PonerParametro(comando, "@P", P)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (G != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select grupo_inmu from grupo where grupo_inmu = @G";
                if (!PonerParametro(comando, "@G", G)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (SG != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select sub_grupo from subgrupo where sub_grupo = @SG";
                if (!PonerParametro(comando, "@SG", SG)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (D != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select dpto from departamento where dpto = @D";
                if (!PonerParametro(comando, "@D", D)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (DI != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select dpto from distrito where dpto = @D and dis = @DI";
                // If any key does not parse, the query is skipped and the lookup counts as
                // missing.
                if (!PonerParametro(comando, "@D", D) || !PonerParametro(comando, "@DI", DI)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (CI != "")
            {
                comando.Parameters.Clear();
                // The city must belong to the given department and district, so a valid city
                // number under another district fails.
                comando.CommandText = "select dpto from localidad where dpto = @D and dis = @DI and loc = @CI";
                if (!PonerParametro(comando, "@D", D) || !PonerParametro(comando, "@DI", DI) || !PonerParametro(comando, "@CI", CI)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                if (numero == 0)
                {
                    Fl_OK = false;
                    return;
                }
            }

            if (PO != "")
            {
                comando.Parameters.Clear();
                comando.CommandText = "select org from organismo where org = @PO";
                if (!PonerParametro(comando, "@PO", PO)) numero = 0;
                else numero = Convert.ToInt32(comando.ExecuteScalar());
                // No return is needed, because nothing follows this last lookup.
                if (numero == 0) Fl_OK = false;
            }
        }

        /// <summary>
        /// Sets Fl_OK to true, then to false at the first character that Char.IsNumber rejects.
        /// Char.IsNumber accepts any Unicode numeric character, not only 0 to 9. An empty string
        /// leaves Fl_OK unchanged.
        /// </summary>
        private void Validar_Numero_Enteros(String campo)
        {
            if (campo != "")
            {
                int largo = campo.Length;
                Fl_OK = true;

                for (int i = 0; i < largo; i++)
                {
                    if (!(Char.IsNumber(campo, i)))
                    {
                        Fl_OK = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Works like Validar_Numero_Enteros, but skips dots and commas wherever they appear and in
        /// any number. For example, 1.234,50 passes and 12a fails at the a.
        /// </summary>
        private void Validar_Numero_Decimales(String campo)
        {
            if (campo != "")
            {
                int largo = campo.Length;
                Fl_OK = true;

                for (int i = 0; i < largo; i++)
                {
                    if (campo[i] != '.' && campo[i] != ',')
                    {
                        if (!(Char.IsNumber(campo, i)))
                        {
                            Fl_OK = false;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enters the fourth mode. It shows the department and district inputs and the district
        /// caption, disables tbCodigo so the code comes from the city list, and resets lists,
        /// inputs and location numbers. cbDistri and tbDistri stay enabled, because here the
        /// district filters rows while the city's own district goes into xDistrito.
        /// </summary>
        private void rbLocDisE_MouseClick(object sender, MouseEventArgs e)
        {
            lbDpt.Visible = true;
            cbDpt.Visible = true;
            tbDpt.Visible = true;

            lbDistri.Visible = true;
            cbDistri.Visible = true;
            tbDistri.Visible = true;

            cbTexto.DataSource = null;
            cbTexto.Items.Clear();

            tbCodigo.Enabled = false;

            cbCodigo.DataSource = null;
            cbCodigo.Items.Clear();

            tbDpt.Text = "";
            cbDpt.Text = "";
            tbDistri.Text = "";
            cbDistri.Text = "";

            xDist = 0;
            xDpto = 0;
            CargarDepDis(1);
            cbTexto.ResetText();

            CartelDistri.Text = "...";
            CartelDistri.Visible = true;
            CartelDistri2.Visible = true;
        }

        private void tbDistri_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-validates every record after confirmation and then closes the form. The counts of
        /// 'ER' and '' rows are taken before and after, and their sum sets the progress maximum;
        /// for example, 300 erroneous and 1,700 good rows give total 2,000 and a bar of 2,000
        /// steps.
        /// </summary>
        private void btRevisar_Click(object sender, EventArgs e)
        {
            int pocos = MBL.ContarSelecc(conex, " where pisos = 'ER'");
            int bien = MBL.ContarSelecc(conex, " where pisos = ''");
            total = pocos + bien;

            lbCuenta.Text = "";

            // The start time is shown before the question is asked.
            lBInicio.Text = "Inicio: " + DateTime.Now.ToString();
            lBInicio.Visible = true;

            DialogResult resp = MessageBox.Show("Se realizara la revisión de errores en un total de " + total.ToString("#,##0") + " registros de la tabla lo que llevará un rato en este proceso. Estos registros a procesar estan divididos en " + bien.ToString("#,##0") + " registros buenos y " + pocos.ToString("#,##0") + " registros en error. ¿Esta seguro de realizar esta opción?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resp == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;

                // BARRA DE PROCESO
                pgsBarra.Maximum = total;
                pgsBarra.Step = 1;
                pgsBarra.Visible = true;

                // An empty argument makes Revisar walk every row whose PISOS is not 'VI'.
                Revisar("");

                // Recounts after the pass, so the final message shows how the rows are now split
                // between good and erroneous.
                pocos = MBL.ContarSelecc(conex, " where pisos = 'ER'");
                bien = MBL.ContarSelecc(conex, " where pisos = ''");
                total = pocos + bien;

                pgsBarra.Visible = false;
                this.Cursor = Cursors.Default;

                lBfin.Text = "Fin: " + DateTime.Now.ToString();
                lBfin.Visible = true;
                MessageBox.Show("Terminó bien el proceso de revisión de los " + total.ToString("#,##0") + " registros, y que ahora quedaron de la siguiente forma: " + bien.ToString("#,##0") + " registros buenos y " + pocos.ToString("#,##0") + " registros en error.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);

                lBInicio.Visible = false;
                lBfin.Visible = false;

                // The form closes after a completed revision. If the user answers No, it stays
                // open with the count label reset.
                Close();
            }
            else
                lbCuenta.Text = "Registros seleccionados para modicar: 0";
        }
    }
}
