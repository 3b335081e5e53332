/*
 * Implements the ribbon time-picker element: an image part, an optional caption, and a text box
 * with up and down spin buttons, where the text box shows a time split into separately editable
 * fields. UpdateFormat parses the time format (or the culture's short or long time pattern) into a
 * list of TimeField objects that all share one TimeState, and UpdateText rebuilds the text by
 * letting each field append itself and record its start and length. Keystrokes, mouse clicks and
 * the spin buttons choose the active field (_currentField and _activeFieldIndex) and let it change
 * its digits; edits land in TimeState and set needsCommit. Enter or loss of focus pushes the edit
 * through ApplyEditedValue into _value and _valueIsNull and on to the owning RibbonTimePicker,
 * while Escape reloads the committed value through RestoreValue. The styling and layout methods
 * pick colors, styles and heights according to where the element is hosted.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using C1.Framework;
using C1.Win.Ribbon;

#endregion

#region TimePickerElement

/// <summary>
/// Element behind a RibbonTimePicker; _value and _valueIsNull hold the last committed time, while
/// _state holds the time being edited until it is applied or reloaded.
/// </summary>
internal class TimePickerElement : RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	#region Fields
	private RibbonTextElement _caption;
	private ComboTextBoxElement _upDown;
	private ComboPanelElement _textBoxWithLabel;
	private ComboTextElement _textPanel;
	private DockPanel _editPanel;
	private RibbonRepeatButton _spinUpButton;
	private RibbonRepeatButton _spinDownButton;
	private RowPanel _upArrow;
	private RowPanel _downArrow;
	private XView _hostXView;
	private HorizontalAlignment _textAlign;
	private int _captionMargin;
	/// <summary>
	/// Last committed time; RestoreValue loads its hour, minute and second into _state.
	/// </summary>
	private DateTime _value;
	private TimeState _state;
	/// <summary>
	/// Field that owns the selection and receives typed keys; null when no field is active.
	/// </summary>
	private TimeField _currentField;
	/// <summary>
	/// True when the committed value is empty; RestoreValue passes it to _state as useCurrent,
	/// which makes UpdateText show an empty box.
	/// </summary>
	private bool _valueIsNull;
	/// <summary>
	/// Pairs a left MouseDown with its MouseUp; _multipleClick below remembers a double click so
	/// MouseUp keeps the whole text selected instead of one field.
	/// </summary>
	private bool _textBoxLeftMouseButtonDown;
	private bool _multipleClick;
	private RowPanel _outPanel;
	private string _nameText = string.Empty;
	private string _format = string.Empty;
	/// <summary>
	/// Caption width in logical units, kept so RescaleConstantsForDpi can recompute the device
	/// width; -1 until ButtonOffsetX is set.
	/// </summary>
	private int _captionWidth = -1;
	/// <summary>
	/// Filled by UpdateFormat in format order; concatenating each field's Append output gives the
	/// text box content.
	/// </summary>
	private List<TimeField> _fields = new List<TimeField>();
	/// <summary>
	/// Index of _currentField within _fields, or -1; NextField and PreviousField search outward
	/// from here.
	/// </summary>
	private int _activeFieldIndex = -1;
	#endregion

	#region Constructors

	internal TimePickerElement(RibbonTimePicker ribbonTimePicker)
		: base(ribbonTimePicker)
	{
		// Lets the element take focus; OnGotFocus forwards that focus to the inner text box.
		this.Focusable = true;
		// The edit state starts from the current culture with an empty value.
		_state = new TimeState();
	}
	#endregion

	#region Methods
	protected override void Initialize()
	{
		base.Initialize();

		_caption = new RibbonTextElement(null);
		_upDown = new ComboTextBoxElement(this);
		_editPanel = new UpDownDockPanel(this);
		_spinUpButton = new RibbonRepeatButton(this, "More");
		_spinDownButton = new RibbonRepeatButton(this, "Less");
		_upArrow = new RowPanel();
		_downArrow = new RowPanel();

		// The two spin buttons stack in the dock panel, each holding an arrow panel that
		// ApplyStyle2 styles and sizes.
		_editPanel.AddChild(_spinUpButton, DockStyle.Top);
		_editPanel.AddChild(_spinDownButton, DockStyle.Bottom);
		_spinUpButton.Children.Add(_upArrow);
		_spinDownButton.Children.Add(_downArrow);

		// The text panel lays the text box out beside the spin panel.
		_textPanel = new ComboTextElement(this);
		_textPanel.Children.Add(_upDown);
		_textPanel.Children.Add(_editPanel);

		// Default maximum width of the text box; the ShortcutKeys property reads and writes this
		// same value.
		_upDown.MaxWidth = 70;

		_textBoxWithLabel = new ComboPanelElement(this);
		_textBoxWithLabel.Children.Add(_textPanel);

		// Child order is image part, caption, then the box; MoveToPanel and BackToPart rebuild
		// this same order. The caption stays hidden until Label gets non-empty text.
		Children.Add(base.TextImageRelation2);
		Children.Add(_caption);
		Children.Add(_textBoxWithLabel);
		_caption.Visible = false;

		// All editing runs through the inner TextBox's events; the handlers below keep field
		// selection and _state in step with its text.
		Control textBox = _upDown.TextBox;
		textBox.TextChanged += new EventHandler(HandleTextBoxTextChanged);
		textBox.GotFocus += new EventHandler(HandleTextBoxGotFocus);
		textBox.LostFocus += new EventHandler(HandleTextBoxLostFocus);
		textBox.KeyDown += new KeyEventHandler(HandleTextBoxKeyDown);
		textBox.KeyUp += new KeyEventHandler(HandleTextBoxKeyUp);
		textBox.KeyPress += new KeyPressEventHandler(HandleTextBoxKeyPress);
		textBox.MouseDown += new MouseEventHandler(HandleTextBoxMouseDown);
		textBox.MouseUp += new MouseEventHandler(HandleTextBoxMouseUp);
		textBox.ParentChanged += new EventHandler(HandleTextBoxParentChanged);

		// Auto-repeat waits 500 ms before the first repeat, then fires every 150 ms; SpinDelay and
		// SpinInterval change both buttons together.
		_spinUpButton.Delay = 500;
		_spinUpButton.Interval = 150;
		_spinUpButton.Click += new EventHandler(HandleSpinUpClick);
		_spinDownButton.Delay = 500;
		_spinDownButton.Interval = 150;
		_spinDownButton.Click += new EventHandler(HandleSpinDownClick);
	}

	public override bool CanBeAddedToQat
	{
		get { return true; }
	}

	/// <summary>
	/// The mnemonic focuses the text box and selects all of it; returning true marks the key as
	/// handled.
	/// </summary>
	bool IMnemonicElement.HandleMnemonic()
	{
		_upDown.FocusAndSelectAll();
		return true;
	}

	string RibbonItemInfo.GetText()
	{
		return GetToolTipText();
	}

	Point RibbonItemInfo.GetLocation(
		Size dropDownSize, Rectangle bounds)
	{
		return GetAnchorPoint(dropDownSize, bounds);
	}

	/// <summary>
	/// There is no drop-down here: the call only focuses and selects the text and returns null.
	/// </summary>
	DropDownResult RibbonItemInfo.GetHost()
	{
		_upDown.FocusAndSelectAll();
		return null;
	}

	internal string ContentElement
	{
		get { return _nameText; }
		set { _nameText = value; }
	}

	internal override string GetNameText()
	{
		return _nameText;
	}

	internal override string GetCaptionText()
	{
		return Label;
	}

	bool IRibbonComboHost.Focused
	{
		get { return base.Focused; }
	}

	RibbonItem IRibbonComboHost.RibbonItem
	{
		get { return (RibbonItem)RibbonItem; }
	}
	#endregion

	#region Properties
	internal ComboTextBoxElement TextImageRelation2
	{
		get { return _upDown; }
	}

	internal RibbonRepeatButton ItemKey
	{
		get { return _spinUpButton; }
	}

	internal RibbonRepeatButton CloseButton
	{
		get { return _spinDownButton; }
	}

	internal TextBox MainButton
	{
		get { return _upDown.TextBox; }
	}

	internal bool ImageCell
	{
		get { return _upDown.IsReadOnly; }
		set { _upDown.IsReadOnly = value; }
	}

	internal string Text
	{
		get { return _upDown.TextBox.Text; }
	}

	/// <summary>
	/// The tooltip is attached to the inner TextBox through the host XView, and only when that host
	/// shows tooltips.
	/// </summary>
	internal override string ToolTip
	{
		get { return base.ToolTip; }
		set
		{
			if (base.ToolTip != value)
			{
				base.ToolTip = value;

				XView hostXView = this.HostControl as XView;
				// If the host changed since the tooltip was last attached, the old host's tooltip
				// is cleared before the new one is set.
				if (hostXView != _hostXView && _hostXView != null)
				{
					if (_hostXView.ShowToolTips)
						_hostXView.EffectiveTooltip.SetToolTipInt(
							MainButton, null);
					_hostXView = null;
				}
				if ((hostXView != null) && hostXView.ShowToolTips)
				{
					hostXView.EffectiveTooltip.SetToolTipInt(
						MainButton, value);
					// _hostXView is kept only when a non-empty tooltip is attached, so
					// HandleTextBoxParentChanged knows which host to clear.
					if (!string.IsNullOrEmpty(value))
						_hostXView = hostXView;
					else
						_hostXView = null;
				}
			}
		}
	}

	internal string Label
	{
		get { return _caption.Text; }
		// A non-empty label shows the caption and an empty one hides it; the value must be
		// non-null because its Length is read.
		set
		{
			if (_caption.Text != value)
			{
				_caption.Text = value;
				_caption.Visible = value.Length > 0;

				RefreshStyle();
			}
		}
	}

	internal int ButtonOffsetX
	{
		// -1 means the caption sizes itself; otherwise the caption's current device-unit width is
		// returned.
		get	{ return _caption.AutoWidth ? -1 : _caption.Width; }
		set
		{
			if (ButtonOffsetX != value)
			{
				// The logical width is stored and converted to device units for the current DPI,
				// so a DPI change can recompute it.
				this._captionWidth = value;
				_caption.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(value);
				RefreshIfVisible();
			}
		}
	}

	/// <summary>
	/// Left margin of the box in logical units; ComputeSizing converts it and applies it only while
	/// the caption is shown.
	/// </summary>
	internal int ButtonOffsetY
	{
		get { return _captionMargin; }
		set
		{
			if (_captionMargin != value)
			{
				_captionMargin = value;
				RefreshIfVisible();
			}
		}
	}

	/// <summary>
	/// Alignment of the text inside the box; ApplyStyle2 turns Center and Right into a cloned
	/// BoxText style.
	/// </summary>
	internal HorizontalAlignment ShortcutText
	{
		get { return _textAlign; }
		set
		{
			if (_textAlign != value)
			{
				_textAlign = value;
				RefreshStyle();
			}
		}
	}

	internal int ShortcutKeys
	{
		get { return _upDown.MaxWidth; }
		set
		{
			if (_upDown.MaxWidth != value)
			{
				_upDown.MaxWidth = value;
				RefreshIfVisible();
			}
		}
	}

	internal string DisplayPattern
	{
		get { return _upDown.EditText; }
		set { _upDown.EditText = value; }
	}

	/// <summary>
	/// Any active field is dropped without committing its digits, then the new value is marked
	/// non-empty, loaded into _state and shown.
	/// </summary>
	internal DateTime TimeValue
	{
		get { return _value; }
		set
		{
			StopCapture(false);
			_valueIsNull = false;
			_value = value;
			RestoreValue();
		}
	}

	/// <summary>
	/// While the flag set in HandleTextBoxGotFocus and cleared in HandleTextBoxLostFocus is on,
	/// this reports the edit state's emptiness, otherwise the committed one.
	/// </summary>
	internal bool ExplicitTime
	{
		get
		{
			if (((XRibbonElement)this).TextImageRelation2)
				return _state.useCurrent;
			else
				return _valueIsNull;
		}
		// Setting only changes emptiness; _value is kept and shown again when the value becomes
		// non-empty.
		set
		{
			StopCapture(false);
			_valueIsNull = value;
			RestoreValue();
		}
	}

	/// <summary>
	/// Sets value and emptiness together so RestoreValue runs once with both.
	/// </summary>
	internal void SetTime(DateTime value, bool isNull)
	{
		StopCapture(false);
		_valueIsNull = isNull;
		_value = value;
		RestoreValue();
	}

	/// <summary>
	/// While the ribbon item is initializing the fields are not rebuilt; otherwise UpdateFormat
	/// reparses at once. ResetState also calls UpdateFormat.
	/// </summary>
	internal string TimeFormat
	{
		get { return _format; }
		set
		{
			_format = value;
			if (!RibbonItem.Initializing)
			{
				UpdateFormat();
			}
		}
	}

	internal int SpinDelay
	{
		get { return _spinUpButton.Delay; }
		set
		{
			_spinUpButton.Delay = value;
			_spinDownButton.Delay = value;
		}
	}

	internal int SpinInterval
	{
		get { return _spinUpButton.Interval; }
		set
		{
			_spinUpButton.Interval = value;
			_spinDownButton.Interval = value;
		}
	}

	internal DateTimeFormatInfo DateFormat
	{
		get { return _state.DateFormat; }
	}
	#endregion

	#region implementation 2

	/// <summary>
	/// The owner gets the first chance through the spin event with step +1; only when it is not
	/// handled and TryFocusTextBox returns true does the active field increment.
	/// </summary>
	internal void SpinUp()
	{
		SpinButtonClickEventArgs args = new SpinButtonClickEventArgs(1);
		RSheet.RaiseSpinButtonClick(args);
		if (!args.Handled && TryFocusTextBox(MainButton))
			IncrementField();
	}

	/// <summary>
	/// Same as SpinUp with step -1, decrementing the active field.
	/// </summary>
	internal void SpinDown()
	{
		SpinButtonClickEventArgs args = new SpinButtonClickEventArgs(-1);
		RSheet.RaiseSpinButtonClick(args);
		if (!args.Handled && TryFocusTextBox(MainButton))
			DecrementField();
	}

	/// <summary>
	/// Commits the active field's digits into _state; when an edit is pending, _state is then
	/// reloaded from _value by RestoreValue and true is returned.
	/// </summary>
	internal bool CommitEdit()
	{
		bool changed = false;
		StopCapture(true);
		if (_state.needsCommit)
		{
			RestoreValue();
			changed = true;
		}
		return changed;
	}

	//focus textbox if not use KeyDown event
	public override void OnGotFocus(EventArgs e)
	{
		base.OnGotFocus(e);
		_upDown.TextBox.Focus();
	}

	internal override Element VisualElement
	{
		get { return _textBoxWithLabel; }
	}

	/// <summary>
	/// Only repaints when turning hot; false does nothing. The null check skips calls made before
	/// Initialize created the text box.
	/// </summary>
	internal override void SetHotState(bool v)
	{
		if (_upDown != null)
		{
			if (v)
				Invalidate();
		}
	}

	/// <summary>
	/// Caption text shows unless the group sizing includes SmallToCG and SizingSupport is zero.
	/// </summary>
	internal override bool ComputeSizing(GroupSizing groupSizing, XStyleSet styleSet)
	{
		bool normalText = (groupSizing & GroupSizing.SmallToCG) == 0 || SizingSupport != 0;

		_caption.Visible = (normalText && Label.Length > 0);

		if (normalText)
		{
			// When the caption is hidden the label moves into the tooltip, and base.ShortcutKeys
			// records that the tooltip was generated so it is cleared again once the caption
			// shows. A tooltip set by hand (non-empty with the flag off) is not overwritten.
			if (base.ShortcutKeys)
			{
				ToolTip = string.Empty;
				base.ShortcutKeys = false;
			}
		}
		else if (base.ShortcutKeys || ToolTip.Length == 0)
		{
			ToolTip = RibbonTextHelper.CreateTooltip(Label);
			base.ShortcutKeys = true;
		}

		Style updatingStyle = _textBoxWithLabel.Style;
		// The left margin is the caption margin in device units only while the caption shows; it
		// is written only when it differs, so layout is not marked dirty on every pass.
		Thickness margin = normalText
			? new Thickness(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_captionMargin), 0, 0, 0)
			: Thickness.Empty;

		if (updatingStyle != null)
		{
			if (updatingStyle.Margins.Left != margin.Left)
			{
				updatingStyle.Margins = margin;
				_textBoxWithLabel.SetDirty();
			}
		}
		return true;
	}

	/// <summary>
	/// Resolves colors for each named dynamic style. Text colors go through RaiseUpdatingItemStyle
	/// so handlers can replace them before they are applied; unknown names return false.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle dynamicStyle, Element element)
	{
		UpdatingItemStyleEventArgs updatingItemStyleArgs
			= new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem);
		updatingItemStyleArgs.IsEnabled = IsEnabled;

		RibbonStyle ribbonStyle = ((XStyleSet)dynamicStyle.Owner).Ribbon;
		StyleColorSet colorSet = ribbonStyle.ColorSet;
		bool textBoxFocused = ((XRibbonElement)this).TextImageRelation2;

		switch (dynamicStyle.Name)
		{
			case "ButtonImage":
			case "ButtonImageFlip":
			case "InnerButtonImage":
			case "InnerButtonImageFlip":
				dynamicStyle.ForeColor = colorSet[StyleColor.Text];
				return true;

			case "QatButtonImage":
			case "QatButtonImageFlip":
				if (IsInTopToolBarOrBelow)
					dynamicStyle.ForeColor = colorSet[StyleColor.FormActiveTitleText];
				else
					dynamicStyle.ForeColor = colorSet[IsInSpecialPanel ? StyleColor.FormItemText : StyleColor.MenuText ];
				return true;

			case "OuterButtonImage":
			case "OuterButtonImageFlip":
				dynamicStyle.ForeColor = colorSet[StyleColor.StatusBarText];
				return true;

			case "OuterText":
			case "OuterTextWithHotKey":
				updatingItemStyleArgs.ForeColor =
					IsEnabled ? colorSet[StyleColor.StatusBarText]
					: colorSet[StyleColor.StatusBarDisabledText];
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(
					updatingItemStyleArgs);
				dynamicStyle.ForeColor = updatingItemStyleArgs.ForeColor;
				return true;

			case "NormalText":
				updatingItemStyleArgs.ForeColor =
					IsEnabled ? colorSet[StyleColor.Text]
					: colorSet[StyleColor.DisabledText];
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(
					updatingItemStyleArgs);
				dynamicStyle.ForeColor
					= updatingItemStyleArgs.ForeColor;
				return true;

			case "ConfigText":
				updatingItemStyleArgs.ForeColor =
				IsEnabled ? colorSet[StyleColor.ToolBarText]
				: colorSet[StyleColor.ToolBarDisabledText];
				RibbonItem.RibbonControl
				.RaiseUpdatingItemStyle(updatingItemStyleArgs);
				dynamicStyle.ForeColor
					= updatingItemStyleArgs.ForeColor;
				return true;

			case "QatText":
				if (IsInTopToolBarOrBelow)
				{
					updatingItemStyleArgs.ForeColor =
						colorSet[IsEnabled ? StyleColor.FormItemText : StyleColor.FormItemDisabledText];
				}
				else
				{
					updatingItemStyleArgs.ForeColor =
						IsEnabled ? colorSet[StyleColor.FormItemText]
						: colorSet[StyleColor.FormItemDisabledText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(
					updatingItemStyleArgs);
				dynamicStyle.ForeColor
					= updatingItemStyleArgs.ForeColor;
				return true;

			// Box border precedence: disabled, then focused (2 pixels under the BoxBoldBorder
			// flag), then hot, then normal, so disabled wins over focus and hover.
			case "UpDownOuterPanel":
				dynamicStyle.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
				if (!IsEnabled)
				{
					dynamicStyle.BorderBrush =
						colorSet.GetBrush(StyleColor.BoxDisabledBorder);
					dynamicStyle.BackBrushProvider =
						colorSet.CreateProvider(StyleColor.BoxDisabledBackground);
				}
				else if (textBoxFocused && (!base.ButtonOffsetX || IsHot))
				{
					dynamicStyle.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
						ribbonStyle.FlagSet[StyleFlag.BoxBoldBorder] ? 2 : 1);
					dynamicStyle.BorderBrush
						= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
					dynamicStyle.BackBrushProvider =
						colorSet.CreateProvider(StyleColor.BoxBackground);
				}
				else if (_textBoxWithLabel.IsHot && !textBoxFocused)
				{
					dynamicStyle.BorderBrush
						= colorSet.GetBrush(StyleColor.BoxHotBorder);
					dynamicStyle.BackBrushProvider =
						colorSet.CreateProvider(StyleColor.BoxBackground);
				}
				else
				{
					dynamicStyle.BorderBrush
						= colorSet.GetBrush(StyleColor.BoxBorder);
					dynamicStyle.BackBrushProvider =
						colorSet.CreateProvider(StyleColor.BoxBackground);
				}
				return true;

			case "BoxText":
				if (!IsEnabled)
				{
					updatingItemStyleArgs.ForeColorEditor = colorSet[StyleColor.BoxDisabledText];
					dynamicStyle.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxDisabledBackground);
				}
				else
				{
					updatingItemStyleArgs.ForeColorEditor = colorSet[StyleColor.BoxText];
					dynamicStyle.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxBackground);
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(
					updatingItemStyleArgs);
				dynamicStyle.ForeColor
					= updatingItemStyleArgs.ForeColorEditor;
				return true;

			// The spin panel gets the hot background only while enabled and hot; with the bold
			// focused border its top, right and bottom edges take the focus color so they join the
			// box border.
			case "SpinPanel":
				if (_editPanel.IsEnabled && _editPanel.IsHot)
				{
					if (textBoxFocused && !base.ButtonOffsetX
						&& ribbonStyle.FlagSet[StyleFlag.BoxBoldBorder])
					{
						dynamicStyle.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
							0, 1, 1, 1);
						dynamicStyle.BorderTop
							= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
						dynamicStyle.BorderRight
							= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
						dynamicStyle.BorderBottom
							= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
					}
					dynamicStyle.BackBrushProvider =
						colorSet.CreateProvider(StyleColor.BoxHotBorder);
				}
				return true;

			// Background precedence is disabled, pressed, hot, normal. Under the bold focused
			// border the up button adds top and right edges and the down button right and bottom,
			// so together they outline the spin column.
			case "SpinUpButton":
				if (!_spinUpButton.IsEnabled)
					dynamicStyle.BackBrushProvider
						= colorSet.CreateProvider(StyleColor.BoxDisabledBackground);
				else if (_spinUpButton.IsPressed)
					dynamicStyle.BackBrushProvider
						= ribbonStyle.BrushSet.GetBrushProvider(StyleBrush.Pressed);
				else if (_spinUpButton.IsHot)
					dynamicStyle.BackBrushProvider
						= ribbonStyle.BrushSet.GetBrushProvider(StyleBrush.Hot);
				else
					dynamicStyle.BackBrushProvider
						= colorSet.CreateProvider(StyleColor.BoxBackground);

				if (textBoxFocused && !base.ButtonOffsetX && ribbonStyle.FlagSet[StyleFlag.BoxBoldBorder])
				{
					dynamicStyle.Border
						= ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 1, 1, 0);
					dynamicStyle.BorderRight
						= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
					dynamicStyle.BorderTop
						= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
				}
				return true;

			case "SpinDownButton":
				if (!_spinDownButton.IsEnabled)
					dynamicStyle.BackBrushProvider
						= colorSet.CreateProvider(StyleColor.BoxDisabledBackground);
				else if (_spinDownButton.IsPressed)
					dynamicStyle.BackBrushProvider
						= ribbonStyle.BrushSet.GetBrushProvider(StyleBrush.Pressed);
				else if (_spinDownButton.IsHot)
					dynamicStyle.BackBrushProvider
						= ribbonStyle.BrushSet.GetBrushProvider(StyleBrush.Hot);
				else
					dynamicStyle.BackBrushProvider
						= colorSet.CreateProvider(StyleColor.BoxBackground);

				if (textBoxFocused && !base.ButtonOffsetX && ribbonStyle.FlagSet[StyleFlag.BoxBoldBorder])
				{
					dynamicStyle.Border
						= ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 0, 1, 1);
					dynamicStyle.BorderRight
						= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
					dynamicStyle.BorderBottom
						= colorSet.GetBrush(StyleColor.BoxFocusedBorder);
				}
				return true;

			// The arrow glyph color follows the same precedence as the button background.
			case "SpinUpArrow":
				dynamicStyle.BackImage
					= ribbonStyle.GlyphSet.GetColored(
					StyleGlyph.SmallArrowUp,
					colorSet[(!_spinUpButton.IsEnabled)
					? StyleColor.BoxDisabledArrow
					: (_spinUpButton.IsPressed)
					? StyleColor.BoxPressedArrow
					: (_spinUpButton.IsHot)
					? StyleColor.BoxHotArrow
					: StyleColor.BoxArrow], false);
				return true;

			case "SpinDownArrow":
				dynamicStyle.BackImage
					= ribbonStyle.GlyphSet.GetColored(
					StyleGlyph.SmallArrowDown,
					colorSet[(!_spinDownButton.IsEnabled)
					? StyleColor.BoxDisabledArrow
					: (_spinDownButton.IsPressed)
					? StyleColor.BoxPressedArrow
					: (_spinDownButton.IsHot)
					? StyleColor.BoxHotArrow
					: StyleColor.BoxArrow], false);
				return true;
		}

		return false;
	}

	/// <summary>
	/// Chooses caption style, image palette and total height by host: hidden in backstage, top or
	/// bottom toolbar, menu, simplified group or toolbar, normal group or toolbar, status bar, or
	/// Quick Access Toolbar. The height is then split down through the outer panel, text panel and
	/// spin buttons.
	/// </summary>
	internal override void ApplyStyle2(XStyleSet styleSet)
	{
		RibbonStyle ribbonStyle = styleSet.Ribbon;
		_textBoxWithLabel.Height = -1;

		Style textStyle = styleSet[XComboEditStyles.BoxText];
		// Only Center and Right clone the shared BoxText style; Left uses it as is, so the shared
		// style is never changed.
		if (_textAlign == HorizontalAlignment.Center)
		{
			textStyle = textStyle.Clone();
			textStyle.HorizontalAlignment = Alignment.Center;
		}
		else if (_textAlign == HorizontalAlignment.Right)
		{
			textStyle = textStyle.Clone();
			textStyle.HorizontalAlignment = Alignment.Far;
		}
		_upDown.Style = textStyle;
		_upArrow.Style = styleSet[XComboEditStyles.SpinUpArrow];
		_upArrow.Size = _upArrow.Style.Inflate
			(ribbonStyle.GlyphSet.GetSize(StyleGlyph.SmallArrowUp));
		_downArrow.Style = styleSet[XComboEditStyles.SpinDownArrow];
		_downArrow.Size = _downArrow.Style.Inflate
			(ribbonStyle.GlyphSet.GetSize(StyleGlyph.SmallArrowDown));
		int size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(20);
		// IsInGroup is read once and reused for the branch choice and for cloning the outer panel
		// style below.
		bool original = IsInGroup;
		AutoWidth = true;
		// Hidden in backstage layout and not collapsed: width becomes 0 and the height steps are
		// skipped.
		if (IsHiddenInBackstageLayout && !IsCollapsed)
		{
			if (base.ButtonOffsetX)
				BackToPart();
			Width = 0;
			return;
		}
		if (IsInTopOrBottomToolBar)
		{
			if (base.ButtonOffsetX)
				BackToPart();
			UpdateImages(ribbonStyle, StyleImagePalette.FormItem);
			size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
				ribbonStyle.ConstSet[StyleConst.QatItemHeight]);
			_caption.Style = styleSet[XQatStyles.QatText];
			_caption.Height = _caption.Style.InflateHeight(
				styleSet.MaxFontHeight);
			base.TextImageRelation2.Style = styleSet[base.UseDisabledStyle
				? XQatStyles.QatButtonDisabled : XQatStyles.QatButton];
			OnSizingChanged();
		}
		else if (IsInsideMenu)
		{
			// Menus move the image part into OutPanel through MoveToPanel; every other host calls
			// BackToPart to restore the flat child list. base.ButtonOffsetX is the flag those two
			// methods set.
			if (!base.ButtonOffsetX)
				MoveToPanel();
			UpdateImages(ribbonStyle, StyleImagePalette.RibbonItem);
			_caption.Style = styleSet[XCommonStyles.NormalText];
			int imageSize =
				((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);
			size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);
			_caption.Height = _caption.Style.InflateHeight(
				styleSet.MaxFontHeight);
			OutPanel.Visible = true;
			OutPanel.Style = styleSet[XMenuStyles.MenuImageCell];
			OutPanel.Size = OutPanel.Style.Inflate(imageSize,
				imageSize);
			base.TextImageRelation2.Style = styleSet[base.UseDisabledStyle
				? XCommonStyles.ToolBarButtonDisabled : XCommonStyles.ToolBarButton];
			OnSizingChanged();
		}
		else if ((original || IsInToolBar) && !IsInConfigToolBar && IsHiddenInBackstageLayout)
		{
			if (base.ButtonOffsetX)
				BackToPart();
			UpdateImages(ribbonStyle, StyleImagePalette.RibbonItem);
			_caption.Style = styleSet[XCommonStyles.NormalText];
			size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
				ribbonStyle.ConstSet[StyleConst.MediumItemHeight]);
			// The simplified-edit padding is taken off twice, once for each side, from the medium
			// item height.
			if (IsHiddenInBackstageLayout)
				size -= 2 * ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
					ribbonStyle.ConstSet[StyleConst.SimplifiedEditPadding]);
			_caption.Height = _caption.Style.InflateHeight(
				styleSet.MaxFontHeight);
			base.TextImageRelation2.Style = styleSet[base.UseDisabledStyle
				? XCommonStyles.ToolBarButtonDisabled : XCommonStyles.ToolBarButton];
			ApplyLargeIconSize();
		}
		else if (original || IsInToolBar)
		{
			if (base.ButtonOffsetX)
				BackToPart();
			if (IsInConfigToolBar)
			{
				UpdateImages(ribbonStyle, StyleImagePalette.FormItem);
				_caption.Style = styleSet[XCommonStyles.ConfigText];
			}
			else
			{
				UpdateImages(ribbonStyle, StyleImagePalette.RibbonItem);
				_caption.Style = styleSet[XCommonStyles.NormalText];
			}
			size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
				ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);
			_caption.Height = _caption.Style.InflateHeight(
				styleSet.MaxFontHeight);
			base.TextImageRelation2.Style = styleSet[base.UseDisabledStyle
				? XCommonStyles.ToolBarButtonDisabled : XCommonStyles.ToolBarButton];
			OnSizingChanged();
		}
		else if (HasStatusBarChild)
		{
			if (base.ButtonOffsetX)
				BackToPart();
			UpdateImages(ribbonStyle, StyleImagePalette.StatusBar);
			size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
				ribbonStyle.ConstSet[StyleConst.StatusBarHeight]);
			C1StatusBar statusBar = RibbonItem.RibbonControl as C1StatusBar;
			if (statusBar != null && statusBar.IsActive)
				_caption.Style = styleSet[XCommonStyles.OuterTextWithHotKey];
			else
				_caption.Style = styleSet[XCommonStyles.OuterText];
			_caption.Height = _caption.Style.InflateHeight(
				styleSet.MaxFontHeight);
			base.TextImageRelation2.Style = styleSet[base.UseDisabledStyle
				? XCommonStyles.StatusBarButtonDisabled : XCommonStyles.StatusBarButton];
			OnSizingChanged();
		}
		else if (IsHostedInQAT)
		{
			if (base.ButtonOffsetX)
				BackToPart();
			UpdateImages(ribbonStyle, StyleImagePalette.FormItem);
			size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(
				ribbonStyle.ConstSet[StyleConst.QatItemHeight]);
			// In the Quick Access Toolbar the image part and caption are hidden, so the label
			// moves into the tooltip unless one was set by hand.
			base.TextImageRelation2.Visible = false;
			_caption.Visible = false;
			if (base.ShortcutKeys || ToolTip.Length == 0)
			{
				ToolTip = RibbonTextHelper.CreateTooltip(Label);
				base.ShortcutKeys = true;
			}
		}

		Height = size;
		// Inside a menu the element height also adds the menu combo style's padding and margins.
		if (IsInsideMenu)
		{
			Style = styleSet[XComboEditStyles.MorePaneComboBox];
			Height = Height + (Style.Padding.Height + Style.Margins.Height);
		}
		else
		{
			Style = styleSet[XComboEditStyles.ComboEdit];
		}

		Style style = styleSet[XComboEditStyles.UpDownOuterPanel];
		// In a group the outer panel gets its own style copy, because ComputeSizing changes its
		// Margins in place.
		if (original)
		{
			style = style.Clone();
		}
		_textBoxWithLabel.Style = style;

		// Each inner style's DeflateHeight removes its own vertical space, and one more device
		// pixel is removed before the split between buttons.
		size = _textBoxWithLabel.Style.DeflateHeight(size);

		_textPanel.Style = styleSet[XComboEditStyles.UpDownTextPanel];
		size = _textPanel.Style.DeflateHeight(size);

		_editPanel.Height = size;
		_editPanel.Style = styleSet[XComboEditStyles.SpinPanel];
		size = _editPanel.Style.DeflateHeight(size) - ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
		_spinUpButton.Width = -1;
		// The up button takes the larger half: a size of 15 gives up 8 (15 - 7) and down 7.
		_spinUpButton.Height = size - (size >> 1);
		_spinUpButton.Style = styleSet[XComboEditStyles.SpinUpButton];

		_spinDownButton.Width = -1;
		_spinDownButton.Height = (size >> 1);
		_spinDownButton.Style = styleSet[XComboEditStyles.SpinDownButton];

		// Grouped elements run ComputeSizing again so the freshly cloned outer style receives the
		// caption margin.
		if (original)
			ComputeSizing(EffectiveSizing, styleSet);
	}

	/// <summary>
	/// Returns an empty rectangle while the caption is hidden.
	/// </summary>
	public override Rectangle GetLabelRect(XView xView)
	{
		if (!_caption.Visible)
			return Rectangle.Empty;
		return xView.GetBounds(_caption);
	}

	public override Rectangle GetTextRect(XView xView)
	{
		return xView.GetBounds(_upDown);
	}

	/// <summary>
	/// Focuses and selects the whole text; clearing base.ShortcutText stops the next MouseUp from
	/// selecting all again.
	/// </summary>
	internal override void ClearSelection()
	{
		if (IsEnabled)
		{
			if (!MainButton.Focused)
				MainButton.Focus();
			base.ShortcutText = false;
			MainButton.SelectAll();
		}
	}

	protected override void OnStateChanged(ElementFlags old)
	{
		base.OnStateChanged(old);

		// Refreshes the hot state only when the Hot flag actually flipped.
		if (this.IsHot != (0 != (old & ElementFlags.Hot)))
			UpdateHotState();
	}

	/// <summary>
	/// Arrow keys, Delete, Home and End stay with the text box for field navigation unless it is
	/// read-only (ImageCell).
	/// </summary>
	public override bool IsInputKey(Keys keyData)
	{
		if (!ImageCell)
		{
			switch (keyData)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Delete:
				case Keys.Home:
				case Keys.End:
					return true;
			}
		}
		// Return and Escape are claimed only while focused with an uncommitted edit; otherwise
		// they reach the host.
		if (((XRibbonElement)this).TextImageRelation2 && _state.needsCommit)
		{
			switch (keyData)
			{
				case Keys.Return:
				case Keys.Escape:
					return true;
			}
		}
		return base.IsInputKey(keyData);
	}

	/// <summary>
	/// Rebuilds the fields with sync suppressed, so UpdateText does not call SetRibbonElement, then
	/// restores the previous suppression state.
	/// </summary>
	internal override void ResetState()
	{
		bool suppressed = base.IsSyncSuppressed;
		base.IsSyncSuppressed = true;
		UpdateFormat();
		base.IsSyncSuppressed = suppressed;
	}

	protected override void RescaleConstantsForDpi(int oldDpi, int newDpi)
	{
		base.RescaleConstantsForDpi(oldDpi, newDpi);

		// Reapplies an explicit caption width at the new DPI from the stored logical value; auto
		// width (-1) is left alone.
		if (ButtonOffsetX > -1)
			_caption.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_captionWidth);
	}
	#endregion

	#region Implementation
	#region properties
	private RowPanel OutPanel
	{
		get { return _outPanel; }
		set { _outPanel = value; }
	}

	private RibbonTimePicker RSheet
	{
		get { return (RibbonTimePicker)this.RibbonItem; }
	}
	#endregion

	#region methods
	/// <summary>
	/// Wraps the image part in a new OutPanel placed first; the menu branch of ApplyStyle2 styles
	/// and sizes OutPanel right after this call.
	/// </summary>
	private void MoveToPanel()
	{
		OutPanel = new RowPanel();

		Children.Clear();
		Children.Add(OutPanel);
		Children.Add(_caption);
		Children.Add(_textBoxWithLabel);
		OutPanel.Children.Add(base.TextImageRelation2);
		base.ButtonOffsetX = true;
	}

	/// <summary>
	/// Empties and drops OutPanel, then rebuilds the default child order.
	/// </summary>
	private void BackToPart()
	{
		if (OutPanel != null)
			OutPanel.Children.Clear();
		OutPanel = null;

		Children.Clear();
		Children.Add(base.TextImageRelation2);
		Children.Add(_caption);
		Children.Add(_textBoxWithLabel);

		base.ButtonOffsetX = false;
	}

	/// <summary>
	/// If the value was empty, the first step only fills in the current time and returns false;
	/// later steps change the active field, which becomes the first enabled field when none is
	/// active. Example: empty box, Up shows the current time; Up again adds one to the hour. Text
	/// is redrawn either way.
	/// </summary>
	private bool IncrementField()
	{
		bool changed = false;
		if (!ImageCell)
		{
			bool materialized = MaterializeValue();
			if (_currentField == null)
				FirstField();
			if (!materialized && _currentField != null)
			{
				_currentField.Increment();
				changed = true;
			}
			UpdateText();
		}
		return changed;
	}

	/// <summary>
	/// Mirror of IncrementField that decrements the active field.
	/// </summary>
	private bool DecrementField()
	{
		bool changed = false;
		if (!ImageCell)
		{
			bool materialized = MaterializeValue();
			if (_currentField == null)
				FirstField();
			if (!materialized && _currentField != null)
			{
				_currentField.Decrement();
				changed = true;
			}
			UpdateText();
		}
		return changed;
	}
	#endregion

	#region DateTimeParser implementation

	/// <summary>
	/// Copies _state into the committed value. A change is detected by emptiness, or by time when
	/// both are non-empty, so two empty values never count as a change. The owner is told only on a
	/// change, after the text is redrawn.
	/// </summary>
	private void ApplyEditedValue()
	{
		bool isNull = _state.useCurrent;
		// For a non-empty edit this is 1/1/0001 with the edited time, so only the time of day is
		// compared with _value.
		DateTime value = _state.GetValue();
		bool changed = false;
		if (_valueIsNull != isNull || (!isNull && _value != value))
		{
			_valueIsNull = isNull;
			_value = value;
			changed = true;
		}
		_state.needsCommit = false;
		UpdateText();
		if (changed)
		{
			RSheet.SetValueInternal(_valueIsNull, _value);
			RSheet.RaiseChangeCommitted();
		}
	}

	/// <summary>
	/// Turns an empty value into the current time so the fields have digits to edit, and marks it
	/// uncommitted. Returns true only when it did so; does nothing while read-only.
	/// </summary>
	private bool MaterializeValue()
	{
		bool result = false;
		if (_state.useCurrent && !ImageCell)
		{
			_state.LoadFields(DateTime.Now);
			_state.useCurrent = false;
			_state.needsCommit = true;
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Reloads _state from the committed value, dropping any pending edit, then redraws.
	/// </summary>
	private void RestoreValue()
	{
		_state.SetValue(_value, _valueIsNull);
		UpdateText();
	}

	private void UpdateText()
	{
		string currentText;
		// An empty value ends field capture and shows empty text.
		if (_state.useCurrent)
		{
			StopCapture(false);
			currentText = string.Empty;
		}
		else
		{
			StringBuilder tempSB = new StringBuilder();

			// Each field appends its text and records its start and length for selection.
			for (int i = 0; i < _fields.Count; i++)
				_fields[i].Append(tempSB);

			currentText = tempSB.ToString();
		}

		if (Text != currentText)
		{
			// base.CloseButton is on while writing, and HandleTextBoxTextChanged returns at once
			// when it is set, so this text is not parsed back in.
			bool prevValue = base.CloseButton;
			base.CloseButton = true;
			MainButton.Text = currentText;
			base.CloseButton = prevValue;

			if (!base.IsSyncSuppressed)
				RSheet.SetRibbonElement(this);
		}

		// Selects the active field's span; for "09:45" the minute field has start 3 and length 2.
		// With no active field the caret goes to the start.
		if (_currentField != null)
			MainButton.Select(_currentField.start, _currentField.length);
		else
			MainButton.Select(0, 0);
	}

	/// <summary>
	/// The owner is notified before _format is read. An empty format or "t" uses ShortTimePattern,
	/// "T" uses LongTimePattern, and any other string is parsed as a custom pattern.
	/// </summary>
	private void UpdateFormat()
	{
		RSheet.RaisePrepareTimeFormat();

		string config = _format;
		if (config.Length == 0 || config == "t")
			config = _state.DateFormat.ShortTimePattern;
		else if (config == "T")
			config = _state.DateFormat.LongTimePattern;

		_fields.Clear();

		StringBuilder input = new StringBuilder(config);
		StringBuilder tempLiteral = new StringBuilder(30);
		TimeField tempField;
		int inputLen = input.Length;

		// if there is no char to process, exit the loop
		while (inputLen > 0)
		{
			// when there is '%' in front of a letter, it just means the letter
			if (input[0] == '%' && inputLen > 1)
				if (input[1] == 't' || input[1] == 'T')
				{
					// "%t" or "%T" drops the '%' so the letter is parsed alone; '%' before other
					// letters falls to the literal branch.
					input.Remove(0, 1);
					inputLen--;
				}
			int index = 1;

			// c is the first character of this time format
			char c = input[0];

			// Let's create a field based on the first character
			switch (c)
			{
				// hour (12-hour style)
				case 'h':
					// A run of the same letter forms one field; two or more letters mean zero
					// padding, e.g. "hh" gives a padded 12-hour field.
					while (index < inputLen && input[index] == 'h')
					{
						index++;
					}
					tempField = new HourField(false, (index > 1));
					break;

					// hour (24-hour style)
				case 'H':
					while (index < inputLen && input[index] == 'H')
					{
						index++;
					}
					tempField = new HourField(true, (index > 1));
					break;
					// minute
				case 'm':
					while (index < inputLen && input[index] == 'm')
					{
						index++;
					}
					tempField = new MinuteField(index > 1);
					break;

					// second
				case 's':
					while (index < inputLen && input[index] == 's')
					{
						index++;
					}
					tempField = new SecondField(index > 1);
					break;

					// time marker
				case 't':
					while (index < inputLen && input[index] == 't')
					{
						index++;
					}
					// A single 't' gives the short marker (first character only), "tt" the full
					// designator.
					tempField = new AmPmField(index == 1);
					break;

					// time separator item
				case ':':
					// ':' becomes a field that prints the culture's TimeSeparator.
					tempField = new SeparatorField();
					break;

					// All else is just text to be inserted between the
					// fields
				default:
					// Reset the string
					tempLiteral.Length = 0;

					// default index is zero
					index = 0;

					// Collects literal text until the next pattern letter, ':' or '%', honoring
					// backslash escapes and quoted runs. Example: "HH' h'mm" gives an hour field,
					// the literal " h", then a minute field.
					while (index < inputLen)
					{
						char unit = input[index];

						// special cases
						if (index > 0 && (unit == 'h' || unit == 'H' || unit == 'm' || unit == 's'
							|| unit == 't' || unit == ':' || unit == '%'))
							break;

						index++;

						// Treat the following char literally
						if (unit == '\\' && index < inputLen)
						{
							tempLiteral.Append(input[index]);
							index++;
						}

						// Treat the double-quoted string literally
						else if (unit == '"')
						{
							while (index < inputLen && input[index] != '"')
								tempLiteral.Append(input[index++]);

							if (index < inputLen)
								index++;
						}
						else if (unit == '\'') // Treat the single-quoted string literally
						{
							while (index < inputLen && input[index] != '\'')
								tempLiteral.Append(input[index++]);

							if (index < inputLen)
								index++;

						}

						// just a normal letter
						else
							tempLiteral.Append(unit);

					}
					tempField = new LiteralField(tempLiteral.ToString());
					break;
			}

			// All fields share one TimeState, so an edit committed in one is seen by the others.
			tempField.state = _state;

			_fields.Add(tempField);

			// Shift left by the same amount
			input.Remove(0, index);
			inputLen -= index;
		}

		// The old field objects are gone, so no field is active before the first redraw.
		_activeFieldIndex = -1;

		_currentField = null;
		UpdateText();
	}

	/// <summary>
	/// true commits the field's typed digits into _state before deselecting it; false drops them.
	/// </summary>
	private void StopCapture(bool action)
	{
		if (_currentField != null)
		{
			_currentField.Deactivate(action);
			_currentField = null;
		}
	}

	/// <summary>
	/// Leaves _currentField null when no field is enabled, as with a format made only of literals
	/// and separators.
	/// </summary>
	private void FirstField()
	{
		for (int i = 0; i < _fields.Count; i++)
		{
			_currentField = _fields[i];
			if (_currentField.IsEnabled)
			{
				_activeFieldIndex = i;
				_currentField.Activate();
				return;
			}
		}
		_activeFieldIndex = -1;
		_currentField = null;
	}

	/// <summary>
	/// Mirror of FirstField searching from the end.
	/// </summary>
	private void LastField()
	{
		for (int i = _fields.Count - 1; i >= 0; i--)
		{
			_currentField = _fields[i];
			if (_currentField.IsEnabled)
			{
				_activeFieldIndex = i;
				_currentField.Activate();
				return;
			}
		}
		_activeFieldIndex = -1;
		_currentField = null;
	}

	/// <summary>
	/// Moves to the next enabled field after committing the current one. At the end, rotate true
	/// wraps to the first field (Right arrow) and false stays on the last (advancing after typing).
	/// </summary>
	private void NextField(bool rotate)
	{
		if (_currentField == null)
		{
			FirstField();
			return;
		}

		for (int i = _activeFieldIndex + 1; i < _fields.Count; i++)
		{
			if (_fields[i].IsEnabled)
			{
				StopCapture(true);
				_currentField = _fields[i];
				_activeFieldIndex = i;
				_currentField.Activate();
				return;
			}
		}
		StopCapture(true);
		if (rotate)
			FirstField();
		else
			LastField();
	}

	/// <summary>
	/// Mirror of NextField moving backward; at the start rotate wraps to the last field, otherwise
	/// it stays on the first.
	/// </summary>
	private void PreviousField(bool rotate)
	{
		if (_currentField == null)
		{
			LastField();
			return;
		}

		for (int i = _activeFieldIndex - 1; i >= 0; i--)
		{
			if (_fields[i].IsEnabled)
			{
				StopCapture(true);
				_currentField = _fields[i];
				_activeFieldIndex = i;
				_currentField.Activate();
				return;
			}
		}
		StopCapture(true);
		if (rotate)
			LastField();
		else
			FirstField();
	}

	/// <summary>
	/// Finds the field under a caret position by summing lengths. For "09:45", positions 0 to 2
	/// pick the hour (end 2); position 3 passes the disabled separator (end 3) and picks the
	/// minute. A boundary position belongs to the earlier enabled field.
	/// </summary>
	private void SetCaptureFieldFor(int position)
	{
		int end = 0;
		for (int i = 0; i < _fields.Count; i++)
		{
			TimeField field = _fields[i];
			end += field.length;
			if (position <= end && field.IsEnabled)
			{
				if (field != _currentField)
				{
					StopCapture(true);
					_currentField = field;
					_activeFieldIndex = i;
					_currentField.Activate();
				}
				break;
			}
		}
		UpdateText();
	}
	#endregion
	#endregion

	#region Private Event Handlers

	private void HandleSpinUpClick(object sender, EventArgs e)
	{
		SpinUp();
	}

	private void HandleSpinDownClick(object sender, EventArgs e)
	{
		SpinDown();
	}

	/// <summary>
	/// Handles text that reached the box without the key handlers, such as a paste. Empty text
	/// makes the value empty; text that parses with DateFormat and no default date replaces all
	/// fields. When the focus flag is off, the owner's value is written directly instead.
	/// </summary>
	private void HandleTextBoxTextChanged(
		object sender, EventArgs e)
	{
		if (base.CloseButton)
			return;

		DateTime temp;
		string s = MainButton.Text;
		if (s.Length == 0)
		{
			if (!((XRibbonElement)this).TextImageRelation2)
			{
				RSheet.ValueIsNull = true;
				return;
			}
			StopCapture(false);
			_state.useCurrent = true;
			_state.needsCommit = true;
			if (!base.IsSyncSuppressed)
				RSheet.SetRibbonElement(this);
		}
		else if (DateTime.TryParse(
				s, DateFormat,
				DateTimeStyles.NoCurrentDateDefault,
				out temp))
		{
			if (!((XRibbonElement)this).TextImageRelation2)
			{
				RSheet.Value = temp.TimeOfDay;
				return;
			}
			StopCapture(false);
			_state.SetValue(temp, false);
			_state.needsCommit = true;
			if (!base.IsSyncSuppressed)
				RSheet.SetRibbonElement(this);
			MainButton.SelectAll();
		}
		else
			UpdateText();
	}

	private void HandleTextBoxKeyDown(
		object sender, KeyEventArgs e)
	{
		// The owner sees each key first and can stop all handling below.
		RSheet.RaiseKeyDown(e);
		if (e.Handled)
			return;

		switch (e.KeyData)
		{
			// Enter commits the active field, raises Clicked, applies a pending edit and returns
			// focus to the host.
			case Keys.Return:
				StopCapture(true);
				RaiseClicked();
				if (_state.needsCommit)
					ApplyEditedValue();
				FocusHostTextBox(MainButton);
				e.Handled = true;
				return;

			// Escape drops the active field's digits; a pending edit reverts to _value and raises
			// the cancel event.
			case Keys.Escape:
				StopCapture(false);
				if (_state.needsCommit)
				{
					RestoreValue();
					RSheet.RaiseChangeCanceled();
				}
				FocusHostTextBox(MainButton);
				RaiseClicked();
				e.Handled = true;
				return;

			case Keys.Control | Keys.A:
				StopCapture(true);
				MainButton.SelectAll();
				e.Handled = true;
				return;

			case Keys.Up:
				IncrementField();
				e.Handled = true;
				return;

			case Keys.Down:
				DecrementField();
				e.Handled = true;
				return;

			case Keys.Left:
				if (ImageCell)
					return;
				PreviousField(true);
				UpdateText();
				e.Handled = true;
				return;

			case Keys.Right:
				if (ImageCell)
					return;
				NextField(true);
				UpdateText();
				e.Handled = true;
				return;

			case Keys.Home:
				if (ImageCell)
					return;
				StopCapture(true);
				MaterializeValue();
				FirstField();
				UpdateText();
				e.Handled = true;
				return;

			case Keys.End:
				if (ImageCell)
					return;
				StopCapture(true);
				MaterializeValue();
				LastField();
				UpdateText();
				e.Handled = true;
				return;

			// Only a Delete with the whole text selected from the start empties the value; every
			// Delete is swallowed, so digits are never removed one by one.
			case Keys.Delete:
				if (!ImageCell && MainButton.SelectionStart == 0)
				{
					int len = MainButton.Text.Length;
					if (len > 0 && MainButton.SelectionLength == len)
					{
						StopCapture(false);
						_state.useCurrent = true;
						_state.needsCommit = true;
						UpdateText();
					}
				}
				e.Handled = true;
				return;
		}
	}

	private void HandleTextBoxKeyPress(
		object sender, KeyPressEventArgs e)
	{
		RSheet.RaiseKeyPress(e);
		if (e.Handled)
			return;

		char key = e.KeyChar;
		switch (key)
		{
			// Ctrl+A, Enter and Escape were acted on in KeyDown, so their characters are eaten
			// here. Ctrl+C and read-only mode pass through to the TextBox.
			case '\x01':
			case '\r':
			case '\x1b':
				e.Handled = true;
				return;
		}
		if (key == '\x03' || ImageCell)
			return;

		// While the value is empty, control characters such as Backspace pass untouched; any other
		// key fills in the current time first.
		if (!_state.useCurrent || !Char.IsControl(key))
		{
			MaterializeValue();
			if (_currentField == null)
				FirstField();

			if (_currentField != null)
			{
				// Handled keeps the field; Next advances without wrapping. Otherwise a typed
				// separator or literal jumps to the next field, e.g. ':' after a single hour
				// digit.
				KeyAction result
					= _currentField.HandleKeyPress(e);
				if (result == KeyAction.Handled)
				{
					_state.needsCommit = true;
					e.Handled = true;
				}
				else if (result == KeyAction.Next)
				{
					_state.needsCommit = true;
					NextField(false);
					e.Handled = true;
				}
				else
				{
					if (Char.IsControl(key))
					{
						// Backspace that the field ignored is still eaten so it cannot delete
						// characters from the formatted text.
						if (key == '\b')
							e.Handled = true;
						return;
					}
					if (_activeFieldIndex + 1 < _fields.Count
						&& _fields[_activeFieldIndex + 1].MatchesChar(key))
					{
						NextField(false);
						e.Handled = true;
					}
				}
			}
			UpdateText();
		}
	}

	private void HandleTextBoxKeyUp(
		object sender, KeyEventArgs e)
	{
		RSheet.RaiseKeyUp(e);
	}

	private void HandleTextBoxGotFocus(
		object sender, EventArgs e)
	{
		// base.ItemKey blocks re-entry while this handler runs, and a text box without a parent is
		// ignored.
		if (base.ItemKey || MainButton.Parent == null)
			return;

		base.ItemKey = true;
		((XRibbonElement)this).TextImageRelation2 = true;

		SetHotState(true);
		RSheet.RaiseMouseEnter();

		// Selects all unless selection is suppressed; if the focus came from a mouse press on the
		// box, base.ShortcutText is set and MouseUp selects all instead.
		if (base.SuppressSelectAll)
			base.ShortcutText = false;
		else if (!RibbonTextHelper.IsMouseDownOn(MainButton))
			MainButton.SelectAll();
		else
			base.ShortcutText = true;

		base.ItemKey = false;
	}

	private void HandleTextBoxLostFocus(
		object sender, EventArgs e)
	{
		// Leaving the box commits the active field and any pending edit before the focus flag is
		// cleared and MouseLeave is raised.
		StopCapture(true);
		if (_state.needsCommit)
			ApplyEditedValue();
		MainButton.Select(0, 0);

		if (((XRibbonElement)this).TextImageRelation2)
		{
			((XRibbonElement)this).TextImageRelation2 = false;
			SetHotState(true);
			RSheet.RaiseMouseLeave();
		}
	}

	private void HandleTextBoxMouseDown(
		object sender, MouseEventArgs e)
	{
		_multipleClick = false;
		if (e.Button == MouseButtons.Left)
		{
			_textBoxLeftMouseButtonDown = true;
			if (!base.ShortcutText)
			{
				// A double click selects the entire text, first filling in the current time if the
				// value was empty.
				if (e.Clicks > 1)
				{
					StopCapture(true);
					if (MaterializeValue())
						UpdateText();
					MainButton.SelectAll();
					_multipleClick = true;
					return;
				}
				// A single click picks the field at the current SelectionStart.
				if (!_state.useCurrent)
				{
					SetCaptureFieldFor(MainButton.SelectionStart);
				}
			}
		}
	}

	private void HandleTextBoxMouseUp(
		object sender, MouseEventArgs e)
	{
		if (_textBoxLeftMouseButtonDown && e.Button == MouseButtons.Left)
		{
			_textBoxLeftMouseButtonDown = false;
			// After focus by click or a double click the whole text is reselected; otherwise a
			// redraw snaps the selection to the active field's span.
			if (base.ShortcutText || _multipleClick)
			{
				MainButton.SelectAll();
				_multipleClick = false;
			}
			else if (!_state.useCurrent)
			{
				UpdateText();
			}
		}
		base.ShortcutText = false;
	}

	private void HandleTextBoxParentChanged(
		object sender, EventArgs e)
	{
		// Moves a non-empty tooltip from the previous host XView to the new one.
		if (ToolTip.Length != 0)
		{
			if (_hostXView != null)
			{
				if (_hostXView.ShowToolTips)
					_hostXView.EffectiveTooltip.SetToolTipInt(
						MainButton, null);
				_hostXView = null;
			}
			XView hostXView = this.HostControl as XView;
			if (hostXView != null && hostXView.ShowToolTips)
			{
				hostXView.EffectiveTooltip.SetToolTipInt(
					MainButton, ToolTip);
				_hostXView = hostXView;
			}
		}
	}

	#endregion

	#region sub class
	/// <summary>
	/// Edit state shared by all fields: the hour, minute and second being edited, useCurrent (value
	/// is empty and the box blank) and needsCommit (edit not yet applied or reloaded).
	/// </summary>
	private class TimeState
	{
		#region private data
		private TextInfo textInfo;
		private DateTimeFormatInfo dateFormat;
		internal DateTime value;
		internal int hour;
		internal int minute;
		internal int second;
		internal bool useCurrent;
		internal bool needsCommit;
		#endregion

		#region construction
		internal TimeState()
		{
			SetCulture(CultureInfo.CurrentCulture);
			// Starts empty; the time is loaded but not shown.
			SetValue(RibbonTextHelper.GetNow(), true);
		}
		#endregion

		#region method
		internal TextInfo TextInfo
		{
			get { return textInfo; }
		}

		internal DateTimeFormatInfo DateFormat
		{
			get { return dateFormat; }
		}

		internal void SetCulture(CultureInfo culture)
		{
			textInfo = culture.TextInfo;
			// The clone gives this state its own copy of the culture's format info.
			dateFormat =
				(DateTimeFormatInfo)culture.DateTimeFormat.Clone();
		}

		internal void SetValue(DateTime time, bool isCurrent)
		{
			LoadFields(time);

			useCurrent = isCurrent;
			needsCommit = false;
		}

		internal void LoadFields(DateTime time)
		{
			hour = time.Hour;
			minute = time.Minute;
			second = time.Second;
			value = time;
		}

		/// <summary>
		/// A non-empty value is rebuilt on 1/1/0001 from the fields; the DateTime constructor
		/// throws ArgumentOutOfRangeException for an out-of-range field, which TimeField.Commit
		/// catches.
		/// </summary>
		internal DateTime GetValue()
		{
			if (!useCurrent)
				return new DateTime(1, 1, 1, hour, minute, second, 0);
			return RibbonTextHelper.GetNow();
		}

		/// <summary>
		/// Compares case-insensitively using the culture's upper-casing.
		/// </summary>
		internal bool CharsEqual(char aa, char ab)
		{
			return (aa == ab)
				   || (TextInfo.ToUpper(aa) == TextInfo.ToUpper(ab));
		}
		#endregion
	}

	/// <summary>
	/// One piece of the formatted text. Append sets start and length on every UpdateText, and these
	/// drive selection and click hit-testing. Per-field booleans share one BitVector32; IsEnabled
	/// marks fields the user can edit.
	/// </summary>
	private abstract class TimeField
	{
		#region private data
		internal TimeState state;
		internal int start;
		internal int length;
		private BitVector32 flags;
		private const int EnabledBit = 1;
		private const int SelectedBit = 2;
		private const int EditedBit = 4;
		private const int PendingDigitBit = 8;
		private const int Uses24HourBit = 16;
		private const int ZeroPaddedBit = 32;
		private const int PmBit = 64;
		private const int ShortFormBit = 128;
		#endregion

		#region attributes
		internal abstract void Append(StringBuilder dst);

		internal bool IsEnabled
		{
			get { return flags[EnabledBit]; }
			set { flags[EnabledBit] = value; }
		}

		internal bool IsSelected
		{
			get { return flags[SelectedBit]; }
			set { flags[SelectedBit] = value; }
		}

		internal bool IsEdited
		{
			get { return flags[EditedBit]; }
			set { flags[EditedBit] = value; }
		}

		internal bool HasPendingDigit
		{
			get { return flags[PendingDigitBit]; }
			set { flags[PendingDigitBit] = value; }
		}

		internal bool Uses24Hour
		{
			get { return flags[Uses24HourBit]; }
			set { flags[Uses24HourBit] = value; }
		}

		internal bool ZeroPadded
		{
			get { return flags[ZeroPaddedBit]; }
			set { flags[ZeroPaddedBit] = value; }
		}

		internal bool IsPm
		{
			get { return flags[PmBit]; }
			set { flags[PmBit] = value; }
		}

		internal bool IsShortForm
		{
			get { return flags[ShortFormBit]; }
			set { flags[ShortFormBit] = value; }
		}
		#endregion

		#region method
		/// <summary>
		/// Entering a field clears typed state so the first digit starts a new number.
		/// </summary>
		internal virtual void Activate()
		{
			IsSelected = true;
			IsEdited = false;
			HasPendingDigit = false;
		}

		/// <summary>
		/// true commits typed digits into state first; either way the field returns to normal form.
		/// </summary>
		internal void Deactivate(bool validate)
		{
			if (validate)
			{
				Commit(true);
			}

			IsSelected = false;
			IsEdited = false;
			HasPendingDigit = false;
		}

		/// <summary>
		/// Round-trips state through GetValue and LoadFields; if the time cannot be built, the last
		/// loaded value is put back instead. Subclasses write their own value into state before
		/// calling this.
		/// </summary>
		internal virtual void Commit(bool gotoNormalForm)
		{
			if (gotoNormalForm)
			{
				IsEdited = false;
			}

			DateTime result;
			try
			{
				result = state.GetValue();
			}
			catch (ArgumentOutOfRangeException)
			{
				result = state.value;
			}

			state.LoadFields(result);
			HasPendingDigit = false;
		}

		internal virtual void Increment()
		{
		}

		internal virtual void Decrement()
		{
		}

		internal virtual KeyAction HandleKeyPress(KeyPressEventArgs e)
		{
			return KeyAction.None;
		}

		internal virtual bool MatchesChar(char key)
		{
			return false;
		}

		protected TimeField()
		{
		}
		#endregion
	}

	private class LiteralField : TimeField
	{
		#region private data
		private string _literal;
		#endregion

		#region init
		internal LiteralField(string literal)
		{
			_literal = literal;
		}
		#endregion

		#region method
		internal override void Append(StringBuilder dst)
		{
			start = dst.Length;

			dst.Append(_literal);

			length = dst.Length - start;
		}

		/// <summary>
		/// Typing the literal's first character, or for a literal starting with spaces its first
		/// non-space character, counts as a match; e.g. " h" matches 'h' or 'H'.
		/// </summary>
		internal override bool MatchesChar(char key)
		{
			if (string.IsNullOrEmpty(_literal))
				return false;

			if (state.CharsEqual(key, _literal[0]))
				return true;

			if (Char.IsWhiteSpace(_literal, 0))
			{
				int charPos = 1;
				int literalLength = _literal.Length;
				while (charPos < literalLength
					   && Char.IsWhiteSpace(_literal, charPos))
					charPos++;

				if (charPos < literalLength
					&& state.CharsEqual(key, _literal[charPos]))
				{
					return true;
				}
			}
			return false;
		}
		#endregion
	}

	private class SeparatorField : TimeField
	{
		#region method
		internal override void Append(StringBuilder dst)
		{
			start = dst.Length;

			dst.Append(state.DateFormat.TimeSeparator);

			length = dst.Length - start;
		}

		/// <summary>
		/// Lets the separator key move on from a field.
		/// </summary>
		internal override bool MatchesChar(char key)
		{
			string separator = state.DateFormat.TimeSeparator;
			return !string.IsNullOrEmpty(separator) && state.CharsEqual(key, separator[0]);
		}
		#endregion
	}

	private class HourField : TimeField
	{
		#region private data
		private int _hour;
		private int _displayHour;
		#endregion

		#region init
		internal HourField(bool uses24Hour, bool zeroPadded)
		{
			Uses24Hour = uses24Hour;
			ZeroPadded = zeroPadded;
			IsEnabled = true;
		}
		#endregion

		#region method
		/// <summary>
		/// 12-hour display: 0 shows 12, 13 shows 1 with IsPm set, 12 shows 12 with IsPm set; IsPm
		/// is later used to keep typed digits in the afternoon.
		/// </summary>
		private void UpdateDisplayHour()
		{
			if (Uses24Hour)
			{
				_displayHour = _hour;
				return;
			}

			if (_hour < 12)
			{
				IsPm = false;
				_displayHour = _hour;
			}
			else
			{
				IsPm = true;
				_displayHour = _hour - 12;
			}

			if (_displayHour == 0)
				_displayHour = 12;
		}

		internal override void Append(StringBuilder log)
		{
			start = log.Length;

			// An unselected field mirrors state; a selected one shows its own partly typed value.
			if (!IsSelected)
			{
				_hour = state.hour;
				UpdateDisplayHour();
			}

			// left pad with a leading zero if the number is less than 10
			if (!IsEdited && ZeroPadded && _displayHour < 10)
				log.Append('0');

			log.Append(_displayHour);
			length = log.Length - start;
		}

		internal override void Activate()
		{
			base.Activate();
			_hour = state.hour;
			UpdateDisplayHour();
		}

		/// <summary>
		/// Only a typed or stepped value is written back; after the round trip the field reloads
		/// the normalized hour.
		/// </summary>
		internal override void Commit(bool gotoNormalForm)
		{
			if (IsEdited)
			{
				state.hour = _hour;

				base.Commit(gotoNormalForm);

				_hour = state.hour;
				UpdateDisplayHour();
			}
		}

		/// <summary>
		/// Wraps 23 to 0 and commits at once so the marker and other fields see the new hour.
		/// </summary>
		internal override void Increment()
		{
			if (_hour < 23)
				_hour++;
			else
				_hour = 0;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		internal override void Decrement()
		{
			if (_hour > 0)
				_hour--;
			else
				_hour = 23;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		/// <summary>
		/// Digits build the hour: a second digit is appended while the result stays below 24.
		/// Example in 24-hour mode: '1' gives 1 and waits, then '5' gives 15 and moves Next. A
		/// first digit above 2 moves on at once; a first '0' sets HasPendingDigit so the next digit
		/// always advances.
		/// </summary>
		internal override KeyAction HandleKeyPress(KeyPressEventArgs e)
		{
			KeyAction result = KeyAction.Handled;
			bool typed = false;
			bool handled = true;
			if (e.KeyChar >= '0' && e.KeyChar <= '9')
			{
				int digit = e.KeyChar - '0';
				// In 12-hour mode the hour is folded to 1 to 12 before combining; the PM step
				// below adds 12 back.
				if (!Uses24Hour && _hour > 12)
					_hour -= 12;
				int combined = _hour * 10 + digit;

				bool pending = HasPendingDigit;
				if (IsEdited && combined < 24)
				{
					_hour = combined;
				}
				else
				{
					_hour = digit;
					if (digit == 0)
					{
						pending = false;
						HasPendingDigit = true;
					}
				}
				IsEdited = true;

				if (pending || _hour > 2)
				{
					HasPendingDigit = false;
					result = KeyAction.Next;
				}
				typed = true;
			}
			else if (e.KeyChar == '\b' && IsEdited)
			{
				HasPendingDigit = false;
				if (!Uses24Hour)
					_hour = _displayHour;
				if (_hour > 10)
				{
					_hour /= 10;
					typed = true;
				}
				else
				{
					IsEdited = false;
					_hour = state.hour;
				}
			}
			else
			{
				handled = false;
				result = KeyAction.None;
			}

			if (typed && !Uses24Hour && IsPm && _hour < 12)
				_hour += 12;
			if (handled)
				UpdateDisplayHour();
			return result;
		}
		#endregion
	}

	private class MinuteField : TimeField
	{
		#region private data
		private int _minutes;
		#endregion

		#region init
		internal MinuteField(bool zeroPadded)
		{
			ZeroPadded = zeroPadded;
			IsEnabled = true;
		}
		#endregion

		#region method
		internal override void Append(StringBuilder log)
		{
			start = log.Length;

			if (!IsSelected)
				_minutes = state.minute;

			// left pad with a leading zero if the number is less than 10
			if (!IsEdited && ZeroPadded && _minutes < 10)
				log.Append('0');

			log.Append(_minutes);
			length = log.Length - start;
		}

		internal override void Activate()
		{
			base.Activate();
			_minutes = state.minute;
		}

		/// <summary>
		/// Writes the typed minutes into state, then reloads the normalized value.
		/// </summary>
		internal override void Commit(bool gotoNormalForm)
		{
			if (IsEdited)
			{
				state.minute = _minutes;

				base.Commit(gotoNormalForm);

				_minutes = state.minute;
			}
		}

		/// <summary>
		/// Wraps 59 to 0 and commits at once.
		/// </summary>
		internal override void Increment()
		{
			if (_minutes < 59)
				_minutes++;
			else
				_minutes = 0;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		internal override void Decrement()
		{
			if (_minutes > 0)
				_minutes--;
			else
				_minutes = 59;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		/// <summary>
		/// Same scheme as the hour with a limit of 60: '4' then '5' gives 45 and moves Next, while
		/// a first digit above 5, such as '7', moves Next at once.
		/// </summary>
		internal override KeyAction HandleKeyPress(KeyPressEventArgs e)
		{
			KeyAction result = KeyAction.Handled;
			if (e.KeyChar >= '0' && e.KeyChar <= '9')
			{
				int digit = e.KeyChar - '0';
				int combined = _minutes * 10 + digit;

				bool pending = HasPendingDigit;
				if (IsEdited && combined < 60)
				{
					_minutes = combined;
				}
				else
				{
					_minutes = digit;
					if (digit == 0)
					{
						pending = false;
						HasPendingDigit = true;
					}
				}
				IsEdited = true;

				if (pending || _minutes > 5)
				{
					HasPendingDigit = false;
					result = KeyAction.Next;
				}
			}
			else if (e.KeyChar == '\b' && IsEdited)
			{
				HasPendingDigit = false;
				if (_minutes > 10)
					_minutes /= 10;
				else
				{
					IsEdited = false;
					_minutes = state.minute;
				}
			}
			else
			{
				result = KeyAction.None;
			}
			return result;
		}
		#endregion
	}

	private class SecondField : TimeField
	{
		#region private data
		private int _seconds;
		#endregion

		#region init
		internal SecondField(bool zeroPadded)
		{
			ZeroPadded = zeroPadded;
			IsEnabled = true;
		}
		#endregion

		#region method
		internal override void Append(StringBuilder log)
		{
			start = log.Length;

			if (!IsSelected)
				_seconds = state.second;

			// left pad with a leading zero if the number is less than 10
			if (!IsEdited && ZeroPadded && _seconds < 10)
				log.Append('0');

			log.Append(_seconds);
			length = log.Length - start;
		}

		internal override void Activate()
		{
			base.Activate();
			_seconds = state.second;
		}

		internal override void Commit(bool gotoNormalForm)
		{
			if (IsEdited)
			{
				state.second = _seconds;

				base.Commit(gotoNormalForm);

				_seconds = state.second;
			}
		}

		/// <summary>
		/// Wraps 59 to 0 and commits at once, like the minute field.
		/// </summary>
		internal override void Increment()
		{
			if (_seconds < 59)
				_seconds++;
			else
				_seconds = 0;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		internal override void Decrement()
		{
			if (_seconds > 0)
				_seconds--;
			else
				_seconds = 59;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		/// <summary>
		/// Same digit scheme as the minute field, applied to seconds.
		/// </summary>
		internal override KeyAction HandleKeyPress(KeyPressEventArgs e)
		{
			KeyAction result = KeyAction.Handled;
			if (e.KeyChar >= '0' && e.KeyChar <= '9')
			{
				int digit = e.KeyChar - '0';
				int combined = _seconds * 10 + digit;

				bool pending = HasPendingDigit;
				if (IsEdited && combined < 60)
				{
					_seconds = combined;
				}
				else
				{
					_seconds = digit;
					if (digit == 0)
					{
						pending = false;
						HasPendingDigit = true;
					}
				}
				IsEdited = true;

				if (pending || _seconds > 5)
				{
					HasPendingDigit = false;
					result = KeyAction.Next;
				}
			}
			else if (e.KeyChar == '\b' && IsEdited)
			{
				HasPendingDigit = false;
				if (_seconds > 10)
					_seconds /= 10;
				else
				{
					IsEdited = false;
					_seconds = state.second;
				}
			}
			else
			{
				result = KeyAction.None;
			}
			return result;
		}
		#endregion
	}

	/// <summary>
	/// _markerValue holds a 0 to 23 hour and the marker shows AM below 12; writing it back sets
	/// state.hour, so switching the half moves the hour by 12.
	/// </summary>
	private class AmPmField : TimeField
	{
		#region private data
		private int _markerValue;
		#endregion

		#region init
		internal AmPmField(bool shortForm)
		{
			IsShortForm = shortForm;
			IsEnabled = true;
		}
		#endregion

		#region method
		internal override void Append(StringBuilder log)
		{
			start = log.Length;

			if (!IsSelected)
				_markerValue = state.hour;

			DateTimeFormatInfo info = state.DateFormat;
			// If the culture's AMDesignator is empty nothing is printed and the field's length is
			// 0.
			if (!string.IsNullOrEmpty(info.AMDesignator))
			{
				string marker = _markerValue < 12
					? info.AMDesignator : info.PMDesignator;

				if (IsShortForm)
					log.Append(marker[0]);
				else
					log.Append(marker);
			}

			length = log.Length - start;
		}

		internal override void Activate()
		{
			base.Activate();
			_markerValue = state.hour;
		}

		internal override void Commit(bool gotoNormalForm)
		{
			if (IsEdited)
			{
				state.hour = _markerValue;

				base.Commit(gotoNormalForm);

				_markerValue = state.hour;
			}
		}

		/// <summary>
		/// Up and Down both toggle the half: 9 becomes 21, 21 becomes 9.
		/// </summary>
		internal override void Increment()
		{
			_markerValue += _markerValue < 12 ? 12 : -12;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		internal override void Decrement()
		{
			_markerValue += _markerValue < 12 ? 12 : -12;

			IsEdited = true;
			state.needsCommit = true;
			Commit(true);
		}

		/// <summary>
		/// Keys are compared with the first letter of each designator, or 'A' and 'P' when the
		/// culture has none. Either letter sets the half and returns Next; the hour reaches state
		/// on Commit when the field is left.
		/// </summary>
		internal override KeyAction HandleKeyPress(KeyPressEventArgs e)
		{
			char amChar = 'A';
			char pmChar = 'P';
			DateTimeFormatInfo info = state.DateFormat;

			if (!String.IsNullOrEmpty(info.AMDesignator))
			{
				amChar = info.AMDesignator[0];
				pmChar = info.PMDesignator[0];
			}

			KeyAction result = KeyAction.None;
			if (state.CharsEqual(e.KeyChar, amChar))
			{
				if (_markerValue >= 12)
					_markerValue -= 12;

				IsEdited = true;
				result = KeyAction.Next;
			}
			else if (state.CharsEqual(e.KeyChar, pmChar))
			{
				if (_markerValue < 12)
					_markerValue += 12;

				IsEdited = true;
				result = KeyAction.Next;
			}
			else if (e.KeyChar == '\b' && IsEdited)
			{
				IsEdited = false;
				_markerValue = state.hour;
				result = KeyAction.Handled;
			}

			return result;
		}
		#endregion
	}
	#endregion
}
#endregion
