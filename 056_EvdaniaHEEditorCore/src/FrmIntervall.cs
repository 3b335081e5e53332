using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Asks for the time span of a rain raster to show (its image or animation): start and end within the raster's
    /// period, in steps of the raster's interval. No part held this dialog; written from its caller (FrmRegenraster):
    /// it opens on the first step of the period, and OK takes a span of at least one step inside the period.
    /// </summary>
    public class FrmIntervall : Form
    {
        private readonly DateTime beginn;
        private readonly DateTime ende;
        private readonly TimeSpan schritt;
        private readonly DateTimePicker dtpStart = new DateTimePicker { Name = "dtpStart", Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Width = 160 };
        private readonly DateTimePicker dtpEnde = new DateTimePicker { Name = "dtpEnde", Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Width = 160 };

        public FrmIntervall(DateTime beginn, DateTime ende, TimeSpan schritt)
        {
            this.beginn = beginn;
            this.ende = ende;
            this.schritt = schritt > TimeSpan.Zero ? schritt : TimeSpan.FromMinutes(5);
            Text = "Zeitraum";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(280, 110);
            dtpStart.MinDate = dtpEnde.MinDate = beginn;
            dtpStart.MaxDate = dtpEnde.MaxDate = ende > beginn ? ende : beginn;
            dtpStart.Value = beginn;
            dtpEnde.Value = beginn + this.schritt < ende ? beginn + this.schritt : dtpEnde.MaxDate;
            dtpStart.Location = new Point(100, 10);
            dtpEnde.Location = new Point(100, 40);
            var btnOk = new Button { Name = "btnOK", Text = "OK", Location = new Point(110, 75) };
            var btnAbbrechen = new Button { Name = "btnAbbrechen", Text = "Abbrechen", Location = new Point(195, 75), DialogResult = DialogResult.Cancel };
            btnOk.Click += (s, e) => Uebernehmen();
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Anfang", Location = new Point(10, 14), AutoSize = true }, dtpStart,
                new Label { Text = "Ende", Location = new Point(10, 44), AutoSize = true }, dtpEnde, btnOk, btnAbbrechen
            });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }

        /// <summary>Start of the span, on a step of the raster.</summary>
        public DateTime Start { get; private set; }

        /// <summary>End of the span, on a step of the raster.</summary>
        public DateTime End { get; private set; }

        private DateTime AufSchritt(DateTime zeit)
        {
            long schritte = (long)Math.Round((zeit - beginn).Ticks / (double)schritt.Ticks);
            DateTime gerundet = beginn + TimeSpan.FromTicks(schritte * schritt.Ticks);
            return gerundet > ende ? ende : gerundet;
        }

        private void Uebernehmen()
        {
            DateTime start = AufSchritt(dtpStart.Value);
            DateTime end = AufSchritt(dtpEnde.Value);
            if (end <= start)
            {
                MessageBox.Show(this, "Das Ende muss mindestens einen Zeitschritt nach dem Anfang liegen.", Text);
                return;
            }
            Start = start;
            End = end;
            DialogResult = DialogResult.OK;
        }
    }
}
