/*
 * Edits a decimal inside a ribbon item by taking every keystroke itself instead of letting the
 * TextBox edit freely. Keys and pasted or assigned text go through HandleChar to InsertDigit,
 * ToggleSign, BeginFraction, BeginExponent or Backspace. Each of these changes the digit strings
 * held in `parts`, reloads `number` from them, and then calls CompleteEdit, which rebuilds the
 * text with UpdateText and puts the caret back with PlaceCaret. UpdateText also builds `textMask`,
 * which has one class character for each text character. LocateCaret and PlaceCaret use it to
 * convert between the TextBox selection and a (caretRegion, caretOffset) pair that ignores
 * separators and literals. committedValue and committedEmpty hold the last accepted value:
 * GetIconSet commits the edit, CancelEdit restores it, and ImageCell flags edits that are not yet
 * committed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using C1.Framework;
using C1.Win.Ribbon;


/// <summary>
/// Ribbon element owned by a RibbonNumericBox (the constructor takes one). It lays out an optional
/// image, a label and a boxed editor with spin buttons, and it reports value changes back to the
/// owner through SetValueInternal and BindElement.
/// </summary>
internal class NumericBoxElement: RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	/// <summary>
	/// Class characters written into textMask, one for each character of the displayed text.
	/// LiteralMask covers everything that is not an editable digit, a decimal separator or an
	/// exponent prefix: group separators, signs, symbols and pattern literals.
	/// </summary>
	private const char IntegerDigitMask = '1';
	private const char FractionDigitMask = '2';
	private const char ExponentPrefixMask = '3';
	private const char ExponentDigitMask = '4';
	private const char DecimalSeparatorMask = '5';
	private const char LiteralMask = '0';

	private RibbonTextElement labelElement;
	private ComboTextBoxElement textBoxElement;
	private ComboPanelElement outerPanel;
	private ComboTextElement textPanel;
	private C1.Framework.DockPanel spinPanel;
	private RibbonRepeatButton spinUpButton;
	private RibbonRepeatButton spinDownButton;
	private C1.Framework.RowPanel spinUpArrow;
	private C1.Framework.RowPanel spinDownArrow;
	/// <summary>
	/// The XView whose tooltip currently holds an entry for the inner TextBox. It is kept so that
	/// the entry can be cleared when the TextBox moves to another host or the tooltip is changed.
	/// </summary>
	private XView tooltipHost;
	private System.Windows.Forms.HorizontalAlignment textAlignment;
	/// <summary>
	/// Defaults are minimum 0, maximum 100 and increment 1. Neither setter checks that minimum
	/// stays at or below maximum.
	/// </summary>
	private decimal minimum;
	private System.Globalization.NumberFormatInfo numberFormat;
	/// <summary>
	/// Parsed positive and negative sections of the format. currentFormat always refers to one of
	/// these two, chosen by the sign of the value or by a pending sign.
	/// </summary>
	private ItemSource positiveFormat;
	private ItemSource negativeFormat;
	/// <summary>
	/// `number` is the value being edited. `parts` holds its integer digits in Caption, fraction
	/// digits in Tooltip and exponent digits in Description, plus flags for a pending sign on an
	/// empty box (IsOpen) and a negative exponent (IsHot).
	/// </summary>
	private DigitDecimal number;
	private ItemState parts;
	private ItemSource currentFormat;
	/// <summary>
	/// Caret position that does not depend on separators. For Integer and Exponent, caretOffset
	/// counts the digits of that part to the right of the caret. For Fraction, it counts the
	/// fraction digits to its left.
	/// </summary>
	private CaretRegion caretRegion;
	private int caretOffset;
	/// <summary>
	/// Last committed state. OnEditGotFocus snapshots it, GetIconSet advances it and CancelEdit
	/// restores the display from it.
	/// </summary>
	private decimal committedValue;
	private int labelMargin;
	private bool committedEmpty;
	/// <summary>
	/// Set by KeyDown for the keypad decimal key, which starts the fraction by itself. This stops
	/// the character from the following KeyPress from calling BeginFraction a second time.
	/// </summary>
	private bool decimalKeyPressed;
	/// <summary>
	/// Exposed as ImageCell. It is true while the display holds an edit or a clamp that has not
	/// been committed yet, and Return, Escape and losing focus check it.
	/// </summary>
	private bool modified;
	private C1.Framework.RowPanel imagePanel;
	private string itemName = string.Empty;
	private decimal maximum = 100m;
	private decimal increment = decimal.One;
	private string format = string.Empty;
	/// <summary>
	/// A value of -1 for the pattern fields means the current culture's pattern is kept;
	/// ApplyFormat only applies values of zero or more.
	/// </summary>
	private int formatDigits = -1;
	private string currencySymbol = string.Empty;
	private int positivePattern = -1;
	private int negativePattern = -1;
	/// <summary>
	/// Parallel to the TextBox text: one class character for each text character, rebuilt by
	/// UpdateText every time the text is rebuilt.
	/// </summary>
	private string textMask = string.Empty;
	/// <summary>
	/// -1 means the label sizes itself; ShortcutKeys reports -1 whenever the label has AutoWidth.
	/// </summary>
	private int labelWidth = -1;

	/// <summary>
	/// Clones the culture's NumberFormatInfo to get a writable copy, so that later overrides of
	/// currency symbol and patterns never touch the culture's own instance.
	/// </summary>
	internal NumericBoxElement(C1.Win.Ribbon.RibbonNumericBox control) : base(control)
	{
		base.Focusable = true;
		numberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
		positiveFormat = new ItemSource(this, false);
		negativeFormat = new ItemSource(this, true);
		currentFormat = positiveFormat;
		parts = new ItemState();
		number = new DigitDecimal();
	}
	/// <summary>
	/// Builds the element tree. The outer panel holds a text panel with the TextBox and the spin
	/// panel (up button docked at the top, down button at the bottom). This element holds the
	/// image, the label and the outer panel. The label stays hidden until Label gets a non-empty
	/// value.
	/// </summary>
	protected override void Initialize()
	{
		base.Initialize();
		labelElement = new RibbonTextElement(null);
		textBoxElement = new ComboTextBoxElement(this);
		spinPanel = new UpDownDockPanel(this);
		spinUpButton = new RibbonRepeatButton(this, "More");
		spinDownButton = new RibbonRepeatButton(this, "Less");
		spinUpArrow = new C1.Framework.RowPanel();
		spinDownArrow = new C1.Framework.RowPanel();
		spinPanel.AddChild(spinUpButton, System.Windows.Forms.DockStyle.Top);
		spinPanel.AddChild(spinDownButton, System.Windows.Forms.DockStyle.Bottom);
		spinUpButton.Children.Add(spinUpArrow);
		spinDownButton.Children.Add(spinDownArrow);
		textPanel = new ComboTextElement(this);
		textPanel.Children.Add(textBoxElement);
		textPanel.Children.Add(spinPanel);
		textBoxElement.MaxWidth = 60;
		outerPanel = new ComboPanelElement(this);
		outerPanel.Children.Add(textPanel);
		Children.Add(base.TextImageRelation2);
		Children.Add(labelElement);
		Children.Add(outerPanel);
		labelElement.Visible = false;
		TextBox h = textBoxElement.TextBox;
		h.TextChanged += new System.EventHandler(OnEditTextChanged);
		h.GotFocus += new System.EventHandler(OnEditGotFocus);
		h.LostFocus += new System.EventHandler(OnEditLostFocus);
		h.KeyDown += new System.Windows.Forms.KeyEventHandler(OnEditKeyDown);
		h.KeyUp += new System.Windows.Forms.KeyEventHandler(OnEditKeyUp);
		h.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnEditKeyPress);
		h.MouseDown += new System.Windows.Forms.MouseEventHandler(OnEditMouseDown);
		h.MouseUp += new System.Windows.Forms.MouseEventHandler(OnEditMouseUp);
		h.ParentChanged += new System.EventHandler(OnEditParentChanged);
		// Both repeat buttons get the same delay and interval. AccessKey and UserData later change
		// these values on both buttons together.
		spinUpButton.Delay = 500;
		spinUpButton.Interval = 150;
		spinUpButton.Click += new System.EventHandler(OnSpinUpClick);
		spinDownButton.Delay = 500;
		spinDownButton.Interval = 150;
		spinDownButton.Click += new System.EventHandler(OnSpinDownClick);
	}

	public override bool CanBeAddedToQat
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Mnemonic activation focuses the editor and selects all of its text, and returns true to
	/// report that the mnemonic was handled.
	/// </summary>
	bool C1.Framework.IMnemonicElement.HandleMnemonic()
	{
		textBoxElement.FocusAndSelectAll();
		return true;
	}
	string RibbonItemInfo.GetText()
	{
		return GetToolTipText();
	}
	Point RibbonItemInfo.GetLocation(Size size, Rectangle bounds)
	{
		return GetAnchorPoint(size, bounds);
	}
	/// <summary>
	/// Focuses the editor and selects all of its text, and has no drop-down to return.
	/// </summary>
	DropDownResult RibbonItemInfo.GetHost()
	{
		textBoxElement.FocusAndSelectAll();
		return null;
	}
	internal string ContentElement
	{
		get
		{
			return itemName;
		}
		set
		{
			itemName = value;
		}
	}
	internal override string GetNameText()
	{
		return itemName;
	}
	internal override string GetCaptionText()
	{
		return Label;
	}
	bool IRibbonComboHost.Focused
	{
		get
		{
			return base.Focused;
		}
	}
	C1.Win.Ribbon.RibbonItem IRibbonComboHost.RibbonItem
	{
		get
		{
			return (C1.Win.Ribbon.RibbonItem)RibbonItem;
		}
	}
	internal ComboTextBoxElement TextImageRelation2
	{
		get
		{
			return textBoxElement;
		}
	}
	internal RibbonRepeatButton ItemKey
	{
		get
		{
			return spinUpButton;
		}
	}
	internal RibbonRepeatButton CloseButton
	{
		get
		{
			return spinDownButton;
		}
	}
	internal RibbonTextElement MainButton
	{
		get
		{
			return labelElement;
		}
	}
	internal bool ImageCell
	{
		get
		{
			return modified;
		}
		set
		{
			modified = value;
		}
	}
	internal System.Windows.Forms.TextBox ButtonOffsetX
	{
		get
		{
			return textBoxElement.TextBox;
		}
	}
	internal bool ButtonOffsetY
	{
		get
		{
			return textBoxElement.IsReadOnly;
		}
		set
		{
			textBoxElement.IsReadOnly = value;
		}
	}
	internal override string ToolTip
	{
		get
		{
			return base.ToolTip;
		}
		set
		{
			// The inner TextBox's tooltip is registered with the host XView's tooltip component.
			// If the host changed, the entry on the old host is removed first. tooltipHost is kept
			// only while the tooltip text is non-empty.
			if (ToolTip != value)
			{
				base.ToolTip = value;
				// Update custom tooltip
				XView host = HostControl as XView;
				if (!object.ReferenceEquals(host, tooltipHost) && tooltipHost != null)
				{
					if (tooltipHost.ShowToolTips)
					{
						tooltipHost.EffectiveTooltip.SetToolTipInt(ButtonOffsetX, null);
					}
					tooltipHost = null;
				}
				if (host != null && host.ShowToolTips)
				{
					host.EffectiveTooltip.SetToolTipInt(ButtonOffsetX, value);
					if (!string.IsNullOrEmpty(value))
						tooltipHost = host;
					else
						tooltipHost = null;
				}
			}
		}
	}

	/// <summary>
	/// Returns the raw TextBox text, separators and symbols included.
	/// </summary>
	internal string Text
	{
		get
		{
			return ButtonOffsetX.Text;

		}
		set
		{
			// The setter replays each character through HandleChar exactly as typed input, so
			// characters HandleChar has no branch for, such as group separators, are dropped.
			// SuppressNotify stays on during the replay, so the per-character rebuilds do not call
			// BindElement.
			bool suppress = base.SuppressNotify;
			base.SuppressNotify = true;
			// The format is parsed again first when it depends on the culture, so the characters
			// are read against the current culture's separators.
			if (currentFormat.DependsOnCulture)
			{
				ApplyFormat();
			}
			decimalKeyPressed = false;
			ResetNumber();
			for (int i = 0; i < value.Length; i++)
			{
				HandleChar(value[i]);
			}
			base.SuppressNotify = suppress;
		}
	}
	/// <summary>
	/// Text alignment for the editor; ApplyStyle2 reads it when it picks the BoxText style.
	/// </summary>
	internal System.Windows.Forms.HorizontalAlignment ShortcutText
	{
		get
		{
			return textAlignment;
		}
		set
		{
			if (textAlignment != value)
			{
				textAlignment = value;
				base.RefreshStyle();
			}
		}
	}
	internal string Label
	{
		get
		{
			return labelElement.Text;
		}
		set
		{
			// The label's visibility follows whether it has text. ComputeSizing may hide it again
			// for small group sizing.
			if (labelElement.Text != value)
			{
				labelElement.Text = value;
				labelElement.Visible = value.Length > 0;
				base.RefreshStyle();
			}
		}
	}
	/// <summary>
	/// Fixed label width in logical units, converted to device units on assignment.
	/// RescaleConstantsForDpi converts it again when the DPI changes.
	/// </summary>
	internal int ShortcutKeys
	{
		get
		{
			if (!labelElement.AutoWidth)
			{
				return labelWidth;
			}
			return -1;
		}
		set
		{
			if (labelWidth != value)
			{
				labelWidth = value;
				labelElement.Width = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(value);
				RefreshIfVisible();
			}
		}
	}
	internal int LabelMargin
	{
		get
		{
			return labelMargin;
		}
		set
		{
			if (labelMargin != value)
			{
				labelMargin = value;
				RefreshIfVisible();
			}
		}
	}
	/// <summary>
	/// Reads and writes the TextBox element's MaxWidth, which Initialize sets to 60.
	/// </summary>
	internal int EditorHeight
	{
		get
		{
			return textBoxElement.MaxWidth;
		}
		set
		{
			if (textBoxElement.MaxWidth != value)
			{
				textBoxElement.MaxWidth = value;
				RefreshIfVisible();
			}
		}
	}
	internal string EditorCaption
	{
		get
		{
			return textBoxElement.EditText;
		}
		set
		{
			textBoxElement.EditText = value;
		}
	}
	internal decimal Value
	{
		// The getter goes through number.ToDecimal.
		get
		{
			return number.ToDecimal();
		}
		// The setter records the value as committed and clears the pending-edit flag before it
		// updates the display. It does not clamp to Minimum or Maximum, and it leaves the text
		// alone when it already shows this value.
		set
		{
			committedValue = value;
			committedEmpty = false;
			ImageCell = false;
			if (IsEmpty || value != Value)
			{
				SetValue(value, false, false);
			}
		}
	}
	internal bool IsEmpty
	{
		get
		{
			return number.IsEmpty;
		}
		set
		{
			// Assigning true empties the display and marks empty as committed. Assigning false
			// changes neither the display nor committedEmpty.
			committedEmpty |= value;
			if (value && !IsEmpty)
			{
				SetValue(decimal.Zero, true, false);
			}
		}
	}
	internal decimal Minimum
	{
		get
		{
			return minimum;
		}
		// Raising Minimum above the current value clamps the value up with error set, which marks
		// it as an uncommitted edit that is committed on the next Return or loss of focus.
		set
		{
			minimum = value;
			if (!IsEmpty && Value < value)
			{
				SetValue(value, false, true);
			}
		}
	}
	internal decimal Maximum
	{
		get
		{
			return maximum;
		}
		// Lowering Maximum below the current value clamps it down the same way, leaving it pending
		// until commit.
		set
		{
			maximum = value;
			if (!IsEmpty && Value > value)
			{
				SetValue(value, false, true);
			}
		}
	}
	/// <summary>
	/// The step used by Increment and Decrement, and so by the spin buttons and the Up and Down
	/// keys.
	/// </summary>
	internal decimal ControlStyle
	{
		get
		{
			return increment;
		}
		set
		{
			increment = value;
		}
	}
	/// <summary>
	/// Format string. It is parsed at once unless the owning item is still initializing.
	/// </summary>
	internal string PopupScopeNode
	{
		get
		{
			return format;
		}
		set
		{
			format = value;
			if (!RibbonItem.Initializing)
			{
				ApplyFormat();
			}
		}
	}
	/// <summary>
	/// Stored with the same rule: ApplyFormat runs at once unless the owning item is initializing.
	/// ApplyFormat itself does not read this field.
	/// </summary>
	internal int IsRightToLeft
	{
		get
		{
			return formatDigits;
		}
		set
		{
			formatDigits = value;
			if (!RibbonItem.Initializing)
			{
				ApplyFormat();
			}
		}
	}
	/// <summary>
	/// Currency symbol override, applied in ApplyFormat when non-empty. This setter defers while
	/// the owner IsSuspended, not while it is Initializing.
	/// </summary>
	internal string OwnerRibbon
	{
		get
		{
			return currencySymbol;
		}
		set
		{
			currencySymbol = value;
			if (!((C1.Win.Ribbon.RibbonItem)NumericBox).IsSuspended)
			{
				ApplyFormat();
			}
		}
	}
	/// <summary>
	/// Positive pattern index. Values 0 to 3 go to both CurrencyPositivePattern and
	/// PercentPositivePattern.
	/// </summary>
	internal int OwnerTab
	{
		get
		{
			return positivePattern;
		}
		set
		{
			positivePattern = value;
			if (!((C1.Win.Ribbon.RibbonItem)NumericBox).IsSuspended)
			{
				ApplyFormat();
			}
		}
	}
	/// <summary>
	/// Negative pattern index. ApplyFormat applies it to each NumberFormatInfo property only within
	/// that property's range.
	/// </summary>
	internal int OwnerGroup
	{
		get
		{
			return negativePattern;
		}
		set
		{
			negativePattern = value;
			if (!RibbonItem.Initializing)
			{
				ApplyFormat();
			}
		}
	}
	/// <summary>
	/// Only resets the fields; the format is not parsed again until ApplyFormat next runs.
	/// </summary>
	internal void ResetPatterns()
	{
		positivePattern = -1;
		negativePattern = -1;
	}
	/// <summary>
	/// The getter reads the up button, and the setter writes both buttons so that they stay equal.
	/// </summary>
	internal int AccessKey
	{
		get
		{
			return spinUpButton.Delay;
		}
		set
		{
			spinUpButton.Delay = value;
			spinDownButton.Delay = value;
		}
	}
	internal int UserData
	{
		get
		{
			return spinUpButton.Interval;
		}
		set
		{
			spinUpButton.Interval = value;
			spinDownButton.Interval = value;
		}
	}
	/// <summary>
	/// Returns the live instance. ApplyFormat replaces it with a fresh clone each time, so a
	/// reference kept across format changes goes stale.
	/// </summary>
	internal NumberFormatInfo IsShown
	{
		get
		{
			return numberFormat;
		}
	}
	/// <summary>
	/// Raises SpinButtonClick with +1 first. A handler can set Handled to stop the step; otherwise
	/// the step applies only if TryFocusTextBox succeeds.
	/// </summary>
	internal void SpinUp()
	{
		C1.Win.Ribbon.SpinButtonClickEventArgs e = new C1.Win.Ribbon.SpinButtonClickEventArgs(1);
		NumericBox.RaiseSpinButtonClick(e);
		if (!e.Handled && TryFocusTextBox(ButtonOffsetX))
		{
			Increment();
		}
	}
	/// <summary>
	/// Same as SpinUp, with -1 and Decrement.
	/// </summary>
	internal void SpinDown()
	{
		C1.Win.Ribbon.SpinButtonClickEventArgs e = new C1.Win.Ribbon.SpinButtonClickEventArgs(-1);
		NumericBox.RaiseSpinButtonClick(e);
		if (!e.Handled && TryFocusTextBox(ButtonOffsetX))
		{
			Decrement();
		}
	}
	/// <summary>
	/// Focus on the element is forwarded to the inner TextBox, which receives all keyboard input.
	/// </summary>
	public override void OnGotFocus(EventArgs a)
	{
		base.OnGotFocus(a);
		textBoxElement.TextBox.Focus();
	}
	internal override Element VisualElement
	{
		get
		{
			return outerPanel;
		}
	}
	/// <summary>
	/// Only a value of true does anything, and what it does is repaint; false leaves the element
	/// unchanged.
	/// </summary>
	internal override void SetHotState(bool a)
	{
		if (textBoxElement != null)
		{
			if (a)
			{
				Invalidate();
			}
		}
	}
	/// <summary>
	/// The label is shown unless the sizing has the SmallToCG bit and SizingSupport is zero. While
	/// the label is hidden, its text becomes the tooltip, and base.ShortcutKeys records that the
	/// tooltip was generated. When the label comes back, only a generated tooltip is cleared; a
	/// tooltip that was set explicitly is kept.
	/// </summary>
	internal override bool ComputeSizing(GroupSizing sizing, XStyleSet styles)
	{
		bool showLabel = (sizing & GroupSizing.SmallToCG) == 0 || SizingSupport != 0;
		labelElement.Visible = (showLabel && Label.Length > 0);
		if (showLabel)
		{
			if (base.ShortcutKeys)
			{
				ToolTip = String.Empty;
				base.ShortcutKeys = false;
			}
		}
		else if (base.ShortcutKeys || ToolTip.Length == 0)
		{
			ToolTip = RibbonTextHelper.CreateTooltip(Label);
			base.ShortcutKeys = true;
		}
		C1.Framework.Style style = outerPanel.Style;
		// Left margin between label and box, applied only while the label is shown and written
		// only when it differs, so the panel is marked dirty just on a real change.
		C1.Framework.Thickness margins = showLabel ? new C1.Framework.Thickness(((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(this.labelMargin), 0, 0, 0) : C1.Framework.Thickness.Empty;
		if (style != null && style.Margins.Left != margins.Left)
		{
			style.Margins = margins;
			outerPanel.SetDirty();
		}
		return true;
	}
	/// <summary>
	/// Maps style names to colors for the current state. Text styles pass their color through
	/// UpdatingItemStyleEventArgs and RaiseUpdatingItemStyle, so a handler can replace it before it
	/// is applied. Names not listed return false.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element element)
	{
		UpdatingItemStyleEventArgs e = new UpdatingItemStyleEventArgs(RibbonItem as C1.Win.Ribbon.RibbonItem);
		e.IsEnabled = IsEnabled;
		C1.Win.Ribbon.RibbonStyle rb = ((XStyleSet)style.Owner).RibbonStyle;
		C1.Win.Ribbon.StyleColorSet cs = rb.ColorSet;
		switch (style.Name)
		{
			case "ButtonImage":
			case "ButtonImageFlip":
			case "InnerButtonImage":
			case "InnerButtonImageFlip":
				style.ForeColor = cs[C1.Win.Ribbon.StyleColor.Text];
				return true;
			case "QatButtonImage":
			case "QatButtonImageFlip":
				if (IsInTopToolBarOrBelow)
				{
					style.ForeColor = cs[C1.Win.Ribbon.StyleColor.FormActiveTitleText];
				}
				else
				{
					style.ForeColor = cs[IsInSpecialPanel ? C1.Win.Ribbon.StyleColor.QuickAccessBarText : C1.Win.Ribbon.StyleColor.QuickAccessDropTargetText];
				}
				return true;
			case "OuterButtonImage":
			case "OuterButtonImageFlip":
				style.ForeColor = cs[C1.Win.Ribbon.StyleColor.StatusBarText];
				return true;
			case "OuterText":
			case "OuterTextWithHotKey":
				if (!IsEnabled)
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.StatusBarDisabledText];
				}
				else
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.StatusBarText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
				style.ForeColor = e.ForeColor;
				return true;
			case "NormalText":
				if (!IsEnabled)
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.DisabledText];
				}
				else
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.Text];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
				style.ForeColor = e.ForeColor;
				return true;
			case "ConfigText":
				if (!IsEnabled)
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.ToolBarDisabledText];
				}
				else
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.ToolBarText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
				style.ForeColor = e.ForeColor;
				return true;
			case "QatText":
				if (IsInTopToolBarOrBelow)
				{
					e.ForeColor = cs[IsEnabled ? C1.Win.Ribbon.StyleColor.FormActiveTitleText : C1.Win.Ribbon.StyleColor.FormActiveTitleDisabledText];
				}
				else if (!IsEnabled)
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.FormItemDisabledText];
				}
				else
				{
					e.ForeColor = cs[C1.Win.Ribbon.StyleColor.FormItemText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
				style.ForeColor = e.ForeColor;
				return true;
			// Editor border. TextImageRelation2 on the XRibbonElement side is set by
			// OnEditGotFocus and cleared by OnEditLostFocus. A focused box gets the focused
			// border, 2 units thick with BoxBoldBorder. When base.ButtonOffsetX is set (the
			// image-panel layout), this happens only while the element is hot; otherwise the hot
			// or plain border applies.
			case "UpDownOuterPanel":
				style.Border = (C1.Framework.Thickness)((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
				if (!IsEnabled)
				{
					style.BorderBrush = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxDisabledBorder);
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxDisabledBackground);
				}
				else
				{
					if (((XRibbonElement)this).TextImageRelation2)
					{
						if (!base.ButtonOffsetX || base.IsHot)
						{
							style.Border = (C1.Framework.Thickness)((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
							rb.FlagSet[C1.Win.Ribbon.StyleFlag.BoxBoldBorder] ? 2 : 1);
							style.BorderBrush = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
							style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxBackground);
							return true;
						}
					}
					if (outerPanel.IsHot && !((XRibbonElement)this).TextImageRelation2)
					{
						style.BorderBrush = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxHotBorder);
						style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxBackground);
					}
					else
					{
						style.BorderBrush = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxBorder);
						style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxBackground);
					}
				}
				return true;
			case "BoxText":
				if (!IsEnabled)
				{
					e.ForeColorEditor = cs[C1.Win.Ribbon.StyleColor.BoxDisabledText];
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxDisabledBackground);
				}
				else
				{
					e.ForeColorEditor = cs[C1.Win.Ribbon.StyleColor.BoxText];
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxBackground);
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
				style.ForeColor = e.ForeColorEditor;
				return true;
			// With focus and a bold border, the hot spin panel draws the focused color on its top,
			// right and bottom, with no left border.
			case "SpinPanel":
				if (spinPanel.IsEnabled && spinPanel.IsHot)
				{
					if (((XRibbonElement)this).TextImageRelation2 && !base.ButtonOffsetX && rb.FlagSet[C1.Win.Ribbon.StyleFlag.BoxBoldBorder])
					{
						style.Border = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 1, 1, 1);
						style.BorderTop = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
						style.BorderRight = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
						style.BorderBottom = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
					}
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxHotBorder);
				}
				return true;
			// Background precedence for the up button is disabled, then pressed, then hot, then
			// normal. The edge borders continue the focused outline around the button.
			case "SpinUpButton":
				if (!spinUpButton.IsEnabled)
				{
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxDisabledBackground);
				}
				else if (spinUpButton.IsPressed)
				{
					style.BackBrushProvider = rb.BrushSet.CreateProvider(C1.Win.Ribbon.StyleBrush.Pressed);
				}
				else if (spinUpButton.IsHot)
				{
					style.BackBrushProvider = rb.BrushSet.CreateProvider(C1.Win.Ribbon.StyleBrush.Hot);
				}
				else
				{
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxBackground);
				}
				if (((XRibbonElement)this).TextImageRelation2 && !base.ButtonOffsetX && rb.FlagSet[C1.Win.Ribbon.StyleFlag.BoxBoldBorder])
				{
					style.Border = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 1, 1, 0);
					style.BorderTop = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
					style.BorderRight = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
				}
				return true;
			// Same precedence as the up button. Its right and bottom edges carry the focused
			// outline.
			case "SpinDownButton":
				if (!spinDownButton.IsEnabled)
				{
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxDisabledBackground);
				}
				else if (spinDownButton.IsPressed)
				{
					style.BackBrushProvider = rb.BrushSet.CreateProvider(C1.Win.Ribbon.StyleBrush.Pressed);
				}
				else if (spinDownButton.IsHot)
				{
					style.BackBrushProvider = rb.BrushSet.CreateProvider(C1.Win.Ribbon.StyleBrush.Hot);
				}
				else
				{
					style.BackBrushProvider = cs.CreateProvider(C1.Win.Ribbon.StyleColor.BoxBackground);
				}
				if (((XRibbonElement)this).TextImageRelation2 && !base.ButtonOffsetX && rb.FlagSet[C1.Win.Ribbon.StyleFlag.BoxBoldBorder])
				{
					style.Border = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 0, 1, 1);
					style.BorderRight = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
					style.BorderBottom = cs.GetBrush(C1.Win.Ribbon.StyleColor.BoxFocusedBorder);
				}
				return true;
			// The arrow glyph is tinted by the same disabled, pressed, hot, normal order as its
			// button.
			case "SpinUpArrow":
				style.BackImage = rb.GlyphSet.GetColored(C1.Win.Ribbon.StyleGlyph.SmallArrowUp, cs[!spinUpButton.IsEnabled ? C1.Win.Ribbon.StyleColor.BoxTextButtonDisabled : spinUpButton.IsPressed ? C1.Win.Ribbon.StyleColor.BoxTextButtonPressed : spinUpButton.IsHot ? C1.Win.Ribbon.StyleColor.BoxTextButtonHot : C1.Win.Ribbon.StyleColor.BoxTextButton], false);
				return true;
			case "SpinDownArrow":
				style.BackImage = rb.GlyphSet.GetColored(C1.Win.Ribbon.StyleGlyph.SmallArrowDown, cs[!spinDownButton.IsEnabled ? C1.Win.Ribbon.StyleColor.BoxTextButtonDisabled : spinDownButton.IsPressed ? C1.Win.Ribbon.StyleColor.BoxTextButtonPressed : spinDownButton.IsHot ? C1.Win.Ribbon.StyleColor.BoxTextButtonHot : C1.Win.Ribbon.StyleColor.BoxTextButton], false);
				return true;
		}
		return false;
	}
	/// <summary>
	/// Chooses styles and height by placement: hidden in the backstage layout (zero width), top or
	/// bottom toolbar, menu, group or toolbar, status bar, or Quick Access Toolbar. It then passes
	/// the remaining height down through the nested panels.
	/// </summary>
	internal override void ApplyStyle2(XStyleSet styles)
	{
		C1.Win.Ribbon.RibbonStyle rb = styles.RibbonStyle;
		outerPanel.Height = -1;
		C1.Framework.Style _boxtext = styles[C1.Win.Ribbon.XComboEditStyles.BoxText];
		// Only center and right alignment clone the BoxText style, so that the shared style object
		// is never changed. Left alignment uses the shared style as it is.
		if (textAlignment == System.Windows.Forms.HorizontalAlignment.Center)
		{
			_boxtext = _boxtext.Clone();
			_boxtext.HorizontalAlignment = C1.Framework.Alignment.Center;
		}
		else if (textAlignment == System.Windows.Forms.HorizontalAlignment.Right)
		{
			_boxtext = _boxtext.Clone();
			_boxtext.HorizontalAlignment = C1.Framework.Alignment.Right;
		}
		textBoxElement.Style = _boxtext;
		spinUpArrow.Style = styles[C1.Win.Ribbon.XComboEditStyles.SpinUpArrow];
		spinUpArrow.Size = spinUpArrow.Style.Inflate(rb.GlyphSet.GetSize(C1.Win.Ribbon.StyleGlyph.SmallArrowUp));
		spinDownArrow.Style = styles[C1.Win.Ribbon.XComboEditStyles.SpinDownArrow];
		spinDownArrow.Size = spinDownArrow.Style.Inflate(rb.GlyphSet.GetSize(C1.Win.Ribbon.StyleGlyph.SmallArrowDown));
		// Default height of 20 logical units, used when none of the placement branches below sets
		// one.
		int height = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(20);
		bool inGroup = IsInGroup;
		base.AutoWidth = true;
		// Hidden and not collapsed: the width is zeroed and nothing below runs, so heights and
		// panel styles keep their previous values.
		if (IsHiddenInBackstageLayout && !base.IsCollapsed)
		{
			if (base.ButtonOffsetX)
			{
				HideImagePanel();
			}
			Width = 0;
			return;
		}
		if (IsInTopOrBottomToolBar)
		{
			if (base.ButtonOffsetX)
			{
				HideImagePanel();
			}
			UpdateImages(rb, C1.Win.Ribbon.StyleImagePalette.FormItem);
			height = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
(rb.ConstSet[C1.Win.Ribbon.StyleConst.QatItemHeight]));
			labelElement.Style = styles[C1.Win.Ribbon.XQatStyles.QatText];
			labelElement.Height = labelElement.Style.InflateHeight(styles.TextHeight);
			base.TextImageRelation2.Style = styles[base.IsFlipped ? C1.Win.Ribbon.XQatStyles.QatButtonImageFlip : C1.Win.Ribbon.XQatStyles.QatButtonImage];
			((XRibbonElement)this).OnSizingChanged();
		}
		else if (IsInsideMenu)
		{
			// Only the menu layout puts the image inside its own RowPanel. The other branches
			// switch back only when base.ButtonOffsetX shows that the image panel is present.
			if (!base.ButtonOffsetX)
			{
				ShowImagePanel();
			}
			UpdateImages(rb, C1.Win.Ribbon.StyleImagePalette.RibbonItem);
			labelElement.Style = styles[C1.Win.Ribbon.XCommonStyles.NormalText];
			int imagesize = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
			height = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
(rb.ConstSet[C1.Win.Ribbon.StyleConst.SmallItemHeight]));
			labelElement.Height = labelElement.Style.InflateHeight(styles.TextHeight);
			ImagePanel.Visible = true;
			ImagePanel.Style = styles[C1.Win.Ribbon.XMenuStyles.MenuImageCell];
			ImagePanel.Size = ImagePanel.Style.Inflate(imagesize, imagesize);
			base.TextImageRelation2.Style = styles[base.IsFlipped ? C1.Win.Ribbon.XCommonStyles.ButtonImageFlip : C1.Win.Ribbon.XCommonStyles.ButtonImage];
			((XRibbonElement)this).OnSizingChanged();
		}
		else if (inGroup || IsInToolBar)
		{
			if (!IsInConfigToolBar && IsHiddenInBackstageLayout)
			{
				if (base.ButtonOffsetX)
				{
					HideImagePanel();
				}
				UpdateImages(rb, C1.Win.Ribbon.StyleImagePalette.RibbonItem);
				labelElement.Style = styles[C1.Win.Ribbon.XCommonStyles.NormalText];
				// Medium item height, reduced by twice the SimplifiedEditPadding constant.
				height = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
(rb.ConstSet[C1.Win.Ribbon.StyleConst.MediumItemHeight]));
				if (IsHiddenInBackstageLayout)
				{
					height -= 2 * ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
	(rb.ConstSet[C1.Win.Ribbon.StyleConst.SimplifiedEditPadding]));
				}
				labelElement.Height = labelElement.Style.InflateHeight(styles.TextHeight);
				base.TextImageRelation2.Style = styles[base.IsFlipped ? C1.Win.Ribbon.XCommonStyles.ButtonImageFlip : C1.Win.Ribbon.XCommonStyles.ButtonImage];
				ApplyLargeIconSize();
			}
			else
			{
				if (base.ButtonOffsetX)
				{
					HideImagePanel();
				}
				UpdateImages(rb, C1.Win.Ribbon.StyleImagePalette.RibbonItem);
				labelElement.Style = styles[C1.Win.Ribbon.XCommonStyles.NormalText];
				height = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
(rb.ConstSet[C1.Win.Ribbon.StyleConst.SmallItemHeight]));
				labelElement.Height = labelElement.Style.InflateHeight(styles.TextHeight);
				base.TextImageRelation2.Style = styles[base.IsFlipped ? C1.Win.Ribbon.XCommonStyles.ButtonImageFlip : C1.Win.Ribbon.XCommonStyles.ButtonImage];
				((XRibbonElement)this).OnSizingChanged();
			}
		}
		else if (HasStatusBarChild)
		{
			if (base.ButtonOffsetX)
			{
				HideImagePanel();
			}
			UpdateImages(rb, C1.Win.Ribbon.StyleImagePalette.StatusBar);
			height = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
(rb.ConstSet[C1.Win.Ribbon.StyleConst.StatusBarHeight]));
			C1.Win.Ribbon.C1StatusBar sb = RibbonItem.RibbonControl as C1.Win.Ribbon.C1StatusBar;
			if (sb != null && sb.IsActive)
			{
				labelElement.Style = styles[C1.Win.Ribbon.XCommonStyles.OuterTextWithHotKey];
			}
			else
			{
				labelElement.Style = styles[C1.Win.Ribbon.XCommonStyles.OuterText];
			}
			labelElement.Height = labelElement.Style.InflateHeight(styles.TextHeight);
			base.TextImageRelation2.Style = styles[base.IsFlipped ? C1.Win.Ribbon.XCommonStyles.OuterButtonImageFlip : C1.Win.Ribbon.XCommonStyles.OuterButtonImage];
			((XRibbonElement)this).OnSizingChanged();
		}
		else if (IsHostedInQAT)
		{
			if (base.ButtonOffsetX)
			{
				HideImagePanel();
			}
			UpdateImages(rb, C1.Win.Ribbon.StyleImagePalette.FormItem);
			height = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(
(rb.ConstSet[C1.Win.Ribbon.StyleConst.QatItemHeight]));
			// In the Quick Access Toolbar neither image nor label is shown, so the label text is
			// carried by a generated tooltip, just as in ComputeSizing.
			base.TextImageRelation2.Visible = false;
			labelElement.Visible = false;
			if (base.ShortcutKeys || ToolTip.Length == 0)
			{
				ToolTip = RibbonTextHelper.CreateTooltip(Label);
				base.ShortcutKeys = true;
			}
		}
		Height = height;
		// Inside a menu the item grows by the padding and margins of its style on top of the item
		// height.
		if (IsInsideMenu)
		{
			base.Style = styles[C1.Win.Ribbon.XComboEditStyles.MorePaneComboBox];
			Height += base.Style.Padding.Height + base.Style.Margins.Height;
		}
		else
		{
			base.Style = styles[C1.Win.Ribbon.XComboEditStyles.ComboEdit];

		}
		C1.Framework.Style _uddown = styles[C1.Win.Ribbon.XComboEditStyles.UpDownOuterPanel];
		// ComputeSizing, called at the end for grouped items, assigns Margins on outerPanel.Style.
		// The clone keeps that change off the shared style.
		if (inGroup)
		{
			_uddown = _uddown.Clone();
		}
		outerPanel.Style = _uddown;
		// Each nested panel's style takes its border and padding out of the height in turn, and
		// the spin panel gets what is left.
		height = outerPanel.Style.DeflateHeight(height);
		textPanel.Style = styles[C1.Win.Ribbon.XComboEditStyles.UpDownTextPanel];
		height = textPanel.Style.DeflateHeight(height);
		spinPanel.Height = height;
		spinPanel.Style = styles[C1.Win.Ribbon.XComboEditStyles.SpinPanel];
		// The two spin buttons share the rest, minus one device unit. The up button takes the
		// larger half: a height of 17 gives 9 to the up button and 8 to the down button.
		height = spinPanel.Style.DeflateHeight(height) - ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
		spinUpButton.Width = -1;
		spinUpButton.Height = height - (height >> 1);
		spinUpButton.Style = styles[C1.Win.Ribbon.XComboEditStyles.SpinUpButton];
		spinDownButton.Width = -1;
		spinDownButton.Height = height >> 1;
		spinDownButton.Style = styles[C1.Win.Ribbon.XComboEditStyles.SpinDownButton];
		if (inGroup)
		{
			ComputeSizing(base.EffectiveSizing, styles);
		}
	}
	public override Rectangle GetLabelRect(XView hostView)
	{
		// An empty rectangle stands for a hidden label.
		if (!labelElement.Visible)
		{
			return Rectangle.Empty;
		}
		return hostView.GetBounds(labelElement);
	}
	public override Rectangle GetTextRect(XView hostView)
	{
		return hostView.GetBounds(textBoxElement);
	}
	/// <summary>
	/// Clears base.ShortcutText, so the mouse handlers no longer re-select all text on the next
	/// click, and then selects all the text explicitly.
	/// </summary>
	internal override void ClearSelection()
	{
		if (IsEnabled)
		{
			if (!ButtonOffsetX.Focused)
			{
				ButtonOffsetX.Focus();
			}
			base.ShortcutText = false;
			ButtonOffsetX.SelectAll();
		}
	}
	protected override void OnStateChanged(Element.ElementFlags oldState)
	{
		base.OnStateChanged(oldState);
		// UpdateHotState runs only when the IsHot flag actually changed between the old and new
		// state.
		if (IsHot != ((oldState & ElementFlags.IsHot) == ElementFlags.IsHot))
		{
			UpdateHotState();
		}
	}
	/// <summary>
	/// Return and Escape count as input keys only while an edit is pending, which is when they
	/// commit or cancel it. Otherwise the base class decides.
	/// </summary>
	public override bool IsInputKey(Keys keyData)
	{
		if (ImageCell)
		{
			if (keyData == Keys.Return || keyData == Keys.Escape)
			{
				return true;
			}
		}
		return base.IsInputKey(keyData);
	}
	/// <summary>
	/// Parses the format again with notifications off, so the rebuilt text does not call
	/// BindElement.
	/// </summary>
	internal override void ResetState()
	{
		bool suppress = base.SuppressNotify;
		base.SuppressNotify = true;
		ApplyFormat();
		base.SuppressNotify = suppress;
	}
	protected override void RescaleConstantsForDpi(int dpiOld, int dpiNew)
	{
		base.RescaleConstantsForDpi(dpiOld, dpiNew);
		// Only a fixed label width needs converting again; an automatic width is -1 here.
		if (ShortcutKeys > -1)
		{
			labelElement.Width = ((C1.Win.Ribbon.ISupportDpi)RibbonItem).LogicalToDeviceUnits(labelWidth);
		}
	}
	protected override string AccName
	{
		get
		{
			// A non-empty label gives the accessible name; otherwise the base name is used.
			if (Label.Length > 0)
			{
				return RibbonTextHelper.CreateTooltip(Label);
			}
			return base.AccName;
		}
	}
	#region Implementation
	/// <summary>
	/// None means the caret position is not known. PlaceCaret treats it as the end of the exponent
	/// and falls back to the fraction, then the integer, when those parts have nothing to show.
	/// </summary>
	private enum CaretRegion
	{
		None,
		Integer,
		Fraction,
		Exponent
	}
	private C1.Framework.RowPanel ImagePanel
	{
		get
		{
			return imagePanel;
		}
		set
		{
			imagePanel = value;
		}
	}
	/// <summary>
	/// Rebuilds the children with the image moved into a new RowPanel, then sets
	/// base.ButtonOffsetX. ApplyStyle2 uses that flag to rebuild only when the layout actually
	/// switches.
	/// </summary>
	private void ShowImagePanel()
	{
		ImagePanel = new C1.Framework.RowPanel();
		Children.Clear();
		Children.Add(ImagePanel);
		Children.Add(labelElement);
		Children.Add(outerPanel);
		ImagePanel.Children.Add(base.TextImageRelation2);
		base.ButtonOffsetX = true;
	}
	/// <summary>
	/// Reverse of ShowImagePanel: the image goes back to being a direct child, placed before the
	/// label and the box.
	/// </summary>
	private void HideImagePanel()
	{
		ImagePanel?.Children.Clear();
		ImagePanel = null;
		Children.Clear();
		Children.Add(base.TextImageRelation2);
		Children.Add(labelElement);
		Children.Add(outerPanel);
		base.ButtonOffsetX = false;
	}
	private C1.Win.Ribbon.RibbonNumericBox NumericBox
	{
		get
		{
			return (C1.Win.Ribbon.RibbonNumericBox)RibbonItem;
		}
	}
	/// <summary>
	/// ChangeValue clamps the result. For example, with maximum 100 and increment 1, stepping up
	/// from 100 gives 101, which is clamped back to 100 and changes nothing.
	/// </summary>
	private void Increment()
	{
		ChangeValue(Value + increment);
	}
	private void Decrement()
	{
		ChangeValue(Value - increment);
	}
	/// <summary>
	/// Shows a value without committing it. A negative value selects the negative section. If the
	/// number reports itself invalid there, the display falls back to the positive section. `error`
	/// becomes the pending-edit flag, and the text is selected again while the box has focus.
	/// </summary>
	private void SetValue(decimal value, bool isEmpty, bool error)
	{
		if (isEmpty)
		{
			ResetNumber();
		}
		else
		{
			caretOffset = 0;
			caretRegion = CaretRegion.None;
			currentFormat = ((value < decimal.Zero) ? negativeFormat : positiveFormat);
			number.SetDecimal(value);
			number.FormatTo(currentFormat, parts);
			// The fallback applies only to negative values; a positive value that is invalid in
			// the positive section is left as it is.
			if (number.IsInvalid && value < decimal.Zero)
			{
				currentFormat = positiveFormat;
				number.FormatTo(currentFormat, parts);
			}
		}
		ImageCell = error;
		UpdateText();
		if (((XRibbonElement)this).TextImageRelation2)
			ButtonOffsetX.SelectAll();
	}
	/// <summary>
	/// Does nothing while the box is read-only. Otherwise the value is clamped to [minimum,
	/// maximum] and passed to the owner through SetValueInternal, but only when it differs from the
	/// display or the display is empty.
	/// </summary>
	private void ChangeValue(decimal value)
	{
		if (!ButtonOffsetY)
		{
			if (value < minimum)
			{
				value = minimum;
			}
			if (value > maximum)
			{
				value = maximum;
			}
			if (IsEmpty || Value != value)
			{
				NumericBox.SetValueInternal(false, value);
			}
		}
	}
	/// <summary>
	/// Clamps an out-of-range value and marks it pending. The Return key and loss of focus call
	/// this just before GetIconSet, so a typed 250 with maximum 100 is committed as 100.
	/// </summary>
	internal void HideTemporarily()
	{
		if (!IsEmpty)
		{
			decimal value = Value;
			if (value < minimum)
			{
				SetValue(minimum, false, true);
				return;
			}
			if (value > maximum)
			{
				SetValue(maximum, false, true);
			}
		}
	}
	/// <summary>
	/// Commits the edit. The pending flag is cleared and, when the emptiness or the value differs
	/// from the committed state, that state is advanced. The text is then rebuilt from the
	/// committed state. The owner is told through SetValueInternal and RaiseChangeCommitted only on
	/// a real change, and only after the text has been rebuilt.
	/// </summary>
	internal void GetIconSet()
	{
		ImageCell = false;
		bool isEmpty = IsEmpty;
		decimal value = Value;
		bool changed = false;
		if (committedEmpty != isEmpty || (!isEmpty && committedValue != value))
		{
			committedEmpty = isEmpty;
			committedValue = value;
			changed = true;
		}
		// When committedEmpty is true here it equals IsEmpty, so `number` is already empty and
		// needs no reload.
		if (!committedEmpty)
		{
			number.SetDecimal(committedValue);
		}
		number.FormatTo(currentFormat, parts);
		caretOffset = 0;
		caretRegion = CaretRegion.None;
		UpdateText();
		if (changed)
		{
			NumericBox.SetValueInternal(committedEmpty, committedValue);
			NumericBox.RaiseChangeCommitted();
		}
	}
	/// <summary>
	/// Reverts to the committed state. If that state differs from the display, SetValue restores it
	/// and also clears the pending flag. Otherwise the same value is just reformatted and the caret
	/// reset.
	/// </summary>
	internal void CancelEdit()
	{
		if (committedEmpty != IsEmpty || (!committedEmpty && committedValue != Value))
		{
			if (committedEmpty)
			{
				SetValue(decimal.Zero, true, false);
				return;
			}
			SetValue(committedValue, false, false);
			return;
		}
		ImageCell = false;
		number.FormatTo(currentFormat, parts);
		caretOffset = 0;
		caretRegion = CaretRegion.None;
		UpdateText();
	}
	/// <summary>
	/// Builds the number format and both sections. It takes a fresh culture clone, applies the
	/// currency symbol and any pattern overrides, and raises PrepareNumberFormat so handlers can
	/// adjust IsShown. It then splits the format string into sections, parses each one, and
	/// redisplays the current number.
	/// </summary>
	private void ApplyFormat()
	{
		numberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
		if (currencySymbol.Length > 0)
		{
			numberFormat.CurrencySymbol = currencySymbol;
		}
		int pattern = positivePattern;
		if (pattern >= 0)
		{
			// Each override is applied only within the range accepted by that property. A negative
			// pattern of 8, for example, sets the currency and percent negative patterns and
			// leaves NumberNegativePattern as the culture has it.
			if (pattern <= 3)
			{
				numberFormat.CurrencyPositivePattern = pattern;
			}
			if (pattern <= 3)
			{
				numberFormat.PercentPositivePattern = pattern;
			}
		}
		pattern = negativePattern;
		if (pattern >= 0)
		{
			if (pattern <= 15)
			{
				numberFormat.CurrencyNegativePattern = pattern;
			}
			if (pattern <= 4)
			{
				numberFormat.NumberNegativePattern = pattern;
			}
			if (pattern <= 11)
			{
				numberFormat.PercentNegativePattern = pattern;
			}
		}
		NumericBox.RaisePrepareNumberFormat();
		int length = format.Length;
		bool isStandard = false;
		if (length == 0)
		{
			isStandard = true;
		}
		else
		{
			// A standard format is one of the listed letters followed by up to two digits: "N2"
			// and "D10" count as standard, while "N100" and "#,##0" are parsed as custom.
			char c = format[0];
			if (c == 'g' || c == 'G' || c == 'c' || c == 'C' || c == 'd' || c == 'D' || c == 'e' || c == 'E' || c == 'f' || c == 'F' || c == 'n' || c == 'N' || c == 'p' || c == 'P' || c == 'x' || c == 'X')
			{
				isStandard = (length == 1 || ((format[1] >= '0' && format[1] <= '9') && (length == 2 || ((format[2] >= '0' && format[2] <= '9') && length == 3))));
			}
		}
		string positive;
		bool negativeFromPositive = false;
		string negative = "";
		if (isStandard)
		{
			// A standard format is used unchanged for both sections, and negativeFromPositive
			// stays false.
			positive = format;
			negative = format;
		}
		else
		{
			int firstSemicolon = -1;
			int secondSemicolon = -1;
			bool inSingleQuote = false;
			bool inDoubleQuote = false;
			bool escaped = false;
			// Finds the first two unquoted, unescaped ';' separators. For "0;(0);z" they are at 1
			// and 5, giving "0" and "(0)"; any third section is ignored. In "0';'0" the quoted ';'
			// does not split.
			for (int i = 0; i < length; i++)
			{
				char c = format[i];
				if (escaped)
				{
					escaped = false;
				}
				else if (c == '\\')
				{
					escaped = true;
				}
				else if (inSingleQuote)
				{
					if (c == '\'')
					{
						inSingleQuote = false;
					}
				}
				else if (inDoubleQuote)
				{
					if (c == '"')
					{
						inDoubleQuote = false;
					}
				}
				else if (c == '\'')
				{
					inSingleQuote = true;
				}
				else if (c == '"')
				{
					inDoubleQuote = true;
				}
				else if (c == ';')
				{
					if (firstSemicolon == -1)
					{
						firstSemicolon = i;
					}
					else
					{
						secondSemicolon = i;
						break;
					}
				}
			}
			if (secondSemicolon == -1)
			{
				if (firstSemicolon == -1)
				{
					positive = format;
				}
				else
				{
					positive = format.Substring(0, firstSemicolon);
					negative = format.Substring(firstSemicolon + 1);
				}
			}
			else
			{
				positive = format.Substring(0, firstSemicolon);
				negative = format.Substring(firstSemicolon + 1, secondSemicolon - firstSemicolon - 1);
			}
			// A missing or empty negative section reuses the positive one, and negativeFromPositive tells Parse
			// so. Example: "0;;z" gives "0" for both.
			if (negative.Length == 0)
			{
				negative = positive;
				negativeFromPositive = true;
			}
		}
		positiveFormat.Parse(numberFormat, positive, isStandard, false);
		negativeFormat.Parse(numberFormat, negative, isStandard, negativeFromPositive);
		// Both section objects were parsed again in place, so currentFormat still refers to the
		// right section. The caret is reset because the old offsets may not fit the new layout.
		number.FormatTo(currentFormat, parts);
		caretOffset = 0;
		caretRegion = CaretRegion.None;
		UpdateText();
	}
	private void UpdateText()
	{
		string text;
		if (IsEmpty)
		{
			// An empty box shows only a pending negative sign, which lets a sign typed before any
			// digit stay visible.
			if (parts.IsOpen)
			{
				text = numberFormat.NegativeSign;
				textMask = new string(LiteralMask, text.Length);
			}
			else
			{
				textMask = (text = string.Empty);
			}
		}
		else
		{
			int length = currentFormat.Pattern.Length;
			System.Text.StringBuilder textBuilder = new System.Text.StringBuilder(length);
			System.Text.StringBuilder maskBuilder = new System.Text.StringBuilder(length);
			int integerPos = -1;
			int fractionPos = -1;
			int exponentPos = -1;
			bool exponentFirst = false;
			for (int i = 0; i < length; i++)
			{
				char c = currentFormat.Pattern[i];
				if (c == '\u0001')
				{
					if (parts.Caption.Length > 0)
					{
						integerPos = textBuilder.Length;
					}
				}
				else if (c == '\u0002')
				{
					// An empty fraction or exponent is still placed while the caret is in it, so
					// the separator or prefix stays on screen right after it is typed.
					if (parts.Tooltip.Length > 0 || caretRegion == CaretRegion.Fraction)
					{
						fractionPos = textBuilder.Length;
					}
				}
				else if (c == '\u0003')
				{
					if (parts.Description.Length > 0 || caretRegion == CaretRegion.Exponent)
					{
						exponentPos = textBuilder.Length;
						if (integerPos < 0 && fractionPos < 0)
						{
							// The exponent placeholder comes before both other parts, so their
							// later insertions land after it and must not shift exponentPos.
							exponentFirst = true;
						}
					}
				}
				else
				{
					textBuilder.Append(c);
					maskBuilder.Append(LiteralMask);
				}
			}
			// Parts are inserted in integer, fraction, exponent order, and each insertion moves
			// the recorded positions of the later parts by its length.
			if (integerPos >= 0)
			{
				System.Text.StringBuilder integerDigits = new System.Text.StringBuilder(parts.Caption);
				int cut = integerDigits.Length;
				System.Text.StringBuilder integerMask = new System.Text.StringBuilder(cut);
				integerMask.Append(IntegerDigitMask, cut);
				int[] groupSizes = currentFormat.GroupSizes;
				// Groups are cut from the right. With sizes {3}, "1234567" becomes "1,234,567"
				// because the last size repeats. With {3,2} it becomes "12,34,567". A zero size
				// stops the grouping, so with {3,0} it becomes "1234,567".
				if (groupSizes.Length != 0)
				{
					int groupIndex = 0;
					while (groupSizes[groupIndex] > 0)
					{
						cut -= groupSizes[groupIndex];
						if (cut <= 0)
						{
							break;
						}
						integerDigits.Insert(cut, currentFormat.GroupSeparator);
						integerMask.Insert(cut, new string(LiteralMask, currentFormat.GroupSeparator.Length));
						if (groupIndex != groupSizes.Length - 1)
						{
							groupIndex++;
						}
					}
				}
				textBuilder.Insert(integerPos, integerDigits.ToString());
				maskBuilder.Insert(integerPos, integerMask.ToString());
				if (fractionPos >= 0)
				{
					fractionPos += integerDigits.Length;
				}
				if (exponentPos >= 0 && !exponentFirst)
				{
					exponentPos += integerDigits.Length;
				}
			}
			if (fractionPos >= 0)
			{
				string fraction = currentFormat.DecimalSeparator + parts.Tooltip;
				string fractionMask = new string(DecimalSeparatorMask, currentFormat.DecimalSeparator.Length) + new string(FractionDigitMask, parts.Tooltip.Length);
				textBuilder.Insert(fractionPos, fraction);
				maskBuilder.Insert(fractionPos, fractionMask);
				if (exponentPos >= 0 && !exponentFirst)
				{
					exponentPos += fraction.Length;
				}
			}
			if (exponentPos >= 0)
			{
				// The exponent sign comes from the prefix choice: parts.IsHot selects
				// NegativeExponentPrefix.
				string prefix = parts.IsHot ? currentFormat.NegativeExponentPrefix : currentFormat.ExponentPrefix;
				textBuilder.Insert(exponentPos, prefix + parts.Description);
				maskBuilder.Insert(exponentPos, new string(ExponentPrefixMask, prefix.Length) + new string(ExponentDigitMask, parts.Description.Length));
			}
			textMask = maskBuilder.ToString();
			text = textBuilder.ToString();
		}
		if (Text != text)
		{
			// base.CloseButton is raised around the assignment so that OnEditTextChanged ignores
			// this change made by the code.
			bool suppressChange = base.CloseButton;
			base.CloseButton = true;
			ButtonOffsetX.Text = text;
			base.CloseButton = suppressChange;
			if (!base.SuppressNotify)
			{
				NumericBox.BindElement(this);
			}
		}
	}
	/// <summary>
	/// Converts the TextBox selection start into region and offset. For "1,234.56" (mask
	/// "10111522") a caret at 3 gives Integer with offset 2, since "34" lies to its right, and a
	/// caret at 7 gives Fraction with offset 1.
	/// </summary>
	private void LocateCaret()
	{
		caretRegion = CaretRegion.None;
		caretOffset = 0;
		if (IsEmpty)
		{
			return;
		}
		int selectionStart = ButtonOffsetX.SelectionStart;
		char c;
		// A caret directly after an exponent prefix or digit belongs to the exponent; the exponent
		// digits to its right are counted.
		if (selectionStart > 0 && (textMask[selectionStart - 1] == ExponentPrefixMask || textMask[selectionStart - 1] == ExponentDigitMask))
		{
			caretRegion = CaretRegion.Exponent;
			while (selectionStart < textMask.Length)
			{
				c = textMask[selectionStart];
				if (c == ExponentDigitMask)
				{
					caretOffset++;
				}
				else if (c != ExponentPrefixMask)
				{
					break;
				}
				selectionStart++;
			}
			return;
		}
		int index = textMask.IndexOf(DecimalSeparatorMask);
		if (index >= 0 && index < selectionStart)
		{
			caretRegion = CaretRegion.Fraction;
			index++;
			while (index < selectionStart)
			{
				if (textMask[index] == FractionDigitMask)
				{
					caretOffset++;
				}
				index++;
			}
			return;
		}
		// Integer digits are counted from the caret up to the decimal separator, or up to the end
		// of the text when there is no separator.
		caretRegion = CaretRegion.Integer;
		if (index < 0)
		{
			index = textMask.Length;
		}
		for (index--; index >= selectionStart; index--)
		{
			if (textMask[index] == IntegerDigitMask)
			{
				caretOffset++;
			}
		}
	}
	/// <summary>
	/// Inverse of LocateCaret: selects the text position for the current region and offset. When a
	/// region has nothing to show, it moves to the end of the previous region.
	/// </summary>
	private void PlaceCaret()
	{
		if (IsEmpty)
		{
			ButtonOffsetX.Select(textMask.Length, 0);
			return;
		}
		if (caretRegion == CaretRegion.None)
		{
			caretRegion = CaretRegion.Exponent;
			caretOffset = 0;
		}
		if (caretRegion == CaretRegion.Exponent)
		{
			int index = textMask.LastIndexOf(ExponentDigitMask);
			if (index < 0)
			{
				index = textMask.LastIndexOf(ExponentPrefixMask);
			}
			if (index >= 0)
			{
				// Moves left over caretOffset exponent digits from the last one, then places the
				// caret just after the position reached.
				while (caretOffset > 0 && index >= 0 && textMask[index] == ExponentDigitMask)
				{
					caretOffset--;
					index--;
				}
				ButtonOffsetX.Select(index + 1, 0);
				return;
			}
			caretRegion = CaretRegion.Fraction;
			// This offset is large enough that the fraction walk below runs off the end and lands
			// after the last fraction digit.
			caretOffset = 29;
		}
		if (caretRegion == CaretRegion.Fraction)
		{
			int index = textMask.IndexOf(FractionDigitMask);
			if (index >= 0)
			{
				int lastDigit = index;
				// Moves right past caretOffset fraction digits. For "10111522" with offset 1 the
				// caret lands at 7, between the two fraction digits. If the mask ends first, the
				// caret goes after the last fraction digit.
				while (caretOffset > 0)
				{
					index++;
					if (index == textMask.Length)
					{
						index = lastDigit + 1;
						break;
					}
					if (textMask[index] == FractionDigitMask)
					{
						caretOffset--;
						lastDigit = index;
					}
				}
				ButtonOffsetX.Select(index, 0);
				return;
			}
			index = textMask.LastIndexOf(DecimalSeparatorMask);
			if (index >= 0)
			{
				ButtonOffsetX.Select(index + 1, 0);
				return;
			}
			caretRegion = CaretRegion.Integer;
			caretOffset = 0;
		}
		int integerIndex = textMask.LastIndexOf(IntegerDigitMask);
		if (integerIndex < 0)
		{
			// With no integer digits, the caret goes after any leading literals such as a currency
			// symbol or sign.
			integerIndex = 0;
			while (integerIndex < textMask.Length && textMask[integerIndex] == LiteralMask)
			{
				integerIndex++;
			}
			ButtonOffsetX.Select(integerIndex, 0);
			return;
		}
		if (caretOffset == 0)
		{
			ButtonOffsetX.Select(integerIndex + 1, 0);
			return;
		}
		// Walks left until caretOffset digits lie to the right. With offset 2 in "10111522" it
		// stops at 3, before "34".
		int caretIndex = integerIndex;
		while (integerIndex >= 0)
		{
			if (textMask[integerIndex] == IntegerDigitMask)
			{
				caretIndex = integerIndex;
				caretOffset--;
				if (caretOffset == 0)
				{
					break;
				}
			}
			integerIndex--;
		}
		ButtonOffsetX.Select(caretIndex, 0);
	}
	/// <summary>
	/// Finishes an edit step. `error` can only set the pending flag, never clear it. In a nested
	/// step (SuppressNotify on), only the text and caret are rebuilt; selection and BindElement are
	/// left to the outer caller's own CompleteEdit. At the top level, the text is rebuilt with
	/// notification held back, and BindElement is called once, when oldText is null or the text
	/// changed.
	/// </summary>
	private void CompleteEdit(string oldText, bool setupText, bool selectAll, bool error)
	{
		if (error)
		{
			ImageCell = true;
		}
		if (base.SuppressNotify)
		{
			if (setupText)
			{
				UpdateText();
				PlaceCaret();
				return;
			}
		}
		else
		{
			if (setupText)
			{
				base.SuppressNotify = true;
				UpdateText();
				base.SuppressNotify = false;
				PlaceCaret();
			}
			if (selectAll && ((XRibbonElement)this).TextImageRelation2)
			{
				ButtonOffsetX.SelectAll();
			}
			if (oldText == null || oldText != Text)
			{
				NumericBox.BindElement(this);
			}
		}
	}
	/// <summary>
	/// Copies the selected text to the clipboard, and only when the box has a value. Clipboard
	/// exceptions are swallowed, so a failed copy leaves the edit untouched.
	/// </summary>
	internal void RestoreFocusAfterTextBox()
	{
		if (!IsEmpty)
		{
			int selectionLength = ButtonOffsetX.SelectionLength;
			if (selectionLength > 0)
			{
				int index = ButtonOffsetX.SelectionStart;
				string text = Text.Substring(index, selectionLength);
				if (text.Length > 0)
				{
					try
					{
						Clipboard.SetDataObject(text, true);
					}
					catch (Exception)
					{
					}
				}
			}
		}
	}
	/// <summary>
	/// Pastes Unicode text, or plain text when Unicode is absent. The selection is deleted and the
	/// characters are replayed as typed input under suppression. The edit is marked pending when
	/// the emptiness or value changed. setupText is false because each replayed character has
	/// already rebuilt the text and caret.
	/// </summary>
	internal void PasteFromClipboard()
	{
		IDataObject dataObject = Clipboard.GetDataObject();
		if (dataObject != null)
		{
			string text = null;
			if (dataObject.GetDataPresent(DataFormats.UnicodeText))
			{
				text = (string)dataObject.GetData(DataFormats.UnicodeText);
			}
			else if (dataObject.GetDataPresent(DataFormats.Text))
			{
				text = (string)dataObject.GetData(DataFormats.Text);
			}
			if (text != null)
			{
				string oldText = Text;
				bool wasEmpty = IsEmpty;
				decimal oldValue = Value;
				decimalKeyPressed = false;
				bool suppress = base.SuppressNotify;
				base.SuppressNotify = true;
				DeleteSelection();
				for (int i = 0; i < text.Length; i++)
				{
					HandleChar(text[i]);
				}
				base.SuppressNotify = suppress;
				bool error = wasEmpty != IsEmpty || (!wasEmpty && oldValue != Value);
				CompleteEdit(oldText, false, false, error);
			}
		}
	}
	/// <summary>
	/// A selection spanning the whole text empties the box; any other selection goes to
	/// DeleteRange.
	/// </summary>
	internal void DeleteSelection()
	{
		int selectionLength = ButtonOffsetX.SelectionLength;
		if (selectionLength > 0 && !ClearIfAllSelected(selectionLength))
		{
			LocateCaret();
			DeleteRange(ButtonOffsetX.SelectionStart, selectionLength);
		}
	}
	/// <summary>
	/// Deletes the digits inside [i, i+n). Literals, separators and signs are not removed directly.
	/// The mask is walked from the right and each digit is mapped back to its index in its digit
	/// string. Deleting "23" from "1,234.56" leaves "14.56" with the caret between 1 and 4. Returns
	/// true for any non-empty range, even when no digit was inside it.
	/// </summary>
	private bool DeleteRange(int i, int n)
	{
		if (n == 0)
		{
			return false;
		}
		int end = i + n;
		string text = Text;
		System.Text.StringBuilder integerDigits = new System.Text.StringBuilder(parts.Caption);
		System.Text.StringBuilder fractionDigits = new System.Text.StringBuilder(parts.Tooltip);
		System.Text.StringBuilder exponentDigits = new System.Text.StringBuilder(parts.Description);
		int integerIndex = integerDigits.Length;
		int fractionIndex = fractionDigits.Length;
		int exponentIndex = exponentDigits.Length;
		bool integerCaretSet = false;
		bool exponentCaretSet = false;
		bool changed = false;
		for (int j = textMask.Length - 1; j >= 0; j--)
		{
			if (textMask[j] == IntegerDigitMask)
			{
				integerIndex--;
				if (j >= i && j < end)
				{
					integerDigits.Remove(integerIndex, 1);
					changed = true;
					// Only the rightmost removed integer or exponent digit sets the caret: the
					// offset is the number of digits that remain to its right.
					if (!integerCaretSet)
					{
						caretRegion = CaretRegion.Integer;
						caretOffset = integerDigits.Length - integerIndex;
						integerCaretSet = true;
					}
				}
			}
			else if (textMask[j] == FractionDigitMask)
			{
				fractionIndex--;
				if (j >= i && j < end)
				{
					fractionDigits.Remove(fractionIndex, 1);
					changed = true;
					caretRegion = CaretRegion.Fraction;
					// The fraction offset keeps being overwritten while the walk moves left, so it
					// ends at the leftmost removed fraction digit.
					caretOffset = fractionIndex;
				}
			}
			else if (textMask[j] == ExponentDigitMask)
			{
				exponentIndex--;
				if (j >= i && j < end)
				{
					exponentDigits.Remove(exponentIndex, 1);
					changed = true;
					if (!exponentCaretSet)
					{
						caretRegion = CaretRegion.Exponent;
						caretOffset = exponentDigits.Length - exponentIndex;
						exponentCaretSet = true;
					}
				}
			}
		}
		parts.Caption = integerDigits.ToString();
		parts.Tooltip = fractionDigits.ToString();
		parts.Description = exponentDigits.ToString();
		number.LoadParts(parts, true);
		// If the deleted range held the separator and no fraction digits are left, the caret goes
		// back to the end of the integer. A deleted exponent prefix likewise sends it to the
		// fraction or the integer.
		if (fractionDigits.Length == 0 && caretRegion == CaretRegion.Fraction && textMask.IndexOf(DecimalSeparatorMask, i, n) >= 0)
		{
			caretRegion = CaretRegion.Integer;
			caretOffset = 0;
		}
		if (exponentDigits.Length == 0 && caretRegion == CaretRegion.Exponent && textMask.IndexOf(ExponentPrefixMask, i, n) >= 0)
		{
			if (fractionDigits.Length > 0)
			{
				caretRegion = CaretRegion.Fraction;
				caretOffset = 29;
			}
			else
			{
				caretRegion = CaretRegion.Integer;
				caretOffset = 0;
			}
		}
		// A sign inside the range is removed by making the value positive; ClearNegative then
		// finishes the edit itself.
		if (!TryRemoveLeadingSign(i, end, false, changed) && !TryRemoveTrailingSign(i, end, false, changed))
		{
			CompleteEdit(text, true, false, changed);
		}
		return true;
	}
	/// <summary>
	/// Back to an empty, positive, caret-less state; the sections themselves are left untouched.
	/// </summary>
	private void ResetNumber()
	{
		caretOffset = 0;
		caretRegion = CaretRegion.None;
		currentFormat = positiveFormat;
		parts.ResetFrom(currentFormat, false);
		number.Reset();
	}
	private bool ClearIfAllSelected(int n)
	{
		if (n > 0 && n == textMask.Length)
		{
			bool wasEmpty = IsEmpty;
			ResetNumber();
			// The edit is marked as pending only when the box actually held a value before.
			CompleteEdit(null, true, false, !wasEmpty);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns true for an empty range, that is when i is at or beyond j.
	/// </summary>
	private bool IsLiteralRange(int i, int j)
	{
		bool result = true;
		for (int k = i; k < j; k++)
		{
			if (textMask[k] != LiteralMask)
			{
				result = false;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// A leading sign counts only when nothing but literals precedes it. With j &lt; 0 the call
	/// handles a single key: Delete (skip) needs the sign at or after the caret with only literals
	/// in between, and Backspace needs it before the caret, again with only literals in between.
	/// With j &gt;= 0 the sign must lie inside [i, j). Backspace at 1 in "-12" gives "12".
	/// </summary>
	private bool TryRemoveLeadingSign(int i, int j, bool skip, bool error)
	{
		if (currentFormat.HasLeadingSign)
		{
			int signIndex = Text.IndexOf(numberFormat.NegativeSign);
			if (signIndex >= 0 && IsLiteralRange(0, signIndex + 1) && ((j < 0 && ((skip && signIndex >= i && IsLiteralRange(i, signIndex + 1)) || (!skip && signIndex < i && IsLiteralRange(signIndex, i)))) || (j >= 0 && signIndex >= i && signIndex < j)))
			{
				return ClearNegative(error);
			}
		}
		return false;
	}
	/// <summary>
	/// Mirror of TryRemoveLeadingSign for a trailing sign, which may be followed only by literals
	/// up to the end of the text.
	/// </summary>
	private bool TryRemoveTrailingSign(int i, int j, bool skip, bool error)
	{
		if (currentFormat.HasTrailingSign)
		{
			int signIndex = Text.LastIndexOf(numberFormat.NegativeSign);
			if (signIndex >= 0 && IsLiteralRange(signIndex, textMask.Length) && ((j < 0 && ((skip && signIndex >= i && IsLiteralRange(i, signIndex + 1)) || (!skip && signIndex < i && IsLiteralRange(signIndex, i)))) || (j >= 0 && signIndex >= i && signIndex < j)))
			{
				return ClearNegative(error);
			}
		}
		return false;
	}
	/// <summary>
	/// '+' (false, false) makes the value positive, '-' (false, true) makes it negative, and F9
	/// (makePositive true) always flips it. With the caret in the exponent, the same rules flip the
	/// exponent sign instead. An empty box only toggles the pending sign and its section.
	/// </summary>
	private void ToggleSign(bool makePositive, bool makeNegative, bool deleteAll)
	{
		string oldText = Text;
		bool suppress = base.SuppressNotify;
		base.SuppressNotify = true;
		if (deleteAll)
		{
			DeleteSelection();
		}
		LocateCaret();
		bool error = false;
		if (IsEmpty)
		{
			if (makePositive || parts.IsOpen ^ makeNegative)
			{
				parts.IsOpen = !parts.IsOpen;
				if (parts.IsOpen)
				{
					currentFormat = negativeFormat;
				}
				else
				{
					currentFormat = positiveFormat;
				}
			}
		}
		else if (caretRegion != CaretRegion.Exponent)
		{
			// The flip happens only if TryNegate succeeds, and `parts` is re-rendered from the
			// number in the matching section.
			if ((makePositive || number.IsNegative ^ makeNegative) && number.TryNegate())
			{
				if (number.IsNegative)
				{
					currentFormat = negativeFormat;
				}
				else
				{
					currentFormat = positiveFormat;
				}
				number.FormatTo(currentFormat, parts);
				error = true;
			}
		}
		else if (makePositive || parts.IsHot ^ makeNegative)
		{
			parts.IsHot = !parts.IsHot;
			// The number changes only when exponent digits exist; otherwise the flipped sign just
			// waits for digits.
			if (parts.Description.Length > 0)
			{
				number.LoadParts(parts, false);
				error = true;
			}
		}
		base.SuppressNotify = suppress;
		CompleteEdit(oldText, true, false, error);
	}
	/// <summary>
	/// Removes a negative sign: either the pending sign of an empty box, or the sign of a negative
	/// number if TryNegate succeeds. Returns false when there is nothing to remove.
	/// </summary>
	private bool ClearNegative(bool selectAll)
	{
		if (IsEmpty && parts.IsOpen)
		{
			currentFormat = positiveFormat;
			parts.IsOpen = false;
			CompleteEdit(null, true, false, selectAll);
			return true;
		}
		if (number.IsNegative && number.TryNegate())
		{
			currentFormat = positiveFormat;
			parts.IsOpen = false;
			CompleteEdit(null, true, false, true);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Starts the fraction only from the integer part or an unknown caret position; a separator
	/// typed in the fraction or exponent is ignored. Existing fraction digits are dropped: typing
	/// the separator after "12" in "12.34" leaves "12." with the caret in the fraction.
	/// </summary>
	private bool BeginFraction()
	{
		LocateCaret();
		if (caretRegion == CaretRegion.None || caretRegion == CaretRegion.Integer)
		{
			string oldText = Text;
			bool changed = false;
			bool suppress = base.SuppressNotify;
			base.SuppressNotify = true;
			DeleteSelection();
			caretRegion = CaretRegion.Fraction;
			caretOffset = 0;
			if (IsEmpty || parts.Tooltip.Length > 0)
			{
				parts.Tooltip = string.Empty;
				number.LoadParts(parts, false);
				changed = true;
			}
			base.SuppressNotify = suppress;
			CompleteEdit(oldText, true, false, changed);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Requires a value and a section with an exponent, and clears any exponent digits. In
	/// hexadecimal formats 'e' and 'E' are taken as digits by HandleChar and never reach this
	/// method from there.
	/// </summary>
	private bool BeginExponent()
	{
		if (!IsEmpty && currentFormat.HasExponent)
		{
			string oldText = Text;
			bool changed = false;
			bool suppress = base.SuppressNotify;
			base.SuppressNotify = true;
			DeleteSelection();
			caretRegion = CaretRegion.Exponent;
			caretOffset = 0;
			if (parts.Description.Length > 0)
			{
				parts.Description = string.Empty;
				number.LoadParts(parts, false);
				changed = true;
			}
			base.SuppressNotify = suppress;
			CompleteEdit(oldText, true, false, changed);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Moves the caret one editable position left and skips literal runs: in "1,234", from after
	/// the comma it jumps to after "1". It keeps going while it would stop in front of a separator
	/// or prefix character whose left neighbour is a literal or another character of the same
	/// separator.
	/// </summary>
	private void MoveCaretLeft()
	{
		int start = ButtonOffsetX.SelectionStart;
		int target;
		while (true)
		{
			target = 0;
			for (int i = start - 1; i >= 0; i--)
			{
				if (textMask[i] != LiteralMask)
				{
					target = i + 1;
					if (target == start)
					{
						target--;
					}
					break;
				}
			}
			start = target;
			if (target <= 0)
			{
				break;
			}
			if (textMask[target] != DecimalSeparatorMask || (textMask[target - 1] != LiteralMask && textMask[target - 1] != DecimalSeparatorMask))
			{
				if (textMask[target] != ExponentPrefixMask || (textMask[target - 1] != LiteralMask && textMask[target - 1] != ExponentPrefixMask))
				{
					break;
				}
			}
		}
		ButtonOffsetX.Select(target, 0);
	}
	/// <summary>
	/// Mirror of MoveCaretLeft: moves past the next editable character, or up to it when literals
	/// come first. From after "1" in "1,234" it goes to before "2".
	/// </summary>
	private void MoveCaretRight()
	{
		int start = ButtonOffsetX.SelectionStart;
		int target;
		while (true)
		{
			target = textMask.Length;
			for (int i = start; i < target; i++)
			{
				if (textMask[i] != LiteralMask)
				{
					if (i == start)
					{
						target = i + 1;
						break;
					}
					target = i;
					break;
				}
			}
			start = target;
			if (target >= textMask.Length)
			{
				break;
			}
			if (textMask[target] != DecimalSeparatorMask || (textMask[target - 1] != LiteralMask && textMask[target - 1] != DecimalSeparatorMask))
			{
				if (textMask[target] != ExponentPrefixMask || (textMask[target - 1] != LiteralMask && textMask[target - 1] != ExponentPrefixMask))
				{
					break;
				}
			}
		}
		ButtonOffsetX.Select(target, 0);
	}
	private void DeleteForward()
	{
		int selectionLength = ButtonOffsetX.SelectionLength;
		if (ClearIfAllSelected(selectionLength))
		{
			return;
		}
		int selectionStart = ButtonOffsetX.SelectionStart;
		LocateCaret();
		// A selection is deleted as a range. Without a selection, Delete first tries to remove a
		// sign after the caret.
		if (DeleteRange(selectionStart, selectionLength) || TryRemoveLeadingSign(selectionStart, -1, true, false) || TryRemoveTrailingSign(selectionStart, -1, true, false))
		{
			return;
		}
		string oldText = Text;
		bool changed = true;
		// Removes the digit right of the caret and lowers the offset, so the caret stays put: in
		// "1234" with offset 2 the "3" goes and the caret sits before "4". Delete at the end of
		// the integer does not cross into the fraction.
		if (caretRegion == CaretRegion.Integer && caretOffset > 0)
		{
			string digits = parts.Caption;
			parts.Caption = digits.Remove(digits.Length - caretOffset, 1);
			caretOffset--;
		}
		else
		{
			string digits = parts.Tooltip;
			if (caretRegion == CaretRegion.Fraction && caretOffset < digits.Length)
			{
				parts.Tooltip = digits.Remove(caretOffset, 1);
			}
			else if (caretRegion == CaretRegion.Exponent && caretOffset > 0)
			{
				digits = parts.Description;
				parts.Description = digits.Remove(digits.Length - caretOffset, 1);
				caretOffset--;
			}
			else
			{
				changed = false;
			}
		}
		if (changed)
		{
			number.LoadParts(parts, true);
		}
		CompleteEdit(oldText, true, false, changed);
	}
	/// <summary>
	/// Dispatches one typed character. Digits, plus hex letters in hexadecimal formats, insert; '+'
	/// and '-' set the sign; the first character of the decimal separator starts the fraction; 'e'
	/// or 'E' starts the exponent; backspace deletes. Any other character is ignored.
	/// </summary>
	private void HandleChar(char c)
	{
		if ((c >= '0' && c <= '9') || (currentFormat.IsHexadecimal && ((c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f'))))
		{
			InsertDigit(c);
			return;
		}
		if (c == '+' || c == '-')
		{
			ToggleSign(false, c == '-', true);
			return;
		}
		if (!decimalKeyPressed && currentFormat.HasDecimalPoint && currentFormat.DecimalSeparator.Length > 0 && c == currentFormat.DecimalSeparator[0])
		{
			BeginFraction();
			return;
		}
		if (c == 'e' || c == 'E')
		{
			BeginExponent();
			return;
		}
		if (c == '\b')
		{
			Backspace();
		}
	}
	/// <summary>
	/// A typed digit replaces the selection and is inserted at the caret. The integer is limited by
	/// MaxIntegerDigits, the fraction by MaxFractionDigits and the exponent by two digits. A digit
	/// that would exceed its part's limit is dropped.
	/// </summary>
	private void InsertDigit(char c)
	{
		bool suppress = base.SuppressNotify;
		base.SuppressNotify = true;
		DeleteSelection();
		// The caret is read again here because DeleteSelection may have rebuilt the text and moved
		// it.
		LocateCaret();
		bool changed = true;
		string text = parts.Caption;
		if ((caretRegion == CaretRegion.Integer || caretRegion == CaretRegion.None) && text.Length < currentFormat.MaxIntegerDigits)
		{
			// Inserting at Length - offset leaves the same digits to the right: "124" with offset
			// 1 becomes "1234" with the caret still before "4". The fraction offset is raised
			// instead, because it counts digits to the left.
			parts.Caption = text.Insert(text.Length - caretOffset, new string(c, 1));
		}
		else
		{
			text = parts.Tooltip;
			if (caretRegion == CaretRegion.Fraction && text.Length < currentFormat.MaxFractionDigits)
			{
				parts.Tooltip = text.Insert(caretOffset, new string(c, 1));
				caretOffset++;
			}
			else
			{
				text = parts.Description;
				if (caretRegion == CaretRegion.Exponent && text.Length < 2)
				{
					parts.Description = text.Insert(text.Length - caretOffset, new string(c, 1));
				}
				else
				{
					changed = false;
				}
			}
		}
		base.SuppressNotify = suppress;
		if (changed)
		{
			number.LoadParts(parts, false);
			CompleteEdit(null, true, false, true);
		}
	}
	/// <summary>
	/// Mirror of DeleteForward for the character left of the caret. Backspace at the start of an
	/// empty fraction or exponent only moves the caret to the previous part, and UpdateText then no
	/// longer shows the separator or prefix.
	/// </summary>
	private void Backspace()
	{
		int selectionLength = ButtonOffsetX.SelectionLength;
		if (ClearIfAllSelected(selectionLength))
		{
			return;
		}
		int selectionStart = ButtonOffsetX.SelectionStart;
		LocateCaret();
		if (DeleteRange(selectionStart, selectionLength) || TryRemoveLeadingSign(selectionStart, -1, false, false) || TryRemoveTrailingSign(selectionStart, -1, false, false))
		{
			return;
		}
		string oldText = Text;
		bool changed = false;
		if (caretRegion == CaretRegion.Fraction && parts.Tooltip.Length == 0)
		{
			caretRegion = CaretRegion.Integer;
			caretOffset = 0;
		}
		else if (caretRegion == CaretRegion.Exponent && parts.Description.Length == 0)
		{
			if (parts.Tooltip.Length > 0)
			{
				caretRegion = CaretRegion.Fraction;
				caretOffset = 29;
			}
			else
			{
				caretRegion = CaretRegion.Integer;
				caretOffset = 0;
			}
		}
		else
		{
			string digits = parts.Caption;
			if (caretRegion == CaretRegion.Integer && caretOffset < digits.Length)
			{
				// Removes the digit left of the caret without changing the offset: "1234" with
				// offset 2 loses "2" and keeps the caret before "34".
				parts.Caption = digits.Remove(digits.Length - caretOffset - 1, 1);
				changed = true;
			}
			else if (caretRegion == CaretRegion.Fraction && caretOffset > 0)
			{
				caretOffset--;
				parts.Tooltip = parts.Tooltip.Remove(caretOffset, 1);
				changed = true;
			}
			else
			{
				digits = parts.Description;
				if (caretRegion == CaretRegion.Exponent && caretOffset < digits.Length)
				{
					parts.Description = digits.Remove(digits.Length - caretOffset - 1, 1);
					changed = true;
				}
			}
		}
		if (changed)
		{
			number.LoadParts(parts, true);
		}
		CompleteEdit(oldText, true, false, changed);
	}
	private void OnSpinUpClick(object sender, EventArgs e)
	{
		SpinUp();
	}
	private void OnSpinDownClick(object sender, EventArgs e)
	{
		SpinDown();
	}
	/// <summary>
	/// Changes made by the code are ignored here. Any other change to the text either empties the
	/// box when the text is blank or is overwritten by re-rendering `parts`.
	/// </summary>
	private void OnEditTextChanged(object sender, EventArgs e)
	{
		if (!base.CloseButton)
		{
			if (Text.Length == 0)
			{
				IsEmpty = true;
				return;
			}
			UpdateText();
		}
	}
	private void OnEditKeyDown(object sender, KeyEventArgs e)
	{
		// The owner sees the key first, and a handler that sets Handled stops all processing
		// below.
		NumericBox.RaiseKeyDown(e);
		if (!e.Handled)
		{
			decimalKeyPressed = false;
			switch (e.KeyData)
			{
				// Return commits a pending edit after clamping it, then returns focus to the host.
				case Keys.Return:
					RaiseClicked();
					if (ImageCell)
					{
						HideTemporarily();
						GetIconSet();
					}
					FocusHostTextBox(ButtonOffsetX);
					e.Handled = true;
					break;
				// Escape restores the committed state and raises ChangeCanceled, but only while an
				// edit is pending.
				case Keys.Escape:
					if (ImageCell)
					{
						CancelEdit();
						NumericBox.RaiseChangeCanceled();
					}
					FocusHostTextBox(ButtonOffsetX);
					RaiseClicked();
					e.Handled = true;
					break;
				case Keys.Control | Keys.A:
					ButtonOffsetX.SelectAll();
					e.Handled = true;
					break;
				case Keys.F9:
					if (!ButtonOffsetY)
					{
						ToggleSign(true, false, false);
						e.Handled = true;
					}
					break;
				case Keys.Left:
					if (!ButtonOffsetY)
					{
						MoveCaretLeft();
						e.Handled = true;
					}
					break;
				case Keys.Right:
					if (!ButtonOffsetY)
					{
						MoveCaretRight();
						e.Handled = true;
					}
					break;
				case Keys.Delete:
					if (!ButtonOffsetY)
					{
						DeleteForward();
						e.Handled = true;
					}
					break;
				case Keys.X:
					if (!ButtonOffsetY && BeginExponent())
					{
						e.Handled = true;
					}
					break;
				// The keypad decimal key starts the fraction whatever character it produces, and
				// the flag stops the KeyPress that follows from handling the separator again.
				case Keys.Decimal:
					decimalKeyPressed = true;
					if (!ButtonOffsetY && currentFormat.HasDecimalPoint && BeginFraction())
					{
						e.Handled = true;
					}
					break;
				// Up and Down do not check read-only here, because ChangeValue checks it itself.
				case Keys.Up:
					Increment();
					e.Handled = true;
					break;
				case Keys.Down:
					Decrement();
					e.Handled = true;
					break;
			}
		}
	}
	/// <summary>
	/// Every character except three control characters is consumed here, so the TextBox never
	/// inserts text on its own; in read-only mode these characters are consumed with no effect. The
	/// three that are let through keep the TextBox's own handling.
	/// </summary>
	private void OnEditKeyPress(object sender, KeyPressEventArgs e)
	{
		NumericBox.RaiseKeyPress(e);
		if (!e.Handled)
		{
			switch (e.KeyChar)
			{
				case '\u0003':
				case '\u0016':
				case '\u0018':
					break;
				default:
					if (!ButtonOffsetY)
					{
						HandleChar(e.KeyChar);
					}
					e.Handled = true;
					break;
			}
		}
	}
	private void OnEditKeyUp(object sender, KeyEventArgs e)
	{
		NumericBox.RaiseKeyUp(e);
	}
	private void OnEditGotFocus(object sender, EventArgs e)
	{
		// base.ItemKey guards against re-entry during this handler, and a TextBox without a parent
		// is ignored.
		if (base.ItemKey || ButtonOffsetX.Parent == null)
		{
			return;
		}
		base.ItemKey = true;
		((XRibbonElement)this).TextImageRelation2 = true;
		// With an edit still pending, the earlier snapshot is kept, so Escape still returns to the
		// value from before that edit.
		if (!ImageCell)
		{
			committedEmpty = IsEmpty;
			committedValue = Value;
		}
		SetHotState(true);
		NumericBox.RaiseMouseEnter();
		// A click clears the select-on-click flag, and keyboard focus selects all the text. During
		// activation the flag is set instead, so the first left click selects everything.
		if (base.IsMouseActivated)
		{
			base.ShortcutText = false;
		}
		else if (!RibbonTextHelper.IsInGotActive(ButtonOffsetX))
		{
			ButtonOffsetX.SelectAll();
		}
		else
		{
			base.ShortcutText = true;
		}
		base.ItemKey = false;
	}
	private void OnEditLostFocus(object sender, EventArgs e)
	{
		// Losing focus commits a pending edit with clamping, exactly as Return does.
		if (ImageCell)
		{
			HideTemporarily();
			GetIconSet();
		}
		ButtonOffsetX.Select(0, 0);
		if (((XRibbonElement)this).TextImageRelation2)
		{
			((XRibbonElement)this).TextImageRelation2 = false;
			SetHotState(true);
			NumericBox.RaiseMouseLeave();
		}
	}
	private void OnEditMouseDown(object sender, MouseEventArgs e)
	{
		// While the flag is set, a left click selects all the text. The mouse-up clears the flag,
		// so only the first click does this.
		if (e.Button == System.Windows.Forms.MouseButtons.Left && base.ShortcutText)
		{
			ButtonOffsetX.SelectAll();
		}
	}
	private void OnEditMouseUp(object sender, MouseEventArgs e)
	{
		if (e.Button == System.Windows.Forms.MouseButtons.Left && base.ShortcutText)
		{
			base.ShortcutText = false;
			ButtonOffsetX.SelectAll();
		}
	}
	private void OnEditParentChanged(object sender, EventArgs e)
	{
		// When the TextBox changes parent, a non-empty tooltip is moved from the old host's
		// tooltip component to the new host's.
		if (ToolTip.Length != 0)
		{
			if (tooltipHost != null)
			{
				if (tooltipHost.ShowToolTips)
				{
					tooltipHost.EffectiveTooltip.SetToolTipInt(ButtonOffsetX, null);
				}
				tooltipHost = null;
			}
			XView host = HostControl as XView;
			if (host != null && host.ShowToolTips)
			{
				host.EffectiveTooltip.SetToolTipInt(ButtonOffsetX, ToolTip);
				tooltipHost = host;
			}
		}
	}
	#endregion
}
