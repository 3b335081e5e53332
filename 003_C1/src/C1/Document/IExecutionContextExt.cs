using System;
using System.ComponentModel;

namespace C1.Document
{
	/// <summary>
	/// Provides an extension method that applies to instances of the <see cref="IExecutionContext"/> type.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class IExecutionContextExt
	{
		/// <summary>
		/// Notifies you of the progress of an asynchronous task and processing messages that are
		/// currently in the thread's queue; and then checks to see if the operation is to complete,
		/// throwing an OperationCanceledException if it has. 
		/// </summary>
		/// <param name="executionContext">The context in which to execute the method</param>
		/// <param name="complete">Percentage of task completed.</param>
		public static void LongOperationThrowIfCancelled(this IExecutionContext executionContext, double complete)
		{
			// A false return from OnLongOperation means the operation should stop. It becomes
			// OperationCanceledException so the caller's loop unwinds without checking a result.
			if (!executionContext.OnLongOperation(complete, true))
			{
				throw new OperationCanceledException();
			}
		}
	}
}
