using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Edits a value with a designer type editor (colour, font, file name, image, dock, anchor), as
    /// an editor in a grid cell: the control shows the value, a click opens the editor's drop-down
    /// (at _bounds, a screen rectangle, when set) or dialog and takes the value it returns.
    /// </summary>
    public class UITypeEditorControl : Control, IWindowsFormsEditorService, ITypeDescriptorContext
    {
        private readonly UITypeEditor _editor;
        private readonly bool _showText;
        private ToolStripDropDown _dropDown;

        protected object _value;
        protected Rectangle _bounds;

        /// <param name="editor">the type editor</param>
        /// <param name="showText">whether the value is also shown as text beside its picture</param>
        public UITypeEditorControl(UITypeEditor editor, bool showText)
        {
            _editor = editor;
            _showText = showText;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Sets the value to edit and the control's properties named in editorAttributes (such as
        /// BackColor and ForeColor).
        /// </summary>
        public void C1EditorInitialize(object value, IDictionary<string, object> editorAttributes)
        {
            _value = value;
            if (editorAttributes != null)
                foreach (KeyValuePair<string, object> attribute in editorAttributes)
                    GetType().GetProperty(attribute.Key)?.SetValue(this, attribute.Value, null);
            Invalidate();
        }

        /// <summary>Called before the editor opens.</summary>
        protected virtual void OnDropDown(EventArgs e)
        {
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OnDropDown(e);
            _value = _editor.EditValue(this, this, _value);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 2;
            if (_value != null && _editor.GetPaintValueSupported(this))
            {
                Rectangle box = new Rectangle(2, 2, Math.Max(Height - 5, 1), Math.Max(Height - 5, 1));
                _editor.PaintValue(_value, e.Graphics, box);
                e.Graphics.DrawRectangle(SystemPens.WindowFrame, box);
                x = box.Right + 4;
            }
            if (_showText && _value != null)
                TextRenderer.DrawText(e.Graphics, TypeDescriptor.GetConverter(_value).ConvertToString(_value), Font, new Point(x, 2), ForeColor);
        }

        public void DropDownControl(Control control)
        {
            _dropDown = new ToolStripDropDown();
            _dropDown.Items.Add(new ToolStripControlHost(control) { AutoSize = false, Size = control.Size });
            if (_bounds.IsEmpty)
                _dropDown.Show(this, new Point(0, Height));
            else
                _dropDown.Show(new Point(_bounds.Left, _bounds.Bottom));
            // The editor expects the value when this returns: wait until the drop-down closes.
            while (_dropDown.Visible)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            _dropDown.Items.Clear();
        }

        public void CloseDropDown()
        {
            _dropDown?.Close();
        }

        public DialogResult ShowDialog(Form dialog)
        {
            return dialog.ShowDialog(this);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IWindowsFormsEditorService) ? this : GetService(serviceType);
        }

        object ITypeDescriptorContext.Instance => this;

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor => null;

        bool ITypeDescriptorContext.OnComponentChanging() => true;

        void ITypeDescriptorContext.OnComponentChanged()
        {
        }
    }
}
