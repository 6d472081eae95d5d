/*
 * Shows the USUARIOS table of a SQL Server Compact database in a grid and lets the user add, edit,
 * delete one user or delete all users through a group box that starts hidden. The constructor
 * keeps the given connection and fills the grid through CargarDatos, and every change reloads the
 * grid afterwards. One shared SqlCeCommand serves every query, so each handler sets its
 * connection, text and parameters before running it. accion_cfg is set by the grid's Edit column
 * (1) or the Add button (2) and tells btActUsr_Click whether to UPDATE or INSERT. Before an
 * update, an insert or a single delete, the code counts rows with tipo 'A' so that at least one
 * such user remains.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Logica;
using System.Configuration;

namespace WFInventario
{
    public partial class FrmAcUsuarios : Form
    {
        /// <summary>
        /// Mode of the group box: 0 until a mode is chosen, 1 after an Edit click, 2 after Add.
        /// When it is 0, btActUsr_Click validates, resets the buttons and reloads the grid without
        /// writing anything.
        /// </summary>
        private int accion_cfg = 0;
        /// <summary>
        /// Reused by every handler, so Parameters is cleared before and after each parameterized
        /// statement; otherwise leftover parameters would go along with the next COUNT or MAX
        /// query.
        /// </summary>
        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection Mconex = null;
        DataSet DS = new DataSet();
        PictureBox pictureBox1 = new PictureBox();
        DataGridViewButtonColumn EditButton = new DataGridViewButtonColumn();
        DataGridViewButtonColumn DeleteButton = new DataGridViewButtonColumn();
        /// <summary>
        /// The type of the row as it was loaded by the Edit click, compared in the update branch to
        /// detect a change to C.
        /// </summary>
        private string tipo_ante = "";
        /// <summary>
        /// Filled in Load from the TipoUsuario app setting; it decides which editing controls stay
        /// visible.
        /// </summary>
        private String pTipoUsuario = "";

        public FrmAcUsuarios(SqlCeConnection Conexion)
        {
            Mconex = Conexion;
            InitializeComponent();

            // Runs after InitializeComponent because it binds DG_Usuarios, which
            // InitializeComponent creates.
            CargarDatos();
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the group box in add mode and shows the next ID as MAX+1. For example, MAX 7 shows
        /// 8. This ID is only for display, because the insert works out MAX+1 again when it saves.
        /// </summary>
        private void btAgregarUsr_Click(object sender, EventArgs e)
        {
            gbUsr.Visible = true;
            btAgregarUsr.Visible = false;
            btActUsr.Text = "Agregar";
            // limpiar_Usr does not clear the confirmation box, so it is emptied here to stop an
            // old value from matching.
            tbClaveConf.Text = "";

            accion_cfg = 2;
            try
            {
                cmd.Connection = Mconex;
                cmd.CommandText = "SELECT MAX(idUSUARIOS)FROM USUARIOS";
                // On an empty table MAX returns DBNull, whose ToString is an empty string; the
                // next line turns that into "0", which gives ID 1.
                string id = cmd.ExecuteScalar().ToString();
                if (id == null || id == "") id = "0";
                int IDUsuarios = Convert.ToInt32(id) + 1;
                tbIDUsuario.Text = IDUsuarios.ToString();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            finally
            {
            }
        }

        private void btActUsr_Click(object sender, EventArgs e)
        {
            
            if (tbTipo == null)
            {
                MessageBox.Show("Ingresar Tipo", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbTipo.Focus();
                return;
            }
            String tA = "A";
            String tC = "C";
            // Only the exact text "A" or "C" passes. The blank combo item and any other text are
            // rejected; tbTipo_KeyPress uppercases typed letters so that "a" becomes "A".
            if ( tbTipo.Text != tA && tbTipo.Text != tC )
            {
                MessageBox.Show("El tipo debe ser 'A' o 'C' ", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbTipo.Focus();
                return;
            }
            // Repeats the check from tbClaveConf_Leave so that a mismatch blocks the save.
            if (tbClave.Text != tbClaveConf.Text)
            {
                MessageBox.Show("No coincide la clave con la Verificación", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbClave.Focus();
                return;
            }
            // Resets the Add button and caption before any database work, so they reset even when
            // the save is later rejected. The group box stays open in that case, because
            // limpiar_Usr only runs on success.
            btAgregarUsr.Visible = true;
            btActUsr.Text = "Actualizar";

            // Chequeo Multiple de Actualiz
            if (accion_cfg == 1)
            {
                try
                {

                    cmd.Connection = Mconex;
                    // The count includes the edited row itself if it is currently A. Example: the
                    // row was A and becomes C; with 1 admin the count drops to 0 and the update is
                    // refused, with 2 admins it drops to 1 and is allowed.
                    cmd.CommandText = "SELECT COUNT(*) FROM USUARIOS where tipo = 'A'";
                    int cantAdmin = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    if( tipo_ante != tbTipo.Text && tbTipo.Text == "C") cantAdmin--;

                    if (cantAdmin < 1 && tbTipo.Text != "A" )
                    {
                        MessageBox.Show("Debe existir un usuario de Actualización", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tbTipo.Focus();
                    }
                    else
                    {
                        cmd.CommandText = "UPDATE USUARIOS SET usuario = @usuario" +
                                            ", clave = @clave" +
                                            ", tipo = @tipo" +
                                            ", observaciones = @observaciones" +
                                            " where  idUSUARIOS = @id";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@usuario", tbUsuario.Text);
                        cmd.Parameters.AddWithValue("@clave", tbClave.Text);
                        cmd.Parameters.AddWithValue("@tipo", tbTipo.Text);
                        cmd.Parameters.AddWithValue("@observaciones", tbObservaciones.Text);
                        // The ID comes from the read-only box filled by the Edit click. An empty
                        // box makes Convert.ToInt32 throw, and the catch below reports it.
                        cmd.Parameters.AddWithValue("@id", Convert.ToInt32(tbIDUsuario.Text));
                        int i = cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        limpiar_Usr();
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
 
            }
            else if (accion_cfg == 2)
            {
                try
                {
                    cmd.Connection = Mconex;

                    // Chequeos para Datos:

                    // *** 1. Chequeo: validar que exista al menos 1 usuario A si está el C

                    int cadmin = 0;
                    // The admin count is needed only for a new C user; for A, cadmin stays 0 and
                    // the first test in the condition lets the insert through. Example: no A rows
                    // and type C gives cadmin 0, so the insert is refused.
                    if (tbTipo.Text == "C")
                    {
                        cmd.CommandText = "SELECT COUNT(*) FROM usuarios where tipo = 'A'";
                        cadmin = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                    }

                    if (tbTipo.Text == "A" || (cadmin > 0 && tbTipo.Text == "C"))
                    {
                        // The ID is worked out again here, at save time, rather than read from
                        // tbIDUsuario.
                        cmd.CommandText = "SELECT MAX(idUSUARIOS)FROM usuarios";
                        string id = cmd.ExecuteScalar().ToString();
                        if (id == null || id == "") id = "0";
                        int IDUsuarios = Convert.ToInt32(id) + 1;
                        cmd.CommandText = "INSERT INTO usuarios" +
                        " (idUSUARIOS, usuario, clave, tipo, observaciones) " +
                        " VALUES(@id, @usuario, @clave, @tipo, @observaciones)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@id", IDUsuarios);
                        cmd.Parameters.AddWithValue("@usuario", tbUsuario.Text);
                        cmd.Parameters.AddWithValue("@clave", tbClave.Text);
                        cmd.Parameters.AddWithValue("@tipo", tbTipo.Text);
                        cmd.Parameters.AddWithValue("@observaciones", tbObservaciones.Text);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        limpiar_Usr();
                    }
                    else
                    {
                        MessageBox.Show("Debe existir un usuario de Actualización", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tbTipo.Focus();
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            // Reloads after every path, including validation failures past the type and key
            // checks, refusals and caught errors.
            CargarDatos();
        }

        /// <summary>
        /// Hides and clears the group box but leaves accion_cfg unchanged.
        /// </summary>
        private void btnCancelUsr_Click(object sender, EventArgs e)
        {
            btAgregarUsr.Visible = true;
            btActUsr.Text = "Actualizar";
            limpiar_Usr();
        }

        /// <summary>
        /// Clicks on the header row give RowIndex -1 and are ignored. Columns are matched by Name,
        /// while cell values are read by position: 0 ID, 1 user, 2 type, 5 key, 6 notes, following
        /// the order of the designer's column list.
        /// </summary>
        private void DG_Usuarios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            if (rowIndex < 0) return;
            if (DG_Usuarios.Columns[e.ColumnIndex].Name == "Editar_Usr")
            {
                tbIDUsuario.Text = Convert.ToString(DG_Usuarios[0, rowIndex].Value);
                tbUsuario.Text = Convert.ToString(DG_Usuarios[1, rowIndex].Value);
                tbClave.Text = Convert.ToString(DG_Usuarios[5, rowIndex].Value);
                tbClaveConf.Text = Convert.ToString(DG_Usuarios[5, rowIndex].Value);
                tbTipo.Text = Convert.ToString(DG_Usuarios[2, rowIndex].Value);
                // Saved so the update branch can tell whether this user is being changed to C.
                tipo_ante = tbTipo.Text;
                tbObservaciones.Text = Convert.ToString(DG_Usuarios[6, rowIndex].Value);
                btActUsr.Visible = true;
                gbUsr.Visible = true;
                accion_cfg = 1;
            }
            else if (DG_Usuarios.Columns[e.ColumnIndex].Name == "Eliminar_Usr")
            {
                // Selects the row so the user can see which one the confirmation refers to.
                DG_Usuarios.Rows[rowIndex].Selected = true;

                string mensaje = "Se Eliminará la fila Actual. ¿Desea continuar?";
                DialogResult dialogResult = MessageBox.Show(mensaje, "Atención", MessageBoxButtons.YesNo);
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        cmd.CommandText = "SELECT COUNT(*) FROM USUARIOS where tipo = 'A'";

                        cmd.Connection = Mconex;
                        int cantAdmin = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                        // The row's type is written into tbTipo to drive the check, so it stays in
                        // that box afterwards. Example: with 1 admin, deleting that A row gives 0
                        // and is refused, while deleting a C row keeps 1 and is allowed. With no A
                        // rows, every delete is refused.
                        tbTipo.Text = Convert.ToString(DG_Usuarios[2, rowIndex].Value);
                        if( tbTipo.Text == "A")cantAdmin--;

                        if (cantAdmin < 1)
                        {
                            MessageBox.Show("Debe existir un usuario de Actualización - No se elimina", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            tbTipo.Focus();
                        }
                        else
                        {
                            String sql = "DELETE FROM usuarios WHERE idUSUARIOS = @id";
                            cmd.CommandText = sql;
                            cmd.Parameters.Clear();
                            // The ID is passed as the text of the grid cell.
                            cmd.Parameters.AddWithValue("@id", DG_Usuarios[0, rowIndex].Value.ToString());
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }

                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("Error: " + ex.ToString(), "Error de Tiempo de Ejecucion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                    CargarDatos();
                }
            }
        }

        /// <summary>
        /// Builds a new DataTable on each call and replaces the grid's DataSource. Exceptions from
        /// Fill are not caught here and reach the caller, including the constructor.
        /// </summary>
        private void CargarDatos()
        {
            try
            {
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT idUSUARIOS,usuario,clave,tipo,observaciones FROM usuarios", Mconex))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    DG_Usuarios.DataSource = dt;
                }
            }
            finally
            {

            }
        }

        /// <summary>
        /// Does not clear tbClaveConf or reset accion_cfg; the Add and Edit handlers set those
        /// themselves.
        /// </summary>
        private void limpiar_Usr()
        {
            tbObservaciones.Text = String.Empty;
            tbIDUsuario.Text = String.Empty;
            tbUsuario.Text = String.Empty;
            tbClave.Text = String.Empty;
            tbTipo.Text = "";
            gbUsr.Visible = false;
        }

        /// <summary>
        /// Uppercases each typed character so it matches the "A"/"C" check, then moves focus to the
        /// save button.
        /// </summary>
        private void tbTipo_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Char.ToUpper(e.KeyChar);
            btActUsr.Focus();
        }

        /// <summary>
        /// Uppercases only typed characters; text pasted into the box is not affected by KeyPress.
        /// </summary>
        private void tbUsuario_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = Char.ToUpper(e.KeyChar);
        }

        /// <summary>
        /// Only warns and moves focus back to tbClave; it does not stop other controls from being
        /// used.
        /// </summary>
        private void tbClaveConf_Leave(object sender, EventArgs e)
        {
            if (tbClave.Text != tbClaveConf.Text)
            {
                MessageBox.Show("No coincide la clave con la Verificación", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbClave.Focus();
                return;
            }
        }

        /// <summary>
        /// When TipoUsuario is "Consulta", add, delete-all and both action columns are hidden. Any
        /// other value, including a missing setting, matches no hiding case and leaves everything
        /// visible.
        /// </summary>
        private void FrmAcUsuarios_Load(object sender, EventArgs e)
        {
            //Obtiene el tipo de Usuario
            pTipoUsuario = ConfigurationManager.AppSettings.Get("TipoUsuario");

            //Maneja los Privilegios de usuarios Mediante este Case.

            switch (pTipoUsuario)
            {
                case "Consulta":
                    btBorraTodos.Visible = false;
                    btAgregarUsr.Visible = false;
                    DG_Usuarios.Columns["Editar_Usr"].Visible = false;
                    DG_Usuarios.Columns["Eliminar_Usr"].Visible = false;           
                break;
                
                case "Actualiza":
                break;
                
                case "Administra":

                break;
            }
            
        }

        private void gbUsr_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks for confirmation twice, then hands the connection and a condition that is true for
        /// every row to UsuariosBL.BorrarSeleccion and shows the number it returns. The "no
        /// records" message appears only when the first answer is No; a No on the second question
        /// does nothing.
        /// </summary>
        private void btBorraTodo_Click(object sender, EventArgs e)
        {
            int i;
            string sWhere = " 1=1";
            string mensaje = "Se Eliminaran TODOS los registros de la Grilla Mostrada. ¿Desea continuar?";
            DialogResult dialog = MessageBox.Show(mensaje, "Atención", MessageBoxButtons.YesNo);

            if (dialog == System.Windows.Forms.DialogResult.Yes)
            {
                string mensaje2 = "Los Registros NO Se podrán recuperar luego de eliminarlos. ¿Está SEGURO de continuar?";
                DialogResult dialog2 = MessageBox.Show(mensaje2, "Atención", MessageBoxButtons.YesNo);
                if (dialog2 == System.Windows.Forms.DialogResult.Yes)
                {      
                    try
                    {
                        UsuariosBL objeto1 = new UsuariosBL();
                        i = objeto1.BorrarSeleccion(Mconex, sWhere);
                        MessageBox.Show("Eliminados: " + i, "USUARIOS", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception exe)
                    {
                        System.Windows.Forms.MessageBox.Show("Error: " + exe.ToString(), "Error de Tiempo de Ejecucion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                    finally
                    {
                        // Runs in finally so the grid is reloaded even after an error.
                        CargarDatos();
                    }
                }       
            }
            else MessageBox.Show("No hay Registros para la selección", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }
    }

}
