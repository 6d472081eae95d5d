/*
 * Pairs an integer resp_leg code with its descripcion text, nothing more.
 */
namespace WFInventario.Enti_Inmu
{
    public class RespLeg
    {
        public int resp_leg { get; set; }
        public string descripcion { get; set; }
    }
}
