/*
 * Records a caret position inside a text source: the source, a character start and length, page
 * caret coordinates, and whether the hit fell on the character's trailing side. RenderFragment
 * unwraps the source to its host fragment, and End turns the hit side into one character offset.
 */
using C1.Document;
using C1.Document.Util;
using C1.Interop;

internal class FragmentTextPosition : C1DocumentTextPosition
{
	private IRenderTextSource _fragment;
	private int _start;
	private int _length;
	private C1CaretCoords _pageCoords;
	private bool _isTrailingHit;

	public FragmentTextPosition(IRenderTextSource fragment, int start, int length, C1CaretCoords pageCoords, bool isTrailingHit)
	{
		this._fragment = fragment;
		this._start = start;
		this._length = length;
		this._pageCoords = pageCoords;
		this._isTrailingHit = isTrailingHit;
	}

	/// <summary>
	/// Page coordinates are not compared, so positions with the same source, start, length and side
	/// are equal even if their coordinates differ.
	/// </summary>
	public override bool Equals(object obj)
	{
		FragmentTextPosition other = obj as FragmentTextPosition;
		if (other == null)
		{
			return false;
		}
		return this._fragment == other._fragment && this._start == other._start && this._length == other._length && this._isTrailingHit == other._isTrailingHit;
	}

	public override int GetHashCode()
	{
		return this._fragment.GetHashCode() ^ this._start ^ this._length ^ (this._isTrailingHit ? 1 : 0);
	}

	public override RenderFragment RenderFragment
	{
		get
		{
			return this._fragment.HostFragment;
		}
	}

	public IRenderTextSource Fragment
	{
		get
		{
			return this._fragment;
		}
	}

	public int Start
	{
		get
		{
			return this._start;
		}
	}

	public int Length
	{
		get
		{
			return this._length;
		}
	}

	public bool IsTrailingHit
	{
		get
		{
			return this._isTrailingHit;
		}
	}

	/// <summary>
	/// A trailing hit lies after the characters: start 5 with length 1 gives 6, while a leading hit
	/// gives 5.
	/// </summary>
	public int End
	{
		get
		{
			if (!this._isTrailingHit)
			{
				return this._start;
			}
			return this._start + this._length;
		}
	}

	public override C1CaretCoords PageCoords
	{
		get
		{
			return this._pageCoords;
		}
	}
}
