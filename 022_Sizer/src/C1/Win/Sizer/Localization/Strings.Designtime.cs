using System.Reflection;

namespace C1.Win.Sizer.Localization
{
    using System;
    using System.Globalization;
    using System.Resources;
    using C1.Win.Localization;
    using System.ComponentModel;

    /// <summary>
    /// Provides design-time resources for the C1.Win.Sizer library.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class DesignStrings
    {
        /// <summary>
        /// Backing field for UICulture; stays null until UICulture is first read.
        /// </summary>
        private static System.Globalization.CultureInfo _culture;

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Returns the CultureInfo used to format user messages, 
        /// overrides the current thread CurrentUICulture value.
        /// </summary>
        public static System.Globalization.CultureInfo UICulture
        {
            get
            {
                // Captured on the first read and then kept. A later change to the thread's
                // CurrentUICulture does not reach this value, unlike Strings.UICulture, which
                // reads it on every call.
                if (_culture == null)
                {
                    _culture = System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _culture;
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Add controls to the panel, then right-click the panel and select Auto Grid to create and activate the grid layout."
        /// </summary>
        public static string DesignTimeMessage
        {
            get
            {
                // Each getter passes its own MethodBase, which carries the property name and its
                // declaring class, together with the English fallback text. Renaming a property or
                // moving it into another nested class changes what StringsManager receives, so
                // every entry here depends on these names staying put.
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add controls to the panel, then right-click the panel and select Auto Grid to create and activate the grid layout.", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Are you sure you want to clear the whole grid?".
        /// </summary>
        public static string ConfirmClearGrid
        {
            get
            {
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Are you sure you want to clear the whole grid?", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "About {0}".
        /// </summary>
        public static string AboutSizer
        {
            get
            {
                // "{0}" is a composite-format placeholder. Callers must format this with one
                // argument, and every translation has to keep exactly that placeholder or the
                // format call throws.
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "About {0}", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Auto Grid".
        /// </summary>
        public static string AutoGrid
        {
            get
            {
                // Must match the command named in DesignTimeMessage, which tells the user to
                // select Auto Grid. Change both texts together.
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Auto Grid", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Clear Grid".
        /// </summary>
        public static string ClearGrid
        {
            get
            {
                // Pairs with ConfirmClearGrid, the question asked for this command; a translation
                // should keep the two recognizably about the same action.
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Clear Grid", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Edit Grid...".
        /// </summary>
        public static string EditGrid
        {
            get
            {
                // The trailing "..." marks a command that opens a dialog. Translations should keep
                // it, as for EditGradient.
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit Grid...", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Edit Gradient...".
        /// </summary>
        public static string EditGradient
        {
            get
            {
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Edit Gradient...", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Splitter".
        /// </summary>
        public static string Splitter
        {
            get
            {
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Splitter", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Fixed Size".
        /// </summary>
        public static string FixedSize
        {
            get
            {
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Fixed Size", null);
            }
        }

        /// <summary>
        /// Provides resources for the Blend errors.
        /// </summary>
        public static class BlendErrors
        {
            /// <summary>
            /// Looks up a localized string similar to "Invalid Blend string: format is 'p1,f1;p2,f2;...' where p are positions and f are factors between 0 and 1."
            /// </summary>
            public static string BadFormat
            {
                get
                {
                    // Together these messages state the rules a Blend string must meet. It is made
                    // of "p,f" pairs separated by ";", with each position and factor between 0 and
                    // 1, the first position 0, the last position 1, and positions strictly
                    // ascending. Example: "0,0;0.5,1;1,0.5".
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid Blend string: format is 'p1,f1;p2,f2;...' where p are positions and f are factors between 0 and 1.", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Invalid Blend string: can't parse float values."
            /// </summary>
            public static string CannotParseFloats
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid Blend string: can't parse float values.", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Invalid Blend string: first position must be 0, last must be 1."
            /// </summary>
            public static string BadPosition
            {
                get
                {
                    // Covers only the endpoints; out-of-range values in between use
                    // BadPositionOrFactor.
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid Blend string: first position must be 0, last must be 1.", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Invalid Blend string: positions and factors must be between 0 and 1."
            /// </summary>
            public static string BadPositionOrFactor
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid Blend string: positions and factors must be between 0 and 1.", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Invalid Blend string: positions are not strictly ascending."
            /// </summary>
            public static string NonAscendingPositions
            {
                get
                {
                    // Strictly ascending means a repeated position fails as well, not only a
                    // decreasing one.
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid Blend string: positions are not strictly ascending.", null);
                }
            }
        }

        /// <summary>
        /// Provides resources for the GridEditor.
        /// </summary>
        public static class GridEditor
        {
            /// <summary>
            /// Looks up a localized string similar to "Insert".
            /// </summary>
            public static string Insert
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Insert", null);
                }
            }


            /// <summary>
            /// Looks up a localized string similar to "Delete".
            /// </summary>
            public static string Delete
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Delete", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Even".
            /// </summary>
            public static string Even
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Even", null);
                }
            }


            /// <summary>
            /// Looks up a localized string similar to "Clear".
            /// </summary>
            public static string Clear
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Clear", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Auto".
            /// </summary>
            public static string Auto
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Auto", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Add".
            /// </summary>
            public static string Add
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Insert a new band at the selection".
            /// </summary>
            public static string ToolTip_btnInsert
            {
                // Each tooltip pairs with the caption of the same suffix above: Insert, Delete,
                // Even, Clear, Auto and Add. Keep pairs consistent when translating.
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Insert a new band at the selection", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Delete the selected bands".
            /// </summary>
            public static string ToolTip_btnDelete
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Delete the selected bands", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Make all bands the same size".
            /// </summary>
            public static string ToolTip_btnEven
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Make all bands the same size", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Remove all bands".
            /// </summary>
            public static string ToolTip_btnClear
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Remove all bands", null);
                }
            }


            /// <summary>
            /// Looks up a localized string similar to "Create bands based on child controls".
            /// </summary>
            public static string ToolTip_btnAuto
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Create bands based on child controls", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Add a new band to the collection".
            /// </summary>
            public static string ToolTip_btnAdd
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Add a new band to the collection", null);
                }
            }


            /// <summary>
            /// Looks up a localized string similar to "OK".
            /// </summary>
            public static string OK
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "OK", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Rows".
            /// </summary>
            public static string Rows
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Rows", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "Columns".
            /// </summary>
            public static string Columns
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Columns", null);
                }
            }

            /// <summary>
            /// Looks up a localized string similar to "C1Sizer Grid Editor".
            /// </summary>
            public static string Caption
            {
                get
                {
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1Sizer Grid Editor", null);
                }
            }
        }


        /// <summary>
        /// Provides resources for the StyleEditor.
        /// </summary>
        public static class StyleEditor
        {
            /// <summary>
            /// Looks up a localized string similar to "Double-click to add a marker, drag markers to modify the Blend."
            /// </summary>
            public static string ToolTip_blendPanel
            {
                get
                {
                    // Shown over the blend panel. It describes the two gestures that edit the
                    // Blend: double-click adds a marker, dragging moves one.
                    return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Double-click to add a marker, drag markers to modify the Blend.", null);
                }
            }
        }
    }
}
