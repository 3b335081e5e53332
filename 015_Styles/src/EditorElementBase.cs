/*
 * An editor element over a text box control that also implements IPlaceHolderEditor, so styling
 * can push the placeholder color onto that control before the base style is applied.
 */
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Input.Base.Editors;
using C1.Win.Input.Base.Views;

internal abstract class EditorElementBase : InputTextBoxElementBase<IFontEditorView>,
	IInputTextBoxElement, IInputEditorElement
{
	private IPlaceHolderEditor Updater;

	internal EditorElementBase( IFontEditorView owner )
		: base( owner )
	{
		// This is an explicit cast, so a control that isn't an IPlaceHolderEditor throws here; a
		// null control leaves Updater null, which ApplyStyle checks.
		Updater = ( IPlaceHolderEditor )Control;
	}

	public override void ApplyStyle()
	{
		if ( ( Owner != null ) && ( Updater != null ) )
		{
			Updater.PlaceHolderColor = PlaceHolderColor;
		}
		base.ApplyStyle();
	}

	TextBox IInputTextBoxElement.TextBox
	{
		get
		{
			return TextBox;
		}
	}
	Style IInputEditorElement.Style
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
}
