/*
 * Finds text in the pages of a C1DocumentSource and keeps one PageSearchResult per scanned page in
 * _searchRange. FindStart replaces that range and scans from a start page. FindNext and
 * FindPrevious step through the current page's sorted positions and call DoFind to scan further
 * pages, wrapping around. Async variants run the same steps on a Task owned by an
 * AsyncFindOperation, and while _asyncOperation is set every search entry call throws.
 * OnPagesLoaded scans pages the source loads, and _documentRangeLock guards the range and the
 * active match, which highlighting may read from another thread.
 */
using System;
using System.Collections.Generic;
using C1.Interop;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using C1.Document.Util;

namespace C1.Document
{
    /// <summary>
    /// Manages find and replace operations.
    /// </summary>
    public class C1TextSearchManager : IDisposable, IExecutionContext
    {
        /// <summary>
        /// Source whose pages are searched. Its PageCountChanged and PagesLoaded events are
        /// subscribed in the constructor. In Dispose(true) they are unsubscribed and the field is
        /// set to null.
        /// </summary>
        private C1DocumentSource _documentSource;
        /// <summary>
        /// Facade returned by FoundPositions. It reads _searchRange on every call, so it always
        /// shows the current search's matches.
        /// </summary>
        private FoundPositionList _foundPositionsList;

        /// <summary>
        /// Scope chosen by the last FindStart. DoFind, DoFindNext and DoFindPrevious consult it to
        /// decide whether to leave the current page.
        /// </summary>
        private SearchScope _searchScope;
        /// <summary>
        /// Passed to PageSearchResult.Create for each page scanned; cleared by Reset.
        /// </summary>
        private C1FindTextParams _findParams;
        /// <summary>
        /// Measurement context handed to every page scan. It is created once in the constructor and
        /// dropped in Dispose(true).
        /// </summary>
        private IC1TextMeasurementContext _textMeasurementContext;

        // current search
        private FindResultRange _searchRange;
        /// <summary>
        /// The active match is kept as the page result that holds it plus its index in that
        /// result's Positions; an index of -1 means no active match. Both are set together through
        /// ActiveFoundPosition and read by GetFragmentHighligh.
        /// </summary>
        private PageSearchResult _activeFindRange;
        private int _activeFindIndex = -1;

        // multithreaded search
        private object _documentRangeLock;
        /// <summary>
        /// Page that DoFind is currently loading through InternalGetPage, or -1. OnPagesLoaded
        /// skips that page so DoFind creates its result itself.
        /// </summary>
        private int _lockedPageIndex;

        // async
        private AsyncFindOperation _asyncOperation;

