using System;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Localization;
using System.ComponentModel;

namespace C1.FenleVel
{
	/// <summary>
	/// Item of the PageNumbering collection. Holds information about the change of page numbering.
	/// </summary>
	[TypeConverter(typeof(PageNumberingChange.TypeConverter))]
	public class PageNumberingChange : IC1NativeSerializable
	{
		private PageNumberingChangeModeEnum _mode;
		private int _value;

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int FormatVersion = 1;

		internal PageNumberingChange()
		{
		}

		/// <summary>
		/// Initializes an instance of PageNumberingChange.
		/// </summary>
		/// <param name="mode">Mode to apply.</param>
		/// <param name="value">Value of the given mode.</param>
		public PageNumberingChange(PageNumberingChangeModeEnum mode, int value)
		{
			_mode = mode;
			_value = value;
		}

		internal virtual void NS_Serialize(NativeWriter ctx)
		{
			// The mode is written as a long and the value as an int. NS_Deserialize must read them
			// in the same order and with the same widths.
			ctx.WriteLong((int)_mode);
			ctx.WriteInt(_value);
		}

		internal virtual void NS_Deserialize(NativeReader ctx)
		{
			_mode = (PageNumberingChangeModeEnum)(int)ctx.ReadLong();
			_value = ctx.ReadInt();
			// Skips any remaining data in the block, so entries written with extra trailing fields
			// still load.
			ctx.SkipBlock(); 
		}

		/// <summary>
		/// Calculates the current page number based on the page number before the continue point reached.
		/// </summary>
		/// <param name="curPageNo">The current page number.</param>
		/// <returns>Calculated page number (the current page number changed according to the mode and the value).</returns>
		public int GetPageNo(int curPageNo)
		{
			// For example, SetValue 5 always returns 5, and Increment 2 turns page 7 into 9. Any
			// other mode leaves the number unchanged.
			switch (_mode)
			{
				case PageNumberingChangeModeEnum.SetValue:
					return _value;
				case PageNumberingChangeModeEnum.Increment:
					return curPageNo + _value;
			}
			return curPageNo;
		}

		public override string ToString()
		{
			// The output uses the enum name, for example "Increment,2", which Parse accepts back.
			return string.Format("{0},{1}", _mode, _value); 
		}

		public static PageNumberingChange Parse(string s, bool throwException)
		{
			// Exactly one comma is required. The mode must be an enum name or number with matching
			// case, and the value must parse under the current culture. A null s throws
			// NullReferenceException before either check.
			string[] parts = s.Split(',');
			if (parts.Length != 2)
			{
				if (throwException)
				{
					throw new Exception(string.Format(Strings.InvalidString, s, typeof(PageNumberingChange).Name));
				}
				return null;
			}
			try
			{
				PageNumberingChangeModeEnum mode = (PageNumberingChangeModeEnum)(Enum.Parse(typeof(PageNumberingChangeModeEnum), parts[0]));
				int value = int.Parse(parts[1], null);
				return new PageNumberingChange(mode, value);
			}
			catch
			{
				if (throwException)
				{
					throw new Exception(string.Format(Strings.InvalidString, s, typeof(PageNumberingChange).Name));
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the mode to apply.
		/// </summary>
		public PageNumberingChangeModeEnum Mode
		{
			get
			{
				return _mode;
			}
		}
		
		/// <summary>
		/// Gets the value of the given mode.
		/// </summary>
		public int Value
		{
			get
			{
				return _value;
			}
		}
		
		#region IC1NativeSerializable Members

		void IC1NativeSerializable.Serialize(NativeWriter ctx)
		{
			NS_Serialize(ctx);
		}

		void IC1NativeSerializable.Deserialize(NativeReader ctx)
		{
			NS_Deserialize(ctx);
		}

		#endregion

		public class TypeConverter : TypeConverterBase
		{
			protected override object ObjFromString(ITypeDescriptorContext context, string str)
			{
				// Invalid text throws, so the designer reports the error rather than receiving
				// null.
				return PageNumberingChange.Parse(str, true);
			}

			protected override string StringFromObj(ITypeDescriptorContext context, object o)
			{
				if (o != null)
				{
					return o.ToString();
				}
				return string.Empty;
			}
		}
	}
}
