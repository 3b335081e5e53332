/*
 * Compares a baseline text and selection with later snapshots to locate the single range that
 * changed. Each Update pushes a snapshot. When its text differs, the common prefix and suffix of
 * the baseline and new text are recounted, bounded by the selections and the previous result. This
 * gives CommonPrefix and ChangeLength, measured in the baseline. InsertedText returns the
 * baseline's span over that range, and RemovedText returns the new text's matching span.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class TextChangeTracker
{
	private class TextSnapshot
	{
		public string Text;
		public int SelectionStart;
		public int SelectionLength;
		public TextSnapshot(string text, int position, int length)
		{
			this.Text = (text ?? String.Empty);
			this.SelectionStart = position;
			this.SelectionLength = length;
		}

		public int SelectionEnd
		{
			get
			{
				return (SelectionStart + SelectionLength);
			}
		}

		public override bool Equals(object obj)
		{
			TextSnapshot drivationTextInfoRecord = obj as TextSnapshot;
			if (drivationTextInfoRecord != null
				&& drivationTextInfoRecord.Text == Text
				&& drivationTextInfoRecord.SelectionStart == SelectionStart
				&& drivationTextInfoRecord.SelectionLength == SelectionLength)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	private int _changeLength;
	/// <summary>
	/// -1 means no text difference has been seen yet, which is exactly what HasChange tests.
	/// </summary>
	private int _commonPrefix = -1;
	private TextSnapshot _originalRecord;
	private TextSnapshot _latestRecord;
	private List<TextSnapshot> _Records = new List<TextSnapshot>();

	public bool HasChange
	{
		get
		{
			return !(_commonPrefix == -1);
		}
	}

	/// <summary>
	///  Position Of Changed Part
	/// </summary>
	public int CommonPrefix
	{
		get
		{
			return _commonPrefix;
		}
	}

	public int ChangeLength
	{
		get
		{
			return _changeLength;
		}
	}

	/// <summary>
	/// Old Text
	/// </summary>
	public string InitialText
	{
		get
		{
			return _originalRecord.Text;
		}
	}

	/// <summary>
	/// New Text
	/// </summary>
	public string CurrentText
	{
		get
		{
			if (HasChange)
			{
				return _latestRecord.Text;
			}
			return String.Empty;
		}
	}

	public string InsertedText
	{
		get
		{
			if (HasChange)
			{
				return InitialText.Substring(CommonPrefix, ChangeLength);
			}
			return String.Empty;
		}
	}

	/// <summary>
	/// New Text in TextBox
	/// </summary>
	public string RemovedText
	{
		get
		{
			if (HasChange)
			{
				string original = InitialText;
				string latest = CurrentText;
				// Length is the changed span in the current text, ChangeLength plus growth; in the
				// example below, 0 + 4 - 3 = 1.
				return latest.Substring(CommonPrefix, ChangeLength + latest.Length - original.Length);
			}
			return String.Empty;
		}
	}


	public TextChangeTracker(string text, int position, int length)
	{
		_originalRecord = new TextSnapshot(text, position, length);
		_latestRecord = _originalRecord;
		_Records.Add(_latestRecord);
	}

	private void PushRecord(TextSnapshot record)
	{
		// A reference check only: a new snapshot with equal contents is still appended.
		if (record == null || _latestRecord == record)
		{
			return;
		}
		if (record.Text != _latestRecord.Text)
		{
			string original = _originalRecord.Text;
			string former = _latestRecord.Text;
			string current = record.Text;
			Int32 identical_CountFromHeader = 0;
			Int32 identical_HeaderCount = Math.Min(
				_latestRecord.SelectionStart,
				record.SelectionStart);
			// The prefix can only shrink across updates: it is capped by both selection starts and
			// by the earlier prefix.
			int header_Count = (_commonPrefix == -1) ?
				identical_HeaderCount :
				Math.Min(_commonPrefix, identical_HeaderCount);
			// Counts matching characters up to the first difference.
			for (int i = 0; i < header_Count; i++)
			{
				if (original[i] != current[i])
				{
					break;
				}
				identical_CountFromHeader++;
			}
			Int32 identical_CountFromEnd = 0;
			Int32 identical_EndCount = Math.Min(
				former.Length - _latestRecord.SelectionEnd,
				current.Length - record.SelectionEnd);
			int end_Count = (_commonPrefix == -1) ?
				identical_EndCount :
				Math.Min(original.Length - (_changeLength + _commonPrefix), identical_EndCount);
			for (int i = 0; i < end_Count; i++)
			{
				if (original[original.Length - 1 - i] != current[current.Length - 1 - i])
				{
					break;
				}
				identical_CountFromEnd++;
			}

			_commonPrefix = identical_CountFromHeader;
			_changeLength = original.Length - identical_CountFromEnd - identical_CountFromHeader;
		}

		_latestRecord = record;
		_Records.Add(_latestRecord);
	}

	public void Update(string text, int position, int length)
	{
		PushRecord(new TextSnapshot(text, position, length));
	}
}
