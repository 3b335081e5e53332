/*
 * Implements the ribbon element behind a date picker: a labelled combo box whose text box shows a
 * date split into parts built from a format pattern, with keyboard and mouse editing of one part
 * at a time and a calendar drop-down. Two copies of the value exist: the committed value in
 * currentValue and isNull, and an edit buffer in one DateState shared by every part. Key, mouse
 * and focus handlers on the hosted TextBox change the buffer through the active DatePart. After
 * each change UpdateText re-renders all parts and selects the active one. CommitEdit later copies
 * the buffer into the committed value and notifies the owning RibbonDatePicker, or CancelEdit
 * discards it. BuildParts must run whenever the format or culture changes, because the parts and
 * the buffer's culture data come from it.
 */
using C1.Framework;
using C1.Win.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

internal class DatePickerDropDown : RibbonElementBase, IRibbonComboHost {
    private ComboPanelElement comboPanel;
    private ComboTextElement comboText;
    private RibbonTextElement labelElement;
    private ComboTextBoxElement textBoxElement;
    /// <summary>
    /// Glyph element inside the main button; GetDropDownSpot returns it and ApplyStyle2 sizes it
    /// from the calendar drop-down glyph.
    /// </summary>
    private Element dropDownArrow;
    /// <summary>
    /// View on which the text box tooltip was last registered, kept so that registration can be
    /// removed when the host view changes; null when nothing is registered.
    /// </summary>
    private XView toolTipView;
    private HorizontalAlignment textAlignment;
    private int labelSpacing;
    /// <summary>
    /// Committed date; together with isNull it is what LoadValue copies into the edit buffer and
    /// what CommitEdit overwrites. The ShortcutText setter stores only its date part, while SetDate
    /// stores the value as given.
    /// </summary>
    private DateTime currentValue;
    /// <summary>
    /// Edit buffer shared by every part in parts, since BuildParts sets each part's State to it; it
    /// holds the culture data, the date being edited and the blank and dirty flags.
    /// </summary>
    private DatePickerDropDown.DateState state;
    /// <summary>
    /// Part that currently receives keys and whose text range UpdateText selects; null when no part
    /// is being edited. activePartIndex holds its index in parts, or -1.
    /// </summary>
    private DatePickerDropDown.DatePart activePart;
    private bool isNull;
    /// <summary>
    /// Set on a left mouse-down in the text box and cleared by the matching mouse-up, so mouse-ups
    /// without a preceding left press in the box change no selection.
    /// </summary>
    private bool mouseDownPending;
    /// <summary>
    /// Set by a double-click so that the following mouse-up selects the whole text again instead of
    /// leaving a single part selected.
    /// </summary>
    private bool selectAllOnMouseUp;
    /// <summary>
    /// Extra row holding the base image element, present only while AttachImageRow has set up the
    /// menu layout.
    /// </summary>
    private RowPanel imageRow;
    /// <summary>
    /// Label width in logical units; -1 leaves the label sized automatically, and OnDpiChanged and
    /// RescaleConstantsForDpi skip rescaling in that case.
    /// </summary>
    private int labelWidth = -1;
    /// <summary>
    /// Format pattern or single-letter standard format; BuildParts reads an empty string as the
    /// culture's short date pattern.
    /// </summary>
    private string format = string.Empty;
    /// <summary>
    /// Date parts in display order, rebuilt by BuildParts; concatenating their AppendTo output
    /// gives the text box text.
    /// </summary>
    private List<DatePickerDropDown.DatePart> parts = new List<DatePickerDropDown.DatePart>();
    private int activePartIndex = -1;
    private bool updatesEnabled = true;

    /// <summary>
    /// Starts with the committed value equal to the value DateState.GetDate returns for a blank
    /// buffer; the element tree is created later, in Initialize.
    /// </summary>
    internal DatePickerDropDown(RibbonDatePicker picker) : base(picker) {
        this.currentValue = RibbonTextHelper.m_i();
        this.state = new DatePickerDropDown.DateState();
    }

    /// <summary>
    /// Builds the element tree: this element holds the base image element, the label and the combo
    /// panel; the panel holds the text panel with the text box element, and the main button with
    /// the arrow. It then wires the hosted TextBox events, routing Leave to the same handler as
    /// LostFocus so that leaving by either path ends the edit.
    /// </summary>
    protected override void Initialize() {
        base.Initialize();
        this.labelElement = new RibbonTextElement(null);
        this.textBoxElement = new ComboTextBoxElement(this);
        dropDownArrow = new Element();
        this.comboPanel = new ComboPanelElement(this);
        this.comboText = new ComboTextElement(this);
        this.Children.Add(base.TextImageRelation2);
        this.Children.Add(this.labelElement);
        this.Children.Add(this.comboPanel);
        this.comboPanel.Children.Add(this.comboText);
        this.comboPanel.Children.Add(base.MainButton);
        this.comboText.Children.Add(this.textBoxElement);
        base.MainButton.Children.Add(dropDownArrow);
        // Default width limit of the text box element; the ButtonOffsetX property reads and
        // changes it.
        this.textBoxElement.MaxWidth = 80;
        // The label starts hidden; the Label setter and ComputeSizing show it only for non-empty
        // text.
        this.labelElement.Visible = false;
        Control textBox = this.textBoxElement.TextBox;
        textBox.KeyDown += new KeyEventHandler(OnTextBoxKeyDown);
        textBox.KeyPress += new KeyPressEventHandler(OnTextBoxKeyPress);
        textBox.KeyUp += new KeyEventHandler(OnTextBoxKeyUp);
        textBox.GotFocus += new EventHandler(OnTextBoxGotFocus);
        textBox.LostFocus += new EventHandler(OnTextBoxLostFocus);
        textBox.Leave += new EventHandler(OnTextBoxLostFocus);
        textBox.TextChanged += new EventHandler(OnTextBoxTextChanged);
        textBox.MouseDown += new MouseEventHandler(OnTextBoxMouseDown);
        textBox.MouseUp += new MouseEventHandler(OnTextBoxMouseUp);
        textBox.ParentChanged += new EventHandler(OnTextBoxParentChanged);
    }

    public override bool CanBeAddedToQat {
        get {
            return true;
        }
    }

    bool IRibbonComboHost.Focused {
        get {
            return base.Focused;
        }
    }

    RibbonItem IRibbonComboHost.RibbonItem {
        get {
            return (RibbonItem)RibbonItem;
        }
    }

    internal ComboTextBoxElement ContentElement {
        get {
            return this.textBoxElement;
        }
    }

    /// <summary>
    /// Hosted WinForms TextBox that shows the date text; every key, mouse and focus handler below
    /// is attached to it.
    /// </summary>
    internal TextBox TextImageRelation2 {
        get {
            return this.textBoxElement.TextBox;
        }
    }

    /// <summary>
    /// Read-only flag of the text box element; while it is true the key handlers, EnsureDate and
    /// the ShortcutKeys setter leave the edit buffer unchanged.
    /// </summary>
    internal bool ItemKey {
        get {
            return this.textBoxElement.IsReadOnly;
        }
        set {
            this.textBoxElement.IsReadOnly = value;
        }
    }

    internal String Text {
        get {
            return this.textBoxElement.TextBox.Text;
        }
    }

    /// <summary>
    /// Moves the tooltip registration of the text box to the current host view: a registration on a
    /// different previous view is removed first, then the text is set on the current view if that
    /// view shows tooltips. toolTipView records the view only when the text is non-empty, so
    /// clearing the tooltip also forgets the view.
    /// </summary>
    internal override String ToolTip {
        get {
            return base.ToolTip;
        }

        set {
            if (base.ToolTip != value) {
                base.ToolTip = value;
                var hostControl = base.HostControl as XView;

                if (hostControl != this.toolTipView && this.toolTipView != null) {
                    if (this.toolTipView.ShowToolTips) {
                        this.toolTipView.EffectiveTooltip.SetToolTipInt(
                            TextImageRelation2, null);
                    }

                    this.toolTipView = null;
                }

                if (hostControl != null && hostControl.ShowToolTips) {
                    hostControl.EffectiveTooltip.SetToolTipInt(TextImageRelation2, value);

                    if (!String.IsNullOrEmpty(value)) {
                        this.toolTipView = hostControl;
                    } else {
                        this.toolTipView = null;
                    }
                }
            }
        }
    }

    internal string Label {
        get {
            return this.labelElement.Text;
        }

        // Shows the label element only for non-empty text and reapplies styles, since the layout
        // depends on whether a label is present.
        set {
            if (this.labelElement.Text != value) {
                this.labelElement.Text = value;
                this.labelElement.Visible = value.Length > 0;
                RefreshStyle();
            }
        }
    }

    /// <summary>
    /// Label width in logical units, or -1 while the label sizes itself. The setter converts the
    /// value to device units for the current DPI; keeping the logical value lets DPI changes
    /// convert it again.
    /// </summary>
    internal int CloseButton {
        get {
            if (!this.labelElement.AutoWidth) {
                return this.labelWidth;
            }

            return -1;
        }

        set {
            if (this.labelWidth != value) {
                this.labelWidth = value;

                this.labelElement.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(value);
                RefreshIfVisible();
            }
        }
    }

    /// <summary>
    /// Gap between label and combo panel in logical units; ComputeSizing applies it as the panel's
    /// left margin while the label is shown.
    /// </summary>
    internal int MainButton {
        get {
            return this.labelSpacing;
        }

        set {
            if (this.labelSpacing != value) {
                this.labelSpacing = value;
                RefreshIfVisible();
            }
        }
    }

    /// <summary>
    /// Text alignment inside the box; ApplyStyle2 turns Center and Right into a cloned BoxText
    /// style with Center or Far alignment, while Left keeps the shared style.
    /// </summary>
    internal HorizontalAlignment ImageCell {
        get {
            return this.textAlignment;
        }

        set {
            if (this.textAlignment != value) {
                this.textAlignment = value;
                RefreshStyle();
            }
        }
    }

    /// <summary>
    /// Maximum width of the text box element, 80 unless changed; a change triggers a refresh only
    /// when the value differs.
    /// </summary>
    internal int ButtonOffsetX {
        get {
            return this.textBoxElement.MaxWidth;
        }

        set {
            if (this.textBoxElement.MaxWidth != value) {
                this.textBoxElement.MaxWidth = value;
                RefreshIfVisible();
            }
        }
    }

    internal String ButtonOffsetY {
        get {
            return this.textBoxElement.EditText;
        }

        set {
            this.textBoxElement.EditText = value;
        }
    }

    /// <summary>
    /// Sets the committed value to the date part of the given value and marks it non-null. Any
    /// half-typed part is dropped without committing, then LoadValue overwrites the edit buffer and
    /// the displayed text.
    /// </summary>
    internal DateTime ShortcutText {
        get {
            return this.currentValue;
        }

        set {
            DeactivatePart(false);
            this.isNull = false;
            this.currentValue = value.Date;
            LoadValue();
        }
    }

    /// <summary>
    /// Reading commits the active part first so a partly typed number counts, then returns the
    /// edited date, or today's date when the buffer is blank.
    /// </summary>
    internal DateTime ShortcutKeys {
        get {
            DeactivatePart(true);

            if (!this.state.IsBlank) {
                return this.state.GetDate();
            }

            return DateTime.Now.Date;
        }

        // Writing changes only the edit buffer and marks it dirty; the committed value and the
        // picker are updated later by CommitEdit. Nothing happens in a read-only box or when a
        // non-blank buffer already holds the date.
        set {
            if (!ItemKey) {
                if (this.state.IsBlank || value != this.state.GetDate()) {
                    this.state.SetDate(value);
                    this.state.IsBlank = false;
                    this.state.IsDirty = true;
                    UpdateText();
                }
            }
        }
    }

    /// <summary>
    /// While the text box has focus, as recorded by the flag OnTextBoxGotFocus sets, or while the
    /// drop-down is open, reports the edit buffer, which may hold uncommitted changes; otherwise
    /// reports the committed null state.
    /// </summary>
    internal bool IsBlank {
        get {
            if (((XRibbonElement)this).TextImageRelation2 || IsDroppedDown) {
                return this.state.IsBlank;
            }

            return this.isNull;
        }

        // Changes only the committed null flag, keeping currentValue, then reloads the buffer and
        // text, dropping any half-typed part.
        set {
            DeactivatePart(false);
            this.isNull = value;
            LoadValue();
        }
    }

