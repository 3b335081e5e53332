/*
 * Builds the viewer's grouped map layers and indexes every added map element by name, per element
 * kind, on top of the id index (idDict) the base manager keeps. CreateLayers creates four legend
 * groups of feature layers. AddElement registers each element with the base first and then in at
 * most one name dictionary. Name lookups, link creation, coloring and selection by name go through
 * these dictionaries. Lookups by id, visibility, context menus and color resets go through idDict.
 * ClearContent empties the dictionaries together with the base content, so both indexes start
 * empty again before a new load.
 */
using System;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.ManagerInterface;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.SuperTooltip;
using HE_Viewer.MapElements;

namespace Evdania.Gis.Viewer
{
  /// <summary>
  /// Layer manager for the viewer; element-kind knowledge (nodes, links, areas and others) lives
  /// here, while the id index, the feature layer list and the apply steps come from
  /// EvdaniaLayerManager.
  /// </summary>
  public class ViewerLayerManager : EvdaniaLayerManager
  {
    #region Properties

    /// <summary>
    /// Source of per-element context menu entries; while it is null, GetContextMenuItems returns an
    /// empty list, so right-clicks add no element entries.
    /// </summary>
    public IContextMenuProvider<MapElement> ContextMenuProvider { get; set; }

    #endregion

    /// <summary>
    /// Name indexes, one per element kind, keyed by element Name and filled only in AddElement;
    /// Dictionary.Add rejects a second element with the same name, so the first one registered
    /// stays indexed.
    /// </summary>
    private Dictionary<string, MapNode>                 dictNodeNames              = new Dictionary<string, MapNode>();
    private Dictionary<string, MapLink>                 dictLinkNames              = new Dictionary<string, MapLink>();
    private Dictionary<string, MapEinzelflaeche>        dictEinzelflaecheNames     = new Dictionary<string, MapEinzelflaeche>();
    private Dictionary<string, MapEinzugsflaeche>       dictEinzugsflaecheNames    = new Dictionary<string, MapEinzugsflaeche>();
    private Dictionary<string, MapFlurstueck>           dictFlurstueckNames        = new Dictionary<string, MapFlurstueck>();
    private Dictionary<string, MapStrassenablauf>       dictStrassenablaufNames    = new Dictionary<string, MapStrassenablauf>();
    private Dictionary<string, MapNotiz>                dictNotizNames             = new Dictionary<string, MapNotiz>();
    /// <summary>
    /// Cleared in ClearContent only when layers are not being kept (erhalteLayer false), unlike the
    /// name indexes, which are always cleared.
    /// </summary>
    private Dictionary<string, EvdaniaFeatureLayer>        flaechenLayer              = new Dictionary<string, EvdaniaFeatureLayer>();
    private Dictionary<string, MapAussengebiet>         dictAussengebiet           = new Dictionary<string, MapAussengebiet>();
    private Dictionary<string, MapBauwerk>              dictBauwerk                = new Dictionary<string, MapBauwerk>();
    private Dictionary<string, MapEinzeleinleiter>      dictEinzeleinleiter        = new Dictionary<string, MapEinzeleinleiter>();
    private Dictionary<string, MapRegenschreiber>       dictRegenschreiber         = new Dictionary<string, MapRegenschreiber>();
    private Dictionary<string, MapRegenwasserbehandlung>dictRegenwasserbehandlung  = new Dictionary<string, MapRegenwasserbehandlung>();

    /// <summary>
    /// Whether DotSpatial shows its detailed layer property dialogs is a global setting, taken from
    /// HE7intern. Right-click events from the select function are routed to the context menu
    /// builder below.
    /// </summary>
    public ViewerLayerManager(EvdaniaMap map, C1SuperTooltip tooltip, EvdaniaViewerView view)
      : base(map, tooltip, view)
    {
      DotSpatial.Symbology.Forms.GlobalSettings.ShowDetailedLayerProperties = HelperClassBase.HE7intern();

      selectFunction = new EvdaniaSelectFunction(map, tooltip, this);
      SetSelectFunction();
      selectFunction.TooltipProvider = TooltipProvider;
      selectFunction.EvdaniaMapContextEvent += SelectFunctionOnEvdaniaMapContextEvent;
      selectFunction.EvdaniaMapDoubleClickEvent += SelectFunctionOnEvdaniaMapDoubleClickEvent;
    }

