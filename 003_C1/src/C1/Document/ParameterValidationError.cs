#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#endif

namespace C1.Document
{
	/// <summary>
	/// Represents an error occured on parameter validation.
	/// </summary>
	public class ParameterValidationError
	{
		private Parameter _parameter;
		private object _value;
		private string _errorMessage;

		/// <summary>
		/// Initializes a new instance of <see cref="ParameterValidationError"/> class.
		/// </summary>
		/// <param name="parameter">Parameter.</param>
		/// <param name="value">Parameter value.</param>
		/// <param name="errorMessage">Error message.</param>
		public ParameterValidationError(Parameter parameter, object value, string errorMessage)
		{
			_parameter = parameter;
			_value = value;
			_errorMessage = errorMessage;
		}

		/// <summary>
		/// Parameter.
		/// </summary>
		public Parameter Parameter
		{
			get { return _parameter; }
		}

		/// <summary>
		/// Parameter value.
		/// </summary>
		public object Value
		{
			get { return _value; }
		}

		/// <summary>
		/// Error message.
		/// </summary>
		public string ErrorMessage
		{
			get { return _errorMessage; }
		}
	}
}
