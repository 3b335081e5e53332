/*
 * Holds one viewer's settings: program name and version, the configuration XML, hidden classes,
 * archive input and output lists, and units keyed by name. Units are built from XML nodes and then
 * load their text from the database. The tooltip source is created by AddTooltips, and both
 * GetTooltip overloads return null until then. HatEinfaerben reads Config once and caches the
 * answer.
 */
using Evdania.Extran.Database;
using Evdania.HE_Viewer.Controls;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Evdania.Viewer.Core
{
  public class ViewModus : IViewModus
  {
    private TooltipMaster tooltipMaster = null;

    public string Programmname { get; set; }
    public string Programmversion { get; set; }

    public XmlDocument Config { get; set; }

    public List<string> InvisibleKlassen { get; private set; }

    // Eingabe für die Datenarchivierung vom Häkchen {Werte}
    public List<string> ArchivInput { get; private set; }
    public List<string> ArchivOutput { get; private set; }

    public XmlNodeList XmlGanglinien { get; set; }  // Holt die einzelnen Zeitreihenknoten

    public Dictionary<string, UnitReference> UnitList { get; private set; }

    /// <summary>
    /// Returns false instead of throwing when the list is null; List.Contains compares strings
    /// exactly, so case matters.
    /// </summary>
    public bool IsInVisible(string klasse)
    {
      if (InvisibleKlassen == null)
        return false;
      return InvisibleKlassen.Contains(klasse);
    }
    public ViewModus()
    {
      ArchivInput = new List<string>();
      ArchivOutput = new List<string>();
      InvisibleKlassen = new List<string>();
      UnitList = new Dictionary<string, UnitReference>();
    }

    #region "Einheiten"

    /// <summary>
    /// Returns null for an unknown name; a null name makes TryGetValue throw.
    /// </summary>
    public UnitReference GetUnitReference(string name)
    {
      UnitReference unit;
      if (UnitList.TryGetValue(name, out unit))
        return unit;
      return null;
    }

    /// <summary>
    /// A duplicate unit name makes Add throw before GetTextFromSQL runs, and the first entry stays.
    /// </summary>
    public void AddUnitReference(XmlNode node, DirectDatabase db)
    {
      var unit = new UnitReference(node);
      UnitList.Add(unit.Name, unit);
      unit.GetTextFromSQL(db);
    }
    #endregion
    #region Tooltips   
    /// <summary>
    /// Each call replaces the previous tooltip source, which gets this instance passed in.
    /// </summary>
    public void AddTooltips(XmlDocument xmlDoc, DirectDatabase db)
    {
      tooltipMaster = new TooltipMaster(xmlDoc, db, this);
    }

    public Tooltip GetTooltip(TooltipElementArt art, int elementtypNr)
    {
      return tooltipMaster?.GetTooltip(art, elementtypNr);
    }

    public string GetTooltip(int id)
    {
      return tooltipMaster?.GetTooltip(id);
    }
    #endregion

    /// <summary>
    /// Null means not yet computed.
    /// </summary>
    private bool? hatEinfaerben;
    public bool HatEinfaerben
    {
      get
      {
        // Evaluated on first read only, so Config must be set by then; later changes to Config are
        // not picked up.
        if (!hatEinfaerben.HasValue)
        {
          if (Config.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Einfaerben").Count > 0
                || Config.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Einfaerben").Count > 0)
            hatEinfaerben = true;
          else
            hatEinfaerben = false;
        }

        return hatEinfaerben.Value;
      }
    }
  }
}
