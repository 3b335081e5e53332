/*
 * Declares the contracts the document layer is written against, with no implementations. They
 * cover cancellable async work with progress, border and line styling, image alignment, links back
 * to an owning document or dictionary, a two-step cloning pair, an execution context for long
 * operations, and access to in-memory data. The async interfaces hold their callbacks as settable
 * delegate properties typed by the delegates in Enums.cs.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace C1.Document
{
	/// <summary>
	/// GetResults returns nothing here, while IAsyncOperationWithProgress returns TResult. Apart
	/// from that, the two interfaces differ only in the delegate types of Progress and Completed.
	/// </summary>
	public interface IAsyncActionWithProgress<TProgress> : IAsyncInfo
	{
		void GetResults();

		AsyncActionProgressHandler<TProgress> Progress { get; set; }

		AsyncActionWithProgressCompletedHandler<TProgress> Completed { get; set; }
	}

	public interface IAsyncInfo
	{
		void Cancel();

		void Close();

		AsyncStatus Status { get; }

		/// <summary>
		/// The error is exposed as an Exception object, not as a numeric code, despite the property
		/// name.
		/// </summary>
		Exception ErrorCode { get; }

		uint Id { get; }
	}

	public interface IAsyncOperationWithProgress<TResult, TProgress> : IAsyncInfo
	{
		TResult GetResults();

		AsyncOperationProgressHandler<TResult, TProgress> Progress { get; set; }

		AsyncOperationWithProgressCompletedHandler<TResult, TProgress> Completed { get; set; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IBorder
	{
		ILine Left { get; set; }

		ILine Top { get; set; }

		ILine Right { get; set; }

		ILine Bottom { get; set; }

		CornerRadius CornerRadius { get; set; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IC1HighlightingManager
	{
		System.Collections.Generic.IList<C1FragmentHighlight> GetFragmentHighlight(RenderFragment fragment);
	}

	public interface IC1KeyedItem<TKey>
	{
		TKey GetKey();
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface ICloneableObject
	{
		object CreateSame();

		void AssignFrom(object source);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IDictionaryItemLinkOwner
	{
		Dictionary Dictionary { get; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IDocumentObjectOwner
	{
		C1Document Document { get; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IExecutionContext
	{
		/// <summary>
		/// Long work gets both a CancellationToken and a progress callback. OnLongOperation takes a
		/// completion amount as a double and a flag for whether cancelling is allowed, and returns
		/// a bool.
		/// </summary>
		CancellationToken CancellationToken { get; }

		bool OnLongOperation(double complete, bool canCancel);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IImageAlign
	{
		ImageAlignHorzEnum AlignHorz { get; set; }

		ImageAlignVertEnum AlignVert { get; set; }

		bool StretchHorz { get; set; }

		bool StretchVert { get; set; }

		bool KeepAspectRatio { get; set; }

		bool TileHorz { get; set; }

		bool TileVert { get; set; }

		bool BestFit { get; set; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface ILine
	{
		DashStyle Style { get; set; }

		double Width { get; set; }

		System.Drawing.Color Color { get; set; }
	}

	/// <summary>
	/// The same data is offered through a method and a property, and both are typed MemoryStream.
	/// </summary>
	public interface IMemoryStreamProvided
	{
		MemoryStream GetData();

		MemoryStream Data { get; }
	}
}
