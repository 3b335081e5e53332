/*
 * Third wizard page, where the temporal rain distribution is chosen from five options (Block,
 * Standard, DVWK, Euler1, Euler2), each paired with a numeric box. Entering a box selects its
 * option. Check validates only the box of the selected option. Next then goes to the end page for
 * Block, Standard or DVWK, or to the quantity page for either Euler type. The public getters give
 * the chosen type, its value, the Euler type, the Jaehrlichkeit and a summary line, and each one
 * follows the state of the radio buttons.
 */
using System;
using System.Windows.Forms;
using PelraRo.Properties;
using Evdania.Langzeit;
using Evdania.Gui.Controls;

namespace PelraRo.Assistent
{
    /// <summary>
    /// Seite 3 des Regen-Assistent
    /// Zeitliche Verteilung festlegen
    /// </summary>
    public partial class ucAssistPageVerteilung : ucPageBase
    {
        #region Konstruktor

        public ucAssistPageVerteilung()
        {
            InitializeComponent();
        }

        #endregion

        public override void Init()
        {
            base.Init();
            s_form.Anweisung = Resource.AnweisungPageVerteilung;
            s_form.Titel     = Resource.TitelPageVerteilung;
        }

        /// <summary>
        /// Each option is tested in turn, and the final else handles DVWK. If no button were
        /// checked, the DVWK box would be validated.
        /// </summary>
        protected override bool Check()
        {
            // Welche Option wurde gewählt?
            // Dementsprechen müssen verschiedene Textboxen gefüllt und auf
            // Gültigkeit geprüft werden.
            if (rbBlock.Checked)
                return CheckTextBox(txtBlockregen);
            if (rbStandard.Checked)
                return CheckTextBox(txtStandarddatensatz);
            if (rbEuler1.Checked)
                return CheckTextBox(txtEuler1);
            if (rbEuler2.Checked)
                return CheckTextBox(txtEuler2);
            else
                return CheckTextBox(txtDVWK);     
        }

        /// <summary>
        /// Bestimmt die Jährlichkeit anhand der eingegebenen Werte
        /// </summary>
        public double Jaehrlichkeit
        {
            get
            {
                // This is only meaningful for the Euler options. Any other choice falls through to
                // txtEuler2's value.
                if (rbEuler1.Checked)
                    return txtEuler1.DoublelValue;
                else
                    return txtEuler2.DoublelValue;
            }
        }


        /// <summary>
        /// Prüft, ob die TextBox einen gültigen Wert enthält.
        /// </summary>
        private bool CheckTextBox(NumericTextBox tb)
        {
            // An empty box, or one holding a value of 0 or less such as "0", is rejected. Focusing
            // the box raises its Enter handler, which re-selects the same option, so the selection
            // does not change.
            if (string.IsNullOrEmpty(tb.Text) || tb.DecimalValue <= 0)
            {
                MessageBox.Show(this, Resource.ZahlEingeben, string.Empty);
                tb.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Zeigt je nach gewählter Regenart die entsprechende nächste Seite
        /// </summary>
        /// <returns></returns>
        public override bool Next()
        {
            if (!Check())
                return false;

            // Only the Euler options need a quantity method, so the other three skip straight to
            // the end page.
            if ((rbBlock.Checked) || (rbStandard.Checked) || (rbDVWK.Checked))
                ShowPage(s_form.PageEnde);
            else if ((rbEuler1.Checked) || (rbEuler2.Checked))
                ShowPage(s_form.PageMenge);
            
            return true;
        }

        public override bool Previous()
        {
            // Button states are restored before the duration page is shown again.
            RestoreButtonStates();
            ShowPage(s_form.PageDauer);
            
            return false;
        }

        #region RadioButtons auswählen

        /// <summary>
        /// Clicking into a box selects its option, so Check and the getters refer to the box being
        /// edited.
        /// </summary>
        private void txtStandarddatensatz_Enter(object sender, EventArgs e)
        {
            rbStandard.Checked = true;
        }

        private void txtBlockregen_Enter(object sender, EventArgs e)
        {
            rbBlock.Checked = true;
        }

        private void txtDVWK_Enter(object sender, EventArgs e)
        {
            rbDVWK.Checked = true;
        }

        private void txtEuler1_Enter(object sender, EventArgs e)
        {
            rbEuler1.Checked = true;
        }

        private void txtEuler2_Enter(object sender, EventArgs e)
        {
            rbEuler2.Checked = true;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Gibt die verschiedenen Parameter für die Zusammenfassung aus
        /// </summary>
        /// <returns></returns>
        public string GetVerteilungDescription()
        {
            // Each description pairs the checked button with its own value box and unit label. If
            // nothing is checked, the result is an empty string.
            if (rbBlock.Checked)
                return FormatVerteilungDescription(rbBlock, txtBlockregen, lblBlock);
            if (rbStandard.Checked)
                return FormatVerteilungDescription(rbStandard, txtStandarddatensatz, lblStandard);
            if (rbDVWK.Checked)
                return FormatVerteilungDescription(rbDVWK, txtDVWK, lblDVWKEinheit);
            if (rbEuler1.Checked)
                return FormatVerteilungDescription(rbEuler1, txtEuler1, lblZeitEuler1);
            if (rbEuler2.Checked)
                return FormatVerteilungDescription(rbEuler2, txtEuler2, lblZeitEuler2);

            return string.Empty;
        }

        public RegenVerteilungsArt GetRegenverteilung()
        {
            if (rbBlock.Checked)
                return RegenVerteilungsArt.Block;
            if (rbStandard.Checked)
                return RegenVerteilungsArt.Std;
            if (rbDVWK.Checked)
                return RegenVerteilungsArt.DVWK;
            if (rbEuler1.Checked)
                return RegenVerteilungsArt.Euler1;
            if (rbEuler2.Checked)
                return RegenVerteilungsArt.Euler2;
            // Leer is returned only when no button is checked.
            return RegenVerteilungsArt.Leer;
        }

        public double Wert
        {
            get
            {
                if (rbBlock.Checked)
                    return txtBlockregen.DoublelValue;
                if (rbStandard.Checked)
                    return txtStandarddatensatz.DoublelValue;
                if (rbDVWK.Checked)
                    return txtDVWK.DoublelValue;
                if (rbEuler1.Checked)
                    return txtEuler1.DoublelValue;
                if (rbEuler2.Checked)
                    return txtEuler2.DoublelValue;

                // 0.0 is returned only when no button is checked.
                return 0.0;
            }
        }

        public EulerTyp EulerTyp
        {
            get
            {
                // Any choice other than Euler1, including the non-Euler options, reports Euler2.
                if (rbEuler1.Checked)
                    return EulerTyp.Euler1;
                else
                    return EulerTyp.Euler2;
            }
        }

        /// <summary>
        /// Formatiert die Regenparameter für die Ausgabe.
        /// Erst kommt das Radiobutton, dann der Wert und zum Schluss die Einheit
        /// desselben.
        /// </summary>
        public string FormatVerteilungDescription ( RadioButton rb, TextBox tb, Label lbl )
        {
            // The raw box text is used, not the parsed value. For example, captions "Block",
            // "12.5" and "mm" give "Block, 12.5 mm".
            return String.Format("{0}, {1} {2}", rb.Text, tb.Text, lbl.Text);
        }

        #endregion
    }
}
