/*
 * Turns mouse, wheel and keyboard input on a DotSpatial map into panning, zooming, rubber-band
 * selection, coordinate picking, context menus, double-click lookups and hover tooltips. A left
 * drag draws a dashed box in OnDraw, and OnMouseUp turns it into either a zoom rectangle or a
 * selection passed to HandleSelection. A middle drag pans by shifting the view saved at mouse
 * down. Wheel handlers move or scale MapFrame.View directly, and zoomTimer calls ResetExtents once
 * the wheel has been idle for 100 ms. The fields startPoint, currentPoint, isDragging and
 * Map.IsBusy are shared between the mouse handlers, so a down event must come before its move and
 * up events.
 */
using System;
using System.Drawing;
using C1.Win.SuperTooltip;
using DotSpatial.Controls;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;
using DotSpatial.Symbology;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Data;
using Evdania.Basestructures;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using SelectionMode = DotSpatial.Data.SelectionMode;
namespace Evdania.Gis.UI
{
     /// <summary>
    /// SelectFunctionenklasse
    /// Klasse für eigene Abfragetools
    /// </summary>
    public class EvdaniaSelectFunction : MapFunction
    {
       

        #region Fields

        /// <summary>
        /// Dashed black pen for the selection box; OnDraw first draws a solid white outline
        /// underneath so the box shows on both light and dark map backgrounds.
        /// </summary>
        private readonly Pen _selectionPen;
        /// <summary>
        /// Last known mouse pixel, used both for the rubber band and as the hover position for
        /// tooltips.
        /// </summary>
        private Point currentPoint;
        private Coordinate geoStartPoint;
        private bool isDragging;
        private Point startPoint;
        private Timer timer;
        private bool moveStart;
        private IMapFrame mapFrame;
        /// <summary>
        /// View rectangle cached on the first wheel step and reused as the client size for the
        /// following steps; Rectangle.Empty means "capture anew", and it is cleared after each zoom
        /// settles.
        /// </summary>
        private Rectangle clientRectangle;
        /// <summary>
        /// Holds the reciprocal of the public Sensitivity value, so the default of 0.3 is stored as
        /// about 3.333.
        /// </summary>
        private double sensitivity;
        private Rectangle sourceView;
        /// <summary>
        /// Ensures Map.IsBusy is set only once per middle-button pan, not on every move event.
        /// </summary>
        private bool busySet;
        /// <summary>
        /// Raised while OnMouseUp calls ResetExtents, so that move events arriving during that call
        /// do not pan the view again.
        /// </summary>
        private bool preventDrag;
        // EventHandler, called after a coordinate was selected
        protected EventHandler coordSelectHandler;
        private const int MAXTOOLTIPCOUNT = 5;
        private const double MAXTOOLTIPWIDTH = 6000;
        private Timer zoomTimer;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EvdaniaSelectFunction"/> class.
        /// </summary>
        /// <param name="inMap">
        /// The in map.
        /// </param>
        public EvdaniaSelectFunction(IMap inMap,C1SuperTooltip tool, EvdaniaLayerManager manager)
            : base(inMap)
        {
            // The dash style is set once here; OnDraw reuses this pen for every repaint while
            // dragging.
            _selectionPen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
            // Declares the left and right buttons, wheel and keyboard as input this function
            // handles.
            YieldStyle = YieldStyles.LeftButton | YieldStyles.RightButton|YieldStyles.Scroll|YieldStyles.Keyboard;
            tooltip = tool;
            moveStart = false;
            busySet = false;
            mapFrame = inMap.MapFrame;
            timer = new Timer();
            // A 500 ms pause in mouse movement triggers Timer_Tick, which builds the hover
            // tooltip.
            timer.Interval = 500; //500ms schnelle reaktion auf tool tips
            timer.Tick += Timer_Tick;
            Sensitivity = 0.3; // Mittelwert festgelegt
            zoomTimer = new Timer();
            // Wheel handlers restart this timer on each step, so ZoomTimerOnTick runs only after
            // 100 ms without wheel input.
            zoomTimer.Interval = 100;//Verzögerung
            zoomTimer.Tick += ZoomTimerOnTick;
            ZoomRectangle = false;
            layerManager = manager;

        }  
       
