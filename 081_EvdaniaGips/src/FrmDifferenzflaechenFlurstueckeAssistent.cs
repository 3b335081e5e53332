/*
 * A modal dialog that edits a DifferenzflaechenFlurstueckeAssistent_Optionen object through
 * WinForms data bindings. Radio buttons are bound to bool properties on the form, and each
 * property translates to one enum value in optionen. Check boxes, combo boxes and the percent text
 * box are bound directly to optionen. The constructor creates the bindings, then sets the starting
 * values from the given Flurstueck and the lists that ExtranSystem provides. Closing with OK calls
 * optionen.Check, which can keep the dialog open.
 */
using System;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;

using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    /// <summary>
    /// Zusammenfassung für FrmDifferenzflaechenFlurstueckeAssistent.
    /// </summary>
     public partial class FrmDifferenzflaechenFlurstueckeAssistent : Form
    {
        /// <summary>
        /// Supplies the GruppeDO and AbflussParameterDO binding lists that fill the two combo
        /// boxes.
        /// </summary>
        private ExtranSystem extranSystem;
        /// <summary>
        /// Settings object that every binding, bool property and handler in this form reads or
        /// writes; its Check method decides whether an OK close goes through.
        /// </summary>
        private DifferenzflaechenFlurstueckeAssistent_Optionen optionen;


        /// <summary>
        /// Each of these bool properties maps one radio button to one enum value in optionen. The
        /// setters act only on true. When a radio button is checked, the others in its group are
        /// unchecked and their bindings write false, and ignoring those writes keeps the value
        /// chosen by the checked button. Example: checking rdBefReduzieren sets ReduzierenAktion to
        /// BefestigteFlaechenReduzieren, and the false written to UnbefReduzieren changes nothing.
        /// </summary>
        public bool BefVergroessern
        {
            get
            {
                return this.optionen.AuffuellenAktion == EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.BefestigteFlaechenVergroessern;
            }
            set
            {
                if (value)
                {
                    this.optionen.AuffuellenAktion = EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.BefestigteFlaechenVergroessern;
                }
            }
        }

        public bool MitEinzelflaechenAuffuellen
        {
            get
            {
                return this.optionen.AuffuellenAktion == EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.MitEinzelflaechenAuffuellen;
            }
            set
            {
                if (value)
                {
                    this.optionen.AuffuellenAktion = EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.MitEinzelflaechenAuffuellen;
                }
            }
        }

        public bool BefReduzieren
        {
            get
            {
                return this.optionen.ReduzierenAktion == EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.BefestigteFlaechenReduzieren;
            }
            set
            {
                if (value)
                {
                    this.optionen.ReduzierenAktion = EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.BefestigteFlaechenReduzieren;
                }
            }
        }

        public bool UnbefReduzieren
        {
            get
            {
                return this.optionen.ReduzierenAktion == EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.UnbefestigteFlaechenReduzieren;
            }
            set
            {
                if (value)
                {
                    this.optionen.ReduzierenAktion = EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.UnbefestigteFlaechenReduzieren;
                }
            }
        }

        public bool BeideReduzieren
        {
            get
            {
                return this.optionen.ReduzierenAktion == EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.BeideReduzieren;
            }
            set
            {
                if (value)
                {
                    this.optionen.ReduzierenAktion = EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.BeideReduzieren;
                }
            }
        }

        /// <summary>
        /// The same pattern for optionen.Anwenden, with one property each for the values
        /// Flurstueck, Gruppe and Alle.
        /// </summary>
        public bool AnwendenAufFlurstueck
        {
            get { return this.optionen.Anwenden == EDifferenzflaechenFlurstueckAssistent_Anwenden.Flurstueck; }
            set
            {
                if (value)
                {
                    optionen.Anwenden = EDifferenzflaechenFlurstueckAssistent_Anwenden.Flurstueck;
                }
            }
        }

        public bool AnwendenGruppe
        {
            get { return this.optionen.Anwenden == EDifferenzflaechenFlurstueckAssistent_Anwenden.Gruppe; }
            set
            {
                if (value)
                {
                    optionen.Anwenden = EDifferenzflaechenFlurstueckAssistent_Anwenden.Gruppe;
                }
            }
        }

        public bool AnwendenAlle
        {
            get { return this.optionen.Anwenden == EDifferenzflaechenFlurstueckAssistent_Anwenden.Alle; }
            set
            {
                if (value)
                {
                    optionen.Anwenden = EDifferenzflaechenFlurstueckAssistent_Anwenden.Alle;
                }
            }
        }

        public FrmDifferenzflaechenFlurstueckeAssistent(ExtranSystem extranSystem, DifferenzflaechenFlurstueckeAssistent_Optionen optionen)
        {
            // Must run first, because every control used below is created there.
            this.InitializeComponent();

            this.extranSystem = extranSystem;
            this.optionen = optionen;

            // User clicks on these radio buttons reach optionen only through the setters above.
            this.rdMitEinzelflaecheAuffuellen.DataBindings.Add("Checked", this, "MitEinzelflaechenAuffuellen");
            this.rdBefestigteFlaechenVergroessern.DataBindings.Add("Checked", this, "BefVergroessern");
            this.rdUnbefReduzieren.DataBindings.Add("Checked", this, "UnbefReduzieren");
            this.rdBefReduzieren.DataBindings.Add("Checked", this, "BefReduzieren");
            this.rdBeideReduzieren.DataBindings.Add("Checked", this, "BeideReduzieren");

            this.rdAusgewaehltesFlurstueck.DataBindings.Add("Checked", this, "AnwendenAufFlurstueck");
            this.rdGruppe.DataBindings.Add("Checked", this, "AnwendenGruppe");
            this.rdAlle.DataBindings.Add("Checked", this, "AnwendenAlle");

            // With no Flurstueck, its radio button is disabled and unchecked, and textFlurstueck
            // stays unbound and empty.
            if (optionen.Flurstueck != null)
            {
                this.textFlurstueck.DataBindings.Add("Text", optionen.Flurstueck, "Name");
            }
            else
            {
                this.rdAusgewaehltesFlurstueck.Enabled = this.rdAusgewaehltesFlurstueck.Checked = false;
            }

            var grpListe = extranSystem.GetBindingList<GruppeDO>();
            comboGruppe.DataSource = grpListe;
            // DataSourceNullValue = null makes an empty selection write null into optionen.Gruppe.
            // If the list has items, the first one is preselected in both the combo and optionen.
            comboGruppe.DataBindings.Add("SelectedItem", optionen, "Gruppe").DataSourceNullValue = null;
            comboGruppe.DisplayMember = "Name";
            if (grpListe.Count > 0)
            {
                comboGruppe.SelectedItem = grpListe[0];
                optionen.Gruppe = grpListe[0];
            }

            var abflussparameterListe = extranSystem.GetBindingList<AbflussParameterDO>();
            comboAbflussparameter.DataSource = abflussparameterListe;
            // Same handling as the group combo, for optionen.Abflussparameter.
            comboAbflussparameter.DataBindings.Add("SelectedItem", optionen, "Abflussparameter").DataSourceNullValue = null;
            comboAbflussparameter.DisplayMember = "Name";
            if (abflussparameterListe.Count > 0)
            {
                comboAbflussparameter.SelectedItem = abflussparameterListe[0];
                optionen.Abflussparameter = abflussparameterListe[0];
            }

            // The Validated handler clamps the value after the binding has written the text into
            // optionen.
            textProzentVergroessern.DataBindings.Add("Text", optionen, "ProzentVergroessern");
            textProzentVergroessern.Validated += this.TextProzentVergroessern_Validated;

            // The check boxes and their group boxes are bound to the same Auffuellen and
            // Reduzieren flags, so clearing a check box also disables its group.
            this.chkDifferenzAuffuellen.DataBindings.Add("Checked", optionen, "Auffuellen");
            this.chkDifferenzReduzieren.DataBindings.Add("Checked", optionen, "Reduzieren");
            this.grpAuffuellen.DataBindings.Add("Enabled", optionen, "Auffuellen");
            this.grpReduzieren.DataBindings.Add("Enabled", optionen, "Reduzieren");

            // Ohne Flurstück wird auf alle angewendet.
            // Mit Flurstück: Restfläche > 0  => Auffüllen, sonst Reduzieren
            if (optionen.Flurstueck == null)
            {
                optionen.Anwenden = EDifferenzflaechenFlurstueckAssistent_Anwenden.Alle;
            }
            else
            {
                // Example: Restflaeche 25 sets Auffuellen true and Reduzieren false. Restflaeche 0
                // or -10 sets Reduzieren true, so exactly one of the two flags is on.
                optionen.Auffuellen = optionen.Flurstueck.Restflaeche > 0;
                optionen.Reduzieren = !optionen.Auffuellen;
            }

            // Ohne Abflussparameter bleiben "Mit Einzelflächen auffüllen" und die Combobox Abflussparameter inaktiv,
            // stattdessen wird "Befestigte Flächen vergrößern" gewählt.
            if (abflussparameterListe.Count > 0)
            {
                // Overwrites whatever AuffuellenAktion optionen arrived with.
                optionen.AuffuellenAktion = EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.MitEinzelflaechenAuffuellen;
            }
            else
            {
                optionen.AuffuellenAktion = EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.BefestigteFlaechenVergroessern;
                comboAbflussparameter.Enabled = false;
                this.rdMitEinzelflaecheAuffuellen.Checked = false;
                rdMitEinzelflaecheAuffuellen.Enabled = false;
                lblAbflussparameter.Enabled = false;
            }

            // Reducing always starts on unbefestigte areas, whatever value optionen held before.
            optionen.ReduzierenAktion = EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.UnbefestigteFlaechenReduzieren;
        }

        /// <summary>
        /// Keeps ProzentVergroessern within 0 to 100: 130 becomes 100, -5 becomes 0, and 40 is left
        /// unchanged.
        /// </summary>
        private void TextProzentVergroessern_Validated(object sender, EventArgs e)
        {
            if (optionen.ProzentVergroessern > 100)
            {
                optionen.ProzentVergroessern = 100;
            }

            if (optionen.ProzentVergroessern < 0)
            {
                optionen.ProzentVergroessern = 0;
            }
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.DifferensflaechenAssistent);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where this Cancel result skips the Check on optionen.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // This only asks to close the form; FormClosing can still cancel it if optionen.Check
            // fails.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs next to the Enabled binding of grpAuffuellen. It copies the current combo selection
        /// into optionen.Abflussparameter, which becomes null if nothing is selected because of the
        /// as-cast. If no fill action is set yet, it sets MitEinzelflaechenAuffuellen as the
        /// default.
        /// </summary>
        private void chkDifferenzAuffuellen_CheckedChanged(object sender, EventArgs e)
        {
            this.grpAuffuellen.Enabled = chkDifferenzAuffuellen.Checked;
            optionen.Abflussparameter = comboAbflussparameter.SelectedItem as AbflussParameterDO;

            if (optionen.AuffuellenAktion == null)
            {
                optionen.AuffuellenAktion = EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.MitEinzelflaechenAuffuellen;
            }
        }

        /// <summary>
        /// The reduce counterpart; if no reduce action is set yet, it sets
        /// UnbefestigteFlaechenReduzieren as the default.
        /// </summary>
        private void chkDifferenzReduzieren_CheckedChanged(object sender, EventArgs e)
        {
            this.grpReduzieren.Enabled = chkDifferenzReduzieren.Checked;

            if (optionen.ReduzierenAktion == null)
            {
                optionen.ReduzierenAktion = EDifferenzflaechenFlurstueckAssistent_AktionReduzieren.UnbefestigteFlaechenReduzieren;
            }
        }

        private void FrmDifferenzflaechenFlurstueckeAssistent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is validated. Cancel and the window's close button close without
            // any check.
            if (this.DialogResult == DialogResult.OK)
            {
                var es = "";
                // Check reports problems through the ref string. A false result sets e.Cancel and
                // keeps the dialog open with the user's input intact. The message is shown
                // whenever the string is non-empty, even if Check returned true.
                e.Cancel = !optionen.Check(ref es);
                if (!string.IsNullOrEmpty(es))
                {
                    MessageBox.Show(es);
                }
            }
        }

        private void rdGruppe_CheckedChanged(object sender, EventArgs e)
        {
            if (rdGruppe.Checked)
            {
                // When the group option is chosen, focus moves to the group combo.
                comboGruppe.Focus();
            }
        }
    }
}
