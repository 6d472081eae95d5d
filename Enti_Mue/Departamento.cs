/*
 * Pairs an integer dpto code with a nombre, both plain settable properties.
 */
namespace WFInventario.Enti_Mue
{
    public class Departamento
    {
        public int dpto { get; set; }                         // único
        public string nombre { get; set; }                           // único
    }
}
