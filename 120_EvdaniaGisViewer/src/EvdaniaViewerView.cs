using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using C1.Win.SuperTooltip;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Symbology;
using Evdania.Basestructures;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Viewer.ManagerInterface;
using HE_Viewer.MapElements;
using NetTopologySuite.Geometries;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Netzansicht des Viewers: zeigt die Kartenelemente der Ergebnisdatenbank über den
    /// ViewerLayerManager, färbt sie nach Ergebnissen ein und wählt sie nach Namen aus; sie ist auch
    /// die Netzansicht des Längsschnittfensters (085's ViewerManager.LaengsschnittNetzansicht), das über
    /// den Längsschnitt-Helfer des Viewers auf die Datenbank zugreift.
    /// </summary>
    public class EvdaniaViewerView : EvdaniaView, IViewerView, IEvdaniaLaengsschnittNetzansicht
    {
        private readonly ILaengsschnitthelper laengsschnittHelper;
        private int? kbsAuthorityCode;

        public EvdaniaViewerView(EvdaniaMap map, C1SuperTooltip tooltip, ILaengsschnitthelper laengsschnittHelper, IFesteEinstellungenCreator einstellungen)
            : base(map)
        {
            this.laengsschnittHelper = laengsschnittHelper;
            map.Projection = Koordinatensystem;
            FesteEinstellungen = einstellungen.CreateFesteEinstellung();
            EvdaniaBaseFeatureLayer.Einstellungen = FesteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = new EvdaniaEinfaerbenEinstellungen(FesteEinstellungen.KnotenSizeEingefaerbt, FesteEinstellungen.KanteWidthEingefaerbt);
            layerManager = new ViewerLayerManager(map, tooltip, this);
            map.LayerManager = layerManager;
        }

        private ViewerLayerManager Manager => (ViewerLayerManager)layerManager;

        IMapProperties IViewerView.Map => map;

        public override bool Ignoriere0Koordinaten { get; set; }

        /// <summary>
        /// Koordinatensystem der Ergebnisse (EPSG); ohne Angabe das Standardsystem der Karte.
        /// </summary>
        public int? KBSAuthorityCode
        {
            get => kbsAuthorityCode;
            set
            {
                kbsAuthorityCode = value;
                map.Projection = value.HasValue ? ProjectionInfo.FromEpsgCode(value.Value) : Koordinatensystem;
            }
        }

        public override EHbs HBS { get; set; }

        /// <summary>Builds the context menu of a map element (the layer manager asks it on a right click).</summary>
        public IContextMenuProvider<MapElement> ContextMenuProvider
        {
            get => Manager.ContextMenuProvider;
            set => Manager.ContextMenuProvider = value;
        }

        public float EinfaerbungKanteWidth => EvdaniaFeatureLayer.EinfaerbenEinstellungen.KanteWidth;

        public float EinfaerbungKnotenSize => EvdaniaFeatureLayer.EinfaerbenEinstellungen.KnotenSize;

        public ProduktabhaengigeEinstellung Einstellungen
        {
            get => produktEinstellungen;
            set => produktEinstellungen = value;
        }

        public List<string> KnotenTypen => Manager.GetInterneKlassenNamen(true);

        public List<string> KantenTypen => Manager.GetInterneKlassenNamen(false);

        public ILaengsschnitthelper LaengsschnittHelper => laengsschnittHelper;

        public void SelectLinks(List<string> liste) => Manager.SelectLinksInNetzansicht(liste);

        public void SelectNodes(List<string> liste) => Manager.SelectNodesInNetzansicht(liste);

        public HashSet<string> GetNetzansichtNodes() => Manager.GetNetzansichtNodes();

        public HashSet<string> GetNetzansichtEdges() => Manager.GetNetzansichtEdges();

        public void Einfaerben(Dictionary<string, NamedColoredLayer> zuordnungKnoten, Dictionary<string, NamedColoredLayer> zuordnungKanten, Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen,
                               Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen, Dictionary<string, NamedColoredLayer> zuordnungStrassenablaeufe, bool reset)
        {
            Manager.Einfaerben(zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, zuordnungStrassenablaeufe, reset);
            map.Invalidate();
        }

        public void Einfaerben() => Manager.Einfaerben();

        public void ResetColor(ESubKategorie subKategorie) => Manager.ResetColor(subKategorie);

        public void ResetColor() => Manager.ResetColor();

        public void ClearContent() => Manager.ClearContent();

        public void CreateLayers() => Manager.CreateLayers();

        public void PrepareAdd() => Manager.PrepareAdd();

        public void Refresh() => Manager.RefreshMap();

        public void FinishedAdd(bool applyScheme) => Manager.FinishedAdd(applyScheme);

        public void SetTooltipProvider(Func<int, string> tooltipProvider)
        {
            Manager.TooltipProvider = tooltipProvider;
            if (Manager.SelectFunction != null)
            {
                Manager.SelectFunction.TooltipProvider = tooltipProvider;
            }
        }

        public void SetAllLayerVisbility(bool visible)
        {
            foreach (ILayer layer in map.MapFrame.GetAllLayers())
            {
                layer.IsVisible = visible;
            }
            map.Invalidate();
        }

        public void ZoomFitMapGroups(bool calcExtentSchachtElemente, bool calcExtentTransportelemente, bool calcExtentFlaechenobjekte, bool calcExtentSonstigeElemente, bool calcExtentHintergrundkarten)
        {
            Manager.ZoomFitMapGroups(calcExtentSchachtElemente, calcExtentTransportelemente, calcExtentFlaechenobjekte, calcExtentSonstigeElemente, calcExtentHintergrundkarten, 0);
        }

        public void ZoomFitMapGroups(bool calcExtentSchachtElemente, bool calcExtentTransportelemente, bool calcExtentFlaechenobjekte, bool calcExtentSonstigeElemente, bool calcExtentHintergrundkarten, int groesseRand)
        {
            Manager.ZoomFitMapGroups(calcExtentSchachtElemente, calcExtentTransportelemente, calcExtentFlaechenobjekte, calcExtentSonstigeElemente, calcExtentHintergrundkarten, groesseRand);
        }

        /// <summary>
        /// Zoomt auf das Element dieses Namens (ein Punkt bekommt einen Rand von 5 m).
        /// </summary>
        public void ZoomToObj(string name, EObjekttyp objekttyp)
        {
            Geometry geometry = Manager.GetElementByName(name, objekttyp)?.GetGeometry();
            if (geometry != null)
            {
                ZoomTo(new Extent(geometry.EnvelopeInternal));
            }
        }

        public void PanToObj(string name, EObjekttyp objekttyp)
        {
            MapElement element = Manager.GetElementByName(name, objekttyp);
            if (element != null)
            {
                PanToObj(element.Id);
            }
        }

        /// <summary>
        /// Zeigt den Ausschnitt mit der linken oberen Ecke x, y (wie IMapProperties.X und Y) und dieser Breite und Höhe.
        /// </summary>
        public void SetViewpoint(double x, double y, double width, double height)
        {
            map.ViewExtents = new Extent(x, y - height, x + width, y);
        }

        public void AddElement(IBasemapProperties basemapProperties) => Manager.AddElement(basemapProperties);

        public void AddElement(IGeoImage geoImage) => Manager.AddElement(geoImage, null);

        public void AddElement(IEvdaniaShapeFile shapefile) => Manager.AddElement(shapefile);

        public void AddElement(IGeometrieObjekt element) => Manager.AddElement(element);

        public void AddRainRasterLayer(EvdaniaRaster raster, string layerName, float opacity) => Manager.AddRainRasterLayer(raster, layerName, opacity);

        public void AddImageLayer(MapImage image) => Manager.AddElement<EvdaniaImageLayer>(image);

        public MapLink CreateLinkFromNodes(int elementtyp, string oben, string unten, Geometry geometry) => Manager.CreateLinkFromNodes(elementtyp, oben, unten, geometry);

        public Dictionary<string, MapNode> GetNodeDictionary() => Manager.GetNodeDictionary();

        /// <summary>
        /// Die Namen der ausgewählten Elemente der Art T.
        /// </summary>
        public List<string> GetListSelected<T>() where T : MapElement
        {
            return Manager.GetListeSelektiert<T>().Select(e => e.Name).ToList();
        }

        public void SetLayerDefinition(string layerDefinition)
        {
            if (string.IsNullOrEmpty(layerDefinition))
            {
                return;
            }
            var doc = new XmlDocument();
            doc.LoadXml(layerDefinition);
            Manager.SetLayerDefinition(doc);
        }

        /// <summary>
        /// Wendet die Layerdefinition aus der Datei dieses Namens an, wenn es sie gibt.
        /// </summary>
        public void SetStandardLayerDefinition(string name)
        {
            if (File.Exists(name))
            {
                SetLayerDefinition(File.ReadAllText(name));
            }
        }

        public void IgnoreLayerEvents() => map.MapFrame.SuspendEvents();

        public void ListenToLayerEvents() => map.MapFrame.ResumeEvents();

        public void SetEinfaerbeEinstellungen(double knotenSize, double kanteWidth)
        {
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = new EvdaniaEinfaerbenEinstellungen((float)knotenSize, (float)kanteWidth);
        }

        public MapElement GetElementById(int id) => Manager.GetElementById(id);

        public MapElement GetElementByName(string name, EObjekttyp objekttyp) => Manager.GetElementByName(name, objekttyp);

        public void GetArtById(int id, out int art, out int typ) => Manager.GetArtById(id, out art, out typ);

        #region IEvdaniaLaengsschnittNetzansicht (after the editor's map view, 097's EvdaniaEditorView)

        public string DatenbankName => laengsschnittHelper.DatenbankName;

        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion) => laengsschnittHelper.ShowLaengsschnitt(id, laengsschnittDefintion);

        public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefintion) => laengsschnittHelper.GroupLaengsschnitt(bezeichnung, kommentar, laengsschnittDefintion);

        public bool CheckIsDbAvailable() => laengsschnittHelper.CheckIsDbAvailable();

        /// <summary>The first selected node other than skipThisNode; with none, the upper node of the first selected link.</summary>
        public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode) =>
            Manager.GetListeSelektiert<MapNode>().FirstOrDefault(k => k.Name != skipThisNode)?.Name ?? Manager.GetListeSelektiert<MapLink>().FirstOrDefault()?.NodeOben?.Name ?? string.Empty;

        /// <summary>The first selected node other than skipThisNode; with none, the lower node of the first selected link.</summary>
        public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode) =>
            Manager.GetListeSelektiert<MapNode>().FirstOrDefault(k => k.Name != skipThisNode)?.Name ?? Manager.GetListeSelektiert<MapLink>().FirstOrDefault()?.NodeUnten?.Name ?? string.Empty;

        public void SelectLinksInNetzansicht(List<string> listeLinks) => Manager.SelectLinksInNetzansicht(listeLinks);

        public void DeSelectLinksInNetzansicht(List<string> listeLinks) => Manager.DeSelectLinksInNetzansicht(listeLinks);

        public void DeSelectAllLinksInNetzansicht() => Manager.DeSelectAllLinksInNetzansicht();

        public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName) =>
            Manager.GetElementByName(linkName, EObjekttyp.Kante) is MapLink link ? new LSKante(link) : null;

        public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName) =>
            Manager.GetElementByName(nodeName, EObjekttyp.Knoten) is MapNode knoten ? new LSKnoten(knoten) : null;

        /// <summary>The links of the node other than linkKnown; without a node, all links of the net.</summary>
        public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown) =>
            node == null ? Manager.GetNetzansichtEdges().ToList() : node.ListIthwLinks.Where(l => !l.IsLinkEqual(linkKnown)).Select(l => l.Name).ToList();

        public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt) => laengsschnittHelper.SaveProjEinstPathInDB(fileName, projEinstellgLaengsschnitt);

        public void DeleteProjEinstPathInDB(string relDateipfad) => laengsschnittHelper.DeleteProjEinstPathInDB(relDateipfad);

        public string GetIsRelDateipfadLaengsschnittdateiValid() => laengsschnittHelper.GetIsRelDateipfadLaengsschnittdateiValid();

        /// <summary>A link of the map as the section window walks the net (as 086's NetzansichtLSLink for the model's links).</summary>
        private sealed class LSKante : IEvdaniaNetzansichtLSLink
        {
            internal readonly MapLink Link;
            internal LSKante(MapLink link) { Link = link; }
            public string Name => Link.Name;
            public IEvdaniaNetzansichtLSNode FromEvdaniaNode => Link.NodeOben == null ? null : new LSKnoten(Link.NodeOben);
            public IEvdaniaNetzansichtLSNode ToEvdaniaNode => Link.NodeUnten == null ? null : new LSKnoten(Link.NodeUnten);
            public bool IstRohr => Link is MapHaltung;
            public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink) => (otherLink as LSKante)?.Link == Link;
        }

        /// <summary>A node of the map with its links.</summary>
        private sealed class LSKnoten : IEvdaniaNetzansichtLSNode
        {
            private readonly MapNode knoten;
            internal LSKnoten(MapNode knoten) { this.knoten = knoten; }
            public string Name => knoten.Name;
            public List<IEvdaniaNetzansichtLSLink> ListIthwLinks => knoten.GetLinks().Select(l => (IEvdaniaNetzansichtLSLink)new LSKante(l)).ToList();
            public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode) => (otherNode as LSKnoten)?.knoten == knoten;
        }

        #endregion
    }
}
