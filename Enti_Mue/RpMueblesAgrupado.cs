/*
 * A summary row keyed by organismo and dependencia text plus a cuenta code and its detalle.
 */
namespace WFInventario.Enti_Mue
{
    public class RpMueblesAgrupado
    {
        public string organismo { get; set; }
        public string dependencia { get; set; }
        public int cuenta { get; set; }
        public string detalle { get; set; }
        /// <summary>
        /// Each cant/sum pair holds an int count and a decimal amount for the letter in its name,
        /// with cantOtros and sumOtros as a fifth pair.
        /// </summary>
        public int cantA { get; set; }
        public decimal sumA { get; set; }
        public int cantB { get; set; }
        public decimal sumB { get; set; }
        public int cantI { get; set; }
        public decimal sumI { get; set; }
        public int cantL { get; set; }
        public decimal sumL { get; set; }
        public int cantOtros { get; set; }
        public decimal sumOtros { get; set; }
    }
}
