/*
 * Lets the user pick a spreadsheet and either show what ExcelBL.cargaExcel returns for it in the
 * grid, or pass it to ExcelBL.GeneraDBF and show the first field of the reply as a record count; a
 * third button asks for a folder and has ExcelBL.GeneraExcel write a file there. Every ExcelBL
 * call gets the SqlCeConnection handed to the constructor. File choice goes through
 * ClComunesBL.VerArchivo, and an empty reply from it is treated as a cancelled choice.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using WFInventario.Logica;

namespace WFInventario
{
    public partial class FrmExcel : Form
    {
        /// <summary>
        /// Connection supplied by the caller; this form only passes it on to ExcelBL and does not
        /// open or close it.
        /// </summary>
        private SqlCeConnection Mconex = null;
          private ClComunesBL ClCom = new ClComunesBL();

        public FrmExcel(SqlCeConnection Conexion)
        {
            Mconex = Conexion;
            InitializeComponent();
        }

        private void LeerExcel_Click(object sender, EventArgs e)
        {
            BindingSource bs = new BindingSource();
            // The reply is split on '|': the first piece is the file name sent to cargaExcel and
            // the second is kept in ruta, so any non-empty reply must contain a '|' because
            // digitos[1] is read unconditionally.
            string elarchivo = ClCom.VerArchivo("EXcel Files (.xls)|*.xls");
            if (elarchivo != "")
            {
                string nombre = "";
                string ruta = "";
                char[] delimitador = new char[] { '|' };
                string[] digitos = null;
                digitos = elarchivo.Split(delimitador);
                nombre = digitos[0];
                ruta = digitos[1];
                //Leer archivo excel
                btLeerExcel.Text = "Leer Planilla Origen => " + nombre;
                ExcelBL ExcelBL = new ExcelBL();
                // The result is wrapped in a BindingSource before reaching the grid, and row
                // heights then size to the displayed cells, not the headers.
                bs.DataSource = ExcelBL.cargaExcel(Mconex, nombre);
                dGDatos.DataSource = bs;
                dGDatos.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                
            }
            else
            {
                MessageBox.Show("Selección CANCELADA", "ATENCIÓN", MessageBoxButtons.OK);
            }

        }

        private void btGeneraExcel_Click(object sender, EventArgs e)
        {
            ExcelBL ExcelBL = new ExcelBL();
            // The dialog is disposed by the using block. The loop runs once, because both branches
            // clear repetir; on OK the chosen path goes to GeneraExcel and the returned name is
            // shown on the button.
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                //Muestra una caja de diálogo para seleccionar una carpeta. 
                bool repetir = true;
                while (repetir)
                {
                    fbd.Description = "Seleccionar Carpeta donde COPIARÁ el Archivo"; //Descripción
                    fbd.ShowNewFolderButton = false;         //Crear una nueva carpeta
                    fbd.RootFolder = Environment.SpecialFolder.MyComputer;//establece el tipo de carpeta raíz para examinar.
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        //Ruta de la carpeta
                        string path1 = fbd.SelectedPath;
                        string nombre = ExcelBL.GeneraExcel(Mconex, path1);
                        btGeneraExcel.Text = "Archivo GENERADO => " + nombre;

                        repetir = false;
                    }
                    else
                    {
                        MessageBox.Show("Generación CANCELADA", "ATENCION", MessageBoxButtons.OK);
                        repetir = false;
                    }
                }
            }
        }

        private void btSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void Form1_Load(object sender, EventArgs e)
        {
           
            
        }

        private void btGeneraDBF_Click(object sender, EventArgs e)
        {
           string op = "";
           char[] delimitador = new char[] { ',' };
           string[] digitos = null;
           // Same selection and '|' split as LeerExcel_Click, but the name goes to GeneraDBF
           // instead of the grid.
           string elarchivo = ClCom.VerArchivo("EXcel Files (.xls)|*.xls");
            if (elarchivo != "")
            {
                string nombre = "";
                string ruta = "";
                char[] delimitador1 = new char[] { '|' };
                string[] digitos1 = null;
                digitos1 = elarchivo.Split(delimitador1);
                nombre = digitos1[0];
                ruta = digitos1[1];
                //Leer archivo excel
                btLeerExcel.Text = "Leer Planilla Origen => " + nombre;
                ExcelBL ExcelBL = new ExcelBL();
                op = ExcelBL.GeneraDBF(Mconex, nombre);
                // The reply is split on commas and only the first field is shown, as the record
                // count; a reply of "150,x" gives "Registros => 150".
                digitos = op.Split(delimitador);
                btGeneraDBF.Text = "Archivo Leído => " + nombre;
                lbRegistros.Text = "Registros => " + digitos[0];
            }
            else
            {
                MessageBox.Show("Selección CANCELADA", "ATENCIÓN", MessageBoxButtons.OK);
            }
        }
    }
}
