/*
 * Holds idParPri, a key that Parcial also carries, with inciso and parpri codes and two texts.
 */
namespace WFInventario.Enti_Mue
{
    public class ParPri
    {
        public int idParPri { get; set; }
        public int inciso { get; set; }
        public int parpri { get; set; }
        public string titulo { get; set; }
        public string detalle { get; set; }
    }
}
