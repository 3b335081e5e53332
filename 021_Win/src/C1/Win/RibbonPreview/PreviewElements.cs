/*
 * Wraps the ribbon items of a C1RibbonPreview in element objects that a property grid can edit and
 * the designer can serialize. Each element keeps its RibbonItem and reads and writes most settings
 * straight through to it. It also snapshots the item's values at construction as defaults, and the
 * ShouldSerializeX/ResetX pairs compare against those snapshots so only changed values are
 * persisted. Building an element also stores it in the item's Tag and registers it with the
 * preview. ContextMenuElements groups seven button elements for context-menu actions, and the two
 * converters control how these objects look when expanded in a property grid.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using C1.Util.Win;
using C1.Win.Ribbon;
using C1.Win.RibbonPreview.Localization;
using System.Drawing.Design;

namespace C1.Win.RibbonPreview {
    /// <summary>
    /// Represents a class that use ExpandableObjectConverter as type converter for some properties.
    /// </summary>
    internal class GenericExpandableConverter : ExpandableObjectConverter
    {
        #region C1TypeConverter

        /// <summary>
        /// Only conversion to string is changed: a non-null value is shown as its short type name,
        /// which becomes the collapsed row text of an expandable property. Any other destination
        /// type, and a null value, go to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (destinationType.Equals(typeof(string)) && value != null)
            {
                string typeName = value.GetType().ToString();
                // Keeps the text after the last dot, so C1.Win.RibbonPreview.ButtonPreviewElement
                // becomes ButtonPreviewElement. A name with no dot gives LastIndexOf -1, so
                // Substring(0) returns it whole.
                return typeName.Substring(typeName.LastIndexOf('.') + 1);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion C1TypeConverter
    } // class GenericExpandableConverter

    /// <summary>
    /// Works just like a regular ExpandableTypeConverter but does not sort the sub-properties when expanded.
    /// </summary>
    internal class UnsortedExpandableConverter : TypeConverter
    {
        /// <summary>
        /// Returns the properties TypeDescriptor reports, filtered by the given attributes, in the
        /// order they came back instead of alphabetically.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);

            var count = pdc.Count;
            string[] array = new string[count];
            for (var i = 0; i < count; i++)
            {
                array[i] = pdc[i].Name;
            }

            // Sort with an explicit name array orders by position in that array. Because the array
            // was built from the collection itself, the original order is kept: if the properties
            // came back as ZoomIn, CopyText they stay so, where an alphabetical sort would swap
            // them.
            return pdc.Sort(array);
        }

        /// <summary>
        /// Returning true lets a property grid offer the expand button and call GetProperties
        /// above.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        #region C1TypeConverter

        /// <summary>
        /// Gives the same short-type-name display as GenericExpandableConverter, so a
        /// ContextMenuElements value's collapsed row reads ContextMenuElements.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw new ArgumentNullException("destinationType");
            }

            if (destinationType.Equals(typeof(string)) && value != null)
            {
                string typeName = value.GetType().ToString();
                return typeName.Substring(typeName.LastIndexOf('.') + 1);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion C1TypeConverter
    } // class UnsortedExpandableConverter

    /// <summary>
    /// Represents the elements on which the context menu actions are based.
    /// </summary>
    [TypeConverter(typeof(UnsortedExpandableConverter))]
    public class ContextMenuElements
    {
        /// <summary>
        /// Each field is created once in the constructor and has no setter, so every getter below
        /// returns the same instance for the object's lifetime.
        /// </summary>
        private ButtonPreviewElement _copyTextContextMenu;
        private ButtonPreviewElement _selectTextToolContextMenu;
        private ButtonPreviewElement _zoomInContextMenu;
        private ButtonPreviewElement _zoomOutContextMenu;
        private ButtonPreviewElement _searchTextContextMenu;
        private ButtonPreviewElement _deselectAllContextMenu;
        private ButtonPreviewElement _selectAllContextMenu;

        /// <summary>
        /// Pairs seven of the preview's internal items with their actions. Those items must already
        /// exist, because each ButtonPreviewElement constructor reads its item, overwrites its Tag
        /// and registers the element with rpc.
        /// </summary>
        internal ContextMenuElements(C1RibbonPreview rpc)
        {
            _copyTextContextMenu = new ButtonPreviewElement(rpc, rpc._copyText, RibbonPreviewAction.CopyText);
            _selectTextToolContextMenu = new ButtonPreviewElement(rpc, rpc._selectTextTool,
                RibbonPreviewAction.SelectTextTool);
            _zoomInContextMenu = new ButtonPreviewElement(rpc, rpc._zoomIn, RibbonPreviewAction.ZoomIn);
            _zoomOutContextMenu = new ButtonPreviewElement(rpc, rpc._zoomOut, RibbonPreviewAction.ZoomOut);
            _searchTextContextMenu = new ButtonPreviewElement(rpc, rpc._findText, RibbonPreviewAction.SearchText);
            _deselectAllContextMenu = new ButtonPreviewElement(rpc, rpc._deselectAll, RibbonPreviewAction.DeselectAll);
            _selectAllContextMenu = new ButtonPreviewElement(rpc, rpc._selectAll, RibbonPreviewAction.SelectAll);
        }

        /// <summary>
        /// Gets the element for the CopyText action.
        /// </summary>
        [C1Description("ContextMenuElements.CopyText", "Gets the element for the CopyText action.")]
        [TypeConverter(typeof(GenericExpandableConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonPreviewElement CopyText
        {
            get
            {
                return _copyTextContextMenu;
            }
        }
        /// <summary>
        /// Found by name through the ShouldSerialize convention: CopyText's content is written only
        /// when at least one of its non-hidden properties would serialize, so an untouched element
        /// produces no designer code.
        /// </summary>
        protected bool ShouldSerializeCopyText()
        {
            return DpiScaling.HasSerializableProperties(_copyTextContextMenu);
        }
        /// <summary>
        /// Gets the element for the SelectTextTool action.
        /// </summary>
        [C1Description("ContextMenuElements.SelectTextTool", "Gets the element for the SelectTextTool action.")]
        [TypeConverter(typeof(GenericExpandableConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonPreviewElement SelectTextTool
        {
            get
            {
                return _selectTextToolContextMenu;
            }
        }
        /// <summary>
        /// Same rule as ShouldSerializeCopyText, applied to the SelectTextTool element.
        /// </summary>
        protected bool ShouldSerializeSelectTextTool()
        {
            return DpiScaling.HasSerializableProperties(_selectTextToolContextMenu);
        }
        /// <summary>
        /// Gets the element for the ZoomIn action.
        /// </summary>
        [C1Description("ContextMenuElements.ZoomIn", "Gets the element for the ZoomIn action.")]
        [TypeConverter(typeof(GenericExpandableConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonPreviewElement ZoomIn
        {
            get
            {
                return _zoomInContextMenu;
            }
        }
        protected bool ShouldSerializeZoomIn()
        {
            return DpiScaling.HasSerializableProperties(_zoomInContextMenu);
        }
        /// <summary>
        /// Gets the element for the ZoomOut action.
        /// </summary>
        [C1Description("ContextMenuElements.ZoomOut", "Gets the element for the ZoomOut action.")]
        [TypeConverter(typeof(GenericExpandableConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonPreviewElement ZoomOut
        {
            get
            {
                return _zoomOutContextMenu;
            }
        }
        protected bool ShouldSerializeZoomOut()
        {
            return DpiScaling.HasSerializableProperties(_zoomOutContextMenu);
        }
        /// <summary>
        /// Gets the element for the SearchText action.
        /// </summary>
        [C1Description("ContextMenuElements.SearchText", "Gets the element for the SearchText action.")]
        [TypeConverter(typeof(GenericExpandableConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonPreviewElement SearchText
        {
            get
            {
                return _searchTextContextMenu;
            }
        }
        /// <summary>
        /// Same rule again for SearchText; each of the seven elements is checked independently.
        /// </summary>
        protected bool ShouldSerializeSearchText()
        {
            return DpiScaling.HasSerializableProperties(_searchTextContextMenu);
        }
        /// <summary>
        /// Gets the element for the DeselectAll action.
        /// </summary>
        [C1Description("ContextMenuElements.DeselectAll", "Gets the element for the DeselectAll action.")]
        [TypeConverter(typeof(GenericExpandableConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonPreviewElement DeselectAll
        {
            get
            {
                return _deselectAllContextMenu;
            }
        }
        protected bool ShouldSerializeDeselectAll()
        {
            return DpiScaling.HasSerializableProperties(_deselectAllContextMenu);
        }
        /// <summary>
        /// Gets the element for the SelectAll action.
        /// </summary>
        [C1Description("ContextMenuElements.SelectAll", "Gets the element for the SelectAll action.")]
        [TypeConverter(typeof(GenericExpandableConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonPreviewElement SelectAll
        {
            get
            {
                return _selectAllContextMenu;
            }
        }
        protected bool ShouldSerializeSelectAll()
        {
            return DpiScaling.HasSerializableProperties(_selectAllContextMenu);
        }
        
    }
    /// <summary>
    /// Represents the base class for C1RibbonPreview ribbon-item element.
    /// </summary>
    public class BasePreviewElement
    {
        /// <summary>
        /// _rpc and the wrapped item are fixed by the constructor. _previewElement is reached only
        /// through Parent and starts null.
        /// </summary>
        private C1RibbonPreview _rpc;
        private BasePreviewElement _previewElement;
        private RibbonItem _ribbonItem;
        private RibbonPreviewAction _action;
        /// <summary>
        /// Holds the default tooltip captured from the item. The live tooltip is kept on the
        /// RibbonItem, not here.
        /// </summary>
        private string _toolTip;
        private bool _forMinimizedRibbon;
        /// <summary>
        /// Elements start visible. This flag is stored only here; a change triggers the preview's
        /// repositioning but is not written to the RibbonItem by this class.
        /// </summary>
        private bool _buttonVisible = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.Win.RibbonPreview.BasePreviewElement"/> class.
        /// </summary>
        /// <param name="rpc">The <see cref="C1.Win.RibbonPreview.C1RibbonPreview"/> object that is the parent.</param>
        /// <param name="ribbonItem">The <see cref="C1.Win.Ribbon.RibbonItem"/> object that is the associated with RibbonItem property.</param>
        /// <param name="action">The RibbonAction object.</param>
        /// <param name="forMinimizedRibbon">True to use for minimized ribbon.</param>
        public BasePreviewElement(C1RibbonPreview rpc, RibbonItem ribbonItem, RibbonPreviewAction action,
            bool forMinimizedRibbon = false)
        {
            _rpc = rpc;
            _ribbonItem = ribbonItem;
            _action = action;
            _forMinimizedRibbon = forMinimizedRibbon;
            // The item's tooltip at this moment becomes the default that ShouldSerializeToolTip
            // and ResetToolTip compare against, so the item must be configured before it is
            // wrapped.
            _toolTip = ribbonItem.ToolTip;
            // Tag points back to this element so code holding only the RibbonItem can find its
            // wrapper; any earlier Tag value is replaced.
            ribbonItem.Tag = this;
            // For a derived element, registration runs before the derived constructor body, so
            // that class's own defaults are not yet captured when the preview first sees it.
            rpc.AddToPreviewElementList(this);
        }

        #region publics

        /// <summary>
        /// Gets the parent RibbonPreview object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C1RibbonPreview RibbonPreview
        {
            get
            {
                return _rpc;
            }
        }

        /// <summary>
        /// Internal link to an enclosing element. Nothing in this class assigns it, so it stays
        /// null until internal code sets it.
        /// </summary>
        internal BasePreviewElement Parent
        {
            get
            {
                return _previewElement;
            }
            set
            {
                _previewElement = value;
            }
        }

        /// <summary>
        /// Gets the ribbon item element.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonItem RibbonItem
        {
            get
            {
                return _ribbonItem;
            }
        }

        /// <summary>
        /// Gets the associated RibbonAction.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonPreviewAction Action
        {
            get
            {
                return _action;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this button is used for minimized ribbon.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ForMinimizedRibbon
        {
            get
            {
                return _forMinimizedRibbon;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        [C1Description("BasePreviewElement.ToolTip", "Gets or sets the tooltip text.")]
        public string ToolTip
        {
            get
            {
                // Read and written on the RibbonItem itself, so a tooltip changed directly on the
                // item shows here too.
                return _ribbonItem.ToolTip;
            }
            set
            {
                _ribbonItem.ToolTip = value;
            }
        }
        /// <summary>
        /// Persisted only when the live tooltip differs from the captured default, by string
        /// equality.
        /// </summary>
        protected internal bool ShouldSerializeToolTip()
        {
            return ToolTip != ToolTipDefault;
        }
        protected internal void ResetToolTip()
        {
            ToolTip = ToolTipDefault;
        }

        /// <summary>
        /// Hidden from the grid and from code completion. Setting it turns null into an empty
        /// string and then overwrites the live tooltip with the new default.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ToolTipDefault
        {
            get
            {
                return _toolTip;
            }
            set
            {
                _toolTip = value ?? string.Empty;
                ResetToolTip();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the element can be enabled.
        /// </summary>
        [C1Description("BasePreviewElement.Enabled", "Gets or sets whether the element can be enabled.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool Enabled
        {
            // The element holds no enabled flag; it passes only _action to the preview's
            // GetActionEnable/SetActionEnable, so the element's identity plays no part in the
            // result.
            get
            {
                return _rpc.GetActionEnable(_action);
            }
            set
            {
                _rpc.SetActionEnable(_action, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the element can be shown.
        /// </summary>
        [C1Description("BasePreviewElement.Visible", "Gets or sets whether the element can be shown.")]
        [DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return _buttonVisible;
            }
            set
            {
                // The equality check means setting the same value again does not call
                // RepositionPreviewElements.
                if (_buttonVisible != value)
                {
                    _buttonVisible = value;
                    _rpc.RepositionPreviewElements();
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Represents a class which encapsulate the Ribbon item element with some specific Ribbon function
    /// such as Save, Zoom In, Zoom out, Change View mode... through PreviewAction property.
    /// </summary>
    public class ButtonPreviewElement :BasePreviewElement
    {
        /// <summary>
        /// _text caches the text for GetCachedText; null means it has not been read yet or the Text
        /// setter has cleared it.
        /// </summary>
        private string _text;
        /// <summary>
        /// The *_default fields are snapshots taken in the constructor and compared by the
        /// ShouldSerialize methods. Each Default property setter replaces one snapshot and resets
        /// the live value to it.
        /// </summary>
        private string _text_default;
        private string _keyTip_default;
        private bool _compactLayout_default;
        private bool _showInQat_default;


        /// <summary>
        /// _iconSet_default stays null outside design mode. _iconSet is the locally edited set
        /// whose changes CollectionChanged copies onto the RibbonItem.
        /// </summary>
        private C1.Framework.IconSet _iconSet_default = null;
        private C1.Framework.IconSet _iconSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement"/> class.
        /// </summary>
        /// <param name="rpc">The <see cref="C1.Win.RibbonPreview.C1RibbonPreview"/> that is the parent.</param>
        /// <param name="ribbonItem">The <see cref="C1.Win.Ribbon.RibbonIconItem"/> object that is the associated with RibbonItem property.</param>
        /// <param name="action">The RibbonAction object.</param>
        /// <param name="forMinimizedRibbon">True to use for minimized ribbon.</param>
        public ButtonPreviewElement(C1RibbonPreview rpc, RibbonIconItem ribbonItem, RibbonPreviewAction action,
            bool forMinimizedRibbon = false)
            : base(rpc, ribbonItem, action, forMinimizedRibbon)
        {
            // Outside design mode the local set starts empty, so the item's own icons are left
            // alone until icons are added here.
            _iconSet = new C1.Framework.IconSet();

            // The item must be a RibbonButton or a RibbonSplitButton; any other RibbonIconItem
            // fails the RibbonSplitButton cast with InvalidCastException.
            var rb = ribbonItem as RibbonButton;
            if (rb != null)
            {
                _text_default = rb.Text;
                _keyTip_default = rb.KeyTip;
            }
            else
            {
                var sb = (RibbonSplitButton)ribbonItem;
                _text_default = sb.Text;
                _keyTip_default = sb.KeyTip;
            }

            // In design mode the default snapshot and the editable set are separate clones of the
            // item's icons. Edits therefore never change the snapshot, and ShouldSerializeIconSet
            // can tell the two apart.
            if (C1.Win.Design.DesignUtil.IsInDesignMode())
            {
                _iconSet_default = ribbonItem.IconSet.Clone() as C1.Framework.IconSet;
                _iconSet = ((RibbonIconItem)RibbonItem)?.IconSet.Clone() as C1.Framework.IconSet;
            }

            // Subscribed after the design-mode replacement, so the handler is attached to the set
            // that IconSet returns.
            _iconSet.CollectionChanged += CollectionChanged;
            // Only Overlay counts as compact; any other relation gives a false default.
            _compactLayout_default = ribbonItem.TextImageRelation == C1.Win.Ribbon.TextImageRelation.Overlay;
            // Reads QAT membership through RibbonPreview, which the base constructor has already
            // set. The preview's Ribbon and Qat must therefore exist when the element is built.
            _showInQat_default = ShowInQat;
        }

        /// <summary>
        /// Mirrors the local set onto the item after each change. The target is cleared and
        /// refilled with clones, so the item never shares icon objects with this set. For example,
        /// adding a second icon to a local set that holds one leaves the item with exactly two
        /// cloned icons. When the local set becomes empty nothing is copied, and the item keeps its
        /// previous icons.
        /// </summary>
        private void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_iconSet.Count > 0)
            {
                // targetIconSet is null when RibbonItem is null or its IconSet is null, and in
                // that case nothing is copied.
                C1.Framework.IconSet targetIconSet = ((RibbonIconItem)RibbonItem)?.IconSet;
                if (targetIconSet != null)
                {
                    targetIconSet.Clear();
                    foreach (C1.Framework.C1Icon icon in _iconSet)
                    {
                        targetIconSet.Add(icon.Clone() as C1.Framework.C1Icon);
                    }
                }
            }
        }

        #region publics

        /// <summary>
        /// Gets or sets a value indicating whether the button is added to Ribbon QAT.
        /// </summary>
        [C1Description("ButtonPreviewElement.ShowInQat", "Gets or sets whether the button is added to Ribbon QAT.")]
        public bool ShowInQat
        {
            get
            {
                // Membership in the ribbon's QAT collection is the only state; nothing is cached
                // in the element.
                return RibbonPreview.Ribbon.Qat.Items.Contains(RibbonItem);
            }
            set
            {
                RibbonQatItemCollection items = RibbonPreview.Ribbon.Qat.Items;
                // The index is looked up once and decides both branches, so adding an item already
                // present, or removing one that is absent, does nothing.
                var index = items.IndexOf(RibbonItem);
                if (value)
                {
                    if (index < 0)
                    {
                        items.Add(RibbonItem);
                    }
                }
                else
                {
                    if (index >= 0)
                    {
                        // The entry is disposed after removal only when it is separate from the
                        // RibbonItem it represents, so the live button stays usable.
                        RibbonItem item = items[index];
                        items.RemoveAt(index);
                        if (!ReferenceEquals(item, RibbonItem))
                        {
                            item.Dispose();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Compares live QAT membership with the membership captured at construction.
        /// </summary>
        protected internal bool ShouldSerializeShowInQat()
        {
            return ShowInQat != ShowInQatDefault;
        }
        protected internal void ResetShowInQat()
        {
            ShowInQat = ShowInQatDefault;
        }


        /// <summary>
        /// Setting the default also applies it: ResetShowInQat adds the item to the QAT or removes
        /// it to match.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowInQatDefault
        {
            get
            {
                return _showInQat_default;
            }
            set
            {
                _showInQat_default = value;
                ResetShowInQat();
            }
        }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        [C1Description("ButtonPreviewElement.Text", "Gets or sets the button text.")]
        public string Text
        {
            get
            {
                // Split buttons and plain buttons expose Text separately, so the getter chooses by
                // runtime type; any other item type fails the RibbonButton cast.
                return (RibbonItem is RibbonSplitButton) ? (((RibbonSplitButton)RibbonItem).Text) : (((RibbonButton)RibbonItem).Text);
            }
            set
            {
                if (RibbonItem is RibbonSplitButton)
                {
                    ((RibbonSplitButton)RibbonItem).Text = value;
                }
                else
                {
                    ((RibbonButton)RibbonItem).Text = value;
                }
                // Clears the cache so the next GetCachedText reads the new value.
                _text = null;
            }
        }

        /// <summary>
        /// Reads Text once and keeps it until the Text setter clears the cache; text changed
        /// directly on the RibbonItem is not seen before then.
        /// </summary>
        internal string GetCachedText()
        {
            if (_text == null)
            {
                _text = Text;
            }
            return _text;
        }
        protected internal bool ShouldSerializeText()
        {
            return Text != TextDefault;
        }
        protected internal void ResetText()
        {
            Text = TextDefault;
        }

        /// <summary>
        /// Null becomes an empty string, and the live button text is reset to the new default.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string TextDefault
        {
            get
            {
                return _text_default;
            }
            set
            {
                _text_default = value ?? string.Empty;
                ResetText();
            }
        }

        /// <summary>
        /// Gets or sets the KeyTip text.
        /// </summary>
        [C1Description("ButtonPreviewElement.KeyTip", "Gets or sets the KeyTip text.")]
        public string KeyTip
        {
            get
            {
                // Uses the same runtime-type dispatch as Text, but KeyTip has no cache.
                return (RibbonItem is RibbonSplitButton) ? (((RibbonSplitButton)RibbonItem).KeyTip) : (((RibbonButton)RibbonItem).KeyTip);
            }
            set
            {
                if (RibbonItem is RibbonSplitButton)
                {
                    ((RibbonSplitButton)RibbonItem).KeyTip = value;
                }
                else
                {
                    ((RibbonButton)RibbonItem).KeyTip = value;
                }
            }
        }
        protected internal bool ShouldSerializeKeyTip()
        {
            return KeyTip != KeyTipDefault;
        }
        protected internal void ResetKeyTip()
        {
            KeyTip = KeyTipDefault;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string KeyTipDefault
        {
            get
            {
                return _keyTip_default;
            }
            // Null becomes an empty string, and the live KeyTip is reset to the new default.
            set
            {
                _keyTip_default = value ?? string.Empty;
                ResetKeyTip();
            }
        }

        /// <summary>
        /// Gets the icon set.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("RibbonItem.IconSet", "Gets the icon set.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public C1.Framework.IconSet IconSet
        {
            get
            {
                return _iconSet;
            }
        }

        /// <summary>
        /// The icon set is persisted only when it holds icons and differs from the snapshot. An
        /// empty set is never written, just as CollectionChanged copies nothing once the set is
        /// empty.
        /// </summary>
        protected internal bool ShouldSerializeIconSet()
        {
            return _iconSet.Count > 0 && !_iconSet.Equals(_iconSet_default);
        }

        /// <summary>
        /// Acts only in design mode, where it re-snapshots both the default and the editable set
        /// from the item's current icons. Outside design mode a reset changes nothing.
        /// </summary>
        protected internal void ResetIconSet()
        {
            if (C1.Win.Design.DesignUtil.IsInDesignMode())
            {
                _iconSet_default = ((RibbonIconItem)RibbonItem)?.IconSet.Clone() as C1.Framework.IconSet;
                _iconSet = ((RibbonIconItem)RibbonItem)?.IconSet.Clone() as C1.Framework.IconSet;
            }
        }


        /// <summary>
        /// Gets or sets the button small image.
        /// </summary>
        [C1Description("ButtonPreviewElement.SmallImage", "Gets or sets the button small image.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image SmallImage
        {
            get
            {
                // The cast throws for an item that is not a RibbonIconItem; ?. covers only a null
                // RibbonItem.
                return ((RibbonIconItem)RibbonItem)?.SmallImage;
            }
            set
            {
                // The setter uses as, so on a non-icon item the assignment is skipped without
                // error.
                RibbonIconItem item = RibbonItem as RibbonIconItem;
                if (item != null)
                {
                    item.SmallImage = value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the button large image.
        /// </summary>
        [C1Description("ButtonPreviewElement.LargeImage", "Gets or sets the button large image.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image LargeImage
        {
            get
            {
                return ((RibbonIconItem)RibbonItem)?.LargeImage;
            }
            set
            {
                RibbonIconItem item = RibbonItem as RibbonIconItem;
                if (item != null)
                {
                    item.LargeImage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the button should display text below the image in one row.
        /// Applied for RibbonButton and RibbonSplitButton.
        /// </summary>
        [C1Description("ButtonPreviewElement.CompactLayout", "Gets or sets whether the button should display text below the image in one row.")]
        public bool CompactLayout
        {
            get
            {
                RibbonIconItem btn = RibbonItem as RibbonIconItem;
                // Reads as true when the item is not a RibbonIconItem; otherwise only Overlay
                // reads as true.
                return (btn == null) ? true : (btn.TextImageRelation == C1.Win.Ribbon.TextImageRelation.Overlay);
            }
            set
            {
                RibbonIconItem btn = RibbonItem as RibbonIconItem;
                if (btn != null)
                {
                    // Only two relations are ever written: true gives Overlay and false gives
                    // ImageAboveText, so setting false replaces whatever relation the item had.
                    btn.TextImageRelation = (value) ? C1.Win.Ribbon.TextImageRelation.Overlay : C1.Win.Ribbon.TextImageRelation.ImageAboveText;
                }
            }
        }
        /// <summary>
        /// Compared against the layout captured at construction, using the same Overlay-only rule.
        /// </summary>
        protected internal bool ShouldSerializeCompactLayout()
        {
            return CompactLayout != CompactLayoutDefault;
        }
        protected internal void ResetCompactLayout()
        {
            CompactLayout = CompactLayoutDefault;
        }


        /// <summary>
        /// Setting the default also applies it to the item through ResetCompactLayout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CompactLayoutDefault
        {
            get
            {
                return _compactLayout_default;
            }
            set
            {
                _compactLayout_default = value;
                ResetCompactLayout();
            }
        }

        #endregion
    }

    /// <summary>
    /// Represents a class which encapsulate the Ribbon item element with some specific Ribbon function
    /// such as Save, Zoom In, Zoom out, Change View mode... through PreviewAction property.
    /// </summary>
    public class LabelPreviewElement : BasePreviewElement
    {
        /// <summary>
        /// Uses the same cache-and-default scheme as ButtonPreviewElement, but Text is always read
        /// and written through a RibbonLabel cast.
        /// </summary>
        private string _text;
        private string _text_default;

        /// <summary>
        /// Initializes a new instance of the LabelPreviewElement class.
        /// </summary>
        /// <param name="rpc">The parent (<see cref="C1.Win.RibbonPreview.C1RibbonPreview"/> object).</param>
        /// <param name="ribbonLabel">The associated <see cref="C1.Win.Ribbon.RibbonLabel"/> object.</param>
        /// <param name="action">The associated RibbonAction object.</param>
        /// <param name="forMinimizedRibbon">True to use for minimized ribbon..</param>
        public LabelPreviewElement(C1RibbonPreview rpc, RibbonLabel ribbonLabel, RibbonPreviewAction action,
            bool forMinimizedRibbon = false)
            : base(rpc, ribbonLabel, action, forMinimizedRibbon)
        {
            // The label's text at construction is the default used by ShouldSerializeText and
            // ResetText.
            _text_default = ribbonLabel.Text;
        }

        /// <summary>
        /// Gets or sets the label text.
        /// </summary>
        [C1Description("LabelPreviewElement.Text", "Gets or sets the label text.")]
        public string Text
        {
            get
            {
                return ((RibbonLabel)RibbonItem).Text;
            }
            set
            {
                ((RibbonLabel)RibbonItem).Text = value;
                _text = null;
            }
        }

        /// <summary>
        /// Cached until the Text setter clears _text; text changed directly on the label is not
        /// seen before then.
        /// </summary>
        internal string GetCachedText()
        {
            if (_text == null)
            {
                _text = Text;
            }
            return _text;
        }
        protected internal bool ShouldSerializeText()
        {
            return Text != TextDefault;
        }
        protected internal void ResetText()
        {
            Text = TextDefault;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string TextDefault
        {
            get
            {
                return _text_default;
            }
            // Null becomes an empty string, and the label text is reset to the new default.
            set
            {
                _text_default = value ?? string.Empty;
                ResetText();
            }
        }
    }
}
