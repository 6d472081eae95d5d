/*
 * Vehicle data in seven property bags with no logic. Autos is the stored record and points to
 * other records through integer ids, Usos and Marcas are coded lists, ListDetaVehiculo and
 * ErrorAuto flatten the same kind of data into codes and names, and ListValGrupo and
 * ListValHistorico are count rows with totals. Whatever fills or checks these objects lies outside
 * them, and a new instance starts with 0, null and DateTime.MinValue defaults.
 */
using System;

namespace WFInventario.Enti_Vehiculos
{
    public class ListDetaVehiculo
    {                           // todos de la tabla Autos
        public string nume { get; set; }
        public string auto { get; set; }
        public string tipomovi { get; set; }
        /// <summary>
        /// Two separate org/dep/rep triples, each with its own reparti name text (org1, dep1, rep1,
        /// reparti1 and org2, dep2, rep2, reparti2), so one row can name two reparticiones.
        /// </summary>
        public int org1 { get; set; }
        public int dep1 { get; set; }
        public int rep1 { get; set; }
        public string reparti1 { get; set; }
        public int dpto { get; set; }
        public int dis { get; set; }
        public int loc { get; set; }
        public string ubicacion { get; set; }
        public int mod { get; set; }
        /// <summary>
        /// codmarca is a string, matching the string cod in Marcas, while coduso is an int like cod
        /// in Usos.
        /// </summary>
        public string codmarca { get; set; }
        public string marca { get; set; }
        public string modelo { get; set; }
        public string grumarca { get; set; }
        public int coduso { get; set; }
        public string deta_uso { get; set; }
        public string nro_int { get; set; }
        public string let { get; set; }
        public int numero { get; set; }
        public string pat_nueva { get; set; }
        public string nro_motor { get; set; }
        public string nro_chasis { get; set; }
        public int org2 { get; set; }
        public int dep2 { get; set; }
        public int rep2 { get; set; }
        public string reparti2 { get; set; }
        public string titular { get; set; }
        public string fac_estima { get; set; }
        public decimal preuni { get; set; }
        /// <summary>
        /// devalua is a decimal carried only in the flattened rows; Autos itself has preuni but no
        /// devalua field.
        /// </summary>
        public decimal devalua { get; set; }
        public string observa { get; set; }
        public DateTime femovim { get; set; }
        public DateTime febaja { get; set; }
        public string destino { get; set; }
    }

    public class Usos
    {
        public int cod { get; set; }
        public string detalle { get; set; }
    }

    /// <summary>
    /// Marcas keeps a string cod next to its int idMarca, plus marca, modelo and grupo texts and a
    /// decimal ind_deval.
    /// </summary>
    public class Marcas
    {
        public int idMarca { get; set; }
        public string cod { get; set; }
        public string marca { get; set; }
        public string modelo { get; set; }
        public string grupo { get; set; }
        public decimal ind_deval { get; set; }
    }

    /// <summary>
    /// Autos stores five integer ids besides idAutos rather than codes: idRepaPose and idRepaTitu
    /// are two distinct repartición ids, and idLocalidad, idMarca and idCodUso sit beside them.
    /// Only idMarca and idLocalidad share a name with a key shown elsewhere, in Marcas and
    /// Localidad.
    /// </summary>
    public class Autos
    {
        public int idAutos { get; set; }
        public int idRepaPose { get; set; }
        public int idLocalidad { get; set; }
        public int idMarca { get; set; }
        public int idRepaTitu { get; set; }
        public int idCodUso { get; set; }
        public string nume { get; set; }
        public string auto { get; set; }
        public string tipomovi { get; set; }
        public DateTime fealta { get; set; }
        public int mod { get; set; }
        public string nro_int { get; set; }
        public string let { get; set; }
        public int numero { get; set; }
        public string pat_nueva { get; set; }
        public string nro_motor { get; set; }
        public string nro_chasis { get; set; }
        public string titular { get; set; }
        public string fac_estima { get; set; }
        public decimal preuni { get; set; }
        public string observa { get; set; }
        public DateTime femovim { get; set; }
        public DateTime febaja { get; set; }
        public string destino { get; set; }
    }

