/*
 * Builds and runs the data-cursor drop-down menu and the two status labels that show which cursor
 * is active. CreateMenuItems rebuilds the menu and hooks the handlers, and it must run before any
 * menu-item property is used. The handlers turn menu and label clicks into calls on the shared
 * two-cursor manager, then set each label's text and font to match. The three text-position items
 * act like radio buttons; the choice is exposed through TextPosition and followed by a cursor
 * refresh.
 */
using Evdania.Viewer.Core.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Chart;

namespace Evdania.Viewer.Core;

internal class UCShowGraph_Cursors_MenuItems
{
    #region private fields

    private UCShowGraph_Cursors _showGraphCursors;
    private ToolStripDropDownButton _dropDownDatencursor;

    #endregion private fields

    #region private Properties

    /// <summary>
    /// Both fonts come from the first label's font and are applied to both labels; underline marks
    /// the active cursor.
    /// </summary>
    private Font NormalFont { get; set; }
    private Font ActiveFont { get; set; }

    #endregion private Properties

    #region public  constructors

    /// <summary>
    /// cursor1Aktiv must not be null, because its font is read here.
    /// </summary>
    public UCShowGraph_Cursors_MenuItems(UCShowGraph_Cursors cursors, ToolStripDropDownButton dropDownButtonCursors, ToolStripLabel cursor1Aktiv, ToolStripLabel cursor2Aktiv)
    {
        _showGraphCursors = cursors;
        _dropDownDatencursor = dropDownButtonCursors;
        Cursor1Aktiv = cursor1Aktiv;
        Cursor2Aktiv = cursor2Aktiv;
        NormalFont = new Font(cursor1Aktiv.Font, FontStyle.Regular);
        ActiveFont = new Font(cursor1Aktiv.Font, FontStyle.Underline);
    }

    #endregion public constructors

    #region internal Properties

    internal ToolStripMenuItem PositionLeft { get; set; }
    internal ToolStripMenuItem PositionRight { get; set; }
    internal ToolStripMenuItem PositionCenter { get; set; }

    internal ToolStripMenuItem Cursor1Ein { get; set; }
    internal ToolStripMenuItem Cursor2Ein { get; set; }

    internal ToolStripLabel Cursor1Aktiv { get; set; }
    internal ToolStripLabel Cursor2Aktiv { get; set; }
    internal ToolStripMenuItem MaximumSetzen { get; set; }
    internal ToolStripMenuItem MinimumSetzen { get; set; }

    /// <summary>
    /// Only Position_CheckedChanged sets it, so it keeps its default until a position item is
    /// checked.
    /// </summary>
    internal ETextPositionCursor TextPosition { get; private set; }

    #endregion internal Properties

    #region Menu items erstellen

    /// <summary>
    /// Clears the existing entries first, so a second call rebuilds the menu with new items. The
    /// labels outlive each call, which is why their Click handlers are removed before being added.
    /// </summary>
    internal void CreateMenuItems()
    {
        _dropDownDatencursor.Visible = true;
        _dropDownDatencursor.DropDownItems.Clear();
        ToolStripDropDownButton text = new("Textposition");
        _dropDownDatencursor.DropDownItems.Add(text);
        PositionLeft = new ToolStripMenuItem(Resources.TextLeft)
        {
            CheckOnClick = true,
            Checked = true
        };
        PositionRight = new ToolStripMenuItem(Resources.TextRight)
        {
            CheckOnClick = true
        };
        PositionCenter = new ToolStripMenuItem(Resources.TextCenter)
        {
            CheckOnClick = true
        };
        text.DropDownItems.Add(PositionLeft);
        text.DropDownItems.Add(PositionCenter);
        text.DropDownItems.Add(PositionRight);
        PositionLeft.CheckedChanged += Position_CheckedChanged;
        PositionCenter.CheckedChanged += Position_CheckedChanged;
        PositionRight.CheckedChanged += Position_CheckedChanged;
        MaximumSetzen = new ToolStripMenuItem("Maximum setzen");
        MinimumSetzen = new ToolStripMenuItem("Minimum setzen");

        MaximumSetzen.ToolTipText = "Aktiven Cursor auf das Maximum der ausgewählten Serie setzen.";
        MinimumSetzen.ToolTipText= "Aktiven Cursor auf das Minimum der ausgewählten Serie setzen.";
        _dropDownDatencursor.DropDownItems.Add(new ToolStripSeparator());
        _dropDownDatencursor.DropDownItems.Add(MaximumSetzen);
        _dropDownDatencursor.DropDownItems.Add(MinimumSetzen);
        MaximumSetzen.Click += MaximumSetzen_Click;
        MinimumSetzen.Click += MinimumSetzen_Click;
        Cursor1Ein = new ToolStripMenuItem(string.Format(Resources.DatenCursorAnzeigen, 1))
        {
            CheckOnClick = true
        };
        Cursor2Ein = new ToolStripMenuItem(string.Format(Resources.DatenCursorAnzeigen, 2))
        {
            CheckOnClick = true
        };
        _dropDownDatencursor.DropDownItems.Add(new ToolStripSeparator());
        // The toggle for cursor 2 is added above the one for cursor 1.
        _dropDownDatencursor.DropDownItems.Add(Cursor2Ein);
        Cursor2Ein.CheckedChanged += Cursor2Ein_CheckedChanged;
        _dropDownDatencursor.DropDownItems.Add(Cursor1Ein);
        Cursor1Ein.CheckedChanged += Cursor1Ein_CheckedChanged;
        // Both labels start hidden and read "inaktiv" until their cursor is switched on.
        Cursor1Aktiv.Visible = false;
        SetCursorLabelActive(0, false);
        Cursor1Aktiv.Click -= Cursor1Aktiv_Click;
        Cursor1Aktiv.Click += Cursor1Aktiv_Click;
        Cursor2Aktiv.Visible = false;
        SetCursorLabelActive(1, false);
        Cursor2Aktiv.Click -= Cursor2Aktiv_Click;
        Cursor2Aktiv.Click += Cursor2Aktiv_Click;
    }
    #endregion

