/*
 * Animates a pipe longitudinal section in AutoCAD as a transient overlay that shows, event by
 * event, the water level in each pipe, with the time and flow written beneath it. A WinForms timer
 * calls PrepareNewDataCallback, which calls Update. Update rebuilds the shared polygon and text
 * lists from the snapshots of the current event, moves the event counter on, and makes AutoCAD
 * redraw. SubWorldDraw then paints those lists, and both sides lock _polyList around the shared
 * data. When the config's film flag is set, each step is also captured as a screenshot, and the
 * sequence is turned into a movie at the end.
 */
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad;
using Evdania.Basestructures;
using Evdania.Gips.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Timer = System.Windows.Forms.Timer;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace Evdania.Gips
{
    /// <summary>
    /// A Transient that AutoCAD draws through SubWorldDraw. Its content changes only when Update
    /// refills the lists and ForceMessage triggers a repaint.
    /// </summary>
    internal class GipsLaengsschnittWelleTransient : Transient
    {
        private readonly WellenErgebnisElementSnapshotContainer _wellenErgebnisGanglinien;
        private readonly GipsLaengsschnittGraphInfo _drawingInfo;
        /// <summary>
        /// Running counter that points one step past the event currently shown. It is wrapped onto
        /// the event count only when snapshots are read, so it can grow beyond EreignisAnzahl.
        /// </summary>
        private int _currentEvent;
        /// <summary>
        /// Filled water polygons for the current event. They are replaced on every Update, and the
        /// list also serves as the lock object shared with SubWorldDraw.
        /// </summary>
        private readonly List<TransientPolygon> _polyList;
        /// <summary>
        /// Time and flow annotations for the current event, one entry per pipe snapshot, rebuilt
        /// together with _polyList.
        /// </summary>
        private readonly List<TransientText> _textList;
        private readonly GipsLaengschnittTransientDrawConfig _gipsLaengschnittTransientDrawConfig;
        private readonly ScreenCaptureUtils _screenCaptureUtils;
        private readonly Document _doc;
        private Timer _updateDataTimer;
        private Timer _forceMessageTimer;

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Update runs before the timers exist. It returns without drawing anything unless the
        /// config is already playing or stepping. The screen capture helper is only created when
        /// Film is set at construction time.
        /// </summary>
        public GipsLaengsschnittWelleTransient(object doc, WellenErgebnisElementSnapshotContainer wellenErgebnisGanglinien, GipsLaengschnittTransientDrawConfig config, GipsLaengsschnittGraphInfo drawingInfo)
        {
            _drawingInfo = drawingInfo;
            _wellenErgebnisGanglinien = wellenErgebnisGanglinien;
            _gipsLaengschnittTransientDrawConfig = config;
            _doc = (Document)doc;
            _polyList = new List<TransientPolygon>();
            _textList = new List<TransientText>();
            if (config.Film)
            {
                _screenCaptureUtils = new ScreenCaptureUtils(HelperClassBase.StartupPath, _drawingInfo.Filename);
            }

            Update();

            InitTimers();
        }

        /// <summary>
        /// Stops and releases both timers, so no further Update calls come from them.
        /// </summary>
        public void DeInit()
        {
            _updateDataTimer.Stop();
            _forceMessageTimer.Stop();
            _updateDataTimer.Dispose();
            _forceMessageTimer.Dispose();
        }

        /// <summary>
        /// The update interval is given in tenths of a second, so it is multiplied by 100 to get
        /// the milliseconds that Timer expects. For example, a value of 5 gives 500 ms.
        /// PrepareNewDataCallback later applies the config's current delay in the same way.
        /// </summary>
        private void InitTimers()
        {
            _updateDataTimer = new Timer
            {
                Interval = GipsLaengschnittTransientDrawConfig.DEFAULT_VERZOEGERUNG_ZEHNTEL * 100
            };
            _updateDataTimer.Tick += PrepareNewDataCallback;

            _forceMessageTimer = new Timer
            {
                Interval = 50
            };
            _forceMessageTimer.Tick += ForceMessageCallback;

            _updateDataTimer.Start();
        }

        /// <summary>
        /// Builds one frame. For each snapshot of the current event it adds the water polygons and
        /// a two-line label, then advances the counter by Zeitschritt and forces a redraw. When
        /// neither playing nor stepping is requested, the previous lists stay untouched, so the
        /// last frame remains on screen.
        /// </summary>
        private void Update()
        {
            bool backward = _gipsLaengschnittTransientDrawConfig.StepBackward;
            bool forward = _gipsLaengschnittTransientDrawConfig.StepForward;

            if (!_gipsLaengschnittTransientDrawConfig.Playing && !backward && !forward)
            {
                return;
            }

            _polyList.Clear();
            _textList.Clear();

            // Example: with Zeitschritt 1 and the counter at 5 (event 4 shown), stepping backward
            // gives max(0, 3) = 3. Event 3 is drawn and the counter ends at 4.
            if (backward)
                _currentEvent = Math.Max(0, _currentEvent - 2 * _gipsLaengschnittTransientDrawConfig.Zeitschritt);

            // The modulo wraps the running counter onto the available events, so playback loops;
            // the counter points past the displayed event, so stepping backward subtracts two
            // steps (never below the first event) before the snapshot is read, and every mode
            // adds one step after drawing.
            foreach (WellenErgebnisElementSnapshot ter in _wellenErgebnisGanglinien.GetWasserstaendeForEventId(_currentEvent % _wellenErgebnisGanglinien.EreignisAnzahl))
            {
                GipsLaengsschnittGraphInfo_Rohr rohrZeichnungsInfo = _drawingInfo.GetDrawingInfoForRohr(ter.Kante);
                var wsPolyList = CreateAnnotatedPolygons(_drawingInfo, rohrZeichnungsInfo, ter);
                _polyList.AddRange(wsPolyList);

                Point3d annotationInsertionPoint, annotationLeadingPoint;
                // The label is anchored at the end that the snapshot treats as the lower one. The
                // same shaft-name comparison decides the orientation in CreateAnnotatedPolygons.
                if (ter.WasserstandObenSchachtName != rohrZeichnungsInfo.XStartName)
                {
                    annotationInsertionPoint = new Point3d(rohrZeichnungsInfo.XEnd, rohrZeichnungsInfo.RohrsohleUnten, 0) + rohrZeichnungsInfo.Indention;
                    annotationLeadingPoint = new Point3d(rohrZeichnungsInfo.XStart, rohrZeichnungsInfo.RohrsohleOben, 0) + rohrZeichnungsInfo.Indention;
                }
                else
                {
                    annotationInsertionPoint = new Point3d(rohrZeichnungsInfo.XStart, rohrZeichnungsInfo.RohrsohleOben, 0) + rohrZeichnungsInfo.Indention;
                    annotationLeadingPoint = new Point3d(rohrZeichnungsInfo.XEnd, rohrZeichnungsInfo.RohrsohleUnten, 0) + rohrZeichnungsInfo.Indention;
                }
                TransientText ta = new TransientText(annotationInsertionPoint, annotationLeadingPoint, _drawingInfo.TextWidthFactor, _drawingInfo.TextHeight);
                ta.AddTextLine(ter.Zeitpunkt.ToString(Resources.LaengsschnittWelleTransientAusgabeDateFormat));
                ta.AddTextLine(string.Format(Resources.LaengsschnittWelleTransientAusgabeQ, ter.Durchfluss));
                _textList.Add(ta);
            }

            // This step is applied after drawing in every mode, backward included. That is why the
            // backward branch above subtracts two steps.
            _currentEvent += _gipsLaengschnittTransientDrawConfig.Zeitschritt;

            ForceMessage();

            // One screenshot is taken per frame, after ForceMessage has refreshed the screen, so
            // the capture shows the newly built frame.
            if (_gipsLaengschnittTransientDrawConfig.Film)
            {
                _screenCaptureUtils.DoSequenceScreenshotDrawing();
            }

            // Recording ends once the counter exceeds the event count. For example, with 10 events
            // and step 1, the counter reaches 11 after the pass that has drawn event 0 again. Film
            // is then cleared and the config is stopped before the captured sequence is converted
            // into a movie.
            if (_gipsLaengschnittTransientDrawConfig.Film && _currentEvent > _wellenErgebnisGanglinien.EreignisAnzahl)
            {
                _gipsLaengschnittTransientDrawConfig.Film = false;
                _gipsLaengschnittTransientDrawConfig.StopAction();
                _screenCaptureUtils.ConvertScreenshotSequenceToMovie(_drawingInfo.Filename);
            }
        }



        private void ForceMessageCallback(object state, EventArgs e)
        {
            ForceMessage();
        }

        /// <summary>
        /// The timer tick runs under the same lock that SubWorldDraw takes, so the lists are not
        /// rebuilt while they are being drawn. A changed config first restarts the timer with the
        /// new delay, and HasChanged is cleared so this happens only once per change.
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
        /// Returns the coloured polygons for one pipe. Water level heights are Rohrsohle plus the
        /// relative level times HoehenFaktor; for example, a sole at 100 with level 0.5 and factor
        /// 10 puts the water line at 105. If the snapshot's upper shaft is not the drawing's start
        /// shaft, the levels and all points are swapped, so that the "Oben" points belong to the
        /// snapshot's upper end. Without the Ueberstau colouring, or when the water stays below the
        /// crown, the result is one trapezoid from the sole to the water line.
        /// </summary>
        private List<TransientPolygon> CreateAnnotatedPolygons(GipsLaengsschnittGraphInfo gi, GipsLaengsschnittGraphInfo_Rohr gir, WellenErgebnisElementSnapshot ter)
        {
            List<TransientPolygon> tp = new List<TransientPolygon>();
            bool isFactored = ter.WasserstandObenSchachtName != gir.XStartName;
            double wasserstandOben = isFactored ? ter.WasserstandUntenRel : ter.WasserstandObenRel;
            double wasserstandUnten = isFactored ? ter.WasserstandObenRel : ter.WasserstandUntenRel;
            Point3d wsOben = new Point3d(gir.XStart, gir.RohrsohleOben + wasserstandOben * gi.HoehenFaktor, 0) + gir.Indention;
            Point3d wsUnten = new Point3d(gir.XEnd, gir.RohrsohleUnten + wasserstandUnten * gi.HoehenFaktor, 0) + gir.Indention;
            Point3d rsOben = new Point3d(gir.XStart, gir.RohrsohleOben, 0) + gir.Indention;
            Point3d rsUnten = new Point3d(gir.XEnd, gir.RohrsohleUnten, 0) + gir.Indention;
            Point3d rscOben = new Point3d(gir.XStart, gir.RohrscheitelOben, 0) + gir.Indention;
            Point3d rscUnten = new Point3d(gir.XEnd, gir.RohrscheitelUnten, 0) + gir.Indention;

            if (isFactored)
            {
                Point3d tmp = rsUnten;
                rsUnten = rsOben;
                rsOben = tmp;
                tmp = rscUnten;
                rscUnten = rscOben;
                rscOben = tmp;
                tmp = wsUnten;
                wsUnten = wsOben;
                wsOben = tmp;
            }

            double gok_oben = gir.GOKOben;
            double gok_unten = gir.GOKUnten;
            // This branch only runs when differing colours are enabled and the water line rises
            // above the crown at either end. The water is then split into a part up to the crown
            // and a part above it.
            if (_gipsLaengschnittTransientDrawConfig.EinstauUeberstauAndersFaerben && NeedsUeberstauPoly(rscOben.Y, rscUnten.Y, wsOben.Y, wsUnten.Y))
            {
                Point3d? schnittpunkt = WasserstandsLinieIntersectsRohrscheitelLinie(rscOben, rscUnten, wsOben, wsUnten);
                if (schnittpunkt != null)
                {
                    // The water line crosses the crown between the two ends. The branch is chosen
                    // from the unswapped relative levels, and the triangle above the crown is
                    // built at whichever end lies higher relative to its own sole. The remaining
                    // five-point polygon covers the pipe below the crown and the water below the
                    // crossing.
                    if (ter.WasserstandObenRel > ter.WasserstandUntenRel)
                    {
                        TransientPolygon polyZwischenScheitelUndGok = new TransientPolygon(rscOben, schnittpunkt.Value, wsOben);
                        TransientPolygon polyRest = new TransientPolygon(rsOben, rscOben, schnittpunkt.Value, wsUnten, rsUnten);
                        polyZwischenScheitelUndGok.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserZwischenScheitelUndGOK;
                        polyRest.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel;

                        tp.Add(polyZwischenScheitelUndGok);
                        tp.Add(polyRest);
                    }
                    else
                    {
                        TransientPolygon polyZwischenScheitelUndGok = new TransientPolygon(rscUnten, schnittpunkt.Value, wsUnten);
                        TransientPolygon polyRest = new TransientPolygon(rsOben, rsUnten, rscUnten, schnittpunkt.Value, wsOben);
                        polyZwischenScheitelUndGok.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserZwischenScheitelUndGOK;
                        polyRest.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel;

                        tp.Add(polyZwischenScheitelUndGok);
                        tp.Add(polyRest);
                    }
                }
                else
                {
                    // No single crossing point was returned, which covers for example the case
                    // where the water lies above the crown at both ends. The pipe is then filled
                    // as a full trapezoid up to the crown, and a second trapezoid reaches from the
                    // crown to the water line.
                    TransientPolygon umgebenderPoly = new TransientPolygon(rsOben, rsUnten, rscUnten, rscOben);
                    TransientPolygon wsPoly = new TransientPolygon(rscOben, rscUnten, wsUnten, wsOben);
                    umgebenderPoly.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel;
                    wsPoly.Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserZwischenScheitelUndGOK;

                    tp.Add(umgebenderPoly);
                    tp.Add(wsPoly);
                }
            }
            else
            {
                tp.Add(new TransientPolygon(rsOben, rsUnten, wsUnten, wsOben) { Farbe = _gipsLaengschnittTransientDrawConfig.FarbeWasserBisScheitel });
            }

            return tp;
        }

        /// <summary>
        /// Returns true when the water line lies above the crown at either end. Equality with the
        /// crown counts as not above.
        /// </summary>
        private bool NeedsUeberstauPoly(double rohrScheitelOben, double rohrScheitelUnten, double wsOben, double wsUnten)
        {
            if (wsUnten > rohrScheitelUnten || wsOben > rohrScheitelOben)
                return true;

            return false;
        }

        /// <summary>
        /// Intersects the crown segment with the water level segment. It returns null when
        /// IntersectWith yields no array; otherwise only the first intersection point is used.
        /// </summary>
        private Point3d? WasserstandsLinieIntersectsRohrscheitelLinie(Point3d oben, Point3d unten, Point3d wsOben, Point3d wsUnten)
        {
            LineSegment3d rauerScheitel = new LineSegment3d(oben, unten);
            LineSegment3d wsLinie = new LineSegment3d(wsOben, wsUnten);
            Point3d[] schnittPunkte = rauerScheitel.IntersectWith(wsLinie);

            if (schnittPunkte == null)
                return null;

            return schnittPunkte[0];
        }

        /// <summary>
        /// Marks all model space entities as graphically modified and refreshes the editor, so that
        /// AutoCAD repaints the transient. Setting the cursor to its own position leaves the
        /// pointer where it is.
        /// </summary>
        private void ForceMessage()
        {
            SetRecordGraphicsModified(_doc);
            Point curPos = Cursor.Position;
            Cursor.Position = new Point(curPos.X, curPos.Y);
            try
            {
                _doc.Editor.UpdateScreen();
            }
            catch (Exception ex)
            {
                // If the refresh fails while another document is active, this document is made
                // active instead and the exception is dropped. If this document is already active,
                // the exception is rethrown.
                if (_doc != Application.DocumentManager.MdiActiveDocument)
                {
                    Application.DocumentManager.MdiActiveDocument = _doc;
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Locks the document, opens model space of the working database for writing, calls
        /// RecordGraphicsModified on each entity, and commits. On failure it applies the same rule
        /// as ForceMessage: it activates the document if it is not active, and otherwise rethrows.
        /// </summary>
        internal static void SetRecordGraphicsModified(Document doc)
        {
            try
            {
                using (doc.LockDocument())
                {
                    Database wdBase = HostApplicationServices.WorkingDatabase;
                    using (Transaction transaction =
                           wdBase.TransactionManager.StartTransaction())
                    {
                        BlockTableRecord model =
                            (BlockTableRecord)transaction.GetObject(
                                SymbolUtilityServices.GetBlockModelSpaceId(wdBase),
                                OpenMode.ForWrite);

                        foreach (ObjectId oid in model)
                        {
                            Entity entity =
                                transaction.GetObject(oid, OpenMode.ForWrite)
                                    as Entity;
                            if (entity != null)
                            {
                                entity.RecordGraphicsModified(true);
                            }
                        }

                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (doc != Application.DocumentManager.MdiActiveDocument)
                {
                    Application.DocumentManager.MdiActiveDocument = doc;
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Runs the given action and then refreshes the document's editor screen, so any change the
        /// action makes becomes visible immediately.
        /// </summary>
        internal static void InvokeControlAction(Action action, Document doc)
        {
            action();
            doc.Editor.UpdateScreen();
        }

        /// <summary>
        /// Requests filled geometry for the whole drawable; the return value 0 sets no further
        /// attribute flags.
        /// </summary>
        protected override int SubSetAttributes(DrawableTraits traits)
        {
            traits.FillType = FillType.FillAlways;
            return 0;
        }

        /// <summary>
        /// Draws the polygons first, at half transparency when enabled, and then resets the
        /// transparency so the labels are opaque. The labels use colour index 7 and the shared text
        /// height and width factor. Returning true tells AutoCAD that no viewport-dependent drawing
        /// is needed.
        /// </summary>
        protected override bool SubWorldDraw(WorldDraw wd)
        {
            wd.SubEntityTraits.FillType = FillType.FillAlways;
            if (_gipsLaengschnittTransientDrawConfig.WelleMitTransparenz)
            {
                wd.SubEntityTraits.Transparency = new Transparency(128);
            }

            lock (_polyList)
            {
                foreach (TransientPolygon tpoly in _polyList)
                {
                    wd.SubEntityTraits.Color = tpoly.Farbe;
                    wd.Geometry.Polygon(tpoly.AsPoint3dCollection());
                }
            }

            if (_gipsLaengschnittTransientDrawConfig.WelleMitTransparenz)
            {
                wd.SubEntityTraits.Transparency = new Transparency();
            }

            wd.SubEntityTraits.Color = 7;
            lock (_textList)
            {
                foreach (TransientText tentry in _textList)
                {
                    foreach (var textLine in tentry.TextLines)
                    {
                        wd.Geometry.Text(textLine.Item1, Vector3d.ZAxis, Vector3d.XAxis, _drawingInfo.TextHeight,
                            _drawingInfo.TextWidthFactor, 0, textLine.Item2);
                    }
                }
            }

            return true;
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            // doesn't support ViewportDraw.
        }

        protected override void OnPointInput(PointInputEventArgs e)
        {
            base.OnPointInput(e);
        }

        /// <summary>
        /// A three-, four- or five-point outline together with its colour index. Which constructor
        /// is called fixes how many points AsPoint3dCollection returns, in constructor order.
        /// </summary>
        private class TransientPolygon
        {
            private enum Polytype
            {
                Triangular, Trapezoidal, Polygonal
            }
            private readonly Polytype _polytype;

            public short Farbe { get; set; }

            private readonly Point3d _p1;
            private readonly Point3d _p2;
            private readonly Point3d _p3;
            private readonly Point3d _p4;
            private readonly Point3d _p5;

            /// <summary>
            /// The corners are kept in the order sole start, sole end, upper end, upper start,
            /// which forms a closed outline without self-intersection.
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

            public Point3dCollection AsPoint3dCollection()
            {
                switch (_polytype)
                {
                    case Polytype.Triangular:
                        return new Point3dCollection { _p1, _p2, _p3 };
                    case Polytype.Trapezoidal:
                        return new Point3dCollection { _p1, _p2, _p3, _p4 };
                    case Polytype.Polygonal:
                        return new Point3dCollection { _p1, _p2, _p3, _p4, _p5 };
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Places text lines below a pipe. Each line is centred horizontally between the two anchor
        /// points, or left-aligned when it is wider than their spacing. Each further line is placed
        /// 1.5 text heights lower than the one before.
        /// </summary>
        private class TransientText                 
        {
            private const double YOffset = -2;
            private const double IndentionFactor = 1.5;
            private double _currentYIndent;
            private readonly double _breitenFaktor;
            private readonly double _hoehe;
            /// <summary>
            /// Despite its name, this holds the label anchor passed in by Update, which may be
            /// either end of the pipe.
            /// </summary>
            private Point3d _sohleOben;
            private Point3d _sohleUnten;
            public List<Tuple<Point3d, string>> TextLines { get; private set; }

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
                double measuredTextWidth = MeasureText(text);
                TextLines.Add(new Tuple<Point3d, string>(CalcAnnotationInsertionPoint(measuredTextWidth), text));
            }

            /// <summary>
            /// Measures the rendered width with a temporary DBText that is never added to a
            /// database and is disposed afterwards.
            /// </summary>
            private double MeasureText(string text)
            {
                using (var idInf = new DBText { TextString = text, WidthFactor = _breitenFaktor, Height = _hoehe })
                {
                    return Math.Abs(idInf.GeometricExtents.MaxPoint.X - idInf.GeometricExtents.MinPoint.X);
                }
            }

            /// <summary>
            /// Example: anchors at X 0 and X 20, a text width of 8 and a lower anchor Y of 95. The
            /// first line goes to X 6 and Y 93. With height 2.5, the indent grows by 3.75, so the
            /// second line lands at Y 89.25.
            /// </summary>
            private Point3d CalcAnnotationInsertionPoint(double measuredTextWidth)
            {
                double sohlenabstand = Math.Abs(_sohleOben.X - _sohleUnten.X);
                Point3d point3d;
                if (measuredTextWidth > sohlenabstand)
                {
                    point3d = new Point3d(Math.Min(_sohleOben.X, _sohleUnten.X), Math.Min(_sohleOben.Y, _sohleUnten.Y) + YOffset - _currentYIndent, 0d);
                }
                else
                {
                    double halfOfDifference = (sohlenabstand - measuredTextWidth) / 2;
                    point3d = new Point3d(Math.Min(_sohleOben.X, _sohleUnten.X) + halfOfDifference, Math.Min(_sohleOben.Y, _sohleUnten.Y) + YOffset -_currentYIndent, 0);
                }
                IndentY();
                return point3d;
            }
        }
    }
}
