using C1.Win.Input;
using C1.Win.Input.Base.Views;

#region PlainTextBoxElement
/// <summary>
/// TextBox element.
/// <para>For internal use only.</para>
/// </summary>
internal class PlainTextBoxElement : InputTextBoxElement
{
	/// <summary>
	/// Creates a new instance of PlainTextBoxElement
	/// </summary>
	public PlainTextBoxElement(ITextBoxBaseView owner)
		: base(owner)
	{
	}

	/// <summary>
	/// Creates the underlying TextBox control
	/// </summary>
	/// <returns>A new MaskedTextEditor instance</returns>
	protected override System.Windows.Forms.TextBox CreateTextBoxControl()
	{
		// The plain text element uses a MaskedTextEditor as its native text box.
		return new MaskedTextEditor();
	}
}
#endregion
#region TextEditor

#region TextEditor
/// <summary>
/// TextBox view element.
/// <para>For internal use only.</para>
/// </summary>
internal class TextEditor : InputEditorViewBase2
{
	private PlainTextBoxElement _textBoxElement;

	/// <summary>
	/// Creates a new instance of TextEditor
	/// </summary>
	public TextEditor()
		: base(new ButtonsSettings(false, false, false, false))
	{
	}

	#region Implementation
	/// <summary>
	/// Gets the text box edit core instance
	/// </summary>
	/// <returns>IInputEditorElement instance</returns>
	protected override IInputEditorElement GetEditorElement()
	{
		// A new PlainTextBoxElement is created on each call and kept in _textBoxElement, replacing
		// any earlier one.
		_textBoxElement = new PlainTextBoxElement(this);
		return _textBoxElement;
	}
	#endregion Implementation
}
#endregion TextEditor

#endregion
