/*
 * Stores an item's images as sized bitmap icons in an icon set held on the shared item. The small
 * and large image properties read and replace entries in that set by size. The constructor and
 * default-icon setup add entries, and XML loading clears the set and rebuilds it from index, key
 * and image attributes before reading an optional nested iconSet node. Saving writes the image
 * flags and hands the set to its own writer. The dark-background check picks a style brush from
 * where the element sits and falls back to the theme's darkness.
 */
using C1.Framework;
using C1.Win.Ribbon.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

namespace C1.Win.Ribbon
{
    /// <summary>
    /// An element of the <see cref="C1Ribbon"/> control with the capability to display
    /// associated images.
    /// </summary>
    public abstract class RibbonIconItem : RibbonItem, IDarkBackgroundAware
    {
        #region ** constructors

        /// <summary>
        /// The large icon is added before the small one, and a null image is skipped, so passing
        /// two nulls leaves the icon set as it was.
        /// </summary>
        protected RibbonIconItem(Image smallImage, Image largeImage)
        {
            if (largeImage != null)
            {
                var l = new C1BitmapIcon
                {
                    Source = largeImage,
                    Size = RibbonConst.Ribbon_LargeImageSize
                };
                IconSet.Add(l);
            }

            if (smallImage != null)
            {
                var s = new C1BitmapIcon
                {
                    Source = smallImage,
                    Size = RibbonConst.Ribbon_SmallImageSize
                };
                IconSet.Add(s);
            }
        }

        #endregion

        #region ** serialization
        /// <summary>
        /// Reads the flags first, then clears IconSet, so icons added by the constructor or an
        /// earlier load are discarded and rebuilt only from this node.
        /// </summary>
        internal void LoadXmlAttributes(XmlNode ownerNode)
        {
            FlipImageRtl = XmlUtil.Read(ownerNode, "flipImageRtl", false);
            AllowImageScaling = XmlUtil.Read(ownerNode, "allowImageScaling", true);
            // A missing or empty attribute means Automatic; any other text goes to Enum.Parse,
            // which throws if it names no TextImageRelation member.
            string str = XmlUtil.Read(ownerNode, "textImageRelation", string.Empty);
            if (str.Length > 0)
                TextImageRelation = (TextImageRelation)Enum.Parse(typeof(TextImageRelation), str);
            else
                TextImageRelation = TextImageRelation.Automatic;
            IconSet.Clear();
            C1BitmapIcon s = new C1BitmapIcon
            {
                ImageIndex = XmlUtil.Read(ownerNode, "smallImageIndex", -1),
                ImageKey = XmlUtil.Read(ownerNode, "smallImageKey", string.Empty),
                Source = XmlUtil.ReadImage(ownerNode, "image"),
                Size = new Size(16, 16)
            };
            // The icon is bound to the ribbon's small image list only when an index or key was
            // read. It is kept if it is bound or has an inline image: smallImageIndex="3" with no
            // image keeps it, and no index, key or image drops it.
            var flag = s.ImageIndex != -1 || !string.IsNullOrEmpty(s.ImageKey);
            if (flag)
                s.ImageList = Ribbon.SmallImageList;
            if (flag || s.Source != null)
                IconSet.Add(s);
            C1BitmapIcon l = new C1BitmapIcon
            {
                ImageIndex = XmlUtil.Read(ownerNode, "largeImageIndex", -1),
                ImageKey = XmlUtil.Read(ownerNode, "largeImageKey", string.Empty),
                Source = XmlUtil.ReadImage(ownerNode, "largeImage"),
                Size = new Size(32, 32)
            };
            // The flag is reused through an assignment inside the condition, so from here on it
            // describes only the large icon.
            if (flag = (l.ImageIndex != -1 || !string.IsNullOrEmpty(l.ImageKey)))
                l.ImageList = Ribbon.LargeImageList;
            if (flag || l.Source != null)
            {
                IconSet.Add(l);
            }
            // The nested iconSet element is read only after both attribute-derived icons have been
            // added to the set.
            XmlNode iconSetNode = ownerNode.SelectSingleNode("iconSet");
            if (iconSetNode != null)
                IconSet.ReadXml(iconSetNode);
        }

        /// <summary>
        /// Icons are written only through IconSet.WriteXml and never as the small or large index,
        /// key or image attributes that the load method also accepts.
        /// </summary>
        internal void SaveXmlAttributes(XmlWriter writer)
        {
            XmlUtil.Write(writer, "flipImageRtl", FlipImageRtl, false);
            XmlUtil.Write(writer, "allowImageScaling", AllowImageScaling, true);
            // The attribute is omitted for Automatic, which matches the value the load method
            // assumes when it is absent.
            if (TextImageRelation != TextImageRelation.Automatic)
                writer.WriteAttributeString("textImageRelation", TextImageRelation.ToString());
            IconSet.WriteXml(writer, "");
        }
        #endregion

