/*
 * Menu label that heads a ribbon group's menu, taking its accessible name from the group's
 * XRibbonGroup and its look from the menu header styles.
 */
using System.Windows.Forms;
using C1.Win.Ribbon;
using C1.Framework;

#region RibbonMenuHeader
internal class RibbonMenuHeader : MenuLabelItem
{
    #region constructor
    internal RibbonMenuHeader(IRibbonItem owner)
        : base(owner)
    {
    }
    #endregion

    public override string UiaName 
    {
        get
        {
            // The cast requires the owning item to be a RibbonGroup.
            RibbonGroup rg = (RibbonGroup)RibbonItem;
            return rg.XRibbonGroup.UiaName;
        } 
    }

    internal override void ApplyStyle(XStyleSet xs)
    {
        RibbonStyle rs = xs.RibbonStyle;

        this.Style = xs[XMenuStyles.HeaderPanel];

        Label.Style = xs[XMenuStyles.HeaderText];
        Label.Height = Label.Style.InflateHeight(xs.LargestAutoFitGlyphHeight);
    }

}
#endregion
