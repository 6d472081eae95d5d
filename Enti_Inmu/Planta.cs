/*
 * Pairs an integer planta code with its descripcion text, nothing more.
 */
namespace WFInventario.Enti_Inmu
{
    public class Planta
    {
        public int planta { get; set; }
        public string descripcion { get; set; }
    }
}