    /// <summary>
    /// The feste settings supply the node and link colors. base.CreateLayers runs before the four
    /// groups are added; within each group, layers are added in the order listed.
    /// </summary>
    public override void CreateLayers()
    {
      FesteProduktabhaengeEinstellung feste = view.FesteEinstellungen;

      base.CreateLayers();

      #region Gruppe Flächen

      groupFlaechen = CreateMapGroup(Resources.Flächen, "GruppeFlaechen");
      groupFlaechen.LegendTextReadOnly = true;
      AddFeatureLayer(groupFlaechen, new FlurstueckLayer(Resources.Flurstueck, Color.Orange, this));
      AddFeatureLayer(groupFlaechen, new EinzugsflaecheLayer(Resources.Modellierungsflaeche, Color.DarkSeaGreen, this));
      AddFeatureLayer(groupFlaechen, new EinzelflaecheLayer(Resources.Einzelflaeche, Color.AntiqueWhite, this));
      AddFeatureLayer(groupFlaechen, new PauschalflaecheLayer(Resources.Pauschalflaeche, Color.Beige, this));
      #endregion

      #region Gruppe Sonstige

      groupSonstige = CreateMapGroup(Resources.SonstigeElemente, "GruppeSonstige");
      groupSonstige.LegendTextReadOnly = true;
      AddFeatureLayer(groupSonstige, new NotizLayer(this));
      // The alpha value of 40 out of 255 makes the structure fill mostly transparent.
      AddFeatureLayer(groupSonstige, new BauwerkLayer(Resources.Bauwerk, Color.FromArgb(40, 0, 128, 192), typeof(MapBauwerk), this));
      AddFeatureLayer(groupSonstige, new EinzeleinleiterLayer(this));
      AddFeatureLayer(groupSonstige, new RegenwasserbehandlungLayer(this));
      AddFeatureLayer(groupSonstige, new PointLayer(Resources.Regenschreiber, "RegenschreiberDO", Color.Black, typeof(MapRegenschreiber), this));
      AddFeatureLayer(groupSonstige, new AussengebietLayer(Resources.Aussengebiet, Color.Black, this));
      AddFeatureLayer(groupSonstige, new StrassenablaufLayer(Resources.Strassenablauf, Color.Transparent, this));

      #endregion

      #region Gruppe Transportelemente

      groupTransportelemente = CreateMapGroup(Resources.Transportelemente, "GruppeTransportelemente");
      groupTransportelemente.LegendTextReadOnly = true;
      // Each control element layer gets a letter symbol and the shared KanteFarbeRest color; only
      // the pipe layer below has no symbol and uses KanteFarbe0.
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.HRegler,                  "HReglerDO",            feste.KanteFarbeRest, Resources.Buchstabe_H, typeof(MapHRegler),                                                      this));
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.QRegler,                  "QReglerDO",            feste.KanteFarbeRest, Resources.Buchstabe_Q, typeof(MapQRegler),                                                      this));
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.Drossel,                  "DrosselDO",            feste.KanteFarbeRest, Resources.Buchstabe_D, typeof(MapDrossel),                                                      this));
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.Schieber,                 "SchieberDO",           feste.KanteFarbeRest, Resources.Buchstabe_S, typeof(MapSchieber) ,                                                    this));
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.GSAuslass,                "GrundSeitenauslassDO", feste.KanteFarbeRest, Resources.Buchstabe_G, typeof(MapGSAuslass),                                                    this));
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.Wehr,                     "WehrDO",               feste.KanteFarbeRest, Resources.Buchstabe_W, typeof(MapWehr),                                                         this));
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.Pumpe,                    "PumpeDO",              feste.KanteFarbeRest, Resources.Buchstabe_P, typeof(MapPumpe),                                                        this));
      AddFeatureLayer(groupTransportelemente, new LinkLayer(Resources.Haltung,                  "RohrDO",               feste.KanteFarbe0,   null,                   typeof(MapHaltung),   this));

      #endregion

      #region Gruppe Schachtelemente

      groupSchachtelemente = CreateMapGroup(Resources.Schachtelemente, "GruppeSchachtelemente");
      groupSchachtelemente.LegendTextReadOnly = true;
      AddFeatureLayer(groupSchachtelemente, new NodeLayer(Resources.Auslassschacht,        "AuslassDO",                feste.KnotenFarbeAuslass,            typeof(MapAuslass),                  this));
      AddFeatureLayer(groupSchachtelemente, new NodeLayer(Resources.Versickerungselement,  "VersickerungselementDO",    feste.KnotenFarbeVersickerungselement,    typeof(MapVersickerungselement),    this));
      AddFeatureLayer(groupSchachtelemente, new NodeLayer(Resources.Speicherschacht,       "SpeicherschachtDO",        feste.KnotenFarbeSpeicherschacht,        typeof(MapSpeicherschacht),            this));
      AddFeatureLayer(groupSchachtelemente, new NodeLayer(Resources.Schacht,               "SchachtDO",                feste.KnotenFarbeRest,                typeof(MapSchacht),                    this));

      #endregion
    }

    /// <summary>
    /// Empties the context menu item collection of each layer in the base list, so the map layers
    /// show no per-layer menu entries.
    /// </summary>
    public void RemoveContextMenues()
    {
      foreach (EvdaniaFeatureLayer layer in liste)
        layer.Layer.ContextMenuItems.Clear();
    }

    /// <summary>
    /// The base content is cleared first, then every name index, so no name lookup can return an
    /// element from the previous content.
    /// </summary>
    public override void ClearContent(bool omitNonEvdaniaFeatureLayers = false, bool erhalteLayer = false)
    {
      base.ClearContent(omitNonEvdaniaFeatureLayers, erhalteLayer);
      dictNodeNames.Clear();
      dictLinkNames.Clear();
      dictEinzelflaecheNames.Clear();
      dictEinzugsflaecheNames.Clear();
      dictFlurstueckNames.Clear();
      dictStrassenablaufNames.Clear();
      dictNotizNames.Clear();
      dictAussengebiet.Clear();
      dictBauwerk.Clear();
      dictEinzeleinleiter.Clear();
      dictRegenschreiber.Clear();
      dictRegenwasserbehandlung.Clear();
      if (!erhalteLayer)
        flaechenLayer.Clear();
    }

    /// <summary>
    /// base.AddElement runs first, so the element is registered with the base even if the name
    /// indexing below fails.
    /// </summary>
    public override void AddElement(IGeometrieObjekt element)
    {
      base.AddElement(element);
      try
      {
        MapNode node;
        MapLink link;
        MapEinzelflaeche einzelflaeche;
        MapEinzugsflaeche einzugsflaeche;
        MapFlurstueck flurstueck;
        MapStrassenablauf strassenlauf;
        MapAussengebiet aussengebiet;
        MapBauwerk bauwerk;
        MapEinzeleinleiter einleiter;
        MapRegenschreiber schreiber;
        MapRegenwasserbehandlung regenwb;
        MapNotiz notiz;
        // The type tests run in order and the first match wins, so an element lands in at most one
        // dictionary; types matching none of them are only known to the base. A duplicate or null
        // Name makes Dictionary.Add throw, which the catch turns into a log line.
        if ((node = element as MapNode) != null)
          dictNodeNames.Add(element.Name, node);
        else if ((link = element as MapLink) != null)
          dictLinkNames.Add(element.Name, link);
        else if ((einzelflaeche = element as MapEinzelflaeche) != null)
          dictEinzelflaecheNames.Add(element.Name, einzelflaeche);
        else if ((einzugsflaeche = element as MapEinzugsflaeche) != null)
          dictEinzugsflaecheNames.Add(element.Name, einzugsflaeche);
        else if ((flurstueck = element as MapFlurstueck) != null)
          dictFlurstueckNames.Add(element.Name, flurstueck);
        else if ((strassenlauf = element as MapStrassenablauf) != null)
          dictStrassenablaufNames.Add(element.Name, strassenlauf);
        else if ((aussengebiet = element as MapAussengebiet) != null)
          dictAussengebiet.Add(element.Name, aussengebiet);
        else if ((bauwerk = element as MapBauwerk) != null)
          dictBauwerk.Add(element.Name, bauwerk);
        else if ((einleiter = element as MapEinzeleinleiter) != null)
          dictEinzeleinleiter.Add(element.Name, einleiter);
        else if ((schreiber = element as MapRegenschreiber) != null)
          dictRegenschreiber.Add(element.Name, schreiber);
        else if ((regenwb = element as MapRegenwasserbehandlung) != null)
          dictRegenwasserbehandlung.Add(element.Name, regenwb);
        else if ((notiz = element as MapNotiz) != null)
          dictNotizNames.Add(element.Name, notiz);
      }
      catch (System.Exception e)
      {
        // Example log line: "<Objektart> <Name>: <message>"; the exception is not rethrown, so
        // loading continues with the remaining elements.
        Logger.Log.Message(element.Objektart + " " + element.Name + ": " + e.Message);
      }
    }

    /// <summary>
    /// Wraps the image file in a visible MapGeoImage with the given transparency and passes it to
    /// the base AddElement overload together with the optional layer position.
    /// </summary>
    public override EvdaniaGeoreferencedImageLayer AddGeoReferencedImageLayer(string fileName, int transparenz, int? position)
    {
      IGeoImage geoImage = new MapGeoImage
      {
        Speicherort = fileName,
        Transparenz = transparenz,
        Visible = true
      };
      return AddElement(geoImage, position);
    }

    /// <summary>
    /// Both end nodes must already be registered by name; if either name is unknown, no link is
    /// created and null is returned. Example: oben "S1" known, unten "S9" unknown gives null.
    /// </summary>
    public MapLink CreateLinkFromNodes(int elementtyp, string oben, string unten, Geometry geometry)
    {
      MapNode nodeOben, nodeUnten;
      if (dictNodeNames.TryGetValue(oben, out nodeOben) && dictNodeNames.TryGetValue(unten, out nodeUnten))
        return MapLink.Create(elementtyp, nodeOben, nodeUnten, geometry);
      return null;
    }

    /// <summary>
    /// Outputs -1/-1 when the id is unknown or not a MapElement. The art checks are not exclusive:
    /// a later matching test overwrites an earlier one. Kinds not listed, such as Bauwerk,
    /// Strassenablauf or Notiz, keep art -1 but still get their ElementTypNummer as typ.
    /// </summary>
    public void GetArtById(int id, out int art, out int typ)
    {
      art = -1;
      typ = -1;
      EvdaniaLayerManager.Info info;
      if (idDict.TryGetValue(id, out info) && info.GeoObject is MapElement)
      {
        MapElement el = info.GeoObject as MapElement;
        if (el is MapNode)                  art = 0;
        if (el is MapLink)                  art = 1;
        if (el is MapEinzeleinleiter)       art = 2;
        if (el is MapAussengebiet)          art = 3;
        if (el is MapRegenschreiber)        art = 4;
        if (el is MapEinzelflaeche)         art = 5;
        if (el is MapEinzugsflaeche)        art = 6;
        if (el is MapRegenwasserbehandlung) art = 7;
        if (el is MapFlurstueck)            art = 8;
        typ = el.ElementTypNummer;
      }
    }

    /// <summary>
    /// Resolves an id through the base idDict; returns null for unknown ids and for registered
    /// objects that are not MapElements, such as other geo objects in the index.
    /// </summary>
    public MapElement GetElementById(int id)
    {
      EvdaniaLayerManager.Info info;
      if (idDict.TryGetValue(id, out info) && info.GeoObject is MapElement)
        return info.GeoObject as MapElement;
      return null;
    }

    /// <summary>
    /// Picks the name index matching objekttyp; an unknown name or an objekttyp without a case
    /// yields null.
    /// </summary>
    public MapElement GetElementByName(string name, EObjekttyp objekttyp)
    {
      switch (objekttyp)
      {
        case EObjekttyp.Knoten:
          MapNode node;
          if (!dictNodeNames.TryGetValue(name, out node))
            return null;
          return node;

        case EObjekttyp.Kante:
          MapLink link;
          if (!dictLinkNames.TryGetValue(name, out link))
            return null;
          return link;

        case EObjekttyp.Aussengebiet:
          MapAussengebiet aussengebiet;
          if (!dictAussengebiet.TryGetValue(name, out aussengebiet))
            return null;
          return aussengebiet;

        case EObjekttyp.Bauwerk:
          MapBauwerk bauwerk;
          if (!dictBauwerk.TryGetValue(name, out bauwerk))
            return null;
          return bauwerk;

        case EObjekttyp.Einzeleinleiter:
          MapEinzeleinleiter einleiter;
          if (!dictEinzeleinleiter.TryGetValue(name, out einleiter))
            return null;
          return einleiter;

        case EObjekttyp.Einzugsflaeche:
          MapEinzugsflaeche ezgAllg;
          if (!dictEinzugsflaecheNames.TryGetValue(name, out ezgAllg))
            return null;
          return ezgAllg;

        case EObjekttyp.Flurstueck:
          MapFlurstueck flurstueck;
          if (!dictFlurstueckNames.TryGetValue(name, out flurstueck))
            return null;
          return flurstueck;

        case EObjekttyp.Einzelflaeche:
          MapEinzelflaeche einzelflaeche;
          if (!dictEinzelflaecheNames.TryGetValue(name, out einzelflaeche))
            return null;
          return einzelflaeche;

        case EObjekttyp.Regenschreiber:
          MapRegenschreiber regenschreiber;
          if (!dictRegenschreiber.TryGetValue(name, out regenschreiber))
            return null;
          return regenschreiber;

        case EObjekttyp.Regenwasserbehandlung:
          MapRegenwasserbehandlung regenwb;
          if (!dictRegenwasserbehandlung.TryGetValue(name, out regenwb))
            return null;
          return regenwb;

        case EObjekttyp.Strassenablauf:
          MapStrassenablauf strassenablauf;
          if (!dictStrassenablaufNames.TryGetValue(name, out strassenablauf))
            return null;
          return strassenablauf;

        case EObjekttyp.Notiz:
          MapNotiz notiz;
          if (!dictNotizNames.TryGetValue(name, out notiz))
            return null;
          return notiz;

        default:
          return null;
      }
    }

    private void SelectFunctionOnEvdaniaMapDoubleClickEvent(HashSet<int> hashSet)
    {

    }

    /// <summary>
    /// A null menu strip means there is nothing to fill, so the handler returns at once.
    /// </summary>
    private void SelectFunctionOnEvdaniaMapContextEvent(Coordinate coordinateClicked, HashSet<int> listeElemente, ContextMenuStrip cm)
    {
      if (cm == null)
        return;

      // With exactly one hit, the element's entries go straight into the menu; with zero or
      // several hits, the else branch nests them per element.
      if (listeElemente.Count == 1)
      {
        int id = listeElemente.FirstOrDefault();
        MapElement mapElement = GetElementById(id);
        if (mapElement != null)
        {
          List<ToolStripMenuItem> items = GetContextMenuItems(mapElement);
          if (items != null)
          {
            foreach (ToolStripMenuItem tsmi in items)
            {
              cm.Items.Add(tsmi);
            }
          }
        }
      }
      else
      {
        // Each element gets a parent entry titled "Objektart: Name", tagged with the element, with
        // its own entries as submenu items. Ids that do not resolve are skipped. A resolved
        // element with no entries still gets an empty parent entry, because GetContextMenuItems
        // never returns null.
        foreach (int id in listeElemente)
        {
          String title = "";
          List<ToolStripMenuItem> items = null;
          MapElement mapElement = GetElementById(id);
          if (mapElement != null)
          {
            title = mapElement.Objektart + ": " + mapElement.Name;
            items = GetContextMenuItems(mapElement);
          }
          if (items != null)
          {
            ToolStripMenuItem tsmiMapElement = new ToolStripMenuItem(title);

            tsmiMapElement.Tag = mapElement;
            cm.Items.Add(tsmiMapElement);

            foreach (ToolStripMenuItem tsmi in items)
            {
              tsmiMapElement.DropDownItems.Add(tsmi);
            }
          }
        }
      }
    }

    /// <summary>
    /// Every MapElement first gets a base visibility, and the listed group members then get the
    /// opposite. Example: three members, invers false gives base false, so only the three are
    /// shown; invers true shows all but the three. A null list gives all visible, or all hidden
    /// with invers. An empty list behaves like null, because its loop changes nothing.
    /// </summary>
    public void FilterByGroup(GruppenzuordnungsListe liste, bool invers)
    {
      bool visible = liste == null || liste.Count == 0;
      if (invers)
        visible = !visible;
      foreach (EvdaniaLayerManager.Info info in idDict.Values)
        if (info.GeoObject is MapElement)
          (info.GeoObject as MapElement).Visible = visible;

      if (liste != null)
      {
        // Flipped so that the group members get the opposite of the base visibility.
        visible = !visible;
        foreach (Gruppenzuordnung gruppenzuordnung in liste)
        {
          MapElement el = GetElementById(gruppenzuordnung.ElementID);
          if (el != null)
            el.Visible = visible;
        }
      }

      // Runs only after all Visible flags are set.
      ApplyFilter();
    }

    /// <summary>
    /// The group-name overload has no effect in this manager; filtering works through the list
    /// overload above.
    /// </summary>
    public override void FilterByGroup(String gruppe, bool invers)
    {
    }

    /// <summary>
    /// Unknown ids and non-MapElements count as hidden; otherwise the element's Visible flag, as
    /// set by FilterByGroup, is returned.
    /// </summary>
    protected override bool GetVisible(int id)
    {
      bool visible = false;
      MapElement el = GetElementById(id);
      if (el != null)
        visible = el.Visible;
      return visible;
    }

    public override void SetDatenuebernahmeDelegate(EvdaniaShapeLayer evdaniaShapeLayer)
    {
    }

    /// <summary>
    /// The viewer uses the origin (0, 0) as the project's upper left corner.
    /// </summary>
    public override PointF GetProjectUpperLeftCorner()
    {
      return new PointF(0, 0);
    }

    /// <summary>
    /// Clears the color on every MapElement, both on the object and in the feature's DataRow
    /// ("Color" and "ColorLayerName" set to DBNull), so both stay in sync; then calls the
    /// parameterless Einfaerben.
    /// </summary>
    public void ResetColor()
    {
      foreach (EvdaniaLayerManager.Info info in idDict.Values)
        if (info.GeoObject is MapElement)
        {
          (info.GeoObject as MapElement).EvdaniaColor = null;
          (info.GeoObject as MapElement).ColorLayerName = null;
          info.Feature.DataRow["Color"] = DBNull.Value;
          info.Feature.DataRow["ColorLayerName"] = DBNull.Value;
        }
      Einfaerben();
    }

    /// <summary>
    /// Only the Knoten and Kante subcategories select anything; for any other value, no element is
    /// reset, but Einfaerben still runs.
    /// </summary>
    public void ResetColor(ESubKategorie subKategorie)
    {
      foreach (EvdaniaLayerManager.Info info in idDict.Values)
      {
        bool reset = false;
        switch (subKategorie)
        {
          case ESubKategorie.Knoten:
            reset = info.GeoObject is MapNode;
            break;

          case ESubKategorie.Kante:
            reset = info.GeoObject is MapLink;
            break;
        }
        if (reset)
        {
          (info.GeoObject as MapElement).EvdaniaColor = null;
          (info.GeoObject as MapElement).ColorLayerName = null;
          info.Feature.DataRow["Color"] = DBNull.Value;
          info.Feature.DataRow["ColorLayerName"] = DBNull.Value;
        }
      }
      Einfaerben();
    }

    /// <summary>
    /// Writes the color and the raw layer name to both the MapElement and its feature's DataRow, so
    /// the object and the table agree. A null info or layer leaves everything unchanged. GeoObject
    /// is expected to be a MapElement here.
    /// </summary>
    private void SetNamedColoredLayer(EvdaniaLayerManager.Info info, NamedColoredLayer namedColoredLayer)
    {
      if (info == null)
        return;

      if (namedColoredLayer == null)
        return;

      (info.GeoObject as MapElement).EvdaniaColor = namedColoredLayer.EvdaniaColor;
      (info.GeoObject as MapElement).ColorLayerName = namedColoredLayer.RawName;
      info.Feature.DataRow["Color"] = namedColoredLayer?.EvdaniaColor.GetFeatureColor();
      info.Feature.DataRow["ColorLayerName"] = namedColoredLayer.RawName;
    }

    /// <summary>
    /// Wraps each color in a NamedColoredLayer with no RawName, so coloring through this path
    /// writes a null ColorLayerName. Keys are copied one to one.
    /// </summary>
    private static Dictionary<string, NamedColoredLayer> ToNamedColordLayerDict(Dictionary<string, EvdaniaColor> dict)
    {
      Dictionary<string, NamedColoredLayer> namedColoredDict = new Dictionary<string, NamedColoredLayer>();
      foreach (KeyValuePair<string, EvdaniaColor> keyValuePair in dict)
      {
        namedColoredDict.Add(keyValuePair.Key, new NamedColoredLayer { EvdaniaColor = keyValuePair.Value });
      }

      return namedColoredDict;
    }

    /// <summary>
    /// Overload for plain color maps: converts all five maps and forwards them with the same reset
    /// flag.
    /// </summary>
    public void Einfaerben(
      Dictionary<string, EvdaniaColor> zuordnungKnoten,
      Dictionary<string, EvdaniaColor> zuordnungKanten,
      Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen,
      Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen,
      Dictionary<string, EvdaniaColor> zuordnungStrassenablaeufe,
      bool reset)
    {
      Einfaerben(
        ToNamedColordLayerDict(zuordnungKnoten),
        ToNamedColordLayerDict(zuordnungKanten),
        ToNamedColordLayerDict(zuordnungEinzelflaechen),
        ToNamedColordLayerDict(zuordnungEinzugsflaechen),
        ToNamedColordLayerDict(zuordnungStrassenablaeufe),
        reset);

    }

    /// <summary>
    /// With reset, all existing colors are cleared before the new ones are applied, so elements
    /// missing from the maps end up uncolored; without it, they keep their previous color. Null
    /// maps are skipped.
    /// </summary>
    public void Einfaerben(
      Dictionary<string, NamedColoredLayer> zuordnungKnoten,
      Dictionary<string, NamedColoredLayer> zuordnungKanten,
      Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen,
      Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen,
      Dictionary<string, NamedColoredLayer> zuordnungStrassenablaeufe,
      bool reset)
    {
      if (reset)
        ResetColor();

      // Collects the feature sets that were touched, so each affected layer reapplies its color
      // scheme once. Example: two nodes on one layer plus one link touch two sets, giving two
      // reapplications.
      HashSet<DotSpatial.Data.IFeatureSet> featureSets = new HashSet<DotSpatial.Data.IFeatureSet>();
      if (zuordnungKnoten != null)
        foreach (KeyValuePair<string, NamedColoredLayer> keyValuePair in zuordnungKnoten)
        {
          MapNode mapNode;
          EvdaniaLayerManager.Info info;
          // Names missing from the node index, or nodes whose Id is not in idDict, are skipped
          // without error; the same holds for the other four maps below.
          if (dictNodeNames.TryGetValue(keyValuePair.Key, out mapNode) && idDict.TryGetValue(mapNode.Id, out info))
          {
            SetNamedColoredLayer(info, keyValuePair.Value);
            featureSets.Add(info.Feature.ParentFeatureSet);
          }
        }
      if (zuordnungKanten != null)
        foreach (KeyValuePair<string, NamedColoredLayer> keyValuePair in zuordnungKanten)
        {
          MapLink mapLink;
          EvdaniaLayerManager.Info info;
          if (dictLinkNames.TryGetValue(keyValuePair.Key, out mapLink) && idDict.TryGetValue(mapLink.Id, out info))
          {
            SetNamedColoredLayer(info, keyValuePair.Value);
            featureSets.Add(info.Feature.ParentFeatureSet);
          }
        }
      if (zuordnungEinzelflaechen != null)
        foreach (KeyValuePair<string, NamedColoredLayer> keyValuePair in zuordnungEinzelflaechen)
        {
          MapEinzelflaeche mapAllg;
          EvdaniaLayerManager.Info info;
          if (dictEinzelflaecheNames.TryGetValue(keyValuePair.Key, out mapAllg) && idDict.TryGetValue(mapAllg.Id, out info))
          {
            SetNamedColoredLayer(info, keyValuePair.Value);
            featureSets.Add(info.Feature.ParentFeatureSet);
          }
        }
      if (zuordnungEinzugsflaechen != null)
        foreach (KeyValuePair<string, NamedColoredLayer> keyValuePair in zuordnungEinzugsflaechen)
        {
          MapEinzugsflaeche mapAllg;
          EvdaniaLayerManager.Info info;
          if (dictEinzugsflaecheNames.TryGetValue(keyValuePair.Key, out mapAllg) && idDict.TryGetValue(mapAllg.Id, out info))
          {
            SetNamedColoredLayer(info, keyValuePair.Value);
            featureSets.Add(info.Feature.ParentFeatureSet);
          }
        }
      if (zuordnungStrassenablaeufe != null)
        foreach (KeyValuePair<string, NamedColoredLayer> keyValuePair in zuordnungStrassenablaeufe)
        {
          MapStrassenablauf mapAllg;
          EvdaniaLayerManager.Info info;
          if (dictStrassenablaufNames.TryGetValue(keyValuePair.Key, out mapAllg) && idDict.TryGetValue(mapAllg.Id, out info))
          {
            SetNamedColoredLayer(info, keyValuePair.Value);
            featureSets.Add(info.Feature.ParentFeatureSet);
          }
        }

      // Only layers whose FeatureSet was touched reapply their scheme; untouched layers are not
      // redrawn for color.
      foreach (EvdaniaFeatureLayer evdaniaFeatureLayer in this.liste)
      {
        if (featureSets.Contains(evdaniaFeatureLayer.FeatureSet))
          evdaniaFeatureLayer.ApplyColorLayerScheme();
      }
    }

    /// <summary>
    /// Takes the currently selected links and deselects each one in its own layer by its feature's
    /// Fid; links not in idDict are left as they are.
    /// </summary>
    internal void DeSelectAllLinksInNetzansicht()
    {
      List<MapLink> links = GetListeSelektiert<MapLink>();
      foreach (MapLink mapLink in links)
      {
        EvdaniaLayerManager.Info info;
        if (idDict.TryGetValue(mapLink.Id, out info))
          info.Layer.DeSelectByFid(info.Feature.Fid);
      }
    }

    /// <summary>
    /// Like DeSelectAllLinksInNetzansicht, but only for selected links whose name is in listeLinks;
    /// the HashSet makes each name check constant time, and duplicate names are harmless.
    /// </summary>
    internal void DeSelectLinksInNetzansicht(List<string> listeLinks)
    {
      List<MapLink> links = GetListeSelektiert<MapLink>();
      HashSet<string> hashLinks = new HashSet<string>(listeLinks);
      foreach (MapLink mapLink in links)
      {
        EvdaniaLayerManager.Info info;
        if (idDict.TryGetValue(mapLink.Id, out info) && hashLinks.Contains(mapLink.Name))
          info.Layer.DeSelectByFid(info.Feature.Fid);
      }
    }

    /// <summary>
    /// Unknown link names are skipped; the found links are selected through SelectElements.
    /// </summary>
    internal void SelectLinksInNetzansicht(List<string> listeLinks)
    {
      List<MapElement> links = new List<MapElement>(listeLinks.Count);
      foreach (string linkName in listeLinks)
      {
        if (dictLinkNames.TryGetValue(linkName, out MapLink link))
          links.Add(link);
      }
      SelectElements(links);
    }

    /// <summary>
    /// Despite the parameter name, the names are looked up in the node index; unknown names are
    /// skipped.
    /// </summary>
    internal void SelectNodesInNetzansicht(List<string> listeLinks)
    {
      List<MapElement> nodes = new List<MapElement>(listeLinks.Count);
      foreach (string linkName in listeLinks)
      {
        if (dictNodeNames.TryGetValue(linkName, out MapNode node))
          nodes.Add(node);
      }
      SelectElements(nodes);
    }

    /// <summary>
    /// Groups element ids by their feature layer so each layer's Select is called once with all of
    /// its ids. Null entries and elements missing from idDict are skipped. Example: three nodes on
    /// one layer and one link give two Select calls. Select receives element Ids, not Fids.
    /// </summary>
    public void SelectElements(List<MapElement> listObj)
    {
      Dictionary<EvdaniaFeatureLayer, List<int>> dict = new Dictionary<EvdaniaFeatureLayer, List<int> >();
      foreach (MapElement mapElement in listObj)
      {
        if (mapElement != null)
        {
          EvdaniaLayerManager.Info info;
          if (idDict.TryGetValue(mapElement.Id, out info))
          {
            List<int> list;
            if (!dict.TryGetValue(info.Layer, out list))
            {
              list = new List<int>();
              dict.Add(info.Layer, list);
            }
            list.Add(mapElement.Id);
          }
        }
      }
      foreach (KeyValuePair<EvdaniaFeatureLayer, List<int>> keyValuePair in dict)
        keyValuePair.Key.Select(keyValuePair.Value);
    }

    /// <summary>
    /// Built from idDict rather than dictNodeNames, so it covers every registered MapNode,
    /// including a duplicate-named one that the name index rejected; the set keeps each name once.
    /// </summary>
    public override HashSet<string> GetNetzansichtNodes()
    {
      HashSet<string> hashSets = new HashSet<string>();
      foreach (EvdaniaLayerManager.Info info in idDict.Values)
      {
        if (info.GeoObject is MapNode)
        {
          MapNode node = info.GeoObject as MapNode;
          hashSets.Add(node.Name);
        }
      }
      return hashSets;
    }

    /// <summary>
    /// Same as GetNetzansichtNodes, but collects the names of registered links.
    /// </summary>
    public HashSet<string> GetNetzansichtEdges()
    {
      HashSet<string> hashSets = new HashSet<string>();
      foreach (EvdaniaLayerManager.Info info in idDict.Values)
      {
        if (info.GeoObject is MapLink)
        {
          MapLink node = info.GeoObject as MapLink;
          hashSets.Add(node.Name);
        }
      }
      return hashSets;
    }

    /// <summary>
    /// Builds a new dictionary on each call from idDict. Indexer assignment lets a later node with
    /// the same name replace an earlier one, unlike dictNodeNames, where the first one stays.
    /// </summary>
    public Dictionary<string, MapNode> GetNodeDictionary()
    {
      Dictionary<string, MapNode> diczNodes = new Dictionary<string, MapNode>();
      foreach (EvdaniaLayerManager.Info info in idDict.Values)
      {
        if (info.GeoObject is MapNode node)
          diczNodes[node.Name] = node;
      }
      return diczNodes;
    }

    private List<ToolStripMenuItem> GetContextMenuItems(MapElement mapElement)
    {
      // The provider's items are copied into a list first, because adding a ToolStripItem to
      // another menu moves it out of its old collection, which would break enumeration of
      // contextMenuStrip.Items.
      List<ToolStripMenuItem> listToolStripMenuItems = new List<ToolStripMenuItem>();
      if (ContextMenuProvider == null)
        return listToolStripMenuItems;

      ContextMenuStrip contextMenuStrip = ContextMenuProvider.GetContextMenu(mapElement);

      if (contextMenuStrip != null)
      {
        foreach (ToolStripMenuItem item in contextMenuStrip.Items)
        {
          listToolStripMenuItems.Add(item);
        }
      }
      return listToolStripMenuItems;
    }
  }
}
