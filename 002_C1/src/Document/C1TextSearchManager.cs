using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace C1.Document
{
    /// <summary>
    /// Provides methods to find and highlight text.
    /// </summary>
    /// <remarks>
    /// Allows to find text in document with some initial parameters - whole word, match case etc.
    /// All found positions will be highlighted.
    /// </remarks>
    public class C1TextSearchManager : IDisposable, IExecutionContext
    {
        private C1DocumentSource docSource;
        private FoundPositionList foundPositions;
        private SearchScope searchScope;
        private C1FindTextParams searchParams;
        /// <summary>
        /// Null when no search has started, after Reset, and after the page count drops to zero.
        /// FindNext and FindPrevious refuse to run while it is null.
        /// </summary>
        private PageSearchResults pageResults;
        private PageSearchResult activePage;
        /// <summary>
        /// Together with activePage this names the active match. A null activePage or a negative
        /// index means there is no active match.
        /// </summary>
        private int activeIndex;
        private Util.IC1TextMeasurementContext measurementContext;
        /// <summary>
        /// Guards pageResults and the active match. These are shared by the search task, page-load
        /// callbacks and readers.
        /// </summary>
        private object syncRoot;
        /// <summary>
        /// Index of the page that SearchPages is loading right now, or -1. OnPagesLoaded skips this
        /// page because SearchPages adds its result itself, and a page may be stored only once.
        /// </summary>
        private int loadingPageIndex;
        /// <summary>
        /// The single running background operation, or null. It is set before its task starts and
        /// cleared in OnFindActionCompleted.
        /// </summary>
        private AsyncSearchOperation activeOperation;

        /// <param name="documentSource">A <see cref="C1DocumentSource"/> which content will be searched.</param>
        public C1TextSearchManager(C1DocumentSource documentSource)
        {
            docSource = documentSource;
            docSource.PageCountChanged += new EventHandler(OnPageCountChanged);
            docSource.PagesLoaded += new PagesLoadedEventHandler(OnPagesLoaded);
            foundPositions = new FoundPositionList(this);

            syncRoot = new object();
            loadingPageIndex = -1;
            measurementContext = new Util.C1ExportGraphics.C1ExportTextMeasurementContext();
        }

        /// <summary>
        /// Dispose(false) releases nothing. The handlers are removed only by an explicit Dispose.
        /// </summary>
        ~C1TextSearchManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Pages loaded by other callers are searched at once with the current parameters, so their
        /// matches join the results without a new search.
        /// </summary>
        private void OnPagesLoaded(object sender, PagesLoadedEventArgs args)
		{
			bool mustInvalidate = false;

            lock (syncRoot)
			{
                // When no search is active, there is nothing to add to.
                if (pageResults == null)
                    return;

				int p;

				for (int i = 0; i < args.Count; i++)
				{
					p = args.StartIndex + i;
					// SearchPages is loading this page and will add it itself. Adding it here too
					// would put the same key in twice.
					if (loadingPageIndex == p)
						continue;

					PageSearchResult pageResult = pageResults.TryGetPage(p);
					if (pageResult == null)
					{
						C1Page page = DocumentSource.GetLoadedPage(p);
						if (page != null)
						{
							pageResult = PageSearchResult.Create(page, searchParams, this.measurementContext);
							pageResults.AddPage(pageResult);

							if (pageResult.Positions.Count > 0)
								mustInvalidate = true;
						}
					}
                }
			}

			// Raised after the lock is released, and only when a newly searched page has matches.
			if (mustInvalidate)
				OnFoundPositionsChanged();
		}

        /// <summary>
        /// An empty document drops all results. A running search is cancelled first so that it
        /// stops adding pages. Afterwards FindNext and FindPrevious throw until FindStart runs
        /// again.
        /// </summary>
        private void OnPageCountChanged(object sender, EventArgs args)
        {
            if (DocumentSource.PageCount == 0)
            {
                CancelAsync();
                Interlocked.Exchange(ref pageResults, null);
                OnFoundPositionsChanged();
            }
        }

        /// <summary>
        /// Walks the pages from startPageIndex in the given direction and wraps around until it is
        /// back at the start. For example, with 5 pages, going forward from 3 visits 3, 4, 0, 1, 2.
        /// Pages already searched are reused. Returns the first visited page with a match, or null.
        /// </summary>
        private PageSearchResult SearchPages(int startPageIndex, bool isForward, IExecutionContext context)
        {
            int p = startPageIndex;
            PageSearchResult result = null;
            int processedPages = 0;

            do
            {
                bool invalidate = false;
                PageSearchResult pageResult = null;

                // The lookup is locked because OnPagesLoaded may add pages at the same time.
                lock (syncRoot)
                {
                    pageResult = pageResults.TryGetPage(p);
                }

				if (pageResult == null)
				{
					C1Page page = DocumentSource.GetLoadedPage(p);
					if (page == null)
					{
						// Unloaded pages are loaded in WholePage scope, or while no match has been
						// found yet.
						if (this.searchScope == SearchScope.WholePage || result == null)
						{
							// Marks the page so that a PagesLoaded event raised during the load
							// leaves it to this loop.
							Interlocked.Exchange(ref loadingPageIndex, p);
							page = DocumentSource.InternalGetPage(p, context);
							Interlocked.Exchange(ref loadingPageIndex, -1);
						}
						else
						{
							// Skip and try next page
							p++;
						}
					}

					if (page != null)
					{
						// The text search runs outside the lock. Only adding the result is locked.
						pageResult = PageSearchResult.Create(page, searchParams, this.measurementContext);

						lock (syncRoot)
						{
							PageSearchResult existing = pageResults.TryGetPage(p);
							if (existing != null)
								pageResult = existing;
							else
								pageResults.AddPage(pageResult);
						}

						invalidate = pageResult.Positions.Count > 0;
					}
				}

                processedPages++;
                // Progress is the share of pages visited. For example, 3 of 8 pages gives 0.375. A
                // cancel request from the context or from a LongOperation handler surfaces as
                // OperationCanceledException.
                if (!context.OnLongOperation((double)processedPages / DocumentSource.PageCount, true))
                    throw new OperationCanceledException();

                if (invalidate)
                    OnFoundPositionsChanged();
                // Only the first page with matches is returned, even when WholePage scope keeps
                // searching the remaining pages so that all matches get highlighted.
                if (pageResult != null && pageResult.Positions.Count > 0 && result == null)
                    result = pageResult;
                // WholePage scope never stops early. SinglePage scope stops after the first page.
                // Other scopes stop at the first page with a match.
                if ((this.searchScope != SearchScope.WholePage) && result != null || searchScope == SearchScope.SinglePage)
                    break;
                // Wraps past the last page to page 0, and below page 0 to the last page.
                if (isForward)
                {
                    p++;
                    if (p >= DocumentSource.PageCount)
                        p = 0;
                }
                else
                {
                    p--;
                    if (p < 0)
                        p = DocumentSource.PageCount - 1;
                }
            } while (p != startPageIndex);
            return result;
        }

        /// <summary>
        /// Called to raise the <see cref="LongOperation"/> event.
        /// </summary>
        protected bool OnLongOperation(double complete, bool canCancel)
        {
            if (LongOperation != null)
            {
                var args = new LongOperationEventArgs(complete, canCancel);
                LongOperation(this, args);
                return !canCancel || !args.Cancel;
            }
            return true;
        }

        /// <summary>
        /// Called to raise the <see cref="FoundPositionsChanged"/> event.
        /// </summary>
        protected void OnFoundPositionsChanged()
        {
            if (FoundPositionsChanged != null)
                FoundPositionsChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called to raise the <see cref="FindActionCompleted"/> event.
        /// </summary>
        protected void OnFindActionCompleted(C1FindTextAction action, C1FoundPosition position, Exception error)
        {
            // Synchronous searches have no active operation, so nothing is reported for them.
            if (activeOperation == null)
                return;

            AsyncSearchOperation asyncOp = activeOperation;
            // Cleared before the event is raised, so a handler already sees IsSearching as false
            // and passes the checks for starting a new search.
            activeOperation = null;
            if (error == null)
            {
                asyncOp.Status = AsyncStatus.Completed;
                asyncOp.Error = null;
            }
            else
            {
                // Cancellation is reported with status Canceled and no error. Any other exception
                // is reported with status Error.
                if (error is OperationCanceledException)
                {
                    asyncOp.Status = AsyncStatus.Canceled;
                    asyncOp.Error = null;
                }
                else
                {
                    asyncOp.Status = AsyncStatus.Error;
                    asyncOp.Error = error;
                }
            }
            asyncOp.qty();
            if (FindActionCompleted != null)
                FindActionCompleted(this, new FindActionCompletedEventArgs(action, position, asyncOp.Error, asyncOp.Status == AsyncStatus.Canceled));
            asyncOp.Dispose();
        }

        /// <summary>
        /// Gets the current found text highlight for the specified fragment.
        /// </summary>
        /// <param name="highlight">A list of <see cref="C1FragmentHighlight"/> to be filled with the highlighting information.</param>
        /// <param name="fragment">The fragment to get highlighting information for.</param>
        /// <param name="findMatchHighlight">The highlight attributes for found text.</param>
        /// <param name="activeFindMatchHighlight">The highlight attributes for active found text.</param>
        public void GetFragmentHighligh(IList<C1FragmentHighlight> highlight, RenderFragment fragment,
            C1HighlightAttrs findMatchHighlight, C1HighlightAttrs activeFindMatchHighlight)
        {
            lock (syncRoot)
            {
                if (pageResults == null)
                    return;
                PageSearchResult c = pageResults.TryGetPage(fragment.Page.PageIndex);
                if (c == null)
                    return;

                object o = c.FindFragmentRange(fragment);
                if (o != null)
                    highlight.Add(new C1FragmentHighlight(o, findMatchHighlight));
                if (activeIndex >= 0 && activePage != null)
                {
                    o = activePage.Positions[activeIndex].GetFragmentRange(fragment);
                    if (o != null)
                        highlight.Add(new C1FragmentHighlight(o, activeFindMatchHighlight));
                }
            }
        }

        /// <summary>
        /// Releases the resources used by the <see cref="C1TextSearchManager"/> class instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <remarks>When overridden in a derived class, cleans state, such as references to other objects.</remarks>
        /// <param name="disposing">Indicates whether to release both managed and unmanaged resources. If <c>false</c> - releases only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancels first, because the background search reads DocumentSource, which is
                // cleared below.
                CancelAsync();
                if (docSource != null)
                {
                    docSource.PageCountChanged -= new EventHandler(OnPageCountChanged);
                    docSource.PagesLoaded -= new PagesLoadedEventHandler(OnPagesLoaded);
                    docSource = null;
                }
                if (measurementContext != null)
                {
                    measurementContext = null;
                }
            }
        }

        /// <summary>
        /// Only one operation may run at a time, and startPageIndex must be in [0, PageCount). An
        /// empty document therefore always gets ArgumentException.
        /// </summary>
        private void CheckCanStart(int startPageIndex)
		{
			if (DocumentSource.IsDisposed)
				throw new InvalidOperationException();

            if (activeOperation != null)
                throw new InvalidOperationException();

			if (startPageIndex < 0 || startPageIndex >= DocumentSource.PageCount)
				throw new ArgumentException();
		}

		/// <summary>
		/// Returns the first match, in reading order, on the first page with matches going forward
		/// from startPageIndex.
		/// </summary>
		private C1FoundPosition FindFirst(int startPageIndex, IExecutionContext context)
        {
            PageSearchResult p = SearchPages(startPageIndex, true, context);
            if (p != null)
                return p.Positions[0];
            return null;
        }

        /// <summary>
        /// Runs on the task. activeOperation is read before OnFindActionCompleted clears it.
        /// Completion is reported on success and on error. The exception is rethrown only when
        /// ThrowOnError is set; otherwise the task returns result, which stays null when the search
        /// threw.
        /// </summary>
        private C1FoundPosition RunFindStart(object state)
        {
            C1FoundPosition result = null;
            SearchStartOperation operation = (SearchStartOperation)activeOperation;
            try
            {
                result = FindFirst(operation.StartPageIndex, operation);
                OnFindActionCompleted(C1FindTextAction.Start, result, null);
                return result;
            }
            catch (Exception ex)
            {
                OnFindActionCompleted(C1FindTextAction.Start, result, ex);
                if (operation.ThrowOnError)
                    throw;
                return result;
            }
        }

        /// <summary>
        /// Searches forwards for the first occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="startPageIndex">Page index to start search from.</param>
        /// <param name="scope">Search scope.</param>
        /// <param name="findParams">A <see cref="C1FindTextParams"/> that specifies the text and search settings to use when finding text.</param>
        /// <returns>An instance of <see cref="C1FoundPosition"/> that represents the first occurrence of the specified text.
        /// Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="ArgumentException"><paramref name="startPageIndex"/> is not in range from 0 to <see cref="C1DocumentSource.PageCount"/>.</exception>
        public C1FoundPosition FindStart(int startPageIndex, SearchScope scope, C1FindTextParams findParams)
		{
			// Starting a search discards earlier results, and FoundPositionsChanged clears the old
			// highlights before the new search runs. This manager serves as the context, and its
			// token is None, so only a LongOperation handler can cancel. The
			// OperationCanceledException then reaches the caller.
			lock (this)
			{
				CheckCanStart(startPageIndex);
				pageResults = new PageSearchResults();
                searchScope = scope;
                searchParams = findParams;
			}
			OnFoundPositionsChanged();
			return FindFirst(startPageIndex, this);
		}

        /// <summary>
        /// Searches forwards asynchronously for the first occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="startPageIndex">Page index to start search from.</param>
        /// <param name="scope">Search scope.</param>
        /// <param name="findParams">A <see cref="C1FindTextParams"/> that specifies the text and search settings to use when finding text.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the first occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="ArgumentException"><paramref name="startPageIndex"/> is not in range from 0 to <see cref="C1DocumentSource.PageCount"/>.</exception>
        public IAsyncOperationWithProgress<C1FoundPosition, double> FindStartAsyncEx(int startPageIndex, SearchScope scope, C1FindTextParams findParams, bool throwException)
        {
            lock (this)
            {
                CheckCanStart(startPageIndex);
                lock (syncRoot)
                {
                    pageResults = new PageSearchResults();
                    this.searchScope = scope;
                    searchParams = findParams;
                }
                OnFoundPositionsChanged();
                // Assigned before the task starts, because RunFindStart reads its parameters from
                // it.
                activeOperation = new SearchStartOperation { Manager = this, StartPageIndex = startPageIndex, ThrowOnError = throwException };
                var op = activeOperation;
                op.p_a = new Task<C1FoundPosition>(RunFindStart, null,
                    op.CancellationToken, TaskCreationOptions.None);
                op.p_a.Start();
                return op;
            }
        }

        /// <summary>
        /// Searches forwards asynchronously for the first occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="startPageIndex">Page index to start search from.</param>
        /// <param name="scope">Search scope.</param>
        /// <param name="findParams">A <see cref="C1FindTextParams"/> that specifies the text and search settings to use when finding text.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the first occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="ArgumentException"><paramref name="startPageIndex"/> is not in range from 0 to <see cref="C1DocumentSource.PageCount"/>.</exception>
        public Task<C1FoundPosition> FindStartAsync(int startPageIndex, SearchScope scope, C1FindTextParams findParams, bool throwException)
        {
            return ((AsyncSearchOperation)FindStartAsyncEx(startPageIndex, scope, findParams, throwException)).p_a;
        }

        /// <summary>
        /// Searches forwards for the first occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="startPageIndex">Page index to start search from.</param>
        /// <param name="wholeDocument">A value indicating whether to search whole document or only one page.</param>
        /// <param name="findParams">A <see cref="C1FindTextParams"/> that specifies the text and search settings to use when finding text.</param>
        /// <returns>An instance of <see cref="C1FoundPosition"/> that represents the first occurrence of the specified text.
        /// Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="ArgumentException"><paramref name="startPageIndex"/> is not in range from 0 to <see cref="C1DocumentSource.PageCount"/>.</exception>
        public C1FoundPosition FindStart(int startPageIndex, bool wholeDocument, C1FindTextParams findParams)
        {
            // True maps to WholePage and false maps to SinglePage.
            return FindStart(startPageIndex, wholeDocument ? SearchScope.WholePage : SearchScope.SinglePage, findParams);
        }

        /// <summary>
        /// Searches forwards asynchronously for the first occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="startPageIndex">Page index to start search from.</param>
        /// <param name="wholeDocument">A value indicating whether to search whole document or only one page.</param>
        /// <param name="findParams">A <see cref="C1FindTextParams"/> that specifies the text and search settings to use when finding text.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the first occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="ArgumentException"><paramref name="startPageIndex"/> is not in range from 0 to <see cref="C1DocumentSource.PageCount"/>.</exception>
        public IAsyncOperationWithProgress<C1FoundPosition, double> FindStartAsyncEx(int startPageIndex, bool wholeDocument, C1FindTextParams findParams, bool throwException)
        {
            return FindStartAsyncEx(startPageIndex, wholeDocument ? SearchScope.WholePage : SearchScope.SinglePage, findParams, throwException);
        }

        /// <summary>
        /// Searches forwards asynchronously for the first occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="startPageIndex">Page index to start search from.</param>
        /// <param name="wholeDocument">A value indicating whether to search whole document or only one page.</param>
        /// <param name="findParams">A <see cref="C1FindTextParams"/> that specifies the text and search settings to use when finding text.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the first occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="ArgumentException"><paramref name="startPageIndex"/> is not in range from 0 to <see cref="C1DocumentSource.PageCount"/>.</exception>
        public Task<C1FoundPosition> FindStartAsync(int startPageIndex, bool wholeDocument, C1FindTextParams findParams, bool throwException)
        {
            return ((AsyncSearchOperation)FindStartAsyncEx(startPageIndex, wholeDocument ? SearchScope.WholePage : SearchScope.SinglePage, findParams, throwException)).p_a;
        }

        private void CheckCanFindNext(C1FoundPosition position)
        {
            if (DocumentSource.IsDisposed)
                throw new InvalidOperationException();
            if (activeOperation != null)
                throw new InvalidOperationException();
            if (pageResults == null || position == null)
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns the next match on the same page if there is one. In SinglePage scope it wraps to
        /// the first match of the same page. Otherwise it returns the first match of the next page
        /// with matches. With only one match in WholePage or SinglePage scope, the same position
        /// comes back. Returns null when the position is not in the current results.
        /// </summary>
        private C1FoundPosition FindNextCore(C1FoundPosition position, IExecutionContext context)
        {
            PageSearchResult c;
            int i;
            if (!foundPositions.TryLocate(position, out c, out i))
                return null;
            if (i < c.Positions.Count - 1)
                return c.Positions[i + 1];
            if (searchScope == SearchScope.SinglePage)
                return c.Positions[0];
            // For example, with 10 pages, the search continues from page 9 at page 0.
            int pi = (c.Page.PageIndex < DocumentSource.PageCount - 1) ? (c.Page.PageIndex + 1) : 0;
            c = SearchPages(pi, true, context);
            if (c != null)
                return c.Positions[0];
            return null;
        }

        private C1FoundPosition RunFindNext(object state)
        {
            C1FoundPosition result = null;
            SearchNavigateOperation operation = (SearchNavigateOperation)activeOperation;
            try
            {
                result = FindNextCore(operation.InitialPosition, operation);
                OnFindActionCompleted(C1FindTextAction.Next, result, null);
                return result;
            }
            catch (Exception ex)
            {
                OnFindActionCompleted(C1FindTextAction.Next, result, ex);
                if ((operation.ThrowOnError))
                    throw;
                return result;
            }
        }

        /// <summary>
        /// Searches forwards for the next occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="initialPosition">An initial position to search from.</param>
        /// <returns>An instance of <see cref="C1FoundPosition"/> that represents the next occurrence of the specified text.
        /// Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="InvalidOperationException">No search was started (or reset), or <paramref name="initialPosition"/> is a <c>null</c> reference.</exception>
        public C1FoundPosition FindNext(C1FoundPosition initialPosition)
        {
            // Only the checks run under the lock. The search itself runs outside it.
            lock (this)
            {
                CheckCanFindNext(initialPosition);
            }
            return FindNextCore(initialPosition, this);
        }

        /// <summary>
        /// Searches forwards asynchronously for the next occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="initialPosition">An initial position to search from.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the next occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="InvalidOperationException">No search was started (or reset), or <paramref name="initialPosition"/> is a <c>null</c> reference.</exception>
        public IAsyncOperationWithProgress<C1FoundPosition, double> FindNextAsyncEx(C1FoundPosition initialPosition, bool throwException)
        {
            lock (this)
            {
                CheckCanFindNext(initialPosition);
                activeOperation = new SearchNavigateOperation { Manager = this, InitialPosition = initialPosition, ThrowOnError = throwException };
                var op = activeOperation;
                op.p_a = new Task<C1FoundPosition>(RunFindNext, null,
                    op.CancellationToken, TaskCreationOptions.None);
                op.p_a.Start();
                return op;
            }
        }

        /// <summary>
        /// Searches forwards asynchronously for the next occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="foundPosition">An initial position to search from.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the next occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="InvalidOperationException">No search was started (or reset), or <paramref name="foundPosition"/> is a <c>null</c> reference.</exception>
        public Task<C1FoundPosition> FindNextAsync(C1FoundPosition foundPosition, bool throwException)
        {
            return ((AsyncSearchOperation)FindNextAsyncEx(foundPosition, throwException)).p_a;
        }

        private void CheckCanFindPrevious(C1FoundPosition position)
        {
            if (DocumentSource.IsDisposed)
                throw new InvalidOperationException();
            if (activeOperation != null)
                throw new InvalidOperationException();
            if (pageResults == null || position == null)
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Mirror of FindNextCore. Moves to the previous match, to the last match of the page in
        /// SinglePage scope, or to the last match of the previous page with matches, wrapping from
        /// page 0 to the last page.
        /// </summary>
        private C1FoundPosition FindPreviousCore(C1FoundPosition position, IExecutionContext context)
        {
            PageSearchResult c;
            int i;
            if (!foundPositions.TryLocate(position, out c, out i))
                return null;
            if (i > 0)
                return c.Positions[i - 1];
            if (searchScope == SearchScope.SinglePage)
                return c.Positions[c.Positions.Count - 1];
            // For example, with 10 pages, the search continues from page 0 at page 9.
            int pi = (c.Page.PageIndex > 0) ? (c.Page.PageIndex - 1) : (DocumentSource.PageCount - 1);
            c = SearchPages(pi, false, context);
            if (c != null)
                return c.Positions[c.Positions.Count - 1];
            return null;
        }

        private C1FoundPosition RunFindPrevious(object state)
        {
            C1FoundPosition result = null;
            SearchNavigateOperation operation = (SearchNavigateOperation)activeOperation;
            try
            {
                result = FindPreviousCore(operation.InitialPosition, operation);
                OnFindActionCompleted(C1FindTextAction.Previous, result, null);
                return result;
            }
            catch (Exception ex)
            {
                OnFindActionCompleted(C1FindTextAction.Previous, result, ex);
                if ((operation.ThrowOnError))
                    throw;
                return result;
            }
        }

        /// <summary>
        /// Searches backwards for the next occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="foundPosition">An initial position to search from.</param>
        /// <returns>An instance of <see cref="C1FoundPosition"/> that represents the next occurrence of the specified text.
        /// Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="InvalidOperationException">No search was started (or reset), or <paramref name="foundPosition"/> is a <c>null</c> reference.</exception>
        public C1FoundPosition FindPrevious(C1FoundPosition foundPosition)
        {
            lock (this)
            {
                CheckCanFindPrevious(foundPosition);
            }
            return FindPreviousCore(foundPosition, this);
        }

        /// <summary>
        /// Searches backwards asynchronously for the next occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="initialPosition">An initial position to search from.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the next occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="InvalidOperationException">No search was started (or reset), or <paramref name="initialPosition"/> is a <c>null</c> reference.</exception>
        public IAsyncOperationWithProgress<C1FoundPosition, double> FindPreviousAsyncEx(C1FoundPosition initialPosition, bool throwException)
        {
            lock (this)
            {
                CheckCanFindPrevious(initialPosition);
                activeOperation = new SearchNavigateOperation { Manager = this, InitialPosition = initialPosition, ThrowOnError = throwException };
                var op = activeOperation;
                op.p_a = new Task<C1FoundPosition>(RunFindPrevious, null,
                    op.CancellationToken, TaskCreationOptions.None);
                op.p_a.Start();
                return op;
            }
        }

        /// <summary>
        /// Searches backwards asynchronously for the next occurrence of the specified text, starting at the specified position.
        /// </summary>
        /// <param name="foundPosition">An initial position to search from.</param>
        /// <param name="throwException">When <c>false</c> exceptions are not raised asynchronously. Use the <see cref="Task{TResult}.Exception"/> property of the result to control exceptions.</param>
        /// <returns>A <see cref="Task{TResult}"/> representing the asynchronous operation, containing an instance of <see cref="C1FoundPosition"/> that represents
        /// the next occurrence of the specified text. Returns <c>null</c> if nothing found.</returns>
        /// <exception cref="InvalidOperationException">An asynchronous search is in progress.</exception>
        /// <exception cref="InvalidOperationException">The <see cref="DocumentSource"/> is disposed.</exception>
        /// <exception cref="InvalidOperationException">No search was started (or reset), or <paramref name="foundPosition"/> is a <c>null</c> reference.</exception>
        public Task<C1FoundPosition> FindPreviousAsync(C1FoundPosition foundPosition, bool throwException)
        {
            return ((AsyncSearchOperation)FindPreviousAsyncEx(foundPosition, throwException)).p_a;
        }

        /// <summary>
        /// Clears found text information.
        /// </summary>
        public void Reset()
        {
            // Cancels first, because a running search adds to pageResults, which is cleared below.
            CancelAsync();
            lock (syncRoot)
            {
                pageResults = null;
                searchParams = null;
                activePage = null;
                activeIndex = -1;
            }
            OnFoundPositionsChanged();
        }

        /// <summary>
        /// Requests cancellation of an asynchronous search.
        /// </summary>
        public void CancelAsync()
        {
            AsyncSearchOperation op;
            lock (this)
            {
                op = activeOperation;
                if (op != null)
                    op.Cancel();
            }
            if (op == null || Task.CurrentId == op.p_a.Id)
                return;
            try
            {
                op.p_a.Wait();
            }
            catch (AggregateException)
            {
            }
            Interlocked.CompareExchange(ref activeOperation, null, op);
        }

        /// <summary>
        /// Returns a value indicating whether there are found positions (from the last search).
        /// </summary>
        /// <returns>A value indicating whether there are found positions.</returns>
        public bool HasFoundPositions()
        {
            lock (syncRoot)
            {
                return (pageResults != null) && !pageResults.IsEmpty();
            }
        }

        /// <summary>
        /// Gets a value indicating whether an asynchronous search is in progress.
        /// </summary>
        public bool IsSearching()
        {
            // Read without a lock.
            return activeOperation != null;
        }

        /// <summary>
        /// Gets or sets the active found position.
        /// </summary>
        /// <returns>Active found position.</returns>
        /// <exception cref="InvalidOperationException">No search was started (or reset).</exception>
        public C1FoundPosition ActiveFoundPosition
        {
            get
            {
                lock (syncRoot)
                {
                    if (pageResults == null || activePage == null || activeIndex < 0)
                        return null;
                    return activePage.Positions[activeIndex];
                }
            }
            set
            {
                lock (syncRoot)
                {
                    if (pageResults == null)
                        throw new InvalidOperationException();
                    if (value == null)
                    {
                        activePage = null;
                        activeIndex = -1;
                    }
                    else
                    {
                        // TryLocate sets null and -1 when it fails, so a failed set also clears
                        // the active match before the exception.
                        if (!foundPositions.TryLocate(value, out activePage, out activeIndex))
                            throw new ArgumentException();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="C1DocumentSource"/> that describes content to find text in. 
        /// </summary>
        public C1DocumentSource DocumentSource { get { return docSource; } }

        /// <summary>
        /// Gets a <see cref="C1FindTextParams"/> that specifies the text and search settings to use when finding text.
        /// </summary>
        public C1FindTextParams Params { get { return searchParams; } }

        /// <summary>
        /// Gets the search scope.
        /// </summary>
        public SearchScope Scope { get { return searchScope; } }

        internal PageSearchResults PageResults
        {
            get
            {
                return pageResults;
            }
        }

        /// <summary>
        /// Gets the list of all found positions.
        /// </summary>
        public IList<C1FoundPosition> FoundPositions
        {
            get
            {
                return foundPositions;
            }
        }

        /// <summary>
        /// Read-only live view of all matches, page by page in the order that GetByIndex gives.
        /// Nothing is cached, so every member rescans under syncRoot and costs time in proportion
        /// to the number of matches. Enumeration is not supported; use Count and the indexer
        /// instead.
        /// </summary>
        private class FoundPositionList : IList<C1FoundPosition>
        {
            private C1TextSearchManager manager;

            internal FoundPositionList(C1TextSearchManager manager)
            {
                this.manager = manager;
            }

            /// <summary>
            /// Matches by reference, so an equal-looking position from an earlier search is not
            /// found.
            /// </summary>
            public bool TryLocate(C1FoundPosition position, out PageSearchResult page, out int index)
            {
                page = null;
                index = -1;
                lock (manager.syncRoot)
                {
                    if (manager.pageResults == null)
                        return false;
                    for (int i = 0; i < manager.pageResults.PageCount; i++)
                    {
                        PageSearchResult pageResult = manager.pageResults.GetPageByIndex(i);
                        for (int j = 0; j < pageResult.Positions.Count; j++)
                        {
                            if ((object)pageResult.Positions[j] == (object)position)
                            {
                                page = pageResult;
                                index = j;
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Flat index across pages. For example, with 2 matches on the first page and 3 on the
            /// second, the third match of the second page gets index 2 + 2 = 4.
            /// </summary>
            public int FindIndex(C1FoundPosition position)
            {
                lock (manager.syncRoot)
                {
                    if (manager.pageResults == null)
                        return -1;
                    int result = 0;
                    for (int i = 0; i < manager.pageResults.PageCount; i++)
                    {
                        PageSearchResult pageResult = manager.pageResults.GetPageByIndex(i);
                        for (int j = 0; j < pageResult.Positions.Count; j++)
                        {
                            if ((object)pageResult.Positions[j] == (object)position)
                                return result;
                            result++;
                        }
                    }
                    return -1;
                }
            }

            public bool IsEmpty()
            {
                lock (manager.syncRoot)
                {
                    return manager.pageResults == null || manager.pageResults.IsEmpty();
                }
            }

            public int Count
            {
                get 
                {
                    lock (manager.syncRoot)
                    {
                        if (manager.pageResults == null)
                            return 0;
                        int count = 0;
                        for (int i = 0; i < manager.pageResults.PageCount; i++)
                        {
                            PageSearchResult pageResult = manager.pageResults.GetPageByIndex(i);
                            count += pageResult.Positions.Count;
                        }
                        return count;
                    }
                }
            }

            /// <summary>
            /// For example, with 2 and 3 matches, index 3 is position 1 of the second page.
            /// Out-of-range indexes and the no-search case throw ArgumentException.
            /// </summary>
            public C1FoundPosition this[int index]
            {
                get 
                {
                    lock (manager.syncRoot)
                    {
                        if (manager.pageResults == null)
                            throw new ArgumentException();
                        int count = 0;
                        for (int i = 0; i < manager.pageResults.PageCount; i++)
                        {
                            PageSearchResult pageResult = manager.pageResults.GetPageByIndex(i);
                            if (count + pageResult.Positions.Count > index)
                                return pageResult.Positions[index - count];
                            count += pageResult.Positions.Count;
                        }
                        throw new ArgumentException();
                    }
                }
            }

            int IList<C1FoundPosition>.IndexOf(C1FoundPosition item) { return FindIndex(item); }
            void IList<C1FoundPosition>.Insert(int index, C1FoundPosition item) { throw new NotSupportedException(); }
            void IList<C1FoundPosition>.RemoveAt(int index) { throw new NotSupportedException(); }
            C1FoundPosition IList<C1FoundPosition>.this[int index]
            {
                get { return this[index]; }
                set { throw new NotSupportedException(); }
            }
            void ICollection<C1FoundPosition>.Add(C1FoundPosition item) { throw new NotSupportedException(); }
            void ICollection<C1FoundPosition>.Clear() { throw new NotSupportedException(); }
            bool ICollection<C1FoundPosition>.Contains(C1FoundPosition item) { return FindIndex(item) >= 0; }
            void ICollection<C1FoundPosition>.CopyTo(C1FoundPosition[] array, int arrayIndex)
            {
                lock (manager.syncRoot)
                {
                    if (manager.pageResults == null)
                        throw new ArgumentException();
                    for (int i = 0; i < manager.pageResults.PageCount; i++)
                    {
                        PageSearchResult pageResult = manager.pageResults.GetPageByIndex(i);
                        for (int j = 0; j < pageResult.Positions.Count; j++)
                        {
                            array[arrayIndex] = pageResult.Positions[j];
                            arrayIndex++;
                        }
                    }
                }
            }
            int ICollection<C1FoundPosition>.Count { get { return Count; } }
            bool ICollection<C1FoundPosition>.IsReadOnly { get { return true; } }
            bool ICollection<C1FoundPosition>.Remove(C1FoundPosition item) { throw new NotSupportedException(); }
            IEnumerator<C1FoundPosition> IEnumerable<C1FoundPosition>.GetEnumerator() { throw new NotSupportedException(); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Occurs while performing a long operations to update progress information.
        /// </summary>
        public event LongOperationEventHandler LongOperation;

        /// <summary>
        /// Occurs when such an event as <see cref="C1DocumentSource.PageCountChanged"/>,
        /// <see cref="C1DocumentSource.PagesLoaded"/> or <see cref="C1TextSearchManager.Reset"/> has occurred.
        /// Generally speaking occurs when the found positions are changed.
        /// </summary>
        public event EventHandler FoundPositionsChanged;

        /// <summary>
        /// Occurs when an asynchronous search is completed or canceled.
        /// </summary>
        public event EventHandler<FindActionCompletedEventArgs> FindActionCompleted;

        /// <summary>
        /// Progress goes to the operation first. When the operation asks to cancel, the manager's
        /// LongOperation event is not raised.
        /// </summary>
        private abstract class AsyncSearchOperation : AsyncOperationBase<C1FoundPosition>
        {
            public C1TextSearchManager Manager;
            public bool ThrowOnError;
            public override bool OnLongOperation(double complete, bool canCancel)
            {
                if (!base.OnLongOperation(complete, canCancel))
                    return false;
                return this.Manager.OnLongOperation(complete, canCancel);
            }
        }

        private class SearchStartOperation : AsyncSearchOperation
        {
            public int StartPageIndex;
        }

        private class SearchNavigateOperation : AsyncSearchOperation
        {
            public C1FoundPosition InitialPosition;
        }

        /// <summary>
        /// Synchronous searches cannot be cancelled through a token. Only a LongOperation handler
        /// can stop them.
        /// </summary>
        CancellationToken IExecutionContext.CancellationToken
        {
            get { return CancellationToken.None; }
        }

        bool IExecutionContext.OnLongOperation(double complete, bool canCancel)
        {
            return OnLongOperation(complete, canCancel);
        }
    }
}
