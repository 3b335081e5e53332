using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.TreeView;

namespace C1.Win.TreeView.Util
{
	/// <summary>
	/// Provides a type converter to convert System.Windows.Forms.ImageList objects 
	/// to and from various other representations.
	/// </summary>
	public class ImageListConverter : System.ComponentModel.ComponentConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageListConverter"/> class.
		/// </summary>
		/// <param name="type">The <see cref="System.Type"/> of the object the converter is targeted for.</param>
		public ImageListConverter(Type type) : base(type)
		{
		}

		/// <summary>
		/// Returns whether this object supports properties 
		/// by using the specified context.
		/// </summary>
		/// <param name="context">type describing context information outside of this converter.</param>
		/// <returns>Always returns <c>false</c>.</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// The designer shows the list as a single summary line, so the grid must not expand
			// its properties.
			return false;
		}

		/// <summary>
		/// Converts an System.Object to another type.
		/// </summary>
		/// <param name="context">type describing the context is occurring.</param>
		/// <param name="culture">CultureInfo containing information about the target culture.</param>
		/// <param name="value">Object to convert.</param>
		/// <param name="destinationType">The System.Type to convert the value parameter to.</param>
		/// <returns>An System.Object that represents the converted value.</returns>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Only string output for an image list is customized; every other pair falls through
			// to the component converter.
			if (destinationType == typeof (string) && value is ImageList)
			{
				ImageList il = (ImageList) value;
				// The label is fixed English text, so an image list holding 3 images shows as
				// "Images: 3" in every culture.
				return String.Format("{0}: {1}", "Images", il.Images.Count);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
