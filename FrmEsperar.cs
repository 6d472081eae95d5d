using System.Drawing;
using System.Windows.Forms;

namespace WFInventario
{
    /// <summary>
    /// Ventana de espera que muestra un mensaje mientras dura un proceso largo.
    /// </summary>
    public class FrmEsperar : Form
    {
        private Label lbMensaje;

        /// <summary>
        /// The message is shown bold and centered in a fixed 420x90 client area, so a long text
        /// wraps inside that area.
        /// </summary>
        public FrmEsperar(string mensaje)
        {
            this.lbMensaje = new Label();
            this.lbMensaje.Dock = DockStyle.Fill;
            this.lbMensaje.TextAlign = ContentAlignment.MiddleCenter;
            this.lbMensaje.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.lbMensaje.Text = mensaje;
            this.Controls.Add(this.lbMensaje);
            this.ClientSize = new Size(420, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the user cannot close this window, so the caller that shows it
            // must also close it when the process ends.
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PROCESANDO, espere...";
        }
    }
}
