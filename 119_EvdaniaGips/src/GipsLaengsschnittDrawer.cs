using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Data;

using Color = System.Drawing.Color;
using TextHorizontalMode = Autodesk.AutoCAD.DatabaseServices.TextHorizontalMode;
using TextVerticalMode = Autodesk.AutoCAD.DatabaseServices.TextVerticalMode;
using Evdania.IO;
using Evdania.Extran.Data.Net.ExtranNetClasses;
using Gips.Interface;

namespace Evdania.Gips
{
    /// <summary>
    /// Schnittstelle zum Zeichnen von Elementen des Längsschnitts
    /// </summary>
    public abstract class GipsLaengsschnittDrawer
    {
        /// <summary>
        /// Settings read by the drawing helpers below; InitSettings fills defaults in the
        /// constructor, and Init(configuration) overrides the text and spacing values.
        /// </summary>
        protected GipsLaengsschnittConfigurationDO _configuration;

        /// <summary>
        /// indentX and indentY are only given defaults here; the offset actually applied to points
        /// comes from SetIndent via vecIndent3d and vecIndent2d.
        /// </summary>
        protected double indentX;
        protected double indentY;
        protected double distanceGraphTable;
        protected double textHeigth;
        protected double textWidthFactor; // Breite der Buchstaben bezogen auf Zeichenhöhe = 100%
        protected double captionWidth;
        protected double distanceCaptionTable;
        protected double distanceVertLineText;
        private double distanceTextHLine;
        private double distanceTextVLine;
        protected Vector3d vecIndent3d;
        protected Vector2d vecIndent2d;

        protected GipsLaengsschnitt Laengsschnitt { get; set; }

        /// <summary>
        /// InitSettings runs before any Init call, so until Init(configuration) is called the text
        /// height and width factor are 0 and both text spacings are 0.5.
        /// </summary>
        public GipsLaengsschnittDrawer(GipsLaengsschnitt laengsschnitt)
        {
            this.Laengsschnitt = laengsschnitt;
            InitSettings();
        }

        public abstract void Init(GipsLaengsschnittDO laengsschnitt);

        public virtual void Init(GipsLaengsschnittConfigurationDO configuration)
        {
            // Text height and all spacings scale with TextHeightInRows, so changing the row height
            // keeps the legend proportions.
            textHeigth = configuration.TextHeightInRows;
            textWidthFactor = configuration.TextwidthFactor;
            // Abstände
            distanceVertLineText = configuration.TextHeightInRows;
            // This assignment and the next leave distanceVertLineText at half the text height; the
            // value of the line above is overwritten. Example: TextHeightInRows 3 gives 1.5.
            distanceTextVLine = configuration.TextHeightInRows / 2;
            distanceVertLineText = distanceTextVLine;
            // Horizontal spacing is height / 1.5, larger than the vertical spacing of height / 2.
            // Example: height 3 gives 2 here against 1.5 for vertical lines.
            distanceTextHLine = configuration.TextHeightInRows / 1.5; // Umgekehrte Beziehung, wie bei den vertikalen Linien
        }

        /// <summary>
        /// Erzeugen von Linien, Texten etc.
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="dbLaengsSchnitt"></param>
        /// <param name="pathExtentsX">Erweiterung der x-Ausdehnung des Pfades</param>
        /// <returns>true, falls Elemente erfolgreich erzeugt wurden</returns>
        public abstract bool Create(Transaction trans, BlockTableRecord btr, System.Data.DataSet dbLaengsSchnitt, ref double pathExtentsX);

        /// <summary>
        /// Both vectors must be set before drawing; every Create*Intended helper adds them, and
        /// until this is called they stay at the zero vector.
        /// </summary>
        public void SetIndent(double x, double y)
        {
            vecIndent3d = new Vector3d(x, y, 0);
            vecIndent2d = new Vector2d(x, y);
        }

        /// <summary>
        /// Erzeugen des Punktes mit zusätzlichem Einzug (vecIndent3d)
        /// </summary>
        /// <param name="x">X-Koordinate des Punktes vor Verschiebung durch Einzug</param>
        /// <param name="y">Y-Koordinate des Punktes vor Verschiebung durch Einzug</param>
        /// <returns>Objekt des Datentyps Point3d</returns>
        protected Point3d CreatePoint3dIntended(double x, double y)
        {
            // All drawing coordinates are relative to the section; the indent is added exactly
            // once here, so callers must pass unshifted values.
            return new Point3d(x, y, 0) + vecIndent3d;
        }

