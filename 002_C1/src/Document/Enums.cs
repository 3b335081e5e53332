/*
 * Declares the shared value types of the document layer, which hold no behavior. It has alignment,
 * line and text-decoration enums, an async status enum with the progress and completion delegates
 * that the async interfaces store, a bit-flag set of document metadata fields, and a struct that
 * carries the rectangles and helpers used to draw one fragment.
 */
using System;
using System.ComponentModel;

namespace C1.Document
{
	/// <summary>
	/// Every member has an explicit value, so a stored or serialized number keeps meaning the same
	/// member. EditorBrowsable Never hides the type from editor completion lists but does not
	/// restrict its use.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum AlignHorzEnum
	{
		Near = 0,
		Center = 1,
		Far = 2,
		Justify = 3,
		JustifyChars = 4,
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum AlignVertEnum
	{
		Top = 0,
		Center = 1,
		Bottom = 2,
		Justify = 3,
	}

	/// <summary>
	/// The handler gets the action itself as well as the progress value, so one handler attached to
	/// several actions can tell them apart through IAsyncInfo.Id.
	/// </summary>
	public delegate void AsyncActionProgressHandler<TProgress>(IAsyncActionWithProgress<TProgress> asyncInfo, TProgress progressInfo);

	public delegate void AsyncActionWithProgressCompletedHandler<TProgress>(IAsyncActionWithProgress<TProgress> asyncInfo, AsyncStatus asyncStatus);

	public delegate void AsyncOperationProgressHandler<TResult, TProgress>(IAsyncOperationWithProgress<TResult, TProgress> asyncInfo, TProgress progressInfo);

	public delegate void AsyncOperationWithProgressCompletedHandler<TResult, TProgress>(IAsyncOperationWithProgress<TResult, TProgress> asyncInfo, AsyncStatus asyncStatus);

	/// <summary>
	/// Started is 0, so a status field that has never been assigned reads as Started.
	/// </summary>
	public enum AsyncStatus
	{
		Started = 0,
		Completed = 1,
		Canceled = 2,
		Error = 3,
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum BarcodeAlign
	{
		Near = 0,
		Center = 1,
		Far = 2,
	}

	public enum BarcodeSizeMode
	{
		Normal = 0,
		Scale = 1,
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum BordersModeEnum
	{
		Default = 0,
		C1Report = 1,
		Rdl = 2,
	}

	public enum BordersSplitMode
	{
		None = 0,
		Square = 1,
		Round = 2,
	}

	public enum C1DocumentSourceBusyState
	{
		Ready = 0,
		Generating = 1,
		Exporting = 2,
		Printing = 3,
	}

	public enum C1FindTextAction
	{
		Start = 0,
		Next = 1,
		Previous = 2,
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum C1FontStyle
	{
		Normal = 0,
		Oblique = 1,
		Italic = 2,
	}

	/// <summary>
	/// With Flags the members combine bitwise; for example, Underline | Strikeout is 3 and ToString
	/// prints both names.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Flags]
	public enum C1TextDecoration
	{
		None = 0,
		Underline = 1,
		Strikeout = 2,
	}

	public enum CollectionAction
	{
		Insert = 0,
		Remove = 1,
		Set = 2,
		Clear = 3,
	}

	public enum DashStyle
	{
		None = 0,
		Solid = 1,
		Dash = 2,
		Dot = 3,
		DashDot = 4,
		DashDotDot = 5,
	}

	/// <summary>
	/// Each field has its own bit. All is 4095, the sum of the twelve bits from 1 to 2048 (2^12 -
	/// 1), so All covers every field, and (All &amp; x) == x for any combination.
	/// </summary>
	[Flags]
	public enum DocumentInfoFields
	{
		None = 0,
		Title = 1,
		Author = 2,
		Operator = 4,
		Manager = 8,
		Company = 16,
		Subject = 32,
		Comment = 64,
		CreationTime = 128,
		RevisionTime = 256,
		Creator = 512,
		Keywords = 1024,
		Producer = 2048,
		All = 4095,
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public delegate void FindTextCallback(C1FoundPosition fp);

	/// <summary>
	/// As a struct with public fields, it is copied on assignment and when passed by value, so a
	/// callee that changes its copy does not change the caller's value.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public struct FragmentDrawParams
	{
		public IC1HighlightingManager HighlightingManager;
		public C1.Interop.Rect BoundsPx;
		public C1.Interop.Rect? VisibilityRectPx;
		public bool HasDrawOffset;
		public C1.Interop.Rect DrawingBoundsPx;
		public C1.Interop.Rect BackgroundBoundsPx;
		public C1.Interop.Rect? BackgroundClipRectPx;
		public C1.Interop.Rect ContentBoundsPx;
		public C1.Interop.Rect? ContentClipRectPx;
		public BorderParams Borders;
	}
}
