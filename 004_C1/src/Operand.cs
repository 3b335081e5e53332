/*
 * Models the constant operand tokens of a formula: a missing argument, a string, an error code, a
 * boolean, a 16-bit integer and a double. Each class reports its Kind and a byte Size, reads and
 * writes its payload right after the base token's own Read or Write, and renders itself with
 * ToString. In every class with a payload, Size is one byte more than what its own Write emits, so
 * the two must change together. Each value is exposed through a Children property that hides the
 * base member of that name with a typed one.
 */
using System;
using System.Text;
using System.Globalization;
using System.IO;

using C1.Excel;
using C1.Excel.Tokens;

#region Abstract Class OperandToken

internal abstract class Operand : FormulaToken
{
	#region Constructors

	public Operand(C1XLBook wb)
		: base(wb)
	{
	}

	#endregion

	#region Properties

	public override bool IsGroup
	{
		get { return true; }
	}

	#endregion
}

#endregion

#region MissArg

/// <summary>
/// Carries no payload of its own and keeps the inherited Size, Read and Write; ToString yields a
/// single space.
/// </summary>
internal class MissingArgument : Operand
{
	#region Constructors

	public MissingArgument(C1XLBook wb)
		: base(wb)
	{
	}

	#endregion

	#region Properties

	public override TokenType Kind
	{
		get { return TokenType.MissArg; }
	}

	#endregion

	#region Methods

	public override string ToString()
	{
		return " ";
	}

	#endregion
}

#endregion

#region Str

internal class StringOperand : Operand
{
	#region Fields

	/// <summary>
	/// Commas are held as '\0' characters: setting "a,b" stores "a\0b", and reading Children turns
	/// it back into "a,b". A null string reads back as empty, so Size and Write never see null.
	/// </summary>
	private String m_str;

	#endregion

	#region Constructors

	public StringOperand(C1XLBook wb)
		: base(wb)
	{
	}

	public StringOperand(C1XLBook wb, String value)
		: base(wb)
	{
		m_str = value;
	}

	#endregion

	#region Properties

	public new String Children
	{
		get 
		{
			return (m_str != null ? m_str.Replace('\0', ',') : String.Empty); 
		}
		set 
		{ 
			m_str = (value != null ? value.Replace(',', '\0') : null); 
		}
	}

	public override Int32 Size
	{
		get 
		{ 
			String val = Children;
			// Only the first 255 characters count, matching the one-byte length that Write emits;
			// "abc" gives 3 + 3 = 6 and "é" gives 2 + 3 = 5.
			val = val.Substring(0, Math.Min(val.Length, 0xFF));
			bool bIsUnicode = _IsUnicode(val);
			return ((val.Length * (bIsUnicode ? 2 : 1)) + /* for header, size = 2, flag = 1 */3);
		}
	}

	public override TokenType Kind
	{
		get { return TokenType.Str; }
	}

	#endregion

	#region Methods

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);

		Int32 count = reader.ReadByte();
		bool bIsUnicode = (reader.ReadByte() & 0x01) != 0;

		// A flagged string takes two bytes per character. With a count of zero nothing is read and
		// m_str keeps its previous value, which is null for a fresh token.
		byte[] buffer = new byte[bIsUnicode ? 2*count : count];
		reader.Read(buffer, 0/*index*/, buffer.Length);
		if (count == 0) return;

		// Compressed text is decoded one byte per character with code page 28591, and the result
		// goes straight into m_str without the comma swap done by the Children setter.
		Encoding encoding = (bIsUnicode ? Encoding.Unicode : Encoding.GetEncoding(28591));
		using (MemoryStream stream = new MemoryStream(buffer))
		using (StreamReader reader1 = new StreamReader(stream, encoding))
		{
			m_str = reader1.ReadToEnd();
		}
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);

		String val = Children;
		Int32 count = val.Length;
		val = val.Substring(0, Math.Min(count, 0xFF));
		count = val.Length;
		bool bIsUnicode = _IsUnicode(val);

		// The length and flag bytes are written even for an empty string, which then has no
		// character bytes.
		writer.Write((byte)count);
		writer.Write((byte)(bIsUnicode ? 1 : 0));

		if (count == 0) return;

		// Encoding.Unicode makes the StreamWriter emit a two-byte byte order mark first, so the
		// buffer has two spare bytes and the write below skips them; "é" fills four bytes and only
		// bytes 2 and 3 are written. ASCII adds no mark, and because any character above 0x7F
		// forces the Unicode path, ASCII only receives characters it can encode.
		byte[] buffer = new byte[bIsUnicode ? 2 + 2 * count : count];
		Encoding encoding = bIsUnicode ? Encoding.Unicode : Encoding.ASCII;
		using (MemoryStream stream = new MemoryStream(buffer))
		using (StreamWriter writer1 = new StreamWriter(stream, encoding))
		{
			writer1.Write(val);	
		}
		writer.Write(buffer, bIsUnicode ? 2 : 0, (bIsUnicode ? 2 * count : count));

	}

	public override string ToString()
	{
		return "\"" + Children + "\"";
	}

	/// <summary>
	/// Returns true as soon as one character is above 0x7F, which switches the whole string to two
	/// bytes per character.
	/// </summary>
	private static bool _IsUnicode(string val)
	{
		for (int i = 0; i < val.Length; i++)
		{
			if (val[i] > 0x7F)
				return true;
		}
		return false;
	}
	#endregion
}

