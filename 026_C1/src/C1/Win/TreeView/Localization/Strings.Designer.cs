namespace C1.Win.TreeView.Localization {
    /// <summary>
    ///   复数本化字符串类，用于查找 C1TreeView 项目的本化字符串等。
    /// </summary>
    public static class Strings {
        private static global::System.Resources.ResourceManager _resourceMan;
        

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceMan;
            }
            set {
                _resourceMan = value;
            }
        }
        
        /// <summary>
        /// 返回用户界面的当前文化字符串
        /// </summary>
        public static System.Globalization.CultureInfo UICulture {
            get {
                return System.Globalization.CultureInfo.CurrentUICulture;
            }
        }

        /// <summary>
        ///   查找类似 Edit Expression of the {0} column. 的本地化字符串。
        /// </summary>
        public static string EditExpression {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Edit Expression of the {0} column.", (global::System.Globalization.CultureInfo)null);
            }
        }
        
        /// <summary>
        ///   查找类似 Select All 的本地化字符串。
        /// </summary>
        public static string SelectAll {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Select All", (global::System.Globalization.CultureInfo)null);
            }
        }
        
        /// <summary>
        ///   查找类似 Unselect All 的本地化字符串。
        /// </summary>
        public static string UnselectAll {
            get {
                return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Unselect All", (global::System.Globalization.CultureInfo)null);
            }
        }

        /// <summary>
        ///   错误消息的本地化字符串。
        /// </summary>
        public static class Errors {
            /// <summary>
            ///   查找类似 Cannot find 'C1TreeView' node in Xml document. 的本地化字符串。
            /// </summary>
            public static string NoTreeViewInXml {
                get {
                    return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Cannot find 'C1TreeView' node in Xml document.", (global::System.Globalization.CultureInfo)null);
                }
            }
            
            /// <summary>
            ///   查找类似 The Name property of the expression column cannot be empty. 的本地化字符串。
            /// </summary>
            public static string InvalidExpressionColumnName {
                get {
                    return global::C1.Win.Localization.StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "The Name property of the expression column cannot be empty.", (global::System.Globalization.CultureInfo)null);
                }
            }
        }
    }
}
