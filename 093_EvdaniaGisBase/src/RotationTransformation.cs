using System;

namespace Evdania.Gis.Base
{
  public class RotationTransformation : AffineTransformation
  {
    /// <summary>
    /// Creates a new RotationTransformation obj.
    /// </summary>
    /// <param name="angle">Rotationswinkel im Uhrzeigersinn.</param>
    /// <param name="originX">X component of rotation origin.</param>
    /// <param name="originY">Y component of rotation origin.</param>
    public RotationTransformation(double angle, double originX = 0, double originY = 0)
    {
      // Degrees to radians, e.g. 90 becomes PI/2, giving cos 0 and sin 1.
      angle = 1 * (Math.PI / 180) * angle; //Umrechnung in rad
      var sin = Math.Sin(angle); // = affineTransformation-Wert 12
      var cos = Math.Cos(angle); // = affineTransformation-Wert 11

      // Translation chosen so the origin maps onto itself: x' = cos*x + sin*y + M14, and for x =
      // originX, y = originY this yields originX again.
      var sinTranslation = -originX * cos - originY * sin + originX; //(M14)
      var cosTranslation = originX * sin - originY * cos + originY; //(M24)

      transformationMatrix.M11 = cos;     //x Achse (Rotation)
      transformationMatrix.M12 = sin;     //x_y Achse (Rotation)
      transformationMatrix.M21 = -sin;    //y_x Achse (Rotation)
      transformationMatrix.M22 = cos;     //y Achse (Rotation)
      transformationMatrix.M14 = sinTranslation;  //x Achse (Translation)
      transformationMatrix.M24 = cosTranslation;  //y Achse (Translation)
    }
  }
}
