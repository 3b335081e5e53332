/*
 * Loads an SSRS report through a ReportSession and exposes it as pages of a C1Document.
 * OpenSessionIfNeeded opens or reuses a server execution and rebuilds Parameters from it, and
 * validation and generation push edited values back and read the server's verdict. Generation
 * fetches either EMF page images, found by a geometric search over page numbers, or the first RPL
 * page with the page count and document map; other pages load on demand in InternalGetPage.
 * Toggle, sort and drillthrough actions go to the session and regenerate. _syncPages guards the
 * page list and document.
 */
using C1.Document.Export;
using C1.Document.Export.Ssrs;
using C1.Document.Util;
using C1.ImportServices.ReportExecution4;
using C1.Ssrs;
using C1.Ssrs.RplReader;
using C1.Ssrs.RplReader.Recs;
using GrapeCity.Documents.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IImage = GrapeCity.Documents.Drawing.IImage;

namespace C1.Document
{
    /// <summary>
    /// Component which allows to load SSRS report.
    /// </summary>
    [ToolboxItem(false)]
    [LicenseProvider(typeof(C1LicenseProviderEx))]
    public partial class C1SSRSDocumentSource : C1DocumentSource
    {
        /// <summary>
        /// Parameter that tells its owner about user edits. BeginUpdate and EndUpdate nest through
        /// a counter, so code rebuilding a parameter from server data can change many properties
        /// without marking anything dirty. Each BeginUpdate must be paired with EndUpdate, as
        /// ReinitParameter does in a finally block.
        /// </summary>
        private class SsrsParameter : Parameter
        {
            private int _suspended;

            public void BeginUpdate()
            {
                _suspended++;
            }

            public void EndUpdate()
            {
                _suspended--;
            }

            public bool IsNotBatching
            {
                get { return _suspended == 0; }
            }

            /// <summary>
            /// Ignored while an update is open. Otherwise marks the source dirty and flags the
            /// parameters, so the next InternalGenerate on a reused session sends them to the
            /// server.
            /// </summary>
            protected override void OnPropertyChanged()
            {
                if (!IsNotBatching)
                    return;

                C1SSRSDocumentSource ds = DocumentSource as C1SSRSDocumentSource;
                if (ds != null)
                {
                    ds.Dirty = true;
                    ds._paramsDirty = true;
                }
            }
        }

        /// <summary>
        /// Prefixes that ExtractLinkTarget and MapDocumentMapNode prepend to bookmark names, and
        /// that InternalGetLinkTargetPosition checks and strips to tell bookmark links from
        /// document-map links.
        /// </summary>
        internal const string _C1_BOOKMARK_PREFIX = "BOOKMARK_LINK_";
        internal const string _C1_DOCUMENT_MAP_PREFIX = "DOCUMENT_MAP_";

        /// <summary>
        /// Shared provider instances for export formats; only some of them appear in
        /// SupportedExportProviders.
        /// </summary>
        public static readonly CsvExportProvider CsvExportProvider = new CsvExportProvider();
        public static readonly BmpExportProvider BmpExportProvider = new BmpExportProvider();
        public static readonly EmfExportProvider EmfExportProvider = new EmfExportProvider();
        public static readonly GifExportProvider GifExportProvider = new GifExportProvider();
        public static readonly JpegExportProvider JpegExportProvider = new JpegExportProvider();
        public static readonly PngExportProvider PngExportProvider = new PngExportProvider();
        public static readonly TiffExportProvider TiffExportProvider = new TiffExportProvider();
        public static readonly ExcelExportProvider ExcelExportProvider = new ExcelExportProvider();
        public static readonly WordExportProvider WordExportProvider = new WordExportProvider();
        public static readonly XlsxExportProvider XlsxExportProvider = new XlsxExportProvider();
        public static readonly DocxExportProvider DocxExportProvider = new DocxExportProvider();
        public static readonly MhtmlExportProvider MhtmlExportProvider = new MhtmlExportProvider();
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly SvgExportProvider SvgExportProvider = new SvgExportProvider();


        /// <summary>
        /// Builds a new array on every access, though the providers in it are the shared static
        /// instances.
        /// </summary>
        public override ExportProvider[] SupportedExportProviders => new ExportProvider[]
        {
            DocxExportProvider,
            XlsxExportProvider,
            WordExportProvider,
            ExcelExportProvider,
            MhtmlExportProvider,
            CsvExportProvider,
            BmpExportProvider,
            GifExportProvider,
            JpegExportProvider,
            PngExportProvider
        };

        /// <summary>
        /// Declares support only for non-paginated viewing, with no text search or selection in
        /// paginated mode.
        /// </summary>
        private class SsrsFeatures : C1DocumentSourceFeatures
        {
            public override bool SupportsPaginated => false;
            public override bool SupportsNonPaginated => true;
            public override bool SupportsTextSearchInPaginatedMode => false;
            public override bool SupportsTextSelectionInPaginatedMode => false;
        }

        /// <summary>
        /// Describes a built-in icon: its size in device-independent units, the name it is
        /// registered under in a document's image dictionary, and the image itself.
        /// </summary>
        private class IconInfo
        {
            public Interop.Size Size;
            public string Name;
            public IImage Image;
        }

        /// <summary>
        /// Filled once by the static constructor and shared by all instances; GetIconInfo adds an
        /// entry's image to a document the first time it is needed.
        /// </summary>
        private static Dictionary<ByteBool, IconInfo> _CheckBoxImages = new Dictionary<ByteBool, IconInfo>();
        private static Dictionary<SortType, IconInfo> _SortImages = new Dictionary<SortType, IconInfo>();