        /// <summary>
        /// Ends a burst of wheel zooming or scrolling by clearing the cached client rectangle,
        /// recomputing the extents from the current view and clearing the busy flag.
        /// </summary>
        private void ZoomTimerOnTick(object sender, EventArgs eventArgs)
        {
            zoomTimer.Stop();
            if (mapFrame == null) return;

            clientRectangle = Rectangle.Empty;
            mapFrame.ResetExtents();
            Map.IsBusy = false;
        }

        #endregion
        #region Properties
        /// <summary>
        /// Zoomt den Kartenausschnitt mit der Maus
        /// </summary>
        public bool ZoomRectangle { get; set; }

        /// <summary>
        /// Range 0.01 to 0.5; larger values give bigger wheel steps. Out-of-range values are
        /// clamped, and the getter returns the clamped value by inverting the stored reciprocal, so
        /// setting 0.8 reads back as 0.5.
        /// </summary>
        public double Sensitivity
        {
            get => 1d / sensitivity;
            set
            {
                if (value > 0.5)
                    value = 0.5;
                else if (value < 0.01)
                    value = 0.01;
                sensitivity = 1d / value;
            }
        }
        /// <summary>
        /// True between StartCoordSelect and StopCoordSelect; while set, a left click reports a
        /// coordinate instead of starting a selection box.
        /// </summary>
        public bool SelectingCoordinat { get; private set; }
        #endregion

