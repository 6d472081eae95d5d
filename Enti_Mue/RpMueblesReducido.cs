/*
 * A compact row with a repartición id and its Org, Dep and Rep codes, a registros count, tipomov,
 * cantidad and a decimal preuni.
 */
namespace WFInventario.Enti_Mue
{
    public class RpMueblesReducido
    {
        public int idReparticion { get; set; }
        public int Org { get; set; }
        public int Dep { get; set; }
        public int Rep { get; set; }
        public int registros { get; set; }
        public string tipomov { get; set; }
        public int cantidad { get; set; }
        public decimal preuni { get; set; }
    }
}
