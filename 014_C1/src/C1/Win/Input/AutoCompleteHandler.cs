/*
 * Provides type-ahead for a SuggestComboBox: its key events go to HandleKeyDown and
 * HandleKeyPress, which work out the text the key will produce and look up matching entries in the
 * custom source or the list items. The handler then either fills in the rest of the first match
 * with the added part selected (append) or opens the drop-down (suggest). Shared state links the
 * calls: inputText is what the user actually typed, isSuggesting marks an open session, isAppended
 * marks a shown completion, and pendingDropDown defers opening the list until ShowPendingDropDown
 * runs. CloseSuggestion ends a session and empties inputText.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.Input
{
	internal class AutoCompleteHandler
	{
		private SuggestComboBox comboBox;

		/// <summary>
		/// Set when a session starts without an appended completion; ShowPendingDropDown consumes
		/// it.
		/// </summary>
		private bool pendingDropDown;
		private bool isSuggesting;
		private bool isAppended;
		private string inputText;
		/// <summary>
		/// HideSelection value recorded on focus, so losing focus can set it back to true.
		/// </summary>
		private bool hideSelection = true;
		
		public AutoCompleteHandler(SuggestComboBox comboBox)
		{
			this.comboBox = comboBox;
		}

		public bool IsSuggesting => this.isSuggesting;

		/// <summary>
		/// Acts only while suggesting and while the shown text still contains the typed text,
		/// ignoring case; the selection collapses to a caret at the end.
		/// </summary>
		public void MoveCaretToEnd()
		{
			if (this.isSuggesting && this.comboBox.Text.Contains(this.inputText, StringComparison.CurrentCultureIgnoreCase))
			{
				this.comboBox.Select(this.comboBox.Text.Length, 0);
			}
		}

		public void ShowPendingDropDown()
		{
			if (this.pendingDropDown)
			{
				this.comboBox.DroppedDown = true;
				if (this.isSuggesting)
				{
					this.comboBox.m_y(this.comboBox.AutoSuggestMode, this.inputText);
				}
			}
			// Cleared on every call, so an old request cannot open the list later.
			this.pendingDropDown = false;
		}

		public void EndSuggestion()
		{
			this.isSuggesting = false;
		}
		
		/// <summary>
		/// Escape closes and restores the typed text; Enter and Tab accept, and only Enter selects
		/// the whole text afterwards.
		/// </summary>
		public void HandleKeyDown(KeyEventArgs e)
		{
			if (this.isSuggesting && this.comboBox.DroppedDown)
			{
				if (e.KeyCode == Keys.Escape)
				{
					this.CloseSuggestion(updateText: false);
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
				{
					this.CloseSuggestion(updateText: true, selectText: e.KeyCode == Keys.Enter);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Every branch taken while the list is open marks the key handled and clears KeyChar, so
		/// the box's own editing never runs and its text changes only through m_aa.
		/// </summary>
		public void HandleKeyPress(KeyPressEventArgs e)
		{
			if (this.isSuggesting && this.comboBox.DroppedDown)
			{
				string newInputText = this.GetInputText(e.KeyChar);
				inputText = newInputText;
				this.comboBox.m_y(this.comboBox.AutoSuggestMode, this.inputText);
				// Clearing the text or typing past every entry ends the session.
				if (newInputText.Length == 0 || this.FindMatches(this.inputText).Count == 0)
				{
					this.CloseSuggestion();
					e.Handled = true;
					e.KeyChar = '\0';
				}
				else if (isAppended)
				{
					// Backspace drops the shown completion and leaves just the typed text, with
					// the caret at the end.
					if (e.KeyChar == '\b')
					{
						isAppended = false;
						this.comboBox.m_aa(newInputText);
						this.comboBox.Select(this.comboBox.Text.Length, 0);
						e.Handled = true;
						e.KeyChar = '\0';
					}
					else
					{
						string text = this.FindMatches(this.inputText).Find((string x) => x.StartsWith(this.inputText, StringComparison.CurrentCultureIgnoreCase)) ?? this.inputText;
						this.comboBox.m_aa(text);
						// Selects the completed tail: typed "ap" and match "Apple" give 0 + 2 = 2,
						// so Select(2, 3) highlights "ple".
						int num = text.IndexOf(this.inputText, 0, StringComparison.CurrentCultureIgnoreCase) + this.inputText.Length;
						this.comboBox.Select(num, text.Length - num);
						e.Handled = true;
						e.KeyChar = '\0';
					}
				}
				else if (e.KeyChar != '\b' && e.KeyChar != '.' && this.comboBox.AutoCompleteMode == AutoCompleteMode.SuggestAppend && this.FindMatches(this.inputText).Exists((string x) => x.StartsWith(this.inputText, StringComparison.CurrentCultureIgnoreCase)))
				{
					string text2 = this.FindMatches(this.inputText).Find((string x) => x.StartsWith(this.inputText, StringComparison.CurrentCultureIgnoreCase));
					isAppended = true;
					int num2 = text2.IndexOf(newInputText, 0, StringComparison.CurrentCultureIgnoreCase) + newInputText.Length;
					this.comboBox.m_aa(text2);
					this.comboBox.Select(num2, text2.Length - num2);
					e.Handled = true;
					e.KeyChar = '\0';
				}
				else
				{
					this.comboBox.m_aa(this.inputText);
					this.comboBox.Select(this.comboBox.Text.Length, 0);
					e.Handled = true;
					e.KeyChar = '\0';
				}
			}
			else
			{
				// With the list closed, an append is tried first; after that, a suggestion session
				// may be started on the same keystroke.
				string newInputText2 = this.GetInputText(e.KeyChar);
				// Appending requires at least one match starting with the input, so the match
				// found below is never null.
				if (e.KeyChar != '\b' && this.CanAppend(newInputText2) && this.FindMatches(newInputText2).Exists((string x) => x.StartsWith(newInputText2, StringComparison.CurrentCultureIgnoreCase)))
				{
					this.inputText = newInputText2;
					isAppended = true;
					e.Handled = true;
					e.KeyChar = '\0';
					string text3 = this.FindMatches(newInputText2).Find((string x) => x.StartsWith(newInputText2, StringComparison.CurrentCultureIgnoreCase));
					this.comboBox.m_aa(text3);
					int num3 = text3.IndexOf(this.inputText, 0, StringComparison.CurrentCultureIgnoreCase) + this.inputText.Length;
					this.comboBox.Select(num3, text3.Length - num3);
				}
				else
				{
					// Enter while a completion is shown accepts it by selecting the whole text and
					// swallowing the key.
					if (isAppended && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar == '\r')
					{
						e.Handled = true;
						e.KeyChar = '\0';
						this.comboBox.SelectAll();
					}
					isAppended = false;
				}
				// Key 27 is Escape. If a completion was appended the list opens at once; otherwise
				// opening waits for ShowPendingDropDown.
				if (this.CanShowSuggestions(newInputText2) && e.KeyChar != 27)
				{
					this.inputText = newInputText2;
					isSuggesting = true;
					if (isAppended)
					{
						this.comboBox.DroppedDown = true;
					}
					else
					{
						pendingDropDown = true;
					}
					this.comboBox.m_y(this.comboBox.AutoSuggestMode, this.inputText);
				}
			}
		}

		/// <summary>
		/// Acts only while a completion is shown. On gaining focus, HideSelection is turned off
		/// after a short delay so the completed tail stays highlighted; on losing focus it is set
		/// back to true if it was true when recorded.
		/// </summary>
		public void OnFocusChanged(bool focused)
		{
			if (isSuggesting && isAppended)
			{
				if (focused)
				{
					if (this.comboBox.HideSelection)
					{
						hideSelection = this.comboBox.HideSelection;
						this.ShowSelectionDeferred();
					}
				}
				else if (!this.comboBox.HideSelection && hideSelection)
				{
					this.comboBox.HideSelection = true;
				}
			}
		}

		/// <summary>
		/// Starts a session from a given prefix only when CanAppend allows it, fills in the first
		/// prefix match, selects the added tail and opens the list.
		/// </summary>
		public void StartSuggestion(string prefix)
		{
			if (this.CanAppend(prefix))
			{
				this.inputText = prefix;
				isSuggesting = true;
				string text = this.FindMatches(prefix).Find((string x) => x.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase)) ?? prefix;
				this.comboBox.m_aa(text);
				int num = text.IndexOf(this.inputText, 0, StringComparison.CurrentCultureIgnoreCase) + this.inputText.Length;
				this.comboBox.Select(num, text.Length - num);
				if (isSuggesting)
				{
					this.comboBox.DroppedDown = true;
				}
				else
				{
					pendingDropDown = true;
				}
				this.comboBox.m_y(this.comboBox.AutoSuggestMode, this.inputText);
			}
		}

		private void ShowSelectionDeferred()
		{
			// One-shot timer: the first Tick stops it, then clears HideSelection on the UI thread
			// about 10 ms later.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 10;
			timer.Tick += delegate(object s, EventArgs e)
			{
				((System.Windows.Forms.Timer)s).Stop();
				this.comboBox.HideSelection = false;
			};
			timer.Start();
		}

		/// <summary>
		/// Returns the text the box will hold once keyChar is applied: Escape gives "", a current
		/// selection is removed as if typed over, and the character is then inserted. Example: Text
		/// "Apple", selection 2..5, key 'r' gives "Apr".
		/// </summary>
		private string GetInputText(char keyChar)
		{
			if (keyChar == 27)
			{
				return "";
			}
			bool flag = false;
			string text = this.comboBox.Text;
			if (this.comboBox.SelectionLength > 0)
			{
				text = text.Remove(this.comboBox.SelectionStart, this.comboBox.SelectionLength);
				flag = true;
			}
			if (this.comboBox.DropDownStyle != DropDownStyle.DropDownList)
			{
				text = this.comboBox.Text;
				if (text.Length >= this.comboBox.SelectionStart && this.comboBox.SelectionLength > 0)
				{
					text = text.Remove(this.comboBox.SelectionStart, this.comboBox.SelectionLength);
				}
			}
			if (IsInputChar(keyChar))
			{
				// During a session the character is always added at the end; otherwise it goes in
				// at the caret.
				text = ((!isSuggesting && this.comboBox.SelectionStart < text.Length) ? text.Insert(this.comboBox.SelectionStart, keyChar.ToString()) : (text + keyChar));
			}
			else if (keyChar == 8 && !flag && text.Length > 0)
			{
				text = text.Remove(text.Length - 1);
			}
			return text;
		}

		/// <summary>
		/// Control characters such as backspace (8), Enter and Escape (27) return false.
		/// </summary>
		private static bool IsInputChar(char c)
		{
			if (!char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c) && !char.IsPunctuation(c))
			{
				return char.IsSymbol(c);
			}
			return true;
		}

		/// <summary>
		/// Prefix matches are always kept, and matches anywhere only in Contains mode, all compared
		/// ignoring case. An empty prefix matches every item. Duplicates are dropped
		/// case-sensitively, and the sort means Find later picks the alphabetically first match.
		/// </summary>
		private List<string> FindMatches(string prefix)
		{
			List<string> list = new List<string>();
			foreach (string item in this.GetSourceItems())
			{
				if (!list.Contains(item))
				{
					int num = item.IndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
					if (num == 0 || (num > 0 && this.comboBox.AutoSuggestMode == AutoSuggestMode.Contains))
					{
						list.Add(item);
					}
				}
			}
			list.Sort();
			return list;
		}
		
		/// <summary>
		/// Yields lazily: custom source strings, or m_z(i) for i below p_e; any other source yields
		/// nothing.
		/// </summary>
		private System.Collections.IEnumerable GetSourceItems()
		{
			if (this.comboBox.AutoCompleteSource == AutoCompleteSource.CustomSource)
			{
				foreach (string item in this.comboBox.AutoCompleteCustomSource)
				{
					yield return item;
				}
			}
			else if (this.comboBox.AutoCompleteSource == AutoCompleteSource.ListItems)
			{
				for (int i = 0; i < this.comboBox.p_e; i++)
				{
					yield return this.comboBox.m_z(i);
				}
			}
		}

		/// <summary>
		/// The first failing check returns false. The match search runs last.
		/// </summary>
		private bool CanShowSuggestions(string text)
		{
			if (this.comboBox.p_d)
			{
				return false;
			}
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			// While the list is already down, suggestions are refreshed only for the ListItems
			// source.
			if (this.comboBox.DroppedDown && this.comboBox.AutoCompleteSource != AutoCompleteSource.ListItems)
			{
				return false;
			}
			if (!this.comboBox.AutoCompleteMode.HasFlag(AutoCompleteMode.Suggest))
			{
				return false;
			}
			if (this.comboBox.AutoCompleteSource != AutoCompleteSource.ListItems && (this.comboBox.AutoCompleteSource != AutoCompleteSource.CustomSource || this.comboBox.AutoCompleteCustomSource == null || this.comboBox.AutoCompleteCustomSource.Count == 0))
			{
				return false;
			}
			if (this.FindMatches(text).Count == 0)
			{
				return false;
			}
			return true;
		}

		private bool CanAppend(string value)
		{
			// Local copy captured by the lambda below.
			string text = value;
			if (this.comboBox.p_d)
			{
				return false;
			}
			// Unless a completion is already shown, the caret or selection must reach the end of
			// the text.
			if (!isAppended && this.comboBox.SelectionStart + this.comboBox.SelectionLength < this.comboBox.Text.Length)
			{
				return false;
			}
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			if (!this.comboBox.AutoCompleteMode.HasFlag(AutoCompleteMode.Append))
			{
				return false;
			}
			if (this.comboBox.AutoCompleteSource != AutoCompleteSource.ListItems && (this.comboBox.AutoCompleteSource != AutoCompleteSource.CustomSource || this.comboBox.AutoCompleteCustomSource == null || this.comboBox.AutoCompleteCustomSource.Count == 0))
			{
				return false;
			}
			List<string> list = this.FindMatches(text);
			if (list.Count == 0)
			{
				return false;
			}
			// Nothing is left to append when the typed text already equals an entry ignoring case,
			// e.g. "apple" against "Apple".
			if (list.FindAll((string x) => string.Compare(text, x, true) == 0).Count > 0)
			{
				return false;
			}
			return true;
		}

		private void CloseSuggestion(bool updateText = false, bool selectText = false)
		{
			string insertStr = string.Empty;
			// Captured before the list is closed and used below as the accepted entry.
			int num = this.comboBox.m_x();
			if (num != -1)
			{
				insertStr = this.comboBox.m_z(this.comboBox.m_x());
			}
			isSuggesting = false;
			this.comboBox.DroppedDown = false;
			// Escape in an editable box restores the typed text. In DropDownList with no selected
			// index the text is cleared. When accepting with no selected index, the captured m_x
			// entry is used.
			if (!updateText && this.comboBox.DropDownStyle != DropDownStyle.DropDownList)
			{
				this.comboBox.m_aa(this.inputText);
			}
			else if (this.comboBox.DropDownStyle == DropDownStyle.DropDownList && this.comboBox.SelectedIndex == -1)
			{
				this.comboBox.m_aa("");
			}
			else if (updateText && this.comboBox.SelectedIndex == -1 && num != -1)
			{
				this.comboBox.m_aa(insertStr);
			}
			inputText = string.Empty;
			this.comboBox.m_y(this.comboBox.AutoSuggestMode, this.inputText);
			if (selectText)
			{
				this.comboBox.SelectAll();
			}
			else
			{
				this.comboBox.Select(this.comboBox.Text.Length, 0);
			}
		}
	}
}
