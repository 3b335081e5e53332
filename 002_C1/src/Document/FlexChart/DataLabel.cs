/*
 * DataLabelBase keeps a label's content, border flag, connecting-line flag, offset and two
 * ChartStyle objects, and gives them to the renderer through IStyleProvider by combining its own
 * style with the one the owning chart returns for a null name. DataLabel adds a Position and
 * exposes everything through IDataLabel, converting Offset between the stored unit and whole
 * pixels with ChartBase.ToPixels and FromPixels. Several IDataLabel members are auto-properties
 * reachable only through the interface.
 */
using C1.Chart;
using System;

namespace C1.Document.FlexChart
{
    public class DataLabel : DataLabelBase, IDataLabel
    {
        const LabelPosition DefaultPosition = LabelPosition.None;

        /// <summary>
        /// Returns a fresh DataLabel with default field values, not a copy of this one; the as-cast
        /// is redundant because the object is already a DataLabel.
        /// </summary>
        public override object CreateSame()
        {
            return new DataLabel() as DataLabel;
        }

        private LabelPosition _position;

        public LabelPosition Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        string IDataLabel.Content
        {
            get
            {
                return Content;
            }
            set
            {
                Content = value;
            }
        }

        LabelPosition IDataLabel.Position
        {
            get
            {
                return Position;
            }
            set
            {
                Position = value;
            }
        }

        bool IDataLabel.Border
        {
            get
            {
                return Border;
            }
            set
            {
                Border = value;
            }
        }

        bool IDataLabel.ConnectingLine
        {
            get
            {
                return ConnectingLine;
            }
            set
            {
                ConnectingLine = value;
            }
        }

        /// <summary>
        /// Reading rounds the converted value with Math.Round, which defaults to banker's rounding:
        /// 3.6 pixels becomes 4, and 2.5 becomes 2. Writing stores FromPixels of the integer, so a
        /// round trip can shift the stored Offset by up to half a pixel's worth.
        /// </summary>
        int IDataLabel.Offset
        {
            get
            {
                return (int)Math.Round(ChartBase.ToPixels(Offset));
            }
            set
            {
                Offset = ChartBase.FromPixels(value);
            }
        }

        /// <summary>
        /// Not backed by any public property, so it starts at the enum's default (zero) value and
        /// only interface callers can change it.
        /// </summary>
        LabelOverlapping IDataLabel.Overlapping { get; set; }

        /// <summary>
        /// Unlike the auto-properties below, this option starts at Both instead of the enum's zero
        /// value.
        /// </summary>
        private LabelOverlappingOptions _overlappingOptions = LabelOverlappingOptions.Both;

        LabelOverlappingOptions IDataLabel.OverlappingOptions
        {
            get
            {
                return _overlappingOptions;
            }
            set
            {
                _overlappingOptions = value;
            }
        }

        ContentOptions IDataLabel.ContentOptions
        {
            get;
            set;
        }
        /// <summary>
        /// Angle, MaxWidth, MaxLines and MaxAutoLabels all start at 0 and are stored only here;
        /// nothing else in the class reads them.
        /// </summary>
        int IDataLabel.Angle { get; set; }
        int IDataLabel.MaxWidth { get; set; }
        int IDataLabel.MaxLines { get; set; }
        int IDataLabel.MaxAutoLabels { get; set; }
    }
    public abstract class DataLabelBase : OwnedObject, IStyleProvider
    {
        const bool DefaultBorder = false;
        const bool DefaultConnectingLine = false;
        const double DefaultOffset = 0;

        private string _content;
        private bool _border;
        private bool _connectingLine;
        private double _offset;
        private ChartStyle _style = new ChartStyle();
        private ChartStyle _borderStyle = new ChartStyle();

        /// <summary>
        /// A source that is not a DataLabelBase is ignored without error. The two styles are copied
        /// field by field into this object's own ChartStyle instances, so the objects stay
        /// separate, though a StrokePattern array or Font reference ends up shared.
        /// </summary>
        public override void AssignFrom(object source)
        {
            DataLabelBase srcObj = source as DataLabelBase;
            if (srcObj == null) return;
            _content = srcObj._content;
            _border = srcObj._border;
            _connectingLine = srcObj._connectingLine;
            _offset = srcObj._offset;
            this._style.AssignFrom(srcObj._style);
            _borderStyle.AssignFrom(srcObj._borderStyle);
        }

        /// <summary>
        /// Casts the stored owner to ChartBase; GetStyle below reads this owner, so it must be set
        /// before styles are resolved.
        /// </summary>
        public ChartBase Owner
        {
            get
            {
                return (ChartBase)base.Owner;
            }
            internal set
            {
                base.Owner = value;
            }
        }

        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        public bool Border
        {
            get
            {
                return _border;
            }
            set
            {
                _border = value;
            }
        }

        public bool ConnectingLine
        {
            get
            {
                return _connectingLine;
            }
            set
            {
                _connectingLine = value;
            }
        }

        /// <summary>
        /// Held in the unit that ChartBase.ToPixels converts from; IDataLabel.Offset is the pixel
        /// view of it.
        /// </summary>
        public double Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }

        public ChartStyle Style { get { return _style; } }
        public ChartStyle BorderStyle { get { return _borderStyle; } }
        /// <summary>
        /// The name "Border" selects the border style, and any other name, including null, selects
        /// the main style. Either one is converted with ToLibraryStyle and then combined with the
        /// owner's style for a null name, so a null Owner ends in a NullReferenceException here.
        /// </summary>
        _Style IStyleProvider.GetStyle(string name)
        {
            if (name == "Border")
            {
                return _borderStyle.ToLibraryStyle().Combine(((IStyleProvider)Owner).GetStyle(null), false);
            }
            return _style.ToLibraryStyle().Combine(((IStyleProvider)Owner).GetStyle(null), false);
        }
        void IStyleProvider.SetStyle(_Style style, string name)
        {
            throw new NotImplementedException();
        }
    }
}
