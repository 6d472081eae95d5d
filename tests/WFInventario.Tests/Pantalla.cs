using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace WFInventario.Tests
{
    /// <summary>
    /// Maneja una pantalla como el usuario: sus controles y sus eventos privados, y contesta
    /// los MessageBox que muestra (se anotan sus títulos y textos en Avisos).
    /// </summary>
    public class Pantalla
    {
        public readonly Form Form;
        public readonly List<string> Avisos = new List<string>();
        public DialogResult Respuesta = DialogResult.Yes;
        private readonly Timer contestador = new Timer();

        public Pantalla(Form form)
        {
            Form = form;
            contestador.Interval = 50;
            contestador.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Avisos.Add(f.Text + ": " + (texto == null ? "" : texto.GetValue(f)));
                        f.DialogResult = Respuesta;
                        return;
                    }
            };
            contestador.Start();
            form.Show();
            contestador.Stop();
        }

        public T Control<T>(string nombre) where T : class
        {
            return (T)Form.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form);
        }

        public void Texto(string nombre, string valor)
        {
            Control<Control>(nombre).Text = valor;
        }

        /// <summary>Corre un evento privado de la pantalla (un clic, el Load).</summary>
        public void Evento(string metodo, EventArgs e = null)
        {
            contestador.Start();
            try
            {
                Form.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                    .Invoke(Form, new object[] { Form, e ?? EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            finally
            {
                contestador.Stop();
            }
        }

        /// <summary>Clic en la celda de la columna nombrada de la grilla.</summary>
        public void Celda(string grilla, string columna, int fila, string evento)
        {
            DataGridView dg = Control<DataGridView>(grilla);
            Evento(evento, new DataGridViewCellEventArgs(dg.Columns[columna].Index, fila));
        }
    }
}
