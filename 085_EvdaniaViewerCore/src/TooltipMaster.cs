/*
 * Loads tooltip definitions for eight kinds of network-view elements from an XML view definition
 * and builds display text for a hovered element. The constructor reads each
 * /Viewdefinition/Netzansicht/<kind>/Tooltip node and stores the resulting Tooltip in the
 * dictionary for that kind, keyed by its ElementtypNr. GetTooltip(int) resolves an element id
 * through ViewerManager to a kind and a type number, looks up the Tooltip and appends its text to
 * a header with the name in bold. GetDataDictionary caches the rows of each database view, indexed
 * by their NAME column. Each Tooltip is given this instance when it is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core;

public class TooltipMaster
{
    /// <summary>
    /// Database queried by GetDataDictionary; it is set once in the constructor.
    /// </summary>
    internal DirectDatabase DB;

    /// <summary>
    /// There is one dictionary per element kind, each mapping ElementtypNr to its Tooltip;
    /// GetTooltip(TooltipElementArt, int) picks the dictionary by kind.
    /// </summary>
    private Dictionary<int, Tooltip> netzansichtKnoten = new Dictionary<int, Tooltip>();

    private Dictionary<int, Tooltip> netzansichtKante = new Dictionary<int, Tooltip>();

    private Dictionary<int, Tooltip> netzansichtEinzeleinleiter = new Dictionary<int, Tooltip>();

    private Dictionary<int, Tooltip> netzansichtAussengebiet = new Dictionary<int, Tooltip>();

    private Dictionary<int, Tooltip> netzansichtRegenschreiber = new Dictionary<int, Tooltip>();

    private Dictionary<int, Tooltip> netzansichtEinzelflaeche = new Dictionary<int, Tooltip>();

    private Dictionary<int, Tooltip> netzansichtEinzugsflaeche = new Dictionary<int, Tooltip>();

    private Dictionary<int, Tooltip> netzansichtRegenwasserbehandlung = new Dictionary<int, Tooltip>();

    /// <summary>
    /// Cache keyed by view name; the inner dictionary maps a row's NAME value to the first row with
    /// that name.
    /// </summary>
    private Dictionary<string, Dictionary<string, DataRow>> dictData = new Dictionary<string, Dictionary<string, DataRow>>();

    /// <summary>
    /// Holds the DataTable each cached view was read into, under the same key as dictData.
    /// </summary>
    private Dictionary<string, DataTable> dictTables = new Dictionary<string, DataTable>();

    public TooltipMaster(XmlDocument xmlDoc, DirectDatabase db, ViewModus modus)
    {
        // DB is assigned before any Tooltip is built and handed this instance.
        DB = db;
        // Every kind goes through the same TryAddTooltip path; a kind with no matching nodes
        // leaves its dictionary empty.
        foreach (XmlNode item in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Tooltip"))
        {
            TryAddTooltip(item, xmlDoc, modus, netzansichtKnoten);
        }
        foreach (XmlNode item2 in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Tooltip"))
        {
            TryAddTooltip(item2, xmlDoc, modus, netzansichtKante);
        }
        foreach (XmlNode item3 in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Einzeleinleiter/Tooltip"))
        {
            TryAddTooltip(item3, xmlDoc, modus, netzansichtEinzeleinleiter);
        }
        foreach (XmlNode item4 in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Aussengebiet/Tooltip"))
        {
            TryAddTooltip(item4, xmlDoc, modus, netzansichtAussengebiet);
        }
        foreach (XmlNode item5 in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Regenschreiber/Tooltip"))
        {
            TryAddTooltip(item5, xmlDoc, modus, netzansichtRegenschreiber);
        }
        foreach (XmlNode item6 in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Einzelflaeche/Tooltip"))
        {
            TryAddTooltip(item6, xmlDoc, modus, netzansichtEinzelflaeche);
        }
        foreach (XmlNode item7 in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Einzugsflaeche/Tooltip"))
        {
            TryAddTooltip(item7, xmlDoc, modus, netzansichtEinzugsflaeche);
        }
        foreach (XmlNode item8 in xmlDoc.SelectNodes("/Viewdefinition/Netzansicht/Regenwasserbehandlung/Tooltip"))
        {
            TryAddTooltip(item8, xmlDoc, modus, netzansichtRegenwasserbehandlung);
        }
    }

    /// <summary>
    /// Builds one Tooltip and registers it. Any exception is swallowed, whether it comes from the
    /// Tooltip constructor or from Dictionary.Add on an ElementtypNr already present, and that node
    /// is dropped. For a duplicated type number, the first node read is the one kept.
    /// </summary>
    private void TryAddTooltip(XmlNode xml, XmlDocument xmlDoc, ViewModus modus, Dictionary<int, Tooltip> tooltipDictionary)
    {
        try
        {
            Tooltip tooltip = new Tooltip(xml, xmlDoc, modus, this);
            tooltipDictionary.Add(tooltip.ElementtypNr, tooltip);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Returns null when the kind has no tooltip for that type number, or when art is not one of
    /// the eight handled kinds.
    /// </summary>
    public Tooltip GetTooltip(TooltipElementArt art, int elementtypNr)
    {
        Tooltip x = null;

        switch (art)
        {
            case TooltipElementArt.Knoten:
            {
                if (netzansichtKnoten.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
            case TooltipElementArt.Kante:
            {
                if (netzansichtKante.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
            case TooltipElementArt.Einzeleinleiter:
            {
                if (netzansichtEinzeleinleiter.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
            case TooltipElementArt.Aussengebiet:
            {
                if (netzansichtAussengebiet.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
            case TooltipElementArt.Regenschreiber:
            {
                if (netzansichtRegenschreiber.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
            case TooltipElementArt.Einzelflaeche:
            {
                if (netzansichtEinzelflaeche.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
            case TooltipElementArt.Einzugsflaeche:
            {
                if (netzansichtEinzugsflaeche.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
            case TooltipElementArt.Regenwasserbehandlung:
            {
                if (netzansichtRegenwasserbehandlung.TryGetValue(elementtypNr, out x))
                {
                    return x;
                }

                break;
            }
        }

        return null;
    }

    /// <summary>
    /// Builds the tooltip text for an element id: Objektart, ": " and the name in &lt;b&gt; tags,
    /// then "&lt;br&gt;" and the tooltip's own text when that is non-empty. For example, Objektart
    /// "A" and name "N1" with no tooltip give "A: &lt;b&gt;N1&lt;/b&gt;".
    /// </summary>
    public string GetTooltip(int id)
    {
        ViewerManager.Manager.ViewManager.GetArtById(id, out int type, out int typeNumber);

        // The integer type from GetArtById is cast directly, so its values must line up with the
        // TooltipElementArt members; a value with no matching member falls through to a null
        // tooltip.
        var art = (TooltipElementArt)type;
        var tooltip = GetTooltip(art, typeNumber);
        var element = ViewerManager.Manager.ViewManager.GetElementById(id);

        var text = element.Objektart + ": <b>" + element.Name + "</b>";

        if (tooltip != null)
        {
            // The element name is passed to Tooltip.String; an empty or null result adds nothing,
            // so the header stands alone.
            var ele = tooltip.String(element.Name, true);
            if (!string.IsNullOrEmpty(ele))
            {
                text += "<br>" + ele;
            }
        }

        return text;
    }

    /// <summary>
    /// Returns the rows of view ansicht keyed by NAME. The view is read only on the first request
    /// for that name; later calls are served from dictData.
    /// </summary>
    internal Dictionary<string, DataRow> GetDataDictionary(string ansicht)
    {
        if (!dictData.TryGetValue(ansicht, out Dictionary<string, DataRow> dat))
        {
            DataTable tab;
            string sql = $"SELECT * FROM {ansicht}";
            tab = DB.GetTableBySQL(sql);
            Dictionary<string, DataRow> dataRows = new Dictionary<string, DataRow>();
            // Rows with a null or empty NAME are skipped, and for repeated names only the first
            // row is kept.
            foreach (DataRow row in tab.Rows)
            {
                string id = row["NAME"]?.ToString();
                if (!string.IsNullOrEmpty(id) && !dataRows.ContainsKey(id))
                {
                    dataRows.Add(id, row);
                }
            }

            // Both caches are filled only after the table has been read, so a read that throws
            // leaves nothing cached and the next call queries again.
            dictTables.Add(ansicht, tab);
            dictData.Add(ansicht, dataRows);
            dat = dataRows;
        }

        return dat;
    }
}
