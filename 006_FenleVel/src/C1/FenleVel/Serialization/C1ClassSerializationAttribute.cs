namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1ClassSerializationAttribute is used to mark class to use serialization off as a default  
	/// using ReflectionSerializer. If defaultSerializationOff is set to True, then without any serialization attribute setting,
	/// class will not be serialized. This can be used to avoid infinite loop serialization when it is a reference to outside parent
	/// and use ReferenceDest style.
	/// C1ClassSerializationAttribute can also be used to mark that class doesn't use type converter for serialization.
	/// If ignoreTypeConverter is set to True, class will not use any type converter to do conversion.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1ClassSerializationAttribute : Attribute
	{
		/// <summary>
		/// The one-argument constructor leaves _ignoreTypeConverter false, so type converters are
		/// still used.
		/// </summary>
		private bool _defaultSerializationOff;
		private bool _ignoreTypeConverter;

		/// <summary>
		/// Initializes a new instance of the C1ClassSerializationAttribute class.
		/// </summary>
		/// <param name="defaultSerializationOff">True to indicate default serialization off, False to indicate default serialization on.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1ClassSerializationAttribute(bool defaultSerializationOff)
		{
			_defaultSerializationOff = defaultSerializationOff;
		}

		/// <summary>
		/// Initializes a new instance of the C1ClassSerializationAttribute class.
		/// </summary>
		/// <param name="defaultSerializationOff">True to indicate default serialization off, False to indicate default serialization on.</param>
		/// <param name="ignoreTypeConverter">True to indicate do not use any type converter for conversion, False to indicate use type converter, if any.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1ClassSerializationAttribute(bool defaultSerializationOff, bool ignoreTypeConverter)
		{
			_defaultSerializationOff = defaultSerializationOff;
			_ignoreTypeConverter = ignoreTypeConverter;
		}

		/// <summary>
		/// Gets serialization default behavior in the marked class. If defaultSerializationOff is true, serialization
		/// won't automatically serialize any property without any serialization attribute marked. If defaultSerializationOff is false, 
		/// serialization will try to serialize all the properties, which will cause infinite loop.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DefaultSerializationOff
		{
			get { return _defaultSerializationOff; }
		}

		/// <summary>
		/// Gets serialization ignoring type converter setting.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IgnoreTypeConverter
		{
			get { return _ignoreTypeConverter; }
		}
	}
}
