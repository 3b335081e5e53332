/*
 * Keeps a list of text segments, each pairing text with a reading, that mirrors one supported text
 * control. Create picks an ITextMonitor from the control's type and subscribes to its
 * SourceChanged event. Each reported edit (a start offset, a length in the old text, and the new
 * text for that range) is spliced into the list by replaceFurigana. Readings come from the IME
 * composition when the monitor can match one; otherwise they are derived per punctuation-separated
 * run. FuriganaUpdated fires after each splice and after each KanaMode assignment, and
 * CombinedText renders the display text in the chosen kana mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Text;
using System.Windows.Forms;
using C1.Win.Input.GrapeCity.Editors;
using C1.Win.Input.GrapeCity.Framework.Input;

internal class FuriganaTracker : IDisposable
{
	private ITextMonitor _textSource;
	private TextSegmentList _furigana = new TextSegmentList();
	private KanaMode _kanaMode = KanaMode.Hiragana;
	private Control _ctrl;

	public event EventHandler FuriganaUpdated;

	private FuriganaTracker()
	{
	}

	private ITextMonitor TextSource
	{
		get
		{
			return _textSource;
		}
		set
		{
			// Subscribing before Initialize matters: Initialize reports text the control already
			// holds through SourceChanged, so the segment list starts in step with the control.
			if (value != _textSource)
			{
				if (_textSource != null)
				{
					_textSource.SourceChanged -= new EventHandler<CompositionEventArgs>(this.TextSource_TextSourceChanged);
				}
				_textSource = value;
				if (_textSource != null)
				{
					_textSource.SourceChanged += new EventHandler<CompositionEventArgs>(this.TextSource_TextSourceChanged);
					_textSource.Initialize();
				}
			}
		}
	}

	public TextSegmentList Segments
	{
		get
		{
			return _furigana;
		}
	}

	public string CombinedText
	{
		get
		{
			return ImeTextConverter.ConvertKana(_furigana.DisplayText, this.KanaMode);
		}
	}

	public KanaMode KanaMode
	{
		get
		{
			return _kanaMode;
		}
		set
		{
			// Fires even when the assigned value equals the current one.
			_kanaMode = value;
			OnFuriganaChanged(EventArgs.Empty);
		}
	}

	internal Control TargetControl2
	{
		get
		{
			return _ctrl;
		}
	}

	public static bool IsSupportedType(Type type)
	{
		if (typeof(TextBox).IsAssignableFrom(type) || 
			typeof(RichTextBox).IsAssignableFrom(type) || 
			type.FullName == "GrapeCity.Win.Editors.GcTextBox" ||
			type.FullName == "GrapeCity.Win.Editors.GcRichTextBox" || 
			type.FullName == "GrapeCity.Win.Spread.InputMan.CellType.GcTextBoxEditingControl" ||
			type.FullName == "GrapeCity.Win.Spread.InputMan.CellType.GcTextBoxEditingControl" ||
			type.FullName == "FarPoint.Win.Spread.CellType.RichTextEditor" ||
			type.FullName == "GrapeCity.Win.MultiRow.InputMan.GcTextBoxEditingControl")
		{
			return true;
		}
		return false;
	}

	public static FuriganaTracker Create(Control ctrl)
	{
		// A null or unsupported control yields null rather than a tracker.
		if (ctrl == null || !IsSupportedType(ctrl.GetType()))
		{
			return null;
		}
		FuriganaTracker furiganaDisplayHelper = new FuriganaTracker();
		furiganaDisplayHelper._ctrl = ctrl;
		// The source may be null; Attach, Detach, Update and Dispose then do nothing.
		furiganaDisplayHelper.TextSource = CreateTextSource(ctrl);
		return furiganaDisplayHelper;
	}

	private static ITextMonitor CreateTextSource(Control ctrl)
	{
		Type type = ctrl.GetType();
		if (typeof(TextBox).IsAssignableFrom(type))
		{
			return new TextBoxTracker(ctrl as TextBox);
		}
		if (typeof(RichTextBox).IsAssignableFrom(type))
		{
			return new RichTextBoxTracker(ctrl as RichTextBox);
		}
		// ReflectedTextTracker throws when the control lacks public int
		// SelectionStart/SelectionLength properties; the exception is swallowed and the tracker
		// runs without a source.
		if (type.FullName == "GrapeCity.Win.Editors.GcTextBox" || type.FullName == "GrapeCity.Win.Editors.GcRichTextBox" || type.FullName == "GrapeCity.Win.Spread.InputMan.CellType.GcTextBoxEditingControl" || type.FullName == "GrapeCity.Win.MultiRow.InputMan.GcTextBoxEditingControl")
		{
			try
			{
				return new ReflectedTextTracker(ctrl);
			}
			catch (Exception)
			{
				return null;
			}
		}
		return null;
	}

	public void Attach(Ime ime)
	{
		if (TextSource != null)
		{
			TextSource.Attach(ime);
		}
	}

	public void Detach()
	{
		if (TextSource != null)
		{
			TextSource.Detach();
		}
	}

	public void Update(Ime ime)
	{
		if (TextSource != null)
		{
			TextSource.Update(ime);
		}
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
		if (TextSource != null)
		{
			TextSource.Dispose();
		}
	}

	private void TextSource_TextSourceChanged(object sender, CompositionEventArgs e)
	{
		// SelectionStart and SelectionLength are the changed range in the previous text, and
		// ClauseText is what now occupies that range.
		UpdateFurigana(e.SelectionStart, e.SelectionLength, e.ClauseText);
	}

	private void UpdateFurigana(int selectionStart, int selectionLength, string text)
	{
		// Empty text means a pure deletion: the range is cut and nothing is inserted.
		if (string.IsNullOrEmpty(text))
		{
			replaceFurigana(selectionStart, selectionLength, null);
			OnFuriganaChanged(EventArgs.Empty);
			return;
		}
		// Readings captured from the IME composition are used when the monitor matched them to the
		// new text; otherwise readings are generated below.
		TextSegmentList furigana_toInsert = TextSource.MatchedSegments;
		if (furigana_toInsert != null)
		{
			replaceFurigana(selectionStart, selectionLength, furigana_toInsert);
		}
		else
		{
			TextSegmentList furigana = new TextSegmentList();
			StringBuilder stringBuilder = new StringBuilder();
			// Splits at punctuation: each run between marks goes through GetSegments, and each
			// mark becomes a segment built from the character alone. For "ab、c" the list is
			// GetSegments("ab"), a segment for "、", then GetSegments("c").
			foreach (Char c in text)
			{
				if (Char.IsPunctuation(c))
				{
					if (stringBuilder.Length > 0)
					{
						TextSegmentList furigana1 = ImeTextConverter.GetSegments(stringBuilder.ToString());
						if (furigana1 != null)
						{
							furigana.AddRange(furigana1);
						}
					}
					furigana.Add(new TextSegment(c.ToString(), c.ToString()));
					stringBuilder = new StringBuilder();
				}
				else
				{
					stringBuilder.Append(c);
				}
			}
			if (stringBuilder.Length > 0)
			{
				TextSegmentList furigana2 = ImeTextConverter.GetSegments(stringBuilder.ToString());
				if (furigana2 != null)
				{
					furigana.AddRange(furigana2);
				}
			}
			replaceFurigana(selectionStart, selectionLength, furigana);
		}
		OnFuriganaChanged(EventArgs.Empty);
	}

	/// <summary>
	/// Builds a new list, walking segments with num as the current segment's start offset counted
	/// in Text characters. Segments wholly before position, or at or after position+length, are
	/// kept. A segment straddling an edge keeps only its part outside the range, re-segmented
	/// against its display text and carrying its IsFixed flag. Example: "ab","cd","ef" with
	/// position 3 and length 2 keeps "ab", the prefix "c" and the suffix "f".
	/// </summary>
	private void replaceFurigana(int position, int length, TextSegmentList furiganaToInsert)
	{
		TextSegmentList furigana = new TextSegmentList();
		int num = 0;
		foreach (TextSegment furiganaSegment in Segments)
		{
			int num2 = num + furiganaSegment.Text.Length;
			if (num2 <= position)
			{
				furigana.Add(furiganaSegment);
				num = num2;
			}
			else if (num >= position + length)
			{
				furigana.Add(furiganaSegment);
				num = num2;
			}
			else
			{
				if (num < position)
				{
					TextSegmentList furigana2 = ImeTextConverter.GetSegmentsByPrefix(furiganaSegment.Text.Substring(0, position - num), furiganaSegment.DisplayText);
					if (furigana2 != null)
					{
						foreach (TextSegment furiganaSegment2 in furigana2)
						{
							furigana.Add(new TextSegment(furiganaSegment2.Text, furiganaSegment2.Reading, furiganaSegment.IsFixed));
						}
					}
				}
				if (num2 > position + length)
				{
					TextSegmentList furigana3 = ImeTextConverter.GetSegmentsBySuffix(furiganaSegment.Text.Substring(position + length - num), furiganaSegment.DisplayText);
					if (furigana3 != null)
					{
						foreach (TextSegment furiganaSegment3 in furigana3)
						{
							furigana.Add(new TextSegment(furiganaSegment3.Text, furiganaSegment3.Reading, furiganaSegment.IsFixed));
						}
					}
				}
				num = num2;
			}
		}
		// Inserts after the first kept segment whose running end reaches position; in the example
		// the ends are 2 then 3, so, if the prefix call returned one segment, the new segments
		// land between "c" and "f".
		if (furiganaToInsert != null)
		{
			if (position == 0)
			{
				furigana.InsertRange(0, furiganaToInsert);
			}
			else
			{
				num = 0;
				for (Int32 i = 0; i < furigana.Count; i++)
				{
					num += furigana[i].Text.Length;
					if (num >= position)
					{
						furigana.InsertRange(i + 1, furiganaToInsert);
						break;
					}
				}
			}
		}
		_furigana = furigana;
	}

	protected virtual void OnFuriganaChanged(EventArgs e)
	{
		if (FuriganaUpdated != null)
		{
			FuriganaUpdated(this, e);
		}
	}
}
