/*
 * Collects internal declarations used across the assembly: ranking, phase and state enums, a
 * numeric object-kind catalogue, version and product constants, a bounded predicate delegate, and
 * contracts for text hit-testing and selection, font ranges and byte-block transforms. Nothing
 * here executes. Values and signatures are the whole contract, so callers depend directly on the
 * numbers written here.
 */
using System;
using System.ComponentModel;

internal enum ModeFlag
{
	Default = 0,
}

internal enum BufferLimit
{
	Compact = 16,
	Standard = 100,
}

/// <summary>
/// The values are not contiguous (0, 1, 2, 5, 10). Comparisons still order the ranks, but code must
/// not treat a rank as an array index or loop over 0..4.
/// </summary>
internal enum Rank
{
	Lowest = 0,
	Low = 1,
	Medium = 2,
	High = 5,
	Highest = 10,
}

internal enum Phase
{
	First = 0,
	Second = 1,
	Third = 2,
}

/// <summary>
/// Codes are grouped in blocks of thousands. Unspecified is 0, so it is what default(ObjectKind)
/// gives.
/// </summary>
internal enum ObjectKind
{
	Unspecified = 0,
	Code1000 = 1000,
	Code1001 = 1001,
	Code1002 = 1002,
	Code1003 = 1003,
	Code1004 = 1004,
	Code1005 = 1005,
	Code1006 = 1006,
	Code1007 = 1007,
	Code1008 = 1008,
	Code1009 = 1009,
	Code2000 = 2000,
	Code2001 = 2001,
	Code2002 = 2002,
	Code2003 = 2003,
	Code2004 = 2004,
	Code3000 = 3000,
	Code3001 = 3001,
	Code3002 = 3002,
	Code3003 = 3003,
	Code3004 = 3004,
	Code4000 = 4000,
	Code4001 = 4001,
	Code4002 = 4002,
	Code4003 = 4003,
	Code4004 = 4004,
	Code5000 = 5000,
	Code5001 = 5001,
	Code5002 = 5002,
	Code6000 = 6000,
	Code6001 = 6001,
	Code6002 = 6002,
	Code6003 = 6003,
	Code6004 = 6004,
	Code7000 = 7000,
	Code7001 = 7001,
	Code7002 = 7002,
	Code7003 = 7003,
	Code7004 = 7004,
	Code7005 = 7005,
	Code7006 = 7006,
	Code65535 = 65535,
}

/// <summary>
/// FullVersion is joined from the two private constants at compile time, while AssemblyVersion is a
/// separate literal, so changing one does not update the other.
/// </summary>
internal static class VersionInfo
{
	private const string BuildSuffix = ".20252.132";
	private const string MajorMinor = "10.0";
	internal const string FullVersion = MajorMinor + BuildSuffix;
	internal const string AssemblyVersion = "10.0.20252.132";
}

[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ProductInfo
{
	public const string ProductId = "C1.Document";
	public const string ProductName = "Document Library for .NET";
}

/// <summary>
/// The values are separate bits, so they can be OR-ed; for example, Start | Middle is 5.
/// </summary>
internal enum EdgeMask
{
	None = 0,
	Start = 1,
	End = 2,
	Middle = 4,
}

/// <summary>
/// The class constraint limits T to reference types. Each call passes the item together with a low
/// and a high bound.
/// </summary>
internal delegate bool BoundedPredicate<T>(T item, double low, double high) where T : class;

[EditorBrowsable(EditorBrowsableState.Never)]
internal interface ITextPositionLocator
{
	C1.Document.RenderFragment Fragment { get; }

	bool HasText(C1.Document.Util.IC1TextMeasurementContext context);

	C1.Document.C1DocumentTextPosition GetNearestTextPosition(C1.Document.Util.IC1TextMeasurementContext context, C1.Interop.Point point, double xTolerance, double yTolerance);

	object FindText(C1.Document.Util.IC1TextMeasurementContext context, C1.Document.C1FindTextParams findParams, C1.Document.FindTextCallback callback);

	C1.Document.C1DocumentRange GetTextRange(C1.Document.C1DocumentTextPosition start, C1.Document.C1DocumentTextPosition end, C1.Document.Util.IC1TextMeasurementContext context);

	C1.Document.C1DocumentRange GetEnclosingRange(C1.Document.C1DocumentTextPosition position, C1.Document.Util.IC1TextMeasurementContext context);

	void ApplySelection(C1.Document.Util.IC1TextSelectionBuilder builder);

	void ClearSelection(C1.Document.Util.IC1TextSelectionBuilder builder);
}

internal interface IFontRangeSource : C1.Document.Util.IC1TextRangeBase
{
	GrapeCity.Documents.Text.Font GetFont();
}

internal static class CompanyInfo
{
	public const string CompanyName = "SOLDENIX inc.";
	public const string ComponentName = "VelteNor Studio for WinForms";
	public const string Copyright = "\u00A9\uFE0F SOLDENIX inc. All rights reserved.";
}

/// <summary>
/// Unknown is -1, so in numeric comparisons it sorts below Success. default(ErrorLevel) is Success.
/// </summary>
internal enum ErrorLevel
{
	Success = 0,
	Warning = 1,
	Error = 2,
	Unknown = -1,
}

/// <summary>
/// TransformBlock writes into a buffer supplied by the caller at outputOffset and returns an int.
/// FinalizeBlock returns a new array for the last input. The interface extends IDisposable, so
/// holders are expected to dispose it.
/// </summary>
internal interface IBlockTransform : IDisposable
{
	int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);

	byte[] FinalizeBlock(byte[] inputBuffer, int inputOffset, int inputCount);

	int InputBlockSize { get; }

	int OutputBlockSize { get; }

	bool CanReuseTransform { get; }

	bool CanTransformMultipleBlocks { get; }
}

internal enum StateKind
{
	Initial = 0,
}

internal enum ToggleMode
{
	Off = 0,
	On = 1,
}

internal enum Stage
{
	StageInitial = 0,
}

/// <summary>
/// Copying this struct copies the two array references, not the arrays, so both copies share the
/// same byte contents.
/// </summary>
internal struct BytePair
{
	public byte[] First;
	public byte[] Second;
}

internal enum Priority
{
	Low = 0,
	Medium = 1,
	High = 2,
}

internal enum Visibility
{
	Hidden = 0,
	Visible = 1,
}
