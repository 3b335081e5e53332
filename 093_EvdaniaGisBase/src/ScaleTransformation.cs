namespace Evdania.Gis.Base
{
  public class ScaleTransformation : AffineTransformation
  {
    /// <summary>
    /// Creates a new ScaleTransformation obj.
    /// </summary>
    /// <param name="scaleX">Faktor für x.</param>
    /// <param name="scaleY">Faktor für y.</param>
    /// <param name="scaleZ">Faktor für z.</param>
    /// <param name="originX">X component of scaling origin.</param>
    /// <param name="originY">Y component of scaling origin.</param>
    public ScaleTransformation(double scaleX, double scaleY, double scaleZ, double originX = 0, double originY = 0)
    {
      // Translation keeps the origin fixed: with originX 10 and scaleX 2, M14 = -10, so x = 10
      // maps to 2*10 - 10 = 10.
      transformationMatrix.M11 = scaleX; //x-Faktor
      transformationMatrix.M22 = scaleY; //y-Faktor
      transformationMatrix.M33 = scaleZ; //z-Faktor
      transformationMatrix.M14 = originX - originX * scaleX; //(Translation- siehe Rotation)
      transformationMatrix.M24 = originY - originY * scaleY; //(Translation- siehe Rotation)
    }
  }
}
