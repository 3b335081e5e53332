/*
 * Switches the child layout between two shapes. In one, a RowPanel holding base.TextImageRelation2
 * sits in front of the label and wrapper. In the other, that element is placed directly.
 * base.ButtonOffsetX records which shape is active.
 */
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Ribbon;

internal partial class RibbonTextBox2 : RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	private RowPanel ImageWrapper
	{
		get { return _imageWrapper; }
		set { _imageWrapper = value; }
	}

	private void AddWrapperPanel()
	{
		ImageWrapper = new RowPanel();
		Children.Clear();
		Children.Add(ImageWrapper);
		Children.Add(_label);
		Children.Add(_wrapper);
		ImageWrapper.Children.Add(base.TextImageRelation2);
		base.ButtonOffsetX = true;
	}

	private void RemoveWrapperPanel()
	{
		if(ImageWrapper != null)
			ImageWrapper.Children.Clear();
		ImageWrapper = null;
		Children.Clear();
		Children.Add(base.TextImageRelation2);
		Children.Add(_label);
		Children.Add(_wrapper);
		base.ButtonOffsetX = false;
	}
}
