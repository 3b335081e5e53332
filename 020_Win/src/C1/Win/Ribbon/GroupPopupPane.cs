/*
 * Hosts a ribbon group inside a popup pane, treating the pane's first child as that group. It
 * reports its own children as the item list, styles itself with the group popup style and then
 * styles the group, and takes its UI Automation name and single automation child from the group.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using C1.Framework;
using C1.Win.Accessibility;
using System.Collections.Generic;
using C1.Win.Accessibility.Items;

namespace C1.Win.Ribbon
{
    internal class GroupPopupPane : XRibbonDropDownPane, ISupportUiaContainer
    {
        // Constructors.
        internal GroupPopupPane(XRibbonDropDownBase form)
            : base(form)
        {
        }

        // Overriden methods.
        internal override ElementList GetItemList(ItemListType listType)
        {
            // Only Items is supported and maps to the pane's own children; any other type returns
            // null.
            switch (listType)
            {
            case ItemListType.Items:
                return Children;
            default:
                return null;
            }
        }

        internal override void ApplyStyle(XStyleSet styleSheet)
        {
            Style = styleSheet[XRibbonStyles.GroupPopup];
            // Only the first child is styled, and only when it is an XRibbonGroup.
            XRibbonGroup g = Children[0] as XRibbonGroup;
            if (g != null)
                g.ApplyStyles(styleSheet);
        }
        #region ISupportUiaContainer

        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem owner)
        {
            List<UiaItem> list = new List<UiaItem>();
            var g = Children[0] as XRibbonGroup;

            // The single automation child wraps the first child together with its OwnerGroup.
            list.Add(new UiaGroup(g, g.OwnerGroup, owner, null, null, null, g));
            return list;
        }

        #endregion

        /// <summary>
        /// Hidden from designers, code editors and serialization; returns the first child group's
        /// name when there is one, otherwise the base name.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string UiaName
        {
            get
            {
                XRibbonGroup g = Children[0] as XRibbonGroup;
                if (g != null)
                    return g.UiaName;
                return base.UiaName;
            }
        }
    }
}