        /// <summary>
        /// Loads the checkbox and sort icons, all 16 by 16, from the assembly that defines
        /// C1Document.
        /// </summary>
        static C1SSRSDocumentSource()
        {
            var asm = typeof(C1Document).Assembly;

            _CheckBoxImages.Add(ByteBool.False, new IconInfo() { Size = new Interop.Size(16, 16), Name = "Collapsed.png", Image = Utils.GetResourceImage(asm, "Collapsed.png") });
            _CheckBoxImages.Add(ByteBool.True, new IconInfo() { Size = new Interop.Size(16, 16), Name = "Expanded.png", Image = Utils.GetResourceImage(asm, "Expanded.png") });
            _SortImages.Add(SortType.None, new IconInfo() { Size = new Interop.Size(16, 16), Name ="SortNone.png", Image = Utils.GetResourceImage(asm, "SortNone.png") });
            _SortImages.Add(SortType.Ascending, new IconInfo() { Size = new Interop.Size(16, 16), Name ="SortAscending.png", Image = Utils.GetResourceImage(asm, "SortAscending.png") });
            _SortImages.Add(SortType.Descending, new IconInfo() { Size = new Interop.Size(16, 16), Name ="SortDescending.png", Image = Utils.GetResourceImage(asm, "SortDescending.png") });
        }

        private C1Document _document;
        /// <summary>
        /// Loaded pages keyed by page index, read and written under _syncPages.
        /// </summary>
        private C1KeyedList<int, C1Page> _pages;
        private ReportSession _session;
        /// <summary>
        /// Guards _pages and the replacement of _document; builders take it through their
        /// LockObject.
        /// </summary>
        private object _syncPages;
        private object _syncRender;
        private ConnectionOptions _connectionOptions;
        private C1PageSettings _pageSettings;
        private SSRSReportLocationBase _documentLocation;
        /// <summary>
        /// Paper size and margins in millimetres sent with every EMF request. InternalGenerate
        /// builds it from PageSettings and InternalGetPage reuses it, so pages loaded later match
        /// the ones loaded during generation.
        /// </summary>
        private PageLayout _pageLayout;
        /// <summary>
        /// Resolution for EMF requests, set to 96 when paginated generation starts.
        /// </summary>
        private int? _dpiX;
        private int? _dpiY;
        private PageBuilder _pageRenderer;
        /// <summary>
        /// Set by SsrsParameter edits and cleared once InternalGenerate has applied the values on a
        /// reused session.
        /// </summary>
        private bool _paramsDirty;

        #region Ctor
        public C1SSRSDocumentSource()
        {
            // Fields are created in Init rather than in this constructor.
            C1LicenseProviderEx.CheckLicense(typeof(C1SSRSDocumentSource));
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Creates a new C1Document instance.
        /// </summary>
        /// <returns>A new C1Document instance.</returns>
        protected override C1Document CreateDocument()
        {
            // Every new document uses RDL border handling and GDI-compatible text layout.
            // InternalGenerate and InternalClearContent both replace the document through this
            // method.
            var document = new C1Document();
            document.CompatibilityOptions.BordersMode = BordersModeEnum.Rdl;
            document.CompatibilityOptions.UseGdiCompatibleTextLayout = true;
            return document;
        }

#endregion

        #region Implementation
        void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to the attached page settings marks the document for regeneration.
            Dirty = true;
        }

        /// <summary>
        /// Throws when no location is set. Returns false, without contacting the server, when the
        /// session already has an execution for the same server and report address. Otherwise it
        /// opens a new execution, rebuilds Parameters from the server's list, copies the report's
        /// default layout into the page settings and returns true. The handler is detached while
        /// the six page values are written, so copying the server layout does not set Dirty;
        /// creating the settings object when none exists still does, through the PageSettings
        /// setter.
        /// </summary>
        bool OpenSessionIfNeeded(IExecutionContext context)
        {
            if (DocumentLocation == null)
                throw new Exception(Strings.DocumentLocationNotSpecified);
            if (!string.IsNullOrEmpty(_session.ExecutionID) &&
                _session.ReportServer == DocumentLocation.ReportServer &&
                _session.ReportAddress.Equals(DocumentLocation.LocateReportSession()))
                return false;

            _session.SetConnectionOptions(DocumentLocation.ReportServer, _connectionOptions);
            _session.Open(DocumentLocation.LocateReportSession(), context.CancellationToken);

            UpdateParameters(_session.Parameters);

            if (PageSettings == null)
                PageSettings = new C1PageSettings();
            PageSettings.PropertyChanged -= Settings_PropertyChanged;

            PageSettings.Width = new Unit(_session.DefaultPageLayout.PageWidth, UnitTypeEnum.Mm);
            PageSettings.Height = new Unit(_session.DefaultPageLayout.PageHeight, UnitTypeEnum.Mm);
            PageSettings.LeftMargin = new Unit(_session.DefaultPageLayout.MarginLeft, UnitTypeEnum.Mm);
            PageSettings.TopMargin = new Unit(_session.DefaultPageLayout.MarginTop, UnitTypeEnum.Mm);
            PageSettings.RightMargin = new Unit(_session.DefaultPageLayout.MarginRight, UnitTypeEnum.Mm);
            PageSettings.BottomMargin = new Unit(_session.DefaultPageLayout.MarginBottom, UnitTypeEnum.Mm);
            PageSettings.PropertyChanged += Settings_PropertyChanged;

            return true;
        }

        /// <summary>
        /// Only the five listed types are mapped; any other, Date and Time among them, throws
        /// ArgumentException.
        /// </summary>
        ParameterTypeEnum MapParameterType(ParameterType type)
        {
            switch(type)
            {
                case ParameterType.Boolean: return ParameterTypeEnum.Boolean;
                case ParameterType.DateTime: return ParameterTypeEnum.DateTime;
                case ParameterType.Float: return ParameterTypeEnum.Float;
                case ParameterType.Integer: return ParameterTypeEnum.Integer;
                case ParameterType.String: return ParameterTypeEnum.String;
                default: throw new ArgumentException();
            }
        }

