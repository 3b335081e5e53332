using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using PelraRo.Properties;

namespace PelraRo.Assistent
{
    /// <summary>
    /// Regenmenge nach dem Zeitbeiwertverfahren (ZebEv): die Regenspende der Dauer und Jährlichkeit.
    /// </summary>
    public class ucAssistPageZebev : ucPageBase
    {
        internal NumericTextBox txtRegenspende;

        public ucAssistPageZebev()
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            s_form.Anweisung = Resource.AnweisungPageZebev;
            s_form.Titel = Resource.TitelPageZebev;
        }

        /// <summary>
        /// Regenspende in l/(s·ha).
        /// </summary>
        public double Regenspende
        {
            get { return txtRegenspende.DoublelValue; }
        }

        protected override bool Check()
        {
            if (string.IsNullOrEmpty(txtRegenspende.Text) || Regenspende <= 0)
            {
                MessageBox.Show(this, Resource.ZahlEingeben, string.Empty);
                return false;
            }
            return true;
        }

        public override bool Next()
        {
            if (!Check())
                return false;

            ShowPage(s_form.PageEnde);
            return true;
        }

        public override bool Previous()
        {
            RestoreButtonStates();
            ShowPage(s_form.PageMenge);
            return true;
        }

        private void InitializeComponent()
        {
            Label lblSpende = new Label { Text = Resource.LabelRegenspende, Location = new Point(20, 23), Size = new Size(200, 20) };
            txtRegenspende = new NumericTextBox { Name = "txtRegenspende", AllowNegativ = false, FractionalDigits = 2, Location = new Point(230, 20), Size = new Size(80, 20) };
            Controls.AddRange(new Control[] { lblSpende, txtRegenspende });
            Name = "ucAssistPageZebev";
            Size = new Size(530, 330);
        }
    }
}
