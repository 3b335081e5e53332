/*
 * Defines a GoDiagram node for a network view, plus a small outlined debug rectangle. Each node
 * takes its size, colour and border from product settings, builds its context menu through a menu
 * handler, and composes its tooltip from shaft rows read from the current database. Colour changes
 * are reported to the network view before and after the brush changes. Two static helpers find a
 * node by name and collect paths between two nodes by depth-first search. Tooltip tables are
 * cached in static fields shared by all nodes and reloaded when the current database object
 * differs from the one recorded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Northwoods.Go;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using Evdania.Gui.Controls;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Draws a plain outline with a 0.5 wide pen in the given colour, placed at the location and
    /// size of the given rectangle.
    /// </summary>
    public class MyDebugGoRectangle : GoRectangle
    {
        public MyDebugGoRectangle(RectangleF rect, Color color)
            : base()
        {
            Pen = new System.Drawing.Pen(Color.FromArgb(color.A, color.R, color.G, color.B), 0.5f);
            this.Position = rect.Location;
            this.Size = rect.Size;
        }
    }  

    /// <summary>
    /// Node whose identity for lookups, paths and menus is its Name string, with Art as a display
    /// category and ElementtypNummer choosing its default colour.
    /// </summary>
    public class DiagramNode : GoBasicNode, IEvdaniaNetzElement, IEvdaniaNetzansichtLSNode
    {
        /// <summary>
        /// Set first in the constructor, because ResetColor and SetSize read colours, sizes and the
        /// border flag from it.
        /// </summary>
        private ProduktabhaengigeEinstellung prodEinst;
        private string m_Art;
        private string m_Name;
        private int m_ElementtypNummer;
        private DiagramMenuHandler menu;
        private string stdTooltipText;

        /// <summary>
        /// Static caches shared by every node. Rows are keyed or matched by their NAME column
        /// against m_Name.
        /// </summary>
        private static Dictionary<string, DataRow> _dictTooltipExtran;
        private static DataTable _dtTooltipExtran;
        private static DataTable _dtTooltipTypeElse;
        private static System.Drawing.Pen emptyPen = new System.Drawing.Pen(Color.Empty);
        /// <summary>
        /// These record which database object each cache was loaded from, so a changed
        /// AktuelleDatenbank forces a reload.
        /// </summary>
        private static DatenbankManager tooltipDB = null;
        private static DatenbankManager tooltipElseDB = null;

        public string Art
        {
            get { return m_Art; }
            set { m_Art = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int ElementtypNummer
        {
            get { return m_ElementtypNummer; }
            set { m_ElementtypNummer = value; }
        }

        internal DiagramMenuHandler MenueHandler
        {
            get { return menu; }
        }

        public string StandardTooltipText
        {
            get { return stdTooltipText; }
        }

        /// <summary>
        /// Order matters here: the element type number must be stored before ResetColor looks up
        /// its colour, and Art and Name must be set before the tooltip is built. A node whose name
        /// is listed in DictKnotenFarbe gets that colour and the larger coloured size instead of
        /// the type default.
        /// </summary>
        public DiagramNode(NetzansichtView view, int ElementtypNumber, string art, string name, List<XmlNode> diagramme, Dictionary<int, XmlNode> infos)
        {
            prodEinst = view.Einstellungen;
            this.AutoRescales = true;
            this.SetSizeKeepingLocation(new SizeF(prodEinst.KnotenSize, prodEinst.KnotenSize));
            Port.Style = GoPortStyle.None;
            m_ElementtypNummer = ElementtypNumber;
            ResetColor();
            // Gives the fore brush the same type colour as the main brush.
            Shape.BrushForeColor = Shape.BrushColor;
            if (!prodEinst.KnotenMitUmrandung)
            {
                // Replaces the border pen with a pen of Color.Empty when the settings ask for
                // nodes without an outline.
                base.Pen = emptyPen;
            }
            m_Art = art;
            m_Name = name;
            menu = new DiagramMenuHandler(ElementtypNumber, name, diagramme, infos);
            if (ViewerManager.Manager.AktuelleDatenbank.DictKnotenFarbe.ContainsKey(name))
            {
                Shape.BrushColor = ViewerManager.Manager.AktuelleDatenbank.DictKnotenFarbe[name];
                SetSize(prodEinst.KnotenSizeEingefaerbt);
            }
            UpdateTooltipText();
        }

        /// <summary>
        /// Starts from "Art: Name" and adds levels only for nodes whose Art is "Schacht". Any
        /// exception, such as a name missing from the EXTRAN dictionary, is swallowed, and the
        /// finally block still assigns whatever text was built so far.
        /// </summary>
        private void UpdateTooltipText()
        {
            stdTooltipText = m_Art + ": " + m_Name;
            try
            {
                if (m_Art.Equals("Schacht"))
                {
                    if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname.Equals("EXTRAN"))
                    {
                        // Indexing by name throws KeyNotFoundException when the shaft has no
                        // MAXWERTSCHACHT row; the catch below then leaves the plain "Art: Name"
                        // text.
                        DataRow row = DictTooltipExtran[m_Name];
                        double wasserstand, wasserstandSohle;
                        if (double.TryParse(row["WASSERSTAND"].ToString(), out wasserstand) && double.TryParse(row["WASSERSTANDSOHLE"].ToString(), out wasserstandSohle))
                        {
                            // Both values are formatted with "N02" in the current culture. For
                            // example, 101.5 and 2.25 give "Schacht: S1", then "  101.50 m NN",
                            // then "  2.25 m" on separate lines.
                            stdTooltipText = stdTooltipText + "\n  " + wasserstand.ToString("N02") + " m NN\n  " + wasserstandSohle.ToString("N02") + " m";
                        }
                    }
                    else
                    {
                        // Linear scan of the SCHACHT rows; only the first row with a matching NAME
                        // is used.
                        foreach (DataRow row in TooltipTypeElseFilled.Rows)
                        {
                            string rowName = row["NAME"].ToString();
                            if (rowName.Equals(m_Name))
                            {
                                double deckelhoehe, sohlhoehe;
                                if (!double.TryParse(row["DECKELHOEHE"].ToString(), out deckelhoehe) || !double.TryParse(row["SOHLHOEHE"].ToString(), out sohlhoehe))
                                {
                                    // If either height fails to parse, the scan stops and the
                                    // tooltip keeps only the base text.
                                    break;
                                }
                                stdTooltipText = stdTooltipText + "\n  " + Properties.Resources.Deckelhoehe_AbkFuerTooltip + "\t" + deckelhoehe.ToString("N02") + "\n  " + Properties.Resources.Sohlhoehe_AbkFuerTooltip + "\t" + sohlhoehe.ToString("N02");
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                ToolTipText = stdTooltipText;
            }
        }

        /// <summary>
        /// Replaces the handler so that later context menus use the new diagram and info lists.
        /// </summary>
        public void ResetMenueHandler(List<XmlNode> diagramme, Dictionary<int, XmlNode> infos)
        {
            menu = new DiagramMenuHandler(m_ElementtypNummer, m_Name, diagramme, infos);
        }

        /// <summary>
        /// With exactly one selected object, this node's own handler builds the menu. With several,
        /// each selected DiagramNode becomes a submenu titled "Art: Name", added in the order of
        /// Selection.Backwards. Objects that are not DiagramNodes, and nodes whose handler returns
        /// null items, get no entry.
        /// </summary>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            if (view.Selection.Count == 1)
            {
                return menu.GetContextMenu(view);
            }
            GoContextMenu contextMenu = new GoContextMenu(view);
            foreach (GoObject goObj in view.Selection.Backwards)
            {
                string text = "";
                List<MenuItem> items = null;
                DiagramNode node = goObj as DiagramNode;
                if (node != null)
                {
                    text = node.Art + ": " + node.Name;
                    items = node.menu.GetContextMenuItems(view);
                }
                if (items != null)
                {
                    MenuItem parentItem = new MenuItem(text);
                    contextMenu.MenuItems.Add(parentItem);
                    foreach (MenuItem item in items)
                    {
                        parentItem.MenuItems.Add(item);
                    }
                }
            }
            return contextMenu;
        }

        /// <summary>
        /// The view is told about the old colour while it is still set, and about the new one after
        /// it is applied. Nothing is reported when the colour is unchanged. The size is reset to
        /// the normal node size in either case.
        /// </summary>
        public void ResetColor()
        {
            Color farbe = prodEinst.getKnotenFarbe(m_ElementtypNummer);
            if (farbe != Shape.BrushColor)
            {
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeAufgegeben(this);
                }
                Shape.BrushColor = farbe;
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeErhalten(this);
                }
            }
            SetSize(prodEinst.KnotenSize);
        }

        /// <summary>
        /// Works like ResetColor with a caller-supplied colour, but always switches to the larger
        /// coloured-node size.
        /// </summary>
        public void SetColor(Color farbe)
        {
            if (farbe != Shape.BrushColor)
            {
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeAufgegeben(this);
                }
                Shape.BrushColor = farbe;
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeErhalten(this);
                }
            }
            SetSize(prodEinst.KnotenSizeEingefaerbt);
        }

        /// <summary>
        /// Linear search over the document's objects that returns the first DiagramNode with an
        /// equal Name, or null if none matches.
        /// </summary>
        public static DiagramNode FindNode(string name, GoDocument document)
        {
            foreach (GoObject goObj in document)
            {
                DiagramNode node = goObj as DiagramNode;
                if (node != null && node.Name == name)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search in which listeKnoten and listeKanten act as the current path stacks,
        /// shared by every recursive call. Found paths are reported through gefundenePfade, and
        /// grenzeErreicht is set when the 50-edge limit cuts the search short. Callers may pass
        /// null lists, which are created here.
        /// </summary>
        public static bool GetListPaths(DiagramNode start, DiagramNode ende, bool nurRohre, List<string> listeKnoten, List<string> listeKanten, DiagramLink prevKante, ref List<Netzpfad> gefundenePfade, ref bool grenzeErreicht)
        {
            bool gefunden = false;
            if (listeKanten == null)
            {
                listeKanten = new List<string>();
            }
            if (listeKnoten == null)
            {
                listeKnoten = new List<string>();
            }
            // Reaching the target as start ends the branch; the path to it was already recorded by
            // the caller.
            if (start == ende)
            {
                return false;
            }
            // Visiting a node already on the current path would form a cycle.
            if (listeKnoten.Contains(start.Name))
            {
                return false;
            }
            listeKnoten.Add(start.Name);
            foreach (IGoLink link in start.Links)
            {
                DiagramLink kante = link as DiagramLink;
                // Skipping the edge just travelled keeps the search from going straight back.
                if (kante == null || prevKante == kante)
                {
                    continue;
                }
                IGoNode nachbar = null;
                if (kante.FromNode == start)
                {
                    nachbar = kante.ToNode;
                }
                else if (kante.ToNode == start)
                {
                    nachbar = kante.FromNode;
                }
                if (nachbar == null)
                {
                    continue;
                }
                if (!(nachbar is DiagramNode))
                {
                    continue;
                }
                if (listeKnoten.Contains((nachbar as DiagramNode).Name))
                {
                    continue;
                }
                // When nurRohre is set, only edges with ElementtypNummer 0 are followed.
                if (nurRohre && kante.ElementtypNummer != 0)
                {
                    continue;
                }
                if (listeKanten.Contains(kante.Name))
                {
                    // Meeting an edge that is already on the path abandons every remaining link of
                    // this node.
                    return false;
                }
                listeKanten.Add(kante.Name);
                if (nachbar == ende)
                {
                    listeKnoten.Add(ende.Name);
                    gefunden = true;
                    if (gefundenePfade == null)
                    {
                        gefundenePfade = new List<Netzpfad>();
                    }
                    // The path is snapshotted into new lists, because the shared stacks are
                    // unwound again afterwards.
                    Netzpfad pfad = new Netzpfad(new List<string>(listeKnoten.ToArray()), new List<string>(listeKanten.ToArray()));
                    gefundenePfade.Add(pfad);
                }
                // Backtracking example: from A over edge k1 to B, the stacks become nodes [A,B]
                // and edges [k1]. After the call for B returns, the node count 2 equals the edge
                // count 1 plus 1, so B is popped, then k1.
                if (listeKanten.Count < 50)
                {
                    gefunden = GetListPaths(nachbar as DiagramNode, ende, nurRohre, listeKnoten, listeKanten, kante, ref gefundenePfade, ref grenzeErreicht);
                    if (!gefunden)
                    {
                        if (listeKnoten.Count == listeKanten.Count + 1)
                        {
                            listeKnoten.RemoveAt(listeKnoten.Count - 1);
                        }
                        if (listeKanten.Count > 0)
                        {
                            listeKanten.RemoveAt(listeKanten.Count - 1);
                        }
                    }
                }
                else
                {
                    // At the limit, the edge count is 50. Popping the newest edge leaves 49, and
                    // the node stack holds 51 only if ende was just appended, so only then is a
                    // node removed.
                    if (listeKanten.Count > 0)
                    {
                        listeKanten.RemoveAt(listeKanten.Count - 1);
                    }
                    if (listeKnoten.Count == listeKanten.Count + 2)
                    {
                        listeKnoten.RemoveAt(listeKnoten.Count - 1);
                    }
                    grenzeErreicht = true;
                    return false;
                }
            }
            return gefunden;
        }

        /// <summary>
        /// Collects the names of all links at the node except kanteKnown. Every link is expected to
        /// be a DiagramLink. A null node gives an empty list.
        /// </summary>
        internal static List<string> GetAlleAnderenKanten(DiagramNode knoten, DiagramLink kanteKnown)
        {
            List<string> kanten = new List<string>();
            if (knoten != null)
            {
                foreach (IGoLink link in knoten.Links)
                {
                    GoLabeledLink kante = (GoLabeledLink)link;
                    if (kanteKnown == null || kante != kanteKnown)
                    {
                        kanten.Add((kante as DiagramLink).Name);
                    }
                }
            }
            return kanten;
        }

        public string GetNetzElementToolTip(GoView view)
        {
            return this.GetToolTip(view);
        }

        public void SetNetzElementToolTip(string tooltipText)
        {
            ToolTipText = tooltipText;
        }

        public void ResetTooptip()
        {
            UpdateTooltipText();
        }

        /// <summary>
        /// Skips work when the height already matches. It restores Location after resizing so the
        /// node's reference point stays where it was.
        /// </summary>
        private void SetSize(float size)
        {
            if (size != Shape.Size.Height)
            {
                PointF location = this.Location;
                Shape.Size = new SizeF(size, size);
                this.Location = location;
            }
        }

        /// <summary>
        /// Rebuilt when it is empty or the database has changed. Add throws on a duplicate NAME,
        /// which UpdateTooltipText catches. tooltipDB is set only after the loop, so the table
        /// getter sees the same changed database and reloads in the same rebuild.
        /// </summary>
        private Dictionary<string, DataRow> DictTooltipExtran
        {
            get
            {
                if (_dictTooltipExtran == null || ViewerManager.Manager.AktuelleDatenbank != tooltipDB)
                {
                    _dictTooltipExtran = new Dictionary<string, DataRow>();
                    foreach (DataRow row in TooltipTypeExtran.Rows)
                    {
                        _dictTooltipExtran.Add(row["NAME"].ToString(), row);
                    }
                    tooltipDB = ViewerManager.Manager.AktuelleDatenbank;
                }
                return _dictTooltipExtran;
            }
        }

        private DataTable TooltipTypeExtran
        {
            get
            {
                if (_dtTooltipExtran == null || ViewerManager.Manager.AktuelleDatenbank != tooltipDB)
                {
                    _dtTooltipExtran = ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, WASSERSTAND, WASSERSTANDSOHLE FROM MAXWERTSCHACHT");
                }
                return _dtTooltipExtran;
            }
        }

        private DataTable TooltipTypeElseFilled
        {
            get
            {
                // This is reloaded only when the database differs from the one it was last
                // queried from.
                if (_dtTooltipTypeElse == null || ViewerManager.Manager.AktuelleDatenbank != tooltipElseDB)
                {
                    _dtTooltipTypeElse = ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, DECKELHOEHE, SOHLHOEHE FROM SCHACHT");
                    tooltipElseDB = ViewerManager.Manager.AktuelleDatenbank;
                }
                return _dtTooltipTypeElse;
            }
        }

        /// <summary>
        /// Lists the node's links that implement the line-section link interface; every link is
        /// cast to GoLabeledLink first.
        /// </summary>
        public List<IEvdaniaNetzansichtLSLink> ListIthwLinks
        {
            get
            {
                List<IEvdaniaNetzansichtLSLink> links = new List<IEvdaniaNetzansichtLSLink>();
                foreach (IGoLink link in this.Links)
                {
                    GoLabeledLink kante = (GoLabeledLink)link;
                    if (kante is IEvdaniaNetzansichtLSLink)
                    {
                        links.Add(kante as IEvdaniaNetzansichtLSLink);
                    }
                }
                return links;
            }
        }

        public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode)
        {
            // Compares references, so only the very same node object counts as equal.
            return this == otherNode;
        }
    }
}