        //vom DSHauptform zu rufen zum starten der Punktselektion
        public void StartCoordSelect(EventHandler handler)
        {
            // Only one handler is kept; a later call replaces the earlier handler without
            // notifying it.
            coordSelectHandler = handler;
            SelectingCoordinat = true;
            Map.Cursor = Cursors.Cross;
        }
        //Function call event : stop coordinate from mouse
        public void StopCoordSelect()
        {
            // Before the handler is dropped, it is always sent a result with OK false. After a
            // successful click the handler therefore receives two calls: the coordinate, then this
            // closing notice.
            coordSelectHandler?.Invoke(this, new TransactionResultArgs { OK = false });
            coordSelectHandler = null;
            SelectingCoordinat = false;
            Map.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Maps an element number returned by ElementIdentifier to tooltip text; a null or empty
        /// result skips that element.
        /// </summary>
        public Func<int, string> TooltipProvider { get; set; }

        /// <summary>
        /// Gets or sets tooltip.
        /// </summary>
        public C1SuperTooltip tooltip { get; set; }

        public EvdaniaLayerManager layerManager { get; set; }


        /// <summary>
        /// Runs once the mouse has rested for the timer interval. Stopping the timer and clearing
        /// moveStart means the next move only re-arms the tooltip logic and does not clear the
        /// tooltip just shown.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            moveStart = false;
            if (TooltipProvider != null && mapFrame != null)
            {
                // No lookup is done when the visible extent is wider than MAXTOOLTIPWIDTH map
                // units; the previous tooltip text stays as it is.
                if (mapFrame.ViewExtents.Width > MAXTOOLTIPWIDTH)
                    return;

                var ident = new ElementIdentifier(Map, layerManager, 16, 2);
                var liste = ident.GetElementList(currentPoint.X, currentPoint.Y);
                var sbText = new System.Text.StringBuilder();

                var isFirst = true;
                int counter = 0;
                foreach (var objNr in liste)
                {
                    var tipId = TooltipProvider(objNr);
                    if (!String.IsNullOrEmpty(tipId))
                    {
                        // Entries are separated by a "<p>" line, so three hits give text, <p>,
                        // text, <p>, text.
                        if (!isFirst)
                            sbText.AppendLine("<p>");
                        else
                            isFirst = false;
                        sbText.AppendLine(string.Format("{0}", tipId));
                        // Only elements that produced text are counted, so at most MAXTOOLTIPCOUNT
                        // (5) entries appear even if more elements lie under the cursor.
                        if (++counter >= MAXTOOLTIPCOUNT)
                            break;
                    }

                }
                var txtTipp = sbText.ToString();
                // Every access to the shared tooltip in this class takes a lock on it.
                lock (tooltip)
                {
                    tooltip.SetToolTip(Map as Control, txtTipp);

                };
            }
        }
        /// <summary>
        /// Occurs right after the protected virtual OnDraw is called.
        /// </summary>
        /// <param name="e">A <see cref="SymbologyGlobal.MapDrawArgs"/> that contains the event data.</param>
        protected override void OnDraw(MapDrawArgs e)
        {
            if (isDragging)
            {
                // Width and height are reduced by one so the outline fits inside the area that
                // OnMouseMove invalidates.
                var drawRectangle = Opp.RectangleFromPoints(startPoint, currentPoint);
                drawRectangle.Width -= 1;
                drawRectangle.Height -= 1;
                e.Graphics.DrawRectangle(Pens.White, drawRectangle);
                e.Graphics.DrawRectangle(_selectionPen, drawRectangle);
            }
            base.OnDraw(e);
        }
        /// <summary>
        /// Occurs when the mouse is down. This will start a new Rubber-band to select by box
        /// and allow the symbology to implement the virtual methods for working with coordinates
        /// raised by the e argument.
        /// </summary>
        /// <param name="e">a <see cref="DotSpatial.Controls.GeoMouseArgs">MouseArgs</see> Event Args.</param>
        protected override void OnMouseDown(GeoMouseArgs e)
        {
            // With no layers there is nothing to select or pan; the event is marked handled and
            // the base handler is not called.
            if (!Map.Layers.Any())
            {
                e.Handled = true;
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                if (SelectingCoordinat)
                {
                    TransactionResultArgs ergebnis = new TransactionResultArgs();
                    ergebnis.xWert = e.GeographicLocation.X;
                    ergebnis.yWert = e.GeographicLocation.Y;
                    ergebnis.OK = true;
                    ergebnis.TransactionResult = e.GeographicLocation.X + "; " + e.GeographicLocation.Y;
                    coordSelectHandler?.Invoke(this, ergebnis);
                    // Leaves coordinate mode, restores the arrow cursor and sends the handler the
                    // closing OK=false notice.
                    StopCoordSelect();
                }
                else
                {
                    // Records the start of a rubber-band drag in pixels and in map coordinates;
                    // OnMouseUp compares both against the release point.
                    startPoint = e.Location;
                    currentPoint = startPoint;
                    geoStartPoint = e.GeographicLocation;
                    isDragging = true;
                    Map.IsBusy = true;
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                RightMouseDown(e);
            }

            if (e.Button == MouseButtons.Middle)
            {
                // Middle button starts a pan; sourceView stores the view at the start, and every
                // move offsets that saved rectangle rather than the current one.
                startPoint = e.Location;
                currentPoint = startPoint;
                geoStartPoint = e.GeographicLocation;
                Map.IsBusy = true;
                sourceView = e.Map.MapFrame.View;
                Map.Cursor = Cursors.Hand;
            }
            base.OnMouseDown(e);
        }

        public delegate void EvdaniaMapContextHandler(Coordinate coordinateClicked, HashSet<int> liste, ContextMenuStrip cm);

        public virtual event EvdaniaMapContextHandler EvdaniaMapContextEvent;

        public delegate void EvdaniaMapDoubleClickHandler(HashSet<int> liste);

        public event EvdaniaMapDoubleClickHandler EvdaniaMapDoubleClickEvent;

        /// <summary>
        /// Ausgelöst bei Rechts-Klick in Karte.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void RightMouseDown(GeoMouseArgs e)
        {
            // Does nothing unless someone subscribes, because the menu is built entirely by the
            // event handlers.
            if (EvdaniaMapContextEvent != null)
            {
                var ident = new ElementIdentifier(Map, layerManager, 16, 2);
                var geoPos = ident.PixelToProj(e.X, e.Y);
                var liste = ident.GetElementList(e.X, e.Y);

                // Clicks that hit more than 50 elements open no context menu.
                if (liste.Count > 50) return;

                var ltb = new ContextMenuStrip();

                // Subscribers fill the empty ContextMenuStrip for the clicked map coordinate and
                // the elements found there before it is shown.
                EvdaniaMapContextEvent.Invoke(geoPos, liste, ltb);
                lock (tooltip)
                {
                    if (Map is Control
                        control)
                    {
                        // The tooltip is switched off while the menu is open and switched back on
                        // by the Closed handler, so tooltips do not cover menu items.
                        tooltip.Active = false;

                        tooltip?.Hide(control);
                        var loc = new Point(e.X, e.Y);

                        ltb.Show(control, loc);
                        ltb.Closed += (sender, args) =>
                        {
                            if (tooltip != null)
                                tooltip.Active = true;
                        };
                    }
                }
            }
        }

        

        protected override void OnKeyDown(KeyEventArgs e)
        {
            
            if (e.KeyCode == Keys.Delete)
            {
                // delete selected elements
                e.Handled = true;
                // Deletion needs two Delete key-down events. The counter is never reset by other
                // keys, so any second Delete press triggers DeleteSelectedElements and then sets
                // the count back to zero.
                countKeyDown++;
                if (countKeyDown == 2)
                {
                    layerManager.DeleteSelectedElements();
                    countKeyDown = 0;
                }
                
            }
            base.OnKeyDown(e);
        }
        

        private int countKeyDown = 0;

        protected override void OnMouseDoubleClick(GeoMouseArgs e)
        {
            if (e.Button != MouseButtons.Middle)
            {
                // Uses different identifier parameters than the right-click and tooltip lookups,
                // and passes true as the third argument of GetElementList.
                var ident = new ElementIdentifier(Map, layerManager, 4, 2);
                var liste = ident.GetElementList(e.X, e.Y, true);
                if (EvdaniaMapDoubleClickEvent != null)
                    EvdaniaMapDoubleClickEvent.Invoke(liste);
            }
            base.OnMouseDoubleClick(e);
        }


        /// <summary>
        /// Occurs when it sees the mouse moving.  If the mouse button is down, this will also
        /// track the selection box and allow the symbology to implement the virtual method for changing the
        /// coordinates as the mouse moves.
        /// </summary>
        /// <param name="e">A, DotSpatial.Controls.MouseArgs, that contains the event data.</param>
        protected override void OnMouseMove(GeoMouseArgs e)
        {
            // Middle button held means panning; otherwise the move updates the rubber band and the
            // tooltip timer.
            if ((e.Button & MouseButtons.Middle) != 0)
            {
                // startPoint is Point.Empty when no middle press has been recorded, which
                // OnMouseUp restores after each pan.
                if (startPoint != Point.Empty && !preventDrag)
                {
                    if (!busySet)
                    {
                        Map.IsBusy = true;
                        busySet = true;
                    }
                    isDragging = true;
                    // The view moves opposite to the mouse. Dragging 30 px right gives diff.X =
                    // -30, so the view X becomes sourceView.X - 30 and the map content follows the
                    // cursor.
                    var diff = new Point
                    {
                        X = startPoint.X - e.X,
                        Y = startPoint.Y - e.Y
                    };
                    e.Map.MapFrame.View =
                        new Rectangle(
                            sourceView.X + diff.X,
                            sourceView.Y + diff.Y,
                            sourceView.Width,
                            sourceView.Height);
                    Map.Invalidate();
                }

            }
            else
            {
                // The constructor arguments here are the minimum and maximum corners, not a width
                // and height; the Invalidate call below subtracts them to get the real size. This
                // covers the old box, the new box and the cursor, so no stale outline remains.
                var drawRect = new Rectangle(
                    Math.Min(Math.Min(startPoint.X, currentPoint.X), e.X),
                    Math.Min(Math.Min(startPoint.Y, currentPoint.Y), e.Y),
                    Math.Max(Math.Max(startPoint.X, currentPoint.X), e.X),
                    Math.Max(Math.Max(startPoint.Y, currentPoint.Y), e.Y));


                currentPoint = e.Location;
                // The first move after a tooltip tick only sets moveStart. Later moves clear the
                // tooltip and restart the 500 ms timer, so a new tooltip appears only after the
                // mouse rests again.
                if (moveStart)
                {
                    lock (tooltip)
                    {
                        timer.Stop();

                        tooltip.SetToolTip(Map as Control, String.Empty);

                        timer.Start();
                    }
                }
                else
                {
                    moveStart = true;
                }
                if (isDragging)
                {
                    Map.Invalidate(new Rectangle(drawRect.X, drawRect.Y, drawRect.Width - drawRect.X, drawRect.Height - drawRect.Y));
                }
 
            }
            base.OnMouseMove(e);
        }

        
        /// <summary>
        /// Occurs when the mouse button is released.
        /// Finishes panning, zooming by rectangle or selecting.
        /// </summary>
        /// <param name="e">A, DotSpatial.Controls.MouseArgs, that contains the event data.</param>
        protected override void OnMouseUp(GeoMouseArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                Map.Cursor = Cursors.Arrow;
                // isDragging is set only once OnMouseMove has actually panned, so a middle click
                // without movement leaves the extents and busy flag alone.
                if (isDragging)
                {
                    isDragging = false;
                    preventDrag = true;
                    e.Map.MapFrame.ResetExtents();
                    preventDrag = false;
                    Map.IsBusy = false;
                    busySet = false;
                }
                startPoint = Point.Empty;
            }
            else
            {
                if (Map == null) Map = e.Map;
                // Ignores releases that were not preceded by a left-button drag start in
                // OnMouseDown, such as right clicks or coordinate-pick clicks.
                if (!isDragging) return;

                currentPoint = e.Location;
                isDragging = false;

                var modifierKeys = Control.ModifierKeys;
                Envelope bufferBounds;
                Envelope exactBounds;
                // Shift, or the ZoomRectangle property, turns the drag box into a zoom window
                // instead of a selection.
                if (ZoomRectangle || (modifierKeys & Keys.Shift) == Keys.Shift)
                {
                    int xDelta = Math.Max(currentPoint.X, startPoint.X) - Math.Min(currentPoint.X, startPoint.X);
                    int yDelta = Math.Max(currentPoint.Y, startPoint.Y) - Math.Min(currentPoint.Y, startPoint.Y);
                    // Both sides must exceed 2 px; a plain click with Shift falls through without
                    // zooming but still clears the busy flag.
                    if (xDelta > 2 && yDelta > 2) //Min-Fenstergröße definiert
                    {
                        Rectangle newRectangle = new Rectangle(Math.Min(currentPoint.X, startPoint.X),
                            Math.Min(currentPoint.Y, startPoint.Y), xDelta, yDelta);
                        e.Map.MapFrame.View = newRectangle;

                        e.Map.Invalidate();
                        Map.IsBusy = false;
                        mapFrame = e.Map.MapFrame;
                        clientRectangle = Rectangle.Empty;
                        mapFrame.ResetExtents();
                    }
                    base.OnMouseUp(e);
                    Map.IsBusy = false;
                    return;
                }
                else
                {
                    exactBounds = new Envelope(
                        geoStartPoint.X, e.GeographicLocation.X,
                        geoStartPoint.Y, e.GeographicLocation.Y);
                    //ein Punkt ausgewählt:
                    if (startPoint.X == e.X && startPoint.Y == e.Y)
                    {
                        // A click without movement would give a zero-size envelope, so it is grown
                        // by one ten-thousandth of the visible width. At a 5000-unit wide view
                        // this is 0.5 units.
                        var expFactor = Map.MapFrame.ViewExtents.Width / 10000;
                        exactBounds.ExpandBy(expFactor);
                    }

                    bufferBounds = exactBounds;

                    // Releases within 8 px of the start use a tolerant envelope of 4 px on each
                    // side of the release point; larger boxes use the exact envelope for both.
                    if (Math.Abs(startPoint.X - e.X) < 8 &&
                        Math.Abs(startPoint.Y - e.Y) < 8)
                    {
                        var bufferStart = e.Map.PixelToProj(new Point(e.X - 4, e.Y - 4));
                        var bufferEnd = e.Map.PixelToProj(new Point(e.X + 4, e.Y + 4));
                        bufferBounds = new Envelope(bufferStart, bufferEnd);
                    }
                }
                //Alle selectables deselektieren:
                var selectables = new HashSet<ILayer>();
                // Layers selected in the legend are remembered and deselected, and the map frame
                // is selected in their place for the selection call; both states are restored
                // afterwards.
                foreach (var mapLayer in Map.MapFrame.GetAllLayers().Where(x => x.IsSelected))
                {
                    selectables.Add(mapLayer);
                    mapLayer.IsSelected = false;
                }
                //das mapframe selektieren:
                var b = Map.MapFrame.IsSelected;
                Map.MapFrame.IsSelected = true;
                // Events stay suspended until the original layer selection has been restored, so
                // listeners do not see the temporary states.
                Map.MapFrame.SuspendEvents();

                HandleSelection(bufferBounds, exactBounds);
                Map.MapFrame.IsSelected = b;

                //nach der Operation alle selectables wieder selektieren:
                foreach (var layer in selectables)
                {
                    layer.IsSelected = true;
                }
                Map.MapFrame.ResumeEvents();

                e.Map.Invalidate();
            }
            base.OnMouseUp(e);
            Map.IsBusy = false;
        }