        protected Point2d CreatePoint2dIntended(Point2d point)
        {
            return point + vecIndent2d;
        }
        protected Point2d CreatePoint2dIntended(double x, double y)
        {
            return new Point2d(x, y) + vecIndent2d;
        }

        /// <summary>
        /// The text uses the current height and width factor; if Init(configuration) has not run,
        /// the height is 0.
        /// </summary>
        protected DBText CreateText()
        {
            return new DBText()
            {
                WidthFactor = textWidthFactor,
                Height = textHeigth
            };
        }

        /// <summary>
        /// Hinzufügen einer Horizontalen Linie im Längsschnitt an Position yPos
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="xStart">Linke x-Koordinate im Längsschnitt</param>
        /// <param name="xEnd">Rechte x-Koordinate im Längsschnitt</param>
        /// <param name="yPos">y-Position im Längsschnitt</param>
        /// <param name="color">Temporär ensprechende GipsFarbe</param>
        protected void AddHorizontalLine(Transaction trans, BlockTableRecord btr, double xStart, double xEnd, double yPos, Color color, GipsLaengsschnittLayer layer)
        {
            AddLine(trans, btr, xStart, xEnd, yPos, yPos, color, layer);
        }

        /// <summary>
        /// Hinzufügen einer vertikalen Linie im Längsschnitt an Position xPos
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="xPos">x-Position im Längsschnitt</param>
        /// <param name="yStart">Obere y-Koordinate im Längsschnitt</param>
        /// <param name="yEnd">Untere y-Koordinate im Längsschnitt</param>
        /// <param name="color">Temporär entsprechende GipsFarbe</param>
        protected void AddVerticalLine(Transaction trans, BlockTableRecord btr, double xPos, double yStart, double yEnd, Color color, GipsLaengsschnittLayer layer)
        {
            AddLine(trans, btr, xPos, xPos, yStart, yEnd, color, layer);
        }

        /// <summary>
        /// Hinzufügen einer beliebigen Polylinie im Längsschnitt
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="punkte">Liste aller Eckpunkte.</param>
        /// <param name="color">Temporär entsprechende GipsFarbe</param>
        /// <param name="closed">Polylinie ist geschlossen</param>
        /// <returns>Die erzeugte Polylinie</returns>
        protected Polyline AddPolyline(Transaction trans, BlockTableRecord btr,
            List<Point2d> punkte, Color color, GipsLaengsschnittLayer layer, bool closed = false)
        {
            // Each vertex is shifted by the indent; bulge and widths are 0, so all segments are
            // straight with no width.
            Polyline polyline = new Polyline(punkte.Count);
            int i = 0;
            foreach (Point2d punkt in punkte)
            {
                Point3d ptUsed = CreatePoint3dIntended(punkt.X, punkt.Y);
                polyline.AddVertexAt(i++, new Point2d(ptUsed.X, ptUsed.Y), 0, 0, 0);
            }

            // Color.Empty means no override, so the entity keeps its default color.
            if (color != Color.Empty)
            {
                polyline.Color = Autodesk.AutoCAD.Colors.Color.FromColor(color);
            }
            polyline.Closed = closed;
            // The layer must be set before AppendEntity, because the entity is placed on the
            // section layer as it is added.
            polyline.Layer = Laengsschnitt.GetLSLayer(layer);
            btr.AppendEntity(polyline);
            trans.AddNewlyCreatedDBObject(polyline, true);

            return polyline;
        }

