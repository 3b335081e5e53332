/*
 * Keeps one report session open against a report server through two SOAP channel factories: a
 * management endpoint used to re-query parameter definitions, and an execution endpoint used to
 * load, set parameters on, render and navigate the report. SetConnectionOptions builds both
 * factories. Each operation then takes a fresh channel under the object lock, sends its request
 * (two for page counting), and waits for either the async result or the caller's cancellation
 * token; on cancellation it aborts the channel. Open loads a report, a drillthrough target or an
 * existing session and stores the execution ID, path, parameters and default layout that later
 * calls read, so Open has to succeed before those calls are useful. The nested ReportFormat types
 * turn a PageLayout and a page range into the DeviceInfo XML and format name that Render is sent.
 * Message-security failures are rewrapped as SecurityException naming the server and report, and
 * other exceptions pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using C1.ImportServices.ReportExecution4;

namespace C1.Ssrs
{
    /// <summary>
    /// Open replaces the session state in the fields below as a whole. The two channel factories
    /// are guarded by lock(this) in the channel getters, Dispose and SetConnectionOptions, while
    /// the session fields are read and written without any lock.
    /// </summary>
    public class ReportSession : ConnectionBase
    {
        /// <summary>
        /// Address given to the last successful Open. It is assigned only after the load result has
        /// been applied, so it stays null when loading failed or was cancelled.
        /// </summary>
        private ReportAddressBase _reportAddress;
        private string _reportPath;
        /// <summary>
        /// Execution ID taken from the loaded report. Every execution-endpoint request after Open
        /// sends it in its ExecutionHeader.
        /// </summary>
        private string _executionID;
        /// <summary>
        /// Parameter definitions of the loaded report. Open fills it, RefreshParameters changes its
        /// elements in place, and ApplyParameterValues replaces the whole list.
        /// </summary>
        private IList<ReportParameter> _reportParameters;
        /// <summary>
        /// Layout built from the report's own page settings. GetContent and GetPageCount fall back
        /// to it when they are called with a null layout.
        /// </summary>
        private PageLayout _defaultPageLayout;

        /// <summary>
        /// Factory for the ReportService2005.asmx endpoint, used only by RefreshParameters. It is
        /// null until SetConnectionOptions runs.
        /// </summary>
        private ChannelFactory<C1.ImportServices.ReportingService4.ReportingService2005SoapChannel> _reportingService;
        /// <summary>
        /// Factory for the execution endpoint, used by Open and by every rendering and navigation
        /// call. It is null until SetConnectionOptions runs.
        /// </summary>
        private ChannelFactory<ReportExecutionServiceSoapChannel> _reportExecutionService;

        /// <summary>
        /// Resets every session field but leaves the channel factories alone, so the connection
        /// survives while another report is opened.
        /// </summary>
        void Clear()
        {
            _reportAddress = null;
            _reportPath = null;
            _executionID = null;
            _reportParameters = null;
            _defaultPageLayout = null;
        }

        /// <summary>
        /// Base type for the render formats. Each subclass supplies its server format name, says
        /// whether GetPageCount accepts it, and builds DeviceInfo XML for three cases: a full
        /// render, a page range, or a page-count render. A subclass throws NotSupportedException
        /// for any case it does not handle.
        /// </summary>
        public abstract class ReportFormat
        {
            /// <summary>
            /// Divisor that turns layout values, treated as millimeters, into the inch values
            /// written into DeviceInfo.
            /// </summary>
            internal const double MillimetersPerInch = 25.4;

            /// <summary>
            /// The subclasses and this type's constructor are internal, so these four shared
            /// instances are the only formats that code outside the assembly can obtain.
            /// </summary>
            public static readonly ReportFormat Rpl = new RplFormat();
            public static readonly ReportFormat Emf = new EmfFormat();
            public static readonly ReportFormat Pdf = new PdfFormat();
            public static readonly ReportFormat Rgdi = new RgdiFormat();

            internal ReportFormat()
            {
            }

            /// <summary>
            /// Converts a millimeter value to inches with two decimals, using the invariant culture
            /// so the separator is a period whatever the thread culture. For example, 210 / 25.4 =
            /// 8.2677 becomes "8.27" and 297 / 25.4 = 11.6929 becomes "11.69". The template appends
            /// the "in" unit after the slot.
            /// </summary>
            internal static string FormatDimension(double size)
            {
                return (size / MillimetersPerInch).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// DeviceInfo for rendering the whole report. GetContent uses it when pageCount is
            /// zero, negative or int.MaxValue.
            /// </summary>
            internal abstract string GetFullDeviceInfo(PageLayout pageLayout, int? dpiX, int? dpiY);
            /// <summary>
            /// Page numbers here are 1-based and inclusive, because GetContent passes
            /// startPageIndex + 1 through startPageIndex + pageCount.
            /// </summary>
            internal abstract string GetPageRangeDeviceInfo(int startPageIndex, int endPageIndex, PageLayout pageLayout, int? dpiX, int? dpiY);
            /// <summary>
            /// DeviceInfo for the render that GetPageCount issues, and whose output it discards,
            /// before reading NumPages from the execution info.
            /// </summary>
            internal abstract string GetPageCountDeviceInfo(PageLayout pageLayout);
            /// <summary>
            /// Name sent as RenderRequest.Format, e.g. "PDF" or "IMAGE".
            /// </summary>
            internal abstract string FormatName { get; }
            /// <summary>
            /// GetPageCount checks this before anything else and throws NotSupportedException when
            /// it is false.
            /// </summary>
            internal abstract bool SupportsPageCount { get; }
        }

        /// <summary>
        /// RPL output returns one page per request and can be used with GetPageCount. It ignores
        /// the layout and DPI arguments because its template has only start and end page slots.
        /// </summary>
        internal class RplFormat : ReportFormat
        {
            /// <summary>
            /// Template with two slots: {0} is the start page and {1} the end page. PageCountMode
            /// is Estimate, so GetPageCount with this format returns whatever NumPages the server
            /// reports under that mode.
            /// </summary>
            static readonly string DeviceInfo =
              "<DeviceInfo>" +
              "<Toolbar>False</Toolbar>" +
              "<SecondaryStreams>Embedded</SecondaryStreams>" +
              "<StreamNames>False</StreamNames>" +
              "<PageCountMode>Estimate</PageCountMode>" +
              "<StartPage>{0}</StartPage>" +
              "<EndPage>{1}</EndPage>" +
              "<ErrorResponsiveAsXml>true</ErrorResponsiveAsXml>" +
              "<AllowNewSessions>false</AllowNewSessions>" +
              "<MeasureItems>True</MeasureItems>" +
              "</DeviceInfo>";

            /// <summary>
            /// RPL does not offer whole-report rendering; GetContent reaches this when pageCount is
            /// zero, negative or int.MaxValue.
            /// </summary>
            internal override string GetFullDeviceInfo(PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                throw new NotSupportedException();
            }

            internal override string GetPageRangeDeviceInfo(int startPageIndex, int endPageIndex, PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                // Only one page per call. GetContent with pageCount 1 gives start == end and
                // passes. Start index 4 with pageCount 2 yields 5 and 6 and throws
                // ArgumentException.
                if (startPageIndex != endPageIndex)
                {
                    throw new ArgumentException();
                }

                return string.Format(DeviceInfo, startPageIndex, endPageIndex);
            }

            internal override string GetPageCountDeviceInfo(PageLayout pageLayout)
            {
                // Start and end of 0 fill the page slots for the page-count render; the layout
                // argument is not used.
                return string.Format(DeviceInfo, 0, 0);
            }

            internal override string FormatName
            {
                get
                {
                    return "RPL";
                }
            }

            internal override bool SupportsPageCount
            {
                get
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Shared base for image output: one page per request, no page counting, server format name
        /// IMAGE, and an OutputFormat element taken from the subclass's OutputFormatName.
        /// </summary>
        internal abstract class ImageFormatBase : ReportFormat
        {
            /// <summary>
            /// Twelve slots: {0} start page, {1} end page, {2} output format, {3}-{4} page width
            /// and height, {5}-{8} the four margins, {9} the raw column count, {10} column spacing,
            /// and {11} the optional print DPI fragment. Dimension slots are followed by "in".
            /// </summary>
            static readonly string DeviceInfo =
              "<DeviceInfo>" +
              "<StartPage>{0}</StartPage>" +
              "<EndPage>{1}</EndPage>" +
              "<OutputFormat>{2}</OutputFormat>" +
              "<PageWidth>{3}in</PageWidth>" +
              "<PageHeight>{4}in</PageHeight>" +
              "<MarginLeft>{5}in</MarginLeft>" +
              "<MarginTop>{6}in</MarginTop>" +
              "<MarginRight>{7}in</MarginRight>" +
              "<MarginBottom>{8}in</MarginBottom>" +
              "<Columns>{9}</Columns>" +
              "<ColumnSpacing>{10}in</ColumnSpacing>" +
              "<Toolbar>False</Toolbar>" +
              "{11}" +
              "<ErrorResponsiveAsXml>true</ErrorResponsiveAsXml>" +
              "<AllowNewSessions>false</AllowNewSessions>" +
              "<PageCountMode>Actual</PageCountMode>" +
              "<PersistStreams>True</PersistStreams>" +
              "</DeviceInfo>";

            internal override string GetFullDeviceInfo(PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                throw new NotSupportedException();
            }

            internal override string GetPageRangeDeviceInfo(int startPageIndex, int endPageIndex, PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                // Same single-page rule as RPL: start and end must match, or ArgumentException is
                // thrown.
                if (startPageIndex != endPageIndex)
                {
                    throw new ArgumentException();
                }

                // Stays empty unless both DPI values are given, so supplying only one leaves out
                // both elements. For example, 300 and 300 put
                // <PrintDpiX>300</PrintDpiX><PrintDpiY>300</PrintDpiY> into slot {11}.
                string print = string.Empty;
                if (dpiX.HasValue && dpiY.HasValue)
                {
                    print = string.Format("<PrintDpiX>{0}</PrintDpiX><PrintDpiY>{1}</PrintDpiY>", dpiX.Value, dpiY.Value);
                }

                // Each dimension goes through FormatDimension, so a 20 mm left margin is written
                // as 0.79in. Columns is written as the plain integer.
                return string.Format(
                    DeviceInfo,
                    startPageIndex,
                    endPageIndex,
                    OutputFormatName,
                    FormatDimension(pageLayout.PageWidth),
                    FormatDimension(pageLayout.PageHeight),
                    FormatDimension(pageLayout.MarginLeft),
                    FormatDimension(pageLayout.MarginTop),
                    FormatDimension(pageLayout.MarginRight),
                    FormatDimension(pageLayout.MarginBottom),
                    pageLayout.Columns,
                    FormatDimension(pageLayout.ColumnSpacing),
                    print);
            }

            /// <summary>
            /// Image formats do not support page counting. GetPageCount already rejects them
            /// through SupportsPageCount, so only a direct call reaches this.
            /// </summary>
            internal override string GetPageCountDeviceInfo(PageLayout pageLayout)
            {
                throw new NotSupportedException();
            }

            internal override string FormatName
            {
                get
                {
                    return "IMAGE";
                }
            }

            internal override bool SupportsPageCount
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// Value written into the OutputFormat element of the image DeviceInfo, e.g. emf for
            /// EmfFormat.
            /// </summary>
            internal abstract string OutputFormatName { get; }
        }

        /// <summary>
        /// Image format producing EMF pages; apart from the OutputFormat value, everything comes
        /// from ImageFormatBase.
        /// </summary>
        internal class EmfFormat : ImageFormatBase
        {
            internal override string OutputFormatName
            {
                get
                {
                    return "emf";
                }
            }
        }

        /// <summary>
        /// PDF output. It is the only format here that builds full-report DeviceInfo, and one of
        /// two (with RGDI) that accept multi-page ranges. It does not support page counting.
        /// </summary>
        internal class PdfFormat : ReportFormat
        {
            /// <summary>
            /// Ten slots: {0} and {1} pages, {2}-{3} page width and height, {4}-{7} the margins,
            /// {8} the column count, {9} column spacing. There is no DPI slot, so the dpi arguments
            /// are ignored.
            /// </summary>
            static readonly string DeviceInfo =
                "<DeviceInfo>" +
                "<StartPage>{0}</StartPage>" +
                "<EndPage>{1}</EndPage>" +
                "<PageWidth>{2}in</PageWidth>" +
                "<PageHeight>{3}in</PageHeight>" +
                "<MarginLeft>{4}in</MarginLeft>" +
                "<MarginTop>{5}in</MarginTop>" +
                "<MarginRight>{6}in</MarginRight>" +
                "<MarginBottom>{7}in</MarginBottom>" +
                "<Columns>{8}</Columns>" +
                "<ColumnSpacing>{9}in</ColumnSpacing>" +
                "<Toolbar>False</Toolbar>" +
                "<ErrorResponsiveAsXml>true</ErrorResponsiveAsXml>" +
                "<AllowNewSessions>false</AllowNewSessions>" +
                "<PageCountMode>Actual</PageCountMode>" +
                "<PersistStreams>True</PersistStreams>" +
                "</DeviceInfo>";

            /// <summary>
            /// Passes 0 for both page slots when the whole document is requested; layout values are
            /// still converted to inches.
            /// </summary>
            internal override string GetFullDeviceInfo(PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                return string.Format(
                    DeviceInfo,
                    0,
                    0,
                    FormatDimension(pageLayout.PageWidth),
                    FormatDimension(pageLayout.PageHeight),
                    FormatDimension(pageLayout.MarginLeft),
                    FormatDimension(pageLayout.MarginTop),
                    FormatDimension(pageLayout.MarginRight),
                    FormatDimension(pageLayout.MarginBottom),
                    pageLayout.Columns,
                    FormatDimension(pageLayout.ColumnSpacing));
            }

            /// <summary>
            /// Accepts any range as given; for example, startPageIndex 2 with pageCount 3 from
            /// GetContent becomes StartPage 3 and EndPage 5.
            /// </summary>
            internal override string GetPageRangeDeviceInfo(int startPageIndex, int endPageIndex, PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                return string.Format(
                    DeviceInfo,
                    startPageIndex,
                    endPageIndex,
                    FormatDimension(pageLayout.PageWidth),
                    FormatDimension(pageLayout.PageHeight),
                    FormatDimension(pageLayout.MarginLeft),
                    FormatDimension(pageLayout.MarginTop),
                    FormatDimension(pageLayout.MarginRight),
                    FormatDimension(pageLayout.MarginBottom),
                    pageLayout.Columns,
                    FormatDimension(pageLayout.ColumnSpacing));
            }

            internal override string GetPageCountDeviceInfo(PageLayout pageLayout)
            {
                throw new NotSupportedException();
            }

            internal override string FormatName
            {
                get
                {
                    return "PDF";
                }
            }

            internal override bool SupportsPageCount
            {
                get
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// RGDI output uses the same template and page-count support as RPL. Unlike RPL, its range
        /// method does not enforce a single page.
        /// </summary>
        internal class RgdiFormat : ReportFormat
        {
            static readonly string DeviceInfo =
              "<DeviceInfo>" +
              "<Toolbar>False</Toolbar>" +
              "<SecondaryStreams>Embedded</SecondaryStreams>" +
              "<StreamNames>False</StreamNames>" +
              "<PageCountMode>Estimate</PageCountMode>" +
              "<StartPage>{0}</StartPage>" +
              "<EndPage>{1}</EndPage>" +
              "<ErrorResponsiveAsXml>true</ErrorResponsiveAsXml>" +
              "<AllowNewSessions>false</AllowNewSessions>" +
              "<MeasureItems>True</MeasureItems>" +
              "</DeviceInfo>";

            internal override string GetFullDeviceInfo(PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                throw new NotSupportedException();
            }

            internal override string GetPageRangeDeviceInfo(int startPageIndex, int endPageIndex, PageLayout pageLayout, int? dpiX, int? dpiY)
            {
                // No start/end comparison here, so a multi-page range is sent to the server as
                // given.
                return string.Format(DeviceInfo, startPageIndex, endPageIndex);
            }

            internal override string GetPageCountDeviceInfo(PageLayout pageLayout)
            {
                return string.Format(DeviceInfo, 0, 0);
            }

            internal override string FormatName
            {
                get
                {
                    return "RGDI";
                }
            }

            internal override bool SupportsPageCount
            {
                get
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Creates a new channel from the current management factory while holding the lock, so
        /// creation cannot interleave with SetConnectionOptions or Dispose touching the factory.
        /// Without a factory the scope wraps null, and callers check channel.Object for that.
        /// </summary>
        ChannelScope<C1.ImportServices.ReportingService4.ReportingService2005SoapChannel> GetReportingServiceChannel()
        {
            lock (this)
            {
                return _reportingService == null ? new ChannelScope<C1.ImportServices.ReportingService4.ReportingService2005SoapChannel>(null) : new ChannelScope<C1.ImportServices.ReportingService4.ReportingService2005SoapChannel>(_reportingService.CreateChannel());
            }
        }

        /// <summary>
        /// Execution-endpoint counterpart of GetReportingServiceChannel. Each public operation
        /// takes its own channel and disposes the scope when its request ends.
        /// </summary>
        ChannelScope<ReportExecutionServiceSoapChannel> GetReportExecutionServiceChannel()
        {
            lock (this)
            {
                return _reportExecutionService == null ? new ChannelScope<ReportExecutionServiceSoapChannel>(null) : new ChannelScope<ReportExecutionServiceSoapChannel>(_reportExecutionService.CreateChannel());
            }
        }

        /// <summary>
        /// Copies the parameters into a new List the session owns; the ReportParameter objects
        /// themselves are shared with executionInfo. Builds the default layout with one column,
        /// zero spacing, and margins and page size taken directly from ReportPageSettings.
        /// </summary>
        void Open(ExecutionInfo executionInfo)
        {
            _reportPath = executionInfo.ReportPath;
            _executionID = executionInfo.ExecutionID;
            var reportParameters = new List<ReportParameter>();
            foreach (var item in executionInfo.Parameters)
            {
                reportParameters.Add(item);
            }
            _reportParameters = reportParameters;
            _defaultPageLayout = new PageLayout
            {
                Columns = 1,
                ColumnSpacing = 0,
                MarginLeft = executionInfo.ReportPageSettings.Margins.Left,
                MarginTop = executionInfo.ReportPageSettings.Margins.Top,
                MarginRight = executionInfo.ReportPageSettings.Margins.Right,
                MarginBottom = executionInfo.ReportPageSettings.Margins.Bottom,
                PageWidth = executionInfo.ReportPageSettings.PaperSize.Width,
                PageHeight = executionInfo.ReportPageSettings.PaperSize.Height
            };
        }

        /// <summary>
        /// Converts an execution-endpoint parameter value to the management-endpoint type by
        /// copying Label, Name and Value. Null input gives null.
        /// </summary>
        public static C1.ImportServices.ReportingService4.ParameterValue FromExecutionParameter(C1.ImportServices.ReportExecution4.ParameterValue value)
        {
            if (value == null)
            {
                return null;
            }

            return new C1.ImportServices.ReportingService4.ParameterValue
            {
                Label = value.Label,
                Name = value.Name,
                Value = value.Value
            };
        }

        /// <summary>
        /// Null or empty input gives null rather than an empty array, so GetReportParametersRequest
        /// then carries no Values. Null elements map to null through FromExecutionParameter.
        /// </summary>
        static C1.ImportServices.ReportingService4.ParameterValue[] FromExecutionParameters(IList<C1.ImportServices.ReportExecution4.ParameterValue> values)
        {
            if (values == null || values.Count == 0)
            {
                return null;
            }

            var parameters = new C1.ImportServices.ReportingService4.ParameterValue[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                parameters[i] = FromExecutionParameter(values[i]);
            }
            return parameters;
        }

        /// <summary>
        /// Maps management valid values to the execution type by label and value. Null or empty
        /// input returns null, so a target's ValidValues becomes null rather than an empty array.
        /// </summary>
        public static C1.ImportServices.ReportExecution4.ValidValue[] FromValidValues(C1.ImportServices.ReportingService4.ValidValue[] validValues)
        {
            if (validValues == null || validValues.Length == 0)
            {
                return null;
            }

            var values = new C1.ImportServices.ReportExecution4.ValidValue[validValues.Length];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = new C1.ImportServices.ReportExecution4.ValidValue
                {
                    Label = validValues[i].Label,
                    Value = validValues[i].Value
                };
            }
            return values;
        }

        /// <summary>
        /// Copies field by field into the execution type. State and Type are cast by underlying
        /// numeric value, so each member maps to the one with the same number in the other enum.
        /// DefaultValues and Dependencies are assigned by reference, so the result shares those
        /// arrays with the source.
        /// </summary>
        public static C1.ImportServices.ReportExecution4.ReportParameter ToExecutionParameter(C1.ImportServices.ReportingService4.ReportParameter value)
        {
            if (value == null)
            {
                return null;
            }

            return new C1.ImportServices.ReportExecution4.ReportParameter
            {
                AllowBlank = value.AllowBlank,
                AllowBlankSpecified = value.AllowBlankSpecified,
                DefaultValues = value.DefaultValues,
                DefaultValuesQueryBased = value.DefaultValuesQueryBased,
                DefaultValuesQueryBasedSpecified = value.DefaultValuesQueryBasedSpecified,
                Dependencies = value.Dependencies,
                ErrorMessage = value.ErrorMessage,
                MultiValue = value.MultiValue,
                MultiValueSpecified = value.MultiValueSpecified,
                Name = value.Name,
                Nullable = value.Nullable,
                NullableSpecified = value.NullableSpecified,
                Prompt = value.Prompt,
                PromptUser = value.PromptUser,
                PromptUserSpecified = value.PromptUserSpecified,
                QueryParameter = value.QueryParameter,
                QueryParameterSpecified = value.QueryParameterSpecified,
                State = (ParameterStateEnum)value.State,
                StateSpecified = value.StateSpecified,
                Type = (ParameterTypeEnum)value.Type,
                TypeSpecified = value.TypeSpecified,
                ValidValues = FromValidValues(value.ValidValues),
                ValidValuesQueryBased = value.ValidValuesQueryBased,
                ValidValuesQueryBasedSpecified = value.ValidValuesQueryBasedSpecified
            };
        }

        /// <summary>
        /// Converts each element through ToExecutionParameter. Null or empty input gives null, and
        /// null elements stay null.
        /// </summary>
        public static C1.ImportServices.ReportExecution4.ReportParameter[] ToExecutionParameters(C1.ImportServices.ReportingService4.ReportParameter[] values)
        {
            if (values == null || values.Length == 0)
            {
                return null;
            }

            C1.ImportServices.ReportExecution4.ReportParameter[] parameters = new C1.ImportServices.ReportExecution4.ReportParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = ToExecutionParameter(values[i]);
            }
            return parameters;
        }

        /// <summary>
        /// Aborts both factories under the lock the channel getters take, so no channel is created
        /// from a factory while it is being torn down. Session fields are not cleared.
        /// </summary>
        public override void Dispose()
        {
            lock (this)
            {
                ConnectionBase.AbortChannelFactory(ref _reportingService);
                ConnectionBase.AbortChannelFactory(ref _reportExecutionService);
            }
        }

        /// <summary>
        /// Applies the base options first, outside the lock. Then, under the lock, it aborts the
        /// old factories and rebuilds both from one binding for the given server, applying
        /// credentials to each factory before any channel is created from it.
        /// </summary>
        public override void SetConnectionOptions(string reportServer, ConnectionOptions connectionOptions)
        {
            base.SetConnectionOptions(reportServer, connectionOptions);

            lock (this)
            {
                ConnectionBase.AbortChannelFactory(ref _reportingService);
                ConnectionBase.AbortChannelFactory(ref _reportExecutionService);

                var binding = CreateBinding(reportServer);

                // The management endpoint is ReportService2005.asmx under the server address.
                _reportingService = new ChannelFactory<C1.ImportServices.ReportingService4.ReportingService2005SoapChannel>(binding, new EndpointAddress(ConnectionBase.Combine(reportServer, "ReportService2005.asmx")));
                ApplyCredentials(_reportingService.Credentials);

                // The execution endpoint path comes from ConnectionBase.ReportExecutionAsmxPath;
                // it shares the binding built above.
                _reportExecutionService = new ChannelFactory<ReportExecutionServiceSoapChannel>(binding, new EndpointAddress(ConnectionBase.Combine(reportServer, ConnectionBase.ReportExecutionAsmxPath)));
                ApplyCredentials(_reportExecutionService.Credentials);
            }
        }

        /// <summary>
        /// Clears the session, then loads one of three address kinds: a report path (LoadReport), a
        /// drillthrough target of an existing execution (LoadDrillthroughTarget), or an existing
        /// session by ID (GetExecutionInfo). Session fields are filled only after the request
        /// succeeds; on cancellation or failure they stay as Clear left them.
        /// </summary>
        public void Open(ReportAddressBase reportAddress, CancellationToken cancellationToken)
        {
            Clear();
            ExecutionInfo executionInfo = null;

            using (var channel = this.GetReportExecutionServiceChannel())
            {
                // A null channel means no execution factory is set, and this is reported as
                // cancellation rather than as a configuration error.
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    var reportAddressFile = reportAddress as ReportAddress;
                    if (reportAddressFile != null)
                    {
                        using (CreateOperationScope(channel.Object))
                        {
                            var request = new LoadReportRequest();
                            // The path is normalized to start with AltDirectorySeparator before
                            // sending.
                            request.Report = CheckReportPath(reportAddressFile.ReportPath);
                            var result = channel.Object.BeginLoadReport(request, null, null);
                            // If the call did not finish synchronously, WaitAny blocks on the
                            // call's handle and the token's handle. Index 1 means cancellation was
                            // signalled first, so the channel is aborted and
                            // OperationCanceledException is thrown. If both are signalled, WaitAny
                            // returns index 0 and the result is kept. The End call then returns
                            // the result or throws the server's error.
                            if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                            {
                                channel.Abort();
                                throw new OperationCanceledException();
                            }
                            executionInfo = channel.Object.EndLoadReport(result).executionInfo;
                        }
                    }
                    else
                    {
                        var drillthroughAddress = reportAddress as DrillthroughReportAddress;
                        if (drillthroughAddress != null)
                        {
                            using (CreateOperationScope(channel.Object))
                            {
                                var request = new LoadDrillthroughTargetRequest();
                                // The request targets the source execution named by
                                // drillthroughAddress.ExecutionID. The ID stored afterwards is the
                                // one in the returned ExecutionInfo.
                                request.ExecutionHeader = new ExecutionHeader { ExecutionID = drillthroughAddress.ExecutionID };
                                request.DrillthroughID = drillthroughAddress.DrillthroughID;
                                var result = channel.Object.BeginLoadDrillthroughTarget(request, null, null);
                                if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                                {
                                    channel.Abort();
                                    throw new OperationCanceledException();
                                }
                                executionInfo = channel.Object.EndLoadDrillthroughTarget(result).ExecutionInfo;
                            }
                        }
                        else
                        {
                            var sessionAddress = reportAddress as SessionReportAddress;
                            if (sessionAddress != null)
                            {
                                using (CreateOperationScope(channel.Object))
                                {
                                    var request = new GetExecutionInfoRequest();
                                    request.ExecutionHeader = new ExecutionHeader { ExecutionID = sessionAddress.SessionID };
                                    // An empty TrustedUserHeader is attached on this request only.
                                    request.TrustedUserHeader = new TrustedUserHeader();
                                    var result = channel.Object.BeginGetExecutionInfo(request, null, null);
                                    if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                                    {
                                        channel.Abort();
                                        throw new OperationCanceledException();
                                    }
                                    executionInfo = channel.Object.EndGetExecutionInfo(result).executionInfo;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Security failures become SecurityException naming the server and the
                    // address. Everything else, including the OperationCanceledException thrown
                    // above, is rethrown unchanged.
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, reportAddress.ToString()), ex);
                    }
                    throw;
                }
            }

            // Runs only after the channel scope closed without an exception, so a failed load
            // never leaves half-filled session fields.
            Open(executionInfo);
            _reportAddress = reportAddress;
        }

        /// <summary>
        /// Asks the management endpoint for the report's parameters given the supplied values, then
        /// merges the reply into the stored definitions. It needs a prior Open, because it uses
        /// _reportPath and _reportParameters.
        /// </summary>
        public void RefreshParameters(IList<C1.ImportServices.ReportExecution4.ParameterValue> values, CancellationToken cancellationToken)
        {
            C1.ImportServices.ReportingService4.ReportParameter[] parameters;
            using (var channel = this.GetReportingServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new C1.ImportServices.ReportingService4.GetReportParametersRequest();
                        request.Report = CheckReportPath(_reportPath);
                        request.ForRendering = true;
                        // Null or empty values become a null Values array in the request.
                        request.Values = FromExecutionParameters(values);
                        var result = channel.Object.BeginGetReportParameters(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        parameters = channel.Object.EndGetReportParameters(result).Parameters;
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }

            // Merges by case-insensitive name, so a returned "region" updates a stored "Region".
            // Returned names with no match are dropped, stored parameters missing from the reply
            // keep their old data, and Name itself is never overwritten.
            for (int i = 0; i < parameters.Length; i++)
            {
                var source = parameters[i];
                var target = this._reportParameters.FirstOrDefault(p => string.Compare(p.Name, source.Name, StringComparison.OrdinalIgnoreCase) == 0);
                if (target != null)
                {
                    target.AllowBlank = source.AllowBlank;
                    target.AllowBlankSpecified = source.AllowBlankSpecified;
                    target.DefaultValues = source.DefaultValues;
                    target.DefaultValuesQueryBased = source.DefaultValuesQueryBased;
                    target.DefaultValuesQueryBasedSpecified = source.DefaultValuesQueryBasedSpecified;
                    target.Dependencies = source.Dependencies;
                    target.ErrorMessage = source.ErrorMessage;
                    target.MultiValue = source.MultiValue;
                    target.MultiValueSpecified = source.MultiValueSpecified;
                    target.Nullable = source.Nullable;
                    target.NullableSpecified = source.NullableSpecified;
                    target.Prompt = source.Prompt;
                    target.PromptUser = source.PromptUser;
                    target.PromptUserSpecified = source.PromptUserSpecified;
                    target.QueryParameter = source.QueryParameter;
                    target.QueryParameterSpecified = source.QueryParameterSpecified;
                    // The State and Type enums are converted by numeric value, as in
                    // ToExecutionParameter.
                    target.State = (C1.ImportServices.ReportExecution4.ParameterStateEnum)source.State;
                    target.StateSpecified = source.StateSpecified;
                    target.Type = (C1.ImportServices.ReportExecution4.ParameterTypeEnum)source.Type;
                    target.TypeSpecified = source.TypeSpecified;
                    // Passes through FromValidValues, so an empty list from the server is stored
                    // as null.
                    target.ValidValues = FromValidValues(source.ValidValues);
                    target.ValidValuesQueryBased = source.ValidValuesQueryBased;
                    target.ValidValuesQueryBasedSpecified = source.ValidValuesQueryBasedSpecified;
                }
            }
        }

        /// <summary>
        /// Sends the values to the current execution, with EffectiveCulture's name as the parameter
        /// language, and replaces the stored parameter list with the one in the returned execution
        /// info.
        /// </summary>
        public void ApplyParameterValues(C1.ImportServices.ReportExecution4.ParameterValue[] values, CancellationToken cancellationToken)
        {
            C1.ImportServices.ReportExecution4.ReportParameter[] parameters;
            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var setParameters = new SetExecutionParametersRequest();
                        setParameters.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        setParameters.ParameterLanguage = EffectiveCulture.Name;
                        setParameters.Parameters = values;
                        var result = channel.Object.BeginSetExecutionParameters(setParameters, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        parameters = channel.Object.EndSetExecutionParameters(result).executionInfo.Parameters;
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }

            // Replaces the whole list: a list obtained earlier from Parameters no longer belongs
            // to the session after this.
            _reportParameters = parameters;
        }

        /// <summary>
        /// Renders part or all of the report in the given format. A null layout falls back to
        /// DefaultPageLayout; if that is also null, as before any Open, ArgumentException is thrown
        /// before a channel is taken.
        /// </summary>
        public byte[] GetContent(int startPageIndex, int pageCount, ReportFormat format, PageLayout pageLayout, int? dpiX, int? dpiY, CancellationToken cancellationToken)
        {
            if (pageLayout == null)
            {
                pageLayout = _defaultPageLayout;
            }

            if (pageLayout == null)
            {
                throw new ArgumentException();
            }

            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    string deviceInfo;
                    // A zero, negative or int.MaxValue page count means the whole document, which
                    // also keeps startPageIndex + pageCount from overflowing in the range branch.
                    // Otherwise the 0-based index becomes 1-based pages: index 0 with count 1
                    // gives pages 1 to 1, and index 9 with count 3 gives pages 10 to 12.
                    if (pageCount <= 0 || pageCount == int.MaxValue)
                    {
                        deviceInfo = format.GetFullDeviceInfo(pageLayout, dpiX, dpiY);
                    }
                    else
                    {
                        // The DeviceInfo is built inside the try, so ArgumentException or
                        // NotSupportedException from the format goes through the catch and is
                        // rethrown as is.
                        deviceInfo = format.GetPageRangeDeviceInfo(startPageIndex + 1, startPageIndex + pageCount, pageLayout, dpiX, dpiY);
                    }

                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new RenderRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        request.Format = format.FormatName;
                        request.DeviceInfo = deviceInfo;
                        var result = channel.Object.BeginRender(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        // Returns the rendered bytes in the requested format.
                        return channel.Object.EndRender(result).Result;
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Raw variant: the format name and DeviceInfo XML are passed through untouched, with no
        /// layout fallback or page-range handling.
        /// </summary>
        public byte[] GetContent(string format, string deviceInfo, CancellationToken cancellationToken)
        {
            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new RenderRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        request.Format = format;
                        request.DeviceInfo = deviceInfo;
                        var result = channel.Object.BeginRender(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        return channel.Object.EndRender(result).Result;
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Renders once with the format's page-count DeviceInfo, discards the output, then reads
        /// NumPages from the execution info. Only formats whose SupportsPageCount is true are
        /// accepted, which here means RPL and RGDI.
        /// </summary>
        public int GetPageCount(ReportFormat format, PageLayout pageLayout, CancellationToken cancellationToken)
        {
            if (!format.SupportsPageCount)
            {
                throw new NotSupportedException();
            }

            // The layout is resolved and null-checked even though the RPL and RGDI page-count
            // DeviceInfo ignore it, so with no report opened this throws ArgumentException.
            if (pageLayout == null)
            {
                pageLayout = _defaultPageLayout;
            }

            if (pageLayout == null)
            {
                throw new ArgumentException();
            }

            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new RenderRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        request.Format = format.FormatName;
                        request.DeviceInfo = format.GetPageCountDeviceInfo(pageLayout);
                        var result = channel.Object.BeginRender(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        // The output is discarded; EndRender still completes the render call and
                        // raises any server error before the info request is sent.
                        channel.Object.EndRender(result);

                        // Both requests share one channel and one operation scope, and
                        // cancellation during either one aborts that channel.
                        var infoRequest = new GetExecutionInfoRequest();
                        infoRequest.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        var infoResult = channel.Object.BeginGetExecutionInfo(infoRequest, null, null);
                        if (!infoResult.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { infoResult.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        return channel.Object.EndGetExecutionInfo(infoResult).executionInfo.NumPages;
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// A missing channel, a cancellation or an aborted communication all yield null here
        /// instead of an exception, so null covers "no map" and "cancelled" alike. Security
        /// failures still throw.
        /// </summary>
        public DocumentMapNode GetDocumentMap(CancellationToken cancellationToken)
        {
            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    return null;
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new GetDocumentMapRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        var result = channel.Object.BeginGetDocumentMap(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            return null;
                        }
                        return channel.Object.EndGetDocumentMap(result).result;
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    // Aborted communication maps to null as well; other errors are rethrown.
                    if (ConnectionBase.IsCommunicationAborted(ex))
                    {
                        return null;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends a toggle for the given item ID in the current execution and returns the Found flag
        /// from the reply.
        /// </summary>
        public bool ToggleItem(string toggleID, CancellationToken cancellationToken)
        {
            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new ToggleItemRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        request.ToggleID = toggleID;
                        var result = channel.Object.BeginToggleItem(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        return channel.Object.EndToggleItem(result).Found;
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Applies an interactive sort on the given item, optionally clearing other sorts through
        /// the clear flag. The reply's 1-based PageNumber becomes a 0-based index, so page 3
        /// becomes 2.
        /// </summary>
        public ReportPosition Sort(string sortID, SortDirectionEnum direction, bool clear, CancellationToken cancellationToken)
        {
            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new SortRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        request.Clear = clear;
                        request.Direction = direction;
                        request.SortItem = sortID;
                        var result = channel.Object.BeginSort(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        var response = channel.Object.EndSort(result);
                        return new ReportPosition(response.ReportItem, response.PageNumber - 1);
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Navigates to a bookmark and returns the item's UniqueName with the 0-based page index,
        /// e.g. page 1 becomes 0.
        /// </summary>
        public ReportPosition NavigateBookmark(string bookmarkID, CancellationToken cancellationToken)
        {
            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new NavigateBookmarkRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        request.BookmarkID = bookmarkID;
                        var result = channel.Object.BeginNavigateBookmark(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        var response = channel.Object.EndNavigateBookmark(result);
                        return new ReportPosition(response.UniqueName, response.PageNumber - 1);
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// The reply is read only for its page number, so the returned position reuses the docMapID
        /// passed in as the item name.
        /// </summary>
        public ReportPosition NavigateDocumentMap(string docMapID, CancellationToken cancellationToken)
        {
            using (var channel = this.GetReportExecutionServiceChannel())
            {
                if (channel.Object == null)
                {
                    throw new OperationCanceledException();
                }

                try
                {
                    using (CreateOperationScope(channel.Object))
                    {
                        var request = new NavigateDocumentMapRequest();
                        request.ExecutionHeader = new ExecutionHeader
                        {
                            ExecutionID = _executionID
                        };
                        request.DocMapID = docMapID;
                        var result = channel.Object.BeginNavigateDocumentMap(request, null, null);
                        if (!result.CompletedSynchronously && WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
                        {
                            channel.Abort();
                            throw new OperationCanceledException();
                        }
                        var response = channel.Object.EndNavigateDocumentMap(result);
                        return new ReportPosition(docMapID, response.PageNumber - 1);
                    }
                }
                catch (Exception ex)
                {
                    if (ConnectionBase.IsMessageSecurityException(ex))
                    {
                        throw new SecurityException(ConnectionBase.Combine(ReportServer, _reportPath), ex);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Prefixes AltDirectorySeparator when it is missing. A path that already starts with it is
        /// returned unchanged, so repeated calls do not double the prefix.
        /// </summary>
        public static string CheckReportPath(string reportPath)
        {
            if (reportPath.StartsWith(AltDirectorySeparator))
            {
                return reportPath;
            }

            return AltDirectorySeparator + reportPath;
        }

        /// <summary>
        /// Null until an Open call succeeds.
        /// </summary>
        public ReportAddressBase ReportAddress
        {
            get { return _reportAddress; }
        }

        public string ReportPath
        {
            get { return _reportPath; }
        }

        public string ExecutionID
        {
            get { return _executionID; }
        }

        /// <summary>
        /// Returns the live list: RefreshParameters changes its elements in place, and
        /// ApplyParameterValues swaps it for a new array that a reference taken earlier will not
        /// reflect.
        /// </summary>
        public IList<C1.ImportServices.ReportExecution4.ReportParameter> Parameters
        {
            get { return _reportParameters; }
        }

        /// <summary>
        /// Layout used when GetContent or GetPageCount receives null; null until Open succeeds.
        /// </summary>
        public PageLayout DefaultPageLayout
        {
            get { return _defaultPageLayout; }
        }
    }
}