        /// <summary>
        /// Semi-internal constructor of <see cref="C1TextSearchManager"/>.
        /// </summary>
        /// <param name="documentSource"> Document source to search in. </param>
        public C1TextSearchManager(C1DocumentSource documentSource)
        {
            _documentSource = documentSource;
            // Keeps the cached results in step with the source: an empty document drops them, and
            // newly loaded pages are scanned while a search is active.
            _documentSource.PageCountChanged += new EventHandler(OnPageCountChanged);
            _documentSource.PagesLoaded += new PagesLoadedEventHandler(OnPagesLoaded);

            _foundPositionsList = new FoundPositionList(this);

            // Shared by every reader and writer of _searchRange and the active match. These can
            // run at the same time on a search task, in a PagesLoaded handler and on the caller's
            // thread.
            _documentRangeLock = new object();
            _lockedPageIndex = -1;

            _textMeasurementContext = new C1ExportGraphics.C1ExportTextMeasurementContext();
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~C1TextSearchManager()
        {
            // Only Dispose(true) releases anything, so the finalizer path leaves the event
            // subscriptions in place.
            Dispose(false);
        }

        /// <summary>
        /// Scans each page in the loaded block of e.Count pages from e.StartIndex; for example,
        /// StartIndex 4 and Count 3 give pages 4, 5 and 6. It does nothing when no search is
        /// active, and skips a page that already has a result or that DoFind is loading.
        /// FoundPositionsChanged is raised once, after the lock is released, and only if some newly
        /// scanned page had matches.
        /// </summary>
        private void OnPagesLoaded(object sender, PagesLoadedEventArgs e)
        {
            bool raiseFoundPositionsChanged = false;

            lock (_documentRangeLock)
            {
                // There has been no FindStart since the last Reset or empty document, so there is
                // nothing to extend.
                if (_searchRange == null)
                    return;

                for (int i = 0; i < e.Count; i++)
                {
                    int pi = e.StartIndex + i;

                    if (_lockedPageIndex == pi)
                        continue;

                    var findRange = _searchRange.GetPageByKey(pi);
                    if (findRange != null)
                        continue;

                    // GetLoadedPage can return null for a page in the block. Such a page is
                    // skipped here and is scanned by DoFind if a search visits it.
                    C1Page page = _documentSource.GetLoadedPage(pi);
                    if (page == null)
                        continue;

                    findRange = PageSearchResult.Create(page, _findParams, _textMeasurementContext);
                    _searchRange.AddPage(findRange);

                    if (findRange.Positions.Count > 0)
                        raiseFoundPositionsChanged = true;
                }
            }

            if (raiseFoundPositionsChanged)
                OnFoundPositionsChanged();
        }

        /// <summary>
        /// Reacts only when the page count drops to zero: any running search is cancelled and
        /// waited for, the results are dropped, and listeners are told. Other count changes keep
        /// the existing results.
        /// </summary>
        private void OnPageCountChanged(object sender, EventArgs e)
        {
            if (_documentSource.PageCount == 0)
            {
                CancelAsync();
                Interlocked.Exchange(ref _searchRange, null);
                OnFoundPositionsChanged();
            }
        }

        /// <summary>
        /// Visits pages starting at pageIndex: forward with a wrap to 0 when ltr is true, otherwise
        /// backward with a wrap to the last page. It stops on coming back to pageIndex, so each
        /// page is visited at most once; with PageCount 5 and pageIndex 3, ltr visits 3, 4, 0, 1,
        /// 2. A cached result is reused; otherwise the page is taken loaded or loaded through
        /// InternalGetPage, then scanned and cached. Returns the first visited page result with
        /// matches, or null.
        /// </summary>
        private PageSearchResult DoFind(int pageIndex, bool ltr, IExecutionContext executionContext)
        {
            int st = pageIndex;
            PageSearchResult firstFoundRange = null;
            int i = 0;

            do
            {
                // True when this visit cached a page result with matches, so listeners must be
                // told.
                bool rangeAdded = false;
                PageSearchResult findRange = null;

                lock (_documentRangeLock)
                {
                    findRange = _searchRange.GetPageByKey(st);
                }

                if (findRange == null)
                {
                    C1Page page = _documentSource.GetLoadedPage(st);
                    if (page == null)
                    {
                        // Loads the page, which may block, in WholeDocument scope or while nothing
                        // has been found yet.
                        if (_searchScope == SearchScope.WholeDocument || firstFoundRange == null)
                        {
                            // Marks the page so that OnPagesLoaded, which may fire during the
                            // load, leaves it to this method.
                            Interlocked.Exchange(ref _lockedPageIndex, st);
                            page = _documentSource.InternalGetPage(st, executionContext);
                            Interlocked.Exchange(ref _lockedPageIndex, -1);
                        }
                        else
                        {
                            // search in loaded only
                            st++;
                        }
                    }

                    if (page != null)
                    {
                        // Scanning runs outside the lock; the lock is taken only to publish the
                        // result.
                        findRange = PageSearchResult.Create(page, _findParams, _textMeasurementContext);

                        lock (_documentRangeLock)
                        {
                            // OnPagesLoaded may have cached this page while it was being scanned.
                            // The cached result then wins, keeping one result per page, since
                            // positions are later looked up by reference.
                            PageSearchResult existing = _searchRange.GetPageByKey(st);
                            if (existing != null)
                                findRange = existing;
                            else
                                _searchRange.AddPage(findRange);
                        }

                        rangeAdded = findRange.Positions.Count > 0;
                    }
                }

                // Progress is pages visited over PageCount, cached pages included; with PageCount
                // 4 the reports are 0.25, 0.5, 0.75 and 1. A false reply, from a LongOperation
                // handler setting Cancel or from the check in AsyncFindOperation, ends the search
                // with OperationCanceledException.
                ++i;
                if (!executionContext.OnLongOperation(((double)i) / _documentSource.PageCount, true))
                    throw new OperationCanceledException();

                // Raised outside the lock, on the searching thread.
                if (rangeAdded)
                    OnFoundPositionsChanged();

                // Only the first page with matches is returned. In WholeDocument scope, later
                // pages are still visited and cached.
                if (findRange != null && findRange.Positions.Count > 0 && firstFoundRange == null)
                    firstFoundRange = findRange;

                // SinglePage ends after one page. Any scope other than WholeDocument ends once a
                // page with matches is known. WholeDocument goes round all pages.
                if ((_searchScope != SearchScope.WholeDocument && firstFoundRange != null) || _searchScope == SearchScope.SinglePage)
                    break;

                if (ltr)
                {
                    st++;
                    if (st >= _documentSource.PageCount) 
                        st = 0;
                }
                else
                {
                    st--;
                    if (st < 0) 
                        st = _documentSource.PageCount - 1;
                }
            }
            while (st != pageIndex);

            return firstFoundRange;
        }

        /// <summary>
        /// Occurs while a search operation reports its progress.
        /// </summary>
        public event LongOperationEventHandler LongOperation;

        /// <summary>
        /// Returns false only when cancelling is allowed and a LongOperation handler left Cancel
        /// set. With no handlers the search always continues.
        /// </summary>
        protected bool OnLongOperation(double complete, bool canCancel)
        {
            if (LongOperation != null)
            {
                var args = new LongOperationEventArgs(complete, canCancel);
                LongOperation(this, args);

                return canCancel && args.Cancel ? false : true;
            }

            return true;
        }

        /// <summary>
        /// Raises the events when action is completed.
        /// </summary>
        protected void OnFindActionCompleted(C1FindTextAction action, C1FoundPosition position, Exception error)
        {
            // Only the task bodies call this. A null operation makes the call do nothing, which is
            // what happens on the second call from a task body whose first call threw.
            if (_asyncOperation == null)
                return;

            // The operation is cleared before Completed and FindActionCompleted are raised.
            // Handlers therefore see IsSearching as false and can start a new search without the
            // entry points throwing.
            var aop = _asyncOperation;
            _asyncOperation = null;

            // OperationCanceledException, as thrown by DoFind when progress reports a cancel, maps
            // to Canceled with no error. Any other exception maps to Error and is kept.
            if (error == null)
            {
                aop.CurrentStatus = AsyncStatus.Completed;
                aop.Error = null;
            }
            else if (error is OperationCanceledException)
            {
                aop.CurrentStatus = AsyncStatus.Canceled;
                aop.Error = null;
            }
            else
            {
                aop.CurrentStatus = AsyncStatus.Error;
                aop.Error = error;
            }

            aop.RaiseCompleted();

            // Because the error and cancelled flags are passed on, reading Position from these
            // args throws through AsyncCompletedEventArgs.RaiseExceptionIfNecessary unless the
            // operation completed.
            if (FindActionCompleted != null)
                FindActionCompleted(this, new FindActionCompletedEventArgs(action, position, aop.Error, aop.CurrentStatus == AsyncStatus.Canceled));
            
            // Disposed only after both notifications have run.
            aop.Dispose();
        }

        /// <summary>
        /// Occurs when found positions list is changed.
        /// </summary>
        public event EventHandler FoundPositionsChanged;

        /// <summary>
        /// Raises the <see cref="FoundPositionsChanged"/> event.
        /// </summary>
        protected void OnFoundPositionsChanged()
        {
            // Raised on the thread that changed the results, which in async searches is the search
            // task's thread.
            if (FoundPositionsChanged != null)
                FoundPositionsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Occures when operation is completed.
        /// </summary>
        public event EventHandler<FindActionCompletedEventArgs> FindActionCompleted;

        /// <remarks>
        /// internal method <b>may</b> be called from a background thread.
        /// </remarks>
        public void GetFragmentHighligh(IList<C1FragmentHighlight> highlight, RenderFragment fragment, C1HighlightAttrs findMatchHighlight, C1HighlightAttrs activeFindMatchHighlight)
        {
            // multithreaded search:
            // fragment can be requested while the _searchRange is being filled
            lock (_documentRangeLock)
            {
                // Adds at most two entries: first the page result's match range for this fragment,
                // then, when an active match exists, that match's range within the fragment. The
                // active match is asked about every fragment on any page that has a result, and
                // adds nothing when it returns null.
                if (_searchRange != null)
                {
                    PageSearchResult findRange = _searchRange.GetPageByKey(fragment.Page.PageIndex);

                    if (findRange != null)
                    {
                        object findFragmentRange = findRange.GetFragmentMatch(fragment);
                        if (findFragmentRange != null)
                            highlight.Add(new C1FragmentHighlight(findFragmentRange, findMatchHighlight));

                        if (_activeFindIndex >= 0 && _activeFindRange != null)
                        {
                            findFragmentRange = _activeFindRange.Positions[_activeFindIndex].GetFragmentRange(fragment);
                            if (findFragmentRange != null)
                                highlight.Add(new C1FragmentHighlight(findFragmentRange, activeFindMatchHighlight));
                        }
                    }
                }            
            }
        }

        #region IDisposable

        /// <summary>
        /// Releases all resources used by the <see cref="C1TextSearchManager"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the specified <see cref="C1TextSearchManager"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"> true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancels and waits for a running search task, unless called from it, before the
                // source is detached.
                CancelAsync();

                if (_documentSource != null)
                {
                    // A new delegate for the same instance method compares equal to the one added
                    // in the constructor, so this removes that subscription.
                    _documentSource.PageCountChanged -= new EventHandler(OnPageCountChanged);
                    _documentSource.PagesLoaded -= new PagesLoadedEventHandler(OnPagesLoaded);
                    _documentSource = null;
                }

                if (_textMeasurementContext != null)
                {
                    _textMeasurementContext = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Checks for FindStart: the source is not disposed, no async search is running, and
        /// startPageIndex lies in 0 to PageCount - 1. An empty document therefore always fails
        /// here.
        /// </summary>
        private void ValidateNonThreaded(int startPageIndex)
        {
            if (_documentSource.IsDisposed)
                throw new InvalidOperationException();

            if (_asyncOperation != null)
                throw new InvalidOperationException();

            if (startPageIndex < 0 || startPageIndex >= _documentSource.PageCount)
                throw new ArgumentException();
        }

        /// <summary>
        /// Scans forward from startPageIndex and returns the first position of the first page
        /// result with matches. PageSearchResult.Create has already sorted those positions.
        /// </summary>
        private C1FoundPosition DoFindStart(int startPageIndex, IExecutionContext executionContext)
        {
            PageSearchResult findRange = DoFind(startPageIndex, true, executionContext); 
            if (findRange != null)
                return findRange.Positions[0]; // first found

            return null;
        }

        /// <summary>
        /// Body of the FindStart task, which reads its parameters from _asyncOperation as set by
        /// FindStartAsyncEx. Completion is reported before returning. On failure, the exception is
        /// rethrown, faulting the Task, only when throwException is set; otherwise the task returns
        /// its result, which is null when the search itself threw.
        /// </summary>
        private C1FoundPosition FindStartImpl(object state)
        {
            C1FoundPosition foundPosition = null;
            var asyncContext = (StartFindOperation)_asyncOperation;

            try
            {
                foundPosition = DoFindStart(asyncContext.startPageIndex, asyncContext);
                OnFindActionCompleted(C1FindTextAction.Start, foundPosition, null);
                return foundPosition;
            }
            catch (Exception ex)
            {
                OnFindActionCompleted(C1FindTextAction.Start, foundPosition, ex);
                if (asyncContext.throwException)
                    throw;
                else
                    return foundPosition;
            }
        }

        /// <summary>
        /// Finds text starting from the given page until of the last page.
        /// </summary>
        /// <param name="startPageIndex"> Index of the page to start search. </param>
        /// <param name="scope">Determines whether search should be performed on a single page or the whole document</param>
        /// <param name="findParams"> Search parameters. </param>
        /// <returns> <see cref="C1FoundPosition"/> instance if any match has been found; otherwise returns null. </returns>
        public C1FoundPosition FindStart(int startPageIndex, SearchScope scope, C1FindTextParams findParams)
        {
            // lock(this) makes the checks and the reset atomic with respect to CancelAsync and the
            // async entry points, which take the same lock.
            lock (this)
            {
                ValidateNonThreaded(startPageIndex);

                _searchRange = new FindResultRange();
                _searchScope = scope;
                _findParams = findParams;
            }

            // Tells listeners the old matches are gone before scanning starts.
            OnFoundPositionsChanged();

            // Runs on the caller's thread with the manager as execution context. Progress goes to
            // LongOperation, and a handler setting Cancel makes this throw
            // OperationCanceledException.
            return DoFindStart(startPageIndex, this);
        }

        /// <summary>
        /// Performs the same reset as FindStart, then runs DoFindStart on a new Task. Everything
        /// happens under lock(this), so _asyncOperation is set before another call can pass
        /// validation.
        /// </summary>
        public IAsyncOperationWithProgress<C1FoundPosition, double> FindStartAsyncEx(int startPageIndex, SearchScope scope, C1FindTextParams findParams, bool throwException)
        {
            lock (this)
            {
                ValidateNonThreaded(startPageIndex);

                lock (_documentRangeLock)
                {
                    _searchRange = new FindResultRange();
                    _searchScope = scope;
                    _findParams = findParams;
                }

                OnFoundPositionsChanged();

                _asyncOperation = new StartFindOperation
                {
                    manager = this,
                    startPageIndex = startPageIndex,
                    throwException = throwException,
                };

                var findOperation = _asyncOperation;
                // The task is created unstarted and started only once _asyncOperation and
                // Operation are both set. FindStartImpl casts _asyncOperation, and CancelAsync
                // waits on Operation.
                findOperation.Operation = new Task<C1FoundPosition>(FindStartImpl, null, findOperation.CancellationToken, TaskCreationOptions.None);
                findOperation.Operation.Start();

                return findOperation;
            }
        }

        public Task<C1FoundPosition> FindStartAsync(int startPageIndex, SearchScope scope, C1FindTextParams findParams, bool throwException)
        {
            var ao = FindStartAsyncEx(startPageIndex, scope, findParams, throwException);
            // The object returned is a StartFindOperation, which derives from
            // AsyncOperation<C1FoundPosition>, so the cast holds and its Task is returned.
            return ((AsyncOperation<C1FoundPosition>)ao).Operation;
        }

        /// <summary>
        /// Finds text starting from the given page until of the last page.
        /// </summary>
        /// <param name="startPageIndex"> Index of the page to start search. </param>
        /// <param name="wholeDocument">Determines whether search should be performed on a single page or the whole document</param>
        /// <param name="findParams"> Search parameters. </param>
        /// <returns> <see cref="C1FoundPosition"/> instance if any match has been found; otherwise returns null. </returns>
        public C1FoundPosition FindStart(int startPageIndex, bool wholeDocument, C1FindTextParams findParams)
        {
            // True maps to WholeDocument and false to SinglePage; the bool overloads below do the
            // same.
            return FindStart(startPageIndex, wholeDocument ? SearchScope.WholeDocument : SearchScope.SinglePage, findParams);
        }

        public IAsyncOperationWithProgress<C1FoundPosition, double> FindStartAsyncEx(int startPageIndex, bool wholeDocument, C1FindTextParams findParams, bool throwException)
        {
            return FindStartAsyncEx(startPageIndex, wholeDocument ? SearchScope.WholeDocument : SearchScope.SinglePage, findParams, throwException);
        }

        public Task<C1FoundPosition> FindStartAsync(int startPageIndex, bool wholeDocument, C1FindTextParams findParams, bool throwException)
        {
            var ao = FindStartAsyncEx(startPageIndex, wholeDocument ? SearchScope.WholeDocument : SearchScope.SinglePage, findParams, throwException);
            return ((AsyncOperation<C1FoundPosition>)ao).Operation;
        }

        /// <summary>
        /// Checks for FindNext, FindNextAsyncEx and FindPrevious: the source is not disposed, no
        /// async search is running, a search exists from FindStart, and the position is non-null.
        /// </summary>
        private void ValidateNonThreaded(C1FoundPosition foundPosition)
        {
            if (_documentSource.IsDisposed)
                throw new InvalidOperationException();

            if (_asyncOperation != null)
                throw new InvalidOperationException();

            if (_searchRange == null || foundPosition == null)
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Looks the position up by reference among the cached page results. A position not found
        /// there, for example one from before the last FindStart or Reset, gives null. Otherwise it
        /// tries the following match on the same page; in SinglePage scope it wraps to that page's
        /// first match, and in other scopes it scans forward from the next page.
        /// </summary>
        private C1FoundPosition DoFindNext(C1FoundPosition foundPosition, IExecutionContext executionContext)
        {
            PageSearchResult findRange;
            int foundPositionIndex;

            if (!_foundPositionsList.TryFindPage(foundPosition, out findRange, out foundPositionIndex))
                return null;

            // next from the current page
            if (foundPositionIndex < findRange.Positions.Count - 1)
                return findRange.Positions[foundPositionIndex + 1];

            // current is the last on the current page
            if (_searchScope == SearchScope.SinglePage)
                // rool back
                return findRange.Positions[0];

            // Next page, wrapping from the last to 0. With PageCount 5 and the match on page 2,
            // DoFind visits 3, 4, 0, 1 and finally 2 again, so with no matches elsewhere the first
            // match on page 2 comes back.
            int st = (findRange.Page.PageIndex < _documentSource.PageCount - 1) ? findRange.Page.PageIndex + 1 : 0;
            findRange = DoFind(st, true, executionContext);

            return findRange == null ? null : findRange.Positions[0];
        }

        /// <summary>
        /// Body of the FindNext task; it mirrors FindStartImpl using DoFindNext.
        /// </summary>
        private C1FoundPosition FindNextImpl(object state)
        {
            C1FoundPosition foundPosition = null;
            var asyncContext = (ContinueFindOperation)_asyncOperation;

            try
            {
                foundPosition = DoFindNext(asyncContext.initialPosition, asyncContext);
                OnFindActionCompleted(C1FindTextAction.Next, foundPosition, null);
                return foundPosition;
            }
            catch (Exception ex)
            {
                OnFindActionCompleted(C1FindTextAction.Next, foundPosition, ex);
                if (asyncContext.throwException)
                    throw;
                else
                    return foundPosition;
            }
        }

        /// <summary>
        /// Finds next match starting from the specified <see cref="C1FoundPosition"/>.
        /// </summary>
        /// <param name="initialPosition">
        /// Position of the preceding found match. 
        /// This operation will return null when initial position is the last on the last page.
        /// </param>
        /// <returns>
        /// Return <see cref="C1FoundPosition"/> that point to the next match of <see cref="C1FindTextParams.Text"/> or null.
        /// </returns>
        public C1FoundPosition FindNext(C1FoundPosition initialPosition)
        {
            // Only the checks run under lock(this); the search itself runs unlocked on the
            // caller's thread.
            lock (this)
            {
                ValidateNonThreaded(initialPosition);
            }

            return DoFindNext(initialPosition, this);
        }

        /// <summary>
        /// Starts DoFindNext on a new Task under lock(this), as FindStartAsyncEx does, but keeps
        /// the existing results and scope.
        /// </summary>
        public IAsyncOperationWithProgress<C1FoundPosition, double> FindNextAsyncEx(C1FoundPosition initialPosition, bool throwException)
        {
            lock (this)
            {
                ValidateNonThreaded(initialPosition);

                _asyncOperation = new ContinueFindOperation
                {
                    manager = this,
                    initialPosition = initialPosition,
                    throwException = throwException,
                };

                var findOperation = _asyncOperation;
                findOperation.Operation = new Task<C1FoundPosition>(FindNextImpl, null, findOperation.CancellationToken, TaskCreationOptions.None);
                findOperation.Operation.Start();

                return findOperation;
            }
        }

        public Task<C1FoundPosition> FindNextAsync(C1FoundPosition foundPosition, bool throwException)
        {
            var ao = FindNextAsyncEx(foundPosition, throwException);
            return ((AsyncOperation<C1FoundPosition>)ao).Operation;
        }

        /// <summary>
        /// Performs the same three checks as the C1FoundPosition overload of ValidateNonThreaded;
        /// FindPreviousAsyncEx calls it.
        /// </summary>
        private void ValidateNonThreaded2(C1FoundPosition foundPosition)
        {
            if (_documentSource.IsDisposed)
                throw new InvalidOperationException();

            if (_asyncOperation != null)
                throw new InvalidOperationException();

            if (_searchRange == null || foundPosition == null)
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Mirror of DoFindNext. It returns the earlier match on the same page; in SinglePage scope
        /// it wraps to that page's last match; otherwise it scans backward from the previous page
        /// and returns the last match found there.
        /// </summary>
        private C1FoundPosition DoFindPrevious(C1FoundPosition foundPosition, IExecutionContext executionContext)
        {
            PageSearchResult findRange;
            int foundPositionIndex;

            if (!_foundPositionsList.TryFindPage(foundPosition, out findRange, out foundPositionIndex))
                return null;

            // previous on the current page
            if (foundPositionIndex > 0)
                return findRange.Positions[foundPositionIndex - 1];

            // current is the first on the current page
            if (_searchScope == SearchScope.SinglePage)
                // roll forward
                return findRange.Positions[findRange.Positions.Count - 1];

            // Previous page, wrapping from 0 to the last. With PageCount 5 and the match on page
            // 0, DoFind starts at 4 and visits 4, 3, 2, 1, 0.
            int st = (findRange.Page.PageIndex > 0) ? findRange.Page.PageIndex - 1 : _documentSource.PageCount - 1;
            findRange = DoFind(st, false, executionContext);

            return findRange == null ? null : findRange.Positions[findRange.Positions.Count - 1];
        }

        /// <summary>
        /// Body of the FindPrevious task; it mirrors FindStartImpl using DoFindPrevious.
        /// </summary>
        private C1FoundPosition FindPreviousImpl(object state)
        {
            C1FoundPosition foundPosition = null;
            var asyncContext = (ContinueFindOperation)_asyncOperation;

            try
            {
                foundPosition = DoFindPrevious(asyncContext.initialPosition, asyncContext);
                OnFindActionCompleted(C1FindTextAction.Previous, foundPosition, null);
                return foundPosition;
            }
            catch (Exception ex)
            {
                OnFindActionCompleted(C1FindTextAction.Previous, foundPosition, ex);
                if (asyncContext.throwException)
                    throw;
                else
                    return foundPosition;
            }
        }

        /// <summary>
        /// Finds previous match starting from the specified <see cref="C1FoundPosition"/>.
        /// </summary>
        /// <param name="foundPosition">
        /// Position of the preceding found match.
        /// This operation will return null when initial position is the first on the first page.
        /// </param>
        /// <returns>
        /// Returns <see cref="C1FoundPosition"/> that point to the previous match of <see cref="C1FindTextParams.Text"/> or null.
        /// </returns>
        public C1FoundPosition FindPrevious(C1FoundPosition foundPosition)
        {
            lock (this)
            {
                ValidateNonThreaded(foundPosition);
            }

            return DoFindPrevious(foundPosition, this);
        }

        /// <summary>
        /// Starts DoFindPrevious on a new Task under lock(this), keeping the existing results.
        /// </summary>
        public IAsyncOperationWithProgress<C1FoundPosition, double> FindPreviousAsyncEx(C1FoundPosition initialPosition, bool throwException)
        {
            lock (this)
            {
                ValidateNonThreaded2(initialPosition);

                _asyncOperation = new ContinueFindOperation
                {
                    manager = this,
                    initialPosition = initialPosition,
                    throwException = throwException,
                };

                var findOperation = _asyncOperation;
                findOperation.Operation = new Task<C1FoundPosition>(FindPreviousImpl, null, findOperation.CancellationToken, TaskCreationOptions.None);
                findOperation.Operation.Start();

                return findOperation;
            }
        }

        public Task<C1FoundPosition> FindPreviousAsync(C1FoundPosition foundPosition, bool throwException)
        {
            var ao = FindPreviousAsyncEx(foundPosition, throwException);
            return ((AsyncOperation<C1FoundPosition>)ao).Operation;
        }

        /// <summary>
        /// Resets find and replace manager.
        /// </summary>
        public void Reset()
        {
            // First cancels a running search and normally waits for it, so that search cannot keep
            // working on the range being cleared. After Reset, FindNext, FindPrevious and setting
            // ActiveFoundPosition throw until the next FindStart.
            CancelAsync();
            
            lock (_documentRangeLock)
            {
                _searchRange = null;
                _findParams = null;

                _activeFindRange = null;
                _activeFindIndex = -1;
            }

            OnFoundPositionsChanged();
        }

        /// <summary>
        /// Flags asynchronous search for cancellation.
        /// </summary>
        public void CancelAsync()
        {
            AsyncFindOperation aop;
            lock (this)
            {
                // Requests cancellation; the method then waits until the search's task ends,
                // unless it is called from that task itself.
                aop = _asyncOperation;
                if (aop != null)
                {
                    aop.Cancel();
                }
            }

            // Waiting on the current task from inside that task would never return, so the call
            // ends here when a handler running on the search task cancels. It also ends here when
            // no async search exists.
            if (aop == null || aop.Operation == null || Task.CurrentId == aop.Operation.Id)
                return;

            try
            {
                // Wait throws AggregateException when the task ends faulted or cancelled. By then
                // the body has either reported its outcome through OnFindActionCompleted or never
                // ran.
                aop.Operation.Wait();
            }
            catch (AggregateException)
            {
            }

            // A task cancelled before it started never clears the operation itself.
            Interlocked.CompareExchange(ref _asyncOperation, null, aop);
        }

        /// <summary>
        /// Indicates whether the manager has search results or not.
        /// </summary>
        /// <returns> Returns true if search results exists; otherwise returns false. </returns>
        public bool HasFoundPositions()
        {
            // True only when some cached page result has at least one match.
            lock (_documentRangeLock)
            {
                return _searchRange != null && !_searchRange.HasNoPositions();
            }
        }

        /// <summary>
        /// Indicates whether search is active or not.
        /// </summary>
        /// <returns> Returns true if search operation is active; otherwise returns false. </returns>
        public bool IsSearching()
        {
            // Set from an async start until the task reports completion or CancelAsync clears it.
            // Synchronous searches never set it.
            return _asyncOperation != null;
        }

        /// <summary>
        /// Returns selected found position.
        /// </summary>
        public C1FoundPosition ActiveFoundPosition
        {
            get
            {
                lock (_documentRangeLock)
                {
                    if (_searchRange == null || _activeFindRange == null || _activeFindIndex < 0)
                        return null;

                    return _activeFindRange.Positions[_activeFindIndex];
                }
            }
            set
            {
                lock (_documentRangeLock)
                {
                    // Setting requires a search from FindStart; a null value clears the active
                    // match.
                    if (_searchRange == null) 
                        throw new InvalidOperationException();

                    if (value == null)
                    {
                        _activeFindRange = null;
                        _activeFindIndex = -1;
                    }
                    else
                    {
                        // TryFindPage writes straight into the two fields and resets them to null
                        // and -1 first, so an unknown position clears the active match before
                        // ArgumentException is thrown. The lookup is by reference, so only
                        // positions handed out by the current search are accepted.
                        if (!_foundPositionsList.TryFindPage(value, out _activeFindRange, out _activeFindIndex))
                            throw new ArgumentException();
                    }
                }
            }
        }

        /// <summary>
        /// Path to find and replace text in.
        /// </summary>
        public C1DocumentSource DocumentSource
        {
            get { return _documentSource; }
        }

        /// <summary>
        /// Returns search options.
        /// </summary>
        public C1FindTextParams Params
        {
            get { return _findParams; }
        }

        /// <summary>
        /// Returns determines whether search should be performed on a single page or the whole document.
        /// </summary>
        public SearchScope Scope
        {
            get { return _searchScope; }
        }

        /// <summary>
        /// Returns the raw range without taking _documentRangeLock.
        /// </summary>
        internal FindResultRange ResultRange { get { return _searchRange; } }

        /// <summary>
        /// Gets the find result collection.
        /// </summary>
        public IList<C1FoundPosition> FoundPositions
        {
            // A live view: no copy is made, and each member reads the current _searchRange.
            get { return _foundPositionsList; }
        }

        #region IExecutionContext Members

        /// <summary>
        /// As the execution context for synchronous calls, the manager supplies no cancellation
        /// token. Cancelling is then only possible through a LongOperation handler.
        /// </summary>
        CancellationToken IExecutionContext.CancellationToken { get { return CancellationToken.None; } }
        bool IExecutionContext.OnLongOperation(double complete, bool canCancel) { return OnLongOperation(complete, canCancel); }

        #endregion

        #region private classes

        // this class is a facade for C1TextSearchManager._foundPositionsList
        class FoundPositionList : IList<C1FoundPosition>
        {
            /// <summary>
            /// The flat order runs through pages in FindResultRange index order, and within a page
            /// follows its Positions. Every member takes the manager's lock and recomputes from
            /// scratch, so lookups and Count are linear in the number of matches.
            /// </summary>
            C1TextSearchManager _mgr;

            internal FoundPositionList(C1TextSearchManager mgr)
            {
                _mgr = mgr;
            }

            /// <summary>
            /// Searches by reference for the page result and index holding value. Returns false,
            /// with out values null and -1, when there is no search or no cached page holds the
            /// position.
            /// </summary>
            public bool TryFindPage(C1FoundPosition value, out PageSearchResult findRange, out int findIndex)
            {
                findRange = null;
                findIndex = -1;

                lock (_mgr._documentRangeLock)
                {
                    if (_mgr._searchRange == null)
                        return false;

                    for (int i = 0; i < _mgr._searchRange.PageCount; i++)
                    {
                        PageSearchResult fr = _mgr._searchRange.GetPageByIndex(i);

                        for (int j = 0; j < fr.Positions.Count; j++)
                        {
                            if (fr.Positions[j] == value)
                            {
                                findRange = fr;
                                findIndex = j;
                                return true;
                            }
                        }
                    }

                    return false;
                }
            }

            /// <summary>
            /// Flat index of value, counting matches across pages in the same order as the indexer,
            /// or -1.
            /// </summary>
            public int IndexOfPosition(C1FoundPosition value)
            {
                lock (_mgr._documentRangeLock)
                {
                    if (_mgr._searchRange == null) 
                        return -1;

                    int index = 0;
                    for (int i = 0; i < _mgr._searchRange.PageCount; i++)
                    {
                        PageSearchResult fr = _mgr._searchRange.GetPageByIndex(i);

                        for (int j = 0; j < fr.Positions.Count; j++)
                        {
                            if (fr.Positions[j] == value)
                                return index;

                            index++;
                        }
                    }

                    return -1;
                }
            }

            /// <summary>
            /// True when there is no search or when no cached page has a match.
            /// </summary>
            public bool IsEmpty()
            {
                lock (_mgr._documentRangeLock)
                {
                    return _mgr._searchRange == null || _mgr._searchRange.HasNoPositions();
                }
            }

            public int Count
            {
                get
                {
                    lock (_mgr._documentRangeLock)
                    {
                        if (_mgr._searchRange == null)
                            return 0;

                        int count = 0;
                        for (int i = 0; i < _mgr._searchRange.PageCount; i++)
                        {
                            PageSearchResult r = _mgr._searchRange.GetPageByIndex(i);
                            count += r.Positions.Count;
                        }
                        return count;
                    }
                }
            }
            /// <summary>
            /// Walks the pages keeping l, the number of matches before the current page. With pages
            /// holding 3 and 2 matches and index 4, the first page fails 0 + 3 &gt; 4 and l becomes
            /// 3; the second page passes 3 + 2 &gt; 4 and its Positions[1] is returned. An index at
            /// or past Count, or no search, throws ArgumentException.
            /// </summary>
            public C1FoundPosition this[int index]
            {
                get
                {
                    lock (_mgr._documentRangeLock)
                    {
                        if (_mgr._searchRange == null)
                            throw new ArgumentException();

                        int l = 0;
                        for (int i = 0; i < _mgr._searchRange.PageCount; i++)
                        {
                            PageSearchResult fr = _mgr._searchRange.GetPageByIndex(i);

                            if (l + fr.Positions.Count > index)
                                return fr.Positions[index - l];

                            l += fr.Positions.Count;
                        }

                        throw new ArgumentException();
                    }
                }
            }
            #region IList<C1FoundPosition> Members

            int IList<C1FoundPosition>.IndexOf(C1FoundPosition value)
            {
                return IndexOfPosition(value);
            }

            /// <summary>
            /// Mutating members throw NotSupportedException and IsReadOnly is true; the list
            /// changes only as the manager scans pages.
            /// </summary>
            void IList<C1FoundPosition>.Insert(int index, C1FoundPosition value)
            {
                throw new NotSupportedException();
            }

            void IList<C1FoundPosition>.RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            C1FoundPosition IList<C1FoundPosition>.this[int index]
            {
                get { return this[index]; }
                set { throw new NotSupportedException(); }
            }

            #endregion

            #region ICollection<C1FoundPosition> Members

            void ICollection<C1FoundPosition>.Add(C1FoundPosition item)
            {
                throw new NotSupportedException();
            }

            void ICollection<C1FoundPosition>.Clear()
            {
                throw new NotSupportedException();
            }

            bool ICollection<C1FoundPosition>.Contains(C1FoundPosition item)
            {
                return IndexOfPosition(item) >= 0;
            }

            /// <summary>
            /// Copies in the indexer's flat order; throws ArgumentException when no search exists.
            /// </summary>
            void ICollection<C1FoundPosition>.CopyTo(C1FoundPosition[] array, int arrayIndex)
            {
                lock (_mgr._documentRangeLock)
                {
                    if (_mgr._searchRange == null)
                        throw new ArgumentException();

                    for (int i = 0; i < _mgr._searchRange.PageCount; i++)
                    {
                        PageSearchResult r = _mgr._searchRange.GetPageByIndex(i);

                        for (int j = 0; j < r.Positions.Count; j++)
                        {
                            array[arrayIndex] = r.Positions[j];
                            ++arrayIndex;
                        }
                    }
                }
            }

            int ICollection<C1FoundPosition>.Count
            {
                get { return Count; }
            }

            bool ICollection<C1FoundPosition>.IsReadOnly
            {
                get { return true; }
            }

            bool ICollection<C1FoundPosition>.Remove(C1FoundPosition item)
            {
                throw new NotSupportedException();
            }

            #endregion

            #region IEnumerable<C1FoundPosition> Members

            /// <summary>
            /// Enumeration throws NotSupportedException, so foreach over FoundPositions fails; use
            /// Count and the indexer instead.
            /// </summary>
            IEnumerator<C1FoundPosition> IEnumerable<C1FoundPosition>.GetEnumerator()
            {
                throw new NotSupportedException();
            }

            #endregion

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator()
            {
                throw new NotSupportedException();
            }

            #endregion
        }

        /// <summary>
        /// Context of one async search. Progress goes first to the base AsyncOperation check and
        /// then to the manager's LongOperation event; a false from either stops the search.
        /// </summary>
        abstract class AsyncFindOperation : AsyncOperation<C1FoundPosition>
        {
            public C1TextSearchManager manager;
            /// <summary>
            /// Decides whether the task body rethrows after reporting a failure, faulting the Task,
            /// or returns its result.
            /// </summary>
            public bool throwException;

            public override bool OnLongOperation(double complete, bool canCancel)
            {
                if (!base.OnLongOperation(complete, canCancel))
                    return false;

                return manager.OnLongOperation(complete, canCancel);
            }
        }

        class StartFindOperation : AsyncFindOperation
        {
            /// <summary>
            /// Page that FindStartImpl starts from.
            /// </summary>
            public int startPageIndex;
        }

        class ContinueFindOperation : AsyncFindOperation
        {
            /// <summary>
            /// Match that FindNextImpl or FindPreviousImpl moves away from.
            /// </summary>
            public C1FoundPosition initialPosition;
        }

        #endregion
    }
}