        /// <summary>
        /// Hinzufügen einer beliebigen Polylinie im Längsschnitt
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="punkte">Liste aller Eckpunkte.</param>
        /// <param name="colorIndex">Temporär entsprechende GipsFarbe</param>
        /// <param name="closed">Polylinie ist geschlossen</param>
        /// <returns>Die erzeugte Polylinie</returns>
        protected Polyline AddPolyline(Transaction trans, BlockTableRecord btr,
            List<Point2d> punkte, short? colorIndex, GipsLaengsschnittLayer layer, bool closed = false)
        {
            // Same as the Color overload, except that a null index leaves the default color in
            // place.
            Polyline polyline = new Polyline(punkte.Count);
            int i = 0;
            foreach (Point2d punkt in punkte)
            {
                Point3d ptUsed = CreatePoint3dIntended(punkt.X, punkt.Y);
                polyline.AddVertexAt(i++, new Point2d(ptUsed.X, ptUsed.Y), 0, 0, 0);
            }

            if (colorIndex != null)
            {
                polyline.ColorIndex = (int)colorIndex;
            }
            polyline.Closed = closed;
            polyline.Layer = Laengsschnitt.GetLSLayer(layer);
            btr.AppendEntity(polyline);
            trans.AddNewlyCreatedDBObject(polyline, true);

            return polyline;
        }

        /// <summary>
        /// The polyline must already be in the database, because the hatch loop refers to it by
        /// ObjectId and is associative.
        /// </summary>
        protected Hatch SchraffierePolylinie(Transaction tr, BlockTableRecord btr, Polyline polyline, string pattern, short colorIndex, GipsLaengsschnittLayer layer, double transparencyPercent)
        {
            ObjectIdCollection idColl
                = new ObjectIdCollection()
                {
                    polyline.ObjectId
                };
            Hatch hatch = new Hatch();
            // The hatch is appended and registered with the transaction before its properties and
            // loop are set; AppendLoop with an ObjectId boundary and associativity need a
            // database-resident hatch.
            btr.AppendEntity(hatch);
            tr.AddNewlyCreatedDBObject(hatch, true);
            hatch.Normal = new Vector3d(0.0, 0.0, 1.0);
            hatch.Elevation = 0.0;
            hatch.UpgradeOpen();
            hatch.HatchStyle = HatchStyle.Normal;
            hatch.Associative = true;
            hatch.Origin = new Point2d(0.0, 0.0);
            hatch.ColorIndex = colorIndex;
            // Converts percent transparency to alpha. Example: 25 % gives (75/100)*255 = 191.25,
            // truncated to 191; 0 % gives 255 (opaque). Values outside 0–100 overflow the byte
            // cast.
            hatch.Transparency = new Autodesk.AutoCAD.Colors.Transparency((byte)(((100.0 - transparencyPercent) / 100.0) * 255.0));
            hatch.Layer = Laengsschnitt.GetLSLayer(layer);
            // The pattern is set before the loop is appended and before EvaluateHatch, so the fill
            // is computed with that pattern.
            hatch.SetHatchPattern(HatchPatternType.PreDefined, pattern);
            hatch.AppendLoop(Autodesk.AutoCAD.DatabaseServices.HatchLoopTypes.External, idColl);
            hatch.EvaluateHatch(true);

            return hatch;
        }

        /// <summary>
        /// Erzeugung einer Linie zwischen zwei Punkten mit dem Abstand des Einzuegs
        /// </summary>
        /// <param name="trans">Aktuelle autocad Transaction</param>
        /// <param name="btr">BlockTableRecord für die folgende Operation</param>
        /// <param name="xStart">x-Koordinate Startpunkt</param>
        /// <param name="xEnd">x-Koordinate Endpunkt</param>
        /// <param name="yStart">y-Koordinate Startpunkt</param>
        /// <param name="yEnd">y-Koordinate Endpunkt</param>
        /// <param name="color">Übergebene Farbe</param>
        protected void AddLine(Transaction trans, BlockTableRecord btr, double xStart, double xEnd, double yStart, double yEnd, Color color, GipsLaengsschnittLayer layer)
        {
            Line line = CreateLine(xStart, xEnd, yStart, yEnd, color);
            line.Layer = Laengsschnitt.GetLSLayer(layer);

            btr.AppendEntity(line);
            trans.AddNewlyCreatedDBObject(line, true);

            // Dispose is called only after the line has been handed to the transaction.
            line.Dispose();
        }

        protected void AddLine(Transaction trans, BlockTableRecord btr, double xStart, double xEnd, double yStart, double yEnd, short? colorIndex, GipsLaengsschnittLayer layer)
        {
            Line line = CreateLine(xStart, xEnd, yStart, yEnd, colorIndex, layer);

            btr.AppendEntity(line);
            trans.AddNewlyCreatedDBObject(line, true);

            line?.Dispose();
        }

