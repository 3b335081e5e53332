using System;
using System.Resources;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Globalization;
using System.Reflection;
using C1.Framework;
using C1.Win.Localization;

namespace C1.Win.SuperTooltip
{
    /// <summary>
    /// Event args for IconClick event.
    /// </summary>
    public class IconClickEventArgs : System.EventArgs
    {
        /// <summary>
        /// Private argument store.
        /// </summary>
        Control _control;
        /// <summary>
        /// Private argument store.
        /// </summary>
        string _error;
        /// <summary>
        /// Private argument store.
        /// </summary>
        MouseButtons _button;
        /// <summary>
        /// Private argument store.
        /// </summary>
        int _clicks;
        /// <summary>
        /// Private argument store.
        /// </summary>
        Point _location;

        /// <summary>
        /// Emits a new IconClickEventArgs instance.
        /// </summary>
        /// <param name="control">Control with corresponding Error content.</param>
        /// <param name="error">Error content associated with the control.</param>
        /// <param name="button">Identifies which of the mouse buttons were clicked during the Icon Click event.</param>
        /// <param name="clicks">Number of times an Icon was clicked.</param>
        /// <param name="location">Location within the Form that the user clicked.</param>
        public IconClickEventArgs(Control control, string error,
            MouseButtons button, int clicks, Point location)
        {
            // Stored as given; no argument is checked for null.
            _control = control;
            _error = error;
            _button = button;
            _clicks = clicks;
            _location = location;
        }

        /// <summary>
        /// Returns the control associated with the error.
        /// </summary>
        public Control Control
        {
            get { return _control; }
        }

        /// <summary>
        /// Returns a string containing the error associated with the control.
        /// </summary>
        public string Error
        {
            get { return _error; }
        }

        /// <summary>
        /// Returns a value indicating which of the mouse buttons were pressed
        /// during the Icon Click event.
        /// </summary>
        public MouseButtons Button
        {
            get { return _button; }
        }

        /// <summary>
        /// Returns the number of times an Icon has been clicked.
        /// </summary>
        public int Clicks
        {
            get { return _clicks; }
        }

        /// <summary>
        /// Returns the location where the mouse click occurred, in screen
        /// coordinates.
        /// </summary>
        public Point Location
        {
            get { return _location; }
        }

        /// <summary>
        /// Returns the X location of the point where the mouse click occurred in
        /// screen coordinates.
        /// </summary>
        public int X
        {
            get { return _location.X; }
        }

