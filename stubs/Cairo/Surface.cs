// Stand-in for the cairo binding (not served): an SVG surface that writes the SVG document to the
// stream it was created for when it is finished. The drawing is done by Context.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Cairo
{
    public struct PointD
    {
        public PointD(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Color
    {
        public Color(double r, double g, double b) : this(r, g, b, 1) { }
        public Color(double r, double g, double b, double a) { R = r; G = g; B = b; A = a; }
        public double R { get; set; }
        public double G { get; set; }
        public double B { get; set; }
        public double A { get; set; }
    }

    public enum LineCap { Butt, Round, Square }
    public enum LineJoin { Miter, Round, Bevel }
    public enum Antialias { Default, None, Gray, Subpixel }
    public enum FontSlant { Normal, Italic, Oblique }
    public enum FontWeight { Normal, Bold }

    public class Matrix
    {
        public Matrix(double xx, double yx, double xy, double yy, double x0, double y0)
        {
            Xx = xx; Yx = yx; Xy = xy; Yy = yy; X0 = x0; Y0 = y0;
        }

        public double Xx { get; set; }
        public double Yx { get; set; }
        public double Xy { get; set; }
        public double Yy { get; set; }
        public double X0 { get; set; }
        public double Y0 { get; set; }
    }

    public abstract class Surface : IDisposable
    {
        internal readonly StringBuilder Body = new StringBuilder();

        public abstract void Finish();

        public void Dispose() { }
    }

    public class SvgSurface : Surface
    {
        readonly Stream _stream;
        readonly double _width, _height;
        bool _finished;

        SvgSurface(Stream stream, double width, double height)
        {
            _stream = stream;
            _width = width;
            _height = height;
        }

        public static SvgSurface CreateForStream(Stream stream, double width, double height) => new SvgSurface(stream, width, height);

        /// <summary>Writes the SVG document; the stream stays open.</summary>
        public override void Finish()
        {
            if (_finished) return;
            _finished = true;
            var w = _width.ToString(CultureInfo.InvariantCulture);
            var h = _height.ToString(CultureInfo.InvariantCulture);
            var doc = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                      $"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{w}pt\" height=\"{h}pt\" viewBox=\"0 0 {w} {h}\" version=\"1.1\">\n" +
                      Body + "</svg>\n";
            var bytes = new UTF8Encoding(false).GetBytes(doc);
            _stream.Write(bytes, 0, bytes.Length);
            _stream.Flush();
        }
    }
}
