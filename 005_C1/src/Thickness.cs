using System;
using System.Drawing;
using System.ComponentModel;

// Thickness表示一组值，这些值以点为单位
// （与度量单位相同）描述矩形的边距
// （内边距或外边距）
internal struct Thickness
{
    /// <summary>
    /// Holds left, top, right and bottom; all four default to 0.
    /// </summary>
    float _l, _t, _r, _b;
    /// <summary>
    /// Never assigned, so Empty always returns all zeros.
    /// </summary>
    static Thickness _thickness;
    /// <summary>
    /// 构造Thickness对象。
    /// </summary>
    /// <param name="uniformLength">值。</param>
    public Thickness(float uniformLength)
        : this(uniformLength, uniformLength, uniformLength, uniformLength)
    {
    }

    /// <summary>
    /// 构造Thickness对象。
    /// </summary>
    /// <param name="valueHorizontal">横向的值。</param>
    /// <param name="valueVertical">纵向的值。</param>
    public Thickness(float valueHorizontal, float valueVertical)
        : this(valueHorizontal, valueVertical, valueHorizontal, valueVertical)
    {
    }

    /// <summary>
    /// 构造Thickness对象。
    /// </summary>
    /// <param name="left">左值。</param>
    /// <param name="top">顶值。</param>
    /// <param name="right">右值。</param>
    /// <param name="bottom">下值。</param>
    public Thickness(float left, float top, float right, float bottom)
    {
        _l = left;
        _t = top;
        _r = right;
        _b = bottom;
    }

    /// <summary>
    /// 获取一个零边距。
    /// </summary>
    public static Thickness Empty
    {
        get { return _thickness; }
    }

    /// <summary>
    /// 获取或设置左值。
    /// </summary>
    [DefaultValue(0)]
    public float Left
    {
        get { return _l; }
        set { _l = value; }
    }
    /// <summary>
    /// 获取或设置顶值。
    /// </summary>
    [DefaultValue(0)]
    public float Top
    {
        get { return _t; }
        set { _t = value; }
    }
    /// <summary>
    /// 获取或设置右值。
    /// </summary>
    [DefaultValue(0)]
    public float Right
    {
        get { return _r; }
        set { _r = value; }
    }
    /// <summary>
    /// 获取或设置下值。
    /// </summary>
    [DefaultValue(0)]
    public float Bottom
    {
        get { return _b; }
        set { _b = value; }
    }

    /// <summary>
    /// 指示 <see cref="Thickness"/> 是否确定是零级。
    /// </summary>
    [Browsable(false)]
    public bool IsZero
    {
        get
        {
            // Negative values count as zero here, so a thickness with all sides negative is
            // IsZero.
            return _l <= 0 && _r <= 0 && _t <= 0 && _b <= 0;
        }
    }

    /// <summary>
    /// 获取纵向的值。
    /// </summary>
    [Browsable(false)]
    public float VerticalTotal
    {
        get
        {
            return _t + _b;
        }
    }
    /// <summary>
    /// 获取横向的值。
    /// </summary>
    [Browsable(false)]
    public float HorizontalTotal
    {
        get
        {
            return _l + _r;
        }
    }

    /// <summary>
    /// 在原有边距的基础上增加边距值。
    /// </summary>
    /// <param name="horizontalThicknessToAdd">横向边距。</param>
    /// <param name="verticalThicknessToAdd">竖向边距。</param>
    /// <returns>转换后的边距值。</returns>
    public Thickness AddXY(float horizontalThicknessToAdd, float verticalThicknessToAdd)
    {
        return new Thickness(this._l + horizontalThicknessToAdd, this._t + verticalThicknessToAdd,
                               this._r + horizontalThicknessToAdd, this._b + verticalThicknessToAdd);
    }

    /// <summary>
    /// 在原有边距的横向和竖向增加相同值的边距。
    /// </summary>
    /// <param name="uniformThicknessToAdd">边距。</param>
    /// <returns>转换后的边距值。</returns>
    public Thickness AddUniform(float uniformThicknessToAdd)
    {
        return AddXY(uniformThicknessToAdd, uniformThicknessToAdd);
    }

    /// <summary>
    /// 计算包含边距的矩形范围，<paramref name="inverseness"/> 指示是否反向计算横向位置。
    /// </summary>
    /// <param name="rect">基础矩形范围。</param>
    /// <param name="inverseness">指示是否反向计算。</param>
    /// <returns>矩形范围。</returns>
    public RectangleF InflateRect(RectangleF rect, bool inverseness = false)
    {
        // By default Inflate moves X by the left value; with inverseness set it uses the right
        // value. Width grows by both either way. For X 10, width 100, left 2 and right 5, the
        // default gives X 8 and width 107, and the inverse gives X 5.
        if (inverseness)
        {
            rect.X -= this._r;
        }
        else
        {
            rect.X -= this._l;
        }
        rect.Y -= this._t;
        rect.Width += this._l + this._r;
        rect.Height += this._t + this._b;
        return rect;
    }

