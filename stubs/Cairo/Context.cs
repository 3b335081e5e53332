// Stand-in for the cairo binding (not served): the drawing context, with the members 055's
// CairoDrawer calls. It keeps cairo's state (transformation, path, source colour, line width,
// dash, font size) and writes each stroke, fill and text as an SVG element to its surface.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;

namespace Cairo
{
    public class Context : IDisposable
    {
        readonly Surface _surface;
        // Current transformation (user to device): x' = a*x + c*y + e, y' = b*x + d*y + f.
        double _a = 1, _b, _c, _d = 1, _e, _f;
        readonly StringBuilder _path = new StringBuilder();
        PointD _current;
        bool _hasCurrent;
        Color _source = new Color(0, 0, 0, 1);
        double[] _dash = new double[0];
        string _fontFace = "sans-serif";
        FontSlant _slant;
        FontWeight _weight;

        public Context(Surface surface) { _surface = surface; }

        public double LineWidth { get; set; } = 2;
        public LineCap LineCap { get; set; }
        public LineJoin LineJoin { get; set; }
        public Antialias Antialias { get; set; }
        public Matrix FontMatrix { get; set; } = new Matrix(10, 0, 0, 10, 0, 0);

        public void SetSourceRGB(double r, double g, double b) => _source = new Color(r, g, b, 1);
        public void SetSourceColor(Color color) => _source = color;
        public void SetDash(double[] dashes, double offset) => _dash = dashes ?? new double[0];
        public void SetFontSize(double size) => FontMatrix = new Matrix(size, 0, 0, size, 0, 0);

        public void SelectFontFace(string family, FontSlant slant, FontWeight weight)
        {
            _fontFace = family;
            _slant = slant;
            _weight = weight;
        }

        public void Scale(double sx, double sy)
        {
            _a *= sx; _b *= sx; _c *= sy; _d *= sy;
        }

        public void Rotate(double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            double a = _a * cos + _c * sin, b = _b * cos + _d * sin;
            double c = -_a * sin + _c * cos, d = -_b * sin + _d * cos;
            _a = a; _b = b; _c = c; _d = d;
        }

        PointD ToDevice(double x, double y) => new PointD(_a * x + _c * y + _e, _b * x + _d * y + _f);

        PointD ToUser(PointD p)
        {
            double det = _a * _d - _b * _c;
            double x = p.X - _e, y = p.Y - _f;
            return new PointD((_d * x - _c * y) / det, (-_b * x + _a * y) / det);
        }

        public void NewPath()
        {
            _path.Clear();
            _hasCurrent = false;
        }

        public void MoveTo(PointD p) => MoveTo(p.X, p.Y);

        public void MoveTo(double x, double y)
        {
            var p = ToDevice(x, y);
            _path.Append("M").Append(N(p.X)).Append(' ').Append(N(p.Y)).Append(' ');
            _current = p;
            _hasCurrent = true;
        }

        public void LineTo(PointD p) => LineTo(p.X, p.Y);

        public void LineTo(double x, double y)
        {
            if (!_hasCurrent)
            {
                MoveTo(x, y);
                return;
            }
            var p = ToDevice(x, y);
            _path.Append("L").Append(N(p.X)).Append(' ').Append(N(p.Y)).Append(' ');
            _current = p;
        }

        /// <summary>An arc from angle1 to angle2 (radians) around (xc, yc), drawn as line segments
        /// through the current transformation; joined to the current point by a line.</summary>
        public void Arc(double xc, double yc, double radius, double angle1, double angle2)
        {
            while (angle2 < angle1) angle2 += 2 * Math.PI;
            int steps = Math.Max(8, (int)Math.Ceiling((angle2 - angle1) / (Math.PI / 32)));
            for (int i = 0; i <= steps; i++)
            {
                double t = angle1 + (angle2 - angle1) * i / steps;
                LineTo(xc + radius * Math.Cos(t), yc + radius * Math.Sin(t));
            }
        }

        public void ClosePath()
        {
            if (_hasCurrent) _path.Append("Z ");
        }

        public void Stroke()
        {
            if (_path.Length > 0)
            {
                // The line width is in user units: scaled by the transformation's mean factor.
                double width = LineWidth * Math.Sqrt(Math.Abs(_a * _d - _b * _c));
                var sb = _surface.Body;
                sb.Append("<path d=\"").Append(_path.ToString().TrimEnd()).Append("\" fill=\"none\"")
                  .Append(" stroke=\"").Append(Rgb(_source)).Append('"');
                if (_source.A < 1) sb.Append(" stroke-opacity=\"").Append(N(_source.A)).Append('"');
                sb.Append(" stroke-width=\"").Append(N(width)).Append('"')
                  .Append(" stroke-linecap=\"").Append(LineCap.ToString().ToLowerInvariant()).Append('"')
                  .Append(" stroke-linejoin=\"").Append(LineJoin.ToString().ToLowerInvariant()).Append('"');
                if (_dash.Length > 0)
                {
                    sb.Append(" stroke-dasharray=\"").Append(string.Join(",", Array.ConvertAll(_dash, N))).Append('"');
                }
                sb.Append("/>\n");
            }
            NewPath();
        }

        public void Fill()
        {
            if (_path.Length > 0)
            {
                var sb = _surface.Body;
                sb.Append("<path d=\"").Append(_path.ToString().TrimEnd()).Append("\" fill=\"").Append(Rgb(_source)).Append('"');
                if (_source.A < 1) sb.Append(" fill-opacity=\"").Append(N(_source.A)).Append('"');
                sb.Append(" stroke=\"none\"/>\n");
            }
            NewPath();
        }

        /// <summary>Writes the text at the current point, in the current transformation's
        /// direction, and moves the current point past it (its width estimated from the font size).</summary>
        public void ShowText(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            var p = _hasCurrent ? _current : ToDevice(0, 0);
            double size = FontMatrix.Xx * Math.Sqrt(Math.Abs(_a * _d - _b * _c));
            double angle = Math.Atan2(_b, _a) * 180 / Math.PI;
            var sb = _surface.Body;
            sb.Append("<text x=\"").Append(N(p.X)).Append("\" y=\"").Append(N(p.Y)).Append('"');
            if (Math.Abs(angle) > 1e-9)
            {
                sb.Append(" transform=\"rotate(").Append(N(angle)).Append(' ').Append(N(p.X)).Append(' ').Append(N(p.Y)).Append(")\"");
            }
            sb.Append(" font-family=\"").Append(SecurityElement.Escape(_fontFace)).Append('"')
              .Append(" font-size=\"").Append(N(size)).Append('"');
            if (_slant != FontSlant.Normal) sb.Append(" font-style=\"").Append(_slant.ToString().ToLowerInvariant()).Append('"');
            if (_weight == FontWeight.Bold) sb.Append(" font-weight=\"bold\"");
            sb.Append(" fill=\"").Append(Rgb(_source)).Append('"');
            if (_source.A < 1) sb.Append(" fill-opacity=\"").Append(N(_source.A)).Append('"');
            sb.Append('>').Append(SecurityElement.Escape(text)).Append("</text>\n");
            var user = ToUser(p);
            user.X += 0.6 * FontMatrix.Xx * text.Length;
            _current = ToDevice(user.X, user.Y);
            _hasCurrent = true;
        }

        public void Dispose() { }

        static string Rgb(Color c) =>
            "#" + B(c.R).ToString("x2") + B(c.G).ToString("x2") + B(c.B).ToString("x2");

        static int B(double v) => (int)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);

        static string N(double v) => v.ToString("0.####", CultureInfo.InvariantCulture);
    }
}
