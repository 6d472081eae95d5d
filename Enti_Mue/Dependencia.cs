namespace WFInventario.Enti_Mue
{
    /// <summary>
    /// Nothing in this class keeps idDependencia, Org and Dep consistent.
    /// </summary>
    public class Dependencia
    {
        public int idDependencia { get; set; }                // identificador único de la tabla idOrganis + Org + Dep, única
        public int Org { get; set; }
        public int Dep { get; set; }
        public string Nombre { get; set; }                           // tiene que ser unique
    }
}
