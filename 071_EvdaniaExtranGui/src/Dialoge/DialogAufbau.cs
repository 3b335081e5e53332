using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Builds the plain dialogs of the add-ins: labelled rows top to bottom, a file row with its
    /// "..." button, and the OK and Abbrechen buttons at the bottom.
    /// </summary>
    internal class DialogAufbau
    {
        private const int Rand = 12;
        private const int LabelBreite = 150;
        private const int FeldBreite = 300;
        private readonly Form form;
        private int y = Rand;

        internal DialogAufbau(Form form, string titel)
        {
            this.form = form;
            form.Text = titel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
        }

        /// <summary>A row with a label and the given control.</summary>
        internal T Zeile<T>(string text, T control) where T : Control
        {
            form.Controls.Add(new Label { Text = text, Location = new Point(Rand, y + 3), Size = new Size(LabelBreite, 20) });
            control.Location = new Point(Rand + LabelBreite, y);
            control.Width = FeldBreite;
            form.Controls.Add(control);
            y += Math.Max(control.Height, 22) + 6;
            return control;
        }

        /// <summary>A control over the whole width (check box, radio button, list).</summary>
        internal T Ganz<T>(T control) where T : Control
        {
            control.Location = new Point(Rand, y);
            control.Width = LabelBreite + FeldBreite;
            form.Controls.Add(control);
            y += Math.Max(control.Height, 22) + 6;
            return control;
        }

        /// <summary>A combo box to choose one of the texts from.</summary>
        internal ComboBox Auswahl(string text, params string[] eintraege)
        {
            var cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.Items.AddRange(eintraege);
            if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
            return Zeile(text, cb);
        }

        /// <summary>A file row: the text box and a "..." button that opens the given dialog on it.</summary>
        internal TextBox Datei(string text, Func<FileDialog> dialog)
        {
            var txt = Zeile(text, new TextBox());
            txt.Width = FeldBreite - 36;
            var btn = new Button { Text = "...", Location = new Point(txt.Right + 6, txt.Top - 1), Size = new Size(30, 23) };
            btn.Click += (s, e) =>
            {
                using (FileDialog dlg = dialog())
                {
                    dlg.FileName = txt.Text;
                    if (dlg.ShowDialog(form) == DialogResult.OK)
                    {
                        txt.Text = dlg.FileName;
                    }
                }
            };
            form.Controls.Add(btn);
            return txt;
        }

        /// <summary>
        /// The OK and Abbrechen buttons. OK closes with OK only when the check (if any) accepts the input.
        /// </summary>
        internal Button Knoepfe(Func<bool> pruefung)
        {
            var ok = new Button { Text = "OK", Location = new Point(Rand + LabelBreite + FeldBreite - 170, y + 6), Size = new Size(80, 25) };
            var abbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(ok.Right + 10, ok.Top), Size = new Size(80, 25) };
            ok.Click += (s, e) =>
            {
                if (pruefung == null || pruefung())
                {
                    form.DialogResult = DialogResult.OK;
                    form.Close();
                }
            };
            form.Controls.Add(ok);
            form.Controls.Add(abbrechen);
            form.AcceptButton = ok;
            form.CancelButton = abbrechen;
            form.ClientSize = new Size(2 * Rand + LabelBreite + FeldBreite, ok.Bottom + Rand);
            return ok;
        }

        /// <summary>True when a file name is given; else the message and false.</summary>
        internal static bool DateinameGegeben(TextBox txt, string titel)
        {
            if (txt.Text.Trim().Length == 0)
            {
                MessageBox.Show(Properties.Resources.DateinameFehlt, titel);
                return false;
            }
            return true;
        }
    }
}
