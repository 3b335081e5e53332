using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using PelraRo.Properties;

namespace PelraRo.Assistent
{
    /// <summary>
    /// Seite 2 des Regen-Assistenten: Beginn, Dauer und Intervallbreite der Regenreihe.
    /// </summary>
    public class ucAssistPageDauer : ucPageBase
    {
        private DateTimePicker dtpAnfang;
        internal NumericTextBox txtDauer;
        internal NumericTextBox txtIntervall;

        public ucAssistPageDauer()
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            s_form.Anweisung = Resource.AnweisungPageDauer;
            s_form.Titel = Resource.TitelPageDauer;
            // Die Startseite hat Zurück gesperrt; ab hier gibt es eine Seite davor.
            s_form.PrevButton.Enabled = true;
        }

        /// <summary>
        /// Dauer des Regens in Minuten.
        /// </summary>
        public double Dauer
        {
            get { return txtDauer.DoublelValue; }
        }

        /// <summary>
        /// Intervallbreite in Minuten.
        /// </summary>
        public int IntervallBreite
        {
            get { return txtIntervall.IntValue; }
        }

        public DateTime AnfangZeitraum
        {
            get { return new DateTime(dtpAnfang.Value.Year, dtpAnfang.Value.Month, dtpAnfang.Value.Day, dtpAnfang.Value.Hour, dtpAnfang.Value.Minute, 0); }
        }

        public DateTime EndeZeitraum
        {
            get { return AnfangZeitraum.AddMinutes(Dauer); }
        }

        /// <summary>
        /// Dauer und Intervallbreite müssen positiv sein, die Dauer ein ganzzahliges Vielfaches der Intervallbreite.
        /// </summary>
        protected override bool Check()
        {
            if (IntervallBreite <= 0 || Dauer <= 0)
            {
                MessageBox.Show(this, Resource.ZahlEingeben, string.Empty);
                return false;
            }
            if (Dauer % IntervallBreite != 0)
            {
                MessageBox.Show(this, Resource.GanzzahligesViefaches, string.Empty);
                return false;
            }
            return true;
        }

        public override bool Next()
        {
            if (!Check())
                return false;

            ShowPage(s_form.PageVerteilung);
            return true;
        }

        public override bool Previous()
        {
            RestoreButtonStates();
            ShowPage(s_form.PageStart);
            return true;
        }

        private void InitializeComponent()
        {
            Label lblAnfang = new Label { Text = Resource.LabelBeginn, Location = new Point(20, 23), Size = new Size(150, 20) };
            Label lblDauer = new Label { Text = Resource.LabelDauer, Location = new Point(20, 53), Size = new Size(150, 20) };
            Label lblIntervall = new Label { Text = Resource.LabelIntervallbreite, Location = new Point(20, 83), Size = new Size(150, 20) };
            dtpAnfang = new DateTimePicker { Name = "dtpAnfang", Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Location = new Point(180, 20), Size = new Size(150, 20) };
            dtpAnfang.Value = DateTime.Today;
            txtDauer = new NumericTextBox { Name = "txtDauer", AllowDigits = false, AllowNegativ = false, FractionalDigits = 0, Location = new Point(180, 50), Size = new Size(80, 20), Text = "60" };
            txtIntervall = new NumericTextBox { Name = "txtIntervall", AllowDigits = false, AllowNegativ = false, FractionalDigits = 0, Location = new Point(180, 80), Size = new Size(80, 20), Text = "5" };
            Controls.AddRange(new Control[] { lblAnfang, dtpAnfang, lblDauer, txtDauer, lblIntervall, txtIntervall });
            Name = "ucAssistPageDauer";
            Size = new Size(530, 330);
        }
    }
}
