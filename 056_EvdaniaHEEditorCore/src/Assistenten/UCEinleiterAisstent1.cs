using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Erste Seite des Einzeleinleiter-Assistenten: Herkunft und Werte der Einleitung (direkter Zufluss, Einwohner oder
    /// Frischwasserverbrauch), Abwasserart und Zeitmuster. Weiter führt zur Auswahl der Haltungen.
    /// </summary>
    public class UCEinleiterAisstent1 : ucPageBase
    {
        private readonly RadioButton rbDirekt = new RadioButton { Text = "Direkter Zufluss [l/s]", Checked = true, AutoSize = true };
        private readonly RadioButton rbEinwohner = new RadioButton { Text = "Einwohner", AutoSize = true };
        private readonly RadioButton rbFrischwasser = new RadioButton { Text = "Frischwasserverbrauch [m³]", AutoSize = true };
        private readonly CheckBox chkEinwohnerdichte = new CheckBox { Text = "Einwohner aus Einzugsgebiet und Einwohnerdichte [E/ha]", AutoSize = true };
        private readonly ComboBox cmbAbwasserart = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbZeitmuster = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        /// <summary>Die Eingabefelder nach ihrem Namen (Gesamtzufluss, Einwohner, …).</summary>
        private readonly TextBox txtGesamtzufluss, txtEinwohner, txtEinwohnerdichte, txtWasserverbrauch, txtStundenMittel,
            txtFremdwasserzuschlag, txtFrischwasser, txtAbrechnungszeitraum, txtAbzug;

        public UCEinleiterAisstent1(EvdaniaSystem extranSystem)
        {
            Size = new Size(480, 330);
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            Controls.Add(panel);
            panel.Controls.Add(rbDirekt);
            panel.Controls.Add(txtGesamtzufluss = new TextBox { Name = "txtGesamtzufluss" });
            panel.Controls.Add(rbEinwohner);
            panel.Controls.Add(txtEinwohner = new TextBox { Name = "txtEinwohner" });
            panel.Controls.Add(chkEinwohnerdichte);
            panel.Controls.Add(txtEinwohnerdichte = new TextBox { Name = "txtEinwohnerdichte" });
            txtWasserverbrauch = Feld(panel, "Wasserverbrauch [l/(E·d)]", "txtWasserverbrauch");
            txtStundenMittel = Feld(panel, "Stundenmittel [h]", "txtStundenMittel");
            txtFremdwasserzuschlag = Feld(panel, "Fremdwasserzuschlag [%]", "txtFremdwasserzuschlag");
            panel.Controls.Add(rbFrischwasser);
            panel.Controls.Add(txtFrischwasser = new TextBox { Name = "txtFrischwasser" });
            txtAbrechnungszeitraum = Feld(panel, "Abrechnungszeitraum [d]", "txtAbrechnungszeitraum");
            txtAbzug = Feld(panel, "Abzug [%]", "txtAbzug");
            panel.Controls.Add(new Label { Text = "Abwasserart", AutoSize = true });
            panel.Controls.Add(cmbAbwasserart);
            panel.Controls.Add(new Label { Text = "Zeitmuster", AutoSize = true });
            panel.Controls.Add(cmbZeitmuster);

            cmbAbwasserart.DataSource = Enum.GetValues(typeof(EAbwasserArt));
            cmbZeitmuster.Items.Add(string.Empty);
            cmbZeitmuster.Items.AddRange(extranSystem.GetList<ZeitmusterDO>().Select(z => (object)z.Name).ToArray());
            cmbZeitmuster.SelectedIndex = 0;
        }

        private static TextBox Feld(TableLayoutPanel panel, string text, string name)
        {
            var feld = new TextBox { Name = name };
            panel.Controls.Add(new Label { Text = text, AutoSize = true });
            panel.Controls.Add(feld);
            return feld;
        }

        private static double Zahl(TextBox feld) =>
            double.TryParse(feld.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double wert) ? wert : 0;

        public EHerkunft Herkunft =>
            rbEinwohner.Checked ? EHerkunft.Einwohner : rbFrischwasser.Checked ? EHerkunft.Frischwasserverbrauch : EHerkunft.Direkt;

        public EAbwasserArt Abwasserart => (EAbwasserArt)cmbAbwasserart.SelectedItem;

        public string Zeitmuster => (string)cmbZeitmuster.SelectedItem;

        public double Gesamtzufluss => Zahl(txtGesamtzufluss);

        /// <summary>true: die Einwohnerzahl gilt für alle Haltungen zusammen; false: je Haltung aus Einzugsgebiet und Dichte.</summary>
        public bool IsEinwohner => !chkEinwohnerdichte.Checked;

        public long Einwohner => (long)Zahl(txtEinwohner);

        public double Einwohnerdichte => Zahl(txtEinwohnerdichte);

        public double Wasserverbrauch => Zahl(txtWasserverbrauch);

        public int StundenMittel => (int)Zahl(txtStundenMittel);

        public double Fremdwasserzuschlag => Zahl(txtFremdwasserzuschlag);

        public double Frischwasser => Zahl(txtFrischwasser);

        public int Abrechnungszeitraum => (int)Zahl(txtAbrechnungszeitraum);

        public int Abzug => (int)Zahl(txtAbzug);

        public override void Init()
        {
            base.Init();
            s_form.PrevButton.Enabled = false;
            s_form.NextButton.Enabled = true;
        }

        /// <summary>Der Wert der gewählten Herkunft muss größer als 0 sein.</summary>
        protected override bool Check()
        {
            switch (Herkunft)
            {
                case EHerkunft.Einwohner:
                    return IsEinwohner ? Einwohner > 0 : Einwohnerdichte > 0;
                case EHerkunft.Frischwasserverbrauch:
                    return Frischwasser > 0;
                default:
                    return Gesamtzufluss > 0;
            }
        }

        public override bool Next()
        {
            if (!Check())
            {
                MessageBox.Show(s_form, "Bitte für die gewählte Herkunft einen Wert größer als 0 eingeben.");
                return false;
            }
            s_form.Page2.Formular = s_form;
            ShowPage(s_form.Page2);
            return true;
        }
    }
}
