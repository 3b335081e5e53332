/*
 * Holds shared sizes, spacings, colours and numeric constants for the input controls; sizes are
 * built fresh on each read, while the colours are worked out once from system colours.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.Input
{
	internal static class LayoutDefaults
	{
		/// <summary>
		/// The width comes from DefaultWidth (72).
		/// </summary>
		public static Size LargeButtonSize => new Size(DefaultWidth, 24);

		public static Size ButtonSize => new Size(75, 23);

		public static Size WideEditorSize => new Size(104, 24);

		public static Size CheckBoxSize => new Size(13, 13);

		public static Size ComboBoxSize => new Size(115, 23);

		public static Size GlyphSize => new Size(16, 16);

		/// <summary>
		/// The width comes from MaxItemCount (100), as in DropDownSize.
		/// </summary>
		public static Size ListBoxSize => new Size(MaxItemCount, 23);
		
		/// <summary>
		/// Static fields, unlike the properties, are single mutable instances shared by every
		/// reader.
		/// </summary>
		public static Thickness DefaultMargin = new Thickness(3.0);
		
		public const int MinBorderWidth = 1;

		public const int ItemHeight = 22;
		
		public const int DefaultWidth = 72;

		public const int MaxDisplayHeight = 32767;
		
		public const string PlaceholderText = "00000000";
		
		public const int RowHeight = 22;

		public const int IconSize = 16;
		
		public static Size DefaultDropDownSize = new Size(100, 200);

		public const string TooltipTemplate = "<div>{Text}</div>";

		public static Size ArrowSize => new Size(14, 6);

		public static Size SmallArrowSize => new Size(8, 5);

		public static Size ResizeGripSize => new Size(8, 8);

		public static Size SeparatorSize => new Size(7, 9);
		
		public const int CellPadding = 6;

		public static Size ItemIconSize => new Size(16, 16);

		public static Size DropDownSize => new Size(MaxItemCount, 23);

		public const int ImageSize = 16;

		public const int SmallSpacing = 2;

		public const int TextSpacing = 2;
		
		/// <summary>
		/// Worked out once when the type first initialises, so later changes to system colours are
		/// not reflected.
		/// </summary>
		public static Color BorderColor = ControlPaint.Light(SystemColors.WindowFrame, 0.3f);

		public static Color ShadowColor = ControlPaint.Dark(SystemColors.WindowFrame, 0.7f);

		public static Color HighlightBorderColor = ControlPaint.Light(SystemColors.WindowFrame, 1.35f);

		public static Color BackgroundColor = ControlPaint.Light(SystemColors.Control, 0.95f);

		public static Color InactiveCaptionColor = ControlPaint.Light(SystemColors.GradientInactiveCaption);
		
		public static Color ActiveCaptionColor = ControlPaint.Light(SystemColors.GradientActiveCaption);

		public static Color HoverColor = ControlPaint.Light(SystemColors.Control, 0.8f);

		public static Color LightBorderColor = ControlPaint.Light(SystemColors.WindowFrame, 1.1f);

		public static Color SelectionBorderColor = ControlPaint.Light(SystemColors.WindowFrame, 1.5f);

		public static Color PressedColor = ControlPaint.Light(SystemColors.Control, 0.2f);

		public static Color SeparatorColor = ControlPaint.Light(SystemColors.WindowFrame, 0.5f);

		public const int Step = 1;

		public const int Gap = 2;

		public const int Offset = 1;

		public const int Margin = 1;

		public const int Spacing = 2;

		public const int NoneValue = 0;

		public const int DefaultValue = 1;

		public const long DelayMilliseconds = 1500000L;

		public const long TimeoutMilliseconds = 1500000L;

		public const int MaxItemCount = 100;
	}
}
