// Stand-in for netDxf (not served): the text styles and line types that 055 adds to a document.
using System.Collections.Generic;
using System.Linq;

namespace netDxf.Tables
{
    public class TextStyle
    {
        public TextStyle(string name, string font)
        {
            Name = name;
            FontFile = font;
        }

        public static TextStyle Default => new TextStyle("Standard", "simplex.shx");

        public string Name { get; }
        public string FontFile { get; }
        public double WidthFactor { get; set; } = 1;
    }

    public abstract class LinetypeSegment
    {
        protected LinetypeSegment(double length) { Length = length; }

        /// <summary>Positive: a dash; negative: a gap; zero: a dot.</summary>
        public double Length { get; }
    }

    public class LinetypeSimpleSegment : LinetypeSegment
    {
        public LinetypeSimpleSegment(double length) : base(length) { }
    }

    public class Linetype
    {
        public Linetype(string name) : this(name, new List<LinetypeSegment>()) { }

        public Linetype(string name, IEnumerable<LinetypeSegment> segments)
        {
            Name = name;
            Segments = segments.ToList();
        }

        public static Linetype Continuous => new Linetype("Continuous");

        public string Name { get; }
        public List<LinetypeSegment> Segments { get; }
        public string Description { get; set; } = "";
    }
}