        /// <summary>
        /// Returns the Y location of the point where the mouse click occurred in
        /// screen coordinates.
        /// </summary>
        public int Y
        {
            get { return _location.Y; }
        }
    }
}
namespace C1.Win.SuperTooltip.Localization
{
    /// <summary>
    /// Provides design-time Description values for assembly resources.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal class C1DescriptionAttribute : C1.Win.Localization.C1DescriptionAttribute
    {
        /// <summary>
        /// All keys resolve against DesignStrings, so a description key must match one of its
        /// resources or the default text is used.
        /// </summary>
        public C1DescriptionAttribute(string key, string description)
            : base(typeof(DesignStrings), key, description) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    internal class C1CategoryAttribute : C1.Win.Localization.C1CategoryAttribute
    {
        public C1CategoryAttribute(string categoryName)
            : base(typeof(DesignStrings), categoryName)
        {
        }

        public C1CategoryAttribute(string key, string categoryName)
            : base(typeof(DesignStrings), key, categoryName)
        {
        }
    }

    #region DesignStrings

    /// <summary>
    /// Defines the <see cref="DesignStrings"/> class.
    /// </summary>
    // ReSharper disable once UnusedType.Global
#pragma warning disable 1591
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class DesignStrings
    {
        private static ResourceManager _resMgr;
        private static CultureInfo _culture;
        /// <summary>
        /// Gets or sets the resource manager.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _resMgr; }
            set { _resMgr = value; }
        }
        /// <summary>
        /// Gets or sets the culture info.
        /// </summary>
        public static CultureInfo UICulture
        {
            get
            {
                // The culture is read once, on first use, and then cached; later changes to
                // CurrentUICulture are not seen here, unlike in Strings.UICulture.
                if (_culture == null)
                    _culture = CultureInfo.CurrentUICulture;
                return _culture;
            }
        }
        public static string AboutLabel
        {
            // Each caption is looked up by the name of the current property getter; the literal
            // text is the fallback when no localized resource exists.
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "About C1SuperLabel", null); }
        }
        public static string EditLabel
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Edit label...", null); }
        }
        public static string AboutTooltip
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "About C1SuperTooltip", null); }
        }
        public static string IsBalloon
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Is Balloon", null); }
        }
        public static string BackgroundGradient
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Background Gradient", null); }
        }
        public static string AboutErrorProvider
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "About C1SuperErrorProvider", null); }
        }
        public static string BlinkStyle
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Blink Style", null); }
        }
        public static string ChooseDataSource
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Choose Data Source", null); }
        }
		public static string TooltipEditorCaption
		{
			get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "C1SuperTooltip Editor", null); }
		}
        public static string CannotModifyPropFmt
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Unable to modify the {0} property while the debugger is running.", null); }
        }
        public static string ModifyPropTransNameFmt
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Modify {0}.", null); }
        }
        public static string ChooseC1SuperTooltip
        {
            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Choose C1SuperTooltip", null); }
        }
		public static string SuperErrorProviderHasNoTooltip
		{
			get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "Please associate a C1SuperTooltip with the C1SuperErrorProvider component before running the property editor.", null); }
		}
        public static class Errors
        {
            public static string BadBlinkCount
	        {
	            // The wording states the rule the blink count setter enforces: the count must be
	            // greater than zero.
	            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "BlinkCount must be positive. Negative and zero values are not permitted.", null); }
	        }
            public static string BadBlinkRate
	        {
	            // The blink rate may be zero, unlike the blink count.
	            get { return StringsManager.GetString(MethodInfo.GetCurrentMethod(), "BlinkRate must be zero or greater. Negative values are not permitted.", null); }
	        }
        }
    }
#pragma warning restore 1591
    #endregion

    #region Strings

    /// <summary>
    /// Defines the <see cref="Strings"/> class.
    /// </summary>
    public static class Strings
    {
        private static ResourceManager _resMgr;
        /// <summary>
        /// Gets or sets the resource manager.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get { return _resMgr; }
            set { _resMgr = value; }
        }
        /// <summary>
        /// Gets or sets the culture info.
        /// </summary>
        public static CultureInfo UICulture
        {
            // Not cached, so it always follows the current thread's UI culture.
            get { return CultureInfo.CurrentUICulture; }
        }
    }
    #endregion
}
namespace C1.Win.Themes
{
    /// <summary>
    /// Lists information about control theme versions.
    /// </summary>
    internal class ControlThemeVersion
    {
        #region ctors

        public ControlThemeVersion()
        {
        }

        #endregion ctors

        #region fields

        /// <summary>
        /// The minimum version the assembly supports.
        /// </summary>
        static public readonly string Min = "1.0 5.0.20133.12";

        /// <summary>
        /// The current version the assembly is compiled with.
        /// </summary>
        static public readonly string Current = "1.1 5.0.20141.20";

