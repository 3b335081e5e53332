namespace Evdania.Gis.Base
{
  /// <summary>
  /// A 4x4 matrix in double precision for affine transformations of column vectors: the
  /// translation stands in M14, M24 and M34, so x' = M11*x + M12*y + M13*z + M14*w.
  /// </summary>
  public struct Matrix4x4
  {
    public double M11, M12, M13, M14;
    public double M21, M22, M23, M24;
    public double M31, M32, M33, M34;
    public double M41, M42, M43, M44;

    public static Matrix4x4 Identity
    {
      [JitIntrinsic]
      get { return new Matrix4x4 { M11 = 1, M22 = 1, M33 = 1, M44 = 1 }; }
    }

    public static bool operator ==(Matrix4x4 a, Matrix4x4 b)
    {
      return a.M11 == b.M11 && a.M12 == b.M12 && a.M13 == b.M13 && a.M14 == b.M14
          && a.M21 == b.M21 && a.M22 == b.M22 && a.M23 == b.M23 && a.M24 == b.M24
          && a.M31 == b.M31 && a.M32 == b.M32 && a.M33 == b.M33 && a.M34 == b.M34
          && a.M41 == b.M41 && a.M42 == b.M42 && a.M43 == b.M43 && a.M44 == b.M44;
    }

    public static bool operator !=(Matrix4x4 a, Matrix4x4 b)
    {
      return !(a == b);
    }
  }
}
