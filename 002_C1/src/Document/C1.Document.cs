using System;
using System.Collections.Generic;
using System.Text;

using C1.Document.Export;
using C1.Document.Serialization;

namespace C1.Document
{
	#region C1DocumentTextPosition class

	/// <summary>
	/// Stores an absolute position in a C1Document.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public abstract class C1DocumentTextPosition
	{
		/// <summary>
		/// Gets the rectangle (presumably a zero size rectangle)
		/// corresponding to the document text position.
		/// </summary>
		public abstract C1CaretCoords PageCoords { get; }

		/// <summary>
		/// Gets the position as a RenderFragment.
		/// </summary>
		public abstract RenderFragment RenderFragment { get; }

		/// <summary>
		/// Determines whether the specified <see cref="C1DocumentTextPosition"/> instances are considered equal.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		public static bool operator ==(C1DocumentTextPosition left, C1DocumentTextPosition right)
		{
			// Null on both sides counts as equal and null against non-null as unequal, so Equals
			// is only ever called on a non-null left operand. Unless a derived class overrides
			// Equals, this is reference equality.
			return object.ReferenceEquals(left, null) ? object.ReferenceEquals(right, null) : left.Equals(right);
		}

		/// <summary>
		/// Determines whether the specified <see cref="C1DocumentTextPosition"/> instances are not considered equal.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		public static bool operator !=(C1DocumentTextPosition left, C1DocumentTextPosition right)
		{
			// Kept as the exact negation of operator ==, including the null cases.
			return object.ReferenceEquals(left, null) ? !object.ReferenceEquals(right, null) : !left.Equals(right);
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		/// true if the specified object is equal to the current object; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Defers to reference equality. A derived class that overrides Equals to compare
			// positions by value must also override GetHashCode so the two stay consistent.
			return base.Equals(obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	#endregion C1DocumentTextPosition class

	#region C1TextBlockRange class

	/// <summary>
	/// This class holds a collection of C1TextRanges ordered in the manner
	/// they would be written. The actual text for those ranges can be retrieved
	/// given the original containing string.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class C1TextBlockRange : IEnumerable<C1TextRange>
	{
		private IList<C1TextRange> _ranges;

		#region Public methods

		/// <summary>
		/// Constructor.
		/// </summary>
		public C1TextBlockRange()
		{
			_ranges = new List<C1TextRange>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="C1TextBlockRange"/> class.
		/// </summary>
		/// <param name="textRanges">A collection with the ranges.</param>
		public C1TextBlockRange(IList<C1TextRange> textRanges)
		{
			// The caller's list is stored as is, so later changes to it show up here.
			// FindTextRange expects this list to stay sorted.
			_ranges = textRanges;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="C1TextBlockRange"/> class.
		/// </summary>
		/// <param name="textRanges">The ranges.</param>
		public C1TextBlockRange(params C1TextRange[] textRanges)
		{
			// The params array is stored directly. Arrays are fixed size, so AddTextRange on an
			// instance built this way throws NotSupportedException. That includes the static Full
			// instance.
			_ranges = textRanges;
		}

		/// <summary>
		/// Searches for a particular position and gets a bool indicating if
		/// it was found in any of the ranges. The rangeIndex holds the index of
		/// the range where the position is contained or where the position would be
		/// if it's not contained in any of them.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <param name="rangeIndex">Index of the range.</param>
		/// <returns>true if the ranges contain the position.</returns>
		public bool FindTextRange(int position, out int rangeIndex)
		{
			// An empty list gives insertion index 0 and no match.
			if (_ranges.Count <= 0)
			{
				rangeIndex = 0;
				return false;
			}

			// Binary search over the ranges. It requires them to be sorted by StartPosition and
			// not overlapping. Otherwise a containing range can be skipped.
			int start = 0;
			int end = _ranges.Count - 1;
			
			do
			{
				// Midpoint written as start plus half the span, so start + end never has to be
				// summed.
				rangeIndex = ((end - start) / 2) + start;
				if (this._ranges[rangeIndex].Contains(position))
				{
					return true;
				}
				else if (position > this._ranges[rangeIndex].StartPosition)
				{
					start = rangeIndex + 1;
				}
				else
				{
					end = rangeIndex - 1;
				}
			} while (start <= end);

			// On a miss, start is the index where a range holding the position would be inserted.
			// Example: with ranges (0,3) and (10,2), position 5 gives rangeIndex 1. Position 20
			// gives 2, which equals Count.
			rangeIndex = start;
			return false;
		}

		#endregion Public methods

		#region Internal methods

		internal void AddTextRange(C1TextRange range)
		{
			_ranges.Add(range);
		}

		#endregion Internal methods

		#region Public properties

		/// <summary>
		/// Calculates the Text for this Sequence given the string
		/// that originally contains this text.
		/// </summary>
		/// <param name="s">The string containing this text.</param>
		/// <returns>The string.</returns>
		public string GetText(string s)
		{
			// Each range is cut from s, so every range must start within s. Otherwise Substring
			// throws ArgumentOutOfRangeException. A length running past the end of s, as with
			// C1TextRange.Full, is cut at the end of s.
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < _ranges.Count; i++)
			{
				sb.Append(s.Substring(_ranges[i].StartPosition, Math.Min(_ranges[i].Length, s.Length - _ranges[i].StartPosition)));   
				if (i < _ranges.Count - 1)
				{
					// A space is added only between ranges that do not touch. Example: in
					// "abcdefg", ranges (0,3) and (5,2) give "abc fg", while (0,3) and (3,2) give
					// "abcde".
					if (_ranges[i].EndPosition != _ranges[i + 1].StartPosition - 1)
					{
						sb.Append(" ");
					}
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Gets the number of ranges.
		/// </summary>
		public int Count
		{
			get
			{
				return _ranges.Count;
			}
		}

		/// <summary>
		/// Gets a Sequence given an index.
		/// </summary>
		public C1TextRange this[int index]
		{
			get
			{
				// Throws ArgumentOutOfRangeException for an index outside 0 to Count - 1.
				return _ranges[index];
			}
		}

		/// <summary>
		/// The default C1TextBlockRange containing a C1TextRange.Full range.
		/// </summary>
		public static readonly C1TextBlockRange Full = new C1TextBlockRange(C1TextRange.Full);

		#endregion Public properties

		#region Non-public members

		IEnumerator<C1TextRange> IEnumerable<C1TextRange>.GetEnumerator()
		{
			return _ranges.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _ranges.GetEnumerator();
		}

		#endregion Non-public members
	}
	#endregion C1TextBlockRange class

	#region C1TextRange struct
	/// <summary>
	/// Holds a text range in a string.
	/// </summary>
	public struct C1TextRange
	{
		#region Public members
		/// <summary>
		/// Creates a new instance of C1TextRange.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="length">The length.</param>
		public C1TextRange(int startIndex, int length)
		{
			_start = startIndex;
			_length = length;
		}
		/// <summary>
		/// Determines whether the specified position is located in this range.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <returns>
		/// 	<c>true</c> if this range contains the specified position; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(int position)
		{
			// Both ends are inclusive. With a length of 0, EndPosition is start - 1, so no
			// position is contained.
			return ((position >= _start) && (position <= EndPosition));
		}

		/// <summary>
		/// Gets or sets the start position of this range.
		/// </summary>
		public int StartPosition
		{
			get
			{
				return _start;
			}
			set
			{
				_start = value;
			}
		}

		/// <summary>
		/// Gets or sets the length of this range.
		/// </summary>
		public int Length
		{
			get
			{
				return _length;
			}
			set
			{
				_length = value;
			}
		}

		/// <summary>
		/// Gets the end position of the range.
		/// </summary>
		public int EndPosition
		{
			get
			{
				// EndPosition is the last position inside the range, not one past it. Example:
				// start 4 and length 3 cover 4, 5 and 6, giving 6. Start plus length must not
				// exceed int.MaxValue + 1, or the sum wraps to a negative value.
				return _start + _length - 1;
			}
		}

		/// <summary>
		/// A C1TextRange that contains all positions from 0 in int.MaxValue.
		/// </summary>
		public static readonly C1TextRange Full = new C1TextRange(0, int.MaxValue);

		#endregion Public members

		#region Non-public members
		private int _start;
		private int _length;	
		#endregion Non-public members
	}
	#endregion C1TextRange struct

	#region PagesLoadedEventArgs class

	/// <summary>
	/// Event arguments for pages loaded.
	/// </summary>
	public class PagesLoadedEventArgs : EventArgs
	{
		#region Public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="startIndex">Index of first page loaded.</param>
		public PagesLoadedEventArgs(int startIndex) : this(startIndex, 1)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="startIndex">Index of first page loaded.</param>
		/// <param name="count">Number of pages loaded.</param>
		public PagesLoadedEventArgs(int startIndex, int count)
		{
			_startIndex = startIndex;
			_count = count;
		}
		#endregion Public methods

		#region Public properties
		/// <summary>
		/// Gets Index of first page loaded.
		/// </summary>
		public int StartIndex
		{
			get
			{
				return _startIndex;
			}
		}

		/// <summary>
		/// Number of pages loaded.
		/// </summary>
		public int Count
		{
			get
			{
				return _count;
			}
		}
		#endregion Public properties

		#region Non-public members
		private int _startIndex;
		private int _count;
		#endregion Non-public members
	}

	#endregion PagesLoadedEventArgs class

	#region C1DocumentSourceException class

	/// <summary>
	/// Thrown when the <see cref="C1.Document.C1DocumentSource"/> cannot perform the requested operation.
	/// </summary>
	/// <remarks>
	/// The C1DocumentSource might throw C1DocumentSourceException in cases
	/// like: trying to render non-paginated documents, asking for the page count
	/// in a non-paginated document, the exporter cannot export the document,
	/// etc.
	/// </remarks>
	public class C1DocumentSourceException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">The error message.</param>
		public C1DocumentSourceException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="format">The error message format.</param>
		/// <param name="args">The arguments to format.</param>
		public C1DocumentSourceException(string format, params object[] args)
			: this(string.Format(format, args))
		{
		}
	}

	#endregion C1DocumentSourceException class

	#region C1DocumentSourceFeatures class

	/// <summary>
	/// Exposes the features supported by a <see cref="C1DocumentSource"/>.
	/// </summary>
	public abstract class C1DocumentSourceFeatures
	{
		#region Public properties

		/// <summary>
		/// Gets a value indicating whether paginated mode is supported.
		/// </summary>
		public abstract bool SupportsPaginated { get; }

		/// <summary>
		/// Gets a value indicating whether non-paginated mode is supported.
		/// </summary>
		public abstract bool SupportsNonPaginated { get; }

		/// <summary>
		/// Gets a value indicating whether text search in paginated mode is supported.
		/// </summary>
		public abstract bool SupportsTextSearchInPaginatedMode { get; }

		/// <summary>
		/// Gets a value indicating whether text selection in paginated mode is supported.
		/// </summary>
		public abstract bool SupportsTextSelectionInPaginatedMode { get; }
		
		/// <summary>
		/// Gets a value indicating whether page settings are supported.
		/// </summary>
		public virtual bool SupportsPageSettings
		{
			get
			{
				// Unlike the abstract feature flags, this one defaults to true. Only sources that
				// lack page settings need to override it.
				return true;
			}
		}

		#endregion Public properties
	}

	#endregion C1DocumentSourceFeatures class

	#region ParameterValidationError class

	/// <summary>
	/// Contains information about a parameter value that is not valid.
	/// </summary>
	public class ParameterValidationError
	{
		#region Public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parameter">The parameter that has an invalid value.</param>
		/// <param name="value">The offending value.</param>
		/// <param name="errorMessage">The error message.</param>
		public ParameterValidationError(Parameter parameter, object value, string errorMessage)
		{
			_parameter = parameter;
			_value = value;
			_errorMessage = errorMessage;
		}
		#endregion Public methods

		#region Public properties
		/// <summary>
		/// Gets the parameter that has an invalid value.
		/// </summary>
		public Parameter Parameter
		{
			get
			{
				return _parameter;
			}
		}

		/// <summary>
		/// Gets the offending value.
		/// </summary>
		public object Value
		{
			get
			{
				return _value;
			}
		}

		/// <summary>
		/// Gets the error message.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return _errorMessage;
			}
		}
		#endregion Public properties

		#region Non-public members
		private Parameter _parameter;
		private object _value;
		private string _errorMessage;
		#endregion Non-public members
	}

	#endregion ParameterValidationError class

	#region C1BookmarkPosition class

	/// <summary>
	/// Represents a position in a document.
	/// </summary>
	public class C1BookmarkPosition
	{
		#region Public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="pageBounds">Bounds in the page.</param>
		public C1BookmarkPosition(int pageIndex, C1.Interop.Rect pageBounds)
		{
			_pageIndex = pageIndex;
			_pageBounds = pageBounds;
		}
		#endregion Public methods

		#region Public properties
		/// <summary>
		/// Index of the page.
		/// </summary>
		public int PageIndex
		{
			get
			{
				return _pageIndex;
			}
		}

		/// <summary>
		/// Bounds in the page.
		/// </summary>
		public C1.Interop.Rect PageBounds
		{
			get
			{
				return _pageBounds;
			}
		}
		#endregion Public properties

		#region Non-public members
		private int _pageIndex;
		private C1.Interop.Rect _pageBounds;
		#endregion Non-public members
	}

	#endregion C1BookmarkPosition class

	#region SecurityException class

	/// <summary>
	/// The exception that is thrown when an error occurs with specific security settings.
	/// </summary>
	public class SecurityException : Exception
	{
		/// <summary>
		/// Initializes an instance of <see cref="SecurityException"/>.
		/// </summary>
		/// <param name="path">The path that caused the error.</param>
		/// <param name="ex">Original exception.</param>
		public SecurityException(string path, Exception ex) : base(null, ex)
		{
			_path = path;
		}

		/// <summary>
		/// Invalid path that was used during last attempt to save file.
		/// </summary>
		public string Path
		{
			get { return _path; }
		}

		private string _path;
	}

	#endregion SecurityException class

	#region SecurityErrorEventArgs class

	/// <summary>
	/// Provides data for <see cref="CustomizableDocumentSource.SecurityError"/>.
	/// </summary>
	public class SecurityErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Intializes an instance of <see cref="SecurityErrorEventArgs"/>.
		/// </summary>
		/// <param name="path">The path that caused the error.</param>
		/// <param name="failedAttemptCount">Failed attempt count.</param>
		public SecurityErrorEventArgs(string path, int failedAttemptCount)
		{
			_path = path;
			_failedAttemptCount = failedAttemptCount;
		}

		/// <summary>
		/// Gets invalid path that was used during last attempt to save file.
		/// </summary>
		public string Path
		{
			get { return _path; }
		}

		/// <summary>
		/// Gets number of failed attempts.
		/// </summary>
		public int FailedAttemptCount
		{
			get { return _failedAttemptCount; }
		}

		/// <summary>
		/// Gets or sets whether re-attempt is required.
		/// </summary>
		public bool Retry
		{
			get { return _retry; }
			// Set by an event handler to ask for another attempt with the same path.
			// FailedAttemptCount lets the handler stop after a number of tries.
			set { _retry = value; }
		}

		private string _path;
		private int _failedAttemptCount;
		private bool _retry;
	}

	#endregion SecurityErrorEventArgs class

	#region C1DocumentAction class

	/// <summary>
	/// Represents the base class for all orders that express <see cref="C1.Document.C1Document"/> actions.
	/// </summary>
	public abstract class C1DocumentAction : IC1Serializable
	{
		/// <summary>
		/// Gets the table that maps properties to serialized data.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public abstract C1.Document.Serialization.IC1PropsTable GetPropsTable();
		/// <summary>
		/// Serialization is driven entirely by the props table returned from GetPropsTable. Each
		/// concrete action must supply a table that covers its own properties.
		/// </summary>
		internal virtual void Serialize(C1WriterBase aStream) { ((IC1Serializable)this).GetPropsTable().Serialize(aStream, this); }
		internal virtual void Deserialize(C1ReaderBase aStream) { ((IC1Serializable)this).GetPropsTable().Deserialize(aStream, this); }

		/// <summary>
		/// Registers a type derived from <see cref="C1.Document.C1LinkTargetBase"/> that is going to be
		/// serialized/deserialized
		/// </summary>
		/// <param name="type">Type that is going to be serialized/deserialized.</param>
		/// <param name="alias">Alias of the type.</param>
		/// <param name="id">Identifier of the type.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void RegisterType(Type type, string alias, int id)
		{
			// Registration goes to the link target serializer, so the type, alias and id share
			// that registry. An alias or id already taken there may clash.
			C1LinkTargetBase.LinkTargetSerializer.RegisterAlias(type, alias, id);
		}

		void IC1Serializable.Serialize(C1.Document.Serialization.C1WriterBase aStream) { this.Serialize(aStream); }
		void IC1Serializable.Deserialize(C1.Document.Serialization.C1ReaderBase aStream) { this.Deserialize(aStream); }
		/// <summary>
		/// Does nothing; properties are read through the props table in Deserialize.
		/// </summary>
		void IC1Serializable.ReadProp(C1.Document.Serialization.C1ReaderBase aStream) { }

		#region PropsTable nested class

		/// <summary>
		/// Provides the mapping of properties to serialized data.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public abstract class PropsTable<T> : C1PropsTable<T> where T : C1DocumentAction
		{
		}

		#endregion
	}

	#endregion C1DocumentAction class

	#region ExecuteActionCompletedEventArgs class

	/// <summary>
	/// Provides information about the completion of an ExecuteActionAsync operation.
	/// </summary>
	public class ExecuteActionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="action">Action executed.</param>
		/// <param name="position">New position of the document.</param>
		/// <param name="error">Error catched.</param>
		/// <param name="cancelled">Whether the operation was cancelled.</param>
		public ExecuteActionCompletedEventArgs(C1DocumentAction action, C1BookmarkPosition position, Exception error, bool cancelled) : base(error, cancelled, null)
		{
			_position = position;
			_action = action;
		}

		/// <summary>
		/// New position of the document.
		/// </summary>
		public C1BookmarkPosition Position
		{
			get
			{
				// Throws before returning if the operation failed or was cancelled. Error is
				// wrapped in a TargetInvocationException, and a cancel gives
				// InvalidOperationException. Action stays readable in both cases.
				RaiseExceptionIfNecessary();
				return _position;
			}
		}

		/// <summary>
		/// Action executed.
		/// </summary>
		public C1DocumentAction Action
		{
			get
			{
				return _action;
			}
		}

		#region Non-public members

		private C1BookmarkPosition _position;
		private C1DocumentAction _action;

		#endregion
	}

	#endregion ExecuteActionCompletedEventArgs class

	#region ValidateParametersCompletedEventArgs class

	/// <summary>
	/// Provides information about the completion of a ValidateParametersAsync operation.
	/// </summary>
	public class ValidateParametersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		#region Public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="errors">The list of errors found.</param>
		/// <param name="error">The exception that was catched.</param>
		/// <param name="cancelled">Whether the operation was cancelled.</param>
		public ValidateParametersCompletedEventArgs(List<ParameterValidationError> errors, Exception error, bool cancelled) : base(error, cancelled, null)
		{
			// The list is stored as given and not copied.
			_errors = errors;
		}
		#endregion Public methods

		#region Public properties
		/// <summary>
		/// List of errors.
		/// </summary>
		public List<ParameterValidationError> Errors
		{
			get
			{
				// Same rule as other completion results: reading Errors after a failure or cancel
				// throws rather than returning a partial list.
				RaiseExceptionIfNecessary();
				return _errors;
			}
		}
		#endregion Public properties

		#region Non-public members
		private List<ParameterValidationError> _errors;
		#endregion Non-public members
	}

	#endregion ValidateParametersCompletedEventArgs class

	#region GetPageCompletedEventArgs class

	/// <summary>
	/// Provides information about the completion of a GetPageAsync operation.
	/// </summary>
	public class GetPageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		#region Public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="pageIndex">Index of the page requested.</param>
		/// <param name="page">Page requested.</param>
		/// <param name="error">Error catched.</param>
		/// <param name="cancelled">Whether the operation was cancelled.</param>
		public GetPageCompletedEventArgs(int pageIndex, C1Page page, Exception error, bool cancelled) : base(error, cancelled, null)
		{
			_pageIndex = pageIndex;
			_page = page;
		}
		#endregion Public methods

		#region Public properties
		/// <summary>
		/// Index of the page requested.
		/// </summary>
		public int PageIndex
		{
			get
			{
				// Readable even after a failure, so a handler can tell which page request failed.
				return _pageIndex;
			}
		}

		/// <summary>
		/// Page requested.
		/// </summary>
		public C1Page Page
		{
			get
			{
				// Throws if the load failed or was cancelled; otherwise returns the loaded page.
				RaiseExceptionIfNecessary();
				return _page;
			}
		}
		#endregion Public properties

		#region Non-public members
		private int _pageIndex;
		private C1Page _page;
		#endregion Non-public members
	}

