using System;
using System.ComponentModel;
using C1.Document.Serialization;
using C1.Interop;
#region ** using

using System.Drawing;
using System.Runtime.CompilerServices;

#endregion

//*****************************************************
namespace C1.Document
{
	/// <summary>
	/// Defines appearance of border in various <see cref="Section"/> of <see cref="C1Document"/>.
	/// </summary>
	[TypeConverter(typeof(LineConverter))]
	public class Line : VisualPrimitive, ILine
	{
		#region ** default constants
		/// <summary>
		/// These defaults drive ShouldSerialize, Reset and the PropsTable GetDef methods.
		/// STR_DEFCOLOR feeds the DefaultValue attribute on Color and must name the same color as
		/// DefaultColor.
		/// </summary>
		internal const DashStyle DefaultStyle = DashStyle.None;
		internal const double DefaultWidth = 0;
		internal static readonly Color DefaultColor = C1Colors.Black;
		const string STR_DEFCOLOR = "Black";
		#endregion

		#region ** fields
		DashStyle _style;
		double _width;
		/// <summary>
		/// Starts at the default color, so a new Line matches DefaultColor without constructor
		/// work.
		/// </summary>
		Color _color = Line.DefaultColor;
		#endregion

		//----------------------------------
		#region ** ctor
		/// <summary>
		/// Initializes a new instance of the <see cref="Line"/> class.
		/// </summary>
		public Line()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="Line"/> class, with the
		/// specified parameters.
		/// </summary>
		/// <param name="width">The initial width.</param>
		/// <param name="color">The initial color.</param>
		/// <param name="style">The initial style.</param>
		public Line(double width, Color color, DashStyle style)
		{
			// Fields are set directly, with no validation and no PropertyChanged.
			_width = width;
			_color = color;
			_style = style;
		}
		#endregion

		//----------------------------------
		#region ** public members

		/// <summary>
		/// Determines whether the current object's properties are set to values other than the default values;
		/// serializes the current object only if it returns true.
		/// </summary>
		public bool ShouldSerialize()
		{ return _style != DefaultStyle || _width != DefaultWidth || !C1Colors.AreColorsEqual(_color, DefaultColor); }
		/// <summary>
		/// Resets the current object's properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Assigns fields directly, so no PropertyChanged fires and a containing Border is not
			// notified.
			_style = DefaultStyle;
			_width = DefaultWidth;
			_color = DefaultColor;
		}

		internal override IC1PropsTable GetPropsTable() { return m_propsTable; }

		/// <summary>
		/// Same direct assignment, with no events. p must be non-null.
		/// </summary>
		internal void CopyFrom(ILine p)
		{
			_style = p.Style;
			_width = p.Width;
			_color = p.Color;
		}

		//----------------------------------
		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// <b>GetHashCodeInt</b> is suitable for use in hashing algorithms and data structures
		/// like a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"></see>.
		/// </returns>
		public override int GetHashCodeInt()
		{
			// The width is truncated before hashing, so widths 0.5 and 0.9 both contribute 0.
			return (int)_style ^ (int)_width ^ _color.GetHashCode();
		}

		/// <summary>
		/// Sets style, width and color at once.
		/// </summary>
		/// <param name="style">Border style.</param>
		/// <param name="width">Border width.</param>
		/// <param name="color">Border color.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetProperties(DashStyle style, double width, Color color)
		{
			// Bypasses the property setters, so no change event is raised.
			_style = style;
			_width = width;
			_color = color;
		}
		///<summary>Creates new instance of the <b>Line</b> object.</summary>
		///<returns> The <b>Line</b> object that was created. </returns>
		public override VisualPrimitive CreateSame()
		{
			return new Line();
		}
		///<summary>Copies all properties from an existing <b>Line</b> object.</summary>
		///<param name="source"> The source <see cref="Line"/> object. </param>
		public override void AssignFrom(VisualPrimitive source)
		{
			Line from = source as Line;
			if (from == null) return;
			_style = from._style;
			_width = from._width;
			_color = from._color;
		}

