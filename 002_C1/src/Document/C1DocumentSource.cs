using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using C1.Document.Export;
using C1.Interop;
using C1.Document.Util;
using GrapeCity.Documents.Drawing;

#nullable disable

namespace C1.Document
{
  /// <summary>
  /// Base class for all document sources used by C1.Document.
  /// </summary>
  public abstract class C1DocumentSource : Component, IExecutionContext, IC1PageOwner
  {
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool AddNagWatermark;

    /// <summary>
    /// Read once, when the type is initialized, and reported by IsUserInteractive.
    /// </summary>
    private static bool userInteractive = Environment.UserInteractive;

    #region Abstract members

    /// <summary>
    /// Clears the content of the document source.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected abstract void InternalClearContent();

    /// <summary>
    /// Generates the document.
    /// </summary>
    /// <param name="context">The execution context of the operation.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected abstract void InternalGenerate(IExecutionContext context);

    /// <summary>
    /// Performs the specified document action.
    /// </summary>
    /// <param name="action">Action to perform.</param>
    /// <param name="context">The execution context of the operation.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected abstract C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context);

    /// <summary>
    /// Validates the parameters and adds found errors to the list.
    /// </summary>
    /// <param name="errors">The list receiving the validation errors.</param>
    /// <param name="context">The execution context of the operation.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected abstract void InternalValidateParameters(List<ParameterValidationError> errors, IExecutionContext context);

    /// <summary>
    /// Exports the document using the specified export filter.
    /// </summary>
    /// <param name="exporter">Export filter.</param>
    /// <param name="context">The execution context of the operation.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected abstract void InternalExport(ExportFilter exporter, IExecutionContext context);

    /// <summary>
    /// Returns a page with the specified index.
    /// </summary>
    /// <param name="pageIndex">Zero-based index of the page.</param>
    /// <param name="context">The execution context of the operation.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected internal abstract C1Page InternalGetPage(int pageIndex, IExecutionContext context);

    /// <summary>
    /// Returns a link target position.
    /// </summary>
    /// <param name="linkTarget">Source link target object.</param>
    /// <param name="context">The execution context of the operation.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected abstract C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context);

    /// <summary>
    /// Prints the document.
    /// </summary>
    /// <param name="options">A set of options describing how to print the document.</param>
    /// <param name="context">The execution context of the operation.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected abstract void InternalPrint(C1PrintOptions options, IExecutionContext context);

    /// <summary>
    /// Returns the context of the document source.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract C1DocumentSourceContext GetContext();

    /// <summary>
    /// Sets the context of the document source.
    /// </summary>
    /// <param name="context">The context to apply.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract void SetContext(C1DocumentSourceContext context);

    /// <summary>
    /// Gets the features supported by the document source.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public abstract C1DocumentSourceFeatures Features { get; }

    /// <summary>
    /// Gets the name of the document.
    /// </summary>
    [Browsable(false)]
    public abstract string DocumentName { get; }

    /// <summary>
    /// Gets the document.
    /// </summary>
    [Browsable(false)]
    public abstract C1Document Document { get; }

    /// <summary>
    /// Gets or sets the page settings.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public abstract C1PageSettings PageSettings { get; set; }

    /// <summary>
    /// Gets or sets the credential.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public abstract NetworkCredential Credential { get; set; }

    #endregion

    #region Constructor and initialisation

    /// <summary>
    /// Initializes a new instance of the <see cref="C1DocumentSource"/> class.
    /// </summary>
    public C1DocumentSource()
    {
      Init();
    }

    /// <summary>
    /// Pagination is persisted only when it differs from the type's default, which derived sources
    /// may override.
    /// </summary>
    private bool ShouldSerializePaginated()
    {
      return _paginated != GetDefPaginated();
    }

    private void ResetPaginated()
    {
      _paginated = GetDefPaginated();
    }

    /// <summary>
    /// Resets the value of the <see cref="PageCount"/> property to zero.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResetPageCount()
    {
      // PageCountChanged is raised only when the count was not already zero, and
      // FirePageCountChanged then also raises PagesClear.
      if (PageCount != 0)
      {
        PageCount = 0;
        FirePageCountChanged();
      }
    }

    internal virtual bool GetDefPaginated()
    {
      return true;
    }

    /// <summary>
    /// Gets a value determining whether the <see cref="DefaultPrintOptions"/> property
    /// should be persisted.
    /// </summary>
    /// <returns>
    /// <b>true</b> if the property should be persisted; otherwise, <b>false</b>.
    /// </returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected bool ShouldSerializeDefaultPrintOptions()
    {
      return m_defaultPrintOptions.ShouldSerialize();
    }

    /// <summary>
    /// Resets the <see cref="DefaultPrintOptions"/> property to its default value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected void ResetDefaultPrintOptions()
    {
      m_defaultPrintOptions.Reset();
    }

    /// <summary>
    /// Gets or sets the default print options.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public C1PrintOptions DefaultPrintOptions => m_defaultPrintOptions;

    protected C1PrintOptions m_defaultPrintOptions = new C1PrintOptions();

    /// <summary>
    /// Creates the document object.
    /// </summary>
    protected virtual C1Document CreateDocument()
    {
      return new C1Document();
    }

    /// <summary>
    /// Creates the collection of parameters owned by this document source.
    /// </summary>
    protected virtual ParameterCollection CreateParametersCollection()
    {
      return new ParameterCollection() { Owner = this };
    }

    #endregion

    #region Disposing

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="C1DocumentSource"/> and
    /// optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">
    /// True to release both managed and unmanaged resources; false to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // The base Component dispose runs first. Derived cleanup in InternalDispose then runs once,
      // under m_syncObject, so it cannot interleave with the start of an operation that holds the
      // same lock.
      base.Dispose(disposing);

      lock (m_syncObject)
      {
        // A repeated Dispose is a no-op and InternalDispose is not called again.
        if (IsDisposed)
          return;
        _isDisposed = true;
        InternalDispose();
      }
    }

    /// <summary>
    /// Gets a value indicating whether the <see cref="C1DocumentSource"/> has been disposed of.
    /// </summary>
    [Browsable(false)]
    public bool IsDisposed => _isDisposed;
    private bool _isDisposed;

    #endregion

    #region LongOperation
    /// <summary>
    /// Turns a cancel request from a LongOperation handler into an OperationCanceledException,
    /// which the sync and async paths treat as cancellation, not failure.
    /// </summary>
    private void DoLongOperation(double complete)
    {
      if(!OnLongOperation(complete, true))
        throw new OperationCanceledException();
    }

    #endregion LongOperation

    #region Initialisation
    /// <summary>
    /// Initializes services, log and parameters for the <see cref="C1DocumentSource"/>.
    /// </summary>
    protected virtual void Init()
    {
      // Init runs from the base constructor, before any derived constructor body. Overrides of
      // Init or of CreateParametersCollection must not rely on derived fields.
      _log = new LogEntryList();
      m_parameters = CreateParametersCollection();
      _asyncMethodsUseAwaitPattern = false;
      _busyState = C1DocumentSourceBusyState.Ready;
      m_syncObject = new object();
      m_aao = new PendingRequests();
      // The initial Paginated value comes from the virtual GetDefPaginated, so a derived default
      // takes effect from construction.
      _paginated = GetDefPaginated();
    }

    /// <summary>
    /// Cancels every queued page and bookmark request, then spins until the running ones have
    /// called Complete and left the list. The spin holds no lock, because ClearActiveOperation
    /// takes the m_aao lock to remove each request, and holding it here would deadlock. Callers
    /// rely on this wait: no InternalGetPage or InternalGetLinkTargetPosition may still be running
    /// when generation, an action or printing starts.
    /// </summary>
    void CancelAllAsyncPageOperations()
    {
      lock (m_aao)
      {
        m_aao.CancelAll();
      }

      // Busy wait with no sleep or timeout. It returns only once every running request has
      // completed.
      do
      {
      } while (m_aao.HasPending());
    }

    private object m_syncObject;
    private PendingRequests m_aao;

    internal bool IsExportOperation()
    {
      return m_activeAsyncAction is ExportOperation;
    }

    internal bool IsValidateOperation()
    {
      return m_activeAsyncAction is ValidateOperation;
    }

    #endregion Initialisation

    #region Fields

    private LogEntryList _log;
    private bool _asyncMethodsUseAwaitPattern;
    private C1DocumentSourceBusyState _busyState;
    private bool _paginated;
    private bool _dirty;
    private int _pageCount;

    #endregion Fields

    #region Event raisers

    /// <summary>
    /// Raises the <see cref="LongOperation"/> event.
    /// </summary>
    /// <param name="complete">
    /// A value between 0 and 1 indicating the proportion of the work completed so far.
    /// </param>
    /// <param name="canCancel">
    /// A value indicating whether the current operation can be cancelled.
    /// </param>
    /// <returns>
    /// True if the current operation should continue, False if it should be cancelled.
    /// </returns>
    public virtual bool OnLongOperation(double complete, bool canCancel)
    {
      // When no handler is attached, and after disposal, the operation always continues.
      if (!IsDisposed && LongOperation != null)
      {
        var e = new LongOperationEventArgs(complete, canCancel);
        LongOperation?.Invoke(this, e);
        // The Cancel flag is honoured only when the operation said it can be cancelled. With
        // canCancel false the result is always true, whatever the handler set.
        return !e.CanCancel || !e.Cancel;
      }
      return true;
    }

