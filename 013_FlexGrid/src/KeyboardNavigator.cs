/*
 * Turns keyboard input on a C1FlexGridBase into cursor moves, clipboard commands, starts of
 * editing, F3 find-next and incremental auto-search. ShouldHandleKeyDown says which keys this
 * class claims, while ProcessKeyDown, ProcessKeyPress and ProcessKeyUp act on the events and
 * mostly return true when a key was consumed. ProcessKeyDown tries its checks in a fixed order:
 * clipboard, special keys, search, Escape, movement, then F3. Search state is the shared
 * searchText plus searchTimer: AppendSearchChar extends the text and restarts the timer, and
 * moves, edits, Escape or a timer tick clear it through ResetSearch. Tab can be handed to outer
 * controls through SendKeys.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using C1.Win.FlexGrid;
using C1.Util.Win;

internal class KeyboardNavigator : IDisposable
{
    /// <summary>
    /// Windows message id passed to the editor hooks in TypeCharacter, so a character reaches them
    /// as a typed key.
    /// </summary>
    const int WM_CHAR = 0x0102;

    /// <summary>
    /// In seconds; SearchDelay turns it into 1000 ms on the timer.
    /// </summary>
    internal const double DefaultSearchDelay = 1d;

    internal C1FlexGridBase grid;
    internal GridChangeNotifier gridCore;
    internal AutoSearchEnum searchMode;
    internal double searchDelay;
    /// <summary>
    /// A Windows Forms timer, so Tick runs on the UI thread and can touch the grid directly.
    /// </summary>
    internal Timer searchTimer;
    internal KeyActionEnum enterAction;
    internal KeyActionEnum tabAction;
    /// <summary>
    /// Never null after construction. Empty means no search is in progress.
    /// </summary>
    internal string searchText;
    /// <summary>
    /// Re-entrancy guard for ForwardTab while SendKeys.SendWait is pumping messages.
    /// </summary>
    bool sendingTab;

    internal KeyboardNavigator(C1FlexGridBase grid)
    {
        this.grid = grid;
        gridCore = grid.p_l;
        searchTimer = new Timer();
        searchTimer.Tick += new EventHandler(OnSearchTimerTick);

        // By default Enter moves down and Tab is not claimed by the grid.
        enterAction = KeyActionEnum.MoveDown;
        tabAction = KeyActionEnum.None;
        searchText = string.Empty;            

        SearchDelay = DefaultSearchDelay;
        // searchText is still empty here, so this only makes sure the timer is stopped.
        ResetSearch();
    }

    /// <summary>
    /// The finalizer only marks the object disposed. The timer is disposed only through Dispose().
    /// </summary>
    ~KeyboardNavigator()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    bool disposed = false;
    protected virtual void Dispose(bool disposing)
    {
        if (this.disposed)
        {
            return;
        }
        if (disposing)
        {
            if (searchTimer != null)
                searchTimer.Dispose();
        }
        disposed = true;
    }

    internal AutoSearchEnum SearchMode
    {
        get { return searchMode; }
        set
        {
            // Changing the mode ends any search in progress. Setting the same mode keeps it.
            if (value != searchMode)
            {
                searchMode = value;
                ResetSearch();
            }
        }
    }

    internal double SearchDelay
    {
        get { return searchDelay; }
        set
        {
            // Zero and negative delays throw. The cast then truncates to whole milliseconds, so
            // 1.2345 s becomes 1234 ms.
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException(C1.Win.FlexGrid.Localization.Strings.Errors.AutoSearchDelayMustBePositive);
            }

            searchDelay = Math.Max(0, value);
            searchTimer.Interval = (int)(searchDelay * 1000);
        }
    }

    internal bool ShouldHandleKeyDown(Keys key)
    {
        bool ctrl = (((int)key) & (int)Keys.Control) != 0;
        bool alt = (((int)key) & (int)Keys.Alt) != 0;
        bool shift = (((int)key) & (int)Keys.Shift) != 0;
        // Modifier flags are read above and then stripped, so the switch sees only the key code.
        key &= ~Keys.Modifiers;
        switch (key)
        {
            case Keys.PageUp: // CONST_PGUP:
            case Keys.PageDown: // CONST_PGDN:
                {
                    return true;
                }
            case Keys.Enter: // CONST_ENTER:
                {
                    return this.enterAction != KeyActionEnum.None;
                }
            case Keys.Tab: // CONST_TAB:
                {
                    // Tab is left to others when Ctrl or Alt is held. Under MoveAcrossOut it is
                    // also left to others while the cursor is in a fixed row or column, or at the
                    // boundary cell: the m_b() row and column for Shift+Tab, or the m_c() row and
                    // column for Tab.
                    if (((ctrl || alt) || (this.tabAction == KeyActionEnum.MoveAcrossOut && (grid.Row < grid.Rows.Fixed || grid.Col < grid.Cols.Fixed || (shift ? grid.Row == grid.Rows.m_b() && grid.Col == grid.Cols.m_b() : grid.Row == grid.Rows.m_c() && grid.Col == grid.Cols.m_c())))))
                    {
                        return false;
                    }
                    return this.tabAction != KeyActionEnum.None;
                }
            case Keys.Up: // CONST_UP:
            case Keys.Down: // CONST_DOWN:
            case Keys.Right: // CONST_RIGHT:
            case Keys.Left: // CONST_LEFT:
            case Keys.F2: // CONST_F2:
            case Keys.F4: // CONST_F4:
                {
                    return true;
                }
            // Backspace and every key not listed are not claimed.
            case Keys.Back: // CONST_BACKSPACE:
            default:
                {
                    return false;
                }
        }
    }

    internal bool ProcessKeyDown(KeyEventArgs e)
    {
        // The call through gridCore.v gets the key first; if it returns true, nothing below runs.
        if (gridCore.v.m_d(grid, e))
        {
            return true;
        }

        if (!grid.m_az())
        {
            return false;
        }

        // Modifiers come from the live keyboard state, not from e.
        bool shift = (Control.ModifierKeys & Keys.Shift) != 0;
        bool control = (Control.ModifierKeys & Keys.Control) != 0;
        bool alt = (Control.ModifierKeys & Keys.Alt) != 0;

        // Ctrl+C, Ctrl+Insert, Ctrl+X, Shift+Delete, Ctrl+V, Shift+Insert
        if (grid.AutoClipboard && CheckClipboardKeys(e.KeyCode, control, shift))
        {
            return true;
        }

        bool retVal;
        // CheckSpecialKeys may claim a key and still report false as the result, for example when
        // F2 cannot start editing.
        if (CheckSpecialKeys(e.KeyCode, alt, out retVal))
            return retVal;

        if (CheckSearchKey(e.KeyCode))
        {
            return true;
        }

        if (CheckIfEscape(e.KeyCode))
        {
            return true;
        }

        MoveCursorEnum moveEnum = GetMoveCursorEnum(e.KeyCode, control, shift, alt);
        if (moveEnum != MoveCursorEnum.None)
        {
            // Any cursor move ends the incremental search.
            ResetSearch();

            // Shift extends the selection only for non-Tab keys and only when grid.p_j.m_j() is
            // true.
            bool extend = shift && grid.p_j.m_j() && e.KeyCode != Keys.Tab;

            // In MultiRange mode, a plain move (no extend, no Ctrl) first calls grid.p_j.m_aa().
            if (grid.SelectionMode == SelectionModeEnum.MultiRange && !extend && !control)
            {
                grid.p_j.m_aa();
            }

            grid.MoveSelection(moveEnum, extend);

            // With PreserveEditMode on and grid.p_k.p true, typing '\r' reopens the editor at the
            // new cell, and TypeCharacter's result becomes the return value.
            return (grid.PreserveEditMode && grid.p_k.p) ? TypeCharacter('\r') : true;
        }

        // Only F3 does anything here. The key is reported as not consumed even when a match is
        // found.
        FindNext(e.KeyCode, e.Shift);
        return false;
    }

    private bool CheckClipboardKeys(Keys key, bool control, bool shift)
    {
        if (grid.AutoClipboard)
        {
            if (control && (key == Keys.C || key == Keys.Insert))
            {
                grid.Copy();
                return true;
            }
            if ((control && key == Keys.X) || (shift && key == Keys.Delete))
            {
                grid.Cut();
                return true;
            }
            if ((control && key == Keys.V) || (shift && key == Keys.Insert))
            {
                // Paste keys are consumed even when editing is off, so they do nothing else.
                if (grid.AllowEditing)
                {
                    grid.Paste();
                }
                return true;
            }

            // A plain Delete clears the selection through Selection.m_b() only when editing is
            // allowed, the range is valid and its top-left cell has no check box. The key is
            // consumed in every case.
            if (!control && !shift && key == Keys.Delete)
            {
                CellRange cr = grid.Selection;
                if (grid.AllowEditing && cr.IsValid && grid.GetCellCheck(cr.TopRow, cr.LeftCol) == CheckEnum.None)
                    grid.Selection.m_b();
                return true;
            }

        }
        return false;
    }

    private bool CheckSpecialKeys(Keys key, bool alt, out bool result)
    {
        if (key == Keys.F2) // Edit
        {
            // '\n' opens the editor without typing text into it. The result is whatever
            // TypeCharacter reports.
            result = TypeCharacter('\n');
            return true;
        }

        // F4 with no modifiers, or Alt+Down, opens the editor only for drop-down edit modes. For
        // other modes the key falls through, so Alt+Down can still move the cursor.
        if ((Control.ModifierKeys == Keys.None && key == Keys.F4) || (alt && key == Keys.Down))
        {
            // combo drop down if available
            int row = grid.Row;
            int col = grid.Col;
            CellEditMode editMode = grid.w.m_e(row, col);
            if (editMode == CellEditMode.DropDown || editMode == CellEditMode.ComboButtonDropDownList || editMode == CellEditMode.ComboDropDownOnly)
            {
                result = TypeCharacter('\n');
                return true;
            }
        }

        if (key == Keys.ProcessKey)
        {
            if (grid.Editor == null)
            {
                // GetKeyState returns a negative value while the key is held down, so a held Space
                // starts editing with a space and anything else starts it with '\r'.
                bool spaceDown = Win32.GetKeyState((int)Keys.Space) < 0;
                TypeCharacter(spaceDown ? ' ' : '\r');    // start edit
            }
            result = true;
            return true;
        }


        result = false;
        return false;
    }

    private bool CheckSearchKey(Keys key)
    {
        // Down while a search is active passes '\0' to AppendSearchChar, which looks for the next
        // match below the current row with the same text.
        if (key == Keys.Down && HasSearchText() && AppendSearchChar('\0'))
        {
            return true;
        }

        return false;
    }

    private bool CheckIfEscape(Keys key)
    {
        // Escape
        if (key == Keys.Escape && grid.DataSource != null && grid.Row > -1)
        {
            // Only data-bound rows whose source item implements IEditableObject are rolled back.
            // Otherwise Escape falls through to the movement checks.
            IEditableObject editRow = grid.Rows[grid.Row].DataSource as IEditableObject;
            if (editRow != null)
            {
                editRow.CancelEdit();
                grid.Invalidate(grid.Row, -1);
                return true;
            }
        }
        return false;
    }



    private MoveCursorEnum GetMoveCursorEnum(Keys key, bool ctrl, bool shift, bool alt)
    {
        MoveCursorEnum moveEnum = MoveCursorEnum.None;
        switch (key)
        {
            case Keys.Tab:
                moveEnum = GetTabMoveCursorEnum(shift, ctrl, alt);
                break;

            case Keys.Down:
                moveEnum = ctrl ? MoveCursorEnum.RangeBottom : MoveCursorEnum.CellDown;
                break;

            case Keys.PageDown:
                moveEnum = MoveCursorEnum.PageDown;
                break;

            case Keys.Up:
                moveEnum = ctrl ? MoveCursorEnum.RangeTop : MoveCursorEnum.CellUp;
                break;

            case Keys.PageUp:
                moveEnum = MoveCursorEnum.PageUp;
                break;

            case Keys.Right:
                // When the grid's p_d is true, Right and Left swap targets, with Ctrl picking the
                // edge move instead of a one-cell move.
                moveEnum = ((C1.Win.FlexGrid.Util.BaseControls.ScrollableControl)grid).p_d ? (ctrl ? MoveCursorEnum.CellLeftEdge : MoveCursorEnum.CellLeft)
                    : (ctrl ? MoveCursorEnum.CellRightEdge : MoveCursorEnum.CellRight);
                break;

            case Keys.Left:
                moveEnum = ((C1.Win.FlexGrid.Util.BaseControls.ScrollableControl)grid).p_d ? (ctrl ? MoveCursorEnum.CellRightEdge : MoveCursorEnum.CellRight)
                    : (ctrl ? MoveCursorEnum.CellLeftEdge : MoveCursorEnum.CellLeft);
                break;

            case Keys.Home:
                // Home and End move to the row's edge; with Ctrl they move to the range's top or
                // bottom.
                moveEnum = ctrl ? MoveCursorEnum.RangeTop : MoveCursorEnum.CellLeftEdge;
                break;

            case Keys.End:
                moveEnum = ctrl ? MoveCursorEnum.RangeBottom : MoveCursorEnum.CellRightEdge;
                break;

            case Keys.Back:
            default:
                break;
        }

        return moveEnum;
    }

    private MoveCursorEnum GetTabMoveCursorEnum(bool shift, bool ctrl, bool alt)
    {
        MoveCursorEnum moveEnum = MoveCursorEnum.None;
        switch (tabAction)
        {
            case KeyActionEnum.None:
                // Tab is handed to outer controls and None is returned, so ProcessKeyDown falls
                // through to FindNext, which ignores Tab.
                ForwardTab(ctrl, alt);
                break;

            case KeyActionEnum.MoveDown:
                moveEnum = shift ? MoveCursorEnum.CellUp : MoveCursorEnum.CellDown;
                break;

            case KeyActionEnum.MoveAcross:
                moveEnum = shift ? MoveCursorEnum.CellPrevious : MoveCursorEnum.CellNext;
                break;

            case KeyActionEnum.MoveAcrossOut:
                // Inside the grid, Tab and Shift+Tab step cell by cell. At the boundary cell
                // checked in ShouldHandleKeyDown, the key is forwarded instead.
                if (!(shift ? (grid.Row == grid.Rows.m_b() && grid.Col == grid.Cols.m_b())
                    : (grid.Row == grid.Rows.m_c() && grid.Col == grid.Cols.m_c())))
                {
                    moveEnum = shift ? MoveCursorEnum.CellPrevious : MoveCursorEnum.CellNext;
                }
                else
                {
                    ForwardTab(ctrl, alt);
                }
                break;
            default:
                break;
        }

        return moveEnum;
    }

    private void ForwardTab(bool ctrl, bool alt)
    {
        // The tab is sent only when the grid has focus, a message loop is running and no Ctrl or
        // Alt is held. SendWait runs synchronously, so a Tab that comes back here during it is
        // blocked by sendingTab.
        if (grid.Focused && System.Windows.Forms.Application.MessageLoop && !ctrl && !alt && !sendingTab)
        {
            sendingTab = true;
            System.Windows.Forms.SendKeys.SendWait("{tab}"); // let outer controls handle this
            sendingTab = false;
        }
    }

    private void FindNext(Keys key, bool shiftKey)
    {
        // Steps one cell at a time in row-major order, or backwards with Shift. From the last cell
        // it wraps to (Rows.Fixed, Cols.Fixed), and from that cell back to the last cell. For
        // example, with 5 columns and 1 fixed column, moving forward from (3, 4) goes to (4, 1).
        // Each cell's display text is checked with m_fl, and the first cell with a non-empty
        // result becomes the cursor and is scrolled into view.
        if (key == Keys.F3 && grid.p_w != null)
        {
            int originalRow = grid.Row;
            int originalCol = grid.Col;
            int currentRow = originalRow;
            int currentCol = originalCol;
            if (!shiftKey)
            {
                if (currentCol == grid.Cols.Count - 1 && currentRow == grid.Rows.Count - 1)
                {
                    currentRow = grid.Rows.Fixed;
                    currentCol = grid.Cols.Fixed;
                }
                else if (currentCol == grid.Cols.Count - 1)
                {
                    currentRow++;
                    currentCol = grid.Cols.Fixed;
                }
                else
                {
                    currentCol++;
                }
            }
            else
            {
                if (currentCol == grid.Cols.Fixed && currentRow == grid.Rows.Fixed)
                {
                    currentRow = grid.Rows.Count - 1;
                    currentCol = grid.Cols.Count - 1;
                }
                else if (currentCol == grid.Cols.Fixed)
                {
                    currentRow--;
                    currentCol = grid.Cols.Count - 1;
                }
                else
                {
                    currentCol--;
                }

            }
            // The sweep ends when it comes back to the starting cell, so with no match the cursor
            // does not move.
            while (currentRow != originalRow || currentCol != originalCol)
            {
                string formattedData = grid.GetDataDisplay(currentRow, currentCol);
                if (grid.m_fl(formattedData, currentRow, currentCol).Count > 0)
                {

                    grid.Row = currentRow;
                    grid.Col = currentCol;
                    grid.ShowCell(currentRow, currentCol);
                    break;
                }
                else
                {
                    if (!shiftKey)
                    {
                        if (currentCol == grid.Cols.Count - 1 && currentRow == grid.Rows.Count - 1)
                        {
                            currentRow = grid.Rows.Fixed;
                            currentCol = grid.Cols.Fixed;
                        }
                        else if (currentCol == grid.Cols.Count - 1)
                        {
                            currentRow++;
                            currentCol = grid.Cols.Fixed;
                        }
                        else
                        {
                            currentCol++;
                        }
                    }
                    else
                    {
                        if (currentCol == grid.Cols.Fixed && currentRow == grid.Rows.Fixed)
                        {
                            currentRow = grid.Rows.Count - 1;

                            currentCol = grid.Cols.Count - 1;
                        }
                        else if (currentCol == grid.Cols.Fixed)
                        {
                            currentRow--;
                            currentCol = grid.Cols.Count - 1;
                        }
                        else
                        {
                            currentCol--;
                        }

                    }
                }
            }
        }

    }

    internal bool ProcessKeyPress(KeyPressEventArgs e)
    {
        if (!grid.m_az())
        {
            return false;
        }

        // Escape ends any search and is always consumed here.
        if (e.KeyChar == (char)27)
        {
            ResetSearch();
            return true;
        }

        if (AppendSearchChar(e.KeyChar))
        {
            return true;
        }

        if (TypeCharacter(e.KeyChar))
        {
            return true;
        }

        // Enter gets here only when neither search nor TypeCharacter consumed it.
        if (e.KeyChar == '\r')
        {
            switch (enterAction)
            {
                case KeyActionEnum.MoveDown:
                    grid.MoveSelection(MoveCursorEnum.CellDown, false);
                    return true;
                case KeyActionEnum.MoveAcross:
                case KeyActionEnum.MoveAcrossOut:
                    grid.MoveSelection(MoveCursorEnum.CellNext, false);
                    return true;
            }
        }

        return false;
    }

    internal bool TypeCharacter(char ch)
    {
        // Process and "printable" character
        // Ref: Windows UX Guidelines <http://msdn.microsoft.com/en-us/library/windows/desktop/aa511258.aspx#printablechar>
        if (ch < ' ' && ch != (char)13 && ch != '\n')
        {
            return false;
        }

        if (ch == 12288)
        {
            return false;
        }

        Control editor = grid.Editor;
        // While an editor is open, the character goes to it as WM_CHAR, or is appended to Text for
        // other editor types, with exceptions ignored. The key is consumed even when ch is '\0'.
        if (editor != null)
        {
            if (ch != 0)
            {
                GridEditorTextBox textBox = editor as GridEditorTextBox;

                if (textBox != null)
                {
                    textBox.m_g(WM_CHAR, ch); // direct control below will not be hooked
                }

                GridEditorComboBox combo = editor as GridEditorComboBox;
                if (combo != null)
                {
                    combo.m_e(WM_CHAR, ch); // direct control below will not be hooked
                }

                if (textBox == null && combo == null)
                {
                    try
                    {
                        editor.Text = editor.Text + new string(ch, 1);
                    }
                    catch
                    {
                    }
                }
            }
            return true;
        }

        if (!grid.AllowEditing || !grid.m_az())
        {
            return false;
        }

        // X is used as the column and Y as the row. A negative coordinate means there is no cursor
        // cell to edit.
        Point pt = grid.p_j.m_p();
        if (pt.X < 0 || pt.Y < 0)
        {
            return false;
        }
        if (!grid.Cols[pt.X].AllowEditing || !grid.Rows[pt.Y].AllowEditing)
        {
            return false;
        }
        if (!grid.Cols[pt.X].IsVisible || !grid.Rows[pt.Y].IsVisible)
        {
            return false;
        }

        ResetSearch();

        // Editing starts at the cursor cell with ch passed to StartEditing.
        grid.StartEditing(pt.Y, pt.X, ch, false);
        return true;
    }

    internal void ProcessKeyUp(KeyEventArgs e)
    {
        // Enter moves on key-up, with Shift reversing the direction. Every other key acts on
        // key-down only.
        if (e.KeyCode == Keys.Enter)
        {
            switch (enterAction)
            {
                case KeyActionEnum.MoveDown:
                    grid.MoveSelection(e.Shift ? MoveCursorEnum.CellUp : MoveCursorEnum.CellDown, false);
                    break;
                case KeyActionEnum.MoveAcross:
                case KeyActionEnum.MoveAcrossOut:
                    grid.MoveSelection(e.Shift ? MoveCursorEnum.CellPrevious : MoveCursorEnum.CellNext, false);
                    break;
                default:
                    break;
            }
            return;
        }
    }

    internal bool HasSearchText()
    {
        return searchText.Length > 0;
    }

    internal bool AppendSearchChar(char ch)
    {
        Point point = grid.p_j.m_p();
        // Search is refused for mode None and for control characters 1–31, which also clear it.
        // '\0' gets through and means find-next with the current text.
        if (searchMode == AutoSearchEnum.None || (ch > '\0' && ch < ' '))
        {
            ResetSearch();
            return false;
        }

        // A Space with no search text on a check-box cell is left unclaimed here.
        if (ch == ' ' && !HasSearchText() && grid.AllowEditing && grid.p_k.m_e(point.Y, point.X) == CellEditMode.Check)
        {
            return false;
        }

        // The first printable character starts a fresh search.
        if (!HasSearchText() && ch > ' ')
        {
            ResetSearch();
        }

        // Restarting the timer on each character means the search ends SearchDelay seconds after
        // the last keystroke.
        searchTimer.Stop();
        searchTimer.Start();

        // Spaces are added only inside a search, never as the first character.
        if (ch > ' ' || (ch == ' ' && searchText.Length > 0))
        {
            searchText += ch;
        }

        int startRow = point.Y;
        // The first character and find-next start one row below the cursor, so the current row is
        // not matched again. Later characters start at the cursor row, so it stays selected while
        // it still matches.
        if (searchText.Length == 1 || ch == 0)
        {
            startRow++;
        }

        // FromTop mode searches from the first non-fixed row, except for find-next.
        if (searchMode == AutoSearchEnum.FromTop && ch != 0)
        {
            startRow = grid.Rows.Fixed;
        }

        // Matches case-insensitively, allowing partial matches, in the cursor's column only.
        startRow = grid.FindRow(searchText, startRow, point.X, false /*caseSensitive */, false /* fullMatch */,
                                 true /*findNext*/, true /*limitSearch*/);
        if (startRow >= 0)
        {
            grid.Select(startRow, point.X, true);

            return true;
        }
        else if (ch == ' ')
        {
            // An unmatched space is not claimed.
            return false;
        }
        else if ((ch > ' ') && (searchText.Length > 1))
        {
            // When a longer text stops matching, the search restarts with just the last character.
            // For example, "ab" with no match is retried as "b".
            searchText = string.Empty;
            return AppendSearchChar(ch);
        }
        else
        {
            // With no match at all, the search is dropped but the key is still consumed.
            ResetSearch();
            return true;
        }
    }


    internal void ResetSearch()
    {
        if (searchTimer.Enabled)
        {
            searchTimer.Enabled = false;
        }
        // The text is cleared and Unhighlight runs only when a search was active.
        if (searchText != null && HasSearchText() && grid.p_j != null)
        {
            searchText = string.Empty;

            Unhighlight();
        }
    }

    private void Unhighlight()
    {
        var pt = grid.p_j.m_p();
        grid.m_be(pt);
    }

    /// <summary>
    /// Fires only after SearchDelay of no typing, because AppendSearchChar restarts the timer on
    /// each character.
    /// </summary>
    internal void OnSearchTimerTick(object sender, EventArgs e)
    {
        ResetSearch();
    }
}
