using System;
using System.Collections.Generic;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#else
using AsyncCompletedEventArgs = System.ComponentModel.AsyncCompletedEventArgs;
#endif

namespace C1.Document
{
	/// <summary>
	/// Provides data for the ValidateParametersCompleted events.
	/// </summary>
	public class ValidateParametersCompletedEventArgs : AsyncCompletedEventArgs
	{
		List<ParameterValidationError> errors;

		/// <summary>
		/// Initializes a new instance of the <see cref="ValidateParametersCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="errors">List of C1.Document.ParameterValidationError items.</param>
		/// <param name="error">A <see cref="System.Exception"/>,if an error occurred in the asynchronous method you called.</param>
		/// <param name="cancelled">A value indicating whether the asynchronous operation has been canceled.
		/// True if the operation was canceled. In this case ValidateParametersCompleted event occurs instead ValidateParametersAsyncCompleted.</param>
		public ValidateParametersCompletedEventArgs(List<ParameterValidationError> errors, Exception error, bool cancelled)
			: base(error, cancelled, null)
		{
			this.errors = errors;
		}

		/// <summary>
		/// List of C1.Document.ParameterValidationError items.
		/// </summary>
		public List<ParameterValidationError> Errors
		{
			get
			{
				RaiseExceptionIfNecessary();
				return errors;
			}
		}
	}
}
