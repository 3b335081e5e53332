namespace C1.Win.Ribbon
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;

	using C1.Framework;
	using C1.Util.Win;
	using C1.Win.Ribbon.Localization;


	#region RibbonColorPicker

	public class RibbonColorPicker : RibbonSplitButton
	{
		#region Initializing

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonColorPicker"/> class.
		/// </summary>
		public RibbonColorPicker()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonColorPicker"/> class with the specified text.
		/// </summary>
		public RibbonColorPicker(string text)
			: base(text, null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonColorPicker"/> class with the specified text and image.
		/// </summary>
		public RibbonColorPicker(string text, System.Drawing.Image smallImage)
			: base(text, smallImage, null)
		{
		}

		#region XShared

		internal override void InitializeItem()
		{
			// The dropdown is built in a fixed order: Automatic toggle, theme label and palette,
			// standard label and palette, separator, "More Colors". It is rebuilt here rather than
			// serialized, which is why ShouldSerializeItems returns false.
			XRibbonElement = new ColorPickerSplitButton(this);
			l = new RibbonItemCollection(this, ItemListType.Items);

			// The toggle gets a cloned image because UpdateButtonIcon paints into its bitmap.
			toggleButton = new RibbonToggleButton(ImageExtensions.CloneImage(ImageUtil.AutomaticColorImage));
			toggleButton.CanDepress = false;
			toggleButton.Text = Strings.ColorPickerStrings.AutomaticWithHotkey;
			toggleButton.Pressed = true;
			toggleButton.ToolTip = Strings.ColorPickerStrings.Automatic;
			// The Automatic entry starts hidden, matching ShowAutomaticColor's default of false.
			toggleButton.Visible = false;
			toggleButton.Click += new EventHandler(toggleButton_Click);
			l.m_d(toggleButton);

			l.m_d(new RibbonLabel(Strings.ColorPickerStrings.ThemeColors));
			themeColors = new RibbonColorPickerItem();
			themeColors.LargeButtons = false;
			themeColors.ExpandColors = true;
			themeColors.Click += new EventHandler(themeColors_Click);
			l.m_d(themeColors);

			l.m_d(new RibbonLabel(Strings.ColorPickerStrings.StandardColors));
			standardColors = new RibbonColorPickerItem();
			standardColors.LargeButtons = false;
			// Ten colors per row for the standard palette, instead of the item default of 5.
			standardColors.ColorsPerRow = 10;
			standardColors.OfficeColorPalette = OfficeColorPalette.Standard;
			standardColors.Click += new EventHandler(standardColors_Click);
			l.m_d(standardColors);

			l.m_d(new RibbonSeparator());
			RibbonButton btn = new RibbonButton(Strings.ColorPickerStrings.MoreColorsWithHotkey, ImageUtil.MoreColorsImage);
			btn.ToolTip = Strings.ColorPickerStrings.MoreColors;
			btn.Click += new EventHandler(btn_Click);
			l.m_d(btn);
		}
		
		internal override void InitializeDefaults()
		{
			this.SharedItem = new ColorPickerSharedItem(this.XRibbonSplitButton);
		}

		#endregion

		internal override void OnInitialized()
		{
		}

		/// <summary>
		/// Clears the item collections on the design surface.
		/// </summary>
		/// <param name="cd">The ribbon client designer.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ClearCollectionsOnDesignSurface(IRibbonClientDesigner cd)
		{
		}

		internal override void CopyStateFrom(RibbonItem source)
		{
			// Empty
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="RibbonColorPicker"/> class with default settings.
		/// </summary>
		/// <param name="collection">The ribbon item collection that hold this item.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void InitializeNew(RibbonItemCollection collection)
		{
			// Sets up a newly created designer item with no text and a composite small icon. The
			// path layer has the same size as the bitmap layer, so the two overlay each other.
			this.Text = "";
			// create new icons
			C1CompositeIcon compIcon = new C1CompositeIcon();
			compIcon.Size = RibbonConst.Ribbon_SmallImageSize;

			C1BitmapIcon bmpIcon = new C1BitmapIcon();
			bmpIcon.ImageList = "Preset_SmallImages";
			bmpIcon.ImageKey = "FontColor";
			bmpIcon.Size = RibbonConst.Ribbon_SmallImageSize;

			C1PathIcon pathIcon = new C1PathIcon();
			pathIcon.AllowSmoothing = false;
			pathIcon.Data = "M-2.7755575615628892e-17,18.89795939167988 h24 v5.142857098579968 h-24 z";
			pathIcon.Size = RibbonConst.Ribbon_SmallImageSize;
			// The path data is given in a 24x24 coordinate space and scaled to the small image
			// size.
			pathIcon.ViewBox = new Rectangle(0, 0, 24, 24);
			compIcon.Icons.Add(bmpIcon);
			compIcon.Icons.Add(pathIcon);

			IconSet.Add(compIcon);
		}

		#region IC1Serializable interface

		internal override RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.ColorPicker;
		}

		#endregion

		internal override System.Type[] GetEditorNewItemTypes(ItemListType listType)
		{
			return null;
		}

		internal override bool IsValidItem(IRibbonItem item, ItemListType listType)
		{
			return false;
		}
		
		/// <summary>
		/// Loads ribbon item settings from the specified XmlNode.
		/// </summary>
		/// <param name="node">The XmlNode that contains the definition of this item.</param>
		/// <param name="rc">The object that provides references to events and items for deserialization.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Load(XmlNode node, ISupportDeserialization rc)
		{
			((RibbonItem)this).LoadXmlAttributes(node);

			m_i(node);

			// Load the colorpicker properties
			// Themes attribute was renamed to OfficeColorPalette
			string officeColorPalette = OfficeColorPalette.Office.ToString();
			XmlAttribute attr = node.Attributes["officeColorPalette"];
			if (attr != null)
			{
				officeColorPalette = attr.Value;
			}
			else
			{
				attr = node.Attributes["themes"];
				if (attr != null)
				{
					officeColorPalette = attr.Value;
				}
			}
			// Enum.Parse is case-sensitive here and throws on a name the enum does not define.
			// With neither attribute present, it parses the Office default that Save omits.
			this.OfficeColorPalette = (OfficeColorPalette)Enum.Parse(typeof(OfficeColorPalette), officeColorPalette);

			// Load Color property
			string s = C1.Framework.XmlUtil.Read(node, "color0x", string.Empty);
			if (s.Length > 0)
			{
				// The hex form is what Save writes, so it wins over the decimal "color" form.
				// Example: opaque red saved as "FFFF0000" parses with AllowHexSpecifier to -65536,
				// the same value ToArgb produced. Malformed text throws FormatException.
				Color = RibbonColorPalette.m_a(int.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier));
			}
			else
			{
				s = C1.Framework.XmlUtil.Read(node, "color", string.Empty);
				if (s.Length > 0)
				{
					Color = RibbonColorPalette.m_a(int.Parse(s));
				}
				else
				{
					// No stored color means Empty, the automatic state. If Color was not Empty
					// before, this raises SelectedColorChanged during loading.
					ResetColor();
				}
			}
			s = C1.Framework.XmlUtil.Read(node, "defaultColor0x", string.Empty);
			if (s.Length > 0)
			{
				DefaultColor = RibbonColorPalette.m_a(int.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier));
			}
			else
			{
				s = C1.Framework.XmlUtil.Read(node, "defaultColor", string.Empty);
				if (s.Length > 0)
				{
					DefaultColor = RibbonColorPalette.m_a(int.Parse(s));
				}
				else
				{
					ResetDefaultColor();
				}
			}
			// The flag is cleared before the automatic color is applied and only then set from the
			// stored attribute, so it always ends as saved, and false when the attribute is
			// missing.
			ShowAutomaticColor = false;
			s = C1.Framework.XmlUtil.Read(node, "automaticColor0x", string.Empty);
			if (s.Length > 0)
			{
				AutomaticColor = RibbonColorPalette.m_a(int.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier));
			}
			else
			{
				s = C1.Framework.XmlUtil.Read(node, "automaticColor", string.Empty);
				if (s.Length > 0)
				{
					AutomaticColor = RibbonColorPalette.m_a(int.Parse(s));
				}
				else
				{
					ResetAutomaticColor();
				}
			}
			// XmlUtil.Read returns false when the attribute is absent, matching the default that
			// Save omits.
			ShowAutomaticColor = C1.Framework.XmlUtil.Read(node, "showAutomaticColor", false);

			((RibbonIconItem)this).LoadXmlAttributes(node);
		}
		
		/// <summary>
		/// Saves ribbon item settings to the specified XmlWriter.
		/// </summary>
		/// <param name="writer">The XmlWriter that stores the definition of this item.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Save(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement("colorPicker");
			((RibbonItem)this).SaveXmlAttributes(writer);

			pbd(writer);

			// Save the colorpicker properties
			C1.Framework.XmlUtil.Write(writer, "officeColorPalette", this.OfficeColorPalette.ToString(), OfficeColorPalette.Office.ToString());
			if (ShouldSerializeColor())
			{
				// Written only when Color is not Empty. Load treats a missing attribute as Empty,
				// so the automatic state round-trips. The format is eight hex digits of the ARGB
				// value.
				writer.WriteAttributeString("color0x", Color.ToArgb().ToString("X8"));
			}
			if (ShouldSerializeDefaultColor())
			{
				writer.WriteAttributeString("defaultColor0x", DefaultColor.ToArgb().ToString("X8"));
			}
			C1.Framework.XmlUtil.Write(writer, "showAutomaticColor", ShowAutomaticColor, false);
			if (ShouldSerializeAutomaticColor())
			{
				writer.WriteAttributeString("automaticColor0x", AutomaticColor.ToArgb().ToString("X8"));
			}

			SaveXmlAttributes(writer);

			writer.WriteEndElement();
		}

		#endregion

		#region Appearance properties

		/// <summary>
		/// Indicates whether the 'Automatic' item appears in the dropdown.
		/// </summary>
		[C1Category("Appearance"), C1Description("RibbonColorPicker.ShowAutomaticColor", "Indicates whether the 'Automatic' item appears in the dropdown."),
		DefaultValue(false)]
		public bool ShowAutomaticColor
		{
			get
			{
				return SharedState.p_a;
			}
			set
			{
				SharedState.p_a = value;
			}
		}

		/// <summary>
		/// Gets or sets the color that appears on the 'Automatic' item in the dropdown.
		/// </summary>
		[C1Category("Behavior"), C1Description("RibbonColorPicker.AutomaticColor", "The color that appears on the 'Automatic' item in the dropdown.")]
		public Color AutomaticColor
		{
			get
			{
				return SharedState.p_d;
			}
			set
			{
				// Empty is never stored. It maps to the built-in automatic color, which is also
				// what ShouldSerializeAutomaticColor compares against, so the reset value is never
				// written.
				if(value.IsEmpty)
				{
					value = RibbonConst.cf;
				}
				SharedState.p_d = value;
			}
		}

		/// <summary>
		/// Determines if color property need serialize.
		/// </summary>
		protected bool ShouldSerializeAutomaticColor()
		{
			// True only when the value differs from the built-in automatic color that Empty also
			// maps to.
			return AutomaticColor != RibbonConst.cf;
		}

		/// <summary>
		/// Resets the value of the color property
		/// to its default value.
		/// </summary>
		protected void ResetAutomaticColor()
		{
			AutomaticColor = RibbonConst.cf;
		}

		/// <summary>
		/// Specifies the predefined color palette.
		/// </summary>
		[C1Category("Appearance"), C1Description("RibbonColorPicker.OfficeColorPalette", "Specifies the predefined color palette."),
		DefaultValue(OfficeColorPalette.Office)]
		public OfficeColorPalette OfficeColorPalette
		{
			get
			{
				return SharedState.p_b;
			}
			set
			{
				SharedState.p_b = value;
			}
		}

		/// <summary>
		/// Gets or sets the color that appears on this RibbonColorPicker.
		/// </summary>
		[C1Category("Behavior"), C1Description("RibbonColorPicker.DefaultColor", "The color that appears on this RibbonColorPicker.")]
		public Color DefaultColor
		{
			get
			{
				return SharedState.p_e;
			}
			set
			{
				// Empty maps to the built-in default, so DefaultColor is never Empty. A redraw is
				// requested only on a real change, and only once the item is hosted in a ribbon
				// control.
				if(value.IsEmpty)
				{
					value = RibbonConst.ce;
				}
				if(SharedState.p_e != value)
				{
					SharedState.p_e = value;
					
					IRibbonControl ibrcCtrl = ((IRibbonItem)this).RibbonControl;
					if(ibrcCtrl != null)
					{
						ibrcCtrl.Update(true);
					}
				}
			}
		}

		/// <summary>
		/// Determines if color property need serialize.
		/// </summary>
		protected virtual bool ShouldSerializeDefaultColor()
		{
			// True only when the value differs from the built-in default that Empty also maps to.
			return DefaultColor != RibbonConst.ce;
		}

		/// <summary>
		/// Resets the value of the color property
		/// to its default value.
		/// </summary>
		protected virtual void ResetDefaultColor()
		{
			DefaultColor = RibbonConst.ce;
		}
		#endregion

		#region Behavior properties

		/// <summary>
		/// Gets or sets the color that is currently selected in this RibbonColorPicker.
		/// </summary>
		[C1Category("Behavior"), C1Description("RibbonColorPicker.Color", "The color that is currently selected in this RibbonColorPicker.")]
		public Color Color
		{
			get
			{
				return SharedState.p_c;
			}
			set
			{
				// Unlike DefaultColor and AutomaticColor, Empty is accepted and means "Automatic".
				// The event fires only when the value actually changes.
				if (Color != value)
				{
					SharedState.p_c = value;
					RaiseSelectedColorChanged();
				}
			}
		}

		/// <summary>
		/// Determines whether the color value should be serialized.
		/// </summary>
		protected virtual bool ShouldSerializeColor()
		{
			// Empty is the default, so the automatic state is never serialized.
			return !Color.IsEmpty;
		}

		/// <summary>
		/// Resets the Color to its default value.
		/// </summary>
		protected virtual void ResetColor()
		{
			Color = Color.Empty;
		}
		#endregion

		#region Hidden properties

		/// <summary>
		/// Gets or sets the image that appears next to the item when item size is RibbonItemSize.Large.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image LargeImage
		{
			get
			{
				// Always null, and the setter ignores values, so the picker never shows a large
				// image.
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets collection of RibbonItem objects contained on the RibbonColorPicker button dropdown.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new RibbonItemCollection Items
		{
			get
			{
				return base.Items;
			}
		}

		/// <summary>
		/// Determines if the RibbonButton subitems have been changed and need to serialize.
		/// </summary>
		/// <returns>True if the subitems have been changed.</returns>
		protected override bool ShouldSerializeItems()
		{
			return false;
		}

		/// <summary>
		/// Gets or sets a value that determines the placement of the text and image on the RibbonColorPicker.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override TextImageRelation TextImageRelation
		{
			get
			{
				return TextImageRelation.Automatic;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of items to display in the
		/// drop-down portion of the RibbonColorPicker.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int MaxDropDownItems
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets whether the ribbon grip handle should be displayed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool GripHandleVisible
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// Raises the Click event.
		/// </summary>
		protected override void OnClick(System.EventArgs e)
		{
			// The button face color becomes the selection before base raises Click, so Click
			// handlers read the updated Color. If it already equals DefaultColor, no
			// SelectedColorChanged is raised.
			Color = SharedState.p_e;
			base.OnClick (e);
		}

		/// <summary>
		/// Occurs when the Color property has changed.
		/// </summary>
		[C1Category("Behavior"), C1Description("RibbonColorPicker.SelectedColorChanged", "Occurs when the Color property has changed.")]
		public event EventHandler SelectedColorChanged
		{
			add
			{
				SharedState.e_a += value;
			}
			remove
			{
				if (SharedState != null)
					SharedState.e_a -= value;
			}
		}

		/// <summary>
		/// Raises the SelectedColorChanged event.
		/// </summary>
		protected virtual void OnSelectedColorChanged(EventArgs e)
		{
			EventHandler handler = SharedState.m_a();
			if (handler != null)
				handler(this, e);
		}

		internal void RaiseSelectedColorChanged()
		{
			// A disposed item raises nothing. The public event runs before the ribbon-level
			// notification.
			if (!this.IsDisposed)
			{
				OnSelectedColorChanged(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.SelectedColorChanged);
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// The shared item is created in InitializeDefaults as a ColorPickerSharedItem, so this
		/// cast relies on that.
		/// </summary>
		internal ColorPickerSharedItem SharedState
		{
			get
			{
				return (ColorPickerSharedItem)this.SharedItem;
			}
		}

		private RibbonToggleButton toggleButton;
		/// <summary>
		/// The 'Automatic' toggle button.
		/// </summary>
		internal RibbonToggleButton AutomaticButton
		{
			get
			{
				return toggleButton;
			}
			private set
			{
				toggleButton = value;
			}
		}

		private RibbonColorPickerItem themeColors;
		/// <summary>
		/// The theme colors color picker.
		/// </summary>
		internal RibbonColorPickerItem ThemeColorsItem
		{
			get
			{
				return themeColors;
			}
			private set
			{
				themeColors = value;
			}
		}

		private RibbonColorPickerItem standardColors;
		/// <summary>
		/// The standard colors color picker.
		/// </summary>
		internal RibbonColorPickerItem StandardColorsItem
		{
			get
			{
				return standardColors;
			}
			private set
			{
				standardColors = value;
			}
		}

		private void SetColor(Color clr)
		{
			// DefaultColor is assigned before Color, so SelectedColorChanged handlers already see
			// the new DefaultColor. An Empty choice makes the button face show the automatic
			// color, while Color stays Empty.
			DefaultColor = clr.IsEmpty ? SharedState.p_d : clr;
			Color = clr;
		}

		private void toggleButton_Click(object sender, EventArgs e)
		{
			// Only a press selects Automatic. Color is set to Empty and DefaultColor falls back to
			// the automatic color.
			if (toggleButton.Pressed)
			{
				SetColor(Color.Empty);
			}
		}

		int[] customColors;
		private void btn_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				Color clr = Color;
				if (clr.IsEmpty)
				{
					// The dialog cannot show Empty, so while in the automatic state it opens on
					// the automatic color.
					clr = this.SharedState.p_d;
				}
				dlg.Color = clr;
				dlg.FullOpen = true;
				// Custom colors live on this instance and carry over between dialog openings. They
				// are null until the first OK. Cancel leaves the custom colors and the selection
				// untouched.
				dlg.CustomColors = customColors;
				if (CommonDialogExt.ShowLocalizedDialog(dlg) == DialogResult.OK)
				{
					customColors = dlg.CustomColors;
					
					// Only an OK result stores the custom colors and applies the chosen color.
					SetColor(dlg.Color);
				}
			}
		}

		private void themeColors_Click(object sender, EventArgs e)
		{
			SetColor(themeColors.Color);
		}

		void standardColors_Click(object sender, EventArgs e)
		{
			SetColor(standardColors.Color);
		}

		internal void UpdateButtonIcon()
		{
			// This draws into the toggle button's own bitmap. InitializeItem gave that button a
			// clone of the shared automatic image, so the shared image is not overwritten.
			C1BitmapIcon icon = toggleButton.IconSet[RibbonConst.Ribbon_SmallImageSize] as C1BitmapIcon;
			if (icon != null && icon.Source != null)
			{
				using (Graphics graphics = System.Drawing.Graphics.FromImage(icon.Source))
				{
					graphics.DrawImage(ImageUtil.AutomaticColorImage, 0, 0);

					Color clr = SharedState.p_d;
					// For Transparent, the square is not filled, so the plain base image shows.
					if(clr != Color.Transparent)
					{
						using (SolidBrush brush = new SolidBrush(clr))
						{
							// Covers a 14x14 square starting at (1,1), inside a 16x16 small image
							// with a one-pixel border left.
							graphics.FillRectangle(brush, new Rectangle(1, 1, 14, 14));
						}
					}
				}
			}
		}
		#endregion
	}
	#endregion

	#region RibbonColorPickerItem
	public class RibbonColorPickerItem : RibbonItem
	{
		#region Initializing

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonColorPickerItem"/> class.
		/// </summary>
		public RibbonColorPickerItem()
		{
			// Palette is taken from the palette setting once, at construction.
			this.Palette = RibbonColorPalette.GetColorPalette(this.OfficeColorPalette);
		}

		internal override void InitializeItem()
		{
			XRibbonElement = new ColorPickerElement(this);
		}
		
		internal override void InitializeDefaults()
		{
			this.SharedItem = new ColorPickerItemSharedItem(XRibbonColorPickerItem);
		}
		#endregion

		#region Serialization

		#region IC1Serializable interface

		internal override RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.ColorPickerItem;
		}
		#endregion

		/// <summary>
		/// Loads ribbon item settings from the specified XmlNode.
		/// </summary>
		/// <param name="node">The XmlNode that contains the definition of this item.</param>
		/// <param name="rc">The object that provides references to events and items for deserialization.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Load(XmlNode node, ISupportDeserialization rc)
		{
			base.LoadXmlAttributes(node);

			// Themes attribute was renamed to OfficeColorPalette
			string officeColorPalette = OfficeColorPalette.Highlight.ToString();
			XmlAttribute attr = node.Attributes["officeColorPalette"];
			if (attr != null)
			{
				officeColorPalette = attr.Value;
			}
			else
			{
				attr = node.Attributes["themes"];
				if (attr != null)
				{
					officeColorPalette = attr.Value;
				}
			}
			this.OfficeColorPalette = (OfficeColorPalette)Enum.Parse(typeof(OfficeColorPalette), officeColorPalette);
			LargeButtons = C1.Framework.XmlUtil.Read(node, "largeButtons", true);
			// These defaults must match those passed to XmlUtil.Write in Save, because Save omits
			// attributes equal to them and Load must restore the same values.
			ColorsPerRow = C1.Framework.XmlUtil.Read(node, "colorsPerRow", 5);
			ExpandColors = C1.Framework.XmlUtil.Read(node, "expandColors", false);
			ToolTipColorNames = C1.Framework.XmlUtil.Read(node, "toolTipColorNames", true);

			// Load Color property
			string s = C1.Framework.XmlUtil.Read(node, "color0x", string.Empty);
			if (s.Length > 0)
			{
				Color = RibbonColorPalette.m_a(int.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier));
			}
			else
			{
				s = C1.Framework.XmlUtil.Read(node, "color", string.Empty);
				if (s.Length > 0)
				{
					Color = RibbonColorPalette.m_a(int.Parse(s));
				}
				else
				{
					// A missing color leaves the item Empty. If a color was set before,
					// SelectedColorChanged is raised.
					ResetColor();
				}
			}
		}
		
		/// <summary>
		/// Saves ribbon item settings to the specified XmlWriter.
		/// </summary>
		/// <param name="writer">The XmlWriter that stores the definition of this item.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Save(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement("colorPickerItem");
			base.SaveXmlAttributes(writer);
			// Highlight is this item's default palette, unlike the picker, whose default is
			// Office.
			C1.Framework.XmlUtil.Write(writer, "officeColorPalette", this.OfficeColorPalette.ToString(), OfficeColorPalette.Highlight.ToString());
			C1.Framework.XmlUtil.Write(writer, "largeButtons", LargeButtons, true);
			C1.Framework.XmlUtil.Write(writer, "colorsPerRow", ColorsPerRow, 5);
			C1.Framework.XmlUtil.Write(writer, "expandColors", ExpandColors, false);
			C1.Framework.XmlUtil.Write(writer, "toolTipColorNames", ToolTipColorNames, true);
			if (ShouldSerializeColor())
			{
				// Written as eight hex digits, and only when Color is not Empty. That matches the
				// hex-first read in Load.
				writer.WriteAttributeString("color0x", Color.ToArgb().ToString("X8"));
			}
			writer.WriteEndElement();
		}

		#endregion

		#region Appearance properties
		/// <summary>
		/// Specifies the predefined color palette.
		/// </summary>
		[C1Category("Appearance"), C1Description("RibbonColorPickerItem.OfficeColorPalette", "Specifies the predefined color palette."),
		DefaultValue(OfficeColorPalette.Highlight)]
		public OfficeColorPalette OfficeColorPalette
		{
			get
			{
				return sharedItem.p_a;
			}
			set
			{
				sharedItem.p_a = value;
			}
		}

		/// <summary>
		/// Specifies the color palette for the control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public RibbonColorPalette Palette
		{
			get
			{
				return sharedItem.p_b;
			}
			set
			{
				sharedItem.p_b = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the color picker buttons should be large or small.
		/// </summary>
		[C1Category("Appearance"), C1Description("RibbonColorPickerItem.LargeButtons", "Gets or sets whether the color picker buttons should be large or small."),
		DefaultValue(true)]
		public bool LargeButtons
		{
			get
			{
				return sharedItem.p_d;
			}
			set
			{
				sharedItem.p_d = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of color elements that should be displayed per row.
		/// </summary>
		[C1Category("Appearance"), C1Description("RibbonColorPickerItem.ColorsPerRow", "Gets or sets the number of color elements that should be displayed per row."),
		DefaultValue(5)]
		public int ColorsPerRow
		{
			get
			{
				return sharedItem.p_c;
			}
			set
			{
				sharedItem.p_c = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the palette should be expanded.
		/// </summary>
		[C1Category("Appearance"), C1Description("RibbonColorPickerItem.ExpandColors", "Gets or sets whether the palette should be expanded."),
		DefaultValue(false)]
		public bool ExpandColors
		{
			get
			{
				return sharedItem.p_e;
			}
			set
			{
				sharedItem.p_e = value;
			}
		}
		#endregion

		#region Behavior properties

		/// <summary>
		/// Gets or sets whether to show the color names in tooltips.
		/// </summary>
		[C1Category("Behavior"), C1Description("RibbonColorPickerItem.ToolTipColorNames", "Gets or sets whether to show the color names in tooltips."),
		DefaultValue(true), Localizable(true)]
		public bool ToolTipColorNames
		{
			get
			{
				return sharedItem.p_f;
			}
			set
			{
				sharedItem.p_f = value;
			}
		}

		/// <summary>
		/// Gets or sets the currently selected color.
		/// </summary>
		[C1Category("Behavior"), C1Description("RibbonColorPickerItem.Color", "Gets or sets the currently selected color.")]
		public Color Color
		{
			get
			{
				return sharedItem.p_g;
			}
			set
			{
				if (Color != value)
				{
					sharedItem.p_g = value;
					RaiseSelectedColorChanged();
				}
			}
		}

		/// <summary>
		/// Determines whether the color value should be serialized.
		/// </summary>
		protected bool ShouldSerializeColor()
		{
			return !Color.IsEmpty;
		}

		/// <summary>
		/// Resets the Color to its default value.
		/// </summary>
		protected void ResetColor()
		{
			Color = Color.Empty;
		}
		#endregion

		#region Misc

		/// <summary>
		/// Gets the index of a color.
		/// </summary>
		/// <param name="color">The color to look up.</param>
		/// <returns>The index of the color.</returns>
		public int GetColorIndex(Color color)
		{
			int index = Palette.IndexOf(color);
			// -1 means the color is not in Palette, so the index comes from the displayed element
			// instead.
			if (index == -1)
			{
				index = XRibbonColorPickerItem.ContentElement.m_a(color);

				// RTL
				if (ItemOwner.RibbonControl.Rtl)
				{
					// Only the fallback index is mirrored for right-to-left. Example: Count 40 and
					// index 3 gives 36. This path dereferences ItemOwner.RibbonControl, so the
					// item must be hosted.
					index = (Palette.Count - index - 1);
				}
			}
			return index;
		}
		#endregion

		#region Hidden properties
		/// <summary>
		/// Gets or sets the location of the XRibbonItem within its parent container.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int TabIndex
		{
			get
			{
				return -1;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets whether this XRibbonItem accept an click using the 'Tab' key.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool TabStop
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the sizes of a group that this element can be contained in.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override SupportedGroupSizing SupportedGroupSizing
		{
			get
			{
				return SupportedGroupSizing.Any;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this ribbon item should be
		/// shown in simplified state. This property has effect only when the
		/// mode of the parent ribbon control is 'Simplified'.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool ShowInSimplified
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs when the item is clicked.
		/// </summary>
		[C1Category("Action"), C1Description("RibbonColorPickerItem.Click", "Occurs when the item is clicked.")]
		public event EventHandler Click
		{
			add
			{
				sharedItem.e_a += value;
			}
			remove
			{
				if (sharedItem != null)
					sharedItem.e_a -= value;
			}
		}

		/// <summary>
		/// Raises the Click event.
		/// </summary>
		protected virtual void OnClick(System.EventArgs e)
		{
			EventHandler handler = sharedItem.m_a();
			if (handler != null)
				handler(this, e);
		}

		internal void RaiseClick()
		{
			// A disposed item raises nothing, and mouse capture is left as it is.
			if (!this.IsDisposed)
			{
				// Mouse capture is released before handlers run, so code in a handler receives
				// normal mouse input.
				Win32.ReleaseCapture();
				OnClick(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.Click);
			}
		}

		/// <summary>
		/// Occurs when the Color property has changed.
		/// </summary>
		[C1Category("Behavior"), C1Description("RibbonColorPicker.SelectedColorChanged", "Occurs when the Color property has changed.")]
		public event EventHandler SelectedColorChanged
		{
			add
			{
				sharedItem.e_b += value;
			}
			remove
			{
				if (sharedItem != null)
					sharedItem.e_b -= value;
			}
		}

		/// <summary>
		/// Raises the SelectedColorChanged event.
		/// </summary>
		protected virtual void OnSelectedColorChanged(EventArgs e)
		{
			EventHandler handler = sharedItem.m_b();
			if (handler != null)
				handler(this, e);
		}

		internal void RaiseSelectedColorChanged()
		{
			if (!this.IsDisposed)
			{
				OnSelectedColorChanged(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.SelectedColorChanged);
			}
		}

		internal new void RaiseMouseEnter()
		{
			if (!IsDisposed)
			{
				if (!sharedItem.p_h)
				{
					// Hovering changes Color, and so raises SelectedColorChanged, unless p_h is
					// set.
					Color = XRibbonColorPickerItem.ContentElement.p_b;
				}
			}
		}

		#endregion

		private ColorPickerElement XRibbonColorPickerItem
		{
			get
			{
				return (ColorPickerElement)XRibbonElement;
			}
		}

		private ColorPickerItemSharedItem sharedItem
		{
			get
			{
				return (ColorPickerItemSharedItem)SharedItem;
			}
		}
	}
	#endregion
}
