/*
 * Holds a Regenraster string, a Vorregen count and a private begin/end pair that is exposed only
 * as formatted display strings, with DateTime.MinValue meaning unset.
 */
using System;

namespace Evdania.HE_Editor.Core;

/// <summary>
/// Helper class to hold the data from the Regenraster file
/// Regenraster filepath, begin date, end date, vorregen
/// </summary>
internal class RegenrasterAuswahl
{
    public RegenrasterAuswahl(string regenraster, DateTime begin, DateTime end, int vorregen)
    {
        Regenraster = regenraster;
        Vorregen = vorregen;
        UpdateTimeSpan(begin, end);
    }

    /// <summary>
    /// Uses DateTime.MinValue for both dates, so RegenBeginn and RegenEnde start as empty strings.
    /// </summary>
    public RegenrasterAuswahl() : this(string.Empty, DateTime.MinValue, DateTime.MinValue, 0)
    {
    }

    private DateTime begin;
    private DateTime end;

    public void UpdateTimeSpan(DateTime begin, DateTime end)
    {
        this.begin = begin;
        this.end = end;
    }

    public string Regenraster { get; set; }
    public string RegenBeginn { get => GetFormattedDate(begin); }
    public string RegenEnde { get => GetFormattedDate(end); }
    public int Vorregen { get; set; }

    private string GetFormattedDate(DateTime date)
    {
        if (date.Equals(DateTime.MinValue))
        {
            return string.Empty;
        }
        // Two spaces separate date and time: 5 March 2021 at 14:30 gives "05.03.2021  14:30".
        return date.ToString("dd.MM.yyyy  HH:mm");
    }
}
