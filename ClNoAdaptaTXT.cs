using System;

namespace WFInventario
{
    /// <summary>
    /// Counterpart of ClAdaptaTXT without the flag; text leaves exactly as it came in.
    /// </summary>
    public class ClNoAdaptaTXT
    {
        /// <summary>
        /// Returns the same reference, so null stays null and nothing is replaced or trimmed.
        /// </summary>
        public string adaptaText(string texto)
        {               // metodo para el texto salida a TXT
            return texto;
        }

        /// <summary>
        /// Letters, digits, separators, punctuation, whitespace and symbols go through the table
        /// below and are otherwise kept. Other control characters become a space. Other characters
        /// from U+0080 to U+00FF are kept, and anything else, such as a surrogate half, becomes a
        /// space.
        /// </summary>
        private char ValidarCaracter(char c)
        {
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
                    case '½': c = 'ó'; break;      //de BD
                    case '•': c = 'ó'; break;      //de BD
                    case '£': c = 'ú'; break;
                    case 'ú': c = 'ú'; break;      //no esta, estamos deduciendo en ACCESS
                    case '¾': c = 'Ñ'; break;
                    case '¦': c = 'Ñ'; break;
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
