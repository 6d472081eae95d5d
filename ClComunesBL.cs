using System;
using System.IO;
using System.Windows.Forms;

namespace WFInventario
{
    /// <summary>
    /// Funciones comunes de los formularios: elegir un archivo o una carpeta y validar la
    /// tecla de un campo numérico.
    /// </summary>
    public class ClComunesBL
    {
        /// <summary>
        /// Abre el diálogo de archivos con el filtro dado. Devuelve "ruta completa|nombre" o ""
        /// cuando el usuario cancela.
        /// </summary>
        public string VerArchivo(string filtro)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = filtro;
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return "";
                return dlg.FileName + "|" + Path.GetFileName(dlg.FileName);
            }
        }

        /// <summary>
        /// Abre el diálogo de carpetas con la descripción dada. Devuelve la carpeta o "".
        /// </summary>
        public string VerCarpeta(string descripcion)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = descripcion;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return "";
                return dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Devuelve true cuando la tecla no sirve para un número decimal: se aceptan dígitos,
        /// teclas de control y una sola coma o punto decimal.
        /// </summary>
        public bool ValidoNumero(char tecla, string texto)
        {
            if (char.IsDigit(tecla) || char.IsControl(tecla))
                return false;
            if (tecla == ',' || tecla == '.')
                return texto.IndexOf(',') >= 0 || texto.IndexOf('.') >= 0;
            return true;
        }
    }
}