        /// <summary>
        /// Parses server text into a value of the parameter's type through the session.
        /// </summary>
        bool TryParseParameter(string text, ParameterType paramType, out object value)
        {
            return _session.TryParameterValueFromString(text, MapParameterType(paramType), out value);
        }

        string FormatParameter(object value)
        {
            return _session.ParameterValueToString(value);
        }

        /// <summary>
        /// Copies server metadata into a local parameter inside BeginUpdate and EndUpdate, so none
        /// of the changes mark the source dirty. A parameter is hidden when the server does not
        /// prompt for it or gives no prompt text, and its prompt then falls back to the name.
        /// Defaults are parsed one by one: a multi-value parameter takes the whole array, a
        /// single-value one the first element. Valid values that fail to parse are kept with a null
        /// value; a query-based list without values gets an empty list, and otherwise allowed
        /// values are cleared.
        /// </summary>
        void ReinitParameter(SsrsParameter param, ReportParameter parameter)
        {
            param.BeginUpdate();
            try
            {
                param.Nullable = parameter.Nullable;
                param.AllowBlank = parameter.AllowBlank;
                param.Hidden = !parameter.PromptUser || string.IsNullOrEmpty(parameter.Prompt);
                param.MultiValue = parameter.MultiValue;

                switch (parameter.Type)
                {
                    case ParameterTypeEnum.Boolean:
                        param.DataType = ParameterType.Boolean;
                        break;
                    case ParameterTypeEnum.DateTime:
                        param.DataType = ParameterType.DateTime;
                        break;
                    case ParameterTypeEnum.Float:
                        param.DataType = ParameterType.Float;
                        break;
                    case ParameterTypeEnum.Integer:
                        param.DataType = ParameterType.Integer;
                        break;
                    default:
                        param.DataType = ParameterType.String;
                        break;
                }

                if (parameter.DefaultValues != null && parameter.DefaultValues.Length > 0)
                {
                    var values = new object[parameter.DefaultValues.Length];
                    for (int i = 0; i < parameter.DefaultValues.Length; i++)
                        TryParseParameter(parameter.DefaultValues[i], param.DataType, out values[i]);
                    if (param.MultiValue)
                        param.Value = values;
                    else
                        param.Value = values[0];
                }

                param.Prompt = string.IsNullOrEmpty(parameter.Prompt) ? parameter.Name : parameter.Prompt;
                if (parameter.ValidValues != null && parameter.ValidValues.Length > 0)
                {
                    var valuesList = new List<LabeledValue>();
                    foreach (var valid in parameter.ValidValues)
                    {
                        object value;
                        if (!TryParseParameter(valid.Value, param.DataType, out value))
                            value = null;
                        valuesList.Add(new LabeledValue(param, value, valid.Label));
                    }
                    param.AllowedValues = new LabeledValues(valuesList);
                }
                else
                {
                    if (parameter.ValidValuesQueryBased)
                        param.AllowedValues = LabeledValues.Empty;
                    else
                        param.AllowedValues = null;
                }
            }
            finally
            {
                param.EndUpdate();
            }
        }

        /// <summary>
        /// Replaces the whole local parameter list, so values entered earlier are lost whenever a
        /// new session opens; each parameter starts from the server defaults.
        /// </summary>
        void UpdateParameters(IList<ReportParameter> parameters)
        {
            this.Parameters.Clear();
            
            if (parameters != null && parameters.Count > 0)
            {
                foreach (ReportParameter p in parameters)
                {
                    SsrsParameter param = new SsrsParameter();
                    param.Name = p.Name;
                    ReinitParameter(param, p);
                    this.Parameters.Add(param);
                }
            }
        }

        /// <summary>
        /// Turns validated local values into the flat list the server expects. Parameters the
        /// server does not prompt for are left out, while names the server does not know are still
        /// sent. A multi-value entry contributes one item per element under the same name, so a
        /// value of {1, 2} for Region gives two Region items; a multi-value entry whose value is
        /// not an array contributes nothing.
        /// </summary>
        ParameterValue[] MergeParameters(Dictionary<Parameter, object> localParams)
        {
            var removed = new List<ParameterValue>();
            foreach (var kvp in localParams)
            {
                var reportParam = _session.Parameters.FirstOrDefault((i_) => i_.Name == kvp.Key.Name);
                if (reportParam != null && !reportParam.PromptUser)
                    continue;
                if (kvp.Key.MultiValue)
                {
                    var array = kvp.Value as Array;
                    if (array != null)
                    {
                        for (int i = 0; i < array.GetLength(0); i++)
                            removed.Add(new ParameterValue() { Name = kvp.Key.Name, Value = FormatParameter(array.GetValue(i)) });
                    }
                }
                else
                    removed.Add(new ParameterValue() { Name = kvp.Key.Name, Value = FormatParameter(kvp.Value) });
            }
            return removed.ToArray();
        }

