/*
 * Wraps a SOAP catalog service behind a client channel. Each operation is offered as a blocking
 * call, a Begin/End pair and an event-style Async call that reports through a completed event.
 * Explicit interface members take request message objects and pass them straight to base.Channel.
 * The public overloads take plain parameters, pack them into a request object, call the explicit
 * member through an interface cast, then unpack the ServerInfoHeader and any out values from the
 * response. Each XAsync method lazily creates three delegates, caches them in instance fields and
 * hands them to ClientBase.InvokeAsync with the arguments in an object[]; InvokeBeginX unpacks
 * that array by position, InvokeEndX packs the results, and RaiseXCompleted raises the XCompleted
 * event.
 */
namespace C1.ImportServices.ReportingService4 {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    public partial class ReportingService2005SoapClient : System.ServiceModel.ClientBase<ReportingService2005Soap>, ReportingService2005Soap {
        /// <summary>
        /// Overload without user state; it passes null, so handlers see a null UserState and cannot
        /// use it to tell overlapping DeleteItem calls apart.
        /// </summary>
        public void DeleteItemAsync(BatchHeader BatchHeader, string Item) {
            this.DeleteItemAsync(BatchHeader, Item, null);
        }
        
        /// <summary>
        /// Starts DeleteItem without blocking the caller; the outcome arrives only through the
        /// completion callback wired here. Failures in the begin or end step reach handlers as the
        /// event's Error, not as an exception from this method.
        /// </summary>
        public void DeleteItemAsync(BatchHeader BatchHeader, string Item, object userState) {
            // Each delegate is built on the first call and cached in its field, so later calls
            // reuse the same instance; the three null checks are independent, so any one field
            // left null is rebuilt on its own.
            if ((this.deleteItemBeginDelegate == null)) {
                this.deleteItemBeginDelegate = new BeginOperationDelegate(this.InvokeBeginDeleteItem);
            }
            if ((this.deleteItemEndDelegate == null)) {
                this.deleteItemEndDelegate = new EndOperationDelegate(this.InvokeEndDeleteItem);
            }
            if ((this.deleteItemCompletedCallback == null)) {
                this.deleteItemCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseDeleteItemCompleted);
            }
            // The argument array holds BatchHeader at index 0 and Item at index 1, and
            // InvokeBeginDeleteItem must read it back in that order. InvokeAsync runs the begin
            // delegate, runs the end delegate when the reply arrives, then posts the completed
            // callback with userState.
            base.InvokeAsync(this.deleteItemBeginDelegate, new object[] {
                        BatchHeader,
                        Item}, this.deleteItemEndDelegate, this.deleteItemCompletedCallback, userState);
        }
        
