using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls.Properties;

namespace Evdania.Gui.Controls
{
    partial class FrmLaengsschnitt : FrmBasis
    {
        /// <summary>
        /// Benötigte Designervariable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLaengsschnitt));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDeleteLS = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnEintragEntfernen = new System.Windows.Forms.Button();
            this.btnSelectKanteU = new System.Windows.Forms.Button();
            this.btnSelectKanteO = new System.Windows.Forms.Button();
            this.lstKantenUnten = new System.Windows.Forms.ListBox();
            this.lstKantenOben = new System.Windows.Forms.ListBox();
            this.lstKantenSelected = new System.Windows.Forms.ListBox();
            this.btnSelect2 = new System.Windows.Forms.Button();
            this.btnSelect1 = new System.Windows.Forms.Button();
            this.btnSaveAndClose = new System.Windows.Forms.Button();
            this.btnRelPfadinfoEnfernen = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnDrehen = new System.Windows.Forms.Button();
            this.chkAuswahlErgaenzen = new System.Windows.Forms.CheckBox();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.gbSavedLS = new System.Windows.Forms.GroupBox();
            this.btnShowSavedLs = new System.Windows.Forms.Button();
            this.btnRenameFinish = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.lbDateipfadInhalt = new System.Windows.Forms.Label();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSavedLaengsschnitte = new System.Windows.Forms.ComboBox();
            this.gbLsDefinieren = new System.Windows.Forms.GroupBox();
            this.btnGruppe = new System.Windows.Forms.Button();
            this.btnShowLsDef = new System.Windows.Forms.Button();
            this.btnSaveLs = new System.Windows.Forms.Button();
            this.lbInfoEndeNotFound = new System.Windows.Forms.Label();
            this.lbInfoStartNotFound = new System.Windows.Forms.Label();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.lblKantenU = new System.Windows.Forms.Label();
            this.lblKantenO = new System.Windows.Forms.Label();
            this.lblKantenSel = new System.Windows.Forms.Label();
            this.cbEndknoten = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbStartknoten = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lbInfoPfadInvalid = new System.Windows.Forms.Label();
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lbValidateInfo = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.gbSavedLS.SuspendLayout();
            this.gbLsDefinieren.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.Name = "btnAbort";
            this.toolTip1.SetToolTip(this.btnAbort, resources.GetString("btnAbort.ToolTip"));
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnDeleteLS
            // 
            resources.ApplyResources(this.btnDeleteLS, "btnDeleteLS");
            this.btnDeleteLS.Name = "btnDeleteLS";
            this.toolTip1.SetToolTip(this.btnDeleteLS, resources.GetString("btnDeleteLS.ToolTip"));
            this.btnDeleteLS.UseVisualStyleBackColor = true;
            this.btnDeleteLS.Click += new System.EventHandler(this.btnDeleteLS_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // btnEintragEntfernen
            // 
            resources.ApplyResources(this.btnEintragEntfernen, "btnEintragEntfernen");
            this.btnEintragEntfernen.Name = "btnEintragEntfernen";
            this.toolTip1.SetToolTip(this.btnEintragEntfernen, resources.GetString("btnEintragEntfernen.ToolTip"));
            this.btnEintragEntfernen.UseVisualStyleBackColor = true;
            this.btnEintragEntfernen.Click += new System.EventHandler(this.btnEintragEntfernen_Click);
            // 
            // btnSelectKanteU
            // 
            resources.ApplyResources(this.btnSelectKanteU, "btnSelectKanteU");
            this.btnSelectKanteU.Name = "btnSelectKanteU";
            this.toolTip1.SetToolTip(this.btnSelectKanteU, resources.GetString("btnSelectKanteU.ToolTip"));
            this.btnSelectKanteU.UseVisualStyleBackColor = true;
            this.btnSelectKanteU.Click += new System.EventHandler(this.btnSelectKanteU_Click);
            // 
            // btnSelectKanteO
            // 
            resources.ApplyResources(this.btnSelectKanteO, "btnSelectKanteO");
            this.btnSelectKanteO.Name = "btnSelectKanteO";
            this.toolTip1.SetToolTip(this.btnSelectKanteO, resources.GetString("btnSelectKanteO.ToolTip"));
            this.btnSelectKanteO.UseVisualStyleBackColor = true;
            this.btnSelectKanteO.Click += new System.EventHandler(this.btnSelectKanteO_Click);
            // 
            // lstKantenUnten
            // 
            this.lstKantenUnten.FormattingEnabled = true;
            resources.ApplyResources(this.lstKantenUnten, "lstKantenUnten");
            this.lstKantenUnten.Name = "lstKantenUnten";
            this.toolTip1.SetToolTip(this.lstKantenUnten, resources.GetString("lstKantenUnten.ToolTip"));
            this.lstKantenUnten.DoubleClick += new System.EventHandler(this.lstKantenUnten_DoubleClick);
            this.lstKantenUnten.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBoxShowTooltip_MouseMove);
            // 
            // lstKantenOben
            // 
            this.lstKantenOben.FormattingEnabled = true;
            resources.ApplyResources(this.lstKantenOben, "lstKantenOben");
            this.lstKantenOben.Name = "lstKantenOben";
            this.toolTip1.SetToolTip(this.lstKantenOben, resources.GetString("lstKantenOben.ToolTip"));
            this.lstKantenOben.DoubleClick += new System.EventHandler(this.lstKantenOben_DoubleClick);
            this.lstKantenOben.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBoxShowTooltip_MouseMove);
            // 
            // lstKantenSelected
            // 
            this.lstKantenSelected.FormattingEnabled = true;
            resources.ApplyResources(this.lstKantenSelected, "lstKantenSelected");
            this.lstKantenSelected.Name = "lstKantenSelected";
            this.toolTip1.SetToolTip(this.lstKantenSelected, resources.GetString("lstKantenSelected.ToolTip"));
            this.lstKantenSelected.SelectedIndexChanged += new System.EventHandler(this.lstKantenSelected_SelectedIndexChanged);
            this.lstKantenSelected.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBoxShowTooltip_MouseMove);
            // 
            // btnSelect2
            // 
            resources.ApplyResources(this.btnSelect2, "btnSelect2");
            this.btnSelect2.Name = "btnSelect2";
            this.toolTip1.SetToolTip(this.btnSelect2, resources.GetString("btnSelect2.ToolTip"));
            this.btnSelect2.UseVisualStyleBackColor = true;
            this.btnSelect2.Click += new System.EventHandler(this.btnSelect2_Click);
            // 
            // btnSelect1
            // 
            resources.ApplyResources(this.btnSelect1, "btnSelect1");
            this.btnSelect1.Name = "btnSelect1";
            this.toolTip1.SetToolTip(this.btnSelect1, resources.GetString("btnSelect1.ToolTip"));
            this.btnSelect1.UseVisualStyleBackColor = true;
            this.btnSelect1.Click += new System.EventHandler(this.btnSelect1_Click);
            // 
            // btnSaveAndClose
            // 
            resources.ApplyResources(this.btnSaveAndClose, "btnSaveAndClose");
            this.btnSaveAndClose.Name = "btnSaveAndClose";
            this.toolTip1.SetToolTip(this.btnSaveAndClose, resources.GetString("btnSaveAndClose.ToolTip"));
            this.btnSaveAndClose.UseVisualStyleBackColor = true;
            this.btnSaveAndClose.Click += new System.EventHandler(this.btnSaveAndClose_Click);
            // 
            // btnRelPfadinfoEnfernen
            // 
            resources.ApplyResources(this.btnRelPfadinfoEnfernen, "btnRelPfadinfoEnfernen");
            this.btnRelPfadinfoEnfernen.Name = "btnRelPfadinfoEnfernen";
            this.toolTip1.SetToolTip(this.btnRelPfadinfoEnfernen, resources.GetString("btnRelPfadinfoEnfernen.ToolTip"));
            this.btnRelPfadinfoEnfernen.UseVisualStyleBackColor = true;
            this.btnRelPfadinfoEnfernen.Click += new System.EventHandler(this.btnRelPfadinfoEnfernen_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.toolTip1.SetToolTip(this.btnSelect, resources.GetString("btnSelect.ToolTip"));
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnDrehen
            // 
            resources.ApplyResources(this.btnDrehen, "btnDrehen");
            this.btnDrehen.Name = "btnDrehen";
            this.toolTip1.SetToolTip(this.btnDrehen, resources.GetString("btnDrehen.ToolTip"));
            this.btnDrehen.UseVisualStyleBackColor = true;
            this.btnDrehen.Click += new System.EventHandler(this.btnDrehen_Click);
            // 
            // chkAuswahlErgaenzen
            // 
            resources.ApplyResources(this.chkAuswahlErgaenzen, "chkAuswahlErgaenzen");
            this.chkAuswahlErgaenzen.Name = "chkAuswahlErgaenzen";
            this.toolTip1.SetToolTip(this.chkAuswahlErgaenzen, resources.GetString("chkAuswahlErgaenzen.ToolTip"));
            this.chkAuswahlErgaenzen.UseVisualStyleBackColor = true;
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // gbSavedLS
            // 
            this.gbSavedLS.Controls.Add(this.btnShowSavedLs);
            this.gbSavedLS.Controls.Add(this.btnRenameFinish);
            this.gbSavedLS.Controls.Add(this.btnRelPfadinfoEnfernen);
            this.gbSavedLS.Controls.Add(this.btnDeleteLS);
            this.gbSavedLS.Controls.Add(this.btnRename);
            this.gbSavedLS.Controls.Add(this.lbDateipfadInhalt);
            this.gbSavedLS.Controls.Add(this.label4);
            this.gbSavedLS.Controls.Add(this.btnSelect);
            this.gbSavedLS.Controls.Add(this.txtDateiname);
            this.gbSavedLS.Controls.Add(this.label3);
            this.gbSavedLS.Controls.Add(this.cbSavedLaengsschnitte);
            this.gbSavedLS.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.gbSavedLS, "gbSavedLS");
            this.gbSavedLS.Name = "gbSavedLS";
            this.gbSavedLS.TabStop = false;
            // 
            // btnShowSavedLs
            // 
            resources.ApplyResources(this.btnShowSavedLs, "btnShowSavedLs");
            this.btnShowSavedLs.Name = "btnShowSavedLs";
            this.btnShowSavedLs.UseVisualStyleBackColor = true;
            this.btnShowSavedLs.Click += new System.EventHandler(this.btnShowSavedLs_Click);
            // 
            // btnRenameFinish
            // 
            resources.ApplyResources(this.btnRenameFinish, "btnRenameFinish");
            this.btnRenameFinish.Name = "btnRenameFinish";
            this.btnRenameFinish.UseVisualStyleBackColor = true;
            this.btnRenameFinish.Click += new System.EventHandler(this.btnRenameFinish_Click);
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.Name = "btnRename";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // lbDateipfadInhalt
            // 
            resources.ApplyResources(this.lbDateipfadInhalt, "lbDateipfadInhalt");
            this.lbDateipfadInhalt.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbDateipfadInhalt.Name = "lbDateipfadInhalt";
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Name = "txtDateiname";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbSavedLaengsschnitte
            // 
            this.cbSavedLaengsschnitte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSavedLaengsschnitte.FormattingEnabled = true;
            resources.ApplyResources(this.cbSavedLaengsschnitte, "cbSavedLaengsschnitte");
            this.cbSavedLaengsschnitte.Name = "cbSavedLaengsschnitte";
            this.cbSavedLaengsschnitte.SelectedIndexChanged += new System.EventHandler(this.cbSavedLaengsschnitte_SelectedIndexChanged);
            this.cbSavedLaengsschnitte.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbSavedLaengsschnitte_KeyPress);
            this.cbSavedLaengsschnitte.Validated += new System.EventHandler(this.cbSavedLaengsschnitte_Validated);
            // 
            // gbLsDefinieren
            // 
            this.gbLsDefinieren.BackColor = System.Drawing.SystemColors.Control;
            this.gbLsDefinieren.Controls.Add(this.chkAuswahlErgaenzen);
            this.gbLsDefinieren.Controls.Add(this.btnDrehen);
            this.gbLsDefinieren.Controls.Add(this.btnGruppe);
            this.gbLsDefinieren.Controls.Add(this.btnShowLsDef);
            this.gbLsDefinieren.Controls.Add(this.btnSaveLs);
            this.gbLsDefinieren.Controls.Add(this.lbInfoEndeNotFound);
            this.gbLsDefinieren.Controls.Add(this.lbInfoStartNotFound);
            this.gbLsDefinieren.Controls.Add(this.lblMaximum);
            this.gbLsDefinieren.Controls.Add(this.btnEintragEntfernen);
            this.gbLsDefinieren.Controls.Add(this.btnSelectKanteU);
            this.gbLsDefinieren.Controls.Add(this.btnSelectKanteO);
            this.gbLsDefinieren.Controls.Add(this.lblKantenU);
            this.gbLsDefinieren.Controls.Add(this.lstKantenUnten);
            this.gbLsDefinieren.Controls.Add(this.lblKantenO);
            this.gbLsDefinieren.Controls.Add(this.lstKantenOben);
            this.gbLsDefinieren.Controls.Add(this.lblKantenSel);
            this.gbLsDefinieren.Controls.Add(this.lstKantenSelected);
            this.gbLsDefinieren.Controls.Add(this.btnSelect2);
            this.gbLsDefinieren.Controls.Add(this.cbEndknoten);
            this.gbLsDefinieren.Controls.Add(this.label2);
            this.gbLsDefinieren.Controls.Add(this.btnSelect1);
            this.gbLsDefinieren.Controls.Add(this.cbStartknoten);
            this.gbLsDefinieren.Controls.Add(this.label1);
            resources.ApplyResources(this.gbLsDefinieren, "gbLsDefinieren");
            this.gbLsDefinieren.Name = "gbLsDefinieren";
            this.gbLsDefinieren.TabStop = false;
            // 
            // btnGruppe
            // 
            resources.ApplyResources(this.btnGruppe, "btnGruppe");
            this.btnGruppe.Name = "btnGruppe";
            this.btnGruppe.UseVisualStyleBackColor = true;
            this.btnGruppe.Click += new System.EventHandler(this.btnGruppe_Click);
            // 
            // btnShowLsDef
            // 
            resources.ApplyResources(this.btnShowLsDef, "btnShowLsDef");
            this.btnShowLsDef.Name = "btnShowLsDef";
            this.btnShowLsDef.UseVisualStyleBackColor = true;
            this.btnShowLsDef.Click += new System.EventHandler(this.btnShowLsDef_Click);
            // 
            // btnSaveLs
            // 
            resources.ApplyResources(this.btnSaveLs, "btnSaveLs");
            this.btnSaveLs.Name = "btnSaveLs";
            this.btnSaveLs.UseVisualStyleBackColor = true;
            this.btnSaveLs.Click += new System.EventHandler(this.btnSaveLs_Click);
            // 
            // lbInfoEndeNotFound
            // 
            this.lbInfoEndeNotFound.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lbInfoEndeNotFound, "lbInfoEndeNotFound");
            this.lbInfoEndeNotFound.Name = "lbInfoEndeNotFound";
            // 
            // lbInfoStartNotFound
            // 
            this.lbInfoStartNotFound.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lbInfoStartNotFound, "lbInfoStartNotFound");
            this.lbInfoStartNotFound.Name = "lbInfoStartNotFound";
            // 
            // lblMaximum
            // 
            this.lblMaximum.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblMaximum, "lblMaximum");
            this.lblMaximum.Name = "lblMaximum";
            // 
            // lblKantenU
            // 
            resources.ApplyResources(this.lblKantenU, "lblKantenU");
            this.lblKantenU.Name = "lblKantenU";
            // 
            // lblKantenO
            // 
            resources.ApplyResources(this.lblKantenO, "lblKantenO");
            this.lblKantenO.Name = "lblKantenO";
            // 
            // lblKantenSel
            // 
            resources.ApplyResources(this.lblKantenSel, "lblKantenSel");
            this.lblKantenSel.Name = "lblKantenSel";
            // 
            // cbEndknoten
            // 
            this.cbEndknoten.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbEndknoten.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbEndknoten.FormattingEnabled = true;
            resources.ApplyResources(this.cbEndknoten, "cbEndknoten");
            this.cbEndknoten.Name = "cbEndknoten";
            this.cbEndknoten.Sorted = true;
            this.cbEndknoten.DropDown += new System.EventHandler(this.knoten_DropDown);
            this.cbEndknoten.SelectedIndexChanged += new System.EventHandler(this.knoten_SelectedIndexChanged);
            this.cbEndknoten.SelectionChangeCommitted += new System.EventHandler(this.knoten_SelectedIndexChanged);
            this.cbEndknoten.DropDownClosed += new System.EventHandler(this.knoten_DropDownClosed);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbStartknoten
            // 
            this.cbStartknoten.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbStartknoten.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbStartknoten.FormattingEnabled = true;
            resources.ApplyResources(this.cbStartknoten, "cbStartknoten");
            this.cbStartknoten.Name = "cbStartknoten";
            this.cbStartknoten.Sorted = true;
            this.cbStartknoten.DropDown += new System.EventHandler(this.knoten_DropDown);
            this.cbStartknoten.SelectedIndexChanged += new System.EventHandler(this.knoten_SelectedIndexChanged);
            this.cbStartknoten.SelectionChangeCommitted += new System.EventHandler(this.knoten_SelectedIndexChanged);
            this.cbStartknoten.DropDownClosed += new System.EventHandler(this.knoten_DropDownClosed);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // lbInfoPfadInvalid
            // 
            this.lbInfoPfadInvalid.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lbInfoPfadInvalid, "lbInfoPfadInvalid");
            this.lbInfoPfadInvalid.Name = "lbInfoPfadInvalid";
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // lbValidateInfo
            // 
            resources.ApplyResources(this.lbValidateInfo, "lbValidateInfo");
            this.lbValidateInfo.Name = "lbValidateInfo";
            // 
            // FrmLaengsschnitt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnAbort;
            this.Controls.Add(this.lbValidateInfo);
            this.Controls.Add(this.lbInfoPfadInvalid);
            this.Controls.Add(this.btnSaveAndClose);
            this.Controls.Add(this.gbLsDefinieren);
            this.Controls.Add(this.gbSavedLS);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmLaengsschnitt";
            this.Activated += new System.EventHandler(this.FrmLaengsschnitt_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLaengsschnitt_FormClosing);
            this.Load += new System.EventHandler(this.FrmLaengsschnitt_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbSavedLS.ResumeLayout(false);
            this.gbSavedLS.PerformLayout();
            this.gbLsDefinieren.ResumeLayout(false);
            this.gbLsDefinieren.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Attribute

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        private ToolTip toolTip1;
        private ToolStripStatusLabel lblDateiname;
        private StatusStrip statusStrip1;
        private GroupBox gbSavedLS;
        private Button btnDeleteLS;
        private Button btnRename;
        private Label lbDateipfadInhalt;
        private Label label4;
        private Button btnSelect;
        internal TextBox txtDateiname;
        private Label label3;
        private ComboBox cbSavedLaengsschnitte;
        private GroupBox gbLsDefinieren;
        private Label lblMaximum;
        private Button btnEintragEntfernen;
        private Button btnSelectKanteU;
        private Button btnSelectKanteO;
        private Label lblKantenU;
        private ListBox lstKantenUnten;
        private Label lblKantenO;
        private ListBox lstKantenOben;
        private Label lblKantenSel;
        private ListBox lstKantenSelected;
        private Button btnSelect2;
        private ComboBox cbEndknoten;
        private Label label2;
        private Button btnSelect1;
        private ComboBox cbStartknoten;
        private Label label1;
        private OpenFileDialog openFileDialog1;
        private Label lbInfoEndeNotFound;
        private Label lbInfoStartNotFound;
        private Button btnSaveAndClose;
        private SaveFileDialog saveFileDialog1;
        private Button btnSaveLs;
        private Button btnShowLsDef;
        private Button btnRelPfadinfoEnfernen;
        private Button btnRenameFinish;
        private Button btnShowSavedLs;
        private Label lbInfoPfadInvalid;
        protected ErrorProvider warningProvider;
        private Label lbValidateInfo;
        private Button btnGruppe;
        private Button btnDrehen;
        private CheckBox chkAuswahlErgaenzen;

        #endregion Attribute
    }
}