    /// <summary>
    /// ErrorAuto follows the ListDetaVehiculo layout with codes and names instead of ids, and adds
    /// preact, a baja text next to febaja, an error text and an int id; it has nromov where the
    /// others have nume, and no auto or modelo field.
    /// </summary>
    public class ErrorAuto
    {
        public string nromov { get; set; }
        public string tipomovi { get; set; }
        public int org1 { get; set; }
        public int dep1 { get; set; }
        public int rep1 { get; set; }
        public string reparti1 { get; set; }
        public int dpto { get; set; }
        public int dis { get; set; }
        public int loc { get; set; }
        public string ubicacion { get; set; }
        public int mod { get; set; }
        public string codmarca { get; set; }
        public string marca { get; set; }                  // para para mostrar marca_modelo Grupo
        public string grumarca { get; set; }
        public int coduso { get; set; }
        public string deta_uso { get; set; }
        public string nro_int { get; set; }
        public string let { get; set; }
        public int numero { get; set; }
        public string pat_nueva { get; set; }
        public string nro_motor { get; set; }
        public string nro_chasis { get; set; }
        public int org2 { get; set; }
        public int dep2 { get; set; }
        public int rep2 { get; set; }
        public string reparti2 { get; set; }
        public string titular { get; set; }
        public string fac_estima { get; set; }
        public decimal preuni { get; set; }
        public decimal devalua { get; set; }
        public decimal preact { get; set; }
        public string observa { get; set; }
        public DateTime femovim { get; set; }
        public string baja { get; set; }           // Modificación (feb 2022)
        public DateTime febaja { get; set; }
        public string destino { get; set; }
        public string error { get; set; }                  // nuevo campo para clasificar los errores
        public int id { get; set; }
    }

    /// <summary>
    /// Sixteen int columns, grupo_A through grupo_O and then grupo_Z, each with its own setter;
    /// cantidad_tot and valor_tot are stored values, not computed from those columns, so the row
    /// does not check that they match.
    /// </summary>
    public class ListValGrupo
    {                               // valores para el reporte por totales
        public int organismo { get; set; }
        public string nombre { get; set; }
        public int grupo_A { get; set; }
        public int grupo_B { get; set; }
        public int grupo_C { get; set; }
        public int grupo_D { get; set; }
        public int grupo_E { get; set; }
        public int grupo_F { get; set; }
        public int grupo_G { get; set; }
        public int grupo_H { get; set; }
        public int grupo_I { get; set; }
        public int grupo_J { get; set; }
        public int grupo_K { get; set; }
        public int grupo_L { get; set; }
        public int grupo_M { get; set; }
        public int grupo_N { get; set; }
        public int grupo_O { get; set; }
        public int grupo_Z { get; set; }
        public int cantidad_tot { get; set; }
        public decimal valor_tot { get; set; }
    }

    /// <summary>
    /// Col_ET followed by Col_1 through Col_14 gives fifteen int columns, with the same stored
    /// cantidad_tot and valor_tot totals as ListValGrupo.
    /// </summary>
    public class ListValHistorico

    {                           // valores para el reporte por columnas
        public int organismo { get; set; }
        public string nombre { get; set; }
        public int Col_ET { get; set; }
        public int Col_1 { get; set; }
        public int Col_2 { get; set; }
        public int Col_3 { get; set; }
        public int Col_4 { get; set; }
        public int Col_5 { get; set; }
        public int Col_6 { get; set; }
        public int Col_7 { get; set; }
        public int Col_8 { get; set; }
        public int Col_9 { get; set; }
        public int Col_10 { get; set; }
        public int Col_11 { get; set; }
        public int Col_12 { get; set; }
        public int Col_13 { get; set; }
        public int Col_14 { get; set; }
        public int cantidad_tot { get; set; }
        public decimal valor_tot { get; set; }
    }
}
