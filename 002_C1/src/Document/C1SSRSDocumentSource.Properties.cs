/*
 * Exposes the SSRS document source's settings and state as properties, most of them forwarding to
 * private fields, the report session or the connection options. The PageSettings and
 * DocumentLocation setters set Dirty only when the value really changes. PageSettings also moves
 * the change handler to the new object, so later edits to that object mark the source dirty too.
 */
using C1.Document.Export.Ssrs;
using C1.Ssrs;
using System.ComponentModel;
using System.Globalization;
using System.Net;

namespace C1.Document
{
    partial class C1SSRSDocumentSource
    {
        /// <summary>
        /// Reads and writes the session's culture directly, so the value is kept in the session
        /// object rather than in this component.
        /// </summary>
        [DefaultValue((string)null)]
        [C1Description("C1SSRSDocumentSource.Language", "Gets or sets language used in the SSRS session.")]
        public CultureInfo Language
        {
            get { return _session.Language; }
            set { _session.Language = value; }
        }

        ///<summary>
        ///Gets document source feature availability information.
        ///</summary>
        public override C1DocumentSourceFeatures Features
        {
            get { return FeaturesInstance; }
        }

        /// <summary>
        /// One shared features instance serves every document source, since all of its answers are
        /// fixed overrides.
        /// </summary>
        private static readonly SsrsFeatures FeaturesInstance = new SsrsFeatures();

        /// <summary>
        /// Yields the title that InternalGenerate copies from the session's report path, or null
        /// before any document exists.
        /// </summary>
        public override string DocumentName
        {
            get
            {
                if (_document != null)
                    return _document.DocumentInfo.Title;
                return null;
            }
        }

        public override C1Document Document
        {
            get { return _document; }
        }

        [Browsable(false)]
        public ReportSession ReportSession
        {
            get { return _session;  }
        }

        /// <summary>
        /// Forwards to the connection options, which OpenSessionIfNeeded hands to the session
        /// before opening an execution.
        /// </summary>
        public override NetworkCredential Credential
        {
            get { return _connectionOptions.Credential; }
            set { _connectionOptions.Credential = value; }
        }

        public override C1PageSettings PageSettings
        {
            get
            {
                return _pageSettings;
            }
            set
            {
                // Assigning the same object returns early, so the handler is not attached twice
                // and Dirty stays unchanged.
                if (ReferenceEquals(_pageSettings, value))
                    return;
                // The handler is detached from the old settings first, so edits to a replaced
                // object no longer mark this source dirty.
                if (_pageSettings != null)
                    _pageSettings.PropertyChanged -= Settings_PropertyChanged;
                _pageSettings = value;
                if (_pageSettings != null)
                    _pageSettings.PropertyChanged += Settings_PropertyChanged;
                Dirty = true;
            }
        }

        /// <summary>
        /// Specifies location of the SSRS report.
        /// </summary>
        [C1Category("SSRS")]
        [C1Description("C1SSRSDocumentSource.DocumentLocation", "Specifies location of the SSRS report.")]
        public SSRSReportLocationBase DocumentLocation
        {
            get { return _documentLocation; }
            set
            {
                // Uses Equals, so an equal location object counts as no change and leaves Dirty
                // untouched.
                if (Equals(_documentLocation, value))
                    return;
                _documentLocation = value;
                Dirty = true;
            }
        }

        /// <summary>
        /// Specifies SSRS connection options.
        /// </summary>
        [C1Category("SSRS")]
        [C1Description("C1SSRSDocumentSource.ConnectionOptions", "Specifies SSRS connection options.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ConnectionOptions ConnectionOptions
        {
            get
            {
                return _connectionOptions;
            }
        }
    }
}
