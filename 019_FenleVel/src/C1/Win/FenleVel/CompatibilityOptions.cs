using C1.Win.FenleVel.Localization;
using System.ComponentModel;
using C1.FenleVel;

namespace C1.Win.FenleVel
{
    /// <summary>
    /// This class provides access to various compatibility options affecting 
    /// FenleVelPane control. This options are provided to preserve the backward
    /// compatibility with older versions of FenleVelPane.
    /// </summary>
    public class CompatibilityOptions
    {
        private const bool LegacyPageBorderDefault = false;
        private const bool LegacyMouseTrackDefault = false;
        private const bool HideMarginsOnSingleClickDefault = false;
        private const bool DefaultSmoothingModeDefault = false;
        private const bool ClipboardHtmlSupportDefault = true;

        const int f_LegacyPageBorder = 0x01;
        const int f_LegacyMouseTrack = 0x02;
        const int f_HideMarginsOnSingleClick = 0x04;
        const int f_DefaultSmoothingMode = 0x08;
        const int f_ClipboardHtmlSupport = 0x10;

        /// <summary>
        /// Default flag set; matches the DefaultValue attributes of the options.
        /// </summary>
        const int d_Default = f_ClipboardHtmlSupport;

        /// <summary>
        /// Each option is one bit, so copying, resetting and checking for changes each work on a
        /// single int.
        /// </summary>
        private int _options = d_Default;

        /// <summary>
        /// Indicates whether FenleVelPane should use legacy method to draw shadows around pages.
        /// </summary>
        [DefaultValue(LegacyPageBorderDefault)]
        [C1Description("CompatibilityOptions.LegacyPageBorder", "Indicates whether FenleVelPane should use legacy method to draw shadows around pages.")]
        public bool LegacyPageBorder
        {
            get { return HasFlag(_options, f_LegacyPageBorder); }
            set { SetFlag(ref _options, f_LegacyPageBorder, value); }
        }

        /// <summary>
        /// Indicates whether FenleVelPane should use legacy method to draw 
        /// mouse tracks on rulers if <see cref="FenleVelPane.TrackMousePosition"/> is true.
        /// </summary>
        [DefaultValue(LegacyMouseTrackDefault)]
        [C1Description("CompatibilityOptions.LegacyMouseTrack", "Indicates whether FenleVelPane should use legacy method to draw mouse tracks on rulers if TrackMousePosition is true.")]
        public bool LegacyMouseTrack
        {
            get { return HasFlag(_options, f_LegacyMouseTrack); }
            set { SetFlag(ref _options, f_LegacyMouseTrack, value); }
        }

        /// <summary>
        /// Indicates whether a single mouse click (rather than a double click) should hide/show page margins in FenleVelPane.
        /// </summary>
        [DefaultValue(HideMarginsOnSingleClickDefault)]
        [C1Description("CompatibilityOptions.HideMarginsOnSingleClick", "Indicates whether a single mouse click (rather than a double click) should hide/show page margins in FenleVelPane.")]
        public bool HideMarginsOnSingleClick
        {
            get { return HasFlag(_options, f_HideMarginsOnSingleClick); }
            set { SetFlag(ref _options, f_HideMarginsOnSingleClick, value); }
        }

		/// <summary>
		/// Indicates whether default <see cref="System.Drawing.Drawing2D.SmoothingMode"/> is used 
		/// to draw preview pages. If this value is false, pages are drawn using antialiased smoothing mode.
		/// </summary>
        [DefaultValue(DefaultSmoothingModeDefault)]
        [C1Description("CompatibilityOptions.DefaultSmoothingMode", "Indicates whether default System.Drawing.Drawing2D.SmoothingMode is used to draw preview pages. If this value is false, pages are drawn using antialiased smoothing mode.")]
		public bool DefaultSmoothingMode
		{
			get { return HasFlag(_options, f_DefaultSmoothingMode); }
			set { SetFlag(ref _options, f_DefaultSmoothingMode, value); }
		}

		/// <summary>
		/// Indicates whether <b>CF_HTML</b> clipboard format is provided 
		/// when copying selection to clipboard.
		/// </summary>
        [DefaultValue(ClipboardHtmlSupportDefault)]
        [C1Description("CompatibilityOptions.ClipboardHtmlSupport", "Indicates whether CF_HTML clipboard format is provided when copying selection to clipboard.")]
        public bool ClipboardHtmlSupport
        {
            get { return HasFlag(_options, f_ClipboardHtmlSupport); }
            set { SetFlag(ref _options, f_ClipboardHtmlSupport, value); }
        }

		internal static bool HasFlag(int options, int flag)
		{
			// Works for single-bit flags. For a multi-bit mask it reports true if any of the bits
			// is set.
			return (options & flag) != 0;
		}

		internal static void SetFlag(ref int options, int flag, bool value)
		{
			if (value)
				options |= flag;
			else
				options &= ~flag;
		}

        /// <summary>
        /// Assigns the specified <see cref="CompatibilityOptions"/> object 
        /// to the current compatibility options.
        /// </summary>
        /// <param name="source">The options to copy.</param>
        public void AssignFrom(CompatibilityOptions source)
        {
			// Copies every flag at once; a null source throws NullReferenceException.
			this._options = source._options;
        }

        /// <summary>
        /// Resets compatibility options to their default values.
        /// </summary>
        public void Reset()
        {
			this._options = d_Default;
        }

        /// <summary>
        /// Returns true if any option in this instance of <see cref="CompatibilityOptions"/> 
        /// is differs from its default value.
        /// </summary>
        public bool ShouldSerialize()
        {
			// This compares all flags at once against the default flag set.
			return this._options != d_Default;
        }
    }
}
