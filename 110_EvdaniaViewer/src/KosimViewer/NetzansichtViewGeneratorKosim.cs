/*
 * Builds the Kosim network view from two SQL queries in the view's configuration node. First each
 * node row becomes a DiagramNodeKosim that is added to the view document. Then each link row
 * becomes a DiagramLinkKosim that is attached to a node. The node pass fills a dictionary from
 * target ID to viewer node, and the link pass reads it, so nodes must be loaded before links. Each
 * placed node grows the view's Ausdehnung, and the zoom scale is remembered at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;
using Evdania.Basestructures;
using Evdania.IO.Logger;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.ManagerInterface;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
    /// <summary>
    /// Kosim-specific generator that overrides loadViewerElements; it has no state of its own
    /// beyond the _View and _LayerDict fields of the base class.
    /// </summary>
    public class NetzansichtViewGeneratorKosim : NetzansichtViewGenerator
    {
        #region PUBLIC CONSTRUCTOR

        public NetzansichtViewGeneratorKosim(NetzansichtView netzansichtView)
            : base(netzansichtView) { }

        #endregion

        #region PUBLIC METHODS

        #region loadViewerElements

        /// <summary>
        /// Die Viewerelemente (Knoten und Verknüpfungen) werden ausgelesen und in die Netzansicht eingefügt.
        /// </summary>
        /// <returns>bool</returns>
        public override bool loadViewerElements(bool erzwingeNeuzeichnen, bool isNetzGelesen, XmlNode node, bool keepEELState,
                                                bool returnToLastZoomScaleState, DarstellungEinstellungen darstellungEinstellungen)
        {
            // Only a forced redraw clears the document and rereads the view settings; without it
            // the nodes and links read below are added to whatever the document already holds.
            if (erzwingeNeuzeichnen)
            {
                _View.Document.Clear();

                _View.ReadNetzansichtsEinstellungen();
            }

            // Netzansicht neu Init'en
            _View.InitNetzansichtView(!returnToLastZoomScaleState);

            // bestimmen, ob Einfärben möglich ist (Konfigabhängig)
            if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Einfaerben").Count > 0
                   || ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Einfaerben").Count > 0)
            {
                // Colouring is enabled when the current mode's config has an Einfaerben entry
                // under either Kanten or Knoten.
                _View.HatEinfaerben = true;
            }
            else
            {
                _View.HatEinfaerben = false;
            }

            // Die Ausdehnung richtet sich nach den Knoten. Knoten mit Koordinaten=0 werden so nicht ignoriert.
            ViewerManager.Manager.ViewManager.Ignoriere0Koordinaten = false;

            // Knotendiagramme holen
            List<XmlNode> knotenDiagramme = new List<XmlNode>();

            // Kantendiagramme holen
            List<XmlNode> kantenDiagramme = new List<XmlNode>();

            // Knoteninfos holen
            List<MenuInfoNode> knotenInfos = new List<MenuInfoNode>();

            // Kanteninfos holen
            List<MenuInfoNode> kantenInfos = new List<MenuInfoNode>();

            // These four lists are read once and passed to every node's or link's Init.
            knotenDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenDiagramme();

            knotenInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenInfos();

            kantenDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenDiagramme();

            kantenInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenInfos();


            // um bei der Erstellung der Netzansichtsknoten anhand zugehöriger Verknüpfungen die Erstellung des Connectionknotens zu erleichtern, wird eine Zielknotendictionary angelegt
            Dictionary<int, IViewerNode> zieldict = new Dictionary<int, IViewerNode>();

            // A blank database name stops the load here and returns false, after the document may
            // already have been cleared and the view reinitialised.
            if (string.IsNullOrWhiteSpace(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseName))
            {

                return false;
            }

            //Hier geht's im Datensatz einzelweise einmal durch die Knoten 

            XmlNode knotensql = node.SelectSingleNode("Knoten/SQL");
            // Expected node columns: 0 element type, 1 number, 2 name offset, 3 target ID, 4 name,
            // 6 and 7 coordinates; KosimNodeValues reads further values from the same row.
            DbDataReader oleReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(knotensql.InnerText);
            while (oleReader.Read())
            {
                int nElementTyp = oleReader.GetInt32(0);
                string sNr = oleReader.GetString(1).Trim();

                int nID = nElementTyp;
                int nKlarName = oleReader.GetInt32(2);
                // A name offset of -1 or less leaves the ID as the element type; otherwise the two
                // are added, e.g. type 2 with offset 10 gives nID 12.
                if (nKlarName > -1)
                {
                    nID = nElementTyp + nKlarName;
                }
                int nIDZiel = oleReader.GetInt32(3);
                string sName = oleReader.GetString(4).Trim();

                DiagramNodeKosim<KosimViewerNode> diagrammKnoten = null;

                try
                {
                    try
                    {
                        // A NULL coordinate counts as 0.
                        double x = 0, y = 0;
                        if (!oleReader.IsDBNull(6))
                            x = oleReader.GetDouble(6);

                        if (!oleReader.IsDBNull(7))
                            y = oleReader.GetDouble(7);

                        KosimNodeValues values = new KosimNodeValues(oleReader);
                        // The area filter runs only when the combined ID is 2, the value of
                        // Flaeche in KosimViewerNode_ElementtypNummer; rejected rows are skipped
                        // before any diagram object is created.
                        if (nID == 2 && !FilterFlaeche(values))
                            continue;

                        diagrammKnoten = new DiagramNodeKosim<KosimViewerNode>(_View, nID, sNr, sName, values);
                        if (diagrammKnoten.Node != null)
                            _View.Document.Add(diagrammKnoten.Node);

                        // DiagramNode execute layout
                        diagrammKnoten.Init(
                                knotenDiagramme,
                                knotenInfos);

                        // A node with a zero coordinate is rejected only when the view ignores
                        // zero coordinates. The exception jumps to the catch below, so the node
                        // stays out of Ausdehnung and out of the target dictionary.
                        if (x == 0 || y == 0)
                        {
                            if (_View.Ignoriere0Koordinaten)
                            {
                                throw new ArgumentOutOfRangeException();
                            }
                        }
                        _View.Ausdehnung.Add(x, y);

                        // Add throws on a repeated target ID. The inner catch then hides the node,
                        // which has already been added to the document.
                        zieldict.Add(nIDZiel, diagrammKnoten.AViewerNode);
                    }
                    catch (Exception)
                    {
                        // Any failure after construction leaves the node in the document but
                        // invisible.
                        if (diagrammKnoten != null)
                        {
                            diagrammKnoten.Visible = false;
                        }
                    }
                }
                catch (ArgumentException argex)
                {
                    // Logs the exception and warns that the node named sName appears twice in the
                    // view.
                    Logger.Log.Message(argex);
                    MessageBox.Show(string.Format(Resources.KnotenDoppeltInNetzansicht, sName), Resources.Warnung,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            oleReader.Close();

            //Und selbes nochmal für Verknüpfungen
            XmlNode verknuepfungenSQL = node.SelectSingleNode("Kanten/SQL");

            // Link columns are read in order: 0 element type, 1 number, 2 read but unused, 3 name,
            // and KosimLinkValues takes the rest from the row.
            oleReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(verknuepfungenSQL.InnerText);
            while (oleReader.Read())
            {
                int nElementTyp = oleReader.GetInt32(0);
                string sNr = oleReader.GetString(1).Trim();
                oleReader.GetInt32(2);
                string sName = oleReader.GetString(3);
                KosimLinkValues kantenValues = new KosimLinkValues(oleReader);

                DiagramLinkKosim diagrammKante = new DiagramLinkKosim(_View, nElementTyp, sNr, sName, kantenValues);
                diagrammKante.Init(
                    kantenDiagramme,
                    kantenInfos
                );

                IViewerNode targetNode = null;
                bool knotenTargetFound = true;
                // If the link's IdZiel maps to a KosimViewerNode with an inflow port, that port
                // becomes the link's ToPort; an unknown IdZiel drops the link entirely.
                if (zieldict.TryGetValue(kantenValues.IdZiel, out targetNode))
                {
                    var connections = targetNode as KosimViewerNode;
                    if (connections != null && connections.HasZulauf)
                        diagrammKante.ToPort = connections.Zulauf;
                }
                else
                {
                    knotenTargetFound = false;
                }

                if (knotenTargetFound)
                {

                    // Every loaded node is offered the link until one Connection call returns
                    // true; if none does, the link is not added.
                    foreach (var item in zieldict.Values)
                    {
                        var connItem = item as KosimViewerNode;
                        if (connItem != null)
                        {
                            knotenTargetFound = connItem.Connection(diagrammKante);
                            if (knotenTargetFound) break;
                        }
                    }
                }
                if (knotenTargetFound)
                {
                    _View.Document.Add(diagrammKante);
                }
            }
            oleReader.Close();

            // Stores the current zoom scale so that later zooming starts from this state.
            _View.RememberZoomScaleStatus(true);
            return true;
        }

        /// <summary>
        /// Returns false when both Position coordinates are zero or negative, or when FlaecheGebiet
        /// is set. For example, (0, 0) is rejected, while (5, -1) with an empty FlaecheGebiet is
        /// kept.
        /// </summary>
        private bool FilterFlaeche(KosimNodeValues kosimValues)
        {
            if(kosimValues.Position.X <= 0 && kosimValues.Position.Y <= 0)
                return false;

            if (!string.IsNullOrWhiteSpace(kosimValues.FlaecheGebiet))
                return false;

            return true;
        } 

        #endregion

        #endregion



    }
}
