// Stand-in for netDxf (not served): the vectors, colours and transparency that 055 uses.
using System;

namespace netDxf
{
    public struct Vector2
    {
        public Vector2(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Vector3
    {
        public Vector3(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    /// <summary>An AutoCAD colour: an index (256 = by layer) or a true colour (RGB).</summary>
    public class AciColor
    {
        public AciColor(short index) { Index = index; }

        public AciColor(byte r, byte g, byte b)
        {
            R = r; G = g; B = b;
            UseTrueColor = true;
            Index = 7;
        }

        public static AciColor Default => new AciColor(7);
        public static AciColor ByLayer => new AciColor(256);

        public short Index { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public bool UseTrueColor { get; }

        /// <summary>The value of group code 420 (0x00RRGGBB).</summary>
        public int ToTrueColor() => (R << 16) | (G << 8) | B;
    }

    /// <summary>Transparency 0 (opaque) to 90 per cent.</summary>
    public class Transparency
    {
        public Transparency(short value)
        {
            if (value < 0 || value > 90) throw new ArgumentOutOfRangeException(nameof(value), "0..90");
            Value = value;
        }

        public short Value { get; }

        /// <summary>The value of group code 440: 0x02000000 | alpha (255 opaque).</summary>
        public int ToDxfValue() => 0x02000000 | (int)Math.Round(255 * (1 - Value / 100.0));
    }
}

namespace netDxf.Header
{
    public enum DxfVersion
    {
        AutoCad2000,
        AutoCad2004,
        AutoCad2007,
        AutoCad2010,
        AutoCad2013,
        AutoCad2018
    }
}
