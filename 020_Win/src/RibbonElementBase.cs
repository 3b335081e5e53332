/// <summary>
/// An abstract ribbon drop-down element that owns one icon element, created hidden during
/// Initialize, and keeps that icon's size, visibility, tint and images in step with its host item.
/// Each sizing method converts a square of 16, 20 or 32 logical units to device units through the
/// item's DPI support, resizes the icon, then recomputes visibility. UpdateImages chooses
/// monochrome drawing inside the Quick Access Toolbar or a style tint elsewhere, and loads the
/// normal-state icon set. GetImage2 renders the icon to an image, or returns null when no icon
/// element exists.
/// </summary>
internal abstract class RibbonElementBase : C1.Win.Ribbon.XRibbonDropDownBase {
	/// <summary>Image element.</summary>
	private C1.Win.Ribbon.IconElementWithStates ot;

	internal RibbonElementBase(C1.Win.Ribbon.IRibbonItem owner) : base(owner) { this.SetCollapsed(true, false); }
	protected override void Initialize() {
		base.Initialize();
		this.TextImageRelation2 = new C1.Win.Ribbon.IconElementWithStates(this.RibbonItem);
		this.TextImageRelation2.Visible = false;
	}
	internal override void Dispose() { base.Dispose(); }
	public override bool SupportsImageProperty() { return true; }
	internal override bool IsPartOfHitChain() { return true; }

	/// <summary>
	/// True only when the icon holds an image other than its default one.
	/// </summary>
	protected bool ContentElement {
		get {
			return !this.TextImageRelation2.IsDefaultImage;
		}
	}

	/// <summary>Gets or sets the image element.</summary>
	protected C1.Win.Ribbon.IconElementWithStates TextImageRelation2 {
		get {
			return this.ot;
		}
		private set {
			this.ot = value;
		}
	}

	internal override System.Drawing.Image GetImage2() {
		return ((this.TextImageRelation2 != null)? this.TextImageRelation2.RenderContentToImage(): null);
	}
	protected virtual void UpdateIconElement() {
		// A combo box or application menu shows the icon even without a real image, but the next
		// line hides a default image inside a menu or split, and that check wins.
		this.TextImageRelation2.Visible = this.ContentElement || this.IsInComboBox || this.IsInApplicationMenu;
		if (this.IsInMenuOrSplit && !this.ContentElement) { this.TextImageRelation2.Visible = false; }
	}
	internal override void OnSizingChanged() {
		int width = ((C1.Win.Ribbon.ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
		this.TextImageRelation2.ResizeIcon(new System.Drawing.Size(width, width));
		this.UpdateIconElement();
	}

	internal virtual void ApplyMediumIconSize() {
		int width = ((C1.Win.Ribbon.ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(20);
		this.TextImageRelation2.ResizeIcon(new System.Drawing.Size(width, width));
		this.UpdateIconElement();
	}

	internal virtual void ApplyLargeIconSize() {
		int width = ((C1.Win.Ribbon.ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
		this.TextImageRelation2.ResizeIcon(new System.Drawing.Size(width, width));
		this.UpdateIconElement();
	}

	protected virtual void UpdateImages(C1.Win.Ribbon.RibbonStyle style, C1.Win.Ribbon.StyleImagePalette palette = C1.Win.Ribbon.StyleImagePalette.RibbonItem) {
		if (this.IsHostedInQAT) {
			this.TextImageRelation2.ShowAsMonochrome = C1.Framework.ShowAsMonochrome.True;
		} else {
			// The tint is reset to transparent first, so a null style or a colour with zero alpha
			// leaves no earlier tint behind.
			System.Drawing.Color textColor = System.Drawing.Color.Transparent;
			this.TextImageRelation2.Style.ForeColor = textColor;
			if (style != null) { textColor = style.GetImageColor(palette); }
			if (textColor.A != (int)0) { this.TextImageRelation2.Style.ForeColor = textColor; }
			this.TextImageRelation2.ShowAsMonochrome = C1.Framework.ShowAsMonochrome.False;
		}
		C1.Framework.IconSet imgProps = this.GetIconSet();
		// With no icon set, the existing images and visibility are left as they were.
		if (imgProps != null) {
			this.TextImageRelation2.SetIconSet(C1.Win.Ribbon.IconVisualState.Normal, imgProps);
			this.UpdateIconElement();
		}
		this.TextImageRelation2.AllowImageScaling = this.IsImageScalingAllowed;
	}
}
