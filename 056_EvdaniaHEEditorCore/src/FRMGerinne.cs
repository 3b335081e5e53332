/*
 * Editor form for an OffenesSonderprofilDO that is bound through bindingSource1 and shown in the
 * profile control ucProfil1. When the current item changes, the form caches it in m_Profil, makes
 * sure it has a point table, passes it to ucProfil1 and rebuilds the left and right transition
 * combo boxes from the table keys. The ListChanged event of ucProfil1 triggers the same rebuild.
 * Picking a combo entry writes the parsed key back to UebergangLinks or UebergangRechts, or writes
 * null for the trailing empty entry, and can reset the matching roughness display value.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Form class that gets its data binding through ObjectGerinneDO, which fixes the generic
    /// dialog to OffenesSonderprofilDO.
    /// </summary>
    public class FrmGerinne : ObjectGerinneDO
    {
        #region Felder

        /// <summary>
        /// Current item of bindingSource1, or null when it is not an OffenesSonderprofilDO; read by
        /// the combo fill and by both selection handlers.
        /// </summary>
        private OffenesSonderprofilDO m_Profil;

        #endregion

        #region Konstruktor

        /// <summary>
        /// InitializeComponent also attaches the bindingSource1 and combo box event handlers below.
        /// </summary>
        public FrmGerinne()
            : base()
        {
            // Diese Funktion ist für Formular-Designer durch Benutzer erforderlich.
            InitializeComponent();
        }

        #endregion

        #region Methoden

        protected override void Init()
        {
            base.Init();

            m_Profil = bindingSource1.Current as OffenesSonderprofilDO;

            // Rebuilds the transition combos whenever the point list in the profile control
            // changes, so they keep offering the current keys.
            ucProfil1.ListChanged += ListChangedHandler;

            //Bestimmung Benennung Punkte (Pkt. vs. Kp.)
            ucProfil1.IsGips = ExtranSystem.IsGips;
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

        }

        private void ListChangedHandler(object src, EventArgs mea)
        {
            SetComboxBoxUebergang();
        }

        private void SetComboxBoxUebergang()
        {
            cbUebergangLinks.Items.Clear();
            cbUebergangRechts.Items.Clear();

            // Without a profile, both combos stay empty and are disabled.
            if (m_Profil == null)
            {
                cbUebergangLinks.Enabled = false;
                cbUebergangRechts.Enabled = false;

                return;
            }

            cbUebergangLinks.Enabled = true;
            cbUebergangRechts.Enabled = true;

            // A value of -1 means no table key has matched the stored transition yet.
            int iIndexUebergangLinks = -1;
            int iIndexUebergangRechts = -1;
            int iIndex = 0;

            foreach (EvdaniaKeyValuePair<double, double> pair in m_Profil.Tabelle)
            {
                cbUebergangLinks.Items.Add(pair.Key);
                if (m_Profil.UebergangLinks.HasValue)
                {
                    // Keys are compared with a tolerance of 0.0001; with keys 0, 1.2, 2.5 and
                    // UebergangLinks 2.5, the left index becomes 2.
                    if (Math.Abs(m_Profil.UebergangLinks.Value - pair.Key) < 0.0001)
                    {
                        iIndexUebergangLinks = iIndex;
                    }

                }

                cbUebergangRechts.Items.Add(pair.Key);
                if (m_Profil.UebergangRechts.HasValue)
                {
                    if (Math.Abs(m_Profil.UebergangRechts.Value - pair.Key) < 0.0001)
                    {
                        iIndexUebergangRechts = iIndex;
                    }
                }

                iIndex++;

            }

            // The empty entry always sits last, at index equal to the key count; with 3 keys and
            // no matching value it is index 3.
            cbUebergangLinks.Items.Add(string.Empty);
            if (iIndexUebergangLinks == -1)
            {
                iIndexUebergangLinks = iIndex;
            }

            cbUebergangRechts.Items.Add(string.Empty);
            if (iIndexUebergangRechts == -1)
            {
                iIndexUebergangRechts = iIndex;
            }

            // Setting SelectedIndex raises the SelectedIndexChanged handlers, which write the
            // selected key, or null for the empty entry, back to the profile.
            cbUebergangLinks.SelectedIndex = iIndexUebergangLinks;
            cbUebergangRechts.SelectedIndex = iIndexUebergangRechts;

        }

        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            m_Profil = null;
            m_Profil = bindingSource1.Current as OffenesSonderprofilDO;

            if (m_Profil is not null)
            {
                // A missing table is replaced by an empty collection, so ucProfil1 and the combo
                // fill get a collection to work with.
                if (m_Profil.Tabelle == null)
                {
                    m_Profil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                }

                ucProfil1.SetProfil(m_Profil);

            }
            else
            {
                ucProfil1.SetProfil(null);
            }

            // Runs after SetProfil so the combos match the newly bound profile, or are disabled
            // when there is none.
            SetComboxBoxUebergang();

        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GerinneDefinieren);
        }

        private void bindingSource1_CurrentItemChanged(object sender, EventArgs e)
        {

        }

        private void bindingSource1_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {

        }

        private void cbUebergangLinks_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iStartIndex2 = cbUebergangLinks.SelectedIndex;
            // True only for entries strictly between the first key and the trailing empty entry;
            // with 4 keys (5 items), indices 1 to 3 give true, while 0 and 4 reset NLinksAnzeige.
            bool blUserDefinedNLinks = (iStartIndex2 > 0 && iStartIndex2 < cbUebergangLinks.Items.Count - 1);

            if (m_Profil is not null)
            {
                if (!string.IsNullOrEmpty(cbUebergangLinks.Text))
                {
                    // The text is the display string of a double added during the combo fill,
                    // parsed back with the current culture.
                    m_Profil.UebergangLinks = double.Parse(cbUebergangLinks.Text);
                }
                else
                {
                    m_Profil.UebergangLinks = null;
                }

                if (!blUserDefinedNLinks)
                {
                    m_Profil.NLinksAnzeige = null;
                }
            }


        }

        private void cbUebergangRechts_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iEndIndex2 = cbUebergangRechts.SelectedIndex;
            // True for any index before the last key; with 4 keys (5 items), indices 0 to 2 give
            // true, while 3 (last key) and 4 (empty) reset NRechtsAnzeige.
            bool blUserDefinedNRechts = (iEndIndex2 < cbUebergangRechts.Items.Count - 2);

            if (m_Profil is not null)
            {
                // Text is empty when the trailing empty entry is selected, and UebergangRechts is
                // then set to null.
                if (!string.IsNullOrEmpty(cbUebergangRechts.Text))
                {
                    m_Profil.UebergangRechts = double.Parse(cbUebergangRechts.Text);
                }
                else
                {
                    m_Profil.UebergangRechts = null;
                }

                if (!blUserDefinedNRechts)
                {
                    m_Profil.NRechtsAnzeige = null;
                }
            }

        }



        #endregion

        #region Felder des Desingers

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip ContMenuDiagramm;
        private System.Windows.Forms.ToolStripMenuItem mnuNeuPunkt;
        private UCProfil ucProfil1;
        private EvdaniaUserControl ctlNKanal;
        private EvdaniaUserControl ctlNLinks;
        private EvdaniaUserControl ctlNRechts;
        private GroupBox gbRauigkeitsbeiwerte;
        private EvdaniaRefLabel_Name lblUebergangLinks;
        private EvdaniaRefLabel_Name lblUebergangRechts;
        private ComboBox cbUebergangRechts;
        private EvdaniaRefLabel_Unit lblUebergangLinksUnit;
        private EvdaniaRefLabel_Unit lblUebergangRechtsUnit;
        private ComboBox cbUebergangLinks;
        private EvdaniaUserControl evdaniaUserControl1;
        private EvdaniaUserControl evdaniaUserControl2;
        private EvdaniaUserControl evdaniaUserControl3;

        #endregion

        #region Methoden, die durch den Designer generiert wurden

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Components owned by the container, such as the context menu and the reference
            // labels, are released here before the base dialog disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGerinne));
            ContMenuDiagramm = new System.Windows.Forms.ContextMenuStrip(components);
            mnuNeuPunkt = new System.Windows.Forms.ToolStripMenuItem();
            ucProfil1 = new UCProfil();
            ctlNKanal = new EvdaniaUserControl();
            ctlNLinks = new EvdaniaUserControl();
            ctlNRechts = new EvdaniaUserControl();
            gbRauigkeitsbeiwerte = new System.Windows.Forms.GroupBox();
            lblUebergangLinks = new EvdaniaRefLabel_Name(components);
            lblUebergangRechts = new EvdaniaRefLabel_Name(components);
            cbUebergangRechts = new System.Windows.Forms.ComboBox();
            lblUebergangLinksUnit = new EvdaniaRefLabel_Unit(components);
            lblUebergangRechtsUnit = new EvdaniaRefLabel_Unit(components);
            cbUebergangLinks = new System.Windows.Forms.ComboBox();
            evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            evdaniaUserControl3 = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).BeginInit();
            gbRauigkeitsbeiwerte.SuspendLayout();
            SuspendLayout();
            // 
            // bindingSource1
            // 
            bindingSource1.AddingNew += new System.ComponentModel.AddingNewEventHandler(bindingSource1_AddingNew);
            bindingSource1.CurrentChanged += new System.EventHandler(bindingSource1_CurrentChanged);
            bindingSource1.CurrentItemChanged += new System.EventHandler(bindingSource1_CurrentItemChanged);
            // 
            // errorProvider1
            // 
            resources.ApplyResources(errorProviderLabel1, "errorProviderLabel1");
            // 
            // ContMenuDiagramm
            // 
            ContMenuDiagramm.Name = "ContMenuDiagramm";
            resources.ApplyResources(ContMenuDiagramm, "ContMenuDiagramm");
            // 
            // mnuNeuPunkt
            // 
            mnuNeuPunkt.Name = "mnuNeuPunkt";
            resources.ApplyResources(mnuNeuPunkt, "mnuNeuPunkt");
            // 
            // ucProfil1
            // 
            resources.ApplyResources(ucProfil1, "ucProfil1");
            ucProfil1.IsGerinne = true;
            ucProfil1.IsGips = false;
            ucProfil1.Name = "ucProfil1";
            // 
            // ctlNKanal
            // 
            resources.ApplyResources(ctlNKanal, "ctlNKanal");
            ctlNKanal.DataMember = "NKanalAnzeige";
            ctlNKanal.DisplayNameLabel = "NKanalAnzeige";
            ctlNKanal.FillComboWithChild = false;
            ctlNKanal.GesamteBreite = false;
            ctlNKanal.IndexDataControl = 4;
            ctlNKanal.IstDateinameExport = false;
            ctlNKanal.IstDateinameImport = false;
            ctlNKanal.IstVerzeichnis = false;
            ctlNKanal.Isy_DisplayMember = "WertBedeutung";
            ctlNKanal.Isy_Nullable = true;
            ctlNKanal.Isy_TypeName = null;
            ctlNKanal.Isy_ValueMember = null;
            ctlNKanal.KeineEinheit = false;
            ctlNKanal.Multiline = false;
            ctlNKanal.Name = "ctlNKanal";
            ctlNKanal.RefCombo_EntityInListCondition = null;
            ctlNKanal.ReferenzAlsCombobox = false;
            ctlNKanal.ReferenzAlsComboboxNullable = false;
            ctlNKanal.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ctlNKanal.StringAlsCombobox = false;
            ctlNKanal.UseCompatibleTextRendering = false;
            // 
            // ctlNLinks
            // 
            resources.ApplyResources(ctlNLinks, "ctlNLinks");
            ctlNLinks.DataMember = "NLinksAnzeige";
            ctlNLinks.DisplayNameLabel = "NLinksAnzeige";
            ctlNLinks.FillComboWithChild = false;
            ctlNLinks.GesamteBreite = false;
            ctlNLinks.IndexDataControl = 4;
            ctlNLinks.IstDateinameExport = false;
            ctlNLinks.IstDateinameImport = false;
            ctlNLinks.IstVerzeichnis = false;
            ctlNLinks.Isy_DisplayMember = "WertBedeutung";
            ctlNLinks.Isy_Nullable = true;
            ctlNLinks.Isy_TypeName = null;
            ctlNLinks.Isy_ValueMember = null;
            ctlNLinks.KeineEinheit = false;
            ctlNLinks.Multiline = false;
            ctlNLinks.Name = "ctlNLinks";
            ctlNLinks.RefCombo_EntityInListCondition = null;
            ctlNLinks.ReferenzAlsCombobox = false;
            ctlNLinks.ReferenzAlsComboboxNullable = false;
            ctlNLinks.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ctlNLinks.StringAlsCombobox = false;
            ctlNLinks.UseCompatibleTextRendering = false;
            // 
            // ctlNRechts
            // 
            resources.ApplyResources(ctlNRechts, "ctlNRechts");
            ctlNRechts.DataMember = "NRechtsAnzeige";
            ctlNRechts.DisplayNameLabel = "NRechtsAnzeige";
            ctlNRechts.FillComboWithChild = false;
            ctlNRechts.GesamteBreite = false;
            ctlNRechts.IndexDataControl = 4;
            ctlNRechts.IstDateinameExport = false;
            ctlNRechts.IstDateinameImport = false;
            ctlNRechts.IstVerzeichnis = false;
            ctlNRechts.Isy_DisplayMember = "WertBedeutung";
            ctlNRechts.Isy_Nullable = true;
            ctlNRechts.Isy_TypeName = null;
            ctlNRechts.Isy_ValueMember = null;
            ctlNRechts.KeineEinheit = false;
            ctlNRechts.Multiline = false;
            ctlNRechts.Name = "ctlNRechts";
            ctlNRechts.RefCombo_EntityInListCondition = null;
            ctlNRechts.ReferenzAlsCombobox = false;
            ctlNRechts.ReferenzAlsComboboxNullable = false;
            ctlNRechts.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ctlNRechts.StringAlsCombobox = false;
            ctlNRechts.UseCompatibleTextRendering = false;
            // 
            // gbRauigkeitsbeiwerte
            // 
            resources.ApplyResources(gbRauigkeitsbeiwerte, "gbRauigkeitsbeiwerte");
            gbRauigkeitsbeiwerte.Controls.Add(ctlNRechts);
            gbRauigkeitsbeiwerte.Controls.Add(ctlNLinks);
            gbRauigkeitsbeiwerte.Controls.Add(ctlNKanal);
            gbRauigkeitsbeiwerte.Name = "gbRauigkeitsbeiwerte";
            gbRauigkeitsbeiwerte.TabStop = false;
            // 
            // lblUebergangLinks
            // 
            resources.ApplyResources(lblUebergangLinks, "lblUebergangLinks");
            lblUebergangLinks.DataClass = "OffenesSonderprofilDO";
            lblUebergangLinks.DataMember = "UebergangLinks";
            lblUebergangLinks.Name = "lblUebergangLinks";
            lblUebergangLinks.NameEvdaniaComponent = null;
            // 
            // lblUebergangRechts
            // 
            resources.ApplyResources(lblUebergangRechts, "lblUebergangRechts");
            lblUebergangRechts.DataClass = "OffenesSonderprofilDO";
            lblUebergangRechts.DataMember = "UebergangRechts";
            lblUebergangRechts.Name = "lblUebergangRechts";
            lblUebergangRechts.NameEvdaniaComponent = null;
            // 
            // cbUebergangRechts
            // 
            resources.ApplyResources(cbUebergangRechts, "cbUebergangRechts");
            cbUebergangRechts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbUebergangRechts.FormattingEnabled = true;
            cbUebergangRechts.Name = "cbUebergangRechts";
            cbUebergangRechts.SelectedIndexChanged += new System.EventHandler(cbUebergangRechts_SelectedIndexChanged);
            // 
            // lblUebergangLinksUnit
            // 
            resources.ApplyResources(lblUebergangLinksUnit, "lblUebergangLinksUnit");
            lblUebergangLinksUnit.DataClass = "OffenesSonderprofilDO";
            lblUebergangLinksUnit.DataMember = "UebergangLinks";
            lblUebergangLinksUnit.Name = "lblUebergangLinksUnit";
            lblUebergangLinksUnit.NameEvdaniaComponent = null;
            // 
            // lblUebergangRechtsUnit
            // 
            resources.ApplyResources(lblUebergangRechtsUnit, "lblUebergangRechtsUnit");
            lblUebergangRechtsUnit.DataClass = "OffenesSonderprofilDO";
            lblUebergangRechtsUnit.DataMember = "UebergangRechts";
            lblUebergangRechtsUnit.Name = "lblUebergangRechtsUnit";
            lblUebergangRechtsUnit.NameEvdaniaComponent = null;
            // 
            // cbUebergangLinks
            // 
            resources.ApplyResources(cbUebergangLinks, "cbUebergangLinks");
            cbUebergangLinks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbUebergangLinks.FormattingEnabled = true;
            cbUebergangLinks.Name = "cbUebergangLinks";
            cbUebergangLinks.SelectedIndexChanged += new System.EventHandler(cbUebergangLinks_SelectedIndexChanged);
            // 
            // evdaniaUserControl1
            // 
            evdaniaUserControl1.ControlPosition = 100;
            evdaniaUserControl1.Cursor = System.Windows.Forms.Cursors.Default;
            evdaniaUserControl1.DataMember = "Name";
            resources.ApplyResources(evdaniaUserControl1, "evdaniaUserControl1");
            evdaniaUserControl1.DisplayNameLabel = "Name";
            evdaniaUserControl1.FillComboWithChild = false;
            evdaniaUserControl1.GesamteBreite = false;
            evdaniaUserControl1.IndexDataControl = 1;
            evdaniaUserControl1.IstDateinameExport = false;
            evdaniaUserControl1.IstDateinameImport = false;
            evdaniaUserControl1.IstVerzeichnis = false;
            evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            evdaniaUserControl1.Isy_Nullable = true;
            evdaniaUserControl1.Isy_TypeName = null;
            evdaniaUserControl1.Isy_ValueMember = null;
            evdaniaUserControl1.KeineEinheit = false;
            evdaniaUserControl1.Multiline = false;
            evdaniaUserControl1.Name = "evdaniaUserControl1";
            evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            evdaniaUserControl1.ReferenzAlsCombobox = false;
            evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            evdaniaUserControl1.StringAlsCombobox = false;
            evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl2
            // 
            evdaniaUserControl2.ControlPosition = 100;
            evdaniaUserControl2.DataMember = "Kurzbezeichnung";
            resources.ApplyResources(evdaniaUserControl2, "evdaniaUserControl2");
            evdaniaUserControl2.DisplayNameLabel = "Kurzbezeichnung";
            evdaniaUserControl2.FillComboWithChild = false;
            evdaniaUserControl2.GesamteBreite = false;
            evdaniaUserControl2.IndexDataControl = 1;
            evdaniaUserControl2.IstDateinameExport = false;
            evdaniaUserControl2.IstDateinameImport = false;
            evdaniaUserControl2.IstVerzeichnis = false;
            evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
            evdaniaUserControl2.Isy_Nullable = true;
            evdaniaUserControl2.Isy_TypeName = null;
            evdaniaUserControl2.Isy_ValueMember = null;
            evdaniaUserControl2.KeineEinheit = true;
            evdaniaUserControl2.Multiline = false;
            evdaniaUserControl2.Name = "evdaniaUserControl2";
            evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            evdaniaUserControl2.ReferenzAlsCombobox = false;
            evdaniaUserControl2.ReferenzAlsComboboxNullable = false;
            evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            evdaniaUserControl2.StringAlsCombobox = false;
            evdaniaUserControl2.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl3
            // 
            evdaniaUserControl3.ControlPosition = 100;
            evdaniaUserControl3.DataMember = "Langbezeichnung";
            resources.ApplyResources(evdaniaUserControl3, "evdaniaUserControl3");
            evdaniaUserControl3.DisplayNameLabel = "Langbezeichnung";
            evdaniaUserControl3.FillComboWithChild = false;
            evdaniaUserControl3.GesamteBreite = false;
            evdaniaUserControl3.IndexDataControl = 1;
            evdaniaUserControl3.IstDateinameExport = false;
            evdaniaUserControl3.IstDateinameImport = false;
            evdaniaUserControl3.IstVerzeichnis = false;
            evdaniaUserControl3.Isy_DisplayMember = "WertBedeutung";
            evdaniaUserControl3.Isy_Nullable = true;
            evdaniaUserControl3.Isy_TypeName = null;
            evdaniaUserControl3.Isy_ValueMember = null;
            evdaniaUserControl3.KeineEinheit = true;
            evdaniaUserControl3.Multiline = false;
            evdaniaUserControl3.Name = "evdaniaUserControl3";
            evdaniaUserControl3.RefCombo_EntityInListCondition = null;
            evdaniaUserControl3.ReferenzAlsCombobox = false;
            evdaniaUserControl3.ReferenzAlsComboboxNullable = false;
            evdaniaUserControl3.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            evdaniaUserControl3.StringAlsCombobox = false;
            evdaniaUserControl3.UseCompatibleTextRendering = false;
            // 
            // FrmGerinne
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(evdaniaUserControl3);
            Controls.Add(cbUebergangLinks);
            Controls.Add(evdaniaUserControl2);
            Controls.Add(lblUebergangRechtsUnit);
            Controls.Add(evdaniaUserControl1);
            Controls.Add(lblUebergangLinksUnit);
            Controls.Add(cbUebergangRechts);
            Controls.Add(lblUebergangRechts);
            Controls.Add(lblUebergangLinks);
            Controls.Add(gbRauigkeitsbeiwerte);
            Controls.Add(ucProfil1);
            MaximizeBox = true;
            Name = "FrmGerinne";
            Controls.SetChildIndex(ucProfil1, 0);
            Controls.SetChildIndex(gbRauigkeitsbeiwerte, 0);
            Controls.SetChildIndex(lblUebergangLinks, 0);
            Controls.SetChildIndex(lblUebergangRechts, 0);
            Controls.SetChildIndex(cbUebergangRechts, 0);
            Controls.SetChildIndex(lblUebergangLinksUnit, 0);
            Controls.SetChildIndex(evdaniaUserControl1, 0);
            Controls.SetChildIndex(lblUebergangRechtsUnit, 0);
            Controls.SetChildIndex(evdaniaUserControl2, 0);
            Controls.SetChildIndex(cbUebergangLinks, 0);
            Controls.SetChildIndex(evdaniaUserControl3, 0);
            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).EndInit();
            gbRauigkeitsbeiwerte.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Closes FrmObjektdialog over OffenesSonderprofilDO, so FrmGerinne has a non-generic base
    /// class.
    /// </summary>
    public class ObjectGerinneDO: FrmObjektdialog<OffenesSonderprofilDO>
    {
    }
}
