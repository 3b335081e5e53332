namespace C1.Win.TrueDBGrid.Localization
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    using C1.Win.Localization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class DesignStrings
    {
        static ResourceManager _resourceManager;

        static System.Globalization.CultureInfo _culture;

        public static ResourceManager ResourceManager
        {
            get { return _resourceManager; }
            set { _resourceManager = value; }
        }

        public static System.Globalization.CultureInfo UICulture
        {
            get
            {
                if (DesignStrings._culture == null)
                {
                    DesignStrings._culture = System.Globalization.CultureInfo.CurrentUICulture;
                }

                return DesignStrings._culture;
            }
        }

        internal static void FillControlItems(Control c, string suffix)
        {
            if (suffix == null)
                return;

            if (c is ComboBox)
            {
                ComboBox p = (ComboBox)c;

                p.Items.Clear();
                foreach (string s in suffix.Split('|'))
                {
                    p.Items.Add(s);
                }
            }
            else if (c is ListBox)
            {
                ListBox p = (ListBox)c;

                p.Items.Clear();
                foreach (string s in suffix.Split('|'))
                {
                    p.Items.Add(s);
                }
            }
        }

        public static string ReplaceExistingColumnLayout
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Replace existing column layout?", null); }
        }        

        public static string InvalidColumnOffset
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid Column Offset", null); }
        }

        public static string ChooseDataSource
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Choose Data Source", null); }
        }

        public static string DataLayout
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Data Layout", null); }
        }

        public static string LinesPerRow
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Lines Per Row", null); }
        }

        public static string VisualStyle
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "VisualStyle", null); }
        }

        public static string Caption
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Caption", null); }
        }

        public static string Appearance
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Appearance", null); }
        }

        public static string EnableAdding
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Enable Adding", null); }
        }

        public static string EnableEditing
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Enable Editing", null); }
        }

        public static string EnableDeleting
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Enable Deleting", null); }
        }

        public static string EnableFilterBar
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Enable FilterBar", null); }
        }

        public static string EnableAlternatingRows
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Enable Alternating Rows", null); }
        }
        public static string ColumnTasks
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Column Tasks", null); }
        }

        public static string GroupByTasks
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "GroupBy Tasks", null); }
        }

        public static string Designer
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Designer...", null); }
        }

        public static string AboutTrueDBGrid
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "About C1TrueDBGrid", null); }
        }

        public static string GroupByStyle
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "GroupBy Style", null); }
        }

        public static string GroupCaption
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Group Caption", null); }
        }

        public static string GroupAreaVisible
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Group Area Visible", null); }
        }

        public static string GroupStyle
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Group Style...", null); }
        }

        public static string TrueDBGridTasks
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "C1TrueDBGrid Tasks", null); }
        }

        public static string CaptionStyle
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Caption Style", null); }
        }

        public static string ColumnStyle
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Column Style", null); }
        }

        public static string ValueItems
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Value Items", null); }
        }

        public static string SelectColumn
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Select Column", null); }
        }

        public static string ColumnCaption
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Column Caption", null); }
        }

        public static string DataField
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Data Field", null); }
        }

        public static string InputMask
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Input Mask", null); }
        }

        public static string Aggregate
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Aggregate", null); }
        }

        public static string Visible
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Visible", null); }
        }

        public static string VisibleWhenGrouped
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Visible when Grouped", null); }
        }

        public static string EditUsingDateTimePicker
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Edit using DateTimePicker", null); }
        }

        public static string Custom
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Custom", null); }
        }

        public static string ValueMustBetweenZeroAnd255
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Value must be between 0 and 255", null); }
        }

        public static string CanNotRenamedBuiltInStyle
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Can not renamed Built in Style", null); }
        }

        public static string InvalidOrDuplicateName
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid or Duplicate name", null); }
        }

        public static string DestinationType
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "destinationtype", null); }
        }

        public static string DisplayMember
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Display Member", null); }
        }

        public static string ValueMember
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Value Member", null); }
        }

        public static string Width
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Width", null); }
        }

        public static string AboutTrueDBDropdown
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "About C1TrueDBDropdown", null); }
        }

        public static string RetrieveFields
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Retrieve Fields", null); }
        }

        public static string ClearFields
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Clear Fields", null); }
        }

        public static string AddAbsentFields
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Add Absent Fields", null); }
        }
        
        public static string Design
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Design...", null); }
        }

        public static string SaveLayout
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Save layout...", null); }
        }

        public static string LoadLayout
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Load layout...", null); }
        }

        public static string LayoutFiles
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "layout files (*.xml)|*.xml|All files (*.*)|*.*", null); }
        }

        public static string DisplayColumnCollectionEditor
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "C1DisplayColumnCollection Editor", null); }
        }

        public static string DataColumnCollectionEditor
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "C1DataColumnCollection Editor", null); }
        }

        public static string SplitCollectionEditor
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "SplitCollection Editor", null); }
        }

        public static string AlphaChannel
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Alpha channel", null); }
        }

        public static string ValueItemCollection
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "ValueItem Collection", null); }
        }

        public static string Value
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Value", null); }
        }

        public static string DisplayValue
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Display Value", null); }
        }

        public static string IllegalImageFileFormat
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Illegal image file format", null); }
        }

        public static string FileError
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "File error", null); }
        }

        public static string ColumnNew
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Column New", null); }
        }

        public static string CustomStyle
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Custom Style", null); }
        }

        public static string None
        {
            get { return StringsManager.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "(none)", null); }
        }
    }
}
