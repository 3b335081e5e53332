/*
 * Draws a ribbon group's caption: at sizes that show the label it renders as is, otherwise the
 * group text is cut back character by character with a trailing ellipsis until it fits. A tooltip
 * holding the full text is offered only after such cutting. Mouse presses and releases go to the
 * group.
 */
using C1.Framework;
using C1.Win.Ribbon;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

#nullable disable
internal class GroupLabel : TextElement, IToolTipElement
{
  private XRibbonGroup group;
  private bool isTruncated;

  internal GroupLabel(XRibbonGroup group)
  {
    this.group = group;
    this.HitTestable = true;
  }

  string IToolTipElement.ToolTipText
  {
    get => this.isTruncated ? RibbonTextHelper.CreateTooltip(this.group.Text) : string.Empty;
  }

  public override void RenderContent(Graphics g, Rectangle bounds)
  {
    this.isTruncated = false;
    if (this.group.IsLabelShown)
    {
      base.RenderContent(g, bounds);
    }
    else
    {
      string str = this.group.Text;
      C1.Framework.Style renderStyle = this.RenderStyle;
      StringBuilder stringBuilder = new StringBuilder(str);
      int num1 = str.Length;
      bool flag = false;
      // Stops at one character even if that still does not fit.
      while (num1 > 1 && !flag)
      {
        flag = true;
        Rectangle empty = Rectangle.Empty;
        Rectangle rectangle = renderStyle.Inflate(new Rectangle(empty.Location, this.Measure(renderStyle, g, (object) str, -1)));
        if (rectangle.Width > this.Width)
        {
          --num1;
          this.isTruncated = true;
          bool flag1 = true;
          // Counts the '&' characters just before the cut; an odd count drops one more character
          // so no single '&' sits directly before the ellipsis.
          int num2 = num1 - 2;
          while (num2 >= 0 && stringBuilder[num2] == '&')
          {
            --num2;
            flag1 = !flag1;
          }
          if (!flag1)
            --num1;
          stringBuilder.Length = num1;
          stringBuilder[num1 - 1] = '…';
          str = stringBuilder.ToString();
          flag = false;
        }
      }
      base.RenderContent(renderStyle, g, (object) str, bounds);
    }
  }

  public override void OnMouseDown(MouseEventArgs e) => this.group.OnMouseDown(e);

  public override void OnMouseUp(MouseEventArgs e) => this.group.OnMouseUp(e);
}
