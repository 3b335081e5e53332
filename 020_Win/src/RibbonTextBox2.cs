/*
 * Ribbon text box element made of base.TextImageRelation2, a label, and a ComboTextBoxElement
 * inside a TextBoxPanel2 wrapper. Initialize builds these children and hooks the WinForms TextBox
 * events to the partial-class handlers. Most properties forward to the label or the box and
 * refresh the layout when a value changes. ComputeSizing decides whether the label survives
 * compact group sizing, and moves the label text into the tooltip when it does not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Ribbon;

internal partial class RibbonTextBox2 : RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	private RibbonTextElement _label;

	private ComboTextBoxElement _box;

	private TextBoxPanel2 _wrapper;

	private System.Windows.Forms.HorizontalAlignment _horzAlign;

	/// <summary>
	/// Host that currently holds a tooltip for the text box, kept so the tooltip can be
	/// unregistered when the tooltip or the parent changes.
	/// </summary>
	private XView _toolTippedHost;

	/// <summary>
	/// Text at focus or at the last commit, which DiscardChanges restores.
	/// </summary>
	private string _valueBeforeModify;

	private int _labelMarginLeft;

	private RowPanel _imageWrapper;

	private string _nameText = string.Empty;

	/// <summary>
	/// Label width in logical units, rescaled to device units by RescaleConstantsForDpi.
	/// </summary>
	private int _labelWidth = -1;

	internal RibbonTextBox2(IRibbonItem ribbonItem)
		: base(ribbonItem)
	{
	}

	protected override void Initialize()
	{
		base.Initialize();

		Focusable = true;
		_label = new RibbonTextElement(null);
		_box = new ComboTextBoxElement(this);
		_wrapper = new TextBoxPanel2(this);

		// The children go in the order image element, label, wrapper, and the wrapper panel
		// methods rebuild the same order.
		Children.Add(base.TextImageRelation2);
		Children.Add(_label);
		Children.Add(_wrapper);
		_wrapper.Children.Add(_box);

		// The label stays hidden until Label gets non-empty text.
		_label.Visible = false;

		TextBox tb = _box.TextBox as TextBox;
		tb.TextChanged += (new System.EventHandler(OnTextChanged));
		tb.GotFocus += new System.EventHandler(TextBox_GotFocus);
		tb.Leave += (new System.EventHandler(TextBox_LostFocus));
		tb.LostFocus += (new System.EventHandler(TextBox_LostFocus));
		tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
		tb.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
		tb.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyUp);
		tb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseDown);
		tb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseUp);
		tb.ParentChanged += new System.EventHandler(this.TextBox_ParentChanged);
	}

	/// <summary>
	/// Focuses the box, selects all its text and reports the mnemonic as handled.
	/// </summary>
	bool IMnemonicElement.HandleMnemonic()
	{
		_box.FocusAndSelectAll();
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

	DropDownResult RibbonItemInfo.GetHost()
	{
		_box.FocusAndSelectAll();
		return null;
	}

	internal new string ContentElement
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

	C1.Win.Ribbon.RibbonItem IRibbonComboHost.RibbonItem
	{
		get { return (C1.Win.Ribbon.RibbonItem)RibbonItem; }
	}

	internal new RibbonTextElement TextImageRelation2
	{
		get { return _label; }
	}

	internal new ComboTextBoxElement ItemKey
	{
		get { return _box; }
	}

	internal new TextBox CloseButton
	{
		get { return _box.TextBox; }
	}

	internal new bool MainButton
	{
		get { return _box.IsReadOnly; }
		set { _box.IsReadOnly = value; }
	}

	internal override string ToolTip
	{
		get { return base.ToolTip; }
		set
		{
			// Unregisters from the previous host when the host has changed, then registers on the
			// current host if it shows tooltips. An empty value is still passed on but leaves
			// _toolTippedHost null.
			if (base.ToolTip != value)
			{
				base.ToolTip = value;

				XView host = HostControl as XView;
				if (host != _toolTippedHost && _toolTippedHost != null)
				{
					if (_toolTippedHost.ShowToolTips)
						_toolTippedHost.EffectiveTooltip.SetToolTipInt(CloseButton, null);

					_toolTippedHost = null;
				}

				if (host != null && host.ShowToolTips)
				{
					host.EffectiveTooltip.SetToolTipInt(CloseButton, value);
					if (!string.IsNullOrEmpty(value))
						_toolTippedHost = host;
					else
						_toolTippedHost = null;
				}
			}
		}
	}

	internal string Label
	{
		get { return _label.Text; }
		set
		{
			if (_label.Text != value)
			{
				_label.Text = value;
				// value must not be null, since its Length is read.
				_label.Visible = (value.Length > 0);
				RefreshStyle();
			}
		}
	}

	internal new System.Windows.Forms.HorizontalAlignment ImageCell
	{
		get { return _horzAlign; }
		set
		{
			if (_horzAlign != value)
			{
				_horzAlign = value;
				RefreshStyle();
			}
		}
	}

	/// <summary>
	/// Reads -1 while the label auto-sizes. Setting 80 stores 80 in _labelWidth and sets
	/// _label.Width to LogicalToDeviceUnits(80).
	/// </summary>
	internal new int ButtonOffsetX
	{
		get
		{
			if (!_label.AutoWidth)
				return _labelWidth;
			return -1;
		}
		set
		{
			if (ButtonOffsetX != value)
			{
				_labelWidth = value;
				_label.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(value);
				RefreshIfVisible();
			}
		}
	}

	internal new int ButtonOffsetY
	{
		get { return _labelMarginLeft; }
		set
		{
			if (_labelMarginLeft != value)
			{
				_labelMarginLeft = value;
				RefreshIfVisible();
			}
		}
	}

	internal new int ShortcutText
	{
		get { return _box.MaxWidth; }
		set
		{
			if (_box.MaxWidth != value)
			{
				_box.MaxWidth = value;
				RefreshIfVisible();
			}
		}
	}

	internal new string ShortcutKeys
	{
		get { return _box.EditText; }
		set { _box.EditText = value; }
	}

	internal void SetTextSilently(string value)
	{
		// base.CloseButton is set around the assignment so OnTextChanged ignores this change.
		base.CloseButton = true;
		CloseButton.Text = value;
		base.CloseButton = false;
	}

	public override void OnGotFocus(EventArgs e)
	{
		base.OnGotFocus(e);
		_box.TextBox.Focus();
	}

	/// <summary>
	/// Repaints only when visible is true and the box exists. A false value does nothing.
	/// </summary>
	internal override void SetHotState(bool visible)
	{
		if (_box != null)
		{
			if (visible)
				Invalidate();
		}
	}

	internal override bool ComputeSizing(GroupSizing forSizes, XStyleSet set)
	{
		// The label is dropped only when the requested sizes include SmallToCG and SizingSupport
		// is CompactGroup.
		bool keepLabel = (forSizes & GroupSizing.SmallToCG) == 0 || SizingSupport != SizingState.CompactGroup;

		_label.Visible = keepLabel && Label.Length > 0;

		if (keepLabel)
		{
			// base.ShortcutKeys marks a tooltip built from the label. That tooltip is cleared when
			// the label returns, and a user tooltip is replaced only while it is empty.
			if (base.ShortcutKeys)
			{
				ToolTip = "";
				base.ShortcutKeys = false;
			}
		}
		else
		{
			if (base.ShortcutKeys || ToolTip.Length == 0)
			{
				ToolTip = RibbonTextHelper.CreateTooltip(Label);
				base.ShortcutKeys = true;
			}
		}

		Style st = _wrapper.Style;
		// The left margin is the scaled _labelMarginLeft, or none when there is no label. The
		// style is written and marked dirty only when the left margin differs.
		Thickness newMargins = keepLabel ? new Thickness(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_labelMarginLeft), 0, 0, 0) : Thickness.Empty;

		if (st != null)
		{
			if (st.Margins.Left != newMargins.Left)
			{
				st.Margins = newMargins;
				_wrapper.SetDirty();
			}
		}

		return true;
	}
}
