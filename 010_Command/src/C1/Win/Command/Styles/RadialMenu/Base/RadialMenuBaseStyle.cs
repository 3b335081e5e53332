using System.ComponentModel;
using C1.Win.Command.Localization;

namespace C1.Win.Command.Styles.RadialMenu.Base
{
    /// <summary>
    /// Represents a collection of style information used in conjunction with themes to define the appearance of elements in the <see cref="C1.Win.Command.C1RadialMenu"/> and its subelements.
    /// </summary>
    public class RadialMenuBaseStyle : Themes.BaseStyle
    {
        #region ** ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuBaseStyle"/> class.
        /// </summary>
        protected RadialMenuBaseStyle() : this(null)
        {

        }

        internal RadialMenuBaseStyle(Themes.BaseThemeProvider provider) : base(provider, null)
        {
            // These values are assigned through SetProperty before any theme applies, so they
            // become the defaults that IsDefaultProperty compares against.
            Padding = 2;
            Margins = 1;
            BorderGapAngle = 1.4;
            // Each sub-style is created here so the getters below never return null; the
            // ShouldSerialize and Reset methods dereference them without a check.
            RadialMenuWindow = new RadialMenuWindowStyle();
            NavigationButton = new NavigationButtonStyles();
            Tooltip = new TooltipStyle();
            Item = new RadialMenuItemStyle();
        }

        #endregion

        #region ** object model

        /// <summary>
        /// Gets or sets the thickness of the padding between the element edges and its content.
        /// </summary>
        [C1Description("Style.Padding", "The thickness of the padding between the element edges and its content.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Padding
        {
            // The cast assumes the stored value is an int, which holds as long as only this setter
            // and the constructor write the key.
            get { return (int)GetProperty("Padding"); }
            set { SetProperty(value, "Padding"); }
        }

        /// <exclude/>
        protected bool ShouldSerializePadding()
        {
            // Writing only non-default values keeps designer code short and lets theme changes
            // still reach properties the user never set.
            return !IsDefaultProperty("Padding");
        }

        /// <exclude/>
        protected void ResetPadding()
        {
            ResetProperty("Padding");
        }

        /// <summary>
        /// Gets or sets the thickness of margins around the element: controller and nodes.
        /// </summary>
        [C1Description("Style.Margins", "The thickness of the margins around the element.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Margins
        {
            get { return (int)GetProperty("Margins"); }
            set { SetProperty(value, "Margins"); }
        }

        /// <exclude/>
        protected bool ShouldSerializeMargins()
        {
            return !IsDefaultProperty("Margins");
        }

        /// <exclude/>
        protected void ResetMargins()
        {
            ResetProperty("Margins");
        }

        /// <summary>
        /// Gets or sets the angle for border gaps for elements: controller and nodes.
        /// </summary>
        [C1Description("Style.BorderGapAngle", "The angle for border gaps for elements.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double BorderGapAngle
        {
            // Stored and read as double; the constructor sets 1.4, so the cast here would fail if
            // a float or int were stored under the same key.
            get { return (double)GetProperty("BorderGapAngle"); }
            set { SetProperty(value, "BorderGapAngle"); }
        }

        /// <exclude/>
        protected bool ShouldSerializeBorderGapAngle()
        {
            return !IsDefaultProperty("BorderGapAngle");
        }

        /// <exclude/>
        protected void ResetBorderGapAngle()
        {
            ResetProperty("BorderGapAngle");
        }

        /// <summary>
        /// Gets the style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.C1RadialMenu"/> window.
        /// </summary>
        [C1Description("Style.RadialMenuWindow", "The style containing display attributes that determine the general appearance of the C1RadialMenu window.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadialMenuWindowStyle RadialMenuWindow
        {
            // The property key must match the string used in the setter and in SetProperty calls
            // from the constructor.
            get { return (RadialMenuWindowStyle)GetProperty("RadialMenuWindow"); }
            set { SetProperty(value, "RadialMenuWindow"); }
        }

        /// <exclude/>
        protected bool ShouldSerializeRadialMenuWindow()
        {
            // Serialization is decided by the nested style's own state, not by whether the
            // reference was replaced, because the designer serializes its content.
            return (!RadialMenuWindow.IsDefault);
        }

        /// <exclude/>
        protected void ResetRadialMenuWindow()
        {
            // Resetting clears the contents of the existing instance rather than replacing it, so
            // references held elsewhere stay valid.
            RadialMenuWindow.Reset();
        }

        /// <summary>
        /// Gets the style containing display attributes that determine the general appearance of the central button of the <see cref="C1.Win.Command.C1RadialMenu"/> element.
        /// </summary>
        [C1Description("Style.NavigationButtonStyle", "The style containing display attributes that determine the general appearance of the central button of the C1RadialMenu element.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NavigationButtonStyles NavigationButton
        {
            get { return (NavigationButtonStyles)GetProperty("NavigationButton"); }
            set { SetProperty(value, "NavigationButton"); }
        }

        /// <exclude/>
        protected bool ShouldSerializeNavigationButton()
        {
            return (!NavigationButton.IsDefault);
        }

        /// <exclude/>
        protected void ResetNavigationButton()
        {
            NavigationButton.Reset();
        }

        /// <summary>
        /// Gets the style containing display attributes that determine the general appearance of the tooltip of the <see cref="C1.Win.Command.C1RadialMenu"/> element.
        /// </summary>
        [C1Description("Style.NavigationButtonStyle", "The style containing display attributes that determine the general appearance of the tooltip of the C1RadialMenu element.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TooltipStyle Tooltip
        {
            get { return (TooltipStyle)GetProperty("Tooltip"); }
            set { SetProperty(value, "Tooltip"); }
        }

        /// <exclude/>
        protected bool ShouldSerializeTooltip()
        {
            return (!Tooltip.IsDefault);
        }

        /// <exclude/>
        protected void ResetTooltip()
        {
            Tooltip.Reset();
        }

        /// <summary>
        /// Gets the style containing display attributes that determine the general appearance of the <see cref="C1.Win.Command.C1RadialMenu"/> control menu-items.
        /// </summary>
        [C1Description("Style.Items", "The style containing display attributes that determine the general appearance of the C1RadialMenu control menu-items.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadialMenuItemStyle Item
        {
            get { return (RadialMenuItemStyle)GetProperty("Item"); }
            set { SetProperty(value, "Item"); }
        }

        /// <exclude/>
        protected bool ShouldSerializeItem()
        {
            // Item follows the same content-serialization rule as the window, button and tooltip
            // styles above.
            return (!Item.IsDefault);
        }

        /// <exclude/>
        protected void ResetItem()
        {
            Item.Reset();
        }

        #endregion
    }
}
