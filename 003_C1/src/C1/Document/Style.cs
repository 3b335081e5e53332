using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace C1.Document
{
    /// <summary>Represents a text or paragraph style.</summary>
    /// <remarks>
    /// Styles are late-bound objects that can be linked into a hierarchy. The ability to override a 
    /// style attribute allows related styles to share common attributes to make maintaining documents 
    /// more efficient and reliable. For example, you could create a Normal style for common text, 
    /// then create a Heading style based on Normal with a larger font, change its forecolor to blue, 
    /// and assign its text alignment to center. Then if you change the Normal style alignment to left, 
    /// your Heading style is still centered, but both styles would reflect a new font size you assigned 
    /// to the normal style. You can assign only editable style attributes. The style sheet always 
    /// resolves style properties and applies a default value to any attribute that is not resolved.
    /// </remarks>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public class Style : OwnedObject, IDictionaryItemLinkOwner, Util.IC1TextFormat, Util.IC1Background
    {
        #region defaults

        internal const string DefaultFontNameValue = "Arial";
        internal const float DefaultFontSizeValue = 10;
        internal const C1FontStyle DefaultFontStyleValue = C1FontStyle.Normal;
        internal const C1FontWeight DefaultFontWeightValue = C1FontWeight.Normal;
        internal const C1TextDecoration DefaultTextDecorationValue = C1TextDecoration.None;
        internal const TextPositionEnum DefaultTextPositionValue = TextPositionEnum.Normal;

        #endregion

        #region property keys

        internal const int SpacingKey = 0;
        internal const int BordersKey = 1;
        internal const int PaddingKey = 2;
        internal const int ImageAlignKey = 3;
        internal const int BackgroundImageAlignKey = 4;
        internal const int BackgroundImageKey = 5;
        internal const int BackColorKey = 6;
        internal const int BrushKey = 7;
        internal const int ForeColorKey = 8;
        internal const int FontNameKey = 9;
        internal const int FontSizeKey = 10;
        internal const int FontStyleKey = 11;
        internal const int FontWeightKey = 12;
        internal const int TextDecorationKey = 13;
        internal const int TextPositionKey = 14;
        internal const int TextAlignHorzKey = 15;
        internal const int TextAlignVertKey = 16;
        internal const int WordWrapKey = 17;
        internal const int WordWrapModeKey = 18;
        internal const int LineSpacingKey = 19;
        internal const int JustifyLastLineKey = 20;
        internal const int EolIsEndOfLinesKey = 21;
        internal const int MeasureTrailingSpacesKey = 22;
        internal const int MinOrphanLinesKey = 23;
        internal const int TextIndentKey = 24;
        internal const int CharSpacingKey = 25;
        internal const int CharWidthKey = 26;
        internal const int HyperlinkAttrsKey = 27;
        internal const int ActiveHyperlinkAttrsKey = 28;
        internal const int VisitedHyperlinkAttrsKey = 29;
        internal const int HoverHyperlinkAttrsKey = 30;
        internal const int RotationKey = 31;
        internal const int ShapeLineKey = 32;
        internal const int ShapeFillBrushKey = 33;
        internal const int ShapeFillColorKey = 34;
        internal const int ShadowKey = 35;
        internal const int ClientAreaOnlyKey = 36;
        internal const int CultureKey = 37;
        internal const int RightToLeftKey = 38;
        internal const int WritingModeKey = 39;
        internal const int FontStretchKey = 40;
        internal const int TextAngleKey = 41;
        internal const int TextFitModeKey = 42;
        internal const int FontDataKey = 43;
        /// <summary>
        /// This shares the value 43 with FontDataKey, so reading or writing through either name
        /// reaches the same slot and the same descriptor.
        /// </summary>
        internal const int FontDataAliasKey = 43;
        /// <summary>
        /// This equals the number of entries in _defs, which run from key 0 to key 43. Any key at
        /// or above it has no descriptor.
        /// </summary>
        internal const int UnusedKey = 44;

        #endregion

        /// <summary>
        /// The Name field holds the property name. JustifyLastLineKey and EolIsEndOfLinesKey keep
        /// the names of their obsolete properties.
        /// </summary>
        struct PropertyDescriptor
        {
            public string Name;
            /// <summary>Indicates if the value can be inherited from parent styles.</summary>
            public bool IsInheritable;
            /// <summary>Default value for the property.</summary>
            public object DefaultValue;
            /// <summary>Specifies property type</summary>
            public Type ValueType;
            /// <summary>
            /// This is null for every entry in _defs.
            /// </summary>
            public Type AuxiliaryType;

            public PropertyDescriptor(string name, bool isInheritable, object defaultValue, Type valueType, Type auxiliaryType)
            {
                Name = name;
                IsInheritable = isInheritable;
                DefaultValue = defaultValue;
                ValueType = valueType;
                AuxiliaryType = auxiliaryType;
            }
        }

        /// <summary>
        /// This table is indexed directly by the key constants above, so entry N must describe key
        /// N. Inserting or reordering an entry without renumbering the keys makes GetDefaultValue
        /// and TryGetInheritedValue read the wrong descriptor. Each DefaultValue is also unboxed by
        /// the typed getters, so it must be boxed as exactly the property's type. For example,
        /// LineSpacing needs 100f rather than 100, and TextIndent needs 0.0 rather than 0, or the
        /// cast in the getter throws.
        /// </summary>
        private static PropertyDescriptor[] _defs = new PropertyDescriptor[]
        {
            new PropertyDescriptor(/* SpacingKey */ "Spacing", false, default(C1.Interop.Thickness), 
                typeof(C1.Interop.Thickness), null ),
            new PropertyDescriptor(/* BordersKey */ "Border", false, new Border(), typeof(Border), null),
            new PropertyDescriptor(/* PaddingKey */ "Padding", false, default(C1.Interop.Thickness), 
                typeof(C1.Interop.Thickness), null ),
            new PropertyDescriptor(/* ImageAlignKey */ "ImageAlign", true, 
                C1.Document.ImageAlign.Default, typeof(ImageAlign), null),
            new PropertyDescriptor(/* BackgroundImageAlignKey */ "BackgroundImageAlign", false, 
                C1.Document.ImageAlign.Default, typeof(ImageAlign), null),
            new PropertyDescriptor(/* BackgroundImageKey */ "BackgroundImage", false, null, 
                typeof(DictionaryImageLink), null ),
            new PropertyDescriptor(/* BackColorKey */ "BackColor", false, C1.Interop.C1Colors.Transparent, typeof(Color), null),
            new PropertyDescriptor(/* BrushKey */ "Brush", false, null, typeof(C1Brush), null ),
            new PropertyDescriptor(/* ForeColorKey */ "ForeColor", true, C1.Interop.C1Colors.Black, typeof(Color), null),
            new PropertyDescriptor(/* FontNameKey */ "FontName", true, DefaultFontNameValue, typeof(string), null),
            new PropertyDescriptor(/* FontSizeKey */ "FontSize", true, DefaultFontSizeValue, typeof(float), null),
            new PropertyDescriptor(/* FontStyleKey */ "FontStyle", true, DefaultFontStyleValue, 
                typeof(C1FontStyle), null ),
            new PropertyDescriptor(/* FontWeightKey */ "FontWeight", true, DefaultFontWeightValue,
                typeof(C1FontWeight), null),
            new PropertyDescriptor(/* TextDecorationKey */ "TextDecoration", true, DefaultTextDecorationValue,
                typeof(C1TextDecoration), null),
            new PropertyDescriptor(/* TextPositionKey */ "TextPosition", true, DefaultTextPositionValue, 
                typeof(TextPositionEnum), null),
            new PropertyDescriptor(/* TextAlignHorzKey */ "TextAlignHorz", true, AlignHorzEnum.Near, 
                typeof(AlignHorzEnum), null ),
            new PropertyDescriptor(/* TextAlignVertKey */ "TextAlignVert", true, AlignVertEnum.Top, 
                typeof(AlignVertEnum), null ),
            new PropertyDescriptor(/* WordWrapKey */ "WordWrap", true, true, typeof(bool), null ),
            new PropertyDescriptor(/* WordWrapModeKey */ "WordWrapMode", true, WordWrapMode.Normal, typeof(WordWrapMode), null ),
            new PropertyDescriptor(/* LineSpacingKey */ "LineSpacing", true, 100f, typeof(float), null ),
            new PropertyDescriptor(/* JustifyLastLineKey */ "TreatLastLineNotEndOfParagraph", true, false, 
                typeof(bool), null ),
            new PropertyDescriptor(/* EolIsEndOfLinesKey */ "EolIsEndOfParagraph", true, true, typeof(bool), null ),
            new PropertyDescriptor(/* MeasureTrailingSpacesKey */ "MeasureTrailingSpaces", true, false, 
                typeof(bool), null ),
            new PropertyDescriptor(/* MinOrphanLinesKey */ "MinOrphanLines", false, 0, typeof(int), null ),
            new PropertyDescriptor(/* TextIndentKey */ "TextIndent", true, 0.0, typeof(double), null ),
            new PropertyDescriptor(/* CharSpacingKey */ "CharSpacing", true, 0.0, typeof(double), null ),
            new PropertyDescriptor(/* CharWidthKey */ "CharWidth", true, 100f, typeof(float), null ),
            new PropertyDescriptor(/* HyperlinkAttrsKey */ "HyperlinkAttrs", true, 
                C1HyperlinkAttrs.HoverDefault, typeof(C1HyperlinkAttrs), null ),
            new PropertyDescriptor(/* ActiveHyperlinkAttrsKey */ "ActiveHyperlinkAttrs", true, 
                null, typeof(C1HyperlinkAttrs), null ),
            new PropertyDescriptor(/* VisitedHyperlinkAttrsKey */ "VisitedHyperlinkAttrs", true, 
                C1HyperlinkAttrs.VisitedDefault, typeof(C1HyperlinkAttrs), null ),
            new PropertyDescriptor(/* HoverHyperlinkAttrsKey */ "HoverHyperlinkAttrs", true, 
                C1HyperlinkAttrs.HoverDefault, typeof(C1HyperlinkAttrs), null ),
            new PropertyDescriptor(/* RotationKey */ "Rotation", false, 0f, typeof(float), null ),
            new PropertyDescriptor(/* ShapeLineKey */ "ShapeLine", false, 
                new Line(), typeof(Line), null ),
            new PropertyDescriptor(/* ShapeFillBrushKey */ "ShapeFillBrush", false, null, null, null ),
            new PropertyDescriptor(/* ShapeFillColorKey */ "ShapeFillColor", false, 
                C1.Interop.C1Colors.Transparent, typeof(Color), null),
            new PropertyDescriptor(/* ShadowKey */ "Shadow", true, null, typeof(Shadow), null ),
            new PropertyDescriptor(/* ClientAreaOnlyKey */ "ClientAreaOnly", false, false, 
                typeof(bool), null ),
            new PropertyDescriptor(/* CultureKey */ "Culture", true, null, typeof(CultureInfo), null ),
            new PropertyDescriptor(/* RightToLeftKey */ "RightToLeft", true, false, typeof(bool), null ),
            new PropertyDescriptor(/* WritingModeKey */ "WritingMode", true, WritingMode.Horizontal, 
                         typeof(WritingMode), null ),
            new PropertyDescriptor(/* FontStretchKey */ "FontStretch", true, C1FontStretch.Normal, 
                typeof(C1FontStretch), null ),
            new PropertyDescriptor(/* TextAngleKey */ "TextAngle", true, 0f, 
                typeof(float), null ),
            new PropertyDescriptor(/* TextFitModeKey */ "TextFitMode", true, TextFitMode.None, 
                         typeof(TextFitMode), null ),
            new PropertyDescriptor(/* FontDataKey */ "FontData", true, null, typeof(byte[]), null ),
        };

        // actual property values list
        private class PropertyTable : PropsHashTable<object> 
        {
            public PropertyTable()
            {}
        }

        private StyleCollection _children;   // children styles

        Style _parent; // parent
        Style _ambientParent; // ambient parent
        int _childCount = 0;

        PropertyTable _props;

        /// <summary>
        /// This creates the table on first use, so a style with no own values carries no table.
        /// </summary>
        private void SetPropValueInternal(int index, object newVal)
        {
            if (_props == null)
                _props = new PropertyTable();
            _props.SetPropValue(index, newVal);
        }

        /// <summary>
        /// The result is a slot index into _props.Values, not the key itself, and it is -1 when the
        /// key is not set or no table exists.
        /// </summary>
        internal int GetPropertyIndex(int index)
        {
            return _props != null ? _props.GetPropIndex(index) : -1;
        }

        /// <summary>
        /// A null value removes this style's own value, so inheritance and defaults apply again.
        /// For BackgroundImageKey, null drops the whole link, both name and data.
        /// </summary>
        internal void SetOwnValue(int index, object newVal)
        {
            if (newVal == null)
            {
                if (_props != null)
                    _props.DeletePropValue(index);
                return;
            }
            if (_props == null)
                _props = new PropertyTable();
            switch (index)
            {
                // The existing link object is reused, and each call assigns only ItemName or only
                // Data on it. Any value other than a string must be an IImage, or the cast throws
                // InvalidCastException.
                case BackgroundImageKey:
                    {
                        DictionaryImageLink imgLink;
                        int i0 = GetPropertyIndex(BackgroundImageKey);
                        if (i0 != -1)
                        {
                            imgLink = (DictionaryImageLink)_props.Values[i0];
                        }
                        else
                        {
                            // The link is created with this style as its owner, so dictionary name
                            // lookups go through IDictionaryItemLinkOwner.Dictionary, which means
                            // through this style's Owner.
                            imgLink = new DictionaryImageLink(this);
                            _props.SetPropValue(index, imgLink);
                        }
                        if (newVal is string)
                            imgLink.ItemName = (string)newVal;
                        else
                            imgLink.Data = (GrapeCity.Documents.Drawing.IImage)newVal;
                    }
                    return;
                case ImageAlignKey:
                    break;
                // This stores the byte array as given, with the same effect as the shared store
                // below.
                case FontDataKey:
                    _props.SetPropValue(index, newVal);
                    return;
                default:
                    break;
            }
            _props.SetPropValue(index, newVal);
        }
        internal object GetDefaultValue(int index)
        {
            return _defs[index].DefaultValue;
        }
        internal object GetEffectiveValue(int index)
        {
            object v;
            // SetOwnValue never stores null, because a null value deletes the entry instead. An
            // unresolved key therefore falls back to the shared default object in _defs.
            if (!TryGetInheritedValue(index, out v))
                v = GetDefaultValue(index);
            return v;
        }
        // look for the given property value by first checking me, then my parent, then (for
        // inheritable properties) my ambient parent and the owner's ambient parent style.
        // returns value and true if found, false if not found.
        internal bool TryGetInheritedValue(int index, out object o)
        {
            int i = GetPropertyIndex(index);
            if (i != -1)
            {
                o = _props.Values[i];
                return true;
            }
            Style parStyle = Parent;
            if (parStyle != null && parStyle.TryGetInheritedValue(index, out o))
            {
                return true;
            }
            if (_defs[index].IsInheritable)
            {
                parStyle = AmbientParent;
                if (parStyle != null && parStyle.TryGetInheritedValue(index, out o))
                {
                    return true;
                }
                if (Owner != null)
                {
                    parStyle = Owner.GetAmbientParentStyle();
                    if (parStyle != null && parStyle.TryGetInheritedValue(index, out o))
                        return true;
                }
            }
            o = null;
            return false;
        }
        /// <summary>
        /// This removes only the own value. Parent, ambient and default resolution then apply.
        /// </summary>
        internal void ClearValue(int index)
        {
            if (_props != null)
                _props.DeletePropValue(index);
        }

        internal bool HasNoValues()
        {
            // This is true only when the style has no own values and no links, meaning every
            // property comes from the defaults or the owner's ambient parent.
            return (_props == null || _props.IsEmpty()) && _parent == null && _ambientParent == null ;
        }

        /// <summary>
        /// This counts every style that uses this one as Parent and every style that uses it as
        /// AmbientParent. A style set as both by the Parents setter counts twice.
        /// </summary>
        internal int ReferenceCount { get { return _childCount; } }

        internal GrapeCity.Documents.Drawing.IImage GetBackgroundImageData()
        {
            // A missing link resolves to null, because the BackgroundImage default in _defs is
            // null.
            var img = (DictionaryImageLink)(GetEffectiveValue(BackgroundImageKey));
            if (img == null)
                return null;
            return img.Data;
        }
        /// <summary>
        /// This is false when no link resolves, and also when the link exists but HasData is false,
        /// for example when only an item name was set.
        /// </summary>
        internal bool HasBackgroundImageData()
        {
            var img = (DictionaryImageLink)(GetEffectiveValue(BackgroundImageKey));
            if (img == null)
                return false;
            return img.HasData;
        }

        /// <summary>
        /// Specifies border attributes for the specified style.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public Border GetBorder()
        {
            return (Border)GetEffectiveValue(BordersKey);
        }

        internal Line GetShapeLine() { return (Line)GetEffectiveValue(ShapeLineKey); }
        internal ImageAlign GetImageAlignValue() { return (ImageAlign)GetEffectiveValue(ImageAlignKey); }
        internal ImageAlign GetBackgroundImageAlignValue() { return (ImageAlign)GetEffectiveValue(BackgroundImageAlignKey); }

        /// <summary>
        ///  Indicates if the background is visible.
        /// </summary>
        /// <remarks> 
        /// This function returns true if BackgroundImage is set or BackColor is set and not 
        /// C1Colors.Transparent.
        /// </remarks>
        public bool HasBackground()
        {
            // Checks run from cheapest to most expensive. A visible BackColor or any effective
            // Brush returns before the image link is resolved. Brush counts even when its own
            // colors are transparent.
            if (C1.Interop.C1Colors.IsVisible(BackColor))
                return true;
            if (Brush != null)
                return true;
            return HasBackgroundImageData();
        }
        /// <summary>
        /// This drops all own values and both parent links through the setters, so the former
        /// parents' reference counts are released. This style's own count is kept, since other
        /// styles may still link to it. Children are kept.
        /// </summary>
        public void Clear()
        {
            Parent = null;
            AmbientParent = null;
            _props = null;
        }
        /// <summary>
        /// Assigns the contents of source style to this style without assigning ambient parent style and resolving hierarchies.
        /// </summary>
        /// <param name="source">Style that is copied.</param>
        public void AssignNonInheritedFrom( Style source )
        {
            // This goes through the Parent setter, so the reference counts on the old and new
            // parents are adjusted. Only the Parent link is copied from the source.
            Parent = source._parent;
            if (source._props == null || source._props.Count <= 0)
            {
                _props = null;
                return;
            }
            if (_props == null)
                _props = new PropertyTable();
            // Flags and Keys are cloned, and Values is rebuilt at the same length. The two tables
            // never share arrays, and Values[i] stays paired with Keys[i].
            _props.Flags = (uint[])source._props.Flags.Clone();
            _props.Keys = (int[])source._props.Keys.Clone();
            _props.Values = new object[source._props.Values.Length];
            if (source._props.Keys != null)
            {
                for (int i = 0; i < source._props.Keys.Length; i++)
                {
                    if (source._props.Keys[i] == BackgroundImageKey)
                    {
                        // The background image gets a fresh link owned by this style, so its
                        // dictionary resolution follows this style's owner rather than the
                        // source's owner.
                        DictionaryImageLink imgLink = new DictionaryImageLink(this);
                        imgLink.AssignFrom((DictionaryImageLink)source._props.Values[i]);
                        _props.Values[i] = imgLink;
                    }
                    else
                    {
                        // VisualPrimitive values such as Border, Line and ImageAlign are cloned,
                        // so editing one style's copy does not alter the other. All other values
                        // are copied by reference.
                        VisualPrimitive v = source._props.Values[i] as VisualPrimitive;
                        if (v != null)
                            _props.Values[i] = v.Clone();
                        else
                            _props.Values[i] = source._props.Values[i];
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new instance of Style.
        /// </summary>
        public override object CreateSame()
        {
            return new Style();
        }
        /// <summary>
        /// Assigns the contents of source style to this style, including hierarcy references and backgroud image.
        /// </summary>
        /// <remarks>
        /// Assigns the contents of a source style to this style including hierarchy references. For PropImage property value, 
        /// internal image object referenced will be cloned. Therefore changing the actual background image of source style
        /// will affect background image of this style.
        /// </remarks>
        /// <param name="source">Object that is copied.</param>
        public override void AssignFrom( object source )
        {
            Style s = source as Style;
            if (s != null)
            {
                AssignNonInheritedFrom( s );
                AmbientParent = s._ambientParent;
                // When the source has no children, this style's collection is detached by clearing
                // its Owner. Styles in it then no longer find this style as their ambient parent.
                if (s._children == null)
                {
                    if (_children != null)
                    {
                        _children.Owner = null;
                        _children = null;
                    }
                    return;
                }
                // The Children getter creates the collection on demand, with this style as its
                // Owner, before the source's children are copied into it.
                Children.AssignFrom( s._children );
            }
        }

        /// <summary>
        /// Assigned to - and gets the owner of the behavior that the style applies to.
        /// </summary>
        public new IStyleOwner Owner
        {
            get 
            {
                // The base owner is cast, so an owner that is not an IStyleOwner makes this getter
                // throw InvalidCastException.
                return (IStyleOwner)base.Owner;
            }
            [EditorBrowsable( EditorBrowsableState.Never )]
            set { base.Owner = value; }
        }

        /// <summary>
        /// Gets or sets the base style that attributes are inherited from. 
        /// </summary>
        public C1.Document.Style Parent
        {
            get { return _parent; }
            // The old parent is decremented before the new one is incremented, so assigning the
            // same parent again leaves its count unchanged. The count is shared with AmbientParent
            // links.
            set 
            {
                if (_parent != null)
                    _parent._childCount--;
                _parent = value;
                if (_parent != null)
                    _parent._childCount++;
            }
        }

        /// <summary>
        /// Sets the base style that attributes are inherited from. 
        /// Sets both (<see cref="C1.Document.Style.Parent"/> and 
        /// <see cref="C1.Document.Style.AmbientParent"/> properties.
        /// </summary>
        public C1.Document.Style Parents
        {
            set
            {
                Parent = value;
                AmbientParent = value;
            }
        }

        /// <summary>
        /// Gets child style objects.
        /// </summary>
        public StyleCollection Children 
        {
            // The collection is owned by this style. StyleCollection reports its owner as the
            // ambient parent, so every child style resolves inheritable keys from this style
            // through the Owner branch of TryGetInheritedValue.
            get
            {
                if (_children == null)
                    _children = new StyleCollection() { Owner = this };
                return _children;
            }
        }

        /// <summary>
        /// Gets whether or not this style has children style objects.
        /// </summary>
        public bool HasChildren 
        { 
            get { return _children != null && _children.Count > 0; } 
        }

        /// <summary>
        /// Gets or sets the parent or ambient parent style that attributes are inherited from. 
        /// </summary>
        /// <remarks> 
        /// The behavior of ambient parent style is similar to the behavior of general parent style, except 
        /// that attributes are resolved differently. If an attribute doesn't exist in this style attributes 
        /// list, and no parent style contains this attribute, the AmbientParent style is then checked. The 
        /// AmbientParent style is intended to contain a set of common attributes for all styles used in a 
        /// style sheet. 
        /// </remarks>
        public C1.Document.Style AmbientParent
        {
            get { return _ambientParent; }
            set 
            {
                if (_ambientParent != null)
                    _ambientParent._childCount--;
                _ambientParent = value;
                if (_ambientParent != null)
                    _ambientParent._childCount++;
            }
        }

        /// <summary>
        /// Gets or sets the image used as the background.
        /// </summary>
        /// <remarks><see cref="C1.Document.Style.BackgroundImageName"/> property also can be used to set the image.</remarks>
        /// <seealso cref="C1.Document.Style.BackgroundImageName"/>
        public GrapeCity.Documents.Drawing.IImage BackgroundImage
        {
            get
            {
                // The link may come from a parent, so this can return inherited image data even
                // when this style set nothing.
                var imgLink = (DictionaryImageLink)(GetEffectiveValue(BackgroundImageKey));
                if (imgLink != null)
                    return imgLink.Data;
                return null;
            }
            set
            {
                SetOwnValue(BackgroundImageKey, value);
            }
        }
        /// <summary>
        /// Gets or sets the name of the image used as the background.
        /// </summary>
        /// <remarks>
        /// Firstly, you must add a image to <see cref="C1BaseDocument.Dictionary"/> then you can assign background 
        /// image to this instance by specifying the <seealso cref="C1BaseDocument.Dictionary"/>'s item name.
        /// </remarks>
        /// <example>
        /// This example demonstrates how to assign background image to this instance by specifying the 
        /// Dictionary's item name.
        /// <code lang="VisualBasic">
        ///	Private Sub Form1_Load(ByVal sender As System.Object, ByVal e As System.EventArgs)
        ///   document.Dictionary.Add("Image1", Bitmap.FromFile("Sample.jpg"))
        ///   document.Style.BackgroundImageName = "Image1"
        ///End Sub
        /// </code>
        /// <code lang="CS">
        /// private void Form1_Load(object sender, System.EventArgs e)
        ///  {
        ///    document.Dictionary.Add("Image1", Bitmap.FromFile("Sample.jpg"));
        ///    document.Style.BackgroundImageName = "Image1";
        ///  }
        /// </code>
        /// </example>
        /// <seealso cref="C1.Document.Style.BackgroundImage"/>
        /// <seealso cref="C1PrintDocument.Dictionary"/>
        public string BackgroundImageName
        {
            get
            {
                // This returns the item name from the effective link, which may belong to a parent
                // style.
                var imgLink = (DictionaryImageLink)(GetEffectiveValue(BackgroundImageKey));
                if (imgLink != null)
                    return imgLink.ItemName;
                return null;
            }
            set
            {
                SetOwnValue(BackgroundImageKey, value);
            }
        }


        /// <summary>
        /// Gets or sets advanced visual properties of the drawing scheme for filling text.
        /// </summary>
        /// <remarks>
        /// Brush can be null. Setting <see cref="ForeColor"/> property will set Brush 
        /// to null. Setting Brush will also set ForeColor to the color of 
        /// the one gradient stop if brush has no more than 1 gradient stops.
        /// </remarks>
        public C1Brush Brush
        {
            // The default is null, so this is null unless this style or its Parent chain sets a
            // brush. BrushKey is not inheritable through ambient parents.
            get { return (C1Brush)GetEffectiveValue(BrushKey); }
            set
            {
                SetOwnValue(BrushKey, value);
            }
        }

        /// <summary>
        /// Gets or sets a color that defines the text color of the styles.
        /// </summary>
        /// <remarks>
        /// For text rendering, value of white color (255, 255, 255) is treated specially, so, 
        /// it never becomes too light.
        /// </remarks>
        public Color ForeColor
        {
            // ForeColor is inheritable, so it resolves through Parent, then ambient parents and
            // the owner's ambient style.
            get { return (Color)GetEffectiveValue(ForeColorKey); }
            set
            {
                SetOwnValue(ForeColorKey, value);
            }
        }

        /// <summary>
        /// Gets or sets value that indicates the rotation in degrees of text, line, behavior.
        /// </summary>
        public float Rotation
        {
            get { return (float)GetEffectiveValue(RotationKey); }
            set
            {
                SetOwnValue(RotationKey, value);
            }
        }

        /// <summary>
        /// Gets or sets horizontal text alignment of the style.
        /// </summary>
        public AlignHorzEnum TextAlignHorz
        {
            get { return (AlignHorzEnum)GetEffectiveValue(TextAlignHorzKey); }
            set
            {
                SetOwnValue(TextAlignHorzKey, value);
            }
        }

        /// <summary>
        /// Gets or sets vertical text alignment of the style.
        /// </summary>
        public AlignVertEnum TextAlignVert
        {
            get { return (AlignVertEnum)GetEffectiveValue(TextAlignVertKey); }
            set
            {
                SetOwnValue(TextAlignVertKey, value);
            }
        }
        /// <summary>
        /// Gets or sets line spacing between paragraphs of the style.
        /// </summary>
        /// <remarks>This property is measured in percentage of normal line spacing.</remarks>
        public float LineSpacing
        {
            // This is a percentage of normal spacing. The default 100 means single spacing, and
            // 150 gives 1.5 times the normal line height.
            get { return (float)GetEffectiveValue(LineSpacingKey); }
            set
            {
                SetOwnValue(LineSpacingKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the text wraps within the area of a document.
        /// </summary>
        /// <acc>If this property is set to true, text wraps at the right boundary of the document and
        /// any code that is necessary to keep track of the line breaks is inserted into the document.</acc>
        public bool WordWrap
        {
            get { return (bool)GetEffectiveValue(WordWrapKey); }
            set
            {
                SetOwnValue(WordWrapKey, value);
            }
        }

        /// <summary>
        /// Gets or sets hyperlink attributes.
        /// </summary>
        public C1HyperlinkAttrs HyperlinkAttrs
        {
            get { return (C1HyperlinkAttrs)GetEffectiveValue(HyperlinkAttrsKey); }
            set
            {
                SetOwnValue(HyperlinkAttrsKey, value);
            }
        }

        /// <summary>
        /// Gets or sets visited hyperlink attributes.
        /// </summary>
        /// <remarks><seealso cref="C1HyperlinkAttrs.Visited"/> property specifics whether current hyperlink is visited.</remarks>
        /// <seealso cref="C1HyperlinkAttrs.Visited"/>
        public C1HyperlinkAttrs VisitedHyperlinkAttrs
        {
            get { return (C1HyperlinkAttrs)GetEffectiveValue(VisitedHyperlinkAttrsKey); }
            set
            {
                SetOwnValue(VisitedHyperlinkAttrsKey, value);
            }
        }

        /// <summary>
        /// Gets or sets hover hyperlink attributes.
        /// </summary>
        /// <remarks><seealso cref="C1HyperlinkAttrs.Hover"/> property specifics whether current hyperlink is hovered.</remarks>
        /// <seealso cref="C1HyperlinkAttrs.Hover"/>
        public C1HyperlinkAttrs HoverHyperlinkAttrs
        {
            get { return (C1HyperlinkAttrs)GetEffectiveValue(HoverHyperlinkAttrsKey); }
            set
            {
                SetOwnValue(HoverHyperlinkAttrsKey, value);
            }
        }
        /// <summary>
        /// Gets or sets active hyperlink attributes.
        /// </summary>
        /// <remarks><seealso cref="C1HyperlinkAttrs.Active"/> property specifics whether current hyperlink is active.</remarks>
        /// <seealso cref="C1HyperlinkAttrs.Active"/>
        public C1HyperlinkAttrs ActiveHyperlinkAttrs
        {
            // The default for this key is null, so this returns null unless some style in the
            // Parent or ambient chain sets it.
            get { return (C1HyperlinkAttrs)GetEffectiveValue(ActiveHyperlinkAttrsKey); }
            set
            {
                SetOwnValue(ActiveHyperlinkAttrsKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether to measure the last line of paragraph as an independent line.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Obsolete("Use JustifyLastLine instead.")]
        public bool TreatLastLineNotEndOfParagraph
        {
            get { return (bool)GetEffectiveValue(JustifyLastLineKey); }
            set
            {
                SetOwnValue(JustifyLastLineKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether or not the end-of-line character represents end of paragraph.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        [Obsolete("Use JustifyEndOfLines instead.")]
        public bool EolIsEndOfParagraph
        {
            get { return (bool)GetEffectiveValue(EolIsEndOfLinesKey); }
            set
            {
                SetOwnValue(EolIsEndOfLinesKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether or not trailing spaces have been measured.
        /// </summary>
        public bool MeasureTrailingSpaces
        {
            get { return (bool)GetEffectiveValue(MeasureTrailingSpacesKey); }
            set
            {
                SetOwnValue(MeasureTrailingSpacesKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the amount of space between each edge of the content rectangle and the reactangle for content.
        /// </summary>
        public C1.Interop.Thickness Padding
        {
            get { return (C1.Interop.Thickness)GetEffectiveValue(PaddingKey); }
            set
            {
                SetOwnValue(PaddingKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the overall space between each edge of the renderee and the surrounding renderee.
        /// </summary>
        /// <remarks><seealso cref="C1.Document.Style.Padding"/> spaces between the text and the border.</remarks>
        /// <seealso cref="C1.Document.Style.Padding"/>
        public C1.Interop.Thickness Spacing
        {
            get { return (C1.Interop.Thickness)GetEffectiveValue(SpacingKey); }
            set
            {
                SetOwnValue(SpacingKey, value);
            }
        }


        /// <summary>
        /// Gets or sets border attributes.
        /// </summary>
        public IBorder Borders
        {
            // This returns the stored Border only when this style owns one. Otherwise it returns a
            // proxy that reads the inherited value and materializes an own Border on the first
            // write. Reading never creates an own entry.
            get
            {
                var i = GetPropertyIndex(BordersKey);
                if (i >= 0)
                    return (Border)_props.Values[i];
                return new StyleBorderProxy( this );
            }
            set
            {
                if (value == null)
                {
                    SetOwnValue( BordersKey, null );
                    return;
                }
                // Any IBorder that is not a Border is copied into a new Border, so the stored
                // value is always a Border. The getter and GetBorder cast to Border.
                var b = value as Border;
                if (b == null)
                {
                    b = new Border();
                    b.AssignFrom( value );
                }
                SetOwnValue(BordersKey, b);
            }
        }

        /// <summary>
        /// Gets the shadow attributes of this style.
        /// </summary>
        public Shadow Shadow
        {
            get { return (Shadow)GetEffectiveValue(ShadowKey); }
            set
            {
                SetOwnValue(ShadowKey, value);
            }
        }

        /// <summary>
        /// Gets object that defines how image is aligned for the style.
        /// </summary>
        public IImageAlign ImageAlign
        {
            get
            {
                var i = GetPropertyIndex(ImageAlignKey);
                if (i >= 0)
                    return (ImageAlign)_props.Values[i];
                // This works like Borders. A proxy reads the inherited ImageAlign, and writing
                // through it creates an own copy for ImageAlignKey only.
                return new StyleImageAlignProxy( this, ImageAlignKey );
            }
            set
            {
                if (value == null)
                {
                    SetOwnValue( ImageAlignKey, null );
                    return;
                }
                // Foreign IImageAlign implementations are copied into an ImageAlign, because the
                // getter and the proxies cast stored values to ImageAlign.
                var b = value as ImageAlign;
                if (b == null)
                {
                    b = new ImageAlign();
                    b.AssignFrom( value );
                }
                SetOwnValue(ImageAlignKey, b);
            }
        }

        /// <summary>
        /// Gets object that defines how background image is aligned for the style.
        /// </summary>
        public IImageAlign BackgroundImageAlign
        {
            get
            {
                var i = GetPropertyIndex(BackgroundImageAlignKey);
                if (i >= 0)
                    return (ImageAlign)_props.Values[i];
                // The proxy is bound to BackgroundImageAlignKey, so edits through it never touch
                // ImageAlign.
                return new StyleImageAlignProxy( this, BackgroundImageAlignKey );
            }
            set
            {
                if (value == null)
                {
                    SetOwnValue( BackgroundImageAlignKey, null );
                    return;
                }
                var b = value as ImageAlign;
                if (b == null)
                {
                    b = new ImageAlign();
                    b.AssignFrom( value );
                }
                SetOwnValue(BackgroundImageAlignKey, b);
            }
        }

        /// <summary>
        /// Gets or sets a color that defines the background color of the style.
        /// </summary>
        public Color BackColor
        {
            get { return (Color)GetEffectiveValue(BackColorKey); }
            set
            {
                SetOwnValue(BackColorKey, value);
            }
        }

        /// <summary>
        /// Gets minimum number of lines to fit on the current page.
        /// </summary>
        /// <remarks>This property matters only when paginating behavior.</remarks>
        public int MinOrphanLines
        {
            // This key is not inheritable, so it comes only from this style or its Parent chain,
            // defaulting to 0.
            get { return (int)GetEffectiveValue(MinOrphanLinesKey); }
            set
            {
                SetOwnValue(MinOrphanLinesKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the renderee is drawn within the color client area or the entire client area.
        /// </summary>
        /// <remarks>The renderee is the area of the line.</remarks>
        /// <seealso cref="BackColor"/>
        public bool ClientAreaOnly
        {
            get { return (bool)GetEffectiveValue(ClientAreaOnlyKey); }
            set
            {
                SetOwnValue(ClientAreaOnlyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the brush used as shape line fill color.
        /// </summary>
        public C1Brush ShapeFillBrush
        {
            // This descriptor declares no value type, and the default is null.
            get { return (C1Brush)GetEffectiveValue(ShapeFillBrushKey); }
            set
            {
                SetOwnValue(ShapeFillBrushKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the shape.
        /// </summary>
        public Color ShapeFillColor
        {
            get { return (Color)GetEffectiveValue(ShapeFillColorKey); }
            set
            {
                SetOwnValue(ShapeFillColorKey, value);
            }
        }

        /// <summary>
        /// Gets the line or border attributes of the shape.
        /// </summary>
        public ILine ShapeLine
        {
            get
            {
                var i = GetPropertyIndex(ShapeLineKey);
                if (i >= 0)
                    return (Line)_props.Values[i];
                // This returns an own Line only if one is stored. Otherwise a proxy reads the
                // effective line and copies it on the first write.
                return new StyleLineProxy( this, ShapeLineKey );
            }
            set
            {
                if (value == null)
                {
                    SetOwnValue( ShapeLineKey, null );
                    return;
                }
                // This is converted to Line for the same reason: stored values are cast to Line
                // when read.
                var b = value as Line;
                if (b == null)
                {
                    b = new Line();
                    b.AssignFrom( value );
                }
                SetOwnValue( ShapeLineKey, b );
            }
        }

        /// <summary>
        /// Gets or sets text indentation for the first line of paragraph rendered with the style.
        /// </summary>
        public double TextIndent
        {
            get { return (double)GetEffectiveValue(TextIndentKey); }
            set
            {
                SetOwnValue(TextIndentKey, value);
            }
        }

        /// <summary>
        /// Gets or sets character spacing.
        /// </summary>
        /// <remarks>Positive values mean spreading characters apart, negative values mean packing characters together.</remarks>
        public double CharSpacing
        {
            get { return (double)GetEffectiveValue(CharSpacingKey); }
            set
            {
                SetOwnValue(CharSpacingKey, value);
            }
        }

        /// <summary>
        /// Gets or sets character width in percent of normal.
        /// </summary>
        /// <remarks>The value of 100 represents normal character width.</remarks>
        public float CharWidth
        {
            // The value 100 is normal width, and 50 halves each character's width.
            get { return (float)GetEffectiveValue(CharWidthKey); }
            set
            {
                SetOwnValue(CharWidthKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the last line of justified paragraph is aligned to width.
        /// </summary>
        /// <remarks>This property matters only when <see cref="TextAlign"/> is <see cref="C1.Document.TextAlign.Justify"/>.</remarks>
        public bool JustifyLastLine
        {
            // This shares its key with the obsolete TreatLastLineNotEndOfParagraph, so the two
            // properties always read and write the same value.
            get { return (bool)GetEffectiveValue(JustifyLastLineKey); }
            set
            {
                SetOwnValue(JustifyLastLineKey, value);
            }
        }
        /// <summary>
        /// Gets or sets whether the break at the end of each line (but the last one) aligned to width.
        /// </summary>
        /// <remarks>This property matters only when <see cref="RenderTextElement.TextAlign"/> is <see cref="C1.Document.TextAlign.Justify"/>.</remarks>
        public bool JustifyEndOfLines
        {
            // The stored flag is the inverse of this property. With the default
            // EolIsEndOfParagraph = true, JustifyEndOfLines reads false, and setting it to true
            // stores false.
            get { return !(bool)GetEffectiveValue(EolIsEndOfLinesKey); }
            set
            {
                SetOwnValue(EolIsEndOfLinesKey, !value);
            }
        }

        /// <summary>
        /// Gets or sets the word wrap mode.
        /// </summary>
        /// <remarks>This value is effective only if <see cref="WordWrap"/> is true.</remarks>
        public WordWrapMode WordWrapMode
        {
            get { return (WordWrapMode)GetEffectiveValue(WordWrapModeKey); }
            set
            {
                SetOwnValue(WordWrapModeKey, value);
            }
        }

        /// <summary>
        /// Gets or sets text angle.
        /// </summary>
        public float TextAngle
        {
            get { return (float)GetEffectiveValue(TextAngleKey); }
            set
            {
                SetOwnValue(TextAngleKey, value);
            }
        }

        /// <summary>
        /// Gets or sets text fit mode.
        /// </summary>
        public TextFitMode TextFitMode
        {
            get { return (TextFitMode)GetEffectiveValue(TextFitModeKey); }
            set
            {
                SetOwnValue(TextFitModeKey, value);
            }
        }

        /// <summary>
        /// Gets or sets TTF font data.
        /// </summary>
        public byte[] FontData
        {
            // This is inheritable, so font data set on an ambient style reaches every style that
            // resolves through it. The default is null.
            get { return (byte[])GetEffectiveValue(FontDataKey); }
            set
            {
                SetOwnValue(FontDataKey, value);
            }
        }

        /// <summary>
        /// Gets or sets a font family name that represents font family for the style.
        /// </summary>
        public string FontName
        {
            get { return (string)GetEffectiveValue(FontNameKey); }
            set
            {
                SetOwnValue(FontNameKey, value);
            }
        }

        /// <summary>
        /// Gets or sets a font size that represents font size for the style.
        /// </summary>
        public float FontSize
        {
            get { return (float)GetEffectiveValue(FontSizeKey); }
            set
            {
                SetOwnValue(FontSizeKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the font style.
        /// </summary>
        public C1FontStyle FontStyle
        {
            get { return (C1FontStyle)GetEffectiveValue(FontStyleKey); }
            set
            {
                SetOwnValue(FontStyleKey, value);
            }
        }
        /// <summary>
        /// Gets or sets the font stretch.
        /// </summary>
        public C1FontStretch FontStretch
        {
            get { return (C1FontStretch)GetEffectiveValue(FontStretchKey); }
            set
            {
                SetOwnValue(FontStretchKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the font weight.
        /// </summary>
        /// <remarks><see cref="DefaultFontWeightValue"/> is used as default value.</remarks>
        /// <seealso cref="DefaultFontWeightValue"/>
        public C1FontWeight FontWeight
        {
            get { return (C1FontWeight)GetEffectiveValue(FontWeightKey); }
            set
            {
                SetOwnValue(FontWeightKey, value);
            }
        }

        /// <summary>
        /// Gets or sets font decoration attributes for the renderee.
        /// </summary>
        public C1TextDecoration TextDecoration
        {
            get { return (C1TextDecoration)GetEffectiveValue(TextDecorationKey); }
            set
            {
                SetOwnValue(TextDecorationKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the text position of renderee relative to the baseline.
        /// </summary>
        public TextPositionEnum TextPosition
        {
            get { return (TextPositionEnum)GetEffectiveValue(TextPositionKey); }
            set
            {
                SetOwnValue(TextPositionKey, value);
            }
        }

        /// <summary>
        /// Indicates the culture name that is language and optionally the region 
        /// to differentiate languages that might be spoken in multiple countries or regions.
        /// </summary>
        /// <remarks>This property is provided only for serializing and deserializing.</remarks>
        public CultureInfo Culture
        {
            // The default is null, so an unset culture resolves to null rather than a current
            // culture.
            get { return (CultureInfo)GetEffectiveValue(CultureKey); }
            set
            {
                SetOwnValue(CultureKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether text is aligned from right to left.
        /// </summary>
        public bool RightToLeft
        {
            get { return (bool)GetEffectiveValue(RightToLeftKey); }
            set
            {
                SetOwnValue(RightToLeftKey, value);
            }
        }

        /// <summary>
        /// Gets or sets text alignment mode.
        /// </summary>
        public WritingMode WritingMode
        {
            get { return (WritingMode)GetEffectiveValue(WritingModeKey); }
            set
            {
                SetOwnValue(WritingModeKey, value);
            }
        }

        /// <summary>
        /// This resolves background image names through the owner, so a link's ItemName depends on
        /// where the style is attached.
        /// </summary>
        Dictionary IDictionaryItemLinkOwner.Dictionary 
        {
            get 
            {
                // An unowned style has no dictionary, so background image names cannot be resolved
                // until the style is attached.
                if (this.Owner != null)
                    return this.Owner.Dictionary;
                return null;
            }
        }
        Color Util.IC1Background.GetColor()
        {
            return (Color)GetEffectiveValue(BackColorKey);
        }
        C1Brush Util.IC1Background.GetBrush()
        {
            return (C1Brush)GetEffectiveValue(BrushKey);
        }
        GrapeCity.Documents.Drawing.IImage Util.IC1Background.GetImage()
        {
            // The data check comes first, so a link that has only an item name yields null here
            // rather than the link's Data.
            if (!this.HasBackgroundImageData())
                return null;
            return this.GetBackgroundImageData();
        }
        IImageAlign Util.IC1Background.GetImageAlign()
        {
            return this.GetBackgroundImageAlignValue();
        }
        /// <summary>
        /// This returns null when no style in the chain sets the key, so callers can tell "unset"
        /// apart from false. The public RightToLeft instead falls back to the default false.
        /// </summary>
        bool? Util.IC1TextFormat.RightToLeft
        {
            get
            {
                object o;
                if (this.TryGetInheritedValue( RightToLeftKey, out o ))
                    return (bool)o;
                return null;
            }
        }

        // line attributes that write through to the owning style on change
        private struct StyleLineProxy : ILine
        {
            public Style owner;
            public int propertyId;

            public StyleLineProxy(Style owner, int propertyId)
            {
                this.owner = owner;
                this.propertyId = propertyId;
            }

            /// <summary>
            /// The first write through a proxy copies the effective value, which may be inherited
            /// or the default, into an own Line. The mutation happens on that copy. Two things
            /// follow. The shared default instance in _defs is never modified. After this first
            /// write, later changes to the parent's line no longer reach any field of this style's
            /// line.
            /// </summary>
            private Line GetOwnLine()
            {
                int i = owner.GetPropertyIndex(propertyId);
                if (i >= 0)
                    return (Line)owner._props.Values[i];
                Line line = new Line();
                line.AssignFrom((Line)owner.GetEffectiveValue(propertyId));
                owner.SetOwnValue(propertyId, line);
                return line;
            }

            public DashStyle Style
            {
                get { return ((Line)owner.GetEffectiveValue(propertyId)).Style; }
                set { GetOwnLine().Style = value; }
            }

            public double Width
            {
                get { return ((Line)owner.GetEffectiveValue(propertyId)).Width; }
                set { GetOwnLine().Width = value; }
            }

            public Color Color
            {
                get { return ((Line)owner.GetEffectiveValue(propertyId)).Color; }
                set { GetOwnLine().Color = value; }
            }
        }

        // border attributes that write through to the owning style on change
        private struct StyleBorderProxy : IBorder
        {
            public Style owner;
            /// <summary>
            /// This is fixed to BordersKey, because borders have a single slot.
            /// </summary>
            public const int BordersId = BordersKey;

            public StyleBorderProxy(Style owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// This works the same way as StyleLineProxy.GetOwnLine. The inherited or default
            /// Border is snapshotted into an own copy before the first change, so the static
            /// default Border is never mutated. From then on, every side comes from this style's
            /// own copy.
            /// </summary>
            private IBorder GetOwnBorder()
            {
                int i = owner.GetPropertyIndex(BordersId);
                if (i >= 0)
                    return (Border)owner._props.Values[i];
                Border border = new Border();
                border.AssignFrom((Border)owner.GetEffectiveValue(BordersId));
                owner.SetOwnValue(BordersId, border);
                return border;
            }

            public ILine Left
            {
                get { return ((Border)owner.GetEffectiveValue(BordersId)).Left; }
                set { GetOwnBorder().Left = value; }
            }

            public ILine Top
            {
                get { return ((Border)owner.GetEffectiveValue(BordersId)).Top; }
                set { GetOwnBorder().Top = value; }
            }

            public ILine Right
            {
                get { return ((Border)owner.GetEffectiveValue(BordersId)).Right; }
                set { GetOwnBorder().Right = value; }
            }

            public ILine Bottom
            {
                get { return ((Border)owner.GetEffectiveValue(BordersId)).Bottom; }
                set { GetOwnBorder().Bottom = value; }
            }

            public CornerRadius CornerRadius
            {
                get { return ((Border)owner.GetEffectiveValue(BordersId)).CornerRadius; }
                set { GetOwnBorder().CornerRadius = value; }
            }
        }

        // image alignment that writes through to the owning style on change
        private struct StyleImageAlignProxy : IImageAlign
        {
            public Style owner;
            public int propertyId;

            public StyleImageAlignProxy(Style owner, int propertyId)
            {
                this.owner = owner;
                this.propertyId = propertyId;
            }

            /// <summary>
            /// This snapshots the effective ImageAlign into an own value before mutating it.
            /// Writing through the proxy for BackgroundImageAlignKey and for ImageAlignKey
            /// therefore affects only that key.
            /// </summary>
            private ImageAlign GetOwnImageAlign()
            {
                int i = owner.GetPropertyIndex(propertyId);
                if (i >= 0)
                    return (ImageAlign)owner._props.Values[i];
                ImageAlign align = new ImageAlign();
                align.AssignFrom((ImageAlign)owner.GetEffectiveValue(propertyId));
                owner.SetOwnValue(propertyId, align);
                return align;
            }

            public ImageAlignHorzEnum AlignHorz
            {
                get { return ((ImageAlign)owner.GetEffectiveValue(propertyId)).AlignHorz; }
                set { GetOwnImageAlign().AlignHorz = value; }
            }

            public ImageAlignVertEnum AlignVert
            {
                get { return ((ImageAlign)owner.GetEffectiveValue(propertyId)).AlignVert; }
                set { GetOwnImageAlign().AlignVert = value; }
            }

            public bool StretchHorz
            {
                get { return ((ImageAlign)owner.GetEffectiveValue(propertyId)).StretchHorz; }
                set { GetOwnImageAlign().StretchHorz = value; }
            }

            public bool StretchVert
            {
                get { return ((ImageAlign)owner.GetEffectiveValue(propertyId)).StretchVert; }
                set { GetOwnImageAlign().StretchVert = value; }
            }

            public bool KeepAspectRatio
            {
                get { return ((ImageAlign)owner.GetEffectiveValue(propertyId)).KeepAspectRatio; }
                set { GetOwnImageAlign().KeepAspectRatio = value; }
            }

            public bool TileHorz
            {
                get { return ((ImageAlign)owner.GetEffectiveValue(propertyId)).TileHorz; }
                set { GetOwnImageAlign().TileHorz = value; }
            }

            public bool TileVert
            {
                get { return ((ImageAlign)owner.GetEffectiveValue(propertyId)).TileVert; }
                set { GetOwnImageAlign().TileVert = value; }
            }

            public bool BestFit
            {
                get
                {
                    ImageAlign align = (ImageAlign)owner.GetEffectiveValue(propertyId);
                    // BestFit is derived rather than stored. It is true only when all three flags
                    // are set.
                    return align.StretchHorz && align.StretchVert && align.KeepAspectRatio;
                }
                set
                {
                    // The own copy is created before the equality test, so even a no-op assignment
                    // leaves this style with its own ImageAlign.
                    ImageAlign align = GetOwnImageAlign();
                    if (align.BestFit == value)
                        return;
                    if (value)
                    {
                        align.StretchHorz = true;
                        align.StretchVert = true;
                        align.KeepAspectRatio = true;
                    }
                    else
                        align.KeepAspectRatio = false;
                }
            }
        }
    }

    /// <summary>Represents a collection of valid styles.</summary>
    public class StyleCollection : OwnedCollection<Style>, IStyleOwner
    {
        /// <summary>
        /// Gets the owner of a collection.
        /// </summary>
        public new Style Owner 
        {
            get { return (Style)base.Owner; }
            internal set { base.Owner = value; }
        }

        /// <summary>
        /// Styles in this collection use the collection's owning style as their ambient parent.
        /// This is how nesting passes inheritable values down.
        /// </summary>
        Style IStyleOwner.GetAmbientParentStyle()
        {
            return Owner;
        }

        Style IStyleOwner.Style { get { return Owner; } }

        /// <summary>
        /// This delegates to the owning style's dictionary. It is null when the collection or its
        /// style is unowned.
        /// </summary>
        Dictionary IStyleOwner.Dictionary 
        {
            get 
            {
                if (this.Owner != null)
                    return ((IDictionaryItemLinkOwner)this.Owner).Dictionary;
                return null;
            }
        }
    }

    /// <summary>
    /// Represents found position of the text.
    /// </summary>
    public abstract class C1FoundPosition
    {
        /// <summary>
        /// Gets the page where the text is found.
        /// </summary>
        public abstract C1Page GetPage();
        /// <summary>
        /// Gets the start position of the text.
        /// </summary>
        public abstract C1DocumentTextPosition GetStart();
        /// <summary>
        /// Gets the end position of the text.
        /// </summary>
        public abstract C1DocumentTextPosition GetEnd();

        /// <summary>
        /// Gets the nearby text.
        /// </summary>
        /// <remarks>Maximum length of nearby text is 255 chars.</remarks>
        public abstract string NearText { get; }

        /// <summary>
        /// Gets the found word position in the nearby text.
        /// </summary>
        public abstract int PositionInNearText { get; }

        /// <summary>
        /// Gets the rendering visual object for the found word.
        /// </summary>
        /// <param name="fragment">current render fragment.</param>
        /// <returns>result visual.</returns>
        public abstract object GetFragmentRange(RenderFragment fragment);

        /// <summary>
        /// Gets the bounding rectangle of the text.
        /// </summary>
        /// <returns>The bounding rectangle of the text.</returns>
        public C1.Interop.Rect GetBounds()
        {
            // The bounds are computed from the page coordinates of the start and end positions.
            return C1CaretCoords.GetBounds( GetStart().PageCoords, GetEnd().PageCoords );
        }
    }
} // namespace C1.Document
