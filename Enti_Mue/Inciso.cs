/*
 * Holds an integer inciso code with separate titulo and detalle texts.
 */
namespace WFInventario.Enti_Mue
{
    public class Inciso
    {
        public int inciso { get; set; }
        public string titulo { get; set; }
        public string detalle { get; set; }
    }
}
