namespace WFInventario.Enti_Mue
{
    /// <summary>
    /// Holds idParPri plus the inciso and parpri codes; this class does not keep them consistent.
    /// </summary>
    public class Parcial
    {
        public int idParcial { get; set; }  // es el Primary Key y foreign key de la tabla muebles 
        public int idParPri { get; set; }  // es el foreign key hacia ParPri
        public int inciso { get; set; }
        public int parpri { get; set; }
        public int parpar { get; set; }
        public string titulo { get; set; }
        public string detalle { get; set; }
    }
}
