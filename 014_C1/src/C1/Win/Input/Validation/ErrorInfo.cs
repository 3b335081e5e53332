#region Using directives

using C1.Win.Input.Localization;
using C1.Win.SuperTooltip;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
#endregion

namespace C1.Win.Input.Validation
{
	/// <summary>
	/// Class containing all the error information necessary
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
	[TypeConverter(typeof(GenericExpandableConverter))]
	public class ErrorInfo
	{
		#region Fields

		/// <summary>
		/// The owner of this ErrorInfo object.
		/// </summary>
		private Control _owner = null;
		private IValidationHost _ownerInterface;

		/// <summary>
		/// See BeepOnError and ShowErrorMessage properties
		/// </summary>
		private bool _showMessage = true;

		/// <summary>
		/// The error message to display.
		/// </summary>
		private string _errorMessage = "";

		/// <summary>
		/// The caption of the error message window.
		/// </summary>
		private string _errorMessageCaption = "";

		/// <summary>
		/// The value to set the control to if there is an error and ErrorAction == SetValueOnError
		/// </summary>
		private object _valueOnError = DBNull.Value;

		/// <summary>
		/// Private helper object that encapsulates all the error indicator objects (ErrorProvider and/or
		/// C1SuperErrorProvider), allowing to set any of these using a single property.
		/// </summary>
		private readonly ErrorIndicator _providers = new ErrorIndicator();
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ErrorInfo"/> class
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		internal ErrorInfo(Control owner)
		{
			this._owner = owner;
			// The owner must implement IValidationHost or this cast throws InvalidCastException. A
			// null owner leaves _ownerInterface null.
			_ownerInterface = (IValidationHost)owner;
		}

