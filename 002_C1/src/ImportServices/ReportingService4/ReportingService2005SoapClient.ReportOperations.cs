/*
 * Provides report operations of a SOAP service client in three call styles: blocking calls,
 * Begin/End pairs, and event-based Async methods that raise a Completed event. The blocking and
 * Begin methods pack their arguments into a request message and send it through explicit interface
 * members that forward to the WCF Channel. The End and blocking methods unwrap the response into a
 * returned ServerInfoHeader plus out parameters. The Async methods pass their arguments as an
 * object array to InvokeAsync, private adapters unpack that array by position for Begin and repack
 * End results into an array, and a completion handler turns that array into typed event args. The
 * adapter delegates are cached in fields once created.
 */
using System;
using System.ServiceModel;
using System.Threading;

namespace C1.ImportServices.ReportingService4
{
    /// <summary>
    /// Provides methods of interaction with a report.
    /// </summary>
    public partial class ReportingService2005SoapClient
    {
        /// <summary>
        /// Passes a null user state, so handlers of SetReportParametersCompleted see null in
        /// UserState.
        /// </summary>
        public void SetReportParametersAsync(BatchHeader BatchHeader, string Report, ReportParameter[] Parameters)
        {
            SetReportParametersAsync(BatchHeader, Report, Parameters, null);
        }

        /// <summary>
        /// Starts the operation without blocking; the outcome, including any service fault, arrives
        /// only through SetReportParametersCompleted rather than as a thrown exception here.
        /// </summary>
        public void SetReportParametersAsync(BatchHeader BatchHeader, string Report, ReportParameter[] Parameters, object userState)
        {
            // The three delegates are created on the first call and reused by later calls, so
            // repeated calls do not allocate new delegates.
            if (setReportParametersAsyncBegin == null)
                setReportParametersAsyncBegin = new BeginOperationDelegate(InvokeBeginSetReportParameters);
            if (setReportParametersAsyncEnd == null)
                setReportParametersAsyncEnd = new EndOperationDelegate(InvokeEndSetReportParameters);
            if (setReportParametersAsyncCompleted == null)
                setReportParametersAsyncCompleted = new SendOrPostCallback(OnSetReportParametersCompleted);
            // The array order BatchHeader, Report, Parameters is positional and must match the
            // indexes the begin adapter reads; reordering one side without the other breaks the
            // casts.
            InvokeAsync(setReportParametersAsyncBegin, new object[] { BatchHeader, Report, Parameters }, setReportParametersAsyncEnd, setReportParametersAsyncCompleted, userState);
        }

