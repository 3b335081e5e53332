/*
 * Nested row panel that wraps the text box element. It is hit-testable, and its OnMouseDown
 * override does nothing.
 */
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Ribbon;

internal partial class RibbonTextBox2 : RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	internal class TextBoxPanel2 : RowPanel
	{
		internal TextBoxPanel2(RibbonTextBox2 tbp)
		{
			_owner = tbp;
			HitTestable = true;
		}

		RibbonTextBox2 _owner;

		public override void OnMouseDown(MouseEventArgs e)
		{
		}

		protected override void OnStateChanged(Element.ElementFlags oldFlags)
		{
			base.OnStateChanged(oldFlags);
		}
	}
}
