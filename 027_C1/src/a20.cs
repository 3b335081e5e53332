/*
 * Sets out the shared base for the value serializers and the tagged stream readers and writers.
 * ValueSerializer is an abstract pair of operations: one writes a value to a NativeWriter, the
 * other reads a value from a NativeReader. TaggedStreamBase holds the underlying stream along with
 * a SerializationContext that can be replaced, and it gives derived classes three groups of
 * integer constants. The Kind constants run from 1 to 54, except 17. The AltKind constants run
 * from 1 to 5, and the CodeKind constants from 1 to 14.
 */
using System;

internal abstract class ValueSerializer
{
	public abstract void WriteValue(NativeWriter writer, object value, bool flag);
	/// <summary>
	/// The value comes back through a ref parameter, so an implementation can either fill in the
	/// object it was given or replace it.
	/// </summary>
	public abstract void ReadValue(NativeReader reader, Type type, int code, ref object value);
	protected ValueSerializer()
	{
	}
}
internal abstract class TaggedStreamBase : IDisposable
{
	/// <summary>
	/// The three constant groups share the same numbers; 1 to 5, for example, appears in all of
	/// them. A stored number therefore means something only together with the group it was written
	/// for.
	/// </summary>
	protected const int Kind1 = 1;
	protected const int Kind2 = 2;
	protected const int Kind3 = 3;
	protected const int Kind4 = 4;
	protected const int Kind5 = 5;
	protected const int Kind6 = 6;
	protected const int Kind7 = 7;
	protected const int Kind8 = 8;
	protected const int Kind9 = 9;
	protected const int Kind10 = 10;
	protected const int Kind11 = 11;
	protected const int Kind12 = 12;
	protected const int Kind13 = 13;
	protected const int Kind14 = 14;
	protected const int Kind15 = 15;
	protected const int Kind16 = 16;
	protected const int Kind18 = 18;
	protected const int Kind19 = 19;
	protected const int Kind20 = 20;
	protected const int Kind21 = 21;
	protected const int Kind22 = 22;
	protected const int Kind23 = 23;
	protected const int Kind24 = 24;
	protected const int Kind25 = 25;
	protected const int Kind26 = 26;
	protected const int Kind27 = 27;
	protected const int Kind28 = 28;
	protected const int Kind29 = 29;
	protected const int Kind30 = 30;
	protected const int Kind31 = 31;
	protected const int Kind32 = 32;
	protected const int Kind33 = 33;
	protected const int Kind34 = 34;
	protected const int Kind35 = 35;
	protected const int Kind36 = 36;
	protected const int Kind37 = 37;
	protected const int Kind38 = 38;
	protected const int Kind39 = 39;
	protected const int Kind40 = 40;
	protected const int Kind41 = 41;
	protected const int Kind42 = 42;
	protected const int Kind43 = 43;
	protected const int Kind44 = 44;
	protected const int Kind45 = 45;
	protected const int Kind46 = 46;
	protected const int Kind47 = 47;
	protected const int Kind48 = 48;
	protected const int Kind49 = 49;
	protected const int Kind50 = 50;
	protected const int Kind51 = 51;
	protected const int Kind52 = 52;
	protected const int Kind53 = 53;
	protected const int Kind54 = 54;
	protected const int AltKind1 = 1;
	protected const int AltKind2 = 2;
	protected const int AltKind3 = 3;
	protected const int AltKind4 = 4;
	protected const int AltKind5 = 5;
	protected const int CodeKind1 = 1;
	protected const int CodeKind2 = 2;
	protected const int CodeKind3 = 3;
	protected const int CodeKind4 = 4;
	protected const int CodeKind5 = 5;
	protected const int CodeKind6 = 6;
	protected const int CodeKind7 = 7;
	protected const int CodeKind8 = 8;
	protected const int CodeKind9 = 9;
	protected const int CodeKind10 = 10;
	protected const int CodeKind11 = 11;
	protected const int CodeKind12 = 12;
	protected const int CodeKind13 = 13;
	protected const int CodeKind14 = 14;
	private System.IO.Stream stream;
	private SerializationContext context;
	/// <summary>
	/// The stream is stored exactly as passed in, with no null check, so a null stream only causes
	/// trouble later, when a derived class uses BaseStream.
	/// </summary>
	public TaggedStreamBase(System.IO.Stream stream)
	{
		this.stream = stream;
	}
	/// <summary>
	/// Nothing happens on disposal, so the base stream stays open and the caller still owns it,
	/// unless a derived class overrides this method.
	/// </summary>
	public virtual void Dispose()
	{
	}
	public System.IO.Stream BaseStream
	{
		get
		{
			return this.stream;
		}
	}
	/// <summary>
	/// Context stays null until it is set, and it can be swapped at any time between reads or
	/// writes.
	/// </summary>
	public SerializationContext Context
	{
		get
		{
			return this.context;
		}
		set
		{
			this.context = value;
		}
	}
}
