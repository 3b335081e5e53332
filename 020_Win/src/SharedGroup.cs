/*
 * Mirrors one group's settings across every XRibbonGroup that shows it, held in the groups list.
 * ApplyTo copies the stored state onto a group as it joins, and RemoveGroup takes a group out,
 * clearing its Site when a QAT group button hosts it. Most setters change a field and then push
 * the value to every group. The IconSet's CollectionChanged is handled while the list is
 * non-empty, and the ribbon is refreshed only for copies shown in the QAT or in a group-button
 * drop-down. SetVisible follows the same path for visibility, and the first ribbon control found
 * among the groups is used for updates.
 */
using System;
using System.Collections.Generic;

internal class SharedGroup
{
    /// <summary>
    /// These events are never raised here; the getter methods below hand their delegates to
    /// callers, which return null when nothing has subscribed.
    /// </summary>
    internal event EventHandler DialogLauncherClicked;
    internal event EventHandler MouseEntered;
    internal event EventHandler MouseLeft;

    object tag;
    int priority;
    int rank;
    bool isPinned;
    bool isFloating;
    bool isDetaching;
    string header = string.Empty;
    string text = string.Empty;
    string keyTip = string.Empty;
    string shortcut = string.Empty;
    string category = string.Empty;
    string hint = string.Empty;
    C1.Framework.IconSet icons = new C1.Framework.IconSet();
    bool allowWrap = true;
    bool enabled = true;
    bool visible = true;
    bool showDialogLauncher = true;
    bool showCaption = true;
    bool collapsible = true;
    /// <summary>
    /// All copies of the group. The first entry comes from the constructor; the others are added by
    /// ApplyTo.
    /// </summary>
    internal List<C1.Win.Ribbon.XRibbonGroup> groups = new List<C1.Win.Ribbon.XRibbonGroup>();

