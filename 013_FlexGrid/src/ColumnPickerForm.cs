/*
 * Drop-down form that hosts a column picker view, DPI-scaled from a 446x214 client area and placed
 * against the owner's absolute bounds. AttachView supplies the view that GetContentSize and
 * Dispose rely on; theme styles are ignored.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.FlexGrid;
using C1.Win.FlexGrid.ColumnPicker;

internal class ColumnPickerForm : DropDownFormBase
{
    private IColumnPickerView _picker;

    private ColumnPickerOwner _owner;

    private Size _pickerDefaultSize;

    internal ColumnPickerForm(ColumnPickerOwner owner) : base(owner)
    {
        this.SuspendLayout();
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.ClientSize = new System.Drawing.Size(446, 214);
        this.ResumeLayout(false);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.NoPostOnEnter = true;
        _owner = owner;
    }

    internal void AttachView(IColumnPickerView picker, ColumnPickerSearchMode searchMode, object dataModel)
    {
        _picker = picker;
        this.Controls.Add((Control)_picker);
        _picker.Initialize(dataModel);
        // The view's default size is preferred; when it reports Size.Empty, the form's current
        // size becomes the content size.
        _pickerDefaultSize = _picker.ViewDefaultSize != Size.Empty ? _picker.ViewDefaultSize : Size;
        Focusable = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // On disposal the view is detached from the form before its resources are released.
            Controls.Remove((Control)_picker);
            _picker.ReleaseResources();
        }
        base.Dispose(disposing);
    }

    protected override Size GetContentSize()
    {
        return _pickerDefaultSize;
    }

    protected override System.Drawing.Rectangle GetOwnerBounds()
    {
        return _owner.GetAbsoluteBounds();
    }

    public override void ApplyStyle(C1.Win.Themes.BaseStyle style, int alpha)
    {
    }
}
