using System;
using System.Linq;
using System.Text;

namespace Evdania.ImportExport.MessdatenImport
{
    public class MessdatenImportHelper
    {
        public static string[] SplitCsvZeileInSpalten(string csvZeile, MessdatenFormatbeschreibung formatbeschreibung)
        {
            char cSeperator = formatbeschreibung.ColSeperator;
            char cDecimalSeperator = formatbeschreibung.DecSeperator;

            // Removes the carriage return left by a CRLF line.
            if (csvZeile.EndsWith("\r"))
            {
                csvZeile = csvZeile.TrimEnd('\r');
            }

            // no quotes, so it can be processed easily
            if (!csvZeile.Contains("\""))
            {
                return csvZeile.Split(cSeperator);
            }

            string[] splittedSpaltenOhneBeachtungSplittedFelder = csvZeile.Split(cSeperator);

            //  no splitted data exist, so no further processing is necessary
            if (splittedSpaltenOhneBeachtungSplittedFelder.Length <= 1)
            {
                return splittedSpaltenOhneBeachtungSplittedFelder;
            }
            else
            {
                // only if quotes are part of the current line, continue here
                var splittedSpaltenOhneBeachtungSplittenBereich = new System.Collections.Generic.List<string>();
                // The comment speaks of thousands separators; true means no quoted field is open.
                var holeBereich = true; // true=Zugehöriges Huntertausenderzeichen ist immer geschlossen, false = Zugehöriges Huntertausenderzeichen ist bereits geöffnet
                var helperStringBuilder = new StringBuilder();

                for (int i = 0; i < splittedSpaltenOhneBeachtungSplittedFelder.Length; i++)
                {
                    string zeilenTeil = splittedSpaltenOhneBeachtungSplittedFelder[i];

                    // A part with an even quote count is a complete field. While a field is open
                    // it is appended to that field.
                    if (CheckAnzahlQuotesIstGeradeZahl(zeilenTeil))
                    {
                        if (holeBereich)
                        {
                            zeilenTeil = RemoveQuotesAnErsterUndLetzterPosition(zeilenTeil);

                            splittedSpaltenOhneBeachtungSplittenBereich.Add(zeilenTeil);
                        }
                        else
                        {
                            helperStringBuilder.Append(zeilenTeil);
                            if (cSeperator == cDecimalSeperator)
                            {
                                helperStringBuilder.Append(cSeperator);
                            }
                        }

                        continue;
                    }
                    else
                    {
                        if (holeBereich)
                        {
                            helperStringBuilder.Clear();
                        }
                        
                        zeilenTeil = RemoveQuotesAnErsterUndLetzterPosition(zeilenTeil);  
                        
                        // When column and decimal separators are the same, the split removed a
                        // separator inside the quoted number, and it is put back here. Example:
                        // "1;5" split on ';' rejoins as 1;5.
                        if (holeBereich && (cSeperator == cDecimalSeperator))
                        {
                            zeilenTeil += cSeperator;
                        }

                        helperStringBuilder.Append(zeilenTeil); 
                        // An odd part opens or closes a quoted field, and the joined text is added
                        // once it closes. An unclosed field at the end of the line is dropped.
                        holeBereich = !holeBereich; 

                        if (holeBereich)
                        {
                            splittedSpaltenOhneBeachtungSplittenBereich.Add(helperStringBuilder.ToString());
                        }
                    }
                }

                return splittedSpaltenOhneBeachtungSplittenBereich.ToArray();
            }
        }

        private static string RemoveQuotesAnErsterUndLetzterPosition(string zeilenTeil)
        {
            if (zeilenTeil.StartsWith("\""))
            {
                // TrimStart removes every leading quote, not just one.
                zeilenTeil = zeilenTeil.TrimStart('"');
            }

            if (zeilenTeil.EndsWith("\""))
            {
                zeilenTeil = zeilenTeil.TrimEnd('"');
            }

            return zeilenTeil;
        }

        /// <summary>
        /// GetAnzSpaltenInCsvZeileMitQuotes determines the number of columns in csv row, 
        /// taking into account the quotes for a thousand marks.
        /// </summary>
        /// <param name="csvZeile">csv row</param>
        /// <param name="colSeparator">column separator</param>
        /// <param name="decimalSeparator">decimal separator (only needed optionally for plausibility checks)</param>
        public static int GetAnzSpaltenInCsvZeileMitQuotes(string csvZeile, char colSeparator, char decimalSeparator = '\0') // define default value of decimalseparator, so any char can used as decimal separator
        {
            if (!csvZeile.Contains("\""))
            {
                return csvZeile.Split(colSeparator).Length;
            }
            else
            {
                // A temporary description carries the separators. Its constructor also reads the
                // culture defaults, which are then replaced.
                MessdatenFormatbeschreibung lFormatbeschreibung = new MessdatenFormatbeschreibung
                {
                    ColSeperator = colSeparator,
                    DecSeperator = decimalSeparator
                };

                return SplitCsvZeileInSpalten(csvZeile, lFormatbeschreibung).Length;
            }
        }

        public static bool CheckAnzahlQuotesIstGeradeZahl(string csvZeile)
        {
            var anzahlSplitUnd1HunderttausenderZeichenInZeile = csvZeile.ToCharArray().Count(q => q == '"');
            // Zero quotes counts as even.
            if ((anzahlSplitUnd1HunderttausenderZeichenInZeile > 0) && (anzahlSplitUnd1HunderttausenderZeichenInZeile % 2 != 0))
            {
                return false;
            }

            return true;
        }
    }
}
