using System;
using C1.Win.Input;
using C1.Win.Input.Base.Views;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.Input.Styles;
using C1.Win.Themes;

#region InvalidatingTextBoxElement
/// <summary>
/// NumericEdit element.<para>For internal use only.</para>
/// </summary>
internal class InvalidatingTextBoxElement : InputTextBoxElement
{
	/// <summary>
	/// Creates a new instance of InvalidatingTextBoxElement.
	/// </summary>
	public InvalidatingTextBoxElement(ITextBoxBaseView owner)
		: base(owner)
	{
	}

	protected override TextBox CreateTextBoxControl()
	{
		return new NumericUpDownEditor();
	}

	/// <summary>
	/// Invalidates the element when the text changes.
	/// </summary>
	/// <param name="e">An EventArgs that contains the event data.</param>
	public override void OnTextChanged(EventArgs e)
	{
		base.OnTextChanged(e);

		// Redraws on every text change so the negative-colour style is re-evaluated as the sign
		// changes.
		Invalidate();
	}

}
#endregion
#region NumericEditor
/// <summary>
/// NumericEdit view element. <para>For internal use only.</para>
/// </summary>
internal class NumericEditor : InputEditorViewBase2
{
	#region Fields
	InputTextBoxElement _numericEdit;
	Color _negativeColor = Color.Empty;
	#endregion Fields

	#region Constructors


	/// <summary>
	/// Creates a new instance of NumericEditor.
	/// </summary>
	public NumericEditor()
		: base(new ButtonsSettings(true, false, false, false))
	{
	}

	#region Properties
	/// <summary>
	/// Indicating whether the current value is negative or not.
	/// </summary>
	public bool IsNegative
	{
		get
		{
			// Negative means the trimmed text starts with a minus sign: " -5" counts, "5-" does
			// not. GetEditorElement must have run first.
			return _numericEdit.TextBox.Text.Trim().StartsWith("-");
		}
	}

	public override void ApplyStyle(BaseStyle baseStyle)
	{
		base.ApplyStyle(baseStyle);

		NumericEditStyles styles = baseStyle as NumericEditStyles;
		Style.Name = "NumericEdit";
		// baseStyle must be a NumericEditStyles; with any other type, styles is null and this line
		// throws.
		_negativeColor = styles.NegativeColor;
	}

	#endregion Properties
	#endregion Constructors


	#region Implementation
	protected override IInputEditorElement GetEditorElement()
	{
		_numericEdit = new InvalidatingTextBoxElement(this);
		return _numericEdit;
	}

	protected override bool UpdateStyle(C1.Framework.DynamicStyle dynamicStyle, C1.Framework.Element element)
	{
		if (dynamicStyle.Name == "NumericEdit")
		{
			// Back brush and border always come from the "TextBox" style; only the fore colour can
			// differ.
			C1.Framework.Style parentStyle = GetActualStyle("TextBox");
			dynamicStyle.BackBrushProvider = parentStyle.BackBrushProvider;
			// Color.Empty means no negative colour is set, so the TextBox fore colour is always
			// used.
			if (!_negativeColor.IsEmpty)
			{
				if (IsNegative)
					dynamicStyle.ForeColor = _negativeColor;
				else
					dynamicStyle.ForeColor = parentStyle.ForeColor;
			}
			else
				dynamicStyle.ForeColor = parentStyle.ForeColor;

			dynamicStyle.Border = parentStyle.Border;
			dynamicStyle.BorderBrush = parentStyle.BorderBrush;
			return true;
		}
		return base.UpdateStyle(dynamicStyle, element);
	}

	#endregion Implementation
}
#endregion NumericEditor
