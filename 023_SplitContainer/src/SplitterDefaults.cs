/*
 * Holds shared split container defaults: percent bounds, fixed pixel sizes, localized texts for
 * the close button tooltip, expand and minimize, and sizes scaled once at startup.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using C1.Win.SplitContainer;
using C1.Win.SplitContainer.Localization;

internal static class SplitterDefaults
{
	#region 常量

	internal const double MidPercent = 50.0;

	internal const double MinPercent = 0.0;

	internal const double MaxPercent = 100.0;

	internal const double HalfFactor = 0.5;

	internal static readonly string CloseButtonToolTipText;

	internal static readonly string ExpandText;

	internal static readonly string MinimizeText;

	internal const int ButtonSize = 11;

	internal const int GripWidth = 7;

	internal const int NoBorder = 0;

	internal const int SingleUnit = 1;

	internal const int ZeroOffset = 0;

	internal const int DefaultHeaderSize = 40;

	internal const int FullScale = 100;

	internal const int LargeSize = 200;

	internal const int ArrowSize = 21;

	internal const int SmallGap = 6;

	internal const int TinyGap = 4;

	internal const int MinPanelSize = 50;

	internal const int HeaderHeight = 20;

	internal static readonly int ScaledHeaderHeight;

	internal static readonly int ScaledHundred;

	internal static readonly int ScaledMinPanelSize;
	#endregion

	#region 构造拆构

	/// <summary>
	/// Runs once before first use, reading the texts from Strings and passing the header height,
	/// 100 and the minimum panel size through ScUtil.Scale; the results stay fixed afterwards.
	/// </summary>
	static SplitterDefaults()
	{
		SplitterDefaults.CloseButtonToolTipText = Strings.CloseButtonToolTip;
		SplitterDefaults.ExpandText = Strings.Expand;
		SplitterDefaults.MinimizeText = Strings.Minimize;
		SplitterDefaults.ScaledHeaderHeight = ScUtil.Scale(SplitterDefaults.HeaderHeight);
		SplitterDefaults.ScaledHundred = ScUtil.Scale(100);
		SplitterDefaults.ScaledMinPanelSize = ScUtil.Scale(SplitterDefaults.MinPanelSize);
	}

	#endregion
}