        /// <summary>
        /// Runs as the completion callback that InvokeAsync posts; state carries the Results array
        /// built by the end adapter plus Error, Cancelled and UserState.
        /// </summary>
        private void OnSetReportParametersCompleted(object state)
        {
            // With no subscriber the result, including any error, is dropped silently.
            if (SetReportParametersCompleted != null)
            {
                // The cast holds because InvokeAsync hands its completion callback an
                // InvokeAsyncCompletedEventArgs.
                var e = (InvokeAsyncCompletedEventArgs)state;
                SetReportParametersCompleted(this, new SetReportParametersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that forwards a null user state.
        /// </summary>
        public void CreateLinkedReportAsync(BatchHeader BatchHeader, string Report, string Parent, string Link, Property[] Properties)
        {
            CreateLinkedReportAsync(BatchHeader, Report, Parent, Link, Properties, null);
        }

        /// <summary>
        /// Queues the linked-report creation through the cached adapter delegates and reports back
        /// through CreateLinkedReportCompleted.
        /// </summary>
        public void CreateLinkedReportAsync(BatchHeader BatchHeader, string Report, string Parent, string Link, Property[] Properties, object userState)
        {
            if (createLinkedReportAsyncBegin == null)
                createLinkedReportAsyncBegin = new BeginOperationDelegate(InvokeBeginCreateLinkedReport);
            if (createLinkedReportAsyncEnd == null)
                createLinkedReportAsyncEnd = new EndOperationDelegate(InvokeEndCreateLinkedReport);
            if (createLinkedReportAsyncCompleted == null)
                createLinkedReportAsyncCompleted = new SendOrPostCallback(OnCreateLinkedReportCompleted);
            // Five inputs in the order BatchHeader, Report, Parent, Link, Properties;
            // InvokeBeginCreateLinkedReport reads them back at indexes 0 to 4.
            InvokeAsync(createLinkedReportAsyncBegin, new object[] { BatchHeader, Report, Parent, Link, Properties }, createLinkedReportAsyncEnd, createLinkedReportAsyncCompleted, userState);
        }

        /// <summary>
        /// Wraps the one-element Results array from InvokeEndCreateLinkedReport into
        /// CreateLinkedReportCompletedEventArgs.
        /// </summary>
        private void OnCreateLinkedReportCompleted(object state)
        {
            if (CreateLinkedReportCompleted != null)
            {
                var e = (InvokeAsyncCompletedEventArgs)state;
                CreateLinkedReportCompleted(this, new CreateLinkedReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetReportLinkAsync(string Report)
        {
            GetReportLinkAsync(Report, null);
        }

        /// <summary>
        /// Only the report path is sent, so the packed array has a single element.
        /// </summary>
        public void GetReportLinkAsync(string Report, object userState)
        {
            if (getReportLinkAsyncBegin == null)
                getReportLinkAsyncBegin = new BeginOperationDelegate(InvokeBeginGetReportLink);
            if (getReportLinkAsyncEnd == null)
                getReportLinkAsyncEnd = new EndOperationDelegate(InvokeEndGetReportLink);
            if (getReportLinkAsyncCompleted == null)
                getReportLinkAsyncCompleted = new SendOrPostCallback(OnGetReportLinkCompleted);
            // Index 0 of the array is Report, matching InvokeBeginGetReportLink.
            InvokeAsync(getReportLinkAsyncBegin, new object[] { Report }, getReportLinkAsyncEnd, getReportLinkAsyncCompleted, userState);
        }

        /// <summary>
        /// Results here hold Link at index 0 and the ServerInfoHeader at index 1, as built by
        /// InvokeEndGetReportLink.
        /// </summary>
        private void OnGetReportLinkCompleted(object state)
        {
            if (GetReportLinkCompleted != null)
            {
                var e = (InvokeAsyncCompletedEventArgs)state;
                GetReportLinkCompleted(this, new GetReportLinkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void SetReportLinkAsync(BatchHeader BatchHeader, string Report, string Link)
        {
            SetReportLinkAsync(BatchHeader, Report, Link, null);
        }

        /// <summary>
        /// Same lazy-delegate pattern as the other Async methods, bound to the SetReportLink
        /// adapters.
        /// </summary>
        public void SetReportLinkAsync(BatchHeader BatchHeader, string Report, string Link, object userState)
        {
            if (setReportLinkAsyncBegin == null)
                setReportLinkAsyncBegin = new BeginOperationDelegate(InvokeBeginSetReportLink);
            if (setReportLinkAsyncEnd == null)
                setReportLinkAsyncEnd = new EndOperationDelegate(InvokeEndSetReportLink);
            if (setReportLinkAsyncCompleted == null)
                setReportLinkAsyncCompleted = new SendOrPostCallback(OnSetReportLinkCompleted);
            // Order BatchHeader, Report, Link must match indexes 0, 1, 2 read in
            // InvokeBeginSetReportLink.
            InvokeAsync(setReportLinkAsyncBegin, new object[] { BatchHeader, Report, Link }, setReportLinkAsyncEnd, setReportLinkAsyncCompleted, userState);
        }

        /// <summary>
        /// Converts the completion state into SetReportLinkCompletedEventArgs only when a handler
        /// is attached.
        /// </summary>
        private void OnSetReportLinkCompleted(object state)
        {
            if (SetReportLinkCompleted != null)
            {
                var e = (InvokeAsyncCompletedEventArgs)state;
                SetReportLinkCompleted(this, new SetReportLinkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetRenderResourceAsync(string Format, string DeviceInfo)
        {
            GetRenderResourceAsync(Format, DeviceInfo, null);
        }

        /// <summary>
        /// Requests a rendering resource by format and device info, reporting through
        /// GetRenderResourceCompleted.
        /// </summary>
        public void GetRenderResourceAsync(string Format, string DeviceInfo, object userState)
        {
            if (getRenderResourceAsyncBegin == null)
                getRenderResourceAsyncBegin = new BeginOperationDelegate(InvokeBeginGetRenderResource);
            if (getRenderResourceAsyncEnd == null)
                getRenderResourceAsyncEnd = new EndOperationDelegate(InvokeEndGetRenderResource);
            if (getRenderResourceAsyncCompleted == null)
                getRenderResourceAsyncCompleted = new SendOrPostCallback(OnGetRenderResourceCompleted);
            // Format is index 0 and DeviceInfo index 1 for InvokeBeginGetRenderResource.
            InvokeAsync(getRenderResourceAsyncBegin, new object[] { Format, DeviceInfo }, getRenderResourceAsyncEnd, getRenderResourceAsyncCompleted, userState);
        }

        /// <summary>
        /// Results carry the resource bytes, the MIME type and the ServerInfoHeader in that order,
        /// as packed by InvokeEndGetRenderResource.
        /// </summary>
        private void OnGetRenderResourceCompleted(object state)
        {
            if (GetRenderResourceCompleted != null)
            {
                var e = (InvokeAsyncCompletedEventArgs)state;
                GetRenderResourceCompleted(this, new GetRenderResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void SetExecutionOptionsAsync(BatchHeader BatchHeader, string Report, ExecutionSettingEnum ExecutionSetting, ScheduleDefinitionOrReference Item)
        {
            SetExecutionOptionsAsync(BatchHeader, Report, ExecutionSetting, Item, null);
        }

        /// <summary>
        /// Queues a change of a report's execution setting and its schedule item.
        /// </summary>
        public void SetExecutionOptionsAsync(BatchHeader BatchHeader, string Report, ExecutionSettingEnum ExecutionSetting, ScheduleDefinitionOrReference Item, object userState)
        {
            if (setExecutionOptionsAsyncBegin == null)
                setExecutionOptionsAsyncBegin = new BeginOperationDelegate(InvokeBeginSetExecutionOptions);
            if (setExecutionOptionsAsyncEnd == null)
                setExecutionOptionsAsyncEnd = new EndOperationDelegate(InvokeEndSetExecutionOptions);
            if (setExecutionOptionsAsyncCompleted == null)
                setExecutionOptionsAsyncCompleted = new SendOrPostCallback(OnSetExecutionOptionsCompleted);
            // ExecutionSetting is boxed into the array here and unboxed by the exact enum type in
            // the begin adapter.
            InvokeAsync(setExecutionOptionsAsyncBegin, new object[] { BatchHeader, Report, ExecutionSetting, Item }, setExecutionOptionsAsyncEnd, setExecutionOptionsAsyncCompleted, userState);
        }

        /// <summary>
        /// Builds SetExecutionOptionsCompletedEventArgs from the completion state when someone
        /// listens.
        /// </summary>
        private void OnSetExecutionOptionsCompleted(object state)
        {
            if (SetExecutionOptionsCompleted != null)
            {
                var e = (InvokeAsyncCompletedEventArgs)state;
                SetExecutionOptionsCompleted(this, new SetExecutionOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void GetExecutionOptionsAsync(string Report)
        {
            GetExecutionOptionsAsync(Report, null);
        }

        /// <summary>
        /// Queues a read of a report's execution options, answered through
        /// GetExecutionOptionsCompleted.
        /// </summary>
        public void GetExecutionOptionsAsync(string Report, object userState)
        {
            if (getExecutionOptionsAsyncBegin == null)
                getExecutionOptionsAsyncBegin = new BeginOperationDelegate(InvokeBeginGetExecutionOptions);
            if (getExecutionOptionsAsyncEnd == null)
                getExecutionOptionsAsyncEnd = new EndOperationDelegate(InvokeEndGetExecutionOptions);
            if (getExecutionOptionsAsyncCompleted == null)
                getExecutionOptionsAsyncCompleted = new SendOrPostCallback(OnGetExecutionOptionsCompleted);
            // Single-element array with Report at index 0.
            InvokeAsync(getExecutionOptionsAsyncBegin, new object[] { Report }, getExecutionOptionsAsyncEnd, getExecutionOptionsAsyncCompleted, userState);
        }

        /// <summary>
        /// Results hold ExecutionSetting, Item and the ServerInfoHeader at indexes 0, 1, 2.
        /// </summary>
        private void OnGetExecutionOptionsCompleted(object state)
        {
            if (GetExecutionOptionsCompleted != null)
            {
                var e = (InvokeAsyncCompletedEventArgs)state;
                GetExecutionOptionsCompleted(this, new GetExecutionOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the cache-options call; Results hold only the ServerInfoHeader,
        /// as packed by OnEndSetCacheOptions.
        /// </summary>
        private void OnSetCacheOptionsCompleted(object state)
        {
            if (SetCacheOptionsCompleted != null)
            {
                var e = (InvokeAsyncCompletedEventArgs)state;
                SetCacheOptionsCompleted(this, new SetCacheOptionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes null as the user state to the overload that also takes userState.
        /// </summary>
        public void SetCacheOptionsAsync(BatchHeader BatchHeader, string Report, bool CacheReport, ExpirationDefinition Item)
        {
            SetCacheOptionsAsync(BatchHeader, Report, CacheReport, Item, null);
        }

        /// <summary>
        /// Explicit interface member: it is reachable only through a ReportingService2005Soap
        /// reference, which is why the public wrappers cast this before calling it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateLinkedReportResponse ReportingService2005Soap.CreateLinkedReport(CreateLinkedReportRequest request)
        {
            // Hands the message-shaped request to the WCF channel proxy, which performs the actual
            // SOAP exchange.
            return Channel.CreateLinkedReport(request);
        }

        /// <summary>
        /// Blocking call that wraps the five arguments in a request and returns only the response's
        /// ServerInfoHeader.
        /// </summary>
        public ServerInfoHeader CreateLinkedReport(BatchHeader BatchHeader, string Report, string Parent, string Link, Property[] Properties)
        {
            var request = new CreateLinkedReportRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                Parent = Parent,
                Link = Link,
                Properties = Properties
            };
            // The cast selects the explicit interface member; without it the call would not
            // resolve, since no public overload takes a request object.
            return ((ReportingService2005Soap)this).CreateLinkedReport(request).ServerInfoHeader;
        }

        /// <summary>
        /// Begin half of the channel's asynchronous pattern; the returned IAsyncResult must later
        /// be passed to EndCreateLinkedReport.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginCreateLinkedReport(CreateLinkedReportRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginCreateLinkedReport(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the same request as the blocking call but starts it asynchronously; callback and
        /// asyncState go to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateLinkedReport(BatchHeader BatchHeader, string Report, string Parent, string Link, Property[] Properties, AsyncCallback callback, object asyncState)
        {
            var request = new CreateLinkedReportRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                Parent = Parent,
                Link = Link,
                Properties = Properties
            };
            return ((ReportingService2005Soap)this).BeginCreateLinkedReport(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the channel call; faults raised by the service surface when this End is
        /// called.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateLinkedReportResponse ReportingService2005Soap.EndCreateLinkedReport(System.IAsyncResult result)
        {
            return Channel.EndCreateLinkedReport(result);
        }

        /// <summary>
        /// Unwraps the response so callers of the Begin/End pair see the same ServerInfoHeader
        /// result as the blocking call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndCreateLinkedReport(System.IAsyncResult result)
        {
            return ((ReportingService2005Soap)this).EndCreateLinkedReport(result).ServerInfoHeader;
        }
        
        /// <summary>
        /// Begin adapter for InvokeAsync: unpacks the positional object array filled by
        /// CreateLinkedReportAsync and starts the call.
        /// </summary>
        private System.IAsyncResult InvokeBeginCreateLinkedReport(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // A direct cast throws InvalidCastException if an element of the wrong type sits at
            // this index; null passes for reference types.
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Report = ((string)(inValues[1]));
            string Parent = ((string)(inValues[2]));
            string Link = ((string)(inValues[3]));
            Property[] Properties = ((Property[])(inValues[4]));
            return this.BeginCreateLinkedReport(BatchHeader, Report, Parent, Link, Properties, callback, asyncState);
        }

        /// <summary>
        /// End adapter: finishes the call and wraps its single result in an array for the
        /// completion handler.
        /// </summary>
        private object[] InvokeEndCreateLinkedReport(System.IAsyncResult result)
        {
            var serverInfoHeader = this.EndCreateLinkedReport(result);
            return new object[] {
                    serverInfoHeader};
        }

        /// <summary>
        /// Forwards the request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReportLinkResponse ReportingService2005Soap.GetReportLink(GetReportLinkRequest request)
        {
            return Channel.GetReportLink(request);
        }

        /// <summary>
        /// Returns the ServerInfoHeader and delivers the link path through the out parameter taken
        /// from the same response.
        /// </summary>
        public ServerInfoHeader GetReportLink(string Report, out string Link)
        {
            var request = new GetReportLinkRequest { Report = Report };
            GetReportLinkResponse response = ((ReportingService2005Soap)this).GetReportLink(request);
            // Link is read from the response before returning, so it is assigned whenever the call
            // succeeds.
            Link = response.Link;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// Starts the channel's asynchronous GetReportLink exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginGetReportLink(GetReportLinkRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetReportLink(request, callback, asyncState);
        }

        /// <summary>
        /// Builds a one-field request from Report and starts it without blocking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReportLink(string Report, AsyncCallback callback, object asyncState)
        {
            var request = new GetReportLinkRequest { Report = Report };
            return ((ReportingService2005Soap)this).BeginGetReportLink(request, callback, asyncState);
        }

        /// <summary>
        /// Ends the channel's asynchronous exchange and yields the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReportLinkResponse ReportingService2005Soap.EndGetReportLink(System.IAsyncResult result)
        {
            return Channel.EndGetReportLink(result);
        }

        /// <summary>
        /// Splits the response into the out Link and the returned header, mirroring the blocking
        /// GetReportLink.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndGetReportLink(System.IAsyncResult result, out string Link)
        {
            GetReportLinkResponse response = ((ReportingService2005Soap)this).EndGetReportLink(result);
            Link = response.Link;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// Reads the report path from index 0 of the array packed by GetReportLinkAsync.
        /// </summary>
        private System.IAsyncResult InvokeBeginGetReportLink(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string Report = ((string)(inValues[0]));
            return this.BeginGetReportLink(Report, callback, asyncState);
        }

        /// <summary>
        /// Collects both outputs of the End call into an array whose order the completion handler
        /// depends on.
        /// </summary>
        private object[] InvokeEndGetReportLink(System.IAsyncResult result)
        {
            // The default value is only a placeholder; EndGetReportLink overwrites it through the
            // out parameter.
            string Link = base.GetDefaultValueForInitialization<string>();
            var serverInfoHeader = this.EndGetReportLink(result, out Link);
            return new object[] {
                    Link,
                    serverInfoHeader};
        }

        /// <summary>
        /// Forwards the request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetReportLinkResponse ReportingService2005Soap.SetReportLink(SetReportLinkRequest request)
        {
            return Channel.SetReportLink(request);
        }

        /// <summary>
        /// Blocking call that sends batch header, report and link, and returns the response header.
        /// </summary>
        public ServerInfoHeader SetReportLink(BatchHeader BatchHeader, string Report, string Link)
        {
            var request = new SetReportLinkRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                Link = Link
            };
            return ((ReportingService2005Soap)this).SetReportLink(request).ServerInfoHeader;
        }

        /// <summary>
        /// Starts the channel's asynchronous SetReportLink exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginSetReportLink(SetReportLinkRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetReportLink(request, callback, asyncState);
        }

        /// <summary>
        /// Assembles the request exactly as the blocking overload does before starting it
        /// asynchronously.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetReportLink(BatchHeader BatchHeader, string Report, string Link, AsyncCallback callback, object asyncState)
        {
            var request = new SetReportLinkRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                Link = Link
            };
            return ((ReportingService2005Soap)this).BeginSetReportLink(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the asynchronous exchange and returns the raw response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetReportLinkResponse ReportingService2005Soap.EndSetReportLink(System.IAsyncResult result)
        {
            return Channel.EndSetReportLink(result);
        }

        /// <summary>
        /// Reduces the response to its ServerInfoHeader.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndSetReportLink(System.IAsyncResult result)
        {
            return ((ReportingService2005Soap)this).EndSetReportLink(result).ServerInfoHeader;
        }

        /// <summary>
        /// Unpacks indexes 0 to 2 in the order SetReportLinkAsync packed them.
        /// </summary>
        private System.IAsyncResult InvokeBeginSetReportLink(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Report = ((string)(inValues[1]));
            string Link = ((string)(inValues[2]));
            return this.BeginSetReportLink(BatchHeader, Report, Link, callback, asyncState);
        }

        /// <summary>
        /// Wraps the single header result for the completion callback.
        /// </summary>
        private object[] InvokeEndSetReportLink(System.IAsyncResult result)
        {
            var serverInfoHeader = this.EndSetReportLink(result);
            return new object[] {
                    serverInfoHeader};
        }

        /// <summary>
        /// Forwards the request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRenderResourceResponse ReportingService2005Soap.GetRenderResource(GetRenderResourceRequest request)
        {
            return Channel.GetRenderResource(request);
        }

        /// <summary>
        /// Blocking call returning the header while the resource bytes and MIME type come back
        /// through out parameters from one response.
        /// </summary>
        public ServerInfoHeader GetRenderResource(string Format, string DeviceInfo, out byte[] Result, out string MimeType)
        {
            var request = new GetRenderResourceRequest
            {
                Format = Format,
                DeviceInfo = DeviceInfo
            };
            GetRenderResourceResponse response = ((ReportingService2005Soap)this).GetRenderResource(request);
            // Both out values are copied from the response as received, so a null in the response
            // stays null here.
            Result = response.Result;
            MimeType = response.MimeType;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// Starts the channel's asynchronous GetRenderResource exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginGetRenderResource(GetRenderResourceRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetRenderResource(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the two-field request and starts it without blocking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetRenderResource(string Format, string DeviceInfo, AsyncCallback callback, object asyncState)
        {
            var request = new GetRenderResourceRequest
            {
                Format = Format,
                DeviceInfo = DeviceInfo
            };
            return ((ReportingService2005Soap)this).BeginGetRenderResource(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the asynchronous exchange and returns the raw response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRenderResourceResponse ReportingService2005Soap.EndGetRenderResource(System.IAsyncResult result)
        {
            return Channel.EndGetRenderResource(result);
        }

        /// <summary>
        /// Result1 receives the response's Result bytes; MimeType and the header are taken from the
        /// same response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndGetRenderResource(System.IAsyncResult result, out byte[] Result1, out string MimeType)
        {
            GetRenderResourceResponse response = ((ReportingService2005Soap)this).EndGetRenderResource(result);
            Result1 = response.Result;
            MimeType = response.MimeType;
            return response.ServerInfoHeader;
        }
        
        /// <summary>
        /// Reads Format from index 0 and DeviceInfo from index 1.
        /// </summary>
        private System.IAsyncResult InvokeBeginGetRenderResource(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string Format = ((string)(inValues[0]));
            string DeviceInfo = ((string)(inValues[1]));
            return this.BeginGetRenderResource(Format, DeviceInfo, callback, asyncState);
        }

        /// <summary>
        /// Gathers the three End outputs into the Results array in the order bytes, MIME type,
        /// header.
        /// </summary>
        private object[] InvokeEndGetRenderResource(System.IAsyncResult result)
        {
            // Placeholders only; the out arguments of EndGetRenderResource replace both values.
            byte[] Result = base.GetDefaultValueForInitialization<byte[]>();
            string MimeType = base.GetDefaultValueForInitialization<string>();
            var serverInfoHeader = this.EndGetRenderResource(result, out Result, out MimeType);
            return new object[] {
                    Result,
                    MimeType,
                    serverInfoHeader};
        }

        /// <summary>
        /// Forwards the request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetExecutionOptionsResponse ReportingService2005Soap.SetExecutionOptions(SetExecutionOptionsRequest request)
        {
            return Channel.SetExecutionOptions(request);
        }

        /// <summary>
        /// Blocking call sending the setting and schedule item; returns the response header.
        /// </summary>
        public ServerInfoHeader SetExecutionOptions(BatchHeader BatchHeader, string Report, ExecutionSettingEnum ExecutionSetting, ScheduleDefinitionOrReference Item)
        {
            var request = new SetExecutionOptionsRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                ExecutionSetting = ExecutionSetting,
                Item = Item
            };
            return ((ReportingService2005Soap)this).SetExecutionOptions(request).ServerInfoHeader;
        }

        /// <summary>
        /// Starts the channel's asynchronous SetExecutionOptions exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginSetExecutionOptions(SetExecutionOptionsRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetExecutionOptions(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the four-field request and starts it without blocking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetExecutionOptions(BatchHeader BatchHeader, string Report, ExecutionSettingEnum ExecutionSetting, ScheduleDefinitionOrReference Item, AsyncCallback callback, object asyncState)
        {
            var request = new SetExecutionOptionsRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                ExecutionSetting = ExecutionSetting,
                Item = Item
            };
            return ((ReportingService2005Soap)this).BeginSetExecutionOptions(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the asynchronous exchange and returns the raw response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetExecutionOptionsResponse ReportingService2005Soap.EndSetExecutionOptions(System.IAsyncResult result)
        {
            return Channel.EndSetExecutionOptions(result);
        }

        /// <summary>
        /// Returns only the header from the completed response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndSetExecutionOptions(System.IAsyncResult result)
        {
            return ((ReportingService2005Soap)this).EndSetExecutionOptions(result).ServerInfoHeader;
        }
        
        /// <summary>
        /// Unpacks the four inputs that SetExecutionOptionsAsync packed, in the same order.
        /// </summary>
        private System.IAsyncResult InvokeBeginSetExecutionOptions(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Report = ((string)(inValues[1]));
            // Unboxing requires the element to be exactly ExecutionSettingEnum; a null or a
            // differently typed value throws here.
            ExecutionSettingEnum ExecutionSetting = ((ExecutionSettingEnum)(inValues[2]));
            ScheduleDefinitionOrReference Item = ((ScheduleDefinitionOrReference)(inValues[3]));
            return this.BeginSetExecutionOptions(BatchHeader, Report, ExecutionSetting, Item, callback, asyncState);
        }

        /// <summary>
        /// Wraps the header as the sole Results element.
        /// </summary>
        private object[] InvokeEndSetExecutionOptions(System.IAsyncResult result)
        {
            var serverInfoHeader = this.EndSetExecutionOptions(result);
            return new object[] {
                    serverInfoHeader};
        }

        /// <summary>
        /// Forwards the request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetExecutionOptionsResponse ReportingService2005Soap.GetExecutionOptions(GetExecutionOptionsRequest request)
        {
            return Channel.GetExecutionOptions(request);
        }

        /// <summary>
        /// Sends the report path and returns the header, with the execution setting and schedule
        /// item delivered as out values.
        /// </summary>
        public ServerInfoHeader GetExecutionOptions(string Report, out ExecutionSettingEnum ExecutionSetting, out ScheduleDefinitionOrReference Item)
        {
            var request = new GetExecutionOptionsRequest { Report = Report };
            GetExecutionOptionsResponse response = ((ReportingService2005Soap)this).GetExecutionOptions(request);
            ExecutionSetting = response.ExecutionSetting;
            Item = response.Item;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// Starts the channel's asynchronous GetExecutionOptions exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginGetExecutionOptions(GetExecutionOptionsRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetExecutionOptions(request, callback, asyncState);
        }

        /// <summary>
        /// Builds a one-field request from Report and starts it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetExecutionOptions(string Report, AsyncCallback callback, object asyncState)
        {
            var request = new GetExecutionOptionsRequest { Report = Report };
            return ((ReportingService2005Soap)this).BeginGetExecutionOptions(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the asynchronous exchange and returns the raw response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetExecutionOptionsResponse ReportingService2005Soap.EndGetExecutionOptions(System.IAsyncResult result)
        {
            return Channel.EndGetExecutionOptions(result);
        }

        /// <summary>
        /// Splits the response into the two out values and the returned header.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndGetExecutionOptions(System.IAsyncResult result, out ExecutionSettingEnum ExecutionSetting, out ScheduleDefinitionOrReference Item)
        {
            GetExecutionOptionsResponse response = ((ReportingService2005Soap)this).EndGetExecutionOptions(result);
            ExecutionSetting = response.ExecutionSetting;
            Item = response.Item;
            return response.ServerInfoHeader;
        }

        /// <summary>
        /// Reads the report path from index 0.
        /// </summary>
        private System.IAsyncResult InvokeBeginGetExecutionOptions(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string Report = ((string)(inValues[0]));
            return this.BeginGetExecutionOptions(Report, callback, asyncState);
        }

        /// <summary>
        /// Packs the End outputs for GetExecutionOptionsCompleted in the order setting, item,
        /// header.
        /// </summary>
        private object[] InvokeEndGetExecutionOptions(System.IAsyncResult result)
        {
            // Defaults are placeholders overwritten by the out arguments of
            // EndGetExecutionOptions.
            ExecutionSettingEnum ExecutionSetting = base.GetDefaultValueForInitialization<ExecutionSettingEnum>();
            ScheduleDefinitionOrReference Item = base.GetDefaultValueForInitialization<ScheduleDefinitionOrReference>();
            var serverInfoHeader = this.EndGetExecutionOptions(result, out ExecutionSetting, out Item);
            return new object[] {
                    ExecutionSetting,
                    Item,
                    serverInfoHeader};
        }

        /// <summary>
        /// Forwards the request message to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCacheOptionsResponse ReportingService2005Soap.SetCacheOptions(SetCacheOptionsRequest request)
        {
            return Channel.SetCacheOptions(request);
        }

        /// <summary>
        /// Blocking call sending whether to cache the report and its expiration item; returns the
        /// response header.
        /// </summary>
        public ServerInfoHeader SetCacheOptions(BatchHeader BatchHeader, string Report, bool CacheReport, ExpirationDefinition Item)
        {
            var request = new SetCacheOptionsRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                CacheReport = CacheReport,
                Item = Item
            };
            return ((ReportingService2005Soap)this).SetCacheOptions(request).ServerInfoHeader;
        }

        /// <summary>
        /// Starts the channel's asynchronous SetCacheOptions exchange.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginSetCacheOptions(SetCacheOptionsRequest request, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginSetCacheOptions(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the four-field request and starts it without blocking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetCacheOptions(BatchHeader BatchHeader, string Report, bool CacheReport, ExpirationDefinition Item, AsyncCallback callback, object asyncState)
        {
            var request = new SetCacheOptionsRequest
            {
                BatchHeader = BatchHeader,
                Report = Report,
                CacheReport = CacheReport,
                Item = Item
            };
            return ((ReportingService2005Soap)this).BeginSetCacheOptions(request, callback, asyncState);
        }

        /// <summary>
        /// Completes the asynchronous exchange and returns the raw response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetCacheOptionsResponse ReportingService2005Soap.EndSetCacheOptions(System.IAsyncResult result)
        {
            return Channel.EndSetCacheOptions(result);
        }

        /// <summary>
        /// Returns only the header from the completed response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndSetCacheOptions(System.IAsyncResult result)
        {
            return ((ReportingService2005Soap)this).EndSetCacheOptions(result).ServerInfoHeader;
        }
        
        /// <summary>
        /// Begin adapter for the cache-options call, reading its inputs by position from an object
        /// array.
        /// </summary>
        private System.IAsyncResult OnBeginSetCacheOptions(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Report = ((string)(inValues[1]));
            // The bool is unboxed, so the element at index 2 must be a boxed bool; null throws
            // NullReferenceException.
            bool CacheReport = ((bool)(inValues[2]));
            ExpirationDefinition Item = ((ExpirationDefinition)(inValues[3]));
            return this.BeginSetCacheOptions(BatchHeader, Report, CacheReport, Item, callback, asyncState);
        }

        /// <summary>
        /// End adapter wrapping the header as the only Results element, matching what
        /// OnSetCacheOptionsCompleted reads.
        /// </summary>
        private object[] OnEndSetCacheOptions(System.IAsyncResult result)
        {
            var serverInfoHeader = this.EndSetCacheOptions(result);
            return new object[] {
                    serverInfoHeader};
        }
    }
}
