/*
 * Draws the table band beneath a longitudinal section into a CAD block table record. It draws a
 * caption strip on the left, then the texts of every configured column for each shaft and each
 * pipe, and finally a grid of cell rectangles. Init with the configuration must run before Create,
 * because it fills lstColumns, and CalcTableAttributes then derives the strip heights, caption
 * widths, table height and show flags that Create reads. Create walks the identification rows as
 * shafts, pairs each shaft with the pipe row before it, and passes shared x positions to
 * AddSchacht, AddRohr, AddWasserstande and AddFliesszeiten. Each of those starts posY at 0 and
 * adds ColumnHeight for every column, so all of them place a given column in the same horizontal
 * strip. Result columns collect one value per calculation run through GetRechenlaufValues and
 * print either every run or, when useMaximum is set, one maximum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;
using Evdania.Acad.Std;
using Evdania.Gips;
using Gips.Interface;
using Evdania.HE_Editor.Core;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;

namespace Evdania.Gips
{
    /// <summary>
    /// Stellt Methoden zum Zeichnen einer Laengsschnitt-Tabelle bereit.
    ///
    /// @section GipsLaengsschnittTableDrawer_einleitung Einleitung
    /// @copydetails Evdania.Gips.GipsLaengsschnitt
    /// @copydetails Evdania.Gips.GipsLaengsschnittTableDrawer
    ///
    /// @val{chap:GipsLaengsschnittTableDrawer_allgemein, Allgemein}
    ///
    /// Der GipsLaengsschnittTableDrawer stellt die Methoden zum Zeichnen der Tabelle bereit.
    /// Das Schriftband und die Koordinaten sowie die verschiedenen
    /// m&ouml;glichen Spalten werden hierbei in die Tabelle gezeichnet.
    /// Spalten welche nicht gezeichnet werden k&ouml;nnen enthalten einen Platzhalter.
    /// Anhand der konfigurierten Spalten wird die Gesamth&ouml;he der Tabelle sowie die H&ouml;he
    /// aller Spalten berechnet. Sind keine g&uuml;ltigen Werte in der XML-Konfigurationsdatei
    /// (Eigenschaft Columns) hinterlegt, so werden Standardwerte gesetzt (/ref GipsLaengsschnittColumns).
    ///
    ///
    /// @val{chap:GipsLaengsschnittTableDrawer_mehrereRechenlaeufeUndMaximum, Mehrere Rechenl&auml;ufe und Maximum}
    ///
    /// Der GipsLaengsschnitt unterstuetzt mehrere Rechenl&auml;ufe. Der Laengsschnitt zeichnet die Ergebnisse der
    /// einzelnen Rechenl&auml;ufe nacheinander, durch &quot;/&quot; getrennt. Alternativ kann nur das Maximum
    /// gezeichnet werden.
    /// Wird nur einen Rechenlauf angegeben, so wird der Maximumsort automatisch eingestellt und sonst die
    /// in der Konfigurationsoberfl&auml;che (HEEditor) angegebene.
    /// Beim einstellen des Maximums wird &uuml;ber alle Rechenl&auml;ufe der Maximale Wert gesucht.
    /// Ist ein Wert negativ, so wird der Betrag genommen, z.B. zwischen den Werten 2 und -3 ist 3 das Maximum.
    /// In der Tabelle wird der selektierte Ort des Maximums gezeichnet, in diesem Fall -3 (also
    /// der Absolutbetrag wird gezeichnet)
    /// </summary>
    public class GipsLaengsschnittTableDrawer : GipsLaengsschnittDrawer
    {
        #region Auspraegung von Defines

        #region Wasserstaende, Durchflussmengen, Fließzeiten

        /// <summary>
        /// Returned by GetSchachtText when the shaft value is null, and by GetRohrResultText when
        /// no runs are configured.
        /// </summary>
        private readonly string defaultNull = "";
        /// <summary>
        /// Dash drawn for a missing result, for a run that is not shown in the band, and for a
        /// whole result column when its results table is null.
        /// </summary>
        private readonly string defaultResultNull = "-";

        #endregion
        #endregion
        #region Attribute

        /// <summary>
        /// Height of the Schachtname strip. InitSettings sets 15, and CalcTableAttributes replaces
        /// it with 15 times TextHeightInRows.
        /// </summary>
        private double schachtStationColumnHeight = 0d;
        /// <summary>
        /// Nine text heights. Used for shaft value strips and for the four paired columns
        /// Sohlhoehe, ZuSohlHinten, ZuSohlVorne and ZuWsOberVorne.
        /// </summary>
        private double schachtColumnHeight = 0d;
        /// <summary>
        /// Three text heights. CreateRohrText also uses half of this value to centre every pipe
        /// text vertically, whichever strip the text belongs to.
        /// </summary>
        private double rohrColumnHeight = 0d;
        /// <summary>
        /// Shared by water level and flow time columns. It is nine text heights, which leaves room
        /// for several rotated run values side by side.
        /// </summary>
        private double wasserstandColumnHeight = 0d;
        private double descriptionColumnWidth = 0d;
        private double unitColumnWidth = 0d;
        /// <summary>
        /// Passed to AddPolyline for every caption and cell border.
        /// </summary>
        private Color tableColor = Color.Empty;
        /// <summary>
        /// The four show flags are set only by CalcTableAttributes, and Create uses them to decide
        /// which Add methods to call for each shaft or pipe.
        /// </summary>
        private bool showSchacht = false;
        private bool showRohr = false;
        private bool showWasserstandCols = false;
        private bool showFliesszeitCols = false;
        /// <summary>
        /// Sum of ColumnHeight over lstColumns, built in CalcTableAttributes.
        /// </summary>
        private double tableHeight = 0d;
        /// <summary>
        /// Column order from the bottom up: index 0 is drawn at posY 0. After Init with a
        /// configuration it holds the configured order reversed.
        /// </summary>
        private List<EGipsLaengsschnittColumns> lstColumns = null;
        /// <summary>
        /// When true, result texts show one maximum per cell instead of one value per run.
        /// </summary>
        private bool useMaximum = false;
        /// <summary>
        /// Added to the station and X coordinate texts in GetSchachtText. The drawn geometry does
        /// not use it.
        /// </summary>
        private double startOfPositioning = 0d;

        #endregion

        /// <summary>
        /// InitSettings provides fallback sizes and the default column list, and SetIndent passes
        /// the base indents on. Create still needs Init(configuration) first, because most drawing
        /// steps read _configuration.
        /// </summary>
        public GipsLaengsschnittTableDrawer(GipsLaengsschnitt laengsschnitt)
            : base(laengsschnitt)
        {
            InitSettings();
            SetIndent(indentX, indentY);
        }

        #region Init

        /// <see cref="GipsLaengsschnittDrawer.Init"/>
        public override void Init(GipsLaengsschnittConfigurationDO configuration)
        {
            base.Init(configuration);
            // Kept for later readers: CalcTableAttributes, the caption strip and cell shading, and
            // IsShorterThanTextSkipLength all read this field.
            _configuration = configuration;
            List<EGipsLaengsschnittColumns> columns = new List<EGipsLaengsschnittColumns>();
            // An empty Columns string selects the default list. If Columns is not empty but
            // GetColumnList returns false, lstColumns keeps its previous value, which after
            // construction is the unreversed default list from InitSettings.
            if (!String.IsNullOrEmpty(configuration.Columns))
            {
                if (LaengsschnittColumnHelper.GetColumnList(configuration.Columns, columns))
                {
                    lstColumns = columns;
                    // Every drawing loop starts at posY 0 with index 0, so reversing puts the
                    // first configured column highest. For example, configured A, B, C becomes C,
                    // B, A, so C takes the strip from 0 to its height and A is on top.
                    lstColumns.Reverse();
                }
            }
            else
            {
                lstColumns = LaengsschnittColumnHelper.GetDefaultEntries();
                lstColumns.Reverse();
            }
            // Must run after lstColumns is final, because the heights, tableHeight and show flags
            // all derive from it.
            CalcTableAttributes();
        }

        /// <summary>
        /// Setzt die Laengsschnitt-Eigenschaften aus den Werten, welche in der Datenbank gelagert sind.
        /// </summary>
        public override void Init(GipsLaengsschnittDO laengsschnitt)
        {
            // Only the run selection and the station offset come from this object. Column layout
            // and sizes come from the configuration overload.
            useMaximum = laengsschnitt.UseMaximum;
            startOfPositioning = laengsschnitt.StartOfPositioning;
        }

        #endregion
        #region Gips

        /// <see cref="GipsLaengsschnittDrawer.Create"/> 
        public override bool Create(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt, ref double pathExtentsX)
        {
            // The first false result ends the shaft loop and suppresses the cell grid, but texts
            // already drawn stay in the record.
            bool success = true;

            // The caption strip depends only on lstColumns and _configuration, so it is drawn
            // before any data is read.
            AddSchriftbandVorne(trans, btr);

            // Hole Tabellen
            DataTable tableIdentification = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Identification.ToString()];
            // Identification and Rohre rows are indexed directly below, so both tables must exist.
            // RohrResults and Wasserstaende may be null; AddRohr, AddWasserstande and
            // AddFliesszeiten then skip or draw dashes.
            DataTable tableRohre = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Rohre.ToString()];
            DataTable tableRohrResults = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.RohrResults.ToString()];
            DataTable tableWasserstaende = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Wasserstaende.ToString()];

            // Lese Id´s, Kordinaten und Nachbarelement
            double currentX = 0d; // = y
            // Holds the indented x of the previous shaft, which is the start of the current pipe.
            // For the first shaft it is 0, but no pipe is drawn there.
            double lastX = 0d;
            DataRow prevRow = null;
            // Pipe names in drawing order. The current pipe is added before AddRohr runs, so
            // AdditiveFliesszeit sums the pipes up to and including the current one.
            List<string> nextCompleteRohrName = new List<string>();
            // Holds anonymous objects with OriginX and Width, one per shaft; AddCells reads them
            // back dynamically.
            List<object> dimensions = new List<object>(); // XPos Start, Länge X
            for (int i = 0; i < tableIdentification.Rows.Count && success; ++i)
            {
                // Koordinaten
                lastX = currentX;
                // A shaft whose Schachtabstand cannot be read sets success to false, which ends
                // the loop.
                if (RowAccessor.ReadValue(tableIdentification.Rows[i], EGipsLaengsschnittColumns.Schachtabstand.ToString(), ref currentX))
                {
                    double distanceToNext = 0;
                    // The cell width is the distance to the next shaft, and the last shaft keeps
                    // 0. Stations 0, 50 and 120 give widths 50, 70 and 0. If the next station is
                    // unreadable, xOfNext stays -1, so a current station of 50 gives a width of
                    // 51.
                    if (i != (tableIdentification.Rows.Count - 1))
                    {
                        double xOfNext = -1;
                        RowAccessor.ReadValue(tableIdentification.Rows[i + 1],
                                              EGipsLaengsschnittColumns.Schachtabstand.ToString(), ref xOfNext);
                        distanceToNext = Math.Abs(currentX - xOfNext);
                    }
                    // TableIndent is added after the width is taken, so widths are unchanged.
                    // Every x position is shifted, including lastX in the next pass.
                    currentX = currentX + TableIndent;
                    if (i != tableIdentification.Rows.Count)
                    {
                        dimensions.Add(new { OriginX = currentX, Width = distanceToNext });
                    }

                    if (showSchacht)
                    {
                        // AddSchacht returns false only when the row's XData cannot be read.
                        success = AddSchacht(trans, btr, tableIdentification.Rows[i], currentX);
                    }

                    if (success && i > 0)
                    {
                        // Pipe i-1 lies between shaft i-1 and shaft i. Rohre rows must therefore
                        // follow the Identification order with one row fewer, and this index
                        // throws if Rohre is shorter.
                        DataRow temp = tableRohre.Rows[i - 1];
                        string rohrName = null;
                        RowAccessor.ReadName(temp, EGipsLaengsschnittColumns.Name.ToString(), ref rohrName);
                        // The name is recorded even when showRohr is false, so the path used for
                        // additive flow times never has gaps.
                        nextCompleteRohrName.Add(rohrName);

                        if (showRohr)
                        {
                            success = AddRohr(trans, btr, temp, prevRow, tableRohre, tableRohrResults, lastX, currentX, nextCompleteRohrName);
                        }

                        DataRow nextRow = null;
                        // The pipe after the current one, or null for the last pipe. The water
                        // level and flow time methods use it to avoid drawing a value twice at the
                        // shaft the two pipes share.
                        if (i < tableRohre.Rows.Count)
                            nextRow = tableRohre.Rows[i];
                        if (showWasserstandCols)
                        {
                            success = AddWasserstande(trans, btr, temp, nextRow, tableWasserstaende, lastX, currentX);
                        }
                        if (showFliesszeitCols)
                        {
                            success = AddFliesszeiten(trans, btr, temp, nextRow, tableRohrResults, lastX, currentX, i);
                        }

                        // Aktualisiere RohrPath
                        prevRow = temp;
                    }
                }
                else success = false;
            }

            if (success)
            {
                // The grid is drawn last, only when every shaft and pipe succeeded, and uses the x
                // ranges collected above.
                AddCells(trans, btr, dimensions);
            }

            return success;
        }

        #endregion
        #region Property´s

        /// <summary>
        /// Gibt die H&ouml;he der Tabelle im Laengsschnitt in m zurueck
        /// </summary>
        public double TableHeight
        {
            get
            {
                // Zero until Init(configuration) has run CalcTableAttributes.
                return tableHeight;
            }
        }

        #endregion
        #region Methoden

        /// <summary>
        /// Methode zur Erstellung des Schriftbands inklusive aller sichtbaren Spalten.
        /// </summary>
        private void AddSchriftbandVorne(Transaction trans, BlockTableRecord btr)
        {
            // Lower edge of the current caption strip. It rises by each column's height in the
            // same order the data methods use.
            double posY = 0d; // Wird die Spaltenhoeher aufaddiert
            // Strip counter. Even strips are shaded when SchraffBand is set, and AddCells uses the
            // same parity, so a caption and its cells shade alike.
            int a = 0;
            foreach (var element in lstColumns)
            {
                // Breite der Hoehe entspricht hier Y
                double absolute = ColumnHeight(element);
                // The description cell spans x 0 to descriptionColumnWidth and the unit cell
                // continues to descriptionColumnWidth plus unitColumnWidth. With TextHeightInRows
                // 1 that is 0 to 25 and 25 to 37.
                Polyline descPoly = AddPolyline(trans, btr, new List<Point2d>() { new Point2d(0d, posY), new Point2d(descriptionColumnWidth, posY), new Point2d(descriptionColumnWidth, posY + absolute), new Point2d(0d, posY + absolute) }, tableColor, GipsLaengsschnittLayer.SchriftbandStruktur, true);
                Polyline unitPoly = AddPolyline(trans, btr, new List<Point2d>() { new Point2d(descriptionColumnWidth, posY), new Point2d(descriptionColumnWidth + unitColumnWidth, posY), new Point2d(descriptionColumnWidth + unitColumnWidth, posY +absolute), new Point2d(descriptionColumnWidth, posY + absolute) }, tableColor, GipsLaengsschnittLayer.SchriftbandStruktur, true);
                if ((a % 2) == 0 && _configuration.SchraffBand)
                {
                    // Each hatch is disposed right away. The polylines are disposed only after
                    // both hatches, because the hatches are built from them.
                    SchraffierePolylinie(trans, btr, unitPoly, "SOLID", _configuration.ColorIdxBandSchraffur, GipsLaengsschnittLayer.SchriftbandSchraffur, _configuration.SchraffBandTransparenzPcnt)?.Dispose();
                    SchraffierePolylinie(trans, btr, descPoly, "SOLID", _configuration.ColorIdxBandSchraffur, GipsLaengsschnittLayer.SchriftbandSchraffur, _configuration.SchraffBandTransparenzPcnt)?.Dispose();
                }

                descPoly.Dispose();
                unitPoly?.Dispose();
                string title = Laengsschnitt.ColumnAttributes.GetTitleText(element, false, _configuration.UseLongDescriptors);
                // The four flow time columns ask GetTitleText for the variant chosen by the second
                // argument set to true.
                if (element == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg ||
                    element == EGipsLaengsschnittColumns.FliesszeitSeg ||
                    element == EGipsLaengsschnittColumns.AdditiveFliesszeit ||
                    element == EGipsLaengsschnittColumns.Fliesszeit)
                {
                    title = Laengsschnitt.ColumnAttributes.GetTitleText(element, true, _configuration.UseLongDescriptors);
                                                                        
                }
                string unit = null;
                if (Laengsschnitt.ColumnAttributes.IsHeightColumn(element))
                {
                    // Height columns show the project's height reference system as their unit, or
                    // "m" when that is empty.
                    unit = (string.IsNullOrEmpty(Laengsschnitt.Projekt.Daten.Hoehenbezugssystem) ? 
                        "m":Laengsschnitt.Projekt.Daten.Hoehenbezugssystem);
                }
                else
                { unit = Laengsschnitt.ColumnAttributes.GetUnitText(element); }                

                // Sonderfall für Schacht, der in 2 Zeilen dargestellt wird
                if (element == EGipsLaengsschnittColumns.Schachtname)
                {
                    // Inhalt
                    DBText tSchacht = CreateSchachtText(title, descriptionColumnWidth, posY, true);
                    // The Schachtname caption is drawn like the shaft texts, rotated on both sides
                    // of the line at descriptionColumnWidth. The title sits left of that line and
                    // the unit right of it, not in separate cells.
                    btr.AppendEntity(tSchacht);
                    trans.AddNewlyCreatedDBObject(tSchacht, true);
                    tSchacht.Dispose();

                    // Einheit
                    if (unit != null)
                    {
                        AddSchachtText(trans, btr, unit, descriptionColumnWidth, posY);
                    }

                    // Equals absolute, because ColumnHeight returns schachtStationColumnHeight for
                    // Schachtname.
                    posY += schachtStationColumnHeight;
                }
                else
                {
                    // Other columns place the title in the description cell at x 0 and the unit in
                    // the unit cell, both sized to the strip height.
                    AddCaptionText(trans, btr, title, 0, posY, absolute);
                    if (unit != null)
                    {
                        AddCaptionText(trans, btr, unit, descriptionColumnWidth, posY, absolute);
                    }
                    posY += absolute;
                }
                ++a;
            }
        }

        /// <summary>
        /// Zeichnet die Texte zum Schachtbereich.
        /// </summary>
        private bool AddSchacht(Transaction trans, BlockTableRecord btr, DataRow row, double xPos)
        {
            // Returns false, and draws nothing, only when ReadXData fails. After that every shaft
            // column is handled.
            bool returnValue = false;
            int objID = 0;
            string objName = null;
            short objClass = 0;
            if (ReadXData(row, ref objID, ref objName, ref objClass))
            {
                // Y-Werte
                double posY = 0d;
                returnValue = true;
                foreach (EGipsLaengsschnittColumns el in lstColumns)
                {
                    // Non-shaft columns are left to the other methods, but posY still advances
                    // below so every strip stays aligned with the caption.
                    if (LaengsschnittColumnHelper.IsSchachtColumn(el))
                    {
                        // Stationsangabe in XData hinterlegen
                        if (el == EGipsLaengsschnittColumns.Schachtname)
                        {

                            // Element erstellen:
                            DBText tSchacht = CreateSchachtText(objName, xPos, posY, true);
                            btr.AppendEntity(tSchacht);
                            trans.AddNewlyCreatedDBObject(tSchacht, true);

                            // Set XData
                            GipsXData.SetEntityXD(tSchacht, objID, objName, objClass);
                            tSchacht.Dispose();

                            // The station text uses Schachtabstand plus startOfPositioning, while
                            // Create positions the shaft by the raw Schachtabstand.
                            AddSchachtText(trans, btr, GetSchachtText(row, EGipsLaengsschnittColumns.Schachtabstand), xPos, posY);
                        }
                        else             
                        {
                            AddSchachtText(trans, btr, GetSchachtText(row, el), xPos, posY);
                        }
                    }
                    posY += ColumnHeight(el);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Zeichnet einen Schachteintrag vom Typ DBText.
        /// </summary>
        private void AddSchachtText(Transaction trans, BlockTableRecord btr, string content, double x, double y)
        {
            // Uses left false, so the text starts DistanceTextVerticalLine to the right of x.
            DBText tSchacht = CreateSchachtText(content, x, y, false);
            btr.AppendEntity(tSchacht);
            trans.AddNewlyCreatedDBObject(tSchacht, true);
            tSchacht.Dispose();
        }
        /// <summary>
        /// Gedacht für Wasserstände, beginnt rechts, deswegen x+Width.
        /// </summary>
        private void AddSchachtTextLeft(Transaction trans, BlockTableRecord btr, string content, double x, double y)
        {
            // Uses left true, so the text ends to the left of x. Values at a pipe's end therefore
            // stay inside that pipe's span, before the end shaft's line.
            DBText tSchacht = CreateSchachtText(content, x, y, true);
            btr.AppendEntity(tSchacht);
            trans.AddNewlyCreatedDBObject(tSchacht, true);
            tSchacht.Dispose();
        }

        /// <summary>
        /// Zeichnet ein Rohr zwischen mittels DBText. Da hier einfach nur der Text mittig zwischen den 2 Schaechten
        /// gezeichnet wird, so geht bei einem mehrfach geknickten Rohr die Spaltenanordnung evtl. verloren. Ggf.
        /// kann eine Polyline gezeichnet werden bzw. der DBText gesplittet werden.
        /// </summary>
        private DBText AddRohrText(Transaction trans, BlockTableRecord btr, string content,
                                   double x1, double x2, double y)
        {
            // Returns null instead of drawing when the pipe is too short, so callers dispose with
            // ?. and check for null before setting XData.
            if (IsShorterThanTextSkipLength(x1, x2))
            {
                return null;
            }
            DBText tRohr = CreateRohrText(content, x1, x2, y);
            btr.AppendEntity(tRohr);
            trans.AddNewlyCreatedDBObject(tRohr, true);

            // Returned without disposing so the caller can attach XData first. The caller owns the
            // disposal.
            return tRohr;
        }

        /// <summary>
        /// Unterschreitet die Abstand der beiden Punkte die Konfigurationsangabe MinLenEnableText?
        /// </summary>
        private bool IsShorterThanTextSkipLength(double x1, double x2)
        {
            // With MinLengthDisableText 5, shafts 3 apart are skipped and shafts 8 apart are not.
            // When MinLengthDisableText is null the lifted comparison is false, so no pipe is
            // skipped.
            double dif = Math.Abs(x1 - x2);
            if (dif < _configuration.MinLengthDisableText &&
                _configuration.MinLengthDisableText != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Liefert ob die angegebenen Spalten im Rohrbereich übersprungen werden muessen.
        /// Die Ausblendung ist abhängig vom ObjectType des zu bearbeitenden Objektes.
        /// </summary>
        /// <remarks>Überflüssigen Spalten verringern die Bildgeschwindigkeit. Deswegen werden diese nicht
        /// gezeichnet. Die Methode hier muss im Quellcode selbst angepasst (erweitert) werden,
        /// falls sich die Spalten im GipsLaengsschnittColumns ändern. Die Nummerierung der 
        /// ObjectClass (zweiter Paramter) muss ebenfalls im Quellcode angepasst werden, falls es an der
        /// Stelle Änderungen gibt.</remarks>
        private bool IsSkipColumn(EGipsLaengsschnittColumns col, short objectClass)
        {
            // objectClass comes from the pipe row's XData. Each block below lists the columns that
            // get a dash for one class value. Every listed class skips the four flow time columns,
            // Oberflaechenabfluss and Evaporation.
            if (objectClass == 7)
            {
                if (col == EGipsLaengsschnittColumns.Druckhoehe
                    || col == EGipsLaengsschnittColumns.Fliesstiefe
                    || col == EGipsLaengsschnittColumns.ObWDIFF
                    || col == EGipsLaengsschnittColumns.ObWDIFFSegGips
                    || col == EGipsLaengsschnittColumns.ObWDIFFSegSim
                    || col == EGipsLaengsschnittColumns.TWAhoehe
                    || col == EGipsLaengsschnittColumns.TWAflaeche
                    || col == EGipsLaengsschnittColumns.Oberflaechenabfluss
                    || col == EGipsLaengsschnittColumns.Evaporation
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeit
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg
                    || col == EGipsLaengsschnittColumns.FliesszeitSeg
                    || col == EGipsLaengsschnittColumns.Fliesszeit
                    || col == EGipsLaengsschnittColumns.TWMaxObWHintergrund
                    || col == EGipsLaengsschnittColumns.ObWOmax
                    || col == EGipsLaengsschnittColumns.Material)
                {
                    return true;
                }
            }
            // Classes 8 and 11 skip the same fifteen columns. Class 7 skips sixteen, adding
            // Druckhoehe and Fliesstiefe but not Gefaelle.
            if (objectClass == 8)
            {
                if (col == EGipsLaengsschnittColumns.ObWDIFF
                    || col == EGipsLaengsschnittColumns.ObWDIFFSegGips
                    || col == EGipsLaengsschnittColumns.ObWDIFFSegSim
                    || col == EGipsLaengsschnittColumns.TWAhoehe
                    || col == EGipsLaengsschnittColumns.TWAflaeche
                    || col == EGipsLaengsschnittColumns.Oberflaechenabfluss
                    || col == EGipsLaengsschnittColumns.Evaporation
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeit
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg
                    || col == EGipsLaengsschnittColumns.FliesszeitSeg
                    || col == EGipsLaengsschnittColumns.Fliesszeit
                    || col == EGipsLaengsschnittColumns.Gefaelle
                    || col == EGipsLaengsschnittColumns.TWMaxObWHintergrund
                    || col == EGipsLaengsschnittColumns.ObWOmax
                    || col == EGipsLaengsschnittColumns.Material)
                {
                    return true;
                }
            }
            if (objectClass == 11)
            {
                if (col == EGipsLaengsschnittColumns.ObWDIFF
                    || col == EGipsLaengsschnittColumns.ObWDIFFSegGips
                    || col == EGipsLaengsschnittColumns.ObWDIFFSegSim
                    || col == EGipsLaengsschnittColumns.TWAhoehe
                    || col == EGipsLaengsschnittColumns.TWAflaeche
                    || col == EGipsLaengsschnittColumns.Oberflaechenabfluss
                    || col == EGipsLaengsschnittColumns.Evaporation
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeit
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg
                    || col == EGipsLaengsschnittColumns.FliesszeitSeg
                    || col == EGipsLaengsschnittColumns.Fliesszeit
                    || col == EGipsLaengsschnittColumns.Gefaelle
                    || col == EGipsLaengsschnittColumns.TWMaxObWHintergrund
                    || col == EGipsLaengsschnittColumns.ObWOmax
                    || col == EGipsLaengsschnittColumns.Material)
                {
                    return true;
                }
            }
            // Classes 12 and 6 skip the same twelve columns in a different order. Class 10 keeps
            // Gefaelle, TWMaxObWHintergrund, ObWOmax and Material, and class 9 also keeps the TWA
            // columns.
            if (objectClass == 12)
            {
                if (col == EGipsLaengsschnittColumns.TWAhoehe
                    || col == EGipsLaengsschnittColumns.TWAflaeche
                    || col == EGipsLaengsschnittColumns.Oberflaechenabfluss
                    || col == EGipsLaengsschnittColumns.Evaporation
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeit
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg
                    || col == EGipsLaengsschnittColumns.FliesszeitSeg
                    || col == EGipsLaengsschnittColumns.Fliesszeit
                    || col == EGipsLaengsschnittColumns.Gefaelle
                    || col == EGipsLaengsschnittColumns.TWMaxObWHintergrund
                    || col == EGipsLaengsschnittColumns.ObWOmax
                    || col == EGipsLaengsschnittColumns.Material)
                {
                    return true;
                }
            }
            if (objectClass == 10)
            {
                if (col == EGipsLaengsschnittColumns.TWAhoehe
                    || col == EGipsLaengsschnittColumns.TWAflaeche
                    || col == EGipsLaengsschnittColumns.Oberflaechenabfluss
                    || col == EGipsLaengsschnittColumns.Evaporation
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeit
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg
                    || col == EGipsLaengsschnittColumns.FliesszeitSeg
                    || col == EGipsLaengsschnittColumns.Fliesszeit)
                {
                    return true;
                }
            }

            if (objectClass == 9)
            {
                if (col == EGipsLaengsschnittColumns.Oberflaechenabfluss
                    || col == EGipsLaengsschnittColumns.Evaporation
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeit
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg
                    || col == EGipsLaengsschnittColumns.FliesszeitSeg
                    || col == EGipsLaengsschnittColumns.Fliesszeit)
                {
                    return true;
                }
            }

            if (objectClass == 6)
            {
                if (col == EGipsLaengsschnittColumns.TWAhoehe
                    || col == EGipsLaengsschnittColumns.TWAflaeche
                    || col == EGipsLaengsschnittColumns.Oberflaechenabfluss
                    || col == EGipsLaengsschnittColumns.Evaporation
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeit
                    || col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg
                    || col == EGipsLaengsschnittColumns.FliesszeitSeg
                    || col == EGipsLaengsschnittColumns.Fliesszeit
                    || col == EGipsLaengsschnittColumns.TWMaxObWHintergrund
                    || col == EGipsLaengsschnittColumns.ObWOmax
                    || col == EGipsLaengsschnittColumns.Gefaelle
                    || col == EGipsLaengsschnittColumns.Material)
                {
                    return true;
                }
            }


            // Any class value not listed above skips nothing.
            return false;
        }

        /// <summary>
        /// Zeichnet die Daten zum Rohr, also Name, Laenge, Länge Seg., ...
        /// </summary>
        private bool AddRohr(Transaction trans, BlockTableRecord btr, DataRow row, DataRow lastRow, 
            DataTable tableRohre, DataTable tableRohrResults, double xStartPos, double xEndPos, 
            List<string> rohrPath)
        {
            // False only when the pipe row's XData cannot be read; Create then stops.
            bool returnValue = false;

            int objID = 0;
            string objName = null;
            short objClass = 0;
            if (ReadXData(row, ref objID, ref objName, ref objClass))
            {
                // Y-Werte
                double posY = 0d;
                returnValue = true;

                foreach (EGipsLaengsschnittColumns el in lstColumns)
                {                    
                    // ggf. boolsche Methode in GipsLaengsschnittColumns überprüfen (Doku beachten!)
                    if (IsSkipColumn(el, objClass))
                    {
                        // Checked before IsRohrColumn, so a skipped column gets the centred dash
                        // in this pipe's span whichever method normally fills it. Short pipes get
                        // no dash, like any other pipe text.
                        AddRohrText(trans, btr, 
                            "-",
                            xStartPos, xEndPos, posY)?.Dispose();
                        posY += ColumnHeight(el);
                        continue;
                    }

                    if (LaengsschnittColumnHelper.IsRohrColumn(el))
                    {
                        if (el == EGipsLaengsschnittColumns.Haltungsname)
                        {
                            // The pipe name carries the same XData as the shaft names, which links
                            // the text to the pipe object. It may be null for a short pipe.
                            DBText t = AddRohrText(trans, btr,
                                objName,
                                xStartPos, xEndPos, posY);
 
                            if (t != null)
                                GipsXData.SetEntityXD(t, objID, objName, objClass);
                            t?.Dispose();
                        }                        
                        else if (el == EGipsLaengsschnittColumns.TWAhoehe ||
                                 el == EGipsLaengsschnittColumns.TWAflaeche ||
                                 el == EGipsLaengsschnittColumns.MaxFuellgrad ||
                                 el == EGipsLaengsschnittColumns.MaxDurchfluss ||
                                 el == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg ||
                                 el == EGipsLaengsschnittColumns.FliesszeitSeg)
                        {
                            // When RohrResults is missing these result columns are left blank,
                            // unlike the water level and flow time columns, which draw a dash.
                            if (tableRohrResults != null)
                            {
                                AddRohrText(trans, btr,
                                    GetRohrResultText(tableRohrResults, objID, objName, el, rohrPath),
                                    xStartPos, xEndPos, posY)?.Dispose();
                            }
                        }
                        else if (el == EGipsLaengsschnittColumns.Sohlhoehe ||
                                 el == EGipsLaengsschnittColumns.ZuSohlHinten ||
                                 el == EGipsLaengsschnittColumns.ZuSohlVorne ||
                                 el == EGipsLaengsschnittColumns.ZuWsOberVorne
                            )
                        {
                            // GetRohrText returns "start#end" for these four columns, and each of
                            // its fallbacks keeps a '#', so tex always has two entries.
                            string[] tex = GetRohrText(row, el, null, null).Split('#');

                            // Zeichne Schacht auch auf dem Rohr
                            if (lastRow == null)
                            {
                                // The first pipe has no predecessor, so both the start value at
                                // its first shaft and the end value are drawn.
                                AddSchachtText(trans, btr, tex[0], xStartPos, posY);
                                // Ausgang
                                AddSchachtTextLeft(trans, btr, tex[1], xEndPos, posY);
                            }
                            else
                            {
                                string[] texPrev = GetRohrText(lastRow, el, null, null).Split('#');
                                // Falls euqals ist bereits auf rechter Seite in letzter Zeile geschrieben.
                                if (tex[0] != texPrev[1])
                                {
                                    AddSchachtText(trans, btr, tex[0], xStartPos, posY);
                                }

                                // Ausgang
                                AddSchachtTextLeft(trans, btr, tex[1], xEndPos, posY);
                            }

                        }
                        else  {
                            // All other pipe columns are one centred text. tableRohre and rohrPath
                            // are passed so that AdditiveFliesszeit can sum along the path.
                            AddRohrText(trans, btr,
                                GetRohrText(row, el, tableRohre, rohrPath),
                                xStartPos, xEndPos, posY)?.Dispose();
                        }

                    }
                    // Advances for every column, drawn or not, so the next column lands in its own
                    // strip.
                    posY += ColumnHeight(el);
                }
            }
            return returnValue;
        }

        #region Wasserstaende

        /// <summary>
        /// Zeichenet alle gueltigen Wasserstaende des aktuellen Objektes.
        /// Die Texte werden entsprechend ueber- bzw. unter-einander nach rechts geschrieben.
        /// </summary>
        private bool AddWasserstande(Transaction trans, BlockTableRecord btr, DataRow thisrow, DataRow nextrow,
            DataTable tableWasserstaende, double xStartPos, double xEndPos)
        {

            // OberflächenabflussID ermitteln
            int thisid = 0;
            // False when PropID cannot be read. Create then stops, so every pipe row needs a
            // readable PropID whenever water level columns are configured.
            if (RowAccessor.ReadId(thisrow, EGipsLaengsschnittColumns.PropID.ToString(), ref thisid) == false)
            {
                return false;
            }

            int nextid = 0;
            if (nextrow != null)
            {
                // The next pipe must have a readable PropID too. A missing next row (the last
                // pipe) is allowed.
                if (RowAccessor.ReadId(nextrow, EGipsLaengsschnittColumns.PropID.ToString(), ref nextid) == false)
                {
                    return false;
                }
            }

            // Richtung lesen
            bool reverse = false;
            // reverse stays false when iB cannot be read.
            RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.iB.ToString(), ref reverse);

            // Y-Werte
            double posY = 0d;
            foreach (EGipsLaengsschnittColumns el in lstColumns)
            {
                // Nicht zeichnen -> posY auf nächste Spalte setzen
                if (!LaengsschnittColumnHelper.IsWasserstandsColumn(el))
                {
                    posY += ColumnHeight(el);
                    continue;
                }

                // Wasserstandsergebnis leer schreiben falls es gar keine Tabelle gibt
                if (tableWasserstaende is null)
                {
                    AddSchachtText(trans, btr, defaultResultNull, xStartPos, posY);
                    posY += ColumnHeight(el);
                    continue;
                }

                // Links oder rechts schreiben?

                EGipsLaengsschnittColumns nameColumn;
                EGipsLaengsschnittColumns vordergrundColumn;

                // Each water level column maps to a pair of left and right columns. Any other
                // water level column falls back to the ObWOHintergrund pair.
                switch (el)
                {
                    // Oberflächenabfluss
                    case EGipsLaengsschnittColumns.ObWOHintergrund:
                        nameColumn = EGipsLaengsschnittColumns.ObWOHintergrundLinkerBerg;
                        vordergrundColumn = EGipsLaengsschnittColumns.ObWOHintergrundRechterBerg;
                        break;
                    case EGipsLaengsschnittColumns.ObWO:
                        nameColumn = EGipsLaengsschnittColumns.ObWOLinkerBerg;
                        vordergrundColumn = EGipsLaengsschnittColumns.ObWORechterBerg;
                        break;

                    // MaxObW
                    case EGipsLaengsschnittColumns.MaxObW:
                        nameColumn = EGipsLaengsschnittColumns.MaxObWLinkerBerg;
                        vordergrundColumn = EGipsLaengsschnittColumns.MaxObWRechterBerg;
                        break;
                    case EGipsLaengsschnittColumns.MaxObWHintergrund:
                        nameColumn = EGipsLaengsschnittColumns.MaxObWHintergrundLinkerBerg;
                        vordergrundColumn = EGipsLaengsschnittColumns.MaxObWHintergrundRechterBerg;
                        break;
                    default:
                        nameColumn = EGipsLaengsschnittColumns.ObWOHintergrundLinkerBerg;
                        vordergrundColumn = EGipsLaengsschnittColumns.ObWOHintergrundRechterBerg;
                        break;
                }

                // Without reverse the pair is swapped: the RechterBerg values are written at the
                // pipe start and the LinkerBerg values at the pipe end. With reverse the sides are
                // exchanged.
                if (!reverse)
                {
                    EGipsLaengsschnittColumns tmp = nameColumn;
                    nameColumn = vordergrundColumn;
                    vordergrundColumn = tmp;
                }

                // Wenn die Tabelle gelesen werden kann schreibe die Ergebnisse
                // Sonst fuege einen Platzhalter ein.
                string objName = "";
                // The name is the key GetRechenlaufValues filters on. If it cannot be read it
                // stays empty, and the filter then matches only rows with an empty name.
                RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.Name.ToString(), ref objName);

                // WS schreiben
                Dictionary<int, double> dictWasserstand = GetRechenlaufValues(tableWasserstaende, thisid, objName, nameColumn, null);
                // Start values are written rightwards from the start shaft line, one rotated text
                // per entry.
                this.AddWassertstandsTexts(trans, btr, GetWasserstandsTexts(dictWasserstand, el), xStartPos, posY, false);

                // Vordergrund-WS schreiben
                Dictionary<int, double> dictVorgrundwasserstand = GetRechenlaufValues(tableWasserstaende, thisid, objName, vordergrundColumn, null);
                if (dictVorgrundwasserstand != null)
                {
                    // Nicht zeichnen wenn der Wasserstand gleich mit der letzten Zeile ist
                    bool draw = true;
                    // The end values are skipped when the next pipe's start values match them
                    // exactly, because they would be drawn at the same shaft. For example, an end
                    // {1: 101.25} and a next start {1: 101.25} appear once. For the last pipe
                    // nextrow is null, so the end values are always drawn.
                    if (nextrow != null)
                    {
                        string nextrowName = "";
                        RowAccessor.ReadValue(nextrow, EGipsLaengsschnittColumns.Name.ToString(), ref nextrowName);
                        Dictionary<int, double> dictNextrowWasserstand = GetRechenlaufValues(tableWasserstaende, nextid, nextrowName, nameColumn, null);
                        if (dictNextrowWasserstand != null)
                        {
                            draw = !WasserstaendeGleich(dictNextrowWasserstand, dictVorgrundwasserstand);
                        }
                    }

                    if (draw)
                    {
                        // End values are written leftwards from the end shaft line, inside the
                        // pipe's span.
                        this.AddWassertstandsTexts(trans, btr, GetWasserstandsTexts(dictVorgrundwasserstand, el), xEndPos, posY, true);
                    }
                }

                posY += ColumnHeight(el);
            }

            return true;
        }

        //// AdditiveFließzeit
        private bool AddFliesszeiten(Transaction trans, BlockTableRecord btr, DataRow thisrow, DataRow nextrow,
            DataTable tableRohrResults, double xStartPos, double xEndPos, int idx)
        {

            // OberflächenabflussID ermitteln
            int thisid = 0;
            // Same requirement as for water levels: this and the next pipe need a readable PropID,
            // or Create stops.
            if (RowAccessor.ReadId(thisrow, EGipsLaengsschnittColumns.PropID.ToString(), ref thisid) == false)
            {
                return false;
            }

            int nextid = 0;
            if (nextrow != null)
            {
                if (RowAccessor.ReadId(nextrow, EGipsLaengsschnittColumns.PropID.ToString(), ref nextid) == false)
                {
                    return false;
                }
            }

            // Richtung lesen
            bool reverse = false;
            RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.iB.ToString(), ref reverse);

            // Y-Werte
            double posY = 0d;
            foreach (EGipsLaengsschnittColumns el in lstColumns)
            {
                // Nicht zeichnen -> posY auf nächste Spalte setzen
                if (!LaengsschnittColumnHelper.IsFliesszeitColumn(el))
                {
                    posY += ColumnHeight(el);
                    continue;
                }

                // Ergebnis leer schreiben falls es gar keine Tabelle gibt
                if (tableRohrResults is null)
                {
                    // With no results table, each flow time column gets a dash at the pipe start.
                    AddSchachtText(trans, btr, defaultResultNull, xStartPos, posY);
                    posY += ColumnHeight(el);
                    continue;
                }
                else
                {
                    // Beim ersten Rohr wird am Startpunkt die Fließzeit 0 eingetragen.
                    if (idx == 1)
                    {
                        // idx is the shaft index, which is 1 for the first pipe. Flow times are
                        // written at pipe ends, so the first shaft gets an explicit 0, formatted
                        // as AdditiveFliesszeitSeg.
                        AddSchachtText(trans, btr, FormatDouble(EGipsLaengsschnittColumns.AdditiveFliesszeitSeg, 0), xStartPos, posY);
                    }
                }

                // Wenn die Tabelle gelesen werden kann schreibe die Ergebnisse
                // Sonst fuege einen Platzhalter ein.
                string objName = "";
                RowAccessor.ReadValue(thisrow, EGipsLaengsschnittColumns.Name.ToString(), ref objName);

                // The values are read from the column named by el itself in the results table, one
                // per run.
                Dictionary<int, double> dictRechenlaufwerte = GetRechenlaufValues(tableRohrResults, thisid, objName, el, null);
                if (dictRechenlaufwerte != null)
                {
                    // Placed at the pipe end. AddFliesszeitTexts shifts the start leftwards so the
                    // block of texts ends near the end shaft.
                    this.AddFliesszeitTexts(trans, btr, GetFliesszeitTexts(dictRechenlaufwerte, el), xEndPos, posY);
                }

                posY += ColumnHeight(el);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Rechteckgruppe zeichnen
        /// </summary>
        private void AddCells(Transaction trans, BlockTableRecord btr, List<object> dimensions)
        {
            // xBefore holds the lower y edge of the current strip and posY its upper edge. With
            // heights 7.5 and 22.5, the first strip spans 0 to 7.5 and the second 7.5 to 30.
            double posY = 0d; // Wird die Spaltenhoeher aufaddiert
            double xBefore = 0d; // Kein Wert in Vorgabe
            int a = 0;
            foreach (var element in lstColumns)
            {
                // Breite der Hoehe entspricht hier Y
                posY += ColumnHeight(element);
                // dynamic resolves OriginX and Width at run time from the anonymous objects Create
                // added. Each shaft gives one rectangle per strip, from OriginX to OriginX plus
                // Width.
                foreach (dynamic dyn in dimensions)
                {
                    // Falls Vorgaengerwert "0" ist dann wird davon ausgegangen, dass es
                    // noch keine vorgaenger gibt. Ausnahme bei dem ersten Durchlauf der Liste
                    // der jeweilgen Ursprungskoordinate, welche im ersten Dimensionswert
                    // bereits beruecksichtigt wird.
                    List<Point2d> pointList = new List<Point2d>()
                        { new Point2d(dyn.OriginX, xBefore),
                          new Point2d(dyn.OriginX + dyn.Width, xBefore),
                          new Point2d(dyn.OriginX  + dyn.Width,  posY),
                          new Point2d(dyn.OriginX, posY) };

                    Polyline p = AddPolyline(trans, btr, pointList, tableColor, GipsLaengsschnittLayer.SchriftbandStruktur, true);
                    // Shading uses the strip index a, so every cell in a strip shares the shading
                    // of its caption.
                    if ((a % 2) == 0 && _configuration.SchraffBand)
                    {
                        SchraffierePolylinie(trans, btr, p, "SOLID", _configuration.ColorIdxBandSchraffur, GipsLaengsschnittLayer.SchriftbandSchraffur, _configuration.SchraffBandTransparenzPcnt)?.Dispose();
                    }
                    p?.Dispose();
                }
                // The top of this strip becomes the bottom of the next, so the rectangles stack
                // without gaps.
                xBefore = posY;
                ++a;
            }
        }

        /// <summary>
        /// Erstellen eines normalen vertikalen, rotierten DBText (Inhalt:Schacht).
        /// </summary>
        /// <param name="content">Anzuzeigender Text.</param>
        /// <param name="x">Koordinate X (Die im LSG wichtige Achse) (Mittelpunkt).</param>
        /// <param name="y">Koordinate Y (Für das LSG anwendbaren Abstand) (Startpunkt außen).</param>
        /// <param name="left">Text unter- oder oberhalb der Linie.</param>
        private DBText CreateSchachtText(string content, double x, double y, bool left)
        {
            DBText t = CreateText();
            // The text is rotated 90 degrees. With left set it is bottom-aligned
            // DistanceTextVerticalLine to the left of x; otherwise it is top-aligned the same
            // distance to the right. In both cases it starts DistanceTextHorizontalLine above y.
            t.VerticalMode = left ? TextVerticalMode.TextBottom : TextVerticalMode.TextTop;
            t.HorizontalMode = TextHorizontalMode.TextLeft;
            t.AlignmentPoint = CreatePoint3dIntended(left ? x - DistanceTextVerticalLine : x + DistanceTextVerticalLine,
                y + DistanceTextHorizontalLine);
            t.TextString = content;
            t.Rotation = Math.PI/2.0;
            t.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.SchriftbandText);
            return t;
        }

        /// <summary>
        /// Erstellen eines vertikalen, rotierten DBText (Inhalt:Rohr).
        /// </summary>
        /// <param name="content">Anzuzeigender Text.</param>
        /// <param name="x1">Koordinate X (Die im LSG wichtige Achse) (Startpunkt).</param>
        /// <param name="x2">Koordinate X (Die andere gegenüberliegende im LSG wichtige Achse) (Endpunkt).</param>
        /// <param name="y">Koordinate Y (Für das LSG anwendbaren Abstand) (Mittelpunkt).</param>
        private DBText CreateRohrText(string content, double x1, double x2, double y)
        {
            DBText t = CreateText();
            t.HorizontalMode = TextHorizontalMode.TextMid;
            t.VerticalMode = TextVerticalMode.TextVerticalMid;
            // The text is unrotated and middle-centred between the shafts. With x1 10, x2 60, y 30
            // and a pipe strip height of 7.5, the alignment point is (35, 33.75) before
            // CreatePoint3dIntended applies.
            t.AlignmentPoint = CreatePoint3dIntended((x1 + x2) / 2d,
                y + rohrColumnHeight / 2d);
            t.TextString = content;
            t.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.SchriftbandText);
            return t;
        }

        /// <summary>
        /// Wasserstandstexte zeichnen
        /// </summary>
        private void AddWassertstandsTexts(Transaction trans, BlockTableRecord btr, List<string> lstContent, double x, double y, bool left)
        {
            // A null list, for example when no runs are configured, draws nothing.
            if (lstContent != null)
            {
                if (left)
                {
                    // Schreibe von rechts nach links
                    for (int i = (lstContent.Count - 1); i >= 0; --i)
                    {
                        DBText tSchacht = CreateSchachtText(lstContent[i], x, y, left);
                        btr.AppendEntity(tSchacht);
                        trans.AddNewlyCreatedDBObject(tSchacht, true);
                        x -= tSchacht.Height + DistanceTextVerticalLine;
                        tSchacht.Dispose();
                    }
                }
                else
                {
                    // Going rightwards, the first entry is drawn at x and each later one moves
                    // right by the text height plus the gap.
                    for (int i = 0; i < lstContent.Count; ++i)
                    {
                        DBText tSchacht = CreateSchachtText(lstContent[i], x, y, left);
                        btr.AppendEntity(tSchacht);
                        trans.AddNewlyCreatedDBObject(tSchacht, true);
                        x += tSchacht.Height + DistanceTextVerticalLine;
                        tSchacht.Dispose();
                    }
                }
            }
        }

        private void AddFliesszeitTexts(Transaction trans, BlockTableRecord btr, List<string> lstContent, double x, double y)
        {
            if (lstContent is null)
                return;

            // Moves the start left so the block ends near the original x. For example, three
            // entries, textHeigth 2.5 and DistanceTextVerticalLine 0.5 start 6 units left. Each
            // step then advances by the actual text height plus the gap.
            x = x - (lstContent.Count - 1) * (this.textHeigth) - 2 * DistanceTextVerticalLine;
            for (int i = 0; i < lstContent.Count; ++i)
            {
                DBText tSchacht = CreateSchachtText(lstContent[i], x, y, true);
                btr.AppendEntity(tSchacht);
                trans.AddNewlyCreatedDBObject(tSchacht, true);
                x += tSchacht.Height + DistanceTextVerticalLine;
                tSchacht.Dispose();
            }
        }


        /// <summary>
        /// Um wieviel muss die Breite erhoeht werden
        /// </summary>
        private double ColumnHeight(EGipsLaengsschnittColumns col)
        {
            // The branches must mirror CalcTableAttributes one for one. Otherwise the drawn strips
            // no longer add up to tableHeight and drift away from the caption and cell grid.
            if (EGipsLaengsschnittColumns.Schachtname == col)
            {
                return schachtStationColumnHeight;
            }
            else if (EGipsLaengsschnittColumns.Sohlhoehe == col || 
                EGipsLaengsschnittColumns.ZuSohlHinten==col ||
                EGipsLaengsschnittColumns.ZuWsOberVorne == col ||
                EGipsLaengsschnittColumns.ZuSohlVorne == col)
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
            else
            {
                return rohrColumnHeight;
            }
        }

        /// <summary>
        /// Compare the 2 wasserstands
        /// </summary>
        private static bool WasserstaendeGleich(Dictionary<int, double> dictWasserstand1, Dictionary<int, double> dictWasserstand2)
        {
            // Different run counts mean not equal. Values are compared with Help_funtions.AreEqual
            // rather than ==, and the loop returns false at the first pair that differs.
            if (dictWasserstand1.Count == dictWasserstand2.Count)
            {
                bool gleich = true;
                foreach (var pair in dictWasserstand1)
                {
                    if (dictWasserstand2.ContainsKey(pair.Key))
                    {
                        gleich = Help_funtions.AreEqual(pair.Value, dictWasserstand2[pair.Key]);
                    }
                    if (!gleich) { return false; }
                }
                return gleich;
            }
            return false;
        }

        private void InitSettings()
        {
            // Fallbacks until CalcTableAttributes, called from Init(configuration), replaces the
            // sizes with values scaled by text height and TextHeightInRows.
            schachtStationColumnHeight = 15;

            descriptionColumnWidth = 30;
            unitColumnWidth = 12;

            tableColor = Color.Empty;
            // The default list is not reversed here, unlike in Init.
            lstColumns = LaengsschnittColumnHelper.GetDefaultEntries();         // GipsLaengsschnittColumns.Default
            startOfPositioning = 0;
        }

        /// <summary>
        /// Berechnet aus den Einstellungswerten und welche Spalten ueberhaupt gezeichnet
        /// werden muessen die Hoehe der Tabelle
        /// </summary>
        private void CalcTableAttributes()
        {
            // Anfangwerte
            showSchacht = false;
            // The flags and tableHeight are reset because they are accumulated below, and Init may
            // run more than once.
            showRohr = false;
            showWasserstandCols = false;
            showFliesszeitCols = false;
            tableHeight = 0d;

            // Hoehe der Spalten berechnen
            rohrColumnHeight = this.textHeigth * 3;
            schachtColumnHeight = this.textHeigth * 9;
            wasserstandColumnHeight = this.textHeigth * 9;
            descriptionColumnWidth = 25 * _configuration.TextHeightInRows;
            unitColumnWidth = 12 * _configuration.TextHeightInRows;
            captionWidth = descriptionColumnWidth + unitColumnWidth;
            distanceCaptionTable = captionWidth * 1/6;
            schachtStationColumnHeight = 15 * _configuration.TextHeightInRows;

            foreach (var element in lstColumns)
            {
                // The first matching branch wins, and ColumnHeight keeps the same order. The four
                // paired columns add height but set no show flag; every column matched by no
                // helper sets showRohr.
                if (EGipsLaengsschnittColumns.Schachtname == element)
                {
                    showSchacht = true;
                    tableHeight += this.schachtStationColumnHeight;
                }
                else if (EGipsLaengsschnittColumns.Sohlhoehe == element ||
                EGipsLaengsschnittColumns.ZuSohlHinten == element ||
                EGipsLaengsschnittColumns.ZuSohlVorne == element ||
                EGipsLaengsschnittColumns.ZuWsOberVorne == element)
                {
                    tableHeight += schachtColumnHeight;
                }
                else if (LaengsschnittColumnHelper.IsSchachtColumn(element))
                {
                    showSchacht = true;
                    tableHeight += this.schachtColumnHeight;
                }
                else if (LaengsschnittColumnHelper.IsWasserstandsColumn(element))
                {
                    showWasserstandCols = true;
                    tableHeight += this.wasserstandColumnHeight;
                }
                else if (LaengsschnittColumnHelper.IsFliesszeitColumn(element))
                {
                    showFliesszeitCols = true;
                    tableHeight += wasserstandColumnHeight;
                }
                else
                {
                    showRohr = true;
                    tableHeight += this.rohrColumnHeight;
                }
            }
        }

        private List<string> GetFliesszeitTexts(Dictionary<int, double> dictRechenlaufValues, EGipsLaengsschnittColumns column)
        {
            // Returns null for a null dictionary, which makes AddFliesszeitTexts draw nothing.
            List<string> returnValue = null;
            if (dictRechenlaufValues != null)
            {
                if (useMaximum)
                {
                    returnValue = new List<string>();
                    // In maximum mode there is one entry: a dash for no values, otherwise the
                    // signed value with the largest magnitude from CalcRechenlaufMaximum.
                    returnValue.Add(dictRechenlaufValues.Count == 0 ? defaultResultNull
                        : FormatDouble(column, CalcRechenlaufMaximum(dictRechenlaufValues)));
                }
                else
                {
                    // Otherwise there is one entry per run in Rechenlauefe order. A run with no
                    // value, or not marked for the band, gets a dash. A null or empty Rechenlauefe
                    // returns null.
                    Dictionary<short, GipsRechenlaufDO> dict = Laengsschnitt.Rechenlauefe;
                    if (dict != null)
                    {
                        if (dict.Count > 0)
                        {
                            returnValue = new List<string>();
                            foreach (var pair in dict)
                            {
                                // The short run key widens to int for the lookup in the int-keyed
                                // value dictionary.
                                if (dictRechenlaufValues.ContainsKey(pair.Key)
                                    && dict[pair.Key].Schriftband)
                                {
                                    returnValue.Add(FormatDouble(column, dictRechenlaufValues[pair.Key]));
                                    continue;
                                }
                                returnValue.Add(defaultResultNull);
                            }

                        }
                    }
                }
            }
            return returnValue;
        }

        private List<string> GetWasserstandsTexts(Dictionary<int, double> dictRechenlaufValues, EGipsLaengsschnittColumns column)
        {
            List<string> returnValue = null;
            if (dictRechenlaufValues != null)
            {
                if (useMaximum)
                {
                    returnValue = new List<string>();

                    // Bei Oberflächenabfluss Initminimum auf 0 setzen
                    switch (column)
                    {
                        // For these runoff columns the maximum starts at 0, so all-negative values
                        // show 0. For example {-0.2, -0.5} gives 0 formatted for the column.
                        case EGipsLaengsschnittColumns.ObWO:
                        case EGipsLaengsschnittColumns.ObWOLinkerBerg:
                        case EGipsLaengsschnittColumns.ObWORechterBerg:
                        case EGipsLaengsschnittColumns.MaxObW:
                        case EGipsLaengsschnittColumns.MaxObWLinkerBerg:
                        case EGipsLaengsschnittColumns.MaxObWRechterBerg:
                            {
                                try
                                {
                                    returnValue.Add(FormatDouble(column, CalcWasserstandMaximum(dictRechenlaufValues, 0)));
                                }
                                catch (ArgumentException) { returnValue.Add("-"); }
                                break;
                            }
                        default:
                            {
                                try
                                {
                                    // The signed maximum starts at double.MinValue, so {101.2,
                                    // 100.9} gives 101.2. Unlike CalcRechenlaufMaximum, magnitudes
                                    // are not compared here.
                                    returnValue.Add(FormatDouble(column, CalcWasserstandMaximum(dictRechenlaufValues, double.MinValue)));
                                }
                                catch (ArgumentException) { returnValue.Add("-"); }
                                break;
                            }
                    }
                }
                else
                {
                    Dictionary<short, GipsRechenlaufDO> dict = Laengsschnitt.Rechenlauefe;
                    if (dict != null)
                    {
                        if (dict.Count > 0)
                        {
                            returnValue = new List<string>();
                            foreach (var pair in dict)
                            {
                                // Gibt es diesen Rechenlauf im HE-Editor und soll
                                // diese im Schriftband dargestellt werden sowie auch
                                // im LSG vorhanden sind.
                                if (dictRechenlaufValues.ContainsKey(pair.Key)
                                    && dict[pair.Key].Schriftband)
                                {
                                    returnValue.Add(FormatDouble(column, dictRechenlaufValues[pair.Key]));
                                    continue;
                                }
                                // One entry per configured run, even when hidden, so each column
                                // of texts keeps the same run order across shafts.
                                returnValue.Add(defaultResultNull);
                            }

                        }
                    }
                }
            }
            return returnValue;
        }

        private string GetSchachtText(DataRow row, EGipsLaengsschnittColumns col)
        {
            // A value that cannot be read leaves val null, and the empty default is returned.
            double? val = null;
            RowAccessor.ReadValue(row, col.ToString(), ref val);
            if (val != null)
            {
                if (col == EGipsLaengsschnittColumns.Schachtabstand)
                {
                    // Station and X coordinate texts include the offset. For example, 12.5 with
                    // startOfPositioning 1000 is formatted as 1012.5; other shaft columns are
                    // formatted as read.
                    return FormatDouble(col, (val.Value + startOfPositioning));
                }
                else if (col == EGipsLaengsschnittColumns.XKoordinate)
                {
                    return FormatDouble(col, (val.Value + startOfPositioning));
                }
                return FormatDouble(col, val.Value);
            }
            else return defaultNull;
        }

        private string GetRohrText(DataRow row, EGipsLaengsschnittColumns col, DataTable rohrTable, List<string> rohrPath)
        {
            string returnValue = "";
            // The four paired columns return "start#end" for AddRohr to split.
            if (EGipsLaengsschnittColumns.Sohlhoehe == col)
            {
                double? sohle_vorne = null;
                double? sohle_hinten = null;
                RowAccessor.ReadValue(row, 
                    "SohlhoeheVorne", ref sohle_vorne);
                RowAccessor.ReadValue(row, 
                    "SohlhoeheHinten", ref sohle_hinten);
                if (sohle_vorne.HasValue && sohle_hinten.HasValue)
                {
                    // Each side is formatted with two decimals using nfiNetzplan, so 101.2 and
                    // 100.85 become two two-decimal texts joined by '#'.
                    returnValue = String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", sohle_vorne.Value) + "#" + 
                        String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", sohle_hinten.Value);
                }
                else
                {
                    // If either side is missing, Sohlhoehe falls back to zeros on both sides. The
                    // other paired columns fall back to a bare '#', which splits into two empty
                    // texts.
                    returnValue = "0.00#0.00";
                }
            }
            else if (EGipsLaengsschnittColumns.ZuSohlHinten == col)
            {
                double? zuh_hinten = null;
                double? zuh_vorne = null;
                RowAccessor.ReadValue(row,
                    EGipsLaengsschnittColumns.AbstandHinterkanteSohleZuOberkanteHinten.ToString(), ref zuh_hinten);
                RowAccessor.ReadValue(row, 
                    EGipsLaengsschnittColumns.AbstandHinterkanteSohleZuOberkanteVorne.ToString(), ref zuh_vorne);
                if (zuh_hinten.HasValue && zuh_vorne.HasValue)
                {
                    returnValue = String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", zuh_hinten.Value) + "#" +
                        String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", zuh_vorne.Value);
                }
                else
                {
                    returnValue = "#";
                }
            }
            else if (EGipsLaengsschnittColumns.ZuSohlVorne == col)
            {
                double? zuv_hinten = null;
                double? zuv_vorne = null;
                RowAccessor.ReadValue(row, 
                    EGipsLaengsschnittColumns.AbstandVorderkanteSohleZuOberkanteHinten.ToString(), ref zuv_hinten);
                RowAccessor.ReadValue(row, 
                    EGipsLaengsschnittColumns.AbstandVorderkanteSohleZuOberkanteVorne.ToString(), ref zuv_vorne);
                if (zuv_hinten.HasValue && zuv_vorne.HasValue)
                {
                    returnValue = String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", zuv_hinten.Value) + "#" +
                        String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", zuv_vorne.Value);
                }
                else
                {
                    returnValue = "#";
                }
            }
            else if (EGipsLaengsschnittColumns.ZuWsOberVorne == col)
            {
                double? zwo_hinten = null;
                double? zwo_vorne = null;
                RowAccessor.ReadValue(row, 
                    EGipsLaengsschnittColumns.AbstandHinterkanteWasserspiegelZuOberkanteHinten.ToString(), ref zwo_hinten);
                RowAccessor.ReadValue(row, 
                    EGipsLaengsschnittColumns.AbstandHinterkanteWasserspiegelZuOberkanteVorne.ToString(), ref zwo_vorne);
                if (zwo_hinten.HasValue && zwo_vorne.HasValue)
                {
                    returnValue = String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", zwo_hinten.Value) + "#" +
                        String.Format(EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", zwo_vorne.Value);
                }
                else
                {
                    returnValue = "#";
                }
            }
            else if (EGipsLaengsschnittColumns.Fliesszeit == col)
            {
                // Reads the AdditiveFliesszeit column of this pipe row and shows only the Minutes
                // and Seconds parts of the TimeSpan, so 125 seconds gives "02:05".
                double tz = 0d;
                RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.AdditiveFliesszeit.ToString(), ref tz);
                TimeSpan ts = TimeSpan.FromSeconds(tz);
                return String.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            }
            else if (EGipsLaengsschnittColumns.AdditiveFliesszeit == col)
            {
                double tgz = 0d;
                TimeSpan ts;
                // Each name in the path selects its pipe row by Name, with apostrophes doubled for
                // the filter syntax. First throws when a name has no row. Durations of 90 and 45
                // seconds sum to 135 and show as "02:15".
                foreach (var rohr in rohrPath)
                {
                    string rFilter = EGipsLaengsschnittColumns.Name.ToString()
                        + " = '" + rohr?.Replace("'", "''") + "'";
                    double tz = 0d;

                    #region AdditiveFließzeit
                    //// Lese Gesamtzeit von jedem Element im Rohrstrang für die Additive FLießzeit
                    RowAccessor.ReadValue(rohrTable.Select(rFilter).First(), col.ToString(), ref tz);
                    tgz += tz;
                }
                ts = TimeSpan.FromSeconds(tgz);
                return string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
                    #endregion
            }
            else if (EGipsLaengsschnittColumns.Druckhoehe == col
                || EGipsLaengsschnittColumns.ObWOmax == col
                || EGipsLaengsschnittColumns.Fliesstiefe == col
                || EGipsLaengsschnittColumns.Material == col
                || EGipsLaengsschnittColumns.Ortbeton == col
                || EGipsLaengsschnittColumns.ObWDIFF == col
                || EGipsLaengsschnittColumns.PlastrohrSpiro == col
                || EGipsLaengsschnittColumns.Steinzeug == col)
            {
                // These columns are read as text as-is. An unreadable value leaves the empty
                // initial string.
                RowAccessor.ReadValue(row, col.ToString(), ref returnValue);
            }
            else
            {
                // All remaining columns are numeric, formatted by FormatDouble, or a dash when
                // they cannot be read.
                double? temp = null;
                RowAccessor.ReadValue(row, col.ToString(), ref temp);
                if (temp != null)
                {
                    returnValue = FormatDouble(col, temp.Value);
                }
                else returnValue = defaultResultNull;
            }
            return returnValue;
        }

        private string FormatTTrocken(double value)
        {
            // Shows only the Minutes and Seconds parts, for example 61 seconds as "01:01".
            TimeSpan ts = TimeSpan.FromSeconds(value);
            return String.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
        }

        /// <summary>
        /// Bei mehreren Rechenläufen, die nacheinander rechts ausgewerte werden, wird der zurueckgegebene
        /// String durch / getrennt.
        /// </summary>
        private string GetRohrResultText(DataTable tableRohrResults, int id, string name, EGipsLaengsschnittColumns col, List<string> rohrPath)
        {
            // Gathers one value per run for this pipe name from the results table.
            Dictionary<int, double> dictRechenlaufValues = GetRechenlaufValues(tableRohrResults, id, name, col, rohrPath);
            if (dictRechenlaufValues == null)
            {
                return defaultNull;
            }
            else
            {
                if (useMaximum)
                {
                    // An empty dictionary gives a dash rather than relying on
                    // CalcRechenlaufMaximum's logged 0.
                    if (dictRechenlaufValues.Count == 0)
                    {
                        return defaultResultNull;
                    }
                    double max = CalcRechenlaufMaximum(dictRechenlaufValues);
                    // The segment flow time columns are shown as minutes and seconds, and every
                    // other result column through FormatDouble.
                    if (col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg ||
                        col == EGipsLaengsschnittColumns.FliesszeitSeg)
                    {
                        return FormatTTrocken(max);
                    }
                    else
                    {
                        return FormatDouble(col, max);
                    }
                }
                else
                {
                    Dictionary<short, GipsRechenlaufDO> dict = Laengsschnitt.Rechenlauefe;
                    if (dict == null)
                    {
                        return defaultNull;
                    }
                    else
                    {
                        // A slash goes before every entry except the first, so n runs give n-1
                        // slashes. Runs 1, 2 and 3 with run 2 hidden give something like
                        // "0.45/-/0.52".
                        bool first = true;
                        StringBuilder temp = new StringBuilder();
                        foreach (var pair in dict)
                        {
                            if (first)
                                first = false;
                            else
                                temp.Append("/");

                            if (dictRechenlaufValues.ContainsKey(pair.Key)
                                && dict[pair.Key].Schriftband)
                            {
                                var val = dictRechenlaufValues[pair.Key];
                                if (col == EGipsLaengsschnittColumns.AdditiveFliesszeitSeg ||
                                    col == EGipsLaengsschnittColumns.FliesszeitSeg)
                                {
                                    temp.Append(FormatTTrocken(val));
                                }
                                else
                                {
                                    temp.Append(FormatDouble(col, val));
                                }
                            }
                            else
                            {
                                temp.Append(defaultResultNull);
                            }
                        }
                        return temp.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Erhalte alle Werte für alle Rechenläufe.
        /// </summary>
        /// <param name="tableRechenlauefe">Tabelle RechenlaufObjekt</param>
        /// <param name="id">Wert des Ablaufobjekt (HaltungID oder auch OberflächenabflussID).</param>
        private Dictionary<int, double> GetRechenlaufValues(DataTable tableRechenlauefe,
            int id, string name, EGipsLaengsschnittColumns column, List<string> rohrPath)
        {
            Dictionary<int, double> returnValue = null;
            // Rows are selected only by Name, with apostrophes doubled: a name A'1 becomes the
            // filter Name = 'A''1'.
            string filterString = EGipsLaengsschnittColumns.Name.ToString()
                + " = '" + name?.Replace("'", "''") + "'";
            DataRow[] dataRows = tableRechenlauefe.Select(filterString);
            // Always returns a dictionary, which is empty when no rows match.
            returnValue = new Dictionary<int, double>();
            for (int i = 0; i < dataRows.Length; ++i)
            {
                int id2 = 0;
                // Rows without a readable RechenlaufID are skipped without a log entry.
                if (RowAccessor.ReadId(dataRows[i], EGipsLaengsschnittColumns.RechenlaufID.ToString(), ref id2))
                {
                    double val = 0;
                    if (RowAccessor.ReadValue(dataRows[i], column.ToString(), ref val))
                    {
                        // A duplicated run ID keeps the first value read and logs the repeat. An
                        // unreadable value logs the column name and skips the row.
                        if (!returnValue.ContainsKey(id2))
                        {
                            returnValue.Add(id2, val);
                        }
                        else
                        {
                            OutputHelper.TraceError("GipsLaengsschnittTableDrawer.GetRechenlaufValues", "Rechenlauf " + id2.ToString() + " doppelt definiert");
                        }
                    }
                    else
                    {
                        OutputHelper.TraceError("GipsLaengsschnittTableDrawer.GetRechenlaufValues", "Fehler beim Lesen von Spalte " + column.ToString());
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Liefert das Maximum der einzelnen Rechenl&auml;ufe
        /// </summary>
        /// <param name="dictRechenlaeufValues">Key ist Id des Rechenlaufes, die Values die Rechenlaufwerte</param>
        /// <returns>Den maximalen Wert</returns>
        private static double CalcRechenlaufMaximum(Dictionary<int, double> dictRechenlaeufValues)
        {
            // Magnitudes are compared but the signed value is returned, so {1: -1.5, 2: 0.8} gives
            // -1.5. The strict comparison keeps the earlier entry in enumeration order when
            // magnitudes tie.
            double[] values = dictRechenlaeufValues.Values.ToArray();
            double maxValue = double.MinValue;
            int countOfMaxValue = -1;
            for (int i = 0; i < values.Count(); ++i)
            {
                if (maxValue < Math.Abs(values[i]))
                {
                    maxValue = Math.Abs(values[i]);
                    countOfMaxValue = i;
                }
            }
            // The index stays -1 only for an empty dictionary, which is logged and gives 0; callers
            // show a placeholder for an empty dictionary instead.
            if (countOfMaxValue != -1)
            {
                return values[countOfMaxValue];
            }
            else
            {
                Log.Message("Fehler beim bestimmen der Rechenlauf-Maxima.");
                return 0d;
            }
        }

        private static double CalcWasserstandMaximum(Dictionary<int, double> dictRechenlaeufValues, double initMaxValue)
        {
            // there are no elements
            if (dictRechenlaeufValues.Any() == false)
            {
                // The two callers in GetWasserstandsTexts catch this and draw a dash.
                throw new ArgumentException();
            }
            // The result is never below initMaxValue, which lets callers set a floor such as 0 for
            // runoff columns.
            double maxValue = initMaxValue;
            foreach (var pair in dictRechenlaeufValues)
            {
                if (maxValue < pair.Value)
                {
                    maxValue = pair.Value;
                }
            }

            return maxValue;
        }

        #endregion
    }
}