	#endregion GetPageCompletedEventArgs class

	#region GetLinkTargetPositionCompletedEventArgs class

	/// <summary>
	/// Provides information about the completion of a GetLinkTargetPositionAsync operation.
	/// </summary>
	public class GetLinkTargetPositionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		#region Public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="linkTarget">Link target of the operation.</param>
		/// <param name="position">Requested position.</param>
		/// <param name="error">Error catched.</param>
		/// <param name="cancelled">Whether the operation was cancelled.</param>
		public GetLinkTargetPositionCompletedEventArgs(C1LinkTargetBase linkTarget, C1BookmarkPosition position, Exception error, bool cancelled) : base(error, cancelled, null)
		{
			_linkTarget = linkTarget;
			_position = position;
		}
		#endregion Public methods

		#region Public properties

		/// <summary>
		/// Gets link target of the operation.
		/// </summary>
		public C1LinkTargetBase LinkTarget
		{
			get
			{
				// Readable without checking Error, so a handler can tell which link the failed
				// request belongs to.
				return _linkTarget;
			}
		}

		/// <summary>
		/// Requested position.
		/// </summary>
		public C1BookmarkPosition Position
		{
			get
			{
				// Throws if the lookup failed or was cancelled, in the same way as Page and
				// Errors.
				RaiseExceptionIfNecessary();
				return _position;
			}
		}
		#endregion Public properties

