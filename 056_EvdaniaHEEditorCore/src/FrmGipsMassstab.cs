/*
 * Edits a list of GipsMassstabDO entries through bindingSource1, with comboMassstab choosing the
 * current entry and chkAktiv marking the entry that the GipsMassstab manager holds as active. Init
 * gets that manager from the owner or builds one, sets its throwNow to false while the form is
 * open, and fills the combo. InitMassstab and SetAfterCurrentChanged keep the combo, the binding
 * position, the checkbox and the name box in step. _ignoreCheckedChanged lets code set the
 * checkbox without setting off the handler's prompts. On close, throwNow is set back to true and
 * ThrowChanged is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class FrmGipsMassstab : ObjectGipsMassstabDO
    {
        PropertyChangedEventHandler propertyChangedEventHandler;
        /// <summary>
        /// Entity last taken over by SetAfterCurrentChanged; bindingSource1_CurrentChanged calls
        /// SetName on it before the display moves to the next entry.
        /// </summary>
        private GipsMassstabDO _myCurrent;
        /// <summary>
        /// Either the owner's shared manager or one created in Init; it holds the active scale
        /// name.
        /// </summary>
        private GipsMassstab _massstabMan;
        /// <summary>
        /// True only inside SetActiveChecked, so chkAktiv_CheckedChanged updates the labels but
        /// skips its prompts.
        /// </summary>
        private bool _ignoreCheckedChanged;

        private IContainer components;
        private EvdaniaUserControl ucFaktorXOffset;
        private EvdaniaUserControl evdaniaUserControl2;
        private EvdaniaUserControl evdaniaUserControl3;
        private EvdaniaUserControl evdaniaUserControl4;
        private ComboBox comboMassstab;
        private Label lblMassstab;
        private EvdaniaUserControl ucDivisor;
        private Label lblEins;
        private EvdaniaUserControl ucKommentar;
        private EvdaniaUserControl ucPostfix;
        private Label lblKommentar;
        private Label lblPostfix;
        private GroupBox gpAuswahl;
        private CheckBox chkAktiv;
        private Label lblAktiverMassstabName;
        private Label lblAktiverMassstab;
        private EvdaniaUserControl ucKreisdurchmesser;
        private EvdaniaUserControl ucProfil;
        private EvdaniaUserControl ucBlock;
        private Label lblName;
        private TextBox txtMassstabName;

        public FrmGipsMassstab()
        {

            InitializeComponent();

            propertyChangedEventHandler = new PropertyChangedEventHandler(entity_PropertyChanged);

        }

        protected override void Init()
        {
            base.Init();
          
            // The owner may not implement IGipsManager, and its GipsMassstab may be null; either
            // case falls through to a new manager.
            var owner = netzansichtOwner as IGipsManager;
            if (owner != null)
            {
                this._massstabMan = owner.GipsMassstab;
            }
            if (_massstabMan == null)
            {
                _massstabMan = new GipsMassstab(base.ExtranSystem as ExtranSystem);
            }
            // Paired with FrmGipsMassstab_FormClosed, which sets throwNow back to true and calls
            // ThrowChanged.
            _massstabMan.throwNow = false;
            this.lblAktiverMassstabName.Text = _massstabMan.ActiveMassstabName;
            // A Reset, such as a full reload of the list, leaves the combo's name strings stale,
            // so it is rebuilt.
            bindingSource1.ListChanged += BindingSource1_ListChanged;
      
            InitMassstab();
        }

        private void BindingSource1_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                InitMassstab();
            }
        }

        private void InitMassstab()
        {
            // InitMassstab runs many times, so removing the handler before adding it keeps exactly
            // one subscription.
            bindingSource1.CurrentChanged -= bindingSource1_CurrentChanged;
            comboMassstab.Items.Clear();
            foreach (GipsMassstabDO massstab in this.liste)
            {
                comboMassstab.Items.Add(massstab.MassstabName);
            }
            bindingSource1.CurrentChanged += bindingSource1_CurrentChanged;
            // Each rebuild moves to the active scale; if it is not in the list, the position stays
            // as it was. SetAfterCurrentChanged is called anyway, because setting an unchanged
            // Position raises no CurrentChanged.
            var position = bindingSource1.List.IndexOf(_massstabMan.GetActiveMassstabDo());
            if (position != -1)
            {
                bindingSource1.Position = position;
            }
            SetAfterCurrentChanged();
        }
     
        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            if (_myCurrent != null)
            {
                _myCurrent.SetName();
            }
            this.lblAktiverMassstabName.Text = _massstabMan.ActiveMassstabName;
            SetAfterCurrentChanged();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
         
            base.OnEntityPropertyChanged(sender, e);
            // The combo lists MassstabName strings, so a rename needs a rebuild. The position is
            // saved because InitMassstab jumps to the active scale, and it is restored afterwards.
            if (e.PropertyName == "MassstabName")
            {
                var pos = bindingSource1.Position;
                if (this.chkAktiv.Checked)
                {
                    SetActiveMassstab(currentEntity);
                }
                
                InitMassstab();
                bindingSource1.Position = pos;
                this.txtMassstabName.Text = _myCurrent.Name;
                return;
            }
            // Any other edit to the checked entry registers it again; if that fails, the checkbox
            // is cleared.
            if (this.chkAktiv.Checked)
            {
                this.chkAktiv.Checked = SetActiveMassstab(currentEntity);
            }
        }

        /// <summary>
        /// Returns the manager's result. On failure the checkbox is cleared through
        /// SetActiveChecked, so no second prompt appears.
        /// </summary>
        private bool SetActiveMassstab(GipsMassstabDO massstab)
        {
            bool ok = _massstabMan.SetActiveMassstabDo(massstab);
            if (ok)
            {
                this.lblAktiverMassstabName.Text = _massstabMan.ActiveMassstabName;
                return ok;
            }
            MessageBox.Show("Der Maßstab kann nicht aktiv gesetzt werden, da der Name mehrfach benutzt wird oder nicht eindeutig ist.");
            SetActiveChecked(false);
            return ok;
        }

        private void SetAfterCurrentChanged()
        {
            if (bindingSource1.Current != null)
            {
                if (currentEntity is GipsMassstabDO massstab)
                {
                    this._myCurrent = massstab;
                    // Matches by string. Assigning SelectedItem can raise
                    // comboMassstab_SelectedIndexChanged, which looks up the same name again.
                    foreach (var item in comboMassstab.Items)
                    {
                        if (item.ToString() == massstab.MassstabName)
                        {
                            comboMassstab.SelectedItem = item;
                        }
                    }
                    // The checkbox is only a name comparison with the manager's active name, not a
                    // stored flag.
                    SetActiveChecked(massstab.MassstabName == _massstabMan.ActiveMassstabName);

                    this.txtMassstabName.Text = massstab.Name;
                }
            }
        }

        private void comboMassstab_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentEntity.SetName();
            // Searches the MassstabName property; if no entry matches (-1), the position stays
            // unchanged.
            var position = bindingSource1.Find("MassstabName", comboMassstab.SelectedItem);
            if (position != -1)
            {
                bindingSource1.Position = position;
            }
           
        }

        private void SetActiveChecked(bool check)
        {
            this._ignoreCheckedChanged = true;
            this.chkAktiv.Checked = check;
            _ignoreCheckedChanged = false;
        }

      

        private void chkAktiv_CheckedChanged(object sender, EventArgs e)
        {
            // The active-scale labels are shown only while the displayed entry is not the active
            // one.
            this.lblAktiverMassstabName.Visible = lblAktiverMassstab.Visible = !chkAktiv.Checked;

            if (_ignoreCheckedChanged)
            {
                return;
            }
            if (chkAktiv.Checked)
            {
              
                // Checking the entry that is already active prompts nothing.
                if (this._massstabMan.ActiveMassstabName != _myCurrent.MassstabName)
                {

                    if (MessageBox.Show(_myCurrent.MassstabName+" aktiv setzen?", "GIPS", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {                 
                        this.SetActiveMassstab(_myCurrent);
                    }
                    else
                    {
                      this.SetActiveChecked(false);
                    }
                }
                
            }
            else if (!chkAktiv.Checked)
            {
                // Clearing the checkbox by hand is refused; another scale has to be made active
                // instead.
                MessageBox.Show("Bitte einen anderen Maßstab auswählen und aktiv setzen.");
                SetActiveChecked(true);
            }
            this.lblAktiverMassstabName.Text = _massstabMan.ActiveMassstabName;
        }

        private void FrmGipsMassstab_FormClosed(object sender, FormClosedEventArgs e)
        {
            _massstabMan.throwNow = true;
            _massstabMan.ThrowChanged();
        }
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsMassstab);
        }


        /// <summary>
        /// Gives the new entry a unique postfix by scanning existing postfixes. With no "Neu"
        /// postfix the result is "Neu". With "Neu" alone the result is "Neu(1)". With "Neu" and
        /// then "Neu(1)", newNummer goes 1 and then 2, giving "Neu(2)".
        /// </summary>
        protected override void btnNeu_Click(object sender, EventArgs e)
        {
            
            base.btnNeu_Click(sender, e);
            var position = bindingSource1.Position;
            int newNummer = 0;
            foreach (GipsMassstabDO massstabDo in this.liste)
            {
                if (!string.IsNullOrEmpty(massstabDo.PostfixMassstabName))
                {
                    if (massstabDo.PostfixMassstabName.Trim() == "Neu")
                    {
                        newNummer = 1;
                    }else if(massstabDo.PostfixMassstabName.Trim().StartsWith("Neu"))
                    {
                        int nummer = 0;
                        // Takes the text after the three letters "Neu" and blanks the brackets, so
                        // "Neu(4)" parses as 4.
                        string numStr = massstabDo.PostfixMassstabName.Substring(3).Replace('(', ' ').Replace(')', ' ').Trim();
                        if (int.TryParse(numStr, out nummer))
                        {
                            if (nummer + 1 > newNummer)
                            {
                                newNummer = nummer + 1;
                            }

                        }
                    }
                }
            }
            if (newNummer == 0)
            {
                currentEntity.PostfixMassstabName = "Neu";
            }
            else
            {
                currentEntity.PostfixMassstabName = "Neu(" + newNummer+")";
            }
            
            // The postfix changes the displayed name, so the combo is rebuilt and the position put
            // back.
            InitMassstab();
            bindingSource1.Position = position;
        }

        public override void FrmObjektdialog_RemovingItem(object sender, int index, ref bool cancel)
        {
            // chkAktiv.Checked means the displayed entry is the active scale, so its removal is
            // cancelled.
            if (chkAktiv.Checked)
            {
                MessageBox.Show("Der aktive Maßstab kann nicht gelöscht werden.");
                cancel = true;
                return;
            }
            base.FrmObjektdialog_RemovingItem(sender, index, ref cancel);
        }

        protected override void CopyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            base.CopyDialog_FormClosing(sender, e);
            // A copy can add entries, so the combo is rebuilt while the current position is kept.
            var position = bindingSource1.Position;
            InitMassstab();
            bindingSource1.Position = position;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each EvdaniaUserControl binds to the GipsMassstabDO property named in its DataMember;
        /// its placement comes from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmGipsMassstab));
            this.ucFaktorXOffset = new EvdaniaUserControl();
            this.evdaniaUserControl2 = new EvdaniaUserControl();
            this.evdaniaUserControl3 = new EvdaniaUserControl();
            this.evdaniaUserControl4 = new EvdaniaUserControl();
            this.comboMassstab = new ComboBox();
            this.lblMassstab = new Label();
            this.ucDivisor = new EvdaniaUserControl();
            this.lblEins = new Label();
            this.ucKommentar = new EvdaniaUserControl();
            this.ucPostfix = new EvdaniaUserControl();
            this.lblKommentar = new Label();
            this.lblPostfix = new Label();
            this.gpAuswahl = new GroupBox();
            this.chkAktiv = new CheckBox();
            this.lblAktiverMassstabName = new Label();
            this.lblAktiverMassstab = new Label();
            this.ucKreisdurchmesser = new EvdaniaUserControl();
            this.ucProfil = new EvdaniaUserControl();
            this.ucBlock = new EvdaniaUserControl();
            this.lblName = new Label();
            this.txtMassstabName = new TextBox();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((ISupportInitialize)(this.warningProvider)).BeginInit();
            this.gpAuswahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucFaktorXOffset
            // 
            this.ucFaktorXOffset.DataClass = "GipsMassstabDO";
            this.ucFaktorXOffset.DataMember = "XOffset";
            resources.ApplyResources(this.ucFaktorXOffset, "ucFaktorXOffset");
            this.ucFaktorXOffset.FillComboWithChild = false;
            this.ucFaktorXOffset.GesamteBreite = false;
            this.ucFaktorXOffset.IndexDataControl = 3;
            this.ucFaktorXOffset.IstDateinameExport = false;
            this.ucFaktorXOffset.IstDateinameImport = false;
            this.ucFaktorXOffset.Isy_DisplayMember = "WertBedeutung";
            this.ucFaktorXOffset.Isy_Nullable = true;
            this.ucFaktorXOffset.Isy_TypeName = null;
            this.ucFaktorXOffset.Isy_ValueMember = null;
            this.ucFaktorXOffset.KeineEinheit = false;
            this.ucFaktorXOffset.Multiline = false;
            this.ucFaktorXOffset.Name = "ucFaktorXOffset";
            this.ucFaktorXOffset.RefCombo_EntityInListCondition = null;
            this.ucFaktorXOffset.ReferenzAlsCombobox = false;
            this.ucFaktorXOffset.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucFaktorXOffset.StringAlsCombobox = false;
            this.ucFaktorXOffset.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.DataClass = "GipsMassstabDO";
            this.evdaniaUserControl2.DataMember = "YOffset";
            resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
            this.evdaniaUserControl2.FillComboWithChild = false;
            this.evdaniaUserControl2.GesamteBreite = false;
            this.evdaniaUserControl2.IndexDataControl = 3;
            this.evdaniaUserControl2.IstDateinameExport = false;
            this.evdaniaUserControl2.IstDateinameImport = false;
            this.evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl2.Isy_Nullable = true;
            this.evdaniaUserControl2.Isy_TypeName = null;
            this.evdaniaUserControl2.Isy_ValueMember = null;
            this.evdaniaUserControl2.KeineEinheit = false;
            this.evdaniaUserControl2.Multiline = false;
            this.evdaniaUserControl2.Name = "evdaniaUserControl2";
            this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl2.ReferenzAlsCombobox = false;
            this.evdaniaUserControl2.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.evdaniaUserControl2.StringAlsCombobox = false;
            this.evdaniaUserControl2.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl3
            // 
            this.evdaniaUserControl3.DataClass = "GipsMassstabDO";
            this.evdaniaUserControl3.DataMember = "Texthoehe";
            resources.ApplyResources(this.evdaniaUserControl3, "evdaniaUserControl3");
            this.evdaniaUserControl3.FillComboWithChild = false;
            this.evdaniaUserControl3.GesamteBreite = false;
            this.evdaniaUserControl3.IndexDataControl = 3;
            this.evdaniaUserControl3.IstDateinameExport = false;
            this.evdaniaUserControl3.IstDateinameImport = false;
            this.evdaniaUserControl3.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl3.Isy_Nullable = true;
            this.evdaniaUserControl3.Isy_TypeName = null;
            this.evdaniaUserControl3.Isy_ValueMember = null;
            this.evdaniaUserControl3.KeineEinheit = false;
            this.evdaniaUserControl3.Multiline = false;
            this.evdaniaUserControl3.Name = "evdaniaUserControl3";
            this.evdaniaUserControl3.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl3.ReferenzAlsCombobox = false;
            this.evdaniaUserControl3.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.evdaniaUserControl3.StringAlsCombobox = false;
            this.evdaniaUserControl3.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl4
            // 
            this.evdaniaUserControl4.DataClass = "GipsMassstabDO";
            this.evdaniaUserControl4.DataMember = "Pfeillaenge";
            resources.ApplyResources(this.evdaniaUserControl4, "evdaniaUserControl4");
            this.evdaniaUserControl4.FillComboWithChild = false;
            this.evdaniaUserControl4.GesamteBreite = false;
            this.evdaniaUserControl4.IndexDataControl = 3;
            this.evdaniaUserControl4.IstDateinameExport = false;
            this.evdaniaUserControl4.IstDateinameImport = false;
            this.evdaniaUserControl4.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl4.Isy_Nullable = true;
            this.evdaniaUserControl4.Isy_TypeName = null;
            this.evdaniaUserControl4.Isy_ValueMember = null;
            this.evdaniaUserControl4.KeineEinheit = false;
            this.evdaniaUserControl4.Multiline = false;
            this.evdaniaUserControl4.Name = "evdaniaUserControl4";
            this.evdaniaUserControl4.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl4.ReferenzAlsCombobox = false;
            this.evdaniaUserControl4.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.evdaniaUserControl4.StringAlsCombobox = false;
            this.evdaniaUserControl4.UseCompatibleTextRendering = false;
            // 
            // comboMassstab
            // 
            this.comboMassstab.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboMassstab.FormattingEnabled = true;
            resources.ApplyResources(this.comboMassstab, "comboMassstab");
            this.comboMassstab.Name = "comboMassstab";
            this.comboMassstab.SelectedIndexChanged += new EventHandler(this.comboMassstab_SelectedIndexChanged);
            // 
            // lblMassstab
            // 
            resources.ApplyResources(this.lblMassstab, "lblMassstab");
            this.lblMassstab.Name = "lblMassstab";
            // 
            // ucDivisor
            // 
            this.ucDivisor.DataClass = "GipsMassstabDO";
            this.ucDivisor.DataMember = "Divisor";
            resources.ApplyResources(this.ucDivisor, "ucDivisor");
            this.ucDivisor.FillComboWithChild = false;
            this.ucDivisor.GesamteBreite = true;
            this.ucDivisor.IndexDataControl = 2;
            this.ucDivisor.IstDateinameExport = false;
            this.ucDivisor.IstDateinameImport = false;
            this.ucDivisor.Isy_DisplayMember = "WertBedeutung";
            this.ucDivisor.Isy_Nullable = true;
            this.ucDivisor.Isy_TypeName = null;
            this.ucDivisor.Isy_ValueMember = null;
            this.ucDivisor.KeineEinheit = true;
            this.ucDivisor.Multiline = false;
            this.ucDivisor.Name = "ucDivisor";
            this.ucDivisor.RefCombo_EntityInListCondition = null;
            this.ucDivisor.ReferenzAlsCombobox = false;
            this.ucDivisor.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucDivisor.StringAlsCombobox = false;
            this.ucDivisor.UseCompatibleTextRendering = false;
            // 
            // lblEins
            // 
            resources.ApplyResources(this.lblEins, "lblEins");
            this.lblEins.Name = "lblEins";
            // 
            // ucKommentar
            // 
            this.ucKommentar.DataClass = "GipsMassstabDO";
            this.ucKommentar.DataMember = "Kommentar";
            resources.ApplyResources(this.ucKommentar, "ucKommentar");
            this.ucKommentar.FillComboWithChild = false;
            this.ucKommentar.GesamteBreite = true;
            this.ucKommentar.IndexDataControl = 2;
            this.ucKommentar.IstDateinameExport = false;
            this.ucKommentar.IstDateinameImport = false;
            this.ucKommentar.Isy_DisplayMember = "WertBedeutung";
            this.ucKommentar.Isy_Nullable = true;
            this.ucKommentar.Isy_TypeName = null;
            this.ucKommentar.Isy_ValueMember = null;
            this.ucKommentar.KeineEinheit = true;
            this.ucKommentar.Multiline = true;
            this.ucKommentar.Name = "ucKommentar";
            this.ucKommentar.RefCombo_EntityInListCondition = null;
            this.ucKommentar.ReferenzAlsCombobox = false;
            this.ucKommentar.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucKommentar.StringAlsCombobox = false;
            this.ucKommentar.UseCompatibleTextRendering = false;
            // 
            // ucPostfix
            // 
            this.ucPostfix.DataClass = "GipsMassstabDO";
            this.ucPostfix.DataMember = "PostfixMassstabName";
            resources.ApplyResources(this.ucPostfix, "ucPostfix");
            this.ucPostfix.FillComboWithChild = false;
            this.ucPostfix.GesamteBreite = true;
            this.ucPostfix.IndexDataControl = 4;
            this.ucPostfix.IstDateinameExport = false;
            this.ucPostfix.IstDateinameImport = false;
            this.ucPostfix.Isy_DisplayMember = "WertBedeutung";
            this.ucPostfix.Isy_Nullable = true;
            this.ucPostfix.Isy_TypeName = null;
            this.ucPostfix.Isy_ValueMember = null;
            this.ucPostfix.KeineEinheit = true;
            this.ucPostfix.Multiline = false;
            this.ucPostfix.Name = "ucPostfix";
            this.ucPostfix.RefCombo_EntityInListCondition = null;
            this.ucPostfix.ReferenzAlsCombobox = false;
            this.ucPostfix.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucPostfix.StringAlsCombobox = false;
            this.ucPostfix.UseCompatibleTextRendering = false;
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // lblPostfix
            // 
            resources.ApplyResources(this.lblPostfix, "lblPostfix");
            this.lblPostfix.Name = "lblPostfix";
            // 
            // gpAuswahl
            // 
            this.gpAuswahl.Controls.Add(this.chkAktiv);
            this.gpAuswahl.Controls.Add(this.lblAktiverMassstabName);
            this.gpAuswahl.Controls.Add(this.lblAktiverMassstab);
            this.gpAuswahl.Controls.Add(this.comboMassstab);
            resources.ApplyResources(this.gpAuswahl, "gpAuswahl");
            this.gpAuswahl.Name = "gpAuswahl";
            this.gpAuswahl.TabStop = false;
            // 
            // chkAktiv
            // 
            resources.ApplyResources(this.chkAktiv, "chkAktiv");
            this.chkAktiv.Name = "chkAktiv";
            this.chkAktiv.UseVisualStyleBackColor = true;
            this.chkAktiv.CheckedChanged += new EventHandler(this.chkAktiv_CheckedChanged);
            // 
            // lblAktiverMassstabName
            // 
            resources.ApplyResources(this.lblAktiverMassstabName, "lblAktiverMassstabName");
            this.lblAktiverMassstabName.Name = "lblAktiverMassstabName";
            // 
            // lblAktiverMassstab
            // 
            resources.ApplyResources(this.lblAktiverMassstab, "lblAktiverMassstab");
            this.lblAktiverMassstab.Name = "lblAktiverMassstab";
            // 
            // ucKreisdurchmesser
            // 
            this.ucKreisdurchmesser.DataClass = "GipsMassstabDO";
            this.ucKreisdurchmesser.DataMember = "Kreisdurchmesser";
            resources.ApplyResources(this.ucKreisdurchmesser, "ucKreisdurchmesser");
            this.ucKreisdurchmesser.FillComboWithChild = false;
            this.ucKreisdurchmesser.GesamteBreite = false;
            this.ucKreisdurchmesser.IndexDataControl = 3;
            this.ucKreisdurchmesser.IstDateinameExport = false;
            this.ucKreisdurchmesser.IstDateinameImport = false;
            this.ucKreisdurchmesser.Isy_DisplayMember = "WertBedeutung";
            this.ucKreisdurchmesser.Isy_Nullable = true;
            this.ucKreisdurchmesser.Isy_TypeName = null;
            this.ucKreisdurchmesser.Isy_ValueMember = null;
            this.ucKreisdurchmesser.KeineEinheit = false;
            this.ucKreisdurchmesser.Multiline = false;
            this.ucKreisdurchmesser.Name = "ucKreisdurchmesser";
            this.ucKreisdurchmesser.RefCombo_EntityInListCondition = null;
            this.ucKreisdurchmesser.ReferenzAlsCombobox = false;
            this.ucKreisdurchmesser.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucKreisdurchmesser.StringAlsCombobox = false;
            this.ucKreisdurchmesser.UseCompatibleTextRendering = false;
            // 
            // ucProfil
            // 
            this.ucProfil.DataClass = "GipsMassstabDO";
            this.ucProfil.DataMember = "Profil";
            resources.ApplyResources(this.ucProfil, "ucProfil");
            this.ucProfil.FillComboWithChild = false;
            this.ucProfil.GesamteBreite = false;
            this.ucProfil.IndexDataControl = 3;
            this.ucProfil.IstDateinameExport = false;
            this.ucProfil.IstDateinameImport = false;
            this.ucProfil.Isy_DisplayMember = "WertBedeutung";
            this.ucProfil.Isy_Nullable = true;
            this.ucProfil.Isy_TypeName = null;
            this.ucProfil.Isy_ValueMember = null;
            this.ucProfil.KeineEinheit = false;
            this.ucProfil.Multiline = false;
            this.ucProfil.Name = "ucProfil";
            this.ucProfil.RefCombo_EntityInListCondition = null;
            this.ucProfil.ReferenzAlsCombobox = false;
            this.ucProfil.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucProfil.StringAlsCombobox = false;
            this.ucProfil.UseCompatibleTextRendering = false;
            // 
            // ucBlock
            // 
            this.ucBlock.DataClass = "GipsMassstabDO";
            this.ucBlock.DataMember = "Block";
            resources.ApplyResources(this.ucBlock, "ucBlock");
            this.ucBlock.FillComboWithChild = false;
            this.ucBlock.GesamteBreite = false;
            this.ucBlock.IndexDataControl = 3;
            this.ucBlock.IstDateinameExport = false;
            this.ucBlock.IstDateinameImport = false;
            this.ucBlock.Isy_DisplayMember = "WertBedeutung";
            this.ucBlock.Isy_Nullable = true;
            this.ucBlock.Isy_TypeName = null;
            this.ucBlock.Isy_ValueMember = null;
            this.ucBlock.KeineEinheit = false;
            this.ucBlock.Multiline = false;
            this.ucBlock.Name = "ucBlock";
            this.ucBlock.RefCombo_EntityInListCondition = null;
            this.ucBlock.ReferenzAlsCombobox = false;
            this.ucBlock.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucBlock.StringAlsCombobox = false;
            this.ucBlock.UseCompatibleTextRendering = false;
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtMassstabName
            // 
            resources.ApplyResources(this.txtMassstabName, "txtMassstabName");
            this.txtMassstabName.Name = "txtMassstabName";
            // 
            // FrmGipsMassstab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.txtMassstabName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.ucBlock);
            this.Controls.Add(this.ucProfil);
            this.Controls.Add(this.ucKreisdurchmesser);
            this.Controls.Add(this.gpAuswahl);
            this.Controls.Add(this.lblPostfix);
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.ucPostfix);
            this.Controls.Add(this.ucKommentar);
            this.Controls.Add(this.lblEins);
            this.Controls.Add(this.ucDivisor);
            this.Controls.Add(this.lblMassstab);
            this.Controls.Add(this.evdaniaUserControl4);
            this.Controls.Add(this.evdaniaUserControl3);
            this.Controls.Add(this.evdaniaUserControl2);
            this.Controls.Add(this.ucFaktorXOffset);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmGipsMassstab";
            this.FormClosed += new FormClosedEventHandler(this.FrmGipsMassstab_FormClosed);
            this.Controls.SetChildIndex(this.ucFaktorXOffset, 0);
            this.Controls.SetChildIndex(this.evdaniaUserControl2, 0);
            this.Controls.SetChildIndex(this.evdaniaUserControl3, 0);
            this.Controls.SetChildIndex(this.evdaniaUserControl4, 0);
            this.Controls.SetChildIndex(this.lblMassstab, 0);
            this.Controls.SetChildIndex(this.ucDivisor, 0);
            this.Controls.SetChildIndex(this.lblEins, 0);
            this.Controls.SetChildIndex(this.ucKommentar, 0);
            this.Controls.SetChildIndex(this.ucPostfix, 0);
            this.Controls.SetChildIndex(this.lblKommentar, 0);
            this.Controls.SetChildIndex(this.lblPostfix, 0);
            this.Controls.SetChildIndex(this.gpAuswahl, 0);
            this.Controls.SetChildIndex(this.ucKreisdurchmesser, 0);
            this.Controls.SetChildIndex(this.ucProfil, 0);
            this.Controls.SetChildIndex(this.ucBlock, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.txtMassstabName, 0);
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            ((ISupportInitialize)(this.warningProvider)).EndInit();
            this.gpAuswahl.ResumeLayout(false);
            this.gpAuswahl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
