/*
 * Declares a public class holding no state, with only a parameterless constructor.
 */
using System.Windows.Forms;

namespace WFInventario
{
    public class ClEnvioInmuebles
    {
        public ClEnvioInmuebles()
        {
        }
    }
}
