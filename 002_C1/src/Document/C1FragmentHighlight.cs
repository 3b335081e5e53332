/*
 * Pairs an arbitrary range object with background and foreground colors so one highlighted
 * fragment is described by a single value; the colors live in a struct, so each read of Attrs
 * returns a copy.
 */
using System;

namespace C1.Document
{
	public struct C1HighlightAttrs
	{
		private System.Drawing.Color _backColor;

		private System.Drawing.Color _foreColor;

		public System.Drawing.Color BackColor
		{
			get
			{
				return _backColor;
			}

			set
			{
				_backColor = value;
			}
		}

		public System.Drawing.Color ForeColor
		{
			get
			{
				return _foreColor;
			}

			set
			{
				_foreColor = value;
			}
		}
	}

	public class C1FragmentHighlight
	{
		private object _range;

		private C1HighlightAttrs _attrs;

		public C1FragmentHighlight(object range, C1HighlightAttrs attrs)
		{
			_range = range;
			_attrs = attrs;
		}

		public object Range
		{
			get
			{
				return _range;
			}
		}

		public C1HighlightAttrs Attrs
		{
			get
			{
				return _attrs;
			}
		}
	}
}
