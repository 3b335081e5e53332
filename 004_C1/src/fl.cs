using System;
using System.IO;
using System.Collections.Generic;
using C1.Excel;
using C1.Excel.Tokens;

/// <summary>
/// Base class for all objects that represent a single token in a formula.
/// </summary>
internal abstract class FormulaToken
{
  #region object model

  /// <summary>
  /// Constructs an instance of this class.
  /// </summary>
  public FormulaToken(C1XLBook workbook)
  {
    _owner = workbook;
    _tokenClass = ReferenceClass.Value;

    _children = new List<FormulaToken>();
  }

  /// <summary>
  /// Gets an instance of <see cref="C1.Excel.Tokens.TokenType"/> describing the token.
  /// </summary>
  abstract public TokenType Kind { get; }

  /// <summary>
  /// Gets a string combining all tokens in this token in its readable form.
  /// </summary>
  virtual public string Text
  {
    get { return ToString(); }
  }

  /// <summary>
  /// Gets the total number of bytes that this token will occupy once it is written to the stream.
  /// </summary>
  virtual public int Size
  {
    get { return 1; }
  }

  /// <summary>
  /// Gets <see langword="true" /> if this token groups its operands.
  /// </summary>
  virtual public bool IsGroup
  {
    get { return false; }
  }

  /// <summary>
  /// Gets the list of children tokens.
  /// </summary>
  public List<FormulaToken> Children
  {
    get { return _children; }
  }

  /// <summary>Calculates the number of tokens below this token.</summary>
  public int ChildrenSize
  {
    // This counts every descendant, not just the direct children. A token with one child that has
    // two leaves gives 3.
    get
    {
      int i = 0;

      foreach (var child in Children)
      {
        i += child.ChildrenSize;
        i++;
      }

      return i;
    }
  }

  /// <summary>
  /// Gets the `C1XLBook` instance that the formula belongs to.
  /// </summary>
  public C1XLBook Book
  {
    get { return _owner; }
  }

  /// <summary>
  /// Gets or sets a <see cref="ReferenceClass"/> value describing the class of the token.
  /// </summary>
  public ReferenceClass ValueClass
  {
    get
    {
      return _tokenClass;
    }
    set
    {
      if (_tokenClass != value)
      {
        _tokenClass = value;
      }
    }
  }

  #endregion object model

  #region reading, writing, managing

  /// <summary>
  /// Creates a clone of this token for a given workbook.
  /// </summary>
  public FormulaToken CloneFor(C1XLBook newOwner)
  {
    // This is a shallow copy, so the clone shares its Children list with the original token.
    FormulaToken t = (FormulaToken)MemberwiseClone();
    t._owner = newOwner;
    return t;
  }

