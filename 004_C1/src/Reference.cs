/*
 * Defines formula tokens that render as a name, optionally followed by a parenthesized argument
 * list: shared-formula and table markers that hold a row and a column, natural-formula and sheet
 * markers shown as "?", and an attribute token whose flag byte selects its form. ExpressionNode
 * supplies the common text building and walks children in index order, unlike the binary
 * operators. The row, column, flag and data values sit behind properties such as Children and
 * ChildrenSize, which hide the base members of those names with new types. Read and Write handle
 * each payload after the base token's bytes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using C1.Excel;
using C1.Excel.Tokens;

#region Abstract Class ReferenceToken

internal abstract class ExpressionNode : ExpressionToken
{
	#region Constructors

	public ExpressionNode(C1XLBook book)
		: base(book)
	{
	}

	#endregion

	#region Properties

	public override bool IsGroup
	{
		get { return true; }
	}

	public override int MaxOperands
	{
		get { return 0; }
	}

	public override int MinOperands
	{
		get { return 0; }
	}

	public override String Text
	{
		get
		{
			Int32 count = Children.Count;
			// Children are appended in index order, each with trailing spaces trimmed: a SUM name
			// with children "A1 " and "B1" yields SUM(A1,B1). With no children only the name is
			// returned.
			StringBuilder sb = new StringBuilder(ToString());

			if (count == 1 && this is AttributeToken && (((AttributeToken)this).Children & AttrType.Assign) != 0)
				return string.Format(";{0}", Children[0].Text);

			if (count > 0)
			{
				sb.Append('(');
				for (Int32 i = 0; i < count; i++)
				{
					if (i > 0)
						sb.Append(',');
					sb.Append(Children[i].Text.TrimEnd());
				}
				sb.Append(')');
			}
			return sb.ToString();
		}
	}
	#endregion

	#region Methods

	public override String Compose(string[] param)
	{
		// Works like Text but on rendered strings. param must be non-null, and an empty array
		// returns the name alone.
		StringBuilder sb = new StringBuilder(ToString());

		if (param.Length == 1 && this is AttributeToken && (((AttributeToken)this).Children & AttrType.Assign) != 0)
			return string.Format(";{0}", param[0]);

		if (param.Length != 0)
		{
			sb.Append('(');
			for (Int32 i = 0; i < param.Length; i++)
			{
				if (i > 0)
					sb.Append(',');
				sb.Append(param[i].TrimEnd());
			}
			sb.Append(')');
		}
		return sb.ToString();
	}
	#endregion
}

#endregion

#region Exp

internal class SharedFormulaToken : ExpressionNode
{
	#region Fields

	/// <summary>
	/// Stored as 16-bit unsigned values, so only 0 to 65535 round-trip; Size 5 is one byte more
	/// than these two fields.
	/// </summary>
	private Int32 m_iRow;
	private Int32 m_iCol;

	#endregion

	#region Constructors

	public SharedFormulaToken(C1XLBook book)
		: base(book)
	{
	}
	#endregion
	#region Properties

	public new Int32 Children
	{
		get { return m_iRow; }
		set { m_iRow = value; }
	}

	public new Int32 ChildrenSize
	{
		get { return m_iCol; }
		set { m_iCol = value; }
	}
	#endregion

	#region Methods

	public override Int32 Size
	{
		get { return 5; }
	}

	public override TokenType Kind
	{
		get { return TokenType.Exp; }
	}

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);

		m_iRow = reader.ReadUInt16();
		m_iCol = reader.ReadUInt16();
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);

		writer.Write((UInt16)m_iRow);
		writer.Write((UInt16)m_iCol);
	}

	public override string ToString()
	{
		// The row is shown plus one, so a stored row of 0 prints as 1 after the column letters.
		return "Shared " + CellReference.ToColumnLetters(m_iCol) + (m_iRow + 1);
	}

	internal override void OnRowsInserted(XLSheet ws, int first, int delta)
	{
		// A null sheet, a negative first index or a zero delta changes nothing. Otherwise the row
		// moves only when the change starts at or before it: with row 5, first 3 and delta 2 it
		// becomes 7, while first 6 leaves it at 5.
		if (ws == null || first < 0 || delta == 0) return;

		if (first <= m_iRow)
			m_iRow += delta;
	}

	internal override void OnColumnsInserted(XLSheet ws, int first, int delta)
	{
		if (ws == null || first < 0 || delta == 0) return;

		if (first <= m_iCol)
			m_iCol += delta;
	}
	#endregion
}

#endregion

#region Tbl

internal class TableToken : ExpressionNode
{
	#region Fields

	/// <summary>
	/// Uses the same row and column layout as the shared-formula token, but does not react to
	/// inserted rows or columns.
	/// </summary>
	private Int32 m_iRow;
	private Int32 m_iCol;

	#endregion

	#region Constructors

	public TableToken(C1XLBook book)
		: base(book)
	{
	}

	#endregion

	#region Properties

	public new Int32 Children
	{
		get { return m_iRow; }
		set { m_iRow = value; }
	}

	public new Int32 ChildrenSize
	{
		get { return m_iCol; }
		set { m_iCol = value; }
	}
	#endregion

	#region Methods

	public override TokenType Kind
	{
		get { return TokenType.Tbl; }
	}

	public override Int32 Size
	{
		get { return 5; }
	}

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);
		m_iRow = reader.ReadUInt16();
		m_iCol = reader.ReadUInt16();
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);
		writer.Write((UInt16)m_iRow);
		writer.Write((UInt16)m_iCol);
	}

	public override string ToString()
	{
		return "Table " + CellReference.ToColumnLetters(m_iCol) + (m_iRow + 1);
	}

	#endregion
}

#endregion

#region NatFmla

internal class NaturalFormulaToken : ExpressionNode
{
	#region Constructors

	public NaturalFormulaToken(C1XLBook book)
		: base(book)
	{
	}

	#endregion
	#region Overriden Methods

	public override TokenType Kind
	{
		get { return TokenType.NatFmla; }
	}
	#endregion
	#region Overrides
	public override string ToString()
	{
		return "?";
	}
	#endregion

}

#endregion

#region Attr

internal class AttributeToken : ExpressionNode
{
	#region Fields

	/// <summary>
	/// Flags that select the attribute form. Most members test single bits, but Format requires an
	/// exact match with AttrType.Space.
	/// </summary>
	private AttrType _aType;
	/// <summary>
	/// Data word. For Choose it is one less than the number of entries in Book; for spaces it holds
	/// the type in the low byte and the count in the high byte.
	/// </summary>
	private Int32 _iData;
	private List<FormulaToken> m_arrAdds;
	private List<Int32> m_DpAry;
	private Int32 m_ExcelIndex = -1;

	#endregion

	#region Constructors

	public AttributeToken(C1XLBook book)
		: base(book)
	{
	}

	public AttributeToken(C1XLBook book, AttrType attrType, int data)
		: base(book)
	{
		this.Children = attrType;
		this.ChildrenSize = data;
	}

	public AttributeToken(C1XLBook book, SpaceType type, Int32 cch)
		: base(book)
	{
		this.Children = AttrType.Space;
		// Type 1 with count 3 gives 0x0301. The mask drops counts above 255, so a count of 256
		// leaves a high byte of 0.
		this.ChildrenSize = ((((Byte)type) | (cch << 8)) & 0xFFFF);
	}

	#endregion

	#region Properties

	public new AttrType Children
	{
		get { return _aType; }
		set { _aType = value; }
	}

	public new Int32 ChildrenSize
	{
		get { return _iData; }
		set { _iData = value; }
	}

	internal new Int32 ValueClass
	{
		get { return m_ExcelIndex; }
		set { m_ExcelIndex = value; }
	}

	public new List<Int32> Book
	{
		get
		{
			// The list exists only while the Choose bit is set and is created on first use. For
			// any other form the getter returns null, so callers must check the flag first.
			if ((_aType & AttrType.Choose) != 0)
			{
				if (m_DpAry == null)
					m_DpAry = new List<Int32>();
				return m_DpAry;
			}
			else
				return null;
		}
	}

	public new List<FormulaToken> EncodedHeader
	{
		get
		{
			if ((_aType & AttrType.Choose) != 0)
			{
				if (m_arrAdds == null)
					m_arrAdds = new List<FormulaToken>();
				return m_arrAdds;
			}
			else
				return null;
		}
	}
	internal new Int32 Format
	{
		// Only a token whose flags are exactly Space exposes the count, so data 0x0301 gives 3.
		// The setter keeps the low type byte and does nothing for other forms.
		get { return _aType == AttrType.Space ? (_iData >> 8) : 0; }
		set { if (_aType == AttrType.Space) _iData = (value << 8) | (_iData & 0xFF); }
	}

	internal new SpaceType IsGroup
	{
		get { return (SpaceType)(Byte)(_iData & 0xFF); }
		set { _iData = (Byte)value | (_iData & 0xFF00); }
	}
	#endregion

	#region Implementation

	public override Int32 Size
	{
		// A Choose token adds two bytes for each of ChildrenSize + 1 entries, so a ChildrenSize of
		// 3 gives 4 + 8 = 12.
		get { return ((_aType & AttrType.Choose) != 0 ? 4 + 2 * (ChildrenSize + 1) : 4); }
	}

	public override TokenType Kind
	{
		get { return TokenType.Attr; }
	}

	public override void Read(BinaryReader reader)
	{
		base.Read(reader);
		// The flags must be set before the loop below, because Book returns a list only once the
		// Choose bit is present. A negative data word makes the loop read no entries, and entries
		// are appended to whatever Book already holds.
		Children = (AttrType)reader.ReadByte();
		ChildrenSize = reader.ReadInt16();

		if ((_aType & AttrType.Choose) != 0)
		{
			for (Int32 i = 0; i <= ChildrenSize; i++)
				Book.Add(reader.ReadUInt16());
		}
	}

	public override void Write(BinaryWriter writer)
	{
		base.Write(writer);
		writer.Write((Byte)Children);
		writer.Write((Int16)ChildrenSize);

		if ((_aType & AttrType.Choose) != 0)
		{
			// Writes Book.Count entries while Size assumes ChildrenSize + 1, so the two must agree
			// for the written length to match Size.
			for (Int32 i = 0; i < Book.Count; i++)
				writer.Write((UInt16)Book[i]);
		}
	}

	public override Int32 MaxOperands
	{
		get
		{
			// The first set flag in this order decides the limit. Sum accepts up to 9 operands,
			// and a token with none of these flags falls back to the base value of zero.
			if ((_aType & AttrType.Semi) != 0)
				return 0;
			if ((_aType & AttrType.Goto) != 0)
				return 1;
			if ((_aType & AttrType.Choose) != 0)
				return 0;
			if ((_aType & AttrType.Assign) != 0)
				return 1;
			if ((_aType & AttrType.Sum) != 0)
				return 9;
			if ((_aType & AttrType.Baxcel) != 0)
				return 0;
			if ((_aType & AttrType.Space) != 0)
				return 0;
			return base.MaxOperands;
		}
	}

	public override String Text
	{
		// Always throws a FormatException naming the Kind; text for attribute tokens is built with
		// Compose.
		get { throw new System.FormatException(Kind.ToString()); }
	}

	public override String ToString()
	{
		// The names of all set flags are concatenated, so Goto plus Space gives "IF "; Semi and
		// Assign contribute nothing.
		StringBuilder sb = new StringBuilder();

		if ((_aType & AttrType.Semi) != 0)
			sb.Append(string.Empty);
		if ((_aType & AttrType.Goto) != 0)
			sb.Append("IF");
		if ((_aType & AttrType.Choose) != 0)
			sb.Append("CHOOSE");
		if ((_aType & AttrType.Assign) != 0)
			sb.Append(string.Empty);
		if ((_aType & AttrType.Sum) != 0)
			sb.Append("SUM");
		if ((_aType & AttrType.Baxcel) != 0)
			sb.Append("ATTR(baxcel)");
		if ((_aType & AttrType.Space) != 0)
			sb.Append(' ');

		return sb.ToString();
	}

	public override String Compose(string[] param)
	{
		if ((_aType & AttrType.Semi) != 0)
			return string.Empty;
		// A single argument beginning with SPECIAL is renamed to IF and every GOTO in it is
		// removed, so SPECIAL(A1,1,2) becomes IF(A1,1,2). A Goto without such an argument falls
		// through to the checks below.
		if ((_aType & AttrType.Goto) != 0 && param.Length == 1 && param[0].StartsWith("SPECIAL"))
			return param[0].Replace("SPECIAL", "IF").Replace("GOTO", string.Empty);
		if ((_aType & AttrType.Choose) != 0)
			return string.Empty;
		if ((_aType & AttrType.Assign) != 0 && param.Length == 1)
			return param[0];
		// SUM goes through the base, so one argument A1:A3 gives SUM(A1:A3).
		if ((_aType & AttrType.Sum) != 0)
			return base.Compose(param);
		// Each argument gets exactly one leading space, whatever count the high byte holds, so
		// {"A1"} gives " A1".
		if ((_aType & AttrType.Space) != 0)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < param.Length; i++)
			{
				sb.Append(' ');
				sb.Append(param[i]);
			}
			return sb.ToString();
		}
		return base.Compose(param);
	}
	#endregion
}

#endregion

#region Sheet
internal class SheetToken : ExpressionNode
{
	#region Constructors

	public SheetToken(C1XLBook book)
		: base(book)
	{
	}

	#endregion

	#region Overriden TokenBase methods

	public override TokenType Kind
	{
		get { return TokenType.Sheet; }
	}
	#endregion
	#region Overrides
	public override string ToString()
	{
		return "?";
	}
	#endregion
}
#endregion
#region End Sheet
internal class EndSheetToken : ExpressionNode
{
	#region Constructors

	public EndSheetToken(C1XLBook book)
		: base(book)
	{
	}

	#endregion

	#region Overriden TokenBase methods

	public override TokenType Kind
	{
		get { return TokenType.EndSheet; }
	}
	#endregion
	#region Overrides
	public override string ToString()
	{
		return "?";
	}
	#endregion
}
#endregion
