/*
 * Zooms the network view to an element by name. Outside the Kosim and Gips modes, the name and the
 * mapped object type go straight to the view manager. In those two modes, the owner first runs a
 * search and then returns its found objects. The first object whose element type is in the node or
 * edge type list for the requested kind gets the zoom. In Gips mode the type lists are the fixed
 * class-name lists here, and each found entry's elementtyp is set from className before filtering.
 */
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Viewer;
using Evdania.Viewer.ManagerInterface;
using System.Collections.Generic;
using System.Linq;


namespace Evdania.Viewer.Core
{
  public class ZoomToName
  {
    #region Konstanten

    /// <summary>
    /// Both lists are re-evaluated on every access and depend on the current viewer mode.
    /// </summary>
    private static List<string> Knotentypen => ViewerManager.Manager.IsGips ? knotenClassNames : ViewerManager.Manager.ViewManager.KnotenTypen;
    private static List<string> Kantentypen => ViewerManager.Manager.IsGips ? kantenClassNames : ViewerManager.Manager.ViewManager.KantenTypen;
    /// <summary>
    /// Expression-bodied, so each read builds a new list.
    /// </summary>
    private static List<string> knotenClassNames => new List<string>
    {
      "SchachtDO",
      "SpeicherschachtDO",
      "AuslassDO",
      "VersickerungselementDO"

    };
    private static List<string> kantenClassNames => new List<string>
    {
      "RohrDO",
      "WehrDO",
      "PumpeDO",
      "GrundSeitenauslassDO",
      "SchieberDO",
      "DrosselDO",
      "QReglerDO",
      "HReglerDO"
    };
    #endregion



    /// <summary>
    /// Returns without doing anything for a null owner or a missing or undefined type.
    /// </summary>
    public static void Zoom(IEvdaniaSucheInNetzansicht netzansichtOwner, TypTabelleObjekttyp? objekttyp, string elementName)
    {
      if (netzansichtOwner == null)
        return;

      if (objekttyp == null || objekttyp == TypTabelleObjekttyp.Undefiniert)
        return;

      if (!ViewerManager.Manager.IsKosimViewer && !ViewerManager.Manager.IsGips)
      {
        ViewerManager.Manager.ViewManager.ZoomToObj(elementName, GetObjekttyp(objekttyp));
        return;
      }

      // The search fills ListeGefundenerNetzobjekte2, which is read next, so this call must come
      // first.
      netzansichtOwner.DoSearchAndSelectInNetzansicht(elementName);

      var alleGefunden = netzansichtOwner.ListeGefundenerNetzobjekte2;
      // In Gips mode className becomes the element type so it can be matched against the
      // class-name lists.
      if (ViewerManager.Manager.IsGips)
        alleGefunden.ForEach(ent => { ent.elementtyp = ent.className; });

      if (alleGefunden.Count > 0)
      {
        foreach (GefundenesNetzobjekt entry in alleGefunden)
        {
          // Entries with neither a name nor a type are skipped.
          if (string.IsNullOrWhiteSpace(entry.name) && string.IsNullOrWhiteSpace(entry.elementtyp))
            continue;

          if (objekttyp == TypTabelleObjekttyp.Knoten || objekttyp == TypTabelleObjekttyp.Kante)
          {
            // Example: a Knoten request in Gips mode finds "RohrDO" and then "SchachtDO". RohrDO
            // is skipped, and the zoom goes to SchachtDO with its Id.
            if (objekttyp == TypTabelleObjekttyp.Knoten && !Knotentypen.Contains(entry.elementtyp) || objekttyp == TypTabelleObjekttyp.Kante && !Kantentypen.Contains(entry.elementtyp))
              continue;

            // Only the first matching entry is zoomed, because the method returns right after.
            netzansichtOwner.DoZoomToObj(elementName, entry.elementtyp, entry.Id);
            return;
          }
          // For types other than Knoten and Kante, this runs once for every entry that is not
          // skipped, with the same arguments each time.
          ViewerManager.Manager.ViewManager?.ZoomToObj(elementName, GetObjekttyp(objekttyp));
        }
      }

    }

    /// <summary>
    /// Maps each case to the EObjekttyp of the same name; null and unlisted values give
    /// Undefiniert.
    /// </summary>
    private static EObjekttyp GetObjekttyp(TypTabelleObjekttyp? typTabelleObjekttyp)
    {
      if (!typTabelleObjekttyp.HasValue)
        return EObjekttyp.Undefiniert;

      switch (typTabelleObjekttyp)
      {
        case TypTabelleObjekttyp.Undefiniert:
          return EObjekttyp.Undefiniert;
        case TypTabelleObjekttyp.Kante:
          return EObjekttyp.Kante;
        case TypTabelleObjekttyp.Knoten:
          return EObjekttyp.Knoten;
        case TypTabelleObjekttyp.Einzeleinleiter:
          return EObjekttyp.Einzeleinleiter;
        case TypTabelleObjekttyp.Aussengebiet:
          return EObjekttyp.Aussengebiet;
        case TypTabelleObjekttyp.Bauwerk:
          return EObjekttyp.Bauwerk;
        case TypTabelleObjekttyp.Regenschreiber:
          return EObjekttyp.Regenschreiber;
        case TypTabelleObjekttyp.Einzelflaeche:
          return EObjekttyp.Einzelflaeche;
        case TypTabelleObjekttyp.Einzugsflaeche:
          return EObjekttyp.Einzugsflaeche;
        case TypTabelleObjekttyp.Regenwasserbehandlung:
          return EObjekttyp.Regenwasserbehandlung;
        case TypTabelleObjekttyp.Strassenablauf:
          return EObjekttyp.Strassenablauf;
        case TypTabelleObjekttyp.Flurstueck:
          return EObjekttyp.Flurstueck;
        default:
          return EObjekttyp.Undefiniert;
      }
    }
  }
}
