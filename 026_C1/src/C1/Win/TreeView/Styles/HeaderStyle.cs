/*
 * Designer-facing view over one C1.Win.TreeView.HeaderStyle, the same-named style type in the
 * parent namespace. It adds font, alignment and word wrap to the colors inherited from ItemStyle,
 * and its properties read and write the wrapped object directly. Every ShouldSerialize and Reset
 * member finds the same-named method on the wrapped object's runtime type by reflection, public or
 * not, and invokes it with no arguments. When no such method exists, the query answers false and
 * the reset does nothing.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using C1.Win.TreeView;
using C1.Win.TreeView.Localization;
using System.Reflection;

namespace C1.Win.TreeView.Styles
{
	/// <summary>
	/// Specifies the C1TreeView.CheckList.Styles.Header.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HeaderStyle : ItemStyle
	{
		/// <summary>
		/// Fully qualified because this class shares its simple name; it refers to the same object
		/// the base stores as its NodeCellStyle.
		/// </summary>
		private C1.Win.TreeView.HeaderStyle _hs;

		/// <summary>
		/// Passing hs to the ItemStyle constructor relies on that type being usable as a
		/// NodeCellStyle; BackColor and ForeColor then act on it too.
		/// </summary>
		internal HeaderStyle(C1.Win.TreeView.HeaderStyle hs) : base(hs)
		{
			_hs = hs;
		}

		/// <summary>
		/// Gets or sets the font. 
		/// </summary>
		[C1Description("Style.Font", "Gets or sets the font.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font Font
		{
			get { return _hs.Font; }
			set { _hs.Font = value; }
		}

		internal bool ShouldSerializeFont()
		{
			// GetMethod searches by name only, so two same-named overloads on the target make it
			// throw AmbiguousMatchException. An exception inside the invoked method arrives
			// wrapped in TargetInvocationException.
			MethodInfo methodInfo = _hs.GetType().GetMethod("ShouldSerializeFont", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			
			if (methodInfo != null)
			{
				// The unboxing cast needs the found method to return bool; any other return type
				// makes this line throw.
				return (bool)methodInfo.Invoke(_hs, null);
			}

			// With no matching method, the font counts as default and is left out of designer
			// output.
			return false;
		}

		internal void ResetFont()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ResetFont", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				// Invoke gets null as its argument list, which matches only a parameterless
				// method.
				methodInfo.Invoke(_hs, null);
			}
		}

		/// <summary>
		/// Gets or sets the horizontal alignment.
		/// </summary>
		[C1Description("Style.HorizontalAlign", "Gets or sets the horizontal alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public HorizontalAlignment HorizontalAlign
		{
			get { return _hs.HorizontalAlign; }
			set { _hs.HorizontalAlign = value; }
		}

		internal bool ShouldSerializeHorizontalAlign()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ShouldSerializeHorizontalAlign", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				return (bool)methodInfo.Invoke(_hs, null);
			}

			return false;
		}

		internal void ResetHorizontalAlign()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ResetHorizontalAlign", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				methodInfo.Invoke(_hs, null);
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment.
		/// </summary>
		[C1Description("Style.VerticalAlign", "Gets or sets the vertical alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public VerticalAlignment VerticalAlign
		{
			get { return _hs.VerticalAlign; }
			set { _hs.VerticalAlign = value; }
		}

		internal bool ShouldSerializeVerticalAlign()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ShouldSerializeVerticalAlign", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				return (bool)methodInfo.Invoke(_hs, null);
			}

			return false;
		}

		internal void ResetVerticalAlign()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ResetVerticalAlign", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				methodInfo.Invoke(_hs, null);
			}
		}

		/// <summary>
		/// Gets or sets whether text should be allowed to wrap.
		/// </summary>
		[C1Description("Style.WordWrap", "Gets or sets whether text should be allowed to wrap.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool WordWrap
		{
			get { return _hs.WordWrap; }
			set { _hs.WordWrap = value; }
		}

		internal bool ShouldSerializeWordWrap()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ShouldSerializeWordWrap", BindingFlags.Instance  | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				return (bool)methodInfo.Invoke(_hs, null);
			}

			return false;
		}

		internal void ResetWordWrap()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ResetWordWrap", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				methodInfo.Invoke(_hs, null);
			}
		}

		/// <summary>
		/// CheckListStyles.ShouldSerializeHeader calls Header.ShouldSerialize, which reaches this
		/// override through virtual dispatch. It asks the wrapped header style as a whole.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("ShouldSerialize", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				return (bool)methodInfo.Invoke(_hs, null);
			}

			return false;
		}

		/// <summary>
		/// Same reflective pattern for resetting the whole header style; nothing happens when the
		/// target lacks a Reset method.
		/// </summary>
		internal override void Reset()
		{
			MethodInfo methodInfo = _hs.GetType().GetMethod("Reset", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				methodInfo.Invoke(_hs, null);
			}
		}
	}
}
