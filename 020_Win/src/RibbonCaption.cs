/// <summary>
/// Works out where the caption text sits in a ribbon form's title bar and paints it there. Layout
/// must run before Draw, because Draw uses only the rectangle that Layout stores. Until then the
/// rectangle is empty, so Draw returns without painting. Layout takes its edges from the first of
/// form.p_s, p_t, p_u or p_v whose p_a is set. It has two mirrored branches, chosen by form.p_at.
/// Draw builds the caption string and renders it with TextRenderer, right-aligned when form.p_at is
/// set.
/// </summary>
internal class RibbonCaption
{
    private C1.Win.Ribbon.C1RibbonForm form;

    private System.Drawing.Rectangle bounds;

    private string text = string.Empty;

    private string documentName;

    private bool showDocumentName;

    public RibbonCaption(C1.Win.Ribbon.C1RibbonForm form)
    {
        this.form = form;
    }

    internal int Bottom
    {
        get
        {
            return bounds.Bottom;
        }
    }

    internal System.Drawing.Rectangle Bounds
    {
        get
        {
            return this.bounds;
        }
    }

    internal string Text
    {
        get
        {
            return this.text;
        }
        set
        {
            this.text = value;
        }
    }

    internal string DocumentName
    {
        get
        {
            return this.documentName;
        }
        set
        {
            this.documentName = value;
        }
    }

    internal bool ShowDocumentName
    {
        get
        {
            return this.showDocumentName;
        }
        set
        {
            this.showDocumentName = value;
        }
    }

    internal void Layout(System.Drawing.Rectangle clientRect)
    {
        // When form.p_j is false the stored bounds keep their previous value, so Draw paints in
        // the old rectangle.
        if (!form.p_j)
        {
            return;
        }
        int border = form.m_af();
        C1.Win.Ribbon.StyleConstSet constSet = form.RibbonStyle.ConstSet;
        int textOffsetX = form.LogicalToDeviceUnits(constSet[C1.Win.Ribbon.StyleConst.FormTextOffsetX]);
        int titleHeight = form.LogicalToDeviceUnits(constSet[C1.Win.Ribbon.StyleConst.FormTitleHeight]);
        int top = 0;
        int buttonWidth = form.LogicalToDeviceUnits(constSet[C1.Win.Ribbon.StyleConst.FormButtonWidth]);
        // The caption starts below the border and is one scaled FormTitleHeight tall.
        top += border;
        if (!form.p_at)
        {
            int right;
            // The right edge is the p_d of the first item whose p_a is set, checked in the order
            // p_s, p_t, p_u, p_v. If none is set, it is the client width minus the border.
            if (form.p_s.p_a)
            {
                right = form.p_s.p_d;
            }
            else if (form.p_t.p_a)
            {
                right = form.p_t.p_d;
            }
            else if (form.p_u.p_a)
            {
                right = form.p_u.p_d;
            }
            else if (form.p_v.p_a)
            {
                right = form.p_v.p_d;
            }
            else
            {
                right = clientRect.Width - border;
            }
            int left = textOffsetX;
            // Example: textOffsetX 6, border 8, no p_q.p_e and client width 800 give left 14,
            // right 792 and width 778.
            if (form.p_q.p_e)
            {
                left = left + (form.p_q.p_c + form.LogicalToDeviceUnits(26));
            }
            else
            {
                left += border;
            }
            // If right falls below left the width is negative, and Draw then skips painting.
            this.bounds = new System.Drawing.Rectangle(left, top, right - left, titleHeight);
        }
        else
        {
            // This mirrors the other branch: left begins one scaled button width past the p_d of
            // the first set item.
            int left;
            if (form.p_s.p_a)
            {
                left = form.p_s.p_d + buttonWidth;
            }
            else if (form.p_t.p_a)
            {
                left = form.p_t.p_d + buttonWidth;
            }
            else if (form.p_u.p_a)
            {
                left = form.p_u.p_d + buttonWidth;
            }
            else if (form.p_v.p_a)
            {
                left = form.p_v.p_d + buttonWidth;
            }
            else
            {
                left = border;
            }
            int right;
            if (form.p_q.p_e)
            {
                right = form.p_q.p_c - textOffsetX;
            }
            else
            {
                right = clientRect.Width - textOffsetX - border;
            }
            this.bounds = new System.Drawing.Rectangle(left, top, right - left, titleHeight);
        }
    }

    internal void Draw(System.Drawing.Graphics graphics)
    {
        System.Drawing.Rectangle rect = this.bounds;
        // Painting is skipped when the area is 18 logical units wide or less, or when there is
        // nothing to show. With showDocumentName set, the caption is drawn even if the text is
        // empty.
        if (rect.Width <= form.LogicalToDeviceUnits(18) || (text.Length == 0 && !showDocumentName))
        {
            return;
        }
        System.Drawing.Font font = form.p_k;
        // Example: "Doc1" and "App" give "Doc1 - App". A null documentName concatenates as empty,
        // giving " - App".
        string caption = (!showDocumentName) ? text : (documentName + " - " + text);
        bool reverse = form.p_ac;
        System.Drawing.Color color = form.RibbonStyle.ColorSet[(reverse ? C1.Win.Ribbon.StyleColor.ReverseDefaultText : C1.Win.Ribbon.StyleColor.ComputerDefaultText)];
        System.Drawing.Color backColor = form.RibbonStyle.BrushSet.m_b((form.p_ad ? C1.Win.Ribbon.StyleBrush.DefaultForm1ActiveBack : C1.Win.Ribbon.StyleBrush.DefaultForm1InactiveBack)).GetBrushColor();
        // The caption is drawn as one line, an ampersand is shown literally and not as a mnemonic,
        // and overlong text ends in an ellipsis.
        System.Windows.Forms.TextFormatFlags textFormatFlags = System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.SingleLine | System.Windows.Forms.TextFormatFlags.NoPrefix | System.Windows.Forms.TextFormatFlags.EndEllipsis;
        if (form.p_at)
        {
            textFormatFlags |= System.Windows.Forms.TextFormatFlags.Right | System.Windows.Forms.TextFormatFlags.RightToLeft;
        }
        // An empty back color selects the overload without a background color.
        if (!backColor.IsEmpty)
        {
            System.Windows.Forms.TextRenderer.DrawText(graphics, caption, font, rect, color, backColor, textFormatFlags);
        }
        else
        {
            System.Windows.Forms.TextRenderer.DrawText(graphics, caption, font, rect, color, textFormatFlags);
        }
    }
}
