/*
 * Shows the input options of the editor settings as six checkboxes and copies them between the
 * page and an EditorEinstellungen object. The constructor that takes settings fills the boxes once
 * from EditorEinstellungen.Eingaben, and UpdateEinstellungen writes them back. The Load handler
 * hides the HE7 menu box in the Acad host and then marks the page as loaded. Five of the options
 * live on Eingaben, each with its own Specified flag. The object-menu option is a plain property
 * of EditorEinstellungen itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class UCEinstellungenEingabe : UCEinstellungenEditor
    {
        #region controls
        private IContainer components;
        private CheckBox chkShowErweiterungen;
        private CheckBox chkExtranExperte;
        private CheckBox chkHystemExperte;
        private CheckBox chkHE7Menue;
        private CheckBox chkShowMenueObjekte;
        private CheckBox chkShowMenuSchneeschmelze;
        #endregion controls

        #region initialization
        /// <summary>
        /// Fills the checkboxes right after the controls are built, so the page shows the stored
        /// settings before it is first displayed.
        /// </summary>
        public UCEinstellungenEingabe(EditorEinstellungen einstellungen)
            : base(einstellungen)
        {
            InitializeComponent();
            LoadFromEinstellungen();
        }

        /// <summary>
        /// Builds the controls only. It passes no settings to the base class and loads no values,
        /// so every box keeps its designer state.
        /// </summary>
        public UCEinstellungenEingabe()
        {
            InitializeComponent();
        }

        #endregion initialization

        #region member functions
        #region private member functions
        /// <summary>
        /// Hands each option to SetCheckboxValue with its Specified flag, its value and its box.
        /// When Eingaben is null, every option is passed as unspecified and false, except the
        /// object-menu box, which is still passed as specified.
        /// </summary>
        private void LoadFromEinstellungen()
        {
            EditorEinstellungenEingaben editorEinstellungen = EditorEinstellungen.Eingaben;
            if (editorEinstellungen != null)
            {
                SetCheckboxValue(editorEinstellungen.HystemExpertenModusAbflussparameterSpecified, editorEinstellungen.HystemExpertenModusAbflussparameter,
                    chkHystemExperte);
                SetCheckboxValue(editorEinstellungen.ExtranExpertenModusSpecified, editorEinstellungen.ExtranExpertenModus,
                    chkExtranExperte);
                SetCheckboxValue(editorEinstellungen.ErweiterungenEinblendenSpecified, editorEinstellungen.ErweiterungenEinblenden,
                    chkShowErweiterungen);
                SetCheckboxValue(editorEinstellungen.HE7MenueSpecified, editorEinstellungen.HE7Menue,
                    chkHE7Menue);
                // ShowMenueFuerObjekte is read from EditorEinstellungen rather than from Eingaben
                // and has no Specified flag, so it is passed as specified in both branches.
                SetCheckboxValue(true, EditorEinstellungen.ShowMenueFuerObjekte,
                    chkShowMenueObjekte);
                SetCheckboxValue(editorEinstellungen.schneeschmelzeEnabledSpecified, editorEinstellungen.schneeschmelzeEnabled,
                    chkShowMenuSchneeschmelze);
            }
            else
            {
                SetCheckboxValue(false, false, chkHystemExperte);
                SetCheckboxValue(false, false, chkExtranExperte);
                SetCheckboxValue(false, false, chkShowErweiterungen);
                SetCheckboxValue(false, false, chkHE7Menue);
                SetCheckboxValue(true, false, chkShowMenueObjekte);
                SetCheckboxValue(false, false, chkShowMenuSchneeschmelze);
            }
        }

        #endregion private member functions
        /// <summary>
        /// Eingaben is used without a null check, so saving expects it to exist. For the options
        /// of Eingaben the Specified flag follows the checkbox, so an unchecked box marks the
        /// value as unspecified rather than explicitly false.
        /// </summary>
        protected override bool UpdateEinstellungen()
        {
            EditorEinstellungenEingaben eing = EditorEinstellungen.Eingaben;
            eing.HystemExpertenModusAbflussparameterSpecified = chkHystemExperte.Checked;
            eing.HystemExpertenModusAbflussparameter = chkHystemExperte.Checked;
            eing.ExtranExpertenModusSpecified = chkExtranExperte.Checked;
            eing.ExtranExpertenModus = chkExtranExperte.Checked;
            eing.ErweiterungenEinblendenSpecified = chkShowErweiterungen.Checked;
            eing.ErweiterungenEinblenden = chkShowErweiterungen.Checked;
            eing.schneeschmelzeEnabledSpecified = chkShowMenuSchneeschmelze.Checked;
            eing.schneeschmelzeEnabled = chkShowMenuSchneeschmelze.Checked;
            eing.HE7MenueSpecified = chkHE7Menue.Checked;
            eing.HE7Menue = chkHE7Menue.Checked;
            // Written to EditorEinstellungen directly and with no Specified flag, so an unchecked
            // box stores an explicit false, unlike the Eingaben options above.
            EditorEinstellungen.ShowMenueFuerObjekte = chkShowMenueObjekte.Checked;
            return true;
        }

        #region private event functions
        private void UCEinstellungenEingabe_Load(object sender, EventArgs e)
        {
            // In the Acad host the HE7 menu box is hidden, but UpdateEinstellungen still writes
            // back its Checked state, which is the value loaded for it.
            if (EditorManager.Manager.IsAcad)
            {
                chkHE7Menue.Visible = false;
            }
            Loaded = true;
        }
        #endregion
        #region overrides
        protected override string Description
        {
            get
            {
                return Properties.Resources.EinstEingabe;
            }
        }

        /// <summary>
        /// None of these checkboxes can hold an invalid value, so the check passes unconditionally.
        /// </summary>
        protected override bool CheckValues()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion overrides
        #endregion member functions

        #region designer
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEinstellungenEingabe));
            chkShowErweiterungen = new CheckBox();
            chkExtranExperte = new CheckBox();
            chkHystemExperte = new CheckBox();
            chkHE7Menue = new CheckBox();
            chkShowMenueObjekte = new CheckBox();
            chkShowMenuSchneeschmelze = new CheckBox();
            SuspendLayout();
            // 
            // chkShowErweiterungen
            // 
            resources.ApplyResources(chkShowErweiterungen, "chkShowErweiterungen");
            chkShowErweiterungen.Name = "chkShowErweiterungen";
            chkShowErweiterungen.UseVisualStyleBackColor = true;
            // 
            // chkExtranExperte
            // 
            resources.ApplyResources(chkExtranExperte, "chkExtranExperte");
            chkExtranExperte.Name = "chkExtranExperte";
            chkExtranExperte.UseVisualStyleBackColor = true;
            // 
            // chkHystemExperte
            // 
            resources.ApplyResources(chkHystemExperte, "chkHystemExperte");
            chkHystemExperte.Name = "chkHystemExperte";
            chkHystemExperte.UseVisualStyleBackColor = true;
            // 
            // chkHE7Menue
            // 
            resources.ApplyResources(chkHE7Menue, "chkHE7Menue");
            chkHE7Menue.Name = "chkHE7Menue";
            chkHE7Menue.UseVisualStyleBackColor = true;
            // 
            // chkShowMenueObjekte
            // 
            resources.ApplyResources(chkShowMenueObjekte, "chkShowMenueObjekte");
            chkShowMenueObjekte.Name = "chkShowMenueObjekte";
            chkShowMenueObjekte.UseVisualStyleBackColor = true;
            // 
            // chkShowMenuSchneeschmelze
            // 
            resources.ApplyResources(chkShowMenuSchneeschmelze, "chkShowMenuSchneeschmelze");
            chkShowMenuSchneeschmelze.Name = "chkShowMenuSchneeschmelze";
            chkShowMenuSchneeschmelze.UseVisualStyleBackColor = true;
            // 
            // UCEinstellungenEingabe
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(chkShowMenuSchneeschmelze);
            Controls.Add(chkShowMenueObjekte);
            Controls.Add(chkHE7Menue);
            Controls.Add(chkShowErweiterungen);
            Controls.Add(chkExtranExperte);
            Controls.Add(chkHystemExperte);
            Name = "UCEinstellungenEingabe";
            Load += new EventHandler(UCEinstellungenEingabe_Load);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion designer
    }
}
