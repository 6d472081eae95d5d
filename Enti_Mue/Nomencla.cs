namespace WFInventario.Enti_Mue
{
    public class Nomencla
    {
        public int idNomencla { get; set; }                   // identificador único de la tabla (cuenta + subcta) única
        public int cuenta { get; set; }                       // no identificador único de la tabla
        public int subcta { get; set; }
        public string Detalle { get; set; }                          // la combinación cuenta + subcta única
        /// <summary>
        /// ind_deval is decimal, so it keeps exact decimal fractions; it starts at 0.
        /// </summary>
        public decimal ind_deval { get; set; }
    }
}