    /// <summary>
    /// Raises the <see cref="PagesLoaded"/> event.
    /// </summary>
    /// <param name="startIndex">Index of the first loaded page.</param>
    /// <param name="count">Number of loaded pages.</param>
    protected virtual void OnPagesLoaded(int startIndex, int count)
    {
      if (!IsDisposed && PagesLoaded != null)
        PagesLoaded(this, new PagesLoadedEventArgs(startIndex, count));
    }

    /// <summary>
    /// Raises the <see cref="PagesClear"/> event.
    /// </summary>
    protected virtual void OnPagesClear()
    {
      if (!IsDisposed && PagesClear != null)
        PagesClear(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raises the <see cref="DirtyChanged"/> event.
    /// </summary>
    protected void OnDirtyChanged()
    {
      if (!IsDisposed && DirtyChanged != null)
        DirtyChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raises the <see cref="BusyStateChanged"/> event.
    /// </summary>
    protected virtual void OnBusyStateChanged()
    {
      if (!IsDisposed && BusyStateChanged != null)
        BusyStateChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raises the <see cref="PageCountChanged"/> event.
    /// </summary>
    protected virtual void OnPageCountChanged()
    {
      if (!IsDisposed && PageCountChanged != null)
        PageCountChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Raises the <see cref="GenerateCompleted"/> event.
    /// </summary>
    /// <param name="exception">The exception that ended the operation, or <b>null</b>.</param>
    protected virtual void OnGenerateCompleted(Exception exception)
    {
      // Cancellation is reported through the Cancelled flag with a null Error, so handlers tell
      // the two cases apart by the flag.
      if (!IsDisposed && GenerateCompleted != null)
        GenerateCompleted(this, new AsyncCompletedEventArgs(
          exception is OperationCanceledException ? null : exception,
          exception is OperationCanceledException,
          null));
    }

    internal virtual void OnExecuteActionCompleted(C1DocumentAction action, C1BookmarkPosition position, Exception exception)
    {
      if (!IsDisposed && ExecuteActionCompleted != null)
        ExecuteActionCompleted(this, new ExecuteActionCompletedEventArgs(action, position,
          exception is OperationCanceledException ? null : exception,
          exception is OperationCanceledException));
    }

    /// <summary>
    /// Raises the <see cref="ValidateParametersCompleted"/> event.
    /// </summary>
    /// <param name="errors">The validation errors.</param>
    /// <param name="exception">The exception that ended the operation, or <b>null</b>.</param>
    protected virtual void OnValidateParametersCompleted(List<ParameterValidationError> errors, Exception exception)
    {
      if (!IsDisposed && ValidateParametersCompleted != null)
        ValidateParametersCompleted(this, new ValidateParametersCompletedEventArgs(errors,
          exception is OperationCanceledException ? null : exception,
          exception is OperationCanceledException));
    }

    /// <summary>
    /// Raises the <see cref="GetPageCompleted"/> event.
    /// </summary>
    /// <param name="pageIndex">Zero-based index of the requested page.</param>
    /// <param name="page">The retrieved page.</param>
    /// <param name="exception">The exception that ended the operation, or <b>null</b>.</param>
    protected virtual void OnGetPageCompleted(int pageIndex, C1Page page, Exception exception)
    {
      // This is the one completion event that also passes the OperationCanceledException itself as
      // the error when cancelled; the Cancelled flag is set as well.
      if (!IsDisposed && GetPageCompleted != null)
        GetPageCompleted(this, new GetPageCompletedEventArgs(pageIndex, page, exception,
          exception is OperationCanceledException));
    }

    /// <summary>
    /// Raises the <see cref="GetLinkTargetPositionCompleted"/> event.
    /// </summary>
    /// <param name="linkTarget">The source link target object.</param>
    /// <param name="position">The resulting position.</param>
    /// <param name="exception">The exception that ended the operation, or <b>null</b>.</param>
    protected virtual void OnGetLinkTargetPositionCompleted(C1LinkTargetBase linkTarget, C1BookmarkPosition position, Exception exception)
    {
      // As with pages, a cancelled bookmark request passes its exception through together with the
      // Cancelled flag.
      if (!IsDisposed && GetLinkTargetPositionCompleted != null)
        GetLinkTargetPositionCompleted(this, new GetLinkTargetPositionCompletedEventArgs(linkTarget, position, exception,
          exception is OperationCanceledException));
    }

    /// <summary>
    /// Raises the <see cref="ExportCompleted"/> event.
    /// </summary>
    /// <param name="exporter">The export filter used.</param>
    /// <param name="exception">The exception that ended the operation, or <b>null</b>.</param>
    protected virtual void OnExportCompleted(ExportFilter exporter, Exception exception)
    {
      if (!IsDisposed && ExportCompleted != null)
        ExportCompleted(this, new ExportCompletedEventArgs(exporter,
          exception is OperationCanceledException ? null : exception,
          exception is OperationCanceledException));
    }

    #endregion Event raisers

    #region Async support methods

    /// <summary>
    /// Indicates whether an asynchronous action operation is active.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsAsyncOperationActive()
    {
      return m_activeAsyncAction != null;
    }
    #endregion Async support methods

    #region Generate

    /// <summary>
    /// Called by <see cref="Generate"/> method to initialize generation of document.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void BeginGenerate()
    {
      // Precondition checks run before any state changes, so a rejected call leaves the log, page
      // count and busy state as they were.
      if (IsDisposed)
        throw new InvalidOperationException();
      if (!IsGenerateAllowed())
        throw new InvalidOperationException();

      // Outstanding page and bookmark requests are drained first, so none of them reads the
      // document while it is being regenerated.
      CancelAllAsyncPageOperations();
      _log.Clear();
      BusyState = C1DocumentSourceBusyState.Generating;
      // Ends with PageCount at zero and PageCountChanged raised, plus PagesClear if the count was
      // not already zero. InternalGenerate then fills pages in from zero.
      ResetPageCount();
    }

    object GenerateAsyncProc()
    {
      // The operation is read from the active slot. This is valid because the slot is set before
      // the task starts and is cleared only by this operation's Complete.
      GenerateOperation op = (GenerateOperation)m_activeAsyncAction;
      try
      {
        // Reports starting progress through the operation. It does not throw on cancel as
        // DoLongOperation does, so a cancel request has to be seen inside InternalGenerate.
        op.m_a(0.0);
        // Retry loop for security failures. n counts the attempts that have already failed,
        // starting at 0. Generation is retried for as long as a SecurityError handler sets Retry.
        // Once no handler asks for a retry, the exception goes to Complete as an error.
        for (var n = 0; true; n++)
        {
          try
          {
            InternalGenerate(op);
            // On success this method itself ends the operation. Complete must be called exactly
            // once, either here or in the outer catch.
            op.Complete(null, null);
            return null;
          }
          catch (SecurityException se)
          {
            if (!OnSecurityError(se.Path, n))
              throw;
          }
        }
      }
      catch (Exception x)
      {
        op.Complete(null, x);
        return null;
      }
    }

    /// <summary>
    /// Returns a value indicating whether it is allowed to call the Generate or GenerateAsync
    /// method right now.
    /// </summary>
    /// <returns>
    /// <b>true</b> if generation is allowed; otherwise <b>false</b>.
    /// </returns>
    public virtual bool IsGenerateAllowed()
    {
      return m_activeAsyncAction == null;
    }

    /// <summary>
    /// Generates the document.
    /// </summary>
    /// <remarks>
    /// Calling the Generate method sets the <see cref="BusyState"/> property to
    /// <see cref="C1DocumentSourceBusyState.Generating"/>, calls the
    /// protected InternalGenerate method, then sets BusyState to
    /// <see cref="C1DocumentSourceBusyState.Ready"/> and resets the <see cref="Dirty"/>
    /// property.
    /// <para>The Generate method makes synchronous calls to the
    /// <see cref="InternalGenerate"/> method.</para>
    /// </remarks>
    public void Generate()
    {
      BeginGenerate();

      try
      {
        // Same security retry loop as in the async path: n is the number of failed attempts so
        // far.
        for (int n = 0; true; n++)
        {
          try
          {
            // DoLongOperation throws OperationCanceledException if a LongOperation handler cancels
            // before generation starts.
            DoLongOperation(0.0);
            InternalGenerate(this);
            OnLongOperation(1.0, false);
            break;
          }
          catch (SecurityException se)
          {
            if (!OnSecurityError(se.Path, n))
              throw;
          }
        }
      }
      catch (Exception x)
      {
        AddToLog(x);
        if (!(x is OperationCanceledException))
          throw;
      }
      finally
      {
        // Dirty is cleared even after a swallowed cancellation or a thrown error, because the
        // finally always runs. After disposal the state is left alone, so no events are raised on
        // a disposed source.
        if (!IsDisposed)
        {
          BusyState = C1DocumentSourceBusyState.Ready;
          Dirty = false;
        }
      }
    }

    /// <summary>
    /// Invokes the <see cref="InternalGenerate"/> method asynchronously.
    /// </summary>
    /// <returns>
    /// The <see cref="IAsyncActionWithProgress{T}"/> object representing the status of the operation.
    /// </returns>
    /// <remarks>
    /// If the <see cref="GenerateAsyncEx"/> method is already busy, it throws the
    /// <see cref="InvalidOperationException">InvalidOperationException</see> exception.
    /// The <see cref="IsBusy"/> property always indicates, whether the component
    /// handles a method call.
    /// <para>
    /// Useful when a book document object is generated. If the value of the <see cref="Paginated"/>
    /// property is <b>true</b>, UI should subscribe to the <see cref="GetPageCompleted"/> event 
    /// and call the <see cref="GetPageAsyncEx"/> (or 
    /// <see cref="GetPageAsync">GetPageAsync</see>) method to get the document pages. 
    /// If value of the <see cref="Paginated"/> property is <b>false</b>,
    /// UI should wait for the <see cref="GenerateCompleted"/> event, then get the
    /// generated pages using the <see cref="GetPage"/> method.
    /// </para>
    /// </remarks>
    public IAsyncActionWithProgress<double> GenerateAsyncEx()
    {
      // BeginGenerate and the install of the operation both run under m_syncObject, so two callers
      // cannot both pass IsGenerateAllowed. The slot is set before Start, because
      // GenerateAsyncProc reads it back as its own operation.
      lock (m_syncObject)
      {
        BeginGenerate();

        var op = new GenerateOperation() { Owner = this };
        // The task is created unstarted, so p_a is assigned and the operation installed before any
        // work runs. Completion reads these fields.
        op.p_a = new Task<object>(GenerateAsyncProc, op.CancellationToken);
        op.p_a.ContinueWith(t => { if (m_activeAsyncAction == op) op.Complete(null, new OperationCanceledException()); }, TaskContinuationOptions.OnlyOnCanceled);
        m_activeAsyncAction = op;
        op.p_a.Start();
        return op;
      }
    }

    /// <summary>
    /// Invokes the <see cref="InternalGenerate"/> method asynchronously.
    /// </summary>
    /// <returns>The <see cref="Task"/> object that may be used to monitor the async operation and handle any exceptions that occur.</returns>
    /// <remarks>If the <see cref="GenerateAsyncEx()"/> method is already busy, it throws the <see cref="InvalidOperationException"/> exception. The <see cref="IsBusy"/> property always indicates, whether the component handles a method call.
    /// <para>Useful when a book document object is generated. If the value of the <see cref="Paginated"/> property is <b>true</b>, UI should subscribe to the <see cref="GetPageCompleted"/> event and call the <see cref="GetPageAsync"/> (or <see cref="GetPageAsyncEx"/>) method to get the document pages. If value of the <see cref="Paginated"/> property is <b>false</b>, UI should wait for the <see cref="GenerateCompleted"/> event, then get the generated pages using the <see cref="GetPage"/> method. </para>
    /// </remarks>
    public Task GenerateAsync()
    {
      return ((GenerateOperation)GenerateAsyncEx()).p_a;
    }

    #endregion Generate

    #region Execute document action
    internal virtual bool IsExecuteActionAllowed()
    {
      return m_activeAsyncAction == null;
    }

    /// <summary>
    /// The action parameter is not used by the checks. The busy state shown for actions is
    /// Generating; no separate state exists.
    /// </summary>
    void BeginExecuteAction(C1DocumentAction a)
    {
      if (IsDisposed)
        throw new InvalidOperationException();
      if (!IsExecuteActionAllowed())
        throw new InvalidOperationException();

      CancelAllAsyncPageOperations();
      BusyState = C1DocumentSourceBusyState.Generating;
    }

    C1BookmarkPosition ExecuteActionAsyncProc(object a)
    {
      // Relies on m_activeAsyncAction having been set before Start, as in ExecuteActionAsyncEx.
      ExecuteActionOperation op = (ExecuteActionOperation)m_activeAsyncAction;
      try
      {
        // DoLongOperation throws when a handler cancels, and Complete records that as a
        // cancellation.
        DoLongOperation(0.0);
        C1BookmarkPosition pos = InternalExecuteAction(op.Action, op);
        op.Complete(pos, null);
        return pos;
      }
      catch (Exception x)
      {
        op.Complete(null, x);
        return null;
      }
    }

    /// <summary>
    /// Performs specified document action.
    /// </summary>
    /// <param name="action">
    /// Action to perform.
    /// </param>
    /// <remarks>
    /// Calling this method sets the <see cref="BusyState"/> property to 
    /// <see cref="C1DocumentSourceBusyState.Generating"/>, calls the 
    /// protected <see cref="InternalExecuteAction"/> method, then sets BusyState to 
    /// <see cref="C1DocumentSourceBusyState.Ready"/> and exits.
    /// </remarks>
    public C1BookmarkPosition ExecuteAction(C1DocumentAction action)
    {
      BeginExecuteAction(action);

      try
      {
        DoLongOperation(0.0);
        C1BookmarkPosition pos = InternalExecuteAction(action, this);
        OnLongOperation(1.0, false);
        return pos;
      }
      catch (Exception x)
      {
        AddToLog(x);
        if (!(x is OperationCanceledException))
          throw;
        return null;
      }
      finally
      {
        if (!IsDisposed)
        {
          BusyState = C1DocumentSourceBusyState.Ready;
        }
      }
    }

    /// <summary>
    /// Performs specified custom DocumentAction.
    /// </summary>
    /// <param name="action">
    /// Action to perform.
    /// </param>
    /// <returns>
    /// The <see cref="IAsyncOperationWithProgress{TResult, TProgress}"/> object representing the status of the operation.
    /// </returns>
    /// <remarks>
    /// While the component performs the ExecuteActionAsync method you can handle
    /// the <see cref="LongOperation"/> event to perform some actions, or you can 
    /// cancel the operation.
    /// <para>If the value of the <see cref="Paginated"/> property is 
    ///  <b>true</b>, UI should subscribe to the <see cref="GetPageCompleted"/> event 
    ///  and call the <see cref="GetPageAsyncEx"/> (or 
    ///  <see cref="GetPageAsync">GetPageAsync</see>) method to get 
    ///  the document pages. If the value of the <see cref="Paginated"/> property 
    ///  is <b>false</b>, UI should wait for the <see cref="GenerateCompleted"/> 
    ///  event, then get the generated pages using the <see cref="GetPage"/> method.</para>
    /// </remarks>
    public IAsyncOperationWithProgress<C1BookmarkPosition, double> ExecuteActionAsyncEx(C1DocumentAction action)
    {
      lock (m_syncObject)
      {
        BeginExecuteAction(action);

        ExecuteActionOperation op = new ExecuteActionOperation();
        op.Owner = this;
        op.Action = action;
        op.p_a = new Task<C1BookmarkPosition>(ExecuteActionAsyncProc, op.CancellationToken);
        m_activeAsyncAction = op;
        op.p_a.Start();
        return op;
      }
    }

    /// <summary>
    /// Performs specified custom DocumentAction.
    /// </summary>
    /// <param name="action">
    /// Action to perform.
    /// </param>
    /// <returns>
    /// The <see cref="Task"/> object that may be used to monitor the async 
    /// operation and handle any exceptions that occur.
    /// </returns>
    /// <remarks>
    /// While the component performs the ExecuteActionAsync method you can handle
    /// the <see cref="LongOperation"/> event to perform some actions, or you can 
    /// cancel the operation.
    /// <para>If the value of the <see cref="Paginated"/> property is 
    /// <b>true</b>, UI should subscribe to the <see cref="GetPageCompleted"/> event 
    /// and call the <see cref="GetPageAsync"/> (or 
    /// <see cref="GetPageAsyncEx">GetPageAsyncEx</see>) method to get 
    /// the document pages. If the value of the <see cref="Paginated"/> property 
    /// is <b>false</b>, UI should wait for the <see cref="GenerateCompleted"/> 
    /// event, then get the generated pages using the <see cref="GetPage"/> method.</para>
    /// </remarks>
    public Task<C1BookmarkPosition> ExecuteActionAsync(C1DocumentAction action)
    {
      return ((ExecuteActionOperation)ExecuteActionAsyncEx(action)).p_a;
    }
    #endregion Execute document action

    #region Parameter validation

    internal bool IsIdle()
    {
      return m_activeAsyncAction == null;
    }

    /// <summary>
    /// Validation changes neither the busy state nor the page requests; it only requires that no
    /// exclusive operation is active.
    /// </summary>
    void BeginValidateParameters()
    {
      if (IsDisposed)
        throw new InvalidOperationException();
      if (!IsIdle())
        throw new InvalidOperationException();
    }

    private List<ParameterValidationError> ValidateParametersInternal(IExecutionContext a)
    {
      var errors = new List<ParameterValidationError>();
      InternalValidateParameters(errors, a);
      return errors;
    }

    /// <summary>
    /// Validation ends through ResultOperationBase, so it clears the active slot but never touches
    /// BusyState.
    /// </summary>
    private List<ParameterValidationError> ValidateParametersAsyncProc(object a)
    {
      ValidateOperation op = (ValidateOperation)m_activeAsyncAction;
      List<ParameterValidationError> errors = null;
      try
      {
        op.m_a(0.0);
        // Same security retry loop as generation, with n counting failed attempts.
        for (var n = 0; true; ++n)
        {
          try
          {
            errors = ValidateParametersInternal(op);
            op.Complete(errors, null);
            return errors;
          }
          catch (SecurityException se)
          {
            if (!OnSecurityError(se.Path, n))
              throw;
          }
        }
      }
      catch (Exception x)
      {
        op.Complete(null, x);
        return null;
      }
    }

    /// <summary>
    /// Validates the parameters.
    /// </summary>
    public List<ParameterValidationError> ValidateParameters()
    {
      BeginValidateParameters();
      // The synchronous path validates with NullContext, which never cancels and ignores progress.
      // Unlike Generate, it does not log failures: non-security exceptions and unretried security
      // exceptions pass straight to the caller.
      for (var n = 0; true; ++n)
      {
        try
        {
          var errors = ValidateParametersInternal(NullContext.Default);
          return errors;
        }
        catch (SecurityException se)
        {
          if (!OnSecurityError(se.Path, n))
            throw;
        }
      }
    }

    /// <summary>
    /// Validates parameters for the source asynchronously.
    /// </summary>
    public IAsyncOperationWithProgress<List<ParameterValidationError>, double> ValidateParametersAsyncEx()
    {
      lock (m_syncObject)
      {
        BeginValidateParameters();

        var op = new ValidateOperation() { Owner = this };
        op.p_a = new Task<List<ParameterValidationError>>(ValidateParametersAsyncProc, op, op.CancellationToken);
        op.p_a.ContinueWith(t => { if (m_activeAsyncAction == op) op.Complete(null, new OperationCanceledException()); }, TaskContinuationOptions.OnlyOnCanceled);
        m_activeAsyncAction = op;
        op.p_a.Start();
        return op;
      }
    }

    /// <summary>
    /// Validates parameters for the source asynchronously.
    /// </summary>
    /// <return>
    /// Task object. Task.Result returns ParameterValidationError List.
    /// </return>
    public Task<List<ParameterValidationError>> ValidateParametersAsync()
    {
      return ((ValidateOperation)ValidateParametersAsyncEx()).p_a;
    }

    #endregion Parameter validation

    #region Export

    /// <summary>
    /// Allows descendants to configure an export filter before it shows the options.
    /// </summary>
    /// <remarks>
    /// This method can configure the values of the export filter's properties according
    /// to its extension (for example, configure the colors for an icon displayed on the
    /// Options tab).
    /// </remarks>
    /// <param name="exporter">Export filter.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected virtual void InternalSetupExporter(ExportFilter exporter)
    {
    }

    internal virtual bool IsExportAllowed()
    {
      return m_activeAsyncAction == null;
    }

    /// <summary>
    /// Returns false when the user dismisses the options dialog. In that case the filter is
    /// detached again and neither the log nor the busy state has changed. When it returns true, the
    /// filter stays bound to this source until the export ends.
    /// </summary>
    private bool BeginExport(ExportFilter a)
    {
      if (IsDisposed)
        throw new InvalidOperationException();
      if (!IsExportAllowed())
        throw new InvalidOperationException();

      // The filter is bound to this source before InternalSetupExporter and the options dialog
      // run, because both may read from the source.
      a.DocumentSource = this;
      InternalSetupExporter(a);

      bool res;
      // The dialog is shown only when the filter asks for it and its provider supports it.
      // Otherwise the export goes ahead as if confirmed.
      if (a.ShowOptions && a.ExportProvider.CanShowOptions)
        res = a.ShowOptionsDialog();
      else
        res = true;
      if (res)
      {
        _log.Clear();
        BusyState = C1DocumentSourceBusyState.Exporting;
      }
      else
        a.DocumentSource = null;
      return res;
    }

    /// <summary>
    /// The finally always detaches the filter, even after a failure. It runs after Complete, so
    /// ExportCompleted handlers still see the filter bound.
    /// </summary>
    private object ExportAsyncProc(object a)
    {
      ExportOperation op = (ExportOperation)m_activeAsyncAction;
      try
      {
        op.m_a(0.0);
        InternalExport(op.Filter, op);
        op.Complete(null, null);
        // Preview runs only after success, and after Complete has raised ExportCompleted and
        // released the busy state.
        if (op.Filter.Preview)
          op.Filter.m_a();
        return null;
      }
      catch (Exception x)
      {
        op.Complete(null, x);
        return null;
      }
      finally
      {
        op.Filter.DocumentSource = null;
      }
    }

    /// <summary>
    /// Exports the document using the specified export filter.
    /// </summary>
    /// <param name="exportFilter">
    /// Export filter to use.
    /// </param>
    /// <remarks>
    /// This method calls the <see cref="InternalExport"/> method, which is implemented
    /// in derived classes and depends on the document type.
    /// <para>The ShowOptions property of an export filter specifies whether to call the
    /// <b>ShowOptions</b> method automatically. If this is set to True (the default), the
    /// <b>Export</b> method calls the <b>ShowOptions</b> method and exports the document
    /// only if the user has clicked the <b>OK</b> or <b>Export</b> button.</para>
    /// <para>If the filter's Preview property is set to <b>True</b>, the method displays
    /// a preview window after it exports the document.</para>
    /// </remarks>
    public void Export(ExportFilter exportFilter)
    {
      // A declined options dialog makes Export a no-op with no log entry and no busy-state change.
      if (!BeginExport(exportFilter))
        return;

      try
      {
        InternalExport(exportFilter, this);
        if (exportFilter.Preview)
          exportFilter.m_a();
      }
      catch (Exception x)
      {
        AddToLog(x);
        if (!(x is OperationCanceledException))
          throw;
      }
      finally
      {
        // The filter is detached before the busy state goes back to Ready, so an observer of
        // BusyStateChanged never sees a bound filter on an idle source.
        exportFilter.DocumentSource = null;
        if (!IsDisposed)
          BusyState = C1DocumentSourceBusyState.Ready;
      }
    }

    /// <summary>
    /// Exports the document asynchronously using the specified export filter.
    /// </summary>
    /// <param name="exportFilter">
    /// Export filter to use.
    /// </param>
    /// <returns>
    /// The <see cref="IAsyncActionWithProgress{T}"/> object representing the status of the operation.
    /// </returns>
    /// <remarks>
    /// While a component performs the ExportAsyncEx method, handle
    /// the <see cref="LongOperation"/> event to perform some actions, or cancel
    /// the returned operation.
    /// </remarks>
    public IAsyncActionWithProgress<double> ExportAsyncEx(ExportFilter exportFilter)
    {
      lock (m_syncObject)
      {
        // A cancelled options dialog returns null and starts no task. ExportAsync passes this on
        // as a null Task.
        if (!BeginExport(exportFilter))
          return null;

        ExportOperation op = new ExportOperation();
        op.Owner = this;
        op.Filter = exportFilter;
        op.p_a = new Task<object>(
          ExportAsyncProc,
          op.CancellationToken
          );
        m_activeAsyncAction = op;

        op.p_a.Start();

        return op;
      }
    }

    /// <summary>
    /// Exports the document asynchronously using the specified export filter.
    /// </summary>
    /// <param name="exportFilter">
    /// Export filter to use.
    /// </param>
    /// <returns>
    /// The <see cref="Task"/> object that may be used to monitor the async
    /// operation and handle any exceptions that occur.
    /// </returns>
    /// <remarks>
    /// While a component performs the ExportAsync method, handle
    /// the <see cref="LongOperation"/> event to perform some actions, or cancel
    /// the returned operation.
    /// </remarks>
    public Task ExportAsync(ExportFilter exportFilter)
    {
      // The null-conditional keeps a declined options dialog from throwing; the caller gets null
      // in place of a Task.
      return ((ExportOperation)ExportAsyncEx(exportFilter))?.p_a;
    }

    #endregion Export

    #region Page

    private void CheckDisposed()
    {
      if (IsDisposed)
        throw new InvalidOperationException();
    }

    private C1Page GetPageAsyncProc(object a)
    {
      GetPageOperation op = (GetPageOperation)a;
      C1Page page = null;
      try
      {
        op.m_a(0.0);
        page = InternalGetPage(op.PageIndex, op);
        op.Complete(page, null);
        return page;
      }
      catch (Exception x)
      {
        op.Complete(null, x);
        return null;
      }
    }

    /// <summary>
    /// Returns a page with the specified index.
    /// </summary>
    /// <param name="pageIndex">
    /// Zero-based index of a <see cref="C1Page"/> to retrieve.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public C1Page GetPage(int pageIndex)
    {
      CheckDisposed();
      return InternalGetPage(pageIndex, NullContext.Default);
    }

    /// <summary>
    /// Returns a page with the specified index asynchronously.
    /// </summary>
    /// <param name="pageIndex">
    /// Zero-based index of a <see cref="C1Page"/> to retrieve.
    /// </param>
    /// <remarks>
    /// This method has a similar purpose as the <see cref="GetPage"/> method and
    /// returns a <see cref="C1Page"/> object. Unlike the <see cref="GetPage"/> method it is
    /// allowed to call only when the value of the <see cref="Paginated"/>
    /// property is <b>true</b>.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Task<C1Page> GetPageAsync(int pageIndex)
    {
      return ((GetPageOperation)GetPageAsyncEx(pageIndex)).p_a;
    }

    /// <summary>
    /// Returns a page with the specified index asynchronously.
    /// </summary>
    /// <param name="pageIndex">
    /// Zero-based index of a <see cref="C1Page"/> to retrieve.
    /// </param>
    /// <remarks>
    /// <para>This method has a similar purpose as the <see cref="GetPage"/> method and
    /// returns a <see cref="C1Page"/> object. Unlike the <see cref="GetPage"/> method it is
    /// allowed to call only when the value of the <see cref="Paginated"/>
    /// property is <b>true</b>.</para>
    /// <para>
    /// To receive a result, the UI should subscribe to the <see cref="GetPageCompleted"/> 
    /// event. While a book document object retrieves a page, the
    /// <see cref="LongOperation"/> event periodically occurs.
    /// </para>
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public IAsyncOperationWithProgress<C1Page, double> GetPageAsyncEx(int pageIndex)
    {
      // m_syncObject orders this request against disposal and the start of exclusive operations.
      // m_aao guards the request list, which completion threads also change. The lock order is
      // always m_syncObject, then m_aao.
      lock (m_syncObject)
      {
        CheckDisposed();

        lock (m_aao)
        {
          // Requests are coalesced by page index. A second request for a page still loading gets
          // the same operation back instead of starting another task, so only one GetPageCompleted
          // event fires for it.
          GetPageOperation op = m_aao.FindPageRequest(pageIndex);
          if (op != null)
            return op;
          op = new GetPageOperation()
          {
            Owner = this,
            PageIndex = pageIndex,
          };
          // The operation is passed as the task state. Page requests can run side by side, so
          // m_activeAsyncAction cannot identify them as it does for the exclusive operations.
          op.p_a = new Task<C1Page>(GetPageAsyncProc, op, op.CancellationToken);
          m_aao.AddPageRequest(op);
          op.p_a.Start();
          return op;
        }
      }
    }

    /// <summary>
    /// Retrieves page from internal cache.
    /// </summary>
    /// <param name="pageIndex">
    /// Zero-based index of a <see cref="C1Page"/> in this <see cref="C1DocumentSource"/>.
    /// </param>
    /// <returns>
    /// The <see cref="C1Page"/> instance or <b>null</b> if a page with the specified
    /// index is missing.
    /// </returns>
    /// <remarks>
    /// For large book documents, class implementation doesn't keep all created pages, so
    /// this method can return <b>null</b> even for a previously created page.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual C1Page GetLoadedPage(int pageIndex)
    {
      return null;
    }

    /// <summary>
    /// Returns a value indicating whether the page's back-end object (renderer) is busy generating
    /// the page.
    /// </summary>
    /// <param name="pageIndex">
    /// Zero-based index of page to check.
    /// </param>
    /// <returns>
    /// <b>true</b> if the page's back-end object (renderer) is busy generating the specified page;
    /// otherwise, <b>false</b>.
    /// </returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsPageLoading(int pageIndex)
    {
      // A page counts as loading only while its request is in m_aao. Completion removes the
      // request before GetPageCompleted is raised.
      lock (m_aao)
      {
        return m_aao.FindPageRequest(pageIndex) != null;
      }
    }

    /// <summary>
    /// Draws the page with the specified index on the specified graphics.
    /// </summary>
    /// <param name="graphics">The graphics to draw on.</param>
    /// <param name="pageIndex">Zero-based index of the page to draw.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DrawPage(C1Graphics graphics, int pageIndex)
    {
      // GetPage throws on a disposed source. A null page from InternalGetPage would fail here with
      // NullReferenceException.
      GetPage(pageIndex).Draw(graphics, Utils.ZeroPoint, default(Rect?), null, DrawAttrs.Default);
    }

    #endregion Page

    #region BookmarkPosition

    private void CheckDisposed2()
    {
      if (IsDisposed)
        throw new InvalidOperationException();
    }

    private C1BookmarkPosition GetLinkTargetPositionAsyncProc(object a)
    {
      LinkTargetOperation op = (LinkTargetOperation)a;
      try
      {
        op.m_a(0.0);
        C1BookmarkPosition pos = InternalGetLinkTargetPosition(op.Target, op);
        op.Complete(pos, null);
        return pos;
      }
      catch (Exception x)
      {
        op.Complete(null, x);
        return null;
      }
    }

    /// <summary>
    /// Returns a link target position.
    /// </summary>
    /// <param name="linkTarget">
    /// Source link target object.
    /// </param>
    /// <returns>
    /// <see cref="C1BookmarkPosition"/> object resulted from evaluating the target of
    /// the link.
    /// </returns>
    /// <remarks>
    /// Run this method synchronously only, if the <see cref="Paginated"/> property is 
    /// <b>false</b> or the value of the <b>Generated</b> property of
    /// <paramref name="linkTarget"/> is <b>false</b>.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public C1BookmarkPosition GetLinkTargetPosition(C1LinkTargetBase linkTarget)
    {
      CheckDisposed2();
      return InternalGetLinkTargetPosition(linkTarget, NullContext.Default);
    }

    /// <summary>
    /// Retrieves the link target position asynchronously.
    /// </summary>
    /// <param name="linkTarget">
    /// Source link target object.
    /// </param>
    /// <returns>
    /// The <see cref="IAsyncOperationWithProgress{TResult, TProgress}"/> object representing the status of the operation.
    /// </returns>
    /// <remarks>
    /// This method queries the <see cref="C1BookmarkPosition"/> object that determines the target of the
    /// link. Use this method instead of the <see cref="GetLinkTargetPosition"/> method, if
    /// your application reads the document paginated by C1DocumentSources without generating
    /// the entire document. You can call this method only if the value of the
    /// <see cref="Paginated"/> property of the document source object is <b>true</b>.
    /// <para>To receive a result, the UI should subscribe to the 
    /// <see cref="GetLinkTargetPositionCompleted"/> event. While the process executes, 
    /// the <see cref="LongOperation"/> event periodically occurs.</para>
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public IAsyncOperationWithProgress<C1BookmarkPosition, double> GetBookmarkPositionAsyncEx(C1LinkTargetBase linkTarget)
    {
      lock (m_syncObject)
      {
        CheckDisposed2();

        lock (m_aao)
        {
          // Bookmark requests are coalesced the same way as page requests, by target. The match
          // uses Target.Equals, so the stored target must be non-null, and matching follows that
          // type's equality.
          LinkTargetOperation op = m_aao.FindBookmarkRequest(linkTarget);
          if (op != null)
            return op;
          op = new LinkTargetOperation()
          {
            Owner = this,
            Target = linkTarget,
          };
          // The operation is passed as the task state for the same reason as page requests: many
          // can be in flight at once.
          op.p_a = new Task<C1BookmarkPosition>(GetLinkTargetPositionAsyncProc, op, op.CancellationToken);
          m_aao.AddBookmarkRequest(op);
          op.p_a.Start();
          return op;
        }
      }
    }

    /// <summary>
    /// Retrieves the link target position asynchronously.
    /// </summary>
    /// <param name="linkTarget">
    /// Source link target object.
    /// </param>
    /// <returns>
    /// The <see cref="Task"/> object that may be used to monitor the async
    /// operation and handle any exceptions that occur.
    /// </returns>
    /// <remarks>
    /// This method queries the <see cref="C1BookmarkPosition"/> object that determines the target of the
    /// link. Use this method instead of the <see cref="GetLinkTargetPosition"/> method, if
    /// your application reads the document paginated by C1DocumentSources without generating
    /// the entire document. You can call this method only if the value of the
    /// <see cref="Paginated"/> property of the document source object is <b>true</b>.
    /// <para>To receive a result, the UI should subscribe to the 
    /// <see cref="GetLinkTargetPositionCompleted"/> event. While the process executes, 
    /// the <see cref="LongOperation"/> event periodically occurs.</para>
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Task<C1BookmarkPosition> GetBookmarkPositionAsync(C1LinkTargetBase linkTarget)
    {
      return ((LinkTargetOperation)GetBookmarkPositionAsyncEx(linkTarget)).p_a;
    }

    #endregion BookmarkPosition

    #region Print

    /// <summary>
    /// Printing also needs at least one page, so a source that is empty or cleared cannot print.
    /// </summary>
    internal virtual bool IsPrintAllowed()
    {
      return m_activeAsyncAction == null && PageCount > 0;
    }

    private void BeginPrint(C1PrintOptions options)
    {
      if (IsDisposed)
        throw new InvalidOperationException();
      if (!IsPrintAllowed())
        throw new InvalidOperationException();

      // Page and bookmark requests are drained before printing, as before generation.
      CancelAllAsyncPageOperations();
      _log.Clear();
      BusyState = C1DocumentSourceBusyState.Printing;
    }

    /// <summary>
    /// Prints the document. 
    /// </summary>
    /// <param name="options">
    /// A set of options describing how to print the document.
    /// </param>
    /// <remarks>
    /// This method calls the <see cref="InternalPrint"/> method which is implemented in
    /// each document source class.
    /// </remarks>
    public void Print(C1PrintOptions options)
    {
      BeginPrint(options);

      try
      {
        DoLongOperation(0.0);
        InternalPrint(options, this);
        OnLongOperation(1.0, false);
      }
      catch (Exception x)
      {
        if (!(x is OperationCanceledException))
          throw;
      }
      finally
      {
        if (!IsDisposed)
          BusyState = C1DocumentSourceBusyState.Ready;
      }
    }

    /// <summary>
    /// Prints the document using the <see cref="DefaultPrintOptions"/> properties.
    /// </summary>
    public void Print()
    {
      // Prints with the shared DefaultPrintOptions instance itself, not a copy.
      Print(m_defaultPrintOptions);
    }

    #endregion Print

    #region Other methods

    /// <summary>
    /// Resets the document source to the initial state by clearing contents and
    /// disposing allocated resources.
    /// </summary>
    public void ClearContent()
    {
      // Clearing is refused while any operation keeps the source busy. Page requests do not set
      // the busy state, so they are not covered by this check.
      lock (m_syncObject)
      {
        if (IsDisposed)
          throw new InvalidOperationException();
        if (IsBusy)
          throw new InvalidOperationException();

        InternalClearContent();
        // FirePageCountChanged runs only when the count actually changes, so PagesClear fires once
        // per transition to zero.
        if (PageCount != 0)
        {
          PageCount = 0;
          FirePageCountChanged();
        }
        // A cleared source is marked as needing regeneration.
        Dirty = true;
      }
    }

    /// <summary>
    /// Single slot for the one long-running async operation (generate, execute action, validate or
    /// export). Every Is*Allowed check and IsIdle compares it to null, so at most one of these runs
    /// at a time. It is volatile because the completion path clears it from a pool thread while
    /// CancelAsync spins reading it on the caller's thread. Page and bookmark requests never use
    /// this slot; they live in m_aao.
    /// </summary>
    volatile ActiveOperation m_activeAsyncAction;

    /// <summary>
    /// Cancels current asynchronous action.
    /// </summary>
    public void CancelAsync()
    {
      // The check and the Cancel call happen under m_syncObject so that a new operation cannot be
      // installed between them.
      lock (m_syncObject)
      {
        if (IsDisposed)
          throw new InvalidOperationException();
        if (m_activeAsyncAction == null)
          return;
        m_activeAsyncAction.Cancel();
      }
      // Wait until it finishes.
      do
      {
        if (m_activeAsyncAction == null)
          break;
      }
      while (true);
    }

    /// <summary>
    /// Creates an image from a stream or a byte array.
    /// </summary>
    /// <param name="value">A <see cref="Stream"/> or a byte array holding the image data.</param>
    /// <returns>The image, or <b>null</b> if the value is of another type.</returns>
    [CLSCompliant(false)]
    public virtual IImage IImageFromObject(object value)
    {
      // A stream is tried before a byte array. Any other type, including null, gives null instead
      // of an exception.
      Stream stream = value as Stream;
      if (stream != null)
        return GrapeCity.Documents.Drawing.Image.FromStream(stream, false, 0);
      byte[] bytes = value as byte[];
      if (bytes != null)
        return GrapeCity.Documents.Drawing.Image.FromBytes(bytes, 0);
      return null;
    }

    /// <summary>
    /// Must be called by descendants to fire the <see cref="PageCountChanged"/> event.
    /// </summary>
    protected void FirePageCountChanged()
    {
      // No event is raised after disposal. PagesClear follows PageCountChanged only when the new
      // count is zero.
      if (IsDisposed)
        return;

      OnPageCountChanged();
      if (PageCount == 0)
        OnPagesClear();
    }

    /// <summary>
    /// Contains a list of parameters supplemented to the <see cref="C1DocumentSource"/>.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ParameterCollection Parameters => m_parameters;
    private ParameterCollection m_parameters;

    internal virtual void InternalCancel()
    {
    }

    internal virtual void InternalDispose()
    {
    }
    #endregion Other methods

    #region Properties

    /// <summary>
    /// Gets the log of the document source.
    /// </summary>
    [Browsable(false)]
    public LogEntryList Log => _log;

    /// <summary>
    /// Gets or sets a value indicating whether calls to the async methods expect the
    /// async/await pattern to be used by the calling code.
    /// </summary>
    [DefaultValue(false)]
    [C1Description("C1DocumentSource.AsyncMethodsUseAwaitPattern", "Indicates whether calls to the async methods of the current document source expect the async/await pattern to be used by the calling code.")]
    [C1Category("Behavior")]
    public bool AsyncMethodsUseAwaitPattern
    {
      get { return _asyncMethodsUseAwaitPattern; }
      set { _asyncMethodsUseAwaitPattern = value; }
    }

    /// <summary>
    /// Gets a value indicating whether the document needs to be regenerated.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Dirty
    {
      get { return _dirty; }
      [EditorBrowsable(EditorBrowsableState.Never)]
      protected set
      {
        // DirtyChanged is raised only on an actual change.
        if (Dirty == value)
          return;
        _dirty = value;
        OnDirtyChanged();
      }
    }

    /// <summary>
    /// Gets the export providers supported by the document source.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual ExportProvider[] SupportedExportProviders => null;

    /// <summary>
    /// Gets the number of pages in the document.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int PageCount
    {
      get { return _pageCount; }
      protected set { _pageCount = value; }
    }

    /// <summary>
    /// Gets the list of pages.
    /// </summary>
    protected virtual List<C1Page> Pages => null;

    /// <summary>
    /// Gets the current busy state of the document source.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public C1DocumentSourceBusyState BusyState
    {
      get { return _busyState; }
      protected set
      {
        // BusyStateChanged is raised only on an actual change.
        if (_busyState == value)
          return;
        _busyState = value;
        OnBusyStateChanged();
      }
    }

    /// <summary>
    /// Gets a value indicating whether the document source is busy.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsBusy => _busyState != C1DocumentSourceBusyState.Ready;

    /// <summary>
    /// Gets or sets a value indicating whether the document is generated page by page.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Paginated
    {
      get { return _paginated; }
      set
      {
        if (_paginated == value)
          return;
        // The change is checked against Features before it is stored. An unsupported mode throws,
        // and the previous value and Dirty stay unchanged.
        if (value && !Features.SupportsPaginated)
          throw new Exception(string.Format(Strings.PaginatedNotSupported, GetType().Name));
        if (!value && !Features.SupportsNonPaginated)
          throw new Exception(string.Format(Strings.NonPaginatedNotSupported, GetType().Name));
        _paginated = value;
        // Switching pagination marks the document for regeneration.
        Dirty = true;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the process runs in user-interactive mode.
    /// </summary>
    [Browsable(false)]
    public static bool IsUserInteractive => userInteractive;

    #endregion Properties

    #region Log functions

    internal object SyncRoot => m_syncObject;

    /// <summary>
    /// Adds the exception to the log and returns the <see cref="LogEntry"/> object.
    /// </summary>
    /// <param name="ex">The exception to log.</param>
    /// <returns>The <see cref="LogEntry"/> object.</returns>
    public LogEntry AddToLog(Exception ex)
    {
      // Cancellations are logged with no exception and an empty message, so the log can show that
      // a cancel happened without treating it as a failure.
      if (ex is OperationCanceledException)
      {
        return _log.Add(LogEntrySeverity.Cancelled, null, String.Empty);
      }
      else
      {
        return _log.Add(LogEntrySeverity.Critical, ex, ex.Message);
      }
    }

    /// <summary>
    /// Adds the specified <see cref="string"/> to the log and returns the <see cref="LogEntry"/> object.
    /// </summary>
    /// <param name="severity">
    /// The severity of the log entry.
    /// </param>
    /// <param name="message">
    /// The string to be logged.
    /// </param>
    /// <returns>
    /// The <see cref="LogEntry"/> object.
    /// </returns>
    public LogEntry AddToLog(LogEntrySeverity severity, string message)
    {
      return _log.Add(severity, null, message);
    }

    /// <summary>
    /// Adds the specified formatted string to the log based on the specified format provider.
    /// </summary>
    /// <param name="severity">
    /// The severity of the log entry.
    /// </param>
    /// <param name="format">
    /// A format string.
    /// </param>
    /// <param name="args">
    /// Parameters used in the format operation.
    /// </param>
    /// <returns>
    /// The <see cref="LogEntry"/> object.
    /// </returns>
    public LogEntry AddToLog(LogEntrySeverity severity, string format, params object[] args)
    {
      // string.Format throws FormatException if the format does not match args, and nothing is
      // logged in that case.
      return _log.Add(severity, null, string.Format(format, args));
    }
    #endregion Log functions
    #region Word Specific
    /// <summary>
    /// Get <see cref="C1DocumentRange"/> by position, which specify location in the document for export Word range.
    /// </summary>
    /// <param name="textMeasurementContext">
    /// The object that will do text measurement on this page if it's about to be rendered on its own.
    /// Please assign this parameter if you draw pages with a low resolution render device which doesn't match that
    /// provided by <see cref="GenericTextMeasurementContext"/>.
    /// If the parameter is <b>null</b>, <see cref="GenericTextMeasurementContext"/> will be used.
    /// </param> 
    public C1DocumentRange GetWordDocumentRange(C1DocumentTextPosition position, IC1TextMeasurementContext textMeasurementContext)
    {
      // A null position, or a fragment that cannot locate text positions, gives null instead of
      // throwing.
      if (position == null)
        return null;

      var dc = position.RenderFragment as ITextPositionLocator;
      return dc?.GetEnclosingRange(position, textMeasurementContext);
    }
    #endregion Word Specific

    #region DocumentRange

    /// <summary>
    /// Creates the <see cref="C1DocumentRange"/> for the specified range of <see cref="C1DocumentTextPosition" />.
    /// </summary>
    /// <param name="startPosition">The starting delimiting position of the document range.</param>
    /// <param name="endPosition">The ending delimiting position of the document range.</param>
    public virtual C1DocumentRange GetDocumentRange(C1DocumentTextPosition startPosition, C1DocumentTextPosition endPosition, IC1TextMeasurementContext textMeasurementContext)
    {
      // A null end, or the same position object at both ends, gives no range. Positions in one
      // fragment are resolved by that fragment. Positions spanning fragments go through
      // DocumentTextRange with this source.
      if (startPosition == null || endPosition == null || startPosition == endPosition)
      {
        return null;
      }
      else if (startPosition.RenderFragment == endPosition.RenderFragment)
      {
        var dc = startPosition.RenderFragment as ITextPositionLocator;
        return dc?.GetTextRange(startPosition, endPosition, textMeasurementContext);
      }
      else
        return DocumentTextRange.FromPositions(startPosition, endPosition, textMeasurementContext, this);
    }

    /// <summary>
    /// Creates the <see cref="C1DocumentRange"/> for the whole document.
    /// </summary>
    public virtual C1DocumentRange GetWholeDocumentRange(IC1TextMeasurementContext textMeasurementContext)
    {
      return DocumentTextRange.FromSource(textMeasurementContext, this);
    }

    /// <summary>
    /// Creates the <see cref="C1DocumentRange"/> for the specified <see cref="C1Page"/>.
    /// </summary>
    public virtual C1DocumentRange GetPageDocumentRange(C1Page page, IC1TextMeasurementContext textMeasurementContext)
    {
      return DocumentTextRange.FromPage(textMeasurementContext, page);
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when the <see cref="GenerateAsync()"/> method has completed.
    /// </summary>
    [C1Description("C1DocumentSource.GenerateCompleted", "Occurs when the GenerateAsync method has completed.")]
    public event EventHandler<AsyncCompletedEventArgs> GenerateCompleted;

    /// <summary>
    /// Occurs when the GetPageAsync method has completed.
    /// </summary>
    [C1Description("C1DocumentSource.GetPageCompleted", "Occurs when the GetPageAsync method has completed.")]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public event EventHandler<GetPageCompletedEventArgs> GetPageCompleted;

    /// <summary>
    /// Occurs when the ExecuteActionAsync method has completed.
    /// </summary>
    [C1Description("C1DocumentSource.ExecuteCustomActionCompleted", "Occurs when the ExecuteActionAsync method has completed.")]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public event EventHandler<ExecuteActionCompletedEventArgs> ExecuteActionCompleted;

    /// <summary>
    /// Occurs when the ValidateParametersAsync method has completed.
    /// </summary>
    [C1Description("C1DocumentSource.ValidateParametersCompleted", "Occurs when the ValidateParametersAsync method has completed.")]
    public event EventHandler<ValidateParametersCompletedEventArgs> ValidateParametersCompleted;

    /// <summary>
    /// Occurs when the GetLinkTargetPositionAsync method has completed.
    /// </summary>
    [C1Description("C1DocumentSource.GetLinkTargetPositionCompleted", "Occurs when the GetLinkTargetPositionAsync method has completed.")]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public event EventHandler<GetLinkTargetPositionCompletedEventArgs> GetLinkTargetPositionCompleted;

    /// <summary>
    /// Occurs when the ExportAsync method has completed.
    /// </summary>
    [C1Description("C1DocumentSource.ExportCompleted", "Occurs when the ExportAsync method has completed.")]
    public event EventHandler<ExportCompletedEventArgs> ExportCompleted;

    /// <summary>
    /// Occurs when the <see cref="BusyState"/> property value changes.
    /// </summary>
    [C1Description("C1DocumentSource.BusyStateChanged", "Occurs when the BusyState property value changes.")]
    public event EventHandler BusyStateChanged;

    /// <summary>
    /// Occurs when the Dirty property value changes.
    /// </summary>
    [C1Description("C1DocumentSource.DirtyChanged", "Occurs when the Dirty property value changes.")]
    public event EventHandler DirtyChanged;

    /// <summary>
    /// Occurs periodically during C1DocumentSource operations.
    /// </summary>
    [C1Description("C1DocumentSource.LongOperation", "Occurs periodically during C1DocumentSource operations.")]
    public event LongOperationEventHandler LongOperation;

    /// <summary>
    /// Occurs when the <see cref="PageCount"/> property value changes.
    /// </summary>
    [C1Description("C1DocumentSource.PageCountChanged", "Occurs when the PageCount property value changes.")]
    public event EventHandler PageCountChanged;

    /// <summary>
    /// Occurs when the content of some pages has been loaded.
    /// </summary>
    [C1Description("C1DocumentSource.PagesLoaded", "Occurs when the content of some pages has been loaded.")]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public event PagesLoadedEventHandler PagesLoaded;

    /// <summary>
    /// Occurs when the pages have been cleared (PageCount becomes zero).
    /// </summary>
    [C1Description("C1DocumentSource.PagesClear", "Occurs when the pages have been cleared (PageCount becomes zero).")]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public event EventHandler PagesClear;

    /// <summary>
    /// Occurs when a security exception occurs during a document source operation.
    /// </summary>
    [C1Description("C1DocumentSource.SecurityError", "Occurs when a securiy exception occurs during a document source operation.")]
    public event SecurityErrorEventHandler SecurityError;

    #endregion

    #region Security error handling (for partial trust)

    /// <summary>
    /// When the source itself is the execution context (in the synchronous Generate, ExecuteAction
    /// and Print), its token never cancels. Cancelling is done only through the LongOperation
    /// event.
    /// </summary>
    CancellationToken IExecutionContext.CancellationToken => CancellationToken.None;

    /// <summary>
    /// Report how much work has been completed and decide whether the
    /// current operation should continue or be cancelled.
    /// Called by IExecutionContext implementations to provide valueable information 
    /// about the ongoing operation.
    /// </summary>
    /// <param name="complete">
    /// A value between 0 and 1 indicating the proportion of the work completed so far
    /// (0 just started, 1 done).
    /// </param>
    /// <param name="canCancel">
    /// A value indicating whether it is appropriate to allow the user to cancel the
    /// current operation.
    /// </param>
    /// <returns>
    /// True if the current operation should continue, False if it should be cancelled.
    /// </returns>
    bool IExecutionContext.OnLongOperation(double complete, bool canCancel)
    {
      return OnLongOperation(complete, canCancel);
    }

    /// <summary>
    /// Called when a security error occurs, for example access to UNC path or calling certain API while the source is generating a C1Document in a partial trust.
    /// </summary>
    /// <param name="path">The file path that cause the security error.</param> 
    /// <param name="failedAttemptCount">The number of attempts to perform the operation that failed because of a security error.</param> 
    /// <returns>
    /// The return value can be set to true to attempt to perform the failed operation one more time, or set to
    /// false to rethrow the exception.
    /// </returns>
    protected virtual bool OnSecurityError(string path, int failedAttemptCount)
    {
      // With no SecurityError handler, or after disposal, the answer is always false, so the
      // security exception is rethrown on the first failure.
      if (IsDisposed)
        return false;

      if (SecurityError == null)
        return false;

      var e = new SecurityErrorEventArgs(path, failedAttemptCount);
      SecurityError(this, e);
      // Returning true makes the caller retry the same step. A handler that always sets Retry
      // makes the retry loops run forever.
      return e.Retry;
    }

    /// <summary>
    /// Context for synchronous calls: it cannot be cancelled and ignores progress, so the internal
    /// methods run to the end.
    /// </summary>
    private class NullContext : IExecutionContext
    {
      public static readonly NullContext Default = new NullContext();

      public CancellationToken CancellationToken => CancellationToken.None;

      public bool OnLongOperation(double complete, bool canCancel)
      {
        // Synchronous operation does nothing with this event, always continues.
        return true;
      }
    }

    #endregion

    #region Asynchronous operations

    /// <summary>
    /// Tracks the page and bookmark requests still in flight. Every access is made under a lock on
    /// this instance, because requests are added on caller threads and removed on task threads.
    /// </summary>
    private class PendingRequests
    {
      private List<GetPageOperation> _pageRequests = new List<GetPageOperation>();
      private List<LinkTargetOperation> _bookmarkRequests = new List<LinkTargetOperation>();

      public void RemoveBookmarkRequest(LinkTargetOperation op)
      {
        _bookmarkRequests.Remove(op);
      }

      public void AddBookmarkRequest(LinkTargetOperation op)
      {
        _bookmarkRequests.Add(op);
      }

      public LinkTargetOperation FindBookmarkRequest(C1LinkTargetBase target)
      {
        foreach (LinkTargetOperation op in _bookmarkRequests)
        {
          if (op.Target.Equals(target))
            return op;
        }
        return null;
      }

      public void RemovePageRequest(GetPageOperation op)
      {
        _pageRequests.Remove(op);
      }

      public void AddPageRequest(GetPageOperation op)
      {
        _pageRequests.Add(op);
      }

      public GetPageOperation FindPageRequest(int pageIndex)
      {
        foreach (GetPageOperation op in _pageRequests)
        {
          if (op.PageIndex == pageIndex)
            return op;
        }
        return null;
      }

      /// <summary>
      /// Walks both lists from the end so RemoveAt does not shift indexes still to be visited. A
      /// request whose task has not started yet is dropped at once, because its task may never run
      /// to remove itself. A request that is already running stays in the list until its own
      /// Complete removes it. Every request is sent Cancel either way.
      /// </summary>
      public void CancelAll()
      {
        for (int n = _pageRequests.Count - 1; n >= 0; n--)
        {
          GetPageOperation op = _pageRequests[n];
          // Only a task in WaitingToRun is removed here. A task in any other state must still
          // reach Complete, which removes it under the m_aao lock.
          if (op.p_a.Status == TaskStatus.WaitingToRun)
            _pageRequests.RemoveAt(n);
          op.Cancel();
        }
        for (int n = _bookmarkRequests.Count - 1; n >= 0; n--)
        {
          LinkTargetOperation op = _bookmarkRequests[n];
          if (op.p_a.Status == TaskStatus.WaitingToRun)
            _bookmarkRequests.RemoveAt(n);
          op.Cancel();
        }
      }

      public bool HasPending()
      {
        return _pageRequests.Count > 0 || _bookmarkRequests.Count > 0;
      }
    }

    private abstract class OperationBase<TResult> : AsyncOperationBase<TResult>
    {
      public C1DocumentSource Owner;

      protected abstract void ClearActiveOperation();

      protected abstract void NotifyCompleted(TResult result, Exception exception);

      protected virtual bool ClearsBusyState => false;

      protected virtual void OnFinishing()
      {
      }

      /// <summary>
      /// Completion path shared by every async operation, run on the operation's own task thread.
      /// The order matters. The status and error are recorded first. Then the busy state and active
      /// slot are released, so a handler of the completed event sees the source Ready and can start
      /// a new operation without getting InvalidOperationException. Only after that do OnFinishing
      /// and the completed event run. A null exception means success, and
      /// OperationCanceledException means cancelled, not failed.
      /// </summary>
      public void Complete(TResult result, Exception exception)
      {
        if (exception == null)
        {
          // On success a final progress of 1.0 is reported with canCancel false, so a
          // LongOperation handler cannot cancel work that has already finished.
          OnLongOperation(1.0, false);
          this.d = AsyncStatus.Completed;
          this.e = null;
        }
        else if (exception is OperationCanceledException)
        {
          this.d = AsyncStatus.Canceled;
          this.e = null;
          // Both cancellation and failure are written to the owner's log. Cancellation goes in as
          // a Cancelled entry with no exception and an empty message; see AddToLog.
          Owner.AddToLog(exception);
        }
        else
        {
          this.d = AsyncStatus.Error;
          this.e = exception;
          Owner.AddToLog(exception);
        }

        // Only the ProgressOperationBase kinds (generate, export, execute action) set a busy state
        // when they begin, so only they reset it here. Validation and the page and bookmark
        // requests never change BusyState.
        if (ClearsBusyState)
        {
          // The backing field is written directly instead of through BusyState. The
          // BusyStateChanged event is then raised only after the active slot is cleared, so a
          // listener sees both changes together.
          if (!Owner.IsDisposed)
            Owner._busyState = C1DocumentSourceBusyState.Ready;
          ClearActiveOperation();
          if (!Owner.IsDisposed)
            Owner.OnBusyStateChanged();
        }
        else
        {
          ClearActiveOperation();
        }

        OnFinishing();
        qty();
        NotifyCompleted(result, exception);
        // Dispose runs after NotifyCompleted, so event handlers can still read the operation's
        // state.
        Dispose();
        // When AsyncMethodsUseAwaitPattern is set, the failure or cancellation is rethrown on the
        // task thread after the completed event, so the returned Task faults. When it is not set,
        // the exception reaches callers only through the event args and the Error status.
        if (exception != null && Owner.AsyncMethodsUseAwaitPattern)
          throw exception;
      }
    }

    /// <summary>
    /// Base for the exclusive operations, which release the shared active slot on completion.
    /// </summary>
    private abstract class ResultOperationBase<TResult> : OperationBase<TResult>
    {
      protected override void ClearActiveOperation()
      {
        // The slot is cleared with Interlocked.Exchange because Complete runs on the task's thread
        // while other threads read the field without taking m_syncObject.
        Interlocked.Exchange<ActiveOperation>(ref Owner.m_activeAsyncAction, null);
      }
    }

    /// <summary>
    /// Operations that set a busy state when they begin. Progress goes to the operation's own
    /// reporting first; when that asks to stop, the source's LongOperation handlers are not called.
    /// </summary>
    private abstract class ProgressOperationBase<TResult> : ResultOperationBase<TResult>
    {
      protected override bool ClearsBusyState => true;

      public override bool OnLongOperation(double complete, bool canCancel)
      {
        if (!base.OnLongOperation(complete, canCancel))
          return false;
        return Owner.OnLongOperation(complete, canCancel);
      }
    }

    private class GenerateOperation : ProgressOperationBase<object>
    {
      protected override void OnFinishing()
      {
        // The document is marked clean when async generation ends, whether it succeeded, failed or
        // was cancelled, matching the finally in Generate.
        Owner.Dirty = false;
      }

      protected override void NotifyCompleted(object result, Exception exception)
      {
        Owner.OnGenerateCompleted(exception);
      }
    }

    private class ExportOperation : ProgressOperationBase<object>
    {
      public ExportFilter Filter;

      protected override void NotifyCompleted(object result, Exception exception)
      {
        Owner.OnExportCompleted(Filter, exception);
      }
    }

    private class ExecuteActionOperation : ProgressOperationBase<C1BookmarkPosition>
    {
      public C1DocumentAction Action;

      protected override void NotifyCompleted(C1BookmarkPosition result, Exception exception)
      {
        Owner.OnExecuteActionCompleted(Action, result, exception);
      }
    }

    private class ValidateOperation : ResultOperationBase<List<ParameterValidationError>>
    {
      protected override void NotifyCompleted(List<ParameterValidationError> result, Exception exception)
      {
        Owner.OnValidateParametersCompleted(result, exception);
      }
    }

    private class LinkTargetOperation : OperationBase<C1BookmarkPosition>
    {
      public C1LinkTargetBase Target;

      /// <summary>
      /// Bookmark requests release only their own entry in the pending list; the exclusive slot and
      /// busy state are untouched.
      /// </summary>
      protected override void ClearActiveOperation()
      {
        lock (Owner.m_aao)
        {
          Owner.m_aao.RemoveBookmarkRequest(this);
        }
      }

      protected override void NotifyCompleted(C1BookmarkPosition result, Exception exception)
      {
        Owner.OnGetLinkTargetPositionCompleted(Target, result, exception);
      }
    }

    private class GetPageOperation : OperationBase<C1Page>
    {
      public int PageIndex;

      /// <summary>
      /// Page requests release only their own entry in the pending list; the exclusive slot and
      /// busy state are untouched.
      /// </summary>
      protected override void ClearActiveOperation()
      {
        lock (Owner.m_aao)
        {
          Owner.m_aao.RemovePageRequest(this);
        }
      }

      protected override void NotifyCompleted(C1Page result, Exception exception)
      {
        Owner.OnGetPageCompleted(PageIndex, result, exception);
      }
    }

    #endregion Asynchronous operations
  }
}
