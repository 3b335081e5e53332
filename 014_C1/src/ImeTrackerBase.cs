/*
 * Base for monitors that turn edits in a text control into change reports for FuriganaTracker. A
 * TextChangeTracker snapshot holds the text and selection as of the last baseline. Key and mouse
 * presses outside IME editing re-baseline it, text changes feed it, and NotifyChange raises
 * SourceChanged with the diff and then re-baselines. During an IME composition the report is held
 * back by imeInCompatibilityMode. It is released on key up, on the next composition change, or
 * when the composition window closes and the IME description check passes. Initialize must run
 * before any handler touches Snapshot.
 */
using System;
using System.Text;
using System.Windows.Forms;
using C1.Win.Input.GrapeCity.Framework.Input;

internal abstract class ImeTrackerBase : ITextMonitor, IDisposable
{
	protected TextChangeTracker Snapshot;
	protected Control Target;
	private Ime _ime;
	private bool imeInCompatibilityMode;
	/// <summary>
	/// Composition read at the last composition change; activation, deactivation, Attach, Detach
	/// and each new composition clear it.
	/// </summary>
	private ImeComposition _observer_InsertFurigana;

	protected ImeTrackerBase(Control ctrl)
	{
		Target = ctrl;
		HookEvents();
	}

	private Ime Ime
	{
		get
		{
			return _ime;
		}
		set
		{
			if (_ime != null)
			{
				_ime.CompositionWindow.CompositionChanged -= OnCompositionChanged;
				_ime.CompositionWindow.Closed -= CompositionWindow_Closed;
				_ime.Activated -= OnActivated;
				_ime.Deactivated -= OnDeactivated;
			}
			_ime = value;
			if (_ime != null)
			{
				_ime.CompositionWindow.CompositionChanged += OnCompositionChanged;
				_ime.CompositionWindow.Closed += CompositionWindow_Closed;
				_ime.Activated += OnActivated;
				_ime.Deactivated += OnDeactivated;
			}
		}
	}

	protected virtual string Text
	{
		get
		{
			return Target.Text;
		}
	}

	protected abstract Int32 SelectionStart { get; }

	protected abstract Int32 SelectionLength { get; }

	public string ControlText
	{
		get
		{
			return Target.Text;
		}
	}

	public Control TargetControl
	{
		get
		{
			return Target;
		}
	}

	public TextSegmentList MatchedSegments
	{
		get
		{
			if (Target.Focused)
			{
				// RemovedText is the text now occupying the changed range, and composition
				// segments are returned only when their text matches it exactly. The stored
				// composition is tried first, then the IME's current one; an unfocused control
				// always gets null.
				string text = Snapshot.RemovedText;
				ImeComposition furigana = _observer_InsertFurigana;
				TextSegmentList result = null;
				if (furigana != null)
				{
					result = ImeTextConverter.ToSegments(furigana);
					if (result != null && result.Count > 0 && result.Text == text)
					{
						return result;
					}
				}
				furigana = null;
				ImeComposition furigana2 = ImeTextConverter.ReadComposition(Ime);
				if (furigana2 != null)
				{
					TextSegmentList furigana3 = ImeTextConverter.ToSegments(furigana2);
					if (furigana3 != null && furigana3.Count > 0 && furigana3.Text == text)
					{
						return furigana3;
					}
				}
			}
			return null;
		}
	}

	public event EventHandler<CompositionEventArgs> SourceChanged;

	protected virtual void RaiseSourceChanged(CompositionEventArgs e)
	{
		if (SourceChanged != null)
		{
			SourceChanged(this, e);
		}
	}

	public void Attach(Ime ime)
	{
		Ime = ime;
		_observer_InsertFurigana = null;
	}

	public void Detach()
	{
		Ime = null;
		_observer_InsertFurigana = null;
	}

	public void Update(Ime ime)
	{
		Ime = ime;
	}

	public void Initialize()
	{
		if (!string.IsNullOrEmpty(Text))
		{
			// Diffs an empty baseline against the existing text so it is reported as one
			// insertion: for "abc", CommonPrefix and ChangeLength are 0 and RemovedText is "abc".
			Snapshot = new TextChangeTracker(string.Empty, 0, 0);
			Snapshot.Update(Text, Text.Length, 0);
			NotifyChange();
		}
		// Re-baselines on the real text and selection whether or not anything was reported.
		CaptureSnapshot();
	}

	protected void OnDeactivated(object sender, EventArgs e)
	{
		_observer_InsertFurigana = null;
	}

	protected void OnActivated(object sender, EventArgs e)
	{
		_observer_InsertFurigana = null;
	}

	private void CompositionWindow_Closed(object sender, EventArgs e)
	{
		InCompositionChanged();
	}

