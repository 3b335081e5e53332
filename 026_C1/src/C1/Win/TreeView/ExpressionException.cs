using System;

namespace C1.Win.TreeView
{
	#region ** ExpressionException
	/// <summary>
	/// Describes the errors that occur in filter expression.
	/// </summary>
	public class ExpressionException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ExpressionException"/> class.
		/// </summary>
		/// <param name="message">[in] A string that describes the error.</param>
		public ExpressionException(string message) : base(message)
		{
		}
	}
	#endregion ** ExpressionException
}
