using C1.Util.Win;
using System.ComponentModel;

namespace C1.Win.Document
{
	using System.Drawing.Printing;
	using System.Globalization;
	using System.Text;

	/// <summary>
	/// Represents a set of print options that are applying while printing a report.
	/// </summary>
	public class C1PrintOptions : C1.Document.C1PrintOptions
	{
		private PrinterSettings m_printerSettings;

		/// <summary>
		/// See the <see cref="C1.Document.C1PrintOptions.AssignFrom" target="_blank">Help</see>.
		/// </summary>
		/// <param name="source">The print options to copy settings from.</param>
		public override void AssignFrom(C1.Document.C1PrintOptions source)
		{
			base.AssignFrom(source);
			var cset = source as C1PrintOptions;
			// A source that is not this Windows type clears the printer settings instead of
			// keeping the old ones; otherwise the reference is shared with the source.
			m_printerSettings = (cset == null) ? null : cset.m_printerSettings;
		}

		/// <summary>
		/// Gets or sets <see cref="PrinterSettings"/> object to use when printing a document.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PrinterSettings PrinterSettings
		{
			get
			{
				return m_printerSettings;
			}
			set
			{
				m_printerSettings = value;
			}
		}

		/// <summary>
		/// Gets or sets settings for a report rendered using these print options.
		/// </summary>
		public new C1PageSettings PageSettings
		{
			get
			{
				// Wraps a plain base page settings once and stores the wrapper back, so later
				// reads return that same instance.
				if (!(base.PageSettings is C1PageSettings))
					base.PageSettings = new C1PageSettings(base.PageSettings);
				return (C1PageSettings)base.PageSettings;
			}
			set
			{
				base.PageSettings = value;
			}
		}

		/// <summary>
		/// See the <see cref="C1.Document.C1PrintOptions.GetDefaultPaperName" target="_blank">Help</see>.
		/// </summary>
		/// <param name="culture">The culture.</param>
		/// <returns>The name of the paper.</returns>
		public override string GetDefaultPaperName(CultureInfo culture)
		{
			StringBuilder data = new StringBuilder(500);
			string paperName;
			// The second locale query is tried only when the first returns nothing; if both fail,
			// the result is an empty string. The buffer holds up to 500 characters.
			if (Win32.GetLocaleInfoEx(culture.Name, 4106u, data, 500) <= 0)
			{
				if (Win32.GetLocaleInfoEx(culture.Name, 7u, data, 500) <= 0)
				{
					paperName = string.Empty;
				}
				else
				{
					paperName = data.ToString();
				}
			}
			else
			{
				paperName = data.ToString();
			}
			return paperName;
		}
	}
}
