/*
 * Three property bags with no logic: Muebles is one stored record that points to other records
 * through integer ids, Usuarios holds one user row, and ErrorMueb is a flat record with raw codes
 * and an error text. DateTime fields are not nullable, so a new instance has DateTime.MinValue in
 * fecompra, febaja and femovim until they are set.
 */
using System;

namespace WFInventario.Enti_Mue
{
    public class Muebles
    {
        public int idMuebles { get; set; }                    // identificador único de la tabla 
        public int idParcial { get; set; }                    // identificador Foreign key hacia Parcial
        /// <summary>
        /// idReparticion, idLocalidad and idNomencla share their names with the keys of
        /// Reparticion, Localidad and Nomencla; nothing in this class checks that a matching record
        /// exists.
        /// </summary>
        public int idReparticion { get; set; }
        public int idLocalidad { get; set; }
        public int idNomencla { get; set; }
        public string nume { get; set; }
        public string mueb { get; set; }
        public string tipomov { get; set; }
        public string compra { get; set; }
        public DateTime fecompra { get; set; }
        public string detabien { get; set; }
        public string estado { get; set; }
        /// <summary>
        /// cantidad is an int and preuni is a decimal; the class stores no total of the two.
        /// </summary>
        public int cantidad { get; set; }
        public string facestima { get; set; }
        public decimal preuni { get; set; }
        public string observa { get; set; }
        public DateTime febaja { get; set; }
        public string destino { get; set; }
        public DateTime femovim { get; set; }
        public string usuario { get; set; }
    }

    public class Usuarios
    {
        public int idUsuario { get; set; }
        public string usuario { get; set; }
        public string clave { get; set; }
        public string tipo { get; set; }
        public string observaciones { get; set; }
    }

    /// <summary>
    /// Unlike Muebles, ErrorMueb keeps the codes themselves (cuenta and subcta, orga, dep and rep,
    /// inciso, parpri and parpar, dpto, dis and loc) instead of ids. It adds devalua, pretot and
    /// preact as decimals and ends with an error text and an int id.
    /// </summary>
    public class ErrorMueb
    {
        public string copia { get; set; }       // 1° campo del txt
        public string tipomovi { get; set; }    // 2° campo del txt
        public string nume_mueb { get; set; }
        public int cuenta { get; set; }
        public int subcta { get; set; }
        public string designa { get; set; }
        public string compra { get; set; }
        public DateTime fecompra { get; set; }
        public string detabien { get; set; }
        public string estado { get; set; }
        public int cant { get; set; }
        public int orga { get; set; }
        public int dep { get; set; }
        public int rep { get; set; }
        public string deta { get; set; }
        public int inciso { get; set; }
        public int parpri { get; set; }
        public int parpar { get; set; }
        public int dpto { get; set; }
        public int dis { get; set; }
        public int loc { get; set; }
        public string ubicacion { get; set; }
        public string fac_estima { get; set; }
        public decimal preuni { get; set; }
        public decimal devalua { get; set; }
        public decimal pretot { get; set; }
        public decimal preact { get; set; }
        public string observa { get; set; }
        public DateTime femovim { get; set; }
        public DateTime febaja { get; set; }
        public string destino { get; set; }
        public string error { get; set; }
        public int id { get; set; }
    }
}
