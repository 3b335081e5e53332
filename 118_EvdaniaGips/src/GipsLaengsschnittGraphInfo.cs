/*
 * Holds the per-Rohr drawing data of one section, keyed by Rohr name, together with the file name
 * and the text and height settings fixed at construction. AddRohr packs the geometry into a
 * GipsLaengsschnittGraphInfo_Rohr, and callers read it back through GetRohrListe and
 * GetDrawingInfoForRohr.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Color = System.Drawing.Color;
using ObjectId = Teigha.DatabaseServices.ObjectId;

namespace Evdania.Gips;

public class GipsLaengsschnittGraphInfo
{
  public double HoehenFaktor { get; private set; }

  public double TextWidthFactor { get; private set; }

  public double TextHeight { get; private set; }
    
  /// <summary>
  /// The only property that can be written after construction.
  /// </summary>
  public Point3d ControlInsertionPoint { get; set; }

  public string Filename { get; private set; }

  private Dictionary<string, GipsLaengsschnittGraphInfo_Rohr> _rohrDrawingData;

  public GipsLaengsschnittGraphInfo(
          string filename,
          double textWidthFactor,
          double textHeight,
          double hoehenFaktor
          )
  {
    Filename = filename;
    TextWidthFactor = textWidthFactor;
    TextHeight = textHeight;
    HoehenFaktor = hoehenFaktor;

    _rohrDrawingData = new Dictionary<string, GipsLaengsschnittGraphInfo_Rohr>();
  }

  /// <summary>
  /// für den Zusammenbau aller Längsschnitte zum Drucken einer Längsschnitte-Liste
  /// </summary>
  public void AddRohr(
          string name,
          double rohrsohleOben,
          double rohrsohleUnten,
          double rohrscheitelOben,
          double rohrscheitelUnten,
          double xStart,
          double xEnd,
          Vector3d indent,
          double laengeImLS,
          double gokOben,
          double gokUnten,
          string xStartName,
          string xEndName)
  {
    // Dictionary.Add throws ArgumentException when the name is already present, so each name can
    // be added only once.
    _rohrDrawingData.Add(
            name, 
            new GipsLaengsschnittGraphInfo_Rohr(
                    rohrsohleOben,
                    rohrsohleUnten,
                    rohrscheitelOben,
                    rohrscheitelUnten,
                    xStart,
                    xEnd,
                    indent,
                    laengeImLS,
                    gokOben,
                    gokUnten,
                    xStartName,
                    xEndName)
            );
  }

  public List<string> GetRohrListe()
  {
    // Returns a new list of the names, so changing it does not affect the stored data.
    return _rohrDrawingData.Keys.ToList();
  }

  public GipsLaengsschnittGraphInfo_Rohr GetDrawingInfoForRohr(string name)
  {
      // An unknown name throws KeyNotFoundException.
      return _rohrDrawingData[name];
  }

  /// <summary>
  /// The key string is a public static field that is not readonly, so its value can be reassigned
  /// at run time.
  /// </summary>
  public static String LAENGSSCHNITT_DRAWING_INFO_DICT_KEY = "GIPS_LSDRAWINGINFO";
}
