/*
 * Modal picker for a vehicle brand and model. At load, the brand combo is filled from MarcasBL,
 * and choosing a brand rebinds the model combo with that brand's models. Picking a model copies
 * its fields into the public p_ fields, which the caller reads after the form closes. Aceptar
 * returns OK only when p_Cod is non-empty, so a model must be picked after the latest brand
 * change. carga_combo keeps the handlers from acting on events raised while a list is bound.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WFInventario.Logica;
using System.Data.SqlServerCe;
using System.Data.Common;

namespace WFInventario
{
    public partial class FrmConMarcas : Form
    {
        public string p_detalle;
        public string p_idMarca;
        public string p_Cod;
        public string p_Marca;
        public string p_Modelo;
        public string p_Grupo;
        public string p_Ind_Deval;

        /// <summary>
        /// 1 while a combo is being bound; the SelectedIndexChanged handlers only copy data when it
        /// is 0.
        /// </summary>
        int carga_combo = 0;

        SqlCeCommand cmd = new SqlCeCommand();
        SqlCeConnection conex = null;
        DataSet DS = new DataSet();

        public FrmConMarcas(SqlCeConnection Conexion)
        {
            conex = Conexion;
            InitializeComponent();
        }
        private void FrmConMarcas_Load(object sender, EventArgs e)
        {
            Logica.MarcasBL BL_MARC = new Logica.MarcasBL();

            carga_combo = 1;

            //--------------------------------------------------combo del principal-----------------------------------------------

            cbMarca.DataSource = BL_MARC.GetSoloMarcas(conex);//llamado a metodo para llenar dropdownlist
            cbMarca.DisplayMember = "MARCA";
            cbMarca.ValueMember = "MARCA";
            cbMarca.Text = "";
            // Both texts are cleared so the form opens with neither brand nor model shown.
            cbModelo.Text = "";
            carga_combo = 0;
            cbMarca.Focus();
        }
        private void cbMarca_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            string Marca = "";

            if (cbMarca.SelectedIndex != -1 && carga_combo == 0)
            {
                // Counts positions through Items to find the item at SelectedIndex and takes its
                // brand name.
                foreach (Enti_Vehiculos.Marcas marc in cbMarca.Items)
                {
                    if (cbMarca.SelectedIndex == i)
                    {
                        cbMarca.Text = marc.marca;
                        Marca = marc.marca;
                    }
                    i++;
                }
                // Clearing p_Cod stops a model from the previous brand being accepted.
                p_Cod = null;
                LoadComboModelo(Marca);
            }
        }

        /// <summary>
        /// Rebinds the model list for the given brand name under the carga_combo guard, then moves
        /// focus to it.
        /// </summary>
        private void LoadComboModelo(string Marca)
        {
            Logica.MarcasBL BL_MARC = new Logica.MarcasBL();

            carga_combo = 1;

            //--------------------------------------------------combo del principal-----------------------------------------------

            cbModelo.DataSource = BL_MARC.GetModelos(conex, Marca);//llamado a metodo para llenar dropdownlist
            cbModelo.DisplayMember = "MODELO";
            cbModelo.ValueMember = "MODELO";
            carga_combo = 0;

            cbModelo.Focus();
        }

        private void btAceptar_Click(object sender, EventArgs e)
        {
            // p_detalle is set from the model text before the check; OK is returned only when a
            // model has set p_Cod.
            p_detalle = cbModelo.Text;
            if (!string.IsNullOrEmpty(p_Cod))
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Debe Seleccionar el Modelo", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cbModelo.Focus();

            }
            
        }

        
        private void CmdCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbModelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;

            if (cbModelo.SelectedIndex != -1 && carga_combo == 0)
            {
                // Copies every field of the selected model into the public p_ fields.
                foreach (Enti_Vehiculos.Marcas modelo in cbModelo.Items)
                {
                    if (cbModelo.SelectedIndex == i)
                    {
                        cbModelo.Text = modelo.modelo;
                        p_idMarca = modelo.idMarca.ToString();
                        p_Cod = modelo.cod;
                        p_Marca = modelo.marca;
                        p_Modelo = modelo.modelo;
                        p_Grupo = modelo.grupo;
                        p_Ind_Deval = modelo.ind_deval.ToString();
                    }
                    i++;
                }
            }

            // Runs whether or not the guard passed, so the combo text always shows the model last
            // copied into p_Modelo.
            cbModelo.Text = p_Modelo;
        }

    }
}
