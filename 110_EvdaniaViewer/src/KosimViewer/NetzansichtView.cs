/*
 * Hosts the network view as a GoView subclass: it loads a document through a view generator,
 * handles zooming, panning and a back/forward history of zoom states, and builds right-click menus
 * and combined tooltips from the network elements near the pointer. Zoom changes end in
 * RememberZoomScaleStatus, which pushes position and scale onto the history, notifies
 * ListeZoomVerlaufChanged and then runs the display adaptions. Those adaptions compare the current
 * scale with thresholds and switch colouring or a simplified close-zoom display across the whole
 * document. Colour usage counts are reset by ShowNetzansicht on a forced redraw and kept up to
 * date by the InfoFarbe methods. Much of the state lives in the shared ViewerManager.Manager, such
 * as the open database's temporary colouring flag and its group filter.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using DotSpatial.Data;
using DotSpatial.Projections;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.ManagerInterface;
using Evdania.Extran.Database;
using Evdania.ProgramManagement;

#endregion

namespace Evdania.Viewer.KosimViewer
{
    public partial class NetzansichtView : GoView, INetzelementAuswahlNachFarbe, INetzelementAuswahlNachFarbe0, IEvdaniaLaengsschnittNetzansicht, IGoViewNetzansicht
    {
        /// <summary>
        /// Tooltips combine the texts of at most this many elements under the pointer. Below the
        /// MAXTOOLTIPZOOM scale no combined tooltip is built and DoMouseOver leaves the tooltip to
        /// the base behaviour.
        /// </summary>
        private const int MAXTOOLTIPCOUNT = 3;
        private const double MAXTOOLTIPZOOM = 0.2;

        /// <summary>
        /// Leaves the view uninitialised in the designer. At run time a KOSIM generator is created
        /// only when the licensed program is Kosim; otherwise the generator stays null until
        /// ShowNetzansicht creates one. The settings are read before the fixed settings are
        /// created.
        /// </summary>
        public NetzansichtView()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
            // DesignMode is not yet reliable inside a constructor, so the executable-path check
            // covers design-time hosting as well.
            if (DesignMode || IsInDesignMode())
            {
                return;
            }

            _viewGenerator = (LizenzManager.ITWHPROGRAMM == global::Evdania.ProgramManagement.EvdaniaProgram.Kosim)
                ? new NetzansichtViewGeneratorKosim(this)
                : null;

            ReadNetzansichtsEinstellungen();
            FesteEinstellungen = ViewerManager.Manager.CreateFesteEinstellung();
        }

        /// <summary>
        /// True when the executable path of the process contains devenv.exe in any letter case,
        /// which marks hosting by the development environment's designer.
        /// </summary>
        public static bool IsInDesignMode()
        {
            if (Application.ExecutablePath.IndexOf("devenv.exe",
                StringComparison.OrdinalIgnoreCase) > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A fresh back history is created only on request; the forward history is left as it is.
        /// Listeners are notified in both cases so they can re-read the history state.
        /// </summary>
        public void InitNetzansichtView(bool resetZoomScaleLists)
        {
            if (resetZoomScaleLists)
            {
                zoomVerlauf = new Stack<DocumentPositionSize>();
            }
            if (listeZoomVerlaufChanged != null)
            {
                listeZoomVerlaufChanged(this, null);
            }
        }

        /// <summary>
        /// While rubber banding is active and the manager's zoom tool is switched on, this move
        /// replaces the rubber band with the zooming tool and skips base handling for this one
        /// move. Every other move goes to GoView unchanged.
        /// </summary>
        public override void DoMouseMove()
        {
            if (Tool is GoToolRubberBanding)
            {
                if (ViewerManager.Manager.IsZoomToolOn && !(Tool is NetzansichtToolZooming))
                {
                    SetToolZooming();
                    return;
                }

                base.DoMouseMove();
                return;
            }

            base.DoMouseMove();
        }

        /// <summary>
        /// A new zooming tool is created on every switch. It is made modal only when the previous
        /// tool was not rubber banding, so a zoom taken over from a running rubber band, as in
        /// DoMouseMove, stays non-modal. Clearing MouseRightClickWhilePanning keeps the right-click
        /// and leave handlers from jumping back to panning.
        /// </summary>
        public void SetToolZooming()
        {
            if (Tool == toolZoomer)
            {
                return;
            }

            MouseRightClickWhilePanning = false;

            toolZoomer = new NetzansichtToolZooming(this);
            if (!(Tool is GoToolRubberBanding))
            {
                toolZoomer.Modal = true;
            }
            Tool = toolZoomer;
            currentNetzansichtTool = ENetzansichtTool.RubberbandZoom;
        }

        /// <summary>
        /// Unlike the zoomer, the panning tool is created once and then reused.
        /// </summary>
        public void SetToolPan()
        {
            if (Tool == toolPan)
            {
                return;
            }

            MouseRightClickWhilePanning = false;

            if (toolPan == null)
            {
                toolPan = new NetzansichtToolPanning(this);
            }
            Tool = toolPan;
            currentNetzansichtTool = ENetzansichtTool.Pan;
        }

        public void SetToolDefault()
        {
            if (Tool == DefaultTool)
            {
                return;
            }

            MouseRightClickWhilePanning = false;

            Tool = DefaultTool;
            currentNetzansichtTool = ENetzansichtTool.Default;
        }

        /// <summary>
        /// Scales up by dividing by 0.9 while keeping the document point under the middle of the
        /// view fixed; DocScale 1.0 becomes about 1.111. The result is stored as a new history
        /// entry, which discards the forward history.
        /// </summary>
        public void ExecuteZoomIn()
        {
            float newZoom = (DocScale / 0.9F) * 100 / 100;
            RescaleWithCenter(newZoom, ConvertViewToDoc(new System.Drawing.Point((int)(this.Size.Width / 2), (int)(this.Size.Height / 2))));
            RememberZoomScaleStatus(true);
        }

        /// <summary>
        /// Counterpart of ExecuteZoomIn: multiplying by 0.9 turns DocScale 1.0 into 0.9, again
        /// centred on the view's middle point.
        /// </summary>
        public void ExecuteZoomOut()
        {
            var newZoom = (DocScale * 0.9F) * 100 / 100;
            RescaleWithCenter(newZoom, ConvertViewToDoc(new System.Drawing.Point((int)(this.Size.Width / 2), (int)(this.Size.Height / 2))));
            RememberZoomScaleStatus(true);
        }

        /// <summary>
        /// Fits the content to the view and then recomputes the bounds. If the fit leaves the scale
        /// at 1 or more while the view is larger than the bounds in both directions, the scale
        /// becomes 95 percent of the smaller view-to-bounds ratio. For example, a view of 800 by
        /// 600 with bounds of 400 by 200 gives ratios 2 and 3, so DocScale becomes 1.9.
        /// </summary>
        public void ExecuteZoomToFit()
        {
            Document.Bounds = ComputeDocumentBounds();
            RescaleToFit();
            Document.Bounds = ComputeDocumentBounds();
            
            if(DocScale >= 1)
            {
                if(this.Size.Width > Document.Bounds.Width)
                {
                    if(this.Size.Height > Document.Bounds.Height)
                    {
                        var heightScale = this.Size.Width / Document.Bounds.Width;
                        var widthScale = this.Size.Height / Document.Bounds.Height;
                        DocScale = Math.Min(heightScale, widthScale) * 0.95F;
                    }
                }
            }
            RememberZoomScaleStatus(true);
        }

        /// <summary>
        /// Chooses between two cases by comparing with the zoom-to-fit scale. At or above that
        /// scale the content fills the view, so only the scale changes and DocPosition moves docPt
        /// to the middle of the visible extent. Below it the document bounds are widened to exactly
        /// the view size in document units, centred on the content, so the smaller drawing sits in
        /// the middle of a fully scrollable area.
        /// </summary>
        public override void RescaleWithCenter(float newscale, PointF docPt)
        {
            if(GetDocScaleForZoomToFit() <= newscale)
            {
                DocScale = newscale;
                var docExtent = DocExtent;
                DocPosition = new PointF(docPt.X - (docExtent.Width / 2), docPt.Y - (docExtent.Height / 2));
            } else
            {
                DocScale = newscale;
                // Example: a view of 800 by 600 at scale 0.5 covers 1600 by 1200 document units.
                // Bounds at (0, 0) sized 400 by 300 give offsets of -600 and -450, so the content
                // lies centred in the new bounds.
                var bounds = ComputeDocumentBounds();
                var width = Size.Width / newscale;
                var height = Size.Height / newscale;
                var xOffset = bounds.X - Convert.ToSingle((width - bounds.Width) / 2d);
                var yOffset = bounds.Y - Convert.ToSingle((height - bounds.Height) / 2d);
                var newBounds = new RectangleF(xOffset, yOffset, width, height);
                Document.Bounds = newBounds;
                // Here the view is centred on docPt, using the new bounds' size as the extent.
                DocPosition = new PointF(docPt.X - (newBounds.Width / 2), docPt.Y - (newBounds.Height / 2));
            }
        }

        /// <summary>
        /// Returns the scale at which the aspect-adjusted document bounds just fit the view, taken
        /// as the smaller of the two view-to-bounds ratios. A zero width or height contributes 1
        /// instead of dividing by zero. For example, a view of 800 by 600 with bounds of 1600 by
        /// 1200 gives 0.5.
        /// </summary>
        private float GetDocScaleForZoomToFit()
        {
            var bounds = ComputeDocumentBounds();
            float heightScale = 1f;
            float widthScale = 1f;
            if (bounds.Width > 0f)
            {
                heightScale = Size.Width / bounds.Width;
            }
            if (bounds.Height > 0f)
            {
                widthScale = Size.Height / bounds.Height;
            }
            return Math.Min(heightScale, widthScale);
        }

        /// <summary>
        /// This method is slightly changed to EVDANIA_GoView.
        /// </summary>
        public override RectangleF ComputeDocumentBounds()
        {
            // Pads the content bounds in one direction so the rectangle has the view's aspect
            // ratio, keeping the content centred. The direction follows from the two ratios.
            // Example: a view of 800 by 400 and content of 100 by 100 at (0, 0) give 8 for width
            // and 4 for height, so the width grows to 200 and the result is (-50, 0, 200, 100).
            RectangleF r = GoDocument.ComputeBounds(Document, this);

            float heightScale = 1f;
            float widthScale = 1f;

            if (r.Width > 0f)
            {
                heightScale = this.Size.Width / r.Width;
            }
            if (r.Height > 0f)
            {
                widthScale = this.Size.Height / r.Height;
            }

            RectangleF newr;

            // Height limits here, so the width becomes the height times the view's width-to-height
            // ratio and X moves left by half the added width.
            if (widthScale < heightScale)
            {
                float ratio = Convert.ToSingle(this.Size.Width / (double)this.Size.Height);
                float w = r.Height * ratio;
                float diffInX = r.X - Convert.ToSingle((w - r.Width) / 2.0);
                newr = new RectangleF(diffInX, r.Y, w, r.Height);
            }
            else
            {
                // Otherwise width limits, so the height is extended and Y moves up by half the
                // added height. Content that already has the view's proportions lands here and
                // gains nothing.
                float ratio = Convert.ToSingle(this.Size.Height / (double)this.Size.Width);
                float h = r.Width * ratio;
                float diffInY = r.Y - Convert.ToSingle((h - r.Height) / 2.0);
                newr = new RectangleF(r.X, diffInY, r.Width, h);
            }

            return newr;
        }

        /// <summary>
        /// This method is slightly changed to EVDANIA_GoView.
        /// </summary>
        public override float LimitDocScale(float s)
        {
            // negative Skalewerte sind auszuschließen und die Skalierung ist ggf.
            // so anzupassen, dass Punkte ausgewählt werden können.
            // Die minimale und maximale Skalierung beträgt 1% - 10000%.
            float newscale = s;
            // Zero and negative inputs also become 0.01. A value such as 2.5 passes unchanged,
            // while 250 becomes 100.
            if (s < 0.01f)
            {
                newscale = 0.01f;
            }
            else if (s > 100f)
            {
                newscale = 100f;
            }
            return newscale;
        }

        /// <summary>
        /// Pushes the current DocPosition and DocScale onto the back history unless they equal the
        /// top entry; an unchanged view then also skips the event and the display adaptions. A true
        /// isNeuerStatus starts a new branch by discarding the forward history, while undo, redo
        /// and the wheel pass false so forward entries survive. Nothing happens until
        /// InitNetzansichtView has created the stack.
        /// </summary>
        public void RememberZoomScaleStatus(bool isNeuerStatus)
        {
            if (zoomVerlauf == null)
            {
                return;
            }

            if (zoomVerlauf.Count > 0)
            {
                var status = zoomVerlauf.Peek();
                if (DocPosition.X == status.DocPosition.X &&
                    DocPosition.Y == status.DocPosition.Y &&
                    DocScale == status.DocScale)
                {
                    return;
                }
            }
            zoomVerlauf.Push(new DocumentPositionSize(new PointF(DocPosition.X, DocPosition.Y), DocScale));
            if (isNeuerStatus)
            {
                zoomVerlaufVorwaerts = new Stack<DocumentPositionSize>();
            }
            if (listeZoomVerlaufChanged != null)
            {
                listeZoomVerlaufChanged(this, null);
            }
            // Display adaptions run only for states that were actually pushed, after listeners
            // have been notified.
            DoDisplayAdaptions();
            ViewerManager.Manager.MainForm.SetInfoText("");
        }

        /// <summary>
        /// Stores the visible extent's corner for the distance check in HandleScroll. The colouring
        /// adaption runs before m_lastDocScale is updated because it compares the previous scale
        /// with the current one.
        /// </summary>
        private void DoDisplayAdaptions()
        {
            m_lastDoDisplayAdaptionsPoint = DocExtent.Location;
            DoDisplayAdaptionEinfaerbungen();

            m_lastDocScale = DocScale;
            DoDisplayAdaptionWhenHighDocScale();
        }

        /// <summary>
        /// Re-applies the two states kept in flags to the freshly drawn document: colouring
        /// temporarily off, and the simplified close-zoom display.
        /// </summary>
        public void DoDisplayAdaptionsNachNeuzeichnen()
        {
            if (ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff)
            {
                SwitchOff_Einfaerbungen();
            }

            if (m_isDarstellungVerkleinert)
            {
                SwitchOn_DisplayStateHighDocScale();
            }
        }

        /// <summary>
        /// The top of the back history is the current view, so going back moves that entry to the
        /// forward history and applies the one beneath it. SetZoomScaleInNetzansicht then pushes
        /// the applied entry again, making it the new top. With back [A, B, C] and C on top, the
        /// result is forward [C] and back [A, B] showing B; with only [A], A is reapplied and also
        /// moved forward.
        /// </summary>
        public void SetLastZoomScaleStatus()
        {
            if (zoomVerlauf.Count > 0)
            {
                Cursor = Cursors.WaitCursor;
                DocumentPositionSize docPosScale = zoomVerlauf.Pop();
                zoomVerlaufVorwaerts.Push(docPosScale);
                if (zoomVerlauf.Count > 0)
                {
                    docPosScale = zoomVerlauf.Pop();
                }
                SetZoomScaleInNetzansicht(docPosScale);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies the newest forward entry. The remember call with false puts it on top of the
        /// back history and leaves the remaining forward entries available.
        /// </summary>
        public void SetNextZoomScaleStatus()
        {
            if (zoomVerlaufVorwaerts.Count > 0)
            {
                Cursor = Cursors.WaitCursor;
                var docPosScale = zoomVerlaufVorwaerts.Pop();
                SetZoomScaleInNetzansicht(docPosScale);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Records with isNeuerStatus false so redo entries are not discarded.
        /// </summary>
        private void SetZoomScaleInNetzansicht(DocumentPositionSize status)
        {
            DocScale = status.DocScale;
            DocPosition = status.DocPosition;
            RememberZoomScaleStatus(false);
        }

        /// <summary>
        /// Only right clicks while IsHeViewerStarted holds arm the context-menu branch of
        /// DoMouseUp.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Right && ViewerManager.Manager.IsHeViewerStarted)
            {
                isMouseRightDown = true;
            }
        }

        /// <summary>
        /// After GoView has handled the move, the active tool is set back to the one recorded in
        /// currentNetzansichtTool whenever another tool has taken its place.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs evt)
        {
            base.OnMouseMove(evt);

            if (currentNetzansichtTool == ENetzansichtTool.Pan)
            {
                if (!(Tool is NetzansichtToolPanning))
                {
                    SetToolPan();
                }
            }
            else if (currentNetzansichtTool == ENetzansichtTool.RubberbandZoom)
            {
                if (!(Tool is NetzansichtToolZooming))
                {
                    SetToolZooming();
                }
            }
            else if (currentNetzansichtTool != ENetzansichtTool.Default)
            {
                SetToolDefault();
            }
        }

        #region Update canvas's view
        /// <summary>
        /// Records a history state only after scrolling has moved the visible extent by more than a
        /// third of its width or height away from the point stored at the last display adaption.
        /// For example, with an extent 300 units wide and that point at X 0, scrolling to X 120
        /// passes the threshold of 100.
        /// </summary>
        public override void HandleScroll(Object sender, ScrollEventArgs e)
        {
            base.HandleScroll(sender, e);
            if (Math.Abs(e.NewValue - e.OldValue) <= 0)
            {
                return;
            }

            float distWide = DocExtent.Width / 3f;
            float distHigh = DocExtent.Height / 3f;
            bool isZoomSkalaChanged = false;
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                isZoomSkalaChanged = Math.Abs(m_lastDoDisplayAdaptionsPoint.X - DocExtent.X) > distWide;
            }
            else
            {
                isZoomSkalaChanged = Math.Abs(m_lastDoDisplayAdaptionsPoint.Y - DocExtent.Y) > distHigh;
            }

            if (isZoomSkalaChanged)
            {
                RememberZoomScaleStatus(true);
            }
        }

        /// <summary>
        /// Wheel zoom is stored with isNeuerStatus false, so it keeps the redo entries.
        /// </summary>
        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs evt)
        {
            base.OnMouseWheel(evt);

            // Muss den Zoom-Status remembern!
            RememberZoomScaleStatus(false);
        }

        /// <summary>
        /// Normal mouse-up handling applies unless OnMouseClick armed a right click while
        /// IsHeViewerStarted holds. Otherwise the selection is replaced by the network elements
        /// found in a small square around the pointer, and a context menu is shown. With no element
        /// the menu holds only the colouring toggle; with one, it is that element's own menu; with
        /// several, it holds one entry per element with that element's items as a submenu.
        /// </summary>
        public override void DoMouseUp()
        {
            if (!isMouseRightDown || !ViewerManager.Manager.IsHeViewerStarted)
            {
                base.DoMouseUp();
                return;
            }

            // Mausklick an der Stelle, wo die Maus sich gerade befindet.
            Selection.Clear();
            // The flag is reset first so the next mouse-up returns to normal handling.
            isMouseRightDown = false;
            var rect = GetRectangleAroundMouseCoord(LastInput.DocPoint);
            // Picks up to 999 selectable objects that intersect the square and walks them with
            // Backwards.
            IGoCollection objects = PickObjectsInRectangle(true, true, rect,
                GoPickInRectangleStyle.SelectableOnlyIntersects, null, 999);

            var liste = new List<IEvdaniaNetzElement>();
            foreach (GoObject obj in objects.Backwards)
            {
                var netElem = TryGetSelectableIEvdaniaNetzelemtFromGoObject(obj, LastInput.DocPoint);
                if (netElem != null)
                {
                    liste.Add(netElem);
                }
            }

            if (liste.Count == 0)
            {
                // Menü für Einfärbungs-Umschalter muss angezeigt werden!
                var menu = new GoContextMenu(this);
                var itemEinfaerbungEin = new ToolStripMenuItem(Resources.EinfaerbungenEinAusschalten);
                itemEinfaerbungEin.Checked = ViewerManager.Manager.MainForm.IsShowEinfaerbungenOn;
                itemEinfaerbungEin.Click += new EventHandler(SwitchEinfaerbungen_Click);
                menu.Items.Add(itemEinfaerbungEin);
                menu.Show(this, LastInput.ViewPoint);
                return;
            }

            var contextMenu = new GoContextMenu(this);
            // For a single element the menu comes entirely from its MenueHandler and replaces the
            // empty menu created above.
            if (liste.Count == 1)
            {
                var netElem = liste.FirstOrDefault();
                if (netElem != null)
                {
                    Selection.Add(netElem as GoObject);
                    contextMenu = netElem.MenueHandler.GetContextMenu(this);
                }
            }
            else
            {
                // Every element found is added to the selection, but only those whose handler
                // returns items get a menu entry. The entry's Tag keeps the element for
                // ContextMenuItem_Select.
                foreach (var netElem in liste)
                {
                    string text = "";
                    List<ToolStripMenuItem> subMenuItems = null;
                    if (netElem != null)
                    {
                        text = netElem.Art + ": " + netElem.Name;
                        subMenuItems =  netElem.MenueHandler.GetContextMenuItems(this);
                        Selection.Add(netElem as GoObject);
                    }

                    if (subMenuItems != null)
                    {
                        var itemNetElem = new ToolStripMenuItem(text);
                        itemNetElem.Tag = netElem;
                        itemNetElem.Click += ContextMenuItem_Select;

                        contextMenu.Items.Add(itemNetElem);

                        foreach (var subItem in subMenuItems)
                        {
                            itemNetElem.DropDownItems.Add(subItem);
                        }
                    }
                }
            }

            // A right click that interrupted panning returns to the panning tool before the menu
            // opens.
            if (MouseRightClickWhilePanning)
            {
                SetToolPan();
            }

            contextMenu.Show(this, LastInput.ViewPoint);

        }

        /// <summary>
        /// Highlights the element of the clicked entry and removes the highlight from every other
        /// entry in the same menu whose Tag is a colourable element. Entries with other tags are
        /// skipped.
        /// </summary>
        private void ContextMenuItem_Select(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item != null)
            {
                var owner = item.Owner;

                foreach (ToolStripMenuItem toolItem in owner.Items)
                {
                    var netElem = toolItem.Tag as IEvdaniaNetzElementEinfaerbbar ;

                    if (netElem == null && netElem is IViewerNode)
                    {
                        netElem = (netElem as IViewerNode).NodeDaten;
                    }

                    if (netElem != null)
                    {
                        if (toolItem.Equals(sender))
                        {
                            netElem.HandleHighlightningInNetzansicht(true);
                        }
                        else
                        {
                            netElem.HandleHighlightningInNetzansicht(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles colouring through the main form, but only while IsHeViewerStarted holds.
        /// </summary>
        private void SwitchEinfaerbungen_Click(object sender, EventArgs e)
        {
            if (ViewerManager.Manager.IsHeViewerStarted)
            {
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen();
            }
        }

        /// <summary>
        /// Maps a picked GoObject to the network element it stands for. A link counts only when
        /// both ports and their nodes exist and the mouse lies within 100 view pixels of the
        /// straight line between the two node centres; measuring in view pixels keeps the tolerance
        /// the same at every zoom. A viewer node gives its NodeDaten. A text label falls back to
        /// its parent and a labeled link to its selection object when those are network elements;
        /// otherwise the result is null.
        /// </summary>
        private IEvdaniaNetzElement TryGetSelectableIEvdaniaNetzelemtFromGoObject(GoObject go, PointF mouseCoordDoc)
        {
            IEvdaniaNetzElement result = null;
            IEvdaniaNetzElement el = go as IEvdaniaNetzElement;
            if (go is DiagramLink)
            {
                var link = go as DiagramLink;
                if (link.FromPort != null && link.ToPort != null && link.FromPort.Node != null && link.ToPort.Node != null)
                {
                    var start = link.FromPort.Node.GoObject.Center;
                    var end = link.ToPort.Node.GoObject.Center;
                    var startPoi = ConvertDocToView(start);
                    var endPoi = ConvertDocToView(end);
                    var mousePoi = ConvertDocToView(mouseCoordDoc);
                    var dist = HelperClassGeneral.CalcAbstandKoordinate2Haltung(startPoi, endPoi, mousePoi);
                    // A missing distance keeps the link. If the helper reports 150 pixels the link
                    // is dropped, while 80 keeps it.
                    if (dist.HasValue && dist > 100)
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else if (go is IViewerNode)
            {
                el = (go as IViewerNode).NodeDaten;
            }

            // An object that is itself a network element, or a node's data, takes precedence over
            // the label and labeled-link fallbacks.
            if (el != null)
            {
                result = el;
            }
            else
            {
                GoText label = go as GoText;
                if (label != null && label.Parent is IEvdaniaNetzElement)
                {
                    result = label.Parent as IEvdaniaNetzElement;
                }
                else
                {
                    var goLabel = go as GoLabeledLink;
                    if (goLabel != null && goLabel.SelectionObject is IEvdaniaNetzElement)
                    {
                        result = goLabel.SelectionObject as IEvdaniaNetzElement;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Leaving onto empty space after a right click during panning restores the panning tool.
        /// </summary>
        public override void DoObjectEnterLeave(GoObject from, GoObject to, GoInputEventArgs evt)
        {
            base.DoObjectEnterLeave(from, to, evt);
            if (MouseRightClickWhilePanning && to == null)
            {
                SetToolPan();
            }
        }

        public void ClearSelection()
        {
            Selection.Clear();
        }

        /// <summary>
        /// Invisible objects are never selectable. Labeled and plain links also need both end nodes
        /// to be set and visible, so a link to a hidden node cannot be selected. Any other visible
        /// object is selectable.
        /// </summary>
        public static bool GetIsSelectable(GoObject netzObj)
        {
            var result = netzObj.Visible;
            if (netzObj.Visible)
            {
                if (netzObj is GoLabeledLink || netzObj is IGoLink)
                {
                    IGoNode from = null;
                    IGoNode to = null;
                    if (netzObj is GoLabeledLink)
                    {
                        from = (netzObj as GoLabeledLink).FromNode;
                        to = (netzObj as GoLabeledLink).ToNode;

                    }
                    else if (netzObj is IGoLink)
                    {
                        from = (netzObj as IGoLink).FromNode;
                        to = (netzObj as IGoLink).ToNode;
                    }
                    if (from == null || to == null)
                    {
                        result = false;
                    }
                    else if (from != null && !from.GoObject.Visible)
                    {
                        result = false;
                    }
                    else if (to != null && !to.GoObject.Visible)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Double-clicking a part of a viewer node opens the info window of the node's data.
        /// Double-clicking the inner GoLink of a DiagramLink opens the link's info window. Other
        /// objects get only the base handling.
        /// </summary>
        protected override void OnObjectDoubleClicked(GoObjectEventArgs evt)
        {
            base.OnObjectDoubleClicked(evt);
            if (evt.GoObject.Parent is IViewerNode)
            {
                var netElem = (evt.GoObject.Parent as IViewerNode).NodeDaten as IEvdaniaNetzElement;
                netElem.MenueHandler.ShowInfofenster();
            }
            else if (evt.GoObject is GoLink && evt.GoObject.Parent is DiagramLink)
            {
                var diaLink = evt.GoObject.Parent as DiagramLink;
                diaLink.MenueHandler.ShowInfofenster();
            }
        }

        /// <summary>
        /// Builds one tooltip for the distinct network elements under the pointer, picking up to 10
        /// objects in the square around it. Nothing is combined when no element is found or
        /// DocScale is below 0.2; the tooltip is then cleared and GoView decides. Otherwise the
        /// non-empty texts of the first three elements are joined with line breaks, so five
        /// elements give at most three lines.
        /// </summary>
        public override bool DoMouseOver(GoInputEventArgs evt)
        {
            var netzelementList = new List<IEvdaniaNetzElement>();
            var rect = GetRectangleAroundMouseCoord(evt.DocPoint);
            var objects = PickObjectsInRectangle(true, true, rect,
                GoPickInRectangleStyle.Intersects, null, 10);

            foreach (GoObject obj in objects.Backwards)
            {
                var netElem = TryGetSelectableIEvdaniaNetzelemtFromGoObject(obj, LastInput.DocPoint);
                if (netElem != null && !netzelementList.Contains(netElem))
                {
                    netzelementList.Add(netElem);
                }
            }

            if (netzelementList.Count < 1 || DocScale < MAXTOOLTIPZOOM)
            {
                this.DoToolTipObject(null);
                return base.DoMouseOver(evt);
            }

            string text = "";
            IEvdaniaNetzElement lastElem = null;
            for (int i = 0; i < netzelementList.Count && i < MAXTOOLTIPCOUNT; i++)
            {
                IEvdaniaNetzElement nz = netzelementList[i];
                string neueText = nz.GetNetzElementToolTip(this);
                if (!string.IsNullOrEmpty(neueText))
                {
                    if (text.Length > 0)
                    {
                        text += "\n";
                    }
                    text += neueText;
                }
                lastElem = nz;
            }

            // The combined text is set on the last element only while the tooltip is shown and is
            // then replaced by its standard text, so a later tooltip for that element alone is
            // unchanged.
            if (lastElem != null)
            {
                lastElem.SetNetzElementToolTip(text);
                DoToolTipObject(lastElem);
                lastElem.SetNetzElementToolTip(lastElem.StandardTooltipText);
            }

            return true; // KEIN Text von GoView.
        }

        /// <summary>
        /// Returns a square 10 view pixels wide centred on the document point, converted to
        /// document units so the hit area keeps its on-screen size at any zoom. At DocScale 2 the
        /// half size of 5 pixels is 2.5 units, so for point (100, 100) the square spans (97.5,
        /// 97.5) to (102.5, 102.5).
        /// </summary>
        private RectangleF GetRectangleAroundMouseCoord(PointF docPointCoord)
        {
            var size = ConvertViewToDoc(new Size(5, 5));

            float width = size.Width;
            float height = size.Height;

            return new RectangleF(
                new PointF(docPointCoord.X - width, docPointCoord.Y - height),
                ConvertViewToDoc(new Size(10, 10)));
        }

        /// <summary>
        /// Diagram nodes are shown through their Node member. Any other element is passed on as a
        /// GoObject, which is null for elements that are not GoObjects.
        /// </summary>
        private void DoToolTipObject(IEvdaniaNetzElement netzElem)
        {
            var node = netzElem as IDiagramNode;
            if (node != null)
            {
                // Weil Seite des Nodes betroffen ist.
                DoToolTipObject(node.Node);
            }
            else
            {
                DoToolTipObject(netzElem as GoObject);
            }
        }
        #endregion

        /// <summary>
        ///     Geometrische Ausdehnung des Graphen.
        /// </summary>
        private Extent _extent = new Extent();
        /// <summary>
        /// Exposes the same Extent instance that ShowNetzansicht re-initialises on every forced
        /// redraw.
        /// </summary>
        public Extent Ausdehnung { get { return _extent; } }

        /// <summary>
        /// Loads the network into the view; a net that has not yet been read forces a full redraw,
        /// which resets the colour counters, the extent and the performance flag. Returns false
        /// when no mode, config, document or Netzansicht definition is available; the missing
        /// definition also installs an empty GoDocument. Returns true without loading for any
        /// result type other than KOSIM, and otherwise returns the result of the generator's
        /// loadViewerElements.
        /// </summary>
        public bool ShowNetzansicht(IGoDocumentWrapper document, bool erzwingeNeuzeichnen,
            DarstellungEinstellungen darstellungEinstellungen, ref bool isNetzGelesen, bool returnToLastZoomScaleState, bool keepEELState)
        {
            if (!isNetzGelesen)
            {
                // nur, wenn das Netz gelesen ist, soll es nicht neugelesen werden.
                erzwingeNeuzeichnen = true;
            }

            if (erzwingeNeuzeichnen)
            {
                listeFarbenKnoten = new Dictionary<Color, int>();
                listeFarbenKanten = new Dictionary<Color, int>();
                listeFarbenFlaechen = new Dictionary<Color, int>();
                _extent.Init();
                m_havePerformanceIssue = false;
            }

            if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode == null)
            {
                return false;
            }
            if (document == null || ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)
            {
                return false;
            }

            var xNetzansicht = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht");
            if (xNetzansicht == null)
            {
                Document = new GoDocument();
                return false;
            }
            // The wrapper must be the private GoDocumentWrapper, as produced by GetNewDocument,
            // for this cast to yield a document.
            Document = (document as GoDocumentWrapper).Document;

            // A KOSIM generator is created here when the constructor left none or a different
            // generator is present.
            if (ViewerManager.Manager.ActiveResultType == "KOSIM")
            {
                if (!(_viewGenerator is NetzansichtViewGeneratorKosim))
                {
                    _viewGenerator = new NetzansichtViewGeneratorKosim(this);
                }
            }
            else
            {
                // not yet supported.
                return true;
            }

            return _viewGenerator.loadViewerElements(erzwingeNeuzeichnen, isNetzGelesen, xNetzansicht, keepEELState, returnToLastZoomScaleState, darstellungEinstellungen);
        }

        /// <summary>
        /// Count how many nodes, links and areas currently use each colour; the keys are what the
        /// ListeFarben properties return. They are created in ShowNetzansicht on a forced redraw
        /// and are null before that.
        /// </summary>
        private Dictionary<Color, int> listeFarbenKnoten;
        private Dictionary<Color, int> listeFarbenKanten;
        private Dictionary<Color, int> listeFarbenFlaechen;

        /// <summary>
        /// Counts one more link drawn in its current pen colour; two red links give red a count of
        /// 2.
        /// </summary>
        public void InfoFarbeErhalten(DiagramLink kante)
        {
            if (kante == null)
            {
                return;
            }
            var col = kante.PenColor;
            if (listeFarbenKanten.TryGetValue(col, out var anzahl))
            {
                listeFarbenKanten[col] = ++anzahl;
            }
            else
            {
                listeFarbenKanten.Add(col, 1);
            }
        }

        /// <summary>
        /// Same counting for nodes, keyed by the colour GetColor reports for the viewer node.
        /// </summary>
        public void InfoFarbeErhalten(IDiagramNode knoten)
        {
            if (knoten == null)
            {
                return;
            }
            var col = knoten.AViewerNode.GetColor();
            if (listeFarbenKnoten.TryGetValue(col, out var anzahl))
            {
                listeFarbenKnoten[col] = ++anzahl;
            }
            else
            {
                listeFarbenKnoten.Add(col, 1);
            }
        }

        /// <summary>
        /// Removes one use of the link's pen colour and drops the colour once its count reaches
        /// zero, so it disappears from ListeFarbenKanten; red at 1 goes to 0 and is removed. An
        /// uncounted colour is ignored. Because the current PenColor is used, this must be called
        /// while the link still has the colour it was counted with.
        /// </summary>
        public void InfoFarbeAufgegeben(DiagramLink kante)
        {
            if (kante == null)
            {
                return;
            }
            var col = kante.PenColor;
            if (listeFarbenKanten.TryGetValue(col, out var anzahl))
            {
                listeFarbenKanten[col] = --anzahl;
                if (listeFarbenKanten[col] <= 0)
                {
                    listeFarbenKanten.Remove(col);
                }
            }
        }

        /// <summary>
        /// Node counterpart of the link version; call it while the node still reports the colour it
        /// was counted with.
        /// </summary>
        public void InfoFarbeAufgegeben(IDiagramNode knoten)
        {
            if (knoten == null)
            {
                return;
            }
            var col = knoten.AViewerNode.GetColor();
            if (listeFarbenKnoten.TryGetValue(col, out var anzahl))
            {
                listeFarbenKnoten[col] = --anzahl;
                if (listeFarbenKnoten[col] <= 0)
                {
                    listeFarbenKnoten.Remove(col);
                }
            }
        }

        /// <summary>
        /// Replaces the selection with all selectable objects whose colour is in the list, scanning
        /// the whole document once per colour. Nodes take part only when typ.Knoten is set,
        /// DiagramLinks only when typ.Kante is set, and other objects only when typ.Flaechen is
        /// set. Links are compared by pen colour and nodes by GetColor; other objects are compared
        /// by the view's BackColor, so they match only when that colour is requested. A null or
        /// empty list just clears the selection.
        /// </summary>
        public void SetElementauswahlNachFarbe(NetzelementAuswahlNachFarbeTyp typ, List<Color> colors)
        {
            Selection.Clear();
            if (colors == null || colors.Count == 0)
            {
                return;
            }

            foreach (var objCol in colors)
            {
                foreach (GoObject obj in Document.GetEnumerator())
                {
                    if (typ.Knoten || !(obj is IViewerNode))
                    {
                        if (!(typ.Kante || !(obj is DiagramLink)))
                        {
                            continue;
                        }
                        if (!(typ.Flaechen || obj is DiagramLink || obj is IViewerNode))
                        {
                            continue;
                        }
                        {
                            var col = BackColor;
                            if (obj is DiagramLink) 
                            {
                                col = ((DiagramLink)obj).PenColor;
                            }
                            else if (obj is IViewerNode) 
                            {
                                col = ((IViewerNode)obj).GetColor();
                            }

                            if (col == objCol && GetIsSelectable(obj))
                            {
                                Selection.Add(obj);
                            }
                        }
                    }
                }
            }
        }

        #region DisplayAdaption

        /// <summary>
        /// Hold the visible-extent corner and the scale from the last display adaption.
        /// HandleScroll measures scroll distance from the point, and the colouring adaption uses
        /// the scale to detect a threshold crossing.
        /// </summary>
        private PointF m_lastDoDisplayAdaptionsPoint;
        private float m_lastDocScale;

        /// <summary>
        /// Object count above which the net counts as large. For large nets, the colouring and
        /// close-zoom switches restrict the selectability of objects outside the visible area.
        /// </summary>
        private const int LimitPerformanceIssue = 3000;
        private bool m_havePerformanceIssue;

        internal bool HavePerformanceIssue
        {
            get { return m_havePerformanceIssue; }
        }

        /// <summary>
        /// Counts every object in the document, so 3001 objects set the flag and 3000 do not.
        /// </summary>
        internal void SetHavePerformanceIssue()
        {
            m_havePerformanceIssue = Document.GetEnumerator().Count() > LimitPerformanceIssue;
        }
        private bool isNeuzeichnenRunnig;
        internal bool IsNeuzeichnenRunning
        {
            get { return isNeuzeichnenRunnig; }
            set { isNeuzeichnenRunnig = value; }
        }

        public float GetCurrentDocScale()
        {
            return DocScale;
        }

        /// <summary>
        /// Decides whether colouring must be re-applied after a zoom. If colouring is temporarily
        /// off on a large net, it is switched on and off again so the objects outside the view are
        /// recomputed for the new position. If the scale has just crossed
        /// DocScaleLimitForIgnoringDetails upward, colouring is cycled so the last call restores
        /// the previous state: off then on while active, on then off while temporarily off. In
        /// every other case nothing happens.
        /// </summary>
        private void DoDisplayAdaptionEinfaerbungen()
        {
            bool? doSwitch = null;
            if (ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff && m_havePerformanceIssue)
            {
                doSwitch = true;
            }
            else if (m_lastDocScale < DiagramNode<ViewerNode>.DocScaleLimitForIgnoringDetails &&
                DocScale >= DiagramNode<ViewerNode>.DocScaleLimitForIgnoringDetails)
            {
                doSwitch = ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff;
            }
            if (doSwitch == null)
            {
                return;
            }

            if (doSwitch.Value)
            {
                SwitchOn_Einfaerbungen();
                SwitchOff_Einfaerbungen();
            }
            else
            {
                SwitchOff_Einfaerbungen();
                SwitchOn_Einfaerbungen();
            }
        }

        /// <summary>
        /// Marks colouring as temporarily off and switches it off on every colourable object and on
        /// the data of every viewer node. On a large net, objects outside the visible area (widened
        /// by one unit on each side) are told to restrict their selectability. Nothing happens
        /// without an open database.
        /// </summary>
        public void SwitchOff_Einfaerbungen()
        {
            if (ViewerManager.Manager.AktuelleDatenbank == null || !ViewerManager.Manager.AktuelleDatenbank.IsOpen)
            {
                return;
            }

            ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff = true;
            var bounds = new RectangleF(new PointF(DocExtent.X - 1, DocExtent.Y -1), new SizeF(DocExtent.Width + 2, DocExtent.Height + 2));
            // A HashSet gives constant-time lookups in the document-wide loop below; up to 999999
            // objects are picked.
            var visSet = new HashSet<GoObject>(
                PickObjectsInRectangle(true, true, bounds,
                GoPickInRectangleStyle.SelectableOnlyIntersects,
                null, 999999));

            Cursor = Cursors.WaitCursor;
            foreach (GoObject obj in Document.GetEnumerator())
            {
                // für Performance: Wenn im Einfärbungsausschalt-Mode,
                // sollen die Elemente im View ungesondert ausgeschlossen werden.
                var restrictSelectability = m_havePerformanceIssue && !visSet.Contains(obj);
                if (obj is IEvdaniaNetzElementEinfaerbbar)
                {
                    (obj as IEvdaniaNetzElementEinfaerbbar).SwitchOff_Einfaerbung(restrictSelectability);
                }
                else if (obj is IViewerNode)
                {
                    (obj as IViewerNode).NodeDaten.SwitchOff_Einfaerbung(restrictSelectability);
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the temporary-off flag and switches colouring back on for every colourable object
        /// and all viewer node data, again only when a database is open.
        /// </summary>
        public void SwitchOn_Einfaerbungen()
        {
            if (ViewerManager.Manager.AktuelleDatenbank == null || !ViewerManager.Manager.AktuelleDatenbank.IsOpen)
            {
                return;
            }

            ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff = false;

            Cursor = Cursors.WaitCursor;
            foreach (GoObject obj in Document.GetEnumerator())
            {
                if (obj is IEvdaniaNetzElementEinfaerbbar)
                {
                    (obj as IEvdaniaNetzElementEinfaerbbar).SwitchOn_Einfaerbung();
                }
                else if (obj is IViewerNode)
                {
                    (obj as IViewerNode).NodeDaten.SwitchOn_Einfaerbung();
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// DocScale from which the simplified close-zoom display is used; 10 corresponds to 1000
        /// percent.
        /// </summary>
        private const float LimitDocScaleForDisplaySettings = 10f;
        private bool m_isDarstellungVerkleinert;

        public bool IsStateHighDocScale
        {
            get { return m_isDarstellungVerkleinert;  }
        }

        /// <summary>
        /// From scale 10 upward the simplified display is kept on. On a large net it is also
        /// switched off and on again at each adaption so the restriction of objects outside the
        /// view follows the new position. Below 10 it is switched off if it was on: zooming from 8
        /// to 12 switches it on, and returning to 9 switches it off.
        /// </summary>
        private void DoDisplayAdaptionWhenHighDocScale()
        {
            // Verkleinertere Darstellung für höhere Zoom-Scale:
            // Einfache Rechtecke, nur die im View sichtbaren Elemente.
            if (DocScale >= LimitDocScaleForDisplaySettings)
            {
                if (m_havePerformanceIssue && m_isDarstellungVerkleinert)
                {
                    SwitchOff_DisplayStateHighDocScale();
                    SwitchOn_DisplayStateHighDocScale();
                }

                if (!m_isDarstellungVerkleinert)
                {
                    SwitchOn_DisplayStateHighDocScale();
                }
            }
            else if (m_isDarstellungVerkleinert)
            {
                SwitchOff_DisplayStateHighDocScale();
            }
        }

        /// <summary>
        /// Sets the flag before touching the objects and restricts the selectability of objects
        /// outside the visible area only on a large net. Here the picked collection is searched
        /// directly, without a HashSet.
        /// </summary>
        private void SwitchOn_DisplayStateHighDocScale()
        {
            m_isDarstellungVerkleinert = true;

            var bounds = new RectangleF(new PointF(DocExtent.X - 1, DocExtent.Y - 1), new SizeF(DocExtent.Width + 2, DocExtent.Height + 2));
            var visSet = PickObjectsInRectangle(true, true, bounds,
                GoPickInRectangleStyle.SelectableOnlyIntersects,
                null, 999999);

            Cursor = Cursors.WaitCursor;
            foreach (GoObject obj in Document.GetEnumerator())
            {
                // für Performance: Wenn das Netz zu groß ist,
                // sollen die Elemente im View ungesondert ausgeschlossen werden.
                var restrictSelectability = m_havePerformanceIssue && !visSet.Contains(obj);

                if (obj is IEvdaniaNetzElementEinfaerbbar)
                {
                    (obj as IEvdaniaNetzElementEinfaerbbar).SwitchOn_DisplayStateHighDocScale(restrictSelectability);
                }
                else if (obj is IViewerNode)
                {
                    (obj as IViewerNode).NodeDaten.SwitchOn_DisplayStateHighDocScale(restrictSelectability);
                }
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the flag and restores the normal display on all objects; no visibility test is
        /// involved.
        /// </summary>
        private void SwitchOff_DisplayStateHighDocScale()
        {
            m_isDarstellungVerkleinert = false;
            Cursor = Cursors.WaitCursor;
            foreach (GoObject obj in Document.GetEnumerator())
            {
                if (obj is IEvdaniaNetzElementEinfaerbbar)
                {
                    (obj as IEvdaniaNetzElementEinfaerbbar).SwitchOff_DisplayStateHighDocScale();
                }
                else if (obj is IViewerNode)
                {
                    (obj as IViewerNode).NodeDaten.SwitchOff_DisplayStateHighDocScale();
                }
            }
            Cursor = Cursors.Default;
        }

#endregion

#region Längsschnitt IEvdaniaNetzansicht
        /// <summary>
        /// This member and the Laengsschnitt members below pass straight through to the manager's
        /// LaengsschnittHelper and add no logic of their own.
        /// </summary>
        public string DatenbankName
        {
            get { return ViewerManager.Manager.LaengsschnittHelper.DatenbankName; }
        }

        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
        {
            ViewerManager.Manager.LaengsschnittHelper.ShowLaengsschnitt(id, laengsschnittDefintion);
        }

        /// <summary>
        /// Shows an element when its name is in the set and hides it otherwise; invers swaps this,
        /// so with the set {A} and invers, A is hidden and all others are shown. Objects that are
        /// not IDiagramVisibleElement are left untouched.
        /// </summary>
        private void ShowGruppeElement(HashSet<string> liste, GoObject obj, bool invers)
        {
            if (obj is IDiagramVisibleElement)
            {
                var el = obj as IDiagramVisibleElement;
                var weiter = liste.Contains(el.Name);
                if (invers)
                {
                    weiter = !weiter;
                }
                el.Visible = weiter;
            }
        }

        /// <summary>
        /// A null assignment clears the database's group filter and leaves visibility as it is.
        /// Otherwise the group's node and link names go into two sets, and each node or DiagramLink
        /// is shown or hidden against its own set. Names flagged as neither are ignored and other
        /// objects keep their visibility. The group name is written to the database's group filter
        /// while the document is walked.
        /// </summary>
        public void ShowGruppe(GruppenzuordnungsListe zuordnung, bool invers)
        {
            if (ViewerManager.Manager.AktuelleDatenbank == null)
            {
                return;
            }
            if (zuordnung == null)
            {
                ViewerManager.Manager.AktuelleDatenbank.GruppenFilter = string.Empty;
                return;
            }
            var listeNodes = new HashSet<string>();
            var listeLinks = new HashSet<string>();

            foreach (var gruppe in zuordnung)
            {
                if (gruppe.IsKnoten)
                {
                    listeNodes.Add(gruppe.ElementName);
                }
                else if (gruppe.IsKante)
                {
                    listeLinks.Add(gruppe.ElementName);
                }
            }
            foreach (var obj in Document)
            {
                if (obj is IViewerNode)
                {
                    ShowGruppeElement(listeNodes, obj, invers);
                }
                else if (obj is DiagramLink)
                {
                    ShowGruppeElement(listeLinks, obj, invers);
                }
                ViewerManager.Manager.AktuelleDatenbank.GruppenFilter = zuordnung.Gruppe;
            }
        }

        public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition)
        {
            ViewerManager.Manager.LaengsschnittHelper.GroupLaengsschnitt(bezeichnung, kommentar, laengsschnittDefinition);
        }

        public bool CheckIsDbAvailable()
        {
            return ViewerManager.Manager.LaengsschnittHelper.CheckIsDbAvailable();
        }

        /// <summary>
        /// Returns the first viewer node in selection order, or an empty string when no node is
        /// selected.
        /// </summary>
        public string GetSelectedNetzansichtNodeName()
        {
            var nodeName = "";
            foreach (GoObject obj in Selection)
            {
                if (obj is IViewerNode)
                {
                    nodeName = (obj as IViewerNode).Name;
                    break;
                }
            }
            return nodeName;
        }

        /// <summary>
        /// Same search, but passes over the node named skipThisNode: with nodes A and B selected
        /// and A skipped, it returns B.
        /// </summary>
        private string GetSelectedNetzansichtNodeName(string skipThisNode)
        {
            var nodeName = "";
            foreach (GoObject obj in Selection)
            {
                if (obj is IViewerNode)
                {
                    var node = obj as IViewerNode;
                    if (!node.Name.Equals(skipThisNode))
                    {
                        nodeName = node.Name;
                        break;
                    }
                }
            }
            return nodeName;
        }

        /// <summary>
        /// Returns the first DiagramLink in the selection, or an empty string.
        /// </summary>
        public string GetSelectedNetzansichtLinkName()
        {
            var linkName = "";
            foreach (GoObject obj in Selection)
            {
                if (obj is DiagramLink)
                {
                    var link = obj as DiagramLink;
                    linkName = link.Name;
                    break;
                }
                
            }
            return linkName;
        }

        public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName)
        {
            return DiagramLink.FindLink(linkName, Document);
        }

        /// <summary>
        /// Returns null when no diagram node has that name or the found node does not implement
        /// IEvdaniaNetzansichtLSNode.
        /// </summary>
        public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName)
        {
            var node = DiagramNode<ViewerNode>.FindDiagramNode(nodeName, Document);
            if (node is IEvdaniaNetzansichtLSNode)
            {
                return node as IEvdaniaNetzansichtLSNode;
            }
            return null;
        }

        /// <summary>
        /// A null node is passed on as null, so the helper is asked with the known link alone.
        /// </summary>
        public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown)
        {
            if (node != null)
            {
                return DiagramNode<ViewerNode>.GetAlleAnderenKanten((node as IDiagramNode).Node as ViewerNode, linkKnown as DiagramLink);
            }
            return DiagramNode<ViewerNode>.GetAlleAnderenKanten(null, linkKnown as DiagramLink);
        }

        public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
        {
            return ViewerManager.Manager.LaengsschnittHelper.SaveProjEinstPathInDB(fileName, projEinstellgLaengsschnitt);
        }

        public void DeleteProjEinstPathInDB(string relDateipfad)
        {
            ViewerManager.Manager.LaengsschnittHelper.DeleteProjEinstPathInDB(relDateipfad);
        }

        public string GetIsRelDateipfadLaengsschnittdateiValid()
        {
            return ViewerManager.Manager.LaengsschnittHelper.GetIsRelDateipfadLaengsschnittdateiValid();
        }
#endregion

        #region WINDOWS INITALISIERUNG

        protected System.Windows.Forms.ImageList imageListEinzeleinleiterIcons;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Windows Forms designer setup: both image lists load their images from the resource
        /// stream and key them by file name, and imageListEinzeleinleiterIcons becomes the view's
        /// ImageList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetzansichtView));
            this.imageListEinzeleinleiterIcons = new System.Windows.Forms.ImageList(this.components);
            this.imageListTransportelement = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageListEinzeleinleiterIcons
            // 
            this.imageListEinzeleinleiterIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEinzeleinleiterIcons.ImageStream")));
            this.imageListEinzeleinleiterIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(0, "Haus40x40.png");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(1, "Gewerbe40x40.png");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(2, "Industrie42x42.png");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(3, "Regen40x40.gif");
            this.imageListEinzeleinleiterIcons.Images.SetKeyName(4, "th_transhintergr60x60.jpg");
            // 
            // imageListTransportelement
            // 
            this.imageListTransportelement.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTransportelement.ImageStream")));
            this.imageListTransportelement.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTransportelement.Images.SetKeyName(0, "Buchstabe_P.png");
            this.imageListTransportelement.Images.SetKeyName(1, "Buchstabe_W.png");
            this.imageListTransportelement.Images.SetKeyName(2, "Buchstabe_S.png");
            this.imageListTransportelement.Images.SetKeyName(3, "Buchstabe_G.png");
            this.imageListTransportelement.Images.SetKeyName(4, "Buchstabe_Q.png");
            this.imageListTransportelement.Images.SetKeyName(5, "Buchstabe_H.png");
            this.imageListTransportelement.Images.SetKeyName(6, "Buchstabe_D.png");
            // 
            // NetzansichtView
            // 
            this.ImageList = this.imageListEinzeleinleiterIcons;
            this.ResumeLayout(false);
        }


        #region Private fields
        /// <summary>
        /// Builds the view content in ShowNetzansicht; it stays null outside Kosim until a KOSIM
        /// result is shown.
        /// </summary>
        private NetzansichtViewGenerator _viewGenerator;

        internal System.Windows.Forms.ImageList imageListTransportelement;
        private NetzansichtToolZooming toolZoomer;

        #endregion

        #region Tool-Events

        private NetzansichtToolPanning toolPan;
        private ViewToolEvent viewToolStartedEvt;

        public NetzansichtViewGenerator ViewGenerator { get { return _viewGenerator; } }
        public ImageList ImageListEinzeleinleiterIcons { get { return imageListEinzeleinleiterIcons; } }

        /// <summary>
        /// Builds the product settings from the local and common application paths and the config
        /// file, named after the current mode's program or the product name when no mode exists. An
        /// exception or a null result falls back to the fixed product settings created first.
        /// </summary>
        public void ReadNetzansichtsEinstellungen()
        {
            var feste = ViewerManager.Manager.CreateProduktabhaengigeEinstellung();
            try
            {
                einstellungen = ProduktabhaengigeEinstellung.CreateFromConfig(
                    HelperClassGeneral.GetLocalApplicationPath(),
                    HelperClassGeneral.GetCommonApplicationPath(),
                    ViewerManager.Manager.AktuelleDatenbank?.CurrentMode?.Programmname ?? HelperClassGeneral.ProductName,
                    HelperClassGeneral.GetConfigFilePath(),
                    feste);
            }
            catch
            {
                einstellungen = null;               
            }

            if (einstellungen == null)
            {
                einstellungen = feste;   
            }
        }
        
        private ProduktabhaengigeEinstellung einstellungen;
        public ProduktabhaengigeEinstellung Einstellungen { get { return einstellungen; } }
        public FesteProduktabhaengeEinstellung FesteEinstellungen { get; }

        public Form CurrentForm { get; set; }

        public void UpdateKantenDisplayOptions()
        {
            foreach (GoLayer layer in Document.Layers)
            {
                foreach (GoObject obj in layer)
                {
                    if (obj is DiagramLink)
                    {
                        (obj as DiagramLink).UpdateKantenDisplayOptions();
                    }
                }
            }
        }

        private bool _ignoriere0Koordinaten = false;
        public bool Ignoriere0Koordinaten
        {
            get { return _ignoriere0Koordinaten; }
            set
            {
                if (_ignoriere0Koordinaten != value)
                {
                    _ignoriere0Koordinaten = value;
                }
            }
        }

        public ViewToolEvent ViewToolStartedEvent { get { return viewToolStartedEvt; } set { viewToolStartedEvt = value; } }
        private ViewToolEvent viewToolStoppedEvt;
        public ViewToolEvent ViewToolStoppedEvent { get { return viewToolStoppedEvt; } set { viewToolStoppedEvt = value; } }

        #endregion

        #region EVDANIA_Toolstuff

        /// <summary>
        /// Read by DoMouseUp and DoObjectEnterLeave to return to the panning tool; every SetTool
        /// method clears it.
        /// </summary>
        internal bool MouseRightClickWhilePanning = false;

        /// <summary>
        /// verwendetes Werkzeug der Netzansicht.
        /// </summary>
        internal ENetzansichtTool currentNetzansichtTool;

        /// <summary>
        /// Stack for zoomScale of each document, e.g. *5, *2, *1, ...
        /// Stack for zoom = xxx% each document.
        /// </summary>
        private Stack<DocumentPositionSize> zoomVerlauf;
        /// <summary>
        /// Holds the redo entries. The stack is created by the first RememberZoomScaleStatus with
        /// isNeuerStatus true and consumed by SetNextZoomScaleStatus.
        /// </summary>
        private Stack<DocumentPositionSize> zoomVerlaufVorwaerts;

        public bool IsZoomSkaleVerlaufLeer
        {
            get
            {
                return zoomVerlauf == null || zoomVerlauf.Count <= 1; // Wenn 1, dann ist es der aktuelle State, gll. leer.
            }
        }

        public bool IsZoomSkaleVerlaufVorwaertsLeer
        {
            get
            {
                return zoomVerlaufVorwaerts == null || zoomVerlaufVorwaerts.Count <= 0;
            }
        }

        private EventHandler listeZoomVerlaufChanged;

        /// <summary>
        /// Raised with null EventArgs by InitNetzansichtView and RememberZoomScaleStatus. Assigning
        /// this property replaces any earlier handler rather than adding to it.
        /// </summary>
        public EventHandler ListeZoomVerlaufChanged
        {
            get { return listeZoomVerlaufChanged; }
            set { listeZoomVerlaufChanged = value; }
        }

        /// <summary>
        /// Returns a new list of the counted colours on each call, so changing it does not affect
        /// the counts.
        /// </summary>
        public List<Color> ListeFarbenKnoten
        {
            get
            {
                return listeFarbenKnoten.Keys.ToList(); ;
            }
        }

        public List<Color> ListeFarbenKanten
        {
            get
            {
                return listeFarbenKanten.Keys.ToList();
            }
        }

        public List<Color> ListeFarbenFlaechen
        {
            get
            {
                return listeFarbenFlaechen.Keys.ToList();
            }
        }

        private bool hatEinfaerben = false;

        public bool HatEinfaerben
        {
            get { return hatEinfaerben; }
            set { hatEinfaerben = value; }
        }

        /// <summary>
        /// Armed by OnMouseClick on a right click and cleared by DoMouseUp when it builds the
        /// context menu.
        /// </summary>
        private bool isMouseRightDown;

        #endregion

        /// <summary>
        /// Counts arithmetic failures in UpdateScrollBars; only the first one is logged and shown.
        /// </summary>
        private int scrollbarErrors = 0;

        #endregion

        public System.Windows.Forms.Form Hauptformular => ViewerManager.Manager.Form;

        /// <summary>
        /// Builds a new set of all viewer node names on each read, so nodes with equal names appear
        /// once.
        /// </summary>
        public HashSet<string> NetzansichtNodes
        {
            get
            {
                var liste = new HashSet<string>();
                foreach (GoObject obj in Document)
                {
                    if (obj is IViewerNode)
                    {
                        var node = obj as IViewerNode;
                        liste.Add(node.Name);
                    }
                }
                return liste;
            }
        }

        public void NetzansichtClearSelection() // FrmProtokolleSpecialHe
        {
            Selection.Clear();
        }

        /// <summary>
        /// Adds to the current selection rather than replacing it; names without a matching link
        /// are skipped.
        /// </summary>
        public void SelectLinks(List<string> liste)
        {
            foreach (string linkName in liste)
            {
                var link = DiagramLink.FindGoObject(linkName, Document);
                if (link != null)
                {
                    Selection.Add(link);
                }
            }
        }

        /// <summary>
        /// Also adds to the existing selection; unknown node names are skipped.
        /// </summary>
        public void SelectNodes(List<string> liste)
        {
            foreach (string nodeName in liste)
            {
                var node = DiagramNode<ViewerNode>.FindNode(nodeName, Document);
                if (node != null)
                {
                    Selection.Add(node as GoObject);
                }
            }
        }

        /// <summary>
        /// Applies the assignment to the data of every viewer node; EinfaerbenAusfuehren decides
        /// which entries reset colours.
        /// </summary>
        public void EinfaerbenKnoten(Dictionary<string, EvdaniaColor> zuordnungKnoten, bool reset)
        {
            IEnumerable<GoObject> knotenListe = Document.GetEnumerator().Where(o => o is IViewerNode);
            foreach (var knotenObj in knotenListe)
            {
                EinfaerbenAusfuehren((knotenObj as IViewerNode).NodeDaten, zuordnungKnoten, reset);
            }
        }

        public void EinfaerbenKanten(Dictionary<string, EvdaniaColor> zuordnungKanten, bool reset)
        {
            IEnumerable<GoObject> linkListe = Document.GetEnumerator().Where(o => o is DiagramLink);
            foreach (var linkObj in linkListe)
            {
                EinfaerbenAusfuehren((linkObj as DiagramLink), zuordnungKanten, reset);
            }
        }

        /// <summary>
        /// Restores the standard colour of every DiagramLink and of the data of every viewer node.
        /// </summary>
        public void ResetColor()
        {
            foreach (GoObject obj in Document.GetEnumerator())
            {
                if (obj is DiagramLink)
                {
                    (obj as DiagramLink).ResetColor();
                }
                if (obj is IViewerNode)
                {
                    (obj as IViewerNode).NodeDaten.ResetColor();
                }
            }
        }

        public void ClearDocument()
        {
            Document.Clear();
        }

        /// <summary>
        /// The only source of wrappers that ShowNetzansicht can unwrap, since it casts to the
        /// private GoDocumentWrapper.
        /// </summary>
        public IGoDocumentWrapper GetNewDocument()
        {
            var result = new GoDocumentWrapper
            {
                Document = new GoDocument()
            };
            return result;
        }

        /// <summary>
        /// Resets an element's colour when its name maps to a null colour, or when the name is
        /// missing and reset is true. Example: with {A: null} and reset true, A and every unlisted
        /// element are reset.
        /// </summary>
        private static void EinfaerbenAusfuehren(IEvdaniaNetzElementEinfaerbbar objekt, Dictionary<string, EvdaniaColor> zuordnung, bool reset)
        {
            if (zuordnung.TryGetValue(objekt.Name, out var colMitHandle))
            {
                if (colMitHandle == null)
                {
                    objekt.ResetColor();
                }
            }
            else if (reset)
            {
                objekt.ResetColor();
            }
        }

        /// <summary>
        /// Arithmetic errors from GoView's scrollbar update are caught here instead of propagating.
        /// The first one is logged and shown in a warning box; later ones are only counted.
        /// </summary>
        public override void UpdateScrollBars()
        {
            try
            {
                base.UpdateScrollBars();
            }
            catch (ArithmeticException e)
            {
                scrollbarErrors++;
                if (scrollbarErrors < 2)
                {
                    Log.Message(e);
                    System.Windows.Forms.MessageBox.Show(Resources.ExceptionInNetzansicht 
                        + "\n\n" + e.Message + "\n\n"
                        + Resources.NetzansichtArithmException_Hint, Resources.Warnung,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Writes the document as a bitmap. A name ending in lower-case .jpg gives JPEG; anything
        /// else, including .JPG, is written as PNG.
        /// </summary>
        public void SaveBitmap(string dateiname)
        {
            var bmpProb = GetBitmapFromCollection(Document);
            var bitmap = GetBitmapFromCollection(Document);
            if (dateiname.EndsWith(".jpg"))
            {
                bitmap.Save(dateiname, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            else
            {
                bitmap.Save(dateiname, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        public int SelectionCount
        {
            get
            {
                return Selection.Count;
            }
        }

        /// <summary>
        /// Names of the selected viewer nodes, copied into a list so later selection changes do not
        /// alter the result.
        /// </summary>
        public IEnumerable<string> SelectedNodes
        {
            get
            {
                return Selection.OfType<IViewerNode>()
                    .Select(obj => obj.Name)
                    .ToList();
            }
        }

        public IEnumerable<string> SelectedLinks
        {
            get
            {
                return Selection.OfType<DiagramLink>()
                    .Select(obj => obj.Name)
                    .ToList();
            }
        }

        /// <summary>
        /// Holds the GoDocument behind IGoDocumentWrapper; Clear empties that document.
        /// </summary>
        private class GoDocumentWrapper : IGoDocumentWrapper
        {
            public GoDocument Document { get; set; }
            public void Clear()
            {
                Document.Clear();
            }
        }
    }
}
