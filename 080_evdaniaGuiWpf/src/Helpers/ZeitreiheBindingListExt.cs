/*
 * Importing replaces the list's content between BeginImport and EndImport, and gathers a message
 * for each rejected or suspicious line rather than stopping. Exporting writes an optional caption
 * line, then one line per entry, leaving the value column empty where there is no value.
 */
namespace evdania.Gui.Wpf.Helpers;

using System;
using System.IO;
using System.Text;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Properties;


/// <summary>
/// Extension methods that move a MessdatenBindingList to and from the clipboard as tab-separated
/// text, one time step per line.
/// </summary>
internal static class ZeitreiheBindingListExt
{
    /// <summary>
    /// Returns the collected messages as text, which is empty when every line was accepted;
    /// negativZulaessig decides whether negative values draw a warning.
    /// </summary>
    public static String InsertFromClipboard(this MessdatenBindingList list, Boolean negativZulaessig)
    {
        StringBuilder sbInfo = new StringBuilder();
        using (var reader = new StringReader(System.Windows.Clipboard.GetText()))
        {
            String? line = reader.ReadLine();
            var dateTime = DateTime.MinValue;
            // The old content is cleared before parsing, so an empty clipboard leaves the list
            // empty.
            list.Clear();
            list.BeginImport();
            while (line != null)
            {
                String[] fields = line.Split('\t');
                // Only the first two columns are read, and any further columns are ignored.
                if (fields.Length >= 2)
                {
                    if (DateTime.TryParse(fields[0], out dateTime))
                    {
                        // The list decides whether this time may be added, and its own message
                        // explains a refusal.
                        if (list.Test(dateTime))
                        {
                            // MaxValue marks an empty value field, which is then stored as null; a
                            // line with a time and an empty second column adds the time with no
                            // value.
                            Double d = Double.MaxValue;
                            if (String.IsNullOrEmpty(fields[1]) || Double.TryParse(fields[1], out d))
                            {
                                // A negative value is still added, and the message only warns
                                // about it.
                                if (d < 0 && !negativZulaessig)
                                {
                                    sbInfo.AppendLine(String.Format(ResourceRegen.InsertNegativ, dateTime, d));
                                }

                                if (d < Double.MaxValue)
                                {
                                    list.AddNew(dateTime, d);
                                }
                                else
                                {
                                    list.AddNew(dateTime, null);
                                }
                            }
                            else
                            {
                                sbInfo.AppendLine(String.Format(ResourceRegen.InsertZahlenformat, fields[1]));
                            }
                        }
                        else
                        {
                            sbInfo.AppendLine(list.TestFaildMessage(dateTime));
                        }
                    }
                    else
                    {
                        // A time that cannot be parsed reuses the number-format message, filled
                        // with the time text.
                        sbInfo.AppendLine(String.Format(ResourceRegen.InsertZahlenformat, fields[0]));
                    }
                }
                else
                {
                    sbInfo.AppendLine(String.Format(ResourceRegen.Insert2Spalten, line));
                }

                line = reader.ReadLine();
            }

            list.EndImport();
        }

        return sbInfo.ToString();
    }

    public static void SaveToClipboard(this MessdatenBindingList list, string caption1, string caption2)
    {
        StringBuilder sb = new StringBuilder();
        if (!String.IsNullOrEmpty(caption1) || !String.IsNullOrEmpty(caption2))
        {
            sb.AppendLine(caption1 + "\t" + caption2);
        }

        foreach (var pair in list)
        {
            if (pair.Value.HasValue)
            {
                // Time and value use the current culture's default formats, the same culture that
                // DateTime.TryParse and Double.TryParse use on import.
                sb.AppendLine(String.Format("{0}\t{1}", pair.Key, pair.Value.Value));
            }
            else
            {
                sb.AppendLine(String.Format("{0}\t", pair.Key));
            }
        }

        System.Windows.Clipboard.SetText(sb.ToString());
    }
}
