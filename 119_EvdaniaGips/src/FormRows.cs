using System.Windows.Forms;

namespace Evdania.Gips
{
    /// <summary>
    /// Layout of the dialogs written for this part without a designer file (FrmEFAutomZuweisen, FrmEFTwBerechnen,
    /// FrmLayerEEL, FrmLayerKopie, FrmStatistikOberhalbUnterhalb, FrmAltprojektUebernahme): the controls in rows of a
    /// two-column table, OK and Cancel below.
    /// </summary>
    internal static class FormRows
    {
        public static TableLayoutPanel Init(Form form, string text, Button ok, Button cancel)
        {
            form.Text = text;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.AutoSize = true;
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            form.Controls.Add(table);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            if (cancel != null)
            {
                cancel.Text = "Abbrechen";
                cancel.DialogResult = DialogResult.Cancel;
                buttons.Controls.Add(cancel);
                form.CancelButton = cancel;
            }
            if (ok != null)
            {
                ok.Text = "OK";
                buttons.Controls.Add(ok);
                form.AcceptButton = ok;
            }
            form.Controls.Add(buttons);
            return table;
        }

        public static T Row<T>(TableLayoutPanel table, string label, T control) where T : Control
        {
            if (label != null)
                table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
            if (label == null && table.ColumnCount > 1)
                table.SetColumnSpan(control, 2);
            if (control.Width < 220 && !(control is CheckBox) && !(control is RadioButton) && !(control is Button))
                control.Width = 220;
            return control;
        }

        public static ComboBox LayerCombo(TableLayoutPanel table, string label, string preferred)
        {
            var combo = Row(table, label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (var layer in LayerManager.GetLayers(false))
                combo.Items.Add(layer);
            if (preferred != null && combo.Items.Contains(preferred))
                combo.SelectedItem = preferred;
            else if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
            return combo;
        }
    }
}
