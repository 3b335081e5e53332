/*
 * Animates filled shapes and text over a longitudinal section drawing as a Drawable, stepping
 * through the events of a WellenErgebnisElementSnapshotContainer. A Windows Forms timer calls
 * PrepareNewDataCallback, which applies a changed delay and calls Update. Update rebuilds
 * _polyList and _textList from the snapshots of one event through CreateAnnotatedPolygons and
 * TransientText, advances the event index, and calls ForceMessage so the model-space entities are
 * marked for redraw. SubWorldDraw then paints the stored shapes and text lines. In film mode a
 * screenshot is taken per frame, and the sequence becomes a movie once the index passes the last
 * event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bricscad.ApplicationServices;
using Evdania.Acad;
using Evdania.Basestructures;
using Evdania.Gips.Properties;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using Teigha.Runtime;
using Point3d = Teigha.Geometry.Point3d;
using Point3dCollection = Teigha.Geometry.Point3dCollection;
using Document = Bricscad.ApplicationServices.Document;
using Timer = System.Windows.Forms.Timer;

namespace Evdania.Gips
{
    /// <summary>
    /// Drawable whose Id and IsPersistent are never assigned, so they keep their default values;
    /// all geometry comes from SubWorldDraw, which reads the lists that Update fills.
    /// </summary>
    internal class GipsLaengsschnittWelleTransient : Drawable
    {
        /// <summary>
        /// Holds an outline of three, four or five points and a Farbe, the color value that
        /// SubWorldDraw sets before filling the outline.
        /// </summary>
        private class TransientPolygon
        {
            private readonly Polytype _polytype;

            private readonly Point3d _p1;
            private readonly Point3d _p2;
            private readonly Point3d _p3;
            private readonly Point3d _p4;
            private readonly Point3d _p5;

            public short Farbe { get; set; }

            /// <summary>
            /// Points must be passed in loop order so the outline does not cross itself; callers
            /// pass the two lower points first and then the two upper points in reverse order.
            /// </summary>
            public TransientPolygon(Point3d untenLinks, Point3d untenRechts, Point3d obenRechts, Point3d obenLinks)
            {
                _polytype = Polytype.Trapezoidal;
                _p1 = untenLinks;
                _p2 = untenRechts;
                _p3 = obenRechts;
                _p4 = obenLinks;
            }

            public TransientPolygon(Point3d p1, Point3d p2, Point3d p3)
            {
                _polytype = Polytype.Triangular;
                _p1 = p1;
                _p2 = p2;
                _p3 = p3;
            }

            public TransientPolygon(Point3d p1, Point3d p2, Point3d p3, Point3d p4, Point3d p5)
            {
                _polytype = Polytype.Polygonal;
                _p1 = p1;
                _p2 = p2;
                _p3 = p3;
                _p4 = p4;
                _p5 = p5;
            }

            /// <summary>
            /// Returns the points in constructor order, which is the edge order of the filled
            /// polygon drawn from them.
            /// </summary>
            public Point3dCollection AsPoint3dCollection()
            {
                switch (_polytype)
                {
                    case Polytype.Triangular:
                        return new Point3dCollection() { _p1, _p2, _p3 };
                    case Polytype.Trapezoidal:
                        return new Point3dCollection() { _p1, _p2, _p3, _p4 };
                    case Polytype.Polygonal:
                        return new Point3dCollection() { _p1, _p2, _p3, _p4, _p5 };
                }

                return null;
            }

            private enum Polytype
            {
                Triangular,
                Trapezoidal,
                Polygonal
            }
        }

        /// <summary>
        /// Collects text lines placed under a span given by two points; each added line goes below
        /// the previous one, so call order is line order from top to bottom.
        /// </summary>
        private class TransientText
        {
            /// <summary>
            /// Gap below the lower of the two points for the first line, in drawing units.
            /// </summary>
            private const double YOffset = -2.0;
            /// <summary>
            /// Line spacing as a multiple of the text height.
            /// </summary>
            private const double IndentionFactor = 1.5;
            /// <summary>
            /// Grows by _hoehe * IndentionFactor after every placed line.
            /// </summary>
            private double _currentYIndent = 0.0;

            public List<Tuple<Point3d, string>> TextLines { get; private set; }

            private readonly double _breitenFaktor;
            private readonly double _hoehe;

            private Point3d _sohleOben;
            private Point3d _sohleUnten;

            public TransientText(Point3d sohleOben, Point3d sohleUnten, double breitenFaktor, double hoehe)
            {
                _sohleOben = sohleOben;
                _sohleUnten = sohleUnten;
                _breitenFaktor = breitenFaktor;
                _hoehe = hoehe;
                TextLines = new List<Tuple<Point3d, string>>();
            }

            private void IndentY()
            {
                _currentYIndent += _hoehe * IndentionFactor;
            }

            public void AddTextLine(string text)
            {
                double textBreite = MeasureText(text);
                TextLines.Add(new Tuple<Point3d, string>(CalcAnnotationInsertionPoint(textBreite), text));
            }

            /// <summary>
            /// Builds a throwaway DBText with the same width factor and height as the final text
            /// and reads its width from the X extents; the using block disposes it right after.
            /// </summary>
            private double MeasureText(string text)
            {
                using (var temp = new DBText() { TextString = text, WidthFactor = _breitenFaktor, Height = _hoehe })
                    return Math.Abs(temp.GeometricExtents.MaxPoint.X - temp.GeometricExtents.MinPoint.X);
            }

            /// <summary>
            /// Centers the text over the horizontal span when it fits, otherwise starts it at the
            /// left end of the span; Y comes from the lower of the two points. Example: span 20,
            /// text width 8, height 1 gives X = minX + 6, first line Y = minY - 2, second line Y =
            /// minY - 3.5.
            /// </summary>
            private Point3d CalcAnnotationInsertionPoint(double measuredTextWidth)
            {
                double rohrWidth = Math.Abs(_sohleOben.X - _sohleUnten.X);
                Point3d insPoint;
                if (measuredTextWidth > rohrWidth)
                    insPoint = new Point3d(Math.Min(_sohleOben.X, _sohleUnten.X), Math.Min(_sohleOben.Y, _sohleUnten.Y) + YOffset - _currentYIndent, 0);
                else
                {
                    double indention = (rohrWidth - measuredTextWidth) / 2;
                    insPoint = new Point3d(Math.Min(_sohleOben.X, _sohleUnten.X) + indention, Math.Min(_sohleOben.Y, _sohleUnten.Y) + YOffset - _currentYIndent, 0);
                }

                // The shift applies only after this point is computed, so the first line sits
                // exactly YOffset below the span.
                IndentY();

                return insPoint;
            }
        }

        /// <summary>
        /// Snapshots per event; EreignisAnzahl must be nonzero because Update takes the event index
        /// modulo it.
        /// </summary>
        private readonly WellenErgebnisElementSnapshotContainer _wellenErgebnisGanglinien;

        private readonly GipsLaengsschnittGraphInfo _drawingInfo;
        /// <summary>
        /// Index of the next event to show; Update shows this index modulo EreignisAnzahl, then
        /// adds Zeitschritt.
        /// </summary>
        private int _currentEvent;
        /// <summary>
        /// Shared by Update and SubWorldDraw; its lock is also held around the whole update in
        /// PrepareNewDataCallback.
        /// </summary>
        private readonly List<TransientPolygon> _polyList;
        private readonly List<TransientText> _textList;

        private readonly GipsLaengschnittTransientDrawConfig _gipsLaengschnittTransientDrawConfig;
        /// <summary>
        /// Created only when Film is set at construction; Update uses it whenever Film is true.
        /// </summary>
        private readonly ScreenCaptureUtils _screenCaptureUtils;
        private readonly Document _doc;

        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        private Timer _updateDataTimer;
        private Timer _forceMessageTimer;

        /// <summary>
        /// The doc argument is cast to Document, so any other type throws InvalidCastException
        /// here. Update runs once before the timers exist, so a first frame is built at once when
        /// playback or a step is requested.
        /// </summary>
        public GipsLaengsschnittWelleTransient(
            object doc,
            WellenErgebnisElementSnapshotContainer wellenErgebnisGanglinien,
            GipsLaengschnittTransientDrawConfig config,
            GipsLaengsschnittGraphInfo drawingInfo
            )
        {
            _drawingInfo = drawingInfo;
            _wellenErgebnisGanglinien = wellenErgebnisGanglinien;
            _gipsLaengschnittTransientDrawConfig = config;
            _doc = (Document)doc;
            _polyList = new List<TransientPolygon>();
            _textList = new List<TransientText>();

            if (config.Film)
                _screenCaptureUtils = new ScreenCaptureUtils(HelperClassBase.StartupPath, _drawingInfo.Filename);

            Update();

            InitTimers();
        }

        /// <summary>
        /// Stops and disposes both timers, so no further ticks reach Update.
        /// </summary>
        public void DeInit()
        {
            _updateDataTimer.Stop();
            _forceMessageTimer.Stop();

            _updateDataTimer.Dispose();
            _forceMessageTimer.Dispose();
        }

        private void InitTimers()
        {
            // The delay value is multiplied by 100 to get the millisecond interval, so a value of
            // 5 gives a 500 ms tick; later changes are applied in PrepareNewDataCallback.
            _updateDataTimer = new Timer() { Interval = GipsLaengschnittTransientDrawConfig.DEFAULT_VERZOEGERUNG_ZEHNTEL * 100 };
            // Windows Forms timers raise Tick through the message loop, so Update runs on the UI
            // thread between other messages.
            _updateDataTimer.Tick += PrepareNewDataCallback;

            _forceMessageTimer = new Timer() { Interval = 50 };
            _forceMessageTimer.Tick += ForceMessageCallback;

            _updateDataTimer.Start();
        }

        /// <summary>
        /// Builds one frame: clears the previous shapes, adds those of one event, advances the
        /// index and requests a redraw. When neither Playing nor a step flag is set it returns
        /// before clearing, so the last frame stays on screen.
        /// </summary>
        private void Update()
        {
            bool stepB = _gipsLaengschnittTransientDrawConfig.StepBackward;
            bool stepF = _gipsLaengschnittTransientDrawConfig.StepForward;

            if ((!_gipsLaengschnittTransientDrawConfig.Playing &&
                 !stepB && !stepF))
                return;

            // --------------------------------------------------
            // Vorherige Welle löschen
            // --------------------------------------------------
            _polyList.Clear();
            _textList.Clear();

            // The index points past the displayed event, so stepping back subtracts two steps
            // before the lookup, never going below the first event. Every lookup is followed by
            // the advance by Zeitschritt below.
            if (stepB)
                _currentEvent = Math.Max(0, _currentEvent - 2 * _gipsLaengschnittTransientDrawConfig.Zeitschritt);

            // --------------------------------------------------
            // Neue Wellenzustände setzen
            // --------------------------------------------------

            foreach (var ter in _wellenErgebnisGanglinien.GetWasserstaendeForEventId(_currentEvent % _wellenErgebnisGanglinien.EreignisAnzahl))
            {
                // The snapshot's Kante selects the pipe geometry that its shapes and text are
                // placed on.
                var gir = _drawingInfo.GetDrawingInfoForRohr(ter.Kante);

                var tags = CreateAnnotatedPolygons(_drawingInfo, gir, ter);

                _polyList.AddRange(tags);

                Point3d posAnnotiert;
                Point3d referenzPunkt;
                // Uses the same start/end test as CreateAnnotatedPolygons to pick which end is
                // passed first to TransientText.
                if (ter.WasserstandObenSchachtName != gir.XStartName)
                {
                    posAnnotiert = new Point3d(gir.XEnd, gir.RohrsohleUnten, 0) + gir.Indention;
                    referenzPunkt = new Point3d(gir.XStart, gir.RohrsohleOben, 0) + gir.Indention;
                }
                else
                {
                    posAnnotiert = new Point3d(gir.XStart, gir.RohrsohleOben, 0) + gir.Indention;
                    referenzPunkt = new Point3d(gir.XEnd, gir.RohrsohleUnten, 0) + gir.Indention;
                }

                var annotator = new TransientText(posAnnotiert, referenzPunkt, _drawingInfo.TextWidthFactor,
                    _drawingInfo.TextHeight);

                // First line is the snapshot time, second the Durchfluss, both through resource
                // format strings.
                annotator.AddTextLine(ter.Zeitpunkt.ToString(Resources.LaengsschnittWelleTransientAusgabeDateFormat));
                annotator.AddTextLine(string.Format(Resources.LaengsschnittWelleTransientAusgabeQ, ter.Durchfluss));

                _textList.Add(annotator);
            }

            // Example: EreignisAnzahl 10 and Zeitschritt 3 show events 0, 3, 6, 9; after 9 the
            // index becomes 12, which exceeds 10 and ends playback below.
            _currentEvent += _gipsLaengschnittTransientDrawConfig.Zeitschritt;

            ForceMessage();

            // The screenshot of each frame follows the redraw request above.
            if (_gipsLaengschnittTransientDrawConfig.Film)
                _screenCaptureUtils.DoSequenceScreenshotDrawing();

            // The check runs after the frame is drawn and captured, so the last event in range is
            // still shown. Film is cleared before the conversion, so the movie is built once and
            // later frames take no screenshots.
            if (_currentEvent > _wellenErgebnisGanglinien.EreignisAnzahl)
            {
                _gipsLaengschnittTransientDrawConfig.StopAction();
                if (_gipsLaengschnittTransientDrawConfig.Film)
                {
                    _gipsLaengschnittTransientDrawConfig.Film = false;
                    _screenCaptureUtils.ConvertScreenshotSequenceToMovie(_drawingInfo.Filename);
                }
            }
        }

        private void ForceMessageCallback(object state, EventArgs e)
        {
            ForceMessage();
        }

        /// <summary>
        /// Restarts the timer with the new delay when the config reports a change, clears
        /// HasChanged, then builds the next frame; the lock is the same one SubWorldDraw takes
        /// around its polygon loop.
        /// </summary>
        private void PrepareNewDataCallback(object state, EventArgs e)
        {
            lock (_polyList)
            {
                if (_gipsLaengschnittTransientDrawConfig.HasChanged)
                {
                    _updateDataTimer.Stop();
                    _updateDataTimer.Interval = _gipsLaengschnittTransientDrawConfig.VerzoegerungZehntel * 100;
                    _updateDataTimer.Start();
                    _gipsLaengschnittTransientDrawConfig.HasChanged = false;
                }

                Update();
            }
        }

        /// <summary>
        /// Builds the filled shapes for one Kante. umgekehrt is true when the snapshot's Oben shaft
        /// is not the XStart shaft; the relative levels are then swapped so each is scaled by
        /// HoehenFaktor and added to the Rohrsohle at the matching end (RohrsohleOben at XStart,
        /// RohrsohleUnten at XEnd).
        /// </summary>
        private List<TransientPolygon> CreateAnnotatedPolygons(GipsLaengsschnittGraphInfo gi, GipsLaengsschnittGraphInfo_Rohr gir, WellenErgebnisElementSnapshot ter)
        {
            var poly = new List<TransientPolygon>();

            bool umgekehrt = ter.WasserstandObenSchachtName != gir.XStartName;
            double wsOben = umgekehrt ? ter.WasserstandUntenRel : ter.WasserstandObenRel;
            double wsUnten = umgekehrt ? ter.WasserstandObenRel : ter.WasserstandUntenRel;

            var wsPunktOben = new Point3d(gir.XStart, gir.RohrsohleOben + wsOben * gi.HoehenFaktor, 0) + gir.Indention;
            var wsPunktUnten = new Point3d(gir.XEnd, gir.RohrsohleUnten + wsUnten * gi.HoehenFaktor, 0) + gir.Indention;
            var rohrOben = new Point3d(gir.XStart, gir.RohrsohleOben, 0) + gir.Indention;
            var rohrKronUnten = new Point3d(gir.XEnd, gir.RohrsohleUnten, 0) + gir.Indention;
            var rohrScheitelOben = new Point3d(gir.XStart, gir.RohrscheitelOben, 0) + gir.Indention;
            var rohrScheitelUnten = new Point3d(gir.XEnd, gir.RohrscheitelUnten, 0) + gir.Indention;

            // Swaps each pair of end points, so afterwards the ...Oben points always belong to the
            // end carrying WasserstandObenRel, which the comparison of WasserstandObenRel and
            // WasserstandUntenRel below relies on.
            if (umgekehrt)
            {
                Point3d tmp;
                tmp = wsPunktUnten; wsPunktUnten = wsPunktOben; wsPunktOben = tmp;
                tmp = rohrScheitelUnten; rohrScheitelUnten = rohrScheitelOben; rohrScheitelOben = tmp;
                tmp = rohrKronUnten; rohrKronUnten = rohrOben; rohrOben = tmp;
            }

            // When the option is on and the level is above the Rohrscheitel at either end, the
            // fill is split at the Rohrscheitel line; otherwise one four-point band runs from the
            // Rohrsohle up to the level line.
            if (_gipsLaengschnittTransientDrawConfig.EinstauUeberstauAndersFaerben &&
                NeedsUeberstauPoly(rohrScheitelOben.Y, rohrScheitelUnten.Y, wsPunktOben.Y, wsPunktUnten.Y))
            {
                // Example: Rohrscheitel Y 10 and 9 with level Y 10.5 and 8.5: one end is above and
                // the other below, so the segments cross and the split gives a triangle above the
                // Rohrscheitel and a five-point shape below it.
                var schnitt = WasserstandsLinieIntersectsRohrscheitelLinie(rohrScheitelOben, rohrScheitelUnten,
                    wsPunktOben, wsPunktUnten);

                if (schnitt != null)
                {
                    // The end with the larger relative level gets the triangle above the
                    // Rohrscheitel; both shapes meet at the crossing point.
                    if (ter.WasserstandObenRel > ter.WasserstandUntenRel)
                    {
                        var p1 = new TransientPolygon(rohrScheitelOben, schnitt.Value, wsPunktOben);
                        var p2 = new TransientPolygon(rohrOben, rohrScheitelOben, schnitt.Value, wsPunktUnten,
                            rohrKronUnten);
                        p1.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserZwischenScheitelUndGOK;
                        p2.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel;
                        poly.Add(p1);
                        poly.Add(p2);
                    }
                    else
                    {
                        var p1 = new TransientPolygon(rohrScheitelUnten, schnitt.Value, wsPunktUnten);
                        var p2 = new TransientPolygon(rohrOben, rohrKronUnten, rohrScheitelUnten, schnitt.Value,
                            wsPunktOben);
                        p1.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserZwischenScheitelUndGOK;
                        p2.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel;
                        poly.Add(p1);
                        poly.Add(p2);
                    }
                }
                else
                {
                    // Without a crossing the level lies above the Rohrscheitel at both ends, so
                    // the pipe up to the Rohrscheitel and the band above it are drawn as two
                    // four-point shapes.
                    var p1 = new TransientPolygon(rohrOben, rohrKronUnten, rohrScheitelUnten, rohrScheitelOben);
                    var p2 = new TransientPolygon(rohrScheitelOben, rohrScheitelUnten, wsPunktUnten, wsPunktOben);
                    p1.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel;
                    p2.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserZwischenScheitelUndGOK;
                    poly.Add(p1);
                    poly.Add(p2);
                }
            }
            else
            {
                poly.Add(new TransientPolygon(rohrOben, rohrKronUnten, wsPunktUnten, wsPunktOben) { Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel });
            }

            return poly;
        }

        /// <summary>
        /// True as soon as either end's level is above its Rohrscheitel; equal heights do not count
        /// as above.
        /// </summary>
        private bool NeedsUeberstauPoly(double rohrScheitelOben, double rohrScheitelUnten, double wsOben, double wsUnten)
        {
            if (wsUnten > rohrScheitelUnten || wsOben > rohrScheitelOben)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the first point IntersectWith reports for the two bounded segments, or null when
        /// it reports none.
        /// </summary>
        private Point3d? WasserstandsLinieIntersectsRohrscheitelLinie(Point3d oben, Point3d unten, Point3d wsOben, Point3d wsUnten)
        {
            var rohrscheitelLinie = new LineSegment3d(oben, unten);
            var wasserstandsLinie = new LineSegment3d(wsOben, wsUnten);
            var schnittPunkt = rohrscheitelLinie.IntersectWith(wasserstandsLinie);

            if (schnittPunkt == null)
                return null;

            return schnittPunkt[0];
        }

        /// <summary>
        /// Marks the model-space entities of _doc as graphics-modified so the display picks up the
        /// new frame.
        /// </summary>
        private void ForceMessage()
        {
            SetRecordGraphicsModified(_doc);
        }

        /// <summary>
        /// Locks the document, opens model space of the working database and each of its entities
        /// for write in one transaction, flags every entity with RecordGraphicsModified(true), and
        /// commits.
        /// </summary>
        internal static void SetRecordGraphicsModified(Document doc)
        {
            try
            {
                using (doc.LockDocument())
                {
                    Database db = HostApplicationServices.WorkingDatabase;
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        foreach (ObjectId id in
                                 (BlockTableRecord)
                                 tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite))
                        {
                            var e = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                            if (e != null)
                                e.RecordGraphicsModified(true);
                        }

                        tr.Commit();
                    }
                }
            }
            catch (System.Exception e)
            {
                // If anything fails while doc is not the active document, doc is made active and
                // the exception is dropped; if doc is already active, the exception is rethrown.
                if (doc != Application.DocumentManager.MdiActiveDocument)
                    Application.DocumentManager.MdiActiveDocument = doc;
                else
                    throw e;
            }
        }

        /// <summary>
        /// Runs the action first and only then refreshes the screen of doc's editor.
        /// </summary>
        internal static void InvokeControlAction(Action action, Document doc)
        {
            action();
            doc.Editor.UpdateScreen();
        }

        protected override int SubSetAttributes(DrawableTraits traits)
        {
            return 1;
        }

        /// <summary>
        /// Fills every polygon in its own Farbe, with Transparency(128) when WelleMitTransparenz is
        /// set, then resets to a default Transparency and draws all text lines in color 7 with the
        /// drawing info's height and width factor, flat on the XY plane along the X axis.
        /// </summary>
        protected override bool SubWorldDraw(Teigha.GraphicsInterface.WorldDraw wd)
        {
            wd.SubEntityTraits.FillType = FillType.FillAlways;

            if (_gipsLaengschnittTransientDrawConfig.WelleMitTransparenz)
                wd.SubEntityTraits.Transparency = new Transparency(128);

            lock (_polyList)
            {
                foreach (var poly in _polyList)
                {
                    wd.SubEntityTraits.Color = poly.Farbe;
                    wd.Geometry.Polygon(poly.AsPoint3dCollection());
                }
            }

            if (_gipsLaengschnittTransientDrawConfig.WelleMitTransparenz)
                wd.SubEntityTraits.Transparency = new Transparency();

            wd.SubEntityTraits.Color = (short)7;

            lock (_textList)
            {
                foreach (var transientText in _textList)
                    foreach (var text in transientText.TextLines)
                        wd.Geometry.Text(text.Item1, Vector3d.ZAxis, Vector3d.XAxis, _drawingInfo.TextHeight, _drawingInfo.TextWidthFactor, 0.0, text.Item2);
            }

            return true;
        }

        /// <summary>
        /// Empty because all geometry comes from SubWorldDraw.
        /// </summary>
        protected override void SubViewportDraw(ViewportDraw vd)
        {
        }

        protected override int SubViewportDrawLogicalFlags(ViewportDraw vd)
        {
            return 32;
        }

        public override Teigha.DatabaseServices.ObjectId Id { get; }
        public override bool IsPersistent { get; }
    }
}
