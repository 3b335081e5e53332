using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Framework;
using C1.Util.Win;
using C1.Win.Themes;
using C1.Win.Themes.Shared;

namespace C1.Win.Input.Base
{
	/// <summary>
	/// Most of the input controls derive from this class. It defines common properties and methods that all of the controls
	/// have and/or use.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class C1InputControl : XViewLight, IC1ThemeControl, ISupportInitialize
	{
		private readonly PropertyInfo _validationCancelledPropInfo;
		/// <summary>
		/// ValidationCancelled is not public on Control and is read by reflection; if the property
		/// cannot be found, validation is always treated as not cancelled.
		/// </summary>
		private protected bool ValidationCancelled => _validationCancelledPropInfo != null && (bool) _validationCancelledPropInfo.GetValue(this);

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="C1InputControl"/> class.
		/// </summary>
		protected C1InputControl(BaseThemeProvider provider)
		{
			_validationCancelledPropInfo = typeof(Control).GetProperty("ValidationCancelled", BindingFlags.NonPublic | BindingFlags.Instance);

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			ThemeProvider = provider;
			// The provider is bound to this control and disposed with it, so one provider cannot
			// be shared between controls.
			ThemeProvider.Control = this;
			ThemeProvider.PropertyChanged += OnThemeProviderPropertyChanged;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (IsDisposed)
				return;

			// The provider is disposed only once, here, and only when it has not already been
			// disposed elsewhere.
			if (disposing && !ThemeProvider.IsDisposed)
			{
				ThemeProvider.PropertyChanged -= OnThemeProviderPropertyChanged;
				ThemeProvider.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Theme Settings
		/// <summary>Gets the theme provider of this instance.</summary>
		protected internal BaseThemeProvider ThemeProvider { get; }

		/// <summary>
		/// Determines whether the Styles property should be persisted (serialized).
		/// </summary>
		/// <returns>true if the Styles property should be persisted (serialized); false, otherwise.</returns>
		protected bool ShouldSerializeStyles()
		{
			return !ThemeProvider.CurrentTheme.IsDefault;
		}

		/// <summary>
		/// Resets the custom theme to the default one.
		/// </summary>
		protected void ResetStyles()
		{
			ThemeProvider.CurrentTheme.Reset();
		}

		#endregion

		#region Virtual Methods

		private void OnThemeProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A theme change can alter fonts and padding, so the style is applied before the size
			// is recomputed, then the control repaints.
			ApplyStyle();
			ResizeToPreferredSize();
			Invalidate();
		}

		/// <summary>
		/// Updates visual elements according to the CurrentTheme.
		/// </summary>
		protected virtual void ApplyStyle()
		{
			// Reapplying a theme can overwrite the element's background style, so the control's
			// BackgroundImage and layout are written back afterwards.
			OnBackgroundImageChanged();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ThemeChanged(object newTheme)
		{
			ThemeProvider.ApplyTheme(newTheme);
		}

		/// <inheritdoc />
		protected override void OnBackgroundImageChanged(EventArgs e)
		{
			base.OnBackgroundImageChanged(e);
			OnBackgroundImageChanged();
		}

		/// <inheritdoc />
		protected override void OnBackgroundImageLayoutChanged(EventArgs e)
		{
			base.OnBackgroundImageLayoutChanged(e);
			OnBackgroundImageChanged();
		}

		private void OnBackgroundImageChanged()
		{
			var element = Element;
			// Element can still be null when this runs during base construction, before a derived
			// class assigns it.
			if (element == null) return;
			BackgroundStyleHelper.SetDefaults(element.Style, BackgroundImage, BackgroundImageLayout);
		}

		#endregion

		#region DPI scaling

		/// <inheritdoc/>
		protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
		{
			base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
			// Theme metrics depend on DPI, so the style is reapplied at the new scale.
			ApplyStyle();
		}

		/// <inheritdoc/>
		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);
			if (AutoSize)
				PerformLayout();
		}

		#endregion

		#region ISupportInitialize

		/// <summary>
		/// Gets a value indicating whether a control is initializing.
		/// </summary>
		protected bool IsInitializing { get; private set; }

		/// <summary>
		/// Initializes the control.
		/// </summary>
		public virtual void BeginInit()
		{
			IsInitializing = true;
		}

		/// <summary>
		/// Ends the control initialization and applies the style if needed.
		/// </summary>
		public virtual void EndInit()
		{
			IsInitializing = false;
			// Resizing is put off during initialization so the designer's property order does not
			// cause one layout per property; it happens once here.
			ResizeToPreferredSize();
		}

		#endregion

		internal bool ShouldShowFocusCues() => ShowFocusCues;

		internal virtual void ResizeToPreferredSize()
		{
			// DefaultSize is passed only as the proposed size; auto-sized controls compute their
			// own size from the content.
			if (AutoSize && !IsInitializing)
				Size = GetPreferredSize(DefaultSize);
		}

		/// <summary>
		/// Hides the base padding property from the designer.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Padding Padding { get; set; }

		/// <summary>
		/// Hides the base margin property from the designer.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Padding Margin { get; set; }

		/// <summary>
		/// Sets the value of the base <see cref="XViewLight.Margin"/> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal void SetMargin(Padding margin)
		{
			// The public Margin hides the base one, so this is the only way to reach the base
			// layout margin.
			base.Margin = margin;
		}
	}
}
