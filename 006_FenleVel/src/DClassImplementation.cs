/*
 * Converts a few framework value types to and from the native stream format: a string collection
 * as a count followed by its strings, a version and a font as single strings, and a solid brush as
 * one color. Each class exposes a shared Instance. Each Deserialize builds or fills the object and
 * then registers it under the id it was given, so the read order must mirror the write order field
 * by field.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.FenleVel.Util;

using C1.FenleVel.NativeSerialization;
using C1.FenleVel;
using C1.Util;

	#region class StringCollectionSerializer
	internal class StringCollectionSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
		    StringCollection val = (StringCollection)obj;

			// The count goes first so Deserialize knows how many strings follow; an empty
			// collection writes just 0.
			ser.WriteInt(val.Count);
			for(int i = 0; i < val.Count; i++)
				ser.WriteString(val[i]);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			// When no target is supplied a new collection is made; a supplied one is cleared and
			// refilled, so its earlier contents are dropped.
			if (tmp == null)
				tmp = new StringCollection();

			StringCollection val = (StringCollection)tmp;

			int cnt = deser.ReadInt();
			val.Clear();
			
			for(int i = 0; i < cnt; i++)
				val.Add(deser.ReadString());
			
			deser.Context.m_RegisterObject(id, tmp);
		}
		public static readonly StringCollectionSerializer Instance = new StringCollectionSerializer();

	}
	#endregion

	#region class VersionSerializer
	internal class VersionSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			Version val = (Version)obj;

			ser.WriteString(obj.ToString());
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			string val = deser.ReadString();
			tmp = new Version(val);

			deser.Context.m_RegisterObject(id, tmp);
		}

    public static readonly VersionSerializer Instance = new VersionSerializer();
	}
	#endregion

	#region class FontSerializer
	internal class FontSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			Font f = (Font)obj;
            
			// The font goes through its type converter with the invariant culture, so the string
			// is parsed the same way on read whatever the current culture is.
			string fc = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(
				null, System.Globalization.CultureInfo.InvariantCulture, f);
			ser.WriteString(fc);
		}
		
		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			tmp = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(
				null, System.Globalization.CultureInfo.InvariantCulture, deser.ReadString());
			deser.Context.m_RegisterObject(id, tmp);
		}

    public static readonly FontSerializer Instance = new FontSerializer();

  }
	#endregion

	#region class SolidBrushSerializer

	internal class SolidBrushSerializer : CustomSerializer
	{
		public override void Serialize(NativeWriter ser, object obj, bool exceptionOnError)
		{
			SolidBrush sb = (SolidBrush)obj;

			ser.WriteColor(sb.Color);
		}

		public override void Deserialize(NativeReader deser, Type type, int id, ref object tmp)
		{
			Color c = deser.ReadColor();
			tmp = new SolidBrush(c);

			deser.Context.m_RegisterObject(id, tmp);
		}
    public static readonly SolidBrushSerializer Instance = new SolidBrushSerializer();

  }
	#endregion
