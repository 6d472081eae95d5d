/*
 * Shows a print dialog for the "inmuebles" table and sends the chosen listing to FrmPrintViewIn.
 * The constructor takes a database connection, a WHERE fragment (`donde`) and a mode number. The
 * mode decides which listing types are enabled and which branch of btAceptar_Click runs. On
 * Imprimir, the handler picks a SQL query and an .rdlc report from the mode and the checked
 * listing type, then appends or replaces `donde`. It fills a DataTable and opens the preview
 * modally with the footer comment and output kind, then closes this form. The CheckedChanged
 * handlers only move and retitle the hint label lbCartelito and show or hide the status group
 * gbQue.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Logica;
using System.Data.Common;


namespace WFInventario
{
    public partial class FrmListar : Form
    {
        /// <summary>
        /// Row count from InmueblesBL.ContarSelecc, read right after it is set to decide whether
        /// the Completo, Analítico and Reducido previews open.
        /// </summary>
        private int total = 0;
        /// <summary>
        /// Connection supplied by the caller. It runs every query here and is also handed to
        /// FrmPrintViewIn; this form neither opens nor closes it.
        /// </summary>
        private SqlCeConnection conex = null;       
        /// <summary>
        /// Caller's SQL filter text, appended verbatim after the joins. btAceptar_Click may replace
        /// it (Errores, Indice) or append an ORDER BY to it. Because the form closes after one
        /// click, this change happens only once per instance.
        /// </summary>
        private string donde;
        /// <summary>
        /// Filter handed to ContarSelecc when counting rows for the Completo, Analítico and
        /// Reducido checks.
        /// </summary>
        private string donde2;
        /// <summary>
        /// Mode from the caller. 1 and 2 are listings with different enabled types, 3 is the single
        /// record sheet, 4 is the error listing, and any other value is an error-only listing.
        /// </summary>
        private int opcion;
        /// <summary>
        /// Output kind forwarded to FrmPrintViewIn: "Listar" for printer, or "Excel", "Word" or
        /// "PDF".
        /// </summary>
        private string salida;
        DataSet DS = new DataSet();

        /// <summary>
        /// The connection is stored before InitializeComponent, and the control settings below come
        /// after it, since the controls do not exist until it runs. gbQue starts hidden in every
        /// mode; only the CheckedChanged handlers can show it.
        /// </summary>
        public FrmListar(SqlCeConnection Conexion, string don, int opc)
        {
            conex = Conexion;
            InitializeComponent();
            donde = don;
            opcion = opc;

            // Mode 1 leaves Analítico (checked by default), Reducido and Completo usable; Indice,
            // Resumen and Errores are disabled.
            if (opc == 1)  { gbCual.Visible = true; gbQue.Visible = false;
                             rbIndice.Enabled = false; rbResuMes.Enabled = false;
                rbErroneos.Enabled = false;
            }    
            else if (opc == 2)
            { gbCual.Visible = true; gbQue.Visible = false;
              // Mode 2 enables every listing type, and the hint is placed at Left 50 to describe
              // the default Analítico selection.
              rbIndice.Enabled = true; rbResuMes.Enabled = true;
              rbErroneos.Enabled = true;
              lbCartelito.Text = "Se hace solo con los registros ACTIVOS y BUENOS";
              lbCartelito.Visible = true; lbCartelito.Top = 56; lbCartelito.Left = 50;
            }
            else if (opc == 3) {
                // Mode 3 hides both option groups; the click handler goes straight to the single
                // record sheet query.
                gbCual.Visible = false; gbQue.Visible = false;
            }
            else if (opc == 4) {
                // Mode 4 also hides the options; the click handler runs the error query with
                // `donde` exactly as the caller passed it.
                gbCual.Visible = false; gbQue.Visible = false;
            }
            else { gbCual.Visible = true; gbQue.Visible = false;
                   // Any other mode leaves only Analítico and Errores enabled and preselects
                   // Errores. Its CheckedChanged handler only acts when opcion is 2, and opcion is
                   // already set here, so the hint text and position are set by hand.
                   rbIndice.Enabled = false; rbResuMes.Enabled = false;
                   rbCompleto.Enabled = false; rbReducido.Enabled = false;
                   rbErroneos.Enabled = true; rbErroneos.Checked = true;
                   lbCartelito.Text = "Se hace solo con todos aquellos registros ERRONEOS";
                   lbCartelito.Visible = true; lbCartelito.Top = 56; lbCartelito.Left = 282;
            }
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs at most once per form, since it always ends with Close. A query failure inside a
        /// try shows the exception text; the Errores branch calls Fill before its try.
        /// </summary>
        private void btAceptar_Click(object sender, EventArgs e)   
        //PRINCIPAL PROCESO DE IMPRESION!!
        {
            // The wait cursor goes back to default only after a preview closes normally. After an
            // error or the no-data message it stays until the form closes.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Excel and Word are hidden in the designer, so in practice this picks printer or PDF.
            // PDF is also the designer default and the fallback here.
            if (rbImpresora.Checked) salida = "Listar";
            else if (rbExcel.Checked) salida = "Excel";
            else if (rbWord.Checked) salida = "Word";
            else salida = "PDF";

            string comenta = "";
            // The footer text is prefixed only when something was typed; the box accepts at most
            // 80 characters.
            if (tbObserv.Text != "") comenta = "Comentario: " + tbObserv.Text;

            SqlCeCommand cons = new SqlCeCommand();

            // Taken for mode 4, or whenever Errores is checked (modes 2 and the error-only mode).
            // In mode 4 Errores stays unchecked, so the caller's `donde` is kept.
            if (opcion == 4 || rbErroneos.Checked)
            { //Resolución de Inmuebles errores
                // Replaces the caller's filter completely, so only rows flagged 'ER' in pisos are
                // listed.
                if (rbErroneos.Checked) donde = "WHERE i.pisos = 'ER'";

                // LEFT JOINs keep rows whose codes have no lookup match. Each CASE turns a null
                // code into '*** ERROR ***' and an unmatched code into "code - *** ERROR ***"; for
                // example, poseedor 12 with no organismo row gives "12 - *** ERROR ***". A null
                // ciu gives ERROR if ciudad text exists, otherwise '... POSIBLE ERROR ...'.
                // Numeric columns are cast to nvarchar so they can hold these markers.
                cons.CommandText = "SELECT i.idnroreg, i.titular as posee_descri, case when i.poseedor is null then '*** ERROR ***' else case when org.nombre is null " +
                                   "then cast(i.poseedor as nvarchar(5)) + ' - ' + '*** ERROR ***' else cast(i.poseedor as nvarchar(5)) + ' - ' + org.nombre end end as posee_deta, " +
                                   "org.nombre, case when i.dpt is null then '*** ERROR ***' else case when d.nombre is null then cast(i.dpt as nvarchar(5)) + ' - ' + '*** ERROR ***' " +
                                   "else cast(i.dpt as nvarchar(5)) + ' - ' + d.nombre end end as dpto_codi, i.distrito as distri_descri,  " +
                                   "ds.nombre, case when i.dist is null then '*** ERROR ***' else case when ds.nombre is null then cast(i.dist as nvarchar(5)) + ' - ' + '*** ERROR ***' " +
                                   "else cast(i.dist as nvarchar(5)) + ' - ' + ds.nombre end end as distri_deta, i.ciudad as ciud_descri, lo.nombre, case when i.ciu is null then case when i.ciudad <> '' then '*** ERROR ***' " +
                                   "else '... POSIBLE ERROR ...' end else case when lo.nombre is null then cast(i.ciu as nvarchar(5)) + ' - ' + '*** ERROR ***' else cast(i.ciu as nvarchar(5)) + ' - ' + lo.nombre end end as ciud_deta, " +
                                   "case when i.nroparprov is null then '*** ERROR ***' else cast(i.nroparprov as nvarchar(8)) end as nroparprov, case when i.plamenprov is null then '*** ERROR ***' " +
                                   "else cast(i.plamenprov as nvarchar(8)) end as plamenprov, case when i.nroparmuni is null then '*** ERROR ***' else cast(i.nroparmuni as nvarchar(8)) end as nroparmuni, case when i.plamuni is null then '*** ERROR ***' " +
                                   "else cast(i.plamuni as nvarchar(8)) end as plamuni, case when i.val_terreno is null then '*** ERROR ***' else cast(i.val_terreno as nvarchar(20)) end as val_terreno, " +
                                   "case when i.val_edificio is null then '*** ERROR ***' else cast(i.val_edificio as nvarchar(20)) end as val_edificio, case when i.valor_mejora is null then '*** ERROR ***' else cast(i.valor_mejora as nvarchar(20)) end as valor_mejora FROM inmuebles AS i " +
                                   "LEFT JOIN departamento AS d ON d.dpto = i.dpt LEFT JOIN distrito AS ds ON ds.dpto = i.dpt and ds.dis = i.dist LEFT JOIN localidad AS lo ON lo.dpto = i.dpt and lo.dis = i.dist and lo.loc = i.ciu " + 
                                   "LEFT JOIN organismo AS org ON org.org = i.poseedor " + donde + " order by org.nombre, d.nombre, ds.nombre, lo.nombre, i.idnroreg";

                cons.Connection = conex;

                // The adapter opens and closes the connection as needed during Fill; the table's
                // columns come from the SELECT aliases.
                SqlCeDataAdapter da = new SqlCeDataAdapter(cons);
                DataTable DT = new DataTable();
                da.Fill(DT);

                string subt = "";
                try
                {
                    // The subtitle is always empty in this form, on every path.
                    FrmPrintViewIn form = new FrmPrintViewIn("Rp_InmueListErrores.rdlc", DT, comenta, conex, subt, salida);
                    form.ShowDialog();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (opcion == 3)
            { //Ficha digital del Bien
                try
                {
                    // Full record joined to every lookup table. Each "code >= 0" CASE shows the
                    // lookup name, otherwise the free-text column (for example ciudad when ciu is
                    // negative). Both the poseedor and titular_2 names come from organismo through
                    // separate aliases. No ORDER BY is added, so row order depends on `donde`
                    // alone.
                    cons.CommandText = "SELECT i.idnroreg, i.fech_movi, i.mod_alta, i.nat_juri, i.resp_leg, i.numero, i.fech_num, i.num_escrit, i.fech_escrit, i.num_domi, i.tomo, " +
                        "i.folio, case when i.dpt_reg >= 0 then dpr.nombre else i.dpto_regi end as dpto_regi, i.fech_inscr, i.fech_incor, i.da, i.caracter, i.juris, i.subjuris, i.entidad, i.programa, subprog, i.proyecto, " +
                        "i.actividad, i.obra, i.finalidad, i.funcion, i.fue_fin, i.subfue, i.inciso, i.principal, i.parcial, i.subpar, i.depto, i.ubic_geo, i.nroparprov, i.plamenprov, i.nroparmuni, i.plamuni, i.ofi_rec, " +
                        "i.dpt, d.nombre AS dpt_nom, case when i.dist >= 0 then ds.nombre else i.distrito end as distrito, i.seccion, i.planta, case when i.ciu >= 0 then lo.nombre else i.ciudad end as ciudad, i.ubic_parce, i.titular_2, i.poseedor, " +
                        "case when i.poseedor >= 0 then org.nombre else i.titular end as POSEE_DESCRI, case when i.titular_2 >= 0 then or2.nombre else '' end as TITULAR_DESCRI, " +
                        "i.domicilio, i.grupo, i.subgrupo, i.clase_const, i.medidas, i.lim_lindero, i.sup_terreno, i.sup_edificio, i.destino, i.aval_oper, i.val_terreno, i.val_edificio, i.fech_mejora, " +
                        "i.tipo_mejora, i.valor_mejora, i.superficie, i.observaciones, i.motivo_baja, i.fl_baja, ma.descripcion AS MA_DESCRI, nj.descripcion AS NJ_DESCRI, rl.descripcion AS RL_DESCRI, gr.descripcion AS GR_DESCRI, sg.descripcion AS SG_DESCRI, pl.descripcion AS PL_DESCRI FROM inmuebles AS i " +
                        "LEFT JOIN departamento AS d ON d.dpto = i.dpt LEFT JOIN modo_alta AS ma ON ma.mod_alta = i.mod_alta LEFT JOIN naturaleza AS nj ON nj.nat_juri = i.nat_juri LEFT JOIN respaldo_legal AS rl ON rl.resp_leg = i.resp_leg " +
                        "LEFT JOIN departamento AS dpr ON dpr.dpto = i.dpt_reg LEFT JOIN grupo AS gr ON gr.grupo_inmu = i.grupo LEFT JOIN subgrupo AS sg ON sg.sub_grupo = i.subgrupo LEFT JOIN planta AS pl ON pl.planta = i.planta " +
                        "LEFT JOIN distrito AS ds ON ds.dpto = i.dpt and ds.dis = i.dist LEFT JOIN localidad AS lo ON lo.dpto = i.dpt and lo.dis = i.dist and lo.loc = i.ciu " +
                        "LEFT JOIN organismo AS org ON org.org = i.poseedor LEFT JOIN organismo AS or2 ON or2.org = i.titular_2 " + donde;
                    cons.Connection = conex;

                    SqlCeDataAdapter da = new SqlCeDataAdapter(cons);
                    DataTable DT = new DataTable();
                    da.Fill(DT);

                    string subt = "";
                    FrmPrintViewIn form = new FrmPrintViewIn("Rp_InmueFormuCom.rdlc", DT, comenta, conex, subt, salida);
                    form.ShowDialog();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            { //PARA CUALQUIERA DE LOS TRES TIPOS DE LISTADO
                if (rbResuMes.Checked)
                { //Resumen
                    // Per-department totals for rows with empty or null fl_baja and pisos,
                    // ignoring `donde`. The INNER JOIN drops rows whose dpt has no departamento
                    // row. The count arrives in the idnroreg column and the building value sum in
                    // valor_mejora.
                    cons.CommandText = "SELECT i.dpt, d.nombre AS dpt_nom, COUNT(*) AS idnroreg, SUM(i.val_terreno) AS val_terreno, SUM(i.val_edificio) AS valor_mejora " +
                                        "FROM inmuebles AS i INNER JOIN departamento AS d ON (d.dpto = i.dpt) WHERE (i.fl_baja = '' OR i.fl_baja IS NULL) " +
                                        "AND (i.pisos = '' OR i.pisos IS NULL) GROUP BY i.dpt, d.nombre";
                }
                else
                { //Analítico
                    string campos = "";
                    // Indice shows the holder as "code - name" and swaps in a fixed filter (not
                    // withdrawn, no pisos mark) sorted by record number.
                    if (rbIndice.Checked)
                    {
                        campos = "case when i.poseedor >= 0 then cast(org.org as nvarchar(5)) + ' - ' + org.nombre else i.titular end as POSEE_DESCRI, ";
                        donde = "WHERE (i.fl_baja = '' OR i.fl_baja IS NULL) AND (i.pisos = '' OR i.pisos IS NULL) ORDER BY i.idnroreg";
                    }
                    else { 
                        // Other listings show only the holder's name and sort the caller's filter
                        // by the SELECT aliases POSEE_DESCRI, dpt_nom, distrito and ciudad.
                        campos = "case when i.poseedor >= 0 then org.nombre else i.titular end as POSEE_DESCRI, ";
                        // Appended text, so `donde` must not already contain an ORDER BY.
                        donde += " ORDER BY POSEE_DESCRI, dpt_nom, distrito, ciudad, i.idnroreg";
                    }
  
                    // Same lookup pattern as the record sheet, plus the raw dist and ciu codes.
                    // `campos` is spliced in just before TITULAR_DESCRI, so it must end with ", ".
                    cons.CommandText = "SELECT i.idnroreg, i.fech_movi, i.mod_alta, i.nat_juri, i.resp_leg, i.numero, i.fech_num, i.num_escrit, i.fech_escrit, i.num_domi, i.tomo, i.folio,  " +
                        "case when i.dpt_reg >= 0 then dpr.nombre else i.dpto_regi end as dpto_regi, i.fech_inscr, i.fech_incor, i.da, i.caracter, i.juris, i.subjuris, i.entidad, i.programa, subprog, i.proyecto, i.actividad, " +
                        "i.obra, i.finalidad, i.funcion, i.fue_fin, i.subfue, i.inciso, i.principal, i.parcial, i.subpar, i.depto, i.ubic_geo, i.nroparprov, i.plamenprov, i.nroparmuni, i.plamuni, i.ofi_rec, i.dpt, " +
                        "d.nombre AS dpt_nom, case when i.dist >= 0 then ds.nombre else i.distrito end as distrito, i.dist, i.seccion, i.planta, case when i.ciu >= 0 then lo.nombre else i.ciudad end as ciudad, i.ciu, i.ubic_parce, i.poseedor, " + campos +
                        "case when i.titular_2 >= 0 then or2.nombre else '' end as TITULAR_DESCRI, i.domicilio, i.grupo, i.subgrupo, i.clase_const, i.medidas, i.lim_lindero, i.sup_terreno, i.sup_edificio, " +
                        "i.destino, i.aval_oper, i.val_terreno, i.val_edificio, i.fech_mejora, i.tipo_mejora, i.valor_mejora, i.superficie, i.observaciones, i.motivo_baja, i.fl_baja FROM inmuebles AS i LEFT JOIN departamento AS d ON d.dpto = i.dpt " +
                        "LEFT JOIN departamento AS dpr ON dpr.dpto = i.dpt_reg LEFT JOIN distrito AS ds ON ds.dpto = i.dpt and ds.dis = i.dist LEFT JOIN localidad AS lo ON lo.dpto = i.dpt and lo.dis = i.dist and lo.loc = i.ciu " +
                        "LEFT JOIN organismo AS org ON org.org = i.poseedor LEFT JOIN organismo AS or2 ON or2.org = i.titular_2 " + donde;
                }
                cons.Connection = conex;

                SqlCeDataAdapter da = new SqlCeDataAdapter(cons);
                DataTable DT = new DataTable();
                da.Fill(DT);

                string subt = "";

                //Calcula el total de registros
                InmueblesBL ele = new InmueblesBL();
                // This count decides only whether the Completo, Analítico and Reducido listings open. Resumen
                // and Indice open their preview even when no rows match.
                total = ele.ContarSelecc(conex, donde2);

                // The listing radios share gbCual, so only one of them can be checked. Errores was
                // already handled above, so exactly one of the five branches below runs.
                if (rbCompleto.Checked)
                {
                    // For a zero count the preview is skipped and the form still closes at the
                    // end.
                    if (total == 0) MessageBox.Show("No hay datos para imprimir con el filtro actual", "Atención", MessageBoxButtons.OK);
                    else 
                    {
                        try
                        {
                            FrmPrintViewIn form = new FrmPrintViewIn("Rp_InmueListComp.rdlc", DT, comenta, conex, subt, salida);
                            form.ShowDialog();
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else if (rbAnalitico.Checked)
                {
                    if (total == 0) MessageBox.Show("No hay datos para imprimir con el filtro actual", "Atención", MessageBoxButtons.OK);
                    else 
                    {
                        try
                        {
                            FrmPrintViewIn form = new FrmPrintViewIn("Rp_InmueListAnal.rdlc", DT, comenta, conex, subt, salida);
                            form.ShowDialog();
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else if (rbReducido.Checked)
                {
                    if (total == 0) MessageBox.Show("No hay datos para imprimir con el filtro actual", "Atención", MessageBoxButtons.OK);
                    else 
                    {
                        try
                        {
                            FrmPrintViewIn form = new FrmPrintViewIn("Rp_InmueListRedu.rdlc", DT, comenta, conex, subt, salida);
                            form.ShowDialog();
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else if (rbResuMes.Checked)
                { //Resumen
                    try
                    {
                        // Opens even when DT is empty, as the Resumen query applies its own fixed
                        // filter.
                        FrmPrintViewIn form = new FrmPrintViewIn("Rp_InmueListResuMes.rdlc", DT, comenta, conex, subt, salida);
                        form.ShowDialog();
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (rbIndice.Checked)
                {
                    try
                    {
                        // Indice uses the rows selected by its replacement filter, with no count
                        // check.
                        FrmPrintViewIn form = new FrmPrintViewIn("Rp_InmueListIndice.rdlc", DT, comenta, conex, subt, salida);
                        form.ShowDialog();
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // Reached on every path, including errors and empty results, so the dialog never stays
            // open for a second run.
            this.Close();
        }

        private void FrmListar_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck. Leaving Indice shows the status group;
        /// selecting it hides the group and places the hint next to this button.
        /// </summary>
        private void rbIndice_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbIndice.Checked) { 
                gbQue.Visible = true; }
            else { lbCartelito.Text = "Se imprimen solo aquellos registros que son ACTIVOS y BUENOS";
                lbCartelito.Visible = true; lbCartelito.Top = 56; lbCartelito.Left = 199;
                gbQue.Visible = false;
            }
        }

        /// <summary>
        /// Works like the Indice handler, with the hint moved to Left 123 to sit under Resumen.
        /// </summary>
        private void rbResuMes_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbResuMes.Checked) { 
                gbQue.Visible = true; }
            else { lbCartelito.Text = "Se hace solo con todos aquellos registros ACTIVOS y BUENOS";
                   lbCartelito.Visible = true; lbCartelito.Top = 56; lbCartelito.Left = 123;
                   gbQue.Visible = false;
            }
        }

        private void rbReducido_CheckedChanged(object sender, EventArgs e)
        {
            rbTodos.Checked = true;
            if (opcion == 2) { 
                // The hint moves to Top 103, below the status group, and only in mode 2.
                if (rbReducido.Checked) { lbCartelito.Text = "Se hace con TODOS los registros BUENOS";
                      lbCartelito.Visible = true; lbCartelito.Top = 103; lbCartelito.Left = 22;
                }
            }
        }

        private void rbCompleto_CheckedChanged(object sender, EventArgs e)
        {
            rbTodos.Checked = true;
            if (opcion == 2) {
                if (rbCompleto.Checked) { lbCartelito.Text = "Se hace con TODOS los registros BUENOS";
                       lbCartelito.Visible = true; lbCartelito.Top = 103; lbCartelito.Left = 22;
                }
            }
        }

        private void rbErroneos_CheckedChanged(object sender, EventArgs e)
        {
            // Only mode 2 reacts, so the Checked = true in the error-only constructor branch
            // changes nothing here.
            if (opcion == 2) { 
                if (!rbErroneos.Checked) { 
                    gbQue.Visible = true; }
                else { lbCartelito.Text = "Se hace solo con todos aquellos registros ERRONEOS";
                    lbCartelito.Visible = true; lbCartelito.Top = 56; lbCartelito.Left = 282;
                    gbQue.Visible = false;
                }
            }
        }

        private void rbTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (opcion == 2) { 
                // btAceptar_Click reads none of the status buttons; these handlers only update the
                // hint text in mode 2.
                if (rbTodos.Checked) { lbCartelito.Text = "Se hace con TODOS los registros BUENOS";
                lbCartelito.Visible = true; lbCartelito.Top = 103; lbCartelito.Left = 22;
                }
            }
        }

        private void rbActivos_CheckedChanged(object sender, EventArgs e)
        {
            if (opcion == 2) { 
                // Same pattern for Activos: in mode 2 the hint below the status group describes
                // the active rows.
                if (rbActivos.Checked) { lbCartelito.Text = "Se hace con los registros BUENOS y ACTIVOS";
                lbCartelito.Visible = true; lbCartelito.Top = 103; lbCartelito.Left = 22;
                }
            }
        }

        private void rbBajas_CheckedChanged(object sender, EventArgs e)
        {
            if (opcion == 2) { 
                // Same pattern for Bajas: in mode 2 the hint below the status group describes the
                // withdrawn rows.
                if (rbBajas.Checked) { lbCartelito.Text = "Se hace con los registros BUENOS y de BAJA";
                lbCartelito.Visible = true; lbCartelito.Top = 103; lbCartelito.Left = 22;
                }
            }
        }
    }
}
