/*
 * Abstract base for the Laengsschnitt drawers, which put lines, polylines, hatches and texts into
 * a block table record inside a Teigha transaction. The constructor sets default spacings.
 * Init(configuration) then derives the text height and the text-to-line gaps from the
 * configuration. SetIndent stores an offset that the point helpers add, so points given in section
 * coordinates land shifted in the drawing. Add* methods create an entity, give it a layer name
 * from Laengsschnitt.GetLSLayer, append it and register it with the transaction, while Create*
 * methods only build the entity for the caller to append.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Color = System.Drawing.Color;

namespace Evdania.Gips;

/// <summary>
/// Subclasses implement Init(GipsLaengsschnittDO) and Create. Create receives the section data as a
/// DataSet and takes pathExtentsX by reference, so it can update that value for the caller.
/// </summary>
public abstract class GipsLaengsschnittDrawer
{
  #region Klassenvariablen

  // Die generisch nutzbaren (abstrakt parametrisierten) physischen Einrueckungen
  protected double indentX;
  protected double indentY;
  protected double distanceGraphTable;

  // Die genutzten inhaltlichen Lagerungen der Einrueckungen
  protected double textHeigth;
  protected double textWidthFactor;
  protected double captionWidth;
  /// <summary>
  /// Default 10.5; TableIndent adds it to the caption width.
  /// </summary>
  protected double distanceCaptionTable;
  /// <summary>
  /// Extra left offset that AddCaptionText applies on top of the offset AddText applies itself;
  /// Init sets it to half the text height.
  /// </summary>
  protected double distanceVertLineText;
  protected GipsLaengsschnittConfigurationDO _configuration = null!;

  // Die Entfernung eines Textes von einer Linie als Faktor
  private double                distanceTextHLine;
  /// <summary>
  /// Together with distanceTextHLine above, this is the gap AddText keeps between a text's
  /// alignment point and the line it is aligned to. Both are 0.5 until Init derives them from the
  /// text height.
  /// </summary>
  private double                distanceTextVLine;

  /// <summary>
  /// Offset added by the point helpers; SetIndent sets the 3D and 2D vectors together.
  /// </summary>
  protected Vector3d vecIndent3d;
  protected Vector2d vecIndent2d;

  #endregion
  #region abstrakte Methoden

  public abstract void Init(GipsLaengsschnittDO laengsschnitt);
  public abstract bool Create(Transaction trans, BlockTableRecord btr, DataSet dbLaengsSchnitt, ref double pathExtentsX);

  #endregion

  #region Konstruktoren

  /// <summary>
  /// Laengsschnitt is stored first, then InitSettings supplies defaults. Text height and width
  /// factor stay 0 until Init(configuration) runs, so texts created before that have zero height.
  /// </summary>
  public GipsLaengsschnittDrawer(GipsLaengsschnitt laengsschnitt)
  {
    Laengsschnitt = laengsschnitt;
    InitSettings();
  }

  #endregion

  /// <summary>
  /// Every value derives from TextHeightInRows. With 3, the text height is 3, the vertical-line gap
  /// is 1.5 and the horizontal-line gap is 2 (3 / 1.5).
  /// </summary>
  public virtual void Init(GipsLaengsschnittConfigurationDO configuration)
  {
    this.textHeigth = configuration.TextHeightInRows;
    this.textWidthFactor = configuration.TextwidthFactor;

    this.distanceVertLineText = configuration.TextHeightInRows;
    this.distanceTextVLine = configuration.TextHeightInRows / 2;
    // Replaces the value assigned just above, so distanceVertLineText ends at half the text
    // height.
    distanceVertLineText = distanceTextVLine;
    this.distanceTextHLine = configuration.TextHeightInRows / 1.5;
  }

  /// <summary>
  /// The Add and Create helpers apply whatever offset is stored when they run, so call this before
  /// drawing.
  /// </summary>
  public void SetIndent(double x, double y)
  {
    vecIndent3d = new Vector3d(x, y, 0);
    vecIndent2d = new Vector2d(x, y);
  }

  protected Point3d CreatePoint3dIntended(double x, double y)
  {
    return new Point3d(x, y, 0) + vecIndent3d;
  }

  protected Point2d CreatePoint2dIntended(Point2d point)
  {
    return point + vecIndent2d;
  }

  protected Point2d CreatePoint2dIntended(double x, double y) => new Point2d(x, y) + vecIndent2d;

  /// <summary>
  /// Returns a text that is not yet in the database, sized by the current text settings; callers
  /// set the string, alignment and layer and then append it.
  /// </summary>
  protected DBText CreateText()
  {
    var result = new DBText
      {
        WidthFactor = textWidthFactor,
        Height = textHeigth
      };

    return result;
  }

  // Zeichne eine horizontale Linie
  protected void AddHorizontalLine(Transaction trans, BlockTableRecord btr, double xStart, double xEnd, double yPos, Color color, GipsLaengsschnittLayer layer)
  {
    AddLine(trans, btr, xStart, xEnd, yPos, yPos, color, layer);
  }

  // Zeichne eine vertikale Linie
  protected void AddVerticalLine(Transaction trans, BlockTableRecord btr, double xPos, double yStart, double yEnd, Color color, GipsLaengsschnittLayer layer)
  {
    AddLine(trans, btr, xPos, xPos, yStart, yEnd, color, layer);
  }

  /// <summary>
  /// Each vertex is shifted by the indent through the 3D helper and flattened back to 2D with zero
  /// bulge and width. Because the polyline is appended and registered, it has an ObjectId
  /// afterwards, which SchraffierePolylinie relies on.
  /// </summary>
  protected Polyline AddPolyline(Transaction trans, BlockTableRecord btr, List<Point2d> punkte, Color color, GipsLaengsschnittLayer layer,
          bool closed = false)
  {
    var result = new Polyline(punkte.Count);
    var index = 0;

    foreach (var point in punkte)
    {
      var pos = CreatePoint3dIntended(point.X, point.Y);
      result.AddVertexAt(index++, new Point2d(pos.X, pos.Y), 0, 0, 0);
    }

    // bei Empty wird die Farbe des Layers verwendet, die deutlich besser ist mit
    // der Helligkeit (200), die ByColor liefert.
    if (color != Color.Empty) result.Color = Teigha.Colors.Color.FromColor(color);
    result.Closed = closed;
    result.Layer = Laengsschnitt.GetLSLayer(layer);

    btr.AppendEntity(result);
    trans.AddNewlyCreatedDBObject(result, true);

    return result;
  }

  /// <summary>
  /// Works like the Color overload, but the colour is an index that is applied only when given.
  /// </summary>
  protected Polyline AddPolyline(Transaction trans, BlockTableRecord btr, List<Point2d> punkte, short? colorIndex,GipsLaengsschnittLayer layer,
          bool closed = false)
  {
    var result = new Polyline(punkte.Count);
    var index = 0;

    foreach (var point in punkte)
    {
      var pos = CreatePoint3dIntended(point.X, point.Y);
      result.AddVertexAt(index++, new Point2d(pos.X, pos.Y), 0, 0, 0);
    }

    // ohne Farbindex wird die Farbe des Layers verwendet
    if (colorIndex != null) result.ColorIndex = colorIndex.Value;
    result.Closed = closed;
    result.Layer = Laengsschnitt.GetLSLayer(layer);

    btr.AppendEntity(result);
    trans.AddNewlyCreatedDBObject(result, true);

    return result;
  }

  /// <summary>
  /// <param name="transparencyPercent">in Prozent von 0 bis 100 </param>
  /// </summary>
  protected Hatch SchraffierePolylinie(Transaction tr,
          BlockTableRecord btr, Polyline polyline, String pattern, short colorIndex,GipsLaengsschnittLayer layer,double transparencyPercent)
  {
    // The outer boundary is the polyline's ObjectId, so the polyline must already be appended to
    // the database, for example by AddPolyline.
    ObjectIdCollection idOuterLoop = new ObjectIdCollection 
    { 
        polyline.ObjectId 
    };
    Hatch hatch = new Hatch();
    // The hatch joins the database first; the associative loop appended below then links it to the
    // polyline's database object.
    btr.AppendEntity(hatch);
    tr.AddNewlyCreatedDBObject(hatch, true);

    hatch.Normal = new Vector3d(0.0, 0.0, 1.0);
    hatch.Elevation = 0;
    hatch.UpgradeOpen();
    hatch.HatchStyle = HatchStyle.Normal;
    hatch.Associative = true;
    hatch.Origin = new Point2d(0, 0);
    hatch.ColorIndex = colorIndex;
    // The percentage becomes an alpha byte: 0 gives 255 (opaque), 40 gives 153 and 100 gives 0.
    hatch.Transparency = new Transparency((byte)(((100d-transparencyPercent)/100)*255));
    hatch.Layer = Laengsschnitt.GetLSLayer(layer);
    hatch.SetHatchPattern(HatchPatternType.PreDefined, pattern);
    hatch.AppendLoop(HatchLoopTypes.External, idOuterLoop);
    // Computes the fill from the loop and the pattern once all settings are in place.
    hatch.EvaluateHatch(true);

    return hatch;
  }

  /// <summary>
  /// Color.Empty leaves the line on its layer colour; CreateLine applies the indent to both ends.
  /// </summary>
  protected void AddLine(Transaction trans, BlockTableRecord btr, double xStart, double xEnd,
          double yStart, double yEnd, Color color, GipsLaengsschnittLayer layer)
          
  {
    using var line = CreateLine(xStart, xEnd, yStart, yEnd, color);
    line.Layer = Laengsschnitt.GetLSLayer(layer);

    btr.AppendEntity(line);
    trans.AddNewlyCreatedDBObject(line, true);
  }

  /// <summary>
  /// Here CreateLine sets the layer and an ACI colour; a null index keeps the layer colour.
  /// </summary>
  protected void AddLine(Transaction trans, BlockTableRecord btr, double xStart, double xEnd,
          double yStart, double yEnd, short? colorIndex,GipsLaengsschnittLayer layer)
  {
    using var line = CreateLine(xStart, xEnd, yStart, yEnd, colorIndex,layer);

    btr.AppendEntity(line);
    trans.AddNewlyCreatedDBObject(line, true);
  }

  // Zeichne den Text einer Legendencolumn mit Horzontalmode LEFT und Verticalmode Middle.
  // x und y liegen in der Mitte dr gesamten Columnhoehe
  protected void AddCaptionText(Transaction trans, BlockTableRecord btr, string content, double x, double y,
          double columnHeight)
  {
    // The text ends up distanceVertLineText plus DistanceTextVerticalLine to the right of x,
    // because AddText shifts left-aligned text once more; with a text height of 3 that is x + 3.
    // The y passed in is raised by half the column height.
    AddText(trans, btr, content, x + distanceVertLineText, y + columnHeight / 2, TextHorizontalMode.TextLeft,
            TextVerticalMode.TextVerticalMid, GipsLaengsschnittLayer.Legende);
  }

  // Zeichne den Text einer bestimmten Zeile einer Legendencolumn mit Horzontalmode Middle und Verticalmode Middle.
  // x1 und x2 sind die Abgrenzungen der Column
  // y ist die mittlere vertikale Position der Zeile
  protected void AddCaptionText(Transaction trans, BlockTableRecord btr, string content, double x1, double x2, double y,
          double columnHeight)
  {
    // Middle alignment gets no extra shift in AddText, so the text sits exactly halfway between x1
    // and x2.
    AddText(trans, btr, content, (x1 + x2) / 2, y + columnHeight / 2, TextHorizontalMode.TextMid,
            TextVerticalMode.TextVerticalMid, GipsLaengsschnittLayer.Legende);
  }

  // Zeichne einen Text mit Verticalmode Middle und Horizontalmode Left/RIGHT
  protected void AddText(Transaction trans, BlockTableRecord btr, string content, double x, double y, bool right, GipsLaengsschnittLayer layer)
  {
    // Right-aligned text is pulled left by the vertical-line gap in AddText; left-aligned text is
    // pushed right by the same gap.
    AddText(trans, btr, content, x, y, right ? TextHorizontalMode.TextRight : TextHorizontalMode.TextLeft,
            TextVerticalMode.TextVerticalMid, layer);
  }

  // x und y geben den Ausrichtungspunkt des entstehenden Strings an
  protected void AddText(Transaction trans, BlockTableRecord btr, string content, double x, double y,
          TextHorizontalMode hmode, TextVerticalMode vmode, GipsLaengsschnittLayer layer)
  {
    using var dbCaption = CreateText();

    dbCaption.HorizontalMode = hmode;

    // Moves the alignment point away from the line it is anchored to: left-aligned text moves
    // right by the gap, right-aligned text moves left, and other modes stay unchanged.
    var textX = hmode switch
    {
      TextHorizontalMode.TextLeft => x + DistanceTextVerticalLine,
      TextHorizontalMode.TextRight => x - DistanceTextVerticalLine,
      _ => x
    };

    dbCaption.VerticalMode = vmode;

    // The same rule applies vertically: bottom-aligned text is raised and top-aligned text lowered
    // by the horizontal-line gap, which is 2 units when TextHeightInRows is 3.
    var textY = vmode switch
    {
      TextVerticalMode.TextBottom => y + DistanceTextHorizontalLine,
      TextVerticalMode.TextTop => y - DistanceTextHorizontalLine,
      _ => y
    };

    // The indent is added only here, after the gap shifts.
    dbCaption.AlignmentPoint = CreatePoint3dIntended(textX, textY);
    dbCaption.TextString = content;
    dbCaption.Layer = Laengsschnitt.GetLSLayer(layer);

    btr.AppendEntity(dbCaption);
    trans.AddNewlyCreatedDBObject(dbCaption, true);
  }

  // Zeichne einen Titel der Legende
  protected void AddCaptionTitle(Transaction trans, BlockTableRecord btr, string content, double y, double columnHeight)
  {
    // A title is a full-width line at y, with the text starting from the left caption edge at x 0.
    AddCaptionLine(trans, btr, y);
    AddCaptionText(trans, btr, content, 0, y, columnHeight);
  }

  protected void AddCaptionBorder(Transaction trans, BlockTableRecord btr, double yBottom, double yTop)
  {
    // Draws a closed frame from x 0 to CaptionWidth (42 by default) between the two heights, all
    // on the legend layer with that layer's colour.
    AddCaptionLine(trans, btr, yBottom);
    AddCaptionLine(trans, btr, yTop);
    AddVerticalLine(trans, btr, 0, yBottom, yTop, Color.Empty,GipsLaengsschnittLayer.Legende);
    AddVerticalLine(trans, btr, CaptionWidth, yBottom, yTop, Color.Empty,GipsLaengsschnittLayer.Legende);
  }

  // Zeichne eine Legendenlinie
  protected void AddCaptionLine(Transaction trans, BlockTableRecord btr, double yPos)
  {
    AddHorizontalLine(trans, btr, 0, CaptionWidth, yPos, Color.Empty, GipsLaengsschnittLayer.Legende);
  }

  /// <summary>
  /// Returns true only when the XData was written, and only then registers the id with the section
  /// via AddPart. Pass alreadyInDb as true for an entity appended earlier, so it is not appended
  /// again.
  /// </summary>
  protected bool AddLinkedEntity(Transaction trans, BlockTableRecord btr, Entity entity, int id, string name, short objectClass,
          bool alreadyInDb = false)
  {
    var result = false;

    try
    {
      if (!alreadyInDb)
      {
        btr.AppendEntity(entity);
        trans.AddNewlyCreatedDBObject(entity, true);
      }

      // When writing the XData fails, the entity stays in the block but is not registered; the
      // error is shown and false is returned.
      if (GipsXData.SetEntityXD(entity, id, name, objectClass))
      {
        result = true;
        Laengsschnitt.AddPart(id);
      }
      else
      {
        Drawing.ShowError(
                $"Zugriff auf die XData (entity: {entity.GetRXClass().Name}, id: {id}, name: {name}, class: {objectClass})", null);
      }
    }
    catch (Exception exc)
    {
      // Any exception, including one from appending, is shown instead of thrown, so callers learn
      // of a failure only from the return value.
      Drawing.ShowError(
              $"Schreiben in die DB (entity: {entity.GetRXClass().Name}, id: {id}, name: {name}, class: {objectClass})", exc);
    }

    return result;
  }

  #region Linien/Attribute erstellen

  /// <summary>
  /// Erstellt eine Linie. Durch manuelle Angabe der Start-, End- und Farbinformationen
  /// </summary>
  protected Line CreateLine(double xStart, double xEnd, double yStart,
                               double yEnd, Color color)
  {
    // The Create* line methods only build the entity; the caller has to append it, for example via
    // AddLinkedEntity.
    var line = this.CreateLine(xStart, xEnd, yStart, yEnd);

    if (color != Color.Empty)
    {
      line.Color = Teigha.Colors.Color.FromColor(color);
    }

    return line;
  }

  protected Line CreateLine(double xStart, double xEnd, double yStart,
                            double yEnd, GipsColor? gipsColor, GipsLaengsschnittLayer layer)
  {
    // A null GipsColor keeps the layer colour.
    var line = this.CreateLine(xStart, xEnd, yStart, yEnd);

    if (gipsColor != null)
    {
      line.Color = gipsColor.AcadColor;
    }

    line.Layer = Laengsschnitt.GetLSLayer(layer);
    return line;
  }
  
  protected Line CreateLine(double xStart, double xEnd, double yStart,
          double yEnd, short? colorIndex, GipsLaengsschnittLayer layer)
  {
    var line = this.CreateLine(xStart, xEnd, yStart, yEnd);

    if (colorIndex != null)
    {
      line.Color = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, colorIndex.Value);
    }

    line.Layer = Laengsschnitt.GetLSLayer(layer);
    return line;
  }

  /// <summary>
  /// Works like the layer-only overload but sets an explicit colour, so color must not be null.
  /// </summary>
  protected Polyline CreatePolyline(List<Point2d> vertices, GipsColor color, GipsLaengsschnittLayer layer, bool closed = false)
  {
    var polyline = this.CreatePolyline(vertices, layer, closed);
    polyline.Color = color.AcadColor;

    return polyline;
  }

  protected Polyline CreatePolyline(List<Point2d> vertices, GipsLaengsschnittLayer layer, bool closed = false)
  {
    // Unlike AddPolyline, this shifts vertices with the 2D helper and does not append the
    // polyline.
    var polyline = new Polyline(vertices.Count);
    var index = 0;

    foreach (var vertex in vertices)
    {
      polyline.AddVertexAt(index++, CreatePoint2dIntended(vertex), 0, 0, 0);
    }

    polyline.Closed = closed;
    polyline.Layer = Laengsschnitt.GetLSLayer(layer);

    return polyline;
  }

  // Zeichne eine Linie
  private Line CreateLine(double xStart, double xEnd, double yStart, double yEnd)
  {
    // Both ends get the indent; the line is not in the database yet.
    var result = new Line
      {
        StartPoint = CreatePoint3dIntended(xStart, yStart),
        EndPoint = CreatePoint3dIntended(xEnd, yEnd)
      };

    return result;
  }

  #endregion

  #region Hilfsmethoden

  /// <summary>
  /// Formatiert einen Wert einer Längsschnitt-Spalte (Zeitwerte als hh:mm:ss, sonst mit der Anzahl Nachkommastellen der Spalte)
  /// </summary>
  protected string FormatDouble(EGipsLaengsschnittColumns column, double value)
  {
    // The four time columns hold seconds. The value is rounded to whole seconds and shown as
    // hh:mm:ss, so 3725.4 gives 01:02:05. The hh part only counts hours within a day, so 90000
    // gives 01:00:00.
    if (column is EGipsLaengsschnittColumns.Fliesszeit
        or EGipsLaengsschnittColumns.FliesszeitGesamt
        or EGipsLaengsschnittColumns.ZeitpunktMaxWasserstand
        or EGipsLaengsschnittColumns.Ueberstaudauer)
    {
      var time = new TimeSpan(0, 0, (int)Math.Round(value));
      return time.ToString(@"hh\:mm\:ss", EvdaniaObjektDO.nfiNetzplan);
    }

    // Builds a composite format string: 2 digits gives {0:0.00}, so 3.14159 prints as 3.14, while
    // 0 or fewer digits give {0:0}, a rounded whole number. Separators come from nfiNetzplan.
    var format = "{0:0";
    var digits = Laengsschnitt.ColumnAttributes.GetDigits(column);

    if (digits > 0)
    {
      format += ".";
      format += string.Empty.PadRight(digits, '0');
    }

    format += "}";
    return string.Format(EvdaniaObjektDO.nfiNetzplan, format, value);
  }

  /// <summary>
  /// Prüft, ob ein DBText-Objekt in die Breite des vorhandenen Platzes passt
  /// </summary>
  /// <param name="dbText">Referenz auf das zu prüfende DBText-Objekt</param>
  /// <param name="allowedWidth">Der vorhandene Platz</param>
  /// <returns>true, wenn die Breite in den vorhandenen Platz passt oder nicht ermittelt werden kann, sonst false.</returns>
  protected bool FitTextWidth(DBText dbText, double allowedWidth)
  {
    // The width comes from the text's bounding box as currently set, so the string and height must
    // be assigned first. Without bounds, the text counts as fitting.
    Extents3d? boundingBox = dbText.Bounds;

    if (boundingBox.HasValue)
    {
      return boundingBox.Value.MaxPoint.X - boundingBox.Value.MinPoint.X <= allowedWidth;
    }

    return true;
  }

  /// <summary>
  ///  Die Anzahl der Zeilen einer string-Information
  /// </summary>
  /// <param name="description">Die auszugebenden Information. Sie wird verteilt inden verschiedene Zeilen.</param>
  /// <param name="allowedWidth">Die zulassige Breite einer einzelnen Zeile</param>
  /// <returns>Anzahl an Zeilen.</returns>
  protected short GetNumberOfLines(DBText dbText, string description, double allowedWidth)
  {
    // Overwrites the caller's text string with the description plus a hyphen before measuring it.
    dbText.TextString = $"{description}-";
    Extents3d? boundingBox = dbText.Bounds;

    if (boundingBox.HasValue)
    {
      var result = (short)0;

      var neededWidth = boundingBox.Value.MaxPoint.X - boundingBox.Value.MinPoint.X;
      // The line count is the needed width divided by the allowed width, rounded up: 25 over 10
      // gives 3.
      var factor = Math.Ceiling(neededWidth / allowedWidth);

      try
      {
        // A count beyond the short range, or an allowedWidth of 0 that yields infinity or NaN,
        // makes the conversion throw. The result then stays 0, just as when the text has no
        // bounds.
        result = Convert.ToInt16(factor);
      }
      catch (Exception)
      {
        // ignored
      }

      return result;
    }
    else
    {
      return 0;
    }
  }

  /// <summary>
  /// Reads Kennung, Name and Objektklasse in that order and stops at the first failure, so earlier
  /// ref values may already have changed when false is returned.
  /// </summary>
  protected bool ReadXData(DataRow row, ref int id, ref string name, ref short objectClass)
  {
    var result = false;

    if (RowAccessor.ReadId(row, EGipsLaengsschnittColumns.Kennung.ToString(), ref id))
    {
      if (RowAccessor.ReadName(row, EGipsLaengsschnittColumns.Name.ToString(), ref name))
      {
        result = RowAccessor.ReadObjectClass(row, EGipsLaengsschnittColumns.Objektklasse.ToString(), ref objectClass);
      }
    }

    return result;
  }

  #endregion

  #region zentrale Einstellungen

  /// <summary>
  /// Defaults set once by the constructor; text height and width factor start at 0 and are filled
  /// in by Init.
  /// </summary>
  private void InitSettings()
  {
    textHeigth = 0;
    textWidthFactor = 0;

    // Die Abstaende zwischen Linien/Texten und der Legende/Tabelle sind scheinbar als Faktor
    // fuer die Breite der Accad-Linien zu verstehen.
    distanceTextHLine = 0.5;       // Abstand zwischen Linie und Text
    distanceTextVLine = 0.5;       // Abstand zwischen Linie und Text
    distanceGraphTable = 4.5;
    distanceCaptionTable = 10.5;
    captionWidth = 42;

    indentX = 10;
    indentY = 10;
  }

  /// <summary>
  /// Left edge of the table: caption width plus the caption gap, which is 42 + 10.5 = 52.5 with the
  /// defaults.
  /// </summary>
  protected double TableIndent => captionWidth + distanceCaptionTable;

  protected double CaptionWidth => captionWidth;

  protected double DistanceTextHorizontalLine => distanceTextHLine;

  protected double DistanceTextVerticalLine => distanceTextVLine;

  // Die physischen Zuordnungsinformationen des Drawers (zur Bestimmung der Styles und Layer)
  protected GipsLaengsschnitt Laengsschnitt { get; set; }

  #endregion
}
