/*
 * Draws the graph of a longitudinal section into an AutoCAD block table record: shafts, the edges
 * between them, ground and cover lines, computed water levels, connection circles, crossing pipes,
 * two legends and a height scale. Rows come from tables of a DataSet. CreateSchachtCoordinates
 * turns each shaft row into a SchachtCoordinates value whose x is its distance plus TableIndent,
 * and AdjustHeight maps each height to (height − yOrigin) × scaleY. Init(configuration) must
 * precede SetIndentionOffset, and SetYAxisValues must precede Init(GipsLaengsschnittDO), which
 * compares against yOrigin. Create reports the drawn width through pathExtentsX, and
 * CreateHintergrund uses that width to scale a background pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

using Gips.Interface;
using Evdania.Acad;
using Evdania.Acad.Std;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;

using TextVerticalMode = Autodesk.AutoCAD.DatabaseServices.TextVerticalMode;
using Color = System.Drawing.Color;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Evdania.Gips
{
	/// <summary>
	/// Relies on members of GipsLaengsschnittDrawer such as CreateText, CreateLine, AddLine,
	/// AddPolyline, CreatePolyline, AddLinkedEntity, CreatePoint3dIntended and TableIndent to build
	/// and place every entity. This class only decides what to draw and where.
	/// </summary>
	public class GipsLaengsschnittGraphDrawer : GipsLaengsschnittDrawer
	{
		/// <summary>
		/// Collects the ObjectIds of water-level lines, water-level polygons and their hatches.
		/// AddLaengsschnittPath clears it at its start and SetDraworder moves its contents to the
		/// bottom of the draw order. Legend sample lines are added while the captions are drawn,
		/// which is before that clear, so they are not among the moved entities.
		/// </summary>
		private ObjectIdCollection _objectIdsWasserstandsEntities = new ObjectIdCollection();

		/// <summary>
		/// When true, AddAnschlussKreisHaltungen draws a circle above each shaft with spokes toward
		/// its neighbours and its connections.
		/// </summary>
		private bool drawConnection;

		/// <summary>
		/// Together with showDiameter and showConnectionHeight, this flag decides which values
		/// AddAnschlussText reads and appends to each connection label. Any enabled value that
		/// cannot be read suppresses the whole label.
		/// </summary>
		private bool showProfiltyp;

		private bool showConnectionHeight;

		private bool showDiameter;

		/// <summary>
		/// When true, AddLaengsschnittPath draws the pipes that cross each edge, as cross-sections
		/// with a name label.
		/// </summary>
		private bool showCrossings;

        /// <summary>
        /// When true, AddWasserstaende draws 2-unit horizontal ticks at both shaft edges instead of
        /// filled polygons between sole and water level.
        /// </summary>
        private bool shortWaterLevelMarks; // Wasserstandsmarkierungen kurz darstellen

        /// <summary>
        /// Multiplies both the radius of each connection circle and the largest-diameter offset
        /// that lifts all circles above their reference height.
        /// </summary>
        private double scalingFactorCircles;

		/// <summary>
		/// Fallback of 2.0 drawing units. It is used for the circle size of shafts without a
		/// diameter, for the width of connection cross-sections without GROESSE1, and for the label
		/// offset of crossing pipes.
		/// </summary>
		private double defaultDiameter;

		/// <summary>
		/// Starts at 5.25 but AddScale replaces it with a value derived from the scale label size.
		/// The x-axis line extends this far left of TableIndent and this far right of the last
		/// shaft.
		/// </summary>
		private double marginXAxis;

		private double distanceConnectionGraph;

		/// <summary>
		/// Vertical gap added after the profile legend before the computing-run legend starts. It
		/// is added whenever the profile legend is enabled, even if that legend ended up with zero
		/// height.
		/// </summary>
		private double distanceProfilToRechenlaufLegende;

		/// <summary>
		/// Height of one legend row, three times TextHeightInRows. Every legend row, header and
		/// title advances by this amount.
		/// </summary>
		private double captionHeigth;

		/// <summary>
		/// When true, AddDeckelhoehenVerbindungslinien connects the cover heights of neighbouring
		/// shafts with a line.
		/// </summary>
		private bool connectHeights;

		private bool showComputingCaption;

		private bool showProfileCaption;

		private bool showConnections;

		/// <summary>
		/// Vertical exaggeration applied in AdjustHeight. It is 1.0 from InitSettings unless
		/// Init(configuration) finds a HeightFactor in (0, 1000]. Cross-section heights and the
		/// circle lift 0.075 × scaleY also scale with it.
		/// </summary>
		private double scaleY;
        // Überhöhungsfaktor y_sk

		private Color schachtColor;

		/// <summary>
		/// Colour of the two spokes that AddAnschlussKreis draws toward the previous and next
		/// shaft.
		/// </summary>
		private Color rohrColor;

        /// <summary>
        /// When true, ground lines between shafts are sampled from the loaded digital ground model
        /// if one is available.
        /// </summary>
        private bool useDEM;

		/// <summary>
		/// Height in real units at which the x-axis line is drawn, from which each shaft's vertical
		/// base line starts, and which the scale label shows. Init(GipsLaengsschnittDO) sets it to
		/// the reference height or to yOrigin.
		/// </summary>
		private double yAxxisPos;

		/// <summary>
		/// Real height that AdjustHeight maps to drawing y = 0. SetYAxisValues sets it, and
		/// Init(GipsLaengsschnittDO) may lower it to the reference height.
		/// </summary>
		private double yOrigin;

		// oberste Schachtdeckelhöhe - nur wenn es gezeichnet werden soll
		private double HighestDH = double.MinValue;

		// Der größte Anschlusskreis - nur wenn er gezeichnet werden soll
		private double BiggestRadiusAnschlusskreis = double.MinValue;

		/// <summary>
		/// Only the defaults from InitSettings are set here. Configuration values arrive through
		/// the two Init overloads, which the caller must invoke before drawing.
		/// </summary>
		public GipsLaengsschnittGraphDrawer(GipsLaengsschnitt laengsschnitt)
			: base(laengsschnitt)
		{
			this.InitSettings();
		}

		/// <summary>
		/// The type pattern also rejects a null document. All UserData entries are removed, not
		/// only the drawing-info key, so AddGraphInfoForRohr starts a fresh
		/// GipsLaengsschnittGraphInfo for every Create.
		/// </summary>
		private void ClearDrawingInfo(Document doc)
		{
			if (doc is Document && doc.UserData is not null)
				doc.UserData.Clear();
		}

		/// <summary>
		/// Only yMin is used. It is turned into the origin height by
		/// GipsLaengsschnittDO.CalcReferenzHeight, and that height becomes y = 0 in the drawing.
		/// </summary>
		public void SetYAxisValues(double yMin, double yMax)
		{
			this.yOrigin = GipsLaengsschnittDO.CalcReferenzHeight(yMin);
		}

		/// <summary>
		/// Offset der Y-Achse ab der der Längsschnitt gezeichnet werden 
		/// soll.
		/// </summary>
		/// <param name="tableHeightOffset">Der Offset in der Y-Achse.</param>
		public void SetIndentionOffset(double tableHeightOffset)
		{
			// distanceGraphTable is set by Init(configuration), so this must run after it. Both
			// vectors shift the graph by the indent plus the table height, for example indentY 10,
			// distanceGraphTable 9 and offset 40 give a y shift of 59.
			this.vecIndent3d =
				new Vector3d(this.indentX,
				this.indentY + this.distanceGraphTable + tableHeightOffset,
				0);

			this.vecIndent2d =
				new Vector2d(this.indentX,
				this.indentY + this.distanceGraphTable + tableHeightOffset);
		}

		#region Init

		public override void Init(GipsLaengsschnittConfigurationDO configuration)
		{
			// The configuration is stored before base.Init so that both the base class and the
			// caption size calculation below read the same object.
			this._configuration = configuration;
			base.Init(configuration);

			// Optimierung für speziellen Fall: Überhöhung 0 => 1 benutzen
			if (configuration.HeightFactor > 0 &&
				configuration.HeightFactor <= 1000)
			{
				this.scaleY = configuration.HeightFactor;
			}

			//  Anschlusshaltungen des Schachtes zeichnen
			this.drawConnection = configuration.DrawConnection;
			this.showConnectionHeight = configuration.ShowConnectionHeight;

			this.showProfiltyp = configuration.ShowProfiltyp;
			this.showDiameter = configuration.ShowDiameter;

            this.shortWaterLevelMarks = configuration.ShortWaterLevelMarks;
            this.scalingFactorCircles = configuration.ScalingFactorCircles;

            this.useDEM = configuration.UseDigitalGroundModel;

			// Trick, damit wir hier eine captionWidth bzw. distanceCaptionTable 
			// vorgeben können, aus der sich der Rest berechnet :) 
			var captionWidthCaption = 25 * this._configuration.TextHeightInRows;
			// With TextHeightInRows 2 the sizes are captionWidth 50 + 24 = 74, captionHeigth 6,
			// distanceCaptionTable 74 / 6 ≈ 12.33 and distanceGraphTable 9.
			var captionWidthColumn = 12 * this._configuration.TextHeightInRows;
			this.captionHeigth = this._configuration.TextHeightInRows * 3; // Höhe einer Zeile

			this.captionWidth = captionWidthCaption + captionWidthColumn;

			this.distanceCaptionTable = this.captionWidth / (double)6;
			this.distanceGraphTable = this.captionHeigth * 1.5; // Abstand der Grafik zur Tabelle
		}

		/// <summary>
		/// Chooses the axis height. With a reference height, the axis sits at it and yOrigin is
		/// lowered to it if it lies below, so the axis never falls below y = 0. Otherwise the axis
		/// sits at yOrigin. Display flags for connections, captions and crossings are copied from
		/// the section.
		/// </summary>
		public override void Init(GipsLaengsschnittDO laengsschnitt)
		{
			if (laengsschnitt.UseReferenzHeight)
			{
				if (laengsschnitt.ReferenceHeight.HasValue)
				{
					var refheight = laengsschnitt.ReferenceHeight.Value;

					if (this.yOrigin > refheight)
					{
						this.yOrigin = refheight;
					}

					this.yAxxisPos = refheight;
				}
				else
				{
					this.yAxxisPos = this.yOrigin;
				}
			}
			else
			{
				this.yAxxisPos = this.yOrigin;
			}

			// Anschlusshaltungen der Schächte zeichnen
			this.connectHeights = laengsschnitt.ConnectHeights;
			this.showComputingCaption = laengsschnitt.ShowComputingCaption;
			this.showProfileCaption = laengsschnitt.ShowProfileCaption;
			this.showConnections = laengsschnitt.ShowConnections;
			this.showCrossings = laengsschnitt.ShowCrossings;
		}

		/// <summary>
		/// Defaults used until Init(configuration) runs. Values that configuration does not supply,
		/// such as defaultDiameter and the legend gap, stay as set here.
		/// </summary>
		private void InitSettings()
		{
			this.drawConnection = false;
			this.connectHeights = false;
			this.scaleY = 1.0;
			this.defaultDiameter = 2.0;
			this.marginXAxis = 5.25;
			this.distanceConnectionGraph = 11.5;
			this.distanceProfilToRechenlaufLegende = 12.0;
			this.scalingFactorCircles = 1.0;
			this.schachtColor = Color.Pink;
			this.rohrColor = Color.Green;
		}
		#endregion

		#region Create
		/// <summary>
		/// Order matters here. Captions come first, and AddScale then recomputes marginXAxis, which
		/// the axis line in AddLaengsschnittPath uses. UserData is cleared before pipes record
		/// their geometry. The calculation table is optional, and without it no water levels are
		/// drawn.
		/// </summary>
		public override bool Create(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt,
									ref double pathExtentsX)
		{
			this.AddCaptions(trans, btr, dbLaengsschnitt);
			this.AddScale(trans, btr);
			this.ClearDrawingInfo(Laengsschnitt.GetDocument());

			DataTable wasserstaende = null;
			if (dbLaengsschnitt.Tables.Contains(EGipsLaengsschnittTables.TABLE_BERECHNUNG.ToString()))
			{
				wasserstaende = dbLaengsschnitt.Tables[EGipsLaengsschnittTables.TABLE_BERECHNUNG.ToString()];
			}

			return this.AddLaengsschnittPath(trans, btr,
					dbLaengsschnitt.Tables[EGipsLaengsschnittTables.TABLE_SCHAECHTE.ToString()],
					dbLaengsschnitt.Tables[EGipsLaengsschnittTables.TABLE_HALTUNGEN.ToString()],
					dbLaengsschnitt.Tables[EGipsLaengsschnittTables.TABLE_ANSCHLUESSE.ToString()],
					wasserstaende,
					ref pathExtentsX);
		}

		// Der Hintergrund darf erst erstellt werden, wenn schon der
		// Vordergrund erstellt wurde, da der ScalingFaktorX sonst nicht
		// 100% korrekt ist.
		public bool CreateHintergrund(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt,
			double pathExtentsX, bool dontScaleHg, double offsetLinks, double offsetRechts)
		{
			// pathExtentsX should be the value Create wrote back, so that the background is scaled
			// to the foreground width.
			return AddLaengsschnittPathHintergrund(trans, btr,
			dbLaengsschnitt.Tables[EGipsLaengsschnittTables.TABLE_SCHAECHTE.ToString()],
			dbLaengsschnitt.Tables[EGipsLaengsschnittTables.TABLE_HALTUNGEN.ToString()],
			pathExtentsX, dontScaleHg, offsetLinks, offsetRechts);
		}

		/// <summary>
		/// Draws the height label for yAxxisPos at the left of the axis, followed by the height
		/// reference system or "m", together with a small triangle pointing down to the axis.
		/// </summary>
		private void AddScale(Transaction trans, BlockTableRecord btr)
		{
			var scaleNumber = this.CreateText();
			var scaleText =
				this.FormatDouble(EGipsLaengsschnittColumns.COLUMN_SCHACHT_ZEICHENHOEHE, this.yAxxisPos);

			string hbsName;

			hbsName = !string.IsNullOrEmpty(this.Laengsschnitt.Projekt.Daten.Hoehenbezugssystem)
				? this.Laengsschnitt.Projekt.Daten.Hoehenbezugssystem
				: "m";

			scaleText += " " + hbsName;

			scaleNumber.TextString =
				scaleText;

			scaleNumber.Rotation =
				Math.PI / 2;

			// The text is rotated by 90°, so its X extent is the text height, and halfTextHight is
			// half of it. With an extent of 2: half 1, marginXAxis 4.5, scaleX = TableIndent −
			// 2.25, triangle base at yTop + 3 with width 2, label starting at yTop + 4.5.
			var halfTextHight = (scaleNumber.Bounds.Value.MaxPoint.X - scaleNumber.Bounds.Value.MinPoint.X) / 2;
			this.marginXAxis = halfTextHight * 4 + 0.5;
			var scaleX = this.TableIndent - marginXAxis / 2;

			var triangleTextBetween = halfTextHight * 3;
			double yTop = this.AdjustHeight(this.yAxxisPos);

			var points = new List<Point2d>
				{
					new Point2d(scaleX, yTop),
					new Point2d(scaleX - halfTextHight, yTop + triangleTextBetween),
					new Point2d(scaleX + halfTextHight, yTop + triangleTextBetween)
				};

			this.AddPolyline(
						trans,
						btr,
						points,
						default(short?),
						GipsLaengsschnittLayer.Annotation,
						true)?.Dispose();

			scaleNumber.VerticalMode = TextVerticalMode.TextVerticalMid;
			scaleNumber.HorizontalMode = TextHorizontalMode.TextLeft;
			scaleNumber.AlignmentPoint =
				this.CreatePoint3dIntended(scaleX, yTop + triangleTextBetween + (triangleTextBetween / 2));
			scaleNumber.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.Annotation);
			btr.AppendEntity(scaleNumber);
			trans.AddNewlyCreatedDBObject(scaleNumber, true);
			scaleNumber.Dispose();
		}
		/// <summary>
		/// Stacks the legends upward from 0. The profile legend is drawn first, and its height plus
		/// distanceProfilToRechenlaufLegende becomes the bottom of the computing-run legend.
		/// </summary>
		private void AddCaptions(Transaction trans, BlockTableRecord btr, DataSet dbLaengsschnitt)
		{
			var tableHeigth = 0.0;

			if (this.showProfileCaption)
			{
				this.AddProfilLegende(trans, btr, ref tableHeigth, dbLaengsschnitt);
				tableHeigth += this.distanceProfilToRechenlaufLegende;
			}

			if (this.showComputingCaption)
			{
				this.AddRechenlaufLegende(trans, btr, tableHeigth);
			}
		}

		/// <summary>
		/// Fügt eine Profillegende der Zeichnung hinzu.
		/// </summary>
		/// <param name="trans">Die Transaction.</param>
		/// <param name="btr">Der BlockTableRecord fü der Längsschnitt.</param>
		/// <param name="tableHeigth">Die Höhe der Längsschnittsspalte.</param>
		private void AddProfilLegende(Transaction trans, BlockTableRecord btr, ref double tableHeigth, DataSet dbLaengsschnitt)
		{

			// When only used profiles are wanted, the PROFILART value of every pipe row is
			// collected, and empty values are skipped.
			var ladeProfile = new List<string>();
			if (this._configuration.ZeigeNurVerwendeteProfile)
			{
				DataTableCollection tables = dbLaengsschnitt.Tables;
				EGipsLaengsschnittTables LSTablePath = EGipsLaengsschnittTables.TABLE_HALTUNGEN;
				foreach (DataRow row in tables[LSTablePath.ToString()].Rows)
				{
					string val = "";
					EGipsLaengsschnittColumns LSCol = EGipsLaengsschnittColumns.COLUMN_PROFILART;
					RowAccessor.ReadValue(row, LSCol.ToString(), ref val);
					if (!string.IsNullOrEmpty(val))
					{
						ladeProfile.Add(val);
					}

				}

			}


			// The profile type enum is looked up by name in the editor catalogue. If it is absent,
			// no legend is drawn and tableHeigth becomes 0.
			TypEnum profiltypen = default;
			var katalog = EditorManager.Manager.Katalog;
			foreach (var item in katalog.Enum)
			{
				if (item.Name == "EProfiltyp")
				{
					profiltypen = item;
					break;
				}
			}
			if (profiltypen != null)
			{
				// UNKNOWN is excluded and the order reversed, because rows are stacked bottom-up.
				// The first enum value therefore ends up in the top row.
				var enumValues = new List<EProfiltyp>();
				foreach (EProfiltyp pt in Enum.GetValues(typeof(EProfiltyp)))
				{
					if (pt != EProfiltyp.UNKNOWN)
					{
						enumValues.Add(pt);
					}
				}
				enumValues.Reverse();


				var fromLeftCaptionHeigth = 0.0;
				var fromLeft = fromLeftCaptionHeigth;
				// The left column, one eighth of CaptionWidth, holds the short code, and the rest
				// holds the description.
				var vLinePosition = this.CaptionWidth * 0.125;

				foreach (var profiltyp in enumValues)
				{
					string profilKuerzel = GipsProfilKuerzel(profiltyp);
					// The check is a substring test, so a type is kept if its short code occurs
					// anywhere in any collected PROFILART string.
					if (this._configuration.ZeigeNurVerwendeteProfile && !ladeProfile.Any(prof => prof.Contains(profilKuerzel)))
					{
						continue;
					}

					// Types without a matching value pair in the catalogue are skipped and take no
					// row.
					var kueweP = profiltypen.Wertepaar.Find((TypEnumWertepaar e) => e.Wert == (int)profiltyp);
					if (kueweP == null)
					{
						continue;
					}
					this.AddCaptionText(trans, btr, profilKuerzel,
						0, vLinePosition,
						fromLeft, this.captionHeigth);

					this.AddCaptionText(trans, btr, CreateDisplayName(profiltyp, kueweP.DisplayName),
						vLinePosition, fromLeft,
						this.captionHeigth);

					fromLeft += this.captionHeigth;
				}

				// Above the type rows come a separator line and a header row, then the vertical
				// column divider spanning all rows including the header, then the title and
				// border.
				this.AddCaptionLine(trans, btr, fromLeft);

				this.AddCaptionText(trans, btr, Resources.SpalteProfilLegendeNr, 0, vLinePosition,
										fromLeft, this.captionHeigth);

				this.AddCaptionText(trans, btr, Resources.SpalteProfilLegendeBeschreibung, vLinePosition,
									fromLeft, this.captionHeigth);
				fromLeft += this.captionHeigth;

				this.AddVerticalLine(trans, btr, vLinePosition,
									 fromLeftCaptionHeigth, fromLeft, Color.Empty, GipsLaengsschnittLayer.Legende);

				this.AddCaptionTitle(trans, btr, Resources.TitelProfilLegende, fromLeft, this.captionHeigth);

				this.AddCaptionBorder(trans, btr, fromLeftCaptionHeigth, fromLeft + this.captionHeigth);

				// Example: three shown types with captionHeigth 6 give 18 after the rows and 24
				// after the header, so tableHeigth is 30 including the title row.
				tableHeigth = fromLeft + this.captionHeigth;
			}
			else
			{
				tableHeigth = 0;
			}
		}

		/// <summary>
		/// EFA, EIF and EGR use fixed short codes. Every other type takes its code from
		/// KanteProfilDO.ProfilKuerzel with its second argument true.
		/// </summary>
		private static string GipsProfilKuerzel(EProfiltyp profiltyp)
		{
			string profilKuerzel = null;
			switch (profiltyp)
			{
				case EProfiltyp.EFA:
					profilKuerzel = "MA";
					break;

				case EProfiltyp.EIF:
					profilKuerzel = "DL";
					break;

				case EProfiltyp.EGR:
					profilKuerzel = "GR";
					break;

				default:
					profilKuerzel = KanteProfilDO.ProfilKuerzel(profiltyp, true);
					break;
			}
			return profilKuerzel;
		}

		/// <summary>
		/// Fügt eine Rechenlaufkurzbeschreibung der Zeichnung hinzu.
		/// </summary>
		/// <param name="trans">Die Transaction.</param>
		/// <param name="btr">Der BlockTableRecord des Längsschnitts.</param>
		/// <param name="yBottom">Die Unterste Stelle an die der Rechenlauf gezeichnet wird.</param>
		private void AddRechenlaufLegende(Transaction trans, BlockTableRecord btr, double yBottom)
		{
			// The legend grows upward from yBottom: a separator and explanation row, then one
			// block per computing run sized by its wrapped text, then a title and a border around
			// everything.
			var bottom = yBottom;
			var rechenlauefe = this.Laengsschnitt.Rechenlauefe;

			this.AddCaptionLine(trans, btr, bottom);

			this.AddCaptionText(
				trans,
				btr,
				Resources.ErklaerungComputingLegende,
				0,
				bottom,
				this.captionHeigth
			);
			bottom += this.captionHeigth;

			if (rechenlauefe != null && rechenlauefe.Count > 0)
			{
				// Example with CaptionWidth 80: the sample column is 10 wide, its inset 1.25, and
				// the text may use 80 − 10 − 1.25 = 68.75.
				var sliceBreite = this.CaptionWidth * 0.125;
				var insetSliceBreite = sliceBreite * 0.125;
				var allowedWidth = this.CaptionWidth - sliceBreite - insetSliceBreite;

				var rechenlaufLines = new Dictionary<short, short>();
				var rechenlaufTotalLines = this.CalculateRechenlaufLines(allowedWidth, rechenlauefe, rechenlaufLines);

				this.AddCaptionLine(trans, btr, bottom);
				bottom += rechenlaufTotalLines * this.captionHeigth;

				// drawBottom starts at the top of the run blocks and moves down, so the first
				// dictionary entry is drawn topmost.
				var drawBottom = bottom;

				foreach (var rechenlauf in rechenlauefe)
				{
					var numberLines = rechenlaufLines[rechenlauf.Key];

					if (numberLines <= 0)
					{
						continue;
					}

					// Each run takes numberLines rows. Its sample line is drawn at the vertical
					// centre of those rows, between the inset and the sample column edge, in the
					// run's colour and line type.
					drawBottom -= this.captionHeigth * numberLines;
					var center = drawBottom + (this.captionHeigth * numberLines) / 2;

					this.AddRechenlaufGraphAsLine(trans, btr,
						insetSliceBreite, sliceBreite - insetSliceBreite, center,
						center, rechenlauf.Key, false);

					var text = GetRechenlaufText(rechenlauf.Value.Rechenlauf,
										   rechenlauf.Value.Schriftband);

					if (numberLines == 1)
					{
						this.AddRechenlaufText(trans, btr, text, sliceBreite, drawBottom, this.captionHeigth);
					}
					else
					{
						this.AddRechenlaufTexts(trans, btr, text, numberLines,
										sliceBreite, drawBottom, this.captionHeigth);
					}
				}

				// Divides sample and text columns across the run blocks only. When there are no
				// runs, only the explanation row and title are framed.
				this.AddVerticalLine(trans, btr, sliceBreite,
									 bottom, drawBottom, Color.Empty, GipsLaengsschnittLayer.Legende);
			}

			this.AddCaptionTitle(trans, btr, Resources.TitelComputingLegende, bottom, this.captionHeigth);

			this.AddCaptionBorder(trans, btr, yBottom, bottom + this.captionHeigth);
		}

		/// <summary>
		/// Splits the text into lines chunks of ceil(length / lines) characters and writes the
		/// first chunk on the top row. Example: 25 characters on 3 rows gives part 9, rows y + 2h,
		/// y + h and y with 9, 9 and 7 characters, the first two ending in "-". Any exception ends
		/// the output silently.
		/// </summary>
		private void AddRechenlaufTexts(Transaction trans, BlockTableRecord btr,
										string description, short lines, double x, double y, double columnHeight)
		{
			var i = lines;
			var pos = 0;
			var part = 0;

			try
			{
				var divisionResult = (double)description.Length / lines;
				--i;

				part = Convert.ToInt32(Math.Ceiling(divisionResult));

				while (i >= 0)
				{
					var text = description.Substring(pos, Math.Min(part, description.Length - pos));

					if (i != 0)
					{
						text += "-";
					}

					this.AddRechenlaufText(trans, btr, text, x, y + i * this.captionHeigth, this.captionHeigth);

					pos += part;
					--i;
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// The text is left-aligned and vertically centred in its row, starting
		/// DistanceTextVerticalLine right of x.
		/// </summary>
		private void AddRechenlaufText(Transaction trans, BlockTableRecord btr,
									   string description, double x, double y, double columnHeight)
		{
			var text = this.CreateText();
			text.TextString = description;
			text.HorizontalMode = TextHorizontalMode.TextLeft;
			text.VerticalMode = TextVerticalMode.TextVerticalMid;
			text.AlignmentPoint =
				this.CreatePoint3dIntended(x + this.DistanceTextVerticalLine, y + columnHeight / (double)2);

			btr.AppendEntity(text);
			trans.AddNewlyCreatedDBObject(text, true);
			text.Dispose();
		}

		/// <summary>
		/// Uses one scratch DBText to measure each run's label with GetNumberOfLines against the
		/// allowed width. It stores the line count per run key, which AddRechenlaufLegende reads
		/// back, and returns the sum.
		/// </summary>
		private int CalculateRechenlaufLines(double allowedWidth, Dictionary<short, GipsRechenlaufDO> rechenlauefe,
											Dictionary<short, short> rechenlaufLines)
		{
			var lines = 0;
			var text = this.CreateText();

			foreach (var rechenlauf in rechenlauefe) {
				var numberLines = this.GetNumberOfLines(text,
					 GetRechenlaufText(rechenlauf.Value.Rechenlauf, rechenlauf.Value.Schriftband),
					 allowedWidth);

				rechenlaufLines.Add(rechenlauf.Key, numberLines);
				lines += numberLines;
			}

			text?.Dispose();
			return lines;
		}

		/// <summary>
		/// Reduces a path to its file name if Path.GetFileName accepts it, then appends "(max)" and
		/// "*" when schriftband is set or a space otherwise. For example, dir\lauf1 with
		/// schriftband gives "lauf1(max)*".
		/// </summary>
		private static string GetRechenlaufText(string rechenlauf, bool schriftband)
		{
			var result = rechenlauf;

			try
			{
				result = Path.GetFileName(rechenlauf);
			}
			catch (System.Exception)
			{
			}

			return $"{result}(max){(schriftband ? "*" : " ")}";
		}

		/// <summary>
		/// Types with a sloped sole get their short code, a resource description and the measures
		/// part. Other types show the part before the measures, or the full catalogue name when it
		/// has none. For example, "Name (B 1,0)" becomes "Name".
		/// </summary>
		private static string CreateDisplayName(EProfiltyp pt, string displayName)
		{
			var profile = "";
			var measures = "";
			string correctDisplayName;

			if (pt == EProfiltyp.ECR || pt == EProfiltyp.EEI || pt == EProfiltyp.EEF)
			{
				CutDisplayName(displayName, ref profile, ref measures);
				correctDisplayName = string.Format("{0} {1} {2}", KanteProfilDO.ProfilKuerzel(pt, true),
												   Resources.KurzbeschreibungGeneigteSohle, measures);
			}
			else if (
					 pt == EProfiltyp.EGA || pt == EProfiltyp.EGC || pt == EProfiltyp.EGG || pt == EProfiltyp.EIA ||
					 pt == EProfiltyp.EIC || pt == EProfiltyp.EIG)
			{
				CutDisplayName(displayName, ref profile, ref measures);
				correctDisplayName = string.Format("{0} {1} {2}", KanteProfilDO.ProfilKuerzel(pt, true),
												   Resources.KurzbeschreibungGeneigteHorizontaleSohle, measures);
			}
			else
			{
				if (CutDisplayName(displayName, ref profile, ref measures))
				{
					correctDisplayName = profile;
				}
				else
				{
					correctDisplayName = displayName;
				}
			}

			return correctDisplayName;
		}

		/// <summary>
		/// Splits at the first "(B" if a ")" follows it. profile drops the character just before
		/// "(B", expected to be a separator, and measures keeps "(B" up to the end. profile and
		/// measures stay unchanged when nothing is cut.
		/// </summary>
		private static bool CutDisplayName(string displayName, ref string profile, ref string measures)
		{
			var cut = false;
			var measuresIndex = displayName.IndexOf("(B");

			if (measuresIndex != -1 && displayName.IndexOf(')', measuresIndex) != -1)
			{
				cut = true;
				profile = displayName.Substring(0, measuresIndex - 1);
				measures = displayName.Substring(measuresIndex);
			}

			return cut;
		}

		/// <summary>
		/// Prepares the shared circle placement. HighestDH receives the largest adjusted cover
		/// height, and BiggestRadiusAnschlusskreis the largest Diameter (or defaultDiameter), not
		/// halved. HighestDH is reset first, BiggestRadiusAnschlusskreis is not, so it keeps the
		/// largest value from earlier calls on this instance. Rows without valid coordinates are
		/// skipped.
		/// </summary>
		private void DetermineHighestDH(DataTable tableSchaechte)
		{
			HighestDH = double.MinValue;

			for (var i = 0; i < tableSchaechte.Rows.Count; ++i)
			{
				var currentRow = tableSchaechte.Rows[i];
				var currentCoordinates = this.CreateSchachtCoordinates(currentRow, 0.0, 0.0);

				if (!currentCoordinates.HasValue)
				{
					continue;
				}

				HighestDH = Math.Max(AdjustHeight(currentCoordinates.Value.DeckelHoehe), HighestDH);
				BiggestRadiusAnschlusskreis = Math.Max(
					currentCoordinates.Value.HasDiameter
					   ? currentCoordinates.Value.Diameter
					   : defaultDiameter,
					BiggestRadiusAnschlusskreis);
			}
		}

		/// <summary>
		/// Fügt einen Graph zur Darstellung einer langen Strecke in der Zeichnungsdatei hinzu.
		/// </summary>
		/// <param name="trans">Die Transaction.</param>
		/// <param name="btr">Der BlockTableRecord des längsschnitts.</param>
		/// <param name="tableSchaechte">Die Datatable Schächte.</param>
		/// <param name="tableRohre">Die Datatable Rohre.</param>
		/// <param name="tableAnschluesse">Die Datatable Anschlüsse.</param>
		/// <param name="tableWasserstaende">Die Datatable Wasserstände.</param>
		/// <returns>True, wenn der Graph erfolgreich gezeichnet wurde.</returns>
		private bool AddLaengsschnittPath(
			Transaction trans,
			BlockTableRecord btr,
			DataTable tableSchaechte,
			DataTable tableRohre,
			DataTable tableAnschluesse,
			DataTable tableWasserstaende,
			ref double pathExtentsX , double offsetLinks = 0, double offsetRechts = 0)
		{
			// Clearing here means only entities of this pass are moved to the back at the end.
			this._objectIdsWasserstandsEntities.Clear();

			var success = true;
			SchachtCoordinates? previousCoordinates = default(SchachtCoordinates?);
			SchachtCoordinates? currentCoordinates = default(SchachtCoordinates?);

			// Must run before the loop because every connection circle is positioned from
			// HighestDH and BiggestRadiusAnschlusskreis.
			this.DetermineHighestDH(tableSchaechte);

			// Rows[0] and the last row are read directly, so the shaft table must hold at least
			// one row. pathExtentsX stays unchanged if either end has no valid coordinates.
			var startCoordinates = this.CreateSchachtCoordinates(tableSchaechte
					.Rows[0], offsetLinks, offsetRechts);
			var endCoordinates = this.CreateSchachtCoordinates(
					tableSchaechte.Rows[tableSchaechte.Rows.Count - 1], offsetLinks, offsetRechts);
			if (startCoordinates.HasValue && endCoordinates.HasValue)
			{
				pathExtentsX = Math.Abs(endCoordinates.Value.Entfernung -
												 startCoordinates.Value.Entfernung);
			}

			// Shaft row i pairs with pipe row i − 1, the edge from shaft i − 1 to shaft i, so the
			// pipe table is expected to have one row fewer. The loop stops at the first failure,
			// including a shaft row without valid coordinates.
			for (var i = 0; i < tableSchaechte.Rows.Count && success; ++i)
			{
				previousCoordinates = currentCoordinates;
				currentCoordinates = this.CreateSchachtCoordinates(tableSchaechte.Rows[i], offsetLinks, offsetRechts);

				if (this.AddSchacht(trans, btr, tableSchaechte.Rows[i], currentCoordinates, false))
				{
					if (previousCoordinates.HasValue && currentCoordinates.HasValue)
					{
						// Edges are drawn after both end shafts exist. Cover lines, water levels
						// and crossings follow only if the edge itself succeeded.
						success = this.AddKante(trans, btr, tableRohre.Rows[i - 1], previousCoordinates, currentCoordinates, false);

						if (success)
						{
							this.AddDeckelhoehenVerbindungslinien(trans, btr, previousCoordinates, currentCoordinates);

							var objektklasse = (short)-1;
							RowAccessor.ReadValue(tableRohre.Rows[i - 1], EGipsLaengsschnittColumns.COLUMN_OBJEKTKLASSE.ToString(),
										 ref objektklasse);

							// Water levels are drawn only for edges whose OBJEKTKLASSE equals
							// Knotenpunkt, and only when a calculation table exists. A failed
							// water-level row stops the whole path.
							if (tableWasserstaende != null && objektklasse ==
																			(short)Gips7Classes.Knotenpunkt)
							{
								success = this.AddWasserstaende(trans, btr, tableRohre.Rows[i - 1],
															tableWasserstaende, previousCoordinates,
															currentCoordinates);
							}

							if (this.showCrossings)
							{
								this.AddKreuzendeHaltungen(trans, btr, tableRohre.Rows[i - 1],
														   previousCoordinates.Value, tableAnschluesse);
							}
						}
					}

					// Circles for a shaft are drawn one step later, once its outgoing edge is
					// done. The first shaft gets them at i = 1 and the last one after the loop.
					if (previousCoordinates.HasValue && currentCoordinates.HasValue)
					{
						this.AddAnschlussKreisHaltungen(trans, btr, previousCoordinates, tableAnschluesse);
					}
				}
				else
				{
					success = false;
				}
			}

			// The axis line spans from marginXAxis left of TableIndent to marginXAxis right of the
			// last shaft centre, at the adjusted yAxxisPos.
			if (currentCoordinates.HasValue && success)
			{
				this.AddAnschlussKreisHaltungen(trans, btr, currentCoordinates, tableAnschluesse);

				this.AddHorizontalLine(trans, btr,
						this.TableIndent - this.marginXAxis,
						currentCoordinates.Value.Mitte +
							this.marginXAxis,
						this.AdjustHeight(this.yAxxisPos), Color.Empty,
					   GipsLaengsschnittLayer.GraphStruktur);
			}

			if (this._objectIdsWasserstandsEntities.Count > 0)
			{
				this.SetDraworder(trans,btr.Database);
			}

			return success;
		}

		/// <summary>
		/// Moves the collected water-level entities to the bottom so that shafts and pipes stay
		/// visible above the filled polygons. The draw order table is taken from the model space of
		/// db.
		/// </summary>
		private void SetDraworder(Transaction trans, Database db)
		{
			// Start move Objects in the background if necessary
			BlockTable bt;
			bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as
				 BlockTable;

			var modelSpace = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as
				  BlockTableRecord;

			var dot = trans.GetObject(
				modelSpace.DrawOrderTableId, OpenMode.ForWrite) as
					  DrawOrderTable;

			dot.MoveToBottom(_objectIdsWasserstandsEntities);
		}

		private bool AddLaengsschnittPathHintergrund(
			Transaction trans,
			BlockTableRecord btr,
			DataTable tableSchaechte,
			DataTable tableRohre,
			double breiteVordergrund,
			bool dontScaleHg,
			double offsetLinks = 0,
			double offsetRechts = 0)
		{
			var erfolg = true;
			SchachtCoordinates? previousCoordinates = default(SchachtCoordinates?);
			SchachtCoordinates? currentCoordinates = default(SchachtCoordinates?);

			// Unlike the foreground, shaft offsets are ignored for measuring the extent, and
			// missing end coordinates make the background fail at once.
			var startCoordinates = this.CreateSchachtCoordinates(tableSchaechte.Rows[0], 0, 0);
			var endCoordinates =
				this.CreateSchachtCoordinates(tableSchaechte.Rows[tableSchaechte.Rows.Count - 1], 0, 0);
			if (!startCoordinates.HasValue || !endCoordinates.HasValue)
			{
				return false;
			}

			var pathExtentsX = Math.Abs(endCoordinates.Value.Entfernung -
											startCoordinates.Value.Entfernung);
			// Fits the background into the foreground width minus the offsets. Example: foreground
			// 500, offsets 10 and 20, background extent 940 give scaleX 0.5. dontScaleHg keeps the
			// original distances.
			var scaleX = (breiteVordergrund - offsetLinks - offsetRechts) / pathExtentsX;
			
			if (dontScaleHg) {
				scaleX = 1;
			}


			// The background loop draws only shafts, edges and cover lines with hintergrund set.
			// No water levels, circles, connections or crossings are drawn.
			for (var i = 0; i < tableSchaechte.Rows.Count && erfolg; ++i)
			{
				previousCoordinates = currentCoordinates;
				currentCoordinates = this.CreateSchachtCoordinates(tableSchaechte.Rows[i], offsetLinks, offsetRechts, scaleX);

				if (AddSchacht(trans, btr, tableSchaechte.Rows[i], currentCoordinates, true))
				{
					if (previousCoordinates.HasValue && currentCoordinates.HasValue)
					{
						erfolg = this.AddKante(trans, btr, tableRohre.Rows[i - 1], previousCoordinates, currentCoordinates, true);

						if (erfolg)
						{
							this.AddDeckelhoehenVerbindungslinien(trans, btr, previousCoordinates, currentCoordinates);
						}
					}
				}
				else
				{
					erfolg = false;
				}
			}

			if (currentCoordinates.HasValue && erfolg)
			{
				this.AddHorizontalLine(trans, btr,
						this.TableIndent - this.marginXAxis,
						currentCoordinates.Value.Mitte +
							this.marginXAxis,
						this.AdjustHeight(this.yAxxisPos), Color.Empty,
					   GipsLaengsschnittLayer.GraphStruktur);
			}

			return erfolg;
		}

		/// <summary>
		/// Both flags are independent: drawConnection adds the circle and its connection spokes,
		/// and showConnections adds connection cross-sections at the shaft. currentCoordinates must
		/// have a value, which both callers check.
		/// </summary>
		private void AddAnschlussKreisHaltungen(Transaction trans, BlockTableRecord btr,
												SchachtCoordinates? currentCoordinates, DataTable tableAnschluesse)
		{
			if (this.drawConnection)
			{
				this.AddAnschlussKreis(trans, btr, currentCoordinates.Value);

				this.AddAnschlussKreisHaltungen(trans, btr, currentCoordinates.Value, tableAnschluesse);
			}

			if (this.showConnections)
			{
				this.AddAnschlussHaltungen(trans, btr, currentCoordinates.Value, tableAnschluesse);
			}
		}

		/// <summary>
		/// Circle radius is scalingFactorCircles × (Diameter or defaultDiameter). Spokes toward the
		/// previous and next shaft point along their plan direction from this shaft's Coordinates
		/// and end on the circle.
		/// </summary>
		private void AddAnschlussKreis(Transaction trans, BlockTableRecord btr,
									   SchachtCoordinates coordinates)
		{
			var currentRadius = this.scalingFactorCircles *
								(coordinates.HasDiameter
									? coordinates.Diameter
									: this.defaultDiameter);

			double circleHeight;
			if (_configuration.AnschlusskreisAufDeckelhoehe)
			{
				circleHeight = this.AdjustHeight(coordinates.DeckelHoehe);// position = deckelhöhe
			}
			else
			{
				circleHeight = this.HighestDH;
			}

			// Lift above the reference height is 0.075 × scaleY plus the largest diameter times
			// the scaling factor, so circles of all sizes clear the shafts. Example: HighestDH 50,
			// scaleY 10, largest 2, factor 1 give y = 52.75.
			var circleCenter = new Point2d(
									coordinates.Mitte,
									circleHeight + 0.075 * scaleY
									+ this.BiggestRadiusAnschlusskreis *
									this.scalingFactorCircles);

			var circle = new Circle();
			circle.Center =
				this.CreatePoint3dIntended(circleCenter.X, circleCenter.Y);
			circle.ColorIndex = 7;
			circle.Radius = currentRadius;
			circle.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.Annotation);

			btr.AppendEntity(circle);
			trans.AddNewlyCreatedDBObject(circle, true);

			circle.Dispose();

			if (coordinates.PreviousPoint.HasValue)
			{
				var point = CalcIntersectionWithCircle(circleCenter, currentRadius, coordinates.Coordinates,
													  coordinates.PreviousPoint.Value);

				this.AddLine(trans, btr, circleCenter.X, point.X, circleCenter.Y, point.Y, this.rohrColor,
							 GipsLaengsschnittLayer.Annotation);
			}

			if (coordinates.NextPoint.HasValue)
			{
				var point = CalcIntersectionWithCircle(circleCenter, currentRadius, coordinates.Coordinates,
													   coordinates.NextPoint.Value);

				this.AddLine(trans, btr, circleCenter.X, point.X, circleCenter.Y, point.Y, this.rohrColor,
							 GipsLaengsschnittLayer.Annotation);
			}
		}

		/// <summary>
		/// Draws only the spokes and labels for connection rows whose HALTUNGSOBKEXT equals the
		/// shaft Id. The circle itself is drawn by AddAnschlussKreis with the same centre
		/// calculation.
		/// </summary>
		private void AddAnschlussKreisHaltungen(Transaction trans, BlockTableRecord btr,
									SchachtCoordinates currentCoordinates, DataTable tableAnschluesse)
		{
			var currentRadius = this.scalingFactorCircles *
					 (currentCoordinates.HasDiameter
					? currentCoordinates.Diameter
					: this.defaultDiameter);

			double circleHeight;
			if (_configuration.AnschlusskreisAufDeckelhoehe)
			{
				circleHeight = this.AdjustHeight(currentCoordinates.DeckelHoehe);// position = deckelhöhe
			}
			else
			{
				circleHeight = this.HighestDH;
			}

			var circleCenter = new Point2d(
									currentCoordinates.Mitte,
									circleHeight + 0.075 * scaleY 
									+ this.BiggestRadiusAnschlusskreis *
									this.scalingFactorCircles);

			// The Id is placed unquoted into the filter expression, so the column is compared
			// numerically.
			var filter = EGipsLaengsschnittColumns.COLUMN_HALTUNGSOBKEXT.ToString() + " = " +
						 currentCoordinates.Id.ToString();

			var anschlussRows = tableAnschluesse.Select(filter);

			if (anschlussRows != null)
			{
				for (var j = 0; j < anschlussRows.Length; ++j)
				{
					short? linienfarbe = default(short?);
					if (RowAccessor.ReadValue(anschlussRows[j],
											  EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(),
											  ref linienfarbe))
					{
						double upperRow = 0;
						double downerRow = 0;

						if (RowAccessor.ReadPointCoords(
								anschlussRows[j],
								EGipsLaengsschnittColumns.COLUMN_ABZWCKNXKOR.ToString(),
								EGipsLaengsschnittColumns.COLUMN_ABZWCKNYKOR.ToString(),
								ref upperRow, ref downerRow))
						{
							// The spoke ends on the circle in the plan direction from the shaft to
							// the branch point. Rows without a readable colour or branch
							// coordinates get no spoke and no label.
							var point = CalcIntersectionWithCircle(circleCenter, currentRadius,
																   currentCoordinates.Coordinates,
																   new Point2d(upperRow,
																			   downerRow));

							var Line = this.CreateLine(circleCenter.X, point.X, circleCenter.Y,
														point.Y,
														linienfarbe,
													   GipsLaengsschnittLayer.Annotation);
							btr.AppendEntity(Line);
							trans.AddNewlyCreatedDBObject(Line, true);
							Line.Dispose();

							// The label point lies DistanceTextHorizontalLine beyond the circle in
							// the same direction, so labels fan out around the circle.
							var textPoint = CalcIntersectionWithCircle(circleCenter,
																 currentRadius +
																 this.DistanceTextHorizontalLine,
																 currentCoordinates.Coordinates,
																 new Point2d(upperRow,
																			 downerRow));

							this.AddAnschlussText(trans, btr, circleCenter, textPoint,
												  anschlussRows[j]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the label only when the name and every enabled value can be read, otherwise it
		/// returns false and draws nothing.
		/// </summary>
		private bool AddAnschlussText(Transaction trans, BlockTableRecord btr,
											 Point2d center, Point2d textPoint, DataRow row)
		{
			var success = false;
			var nameObjekt = "";

			if (RowAccessor.ReadName(row, EGipsLaengsschnittColumns.COLUMN_NAME.ToString(),
									 ref nameObjekt))
			{
				var durchmesserObjekt = 0.0;
				if (!this.showDiameter ||
					RowAccessor.ReadValue(row,
										  EGipsLaengsschnittColumns.COLUMN_PROFILHOEHE.ToString(),
										  ref durchmesserObjekt))
				{
					string profiltyp = "";
					if (!this.showProfiltyp ||
						RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_PROFILTYP.ToString(),
											  ref profiltyp))
					{
						var verbindungshoeheObjekt = 0.0;
						if (!this.showConnectionHeight ||
							RowAccessor.ReadValue(row,
												  EGipsLaengsschnittColumns.COLUMN_ABZWCKSOHLLAGE.ToString(),
												  ref verbindungshoeheObjekt))
						{
							success = true;
							var info = new StringBuilder();
							var c = ' ';
							// The name is put on the side nearest the circle: first when the label
							// lies right of the centre, last when it lies left of it.
							var textAppendedLeft = center.X <= textPoint.X;

							if (textAppendedLeft)
							{
								info.Append(nameObjekt);
								info.Append(c);
							}

							if (this.showDiameter)
							{
								info.Append(durchmesserObjekt);
								info.Append(c);
							}

							if (this.showProfiltyp)
							{
								info.Append(profiltyp);
								info.Append(c);
							}

							if (this.showConnectionHeight)
							{
								info.Append(verbindungshoeheObjekt);
								info.Append(c);
							}

							if (!textAppendedLeft)
							{
								info.Append(nameObjekt);
							}

							var beschriftung = this.CreateText();

							// Alignment is chosen from positions rounded to one decimal so that
							// near-vertical spokes give centred text. Text right of the circle is
							// left-aligned, text left of it right-aligned, and text above it
							// bottom-aligned, so labels grow away from the circle.
							var roundedX1 = Math.Round(center.X, 1);
							var roundedX2 = Math.Round(textPoint.X, 1);
							if (Help_funtions.AreEqual(roundedX1, roundedX2))
							{
								beschriftung.HorizontalMode = TextHorizontalMode.TextMid;
							}
							else if (roundedX1 < roundedX2)
							{
								beschriftung.HorizontalMode = TextHorizontalMode.TextLeft;
							}
							else
							{
								beschriftung.HorizontalMode = TextHorizontalMode.TextRight;
							}

							var roundedY1 = Math.Round(center.Y, 1);
							var roundedY2 = Math.Round(textPoint.Y, 1);
							if (Help_funtions.AreEqual(roundedY1, roundedY2))
							{
								beschriftung.VerticalMode = TextVerticalMode.TextVerticalMid;
							}
							else if (roundedY1 < roundedY2)
							{
								beschriftung.VerticalMode = TextVerticalMode.TextBottom;
							}
							else
							{
								beschriftung.VerticalMode = TextVerticalMode.TextTop;
							}

							beschriftung.AlignmentPoint =
								this.CreatePoint3dIntended(textPoint.X, textPoint.Y);
							// TrimEnd removes the trailing separator left by the last appended
							// value.
							beschriftung.TextString = info.ToString().TrimEnd();

							btr.AppendEntity(beschriftung);
							trans.AddNewlyCreatedDBObject(beschriftung, true);
							beschriftung.Dispose();
						}
					}
				}
			}

			return success;
		}

		/// <summary>
		/// Each connection row for this shaft is drawn at the shaft centre. The shaft's Diameter is
		/// passed, which is 0.0 for shafts without one, so AddHaltung falls back to a width of 1.0.
		/// </summary>
		private void AddAnschlussHaltungen(Transaction trans, BlockTableRecord btr,
													  SchachtCoordinates currentCoordinates, DataTable tableHaltungen)
		{
			var filter =
				EGipsLaengsschnittColumns.COLUMN_HALTUNGSOBKEXT.ToString() + " = " +
				currentCoordinates.Id.ToString();

			var haltungsRows = tableHaltungen.Select(filter);

			if (haltungsRows != null)
			{
				foreach (var i in haltungsRows)
				{
					this.AddHaltung(trans, btr, i, currentCoordinates.Mitte, currentCoordinates.Diameter, false);
				}
			}
		}

		/// <summary>
		/// The edge's own Id selects the rows whose HALTUNGSOBKEXT points at it. Each crossing is
		/// placed at the start shaft's centre plus its own ENTFERNUNG.
		/// </summary>
		private void AddKreuzendeHaltungen(Transaction trans, BlockTableRecord btr, DataRow row,
										   SchachtCoordinates startCoordinates, DataTable tableHaltungen)
		{
			var id = 0;

			if (RowAccessor.ReadId(row, EGipsLaengsschnittColumns.COLUMN_ID.ToString(), ref id))
			{
				var filter = $"{EGipsLaengsschnittColumns.COLUMN_HALTUNGSOBKEXT} = {id}";
				var haltungsRows = tableHaltungen.Select(filter);

				for (var j = 0; j < haltungsRows.Length; ++j)
				{
					this.AddHaltung(trans, btr, haltungsRows[j], startCoordinates.Mitte, default(double?), true);
				}
			}
		}

		/// <summary>
		/// Draws one cross-section centred at sole + height / 2. PROFILHOEHE, divided by 1000
		/// unless zero, and ABZWCKSOHLLAGE are required. A crossing also needs ENTFERNUNG. If
		/// ZEICHENFARBE cannot be read, nothing is drawn but success stays true.
		/// </summary>
		private bool AddHaltung(Transaction trans, BlockTableRecord btr,
								DataRow row, double startPosition, double? diameter, bool crossing)
		{
			var success = false;
			var id = 0;
			short objektklasse = 0;
			var name = "";
			if (this.ReadXData(row, ref id, ref name, ref objektklasse))
			{
				var hoehe = 0.0;
				if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_PROFILHOEHE.ToString(), ref hoehe))
				{
					return false;
				}

				if (hoehe != 0.0)
				{
					hoehe = hoehe / 1000.0;
				}

				if (!diameter.HasValue)
				{
					if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_GROESSE1.ToString(),
											   ref diameter))
					{
						diameter = this.defaultDiameter;
					}
				}

				var sohlhoeheObjekt = 0.0;

				if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ABZWCKSOHLLAGE.ToString(),
											  ref sohlhoeheObjekt))
				{
					return false;
				}

				var xStart = startPosition;
				if (crossing)
				{
					var offsetRelativ = 0.00;

					if (RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ENTFERNUNG.ToString(),
											  ref offsetRelativ))
					{
						xStart += offsetRelativ;
						success = true;
					}
				}
				else
				{
					success = true;
				}

				if (!success)
				{
					return false;
				}

				// Example: sole 98.0 and PROFILHOEHE 600 give hoehe 0.6 and a centre at 98.3,
				// which is then adjusted.
				var yStart = this.AdjustHeight(sohlhoeheObjekt + hoehe / 2.0);

				short? colorIdx = default(short?);
				if (RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(), ref colorIdx))
				{
					var center = this.CreatePoint2dIntended(xStart, yStart);

					// A zero height means no profile is known, so a small cross is drawn instead
					// of an ellipse.
					if (hoehe == 0.0)
					{
						var kreuz = this.CreateCross(center, 0.8, 0.3, colorIdx);
						success = this.AddLinkedEntity(trans, btr, kreuz, id, name, objektklasse);
						kreuz?.Dispose();
					}
					else
					{
						// Ellipse height is scaled like all heights, while width is the real
						// diameter with a minimum of 1.0. Example: hoehe 0.6 and scaleY 10 give
						// height 6.
						var querschnitt = hoehe * this.scaleY;
						var breite = Math.Max(diameter ?? this.defaultDiameter, 1.0);
						var oval = this.CreateEllipse(center, querschnitt, breite, colorIdx);
						success = this.AddLinkedEntity(trans, btr, oval, id, name, objektklasse);
						oval?.Dispose();
					}

					// Crossing labels start right of the cross-section, offset by half of
					// defaultDiameter plus DistanceTextVerticalLine, and take its colour.
					if (crossing)
					{
						var text = this.CreateText();
						text.VerticalMode = TextVerticalMode.TextVerticalMid;
						text.HorizontalMode = TextHorizontalMode.TextLeft;
						text.AlignmentPoint = this.CreatePoint3dIntended(
														 xStart + defaultDiameter / 2.0 +
														 this.DistanceTextVerticalLine,
														 yStart);

						if (colorIdx.HasValue)
						{
							text.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																				colorIdx.Value);
						}

						text.TextString = name;

						btr.AppendEntity(text);
						trans.AddNewlyCreatedDBObject(text, true);
						text?.Dispose();
					}
				}
			}

			return success;
		}

		/// <summary>
		/// The major axis follows the larger of width and height, and ratio is smaller / larger.
		/// Example: width 2, height 6 give a major axis of 3 along Y and a ratio of 1/3. Equal
		/// sizes give ratio 1 along X.
		/// </summary>
		private Ellipse CreateEllipse(Point2d point, double height, double width, short? colorIndex)
		{
			var centerPoint = new Point3d(point.X, point.Y, 0.0);
			var normal = Vector3d.ZAxis;

			var rectangular = width < height;
			var ratio =
				width < height ? width / height : height / width;
			var majorAxis = rectangular ? height / 2.0 * Vector3d.YAxis : width / 2.0 * Vector3d.XAxis;

			var startParam = 0.0;
			// 360 × atan(1) / 45 equals 2π, so the ellipse is closed.
			var endParam = 360.0 * Math.Atan(1.0) / 45.0;

			var oval = new Ellipse(centerPoint, normal, majorAxis, ratio, startParam, endParam);

			if (colorIndex.HasValue)
			{
				oval.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None, colorIndex.Value);
			}

			return oval;
		}

		/// <summary>
		/// Builds a closed 12-vertex outline of an X around point. Each arm reaches height from the
		/// centre, and strength sets where the arms meet. With 0.8 and 0.3, rest is 0.5 and the
		/// first vertices are (+0.3, 0), (+0.8, −0.5), (+0.5, −0.8), (0, −0.3).
		/// </summary>
		private Polyline CreateCross(Point2d point, double height, double strength, short? colorIndex)
		{
			var cross = new Polyline(12);

			var rest = height - strength;

			cross.AddVertexAt(0, new Point2d(point.X + strength, point.Y), 0.0, 0.0, 0.0);
			cross.AddVertexAt(1, new Point2d(point.X + height, point.Y - rest), 0.0, 0.0, 0.0);
			cross.AddVertexAt(2, new Point2d(point.X + rest, point.Y - height), 0.0, 0.0, 0.0);
			cross.AddVertexAt(3, new Point2d(point.X, point.Y - strength), 0.0, 0.0, 0.0);
			cross.AddVertexAt(4, new Point2d(point.X - rest, point.Y - height), 0.0, 0.0, 0.0);
			cross.AddVertexAt(5, new Point2d(point.X - height, point.Y - rest), 0.0, 0.0, 0.0);
			cross.AddVertexAt(6, new Point2d(point.X - strength, point.Y), 0.0, 0.0, 0.0);
			cross.AddVertexAt(7, new Point2d(point.X - height, point.Y + rest), 0.0, 0.0, 0.0);
			cross.AddVertexAt(8, new Point2d(point.X - rest, point.Y + height), 0.0, 0.0, 0.0);
			cross.AddVertexAt(9, new Point2d(point.X, point.Y + strength), 0.0, 0.0, 0.0);
			cross.AddVertexAt(10, new Point2d(point.X + rest, point.Y + height), 0.0, 0.0, 0.0);
			cross.AddVertexAt(11, new Point2d(point.X + height, point.Y + rest), 0.0, 0.0, 0.0);
			cross.Closed = true;

			if (colorIndex.HasValue)
			{
				cross.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None, colorIndex.Value);
			}

			return cross;
		}

		/// <summary>
		/// Returns the point at distance radius from center in the direction start → end. Example:
		/// center (0,0), radius 2, start (10,10), end (13,14) give (1.2, 1.6). Equal start and end
		/// give a zero length and no finite point.
		/// </summary>
		private static Point2d CalcIntersectionWithCircle(Point2d center, double radius, Point2d start, Point2d end)
		{
			var delta = end - start;
			var corrected = delta * (radius / delta.Length);

			return center + corrected;
		}

		/// <summary>
		/// Chooses the drawing by the edge's object class from its XData columns. Pumps and
		/// regulators become arrows with blocks, and unlisted classes are drawn as pipes. Callees
		/// read startCoordinates.Value, so both ends must have values.
		/// </summary>
		private bool AddKante(Transaction trans, BlockTableRecord btr, DataRow row,
									 SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
		{
			var success = false;

			if (endCoordinates.HasValue)
			{
				var id = 0;
				string name = null;
				short gips7Classes = 0;

				if (this.ReadXData(row, ref id, ref name, ref gips7Classes))
				{
					switch (gips7Classes)
					{
						case (short)Gips7Classes.PumpeDO:
						case (short)Gips7Classes.Regler_Q:
						case (short)Gips7Classes.Regler_H:
							success = this.AddSonderbauwerk(trans, btr, row, id, name, gips7Classes,
													 startCoordinates, endCoordinates, hintergrund);
							break;

						case (short)Gips7Classes.DrosselDO:
							success = this.AddDrossel(trans, btr, row, id, name, gips7Classes,
											   startCoordinates, endCoordinates, hintergrund);
							break;

						case (short)Gips7Classes.WehrDO:
							success = this.AddWehr(trans, btr, row, id, name, gips7Classes, startCoordinates,
													endCoordinates, hintergrund);
							break;

						case (short)Gips7Classes.GrundSeitenauslassDO:
							success = this.AddGrundSeitenAuslass(trans, btr, row, id, name, gips7Classes,
													   startCoordinates, endCoordinates, hintergrund);
							break;

						case (short)Gips7Classes.SchieberDO:
							success = this.AddSchieber(trans, btr, row, id, name, gips7Classes,
													  startCoordinates, endCoordinates, hintergrund);
							break;

						default:
							success = this.AddRohr(trans, btr, row, id, name, gips7Classes, startCoordinates,
												   endCoordinates, hintergrund);
							break;
					}
				}
			}

			return success;
		}

		/// <summary>
		/// Draws a pump or regulator along the line from the start shaft's right edge at its sole
		/// to the end shaft's left edge at its sole. Colour and invert flag are required.
		/// </summary>
		private bool AddSonderbauwerk(Transaction trans, BlockTableRecord btr,
											 DataRow row, int id, string name, short objectClass,
											 SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
		{
			var success = false;

			short? colorIndex = default(short?);
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(), ref colorIndex))
			{
				return success;
			}

			// 256 is the AutoCAD colour index for ByLayer, so background entities take the
			// background layer's colour.
			if (hintergrund)
			{
				colorIndex = 256;
			}

			// ob Regler invertiert wird
			var invertSonderbauwerk = false;
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_INVERTSONDERBAUWERK.ToString(),
									   ref invertSonderbauwerk))
			{
				return success;
			}

			var xStart = startCoordinates.Value.Rechts;
			var xEnd = endCoordinates.Value.Links;
			var yStart = this.AdjustHeight(startCoordinates.Value.RohrSohle);
			var yEnd = this.AdjustHeight(endCoordinates.Value.RohrSohle);


			var length = (new Point2d(xStart, yStart) - new Point2d(xEnd, yEnd)).Length;

			// Only lines longer than 6 units get an arrow. Its tip lies at the start shaft, or at
			// the end shaft when inverted, and its base lies 3 units along the line with a
			// half-width of 1. Example: (10,0) to (20,0) gives the triangle (10,0), (13,−1),
			// (13,1) and a line from 13 to 20.
			if (length > 6.0)
			{
				double newXStart;
				double newXEnd;
				double pfeilHeigth;
				double yMiddle;
				Point2d center;
				if (invertSonderbauwerk)
				{
					center = new Point2d(xEnd, yEnd);
					newXStart = xEnd - (xEnd - xStart) * (3.0 / length);
					yMiddle = yEnd - (yEnd - yStart) * (3.0 / length);
					newXEnd = xEnd - (xEnd - xStart) * (4.0 / length);
					pfeilHeigth = yEnd - (yEnd - yStart) * (4.0 / length);
				}
				else
				{
					center = new Point2d(xStart, yStart);
					newXStart = xStart + (xEnd - xStart) * (3.0 / length);
					yMiddle = yStart + (yEnd - yStart) * (3.0 / length);
					newXEnd = xStart + (xEnd - xStart) * (4.0 / length);
					pfeilHeigth = yStart + (yEnd - yStart) * (4.0 / length);
				}

				var pfeilSpitze = new Point2d(newXStart, yMiddle);

				// The vector from the base point to the point 4 units along has length 1. Rotating
				// it by 90° and 270° gives the two base corners.
				var offsetVec = (pfeilSpitze - new Point2d(newXEnd, pfeilHeigth)).RotateBy(Math.PI / 2.0);
				var offsetVec2 = (pfeilSpitze - new Point2d(newXEnd, pfeilHeigth)).RotateBy(Math.PI * 1.5);

				var pfeil1 = pfeilSpitze + offsetVec;
				var pfeil2 = pfeilSpitze + offsetVec2;

				var pfeil = new Polyline(3);
				pfeil.AddVertexAt(0, this.CreatePoint2dIntended(center), 0.0, 0.0, 0.0);
				pfeil.AddVertexAt(1, this.CreatePoint2dIntended(pfeil1), 0.0, 0.0, 0.0);
				pfeil.AddVertexAt(2, this.CreatePoint2dIntended(pfeil2), 0.0, 0.0, 0.0);
				pfeil.Closed = true;

				if (colorIndex.HasValue)
				{
					pfeil.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																				   colorIndex.Value);
				}

				pfeil.Layer = hintergrund
						? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt)
						: Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

				btr.AppendEntity(pfeil);
				trans.AddNewlyCreatedDBObject(pfeil, true);
				pfeil.Dispose();

				Line line;
				if (invertSonderbauwerk)
				{
					line = this.CreateLine(xStart, newXStart, yStart, yMiddle, colorIndex,
										   hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				}
				else
				{
					line = this.CreateLine(newXStart, xEnd, yMiddle, yEnd, colorIndex,
										   hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				}

				// The block is inserted only after the line has been added. success is true only
				// when the block reference was added too.
				if (this.AddLinkedEntity(trans, btr, line, id, name, objectClass))
				{
					var blockname = "";
					var einfaerben = false;
					if (GetBlockAttributes(objectClass, ref blockname, ref einfaerben))
					{
						var insertionPoint =
							this.CreatePoint3dIntended((xStart + xEnd) / 2.0, (yStart + yEnd) / 2.0);

						var blockRef =
							DBTools.GetBlockReference(Laengsschnitt.AcadDatabase, trans, blockname, insertionPoint);

						if (blockRef is not null)
						{
							// The block is rotated to the line direction, and non-inverted pumps
							// are turned a further 180°.
							blockRef.Rotation = (new Point2d(xEnd, yEnd) - new Point2d(xStart, yStart)).Angle;
							if (!invertSonderbauwerk && objectClass == (short)Gips7Classes.PumpeDO)
							{
								blockRef.Rotation += Math.PI;
							}

							if (einfaerben && colorIndex.HasValue)
							{
								blockRef.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																				 colorIndex.Value);
							}
							blockRef.Layer = hintergrund
								? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt)
								: Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

							success = this.AddLinkedEntity(trans, btr, blockRef, id, name, objectClass);
						}
					}
				}

				line?.Dispose();
			}
			else
			{
				// Short edges get a plain line, and success reflects only that line.
				var line =
					this.CreateLine(xStart, xEnd, yStart, yEnd, colorIndex,
									hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

				success = this.AddLinkedEntity(trans, btr, line, id, name, objectClass);
				line?.Dispose();
			}

			return success;
		}

		/// <summary>
		/// Same arrow and block layout as AddSonderbauwerk, but both heights come from the
		/// DROSSELOBEN and DROSSELUNTEN columns of the edge row instead of the shaft soles.
		/// </summary>
		private bool AddDrossel(Transaction trans, BlockTableRecord btr,
							   DataRow row, int id, string name, short objectClass,
							   SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates,
							   bool hintergrund)
		{
			var success = false;

			short? colorIndex = default(short?);
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(), ref colorIndex))
			{
				return success;
			}

			if (hintergrund)
			{
				colorIndex = 256;
			}

			// ob Drossel invertiert wird
			var invertSonderbauwerk = false;
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_INVERTSONDERBAUWERK.ToString(),
									   ref invertSonderbauwerk))
			{
				return success;
			}

			var xStart = startCoordinates.Value.Rechts;
			var xEnd = endCoordinates.Value.Links;

			var yStartCorrected = 0.0;
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DROSSELOBEN.ToString(), ref yStartCorrected))
			{
				return success;
			}

			var yEndCorrected = 0.0;

			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DROSSELUNTEN.ToString(), ref yEndCorrected))
			{
				return success;
			}

			var yStart = this.AdjustHeight(yStartCorrected);
			var yEnd = this.AdjustHeight(yEndCorrected);

			var length = (new Point2d(xStart, yStart) - new Point2d(xEnd, yEnd)).Length;

			if (length > 6.0)
			{
				double newXStart;
				double newXEnd;
				double pfeilHeigth;
				double yMiddle;
				Point2d center;
				if (invertSonderbauwerk)
				{
					center = new Point2d(xEnd, yEnd);
					newXStart = xEnd - (xEnd - xStart) * (3.0 / length);
					yMiddle = yEnd - (yEnd - yStart) * (3.0 / length);
					newXEnd = xEnd - (xEnd - xStart) * (4.0 / length);
					pfeilHeigth = yEnd - (yEnd - yStart) * (4.0 / length);
				}
				else
				{
					center = new Point2d(xStart, yStart);
					newXStart = xStart + (xEnd - xStart) * (3.0 / length);
					yMiddle = yStart + (yEnd - yStart) * (3.0 / length);
					newXEnd = xStart + (xEnd - xStart) * (4.0 / length);
					pfeilHeigth = yStart + (yEnd - yStart) * (4.0 / length);
				}

				var pfeilSpitze = new Point2d(newXStart, yMiddle);

				var offsetVec = (pfeilSpitze - new Point2d(newXEnd, pfeilHeigth)).RotateBy(Math.PI / 2.0);
				var offsetVec2 = (pfeilSpitze - new Point2d(newXEnd, pfeilHeigth)).RotateBy(Math.PI * 1.5);

				var pfeil1 = pfeilSpitze + offsetVec;
				var pfeil2 = pfeilSpitze + offsetVec2;

				var pfeil = new Polyline(3);
				pfeil.AddVertexAt(0, this.CreatePoint2dIntended(center), 0.0, 0.0, 0.0);
				pfeil.AddVertexAt(1, this.CreatePoint2dIntended(pfeil1), 0.0, 0.0, 0.0);
				pfeil.AddVertexAt(2, this.CreatePoint2dIntended(pfeil2), 0.0, 0.0, 0.0);
				pfeil.Closed = true;

				pfeil.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

				if (colorIndex.HasValue)
				{
					pfeil.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																				   colorIndex.Value);
				}

				btr.AppendEntity(pfeil);
				trans.AddNewlyCreatedDBObject(pfeil, true);
				pfeil.Dispose();

				Line line;
				if (invertSonderbauwerk)
				{
					line = this.CreateLine(xStart, newXStart, yStart, yMiddle, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				}
				else
				{
					line = this.CreateLine(newXStart, xEnd, yMiddle, yEnd, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				}

				if (this.AddLinkedEntity(trans, btr, line, id, name, objectClass))
				{
					string blockname = null;
					bool einfaerben = false;
					if (GetBlockAttributes(objectClass, ref blockname, ref einfaerben))
					{
						var insertionPoint =
							this.CreatePoint3dIntended((xStart + xEnd) / 2.0, (yStart + yEnd) / 2.0);

						var blockRef =
							DBTools.GetBlockReference(Laengsschnitt.AcadDatabase, trans, blockname, insertionPoint);

						if (blockRef is not null)
						{
							blockRef.Rotation = (new Point2d(xEnd, yEnd) - new Point2d(xStart, yStart)).Angle;
							if (!invertSonderbauwerk && objectClass == (short)Gips7Classes.PumpeDO)
							{
								blockRef.Rotation += Math.PI;
							}

							if (einfaerben && colorIndex.HasValue)
							{
								blockRef.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																				 colorIndex.Value);
							}
							blockRef.Layer = hintergrund
								? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt)
								: Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

							success = this.AddLinkedEntity(trans, btr, blockRef, id, name, objectClass);
						}
					}
				}

				line?.Dispose();
			}
			else
			{
				var line =
					this.CreateLine(xStart, xEnd, yStart, yEnd, colorIndex, GipsLaengsschnittLayer.GraphKanten);

				success = this.AddLinkedEntity(trans, btr, line, id, name, objectClass);
			}

			return success;
		}

		/// <summary>
		/// Draws a weir from GetWehrAttributes, which supplies the upper height and the threshold
		/// height. The layout is used only if the threshold is not below the start sole and the
		/// upper height is not above the start ground height.
		/// </summary>
		private bool AddWehr(Transaction trans, BlockTableRecord btr,
							 DataRow row, int id, string name, short objectClass,
							 SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
		{
			var success = false;

			short? colorIndex = default(short?);
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(), ref colorIndex))
			{
				return success;
			}

			if (hintergrund)
			{
				colorIndex = 256;
			}

			var obere = 0.0;
			var Schwellenhoehe = 0.0;

			if (!this.Laengsschnitt.GetWehrAttributes(id, ref obere, ref Schwellenhoehe))
			{
				return success;
			}

			if (Schwellenhoehe >= startCoordinates.Value.RohrSohle &&
				obere <= startCoordinates.Value.GelaendeHoehe)
			{
				// The weir boxes are 4 units wide around the midpoint between the shafts. Example:
				// Rechts 20 and Links 40 give x from 28 to 32.
				var xStart = (startCoordinates.Value.Rechts + endCoordinates.Value.Links) / 2.0 - 2.0;
				var xEnd = (startCoordinates.Value.Rechts + endCoordinates.Value.Links) / 2.0 + 2.0;

				var yStart = this.AdjustHeight(startCoordinates.Value.GelaendeHoehe);
				var yEnd = this.AdjustHeight(endCoordinates.Value.GelaendeHoehe);
				var y1 = yStart;
				var y2 = this.AdjustHeight(obere);

				this.AddText(
					trans,
					btr,
					string.Format(
						Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan,
						"{0:0.00}",
						obere),
					xEnd,
					y2,
					false,
					hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.Annotation);

				this.AddLine(trans, btr,
							startCoordinates.Value.Rechts, xStart,
							yStart, y1, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

				this.AddLine(trans, btr,
							 xEnd, endCoordinates.Value.Links,
							 y1, yEnd, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

				// The upper box runs from the start ground height down to the upper height, with
				// ground lines to both shafts and the upper height labelled at its right.
				var yellowBox = new Polyline(4);
				yellowBox.AddVertexAt(0, this.CreatePoint2dIntended(xStart, y1), 0.0, 0.0, 0.0);
				yellowBox.AddVertexAt(1, this.CreatePoint2dIntended(xEnd, y1), 0.0, 0.0, 0.0);
				yellowBox.AddVertexAt(2, this.CreatePoint2dIntended(xEnd, y2), 0.0, 0.0, 0.0);
				yellowBox.AddVertexAt(3, this.CreatePoint2dIntended(xStart, y2), 0.0, 0.0, 0.0);
				yellowBox.Closed = true;

				if (colorIndex.HasValue)
				{
					yellowBox.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																				   colorIndex.Value);
				}

				yellowBox.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

				// The lower part is drawn only if the upper box was added. Its box spans from the
				// threshold to the start sole, and sole lines connect to both shafts.
				if (this.AddLinkedEntity(trans, btr, yellowBox, id, name, objectClass))
				{
					var yStart1 = AdjustHeight(startCoordinates.Value.RohrSohle);
					var yEnd1 = AdjustHeight(endCoordinates.Value.RohrSohle);
					var y11 = AdjustHeight(Schwellenhoehe);
					var y21 = yStart1;

					this.AddText(
						trans,
						btr,
						string.Format(
							Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan,
							"{0:0.00}",
							Schwellenhoehe),
						xStart,
						y11,
						true,
						hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.Annotation);

					this.AddLine(trans, btr,
								startCoordinates.Value.Rechts, xStart,
								y21, yStart1, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
					this.AddLine(trans, btr,
								 xEnd, endCoordinates.Value.Links,
								 yStart1, yEnd1, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

					var greenBox = new Polyline(4);
					greenBox.AddVertexAt(0, this.CreatePoint2dIntended(xStart, y11), 0.0, 0.0, 0.0);
					greenBox.AddVertexAt(1, this.CreatePoint2dIntended(xEnd, y11), 0.0, 0.0, 0.0);
					greenBox.AddVertexAt(2, this.CreatePoint2dIntended(xEnd, y21), 0.0, 0.0, 0.0);
					greenBox.AddVertexAt(3, this.CreatePoint2dIntended(xStart, y21), 0.0, 0.0, 0.0);
					greenBox.Closed = true;
					greenBox.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

					if (colorIndex.HasValue)
					{
						greenBox.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																					   colorIndex.Value);
					}

					success = this.AddLinkedEntity(trans, btr, greenBox, id, name, objectClass);
					greenBox?.Dispose();
				}

				yellowBox?.Dispose();
			}
			else
			{
				// Otherwise a plain sole line is drawn, the values are logged, and success is
				// still true.
				var yStart = this.AdjustHeight(startCoordinates.Value.RohrSohle);
				var yEnd = this.AdjustHeight(endCoordinates.Value.RohrSohle);

				var line = this.CreateLine(startCoordinates.Value.Rechts,
					 endCoordinates.Value.Links,
					 yStart,
					 yEnd,
					 colorIndex,
					 hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

				this.AddLinkedEntity(trans, btr, line, id, name, objectClass);
				line?.Dispose();
				success = true;

				const string LogMessage = "Fehlerhafte Daten: Schwellenhoehe {0}, Rohrsohle {1}, Stegtiefe {2},  Gelaendehoehe {3}";

				var message = string.Format(LogMessage, Schwellenhoehe, startCoordinates.Value.RohrSohle,
											 obere, startCoordinates.Value.GelaendeHoehe);

				Evdania.IO.Logger.Log.Message(message);
			}

			return success;
		}

		/// <summary>
		/// Draws a bottom or side outlet as a U shape 4 units wide at the threshold height from
		/// GetGrundSeitenAuslassAttributes, plus the sole line between the shafts.
		/// </summary>
		private bool AddGrundSeitenAuslass(Transaction trans, BlockTableRecord btr,
							 DataRow row, int id, string name, short objectClass,
							 SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
		{
			var success = false;

			short? colorIndex = default(short?);
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(), ref colorIndex))
			{
				return success;
			}

			if (hintergrund)
			{
				colorIndex = 256;
			}

			var schwellenhoehe = 0.0;

			if (!this.Laengsschnitt.GetGrundSeitenAuslassAttributes(id, ref schwellenhoehe))
			{
				return success;
			}

			var xStart = (startCoordinates.Value.Rechts + endCoordinates.Value.Links) / 2.0 - 2.0;
			var xEnd = (startCoordinates.Value.Rechts + endCoordinates.Value.Links) / 2.0 + 2.0;
			var y = this.AdjustHeight(schwellenhoehe);

			this.AddText(
				trans,
				btr,
				string.Format(
					Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan,
					"{0:0.00}",
					schwellenhoehe),
					xEnd,
					y,
				false,
				hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.Annotation);

			// The outline is left open. Its sides rise 2 drawing units above the threshold, a
			// fixed size independent of scaleY.
			var yellowBox = new Polyline(4);
			yellowBox.AddVertexAt(0, this.CreatePoint2dIntended(xStart, y + 2), 0.0, 0.0, 0.0);
			yellowBox.AddVertexAt(1, this.CreatePoint2dIntended(xStart, y), 0.0, 0.0, 0.0);
			yellowBox.AddVertexAt(2, this.CreatePoint2dIntended(xEnd, y), 0.0, 0.0, 0.0);
			yellowBox.AddVertexAt(3, this.CreatePoint2dIntended(xEnd, y + 2), 0.0, 0.0, 0.0);
			yellowBox.Layer = hintergrund ? Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.HintergrundLaengsschnitt) : Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphKanten);

			if (colorIndex.HasValue)
			{
				yellowBox.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None,
																			   colorIndex.Value);
			}

			if (this.AddLinkedEntity(trans, btr, yellowBox, id, name, objectClass))
			{
				var rohrlinie = this.CreateLine(
					startCoordinates.Value.Rechts,
					endCoordinates.Value.Links,
					this.AdjustHeight(startCoordinates.Value.RohrSohle),
					this.AdjustHeight(endCoordinates.Value.RohrSohle),
					colorIndex,
					 hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

				success = this.AddLinkedEntity(trans, btr, rohrlinie, id, name, objectClass);
				rohrlinie?.Dispose();
			}

			yellowBox?.Dispose();

			return success;
		}


		/// <summary>
		/// Builds a closed pentagon: a flat top at ySchieberOben, sides down to yPfeilSpitze +
		/// pfeilHoehe, and a tip at xMitteSchieber. Example: x 28..32, top 20, tip 5, pfeilHoehe 4
		/// give (28,20), (32,20), (32,9), (30,5), (28,9).
		/// </summary>
		private Polyline CreateSchieberPolyline(
			double xStartSchieber,
			double ySchieberOben,
			double xEndSchieber,
			double yPfeilSpitze,
			double pfeilHoehe,
			double xMitteSchieber,
			short? colorIndex,
			GipsLaengsschnittLayer layer = GipsLaengsschnittLayer.GraphKanten)
		{
			var pfeil = new Polyline(5);

			pfeil.AddVertexAt(0, this.CreatePoint2dIntended(xStartSchieber, ySchieberOben), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(1, this.CreatePoint2dIntended(xEndSchieber, ySchieberOben), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(2, this.CreatePoint2dIntended(xEndSchieber, (yPfeilSpitze + pfeilHoehe)), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(3, this.CreatePoint2dIntended(xMitteSchieber, yPfeilSpitze), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(4, this.CreatePoint2dIntended(xStartSchieber, (yPfeilSpitze + pfeilHoehe)), 0.0, 0.0, 0.0);
			pfeil.Closed = true;
			pfeil.Layer = Laengsschnitt.GetLSLayer(layer);
			if (colorIndex.HasValue)
			{
				pfeil.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None, colorIndex.Value);
			}

			return pfeil;
		}

		/// <summary>
		/// Builds a closed triangle with its top edge at ySchieberOben and its tip centred at
		/// yPfeilSpitze.
		/// </summary>
		private Polyline CreateSchieberPolylineMinimal(
			double xStartSchieber,
			double ySchieberOben,
			double xEndSchieber,
			double yPfeilSpitze,
			short? colorIndex,
			GipsLaengsschnittLayer layer = GipsLaengsschnittLayer.GraphKanten)
		{
			var pfeil = new Polyline(3);

			pfeil.AddVertexAt(0, this.CreatePoint2dIntended(xStartSchieber, ySchieberOben), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(1, this.CreatePoint2dIntended(xEndSchieber, ySchieberOben), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(2, this.CreatePoint2dIntended((xStartSchieber + xEndSchieber) / 2.0, yPfeilSpitze), 0.0, 0.0, 0.0);
			pfeil.Closed = true;
			pfeil.Layer = Laengsschnitt.GetLSLayer(layer);
			if (colorIndex.HasValue)
			{
				pfeil.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None, colorIndex.Value);
			}

			return pfeil;
		}

		// Polygon, das nachgebildet wird:
		// +--------------------+
		// +    +-----------+    +
		//       \         /
		//        \       /
		//         \     /
		//          \   /
		//           \ /
		// Delta-Resultat sieht also in der Regel so aus:
		//    +-----------+
		//     \         /
		//      \       /
		//       \     /
		//        \   /
		//         \ /
		// Wobei Breite <= Schieberbreite.
		// Seiten des Deltas verlaufen bei große Winkeln senkrecht, bei kleinen waagerecht
		private Polyline CreateSchieberPfeil(double ySchieberOben, double yPfeilSpitze, double schieberBreite,
											 double pfeilHoehe, double xMitteSchieber, short? colorIndex)
		{
			// The half-width shrinks in proportion to the drawn height. Example: top minus tip 2,
			// schieberBreite 4, pfeilHoehe 4 give 1.
			var unterseitenBreite = (ySchieberOben - yPfeilSpitze) *
									(schieberBreite / 2.0 / pfeilHoehe);

			var pfeil = new Polyline(3);

			pfeil.AddVertexAt(0, this.CreatePoint2dIntended(xMitteSchieber - unterseitenBreite, ySchieberOben), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(1, this.CreatePoint2dIntended(xMitteSchieber + unterseitenBreite, ySchieberOben), 0.0, 0.0, 0.0);
			pfeil.AddVertexAt(2, this.CreatePoint2dIntended(xMitteSchieber, yPfeilSpitze), 0.0, 0.0, 0.0);
			pfeil.Closed = true;

			if (colorIndex.HasValue)
			{
				pfeil.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None, colorIndex.Value);
			}

			pfeil.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.Annotation);

			return pfeil;
		}

		/// <summary>
		/// Draws a gate from GetSchieberAttributes, which supplies gate top and threshold heights.
		/// It fails if the threshold lies above the gate top. Ground lines run to the gate top on
		/// both sides, and a pointer marks the threshold.
		/// </summary>
		private bool AddSchieber(Transaction trans, BlockTableRecord btr,
							 DataRow row, int id, string name, short objectClass,
							 SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
		{
			var success = false;

			short? colorIndex = default(short?);
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(), ref colorIndex))
			{
				return success;
			}

			if (hintergrund)
			{
				colorIndex = 256;
			}

			var gelaendeHoehe = 0.0;
			var schwellenHoehe = 0.0;
			if (!this.Laengsschnitt.GetSchieberAttributes(id, ref gelaendeHoehe, ref schwellenHoehe))
			{
				return success;
			}

			if (schwellenHoehe > gelaendeHoehe)
			{
				return success;
			}

			var schieberMitte = (startCoordinates.Value.Rechts + endCoordinates.Value.Links) / 2.0;
			var xStartSchieber = schieberMitte - 2.0;
			var xEndSchieber = schieberMitte + 2.0;

			// yPfeilSpitze is the adjusted threshold and yKorrigiert the adjusted gate top. The
			// pointer spans between them in drawing units.
			double yPfeilSpitze = this.AdjustHeight(schwellenHoehe);
			var yKorrigiert = this.AdjustHeight(gelaendeHoehe);
			double yHoheHaltungsvorne = this.AdjustHeight(startCoordinates.Value.GelaendeHoehe);
			double yFlacheHaltungsvorne = this.AdjustHeight(endCoordinates.Value.GelaendeHoehe);

			this.AddLine(trans, btr, startCoordinates.Value.Rechts, xStartSchieber, yHoheHaltungsvorne, yKorrigiert, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
			this.AddLine(trans, btr, xEndSchieber, endCoordinates.Value.Links, yKorrigiert, yFlacheHaltungsvorne, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

			var deltaSchieberSchwelle = Math.Abs(yPfeilSpitze - yKorrigiert);

			// Below 4 units the pointer is kept 4 tall by raising its top edge by the shortfall,
			// and a horizontal line marks the gate top. Example: delta 1.5 puts the top 2.5 above
			// yKorrigiert. At exactly 4 a triangle fits, and above 4 a pentagon with a 4-unit
			// point is drawn.
			if (deltaSchieberSchwelle < 4)
			{
				var delta = 4 - deltaSchieberSchwelle;

				var line = this.CreateLine(schieberMitte - 2.0, schieberMitte + 2.0, yKorrigiert, yKorrigiert, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

				success = this.AddLinkedEntity(trans, btr, line, id, name, objectClass);
				line?.Dispose();

				var pfeil = this.CreateSchieberPolylineMinimal(xStartSchieber, yKorrigiert + delta, xEndSchieber,
															   yPfeilSpitze, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				this.AddLinkedEntity(trans, btr, pfeil, id, name, objectClass);
				pfeil?.Dispose();
			}
			else if (Help_funtions.AreEqual(deltaSchieberSchwelle, 4))
			{
				var pfeil = this.CreateSchieberPolylineMinimal(xStartSchieber, yKorrigiert, xEndSchieber,
															   yPfeilSpitze, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				this.AddLinkedEntity(trans, btr, pfeil, id, name, objectClass);
				pfeil?.Dispose();
			}
			else
			{
				var pfeil = this.CreateSchieberPolyline(xStartSchieber, yKorrigiert, xEndSchieber, yPfeilSpitze, 4.0,
														schieberMitte, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				this.AddLinkedEntity(trans, btr, pfeil, id, name, objectClass);
				pfeil?.Dispose();
			}

			this.AddText(
				trans,
				btr,
				string.Format(
					Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan,
					"{0:0.00}",
					gelaendeHoehe),
				xEndSchieber,
				yKorrigiert,
				TextHorizontalMode.TextLeft,
				TextVerticalMode.TextTop,
				hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.Annotation);
			this.AddText(
				trans,
				btr,
				string.Format(
					Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.nfiNetzplan,
					"{0:0.00}",
					schwellenHoehe),
				xStartSchieber,
				yPfeilSpitze,
				true,
				hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.Annotation);

			// The sole lines from both shafts meet at the mean of both soles under the gate, and a
			// horizontal line spans the gate there.
			double upHoeheVorne = this.AdjustHeight(startCoordinates.Value.RohrSohle);
			double upHoeheHinten = this.AdjustHeight(endCoordinates.Value.RohrSohle);
			double upMitte = (upHoeheVorne + upHoeheHinten) / 2.0;

			this.AddLine(trans, btr,
					startCoordinates.Value.Rechts, xStartSchieber,
					upHoeheVorne, upMitte, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
			this.AddLine(trans, btr,
						 xEndSchieber, endCoordinates.Value.Links,
						 upMitte, upHoeheHinten, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);

			var sohlhoeheLinie = this.CreateLine(xStartSchieber, xEndSchieber, upMitte, upMitte, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
			success = this.AddLinkedEntity(trans, btr, sohlhoeheLinie, id, name, objectClass);
			sohlhoeheLinie?.Dispose();

			// This line marks the threshold height. Its result becomes the method's return value,
			// replacing the earlier ones.
			var deckelhoeheLinie = this.CreateLine(schieberMitte - 2.0, schieberMitte + 2.0, yPfeilSpitze, yPfeilSpitze, colorIndex, hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
			success = this.AddLinkedEntity(trans, btr, deckelhoeheLinie, id, name, objectClass);
			deckelhoeheLinie?.Dispose();

			return success;
		}

		/// <summary>
		/// Draws a pipe as a closed quadrilateral from sole to sole + PROFILHOEHE between the start
		/// shaft's right edge and the end shaft's left edge. Colour, display style and both sole
		/// heights, read from DROSSELOBEN and DROSSELUNTEN, are required. Ground lines are drawn
		/// first.
		/// </summary>
		private bool AddRohr(Transaction trans, BlockTableRecord btr,
							 DataRow row, int id, string name, short objectClass,
							 SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates, bool hintergrund)
		{
			var success = false;

			// Unlike AddHaltung, this height is not divided by 1000 and is added directly to the
			// sole heights.
			var querschnitt = 0.0;
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_PROFILHOEHE.ToString(), ref querschnitt))
			{
				return success;
			}

			GipsColor color;

			if (!RowAccessor.ReadFarbe(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(),
									   EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBERGB.ToString(), out color))
			{
				return success;
			}

			short? displayStyle = default(short?);
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DARSTELLUNGSART.ToString(), ref displayStyle))
			{
				return success;
			}

			if (hintergrund)
			{
				color.ColorIndex = 256;
			}

			var upHoeheVorne = 0.0;

			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DROSSELOBEN.ToString(),
									   ref upHoeheVorne))
			{
				return success;
			}

			var upHoeheHinten = 0.0;

			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DROSSELUNTEN.ToString(), ref upHoeheHinten))
			{
				return success;
			}

			this.AddGelaendehoehenVerbindungslinien(trans, btr, startCoordinates, endCoordinates, hintergrund);

			var xStart = startCoordinates.Value.Rechts;
			var xEnd = endCoordinates.Value.Links;

			// Corners go sole start, sole end, top end, top start. Example: soles 100 and 99.5
			// with height 0.8 give 100, 99.5, 100.3, 100.8 before AdjustHeight.
			var points = new List<Point2d>(5)
				{
				new Point2d(xStart, this.AdjustHeight(upHoeheVorne)),
				new Point2d(xEnd, this.AdjustHeight(upHoeheHinten)),
				new Point2d(xEnd, this.AdjustHeight(upHoeheHinten + querschnitt)),
				new Point2d(xStart, this.AdjustHeight(upHoeheVorne + querschnitt)),
				};

			var polyline = this.CreatePolyline(
					points,
					color,
					hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten,
					true);

			success = this.AddLinkedEntity(trans, btr, polyline, id, name, objectClass);

			// Only foreground pipes are recorded in the drawing info, so the background pass
			// leaves UserData unchanged.
			if (!hintergrund)
			{
				this.AddGraphInfoForRohr(name, upHoeheVorne, upHoeheHinten, querschnitt, xStart,
										 xEnd, startCoordinates.Value.GelaendeHoehe,
										 endCoordinates.Value.GelaendeHoehe,
										 startCoordinates.Value.Name,
										 endCoordinates.Value.Name);
			}

			// The hatch takes the display style as colour when configured and present, otherwise
			// the configured hatch colour. Its add result replaces success.
			if (this._configuration.SchraffHaltungen && !hintergrund)
			{
				Hatch hatch;
				if (_configuration.SchraffHaltungUseElemColor && displayStyle.HasValue)
				{
					hatch = this.SchraffierePolylinie(trans, btr, polyline, _configuration.SchraffHaltungMuster,
							displayStyle.Value,
							GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffHaltungTransparenzPcnt);
				}
				else
				{
					hatch = this.SchraffierePolylinie(trans, btr, polyline, _configuration.SchraffHaltungMuster,
						_configuration.ColorIdxHaltungsSchraffur,
						 GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffHaltungTransparenzPcnt);
				}
				success = this.AddLinkedEntity(trans, btr, hatch, id, name, objectClass, true);
				hatch?.Dispose();
			}

			polyline?.Dispose();

			return success;
		}



		/// <summary>
		/// Appends one pipe's adjusted geometry to the GipsLaengsschnittGraphInfo in the document's
		/// UserData. The first pipe after Create's clear creates the info, and its control
		/// insertion point uses xStart and the unadjusted gokOben of that pipe.
		/// </summary>
		private void AddGraphInfoForRohr(string name, double sohlHoeheVorne, double sohlHoeheHinten,
										 double hoehe, double xStart, double xEnd,
										 double gokOben, double gokUnten, string xStartName, string xEndName)
		{
			GipsLaengsschnittGraphInfo info;

			if (this.Laengsschnitt.GetDocument().UserData.ContainsKey(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY))
			{
				info =
					this.Laengsschnitt.GetDocument().UserData[GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY] as
						GipsLaengsschnittGraphInfo;
			}
			else
			{
				info = new GipsLaengsschnittGraphInfo(Laengsschnitt.DwgPath, this.textWidthFactor,
													  this.textHeigth, this.scaleY);
				info.ControlInsertionPoint =
					new Point3d(xStart, gokOben, 0);
				Laengsschnitt.GetDocument().UserData.Add(GipsLaengsschnittGraphInfo.LAENGSSCHNITT_DRAWING_INFO_DICT_KEY, info);
			}

			// A stored value of another type yields null from the cast. Then only a log message is
			// written and the pipe is not recorded.
			if (info == null)
			{
				Evdania.IO.Logger.Log.Message("Fehler beim Schreiben der Zeichnungsinformationen für den Längsschnitt.");
				return;
			}

			info.AddRohr(name, this.AdjustHeight(sohlHoeheVorne), this.AdjustHeight(sohlHoeheHinten),
				this.AdjustHeight(sohlHoeheVorne + hoehe), this.AdjustHeight(sohlHoeheHinten + hoehe),
				xStart,
				xEnd, vecIndent3d, xEnd - xStart, gokOben, gokUnten, xStartName, xEndName);
		}

		/// <summary>
		/// Maps pump, H regulator, Q regulator and throttle to their block names. Only the pump
		/// block is recoloured. For any other class it returns false, and the callers then add no
		/// block.
		/// </summary>
		private static bool GetBlockAttributes(short objectClass, ref string blockname, ref bool einfaerben)
		{
			var found = true;

			switch (objectClass)
			{
				case (short)Gips7Classes.PumpeDO:
					blockname = "Pumpe";
					einfaerben = true;
					break;

				case (short)Gips7Classes.Regler_H:
					blockname = "H-Regler";
					einfaerben = false;
					break;

				case (short)Gips7Classes.Regler_Q:
					blockname = "Q-Regler";
					einfaerben = false;
					break;

				case (short)Gips7Classes.DrosselDO:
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
		/// Connects cover heights from the start shaft's right edge to the end shaft's left edge,
		/// only when connectHeights is set.
		/// </summary>
		private void AddDeckelhoehenVerbindungslinien(Transaction trans, BlockTableRecord btr,
			SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates)
		{
			if ((!(startCoordinates.HasValue && endCoordinates.HasValue)) || !this.connectHeights)
			{
				return;
			}

			this.AddLine(trans, btr,
						startCoordinates.Value.Rechts, endCoordinates.Value.Links,
						this.AdjustHeight(startCoordinates.Value.DeckelHoehe),
						this.AdjustHeight(endCoordinates.Value.DeckelHoehe), 7, GipsLaengsschnittLayer.GraphKanten);
		}

		/// <summary>
		/// Draws the ground line between two shafts, using the digital ground model when useDEM is
		/// set, a model is loaded and withoutDEM is false. Otherwise it draws a straight line
		/// between both ground heights.
		/// </summary>
		private void AddGelaendehoehenVerbindungslinien(Transaction trans, BlockTableRecord btr,
								SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates,
								bool hintergrund, bool withoutDEM = false)
		{
			if ((!(startCoordinates.HasValue && endCoordinates.HasValue)))
			{
				return;
			}

			// For buried shafts, where ground lies above the cover, the line starts or ends at the
			// shaft centre instead of its edge.
			double xstart = startCoordinates.Value.Eingebaut
						? startCoordinates.Value.Mitte
						: startCoordinates.Value.Rechts;

			double xend = endCoordinates.Value.Eingebaut
						? endCoordinates.Value.Mitte
						: endCoordinates.Value.Links;

			if (useDEM)
			{
				if (GipsManager.Manager.HoehenmodellManager != null && GipsManager.Manager.HoehenmodellManager.IsDEMLoaded() 
					&& !withoutDEM)
				{
					const int numberOfPoints = 100;
					var currentStart = new Point2d(startCoordinates.Value.Coordinates.X,
							startCoordinates.Value.Coordinates.Y);
					var currentEnd = new Point2d(endCoordinates.Value.Coordinates.X,
							endCoordinates.Value.Coordinates.Y);
					// Samples 101 points along the plan line between both shafts' Coordinates and
					// spreads them evenly between xstart and xend. Example: xstart 20, xend 70
					// give steps of 0.5.
					var deltaStep = Math.Abs(xend - xstart) / numberOfPoints;
					var heightProfile = currentStart.GetVectorTo(currentEnd);
					var stepVec = heightProfile.DivideBy(numberOfPoints);
					var points = new List<Point2d>();

					for (var j = 0; j <= numberOfPoints; ++j)
					{
						var matrix = Matrix2d.Displacement(stepVec.MultiplyBy(j));
						var point = currentStart.TransformBy(matrix);
						var height = GipsManager.Manager.HoehenmodellManager.Hoehenmodell.GetHoehe(
								point.X, point.Y);

						if (height.HasValue)
						{
							// Heights are rounded to 3 decimals with banker's rounding before
							// adjustment.
							var roundedHeight = Math.Round(height.Value, 3, MidpointRounding.ToEven);

							points.Add(new Point2d(xstart + j * deltaStep, this.AdjustHeight(roundedHeight)));
						}
						else
						{
							// Falls auch nur ein einziger Punkt nicht bestimmt werden kann, dann 
							// wird die normale Längsschnittmethode angewendet.
							AddGelaendehoehenVerbindungslinien(trans, btr, startCoordinates, endCoordinates, hintergrund, true);
							return;
						}
					}

					// 256 is ByLayer for the background, and the foreground uses index 3.
					this.AddPolyline(trans, btr, points, hintergrund ? (short)256 : (short)3,
									hintergrund
										? GipsLaengsschnittLayer.HintergrundLaengsschnitt
										: GipsLaengsschnittLayer.GraphKanten, false)?.Dispose();
				}
				else
				{
					this.AddLine(trans, btr,
						 xstart, xend,
						 this.AdjustHeight(startCoordinates.Value.GelaendeHoehe),
						 this.AdjustHeight(endCoordinates.Value.GelaendeHoehe),
						 hintergrund ? (short)256 : (short)3,
						 hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
				}
			}
			else
			{
				this.AddLine(trans, btr,
							 xstart, xend,
							 this.AdjustHeight(startCoordinates.Value.GelaendeHoehe),
							 this.AdjustHeight(endCoordinates.Value.GelaendeHoehe),
							 hintergrund ? (short)256 : (short)3,
							 hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKanten);
			}
		}

		/// <summary>
		/// Draws the computed water levels of one edge for every calculation row with the edge's
		/// name. It returns false, and so stops the path, if Id, name, invert flag or any value of
		/// a matching row cannot be read. No matching rows give true.
		/// </summary>
		private bool AddWasserstaende(Transaction trans, BlockTableRecord btr,
										DataRow row, DataTable tableWasserstaende,
										SchachtCoordinates? startCoordinates, SchachtCoordinates? endCoordinates)
		{
			var erfolg = false;

			var id = 0;
			var name = "";
			if (RowAccessor.ReadId(row, EGipsLaengsschnittColumns.COLUMN_ID.ToString(), ref id))
			{
				if (RowAccessor.ReadName(row, EGipsLaengsschnittColumns.COLUMN_NAME.ToString(), ref name))
				{
					var startLeft = false;

					// The invert flag decides which end of the edge the upper and lower water
					// levels belong to.
					if (RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_INVERTSONDERBAUWERK.ToString(),
											  ref startLeft))
					{
						erfolg = true;

						// Single quotes in the name are doubled for the DataTable filter
						// expression, for example A'1 becomes 'A''1'.
						var filter = EGipsLaengsschnittColumns.COLUMN_NAME.ToString() + " = '" + name?.Replace("'", "''") + "'";

						var wasserstandRows = tableWasserstaende.Select(filter);

						for (var j = 0; j < wasserstandRows.Length && erfolg; ++j)
						{
							short berechnungsnummer = 0;

							if (RowAccessor.ReadValue(wasserstandRows[j],
													 EGipsLaengsschnittColumns.COLUMN_BERECHNUNG.ToString(),
													  ref berechnungsnummer))
							{
								double? wasserstandLinks = 0.0;
								double? wasserstandRechts = 0.0;
								double? trockenwetterstandLinks = null;
								double? trockenwetterstandRechts = null;

								// Wet-weather and dry-weather values are read together, and all
								// four reads must succeed for the row to be drawn. Null values are
								// allowed and only skip their own marks.
								if (startLeft)
								{
									erfolg =
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_WASSERSPIEGELLAGEOBEN.
																  ToString(), ref wasserstandLinks) &&
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_WASSERSPIEGELLAGEUNTEN.
																  ToString(), ref wasserstandRechts);

									erfolg &=
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_TROCKENWETTERSTANDRECHTS.
																  ToString(), ref trockenwetterstandRechts) &&
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_TROCKENWETTERSTANDLINKS.
																  ToString(), ref trockenwetterstandLinks);
								}
								else
								{
									erfolg =
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_WASSERSPIEGELLAGEUNTEN.
																  ToString(), ref wasserstandLinks) &&
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_WASSERSPIEGELLAGEOBEN.
																  ToString(), ref wasserstandRechts);

									erfolg &=
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_TROCKENWETTERSTANDRECHTS.
																  ToString(), ref trockenwetterstandLinks) &&
										RowAccessor.ReadValue(wasserstandRows[j],
															  EGipsLaengsschnittColumns.
																  COLUMN_TROCKENWETTERSTANDLINKS.
																  ToString(), ref trockenwetterstandRechts);
								}

								if (erfolg)
								{
									// Short marks are 2-unit ticks inward from each shaft edge at
									// the respective level.
									if (shortWaterLevelMarks)
									{
										if (wasserstandLinks != null && wasserstandRechts != null)
										{
											this.AddWasserstandsmarke(trans, btr, startCoordinates.Value,
																  true, wasserstandLinks.Value,
																  berechnungsnummer, false);
											this.AddWasserstandsmarke(trans, btr, endCoordinates.Value,
																  false, wasserstandRechts.Value,
																  berechnungsnummer, false);
										}

										if (trockenwetterstandLinks is not null && trockenwetterstandRechts is not null)
										{
											this.AddWasserstandsmarke(trans, btr, startCoordinates.Value,
																  true, trockenwetterstandLinks.Value,
																  berechnungsnummer, true);
											this.AddWasserstandsmarke(trans, btr, endCoordinates.Value,
																  false, trockenwetterstandRechts.Value,
																  berechnungsnummer, true);
										}
									}
									else
									{
										// Otherwise a polygon is filled between the edge's sole
										// heights, read from DROSSELOBEN and DROSSELUNTEN and left
										// at 0.0 if unreadable, and the water levels at both shaft
										// edges.
										var startX = startCoordinates.Value.Rechts;
										var endX = endCoordinates.Value.Links;

										var Hv = 0.0;
										var Hh = 0.0;
										RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DROSSELOBEN.ToString(),
											ref Hv);
										RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DROSSELUNTEN.ToString(),
											ref Hh);

										if (wasserstandLinks.HasValue && wasserstandRechts.HasValue)
										{
											this.AddRechenlaufGraphAsPolyline(trans, btr, startX, endX,
												AdjustHeight(wasserstandLinks.Value), AdjustHeight(wasserstandRechts.Value),
												AdjustHeight(Hv), AdjustHeight(Hh), berechnungsnummer, false);
										}

										if (trockenwetterstandLinks.HasValue && trockenwetterstandRechts.HasValue)
										{
											this.AddRechenlaufGraphAsPolyline(trans, btr, startX, endX,
												AdjustHeight(trockenwetterstandLinks.Value), AdjustHeight(trockenwetterstandRechts.Value),
												AdjustHeight(Hv), AdjustHeight(Hh), berechnungsnummer, true);
										}
									}
								}
							}
							else
							{
								erfolg = false;
							}
						}
					}
				}
			}

			return erfolg;
		}

		/// <summary>
		/// The start tick runs from the shaft's right edge 2 units to the right, and the end tick
		/// from 2 units left of the left edge to it.
		/// </summary>
		private void AddWasserstandsmarke(Transaction trans, BlockTableRecord btr,
											SchachtCoordinates coordinates, bool start,
											double wasserstand, short nummer, bool trocken)
		{
			var heigth = this.AdjustHeight(wasserstand);

			if (start)
			{
				this.AddRechenlaufGraphAsLine(trans, btr, coordinates.Rechts,
						 coordinates.Rechts + 2, heigth, heigth, nummer, trocken);
			}
			else
			{
				this.AddRechenlaufGraphAsLine(trans, btr, coordinates.Links - 2,
						 coordinates.Links, heigth, heigth, nummer, trocken);
			}
		}

		/// <summary>
		/// Draws one shaft from cover height down to Unten. It fails when coordinates, XData or
		/// colour are missing, and that failure stops the path loop.
		/// </summary>
		private bool AddSchacht(Transaction trans, BlockTableRecord btr, DataRow row,
								SchachtCoordinates? coordinates, bool hintergrund)
		{
			var success = false;

			if (!coordinates.HasValue)
			{
				return success;
			}

			var id = 0;
			string name = null;
			short objectClass = 0;
			if (!this.ReadXData(row, ref id, ref name, ref objectClass))
			{
				return success;
			}

			GipsColor color;
			if (!RowAccessor.ReadFarbe(row, EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBE.ToString(),
									   EGipsLaengsschnittColumns.COLUMN_ZEICHENFARBERGB.ToString(), out color))
			{
				return success;
			}

			if (hintergrund)
			{
				color.ColorIndex = 256;
			}

			// DRUCKDICHT is optional and stays false if it cannot be read.
			var druckdicht = false;
			RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DRUCKDICHT.ToString(), ref druckdicht);

			var yOben = this.AdjustHeight(coordinates.Value.DeckelHoehe);
			var yUnten = this.AdjustHeight(coordinates.Value.Unten);
			var layer = hintergrund ? GipsLaengsschnittLayer.HintergrundLaengsschnitt : GipsLaengsschnittLayer.GraphKnoten;

			// Shafts with a diameter become a rectangle from Links to Rechts, and shafts without
			// one become a vertical line at the centre.
			if (coordinates.Value.HasDiameter)
			{
				var points = new List<Point2d>
					{
						new Point2d(coordinates.Value.Links, yOben),
						new Point2d(coordinates.Value.Rechts, yOben),
						new Point2d(coordinates.Value.Rechts, yUnten),
						new Point2d(coordinates.Value.Links, yUnten)
					};

				var polyline = this.CreatePolyline(points, color, layer, true);

				// Pressure-tight shafts get an extra lid strip 1/3 unit tall above the cover,
				// filled with a SOLID hatch. Its add result is replaced by the main rectangle's.
				if (druckdicht)
				{
					var deckelPoints = new List<Point2d>
						{
							new Point2d(coordinates.Value.Links, yOben),
							new Point2d(coordinates.Value.Rechts, yOben),
							new Point2d(coordinates.Value.Rechts, yOben + 1.0 / 3.0),
							new Point2d(coordinates.Value.Links, yOben + 1.0 / 3.0)
						};

					var deckel = this.CreatePolyline(deckelPoints, color, layer, true);
					success = this.AddLinkedEntity(trans, btr, deckel, id, name, objectClass);

					var hatch = this.SchraffierePolylinie(trans, btr, deckel, "SOLID", 0,
						GipsLaengsschnittLayer.GraphKnoten, 50.0);
					deckel?.Dispose();
					hatch?.Dispose();
				}

				success = this.AddLinkedEntity(trans, btr, polyline, id, name, objectClass);
				polyline?.Dispose();
			}
			else
			{
				var line = this.CreateLine(coordinates.Value.Mitte, coordinates.Value.Mitte, yUnten, yOben, color, layer);
				success = this.AddLinkedEntity(trans, btr, line, id, name, objectClass);
				line?.Dispose();
			}

			if (success)
			{
				// Buried shafts get a vertical line from the cover up to the ground, and every
				// shaft gets a line from the axis height up to its bottom.
				if (coordinates.Value.Eingebaut)
				{
					this.AddVerticalLine(trans, btr, coordinates.Value.Mitte,
						this.AdjustHeight(coordinates.Value.DeckelHoehe),
						this.AdjustHeight(coordinates.Value.GelaendeHoehe),
						Color.SpringGreen, layer);
				}

				this.AddVerticalLine(trans, btr, coordinates.Value.Mitte,
					this.AdjustHeight(this.yAxxisPos), yUnten, Color.Empty, layer);
			}

			return success;
		}

		/// <summary>
		/// Colour and line type come from the run's graph attributes when GetGraphAttributes finds
		/// them. The line goes on GraphGanglinie and its id is collected for the draw-order move.
		/// </summary>
		private void AddRechenlaufGraphAsLine(Transaction trans, BlockTableRecord btr,
											  double xStart, double xEnd, double yStart, double yEnd,
											  short nummer, bool trocken)
		{
			var line = this.CreateLine(xStart, xEnd, yStart, yEnd, Color.Empty);
			var linetypeId = ObjectId.Null;
			short colorIdx = -1;

			if (this.Laengsschnitt.GetGraphAttributes(nummer, trocken, ref colorIdx, ref linetypeId))
			{
				line.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None, colorIdx);

				if (linetypeId != ObjectId.Null)
				{
					line.LinetypeId = linetypeId;
				}
			}

			line.Layer = Laengsschnitt.GetLSLayer(GipsLaengsschnittLayer.GraphGanglinie);

			btr.AppendEntity(line);
			trans.AddNewlyCreatedDBObject(line, true);
			this._objectIdsWasserstandsEntities.Add(line.ObjectId);
			line.Dispose();
		}

		/// <summary>
		/// Fills the area between sole and water level as a closed polygon with corners sole start,
		/// sole end, level end, level start. Its id and the id of an optional hatch are collected
		/// for the draw-order move.
		/// </summary>
		private void AddRechenlaufGraphAsPolyline(Transaction trans, BlockTableRecord btr,
												  double xStart, double xEnd, double yStart, double yEnd,
												  double ySohleStart, double ySohleEnd, short nummer, bool trocken)
		{
			var bodenpunkte = new List<Point2d>(4)
				{
					new Point2d(xStart, ySohleStart),
					new Point2d(xEnd, ySohleEnd),
					new Point2d(xEnd, yEnd),
					new Point2d(xStart, yStart)
				};

			// Created on the Legende layer, then moved to GraphGanglinie below before it is
			// appended.
			var pwPoints = this.CreatePolyline(bodenpunkte,
						   GipsLaengsschnittLayer.Legende,
				true);

			var linePattern = ObjectId.Null;
			short colorIdx = -1;

			if (this.Laengsschnitt.GetGraphAttributes(nummer, trocken, ref colorIdx, ref linePattern))
			{
				pwPoints.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(
						ColorMethod.None, colorIdx);

				if (linePattern != ObjectId.Null)
				{
					pwPoints.LinetypeId = linePattern;
				}
			}

			pwPoints.Layer = Laengsschnitt.GetLSLayer(
					GipsLaengsschnittLayer.GraphGanglinie);

			btr.AppendEntity(pwPoints);
			trans.AddNewlyCreatedDBObject(pwPoints, true);
			this._objectIdsWasserstandsEntities.Add(pwPoints.ObjectId);

			// With SchraffWasserstandUseGLColor the hatch takes the run colour, which is still −1
			// if no graph attributes were found.
			if (this._configuration.SchraffGL)
			{
				Hatch wasserstandsSchraffur;
				if (_configuration.SchraffWasserstandUseGLColor)
				{
					wasserstandsSchraffur = this.SchraffierePolylinie(trans, btr, pwPoints,
						_configuration.SchraffGLMuster, colorIdx,
						GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffGLTransparenzPcnt);
				}
				else
				{
					wasserstandsSchraffur = this.SchraffierePolylinie(trans, btr, pwPoints,
						_configuration.SchraffGLMuster, _configuration.ColorIdxWasserstandsSchraffur,
						GipsLaengsschnittLayer.GraphSchraffur, _configuration.SchraffGLTransparenzPcnt);
				}

				if (wasserstandsSchraffur is not null)
				{
					this._objectIdsWasserstandsEntities.Add(wasserstandsSchraffur.ObjectId);
				}
				wasserstandsSchraffur?.Dispose();
			}

			pwPoints?.Dispose();
		}

		/// <summary>
		/// Returns null if Id, ENTFERNUNG, DECKELHOEHE, ABZWCKSOHLLAGE or the DURCHMESSER column
		/// cannot be read, or if no depth is found. Ground height is optional and stays 0. The call
		/// may open a message box, and AddLaengsschnittPath calls it for each shaft row several
		/// times.
		/// </summary>
		private SchachtCoordinates? CreateSchachtCoordinates(DataRow row, double offsetLinks, double offsetRechts,
															 double lengthScaleFactor = 1.0)
		{
			SchachtCoordinates? result = default(SchachtCoordinates?);

			var id = 0;
			if (!RowAccessor.ReadId(row, EGipsLaengsschnittColumns.COLUMN_ID.ToString(), ref id))
			{
				return result;
			}

			var entfernung = 0.0;
			var gelaendehoehe = 0.0;
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ENTFERNUNG.ToString(), ref entfernung))
			{
				return result;
			}

			// x = (distance + offsetLinks) × lengthScaleFactor + TableIndent. Example: 35, offset
			// 5, factor 0.5 and TableIndent 40 give a centre of 60.
			entfernung += offsetLinks;
			entfernung *= lengthScaleFactor;

			var deckelhoehe = 0.0;
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DECKELHOEHE.ToString(), ref deckelhoehe))
			{
				return result;
			}

			var rohrsohle = 0.0;
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_ABZWCKSOHLLAGE.ToString(), ref rohrsohle))
			{
				return result;
			}

			double? durchmesser = default(double?);
			if (!RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_DURCHMESSER.ToString(), ref durchmesser))
			{
				return result;
			}

			RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_GELAENDEHOEHE.ToString(), ref gelaendehoehe);

			var einbautiefe = 0.0;
			var einbautiefeGelesen = false;
			// The drawing height wins when it has a value. Otherwise EINBAUTIEFE is read. If the
			// drawing-height column itself is unreadable, no depth is taken and the shaft is
			// rejected.
			double? zeichenhoehe = default(double?);
			if (RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_SCHACHT_ZEICHENHOEHE.ToString(), ref zeichenhoehe))
			{
				if (zeichenhoehe.HasValue)
				{
					einbautiefeGelesen = true;
					einbautiefe = zeichenhoehe.Value;
				}
				else
				{
					einbautiefeGelesen = RowAccessor.ReadValue(row,
						EGipsLaengsschnittColumns.COLUMN_EINBAUTIEFE.ToString(), ref einbautiefe);
				}
			}

			if (!einbautiefeGelesen)
			{
				return result;
			}

			var name = "";
			RowAccessor.ReadValue(row, EGipsLaengsschnittColumns.COLUMN_NAME.ToString(), ref name);

			var coordinates = new SchachtCoordinates(id, name, durchmesser, gelaendehoehe, deckelhoehe, rohrsohle,
													 einbautiefe, entfernung + this.TableIndent);

			// Invalid heights are traced and reported, then replaced by 0.0 for ground, cover and
			// sole while the depth is kept, so the shaft can still be drawn.
			if (!coordinates.IsValid)
			{
				OutputHelper.TraceError("CreateSchachtCoordinates",
					string.Format("Fehlerhafte Werte für den Schacht {4} Geländehöhe: {0}, Deckelhöhe: {1}, Rohrsohle: {2}, Einbautiefe {3}",
						gelaendehoehe, deckelhoehe, rohrsohle, einbautiefe, name));

				var message = GipsProject.ObjektTypName(Gips7Classes.SchachtDO) + " " + name + " " +
							  Resources.FehlerhafteHoehenwerte + ", " +
							  Resources.Gelaendehoehe + ": " + gelaendehoehe.ToString() + ", " +
							  Resources.Deckelhoehe + ": " + deckelhoehe.ToString() + ", " +
							  Resources.Rohrsohle + ": " + rohrsohle.ToString() + ", " +
							  Resources.Einbautiefe + ": " + einbautiefe.ToString() + " " +
							  Resources.GipsLaengsschnittDrawer_VerwendetWirdStattdessen;

				DeactivatableMessageBox.Show(message, Resources.Fehler,
					System.Windows.Forms.MessageBoxButtons.OK, null);

				coordinates = new SchachtCoordinates(id, name, durchmesser, 0.0, 0.0, 0.0, einbautiefe,
													 entfernung + this.TableIndent);
			}

			// Plan coordinates of the shaft and of its predecessor and successor feed the spoke
			// directions and ground-model sampling, and each stays at its default when unreadable.
			var x = 0.0;
			var y = 0.0;
			if (RowAccessor.ReadPointCoords(row, EGipsLaengsschnittColumns.COLUMN_ABZWCKNXKOR.ToString(),
											EGipsLaengsschnittColumns.COLUMN_ABZWCKNYKOR.ToString(), ref x, ref y))
			{
				coordinates.Coordinates = new Point2d(x, y);
			}

			if (RowAccessor.ReadPointCoords(row, EGipsLaengsschnittColumns.COLUMN_VORGAENGERXKOR.ToString(),
											EGipsLaengsschnittColumns.COLUMN_VORGAENGERYKOR.ToString(), ref x, ref y))
			{
				coordinates.PreviousPoint = new Point2d(x, y);
			}

			if (RowAccessor.ReadPointCoords(row, EGipsLaengsschnittColumns.COLUMN_NACHFOLGERXKOR.ToString(),
											EGipsLaengsschnittColumns.COLUMN_NACHFOLGERYKOR.ToString(), ref x, ref y))
			{
				coordinates.NextPoint = new Point2d(x, y);
			}

			result = coordinates;
			return result;
		}

		/// <summary>
		/// Example: yOrigin 100 and scaleY 10 map a height of 102.5 to y = 25.
		/// </summary>
		private double AdjustHeight(double height)
		{
			return (height - this.yOrigin) * this.scaleY;
		}

		/// <summary>
		/// Holds one shaft's heights and its x position in drawing units, with properties derived
		/// from them. It is a struct, so setting Coordinates or the neighbour points changes only
		/// the local copy.
		/// </summary>
		private struct SchachtCoordinates
		{
			private int id;
			private string name;
			private double diameter;
			private double gelaendehoehe;
			private double deckelhoehe;
			private double rohrsohle;
			private double einbautiefe;
			private double entfernung;
			private Point2d coordinates;
			private Point2d? previousPoint;
			private Point2d? nextPoint;

			public SchachtCoordinates(int id, string name, double? durchmesser, double gelaendehoehe,
									  double deckelhoehe, double rohrsohle, double einbautiefe, double entfernung)
			{
				this.id = id;
				this.name = name;

				if (durchmesser.HasValue)
				{
					this.diameter = durchmesser.Value;
				}
				else
				{
					this.diameter = 0.0;
				}

				this.gelaendehoehe = gelaendehoehe;
				this.deckelhoehe = deckelhoehe;
				this.rohrsohle = rohrsohle;
				this.einbautiefe = einbautiefe;
				this.entfernung = entfernung;
				this.coordinates = Point2d.Origin;
				this.nextPoint = default(Point2d?);
				this.previousPoint = default(Point2d?);
			}

			public double Mitte
			{
				get { return this.entfernung; }
			}

			/// <summary>
			/// Rejects double.MaxValue in any height, and otherwise requires Unten ≤ RohrSohle,
			/// with tolerance, and RohrSohle &lt; DeckelHoehe. Example: cover 102, depth 3, sole
			/// 99.5 give Unten 99 and are valid.
			/// </summary>
			public bool IsValid
			{
				get
				{
					if (this.gelaendehoehe.Equals(double.MaxValue) || this.deckelhoehe.Equals(double.MaxValue) ||
						this.rohrsohle.Equals(double.MaxValue))
					{
						return false;
					}

					return (this.Unten < this.RohrSohle || Help_funtions.AreEqual(this.Unten, this.RohrSohle)) &&
						   this.RohrSohle < this.DeckelHoehe;
				}
			}

			public string Name
			{
				get { return this.name; }
			}

			public bool HasDiameter
			{
				get { return this.diameter > 0.0; }
			}

			/// <summary>
			/// Bottom of the drawn shaft, cover height minus depth.
			/// </summary>
			public double Unten
			{
				get { return this.deckelhoehe - this.einbautiefe; }
			}

			public double DeckelHoehe
			{
				get { return this.deckelhoehe; }
			}

			public double RohrSohle
			{
				get { return this.rohrsohle; }
			}

			/// <summary>
			/// Without a diameter the radius is 0, so Links, Rechts and Mitte coincide.
			/// </summary>
			public double Links
			{
				get { return this.entfernung - this.Radius; }
			}

			public double Rechts
			{
				get { return this.entfernung + this.Radius; }
			}

			public double Oben
			{
				get { return Math.Max(this.DeckelHoehe, this.GelaendeHoehe); }
			}

			public double Radius
			{
				get { return this.diameter / 2.0; }
			}

			public double Diameter
			{
				get { return this.diameter; }
			}

			public double GelaendeHoehe
			{
				get { return this.gelaendehoehe; }
			}

			/// <summary>
			/// True when ground lies above the cover. It decides whether ground lines end at the
			/// centre and whether a ground marker is drawn.
			/// </summary>
			public bool Eingebaut
			{
				get { return this.GelaendeHoehe > this.DeckelHoehe; }
			}

			public Point2d Coordinates
			{
				get { return this.coordinates; }
				set { this.coordinates = value; }
			}

			public Point2d? PreviousPoint
			{
				get { return this.previousPoint; }
				set { this.previousPoint = value; }
			}

			public Point2d? NextPoint
			{
				get { return this.nextPoint; }
				set { this.nextPoint = value; }
			}

			public double Entfernung
			{
				get { return this.entfernung; }
			}

			public int Id
			{
				get { return this.id; }
			}
		}
		#endregion
	}
}
