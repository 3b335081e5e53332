using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.ComponentModel;
using C1.Document.Serialization;
using C1.Interop;
//*****************************************************
namespace C1.Document
{
	/// <summary>
	/// Defines appearance of border in various <see cref="Section"/> of <see cref="C1Document"/>.
	/// <para>Border can be applied to all sides (all edges).</para>
	/// </summary>
	[TypeConverter(typeof(BorderConverter))]
	public class Border : VisualPrimitive, IBorder
	{
		//----------------------------------
		#region ** fields

		Line m_left, m_top, m_right, m_bottom;
		CornerRadius m_cornerRadius;

		#endregion

		//----------------------------------
		#region ** ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="Border"/> class.
		/// </summary>
		public Border()
		{
			// Each edge is watched so that an edit to any single line is raised again by the
			// border. The corner radius is not set here and keeps the field's default value.
			m_left = new Line();
			m_left.PropertyChanged += OnChildChanged;
			m_top = new Line();
			m_top.PropertyChanged += OnChildChanged;
			m_right = new Line();
			m_right.PropertyChanged += OnChildChanged;
			m_bottom = new Line();
			m_bottom.PropertyChanged += OnChildChanged;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="Border"/> class, with
		/// supplied properties.
		/// </summary>
		/// <param name="width">Width of the border.</param>
		/// <param name="color">Color of the border line.</param>
		/// <param name="style">Style of the border line.</param>
		public Border(double width, Color color, DashStyle style)
			: this()
		{
			// The nullable setters spread each value to all four edges created by this(). An empty
			// color is ignored by the Color setter, so the edges then keep Line.DefaultColor.
			Width = width;
			Color = color;
			Style = style;
		}
		#endregion

		//----------------------------------
		#region ** public members

		/// <summary>
		/// Gets a value indicating whether to serialize <b>CornerRadius</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>CornerRadius</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeCornerRadius()
		{
			// These private methods follow the ShouldSerializeX/ResetX naming pattern that
			// System.ComponentModel designers find by reflection.
			return !m_cornerRadius.Equals(CornerRadius.Default);
		}
		/// <summary>
		/// Resets the <b>CornerRadius</b> property to its default value.
		/// </summary>
		void ResetCornerRadius()
		{
			m_cornerRadius = CornerRadius.Default;
		}

		/// <summary>
		/// Gets a value indicating whether to serialize <b>Left</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>Left</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeLeft()
		{
			return m_left.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <b>Left</b> property to its default value.
		/// </summary>
		void ResetLeft()
		{
			m_left.Reset();
		}

		/// <summary>
		/// Gets a value indicating whether to serialize <b>Top</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>Top</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeTop()
		{
			return m_top.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <b>Top</b> property to its default value.
		/// </summary>
		void ResetTop()
		{
			m_top.Reset();
		}

		/// <summary>
		/// Gets a value indicating whether to serialize <b>Right</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>Right</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeRight()
		{
			return m_right.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <b>Right</b> property to its default value.
		/// </summary>
		void ResetRight()
		{
			m_right.Reset();
		}

		/// <summary>
		/// Gets a value indicating whether to serialize <b>Bottom</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>Bottom</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeBottom()
		{
			return m_bottom.ShouldSerialize();
		}
		/// <summary>
		/// Resets the <b>Bottom</b> property to its default value.
		/// </summary>
		void ResetBottom()
		{
			m_bottom.Reset();
		}

		/// <summary>
		/// Gets a value indicating whether to serialize <b>Style</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>Style</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeStyle()
		{
			// Style is null when the edges disagree, and such a border must be saved. Otherwise it
			// is saved only when the shared style is not None.
			return (Style == null || Style != DashStyle.None);
		}
		/// <summary>
		/// Resets the <b>Style</b> property to its default value.
		/// </summary>
		void ResetStyle()
		{
			// Sets every edge to None. Widths and colors stay as they were.
			Style = DashStyle.None;
		}

		/// <summary>
		/// Gets a value indicating whether to serialize <b>Width</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>Width</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeWidth()
		{
			// Null means the edge widths differ. The comparison is exact, so a shared width of
			// 0.0001 still counts as non-default.
			return Width == null || Width != 0;
		}
		/// <summary>
		/// Resets the <b>Width</b> property to its default value.
		/// </summary>
		void ResetWidth()
		{
			Width = 0;
		}

		/// <summary>
		/// Gets a value indicating whether to serialize <b>Color</b> property.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the <b>Color</b> property should be serialized; 
		/// otherwise, <c>false</c>.
		/// </returns>
		bool ShouldSerializeColor()
		{
			// When the edges have different colors, the Color getter returns Color.Empty, and that
			// value is what gets compared with the default here.
			return !C1Colors.AreColorsEqual(Color, Line.DefaultColor);
		}
		/// <summary>
		/// Resets the <b>Color</b> property to its default value.
		/// </summary>
		void ResetColor()
		{
			Color = Line.DefaultColor;
		}

		/// <summary>
		/// Determines whether the current object's properties are set to values other than the default values;
		/// serializes the current object only if it returns true.
		/// </summary>
		public bool ShouldSerialize()
		{
			// True as soon as one edge or the corner radius is off its default, so a border that
			// changes only its bottom line is still written.
			return m_left.ShouldSerialize() || m_top.ShouldSerialize() || m_right.ShouldSerialize() || m_bottom.ShouldSerialize() || !m_cornerRadius.Equals(CornerRadius.Default);
		}
		/// <summary>
		/// Resets the current object's properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Line.Reset writes its fields directly, and the radius is assigned to the field.
			// Resetting therefore raises no PropertyChanged from the edges or the border.
			m_left.Reset();
			m_top.Reset();
			m_right.Reset();
			m_bottom.Reset();
			m_cornerRadius = CornerRadius.Default;
		}

		internal override Serialization.IC1PropsTable GetPropsTable() { return m_propsTable; }

		/// <summary>
		/// Raised with a null name, which INotifyPropertyChanged listeners treat as all properties
		/// changed. An edge edit can also alter the combined Style, Width and Color.
		/// </summary>
		void OnChildChanged(object sender, PropertyChangedEventArgs e)
		{ OnPropertyChanged(null); }

		/// <summary>
		/// Copies values into the existing edge objects, so their subscriptions stay in place and
		/// no change events fire. p and each of its edges must be non-null.
		/// </summary>
		internal void CopyFrom(IBorder p)
		{
			m_left.CopyFrom(p.Left);
			m_top.CopyFrom(p.Top);
			m_right.CopyFrom(p.Right);
			m_bottom.CopyFrom(p.Bottom);
			m_cornerRadius = p.CornerRadius;
		}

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
			// Edge hashes are XORed, so equal edges cancel in pairs. If left equals right and top
			// equals bottom, only the corner radius hash remains. Equality is decided by Compare.
			return m_left.GetHashCodeInt() ^ m_top.GetHashCodeInt() ^ m_right.GetHashCodeInt() ^ m_bottom.GetHashCodeInt() ^ m_cornerRadius.GetHashCode();
		}
		///<summary>Creates a new instance of the <b>Border</b> class.</summary>
		///<returns>The <b>Border</b> object created.</returns>
		public override VisualPrimitive CreateSame()
		{
			return new Border();
		}

		/// <summary>
		/// Return <see cref="T:System.Object.ToString"></see> value of this instance.
		/// </summary>
		/// <returns> A <see cref="T:System.String"></see> that represents this instance.</returns>
		public override string ToString()
		{
			return "(" + GetType().Name + ")";
		}

		///<summary>Copies the properties of an existing <b>Border</b> object.</summary>
		///<param name="source">The source <see cref="Border"/> object.</param>
		public override void AssignFrom(VisualPrimitive source)
		{
			// A source that is not a Border is ignored. Values are copied into this border's own
			// edges, so a clone never shares Line instances with its source.
			Border src = source as Border;
			if (src == null) return;
			m_left.CopyFrom(src.m_left);
			m_top.CopyFrom(src.m_top);
			m_right.CopyFrom(src.m_right);
			m_bottom.CopyFrom(src.m_bottom);
			m_cornerRadius = src.m_cornerRadius;
		}

		/// <summary>
		/// After comparing current object properties with specified one
		/// returns logical value indicating whether specified object is equal to current one
		/// </summary>
		/// <param name="v">Specified object to compare</param>
		/// <returns>Logical value indicating whether specified object is equal to current one</returns>
		public override bool Compare(VisualPrimitive v)
		{
			// Edges are compared by value through the static Compare, not by reference.
			Border b = v as Border;
			if (b == null) return false;
			return Compare(m_left, b.m_left) &&
				Compare(m_top, b.m_top) &&
				Compare(m_right, b.m_right) &&
				Compare(m_bottom, b.m_bottom) &&
				m_cornerRadius.Equals(b.m_cornerRadius);
		}

		#endregion

		//----------------------------------
		#region ** public properties

		/// <summary>
		/// Gets or sets corner radius of the rounded <see cref="Border"/>.
		/// </summary>
		/// <value>
		/// Defines the corners' radii of the rounded border.
		/// </value>
		[C1Description("Border.CornerRadius", "Defines the corners' radii of the rounded border.")]
		public CornerRadius CornerRadius
		{
			get
			{
				return m_cornerRadius;
			}
			set
			{
				// No event is raised when the radius is unchanged.
				if (m_cornerRadius.Equals(value))
					return;
				m_cornerRadius = value;
				OnPropertyChanged("CornerRadius");
			}
		}

		/// <summary>
		/// Gets or sets left edge of the <see cref="Border"/>.
		/// </summary>
		/// <value>
		/// Defines left edge of the border.
		/// </value>
		[C1Description("Border.Left", "Defines left edge of the border.")]
		public Line Left
		{
			get { return m_left; }
			set
			{
				// Null is rejected because the other members dereference the edges without checks.
				if (value == null)
					throw new ArgumentException();
				if (m_left == value)
					return;
				// The old line is unhooked before the swap, so it no longer raises this border's
				// events. The new line is stored by reference, so a Line shared by two borders
				// notifies both.
				m_left.PropertyChanged -= OnChildChanged;
				m_left = value;
				m_left.PropertyChanged += OnChildChanged;
				OnPropertyChanged("Left");
			}
		}

		/// <summary>
		/// Gets or sets top edge of the <see cref="Border"/>.
		/// </summary>
		/// <value>
		/// Defines top edge of the border.
		/// </value>
		[C1Description("Border.Top", "Defines top edge of the border.")]
		public Line Top
		{
			get { return m_top; }
			set
			{
				if (value == null)
					throw new ArgumentException();
				if (m_top == value)
					return;
				m_top.PropertyChanged -= OnChildChanged;
				m_top = value;
				m_top.PropertyChanged += OnChildChanged;
				OnPropertyChanged("Top");
			}
		}

		/// <summary>
		/// Gets or sets right edge of the <see cref="Border"/>.
		/// </summary>
		/// <value>
		/// Defines right edge of the border.
		/// </value>
		[C1Description("Border.Right", "Defines right edge of the border.")]
		public Line Right
		{
			get { return m_right; }
			set
			{
				if (value == null)
					throw new ArgumentException();
				if (m_right == value)
					return;
				m_right.PropertyChanged -= OnChildChanged;
				m_right = value;
				m_right.PropertyChanged += OnChildChanged;
				OnPropertyChanged("Right");
			}
		}

		/// <summary>
		/// Gets or sets bottom edge of the <see cref="Border"/>.
		/// </summary>
		/// <value>
		/// Defines bottom edge of the border.
		/// </value>
		[C1Description("Border.Bottom", "Defines bottom edge of the border.")]
		public Line Bottom
		{
			get { return m_bottom; }
			set
			{
				if (value == null)
					throw new ArgumentException();
				if (m_bottom == value)
					return;
				m_bottom.PropertyChanged -= OnChildChanged;
				m_bottom = value;
				m_bottom.PropertyChanged += OnChildChanged;
				OnPropertyChanged("Bottom");
			}
		}

		/// <summary>
		/// Gets or sets <b>DashStyle</b> specifying dash style of the <see cref="Border"/> line.
		/// </summary>
		/// <value>
		/// Specifies the style of all sides of the <see cref="Border"/> object.
		/// </value>
		[C1Description("Border.Style", "Specifies the style of all sides of the border.")]
		public DashStyle? Style
		{
			// Returns the common style, or null when any edge differs. Assigning null does
			// nothing. A real value goes to each edge, and each edge that changes raises its own
			// event, so one assignment can raise up to four.
			get { return (m_left.Style == m_top.Style && m_left.Style == m_right.Style && m_left.Style == m_bottom.Style) ? (DashStyle?)m_left.Style : (DashStyle?)null; }
			set { if (value != null) m_left.Style = m_top.Style = m_right.Style = m_bottom.Style = (DashStyle)value; }
		}

		/// <summary>
		/// Gets or sets width of the <see cref="Border"/> object.
		/// </summary>
		/// <value>
		/// Specifies the width of all sides of the <see cref="Border"/> object.
		/// </value>
		[C1Description("Border.Width", "Specifies the width of all sides of the border.")]
		public double? Width
		{
			// Same rule as Style, with exact double equality between the edges.
			get { return (m_left.Width == m_top.Width && m_left.Width == m_right.Width && m_left.Width == m_bottom.Width) ? (double?)m_left.Width : (double?)null; }
			set { if (value != null) m_left.Width = m_top.Width = m_right.Width = m_bottom.Width = (double)value; }
		}

		/// <summary>
		/// Gets or sets <b>Color</b> of the <see cref="Border"/> line.
		/// </summary>
		/// <value>
		/// Specifies the color of all sides of the <see cref="Border"/> object.
		/// </value>
		[C1Description("Border.Color", "Specifies the color of all sides of the border.")]
		public Color Color
		{
			// Returns Color.Empty when the edges differ, and the setter ignores Color.Empty.
			// Writing back a value read from a mixed border therefore leaves the edges unchanged.
			get { return (C1Colors.AreColorsEqual(m_left.Color, m_top.Color) && C1Colors.AreColorsEqual(m_left.Color, m_right.Color) && C1Colors.AreColorsEqual(m_left.Color, m_bottom.Color)) ? m_left.Color : Color.Empty; }
			set { if (!value.IsEmpty) m_left.Color = m_top.Color = m_right.Color = m_bottom.Color = value; }
		}
		#endregion

		#region IBorder Members

		/// <summary>
		/// A Line is adopted by reference through the Left setter. Any other ILine is copied into
		/// the current edge without raising a change. A null value falls through to CopyFrom and
		/// throws there.
		/// </summary>
		ILine IBorder.Left
		{
			get { return m_left; }
			set
			{
				Line s = value as Line;
				if (s != null)
				{
					Left = s;
					return;
				}
				m_left.CopyFrom(value);
			}
		}

		ILine IBorder.Top
		{
			get { return m_top; }
			set
			{
				Line s = value as Line;
				if (s != null)
				{
					Top = s;
					return;
				}
				m_top.CopyFrom(value);
			}
		}

		ILine IBorder.Right
		{
			get { return m_right; }
			set
			{
				Line s = value as Line;
				if (s != null)
				{
					Right = s;
					return;
				}
				m_right.CopyFrom(value);
			}
		}

		ILine IBorder.Bottom
		{
			get { return m_bottom; }
			set
			{
				Line s = value as Line;
				if (s != null)
				{
					Bottom = s;
					return;
				}
				m_bottom.CopyFrom(value);
			}
		}

		#endregion

		//----------------------------------
		#region ** serialization
		static readonly BorderPropsTable m_propsTable = new BorderPropsTable();

		/// <summary>
		/// Edges are written only when they are not at their defaults. On reading, the existing
		/// edge object is handed to the reader rather than a new one. The registered names are the
		/// keys in saved data, so renaming one leaves older saved values unmatched.
		/// </summary>
		class BorderPropsTable : PropsTable<Border>
		{
			const string LEFT = "Left";
			const string TOP = "Top";
			const string RIGHT = "Right";
			const string BOTTOM = "Bottom";
			const string CORNER_RADIUS = "CornerRadius";

			public BorderPropsTable()
			{
				RegisterProp(LEFT, delegate(C1WriterBase w, Border o) { if (o.m_left.ShouldSerialize()) w.WriteObject(LEFT, o.m_left, false, false); }, delegate(C1ReaderBase r, Border o) { r.ReadObject(o.m_left, null); });
				RegisterProp(TOP, delegate(C1WriterBase w, Border o) { if (o.m_top.ShouldSerialize()) w.WriteObject(TOP, o.m_top, false, false); }, delegate(C1ReaderBase r, Border o) { r.ReadObject(o.m_top, null); });
				RegisterProp(RIGHT, delegate(C1WriterBase w, Border o) { if (o.m_right.ShouldSerialize()) w.WriteObject(RIGHT, o.m_right, false, false); }, delegate(C1ReaderBase r, Border o) { r.ReadObject(o.m_right, null); });
				RegisterProp(BOTTOM, delegate(C1WriterBase w, Border o) { if (o.m_bottom.ShouldSerialize()) w.WriteObject(BOTTOM, o.m_bottom, false, false); }, delegate(C1ReaderBase r, Border o) { r.ReadObject(o.m_bottom, null); });
				RegisterProp(CORNER_RADIUS, delegate(C1WriterBase w, Border o) { w.WriteCornerRadius(CORNER_RADIUS, o.m_cornerRadius, CornerRadius.Default); }, delegate(C1ReaderBase r, Border o) { o.m_cornerRadius = r.ReadCornerRadius(); });
			}
		}
		#endregion
	}
}
