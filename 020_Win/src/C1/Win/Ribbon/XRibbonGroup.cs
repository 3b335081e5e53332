/*
 * Builds and runs the visual tree for one ribbon group: a separator docked on the right, a caption
 * area docked at the bottom holding the label row and an initially hidden launcher, and a filling
 * center pane whose flow panel holds the group's elements. Setting Sizing pushes the new value to
 * every item element and switches the label between its text and an empty trimmed area. Changes to
 * text, launcher visibility, label suppression or gallery collapsibility clear the per-sizing
 * width caches and most also ask the owning control to update. Elements can be moved from the flow
 * panel into an overflow list, one at a time or all together, and later restored in their original
 * order. A right-button press arms a context menu, and the release shows it only if the pointer is
 * still over the caption area.
 */
#pragma warning disable ALL
using C1.Framework;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
#nullable disable
#nullable disable
namespace C1.Win.Ribbon
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class XRibbonGroup : DockPanel, IRibbonElement
  {
    private readonly FlowPanel contentPanel;
    private readonly LauncherButton launcher;
    private readonly RowPanel labelRow;
    /// <summary>
    /// Set in ApplyStyles to the group height minus the label row height.
    /// </summary>
    private int contentWidth;
    private int layoutOffset;
    private readonly Element separator;
    private DockPanel captionArea;
    private RowPanel centerPane;
    private GroupLabel label;
    private string text = string.Empty;
    private GroupSizing sizing;
    /// <summary>
    /// Set by a right-button press and cleared by UpdatePressState, or when the menu is shown, so
    /// one press opens at most one menu.
    /// </summary>
    private bool contextMenuArmed;
    private bool labelSuppressed;
    private bool galleriesCollapsible = true;
    /// <summary>
    /// Elements taken out of the content panel, kept in their original left-to-right order because
    /// new ones are inserted at the front.
    /// </summary>
    private List<XRibbonElement> overflowElements;
    /// <summary>
    /// Width caches per sizing, one for each value of the RibbonOptions flag that SizeCache and
    /// HasSizeCache choose between; ClearSizeCache empties both.
    /// </summary>
    private Dictionary<GroupSizing, int> sizeCache;
    private Dictionary<GroupSizing, int> simplifiedSizeCache;
    private string keyTip = string.Empty;
    private string keyTipSuffix = string.Empty;
    /// <summary>
    /// While true, ClearSizeCache leaves both caches untouched.
    /// </summary>
    private bool cacheLocked;
    private string launcherKeyTip = string.Empty;

    /// <summary>
    /// Children are added in this order: separator on the right, caption area at the bottom, center
    /// pane as fill. The launcher and label row go into the caption area, and the flow panel goes
    /// into the center pane.
    /// </summary>
    internal XRibbonGroup(IRibbonItem ribbonItem)
    {
      this.sizeCache = new Dictionary<GroupSizing, int>();
      this.simplifiedSizeCache = new Dictionary<GroupSizing, int>();
      this.RibbonItem = ribbonItem;
      this.separator = new Element();
      this.AddChild(this.Separator, DockStyle.Right);
      this.captionArea = new DockPanel();
      this.AddChild((Element) this.captionArea, DockStyle.Bottom);
      this.launcher = new LauncherButton(ribbonItem);
      ((Element) this.Launcher).Visible = false;
      this.captionArea.AddChild((Element) this.Launcher, DockStyle.Right);
      this.labelRow = new RowPanel();
      this.captionArea.AddChild((Element) this.LabelRow, DockStyle.Fill);
      this.label = new GroupLabel(this);
      ((Element) this.LabelRow).Children.Add((Element) this.label);
      this.contentPanel = new FlowPanel();
      this.centerPane = new RowPanel();
      ((Element) this.centerPane).Children.Add(this.ContentPanel);
      this.AddChild((Element) this.centerPane, DockStyle.Fill);
      this.HitTestable = true;
      this.overflowElements = new List<XRibbonElement>();
    }

    /// <summary>
    /// Disposes the button and nulls the reference, so a second call finds null and does nothing.
    /// </summary>
    internal void ClearGroupButton()
    {
      if (this.GroupButton == null)
        return;
      this.GroupButton.Dispose();
      this.GroupButton = (XRibbonGroupButton) null;
    }

    internal string KeyTip
    {
      get => this.keyTip;
      set => this.keyTip = value;
    }

    internal string KeyTipSuffix
    {
      get => this.keyTipSuffix;
      set => this.keyTipSuffix = value;
    }

    /// <summary>
    /// Appends entries for the content panel's children first, then the launcher only when it is
    /// visible.
    /// </summary>
    internal void CollectElements(List<RibbonItemInfo> elements)
    {
      RibbonUtil.m_k(elements, ((Element) this.ContentPanel).Children);
      if (!((Element) this.Launcher).Visible)
        return;
      elements.Add((RibbonItemInfo) this.Launcher);
    }

    internal FlowPanel ContentPanel => this.contentPanel;

    internal LauncherButton Launcher => this.launcher;

    internal RowPanel LabelRow => this.labelRow;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public TextElement LabelElement => (TextElement) this.label;

    /// <summary>
    /// OwnerGroup casts RibbonItem to RibbonGroup, so this throws InvalidCastException when the
    /// item is any other kind.
    /// </summary>
    internal IconSet GroupIconSet => this.OwnerGroup.Data.p_l;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IRibbonItem RibbonItem { get; }

    internal int ContentWidth
    {
      get => this.contentWidth;
      private set => this.contentWidth = value;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public GroupSizing Sizing
    {
      get => this.sizing;
      // Collapsed is turned into CollapsedGalleries when galleries may not collapse, and the
      // unchanged check comes after this mapping. Apart from the field, nothing is updated unless
      // the control is a C1Ribbon with a root.
      set
      {
        if (value == GroupSizing.Collapsed && !this.GalleriesCollapsible)
          value = GroupSizing.CollapsedGalleries;
        if (this.sizing == value)
          return;
        // Remembers whether the group was Full. For example, going from Full to TrimGroupCaption
        // skips ComputeSizing on the elements and only empties the label and applies the trimmed
        // label style.
        bool flag = this.sizing == GroupSizing.Full;
        this.sizing = value;
        IRibbonControl ribbonControl = this.RibbonItem.RibbonControl;
        if (ribbonControl is C1Ribbon c1Ribbon && c1Ribbon.HasRoot())
        {
          XStyleSet xstyleSet = ribbonControl.XStyleSet;
          if (!flag || this.sizing != GroupSizing.TrimGroupCaption)
          {
            ElementList elements = this.RibbonItem.GetElements(ItemListType.Items);
            if (elements != null)
            {
              foreach (XRibbonElement element in (ArrayList) elements)
                element.ComputeSizing(value, xstyleSet);
            }
          }
          if (this.IsLabelShown)
          {
            this.label.Text = this.text;
            ((Element) this.LabelRow).Style = xstyleSet[XGroupStyles.GroupLabelArea];
          }
          else
          {
            this.label.Text = string.Empty;
            ((Element) this.LabelRow).Style = xstyleSet[XGroupStyles.TrimmedLabelArea];
          }
        }
      }
    }

    /// <summary>
    /// Applies the same Collapsed mapping as Sizing but touches no element, label or style.
    /// </summary>
    internal void SetSizingSilently(GroupSizing sizing)
    {
      if (sizing == GroupSizing.Collapsed && !this.GalleriesCollapsible)
        sizing = GroupSizing.CollapsedGalleries;
      this.sizing = sizing;
    }

    internal bool IsLabelShown
    {
      get
      {
        // The label text is shown only at Full or Collapsed, and only when it is not suppressed.
        return !this.labelSuppressed && (this.sizing == GroupSizing.Full || this.sizing == GroupSizing.Collapsed);
      }
    }

    internal RibbonGroup OwnerGroup => (RibbonGroup) this.RibbonItem;

    internal bool GalleriesCollapsible
    {
      get => this.galleriesCollapsible;
      // The Collapsed to CollapsedGalleries mapping depends on this value, so changing it clears
      // the cached widths.
      set
      {
        if (this.galleriesCollapsible == value)
          return;
        this.galleriesCollapsible = value;
        this.ClearSizeCache();
      }
    }

    internal int LayoutOffset
    {
      get => this.layoutOffset;
      set => this.layoutOffset = value;
    }

    internal string Text
    {
      get => this.text;
      // When the label is hidden its text is not copied. It is only marked dirty, so GroupLabel
      // repaints by shortening the new group text itself.
      set
      {
        if (this.text == value)
          return;
        this.text = value;
        this.ClearSizeCache();
        this.UpdateOwner();
        if (this.IsLabelShown)
          this.label.Text = value;
        else
          ((Element) this.label).SetDirty();
      }
    }

    internal bool IsLauncherVisible
    {
      get => ((Element) this.Launcher).Visible;
      set
      {
        if (((Element) this.Launcher).Visible == value)
          return;
        ((Element) this.Launcher).Visible = value;
        this.ClearSizeCache();
        this.UpdateOwner();
      }
    }

    internal bool IsLauncherEnabled
    {
      get => ((Element) this.Launcher).Enabled;
      set => ((Element) this.Launcher).Enabled = value;
    }

    internal bool IsLabelSuppressed
    {
      get => this.labelSuppressed;
      // Without a ribbon root only the label text changes. With a root the label row style also
      // switches, and the owner is updated only when the label becomes shown while sizing is Full.
      set
      {
        if (this.labelSuppressed == value)
          return;
        this.labelSuppressed = value;
        this.ClearSizeCache();
        IRibbonControl ribbonControl = this.RibbonItem.RibbonControl;
        if (!(ribbonControl is C1Ribbon c1Ribbon) || !c1Ribbon.HasRoot())
        {
          if (this.IsLabelShown)
            this.label.Text = this.text;
          else
            this.label.Text = string.Empty;
        }
        else if (this.IsLabelShown)
        {
          ((Element) this.LabelRow).Style = ribbonControl.XStyleSet[XGroupStyles.GroupLabelArea];
          this.label.Text = this.text;
          if (this.sizing != GroupSizing.Full)
            return;
          this.UpdateOwner();
        }
        else
        {
          ((Element) this.LabelRow).Style = ribbonControl.XStyleSet[XGroupStyles.TrimmedLabelArea];
          this.label.Text = string.Empty;
        }
      }
    }

    /// <summary>
    /// Looks only at the direct parent, unlike the ancestor search in ShowContextMenu.
    /// </summary>
    internal bool IsInQatDropDown => this.Parent is XRibbonDropDownPane parent && parent.OwnerDropDown is XRibbonQatGroupButton;

    internal bool IsInQuickAccessToolBar
    {
      get
      {
        // True for the top toolbar, or for the quick access toolbar while it is not placed below
        // the ribbon.
        return this.RibbonItem.Owner is RibbonTopToolBar || this.RibbonItem.Owner is RibbonQat owner && !owner.BelowRibbon;
      }
    }

    internal string LauncherKeyTip
    {
      get => this.launcherKeyTip;
      set => this.launcherKeyTip = value;
    }

    internal string LauncherToolTip
    {
      get => this.Launcher.ToolTip;
      set => this.Launcher.ToolTip = value;
    }

    /// <summary>
    /// Needs RibbonOptions to be non-null, which requires a C1Ribbon control; otherwise this throws
    /// NullReferenceException. HasSizeCache and SizeCache have the same precondition.
    /// </summary>
    private bool IsSimplifiedLayout => this.RibbonOptions.p_as && !this.IsInQatDropDown;

    internal bool IsInDesignMode()
    {
      IRibbonControl ribbonControl = this.RibbonItem.RibbonControl;
      return ribbonControl != null && ribbonControl.DesignMode;
    }

    internal XRibbonTab OwnerTab => !(this.RibbonItem.Owner is RibbonTab owner) ? (XRibbonTab) null : owner.XRibbonTab;

    internal RibbonHost RibbonOptions
    {
      get
      {
        return this.RibbonItem.RibbonControl is C1Ribbon ribbonControl ? ribbonControl.RibbonRoot : (RibbonHost) null;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public XRibbonGroupButton GroupButton { get; set; }

    internal RibbonStyle ControlRibbonStyle => this.RibbonItem.RibbonControl?.RibbonStyle;

    internal Element Separator => this.separator;

    internal bool HasContent => ((Element) this.ContentPanel).Children.Count > 0;

    internal bool HasSizeCache => !this.RibbonOptions.p_as ? this.sizeCache.Count > 0 : this.simplifiedSizeCache.Count > 0;

    /// <summary>
    /// Returns the live dictionary, so callers that fill it fill the cache for the current flag
    /// value.
    /// </summary>
    internal Dictionary<GroupSizing, int> SizeCache => !this.RibbonOptions.p_as ? this.sizeCache : this.simplifiedSizeCache;

    internal bool IsCacheLocked
    {
      get => this.cacheLocked;
      set => this.cacheLocked = value;
    }

    internal void ResetGalleries()
    {
      foreach (Element child in (ArrayList) ((Element) this.ContentPanel).Children)
      {
        if (child is XRibbonGallery ribbonGallery)
          ribbonGallery.ReapplyVisibleItems();
      }
    }

    /// <summary>
    /// Keeps only galleries whose ItemOffset is above zero.
    /// </summary>
    internal List<XRibbonGallery> GetGalleries()
    {
      return Enumerable.ToList<XRibbonGallery>(Enumerable.Where<XRibbonGallery>(Enumerable.OfType<XRibbonGallery>((IEnumerable) ((Element) this.ContentPanel).Children), (Func<XRibbonGallery, bool>) (gallery => gallery.ItemOffset > 0)));
    }

    internal void ClearSizeCache()
    {
      if (this.IsCacheLocked)
        return;
      this.sizeCache.Clear();
      this.simplifiedSizeCache.Clear();
    }

    /// <summary>
    /// Collects items from the content panel's last child when it is a DropExcludedElement or
    /// ButtonGroupElement, through m_a. Then it adds the focusable overflow elements, expanding
    /// those two container kinds the same way and adding other elements directly.
    /// </summary>
    internal List<XRibbonElement> GetAllElements()
    {
      List<XRibbonElement> xribbonElementList = new List<XRibbonElement>();
      if (((Element) this.ContentPanel).Children.Last is DropExcludedElement last1)
      {
        IEnumerable<XRibbonElement> items = last1.m_a();
        if (Enumerable.Count<XRibbonElement>(items) > 0)
          xribbonElementList.AddRange(items);
      }
      if (((Element) this.ContentPanel).Children.Last is ButtonGroupElement last2)
      {
        IEnumerable<XRibbonElement> items = last2.m_a();
        if (Enumerable.Count<XRibbonElement>(items) > 0)
          xribbonElementList.AddRange(items);
      }
      foreach (XRibbonElement item in Enumerable.Where<XRibbonElement>((IEnumerable<XRibbonElement>) this.overflowElements, (Func<XRibbonElement, bool>) (x => x.IsFocusableEntry)))
      {
        if (item is DropExcludedElement dropExcluded)
        {
          IEnumerable<XRibbonElement> items = dropExcluded.m_a();
          if (Enumerable.Count<XRibbonElement>(items) > 0)
            xribbonElementList.AddRange(items);
        }
        else if (item is ButtonGroupElement buttonGroup)
        {
          IEnumerable<XRibbonElement> items = buttonGroup.m_a();
          if (Enumerable.Count<XRibbonElement>(items) > 0)
            xribbonElementList.AddRange(items);
        }
        else
          xribbonElementList.Add(item);
      }
      return xribbonElementList;
    }

    /// <summary>
    /// Calls m_b on each container child before moving it. The foreach cast throws
    /// InvalidCastException if any child is not an XRibbonElement.
    /// </summary>
    internal void MoveElementsToOverflow()
    {
      List<XRibbonElement> xribbonElementList = new List<XRibbonElement>();
      foreach (XRibbonElement child in (ArrayList) ((Element) this.ContentPanel).Children)
      {
        if (child is DropExcludedElement dropExcluded)
          dropExcluded.m_b();
        if (child is ButtonGroupElement buttonGroup)
          buttonGroup.m_b();
        xribbonElementList.Add(child);
      }
      ((Element) this.ContentPanel).Children.Clear();
      // Inserted at the front so earlier overflow stays after it. For example, overflow [C] with
      // content [A,B] gives [A,B,C].
      this.overflowElements.InsertRange(0, (IEnumerable<XRibbonElement>) xribbonElementList);
    }

    /// <summary>
    /// Containers are first asked to shrink with m_c and stay in the panel while they still have
    /// children; only an emptied container or a plain element is moved.
    /// </summary>
    internal void MoveLastElementToOverflow()
    {
      if (!(((Element) this.ContentPanel).Children.Last is XRibbonElement child))
        return;
      if (child is DropExcludedElement dropExcluded)
      {
        dropExcluded.m_c();
        if (((Element) dropExcluded).Children.Count > 0)
          return;
      }
      if (child is ButtonGroupElement buttonGroup)
      {
        buttonGroup.m_c();
        if (((Element) buttonGroup).Children.Count > 0)
          return;
      }
      ((Element) this.ContentPanel).Children.Remove((Element) child);
      // Front insertion keeps the order. With content [A,B,C], moving C then B leaves overflow as
      // [B,C].
      this.overflowElements.Insert(0, child);
    }

    /// <summary>
    /// Calls m_d on the current children, then appends the overflow list in order and calls m_d on
    /// the restored containers. For example, content [A] with overflow [B,C] becomes [A,B,C] and
    /// the list is emptied.
    /// </summary>
    internal void RestoreOverflowElements()
    {
      foreach (XRibbonElement child in (ArrayList) ((Element) this.ContentPanel).Children)
      {
        if (child is DropExcludedElement dropExcluded)
          dropExcluded.m_d();
        if (child is ButtonGroupElement buttonGroup)
          buttonGroup.m_d();
      }
      if (this.overflowElements.Count <= 0)
        return;
      ((Element) this.ContentPanel).Children.AddRange((ICollection) this.overflowElements);
      foreach (DropExcludedElement dropExcluded in Enumerable.Where<XRibbonElement>((IEnumerable<XRibbonElement>) this.overflowElements, (Func<XRibbonElement, bool>) (x => x is DropExcludedElement)))
        dropExcluded.m_d();
      foreach (ButtonGroupElement buttonGroup in Enumerable.Where<XRibbonElement>((IEnumerable<XRibbonElement>) this.overflowElements, (Func<XRibbonElement, bool>) (x => x is ButtonGroupElement)))
        buttonGroup.m_d();
      this.overflowElements.Clear();
    }

    internal void UpdateOwner()
    {
      IRibbonItem owner = this.RibbonItem.Owner;
      if (owner == null)
        return;
      IRibbonControl ribbonControl = owner.RibbonControl;
      // Skips the update when the group is not visible or the owner has no control.
      if (ribbonControl == null || !this.IsVisible)
        return;
      ribbonControl.Update(false, true);
    }

    /// <summary>
    /// A quick access toolbar group button refreshes its tooltip directly; otherwise the tooltip is
    /// refreshed only when the group sits in the drop-down of an XRibbonGroupButton.
    /// </summary>
    internal void RefreshOwnerButton()
    {
      if (this.RibbonItem.Owner is RibbonQatGroupButton owner)
      {
        owner.XRibbonQatGroupButton.UpdateTooltip();
      }
      else
      {
        if (!(this.Parent is XRibbonDropDownPane parent) || !(parent.OwnerDropDown is XRibbonGroupButton))
          return;
        ((XRibbonGroupButton) parent.OwnerDropDown).UpdateToolTip();
      }
    }

    /// <summary>
    /// Handles only the GroupLabelText dynamic style, coloring it black when enabled and gray text
    /// when disabled; for any other name it returns false. The owner cast runs before the name
    /// check on every call.
    /// </summary>
    protected override bool UpdateStyle(DynamicStyle ds, Element te)
    {
      StyleColorSet colorSet = ((XStyleSet) ds.Owner).p_b.ColorSet;
      if (!(ds.Name == "GroupLabelText"))
        return false;
      ds.ForeColor = colorSet[this.IsEnabled ? StyleColor.Black : StyleColor.GrayText];
      return true;
    }

    internal void ApplyStyles(XStyleSet styleSet)
    {
      RibbonStyle ribbonStyle = styleSet.p_b;
      // Height is the content area constant, or its simplified variant, converted to device units
      // minus the vertical padding of the tab content and tab pages areas. For example, 100 with
      // paddings 4 and 2 gives 94.
      int contentHeight = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.ContentAreaHeight]);
      if (this.IsSimplifiedLayout)
        contentHeight = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SimplifiedContentAreaHeight]);
      contentHeight -= styleSet[XRibbonStyles.TabContentArea].Padding.Height;
      contentHeight -= styleSet[XRibbonStyles.TabPagesArea].Padding.Height;
      this.Height = contentHeight;
      this.Style = styleSet[XCommonStyles.SpreadContents];
      // Inside a popup pane the separator is hidden; elsewhere it is one logical pixel wide,
      // scaled for DPI.
      if (this.Parent is GroupPopupPane)
      {
        this.Separator.Visible = false;
      }
      else
      {
        this.Separator.Width = ((ISupportDpi) this.RibbonItem).LogicalToDeviceUnits(1);
        this.Separator.Style = styleSet[XGroupStyles.GroupSeparator];
        this.Separator.Visible = true;
      }
      ((Element) this.centerPane).Style = styleSet[XGroupStyles.CenterGroupPane];
      ((Element) this.ContentPanel).Style = styleSet[XGroupStyles.GroupContentArea];
      ((Element) this.captionArea).Style = styleSet[XGroupStyles.GroupCaptionArea];
      ((Element) this.label).Height = -1;
      ((Element) this.label).Style = styleSet[XGroupStyles.GroupLabelText];
      if (this.IsLabelShown)
        ((Element) this.LabelRow).Style = styleSet[XGroupStyles.GroupLabelArea];
      else
        ((Element) this.LabelRow).Style = styleSet[XGroupStyles.TrimmedLabelArea];
      // In simplified layout the caption area, and so the label and launcher, is hidden.
      if (this.IsSimplifiedLayout)
        ((Element) this.captionArea).Visible = false;
      else
        ((Element) this.captionArea).Visible = true;
      Size size = ribbonStyle.GlyphSet.GetSize(StyleGlyph.DialogLauncher);
      // The label row is made at least as tall as the launcher glyph plus its inner style, so the
      // launcher always fits.
      int num = styleSet[XGroupStyles.LauncherInner].InflateHeight(size.Height);
      ((Element) this.LabelRow).Height = Math.Max(((Element) this.LabelRow).Style.InflateHeight(styleSet.p), num);
      this.Launcher.ApplyStyle2(styleSet);
      // For example, a height of 94 and a label row of 20 give a ContentWidth of 74.
      this.ContentWidth = contentHeight - ((Element) this.LabelRow).Height;
      foreach (Element child in (ArrayList) ((Element) this.ContentPanel).Children)
      {
        if (child is XRibbonElement ribbonElement)
          ribbonElement.ApplyStyle2(styleSet);
      }
    }

    internal bool IsSimplifiedTabShown => this.OwnerTab != null && this.OwnerTab.GroupPanelVisible && this.RibbonOptions != null && this.RibbonOptions.p_as;

    /// <summary>
    /// Keeps the menu armed only while the group is hot, or disabled with the helper check true,
    /// and the pointer is within the caption area bounds; otherwise it disarms.
    /// </summary>
    internal void UpdatePressState(MouseEventArgs e)
    {
      if (!this.contextMenuArmed || (this.IsHot || !this.IsEnabled && RibbonUtil.m_o((Element) this)) && ((XView) this.HostControl).GetBounds((Element) this.captionArea).Contains(e.Location))
        return;
      this.contextMenuArmed = false;
    }

    internal void ArmContextMenu(MouseEventArgs e)
    {
      this.contextMenuArmed = true;
      // Checking right after arming means a press outside the caption area never stays armed.
      this.UpdatePressState(e);
    }

    internal void ShowContextMenu(MouseEventArgs e)
    {
      this.UpdatePressState(e);
      if (!this.contextMenuArmed)
        return;
      this.contextMenuArmed = false;
      if (!(this.RibbonItem.RibbonControl is C1Ribbon ribbonControl) || !ribbonControl.AllowContextMenu)
        return;
      bool isQatDropDown = false;
      // Searches all ancestors for a drop-down pane owned by a quick access toolbar group button.
      if (this.GetParentOfType(typeof (XRibbonDropDownPane)) is XRibbonDropDownPane parentOfType && parentOfType.OwnerDropDown is XRibbonQatGroupButton)
        isQatDropDown = true;
      ribbonControl.RibbonRoot.p_j.m_b(this.RibbonItem, isQatDropDown, false, this.HostControl.PointToScreen(e.Location), (XRibbonElement) null);
    }

    public override bool IsEnabled
    {
      get
      {
        bool enabled = base.IsEnabled;
        // The group also counts as disabled when its tab is disabled.
        if (enabled && this.RibbonItem is RibbonGroup ribbonItem && ribbonItem.Tab != null)
          enabled = ribbonItem.Tab.Enabled;
        return enabled;
      }
    }

    public override Element HitTest(Point pt)
    {
      // Outside design mode the base hit test is used.
      if (!this.IsInDesignMode())
        return base.HitTest(pt);
      if (!this.Visible || !this.Bounds.Contains(pt))
        return (Element) null;
      if (this.HasChildren)
      {
        // Children are tested in local coordinates, last child first. pt is a struct copy, and it
        // is shifted back afterwards because the final check compares it with Bounds in parent
        // coordinates.
        pt.Offset(-this.Bounds.X, -this.Bounds.Y);
        for (int index = ((ArrayList) this.Children).Count - 1; index >= 0; --index)
        {
          Element child = this.Children[index];
          if (child != null)
          {
            Element element = child.HitTest(pt);
            if (element != null)
              return element;
          }
        }
        pt.Offset(this.Bounds.X, this.Bounds.Y);
      }
      // The group itself is hit only inside its bounds shrunk by its margins.
      return !this.RenderStyle.MarginsRtl.Deflate(this.Bounds).Contains(pt) ? (Element) null : (Element) this;
    }

    protected override void OnStateChanged(Element.ElementFlags oldFlags)
    {
      base.OnStateChanged(oldFlags);
      bool isHot = this.IsHot;
      // Runs only when the hot flag actually changed.
      if (!(isHot ^ (oldFlags & Element.ElementFlags.HotState) == Element.ElementFlags.HotState))
        return;
      bool flag = false;
      // Rechecks hotness against the real cursor position, requiring the group to be visible,
      // enabled, in a live host that passes the handle check, and under the cursor within its
      // margin-shrunk bounds.
      if (this.HostControl is XView hostControl && this.IsVisible && this.IsEnabled && !hostControl.IsDisposed && RibbonTextHelper.m_x(hostControl.Handle) && this.RenderStyle.MarginsRtl.Deflate(hostControl.GetBounds((Element) this)).Contains(hostControl.PointToClient(Control.MousePosition)))
        flag = true;
      if (isHot != flag)
        this.SetFlags(Element.ElementFlags.HotState, flag, false);
      ((Element) this.centerPane).IsHot = flag;
      ((Element) this.captionArea).IsHot = flag;
      // Enter and leave events fire only when the final hot state differs from the old one, so a
      // change that the recheck undoes fires nothing.
      if (!(flag ^ (oldFlags & Element.ElementFlags.HotState) == Element.ElementFlags.HotState))
        return;
      if (flag)
        this.OnHotEntered();
      else
        this.OnHotLeft();
    }

    public override void OnMouseDown(MouseEventArgs e)
    {
      // Arming happens before the enabled check, so a disabled group can still open its context
      // menu.
      if (e.Button == MouseButtons.Right)
        this.ArmContextMenu(e);
      if (!this.IsEnabled || !this.IsHot)
        return;
      base.OnMouseDown(e);
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
      // A disabled group passes hotness to an element the helper returns. A group that is not hot
      // becomes hot without base handling, and only a hot group reaches base.OnMouseUp.
      if (!this.IsEnabled)
      {
        Element elementIfEnabled = RibbonUtil.m_n(this);
        if (elementIfEnabled != null)
          elementIfEnabled.IsHot = true;
      }
      else if (!this.IsHot)
        this.IsHot = true;
      else
        base.OnMouseUp(e);
      // The context menu is attempted on every right-button release, whichever branch ran above.
      if (e.Button != MouseButtons.Right)
        return;
      this.ShowContextMenu(e);
    }

    public override void Layout(Graphics g)
    {
      if (!this.IsDirty)
        return;
      base.Layout(g);
      int width = this.Width;
      int height = this.Height;
      // Only inside a popup pane, and only while the drop-down's flag is false, the popup bounds
      // are sized to the group plus 2 wide and 4 tall. For example, 120×94 gives 122×98.
      if (!(this.Parent is GroupPopupPane parent) || parent.OwnerDropDown.p_g.p_o)
        return;
      int boundsWidth = width + 2;
      int boundsHeight = height + 4;
      parent.OwnerDropDown.p_g.p_e.SetBounds(0, 0, boundsWidth, boundsHeight);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName
    {
      get
      {
        // Uses the tooltip form of the text and falls back to the item name when that form is null
        // or empty.
        return !string.IsNullOrEmpty(RibbonTextHelper.CreateTooltip(this.Text)) ? RibbonTextHelper.CreateTooltip(this.Text) : this.RibbonItem.Name;
      }
    }

    internal void OnHotEntered()
    {
      // Raises the mouse-enter event only when the item is a RibbonGroup.
      if (!(this.RibbonItem is RibbonGroup ribbonItem))
        return;
      ribbonItem.FireMouseEnter();
    }

    internal void OnHotLeft()
    {
      if (!(this.RibbonItem is RibbonGroup ribbonItem))
        return;
      ribbonItem.FireMouseLeave();
    }
  }
}
