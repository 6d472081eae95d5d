/*
 * Shows a small modal dialog for picking one "uso" from a combo box filled by UsosBL.GetAllUsos on
 * the connection given to the constructor. The chosen item's code and detail are copied into the
 * public fields p_Cod and p_Detalle, which the caller reads after ShowDialog returns. Aceptar
 * closes with DialogResult.OK only once a code has been chosen.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using WFInventario.Enti_Vehiculos;
using WFInventario.Logica;

namespace WFInventario
{
    public partial class FrmConUsos : Form
    {
        public string p_Cod, p_Detalle;

        /// <summary>
        /// Set to 1 while the combo is being bound, so the SelectedIndexChanged events fired by the
        /// DataSource assignment do not record a selection.
        /// </summary>
        int carga_combo = 0;

        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();

        public FrmConUsos(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }

        private void FrmConUsos_Load(object sender, EventArgs e)
        {
            UsosBL objUsoBL = new UsosBL();
            carga_combo = 1;

            // The change handler casts every item to Usos, so GetAllUsos must return Usos objects.
            cbUsos.DataSource = objUsoBL.GetAllUsos(conex);
            cbUsos.DisplayMember = "DETALLE";
            cbUsos.ValueMember = "COD";
            cbUsos.Text = "";
            cbUsos.Text = "";
            carga_combo = 0;
            btAceptar.Focus();
        }

        private void cbUsos_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            // Walks the items, counting until the count equals SelectedIndex; with SelectedIndex
            // 2, the third item supplies the code and detail.
            if (cbUsos.SelectedIndex != -1 && carga_combo == 0)
            {
                foreach (Usos tCbMarcas in cbUsos.Items)
                {
                    if (cbUsos.SelectedIndex == i)
                    {
                        p_Cod = tCbMarcas.cod.ToString();
                        p_Detalle = tCbMarcas.detalle;
                    }
                    i++;
                }

            }
            // Runs on every change, including during loading, when p_Detalle may still be null.
            cbUsos.Text = p_Detalle;
        }

        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btAceptar_Click(object sender, EventArgs e)
        {
            // p_Cod stays empty until a selection is made. Cancelar closes without setting OK, so
            // the caller can tell the two apart.
            if (!string.IsNullOrEmpty(p_Cod))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Debe Seleccionar el Uso", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbUsos.Focus();
            }
        }



    }
}
