using System;
using C1.Win.Input.Base.Editors;

internal class InputDropDownTextEditor : InputTextEditor
{
    private DropDownControl dropDownControl;
    internal override void SetEditorSession(EditorControl editor)
    {
        base.SetEditorSession(editor);
        // The cast throws InvalidCastException unless the editor is a DropDownControl, and the
        // escape methods below read this field, so this session must be set before any Escape key
        // is handled.
        this.dropDownControl = (DropDownControl)editor;
        this.Name = "InputDropDownTextEditor";
    }
    protected override bool ShouldHandleEscape()
    {
        // While the list is dropped down, the editor leaves Escape unhandled.
        return !this.dropDownControl.DroppedDown;
    }
    protected override bool HandleAcceptsEscape()
    {
        return this.AcceptsEscape && !this.dropDownControl.DroppedDown;
    }
    protected override void OnReadOnlyChanged(EventArgs e)
    {
        base.OnReadOnlyChanged(e);
        this.UpdateCaret();
    }
    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        this.UpdateCaret();
    }
    /// <summary>
    /// Runs after focus and read-only changes, hiding the caret when read-only.
    /// </summary>
    private void UpdateCaret()
    {
        if (this.ReadOnly)
        {
            C1.Util.Win.Win32.HideCaret(this.Handle);
            return;
        }
        C1.Util.Win.Win32.ShowCaret(this.Handle);
    }
}
