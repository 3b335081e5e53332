/*
 * Defines the operator tokens of a formula, each giving its Kind and its symbol through ToString.
 * The shared base fixes the operand limits and builds text two ways: Text walks the child tokens,
 * printing the second child on the left, while Compose takes already rendered strings in
 * left-to-right order. A token with one operand prints as a prefix, so a subtraction with one
 * child renders as -A1.
 */
using System;

using C1.Excel;
using C1.Excel.Tokens;

internal abstract class BinaryOperator : ExpressionToken
{
	#region Constructors

	public BinaryOperator(C1XLBook wb)
		: base(wb)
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
		get { return 2; }
	}

	public override Int32 MinOperands
	{
		get { return 0; }
	}

	public override String Text
	{
		get
		{
			// With two children, Children[1] is the left operand: if Children[1] renders A1 and
			// Children[0] renders B1, an AddOperator yields A1+B1. No children, or more than two,
			// throws a FormatException carrying the Kind name.
			Int32 count = this.Children.Count;

			if (count == 2)
			{
				return Children[1].Text + base.Text + Children[0].Text;
			}
			else if (count == 1)
			{
				return base.Text + Children[0].Text;
			}
			else
			{
				throw new System.FormatException(Kind.ToString());
			}
		}
	}

	#endregion

	#region Methods

	public override String Compose(string[] ss)
	{
		// A null or short array falls back to the symbol alone, or the symbol followed by the
		// operand, so {"A1"} under subtraction gives -A1. With two or more strings only the first
		// two are used, so {"1","2"} gives 1-2.
		if (ss == null || ss.Length < MaxOperands)
		{
			if (ss != null && ss.Length == 1)
				return ToString() + ss[0];
			return ToString();
		}
		return ss[0] + ToString() + ss[1];
	}

	#endregion
}

internal class AddOperator : BinaryOperator
{
	public AddOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Add; }
	}

	public override string ToString()
	{
		return "+";
	}
}

internal class SubtractOperator : BinaryOperator
{
	public SubtractOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Sub; }
	}

	public override String ToString()
	{
		return "-";
	}
}

internal class MultiplyOperator : BinaryOperator
{
	public MultiplyOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Mul; }
	}

	public override String ToString()
	{
		return "*";
	}
}

internal class DivideOperator : BinaryOperator
{
	public DivideOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Div; }
	}

	public override String ToString()
	{
		return "/";
	}
}

internal class PowerOperator : BinaryOperator
{
	public PowerOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Power; }
	}

	public override String ToString()
	{
		return "^";
	}
}

internal class ConcatOperator : BinaryOperator
{
	public ConcatOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Concat; }
	}

	/// <summary>
	/// Concatenation alone asks for at least one operand; every other operator here inherits a
	/// minimum of zero.
	/// </summary>
	public override Int32 MinOperands
	{
		get { return 1; }
	}

	public override String ToString()
	{
		return "&";
	}
}

internal class LessThanOperator : BinaryOperator
{
	public LessThanOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.LT; }
	}

	public override String ToString()
	{
		return "<";
	}
}

internal class LessOrEqualOperator : BinaryOperator
{
	public LessOrEqualOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.LE; }
	}

	public override String ToString()
	{
		return "<=";
	}
}

internal class EqualOperator : BinaryOperator
{
	public EqualOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.EQ; }
	}

	public override String ToString()
	{
		return "=";
	}
}

internal class GreaterOrEqualOperator : BinaryOperator
{
	public GreaterOrEqualOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.GE; }
	}

	public override String ToString()
	{
		return ">=";
	}
}

internal class GreaterThanOperator : BinaryOperator
{
	public GreaterThanOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.GT; }
	}

	public override String ToString()
	{
		return ">";
	}
}

internal class NotEqualOperator : BinaryOperator
{
	public NotEqualOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.NE; }
	}

	public override String ToString()
	{
		return "<>";
	}
}

internal class IntersectOperator : BinaryOperator
{
	public IntersectOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Isect; }
	}

	/// <summary>
	/// Intersection is written as a single space, so Compose on {"A1:B5","B2:C3"} puts one space
	/// between the two ranges.
	/// </summary>
	public override String ToString()
	{
		return " ";
	}
}

internal class UnionOperator : BinaryOperator
{
	public UnionOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Union; }
	}

	/// <summary>
	/// Union uses a comma, the same character ExpressionNode places between function arguments.
	/// </summary>
	public override String ToString()
	{
		return ",";
	}
}

internal class RangeOperator : BinaryOperator
{
	public RangeOperator(C1XLBook wb) : base(wb) { }

	public override TokenType Kind
	{
		get { return TokenType.Range; }
	}

	/// <summary>
	/// Range joins its two operands with a colon, so Compose on {"A1","B2"} gives A1:B2.
	/// </summary>
	public override String ToString()
	{
		return ":";
	}
}