    /// <summary>
    /// Replaces the committed date and null flag together without truncating the time, discarding
    /// any uncommitted edits.
    /// </summary>
    internal void SetDate(DateTime date, bool blank) {
        DeactivatePart(false);
        this.isNull = blank;
        this.currentValue = date;
        LoadValue();
    }

    internal string Format {
        get {
            return this.format;
        }

        // Parts are rebuilt at once unless the ribbon item is still initializing; in that case the
        // new pattern takes effect on the next BuildParts call, for example through ResetState.
        set {
            this.format = value;

            if (!RibbonItem.Initializing) {
                BuildParts();
            }
        }
    }

    internal bool UpdatesEnabled {
        get {
            return this.updatesEnabled;
        }

        set {
            this.updatesEnabled = value;
        }
    }

    /// <summary>
    /// Culture format data of the edit buffer, a clone made in DateState.LoadCulture; BuildParts
    /// replaces it with a fresh clone each time it runs.
    /// </summary>
    internal DateTimeFormatInfo DateFormat {
        get {
            return this.state.FormatInfo;
        }
    }

    /// <summary>
    /// Element focus is passed on to the hosted TextBox, whose own GotFocus handler then does the
    /// selection and event work.
    /// </summary>
    public override void OnGotFocus(EventArgs e) {
        base.OnGotFocus(e);
        this.textBoxElement.TextBox.Focus();
    }

    internal override Control GetDropDownControl() {
        return TextImageRelation2;
    }

