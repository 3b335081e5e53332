/*
 * A clickable picker element that builds its own style set, turns a left press into the Pressed2
 * event and a left release after a press into a click, and applies theme styles of type T with DPI
 * scaling.
 */
using System;
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Themes;
using C1.Win.Input.Base.Views;

internal abstract partial class PickerElementBase<T> : ButtonElement, IStyledElement,
	IFontPickerHost where T : BaseC1FrameworkStyle
{
	private EventHandler Pressed = null;
	public event EventHandler Pressed2
	{
		add { Pressed += value; }
		remove { Pressed -= value; }
	}

	protected PickerElementBase( bool hittestable = true, params object[] props )
		: base( props )
	{
		// Must be set before InitializeStyle, which creates the hot, pressed and disabled clones
		// only for hit-testable elements.
		HitTestable = hittestable;
		// Calls the virtual CreateStyle during construction, so overrides run before derived
		// constructor bodies.
		InitializeStyle();
	}

	/// <summary>
	/// Converts the theme style to T, applies it, then scales. Scaling after applying keeps the
	/// theme's raw sizes from overwriting scaled values.
	/// </summary>
	public virtual void ApplyStyle( BaseStyle style, int dpi )
	{
		ApplyStyle( ExtractStyle( style ), dpi );
		ScaleToDpi( dpi );
	}
	protected virtual Style CreateStyle()
	{
		return new Style();
	}
	protected virtual void ApplyStyle( T style, int dpi )
	{
		style.ApplyToStyle( Style );
	}
	protected virtual void ScaleToDpi( int dpi )
	{
		C1.Win.Util.DpiHelper.ScaleToDPI( Style, dpi );
		// The state styles exist only when hit-testable, because InitializeStyle creates them
		// under the same test.
		if ( HitTestable )
		{
			C1.Win.Util.DpiHelper.ScaleToDPI( Style.Hot, dpi );
			C1.Win.Util.DpiHelper.ScaleToDPI( Style.Pressed, dpi );
			C1.Win.Util.DpiHelper.ScaleToDPI( Style.HotPressed, dpi );
			C1.Win.Util.DpiHelper.ScaleToDPI( Style.Disabled, dpi );
		}
	}

	private void InitializeStyle()
	{
		Style = CreateStyle();

		if ( HitTestable )
		{
			Style.Hot = Style.Clone();
			Style.Pressed = Style.Clone();
			Style.HotPressed = Style.Clone();
			Style.Disabled = Style.Clone();
		}
	}
	/// <summary>
	/// Empty overrides keep the base hover and capture handling from running.
	/// </summary>
	public override void OnMouseEnterHover( EventArgs e )
	{
	}
	public override void OnMouseLeaveHover( EventArgs e )
	{
	}
	public override void OnMouseLostCapture( MouseEventArgs e )
	{
	}
	public override void OnMouseDown( MouseEventArgs e )
	{
		if ( e.Button == MouseButtons.Left )
		{
			IsPressed = true;
			if ( Pressed != null )
				Pressed( this, e );
		}
	}
	public override void OnMouseUp( MouseEventArgs e )
	{
		// A click fires only when this element recorded a left press, so a release that started
		// elsewhere does nothing.
		if ( ( IsPressed ) && ( e.Button == MouseButtons.Left ) )
		{
			OnClick();
		}
	}

	#region IStyledElement Members
	Style IStyledElement.ElementStyle
	{
		get
		{
			return Style;
		}
		set
		{
			Style = value;
		}
	}
	#endregion
}