#endregion

#region ERRTYPE

internal class ErrorOperand : Operand
{
	#region Fields

	/// <summary>
	/// Raw error code byte; ToString turns it into text through XLCell.ErrorFromCode.
	/// </summary>
	private Byte m_value;

	#endregion

	#region Constructors

	public ErrorOperand(C1XLBook wb)
		: base(wb)
	{
	}

	public ErrorOperand(C1XLBook wb, Byte value)
		: base(wb)
	{
		m_value = value;
	}

	#endregion

	#region Properties

	public new Byte Children
	{
		get { return m_value; }
		set { m_value = value; }
	}

	public override Int32 Size
	{
		get { return 2; }
	}

	public override TokenType Kind
	{
		get { return TokenType.Err; }
	}

	#endregion

	#region Methods

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);

		m_value = reader.ReadByte();
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);
		writer.Write(m_value);
	}

	public override String ToString()
	{
		return XLCell.ErrorFromCode(m_value).Message;
	}

	#endregion
}

#endregion

#region Bool

internal class BoolOperand : Operand
{
	#region Fields

	private Boolean m_value;

	#endregion

	#region Constructors

	public BoolOperand(C1XLBook wb)
		: base(wb)
	{
	}

	public BoolOperand(C1XLBook wb, Boolean value)
		: base(wb)
	{
		m_value = value;
	}

	#endregion

	#region Properties

	public new Boolean Children
	{
		get { return m_value; }
		set { m_value = value; }
	}

	public override Int32 Size
	{
		get { return 2; }
	}

	public override TokenType Kind
	{
		get { return TokenType.Bool; }
	}

	#endregion

	#region Methods

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);

		// ReadBoolean takes one byte and treats any nonzero value as true; Write emits a single
		// byte of 1 or 0.
		m_value = reader.ReadBoolean();
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);
		writer.Write(m_value);
	}

	public override string ToString()
	{
		return (m_value ? "TRUE" : "FALSE");
	}

	#endregion
}

#endregion

#region Int

internal class IntOperand : Operand
{
	#region Fields

	private Int32 m_value;

	#endregion

	#region Constructors

	public IntOperand(C1XLBook wb)
		: base(wb)
	{
	}

	public IntOperand(C1XLBook wb, Int32 value)
		: base(wb)
	{
		m_value = value;
	}

	#endregion

	#region Properties

	public new Int32 Children
	{
		get { return m_value; }
		set { m_value = value; }
	}

	public override Int32 Size
	{
		get { return 3; }
	}

	public override TokenType Kind
	{
		get { return TokenType.Int; }
	}

	#endregion

	#region Methods

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);
		// The payload is 16 bits, so values outside the UInt16 range do not survive a write and
		// read.
		m_value = reader.ReadUInt16();
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);
		// The cast keeps the low 16 bits, so 40000 is written as -25536 and read back as 40000,
		// while -1 comes back as 65535.
		writer.Write((Int16)m_value);
	}

	public override String ToString()
	{
		return m_value.ToString();
	}

	#endregion
}

#endregion

#region Num

internal class NumberOperand : Operand
{
	#region Fields

	private Double m_value;

	#endregion

	#region Constructors

	public NumberOperand(C1XLBook wb)
		: base(wb)
	{
	}

	public NumberOperand(C1XLBook wb, Double value)
		: base(wb)
	{
		m_value = value;
	}

	#endregion

	#region Properties

	public new Double Children
	{
		get { return m_value; }
		set { m_value = value; }
	}

	public override Int32 Size
	{
		get { return 9; }
	}

	public override TokenType Kind
	{
		get { return TokenType.Num; }
	}

	#endregion

	#region Methods

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);
		m_value = reader.ReadDouble();
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);
		writer.Write(m_value);
	}

	public override String ToString()
	{
		// G15 with the invariant culture gives at most 15 significant digits and always a '.'
		// separator, so 0.1 + 0.2 prints as 0.3.
		return m_value.ToString("G15",CultureInfo.InvariantCulture);
	}

	#endregion
}

#endregion
