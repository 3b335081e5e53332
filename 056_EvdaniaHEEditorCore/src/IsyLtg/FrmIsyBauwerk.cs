/*
 * Edits an IsyBauwerkDO record through the generic object dialog and keeps the visible tabs in
 * step with the record's structure type. The treatment and infiltration tabs are shown or hidden
 * by InitTabPages. That runs on Init, when the Bauwerkstyp property changes, when the data source
 * moves to another record, and when the type combo selection changes. All of these paths except
 * the combo one also pass the current record, which may be null, to the geometry data control. The
 * IIsyForm drawing callbacks do nothing here.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
    public class FrmIsyBauwerk : ObjectIsyBauwerkDO, IIsyForm
    {
        /// <summary>
        /// Bauwerkstyp values that switch the dialog's extra tabs: 3 shows the Behandlungsanlage
        /// tab and 12 shows the Versickerungsanlage tab.
        /// </summary>
        private const byte BauwerkstypBehandlungsanlage = 3;
        private const byte BauwerkstypVersickerungsanlage = 12;

        public FrmIsyBauwerk()
        {
            InitializeComponent();
        }

        #region IIsyForm Members

        void IIsyForm.GeometrieChanged(bool bChanged)
        { }

        void IIsyForm.AktualisiereZeichnung(bool bClosed)
        { }
        #endregion

        #region ObjectBase Methoden

        protected override void Init()
        {
            // The tabs are adjusted only after the base initialisation has run, so they follow
            // whatever record is current at that point.
            base.Init();

            InitTabPages();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Bauwerkstyp rebuilds the tabs; this override does not call the base
            // handler for any property.
            if (e.PropertyName == "Bauwerkstyp")
            {
                InitTabPages();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            // Moving to another record re-runs the tab and geometry setup; bSetLastPosition is
            // left unchanged.
            InitTabPages();
        }
        #endregion



        /// <summary>
        /// Delegiert die Suchanfragen an den Editorservice
        /// </summary>
        public SearchDelegateImpl SearchDelegates
        {
            get
            {
                // Search requests are served by the editor manager's shared delegates, not by this
                // form.
                return EditorManager.SearchDelegates;
            }
        }

        /// <summary>
        /// Passt die TabPages des LTG-Bauwerke-Dialogs an den aktuellen Bauwerkstyp an und
        /// initialisiert den Tab 'Geometriedaten'.
        /// </summary>
        private void InitTabPages()
        {
            // When there is no current entity, or it is not an IsyBauwerkDO, bauwerk is null and
            // the tab set stays as it was. The geometry control still receives that null.
            var bauwerk = GetCurrentEntity() as IsyBauwerkDO;
            if (bauwerk != null)
            {
                InitTabPages(bauwerk.Bauwerkstyp);
            }

            ucGeometriedaten2.InitGeometriedaten(bauwerk);
        }

        /// <summary>
        /// Passt die TabPages des LTG-Bauwerke-Dialogs an den aktuellen Bauwerkstyp an.
        /// </summary>
        /// <param name="bauwerkstyp"></param>
        private void InitTabPages(byte bauwerkstyp)
        {
            // Every Add and Remove is guarded by Contains, so repeated calls with the same type
            // leave the collection unchanged, and Add appends at the end. Example: switching from
            // 3 to 12 removes the treatment tab and then appends the infiltration tab. Any other
            // value, such as 0, hides both tabs.
            switch (bauwerkstyp)
            {
                // Behandlungsanlage
                case BauwerkstypBehandlungsanlage:
                    // Tab aktivieren
                    if (!tabControl1.TabPages.Contains(tabPageBehandlungsanl))
                        tabControl1.TabPages.Add(tabPageBehandlungsanl);

                    // Tab deaktivieren
                    if (tabControl1.TabPages.Contains(tabPageVersickerungsanl))
                        tabControl1.TabPages.Remove(tabPageVersickerungsanl);
                    break;

                // Versickerungsanlage
                case BauwerkstypVersickerungsanlage:
                    // Tab deaktivieren
                    if (tabControl1.TabPages.Contains(tabPageBehandlungsanl))
                        tabControl1.TabPages.Remove(tabPageBehandlungsanl);

                    // Tab aktivieren
                    if (!tabControl1.TabPages.Contains(tabPageVersickerungsanl))
                        tabControl1.TabPages.Add(tabPageVersickerungsanl);
                    break;

                default:
                    // Tabs deaktivieren
                    if (tabControl1.TabPages.Contains(tabPageBehandlungsanl))
                        tabControl1.TabPages.Remove(tabPageBehandlungsanl);
                    if (tabControl1.TabPages.Contains(tabPageVersickerungsanl))
                        tabControl1.TabPages.Remove(tabPageVersickerungsanl);
                    break;
            }
        }

        #region set event handler

        private void ucBauwerkstyp_ComboSelectedIndexChanged(object sender, EventArgs args)
        {
            var row = GetCurrentEntity();

            // The unboxing cast expects the combo value to be a boxed byte, matching the ByteWert
            // value member set on ucBauwerkstyp. A null selection is skipped, and this path does
            // not refresh the geometry tab.
            if (sender is ComboBox && ((ComboBox)sender).SelectedValue != null)
            {
                InitTabPages((byte)((ComboBox)sender).SelectedValue);
            }
        }

        #endregion

        /// <summary>
        /// Aufruf der Hilfe für diesen Formular
        /// </summary>
        public override void ShowHelp()
        {
            Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_Gesamt.IsyLtg_Bauwerke);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer generierter Code

        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIsyBauwerk));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ucIsyGrunddaten1 = new UCIsyGrunddaten();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucIsyLage1 = new UCIsyLage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ucIsyUmwelt1 = new UCIsyUmwelt();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabControlGeometrie = new System.Windows.Forms.TabControl();
            this.tabAllgemein = new System.Windows.Forms.TabPage();
            this.ucGeometrieAllgemein1 = new UCGeometrieAllgemein();
            this.tabGeometriedaten = new System.Windows.Forms.TabPage();
            this.ucGeometriedaten2 = new UCGeometriedaten2();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.ucIsyBauwerk1 = new UCIsyBauwerk();
            this.tabPageBehandlungsanl = new System.Windows.Forms.TabPage();
            this.ucIsyBehandlungsanlage1 = new UCIsyBehandlungsanlage();
            this.tabPageVersickerungsanl = new System.Windows.Forms.TabPage();
            this.ucIsyVersickerungsanlage1 = new UCIsyVersickerungsanlage();
            this.ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBauwerkstyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControlGeometrie.SuspendLayout();
            this.tabAllgemein.SuspendLayout();
            this.tabGeometriedaten.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPageBehandlungsanl.SuspendLayout();
            this.tabPageVersickerungsanl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPageBehandlungsanl);
            this.tabControl1.Controls.Add(this.tabPageVersickerungsanl);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ucIsyGrunddaten1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ucIsyGrunddaten1
            // 
            resources.ApplyResources(this.ucIsyGrunddaten1, "ucIsyGrunddaten1");
            this.ucIsyGrunddaten1.Name = "ucIsyGrunddaten1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ucIsyLage1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ucIsyLage1
            // 
            resources.ApplyResources(this.ucIsyLage1, "ucIsyLage1");
            this.ucIsyLage1.Name = "ucIsyLage1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.ucIsyUmwelt1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // ucIsyUmwelt1
            // 
            resources.ApplyResources(this.ucIsyUmwelt1, "ucIsyUmwelt1");
            this.ucIsyUmwelt1.Name = "ucIsyUmwelt1";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tabControlGeometrie);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabControlGeometrie
            // 
            this.tabControlGeometrie.Controls.Add(this.tabAllgemein);
            this.tabControlGeometrie.Controls.Add(this.tabGeometriedaten);
            resources.ApplyResources(this.tabControlGeometrie, "tabControlGeometrie");
            this.tabControlGeometrie.Name = "tabControlGeometrie";
            this.tabControlGeometrie.SelectedIndex = 0;
            // 
            // tabAllgemein
            // 
            this.tabAllgemein.BackColor = System.Drawing.Color.Transparent;
            this.tabAllgemein.Controls.Add(this.ucGeometrieAllgemein1);
            resources.ApplyResources(this.tabAllgemein, "tabAllgemein");
            this.tabAllgemein.Name = "tabAllgemein";
            this.tabAllgemein.UseVisualStyleBackColor = true;
            // 
            // ucGeometrieAllgemein1
            // 
            resources.ApplyResources(this.ucGeometrieAllgemein1, "ucGeometrieAllgemein1");
            this.ucGeometrieAllgemein1.Name = "ucGeometrieAllgemein1";
            // 
            // tabGeometriedaten
            // 
            this.tabGeometriedaten.BackColor = System.Drawing.Color.Transparent;
            this.tabGeometriedaten.Controls.Add(this.ucGeometriedaten2);
            resources.ApplyResources(this.tabGeometriedaten, "tabGeometriedaten");
            this.tabGeometriedaten.Name = "tabGeometriedaten";
            this.tabGeometriedaten.UseVisualStyleBackColor = true;
            // 
            // ucGeometriedaten2
            // 
            resources.ApplyResources(this.ucGeometriedaten2, "ucGeometriedaten2");
            this.ucGeometriedaten2.Name = "ucGeometriedaten2";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.ucIsyBauwerk1);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // ucIsyBauwerk1
            // 
            resources.ApplyResources(this.ucIsyBauwerk1, "ucIsyBauwerk1");
            this.ucIsyBauwerk1.Name = "ucIsyBauwerk1";
            // 
            // tabPageBehandlungsanl
            // 
            this.tabPageBehandlungsanl.Controls.Add(this.ucIsyBehandlungsanlage1);
            resources.ApplyResources(this.tabPageBehandlungsanl, "tabPageBehandlungsanl");
            this.tabPageBehandlungsanl.Name = "tabPageBehandlungsanl";
            this.tabPageBehandlungsanl.UseVisualStyleBackColor = true;
            // 
            // ucIsyBehandlungsanlage1
            // 
            resources.ApplyResources(this.ucIsyBehandlungsanlage1, "ucIsyBehandlungsanlage1");
            this.ucIsyBehandlungsanlage1.Name = "ucIsyBehandlungsanlage1";
            // 
            // tabPageVersickerungsanl
            // 
            this.tabPageVersickerungsanl.Controls.Add(this.ucIsyVersickerungsanlage1);
            resources.ApplyResources(this.tabPageVersickerungsanl, "tabPageVersickerungsanl");
            this.tabPageVersickerungsanl.Name = "tabPageVersickerungsanl";
            this.tabPageVersickerungsanl.UseVisualStyleBackColor = true;
            // 
            // ucIsyVersickerungsanlage1
            // 
            resources.ApplyResources(this.ucIsyVersickerungsanlage1, "ucIsyVersickerungsanlage1");
            this.ucIsyVersickerungsanlage1.Name = "ucIsyVersickerungsanlage1";
            // 
            // ucName
            // 
            this.ucName.DataClass = "IsyBauwerkDO";
            this.ucName.DataMember = "Name";
            resources.ApplyResources(this.ucName, "ucName");
            this.ucName.DisplayNameLabel = "Name";
            this.ucName.FillComboWithChild = false;
            this.ucName.GesamteBreite = false;
            this.ucName.IndexDataControl = 2;
            this.ucName.IstDateinameExport = false;
            this.ucName.IstDateinameImport = false;
            this.ucName.IstVerzeichnis = false;
            this.ucName.Isy_DisplayMember = "WertBedeutung";
            this.ucName.Isy_Nullable = true;
            this.ucName.Isy_TypeName = null;
            this.ucName.Isy_ValueMember = null;
            this.ucName.KeineEinheit = false;
            this.ucName.Multiline = false;
            this.ucName.Name = "ucName";
            this.ucName.RefCombo_EntityInListCondition = null;
            this.ucName.ReferenzAlsCombobox = false;
            this.ucName.ReferenzAlsComboboxNullable = false;
            this.ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucName.StringAlsCombobox = false;
            this.ucName.UseCompatibleTextRendering = false;
            // 
            // ucBauwerkstyp
            // 
            this.ucBauwerkstyp.DataClass = "IsyBauwerkDO";
            this.ucBauwerkstyp.DataMember = "Bauwerkstyp";
            resources.ApplyResources(this.ucBauwerkstyp, "ucBauwerkstyp");
            this.ucBauwerkstyp.DisplayNameLabel = "Bauwerkstyp";
            this.ucBauwerkstyp.FillComboWithChild = false;
            this.ucBauwerkstyp.GesamteBreite = false;
            this.ucBauwerkstyp.IndexDataControl = 2;
            this.ucBauwerkstyp.IstDateinameExport = false;
            this.ucBauwerkstyp.IstDateinameImport = false;
            this.ucBauwerkstyp.IstVerzeichnis = false;
            this.ucBauwerkstyp.Isy_DisplayMember = "WertBedeutung";
            this.ucBauwerkstyp.Isy_Nullable = false;
            this.ucBauwerkstyp.Isy_TypeName = "BauwerkstypType";
            this.ucBauwerkstyp.Isy_ValueMember = "ByteWert";
            this.ucBauwerkstyp.KeineEinheit = false;
            this.ucBauwerkstyp.Multiline = false;
            this.ucBauwerkstyp.Name = "ucBauwerkstyp";
            this.ucBauwerkstyp.RefCombo_EntityInListCondition = null;
            this.ucBauwerkstyp.ReferenzAlsCombobox = false;
            this.ucBauwerkstyp.ReferenzAlsComboboxNullable = false;
            this.ucBauwerkstyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBauwerkstyp.StringAlsCombobox = false;
            this.ucBauwerkstyp.UseCompatibleTextRendering = false;
            this.ucBauwerkstyp.ComboSelectedIndexChanged += new Evdania.Gui.Forms.EvdaniaUserControl.CombSelectedIndexChangedEventHandler(this.ucBauwerkstyp_ComboSelectedIndexChanged);
            // 
            // FrmIsyBauwerk
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucBauwerkstyp);
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmIsyBauwerk";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.ucBauwerkstyp, 0);
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            ((ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabControlGeometrie.ResumeLayout(false);
            this.tabAllgemein.ResumeLayout(false);
            this.tabGeometriedaten.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPageBehandlungsanl.ResumeLayout(false);
            this.tabPageVersickerungsanl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private UCIsyGrunddaten ucIsyGrunddaten1;
        private UCIsyLage ucIsyLage1;
        private UCIsyUmwelt ucIsyUmwelt1;
        private EvdaniaUserControl ucName;
        private EvdaniaUserControl ucBauwerkstyp;
        private TabPage tabPage5;
        private UCIsyBauwerk ucIsyBauwerk1;
        private TabControl tabControlGeometrie;
        private TabPage tabAllgemein;
        private UCGeometrieAllgemein ucGeometrieAllgemein1;
        private TabPage tabGeometriedaten;
        /// <summary>
        /// These two pages are kept as fields so that InitTabPages can add them back after removing
        /// them from tabControl1.
        /// </summary>
        private TabPage tabPageBehandlungsanl;
        private UCIsyBehandlungsanlage ucIsyBehandlungsanlage1;
        private TabPage tabPageVersickerungsanl;
        private UCIsyVersickerungsanlage ucIsyVersickerungsanlage1;
        private UCGeometriedaten2 ucGeometriedaten2;
    }

    /// <summary>
    /// Von FrmObjektdialog abgeleitete Klasse.
    /// </summary>
    public class ObjectIsyBauwerkDO : FrmObjektdialog<IsyBauwerkDO>
    {
        public ObjectIsyBauwerkDO()
        {
        }
    }

}