        /// <summary>
        /// Ctrl adds to the existing selection, Alt toggles features inside the envelopes, and
        /// neither key clears the selection first. Tolerant is used for small click areas and
        /// strict for the exact box.
        /// </summary>
        private void HandleSelection(Envelope tolerant, Envelope strict)
        {
            var modifierKeys = Control.ModifierKeys;

            if ((modifierKeys & Keys.Control) != Keys.Control && (modifierKeys & Keys.Alt) != Keys.Alt)
            {
                Map.ClearSelection(out _, true);
            }

            if ((modifierKeys & Keys.Alt) == Keys.Alt)
            {
                Map.InvertSelection(tolerant, strict, SelectionMode.ModerateSelection, out _);
            }
            else
            {
                Map.Select(tolerant, strict, SelectionMode.ModerateSelection, out _);
            }
        }
        protected override void OnMouseWheel(GeoMouseArgs e)
        {
            // Shift with the wheel scrolls vertically, Ctrl scrolls horizontally, and no modifier
            // zooms.
            var moifierKeys = Control.ModifierKeys;

            if ((moifierKeys & Keys.Shift) == Keys.Shift)
            {
                WheelUpDown(e);
            }
            else if ((moifierKeys & Keys.Control) == Keys.Control)
            {
                WheelRightLeft(e);
            }
            else
            {
                WheelZoom(e);
            }

            base.OnMouseWheel(e);
        }

