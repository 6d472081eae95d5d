/*
 * Lists, filters, edits, adds and deletes rows of the inciso table through a SQL Server Compact
 * connection handed to the constructor. On load the TipoUsuario setting may hide the add button
 * and the edit and remove columns, and the inciso combo is filled. Searches build a filter string
 * in donde, which CargarDatos passes to ParcialBL.GetGridInciso to refill the grid. Grid clicks
 * are routed by column name, and accion_cfg tells the shared Actualizar button whether to run an
 * UPDATE (1) or an INSERT (2). One SqlCeCommand is reused by every statement, so each use clears
 * its parameters first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Configuration;
using WFInventario.Logica;
using WFInventario.Enti_Mue;

namespace WFInventario
{
    public partial class FrmAcInciso : Form
    {
        /// <summary>
        /// accion_cfg is 1 after an edit click, 2 after the add button and 0 after cancelling the
        /// data panel. carga_combo is 1 only while the combo is being bound, so its selection
        /// handler ignores the events that binding raises.
        /// </summary>
        int accion_cfg = 0, currentRow = 0, carga_combo = 0;

        string vInciso = "";
        /// <summary>
        /// Shared by all statements on this form; parameters left from an earlier statement stay
        /// attached until Parameters.Clear is called.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();


        /// <summary>
        /// Filter condition handed to GetGridInciso; "1=1" is true for every row, so nothing is
        /// filtered until a search or an INC click changes it.
        /// </summary>
        string donde = "1=1";

        /// <summary>
        /// The connection is kept for every query on the form; none of this form's code opens or
        /// closes it.
        /// </summary>
        public FrmAcInciso(SqlCeConnection Conexion)
        {
            conex = Conexion;

            InitializeComponent();
        }

        /// <summary>
        /// Consulta and Actualiza hide the same controls. Administra, and any other value including
        /// a missing setting, matches no hiding case, so everything stays visible.
        /// </summary>
        private void FormActInciso_Load(object sender, EventArgs e)
        {
            switch (ConfigurationManager.AppSettings.Get("TipoUsuario"))
            {
                case "Consulta":
                    btAgregarPresu.Visible = false;
                    DG_Inciso.Columns["Editar_Inc"].Visible = false;
                    DG_Inciso.Columns["Eliminar_Inc"].Visible = false;
                    break;

                case "Actualiza":
                    btAgregarPresu.Visible = false;
                    DG_Inciso.Columns["Editar_Inc"].Visible = false;
                    DG_Inciso.Columns["Eliminar_Inc"].Visible = false;
                    break;

                case "Administra":
                    break;
            }

            cagar_Inicio();
        }

        /// <summary>
        /// Assigning DataSource raises SelectedIndexChanged, so carga_combo is raised around the
        /// binding. Clearing Text afterwards leaves no title shown. The handlers below treat every
        /// combo item as an Inciso.
        /// </summary>
        private void cagar_Inicio()
        {
            ParcialBL Par = new ParcialBL();

            carga_combo = 1;
            cbIncPri.DataSource = Par.GetAllInciso(conex);
            cbIncPri.DisplayMember = "TITULO";
            cbIncPri.ValueMember = "INCISO";
            cbIncPri.Text = "";
            carga_combo = 0;
        }

        /// <summary>
        /// With AutoGenerateColumns off, only the designer columns appear, and each is filled
        /// through its DataPropertyName. The grid always reloads using the current donde.
        /// </summary>
        private void CargarDatos()
        {
            DG_Inciso.AutoGenerateColumns = false;
            ParcialBL Par = new ParcialBL();

            List<Inciso> listapre = new List<Inciso>();
            listapre = Par.GetGridInciso(conex, donde);
            DG_Inciso.DataSource = listapre;
        }

        /// <summary>
        /// e.RowIndex is -1 for header clicks, which the guard skips. Values are read by column
        /// position: 0 is INC, 1 is TITULO and 2 is DETALLE.
        /// </summary>
        private void DG_ClaPresu_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            currentRow = e.RowIndex;
            if (currentRow > -1)
            {
                vInciso = Convert.ToString(DG_Inciso[0, currentRow].Value);
                string pincionitulo = Convert.ToString(DG_Inciso[1, currentRow].Value);
                string pincionDEtalle = Convert.ToString(DG_Inciso[2, currentRow].Value);
                string pija = Convert.ToString(DG_Inciso[3, currentRow].Value);
                string pincioja = Convert.ToString(DG_Inciso[4, currentRow].Value);



                // Clicking an inciso cell narrows the grid to that inciso. The value is
                // concatenated without quotes, so inciso 3 gives donde " inciso =3".
                if (DG_Inciso.Columns[e.ColumnIndex].Name == "INC")
                {
                    donde = " inciso =" + vInciso;
                    CargarDatos();
                }
                else if (DG_Inciso.Columns[e.ColumnIndex].Name == "Editar_Inc")
                {
                    // Fills the data panel with the row's values and sets accion_cfg to 1, so
                    // btActualiza takes the UPDATE path.
                    tbIncDat.Text = vInciso;
                    tbTituDat.Text = pincionitulo;
                    tbDetaDat.Text = pincionDEtalle;

                    btAgregarPresu.Visible = false;
                    btActualiza.Visible = true;
                    gbPresuDat.Visible = true;
                    accion_cfg = 1;

                }
                else if (DG_Inciso.Columns[e.ColumnIndex].Name == "Eliminar_Inc")
                {
                    // Highlights the row that is about to go while the confirmation is shown.
                    DG_Inciso.Rows[currentRow].Selected = true;
                    DialogResult Result = MessageBox.Show("Se Eliminará la fila Actual. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo);
                    if (Result == DialogResult.Yes)
                    {
                        try
                        {

                            // The inciso is deleted only when no parpri rows reference it;
                            // otherwise the message reports how many do.
                            cmd.Connection = conex;
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@inciso", vInciso);
                            cmd.CommandText = "select count(*) from parpri where inciso = @inciso";

                            string result = cmd.ExecuteScalar().ToString();
                            Int32 nregistro = Convert.ToInt32(result);

                            if (nregistro == 0)
                            {
                                string elimincode = "DELETE FROM inciso WHERE inciso = @inciso";

                                // The @inciso parameter added for the count is still on the
                                // command, so the DELETE reuses it.
                                cmd.CommandText = elimincode;
                                cmd.Connection = conex;
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {

                                MessageBox.Show("NO SE ELIMINA PORQUE TIENE RELACIONADOS " + result + " REGISTROS  en P_Principal ", " A T E N C I O N ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (Exception s)
                        {
                            MessageBox.Show("Error: " + s.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        { };

                        // Reloads the grid with the current filter even after an error, so the
                        // grid reflects what the table now holds.
                        CargarDatos();
                    }
                }
            }

        }



        /// <summary>
        /// Builds donde from the two search boxes. Numeric inciso text is compared unquoted; other
        /// text is quoted with single quotes doubled. For example, "12" and "AGUA" give " inciso =
        /// 12 and titulo LIKE '%AGUA%'", "O'X" gives " inciso = 'O''X'", and two empty boxes give "
        /// 1=1 ".
        /// </summary>
        private void btClaPresu_Click(object sender, EventArgs e)
        {
            donde = "";

            if (tbIncPri.Text != "")
            {
                int nInciso;
                if (int.TryParse(tbIncPri.Text, out nInciso))
                    donde = " inciso = " + nInciso;
                else
                    donde = " inciso = '" + tbIncPri.Text.Replace("'", "''") + "'";
            }

            if (tbTitulo.Text != "")
            {
                if (donde != "")
                    donde = donde + " and titulo LIKE '%" + tbTitulo.Text.Replace("'", "''") + "%'";
                else
                    donde = " titulo LIKE '%" + tbTitulo.Text.Replace("'", "''") + "%'";
            }


            if (donde == "")
                donde = " 1=1 ";

            CargarDatos();

        }




        /// <summary>
        /// Walks Items until the position equals SelectedIndex and copies that item's inciso into
        /// tbIncPri. It does nothing while the combo is being bound or when nothing is selected.
        /// </summary>
        private void cbIncPri_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            int j = 0;
            if (cbIncPri.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Inciso castas in cbIncPri.Items)
                {
                    if (cbIncPri.SelectedIndex == i)
                    {
                        tbIncPri.Text = castas.inciso.ToString();
                        j = castas.inciso;
                    }
                    i++;


                }
            }


        }

        /// <summary>
        /// Skipped when focus went to the Cancel button, so the form can close without the lookup
        /// error. The combo text is cleared first so an earlier title does not remain. A matching
        /// item shows its title and moves focus to tbTitulo; empty text raises no message.
        /// </summary>
        private void tbIncPri_Leave(object sender, EventArgs e)
        {
            if (!BtnCancelar.Focused)
            {
                cbIncPri.Text = "";
                bool encontre = false;
                foreach (Inciso castas in cbIncPri.Items)
                {
                    if (tbIncPri.Text == castas.inciso.ToString())
                    {
                        cbIncPri.Text = castas.titulo;
                        encontre = true;

                        int aa = castas.inciso;
                        tbTitulo.Focus();

                    }
                }

                // Unknown text keeps focus in the box until it matches an item or is emptied.
                if (encontre == false && tbIncPri.Text != "")
                {
                    MessageBox.Show("Inciso inexistente - Reintente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbIncPri.Focus();
                }
            }
        }


        /// <summary>
        /// Passes the grid's current data source to FrmPrintView, so the report holds the filtered
        /// rows. The mode is "PDF" when the checkbox is ticked and "listar" otherwise. The report
        /// needs at least one grid row.
        /// </summary>
        private void btListado_Click(object sender, EventArgs e)
        {
            string ndesde = "";
            int filas = DG_Inciso.Rows.Count;
            if (filas != 0)
            {
                string tipolistado = "listar";
                if (chB_PDF.Checked) tipolistado = "PDF";


                FrmPrintView report = new FrmPrintView("Rp_Incisos.rdlc", DG_Inciso.DataSource, "IN", conex, ndesde, tipolistado);
                report.ShowDialog();
            }
            else
                MessageBox.Show("No hay registros para listar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Checks that inciso and title are filled, then writes according to accion_cfg.
        /// se_mantiene becomes "S" only after a write, and that triggers the reload. The add button
        /// and label are reset whenever both fields are filled, including after a duplicate or an
        /// error.
        /// </summary>
        private void btActualiza_Click(object sender, EventArgs e)
        {
            string se_mantiene= "N";
            if (string.IsNullOrEmpty(tbIncDat.Text))
            {
                MessageBox.Show("Ingresar Inciso", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbIncDat.Focus();
            }
            else if (string.IsNullOrEmpty(tbTituDat.Text))
            {
                MessageBox.Show("Ingresar Titulo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbTituDat.Focus();

            }
            else
            {
                if (accion_cfg == 1)
                {
                    try
                    {
                        cmd.Connection = conex;
                        int viejo = 0;

                        // The duplicate check runs only if the inciso was changed; otherwise viejo
                        // stays 0 and the update proceeds. For example, renaming 5 to 7 counts
                        // rows with 7, and if there are none runs the UPDATE with @viejo 5.
                        if (tbIncDat.Text != vInciso)
                        {

                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                            cmd.CommandText = "SELECT count(*) FROM inciso where  inciso = @inciso";
                            viejo = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                        }


                        if (viejo == 0)
                        {

                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                            cmd.Parameters.AddWithValue("@titulo", tbTituDat.Text);
                            cmd.Parameters.AddWithValue("@detalle", tbDetaDat.Text);
                            // The key before the edit, so the WHERE clause still finds the row
                            // when its inciso is renumbered.
                            cmd.Parameters.AddWithValue("@viejo", vInciso);
                            cmd.CommandText = "UPDATE inciso SET inciso = @inciso, titulo = @titulo, detalle = @detalle where  inciso = @viejo";
                            int editado = cmd.ExecuteNonQuery();
                            se_mantiene = "S";
                            limpiar_Presu();
                        }
                        else
                        {
                            MessageBox.Show("Inciso EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbIncDat.Focus();
                        }

                    }
                    catch (Exception s)
                    {
                        MessageBox.Show("Error: " + s.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    { };
                }
                else if (accion_cfg == 2)
                {
                    // Inserts only when no row already has this inciso.
                    try
                    {
                        cmd.Connection = conex;

                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                        cmd.CommandText = "SELECT count(*) FROM inciso where  inciso = @inciso";
                        int iinc_4 = Convert.ToInt32(cmd.ExecuteScalar().ToString());

                        if (iinc_4 == 0)
                        {

                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@inciso", tbIncDat.Text);
                            cmd.Parameters.AddWithValue("@titulo", tbTituDat.Text);
                            cmd.Parameters.AddWithValue("@detalle", tbDetaDat.Text);
                            cmd.CommandText = "INSERT INTO inciso (inciso, titulo, detalle)  VALUES(@inciso, @titulo, @detalle)";
                            cmd.ExecuteNonQuery();
                            se_mantiene = "S";
                            limpiar_Presu();
                        }
                        else
                        {
                            MessageBox.Show("Inciso EXISTENTE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbIncDat.Focus();
                        }


                    }
                    catch (Exception s)
                    {
                        MessageBox.Show("Error: " + s.ToString(), "Error de Tiempo de Ejecucion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    { };
                }
                // Reloads the grid only after a successful write, with the current filter.
                if (se_mantiene == "S")
                {
                    CargarDatos();

                }
                btAgregarPresu.Visible = true;
                btActualiza.Text = "Actualizar";
            }
        }

        /// <summary>
        /// Leaves both modes by setting accion_cfg to 0, hides the panel and restores the add
        /// button and label.
        /// </summary>
        private void btnCancelDat_Click(object sender, EventArgs e)
        {

            accion_cfg = 0;
            btAgregarPresu.Visible = true;
            btActualiza.Text = "Actualizar";
            limpiar_Presu();
            tbIncPri.Focus();

        }

        /// <summary>
        /// Clears the three inputs and hides the panel; accion_cfg is left unchanged.
        /// </summary>
        private void limpiar_Presu()
        {
            tbIncDat.Text = string.Empty;
            tbTituDat.Text = string.Empty;
            tbDetaDat.Text = string.Empty;
            gbPresuDat.Visible = false;
        }

        /// <summary>
        /// Sets accion_cfg to 2 and labels the shared button "Agregar", so btActualiza takes the
        /// INSERT path.
        /// </summary>
        private void btAgregarPresu_Click(object sender, EventArgs e)
        {
            tbIncDat.Enabled = true;
            gbPresuDat.Visible = true;
            btAgregarPresu.Visible = false;
            btActualiza.Text = "Agregar";
            tbIncDat.Text = "";
            tbIncDat.Focus();
            accion_cfg = 2;
            tbIncDat.Focus();
        }

        /// <summary>
        /// Closes the form without saving anything pending in the data panel.
        /// </summary>
        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }



    }
}