        /// <summary>
        /// Reads the server's state for every local parameter, matching names case-insensitively.
        /// Only MissingValidValue produces an error, using the server message when present and
        /// otherwise one built from prompt, type, value and value type. The value comes from
        /// paramsCheck and is null when paramsCheck is null. Every matched parameter is then
        /// refreshed from the server data without marking the source dirty.
        /// </summary>
        void CheckParameterErrors(Dictionary<Parameter, object> paramsCheck, List<ParameterValidationError> errors)
        {
            for (int i = 0; i < this.Parameters.Count; i++)
            {
                var rp = _session.Parameters.FirstOrDefault(rpLocal => string.Compare(rpLocal.Name, this.Parameters[i].Name, StringComparison.OrdinalIgnoreCase) == 0);
                if (rp != null)
                {
                    object val;
                    ParameterValidationError error;
                    switch (rp.State)
                    {
                        case ParameterStateEnum.MissingValidValue:
                            val = null;
                            if (paramsCheck != null)
                                paramsCheck.TryGetValue(this.Parameters[i], out val);
                            error = new ParameterValidationError(this.Parameters[i],
                                val,
                                string.IsNullOrEmpty(rp.ErrorMessage)
                                    ? string.Format(Strings.ParameterInvalidValue,
                                        this.Parameters[i].Prompt,
                                        this.Parameters[i].DataType,
                                        Utils.IsNull(val) ? Strings.Null : val,
                                        Utils.IsNull(val) ? Strings.Null : val.GetType().FullName)
                                    : rp.ErrorMessage);
                            errors.Add(error);
                            break;
                    }

                    this.ReinitParameter((SsrsParameter)this.Parameters[i], rp);
                }
            }
        }

        /// <summary>
        /// Prefixes an item's unique name with its page index so names stay distinct across pages:
        /// page 3 and "Textbox1" give "3_Textbox1". Empty names give null, leaving the item
        /// unnamed. Rendering and GetPositionForPosition must build names the same way for lookups
        /// to match.
        /// </summary>
        internal static string BuildItemName(int page, string uniqueName)
        {
            if (string.IsNullOrEmpty(uniqueName))
                return null;
            return string.Format("{0}_{1}", page, uniqueName);
        }

        internal override bool GetDefPaginated()
        {
            return false;
        }

        /// <summary>
        /// Export also requires a report location.
        /// </summary>
        internal override bool IsExportAllowed()
        {
            return base.IsExportAllowed() && DocumentLocation != null;
        }

        internal object SyncRoot => _syncRender;

        /// <summary>
        /// Returns the collection of <see cref="C1Page"/> objects used by this document.
        /// </summary>
        protected override List<C1Page> Pages
        {
            // Returns a copy, so callers cannot change the internal page list through it.
            get { return _pages.ToList(); }
        }

        /// <summary>
        /// Resets the <see cref="DocumentLocation"/> property to its default value.
        /// </summary>
        protected void ResetDocumentLocation()
        {
            DocumentLocation = null;
        }

        /// <summary>
        /// Determines whether the <see cref="DocumentLocation"/> property value should be serialized.
        /// </summary>
        /// <returns><b>True</b> if the the <see cref="DocumentLocation"/> property value should be serialized.</returns>
        protected bool ShouldSerializeDocumentLocation()
        {
            return DocumentLocation != null;
        }

        /// <summary>
        /// Determines whether the <see cref="ConnectionOptions"/> property value should be serialized.
        /// </summary>
        /// <returns><b>True</b> if the the <see cref="ConnectionOptions"/> property value should be serialized.</returns>
        protected bool ShouldSerializeConnectionOptions()
        {
            return _connectionOptions.ShouldSerialize();
        }