        #endregion
    }
}
namespace C1.Win.SuperTooltip
{
    /// <summary>
    /// Represents a label that displays HTML text with rich formatting.
    /// </summary>
    /// <remarks>
    ///    The <see cref="C1SuperLabel"/> control can be placed on the form and controlled with a small collection of properties. (It
    ///    is much easier to initialize than its base class - <see cref="C1SuperLabelBase"/>). Except of the inheritance, it also
    ///    provides support for themes so that the label's default style can be replaced by another one,
    ///    or vice versa - restored to default. Using the <see cref="C1SuperLabel"/> control you give the
    ///    application the ability to customize themes, thus to extend its flexibility.
	/// 
	///    The text of the label can be assigned in HTML tags, however for more practical way Tag object
	///    can be used. Using Tag object developer can store information not related to label text.
    /// </remarks>
    [ToolboxItem(true)]
    [LicenseProvider(typeof(global::ProductLicenseProvider))]
    [ToolboxBitmap(typeof(C1SuperLabel), "C1SuperLabel.png")]
    [Designer("C1.Win.SuperTooltip.Design.C1SuperLabelDesigner")]
    [Localization.C1Description("SL.C1SuperLabel", "Represents a label that displays HTML text with rich formatting.")]
    public class C1SuperLabel : C1SuperLabelBase, C1.Win.Themes.Shared.IC1ThemeControl
    {
        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="C1SuperLabel"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C1SuperLabel()
        {
            // The licence check runs on the runtime type, so a subclass is checked under its own
            // type. NoInlining keeps this constructor as its own frame on the stack.
            global::ProductLicenseProvider.GetLicInfo(GetType());
        }
        #endregion Ctors

        #region Designer support

        /// <summary>
        /// Shows the C1SuperLabel About Box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ShowAboutBox()
        {
            global::ProductLicenseProvider.ShowAboutBox(GetType());
        }

