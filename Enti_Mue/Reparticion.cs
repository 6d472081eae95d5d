namespace WFInventario.Enti_Mue
{
    public class Reparticion
    {
        public int idReparticion { get; set; }                // identificador único de la tabla (idOrganis + Org + Dep + Rep) única
        public int idDependencia { get; set; }                // foreign key hacia Dependencia
        public int Org { get; set; }
        public int Dep { get; set; }
        public int Rep { get; set; }
        public string Nombre { get; set; }                           // tiene que ser unique
        /// <summary>
        /// Nothing here restricts Baja to S or N; a new instance holds null.
        /// </summary>
        public string Baja { get; set; }                          // S,N por default es N
    }
}
