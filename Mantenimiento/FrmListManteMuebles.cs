/*
 * Compares furniture records in MUEBLES against the SISMUE table and shows the result as a report.
 * The rows can be filtered by organism, dependency and repartition codes typed by the user. The
 * connection passed to the constructor is stored, reused by both action buttons and handed on to
 * the report viewer. Listing builds two WHERE clauses from the same three text boxes, one per
 * table alias, and picks one of three comparison queries from the radio buttons. It then binds
 * only the parameters the clauses mention, fills a table and shows it modally; afterwards the form
 * closes whatever the outcome.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Windows.Forms;
using WFInventario.Logica;

namespace WFInventario.Mantenimiento
{
    public partial class FrmListManteMuebles : Form
    {
        /// <summary>
        /// Connection supplied by the caller; this form never opens or disposes it, only passes it
        /// on.
        /// </summary>
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();
        /// <summary>
        /// WHERE text for the queries that alias REPARTICION as r; rebuilt on every listing.
        /// </summary>
        private string donde = "";
        /// <summary>
        /// Same filters written against SISMUE columns (orga instead of org) under alias s; used
        /// only by the eliminated-records query.
        /// </summary>
        private string donde1 = "";
        private string orden = "";

        public FrmListManteMuebles(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
            tbOrg1.Focus();
        }
        ReparticionBL RBL = new ReparticionBL();
        
        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
           
            // Passes the shared connection to ClEnvioMuebles to load the furniture shipment;
            // nothing on this form is refreshed afterwards.
            WFInventario.ClEnvioMuebles mM = new WFInventario.ClEnvioMuebles();
            mM.CargaDatosEnvio_Solo(conex);
        }

        private void btListarMue_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Reset so a second click does not append filters to the text from the previous run.
            donde = "";
            donde1 = "";
            
            // Each non-empty box adds one condition, joined with and; for example org 01, dep
            // empty and rep 0003 gives r.org = @org and r.rep = @rep.
            if (tbOrg1.Text != "")
            {
                if (donde != "")
                {
                    donde = donde + " and r.org = @org ";
                    donde1 = donde1 + " and s.orga = @org ";
                }
                else
                {
                    donde = " r.org = @org ";
                    donde1 = " s.orga = @org ";
                }
            }

            if (tbDep1.Text != "")
            {
                if (donde != "")
                {
                    donde = donde + " and r.dep = @dep ";
                    donde1 = donde1 + " and s.dep = @dep ";

                    
                }
                else
                {
                    donde = " r.dep = @dep ";
                    donde1 = " s.dep = @dep ";
                }
            }
            if (tbRep1.Text != "")
            {
                if (donde != "")
                {
                    donde = donde + " and r.rep = @rep ";
                    donde1 = donde1 + " and s.rep = @rep ";
                }
                else
                {
                    donde = " r.rep = @rep ";
                    donde1 = " s.rep = @rep ";
                }
            }
            // The queries append " AND ..." right after this clause, so with no filters WHERE 1=1
            // keeps the SQL valid.
            if (donde != "")
            {
                donde = " WHERE " + donde;
                donde1 = " WHERE " + donde1;
            }
            else
            {
                donde = " WHERE 1=1 ";
                donde1 = " WHERE 1=1 ";
            }
            
            // Name|value pairs joined by commas for the viewer; with org 01 and rep 0003 it is
            // pOrganismo_P|01,pDependencia_P|,pReparticion_P|0003.
            string param = "pOrganismo_P|" +
                                        tbOrg1.Text + ",pDependencia_P|" +
                                        tbDep1.Text + ",pReparticion_P|" +
                                        tbRep1.Text ;
            try
            {
                SqlCeCommand selectConvenioCommand = new SqlCeCommand();
                // MUEBLES rows with no SISMUE row whose nume_mueb equals NUME and MUEB
                // concatenated under the same org, dep and rep. The t_ columns are blank so that
                // all three queries give the report the same column set.
                string asDBfiles = "SELECT 'Nuevo Registro  - ' as caso,  m.NUME, m.MUEB,  r.ORG, r.DEP, r.REP, r.NOMBRE AS RNombre, m.TIPOMOV,  l.DPTO, l.DIS, l.LOC, l.nombre as ubicacion,  n.CUENTA, n.SUBCTA, n.DETALLE,  m.COMPRA, m.FECOMPRA, m.detabien, m.observa, m.ESTADO, m.CANTIDAD, CONVERT(numeric(18, 2), m.pretot) as PRETOT, m.FEMOVIM, m.FEBAJA, m.destino,  ' ' AS T_TIPOMOV, ' ' as t_dpto, ' ' AS T_DIS, ' ' AS t_LOC, ' ' as t_ubicacion,  ' ' as t_CUENTA, ' ' as t_SUBCTA, ' ' as t_DETALLE,  ' ' as t_COMPRA, ' ' as t_FECOMPRA, ' ' as t_detabien, ' ' as t_observa,  ' ' as t_ESTADO, ' ' as t_CANTIDAD, 0 as t_PRETOT, ' ' as t_FEMOVIM, ' ' as t_FEBAJA, ' ' as t_destino  FROM MUEBLES AS m INNER JOIN  LOCALIDAD AS l ON m.idLOCALIDAD = l.idLOCALIDAD INNER JOIN  PARCIAL AS p ON m.idPARCIAL = p.idPARCIAL INNER JOIN  NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA INNER JOIN  REPARTICION AS r ON m.idREPARTICION = r.idREPARTICION " + donde + "  AND NOT EXISTS(SELECT * FROM sismue s WHERE s.nume_mueb = m.nume + m.mueb AND s.orga = r.org AND s.dep = r.dep AND s.rep = r.rep)";

                // Rows present in both tables under the same key, kept only when movement type,
                // total price, account or subaccount differ. The plain columns hold MUEBLES values
                // and the t_ columns hold SISMUE values.
                string asDBfilesCambio = "SELECT 'Registro Cambiado - ' as caso,  m.NUME, m.MUEB,  r.ORG, r.DEP, r.REP, r.NOMBRE AS RNombre, m.TIPOMOV,  l.DPTO, l.DIS, l.LOC, l.nombre as ubicacion,  n.CUENTA, n.SUBCTA, n.DETALLE,  m.COMPRA, m.FECOMPRA, m.detabien, m.observa, m.ESTADO, m.CANTIDAD, CONVERT(numeric(18, 2), m.pretot) as PRETOT, m.FEMOVIM, m.FEBAJA, m.destino,  s.TIPOMOVi as t_tipomov,  s.DPTO as t_dpto, s.DIS as t_dis, s.LOC as t_loc, s.ubicacion as t_ubicacion,  s.CUENTA as t_cuenta, s.SUBCTA as t_subcta, s.designa as t_detalle,  s.COMPRA as t_compra, s.FECOMPRA as t_fecompra, s.detabien as t_detabien, s.observa as t_observa,  s.ESTADO as t_estado, s.CANT as t_cantidad, CONVERT(numeric(18, 2), s.pretot) as t_pretot,  s.FEMOVIM as t_femovim, s.FEBAJA as t_febaja, s.destino as t_destino  FROM MUEBLES AS m  INNER JOIN LOCALIDAD AS l ON m.idLOCALIDAD = l.idLOCALIDAD  INNER JOIN PARCIAL AS p ON m.idPARCIAL = p.idPARCIAL  INNER JOIN NOMENCLA AS n ON m.idNOMENCLA = n.idNOMENCLA  INNER JOIN REPARTICION AS r ON m.idREPARTICION = r.idREPARTICION  INNER JOIN SISMUE s ON( s.nume_mueb = m.nume + m.mueb AND s.orga = r.org AND s.dep = r.dep AND s.rep = r.rep)" + donde + " AND (m.tipomov <> s.tipomovi OR m.pretot <> s.pretot OR n.cuenta <> s.cuenta OR n.subcta <> s.subcta)";

                // SISMUE rows with no matching MUEBLES row. The combined key is split back into
                // NUME and MUEB, and the MUEBLES-side columns are blank.
                string asDBfilesElim = " SELECT 'Registro Eliminado - ' as caso,  SUBSTRING(s.NUME_mueb, 0, 3) as NUME, SUBSTRING(s.nume_MUEB, 3, 6) as MUEB,  s.ORGa as org, s.DEP, s.REP, s.deta AS RNombre,  ' ' AS TIPOMOV, ' ' as dpto, ' ' AS DIS, ' ' AS LOC, ' ' as ubicacion,  ' ' as CUENTA, ' ' as SUBCTA, ' ' as DETALLE,  ' ' as COMPRA, ' ' as FECOMPRA, ' ' as detabien, ' ' as observa,  ' ' as ESTADO, ' ' as CANTIDAD, 0 as PRETOT, ' ' as FEMOVIM, ' ' as FEBAJA, ' ' as destino,  s.TIPOMOVi as t_tipomov,  s.DPTO as t_dpto, s.DIS as t_dis, s.LOC as t_loc, s.ubicacion as t_ubicacion,  s.CUENTA as t_cuenta, s.SUBCTA as t_subcta, s.designa as t_detalle,  s.COMPRA as t_compra, s.FECOMPRA as t_fecompra, s.detabien as t_detabien, s.observa as t_observa,  s.ESTADO as t_estado, s.CANT as t_cantidad, CONVERT(numeric(18, 2), s.pretot) as t_pretot,  s.FEMOVIM as t_femovim, s.FEBAJA as t_febaja, s.destino as t_destino  FROM SISMUE s " + donde1 + " AND NOT EXISTS(SELECT * FROM muebles m INNER JOIN reparticion r ON r.idreparticion = m.idreparticion WHERE s.nume_mueb = m.nume + m.mueb  AND r.org = s.orga AND r.dep = s.dep AND r.rep = s.rep)";
                string DEXCEL = "Excel";
                string FilenameRep = "Rp_ComparaMueblesDetaExcel.rdlc";
                // The checked option chooses both the query and the report file; rBNuevos starts
                // checked.
                if (rBNuevos.Checked == true)
                {
                    selectConvenioCommand.CommandText = asDBfiles;
                    FilenameRep = "Rp_ComparaMueblesNuevosExcel.rdlc";
                } else if (rBModificados.Checked == true)
                {
                    selectConvenioCommand.CommandText = asDBfilesCambio;
                    FilenameRep = "Rp_ComparaMueblesModificadosExcel.rdlc";
                }
                else if (rBEliminados.Checked == true)
                {
                    selectConvenioCommand.CommandText = asDBfilesElim;
                    FilenameRep = "Rp_ComparaMueblesEliminadosExcel.rdlc";
                }
                // Parameters are added under the same conditions that put their placeholders into
                // donde and donde1, so every placeholder in the query gets a value.
                if (tbOrg1.Text != "")
                    selectConvenioCommand.Parameters.AddWithValue("@org", tbOrg1.Text);
                if (tbDep1.Text != "")
                    selectConvenioCommand.Parameters.AddWithValue("@dep", tbDep1.Text);
                if (tbRep1.Text != "")
                    selectConvenioCommand.Parameters.AddWithValue("@rep", tbRep1.Text);
                selectConvenioCommand.Connection = conex;
                SqlCeDataAdapter dataCopiar = new SqlCeDataAdapter(selectConvenioCommand);
                DataTable dtDBfilesCopy = new DataTable();
                dataCopiar.Fill(dtDBfilesCopy);
                // Hands the filled table, report file name, connection, parameter text and the
                // Excel flag to the viewer, which is shown modally.
                FrmPrintView Fv = new FrmPrintView(FilenameRep, dtDBfilesCopy, "CV", conex, param, DEXCEL);
                Fv.ShowDialog();
            }
            catch (SqlCeException ex1)
            {
                // The return still runs the finally block, so the cursor is restored and the form
                // closes after the message.
                MessageBox.Show("SQLCEEXEP: " + ex1.Message, "ERROR SQLCE", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            catch (Exception ex3)
            {
                MessageBox.Show("EXEP: " + ex3.Message, "ERROR ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally { this.Cursor = Cursors.Default; Close(); }
            

        }

        
  
    }
}