        private void WheelZoom(GeoMouseArgs e)
        {
            #region WheelZoom

            zoomTimer.Stop();
            e.Map.IsZoomedToMaxExtent = false;
            var originalView = e.Map.MapFrame.View;
            // The view is only captured when clientRectangle is empty, so during one wheel burst
            // every step uses the client size from the first step.
            if (clientRectangle == Rectangle.Empty)
                clientRectangle = originalView;
            int clientWidth = clientRectangle.Width;
            int clientHeight = clientRectangle.Height;
            double originalWidth = originalView.Width;
            double originalHeight = originalView.Height;


            if (e.Delta > 0) //Mouse wheel scrolled up
            {
                // Zooming in shrinks the view by width/(2*sensitivity) per side. With Sensitivity
                // 0.3 and a 1000 px view that is 150 px per side, leaving 700. The X shift then
                // keeps the point under the cursor fixed: at e.X 500 in a 1000-wide client the net
                // move is exactly the 150 from Inflate, so the view stays centred.
                var factor = 2 * sensitivity;
                originalView.Inflate(-Convert.ToInt32(originalWidth / factor), -Convert.ToInt32(originalHeight / factor));
                originalView.X += Convert.ToInt32(e.X * originalWidth / (sensitivity * clientWidth) - originalWidth / factor);
                originalView.Y += Convert.ToInt32(e.Y * originalHeight / (sensitivity * clientHeight) - originalHeight / factor);
            }
            else
            {
                // Zooming out grows the view by width*Sensitivity per side, 300 px for the same
                // 1000 px example, giving 1600. The offset is zero when the cursor is at the
                // client centre and shifts the view towards the cursor elsewhere.
                var factor = 0.5 * sensitivity;
                originalView.Inflate(Convert.ToInt32(originalWidth / sensitivity), Convert.ToInt32(originalHeight / sensitivity));
                originalView.X += Convert.ToInt32(originalWidth / sensitivity - e.X * originalWidth / (factor * clientWidth));
                originalView.Y += Convert.ToInt32(originalHeight / sensitivity - e.Y * originalHeight / (factor * clientHeight));
            }
            e.Map.MapFrame.View = originalView;
            e.Map.Invalidate();
            // Each step restarts the settle timer, so ResetExtents runs once after the burst ends
            // instead of on every notch.
            zoomTimer.Start();
            mapFrame = e.Map.MapFrame;
            if (!Map.IsBusy)
                Map.IsBusy = true;
            e.Handled = true;
            #endregion
        }

