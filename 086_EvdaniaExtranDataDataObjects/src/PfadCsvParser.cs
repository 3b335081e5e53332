using System.Collections.Generic;
using System.Text;

namespace Evdania.Extran.Data.DataObjects.StringListParser
{
    /// <summary>
    /// Speichert die Kantennamen eines Pfads (Längsschnitt) als eine CSV-Zeichenkette: Namen durch Komma getrennt;
    /// ein Name mit Komma oder Anführungszeichen steht in Anführungszeichen, ein Anführungszeichen darin doppelt.
    /// </summary>
    public static class PfadCsvParser
    {
        public static string Encode(List<string> namen)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < namen.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                string name = namen[i] ?? string.Empty;
                if (name.IndexOf(',') >= 0 || name.IndexOf('"') >= 0)
                {
                    sb.Append('"').Append(name.Replace("\"", "\"\"")).Append('"');
                }
                else
                {
                    sb.Append(name);
                }
            }
            return sb.ToString();
        }

        public static IEnumerable<string> Decode(string pfad)
        {
            var namen = new List<string>();
            if (string.IsNullOrEmpty(pfad))
            {
                return namen;
            }
            var name = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < pfad.Length; i++)
            {
                char c = pfad[i];
                if (inQuotes)
                {
                    if (c == '"' && i + 1 < pfad.Length && pfad[i + 1] == '"')
                    {
                        name.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        inQuotes = false;
                    }
                    else
                    {
                        name.Append(c);
                    }
                }
                else if (c == '"')
                {
                    inQuotes = true;
                }
                else if (c == ',')
                {
                    namen.Add(name.ToString());
                    name.Clear();
                }
                else
                {
                    name.Append(c);
                }
            }
            namen.Add(name.ToString());
            return namen;
        }
    }
}