        #region ** properties
        /// <summary>
        /// Indicates if the image should be flipped horizontally in RightToLeft mode.
        /// </summary>
        [C1Category("Appearance"), C1Description("RibbonItem.FlipImageRtl", "Indicates if the image should be flipped horizontally in RightToLeft mode.")]
        [DefaultValue(false)]
        public virtual bool FlipImageRtl
        {
            get
            {
                // The value lives on SharedItem rather than on this instance, as do the other
                // properties here.
                return SharedItem.m_FlipImageRtl;
            }
            set
            {
                // Setting the same value does nothing, and the ribbon is refreshed only when the
                // item is attached to a control.
                if (FlipImageRtl != value)
                {
                    SharedItem.m_FlipImageRtl = value;
                    if (RibbonControl != null)
                        RibbonControl.Update(true, false);
                }
            }
        }

        /// <summary>
        /// Indicates if the image can be scaled in high-resolution applications.
        /// </summary>
        [C1Category("Appearance"), C1Description("RibbonItem.AllowImageScaling", "Indicates if the image can be scaled in high-resolution applications.")]
        [DefaultValue(true)]
        public virtual bool AllowImageScaling
        {
            get
            {
                return SharedItem.m_AllowImageScaling;
            }
            set
            {
                if (AllowImageScaling != value)
                {
                    SharedItem.m_AllowImageScaling = value;
                    if (RibbonControl != null)
                        RibbonControl.Update(true, false);
                }
            }
        }

        /// <summary>
        /// Specifies the position of text and image relative to each other.
        /// </summary>
        [C1Category("Appearance"), C1Description("RibbonItem.TextImageRelation", "Specifies the position of text and image relative to each other.")]
        [DefaultValue(TextImageRelation.Automatic)]
        public virtual TextImageRelation TextImageRelation
        {
            get
            {
                return SharedItem.m_TextImageRelation;
            }
            set
            {
                // The new value is silently ignored unless both element checks pass, and unlike
                // the other setters this one triggers no ribbon update.
                if (XRibbonElement.SupportsImageProperty() && XRibbonElement.IsChangeImagePropertyEnabled())
                    SharedItem.m_TextImageRelation = value;
            }
        }