	protected void OnMouseDown(object sender, MouseEventArgs e)
	{
		if (Ime == null)
		{
			return;
		}
		// While the IME is editing, presses leave the baseline where it is.
		if (!Ime.IsEditing)
		{
			CaptureSnapshot();
		}
	}

	protected void OnKeyDown(object sender, KeyEventArgs e)
	{
		if (Ime == null)
		{
			return;
		}
		if (!Ime.IsEditing)
		{
			CaptureSnapshot();
		}
	}

	protected void OnKeyUp(object sender, KeyEventArgs e)
	{
		if (imeInCompatibilityMode)
		{
			imeInCompatibilityMode = false;
			NotifyChange();
		}
	}

	protected virtual void OnTextChanged(object sender, EventArgs e)
	{
		UpdateSnapshot();
		// The snapshot is always fed, but while a composition is pending the report waits for a
		// release point.
		if (!imeInCompatibilityMode)
		{
			NotifyChange();
		}
	}

	protected void OnCompositionChanged(object sender, Ime.ImeCompositionChangedEventArgs e)
	{
		_observer_InsertFurigana = null;
		// A report pending from the previous composition is flushed before the baseline is reset
		// for the new one.
		if (imeInCompatibilityMode)
		{
			imeInCompatibilityMode = false;
			NotifyChange();
		}
		if (Target.Focused)
		{
			imeInCompatibilityMode = true;
			CaptureSnapshot();
			_observer_InsertFurigana = ImeTextConverter.ReadComposition(Ime);
		}
	}

	private void InCompositionChanged()
	{
		if (!IsCallFromATOK())
		{
			return;
		}
		if (TargetControl.IsHandleCreated)
		{
			// BeginInvoke defers the flush until after the Closed handler returns; without a
			// window handle the flush runs inline.
			TargetControl.BeginInvoke(new Action<object>(delegate (object o)
			{
				if (imeInCompatibilityMode)
				{
					imeInCompatibilityMode = false;
					NotifyChange();
					return;
				}
			}), new object[]
			{
				null
			});
			return;
		}
		if (imeInCompatibilityMode)
		{
			imeInCompatibilityMode = false;
			NotifyChange();
		}
	}

	private bool IsCallFromATOK()
	{
		// GetKeyboardLayout(0) reads the calling thread's layout. The first ImmGetDescription
		// call, with no buffer, returns the length; one is added for the terminator before the
		// second call fills the buffer, then a case-insensitive substring test decides.
		IntPtr keyboardLayout = ImmNative.GetKeyboardLayout(0);
		int descriptionLength = ImmNative.ImmGetDescription(keyboardLayout, IntPtr.Zero, 0);
		if (descriptionLength > 0)
		{
			descriptionLength++;
			StringBuilder stringBuilder = new StringBuilder(descriptionLength);
			ImmNative.ImmGetDescription(keyboardLayout, stringBuilder, descriptionLength);
			string text = stringBuilder.ToString();
			if (!string.IsNullOrEmpty(text) && text.IndexOf("ATOK", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}
		}
		return false;
	}

	protected virtual void HookEvents()
	{
		Target.TextChanged += OnTextChanged;
		Target.KeyUp += OnKeyUp;
		Target.KeyDown += OnKeyDown;
		Target.MouseDown += OnMouseDown;
	}

	protected virtual void UnhookEvents()
	{
		Target.TextChanged -= OnTextChanged;
		Target.KeyUp -= OnKeyUp;
		Target.KeyDown -= OnKeyDown;
		Target.MouseDown -= OnMouseDown;
	}

	protected void NotifyChange()
	{
		// With no text difference nothing is raised and the baseline is kept, so later edits still
		// diff against it.
		if (Snapshot.HasChange)
		{
			CompositionEventArgs textSourceChangedEventArgs = new CompositionEventArgs();
			textSourceChangedEventArgs.CompositionText = Snapshot.InitialText;
			textSourceChangedEventArgs.CompositionReading = Snapshot.CurrentText;
			textSourceChangedEventArgs.SelectionStart = Snapshot.CommonPrefix;
			textSourceChangedEventArgs.SelectionLength = Snapshot.ChangeLength;
			textSourceChangedEventArgs.CandidateText = Snapshot.InsertedText;
			textSourceChangedEventArgs.ClauseText = Snapshot.RemovedText;
			RaiseSourceChanged(textSourceChangedEventArgs);
			// Re-baselining keeps the next diff relative to what was just reported.
			CaptureSnapshot();
		}
	}

	protected virtual void CaptureSnapshot()
	{
		Snapshot = new TextChangeTracker(Text, SelectionStart, SelectionLength);
	}

	protected virtual void UpdateSnapshot()
	{
		Snapshot.Update(Text, SelectionStart, SelectionLength);
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
		// Removes only control handlers; IME handlers stay until Detach.
		UnhookEvents();
	}
}
