/*
 * Provides the edit form for a RegelDO, built on the generic object dialog through ObjectRegelDO.
 * Its controls bind to the rule's fields through regelDOBindingSource. The test button parses the
 * current rule and reports either the parser's error message or OK. EnableUserControls follows the
 * base enable logic and also toggles the label above the rule text.
 */
using System;
using System.ComponentModel;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Windows.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.HE_Editor;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Maske zum Editieren einer Regel.
    /// </summary>
    public partial class FrmRegel :
        ObjectRegelDO
    {
        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public FrmRegel()
        {
            // Creates the components container, which owns regelDOBindingSource so Dispose can
            // release it. It also wires btnTest to btnTest_Click.
            InitializeComponent();
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Funktion EnableUserControls.
        /// </summary>
        /// <param name="bEnable">Gibt an, ob die Controls der Maske bearbeitbar sind;
        /// das Label des Regelinhalts wird entsprechend aktiviert oder deaktiviert.</param>
        protected override void EnableUserControls(bool bEnable)
        {
            // The base dialog applies bEnable first, then the plain label is set to the same
            // state.
            base.EnableUserControls(bEnable);

            lbInhalt.Enabled = bEnable;
        }

        /// <summary>
        /// Hilfeseite anzeigen im Browser.
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.RegelnDefinieren);
        }

        /// <summary>
        /// Führt die Prüfung der Regel durch und zeigt das (Parse)-Ergebnis an.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // With no entity loaded, the click does nothing and shows no message.
            if (currentEntity != null)
            {
                RegelDO regdo = currentEntity;

                // OK is shown only if Parse returns without throwing.
                bool success = false;
                try
                {
                    regdo.Parse();
                    success = true;
                }
                catch (Exception E)
                {
                    // Any exception from Parse is caught here and only its message is shown. The
                    // form stays open so the rule can be corrected.
                    MessageBox.Show(E.Message, Resources.Regeltest);
                }

                if (success)
                {
                    MessageBox.Show(Resources.OK, Resources.Regeltest);
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is non-null here because InitializeComponent creates it. Disposing it
            // releases regelDOBindingSource.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegel));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.ucPrior = new EvdaniaUserControl();
            this.regelDOBindingSource = new BindingSource(this.components);
            this.ucInhalt = new EvdaniaUserControl();
            this.lbInhalt = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.ucAktiv = new EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regelDOBindingSource)).BeginInit();
            this.SuspendLayout();
            //
            // ucNameKommentar1
            //
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            //
            // ucPrior
            //
            this.ucPrior.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regelDOBindingSource, "Prioritaet", true));
            this.ucPrior.DataClass = "RegelDO";
            this.ucPrior.DataMember = "Prioritaet";
            resources.ApplyResources(this.ucPrior, "ucPrior");
            this.ucPrior.FillComboWithChild = false;
            this.ucPrior.GesamteBreite = false;
            this.ucPrior.IndexDataControl = 2;
            this.ucPrior.IstDateinameExport = false;
            this.ucPrior.IstDateinameImport = false;
            this.ucPrior.Isy_DisplayMember = "WertBedeutung";
            this.ucPrior.Isy_Nullable = true;
            this.ucPrior.Isy_TypeName = null;
            this.ucPrior.Isy_ValueMember = null;
            this.ucPrior.KeineEinheit = false;
            this.ucPrior.Multiline = false;
            this.ucPrior.Name = "ucPrior";
            this.ucPrior.RefCombo_EntityInListCondition = null;
            this.ucPrior.ReferenzAlsCombobox = false;
            this.ucPrior.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucPrior.StringAlsCombobox = false;
            this.ucPrior.UseCompatibleTextRendering = false;
            //
            // regelDOBindingSource
            //
            this.regelDOBindingSource.DataSource = typeof(RegelDO);
            //
            // ucInhalt
            //
            this.ucInhalt.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regelDOBindingSource, "Inhalt", true));
            this.ucInhalt.DataMember = "Inhalt";
            resources.ApplyResources(this.ucInhalt, "ucInhalt");
            this.ucInhalt.FillComboWithChild = false;
            this.ucInhalt.GesamteBreite = true;
            this.ucInhalt.IndexDataControl = 2;
            this.ucInhalt.IstDateinameExport = false;
            this.ucInhalt.IstDateinameImport = false;
            this.ucInhalt.Isy_DisplayMember = "WertBedeutung";
            this.ucInhalt.Isy_Nullable = true;
            this.ucInhalt.Isy_TypeName = null;
            this.ucInhalt.Isy_ValueMember = null;
            this.ucInhalt.KeineEinheit = false;
            this.ucInhalt.Multiline = true;
            this.ucInhalt.Name = "ucInhalt";
            this.ucInhalt.RefCombo_EntityInListCondition = null;
            this.ucInhalt.ReferenzAlsCombobox = false;
            this.ucInhalt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Vertical;
            this.ucInhalt.StringAlsCombobox = false;
            this.ucInhalt.Tag = "";
            this.ucInhalt.UseCompatibleTextRendering = false;
            //
            // lbInhalt
            //
            resources.ApplyResources(this.lbInhalt, "lbInhalt");
            this.lbInhalt.Name = "lbInhalt";
            this.lbInhalt.Tag = "";
            //
            // btnTest
            //
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.toolTip1.SetToolTip(this.btnTest, resources.GetString("btnTest.ToolTip"));
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            //
            // ucAktiv
            //
            this.ucAktiv.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regelDOBindingSource, "Prioritaet", true));
            this.ucAktiv.DataClass = "RegelDO";
            this.ucAktiv.DataMember = "Aktiv";
            resources.ApplyResources(this.ucAktiv, "ucAktiv");
            this.ucAktiv.FillComboWithChild = false;
            this.ucAktiv.GesamteBreite = false;
            this.ucAktiv.IndexDataControl = 2;
            this.ucAktiv.IstDateinameExport = false;
            this.ucAktiv.IstDateinameImport = false;
            this.ucAktiv.Isy_DisplayMember = "WertBedeutung";
            this.ucAktiv.Isy_Nullable = true;
            this.ucAktiv.Isy_TypeName = null;
            this.ucAktiv.Isy_ValueMember = null;
            this.ucAktiv.KeineEinheit = true;
            this.ucAktiv.Multiline = false;
            this.ucAktiv.Name = "ucAktiv";
            this.ucAktiv.RefCombo_EntityInListCondition = null;
            this.ucAktiv.ReferenzAlsCombobox = false;
            this.ucAktiv.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAktiv.StringAlsCombobox = false;
            this.ucAktiv.UseCompatibleTextRendering = false;
            //
            // FrmRegel
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ucAktiv);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.lbInhalt);
            this.Controls.Add(this.ucInhalt);
            this.Controls.Add(this.ucPrior);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmRegel";
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.ucPrior, 0);
            this.Controls.SetChildIndex(this.ucInhalt, 0);
            this.Controls.SetChildIndex(this.lbInhalt, 0);
            this.Controls.SetChildIndex(this.btnTest, 0);
            this.Controls.SetChildIndex(this.ucAktiv, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regelDOBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private EvdaniaUserControl ucPrior;
        private BindingSource regelDOBindingSource;
        private EvdaniaUserControl ucInhalt;
        /// <summary>
        /// Label for the rule text. It is enabled and disabled directly in EnableUserControls.
        /// </summary>
        private System.Windows.Forms.Label lbInhalt;
        /// <summary>
        /// Button that triggers the parse test in btnTest_Click.
        /// </summary>
        private System.Windows.Forms.Button btnTest;
        private EvdaniaUserControl ucAktiv;
    }
}
