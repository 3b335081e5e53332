using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

using C1.Win.Ribbon.Localization;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;

using System.Windows.Automation;

namespace C1.Win.Ribbon
{
    /// <summary>
    /// Contains a date value as part of a C1Ribbon.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class RibbonDatePicker : RibbonDropDownBase, ISupportUiaContainer, IUiaExpandCollapseProvider, IUiaValueProvider
    {
        #region Component Code
        /// <summary>
        /// Initializes a new instance of the RibbonDatePicker class.
        /// </summary>
        public RibbonDatePicker()
        {
        }
        #endregion Component Code

        #region Element

        /// <summary>
        /// Creates element to be hosted in the C1Ribbon.
        /// </summary>
        internal override void CreateXRibbonElement()
        {
            // Each picker hosts its own drop-down element, which also owns the text box.
            XRibbonElement = new DatePickerDropDown(this);
        }

        /// <summary>
        /// Creates XRibbonItem based on shared part of the item.
        /// </summary>
        internal override void CreateSharedItem()
        {
            SharedItem = new DatePickerSharedItem(ElementCore);
        }

        internal override void ResetElementState()
        { }

        internal override void ResetItemState()
        { }

        /// <summary>
        /// Should be overridden in derived classes to clear collections stored in XRibbonItem.
        /// </summary>
        /// <param name="cd"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ClearCollectionsOnDesignSurface(IRibbonClientDesigner cd)
        { }

        internal override void OnItemAttached(RibbonItem item)
        { }

        #endregion

        #region Add

        /// <summary>
        /// Sets default text when created by designer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void InitializeNew(RibbonItemCollection collection)
        {
            // A newly added picker gets a localized default label.
            this.Label = Strings.MiscStrings.DatePicker;
        }

        /// <summary>
        /// Type code of this element: RibbonItemTypeCode.DatePicker.
        /// </summary>
        internal override RibbonItemTypeCode GetItemTypeCode()
        {
            return RibbonItemTypeCode.DatePicker;
        }

        #endregion

        #region Load / save

        /// <summary>
        /// Returns a list of items for the specified collection on design-time.
        /// </summary>
        /// <param name="listType"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override RibbonItemCollectionBase GetItems(ItemListType listType)
        {
            // A date picker holds no child items, so no item list is offered.
            return null;
        }

        internal override ElementList GetElements(ItemListType listType)
        {
            return RibbonUtil.Empty;
        }

        /// <summary>
        /// Returns array of types to offer in editor to add item in items collection.
        /// If collection is not assigned, returns null.
        /// </summary>
        internal override Type[] GetEditorNewItemTypes(ItemListType listType)
        {
            return null;
        }

        /// <summary>
        /// Returns true if item is valid for the specified list.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="listType"></param>
        /// <returns></returns>
        internal override bool IsValidItem(IRibbonItem item, ItemListType listType)
        {
            return false;
        }

        internal override string GetItemLabel()
        {
            return this.Label;
        }

        /// <summary>
        /// Loads element's properties from XmlNode.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Load(XmlNode node, ISupportDeserialization rc)
        {
            base.LoadXmlAttributes(node);

            // load properties:
            string s = XmlUtil.Read(node, "value", string.Empty);
            if (s.Length > 0)
            {
                // Parsing uses the invariant culture to match Save, so a file written on one
                // machine loads on another whatever its regional settings.
                this.Value = DateTime.Parse(s, CultureInfo.InvariantCulture);
            }
            else
            {
                // A missing or empty value attribute restores the null state instead of keeping a
                // date left over from earlier.
                this.ResetValue();
            }
            this.Label = XmlUtil.Read(node, "label", string.Empty);
            this.LabelWidth = XmlUtil.Read(node, "labelWidth", -1);
            this.KeyTip = XmlUtil.Read(node, "keyTip", string.Empty);
            this.CueBanner = XmlUtil.Read(node, "cueBanner", string.Empty);
            this.GapBeforeTextArea = XmlUtil.Read(node, "gapBeforeTextArea", 0);
            // The fallback of 80 here and in Save must stay equal, or a width of 80 is skipped on
            // save and read back as another value.
            this.TextAreaWidth = XmlUtil.Read(node, "textAreaWidth", 80);
            this.ReadOnly = XmlUtil.Read(node, "readOnly", false);
            s = XmlUtil.Read(node, "textAlign", string.Empty);
            if (s.Length > 0)
            {
                // The name written by Save is parsed back by enum name; an unknown name makes
                // Enum.Parse throw.
                this.TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), s);
            }
            else
            {
                // Left is also the value Save leaves out, so a missing attribute and an explicit
                // Left load the same.
                this.TextAlign = HorizontalAlignment.Left;
            }
            s = XmlUtil.Read(node, "dropDownAlign", string.Empty);
            if (s.Length > 0)
            {
                this.DropDownAlign = (DropDownAlignment)Enum.Parse(typeof(DropDownAlignment), s);
            }
            else
            {
                // Default is the value Save leaves out, so a missing attribute loads as Default.
                this.DropDownAlign = DropDownAlignment.Default;
            }
            this.Format = XmlUtil.Read(node, "format", string.Empty);
            this.ShowToday = XmlUtil.Read(node, "showToday", true);

