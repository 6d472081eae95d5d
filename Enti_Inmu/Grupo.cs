/*
 * Pairs an integer grupo_inmu code with its descripcion text.
 */
namespace WFInventario.Enti_Inmu
{
    public class Grupo
    {
        public int grupo_inmu { get; set; }
        public string descripcion { get; set; }
    }
}
