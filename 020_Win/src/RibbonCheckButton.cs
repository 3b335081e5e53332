/*
 * A check button whose Parent must be a BackstageMenuItem, since every handler casts Parent to it.
 * Clicks, check changes and pressed and hot changes are passed on to the parent. _mouseDown tracks
 * a left press so that moving keeps the pressed state only while the pointer stays over the
 * button, and a click fires only on a left release over it. A right-button press and release go to
 * the parent's BeginMousePress and CompleteMouseClick.
 */
#nullable disable
using System;
using C1.Framework;
using System.Windows.Forms;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Collections;

#region RibbonCheckButton
internal class RibbonCheckButton : CheckButtonElement
{
    /// <summary>
    /// Set on a left press while enabled and hot; cleared on a left release or when capture is
    /// lost.
    /// </summary>
    bool _mouseDown;

    protected override void OnClick()
    {
        ((BackstageMenuItem)this.Parent).OnActivate();
    }

    protected override void OnCheckedChanged()
    {
        ((BackstageMenuItem)Parent).InvalidateVisual();
    }

    public override void OnMouseLeaveHover(EventArgs e)
    {
        // Fix invalid state such as mouse has moved to another element without triggering OnMouseEnter
        IsPressed = false;
    }

    /// <summary>
    /// While the left button is held, the hot and pressed state follow whether the pointer is over
    /// the element.
    /// </summary>
    public override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (_mouseDown)
        {
            bool hot = RibbonUtil.IsMouseOver(this);
            IsHot = IsPressed = hot;
        }
    }

    protected override void OnStateChanged(ElementFlags oldFlags)
    {
        base.OnStateChanged(oldFlags);
        BackstageMenuItem parent = (BackstageMenuItem)Parent;

        if (IsPressed != ((oldFlags & ElementFlags.Pressed) != 0))
        {
            parent.IsPressed = IsPressed;
            parent.RefreshPressed();
        }
        if (IsHot != ((oldFlags & ElementFlags.Hot) != 0))
        {
            parent.IsHot = IsHot;
            parent.UpdateHotState();
            // When this button turns hot, MainButton hot is cleared on every sibling XRibbonButton
            // of the parent.
            if (IsHot) // Clear hot of others
            {
                foreach (Element child in parent.Parent.Children)
                {
                    if (child is XRibbonButton && child != parent)
                    {
                        ((XRibbonButton)child).MainButton.IsHot = false;
                    }
                }
            }
        }
    }

    public override void OnMouseDown(MouseEventArgs e)
    {
        BackstageMenuItem button = (BackstageMenuItem)Parent;
        if (IsEnabled && IsHot)
        {
            if (e.Button == MouseButtons.Left)
            {
                button.RestoreFocusAfterTextBox();
                _mouseDown = true;
            }
            base.OnMouseDown(e);
        }
        if (e.Button == MouseButtons.Right)
        {
            button.BeginMousePress(e);
        }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
        if (!IsEnabled)
        {
            Element hot = RibbonUtil.GetHotElement(this);
            if (hot != null)
            {
                hot.IsHot = true;
            }
        }
        else if (IsHot && e.Button == MouseButtons.Left && _mouseDown)
        {
            // The click fires only if the release happens over the element; the pressed state is
            // cleared either way.
            if (RibbonUtil.IsMouseOver(this))
            {
                this.OnClick();
            }
            IsPressed = false;
        }
        if (e.Button == MouseButtons.Left)
        {
            _mouseDown = false;
        }
        else if (e.Button == MouseButtons.Right)
        {
            ((XRibbonElement)Parent).CompleteMouseClick(e);
        }
    }

    public override void OnMouseLostCapture(MouseEventArgs e)
    {
        if (_mouseDown)
        {
            IsPressed = false;
            _mouseDown = false;
        }
    }
}
#endregion