            // read control-specific properties:
            base.LoadControlProperties(node);
        }

        /// <summary>
        /// Saves element's property to the XmlWriter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Save(XmlWriter writer)
        {
            writer.WriteStartElement("datePicker");

            // save common properties:
            this.SaveXmlAttributes(writer);

            if (this.ShouldSerializeValue())
            {
                // Written with the invariant culture so Load can read it back with the same
                // culture. Only a non-null value is written; a missing attribute means null on
                // load.
                writer.WriteAttributeString("value", this.Value.ToString(CultureInfo.InvariantCulture));
            }
            XmlUtil.Write(writer, "label", this.Label, string.Empty);
            XmlUtil.Write(writer, "labelWidth", this.LabelWidth, -1);
            XmlUtil.Write(writer, "keyTip", this.KeyTip, string.Empty);
            XmlUtil.Write(writer, "cueBanner", this.CueBanner, string.Empty);
            XmlUtil.Write(writer, "gapBeforeTextArea", this.GapBeforeTextArea, 0);
            XmlUtil.Write(writer, "textAreaWidth", this.TextAreaWidth, 80);
            XmlUtil.Write(writer, "readOnly", this.ReadOnly, false);
            if (this.TextAlign != HorizontalAlignment.Left)
            {
                writer.WriteAttributeString("textAlign", this.TextAlign.ToString());
            }
            if (this.DropDownAlign != DropDownAlignment.Default)
            {
                writer.WriteAttributeString("dropDownAlign", this.DropDownAlign.ToString());
            }
            XmlUtil.Write(writer, "format", this.Format, string.Empty);
            XmlUtil.Write(writer, "showToday", this.ShowToday, true);

            // save control-specific properties:
            SaveControlProperties(writer);
            writer.WriteEndElement(); //RibbonDatePicker
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether the item can be added to QAT.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override bool CanBeAddedToQat
        {
            get { return base.CanBeAddedToQat; }
            set { base.CanBeAddedToQat = value; }
        }

        /// <summary>
        /// Gets or sets the label used to identify the RibbonDatePicker.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDatePicker.Label", "Gets or sets the label used to identify this RibbonDatePicker.")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Label
        {
            get { return _sP.Label; }
            set { _sP.Label = value; }
        }

        /// <summary>
        /// Gets or sets the width of the text label.
        /// Set to -1 to let the label calculate width automatically.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDatePicker.LabelWidth", "The width of the text label. Set to -1 to let the label calculate width automatically.")]
        [DefaultValue(-1)]
        [Localizable(true)]
        public int LabelWidth
        {
            get { return _sP.LabelWidth; }
            set { _sP.LabelWidth = value; }
        }

        /// <summary>
        /// Gets or sets the KeyTip providing keyboard access to a RibbonDatePicker.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonDatePicker.KeyTip", "Gets or sets the KeyTip providing keyboard access to a RibbonDatePicker.")]
        [DefaultValue("")]
        [Localizable(true)]
        public string KeyTip
        {
            get { return _sP.KeyTip; }
            set { _sP.KeyTip = value; }
        }

        /// <summary>
        ///  Gets or sets the gap between the label and text area when this RibbonDatePicker appears on a RibbonGroup.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDatePicker.GapBeforeTextArea", "Gets or sets the gap between the label and text area when this RibbonDatePicker appears on a RibbonGroup.")]
        [DefaultValue(0)]
        [Localizable(true)]
        public int GapBeforeTextArea
        {
            get { return _sP.GapBeforeTextArea; }
            set { _sP.GapBeforeTextArea = value; }
        }

        /// <summary>
        /// Gets the text representing the current date.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Bindable(false), Localizable(false)]
        public string Text
        {
            get
            {
                return ElementCore.Text;
            }
            set
            {
                // A null text is treated as empty, which clears the value.
                if (value == null)
                {
                    value = string.Empty;
                }
                if (this.Text != value)
                {
                    DateTime aDate;
                    // An empty string or text that does not parse against DateFormat clears the
                    // value instead of throwing. NoCurrentDateDefault keeps a time-only entry from
                    // taking today's date; it gets 0001-01-01 instead.
                    if (value.Length > 0 && DateTime.TryParse(value, DateFormat, DateTimeStyles.NoCurrentDateDefault, out aDate))
                    {
                        this.Value = aDate;
                    }
                    else
                    {
                        this.ValueIsNull = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ties the shared item to the drop-down element, then raises TextChanged so listeners see
        /// the text the element now shows.
        /// </summary>
        internal void BindElement(DatePickerDropDown element)
        {
            _sP.Init(element);

            this.RaiseTextChanged();
        }

        /// <summary>
        /// Gets or sets the width of text area of the RibbonDatePicker.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDatePicker.TextAreaWidth", "Gets or sets the width of RibbonDatePicker's text area.")]
        [DefaultValue(70)]
        [Localizable(true)]
        public int TextAreaWidth
        {
            get { return _sP.TextAreaWidth; }
            set { _sP.TextAreaWidth = value; }
        }

        /// <summary>
        /// Textual cue, or tip, to prompt the user for information.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDatePicker.CueBanner", "Textual cue, or tip, to prompt the user for information.")]
        [DefaultValue("")]
        [Localizable(true)]
        public string CueBanner
        {
            get { return _sP.CueBanner; }
            set { _sP.CueBanner = value; }
        }

        /// <summary>
        /// Gets or sets how text is aligned in the RibbonDatePicker.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDatePicker.TextAlign", "Gets or sets how text is aligned in the RibbonDatePicker.")]
        [DefaultValue(HorizontalAlignment.Left)]
        [Localizable(true)]
        public HorizontalAlignment TextAlign
        {
            get { return _sP.TextAlign; }
            set { _sP.TextAlign = value; }
        }

        /// <summary>
        /// Alignment of the drop-down portion relative to this component.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDropDownBase.DropDownAlign", "Alignment of the drop-down portion relative to this component.")]
        [DefaultValue(DropDownAlignment.Default)]
        [Localizable(true)]
        public DropDownAlignment DropDownAlign
        {
            get { return _sP.DropDownAlign; }
            set { _sP.DropDownAlign = value; }
        }

        /// <summary>
        /// The date value assigned to the component.
        /// </summary>
        [C1Category("Data")]
        [C1Description("RibbonDatePicker.Value", "The date value assigned to the component.")]
        [RefreshProperties(RefreshProperties.Repaint), Bindable(true)]
        public DateTime Value
        {
            get { return _sP.Value; }
            set
            {
                // The time part is dropped before comparing, so 2024-03-05 14:30 and 2024-03-05
                // 00:00 count as the same value and raise no ValueChanged.
                DateTime newDate = value.Date;
                // A null value always takes the new date, even when the stored date is equal, so
                // leaving the null state always raises ValueChanged.
                if (this._sP.ValueIsNull || this._sP.Value != newDate)
                {
                    SetValueInternal(false, newDate);
                }
                else if (this._sP.IsTextModified())
                {
                    this.RaiseChangeCanceled();
                }
            }
        }

        /// <summary>
        /// nullValue picks which shared-item field is set; ValueChanged is raised either way, even
        /// if the state did not really change.
        /// </summary>
        internal void SetValueInternal(bool nullValue, DateTime newValue)
        {
            if (nullValue)
            {
                _sP.ValueIsNull = true;
            }
            else
            {
                _sP.Value = newValue;
            }
            this.RaiseValueChanged();
        }

        /// <summary>
        /// Gets a value indicating whether the Value property should persist.
        /// </summary>
        protected bool ShouldSerializeValue()
        {
            return !this.ValueIsNull;
        }

        /// <summary>
        /// Resets the date value to null state.
        /// </summary> 
        protected void ResetValue()
        {
            this.ValueIsNull = true;
        }

        /// <summary>
        /// Indicates whether the selected date is null.
        /// </summary>
        [C1Category("Data")]
        [C1Description("RibbonDatePicker.ValueIsNull", "Indicates whether the selected date is null.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool ValueIsNull
        {
            get { return _sP.ValueIsNull; }
            set { _sP.ValueIsNull = value; }
        }

        /// <summary>
        /// Gets the culture specific date time format information.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTimeFormatInfo DateFormat
        {
            get { return ElementCore.DateFormat; }
        }

        /// <summary>
        /// Gets or sets the custom date format string.
        /// </summary>
        [C1Category("Format")]
        [C1Description("RibbonDatePicker.Format", "The custom date format string.")]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Localizable(true)]
        public string Format
        {
            get { return _sP.Format; }
            set
            {
                // A null format is stored as empty, which StandardFormat reports as ShortDate.
                if (value == null)
                {
                    value = string.Empty;
                }
                // FormatChanged is raised only when the string really changes.
                if (this.Format != value)
                {
                    _sP.Format = value;
                    this.RaiseFormatChanged();
                }
            }
        }

        /// <summary>
        /// Sets the standard date format.
        /// </summary>
        [C1Category("Format")]
        [C1Description("RibbonDatePicker.StandardFormat", "Sets the standard date format.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonDateFormat StandardFormat
        {
            get
            {
                string format = this.Format;
                // An empty format and "d" both map to ShortDate, so a ShortDate read gives no hint
                // which of the two is stored.
                if (format.Length == 0 || format == "d")
                {
                    return RibbonDateFormat.ShortDate;
                }
                if (format == "D")
                {
                    return RibbonDateFormat.LongDate;
                }
                // Both letter cases map to MonthDay; the setter always writes the lowercase form.
                if (format == "m" || format == "M")
                {
                    return RibbonDateFormat.MonthDay;
                }
                if (format == "y" || format == "Y")
                {
                    return RibbonDateFormat.YearMonth;
                }
                return RibbonDateFormat.Custom;
            }
            set
            {
                // Setting the format already in force does nothing, so an existing "d" is not
                // rewritten as empty.
                if (value != this.StandardFormat)
                {
                    // Custom has no case, so setting Custom leaves Format as it is; a custom
                    // pattern is set through Format itself.
                    switch (value)
                    {
                        case RibbonDateFormat.ShortDate:
                            {
                                this.Format = string.Empty;
                                return;
                            }
                        case RibbonDateFormat.LongDate:
                            {
                                this.Format = "D";
                                return;
                            }
                        case RibbonDateFormat.MonthDay:
                            {
                                this.Format = "m";
                                return;
                            }
                        case RibbonDateFormat.YearMonth:
                            {
                                this.Format = "y";
                                return;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether the StandardFormat property should persist
        /// </summary>
        protected bool ShouldSerializeStandardFormat()
        {
            return false;
        }

        /// <summary>
        /// Indicates whether the today date is displayed at the bottom of the Calendar.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonDatePicker.ShowToday", "Indicates whether the today date is displayed at the bottom of the Calendar.")]
        [DefaultValue(true)]
        public bool ShowToday
        {
            get { return _sP.ShowToday; }
            set { _sP.ShowToday = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the contents of the component can be changed.
        /// </summary>
        [C1Category("Behavior"), C1Description("RibbonDatePicker.ReadOnly", "Indicates whether the contents of the component can be changed.")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _sP.ReadOnly; }
            set { _sP.ReadOnly = value; }
        }

        /// <summary>
        /// Gets or sets the shortcut menu associated with the component.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ContextMenuStrip ContextMenuStrip
        {
            get { return _sP.ContextMenuStrip; }
            set { _sP.ContextMenuStrip = value; }
        }

        /// <summary>
        /// Gets the text box located inside the current RibbonDatePicker.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public TextBox TextBox
        {
            get { return this.ElementCore.TextBox; }
        }
        #endregion Properties

        #region Hidden Properties

        /// <summary>
        /// Gets or sets the image associated with the <see cref="RibbonDatePicker"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image LargeImage
        {
            get
            { return null; }
            set
            { }
        }

        /// <summary>
        /// Gets a collection of child items contained in the RibbonDatePicker.
        /// </summary>
        /// <remarks>
        /// Always returns null.
        /// </remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonItemCollection Items
        {
            get { return null; }
        }
        /// <summary>
        /// Tests whether property value should be serialized in generated XML parameter.
        /// </summary>
        protected override bool ShouldSerializeItems()
        {
            return false;
        }

        /// <summary>
        /// Gets or sets the position of the RibbonDatePicker's text in relation to its image.
        /// </summary>
        /// <remarks>Always returns <see cref="TextImageRelation.Automatic"/>.</remarks>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override TextImageRelation TextImageRelation
        {
            get
            { return TextImageRelation.Automatic; }
            set
            { }
        }

        #endregion Hidden Properties

        #region Events

        #region Focus Events
        /// <summary>
        /// Occurs when the RibbonDatePicker receives focus.
        /// </summary>
        [C1Category("Focus")]
        [C1Description("RibbonDatePicker.GotFocus", "Occurs when the RibbonDatePicker receives focus.")]
        public event EventHandler GotFocus
        {
            add { _sP.GotFocus += value; }
            // The shared item may be gone during teardown, so removal checks for null while adding
            // does not.
            remove { if (_sP != null) { _sP.GotFocus -= value; } }
        }

        /// <summary>
        /// Rises the GotFocus event.
        /// </summary>
        protected virtual void OnGotFocus(EventArgs e)
        {
            EventHandler handler = _sP.GetGotFocusHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Rises the GotFocus event.
        /// </summary>
        internal void RaiseGotFocus()
        {
            // Events are not raised after disposal; the ribbon notification is sent after the
            // item's own handlers run.
            if (!this.IsDisposed)
            {
                OnGotFocus(EventArgs.Empty);
                base.NotifyRibbonEvent(RibbonEventType.GotFocus);
            }
        }

        /// <summary>
        /// Occurs when the RibbonDatePicker loses focus.
        /// </summary>
        [C1Category("Focus")]
        [C1Description("RibbonDatePicker.LostFocus", "Occurs when the RibbonDatePicker loses focus.")]
        public event EventHandler LostFocus
        {
            add { _sP.LostFocus += value; }
            remove { if (_sP != null) { _sP.LostFocus -= value; } }
        }

        /// <summary>
        /// Rises the LostFocus event.
        /// </summary>
        protected virtual void OnLostFocus(EventArgs e)
        {
            EventHandler handler = _sP.GetLostFocusHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Rises the LostFocus event.
        /// </summary>
        internal void RaiseLostFocus()
        {
            if (!this.IsDisposed)
            {
                OnLostFocus(EventArgs.Empty);
                NotifyRibbonEvent(RibbonEventType.LostFocus);
            }
        }
        #endregion Focus Events

        #region Key Events

        /// <summary>
        /// Occurs when a key is first pressed.
        /// </summary>
        [C1Category("Key")]
        [C1Description("RibbonDatePicker.KeyDown", "Occurs when a key is first pressed.")]
        public event KeyEventHandler KeyDown
        {
            add { _sP.KeyDown += value; }
            remove { if (_sP != null) { _sP.KeyDown -= value; } }
        }

        /// <summary>
        /// Rises the KeyDown event.
        /// </summary>
        protected virtual void OnKeyDown(KeyEventArgs e)
        {
            KeyEventHandler handler = _sP.GetKeyDownHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Rises the KeyDown event.
        /// </summary>
        internal void RaiseKeyDown(KeyEventArgs e)
        {
            if (!this.IsDisposed)
            {
                OnKeyDown(e);
            }
        }

        /// <summary>
        /// Occurs when the user presses and releases a key.
        /// </summary>
        [C1Category("Key")]
        [C1Description("RibbonDatePicker.KeyPress", "Occurs when the user presses and releases a key.")]
        public event KeyPressEventHandler KeyPress
        {
            add { _sP.KeyPress += value; }
            remove { if (_sP != null) { _sP.KeyPress -= value; } }
        }

        /// <summary>
        /// Rises the KeyPress event.
        /// </summary>
        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = _sP.GetKeyPressHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Rises the KeyPress event.
        /// </summary>
        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            if (!this.IsDisposed)
            {
                OnKeyPress(e);
            }
        }

        /// <summary>
        /// Occurs when a key is released.
        /// </summary>
        [C1Category("Key")]
        [C1Description("RibbonDatePicker.KeyUp", "Occurs when a key is released.")]
        public event KeyEventHandler KeyUp
        {
            add { _sP.KeyUp += value; }
            remove { if (_sP != null) { _sP.KeyUp -= value; } }
        }

        /// <summary>
        /// Rises the KeyUp event.
        /// </summary>
        protected virtual void OnKeyUp(KeyEventArgs e)
        {
            KeyEventHandler handler = _sP.GetKeyUpHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Rises the KeyUp event.
        /// </summary>
        internal void RaiseKeyUp(KeyEventArgs e)
        {
            if (!this.IsDisposed)
            {
                OnKeyUp(e);
            }
        }

        #endregion Key Events

        #region Property Changed Events

        /// <summary>
        /// Event raised when the text is changed.
        /// </summary>
        [C1Category("PropertyChanged", "Property Changed")]
        [C1Description("RibbonDatePicker.TextChanged", "Event raised when the text is changed.")]
        public event EventHandler TextChanged
        {
            add { _sP.TextChanged += value; }
            remove { if (_sP != null) { _sP.TextChanged -= value; } }
        }

        /// <summary>
        /// Occurs when the text changes.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        protected virtual void OnTextChanged(EventArgs e)
        {
            EventHandler handler = _sP.GetTextChangedHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when the text changes.
        /// </summary>
        internal void RaiseTextChanged()
        {
            if (!this.IsDisposed)
            {
                OnTextChanged(EventArgs.Empty);
                NotifyRibbonEvent(RibbonEventType.TextChanged);
            }
        }

        #endregion

        #region Behavior Events
        /// <summary>
        /// Occurs when the user commits changes to the RibbonDatePicker.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonDatePicker.ChangeCommitted", "Occurs when the user commits changes to the RibbonDatePicker.")]
        public event EventHandler ChangeCommitted
        {
            add { _sP.ChangeCommitted += value; }
            remove { if (_sP != null) { _sP.ChangeCommitted -= value; } }
        }

        /// <summary>
        /// Occurs when the RibbonDatePicker changes.
        /// </summary>
        protected virtual void OnChangeCommitted(EventArgs e)
        {
            EventHandler handler = _sP.GetChangeCommittedHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when the RibbonDatePicker changes.
        /// </summary>
        internal void RaiseChangeCommitted()
        {
            if (!this.IsDisposed)
            {
                OnChangeCommitted(EventArgs.Empty);
                NotifyRibbonEvent(RibbonEventType.ChangeCommitted);
            }
        }

        /// <summary>
        /// Occurs when the user cancels changes to the RibbonDatePicker.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("RibbonDatePicker.ChangeCanceled", "Occurs when the user cancels changes to the RibbonDatePicker.")]
        public event EventHandler ChangeCanceled
        {
            add { _sP.ChangeCanceled += value; }
            remove { if (_sP != null) { _sP.ChangeCanceled -= value; } }
        }

        /// <summary>
        /// Occurs when the user cancels changes to the RibbonDatePicker.
        /// </summary>
        protected virtual void OnChangeCanceled(EventArgs e)
        {
            EventHandler handler = _sP.GetChangeCanceledHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when the user cancels changes to the RibbonDatePicker.
        /// </summary>
        internal void RaiseChangeCanceled()
        {
            if (!this.IsDisposed)
            {
                OnChangeCanceled(EventArgs.Empty);
                NotifyRibbonEvent(RibbonEventType.ChangeCanceled);
            }
        }

        /// <summary>
        /// Fires when the Value property changes.
        /// </summary>
        [C1Category("Action")]
        [C1Description("RibbonDatePicker.ValueChanged", "Fires when the Value property changes.")]
        public event EventHandler ValueChanged
        {
            add { _sP.ValueChanged += value; }
            remove { if (_sP != null) { _sP.ValueChanged -= value; } }
        }

        /// <summary>
        /// Fires when the value property changes.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            EventHandler handler = _sP.GetValueChangedHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Fires when the value property changes.
        /// </summary>
        internal void RaiseValueChanged()
        {
            if (!IsDisposed)
            {
                OnValueChanged(EventArgs.Empty);
                NotifyRibbonEvent(RibbonEventType.ValueChanged);
            }
        }
        #endregion Behavior Events

        #region Format Events
        /// <summary>
        /// Fires when the DateFormat property is recreated.
        /// </summary>
        [C1Category("Format")]
        [C1Description("RibbonDatePicker.PrepareTimeFormat", "Fires when the DateFormat property is recreated.")]
        public event EventHandler<PrepareDateTimeFormatEventArgs> PrepareDateFormat
        {
            add { _sP.PrepareDateFormat += value; }
            remove { if (_sP != null) { _sP.PrepareDateFormat -= value; } }
        }

        /// <summary>
        /// Forcing DateFormat to be refreshed if needed.
        /// </summary>
        protected virtual void OnPrepareDateFormat(PrepareDateTimeFormatEventArgs e)
        {
            _sP.GetPrepareDateFormatHandler()?.Invoke(this, e);
        }

        /// <summary>
        /// Forcing DateFormat to be refreshed if needed.
        /// </summary>
        internal void RaisePrepareDateFormat()
        {
            if (!IsDisposed)
            {
                // Handlers receive the current DateFormat object and may change it before it is
                // used.
                OnPrepareDateFormat(new PrepareDateTimeFormatEventArgs(this.DateFormat));
            }
        }

        /// <summary>
        /// Fires when the format property changes.
        /// </summary>
        [C1Category("PropertyChanged", "Property Changed")]
        [C1Description("RibbonDatePicker.FormatChanged", "Fires when the Format property changes.")]
        public event EventHandler FormatChanged
        {
            add { _sP.FormatChanged += value; }
            remove { if (_sP != null) { _sP.FormatChanged -= value; } }
        }

        /// <summary>
        /// Fires when the format property changes.
        /// </summary>
        protected virtual void OnFormatChanged(EventArgs e)
        {
            var handler = _sP.GetFormatChangedHandler();
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Fires when the format property changes.
        /// </summary>
        internal void RaiseFormatChanged()
        {
            // Unlike the other property events, a format change sends no ribbon notification.
            if (!IsDisposed)
            {
                OnFormatChanged(EventArgs.Empty);
            }
        }
        #endregion Format Events

        #endregion Events

        #region Internal

        internal new DatePickerDropDown ElementCore
        {
            // The element is always created as a DatePickerDropDown by CreateXRibbonElement, so
            // this cast holds.
            get { return (DatePickerDropDown)this.XRibbonElement; }
        }

        private DatePickerSharedItem _sP
        {
            // The shared item is always created as a DatePickerSharedItem by CreateSharedItem, so
            // this cast holds.
            get { return (DatePickerSharedItem)this.SharedItem; }
        }

        #endregion Internal

        #region IUiaUiaContainer
        /// <summary>
        /// Exposes the text box and the drop-down button to UI Automation, plus the calendar only
        /// while the drop-down is open.
        /// </summary>
        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parentItem)
        {
            List<UiaItem> list = new List<UiaItem>
            {
                new UiaEdit(ElementCore.EditElement, ElementCore.TextBox, parentItem, "Value", null, ElementCore.TextBox, ElementCore.TextBox),
                new UiaButton(ElementCore.DropDownButton, ElementCore.DropDownButton, parentItem),
            };
            if (DroppedDown)
            {
                // The open pane's view is expected to be a CalendarView; any other view makes this
                // cast throw.
                var cont = (DropDownPopupBase.CalendarView)ElementCore.DropDownPane.HostView;
                list.Add(new UiaCalendar(cont.Calendar, cont, cont, parentItem, cont.Calendar, null, null, null, cont, cont));
            }

            return list;
        }
        #endregion

	    #region IUiaExpandCollapseProvider
        ExpandCollapseState IUiaExpandCollapseProvider.ExpandCollapseState => DroppedDown ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed;

	    /// <summary>
	    /// Both Expand and Collapse toggle the drop-down, so each flips the current state rather
	    /// than forcing one.
	    /// </summary>
	    void IUiaExpandCollapseProvider.Expand()
	    {
	        ElementCore.ToggleDropDown();
	    }

	    void IUiaExpandCollapseProvider.Collapse()
	    {
	        ElementCore.ToggleDropDown();
	    }
        #endregion

        #region IUiaValueProvider
        /// <summary>
        /// The automation value is the displayed text, which can differ from Value while an edit is
        /// in progress.
        /// </summary>
        string IUiaValueProvider.Value => this.Text;

        bool IUiaValueProvider.IsReadOnly => ReadOnly;

        /// <summary>
        /// UI Automation input goes through Text, so unparsable text clears the value as typed
        /// input does.
        /// </summary>
        void IUiaValueProvider.SetValue(string value)
        {
            this.Text = value;
        }
        #endregion
    }
}
