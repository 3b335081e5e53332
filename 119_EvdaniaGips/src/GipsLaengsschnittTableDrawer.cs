/*
 * Draws the label band (Schriftband) of a Längsschnitt into an AutoCAD block table record. It
 * draws three things in order: a header strip of title and unit boxes on the left, then texts for
 * each station and for each span between consecutive stations, then the grid of cell rectangles.
 * Init(configuration) must run before Create, because it fixes the reversed column list, the row
 * heights and the show flags that the drawing methods read. Init(GipsLaengsschnittDO) supplies the
 * maximum-only switch and the station offset used when texts are formatted. Create walks the
 * LSRohre rows to get x positions and hands each row, the matching LSSchaechte row, its
 * predecessor and the result tables to the Schacht, Rohr, Wasserstand and Fliesszeit methods. Each
 * of these walks lstColumns from y = 0 upward, adding ColumnHeight per column, so the texts stay
 * aligned with the header rows and the grid cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad.Std;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Evdania.HE_Editor.Core;
using Evdania.IO;

namespace Evdania.Gips
{
    /// <summary>
    /// Klasse zum Zeichnen des LS
    /// </summary>
    public class GipsLaengsschnittTableDrawer : GipsLaengsschnittDrawer
    {
        /// <summary>
        /// Text returned for a Schacht value that is absent and for a result lookup that cannot be
        /// resolved; it leaves the cell blank instead of showing a placeholder.
        /// </summary>
        private readonly string defaultNull = "";
        /// <summary>
        /// Placeholder written for missing Rohr values, for missing result tables and for runs that
        /// have no value or are not shown in the band.
        /// </summary>
        private readonly string defaultResultNull = "-";

        /// <summary>
        /// Height of the SchachtStationiert row, recalculated in CalcTableAttributes as 15 times
        /// TextHeightInRows, e.g. 15 for a factor of 1.
        /// </summary>
        private double schachtStationColumnHeight;

        /// <summary>
        /// Höhe einer Längsschnittspalte
        /// </summary>
        private double schachtColumnHeight;

        /// <summary>
        /// Höhe einer Rohrspalte
        /// </summary>
        private double rohrColumnHeight;

        /// <summary>
        /// Höhe einer Wasserstandsspalte
        /// </summary>
        private double wasserstandColumnHeight;

        /// <summary>
        /// Farbe der Tabelle (Spaltenlinien und Schriftfarbe)
        /// </summary>
        private Color tableColor;

        /// <summary>
        /// Liste der darzustellenden Spalten
        /// </summary>
        private List<EGipsLaengsschnittColumns> lstColumns;

        /// <summary>
        /// Gibt an ob nur die Extremwerte anzuzeigen sind.
        /// </summary>
        private bool useMaximum;

        /// <summary>
        /// Startposition des LS auf der Referenzachse
        /// </summary>
        private double startOfPositioning;

        /// <summary>
        /// Breite der Beschreibungsspalte (linke Spalte)
        /// </summary>
        private double descriptionColumnWidth;

        /// <summary>
        /// Breite der Einheitenspalte
        /// </summary>
        private double unitColumnWidth;

        /// <summary>
        /// Group flags set by CalcTableAttributes from the column list; Create calls AddSchacht,
        /// AddRohr, AddWasserstande or AddFliesszeiten only when the matching flag is true.
        /// </summary>
        private bool showSchacht;
        private bool showRohr;
        private bool showWasserstandCols;
        private bool showFliesszeitCols;

        /// <summary>
        /// Sum of the row heights of all configured columns, computed in CalcTableAttributes and
        /// exposed through TableHeight.
        /// </summary>
        private double tableHeight;

        #region functions

        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="laengsschnitt">Längsschnitt-Instanz</param>
        public GipsLaengsschnittTableDrawer(GipsLaengsschnitt laengsschnitt) : base(laengsschnitt)
        {
            // InitSettings gives the fields starting values, including the unreversed default
            // column list, before Init(configuration) recalculates them; SetIndent receives the
            // base class's indentX and indentY.
            InitSettings();
            SetIndent(indentX, indentY);
        }

        /// <summary>
        /// Initialisierung des GipsLaengsschnittDrawers.
        /// </summary>
        /// <param name="configuration">Die Längenschnitt-Konfiguration.</param>
        public override void Init(GipsLaengsschnittConfigurationDO configuration)
        {
            // The configuration is stored in _configuration after the base Init, because
            // CalcTableAttributes and the drawing methods read the text scale, the hatch settings
            // and the minimum text length from it.
            base.Init(configuration);
            _configuration = configuration;
            // Spaltendefinitionen initialisieren
            List<EGipsLaengsschnittColumns> lstColumns = new List<EGipsLaengsschnittColumns>();
            // A configured column string takes precedence over the defaults. If GetColumnList
            // returns false, lstColumns keeps its previous value, which after construction is the
            // unreversed default list from InitSettings.
            if (!string.IsNullOrEmpty(configuration.Columns))
            {
                if (LaengsschnittColumnHelper.GetColumnList(configuration.Columns, lstColumns))
                {
                    // Liste umdrehen
                    this.lstColumns = lstColumns;
                    // The list is reversed because rows are stacked upward from y = 0; reversed,
                    // the first configured column is walked last and ends up at the top of the
                    // band.
                    this.lstColumns.Reverse();
                }
            }
            else
            {
                // The default entries get the same reversal, so both paths produce the same
                // top-to-bottom order.
                this.lstColumns = LaengsschnittColumnHelper.GetDefaultEntries();
                // Liste umdrehen
                this.lstColumns.Reverse();
            }

            // Must come after _configuration and lstColumns are set, since it derives the heights
            // from TextHeightInRows and the text height and sets the show flags from the columns.
            CalcTableAttributes();
        }

        /// <summary>
        /// Initialisierung des GipsLaengsschnittDrawers.
        /// </summary>
        /// <param name="laengsschnitt">Der Längenschnitt.</param>
        public override void Init(GipsLaengsschnittDO laengsschnitt)
        {
            // Only these two values are taken from the section object: useMaximum switches the
            // result texts to a single extreme value, and startOfPositioning is added to the
            // station labels in GetSchachtText.
            useMaximum = laengsschnitt.UseMaximum;
            startOfPositioning = laengsschnitt.StartOfPositioning;
        }

        /// <summary>
        /// Zeichnet den Längsschnitt
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="dbLaengsschnitt">Liste aller anzuzeigenden Datenbanktabellen  (1. Haltungen, 2. Schächte, 3. Rohrresultate, 4, Rohrresultate)</param>
        /// <param name="pathExtentsX">Gesamtlänge des Längsschnittes</param>
        public override bool Create(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt, ref double pathExtentsX)
        {
            // success starts true and is overwritten by each drawing step. The loop condition ends
            // the walk as soon as a step reports false, and the cell grid is then not drawn.
            bool success = true;
            // The header strip is drawn before any data, at x from 0 to the description width plus
            // the unit width; the data cells start at the station value plus TableIndent.
            AddSchriftbandVorne(trans, btr);

            // Tabellen (DataTables) der Datenbank

            DataTable tableRohre = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.LSRohre.ToString()];
            // The four tables are looked up by enum name. LSRohre is read with one row per
            // station, and LSSchaechte with one row per span, where row i-1 describes the span
            // that ends at station i. The result tables are only read inside the Add methods.
            DataTable tableSchaechte = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.LSSchaechte.ToString()];
            DataTable tableRohrResults = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.LSRohrResults.ToString()];
            DataTable tableWasserstaende = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.LSWasserstaende.ToString()];


            // Koordinate x pos auf Referenzachse
            double xPosReferenceAxis = 0.0;
            // vorhergehende Länge des Bauteils
            double xLengthPreObjekt = 0.0;

            // lastRow holds the previous span row so that AddRohr can suppress a repeated start
            // value. lstRohrPath collects the span names in order for running sums. dimensions
            // collects each station's x position and width for AddCells.
            DataRow lastRow = null;
            List<string> lstRohrPath = new List<string>();
            List<object> dimensions = new List<object>();
            // Example with TableIndent 10 and stations 0, 45.2 and 80: row 0 gives x = 10 and
            // width 45.2; row 1 gives x = 55.2 and width 34.8 and draws the span from 10 to 55.2;
            // row 2 gives x = 90 and width 0 and draws the span from 55.2 to 90.
            for (int i = 0; i < tableRohre.Rows.Count && success; i++)
            {
                // Before the new station is read, the previous loop's x, which already includes
                // TableIndent, is saved as the start of the span that ends at this station. On the
                // first row it is 0, but no span is drawn there.
                xLengthPreObjekt = xPosReferenceAxis;
                // A station that cannot be read sets success to false, which ends the loop.
                if (RowAccessor.ReadValue(tableRohre.Rows[i],
                    EGipsLaengsschnittColumns.RohrStation.ToString(), ref xPosReferenceAxis))
                {
                    // Länge des L-Schnittes bestimmen
                    double xLength = 0;
                    // The width is the absolute gap to the next station, and the last row keeps
                    // width 0 because it has no successor. If the next station cannot be read,
                    // xNextPosReferenceAxis stays at -1 and the gap is measured against -1.
                    if (i != tableRohre.Rows.Count - 1)
                    {
                        double xNextPosReferenceAxis = -1;
                        RowAccessor.ReadValue(tableRohre.Rows[i + 1], EGipsLaengsschnittColumns.RohrStation.ToString(), ref xNextPosReferenceAxis);
                        xLength = Math.Abs(xPosReferenceAxis - xNextPosReferenceAxis);
                    }

                    // The indent is added after the width is computed, so widths stay plain
                    // station differences while positions move into the table area.
                    xPosReferenceAxis += TableIndent;
                    // Each entry is an anonymous object that AddCells reads back through dynamic,
                    // so the property names OriginX and Width must match there.
                    if (i != tableRohre.Rows.Count) dimensions.Add(new { OriginX = xPosReferenceAxis, Width = xLength });


                    if (showSchacht)
                    {
                        // AddSchacht returns false when the row's XData cannot be read.
                        success = AddSchacht(trans, btr, tableRohre.Rows[i], xPosReferenceAxis);
                    }

                    // Span cells start at the second station, because a span needs both of its
                    // ends; the span is described by row i-1 of LSSchaechte.
                    if (success && i > 0)
                    {
                        DataRow rowCover = tableSchaechte.Rows[i - 1];

                        string caption = null;
                        // The span's SchachtID name is appended before AddRohr runs, so the path
                        // passed on already includes the current span.
                        RowAccessor.ReadName(rowCover, EGipsLaengsschnittColumns.SchachtID.ToString(), ref caption);
                        lstRohrPath.Add(caption);

                        if (showRohr)
                        {
                            // tableSchaechte is passed in the tableRohre parameter. GetRohrText
                            // uses it to look up each name in lstRohrPath when it sums a running
                            // value.
                            success = AddRohr(trans, btr, rowCover, lastRow, tableSchaechte, tableRohrResults, xLengthPreObjekt, xPosReferenceAxis, lstRohrPath);
                        }

                        DataRow nextrowCover = null;
                        // The next span row exists only while i is inside LSSchaechte. For the
                        // last station it stays null, which turns off the comparison with the
                        // following span in AddWasserstande.
                        if (i < tableSchaechte.Rows.Count)
                        {
                            nextrowCover = tableSchaechte.Rows[i];
                        }

                        if (showWasserstandCols)
                        {
                            success = AddWasserstande(trans, btr, rowCover, nextrowCover, tableWasserstaende, xLengthPreObjekt, xPosReferenceAxis);
                        }

                        if (showFliesszeitCols)
                        {
                            success = AddFliesszeiten(trans, btr, rowCover, nextrowCover, tableRohrResults, xLengthPreObjekt, xPosReferenceAxis, i);
                        }
                        // Kept as the previous span for the next iteration's duplicate check in
                        // AddRohr.
                        lastRow = rowCover;



                    }
                }
                else
                {
                    success = false;
                }
            }

            if (success)
            {
                // The grid is drawn last, over all recorded stations, and only when every step
                // succeeded.
                AddCells(trans, btr, dimensions);
            }

            return success;
        }

        /// <summary>
        /// Holds a usable value only after Init(configuration) has run CalcTableAttributes; before
        /// that it is 0.
        /// </summary>
        public double TableHeight => tableHeight;

        /// <summary>
        /// Schriftband vorne zeichnen
        /// </summary>
        /// <param name="trans">aktuelle Transaktion</param>
        /// <param name="btr">aktuelle Zeichnung</param>
        private void AddSchriftbandVorne(Transaction trans, BlockTableRecord btr)
        {
            // y-Position
            double yPos = 0.0;
            // Index
            int nr = 0;

            // Walks the reversed list from y = 0 upward and draws a description box and a unit box
            // for each column. The y steps match ColumnHeight, so the header rows line up with the
            // data rows drawn by the other methods.
            foreach (EGipsLaengsschnittColumns col in lstColumns)
            {
                // Spaltenhöhe bestimmen
                double height = ColumnHeight(col);

                // Polylinien zeichnen
                List<Point2d> pnts = new List<Point2d>
                                         {
                                             new Point2d(0.0, yPos), new Point2d(descriptionColumnWidth, yPos),
                                             new Point2d(descriptionColumnWidth, yPos + height), new Point2d(0.0, yPos + height)
                                         };
                // Both boxes are closed polylines in tableColor on the SchriftbandStruktur layer;
                // they are kept open until the optional hatches below have used them as
                // boundaries.
                Polyline titleHeader = AddPolyline(trans, btr, pnts, tableColor, GipsLaengsschnittLayer.SchriftbandStruktur, true);
                pnts = new List<Point2d>
                                             {
                                                new Point2d(descriptionColumnWidth, yPos),
                                                new Point2d(descriptionColumnWidth + unitColumnWidth, yPos),
                                                new Point2d(descriptionColumnWidth + unitColumnWidth, yPos + height),
                                                new Point2d(descriptionColumnWidth, yPos + height)
                                             };
                Polyline units = AddPolyline(trans, btr, pnts, tableColor, GipsLaengsschnittLayer.SchriftbandStruktur, true);
                // When SchraffBand is on, every second row counted from the bottom gets a solid
                // hatch; AddCells uses the same even/odd rule, so the stripes run on from the
                // header into the data cells.
                if (nr % 2 == 0 && _configuration.SchraffBand)
                {
                    SchraffierePolylinie(trans, btr, units, "SOLID", _configuration.ColorIdxBandSchraffur, GipsLaengsschnittLayer.SchriftbandSchraffur, _configuration.SchraffBandTransparenzPcnt)?.Dispose();
                    SchraffierePolylinie(trans, btr, titleHeader, "SOLID", _configuration.ColorIdxBandSchraffur, GipsLaengsschnittLayer.SchriftbandSchraffur, _configuration.SchraffBandTransparenzPcnt)?.Dispose();
                }

                // The polylines and hatches are already in the drawing, so only the local handles
                // are disposed.
                units?.Dispose();
                titleHeader.Dispose();

                // Text zeichnen
                string title;
                // These four columns request their title from GetTitleText with the flag set to
                // true; all other columns pass false.
                if (col == EGipsLaengsschnittColumns.TFliess || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS ||
                    col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK)
                {
                    title = Laengsschnitt.ColumnAttributes.GetTitleText(col, true, _configuration.UseLongDescriptors);
                }
                else
                {
                    title = Laengsschnitt.ColumnAttributes.GetTitleText(col, false, _configuration.UseLongDescriptors);
                }

                string unitText = null;
                // Height columns show the project's Hoehenbezugssystem as their unit and fall back
                // to "m" when it is null or empty; other columns take their unit text from the
                // column attributes.
                if (Laengsschnitt.ColumnAttributes.IsHeightColumn(col))
                {
                    unitText = string.IsNullOrEmpty(((EvdaniaSystem)Laengsschnitt.Projekt.Daten).Hoehenbezugssystem)
                                   ? "m" : ((EvdaniaSystem)Laengsschnitt.Projekt.Daten).Hoehenbezugssystem;
                }
                else
                {
                    unitText = Laengsschnitt.ColumnAttributes.GetUnitText(col);
                }

                // The station row is written as rotated text, like the data cells, instead of as a
                // caption. The title sits just before the right edge of the description column and
                // the unit just after it. The row advances by schachtStationColumnHeight, which is
                // the value ColumnHeight returns for this column.
                if (col == EGipsLaengsschnittColumns.SchachtStationiert)
                {
                    DBText station = CreateSchachtText(title, descriptionColumnWidth, yPos, true);
                    btr.AppendEntity(station);
                    trans.AddNewlyCreatedDBObject(station, true);
                    station?.Dispose();
                    if (unitText != null)
                    {
                        AddSchachtText(trans, btr, unitText, descriptionColumnWidth, yPos);
                    }

                    yPos += schachtStationColumnHeight;
                }
                else
                {
                    // Other rows get the title at x = 0 and the unit at the start of the unit
                    // column, both placed through AddCaptionText using the row height.
                    AddCaptionText(trans, btr, title, 0, yPos, height);
                    if (unitText != null)
                    {
                        AddCaptionText(trans, btr, unitText, descriptionColumnWidth, yPos, height);
                    }

                    yPos += height;
                }

                ++nr;
            }
        }

        /// <summary>
        /// Schacht zeichnen
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="row">Datenzeile</param>
        /// <param name="xPos">x-Position auf der Referenzachse</param>
        private bool AddSchacht(Transaction trans, BlockTableRecord btr, DataRow row, double xPos)
        {
            // The object's XData is read first; without it nothing is drawn and false is returned,
            // which stops Create's loop.
            bool success = false;
            int objectId = 0;
            string objectLname = null;
            short objectClass = 0;
            if (ReadXData(row, ref objectId, ref objectLname, ref objectClass))
            {
                // y-Position Spaltenanfang
                double yPos = 0.0;
                success = true;

                // yPos advances for every column, not only for Schacht columns, so that each text
                // lands in the same row as its header.
                foreach (EGipsLaengsschnittColumns col in lstColumns)
                {
                    if (LaengsschnittColumnHelper.IsSchachtColumn(col))
                    {
                        // The station row gets two texts. The object name goes on the lower-x side
                        // of the station line and carries the object's XData. The RohrStation
                        // value, shifted by startOfPositioning in GetSchachtText, goes on the
                        // other side.
                        if (col == EGipsLaengsschnittColumns.SchachtStationiert)
                        {
                            DBText station = CreateSchachtText(objectLname, xPos, yPos, true);
                            btr.AppendEntity(station);
                            trans.AddNewlyCreatedDBObject(station, true);
                            GipsXData.SetEntityXD(station, objectId, objectLname, objectClass);
                            station?.Dispose();

                            AddSchachtText(trans, btr, GetSchachtText(row, EGipsLaengsschnittColumns.RohrStation), xPos, yPos);
                        }
                        else
                        {
                            // Inhalt der Zelle
                            AddSchachtText(trans, btr, GetSchachtText(row, col), xPos, yPos);
                        }

                    }
                    // Posiition um eine Spalte verschieben
                    yPos += ColumnHeight(col);
                }
            }

            return success;
        }

        /// <summary>
        /// Schachttext zeichnen
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="content">Inhalt der Zelle</param>
        /// <param name="x">x-Position</param>
        /// <param name="y">y-Position</param>
        private void AddSchachtText(Transaction trans, BlockTableRecord btr, string content, double x, double y)
        {
            // Creates the text with left set to false, so it lies on the higher-x side of x. The
            // new entity is appended to the record and registered with the transaction, and then
            // the local handle is disposed.
            DBText dbText = CreateSchachtText(content, x, y, false);
            btr.AppendEntity(dbText);
            trans.AddNewlyCreatedDBObject(dbText, true);
            dbText?.Dispose();
        }

        /// <summary>
        /// Schachttext linksbündig zeichnen
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="content">Inhalt der Zelle</param>
        /// <param name="x">x-Position</param>
        /// <param name="y">y-Position</param>
        private void AddSchachtTextLeft(Transaction trans, BlockTableRecord btr, string content, double x, double y)
        {
            // Same as AddSchachtText but with left set to true, which places the text on the
            // lower-x side of x; AddRohr uses this for values at the end of a span.
            DBText dbText = CreateSchachtText(content, x, y, true);
            btr.AppendEntity(dbText);
            trans.AddNewlyCreatedDBObject(dbText, true);
            dbText?.Dispose();
        }

        /// <summary>
        /// Rohrtext zeichnen
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="content">Inhalt der Zelle</param>
        /// <param name="x1">anfangs x-Position</param>
        /// <param name="x2">end x-Position</param>
        /// <param name="y">y-Position</param>
        private DBText AddRohrText(Transaction trans, BlockTableRecord btr, string content, double x1, double x2, double y)
        {
            // Spans shorter than MinLengthDisableText get no text, and null is returned. Otherwise
            // the text is appended and returned still open, so the caller must dispose it; callers
            // use ?.Dispose() to cover the null case.
            if (IsShorterThanTextSkipLength(x1, x2))
            {
                return null;
            }

            DBText dbText = CreateRohrText(content, x1, x2, y);
            btr.AppendEntity(dbText);
            trans.AddNewlyCreatedDBObject(dbText, true);

            return dbText;
        }

        private bool IsShorterThanTextSkipLength(double x1, double x2)
        {
            // The absolute length is compared, so the order of x1 and x2 does not matter. For
            // example, 55.2 and 52.0 give 3.2, which is skipped when the minimum is 5.
            var length = Math.Abs(x1 - x2);
            if (length < _configuration.MinLengthDisableText) return true;

            return false;
        }

        /// <summary>
        /// Gibt an, ob die Spalte in der Schriftband-Beschriftung für die Objektklasse weggelassen werden soll.
        /// </summary>
        /// <param name="col"></param>
        /// <param name="objectClass"></param>
        /// <returns></returns>
        private bool IsSkipColumn(EGipsLaengsschnittColumns col, short objectClass)
        {
            //7= Leitung, 
            if (objectClass == 7)
            {
                // Each object class has its own independent block. A class without a block, or a
                // column outside its block's set, returns false, and the column is drawn normally
                // by AddRohr.
                if (col == EGipsLaengsschnittColumns.RohrPlusMinusVmin
                    || col == EGipsLaengsschnittColumns.RohrSpiegelOhneStrangRECHTS || col == EGipsLaengsschnittColumns.RohrSpiegelAktuRECHTS
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselLINKS
                    || col == EGipsLaengsschnittColumns.RohrSpiegelOhneStrangLINKS
                    || col == EGipsLaengsschnittColumns.RohrGeschw || col == EGipsLaengsschnittColumns.RohrQ
                    || col == EGipsLaengsschnittColumns.RohrPlusMinusVmax || col == EGipsLaengsschnittColumns.RohrNormVmax
                    || col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.TFliess
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS
                    || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK
                    || col == EGipsLaengsschnittColumns.RohrNormVmin
                    || col == EGipsLaengsschnittColumns.RohrKritFuellungsgrad || col == EGipsLaengsschnittColumns.ROHR_DRP_ANZAHL)
                {
                    return true;
                }
            }
            //8= RW Objekt
            if (objectClass == 8)
            {
                // Classes 8 and 11 skip the same set of columns. This set is class 7's set without
                // RohrPlusMinusVmin and RohrSpiegelOhneStrangRECHTS, with RohrDruckHoehe added.
                if (col == EGipsLaengsschnittColumns.RohrSpiegelAktuRECHTS
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselLINKS
                    || col == EGipsLaengsschnittColumns.RohrSpiegelOhneStrangLINKS
                    || col == EGipsLaengsschnittColumns.RohrGeschw || col == EGipsLaengsschnittColumns.RohrQ
                    || col == EGipsLaengsschnittColumns.RohrPlusMinusVmax || col == EGipsLaengsschnittColumns.RohrNormVmax
                    || col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.TFliess
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS
                    || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK
                    || col == EGipsLaengsschnittColumns.RohrDruckHoehe
                    || col == EGipsLaengsschnittColumns.RohrNormVmin
                    || col == EGipsLaengsschnittColumns.RohrKritFuellungsgrad || col == EGipsLaengsschnittColumns.ROHR_DRP_ANZAHL)
                {
                    return true;
                }
            }
            //11 = Drosselleitung
            if (objectClass == 11)
            {
                if (col == EGipsLaengsschnittColumns.RohrSpiegelAktuRECHTS
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselLINKS
                    || col == EGipsLaengsschnittColumns.RohrSpiegelOhneStrangLINKS
                    || col == EGipsLaengsschnittColumns.RohrGeschw || col == EGipsLaengsschnittColumns.RohrQ
                    || col == EGipsLaengsschnittColumns.RohrPlusMinusVmax || col == EGipsLaengsschnittColumns.RohrNormVmax
                    || col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.TFliess
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS
                    || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK
                    || col == EGipsLaengsschnittColumns.RohrDruckHoehe
                    || col == EGipsLaengsschnittColumns.RohrNormVmin
                    || col == EGipsLaengsschnittColumns.RohrKritFuellungsgrad || col == EGipsLaengsschnittColumns.ROHR_DRP_ANZAHL)
                {
                    return true;
                }
            }
            //12 = Oberflächenabfluss
            if (objectClass == 12)
            {
                // Classes 12 and 6 skip the same set. It equals the class 8 set without
                // RohrSpiegelAktuRECHTS, RohrSpiegelDrosselLINKS and RohrSpiegelOhneStrangLINKS.
                if (col == EGipsLaengsschnittColumns.RohrGeschw || col == EGipsLaengsschnittColumns.RohrQ
                    || col == EGipsLaengsschnittColumns.RohrPlusMinusVmax || col == EGipsLaengsschnittColumns.RohrNormVmax
                    || col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.TFliess
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS
                    || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK
                    || col == EGipsLaengsschnittColumns.RohrDruckHoehe
                    || col == EGipsLaengsschnittColumns.RohrNormVmin
                    || col == EGipsLaengsschnittColumns.RohrKritFuellungsgrad || col == EGipsLaengsschnittColumns.ROHR_DRP_ANZAHL)
                {
                    return true;
                }
            }
            //10 = DHS
            if (objectClass == 10)
            {
                // Class 10 skips only the first eight columns of the class 12 set, so
                // RohrDruckHoehe, RohrNormVmin, RohrKritFuellungsgrad and ROHR_DRP_ANZAHL are
                // still drawn.
                if (col == EGipsLaengsschnittColumns.RohrGeschw || col == EGipsLaengsschnittColumns.RohrQ
                    || col == EGipsLaengsschnittColumns.RohrPlusMinusVmax || col == EGipsLaengsschnittColumns.RohrNormVmax
                    || col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.TFliess
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS
                    || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK)
                {
                    return true;
                }

            }
            //9 Gegengefaelle
            if (objectClass == 9)
            {
                // Class 9 skips the class 10 set minus RohrGeschw and RohrQ.
                if (col == EGipsLaengsschnittColumns.RohrPlusMinusVmax || col == EGipsLaengsschnittColumns.RohrNormVmax
                    || col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.TFliess
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS
                    || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK)
                {
                    return true;
                }

            }
            //6 Sammler
            if (objectClass == 6)
            {
                if (col == EGipsLaengsschnittColumns.RohrGeschw || col == EGipsLaengsschnittColumns.RohrQ
                    || col == EGipsLaengsschnittColumns.RohrPlusMinusVmax || col == EGipsLaengsschnittColumns.RohrNormVmax
                    || col == EGipsLaengsschnittColumns.AQuerschnittgeschw || col == EGipsLaengsschnittColumns.TFliess
                    || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS
                    || col == EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK
                    || col == EGipsLaengsschnittColumns.RohrDruckHoehe
                    || col == EGipsLaengsschnittColumns.RohrNormVmin
                    || col == EGipsLaengsschnittColumns.RohrKritFuellungsgrad || col == EGipsLaengsschnittColumns.ROHR_DRP_ANZAHL)
                {
                    return true;
                }

            }
            // Blocks exist for every class from 6 to 12; for any other class no column is skipped.
            return false;


        }

        /// <summary>
        /// Rohr zeichnen
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="row">Datenzeile </param>
        /// <param name="xStartPos">x-Position am Anfang des Rohres</param>
        /// <param name="xEndPos">x-Position am Ende des Rohres</param>
        private bool AddRohr(Transaction trans, BlockTableRecord btr, DataRow row, DataRow lastRow, DataTable tableRohre, DataTable tableRohrResults, double xStartPos, double xEndPos, List<string> rohrPath)
        {
            // As in AddSchacht, a row whose XData cannot be read draws nothing and returns false,
            // which ends Create's loop.
            bool success = false;
            int objectId = 0;
            string objectLname = null;
            short objectClass = 0;
            if (ReadXData(row, ref objectId, ref objectLname, ref objectClass))
            {
                // y-Position Spaltenanfang
                double yPos = 0.0;
                success = true;

                foreach (EGipsLaengsschnittColumns col in lstColumns)
                {
                    // Skipped columns still get a "-" filler so the cell is not blank. yPos
                    // advances before continue so that later columns stay in their rows.
                    if (IsSkipColumn(col, objectClass))
                    {
                        //Filler für die leeren Innenseiten der Schriftbandbeschriftung schreiben.
                        AddRohrText(trans, btr, "-", xStartPos, xEndPos, yPos)?.Dispose();
                        // Posiition um eine Spalte verschieben
                        yPos += ColumnHeight(col);
                        continue;
                    }

                    // Only Rohr columns are drawn here; all other columns just advance yPos at the
                    // end of the loop.
                    if (LaengsschnittColumnHelper.IsRohrColumn(col))
                    {

                        // The Bezeichnung text carries the object's XData. AddRohrText returns
                        // null for spans too short for text, so the XData is set only when a text
                        // exists.
                        if (col == EGipsLaengsschnittColumns.RohrBezeichnung)
                        {
                            DBText text = AddRohrText(trans, btr, objectLname, xStartPos, xEndPos, yPos);
                            if (text != null)
                            {
                                GipsXData.SetEntityXD(text, objectId, objectLname, objectClass);
                            }
                            text?.Dispose();
                        }
                        else if (col == EGipsLaengsschnittColumns.RohrGeschw || col == EGipsLaengsschnittColumns.RohrQ
                                 || col == EGipsLaengsschnittColumns.RohrDatenherkunft || col == EGipsLaengsschnittColumns.RohrVersionsMeldung
                                 || col == EGipsLaengsschnittColumns.TFliess || col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS)
                        {
                            // Run-based columns are resolved from the result table by the span's
                            // name; with no result table these cells stay empty.
                            if (tableRohrResults != null)
                            {
                                AddRohrText(trans, btr, GetRohrResultText(tableRohrResults, objectId, objectLname, col, rohrPath), xStartPos, xEndPos, yPos)?.Dispose();
                            }
                        }
                        else if (col == EGipsLaengsschnittColumns.SohlhoeheVonHaltung || col == EGipsLaengsschnittColumns.SOHLE_TWW_VON
                                 || col == EGipsLaengsschnittColumns.DECKELHOEHE_MAX_TWW_VON || col == EGipsLaengsschnittColumns.DECKELHOEHE_MIN_TWW_VON)
                        {
                            //"Sohlhöhe"
                            string[] values = GetRohrText(row, col, null, null).Split('#');
                            // GetRohrText returns these four columns as "start#end". Without a
                            // previous span both ends are written: the start value on the higher-x
                            // side of the start line and the end value on the lower-x side of the
                            // end line, both inside the span.
                            if (lastRow == null)
                            {
                                AddSchachtText(trans, btr, values[0], xStartPos, yPos);
                                AddSchachtTextLeft(trans, btr, values[1], xEndPos, yPos);
                            }
                            else
                            {
                                // Example: a previous span of "120.50#119.80" and this span of
                                // "119.80#118.90" write only 118.90, because the shared station
                                // already shows 119.80. A different start value, such as 119.75,
                                // would also be written.
                                string[] lastValues = GetRohrText(lastRow, col, null, null).Split('#');
                                //linken Wert nur schreiben, falls rechter Wert vorhergehender Spalte
                                //nicht mit linkem Wert uebereinstimmt
                                if (values[0] != lastValues[1])
                                {
                                    AddSchachtText(trans, btr, values[0], xStartPos, yPos);
                                }
                                AddSchachtTextLeft(trans, btr, values[1], xEndPos, yPos);
                            }
                        }
                        else
                        {
                            // All other Rohr columns are centred in the span. The table and the
                            // path are needed only for the running sum in GetRohrText.
                            AddRohrText(trans, btr, GetRohrText(row, col, tableRohre, rohrPath), xStartPos, xEndPos, yPos)?.Dispose();
                        }
                    }
                    // Posiition um eine Spalte verschieben
                    yPos += ColumnHeight(col);
                }
            }

            return success;
        }

        /// <summary>
        /// Wasserstände zeichnen
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="thisrow">Datenzeile, von der Wasserstände ausgelesen werden sollen.</param>
        /// <param name="nextrow">nachfolgende Datenzeile</param>
        /// <param name="tableWasserstaende">Tabelle, die die auszulesenden Wasserstände enthält.</param>
        /// <param name="xStartPos">x-Position am Anfang des Rohres</param>
        /// <param name="xEndPos">x-Position am Ende des Rohres</param>
        private bool AddWasserstande(Transaction trans, BlockTableRecord btr, DataRow thisrow, DataRow nextrow, DataTable tableWasserstaende, double xStartPos, double xEndPos)
        {

            // The span's RohrID must be readable, and so must the next span's when there is one;
            // otherwise nothing is drawn and false is returned, which ends Create's loop.
            int id_haltung = 0;
            if (!RowAccessor.ReadId(thisrow, EGipsLaengsschnittColumns.RohrID.ToString(), ref id_haltung))
            {
                return false;
            }

            int id_haltung_next = 0;
            if (nextrow != null)
            {
                if (!RowAccessor.ReadId(nextrow, EGipsLaengsschnittColumns.RohrID.ToString(), ref id_haltung_next))
                {
                    return false;
                }
            }

            bool firstrow_of_tw = false;
            // An unreadable flag leaves firstrow_of_tw false, which swaps the two target columns
            // below.
            RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.RohrIsFirstRowOfTW.ToString(), ref firstrow_of_tw);
            double yPos = 0.0;
            foreach (EGipsLaengsschnittColumns col in lstColumns)
            {
                if (!LaengsschnittColumnHelper.IsWasserstandsColumn(col))
                {
                    // Posiition um eine Spalte verschieben
                    yPos += ColumnHeight(col);
                    continue;
                }

                // Without a Wasserstand table, each Wasserstand row gets a single "-" at the span
                // start.
                if (tableWasserstaende == null)
                {
                    //"Wasserstaende" unbekannt, Zelle mit "-" ausfuellen
                    #region filler
                    AddSchachtText(trans, btr, this.defaultResultNull, xStartPos, yPos);
                    yPos += ColumnHeight(col);
                    continue;
                    #endregion
                }

                EGipsLaengsschnittColumns colTargetLeft;
                EGipsLaengsschnittColumns colTargetRight;
                // Each configured A column is drawn from the matching B column at the start and
                // the C column at the end. Any other Wasserstand column falls back to the
                // DrosselLINKS pair.
                switch (col)
                {
                    case EGipsLaengsschnittColumns.RHorADrosselLINKS:
                        {
                            colTargetLeft = EGipsLaengsschnittColumns.RHorBDrosselLINKS;
                            colTargetRight = EGipsLaengsschnittColumns.RHorCDrosselLINKS;
                            break;
                        }
                    case EGipsLaengsschnittColumns.RHorADrosselRECHTS:
                        {
                            colTargetLeft = EGipsLaengsschnittColumns.RHorBDrosselRECHTS;
                            colTargetRight = EGipsLaengsschnittColumns.RHorCDrosselRECHTS;
                            break;
                        }
                    case EGipsLaengsschnittColumns.RHorAOhneStrangLINKS:
                        {
                            colTargetLeft = EGipsLaengsschnittColumns.RHorBOhneStrangLINKS;
                            colTargetRight = EGipsLaengsschnittColumns.RHorCOhneStrangLINKS;
                            break;
                        }
                    case EGipsLaengsschnittColumns.RHorAOhneStrangRECHTS:
                        {
                            colTargetLeft = EGipsLaengsschnittColumns.RHorBOhneStrangRECHTS;
                            colTargetRight = EGipsLaengsschnittColumns.RHorCOhneStrangRECHTS;
                            break;
                        }
                    default:
                        {
                            colTargetLeft = EGipsLaengsschnittColumns.RHorBDrosselLINKS;
                            colTargetRight = EGipsLaengsschnittColumns.RHorCDrosselLINKS;
                            break;
                        }
                }
                // For a row that is not the first of its TW, the ends are swapped; for example,
                // RHorADrosselLINKS then reads C at the start and B at the end.
                if (!firstrow_of_tw)
                {
                    EGipsLaengsschnittColumns tmp = colTargetLeft;
                    colTargetLeft = colTargetRight;
                    colTargetRight = tmp;
                }
                string name = "";
                RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.SchachtID.ToString(), ref name);
                // Values are selected by the span's SchachtID name and the chosen target column,
                // which gives one value per run number; the start values are drawn on the higher-x
                // side of xStartPos.
                Dictionary<int, double> leftWS = this.GetRechenlaufValues(
                                 tableWasserstaende, id_haltung, name, colTargetLeft, null);
                // left Wasserstand anzeigen
                AddWassertstandsTexts(trans, btr, GetWasserstandsTexts(leftWS, col), xStartPos, yPos, false);

                // right Wasserstand
                Dictionary<int, double> rightWS = this.GetRechenlaufValues(
                                 tableWasserstaende, id_haltung, name, colTargetRight, null);
                // The end value is drawn unless the next span's start value, read with this span's
                // left target column, holds the same value for every run; in that case the shared
                // station would show the same figures twice.
                if (rightWS != null)
                {
                    bool drawRight = true;
                    if (nextrow != null)
                    {
                        string name_next = "";
                        RowAccessor.ReadValue(nextrow, EGipsLaengsschnittColumns.SchachtID.ToString(), ref name_next);
                        Dictionary<int, double> rightWS_next = this.GetRechenlaufValues(
                                         tableWasserstaende, id_haltung_next, name_next, colTargetLeft, null);
                        if (rightWS_next != null)
                        {
                            // WasserstaendeGleich requires equal counts, so a run present in only
                            // one of the two spans keeps the end value visible.
                            drawRight = !WasserstaendeGleich(rightWS_next, rightWS);
                        }
                    }

                    if (drawRight)
                    {
                        // right Wasserstand anzeigen
                        AddWassertstandsTexts(trans, btr, GetWasserstandsTexts(rightWS, col), xEndPos, yPos, true);
                    }
                }

                // Posiition um eine Spalte verschieben
                yPos += ColumnHeight(col);
            }

            // Returns true once the ids were read, even when some lookups produced no values.
            return true;
        }

        /// <summary>
        /// Fliesszeiten zeichnen
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="thisrow">Datenzeile, von der Fliesszeiten ausgelesen werden sollen.</param>
        /// <param name="nextrow">nachfolgende Datenzeile</param>
        /// <param name="tableRohrResults">Tabelle, die die auszulesenden Fliesszeiten enthält.</param>
        /// <param name="xStartPos">x-Position am Anfang des Rohres</param>
        /// <param name="xEndPos">x-Position am Ende des Rohres</param>
        /// <param name="idx">Index der Datenzeile</param>
        private bool AddFliesszeiten(Transaction trans, BlockTableRecord btr, DataRow thisrow, DataRow nextrow, DataTable tableRohrResults, double xStartPos, double xEndPos, int idx)
        {
            // Uses the same id checks as AddWasserstande, so an unreadable RohrID here also ends
            // Create's loop.
            int id_haltung = 0;
            if (!RowAccessor.ReadId(thisrow, EGipsLaengsschnittColumns.RohrID.ToString(), ref id_haltung))
            {
                return false;
            }

            int id_haltung_next = 0;
            if (nextrow != null)
            {
                if (!RowAccessor.ReadId(nextrow, EGipsLaengsschnittColumns.RohrID.ToString(), ref id_haltung_next))
                {
                    return false;
                }
            }

            bool firstrow_of_tw = false;
            RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.RohrIsFirstRowOfTW.ToString(), ref firstrow_of_tw);
            double yPos = 0.0;
            foreach (EGipsLaengsschnittColumns col in lstColumns)
            {
                if (!LaengsschnittColumnHelper.IsFliesszeitColumn(col))
                {
                    // Posiition um eine Spalte verschieben
                    yPos += ColumnHeight(col);
                    continue;
                }

                // Without a result table, each Fliesszeit row gets a single "-" at the span start.
                if (tableRohrResults == null)
                {
                    //"TFliess" unbekannt, Zelle mit "-" ausfuellen
                    #region filler
                    AddSchachtText(trans, btr, this.defaultResultNull, xStartPos, yPos);
                    yPos += ColumnHeight(col);
                    continue;
                    #endregion
                }
                // idx is Create's station index, so 1 means the first span. It is the only span
                // that writes a start value; later spans show only their end values.
                if (idx == 1)
                {
                    //In erster Spalte steht immer eine 0
                    AddSchachtText(trans, btr, FormatDouble(EGipsLaengsschnittColumns.TFliess, 0.0), xStartPos, yPos);
                }

                string name = "";
                RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.SchachtID.ToString(), ref name);
                Dictionary<int, double> fliesszeit = this.GetRechenlaufValues(
                            tableRohrResults, id_haltung, name, col, null);
                // Values are written only at the span end, either one text per run or a single
                // maximum, as GetFliesszeitTexts decides.
                if (fliesszeit != null)
                {
                    // Fliesszeiten anzeigen
                    AddFliesszeitTexts(trans, btr, GetFliesszeitTexts(fliesszeit, col), xEndPos, yPos);
                }

                // Posiition um eine Spalte verschieben
                yPos += ColumnHeight(col);
            }

            return true;
        }

        private void AddCells(
            Transaction trans,
            BlockTableRecord btr,
            List<object> dimensions)
        {
            // yPos is the upper edge of the current row, and xPos is used as its lower y edge;
            // after each row the upper edge becomes the next lower edge.
            double yPos = 0.0;
            double xPos = 0;

            // Index
            int nr = 0;
            // With row heights of 15 and 7.5, the first row's rectangles span y from 0 to 15 and
            // the second row's from 15 to 22.5. Each row gets one rectangle per recorded station,
            // from OriginX to OriginX + Width.
            foreach (EGipsLaengsschnittColumns col in lstColumns)
            {
                // Spaltenhöhe bestimmen
                yPos += ColumnHeight(col);

                // dimensions holds the anonymous objects from Create, read through dynamic. The
                // last station's width is 0, so its rectangle has no extent in x.
                foreach (dynamic dim in dimensions)
                {
                    // Polylinien zeichnen
                    List<Point2d> pnts = new List<Point2d>
                                             {
                                                 new Point2d(dim.OriginX, xPos), new Point2d(dim.OriginX + dim.Width, xPos)
                                                 , new Point2d(dim.OriginX + dim.Width, yPos)
                                                 , new Point2d(dim.OriginX, yPos)
                                             };
                    Polyline titleHeader = AddPolyline(trans, btr, pnts, tableColor, GipsLaengsschnittLayer.SchriftbandStruktur, true);
                    // The even-row hatch rule matches AddSchriftbandVorne, so the stripes continue
                    // from the header into the data cells.
                    if (nr % 2 == 0 && _configuration.SchraffBand)
                    {
                        SchraffierePolylinie(trans, btr, titleHeader, "SOLID", _configuration.ColorIdxBandSchraffur, GipsLaengsschnittLayer.SchriftbandSchraffur, _configuration.SchraffBandTransparenzPcnt)?.Dispose();
                    }

                    titleHeader?.Dispose();
                }

                xPos = yPos;

                ++nr;
            }
        }


        /// <summary>
        /// Erstellen des Schachtes
        /// </summary>
        /// <param name="content">Text</param>
        /// <param name="x">x-Position</param>
        /// <param name="y">y-Position</param>
        /// <param name="left">Gibt an, ob der Text linksbündig sein soll.</param>
        /// <returns></returns>
        private DBText CreateSchachtText(string content, double x, double y, bool left)
        {
            // Creates text rotated by half pi (90 degrees) so that it reads upward, starting
            // DistanceTextHorizontalLine above y. With left set, the text is aligned by its bottom
            // at x minus DistanceTextVerticalLine and extends toward lower x. Otherwise it is
            // aligned by its top at x plus that distance and extends toward higher x.
            DBText text = CreateText();
            text.VerticalMode = left ? TextVerticalMode.TextBottom : TextVerticalMode.TextTop;
            text.HorizontalMode = TextHorizontalMode.TextLeft;
            text.AlignmentPoint = CreatePoint3dIntended(left ? (x - DistanceTextVerticalLine) : (x + DistanceTextVerticalLine), y + DistanceTextHorizontalLine);
            text.TextString = content;
            text.Rotation = 0.5 * Math.PI;
            // Every band text gets the layer that the section returns for SchriftbandText.
            text.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.SchriftbandText);

            return text;
        }

        /// <summary>
        /// Erstellen des Rohrs
        /// </summary>
        /// <param name="content">Text</param>
        /// <param name="x1">x-Position am Anfang</param>
        /// <param name="x2">x-Position am Ende</param>
        /// <param name="y">y-Position</param>
        /// <returns></returns>
        private DBText CreateRohrText(string content, double x1, double x2, double y)
        {
            // Centres unrotated text in both directions at the span midpoint, half a Rohr row
            // above y. For example, x1 10, x2 55.2 and a row height of 7.5 give the point (32.6, y
            // + 3.75), which is then passed to CreatePoint3dIntended.
            DBText text = CreateText();
            text.HorizontalMode = TextHorizontalMode.TextMid;
            text.VerticalMode = TextVerticalMode.TextVerticalMid;
            text.AlignmentPoint = CreatePoint3dIntended((x1 + x2) / 2.0, y + (rohrColumnHeight / 2.0));
            text.TextString = content;
            text.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.SchriftbandText);

            return text;
        }

        /// <summary>
        /// Wasserstandstexte rechts oder links vom Rohr setzen.
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="lstContent">Wasserstände; Die Wasserstände sollten nach dem RL-Index absteigend sortiert sein.</param>
        /// <param name="x">x-Position am Rohrende/anfang</param>
        /// <param name="y">y-Position</param>
        /// <param name="left">
        /// gibt an, ob die Texte links vom Anfang des Rohres gesetzt werden sollen.
        /// lstContent wird dazu so sortiert, dass niedrigste RL am nähesten am Rohr stehen (links davon)
        /// </param>
        private void AddWassertstandsTexts(Transaction trans, BlockTableRecord btr, List<string> lstContent, double x, double y, bool left)
        {
            // A null list, which the text builders return when no values are available, draws
            // nothing.
            if (lstContent == null)
            {
                return;
            }

            // With left set, the list is walked from its end and each text steps further toward
            // lower x, so the first item ends farthest from x. Otherwise the list is walked from
            // its start and steps toward higher x, so the first item sits nearest x. Each step is
            // the created text's height plus DistanceTextVerticalLine.
            if (left)
            {
                for (int i = lstContent.Count - 1; i >= 0; i--)
                {
                    DBText text = CreateSchachtText(lstContent[i], x, y, left);
                    btr.AppendEntity(text);
                    trans.AddNewlyCreatedDBObject(text, true);
                    x -= (text.Height + DistanceTextVerticalLine);
                    text?.Dispose();
                }
            }
            else
            {
                for (int i = 0; i < lstContent.Count; i++)
                {
                    DBText text = CreateSchachtText(lstContent[i], x, y, left);
                    btr.AppendEntity(text);
                    trans.AddNewlyCreatedDBObject(text, true);
                    x += (text.Height + DistanceTextVerticalLine);
                    text?.Dispose();
                }
            }
        }

        /// <summary>
        /// Fliesszeittexte links vom Rohr setzen.
        /// All' dies ist wegen des rotierten Schriftstils der Zellen noetig.
        /// </summary>
        /// <param name="trans">AcGeTransaktion</param>
        /// <param name="btr">Zeichnung</param>
        /// <param name="lstContent">Fliesszeiten</param>
        /// <param name="x">x-Position am Rohrende/anfang</param>
        /// <param name="y">y-Position</param>
        private void AddFliesszeitTexts(Transaction trans, BlockTableRecord btr, List<string> lstContent, double x, double y)
        {
            // A null list draws nothing.
            if (lstContent == null)
            {
                return;
            }
            // "right" Position verschieben - erforderlich, da Text rotiert
            x -= (lstContent.Count - 1) * textHeigth + 2 * DistanceTextVerticalLine;

            // The start has already been moved toward lower x by (count - 1) text heights plus two
            // gaps; the texts then step back toward higher x with left set. For example, three
            // texts with textHeigth 2.5 and a gap of 1 start at x - 7 and, if each text is 2.5
            // high, continue at x - 3.5 and x.
            for (int i = 0; i < lstContent.Count; i++)
            {
                DBText text = CreateSchachtText(lstContent[i], x, y, true);
                btr.AppendEntity(text);
                trans.AddNewlyCreatedDBObject(text, true);
                x += (text.Height + DistanceTextVerticalLine);
                text?.Dispose();
            }
        }


        /// <summary>Höhe der Zeilen bestimmen
        /// 
        /// </summary>
        /// <param name="col">Spalten-ID</param>
        /// <returns></returns>
        private double ColumnHeight(EGipsLaengsschnittColumns col)
        {
            // The branch order must match CalcTableAttributes, because tableHeight is the sum of
            // these heights. The four Sohle and Deckel von columns are tested before
            // IsSchachtColumn and get the Schacht height, and Fliesszeit rows share the
            // Wasserstand height.
            if (EGipsLaengsschnittColumns.SchachtStationiert == col)
            {
                return schachtStationColumnHeight;
            }
            else if (EGipsLaengsschnittColumns.SohlhoeheVonHaltung == col || EGipsLaengsschnittColumns.SOHLE_TWW_VON == col
                || EGipsLaengsschnittColumns.DECKELHOEHE_MIN_TWW_VON == col
                || EGipsLaengsschnittColumns.DECKELHOEHE_MAX_TWW_VON == col)
            {
                return schachtColumnHeight;
            }
            else if (LaengsschnittColumnHelper.IsSchachtColumn(col))
            {
                return schachtColumnHeight;
            }
            else if (LaengsschnittColumnHelper.IsWasserstandsColumn(col))
            {
                return wasserstandColumnHeight;
            }
            else if (LaengsschnittColumnHelper.IsFliesszeitColumn(col))
            {
                return wasserstandColumnHeight;
            }

            // Everything else is a Rohr row; with a text height of 2.5 that is 7.5, against 22.5
            // for Schacht, Wasserstand and Fliesszeit rows.
            return rohrColumnHeight;
        }

        /// <summary>
        /// Prueft ob zwei Wasserstaende mit gleichem Rechenindex gleichen Wert haben.
        /// </summary>
        private static bool WasserstaendeGleich(Dictionary<int, double> dictWasserstand1, Dictionary<int, double> dictWasserstand2)
        {
            // Dictionaries with different counts are never equal. For equal counts, each key of
            // the first that also occurs in the second is compared with Help_funtions.AreEqual,
            // and the first mismatch returns false; for example, {1: 2.30, 2: 2.45} and {1: 2.30,
            // 2: 2.50} differ at key 2.
            if (dictWasserstand1.Count == dictWasserstand2.Count)
            {
                bool gleich = true;
                foreach (KeyValuePair<int, double> pair in dictWasserstand1)
                {
                    if (dictWasserstand2.ContainsKey(pair.Key))
                    {
                        gleich = Help_funtions.AreEqual(pair.Value, dictWasserstand2[pair.Key]);
                    }
                    if (!gleich)
                    {
                        return false;
                    }
                }
                return gleich;
            }

            return false;
        }

        /// <summary>
        /// Attribute initialisieren
        /// </summary>
        private void InitSettings()

        {
            // These are starting values only; CalcTableAttributes later overwrites the widths and
            // the station height with values scaled by TextHeightInRows.
            schachtStationColumnHeight = 15.0;
            descriptionColumnWidth = 30.0;
            unitColumnWidth = 12.0;
            tableColor = Color.Empty;
            lstColumns = LaengsschnittColumnHelper.GetDefaultEntries();
            startOfPositioning = 0.0;
        }

        /// <summary>
        /// Qualitaets-Flags für die gesetzten Columns setzen
        /// </summary>
        private void CalcTableAttributes()
        {
            // Flags and height are reset first, so a repeated Init does not add to the totals of
            // an earlier column list.
            showSchacht = false;
            showRohr = false;
            showWasserstandCols = false;
            showFliesszeitCols = false;
            tableHeight = 0.0;

            // Row heights scale with the base class text height: three text heights for Rohr rows
            // and nine for Schacht, Wasserstand and Fliesszeit rows, so a height of 2.5 gives 7.5
            // and 22.5.
            rohrColumnHeight = textHeigth * 3;
            schachtColumnHeight = textHeigth * 9;
            wasserstandColumnHeight = textHeigth * 9;

            // Header widths scale with TextHeightInRows. A factor of 1 gives captionWidth = 25 +
            // 12 = 37 and distanceCaptionTable = 37 / 6 ≈ 6.17; both are base class fields.
            descriptionColumnWidth = 25.0 * _configuration.TextHeightInRows;
            unitColumnWidth = 12.0 * _configuration.TextHeightInRows;
            captionWidth = descriptionColumnWidth + unitColumnWidth;
            distanceCaptionTable = 0.16666666666666666 * captionWidth;
            schachtStationColumnHeight = 15.0 * _configuration.TextHeightInRows;
            // Each column adds its row height. The Sohle and Deckel von columns add the Schacht
            // height without setting showSchacht, and columns in no other group count as Rohr and
            // set showRohr. Example: a station column, one Schacht column and two Rohr columns,
            // with a factor of 1 and a text height of 2.5, give 15 + 22.5 + 7.5 + 7.5 = 52.5.
            foreach (EGipsLaengsschnittColumns col in lstColumns)
            {
                if (EGipsLaengsschnittColumns.SchachtStationiert == col)
                {
                    showSchacht = true;
                    tableHeight += schachtStationColumnHeight;
                }
                else if (EGipsLaengsschnittColumns.SohlhoeheVonHaltung == col || EGipsLaengsschnittColumns.SOHLE_TWW_VON == col
                    || EGipsLaengsschnittColumns.DECKELHOEHE_MAX_TWW_VON == col
                    || EGipsLaengsschnittColumns.DECKELHOEHE_MIN_TWW_VON == col)
                {
                    tableHeight += schachtColumnHeight;
                }
                else if (LaengsschnittColumnHelper.IsSchachtColumn(col))
                {
                    showSchacht = true;
                    tableHeight += schachtColumnHeight;
                }
                else if (LaengsschnittColumnHelper.IsWasserstandsColumn(col))
                {
                    showWasserstandCols = true;
                    tableHeight += wasserstandColumnHeight;
                }
                else if (LaengsschnittColumnHelper.IsFliesszeitColumn(col))
                {
                    showFliesszeitCols = true;
                    tableHeight += wasserstandColumnHeight;
                }
                else
                {
                    showRohr = true;
                    tableHeight += rohrColumnHeight;

                }
            }
        }


        /// <summary>
        /// Liefert die Liste der Fliesszeitwerte entsprechend der Konfiguration
        /// </summary>
        /// <param name="dictRechenlaufValues">
        /// Die Liste der Rechenläufe mit IDs und Fliesszeiten.
        /// Dies ist bereits auf die Haltung und TFliess-Value eingegrenzt.
        /// </param>
        /// <param name="column">Abzufragendes Column-Attribut</param>
        /// <returns>Liste der Texte der Fliesszeiten</returns>
        private List<string> GetFliesszeitTexts(
                Dictionary<int, double> dictRechenlaufValues,
                EGipsLaengsschnittColumns column)
        {
            // Returns null when the dictionary is null, or, outside maximum mode, when the section
            // has no runs; AddFliesszeitTexts then draws nothing.
            List<string> lstContent = null;
            if (dictRechenlaufValues != null)
            {
                //darzustellende Texte zusammenstellen und formatiert abspeichern
                if (this.useMaximum)
                {
                    //Hoechstwert
                    lstContent = new List<string>();
                    // Maximum mode produces one text: "-" for an empty dictionary, otherwise the
                    // value with the largest magnitude, with its sign kept.
                    lstContent.Add(dictRechenlaufValues.Count == 0 ? this.defaultResultNull
                        : this.FormatDouble(column, CalcRechenlaufMaximum(dictRechenlaufValues)));
                }
                else
                {
                    Dictionary<short, GipsRechenlaufDO> rechenlaeufe = this.Laengsschnitt.Rechenlauefe;
                    if (rechenlaeufe != null && rechenlaeufe.Count > 0)
                    {
                        lstContent = new List<string>();
                        // One entry per run of the section, in the run dictionary's enumeration
                        // order. A run without a value, or with Schriftband off, gets "-", so
                        // every span yields the same number of entries.
                        foreach (KeyValuePair<short, GipsRechenlaufDO> pair in rechenlaeufe)
                        {
                            if (dictRechenlaufValues.ContainsKey(pair.Key) && rechenlaeufe[pair.Key].Schriftband)
                            {
                                lstContent.Add(this.FormatDouble(column,
                                    dictRechenlaufValues[pair.Key]));
                            }
                            else
                            {
                                lstContent.Add(this.defaultResultNull);
                            }
                        }
                    }
                }
            }

            return lstContent;
        }

        /// <summary>
        /// Liefert die Liste der Wasserstansdwerte entsprechend der Konfiguration.
        /// </summary>
        /// <param name="dictRechenlaufValues">
        /// Die Liste der Rechenläufe mit IDs und Wasserständen & Drosselzusatz.
        /// Dies ist bereits auf die Haltung und Wasserstands/-zusatz-Value und 
        /// evtl. auf den speziellen Strang & Strangposition eingegrenzt.
        /// </param>
        /// <param name="column">Abzufragendes Column-Attribut</param>
        /// <returns>Liste der Texte der Werte</returns>
        private List<string> GetWasserstandsTexts(Dictionary<int, double> dictRechenlaufValues,
                EGipsLaengsschnittColumns column)
        {
            List<string> lstContent = null;
            if (dictRechenlaufValues != null)
            {
                //darzustellende Texte zusammenstellen und formatiert abspeichern
                if (this.useMaximum)
                {
                    //Hoechstwert
                    lstContent = new List<string>();
                    // In maximum mode these six columns start the comparison from 0, so
                    // all-negative values give 0. Other columns start from double.MinValue and
                    // return the actual highest value; for example, {-1.5, -0.4} gives 0 for these
                    // columns and -0.4 for the others.
                    switch (column)
                    {
                        case EGipsLaengsschnittColumns.RHorADrosselRECHTS:
                        case EGipsLaengsschnittColumns.RHorBDrosselRECHTS:
                        case EGipsLaengsschnittColumns.RHorCDrosselRECHTS:
                        case EGipsLaengsschnittColumns.RHorAOhneStrangLINKS:
                        case EGipsLaengsschnittColumns.RHorBOhneStrangLINKS:
                        case EGipsLaengsschnittColumns.RHorCOhneStrangLINKS:
                            {
                                //Hoechstwert
                                try
                                {
                                    lstContent.Add(this.FormatDouble(column,
                                    CalcWasserstandMaximum(dictRechenlaufValues, 0.0)));

                                }
                                catch (ArgumentException)
                                {
                                    // CalcWasserstandMaximum throws ArgumentException for an empty
                                    // dictionary, and the exception is turned into "-".
                                    lstContent.Add("-");
                                }
                                break;
                            }
                        default:
                            {
                                try
                                {
                                    lstContent.Add(this.FormatDouble(column,
                                        CalcWasserstandMaximum(dictRechenlaufValues, double.MinValue)));
                                }
                                catch (ArgumentException)
                                {
                                    lstContent.Add("-");
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // Outside maximum mode, the same per-run list as in GetFliesszeitTexts is
                    // built, with "-" for runs without a value or with Schriftband off.
                    Dictionary<short, GipsRechenlaufDO> rechenlaeufe = this.Laengsschnitt.Rechenlauefe;
                    if (rechenlaeufe != null && rechenlaeufe.Count > 0)
                    {
                        lstContent = new List<string>();
                        foreach (KeyValuePair<short, GipsRechenlaufDO> pair in rechenlaeufe)
                        {
                            if (dictRechenlaufValues.ContainsKey(pair.Key) && rechenlaeufe[pair.Key].Schriftband)
                            {
                                lstContent.Add(this.FormatDouble(column,
                                    dictRechenlaufValues[pair.Key]));
                            }
                            else
                            {
                                lstContent.Add(this.defaultResultNull);
                            }
                        }
                    }
                }
            }

            return lstContent;
        }

        /// <summary>
        /// Format des Schachtattributes, d.h. die Auswahl der Datenbanktabelle
        /// </summary>
        /// <param name="col">
        /// Abzufragendes Column-Attribut
        /// </param>
        /// <param name="row">Datenzeile</param>
        private string GetSchachtText(DataRow row,
               EGipsLaengsschnittColumns col)
        {
            double? dValue = null;

            // An absent value leaves dValue null and yields the empty defaultNull, so Schacht
            // cells stay blank instead of showing "-".
            RowAccessor.ReadValue(row, col.ToString(), ref dValue);
            if (dValue != null)
            {
                // RohrStation and OK are shifted by startOfPositioning; for example, a station of
                // 45.2 with a start of 1000 is formatted as 1045.2. All other columns are
                // formatted unchanged.
                if (col == EGipsLaengsschnittColumns.RohrStation)
                {
                    return FormatDouble(col, (double)dValue + startOfPositioning);
                }
                else if (col == EGipsLaengsschnittColumns.OK)
                {
                    return FormatDouble(col, (double)dValue + startOfPositioning);
                }
                else
                {
                    return FormatDouble(col, (double)dValue);
                }
            }
            else
            {
                return defaultNull;
            }
        }


        /// <summary>
        /// Text des Rohrattributes ermitteln
        /// </summary>
        /// <param name="row">Datenzeile</param>
        /// <param name="col">Spalte</param>
        private string GetRohrText(DataRow row, EGipsLaengsschnittColumns col, DataTable rohrTable, List<string> rohrPath)
        {
            string content = "";
            // The four Sohle and Deckel von columns return "start#end" for AddRohr to split; for
            // example, 120.5 and 119.8 give "120.50#119.80" in the nfiNetzplan number format.
            if (EGipsLaengsschnittColumns.SohlhoeheVonHaltung == col)
            {
                double? sohlhoeheVonHaltung = null, sohlhoeheBisHaltung = null;
                RowAccessor.ReadValue(row, "SohlhoeheVorne", ref sohlhoeheVonHaltung);
                RowAccessor.ReadValue(row, "SohlhoeheHinten", ref sohlhoeheBisHaltung);
                if (sohlhoeheVonHaltung != null && sohlhoeheBisHaltung != null)
                {
                    content = string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheVonHaltung) + "#" +
                        string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheBisHaltung);
                }
                else
                {
                    // When either value is missing, SohlhoeheVonHaltung falls back to "0.00#0.00",
                    // while the other three return "#", which splits into two empty strings.
                    content = "0.00#0.00";
                }
            }
            else if (EGipsLaengsschnittColumns.SOHLE_TWW_VON == col)
            {
                double? sohlhoeheVonHaltung = null, sohlhoeheBisHaltung = null;
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.SOHLHOEHE_TWW_VON.ToString(), ref sohlhoeheVonHaltung);
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.SOHLHOEHE_TWW_BIS.ToString(), ref sohlhoeheBisHaltung);
                if (sohlhoeheVonHaltung != null && sohlhoeheBisHaltung != null)
                {
                    content = string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheVonHaltung) + "#" +
                        string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheBisHaltung);
                }
                else
                {
                    content = "#";
                }
            }
            else if (EGipsLaengsschnittColumns.DECKELHOEHE_MAX_TWW_VON == col)
            {
                double? sohlhoeheVonHaltung = null, sohlhoeheBisHaltung = null;
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.DeckelhoeheMaxVon.ToString(), ref sohlhoeheVonHaltung);
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.DeckelhoeheMaxBis.ToString(), ref sohlhoeheBisHaltung);
                if (sohlhoeheVonHaltung != null && sohlhoeheBisHaltung != null)
                {
                    content = string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheVonHaltung) + "#" +
                        string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheBisHaltung);
                }
                else
                {
                    content = "#";
                }
            }
            else if (EGipsLaengsschnittColumns.DECKELHOEHE_MIN_TWW_VON == col)
            {
                double? sohlhoeheVonHaltung = null, sohlhoeheBisHaltung = null;
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.DeckelhoeheMinVon.ToString(), ref sohlhoeheVonHaltung);
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.DeckelhoeheMinBis.ToString(), ref sohlhoeheBisHaltung);
                if (sohlhoeheVonHaltung != null && sohlhoeheBisHaltung != null)
                {
                    content = string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheVonHaltung) + "#" +
                        string.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", (double)sohlhoeheBisHaltung);
                }
                else
                {
                    content = "#";
                }
            }
            else if (EGipsLaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK == col)
            {
                // The row's AQuerschnittgeschw value is read as seconds and shown as
                // minutes:seconds of a TimeSpan, so hours are dropped: 3725 seconds give "02:05".
                // An unreadable value stays 0 and gives "00:00".
                double dValue = 0;
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.AQuerschnittgeschw.ToString(), ref dValue);

                TimeSpan ts = TimeSpan.FromSeconds(dValue);
                return string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else if (EGipsLaengsschnittColumns.AQuerschnittgeschw == col)
            {
                // Adds up the AQuerschnittgeschw values of every span in the path so far, found by
                // SchachtID in rohrTable with single quotes doubled; First throws when a name has
                // no row. Example: spans of 30 and 95 seconds give 125, shown as "02:05".
                double dValue = 0;
                foreach (string id in rohrPath)
                {
                    string filter = EGipsLaengsschnittColumns.SchachtID.ToString() + " = '" + (id ?? string.Empty).Replace("'", "''") + "'";
                    double dVal = 0;
                    RowAccessor.ReadValue(rohrTable.Select(filter).First(), col.ToString(), ref dVal);
                    dValue = dValue + dVal;
                }


                TimeSpan ts = TimeSpan.FromSeconds(dValue);
                return string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else if (
               EGipsLaengsschnittColumns.RohrPlusMinusVmin == col || EGipsLaengsschnittColumns.RohrKritFuellungsgrad == col ||
               EGipsLaengsschnittColumns.RohrSpiegelOhneStrangRECHTS == col || EGipsLaengsschnittColumns.ROHR_DRP_ANZAHL == col ||
               EGipsLaengsschnittColumns.BerechnungsKonformitaet == col || EGipsLaengsschnittColumns.RohrSpiegelAktuRECHTS == col
               || EGipsLaengsschnittColumns.NormWertLaenge == col || EGipsLaengsschnittColumns.KritFuellungsgrad == col)
            {
                // These columns are read as text and shown as stored, without numeric formatting.
                RowAccessor.ReadValue(row, col.ToString(), ref content);
            }
            else
            {
                // All other columns are treated as numbers: they are formatted through
                // FormatDouble, or shown as "-" when absent.
                double? dValue = null;

                RowAccessor.ReadValue(row, col.ToString(), ref dValue);
                if (dValue != null)
                {
                    content = FormatDouble(col, (double)dValue);
                }
                else
                {
                    content = defaultResultNull;
                }
            }

            return content;
        }


        /// <summary>
        /// Erzeugt einen formatierten String für diesen Zeitwert
        /// in Minuten+":"+Sekunden
        /// </summary>
        /// <param name="value">Die Anzahl der Sekunden</param>
        /// <returns>ein String "minuten:sekunden", jeweils 2-stellig mit fuehrenden Nullen</returns>
        private string FormatTTrocken(double value)
        {
            // 125 seconds give "02:05". Only the minutes and seconds components are used, so 3725
            // seconds also give "02:05", and fractions of a second are cut off.
            TimeSpan ts = TimeSpan.FromSeconds(value);
            return string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
        }

        /// <summary>
        /// Format des Rohrattributes, d.h. die Auswahl der Datenbanktabelle
        /// </summary>
        /// <param name="tableRohrResults">Tabelle der Rechenläufe</param>
        /// <param name="id">Segment-Id in der Tabelle GIPS_RESULT_CANAL</param>
        /// <param name="name">Segmentname der Haltung, von der die Werte stammen</param>
        /// <param name="col">
        /// Abzufragendes Column-Attribut
        /// </param>
        /// <returns>Durch "/" getrennter String aller auszugebenden Werte bzw. "-" für fehlende Werte</returns>
        private string GetRohrResultText(DataTable tableRohrResults, int id, string name,
         EGipsLaengsschnittColumns col, List<string> rohrPath)
        {
            #region shortest
            // A null dictionary yields the empty text, leaving the cell blank.
            Dictionary<int, double> dictRechenlaufValues = this.GetRechenlaufValues(
                            tableRohrResults, id, name, col, rohrPath);
            if (dictRechenlaufValues == null)
            {
                return defaultNull;
            }
            #endregion

            //darzustellende Texte zusammenstellen und formatiert abspeichern
            if (this.useMaximum)
            {
                // An empty dictionary shows "-"; CalcRechenlaufMaximum must not get one.
                if (dictRechenlaufValues.Count == 0)
                {
                    return defaultResultNull;
                }
                // Maximum mode takes the value with the largest magnitude, keeping its sign.
                // TFliess and RohrSpiegelDrosselRECHTS are shown as minutes:seconds, and all other
                // columns through FormatDouble.
                double dMaximum = CalcRechenlaufMaximum(dictRechenlaufValues);
                if (col == EGipsLaengsschnittColumns.TFliess ||
                        col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS)
                {
                    return FormatTTrocken(dMaximum);
                }
                else
                {
                    return FormatDouble(col, dMaximum);
                }
            }

            // Without a run list the cell stays empty.
            Dictionary<short, GipsRechenlaufDO> rechenlaeufe = this.Laengsschnitt.Rechenlauefe;
            if (rechenlaeufe == null)
            {
                return defaultNull;
            }
            bool bFirstRLColumn = true;
            StringBuilder sb = new StringBuilder();
            // Builds one slot per run, adding the "/" separator before every slot except the
            // first; for example, runs 1, 2 and 3 with no value for run 2 give "value1/-/value3".
            foreach (KeyValuePair<short, GipsRechenlaufDO> pair in rechenlaeufe)
            {
                if (bFirstRLColumn)
                {
                    bFirstRLColumn = false;
                }
                else
                {
                    sb.Append("/");
                }
                if (dictRechenlaufValues.ContainsKey(pair.Key) && rechenlaeufe[pair.Key].Schriftband)
                {
                    double dValue = dictRechenlaufValues[pair.Key];

                    if (col == EGipsLaengsschnittColumns.TFliess ||
                        col == EGipsLaengsschnittColumns.RohrSpiegelDrosselRECHTS)
                    {
                        sb.Append(this.FormatTTrocken(dValue));
                    }
                    else
                    {
                        sb.Append(this.FormatDouble(col, dValue));
                    }
                }
                else
                {
                    sb.Append(this.defaultResultNull);
                }
            }

            return sb.ToString();
        }

        /// <summary>Extrahiert alle Werte eines LQWert-Feldes zu einer
        /// ID/Name-Haltung/-Spur aus der betreffenden DB-Tabelle in eine 
        /// RechenlaufID-Value-Dictionary.</summary>
        /// 
        /// <param name="tableRechenlauefe">
        /// In der Ergebnistabelle wird bestimmt, welcher Wert 
        /// in welchem Rechenlauf gebraucht wird.
        /// </param>
        /// <param name="id">SegmentId in der Tabelle GIPS_RESULT_CANAL</param>
        /// <param name="name">Segmentname der Haltung, von der die Werte stammen</param>
        /// <param name="column">Column-Attribut, d.h. die auszulesende Spalte</param>
        /// <param name="rohrPath"></param>
        /// <returns>
        /// eine Tupelmenge mit dem Rechenlaufindex und dem errechneten Wert.
        /// </returns>
        private Dictionary<int, double> GetRechenlaufValues(
                         DataTable tableRechenlauefe, int id, string name,
            EGipsLaengsschnittColumns column, List<string> rohrPath)
        {
            Dictionary<int, double> dictRechenlaeufValues = null;

            // Rows are selected where SchachtID equals name, with single quotes doubled for the
            // DataTable filter syntax; for example, A'1 becomes 'A''1'. A null name is matched as
            // the empty string.
            string filter = EGipsLaengsschnittColumns.SchachtID.ToString() + " = '" + (name ?? string.Empty).Replace("'", "''") + "'";
            DataRow[] RLRows = tableRechenlauefe.Select(filter);
            // A dictionary is always returned, possibly empty, keyed by the run number from
            // RechenlaufNr; rows whose run number cannot be read are skipped without a message.
            dictRechenlaeufValues = new Dictionary<int, double>();
            int rLRows_length = RLRows.Length;
            for (int i = 0; i < rLRows_length; i++)
            {
                int rechenlaufIndex = 0;
                if (RowAccessor.ReadId(RLRows[i], EGipsLaengsschnittColumns.RechenlaufNr.ToString(), ref rechenlaufIndex))
                {
                    double content = 0;
                    if (RowAccessor.ReadValue(RLRows[i], column.ToString(), ref content))
                    {
                        //die Haltungen sollten bereits eindeutig bereinigt
                        //worden sein - falls nicht, ist das ein schwerwiegender Fehler
                        if (!dictRechenlaeufValues.ContainsKey(rechenlaufIndex))
                        {
                            // The first value per run is kept. A repeated run number or an
                            // unreadable value column is only traced and does not stop the lookup.
                            dictRechenlaeufValues.Add(rechenlaufIndex, content);
                        }
                        else
                        {
                            OutputHelper.TraceError("GipsLaengsschnittTableDrawer.GetRechenlaufValues", "Rechenlauf " + rechenlaufIndex + " doppelt definiert");
                        }
                    }
                    else
                    {
                        OutputHelper.TraceError("GipsLaengsschnittTableDrawer.GetRechenlaufValues", "Fehler beim Lesen von Spalte " + column);
                    }
                }
            }

            return dictRechenlaeufValues;
        }


        /// <summary>
        /// Liefert das gewünschte Maximum der Werte der Rechenläufe ohne Vorzeichen-Berücksichtigung.
        /// </summary>
        /// <param name="dictRechenlaeufValues">Die Liste der Rechenläufe: enthält nicht aufzunehmende Rechenläufe nicht! 
        /// Die Liste darf nicht Count=0 sein, dies wäre ein Programmierfehler</param>
        /// <returns></returns>
        private static double CalcRechenlaufMaximum(Dictionary<int, double> dictRechenlaeufValues)
        {
            // Picks the entry with the largest absolute value and returns it with its sign; for
            // example, {-3.2, 2.1} gives -3.2. Since double.MinValue lies below any absolute
            // value, iMaximum stays -1 only for an empty dictionary or for values that never
            // compare larger, such as NaN; in that case 0 is returned after a log message.
            double[] rechenlaufValues = dictRechenlaeufValues.Values.ToArray();
            //Hoechsten Absolutwert bestimmen.
            double dMaximum = Double.MinValue;
            //anfangs nicht vorhandener Index
            int iMaximum = -1;
            for (int j = 0; j < rechenlaufValues.Count(); j++)
            {
                //den jeweils absolut groessten Wert auswählen
                if (dMaximum < Math.Abs(rechenlaufValues[j]))
                {
                    // The strict comparison keeps the first of equal magnitudes, so {2.0, -2.0} in
                    // that order gives 2.0.
                    dMaximum = Math.Abs(rechenlaufValues[j]);
                    iMaximum = j;
                }
            }

            if (iMaximum != -1)
            {
                //"Maximum": nun den Wert mit Vorzeichen verwenden.
                return rechenlaufValues[iMaximum];
            }
            else
            {
                //Nur falls der absolut groesste Wert nicht festgestellt werden kann.
                Logger.Log.Message("Fehler beim bestimmen der Rechenlauf-Maxima.");
                return 0;
            }
        }

        /// <summary>
        /// Liefert das höchste Maximum der Werte der Rechenläufe
        /// </summary>
        /// <param name="dictRechenlaeufValues">Die Liste der Rechenläufe: enthält nicht aufzunehmende Rechenläufe nicht! Die Liste darf nicht Count=0 sein</param>
        /// <param name="initMaxValue"> der vom aufrufenden Programm gewünschte initiale Unterschreitungswert </param>
        /// <returns></returns> 
        private static double CalcWasserstandMaximum(Dictionary<int, double> dictRechenlaeufValues, double initMaxValue)
        {
            // Empty input throws ArgumentException, which GetWasserstandsTexts turns into "-".
            if (!dictRechenlaeufValues.Any())
            {
                throw new ArgumentException();
            }
            // The result is never below initMaxValue: with a start of 0, {-1.2, -0.3} returns 0,
            // and with double.MinValue it returns -0.3.
            double dMaximum = initMaxValue;
            foreach (KeyValuePair<int, double> pair in dictRechenlaeufValues)
            {
                //"Maximum": den Wert mit Vorzeichen verwenden.
                if (dMaximum < pair.Value) { dMaximum = pair.Value; }
            }

            return dMaximum;
        }
        #endregion
    }
}
