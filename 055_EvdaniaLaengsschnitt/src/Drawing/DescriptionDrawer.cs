/*
 * Builds the draw calls for the description area of a longitudinal section and for its legends.
 * The description area is a two-column table with one row per schriftband column, holding the
 * title text and the unit. Measure first takes the widest title and the widest unit text as the
 * two column widths. Draw then walks the schriftband columns; each row sets the shared
 * _currentCellHeight, draws the description cell at x 0 and the unit cell to its right, and
 * advances verticalCellOffset so that the next row starts after it. DrawLegenden builds the
 * profile legend at the origin and shifts the computing-run legend past it, and both use the
 * combined table width for their frames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Laengsschnitt.Visuals;
using netDxf;
using netDxf.Entities;
using Color = System.Windows.Media.Color;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// The measured column widths are kept on the instance between Measure and the drawing calls,
    /// so Measure has to run before Draw or DrawLegenden. Without it both widths stay 0, and the
    /// cells and legend frames get zero width.
    /// </summary>
    internal class DescriptionDrawer : BaseDrawer
    {
        /// <summary>
        /// Width of the left (title) column. It only grows in Measure and also serves as the x
        /// offset of the unit column.
        /// </summary>
        private double DescriptionColWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Width of the right (unit) column. Together with DescriptionColWidth it gives the width
        /// of both legends.
        /// </summary>
        private double UnitColWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the width of the description and the unit column.
        /// </summary>
        public void Measure()
        {
            // The columns are fetched lazily the first time Measure or Draw needs them, and an
            // empty list is treated like a missing one and fetched again.
            if (_schriftbandColumns == null || !_schriftbandColumns.Any())
            {
                InitSchriftbandColumns();
            }

            foreach (EEvdaniaLaengsschnittColumns column in _schriftbandColumns)
            {
                // The title text follows the SchriftbandLangeBez setting with the same call that
                // DrawDescrCell uses, so the measured width matches the drawn text.
                string description = DrawingManager.ColumnAttributeHelper.GetTitleText(column, DrawingManager.Konfiguration.SchriftbandLangeBez);

                // Math.Max against the stored value means a later Measure call never shrinks the
                // column, since nothing resets the property. For example, measuring 40 and then 25
                // keeps 40.
                DescriptionColWidth = Math.Max(DescriptionColWidth, MeasureText(description).Width);

                string unit = DrawingManager.ColumnAttributeHelper.GetUnitText(column);

                UnitColWidth = Math.Max(UnitColWidth, MeasureText(unit).Width);
            }
        }

        /// <summary>
        /// Draws the description column.
        /// </summary>
        /// <returns>Information on the created <see cref="DrawCall"/>s.</returns>
        public override DrawCalls Draw()
        {
            DrawCalls drawCalls = new();

            DrawSchriftbandDescription(drawCalls);

            return drawCalls;
        }

        /// <summary>
        /// Draws the legends profile (if enabled) and time-series (if active). 
        /// </summary>
        /// <returns>All draw calls for the legenden.</returns>
        public DrawCalls DrawLegenden()
        {
            DrawCalls profileDrawCalls = new();

            double profileLegendHeight = 0;

            // Without a profile legend, profileLegendHeight stays 0 and the computing legend is
            // shifted by 2 * Spacing only.
            if (DrawingManager.LaengsschnittWrapper.ShowProfileCaption)
            {
                DrawProfilLegende(profileDrawCalls);

                // The extent height of the finished profile legend becomes the offset for the next
                // legend. For example, a height of 40 with Spacing 2 moves the computing legend by
                // 44 in y.
                profileLegendHeight = profileDrawCalls.GetExtents().Height;
            }

            DrawCalls computingDrawCalls = new();

            if (DrawingManager.LaengsschnittWrapper.ShowComputingCaption)
            {
                DrawRechenlaufLegende(computingDrawCalls);
                
                // The computing legend is built from y 0 like the profile legend, so it is
                // translated afterwards instead of being drawn at an offset.
                computingDrawCalls.Transform(
                    new System.Windows.Media.TranslateTransform(0, profileLegendHeight + 2 * Spacing));
            }

            DrawCalls legendenDrawCalls = new();

            // Both lists are merged even when empty, so the result is empty when both captions are
            // switched off.
            legendenDrawCalls.AddRange(profileDrawCalls);
            legendenDrawCalls.AddRange(computingDrawCalls);

            return legendenDrawCalls;
        }

        /// <summary>
        /// Gathers the needed information about the schriftband columns and draws the rows.
        /// </summary>
        /// <param name="drawCalls">Stores all draw calls.</param>
        private void DrawSchriftbandDescription(DrawCalls drawCalls)
        {
            if (_schriftbandColumns == null || !_schriftbandColumns.Any())
            {
                InitSchriftbandColumns();
            }

            // Row order follows _schriftbandColumns, because each row starts at the
            // verticalCellOffset left by the previous row.
            foreach (EEvdaniaLaengsschnittColumns schriftbandColumn in _schriftbandColumns)
            {
                DrawDescriptionRow(drawCalls, schriftbandColumn);
            }
        }

        /// <summary>
        /// Creates a cell for displaying the unit for the specified schriftband column.
        /// </summary>        
        /// <param name="drawCalls">Stores all draw calls.</param>
        /// <param name="schriftbandColumn">The schriftband column.</param>
        /// <returns>Information about the created cell.</returns>
        private PolylineDrawCall DrawUnitCell(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns schriftbandColumn)
        {
            // The unit cell sits to the right of the description column, spanning x from
            // DescriptionColWidth to DescriptionColWidth + UnitColWidth, with height
            // _currentCellHeight.
            PolylineDrawCall unitCell = CreateCell(drawCalls, UnitColWidth, verticalCellOffset, DescriptionColWidth);

            string unit = DrawingManager.ColumnAttributeHelper.GetUnitText(schriftbandColumn);

            // The cell frame is kept even without a unit text, so every row always gets both
            // cells.
            if (string.IsNullOrEmpty(unit))
            {
                return unitCell;
            }

            //ordinates need a rotation
            if (schriftbandColumn == EEvdaniaLaengsschnittColumns.OrdinatenLaengsschnitt)
            {
                // The ordinate unit is written rotated by 90 degrees. It is inset by two
                // TextHoehenFaktor from the unit column's left edge and by one from the start of
                // the row.
                Vector2 insertionPoint = new Vector2(DescriptionColWidth + 2 * DrawingManager.TextHoehenFaktor, verticalCellOffset + DrawingManager.TextHoehenFaktor);

                CreateText(drawCalls, insertionPoint, null, 90, unit, null, null);
            }
            else
            {
                // Other units are centred vertically in the row and padded from the unit column's
                // left edge.
                Vector2 insertionPoint = CreateInsertionPoint(unit, DescriptionColWidth, verticalCellOffset, _currentCellHeight);
                
                CreateText(drawCalls, insertionPoint, null, 0, unit, null, null);
            }

            return unitCell;
        }

        /// <summary>
        /// Creates a cell for displaying the description for the specified schriftband column.
        /// </summary>        
        /// <param name="drawCalls">Stores all draw calls.</param>
        /// <param name="schriftbandColumn">The schriftband column.</param>
        /// <returns>Information about the created cell.</returns>
        private PolylineDrawCall DrawDescrCell(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns schriftbandColumn)
        {
            PolylineDrawCall descriptionCell = CreateCell(drawCalls, DescriptionColWidth, verticalCellOffset);

            string description = DrawingManager.ColumnAttributeHelper.GetTitleText(schriftbandColumn, DrawingManager.Konfiguration.SchriftbandLangeBez);

            // Return early for an empty description.
            if (string.IsNullOrEmpty(description))
            {
                return descriptionCell;
            }
            
            if (schriftbandColumn == EEvdaniaLaengsschnittColumns.OrdinatenLaengsschnitt)
            {
                // The rotated ordinate title is placed one text height left of the description
                // column's right edge, starting at the row offset.
                Vector2 insertionPoint = new Vector2(DescriptionColWidth - DrawingManager.Measurements.TextHeight, verticalCellOffset);

                CreateText(drawCalls, insertionPoint, null, 90, description, null, null);
            }
            else
            {
                // Horizontal titles start at x 0 with left padding and are centred vertically in
                // the row.
                Vector2 insertionPoint = CreateInsertionPoint(description, 0, verticalCellOffset, _currentCellHeight);
                
                CreateText(drawCalls, insertionPoint, null, 0, description, null, null);
            }

            return descriptionCell;
        }

        /// <summary>
        /// Draws the row with the given <see cref="EEvdaniaLaengsschnittColumns"/> in the description column.
        /// </summary>
        /// <param name="drawCalls">Stores all draw calls.</param>
        /// <param name="schriftbandColumn">The schriftband column to be drawn</param>
        private void DrawDescriptionRow(DrawCalls drawCalls, EEvdaniaLaengsschnittColumns schriftbandColumn)
        {
            // _currentCellHeight must be set before the cells are created, because CreateCell and
            // the vertical centring both read it.
            _currentCellHeight = GetScaledCellHeight(schriftbandColumn);

            PolylineDrawCall descriptionCell = DrawDescrCell(drawCalls, schriftbandColumn);

            PolylineDrawCall unitCell = DrawUnitCell(drawCalls, schriftbandColumn);
            
            // Color alternating rows.
            if (DrawingManager.Konfiguration.SchraffSchriftband)
            {
                // Hatching is applied per cell, using the two cell polylines just created for this
                // row.
                SchraffiereZeile(drawCalls, descriptionCell);
                SchraffiereZeile(drawCalls, unitCell);
            }

            // Both counters advance only after the row is drawn. For example, rows of height 6 and
            // 8 starting at 0 put the third row at 14.
            _currentRowIdx++;
            verticalCellOffset += _currentCellHeight;
        }

        /// <summary>
        /// The point starts at the given x and at the vertical middle of the cell. For example,
        /// yOffset 10 and cellHeight 6 give y 13. The base-class vertical text offset and then the
        /// left padding are applied to it, in that order.
        /// </summary>
        private Vector2 CreateInsertionPoint(string text, double xOffset, double yOffset, double cellHeight)
        {
            var insertionVector = new Vector2(xOffset, yOffset + cellHeight / 2);

            insertionVector = OffsetTextInsertionPointVert(text, insertionVector);

            insertionVector = ApplyLeftPadding(insertionVector);

            return insertionVector;
        }

        /// <summary>
        /// Adds a closed rectangle whose height comes from _currentCellHeight rather than from a
        /// parameter. With xOffset 20, width 8, yOffset 10 and height 6, the points are (20,10),
        /// (20,16), (28,16), (28,10), (20,10).
        /// </summary>
        private PolylineDrawCall CreateCell(DrawCalls drawCalls, double width, double yOffset, double xOffset = 0)
        {
            PolylineDrawCall descriptionCell = new PolylineDrawCall(new List<System.Windows.Media.Media3D.Vector3D>
            {
                new(xOffset, yOffset, 0),
                new(xOffset, yOffset + _currentCellHeight, 0),
                new(width + xOffset, yOffset + _currentCellHeight, 0),
                new(width + xOffset, yOffset, 0),
                new(xOffset, yOffset, 0)
            });

            drawCalls.Add(descriptionCell);

            return descriptionCell;
        }

        /// <summary>
        /// Closed frame from y 0 to hoehe, spanning both table columns, so the legends line up with
        /// the description table.
        /// </summary>
        private List<System.Windows.Media.Media3D.Vector3D> CreateLegendeRahmen(double hoehe)
        {
            double col1And2Breite = UnitColWidth + DescriptionColWidth;

            return new List<System.Windows.Media.Media3D.Vector3D>
                {
                    new(0, 0, 0),
                    new(0, hoehe, 0),
                    new(col1And2Breite, hoehe, 0),
                    new(col1And2Breite, 0, 0),
                    new(0, 0, 0)
                };
        }

        /// <summary>
        /// Collects each profile type used by profile edges once, in the order first seen; edges of
        /// other types are ignored.
        /// </summary>
        private List<EProfiltyp> GatherProfilTypen(List<KanteDO> kanten)
        {
            List<EProfiltyp> profilTypen = new List<EProfiltyp>();

            foreach (var kante in kanten)
            {
                if ((kante is KanteProfilDO kanteProfil)
                    && !profilTypen.Contains(kanteProfil.Profiltyp))
                {
                    profilTypen.Add(kanteProfil.Profiltyp);
                }
            }

            return profilTypen;
        }

        /// <summary>
        /// For the eight inclined-sole types, the text is rebuilt from the short code, a resource
        /// text and the bracketed measures part; measures stays empty when CutDisplayName finds no
        /// bracket. Other types keep only the part before the bracket, or the whole name if there
        /// is none.
        /// </summary>
        private string CreateDisplayName(EProfiltyp pt, string displayName)
        {
            String profile = "";
            String measures = "";
            string extractedDisplayName;

            switch (pt)
            {
                case EProfiltyp.RechteckSohleGeneigt2zu1:
                case EProfiltyp.RechteckSohleGeneigt1zu1:
                case EProfiltyp.RechteckSohleGeneigt1zu2:
                    {
                        // Only measures is used here. The short code comes from
                        // KanteProfilDO.ProfilKuerzel, not from the local ProfilKuerzel with its
                        // three overrides.
                        CutDisplayName(displayName, ref profile, ref measures);
                        // create appropriate name for displaying
                        //Seitlich geneigte Sohle
                        extractedDisplayName =
                            $"{KanteProfilDO.ProfilKuerzel(pt, true)} {Properties.Resources.KurzbeschreibungGeneigteSohle} {measures}";
                    }
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz2B2zu1:
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu1:
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu2:
                case EProfiltyp.RechteckSohleGeneigtHoriz4B2zu1:
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu1:
                    {
                        CutDisplayName(displayName, ref profile, ref measures);
                        // create appropriate name for displaying
                        //Horizontale und seitlich geneigte Sohle
                        extractedDisplayName =
                            $"{KanteProfilDO.ProfilKuerzel(pt, true)} {Properties.Resources.KurzbeschreibungGeneigteHorizontaleSohle} {measures}";
                    }
                    break;
                default:
                    {
                        // create appropriate name for digits
                        if (CutDisplayName(displayName, ref profile, ref measures))
                        {
                            extractedDisplayName = profile;
                        }
                        else
                        {
                            extractedDisplayName = displayName;
                        }
                    }
                    break;
            }

            return extractedDisplayName;
        }

        /// <summary>
        /// Splits at the first "(B", but only if a ")" follows it. Profile gets the text before it,
        /// and measures gets everything from "(B" to the end of the string. For example, "P1 Kreis
        /// (B 300)" gives "P1 Kreis" and "(B 300)". On false, both ref values are left unchanged.
        /// </summary>
        private bool CutDisplayName(string displayName, ref String profile, ref String measures)
        {
            bool bRetVal = false;
            //cut display name to show only the description "P... Beschreibung (B...)"
            int m_idx = displayName.IndexOf("(B");
            if (m_idx != -1)
            {
                var c_idx = displayName.IndexOf(')', m_idx);
                if (c_idx != -1)
                {
                    bRetVal = true;

                    // m_idx - 1 drops the single character in front of "(B", such as the space in
                    // the example above.
                    profile = displayName.Substring(0, m_idx - 1);
                    measures = displayName.Substring(m_idx);
                }
            }

            return bRetVal;
        }

        private void DrawRechenlaufLegende(DrawCalls drawCalls)
        {
            // Drops the alpha channel of the stored ARGB integer, so every legend colour is
            // opaque.
            Color ToColor(int argb)
            {
                var col = System.Drawing.Color.FromArgb(argb);
                return System.Windows.Media.Color.FromRgb(col.R, col.G, col.B);
            }

            double col1And2Breite = UnitColWidth + DescriptionColWidth;
            double rowHeight = DrawingManager.Measurements.RohrCellHeight;

            double topOffset = 0;
            // The key column takes 16.5 % of the combined width; for example, a width of 100 gives
            // 16.5.
            double col1Width = col1And2Breite * 0.165;

            Dictionary<short, GipsRechenlaufDO> rechenlaeufe = DrawingManager.LaengsschnittWrapper.Rechenlaeufe;
            // The header row sits at y 0. The run rows and the caption are stacked after it as
            // topOffset grows.
            var insertionPoint = CreateInsertionPoint(Laengsschnitt.Properties.Resources.WerteImSchriftband, 0, topOffset, rowHeight);
            drawCalls.Add(new TextDrawCall(Laengsschnitt.Properties.Resources.WerteImSchriftband, new System.Windows.Media.Media3D.Vector3D(insertionPoint.X, insertionPoint.Y, 0), null, 0));
            //
            // legend for time series
            //
            // draw horizontal line above time series
            drawCalls.Add(new LineDrawCall(new System.Windows.Media.Media3D.Vector3D(0, topOffset + rowHeight, 0), new System.Windows.Media.Media3D.Vector3D(col1And2Breite, topOffset + rowHeight, 0)));
            topOffset += rowHeight;

            // Only run numbers 4 down to 1 are looked up. Higher numbers therefore come first,
            // keys outside 1–4 are not shown, and a missing run leaves no gap.
            for (int i = 4; i > 0; i--)
            {
                if (rechenlaeufe.TryGetValue((short)i, out var rechendaten))
                {
                    // draw first column
                    var tenPercentWidth = col1Width / 7;
                    // The sample line runs from one seventh to six sevenths of the key column.
                    // With col1Width 16.5, that is about 2.36 to 14.14.
                    var fiftyPercentWidth = tenPercentWidth * 5;
                    var yOffset = topOffset + rowHeight / 2;
                    var line = new LineDrawCall(
                        new System.Windows.Media.Media3D.Vector3D(tenPercentWidth, yOffset, 0),
                        new System.Windows.Media.Media3D.Vector3D(tenPercentWidth + fiftyPercentWidth, yOffset, 0));

                    // A Zeitreihe run uses RLTWFarbe whatever its number; otherwise the run number
                    // picks RL1Farbe to RL4Farbe.
                    bool isTimeseriesType = rechenlaeufe[(short)i].GipsGanglinienTyp == EGipsGanglinienTyp.Zeitreihe;
                    line.Color = isTimeseriesType ? ToColor(DrawingManager.Konfiguration.RLTWFarbe) :
                        i == 1 ? ToColor(DrawingManager.Konfiguration.RL1Farbe) :
                        i == 2 ? ToColor(DrawingManager.Konfiguration.RL2Farbe) :
                        i == 3 ? ToColor(DrawingManager.Konfiguration.RL3Farbe) :
                        i == 4 ? ToColor(DrawingManager.Konfiguration.RL4Farbe) : default;

                    // Each run row also gets a vertical separator at col1Width and a rule along
                    // its far edge.
                    drawCalls.Add(line);

                    // draw separating lines
                    drawCalls.Add(new LineDrawCall(new System.Windows.Media.Media3D.Vector3D(col1Width, topOffset, 0), new System.Windows.Media.Media3D.Vector3D(col1Width, topOffset + rowHeight, 0)));
                    drawCalls.Add(new LineDrawCall(new System.Windows.Media.Media3D.Vector3D(0, topOffset + rowHeight, 0), new System.Windows.Media.Media3D.Vector3D(col1And2Breite, topOffset + rowHeight, 0)));

                    //draw text
                    var text = CreateRechenlaufName(i);
                    var point = CreateInsertionPoint(text, col1Width, topOffset, rowHeight);

                    drawCalls.Add(new TextDrawCall(text, new System.Windows.Media.Media3D.Vector3D(point.X, point.Y, 0), null, 0));

                    topOffset += rowHeight;
                }
            }

            // draw caption info?
            var caption_location = CreateInsertionPoint(Laengsschnitt.Properties.Resources.Rechenlauflegende, 0, topOffset, rowHeight);

            // The caption row comes last, at the largest y, and the frame height includes it.
            drawCalls.Add(new TextDrawCall(Laengsschnitt.Properties.Resources.Rechenlauflegende, new System.Windows.Media.Media3D.Vector3D(caption_location.X, caption_location.Y, 0), null, 0));

            topOffset += rowHeight;

            // The frame height is (number of run rows + 2) * rowHeight. For example, 3 runs with
            // rowHeight 5 give 25.
            drawCalls.Add(new PolylineDrawCall(CreateLegendeRahmen(topOffset)));
        }

        private string CreateRechenlaufName(int rlNum)
        {
            // The three result-DB collections are indexed by the run number itself. The label is
            // the file name without extension, a star when the run is active, and the type in
            // brackets. For example, Lauf2.db, active, with type T gives "Lauf2* (T)".
            string rechenlaufName = System.IO.Path.GetFileNameWithoutExtension(DrawingManager.LaengsschnittWrapper.GetDefinedResultDBs()[rlNum]);
            bool isActive = DrawingManager.LaengsschnittWrapper.GetResultDBActiveState()[rlNum];
            string rlGLType = DrawingManager.LaengsschnittWrapper.GetResultDBGLType()[rlNum];
            return $"{rechenlaufName}{(isActive ? "*" : "")} ({rlGLType})";
        }

        private void DrawProfilLegende(DrawCalls drawCalls)
        {
            double col1And2Breite = UnitColWidth + DescriptionColWidth;

            TypEnum profilTypEnum = null;

            // Looks up the catalogue enum named "EProfiltyp" so that the display name of each
            // profile value can be read.
            foreach (TypEnum de in DrawingManager.Katalog.Enum)
            {
                if (de.Name == "EProfiltyp")
                {
                    profilTypEnum = de;
                    break;
                }
            }

            double rowHeight = DrawingManager.Measurements.RohrCellHeight;

            List<EProfiltyp> enumValuesToHandle;

            // Depending on LegendNurVerwProfile, the list holds every profile type except
            // Unbekannt, or only the types used by the edges in KantenRefs.
            if (!DrawingManager.Konfiguration.LegendNurVerwProfile)
            {
                enumValuesToHandle = Enum.GetValues(typeof(EProfiltyp)).Cast<EProfiltyp>().Where(pt => pt != EProfiltyp.Unbekannt).ToList();
            }
            else
            {
                enumValuesToHandle = GatherProfilTypen(DrawingManager.LaengsschnittWrapper.KantenRefs.ToList());
            }

            // Rows are stacked from y 0 towards the headline. Reversing puts the first listed type
            // next to the headline and the last one at y 0.
            enumValuesToHandle.Reverse();

            double topOffset = 0;
            double col1Width = col1And2Breite * 0.165;
            foreach (var profiltyp in enumValuesToHandle)
            {
                TypEnumWertepaar description = profilTypEnum.Wertepaar.Find(e => e.Wert == (int)profiltyp);

                // A type without a catalogue entry gets no row and adds no height.
                if (description != null)
                {
                    var profilkuerzel = ProfilKuerzel(profiltyp);
                    var profilbeschreibung = CreateDisplayName(profiltyp, description.DisplayName);

                    var col1InsertionPoint = CreateInsertionPoint(profilkuerzel, 0, topOffset, rowHeight);
                    var col2InsertionPoint = CreateInsertionPoint(profilbeschreibung, col1Width, topOffset, rowHeight);

                    drawCalls.Add(new TextDrawCall(profilkuerzel, new System.Windows.Media.Media3D.Vector3D(col1InsertionPoint.X, col1InsertionPoint.Y, 0), null, 0));
                    drawCalls.Add(new TextDrawCall(profilbeschreibung, new System.Windows.Media.Media3D.Vector3D(col2InsertionPoint.X, col2InsertionPoint.Y, 0), null, 0));

                    topOffset += rowHeight;
                }
            }

            // headline
            var headlineInsertionPointCol1 = CreateInsertionPoint(Laengsschnitt.Properties.Resources.Bezeichnung, 0, topOffset, rowHeight);
            var headlineInsertionPointCol2 = CreateInsertionPoint(Laengsschnitt.Properties.Resources.Beschreibung, col1Width, topOffset, rowHeight);

            drawCalls.Add(new TextDrawCall(Laengsschnitt.Properties.Resources.Bezeichnung, new System.Windows.Media.Media3D.Vector3D(headlineInsertionPointCol1.X, headlineInsertionPointCol1.Y, 0), null, 0));
            drawCalls.Add(new TextDrawCall(Laengsschnitt.Properties.Resources.Beschreibung, new System.Windows.Media.Media3D.Vector3D(headlineInsertionPointCol2.X, headlineInsertionPointCol2.Y, 0), null, 0));

            topOffset += rowHeight;

            // draw caption info?
            var legendeInsertionPoint = CreateInsertionPoint(Laengsschnitt.Properties.Resources.Profillegende, 0, topOffset, rowHeight);

            drawCalls.Add(new TextDrawCall(Laengsschnitt.Properties.Resources.Profillegende, new System.Windows.Media.Media3D.Vector3D(legendeInsertionPoint.X, legendeInsertionPoint.Y, 0), null, 0));

            topOffset += rowHeight;
            // Layout example: 3 rows with rowHeight 5 give type rows 0–15, headline 15–20, caption
            // 20–25 and bottomOffset 25.
            double bottomOffset = topOffset;

            // draw final polyline
            drawCalls.Add(new PolylineDrawCall(CreateLegendeRahmen(bottomOffset)));

            // draw inner lines
            drawCalls.Add(new LineDrawCall(new System.Windows.Media.Media3D.Vector3D(col1Width, 0, 0), new System.Windows.Media.Media3D.Vector3D(col1Width, bottomOffset - rowHeight, 0)));
            // The separator at col1Width spans the type rows and the headline but not the caption
            // row, so 0–20 in the example. This rule lies between the caption and the headline (y
            // 20), and the next one between the headline and the type rows (y 15).
            drawCalls.Add(new LineDrawCall(new System.Windows.Media.Media3D.Vector3D(0, bottomOffset - rowHeight, 0), new System.Windows.Media.Media3D.Vector3D(col1And2Breite, bottomOffset - rowHeight, 0)));
            drawCalls.Add(new LineDrawCall(new System.Windows.Media.Media3D.Vector3D(0, bottomOffset - 2 * rowHeight, 0), new System.Windows.Media.Media3D.Vector3D(col1And2Breite, bottomOffset - 2 * rowHeight, 0)));

        }

        /// <summary>
        /// Three types get fixed short codes here; every other type falls back to
        /// KanteProfilDO.ProfilKuerzel with its second argument set to true.
        /// </summary>
        private static string ProfilKuerzel(EProfiltyp profiltyp)
        {
            string retVal = null;
            switch (profiltyp)
            {
                case EProfiltyp.RechteckSohleGeneigt1zu1:
                    retVal = "MA";
                    break;
                case EProfiltyp.Druckrohrleitung:
                    retVal = "DL";
                    break;
                case EProfiltyp.Grabenprofil:
                    retVal = "GR";
                    break;
                default:
                    retVal = KanteProfilDO.ProfilKuerzel(profiltyp, true);
                    break;
            }
            return retVal;
        }
    }
}
