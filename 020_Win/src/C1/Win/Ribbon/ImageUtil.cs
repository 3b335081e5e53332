using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace C1.Win.Ribbon
{
    /// <summary>
    /// Utility class for ribbon-related images. 
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class ImageUtil
    {
        #region Private data and methods

        /// <summary>
        /// Resource name prefix, up to and including the dot. It is found on the first lookup and
        /// then used to build names directly.
        /// </summary>
        private static string ns;
        /// <summary>
        /// Cache of cropped icons, one per item, filled on demand. It has no lock, so it is meant
        /// to be reached from the UI thread only.
        /// </summary>
        private static Dictionary<MiscImageItem, System.Drawing.Image> images = new Dictionary<MiscImageItem, System.Drawing.Image>();
        private static Image miscImages;
        private static int miscCount;

        /// <summary>
        /// The numeric order must match the order of the icons in MiscImages.png. The number of
        /// names sets how many equal parts the strip is cut into, so adding or reordering an entry
        /// moves every icon.
        /// </summary>
        private enum MiscImageItem
        {
            AddLauncher = 0,
            AddToHotItems = 1,
            AddToQat = 2,
            AutomaticColor,
            CopyAction,
            CutAction,
            DefaultImage,
            DeleteAction,
            FloatieActions,
            FloatieColor,
            FloatieImage,
            FloatieLocalize,
            FloatieMisc,
            FloatieText,
            ItemVisibility,
            LoadTemplate,
            MoreColors,
            PasteAction,
            RemoveFromHotItems,
            RemoveFromQat,
            RemoveLauncher,
            RibbonButton,
            RibbonCheckBox,
            RibbonColorPicker,
            RibbonComboBox,
            RibbonContextualTabGroup,
            RibbonControlHost,
            RibbonDatePicker,
            RibbonGallery,
            RibbonGroup,
            RibbonLabel,
            RibbonMenu,
            RibbonNumericBox,
            RibbonProgressBar,
            RibbonRadioButton,
            RibbonSeparator,
            RibbonSplitButton,
            RibbonTab,
            RibbonTextBox,
            RibbonTimePicker,
            RibbonToggleButton,
            RibbonToggleGroup,
            RibbonToolBar,
            RibbonTrackBar,
            SaveTemplate
        }

        /// <summary>
        /// Finds the first manifest resource whose name ends with "." plus resname, ignoring case,
        /// and stores the prefix in front of it. Returns null if nothing matches.
        /// </summary>
        private static Stream OpenResFile(Assembly asm, string resname)
        {
            resname = '.' + resname;
            string[] resnames = asm.GetManifestResourceNames();
            Stream res = null;
            for (int i = 0; i < resnames.Length; i++)
            {
                string resim = resnames[i];
                if (resim.EndsWith(resname, StringComparison.OrdinalIgnoreCase))
                {
                    // For example, a resource named "A.B.Img.png" looked up as "Img.png" leaves ns
                    // as "A.B.".
                    ns = resim.Substring(0, resim.Length - resname.Length + 1);
                    res = asm.GetManifestResourceStream(resim);
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// After the prefix is known, lookups use the exact name. That match is case-sensitive,
        /// unlike the first search.
        /// </summary>
        private static Stream OpenResFile(string resname)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            if (ns == null)
                return OpenResFile(asm, resname);
            return asm.GetManifestResourceStream(ns + resname);
        }

        #endregion Private data and methods

        #region Public data

        public static readonly Cursor DragMoveCursor;
        public static readonly Image GroupGlyph;
        public static readonly Image DefaultLargeImage;

        #endregion Public data

        #region Internal data

        internal static readonly Image appMenuArrow;
        internal static readonly Image appMenuBackArrow;
        internal static readonly Image appMenuBackArrowDark;

        #endregion Internal data

        /// <summary>
        /// Loads the cursor and fixed images once per type. A missing resource would make the null
        /// stream fail here and the whole type would be unusable.
        /// </summary>
        static ImageUtil()
        {
            DragMoveCursor = LoadCursor("DragMove.cur");
            GroupGlyph = LoadImage("GroupGlyph.png");
            DefaultLargeImage = LoadImage("OtherOptions.png");

            appMenuArrow = LoadImage("AppMenuArrow.png");
            appMenuBackArrow = LoadImage("AppMenuBackArrow.png");
            appMenuBackArrowDark = LoadImage("AppMenuBackArrow_Dark.png");
        }

        #region Internal methods

        internal static Cursor LoadCursor(string resname)
        {
            return new Cursor(OpenResFile(resname));
        }

        internal static Image LoadImage(string resname)
        {
            return Image.FromStream(OpenResFile(resname));
        }

        #endregion Internal methods

        #region Public properties

        /// <summary>
        /// Get the standard "somewhere in a Ribbon where a left-hand side icon should appear".
        /// </summary>
        public static System.Drawing.Image AddLauncher
        {
            get
            {
                return GetMiscImage(MiscImageItem.AddLauncher);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Add to hot items".
        /// </summary>
        public static System.Drawing.Image AddToHotItems
        {
            get
            {
                return GetMiscImage(MiscImageItem.AddToHotItems);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Add to Quick Access Toolbar".
        /// </summary>
        public static System.Drawing.Image AddToQat
        {
            get
            {
                return GetMiscImage(MiscImageItem.AddToQat);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Automatic Color".
        /// </summary>
        internal static System.Drawing.Image AutomaticColorImage
        {
            get
            {
                return GetMiscImage(MiscImageItem.AutomaticColor);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Copy".
        /// </summary>
        public static System.Drawing.Image CopyAction
        {
            get
            {
                return GetMiscImage(MiscImageItem.CopyAction);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Cut".
        /// </summary>
        public static System.Drawing.Image CutAction
        {
            get
            {
                return GetMiscImage(MiscImageItem.CutAction);
            }
        }

        /// <summary>
        /// Gets the standard icon for a general purpose Image.
        /// </summary>
        public static System.Drawing.Image DefaultImage
        {
            get
            {
                return GetMiscImage(MiscImageItem.DefaultImage);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Delete".
        /// </summary>
        public static System.Drawing.Image DeleteAction
        {
            get
            {
                return GetMiscImage(MiscImageItem.DeleteAction);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Actions".
        /// </summary>
        public static System.Drawing.Image FloatieActions
        {
            get
            {
                return GetMiscImage(MiscImageItem.FloatieActions);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Color".
        /// </summary>
        public static System.Drawing.Image FloatieColor
        {
            get
            {
                return GetMiscImage(MiscImageItem.FloatieColor);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Image".
        /// </summary>
        public static System.Drawing.Image FloatieImage
        {
            get
            {
                return GetMiscImage(MiscImageItem.FloatieImage);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Localize".
        /// </summary>
        internal static System.Drawing.Image FloatieLocalizeImage
        {
            get
            {
                return GetMiscImage(MiscImageItem.FloatieLocalize);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Miscellaneous".
        /// </summary>
        public static System.Drawing.Image FloatieMisc
        {
            get
            {
                return GetMiscImage(MiscImageItem.FloatieMisc);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Text".
        /// </summary>
        public static System.Drawing.Image FloatieText
        {
            get
            {
                return GetMiscImage(MiscImageItem.FloatieText);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Item Visibility".
        /// </summary>
        public static System.Drawing.Image ItemVisibility
        {
            get
            {
                return GetMiscImage(MiscImageItem.ItemVisibility);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Load Template".
        /// </summary>
        public static System.Drawing.Image LoadTemplate
        {
            get
            {
                return GetMiscImage(MiscImageItem.LoadTemplate);
            }
        }

        /// <summary>
        /// Gets the standard icon for "More Colors...".
        /// </summary>
        internal static System.Drawing.Image MoreColorsImage
        {
            get
            {
                return GetMiscImage(MiscImageItem.MoreColors);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Paste".
        /// </summary>
        public static System.Drawing.Image PasteAction
        {
            get
            {
                return GetMiscImage(MiscImageItem.PasteAction);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Remove from hot items".
        /// </summary>
        public static System.Drawing.Image RemoveFromHotItems
        {
            get
            {
                return GetMiscImage(MiscImageItem.RemoveFromHotItems);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Remove from Quick Access Toolbar".
        /// </summary>
        public static System.Drawing.Image RemoveFromQat
        {
            get
            {
                return GetMiscImage(MiscImageItem.RemoveFromQat);
            }
        }

        /// <summary>
        /// Gets the standard icon to indicate that a left-hand side icon should not appear.
        /// </summary>
        public static System.Drawing.Image RemoveLauncher
        {
            get
            {
                return GetMiscImage(MiscImageItem.RemoveLauncher);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon button.
        /// </summary>
        public static System.Drawing.Image RibbonButton
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonButton);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon check box.
        /// </summary>
        public static System.Drawing.Image RibbonCheckBox
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonCheckBox);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon radio button.
        /// </summary>
        public static System.Drawing.Image RibbonRadioButton
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonRadioButton);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon color picker.
        /// </summary>
        public static System.Drawing.Image RibbonColorPicker
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonColorPicker);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon combo box.
        /// </summary>
        public static System.Drawing.Image RibbonComboBox
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonComboBox);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon contextual tab group.
        /// </summary>
        public static System.Drawing.Image RibbonContextualTabGroup
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonContextualTabGroup);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon control host.
        /// </summary>
        public static System.Drawing.Image RibbonControlHost
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonControlHost);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon date picker.
        /// </summary>
        public static System.Drawing.Image RibbonDatePicker
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonDatePicker);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon gallery.
        /// </summary>
        public static System.Drawing.Image RibbonGallery
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonGallery);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon group.
        /// </summary>
        public static System.Drawing.Image RibbonGroup
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonGroup);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon label element.
        /// </summary>
        public static System.Drawing.Image RibbonLabel
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonLabel);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon menu.
        /// </summary>
        public static System.Drawing.Image RibbonMenu
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonMenu);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon numeric box.
        /// </summary>
        public static System.Drawing.Image RibbonNumericBox
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonNumericBox);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon progress bar.
        /// </summary>
        public static System.Drawing.Image RibbonProgressBar
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonProgressBar);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon separator.
        /// </summary>
        public static System.Drawing.Image RibbonSeparator
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonSeparator);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon split button.
        /// </summary>
        public static System.Drawing.Image RibbonSplitButton
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonSplitButton);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon tab.
        /// </summary>
        public static System.Drawing.Image RibbonTab
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonTab);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon text box.
        /// </summary>
        public static System.Drawing.Image RibbonTextBox
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonTextBox);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon time picker.
        /// </summary>
        public static System.Drawing.Image RibbonTimePicker
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonTimePicker);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon toggle button.
        /// </summary>
        public static System.Drawing.Image RibbonToggleButton
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonToggleButton);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon toggle group.
        /// </summary>
        public static System.Drawing.Image RibbonToggleGroup
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonToggleGroup);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon tool bar.
        /// </summary>
        public static System.Drawing.Image RibbonToolBar
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonToolBar);
            }
        }

        /// <summary>
        /// Gets a default image that mimics a Ribbon track bar.
        /// </summary>
        public static System.Drawing.Image RibbonTrackBar
        {
            get
            {
                return GetMiscImage(MiscImageItem.RibbonTrackBar);
            }
        }

        /// <summary>
        /// Gets the standard icon for "Save Template".
        /// </summary>
        public static System.Drawing.Image SaveTemplate
        {
            get
            {
                return GetMiscImage(MiscImageItem.SaveTemplate);
            }
        }

        #endregion Public properties

        #region Private properties and methods

        /// <summary>
        /// Loads the icon strip and counts the enum entries on first use, then crops the item's
        /// part and caches it. Every call for an item returns the same Image instance, so callers
        /// must not dispose it.
        /// </summary>
        private static Image GetMiscImage(MiscImageItem item)
        {
            Image image;

            if (!images.TryGetValue(item, out image))
            {
                if (miscImages == null)
                {
                    miscImages = ImageUtil.LoadImage("MiscImages.png");
                    miscCount = Enum.GetNames(typeof(MiscImageItem)).Length;
                }

                image = miscImages.Crop((int)item, miscCount);
                images.Add(item, image);
            }

            return image;
        }

        #endregion Private properties and methods
    }
}
