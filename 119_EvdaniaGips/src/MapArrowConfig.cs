/*
 * Holds arrow settings. MapArrow reads Angle (in degrees), LaengeEff and MidPosition to build the
 * arrowhead.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Gips.Interface;
using Evdania.Acad;

namespace Evdania.Gips
{
  public class MapArrowConfig : IGipsArrowConfiguration
  {
    private string layer;
    /// <summary>
    /// These defaults give a 30 degree arrowhead two units long when no configuration is supplied.
    /// </summary>
    private double angle = 30.0;
    private double laenge = 2.0;
    private double laengeEff = 2.0;
    /// <summary>
    /// 256 is AutoCAD's ByLayer color index.
    /// </summary>
    private short colorIndex = 256;
    private bool midPosition;

    public string Layer
    {
      get => this.layer;
      set => this.layer = value;
    }

    public double Angle
    {
      get => this.angle;
      set => this.angle = value;
    }

    public short ColorIndex
    {
      get => this.colorIndex;
      set => this.colorIndex = value;
    }

    public double Laenge
    {
      get => this.laenge;
      set => this.laenge = value;
    }

    public double LaengeEff
    {
      get => this.laengeEff;
      set => this.laengeEff = value;
    }

    public bool MidPosition
    {
      get => this.midPosition;
      set => this.midPosition = value;
    }

    /// <summary>
    /// Creates the layer in the given database if it does not exist yet, and always returns true.
    /// </summary>
    public static bool Check(IGipsArrowConfiguration config, string layer, Database db)
    {
      Evdania.Acad.Layer.CreateIfNotExists(db, layer);
      return true;
    }
  }

  
}
