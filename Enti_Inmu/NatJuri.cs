/*
 * Pairs an integer nat_juri code with its descripcion text, nothing more.
 */
namespace WFInventario.Enti_Inmu
{
    public class NatJuri
    {
        public int nat_juri { get; set; }
        public string descripcion { get; set; }
    }
}
