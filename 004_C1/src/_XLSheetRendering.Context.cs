/*
 * Holds a shape's integer position and size, its float scale factors and a flag word, and can
 * produce a copy of itself.
 */
using System;

internal class ShapeState : ICloneable
{
    int _left;
    int _top;
    int _width;
    int _height;
    float _scaleX;
    float _scaleY;
    int _flags;

    public int Left { get { return _left; } set { _left = value; } }
    public int Top { get { return _top; } set { _top = value; } }
    public int Width { get { return _width; } set { _width = value; } }
    public int Height { get { return _height; } set { _height = value; } }
    public float ScaleX { get { return _scaleX; } set { _scaleX = value; } }
    public float ScaleY { get { return _scaleY; } set { _scaleY = value; } }
    public int Flags { get { return _flags; } set { _flags = value; } }
    #region ICloneable Members

    object System.ICloneable.Clone()
    {
        return Copy();
    }

    public ShapeState Copy()
    {
        // All fields are value types, so the shallow member copy is fully independent of the
        // original.
        return (ShapeState)MemberwiseClone();
    }

    #endregion
}