    /// <summary>
    /// The initial control is added without any state being copied onto it.
    /// </summary>
    internal SharedGroup(C1.Win.Ribbon.XRibbonGroup control)
    {
        this.groups.Add(control);
        this.icons.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.OnIconsCollectionChanged);
    }

    /// <summary>
    /// Rank and Collapsible are not copied here; a group picks them up only when those setters
    /// later change value.
    /// </summary>
    internal void ApplyTo(C1.Win.Ribbon.XRibbonGroup group)
    {
        group.Text = this.text;
        group.KeyTip = this.keyTip;
        group.KeyTipSuffix = this.shortcut;
        group.LauncherToolTip = this.category;
        group.LauncherKeyTip = this.hint;
        group.IsLauncherVisible = this.isPinned;
        group.IsLauncherEnabled = this.allowWrap;
        group.IsLabelSuppressed = this.isFloating;
        group.Enabled = this.enabled;
        group.Visible = this.visible;

        this.groups.Add(group);
        // The constructor attaches this handler along with its first copy, so it is attached once
        // per non-empty list.
        if (this.groups.Count == 1)
        {
            this.icons.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.OnIconsCollectionChanged);
        }
    }

    /// <summary>
    /// The group must be in the list. Otherwise num stays -1 and RemoveAt throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal void RemoveGroup(C1.Win.Ribbon.XRibbonGroup group)
    {
        int num = -1;
        for (int i = 0; i < this.groups.Count; i++)
        {
            if (this.groups[i] == group)
            {
                num = i;
                break;
            }
        }
        // Only a group directly owned by a RibbonQatGroupButton has its Site cleared, with
        // IsDetaching raised during that step.
        var item = group.RibbonItem;
        if (item.Owner is C1.Win.Ribbon.RibbonQatGroupButton)
        {
            this.IsDetaching = true;
            ((C1.Win.Ribbon.RibbonGroup)item).Site = null;
            this.IsDetaching = false;
        }
        this.groups.RemoveAt(num);
        // Unsubscribing with a new delegate works because delegates for the same method and target
        // compare equal.
        if (this.groups.Count == 0)
        {
            this.icons.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.OnIconsCollectionChanged);
        }
    }

    internal bool IsDetaching
    {
        get { return this.isDetaching; }
        set { this.isDetaching = value; }
    }

    /// <summary>
    /// Null is stored as an empty string. The value is not pushed to the groups.
    /// </summary>
    internal string Header
    {
        get { return this.header; }
        set { this.header = ((value != null) ? value : string.Empty); }
    }


    /// <summary>
    /// Does nothing while there is no control or the control is still initializing. The hint
    /// argument picks Update(true, true) over Update(false).
    /// </summary>
    void RefreshCaptions(bool hint)
    {
        C1.Win.Ribbon.IRibbonControl ctrl = this.GetRibbonControl();
        if(ctrl != null && !ctrl.Initializing)
        {
            foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
            {
                C1.Win.Ribbon.RibbonUtil.m_m(group);
            }

            if(hint)
                ctrl.Update(true, true);
            else
                ctrl.Update(false);
        }
    }

    /// <summary>
    /// Pushed to each group's GalleriesCollapsible.
    /// </summary>
    internal bool Collapsible
    {
        get
        {
            return collapsible;
        }
        set
        {
            if (collapsible != value)
            {
                collapsible = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in groups)
                {
                    group.GalleriesCollapsible = value;
                }
            }
        }
    }

    /// <summary>
    /// Pushed to each group's LayoutOffset.
    /// </summary>
    internal int Rank
    {
        get
        {
            return this.rank;
        }
        set
        {
            if (value != this.rank)
            {
                this.rank = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.LayoutOffset = value;
                }
            }
        }
    }

    /// <summary>
    /// Null is not normalised here. Each group also refreshes its owner button after taking the new
    /// text.
    /// </summary>
    internal string Text
    {
        get
        {
            return this.text;
        }
        set
        {
            if (value != this.text)
            {
                this.text = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.Text = value;
                    group.RefreshOwnerButton();
                }
            }
        }
    }

    /// <summary>
    /// The value is upper-cased with the current culture before the comparison. Example: setting
    /// "h" while "H" is stored changes nothing.
    /// </summary>
    internal string KeyTip
    {
        get
        {
            return this.keyTip;
        }
        set
        {
            if (value != null)
            {
                value = value.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
            }
            else
            {
                value = string.Empty;
            }
            if (value != this.keyTip)
            {
                this.keyTip = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.KeyTip = value;
                }
            }
        }
    }

    /// <summary>
    /// Same normalisation as KeyTip, written to each group's KeyTipSuffix.
    /// </summary>
    internal string Shortcut
    {
        get
        {
            return this.shortcut;
        }
        set
        {
            if (value != null)
            {
                value = value.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
            }
            else
            {
                value = string.Empty;
            }
            if (value != this.shortcut)
            {
                this.shortcut = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.KeyTipSuffix = value;
                }
            }
        }
    }

    /// <summary>
    /// Pushed to each group's LauncherToolTip.
    /// </summary>
    internal string Category
    {
        get
        {
            return this.category;
        }
        set
        {
            if (value != this.category)
            {
                this.category = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.LauncherToolTip = value;
                }
            }
        }
    }

    /// <summary>
    /// Pushed to LauncherKeyTip, then the owner button of each group is refreshed.
    /// </summary>
    internal string Hint
    {
        get
        {
            return this.hint;
        }
        set
        {
            if (value != this.hint)
            {
                this.hint = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.LauncherKeyTip = value;
                    group.RefreshOwnerButton();
                }
            }
        }
    }

    /// <summary>
    /// Tag, Priority, ShowCaption and ShowDialogLauncher are only stored and never reach the
    /// groups.
    /// </summary>
    internal object Tag
    {
        get { return this.tag; }
        set { this.tag = value; }
    }

    internal int Priority
    {
        get { return this.priority; }
        set { this.priority = value; }
    }

    internal bool ShowCaption
    {
        get { return this.showCaption; }
        set { this.showCaption = value; }
    }

    internal C1.Framework.IconSet Icons
    {
        get
        {
            return this.icons;
        }
    }

    void OnIconsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        this.UpdateIcons();
    }

    /// <summary>
    /// Every group is checked, because |= does not short-circuit. One match is enough to request a
    /// single Update(true).
    /// </summary>
    void UpdateIcons()
    {
        bool update = false;
        foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
        {
            update |= SharedGroup.IsInQatOrPopup(group);
        }
        if (update)
        {
            var ctrl = this.GetRibbonControl();
            if (ctrl != null)
            {
                ctrl.Update(true);
            }
        }
    }

    /// <summary>
    /// True when the group sits in a QAT group button, or in a drop-down pane whose owner is an
    /// XRibbonGroupButton.
    /// </summary>
    static bool IsInQatOrPopup(C1.Win.Ribbon.XRibbonGroup group)
    {
        if (group.RibbonItem.Owner is C1.Win.Ribbon.RibbonQatGroupButton)
        {
            return true;
        }

        if (group.Parent is C1.Win.Ribbon.XRibbonDropDownPane pane
            && pane.OwnerDropDown is C1.Win.Ribbon.XRibbonGroupButton)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Pushed to each group's IsLauncherVisible.
    /// </summary>
    internal bool IsPinned
    {
        get { return this.isPinned; }
        set
        {
            if (this.isPinned != value)
            {
                this.isPinned = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.IsLauncherVisible = value;
                }
            }
        }
    }

    /// <summary>
    /// Pushed to each group's IsLauncherEnabled.
    /// </summary>
    internal bool AllowWrap
    {
        get { return this.allowWrap; }
        set
        {
            if (this.allowWrap != value)
            {
                this.allowWrap = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.IsLauncherEnabled = value;
                }
            }
        }
    }

    /// <summary>
    /// Pushed to each group's IsLabelSuppressed.
    /// </summary>
    internal bool IsFloating
    {
        get { return this.isFloating; }
        set
        {
            if (this.isFloating != value)
            {
                this.isFloating = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.IsLabelSuppressed = value;
                }
            }
        }
    }

    internal bool Enabled
    {
        get { return this.enabled; }
        set
        {
            if (this.enabled != value)
            {
                this.enabled = value;
                foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
                {
                    group.Enabled = value;
                }
            }
        }
    }

    /// <summary>
    /// Read-only; it changes only through SetVisible, which also updates the hosting buttons.
    /// </summary>
    internal bool Visible
    {
        get { return this.visible; }
    }

    /// <summary>
    /// Walks up from each group's own RibbonItem to its RibbonTab and uses that tab's
    /// ParentVisible. The first visible tab wins, and groups with no tab above them are skipped, so
    /// the result is true when none has a tab.
    /// </summary>
    internal bool IsVisibleInTab
    {
        get
        {
            bool parentVisible = true;
            foreach (C1.Win.Ribbon.XRibbonGroup group in groups)
            {
                var item = group.RibbonItem;
                while (item != null && !(item is C1.Win.Ribbon.RibbonTab))
                {
                    item = item.Owner;
                }
                if (item != null)
                {
                    parentVisible = item.ParentVisible;
                    if (parentVisible)
                    {
                        break;
                    }
                }
            }
            return parentVisible;
        }
    }

    internal bool ShowDialogLauncher
    {
        get { return this.showDialogLauncher; }
        set { this.showDialogLauncher = value; }
    }

    /// <summary>
    /// Applies visibility to every copy and to the button hosting it: a QAT group button, or a
    /// group button owning a drop-down pane.
    /// </summary>
    internal void SetVisible(bool visible)
    {
        this.visible = visible;
        bool update = false;
        foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
        {
            group.Visible = visible;
            if (group.RibbonItem.Owner is C1.Win.Ribbon.RibbonQatGroupButton qatBtn)
            {
                qatBtn.XRibbonQatGroupButton.Visible = visible;
                if (qatBtn.Parent is C1.Win.Ribbon.RibbonQat qat)
                {
                    // The QAT is asked to recompute its items; a true result means its layout
                    // changed.
                    update |= qat.UpdateQatItemsVisibility(false);
                }
            }
            else if (group.Parent is C1.Win.Ribbon.XRibbonDropDownPane pane)
            {
                var btn = pane.OwnerDropDown as C1.Win.Ribbon.XRibbonGroupButton;
                if (btn != null)
                {
                    btn.Visible = visible;
                }
            }
        }
        // Ribbon-level updates happen only for a C1Ribbon that is not initializing.
        C1.Win.Ribbon.C1Ribbon ribbon = this.GetRibbonControl() as C1.Win.Ribbon.C1Ribbon;
        if (ribbon != null && !ribbon.Initializing)
        {
            // Refreshes the state once if any QAT reported a change.
            if (update)
            {
                ribbon.UpdateState(true);
            }

            // The first group directly owned by a tab decides the result. If that tab is selected,
            // the ribbon state is refreshed; if not, the loop stops without a refresh. Groups
            // owned by something else are passed over.
            foreach (C1.Win.Ribbon.XRibbonGroup group in this.groups)
            {
                if (group.RibbonItem.Owner is C1.Win.Ribbon.RibbonTab tab)
                {
                    if (tab != ribbon.SelectedTab)
                        break;
                    ribbon.UpdateState(false, true);
                    return;
                }
            }
        }
    }

    internal EventHandler GetDialogLauncherHandler()
    {
        return this.DialogLauncherClicked;
    }

    internal EventHandler GetMouseEnterHandler()
    {
        return this.MouseEntered;
    }

    internal EventHandler GetMouseLeaveHandler()
    {
        return this.MouseLeft;
    }

    /// <summary>
    /// Returns the first non-null RibbonControl in list order, or null when there is none.
    /// </summary>
    C1.Win.Ribbon.IRibbonControl GetRibbonControl()
    {
        C1.Win.Ribbon.IRibbonControl ctrl = null;
        for (int i = 0; i < this.groups.Count; i++)
        {
            ctrl = this.groups[i].RibbonItem.RibbonControl;
            if (ctrl != null)
            {
                break;
            }
        }
        return ctrl;
    }
}
