// Stand-in for the print document's measures (outside code, no part holds it): Unit, the length of a render
// object or page setting, written as "1.5cm", "2mm", "80%", "parent", "parent - prev.width" or auto, and the
// unit types. Only what the program's callers use.
using System;
using System.Globalization;

namespace C1.FenleVel
{
    public enum UnitTypeEnum
    {
        Document,
        Inch,
        Cm,
        Mm,
        Point,
        Pixel,
        Twip,
    }

    /// <summary>A length: absolute (value and unit), a share of the parent, auto or a sum of such terms.</summary>
    public struct Unit
    {
        private readonly string _text;
        private readonly double _value;
        private readonly UnitTypeEnum _type;
        private readonly bool _auto;
        private readonly bool _set;

        public static readonly Unit Auto = new Unit(0, UnitTypeEnum.Point, true, "auto");

        private Unit(double value, UnitTypeEnum type, bool auto, string text)
        {
            _value = value;
            _type = type;
            _auto = auto;
            _text = text;
            _set = true;
        }

        internal Unit(double value, UnitTypeEnum type) : this(value, type, false, null) { }

        public Unit(string text)
        {
            this = Parse(text);
        }

        internal bool IsAuto => _auto;
        /// <summary>No value set (the object's own default applies).</summary>
        internal bool IsEmpty => !_set;

        public static implicit operator Unit(string text) => new Unit(text);

        internal static Unit Parse(string text)
        {
            string t = (text ?? "").Trim().ToLowerInvariant();
            if (t.Length == 0)
                return default(Unit);
            if (t == "auto")
                return Auto;
            if (TryAbsolute(t, out double v, out UnitTypeEnum type))
                return new Unit(v, type, false, null);
            if (Evaluate(t, 100, 0, out _, true))
                return new Unit(0, UnitTypeEnum.Point, false, t);
            throw new FormatException($"Ungültige Maßangabe: \"{text}\"");
        }

        private static readonly (string, UnitTypeEnum)[] Suffixes =
        {
            ("cm", UnitTypeEnum.Cm), ("mm", UnitTypeEnum.Mm), ("in", UnitTypeEnum.Inch), ("pt", UnitTypeEnum.Point),
            ("px", UnitTypeEnum.Pixel), ("twip", UnitTypeEnum.Twip), ("doc", UnitTypeEnum.Document),
        };

        private static bool TryAbsolute(string t, out double v, out UnitTypeEnum type)
        {
            foreach (var (suffix, ut) in Suffixes)
            {
                if (t.EndsWith(suffix) && double.TryParse(t.Substring(0, t.Length - suffix.Length).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                {
                    type = ut;
                    return true;
                }
            }
            type = UnitTypeEnum.Document;
            return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }

        /// <summary>Points per one of the given unit.</summary>
        internal static double PointsPer(UnitTypeEnum type)
        {
            switch (type)
            {
                case UnitTypeEnum.Inch: return 72;
                case UnitTypeEnum.Cm: return 72 / 2.54;
                case UnitTypeEnum.Mm: return 72 / 25.4;
                case UnitTypeEnum.Pixel: return 72 / 96.0;
                case UnitTypeEnum.Twip: return 1 / 20.0;
                case UnitTypeEnum.Document: return 72 / 300.0;
                default: return 1;
            }
        }

        /// <summary>Absolute length in points (0 for auto, relative or empty units).</summary>
        internal double ToPoints() => _text == null && !_auto ? _value * PointsPer(_type) : 0;

        /// <summary>
        /// Length in points against the parent's length and the previous sibling's width
        /// (terms "parent", "N%", "prev.width", lengths, joined by + and -); null for auto or empty.
        /// </summary>
        internal double? Resolve(double parent, double prevWidth)
        {
            if (_auto || IsEmpty)
                return null;
            if (_text == null)
                return ToPoints();
            Evaluate(_text, parent, prevWidth, out double v, false);
            return v;
        }

        private static bool Evaluate(string t, double parent, double prev, out double result, bool check)
        {
            result = 0;
            int sign = 1, i = 0;
            while (i < t.Length)
            {
                int j = i;
                while (j < t.Length && t[j] != '+' && (t[j] != '-' || j == i)) j++;
                string term = t.Substring(i, j - i).Trim();
                double v;
                if (term == "parent" || term == "parent.width" || term == "parent.height")
                    v = parent;
                else if (term == "prev.width" || term == "prev.right")
                    v = prev;
                else if (term.EndsWith("%") && double.TryParse(term.TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out double p))
                    v = parent * p / 100;
                else if (TryAbsolute(term, out double a, out UnitTypeEnum ut))
                    v = a * PointsPer(ut);
                else
                    return false;
                result += sign * v;
                if (j < t.Length)
                    sign = t[j] == '-' ? -1 : 1;
                i = j + 1;
            }
            return true;
        }

        public override string ToString()
        {
            if (_text != null)
                return _text;
            foreach (var (suffix, ut) in Suffixes)
                if (ut == _type)
                    return _value.ToString(CultureInfo.InvariantCulture) + suffix;
            return _value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
