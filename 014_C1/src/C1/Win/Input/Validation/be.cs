using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using C1.Win.Input.Localization;

namespace C1.Win.Input.Validation
{
	/// <summary>
	/// Represents the object value validation range.
	/// </summary>
	/// <seealso cref="ISerializable"/>
	/// <seealso cref="ICloneable"/>
	[Serializable]
	[TypeConverter(typeof(ValueIntervalConverter))]
	public class ValueInterval : ICloneable, ISerializable
	{
		#region Fields

		bool includeMin = true;
		bool includeMax = true;
		ValidationHost formatOwner;

		Type dataType;
		object minValue;
		object maxValue;

		#endregion

		#region Ctors

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueInterval"/> class.
		/// </summary>
		public ValueInterval()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueInterval"/> class,
		/// using the specified minimum value, maximum value, and flag values that indicate whether the interval borders are included..
		/// </summary>
		/// <param name="minValue">The minimum value.</param>
		/// <param name="maxValue">The maximum value.</param>
		/// <param name="includeMin">Specifies whether the minimum value is included in the value interval.</param>
		/// <param name="includeMax">Specifies whether the maximum value is included in the value interval.</param>
		public ValueInterval(object minValue, object maxValue, bool includeMin, bool includeMax)
		{
			this.minValue = minValue;
			this.maxValue = maxValue;
			this.includeMin = includeMin;
			this.includeMax = includeMax;
		}

		#endregion

		#region Serialization

		#region Public

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueInterval"/> 
		/// class using the specified serialization data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized properties of an <see cref="ValueInterval"/> object.</param>
		/// <param name="context">The <see cref="StreamingContext"/> specified for this operation.</param>
		protected ValueInterval(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator sie = info.GetEnumerator();
			while (sie.MoveNext())
			{
				SerializationEntry entry = sie.Current;

				switch (entry.Name)
				{
					case "MinValue":
						minValue = entry.Value;
						break;
					case "MaxValue":
						maxValue = entry.Value;
						break;
					case "IncludeMin":
						this.includeMin = (bool)entry.Value;
						break;
					case "IncludeMax":
						this.includeMax = (bool)entry.Value;
						break;
				}
			}
		}

		#endregion Public

		#region Explicit Interface

		/// <summary>
		/// Sets the <see cref="SerializationInfo"/> with information about the value interval.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized properties of an <see cref="ValueInterval"/> object.</param>
		/// <param name="context">The <see cref="StreamingContext"/> specified for this operation.</param>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("MinValue", this.minValue);
			info.AddValue("MaxValue", this.maxValue);
			info.AddValue("IncludeMin", this.includeMin);
			info.AddValue("IncludeMax", this.includeMax);
		}

		#endregion Explicit Interface

		#endregion Serialization

		#region ICloneable Members

		object ICloneable.Clone()
		{
			ValueInterval cloned = new ValueInterval(this.minValue, this.maxValue,
				this.includeMin, this.includeMax);
			cloned.dataType = this.dataType;
			cloned.formatOwner = this.formatOwner;
			return cloned;
		}

		#endregion ICloneable Members

		#region Public

		/// <summary>
		/// Gets or sets a value determining whether to inlude the minimum value in the interval or not. 
		/// </summary>
		[C1Description("ValueInterval.IncludeMin", "Indicates whether the lower bound is included.")]
		[DefaultValue(true)]
		public bool IncludeMin
		{
			get { return this.includeMin; }
			set { this.includeMin = value; }
		}

