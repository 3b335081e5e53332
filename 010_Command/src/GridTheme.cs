/*
 * Sets up two grid color themes on top of Office2007Style. OutlookGridTheme keeps the base class's
 * menu table and edits part of it. It replaces the two background colors and writes the whole
 * button table for every TOOLBAR state. It then adjusts the borders and backgrounds of three of
 * those states. ExplorerGridTheme derives from OutlookGridTheme but overrides every member that
 * class overrides without calling base, so its values come only from SystemColors. No state is
 * shared between instances beyond what the base classes hold.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Win;
using C1.Win.Command;

/// <summary>
/// Changes the inherited theme in three places: fixed values for both background colors, a patched
/// copy of the base menu table, and a button table built from scratch.
/// </summary>
internal class OutlookGridTheme : Office2007Style
{
    /// <summary>
    /// Only passes parent to the base; every theme value comes from the overrides below.
    /// </summary>
    public OutlookGridTheme(IC1StyledControl parent) : base(parent)
    {
    }
    /// <summary>
    /// Returns a fixed SolidColor value in place of the Office2007Style default; NavBackColor below
    /// does the same for its own color.
    /// </summary>
    public override Color DefaultBackColor
    {
        get { return SolidColor(15726333); }
    }
    public override Color NavBackColor
    {
        get { return SolidColor(12373475); }
    }

    #region Create color tables for color array indexed the same way the themes

    protected override MenuColors FillMenuColorTable()
    {
        // Starts from the table Office2007Style.FillMenuColorTable builds, so every menu color not
        // assigned below stays as the base sets it.
        var ct = base.FillMenuColorTable();
        // SelItemPositions, SelItemColors and SelItemBorder each hold five entries that line up by
        // index, and the positions rise from 0 to 1; keep the three lengths equal when adding or
        // removing an entry.
        ct.SelItemPositions = new float[]
        {
            0.0f, 0.45f, 0.55f, 0.65f, 1.0f
        };
        ct.SelItemColors = new Color[]
        {
            SolidColor(16641715), SolidColor(16639116), SolidColor(16639629), SolidColor(16640673), SolidColor(16645611)
        };
        // All five border entries repeat one value.
        ct.SelItemBorder = new Color[]
        {
            SolidColor(16242763), SolidColor(16242763), SolidColor(16242763), SolidColor(16242763), SolidColor(16242763)
        };
        // MainArea is set on the base-built table after construction, so this value replaces
        // whatever the base produced.
        ct.MainArea = SolidColor(12308198);
        return ct;
    }

    /// <summary>
    /// Does not call base: all six TOOLBAR states are written here. Indexer assignment replaces an
    /// entry already in ssl or adds it if missing, so the method works on an empty or a prefilled
    /// dictionary.
    /// </summary>
    protected override void FillBtnColorTable(Dictionary<TOOLBAR, BtnColors> ssl)
    {
        // TS_DISABLED and TS_PRESSED repeat the Office2007Style entries argument for argument; the
        // other four states differ from the base in a color array or a stop position.
        ssl[TOOLBAR.TS_DISABLED] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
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
        // Stops are 0, 0.48, 0.72, 1, where the base TS_CHECKED uses 0, 0.38, 0.42, 1; the third
        // color array also differs.
        ssl[TOOLBAR.TS_CHECKED] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
            SolidColor(5668273), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(9339237), SolidColor(9339237), SolidColor(9339237), SolidColor(16766018)
            },
            new Color[]
            {
                SolidColor(16767084), SolidColor(16767596), SolidColor(16767596), SolidColor(16774272)
            },
            new float[]
            {
                0f, 0.48f, 0.72f, 1f
            });
        // Matches the base TS_HOTCHECKED except for the last entry of the third color array.
        ssl[TOOLBAR.TS_HOTCHECKED] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
            SolidColor(5668273), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(9339237), SolidColor(9339237), SolidColor(9339237), SolidColor(13944237)
            },
            new Color[]
            {
                SolidColor(16101485), SolidColor(15242066), SolidColor(14777135), SolidColor(16774272)
            },
            new float[]
            {
                0f, 0.38f, 0.42f, 1f
            });
        // Same first five arguments as the base TS_NORMAL, but the two color arrays are its own
        // rather than copies of TS_DISABLED's as in the base.
        ssl[TOOLBAR.TS_NORMAL] = new BtnColors(SolidColor(6656975), SolidColor(14214902),
            SolidColor(1393291), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(14411766), SolidColor(12111854), SolidColor(10930420), SolidColor(12177908)
            },
            new Color[]
            {
                SolidColor(14411766), SolidColor(12111854), SolidColor(10930420), SolidColor(12177908)
            },
            new float[]
            {
                0f, 0.38f, 0.42f, 1f
            });
        // The third stop is 0.62 here instead of the base's 0.42, and the third color array
        // differs from the base.
        ssl[TOOLBAR.TS_HOT] = new BtnColors(SolidColor(14536603), SolidColor(16773818),
            SolidColor(1393291), SolidColor(15397625), SolidColor(1393291),
            new Color[]
            {
                SolidColor(14536603), SolidColor(12955261), SolidColor(12757625), SolidColor(13881276)
            },
            new Color[]
            {
                SolidColor(16772768), SolidColor(16769383), SolidColor(16769902), SolidColor(16775096)
            },
            new float[]
            {
                0f, 0.38f, 0.62f, 1f
            });
        // Each array has six entries here where the other states have four; the colors and stops
        // still pair one to one.
        ssl[TOOLBAR.TS_PRESSED] = new BtnColors(SolidColor(6656975), SolidColor(16433249),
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
        // These lines must come after the assignments above. They read entries through the
        // Dictionary indexer, which throws KeyNotFoundException for a missing key. They also set
        // OuterBorder, InnerBorder and Background after the BtnColors constructor has run, so
        // these RGB values replace the ones built above.
        ssl[TOOLBAR.TS_HOT].OuterBorder = Color.FromArgb(133, 158, 191);
        ssl[TOOLBAR.TS_HOT].InnerBorder = Color.FromArgb(247, 255, 255);
        ssl[TOOLBAR.TS_HOT].Background = Color.FromArgb(212, 229, 246);
        ssl[TOOLBAR.TS_CHECKED].OuterBorder = Color.FromArgb(133, 158, 191);
        ssl[TOOLBAR.TS_CHECKED].InnerBorder = Color.FromArgb(214, 227, 243);
        ssl[TOOLBAR.TS_CHECKED].Background = Color.FromArgb(190, 210, 233);
        ssl[TOOLBAR.TS_PRESSED].OuterBorder = Color.FromArgb(122, 147, 176);
        ssl[TOOLBAR.TS_PRESSED].InnerBorder = Color.FromArgb(146, 170, 201);
        ssl[TOOLBAR.TS_PRESSED].Background = Color.FromArgb(159, 183, 214);
    }

    #endregion
}

/// <summary>
/// Overrides all four members that OutlookGridTheme overrides, without calling base, so no Outlook
/// or Office2007 values reach this theme. SystemColors returns the current Windows color settings
/// at the moment each property is read.
/// </summary>
internal class ExplorerGridTheme : OutlookGridTheme
{
    public ExplorerGridTheme(IC1StyledControl parent) : base(parent)
    {
    }
    public override Color DefaultBackColor
    {
        get { return SystemColors.Window; }
    }
    public override Color NavBackColor
    {
        get { return SystemColors.ControlLight; }
    }

    #region Create color tables for color array indexed the same way the themes

    /// <summary>
    /// Builds a new MenuColors instead of patching the base table. It passes twelve single colors,
    /// two four-color arrays matched by four positions, and a final color. The object initializer
    /// then sets MainArea after construction.
    /// </summary>
    protected override MenuColors FillMenuColorTable()
    {
        return new Office2007Style.MenuColors(
            SystemColors.InactiveBorder, SystemColors.Window, SystemColors.ActiveBorder, SystemColors.ActiveBorder,
            SystemColors.Window, SystemColors.ControlText, SystemColors.Window, SystemColors.MenuText,
            SystemColors.GrayText, SystemColors.ActiveCaption, SystemColors.Window, SystemColors.ControlText,
            new Color[]
            {
                SystemColors.ControlLight, SystemColors.ControlLightLight, SystemColors.ControlLight,
                SystemColors.ControlLightLight
            },
            new Color[]
            {
                SystemColors.GradientActiveCaption, SystemColors.GradientActiveCaption, SystemColors.GradientActiveCaption,
                SystemColors.GradientActiveCaption
            },
            new float[]
            {
                0f, 0.49f, 0.5f, 1f
            }, SystemColors.InactiveBorder) {MainArea = SystemColors.Control};
    }

    /// <summary>
    /// Every state gets three-entry color arrays with stops 0, 0.3, 1. TS_DISABLED and TS_NORMAL
    /// differ only in the fifth argument, GrayText versus ControlText.
    /// </summary>
    protected override void FillBtnColorTable(Dictionary<TOOLBAR, BtnColors> ssl)
    {
        ssl[TOOLBAR.TS_DISABLED] = new BtnColors(SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.GrayText,
            SystemColors.ControlLight, SystemColors.GrayText,
            new Color[]
            {
                SystemColors.ControlLight, SystemColors.ControlLightLight, SystemColors.ControlLight
            },
            new Color[]
            {
                SystemColors.Control, SystemColors.Control, SystemColors.Control
            }, new float[]
            {
                0.0f, 0.3f, 1f
            });

        // TS_CHECKED and TS_PRESSED share a GradientActiveCaption third array and differ in their
        // second array, ControlDark versus ActiveCaption.
        ssl[TOOLBAR.TS_CHECKED] = new BtnColors(SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.GrayText,
            SystemColors.ControlLight, SystemColors.ControlText,
            new Color[]
            {
                SystemColors.ControlDark, SystemColors.ControlDark, SystemColors.ControlDark
            },
            new Color[]
            {
                SystemColors.GradientActiveCaption, SystemColors.GradientActiveCaption, SystemColors.GradientActiveCaption
            }, new float[]
            {
                0.0f, 0.3f, 1f
            });

        ssl[TOOLBAR.TS_HOTCHECKED] = new BtnColors(SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.GrayText,
            SystemColors.ControlLight, SystemColors.ControlText,
            new Color[]
            {
                SystemColors.InactiveCaption, SystemColors.InactiveCaption, SystemColors.InactiveCaption
            },
            new Color[]
            {
                SystemColors.ControlLight, SystemColors.ControlLight, SystemColors.ControlLight
            }, new float[]
            {
                0.0f, 0.3f, 1f
            });

        ssl[TOOLBAR.TS_NORMAL] = new BtnColors(SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.GrayText,
            SystemColors.ControlLight, SystemColors.ControlText,
            new Color[]
            {
                SystemColors.ControlLight, SystemColors.ControlLightLight, SystemColors.ControlLight
            },
            new Color[]
            {
                SystemColors.Control, SystemColors.Control, SystemColors.Control
            }, new float[]
            {
                0.0f, 0.3f, 1f
            });

        ssl[TOOLBAR.TS_HOT] = new BtnColors(SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.GrayText,
            SystemColors.ControlLight, SystemColors.ControlText,
            new Color[]
            {
                SystemColors.Highlight, SystemColors.Highlight, SystemColors.Highlight
            },
            new Color[]
            {
                SystemColors.Control, SystemColors.Control, SystemColors.Control
            }, new float[]
            {
                0.0f, 0.3f, 1f
            });

        ssl[TOOLBAR.TS_PRESSED] = new BtnColors(SystemColors.ActiveBorder, SystemColors.InactiveBorder, SystemColors.GrayText,
            SystemColors.ControlLight, SystemColors.ControlText,
            new Color[]
            {
                SystemColors.ActiveCaption, SystemColors.ActiveCaption, SystemColors.ActiveCaption
            },
            new Color[]
            {
                SystemColors.GradientActiveCaption, SystemColors.GradientActiveCaption, SystemColors.GradientActiveCaption
            }, new float[]
            {
                0.0f, 0.3f, 1f
            });

        // Padding(1) gives a thickness of one on all four sides. The chained assignment below
        // gives this border to TS_HOT, TS_HOTCHECKED and TS_PRESSED. TS_DISABLED, TS_CHECKED and
        // TS_NORMAL get no Border here.
        var ht2007 = new BtnColors.ThemedBorder()
        {
            Thickness = new Padding(1), Color = SystemColors.Highlight
        };
        ssl[TOOLBAR.TS_HOT].Border = ssl[TOOLBAR.TS_HOTCHECKED].Border = ssl[TOOLBAR.TS_PRESSED].Border = ht2007;
    }

    #endregion
}
