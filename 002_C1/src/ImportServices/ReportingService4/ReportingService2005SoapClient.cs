/*
 * Implements the client side of a SOAP reporting contract on WCF's ClientBase, offering each
 * operation here as a blocking call, a Begin/End pair and an event-based ...Async call. Explicit
 * interface members wrap a request message and forward it to base.Channel. Public overloads build
 * that request from plain arguments, route it through an interface cast, and unpack the response
 * into out values plus a returned ServerInfoHeader. The ...Async methods hand cached adapter
 * delegates to ClientBase.InvokeAsync, which posts the outcome to a Raise...Completed method that
 * fires the event. Inputs and results travel as object arrays, so positions must match between the
 * adapters and the event args.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;
using System.Xml.Serialization;

namespace C1.ImportServices.ReportingService4 {
    public partial class ReportingService2005SoapClient : ClientBase<ReportingService2005Soap>, ReportingService2005Soap {
        #region Completion events
        /// <summary>
        /// Completion events for the event-based asynchronous calls; each handler receives a typed
        /// args object built from results, error, cancellation flag and user state, and a handler
        /// must already be attached when the call finishes, because the raise step checks for
        /// subscribers only at that moment.
        /// </summary>
        public event EventHandler<GetReportHistoryLimitCompletedEventArgs> GetReportHistoryLimitCompleted;
        public event EventHandler<ListReportHistoryCompletedEventArgs> ListReportHistoryCompleted;
        public event EventHandler<DeleteReportHistorySnapshotCompletedEventArgs> DeleteReportHistorySnapshotCompleted;
        public event EventHandler<FindItemsCompletedEventArgs> FindItemsCompleted;
        public event EventHandler<CreateScheduleCompletedEventArgs> CreateScheduleCompleted;
        public event EventHandler<DeleteScheduleCompletedEventArgs> DeleteScheduleCompleted;
        public event EventHandler<SetSchedulePropertiesCompletedEventArgs> SetSchedulePropertiesCompleted;
        public event EventHandler<GetSchedulePropertiesCompletedEventArgs> GetSchedulePropertiesCompleted;
        public event EventHandler<ListScheduledReportsCompletedEventArgs> ListScheduledReportsCompleted;
        public event EventHandler<ListSchedulesCompletedEventArgs> ListSchedulesCompleted;
        public event EventHandler<PauseScheduleCompletedEventArgs> PauseScheduleCompleted;
        public event EventHandler<ResumeScheduleCompletedEventArgs> ResumeScheduleCompleted;
        public event EventHandler<CreateSubscriptionCompletedEventArgs> CreateSubscriptionCompleted;
        public event EventHandler<CreateDataDrivenSubscriptionCompletedEventArgs> CreateDataDrivenSubscriptionCompleted;
        public event EventHandler<SetSubscriptionPropertiesCompletedEventArgs> SetSubscriptionPropertiesCompleted;
        public event EventHandler<SetDataDrivenSubscriptionPropertiesCompletedEventArgs> SetDataDrivenSubscriptionPropertiesCompleted;
        public event EventHandler<GetSubscriptionPropertiesCompletedEventArgs> GetSubscriptionPropertiesCompleted;
        public event EventHandler<GetDataDrivenSubscriptionPropertiesCompletedEventArgs> GetDataDrivenSubscriptionPropertiesCompleted;
        public event EventHandler<DeleteSubscriptionCompletedEventArgs> DeleteSubscriptionCompleted;
        public event EventHandler<PrepareQueryCompletedEventArgs> PrepareQueryCompleted;
        public event EventHandler<GetExtensionSettingsCompletedEventArgs> GetExtensionSettingsCompleted;
        public event EventHandler<ValidateExtensionSettingsCompletedEventArgs> ValidateExtensionSettingsCompleted;
        public event EventHandler<ListSubscriptionsCompletedEventArgs> ListSubscriptionsCompleted;
        public event EventHandler<ListSubscriptionsUsingDataSourceCompletedEventArgs> ListSubscriptionsUsingDataSourceCompleted;
        public event EventHandler<ListExtensionsCompletedEventArgs> ListExtensionsCompleted;
        public event EventHandler<ListEventsCompletedEventArgs> ListEventsCompleted;
        public event EventHandler<FireEventCompletedEventArgs> FireEventCompleted;
        public event EventHandler<ListTasksCompletedEventArgs> ListTasksCompleted;
        public event EventHandler<ListRolesCompletedEventArgs> ListRolesCompleted;
        public event EventHandler<CreateRoleCompletedEventArgs> CreateRoleCompleted;
        public event EventHandler<DeleteRoleCompletedEventArgs> DeleteRoleCompleted;
        public event EventHandler<GetRolePropertiesCompletedEventArgs> GetRolePropertiesCompleted;
        public event EventHandler<SetRolePropertiesCompletedEventArgs> SetRolePropertiesCompleted;
        public event EventHandler<GetSystemPoliciesCompletedEventArgs> GetSystemPoliciesCompleted;
        public event EventHandler<SetSystemPoliciesCompletedEventArgs> SetSystemPoliciesCompleted;
        public event EventHandler<GetPoliciesCompletedEventArgs> GetPoliciesCompleted;
        public event EventHandler<SetPoliciesCompletedEventArgs> SetPoliciesCompleted;
        public event EventHandler<InheritParentSecurityCompletedEventArgs> InheritParentSecurityCompleted;
        public event EventHandler<GetSystemPermissionsCompletedEventArgs> GetSystemPermissionsCompleted;
        public event EventHandler<GetPermissionsCompletedEventArgs> GetPermissionsCompleted;
        public event EventHandler<LogonUserCompletedEventArgs> LogonUserCompleted;
        public event EventHandler<LogoffCompletedEventArgs> LogoffCompleted;
        public event EventHandler<CreateModelCompletedEventArgs> CreateModelCompleted;
        public event EventHandler<GetModelDefinitionCompletedEventArgs> GetModelDefinitionCompleted;
        public event EventHandler<SetModelDefinitionCompletedEventArgs> SetModelDefinitionCompleted;
        public event EventHandler<ListModelPerspectivesCompletedEventArgs> ListModelPerspectivesCompleted;
        public event EventHandler<GetUserModelCompletedEventArgs> GetUserModelCompleted;
        public event EventHandler<ListModelItemChildrenCompletedEventArgs> ListModelItemChildrenCompleted;
        public event EventHandler<GetModelItemPermissionsCompletedEventArgs> GetModelItemPermissionsCompleted;
        public event EventHandler<GetModelItemPoliciesCompletedEventArgs> GetModelItemPoliciesCompleted;
        public event EventHandler<SetModelItemPoliciesCompletedEventArgs> SetModelItemPoliciesCompleted;
        public event EventHandler<InheritModelItemParentSecurityCompletedEventArgs> InheritModelItemParentSecurityCompleted;
        public event EventHandler<RemoveAllModelItemPoliciesCompletedEventArgs> RemoveAllModelItemPoliciesCompleted;
        public event EventHandler<SetModelDrillthroughReportsCompletedEventArgs> SetModelDrillthroughReportsCompleted;
        public event EventHandler<ListModelDrillthroughReportsCompletedEventArgs> ListModelDrillthroughReportsCompleted;
        public event EventHandler<GenerateModelCompletedEventArgs> GenerateModelCompleted;
        public event EventHandler<RegenerateModelCompletedEventArgs> RegenerateModelCompleted;
        #endregion // Completion events

        #region ReportingService2005Soap Members

        /// <summary>
        /// EditorBrowsable(Advanced) hides these message-level members from default IntelliSense;
        /// this explicit implementation is the single point where the blocking ListSecureMethods
        /// request actually reaches the WCF channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ListSecureMethodsResponse ReportingService2005Soap.ListSecureMethods(ListSecureMethodsRequest request) {
            // base.Channel is the proxy channel created by ClientBase; calling it sends the
            // request and blocks until the reply or a fault arrives.
            return base.Channel.ListSecureMethods(request);
        }

        /// <summary>
        /// The operation takes no input, so the request object is sent empty; the string array
        /// comes back through the out parameter and the server header is the return value.
        /// </summary>
        public ServerInfoHeader ListSecureMethods(out string[] ListSecureMethodsResult) {
            ListSecureMethodsRequest inValue = new ListSecureMethodsRequest();
            // The cast is required because the request-taking member is an explicit interface
            // implementation; without it, the call would resolve against the public overloads,
            // none of which accepts a request object.
            ListSecureMethodsResponse retVal = ((ReportingService2005Soap)(this)).ListSecureMethods(inValue);
            ListSecureMethodsResult = retVal.ListSecureMethodsResult;
            // Callers who need only the result array can ignore this return value, but it is the
            // only place the server header from this response is surfaced.
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginListSecureMethods(ListSecureMethodsRequest request, System.AsyncCallback callback, object asyncState) {
            // WCF invokes callback when the reply arrives; the IAsyncResult returned here must
            // later be passed to the matching End member to obtain the response.
            return base.Channel.BeginListSecureMethods(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginListSecureMethods(System.AsyncCallback callback, object asyncState) {
            ListSecureMethodsRequest inValue = new ListSecureMethodsRequest();
            return ((ReportingService2005Soap)(this)).BeginListSecureMethods(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ListSecureMethodsResponse ReportingService2005Soap.EndListSecureMethods(System.IAsyncResult result) {
            // End must receive the IAsyncResult produced by BeginListSecureMethods on this client;
            // a fault from the server surfaces as an exception thrown from this call, not from
            // Begin.
            return base.Channel.EndListSecureMethods(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndListSecureMethods(System.IAsyncResult result, out string[] ListSecureMethodsResult) {
            ListSecureMethodsResponse retVal = ((ReportingService2005Soap)(this)).EndListSecureMethods(result);
            ListSecureMethodsResult = retVal.ListSecureMethodsResult;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Adapter with the shape ClientBase.InvokeAsync expects; inValues is ignored because
        /// ListSecureMethodsAsync passes null for this input-free operation.
        /// </summary>
        private System.IAsyncResult InvokeBeginListSecureMethods(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginListSecureMethods(callback, asyncState);
        }

        private object[] InvokeEndListSecureMethods(System.IAsyncResult result) {
            // GetDefaultValueForInitialization returns default(T), here null, only to give the
            // local a value before it is passed as an out argument that the End call overwrites.
            string[] ListSecureMethodsResult1 = base.GetDefaultValueForInitialization<string[]>();
            ServerInfoHeader ServerInfoHeader = this.EndListSecureMethods(result, out ListSecureMethodsResult1);
            // InvokeAsync stores this array as the Results of the completion, so its order is what
            // the event args see: index 0 holds the string array, index 1 the ServerInfoHeader.
            return new object[] {
                    ListSecureMethodsResult1,
                    ServerInfoHeader};
        }

        /// <summary>
        /// Invoked through a SendOrPostCallback that InvokeAsync posts to the synchronization
        /// context captured when the call started, so on a UI thread the event fires on that
        /// thread.
        /// </summary>
        private void RaiseListSecureMethodsCompleted(object state) {
            // With no subscribers the outcome, including any error, is discarded without notice.
            if ((this.ListSecureMethodsCompleted != null)) {
                // The posted state is the InvokeAsyncCompletedEventArgs that ClientBase builds
                // from the End adapter's array or from the exception it threw.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListSecureMethodsCompleted(this, new ListSecureMethodsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload; a null userState means handlers cannot tell overlapping calls of
        /// this operation apart.
        /// </summary>
        public void ListSecureMethodsAsync() {
            this.ListSecureMethodsAsync(null);
        }

        /// <summary>
        /// Begin, end and completion delegates are created on the first call and kept in fields, so
        /// later calls reuse the same instances instead of allocating new ones.
        /// </summary>
        public void ListSecureMethodsAsync(object userState) {
            if ((this.listSecureMethodsBeginDelegate == null)) {
                this.listSecureMethodsBeginDelegate = new BeginOperationDelegate(this.InvokeBeginListSecureMethods);
            }
            if ((this.listSecureMethodsEndDelegate == null)) {
                this.listSecureMethodsEndDelegate = new EndOperationDelegate(this.InvokeEndListSecureMethods);
            }
            if ((this.listSecureMethodsCompletedCallback == null)) {
                this.listSecureMethodsCompletedCallback = new SendOrPostCallback(this.RaiseListSecureMethodsCompleted);
            }
            // Returns without waiting; inValues is null because the operation has no inputs, and
            // userState is passed through untouched to the completion event.
            base.InvokeAsync(this.listSecureMethodsBeginDelegate, null, this.listSecureMethodsEndDelegate, this.listSecureMethodsCompletedCallback, userState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        CreateBatchResponse ReportingService2005Soap.CreateBatch(CreateBatchRequest request) {
            return base.Channel.CreateBatch(request);
        }

        /// <summary>
        /// Starts a server-side batch and returns its identifier through BatchID; CancelBatch,
        /// ExecuteBatch and DeleteItem below each take a BatchHeader argument for batch-scoped
        /// calls.
        /// </summary>
        public ServerInfoHeader CreateBatch(out string BatchID) {
            CreateBatchRequest inValue = new CreateBatchRequest();
            // Routed through the interface cast like the other blocking overloads, so the request
            // reaches base.Channel via the explicit member.
            CreateBatchResponse retVal = ((ReportingService2005Soap)(this)).CreateBatch(inValue);
            BatchID = retVal.BatchID;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginCreateBatch(CreateBatchRequest request, System.AsyncCallback callback, object asyncState) {
            // Asynchronous counterpart that sends the same empty CreateBatch request and completes
            // through EndCreateBatch.
            return base.Channel.BeginCreateBatch(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateBatch(System.AsyncCallback callback, object asyncState) {
            CreateBatchRequest inValue = new CreateBatchRequest();
            return ((ReportingService2005Soap)(this)).BeginCreateBatch(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        CreateBatchResponse ReportingService2005Soap.EndCreateBatch(System.IAsyncResult result) {
            return base.Channel.EndCreateBatch(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndCreateBatch(System.IAsyncResult result, out string BatchID) {
            // The response is unpacked only after the channel's End call returns, so BatchID stays
            // unset if that call throws.
            CreateBatchResponse retVal = ((ReportingService2005Soap)(this)).EndCreateBatch(result);
            BatchID = retVal.BatchID;
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Ignores inValues because CreateBatchAsync supplies no input array.
        /// </summary>
        private System.IAsyncResult InvokeBeginCreateBatch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginCreateBatch(callback, asyncState);
        }

        private object[] InvokeEndCreateBatch(System.IAsyncResult result) {
            // Starts as default(string), that is null, and is replaced by the identifier read from
            // the response.
            string BatchID1 = base.GetDefaultValueForInitialization<string>();
            ServerInfoHeader ServerInfoHeader = this.EndCreateBatch(result, out BatchID1);
            // Results layout for this operation: index 0 is the batch identifier string, index 1
            // the ServerInfoHeader.
            return new object[] {
                    BatchID1,
                    ServerInfoHeader};
        }

        /// <summary>
        /// Runs on the captured synchronization context and fires CreateBatchCompleted only when at
        /// least one handler is attached at that moment.
        /// </summary>
        private void RaiseCreateBatchCompleted(object state) {
            if ((this.CreateBatchCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateBatchCompleted(this, new CreateBatchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CreateBatchAsync() {
            this.CreateBatchAsync(null);
        }

        /// <summary>
        /// Same lazy-delegate setup as the other ...Async methods; the three delegates are specific
        /// to CreateBatch and are never shared with other operations.
        /// </summary>
        public void CreateBatchAsync(object userState) {
            if ((this.createBatchBeginDelegate == null)) {
                this.createBatchBeginDelegate = new BeginOperationDelegate(this.InvokeBeginCreateBatch);
            }
            if ((this.createBatchEndDelegate == null)) {
                this.createBatchEndDelegate = new EndOperationDelegate(this.InvokeEndCreateBatch);
            }
            if ((this.createBatchCompletedCallback == null)) {
                this.createBatchCompletedCallback = new SendOrPostCallback(this.RaiseCreateBatchCompleted);
            }
            // No input array is passed, matching InvokeBeginCreateBatch, which reads nothing from
            // inValues.
            base.InvokeAsync(this.createBatchBeginDelegate, null, this.createBatchEndDelegate, this.createBatchCompletedCallback, userState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        CancelBatchResponse ReportingService2005Soap.CancelBatch(CancelBatchRequest request) {
            return base.Channel.CancelBatch(request);
        }

        /// <summary>
        /// Only the BatchHeader travels in the request; the response carries no payload beyond the
        /// server header that is returned.
        /// </summary>
        public ServerInfoHeader CancelBatch(BatchHeader BatchHeader) {
            CancelBatchRequest inValue = new CancelBatchRequest();
            // The request member is assigned as given; a null header is sent as null.
            inValue.BatchHeader = BatchHeader;
            CancelBatchResponse retVal = ((ReportingService2005Soap)(this)).CancelBatch(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginCancelBatch(CancelBatchRequest request, System.AsyncCallback callback, object asyncState) {
            // Forwards the prepared CancelBatch request to the channel's asynchronous begin call.
            return base.Channel.BeginCancelBatch(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCancelBatch(BatchHeader BatchHeader, System.AsyncCallback callback, object asyncState) {
            // Mirrors the blocking overload: a new request carrying the caller's BatchHeader,
            // dispatched through the interface cast.
            CancelBatchRequest inValue = new CancelBatchRequest();
            inValue.BatchHeader = BatchHeader;
            return ((ReportingService2005Soap)(this)).BeginCancelBatch(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        CancelBatchResponse ReportingService2005Soap.EndCancelBatch(System.IAsyncResult result) {
            return base.Channel.EndCancelBatch(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndCancelBatch(System.IAsyncResult result) {
            // Returns only the server header, since the CancelBatch response holds nothing else.
            CancelBatchResponse retVal = ((ReportingService2005Soap)(this)).EndCancelBatch(result);
            return retVal.ServerInfoHeader;
        }

        private System.IAsyncResult InvokeBeginCancelBatch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Position 0 of inValues must hold the BatchHeader, because CancelBatchAsync builds
            // the array with that single element; any other type there fails the cast with
            // InvalidCastException.
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            return this.BeginCancelBatch(BatchHeader, callback, asyncState);
        }

        private object[] InvokeEndCancelBatch(System.IAsyncResult result) {
            ServerInfoHeader ServerInfoHeader = this.EndCancelBatch(result);
            // A one-element array: the completion event sees the ServerInfoHeader at index 0.
            return new object[] {
                    ServerInfoHeader};
        }

        /// <summary>
        /// Fires CancelBatchCompleted on the captured context; the posted state is cast back to the
        /// completion args type ClientBase supplied.
        /// </summary>
        private void RaiseCancelBatchCompleted(object state) {
            if ((this.CancelBatchCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CancelBatchCompleted(this, new CancelBatchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Delegates to the two-argument overload with a null user state.
        /// </summary>
        public void CancelBatchAsync(BatchHeader BatchHeader) {
            this.CancelBatchAsync(BatchHeader, null);
        }

        /// <summary>
        /// The cached cancel-batch delegates are created once per client and reused for every later
        /// CancelBatchAsync call.
        /// </summary>
        public void CancelBatchAsync(BatchHeader BatchHeader, object userState) {
            if ((this.cancelBatchBeginDelegate == null)) {
                this.cancelBatchBeginDelegate = new BeginOperationDelegate(this.InvokeBeginCancelBatch);
            }
            if ((this.cancelBatchEndDelegate == null)) {
                this.cancelBatchEndDelegate = new EndOperationDelegate(this.InvokeEndCancelBatch);
            }
            if ((this.cancelBatchCompletedCallback == null)) {
                this.cancelBatchCompletedCallback = new SendOrPostCallback(this.RaiseCancelBatchCompleted);
            }
            // The single-element array places BatchHeader at index 0, the position
            // InvokeBeginCancelBatch reads back.
            base.InvokeAsync(this.cancelBatchBeginDelegate, new object[] {
                        BatchHeader}, this.cancelBatchEndDelegate, this.cancelBatchCompletedCallback, userState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ExecuteBatchResponse ReportingService2005Soap.ExecuteBatch(ExecuteBatchRequest request) {
            return base.Channel.ExecuteBatch(request);
        }

        /// <summary>
        /// Sends the BatchHeader in an ExecuteBatch request and returns only the server header,
        /// since this response defines no other output.
        /// </summary>
        public ServerInfoHeader ExecuteBatch(BatchHeader BatchHeader) {
            ExecuteBatchRequest inValue = new ExecuteBatchRequest();
            inValue.BatchHeader = BatchHeader;
            ExecuteBatchResponse retVal = ((ReportingService2005Soap)(this)).ExecuteBatch(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginExecuteBatch(ExecuteBatchRequest request, System.AsyncCallback callback, object asyncState) {
            // Hands the prepared ExecuteBatch request to the WCF channel; completion is signalled
            // through callback.
            return base.Channel.BeginExecuteBatch(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginExecuteBatch(BatchHeader BatchHeader, System.AsyncCallback callback, object asyncState) {
            ExecuteBatchRequest inValue = new ExecuteBatchRequest();
            // The header is copied into the request before the interface cast dispatches it, the
            // same order the blocking path uses.
            inValue.BatchHeader = BatchHeader;
            return ((ReportingService2005Soap)(this)).BeginExecuteBatch(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ExecuteBatchResponse ReportingService2005Soap.EndExecuteBatch(System.IAsyncResult result) {
            return base.Channel.EndExecuteBatch(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndExecuteBatch(System.IAsyncResult result) {
            // Blocks until the asynchronous ExecuteBatch finishes if it has not completed yet,
            // then yields its server header.
            ExecuteBatchResponse retVal = ((ReportingService2005Soap)(this)).EndExecuteBatch(result);
            return retVal.ServerInfoHeader;
        }

        private System.IAsyncResult InvokeBeginExecuteBatch(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads the header back from position 0, matching the array built in
            // ExecuteBatchAsync; the two must change together.
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            return this.BeginExecuteBatch(BatchHeader, callback, asyncState);
        }

        private object[] InvokeEndExecuteBatch(System.IAsyncResult result) {
            ServerInfoHeader ServerInfoHeader = this.EndExecuteBatch(result);
            // The event args for ExecuteBatch are built from this array, so index 0 is the
            // ServerInfoHeader.
            return new object[] {
                    ServerInfoHeader};
        }

        /// <summary>
        /// If ExecuteBatchCompleted has no handlers when the callback runs, the outcome of the
        /// batch execution is not reported anywhere.
        /// </summary>
        private void RaiseExecuteBatchCompleted(object state) {
            if ((this.ExecuteBatchCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExecuteBatchCompleted(this, new ExecuteBatchCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void ExecuteBatchAsync(BatchHeader BatchHeader) {
            this.ExecuteBatchAsync(BatchHeader, null);
        }

        /// <summary>
        /// Starts ExecuteBatch without blocking and creates its three delegates on first use.
        /// </summary>
        public void ExecuteBatchAsync(BatchHeader BatchHeader, object userState) {
            if ((this.executeBatchBeginDelegate == null)) {
                this.executeBatchBeginDelegate = new BeginOperationDelegate(this.InvokeBeginExecuteBatch);
            }
            if ((this.executeBatchEndDelegate == null)) {
                this.executeBatchEndDelegate = new EndOperationDelegate(this.InvokeEndExecuteBatch);
            }
            if ((this.executeBatchCompletedCallback == null)) {
                this.executeBatchCompletedCallback = new SendOrPostCallback(this.RaiseExecuteBatchCompleted);
            }
            // Packs BatchHeader as the only input; the user state goes to InvokeAsync separately
            // and is not part of inValues.
            base.InvokeAsync(this.executeBatchBeginDelegate, new object[] {
                        BatchHeader}, this.executeBatchEndDelegate, this.executeBatchCompletedCallback, userState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetSystemPropertiesResponse ReportingService2005Soap.GetSystemProperties(GetSystemPropertiesRequest request) {
            return base.Channel.GetSystemProperties(request);
        }

        /// <summary>
        /// Sends the requested Properties array and returns the server's values through Values; the
        /// header is the return value.
        /// </summary>
        public ServerInfoHeader GetSystemProperties(Property[] Properties, out Property[] Values) {
            GetSystemPropertiesRequest inValue = new GetSystemPropertiesRequest();
            inValue.Properties = Properties;
            GetSystemPropertiesResponse retVal = ((ReportingService2005Soap)(this)).GetSystemProperties(inValue);
            // Values is taken from the response as is; this method does not compare it against the
            // requested Properties.
            Values = retVal.Values;
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginGetSystemProperties(GetSystemPropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            // Channel-level begin for GetSystemProperties; the request already carries the
            // Properties array.
            return base.Channel.BeginGetSystemProperties(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetSystemProperties(Property[] Properties, System.AsyncCallback callback, object asyncState) {
            // Builds the request exactly as the blocking overload does, so both paths send the
            // same Properties.
            GetSystemPropertiesRequest inValue = new GetSystemPropertiesRequest();
            inValue.Properties = Properties;
            return ((ReportingService2005Soap)(this)).BeginGetSystemProperties(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GetSystemPropertiesResponse ReportingService2005Soap.EndGetSystemProperties(System.IAsyncResult result) {
            return base.Channel.EndGetSystemProperties(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndGetSystemProperties(System.IAsyncResult result, out Property[] Values) {
            // Completes the asynchronous call, then splits the response into the out Values array
            // and the returned header.
            GetSystemPropertiesResponse retVal = ((ReportingService2005Soap)(this)).EndGetSystemProperties(result);
            Values = retVal.Values;
            return retVal.ServerInfoHeader;
        }

        private System.IAsyncResult InvokeBeginGetSystemProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The first input is cast back to Property[]; GetSystemPropertiesAsync places the
            // Properties array at index 0.
            Property[] Properties = ((Property[])(inValues[0]));
            return this.BeginGetSystemProperties(Properties, callback, asyncState);
        }

        private object[] InvokeEndGetSystemProperties(System.IAsyncResult result) {
            // Initialised to default, null, and overwritten by the End call's out parameter.
            Property[] Values1 = base.GetDefaultValueForInitialization<Property[]>();
            ServerInfoHeader ServerInfoHeader = this.EndGetSystemProperties(result, out Values1);
            // Results order is Values at index 0 and the ServerInfoHeader at index 1.
            return new object[] {
                    Values1,
                    ServerInfoHeader};
        }

        /// <summary>
        /// Wraps the completion state into GetSystemPropertiesCompletedEventArgs and raises the
        /// event on the captured context.
        /// </summary>
        private void RaiseGetSystemPropertiesCompleted(object state) {
            if ((this.GetSystemPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSystemPropertiesCompleted(this, new GetSystemPropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetSystemPropertiesAsync(Property[] Properties) {
            this.GetSystemPropertiesAsync(Properties, null);
        }

        /// <summary>
        /// Creates the get-system-properties delegates once and reuses them for every later call on
        /// this client.
        /// </summary>
        public void GetSystemPropertiesAsync(Property[] Properties, object userState) {
            if ((this.getSystemPropertiesBeginDelegate == null)) {
                this.getSystemPropertiesBeginDelegate = new BeginOperationDelegate(this.InvokeBeginGetSystemProperties);
            }
            if ((this.getSystemPropertiesEndDelegate == null)) {
                this.getSystemPropertiesEndDelegate = new EndOperationDelegate(this.InvokeEndGetSystemProperties);
            }
            if ((this.getSystemPropertiesCompletedCallback == null)) {
                this.getSystemPropertiesCompletedCallback = new SendOrPostCallback(this.RaiseGetSystemPropertiesCompleted);
            }
            // Wraps Properties in a one-element array so the begin adapter can unpack it at index
            // 0.
            base.InvokeAsync(this.getSystemPropertiesBeginDelegate, new object[] {
                        Properties}, this.getSystemPropertiesEndDelegate, this.getSystemPropertiesCompletedCallback, userState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetSystemPropertiesResponse ReportingService2005Soap.SetSystemProperties(SetSystemPropertiesRequest request) {
            return base.Channel.SetSystemProperties(request);
        }

        /// <summary>
        /// Sends the Properties array in a SetSystemProperties request; the response yields only a
        /// server header.
        /// </summary>
        public ServerInfoHeader SetSystemProperties(Property[] Properties) {
            SetSystemPropertiesRequest inValue = new SetSystemPropertiesRequest();
            inValue.Properties = Properties;
            SetSystemPropertiesResponse retVal = ((ReportingService2005Soap)(this)).SetSystemProperties(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginSetSystemProperties(SetSystemPropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            // Passes the prepared SetSystemProperties request to the channel's begin call.
            return base.Channel.BeginSetSystemProperties(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetSystemProperties(Property[] Properties, System.AsyncCallback callback, object asyncState) {
            SetSystemPropertiesRequest inValue = new SetSystemPropertiesRequest();
            // The caller's Properties array is placed on a new request, the same layout the
            // blocking call builds.
            inValue.Properties = Properties;
            return ((ReportingService2005Soap)(this)).BeginSetSystemProperties(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        SetSystemPropertiesResponse ReportingService2005Soap.EndSetSystemProperties(System.IAsyncResult result) {
            return base.Channel.EndSetSystemProperties(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndSetSystemProperties(System.IAsyncResult result) {
            // Blocking completion of the set call; only the server header is returned.
            SetSystemPropertiesResponse retVal = ((ReportingService2005Soap)(this)).EndSetSystemProperties(result);
            return retVal.ServerInfoHeader;
        }

        private System.IAsyncResult InvokeBeginSetSystemProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must be the Property array, matching the single-element array built in
            // SetSystemPropertiesAsync.
            Property[] Properties = ((Property[])(inValues[0]));
            return this.BeginSetSystemProperties(Properties, callback, asyncState);
        }

        private object[] InvokeEndSetSystemProperties(System.IAsyncResult result) {
            // A one-element results array: ServerInfoHeader at index 0.
            ServerInfoHeader ServerInfoHeader = this.EndSetSystemProperties(result);
            return new object[] {
                    ServerInfoHeader};
        }

        /// <summary>
        /// Raises SetSystemPropertiesCompleted on the captured context when handlers are attached.
        /// </summary>
        private void RaiseSetSystemPropertiesCompleted(object state) {
            if ((this.SetSystemPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetSystemPropertiesCompleted(this, new SetSystemPropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void SetSystemPropertiesAsync(Property[] Properties) {
            this.SetSystemPropertiesAsync(Properties, null);
        }

        /// <summary>
        /// First call creates and caches the begin, end and completion delegates for
        /// SetSystemProperties.
        /// </summary>
        public void SetSystemPropertiesAsync(Property[] Properties, object userState) {
            if ((this.setSystemPropertiesBeginDelegate == null)) {
                this.setSystemPropertiesBeginDelegate = new BeginOperationDelegate(this.InvokeBeginSetSystemProperties);
            }
            if ((this.setSystemPropertiesEndDelegate == null)) {
                this.setSystemPropertiesEndDelegate = new EndOperationDelegate(this.InvokeEndSetSystemProperties);
            }
            if ((this.setSystemPropertiesCompletedCallback == null)) {
                this.setSystemPropertiesCompletedCallback = new SendOrPostCallback(this.RaiseSetSystemPropertiesCompleted);
            }
            // Properties goes into inValues at index 0; the userState argument is carried
            // separately by InvokeAsync.
            base.InvokeAsync(this.setSystemPropertiesBeginDelegate, new object[] {
                        Properties}, this.setSystemPropertiesEndDelegate, this.setSystemPropertiesCompletedCallback, userState);
        }

        /// <summary>
        /// Explicit contract member for DeleteItem; the request carries both a batch header and the
        /// item string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        DeleteItemResponse ReportingService2005Soap.DeleteItem(DeleteItemRequest request) {
            return base.Channel.DeleteItem(request);
        }

        /// <summary>
        /// Copies BatchHeader and Item into the request, sends it, and returns only the server
        /// header, since the response has no other output.
        /// </summary>
        public ServerInfoHeader DeleteItem(BatchHeader BatchHeader, string Item) {
            DeleteItemRequest inValue = new DeleteItemRequest();
            inValue.BatchHeader = BatchHeader;
            // Item is sent as the caller gave it; this method neither checks nor transforms the
            // string.
            inValue.Item = Item;
            DeleteItemResponse retVal = ((ReportingService2005Soap)(this)).DeleteItem(inValue);
            return retVal.ServerInfoHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginDeleteItem(DeleteItemRequest request, System.AsyncCallback callback, object asyncState) {
            // Begins the DeleteItem request on the channel; callback fires when the reply arrives.
            return base.Channel.BeginDeleteItem(request, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginDeleteItem(BatchHeader BatchHeader, string Item, System.AsyncCallback callback, object asyncState) {
            // Fills the request the same way as the blocking overload before dispatching it
            // through the interface cast.
            DeleteItemRequest inValue = new DeleteItemRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Item = Item;
            return ((ReportingService2005Soap)(this)).BeginDeleteItem(inValue, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        DeleteItemResponse ReportingService2005Soap.EndDeleteItem(System.IAsyncResult result) {
            return base.Channel.EndDeleteItem(result);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndDeleteItem(System.IAsyncResult result) {
            // Returns the server header from the completed DeleteItem response.
            DeleteItemResponse retVal = ((ReportingService2005Soap)(this)).EndDeleteItem(result);
            return retVal.ServerInfoHeader;
        }

        /// <summary>
        /// Unpacks two inputs by position: index 0 is the BatchHeader and index 1 the item string,
        /// so an async DeleteItem caller must build the array in that order.
        /// </summary>
        private System.IAsyncResult InvokeBeginDeleteItem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Item = ((string)(inValues[1]));
            return this.BeginDeleteItem(BatchHeader, Item, callback, asyncState);
        }

        private object[] InvokeEndDeleteItem(System.IAsyncResult result) {
            // Results carry only the server header at index 0, matching the other operations
            // without outputs.
            ServerInfoHeader ServerInfoHeader = this.EndDeleteItem(result);
            return new object[] {
                    ServerInfoHeader};
        }

        /// <summary>
        /// Fires DeleteItemCompleted only when a handler is attached at the moment the completion
        /// callback runs.
        /// </summary>
        private void RaiseDeleteItemCompleted(object state) {
            if ((this.DeleteItemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // The args receive the Results, Error, Cancelled and UserState values that
                // ClientBase collected for this call.
                this.DeleteItemCompleted(this, new DeleteItemCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        #endregion // ReportingService2005Soap Members
    }
}
