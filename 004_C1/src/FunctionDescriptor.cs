/*
 * Describes one formula function as a value: its item type, a flag stored in variadic, a signed
 * argument count, the return reference class and an array of argument reference classes.
 * Constructors taking a single class repeat it once per argument, while those taking an array keep
 * it as given; the overloads without the flag pass false for it. Unknown and Special build fixed
 * descriptors, and IsUnknown and IsSpecial compare only the item type.
 */
using System;

using C1.Excel.Tokens;

internal struct FunctionDescriptor
{
	#region Fields

	public Boolean variadic;
	public FuncItemType itemType;
	public Int32 argCount;
	public ReferenceClass returnType;
	public ReferenceClass[] argTypes;

	#endregion

	#region Constructors

	public FunctionDescriptor(FuncItemType iNdex, String strName, ReferenceClass returnValueType, Int32 argumentCount, ReferenceClass args)
		: this(iNdex, strName, false, returnValueType, argumentCount, args)
	{
	}

	public FunctionDescriptor(FuncItemType iNdex, String strName, ReferenceClass returnValueType, Int32 argumentCount, params ReferenceClass[] args)
		: this(iNdex, strName, false, returnValueType, argumentCount, args)
	{
	}


	public FunctionDescriptor(FuncItemType iNdex, String strName, Boolean bIsVol, ReferenceClass returnValueType, Int32 argumentCount, ReferenceClass args)
	{
		itemType = iNdex;
		variadic = bIsVol;
		argCount = argumentCount;
		returnType = returnValueType;

		argTypes = null;
		// A zero count leaves argTypes null. A negative count still sizes the array by its
		// magnitude, so -3 gives three entries, all equal to args, while argCount keeps -3.
		if (argumentCount != 0)
		{
			Int32 cArgsAbs = Math.Abs(argumentCount);
			argTypes = new ReferenceClass[cArgsAbs];
			for (Int32 i = 0; i < cArgsAbs; i++)
				argTypes[i] = args;
		}
	}

	public FunctionDescriptor(FuncItemType iNdex, String strName, Boolean bIsVol, ReferenceClass returnValueType, Int32 argumentCount, ReferenceClass[] args)
	{
		itemType = iNdex;
		variadic = bIsVol;
		argCount = argumentCount;
		returnType = returnValueType;

		// The caller's array is stored by reference, so later changes to it show through argTypes.
		argTypes = args;
	}

	#endregion

	#region Static members

	public static FunctionDescriptor Unknown
	{
		get
		{
			// With a zero count the constructor leaves argTypes null for this descriptor.
			return new FunctionDescriptor((FuncItemType) unchecked((Int16)(-1))/*iNdex*/,
						   null/*strName*/, true /*bIsVol*/, (ReferenceClass)0 /*cRetVal*/, 0 /*cArgs*/,
						   (ReferenceClass)0/*pArgs*/);
		}
	}

	public static FunctionDescriptor Special
	{
		get
		{
			// IF(<cond>, truePart, falsePart)
			return new FunctionDescriptor((FuncItemType) unchecked((Int16)1),"SPECIAL", true /*bIsVol*/, (ReferenceClass)1/*cRetVal*/, 3/*cArgs*/, (ReferenceClass)1);
		}
	}

	#endregion

	#region Some properties

	public bool IsUnknown
	{
		get { return itemType == FuncItemType.UNKNOWN; }
	}

	public bool IsSpecial
	{
		get { return itemType == FuncItemType.SPECIAL; }
	}
	#endregion
}
