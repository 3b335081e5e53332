/*
 * Converts GIPS hatch settings into AutoCAD values: a hatch pattern type and an angle in radians.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Gips.Interface;
using Evdania.Acad;

namespace Evdania.Gips
{
    public static class MusterToPattern
  {
    public static HatchPatternType ToHatchPatternType(EGipsHatchPatternType type) 
    {
        // Custom maps to CustomDefined, and any value not listed falls back to PreDefined.
        switch (type)
           {
              case EGipsHatchPatternType.UserDefined:
              {
                  return HatchPatternType.UserDefined;
              }
              case EGipsHatchPatternType.PreDefined:
              {
                  return HatchPatternType.PreDefined;
              }
              case EGipsHatchPatternType.Custom:
              {
                  return HatchPatternType.CustomDefined;
              }
              default:
              {
                  return HatchPatternType.PreDefined;
              }
           }
    }

    /// <summary>
    /// Converts degrees to radians, so 90 gives about 1.5708.
    /// </summary>
    public static double ToAngle(double winkel) => winkel * 3.141592653589793 / 180.0;
    }
}