        /// <summary>
        /// Erzeugt einen zentrierten Text in der angegebenen Zeile um Y/2
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="content"></param>
        /// <param name="x">links oben</param>
        /// <param name="y"></param>
        /// <param name="columnHeight">Hoehe der Zelle</param>
        protected void AddCaptionText(Transaction trans, BlockTableRecord btr, string content, double x, double y, double columnHeight)
        {
            // This is a left-aligned caption. It is indented by distanceVertLineText, and AddText
            // adds DistanceTextVerticalLine again. Example: height 3 puts the text 1.5 + 1.5 = 3
            // to the right of x.
            AddText(trans, btr, content, x + distanceVertLineText, y + (columnHeight / 2), TextHorizontalMode.TextLeft,
                TextVerticalMode.TextVerticalMid, GipsLaengsschnittLayer.Legende);
        }

        /// <summary>
        /// Erzeugt einen zentrierten Text in der angegebenen Zeile und Spalte 
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="content"></param>
        /// <param name="x1"></param>
        /// <param name="x2"></param>
        /// <param name="y"></param>
        /// <param name="columnHeight">Hoehe der Zelle</param>
        protected void AddCaptionText(Transaction trans, BlockTableRecord btr, string content, double x1, double x2, double y, double columnHeight)
        {
            // Centered between x1 and x2; TextMid gets no horizontal offset in AddText.
            AddText(trans, btr, content, (x1 + x2) / 2, y + (columnHeight / 2), TextHorizontalMode.TextMid,
                TextVerticalMode.TextVerticalMid, GipsLaengsschnittLayer.Legende);
        }

        /// <summary>
        /// Erzeugung eines Textes
        /// </summary>
        /// <param name="trans">Aktuelle autocad Transaction</param>
        /// <param name="btr">BlockTableRecord für die folgende Operation</param>
        /// <param name="content">Der Text</param>
        /// <param name="x">X-Koordinate für den Textbeginn</param>
        /// <param name="y">Y-Koordinate für den Textbeginn</param>
        /// <param name="right">Ausrichtung rechts = true oder links = false</param>
        protected void AddText(Transaction trans, BlockTableRecord btr, string content, double x, double y, bool right, GipsLaengsschnittLayer layer)
        {
            AddText(trans, btr, content, x, y, (right ? TextHorizontalMode.TextRight : TextHorizontalMode.TextLeft),
                TextVerticalMode.TextVerticalMid, layer);
        }

        /// <summary>
        /// Erzeugung eines Textes
        /// </summary>
        /// <param name="trans">Aktuelle autocad Transaction</param>
        /// <param name="btr">BlockTableRecord für die folgende Operation</param>
        /// <param name="content">Der Text</param>
        /// <param name="x">X-Koordinate für den Textbeginn</param>
        /// <param name="y">Y-Koordinate für den Textbeginn</param>
        /// <param name="hmode">Horizontal What the point snaps to</param>
        /// <param name="vmode">Vertical Where the point snaps to</param>
        protected void AddText(Transaction trans, BlockTableRecord btr, string content, double x, double y,
            TextHorizontalMode hmode, TextVerticalMode vmode, GipsLaengsschnittLayer layer)
        {
            // Left and right alignment keep a gap from the neighbouring vertical line, and bottom
            // and top alignment keep a gap from the horizontal line. Mid modes place the text
            // exactly at the point.
            DBText text = CreateText();
            text.HorizontalMode = hmode;
            double xUsed;
            switch (hmode)
            {
                case TextHorizontalMode.TextLeft:
                    xUsed = x + DistanceTextVerticalLine;
                    break;
                case TextHorizontalMode.TextRight:
                    xUsed = x - DistanceTextVerticalLine;
                    break;
                default:
                    xUsed = x;
                    break;
            }
            text.VerticalMode = vmode;
            double yUsed;
            switch (vmode)
            {
                case TextVerticalMode.TextBottom:
                    yUsed = y + DistanceTextHorizontalLine;
                    break;
                case TextVerticalMode.TextTop:
                    yUsed = y - DistanceTextHorizontalLine;
                    break;
                default:
                    yUsed = y;
                    break;
            }
            // With a non-left alignment, AutoCAD positions DBText by AlignmentPoint, so this point
            // is set rather than Position.
            text.AlignmentPoint = CreatePoint3dIntended(xUsed, yUsed);
            text.TextString = content;
            text.Layer = Laengsschnitt.GetLSLayer(layer);

            btr.AppendEntity(text);
            trans.AddNewlyCreatedDBObject(text, true);

            text.Dispose();
        }