        /// <summary>
        /// Called of the component is created.
        /// </summary>
        protected override void Init()
        {
            // Creates the session, locks, document, page list and EMF page builder that the rest
            // of the class relies on.
            base.Init();
            _connectionOptions = new ConnectionOptions();
            _session = new ReportSession();
            _syncPages = new object();
            _syncRender = new object();
            _document = CreateDocument();
            _pages = new C1KeyedList<int, C1Page>();
            _pageRenderer = new PageBuilder() { Owner = this };
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalClearContent()
        {
            // Replaces the document and empties the page list together under the lock, so code
            // taking the same lock never sees one without the other.
            lock (_syncPages)
            {
                _document = CreateDocument();
                _pages.Clear();
            }
        }

        internal override void InternalDispose()
        {
            // Only the session is disposed here.
            _session.Dispose();
        }

        /// <summary>
        /// Converts one value to the parameter's type and reports a message on failure. Booleans
        /// and DateTimes must already have that runtime type, and Date and Time are checked as
        /// DateTime. Float and Integer accept anything Utils.TryAsNumber reads as a number, and
        /// Integer truncates, so 3.7 becomes 3. Every other type, String among them, is turned into
        /// text, with null becoming empty, and fails only when blanks are not allowed.
        /// </summary>
        bool ValidateParam(Parameter param, object value, out object paramValue, out string errorText)
        {
            paramValue = null;
            errorText = null;
            switch (param.DataType)
            {
                case ParameterType.Boolean:
                    if (value is bool)
                    {
                        paramValue = value;
                        return true;
                    }
                    else
                    {
                        // The message reports the value's type name, or Strings.Null for a null
                        // array element. ValidateExactParam returns before this point for a null top-level value.
                        errorText = string.Format(Strings.ParameterInvalidValue, param.Name, param.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                        return false;
                    }
                case ParameterType.DateTime:
                case ParameterType.Time:
                case ParameterType.Date:
                    if (value is DateTime)
                    {
                        paramValue = value;
                        return true;
                    }
                    else
                    {
                        errorText = string.Format(Strings.ParameterInvalidValue, param.Name, param.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                        return false;
                    }
                case ParameterType.Float:
                    double fltVal;
                    if (!Utils.TryAsNumber(value, out fltVal))
                    {
                        errorText = string.Format(Strings.ParameterInvalidValue, param.Name, param.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                        return false;
                    }
                    else
                    {
                        paramValue = fltVal;
                        return true;
                    }
                case ParameterType.Integer:
                    double intVal;
                    if (!Utils.TryAsNumber(value, out intVal))
                    {
                        errorText = string.Format(Strings.ParameterInvalidValue, param.Name, param.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                        return false;
                    }
                    else
                    {
                        paramValue = (int)intVal;
                        return true;
                    }
                default:
                    paramValue = value == null ? string.Empty : value.ToString();

                    if (!param.AllowBlank && string.IsNullOrEmpty((string)paramValue))
                    {
                        errorText = string.Format(Strings.ParameterCanNotBeEmpty, param.Name);
                        return false;
                    }
                    return true;
            }
        }

        /// <summary>
        /// Rejects empty values when the parameter is not nullable, and otherwise accepts null
        /// without conversion. Arrays are validated element by element, stopping at the first bad
        /// element with its message. A valid array returns a new object array of converted
        /// elements, so {1.5, 2.0} for an Integer parameter becomes {1, 2}.
        /// </summary>
        bool ValidateExactParam(Parameter param, object value, out object paramValue, out string errorText)
        {
            paramValue = null;
            errorText = null;
            if (Utils.IsEmpty(value) && !param.Nullable)
            {
                errorText = string.Format(Strings.ParameterCanNotBeNull, param.Name);
                return false;
            }
            if (value == null)
                return true;
            if (value is Array)
            {
                var array = value as Array;
                int count = array.GetLength(0);
                var arrayValues = new object[count];
                for (int i = 0; i < count; i++)
                {
                    if (!ValidateParam(param, array.GetValue(i), out arrayValues[i], out errorText))
                        return false;
                }
                paramValue = arrayValues;
                return true;
            }
            else
                return ValidateParam(param, value, out paramValue, out errorText);
        }

        /// <summary>
        /// Every parameter gets an entry in paramsCheck even when it fails, so MergeParameters and
        /// CheckParameterErrors can look up any parameter; a failure also adds an error carrying
        /// the value as entered.
        /// </summary>
        void ValidateParams(out Dictionary<Parameter, object> paramsCheck, List<ParameterValidationError> errors)
        {
            paramsCheck = new Dictionary<Parameter, object>();
            foreach (Parameter p in this.Parameters)
            {
                object val = null;
                string error;
                if (!ValidateExactParam(p, p.Value, out val, out error))
                {
                    ParameterValidationError err = new ParameterValidationError(p, p.Value, error);
                    errors.Add(err);
                }
                paramsCheck.Add(p, val);
            }
        }

        /// <summary>
        /// Validates Report parameters. 
        /// </summary>
        /// <param name="errors">The list of the <see cref="ParameterValidationError"/> items which should be filled during parameters validation.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalValidateParameters(List<ParameterValidationError> errors, IExecutionContext context)
        {
            try
            {
                Dictionary<Parameter, object> paramsCheck;
                // Local validation runs for its converted values in paramsCheck, which the
                // reused-session branch sends to the server.
                ValidateParams(out paramsCheck, errors);

                // Cleared because all validation errors are received from the server.
                errors.Clear();

                if (OpenSessionIfNeeded(context))
                {
                    // Sets DocumentPath property and opens a session. Here all validation errors are received from the server.

                    CheckParameterErrors(null, errors);
                }
                else
                {
                    // Passes all the local parameters values to the server (because the report name isn't changed after the previous call of GetPageCount).
                    // Here all validation errors are received from the server.
                    _session.RefreshParameters(MergeParameters(paramsCheck), context.CancellationToken);
                    CheckParameterErrors(paramsCheck, errors);
                }
            }
            catch (Ssrs.SecurityException e)
            {
                // Session security failures are rewrapped as the document-level SecurityException
                // with the same path, as in the other server-facing methods here.
                throw new Document.SecurityException(e.Path, e);
            }
        }

        /// <summary>
        /// Creates a report by a <see cref="DocumentLocation" />.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalGenerate(IExecutionContext context)
        {
            // Each generation starts from an empty document and page list.
            lock (_syncPages)
            {
                _document = CreateDocument();
                _pages.Clear();
            }
            try
            {
                // Parameters are pushed only on a reused session with edited parameters; a freshly
                // opened session already carries the server defaults just copied into Parameters.
                // Local validation failures and server-side errors after applying both abort with
                // the same invalid-parameters exception.
                if (!OpenSessionIfNeeded(context) && _paramsDirty && this.Parameters.Count > 0)
                {
                    Dictionary<Parameter, object> paramsCheck;
                    List<ParameterValidationError> errors = new List<ParameterValidationError>();
                    ValidateParams(out paramsCheck, errors);
                    if (errors != null && errors.Count > 0)
                        throw new Exception(Strings.SSRSInvalidParameters);

                    // Passes all the local parameters values to the server (because the report name isn't changed after the previous call of GetPageCount).
                    _session.ApplyParameterValues(MergeParameters(paramsCheck), context.CancellationToken);

                    _paramsDirty = false;

                    CheckParameterErrors(paramsCheck, errors);
                    if (errors != null && errors.Count > 0)
                        throw new Exception(Strings.SSRSInvalidParameters);
                }

                // Body font defaults and the title are set before any page is built; DocumentName
                // reads this title.
                _document.Body.Style.FontName = "Arial";
                _document.Body.Style.FontSize = 10;
                _document.DocumentInfo.Title = _session.ReportPath;

                if (Paginated)
                {
                    // When page settings exist they are converted into a millimetre layout;
                    // otherwise _pageLayout keeps its previous value, which is null before the
                    // first run.
                    if (PageSettings != null)
                    {
                        _pageLayout = new PageLayout();
                        _pageLayout.PageWidth = PageSettings.Width.Convert(UnitTypeEnum.Mm);
                        _pageLayout.PageHeight = PageSettings.Height.Convert(UnitTypeEnum.Mm);
                        _pageLayout.MarginLeft = PageSettings.LeftMargin.Convert(UnitTypeEnum.Mm);
                        _pageLayout.MarginTop = PageSettings.TopMargin.Convert(UnitTypeEnum.Mm);
                        _pageLayout.MarginRight = PageSettings.RightMargin.Convert(UnitTypeEnum.Mm);
                        _pageLayout.MarginBottom = PageSettings.BottomMargin.Convert(UnitTypeEnum.Mm);
                    }
                    _dpiX = 96;
                    _dpiY = 96;

                    // Calc page quantity.
                    int pageNumber = 1;
                    // Finds the page count by bisection over the logarithm of the page number. The
                    // lower bound lies just past the highest page found and the upper bound just
                    // below the lowest missing page, capped at ten million. Each probe renders one
                    // page, and an existing page is kept. For a five-page report the probes are
                    // 3162, 56 and 7 (missing), then 2, 4 and 5 (present) and 6 (missing): pages
                    // 2, 4 and 5 end up loaded and PageCount rises to 5, while pages 1 and 3 load
                    // later on demand.
                    var maxPage = 10 * 1000 * 1000;
                    var expFirst = 0.0;
                    var expLast = Math.Log(maxPage);
                    var debug = 0;

                    while (pageNumber <= maxPage)
                    {
                        var testPageNumber = (int)(Math.Exp((expFirst + expLast) * 0.5) + 0.1);   // test page number (starting from 1)

                        // Render test page.
                        var bytes = _session.GetContent(
                            testPageNumber - 1,     // pageIndex (starting from 0)
                            1,                      // pageCount
                            ReportSession.ReportFormat.Emf,
                            _pageLayout, _dpiX, _dpiY,
                            context.CancellationToken);

                        // A missing page lowers the upper bound below it. When no page exists the
                        // bound reaches 0, Math.Log gives negative infinity and the loop ends.
                        if (bytes == null || bytes.Length == 0)
                        {
                            maxPage = testPageNumber - 1;
                            expLast = Math.Log(maxPage);
                        }
                        else
                        {
                            // fix first test page
                            pageNumber = testPageNumber + 1;
                            expFirst = Math.Log(pageNumber);

                            // A null page means the owner was disposed, which stops the search.
                            var page = _pageRenderer.CreatePage(bytes, _pageLayout);
                            if (page == null)
                                break;

                            lock (_syncPages)
                            {
                                // Owner and index are set under the lock, together with adding the
                                // page to the list.
                                page.Owner = this;
                                page.PageIndex = testPageNumber - 1;
                                _pages.Add(page);
                            }

                            // PageCount only grows, so probing out of order never lowers a count
                            // already announced.
                            if (testPageNumber > PageCount)
                            {
                                // ColumnCount or RowCount was added
                                var add = testPageNumber - PageCount;
                                PageCount += add;
                                FirePageCountChanged();
                            }
                            OnPagesLoaded(testPageNumber - 1, 1);
                        }

                        ++debug;
                        // Reports progress from the probe count and throws if the operation was
                        // cancelled.
                        context.LongOperationThrowIfCancelled(Utils.ComputeBasedOnCount(debug));
                    }
                }
                else
                {
                    // Non-paginated mode fetches only page 0 as RPL, with progress checkpoints
                    // from 0.2 to 0.9. Empty content ends generation with no pages.
                    var bytes = _session.GetContent(
                            0,     // pageIndex (starting from 0)
                            1,                      // pageCount
                            ReportSession.ReportFormat.Rpl,
                            null, null, null,
                            context.CancellationToken);

                    context.LongOperationThrowIfCancelled(0.2);

                    if (bytes == null || bytes.Length == 0)
                        return;

                    string executionId = _session.ExecutionID;
                    string reportServer = DocumentLocation.ReportServer;

                    C1Page page;

                    // A new builder per page, disposed right after to release its text measurer.
                    using (var parser = new ReportDocumentBuilder() { Owner = this })
                    {
                        page = parser.ReadPage(reportServer, executionId, 0, bytes);
                    }

                    context.LongOperationThrowIfCancelled(0.3);

                    DocumentMapNode map = _session.GetDocumentMap(context.CancellationToken);

                    context.LongOperationThrowIfCancelled(0.6);

                    // The total count is requested separately; pages after the first load on
                    // demand through InternalGetPage.
                    int pageCount = _session.GetPageCount(ReportSession.ReportFormat.Rpl, null, context.CancellationToken);

                    context.LongOperationThrowIfCancelled(0.8);

                    lock (_syncPages)
                    {
                        page.Owner = this;
                        page.PageIndex = 0;
                        _pages.Add(page);
                    }
                    // The first page is announced before the count is raised to the server total.
                    PageCount++;
                    FirePageCountChanged();
                    OnPagesLoaded(0, 1);

                    context.LongOperationThrowIfCancelled(0.9);

                    if (pageCount > 1)
                    {
                        PageCount = pageCount;
                        FirePageCountChanged();
                    }

                    // The outline is added last, after the first page is registered.
                    ReportDocumentBuilder.AddDocumentMap(this, map);
                }
            }
            catch (Ssrs.SecurityException e)
            {
                throw new Document.SecurityException(e.Path, e);
            }
        }

        /// <summary>
        /// Calls the <see cref="C1Page"/> object corresponding to the specified <paramref name="pageIndex"/>.
        /// </summary>
        /// <param name="pageIndex">The index of the page to return.</param>
        /// <returns>The instance of the <see cref="C1Page"/> object corresponding to <paramref name="pageIndex"/>.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override C1Page InternalGetPage(int pageIndex, IExecutionContext context)
        {
            // Negative indexes throw ArgumentException. A cached page is returned as is. Otherwise
            // the page is requested in the current mode, as EMF with the layout and resolution
            // saved by InternalGenerate or as RPL, then cached and announced. Empty content
            // returns null and caches nothing.
            if (pageIndex < 0)
                throw new ArgumentException();
            C1Page page;
            if (_pages.TryGetValue(pageIndex, out page))
                return page;
            // Engine will request this page
            if (Paginated)
            {
                byte[] bytes;
                try
                {
                    bytes = _session.GetContent(
                        pageIndex,
                        1,
                        ReportSession.ReportFormat.Emf,
                        this._pageLayout, this._dpiX, this._dpiY,
                        context.CancellationToken);
                }
                catch (Ssrs.SecurityException e)
                {
                    throw new Document.SecurityException(e.Path, e);
                }
                if (bytes != null && bytes.Length != 0)
                    page = _pageRenderer.CreatePage(bytes, _pageLayout);
            }
            else
            {
                byte[] bytes;
                try
                {
                    bytes = _session.GetContent(
                            pageIndex,     // pageIndex (starting from 0)
                            1,                      // pageCount
                            ReportSession.ReportFormat.Rpl,
                            null, null, null,
                            context.CancellationToken);
                }
                catch (Ssrs.SecurityException e)
                {
                    throw new Document.SecurityException(e.Path, e);
                }

            if (bytes != null && bytes.Length != 0)
                {
                    using (var parser = new ReportDocumentBuilder() { Owner = this })
                    {
                        page = parser.ReadPage(DocumentLocation.ReportServer, _session.ExecutionID, pageIndex, bytes);
                    }
                }
            }

            if (page != null)
            {
                lock (_syncPages)
                {
                    page.Owner = this;
                    page.PageIndex = pageIndex;
                    _pages.Add(page);
                }
                OnPagesLoaded(pageIndex, 1);
            }
            return page;
        }

        /// <summary>
        /// Turns a server position into a page index and a rectangle. The page is loaded first if
        /// needed, and if it still cannot be loaded the result is null. The item is found by the
        /// same page-prefixed name used when rendering, and the rectangle is the page bounds of its
        /// first fragment on any loaded page. An unknown item, or one without fragments, gives an
        /// empty rectangle on the right page.
        /// </summary>
        C1BookmarkPosition GetPositionForPosition(ReportPosition position, IExecutionContext context)
        {
            if (position == null)
                return null;

            C1Page page;
            lock (_syncPages)
            {
                _pages.TryGetValue(position.PageIndex, out page);
            }
            // The page is loaded outside the lock, because InternalGetPage takes the lock itself
            // after calling the server.
            if(page == null)
                InternalGetPage(position.PageIndex, context);
            lock (_syncPages)
            {
                Interop.Rect rect = Interop.Rect.Empty;
                string mangled = BuildItemName(position.PageIndex, position.ReportItemID);

                _pages.TryGetValue(position.PageIndex, out page);
                if (page == null)
                    return null;

                RenderObject ro = _document.FindRenderObject(mangled);
                if (ro != null)
                {
                    List<RenderFragment> roF = new List<RenderFragment>();

                    // Fragments are searched on all loaded pages, not only the target page, and
                    // the first match wins.
                    foreach (C1Page p in _pages)
                    {
                        if (p.HasFragments)
                        {
                            p.Fragments.GetRenderObjectFragments(ro, roF);

                            if (roF.Count > 0)
                            {
                                rect = roF[0].GetPageBounds();
                                break;
                            }
                        }
                    }
                }

                return new C1BookmarkPosition(position.PageIndex, rect);
            }
        }

        /// <summary>
        /// Called to retrieve the <see cref="C1BookmarkPosition"/> associated with the link target..
        /// </summary>
        /// <param name="linkTarget">bookmark or specific page to look for.</param>
        /// <param name="executionContext">The <see cref="IExecutionContext"/> to check for cancellation and report progress.</param>
        /// <returns>The <see cref="C1BookmarkPosition"/> object if the bookmark is found, otherwise null.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context)
        {
            ReportPosition position;

            try
            {
                C1LinkTarget lt = (C1LinkTarget)linkTarget;
                string bookmark = lt.Bookmark;

                // For example, "BOOKMARK_LINK_Top" asks the server for bookmark "Top" and
                // "DOCUMENT_MAP_abc" for document-map entry "abc"; any other bookmark returns
                // null.
                if (bookmark.StartsWith(C1SSRSDocumentSource._C1_BOOKMARK_PREFIX))
                {
                    position = _session.NavigateBookmark(bookmark.Substring(C1SSRSDocumentSource._C1_BOOKMARK_PREFIX.Length), context.CancellationToken);
                }
                else if (bookmark.StartsWith(C1SSRSDocumentSource._C1_DOCUMENT_MAP_PREFIX))
                {
                    position = _session.NavigateDocumentMap(bookmark.Substring(C1SSRSDocumentSource._C1_DOCUMENT_MAP_PREFIX.Length), context.CancellationToken);
                }
                else
                    return null;

                return GetPositionForPosition(position, context);
            }
            catch (Ssrs.SecurityException e)
            {
                throw new Document.SecurityException(e.Path, e);
            }
        }

        C1BookmarkPosition DoSort(string sortID, SortDirectionEnum sortDirection, IExecutionContext context)
        {
            try
            {
                // Asks the server to sort, regenerates the document from scratch, then returns the
                // position the server reports for the sorted item.
                var position = _session.Sort(sortID, sortDirection, true, context.CancellationToken);

                ResetPageCount();                
                InternalGenerate(context);                

                return GetPositionForPosition(position, context);
            }
            catch (Ssrs.SecurityException e)
            {
                throw new Document.SecurityException(e.Path, e);
            }
        }

        C1BookmarkPosition DoToggle(string toggleID, IExecutionContext context)
        {
            try
            {
                // Regenerates only when the server reports that the toggle changed something, and
                // always returns null, so no navigation follows.
                if (_session.ToggleItem(toggleID, context.CancellationToken))
                {
                    ResetPageCount();
                    InternalGenerate(context);                    
                }
                return null;
            }
            catch (Ssrs.SecurityException e)
            {
                throw new Document.SecurityException(e.Path, e);
            }
        }

        void DoOpenReport(SSRSReportLocationBase location, IExecutionContext context)
        {
            try
            {
                // When the new location differs from the session's report, OpenSessionIfNeeded
                // opens a new execution during the regeneration.
                ResetPageCount();
                DocumentLocation = location;                
                InternalGenerate(context);
            }
            catch (Ssrs.SecurityException e)
            {
                throw new Document.SecurityException(e.Path, e);
            }
        }

        /// <summary>
        /// Executes the <see cref="C1DocumentAction"/>.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        /// <param name="context">The <see cref="IExecutionContext"/> to check for cancellation and report progress.</param>
        /// <returns>New <see cref="C1BookmarkPosition"/> object.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context)
        {
            // Dispatches the actions created during rendering, from toggle icons, sort icons and
            // drillthrough links; any other action returns null.
            SSRSToggleItemAction toggle = action as SSRSToggleItemAction;
            if (toggle != null)
                return DoToggle(toggle.ToggleID, context);

            SSRSSortAction sort = action as SSRSSortAction;
            if (sort != null)
                return DoSort(sort.SortItemID, sort.Direction, context);

            SSRSOpenReportAction open = action as SSRSOpenReportAction;
            if (open != null)
            {
                DoOpenReport(open.Location, context);
                return null;
            }

            return null;
        }

        #endregion

        #region Export-Print
        /// <summary>
        /// Export the pagination document.
        /// </summary>
        /// <param name="exporter">The <see cref="ExportFilter"/> that exports the document.</param>
        /// <param name="context">The <see cref="IExecutionContext"/> to check for cancellation and report progress.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalExport(ExportFilter exporter, IExecutionContext context)
        {
            exporter.Export(context);
        }

        /// <summary>
        /// Printing is not supported by this document source.
        /// </summary>
        /// <param name="options">The <see cref="PrintOptions"/> that determine the print settings.</param>
        /// <param name="context">The <see cref="IExecutionContext"/> to check for cancellation and report progress.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalPrint(C1PrintOptions options, IExecutionContext context)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Not supported API
        public override bool IsGenerateAllowed()
        {
            // Generation also requires a report location.
            return base.IsGenerateAllowed() && DocumentLocation != null;
        }
        #endregion Not supported API

        #region Generation and validation

        /// <summary>
        /// Generates the document.
        /// </summary>
        public new void Generate()
        {
            // The public members in this region only forward to the base class.
            base.Generate();
        }

        /// <summary>
        /// Generates the document asynchronously with progress reporting.
        /// </summary>
        public new IAsyncActionWithProgress<double> GenerateAsyncEx()
        {
            return base.GenerateAsyncEx();
        }

        /// <summary>
        /// Generates the document asynchronously.
        /// </summary>
        public new Task GenerateAsync()
        {
            return base.GenerateAsync();
        }

        /// <summary>
        /// Validates the report parameters.
        /// </summary>
        public new List<ParameterValidationError> ValidateParameters()
        {
            return base.ValidateParameters();
        }

        /// <summary>
        /// Validates the report parameters asynchronously with progress reporting.
        /// </summary>
        public new IAsyncOperationWithProgress<List<ParameterValidationError>, double> ValidateParametersAsyncEx()
        {
            return base.ValidateParametersAsyncEx();
        }

        /// <summary>
        /// Validates the report parameters asynchronously.
        /// </summary>
        public new Task<List<ParameterValidationError>> ValidateParametersAsync()
        {
            return base.ValidateParametersAsync();
        }

        #endregion Generation and validation

        #region Hidden members in external documentation

        /// <summary>
        /// Creates a new <see cref="C1DocumentSourceContext"/> containing the current state of the <see cref="C1DocumentSource"/>.
        /// Before the context is created the report execution should be generated by means of
        /// <see cref="C1DocumentSource.Generate"/> or <see cref="C1DocumentSource.GenerateAsync"/>.
        /// </summary>
        /// <returns>Created document source context.</returns>      
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1DocumentSourceContext GetContext()
        {
            // Returns null until the session has an execution; otherwise the context points at
            // that execution, so SetContext on another source can use it as its location.
            if (_session == null || string.IsNullOrEmpty(_session.ExecutionID))
                return null;
            return new C1SSRSDocumentSourceContext(new SSRSSessionReportLocation(_session.ReportServer, _session.ExecutionID));
        }

        /// <summary>
        /// Initializes this <see cref="C1DocumentSource"/> from the <see cref="C1DocumentSourceContext"/>.
        /// </summary>
        /// <param name="context">Document source context.</param>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetContext(C1DocumentSourceContext context)
        {
            // A null context clears the location; a context of another type makes the cast throw.
            var sc = (C1SSRSDocumentSourceContext)context;
            if (sc == null)
                DocumentLocation = null;
            else
                DocumentLocation = sc.Location;
        }
        #endregion Hidden members in external documentation

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1Page GetLoadedPage(int pageIndex)
        {
            // Only looks at pages already loaded and never contacts the server.
            lock (_syncPages)
            {
                if (_pages == null)
                    return null;
                C1Page res;
                _pages.TryGetValue(pageIndex, out res);
                return res;
            }
        }
    }
}