  /// <summary>
  /// Reads a parsed token from a given stream.
  /// </summary>
  /// <param name="stm">The reader positioned at the token.</param>
  /// <param name="owner">The book that the formula belongs to.</param>
  /// <returns>The token read, or null if the token type is not supported.</returns>
  static public FormulaToken ReadToken(BinaryReader stm, C1XLBook owner)
  {
    FormulaToken result = null;

    byte token = stm.ReadByte();

    // The top bits of the id byte carry the reference class, and the remaining bits carry the
    // token type.
    ReferenceClass tokenClass = (ReferenceClass)(token >> 5);

    // When bit 0x40 is set, bit 0x20 is forced on before masking to 6 bits. This makes the two
    // class variants of an id map to one TokenType.
    TokenType tokenType = (TokenType)(((token & 0x40) != 0 ?
      ((uint)token | 0x20u) : token) & 0x3F);

    switch (tokenType)
    {
      case TokenType.No:
        result = new EmptyToken(owner);
        break;

      case TokenType.Exp:
        result = new SharedFormulaToken(owner);
        break;

      case TokenType.Tbl:
        {
          // This 40-byte read has no effect on the result, because the stream position is restored
          // right after it.
          long p = stm.BaseStream.Position;
          byte[] b = new byte[40];
          stm.Read(b, 0, 40);
          stm.BaseStream.Position = p;
          result = new TableToken(owner);
        }
        break;

      case TokenType.Add:
        result = new AddOperator(owner);
        break;

      case TokenType.Sub:
        result = new SubtractOperator(owner);
        break;

      case TokenType.Mul:
        result = new MultiplyOperator(owner);
        break;

      case TokenType.Div:
        result = new DivideOperator(owner);
        break;

      case TokenType.Power:
        result = new PowerOperator(owner);
        break;

      case TokenType.Concat:
        result = new ConcatOperator(owner);
        break;

      case TokenType.LT:
        result = new LessThanOperator(owner);
        break;

      case TokenType.LE:
        result = new LessOrEqualOperator(owner);
        break;

      case TokenType.EQ:
        result = new EqualOperator(owner);
        break;

      case TokenType.GE:
        result = new GreaterOrEqualOperator(owner);
        break;

      case TokenType.GT:
        result = new GreaterThanOperator(owner);
        break;

      case TokenType.NE:
        result = new NotEqualOperator(owner);
        break;

      case TokenType.Isect:
        result = new IntersectOperator(owner);
        break;

      case TokenType.Union:
        result = new UnionOperator(owner);
        break;

      case TokenType.Range:
        result = new RangeOperator(owner);
        break;

      case TokenType.Uplus:
        result = new UnaryPlusToken(owner);
        break;

      case TokenType.Uminus:
        result = new UnaryMinusToken(owner);
        break;

      case TokenType.Percent:
        result = new PercentToken(owner);
        break;

      case TokenType.Paren:
        result = new ParenthesesToken(owner);
        break;

      case TokenType.MissArg:
        result = new MissingArgument(owner);
        break;

      case TokenType.Str:
        result = new StringOperand(owner);
        break;

      case TokenType.NatFmla:
        result = new NaturalFormulaToken(owner);
        break;

      case TokenType.Attr:
        result = new AttributeToken(owner);
        break;

      case TokenType.Sheet:
        result = new SheetToken(owner);
        break;

      case TokenType.EndSheet:
        result = new EndSheetToken(owner);
        break;

      case TokenType.Err:
        result = new ErrorOperand(owner);
        break;

      case TokenType.Bool:
        result = new BoolOperand(owner);
        break;

      case TokenType.Int:
        result = new IntOperand(owner);
        break;

      case TokenType.Num:
        result = new NumberOperand(owner);
        break;

      case TokenType.Array:
        result = new ArrayToken(owner);
        break;

      case TokenType.Func:
        result = new FixedFunctionToken(owner);
        break;

      case TokenType.FuncVar:
        result = new VariableFunctionToken(owner);
        break;

      case TokenType.Name:
        result = new NameToken(owner);
        break;

      case TokenType.Ref:
        result = new ReferenceToken(owner);
        break;

      case TokenType.Area:
        result = new AreaToken(owner);
        break;

      case TokenType.MemArea:
        result = new MemAreaToken(owner);
        break;

      case TokenType.MemErr:
        result = new MemErrToken(owner);
        break;

      case TokenType.MemFunc:
        result = new MemFuncToken(owner);
        break;

      case TokenType.RefErr:
        result = new RefErrToken(owner);
        break;

      case TokenType.AreaErr:
        result = new AreaErrToken(owner);
        break;

      case TokenType.RefN:
        result = new RefNToken(owner);
        break;

      case TokenType.AreaN:
        result = new AreaNToken(owner);
        break;

      case TokenType.MemAreaN:
        result = new MemAreaNToken(owner);
        break;

      case TokenType.NameX:
        result = new NameXToken(owner);
        break;

      case TokenType.Ref3d:
        result = new Ref3dToken(owner);
        break;

      case TokenType.Area3d:
        result = new Area3dToken(owner);
        break;

      case TokenType.RefErr3d:
        result = new Ref3dErrorToken(owner);
        break;

      case TokenType.AreaErr3d:
        result = new Area3dErrorToken(owner);
        break;
    }

    // read the whole token
    if (result != null)
    {
      // ti = token id
      stm.BaseStream.Position--;
      // ValueClass is set here from the header and then set again by SetClass inside Read.
      result.ValueClass = tokenClass;
      result.Read(stm);
    }

    // An id with no matching case returns null, and in that case the stream is left just past the
    // id byte.
    return result;
  }

  /// <summary>
  /// Performs reading the token from a given stream.
  /// </summary>
  virtual public void Read(BinaryReader stm)
  {
    // fTokenClass has been injected into the token id earlier.
    SetClass(stm.ReadByte());
  }

  /// <summary>
  /// Performs writing the token to a given stream.
  /// </summary>
  virtual public void Write(BinaryWriter bw)
  {
    bw.Write(EncodedHeader);
  }

  #endregion reading, writing, managing

  #region implementation

  private C1XLBook _owner;
  private ReferenceClass _tokenClass;

  private List<FormulaToken> _children;

  /// <summary>
  /// Gets the token id combined with the token class.
  /// </summary>
  internal byte EncodedHeader
  {
    // The class goes in the top bits and the kind's low 5 bits in the rest. For example, Reference
    // class 1 shifted by 5 is 0x20, OR'd with the kind.
    get { return (byte)(((byte)ValueClass << 5) | ((byte)Kind & 0x1F)); }
  }

