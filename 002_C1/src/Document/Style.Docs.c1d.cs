using System;
using System.ComponentModel;
using System.Drawing;

using C1.Interop;
using System.Globalization;
using C1.Document.Util;
using GrapeCity.Documents.Drawing;

namespace C1.Document
{


	partial class Style
	{
		#region object model
		/// <summary>
		/// Gets or sets the style owner.
		/// </summary>
		public new IStyleOwner Owner
		{
			get { return (IStyleOwner)base.Owner; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set { base.Owner = value; }
		}

		/// <summary>
		/// Gets or sets style parent.
		/// </summary>
		/// <remarks>
		/// Parent's style properties are used if non-ambient properties are not explicitly set for a child.
		/// </remarks>
		public Style Parent
		{
			// Parent and AmbientParent keep the target's _outgoingLinks equal to the number of
			// styles that point at it. Assigning null drops this style's count on the old target.
			get
			{
				return _parent;
			}
			set
			{
				if (_parent != null)
					_parent._outgoingLinks--;
				_parent = value;
				if (_parent != null)
					_parent._outgoingLinks++;
			}
		}

		/// <summary>
		/// Sets both the parent and the ambient parent of this style.
		/// </summary>
		public Style Parents
		{
			// Points both chains at the same style. If the old parents were different, each one
			// loses its count separately.
			set
			{
				Parent = value;
				AmbientParent = value;
			}
		}


		/// <summary>
		/// Returns the collection of child styles, creating it on first access.
		/// </summary>
		public StyleCollection Children
		{
			// Created lazily so that a style without children allocates no collection. HasChildren
			// avoids creating it.
			get
			{
				if (_children == null)
				{
					_children = new StyleCollection();
					_children.Owner = this;
				}
				return _children;
			}
		}

		/// <summary>
		/// Gets if this <see cref="Style"/> has children.
		/// </summary>
		public bool HasChildren
		{
			get { return _children != null && _children.Count > 0; }
		}

		/// <summary>
		/// Gets or sets an ambient parent style.
		/// </summary>
		/// <remarks>
		/// Some rendering properties are inheritable (ambient). If such a property is not set in a style,
		/// its value is taken from the <see cref="AmbientParent"/> chain and then from the ambient parent style
		/// provided by the <see cref="Owner"/>.
		/// </remarks>
		public Style AmbientParent
		{
			get
			{
				return _astyle;
			}
			set
			{
				if (_astyle != null)
					_astyle._outgoingLinks--;
				_astyle = value;
				if (_astyle != null)
					_astyle._outgoingLinks++;
			}
		}

		/// <summary>
		/// Gets or sets an image to be used as a background image.
		/// </summary>
		[System.CLSCompliant(false)]
		public IImage BackgroundImage
		{
			// Returns the inherited image Data when no local link exists. A link that has only a
			// name returns whatever its Data yields.
			get
			{
				DictionaryImageLink il = (DictionaryImageLink)GetEffectiveValue(BackgroundImageKey);
				if (il != null)
					return (IImage) il.Data;
				return null;
			}
			// A null value removes the whole local link, including any name that was set.
			set
			{
				SetLocalValue(BackgroundImageKey, value);
			}
		}

		/// <summary>
		/// Gets or sets an external background image  by name.
		/// </summary>
		/// <remarks>
		/// The name refers to an item of the owner's <see cref="Dictionary"/>.
		/// </remarks>
		public string BackgroundImageName
		{
			get
			{
				DictionaryImageLink il = (DictionaryImageLink)GetEffectiveValue(BackgroundImageKey);
				if (il != null)
					return il.ItemName;
				return null;
			}
			// Shares the key with BackgroundImage. A string value updates only ItemName on the
			// existing link.
			set
			{
				SetLocalValue(BackgroundImageKey, value);	
			}
		}

		/// <summary>
		/// Gets or sets the background <see cref="C1Brush"/>.
		/// </summary>
		public C1Brush Brush
		{
			get
			{
				return (C1Brush)GetEffectiveValue(BrushKey);
			}
			set
			{
				SetLocalValue(BrushKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text color.
		/// </summary>
		public Color ForeColor
		{
			get
			{
				return (Color)GetEffectiveValue(ForeColorKey);
			}
			set
			{
				SetLocalValue(ForeColorKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the clockwise rotation angle in degrees.
		/// </summary>
		public float Rotation
		{
			get
			{
				return (float)GetEffectiveValue(RotationKey);
			}
			set
			{
				SetLocalValue(RotationKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the horizontal text alignment property.
		/// </summary>
		public AlignHorzEnum TextAlignHorz
		{
			get
			{
				return (AlignHorzEnum)GetEffectiveValue(TextAlignHorzKey);
			}
			set
			{
				SetLocalValue(TextAlignHorzKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the vertical text alignment property.
		/// </summary>
		public AlignVertEnum TextAlignVert
		{
			get
			{
				return (AlignVertEnum)GetEffectiveValue(TextAlignVertKey);
			}
			set
			{
				SetLocalValue(TextAlignVertKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the line spacing.
		/// </summary>
		public float LineSpacing
		{
			get
			{
				return (float)GetEffectiveValue(LineSpacingKey);
			}
			set
			{
				SetLocalValue(LineSpacingKey, value);
			}
		}


		/// <summary>
		/// Gets or sets value indicating if wordwrap should be used or not.
		/// </summary>
		public bool WordWrap
		{
			get
			{
				return (bool)GetEffectiveValue(WordWrapKey);
			}
			set
			{
				SetLocalValue(WordWrapKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text <see cref="C1HyperlinkAttrs"/> property. Defines the hyperlink attributes.
		/// </summary>
		public C1HyperlinkAttrs HyperlinkAttrs
		{
			get
			{
				return (C1HyperlinkAttrs)GetEffectiveValue(HyperlinkAttrsKey);
			}
			set
			{
				SetLocalValue(HyperlinkAttrsKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text <see cref="C1HyperlinkAttrs"/> property for a visited link.
		/// Defines the hyperlink attributes.
		/// </summary>
		public C1HyperlinkAttrs VisitedHyperlinkAttrs
		{
			get
			{
				return (C1HyperlinkAttrs)GetEffectiveValue(VisitedHyperlinkAttrsKey);
			}
			set
			{
				SetLocalValue(VisitedHyperlinkAttrsKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text <see cref="C1HyperlinkAttrs"/> property when the mouse hovers the link.
		/// Defines the hyperlink attributes.
		/// </summary>
		public C1HyperlinkAttrs HoverHyperlinkAttrs
		{
			get
			{
				return (C1HyperlinkAttrs)GetEffectiveValue(HoverHyperlinkAttrsKey);
			}
			set
			{
				SetLocalValue(HoverHyperlinkAttrsKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text <see cref="C1HyperlinkAttrs"/> property when the link is being clicked .
		/// Defines the hyperlink attributes.
		/// </summary>
		public C1HyperlinkAttrs ActiveHyperlinkAttrs
		{
			get
			{
				return (C1HyperlinkAttrs)GetEffectiveValue(ActiveHyperlinkAttrsKey);
			}
			set
			{
				SetLocalValue(ActiveHyperlinkAttrsKey, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the last line of a paragraph is justified.
		/// </summary>
		[Obsolete("Use JustifyLastLine instead.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool TreatLastLineNotEndOfParagraph
		{
			// Shares its storage with JustifyLastLine.
			get
			{
				return (bool)GetEffectiveValue(JustifyLastLineKey);
			}
			set
			{
				SetLocalValue(JustifyLastLineKey, value);
			}
		}

		/// <summary>
		/// Gets or sets whether a line break ends a paragraph (the inverse of <see cref="JustifyEndOfLines"/>).
		/// </summary>
		[Obsolete("Use JustifyEndOfLines instead.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool EolIsEndOfParagraph
		{
			// Reads the raw stored flag, which is the inverse of JustifyEndOfLines.
			get
			{
				return (bool)GetEffectiveValue(JustifyEndOfLinesKey);
			}
			set
			{
				SetLocalValue(JustifyEndOfLinesKey, value);
			}
		}

		/// <summary>
		/// Gets or sets whether to measure trailing space when performing vertical extent measurement for alignment purpose.
		/// </summary>
		public bool MeasureTrailingSpaces
		{
			get
			{
				return (bool)GetEffectiveValue(MeasureTrailingSpacesKey);
			}
			set
			{
				SetLocalValue(MeasureTrailingSpacesKey, value);
			}
		}

		/// <summary>
		/// The inner padding of rendering object.
		/// </summary>
		public Interop.Thickness Padding
		{
			get
			{
				return (Interop.Thickness)GetEffectiveValue(PaddingKey);
			}
			set
			{
				SetLocalValue(PaddingKey, value);
			}
		}

		/// <summary>
		/// A outer margin of rendering object.
		/// </summary>
		public Interop.Thickness Spacing
		{
			get
			{
				return (Interop.Thickness)GetEffectiveValue(SpacingKey);
			}
			set
			{
				SetLocalValue(SpacingKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the border.
		/// </summary>
		public IBorder Borders
		{
			// A local Border is returned directly and can be edited in place. Otherwise a proxy is
			// returned so that edits become a local copy instead of changing the inherited value.
			get
			{
				int prop_idx = GetPropertyIndex(BorderKey);
				if (prop_idx >= 0)
					return (Border)_props.Values[prop_idx];
				return new StyleBorderProxy(this);
			}
			set
			{
				if (value == null)
				{
					SetLocalValue(BorderKey, null);
					return;
				}

				// Any IBorder that is not a Border is copied into a new Border, so the stored
				// value is always a Border.
				Border b = value as Border;
				if (b == null)
				{
					b = new Border();
					b.AssignFrom(value);
				}
				SetLocalValue(BorderKey, b);
			}
		}

		/// <summary>
		/// Gets or sets the rendering <see cref="Shadow"/> object.
		/// </summary>
		public Shadow Shadow
		{
			get
			{
				return (Shadow)GetEffectiveValue(ShadowKey);
			}
			set
			{
				SetLocalValue(ShadowKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="IImageAlign"/> object.
		/// </summary>
		public IImageAlign ImageAlign
		{
			// Same local-or-proxy rule as Borders, so edits through the proxy never change the
			// inherited ImageAlign.
			get
			{
				int prop_idx = GetPropertyIndex(ImageAlignKey);
				if (prop_idx >= 0)
					return (ImageAlign)_props.Values[prop_idx];
				return new StyleImageAlignProxy(this, ImageAlignKey);
			}
			set
			{
				if (value == null)
				{
					SetLocalValue(ImageAlignKey, null);
					return;
				}

				Document.ImageAlign b = value as ImageAlign;
				if (b == null)
				{
					b = new ImageAlign();
					b.AssignFrom(value);
				}
				SetLocalValue(ImageAlignKey, b);
			}
		}

		/// <summary>
		/// Gets or sets the background <see cref="IImageAlign"/> object.
		/// </summary>
		public IImageAlign BackgroundImageAlign
		{
			// Uses the same proxy with a separate key, so background alignment is inherited along
			// Parent only.
			get
			{
				int prop_idx = GetPropertyIndex(BackgroundImageAlignKey);
				if (prop_idx >= 0)
					return (ImageAlign)_props.Values[prop_idx];
				return new StyleImageAlignProxy(this, BackgroundImageAlignKey);
			}
			set
			{
				if (value == null)
				{
					SetLocalValue(BackgroundImageAlignKey, null);
					return;
				}

				Document.ImageAlign b = value as ImageAlign;
				if (b == null)
				{
					b = new ImageAlign();
					b.AssignFrom(value);
				}
				SetLocalValue(BackgroundImageAlignKey, b);
			}
		}

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		public Color BackColor
		{
			get
			{
				return (Color)GetEffectiveValue(BackColorKey);
			}
			set
			{
				SetLocalValue(BackColorKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the minimum number of trailing text lines.
		/// </summary>
		public int MinOrphanLines
		{
			get
			{
				return (int)GetEffectiveValue(MinOrphanLinesKey);
			}
			set
			{
				SetLocalValue(MinOrphanLinesKey, value);
			}
		}

		/// <summary>
		/// Gets or sets whether clip's text and child content should be bound by its clip area.
		/// </summary>
		public bool ClientAreaOnly
		{
			get
			{
				return (bool)GetEffectiveValue(ClientAreaOnlyKey);
			}
			set
			{
				SetLocalValue(ClientAreaOnlyKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="C1Brush"/> object.
		/// </summary>
		public C1Brush ShapeFillBrush
		{
			get
			{
				return (C1Brush)GetEffectiveValue(ShapeFillBrushKey);
			}
			set
			{
				SetLocalValue(ShapeFillBrushKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the color of a shape fill.
		/// </summary>
		public Color ShapeFillColor
		{
			get
			{
				return (Color)GetEffectiveValue(ShapeFillColorKey);
			}
			set
			{
				SetLocalValue(ShapeFillColorKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="ILine"/> object.
		/// </summary>
		public ILine ShapeLine
		{
			// Returns a proxy when no local Line exists, so inherited or default lines are never
			// changed through it.
			get
			{
				int prop_idx = GetPropertyIndex(ShapeLineKey);
				if (prop_idx >= 0)
					return (Line)_props.Values[prop_idx];
				return new StyleLineProxy(this, ShapeLineKey);
			}
			set
			{
				if (value == null)
				{
					SetLocalValue(ShapeLineKey, null);
					return;
				}

				Line l = value as Line;
				if (l == null)
				{
					l = new Line();
					l.AssignFrom(value);
				}

				SetLocalValue(ShapeLineKey, l);
			}
		}

		/// <summary>
		/// Gets or sets the text indent.
		/// </summary>
		public double TextIndent
		{
			get
			{
				return (double)GetEffectiveValue(TextIndentKey);
			}
			set
			{
				SetLocalValue(TextIndentKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the character spacing.
		/// </summary>
		public double CharSpacing
		{
			get
			{
				return (double)GetEffectiveValue(CharSpacingKey);
			}
			set
			{
				SetLocalValue(CharSpacingKey,  value);
			}
		}

		/// <summary>
		/// Gets or sets the character width.
		/// </summary>
		public float CharWidth
		{
			get
			{
				return (float)GetEffectiveValue(CharWidthKey);
			}
			set
			{
				SetLocalValue(CharWidthKey, value);
			}
		}

		/// <summary>
		/// Gets or sets whether the last line of a paragraph should be stretched to fit the clip area.
		/// </summary>
		public bool JustifyLastLine
		{
			get
			{
				return (bool)GetEffectiveValue(JustifyLastLineKey);
			}
			set
			{
				SetLocalValue(JustifyLastLineKey, value);
			}
		}

		/// <summary>
		/// Gets or sets whether lines that are followed by a line break in a paragraph should be stretched to fit the clip area.
		/// </summary>
		public bool JustifyEndOfLines
		{
			// The stored flag is "end of line is end of paragraph" with default true, so
			// JustifyEndOfLines is its negation and defaults to false.
			get
			{
				return !(bool)GetEffectiveValue(JustifyEndOfLinesKey);
			}
			set
			{
				// Stores the negated value to keep that inverse rule. Setting true stores false.
				SetLocalValue(JustifyEndOfLinesKey, !value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="WordWrapMode"/> property.
		/// </summary>
		public WordWrapMode WordWrapMode
		{
			get
			{
				return (WordWrapMode)GetEffectiveValue(WordWrapModeKey);
			}
			set
			{
				SetLocalValue(WordWrapModeKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text angle in degrees.
		/// </summary>
		public float TextAngle
		{
			get
			{
				return (float)GetEffectiveValue(TextAngleKey);
			}
			set
			{
				SetLocalValue(TextAngleKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="TextFitMode"/>.
		/// </summary>
		public TextFitMode TextFitMode
		{
			get
			{
				return (TextFitMode)GetEffectiveValue(TextFitModeKey);
			}
			set
			{
				SetLocalValue(TextFitModeKey, value);
			}
		}

		/// <summary>
		/// Gets or sets font binary data.
		/// </summary>
		public byte[] FontData
		{
			// Holds the same reference as the stored array, so writes into it change the stored
			// font bytes.
			get
			{
				return (byte[])GetEffectiveValue(FontDataKey);
			}
			set
			{
				SetLocalValue(FontDataKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the font name.
		/// </summary>
		public string FontName
		{
			get
			{
				return (string)GetEffectiveValue(FontNameKey);
			}
			set
			{
				SetLocalValue(FontNameKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the font size.
		/// </summary>
		public float FontSize
		{
			get
			{
				return (float)GetEffectiveValue(FontSizeKey);
			}
			set
			{
				SetLocalValue(FontSizeKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the font style.
		/// </summary>
		public C1FontStyle FontStyle
		{
			get
			{
				return (C1FontStyle)GetEffectiveValue(FontStyleKey);
			}
			set
			{
				SetLocalValue(FontStyleKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the font stretch.
		/// </summary>
		public C1FontStretch FontStretch
		{
			get
			{
				return (C1FontStretch)GetEffectiveValue(FontStretchKey);
			}
			set
			{
				SetLocalValue(FontStretchKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the font weight.
		/// </summary>
		public C1FontWeight FontWeight
		{
			get
			{
				return (C1FontWeight)GetEffectiveValue(FontWeightKey);
			}
			set
			{
				SetLocalValue(FontWeightKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="C1TextDecoration"/> value.
		/// </summary>
		public C1TextDecoration TextDecoration
		{
			get
			{
				return (C1TextDecoration)GetEffectiveValue(TextDecorationKey);
			}
			set
			{
				SetLocalValue(TextDecorationKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the text position (Superscript, Subscript). Css like property.
		/// </summary>
		public TextPositionEnum TextPosition
		{
			get
			{
				return (TextPositionEnum)GetEffectiveValue(TextPositionKey);
			}
			set
			{
				SetLocalValue(TextPositionKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the cultureInfo.
		/// </summary>        
		public CultureInfo Culture
		{
			get { return (CultureInfo)GetEffectiveValue(CultureKey); }
			set { SetLocalValue(CultureKey, value); }
		}

		/// <summary>
		/// Gets or sets whether the text is written from right to left.
		/// </summary>        
		public bool RightToLeft
		{
			get { return (bool)GetEffectiveValue(RightToLeftKey); }
			set { SetLocalValue(RightToLeftKey, value); }
		}

		/// <summary>
		/// Gets or set whether text is written horizontally or vertically.
		/// </summary>
		public  WritingMode WritingMode
		{
			get { return (WritingMode)GetEffectiveValue(WritingModeKey); }
			set { SetLocalValue(WritingModeKey, value); }
		}
		#endregion

		#region IDictionaryItemLinkOwner
		Dictionary IDictionaryItemLinkOwner.Dictionary
		{
			// Null when the style has no owner, so name links cannot be resolved without one.
			get { return (this.Owner != null) ? this.Owner.Dictionary : null; }
		}		
		#endregion

		Color C1.Document.Util.IC1Background.GetColor()
		{
			return (Color)GetEffectiveValue(BackColorKey);
		}
		C1Brush C1.Document.Util.IC1Background.GetBrush()
		{
			return ((C1Brush)GetEffectiveValue(BrushKey));
		}
		IImage C1.Document.Util.IC1Background.GetImage()
		{
			// Returns an image only when the link reports that it has data.
			return this.HasBackgroundImageData() ? this.GetBackgroundImageData() : null;
		}
		IImageAlign C1.Document.Util.IC1Background.GetImageAlign()
		{
			 return this.GetBackgroundImageAlignValue();
		}
		/// <summary>
		/// Returns null when no style in the chains sets RightToLeft, instead of the default false,
		/// so callers can tell "unset" from "false".
		/// </summary>
		bool? C1.Document.Util.IC1TextFormat.RightToLeft
		{
			get
			{
				object v;
				if (this.TryGetInheritedValue(RightToLeftKey, out v))
					return (bool)v;
				return null;
			}
		}
	}

}