    #region Event Handler

    /// <summary>
    /// Relies on ToggleCursorActive deactivating cursor 1 when cursor 2 becomes active, and shows
    /// the same on the labels. Turning cursor 2 inactive leaves cursor 1's label as it was.
    /// </summary>
    private void Cursor2Aktiv_Click(object sender, EventArgs e)
    {
        bool active = _showGraphCursors.ToggleCursorActive(1);
        SetCursorLabelActive(1, active);
        if (active)
        {
            SetCursorLabelActive(0, false);
        }
    }

    private void Cursor1Aktiv_Click(object sender, EventArgs e)
    {
        bool active = _showGraphCursors.ToggleCursorActive(0);
        SetCursorLabelActive(0, active);
        if (active)
        {
            SetCursorLabelActive(1, false);
        }
    }

    /// <summary>
    /// Example: no = 1 and active = false give "Cursor2 inaktiv" in the regular font.
    /// </summary>
    private void SetCursorLabelActive(int no, bool active)
    {
        ToolStripLabel cursorAktiv = no == 0 ? Cursor1Aktiv : Cursor2Aktiv;
        cursorAktiv.Text = $"Cursor{no + 1} ";
        cursorAktiv.Text += active ? "aktiv" : "inaktiv";
        cursorAktiv.Font = active ? ActiveFont : NormalFont;
    }

    private void MinimumSetzen_Click(object sender, EventArgs e)
    {
        _showGraphCursors.MaxMinSetzen(false);
    }

    private void MaximumSetzen_Click(object sender, EventArgs e)
    {
        _showGraphCursors.MaxMinSetzen(true);
    }

    /// <summary>
    /// Switching cursor 1 on centres it and makes it the active one; switching it off removes it.
    /// Cursor 1's label then reads active exactly when the cursor is shown, and cursor 2's label
    /// reads the opposite.
    /// </summary>
    private void Cursor1Ein_CheckedChanged(object sender, EventArgs e)
    {
        if (Cursor1Ein.Checked)
        {
            _showGraphCursors.AddCursor(0, true);
        }
        else
        {
            _showGraphCursors.RemoveCursor(0);
        }

        Cursor1Aktiv.Visible = Cursor1Ein.Checked;
        SetCursorLabelActive(0, Cursor1Ein.Checked);
        SetCursorLabelActive(1, !Cursor1Ein.Checked);
        // Makes cursor 2 end up active once cursor 1 is gone. If the first toggle returned true,
        // cursor 2 was inactive and is now active. If it returned false, it had just deactivated
        // cursor 2, so the second toggle turns it back on.
        if (!Cursor1Ein.Checked && Cursor2Ein.Checked && !_showGraphCursors.ToggleCursorActive(1))
        {
            _showGraphCursors.ToggleCursorActive(1);
        }
    }

    /// <summary>
    /// Works like the cursor 1 handler but has no step that reactivates the other cursor
    /// afterwards.
    /// </summary>
    private void Cursor2Ein_CheckedChanged(object sender, EventArgs e)
    {
        if (Cursor2Ein.Checked)
        {
            _showGraphCursors.AddCursor(1, true);
        }
        else
        {
            _showGraphCursors.RemoveCursor(1);
        }
        Cursor2Aktiv.Visible = Cursor2Ein.Checked;
        SetCursorLabelActive(1, Cursor2Ein.Checked);
        SetCursorLabelActive(0, !Cursor2Ein.Checked);
    }

    /// <summary>
    /// Unchecking also fires this handler, so events from items that became unchecked are ignored;
    /// this also ends the chain started by unchecking the other items below. If the user clicks the
    /// checked item itself, none stays checked and TextPosition keeps its last value.
    /// </summary>
    private void Position_CheckedChanged(object sender, EventArgs e)
    {
        if (sender is not ToolStripMenuItem { Checked: true } currentItem)
        {
            return;
        }
        if (currentItem != PositionRight)
        {
            PositionRight.Checked = false;
        }
        if (currentItem != PositionLeft)
        {
            PositionLeft.Checked = false;
        }
        if (currentItem != PositionCenter)
        {
            PositionCenter.Checked = false;
        }
        // With exactly one item checked this picks it; Left is the fallback.
        if (PositionRight.Checked)
        {
            TextPosition = ETextPositionCursor.Right;

        }
        else if (PositionCenter.Checked)
        {
            TextPosition = ETextPositionCursor.Center;
        }
        else
        {
            TextPosition = ETextPositionCursor.Left;
        }
        _showGraphCursors.RefreshCursors();
    }

    #endregion Event Handler
}
