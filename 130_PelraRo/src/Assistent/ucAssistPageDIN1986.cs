using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Enums;
using PelraRo.Properties;

namespace PelraRo.Assistent
{
    /// <summary>
    /// Zuschlag nach DIN 1986-100 auf die Niederschlagshöhen aus KOSTRA-DWD 2020.
    /// </summary>
    public class ucAssistPageDIN1986 : ucPageBase
    {
        private ComboBox cmbZuschlag;

        public ucAssistPageDIN1986()
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            s_form.Anweisung = Resource.AnweisungPageDIN1986;
            s_form.Titel = Resource.TitelPageDIN1986;
        }

        public EDIN1986Zuschlag Zuschlag
        {
            get { return (EDIN1986Zuschlag)cmbZuschlag.SelectedItem; }
        }

        /// <summary>
        /// Die Parameter für die Abfrage der KOSTRA-Werte.
        /// </summary>
        public DIN1986Params Parameter
        {
            get { return new DIN1986Params(1.0, Zuschlag); }
        }

        public string GetZuschlagBeschr()
        {
            return cmbZuschlag.Text;
        }

        protected override bool Check()
        {
            return true;
        }

        public override bool Next()
        {
            ShowPage(s_form.PageEnde);
            return true;
        }

        public override bool Previous()
        {
            RestoreButtonStates();
            ShowPage(s_form.PageKostra);
            return true;
        }

        private void InitializeComponent()
        {
            Label lblZuschlag = new Label { Text = Resource.ZuschlagDIN1986, Location = new Point(20, 23), Size = new Size(150, 20) };
            cmbZuschlag = new ComboBox { Name = "cmbZuschlag", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(180, 20), Size = new Size(200, 21) };
            foreach (EDIN1986Zuschlag zuschlag in Enum.GetValues(typeof(EDIN1986Zuschlag)))
                cmbZuschlag.Items.Add(zuschlag);
            cmbZuschlag.SelectedIndex = 0;
            Controls.AddRange(new Control[] { lblZuschlag, cmbZuschlag });
            Name = "ucAssistPageDIN1986";
            Size = new Size(530, 330);
        }
    }
}
