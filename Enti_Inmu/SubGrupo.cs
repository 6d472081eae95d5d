/*
 * Pairs an integer sub_grupo code with its descripcion text, nothing more.
 */
namespace WFInventario.Enti_Inmu
{
    public class SubGrupo
    {
        public int sub_grupo { get; set; }
        public string descripcion { get; set; }
    }
}
