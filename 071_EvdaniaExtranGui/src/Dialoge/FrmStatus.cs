using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Statusfenster der Importe: Überschrift, der laufende Abschnitt, wenn eingeschaltet ein Fortschrittsbalken,
    /// und Abbrechen, das der Import über <see cref="Abbruch"/> abfragt. Auch der Schmutzfrachtassistent des Editors (056) zeigt ihn.
    /// </summary>
    public class FrmStatus : Form
    {
        private readonly Label lblUeberschrift;
        private readonly Label lblAbschnitt;
        private readonly Label lblAbschnittBeschriftung;
        private readonly ProgressBar progressBar;

        /// <summary>Set once Abbrechen was clicked.</summary>
        public bool Abbruch { get; private set; }

        public FrmStatus()
        {
            Text = "Status";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 120);
            lblUeberschrift = new Label { Location = new Point(12, 8), Size = new Size(336, 22), Font = new Font(Font, FontStyle.Bold) };
            lblAbschnittBeschriftung = new Label { Location = new Point(12, 32), AutoSize = true };
            lblAbschnitt = new Label { Location = new Point(12, 32), Size = new Size(336, 22) };
            progressBar = new ProgressBar { Location = new Point(12, 58), Size = new Size(336, 18), Visible = false };
            var btnAbbrechen = new Button { Text = "Abbrechen", Location = new Point(268, 86), Size = new Size(80, 25) };
            btnAbbrechen.Click += (s, e) => Abbruch = true;
            Controls.AddRange(new Control[] { lblUeberschrift, lblAbschnittBeschriftung, lblAbschnitt, progressBar, btnAbbrechen });
        }

        public string Ueberschrift
        {
            get => lblUeberschrift.Text;
            set { lblUeberschrift.Text = value; Refresh(); }
        }

        public string Abschnitt
        {
            get => lblAbschnitt.Text;
            set { lblAbschnitt.Text = value; Refresh(); }
        }

        /// <summary>The caption in front of the running section; the section moves to its right.</summary>
        public string AbschnittBeschriftung
        {
            get => lblAbschnittBeschriftung.Text;
            set
            {
                lblAbschnittBeschriftung.Text = value;
                lblAbschnitt.Left = lblAbschnittBeschriftung.Right + 6;
                lblAbschnitt.Width = ClientSize.Width - 12 - lblAbschnitt.Left;
            }
        }

        public bool MitFortschrittsanzeige
        {
            get => progressBar.Visible;
            set => progressBar.Visible = value;
        }

        public void SetFortschritt(int aktuell, int maximum)
        {
            progressBar.Maximum = Math.Max(maximum, 1);
            progressBar.Value = Math.Max(0, Math.Min(aktuell, progressBar.Maximum));
        }
    }
}
