/*
 * Lets the user compare vehicle records in the autos table with the rows held in trabaut,
 * optionally filtered by organismo, dependencia and repartición codes. The user picks new, changed
 * or deleted records with the radio buttons; btListarMue_Click builds the matching WHERE clauses
 * in the donde and donde1 fields, runs one of three queries with the same column layout, and hands
 * the resulting DataTable to FrmPrintView for a report. The caller supplies the connection, which
 * the query, the print view and the envío loader behind button1 all share. After a listing the
 * form closes itself, whether the query succeeded or not.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using WFInventario.Logica;

namespace WFInventario
{
    public partial class FrmListManteVehic : Form
    {
        /// <summary>
        /// Supplied by the caller and shared with FrmPrintView and ClEnvioVehiculos; this form
        /// never opens or disposes it, and SqlCeDataAdapter.Fill opens a closed connection for the
        /// query and closes it again.
        /// </summary>
        private SqlCeConnection conex = null;
        private DataSet DS = new DataSet();
        /// <summary>
        /// donde filters on the possessor repartición joined as r1, and donde1 holds the same
        /// filters written against trabaut's t.org1, t.dep1 and t.rep1, for the deleted-records
        /// query, which has no r1.
        /// </summary>
        string donde = "";
        string donde1 = "";
        string orden = "";

        ReparticionBL RBL = new ReparticionBL();

        /// <summary>
        /// The connection is stored before InitializeComponent. The focus request made here runs
        /// before the form is visible, so the Shown handler asks for focus again.
        /// </summary>
        public FrmListManteVehic(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
            tbOrg1.Focus();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the filters, adds the parameters, picks one query from the radio buttons, fills a
        /// DataTable, shows it in the report viewer, and then closes the form.
        /// </summary>
        private void btListarMue_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Reset on every click so filters from an earlier listing don't pile up in the fields.
            donde = "";
            donde1 = "";
            // organismo
            if (tbOrg1.Text != "")
            {
                if (donde != "")
                {
                    donde = donde + " and r1.org = @org ";
                    donde1 = donde1 + " and t.org1 = @org ";
                }
                else
                {
                    donde = " r1.org = @org ";
                    donde1 = " t.org1 = @org ";
                }
            }
            // Carga dependencia
            if (tbDep1.Text != "")
            {
                // Each filter is joined with " and " only when an earlier one exists. With
                // organismo "01", dependencia empty and repartición "0005", donde ends up as "
                // r1.org = @org  and r1.rep = @rep ".
                if (donde != "")
                {
                    donde = donde + " and r1.dep = @dep ";
                    donde1 = donde1 + " and t.dep1 = @dep ";
                }
                else
                {
                    donde = " r1.dep = @dep ";
                    donde1 = " t.dep1 = @dep ";
                }
            }
            // Carga Repartición
            if (tbRep1.Text != "")
            {
                if (donde != "")
                {
                    donde = donde + " and r1.rep = @rep ";
                    donde1 = donde1 + " and t.rep1 = @rep ";
                }
                else
                {
                    donde = " r1.rep = @rep ";
                    donde1 = " t.rep1 = @rep ";
                }
            }
            // Each query adds its own " AND ..." straight after this clause. When no box is filled
            // in, "WHERE 1=1" keeps that trailing AND valid and returns every row.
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
            
            // .......................................
            //  CARGA PARÁMETROS OBLIGATORIOS
            // .......................................

            string LosParametros = "pOrganismo_P|" + tbOrg1.Text + ",pDependencia_P|" + tbDep1.Text + ",pReparticion_P|" + tbRep1.Text;
           
            // LosParametros, built just above, holds name|value pairs separated by commas for the
            // report, one pair per code box; an empty box gives an empty value.
            try
            {

                // ***************************
                // CARGA NUEVOS REGISTROS
                // ***************************

                SqlCeCommand cmde = new SqlCeCommand();
                // Parameters are added under the same conditions as the clauses, so every
                // placeholder in the chosen query text has a value and no unused parameter is
                // sent. The values are passed as the raw text of each box.
                if (tbOrg1.Text != "")
                    cmde.Parameters.AddWithValue("@org", tbOrg1.Text);
                if (tbDep1.Text != "")
                    cmde.Parameters.AddWithValue("@dep", tbDep1.Text);
                if (tbRep1.Text != "")
                    cmde.Parameters.AddWithValue("@rep", tbRep1.Text);

                // Finds autos rows, joined to brand, use, location and both reparticiones, for
                // which trabaut has no row with the same nume, auto and possessor org/dep/rep. The
                // t_ columns are filled with blanks, zeros or nulls so that all three queries give
                // the report the same columns.
                string qnuevo = "SELECT " +
                            "'Nuevo Registro  - ' as caso, " +
                            "a.nume, a.auto, r1.org as org1, r1.dep as dep1, r1.rep as rep1, a.tipomovi,	" +
                            "r1.nombre as reparti1, l.dpto, l.dis, l.loc, l.nombre as ubicacion, " +
                            "a.idmarca , a.mod, m.cod as codmarca, m.marca, m.modelo, m.grupo as grumarca, a.coduso, u.detalle as deta_uso, " +
                            "a.nro_int, a.let, a.numero, a.pat_nueva, a.nro_motor, a.nro_chasis, " +
                            "r2.org as org2, r2.dep as dep2, r2.rep as rep2, r2.nombre as reparti2, a.titular, a.fac_estima, a.preuni, m.ind_deval as devalua,a.observa, a.femovim, " +
                            "a.febaja, "+
                            "a.fealta  ,   " +
                            "' ' as t_tipomovi, ' ' as t_reparti1, 0 as t_dpto, 0 as t_dis, 0 as t_loc, ' ' as t_ubicacion, 0 as t_mod, " +

                            "' ' as t_codmarca, ' ' as t_marca, ' ' as t_grumarca, 0 as t_coduso, ' ' as t_deta_uso, ' ' as t_nro_int," +
                            "' ' as t_let, 0 as t_numero, ' ' as t_pat_nueva, ' ' as t_nro_motor, " +
                            " ' ' as t_nro_chasis, 0 as t_org2, 0 as t_dep2, 0 as t_rep2, ' ' as t_reparti2, ' ' as t_titular, " +
                            "' ' as t_fac_estima, 0 as t_preuni, 0 as t_devalua, 0 as t_preact, ' ' as t_observa, null as t_femovim, " +
                            "' ' as t_baja, null as t_febaja, ' ' as t_destino " +

                            "FROM autos a "+

                            "INNER JOIN marcas m ON m.idmarca = a.idmarca " +
                            "INNER JOIN usos u ON u.cod = a.coduso " +
                            "INNER JOIN localidad AS l ON l.idlocalidad = a.idlocalidad "+
                            "INNER JOIN reparticion r1 ON r1.idreparticion = a.idrepapose "+
                            "INNER JOIN reparticion r2 ON r2.idreparticion = a.idrepatitu" + donde + "" +
                            "   AND NOT EXISTS(SELECT * FROM trabaut t WHERE "+ 
                                                "t.nume = a.nume " + 
                                                "AND t.auto = a.auto " +
                                                "AND r1.org = t.org1 " +
                                                "AND r1.dep = t.dep1 " +
                                                "AND r1.rep = t.rep1)";

                // ***************************
                // CARGA REGISTROS MODIFICADOS 
                // ***************************



                string qmodificado = " SELECT " +
                            "'Registro Cambiado - ' as caso, " +
                            "a.nume, a.auto, r1.org as org1, r1.dep as dep1, r1.rep as rep1, a.tipomovi,	" +
                            "r1.nombre as reparti1, l.dpto, l.dis, l.loc, l.nombre as ubicacion, " +
                            "a.idMARCA , a.mod, m.cod as codmarca, m.marca, m.modelo, m.grupo as grumarca, a.coduso, u.detalle as deta_uso, " +
                            "a.nro_int, a.let, a.numero, a.pat_nueva, a.nro_motor, a.nro_chasis, " +
                            "r2.org as org2, r2.dep as dep2, r2.rep as rep2, r2.nombre as reparti2, a.titular, a.fac_estima, a.preuni, m.ind_deval as devalua,a.observa, a.femovim, " +
                            "a.febaja,  " +
                            "a.fealta  ,   " +
                            "t.tipomovi as t_tipomovi, t.reparti1 as t_reparti1, t.dpto as t_dpto, t.dis as t_dis, t.loc as t_loc, " +
                            "t.ubicacion as t_ubicacion, t.mod as t_mod, t.codmarca as t_codmarca, t.marca as t_marca, t.grumarca as t_grumarca, t.coduso as t_coduso, " +
                            "t.deta_uso as t_deta_uso, t.nro_int as t_nro_int, t.let as t_let, t.numero as t_numero, t.pat_nueva as t_pat_nueva, t.nro_motor as t_nro_motor, " +
                            "t.nro_chasis as t_nro_chasis, t.org2 as t_org2, t.dep2 as t_dep2, t.rep2 as t_rep2, t.reparti2 as t_reparti2, t.titular as t_titular, " +
                            "t.fac_estima as t_fac_estima, t.preuni as t_preuni, t.devalua as t_devalua, t.preact as t_preact, t.observa as t_observa, t.femovim as t_femovim, " +
                            "t.baja as t_baja, t.febaja as t_febaja, t.destino as t_destino  " +
                            "FROM autos a "+
                            "INNER JOIN marcas m ON m.idmarca = a.idmarca " +
                            "INNER JOIN usos u ON u.cod = a.coduso " +
                            "INNER JOIN localidad AS l ON l.idlocalidad = a.idlocalidad "+
                            "INNER JOIN reparticion r1 ON r1.idreparticion = a.idrepapose " +
                            "INNER JOIN reparticion r2 ON r2.idreparticion = a.idrepatitu " +
                            "INNER JOIN trabaut t ON(t.nume = a.nume AND t.auto = a.auto " +
                                                    "AND r1.org = t.org1 " +
                                                    "AND r1.dep = t.dep1 " +
                                                    "AND r1.rep = t.rep1)" + donde + "" +
                            " AND(a.tipomovi <> t.tipomovi OR a.preuni <> t.preuni OR a.mod <> t.mod OR m.grupo <> t.grumarca)";



                // ***************************
                // CARGA REGISTROS ELIMINADOS
                // ***************************

                string qelimi =  " SELECT " +
                                        "'Registro Eliminado - ' as caso, " +
                                        "t.nume, t.auto, t.org1, t.dep1, t.rep1, " +
                                        " ' ' as tipomovi, ' ' as reparti1, 0 as dpto, 0 as dis, 0 as loc, ' ' as ubicacion, " +
                                        "0 as idmarca , 0 as mod, ' ' as codmarca, ' ' as marca, " +
                                        "' ' as modelo, ' ' as grumarca, 0 as coduso, ' ' as deta_uso, " +
                                        "' ' as nro_int, ' ' as let, 0 as numero, ' ' as pat_nueva, ' ' as nro_motor, ' ' as nro_chasis, 0 as org2, 0 as dep2, 0 as rep2, " +
                                        "' ' as reparti2, ' ' as titular, ' ' as fac_estima, 0 as preuni, 0 as devalua, ' ' as observa, null as femovim, " +
                                        "null as febaja, " +
                                        "null as fealta, " +
                                        "t.tipomovi as t_tipomovi, t.reparti1 as t_reparti1, t.dpto as t_dpto, t.dis as t_dis, t.loc as t_loc, " +
                                        "t.ubicacion as t_ubicacion, t.mod as t_mod, t.codmarca as t_codmarca, t.marca as t_marca, t.grumarca as t_grumarca, t.coduso as t_coduso, " +
                                        "t.deta_uso as t_deta_uso, t.nro_int as t_nro_int, t.let as t_let, t.numero as t_numero, t.pat_nueva as t_pat_nueva, t.nro_motor as t_nro_motor, " +
                                        "t.nro_chasis as t_nro_chasis, t.org2 as t_org2, t.dep2 as t_dep2, t.rep2 as t_rep2, t.reparti2 as t_reparti2, t.titular as t_titular, " +
                                        "t.fac_estima as t_fac_estima, t.preuni as t_preuni, t.devalua as t_devalua, t.preact as t_preact, t.observa as t_observa, t.femovim as t_femovim, " +
                                        "t.baja as t_baja, t.febaja as t_febaja, t.destino as t_destino  " +
                                        "FROM trabaut t" + donde1 + "" +
                                        " AND NOT EXISTS(SELECT * FROM autos a INNER JOIN reparticion r1 ON r1.idreparticion = a.idrepapose " +
                                        "    WHERE t.nume = a.nume AND t.auto = a.auto AND r1.org = t.org1 AND r1.dep = t.dep1 AND r1.rep = t.rep1)";

                
                // rBNuevos starts checked and the three buttons share one group, so one query is
                // always chosen. The changed-records query joins trabaut on the same key and keeps
                // rows where tipomovi, preuni, mod or the brand group differ. A NULL on either
                // side of a <> compare is never true, so those rows are not listed. The
                // deleted-records query lists trabaut rows with no matching autos row and filters
                // them through donde1.
                if (rBNuevos.Checked)
                    cmde.CommandText = qnuevo;
                else if (rBModificados.Checked)
                    cmde.CommandText = qmodificado;
                else if (rBEliminados.Checked)
                    cmde.CommandText = qelimi;

                // Asigna información que se extrae
                cmde.Connection = conex;
                // Para extraer información
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmde);
                // The columns come from the query aliases, so any alias change must be matched in
                // Rp_ComparaVehicDetaExcel.rdlc.
                DataTable dt = new DataTable();
                // Llena los datos de la select en la tabla virtual
                da.Fill(dt);
                // Passed to FrmPrintView as its last argument, along with the report file, data,
                // the "CV" code, the connection and the parameter string.
                string selfor = "Excel";
                // ShowDialog blocks until the viewer closes; only then does the finally block run.
                FrmPrintView impri1 = new FrmPrintView("Rp_ComparaVehicDetaExcel.rdlc", dt,"CV",conex, LosParametros, selfor);
                impri1.ShowDialog();

            } // Fin de TRY
            catch (System.Data.SqlServerCe.SqlCeException error)
            {
                // SqlCeException derives from Exception, so it has to be caught first to get its
                // own message prefix.
                MessageBox.Show("SQLCEEXEP: " + error.Message, "ERROR SQLCE", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ero)
            {
                MessageBox.Show("EXEP: " + ero.Message, "ERROR ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor is always cleared. Closing
                // here means the form must be opened again for each new listing.
                this.Cursor = Cursors.Default;
                this.Close();
            }
        }

        /// <summary>
        /// Puts the cursor in the organismo box once the form is on screen, so typing starts with
        /// the first filter.
        /// </summary>
        private void FrmListMoviVehic_Shown(object sender, EventArgs e)
        {
            
            tbOrg1.Focus();
        }

        /// <summary>
        /// Passes the shared connection to ClEnvioVehiculos.CargaDatosEnvio_Solo; this form does
        /// not use anything it returns or changes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ClEnvioVehiculos env = new ClEnvioVehiculos();
            env.CargaDatosEnvio_Solo(conex);
        }

        
    }
}