		#region Non-public members
		private C1LinkTargetBase _linkTarget;
		private C1BookmarkPosition _position;
		#endregion Non-public members
	}

	#endregion GetLinkTargetPositionCompletedEventArgs class

	#region ExportCompletedEventArgs class

	/// <summary>
	/// Provides information about the completion of an exporting operation.
	/// </summary>
	public class ExportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		#region Public methods
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="exporter">Exporter used in the operation.</param>
		/// <param name="error">Error catched.</param>
		/// <param name="cancelled">Whether the operation was cancelled.</param>
		public ExportCompletedEventArgs(ExportFilter exporter, Exception error, bool cancelled) : base(error, cancelled, null)
		{
			_exporter = exporter;
		}
		#endregion Public methods

		#region Public properties
		/// <summary>
		/// Exporter used in the operation.
		/// </summary>
		public ExportFilter Exporter
		{
			get
			{
				// No error check here, so the exporter is available even when the export failed or
				// was cancelled.
				return _exporter;
			}
		}
		#endregion Public properties

		#region Non-public members
		private ExportFilter _exporter;
		#endregion Non-public members
	}

	#endregion ExportCompletedEventArgs class

	#region C1DocumentSourceContext class

	/// <summary>
	/// Base class for contexts used in <see cref="C1DocumentSource"/>.
	/// </summary>
	public abstract class C1DocumentSourceContext
	{
	}

	#endregion C1DocumentSourceContext class
}
