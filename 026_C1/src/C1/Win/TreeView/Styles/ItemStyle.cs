/*
 * Exposes the back and fore colors of one NodeCellStyle to the property grid, reading and writing
 * that object directly. Its serialization queries and resets look up the same-named method on the
 * wrapped object's runtime type by reflection, including non-public ones, and call it with no
 * arguments. They answer false or do nothing when no such method is found. ShouldSerialize and
 * Reset are virtual so that HeaderStyle can replace them.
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
	/// Specifies the C1TreeView.Styles.Item.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ItemStyle
	{
		/// <summary>
		/// A reference, not a copy: writes through this view change the same style object its
		/// creator passed in.
		/// </summary>
		private NodeCellStyle _ncs;

		internal ItemStyle(NodeCellStyle ncs)
		{
			_ncs = ncs;
		}

		/// <summary>
		/// Gets or sets the System.Drawing.Color used to paint the background.
		/// </summary>
		[C1Description("Style.BackColor", "Gets or sets the System.Drawing.Color used to paint the background.")]
		public Color BackColor
		{
			get { return _ncs.BackColor; }
			set { _ncs.BackColor = value; }
		}

		/// <summary>
		/// The lookup runs on every call rather than being cached; a found method must be
		/// parameterless and return bool.
		/// </summary>
		internal bool ShouldSerializeBackColor()
		{
			MethodInfo methodInfo = _ncs.GetType().GetMethod("ShouldSerializeBackColor", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				return (bool)methodInfo.Invoke(_ncs, null);
			}

			return false;
		}

		internal void ResetBackColor()
		{
			MethodInfo methodInfo = _ncs.GetType().GetMethod("ResetBackColor", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				methodInfo.Invoke(_ncs, null);
			}
		}
		
		/// <summary>
		/// Gets or sets the System.Drawing.Color used to paint the text.
		/// </summary>
		[C1Description("Style.ForeColor", "Gets or sets the System.Drawing.Color used to paint the text.")]
		public Color ForeColor
		{
			get { return _ncs.ForeColor; }
			set { _ncs.ForeColor = value; }
		}

		internal bool ShouldSerializeForeColor()
		{
			MethodInfo methodInfo = _ncs.GetType().GetMethod("ShouldSerializeForeColor", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				return (bool)methodInfo.Invoke(_ncs, null);
			}

			return false;
		}

		internal void ResetForeColor()
		{
			MethodInfo methodInfo = _ncs.GetType().GetMethod("ResetForeColor", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				methodInfo.Invoke(_ncs, null);
			}
		}

		/// <summary>
		/// Called by the CheckListItemStyles ShouldSerializeX methods to decide whether a whole
		/// state style is written by the designer.
		/// </summary>
		internal virtual bool ShouldSerialize()
		{
			MethodInfo methodInfo = _ncs.GetType().GetMethod("ShouldSerialize", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				return (bool)methodInfo.Invoke(_ncs, null);
			}

			return false;
		}

		/// <summary>
		/// Resets the whole wrapped style at once, as used by the ResetX methods of
		/// CheckListItemStyles.
		/// </summary>
		internal virtual void Reset()
		{
			MethodInfo methodInfo = _ncs.GetType().GetMethod("Reset", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			if (methodInfo != null)
			{
				methodInfo.Invoke(_ncs, null);
			}
		}
	}
}
