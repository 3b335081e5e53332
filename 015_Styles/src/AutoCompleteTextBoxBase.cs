/*
 * A text box editor hosted inside an editor view held in its Tag, to which it forwards its mouse
 * enter and leave and focus changes after its own handling. ApplyProperties configures it from a
 * keyed dictionary of settings. ShouldHandleKey tells the host, key by key, whether the text box
 * itself should take a keystroke. The Tag is reached through HostObject and is read lazily through
 * the cached view.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using C1.Util.Win;
using C1.Framework;
using C1.Win.Input.Base.Editors;
using C1.Win.Input.Base.Views;

internal class AutoCompleteTextBoxBase : TextEditorBase, IPlaceHolderEditor
{
	private IFontEditorView _textBaseView;

	private IFontEditorView TextBaseView
	{
		get
		{
			// Caches the first non-null cast, so a later Tag replacement is not seen; Tag must
			// already hold an IFontEditorView when events arrive, because the forwarding calls
			// below do not check for null.
			if (_textBaseView == null)
				_textBaseView = ( Tag as IFontEditorView );
			return _textBaseView;
		}
	}

	protected override void OnMouseEnter( EventArgs e )
	{
		base.OnMouseEnter( e );
		TextBaseView.OnMouseEnter( e );
	}
	protected override void OnMouseLeave( EventArgs e )
	{
		base.OnMouseLeave( e );
		TextBaseView.OnMouseLeave( e );
	}
	protected override void OnGotFocus( EventArgs e )
	{
		base.OnGotFocus( e );
		TextBaseView.OnGotFocus( e );
	}
	protected override void OnLostFocus( EventArgs e )
	{
		base.OnLostFocus( e );
		TextBaseView.OnLostFocus( e );
	}

	/// <summary>
	/// Only keys present in the dictionary change the matching property, and their values must
	/// already be of the cast type. Note that the key "AcceptReturn" sets AcceptsReturn.
	/// </summary>
	public void ApplyProperties( object obj, IDictionary parameters )
	{
		AutoSize = false;
		TabStop = false;
		if ( parameters.Contains( "AcceptReturn" ) )
			AcceptsReturn = ( bool )parameters[ "AcceptReturn" ];
		if ( parameters.Contains( "AcceptTab" ) )
			AcceptsTab = ( bool )parameters[ "AcceptTab" ];
		if ( parameters.Contains( "MaxLength" ) )
			this.MaxLength = ( int )parameters[ "MaxLength" ];
		if ( parameters.Contains( "ReadOnly" ) )
			ReadOnly = ( bool )parameters[ "ReadOnly" ];
		if ( parameters.Contains( "WordWrap" ) )
			WordWrap = ( bool )parameters[ "WordWrap" ];
	}
	public bool ShouldHandleKey( KeyEventArgs args )
	{
		switch ( args.KeyCode )
		{
				case Keys.Tab:
				if ( AcceptsTab )
					return true;
				else
					return true;
				case Keys.PageDown:
				case Keys.PageUp:
				return true;
				case Keys.Enter:
					// Enter is kept unless the box is multiline and exactly Ctrl or Shift is held.
					// Multiline with Shift+Enter gives false, while single-line with Shift+Enter
					// gives true.
					if ( !Multiline || (args.Modifiers != Keys.Control && args.Modifiers != Keys.Shift) )
						return true;
					return false;
				case Keys.Escape:
				return true;

			case Keys.Left:
				return false;
			case Keys.Right:
				return false;
			case Keys.Up:
				// In a single line box, Up is kept only when no up-down button is visible. In
				// multiline, the result depends on a window message sent with the caret position
				// returning zero.
				if ( !Multiline )
				{
					if ( TextBaseView.ButtonsSettings.UpDownButton.Visible )
						return false;
					else
						return true;
				}
				else
					return (Win32.SendMessage( Handle, 0xc9, ( IntPtr )SelectionStart, IntPtr.Zero ) == 0);
			case Keys.Down:
				if ( TextBaseView.ButtonsSettings.UpDownButton.Visible )
					return false;
				return true;
		}
		return false;
	}
	#region IPlaceHolderEditor Members
	object IPlaceHolderEditor.HostObject
	{
		get
		{
			return Tag;
		}
		set
		{
			Tag = value;
		}
	}
	#endregion
}
