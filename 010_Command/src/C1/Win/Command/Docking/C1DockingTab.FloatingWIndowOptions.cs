/*
 * Holds the settings for a floating docking window: whether closing affects a single page or the
 * whole window, the border style, whether a Maximize button is shown, and which anchors are
 * allowed. The internal constructor, ResetToDefaults, the DefaultValue attributes and IsDefault
 * all rely on the same four default values, so a change to one default has to be made in all of
 * them.
 */
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.Command.Localization;


namespace C1.Win.Command.Docking
{
	/// <summary>
	/// ExpandableObjectConverter lets a property grid show these options as an expandable nested
	/// object.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class FloatingWindowOptions
	{
		#region Ctor
		/// <summary>
		/// Only the assembly can create instances; CloseSingleTab and MaximizeBox are left at the
		/// bool default of false, which matches their declared defaults.
		/// </summary>
		internal FloatingWindowOptions()
		{
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.AllowedAnchors = AllowedAnchors.CenterCenterOnly;
		}
		#endregion Ctor

		#region Public Properties

        [DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[C1Category("Behavior")]
		[C1Description("FloatingWindowOptions.CloseSingleTab", "Defines whether a single page or the floating window should be closed.")]
		public bool CloseSingleTab { get; set; }

		[C1Category("Appearance")]
		[C1Description("FloatingWindowOptions.FormBorderStyle", "Border style of the floating window.")]
        [DefaultValue(FormBorderStyle.FixedToolWindow)]
        public FormBorderStyle FormBorderStyle { get; set; }

		[C1Category("Appearance")]
        [C1Description("FloatingWindowOptions.MaximizeBox", "Specifies whether the Maximize button is displayed.")]
        [DefaultValue(false)]
        public bool MaximizeBox { get; set; }

        [C1Category("Appearance")]
		[C1Description("FloatingWindowOptions.AllowedAnchors", "Allowed anchors for the floating tab.")]
		[DefaultValue(AllowedAnchors.CenterCenterOnly)]
		public AllowedAnchors AllowedAnchors { get; set; }
		#endregion Public Properties

		#region Public Methods
		internal void ResetToDefaults()
		{
			MaximizeBox = false;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			CloseSingleTab = false;
			AllowedAnchors = AllowedAnchors.CenterCenterOnly;
		}

		internal bool IsDefault()
		{
			return (!MaximizeBox && !CloseSingleTab &&
				FormBorderStyle == FormBorderStyle.FixedToolWindow &&
				AllowedAnchors == AllowedAnchors.CenterCenterOnly);
		}
		#endregion Public Methods
	}
}
