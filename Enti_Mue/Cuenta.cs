namespace WFInventario.Enti_Mue
{
    public class Cuenta
    {
        /// <summary>
        /// cuenta is a plain int; this class does not enforce uniqueness.
        /// </summary>
        public int cuenta { get; set; }                       // no identificador único de la tabla debe ser unique
        public string Detalle { get; set; }
    }
}