        /// <summary>
        /// Erzeugt eine Zeile in der Legende, wobei die Zeile als Titel genutzt wird. Enthält eine horizontale Linie
        /// unterhalb der Zeile.
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="content">Titel der Zeile</param>
        /// <param name="y">ggf. muss der Abstand der Tabelle vom Graphen berücksichtigt werden</param>
        /// <param name="columnHeight"></param>
        protected void AddCaptionTitle(Transaction trans, BlockTableRecord btr, string content, double y, double columnHeight)
        {
            // The line is drawn at y, the bottom of the row, and the text is centered at y +
            // columnHeight / 2.
            AddCaptionLine(trans, btr, y);
            AddCaptionText(trans, btr, content, 0, y, columnHeight);
        }

        /// <summary>
        /// Erzeugt einen Rahmen um einen Abschnitt der Legende <br />
        /// Hinweise: Zur Erzeugung notwendig, für jede programmierung einmal vernünftig darzustellen
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="yBottom"></param>
        /// <param name="yTop"></param>
        protected void AddCaptionBorder(Transaction trans, BlockTableRecord btr, double yBottom, double yTop)
        {
            // The frame spans x from 0 to CaptionWidth in section coordinates; the indent is added
            // later.
            AddCaptionLine(trans, btr, yBottom);
            AddCaptionLine(trans, btr, yTop);

            AddVerticalLine(trans, btr, 0, yBottom, yTop, Color.Empty, GipsLaengsschnittLayer.Legende);
            AddVerticalLine(trans, btr, CaptionWidth, yBottom, yTop, Color.Empty, GipsLaengsschnittLayer.Legende);
        }

        /// <summary>
        /// Erzeugt eine horizontale Linie über der vollen Spaltenbreite
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="btr"></param>
        /// <param name="yPos"></param>
        protected void AddCaptionLine(Transaction trans, BlockTableRecord btr, double yPos)
        {
            AddHorizontalLine(trans, btr, 0, CaptionWidth, yPos, Color.Empty, GipsLaengsschnittLayer.Legende);
        }

        /// <summary>
        /// Erzeugung einer Linie zwischen zwei Punkten mit dem Abstand des Einzuegs
        /// </summary>
        /// <param name="xStart">x-Koordinate Startpunkt</param>
        /// <param name="xEnd">x-Koordinate Endpunkt</param>
        /// <param name="yStart">y-Koordinate Startpunkt</param>
        /// <param name="yEnd">y-Koordinate Endpunkt</param>
        /// <param name="color">Übergebene Farbe</param>
        protected Autodesk.AutoCAD.DatabaseServices.Line CreateLine(double xStart, double xEnd, double yStart, double yEnd, Color color)
        {
            Autodesk.AutoCAD.DatabaseServices.Line line = CreateLine(xStart, xEnd, yStart, yEnd);
            if (color != Color.Empty)
            {
                line.Color = Autodesk.AutoCAD.Colors.Color.FromColor(color);
            }
            return line;
        }

        protected Autodesk.AutoCAD.DatabaseServices.Line CreateLine(double xStart, double xEnd, double yStart, double yEnd, GipsColor gipsColor, GipsLaengsschnittLayer layer)
        {
            Autodesk.AutoCAD.DatabaseServices.Line line = CreateLine(xStart, xEnd, yStart, yEnd);
            // A null GipsColor keeps the default color.
            if (gipsColor != null)
            {
                line.Color = gipsColor.AcadColor;
            }
            line.Layer = Laengsschnitt.GetLSLayer(layer);
            return line;
        }

