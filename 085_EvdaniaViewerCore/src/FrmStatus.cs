using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Statusfenster beim Öffnen einer Datenbank: Überschrift, der laufende Abschnitt und, wenn eingeschaltet,
    /// ein Fortschrittsbalken.
    /// </summary>
    public class FrmStatus : Form
    {
        private readonly Label lblUeberschrift;
        private readonly Label lblAbschnitt;
        private readonly ProgressBar progressBar;

        public FrmStatus()
        {
            Text = string.Empty;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 90);

            lblUeberschrift = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            lblAbschnitt = new Label { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleLeft };
            progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20, Visible = false };
            Controls.Add(progressBar);
            Controls.Add(lblAbschnitt);
            Controls.Add(lblUeberschrift);
        }

        public string Ueberschrift
        {
            get { return lblUeberschrift.Text; }
            set { lblUeberschrift.Text = value; Refresh(); }
        }

        public string Abschnitt
        {
            get { return lblAbschnitt.Text; }
            set { lblAbschnitt.Text = value; Refresh(); }
        }

        public bool MitFortschrittsanzeige
        {
            get { return progressBar.Visible; }
            set { progressBar.Visible = value; }
        }

        /// <summary>
        /// Setzt den Fortschritt auf index von menge.
        /// </summary>
        public void SetFortschritt(int index, int menge)
        {
            progressBar.Maximum = menge > 0 ? menge : 1;
            progressBar.Value = System.Math.Max(0, System.Math.Min(index, progressBar.Maximum));
            Refresh();
        }
    }

    /// <summary>
    /// SQL-Eingabe: führt die eingegebene Abfrage auf der aktuellen Datenbank aus und zeigt das Ergebnis als Tabelle.
    /// </summary>
    public class FrmSQL : Form
    {
        private readonly TextBox txtSql;

        public FrmSQL()
        {
            Text = "SQL";
            ClientSize = new Size(480, 220);
            StartPosition = FormStartPosition.CenterScreen;
            txtSql = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Font = new Font(FontFamily.GenericMonospace, 9f) };
            Button btnAusfuehren = new Button { Text = "Ausführen", Dock = DockStyle.Bottom, Height = 28 };
            btnAusfuehren.Click += (s, e) => Ausfuehren();
            Controls.Add(txtSql);
            Controls.Add(btnAusfuehren);
            FormClosing += (s, e) =>
            {
                // The dialog is kept by its database manager and shown again; closing only hides it.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        public string Sql
        {
            get { return txtSql.Text; }
            set { txtSql.Text = value; }
        }

        public void Ausfuehren()
        {
            DatenbankManager db = ViewerManager.Manager?.AktuelleDatenbank;
            if (db == null || string.IsNullOrWhiteSpace(txtSql.Text))
            {
                return;
            }

            try
            {
                db.ShowSqlResult(db.DB.ReadSelect(txtSql.Text));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
