/*
 * Pairs an integer mod_alta code with its descripcion text, nothing more.
 */
namespace WFInventario.Enti_Inmu
{
    public class ModoAlta
    {
        public int mod_alta { get; set; }
        public string descripcion { get; set; }
    }
}
