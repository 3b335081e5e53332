/*
 * Draws the graph of a longitudinal section into a block table record: node boxes, the pipe or
 * special structure between neighbouring nodes, ground lines, connection circles, water levels, a
 * height scale mark and two legend tables. Node row i becomes a SchachtCoordinates value, and pipe
 * row i-1 is drawn between node rows i-1 and i. Every height goes through AdjustHeight, so yOrigin
 * and scaleY should be set by Init(configuration), SetYAxisValues and Init(laengsschnitt) before
 * Create. Create's AddScale call sets the axis margin that the path needs. Water level entities
 * are collected and moved to the bottom of the draw order, and CreateHintergrund redraws nodes and
 * pipes as a scaled background.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Gips.Interface;
using Evdania.Acad.Std;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Evdania.IO;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using ColorMethod = Teigha.Colors.ColorMethod;
using Color = System.Drawing.Color;
using static Evdania.Gips.Properties.Resources;
using Document = Bricscad.ApplicationServices.Document;
using Evdania.Acad;

namespace Evdania.Gips
{
    /// <summary>
    /// Uses drawing helpers from GipsLaengsschnittDrawer, such as CreateText, AddLine, AddPolyline,
    /// AddLinkedEntity, ReadXData and TableIndent, and adds the graph's own state: display flags,
    /// scale values and the running maxima that line up the connection circles. One instance keeps
    /// this state between calls, so the order of Init, SetYAxisValues and Create matters.
    /// </summary>
    public class GipsLaengsschnittGraphDrawer : GipsLaengsschnittDrawer
    {
        /// <summary>
        /// Holds the ids of the water level lines, polylines and hatches added by
        /// AddRechenlaufGraphAsLine and AddRechenlaufGraphAsPolyline. AddLaengsschnittPath clears
        /// it first, and SetDraworder then moves the collected entities to the bottom so that pipes
        /// and nodes are drawn over them.
        /// </summary>
        private ObjectIdCollection _objectIdsWasserstandsEntities = new ObjectIdCollection();

        /// <summary>
        /// Switch for the connection circles and their labelled lines above each node. InitSettings
        /// sets it to false, and Init(configuration) replaces it from the configuration.
        /// </summary>
        private bool drawConnection;
        /// <summary>
        /// showProfiltyp, showConnectionHeight and showDiameter each add one value to a connection
        /// label in AddAnschlussText. Each one also makes its value mandatory: a row that lacks an
        /// enabled value gets no label at all.
        /// </summary>
        private bool showProfiltyp;
        private bool showConnectionHeight;
        private bool showDiameter;
        /// <summary>
        /// Set from the section data in Init(laengsschnitt). When true, AddLaengsschnittPath draws
        /// crossing pipe markers for every pipe it draws successfully.
        /// </summary>
        private bool showCrossings;
        /// <summary>
        /// When true, AddWasserstaende draws a 2-unit tick at each pipe end instead of a filled
        /// area between invert and water level.
        /// </summary>
        private bool shortWaterLevelMarks;
        /// <summary>
        /// Lets AddGelaendehoehenVerbindungslinien take ground heights from a loaded elevation
        /// model instead of drawing a straight line between the two node ground heights.
        /// </summary>
        private bool useDEM;
        /// <summary>
        /// Multiplies both the connection circle radius and the largest-diameter lift in
        /// AddAnschlussKreis, so the circles and their vertical position grow together.
        /// </summary>
        private double scalingFactorCircles;
        /// <summary>
        /// Fallback size, 2.0 from InitSettings, used where a node has no diameter. It serves for
        /// circle sizes, the circle lift, pipe marker widths and the offset of crossing labels.
        /// </summary>
        private double defaultDiameter;
        /// <summary>
        /// Horizontal space reserved left of the table indent for the scale label. AddScale
        /// overwrites the 5.25 default from the measured text size, and the axis line reaches this
        /// far past both ends.
        /// </summary>
        private double marginXAxis;
        private double distanceConnectionGraph;
        /// <summary>
        /// Vertical gap between the top of the profile legend and the bottom of the computing-run
        /// legend. The default is 12.0.
        /// </summary>
        private double distanceProfilToRechenlaufLegende;
        /// <summary>
        /// Height of one legend row, set to three times the configured text height in rows.
        /// </summary>
        private double captionHeigth;
        /// <summary>
        /// Largest scaled cover height over all nodes. DetermineHighestDH computes it, and
        /// AddAnschlussKreis uses it as the common circle base when circles are not placed on each
        /// node's own cover.
        /// </summary>
        private double HighestDH = double.MinValue;
        /// <summary>
        /// Largest node diameter seen by DetermineHighestDH, with defaultDiameter standing in for
        /// nodes without one. DetermineHighestDH does not reset it, so it keeps the maximum across
        /// all paths drawn by this instance. The value is not multiplied by scaleY.
        /// </summary>
        private double BiggestRadiusAnschlusskreis = double.MinValue;

        /// <summary>
        /// Set from the section data. When true, AddDeckelhoehenVerbindungslinien joins the cover
        /// heights of neighbouring nodes with a white line.
        /// </summary>
        private bool connectHeights;
        /// <summary>
        /// These two flags choose which legend tables AddCaptions draws. The computing-run legend
        /// is stacked above the profile legend only when both are on.
        /// </summary>
        private bool showComputingCaption;
        private bool showProfileCaption;
        /// <summary>
        /// When true, each node gets a marker at its centre for every pipe attached to it.
        /// </summary>
        private bool showConnections;

        /// <summary>
        /// Vertical exaggeration applied by AdjustHeight. It stays 1.0 until Init(configuration)
        /// accepts a HeightFactor in the range (0, 1000]. Horizontal distances are not multiplied
        /// by it.
        /// </summary>
        private double scaleY;

        private Color schachtColor;
        /// <summary>
        /// Colour of the lines from a connection circle toward the previous and the next node.
        /// InitSettings sets it to green.
        /// </summary>
        private Color rohrColor;
        /// <summary>
        /// Also the height at which AddLaengsschnittPath draws the horizontal axis line. Every
        /// node's vertical stem starts there, and AddScale prints this value.
        /// </summary>
        private double yAxxisPos; // Position der Höhenachse in m, z.B. 29.8 m
        /// <summary>
        /// AdjustHeight subtracts this from every height, so a height equal to yOrigin maps to
        /// drawing y 0.
        /// </summary>
        private double yOrigin; // Position des Ursprungs auf der Y-Achse (in absoluten Höhenwerten)

        /// <summary>
        /// The base constructor runs first. InitSettings then fills in the defaults that
        /// Init(configuration) may replace later.
        /// </summary>
        public GipsLaengsschnittGraphDrawer(GipsLaengsschnitt laengsschnitt)
            : base(laengsschnitt)
        {
            InitSettings();
        }

        /// <summary>
        /// Removes every entry from the document's UserData, not only the graph info key. Create
        /// calls it before drawing the path, so AddGraphInfoForRohr creates a fresh info object
        /// whose control point comes from the first pipe of this drawing.
        /// </summary>
        private void ClearDrawingInfo(Document doc)
        {
            if (doc != null && doc.UserData != null)
                doc.UserData.Clear();
        }

        /// <summary>
        /// Turns the lowest height into yOrigin through GipsLaengsschnittDO.CalcReferenzHeight.
        /// Call it before Init(GipsLaengsschnittDO), because that method compares the reference
        /// height with this yOrigin.
        /// </summary>
        public void SetYAxisValues(double yMin, double yMax)
        {
            yOrigin = GipsLaengsschnittDO.CalcReferenzHeight(yMin);
        }

        /// <summary>
        /// Rebuilds both indent vectors so the graph sits above the tables by distanceGraphTable
        /// plus the given table height. distanceGraphTable is computed in Init(configuration), so
        /// this call should follow it. Example: indentY 5, distanceGraphTable 2.25 and an offset of
        /// 20 give a y indent of 27.25.
        /// </summary>
        public void SetIndentionOffset(double tableHeightOffset)
        {
            vecIndent3d = new Vector3d(indentX, indentY + distanceGraphTable + tableHeightOffset, 0.0);
            vecIndent2d = new Vector2d(indentX, indentY + distanceGraphTable + tableHeightOffset);
        }

        /// <summary>
        /// Stores the configuration before calling the base Init. It then copies the display flags
        /// and derives legend and spacing sizes from TextHeightInRows.
        /// </summary>
        public override void Init(GipsLaengsschnittConfigurationDO configuration)
        {
            _configuration = configuration;
            base.Init(configuration);

            // A HeightFactor that is zero, negative or above 1000 leaves scaleY at its previous
            // value, which is 1.0 after InitSettings.
            if(configuration.HeightFactor > 0 && configuration.HeightFactor <= 1000)
                scaleY = configuration.HeightFactor;
            drawConnection = configuration.DrawConnection;
            showConnectionHeight = configuration.ShowConnectionHeight;
            showProfiltyp = configuration.ShowProfiltyp;
            showDiameter = configuration.ShowDiameter;
            shortWaterLevelMarks = configuration.ShortWaterLevelMarks;
            scalingFactorCircles = configuration.ScalingFactorCircles;
            useDEM = configuration.UseDigitalGroundModel;

            // The legend is 37 text heights wide: 25 for the graph columns plus 12 for the legend
            // columns. Example: TextHeightInRows 0.5 gives captionHeigth 1.5, captionWidth 12.5 +
            // 6 = 18.5, distanceCaptionTable about 3.08 and distanceGraphTable 2.25.
            double graphWidth = 25.0;
            double graphLegendeWidth = 12.0;
            double heightInRows =  configuration.TextHeightInRows;
            captionHeigth = heightInRows * 3.0;
            captionWidth = graphWidth * heightInRows + graphLegendeWidth * heightInRows;
            distanceCaptionTable = captionWidth / 6.0;
            distanceGraphTable = captionHeigth * 1.5; // Abstand zwischen Diagramm und Tabellen
        }

        /// <summary>
        /// Decides where the horizontal axis lies. With a reference height, the axis sits at that
        /// height, and yOrigin is lowered to it if yOrigin was higher, so the axis is not below
        /// drawing y 0. Example: yOrigin 30 with reference 28 gives yOrigin 28 and the axis at 28.
        /// Reference 35 keeps yOrigin 30 and puts the axis at (35 - 30) * scaleY. Without a
        /// reference height, the axis is yOrigin itself, which AdjustHeight maps to 0.
        /// </summary>
        public override void Init(GipsLaengsschnittDO laengsschnitt)
        {
            if (laengsschnitt.UseReferenzHeight && laengsschnitt.ReferenceHeight.HasValue)
            {
                double height = laengsschnitt.ReferenceHeight.Value;

                if (yOrigin > height)
                    yOrigin = height;

                yAxxisPos = height;
            }
            else
            {
                yAxxisPos = yOrigin;
            }

            // These display flags come from the section itself, unlike the configuration flags set
            // in Init(GipsLaengsschnittConfigurationDO).
            connectHeights = laengsschnitt.ConnectHeights;
            showComputingCaption = laengsschnitt.ShowComputingCaption;
            showProfileCaption = laengsschnitt.ShowProfileCaption;
            showConnections = laengsschnitt.ShowConnections;
            showCrossings = laengsschnitt.ShowCrossings;
        }

        /// <summary>
        /// The order of steps matters. The legends are drawn first. AddScale then measures the
        /// scale text and sets marginXAxis, which AddLaengsschnittPath needs for the axis line.
        /// UserData is cleared before the pipes write new graph info. Returns false as soon as a
        /// node or edge can not be drawn, and pathExtentsX receives the distance between the first
        /// and the last node.
        /// </summary>
        public override bool Create(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt, ref double pathExtentsX)
        {
            AddCaptions(trans, btr, dbLaengsschnitt);

            AddScale(trans, btr);

            ClearDrawingInfo(Laengsschnitt.GetDocument());

            DataTable tableSchaechte = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Schaechte.ToString()];
            DataTable tableRohre = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Rohre.ToString()];
            DataTable tableAnschluesse = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.HaltungenAnAnschlusspunkten.ToString()];
            // The water level table is optional. When it is missing, AddLaengsschnittPath skips
            // water levels for every pipe.
            DataTable tableWasserstaende = null;
            if (dbLaengsschnitt.Tables.Contains(EGipsLaengsschnittTables.Wasserstaende.ToString()))
                tableWasserstaende = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Wasserstaende.ToString()];

            return AddLaengsschnittPath(trans, btr, tableSchaechte, tableRohre, tableAnschluesse, tableWasserstaende, ref pathExtentsX);
        }

        /// <summary>
        /// Draws only the nodes and edges of a second section. They are stretched to span the
        /// foreground width pathExtentsX minus both offsets, unless dontScaleHg keeps the original
        /// distances. No legends, scale mark, circles, crossings or water levels are drawn, and
        /// marginXAxis is whatever the last AddScale call or InitSettings left.
        /// </summary>
        public bool CreateHintergrund(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt, double pathExtentsX, bool dontScaleHg, double offsetLinks, double offsetRechts)
        {
            DataTable tableSchaechteHg = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Schaechte.ToString()];
            DataTable tableRohreHg = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Rohre.ToString()];

            return AddLaengsschnittPathHintergrund(trans, btr, tableSchaechteHg, tableRohreHg, pathExtentsX, dontScaleHg, offsetLinks, offsetRechts);
        }

        /// <summary>
        /// Draws a downward-pointing triangle at the axis height, left of the first node, with the
        /// rotated axis height label above it. It also sets marginXAxis from the label's size.
        /// </summary>
        private void AddScale(Transaction trans, BlockTableRecord btr)
        {
            DBText captionText = CreateText();
            string value = FormatDouble(EGipsLaengsschnittColumns.HoeheVerzweigung, yAxxisPos);
            // The unit is the project's height reference system name, or "m" when that name is
            // empty or null.
            string unit = String.IsNullOrEmpty(Laengsschnitt.Projekt.Daten.Hoehenbezugssystem)?"m":Laengsschnitt.Projekt.Daten.Hoehenbezugssystem;
            captionText.TextString = value + " " + unit;
            captionText.Rotation = Math.PI / 2.0;
            
            // The text is rotated by 90 degrees, so the X extent of its bounds is its height, and
            // half of that is the size unit for the whole mark. Example: an extent of 1.0 gives a
            // unit of 0.5, marginXAxis 2.5, a triangle 1.5 high and 1.0 wide.
            double textHeightInIndex = (captionText.Bounds.Value.MaxPoint.X - captionText.Bounds.Value.MinPoint.X) / 2.0;
            marginXAxis = textHeightInIndex * 4.0 + 0.5;

            // The triangle is centred in the left margin. Its tip is at the scaled axis height,
            // and its base lies above the tip.
            double triangleMidPos = TableIndent - marginXAxis / 2.0;
            double triangleHeight = textHeightInIndex * 3.0;
            double triangleBase = AdjustHeight(yAxxisPos);

            List<Point2d> listOfPoints = new List<Point2d> { new Point2d(triangleMidPos, triangleBase), new Point2d(triangleMidPos - textHeightInIndex, triangleBase + triangleHeight), new Point2d(triangleMidPos + textHeightInIndex, triangleBase + triangleHeight) };
            // The using block disposes the polyline once AddPolyline has added it; nothing else is
            // done with the polyline.
            using (var triangle = AddPolyline(trans, btr, listOfPoints, null, GipsLaengsschnittLayer.Annotation, true))
            {}

            captionText.VerticalMode = TextVerticalMode.TextVerticalMid;
            captionText.HorizontalMode = TextHorizontalMode.TextLeft;
            // The label is vertically centred on the triangle's axis, and its alignment point lies
            // half a triangle height above the triangle's top edge. Because the text is rotated,
            // left alignment makes it run upward from that point.
            captionText.AlignmentPoint = CreatePoint3dIntended(triangleMidPos , triangleBase + triangleHeight + triangleHeight / 2);
            captionText.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.Annotation);

            btr.AppendEntity(captionText);
            trans.AddNewlyCreatedDBObject(captionText, true);
            captionText.Dispose();
        }

        /// <summary>
        /// Stacks the legends from y 0 upward. The profile legend returns its total height, and the
        /// computing-run legend starts that height plus distanceProfilToRechenlaufLegende higher.
        /// Example: a profile legend 15 high puts the bottom of the run legend at 27. Without a
        /// profile legend, the run legend starts at 0.
        /// </summary>
        private void AddCaptions(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt)
        {
            double grenzeLegende = 0.0;
            if (showProfileCaption)
            {
                AddProfilLegende(trans, btr, ref grenzeLegende, dbLaengsschnitt);
                grenzeLegende += distanceProfilToRechenlaufLegende;
            }
            if (showComputingCaption)
            {
                AddRechenlaufLegende(trans, btr, grenzeLegende);
            }
        }

        /// <summary>
        /// Builds the profile legend from the bottom up: one row per profile type, then a header
        /// row, a vertical column separator, a title and a border. The total height is returned
        /// through tableHeigth. If the editor catalog has no "EProfiltyp" enum, nothing is drawn
        /// and the height is 0.
        /// </summary>
        private void AddProfilLegende(Transaction trans, BlockTableRecord btr, ref double tableHeigth, DataSet dbLaengsschnitt)
        {
            List<string> verwendeteProfileKuerzelliste = new List<string>();

            // When only used profiles are wanted, collects the profile short codes of all pipe
            // rows. Rows with an empty code are ignored.
            if (_configuration.ZeigeNurVerwendeteProfile)
            {
                foreach (DataRow currentRow in dbLaengsschnitt.Tables[EGipsLaengsschnittTables.Rohre.ToString()].Rows)
                {
                    string profil = "";
                    RowAccessor.ReadValue(currentRow, EGipsLaengsschnittColumns.Profilkuerzel.ToString(), ref profil);
                    if (!string.IsNullOrEmpty(profil))
                    {
                        verwendeteProfileKuerzelliste.Add(profil);
                    }
                }
            }

            TypEnum enumProfiltyp = null;
            // Finds the catalog enum whose value pairs supply the row descriptions. The first enum
            // named "EProfiltyp" is used.
            foreach (TypEnum enum_ in EditorManager.Manager.Katalog.Enum)
            {
                if (enum_.Name == "EProfiltyp")
                {
                    enumProfiltyp = enum_;
                    break;
                }
            }
            if (enumProfiltyp != null)
            {
                // Bei der Profillegende hört die Nummerierung mit der 1 auf
                List<EProfiltyp> pTypenReversed = new List<EProfiltyp>();
                // All enum values except Unbekannt are collected and then reversed, because rows
                // are stacked from the bottom up. The last enum value becomes the lowest row, and
                // the first value ends up directly under the header.
                foreach (EProfiltyp profiltyp in Enum.GetValues(typeof(EProfiltyp)))
                {
                    if (profiltyp != EProfiltyp.Unbekannt)
                    {
                        pTypenReversed.Add(profiltyp);
                    }
                }
                pTypenReversed.Reverse();

                double indexSpalte = 0.0; //  die Spalte mit der Nummer/Index des Profils
                double tableIndent = indexSpalte;
                // Both columns use a width of one eighth of the caption width. The first column
                // holds the short code, and the description column starts where the first one
                // ends.
                double columnWith = CaptionWidth * 0.125;
                foreach (EProfiltyp profiltyp in pTypenReversed)
                {
                    string profilKuerzel = GipsProfilKuerzel(profiltyp);

                    // The match is a substring test: a used code that contains "MA" counts as a
                    // use of the type whose code is "MA". With the filter on and no pipe rows,
                    // every type is skipped.
                    if(_configuration.ZeigeNurVerwendeteProfile && !verwendeteProfileKuerzelliste.Any(prof => prof.Contains(profilKuerzel)))
                        continue;

                    // A type without a value pair in the catalog gets no row, so the rows counted
                    // into the height are exactly the rows drawn.
                    TypEnumWertepaar enumWertepaar = enumProfiltyp.Wertepaar.Find(delegate(TypEnumWertepaar e) { return e.Wert == (int)profiltyp; });
                    if (enumWertepaar != null)
                    {
                        AddCaptionText(trans, btr, profilKuerzel, indexSpalte, columnWith, tableIndent, captionHeigth);
                        AddCaptionText(trans, btr, CreateDisplayName(profiltyp, enumWertepaar.DisplayName), columnWith, tableIndent, captionHeigth); // Beschriftung
                        // Each row moves the next one up by captionHeigth.
                        tableIndent += captionHeigth;
                    }
                }
                // Kopfzeile einfügen
                AddCaptionLine(trans, btr, tableIndent);
                // The header row sits directly above the last profile row.
                AddCaptionText(trans, btr, SpalteProfilLegendeNr, indexSpalte, columnWith, tableIndent, captionHeigth);
                AddCaptionText(trans, btr, SpalteProfilLegendeBeschreibung, columnWith, tableIndent, captionHeigth);
                tableIndent += captionHeigth;

                // The separator runs from y 0 to the top of the header, on the boundary between
                // the code column and the description column.
                AddVerticalLine(trans, btr, columnWith, indexSpalte, tableIndent, Color.Empty, GipsLaengsschnittLayer.Legende);

                AddCaptionTitle(trans, btr, TitelProfilLegende, tableIndent, captionHeigth);
                AddCaptionBorder(trans, btr, indexSpalte, tableIndent + captionHeigth);

                // The reported height includes the title row, which AddCaptionTitle places at
                // tableIndent.
                tableHeigth = tableIndent + captionHeigth;
            }
            else
            {
                tableHeigth = 0;
            }
        }

        /// <summary>
        /// Three types get fixed short codes here, and every other type uses
        /// KanteProfilDO.ProfilKuerzel with true as its second argument. The result is both the
        /// text of the first legend column and the key compared with the used pipe codes.
        /// </summary>
        private static string GipsProfilKuerzel(EProfiltyp profiltyp)
        {
            string rv = null;

            switch (profiltyp)
            {
                case EProfiltyp.MaulProfil: rv = "MA"; break;
                case EProfiltyp.DorischesMaulprofil: rv = "DL"; break;
                case EProfiltyp.GrabenProfil1: rv = "GR"; break;
                default: rv = KanteProfilDO.ProfilKuerzel(profiltyp, true); break;
            }

            return rv;
        }

        /// <summary>
        /// Draws the computing-run legend starting at yBottom. It begins with an explanation row,
        /// then adds a block of rows for each run, then a title and a border. Each run block has a
        /// sample line in the narrow first column and the run's text beside it. With a null or
        /// empty run dictionary, only the explanation, title and border appear.
        /// </summary>
        private void AddRechenlaufLegende(Transaction trans, BlockTableRecord btr, double yBottom)
        {
            double tableHeigth = yBottom;
            Dictionary<short, GipsRechenlaufDO> rechenlauefe = Laengsschnitt.Rechenlauefe;

            AddCaptionLine(trans, btr, tableHeigth);
            AddCaptionText(trans, btr, ErklaerungComputingLegende, 0, tableHeigth, captionHeigth);
            tableHeigth += captionHeigth;
            if (rechenlauefe != null && rechenlauefe.Count > 0)
            {
                double columnWidth = CaptionWidth * 0.125;
                // Example: CaptionWidth 18.5 gives a columnWidth of 2.3125, a spacing of about
                // 0.29 and about 15.9 units of allowed text width.
                double verticalLineSpacing = columnWidth * 0.125;
                double allowedWidth = CaptionWidth - columnWidth - verticalLineSpacing;

                // Jedem Rechenlauf wird die Anzahl seiner Zeilen zugeordnet.
                // Die Anzahl der Zeilen ist von der länge des Textes und der Nummer des Rechenlaufs abhängig.

                Dictionary<short, short> rechenlaufLines = new Dictionary<short, short>();
                // The row counts must be known before drawing, because the runs are laid out from
                // the top of the block downward.
                int lines = CalculateRechenlaufLines(allowedWidth, rechenlauefe, rechenlaufLines);
                
                AddCaptionLine(trans, btr, tableHeigth);
                tableHeigth += lines * captionHeigth;

                double currentTableHeight = tableHeigth;
                // Iterates the same dictionary that CalculateRechenlaufLines used, so each key
                // finds its row count in rechenlaufLines.
                foreach (KeyValuePair<short, GipsRechenlaufDO> rechenlaufPair in rechenlauefe)
                {
                    short lineCount = rechenlaufLines[rechenlaufPair.Key];

                    if (lineCount > 0)
                    {
                        // Moves down by the run's rows and centres the sample line within them.
                        // Example: captionHeigth 1.5, a top at 10 and two rows give a block bottom
                        // of 7 and a sample line at 8.5.
                        currentTableHeight -= captionHeigth * lineCount;
                        double graphHeight = currentTableHeight + captionHeigth * lineCount / 2.0;

                        // The sample line uses the run key as its graph number. It therefore gets
                        // the colour and line type that GetGraphAttributes returns for that
                        // number.
                        AddRechenlaufGraphAsLine(trans, btr, verticalLineSpacing, columnWidth - verticalLineSpacing, graphHeight, graphHeight, rechenlaufPair.Key, false);

                        string description = GetRechenlaufText(rechenlaufPair.Value.Rechenlauf, rechenlaufPair.Value.Schriftband);

                        // A single-row run is written as one text, and a longer run is split into
                        // equal chunks by AddRechenlaufTexts.
                        if (lineCount == 1)
                        {
                            AddRechenlaufText(trans, btr, description, columnWidth, currentTableHeight, captionHeigth);
                        } 
                        else
                        {
                            AddRechenlaufTexts(trans, btr, description, lineCount, columnWidth, currentTableHeight, captionHeigth);
                        }
                    }
                }

                // The column separator spans all run rows, from the top of the block down to the
                // bottom of the last run drawn.
                AddVerticalLine(trans, btr, columnWidth, tableHeigth, currentTableHeight, Color.Empty, GipsLaengsschnittLayer.Legende);
            }

            // The title and border are drawn even without runs. The border covers everything from
            // yBottom to the top of the title row.
            AddCaptionTitle(trans, btr, TitelComputingLegende, tableHeigth, captionHeigth);
            AddCaptionBorder(trans, btr, yBottom, tableHeigth + captionHeigth);
        }

        /// <summary>
        /// Splits the description into `lines` chunks of ceil(length / lines) characters each. The
        /// chunks are written from the top row downward, and every chunk except the last gets a
        /// trailing hyphen. Example: 25 characters on 3 rows give chunks of 9, 9 and 7 characters
        /// at y + 2h, y + h and y. Any exception is caught and ends the loop, and the rows already
        /// written stay in place.
        /// </summary>
        private void AddRechenlaufTexts(Transaction trans, BlockTableRecord btr, string description, short lines, double x, double y, double columnHeight)
        {
            short countDown = lines;
            int current = 0;
            int step = 0;
            try
            {
                double stepDouble = description.Length / (double)lines;
                countDown--;
                step = Convert.ToInt32(Math.Ceiling(stepDouble));
                while (countDown >= 0)
                {
                    // Math.Min shortens the final chunk to the characters that remain.
                    string text = description.Substring(current, Math.Min(step, description.Length - current));
                    if (countDown != 0) //last row without hypen
                    {
                        text += "-";
                    }
                    // The row offset uses captionHeigth, so these rows line up with the legend
                    // rows counted by CalculateRechenlaufLines.
                    AddRechenlaufText(trans, btr,  text, x, y + countDown * captionHeigth, captionHeigth);
                    current += step;
                    countDown--;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes one left-aligned text that starts DistanceTextVerticalLine to the right of x and
        /// is vertically centred in a row of height columnHeight.
        /// </summary>
        private void AddRechenlaufText(Transaction trans, BlockTableRecord btr, string description, double x, double y, double columnHeight)
        {
            DBText text = CreateText();
            text.TextString = description;
            text.HorizontalMode = TextHorizontalMode.TextLeft;
            text.VerticalMode = TextVerticalMode.TextVerticalMid;
            text.AlignmentPoint = CreatePoint3dIntended(x + DistanceTextVerticalLine, y + (columnHeight / 2));
            btr.AppendEntity(text);
            trans.AddNewlyCreatedDBObject(text, true);
            text.Dispose();
        }

        /// <summary>
        /// Berechnet die für den Rechenlauf benötigte Anzahl an Tabellenzeilen.
        /// </summary>
        private int CalculateRechenlaufLines(double allowedWidth, Dictionary<short, GipsRechenlaufDO> rechenlauefe, Dictionary<short, short> rechenlaufLines)
        {
            // Fills rechenlaufLines with the row count of each run and returns the sum of all
            // counts. rechenlaufLines must not already hold any of the keys, because
            // Dictionary.Add throws on a duplicate key. The text object here is used only for
            // measuring and is disposed without being added to the drawing.
            int lines = 0;
            DBText measureText = CreateText();
            foreach (KeyValuePair<short, GipsRechenlaufDO> rechenlaufPair in rechenlauefe)
            {
                string description = GetRechenlaufText(rechenlaufPair.Value.Rechenlauf, rechenlaufPair.Value.Schriftband);
                short currentLines = GetNumberOfLines(measureText, description, allowedWidth);
                rechenlaufLines.Add(rechenlaufPair.Key, currentLines);
                lines += currentLines;
            }

            measureText?.Dispose();
            return lines;
        }

        /// <summary>
        /// Shows only the file name part of the run path, and keeps the whole string if
        /// Path.GetFileName throws. It then appends "(max)", followed by "*" when schriftband is
        /// set or a space otherwise. Example: "runs\a.out" with schriftband true becomes
        /// "a.out(max)*".
        /// </summary>
        private static string GetRechenlaufText(string rechenlauf, bool schriftband)
        {
            string name = rechenlauf;
            try
            {
                name = System.IO.Path.GetFileName(rechenlauf);
            }
            catch (Exception) { }
            return string.Format("{0}(max){1}", name, (schriftband ? "*" : " "));
        }

        /// <summary>
        /// Builds the text for the description column. The two Maul types and the six Graben types
        /// get the catalog short code, a fixed description of the sole shape and the measurement
        /// part of the display name. Other types show the part before "(B", or the whole name if
        /// there is no "(B". Example: "Kreis (B=300)" for another type becomes "Kreis".
        /// </summary>
        private static string CreateDisplayName(EProfiltyp pt, string displayName)
        {
            string profilKuerzel;
            string bemerkungen;
            string displayString;
            switch (pt)
            {
                case EProfiltyp.MaulProfil:
                case EProfiltyp.DorischesMaulprofil:
                    CutDisplayName(displayName, out profilKuerzel, out bemerkungen);
                    displayString = string.Format("{0} {1} {2}", KanteProfilDO.ProfilKuerzel(pt, true), KurzbeschreibungGeneigteSohle, bemerkungen);
                    break;
                case EProfiltyp.GrabenProfil1:
                case EProfiltyp.GrabenProfil2:
                case EProfiltyp.GrabenProfil3:
                case EProfiltyp.GrabenProfil4:
                case EProfiltyp.GrabenProfil5:
                case EProfiltyp.GrabenProfil6:
                    CutDisplayName(displayName, out profilKuerzel, out bemerkungen);
                    displayString = string.Format("{0} {1} {2}", KanteProfilDO.ProfilKuerzel(pt, true), KurzbeschreibungGeneigteHorizontaleSohle, bemerkungen);
                    break;
                default:
                    if (CutDisplayName(displayName, out profilKuerzel, out bemerkungen))
                    {
                        displayString = profilKuerzel;
                    }
                    else
                    {
                        displayString = displayName;
                    }
                    break;
            }
            return displayString;
        }

        /// <summary>
        /// Splits the name at the first "(B" when a ')' follows it. profile is the text before "(B"
        /// minus one character, and measures is everything from "(B" on. Example: "Kreis (B=300)"
        /// gives "Kreis" and "(B=300)". Without a match, both outputs stay empty and false is
        /// returned.
        /// </summary>
        private static bool CutDisplayName(string displayName, out string profile, out string measures)
        {
            bool found = false;
            profile = "";
            measures = "";
            int endOfProfile = displayName.IndexOf("(B");
            if (endOfProfile != -1 && displayName.IndexOf(')', endOfProfile) != -1)
            {
                found = true;
                profile = displayName.Substring(0, endOfProfile - 1);
                measures = displayName.Substring(endOfProfile);
            }
            return found;
        }

        /// <summary>
        /// Finds the highest scaled cover level and the largest node diameter over all nodes. Both
        /// are used to align connection circles at one common height. Rows without coordinates
        /// are skipped.
        /// </summary>
        private void DetermineHighestDH(DataTable tableSchaechte)
        {
            // Alle Schächte iterieren um ihre DeckelHoehe und den Radius des Anschlussreises zu bestimmen

            HighestDH = double.MinValue;

            // The offsets are zero because only heights and diameters are read here. HighestDH is
            // stored in drawing units after AdjustHeight, while the diameter maximum stays in the
            // original units.
            for (int i = 0; i < tableSchaechte.Rows.Count; i++)
            {
                SchachtCoordinates? currentCoordinates = CreateSchachtCoordinates(tableSchaechte.Rows[i], 0.0, 0.0);
                if (!currentCoordinates.HasValue)
                    continue;

                HighestDH = Math.Max(AdjustHeight(currentCoordinates.Value.DeckelHoehe), HighestDH);
                BiggestRadiusAnschlusskreis = Math.Max(currentCoordinates.Value.HasDiameter ? currentCoordinates.Value.Diameter : defaultDiameter, BiggestRadiusAnschlusskreis);
            }
        }

        /// <summary>
        /// Main drawing loop. The offsets shift every node distance, and the loop stops at the
        /// first node or edge that fails, which makes the method return false. The node and pipe
        /// tables must be aligned: edge row i-1 connects node rows i-1 and i, so the pipe table
        /// needs one row for each node after the first.
        /// </summary>
        private bool AddLaengsschnittPath(Transaction trans, BlockTableRecord btr, DataTable tableSchaechte, DataTable tableRohre, DataTable tableAnschluesse, DataTable tableWasserstaende, ref double pathExtentsX, double offsetLinks = 0.0, double offsetRechts = 0.0)
        {
            // Clearing first means SetDraworder moves only the entities drawn by this call, not
            // the legend sample lines that AddCaptions added earlier.
            _objectIdsWasserstandsEntities.Clear();
            bool b = true;
            SchachtCoordinates? previousCoordinates = null;
            SchachtCoordinates? currentCoordinates = null;

            // Must run before the loop, because every connection circle uses HighestDH and
            // BiggestRadiusAnschlusskreis.
            DetermineHighestDH(tableSchaechte);

            // pathExtentsX is written only when both end nodes can be read; otherwise the caller's
            // value stays. TableIndent and offsetLinks are part of both distances and cancel out:
            // nodes at 10 and 250 give 240.
            SchachtCoordinates? firstCoordinates = CreateSchachtCoordinates(tableSchaechte.Rows[0], offsetLinks, offsetRechts);
            SchachtCoordinates? lastCoordinates = CreateSchachtCoordinates(tableSchaechte.Rows[tableSchaechte.Rows.Count - 1], offsetLinks, offsetRechts);
            if (firstCoordinates.HasValue && lastCoordinates.HasValue)
                pathExtentsX = Math.Abs(lastCoordinates.Value.Entfernung - firstCoordinates.Value.Entfernung);

            for (int i = 0; i < tableSchaechte.Rows.Count && b; i++)
            {
                // previousCoordinates holds the node from the last pass; it is null on the first
                // pass.
                previousCoordinates = currentCoordinates;
                currentCoordinates = CreateSchachtCoordinates(tableSchaechte.Rows[i], offsetLinks, offsetRechts);

                // AddSchacht returns false for a null value, unreadable object data or an
                // unreadable colour, and that ends the whole loop.
                if (AddSchacht(trans, btr, tableSchaechte.Rows[i], currentCoordinates, false))
                {
                    if (previousCoordinates.HasValue && currentCoordinates.HasValue)
                    {
                        // Edge row i-1 joins node i-1 to node i. Its result becomes the loop
                        // condition, so a failed edge stops the drawing.
                        b = AddKante(trans, btr, tableRohre.Rows[i - 1], previousCoordinates, currentCoordinates, false);
                        if (b)
                        {
                            AddDeckelhoehenVerbindungslinien(trans, btr, previousCoordinates, currentCoordinates);

                            // Water levels are looked up only for pipes whose object class is
                            // ttccconduit, and only when the water level table exists. A false
                            // result from that lookup also stops the loop.
                            short objectClass = -1;
                            RowAccessor.ReadValue(tableRohre.Rows[i - 1], EGipsLaengsschnittColumns.Class.ToString(), ref objectClass);

                            if (tableWasserstaende != null && objectClass == (short)Gips7Classes.ttccconduit)
                            {
                                b = AddWasserstaende(trans, btr, tableRohre.Rows[i - 1], tableWasserstaende, previousCoordinates, currentCoordinates);
                            }

                            // Crossing markers are placed relative to the start node of this edge.
                            if (showCrossings)
                            {
                                AddKreuzendeHaltungen(trans, btr, tableRohre.Rows[i-1], previousCoordinates.Value, tableAnschluesse);
                            }
                        }
                    }

                    // The circle is drawn here for the previous node, one pass late, and even when
                    // the edge just failed. The last node gets its circle after the loop.
                    if (previousCoordinates.HasValue && currentCoordinates.HasValue)
                    {
                        AddAnschlussKreisHaltungen(trans, btr, previousCoordinates, tableAnschluesse);
                    }
                }
                else
                {
                    b = false;
                }
            }

            // After a complete run, the last node gets its circle. The axis line is then drawn at
            // the scaled axis height, from marginXAxis left of the table indent to marginXAxis
            // past the last node centre.
            if (currentCoordinates.HasValue && b)
            {
                AddAnschlussKreisHaltungen(trans, btr, currentCoordinates, tableAnschluesse);
                AddHorizontalLine(trans, btr, TableIndent - marginXAxis, currentCoordinates.Value.Mitte + marginXAxis, AdjustHeight(yAxxisPos), Color.Empty, GipsLaengsschnittLayer.GraphStruktur);
            }

            // The draw order is changed only when water level entities were drawn.
            if(_objectIdsWasserstandsEntities.Count > 0)
                SetDraworder(trans, btr.Database);

            return b;
        }

        /// <summary>
        /// Moves the collected water level entities to the bottom of the model space draw order so
        /// that the other graph entities cover them. The model space record is looked up through
        /// the block table of btr's database.
        /// </summary>
        private void SetDraworder(Transaction trans, Database db)
        {
            BlockTable btr = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
            BlockTableRecord modelSpace = trans.GetObject(btr[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
            var drawOrder = trans.GetObject(modelSpace.DrawOrderTableId, OpenMode.ForWrite) as DrawOrderTable;
            drawOrder.MoveToBottom(_objectIdsWasserstandsEntities);
        }

        /// <summary>
        /// Background version of AddLaengsschnittPath: it draws only nodes and edges, in the
        /// background colour and layer. Returns false early when the first or the last node can not
        /// be read.
        /// </summary>
        private bool AddLaengsschnittPathHintergrund(Transaction trans, BlockTableRecord btr, DataTable tableSchaechte, DataTable tableRohre, double breiteVordergrund, bool dontScaleHg, double offsetLinks = 0.0, double offsetRechts = 0.0)
        {
            bool b = true;
            SchachtCoordinates? previousCoordinates = null;
            SchachtCoordinates? currentCoordinates = null;

            SchachtCoordinates? firstCoordinates = CreateSchachtCoordinates(tableSchaechte.Rows[0], 0.0, 0.0);
            SchachtCoordinates? lastCoordinates = CreateSchachtCoordinates(tableSchaechte.Rows[tableSchaechte.Rows.Count - 1], 0.0, 0.0);
            if (!firstCoordinates.HasValue || !lastCoordinates.HasValue)
                return false;
            // Width of the background section without offsets. The space left for it in the
            // foreground is divided by this width to get the scale factor.
            double  breiteHintergrund = Math.Abs(lastCoordinates.Value.Entfernung - firstCoordinates.Value.Entfernung);

            // Example: a foreground width of 240, offsets of 10 and 20 and a background width of
            // 105 give a factor of (240 - 30) / 105 = 2.0.
            double faktorHg = (breiteVordergrund - offsetLinks - offsetRechts) / breiteHintergrund;

            if(dontScaleHg)
                faktorHg = 1.0;

            for (int i = 0; i < tableSchaechte.Rows.Count && b; i++)
            {
                previousCoordinates = currentCoordinates;
                // CreateSchachtCoordinates adds offsetLinks before it multiplies by the factor, so
                // the left offset is stretched too. Example: distance 0, offset 10 and factor 2
                // give 20 before TableIndent is added.
                currentCoordinates = CreateSchachtCoordinates(tableSchaechte.Rows[i], offsetLinks, offsetRechts, faktorHg);

                if (AddSchacht(trans, btr, tableSchaechte.Rows[i], currentCoordinates, true))
                {
                    if (previousCoordinates.HasValue && currentCoordinates.HasValue)
                    {
                        // Edges are drawn with hintergrund set to true, which gives them colour
                        // index 256 and the background layer.
                        b = AddKante(trans, btr, tableRohre.Rows[i-1], previousCoordinates, currentCoordinates, true);
                        if(b)
                            AddDeckelhoehenVerbindungslinien(trans, btr, previousCoordinates, currentCoordinates);
                    }
                }
                else
                {
                    b = false;
                }
            }

            if (currentCoordinates.HasValue && b)
            {
                // Same axis line as in the foreground, reaching marginXAxis past the last
                // background node.
                AddHorizontalLine(trans, btr, TableIndent - marginXAxis, currentCoordinates.Value.Mitte + marginXAxis, AdjustHeight(yAxxisPos), Color.Empty, GipsLaengsschnittLayer.GraphStruktur);
            }

            return b;
        }

        /// <summary>
        /// Expects a node with a value; both callers check HasValue first. drawConnection adds the
        /// circle and the labelled lines to the connection points. showConnections adds a marker at
        /// the node centre for each attached pipe. Both can be on at the same time.
        /// </summary>
        private void AddAnschlussKreisHaltungen(Transaction trans, BlockTableRecord btr, SchachtCoordinates? currentCoordinates, DataTable tableAnschluesse)
        {
            if (drawConnection)
            {
                //Anschlusskreis zeichnen
                AddAnschlussKreis(trans, btr, currentCoordinates.Value);

                //Anschlusskreis Beschriftung
                AddAnschlussKreisHaltungen(trans, btr, currentCoordinates.Value, tableAnschluesse);
            }

            if (showConnections)
            {
                AddAnschlussHaltungen(trans, btr, currentCoordinates.Value, tableAnschluesse);
            }
        }

        /// <summary>
        /// Draws a circle above the node. It also draws two short lines from the circle centre to
        /// its edge, pointing in plan toward the previous node and the next node.
        /// </summary>
        private void AddAnschlussKreis(Transaction trans, BlockTableRecord btr, SchachtCoordinates coordinates)
        {
            // The circle radius is set to the node diameter, or defaultDiameter, multiplied by
            // scalingFactorCircles.
            double diameter = (coordinates.HasDiameter ? coordinates.Diameter : defaultDiameter) * scalingFactorCircles;

            // The base height is either this node's scaled cover height or the common HighestDH,
            // which puts all circles on one line.
            double anschlussKreisY =  _configuration.AnschlusskreisAufDeckelhoehe ? AdjustHeight(coordinates.DeckelHoehe) : HighestDH;

            // The centre is lifted by 0.075 * scaleY plus the largest diameter times
            // scalingFactorCircles. Example: base 20, scaleY 10, largest diameter 2 and factor 1
            // put the centre at 20 + 0.75 + 2 = 22.75.
            Point2d position = new Point2d(coordinates.Mitte, anschlussKreisY + 0.075 * scaleY + BiggestRadiusAnschlusskreis * scalingFactorCircles);
            Circle circle = new Circle();
            circle.Center = CreatePoint3dIntended(position.X, position.Y);
            // Colour index 7 is fixed and does not depend on the node colour.
            circle.ColorIndex = 7;
            circle.Radius = diameter;
            circle.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.Annotation);
            btr.AppendEntity(circle);
            trans.AddNewlyCreatedDBObject(circle, true);
            circle.Dispose();

            // The directions come from real plan coordinates, from Coordinates to PreviousPoint
            // and from Coordinates to NextPoint. Each line is drawn only if the row held that
            // neighbour point.
            if (coordinates.PreviousPoint.HasValue)
            {
                Point2d start = CalcIntersectionWithCircle(position, diameter, coordinates.Coordinates, coordinates.PreviousPoint.Value);

                // rohrColor is green, set by InitSettings.
                AddLine(trans, btr, position.X, start.X, position.Y, start.Y, rohrColor, GipsLaengsschnittLayer.Annotation);
            }

            if (coordinates.NextPoint.HasValue)
            {
                Point2d start = CalcIntersectionWithCircle(position, diameter, coordinates.Coordinates, coordinates.NextPoint.Value);

                AddLine(trans, btr, position.X, start.X, position.Y, start.Y, rohrColor, GipsLaengsschnittLayer.Annotation);
            }
        }

        /// <summary>
        /// Handles every connection row whose Schacht column equals this node's id. For each one it
        /// draws a line from the circle centre to the circle edge in the plan direction of the
        /// connection point, coloured by the row's Anschlussindex, and a label just beyond the
        /// edge. Rows without an index or without coordinates are skipped.
        /// </summary>
        private void AddAnschlussKreisHaltungen(Transaction trans, BlockTableRecord btr, SchachtCoordinates currentCoordinates, DataTable tableAnschluesse)
        {
            double diameter = (currentCoordinates.HasDiameter ? currentCoordinates.Diameter : defaultDiameter) * scalingFactorCircles;

            double anschlussKreisY = _configuration.AnschlusskreisAufDeckelhoehe ? AdjustHeight(currentCoordinates.DeckelHoehe) : HighestDH;

            Point2d position = new Point2d(currentCoordinates.Mitte, anschlussKreisY + 0.075 * scaleY + BiggestRadiusAnschlusskreis * scalingFactorCircles);
            // The filter compares the Schacht column with the numeric id, so the value needs no
            // quoting.
            string filter = EGipsLaengsschnittColumns.Schacht.ToString() + " = " + currentCoordinates.Id;
            DataRow[] anschlussRows = tableAnschluesse.Select(filter);

            if (anschlussRows != null)
            {
                for (int i = 0; i < anschlussRows.Length; i++)
                {
                    short? anschlussIndex = null;
                    if (RowAccessor.ReadValue(anschlussRows[i], EGipsLaengsschnittColumns.Anschlussindex.ToString(), ref anschlussIndex))
                    {
                        double xAnschluss = 0.0;
                        double yAnschluss = 0.0;
                        if (RowAccessor.ReadPointCoords(anschlussRows[i], EGipsLaengsschnittColumns.RealX.ToString(), EGipsLaengsschnittColumns.RealY.ToString(), ref xAnschluss, ref yAnschluss))
                        {
                            Point2d start = CalcIntersectionWithCircle(position, diameter, currentCoordinates.Coordinates, new Point2d(xAnschluss, yAnschluss));
                            Line line = CreateLine(position.X, start.X, position.Y, start.Y, anschlussIndex, GipsLaengsschnittLayer.Annotation);

                            btr.AppendEntity(line);
                            trans.AddNewlyCreatedDBObject(line, true);
                            line.Dispose();

                            // The label point lies DistanceTextHorizontalLine further out in the
                            // same direction, so the text starts outside the circle.
                            Point2d textPos = CalcIntersectionWithCircle(position, diameter + DistanceTextHorizontalLine, currentCoordinates.Coordinates, new Point2d(xAnschluss, yAnschluss));
                            AddAnschlussText(trans, btr, position, textPos, anschlussRows[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a label from the name and, where their switches are on, the diameter, the profile
        /// type and the invert height. Each enabled value must be readable, or no label is drawn.
        /// The name comes first when the label lies right of the circle centre and last otherwise,
        /// so the name is always next to the circle. Example with diameter and height on and the
        /// label on the left: "300 101.25 S12".
        /// </summary>
        private bool AddAnschlussText(Transaction trans, BlockTableRecord btr, Point2d center, Point2d textPoint, DataRow row)
        {
            bool found = false;

            string name = "";
            if (RowAccessor.ReadName(row, EGipsLaengsschnittColumns.Objektname.ToString(), ref name))
            {
                double diameter = 0;
                if (!showDiameter || RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.InnenDurchmesserPofil.ToString(), ref diameter))
                {
                    string profiletype = "";
                    if (!showProfiltyp || RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Profiltyp.ToString(), ref profiletype))
                    {
                        double schachtsohle = 0;
                        if (!showConnectionHeight || RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.HoeheSchachtsohleSehoe.ToString(), ref schachtsohle))
                        {
                            found = true;
                            StringBuilder sb = new StringBuilder();
                            char separator = ' ';
                            bool startsLeft = center.X <= textPoint.X;

                            if(startsLeft)
                            {
                                sb.Append(name);
                                sb.Append(separator);
                            }
                            if(showDiameter)
                            {
                                sb.Append(diameter);
                                sb.Append(separator);
                            }
                            if(showProfiltyp)
                            {
                                sb.Append(profiletype);
                                sb.Append(separator);
                            }
                            if(showConnectionHeight)
                            {
                                sb.Append(schachtsohle);
                                sb.Append(separator);
                            }
                            if(!startsLeft)
                            {
                                sb.Append(name);
                            }

                            DBText text = CreateText();
                            // Positions are rounded to one decimal before they are compared.
                            // Example: centre x 10.04 and label x 10.01 both round to 10.0, so the
                            // label is centred instead of left- or right-aligned.
                            double xCenter = Math.Round(center.X, 1);
                            double xPoint = Math.Round(textPoint.X, 1);
                            if (Help_funtions.AreEqual(xCenter, xPoint))
                                text.HorizontalMode = TextHorizontalMode.TextMid;
                            else if (xCenter < xPoint)
                                text.HorizontalMode = TextHorizontalMode.TextLeft;
                            else
                                text.HorizontalMode = TextHorizontalMode.TextRight;

                            // Vertical alignment follows the same rule. A label above the centre
                            // is aligned on its bottom edge and a label below on its top edge, so
                            // the text extends away from the circle.
                            double yCenter = Math.Round(center.Y, 1);
                            double yPoint = Math.Round(textPoint.Y, 1);
                            if(Help_funtions.AreEqual(yCenter, yPoint))
                                text.VerticalMode = TextVerticalMode.TextVerticalMid;
                            else if(yCenter < yPoint)
                                text.VerticalMode = TextVerticalMode.TextBottom;
                            else
                                text.VerticalMode = TextVerticalMode.TextTop;

                            text.AlignmentPoint = CreatePoint3dIntended(textPoint.X, textPoint.Y);
                            // TrimEnd removes the separator left after the last optional value
                            // when the name was placed first.
                            text.TextString = sb.ToString().TrimEnd();
                            btr.AppendEntity(text);
                            trans.AddNewlyCreatedDBObject(text, true);
                            text.Dispose();
                        }
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Draws a marker for each pipe row attached to this node, at the node centre and with the
        /// node diameter as the ellipse width. These markers are not crossings, so no distance is
        /// read and no label is written.
        /// </summary>
        private void AddAnschlussHaltungen(Transaction trans, BlockTableRecord btr, SchachtCoordinates currentCoordinates, DataTable tableHaltungen)
        {
            string filter = EGipsLaengsschnittColumns.Schacht + " = " + currentCoordinates.Id;
            DataRow[] rows = tableHaltungen.Select(filter);
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    AddHaltung(trans, btr, row, currentCoordinates.Mitte, currentCoordinates.Diameter, false);
                }
            }
        }

        /// <summary>
        /// Looks up the connection rows whose Schacht column equals this pipe row's Id. Each one is
        /// drawn as a labelled crossing marker at the start node centre plus the row's Entfernung.
        /// Nothing is drawn if the pipe row's Id can not be read.
        /// </summary>
        private void AddKreuzendeHaltungen(Transaction trans, BlockTableRecord btr, DataRow row, SchachtCoordinates startCoordinates, DataTable tableHaltungen)
        {
            int startNo = 0;
            if(RowAccessor.ReadId(row, EGipsLaengsschnittColumns.Id.ToString(), ref startNo))
            {
                string filter = $"{EGipsLaengsschnittColumns.Schacht} = {startNo}";
                DataRow[] rows = tableHaltungen.Select(filter);

                foreach (DataRow currentRow in rows)
                {
                    AddHaltung(trans, btr, currentRow, startCoordinates.Mitte, null, true);
                }
            }
        }

        /// <summary>
        /// Draws one pipe marker at a scaled height. The marker is a cross when the profile height
        /// is zero, and otherwise an ellipse as tall as the scaled profile height. Returns false
        /// when the object data, profile height, invert height or colour index is missing, or, for
        /// crossings, when the distance is missing.
        /// </summary>
        private bool AddHaltung(Transaction trans, BlockTableRecord btr, DataRow row, double startPosition, double? diameter, bool crossing)
        {
            bool found = false;

            // Label of neighbour structure (junction, outlet or buffer)
            int targetId = 0;
            short objectClass = 0;
            string name = null;
            if (ReadXData(row, ref targetId, ref name, ref objectClass))
            {
                // Height										
                double heightDifference = 0.0;
                // The profile value is divided by 1000 before it is used as the marker height.
                if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.InnenDurchmesserPofil.ToString(), ref heightDifference))
                    return false;
                if (heightDifference != 0.0)
                    heightDifference /= 1000;

                // A width passed in by the caller takes precedence. Otherwise the pipe's own inner
                // diameter is read, with defaultDiameter as the last fallback.
                if (!diameter.HasValue)
                    if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.InnenDurchmesserRohr.ToString(), ref diameter))
                        diameter = defaultDiameter;

                double height = 0.0;
                if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.HoeheSchachtsohleSehoe.ToString(), ref height))
                    return false;

                double startpoint = startPosition;
                // A crossing is shifted along the section by the row's Entfernung and is dropped
                // if that value is missing. An attached pipe stays at startPosition.
                if (crossing)
                {
                    double distance = 0.0;
                    if(RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Entfernung.ToString(), ref distance))
                    {
                        startpoint += distance;
                        found = true;
                    }
                }
                else
                {
                    found = true;
                }

                if(!found)
                    return false;

                // LowerHeight in AdjustHeight()
                double pipeHeight = AdjustHeight((height + (heightDifference / 2.0)));

                // The marker is centred at the invert plus half the profile height. Example:
                // invert 100.0 and a profile value of 600 give 0.6, so the centre height is 100.3
                // before AdjustHeight.
                short? anschlussIndex = null;
                if (RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), ref anschlussIndex))
                {
                    Point2d position = CreatePoint2dIntended(startpoint, pipeHeight);
                    if (heightDifference == 0.0)
                    {
                        Polyline cross = CreateCross(position, 0.8, 0.3, anschlussIndex);

                        // The cross arms reach 0.8 from the centre with 0.3 as the strength
                        // argument, in drawing units and not multiplied by scaleY.
                        found = AddLinkedEntity(trans, btr, cross, targetId, name, objectClass, false);
                        cross?.Dispose();
                    }
                    else
                    {
                        double ed = diameter ?? defaultDiameter;
                        // The ellipse width is at least 1.0, so small pipes stay visible.
                        Ellipse ellipse = CreateEllipse(position, heightDifference * scaleY, Math.Max(ed, 1.0), anschlussIndex);
                        found = AddLinkedEntity(trans, btr, ellipse, targetId, name, objectClass, false);
                        ellipse?.Dispose();
                    }

                    // Only crossings get a name label. It is left-aligned just right of a marker
                    // of width defaultDiameter and uses the marker's colour.
                    if (crossing)
                    {
                        DBText text = CreateText();
                        text.VerticalMode = TextVerticalMode.TextVerticalMid;
                        text.HorizontalMode = TextHorizontalMode.TextLeft;
                        text.AlignmentPoint = CreatePoint3dIntended(startpoint + (defaultDiameter / 2.0) + DistanceTextVerticalLine, pipeHeight);
                        if (anschlussIndex != null)
                            text.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)anschlussIndex);
                        text.TextString = name;
                        btr.AppendEntity(text);
                        trans.AddNewlyCreatedDBObject(text, true);
                        text.Dispose();
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Builds a full ellipse whose major axis is the larger of width and height, so the ratio
        /// stays at most 1. Example: height 6 and width 2 give a vertical major axis of half-length
        /// 3 and a ratio of 1/3; equal sizes give a circle. The end angle 360 * atan(1) / 45 equals
        /// 2π.
        /// </summary>
        private Ellipse CreateEllipse(Point2d point, double height, double width, short? colorIndex)
        {
            Point3d center = new Point3d(point.X, point.Y, 0);
            Vector3d normal = Vector3d.ZAxis;
            bool vertical = width < height;
            double ratio = (width < height) ? width / height : height / width;
            Vector3d axis = vertical ? (height / 2.0) * Vector3d.YAxis : (width / 2.0) * Vector3d.XAxis;
            double start = 0.0;
            double end = 360.0 * Math.Atan(1.0) / 45.0;
            Ellipse ellipse = new Ellipse(center, normal, axis, ratio, start, end);
            if (colorIndex != null)
                ellipse.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
            return ellipse;
        }

        /// <summary>
        /// Builds a closed 12-vertex outline of a diagonal cross centred on point. The arms reach
        /// `height` from the centre in x and y, and `strength` sets how far the notches between the
        /// arms lie from the centre. With height 0.8 and strength 0.3, the first vertices are
        /// (x+0.3, y), (x+0.8, y-0.5) and (x+0.5, y-0.8).
        /// </summary>
        private Polyline CreateCross(Point2d point, double height, double strength, short? colorIndex)
        {
            Polyline polyline = new Polyline(12);
            double heightStrength = height - strength;
            polyline.AddVertexAt(0, new Point2d(point.X + strength, point.Y), 0, 0, 0);
            polyline.AddVertexAt(1, new Point2d(point.X + height, point.Y - heightStrength), 0, 0, 0);
            polyline.AddVertexAt(2, new Point2d(point.X + heightStrength, point.Y - height), 0, 0, 0);
            polyline.AddVertexAt(3, new Point2d(point.X, point.Y - strength), 0, 0, 0);
            polyline.AddVertexAt(4, new Point2d(point.X - heightStrength, point.Y - height), 0, 0, 0);
            polyline.AddVertexAt(5, new Point2d(point.X - height, point.Y - heightStrength), 0, 0, 0);
            polyline.AddVertexAt(6, new Point2d(point.X - strength, point.Y), 0, 0, 0);
            polyline.AddVertexAt(7, new Point2d(point.X - height, point.Y + heightStrength), 0, 0, 0);
            polyline.AddVertexAt(8, new Point2d(point.X - heightStrength, point.Y + height), 0, 0, 0);
            polyline.AddVertexAt(9, new Point2d(point.X, point.Y + strength), 0, 0, 0);
            polyline.AddVertexAt(10, new Point2d(point.X + heightStrength, point.Y + height), 0, 0, 0);
            polyline.AddVertexAt(11, new Point2d(point.X + height, point.Y + heightStrength), 0, 0, 0);
            polyline.Closed = true;
            if (colorIndex != null)
                polyline.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
            return polyline;
        }

        /// <summary>
        /// Returns the point at distance radius from center, in the direction from start to end.
        /// Example: center (0,0), radius 2, start (0,0) and end (3,4) give (1.2, 1.6). When start
        /// and end coincide, the length is zero and the division yields a point that is not finite.
        /// </summary>
        private static Point2d CalcIntersectionWithCircle(Point2d center, double radius, Point2d start, Point2d end)
        {
            Vector2d vector = (end - start);
            Vector2d shortenedVector = vector * (radius / vector.Length);
            return center + shortenedVector;
        }

        /// <summary>
        /// Chooses how to draw the edge between two nodes from the row's object class. ttccpump,
        /// ttcchregler, ttccqregler, ttccthrottleboundary, ttcfrudweir, ttccoutlg and ttccslider
        /// have their own methods, and every other class is drawn by AddRohr. Returns false when
        /// the end node is null or the object data can not be read. The branches also read
        /// startCoordinates.Value, so both nodes must be set.
        /// </summary>
        private bool AddKante(Transaction trans, BlockTableRecord btr, DataRow row, SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
        {
            // Check
            bool found = false;
            if (endCoordinates.HasValue)
            {
                // Read m_iD and entity type  
                int id = 0;
                string name = null;
                short objectClass = 0;
                if (ReadXData(row, ref id, ref name, ref objectClass))
                {			
					switch (objectClass)
					{
					case (short)Gips7Classes.ttccpump:
					case (short)Gips7Classes.ttcchregler:
					case (short)Gips7Classes.ttccqregler:
						found = AddSonderbauwerk(trans, btr, row, id, name, objectClass, startCoordinates, endCoordinates, hintergrund);
						break;
                    case (short)Gips7Classes.ttccthrottleboundary:
                        found = AddDrossel(trans, btr, row, id, name, objectClass, startCoordinates, endCoordinates, hintergrund);
                        break;
                    case (short)Gips7Classes.ttcfrudweir:
                        found = AddWehr(trans, btr, row, id, name, objectClass, startCoordinates, endCoordinates, hintergrund);
                        break;
                    case (short)Gips7Classes.ttccoutlg:
                        found = AddGrundSeitenAuslass(trans, btr, row, id, name, objectClass, startCoordinates, endCoordinates, hintergrund);
                        break;
                    case (short)Gips7Classes.ttccslider:
                        found = AddSchieber(trans, btr, row, id, name, objectClass, startCoordinates, endCoordinates, hintergrund);
                        break;
                    default:
						    found = AddRohr(trans, btr, row, id, name, objectClass, startCoordinates, endCoordinates, hintergrund);
						    break;
					    }
                }
            }
            return found;
        }

		/// <summary>
		/// Draws an edge of class ttccpump, ttcchregler or ttccqregler between the inverts of the
		/// two nodes. An edge longer than 6 drawing units gets a 3-unit arrowhead at the front end,
		/// or at the back end when Reverse is set, plus a line for the rest and the class block at
		/// the midpoint. A shorter edge is a single line. The row must hold the colour index and
		/// the Reverse value.
		/// </summary>
		private bool AddSonderbauwerk(Transaction trans, BlockTableRecord btr, DataRow row, int id, string name, short objectClass,
            SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
        {
            bool found = false;

            // Farbindex
            short? colorIndex = null;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), ref colorIndex))
                return found;
            // Background edges get colour index 256 instead of the row's index.
            if (hintergrund)
                colorIndex = 256;

            // Orientierung des Sonderbauwerks
            bool rueckwaerts = false;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Reverse.ToString(), ref rueckwaerts))
                return found;

            // Zeichnung anpassen		
            // Eintrittspunkte
            double vordererStart = startCoordinates.Value.Rechts;
            double hintererStart = endCoordinates.Value.Links;
            double pumpenhoeheVorne = AdjustHeight(startCoordinates.Value.RohrSohle);
            double pumpenhoeheHinten = AdjustHeight(endCoordinates.Value.RohrSohle);

            // Länge des Bauwerks
            double bauwerkslaenge = (new Point2d(vordererStart, pumpenhoeheVorne) - new Point2d(hintererStart, pumpenhoeheHinten)).Length;
            // The length is measured in drawing units after AdjustHeight, so scaleY affects
            // whether the arrow form is used.
            if (bauwerkslaenge > 6.0)
            {
                // Start und Ende des Pfeils berechnen (3 Zentimeter für die Pfeilspitze)
                double xLinks;
                double yUnten;
                double xRechts;
                double yOben;
                Point2d start;
                if (rueckwaerts)
                {
                    start = new Point2d(hintererStart, pumpenhoeheHinten);
                    xLinks = hintererStart - ((hintererStart - vordererStart) * (3.0 / bauwerkslaenge));
                    yUnten = pumpenhoeheHinten - ((pumpenhoeheHinten - pumpenhoeheVorne) * (3.0 / bauwerkslaenge));
                    xRechts = hintererStart - ((hintererStart - vordererStart) * (4.0 / bauwerkslaenge));
                    yOben = pumpenhoeheHinten - ((pumpenhoeheHinten - pumpenhoeheVorne) * (4.0 / bauwerkslaenge));
                }
                else
                {
                    start = new Point2d(vordererStart, pumpenhoeheVorne);
                    xLinks = vordererStart + ((hintererStart - vordererStart) * (3.0 / bauwerkslaenge));
                    yUnten = pumpenhoeheVorne + ((pumpenhoeheHinten - pumpenhoeheVorne) * (3.0 / bauwerkslaenge));
                    xRechts = vordererStart + ((hintererStart - vordererStart) * (4.0 / bauwerkslaenge));
                    yOben = pumpenhoeheVorne + ((pumpenhoeheHinten - pumpenhoeheVorne) * (4.0 / bauwerkslaenge));
                }

                // Länge und Durchmesser des Pfeils bestimmen. Benötigt wird hierzu ein Punkt, der so verschoben wurde, dass die Strecke
                // (vordererStart/pumpenhoeheVorne) - (xLinks/yUnten) senkrecht zur Strecke (xRechts/yOben) - (hintererStart/pumpenhoeheHinten)
                // ist. Dazu werden die beiden entstehenden senkrechten Strecken aus xLinks/yUnten berechnet.
                Point2d pfeilSpitze = new Point2d(xLinks, yUnten);
                // Example: front (0,0), back (10,0), length 10, not reversed. The arrow base point
                // is (3,0) and the point 4 units along is (4,0). Their difference (-1,0), rotated
                // by π/2 and by 3π/2, gives (0,-1) and (0,1), so the triangle is (0,0), (3,-1),
                // (3,1) with its tip at the front end. The base is always 2 units wide, because
                // the rotated step is 1 unit long.
                Vector2d v1 = (pfeilSpitze - new Point2d(xRechts, yOben)).RotateBy(Math.PI / 2.0);
                Vector2d v2 = (pfeilSpitze - new Point2d(xRechts, yOben)).RotateBy(1.5 * Math.PI);
                Point2d ende1 = pfeilSpitze + v1;
                Point2d ende2 = pfeilSpitze + v2;

                Polyline polygon = new Polyline(3);
                polygon.AddVertexAt(0, CreatePoint2dIntended(start), 0.0, 0.0, 0.0);
                polygon.AddVertexAt(1, CreatePoint2dIntended(ende1), 0.0, 0.0, 0.0);
                polygon.AddVertexAt(2, CreatePoint2dIntended(ende2), 0.0, 0.0, 0.0);
                polygon.Closed = true;
                if (colorIndex != null)
                    polygon.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);

                polygon.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);
                btr.AppendEntity(polygon);
                trans.AddNewlyCreatedDBObject(polygon, true);
                polygon.Dispose();				

                // The line covers the part of the edge that the arrowhead leaves free. It runs
                // from the arrow base to the back end, or from the front end to the arrow base
                // when reversed.
                Line line;
                if (rueckwaerts)
                    line = CreateLine(vordererStart, xLinks, pumpenhoeheVorne, yUnten, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                else
                    line = CreateLine(xLinks, hintererStart, yUnten, pumpenhoeheHinten, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                // The block is added only after the line was added. found becomes true only when
                // the block is also found and added.
                if (AddLinkedEntity(trans, btr, line, id, name, objectClass, false))
                {
                    // Bei Pumpe, Q-Regler, H-Regler: Blockreference am Ende der Linie einfügen
                    bool einfaerben = false;
                    string blockname = null;
                    if (GetBlockAttributes(objectClass, out blockname, out einfaerben))
                    {
                        // The block sits at the midpoint of the edge and is rotated to the
                        // front-to-back angle. Pumps are turned by a further π when not reversed.
                        // Only the pump block takes the row colour, because GetBlockAttributes
                        // sets einfaerben only for pumps.
                        Point3d position = CreatePoint3dIntended((vordererStart + hintererStart) / 2.0, (pumpenhoeheVorne + pumpenhoeheHinten) / 2.0);
                        BlockReference tr = Acad.DBTools.GetBlockReference(Laengsschnitt.AcadDatabase, trans, blockname, position);
                        if (tr != null)
                        {
                            tr.Rotation = (new Point2d(hintererStart, pumpenhoeheHinten) - new Point2d(vordererStart, pumpenhoeheVorne)).Angle;
                            if (!rueckwaerts && objectClass == (short)Gips7Classes.ttccpump)
                                tr.Rotation += Math.PI;
                            if (einfaerben && colorIndex != null)
                                tr.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
                            tr.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);
                            found = AddLinkedEntity(trans, btr, tr, id, name, objectClass, false);
                        }
                    }
                }
                line?.Dispose();
            }
            else
            {
                // Short edges are one straight line between the inverts, still linked to the
                // object.
                Line line = CreateLine(vordererStart, hintererStart, pumpenhoeheVorne, pumpenhoeheHinten, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                found = AddLinkedEntity(trans, btr, line, id, name, objectClass, false);
                line?.Dispose();
            }

            return found;
        }

        /// <summary>
        /// Draws an edge of class ttccthrottleboundary with the same arrow construction as
        /// AddSonderbauwerk. Its two heights come from the row's Hoehe and Eh columns instead of
        /// the node inverts. The row must also hold Anschlussindex and Reverse.
        /// </summary>
        private bool AddDrossel(Transaction trans, BlockTableRecord btr, DataRow row, int id, string name, short objectClass,
            SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
        {
            bool found = false;

            // Farbindex
            short? colorIndex = null;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), ref colorIndex))
                return found;
            if (hintergrund)
                colorIndex = 256;

            // Orientierung des Sonderbauwerks
            bool rueckwaerts = false;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Reverse.ToString(), ref rueckwaerts))
                return found;

            // Zeichnung anpassen		
            // Eintrittspunkte
            double vordererStart = startCoordinates.Value.Rechts;
            double hintererStart = endCoordinates.Value.Links;
			double durchflussfl1 = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Hoehe.ToString(), ref durchflussfl1))
                return found;
            double durchflussfl2 = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Eh.ToString(), ref durchflussfl2))
                return found;
            // Both heights are scaled like all other heights. A missing Hoehe or Eh value ends the
            // method with false before anything is drawn.
            double drosselhoeheVorne = AdjustHeight(durchflussfl1);
            double drosselhoeheHinten = AdjustHeight(durchflussfl2);

            // Länge des Bauwerks
            double bauwerkslaenge = (new Point2d(vordererStart, drosselhoeheVorne) - new Point2d(hintererStart, drosselhoeheHinten)).Length;
            if (bauwerkslaenge > 6.0)
            {
                // Start und Ende des Pfeils berechnen (3 Zentimeter für die Pfeilspitze)
                double xLinks;
                double yUnten;
                double xRechts;
                double yOben;
                Point2d start;
                if (rueckwaerts)
                {
                    start = new Point2d(hintererStart, drosselhoeheHinten);
                    xLinks = hintererStart - ((hintererStart - vordererStart) * (3.0 / bauwerkslaenge));
                    yUnten = drosselhoeheHinten - ((drosselhoeheHinten - drosselhoeheVorne) * (3.0 / bauwerkslaenge));
                    xRechts = hintererStart - ((hintererStart - vordererStart) * (4.0 / bauwerkslaenge));
                    yOben = drosselhoeheHinten - ((drosselhoeheHinten - drosselhoeheVorne) * (4.0 / bauwerkslaenge));
                }
                else
                {
                    start = new Point2d(vordererStart, drosselhoeheVorne);
                    xLinks = vordererStart + ((hintererStart - vordererStart) * (3.0 / bauwerkslaenge));
                    yUnten = drosselhoeheVorne + ((drosselhoeheHinten - drosselhoeheVorne) * (3.0 / bauwerkslaenge));
                    xRechts = vordererStart + ((hintererStart - vordererStart) * (4.0 / bauwerkslaenge));
                    yOben = drosselhoeheVorne + ((drosselhoeheHinten - drosselhoeheVorne) * (4.0 / bauwerkslaenge));
                }

                // Länge und Durchmesser des Pfeils bestimmen. Benötigt wird hierzu ein Punkt, der so verschoben wurde, dass die Strecke
                // (vordererStart/drosselhoeheVorne) - (xLinks/yUnten) senkrecht zur Strecke (xRechts/yOben) - (hintererStart/drosselhoeheHinten)
                // ist. Dazu werden die beiden entstehenden senkrechten Strecken aus xLinks/yUnten berechnet.
                Point2d pfeilSpitze = new Point2d(xLinks, yUnten);
                // Same construction as in AddSonderbauwerk: a 1-unit step, rotated both ways,
                // gives an arrow base 2 units wide.
                Vector2d v1 = (pfeilSpitze - new Point2d(xRechts, yOben)).RotateBy(Math.PI / 2.0);
                Vector2d v2 = (pfeilSpitze - new Point2d(xRechts, yOben)).RotateBy(1.5 * Math.PI);
                Point2d ende1 = pfeilSpitze + v1;
                Point2d ende2 = pfeilSpitze + v2;

                Polyline polygon = new Polyline(3);
                polygon.AddVertexAt(0, CreatePoint2dIntended(start), 0.0, 0.0, 0.0);
                polygon.AddVertexAt(1, CreatePoint2dIntended(ende1), 0.0, 0.0, 0.0);
                polygon.AddVertexAt(2, CreatePoint2dIntended(ende2), 0.0, 0.0, 0.0);
                polygon.Closed = true;
                polygon.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);
                if (colorIndex != null)
                    polygon.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);

                btr.AppendEntity(polygon);
                trans.AddNewlyCreatedDBObject(polygon, true);
                polygon.Dispose();

                Line line;
                if (rueckwaerts)
                    line = CreateLine(vordererStart, xLinks, drosselhoeheVorne, yUnten, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                else
                    line = CreateLine(xLinks, hintererStart, yUnten, drosselhoeheHinten, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                if (AddLinkedEntity(trans, btr, line, id, name, objectClass, false))
                {
                    // Bei Drossel: Blockreference am Ende der Linie einfügen
                    bool einfaerben = false;
                    string blockname = null;
                    // GetBlockAttributes maps this class to the "Drossel" block, without
                    // recolouring.
                    if (GetBlockAttributes(objectClass, out blockname, out einfaerben))
                    {
                        Point3d position = CreatePoint3dIntended((vordererStart + hintererStart) / 2.0, (drosselhoeheVorne + drosselhoeheHinten) / 2.0);
                        BlockReference tr = Acad.DBTools.GetBlockReference(Laengsschnitt.AcadDatabase, trans, blockname, position);
                        if (tr != null)
                        {
                            tr.Rotation = (new Point2d(hintererStart, drosselhoeheHinten) - new Point2d(vordererStart, drosselhoeheVorne)).Angle;
                            if (!rueckwaerts && objectClass == (short)Gips7Classes.ttccpump)
                                tr.Rotation += Math.PI;
                            if (einfaerben && colorIndex != null)
                                tr.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
                            tr.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);
                            found = AddLinkedEntity(trans, btr, tr, id, name, objectClass, false);
                        }
                    }
                }
                line?.Dispose();
            }
            else
            {
                // An edge of 6 units or less is a single line between the two heights.
                Line line = CreateLine(vordererStart, hintererStart, drosselhoeheVorne, drosselhoeheHinten, colorIndex, GipsLaengsschnittLayer.GraphKanten);
                found = AddLinkedEntity(trans, btr, line, id, name, objectClass, false);
            }

            return found;
        }

        /// <summary>
        /// Draws a weir edge from the crest and sill heights stored for the object id. When the
        /// sill is at or above the start node invert and the crest is at or below the start node
        /// ground, the weir becomes two 4-unit boxes centred between the nodes, with connecting
        /// lines and height labels. Otherwise a plain invert line is drawn, a message with the four
        /// values is logged and true is returned.
        /// </summary>
        private bool AddWehr(Transaction trans, BlockTableRecord btr, DataRow row, int id, string name, short objectClass,
            SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
        {
            bool found = false;

            // Farbindex
            short? colorIndex = null;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), ref colorIndex))
                return found;
            if (hintergrund)
                colorIndex = 256;

            // Werte von Wehr holen
            double crestlevel = 0.0;
            double bottomleveldownstream = 0.0;
            // GetWehrAttributes fills both heights by object id. If it fails, nothing is drawn and
            // false is returned.
            if (!Laengsschnitt.GetWehrAttributes(id, ref crestlevel, ref bottomleveldownstream))
                return found;			

            // Stauhoehe gibt die Hoehe von unten (Wert bottomleveldownstream) bis oben (Wert crestlevel) an und besteht aus 3 Teilen.
            // Die Hoehe muss aber beim Einzeichnen in m angegeben werden. Als Referenzwert ist 0.0 m voreingestellt.
            // Der erste Teil (von unten nach oben) ist der untere Bereich, die Rohrsohle - diese Höhe wird separat angegeben.
            // Der zweite Teil ist der Bereich zwischen der Rohrsohle und der eigentlichen Sohlschwelle des Wehres, die als Wert bottomleveldownstream exportiert wird. Diese Höhe wird separat angegeben.
            // Der dritte Teil ist vom Wert bottomleveldownstream bis zum Wert crestlevel.
            // Wird das Wehr endsprechend der Teile unterschieden so kann die Höhe auch dementsprechend angegeben werden und zusammengefügt werden.

            // Zeichnung anpassen
            // Wenn die Sohlschwellenkrönung höher als die Rohrsohle ist, zeichne Darstellung, ansonsten zeichne normale Linie.		
            if (bottomleveldownstream >= startCoordinates.Value.RohrSohle && crestlevel <= startCoordinates.Value.GelaendeHoehe)
            {
                // Oberen Teil des Wehres zeichnen.
                // Zentralwert zwischen den beiden Schächten errechnen
                double vordererStart = startCoordinates.Value.Rechts;
                // This branch is reached only when the range check passed. Example: a start node
                // right edge at 10 and an end node left edge at 30 put both boxes between x 18 and
                // 22.
                double hintererStart = endCoordinates.Value.Links;
                double bottomleveldownstreamAnfang = AdjustHeight(startCoordinates.Value.GelaendeHoehe);
                double bottomleveldownstreamEnde = AdjustHeight(endCoordinates.Value.GelaendeHoehe);
                double area1Begin = (vordererStart + hintererStart) / 2.0 - 2.0;
                double area1End = (vordererStart + hintererStart) / 2.0 + 2.0;
                // Both sides of the upper box use the start node's ground height. The right
                // connecting line therefore slopes from that height to the end node's ground
                // height.
                double area1Height = bottomleveldownstreamAnfang;
                double area1Startheight = area1Height;

                // Eintrag des Highs des oberen Teils einfügen.
                double hightcrestlevel = AdjustHeight(crestlevel);
                // The crest label is placed at the right edge of the box, at the scaled crest
                // height.
                AddText(trans, btr, string.Format(Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", crestlevel), area1End, hightcrestlevel, false, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphText);

                // Linie links einzeichnen
                AddLine(trans, btr, startCoordinates.Value.Rechts, area1Begin, bottomleveldownstreamAnfang, area1Startheight, colorIndex,
                    hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                // Linie rechts einzeichnen
                AddLine(trans, btr, area1End, endCoordinates.Value.Links, area1Startheight, bottomleveldownstreamEnde, colorIndex,
                    hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                // Polygon einzeichnen
                Polyline polygon1 = new Polyline(4);
               
                // Polygon-Vertices setzen
                polygon1.AddVertexAt(0, CreatePoint2dIntended(area1Begin, area1Startheight), 0.0, 0.0, 0.0);
                // The upper box spans from the scaled crest height up to the start node's scaled
                // ground height.
                polygon1.AddVertexAt(1, CreatePoint2dIntended(area1End, area1Startheight), 0.0, 0.0, 0.0);
                polygon1.AddVertexAt(2, CreatePoint2dIntended(area1End, hightcrestlevel), 0.0, 0.0, 0.0);
                polygon1.AddVertexAt(3, CreatePoint2dIntended(area1Begin, hightcrestlevel), 0.0, 0.0, 0.0);
                polygon1.Closed = true;
				if (colorIndex != null)
					polygon1.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
                polygon1.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

                // The lower part is drawn only when the upper box was added. found takes the
                // result of the lower box.
                if (AddLinkedEntity(trans, btr, polygon1, id, name, objectClass, false))
                {
                    // Unteren Teil des Wehres zeichnen.
                    // Neuer Bereich, den das untere Wehr bekommt, 4 Meter Breite.
                    double pumpenhoeheVorne = AdjustHeight(startCoordinates.Value.RohrSohle);
                    // Lower part: lines from each node edge at its invert meet the box at the
                    // start node's invert height.
                    double pumpenhoeheHinten =AdjustHeight( endCoordinates.Value.RohrSohle);
                    double area2Height = pumpenhoeheVorne;
                    double area2Begin = (vordererStart + hintererStart) / 2.0 - 2.0;
                    double area2End = (vordererStart + hintererStart) / 2.0 + 2.0;

                    // Eintrag des Highs des unteren Teils einfügen.
                    double heightbottomlevelupstream = AdjustHeight(bottomleveldownstream);
                    // The sill label is placed at the left edge of the lower box.
                    AddText(trans, btr, string.Format(Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", bottomleveldownstream), area2Begin, heightbottomlevelupstream, true, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphText);

                    // Linie links einzeichnen
                    AddLine(trans, btr, startCoordinates.Value.Rechts, area2Begin, pumpenhoeheVorne, area2Height, colorIndex,
                        hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                    // Linie rechts einzeichnen
                    AddLine(trans, btr, area2End,  endCoordinates.Value.Links, area2Height, pumpenhoeheHinten, colorIndex,
                        hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

                    // Polygon einzeichnen
                    Polyline polygon2 = new Polyline(4);
                   
                    // Polygon-Vertices setzen
                    polygon2.AddVertexAt(0, CreatePoint2dIntended(area2Begin, heightbottomlevelupstream), 0.0, 0.0, 0.0);
                    // The lower box spans from the scaled sill height down to the start node's
                    // scaled invert height.
                    polygon2.AddVertexAt(1, CreatePoint2dIntended(area2End, heightbottomlevelupstream), 0.0, 0.0, 0.0);
                    polygon2.AddVertexAt(2, CreatePoint2dIntended(area2End, area2Height), 0.0, 0.0, 0.0);
                    polygon2.AddVertexAt(3, CreatePoint2dIntended(area2Begin, pumpenhoeheVorne), 0.0, 0.0, 0.0);
                    polygon2.Closed = true;
					if (colorIndex != null)
						polygon2.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
                    polygon2.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

                    found = AddLinkedEntity(trans, btr, polygon2, id, name, objectClass, false);
                    polygon2.Dispose();
                }
                polygon1.Dispose();
            }
            else
            {
                // Linien einzeichen aus Rohrsohle (+ Berührungspunkt) und Ende der Haltung (+ Berührungspunkt)					
                double vordererStart = AdjustHeight(startCoordinates.Value.RohrSohle);
                // Used for values outside the expected range: one straight line between the two
                // inverts.
                double hintererStart = AdjustHeight(endCoordinates.Value.RohrSohle);
                Line line = CreateLine(startCoordinates.Value.Rechts, endCoordinates.Value.Links, vordererStart, hintererStart, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                AddLinkedEntity(trans, btr, line, id, name, objectClass, false);
                line?.Dispose();
                found = true;
                // The message lists the sill, start invert, crest and start ground values that
                // failed the range check.
                Logger.Log.Message($"Fehlerhafte Daten: Schwellenhoehe {bottomleveldownstream}, Rohrsohle {startCoordinates.Value.RohrSohle}, Stegtiefe {crestlevel},  Gelaendehoehe {startCoordinates.Value.GelaendeHoehe}");
            }

            return found;
        }

        /// <summary>
        /// Draws an outlet edge: an open U-shape 4 units wide and 2 units high with its bottom at
        /// the scaled definition height, and a label with that height at its right edge. If the
        /// shape was added, a straight line between the two node inverts follows.
        /// </summary>
        private bool AddGrundSeitenAuslass(Transaction trans, BlockTableRecord btr, DataRow row, int id, string name, short objectClass,
            SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
        {
            bool found = false;

            // Farbindex
            short? colorIndex = null;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), ref colorIndex))
                return found;
            if (hintergrund)
                colorIndex = 256;

            // Definitionshoehe holen
            double definitionsh = 0.0;
            // The definition height is read by object id. Without it, nothing is drawn.
            if (!Laengsschnitt.GetGrundSeitenAuslassAttributes(id, ref definitionsh))
                return found;


            // Example: a start node right edge at 10 and an end node left edge at 30 give a centre
            // of 20, so the shape spans x 18 to 22 and rises 2 units above the definition height.
            double polygonWidth = 4.0;
            double definitionshZentral = (startCoordinates.Value.Rechts + endCoordinates.Value.Links) / 2.0;
            double definitionshStart = definitionshZentral - (polygonWidth / 2);
            double definitionshEnde = definitionshZentral + (polygonWidth / 2);
            double definitionshHeigth = AdjustHeight(definitionsh);

            // Hoehe der Text-Box.
            AddText(trans, btr, string.Format(Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", definitionsh), definitionshEnde, definitionshHeigth, false, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphText);

            // Polygon einzeichnen
            Polyline polygon1 = new Polyline(4);
           
            // Polygon-Vertices setzen
            polygon1.AddVertexAt(0, CreatePoint2dIntended(definitionshStart, definitionshHeigth + (polygonWidth / 2)), 0.0, 0.0, 0.0);
            // The polyline is not closed. Its four vertices run top-left, bottom-left,
            // bottom-right, top-right, which leaves the top open.
            polygon1.AddVertexAt(1, CreatePoint2dIntended(definitionshStart, definitionshHeigth), 0.0, 0.0, 0.0);
            polygon1.AddVertexAt(2, CreatePoint2dIntended(definitionshEnde, definitionshHeigth), 0.0, 0.0, 0.0);
            polygon1.AddVertexAt(3, CreatePoint2dIntended(definitionshEnde, definitionshHeigth + (polygonWidth / 2)), 0.0, 0.0, 0.0);
            polygon1.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);
			if (colorIndex != null)
				polygon1.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);

            if (AddLinkedEntity(trans, btr, polygon1, id, name, objectClass, false))
            {				
                // Linien einzeichen aus Rohrsohle (+ Berührungspunkt) und Ende der Haltung (+ Berührungspunkt)
                Line line = CreateLine(startCoordinates.Value.Rechts, endCoordinates.Value.Links, AdjustHeight(startCoordinates.Value.RohrSohle), AdjustHeight(endCoordinates.Value.RohrSohle), colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                // found reflects the invert line. If the U-shape could not be added, the line is
                // skipped and false is returned.
                found = AddLinkedEntity(trans, btr, line, id, name, objectClass, false);
                line?.Dispose();
            }

            polygon1.Dispose();
            return found;
        }

        /// <summary>
        /// Builds a closed pentagon: a flat top at ySchieberOben, vertical sides down to pfeilHoehe
        /// above the tip, and the tip at yPfeilSpitze below the middle. Example: top 10, tip 5 and
        /// pfeilHoehe 4 give sides from 10 down to 9 and slopes from 9 to 5.
        /// </summary>
        private Polyline CreateSchieberPolyline(double xStartSchieber, double ySchieberOben, double xEndSchieber, double yPfeilSpitze, double pfeilHoehe, double xMitteSchieber, short? colorIndex, GipsLaengsschnittLayer layer = GipsLaengsschnittLayer.GraphKanten)
        {
            Polyline polygon = new Polyline(5);
            polygon.AddVertexAt(0, CreatePoint2dIntended(xStartSchieber, ySchieberOben), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(1, CreatePoint2dIntended(xEndSchieber, ySchieberOben), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(2, CreatePoint2dIntended(xEndSchieber, yPfeilSpitze + pfeilHoehe), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(3, CreatePoint2dIntended(xMitteSchieber, yPfeilSpitze), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(4, CreatePoint2dIntended(xStartSchieber, yPfeilSpitze + pfeilHoehe), 0.0, 0.0, 0.0);
            polygon.Closed = true;
            polygon.Layer = Laengsschnitt.GetLSLayer(layer);
            if (colorIndex != null)
                polygon.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
            return polygon;
        }

        /// <summary>
        /// Builds a closed triangle with its base from xStartSchieber to xEndSchieber at
        /// ySchieberOben and its tip centred at yPfeilSpitze.
        /// </summary>
        private Polyline CreateSchieberPolylineMinimal(double xStartSchieber, double ySchieberOben, double xEndSchieber, double yPfeilSpitze, short? colorIndex, GipsLaengsschnittLayer layer = GipsLaengsschnittLayer.GraphKanten)
        {
            Polyline polygon = new Polyline(3);
            polygon.AddVertexAt(0, CreatePoint2dIntended(xStartSchieber, ySchieberOben), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(1, CreatePoint2dIntended(xEndSchieber, ySchieberOben), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(2, CreatePoint2dIntended((xStartSchieber + xEndSchieber) / 2.0, yPfeilSpitze), 0.0, 0.0, 0.0);
            polygon.Closed = true;
            polygon.Layer = Laengsschnitt.GetLSLayer(layer);
            if (colorIndex != null)
                polygon.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
            return polygon;
        }

        /// <summary>
        /// Builds a triangle whose sides keep the slope of an arrow schieberBreite wide and
        /// pfeilHoehe tall, for any height. Example: schieberBreite 4 and pfeilHoehe 4 give a
        /// factor of 0.5, so a height difference of 6 gives half-widths of 3. The triangle is
        /// always placed on the Annotation layer.
        /// </summary>
        private Polyline CreateSchieberPfeil(double ySchieberOben, double yPfeilSpitze, double schieberBreite, double pfeilHoehe, double xMitteSchieber, short? colorIndex)
        {
            // Berechnung zur Breite: Von Spitze zu Oberkante ist es pfeilHoehe, vom Schieber zur Pfeilspitze in Hoehenkoordinaten soll 4m sein
            // schieberBreite/2 / pfeilHoehe = faktor / (ySchieberOben - yPfeilSpitze) => Gr:Schenkel a + b (insgesamt)
            double hoeheZuHoehenKordinaten = (ySchieberOben - yPfeilSpitze);
            double faktor = (schieberBreite / 2.0) / pfeilHoehe;
            double schenkel = hoeheZuHoehenKordinaten * faktor;

            Polyline polygon = new Polyline(3);
            polygon.AddVertexAt(0, CreatePoint2dIntended(xMitteSchieber - schenkel, ySchieberOben), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(1, CreatePoint2dIntended(xMitteSchieber + schenkel, ySchieberOben), 0.0, 0.0, 0.0);
            polygon.AddVertexAt(2, CreatePoint2dIntended(xMitteSchieber, yPfeilSpitze), 0.0, 0.0, 0.0);
            polygon.Closed = true;
            if (colorIndex != null)
                polygon.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, (short)colorIndex);
            polygon.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.Annotation);
            return polygon;
        }

        /// <summary>
        /// Draws a slide edge from the two heights stored for the object id. It consists of a
        /// 4-unit symbol centred between the nodes, ground lines from both node edges to the
        /// symbol, invert lines meeting a horizontal line at their mean, two horizontal marks and
        /// two height labels. Nothing is drawn unless the value read into schieberrohrhoehe is at
        /// most schieberkreis.
        /// </summary>
        private bool AddSchieber(Transaction trans, BlockTableRecord btr, DataRow row, int id, string name, short objectClass,
            SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
        {
            bool found = false;

            // Farbindex
            short? colorIndex = null;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), ref colorIndex))
                return found;
            if (hintergrund)
                colorIndex = 256;

            // Pruefe den Schieber und hole die Kreisdurchmesser als auch die Rohrhoehe.
            double schieberkreis = 0.0;
            double schieberrohrhoehe = 0.0;
            if (!Laengsschnitt.GetSchieberAttributes(id, ref schieberkreis, ref schieberrohrhoehe))
                return found;
            // Pruefe den Wasserspiegel, falls das Rohr voll ist.
            if (!(schieberrohrhoehe <= schieberkreis))
                return found;

            // Example: node edges at 10 and 30 give a centre of 20 and a symbol from 18 to 22.
            double schieberZentral = (startCoordinates.Value.Rechts + endCoordinates.Value.Links) / 2.0;
            double schieberBreiteStart = schieberZentral - 2.0;
            double schieberBreiteEnde = schieberZentral + 2.0;
            double schieberHeight = AdjustHeight(schieberrohrhoehe);
            double kreisHeight = AdjustHeight(schieberkreis);
            double pfeilHoehe = 4.0;

            double isunten1 = AdjustHeight(startCoordinates.Value.GelaendeHoehe);
            double isunten2 = AdjustHeight(endCoordinates.Value.GelaendeHoehe);

            // Realisiere die Schieber-Form.
            AddLine(trans, btr, startCoordinates.Value.Rechts, schieberBreiteStart, isunten1, kreisHeight, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
            // Each ground line runs from a node edge at its ground height to the symbol edge at
            // the scaled schieberkreis height.
            AddLine(trans, btr, schieberBreiteEnde, endCoordinates.Value.Links, kreisHeight, isunten2, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

            // The shape of the symbol depends on the scaled gap between the two heights, compared
            // with a fixed pointed part of 4 units.
            double heightDiff = Math.Abs(schieberHeight - kreisHeight);
            if (heightDiff < 4)
            {
                // For a gap under 4, the triangle top is raised to kreisHeight + (4 - gap), so the
                // triangle stays 4 high. Example: kreisHeight 10 and schieberHeight 8 give a top
                // at 12 and the tip at 8. A horizontal line at kreisHeight is added as well.
                double RealSchieberHeight = 4.0 - heightDiff;

                // Realisiere den Schieber innerhalb des Rohres.
                Line line = CreateLine(schieberZentral - 2, schieberZentral + 2, kreisHeight, kreisHeight, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                found = AddLinkedEntity(trans, btr, line, id, name, objectClass, false);
                line?.Dispose();
                Polyline polygon1 = CreateSchieberPolylineMinimal(schieberBreiteStart, kreisHeight + RealSchieberHeight, schieberBreiteEnde, schieberHeight, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                AddLinkedEntity(trans, btr, polygon1, id, name, objectClass, false);
                polygon1?.Dispose();
            }
            else if (Help_funtions.AreEqual(heightDiff, 4))
            {
                // A gap of exactly 4, within the tolerance of AreEqual, fits the triangle between
                // the two heights.
                Polyline polygon1 = CreateSchieberPolylineMinimal(schieberBreiteStart, kreisHeight, schieberBreiteEnde, schieberHeight, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                AddLinkedEntity(trans, btr, polygon1, id, name, objectClass, false);
                polygon1?.Dispose();
            }
            else
            {
                // Larger gaps use the pentagon: a flat top at kreisHeight and a 4-unit point down
                // to schieberHeight. Example: kreisHeight 10 and schieberHeight 5 give sides from
                // 10 down to 9.
                Polyline polygon1 = CreateSchieberPolyline(schieberBreiteStart, kreisHeight, schieberBreiteEnde, schieberHeight, pfeilHoehe, schieberZentral, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
                AddLinkedEntity(trans, btr, polygon1, id, name, objectClass, false);
                polygon1?.Dispose();
            }

            // Einzeichnu des Kreisdurchmessers.
            AddText(trans, btr, string.Format(Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", schieberkreis), schieberBreiteEnde, kreisHeight, TextHorizontalMode.TextLeft, TextVerticalMode.TextTop, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphText);
            // Einzeichnung des rohrhoehe.
            AddText(trans, btr, string.Format(Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan, "{0:0.00}", schieberrohrhoehe), schieberBreiteStart, schieberHeight, true, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphText);

            // Bestimmung der Linie mittels der Höhen beider Rohrsohlen.
            double isunten3 = AdjustHeight(startCoordinates.Value.RohrSohle);
            // The lower lines meet at the mean of both scaled node inverts, where a horizontal
            // line crosses the symbol.
            double isunten4 = AdjustHeight(endCoordinates.Value.RohrSohle);
            double isunten5 = (isunten3 + isunten4) / 2.0;
            // Einzeichnung der unteren Linie mittels rohrsohle.
            AddLine(trans, btr, startCoordinates.Value.Rechts, schieberBreiteStart, isunten3, isunten5, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
            AddLine(trans, btr, schieberBreiteEnde, endCoordinates.Value.Links, isunten5, isunten4, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

            Line line1 = CreateLine(schieberBreiteStart, schieberBreiteEnde, isunten5, isunten5, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

            // Höhen-Linie des Schiebers zom Rohr einzeichnen.
            found = AddLinkedEntity(trans, btr, line1, id, name, objectClass, false);
            line1?.Dispose();
            // The last horizontal mark, at schieberHeight, decides the return value, because its
            // AddLinkedEntity call sets found again.
            Line line2 = CreateLine(schieberZentral - 2.0, schieberZentral + 2.0, schieberHeight, schieberHeight, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

            // Höhen-Linie des Schiebers zom Rohr einzeichnen.
            found = AddLinkedEntity(trans, btr, line2, id, name, objectClass, false);
            line2?.Dispose();

            return found;
        }

        /// <summary>
        /// Draws a pipe as a closed quadrilateral. The bottom runs from the front invert at the
        /// start node's right edge to the back invert at the end node's left edge, and the top is
        /// the same plus the profile height. The ground line between the nodes is drawn first.
        /// Returns false if the profile height, colour, GipsIndex, Hoehe or Eh value is missing.
        /// </summary>
        private bool AddRohr(Transaction trans, BlockTableRecord btr, DataRow row, int id, string name, short objectClass, SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
        {
            bool found = false;
            // Profilhöhe
            double profilhoehe = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.InnenDurchmesserPofil.ToString(), ref profilhoehe))
                return found;

            // F/Z-Wert
            GipsColor gipsColor;
            if (!RowAccessor.ReadFarbe(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), EGipsLaengsschnittColumns.Farbe.ToString(), out gipsColor))
                return found;

            // Anschlussindex: steht auch in gipsColor.ColorIndex, aber so ist sichergestellt, dass es definiert ist
            short? anschlussindex = null;
            // The GipsIndex value is used only as the hatch colour when SchraffHaltungUseElemColor
            // is set.
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.GipsIndex.ToString(), ref anschlussindex))
                return found;

            if (hintergrund)
                gipsColor.ColorIndex = 256;

            // Höhe der Rohrsohle am oberen Ende
            double rohrSohleVorne = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Hoehe.ToString(), ref rohrSohleVorne))
                return found;

            // Rohrsohle am unteren Ende
            double rohrSohleUnten = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Eh.ToString(), ref rohrSohleUnten))
                return found;

            // The ground line is drawn before the pipe, even if the pipe polyline later fails to
            // be added.
            AddGelaendehoehenVerbindungslinien(trans, btr, startCoordinates, endCoordinates, hintergrund);

            // Zeichnung verbinden
            // Das Rohr
            double vordererStart = startCoordinates.Value.Rechts;
            double hintererStart = endCoordinates.Value.Links;

            List<Point2d> listOfPoints = new List<Point2d>(5);
            // Example: inverts 100.0 and 99.5, profile height 0.6, yOrigin 99 and scaleY 10 give
            // corner heights of 10, 5, 11 and 16.
            listOfPoints.Add(new Point2d(vordererStart, AdjustHeight(rohrSohleVorne)));
            listOfPoints.Add(new Point2d(hintererStart, AdjustHeight(rohrSohleUnten)));
            listOfPoints.Add(new Point2d(hintererStart, AdjustHeight(rohrSohleUnten + profilhoehe)));
            listOfPoints.Add(new Point2d(vordererStart, AdjustHeight(rohrSohleVorne + profilhoehe)));

            Polyline polyline = CreatePolyline(listOfPoints, gipsColor, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten, true);
            found = AddLinkedEntity(trans, btr, polyline, id, name, objectClass, false);

            if (!hintergrund)
            {
                // Only foreground pipes are recorded in the document's graph info, together with
                // their heights and x range.
                AddGraphInfoForRohr(name, rohrSohleVorne, rohrSohleUnten, profilhoehe, vordererStart, hintererStart, startCoordinates.Value.GelaendeHoehe, endCoordinates.Value.GelaendeHoehe, startCoordinates.Value.Name, endCoordinates.Value.Name);
            }

            if (_configuration.SchraffHaltungen && !hintergrund)
            {
                // Wenn der Flag für die Schraffierung gesetzt ist, schraffiere die bisher gezeichnete Polylinie
                Hatch hatch = null;
                // When hatching is on, found is replaced by the hatch result, so a failed hatch
                // makes the whole edge fail.
                if(_configuration.SchraffHaltungUseElemColor && anschlussindex.HasValue)
                    hatch = SchraffierePolylinie(trans, btr, polyline, _configuration.SchraffHaltungMuster, anschlussindex.Value, GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffHaltungTransparenzPcnt);
                else
                    hatch = SchraffierePolylinie(trans, btr, polyline, _configuration.SchraffHaltungMuster, _configuration.ColorIdxHaltungsSchraffur, GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffHaltungTransparenzPcnt);

                found = AddLinkedEntity(trans, btr, hatch, id, name, objectClass, true);
                hatch?.Dispose();
            }

            polyline?.Dispose();
            return found;
        }

        /// <summary>
        /// Appends one pipe to the GipsLaengsschnittGraphInfo kept in the document's UserData under
        /// a fixed key, and creates that object on first use. Invert and top heights are passed
        /// after AdjustHeight. Ground heights and x positions are passed unchanged, together with
        /// the indent vector.
        /// </summary>
        private void AddGraphInfoForRohr(string name, double sohlHoeheVorne, double sohlHoeheHinten, double hoehe, double xStart, double xEnd, double gokOben, double gokUnten, string xStartName, string xEndName)
        {
            GipsLaengsschnittGraphInfo graphDrawingInfo;
            if(Laengsschnitt.GetDocument().UserData.ContainsKey(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY))
            {
                graphDrawingInfo = Laengsschnitt.GetDocument().UserData[GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY] as GipsLaengsschnittGraphInfo;
            }
            else
            {
                // The first pipe after ClearDrawingInfo defines ControlInsertionPoint from its
                // start x and its unscaled start ground height.
                graphDrawingInfo = new GipsLaengsschnittGraphInfo(Laengsschnitt.DwgPath, textWidthFactor, textHeigth, scaleY);
                //Helper um später den Nullpunkt zu bekommen. Der linke Rand fehlt, da die X-Achse erst bekannt ist, wenn der linke Rand voll ist. Für die korrekte Berechnung wird der Nullpunkt benutzt.
                graphDrawingInfo.ControlInsertionPoint = new Point3d(xStart, gokOben, 0.0 );
                Laengsschnitt.GetDocument().UserData.Add(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY, graphDrawingInfo);
            }

            // An entry of another type under the key makes the as cast return null, and then only
            // a message is logged.
            if(graphDrawingInfo == null)
            {
                Logger.Log.Message("Fehler beim Schreiben der Zeichnungsinformationen für den Längsschnitt.");
                return;
            }

            graphDrawingInfo.AddRohr(name, AdjustHeight(sohlHoeheVorne), AdjustHeight(sohlHoeheHinten), AdjustHeight(sohlHoeheVorne + hoehe), AdjustHeight(sohlHoeheHinten + hoehe),
                                                                xStart, xEnd, vecIndent3d, xEnd - xStart, gokOben, gokUnten, xStartName, xEndName);
        }

        /// <summary>
        /// Maps the four special classes to block names; only the pump block takes the element
        /// colour. Any other class returns false with the name "unbekannt", and the callers then
        /// add no block.
        /// </summary>
        private static bool GetBlockAttributes(short objectClass, out string blockname, out bool einfaerben)
        {
            bool found = true;
            blockname = "unbekannt";
            einfaerben = true;
            switch (objectClass)
            {
                case (short)Gips7Classes.ttccpump:
                    blockname = "Pumpe";
                    einfaerben = true;
                    break;
                case (short)Gips7Classes.ttcchregler:
                    blockname = "H-Regler";
                    einfaerben = false;
                    break;
                case (short)Gips7Classes.ttccqregler:
                    blockname = "Q-Regler";
                    einfaerben = false;
                    break;
                case (short)Gips7Classes.ttccthrottleboundary:
                    blockname = "Drossel";
                    einfaerben = false;
                    break;
                default:
                    found = false;
                    break;
            }
            return found;
        }

        /// <summary>
        /// Joins the cover heights of neighbouring nodes from edge to edge in white. Does nothing
        /// unless connectHeights is set and both nodes exist.
        /// </summary>
        private void AddDeckelhoehenVerbindungslinien(Transaction trans, BlockTableRecord btr, SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates)
        {
            if(!startCoordinates.HasValue || !endCoordinates.HasValue || !connectHeights)
                return;

            AddLine(trans, btr, startCoordinates.Value.Rechts, endCoordinates.Value.Links, AdjustHeight(startCoordinates.Value.DeckelHoehe), AdjustHeight(endCoordinates.Value.DeckelHoehe), (short)EAcadColors.White, GipsLaengsschnittLayer.GraphKanten);
        }

        /// <summary>
        /// Draws the ground line between two nodes, green in the foreground and with colour index
        /// 256 in the background. Nodes where Eingebaut is true are joined at their centre, and
        /// other nodes at their outer edge.
        /// </summary>
        private void AddGelaendehoehenVerbindungslinien(Transaction trans, BlockTableRecord btr, SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund, bool withoutDEM = false)
        {
            if(!startCoordinates.HasValue || !endCoordinates.HasValue)
                return;

            double xStart = startCoordinates.Value.Eingebaut ? startCoordinates.Value.Mitte : startCoordinates.Value.Rechts;
            double xEnd = endCoordinates.Value.Eingebaut ? endCoordinates.Value.Mitte : endCoordinates.Value.Links;

            // With an elevation model loaded and useDEM on, ground heights are sampled at 101
            // evenly spaced points along the straight plan line between the two nodes' real
            // coordinates. The samples are spread evenly over the drawing x range. Example: xStart
            // 10 and xEnd 30 give a step of 0.2.
            if(useDEM && GipsManager.Manager.HoehenmodellManager != null && GipsManager.Manager.HoehenmodellManager.IsDEMLoaded() && !withoutDEM)
            {
                Point2d start = new Point2d(startCoordinates.Value.Coordinates.X, startCoordinates.Value.Coordinates.Y);
                Point2d end = new Point2d(endCoordinates.Value.Coordinates.X, endCoordinates.Value.Coordinates.Y);
                double stepLenght = Math.Abs((xEnd - xStart) / 100.0);

                Vector2d vectorStart = start.GetVectorTo(end);
                Vector2d stepVector = vectorStart.DivideBy(100.0);

                List<Point2d> points = new List<Point2d>();
                for(int i = 0; i <= 100; i++)
                {
                    Matrix2d mat = Matrix2d.Displacement(stepVector.MultiplyBy(i));
                    Point2d newPoint = start.TransformBy(mat);

                    double? x = GipsManager.Manager.HoehenmodellManager.Hoehenmodell.GetHoehe(newPoint.X, newPoint.Y);

                    // If any sample has no height, the method calls itself with withoutDEM true,
                    // which draws the straight line instead, and the samples taken so far are
                    // dropped.
                    if(x.HasValue == false)
                    {
                        AddGelaendehoehenVerbindungslinien(trans, btr, startCoordinates, endCoordinates, hintergrund, true);
                        return;
                    }

                    // Heights are rounded to three decimals before they are scaled.
                    double height = Math.Round(x.Value, 3);
                    points.Add(new Point2d(xStart + i * stepLenght, AdjustHeight(height)));
                }
                var polyline = AddPolyline(trans, btr, points, hintergrund ? (short?)256 : (short)EAcadColors.Green, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten, false);
                polyline?.Dispose();
            }
            else
            {
                AddLine(trans, btr, xStart, xEnd, AdjustHeight(startCoordinates.Value.GelaendeHoehe), AdjustHeight(endCoordinates.Value.GelaendeHoehe),
                    hintergrund ? (short)256 : (short)EAcadColors.Green, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
            }
        }

        /// <summary>
        /// Draws the water levels of one pipe for every matching row in the water level table, each
        /// with its graph number. The pipe's Reverse value decides which columns are read as start
        /// and end. Returns false when the pipe's id, name or Reverse value is missing, or when a
        /// water row lacks its number or a level. Returns true when no water rows match.
        /// </summary>
        private bool AddWasserstaende(Transaction trans, BlockTableRecord btr, DataRow row, DataTable tableWasserstaende, SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates)
        {
            bool found = false;

         
            int id = 0;
            string name = "";
            // Find row in other table that contains waterlevel start and end of the current pipe.
            if (RowAccessor.ReadId(row, EGipsLaengsschnittColumns.Id.ToString(), ref id))
            {
                if (RowAccessor.ReadName(row, EGipsLaengsschnittColumns.Objektname.ToString(), ref name))
                {
                    bool hatWasserstaende = false;
                    if (RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Reverse.ToString(), ref hatWasserstaende))
                    {
                        found = true;
                        // Single quotes in the name are doubled so that the DataTable.Select
                        // expression stays a valid string literal. Example: a'b becomes 'a''b'.
                        string filter = EGipsLaengsschnittColumns.Objektname + " = '" + name?.Replace("'", "''") + "'";
                        DataRow[] wsRows = tableWasserstaende.Select(filter);
                        // The loop stops at the first water row whose number or levels can not be
                        // read. That row and all later rows are not drawn.
                        for (int i = 0; i < wsRows.Length && found; i++)
                        {
                            // nummer selects the colour and line type through GetGraphAttributes,
                            // the same lookup used for the legend's sample lines.
                            short nummer = 0;
                            if (RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.Nummer.ToString(), ref nummer))
                            {
                                // With Reverse set, ObenNetzplanAm is read as the start level and
                                // UntenNetzplanAm as the end level; otherwise the two are swapped.
                                // The T columns for the dry levels follow the same swap. All four
                                // reads must succeed.
                                double? wasserstandStart = 0.0;
                                double? wasserstandEnde = 0.0;

                                double? wasserstandNullStart = null;
                                double? wasserstandNullEnde = null;

                                // N100/St100/N300/St300 ?

                                // N100/St100 ?
                                if (hatWasserstaende)
                                {
                                    // Wasserstände
                                    found = RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.ObenNetzplanAm.ToString(), ref wasserstandStart) &&
                                                RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.UntenNetzplanAm.ToString(), ref wasserstandEnde);
                                    
                                    // Nullwasserstände
                                    found &= RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.TUntenNetzplanAm.ToString(), ref wasserstandNullEnde) &&
                                             RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.TObenNetzplanAm.ToString(), ref wasserstandNullStart);
                                } // N300/St300
                                else
                                {
                                    // Wasserstände
                                    found = RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.UntenNetzplanAm.ToString(), ref wasserstandStart) &&
                                                RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.ObenNetzplanAm.ToString(), ref wasserstandEnde);
                                    // Nullwasserstände
                                    found &= RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.TUntenNetzplanAm.ToString(), ref wasserstandNullStart) &&
                                                RowAccessor.ReadValue(wsRows[i], EGipsLaengsschnittColumns.TObenNetzplanAm.ToString(), ref wasserstandNullEnde);
                                }

                                // Wet levels and dry levels are each drawn only when both of their
                                // ends are non-null.
                                if(found)
                                {
                                    if(shortWaterLevelMarks)
                                    {
                                        // Zeige den Wassserstandsbereich nur mit kurzen Strichen.
                                        if (wasserstandStart != null && wasserstandEnde != null)
                                        {
                                            // Short marks: one 2-unit tick at each pipe end, at
                                            // the scaled level.
                                            AddWasserstandsmarke(trans, btr, startCoordinates.Value, true, (double)wasserstandStart, nummer, false);
                                            AddWasserstandsmarke(trans, btr, endCoordinates.Value, false, (double)wasserstandEnde, nummer, false);
                                        }
                                        
                                        // Zeige den trockenen Wassserstandsbereich nur mit kurzen Strichen.
                                        if (wasserstandNullStart != null && wasserstandNullEnde != null)
                                        {
                                            AddWasserstandsmarke(trans, btr, startCoordinates.Value, true, (double)wasserstandNullStart, nummer, true);
                                            AddWasserstandsmarke(trans, btr, endCoordinates.Value, false, (double)wasserstandNullEnde, nummer, true);
                                        }
                                    }
                                    else
                                    {
                                        // Wasserstandsbereich zeichnen.
                                        double vordererStart = startCoordinates.Value.Rechts;
                                        // Filled mode reads the pipe's front and back inverts
                                        // again. If a read fails, that invert stays 0.0 before
                                        // scaling.
                                        double hintererStart = endCoordinates.Value.Links;

                                        double rohrSohleVorne = 0.0;
                                        double rohrSohleUnten = 0.0;

                                        RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Hoehe.ToString(), ref rohrSohleVorne);
                                        RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Eh.ToString(), ref rohrSohleUnten);

                                        if (wasserstandStart != null && wasserstandEnde != null)
                                        {
                                            AddRechenlaufGraphAsPolyline(trans, btr, vordererStart, hintererStart, AdjustHeight(wasserstandStart.Value), AdjustHeight(wasserstandEnde.Value), AdjustHeight(rohrSohleVorne), AdjustHeight(rohrSohleUnten), nummer, false);
                                        }
                                        
                                        if (wasserstandNullStart != null && wasserstandNullEnde != null)
                                        {
                                            AddRechenlaufGraphAsPolyline(trans, btr, vordererStart, hintererStart, AdjustHeight(wasserstandNullStart.Value), AdjustHeight(wasserstandNullEnde.Value), AdjustHeight(rohrSohleVorne), AdjustHeight(rohrSohleUnten), nummer, true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                found = false;
                            }
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Draws a 2-unit horizontal tick at the scaled level. At the start node it begins at the
        /// right edge and runs into the pipe; at the end node it ends at the left edge.
        /// </summary>
        private void AddWasserstandsmarke(Transaction trans, BlockTableRecord btr, SchachtCoordinates coordinates, bool start, double wasserstand, short nummer, bool trocken)
        {
            double height = AdjustHeight(wasserstand);

            if (start)
            {
                AddRechenlaufGraphAsLine(trans, btr, coordinates.Rechts, coordinates.Rechts + 2.0, height, height, nummer, trocken);
            }
            else
            {
                AddRechenlaufGraphAsLine(trans, btr, coordinates.Links - 2.0, coordinates.Links, height, height, nummer, trocken);
            }
        }

        /// <summary>
        /// Draws one node and returns whether it was added. A node with a diameter becomes a
        /// rectangle from its scaled cover height down to Unten; a node without one becomes a
        /// vertical line at its centre. Returns false for a null value, unreadable object data or
        /// an unreadable colour, which ends the path loop.
        /// </summary>
        private bool AddSchacht(Transaction trans, BlockTableRecord btr, DataRow row, SchachtCoordinates? coordinates, bool hintergrund)
        {
            // Bestimmung, ob die Art der Entity bekannt ist.
            bool found = false;
            if (coordinates == null)
                return found;

            int id = 0;
            string name = null;
            short objectClass = 0;
            if (!ReadXData(row, ref id, ref name, ref objectClass))
                return found;

            // Parameter der Graphik setzen
            GipsColor gipsColor;
            if (!RowAccessor.ReadFarbe(row, EGipsLaengsschnittColumns.Anschlussindex.ToString(), EGipsLaengsschnittColumns.Farbe.ToString(), out gipsColor))
                return found;

            if (hintergrund)
                gipsColor.ColorIndex = 256;

            bool doublegipstank = false;
            // Dopplost ... nur für Speicherknoten relevateant
            RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Dopplost.ToString(), ref doublegipstank);

            // hightUnten is the scaled value of the cover height minus Einbautiefe, taken from the
            // Unten property.
            double hightDeckelHoehe = AdjustHeight(coordinates.Value.DeckelHoehe);
            double hightUnten = AdjustHeight(coordinates.Value.Unten);

            if (coordinates.Value.HasDiameter)
            {
                // Einen Polygonzug aufbauen, der außen in Rechteckform verläuft (die Öffnung wird mit einem eigenen Polygonzug angegeben).
                // Reihenfolgefolge der Vertices: links oben, rechts oben, rechts unten, links unten.
                List<Point2d> listOfPoints = new List<Point2d>(4);
                listOfPoints.Add(new Point2d(coordinates.Value.Links, hightDeckelHoehe));
                listOfPoints.Add(new Point2d(coordinates.Value.Rechts, hightDeckelHoehe));
                listOfPoints.Add(new Point2d(coordinates.Value.Rechts, hightUnten));
                listOfPoints.Add(new Point2d(coordinates.Value.Links, hightUnten));

                Polyline innerSchach = CreatePolyline(listOfPoints, gipsColor, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKnoten, true);

                // Nodes with Dopplost set get an extra strip above the cover, which is
                // solid-hatched. Its 1/3-unit height is added after scaling, so it does not change
                // with scaleY.
                if (doublegipstank)
                {
                    // Teil des Speicherknotens ausfüllen.					
                    List<Point2d> listOfPoints1 = new List<Point2d>(4);
                    listOfPoints1.Add(new Point2d(coordinates.Value.Links, hightDeckelHoehe));
                    listOfPoints1.Add(new Point2d(coordinates.Value.Rechts, hightDeckelHoehe));
                    listOfPoints1.Add(new Point2d(coordinates.Value.Rechts, hightDeckelHoehe + (1.0 / 3.0)));
                    listOfPoints1.Add(new Point2d(coordinates.Value.Links, hightDeckelHoehe + (1.0 / 3.0)));

                    Polyline insideSchach = CreatePolyline(listOfPoints1, gipsColor, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKnoten, true);

                    // Füllung des Speicherknotens einzeichnen.
                    found = AddLinkedEntity(trans, btr, insideSchach, id, name, objectClass, false);
                    // The hatch uses colour index 0 on the node layer. 50.0 goes into the
                    // parameter that other calls fill with a transparency percentage.
                    Hatch hatch = SchraffierePolylinie(trans, btr, insideSchach, "SOLID", 0, GipsLaengsschnittLayer.GraphKnoten, 50.0);
                    insideSchach?.Dispose();

                    hatch?.Dispose();
                }
                // Äussere Schachtstruktur einzeichnen.
                found = AddLinkedEntity(trans, btr, innerSchach, id, name, objectClass, false);
                // found ends up holding the result for the outer rectangle, which replaces the
                // strip's result.
                innerSchach?.Dispose();
            }
            else
            { // Wenn kein Durchmesser vorhanden ist, zeichne einfach eine Rohrmarkierung
                Line line = CreateLine(coordinates.Value.Mitte, coordinates.Value.Mitte, hightUnten, hightDeckelHoehe, gipsColor, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKnoten);
                found = AddLinkedEntity(trans, btr, line, id, name, objectClass, false);
                line?.Dispose();
            }

            // Eingebauter Schacht: Eine senkrechte Linie bis hoch zum Deckel und von der Rohrsohle zum unteren Rand des
            // Schachtes zeichnen
            if (found)
            {
                // Extras are drawn only for nodes that were added. Where Eingebaut is true, a
                // SpringGreen line runs from the cover up to the ground, and every added node also
                // gets a stem from the axis height up to its bottom.
                if (coordinates.Value.Eingebaut)
                {
                    AddVerticalLine(trans, btr, coordinates.Value.Mitte, AdjustHeight(coordinates.Value.DeckelHoehe), AdjustHeight(coordinates.Value.GelaendeHoehe), Color.SpringGreen, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKnoten);
                }

                AddVerticalLine(trans, btr, coordinates.Value.Mitte, AdjustHeight(yAxxisPos), hightUnten, Color.Empty, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKnoten);
            }

            return found;
        }

        /// <summary>
        /// Draws one water level line or legend sample line on the GraphGanglinie layer and records
        /// its id. The colour and line type come from GetGraphAttributes for the run number and the
        /// wet or dry state. If that call fails, the line keeps the colour CreateLine gave it.
        /// Legend sample lines are recorded too, but AddLaengsschnittPath clears the collection
        /// later, so only path lines reach SetDraworder.
        /// </summary>
        private void AddRechenlaufGraphAsLine(Transaction trans, BlockTableRecord btr, double xStart, double xEnd, double yStart, double yEnd, short nummer, bool trocken)
        {
            Line line = CreateLine(xStart, xEnd, yStart, yEnd, Color.Empty);

            ObjectId lineType = ObjectId.Null;
            short colorInx = -1;
            if(Laengsschnitt.GetGraphAttributes(nummer, trocken, ref colorInx, ref lineType))
            {
                line.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, colorInx);
                if(lineType != ObjectId.Null)
                    line.LinetypeId = lineType;
            }
            line.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphGanglinie);
            btr.AppendEntity(line);
            trans.AddNewlyCreatedDBObject(line, true);
            _objectIdsWasserstandsEntities.Add(line.ObjectId);
            line.Dispose();
        }

        /// <summary>
        /// Draws a closed area from the two scaled inverts up to the two scaled water levels,
        /// styled like AddRechenlaufGraphAsLine and optionally hatched. Both the polyline and the
        /// hatch are recorded for SetDraworder.
        /// </summary>
        private void AddRechenlaufGraphAsPolyline(Transaction trans, BlockTableRecord btr, double xStart, double xEnd, double yStart, double yEnd, double ySohleStart, double ySohleEnd, short nummer, bool trocken)
        {
            List<Point2d> listOfPoints = new List<Point2d>(4);
            listOfPoints.Add(new Point2d(xStart, ySohleStart));
            listOfPoints.Add(new Point2d(xEnd, ySohleEnd));
            listOfPoints.Add(new Point2d(xEnd, yEnd));
            listOfPoints.Add(new Point2d(xStart, yStart));

            // The Legende layer passed here is replaced by GraphGanglinie before the polyline is
            // added.
            Polyline polyline = CreatePolyline(listOfPoints, GipsLaengsschnittLayer.Legende, true);

            ObjectId lineType = ObjectId.Null;
            short colorInx = -1;
            if(Laengsschnitt.GetGraphAttributes(nummer, trocken, ref colorInx, ref lineType))
            {
                polyline.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.None, colorInx);
                if(lineType != ObjectId.Null)
                    polyline.LinetypeId = lineType;
            }
            polyline.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphGanglinie);
            btr.AppendEntity(polyline);
            trans.AddNewlyCreatedDBObject(polyline, true);
            _objectIdsWasserstandsEntities.Add(polyline.ObjectId);
            if (_configuration.SchraffGL)
            {
                Hatch hatch;
                // With SchraffWasserstandUseGLColor, the hatch takes the run's colour index read
                // just above; otherwise it uses the configured index.
                if(_configuration.SchraffWasserstandUseGLColor)
                    hatch = SchraffierePolylinie(trans, btr, polyline, _configuration.SchraffGLMuster, colorInx, GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffGLTransparenzPcnt);
                else
                    hatch = SchraffierePolylinie(trans, btr, polyline, _configuration.SchraffGLMuster, _configuration.ColorIdxWasserstandsSchraffur, GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffGLTransparenzPcnt);
                if(hatch != null)
                    _objectIdsWasserstandsEntities.Add(hatch.ObjectId);
                hatch?.Dispose();
            }
            polyline?.Dispose();
        }

        /// <summary>
        /// Reads one node row into a SchachtCoordinates value. Returns null if the id, distance,
        /// cover height, invert height or diameter column can not be read, or if no installation
        /// depth is found. The ground height is optional and stays 0.0 when missing.
        /// </summary>
        private SchachtCoordinates? CreateSchachtCoordinates(DataRow row, double offsetLinks, double offsetRechts, double lengthScaleFactor = 1.0)
        {
            SchachtCoordinates? result = null;

            int id = 0;
            if (!RowAccessor.ReadId(row, EGipsLaengsschnittColumns.Id.ToString(), ref id))
                return result;

            double entfernung = 0.0;
            double gelaendehoehe = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Entfernung.ToString(), ref entfernung))
                return result;
            // The offset is applied first, then the factor, and TableIndent is added at
            // construction. Example: distance 50, offset 10 and factor 2 give 120 + TableIndent.
            entfernung += offsetLinks;
            entfernung *= lengthScaleFactor;

            double deckelhoehe = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Deckelhoehe.ToString(), ref deckelhoehe))
                return result;

            double rohrsohle = 0.0;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.HoeheSchachtsohleSehoe.ToString(), ref rohrsohle))
                return result;

            double? durchmesser = null;
            if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Durchmesser.ToString(), ref durchmesser))
                return result;

            RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Gelaendehoehe.ToString(), ref gelaendehoehe);

            // Einbautiefe: bevorzugt aus der Verzweigungshöhe, sonst aus der Einbautiefe
            double einbautiefe = 0.0;
            bool hasEinbautiefe = false;
            double? verzweigung = null;
            // A non-null HoeheVerzweigung value is used first. If that column reads as null,
            // Einbautiefe is read instead. If HoeheVerzweigung can not be read at all, the node is
            // rejected.
            if (RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.HoeheVerzweigung.ToString(), ref verzweigung))
            {
                if (verzweigung.HasValue)
                {
                    hasEinbautiefe = true;
                    einbautiefe = verzweigung.Value;
                }
                else
                {
                    hasEinbautiefe = RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Einbautiefe.ToString(), ref einbautiefe);
                }
            }

            if (!hasEinbautiefe)
                return result;

            string name = "";
            RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.Objektname.ToString(), ref name);

            SchachtCoordinates coordinates = new SchachtCoordinates(id, name, durchmesser, gelaendehoehe, deckelhoehe, rohrsohle, einbautiefe, entfernung + TableIndent);
            // Example: cover 102 and depth 3 give a bottom of 99, so an invert of 99.5 is valid
            // and an invert of 98 is not. Invalid nodes are reported in the trace and in a message
            // box. They are then drawn with ground, cover and invert at 0.0, keeping their depth
            // and distance.
            if (!coordinates.IsValid)
            {
                OutputHelper.TraceError("CreateSchachtCoordinates", string.Format("Fehlerhafte Werte für den Schacht {4} Geländehöhe: {0}, Deckelhöhe: {1}, Rohrsohle: {2}, Einbautiefe {3}", gelaendehoehe, deckelhoehe, rohrsohle, einbautiefe, name));

                string message = GipsProject.ObjektTypName(Gips7Classes.ttccjunction) + " " + name + " " + FehlerhafteHoehenwerte + ", "
                    + Gelaendehoehe + ": " + gelaendehoehe + ", "
                    + Deckelhoehe + ": " + deckelhoehe + ", "
                    + Rohrsohle + ": " + rohrsohle + ", "
                    + Einbautiefe + ": " + einbautiefe + " "
                    + GipsLaengsschnittDrawer_VerwendetWirdStattdessen;
                DeactivatableMessageBox.Show(message, Fehler, System.Windows.Forms.MessageBoxButtons.OK, null);

                // With these zeros, the bottom becomes minus the depth, for example -3.
                coordinates = new SchachtCoordinates(id, name, durchmesser, 0.0, 0.0, 0.0, einbautiefe, entfernung + TableIndent);
            }

            double x = 0.0;
            double y = 0.0;
            // Plan coordinates are optional. Coordinates stays at the origin and the neighbour
            // points stay null when their columns can not be read. These points only steer the
            // direction of the lines drawn at connection circles.
            if (RowAccessor.ReadPointCoords(row, EGipsLaengsschnittColumns.RealX.ToString(), EGipsLaengsschnittColumns.RealY.ToString(), ref x, ref y))
                coordinates.Coordinates = new Point2d(x, y);
            if (RowAccessor.ReadPointCoords(row, EGipsLaengsschnittColumns.VorgaengerX.ToString(), EGipsLaengsschnittColumns.VorgaengerY.ToString(), ref x, ref y))
                coordinates.PreviousPoint = new Point2d(x, y);
            if (RowAccessor.ReadPointCoords(row, EGipsLaengsschnittColumns.NachfolgerX.ToString(), EGipsLaengsschnittColumns.NachfolgerY.ToString(), ref x, ref y))
                coordinates.NextPoint = new Point2d(x, y);

            result = coordinates;
            return result;
        }

        /// <summary>
        /// Converts an absolute height to a drawing y. Example: yOrigin 95 and scaleY 10 turn 100.3
        /// into 53.
        /// </summary>
        private double AdjustHeight(double height)
        {
            return (height - yOrigin) * scaleY;
        }

        /// <summary>
        /// Defaults that apply until Init replaces them. AddScale overwrites marginXAxis.
        /// </summary>
        private void InitSettings()
        {
            drawConnection = false;
            connectHeights = false;
            scaleY = 1.0;
            defaultDiameter = 2.0;
            marginXAxis = 5.25;
            distanceConnectionGraph = 11.5;
            distanceProfilToRechenlaufLegende = 12.0;
            scalingFactorCircles = 1.0;
            schachtColor = Color.Pink;
            rohrColor = Color.Green;
        }

        /// <summary>
        /// A value type, so every assignment makes a copy. Coordinates, PreviousPoint and NextPoint
        /// are therefore set on the local value in CreateSchachtCoordinates before it is returned.
        /// The stored distance already includes TableIndent and any offsets, so Mitte, Links and
        /// Rechts are drawing x values.
        /// </summary>
        private struct SchachtCoordinates
        {
            private int id;
            private string name;
            /// <summary>
            /// Diameter in meters
            /// </summary>
            private double diameter;
            /// <summary>
            /// Height of ground level (in absolute height values)
            /// </summary>
            private double gelaendehoehe;
            /// <summary>
            /// Height of access level of the node (in absolute height values).
            /// The node has a rectangular shape between DeckelHoehe and Unten (it has no opening).
            /// </summary>
            private double deckelhoehe;
            /// <summary>
            /// Height of invert level at the node
            /// </summary>
            private double rohrsohle;
            /// <summary>
            /// Height of installation (in absolute height values), given in h_top of the node
            /// </summary>
            private double einbautiefe;
            /// <summary>
            /// Distance to start of longitudinal section
            /// </summary>
            private double entfernung;
            /// <summary>
            /// To be filled by the calling function. The Point2d provides the exact position of the node in xy-coordinates.
            /// </summary>
            private Point2d coordinates;
            /// <summary>
            /// If the index is below or equal 0 (which means that the current node is the first node of the profile), Coordinates should be
            /// equal to this value.
            /// </summary>
            private Point2d? previousPoint;
            /// <summary>
            /// If the index is at the end of the table (which means that the current node is the last node of the profile), Coordinates should be
            /// equal to this value.
            /// </summary>
            private Point2d? nextPoint;

            /// <summary>
            /// A null diameter is stored as 0.0, which makes HasDiameter false, so the node is
            /// drawn as a line.
            /// </summary>
            public SchachtCoordinates(int id, string name, double? durchmesser, double gelaendehoehe, double deckelhoehe, double rohrsohle, double einbautiefe, double entfernung)
            {
                this.id = id;
                this.name = name;
                if(durchmesser != null)
                    this.diameter = (double)durchmesser;
                else
                    this.diameter = 0.0;
                this.gelaendehoehe = gelaendehoehe;
                this.deckelhoehe = deckelhoehe;
                this.rohrsohle = rohrsohle;
                this.einbautiefe = einbautiefe;
                this.entfernung = entfernung;
                this.coordinates = Point2d.Origin;
                this.nextPoint = null;
                this.previousPoint = null;
            }

            /// <summary>
            /// The centre x is the stored distance itself.
            /// </summary>
            public double Mitte
            {
                get
                {
                    return (this.entfernung);
                }
            }

            /// <summary>
            /// A height equal to double.MaxValue marks a missing value and makes the node invalid.
            /// Otherwise the bottom, cover minus depth, must lie at or below the invert within the
            /// AreEqual tolerance, and the invert must lie strictly below the cover. The ground
            /// height is not compared.
            /// </summary>
            public bool IsValid
            {
                get
                {
                    // Needed for backward compatibility
                    if(gelaendehoehe == double.MaxValue || deckelhoehe == double.MaxValue || rohrsohle == double.MaxValue)
                        return false;
                    return (this.Unten < this.RohrSohle || Help_funtions.AreEqual(this.Unten, this.RohrSohle)) && this.RohrSohle < this.DeckelHoehe;
                }
            }

            /// <summary>
            /// Gets the node's name
            /// </summary>
            public string Name
            {
                get
                {
                    return name;
                }
            }

            /// <summary>
            /// Gets true if the node has a diameter, e.g. if the node is rectangular.
            /// </summary>
            public bool HasDiameter
            {
                get
                {
                    // Zero and negative diameters both count as no diameter.
                    return (this.diameter > 0.0);
                }
            }

            /// <summary>
            /// Gets the node's height of invert level
            /// </summary>
            public double Unten
            {
                get
                {
                    // Example: cover 102.0 and Einbautiefe 3.0 give 99.0.
                    return (this.deckelhoehe - this.einbautiefe);
                }
            }

            /// <summary>
            /// Gets the node's height of access level.
            /// </summary>
            public double DeckelHoehe
            {
                get
                {
                    return this.deckelhoehe;
                }
            }

            /// <summary>
            /// Gets the node's height of invert level
            /// </summary>
            public double RohrSohle
            {
                get
                {
                    return this.rohrsohle;
                }
            }

            /// <summary>
            /// Gets the node's left border
            /// </summary>
            public double Links
            {
                get
                {
                    // Without a diameter, both edges equal the centre, so lines that attach at the
                    // node edges start and end on the node's line.
                    return (this.entfernung - this.Radius);
                }
            }

            /// <summary>
            /// Gets the node's right border
            /// </summary>
            public double Rechts
            {
                get
                {
                    return (this.entfernung + this.Radius);
                }
            }

            /// <summary>
            /// Gets the node's upper border
            /// </summary>
            public double Oben
            {
                get
                {
                    // Returns the higher of the cover height and the ground height.
                    return Math.Max(this.DeckelHoehe, this.GelaendeHoehe);
                }
            }

            /// <summary>
            /// Gets the node's radius
            /// </summary>
            public double Radius
            {
                get
                {
                    return (this.diameter / 2);
                }
            }

            /// <summary>
            /// Gets the node's diameter
            /// </summary>
            public double Diameter
            {
                get
                {
                    return this.diameter;
                }
            }

            /// <summary>
            /// Gets the ground level
            /// </summary>
            public double GelaendeHoehe
            {
                get
                {
                    return this.gelaendehoehe;
                }
            }

            /// <summary>
            /// Gets true if the node is above ground, e.g. if the GelaendeHoehe is greater than the DeckelHoehe
            /// </summary>
            public bool Eingebaut
            {
                get
                {
                    // True when the ground lies above the cover, which means the cover is below
                    // ground level.
                    return (this.GelaendeHoehe > this.DeckelHoehe);
                }
            }

            /// <summary>
            /// Gets/Sets the exact Point2d of the node
            /// </summary>
            public Point2d Coordinates
            {
                get
                {
                    return coordinates;
                }
                set
                {
                    coordinates = value;
                }
            }

            /// <summary>
            /// Gets the Point2d of the previous node
            /// </summary>
            public Point2d? PreviousPoint
            {
                get
                {
                    return previousPoint;
                }
                set
                {
                    previousPoint = value;
                }
            }

            /// <summary>
            /// Gets the Point2d of the next node
            /// </summary>
            public Point2d? NextPoint
            {
                get
                {
                    return nextPoint;
                }
                set
                {
                    nextPoint = value;
                }
            }

            /// <summary>
            /// Gets the node's distance to start of longitudinal section
            /// </summary>
            public double Entfernung
            {
                get { return entfernung; }
            }

            /// <summary>
            /// Gets the node's ID
            /// </summary>
            public int Id
            {
                get { return id; }
            }
        }
    }
    
}
