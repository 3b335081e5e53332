// Plain stand-in for the AutoCAD host's text entities (Autodesk.AutoCAD.DatabaseServices.DBText and MText), written
// for this project's code: the members 119's text and label settings (TextAttributes, MTextAttributes) set. The
// stand-in only keeps the values; nothing is drawn.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum TextHorizontalMode { TextLeft = 0, TextCenter = 1, TextRight = 2, TextAlign = 3, TextMid = 4, TextFit = 5 }

    public enum TextVerticalMode { TextBase = 0, TextBottom = 1, TextVerticalMid = 2, TextTop = 3 }

    public enum AttachmentPoint
    {
        TopLeft = 1, TopCenter = 2, TopRight = 3, MiddleLeft = 4, MiddleCenter = 5, MiddleRight = 6,
        BottomLeft = 7, BottomCenter = 8, BottomRight = 9
    }

    /// <summary>A single-line text.</summary>
    public partial class DBText : Entity
    {
        internal override string DxfName => "TEXT";
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public Point3d AlignmentPoint { get; set; }
        public double Height { get; set; }
        public double WidthFactor { get; set; } = 1.0;
        public double Rotation { get; set; }
        public ObjectId TextStyleId { get; set; }
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }
    }

    /// <summary>A multi-line text.</summary>
    public partial class MText : Entity
    {
        internal override string DxfName => "MTEXT";
        public string Contents { get; set; } = "";
        public Point3d Location { get; set; }
        public double TextHeight { get; set; }
        public double Width { get; set; }
        public double Rotation { get; set; }
        public ObjectId TextStyleId { get; set; }
        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;
    }
}
