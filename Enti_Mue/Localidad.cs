namespace WFInventario.Enti_Mue
{
    public class Localidad
    {
        public int idLocalidad { get; set; }                  // PrimaryKey + foreign key a const_dpto
        public int idDistrito { get; set; }                   // Foreign key a const_dis, clave PRIMARIA en tabla const_dis
        /// <summary>
        /// These codes sit beside idDistrito and are not derived from it, so they drift apart if
        /// only one side is updated.
        /// </summary>
        public int dpto { get; set; }                         // de la tabla principal para busquedas
        public int dis { get; set; }                          // de la tabla principal para busquedas
        public int loc { get; set; }                          // el par idDpto + Dis + Loc, único
        public string nombre { get; set; }
    }
}
