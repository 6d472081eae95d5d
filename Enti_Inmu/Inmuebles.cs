/*
 * Two property bags with no logic: Inmuebles carries one full record that mixes integer codes,
 * free text and DateTime fields, and Inmu_exel carries a short set of similar fields. Every
 * property is a settable auto-property, so a new instance starts with 0 in each int, null in each
 * string and DateTime.MinValue in each date. Any check or conversion between the two classes
 * happens outside them.
 */
using System;

namespace WFInventario.Enti_Inmu
{
    public class Inmuebles
    {
        public int idnroreg { get; set; }            // número único
        /// <summary>
        /// fech_movi and the other DateTime fields are not nullable, so an unknown date cannot be
        /// stored as null and has to be held as some chosen value such as DateTime.MinValue.
        /// </summary>
        public DateTime fech_movi  { get; set; }
        public int marca  { get; set; }
        public int mod_alta { get; set; }
        public int nat_juri { get; set; }
        public int resp_leg { get; set; }
        public string numero  { get; set; }
        public DateTime fech_num { get; set; }
        public string num_escrit  { get; set; }
        public DateTime fech_escrit  { get; set; }
        public int num_domi  { get; set; }
        public int tomo  { get; set; }
        public int folio  { get; set; }
        public string dpto_regi  { get; set; }
        public string dpt_reg  { get; set; }
        public string ciu_reg  { get; set; }
        public DateTime fech_inscr { get; set; }
        public DateTime fech_incor { get; set; }
        public int da { get; set; }
        public int caracter { get; set; }
        public int juris { get; set; }
        public int subjuris  { get; set; }
        public int entidad { get; set; }
        public int programa  { get; set; }
        public int subprog  { get; set; }
        public int proyecto  { get; set; }
        public int actividad  { get; set; }
        public int obra  { get; set; }
        public int finalidad  { get; set; }
        public int funcion  { get; set; }
        public int fue_fin { get; set; }
        public int subfue { get; set; }
        public int inciso  { get; set; }
        public int principal  { get; set; }
        public int parcial  { get; set; }
        public int subpar { get; set; }
        public int depto { get; set; }
        public int ubic_geo  { get; set; }
        public int nroparprov  { get; set; }
        public int plamenprov  { get; set; }
        public int nroparmuni  { get; set; }
        public int plamuni  { get; set; }
        public int ofi_rec  { get; set; }

        /// <summary>
        /// dpt is an int, while distrito/dist and ciudad/ciu are pairs of strings; each property is
        /// set on its own and none is derived from another.
        /// </summary>
        public int dpt  { get; set; }
        public string distrito  { get; set; }
        public string dist  { get; set; }
        public string seccion  { get; set; }
        public int planta { get; set; }
        public string ciudad  { get; set; }
        public string ciu { get; set; }
        public string ubic_parce  { get; set; }
        public string titular  { get; set; }
        public string poseedor  { get; set; }
        public string titular_2  { get; set; }
        public string domicilio  { get; set; }
        /// <summary>
        /// grupo and subgrupo are plain ints; the class does not check them against any Grupo or
        /// SubGrupo record.
        /// </summary>
        public int grupo  { get; set; }
        public int subgrupo { get; set; }
        public string clase_const  { get; set; }
        public string pisos  { get; set; }
        public string medidas  { get; set; }
        public string lim_lindero  { get; set; }
        public string sup_terreno  { get; set; }
        public string sup_edificio { get; set; }
        public string destino { get; set; }
        public string aval_oper  { get; set; }
        /// <summary>
        /// val_terreno, val_edificio and valor_mejora are ints, so any amount stored here has no
        /// fractional part, while sup_terreno and sup_edificio keep whatever text they are given.
        /// </summary>
        public int val_terreno { get; set; }
        public int val_edificio { get; set; }
        public DateTime fech_mejora  { get; set; }
        public string tipo_mejora  { get; set; }
        public int valor_mejora { get; set; }
        public string superficie  { get; set; }
        public string observaciones  { get; set; }
        public string motivo_baja  { get; set; }
        public string fl_baja { get; set; }
    }
    /// <summary>
    /// Inmu_exel uses other names and types for some Inmuebles fields: poseedor is an int here but
    /// a string in Inmuebles, and avalterreno and avaledificio are ints like val_terreno and
    /// val_edificio.
    /// </summary>
    public class Inmu_exel
    {
        public int poseedor { get; set; }
        public int departamento { get; set; }
        public string distrito { get; set; }
        public string ciudad { get; set; }
        public string ubiparce { get; set; }
        public int partprov { get; set; }
        public int planmens { get; set; }
        public int partmuni { get; set; }
        public string destino { get; set; }
        public int avalterreno { get; set; }
        public int avaledificio { get; set; }
    }
}