        /// <summary>
        /// Raised when the global application theme is changed.
        /// </summary>
        /// <param name="newTheme">The new theme.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThemeChanged(object newTheme)
        {
            // A null theme is ignored and leaves the current look untouched, so the style is never
            // reset to defaults.
            if (newTheme == null)
                return;

            C1.Framework.Theming.ThemeStorage storage = new C1.Framework.Theming.ThemeStorage(newTheme);
            C1.Framework.Style style = GetOrCreateStyle();

            // PopulateStyle sets the font only when the theme has one; otherwise the label's own
            // Font is copied so that a theme without a font never leaves the style with a font
            // from an earlier theme.
            ThemeStyleHelper.PopulateStyle(storage, style, @"C1SuperTooltip\C1SuperLabel\Style\");

            string font = @"C1SuperTooltip\C1SuperLabel\Style\Font";
            if (!storage.HasValue(font))
                style.Font = this.Font;

            ApplyStyle(style);
        }
        #endregion

        #region Public properties

        [Localization.C1Category("Appearance")]
        [Localization.C1Description("SL.Text", "Gets or sets the HTML text that is displayed in the control.")]
        [DefaultValue("")]
        [Editor("C1.Win.SuperTooltip.Design.SuperLabelEditor", typeof(UITypeEditor))]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        #endregion
    }
}
namespace C1.Win.SuperTooltip
{
    /// <summary>
    /// Represents a tooltip control with different visual options and rich HTML content.
    /// </summary>
    /// <remarks>
    /// <para>
    /// To get started using C1SuperTooltip you need to:
    /// </para>
    /// <para>
    /// <list type="bullet">
    /// <item>
    /// <term>Add and Initialize</term>
    /// <description>Add C1SuperTooltip to your application and associate content with a Control.</description>
    /// </item>
    /// <item>
    /// <term>Customize</term>
    /// <description>
    /// To set the appearance of the tooltip and its position, use the 
    /// Border, FixedHeight, FixedWidth, IsBalloon, MaxHeight, MaxWidth, 
    /// MinHeight, MinWidth, Positions, and RoundedCorners properties.
    /// </description>
    /// </item>
    /// </list>
    /// </para>
    /// <h2>Add and Initialize</h2>
    /// <para>
    /// The following code snippet demonstrates the associations between 
    /// C1SuperTooltip and System.Windows.Forms.Control.
    /// </para>
    /// <para>The sample below demonstrates how C1SuperTooltip can be used to associate a text with
    /// a Panel control. </para>
    /// <code>
    ///  this.c1SuperTooltip1.SetToolTip(this.panel1,    
    ///         "This panel is the right panel on screen. It can tell you many many different things.");
    /// </code>
    /// </remarks>
    [ToolboxItem(true)]
    [LicenseProvider(typeof(global::ProductLicenseProvider))]
    [ToolboxBitmap(typeof(C1SuperTooltip), "C1SuperTooltip.png")]
    [Designer("C1.Win.SuperTooltip.Design.C1SuperTooltipDesigner")]
    [ProvideProperty("ToolTip", typeof(Control))]
    [Localization.C1Description("ST.C1SuperTooltip", "Represents a tooltip control with different visual options and rich HTML content.")]
    public class C1SuperTooltip : C1SuperTooltipBase, IExtenderProvider, C1.Win.Themes.Shared.IC1ThemeControl
    {
        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="C1SuperTooltip"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C1SuperTooltip()
        {
            // Same licence check as the container overload; it runs before the instance is added
            // to any container.
            global::ProductLicenseProvider.GetLicInfo(this.GetType());
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1SuperTooltip"/> class.
        /// The instance is added to the specified container.
        /// </summary>
        /// <param name="container">An <see cref="T:System.ComponentModel.IContainer"/> that represents the container to which the component should be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C1SuperTooltip(IContainer container)
        {
            global::ProductLicenseProvider.GetLicInfo(this.GetType());
            // Adding to the container lets the container dispose of the tooltip along with the
            // form's other components; a null container throws here after the licence check has
            // already run.
            container.Add(this);
        }
        #endregion Ctors

        #region Designer support

        /// <summary>
        /// Shows the C1SuperTooltip About Box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ShowAboutBox()
        {
            global::ProductLicenseProvider.ShowAboutBox(GetType());
        }
        #endregion

        #region Methodes for manipulations with tips

        /// <summary>
        /// Returns the tooltip associated with the specified control.
        /// </summary>
        /// <param name="control">The control for which to retrieve the tooltip.</param>
        /// <returns>The tooltip for the specified control.</returns>
        [DefaultValue("")]
        [Editor("C1.Win.SuperTooltip.Design.SuperTooltipEditor", typeof(UITypeEditor))]
        [Localizable(true)]
        public string GetToolTip(Control control)
        {
            return GetToolTipInt(control);
        }

        /// <summary>
        /// Returns the tooltip associated with the specified <see cref="ToolStripItem"/>.
        /// </summary>
        /// <param name="item">The control for which to retrieve the tooltip.</param>
        /// <returns>The tooltip for the specified control.</returns>
        public string GetToolTip(ToolStripItem item)
        {
            return GetToolTipInt(item);
        }

        /// <summary>
        /// Associates the tooltip text with the specified control.
        /// </summary>
        /// <param name="control">The control with which to associate the tooltip.</param>
        /// <param name="text">The string to associate with the control.</param>
        public void SetToolTip(Control control, string text)
        {
            SetToolTipInt(control, text);
        }

        /// <summary>
        /// Associates the tooltip text with the specified <see cref="ToolStripItem"/>.
        /// </summary>
        /// <param name="item">The item with which to associate the tooltip.</param>
        /// <param name="text">The string to associate with the control.</param>
        public void SetToolTip(ToolStripItem item, string text)
        {
            SetToolTipInt(item, text);
        }

        #endregion

        #region Public properties

        private RightToLeft _isRtl = RightToLeft.Inherit;

        /// <summary>
        /// Gets or sets a value indicating whether control's elements are aligned to support locales using right-to-left fonts.
        /// </summary>
        /// <value>
        /// One of the <see cref="RightToLeft"/> values. The default is <b>RightToLeft.Inherit</b>.
        /// </value>
        [AmbientValue(RightToLeft.Inherit)]
        [Localization.C1Category("Appearance")]
        [Localization.C1Description("ST.RightToLeft", "Gets or sets a value indicating whether control's elements are aligned to support locales using right-to-left fonts.")]
        public RightToLeft RightToLeft
        {
            get
            {
                return _isRtl;
            }
            set
            {
                // Assigning the same value again is a no-op, so Rtl is not touched.
                if (_isRtl != value)
                {
                    _isRtl = value;
                    // Inherit only records the choice and leaves Rtl as it was; Yes and No set Rtl
                    // directly.
                    if (value != RightToLeft.Inherit)
                        Rtl = value == RightToLeft.Yes;
                }
            }
        }

        /// <summary>
        /// Returns the user specified RightToLeft mode for this control. The returned value, if Inherit, is
        /// the RightToLeft mode we will be applying to this instance.
        /// </summary>
        /// <returns>Returns the RightToLeft mode.</returns>
        protected override RightToLeft GetPublicRtl()
        {
            // Returns the stored setting unchanged, including Inherit, so the base class can
            // resolve the inherited mode itself.
            return _isRtl;
        }
        #endregion

        #region IExtenderProvider impl

        /// <summary>
        /// We can extend all controls.
        /// </summary>
        /// <param name="extendee">The object to check for extender support.</param>
        /// <returns>True if the object can be extended, otherwise false.</returns>
        bool IExtenderProvider.CanExtend(object extendee)
        {
            // Every Control is accepted; ToolStripItem tooltips are set only through the
            // SetToolTip overload, because the designer's extender check never offers them.
            return (extendee is Control);
        }

        #endregion

        #region IC1ThemeControl implementation

        /// <summary>
        /// Raised when the global application theme is changed.
        /// </summary>
        /// <param name="newTheme">The new theme.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThemeChanged(object newTheme)
        {
            if (newTheme == null)
                return;
            C1.Framework.Theming.ThemeStorage storage = new C1.Framework.Theming.ThemeStorage(newTheme);
            // Each key falls back to a default when the theme does not define it: no gradient, no
            // balloon, shadow on, square corners, a border drawn in the system info-text colour.
            BackgroundGradient bg = storage.GetEnum<BackgroundGradient>(@"C1SuperTooltip\C1SuperTooltip\BackgroundGradient", BackgroundGradient.None);
            bool isBalloon = storage.GetBool(@"C1SuperTooltip\C1SuperTooltip\IsBalloon", false);
            bool shadow = storage.GetBool(@"C1SuperTooltip\C1SuperTooltip\Shadow", true);
            bool roundCorners = storage.GetBool(@"C1SuperTooltip\C1SuperTooltip\RoundedCorners", false);
            Color borderColor = storage.GetColor(@"C1SuperTooltip\C1SuperTooltip\TooltipStyle\Border\Color", SystemColors.InfoText);
            bool hasBorder = storage.GetBool(@"C1SuperTooltip\C1SuperTooltip\Border", true);

            BackgroundGradient = bg;
            // IsBalloon is set to the opposite of the theme value first so that the final
            // assignment further down is always a real change and applies again even when the
            // value already matches.
            IsBalloon = !isBalloon;
            C1.Framework.Style style = GetOrCreateStyle();
            ThemeStyleHelper.PopulateStyle(storage, style, @"C1SuperTooltip\C1SuperTooltip\TooltipStyle\");

            string font = @"C1SuperTooltip\C1SuperTooltip\TooltipStyle\Font";
            if (!storage.HasValue(font))
                style.Font = this.Font;

            ApplyStyle(style);
            // Resetting the gradient to None and back forces the gradient fills to be rebuilt from
            // the style just applied; without it, an unchanged gradient value would keep the
            // colours of the old theme.
            if (bg != BackgroundGradient.None)
            {
                // Makes the tooltip get the gradient fills from new theme style.
                BackgroundGradient = BackgroundGradient.None;
                BackgroundGradient = bg;
            }
            // These assignments come after ApplyStyle so that the theme's tooltip-level settings
            // win over anything the style application changed.
            IsBalloon = isBalloon;
            Shadow = shadow;
            RoundedCorners = roundCorners;
            Border = hasBorder;
            BorderColor = borderColor;
        }
        #endregion
    }
}
