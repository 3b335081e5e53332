/*
 * Builds an HTML table describing columns, adding rows only for the columns that are actually
 * requested. AddInfo stores the cell markup for each column name and starts the table with its
 * header row the first time it is called. SetColumn then appends the stored row for a column,
 * alternating the background colour from row to row. Reading HTML closes the table once and
 * returns the markup. If SetColumn is called after the table was closed, a new table is started
 * and the earlier markup is discarded.
 */
using Evdania.Viewer.Core.Properties;
using System.Text;

namespace Evdania.Viewer.Core;

/// <summary>
/// Builds a HTML table with column information.
/// </summary>
internal class InfoTableBuilder
{
    /// <summary>
    /// Maps each column name to its three cell fragments plus the closing row tag; the opening tr
    /// tag is written by SetColumn. Adding the same name again replaces the earlier entry.
    /// </summary>
    private readonly Dictionary<string, List<string>> columns = new();
    private bool closed;
    /// <summary>
    /// Flipped after every row written; Init does not reset it, so a restarted table may begin with
    /// the grey row.
    /// </summary>
    private bool colorFlag;
    private StringBuilder html;

    private void Init()
    {
        closed = false;
        html = new StringBuilder();
        html.AppendLine("<table>");
        html.AppendLine(
            "<tr style=\"padding - left: 25px; padding - right: 25px; height: 18px; color: #FFFFFF; background-color: #444444;\" >");
        html.AppendLine("<td style=\"padding - left: 3px; \">" + Resources.Feld + "</td>");
        html.AppendLine("<td style=\"padding - left: 3px; \">" + Resources.Einheit + "</td>");
        html.AppendLine("<td style=\"padding - left: 3px; \">" + Resources.Beschreibung + "</td>");
        html.AppendLine("</tr>");
    }

    public void AddInfo(string column, string unit, string beschreibung)
    {
        if (html == null) Init();
        // set column
        columns[column] = new List<string>
            { "<td style = \"padding-left: 3px;\">" + column + "</td>", "<td style = \"padding-left: 3px;\">" + unit + "</td>", "<td style = \"padding-left: 3px;\">" + beschreibung + "</td>", "</tr>" };
    }

    public void SetColumn(string column)
    {
        if (html == null) return;
        // Only the text before the first newline is matched, so "Q\nm3/s" looks up "Q".
        if (column.Contains("\n")) column = column.Substring(0, column.IndexOf("\n", StringComparison.Ordinal));
        if (!columns.ContainsKey(column)) return;
        // The table is closed after HTML has been read; this starts a new one from scratch.
        if (closed) Init();
        html.AppendLine(
            "<tr style=\"padding-left: auto;  padding-right: auto; height: auto; color: #000000; background-color: " +
            (colorFlag ? "#D3D3D3" : "#FFFFFF") + "; \">");
        colorFlag = !colorFlag;
        foreach (var c in columns[column])
            html.AppendLine(c);
    }

    public void Close()
    {
        if (closed) return;
        html.AppendLine("</table>");
        closed = true;
    }

    public bool HasInfo => columns.Count > 0;

    public string HTML
    {
        get
        {
            if (html == null) return string.Empty;
            if (!closed) Close();
            return html.ToString();
        }
    }
}
