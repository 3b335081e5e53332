/*
 * A tab popup pane whose dock panel holds an items row filling the space and a RibbonTabPanel
 * docked right. The tab panel is built from the owner's C1Ribbon root. Only the items row is
 * reported as an item list. ApplyStyle styles the pane, each group button or group in that row,
 * and the tab panel while it is visible.
 */
using C1.Framework;
using System.Windows.Forms;

namespace C1.Win.Ribbon
{
    internal class RibbonPaneContainer : XRibbonDropDownPane
    {
        private global::C1.Win.Ribbon.RibbonTabPanel tabPanel;
        private RowPanel itemsPanel;

        internal RibbonPaneContainer(RibbonTabDropDown owner)
            : base(owner)
        {
            DockPanel dockPanel = new DockPanel();
            this.OwnerItem = new RowPanel();
            dockPanel.AddChild(this.OwnerItem, DockStyle.Fill);
            base.Children.Add(dockPanel);
            // The as cast yields null for any ribbon control that is not a C1Ribbon, and the next
            // line then throws NullReferenceException.
            C1.Win.Ribbon.C1Ribbon c1Ribbon = owner.RibbonItem.RibbonControl as C1.Win.Ribbon.C1Ribbon;
            this.tabPanel = new global::C1.Win.Ribbon.RibbonTabPanel(c1Ribbon.RibbonRoot);
            dockPanel.AddChild(this.tabPanel, DockStyle.Right);
        }
        public RowPanel OwnerItem
        {
            get
            {
                return this.itemsPanel;
            }
            private set
            {
                this.itemsPanel = value;
            }
        }
        /// <summary>
        /// Only Items maps to a list; ExtraItems or any other type returns null.
        /// </summary>
        internal override ElementList GetItemList(global::C1.Win.Ribbon.ItemListType listType)
        {
            if (listType == global::C1.Win.Ribbon.ItemListType.Items)
            {
                return this.OwnerItem.Children;
            }
            return null;
        }
        internal override void ApplyStyle(XStyleSet styleSet)
        {
            base.Style = styleSet[XRibbonStyles.TabPopup];
            ElementList children = this.OwnerItem.Children;
            if (children != null)
            {
                for (int i = 0; i < children.Count; i++)
                {
                    // Group buttons are tested before groups; children of neither type are
                    // skipped.
                    XRibbonGroupButton xRibbonGroupButton = children[i] as XRibbonGroupButton;
                    if (xRibbonGroupButton != null)
                    {
                        xRibbonGroupButton.ApplyStyle(styleSet);
                    }
                    else
                    {
                        XRibbonGroup xRibbonGroup = children[i] as XRibbonGroup;
                        if (xRibbonGroup != null)
                        {
                            xRibbonGroup.ApplyStyles(styleSet);
                        }
                    }
                }
            }

            // A hidden tab panel is not styled.
            if (this.tabPanel.Visible)
            {
                this.tabPanel.m_a(styleSet);
            }
        }
    }
}
