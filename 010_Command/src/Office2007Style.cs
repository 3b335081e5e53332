/*
 * Defines the Office 2007 look on top of VsdOffice2007 by replacing the default background color
 * and building the button and menu color tables from fixed SolidColor values. Neither table method
 * calls base, so these tables hold only what is written here. OutlookGridTheme derives from this
 * class and reuses the menu table this class returns.
 */
using System.Collections.Generic;
using System.Drawing;
using C1.Util.Win;
using C1.Win.Command;

/// <summary>
/// Derived themes in GridTheme.cs override the same three members, either editing what this class
/// produces or replacing it completely.
/// </summary>
internal class Office2007Style : VsdOffice2007
{
    /// <summary>
    /// Only passes parent to VsdOffice2007; the theme values come from the overrides below.
    /// </summary>
    public Office2007Style(IC1StyledControl parent) : base(parent)
    {
    }
        
    /// <summary>
    /// Replaces the VsdOffice2007 default with a fixed SolidColor value; OutlookGridTheme and
    /// ExplorerGridTheme override it again.
    /// </summary>
    public override Color DefaultBackColor
    {
        get { return SolidColor(15397370); }
    }
        
    #region Create color tables for color array indexed the same way the themes
    /// <summary>
    /// Writes all six TOOLBAR states without calling base. Indexer assignment overwrites an
    /// existing key or adds a missing one, so an empty dictionary ends up with all six entries.
    /// </summary>
    protected override void FillBtnColorTable(Dictionary<TOOLBAR, BtnColors> titleColors)
    {
        // TS_DISABLED and TS_NORMAL share the same two color arrays and stops and differ only in
        // the third and fifth arguments.
        titleColors[TOOLBAR.TS_DISABLED] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
            SolidColor(5668273), SolidColor(15397625), SolidColor(9276813),
            new Color[]
            {
                SolidColor(14938111), SolidColor(12967679), SolidColor(11391487), SolidColor(12704767)
            },
            new Color[]
            {
                SolidColor(14938111), SolidColor(12967679), SolidColor(11391487), SolidColor(12704767)
            },
            new float[]
            {
                0f, 0.38f, 0.42f, 1f
            });
        // Every four-color state here uses stops 0, 0.38, 0.42, 1, one stop per color.
        titleColors[TOOLBAR.TS_CHECKED] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
            SolidColor(5668273), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(9339237), SolidColor(9339237), SolidColor(9339237), SolidColor(16766018)
            },
            new Color[]
            {
                SolidColor(16766629), SolidColor(16759919), SolidColor(16755519), SolidColor(16703867)
            },
            new float[]
            {
                0f, 0.38f, 0.42f, 1f
            });
        titleColors[TOOLBAR.TS_HOTCHECKED] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
            SolidColor(5668273), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(9339237), SolidColor(9339237), SolidColor(9339237), SolidColor(13944237)
            },
            new Color[]
            {
                SolidColor(16101485), SolidColor(15242066), SolidColor(14777135), SolidColor(16568164)
            },
            new float[]
            {
                0f, 0.38f, 0.42f, 1f
            });
        titleColors[TOOLBAR.TS_NORMAL] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
            SolidColor(1393291), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(14938111), SolidColor(12967679), SolidColor(11391487), SolidColor(12704767)
            },
            new Color[]
            {
                SolidColor(14938111), SolidColor(12967679), SolidColor(11391487), SolidColor(12704767)
            },
            new float[]
            {
                0f, 0.38f, 0.42f, 1f
            });
        // TS_HOT is the only state whose first two arguments differ from the values the other
        // states mostly repeat.
        titleColors[TOOLBAR.TS_HOT] = new BtnColors(SolidColor(14536603), SolidColor(16773818),
            SolidColor(1393291), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(14536603), SolidColor(12955261), SolidColor(12757625), SolidColor(13881276)
            },
            new Color[]
            {
                SolidColor(16709589), SolidColor(16442792), SolidColor(16765000), SolidColor(16770463)
            },
            new float[]
            {
                0f, 0.38f, 0.42f, 1f
            });
        // Six colors per array with six stops, against four in the other states; the pairing by
        // index holds within the entry.
        titleColors[TOOLBAR.TS_PRESSED] = new BtnColors(SolidColor(6656975), SolidColor(16433249),
            SolidColor(5668273), SolidColor(15397625), SolidColor(2117001),
            new Color[]
            {
                SolidColor(9339237), SolidColor(9339237), SolidColor(9339237), SolidColor(9470824), SolidColor(9470824),
                SolidColor(16624913)
            },
            new Color[]
            {
                SolidColor(13407846), SolidColor(15181421), SolidColor(16560493), SolidColor(16755270),
                SolidColor(16747781), SolidColor(16761936)
            },
            new float[]
            {
                0f, 0.1f, 0.16f, 0.45f, 0.55f, 1f
            });
    }

    /// <summary>
    /// Returns a new MenuColors rather than editing base. Its two four-color arrays share the
    /// positions 0, 0.49, 0.5, 1. OutlookGridTheme starts from this returned object and replaces
    /// its SelItem arrays and MainArea.
    /// </summary>
    protected override MenuColors FillMenuColorTable()
    {
        return new MenuColors(
            SolidColor(8816262), SolidColor(15331054), SolidColor(12961221), SolidColor(15897910),
            SolidColor(16769941), SolidColor(3290491), SolidColor(16448250), SolidColor(0),
            SolidColor(6979269), SolidColor(14542830), SolidColor(12573695), SolidColor(0),
            new Color[]
            {
                SolidColor(14405273), SolidColor(12691575), SolidColor(12625782), SolidColor(14143667)
            }, new Color[]
            {
                SolidColor(16776681), SolidColor(16772009), SolidColor(16766311), SolidColor(16770193)
            }, new float[]
            {
                0f, 0.49f, 0.5f, 1f
            }, SolidColor(9868950));
    }
    #endregion
}