		/// <summary>
		/// Gets or sets whether the control should beep when an error occurs.
		/// </summary>
		[C1Description("ErrorInfo.BeepOnError", "Indicates whether the control beeps signaling an error.")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool BeepOnError { get; set; }

		/// <summary>
		/// Gets or sets whether the standard error message box should be displayed.
		/// </summary>
		[C1Description("ErrorInfo.ShowErrorMessage", "Indicates whether the standard error message will be shown.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool ShowErrorMessage
		{
			get { return _showMessage; }
			set { _showMessage = value; }
		}

		/// <summary>
		/// Gets or sets the error message value.
		/// </summary>
		[C1Description("ErrorInfo.ErrorMessage", "Error message shown in the standard message box and/or in the exception.")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ErrorMessage
		{
			get { return _errorMessage; }
			// Null is stored as "", so the getter never returns null.
			set { _errorMessage = value ?? ""; }
		}

		/// <summary>
		/// Gets or sets the caption of the error message box shown if ShowErrorMessage == true
		/// </summary>
		[C1Description("ErrorInfo.ErrorMessageCaption", "The text to display in the title bar of the error message box.")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ErrorMessageCaption
		{
			get { return _errorMessageCaption; }
			// Null is stored as "", so the getter never returns null.
			set { _errorMessageCaption = value ?? ""; }
		}

		/// <summary>
		/// Gets or sets the action performed by the control upon error.
		/// </summary>
		[C1Description("ErrorInfo.ErrorAction", "Enumerated value that determines what action is performed on the control value when an error occurs.")]
		[DefaultValue(ErrorAction.None)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ErrorAction ErrorAction { get; set; } = ErrorAction.None;

		/// <summary>
		/// Gets or sets whether or not the control is allowed to lose focus after the error.
		/// </summary>
		[C1Description("ErrorInfo.CanLoseFocus", "Determines whether or not the control is allowed to lose focus after the error. Works only if the ErrorAction is set to SetValueOnError or ResetValue.")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool CanLoseFocus { get; set; }

		/// <summary>
		/// Gets or sets the value to set the control with when an error occurs.
		/// (Must be set to ErrorAction.SetValueOnError)
		/// </summary>
		[C1Description("ErrorInfo.ValueOnError", "The value used to reset the control if ErrorAction = SetValueOnError.")]
		[Editor("C1.Win.Input.Design.MultitypeValueEditor", typeof(UITypeEditor))]
		[TypeConverter(typeof(MultitypeValueConverter))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public object ValueOnError
		{
			get { return _valueOnError; }
			set
			{
				// This is reference comparison on object, so an equal but separately boxed value
				// still goes through the checks below.
				if(value != _valueOnError)
				{
					// Every null-like value is normalized to DBNull.Value, the same value the
					// field starts with.
					if(NullValues.IsNull(value))
						_valueOnError = DBNull.Value;
					else
					{
						// if the user assigns a new type of value,
						// verify that the assigned value has the correct data type..
						if(value.GetType().Equals(DataType) || DataType.Equals(typeof (Object)))
							_valueOnError = value;
						// otherwise, let the converter throw an InvalidCastException
						else
							_valueOnError = ValueConverter.ToType(value, DataType, _ownerInterface.CultureInfo);
					}
				}
			}
		}

		protected bool ShouldSerializeValueOnError()
		{
			// The default is DBNull, so only a real value is written to designer code.
			return !NullValues.IsNull(_valueOnError);
		}

		/// <summary>
		/// Gets or sets whether the value-on-error is of DbNull type.
		/// This is used to ease the process of design time.
		/// </summary>
		[C1Description("ErrorInfo.ValueOnErrorIsDbNull", "The boolean property used to set ValueOnError to DbNull (only necessary at design time).")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool ValueOnErrorIsDbNull
		{
			get { return NullValues.IsNull(_valueOnError); }
			// Assigning false has no effect. To leave DBNull, assign ValueOnError instead.
			set { if(value) _valueOnError = DBNull.Value; }
		}

		/// <summary>
		/// Gets or sets the ErrorProvider object (if any)
		/// defined for this control.<br/>
		/// If the control is used on another form than its usual parent,
		/// this property needs to be redefined.
		/// </summary>
		[C1Description("ErrorInfo.ErrorProvider", "ErrorProvider object used to indicate error state of the control.")]
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ErrorProvider ErrorProvider
		{
			// Reading also attaches the provider to the owner's container, so a getter call has
			// side effects.
			get { return _providers.GetErrorProvider(_owner); }
			set { _providers.SetErrorProvider(value); }
		}

		/// <summary>
		/// Gets or sets the C1SuperErrorProvider object (if any)
		/// defined for this control.<br/>
		/// If the control is used on another form than its usual parent,
		/// this property needs to be redefined.
		/// </summary>
		[C1Description("ErrorInfo.SuperErrorProvider", "C1SuperErrorProvider object used to indicate error state of the control.")]
		[DefaultValue(null)]
		public ISuperErrorProvider C1SuperErrorProvider
		{
			get { return _providers.GetSuperErrorProvider(_owner); }
			set { _providers.SetSuperErrorProvider(value); }
		}

		/// <summary>
		/// Gets an Exception that was occurred during the validation caused from outside the control.
		/// Assigned DataException if an error was occurred in binding.
		/// Assigned FormatException if an error was occurred in formatting.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Exception InnerException
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets object which handles error indicators setup.
		/// </summary>
		internal ErrorIndicator ProviderStore
		{
			get { return _providers; }
		}

		/// <summary>
		/// Resets all the error handling information to their initial values.
		/// </summary>
		public void Reset()
		{
			BeepOnError = false;
			ShowErrorMessage = true;
			ErrorMessage = "";
			ErrorMessageCaption = "";
			ErrorAction = ErrorAction.None;
			CanLoseFocus = false;
			// DBNull passes through the setter's null branch, so no conversion is tried.
			ValueOnError = DBNull.Value;
			// Reset leaves C1SuperErrorProvider, DataType and InnerException as they are.
			ErrorProvider = null;
		}

		/// <summary>
		/// Sets the data type of the ErrorInfo.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		internal void ChangeDataType(Type dataType)
		{
			if(dataType != DataType)
			{
				// convert the _valueOnError if it has already been set.
				if(!NullValues.IsNull(_valueOnError) && !dataType.Equals(typeof(Object)))
					try
					{
						_valueOnError = ValueConverter.ToType(_valueOnError, dataType, _ownerInterface.CultureInfo);
					}
					catch(Exception)
					{
						// When the old value cannot be converted, it is dropped to DBNull and the
						// user is warned with a modal message box.
						_valueOnError = DBNull.Value;
						MessageBox.Show(Strings.ExceptionMessages.ValueOnErrorSetToDbNull, Strings.ExceptionMessages.ValueOnErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

				// DataType changes even when conversion failed, so later ValueOnError assignments
				// are checked against the new type.
				DataType = dataType;
			}
		}

		/// <summary>
		/// Returns a copy of this ErrorInfo.
		/// This function is internal because it should only
		/// be used by the ErrorInfo's owner.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
		internal ErrorInfo CloneInfo()
		{
			// The copy shares the same owner and the same ErrorProvider instance rather than
			// duplicating them.
			return new ErrorInfo(_owner)
			{
				BeepOnError = BeepOnError, ShowErrorMessage = ShowErrorMessage,
				ErrorMessage = _errorMessage, ErrorMessageCaption = _errorMessageCaption,
				ErrorAction = ErrorAction, CanLoseFocus = CanLoseFocus, DataType = DataType,
				ValueOnError = _valueOnError, ErrorProvider = ErrorProvider
			};
		}

		/// <summary>
		/// Gets or sets the DataType of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Type DataType { get; private set; } = typeof(string);
    }
}
