using C1.Win.Input.Localization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

#nullable enable
namespace C1.Win.Input.Validation
{
	/// <summary>
	/// Determines how to perform a post validation while the input mode is active.
	/// </summary>
	[TypeConverter(typeof(GenericInheritConverter))]
	public class PostValidation
	{
		private readonly Dictionary<Type, IList> _valuesByType;
		private readonly Dictionary<Type, IList> _valuesExcludedByType;
		private bool _caseSensitive;
		private readonly ValidationHost _host;
		private readonly Dictionary<Type, IList> _intervalsByType;
		private string _errorMessage;

		/// <summary>
		/// Gets the type of items affecting the post validation.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public Type ItemType { get; private set; }

		/// <summary>
		/// Specifies if the control allows to enter a value DbNull.
		/// </summary>
		[C1Description("PostValidation.AllowDbNull", "Determines whether it is possible to enter DbNull value in the control.")]
		[DefaultValue(true)]
		public bool AllowDbNull { get; set; }

		/// <summary>
		/// Gets or sets information about inheriting properties from the global post validation
		/// for current post validation object.
		/// </summary>
		[DefaultValue(PostValidationInheritProperties.All), Browsable(false)]
		public PostValidationInheritProperties Inherit { get; set; }

		/// <summary>
		/// Determines the collection of valid values.
		/// </summary>
		[C1Description("PostValidation.Values", "The collection of predefined values used for matching the input value.")]
		[Editor("C1.Win.Input.Design.MultitypeListEditor", typeof(UITypeEditor))]
		[TypeConverter(typeof(MultitypeListConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public IList Values { get; set; }

		/// <summary>
		/// Determines the collection of invalid values.
		/// </summary>
		[C1Description("PostValidation.ValuesExcluded", "The collection of values that are not permitted as input value.")]
		[Editor("C1.Win.Input.Design.MultitypeListEditor", typeof(UITypeEditor))]
		[TypeConverter(typeof(MultitypeListConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public IList ValuesExcluded { get; set; }

		internal PostValidation(ValidationHost host)
		{
			this.ItemType = typeof(string);
			this.AllowDbNull = true;
			this.Inherit = PostValidationInheritProperties.All;
			this.Values = new List<string>();
			this.ValuesExcluded = new List<string>();
			this._valuesByType = new Dictionary<Type, IList>();
			this._valuesExcludedByType = new Dictionary<Type, IList>();
			this._intervalsByType = new Dictionary<Type, IList>();
			this._errorMessage = "";
			this._host = host;
			this.Intervals = new ValueIntervalCollection(this._host, typeof(string));
		}

		/// <summary>
		/// Determines the validation type (simple validation by a list of valid and invalid values
		/// and intervals, or post validation events (PostValidating, PostValidated).
		/// </summary>
		[C1Description("PostValidation.Validation", "Indicates the validation method.")]
		[DefaultValue(PostValidationType.ValuesAndIntervals)]
		public PostValidationType Validation { get; set; }

		/// <summary>
		/// Indicates whether string comparisons are case-sensitive.
		/// </summary>
		[C1Description("PostValidation.CaseSensitive", "Indicates whether string comparisons are case-sensitive; otherwise, False.")]
		public bool CaseSensitive
		{
			get
			{
				// When the CaseSensitive bit of Inherit is set, the host's global setting wins and
				// the local field is ignored.
				if ((this.Inherit & PostValidationInheritProperties.CaseSensitive) != PostValidationInheritProperties.None)
				{
					return this._host.CaseSensitive;
				}
				return this._caseSensitive;
			}
			set
			{
				this._caseSensitive = value;
				// Assigning a value detaches the property from the global setting.
				// ResetCaseSensitive restores inheritance.
				this.Inherit &= ~PostValidationInheritProperties.CaseSensitive;
			}
		}

		/// <summary>
		/// Indicates whether to serialize the CaseSensitive value.
		/// </summary>
		protected bool ShouldSerializeCaseSensitive()
		{
			// Serialized only when it is detached from the global setting and differs from it. A
			// detached value equal to the host's is not written.
			return (this.Inherit & PostValidationInheritProperties.CaseSensitive) == PostValidationInheritProperties.None && !(this._caseSensitive == this._host.CaseSensitive);
		}

		/// <summary>
		/// Resets the CaseSensitive value for the post validation to global value.
		/// </summary>
		protected void ResetCaseSensitive()
		{
			// The host value is copied in so a later detach starts from the global value.
			this._caseSensitive = this._host.CaseSensitive;
			this.Inherit |= PostValidationInheritProperties.CaseSensitive;
		}

		/// <summary>
		/// Error message shown in the standard message box and/or in the exception.
		/// </summary>
		[C1Description("ErrorInfo.ErrorMessage", "Error message shown in the standard message box and/or in the exception.")]
		public string ErrorMessage
		{
			get
			{
				// An inherited message comes from the host, so a locally stored message is hidden
				// until the ErrorMessage bit is cleared.
				if ((this.Inherit & PostValidationInheritProperties.ErrorMessage) != PostValidationInheritProperties.None)
				{
					return this._host.m_ac();
				}
				return this._errorMessage;
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null for a
				// detached message.
				this._errorMessage = (value ?? "");
				this.Inherit &= ~PostValidationInheritProperties.ErrorMessage;
			}
		}

		/// <summary>
		/// Indicates whether to serialize error message that shown in the standard message box and/or in the exception.
		/// </summary>
		protected bool ShouldSerializeErrorMessage()
		{
			return (this.Inherit & PostValidationInheritProperties.ErrorMessage) == PostValidationInheritProperties.None && !string.IsNullOrEmpty(this._errorMessage);
		}

		/// <summary>
		/// Resets the error message that shown in the standard message box and/or in the exception.
		/// </summary>
		protected void ResetErrorMessage()
		{
			this._errorMessage = "";
			this.Inherit |= PostValidationInheritProperties.ErrorMessage;
		}

		/// <summary>
		/// Indicates whether to serialize the values property.
		/// </summary>
		protected bool ShouldSerializeValues()
		{
			// Empty collections are not serialized.
			return this.Values.Count > 0;
		}

		/// <summary>
		/// Indicates whether to serialize the values excluded property.
		/// </summary>
		protected bool ShouldSerializeValuesExcluded()
		{
			return this.ValuesExcluded.Count > 0;
		}

		/// <summary>
		/// Collection of intervals. The input value must belong to one of these intervals.
		/// </summary>
		[C1Description("PostValidation.Intervals", "Collection of intervals. The input value must belong to one of these intervals.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueIntervalCollection Intervals { get; private set; }

		/// <summary>
		/// Indicates whether to serialize intervals collection.
		/// </summary>
		protected bool ShouldSerializeIntervals()
		{
			return this.Intervals.Count > 0;
		}

		/// <summary>
		/// PostValidating event occurs before PostValidated event.
		/// </summary>
		[C1Description("C1TextBox.PostValidating", "Occurs when programmatic typed value validating.")]
		public event EventHandler<PostValidationEventArgs>? Validating;

		/// <summary>
		/// Raises the PostValidating event.
		/// </summary>
		protected virtual void OnValidating(PostValidationEventArgs e)
		{
			this.Validating?.Invoke(this, e);
		}

		/// <summary>
		/// PostValidated event occurs after PostValidating event.
		/// </summary>
		[C1Description("C1TextBox.PostValidated", "Occurs after the typed value has been validated.")]
		public event EventHandler<PostValidationEventArgs>? Validated;

		/// <summary>
		/// Raises the PostValidated event.
		/// </summary>
		protected virtual void OnValidated(PostValidationEventArgs e)
		{
			this.Validated?.Invoke(this, e);
		}

		internal void ChangeItemType(Type value, bool keepItems)
		{
			if (value != this.ItemType)
			{
				if (!keepItems)
				{
					// Before switching, the current collections are stored under the old ItemType.
					// Switching back to that type later restores them instead of starting empty.
					this._valuesByType[this.ItemType] = this.Values;
					this._valuesExcludedByType[this.ItemType] = this.ValuesExcluded;
					this._intervalsByType[this.ItemType] = (IList)this.Intervals;
					if (this._valuesByType.ContainsKey(value))
					{
						this.Values = this._valuesByType[value];
					}
					else
					{
						// With no stored list for the new type, a fresh List of that element type
						// is created below. This keeps the list's element type in step with
						// ItemType.
						this.Values = null!;
					}
					if (this.Values == null)
					{
						Type valuesType = typeof(List<>).MakeGenericType(value);
						this.Values = (IList)Activator.CreateInstance(valuesType)!;
					}
					if (this._valuesExcludedByType.ContainsKey(value))
					{
						this.ValuesExcluded = this._valuesExcludedByType[value];
					}
					else
					{
						this.ValuesExcluded = null!;
					}
					if (this.ValuesExcluded == null)
					{
						Type excludedType = typeof(List<>).MakeGenericType(value);
						this.ValuesExcluded = (IList)Activator.CreateInstance(excludedType)!;
					}
					if (this.Intervals != null)
					{
						try
						{
							// The interval collection is first converted in place. If that throws,
							// the collection stored for the target type is used instead, and a new
							// one is created when none results.
							this.Intervals.SetDataType(value);
						}
						catch
						{
							this.Intervals = (this._intervalsByType.ContainsKey(value) ? this._intervalsByType[value] as ValueIntervalCollection : null)!;
						}
					}
					else
					{
						this.Intervals = (this._intervalsByType[value] as ValueIntervalCollection)!;
					}
					if (this.Intervals == null)
					{
						this.Intervals = new ValueIntervalCollection(this._host, value);
					}
				}
				else
				{
					// When items are kept, only empty lists are replaced by lists of the new
					// element type. Non-empty lists keep their existing items and list type.
					if (this.Values.Count == 0)
					{
						Type valuesType = typeof(List<>).MakeGenericType(value);
						this.Values = (IList)Activator.CreateInstance(valuesType)!;
					}
					if (this.ValuesExcluded.Count == 0)
					{
						Type excludedType = typeof(List<>).MakeGenericType(value);
						this.ValuesExcluded = (IList)Activator.CreateInstance(excludedType)!;
					}
					this.Intervals.SetDataType(value);
				}
				// ItemType is updated last because the code above uses the old value as the key
				// for storing the outgoing collections.
				this.ItemType = value;
			}
		}

		/// <summary>
		/// Resets to default values.
		/// </summary>
		public void Reset()
		{
			// Inherit is reset first, so CaseSensitive and ErrorMessage read global values again.
			// Values and ValuesExcluded become string lists regardless of ItemType.
			this.Inherit = PostValidationInheritProperties.All;
			this.AllowDbNull = true;
			this.Validation = PostValidationType.ValuesAndIntervals;
			this.Values = new List<string>();
			this.ValuesExcluded = new List<string>();
			this.Intervals.Clear();
			this._errorMessage = "";
			this._caseSensitive = false;
		}

		/// <summary>
		/// Checks whether the value belongs to the set defined by Values, ValuesExcluded and Intervals properties.
		/// </summary>
		/// <param name="value">Value to be verified.</param>
		/// <param name="errorInfo">ErrorInfo object that must be set as a result of invalid value.</param>
		/// <returns>True if a value is valid, otherwise false.</returns>
		public bool ValidateValuesAndIntervals(object value, ErrorInfo errorInfo)
		{
			// Null and DBNull-like input is decided only by AllowDbNull. Lists and intervals are
			// not consulted.
			if (NullValues.m_a(value))
			{
				// Every error assignment here writes only into an empty ErrorMessage, so the first
				// message set on errorInfo is kept.
				if (!this.AllowDbNull && errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
				{
					errorInfo.ErrorMessage = Strings.Errors.DbNullNotAllowed;
				}
				return this.AllowDbNull;
			}
			IComparable comparable = null!;
			string text = null!;
			// Case sensitivity applies only to string items. Other types use their own CompareTo.
			CompareOptions options = this.CaseSensitive ? CompareOptions.None : CompareOptions.IgnoreCase;
			CompareInfo compareInfo = null!;
			if (!(this.ItemType == typeof(string)))
			{
				// A type without IComparable cannot be matched. It is valid only when no values,
				// exclusions or intervals are configured.
				if (this.ItemType.GetInterface("IComparable") == null)
				{
					return this.Values.Count == 0 && this.ValuesExcluded.Count == 0 && this.Intervals.Count == 0;
				}
				try
				{
					// The input is converted with the host culture. Format, overflow and cast
					// exceptions are turned into a validation failure.
					comparable = (IComparable)Convert.ChangeType(value, this.ItemType, this._host.CultureInfo);
				}
				catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
				{
					if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
					{
						errorInfo.ErrorMessage = Strings.Errors.ValuesIntervalsError;
					}
					return false;
				}
			}
			else
			{
				// Strings are compared with the host culture's CompareInfo rather than ordinal
				// comparison.
				text = value.ToString()!;
				compareInfo = this._host.CultureInfo.CompareInfo;
			}
			bool flag = false;
			// Exclusions are checked before allowed values, so a value listed in both Values and
			// ValuesExcluded is rejected. Null entries in the lists never match.
			int count = this.ValuesExcluded.Count;
			if (this.ItemType != typeof(string))
			{
				for (int i = 0; i < count; i++)
				{
					object obj = this.ValuesExcluded[i]!;
					if (!NullValues.m_a(obj) && comparable.CompareTo(obj) == 0)
					{
						flag = true;
						break;
					}
				}
			}
			else
			{
				for (int j = 0; j < count; j++)
				{
					object obj2 = this.ValuesExcluded[j]!;
					if (!NullValues.m_a(obj2) && compareInfo.Compare(text, (string)obj2, options) == 0)
					{
						flag = true;
						break;
					}
				}
			}
			if (flag)
			{
				if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
				{
					errorInfo.ErrorMessage = Strings.Errors.ForbiddenValue;
				}
				return false;
			}
			count = this.Values.Count;
			// With no allowed values and no intervals, any value that is not excluded passes.
			if (count == 0 && this.Intervals.Count == 0)
			{
				return true;
			}
			if (!(this.ItemType == typeof(string)))
			{
				// A match in Values accepts the value even if it lies outside every interval.
				// Values and Intervals together act as a union.
				for (int k = 0; k < count; k++)
				{
					object obj = this.Values[k]!;
					if (!NullValues.m_a(obj) && comparable.CompareTo(obj) == 0)
					{
						return true;
					}
				}
				for (int l = 0; l < this.Intervals.Count; l++)
				{
					ValueInterval valueInterval = this.Intervals[l];
					// An unused bound is open. IncludeMin selects >= rather than >. For example,
					// with MinValue 10 and IncludeMin false, 10 fails and 11 passes. The upper
					// bound works the same way with <= or <.
					if (!valueInterval.UseMinValue || ((!valueInterval.IncludeMin || comparable.CompareTo(valueInterval.MinValue) >= 0) && (valueInterval.IncludeMin || comparable.CompareTo(valueInterval.MinValue) > 0)))
					{
						if (!valueInterval.UseMaxValue || ((!valueInterval.IncludeMax || comparable.CompareTo(valueInterval.MaxValue) <= 0) && (valueInterval.IncludeMax || comparable.CompareTo(valueInterval.MaxValue) < 0)))
						{
							return true;
						}
					}
				}
			}
			else
			{
				for (int m = 0; m < count; m++)
				{
					object obj2 = this.Values[m]!;
					if (!NullValues.m_a(obj2) && compareInfo.Compare(text, (string)obj2, options) == 0)
					{
						return true;
					}
				}
				// Each interval is tested on its own. The value is accepted by the first interval
				// whose active bounds it satisfies.
				for (int n = 0; n < this.Intervals.Count; n++)
				{
					ValueInterval valueInterval2 = this.Intervals[n];
					if (valueInterval2.UseMinValue)
					{
						// A bound is skipped when the value is below the minimum, or equal to it
						// while the minimum is excluded. With a case-insensitive comparison, "abc"
						// equals a minimum of "ABC".
						int num = compareInfo.Compare(text, (string)valueInterval2.MinValue, options);
						if (num < 0 || (!valueInterval2.IncludeMin && num == 0))
						{
							continue;
						}
					}
					if (valueInterval2.UseMaxValue)
					{
						int num2 = compareInfo.Compare(text, (string)valueInterval2.MaxValue, options);
						if (num2 > 0 || (!valueInterval2.IncludeMax && num2 == 0))
						{
							continue;
						}
					}
					return true;
				}
			}
			// Reached only when the value is not in Values and outside every interval.
			if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
			{
				errorInfo.ErrorMessage = Strings.Errors.ValuesIntervalsError;
			}
			return false;
		}

		/// <summary>
		/// Validate value.
		/// </summary>
		/// <param name="value">Value to validate.</param>
		/// <param name="errorInfo">ErrorInfo object that must be set as a result of invalid value.</param>
		/// <returns>True if valid otherwise false.</returns>
		public bool Validate(object value, ErrorInfo errorInfo)
		{
			bool result = false;
			// In event mode no list or interval checking happens. The Validating handlers alone
			// decide.
			if (this.Validation == PostValidationType.ValuesAndIntervals)
			{
				result = this.ValidateValuesAndIntervals(value, errorInfo);
			}
			else if (this.Validation == PostValidationType.PostValidatingEvent)
			{
				PostValidationEventArgs postValidationEventArgs = new PostValidationEventArgs(value, this, errorInfo);
				// A disallowed DBNull marks the arguments as failed before Validating runs, but
				// the handlers still run and may set Succeeded back to true.
				if (value is DBNull && !this.AllowDbNull)
				{
					if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
					{
						errorInfo.ErrorMessage = Strings.Errors.DbNullNotAllowed;
					}
					postValidationEventArgs.Succeeded = false;
				}
				this.OnValidating(postValidationEventArgs);
				// Validated is raised only after a successful check, in both modes.
				if (postValidationEventArgs.Succeeded)
				{
					this.OnValidated(postValidationEventArgs);
				}
				else if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
				{
					errorInfo.ErrorMessage = Strings.Errors.PostValidationError;
				}
				return postValidationEventArgs.Succeeded;
			}
			// For ValuesAndIntervals, the generic PostValidationError is used only if the specific
			// check set no message. Any other Validation value leaves result false.
			if (result)
			{
				this.OnValidated(new PostValidationEventArgs(value, this, errorInfo));
			}
			else if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
			{
				errorInfo.ErrorMessage = Strings.Errors.PostValidationError;
			}
			return result;
		}
	}
}
