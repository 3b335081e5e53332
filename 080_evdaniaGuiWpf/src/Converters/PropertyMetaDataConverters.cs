using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Converters
{
    /// <summary>
    /// Base of the converters the editing controls bind to the dialog's object: the value is the
    /// object, the parameter the name of the property the control edits, and the result is read
    /// from the object's metadata of that property. A null object leaves the target unchanged.
    /// </summary>
    public abstract class PropertyMetaDataConverterBase : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not EvdaniaObjektDO data || parameter is not string property || string.IsNullOrEmpty(property))
            {
                return Binding.DoNothing;
            }

            return Convert(data, property);
        }

        protected abstract object Convert(EvdaniaObjektDO data, string property);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>The property's description, shown as tool tip.</summary>
    public sealed class PropertyDescriptionConverter : PropertyMetaDataConverterBase
    {
        protected override object Convert(EvdaniaObjektDO data, string property) => data.GetDescription(property);
    }

    /// <summary>Whether the control is enabled: not for a property the dialogs show read-only.</summary>
    public sealed class PropertyGUIReadOnlyConverter : PropertyMetaDataConverterBase
    {
        protected override object Convert(EvdaniaObjektDO data, string property) => !data.GetGUIReadOnly(property);
    }

    /// <summary>The property's display name, shown as label.</summary>
    public sealed class PropertyNameConverter : PropertyMetaDataConverterBase
    {
        protected override object Convert(EvdaniaObjektDO data, string property) => data.GetDisplayName(property);
    }

    /// <summary>The property's unit, shown beside the box.</summary>
    public sealed class PropertyUnitConverter : PropertyMetaDataConverterBase
    {
        protected override object Convert(EvdaniaObjektDO data, string property) => data.GetUnit(property);
    }

    /// <summary>The longest text the property takes.</summary>
    public sealed class PropertyTextLengthConverter : PropertyMetaDataConverterBase
    {
        protected override object Convert(EvdaniaObjektDO data, string property) => data.GetMaxLength(property);
    }

    /// <summary>The number format of the property's decimals.</summary>
    public sealed class PropertyFractionalDigitsFormatStringConverter : PropertyMetaDataConverterBase
    {
        protected override object Convert(EvdaniaObjektDO data, string property) => data.GetDoubleFormatString(property);
    }

    /// <summary>Whether the property may be empty: its type is a nullable value type.</summary>
    public sealed class PropertyNullableConverter : PropertyMetaDataConverterBase
    {
        protected override object Convert(EvdaniaObjektDO data, string property)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(data).Find(property, false);
            return descriptor != null && Nullable.GetUnderlyingType(descriptor.PropertyType) != null;
        }
    }
}
