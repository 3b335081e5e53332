namespace Evdania.Gis.Base
{
  public class TranslationTransformation : AffineTransformation
  {
    /// <summary>
    /// Creates a new TranslationTransformation obj.
    /// </summary>
    /// <param name="shiftX">The shift in x direction.</param>
    /// <param name="shiftY">The shift in y direction.</param>
    /// <param name="shiftZ">The shift in z direction.</param>
    public TranslationTransformation(double shiftX, double shiftY, double shiftZ)
    {
      // Only the translation column is set, so the other entries keep whatever
      // AffineTransformation initialises them to.
      transformationMatrix.M14 = shiftX;
      transformationMatrix.M24 = shiftY;
      transformationMatrix.M34 = shiftZ;
    }
  }
}