		/// <summary>
		/// Gets or sets a value determining whether to inlude the maximum value in the interval or not. 
		/// </summary>
		[C1Description("ValueInterval.IncludeMax", "Indicates whether the upper bound is included.")]
		[DefaultValue(true)]
		public bool IncludeMax
		{
			get { return this.includeMax; }
			set { this.includeMax = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="System.Type"/> object that represents the data type of the interval’s minimum and maximum values.
		/// </summary>
		[C1Description("ValueInterval.DataType", "The type of lower and upper bounds (taken from the control’s DataType).")]
		[Browsable(false)]
		public Type DataType
		{
			get { return this.dataType; }
			set
			{
				if (value != this.dataType)
				{
					// formatOwner must already be set, which the collection does through SetOwner
					// before assigning DataType.
					CultureInfo culture = this.formatOwner.CultureInfo;

					// provide the formatting for the minimum and maximum values
					if (!NullValues.IsNull(this.minValue) && !value.Equals(typeof(object)))
					{
						this.minValue = ValueConverter.ConvertValue(this.minValue, value, culture);
					}
					if (!NullValues.IsNull(this.maxValue) && !value.Equals(typeof(object)))
					{
						this.maxValue = ValueConverter.ConvertValue(this.maxValue, value, culture);
					}
					this.dataType = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum value of the object value range.
		/// </summary>
		/// <returns>An <see cref="object"/> that represents the minimum value of the range.</returns>
		[C1Description("ValueInterval.MinValue", "The lower bound.")]
		[TypeConverter(typeof(MultitypeValueConverter))]
		[Editor("C1.Win.Input.Design.MultitypeValueEditor", typeof(System.Drawing.Design.UITypeEditor))]
		public object MinValue
		{
			get { return this.minValue; }
			set
			{
				// prevent infinite loop when using databound control
				if (value != this.minValue)
				{
					// value can't be null because otherwise .Equals call will throw exception
					if (!NullValues.IsNull(value))
					{
						// dataType must be set before a non-null value is assigned, otherwise
						// Equals is called on null.
						if (value.GetType().Equals(this.dataType) || this.dataType.Equals(typeof(Object)))
						{
							this.minValue = value;
						}
						else
						{
							this.minValue = ValueConverter.ConvertValue(value, this.dataType, this.formatOwner.CultureInfo);
						}
						// After a change, bounds given in reverse order are swapped. Example: min
						// 10 with max 5 becomes min 5, max 10.
						ValidateMinValueMaxValue();
					}
					else
						this.minValue = null;
				}
			}
		}

		/// <summary>
		/// Determines whether the MinValue property value is to be serialized.
		/// </summary>
		protected bool ShouldSerializeMinValue()
		{
			return this.UseMinValue;
		}
		/// <summary>
		/// Resets the MinValue property values.
		/// </summary>
		protected void ResetMinValue()
		{ 
			// Goes through the setter, unlike ResetMaxValue, which writes the field directly.
			this.MinValue = null;
		}

		/// <summary>
		/// Gets or sets the maximum value of the object value range.
		/// </summary>
		/// <returns>An <see cref="object"/> that represents the maximum value of the range.</returns>
		[C1Description("ValueInterval.MaxValue", "The upper bound.")]
		[TypeConverter(typeof(MultitypeValueConverter))]
		[Editor("C1.Win.Input.Design.MultitypeValueEditor", typeof(System.Drawing.Design.UITypeEditor))]
		public object MaxValue
		{
			get { return this.maxValue; }
			set
			{
				// prevent infinite loop when using databound control
				if (value != this.maxValue)
				{
					if (!NullValues.IsNull(value))
					{
						if (value.GetType().Equals(this.dataType) || this.dataType.Equals(typeof(Object)))
						{
							this.maxValue = value;
						}
						else
						{
							this.maxValue = ValueConverter.ConvertValue(value, this.dataType, this.formatOwner.CultureInfo);
						}
						ValidateMinValueMaxValue();
					}
					else
						this.maxValue = null;
				}
			}
		}

		/// <summary>
		/// Determines whether the MaxValue property value is to be serialized.
		/// </summary>
		protected bool ShouldSerializeMaxValue()
		{
			return this.UseMaxValue;
		}
		/// <summary>
		/// Resets the MaxValue property values.
		/// </summary>
		protected void ResetMaxValue()
		{ 
			this.maxValue = null;
		}

		/// <summary>
		/// Determines whether to use the <see cref="MinValue"/> or use negative infinity.
		/// </summary>
		[C1Description("ValueInterval.UseMinValue", "Indicates whether to use the MinValue property or whether the lower bound is negative infinity.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseMinValue
		{
			get { return !NullValues.IsNull(this.minValue); }
			set
			{
				// Setting true has no effect; a bound is in use only when its value is non-null.
				if (!value)
				{
					this.minValue = null;
				}
			}
		}

		/// <summary>
		/// Determines whether to use the <see cref="MaxValue"/> or use positive infinity.
		/// </summary>
		[C1Description("ValueInterval.UseMaxValue", "Indicates whether to use the MaxValue property or whether the upper bound is positive infinity.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseMaxValue
		{
			get { return !NullValues.IsNull(this.maxValue); }
			set
			{
				if (!value)
				{
					this.maxValue = null;
				}
			}
		}

		#endregion

		#region Private

		private void ValidateMinValueMaxValue()
		{
			// Nothing is swapped unless both bounds are set and the minimum is IComparable.
			if (this.UseMinValue && this.UseMaxValue
				&& this.minValue is IComparable && ((IComparable)this.minValue).CompareTo(this.maxValue) > 0)
			{
				object temporary = this.minValue;
				this.minValue = this.maxValue;
				this.maxValue = temporary;
			}
		}

		internal void SetOwner(ValidationHost formatOwner)
		{
			this.formatOwner = formatOwner;
		}

		#endregion
	}

	/// <summary>
	/// Represents a collection of value intervals.
	/// </summary>
	[ListBindable(false)]
	[Editor("C1.Win.Input.Design.GenericCollectionEditor", typeof(System.Drawing.Design.UITypeEditor))]
	public class ValueIntervalCollection : System.Collections.ObjectModel.Collection<ValueInterval>
	{
		/// <summary>
		/// The validation host which owns this collection.
		/// </summary>
		private readonly ValidationHost formatOwner;
		private Type dataType;

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueIntervalCollection"/>
		/// class using the specified <see cref="ValidationHost"/>.
		/// </summary>
		/// <param name="formatOwner">The format owner for this collection.</param>
		/// <param name="dataType">The data type of the values in this collection.</param>
		internal ValueIntervalCollection(ValidationHost formatOwner, Type dataType)
		{
			this.formatOwner = formatOwner;
			this.dataType = dataType;
		}
		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The item to add to the collection.</param>
		protected override void InsertItem(int index, ValueInterval item)
		{
			// The owner must be set before DataType, because the DataType setter reads the owner's
			// culture.
			item.SetOwner(this.formatOwner);
			item.DataType = dataType;
			base.InsertItem(index, item);
		}

		/// <summary>
		/// Replaces the item at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to be replaced.</param>
		/// <param name="item">The new value for the item at the specified index.</param>
		protected override void SetItem(int index, ValueInterval item)
		{
			item.SetOwner(this.formatOwner);
			item.DataType = dataType;
			base.SetItem(index, item);
		}

		/// <summary>
        /// Adds a range value intervals to the specified collection.
		/// </summary>
		/// <param name="c">The value intervals to be added to the collection.</param>
		public void AddRange(ValueInterval[] c)
		{
			foreach (ValueInterval interval in c)
			{
				interval.SetOwner(this.formatOwner);
				interval.DataType = dataType;
				// Items.Add skips InsertItem, so owner and type are set here by hand.
				this.Items.Add(interval);
			}
		}

		/// <summary>
        /// Changes all intervals’ DataType property values to the specified data type.
		/// </summary>
		/// <param name="dataType">The new data type of the intervals.</param>
		internal void SetDataType(Type dataType)
		{
			this.dataType = dataType;
			foreach (ValueInterval interval in this.Items)
				interval.DataType = dataType;
		}

	}
}
