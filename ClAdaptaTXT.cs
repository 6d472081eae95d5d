using System;
using System.Text;

namespace WFInventario
{
    public class ClAdaptaTXT
    {                         // metodo para el texto salida a TXT
        /// <summary>
        /// Rewrites text for TXT output. Order matters because each replacement sees the result of
        /// the earlier ones. Null throws unless flag is exactly "E"; empty text comes back empty.
        /// </summary>
        public string adaptaText(string texto, string flag)
        {
            // Ordinal, case-sensitive match, so "e" or a null flag still gets the full rewrite.
            if (flag == "E") return texto;           // para encoding "ASCII" no modificar
            string TextChange = texto;
            TextChange = TextChange.Replace("PéA'", "PÚA");             // cambiar en los casos de detalle muebles
            TextChange = TextChange.Replace("RéA'", "RÚA");             // cambiar en los casos de detalle muebles
            // Runs before the accent pairs below, so the backtick it adds is also seen by the "`A"
            // style rules.
            TextChange = TextChange.Replace("D'", "D`");
            TextChange = TextChange.Replace("L'", "L`");

            // Must run before the line-break replacement below, or "ì\n" would no longer be found.
            TextChange = TextChange.Replace("ìè", " ");             //  THIS  (os)
            TextChange = TextChange.Replace("ì\n", " ");             //  THIS  (os)

            TextChange = TextChange.Replace("`A", "Á");              // Acentos   !!!!!!  en Encoding "WINDOWS-1252"
            TextChange = TextChange.Replace("`E", "É");
            TextChange = TextChange.Replace("`I", "Í");
            TextChange = TextChange.Replace("`O", "Ó");
            TextChange = TextChange.Replace("`U", "Ú");

            TextChange = TextChange.Replace("'A", "Á");              // Acentos   !!!!!!  en Encoding "WINDOWS-1252"
            TextChange = TextChange.Replace("'E", "É");
            TextChange = TextChange.Replace("'I", "Í");
            TextChange = TextChange.Replace("'O", "Ó");
            TextChange = TextChange.Replace("'U", "Ú");

            TextChange = TextChange.Replace("`a", "á");
            TextChange = TextChange.Replace("`e", "é");
            TextChange = TextChange.Replace("`i", "í");
            TextChange = TextChange.Replace("`o", "ó");
            TextChange = TextChange.Replace("`u", "ú");

            TextChange = TextChange.Replace("'a", "á");
            TextChange = TextChange.Replace("'e", "é");
            TextChange = TextChange.Replace("'i", "í");
            TextChange = TextChange.Replace("'o", "ó");
            TextChange = TextChange.Replace("'u", "ú");

            string TextChange2 = System.Convert.ToChar(38).ToString();             // Caracter & => "&"
            // Every & gains a trailing space: "A&B" becomes "A& B", and an existing "& " becomes
            // "&  ".
            TextChange = TextChange.Replace(TextChange2, "& ");                     // "&" es un corrector de palabra

            TextChange = TextChange.Replace("½", "ó");
            // Each break character becomes its own space, so "\r\n" leaves two spaces.
            TextChange = TextChange.Replace("\n", " ");
            TextChange = TextChange.Replace("\v", " ");
            TextChange = TextChange.Replace("\r", " ");
            // Runs after line breaks become spaces, so a "?" opening a new line is dropped too. It
            // is a single pass, so " ??" becomes " ?".
            TextChange = TextChange.Replace(" ?", " ");                          // el blanco seguido de un "?",pasa a un blanco.

            // hasta aqui, funcionan normales
            TextChange = TextChange.TrimEnd(' ');

            string Texto = "";
            int m_IndexL = TextChange.Length;              // Tamaño del texto
            // Convert.ToInt16 throws OverflowException once the text is longer than 32,768
            // characters. Empty text gives -1 and the loop does not run.
            int m_IndexT = Convert.ToInt16(m_IndexL - 1);  // indice para el texto
            char[] charText;                               // array para los caracteres

            charText = TextChange.ToCharArray();           // asignar el array para el texto saliente
            // One output character per input character, so the length is kept. Apostrophes still
            // left become backticks, e.g. "O'BRIEN" becomes "O`BRIEN".
            for (int i = 0; i <= m_IndexT; i++)
                Texto = Texto + ValidarCaracter(charText[i]) + "";         // Validar Caracteres


            if (TextChange != Texto)
                return Texto;
            else
                return TextChange;
        }

        /// <summary>
        /// Same table as ClNoAdaptaTXT.ValidarCaracter plus '«' and '¥'. Whitespace is tested
        /// before control, so tabs pass through unchanged.
        /// </summary>
        private char ValidarCaracter(char c)
        {
            // True for letters, digits, separators, punctuation, whitespace and symbols.
            if (!(!char.IsLetterOrDigit(c) && !char.IsSeparator(c) && !char.IsPunctuation(c) && !char.IsWhiteSpace(c)) || (char.IsSymbol(c)))
            {
                switch (c)
                {
                    case '╡': c = 'Á'; break;      //legido de VFP
                    case 'æ': c = 'Á'; break;      //de BD
                    case 'μ': c = 'Á'; break;      //legido de VFP
                    case 'µ': c = 'Á'; break;      //de BD
                    case 'Á': c = 'Á'; break;
                    case '\u00A0': c = 'á'; break;
                    case 'ÿ': c = 'á'; break;
                    case '╙': c = 'Ë'; break;
                    case '\u0090': c = 'É'; break;
                    case '‚': c = 'é'; break;      // legido de VFP
                    case 'Š': c = 'é'; break;      // de BD
                    case '╓': c = 'Í'; break;
                    case 'Ö': c = 'Í'; break;      // no anda bien (leido VFP)
                    case '¡': c = 'í'; break;      //legido de VFP
                    case '\u00AD': c = 'í'; break;
                    case 'œ': c = 'í'; break;
                    case '\u0085': c = 'Ó'; break;
                    case 'α': c = 'Ó'; break;      //legido de VFP
                    case 'à': c = 'Ó'; break;      //de BD
                    case '¢': c = 'ó'; break;      //legido de VFP
                    case '«': c = 'ó'; break;      //legido de VFP
                    case '½': c = 'ó'; break;      //de BD
                    case '•': c = 'ó'; break;      //de BD
                    case '£': c = 'ú'; break;
                    case 'ú': c = 'ú'; break;      //no esta, estamos deduciendo en ACCESS
                    case '¾': c = 'Ñ'; break;
                    case '¦': c = 'Ñ'; break;
                    case '¥': c = 'Ñ'; break;
                    case '¤': c = 'ñ'; break;
                    case 'Ï': c = 'ñ'; break;
                    case 'Ý': c = 'º'; break;      // legido de VFP
                    case 'õ': c = 'º'; break;      // legido de VFP
                    case 'ø': c = 'º'; break;      // legido de VFP
                    case '¨': c = 'º'; break;      // legido de VFP
                    case '§': c = 'º'; break;      // legido de VFP
                    case 'Î': c = 'ç'; break;
                    case '\u008D': c = ' '; break;
                    case '\'': c = '`'; break;
                }
                return c;
            }
            else
                if (char.IsControl(c))
            {
                // Control characters that are not whitespace, such as U+0001, become a space.
                c = ' ';
                return c;
            }
            else
                if ((c > 127) && (c < 256))
                return c;
            else
                return ' ';

        }

    }

}
