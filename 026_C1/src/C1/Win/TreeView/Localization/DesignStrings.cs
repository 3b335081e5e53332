/*
 * Localized text for the tree view's design-time verbs, confirmation dialogs and default item,
 * node and column names. Each string property calls StringsManager.GetString with three things:
 * the getter's own MethodInfo, the English text also shown in its summary, and a null culture.
 * Nothing is cached between calls. ResourceManager and UICulture keep separate static state: a
 * manager assigned from outside and a culture captured on first read.
 */
namespace C1.Win.TreeView.Localization {
    /// <summary>
    ///   设计器使用的本地化字符串。
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public static class DesignStrings {
        /// <summary>
        /// Null until a caller assigns ResourceManager; this class never creates one itself.
        /// </summary>
        private static global::System.Resources.ResourceManager _rm;
        /// <summary>
        /// Set on the first UICulture read and never cleared or reassigned here. A later change to
        /// CultureInfo.CurrentUICulture is therefore not seen after that first read.
        /// </summary>
        private static global::System.Globalization.CultureInfo _ci;

        /// <summary>
        ///   返回此类使用的 ResourceManager 实例。
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _rm;
            }
            set {
                _rm = value;
            }
        }

        /// <summary>
        /// 返回用户界面的当前文化
        /// </summary>
        public static System.Globalization.CultureInfo UICulture {
            get {
                // Lazy capture: only the first read copies the current UI culture, and every later
                // read returns that same instance.
                if (_ci == null) {
                    _ci = System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _ci;
            }
        }

        /// <summary>
        ///   查找类似 About {0} 的本地化字符串。
        /// </summary>
        public static string StrAboutVerbCaption {
            get {
                // Inside a getter, GetCurrentMethod yields that accessor, here
                // get_StrAboutVerbCaption, so each property passes its own MethodInfo. The
                // returned text keeps a {0} placeholder for a caller to format.
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "About {0}", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Edit items... 的本地化字符串。
        /// </summary>
        public static string EditItems {
            get {
                // The ellipsis is part of the text itself, as it is for EditNodes and EditColumns.
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Edit items...", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 New item 的本地化字符串。
        /// </summary>
        public static string NewItem {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "New item", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Edit Nodes... 的本地化字符串。
        /// </summary>
        public static string EditNodes {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Edit Nodes...", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Edit Columns... 的本地化字符串。
        /// </summary>
        public static string EditColumns {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Edit Columns...", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 New Column 的本地化字符串。
        /// </summary>
        public static string NewColName {
            get {
                // The property name and the English text need not match: NewColName returns text
                // for "New Column". Renaming a property changes the MethodInfo passed but leaves
                // the text unchanged.
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "New Column", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 New node 的本地化字符串。
        /// </summary>
        public static string NewNodeName {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "New node", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Field name 的本地化字符串。
        /// </summary>
        public static string FieldNameColumnName {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Field name", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Node will be removed. 的本地化字符串。
        /// </summary>
        public static string RemoveFieldDialogCaption {
            get {
                // Despite "Field" in its name, this caption and RemoveFieldDialogText below speak
                // of removing a node. The two read as the caption and body of one confirmation.
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Node will be removed.", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Do you want to remove this node? 的本地化字符串。
        /// </summary>
        public static string RemoveFieldDialogText {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Do you want to remove this node?", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Images will be removed. 的本地化字符串。
        /// </summary>
        public static string RemoveImagesDialogCaption {
            get {
                // Caption and body of the image-removal confirmation, split across two properties
                // in the same way as the node pair above.
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Images will be removed.", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Do you want to remove images from ImageList? 的本地化字符串。
        /// </summary>
        public static string RemoveImagesDialogText {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Do you want to remove images from ImageList?", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Check All Nodes. 的本地化字符串。
        /// </summary>
        public static string CheckAll {
            get {
                // The trailing period belongs to the returned text, both here and in UncheckAll.
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Check All Nodes.", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   查找类似 Uncheck All Nodes. 的本地化字符串。
        /// </summary>
        public static string UncheckAll {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Uncheck All Nodes.", (global::System.Globalization.CultureInfo)null);
            }
        }
    }
}
