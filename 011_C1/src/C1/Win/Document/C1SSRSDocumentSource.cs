/*
 * Document source for SSRS reports in Windows Forms: every instance reports one shared, fixed
 * feature set, and construction sets a license-based watermark flag plus Windows print and page
 * settings.
 */
namespace C1.Win.Document
{
	using System.ComponentModel;
	using C1.Document;
	using System.Drawing;

	/// <summary>
	/// Represents a document source to access SSRS report.
	/// </summary>
	[ToolboxItem(true)]
	[LicenseProvider(typeof(WinFormLicenseProvider))]
	[C1Description("C1SSRSDocumentSource", "Represents a document source to access an SSRS report.")]
	[System.Drawing.ToolboxBitmap(typeof(C1SSRSDocumentSource), "C1SSRSDocumentSource.png")]
	[System.ComponentModel.Designer("C1.Win.Design.C1ComponentDesigner")]
	public class C1SSRSDocumentSource : C1.Document.C1SSRSDocumentSource 
	{
		private static readonly SsrsFeatures _features;

		/// <summary>
		/// Runs once, before the type's first use, and also installs the Windows image conversion
		/// routine in C1.Document.Utils, a process-wide setting.
		/// </summary>
		static C1SSRSDocumentSource()
		{
			_features = new SsrsFeatures();
			C1.Document.Utils.IImageFromObjectProc = new C1.Document.Utils.IImageFromObject(Utils.IImageFromObjectWin);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="C1SSRSDocumentSource"/> class.
		/// </summary>
		public C1SSRSDocumentSource()
		{
			LicenseInfo bs = null;
			var isLicensed = WinFormLicenseProvider.TryGetLicense(GetType(), out bs);
			AddNagWatermark = !isLicensed;
			// When license info is returned it alone decides: a trial or nag stamping type turns
			// the watermark on even if TryGetLicense succeeded.
			if (bs != null)
				AddNagWatermark = bs.IsTrial || bs.StampingType == LicenseType.Nag || bs.StampingType == LicenseType.NagOptional;

			m_defaultPrintOptions = new C1PrintOptions();

            this.PageSettings = new C1PageSettings();
        }

		public override C1DocumentSourceFeatures Features
		{
			get
			{
				return _features;
			}
		}

        /// <summary>
        /// Both paginated and non-paginated views are supported, but text search and selection are
        /// off in paginated mode.
        /// </summary>
        private class SsrsFeatures : C1DocumentSourceFeatures
        {
			public override bool SupportsPaginated
			{
				get
				{
					return true;
				}
			}

			public override bool SupportsNonPaginated
			{
				get
				{
					return true;
				}
			}

			public override bool SupportsTextSearchInPaginatedMode
			{
				get
				{
					return false;
				}
			}
            
			public override bool SupportsTextSelectionInPaginatedMode
			{
				get
				{
					return false;
				}
			}
		}
    }
}
