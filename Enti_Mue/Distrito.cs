namespace WFInventario.Enti_Mue
{
    public class Distrito
    {
        /// <summary>
        /// idDistrito, dpto and dis are independent ints; nothing here ties them together.
        /// </summary>
        public int idDistrito { get; set; }                   // PrimaryKey + foreign key a const_dpto
        public int dpto { get; set; }                         // único
        public int dis { get; set; }                          // el par idDpto + Dis, único
        public string nombre { get; set; }
    }
}
