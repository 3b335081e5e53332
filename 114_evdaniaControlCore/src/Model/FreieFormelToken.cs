namespace evdania.Control.Core.Model;

/// <summary>
///     One token of a free formula: a number, an element reference or an operator (UPN input).
/// </summary>
public class FreieFormelToken
{
    public enum EToken
    {
        Undefined,
        UNDEFINIERT,
        ZAHL,
        ELEMENT,
        PI,
        E,
        ADD,
        SUB,
        MUL,
        DIV,
        ABS,
        ARCCOS,
        ARCSIN,
        ARCTAN,
        COS,
        SIN,
        TAN,
        LN,
        LOG10,
        EXP,
        POW,
        MIN,
        MAX,
        CEIL,
        FLOOR,
        SQR,
        SQRT,
        MOD,
        SWAP,
        CLX,
        CLEAR,
        STO_0,
        STO_1,
        STO_2,
        STO_3,
        RCL_0,
        RCL_1,
        RCL_2,
        RCL_3
    }

    public EToken Typ { get; set; }

    public string Text { get; set; }

    public double Zahl { get; set; }

    public Element Element { get; set; }

    public BerechnetesElementFormel BerechnetesElement { get; set; }
}
