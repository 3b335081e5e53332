/*
 * Style keeps only locally set property values, in a sparse PropertyTable keyed by integer IDs,
 * and each ID is also an index into the static _descrs table of names, ambient flags and defaults.
 * Getters call GetEffectiveValue. That checks the local table first. It then follows the
 * AmbientParent chain and the owner's ambient style for ambient properties, or the Parent chain
 * for all others. Failing that, it returns the descriptor default. The Border, ShapeLine and
 * ImageAlign proxies read effective values and copy them into a new local object on the first
 * write. StyleCollection holds child styles and gives its owning Style to them as their ambient
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using C1.Interop;
using GrapeCity.Documents.Drawing;
using C1.Document.Util;
using System.ComponentModel;

namespace C1.Document
{
	/// <summary>
	/// Describes text attribute and default rendering style.
	/// </summary>
	/// <remarks>
	/// <para>This class contains a collection of rendering properties. Only the properties that deviate from the default value
	/// are stored in the style instance. Properties that are not set are taken along the <see cref="Style.Parent"/> chain,
	/// or, for ambient (inheritable) properties, along the <see cref="Style.AmbientParent"/> chain and from the ambient parent
	/// style of the <see cref="Style.Owner"/>. If no style in the chain sets a property, its default value is used.
	/// </para>
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public partial class Style : OwnedObject, IDictionaryItemLinkOwner, IC1TextFormat, IC1Background
	{
		#region constants
		/// <summary>
		/// These defaults are the DefaultValue entries of the FontName, FontSize, FontStyle,
		/// FontWeight, TextDecoration and TextPosition descriptors in _descrs.
		/// </summary>
		internal const string DefaultFontName = "Arial";
		internal const float DefaultFontSize = 10f;
		internal const C1FontStyle DefaultFontStyle = C1FontStyle.Normal;
		internal const C1FontWeight DefaultFontWeight = C1FontWeight.Normal;
		internal const C1TextDecoration DefaultTextDecoration = C1TextDecoration.None;
		internal const TextPositionEnum DefaultTextPosition = TextPositionEnum.Normal;

		// Property ID's
		internal const int SpacingKey = 0;
		/// <summary>
		/// Each key is the position of its descriptor in _descrs, so the table order must match
		/// these values; for example, FontNameKey = 9 selects the tenth entry, "FontName".
		/// </summary>
		internal const int BorderKey = 1;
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
		/// <summary>
		/// The value stored under this key is the inverse of JustifyEndOfLines: its default of true
		/// makes JustifyEndOfLines read false until some style sets it.
		/// </summary>
		internal const int JustifyEndOfLinesKey = 21;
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
		/// The alias has the same value as FontDataKey, so both address the same table slot and
		/// descriptor.
		/// </summary>
		internal const int FontDataKeyAlias = 43;

		/// <summary>
		/// Equals the number of descriptors (44, indices 0 to 43), so it has no entry in _descrs.
		/// </summary>
		internal const int ReservedKey = 44;
		#endregion

		#region fields (internal)
		/// <summary>
		/// Static table of property attributes.
		/// </summary>
		static PropertyDefinition[] _descrs = new PropertyDefinition[]{
            new PropertyDefinition("Spacing", /*ambient*/false, default(Interop.Thickness),typeof(Thickness), null),
            new PropertyDefinition("Border", /*ambient*/false, new Border() ,typeof(Border), null),

            new PropertyDefinition("Padding", /*ambient*/false, default(Thickness),typeof(Thickness), null),
            new PropertyDefinition("ImageAlign", /*ambient*/true, C1.Document.ImageAlign.Default,typeof(ImageAlign), null),
            new PropertyDefinition("BackgroundImageAlign", /*ambient*/false, C1.Document.ImageAlign.Default,typeof(ImageAlign), null),

            new PropertyDefinition("BackgroundImage", /*ambient*/false, null ,typeof(DictionaryImageLink), null),
            new PropertyDefinition("BackColor", /*ambient*/false, C1Colors.Transparent ,typeof(System.Drawing.Color), null),
            new PropertyDefinition("Brush", /*ambient*/false, null, typeof(C1Brush), null),

            new PropertyDefinition("ForeColor", /*ambient*/true, C1Colors.Black ,typeof(System.Drawing.Color), null),
            new PropertyDefinition("FontName", /*ambient*/true, DefaultFontName, typeof(string), null),
            new PropertyDefinition("FontSize", /*ambient*/true, DefaultFontSize ,typeof(float), null),
            new PropertyDefinition("FontStyle", /*ambient*/true, DefaultFontStyle,typeof(C1FontStyle), null),
            new PropertyDefinition("FontWeight", /*ambient*/true, DefaultFontWeight,typeof(C1FontWeight), null),

            new PropertyDefinition("TextDecoration", /*ambient*/true, DefaultTextDecoration,typeof(C1TextDecoration), null),
            new PropertyDefinition("TextPosition", /*ambient*/true, DefaultTextPosition,typeof(TextPositionEnum), null),
            new PropertyDefinition("TextAlignHorz", /*ambient*/true, AlignHorzEnum.Near,typeof(AlignHorzEnum), null),
            new PropertyDefinition("TextAlignVert", /*ambient*/true, AlignVertEnum.Top,typeof(AlignVertEnum), null),

            new PropertyDefinition("WordWrap", /*ambient*/true, true,typeof(bool), null),
            new PropertyDefinition("WordWrapMode", /*ambient*/true, WordWrapMode.Normal, typeof(WordWrapMode), null),
            new PropertyDefinition("LineSpacing", /*ambient*/true, 100f ,typeof(float), null),
            new PropertyDefinition("TreatLastLineNotEndOfParagraph", /*ambient*/true, false ,typeof(bool), null),

            new PropertyDefinition("EolIsEndOfParagraph", /*ambient*/true, true,typeof(bool), null),
            new PropertyDefinition("MeasureTrailingSpaces", /*ambient*/true, false,typeof(bool), null),
            new PropertyDefinition("MinOrphanLines", /*ambient*/false, 0,typeof(int), null),
            new PropertyDefinition("TextIndent", /*ambient*/true, 0.0,typeof(double), null),

            new PropertyDefinition("CharSpacing", /*ambient*/true, 0.0,typeof(double), null),
            new PropertyDefinition("CharWidth", /*ambient*/true, 100f,typeof(float), null),
            new PropertyDefinition("HyperlinkAttrs", /*ambient*/true, C1HyperlinkAttrs.HoverDefault,typeof(C1HyperlinkAttrs), null),
            new PropertyDefinition("ActiveHyperlinkAttrs", /*ambient*/true, null,typeof(C1HyperlinkAttrs), null),

            new PropertyDefinition("VisitedHyperlinkAttrs", /*ambient*/true, C1HyperlinkAttrs.VisitedDefault,typeof(C1HyperlinkAttrs), null),
            new PropertyDefinition("HoverHyperlinkAttrs", /*ambient*/true, C1HyperlinkAttrs.HoverDefault,typeof(C1HyperlinkAttrs), null),
            new PropertyDefinition("Rotation", /*ambient*/false, 0f,typeof(float), null),
            new PropertyDefinition("ShapeLine", /*ambient*/false, new Line(), typeof(Line), null),

            new PropertyDefinition("ShapeFillBrush", /*ambient*/false, null, null, null),
            new PropertyDefinition("ShapeFillColor", /*ambient*/false, C1Colors.Transparent ,typeof(System.Drawing.Color), null),
            new PropertyDefinition("Shadow", /*ambient*/true, null, typeof(Shadow), null),
            new PropertyDefinition("ClientAreaOnly", /*ambient*/false, false, typeof(bool), null),

            new PropertyDefinition("Culture", /*ambient*/true, null, typeof(CultureInfo), null),
            new PropertyDefinition("RightToLeft", /*ambient*/true, false, typeof(bool), null),
            new PropertyDefinition("WritingMode", /*ambient*/true, C1.Document.WritingMode.Horizontal, typeof(WritingMode), null),
            new PropertyDefinition("FontStretch", /*ambient*/true, C1FontStretch.Normal ,typeof(C1FontStretch), null),

            new PropertyDefinition("TextAngle", /*ambient*/true, 0f,typeof(float), null),
            new PropertyDefinition("TextFitMode", /*ambient*/true, C1.Document.TextFitMode.None ,typeof(TextFitMode), null),
			
			new PropertyDefinition("FontData", /*ambient*/true, null, typeof(byte[]), null)
		};

		/// <summary>
		/// Created on first access by the Children property and assigned this style as owner;
		/// HasChildren reads it without creating it.
		/// </summary>
		StyleCollection _children;
		/// <summary>
		/// Written only through the Parent setter, which also adjusts the old and new parents'
		/// _outgoingLinks.
		/// </summary>
		Style _parent;
		/// <summary>
		/// The ambient parent, written through AmbientParent so that the linked style's
		/// _outgoingLinks stays in step.
		/// </summary>
		Style _astyle;
		PropertyTable _props; // no alloc for styles that don't set any properties
		/// <summary>
		/// Counts incoming links from other styles, one for each Parent or AmbientParent slot that
		/// points here; the Parents setter adds two when both slots get the same style.
		/// </summary>
		int _outgoingLinks;
		#endregion

		#region props table/InnerStyle
		/// <summary>
		/// Stores the value directly, with none of SetLocalValue's null-deletion or BackgroundImage
		/// link handling.
		/// </summary>
		void rawSetPropValue(int prop, object val)
		{
			if (_props == null)
				_props = new PropertyTable();

			_props.SetPropValue(prop, val);
		}

		internal int GetPropertyIndex(int prop)
		{
			// -1 means "not set on this style"; every caller treats it that way before reading
			// _props.Values.
			return (_props != null) ? _props.GetPropIndex(prop) : -1;
		}

		/// <summary>
		/// A null value deletes the local entry, so the property falls back to inherited or default
		/// values; null is never stored.
		/// </summary>
		internal void SetLocalValue(int prop, object val)
		{
			if (val == null)
			{
				if (_props != null)
					_props.DeletePropValue(prop);
			}
			else
			{
				if (_props == null)
					_props = new PropertyTable();
				switch (prop)
				{
					// The background image is kept as a DictionaryImageLink owned by this style.
					// An existing link is reused, so setting a name and then an image updates the
					// same object; a string sets ItemName, and any other value is cast to IImage.
					case BackgroundImageKey:
						{
							DictionaryImageLink il;
							int prop_idx = GetPropertyIndex(BackgroundImageKey);
							if (prop_idx != -1)
								il = (DictionaryImageLink)_props.Values[prop_idx];
							else
							{
								il = new DictionaryImageLink(this);
								_props.SetPropValue(prop, il);
							}
							string sval = val as string;
							if (sval != null)
								il.ItemName = sval;
							else
								il.Data = (IImage)val;
						}
						break;
					// FontData takes the same plain store as the default branch.
					case FontDataKey:
						_props.SetPropValue(prop, val);
						break;
					default:
						_props.SetPropValue(prop, val);
						break;
				}
			}
		}

		internal object GetDefaultValue(int id)
		{
			// No range check: id must be a valid key from 0 to 43.
			return _descrs[id].DefaultValue ;
		}

		/// <summary>
		/// If FontSize is set nowhere in any chain, this returns 10f from the FontSize descriptor.
		/// </summary>
		internal object GetEffectiveValue(int id)
		{
			object val;
			if (TryGetInheritedValue(id, out val))
				return val;
			else
				return _descrs[id].DefaultValue;
		}

		/// <summary>
		/// A local value always wins. Otherwise ambient properties look through _astyle
		/// recursively, which covers that style's own chains and owner, then through this style's
		/// owner's ambient style; non-ambient properties look only through _parent. Example: the
		/// ambient parent A sets FontSize 12, so this style reads 12. If A sets only Spacing, this
		/// style gets the default, because Spacing is not ambient and only _parent is consulted for
		/// it.
		/// </summary>
		internal bool TryGetInheritedValue(int prop, out object val)
		{
			int idx = GetPropertyIndex(prop);

			if (idx != -1)
			{
				val = _props.Values[idx];
				return true;
			}
			else
			{
				Style s;

				// inheritable properties are evaluated along the ambient parent chain,
				// all others along the parent chain
				if (_descrs[prop].IsAmbient)
				{
					s = _astyle;

					if (s != null)
					{
						if (s.TryGetInheritedValue(prop, out val))
							return true;
					}

					// Get ambient style from Owner, if any
					if (Owner != null)
					{
						// When this style sits in a StyleCollection, Owner is that collection, and
						// this returns the collection's owning style, so children inherit ambient
						// values from the style that holds them.
						s = Owner.GetAmbientParentStyle();

						if (s != null)
						{
							if (s.TryGetInheritedValue(prop, out val))
								return true;
						}
					}

				}
				else
				{
					s = _parent;
					if (s != null)
					{
						if (s.TryGetInheritedValue(prop, out val))
							return true;
					}
				}

				// Reporting false with null lets GetEffectiveValue substitute the descriptor
				// default.
				val = null;
				return false;
			}
		}

		/// <summary>
		/// Same effect as SetLocalValue(prop, null): the property falls back to inherited or
		/// default values.
		/// </summary>
		internal void ClearPropertyValue(int prop)
		{
			if (_props != null)
			{
				_props.DeletePropValue(prop);
			}
		}

		internal bool IsDefault()
		{
			// True only when no local values exist and neither parent link is set; children and
			// incoming links are not considered.
			return (_props == null || _props.IsEmpty()) && _parent == null && _astyle == null;
		}

		internal IImage GetBackgroundImageData()
		{
			// BackgroundImage is not ambient, so the link found here may come from this style or
			// from any style up the Parent chain.
			DictionaryImageLink v =
				(DictionaryImageLink)this.GetEffectiveValue(BackgroundImageKey);
			if (v == null)
				return null;
			return v.Data;
		}

		internal bool HasBackgroundImageData()
		{
			DictionaryImageLink v =
				(DictionaryImageLink)this.GetEffectiveValue(BackgroundImageKey);
			if (v == null)
				return false;
			return v.HasData;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Border GetBorder()
		{
			// When no style in the chain sets a border, the result is the single Border instance
			// held in _descrs and shared by every such style.
			return ((Border)GetEffectiveValue(BorderKey)); // always return valid Border object
		}

		internal Line GetShapeLine()
		{
			return ((Line)GetEffectiveValue(ShapeLineKey)); // always return valid Line object
		}

		internal ImageAlign GetImageAlignValue()
		{
			return (ImageAlign)GetEffectiveValue(ImageAlignKey); // always return valid ImageAlign object
		}

		internal ImageAlign GetBackgroundImageAlignValue()
		{
			return (ImageAlign)GetEffectiveValue(BackgroundImageAlignKey); // always return valid ImageAlign object
		}
		#endregion

		/// <summary>
		/// Number of styles that use this style as their parent or ambient parent.
		/// </summary>
		internal int ReferenceCount
		{
			// Incremented and decremented only by the Parent and AmbientParent setters of the
			// linking styles.
			get { return _outgoingLinks; }
		}

		/// <summary>
		/// Determines whether a <see cref="Style"/>'s background property should be drawn or not.
		/// </summary>
		public bool HasBackground()
		{
			// Checked in order: visible back color, then brush, then image data. With the defaults
			// (transparent color, null brush, no link) the result is false.
			if (C1.Interop.C1Colors.IsVisible(BackColor))
				return true;
			if (this.Brush != null)
				return true;
			return HasBackgroundImageData();
		}

		/// <summary>
		/// Resets the parents and the properties of the style.
		/// </summary>
		public void Clear()
		{
			// The parents are reset through the properties so the reference counts held by the
			// former parents are released. This style's own count is kept, since other styles
			// may still link to it.
			Parent = null;
			AmbientParent = null;
			// Drops every local value at once; the children collection is left as it is.
			_props = null;
		}

		/// <summary>
		/// The parent links are set through the properties so reference counts move. The local
		/// table is deep-copied slot by slot, so Values[i] lines up with the cloned Keys[i]. An
		/// empty or missing source table leaves this style with no local values.
		/// </summary>
		public void AssignNonInheritedFrom(Style source)
		{
			// WARNING!!! Do not forget to add new properties!

			Parent = source._parent;
			AmbientParent = source._astyle;

			if (source._props != null && source._props.Count > 0)
			{
				if (_props == null)
					_props = new PropertyTable();

				_props.Flags = (uint[])source._props.Flags.Clone();
				_props.Keys = (int[])source._props.Keys.Clone();

				_props.Values = new object[source._props.Values.Length];

				if (source._props.Keys != null)
				for(int i = 0; i < source._props.Keys.Length; ++i)
				{
					// A new link is created with this style as owner, so name lookups resolve
					// through this style's dictionary rather than the source's.
					if (source._props.Keys[i] == BackgroundImageKey)
					{
						DictionaryImageLink dl = new DictionaryImageLink(this);
						dl.AssignFrom((DictionaryImageLink)source._props.Values[i]);
						_props.Values[i] = dl;
					}
					else
					{
						// Values deriving from VisualPrimitive are cloned, so later edits made
						// through this style's proxies do not reach the source; all other values
						// are shared by reference.
						VisualPrimitive vp = source._props.Values[i] as VisualPrimitive;

						if (vp != null)
							_props.Values[i] = vp.Clone();
						else
							_props.Values[i] = source._props.Values[i];
					}
				}
			}
			else
				_props = null;
		}

		// CORE GLUE
		public override Object CreateSame()
		{
			// Returns a fresh style with no values, links or children; AssignFrom fills it in.
			Style rs = new Style();
			return rs;
		}
		/// <summary>
		/// A source that is not a Style is ignored. Otherwise properties and parent links are
		/// copied first, and then the children are synchronized.
		/// </summary>
		public override void AssignFrom(Object source)
		{
			Style st = source as Style;

			if (st != null)
			{
				// properties
				AssignNonInheritedFrom(st);

				// children
				if (st._children == null)
				{
					if (_children != null)
					{
						// Clearing the owner before dropping the collection detaches it from this
						// style.
						_children.Owner = null;
						_children = null;
					}
				}
				else
				{
					Children.AssignFrom(st._children); // intentially using property (for laziness)
				}
			}
		}

		#region nested types
		/// <summary>
		/// Sparse storage keyed by property ID, with parallel Keys, Flags and Values arrays.
		/// </summary>
		private class PropertyTable : PropsHashTable<object>
		{
		}

		/// <summary>
		/// Only IsAmbient and DefaultValue are read in this class: IsAmbient picks the inheritance
		/// chain and DefaultValue is the final fallback.
		/// </summary>
		private struct PropertyDefinition
		{
			public string Name;
			public bool IsAmbient;
			public object DefaultValue;
			public Type PropertyType;
			public Type EditorType;

			public PropertyDefinition(string name, bool isAmbient, object defaultValue, Type propertyType, Type editorType)
			{
				Name = name;
				IsAmbient = isAmbient;
				DefaultValue = defaultValue;
				PropertyType = propertyType;
				EditorType = editorType;
			}
		}

		/// <summary>
		/// Returned by ShapeLine when the style has no local line. Reads go to the effective line,
		/// and the first write copies it. Example: the parent has a red line of width 2, and
		/// setting child.ShapeLine.Width = 3 gives the child a local red line of width 3.
		/// </summary>
		private struct StyleLineProxy : ILine
		{
			public Style OwnerStyle;
			public int PropertyKey;

			public StyleLineProxy(Style ownerStyle, int propertyKey)
			{
				OwnerStyle = ownerStyle;
				PropertyKey = propertyKey;
			}

			Line EnsureLocalLine()
			{
				int prop_idx = OwnerStyle.GetPropertyIndex(PropertyKey);
				if (prop_idx >= 0)
					return (Line)OwnerStyle._props.Values[prop_idx];
				Line l = new Line();
				// Copying from the effective value keeps the inherited fields on the new local
				// line, so they are not reset to Line defaults.
				l.AssignFrom((Line)OwnerStyle.GetEffectiveValue(PropertyKey));
				OwnerStyle.SetLocalValue(PropertyKey, l);
				return l;
			}

			public DashStyle Style
			{
				get { return ((Line)OwnerStyle.GetEffectiveValue(PropertyKey)).Style; }
				set { EnsureLocalLine().Style = value; }
			}

			public double Width
			{
				get { return ((Line)OwnerStyle.GetEffectiveValue(PropertyKey)).Width; }
				set { EnsureLocalLine().Width = value; }
			}

			public System.Drawing.Color Color
			{
				get { return ((Line)OwnerStyle.GetEffectiveValue(PropertyKey)).Color; }
				set { EnsureLocalLine().Color = value; }
			}
		}

		private struct StyleBorderProxy : IBorder
		{
			public Style OwnerStyle;
			/// <summary>
			/// Must equal Style.BorderKey (1), since the proxy reads and writes the border slot
			/// through this constant.
			/// </summary>
			public const int BorderKeyConst = 1;

			public StyleBorderProxy(Style ownerStyle)
			{
				OwnerStyle = ownerStyle;
			}

			/// <summary>
			/// Returns the existing local Border if one is set; otherwise it creates one that
			/// copies the effective border and stores it, so one edit keeps the other sides and
			/// corners.
			/// </summary>
			IBorder EnsureLocalBorder()
			{
				int prop_idx = OwnerStyle.GetPropertyIndex(BorderKeyConst);
				if (prop_idx >= 0)
					return (Border)OwnerStyle._props.Values[prop_idx];
				Border b = new Border();
				b.AssignFrom((Border)OwnerStyle.GetEffectiveValue(BorderKeyConst));
				OwnerStyle.SetLocalValue(BorderKeyConst, b);
				return b;
			}

			public ILine Left
			{
				get { return ((Border)OwnerStyle.GetEffectiveValue(BorderKeyConst)).Left; }
				set { EnsureLocalBorder().Left = value; }
			}

			public ILine Top
			{
				get { return ((Border)OwnerStyle.GetEffectiveValue(BorderKeyConst)).Top; }
				set { EnsureLocalBorder().Top = value; }
			}

			public ILine Right
			{
				get { return ((Border)OwnerStyle.GetEffectiveValue(BorderKeyConst)).Right; }
				set { EnsureLocalBorder().Right = value; }
			}

			public ILine Bottom
			{
				get { return ((Border)OwnerStyle.GetEffectiveValue(BorderKeyConst)).Bottom; }
				set { EnsureLocalBorder().Bottom = value; }
			}

			public CornerRadius CornerRadius
			{
				get { return ((Border)OwnerStyle.GetEffectiveValue(BorderKeyConst)).CornerRadius; }
				set { EnsureLocalBorder().CornerRadius = value; }
			}
		}

		/// <summary>
		/// PropertyKey is either ImageAlignKey or BackgroundImageAlignKey, so one proxy type serves
		/// both the ImageAlign and BackgroundImageAlign properties.
		/// </summary>
		private struct StyleImageAlignProxy : IImageAlign
		{
			public Style OwnerStyle;
			public int PropertyKey;

			public StyleImageAlignProxy(Style ownerStyle, int propertyKey)
			{
				OwnerStyle = ownerStyle;
				PropertyKey = propertyKey;
			}

			ImageAlign EnsureLocalImageAlign()
			{
				int prop_idx = OwnerStyle.GetPropertyIndex(PropertyKey);
				if (prop_idx >= 0)
					return (ImageAlign)OwnerStyle._props.Values[prop_idx];
				ImageAlign ia = new ImageAlign();
				ia.AssignFrom((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey));
				OwnerStyle.SetLocalValue(PropertyKey, ia);
				return ia;
			}

			public ImageAlignHorzEnum AlignHorz
			{
				get { return ((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey)).AlignHorz; }
				set { EnsureLocalImageAlign().AlignHorz = value; }
			}

			public ImageAlignVertEnum AlignVert
			{
				get { return ((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey)).AlignVert; }
				set { EnsureLocalImageAlign().AlignVert = value; }
			}

			public bool StretchHorz
			{
				get { return ((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey)).StretchHorz; }
				set { EnsureLocalImageAlign().StretchHorz = value; }
			}

			public bool StretchVert
			{
				get { return ((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey)).StretchVert; }
				set { EnsureLocalImageAlign().StretchVert = value; }
			}

			public bool KeepAspectRatio
			{
				get { return ((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey)).KeepAspectRatio; }
				set { EnsureLocalImageAlign().KeepAspectRatio = value; }
			}

			public bool TileHorz
			{
				get { return ((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey)).TileHorz; }
				set { EnsureLocalImageAlign().TileHorz = value; }
			}

			public bool TileVert
			{
				get { return ((ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey)).TileVert; }
				set { EnsureLocalImageAlign().TileVert = value; }
			}

			public bool BestFit
			{
				get
				{
					// Derived rather than stored: true only when both stretches and
					// KeepAspectRatio are set.
					ImageAlign ia = (ImageAlign)OwnerStyle.GetEffectiveValue(PropertyKey);
					return ia.StretchHorz && ia.StretchVert && ia.KeepAspectRatio;
				}
				set
				{
					// Setting true turns on all three flags. Setting false clears only
					// KeepAspectRatio, so StretchHorz and StretchVert stay true. The comparison
					// uses the local copy's own BestFit.
					ImageAlign ia = EnsureLocalImageAlign();
					if (ia.BestFit != value)
					{
						if (value)
						{
							ia.StretchHorz = true;
							ia.StretchVert = true;
							ia.KeepAspectRatio = true;
						}
						else
							ia.KeepAspectRatio = false;
					}
				}
			}
		}
		#endregion
	}
	#region --- StyleCollection
	/// <summary>
	/// Represents the collection of child styles of a <see cref="Style"/>.
	/// </summary>
	public class StyleCollection : OwnedCollection<Style>, IStyleOwner
	{
		#region ** object model
		/// <summary>
		/// Returns associated <see cref="Style"/> instance.
		/// </summary>
		public new Style Owner
		{
			// The setter is internal: Style.Children assigns the owner when it creates the
			// collection, and AssignFrom clears it.
			get { return (Style)base.Owner; }
			internal set { base.Owner = value; }
		}

		#endregion

		#region explicit IStyleOwner implementation
		/// <summary>
		/// This is the link TryGetInheritedValue follows through Owner, making the owning style the
		/// ambient fallback for every child.
		/// </summary>
		Style IStyleOwner.GetAmbientParentStyle()
		{
			return this.Owner;
		}

		Style IStyleOwner.Style
		{
			get { return this.Owner; }
		}

		Dictionary IStyleOwner.Dictionary
		{
			// Returns null when the collection has no owner; otherwise it takes the dictionary
			// from the owning style.
			get { return (this.Owner != null) ? ((IStyleOwner)this.Owner).Dictionary : null; }
		}
		#endregion
	}
	#endregion
}