        protected Autodesk.AutoCAD.DatabaseServices.Line CreateLine(double xStart, double xEnd, double yStart, double yEnd, short? colorIndex, GipsLaengsschnittLayer layer)
        {
            Autodesk.AutoCAD.DatabaseServices.Line line = CreateLine(xStart, xEnd, yStart, yEnd);
            if (colorIndex != null)
            {
                line.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)colorIndex);
            }
            line.Layer = Laengsschnitt.GetLSLayer(layer);
            return line;
        }

        protected Autodesk.AutoCAD.DatabaseServices.Polyline CreatePolyline(List<Point2d> vertices, GipsColor color, GipsLaengsschnittLayer layer, bool closed = false)
        {
            // The color argument is dereferenced here, so it must not be null. The returned
            // polyline has not been added to any block.
            Autodesk.AutoCAD.DatabaseServices.Polyline polyline= CreatePolyline(vertices, layer, closed);
            polyline.Color = color.AcadColor;
            return polyline;
        }

        protected Autodesk.AutoCAD.DatabaseServices.Polyline CreatePolyline(List<Point2d> vertices, GipsLaengsschnittLayer layer, bool closed = false)
        {
            Autodesk.AutoCAD.DatabaseServices.Polyline  polyline = new Autodesk.AutoCAD.DatabaseServices.Polyline(vertices.Count);
            int i = 0;
            foreach (var vertex in vertices)
            {
                polyline.AddVertexAt(i++, CreatePoint2dIntended(vertex), 0, 0, 0);
            }

            polyline.Closed = closed;
            polyline.Layer = Laengsschnitt.GetLSLayer(layer);
            return polyline;
        }

        protected string FormatDouble(EGipsLaengsschnittColumns column, double value)
        {
            switch (column)
            {
                case EGipsLaengsschnittColumns.Vortriebszeit_RL_Soll: //_ms_
                case EGipsLaengsschnittColumns.Vortriebszeit_RL_Ist: //_ms_
                case EGipsLaengsschnittColumns.Vortriebszeit_RL_Prognose: //_ms_
                case EGipsLaengsschnittColumns.Vortriebszeit_STiXRL_Versatz:
                    // Time columns hold seconds and are shown as hh:mm:ss. Example: 3725.6 rounds
                    // to 3726 and shows as 01:02:06. A value of 24 h or more loses the days in the
                    // hh field.
                    return new TimeSpan(0, 0, (int)Math.Round(value)).ToString(@"hh\:mm\:ss", EvdaniaObjektDO.nfiNetzplan);
            }

            // Builds the format string "{0:0}" or, with digits, "{0:0.00}" and so on. Example: 2
            // digits and 3.14159 give "3.14" in the nfiNetzplan number format.
            string format = "{0:0";
            short digits = Laengsschnitt.ColumnAttributes.GetDigits(column);

            if (digits > 0)
            {
                format += ".";
                format += string.Empty.PadRight(digits, '0');
            }
            format += "}";

            return string.Format(EvdaniaObjektDO.nfiNetzplan, format, value);
        }

        protected bool FitTextWidth(DBText dbText, double allowedWidth)
        {
            // Text without bounds counts as fitting.
            var bounds = dbText.Bounds;
            if (bounds != null)
            {
                if ((bounds.Value.MaxPoint.X - bounds.Value.MinPoint.X) <= allowedWidth)
                {
                    return true;
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// Ermitteln der Anzahl Zeilen, die zur Erzeugung eines (multiline) Textes notwendig sind
        /// </summary>
        /// <param name="dbText">Text zur Ermittlung</param>
        /// <param name="allowedWidth">Width to fit</param>
        /// <returns></returns>
        protected short GetNumberOfLines(DBText dbText, string description, double allowedWidth)
        {
            // A trailing "-" is measured with the text, so the estimate includes room for a
            // hyphen.
            dbText.TextString = description + "-";

            var bounds = dbText.Bounds;
            if (bounds != null)
            {
                short numberOfLines = 0;
                // Example: width 25 with allowedWidth 10 gives ceil(2.5) = 3 lines. An
                // allowedWidth of 0 gives infinity, and the conversion then fails.
                double lines = Math.Ceiling(
                    (bounds.Value.MaxPoint.X - bounds.Value.MinPoint.X) / allowedWidth);

                try
                {
                    // A failed conversion, such as infinity or a value beyond short range, is
                    // swallowed and the method returns 0.
                    numberOfLines = Convert.ToInt16(lines);
                }
                catch (Exception)
                {

                }

                return numberOfLines;
            }
            return 0;
        }

        /// <summary>
        /// Hinzufügen einer referenzierten Entity zu einer DB.
        /// Dabei werden Entity in der DB angelegt, falls erfoderlich und XData not nur bei jeweils angelegten angelegt. 
        /// Im Fehlerfall Ausgabe auf dem Bildschirm
        /// </summary>
        /// <param name="trans">Transaction</param>
        /// <param name="btr"></param>
        /// <param name="entity">Die Entity, zu der unter Umständen zunächst Elemente angelegt werden</param>
        /// <param name="id">Id der Entity (i.d.R. LfdNr)</param>
        /// <param name="name">Name der Entity</param>
        /// <param name="objectClass">Objektklasse der Entity</param>
        /// <param name="alreadyInDb">Entität befindet sich schon in der DB</param>
        /// <returns></returns>
        protected bool AddLinkedEntity(Transaction trans, BlockTableRecord btr, Entity entity, int id, string name, short objectClass, bool alreadyInDb = false)
        {
            bool result = false;
            try
            {
                // With alreadyInDb true, the entity is assumed to be appended already, and only
                // its XData is written.
                if (!alreadyInDb)
                {
                    btr.AppendEntity(entity);
                    trans.AddNewlyCreatedDBObject(entity, true);
                }

                if (GipsXData.SetEntityXD(entity, id, name, objectClass))
                {
                    result = true;
                    // The id is registered with the section only when the XData write succeeded.
                    Laengsschnitt.AddPart(id);
                }
                else
                {
                    Drawing.ShowError("Zugriff auf die XData (entity: " + entity.GetRXClass().Name + ", id: " + id + ", name: " + name +
                        ", class: " + objectClass + ")", null);
                }
            }
            catch (Exception ex)
            {
                Drawing.ShowError("Schreiben in die DB (entity: " + entity.GetRXClass().Name + ", id: " + id + ", name: " + name +
                    ", class: " + objectClass + ")", ex);
            }

            return result;
        }

        protected bool ReadXData(DataRow row, ref int id, ref string name, ref short objectClass)
        {
            bool result = false;

            // The three reads are chained, so later columns are read only when the earlier ones
            // succeeded. On failure, the ref values already read stay changed.
            if (RowAccessor.ReadId(row, EGipsLaengsschnittColumns.Haltungsnummer.ToString(), ref id))
            {
                if (RowAccessor.ReadName(row, EGipsLaengsschnittColumns.Haltungsname.ToString(), ref name))
                {
                    result = RowAccessor.ReadObjectClass(row, EGipsLaengsschnittColumns.ObjektKlasse.ToString(), ref objectClass);
                }
            }


            return result;
        }

        private Line CreateLine(double xStart, double xEnd, double yStart, double yEnd)
        {
            Autodesk.AutoCAD.DatabaseServices.Line line = new Autodesk.AutoCAD.DatabaseServices.Line();
            line.StartPoint = CreatePoint3dIntended(xStart, yStart);
            line.EndPoint = CreatePoint3dIntended(xEnd, yEnd);
            return line;
        }

        private void InitSettings()
        {
            // Text
            textHeigth = 0;
            textWidthFactor = 0;
            // Abstände
            distanceTextHLine = 0.5;
            distanceTextVLine = 0.5;
            // Längsschnitt
            distanceCaptionTable = 10.5;
            // Spaltenbreiten
            captionWidth = 42;
            // Einzüge
            indentX = 10;
            indentY = 10;
            // Abstände
            distanceGraphTable = 4.5;
        }

        protected double TableIndent
        {
            // Example with the defaults: 42 + 10.5 = 52.5.
            get { return captionWidth + distanceCaptionTable; }
        }

        protected double CaptionWidth
        {
            get { return captionWidth; }
        }

        protected double DistanceTextHorizontalLine
        {
            get { return distanceTextHLine; }
        }

        protected double DistanceTextVerticalLine
        {
            get { return distanceTextVLine; }
        }
    }
}