		/// <summary>
		/// After comparing current object properties with specified one
		/// returns logical value indicating whether specified object is equal to current one
		/// </summary>
		/// <param name="v">Specified object to compare</param>
		/// <returns>Logical value indicating whether specified object is equal to current one</returns>
		public override bool Compare(VisualPrimitive v)
		{
			Line l = v as Line;
			if (l == null) return false;
			return _style == l._style && _width == l._width && C1Colors.AreColorsEqual(_color, l._color);
		}
		#endregion

		//----------------------------------
		#region ** public properties
		/// <summary>
		/// Gets or sets the value indicating the appearance of a border line.
		/// </summary>
		/// <value>
		/// Specifies the line style.
		/// </value>
		[DefaultValue(DashStyle.None)]
		[C1Description("Line.Style", "Specifies the line style.")]
		public DashStyle Style
		{
			get { return _style; }
			set
			{
				if (_style == value)
					return;
				_style = value;
				OnPropertyChanged("Style");
			}
		}

		/// <summary>
		/// Gets or sets the width of the line.
		/// </summary>
		/// <value>
		/// Specifies the line width.
		/// </value>
		[DefaultValue(0.0)]
		[C1Description("Line.Width", "Specifies the line width.")]
		public double Width
		{
			get { return _width; }
			set
			{
				if (_width == value)
					return;
				_width = value;
				OnPropertyChanged("Width");
			}
		}

		/// <summary>
		/// Gets or sets the color of the line.
		/// </summary>
		/// <value>
		/// The System.Drawing.Color structure that represents the color of the border line.
		/// The default is <see cref="System.Drawing.Color.Black"/>.
		/// </value>
		[DefaultValue(typeof(Color), STR_DEFCOLOR)]
		[C1Description("Line.Color", "Specifies the line color.")]
		public Color Color
		{
			get { return _color; }
			set
			{
				// Uses the == operator of Color, which also compares name state. Assigning a color
				// with equal ARGB under another name still stores it and raises Color.
				if (_color == value)
					return;
				_color = value;
				OnPropertyChanged("Color");
			}
		}

		/// <summary>
		/// Gets actual, not scaled, width for border.
		/// </summary>
		[Browsable(false)]
		public double ActualWidth
		{ get { return _style == DashStyle.None ? 0 : _width; } }

		#endregion

		//----------------------------------
		#region ** serialization
		static readonly PropsTable m_propsTable = new PropsTable();

		/// <summary>
		/// Represents the PropsTable of the Line class class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class PropsTable : PropsTable<Line>
		{
			const string STYLE = "Style";
			const string WIDTH = "Width";
			const string COLOR = "Color";
			/// <summary>
			/// Initializes a new instance of the <see cref="Line.PropsTable"/> class.
			/// </summary>
			public PropsTable()
			{
				// Defaults come from virtual methods, so a derived table can write against
				// different defaults. Readers assign fields directly and raise no events.
				RegisterProp(STYLE, delegate(C1WriterBase w, Line o) { w.WriteEnum(STYLE, o._style, GetDefStyle()); }, delegate(C1ReaderBase r, Line o) { o._style = r.ReadEnum<DashStyle>(); });
				RegisterProp(WIDTH, delegate(C1WriterBase w, Line o) { w.WriteDouble(WIDTH, o._width, GetDefWidth()); }, delegate(C1ReaderBase r, Line o) { o._width = r.ReadDouble(); });
				RegisterProp(COLOR, delegate(C1WriterBase w, Line o) { w.WriteColor(COLOR, o._color, GetDefColor()); }, delegate(C1ReaderBase r, Line o) { o._color = r.ReadColor(); });
			}

			/// <summary>
			/// Returns default style for the Line object.
			/// </summary>
			public virtual DashStyle GetDefStyle() { return DefaultStyle; }
			/// <summary>
			/// Returns default width for the Line object.
			/// </summary>
			public virtual double GetDefWidth() { return DefaultWidth; }
			/// <summary>
			/// Returns default color for the Line object.
			/// </summary>
			public virtual Color GetDefColor() { return DefaultColor; }
		}
		#endregion
	}
}
