/*
 * Value holder for the drawing data of one Rohr: Sohle and Scheitel heights and GOK at both ends,
 * x start and end, the indent vector, the length and the names of both ends. All values come in
 * through the constructor, and only XStartName and XEndName can be changed later. ToString
 * produces a multi-line dump for reading.
 */
using System.Text;
using Teigha.Geometry;

namespace Evdania.Gips;

public class GipsLaengsschnittGraphInfo_Rohr
{
  public double RohrsohleOben { get; private set; }
  public double RohrsohleUnten { get; private set; }
  public double RohrscheitelOben { get; private set; }
  public double RohrscheitelUnten { get; private set; }
  public  double GOKOben { get; private set; }
  public double GOKUnten { get; private set; }
  public double XStart { get; private set; }
  public double XEnd { get; private set; }
  public double LaengeImLS { get; private set; }
  public Vector3d Indention { get; private set; }
  /// <summary>
  /// Unlike the other properties, the two end names have public setters.
  /// </summary>
  public string XStartName { get; set; }
  public string XEndName { get; set; }

  /// <summary>
  /// The arguments are stored as given, without checks. The parameter order differs from the
  /// property order: indent comes between xEnd and laengeImLS, and the GOK values come after it.
  /// </summary>
  public GipsLaengsschnittGraphInfo_Rohr(double rohrsohleOben,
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
    RohrsohleOben = rohrsohleOben;
    RohrsohleUnten = rohrsohleUnten;
    RohrscheitelOben = rohrscheitelOben;
    RohrscheitelUnten = rohrscheitelUnten;
    XStart = xStart;
    XEnd = xEnd;
    Indention = indent;
    LaengeImLS = laengeImLS;
    GOKOben = gokOben;
    GOKUnten = gokUnten;
    XStartName = xStartName;
    XEndName = xEndName;
  }

  /// <summary>
  /// Writes a header line, then one name:value line per entry; GOKOben and GOKUnten are not
  /// included. Numbers use the current culture through string interpolation.
  /// </summary>
  public override string ToString()
  {
    var text = new StringBuilder();
    text.AppendLine("GipsLaengsschnittGraphInfo_Rohr:");
      text.AppendLine($"{nameof(XStart)}:{XStart}");
      text.AppendLine($"{nameof(XEnd)}:{XEnd}");
      
      text.AppendLine($"{nameof(RohrsohleOben)}:{RohrsohleOben}");
      text.AppendLine($"{nameof(RohrsohleUnten)}:{RohrsohleUnten}");
      text.AppendLine($"{nameof(RohrscheitelOben)}:{RohrscheitelOben}");
      text.AppendLine($"{nameof(RohrscheitelUnten)}:{RohrscheitelUnten}");
      
      // The indent vector is split into its X, Y and Z components on a single line.
      text.AppendLine($"{nameof(Indention)}:X:{Indention.X} Y:{Indention.Y} Z:{Indention.Z}");
      text.AppendLine($"{nameof(LaengeImLS)}:{LaengeImLS}");
      
      text.AppendLine("XStartName:"+XStartName);
      text.AppendLine("XEndName:"+XEndName);
    

    return text.ToString();
  }
}
