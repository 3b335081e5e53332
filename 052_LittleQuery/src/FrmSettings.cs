using System.Windows.Forms;
using LittleQuery.Properties;

namespace LittleQuery
{
    /// <summary>
    /// Edits the settings; OK writes them to Settings.Default, which FrmMain then saves.
    /// </summary>
    class FrmSettings : Form
    {
        private readonly NumericUpDown numFontSize = new NumericUpDown { Minimum = 6, Maximum = 30 };
        private readonly NumericUpDown numFontSizeGrid = new NumericUpDown { Minimum = 6, Maximum = 30 };
        private readonly NumericUpDown numMaxMRU = new NumericUpDown { Minimum = 1, Maximum = 30 };
        private readonly CheckBox chkAutoCommit = new CheckBox { Text = "Auto-Commit" };
        private readonly CheckBox chkCommitOnExit = new CheckBox { Text = "Commit beim Beenden" };
        private readonly CheckBox chkStopOnError = new CheckBox { Text = "Bei Fehler anhalten" };
        private readonly CheckBox chkShowExecutionTime = new CheckBox { Text = "Ausführungszeit anzeigen" };
        private readonly CheckBox chkShowRowCount = new CheckBox { Text = "Anzahl Zeilen anzeigen" };

        public FrmSettings()
        {
            Text = "Einstellungen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Schriftgröße", AutoSize = true });
            layout.Controls.Add(numFontSize);
            layout.Controls.Add(new Label { Text = "Schriftgröße Tabelle", AutoSize = true });
            layout.Controls.Add(numFontSizeGrid);
            layout.Controls.Add(new Label { Text = "Zuletzt benutzte Dateien", AutoSize = true });
            layout.Controls.Add(numMaxMRU);
            foreach (var check in new[] { chkAutoCommit, chkCommitOnExit, chkStopOnError, chkShowExecutionTime, chkShowRowCount })
            {
                check.AutoSize = true;
                layout.Controls.Add(check);
                layout.SetColumnSpan(check, 2);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            ClientSize = new System.Drawing.Size(340, 300);
            AcceptButton = ok;
            CancelButton = cancel;

            var s = Settings.Default;
            numFontSize.Value = (decimal)s.FontSize;
            numFontSizeGrid.Value = (decimal)s.FontSizeGrid;
            numMaxMRU.Value = s.MaxMRU;
            chkAutoCommit.Checked = s.AutoCommit;
            chkCommitOnExit.Checked = s.CommitOnExit;
            chkStopOnError.Checked = s.StopOnError;
            chkShowExecutionTime.Checked = s.ShowExecutionTime;
            chkShowRowCount.Checked = s.ShowRowCount;
            ok.Click += (sender, e) =>
            {
                s.FontSize = (float)numFontSize.Value;
                s.FontSizeGrid = (float)numFontSizeGrid.Value;
                s.MaxMRU = (int)numMaxMRU.Value;
                s.AutoCommit = chkAutoCommit.Checked;
                s.CommitOnExit = chkCommitOnExit.Checked;
                s.StopOnError = chkStopOnError.Checked;
                s.ShowExecutionTime = chkShowExecutionTime.Checked;
                s.ShowRowCount = chkShowRowCount.Checked;
            };
        }
    }
}