        /// <summary>
        /// Gets the icon set.
        /// </summary>
        [C1Category("Appearance"), C1Description("RibbonItem.IconSet", "Gets the icon set.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("C1.Win.Ribbon.Design.IconSetEditor", typeof(UITypeEditor))]
        public IconSet IconSet
        {
            get
            {
                // There is no setter, so callers and the designer edit the returned set in place.
                return SharedItem.m_IconSet;
            }
        }

        /// <summary>
        /// Gets or sets large image associated with the <see cref="RibbonIconItem"/>.
        /// </summary>
        /// <remarks>
        /// This property returns the <see cref="C1BitmapIcon.Source"/> value of an icon with the large image size
        /// in the <see cref="IconSet"/> collection.
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Image LargeImage
        {
            get
            {
                // Returns null when no icon has the large size or when the entry at that size is
                // not a bitmap icon.
                return GetImageFromIconSet(RibbonConst.Ribbon_LargeImageSize);
            }
            set
            {
                // This setter needs both element checks, while SmallImage's setter checks only
                // SupportsImageProperty.
                if (XRibbonElement.SupportsImageProperty() && XRibbonElement.IsChangeImagePropertyEnabled())
                    UpdateIconSetFromImage(value, RibbonConst.Ribbon_LargeImageSize);
            }
        }

        /// <summary>
        /// Gets or sets small image associated with the <see cref="RibbonIconItem"/>.
        /// </summary>
        /// <remarks>
        /// This property returns the <see cref="C1BitmapIcon.Source"/> value of an icon with the small image size
        /// in the <see cref="IconSet"/> collection.
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Image SmallImage
        {
            get
            {
                return GetImageFromIconSet(RibbonConst.Ribbon_SmallImageSize);
            }
            set
            {
                if (XRibbonElement.SupportsImageProperty())
                    UpdateIconSetFromImage(value, RibbonConst.Ribbon_SmallImageSize);
            }
        }

        #endregion

        #region ** IDarkBackgroundAware Members

        bool IDarkBackgroundAware.IsDarkBackground()
        {
            // In a backstage view, the answer depends only on whether the item is in the left or
            // left-bottom pane; the style is not consulted.
            if (ItemOwner is C1BackstageView bv)
            {
                return bv.LeftPaneItems.Contains(this) || bv.LeftBottomPaneItems.Contains(this);
            }

            // With no attached control or no style, the background is treated as light.
            var curStyle = RibbonControl?.RibbonStyle;
            if (curStyle == null)
                return false;

            IBrushProvider backBrush = null;
            // The branches are tested in order and the first match wins, so an item in a color
            // palette uses the popup brush even if it is also in a group or tab.
            if (XRibbonElement.IsInColorPalette)
                backBrush = curStyle.BrushSet.GetBrush(StyleBrush.GroupPopupBackground);
            else if (XRibbonElement.IsInTab || XRibbonElement.IsInDropDown || (XRibbonElement.IsInGroup && !XRibbonElement.IsInGroupOverflow))
                backBrush = curStyle.BrushSet.GetBrush(StyleBrush.TabBackground2);
            else if (XRibbonElement.IsInStatusBar)
                backBrush = curStyle.BrushSet.GetBrush(StyleBrush.StatusBar);
            else if (XRibbonElement.IsInConfigToolBar)
                backBrush = curStyle.BrushSet.GetBrush(StyleBrush.ConfigToolBarBackground);
            else if (XRibbonElement.IsHostedInQAT)
                backBrush = curStyle.BrushSet.GetBrush(StyleBrush.ConfigToolBarBackground);
            else if (XRibbonElement.IsInApplicationMenu || XRibbonElement.IsInZoomControl || XRibbonElement.IsInContextMenu || XRibbonElement.IsInDropDownMenu || XRibbonElement.IsInLaunchButtonPopup)
                backBrush = curStyle.ColorSet.GetColor(StyleColor.DropDownBackground);

            // When no placement matched, or the style has no brush for it, the theme's own dark
            // flag decides.
            if (backBrush == null)
                return curStyle.IsDarkTheme;

            // Otherwise the background is dark exactly when the brush color is not a light color.
            return !RibbonTextHelper.IsLightColor(backBrush.GetBrushColor());
        }


        #endregion

        /// <summary>
        /// Removes any icon of the same size and then adds the new one, so setting an image
        /// replaces rather than duplicates. A null image only removes: setting SmallImage to null
        /// leaves the large icon in place.
        /// </summary>
        private void UpdateIconSetFromImage(Image img, Size size)
        {
            // remove icon first
            if (IconSet.Contains(size))
                IconSet.Remove(size);
            if (img != null)
            {
                var icon = new C1BitmapIcon
                {
                    Source = img,
                    Size = size
                };
                IconSet.Add(icon);
            }
        }

        private Image GetImageFromIconSet(Size size)
        {
            // The size must be present and its entry must be a C1BitmapIcon; any other icon type
            // yields null.
            if (IconSet.Contains(size) && IconSet[size] is C1BitmapIcon icon)
                return icon.Source;
            return null;
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void InitializeNew(RibbonItemCollection collection)
        {
            // A newly created item receives a default placeholder icon chosen by the collection it
            // is being created in.
            AddDefaultIcons(collection);
        }

        internal void AddDefaultIcons(RibbonItemCollection collection)
        {
            // Without a collection no default icon is added.
            if (collection == null)
                return;
            C1BitmapIcon icon = new C1BitmapIcon();
            var itemOwner = collection.Owner;
            // Items in a backstage list of an application menu, and items whose owner sits
            // directly in an application menu without being a list item, get a large default icon
            // instead. In that case the method returns without adding a small one.
            if (itemOwner != null)
            {
                //Backstage
                if (((itemOwner is RibbonApplicationMenu) && (collection.ListType == ListType.Backstage)) ||
                    (!(itemOwner is RibbonListItem) && itemOwner.Owner is RibbonApplicationMenu))
                {
                    icon.Key = "DefaultLargeImage";
                    icon.ImageList = "DefaultLargeImage";
                    icon.Size = RibbonConst.Ribbon_LargeImageSize;

                    // Any existing icon of the large size is replaced, so repeated initialization
                    // still leaves a single default there.
                    if (IconSet.Contains(icon.Size))
                        IconSet.Remove(icon.Size);
                    IconSet.Add(icon);
                    return;
                }
            }

            // Every other placement, including an owner-less collection, gets only the small
            // default icon, replacing any icon of that size.
            icon.Key = "DefaultImage";
            icon.ImageList = "DefaultImage";
            icon.Size = RibbonConst.Ribbon_SmallImageSize;
            if (IconSet.Contains(icon.Size))
                IconSet.Remove(icon.Size);
            IconSet.Add(icon);
        }
    }
}