    /// <summary>
    /// When a fixed label width is set, recomputes its device width for the new DPI; auto-width
    /// labels need nothing.
    /// </summary>
    protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew) {
        base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
        if (CloseButton > -1) {
            this.labelElement.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(CloseButton);
            RefreshIfVisible();
        }
    }

    internal override String GetCaptionText() {
        return Label;
    }

    internal override Element VisualElement {
        get {
            return comboPanel;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool DropDownIsEmpty {
        // The calendar drop-down always has content, so this always reports false.
        get {
            return false;
        }
    }

    internal override XRibbonDropDownPane CreateDropDownPane() {
        return new global::g(this);
    }

    internal override DropDownPopupBase CreatePopup() {
        return new RibbonDatePickerPanel(this);
    }

    /// <summary>
    /// Only repaints; the null check covers calls made before Initialize has created the text box
    /// element.
    /// </summary>
    internal override void SetHotState(bool invalidate) {
        if (this.textBoxElement != null) {
            if (invalidate) {
                this.Invalidate();
            }
        }
    }

    /// <summary>
    /// Decides whether the label is shown: it is hidden only when the sizing includes SmallToCG and
    /// SizingSupport is Collapsed. A hidden label's text becomes the tooltip, and the ShortcutKeys
    /// flag on the base element records that the tooltip came from the label, so it is cleared
    /// again when the label returns. A tooltip set elsewhere (flag false, text non-empty) is left
    /// alone.
    /// </summary>
    internal override bool ComputeSizing(GroupSizing sizing, XStyleSet styleSet) {
        bool show = (sizing & GroupSizing.SmallToCG) == 0 || SizingSupport != GroupSmallSizingMode.Collapsed;
        this.labelElement.Visible = show && this.Label.Length > 0;

        if (show) {
            if (((XRibbonElement)this).ShortcutKeys) {
                this.ToolTip = String.Empty;
                ((XRibbonElement)this).ShortcutKeys = false;
            }
        } else {
            if (((XRibbonElement)this).ShortcutKeys || this.ToolTip.Length == 0) {
                this.ToolTip = RibbonTextHelper.CreateTooltip(this.Label);
                ((XRibbonElement)this).ShortcutKeys = true;
            }
        }

        // The label spacing becomes the combo panel's left margin only while the label is shown;
        // the style is changed and marked dirty only when the left margin differs, so repeated
        // calls do not force relayout.
        Style dropDownStyle = comboPanel.Style;
        Thickness newDropDownMargins = show ? new Thickness(((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(labelSpacing), 0, 0, 0) : Thickness.Empty;

        if (dropDownStyle != null) {
            if (dropDownStyle.Margins.Left != newDropDownMargins.Left) {
                dropDownStyle.Margins = newDropDownMargins;
                comboPanel.SetDirty();
            }
        }

        return true;
    }

    /// <summary>
    /// Supplies colours and borders for the named dynamic styles this element uses and returns
    /// false for other names. Text colours are first placed in UpdatingItemStyleEventArgs and
    /// passed through RibbonControl.RaiseUpdatingItemStyle; whatever ForeColor, or ForeColorEditor
    /// for box text, the handlers leave is what gets applied, so event handlers can override them.
    /// </summary>
    protected override bool UpdateStyle(DynamicStyle style, Element element) {
        var updatingItemStyleEventArgs = new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem) { IsEnabled = IsEnabled };
        var ribbonStyle = ((XStyleSet)style.Owner).p_b;
        var colorSet = ribbonStyle.ColorSet;

        switch (style.Name) {
            case "ButtonImage":
            case "ButtonImageFlip":
            case "InnerButtonImage":
            case "InnerButtonImageFlip":
                style.ForeColor = colorSet[StyleColor.Text];
                return true;

            case "QatButtonImage":
            case "QatButtonImageFlip":
                if (IsInTopToolBarOrBelow) {
                    style.ForeColor = colorSet[StyleColor.FormActiveTitleText];
                } else {
                    style.ForeColor = colorSet[IsInSpecialPanel ? StyleColor.FormTitleText : StyleColor.ToolBarText];
                }
                return true;

            case "OuterButtonImage":
            case "OuterButtonImageFlip":
                style.ForeColor = colorSet[StyleColor.StatusBarText];
                return true;

            case "OuterText":
            case "OuterTextWithHotKey":
                if (!IsEnabled) {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.StatusBarDisabledText];
                } else {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.StatusBarText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(updatingItemStyleEventArgs);
                style.ForeColor = updatingItemStyleEventArgs.ForeColor;
                return true;

            case "NormalText":
                if (!IsEnabled) {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.DisabledText];
                } else {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.Text];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(updatingItemStyleEventArgs);
                style.ForeColor = updatingItemStyleEventArgs.ForeColor;
                return true;

            case "ConfigText":
                if (!IsEnabled) {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.ToolBarDisabledText];
                } else {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.ToolBarText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(updatingItemStyleEventArgs);
                style.ForeColor = updatingItemStyleEventArgs.ForeColor;
                return true;

            case "QatText":
                if (IsInTopToolBarOrBelow) {
                    updatingItemStyleEventArgs.ForeColor = colorSet[IsEnabled
                        ? StyleColor.FormActiveTitleText
                        : StyleColor.FormDisabledTitleText];

                } else if (!IsEnabled) {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.FormItemDisabledText];

                } else {
                    updatingItemStyleEventArgs.ForeColor = colorSet[StyleColor.FormItemText];
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(updatingItemStyleEventArgs);
                style.ForeColor = updatingItemStyleEventArgs.ForeColor;
                return true;

            // Border choice in order of priority: disabled; dropped down or focused, where a
            // focused box with an attached image row shows the focus border only while hot; hot
            // but not focused; normal. The focus border is 2 logical units thick when the style's
            // BoxBoldBorder flag is set, otherwise 1.
            case "ComboPanel":
                style.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);

                if (!IsEnabled) {
                    style.BorderBrush = colorSet.GetBrush(StyleColor.BoxDisabledBorder);
                    style.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxDisabledBackground);

                } else if (IsDroppedDown ||
                           (((XRibbonElement)this).TextImageRelation2 && (!((XRibbonElement)this).ButtonOffsetX || base.IsHot))) {

                    style.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.FlagSet[StyleFlag.BoxBoldBorder] ? 2 : 1);
                    style.BorderBrush = colorSet.GetBrush(StyleColor.BoxFocusedBorder);
                    style.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxBackground);

                } else if (comboPanel.IsHot && !((XRibbonElement)this).TextImageRelation2) {
                    style.BorderBrush = colorSet.GetBrush(StyleColor.BoxHotBorder);
                    style.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxBackground);

                } else {
                    style.BorderBrush = colorSet.GetBrush(StyleColor.BoxBorder);
                    style.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxBackground);
                }

                return true;

            case "BoxText":
                if (!IsEnabled) {
                    updatingItemStyleEventArgs.ForeColorEditor = colorSet[StyleColor.BoxDisabledText];
                    style.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxDisabledBackground);

                } else {
                    updatingItemStyleEventArgs.ForeColorEditor = colorSet[StyleColor.BoxText];
                    style.BackBrushProvider = colorSet.CreateProvider(StyleColor.BoxBackground);
                }
                RibbonItem.RibbonControl.RaiseUpdatingItemStyle(updatingItemStyleEventArgs);
                style.ForeColor = updatingItemStyleEventArgs.ForeColorEditor;
                return true;

            // When enabled, the button gets a border while dropped down or while hot with focus:
            // with BoxBoldBorder a hot left edge plus focused top, right and bottom edges,
            // otherwise a single left edge. The background is Pressed while dropped down and Hot
            // while hot; a hot button without focus also gets the left edge.
            case "CalendarDropDown":
                if (IsEnabled) {
                    if (IsDroppedDown || (base.MainButton.IsHot && ((XRibbonElement)this).TextImageRelation2)) {
                        if (ribbonStyle.FlagSet[StyleFlag.BoxBoldBorder]) {
                            style.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(0, 1, 1, 1);
                            style.BorderLeft = colorSet.GetBrush(StyleColor.BoxHotBorder);
                            style.BorderTop = colorSet.GetBrush(StyleColor.BoxFocusedBorder);
                            style.BorderRight = colorSet.GetBrush(StyleColor.BoxFocusedBorder);
                            style.BorderBottom = colorSet.GetBrush(StyleColor.BoxFocusedBorder);
                        } else {
                            style.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1, 0, 0, 0);
                            style.BorderBrush = colorSet.GetBrush(StyleColor.BoxHotBorder);
                        }
                    }

                    if (IsDroppedDown) {
                        style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.Pressed);
                    } else if (base.MainButton.IsHot && ((XRibbonElement)this).TextImageRelation2) {
                        style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.Hot);
                    } else {
                        if (base.MainButton.IsHot) {
                            style.Border = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1, 0, 0, 0);
                            style.BorderBrush = colorSet.GetBrush(StyleColor.BoxHotBorder);
                            style.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.Hot);
                        }
                    }
                }
                return true;

            // Arrow glyph colour by priority: pressed while dropped down, then disabled, then hot,
            // then normal.
            case "DropDownArrow":
                style.BackImage = ribbonStyle.GlyphSet.GetColored(
                    StyleGlyph.CalendarDropDown,
                    colorSet[IsDroppedDown
                        ? StyleColor.BoxDropDownArrowPressed
                        : !IsEnabled
                            ? StyleColor.BoxDropDownArrowDisabled
                            : base.MainButton.IsHot
                                ? StyleColor.BoxDropDownArrowHot
                                : StyleColor.BoxDropDownArrow],
                    false);

                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Applies styles and sizes for the place the element is hosted, checked in this order: hidden
    /// in the backstage layout but not collapsed, inside a menu, in a group while hidden in the
    /// backstage layout, in a group, in the top or bottom toolbar, in another toolbar, in a status
    /// bar, hosted in the QAT. Every branch except the menu one removes an attached image row. When
    /// none matches, only the shared styles set at the top are applied.
    /// </summary>
    internal override void ApplyStyle2(XStyleSet styleSet) {
        RibbonStyle ribbonStyle = styleSet.p_b;
        Style boxTextStyle = styleSet[XComboEditStyles.BoxText];

        // The shared BoxText style is cloned before its alignment changes so other elements using
        // it keep their alignment.
        if (this.textAlignment == HorizontalAlignment.Center) {
            boxTextStyle = boxTextStyle.Clone();
            boxTextStyle.HorizontalAlignment = Alignment.Center;

        } else if (this.textAlignment == HorizontalAlignment.Right) {
            boxTextStyle = boxTextStyle.Clone();
            boxTextStyle.HorizontalAlignment = Alignment.Far;
        }

        this.textBoxElement.Style = boxTextStyle;
        this.dropDownArrow.Style = styleSet[XCommonStyles.DropDownArrow];
        this.dropDownArrow.Size = this.dropDownArrow.Style.Inflate(ribbonStyle.GlyphSet.GetSize(StyleGlyph.CalendarDropDown));

        this.comboText.Style = styleSet[XComboEditStyles.ComboTextPanel];

        base.MainButton.Width = -1;
        base.MainButton.Style = styleSet[XComboEditStyles.CalendarDropDown];

        this.AutoWidth = true;

        // An element hidden in the backstage layout that is not collapsed takes no width.
        if (IsHiddenInBackstageLayout && !IsCollapsed) {
            if (((XRibbonElement)this).ButtonOffsetX) {
                this.DetachImageRow();
            }
            Width = 0;

        } else {
            // Menu layout: the image sits in a MenuImageCell-styled row sized from 16 logical
            // units square, and the element height is the small item height plus its own padding
            // and margins.
            if (IsInsideMenu) {
                if (!((XRibbonElement)this).ButtonOffsetX) {
                    this.AttachImageRow();
                }
                this.UpdateImages(ribbonStyle, StyleImagePalette.RibbonItem);

                int imageWidth = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);

                this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);

                this.comboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);
                this.labelElement.Style = styleSet[XCommonStyles.NormalText];
                this.labelElement.Height = this.labelElement.Style.InflateHeight(styleSet.o);

                this.Style = styleSet[XComboEditStyles.MorePaneComboBox];
                this.Height += this.Style.Padding.Height + this.Style.Margins.Height;

                this.ImageRow.Visible = true;
                this.ImageRow.Style = styleSet[XMenuStyles.MenuImageCell];
                this.ImageRow.Size = this.ImageRow.Style.Inflate(imageWidth, imageWidth);

                base.TextImageRelation2.Style = styleSet[base.p_o
                    ? XCommonStyles.ItemButton
                    : XCommonStyles.Button];

                // The panel style is cloned here and in the group branches because ComputeSizing,
                // called next, may change its margins; the toolbar branches neither clone nor call
                // ComputeSizing.
                this.comboPanel.Style = styleSet[XComboEditStyles.ComboPanel].Clone();
                this.ComputeSizing(EffectiveSizing, styleSet);

                this.OnSizingChanged();

            } else {

                // Reached only when the element is also collapsed, since the first branch took the
                // non-collapsed case; the panel gets the medium item height minus the simplified
                // edit padding on both sides, and ApplyMediumIconSize replaces OnSizingChanged.
                if (IsInGroup && IsHiddenInBackstageLayout) {
                    if (((XRibbonElement)this).ButtonOffsetX) {
                        this.DetachImageRow();
                    }

                    this.UpdateImages(ribbonStyle, StyleImagePalette.RibbonItem);
                    this.Height = styleSet.u;
                    this.comboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.MediumItemHeight]);

                    if (IsHiddenInBackstageLayout) {
                        this.comboPanel.Height -= 2 * ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SimplifiedEditPadding]);
                    }

                    this.labelElement.Style = styleSet[XCommonStyles.NormalText];
                    this.labelElement.Height = this.labelElement.Style.InflateHeight(styleSet.o);

                    this.Style = styleSet[XComboEditStyles.ComboEdit];
                    base.TextImageRelation2.Style = styleSet[base.p_o
                        ? XCommonStyles.ItemButton
                        : XCommonStyles.Button];

                    this.comboPanel.Style = styleSet[XComboEditStyles.ComboPanel].Clone();
                    this.ComputeSizing(EffectiveSizing, styleSet);

                    this.ApplyMediumIconSize();

                } else {

                    // Group layout: element and panel both take the small item height.
                    if (IsInGroup) {
                        if (((XRibbonElement)this).ButtonOffsetX) {
                            this.DetachImageRow();
                        }

                        this.UpdateImages(ribbonStyle, StyleImagePalette.RibbonItem);
                        this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);
                        this.comboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);
                        this.labelElement.Style = styleSet[XCommonStyles.NormalText];
                        this.labelElement.Height = this.labelElement.Style.InflateHeight(styleSet.o);

                        this.Style = styleSet[XComboEditStyles.ComboEdit];
                        base.TextImageRelation2.Style = styleSet[base.p_o
                            ? XCommonStyles.ItemButton
                            : XCommonStyles.Button];

                        this.comboPanel.Style = styleSet[XComboEditStyles.ComboPanel].Clone();
                        this.ComputeSizing(EffectiveSizing, styleSet);

                        this.OnSizingChanged();

                    } else {
                        // Top or bottom toolbar: QAT item height with QAT text and button styles
                        // and form-item images.
                        if (IsInTopOrBottomToolBar) {
                            if (((XRibbonElement)this).ButtonOffsetX) {
                                this.DetachImageRow();
                            }

                            this.UpdateImages(ribbonStyle, StyleImagePalette.FormItem);
                            this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.QatItemHeight]);
                            this.labelElement.Style = styleSet[XQatStyles.QatText];
                            this.labelElement.Height = this.labelElement.Style.InflateHeight(styleSet.o);

                            this.Style = styleSet[XComboEditStyles.ComboEdit];
                            base.TextImageRelation2.Style = styleSet[base.p_o
                                ? XQatStyles.ItemButton
                                : XQatStyles.Button];

                            this.comboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.QatItemHeight]);
                            this.comboPanel.Style = styleSet[XComboEditStyles.ComboPanel];

                            this.OnSizingChanged();

                        } else {
                            // Config toolbars use form-item images and config text; other toolbars
                            // use ribbon images and the small item height, or in the
                            // backstage-hidden layout the medium height minus twice the simplified
                            // edit padding.
                            if (IsInToolBar) {
                                if (((XRibbonElement)this).ButtonOffsetX) {
                                    this.DetachImageRow();
                                }

                                int height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SmallItemHeight]);

                                if (IsInConfigToolBar) {
                                    this.UpdateImages(ribbonStyle, StyleImagePalette.FormItem);
                                    this.labelElement.Style = styleSet[XCommonStyles.ConfigText];

                                } else {
                                    this.UpdateImages(ribbonStyle, StyleImagePalette.RibbonItem);
                                    this.labelElement.Style = styleSet[XCommonStyles.NormalText];

                                    if (IsHiddenInBackstageLayout) {
                                        height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.MediumItemHeight]) -
                                            2 * ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SimplifiedEditPadding]);
                                    }
                                }

                                this.Height = height;
                                this.labelElement.Height = this.labelElement.Style.InflateHeight(styleSet.o);

                                this.Style = styleSet[XComboEditStyles.ComboEdit];
                                base.TextImageRelation2.Style = styleSet[base.p_o
                                    ? XCommonStyles.ItemButton
                                    : XCommonStyles.Button];

                                this.comboPanel.Height = height;
                                this.comboPanel.Style = styleSet[XComboEditStyles.ComboPanel];

                                this.OnSizingChanged();

                            } else {
                                // Status bar: status bar height and outer styles, with the hot-key
                                // text style while the hosting C1StatusBar reports IsActive.
                                if (HasStatusBarChild) {
                                    if (((XRibbonElement)this).ButtonOffsetX) {
                                        this.DetachImageRow();
                                    }

                                    this.UpdateImages(ribbonStyle, StyleImagePalette.StatusBar);
                                    this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.StatusBarHeight]);

                                    if (RibbonItem.RibbonControl is C1StatusBar sb && sb.IsActive) {
                                        this.labelElement.Style = styleSet[XCommonStyles.OuterTextWithHotKey];
                                    } else {
                                        this.labelElement.Style = styleSet[XCommonStyles.OuterText];
                                    }

                                    this.labelElement.Height = this.labelElement.Style.InflateHeight(styleSet.o);

                                    this.Style = styleSet[XComboEditStyles.ComboEdit];
                                    base.TextImageRelation2.Style = styleSet[base.p_o
                                        ? XCommonStyles.OuterItemButton
                                        : XCommonStyles.OuterButton];

                                    this.comboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.StatusBarHeight]);
                                    this.comboPanel.Style = styleSet[XComboEditStyles.ComboPanel];

                                    this.OnSizingChanged();

                                } else {
                                    // QAT: only the combo box is shown; the image and label are
                                    // hidden and the label text becomes the tooltip unless a
                                    // tooltip from elsewhere is already set, using the same
                                    // ShortcutKeys flag as ComputeSizing.
                                    if (IsHostedInQAT) {
                                        if (((XRibbonElement)this).ButtonOffsetX) {
                                            this.DetachImageRow();
                                        }

                                        this.UpdateImages(ribbonStyle, StyleImagePalette.FormItem);
                                        this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.QatItemHeight]);

                                        this.Style = styleSet[XComboEditStyles.ComboEdit];
                                        this.comboPanel.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.QatItemHeight]);
                                        this.comboPanel.Style = styleSet[XComboEditStyles.ComboPanel];

                                        base.TextImageRelation2.Visible = false;
                                        this.labelElement.Visible = false;

                                        if (((XRibbonElement)this).ShortcutKeys || this.ToolTip.Length == 0) {
                                            this.ToolTip = RibbonTextHelper.CreateTooltip(this.Label);
                                            ((XRibbonElement)this).ShortcutKeys = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns an empty rectangle while the label is hidden, otherwise the label's bounds in the
    /// given view.
    /// </summary>
    public override Rectangle GetLabelRect(XView view) {
        if (!this.labelElement.Visible) {
            return Rectangle.Empty;
        }

        return view.GetBounds(this.labelElement);
    }

    public override Rectangle GetTextRect(XView view) {
        return view.GetBounds(this.textBoxElement);
    }

    public override Element GetDropDownSpot() {
        return this.dropDownArrow;
    }

    /// <summary>
    /// Focuses the text box if needed, clears the ShortcutText flag on the base element that the
    /// mouse handlers read, and selects the whole text; does nothing while disabled.
    /// </summary>
    internal override void ClearSelection() {
        if (IsEnabled) {
            if (!TextImageRelation2.Focused) {
                TextImageRelation2.Focus();
            }

            ((XRibbonElement)this).ShortcutText = false;
            TextImageRelation2.SelectAll();
        }
    }

    protected override void OnStateChanged(ElementFlags oldFlags) {
        base.OnStateChanged(oldFlags);

        // XOR of the new and old hot flags is true only when the hot state flipped, so
        // UpdateHotState runs once per change.
        if (IsHot ^ (0 != (oldFlags & ElementFlags.Hot))) {
            this.UpdateHotState();
        }
    }

    /// <summary>
    /// Claims the arrow keys, Delete, Home and End while the box is editable so they reach
    /// OnTextBoxKeyDown instead of the base handling. Enter and Escape are claimed only while the
    /// box is focused and holds uncommitted edits; otherwise they keep the base behaviour.
    /// </summary>
    public override bool IsInputKey(Keys keyData) {
        if (!ItemKey) {
            switch (keyData) {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                case Keys.Home:
                case Keys.End: {
                        return true;
                    }
            }
        }

        if (((XRibbonElement)this).TextImageRelation2 && this.state.IsDirty) {
            if (keyData == Keys.Enter || keyData == Keys.Escape) {
                return true;
            }
        }

        return base.IsInputKey(keyData);
    }

    /// <summary>
    /// Commits a partly typed part into the buffer before the drop-down is prepared and opened.
    /// </summary>
    internal override void OpenDropDown() {
        this.DeactivatePart(true);
        this.DropDownPane.p_a.m_b(true);
        base.OpenDropDown();
    }

    internal override void ApplyTooltipSuppression() {
        base.ApplyTooltipSuppression();
        this.DropDownPane.p_a.Focus();
        this.SetHotState(true);
    }

    /// <summary>
    /// After the drop-down closes, focus returns to the text box with all text selected.
    /// </summary>
    internal override void OnDropDownClosed() {
        base.OnDropDownClosed();
        this.textBoxElement.FocusAndSelectAll();
        this.SetHotState(true);
    }

    /// <summary>
    /// Rebuilds the parts with base.p_m set to true, which UpdateText and OnTextBoxTextChanged test
    /// before calling Picker.BindElement and RefreshDropDown, then restores the previous value.
    /// </summary>
    internal override void ResetState() {
        bool flag = base.p_m;
        base.p_m = true;
        this.BuildParts();
        base.p_m = flag;
    }

    /// <summary>
    /// Reconverts a fixed label width for the new DPI; -1 means auto width and is skipped.
    /// </summary>
    internal override void OnDpiChanged() {
        base.OnDpiChanged();

        if (CloseButton > -1) {
            this.labelElement.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(this.labelWidth);
        }
    }

    /// <summary>
    /// Closes the drop-down and finishes like Enter: the active part is committed, Clicked is
    /// raised, CommitEdit runs only when the buffer is dirty, then focus returns to the text box.
    /// </summary>
    internal void NotifyPressedChanged() {
        this.IsDroppedDown = false;
        this.DeactivatePart(true);
        this.RaiseClicked();

        if (this.state.IsDirty) {
            this.CommitEdit();
        }

        base.FocusHostTextBox(TextImageRelation2);
    }

    /// <summary>
    /// Closes the drop-down and finishes like Escape: the active part is dropped without committing
    /// and a dirty buffer is cancelled.
    /// </summary>
    internal void NotifyRibbonOpened() {
        this.IsDroppedDown = false;
        this.DeactivatePart(false);

        if (this.state.IsDirty) {
            this.CancelEdit();
        }

        base.FocusHostTextBox(TextImageRelation2);
        this.RaiseClicked();
    }

    /// <summary>
    /// Returns true when the buffer held uncommitted changes, which are then replaced by the
    /// committed value; the active part is committed into the buffer first.
    /// </summary>
    internal bool NotifyRibbonClosed() {
        bool reloaded = false;

        this.DeactivatePart(true);

        if (this.state.IsDirty) {
            this.LoadValue();
            reloaded = true;
        }

        return reloaded;
    }

    private RowPanel ImageRow {
        get {
            return this.imageRow;
        }

        set {
            this.imageRow = value;
        }
    }

    /// <summary>
    /// Rebuilds the children so the base image element sits inside a new RowPanel ahead of the
    /// label and panel, and sets the ButtonOffsetX flag on the base element that DetachImageRow,
    /// ApplyStyle2 and the ComboPanel style read.
    /// </summary>
    private void AttachImageRow() {
        this.ImageRow = new RowPanel();
        this.Children.Clear();
        this.Children.Add(this.ImageRow);
        this.Children.Add(this.labelElement);
        this.Children.Add(this.comboPanel);
        this.ImageRow.Children.Add(base.TextImageRelation2);
        ((XRibbonElement)this).ButtonOffsetX = true;
    }

    /// <summary>
    /// Reverses AttachImageRow, putting the image element back as a direct child and clearing the
    /// flag; the null-conditional lets it run when no row exists.
    /// </summary>
    private void DetachImageRow() {
        this.ImageRow?.Children.Clear();
        this.ImageRow = null;

        this.Children.Clear();
        this.Children.Add(base.TextImageRelation2);
        this.Children.Add(this.labelElement);
        this.Children.Add(this.comboPanel);
        ((XRibbonElement)this).ButtonOffsetX = false;
    }

    private global::g DropDownPane {
        get { return (global::g)base.ImageCell; }
    }

    private RibbonDatePicker Picker {
        get { return (RibbonDatePicker)RibbonItem; }
    }

    /// <summary>
    /// Fills a blank, editable buffer with the current date and marks it dirty. Returns true only
    /// when it did so, which IncrementPart and DecrementPart use to treat that key as filling the
    /// box rather than stepping it.
    /// </summary>
    private bool EnsureDate() {
        bool initialized = false;

        if (this.state.IsBlank && !this.ItemKey) {
            this.state.SetDate(DateTime.Now);
            this.state.IsBlank = false;
            this.state.IsDirty = true;
            initialized = true;
        }

        return initialized;
    }

    /// <summary>
    /// Copies the committed value into the buffer, which also clears the dirty flag, and redraws;
    /// cancelling and every external set discard edits this way.
    /// </summary>
    private void LoadValue() {
        this.state.SetState(this.currentValue, this.isNull);
        this.UpdateText();
    }

    /// <summary>
    /// Renders the buffer: a blank buffer gives empty text and ends part editing, otherwise each
    /// part appends its text and records its StartOffset and Length. The TextBox is written only
    /// when the text changed, with the CloseButton flag on the base element raised during the write
    /// so OnTextBoxTextChanged ignores it; the previous flag value is restored afterwards. Last,
    /// the active part's range is selected, or the caret goes to the start.
    /// </summary>
    private void UpdateText() {
        string text;

        if (this.state.IsBlank) {
            this.DeactivatePart(false);
            text = String.Empty;

        } else {
            StringBuilder stringBuilder = new StringBuilder();

            for (int index = 0; index < this.parts.Count; index++) {
                this.parts[index].AppendTo(stringBuilder);
            }

            text = stringBuilder.ToString();
        }


        if (this.Text != text) {
            bool flag = ((XRibbonElement)this).CloseButton;
            ((XRibbonElement)this).CloseButton = true;
            this.TextImageRelation2.Text = text;
            ((XRibbonElement)this).CloseButton = flag;

            // Picker binding and drop-down refresh are skipped while base.p_m is true, as during
            // ResetState.
            if (!base.p_m) {
                this.Picker.BindElement(this);
                this.RefreshDropDown();
            }
        }

        if (this.activePart != null) {
            this.TextImageRelation2.Select(this.activePart.StartOffset, this.activePart.Length);
        } else {
            this.TextImageRelation2.Select(0, 0);
        }
    }

    /// <summary>
    /// Steps the active part up, first activating the first editable part if none is active. When
    /// EnsureDate has just filled a blank box, the step is skipped, so the first Up on an empty box
    /// shows today's date unchanged. Returns whether a step was applied; UpdateText runs either
    /// way.
    /// </summary>
    private bool IncrementPart() {
        bool flag = false;

        if (!this.ItemKey) {
            bool initialized = this.EnsureDate();

            if (this.activePart == null) {
                this.ActivateFirstPart();
            }

            if (!initialized && this.activePart != null) {
                this.activePart.Increment();
                flag = true;
            }

            this.UpdateText();
        }

        return flag;
    }

    /// <summary>
    /// Mirror of IncrementPart for the Down key.
    /// </summary>
    private bool DecrementPart() {
        bool flag = false;

        if (!this.ItemKey) {
            bool initialized = this.EnsureDate();

            if (this.activePart == null) {
                this.ActivateFirstPart();
            }

            if (!initialized && this.activePart != null) {
                this.activePart.Decrement();
                flag = true;
            }

            this.UpdateText();
        }

        return flag;
    }

    /// <summary>
    /// With commit true the part's typed value is written into the buffer, with false it is
    /// dropped; either way no part stays active afterwards.
    /// </summary>
    private void DeactivatePart(bool commit) {
        if (this.activePart != null) {
            this.activePart.Deactivate(commit);
            this.activePart = null;
        }
    }

    /// <summary>
    /// Activates the first editable part; literals, separators and day names are never editable.
    /// With no editable part, both activePart and its index are cleared. A previously active part
    /// is replaced without Deactivate, so callers deactivate it first where it matters.
    /// </summary>
    private void ActivateFirstPart() {
        for (int index = 0; index < this.parts.Count; index++) {
            this.activePart = this.parts[index];

            if (this.activePart.IsEditable) {
                this.activePartIndex = index;
                this.activePart.Activate();
                return;
            }
        }

        this.activePartIndex = -1;
        this.activePart = null;
    }

    /// <summary>
    /// Same as ActivateFirstPart, scanning from the end of parts.
    /// </summary>
    private void ActivateLastPart() {
        for (int index = this.parts.Count - 1; index >= 0; index--) {
            this.activePart = this.parts[index];

            if (this.activePart.IsEditable) {
                this.activePartIndex = index;
                this.activePart.Activate();
                return;
            }
        }

        this.activePartIndex = -1;
        this.activePart = null;
    }

    /// <summary>
    /// Moves to the next editable part after the active one, committing the current part. Past the
    /// last editable part, wrap true goes to the first part and wrap false reactivates the last, so
    /// typing beyond the final part stays in it. With no active part it starts at the first.
    /// </summary>
    private void ActivateNextPart(bool wrap) {
        if (this.activePart == null) {
            this.ActivateFirstPart();
            return;
        }

        for (int index = this.activePartIndex + 1; index < this.parts.Count; index++) {
            if (this.parts[index].IsEditable) {
                this.DeactivatePart(true);
                this.activePart = this.parts[index];
                this.activePartIndex = index;
                this.activePart.Activate();
                return;
            }
        }

        this.DeactivatePart(true);

        if (wrap) {
            this.ActivateFirstPart();
            return;
        }

        this.ActivateLastPart();
    }

    /// <summary>
    /// Mirror of ActivateNextPart towards the start: past the first editable part, wrap true goes
    /// to the last and wrap false back to the first.
    /// </summary>
    private void ActivatePreviousPart(bool wrap) {
        if (this.activePart == null) {
            this.ActivateLastPart();
            return;
        }

        for (int index = this.activePartIndex - 1; index >= 0; index--) {
            if (this.parts[index].IsEditable) {
                this.DeactivatePart(true);
                this.activePart = this.parts[index];
                this.activePartIndex = index;
                this.activePart.Activate();
                return;
            }
        }

        this.DeactivatePart(true);

        if (wrap) {
            this.ActivateLastPart();
            return;
        }

        this.ActivateFirstPart();
    }

    /// <summary>
    /// Picks the first editable part whose end offset, summed from the recorded lengths, is at or
    /// beyond the caret. For "3/15/2024", caret 1 selects the month (ends at 1); caret 2 passes the
    /// month, skips the separator ending at 2 as not editable, and selects the day ending at 4.
    /// Clicking the already active part keeps its typed state.
    /// </summary>
    private void ActivatePartAt(int position) {
        int offset = 0;

        for (int index = 0; index < this.parts.Count; index++) {
            DatePickerDropDown.DatePart part = this.parts[index];
            offset += part.Length;

            if (position <= offset && part.IsEditable) {
                if (part == this.activePart) {
                    break;
                }

                this.DeactivatePart(true);
                this.activePart = part;
                this.activePartIndex = index;
                this.activePart.Activate();
                break;
            }
        }

        this.UpdateText();
    }

    /// <summary>
    /// Updates the open drop-down after the buffer changes; does nothing while it is closed.
    /// </summary>
    private void RefreshDropDown() {
        if (IsDroppedDown) {
            this.DropDownPane.p_a.m_b(true);
            base.ButtonOffsetX.ApplyRibbonStyle();
        }
    }

    /// <summary>
    /// Copies the buffer into the committed value and clears the dirty flag. The picker's value is
    /// set and ChangeCommitted raised only when the null state changed or, for a non-blank buffer,
    /// the date differs; while both sides are blank nothing is copied. E.g. committed 5 March with
    /// the buffer stepped away and back to 5 March clears the dirty flag without an event.
    /// </summary>
    private void CommitEdit() {
        bool blank = this.state.IsBlank;
        DateTime date = this.state.GetDate();
        bool changed = false;

        if (this.isNull != blank || !blank && this.currentValue != date) {
            this.isNull = blank;
            this.currentValue = date;
            changed = true;
        }

        this.state.IsDirty = false;

        this.UpdateText();

        if (changed) {
            this.Picker.SetValueInternal(this.isNull, this.currentValue);
            this.Picker.RaiseChangeCommitted();
        }
    }

    /// <summary>
    /// Reloads the committed value into the buffer and raises ChangeCanceled, even when the reload
    /// changes nothing visible.
    /// </summary>
    private void CancelEdit() {
        this.LoadValue();
        this.Picker.RaiseChangeCanceled();
    }

    /// <summary>
    /// Reloads the current culture, lets the picker raise PrepareDateFormat while DateFormat
    /// already returns the fresh clone, resolves the format to a pattern and splits it into parts,
    /// consuming one token per loop pass from the front of the pattern. Editing restarts afterwards
    /// with no active part.
    /// </summary>
    private void BuildParts() {
        this.state.LoadCulture(CultureInfo.CurrentCulture);
        this.Picker.RaisePrepareDateFormat();

        String text = this.Format;

        this.state.HasDayPart = false;
        this.state.HasYearPart = false;

        // Single-letter standard formats are replaced by the matching culture pattern; any other
        // string is parsed as a custom pattern. E.g. "M/d/yyyy" becomes a one-digit numeric month,
        // a separator, a one-digit day, a separator and a four-digit year.
        if (text.Length == 0 || text == "d") {
            text = this.state.FormatInfo.ShortDatePattern;
        } else if (text == "D") {
            text = this.state.FormatInfo.LongDatePattern;
        } else if (text == "m" || text == "M") {
            text = this.state.FormatInfo.MonthDayPattern;
        } else if (text == "y" || text == "Y") {
            text = this.state.FormatInfo.YearMonthPattern;
        }

        StringBuilder pattern = new StringBuilder(text);
        StringBuilder literal = new StringBuilder(30);

        this.parts.Clear();

        DatePickerDropDown.DatePart part;
        int remaining = pattern.Length;

        while (remaining > 0) {
            // A '%' before d, D, m, M, y or Y is dropped, since it only marks a single-letter
            // custom specifier.
            if (pattern[0] == '%' && remaining > 1 && (pattern[1] == 'd' || pattern[1] == 'D' || pattern[1] == 'm' || pattern[1] == 'M' || pattern[1] == 'y' || pattern[1] == 'Y')) {
                pattern.Remove(0, 1);
                remaining--;
            }

            int count = 1;

            switch (pattern[0]) {
                // Runs of d: one or two give a numeric day, padded when two; three give an
                // abbreviated day name and four or more the full name, with no cap on the run
                // length.
                case 'd':
                    while (count < remaining && pattern[count] == 'd') {
                        count++;
                    }

                    if (count < 3) {
                        part = new DatePickerDropDown.DayPart(count == 2);
                    } else {
                        part = new DatePickerDropDown.DayNamePart(count == 3);
                    }
                    break;

                // Runs of M up to four letters: one or two give a numeric month, padded when two;
                // three give an abbreviated name and four the full name.
                case 'M':
                    while (count < remaining && count < 4 && pattern[count] == 'M') {
                        count++;
                    }

                    if (count < 3) {
                        part = new DatePickerDropDown.DatePickerDropDown2(true, count > 1, false);

                    } else {
                        part = new DatePickerDropDown.DatePickerDropDown2(false, false, count == 3);
                    }

                    // Records whether a day part or a year part appears before the month; DayPart
                    // and the month part read these flags to decide whether a typed value may move
                    // the month or the year.
                    for (int index = 0; index < this.parts.Count; index++) {
                        if (this.parts[index] is DatePickerDropDown.DayPart) {
                            this.state.HasDayPart = true;
                        }

                        if (this.parts[index] is DatePickerDropDown.YearPart) {
                            this.state.HasYearPart = true;
                        }
                    }
                    break;

                // yyyy gives a four-digit year; y and yy give the year modulo 100, padded for yy;
                // a run of three is treated like two.
                case 'y':
                    while (count < remaining && count < 4 && pattern[count] == 'y') {
                        count++;
                    }

                    if (count == 3) {
                        count = 2;
                    }

                    if (count < 4) {
                        part = new DatePickerDropDown.YearPart(false, count > 1);

                    } else {
                        part = new DatePickerDropDown.YearPart(true, false);
                    }
                    break;

                // Separator whose text is read from the culture's DateSeparator on every render.
                case '/':
                    part = new DatePickerDropDown.SeparatorPart();
                    break;

                // Collects literal text up to the next d, M, y, '/' or '%', always taking the
                // first character even if it is one of those, so e.g. an uppercase D or lowercase
                // m is shown as text. A backslash escapes the next character, and text inside
                // double or single quotes is copied without the quotes; an unterminated quote runs
                // to the end.
                default: {
                        literal.Length = 0;
                        count = 0;

                        while (count < remaining) {
                            char ch = pattern[count];

                            if (count > 0 && (ch == 'd' || ch == 'M' || ch == 'y' || ch == '/' || ch == '%')) {
                                break;
                            }

                            count++;

                            if (ch == '\\' && count < remaining) {
                                literal.Append(pattern[count]);
                                count++;

                            } else {
                                if (ch == '"') {
                                    while (count < remaining && pattern[count] != '"') {
                                        literal.Append(pattern[count]);
                                        count++;
                                    }

                                    if (count < remaining) {
                                        count++;
                                    }

                                } else {
                                    if (ch == '\'') {
                                        while (count < remaining && pattern[count] != '\'') {
                                            literal.Append(pattern[count]);
                                            count++;
                                        }

                                        if (count < remaining) {
                                            count++;
                                        }
                                    } else {
                                        literal.Append(ch);
                                    }
                                }
                            }
                        }

                        part = new DatePickerDropDown.LiteralPart(literal.ToString());
                    }
                    break;
            }

            // Every part shares the one DateState; the consumed characters are removed so the next
            // pass again looks at pattern[0].
            part.State = this.state;
            this.parts.Add(part);
            pattern.Remove(0, count);
            remaining -= count;
        }

        // The old parts are gone, so no part stays active; UpdateText renders the buffer with the
        // new parts.
        this.activePartIndex = -1;
        this.activePart = null;
        this.UpdateText();
    }

    /// <summary>
    /// Handles text changes not made by UpdateText. Empty text sets the picker value to null when
    /// the box is unfocused, or blanks the buffer as a dirty edit when focused. Other text is
    /// parsed with the buffer's format data: unfocused, it sets Picker.Value; focused, it becomes a
    /// dirty edit in the buffer and all text is selected. Text that does not parse is overwritten
    /// by UpdateText with the buffer's rendering.
    /// </summary>
    private void OnTextBoxTextChanged(Object sender, EventArgs e) {
        if (!((XRibbonElement)this).CloseButton) {
            DateTime date;
            string text = this.TextImageRelation2.Text;

            if (text.Length == 0) {
                if (!((XRibbonElement)this).TextImageRelation2) {
                    this.Picker.ValueIsNull = true;
                    return;
                }

                this.DeactivatePart(false);
                this.state.IsBlank = true;
                this.state.IsDirty = true;

                if (!base.p_m) {
                    this.Picker.BindElement(this);
                    this.RefreshDropDown();
                    return;
                }

            } else {
                // NoCurrentDateDefault makes a string holding only a time parse to 1 January of
                // year 1 instead of today's date.
                if (
                    DateTime.TryParse(text, this.DateFormat,
                    DateTimeStyles.NoCurrentDateDefault, out date)) {
                    if (!((XRibbonElement)this).TextImageRelation2) {
                        this.Picker.Value = date;
                        return;
                    }

                    this.DeactivatePart(false);
                    this.state.SetState(date, false);
                    this.state.IsDirty = true;

                    if (!base.p_m) {
                        this.Picker.BindElement(this);
                        this.RefreshDropDown();
                    }

                    this.TextImageRelation2.SelectAll();
                    return;
                }

                this.UpdateText();
            }
        }
    }

    /// <summary>
    /// The picker's KeyDown event runs first; a handler that sets Handled stops all processing
    /// here.
    /// </summary>
    private void OnTextBoxKeyDown(Object sender, KeyEventArgs e) {
        this.Picker.RaiseKeyDown(e);

        if (!e.Handled) {
            Keys keyData = e.KeyData;

            switch (keyData) {
                // Enter commits the active part, raises Clicked and commits the edit when dirty,
                // keeping focus in the box.
                case Keys.Enter: {
                        this.DeactivatePart(true);
                        this.RaiseClicked();

                        if (this.state.IsDirty) {
                            this.CommitEdit();
                        }

                        base.FocusHostTextBox(TextImageRelation2);
                        e.Handled = true;
                        return;
                    }

                // Escape drops the active part without committing and cancels a dirty edit,
                // keeping focus in the box.
                case Keys.Escape: {
                        this.DeactivatePart(false);

                        if (this.state.IsDirty) {
                            this.CancelEdit();
                        }

                        base.FocusHostTextBox(TextImageRelation2);
                        this.RaiseClicked();
                        e.Handled = true;
                        return;
                    }

                case Keys.Up: {
                        this.IncrementPart();
                        e.Handled = true;
                        return;
                    }

                case Keys.Down: {
                        this.DecrementPart();
                        e.Handled = true;
                        return;
                    }

                // Left and Right move between editable parts with wrap-around, committing the part
                // being left; in a read-only box they keep the text box's own behaviour.
                case Keys.Left: {
                        if (!ItemKey) {
                            this.ActivatePreviousPart(true);
                            this.UpdateText();
                            e.Handled = true;
                        }
                        return;
                    }

                case Keys.Right: {
                        if (!ItemKey) {
                            this.ActivateNextPart(true);
                            this.UpdateText();
                            e.Handled = true;
                        }
                        return;
                    }

                // Home and End fill a blank box with today's date before activating the first or
                // last editable part.
                case Keys.Home: {
                        if (!ItemKey) {
                            this.DeactivatePart(true);
                            this.EnsureDate();
                            this.ActivateFirstPart();
                            this.UpdateText();
                            e.Handled = true;
                        }
                        return;
                    }

                case Keys.End: {
                        if (!ItemKey) {
                            this.DeactivatePart(true);
                            this.EnsureDate();
                            this.ActivateLastPart();
                            this.UpdateText();
                            e.Handled = true;
                        }
                        return;
                    }

                // Delete blanks the buffer only when the whole non-empty text is selected from the
                // start, e.g. after Ctrl+A; any other Delete is swallowed so the rendered text is
                // never partly erased.
                case Keys.Delete: {
                        if (!ItemKey && TextImageRelation2.SelectionStart == 0) {
                            int length = TextImageRelation2.Text.Length;
                            if (length > 0 && TextImageRelation2.SelectionLength == length) {
                                this.DeactivatePart(false);
                                this.state.IsBlank = true;
                                this.state.IsDirty = true;
                                this.UpdateText();
                            }
                        }

                        e.Handled = true;
                        return;
                    }

                // Ctrl+A commits the active part and selects everything, which is the state Delete
                // needs to blank the box.
                case Keys.Control | Keys.A: {
                        this.DeactivatePart(true);
                        TextImageRelation2.SelectAll();
                        e.Handled = true;
                        return;
                    }

                // F4 and Alt+Down press the main button.
                case Keys.F4:
                case Keys.Down | Keys.Alt: {
                        base.MainButton.PerformClick();
                        e.Handled = true;
                        return;
                    }
            }
        }
    }

    /// <summary>
    /// Routes typed characters to the active part after the picker's KeyPress event, starting at
    /// the first editable part and filling a blank box with today's date first. The part's answer
    /// decides whether editing stays, moves to the next part, or leaves the key unused.
    /// </summary>
    private void OnTextBoxKeyPress(Object sender, KeyPressEventArgs e) {
        this.Picker.RaiseKeyPress(e);

        if (!e.Handled) {
            int keyChar = e.KeyChar;

            // Ctrl+A, Enter and Escape arrive here as control characters 1, 13 and 27; they are
            // swallowed because OnTextBoxKeyDown deals with those keys.
            switch (keyChar) {
                case 1:
                case 13:
                case 27:
                    e.Handled = true;
                    return;
            }

            // Character 3 (Ctrl+C) and any key in a read-only box pass through to the text box
            // untouched.
            if (keyChar == 3 || this.ItemKey) {
                return;
            }

            // In a blank box, control characters such as backspace are left to the text box
            // instead of filling in today's date.
            if (this.state.IsBlank && char.IsControl(e.KeyChar)) {
                return;
            }

            this.EnsureDate();

            if (this.activePart == null) {
                this.ActivateFirstPart();
            }

            if (this.activePart != null) {
                // KeyAction.b means the part used the key and editing stays there; KeyAction.c
                // means the part is complete and editing moves to the next editable part without
                // wrapping. Both mark the buffer dirty and swallow the key; any other answer means
                // the part did not use it.
                KeyAction action = this.activePart.HandleKeyPress(e);

                if (action == KeyAction.b) {
                    this.state.IsDirty = true;
                    e.Handled = true;

                } else {
                    if (action == KeyAction.c) {
                        this.state.IsDirty = true;
                        this.ActivateNextPart(false);
                        e.Handled = true;

                    } else {
                        // Unused control characters return before UpdateText and go to the text
                        // box, except backspace, which is swallowed so it cannot delete rendered
                        // text.
                        if (char.IsControl(e.KeyChar)) {
                            if (keyChar == 8) {
                                e.Handled = true;
                            }

                            return;
                        }

                        // An unused printable character that starts the very next part jumps to
                        // the next editable part; e.g. typing '/' after a one-digit month with a
                        // "/" separator moves to the day.
                        if (this.activePartIndex + 1 < this.parts.Count && this.parts[this.activePartIndex + 1].MatchesChar(e.KeyChar)) {
                            this.ActivateNextPart(false);
                            e.Handled = true;
                        }
                    }
                }
            }

            // Re-renders so the text shows the buffer and the active part's range is selected.
            this.UpdateText();
        }
    }

    /// <summary>
    /// Key-up needs no date handling; it only raises the picker's KeyUp event.
    /// </summary>
    private void OnTextBoxKeyUp(Object sender, KeyEventArgs e) {
        this.Picker.RaiseKeyUp(e);
    }

    /// <summary>
    /// Ignored while already running, tracked by the ItemKey flag on the base element, while
    /// base.ShortcutText is set, while the box has no parent, or while base.ButtonOffsetX is marked
    /// in chain. Otherwise it sets the focus flag read by IsBlank, UpdateStyle and
    /// OnTextBoxTextChanged, repaints and raises the picker's GotFocus, then sets the selection.
    /// </summary>
    private void OnTextBoxGotFocus(Object sender, EventArgs e) {
        if (((XRibbonElement)this).ItemKey || base.ShortcutText || this.TextImageRelation2.Parent == null) {
            return;
        }

        if (base.ButtonOffsetX != null && base.ButtonOffsetX.IsMarkedInChain) {
            return;
        }

        ((XRibbonElement)this).ItemKey = true;
        ((XRibbonElement)this).TextImageRelation2 = true;
        this.SetHotState(true);
        this.Picker.RaiseGotFocus();

        // With base.p_n set or the drop-down open, the ShortcutText flag is cleared and the
        // selection left as is; if RibbonTextHelper.m_aa reports false, all text is selected now;
        // otherwise the flag is set so the next left mouse-up selects all and the mouse-down skips
        // part activation.
        if (base.p_n || IsDroppedDown) {
            ((XRibbonElement)this).ShortcutText = false;

        } else if (!RibbonTextHelper.m_aa(TextImageRelation2)) {
            this.TextImageRelation2.SelectAll();

        } else {
            ((XRibbonElement)this).ShortcutText = true;
        }

        ((XRibbonElement)this).ItemKey = false;
    }

    /// <summary>
    /// Returns at once while OnTextBoxGotFocus is running. When base.ShortcutText is set or
    /// base.ButtonOffsetX is marked in chain, it only clears the focus flag, repaints without
    /// invalidating and raises LostFocus, leaving the edit uncommitted. Otherwise it commits the
    /// active part and a dirty edit, collapses the selection and then clears the focus flag.
    /// </summary>
    private void OnTextBoxLostFocus(Object sender, EventArgs e) {
        if (((XRibbonElement)this).ItemKey) {
            return;
        }

        if (base.ShortcutText || base.ButtonOffsetX != null && base.ButtonOffsetX.IsMarkedInChain) {
            if (((XRibbonElement)this).TextImageRelation2) {
                ((XRibbonElement)this).TextImageRelation2 = false;
                this.SetHotState(false);
                this.Picker.RaiseLostFocus();
            }
            return;
        }

        this.DeactivatePart(true);

        if (this.state.IsDirty) {
            this.CommitEdit();
        }

        this.TextImageRelation2.Select(0, 0);

        if (((XRibbonElement)this).TextImageRelation2) {
            ((XRibbonElement)this).TextImageRelation2 = false;
            this.SetHotState(true);
            this.Picker.RaiseLostFocus();
        }
    }

    /// <summary>
    /// A double-click commits the active part, fills a blank box with today's date and selects all
    /// text; a single click activates the part under the caret unless the box is blank. Both are
    /// skipped while the ShortcutText flag is set.
    /// </summary>
    private void OnTextBoxMouseDown(Object sender, MouseEventArgs e) {
        this.selectAllOnMouseUp = false;

        if (e.Button == MouseButtons.Left) {
            this.mouseDownPending = true;

            if (!((XRibbonElement)this).ShortcutText) {
                if (e.Clicks > 1) {
                    this.DeactivatePart(true);

                    if (this.EnsureDate()) {
                        this.UpdateText();
                    }

                    this.TextImageRelation2.SelectAll();
                    this.selectAllOnMouseUp = true;

                } else {
                    if (!this.state.IsBlank) {
                        this.ActivatePartAt(this.TextImageRelation2.SelectionStart);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the selection again after the text box's own mouse handling: all text after a
    /// double-click or while the ShortcutText flag is set, otherwise UpdateText selects the part
    /// chosen on mouse-down. The flag is cleared on every mouse-up.
    /// </summary>
    private void OnTextBoxMouseUp(Object sender, MouseEventArgs e) {
        if (this.mouseDownPending && e.Button == MouseButtons.Left) {
            this.mouseDownPending = false;

            if (((XRibbonElement)this).ShortcutText || this.selectAllOnMouseUp) {
                this.TextImageRelation2.SelectAll();
                this.selectAllOnMouseUp = false;

            } else {
                if (!this.state.IsBlank) {
                    this.UpdateText();
                }
            }
        }

        ((XRibbonElement)this).ShortcutText = false;
    }

    /// <summary>
    /// When the text box moves to another parent, a non-empty tooltip is unregistered from the old
    /// view and registered on the current host view, matching what the ToolTip setter does.
    /// </summary>
    private void OnTextBoxParentChanged(Object sender, EventArgs e) {
        if (this.ToolTip.Length != 0) {
            if (this.toolTipView != null) {
                if (this.toolTipView.ShowToolTips) {
                    this.toolTipView.EffectiveTooltip.SetToolTipInt(TextImageRelation2, null);
                }
                this.toolTipView = null;
            }

            if (base.HostControl is XView xView && xView.ShowToolTips) {
                xView.EffectiveTooltip.SetToolTipInt(this.TextImageRelation2, this.ToolTip);
                this.toolTipView = xView;
            }
        }
    }



    /// <summary>
    /// Edit buffer shared by all parts of one DatePickerDropDown: culture data, the last valid
    /// Date, its calendar components that parts edit directly, and the blank and dirty flags. It
    /// starts blank and clean with the current culture.
    /// </summary>
    private class DateState {

        private TextInfo textInfo;
        private DateTimeFormatInfo formatInfo;
        /// <summary>
        /// Last date set through SetDate; DatePart.Commit falls back to it when Year, Month and Day
        /// no longer form a date.
        /// </summary>
        internal DateTime Date;
        internal int Year;
        internal int Month;
        internal int Day;
        internal DayOfWeek DayOfWeek;
        /// <summary>
        /// Set by BuildParts when a day part or a year part appears before the month part in the
        /// pattern.
        /// </summary>
        internal bool HasDayPart;
        internal bool HasYearPart;
        internal bool IsBlank;
        /// <summary>
        /// True while the buffer holds changes not yet committed or cancelled; SetState clears it.
        /// </summary>
        internal bool IsDirty;

        internal DateState() {
            this.LoadCulture(CultureInfo.CurrentCulture);
            this.SetState(RibbonTextHelper.m_i(), true);
        }

        internal TextInfo CultureTextInfo {
            get {
                return this.textInfo;
            }
        }

        internal DateTimeFormatInfo FormatInfo {
            get {
                return this.formatInfo;
            }
        }

        internal Calendar ActiveCalendar {
            get {
                return this.formatInfo.Calendar;
            }
        }

        /// <summary>
        /// Stores a clone of the culture's DateTimeFormatInfo, so changes made later through
        /// DateFormat affect only this buffer.
        /// </summary>
        internal void LoadCulture(CultureInfo culture) {
            this.textInfo = culture.TextInfo;
            this.formatInfo = (DateTimeFormatInfo)culture.DateTimeFormat.Clone();
        }

        /// <summary>
        /// Loads a date and blank state and clears the dirty flag; LoadValue and focused text
        /// parsing use it.
        /// </summary>
        internal void SetState(DateTime date, bool blank) {
            this.SetDate(date);
            this.IsBlank = blank;
            this.IsDirty = false;
        }

        /// <summary>
        /// Splits a date into components with the culture's calendar, so for non-Gregorian
        /// calendars Year, Month and Day are in that calendar's terms; DayOfWeek feeds the day-name
        /// parts.
        /// </summary>
        internal void SetDate(DateTime date) {
            this.Date = date;
            Calendar calendar = this.ActiveCalendar;
            this.Year = calendar.GetYear(date);
            this.Month = calendar.GetMonth(date);
            this.Day = calendar.GetDayOfMonth(date);
            this.DayOfWeek = calendar.GetDayOfWeek(date);
        }

        /// <summary>
        /// Rebuilds a date at midnight from the edited components; a combination such as day 31 of
        /// a 30-day month makes Calendar.ToDateTime throw ArgumentOutOfRangeException, which
        /// DatePart.Commit catches. A blank buffer returns the same value the constructor stores.
        /// </summary>
        internal DateTime GetDate() {
            if (!this.IsBlank) {
                return this.ActiveCalendar.ToDateTime(this.Year, this.Month, this.Day, 0, 0, 0, 0, 0);
            }

            return RibbonTextHelper.m_i();
        }

        /// <summary>
        /// Case-insensitive compare through the culture's upper-case mapping; LiteralPart,
        /// SeparatorPart and DayNamePart use it in MatchesChar.
        /// </summary>
        internal bool CharsEqual(char first, char second) {
            return first == second || this.textInfo.ToUpper(first) == this.textInfo.ToUpper(second);
        }

    }

    /// <summary>
    /// Base for one piece of the rendered date. Each AppendTo records where the piece starts and
    /// how long it is in the full text, which UpdateText uses to select the active part and
    /// ActivatePartAt to find the part under the caret. Editable parts buffer typed values while
    /// IsEditing and write them into State on Commit.
    /// </summary>
    private abstract class DatePart {
        internal DatePickerDropDown.DateState State;
        internal int StartOffset;
        internal int Length;
        private bool isEditable;
        private bool isEditing;
        /// <summary>
        /// True once a key has changed the part since activation; until then the part shows State's
        /// value with its normal padding.
        /// </summary>
        private bool hasTypedInput;
        /// <summary>
        /// True after a leading 0 was typed; the next digit then completes the part.
        /// </summary>
        private bool isPendingZero;
        private bool isAbbreviated;
        private bool isTwoDigit;
        private bool isNumeric;
        private bool isTypingName;
        private bool isFourDigit;

        internal abstract void AppendTo(StringBuilder builder);

        internal bool IsEditable {
            get {
                return this.isEditable;
            }

            set {
                this.isEditable = value;
            }
        }

        internal bool IsEditing {
            get {
                return this.isEditing;
            }

            set {
                this.isEditing = value;
            }
        }

        internal bool HasTypedInput {
            get {
                return this.hasTypedInput;
            }

            set {
                this.hasTypedInput = value;
            }
        }

        internal bool IsPendingZero {
            get {
                return this.isPendingZero;
            }

            set {
                this.isPendingZero = value;
            }
        }

        internal bool IsAbbreviated {
            get {
                return this.isAbbreviated;
            }

            set {
                this.isAbbreviated = value;
            }
        }

        internal bool IsTwoDigit {
            get {
                return this.isTwoDigit;
            }

            set {
                this.isTwoDigit = value;
            }
        }

        internal bool IsNumeric {
            get {
                return this.isNumeric;
            }

            set {
                this.isNumeric = value;
            }
        }

        internal bool IsTypingName {
            get {
                return this.isTypingName;
            }

            set {
                this.isTypingName = value;
            }
        }

        internal bool IsFourDigit {
            get {
                return this.isFourDigit;
            }

            set {
                this.isFourDigit = value;
            }
        }

        /// <summary>
        /// Starts editing with no typed input; subclasses then copy their value from State.
        /// </summary>
        internal virtual void Activate() {
            this.IsEditing = true;
            this.HasTypedInput = false;
            this.IsPendingZero = false;
        }

        /// <summary>
        /// Ends editing; with commit true the typed value is written into State first.
        /// </summary>
        internal virtual void Deactivate(bool commit) {
            if (commit) {
                this.Commit(true);
            }

            this.IsEditing = false;
            this.HasTypedInput = false;
            this.IsPendingZero = false;
        }

        /// <summary>
        /// Validates the components in State: if they no longer form a date, State.Date, the last
        /// valid date, is used instead, and SetDate re-derives all components from it. E.g. Year
        /// 2023, Month 2, Day 29 fails and the buffer returns to its previous date. reset true also
        /// ends the typed-input state.
        /// </summary>
        internal virtual void Commit(bool reset) {
            if (reset) {
                this.HasTypedInput = false;
            }

            DateTime date;

            try {
                date = this.State.GetDate();

            } catch (ArgumentOutOfRangeException) {
                date = this.State.Date;
            }

            this.State.SetDate(date);
            this.IsPendingZero = false;
        }

        internal virtual void Increment() { }

        internal virtual void Decrement() { }

        /// <summary>
        /// Default for non-editable parts: KeyAction.a, which OnTextBoxKeyPress treats as a key the
        /// part did not use.
        /// </summary>
        internal virtual KeyAction HandleKeyPress(KeyPressEventArgs e) {
            return KeyAction.a;
        }

        internal virtual bool MatchesChar(char ch) {
            return false;
        }
    }

    private class LiteralPart : DatePickerDropDown.DatePart {
        private String text;

        internal LiteralPart(String text) {
            this.text = text;
        }

        internal override void AppendTo(StringBuilder builder) {
            StartOffset = builder.Length;
            builder.Append(this.text);
            base.Length = builder.Length - StartOffset;
        }

        /// <summary>
        /// Matches the literal's first character, or, when it starts with whitespace, its first
        /// non-whitespace character, ignoring case; e.g. for ", " typing ',' matches, and for " de
        /// " typing 'd' or 'D' matches.
        /// </summary>
        internal override bool MatchesChar(char ch) {
            if (String.IsNullOrEmpty(this.text)) {
                return false;
            }

            if (this.State.CharsEqual(ch, this.text[0])) {
                return true;
            }

            if (Char.IsWhiteSpace(this.text, 0)) {
                int index = 1;
                int length = this.text.Length;

                while (index < length && Char.IsWhiteSpace(this.text, index)) {
                    index++;
                }

                if (index < length && this.State.CharsEqual(ch, this.text[index])) {
                    return true;
                }
            }

            return false;
        }
    }

    private class SeparatorPart : DatePickerDropDown.DatePart {
        internal override void AppendTo(StringBuilder builder) {
            StartOffset = builder.Length;
            builder.Append(this.State.FormatInfo.DateSeparator);
            base.Length = builder.Length - StartOffset;
        }

        /// <summary>
        /// Matches the first character of the culture's date separator; an empty separator never
        /// matches.
        /// </summary>
        internal override bool MatchesChar(char ch) {
            string separator = this.State.FormatInfo.DateSeparator;
            return !String.IsNullOrEmpty(separator) && this.State.CharsEqual(ch, separator[0]);
        }
    }

    /// <summary>
    /// Shows the weekday of State and is never editable; its name is looked up on every render, so
    /// it follows day, month and year edits.
    /// </summary>
    private class DayNamePart : DatePickerDropDown.DatePart {

        internal DayNamePart(bool abbreviated) {
            base.IsAbbreviated = abbreviated;
        }

        internal override void AppendTo(StringBuilder builder) {
            StartOffset = builder.Length;
            builder.Append(this.GetName());
            base.Length = builder.Length - StartOffset;
        }

        internal override bool MatchesChar(char ch) {
            String name = this.GetName();
            return !String.IsNullOrEmpty(name) && this.State.CharsEqual(ch, name[0]);
        }

        private string GetName() {
            if (!base.IsAbbreviated) {
                return this.State.FormatInfo.GetDayName(this.State.DayOfWeek);
            }

            return this.State.FormatInfo.GetAbbreviatedDayName(this.State.DayOfWeek);
        }
    }

    /// <summary>
    /// Numeric day part. While editing it shows its own buffered day, which Commit writes into
    /// State; maxDays is the largest day count the day could need, used to decide when a first
    /// digit already completes the day.
    /// </summary>
    private class DayPart : DatePickerDropDown.DatePart {
        private int day;
        private int maxDays;

        internal DayPart(bool twoDigit) {
            base.IsTwoDigit = twoDigit;
            base.IsEditable = true;
        }

        /// <summary>
        /// Outside editing the day comes from State; the zero pad for two-digit days is left out
        /// once typing starts, so typing 1 in a dd part shows "1" until the next digit.
        /// </summary>
        internal override void AppendTo(StringBuilder builder) {
            StartOffset = builder.Length;

            if (!base.IsEditing) {
                this.day = this.State.Day;
            }

            if (!base.HasTypedInput && base.IsTwoDigit && this.day < 10) {
                builder.Append('0');
            }

            builder.Append(this.day);
            base.Length = builder.Length - StartOffset;
        }

        /// <summary>
        /// maxDays is the largest month length in up to four years from the current one: only the
        /// current month unless a day part precedes the month, then all months; with a year part
        /// before the month only the current year counts. E.g. February with neither flag gives 29
        /// when a leap year is among the four.
        /// </summary>
        internal override void Activate() {
            base.Activate();
            this.day = this.State.Day;

            Calendar calendar = this.State.ActiveCalendar;
            this.maxDays = 1;

            for (int year = this.State.Year; year - this.State.Year < 4; year++) {
                int days;

                if (!this.State.HasDayPart) {
                    days = calendar.GetDaysInMonth(year, this.State.Month);

                    if (this.maxDays < days) {
                        this.maxDays = days;
                    }

                } else {
                    int monthsInYear = calendar.GetMonthsInYear(year);

                    for (int month = 1; month <= monthsInYear; month++) {
                        days = calendar.GetDaysInMonth(year, month);

                        if (this.maxDays < days) {
                            this.maxDays = days;
                        }
                    }
                }

                if (this.State.HasYearPart) {
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the buffered day into State only when something was typed, lets the base validate
        /// it, and reads back the day that survived.
        /// </summary>
        internal override void Commit(bool reset) {
            if (base.HasTypedInput) {
                this.State.Day = this.day;
                base.Commit(reset);
                this.day = this.State.Day;
            }
        }

        /// <summary>
        /// Wraps within the current month, e.g. 30 in April steps to 1, then commits at once and
        /// marks the buffer dirty.
        /// </summary>
        internal override void Increment() {
            this.day++;

            if (this.day > this.State.ActiveCalendar.GetDaysInMonth(this.State.Year, this.State.Month)) {
                this.day = 1;
            }

            base.HasTypedInput = true;
            this.State.IsDirty = true;
            this.Commit(true);
        }

        /// <summary>
        /// Wraps the other way, e.g. 1 in April steps to 30; a day beyond the month's length is
        /// clamped to it as well.
        /// </summary>
        internal override void Decrement() {
            this.day--;
            int daysInMonth = this.State.ActiveCalendar.GetDaysInMonth(this.State.Year, this.State.Month);

            if (this.day == 0 || this.day > daysInMonth) {
                this.day = daysInMonth;
            }

            base.HasTypedInput = true;
            this.State.IsDirty = true;
            this.Commit(true);
        }

        /// <summary>
        /// Digits build the day. After a first digit, a second combines with it when the result
        /// fits; e.g. '3' then '1' gives 31. When 31 does not fit the current month, a day part
        /// before the month lets the first month of the year with enough days be chosen, and a
        /// missing year part before the month lets up to three later years be searched.
        /// </summary>
        internal override KeyAction HandleKeyPress(KeyPressEventArgs e) {
            if (e.KeyChar >= '0' && e.KeyChar <= '9') {
                int digit = e.KeyChar - '0';
                int combined = this.day * 10 + digit;
                Calendar calendar = this.State.ActiveCalendar;
                int daysInMonth = calendar.GetDaysInMonth(this.State.Year, this.State.Month);

                bool found = false;

                if (base.HasTypedInput) {
                    if (combined <= daysInMonth) {
                        this.day = combined;
                        found = true;

                    } else {
                        int year = this.State.Year;

                        if (this.State.HasDayPart) {
                            int monthsInYear = calendar.GetMonthsInYear(year);

                            for (int month = 1; month <= monthsInYear; month++) {
                                if (combined <= calendar.GetDaysInMonth(year, month)) {
                                    this.State.Month = month;
                                    this.day = combined;
                                    found = true;
                                    break;
                                }
                            }
                        }

                        if (!this.State.HasYearPart) {
                            while (!found && year - this.State.Year < 3) {
                                year++;

                                if (!this.State.HasDayPart) {
                                    if (combined <= calendar.GetDaysInMonth(year, this.State.Month)) {
                                        this.State.Year = year;
                                        this.day = combined;
                                        found = true;
                                    }

                                } else {
                                    int monthsInYear = calendar.GetMonthsInYear(year);

                                    for (int month = 1; month <= monthsInYear; month++) {
                                        if (combined <= calendar.GetDaysInMonth(year, month)) {
                                            this.State.Month = month;
                                            this.State.Year = year;
                                            this.day = combined;
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // No valid two-digit value: the digit starts a new day. 0 is held as a pending
                // leading zero, and a digit above the month's length is refused.
                if (!found) {
                    if (digit > 0 && digit <= daysInMonth) {
                        this.day = digit;

                    } else {
                        if (digit != 0) {
                            return KeyAction.a;
                        }

                        base.IsPendingZero = true;
                        return KeyAction.b;
                    }
                }

                base.HasTypedInput = true;

                // The day is complete when it follows a leading zero or when no second digit could
                // keep it within maxDays; with maxDays 31, '4' completes at once since 40 > 31,
                // while '3' waits for a second digit, and "05" completes on the 5.
                if (base.IsPendingZero || this.day * 10 > this.maxDays) {
                    base.IsPendingZero = false;
                    return KeyAction.c;
                }

            } else {
                // Backspace drops a pending zero, removes the last digit of a two-digit day such
                // as 23 to give 2, or otherwise returns to State's day with no typed input.
                if (e.KeyChar == '\b' && base.HasTypedInput) {
                    if (base.IsPendingZero) {
                        base.IsPendingZero = false;
                        base.HasTypedInput = false;
                        return KeyAction.b;
                    }

                    if (this.day > 10) {
                        this.day /= 10;

                    } else {
                        this.day = this.State.Day;
                        base.HasTypedInput = false;
                    }

                } else {
                    return KeyAction.a;
                }
            }

            return KeyAction.b;
        }
    }

    /// <summary>
    /// Month part, numeric or by name. Activate keeps the day and year from activation so stepping
    /// through months can restore a day that a shorter month had to clamp.
    /// </summary>
    private class DatePickerDropDown2 : DatePickerDropDown.DatePart {
        private String typedText;
        private String[] monthNames;
        private int month;
        private int savedDay;
        private int savedYear;

        internal DatePickerDropDown2(bool numeric, bool twoDigit, bool abbreviated) {
            base.IsNumeric = numeric;
            base.IsTwoDigit = twoDigit;
            base.IsAbbreviated = abbreviated;
            base.IsEditable = true;
        }

        /// <summary>
        /// Outside editing the month comes from State; numeric two-digit months are zero-padded
        /// until typing starts, names are looked up abbreviated or full.
        /// </summary>
        internal override void AppendTo(StringBuilder builder) {
            StartOffset = builder.Length;

            if (!base.IsEditing) {
                this.month = this.State.Month;
            }

            if (!base.HasTypedInput && base.IsNumeric && base.IsTwoDigit && this.month < 10) {
                builder.Append('0');
            }

            if (base.IsNumeric) {
                builder.Append(this.month);

            } else {
                builder.Append(base.IsAbbreviated ? this.State.FormatInfo.GetAbbreviatedMonthName(this.month) : this.State.FormatInfo.GetMonthName(this.month));
            }

            base.Length = builder.Length - StartOffset;
        }

        /// <summary>
        /// Name mode keeps the culture's month names upper-cased for prefix matching of typed
        /// letters.
        /// </summary>
        internal override void Activate() {
            base.Activate();
            this.month = this.State.Month;
            this.savedDay = this.State.Day;
            this.savedYear = this.State.Year;
            base.IsTypingName = false;

            if (!base.IsNumeric) {
                this.monthNames = base.IsAbbreviated ? this.State.FormatInfo.AbbreviatedMonthNames : this.State.FormatInfo.MonthNames;

                TextInfo textInfo = this.State.CultureTextInfo;

                for (int index = 0; index < this.monthNames.Length; index++) {
                    this.monthNames[index] = textInfo.ToUpper(this.monthNames[index]);
                }
            }
        }

        /// <summary>
        /// Writes the typed month into State with the year from activation. A day too large for the
        /// new month is clamped to its last day; otherwise the day from activation is restored when
        /// it fits. E.g. stepping from 31 January gives 28 February, and stepping on to March shows
        /// 31 again.
        /// </summary>
        internal override void Commit(bool reset) {
            if (base.HasTypedInput) {
                this.State.Month = this.month;
                this.State.Year = this.savedYear;

                int daysInMonth = this.State.ActiveCalendar.GetDaysInMonth(this.State.Year, this.month);

                if (this.State.Day > daysInMonth) {
                    bool found = false;

                    // With the day before the month and no year before it, the next three years
                    // are checked for one where the day fits, such as 29 for February, and that
                    // year is used instead of clamping the day.
                    if (this.State.HasDayPart && !this.State.HasYearPart) {
                        for (int year = this.State.Year + 1; year - this.State.Year < 4; year++) {
                            daysInMonth = this.State.ActiveCalendar.GetDaysInMonth(year, this.month);

                            if (this.State.Day <= daysInMonth) {
                                this.State.Year = year;
                                found = true;
                            }
                        }
                    }

                    if (!found) {
                        this.State.Day = daysInMonth;
                    }

                } else {
                    if (this.savedDay <= daysInMonth) {
                        this.State.Day = this.savedDay;
                    }
                }

                base.Commit(reset);
                this.month = this.State.Month;
                base.IsTypingName = false;
            }
        }

        /// <summary>
        /// Wraps after the last month of the year in the active calendar, then commits at once and
        /// marks the buffer dirty.
        /// </summary>
        internal override void Increment() {
            this.month++;

            if (this.month > this.State.ActiveCalendar.GetMonthsInYear(this.State.Year)) {
                this.month = 1;
            }

            base.HasTypedInput = true;
            this.State.IsDirty = true;
            this.Commit(true);
        }

        /// <summary>
        /// Wraps from the first month to the last month of the year in the active calendar.
        /// </summary>
        internal override void Decrement() {
            this.month--;

            if (this.month == 0) {
                this.month = this.State.ActiveCalendar.GetMonthsInYear(this.State.Year);
            }

            base.HasTypedInput = true;
            this.State.IsDirty = true;
            this.Commit(true);
        }

        /// <summary>
        /// Digits work as in DayPart against the months of the year: '1' waits since 10 fits in
        /// twelve months, and a following '2' gives 12; '2' alone completes since 20 is too large;
        /// '0' waits as a pending zero.
        /// </summary>
        internal override KeyAction HandleKeyPress(KeyPressEventArgs e) {
            if (e.KeyChar >= '0' && e.KeyChar <= '9') {
                base.IsTypingName = false;

                int digit = e.KeyChar - '0';
                int combined = this.month * 10 + digit;
                int monthsInYear = this.State.ActiveCalendar.GetMonthsInYear(this.State.Year);

                if (base.HasTypedInput && combined <= monthsInYear) {
                    this.month = combined;

                } else {
                    if (digit < 1 || digit > monthsInYear) {
                        if (digit != 0) {
                            return KeyAction.a;
                        }

                        base.IsPendingZero = true;
                        return KeyAction.b;
                    }

                    this.month = digit;
                }

                base.HasTypedInput = true;

                if (base.IsPendingZero || this.month * 10 > monthsInYear) {
                    base.IsPendingZero = false;
                    return KeyAction.c;
                }

            } else {
                // Letters accumulate an upper-cased prefix matched against the month names. A
                // unique match sets the month and completes the part; several matches keep
                // collecting; no match restarts the prefix. E.g. in an English culture "J" matches
                // three months, and "JA" completes as January.
                if (!base.IsNumeric && Char.IsLetter(e.KeyChar)) {
                    if (!base.IsTypingName) {
                        base.IsTypingName = true;
                        this.typedText = "";
                    }

                    this.typedText += this.State.CultureTextInfo.ToUpper(e.KeyChar);

                    int monthsInYear = this.State.ActiveCalendar.GetMonthsInYear(this.State.Year);
                    int match = 0;

                    for (int index = 0; index < monthsInYear; index++) {
                        if (this.monthNames[index].StartsWith(this.typedText)) {
                            if (match == 0) {
                                match = index + 1;

                            } else {
                                match = -1;
                                break;
                            }
                        }
                    }

                    if (match > 0) {
                        this.month = match;
                        base.IsTypingName = false;
                        base.HasTypedInput = true;
                        return KeyAction.c;
                    }

                    if (match == 0) {
                        base.IsTypingName = false;
                    }

                    return KeyAction.b;

                } else {
                    // Backspace cancels name typing, drops a pending zero, removes the last digit
                    // of a two-digit month, or returns to State's month; with nothing typed it is
                    // not used.
                    if (e.KeyChar == '\b') {
                        if (base.IsTypingName) {
                            base.IsTypingName = false;

                        } else {
                            if (base.HasTypedInput) {
                                if (base.IsPendingZero) {
                                    base.IsPendingZero = false;
                                    base.HasTypedInput = false;
                                    return KeyAction.b;
                                }

                                if (this.month > 10) {
                                    this.month /= 10;

                                } else {
                                    this.month = this.State.Month;
                                    base.HasTypedInput = false;
                                }

                            } else {
                                return KeyAction.a;
                            }
                        }
                    } else {
                        return KeyAction.a;
                    }
                }
            }

            return KeyAction.b;
        }
    }

    /// <summary>
    /// Year part. While editing, text holds the typed digit string, which ParseYear turns into a
    /// year on commit.
    /// </summary>
    private class YearPart : DatePickerDropDown.DatePart {
        private int savedDay;
        private int savedMonth;
        private String text;

        internal YearPart(bool fourDigit, bool twoDigit) {
            base.IsFourDigit = fourDigit;
            base.IsTwoDigit = twoDigit;
            base.IsEditable = true;
        }

        /// <summary>
        /// Four-digit parts show the whole year zero-padded to four digits; other parts show the
        /// year modulo 100, zero-padded only for two-digit parts, e.g. 2007 shows as "2007", "07"
        /// or "7".
        /// </summary>
        private void FormatYear() {
            if (base.IsFourDigit) {
                this.text = this.State.Year.ToString("d4", CultureInfo.InvariantCulture);

            } else {
                if (base.IsTwoDigit) {
                    this.text = (this.State.Year % 100).ToString("d2", CultureInfo.InvariantCulture);

                } else {
                    this.text = (this.State.Year % 100).ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Converts typed digits to a year. Fewer than four digits go through the calendar's
        /// ToFourDigitYear, with 2000 used if it throws; a four-digit part typed as 0250 keeps 250.
        /// A value over 99 typed with fewer than four digits, or a negative one, leaves the year
        /// unchanged, as does zero.
        /// </summary>
        private void ParseYear() {
            if (base.HasTypedInput) {
                int year = int.Parse(this.text, CultureInfo.InvariantCulture);
                int length = this.text.Length;

                if (!base.IsFourDigit || year < 300) {
                    if (year < 0 || year > 99 && length < 4) {
                        return;
                    }

                    if (length < 4) {
                        try {
                            year = this.State.ActiveCalendar.ToFourDigitYear(year);

                        } catch {
                            year = 2000;
                        }
                    }
                }

                if (year > 0) {
                    this.State.Year = year;
                }
            }
        }

        /// <summary>
        /// Keeps month and day valid for the new year, restoring the values from activation when
        /// they fit again; e.g. stepping from 29 February 2024 to 2025 gives 28, and on to 2028
        /// gives 29 again.
        /// </summary>
        private void ClampDate() {
            try {
                int monthsInYear = this.State.ActiveCalendar.GetMonthsInYear(this.State.Year);

                if (this.State.Month > monthsInYear) {
                    this.State.Month = monthsInYear;

                } else {
                    if (this.savedMonth <= monthsInYear) {
                        this.State.Month = this.savedMonth;
                    }
                }

                int daysInMonth = this.State.ActiveCalendar.GetDaysInMonth(this.State.Year, this.State.Month);

                if (this.State.Day > daysInMonth) {
                    this.State.Day = daysInMonth;

                } else {
                    if (this.savedDay <= daysInMonth) {
                        this.State.Day = this.savedDay;
                    }
                }

            } catch (ArgumentException) { }
        }

        /// <summary>
        /// While editing, the typed text is shown as is, e.g. "20" partway through a four-digit
        /// year.
        /// </summary>
        internal override void AppendTo(StringBuilder builder) {
            StartOffset = builder.Length;

            if (!base.IsEditing) {
                this.FormatYear();
            }

            builder.Append(this.text);
            base.Length = builder.Length - StartOffset;
        }

        /// <summary>
        /// Keeps month and day from activation for ClampDate and shows the formatted year.
        /// </summary>
        internal override void Activate() {
            base.Activate();
            this.savedDay = this.State.Day;
            this.savedMonth = this.State.Month;
            this.FormatYear();
        }

        /// <summary>
        /// Applies typed digits, clamps month and day, validates State and, when reset is true,
        /// reformats the text from the committed year.
        /// </summary>
        internal override void Commit(bool reset) {
            if (base.HasTypedInput) {
                this.ParseYear();
                this.ClampDate();
                base.Commit(reset);

                if (reset) {
                    this.FormatYear();
                }
            }
        }

        /// <summary>
        /// Typed digits are applied first so Up steps from what is shown; the year only rises below
        /// 9998, then month and day are clamped or restored and State revalidated.
        /// </summary>
        internal override void Increment() {
            this.ParseYear();

            if (this.State.Year < 9998) {
                this.State.Year++;
                this.State.IsDirty = true;
            }

            this.ClampDate();
            base.Commit(true);
            this.FormatYear();
        }

        /// <summary>
        /// Mirror of Increment; the year only falls while above 2.
        /// </summary>
        internal override void Decrement() {
            this.ParseYear();

            if (this.State.Year > 2) {
                this.State.Year--;
                this.State.IsDirty = true;
            }

            this.ClampDate();
            base.Commit(true);
            this.FormatYear();
        }

        /// <summary>
        /// Digits append to the typed text until the part holds four digits, or two for shorter
        /// parts, which completes it; a digit arriving when nothing is typed or the text is full
        /// starts over. E.g. 2, 0, 2, 4 in a four-digit part completes as "2024".
        /// </summary>
        internal override KeyAction HandleKeyPress(KeyPressEventArgs e) {
            if (e.KeyChar >= '0' && e.KeyChar <= '9') {
                if (base.HasTypedInput && (base.IsFourDigit && this.text.Length < 4 || !base.IsFourDigit && this.text.Length < 2)) {
                    this.text += e.KeyChar;

                } else {
                    this.text = e.KeyChar.ToString(CultureInfo.InvariantCulture);
                }

                base.HasTypedInput = true;

                if (base.IsFourDigit && this.text.Length == 4 || !base.IsFourDigit && this.text.Length == 2) {
                    return KeyAction.c;
                }

            } else {
                // Backspace removes the last typed digit; removing the only one returns to State's
                // year with no typed input.
                if (e.KeyChar != '\b' || !base.HasTypedInput) {
                    return KeyAction.a;
                }

                if (this.text.Length > 1) {
                    this.text = this.text.Substring(0, this.text.Length - 1);

                } else {
                    base.HasTypedInput = false;
                    this.FormatYear();
                }
            }

            return KeyAction.b;
        }
    }
}
