using System;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

#if WPF
using Key = System.Windows.Input.Key;
#else
using Key = System.Windows.Forms.Keys;
#endif

internal class ProgressBarItem : XRibbonElement, C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider
{
	private C1.Framework.ProgressBarElement _progressBarElement;
	private int _barWidth = -1;
	private int _barHeight = -1;

	internal ProgressBarItem(IRibbonItem item) : base(item)
	{
		SetCollapsed(true, false);
	}

	protected override void Initialize()
	{
		base.Initialize();
		_progressBarElement = new C1.Framework.ProgressBarElement();
		_progressBarElement.HitTestable = true;
		this.Children.Add(_progressBarElement);
	}

	public int ContentElement
	{
		get { return _progressBarElement.Minimum; }
		set { _progressBarElement.Minimum = value; }
	}
	public int TextImageRelation2
	{
		get { return _progressBarElement.Maximum; }
		set { _progressBarElement.Maximum = value; }
	}
	public int ItemKey
	{
		get { return _progressBarElement.Value; }
		set { _progressBarElement.Value = value; }
	}
	internal int CloseButton
	{
		get { return _barHeight; }
		set { _progressBarElement.Height = RibbonItem.LogicalToDeviceUnits(value); _barHeight = value; }
	}
	internal int MainButton
	{
		get { return _barWidth; }
		set { _progressBarElement.Width = RibbonItem.LogicalToDeviceUnits(value); _barWidth = value; }
	}

	protected override bool UpdateStyle(DynamicStyle style, Element target)
	{
		RibbonStyle RibbonStyle = (style.Owner as XStyleSet).RibbonStyle;
		StyleColorSet ColorSet = RibbonStyle.ColorSet;

		switch (style.Name)
		{
			case "ProgressBarInner":
				style.Border = RibbonItem.LogicalToDeviceUnits(1);
				if (ButtonOffsetY)
				{
					if (IsEnabled)
					{
						style.BorderBrush = ColorSet.GetBrush(StyleColor.StatusProgressBorder);
					}
					else
					{
						style.BorderBrush = ColorSet.GetBrush(StyleColor.StatusProgressDisabledBorder);
					}
				}
				else
				{
					if (IsEnabled)
					{
						style.BorderBrush = ColorSet.GetBrush(StyleColor.RibbonProgressBorder);
						style.BackBrushProvider = ColorSet.CreateProvider(StyleColor.BoxBackground);
					}
					else
					{
						style.BorderBrush = ColorSet.GetBrush(StyleColor.RibbonProgressDisabledBorder);
						style.BackBrushProvider = ColorSet.CreateProvider(StyleColor.BoxDisabledBackground);
					}
				}
				break;
			case "ProgressBarProgress":
				if (ButtonOffsetY)
				{
					if (IsEnabled)
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.StatusProgress);
					}
					else
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.StatusDisabledProgress);
					}
				}
				else
				{
					if (IsEnabled)
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.RibbonProgress);
					}
					else
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.RibbonDisabledProgress);
					}
				}
				break;
			default:
				return false;
		}
		return true;
	}

	internal override void ApplyStyle2(XStyleSet styleset)
	{
		RibbonStyle RibbonStyle = styleset.RibbonStyle;

		AutoWidth = true;
		if (IsHiddenInBackstageLayout && !IsCollapsed)
		{
			Width = 0;
			return;
		}
		if (HasStatusBarChild)
		{
			Height = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.StatusBarHeight]);
			ButtonOffsetY = true;
		}
		else
		{
			Height = RibbonItem.LogicalToDeviceUnits((IsInTopOrBottomToolBar) ? RibbonStyle.ConstSet[StyleConst.QatItemHeight] : RibbonStyle.ConstSet[StyleConst.RibbonItemHeight]);
			ButtonOffsetY = false;
		}
		if (IsInsideMenu)
		{
			Style = styleset[XCommonStyles.SpreadContents].Clone();
			Style.VerticalAlignment = Alignment.Center;
			Height += Style.Padding.Height + Style.Margins.Height;
		}
		else
		{
			Style = styleset[XElementStyles.ProgressBarOuter];
		}
		_progressBarElement.Style = styleset[XElementStyles.ProgressBarInner];
		_progressBarElement.ProgressStyle = styleset[XElementStyles.ProgressBarProgress];
	}


	protected override void OnStateChanged(ElementFlags fromState)
	{
		base.OnStateChanged(fromState);
		if (_progressBarElement != null)
		{
			if (IsHot != ((fromState & ElementFlags.Hot) == ElementFlags.Hot))
			{
				UpdateHotState();
			}
		}
	}

	#region IUIXItem Members

	protected override void RescaleConstantsForDpi(int oldDpi, int newDpi)
	{
		base.RescaleConstantsForDpi(oldDpi, newDpi);
		if(_barHeight > -1)
		{
			_progressBarElement.Height = RibbonItem.LogicalToDeviceUnits(_barHeight);
		}
		if (_barWidth > -1)
		{
			_progressBarElement.Width = RibbonItem.LogicalToDeviceUnits(_barWidth);
		}
	}
	#endregion

	#region IUiaRangeValueProvider Members

	bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.IsReadOnly => true;
	
	double C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.Value {
		get {
			return Convert.ToDouble(ItemKey);
		}
	}

	void C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.SetValue(double value) {
		ItemKey = Convert.ToInt32(value);
	}

	double C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.Maximum {
		get {
			return Convert.ToDouble(TextImageRelation2);
		}
	}

	double C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.Minimum {
		get {
			return Convert.ToDouble(ContentElement);
		}
	}

	double C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.LargeChange {
		get {
			return Double.NaN;
		}
	}

	double C1.Win.Accessibility.Items.BaseInterfaces.IUiaRangeValueProvider.SmallChange {
		get {
			return Double.NaN;
		}
	}

	#endregion
}
