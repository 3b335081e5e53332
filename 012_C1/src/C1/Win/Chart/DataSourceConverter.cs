using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace C1.Win.Chart
{
    /// <summary>
    /// Converter to sort out data sources that can actually be bound to the <see cref="DataSource"/>
    /// property.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataSourceConverter : ReferenceConverter
    {
        /// <summary>
        /// The base converter only lists IListSource objects. This second converter supplies the
        /// IList candidates that are merged in below.
        /// </summary>
        private readonly ReferenceConverter _listConverter = new ReferenceConverter(typeof(IList));

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourceConverter"/> class.
        /// </summary>
        public DataSourceConverter()
            : base(typeof(IListSource))
        {
        }

        /// <summary>
        /// Returns a collection of standard values valid for the given context. This implementation
        /// returns objects that implement <see cref="IListSource"/> as well as objects that implement
        /// <see cref="IList"/>.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var listSources = new ArrayList(base.GetStandardValues(context));
            StandardValuesCollection lists = _listConverter.GetStandardValues(context);

            // The merged list
            var mergedList = new ArrayList();

            // This is the component being edited. When it is a BindingSource, it is kept out of
            // its own candidate list in both passes.
            BindingSource instance = context.Instance as BindingSource;

            foreach (object o in listSources)
            {
				if (o != null)
				{
					ListBindableAttribute attribute = (ListBindableAttribute)TypeDescriptor.GetAttributes(o)[typeof(ListBindableAttribute)];
					if ((attribute == null) || attribute.ListBindable)
					{
						if ((instance != null) && (instance == o))
						{
							// Otherwise the data source is the BindingSource itself... bad things may happen.
							continue;
						};
						// if the value is a DataTable, exclude it if its Table (or DataSet) is already added
						// to the data-source.
						DataTable table = o as DataTable;
						// A DataTable is dropped when its DataSet is already a candidate, so the
						// same data is not offered twice.
						if (table != null && table.DataSet != null && listSources.Contains(table.DataSet))
						{
							continue;
						}
						mergedList.Add(o);
					}
				}
			}


			// The IList pass applies the same ListBindable and self-reference filters but not the
			// DataTable rule.
			foreach (object o in lists)
			{
				if (o != null)
				{
					ListBindableAttribute attribute = (ListBindableAttribute)TypeDescriptor.GetAttributes(o)[typeof(ListBindableAttribute)];
					if ((attribute == null) || attribute.ListBindable)
					{
						if ((instance != null) && (instance == o))
						{
							// Otherwise the data source is the BindingSource itself... bad things may happen.
							continue;
						};
						mergedList.Add(o);
					};
				};
			};
			// Null is appended last so the drop-down always offers a "none" entry. Because the
			// list is exclusive, that entry is the only way to clear the property.
			mergedList.Add(null);
			return new StandardValuesCollection(mergedList);
		}

		/// <summary>
		/// Gets a value indicating whether this converter provides a complete, exclusive set of valid values.
		/// For this implementation always returns true.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive means the designer shows a pick list and accepts no typed text.
			return true;
		}

		/// <summary>
		/// Gets a value indicating whether this converter supports a standard set of values.
		/// For this implementation always returns true.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Converts a given value object to the specified type.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a formatContext.</param>
		/// <param name="culture">A <see cref="System.Globalization.CultureInfo"/> that specifies the culture to use.</param>
		/// <param name="value">The object to convert.</param>
		/// <param name="destinationType">The Type to convert the <paramref name="value"/> parameter to.</param>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Display a type value by its name
			if (destinationType == typeof(string) && value is Type)
			{
				// Types are shown by their ToString text rather than going through the reference
				// lookup in the base.
				return value.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