        private void WheelUpDown(GeoMouseArgs e)
        {
            #region WheelUpDown

            e.Map.IsZoomedToMaxExtent = false;

            var originalView = e.Map.MapFrame.View;
            if (clientRectangle == Rectangle.Empty)
                clientRectangle = originalView;

            int clientHeight = clientRectangle.Height;
            // Step size is clientHeight*Sensitivity/4. A 600 px client at 0.3 scrolls 45 px per
            // notch, and wheel up moves the view upward.
            double factor = 4 * sensitivity;

            int yDelta = Convert.ToInt32(clientHeight / factor);

            if (e.Delta > 0)
            {
                originalView.Y -= yDelta;
            }
            else
            {
                originalView.Y += yDelta;
            }

            e.Map.MapFrame.View = originalView;

            e.Map.Invalidate();
            zoomTimer.Start();
            mapFrame = e.Map.MapFrame;
            if (!Map.IsBusy)
                Map.IsBusy = true;
            e.Handled = true;

            #endregion
        }

        private void WheelRightLeft(GeoMouseArgs e)
        {
            #region WheelRightLeft
            e.Map.IsZoomedToMaxExtent = false;

            var originalView = e.Map.MapFrame.View;

            if (clientRectangle == Rectangle.Empty)
                clientRectangle = originalView;

            int clientWidth = clientRectangle.Width;
            double factor = 4 * sensitivity;

            // Same step rule as vertical scrolling, applied to the width. Ctrl with wheel up moves
            // the view left.
            int xDelta = Convert.ToInt32(clientWidth / factor);

            if (e.Delta > 0)
            {
                originalView.X -= xDelta;
            }
            else
            {
                originalView.X += xDelta;
            }

            e.Map.MapFrame.View = originalView;
            e.Map.Invalidate();
            zoomTimer.Start();
            mapFrame = e.Map.MapFrame;
            if (!Map.IsBusy)
                Map.IsBusy = true;
            e.Handled = true;
            #endregion
        }

    }
}
