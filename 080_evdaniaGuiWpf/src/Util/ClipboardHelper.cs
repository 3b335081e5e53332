/*
 * Reads tab-separated text from the clipboard and splits it into rows, rejoining rows that a line
 * break inside a quoted cell had split apart. The text is first split on '\n' with empty lines
 * dropped. KorrigiereZeilenumbruchInString then attaches lines that start with a quote and a tab
 * to the previous row. Finally, PrepareClipboardText joins a row whose last cell opens a quote
 * with following rows until that cell is closed, rejoining the pieces with '\n'.
 */
using System.Collections.Generic;
using System.Windows;

namespace evdania.Gui.Wpf.Util
{
    internal class ClipboardHelper
    {
        /// <summary>The column separator of clipboard tables.</summary>
        public const char TAB_CHAR = '\t';

        public static string[] PrepareClipboardText()
        {
            // Only '\n' splits rows, so Windows line ends leave a trailing '\r' on each row. Empty
            // entries, such as the one after a final line break, are dropped.
            string[] zeilen = Clipboard.GetText(TextDataFormat.Text).Split(new[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            zeilen = KorrigiereZeilenumbruchInString(zeilen);
            List<string> preparedZeilen = new List<string>();

            if (zeilen.Length < 1)
            {
                return preparedZeilen.ToArray();
            }

            // A single row is returned unchanged, without the quote check.
            if (zeilen.Length == 1)
            {
                preparedZeilen.Add(zeilen[0]);
                return preparedZeilen.ToArray();
            }

            for (int i = 0; i < zeilen.Length; i++)
            {
                var zSpalten = zeilen[i].Split(new[] { "\t" }, System.StringSplitOptions.None);

                // False means the last cell starts with a quote but does not end with one, so its
                // text continues on the next line.
                bool validatedAnfuehrungzeichenLetzterSpaltenwert = ValidateAnfuehrungzeichenLetzterSpaltenwert(zSpalten[zSpalten.Length - 1]);

                int prtIdx = 1;
                if (!validatedAnfuehrungzeichenLetzterSpaltenwert)
                {
                    if ((i + prtIdx) < zeilen.Length)
                    {
                        bool validatedAnfuehrungzeichenErsterSpaltenwert;
                        string pZeile = zeilen[i];
                        do
                        {
                            // This check is true exactly when the next line's first cell starts
                            // with a quote; such a line is treated as a new row and ends the
                            // joining.
                            validatedAnfuehrungzeichenErsterSpaltenwert = ValidateAnfuehrungzeichenErsterSpaltenwert(zeilen[i + prtIdx].Split(new[] { "\t" }, System.StringSplitOptions.None)[0]);

                            if (!validatedAnfuehrungzeichenLetzterSpaltenwert && !validatedAnfuehrungzeichenErsterSpaltenwert)
                            {
                                // For example, the rows A, tab, "x and y", tab, B join into one
                                // row whose last cell is B. That cell is closed, so the loop stops
                                // after absorbing one line.
                                pZeile += "\n" + zeilen[i + prtIdx];

                                var zSpaltenA = pZeile.Split(new[] { "\t" }, System.StringSplitOptions.None);

                                validatedAnfuehrungzeichenLetzterSpaltenwert = ValidateAnfuehrungzeichenLetzterSpaltenwert(zSpaltenA[zSpaltenA.Length - 1]);
                                prtIdx++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        while ((i + prtIdx) < zeilen.Length && (!validatedAnfuehrungzeichenLetzterSpaltenwert && !validatedAnfuehrungzeichenErsterSpaltenwert));
                        // This skips the lines absorbed into pZeile; the for loop's increment then
                        // moves to the first line not yet consumed.
                        i = i + prtIdx - 1;
                        preparedZeilen.Add(pZeile);
                    }
                    else
                    {
                        preparedZeilen.Add(zeilen[i]);
                    }
                }
                else
                {
                    preparedZeilen.Add(zeilen[i]);
                }
            }
            return preparedZeilen.ToArray();
        }

        private static bool ValidateAnfuehrungzeichenLetzterSpaltenwert(string valueLastCol)
        {
            // The trailing '\r' left by the '\n' split is removed so a closing quote just before
            // it is still seen.
            valueLastCol = valueLastCol.Replace("\r", "");
            return !(valueLastCol.StartsWith("\"") && !valueLastCol.EndsWith("\""));
        }

        private static bool ValidateAnfuehrungzeichenErsterSpaltenwert(string valueFirstCol)
        {
            // Both alternatives require the value not to start with a quote, so the result is true
            // exactly when it does start with one.
            return !((!valueFirstCol.StartsWith("\"") && valueFirstCol.EndsWith("\"")) || (!valueFirstCol.StartsWith("\"") && !valueFirstCol.EndsWith("\"")));
        }

        private static string[] KorrigiereZeilenumbruchInString(string[] sZeilen)
        {
            if (sZeilen.Length == 0)
            {
                return sZeilen;
            }

            List<string> preparedZeilen = new List<string>();
            preparedZeilen.Add(sZeilen[0]);

            for (int i = 1; i < sZeilen.Length; i++)
            {
                // A line beginning with a quote and a tab is treated as the rest of a quoted cell,
                // so it is appended to the previous row with the '\n' restored.
                if (sZeilen[i].StartsWith("\"\t"))
                {
                    preparedZeilen[preparedZeilen.Count - 1] = preparedZeilen[preparedZeilen.Count - 1] + "\n" + sZeilen[i];
                }
                else
                {
                    preparedZeilen.Add(sZeilen[i]);
                }
            }

            return preparedZeilen.ToArray();
        }
    }
}
