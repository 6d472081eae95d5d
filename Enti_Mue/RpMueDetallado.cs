/*
 * One flat row that joins a Muebles record with fields named as in Parcial (inciso, parpri,
 * parpar, titulo), Reparticion (Org, Dep, Rep), Localidad (dpto, dis, loc) and Nomencla (cuenta,
 * subcta, Detalle), so one object carries both the ids and the codes and texts that sit beside
 * them.
 */
using System;

namespace WFInventario.Enti_Mue
{
    public class RpMueDetallado
    {
        public int idMuebles { get; set; }
        public int idParcial { get; set; }  // es el Primary Key y foreign key de la tabla muebles 
        public int inciso { get; set; }
        public int parpri { get; set; }
        public int parpar { get; set; }
        public string titulo { get; set; }

        // Muebles
        public int idReparticion { get; set; }
        public int Org { get; set; }
        public int Dep { get; set; }
        public int Rep { get; set; }
        /// <summary>
        /// RNombre sits with the Reparticion codes and Lnombre with the Localidad codes; the
        /// prefixes keep the two name fields apart in one class.
        /// </summary>
        public string RNombre { get; set; }
        public int idLocalidad { get; set; }
        public int dpto { get; set; }
        public int dis { get; set; }
        public int loc { get; set; }
        public string Lnombre { get; set; }
        public int idNomencla { get; set; }
        public int cuenta { get; set; }
        public int subcta { get; set; }
        public string Detalle { get; set; }
        public string nume { get; set; }
        public string mueb { get; set; }
        public string tipomov { get; set; }
        public string compra { get; set; }
        public DateTime fecompra { get; set; }
        public string detabien { get; set; }
        public string estado { get; set; }
        public int cantidad { get; set; }
        public string facestima { get; set; }
        public decimal preuni { get; set; }
        public string observa { get; set; }
        public DateTime febaja { get; set; }
        public string destino { get; set; }
        public DateTime femovim { get; set; }
        public string usuario { get; set; }
    }
}
