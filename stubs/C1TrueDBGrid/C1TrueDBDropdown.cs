// Stand-in for the outside TrueDBGrid component (C1.Win.TrueDBGrid, not served), continued: the value
// items of a column (027_C1's ValueItemCollection holds them), which make the grid show a display value
// for each stored value, and the drop-down grid C1TrueDBDropdown, a list of rows of a bound table that
// gives the text (DisplayMember) for a value (ValueMember) of the grid column it is set on. The styles,
// lines and layout the designer sets are kept, not drawn. Only the members the program calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public enum PresentationEnum { Normal, ComboBox, SortedComboBox, RadioButton, CheckBox }

    public enum DropdownWidthEnum { Column, TableWidth }

    public enum LineStyleEnum { None, Single, Double, Raised, Inset }

    /// <summary>A stored value and the text shown for it.</summary>
    public class ValueItem
    {
        internal ValueItems a;

        public ValueItem() { }

        public ValueItem(object value, object displayValue)
        {
            Value = value;
            DisplayValue = displayValue;
        }

        public object Value { get; set; }
        public object DisplayValue { get; set; }

        /// <summary>Joins the item to the value items holding it.</summary>
        internal void m_b(ValueItems owner) => a = owner;

        /// <summary>Values match when equal or, as the grid holds typed values and the items text, when their texts are.</summary>
        internal static bool SameValue(object x, object y)
        {
            if (x is DBNull) x = null;
            if (y is DBNull) y = null;
            return Equals(x, y) || (x != null && y != null && Convert.ToString(x, System.Globalization.CultureInfo.InvariantCulture) == Convert.ToString(y, System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The value items of a column and whether the grid shows their display values.</summary>
    public partial class ValueItems
    {
        public ValueItems() { Values = new ValueItemCollection(this); }
        public ValueItemCollection Values { get; }
        public bool Translate { get; set; }
        public PresentationEnum Presentation { get; set; }
    }

    /// <summary>A style the designer sets on parts of a grid; kept, the stand-in draws its own.</summary>
    public class Style
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    /// <summary>The lines between rows; kept.</summary>
    public class GridLines
    {
        public Color Color { get; set; }
        public LineStyleEnum Style { get; set; }
    }

    /// <summary>A drop-down grid of the rows of a table, translating a value to the text of its row.</summary>
    public class C1TrueDBDropdown : C1TrueDBGrid
    {
        public C1TrueDBDropdown()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        /// <summary>Whether the grid column shows the DisplayMember text for its value.</summary>
        public bool ValueTranslate { get; set; }
        public C1DisplayColumnCollection DisplayColumns => Splits[0].DisplayColumns;

        public bool ExtendRightColumn { get; set; }
        public bool AllowColMove { get => AllowUserToOrderColumns; set => AllowUserToOrderColumns = value; }
        public bool AllowColSelect { get; set; }
        public bool AlternatingRows { get; set; }
        public bool ColumnHeaders { get => ColumnHeadersVisible; set => ColumnHeadersVisible = value; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public DropdownWidthEnum DropdownWidth { get; set; }
        public bool FetchRowStyles { get; set; }
        public bool ScrollTips { get; set; }
        public Color RowSubDividerColor { get => GridColor; set => GridColor = value; }
        public GridLines RowDivider { get; } = new GridLines();
        public Style Style { get; set; }
        public Style CaptionStyle { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style OddRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HeadingHotStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public Style RecordSelectorStyle { get; set; }
        public Style RowSelectorStyle { get; set; }
        public Style ColumnSelectorStyle { get; set; }

        /// <summary>The DisplayMember of the first row whose ValueMember holds value; null if none does.</summary>
        internal object DisplayValueOf(object value)
        {
            if (!(ListBindingHelper.GetList(DataSource, DataMember) is IList rows) || string.IsNullOrEmpty(ValueMember))
                return null;
            PropertyDescriptorCollection fields = ListBindingHelper.GetListItemProperties(rows);
            PropertyDescriptor valueField = fields.Find(ValueMember, true);
            PropertyDescriptor displayField = fields.Find(string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember, true);
            if (valueField == null || displayField == null)
                return null;
            foreach (object row in rows)
                if (ValueItem.SameValue(valueField.GetValue(row), value))
                    return displayField.GetValue(row);
            return null;
        }
    }
}
