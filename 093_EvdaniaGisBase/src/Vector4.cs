namespace Evdania.Gis.Base
{
  /// <summary>
  /// A homogeneous coordinate in single precision, transformed by a <see cref="Matrix4x4"/>.
  /// </summary>
  public struct Vector4
  {
    public float X;
    public float Y;
    public float Z;
    public float W;

    /// <summary>
    /// Multiplies the matrix with the vector as a column: result = matrix * vector.
    /// </summary>
    [JitIntrinsic]
    public static Vector4 Transform(Vector4 v, Matrix4x4 m)
    {
      return new Vector4
      {
        X = (float)(m.M11 * v.X + m.M12 * v.Y + m.M13 * v.Z + m.M14 * v.W),
        Y = (float)(m.M21 * v.X + m.M22 * v.Y + m.M23 * v.Z + m.M24 * v.W),
        Z = (float)(m.M31 * v.X + m.M32 * v.Y + m.M33 * v.Z + m.M34 * v.W),
        W = (float)(m.M41 * v.X + m.M42 * v.Y + m.M43 * v.Z + m.M44 * v.W),
      };
    }
  }
}