  internal FileFormat Format
  {
    get { return FileFormat.Biff8; }
  }

  /// <summary>
  /// Sets the token class from an XLS style token id.
  /// </summary>
  internal void SetClass(byte btoken)
  {
    // The bits above bit 4 of the id byte hold the token class.
    ValueClass = (ReferenceClass)((byte)(btoken >> 5));
  }

  /// <summary>
  /// Updates the token after a sheet has been inserted.
  /// </summary>
  virtual internal void OnSheetInserted(XLSheet sheet, int delta) { }

  /// <summary>
  /// Updates the token after rows have been inserted.
  /// </summary>
  virtual internal void OnRowsInserted(XLSheet sheet, int index, int delta) { }

  /// <summary>
  /// Updates the token after columns have been inserted.
  /// </summary>
  virtual internal void OnColumnsInserted(XLSheet sheet, int index, int delta) { }

  #endregion implementation
}

/// <summary>
/// The base class for parsed tokens that consume operands.
/// </summary>
internal abstract class ExpressionToken : FormulaToken
{
  public ExpressionToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  public abstract int MaxOperands { get; }

  public abstract int MinOperands { get; }

  public abstract string Compose(string[] args);
}

/// <summary>
/// Base class for unary tokens that append their sign as a prefix to their operand.
/// </summary>
internal abstract class GroupToken : ExpressionToken
{
  public GroupToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  /// <summary>
  /// A group token may have no operand, so EmptyToken is valid with zero children.
  /// </summary>
  public override int MinOperands
  {
    get { return 0; }
  }

  public override int MaxOperands
  {
    get { return 1; }
  }

  public override bool IsGroup
  {
    get { return true; }
  }

  public override string Text
  {
    get
    {
      int childCount = Children.Count;
      // The sign comes first and the operand text follows, so "-" and A1 give -A1.
      var r = new System.Text.StringBuilder(base.Text);

      for (int i = 0; i < childCount; ++i)
      {
        r.Append(Children[i].Text);
      }

      return r.ToString();
    }
  }

  public override string Compose(string[] args)
  {
    System.Text.StringBuilder s = new System.Text.StringBuilder(ToString());
    for (int i = 0; i < args.Length; ++i)
    {
      s.Append(args[i]);
    }

    return s.ToString();
  }
}

/// <summary>
/// Parsed token used to indicate no operation.
/// </summary>
internal class EmptyToken : GroupToken
{
  public EmptyToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  public override TokenType Kind
  {
    get { return TokenType.No; }
  }

  public override string ToString()
  {
    return string.Empty;
  }
}

/// <summary>
/// Parsed token used to indicate the unary plus operator.
/// </summary>
internal class UnaryPlusToken : GroupToken
{
  public UnaryPlusToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  public override TokenType Kind
  {
    get { return TokenType.Uplus; }
  }

  public override string ToString()
  {
    return "+";
  }
}


/// <summary>
/// Parsed token used to indicate the unary minus operator.
/// </summary>
internal class UnaryMinusToken : GroupToken
{
  public UnaryMinusToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  public override TokenType Kind
  {
    get { return TokenType.Uminus; }
  }

  public override string ToString()
  {
    return "-";
  }
}

/// <summary>
/// Parsed token used to indicate the unary percent operator.
/// </summary>
internal class PercentToken : GroupToken
{
  public PercentToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  public override TokenType Kind
  {
    get { return TokenType.Percent; }
  }

  public override string Text
  {
    get
    {
      int childCount = Children.Count;
      // Percent and parentheses require exactly one child and throw FormatException otherwise.
      if (childCount != 1)
      {
        throw new FormatException(Kind.ToString());
      }

      return Children[0].Text + "%";
    }
  }

  public override string Compose(string[] args)
  {
    // Percent is a postfix operator, so the sign follows its operand, unlike the other group
    // tokens.
    return args[0] + "%";
  }

  public override string ToString()
  {
    return "%";
  }
}

/// <summary>
/// Parsed token used to indicate the unary parenthesis.
/// </summary>
internal class ParenthesesToken : GroupToken
{
  public ParenthesesToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  public override TokenType Kind
  {
    get { return TokenType.Paren; }
  }

  public override string Text
  {
    get
    {
      int childCount = Children.Count;
      if (childCount != 1)
      {
        throw new FormatException(Kind.ToString());
      }

      return "(" + Children[0].Text + ")";
    }
  }

  public override string Compose(string[] args)
  {
    return "(" + args[0] + ")";
  }

  public override string ToString()
  {
    return "()";
  }
}