    /// <summary>
    /// 计算不含边距的矩形范围，<paramref name="inverseness"/> 指示是否反向计算横向位置。
    /// </summary>
    /// <param name="rect">基础矩形范围。</param>
    /// <param name="inverseness">指示是否反向计算。</param>
    /// <returns>矩形范围。</returns>
    public RectangleF DeflateRect(RectangleF rect, bool inverseness = false)
    {
        // By default Deflate moves X by the left value; with inverseness set it uses the right
        // value. For X 10, width 100, left 2 and right 5, the default gives X 12 and width 93, and
        // the inverse gives X 15.
        if (inverseness)
        {
            rect.X += this._r;
        }
        else
        {
            rect.X += this._l;
        }
        rect.Y += this._t;
        rect.Width -= this._l + this._r;
        rect.Height -= this._t + this._b;
        return rect;
    }

    /// <summary>
    /// 交换边距的左右值。
    /// </summary>
    /// <returns>新的边距值。</returns>
    public Thickness MirrorHorizontal()
    {
        // Only left and right swap; top and bottom stay.
        return new Thickness(_r, _t, _l, _b);
    }

    /// <summary>
    /// Lets an int stand for a uniform thickness: 5 gives 5 on every side.
    /// </summary>
    public static implicit operator Thickness(int width)
    {
        return new Thickness((float)width);
    }

    /// <summary>
    /// 获取哈希值。
    /// </summary>
    /// <returns>哈希值。</returns>
    public override int GetHashCode()
    {
        // Each side is rounded to twentieths, so 1.5 becomes 30. Sides are rotated by 0, 13, 26
        // and 7 bits before the XOR, so equal values on different sides do not cancel. Thicknesses
        // that Equals compares as equal always hash the same.
        int left = ((int)Math.Round((double)(this._l * 20f)));
        int top = ((int)Math.Round((double)(this._t * 20f)));
        int right = ((int)Math.Round((double)(this._r * 20f)));
        int bottom = ((int)Math.Round((double)(this._b * 20f)));
        return left ^ (top << 13 | top >> 19) ^ (right << 26 | right >> 6) ^ (bottom << 7 | bottom >> 25);
    }

    /// <summary>
    /// 当前边距是否与另一边距相等。
    /// </summary>
    /// <param name="value">另一边距。</param>
    /// <returns>如果相等则返回true，否则返回false。</returns>
    public override bool Equals(object value)
    {
        // Only a boxed Thickness can be equal, and sides are compared as exact floats.
        if (value is Thickness)
        {
            Thickness t = (Thickness)value;
            return t.Left == this._l && t.Top == this._t && t.Right == this._r && t.Bottom == this._b;
        }
        return false;
    }
    /// <summary>
    /// 当前边距是否与另一边距相等。
    /// </summary>
    /// <param name="t1">边距。</param>
    /// <param name="t2">另一边距。</param>
    /// <returns>如果相等则返回true，否则返回false。</returns>
    public static bool operator ==(Thickness t1, Thickness t2)
    {
        return t1.Equals(t2);
    }
    /// <summary>
    /// 当前边距是否不等于另一边距。
    /// </summary>
    /// <param name="t1">边距。</param>
    /// <param name="t2">另一边距。</param>
    /// <returns>如果不相等则返回true，否则返回false。</returns>
    public static bool operator !=(Thickness t1, Thickness t2)
    {
        return !t1.Equals(t2);
    }

    /// <summary>
    /// 将当前值字符化。
    /// </summary>
    /// <returns>字符。</returns>
    public override string ToString()
    {
        // The invariant culture keeps the output stable. Its list separator is a comma, so two
        // sides print as "1, 2".
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture; ;

        string separator = culture.TextInfo.ListSeparator + " ";
        string[] components;
        // One value is written when all sides match, and two (horizontal, vertical) when left
        // equals right and top equals bottom; otherwise all four are written. Values are formatted
        // as floats, so fractions are kept.
        if (this._l == this._r && this._l == this._t && this._l == this._b)
        {
            components = new string[1];
            components[0] = this._l.ToString(culture);
        }
        else if (this._l == this._r && this._t == this._b)
        {
            components = new string[2];
            components[0] = this._l.ToString(culture);
            components[1] = this._t.ToString(culture);
        }
        else
        {
            components = new string[4];
            components[0] = this._l.ToString(culture);
            components[1] = this._t.ToString(culture);
            components[2] = this._r.ToString(culture);
            components[3] = this._b.ToString(culture);
        }
        return string.Join(separator, components);
    }
}