        /// <summary>
        /// Reachable only through a ReportingService2005Soap reference; it passes the request
        /// message to the channel unchanged and returns the whole response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MoveItemResponse ReportingService2005Soap.MoveItem(MoveItemRequest request) {
            return base.Channel.MoveItem(request);
        }
        
        /// <summary>
        /// Blocks until the channel returns a response, then hands back only that response's
        /// ServerInfoHeader.
        /// </summary>
        public ServerInfoHeader MoveItem(BatchHeader BatchHeader, string Item, string Target) {
            MoveItemRequest inValue = new MoveItemRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Item = Item;
            inValue.Target = Target;
            // The interface cast is needed because the message-level MoveItem is an explicit
            // implementation; a plain call on this would not resolve to it.
            MoveItemResponse retVal = ((ReportingService2005Soap)(this)).MoveItem(inValue);
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Starts the call on the channel; the returned IAsyncResult must later be given to
        /// EndMoveItem, and callback runs once the reply is ready.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginMoveItem(MoveItemRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginMoveItem(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the request from the same three fields as the blocking MoveItem, so both paths
        /// send identical messages; InvokeBeginMoveItem calls this overload.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginMoveItem(BatchHeader BatchHeader, string Item, string Target, System.AsyncCallback callback, object asyncState) {
            MoveItemRequest inValue = new MoveItemRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Item = Item;
            inValue.Target = Target;
            // Goes through the interface so the explicit BeginMoveItem, not this overload, handles
            // the request.
            return ((ReportingService2005Soap)(this)).BeginMoveItem(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call started by the message-level BeginMoveItem; result must be the
        /// IAsyncResult that call returned.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MoveItemResponse ReportingService2005Soap.EndMoveItem(System.IAsyncResult result) {
            return base.Channel.EndMoveItem(result);
        }
        
        /// <summary>
        /// Returns the header from the finished call; a fault raised by the service or the
        /// transport is thrown here, when the channel's End method runs.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndMoveItem(System.IAsyncResult result) {
            MoveItemResponse retVal = ((ReportingService2005Soap)(this)).EndMoveItem(result);
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Matches BeginOperationDelegate and unpacks the array built by MoveItemAsync by position:
        /// for [header, "/A", "/B"], Item is "/A" and Target is "/B". A different order in
        /// MoveItemAsync would silently swap Item and Target.
        /// </summary>
        private System.IAsyncResult InvokeBeginMoveItem(object[] inValues, System.AsyncCallback callback, object asyncState) {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Item = ((string)(inValues[1]));
            string Target = ((string)(inValues[2]));
            return this.BeginMoveItem(BatchHeader, Item, Target, callback, asyncState);
        }
        
        /// <summary>
        /// Matches EndOperationDelegate; the array returned here becomes e.Results in
        /// RaiseMoveItemCompleted, with the ServerInfoHeader at index 0 as its only entry.
        /// </summary>
        private object[] InvokeEndMoveItem(System.IAsyncResult result) {
            ServerInfoHeader retVal = this.EndMoveItem(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts when the call completes; state is
        /// the InvokeAsyncCompletedEventArgs holding results, error, cancel flag and user state.
        /// </summary>
        private void RaiseMoveItemCompleted(object state) {
            // With no handler attached, the completed results are dropped.
            if ((this.MoveItemCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Rewraps the generic arguments in the operation-specific type; Results is passed
                // through in the order InvokeEndMoveItem built it.
                this.MoveItemCompleted(this, new MoveItemCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Same as the four-argument overload with a null userState.
        /// </summary>
        public void MoveItemAsync(BatchHeader BatchHeader, string Item, string Target) {
            this.MoveItemAsync(BatchHeader, Item, Target, null);
        }
        
        /// <summary>
        /// Follows the same lazy wiring as DeleteItemAsync, but with the MoveItem begin, end and
        /// raise members.
        /// </summary>
        public void MoveItemAsync(BatchHeader BatchHeader, string Item, string Target, object userState) {
            if ((this.moveItemBeginDelegate == null)) {
                this.moveItemBeginDelegate = new BeginOperationDelegate(this.InvokeBeginMoveItem);
            }
            if ((this.moveItemEndDelegate == null)) {
                this.moveItemEndDelegate = new EndOperationDelegate(this.InvokeEndMoveItem);
            }
            if ((this.moveItemCompletedCallback == null)) {
                this.moveItemCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseMoveItemCompleted);
            }
            // Index order BatchHeader, Item, Target must match the reads in InvokeBeginMoveItem.
            base.InvokeAsync(this.moveItemBeginDelegate, new object[] {
                        BatchHeader,
                        Item,
                        Target}, this.moveItemEndDelegate, this.moveItemCompletedCallback, userState);
        }
        
        /// <summary>
        /// Forwards the ListChildren request message to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListChildrenResponse ReportingService2005Soap.ListChildren(ListChildrenRequest request) {
            return base.Channel.ListChildren(request);
        }
        
        /// <summary>
        /// Sends Item and the Recursive flag, blocks for the reply, and returns two values: the
        /// header as the result and the catalog items through the out parameter.
        /// </summary>
        public ServerInfoHeader ListChildren(string Item, bool Recursive, out CatalogItem[] CatalogItems) {
            ListChildrenRequest inValue = new ListChildrenRequest();
            inValue.Item = Item;
            inValue.Recursive = Recursive;
            ListChildrenResponse retVal = ((ReportingService2005Soap)(this)).ListChildren(inValue);
            // Both outputs come from the same response message, so CatalogItems and the returned
            // header always belong to one call.
            CatalogItems = retVal.CatalogItems;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginListChildren(ListChildrenRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListChildren(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginListChildren(string Item, bool Recursive, System.AsyncCallback callback, object asyncState) {
            ListChildrenRequest inValue = new ListChildrenRequest();
            inValue.Item = Item;
            inValue.Recursive = Recursive;
            return ((ReportingService2005Soap)(this)).BeginListChildren(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListChildrenResponse ReportingService2005Soap.EndListChildren(System.IAsyncResult result) {
            return base.Channel.EndListChildren(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndListChildren(System.IAsyncResult result, out CatalogItem[] CatalogItems) {
            ListChildrenResponse retVal = ((ReportingService2005Soap)(this)).EndListChildren(result);
            CatalogItems = retVal.CatalogItems;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Unpacks ListChildrenAsync's array: index 0 is Item and index 1 is Recursive.
        /// </summary>
        private System.IAsyncResult InvokeBeginListChildren(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Item = ((string)(inValues[0]));
            // Recursive sits boxed in the object array, so this cast unboxes it; it works because
            // ListChildrenAsync always puts a bool at index 1.
            bool Recursive = ((bool)(inValues[1]));
            return this.BeginListChildren(Item, Recursive, callback, asyncState);
        }
        
        /// <summary>
        /// Packs two results, the catalog items at index 0 and the header at index 1, so here the
        /// header sits at index 1, not at index 0 as in the MoveItem results.
        /// </summary>
        private object[] InvokeEndListChildren(System.IAsyncResult result) {
            CatalogItem[] CatalogItems1 = new CatalogItem[0];
            ServerInfoHeader retVal = this.EndListChildren(result, out CatalogItems1);
            return new object[] {
                    CatalogItems1,
                    retVal};
        }
        
        /// <summary>
        /// Raises ListChildrenCompleted on the posted callback when a handler is attached.
        /// </summary>
        private void RaiseListChildrenCompleted(object state) {
            if ((this.ListChildrenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListChildrenCompleted(this, new ListChildrenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListChildrenAsync(string Item, bool Recursive) {
            this.ListChildrenAsync(Item, Recursive, null);
        }
        
        /// <summary>
        /// Caches the ListChildren delegates on first use, then queues the call through
        /// InvokeAsync.
        /// </summary>
        public void ListChildrenAsync(string Item, bool Recursive, object userState) {
            if ((this.listChildrenBeginDelegate == null)) {
                this.listChildrenBeginDelegate = new BeginOperationDelegate(this.InvokeBeginListChildren);
            }
            if ((this.listChildrenEndDelegate == null)) {
                this.listChildrenEndDelegate = new EndOperationDelegate(this.InvokeEndListChildren);
            }
            if ((this.listChildrenCompletedCallback == null)) {
                this.listChildrenCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseListChildrenCompleted);
            }
            // Item then Recursive; the bool is boxed into the array and unboxed by
            // InvokeBeginListChildren.
            base.InvokeAsync(this.listChildrenBeginDelegate, new object[] {
                        Item,
                        Recursive}, this.listChildrenEndDelegate, this.listChildrenCompletedCallback, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListDependentItemsResponse ReportingService2005Soap.ListDependentItems(ListDependentItemsRequest request) {
            return base.Channel.ListDependentItems(request);
        }
        
        /// <summary>
        /// Sends only Item and returns the header, with the catalog items from the response through
        /// the out parameter.
        /// </summary>
        public ServerInfoHeader ListDependentItems(string Item, out CatalogItem[] CatalogItems) {
            ListDependentItemsRequest inValue = new ListDependentItemsRequest();
            inValue.Item = Item;
            ListDependentItemsResponse retVal = ((ReportingService2005Soap)(this)).ListDependentItems(inValue);
            // Copies the items out before returning, so the caller receives both values from one
            // response.
            CatalogItems = retVal.CatalogItems;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginListDependentItems(ListDependentItemsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginListDependentItems(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginListDependentItems(string Item, System.AsyncCallback callback, object asyncState) {
            ListDependentItemsRequest inValue = new ListDependentItemsRequest();
            inValue.Item = Item;
            return ((ReportingService2005Soap)(this)).BeginListDependentItems(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListDependentItemsResponse ReportingService2005Soap.EndListDependentItems(System.IAsyncResult result) {
            return base.Channel.EndListDependentItems(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndListDependentItems(System.IAsyncResult result, out CatalogItem[] CatalogItems) {
            ListDependentItemsResponse retVal = ((ReportingService2005Soap)(this)).EndListDependentItems(result);
            CatalogItems = retVal.CatalogItems;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// The array has a single entry, Item at index 0.
        /// </summary>
        private System.IAsyncResult InvokeBeginListDependentItems(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Item = ((string)(inValues[0]));
            return this.BeginListDependentItems(Item, callback, asyncState);
        }
        
        /// <summary>
        /// Results mirror ListChildren: items at index 0 and header at index 1.
        /// </summary>
        private object[] InvokeEndListDependentItems(System.IAsyncResult result) {
            CatalogItem[] CatalogItems1 = new CatalogItem[0];
            ServerInfoHeader retVal = this.EndListDependentItems(result, out CatalogItems1);
            return new object[] {
                    CatalogItems1,
                    retVal};
        }
        
        /// <summary>
        /// Raises ListDependentItemsCompleted when a handler is attached.
        /// </summary>
        private void RaiseListDependentItemsCompleted(object state) {
            if ((this.ListDependentItemsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ListDependentItemsCompleted(this, new ListDependentItemsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ListDependentItemsAsync(string Item) {
            this.ListDependentItemsAsync(Item, null);
        }
        
        /// <summary>
        /// Caches the ListDependentItems delegates on first use and queues the call with a one-item
        /// argument array.
        /// </summary>
        public void ListDependentItemsAsync(string Item, object userState) {
            if ((this.listDependentItemsBeginDelegate == null)) {
                this.listDependentItemsBeginDelegate = new BeginOperationDelegate(this.InvokeBeginListDependentItems);
            }
            if ((this.listDependentItemsEndDelegate == null)) {
                this.listDependentItemsEndDelegate = new EndOperationDelegate(this.InvokeEndListDependentItems);
            }
            if ((this.listDependentItemsCompletedCallback == null)) {
                this.listDependentItemsCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseListDependentItemsCompleted);
            }
            base.InvokeAsync(this.listDependentItemsBeginDelegate, new object[] {
                        Item}, this.listDependentItemsEndDelegate, this.listDependentItemsCompletedCallback, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPropertiesResponse ReportingService2005Soap.GetProperties(GetPropertiesRequest request) {
            return base.Channel.GetProperties(request);
        }
        
        /// <summary>
        /// Sends the namespace header, Item and the Properties array as given, and returns Values
        /// from the response through the out parameter along with the header.
        /// </summary>
        public ServerInfoHeader GetProperties(ItemNamespaceHeader ItemNamespaceHeader, string Item, Property[] Properties, out Property[] Values) {
            GetPropertiesRequest inValue = new GetPropertiesRequest();
            inValue.ItemNamespaceHeader = ItemNamespaceHeader;
            inValue.Item = Item;
            inValue.Properties = Properties;
            GetPropertiesResponse retVal = ((ReportingService2005Soap)(this)).GetProperties(inValue);
            // Values is read from the response, not from the Properties argument.
            Values = retVal.Values;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginGetProperties(GetPropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProperties(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetProperties(ItemNamespaceHeader ItemNamespaceHeader, string Item, Property[] Properties, System.AsyncCallback callback, object asyncState) {
            GetPropertiesRequest inValue = new GetPropertiesRequest();
            inValue.ItemNamespaceHeader = ItemNamespaceHeader;
            inValue.Item = Item;
            inValue.Properties = Properties;
            return ((ReportingService2005Soap)(this)).BeginGetProperties(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPropertiesResponse ReportingService2005Soap.EndGetProperties(System.IAsyncResult result) {
            return base.Channel.EndGetProperties(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndGetProperties(System.IAsyncResult result, out Property[] Values) {
            GetPropertiesResponse retVal = ((ReportingService2005Soap)(this)).EndGetProperties(result);
            Values = retVal.Values;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Unpacks three entries: ItemNamespaceHeader at 0, Item at 1 and the Properties array at
        /// 2.
        /// </summary>
        private System.IAsyncResult InvokeBeginGetProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            ItemNamespaceHeader ItemNamespaceHeader = ((ItemNamespaceHeader)(inValues[0]));
            string Item = ((string)(inValues[1]));
            Property[] Properties = ((Property[])(inValues[2]));
            return this.BeginGetProperties(ItemNamespaceHeader, Item, Properties, callback, asyncState);
        }
        
        /// <summary>
        /// Results hold Values at index 0 and the header at index 1.
        /// </summary>
        private object[] InvokeEndGetProperties(System.IAsyncResult result) {
            Property[] Values1 = new Property[0];
            ServerInfoHeader retVal = this.EndGetProperties(result, out Values1);
            return new object[] {
                    Values1,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetPropertiesCompleted when a handler is attached.
        /// </summary>
        private void RaiseGetPropertiesCompleted(object state) {
            if ((this.GetPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPropertiesCompleted(this, new GetPropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPropertiesAsync(ItemNamespaceHeader ItemNamespaceHeader, string Item, Property[] Properties) {
            this.GetPropertiesAsync(ItemNamespaceHeader, Item, Properties, null);
        }
        
        /// <summary>
        /// Caches the GetProperties delegates on first use and queues the call.
        /// </summary>
        public void GetPropertiesAsync(ItemNamespaceHeader ItemNamespaceHeader, string Item, Property[] Properties, object userState) {
            if ((this.getPropertiesBeginDelegate == null)) {
                this.getPropertiesBeginDelegate = new BeginOperationDelegate(this.InvokeBeginGetProperties);
            }
            if ((this.getPropertiesEndDelegate == null)) {
                this.getPropertiesEndDelegate = new EndOperationDelegate(this.InvokeEndGetProperties);
            }
            if ((this.getPropertiesCompletedCallback == null)) {
                this.getPropertiesCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseGetPropertiesCompleted);
            }
            // Index order ItemNamespaceHeader, Item, Properties must match
            // InvokeBeginGetProperties.
            base.InvokeAsync(this.getPropertiesBeginDelegate, new object[] {
                        ItemNamespaceHeader,
                        Item,
                        Properties}, this.getPropertiesEndDelegate, this.getPropertiesCompletedCallback, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPropertiesResponse ReportingService2005Soap.SetProperties(SetPropertiesRequest request) {
            return base.Channel.SetProperties(request);
        }
        
        /// <summary>
        /// Sends BatchHeader, Item and Properties and returns only the header; there is no out
        /// value.
        /// </summary>
        public ServerInfoHeader SetProperties(BatchHeader BatchHeader, string Item, Property[] Properties) {
            SetPropertiesRequest inValue = new SetPropertiesRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Item = Item;
            inValue.Properties = Properties;
            SetPropertiesResponse retVal = ((ReportingService2005Soap)(this)).SetProperties(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginSetProperties(SetPropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetProperties(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetProperties(BatchHeader BatchHeader, string Item, Property[] Properties, System.AsyncCallback callback, object asyncState) {
            SetPropertiesRequest inValue = new SetPropertiesRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Item = Item;
            inValue.Properties = Properties;
            return ((ReportingService2005Soap)(this)).BeginSetProperties(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPropertiesResponse ReportingService2005Soap.EndSetProperties(System.IAsyncResult result) {
            return base.Channel.EndSetProperties(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndSetProperties(System.IAsyncResult result) {
            SetPropertiesResponse retVal = ((ReportingService2005Soap)(this)).EndSetProperties(result);
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Unpacks BatchHeader at 0, Item at 1 and Properties at 2.
        /// </summary>
        private System.IAsyncResult InvokeBeginSetProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Item = ((string)(inValues[1]));
            Property[] Properties = ((Property[])(inValues[2]));
            return this.BeginSetProperties(BatchHeader, Item, Properties, callback, asyncState);
        }
        
        /// <summary>
        /// A single result, the header at index 0, as for MoveItem.
        /// </summary>
        private object[] InvokeEndSetProperties(System.IAsyncResult result) {
            ServerInfoHeader retVal = this.EndSetProperties(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetPropertiesCompleted when a handler is attached.
        /// </summary>
        private void RaiseSetPropertiesCompleted(object state) {
            if ((this.SetPropertiesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetPropertiesCompleted(this, new SetPropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetPropertiesAsync(BatchHeader BatchHeader, string Item, Property[] Properties) {
            this.SetPropertiesAsync(BatchHeader, Item, Properties, null);
        }
        
        /// <summary>
        /// Caches the SetProperties delegates on first use and queues the call.
        /// </summary>
        public void SetPropertiesAsync(BatchHeader BatchHeader, string Item, Property[] Properties, object userState) {
            if ((this.setPropertiesBeginDelegate == null)) {
                this.setPropertiesBeginDelegate = new BeginOperationDelegate(this.InvokeBeginSetProperties);
            }
            if ((this.setPropertiesEndDelegate == null)) {
                this.setPropertiesEndDelegate = new EndOperationDelegate(this.InvokeEndSetProperties);
            }
            if ((this.setPropertiesCompletedCallback == null)) {
                this.setPropertiesCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseSetPropertiesCompleted);
            }
            // Index order BatchHeader, Item, Properties must match InvokeBeginSetProperties.
            base.InvokeAsync(this.setPropertiesBeginDelegate, new object[] {
                        BatchHeader,
                        Item,
                        Properties}, this.setPropertiesEndDelegate, this.setPropertiesCompletedCallback, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetItemTypeResponse ReportingService2005Soap.GetItemType(GetItemTypeRequest request) {
            return base.Channel.GetItemType(request);
        }
        
        /// <summary>
        /// Sends Item and returns the item's type from the response through the out parameter, with
        /// the header as the result.
        /// </summary>
        public ServerInfoHeader GetItemType(string Item, out ItemTypeEnum Type) {
            GetItemTypeRequest inValue = new GetItemTypeRequest();
            inValue.Item = Item;
            GetItemTypeResponse retVal = ((ReportingService2005Soap)(this)).GetItemType(inValue);
            Type = retVal.Type;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginGetItemType(GetItemTypeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetItemType(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetItemType(string Item, System.AsyncCallback callback, object asyncState) {
            GetItemTypeRequest inValue = new GetItemTypeRequest();
            inValue.Item = Item;
            return ((ReportingService2005Soap)(this)).BeginGetItemType(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetItemTypeResponse ReportingService2005Soap.EndGetItemType(System.IAsyncResult result) {
            return base.Channel.EndGetItemType(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndGetItemType(System.IAsyncResult result, out ItemTypeEnum Type) {
            GetItemTypeResponse retVal = ((ReportingService2005Soap)(this)).EndGetItemType(result);
            Type = retVal.Type;
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// The array has one entry, Item at index 0.
        /// </summary>
        private System.IAsyncResult InvokeBeginGetItemType(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Item = ((string)(inValues[0]));
            return this.BeginGetItemType(Item, callback, asyncState);
        }
        
        /// <summary>
        /// Results hold the enum value at index 0 and the header at index 1; the enum is boxed when
        /// stored in the object array.
        /// </summary>
        private object[] InvokeEndGetItemType(System.IAsyncResult result) {
            ItemTypeEnum Type1 = new ItemTypeEnum();
            ServerInfoHeader retVal = this.EndGetItemType(result, out Type1);
            return new object[] {
                    Type1,
                    retVal};
        }
        
        /// <summary>
        /// Raises GetItemTypeCompleted when a handler is attached.
        /// </summary>
        private void RaiseGetItemTypeCompleted(object state) {
            if ((this.GetItemTypeCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetItemTypeCompleted(this, new GetItemTypeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetItemTypeAsync(string Item) {
            this.GetItemTypeAsync(Item, null);
        }
        
        /// <summary>
        /// Caches the GetItemType delegates on first use and queues the call.
        /// </summary>
        public void GetItemTypeAsync(string Item, object userState) {
            if ((this.getItemTypeBeginDelegate == null)) {
                this.getItemTypeBeginDelegate = new BeginOperationDelegate(this.InvokeBeginGetItemType);
            }
            if ((this.getItemTypeEndDelegate == null)) {
                this.getItemTypeEndDelegate = new EndOperationDelegate(this.InvokeEndGetItemType);
            }
            if ((this.getItemTypeCompletedCallback == null)) {
                this.getItemTypeCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseGetItemTypeCompleted);
            }
            base.InvokeAsync(this.getItemTypeBeginDelegate, new object[] {
                        Item}, this.getItemTypeEndDelegate, this.getItemTypeCompletedCallback, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateFolderResponse ReportingService2005Soap.CreateFolder(CreateFolderRequest request) {
            return base.Channel.CreateFolder(request);
        }
        
        /// <summary>
        /// Sends the folder name, its parent and the properties under a BatchHeader, and returns
        /// only the header.
        /// </summary>
        public ServerInfoHeader CreateFolder(BatchHeader BatchHeader, string Folder, string Parent, Property[] Properties) {
            CreateFolderRequest inValue = new CreateFolderRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Folder = Folder;
            inValue.Parent = Parent;
            inValue.Properties = Properties;
            CreateFolderResponse retVal = ((ReportingService2005Soap)(this)).CreateFolder(inValue);
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginCreateFolder(CreateFolderRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateFolder(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateFolder(BatchHeader BatchHeader, string Folder, string Parent, Property[] Properties, System.AsyncCallback callback, object asyncState) {
            CreateFolderRequest inValue = new CreateFolderRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Folder = Folder;
            inValue.Parent = Parent;
            inValue.Properties = Properties;
            return ((ReportingService2005Soap)(this)).BeginCreateFolder(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateFolderResponse ReportingService2005Soap.EndCreateFolder(System.IAsyncResult result) {
            return base.Channel.EndCreateFolder(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndCreateFolder(System.IAsyncResult result) {
            CreateFolderResponse retVal = ((ReportingService2005Soap)(this)).EndCreateFolder(result);
            return retVal.ServerInfoHeader;
        }
        
        /// <summary>
        /// Unpacks four entries: BatchHeader at 0, Folder at 1, Parent at 2 and Properties at 3;
        /// Folder and Parent are both strings, so a swapped order would not fail a cast.
        /// </summary>
        private System.IAsyncResult InvokeBeginCreateFolder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            BatchHeader BatchHeader = ((BatchHeader)(inValues[0]));
            string Folder = ((string)(inValues[1]));
            string Parent = ((string)(inValues[2]));
            Property[] Properties = ((Property[])(inValues[3]));
            return this.BeginCreateFolder(BatchHeader, Folder, Parent, Properties, callback, asyncState);
        }
        
        /// <summary>
        /// A single result, the header at index 0.
        /// </summary>
        private object[] InvokeEndCreateFolder(System.IAsyncResult result) {
            ServerInfoHeader retVal = this.EndCreateFolder(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CreateFolderCompleted when a handler is attached.
        /// </summary>
        private void RaiseCreateFolderCompleted(object state) {
            if ((this.CreateFolderCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateFolderCompleted(this, new CreateFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateFolderAsync(BatchHeader BatchHeader, string Folder, string Parent, Property[] Properties) {
            this.CreateFolderAsync(BatchHeader, Folder, Parent, Properties, null);
        }
        
        /// <summary>
        /// Caches the CreateFolder delegates on first use and queues the call.
        /// </summary>
        public void CreateFolderAsync(BatchHeader BatchHeader, string Folder, string Parent, Property[] Properties, object userState) {
            if ((this.createFolderBeginDelegate == null)) {
                this.createFolderBeginDelegate = new BeginOperationDelegate(this.InvokeBeginCreateFolder);
            }
            if ((this.createFolderEndDelegate == null)) {
                this.createFolderEndDelegate = new EndOperationDelegate(this.InvokeEndCreateFolder);
            }
            if ((this.createFolderCompletedCallback == null)) {
                this.createFolderCompletedCallback = new System.Threading.SendOrPostCallback(this.RaiseCreateFolderCompleted);
            }
            // Index order BatchHeader, Folder, Parent, Properties must match
            // InvokeBeginCreateFolder.
            base.InvokeAsync(this.createFolderBeginDelegate, new object[] {
                        BatchHeader,
                        Folder,
                        Parent,
                        Properties}, this.createFolderEndDelegate, this.createFolderCompletedCallback, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateReportResponse ReportingService2005Soap.CreateReport(CreateReportRequest request) {
            return base.Channel.CreateReport(request);
        }
        
        /// <summary>
        /// Sends the report name, parent, Overwrite flag, Definition bytes and properties in one
        /// request, and returns Warnings from the response through the out parameter along with the
        /// header.
        /// </summary>
        public ServerInfoHeader CreateReport(BatchHeader BatchHeader, string Report, string Parent, bool Overwrite, byte[] Definition, Property[] Properties, out Warning[] Warnings) {
            CreateReportRequest inValue = new CreateReportRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Report = Report;
            inValue.Parent = Parent;
            inValue.Overwrite = Overwrite;
            inValue.Definition = Definition;
            inValue.Properties = Properties;
            CreateReportResponse retVal = ((ReportingService2005Soap)(this)).CreateReport(inValue);
            // Warnings comes from the same response as the returned header.
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportingService2005Soap.BeginCreateReport(CreateReportRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateReport(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCreateReport(BatchHeader BatchHeader, string Report, string Parent, bool Overwrite, byte[] Definition, Property[] Properties, System.AsyncCallback callback, object asyncState) {
            CreateReportRequest inValue = new CreateReportRequest();
            inValue.BatchHeader = BatchHeader;
            inValue.Report = Report;
            inValue.Parent = Parent;
            inValue.Overwrite = Overwrite;
            inValue.Definition = Definition;
            inValue.Properties = Properties;
            return ((ReportingService2005Soap)(this)).BeginCreateReport(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateReportResponse ReportingService2005Soap.EndCreateReport(System.IAsyncResult result) {
            return base.Channel.EndCreateReport(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ServerInfoHeader EndCreateReport(System.IAsyncResult result, out Warning[] Warnings) {
            CreateReportResponse retVal = ((ReportingService2005Soap)(this)).EndCreateReport(result);
            Warnings = retVal.Warnings;
            return retVal.ServerInfoHeader;
        }
    }
}
