namespace C1.Chart
{
	/// <summary>
	/// Defines the base class of object that specifies an absolute width or absolute height of the plot element.
	/// </summary>
	public class ElementSize
	{
		/// <summary>
		/// Gets or sets the <see cref="ElementSizeType"/> value that specifies which element to use to specify absolute width or absolute height of the plot element.
		/// </summary>
		public ElementSizeType SizeType { get; set; }

		/// <summary>
		/// Gets or sets the absolute value width or absolute value height of the plot element.
		/// </summary>
		public double Value { get; set; }

		/// <summary>
		/// Compares two <see cref="ElementSize"/> values.
		/// </summary>
		/// <param name="size1">First value.</param>
		/// <param name="size2">Second value.</param>
		/// <returns>True if the same.</returns>
		public static bool operator ==(ElementSize size1, ElementSize size2)
		{
			if (ReferenceEquals(size1, size2))
			{
				return true;
			}
			if (ReferenceEquals(size1, null) || ReferenceEquals(size2, null))
			{
				return false;
			}

			// This is exact double equality, so NaN values are never equal and 0.0 equals -0.0.
			return size1.SizeType == size2.SizeType && size1.Value == size2.Value;
		}

		/// <summary>
		/// Compares two <see cref="ElementSize"/> values.
		/// </summary>
		/// <param name="size1">First value.</param>
		/// <param name="size2">Second value.</param>
		/// <returns>True if not the same.</returns>
		public static bool operator !=(ElementSize size1, ElementSize size2)
		{
			return !(size1 == size2);
		}

		/// <summary>
		/// Determines whether the specified System.Object is equal to the current element size.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>True if equal.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is ElementSize))
			{
				return false;
			}

			var size = (ElementSize)obj;
			return this == size;
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode()
		{
			// This hash is based on reference identity, while Equals compares values. Two equal
			// sizes may therefore hash differently, which matters in hashed collections.
			return base.GetHashCode();
		}
	}
}
