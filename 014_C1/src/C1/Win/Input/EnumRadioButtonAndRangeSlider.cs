using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Util.Win;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Input.Base;
using C1.Win.Input.Localization;
using C1.Win.Input.Styles;
using C1.Win.Themes;

// ReSharper disable ConditionIsAlwaysTrueOrFalse

namespace C1.Win.Input
{
    /// <summary>
    /// Represents a Windows radio button (option button) control.
    /// </summary>
	[LicenseProvider(typeof(LicenseRegistry))]
	[C1Description("C1RadioButton", "Represents a Windows radio button (option button) control.")]
	[DefaultProperty("Checked")]
	[DefaultEvent("CheckedChanged")]
	[DefaultBindingProperty("Checked")]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[ToolboxItem(true)]
    [ToolboxBitmap(typeof(C1RadioButton), "C1RadioButton.png")]
	[Designer("C1.Win.Input.Design.C1RadioButtonDesigner")]
    public class C1RadioButton :
        C1ButtonBase, IClickEvents, IUiaSelectionItemProvider
    {
        private bool m_checked;
        private RadioButtonState m_state;
        private bool m_themeCheckedIcon;
        private bool m_themeUncheckedIcon;
        private bool m_groupSyncEnabled = true;
        private bool m_autoCheck = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1RadioButton"/> class.
        /// </summary>
        public C1RadioButton()
            : base(new ButtonRenderer())
        {
            LicenseRegistry.Validate(GetType());
            // The control is not selectable and not a tab stop by default. PerformCheck later
            // grants TabStop only to the checked button in a group.
            SetStyle(ControlStyles.Selectable, false);
            TextAlign = ContentAlignment.MiddleLeft;
            TabStop = false;
            SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
            // m_state is used before ElementCore runs, so it is expected to be non-null here.
            // Setting it to Checked (false at first) keeps the drawn state in step with m_checked.
            m_state.SetChecked(Checked);
            Appearance = Appearance.Normal;
            CheckAlign = ContentAlignment.MiddleLeft;
        }

        internal override ButtonElement2 ElementCore
        {
            get
            {
                // This lazily creates a default state if none exists, so ElementCore never returns
                // null.
                return m_state ?? (m_state = new DefaultButtonState());
            }
        }

        #region ** Overrided elements

        /// <summary>
        /// Gets the default size of the C1RadioButton control.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return LayoutDefaults.WideEditorSize;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can give the focus to this control using the TAB key.
        /// </summary>
        /// <value>true if users can give focus to the control using the TAB key; otherwise, false. The default is false.</value>
        [C1Category("Behavior")]
        [C1Description("C1RadioButton.TabStop", "Indicates whether the user can give the focus to this control using the TAB key.")]
        [DefaultValue(false)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        /// <summary>
        /// Returns a string that represents the current C1RadioButton control.
        /// </summary>
        /// <returns>
        /// A string that represents the current C1RadioButton control.
        /// </returns>
        public override string ToString()
        {
            return base.ToString() + ", CheckState: " + Checked;
        }

        /// <summary>
        /// Processes a dialog box access key.
        /// </summary>
        /// <param name="charCode"></param>
        /// <returns>
        /// true if the key is the C1RadioButton control's access key; otherwise, false.
        /// </returns>
        protected override bool ProcessMnemonic(char charCode)
        {
            // The first mnemonic press only focuses the button, and focusing may check it through
            // OnEnter. A second press while focused performs the click.
            if (UseMnemonic && IsMnemonic(charCode, Text) && CanSelect)
            {
                if (!Focused)
                {
                    Focus();
                }
                else
                {
                    PerformClick();
                }
                return true;
            }
            return false;
        }

        /// <exclude />
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ThemeChanged(object newTheme)
        {
            base.ThemeChanged(newTheme);

            if (newTheme == null)
            {
                return;
            }

            ThemeIconReader reader = new ThemeIconReader(newTheme);
            // The theme keys are C1Input\C1RadioButton\CheckedIcon and
            // C1Input\C1RadioButton\UncheckedIcon.
            string prefix = "C1Input\\C1RadioButton\\";
            string checkedKey = prefix + "CheckedIcon";
            // An icon is cleared only if it came from an earlier theme. An icon the user set
            // directly resets its flag in the setter, so a theme without the key leaves it alone.
            if (reader.HasValue(checkedKey))
            {
                CheckedIcon = (reader.GetC1Icon(checkedKey) as C1Icon);
                // The flag is set after assignment because the CheckedIcon setter clears it.
                m_themeCheckedIcon = true;
            }
            else if (m_themeCheckedIcon)
            {
                CheckedIcon = null;
            }
            string uncheckedKey = prefix + "UncheckedIcon";
            if (reader.HasValue(uncheckedKey))
            {
                UncheckedIcon = (reader.GetC1Icon(uncheckedKey) as C1Icon);
                m_themeUncheckedIcon = true;
                // This return only skips the clearing branch below. It is the last step, so the
                // order of the two icon blocks does not matter.
                return;
            }
            if (m_themeUncheckedIcon)
            {
                UncheckedIcon = null;
            }
        }
        #endregion
        #region ** Styles

        /// <summary>
        /// Gets or sets the C1RadioButton styles.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RadioButton.Styles", "The C1RadioButton styles.")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadioButtonStyles Styles
        {
            get
            {
                return ThemeProvider.CurrentTheme as RadioButtonStyles;
            }
            set
            {
                if (ThemeProvider.CurrentTheme != value)
                {
                    // Setting the styles copies the values into the current theme object rather
                    // than replacing the reference.
                    ThemeProvider.CurrentTheme.Copy(value);
                }
            }
        }
        #endregion
        #region Mouse

        /// <exclude/>
        protected override void OnClick(EventArgs e)
        {
            if (AutoCheck)
            {
                Checked = true;
            }
            base.OnClick(e);
        }

        /// <exclude/>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The click is raised here, from mouse-up, and only if the element was pressed. This
            // avoids a click when the press started outside the control. OnMouseClick follows
            // OnClick so Checked is already updated when handlers run.
            if (e.Button == MouseButtons.Left && ElementCore.IsPressed)
            {
                OnClick(e);
                OnMouseClick(e);
            }
            base.OnMouseUp(e);
        }
        #endregion
        #region ** Focus

        /// <exclude/>
        protected override void OnEnter(EventArgs e)
        {
            // The click and check logic only runs when focus arrives with no mouse button held. A
            // mouse press is left to OnMouseUp, so one click is not handled twice.
            if (MouseButtons == MouseButtons.None)
            {
                // GetKeyState's high bit (32768) is set while the key is held down. Without it,
                // entering the control with no mouse button pressed acts as a click. With the key
                // held, the button is checked and made the tab stop instead.
                if ((Win32.GetKeyState(9) & 32768) < 32768)
                {
                    OnClick(e);
                }
                else
                {
                    PerformCheck(checkNeighbors: true);
                    TabStop = true;
                }
            }

            base.OnEnter(e);
        }

        /// <summary>
        /// With AutoCheck off, this does nothing. Otherwise it clears TabStop on AutoCheck siblings
        /// and gives TabStop to this button only while it is checked. When checked, it also
        /// unchecks every other checked AutoCheck C1RadioButton under the same parent.
        /// </summary>
        private void PerformCheck(bool checkNeighbors)
        {
            if (AutoCheck)
            {
                if (m_groupSyncEnabled)
                {
                    UpdateSiblings(checkNeighbors);
                }
                // This must follow UpdateSiblings, which sets TabStop to false on this button too.
                // Otherwise a checked button would lose its tab stop.
                TabStop = Checked;
                Control parent = Parent;
                if (Checked && parent != null)
                {
                    // The list is copied before the loop because setting Checked = false on a
                    // sibling runs that sibling's own PerformCheck. That call walks the parent's
                    // controls again.
                    parent.Controls.OfType<C1RadioButton>()
                        .Where(x => x != this && x.AutoCheck && x.Checked)
                        .ToList()
                        .ForEach(x => x.Checked = false);
                }
            }
        }

        /// <summary>
        /// When checkNeighbors is false, group sync is turned off on every C1RadioButton sibling,
        /// this one included. After that, later check changes in those buttons no longer reset
        /// sibling tab stops. Siblings with AutoCheck off keep their TabStop.
        /// </summary>
        private void UpdateSiblings(bool checkNeighbors)
        {
            Control parent = Parent;
            if (parent != null)
            {
                foreach (C1RadioButton button in parent.Controls.OfType<C1RadioButton>().ToList())
                {
                    if (!checkNeighbors)
                    {
                        button.GroupSyncEnabled = false;
                    }
                    if (button.AutoCheck)
                    {
                        button.TabStop = false;
                    }
                }
            }
        }
        #endregion
        #region ** Public members

        /// <summary>
        /// Indicates whether sibling radio buttons are updated when the check state changes.
        /// </summary>
        internal bool GroupSyncEnabled
        {
            get
            {
                return m_groupSyncEnabled;
            }
            set
            {
                m_groupSyncEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the C1RadioButton is in the checked state.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RadioButton.Checked", "A value indicating whether the C1RadioButton is in the checked state.")]
        [DefaultValue(false)]
        public bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                // The equality guard stops a loop. PerformCheck unchecks siblings, and each of
                // them runs PerformCheck again. Without the guard the same change would repeat and
                // raise CheckedChanged more than once.
                if (m_checked != value)
                {
                    m_checked = value;
                    // The element state is updated before PerformCheck and the event, so
                    // CheckedChanged handlers see the new look.
                    m_state.SetChecked(value);
                    PerformCheck(false);
                    OnCheckedChanged(System.EventArgs.Empty);
                }
            }
        }
        #endregion
        #region ** Properties

        /// <summary>
        /// Gets or sets the horizontal and vertical alignment of the check mark on a C1RadioButton control.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RadioButton.CheckAlign", "The horizontal and vertical alignment of the check mark on a C1RadioButton control.")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment CheckAlign
        {
            get
            {
                return m_state.CheckAlign;
            }
            set
            {
                m_state.CheckAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the text on the button control.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RadioButton.CheckAlign", "The alignment of the text on the button control.")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines the appearance of a C1RadioButton control.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RadioButton.Appearance", "A value that determines the appearance of a C1RadioButton control.")]
        [DefaultValue(Appearance.Normal)]
        public Appearance Appearance
        {
            get
            {
                return m_state.Appearance;
            }
            set
            {
                if (m_state.Appearance != value)
                {
                    m_state.Appearance = value;
                    ApplyStyle();
                    OnAppearanceChanged(System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Checked value and the appearance are automatically changed when the control is clicked.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1RadioButton.AutoCheck", "A value indicating whether the Checked value and the appearance are automatically changed when the control is clicked.")]
        [DefaultValue(true)]
        public bool AutoCheck
        {
            get
            {
                return m_autoCheck;
            }
            set
            {
                if (m_autoCheck != value)
                {
                    m_autoCheck = value;
                    // Turning AutoCheck on re-applies the group rules right away. If this button
                    // is already checked, checked siblings with AutoCheck are cleared.
                    PerformCheck(false);
                }
            }
        }

        /// <summary>
        /// The icon that is displayed when control is checked
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C1Icon CheckedIcon
        {
            get
            {
                return m_state.CheckedIcon;
            }
            set
            {
                if (m_state.CheckedIcon != value)
                {
                    m_state.CheckedIcon = value;
                    ResizeToPreferredSize();
                    m_themeCheckedIcon = false;
                }
            }
        }

        /// <summary>
        /// The icon that is displayed when control is not checked
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C1Icon UncheckedIcon
        {
            get
            {
                return m_state.UncheckedIcon;
            }
            set
            {
                if (m_state.UncheckedIcon != value)
                {
                    m_state.UncheckedIcon = value;
                    ResizeToPreferredSize();
                    m_themeUncheckedIcon = false;
                }
            }
        }
        #endregion
        #region ** Events

        /// <summary>
        /// Occurs when the value of the Checked property changes.
        /// </summary>
        [C1Category("Property Changed")]
        [C1Description("C1CheckBox.CheckedChanged", "Occurs when the value of the Checked property changes.")]
        public event EventHandler CheckedChanged;

        /// <summary>
        /// Raises the CheckedChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            if (CheckedChanged != null) CheckedChanged(this, e);
        }

        /// <summary>
        /// Occurs when the value of the Appearance property changes.
        /// </summary>
        [C1Category("Property Changed")]
        [C1Description("C1CheckBox.AppearanceChanged", "Occurs when the value of the Appearance property changes.")]
        public event EventHandler AppearanceChanged;

        /// <summary>
        /// Raises the AppearanceChanged event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected virtual void OnAppearanceChanged(System.EventArgs e)
        {
            if (this.AppearanceChanged != null) this.AppearanceChanged(this, e);
        }
        #endregion
        /// <exclude/>
        public void PerformClick()
        {
            // This does nothing unless the control can be selected. Then OnClick alone runs, with
            // no mouse events.
            if (CanSelect)
            {
                OnClick(EventArgs.Empty);
            }
        }

        #region IUIAutomation
        /// <exclude/>
        protected override UiaItem CreateUiaItem(UiaItem uiaParent = null)
        {
            return new UiaRadioButton(this, this, uiaParent, null, null, null, this, null);
        }

        /// <summary>
        /// Each UI Automation selection call maps to Checked. AddToSelection acts the same as
        /// Select, since a radio button has only one selected state. RemoveFromSelection unchecks
        /// without the group logic re-checking anything.
        /// </summary>
        void IUiaSelectionItemProvider.Select()
        {
            Checked = true;
        }

        void IUiaSelectionItemProvider.AddToSelection()
        {
            Checked = true;
        }

        void IUiaSelectionItemProvider.RemoveFromSelection()
        {
            Checked = false;
        }

        bool IUiaSelectionItemProvider.IsSelected => Checked;

        /// <summary>
        /// No selection container is reported, so automation clients do not get a group for the
        /// sibling buttons.
        /// </summary>
        IRawElementProviderSimple IUiaSelectionItemProvider.SelectionContainer { get { return null; } }
        #endregion

        event MouseEventHandler IClickEvents.MouseDoubleClick
        {
            add { base.MouseDoubleClick += value; }
            remove { base.MouseDoubleClick -= value; }
        }

        event EventHandler IClickEvents.DoubleClick
        {
            add { base.DoubleClick += value; }
            remove { base.DoubleClick -= value; }
        }
    }

    /// <summary>
    /// Enables numeric data selection over a range while supporting additional visual styles.
    /// </summary>
	[LicenseProvider(typeof(LicenseRegistry))]
	[C1Description("C1RangeSlider", "Enables numeric data selection over a range while supporting additional visual styles.")]
	[DefaultEvent("ValueChanged")]
	[ToolboxItem(true)]
    [ToolboxBitmap(typeof(C1RangeSlider), "C1RangeSlider.png")]
	[Designer("C1.Win.Input.Design.C1RangeSliderDesigner")]
    public class C1RangeSlider : C1InputControl, ICapturableElement, IUiaTransformProvider
    {
        private readonly RangeSliderElement m_sliderElement;

        /// <summary>
        /// Occurs when LowerValue is changed.
        /// </summary>
        [C1Category("Property Changed")]
        [C1Description("C1RangeSlider.LowerValueChanged", "Occurs when the LowerValue property changes.")]
        public event EventHandler LowerValueChanged;

        /// <summary>
        /// Raises the LowerValueChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnLowerValueChanged(EventArgs e)
        {
            var handler = LowerValueChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// A change from the element raises both LowerValueChanged and ValueChanged, in that order.
        /// The On... overloads are bypassed, so overriding them does not see changes made by the
        /// element.
        /// </summary>
        private void HandleLowerValueChanged(object sender, System.EventArgs e)
        {
            EventHandler handler = LowerValueChanged;
            if (handler != null) handler(this, e);
            EventHandler handler2 = ValueChanged;
            if (handler2 != null) handler2(this, e);
        }


        /// <summary>
        /// Occurs when UpperValue is changed.
        /// </summary>
        [C1Category("Property Changed")]
        [C1Description("C1RangeSlider.UpperValueChanged", "Occurs when the UpperValue property changes.")]
        public event EventHandler UpperValueChanged;

        /// <summary>
        /// Raises the UpperValueChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnUpperValueChanged(EventArgs e)
        {
            var handler = UpperValueChanged;
            if (handler != null) handler(this, e);
        }

        private void HandleUpperValueChanged(object sender, System.EventArgs e)
        {
            EventHandler handler = UpperValueChanged;
            if (handler != null) handler(this, e);
            EventHandler handler2 = ValueChanged;
            if (handler2 != null) handler2(this, e);
        }

        /// <summary>
        /// Occurs when LowerValue or UpperValue is changed.
        /// </summary>
        [C1Category("Property Changed")]
        [C1Description("C1RangeSlider.ValueChanged", "Occurs when LowerValue or UpperValue properties changes.")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnValueChanged(EventArgs e)
        {
            var handler = ValueChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Occurs when the Orientation property changes.
        /// </summary>
        [C1Category("Property Changed")]
        [C1Description("C1RangeSlider.OrientationChanged", "Occurs when the Orientation property changes.")]
        public event EventHandler OrientationChanged;

        /// <summary>
        /// Raises the OrientationChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnOrientationChanged(EventArgs e)
        {
            var handler = OrientationChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Occurs when the IsDirectionReversed property changes.
        /// </summary>
        [C1Category("Property Changed")]
        [C1Description("C1RangeSlider.DirectionChanged", "Occurs when the IsDirectionReversed property changes.")]
        public event EventHandler DirectionChanged;

        /// <summary>
        /// Raises the DirectionChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnDirectionChanged(EventArgs e)
        {
            var handler = DirectionChanged;
            if (handler != null) handler(this, e);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="C1RangeSlider"/> class.
        /// </summary>
        public C1RangeSlider()
            : base(new RangeSliderRenderer())
        {
            LicenseRegistry.Validate(GetType());
            SetStyle(ControlStyles.StandardClick | ControlStyles.ResizeRedraw
                  | ControlStyles.CacheText
                  | ControlStyles.OptimizedDoubleBuffer, true);

            // The false/true argument marks which thumb is upper. Element is assigned before
            // AttachEvents and ApplyStyle, which both use SliderElement.
            m_sliderElement = new RangeSlider(new RangeSliderThumb(false), new RangeSliderThumb(true));
            Element = SliderElement;
            AttachEvents();
            ApplyStyle();
        }

        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
            // This guards against a second Dispose, which would dispose the element and detach
            // handlers twice.
            if (IsDisposed) return;

            if (disposing)
            {
                ((IDisposable)SliderElement).Dispose();
                // Handlers are detached after the element is disposed. The element still exists,
                // so unsubscribing is valid.
                DetachEvents();
            }
            base.Dispose(disposing);
        }

        #region ** Properties

        /// <summary>
        /// Gets or sets the current lower magnitude of the range control.
        /// </summary>
        [C1Category("Data")]
        [C1Description("C1RangeSlider.LowerValue", "The current lower magnitude of the range control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(0)]
        public double LowerValue
        {
            get { return SliderElement.LowerValue; }
            set { SliderElement.LowerValue = value; }
        }

        /// <summary>
        /// Gets or sets the current upper magnitude of the range control.
        /// </summary>
        [C1Category("Data")]
        [C1Description("C1RangeSlider.UpperValue", "The current upper magnitude of the range control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(100)]
        public double UpperValue
        {
            get { return SliderElement.UpperValue; }
            set { SliderElement.UpperValue = value; }
        }

        /// <summary>
        /// Gets or sets the minimum possible value of the range element.
        /// </summary>
        [C1Category("Data")]
        [C1Description("C1RangeSlider.Minimum", "The minimum possible value of the range element.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(0)]
        public double Minimum
        {
            get { return SliderElement.Minimum; }
            set { SliderElement.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum possible value of the range element.
        /// </summary>
        [C1Category("Data")]
        [C1Description("C1RangeSlider.Maximum", "The maximum possible value of the range element.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(100)]
        public double Maximum
        {
            get { return SliderElement.Maximum; }
            set { SliderElement.Maximum = value; }
        }

        /// <summary>
        /// Gets or sets the value to be added to or subtracted from the LowerValue or UpperValue properties when the lower value thumb or upper value thumb is moved a small distance.
        /// </summary>
        [C1Category("Data")]
        [C1Description("C1RangeSlider.SmallChange", "The value to be added to or subtracted from the LowerValue or UpperValue properties when the lower value thumb or upper value thumb is moved a small distance.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(0.1)]
        public double SmallChange
        {
            get { return SliderElement.SmallChange; }
            set { SliderElement.SmallChange = value; }
        }

        /// <summary>
        /// Gets or sets the value to be added to or subtracted from the LowerValue or UpperValue properties when the lower value thumb or upper value thumb is moved a large distance.
        /// </summary>
        [C1Category("Data")]
        [C1Description("C1RangeSlider.LargeChange", "The value to be added to or subtracted from the LowerValue or UpperValue properties when the lower value thumb or upper value thumb is moved a large distance.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(5)]
        public double LargeChange
        {
            get { return SliderElement.LargeChange; }
            set { SliderElement.LargeChange = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the horizontal or vertical orientation of the control.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RangeSlider.Orientation", "A value indicating the horizontal or vertical orientation of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get { return SliderElement.Orientation; }
            set
            {
                // Orientation and IsDirectionReversed raise their change events only on a real
                // change.
                if (SliderElement.Orientation != value)
                {
                    SliderElement.Orientation = value;
                    OnOrientationChanged(System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the direction of increasing value.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1RangeSlider.IsDirectionReversed", "The direction of increasing value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(false)]
        public bool IsDirectionReversed
        {
            get { return SliderElement.IsDirectionReversed; }
            set
            {
                if (SliderElement.IsDirectionReversed != value)
                {
                    SliderElement.IsDirectionReversed = value;
                    OnDirectionChanged(System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating how thumbs will be moved when mouse click will be performed outside thumb area.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1RangeSlider.ScrollBehavior", "A value indicating how thumbs will be moved when mouse click will be performed outside thumb area.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(RangeSliderScrollBehavior.ThumbDirect)]
        public RangeSliderScrollBehavior ScrollBehavior
        {
            get { return SliderElement.ScrollBehavior; }
            set { SliderElement.ScrollBehavior = value; }
        }

        /// <summary>
        /// The custom thumb path for lower value
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RangeSlider.LowerThumbPath", "The custom thumb path for lower value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(null)]
        [Browsable(false)]
        public GraphicsPath LowerThumbPath
        {
            get { return SliderElement.LowerThumbPath; }
            set { SliderElement.LowerThumbPath = value; }
        }

        /// <summary>
        /// The custom thumb path for upper value
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RangeSlider.UpperThumbPath", "The custom thumb path for upper value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(true)]
        [DefaultValue(null)]
        [Browsable(false)]
        public GraphicsPath UpperThumbPath
        {
            get { return SliderElement.UpperThumbPath; }
            set { SliderElement.UpperThumbPath = value; }
        }
        #endregion
        #region ** Styles

        /// <summary>
        /// Gets or sets the C1RangeSlider styles.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("C1RangeSlider.Styles", "The C1RangeSlider styles.")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RangeSliderStyles Styles
        {
            get
            {
                return ThemeProvider.CurrentTheme as RangeSliderStyles;
            }
            set
            {
                if (ThemeProvider.CurrentTheme != value)
                {
                    ThemeProvider.CurrentTheme.Copy(value);
                }
            }
        }

        /// <summary>
        /// Gets the default size of the C1RangeSlider control.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return LayoutDefaults.ButtonSize;
            }
        }

        /// <exclude/>
        protected override void ApplyStyle()
        {
            ((IAppearanceOwner)SliderElement).ApplyStyle(Styles);
        }

        /// <exclude/>
        private void AttachEvents()
        {
            SliderElement.LowerValueChanged += HandleLowerValueChanged;
            SliderElement.UpperValueChanged += HandleUpperValueChanged;
        }

        /// <exclude/>
        private void DetachEvents()
        {
            SliderElement.LowerValueChanged -= HandleLowerValueChanged;
            SliderElement.UpperValueChanged -= HandleUpperValueChanged;
        }
        #endregion
        #region ** Input Events

        /// <exclude/>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            Keys kd = e.KeyCode;

            // Shift held means Tab moves backward.
            bool direction = ((e.Modifiers & Keys.Shift) != 0);

            // The focused thumb keeps Tab only when there is another thumb in that direction:
            // forward from the lower thumb, or backward from the upper thumb. Otherwise Tab leaves
            // the control and focus moves on normally.
            bool thumbTakesTab = (SliderElement.FocusedThumb != null &&
                (!direction && !SliderElement.FocusedThumb.IsUpper ||
                direction && SliderElement.FocusedThumb.IsUpper));

            // The arrow keys are always claimed as input keys so OnKeyDown receives them and they
            // do not move focus between controls.
            if (kd == Keys.Tab && TabStop && thumbTakesTab ||
                kd == Keys.Left || kd == Keys.Up ||
                kd == Keys.Right || kd == Keys.Down)
            {
                e.IsInputKey = true;
            }
        }

        /// <exclude/>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Tab)
            {
                // The argument is true for forward (no Shift) and false for backward, matching the
                // thumbTakesTab rule.
                SliderElement.SelectNextThumb(((e.Modifiers & Keys.Shift) == 0));

            }
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
            {
                SliderElement.Decrease(SmallChange, SliderElement.FocusedThumb);

            }
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up)
            {
                SliderElement.Increase(SmallChange, SliderElement.FocusedThumb);

            }
            else if (e.KeyCode == Keys.PageDown)
            {
                // PageDown increases and PageUp decreases the value, the reverse of the arrow
                // keys' Up/Down mapping. Each moves by LargeChange. For example, with LargeChange
                // 5, PageDown moves the focused thumb from 20 to 25.
                SliderElement.Increase(LargeChange, SliderElement.FocusedThumb);

            }
            else if (e.KeyCode == Keys.PageUp)
            {
                SliderElement.Decrease(LargeChange, SliderElement.FocusedThumb);

            }
        }

        /// <exclude/>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Any positive wheel delta moves by one SmallChange, whatever its size. Zero or
            // negative moves down one step, so a delta of 0 also decreases.
            if (e.Delta > 0)
            {
                SliderElement.Increase(SmallChange, SliderElement.FocusedThumb);
            }
            else
            {
                SliderElement.Decrease(SmallChange, SliderElement.FocusedThumb);
            }
        }

        /// <exclude/>
        protected override void OnGotFocus(System.EventArgs e)
        {
            if (IsDisposed) return;
            // On first focus with no focused element, focus goes to the slider element so keyboard
            // input has a target.
            if (FocusedElement == null)
                Focus(Element);

            base.OnGotFocus(e);
        }

        /// <exclude/>
        protected override UiaItem CreateUiaItem(UiaItem uiaParent = null)
        {
            return new UiaPane(this, SliderElement, uiaParent, null, null, this, null, null, this, null);
        }

        void IUiaTransformProvider.Move(double x, double y)
        {
        }

        void IUiaTransformProvider.Resize(double width, double height)
        {
            // The width and height are cut toward zero by the cast, so 99.7 becomes 99.
            Size = new Size((int)width, (int)height);
        }

        /// <summary>
        /// Only exactly 90 or 270 gives vertical. Any other angle, such as 180 or -90, sets
        /// horizontal.
        /// </summary>
        void IUiaTransformProvider.Rotate(double degrees)
        {
            if (degrees == 90 || degrees == 270)
            {
                Orientation = Orientation.Vertical;
            }
            else
            {
                Orientation = Orientation.Horizontal;
            }
        }

        /// <summary>
        /// This matches the Move method, which does nothing.
        /// </summary>
        bool IUiaTransformProvider.CanMove => false;
        bool IUiaTransformProvider.CanResize => true;
        bool IUiaTransformProvider.CanRotate => true;
        #endregion

        C1.Framework.Element ICapturableElement.CapturedElement
        {
            get { return CapturedElement; }
            set { CapturedElement = value; }
        }

        internal RangeSliderElement SliderElement
        {
            get
            {
                return m_sliderElement;
            }
        }
    }
}
