/*
 * Small window showing a progress bar under a "Procesando Datos" label, built entirely by the
 * designer code.
 */
using System;
using System.Windows.Forms;

namespace WFInventario
{
    public partial class FrmBarra : Form
    {
        public FrmBarra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to Load by the designer code; its body is empty.
        /// </summary>
        private void FrmBarra_Load(object sender, EventArgs e)
        {

        }
    }
}
