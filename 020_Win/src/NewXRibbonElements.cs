/*
 * Ribbon elements for toggle buttons and for two kinds of container that hold them.
 * ToggleButtonElement turns mouse input into press, hot and click state and forwards each change
 * to its XRibbonToggleButton parent, which it casts without checking. When it becomes hot it
 * clears the hot state of the other buttons next to it, so only one shows hot at a time.
 * ButtonGroupElement and DropExcludedElement can move children into a hidden list and back, test
 * hits on their children directly in design mode, and decide which dragged elements they accept.
 * DropExcludedElement also sets its top and bottom margins from two spacing values scaled for DPI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using C1.Framework;
using C1.Win.Ribbon;

/// <summary>
/// The clickable part of a toggle button in the ribbon.
/// </summary>
internal class ToggleButtonElement : CheckButtonElement
{
    #region Private Fields

    /// <summary>
    /// Set only by a left press that starts while the element is enabled and hot; cleared on left
    /// release or when mouse capture is lost.
    /// </summary>
    private bool leftButtonDown;

    #endregion Private Fields

    #region Public Methods

    /// <summary>
    /// Supplies no checkbox image; the protected overload below does the same.
    /// </summary>
    public override Image GetCheckboxImage(CheckBoxState state)
    {
        return null;
    }

    public override void OnMouseLeaveHover(EventArgs e)
    {
        // Leaving the element cancels any visible press.
        IsPressed = false;
    }

    public override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        // While the left button is held, pressed and hot follow the pointer: dragging off releases
        // the look, and dragging back restores it.
        if (leftButtonDown)
        {
            bool over = RibbonUtil.IsMouseOver(this);
            IsHot = IsPressed = over;
        }
    }

    public override void OnMouseDown(MouseEventArgs e)
    {
        XRibbonToggleButton button = (XRibbonToggleButton)Parent;
        // A left press counts only when the element is enabled and hot, and focus is restored
        // before the press is recorded.
        if (IsEnabled && IsHot)
        {
            if (e.Button == MouseButtons.Left)
            {
                button.RestoreFocusAfterTextBox();
                leftButtonDown = true;
            }
            base.OnMouseDown(e);
        }
        // Right presses reach the owning button whether or not the element is enabled or hot.
        if (e.Button == MouseButtons.Right)
        {
            button.BeginMousePress(e);
        }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
        if (!IsEnabled)
        {
            // When disabled, the release passes the hot state to whatever element is now under the
            // mouse.
            Element hot = RibbonUtil.GetElementUnderMouse(this);
            if (hot != null)
            {
                hot.IsHot = true;
            }
        }
        else if (IsHot && e.Button == MouseButtons.Left && leftButtonDown)
        {
            // The click fires only if the pointer is still over the element at release, so
            // pressing and then dragging away cancels it.
            if (RibbonUtil.IsMouseOver(this))
            {
                OnClick();
            }
            IsPressed = false;
        }

        // The left flag is cleared on every left release, even when no click fired.
        if (e.Button == MouseButtons.Left)
        {
            leftButtonDown = false;
        }
        else if (e.Button == MouseButtons.Right)
        {
            ((XRibbonElement)Parent).CompleteMouseClick(e);
        }
    }

    public override void OnMouseLostCapture(MouseEventArgs e)
    {
        // When capture is lost mid-press, the press is dropped without a click.
        if (leftButtonDown)
        {
            IsPressed = false;
            leftButtonDown = false;
        }
    }

    #endregion Public Methods

    #region Protected Methods

    protected override Image GetCheckboxImage()
    {
        return null;
    }

    protected override void OnClick()
    {
        ((XRibbonToggleButton)Parent).OnActivate();
    }

    protected override void OnCheckedChanged()
    {
        ((XRibbonToggleButton)Parent).OnCheckedChanged();
    }

    /// <summary>
    /// Passes pressed and hot state to the owning toggle button.
    /// </summary>
    protected override void OnStateChanged(ElementFlags oldFlags)
    {
        base.OnStateChanged(oldFlags);
        XRibbonToggleButton button = (XRibbonToggleButton)Parent;
        // XOR detects a change in the flag, for example pressed before and not pressed now gives
        // true, so the owner is told only about real transitions.
        if (IsPressed ^ ((oldFlags & ElementFlags.IsPressed) == ElementFlags.IsPressed))
        {
            button.IsPressed = IsPressed;
            button.OnPressedChanged();
        }
        if (IsHot ^ ((oldFlags & ElementFlags.IsHot) == ElementFlags.IsHot))
        {
            button.IsHot = IsHot;
            button.UpdateHotState();
            if (IsHot)
            {
                // only one button among the neighbours may be hot
                Element container = button.Parent;
                // When the button sits in a group, the search goes up one level, so the button's
                // own group is seen as a ButtonGroupElement sibling and its other toggles are
                // cleared.
                if (container is ButtonGroupElement)
                {
                    container = container.Parent;
                }
                foreach (Element sibling in container.Children)
                {
                    if (sibling is XRibbonButton)
                    {
                        if (sibling != button)
                        {
                            ((XRibbonButton)sibling).MainButton.IsHot = false;
                        }
                    }
                    else if (sibling is XRibbonDropDownBase)
                    {
                        ((XRibbonDropDownBase)sibling).MainButton.IsHot = false;
                        // A split button also has a separate split part, whose hot state is
                        // cleared too.
                        if (sibling is XRibbonSplitButton)
                        {
                            ((XRibbonSplitButton)sibling).SplitButtonElement.IsHot = false;
                        }
                    }
                    else if (sibling is ButtonGroupElement)
                    {
                        // Every child of a sibling group is treated as a toggle button; the button
                        // that became hot is skipped.
                        foreach (XRibbonToggleButton toggle in sibling.Children)
                        {
                            if (toggle != button)
                            {
                                toggle.MainButton.IsHot = false;
                            }
                        }
                    }
                }
            }
        }
    }

    #endregion Protected Methods
}

/// <summary>
/// A group of toggle buttons.
/// </summary>
internal class ButtonGroupElement : XRibbonElement
{
    #region Private Fields

    /// <summary>
    /// Holds the children moved out of Children, in their original order, until
    /// RestoreHiddenChildren puts them back.
    /// </summary>
    private readonly List<XRibbonElement> timeSpanFromPreviousPaint;
    private bool ignoreFlags;

    #endregion Private Fields

    #region Constructors

    internal ButtonGroupElement(IRibbonItem item)
        : base(item)
    {
        ContentElement = true;
        SupportsFloating = true;
        // Starts collapsed; the meaning of the two arguments is set by the base class.
        SetCollapsed(true, false);
        timeSpanFromPreviousPaint = new List<XRibbonElement>();
    }

    #endregion Constructors

    #region Internal Properties

    /// <summary>
    /// Only stores the flag; this class reads it nowhere else.
    /// </summary>
    internal bool ContentElement
    {
        get
        {
            return ignoreFlags;
        }
        set
        {
            ignoreFlags = value;
        }
    }

    internal override bool SupportsDropTarget
    {
        get
        {
            return true;
        }
    }

    #endregion Internal Properties

    #region Internal Methods

    internal IEnumerable<XRibbonElement> GetHiddenChildren()
    {
        // Only focusable hidden children are returned, and because Where is lazy the list is read
        // when the result is enumerated.
        return timeSpanFromPreviousPaint.Where(x => x.IsFocusableEntry);
    }

    internal void MoveAllToHidden()
    {
        // Inserting at the front keeps the order: children A with hidden [B, C] gives hidden [A,
        // B, C].
        timeSpanFromPreviousPaint.InsertRange(0, Children.Cast<XRibbonElement>());
        Children.Clear();
    }

    internal void MoveLastToHidden()
    {
        // Does nothing when there are no children or the last one is not an XRibbonElement.
        var toHide = Children.Last as XRibbonElement;
        if (toHide != null)
        {
            Children.Remove(toHide);
            // Each later call hides an earlier child at the front: from A, B, C, two calls give
            // hidden [B, C] and leave A.
            timeSpanFromPreviousPaint.Insert(0, toHide);
        }
    }

    internal void RestoreHiddenChildren()
    {
        if (timeSpanFromPreviousPaint.Count > 0)
        {
            // Hidden children are appended after any visible ones, so after A remains, restoring
            // [B, C] gives A, B, C again.
            Children.AddRange(timeSpanFromPreviousPaint);
            timeSpanFromPreviousPaint.Clear();
        }
    }

    internal override void ApplyStyle2(XStyleSet styles)
    {
        // The base style is applied first and replaced only in the cases below.
        base.ApplyStyle2(styles);
        if (IsInMenuOrSplit || IsInApplicationMenu || IsInsideMenu)
        {
            // Inside menus and split drop-downs the group stacks vertically and the method
            // returns; other places keep the base style.
            Orientation = Orientation.Vertical;
            Style = styles[XCommonStyles.DropDownToggleGroup];
            return;
        }
        if (IsInToolBarDirect || IsInToolBarLike || IsHiddenInBackstageLayout)
        {
            Orientation = Orientation.Horizontal;
            Style = styles[XCommonStyles.SpreadContents];
        }
    }

    #endregion Internal Methods

    #region Public Methods

    public override bool CanAcceptDrop(XRibbonElement e)
    {
        // Only toggle buttons can be dropped into a group.
        return e is XRibbonToggleButton;
    }

    public override Element HitTest(Point p)
    {
        // Outside design mode the base hit test is used.
        if (!IsInDesignMode())
        {
            return base.HitTest(p);
        }
        if (!Visible) return null;

        // Moves the point into this element's coordinates before the children are tested.
        p.Offset(-Bounds.X, -Bounds.Y);

        // Children are tested from last to first, so a later child wins where two overlap.
        for (int i = Children.Count - 1; i >= 0; i--)
        {
            var child = Children[i];
            if (child is XRibbonElement)
            {
                var hit = child.HitTest(p);
                if (hit != null)
                    return hit;
            }
        }
        // In design mode the container itself is never returned; a point between children hits
        // nothing.
        return null;
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Handles state change.
    /// </summary>
    protected override void OnStateChanged(ElementFlags oldFlags)
    {
        base.OnStateChanged(oldFlags);
        // The hot state is refreshed only when IsHot actually changed.
        if (IsHot ^ ((oldFlags & ElementFlags.IsHot) == ElementFlags.IsHot))
        {
            UpdateHotState();
        }
    }

    #endregion Protected Methods
}

/// <summary>
/// A container with adjustable top and bottom spacing that does not accept other such containers.
/// </summary>
internal class DropExcludedElement : XRibbonElement
{
    #region Private Fields

    private List<XRibbonElement> timeSpanFromPreviousPaint;
    /// <summary>
    /// Top spacing in logical units, changed through ContentElement.
    /// </summary>
    private int m_Spacing = 5;
    /// <summary>
    /// Bottom spacing in logical units, changed through TextImageRelation2.
    /// </summary>
    private int m_bottomSpacingInOwnerform = 3;

    #endregion Private Fields

    #region Constructors

    internal DropExcludedElement(IRibbonItem item)
        : base(item)
    {
        SupportsFloating = true;
        SetCollapsed(true, false);
        timeSpanFromPreviousPaint = new List<XRibbonElement>();
    }

    #endregion Constructors

    #region Internal Methods

    internal IEnumerable<XRibbonElement> GetHiddenChildren()
    {
        return timeSpanFromPreviousPaint.Where(x => x.IsFocusableEntry);
    }

    internal void MoveAllToHidden()
    {
        timeSpanFromPreviousPaint.InsertRange(0, Children.Cast<XRibbonElement>());
        Children.Clear();
    }

    internal void MoveLastToHidden()
    {
        var toHide = Children.Last as XRibbonElement;
        if (toHide != null)
        {
            Children.Remove(toHide);
            timeSpanFromPreviousPaint.Insert(0, toHide);
        }
    }

    internal void RestoreHiddenChildren()
    {
        if (timeSpanFromPreviousPaint.Count > 0)
        {
            Children.AddRange(timeSpanFromPreviousPaint);
            timeSpanFromPreviousPaint.Clear();
        }
    }

    internal override void ApplyStyle2(XStyleSet styles)
    {
        // The shared ToolBar style is cloned so the margins set below apply only to this element.
        Style = styles[XCommonStyles.ToolBar].Clone();
        if (!IsHiddenInBackstageLayout)
        {
            // Both spacings are scaled for DPI; at 200% scaling the defaults of 5 and 3 become 10
            // and 6. Elements hidden in the backstage layout keep the style's own margins.
            Style.Margins = new Thickness(0, ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(m_Spacing), 0, ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(m_bottomSpacingInOwnerform));
        }
        // The base is called after Style is set, which is the reverse of the order in
        // ButtonGroupElement.
        base.ApplyStyle2(styles);
    }

    #endregion Internal Methods

    #region Internal Properties

    /// <summary>
    /// Gets or sets the top spacing, stored in logical units.
    /// </summary>
    internal int ContentElement
    {
        get
        {
            return m_Spacing;
        }
        set
        {
            m_Spacing = value;
            // Without a style the value is only stored and takes effect at the next ApplyStyle2.
            if (Style != null)
            {
                var m = Style.Margins;
                // Left and right margins are kept, and top and bottom are both recomputed from the
                // stored values.
                Style.Margins = new Thickness(m.Left, ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(m_Spacing), m.Right, ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(m_bottomSpacingInOwnerform));
                RefreshIfVisible();
            }
        }
    }

    /// <summary>
    /// Gets or sets the bottom spacing, using the same margin update as ContentElement.
    /// </summary>
    internal int TextImageRelation2
    {
        get
        {
            return m_bottomSpacingInOwnerform;
        }
        set
        {
            m_bottomSpacingInOwnerform = value;
            if (Style != null)
            {
                var m = Style.Margins;
                Style.Margins = new Thickness(m.Left, ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(m_Spacing), m.Right, ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(m_bottomSpacingInOwnerform));
                RefreshIfVisible();
            }
        }
    }

    internal override bool SupportsDropTarget
    {
        get
        {
            return true;
        }
    }

    #endregion Internal Properties

    #region Public Methods

    public override bool CanAcceptDrop(XRibbonElement e)
    {
        // Any draggable element is accepted except another DropExcludedElement, so these
        // containers cannot be nested.
        return e.IsDraggable && !(e is DropExcludedElement);
    }

    public override Element HitTest(Point p)
    {
        // Same design-mode hit test as in ButtonGroupElement.
        if (!IsInDesignMode())
        {
            return base.HitTest(p);
        }
        if (!Visible) return null;

        p.Offset(-Bounds.X, -Bounds.Y);

        for (int i = Children.Count - 1; i >= 0; i--)
        {
            var child = Children[i];
            if (child is XRibbonElement)
            {
                var hit = child.HitTest(p);
                if (hit != null)
                    return hit;
            }
        }
        return null;
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Handles state change.
    /// </summary>
    protected override void OnStateChanged(ElementFlags oldFlags)
    {
        base.OnStateChanged(oldFlags);
        // The hot state is refreshed only when IsHot changes, as in ButtonGroupElement.
        if (IsHot ^ ((oldFlags & ElementFlags.IsHot) == ElementFlags.IsHot))
        {
            UpdateHotState();
        }
    }

    #endregion Protected Methods
}
