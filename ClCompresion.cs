/*
 * Declares two static methods that are called without an instance; as written, both return at once
 * and do nothing.
 */
using System.IO.Compression;
using System.Collections.Generic;

namespace WFInventario
{
    public class ClCompresion
    {
        public static void GenerarComprimido(string p, List<string> myList)
        {
            
        }

        public static void Descomprimir(string p1, string p2)
        {
            
        }
    }
}
