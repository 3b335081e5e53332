/*
 * Wraps a GoDiagram node so the network view can color, resize, highlight, tooltip and search it,
 * while the wrapped node supplies name, type and color. `Node` must be assigned and `Init` called
 * before the menu or tooltip members are used, because `Init` builds the menu handler and the
 * standard tooltip. The coloring methods share `m_istEingefaerbt`, `BrushColorOld` and
 * `m_isEinfaerbungTempOff`, and each of them ends by resizing the node for its current state. A
 * one-second timer undoes a highlight and later restores any coloring that was active when the
 * highlight began. Static helpers find nodes by name, list paths between two nodes by depth-first
 * search and cache tooltip rows from the current database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Viewer.ManagerInterface;
using Evdania.Viewer.Core;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
    /// <summary>
    /// DiagrammKnoten
    /// </summary>
    internal abstract class DiagramNode<T>
        : IEvdaniaNetzElementEinfaerbbar, IEvdaniaNetzElement, Evdania.Viewer.ManagerInterface.IResetColor, IEvdaniaNetzansichtLSNode, IDiagramVisibleElement, IDiagramNode
        where T : GoNode, IViewerNode
    {
        #region Variablen

        // Festen Produktabhaengigkeit aus dem EVDANIA-Projekten
        protected FesteProduktabhaengeEinstellung festeProdEinst;
        /// <summary>
        /// Null until `Init` or `ResetMenueHandler` creates it, so `GetContextMenu` depends on one
        /// of them having run first.
        /// </summary>
        DiagramMenuHandler menu;
        protected string stdTooltipText;
        /// <summary>
        /// Remembered fill color, saved by `ResetColor` and `SwitchOff_Einfaerbung` and put back by
        /// `SwitchOn_Einfaerbung`.
        /// </summary>
        private Color BrushColorOld;

        // Diese Eigenschaft wird bei der Einfaerbung gesetzt, damit der Farbwert zurueckgesetzt werden kann
        protected bool m_istEingefaerbt = false;

        /// <summary>
        /// Its `IsStateHighDocScale`, `DocScale`, `HavePerformanceIssue` and `IsNeuzeichnenRunning`
        /// decide node sizes, pens and whether the fast resize path is used.
        /// </summary>
        protected readonly NetzansichtView m_view;

        #endregion        

        #region Konstruktoren

        /// <summary>
        /// Must be set before almost any other member is used, because they all read it directly or
        /// through `AViewerNode`.
        /// </summary>
        public GoNode Node { get; set; }
        /// <summary>
        /// Uses `as`, so this is null when `Node` does not implement `IViewerNode`, and the
        /// properties below then fail when they dereference it.
        /// </summary>
        public IViewerNode AViewerNode { get { return Node as IViewerNode; } }
        public string Art
        {
            get { return AViewerNode.Art; }
        }
        public string Name
        {
            get { return AViewerNode.Name; }
        }
        public int ElementtypNummer
        {
            get { return AViewerNode.ElementtypNummer; }
        }
        public bool Visible
        {
            get { return Node.Visible; }
            set { Node.Visible = value; }
        }

        public DiagramMenuHandler MenueHandler { get { return menu; } }
        public string StandardTooltipText { get { return stdTooltipText; } }
        /// <summary>
        /// Stores the position as the node's origin so that `SetSizeAkkurat` can move the node back
        /// there after a resize.
        /// </summary>
        public void SetLocation(double x, double y)
        {
            AViewerNode.SetLocation(x, y);
            originX = x;
            originY = y;
        }

        /// <summary>
        /// Both stay null until `SetLocation` runs; while they are null, no snap back to the origin
        /// happens.
        /// </summary>
        protected double? originX = null;
        protected double? originY = null;
        public DiagramNode(NetzansichtView view, int elementtypNumber, string art, string name)
        {
            this.m_view = view;
            this.festeProdEinst = view.FesteEinstellungen;
        }

        #endregion

        #region Methoden
        /// <summary>
        /// Only a `GoBasicNode` gets the visual setup: size from the settings, no port, and the
        /// current fill copied into the outline color before anything is recolored. `ResetColor`
        /// then applies the configured type color at standard size. After that, a per-name entry in
        /// the current database's color dictionary overrides it and marks the node as colored. The
        /// menu and tooltip are built last, whatever the node type.
        /// </summary>
        internal void Init(List<XmlNode> diagramme, List<MenuInfoNode> infos)
        {
            if (Node is GoBasicNode node)
            {
                node.AutoRescales = true;
                node.SetSizeKeepingLocation(new SizeF(festeProdEinst.KnotenSize, festeProdEinst.KnotenSize));
                node.Port.Style = GoPortStyle.None;

                // Festlegung der Farbe der Umrandung der Knoten (Empfangspfad)
                node.Shape.BrushForeColor = node.Shape.BrushColor;
                ResetColor();
                // Looked up by `Name`; when there is no entry, the node keeps the type color from
                // the settings.
                if (ViewerManager.Manager.AktuelleDatenbank.DictKnotenFarbe.ContainsKey(Name))
                {
                    node.Shape.BrushColor = ViewerManager.Manager.AktuelleDatenbank.DictKnotenFarbe[Name].EvdaniaColor.GetColor();
                    SetSize(einfaerben: true);
                }
            }
            
            menu = new DiagramMenuHandler(ElementtypNummer, Name, diagramme, infos);

            UpdateTooltipText();
        }

        /// <summary>
        /// Builds the text as type, colon, name, for example Art "A" and Name "N1" give "A: N1".
        /// Overrides can extend it, and `ResetTooptip` calls it again.
        /// </summary>
        protected virtual void UpdateTooltipText()
        {
            stdTooltipText = AViewerNode.Art + ": " + AViewerNode.Name;
            Node.ToolTipText = stdTooltipText;
        }

        #region IDiagramNode Members

        /// <summary>
        /// Rebuilds the handler from new diagram and info lists, in the same way `Init` does.
        /// </summary>
        public void ResetMenueHandler(List<XmlNode> diagramme, List<MenuInfoNode> infos) { menu = new DiagramMenuHandler(ElementtypNummer, Name, diagramme, infos); }
        public GoContextMenu GetContextMenu(GoView view)
        {
            return menu.GetContextMenu(view);
        }

        /// <summary>
        /// When the node has no label, nothing changes.
        /// </summary>
        internal void SetTextcolor()
        {
            if (Node.Label != null)
            {
                Node.Label.TextColor = System.Drawing.Color.Black;
            }
        }
        /// <summary>
        /// Restores the color from the settings and the standard size, then records the resulting
        /// node color as the color to restore later.
        /// </summary>
        public void ResetColor()
        {
            ResetColorInNetzansicht();            
            BrushColorOld = AViewerNode.GetColor();
        }
        /// <summary>
        /// The view is told before the change that the old color is given up and after it that the
        /// new color is held, but only when the color really differs. The size and label color are
        /// reset whether or not the color changed.
        /// </summary>
        private void ResetColorInNetzansicht()
        {
            Color farbe = GetFarbeAusEinstellungen();
            if (farbe != AViewerNode.GetColor())
            {
                // Farbinfo aufgeben // Mglw bestehenden Bezug aufgeben, (und aktualisieren im View)
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ((NetzansichtView)ViewerManager.Manager.Netzansicht).InfoFarbeAufgegeben(this);
                }
                AViewerNode.ResetColor(farbe);
                // Neue Farbinfo hinzufügen (und im View hinzufügen? falls es kein fester Prodabhängigkzeit gibt)
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ((NetzansichtView)ViewerManager.Manager.Netzansicht).InfoFarbeErhalten(this);
                }
            }
            // Passing false clears `m_istEingefaerbt`, so the node goes back to the uncolored
            // standard size.
            SetSize(einfaerben: false);
            SetTextcolor();
        }
        /// <summary>
        /// Setzt die angegebene Farbe, ohne die vorherige Farbe zu berücksichtigen, im Unterschied
        /// zu ResetColor()
        /// </summary>
        /// <param name="farbe"></param>
        public void SetColor(Color farbe)
        {
            // Uses the same pattern as `ResetColorInNetzansicht`: the view is notified around the
            // change, and only when the color differs.
            if (farbe != AViewerNode.GetColor())
            {
                // Farbinfo aufgeben // Mglw bestehenden Bezug aufgeben, (und aktualisieren im View)
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ((NetzansichtView)ViewerManager.Manager.Netzansicht).InfoFarbeAufgegeben(this);
                }
                AViewerNode.SetColor(farbe);
                // Neue Farbinfo hinzufügen (und im View hinzufügen? falls es kein fester Prodabhängigkzeit gibt)
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ((NetzansichtView)ViewerManager.Manager.Netzansicht).InfoFarbeErhalten(this);
                }
            }
            // Runs even when the color was already set, so the node is always marked as colored
            // and resized to the colored size.
            SetSize(einfaerben: true);
            SetTextcolor();
        }

        #region Einfärbung von aussen abschalten/anschalten
        /// <summary>
        /// Die Methode schaltet die Einfärbung, die für einzelne selectierte Knoten explizit eingestellt wurden, für den aktuellen Moment aus (ohne die Zuweisung zur einfärbung zu löschen)
        /// </summary>
        /// <param name="suppressChangeInNetzansicht"></param>
        public void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht)
        {
            // A node without coloring has nothing to switch off, and `BrushColorOld` stays
            // unchanged.
            if (!m_istEingefaerbt)
            {
                return;
            }

            // Saves the active coloring so that `SwitchOn_Einfaerbung` can apply it again.
            BrushColorOld = AViewerNode.GetColor();
            // When suppressed, only the color is remembered. The temp-off flag stays false, so a
            // later `SwitchOn_Einfaerbung` does nothing.
            if (!suppressChangeInNetzansicht)
            {
                m_isEinfaerbungTempOff = true;
                // Through `SetSize(false)` this also clears `m_istEingefaerbt`, which is why
                // `SwitchOn_Einfaerbung` has to go through `SetColor`.
                ResetColorInNetzansicht();
            }
        }

        /// <summary>
        /// Acts only after a switch-off that was not suppressed. The flag is cleared before
        /// `SetColor`, which marks the node as colored again.
        /// </summary>
        public void SwitchOn_Einfaerbung()
        {
            if (m_isEinfaerbungTempOff)
            {
                m_isEinfaerbungTempOff = false;
                SetColor(BrushColorOld);
            }
        }
        bool m_isEinfaerbungTempOff = false;

        #endregion
        
        #region Umgang mit zu hohem DocScale / DisplayStates

        /// <summary>
        /// Element wird in kleinerer Größe gezeichnet, weil die DocScale zu hoch ist
        /// </summary>
        public void SwitchOff_DisplayStateHighDocScale()
        {
            // The size chosen depends on `m_view.IsStateHighDocScale` when the call is made, not
            // on which of the two methods is called; both only reapply the current size.
            SetSize(m_istEingefaerbt);
        }
        /// <summary>
        /// Element wird nicht mehr notwendigerweise in kleinerer Größe gezeichnet
        /// </summary>
        /// <param name="suppressChangeInNetzansicht"></param>
        public void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht)
        {
            // With suppression, the node keeps its present size until something else resizes it.
            if (suppressChangeInNetzansicht)
            {
                return;
            }

            SetSize(m_istEingefaerbt);
        }

        #endregion

        /// <summary>
        /// Scans the document's objects in order and returns the first one that is an `IViewerNode`
        /// with a matching name. With duplicate names the first match wins; null is returned when
        /// nothing matches.
        /// </summary>
        public static IViewerNode FindNode(string name, GoDocument document)
        {
            foreach (GoObject tmp in document)
            {
                if (tmp is IViewerNode && (tmp as IViewerNode).Name == name)
                {
                    return (tmp as IViewerNode);
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same scan as `FindNode`, but returns the `NodeDaten` of the first match instead
        /// of the node.
        /// </summary>
        public static IDiagramNode FindDiagramNode(string name, GoDocument document)
        {
            foreach (GoObject tmp in document)
            {
                if (tmp is IViewerNode && (tmp as IViewerNode).Name == name)
                {
                    return (tmp as IViewerNode).NodeDaten;
                }
            }
            return null;
        }
	    /// <summary>
        /// Diese Methode ermittelt alle Pfade zwischen dem aktuellen Knoten
        /// und dem Zielknoten ende.
	    /// </summary>
	    public static bool GetListPaths(IViewerNode start, IViewerNode ende, bool nurRohre, List<string> listeKnoten, List<string> listeKanten, DiagramLink prevKante, ref List<Netzpfad> gefundenePfade, ref bool grenzeErreicht)
	    {
            // `listeKnoten` and `listeKanten` hold the current path as stacks shared by every
            // recursion level, and `prevKante` is the edge used to arrive here. Example with a
            // single edge e1 from S to E: the lists become [S,E] and [e1], a copy is stored, the
            // recursive call at E returns false, and the caller pops E and e1, leaving both lists
            // empty.
            if (start == null || ende == null) return false;
            
            bool result = false;

            if (listeKanten == null)
            {
                listeKanten = new List<string>();
            }
            if (listeKnoten == null)
            {
                listeKnoten = new List<string>();
            }

            // This is the case the recursive call hits right after the target has been reached.
            // Its false result makes the caller pop the target and its edge.
            if (start == ende)
            {
                return false;
            }
                                
            // A node already on the current path is not entered again, which keeps the search from
            // going round in cycles.
            if (listeKnoten.Contains(start.Name))
            {
                return false;
            }
            listeKnoten.Add(start.Name);
            GoNodeLinkEnumerator enumer = ((GoNode)start).Links.GetEnumerator();
            while (enumer.MoveNext())
	        {
                GoLabeledLink link = (GoLabeledLink)enumer.Current;
		        if (link is DiagramLink)
		        {
			        DiagramLink kante = link as DiagramLink;
			        // Skips the edge just travelled, so the search does not go straight back to
			        // the previous node.
			        if(prevKante != kante)
			        {
                        // Von kante zu kante, also von Knoten zu knoten N
                        IGoNode nAdjacent = null;
                        // Picks the other end of the edge, since a link may point into or out of
                        // the current node.
                        if (kante.FromNode == start)
                        {
                            nAdjacent = kante.ToNode;
                        }
                        else if (kante.ToNode == start)
                        {
                            nAdjacent = kante.FromNode;
                        }
                        if (nAdjacent != null)
				        {
                            if (!(nAdjacent is IViewerNode))
                            {
                                result = false;
                            }
                            // Neighbors already on the path are skipped without changing `result`.
                            if (!listeKnoten.Contains((nAdjacent as IViewerNode).Name))
                            {
                                // With `nurRohre` set, only edges whose type is `Rohr` are
                                // followed.
                                if (!nurRohre || kante.ElementtypNummer == (int) ElementType.Rohr)
                                {
                                    // An edge name already on the path ends this node's whole
                                    // search with false.
                                    if (listeKanten.Contains(kante.Name))
                                    {
                                        return false;
                                    }

                                    listeKanten.Add(kante.Name);
                                    if (nAdjacent == ende)
                                    {
                                        //  => gefundenen Pfad merken
                                        listeKnoten.Add(ende.Name);
                                        result = true;
                                        if (gefundenePfade == null) { gefundenePfade = new List<Netzpfad>(); }
                                        // Copies both lists, so the stored path is not changed by
                                        // the backtracking that follows.
                                        Netzpfad p = new Netzpfad(new List<string>(listeKnoten.ToArray()), new List<string>(listeKanten.ToArray()));
                                        gefundenePfade.Add(p);
                                    }
                                    /*   => prüfen, ob Pfad darüber hinaus weitergeht
                                        (ich überlasse die Länge des Strangs, der
                                        untersucht werden soll, der Prüffunktion)
                                    */
                                    if (listeKanten.Count < 50)
                                    {
                                        // `result` is replaced by the child's result, so the
                                        // returned value reflects the last branch explored, not
                                        // whether any path was found.
                                        result = GetListPaths(nAdjacent as IViewerNode, ende, nurRohre, listeKnoten, listeKanten, kante, ref gefundenePfade, ref grenzeErreicht);
                                        if (!result)
                                        {
                                            // After a false result, this pops the node the child
                                            // pushed (the node list is then exactly one longer
                                            // than the edge list) and the edge pushed here, which
                                            // restores the stack.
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
                                        // Stops once the edge just pushed would make the path 50
                                        // edges long. It pops that edge and, if the target was
                                        // also pushed (the node list is two longer than the edge
                                        // list), pops the target too. It then flags the limit and
                                        // abandons this node's remaining links.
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
                            }
                        }
			        }
		        }
                
            }
		    return result;
	    }

        /// <summary>
        /// Collects the names of all links at `knoten` except `kanteKnown`. A null `kanteKnown`
        /// returns every link, and a null `knoten` returns an empty list.
        /// </summary>
        internal static List<string> GetAlleAnderenKanten(GoNode knoten, DiagramLink kanteKnown)
        {
            List<string> result = new List<string>();
            if (knoten != null)
            {
                foreach (IGoLink linkI in knoten.Links)
                {
                    GoLabeledLink link = (GoLabeledLink)linkI;
                    if (kanteKnown == null || link != kanteKnown)
                    {
                        result.Add((link as DiagramLink).Name);
                    }
                }
            }
            return result;
        }

        #endregion

        #endregion

        #region IEvdaniaNetzElement Member

        public string GetNetzElementToolTip(GoView view)
        {
            return this.Node.GetToolTip(view);
        }

        /// <summary>
        /// Ignored when `Node` is not an `IViewerNode`.
        /// </summary>
        public void SetNetzElementToolTip(string tooltipText)
        {
            if (this.Node is IViewerNode)
            {
                (this.Node as IViewerNode).ToolTipText = tooltipText;
            }
        }

        /// <summary>
        /// Puts back the standard type-and-name text through `UpdateTooltipText`.
        /// </summary>
        public void ResetTooptip()
        {
            UpdateTooltipText();
        }

        #endregion

        #region Größen der Knoten: Standard, eingefärbt, HighDocScale

        /// <summary>
        /// Static and writable, so a change applies to every node of this type. Under this scale,
        /// with performance issues, resizing takes the fast path and `LayoutChilds` returns false.
        /// </summary>
        public static float DocScaleLimitForIgnoringDetails = 0.7f;

        /// <summary>
        /// Records the colored state first, because `GetCurrentStandardSize` reads it to pick the
        /// size.
        /// </summary>
        protected virtual void SetSize(bool einfaerben)
        {
            this.m_istEingefaerbt = einfaerben;

            float size = GetCurrentStandardSize();
            SetSize(size);
        }

        /// <summary>
        /// Gibt Knotengröße wie aktuell (für standard, eingefärbt und hoher docScale)
        /// in der Netzansicht angezeigt wird, z.B. für tasten zum highlighten.
        /// </summary>
        /// <returns></returns>
        private float GetCurrentStandardSize()
        {
            float size;
            if (m_istEingefaerbt)
            {
                if (m_view.IsStateHighDocScale)
                {
                    size = GetSizeEingefaerbt_HighDocScale();
                }
                else
                {
                    size = GetSizeEingefaerbt_VonEvdaniaFeatureLayer();
                }
            }
            else
            {
                if (m_view.IsStateHighDocScale)
                {
                    size = GetSizeStandard_HighDocScale();
                }
                else
                {
                    size = GetSizeStandard_VonEinstellungen();
                }
            }

            return size;
        }
        /// <summary>
        /// All three must hold: no redraw is running, the view reports performance issues, and the
        /// doc scale is below the limit.
        /// </summary>
        private bool GetDarfSchnellzeichnen()
        {
            return !m_view.IsNeuzeichnenRunning
                && m_view.HavePerformanceIssue
                && m_view.DocScale < DocScaleLimitForIgnoringDetails;
        }

        /// <summary>
        /// Resizes only when the width differs by more than 0.01, but always resets the pen. That
        /// also brings back an outline removed by an outline-based highlight.
        /// </summary>
        private void SetSize(float size)
        {
            if (Node is GoBasicNode node)
            {
                if (Math.Abs(node.Shape.Size.Width - size) > 0.01)
                {
                    if (GetDarfSchnellzeichnen())
                    {
                        SetSizeSchnell(size);
                    }
                    else
                    {
                        SetSizeAkkurat(size);
                    }
                }
           }

            UpdatePen();
        }
        /// <summary>
        /// Setting `Shape.Size` can shift the node. If the location then differs from the stored
        /// origin by more than 0.01, the node is moved back, which stops nodes jittering during a
        /// steady highlight.
        /// </summary>
        private void SetSizeAkkurat(float size)
        {
            if (Node is GoBasicNode node)
            {
                node.Shape.Size = new SizeF(size, size);

                if (       originX.HasValue && Math.Abs(originX.Value - node.Location.X) > 0.01
                        || originY.HasValue && Math.Abs(originY.Value - node.Location.Y) > 0.01 )
                {
                    // beim ruhigen highlight zittern die Elemente sonst leicht hin und her.
                    node.Location = new PointF((float)originX.Value, (float)originY.Value);
                }
            }
        }
        /// <summary>
        /// Keeps the shape's location while resizing and skips the origin check, which is cheaper
        /// while the view is zoomed out and slow.
        /// </summary>
        private void SetSizeSchnell(float size)
        {
            if (Node is GoBasicNode node)
            {
                node.Shape.SetSizeKeepingLocation(new SizeF(size, size));
            }
        }

        /// <summary>
        /// Checks the same performance and scale conditions as `GetDarfSchnellzeichnen`, but not
        /// whether a redraw is running. It returns true when there is no view.
        /// </summary>
        public bool LayoutChilds(GoObject childchanged)
        {
            if (m_view != null
                    && m_view.HavePerformanceIssue
                    && m_view.DocScale < DocScaleLimitForIgnoringDetails)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// `IsHighlighted_basedOnUmrandung` compares pens by reference, so an outline-free node is
        /// recognised only when it carries this exact instance.
        /// </summary>
        private static readonly Pen emptyPen = new Pen(System.Drawing.Color.Empty);
        /// <summary>
        /// Static pens shared by all nodes; the high-doc-scale pen is thinner to match the
        /// quarter-size nodes.
        /// </summary>
        private static readonly Pen m_PenStandard = new Pen(Color.Black, 1f);
        private static readonly Pen m_PenHighDocScale = new Pen(Color.Black, 0.25f);

        /// <summary>
        /// Picks the outline pen from the view's doc-scale state alone.
        /// </summary>
        private void UpdatePen()
        {
            if (Node is GoBasicNode node)
            {
                 node.Pen = m_view.IsStateHighDocScale
                            ? m_PenHighDocScale
                            : m_PenStandard;
               
            }
        }
        /// <summary>
        /// False removes the outline by assigning `emptyPen`; true uses the same pen choice as
        /// `UpdatePen()`.
        /// </summary>
        private void UpdatePen(bool mitUmrandung)
        {
            if (Node is GoBasicNode node)
            {
                if (!mitUmrandung)
                {
                    node.Pen = emptyPen;
                    return;
                }

                node.Pen = m_view.IsStateHighDocScale
                            ? m_PenHighDocScale
                            : m_PenStandard;
            }
        }

        /// <summary>
        /// The default color comes from the settings by element type number; subclasses may choose
        /// differently.
        /// </summary>
        protected virtual Color GetFarbeAusEinstellungen()
        {
            return festeProdEinst.getKnotenFarbe(ElementtypNummer);
        }
        private float GetSizeStandard_VonEinstellungen()
        {
            return festeProdEinst.KnotenSize;
        }
        private float GetSizeStandard_HighDocScale()
        {
            return GetSizeStandard_VonEinstellungen() / 4;
        }
        private float GetSizeEingefaerbt_VonEvdaniaFeatureLayer()
        {
            return ViewerManager.Manager.ViewManager.EinfaerbungKnotenSize;
        }
        private float GetSizeEingefaerbt_HighDocScale()
        {
            return GetSizeEingefaerbt_VonEvdaniaFeatureLayer() / 4;
        }

        #endregion
        
        #region Tooltip Text

        /// <summary>
        /// Static fields in a generic class exist once per constructed type, so these caches are
        /// shared by every node with the same `T`. The reference records which database each cache
        /// was loaded from.
        /// </summary>
        private static DatenbankManager tooltipDB = null;
        private static DatenbankManager tooltipElseDB = null;
        /// <summary>
        /// Rebuilt when it is missing or the current database has changed, and only then is
        /// `tooltipDB` updated. `Dictionary.Add` throws if the table holds a name twice.
        /// </summary>
        protected Dictionary<string, DataRow> DictTooltipExtran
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
        /// <summary>
        /// Reloads when the database changed, without updating `tooltipDB`; it relies on
        /// `DictTooltipExtran` to record the database after reading the table.
        /// </summary>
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
                if (_dtTooltipTypeElse == null || ViewerManager.Manager.AktuelleDatenbank != tooltipElseDB)
                {
                    _dtTooltipTypeElse = ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, DECKELHOEHE, SOHLHOEHE FROM SCHACHT");
                    tooltipElseDB = ViewerManager.Manager.AktuelleDatenbank;
                }
                return _dtTooltipTypeElse;
            }
        }
        /// <summary>
        /// Rows with an empty or null name are skipped. Duplicate names still make `Add` throw.
        /// </summary>
        protected Dictionary<string, DataRow> DictTooltipElse
        {
            get
            {
                if (_dictTooltipElse == null || ViewerManager.Manager.AktuelleDatenbank != tooltipElseDB)
                {
                    _dictTooltipElse = new Dictionary<string, DataRow>();
                    foreach (DataRow row in TooltipTypeElseFilled.Rows)
                    {
                        string name = row["NAME"].ToString();
                        if (!String.IsNullOrEmpty(name))
                        {
                            _dictTooltipElse.Add(name, row);
                        }
                    }
                    tooltipElseDB = ViewerManager.Manager.AktuelleDatenbank;
                }
                return _dictTooltipElse;
            }
        }

        private static Dictionary<string, DataRow> _dictTooltipExtran = null;
        private static DataTable _dtTooltipExtran = null;
        private static DataTable _dtTooltipTypeElse = null;
        private static Dictionary<string, DataRow> _dictTooltipElse = null;

        #endregion

        #region IEvdaniaNetzAnsichtLSNode Member

        /// <summary>
        /// Builds a new list on each access, holding only the node's links that implement
        /// `IEvdaniaNetzansichtLSLink`.
        /// </summary>
        public List<IEvdaniaNetzansichtLSLink> ListIthwLinks
        {
            get
            {
                List<IEvdaniaNetzansichtLSLink> result = new List<IEvdaniaNetzansichtLSLink>();
                foreach (IGoLink linkI in Node.Links)
                {
                    GoLabeledLink link = (GoLabeledLink) linkI;
                    if (link is IEvdaniaNetzansichtLSLink)
                    {
                        result.Add(link as IEvdaniaNetzansichtLSLink);
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Compares references only, so two wrappers of the same element count as different.
        /// </summary>
        public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode)
        {
            return this == otherNode;
        }
        #endregion

        #region Hervorhebung
        
        /// <summary>
        /// Created on the first highlight and reused afterwards; its tick handler undoes the
        /// highlight.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        /// <summary>
        /// Set only when a highlight starts on a colored node; it tells `timer_Tick` whether to
        /// restore the coloring.
        /// </summary>
        private bool m_IsEingefaerbtVorHighlight;
        int m_TimeCounter = 0;

        /// <summary>
        /// Does nothing if the node already looks highlighted. Otherwise it restarts the tick count
        /// and the timer and clears selection handles before highlighting.
        /// </summary>
        private void SetHighlight_On()
        {
            if (Highlight)
            {
                return;
            }

            if (m_Timer == null)
            {
                m_Timer = new System.Windows.Forms.Timer();
                m_Timer.Interval = 1000;
                m_Timer.Tick += new EventHandler(timer_Tick);
            }
            m_TimeCounter = 0;
            m_Timer.Start();

            m_view.Selection.RemoveAllSelectionHandles();

            Highlight = true;
        }

        private void SetHighlight_Off()
        {
            if (!Highlight)
            {
                return;
            }

            Highlight = false;
        }

        /// <summary>
        /// Each tick switches the highlight off, which is a no-op after the first tick. With a 1000
        /// ms interval, the highlight ends after about one second. The third tick restores any
        /// earlier coloring, unless the database has coloring switched off for the moment, and then
        /// stops the timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            m_TimeCounter++;

            SetHighlight_Off();

            if (m_TimeCounter > 2)
            {
                if (m_IsEingefaerbtVorHighlight)
                {
                    if (!ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff)
                    {
                        SwitchOn_Einfaerbung();
                    }
                }

                if (m_Timer != null)
                {
                    m_Timer.Stop();
                }
            }
        }
        
        /// <summary>
        /// A colored node drops its coloring first, so the highlight is measured against the
        /// uncolored size. Because the switch-off is not suppressed, the temp-off flag is set and
        /// `SwitchOn_Einfaerbung` can restore the color later.
        /// </summary>
        public void HandleHighlightningInNetzansicht(bool doHighlight)
        {
            if (doHighlight)
            {
                if (m_istEingefaerbt)
                {
                    m_IsEingefaerbtVorHighlight = m_istEingefaerbt;
                    SwitchOff_Einfaerbung(suppressChangeInNetzansicht: false);
                }
                SetHighlight_On();
            }
            else
            {
                // Rückroll
                SetHighlight_Off();
            }
        }

        /// <summary>
        /// The highlight style depends on the current standard size. Above 1 the node doubles in
        /// size, for example 8 becomes 16; at 1 or below the outline is removed, for example a
        /// `KnotenSize` of 4 at high doc scale gives 1.
        /// </summary>
        private bool Highlight
        {
            get
            {
                bool result;
                float stdSize = GetCurrentStandardSize();
                if (stdSize > 1)
                {
                    result = IsHighlighted_basedOnSize();
                }
                else
                {
                    result = IsHighlighted_basedOnUmrandung();
                }
                return result;
            }
            set
            {
                float stdSize = GetCurrentStandardSize();
                if (stdSize > 1)
                {
                    SetHighligted_switchingSize(value, stdSize);
                }
                else
                {
                    SetHighligted_switchingUmrandung(value);
                }
            }
        }

        /// <summary>
        /// The new size bypasses `m_istEingefaerbt`, so switching off returns the node exactly to
        /// its current standard size.
        /// </summary>
        private void SetHighligted_switchingSize(bool value, float stdSize)
        {
            float newSize;
            if (value)  // hervorgehoben
            {
                newSize = stdSize * 2;
            }
            else        // Standard
            {
                newSize = stdSize;
            }
            SetSize(newSize);
        }

        private void SetHighligted_switchingUmrandung(bool setHighligtOn)
        {
            bool haveUmrandung;
            if (setHighligtOn)  // hervorgehoben
            {
                haveUmrandung = false;
            }
            else        // Standard
            {
                haveUmrandung = true;
            }
            UpdatePen(haveUmrandung);
        }

        private bool IsHighlighted_basedOnSize()
        {
            bool result = false;
            if (Node is GoBasicNode node)
            {
                // Counts as highlighted when the width is within 0.01 of twice the current
                // standard size.
                float highlightedSize = GetCurrentStandardSize() * 2;
                result = Math.Abs(node.Shape.Size.Width - highlightedSize) < 0.01;
            }
            return result;
        }

        private bool IsHighlighted_basedOnUmrandung()
        {
            bool result = false;
            if (Node is GoBasicNode node)
            {
                if (node.Pen == emptyPen)
                {
                    result = true;
                }
            }
            return result;
        }

        #endregion        
    }

    #region Netzpfad
    /// <summary>
    /// The node names run from start to target and the edge names lie between them, so
    /// `GetListPaths` stores one more node name than edge names.
    /// </summary>
    public struct Netzpfad
    {
        public List<string> listeKnoten;
        public List<string> listeKanten;

        public Netzpfad(List<string> listeKnoten, List<string> listeKanten)
        {
            this.listeKnoten = listeKnoten;
            this.listeKanten = listeKanten;
        }
    }

    #endregion
}
