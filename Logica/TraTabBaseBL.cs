using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using WFInventario.Enti_Mue;

namespace WFInventario.Logica
{
    /// <summary>
    /// Tareas sobre las tablas base (organismos, dependencias y reparticiones).
    /// </summary>
    public class TraTabBaseBL
    {
        /// <summary>
        /// Limpia las reparticiones dadas de BAJA (baja = 'B'): borra las que ya no tienen
        /// muebles (idREPARTICION) ni vehículos (idREPAPOSE / idREPATITU) imputados. Se corre
        /// después de una reimputación, cuando la repartición de origen pudo quedar vacía.
        /// Las que todavía tienen bienes se conservan, marcadas como baja.
        /// Devuelve la cantidad de reparticiones borradas.
        /// </summary>
        public int LimpiaBajasReparticion(SqlCeConnection conex)
        {
            ReparticionBL negReparticion = new ReparticionBL();

            // Sin reparticiones de baja no hay nada que limpiar.
            if (negReparticion.CountRepa_Baja(conex) == 0)
                return 0;

            // Se leen todas antes de borrar, para no borrar con el lector abierto.
            List<Reparticion> bajas = negReparticion.ObtenerGrid(conex, "baja = 'B'");

            int borradas = 0;
            foreach (Reparticion repa in bajas)
            {
                if (CuentaBienes(conex, repa.idReparticion) > 0)
                    continue;
                borradas += BorrarReparticion(conex, repa.idReparticion);
            }
            return borradas;
        }

        /// <summary>
        /// Cantidad de muebles y vehículos (poseedor o titular) imputados a la repartición.
        /// </summary>
        private int CuentaBienes(SqlCeConnection conex, int idReparticion)
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = conex;
            command.CommandText = "SELECT COUNT(*) FROM muebles WHERE idREPARTICION = @id";
            command.Parameters.Add("@id", SqlDbType.Decimal).Value = idReparticion;
            int cuantos = Convert.ToInt32(command.ExecuteScalar());

            command.CommandText = "SELECT COUNT(*) FROM autos WHERE idREPAPOSE = @id OR idREPATITU = @id";
            cuantos += Convert.ToInt32(command.ExecuteScalar());

            return cuantos;
        }

        /// <summary>
        /// Borra una repartición dada de baja. La condición baja = 'B' se repite para no borrar
        /// nunca una repartición activa.
        /// </summary>
        private int BorrarReparticion(SqlCeConnection conex, int idReparticion)
        {
            string sql = "DELETE FROM reparticion WHERE idREPARTICION = @id AND baja = @baja";
            SqlCeCommand command = new SqlCeCommand(sql, conex);
            command.Parameters.Add("@id", SqlDbType.Decimal).Value = idReparticion;
            command.Parameters.Add("@baja", SqlDbType.NVarChar).Value = "B";
            return command.ExecuteNonQuery();
        }
    }
}
