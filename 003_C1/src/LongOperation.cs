/*
 * Lets a Task-based job be exposed through the async operation and action interfaces with
 * progress, while also acting as the IExecutionContext the job reports to. BaseAsyncInfo owns the
 * cancellation source, an id and the volatile status and error fields, which the worker writes and
 * the interface getters read. PseudoAsyncInfo adds the Task and the progress and completed
 * delegates. Progress passes from ReportProgress through OnLongOperation to the handlers. After
 * Close or Dispose, GetResults and CancellationToken throw InvalidOperationException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using C1.Document;

# region IAsyncInfo
abstract class BaseAsyncInfo : IDisposable, IExecutionContext, IAsyncInfo
{
	/// <summary>
	/// Static counter that is copied into _id and then incremented, so the first instance gets id 0
	/// and the next gets 1.
	/// </summary>
	static uint _sid;
	uint _id;
	protected CancellationTokenSource cancellationSource;
	public volatile AsyncStatus CurrentStatus;
	public volatile Exception Error;

	public BaseAsyncInfo()
	{
		_id = _sid;
		_sid++;
		CurrentStatus = AsyncStatus.Started;
		cancellationSource = new CancellationTokenSource();
	}

	~BaseAsyncInfo()
	{
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Only the disposing path does any work. Setting the source to null is what IsDisposed checks,
	/// and it also turns Cancel into a no-op.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (cancellationSource != null)
			{
				cancellationSource.Dispose();
				cancellationSource = null;
			}
		}
	}

	public virtual void Cancel()
	{
		if (cancellationSource != null)
		{
			cancellationSource.Cancel();
		}
	}

	#region IExecutionContext
	/// <summary>
	/// Throws only when OnLongOperation returns false. PseudoAsyncInfo's override always returns
	/// true, so through that class this call just forwards progress.
	/// </summary>
	public void ReportProgress(double complete)
	{
		if (!OnLongOperation(complete, true))
		{
			throw new OperationCanceledException();
		}
	}

	public bool IsDisposed
	{
		get
		{
			return cancellationSource == null;
		}
	}

	public CancellationToken CancellationToken
	{
		get
		{
			if (cancellationSource == null)
				throw new InvalidOperationException();
			return cancellationSource.Token;
		}
	}

	#endregion IExecutionContext

	#region IAsyncInfo
	/// <summary>
	/// Cancel runs before Dispose because Cancel does nothing once the source has been nulled.
	/// </summary>
	void IAsyncInfo.Close()
	{
		Cancel();
		Dispose();
	}

	AsyncStatus IAsyncInfo.Status
	{
		get
		{
			return CurrentStatus;
		}
	}

	Exception IAsyncInfo.ErrorCode
	{
		get
		{
			return Error;
		}
	}

	uint IAsyncInfo.Id
	{
		get
		{
			return _id;
		}
	}
	#endregion
	public abstract void RaiseCompleted();
	public abstract bool OnLongOperation(double percentComplete, bool hasMessages);
}
#endregion IAsyncInfo

class PseudoAsyncInfo<TResult> : BaseAsyncInfo, IAsyncOperationWithProgress<TResult, double>, IAsyncInfo, IAsyncActionWithProgress<double>
{
	protected Task<TResult> operationTask;

	#region BaseAsyncInfo
	/// <summary>
	/// Both completed handlers receive CurrentStatus, so the status should be set before this is
	/// called.
	/// </summary>
	public override void RaiseCompleted()
	{
		// Notify the completed delegate if necessary
		if (_completed != null)
		{
			_completed(this, CurrentStatus);
		}
		if (_actionCompleted != null)
		{
			_actionCompleted(this, CurrentStatus);
		}
	}

	/// <summary>
	/// Both progress handlers are called because the object can be consumed either as an operation
	/// or as an action.
	/// </summary>
	public override bool OnLongOperation(double percentComplete, bool hasMessages)
	{
		// Notify the progress delegate if necessary
		if (_progress != null)
		{
			_progress(this, percentComplete);
		}
		if (_actionProgress != null)
		{
			_actionProgress(this, percentComplete);
		}

		return true;
	}

	#endregion BaseAsyncInfo

	#region IAsyncOperationWithProgress
	public Task<TResult> Operation
	{
		get
		{
			return operationTask;
		}
		set
		{
			operationTask = value;
		}
	}

	/// <summary>
	/// Operation must be assigned first. Wait blocks until the task ends and rethrows a task
	/// failure wrapped in an AggregateException.
	/// </summary>
	TResult IAsyncOperationWithProgress<TResult, double>.GetResults()
	{
		if(IsDisposed)
		{
			throw new InvalidOperationException();
		}

		operationTask.Wait();

		return operationTask.Result;
	}

	AsyncOperationProgressHandler<TResult, double> _progress;
	AsyncOperationProgressHandler<TResult, double> IAsyncOperationWithProgress<TResult, double>.Progress
	{
		get
		{
			return _progress;
		}
		set
		{
			_progress = value;
		}
	}

	AsyncOperationWithProgressCompletedHandler<TResult, double> _completed;

	AsyncOperationWithProgressCompletedHandler<TResult, double> IAsyncOperationWithProgress<TResult, double>.Completed
	{
		get
		{
			return _completed;
		}
		set
		{
			_completed = value;
		}
	}

	void IAsyncActionWithProgress<double>.GetResults()
	{
		if (IsDisposed)
		{
			throw new InvalidOperationException();
		}

		operationTask.Wait();
	}

	AsyncActionProgressHandler<double> _actionProgress;
	AsyncActionProgressHandler<double> IAsyncActionWithProgress<double>.Progress
	{
		get
		{
			return _actionProgress;
		}
		set
		{
			_actionProgress = value;
		}
	}

	AsyncActionWithProgressCompletedHandler<double> _actionCompleted;

	AsyncActionWithProgressCompletedHandler<double> IAsyncActionWithProgress<double>.Completed
	{
		get
		{
			return _actionCompleted;
		}
		set
		{
			_actionCompleted = value;
		}
	}
	#endregion IAsyncOperationWithProgress
}
