/*
 * Pairs an integer Org code with its Nombre text, nothing more.
 */
namespace WFInventario.Enti_Mue
{
    public class Organismo
    {
        public int Org { get; set; }
        public string Nombre { get; set; }
    }
}
