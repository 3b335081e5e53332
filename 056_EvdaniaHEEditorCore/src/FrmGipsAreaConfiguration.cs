using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Dialog for GipsAreaConfigurationDO Objects
    /// </summary>
    public partial class FrmGipsAreaConfiguration : ObjectGipsAreaConfigurationDO, IGipsConfigurationDlg
    {
        #region Constructor

        /// <summary>
        /// Constructor that initializes the Fields
        /// </summary>
        public FrmGipsAreaConfiguration()
        {
            neuzeichnenBackColor = Color.FromKnownColor(KnownColor.Control);
            this._deletedConfigs = new List<GipsObjectConfigurationDO>();
            SettingsKey = null;
            this.InitializeComponent();

            this.propertyChangedEventHandler = new System.ComponentModel.PropertyChangedEventHandler(entity_PropertyChanged);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Initializes the Dialog Elements and sets the Gips Object Type from the Entity
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="ExtranSystem"></param>
        /// <param name="netzansichtOwner"></param>
        public override void InitDialogWithObject(object entity, EvdaniaSystem ExtranSystem, INetzansichtOwner netzansichtOwner)
        {
            base.InitDialogWithObject(entity, ExtranSystem, netzansichtOwner);
            // An object type that was assigned beforehand is kept. Only when none is set are the
            // type and the single entity taken from the passed object.
            if (!GipsObjekttyp.HasValue)
            {
                if (entity is GipsObjectConfigurationDO)
                {
                    GipsObjekttyp = (entity as GipsObjectConfigurationDO).Objekttyp;
                    singleEntity = entity as BusinessEntity;
                }
            }
        }

        /// <summary>
        /// Initializes the Dialog
        /// </summary>
        protected override void Init()
        {
            base.Init();

            ExtranSystem.DeletedEntity += new EvdaniaSystem.EntityListChangedEventHandler(ExtranSystem_DeletedEntity);

            InitColorIndex();
            InitColorIndexMuster();

            // This covers the case where InitDialogWithObject set no type, for example when the
            // entity was not a configuration object. The type is then taken from the current
            // entity.
            if (!GipsObjekttyp.HasValue && currentEntity is GipsObjectConfigurationDO)
            {
                GipsObjekttyp = currentEntity.Objekttyp;
            }

            // With a fixed object type the type selector is hidden. Every control above the tab
            // control moves up by 28 pixels and the form shrinks by the same 28, so no empty gap
            // is left. The tab control keeps its position.
            if (GipsObjekttyp.HasValue)
            {
                ucObjekttyp.Visible = false;
                ucName.Location = new Point(ucName.Location.X, ucName.Location.Y - 28);
                ucKommentar.Location = new Point(ucKommentar.Location.X, ucKommentar.Location.Y - 28);
                lblKommentar.Location = new Point(lblKommentar.Location.X, lblKommentar.Location.Y - 28);
                chkNeuzeichnen.Location = new Point(chkNeuzeichnen.Location.X, chkNeuzeichnen.Location.Y - 28);
                lblNetzplan.Location = new Point(lblNetzplan.Location.X, lblNetzplan.Location.Y - 28);
                Height -= 28;
            }
            ucGipsLabelConfInfobox.Init();
            bindingSource1.CurrentChanged += new EventHandler(bindingSource1_CurrentChanged);
            SetAfterCurrentChanged();

            // The colour is captured after SetAfterCurrentChanged has already run once.
            // SetNeuzeichnen falls back to this colour when the configuration is unchanged and not
            // set to redraw.
            neuzeichnenBackColor = chkNeuzeichnen.BackColor;

            // The title names the configuration only when exactly one record is bound and an
            // object type is known. Otherwise the designer title stays.
            if (bindingSource1.Count == 1 && currentEntity != null)
            {
                if (GipsObjekttyp.HasValue)
                {
                    Text = GipsObjectConfigurationDO.GetResourceString(GipsObjekttyp.ToString() + "_ClassName") + " " + Properties.Resources.Konfiguration + ": " + currentEntity.Name;
                }
            }
            // The table view button is always disabled in this dialog.
            btnShowTabelle.Enabled = false;

            // This is a copy of the list as it stands after initialization.
            // ExtranSystem_DeletedEntity uses it to tell configurations that existed beforehand
            // from ones added in this session.
            _listConfigsStart = new List<GipsObjectConfigurationDO>(liste);
        }

        /// <summary>
        /// Enables the User Controls
        /// </summary>
        /// <param name="bEnable">Indicates if the user controls should be enabled or not</param>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // The colour picker is enabled only while a record is current, whatever the base class
            // decides.
            colorPicker.Enabled = (currentEntity != null);
        }

        /// <summary>
        /// Sets the Current Item and the Databinding of the Infobox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            // Pending edits in the child controls are validated before the display moves to the
            // new current record.
            ValidateChildren();

            if (bindingSource1 != null && bindingSource1.Current != null)
            {
                tabControl.Enabled = true;
                SetDataBindingUcLabelConfiguration();
            }

            SetAfterCurrentChanged();
        }

        /// <summary>
        /// Sets some Databindings after the ChangedCurrentValue
        /// </summary>
        private void SetAfterCurrentChanged()
        {
            if (bindingSource1.Current != null)
            {
                SetColorIndex();
                SetColorIndexMuster();
                chkNeuzeichnen.Checked = ((GipsObjectConfigurationDO)bindingSource1.Current).Neuzeichnen;
                SetNeuzeichnen();
            }
        }

        /// <summary>
        /// Sets the Selected Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDataBindingUcLabelConfiguration();
        }

        /// <summary>
        /// Databinds the Infobox
        /// </summary>
        private void SetDataBindingUcLabelConfiguration()
        {
            UcGipsLabelConfiguration ucGipsLabelConf = null;
            // Only tab index 1, the infobox page, binds the label control. On any other tab the
            // infobox binding is only cleared.
            if (tabControl.SelectedIndex == 1)
            {
                ucGipsLabelConf = ucGipsLabelConfInfobox;
            }

            // The infobox binding is always cleared first. A binding to the previous record or tab
            // therefore never survives a switch.
            ucGipsLabelConfInfobox.SetNull();

            if (ucGipsLabelConf != null && bindingSource1 != null && bindingSource1.Current != null)
            {
                ucGipsLabelConf.Visible = true;
                ucGipsLabelConf.SetDataBinding2(bindingSource1, typeof(GipsLabelConfigurationDO), toolTip1, errorProvider1, this.warningProvider);
            }
        }

        /// <summary>
        /// Inits the Color Index for the Line
        /// </summary>
        protected void InitColorIndex()
        {
            // The picker is created once and replaces the designer text box, taking over its
            // bounds, location and tab order. The text box stays hidden and disabled so that only
            // the picker takes input.
            if (colorPicker != null)
            {
                return;
            }

            colorPicker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();

            tabPageAllgemein.Controls.Add(colorPicker);
            colorPicker.Bounds = txtColorIndex.Bounds;
            colorPicker.Location = txtColorIndex.Location;
            colorPicker.TabIndex = txtColorIndex.TabIndex;
            colorPicker.ByLayer = true;
            txtColorIndex.Visible = false;
            txtColorIndex.Enabled = false;
            colorPicker.ColorChanged += new System.ComponentModel.PropertyChangedEventHandler(colorPicker_ColorChanged);
        }

        /// <summary>
        /// Inits the Color Index for the Pattern
        /// </summary>
        protected void InitColorIndexMuster()
        {
            if (colorPickerMuster != null)
            {
                return;
            }

            colorPickerMuster = EditorManager.Manager.NetzansichtOwner.GetColorPicker();

            grpMPolygon.Controls.Add(colorPickerMuster);
            colorPickerMuster.Bounds = txtMusterfuellfarbe.Bounds;
            colorPickerMuster.Location = txtMusterfuellfarbe.Location;
            colorPickerMuster.TabIndex = txtMusterfuellfarbe.TabIndex;
            colorPickerMuster.ByLayer = true;
            txtMusterfuellfarbe.Visible = false;
            txtMusterfuellfarbe.Enabled = false;
            colorPickerMuster.ColorChanged += new System.ComponentModel.PropertyChangedEventHandler(colorPickerMuster_ColorChanged);
        }

        /// <summary>
        /// Sets the new ColorIndex if the Color is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorPicker_ColorChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (currentEntity is GipsAreaConfigurationDO)
            {
                currentEntity.ColorIndex = short.Parse(e.PropertyName);
            }
        }

        /// <summary>
        /// Sets the new Pattern ColorIndex if the PatternColor is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorPickerMuster_ColorChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (currentEntity is GipsAreaConfigurationDO)
            {
                currentEntity.Musterfuellfarbe = short.Parse(e.PropertyName);
            }
        }

        /// <summary>
        /// Leitet bei einer Änderung die Methoden ein, die dies anzeigen
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // HasChanged is handled on its own and returns early. Falling through would set
            // HasChanged again from inside its own change notification.
            if (e.PropertyName == "HasChanged")
            {
                SetNeuzeichnen();
                return;
            }

            if (e.PropertyName == "ColorIndex")
            {
                SetColorIndex();
            }

            if (e.PropertyName == "Musterfuellfarbe")
            {
                SetColorIndexMuster();
            }

            if (e.PropertyName.ToLower().Contains("objekttyp"))
            {
                SetDataBindingUcLabelConfiguration();
            }

            GipsAreaConfigurationDO configNew = sender as GipsAreaConfigurationDO;
            if (configNew == null)
            {
                return;
            }

            // This is always true here, because the HasChanged case returned earlier. Any other
            // property change on an area configuration marks it as changed and ticks the redraw
            // box.
            if (e.PropertyName != "HasChanged")
            {
                configNew.HasChanged = true;
            }
            chkNeuzeichnen.Checked = true;
            SetNeuzeichnen();
        }

        /// <summary>
        /// Setzt die Information, ob die Konfiguration neu gezeichnet werden soll bzw. erfasst die aktuelle Konfiguration wenn sie geändert wurde
        /// </summary>
        private void SetNeuzeichnen()
        {
            GipsAreaConfigurationDO gipsConfig = currentEntity;

            if (gipsConfig == null)
            {
                return;
            }

            SetNeuzeichnen(gipsConfig.HasChanged, gipsConfig.Neuzeichnen);
        }

        /// <summary>
        /// Zeigt an ob die Konfiguration neu gezeichnet werden soll
        /// </summary>
        /// <param name="hasChanged">Gibt Auskunft ob die Konfiguration geändert wurde</param>
        /// <param name="neuzeichnen">Aktuelle Einstellung ob in der Konfiguration Verläufe neu gezeichnet werden</param>
        private void SetNeuzeichnen(bool hasChanged, bool neuzeichnen)
        {
            // Green means redraw. Red means changed but not set to redraw. The default colour
            // means unchanged and not set to redraw.
            if (hasChanged)
            {
                chkNeuzeichnen.BackColor = neuzeichnen ? Color.Green : Color.Red;
            }
            else
            {
                chkNeuzeichnen.BackColor = neuzeichnen ? Color.Green : neuzeichnenBackColor;
            }

            if (neuzeichnen)
            {
                chkNeuzeichnen.Text = Properties.Resources.Aktualisierung + ".";
            }
            else
            {
                chkNeuzeichnen.Text = Properties.Resources.KeineAktualisierung + ".";
            }
        }

        /// <summary>
        /// Sets the Color Index
        /// </summary>
        private void SetColorIndex()
        {
            // Init may not have created the picker yet when the current record changes, so it is
            // created on demand here. If it still cannot be created, nothing is shown.
            if (colorPicker == null)
            {
                InitColorIndex();
            }
            if (colorPicker == null)
            {
                return;
            }

            GipsAreaConfigurationDO gipsConfig = currentEntity;
            if (gipsConfig != null)
            {
                colorPicker.ColorIndex = gipsConfig.ColorIndex;
            }
        }

        /// <summary>
        /// Sets the Color Index of the Pattern
        /// </summary>
        private void SetColorIndexMuster()
        {
            if (colorPickerMuster == null)
            {
                InitColorIndexMuster();
            }
            if (colorPickerMuster == null)
            {
                return;
            }

            GipsAreaConfigurationDO gipsConfig = currentEntity;
            if (gipsConfig != null)
            {
                colorPickerMuster.ColorIndex = gipsConfig.Musterfuellfarbe;
            }
        }

        /// <summary>
        /// Validierung der Konfigurationen
        /// </summary>
        protected override void OnCloseClicked()
        {
            // Before closing, the infobox control stops listening to entity changes. Unclassified
            // configurations get the dialog type, empty labels are removed, and each configuration
            // is unsubscribed.
            ucGipsLabelConfInfobox.RemoveEntityPropertyChangeEventHandler();

            foreach (GipsAreaConfigurationDO config in liste)
            {
                if (GipsObjekttyp.HasValue)
                {
                    // Objekttyp None or the raw value 1000 counts as not yet classified. When the
                    // dialog was opened for a fixed object type, such configurations take that
                    // type on closing. Configurations that already carry another class keep it.
                    if (config.Objekttyp == global::Gips.Interface.Gips7Classes.undefined || ((int)config.Objekttyp) == 1000) //Noch keine Klasse angegeben (in 1000 sind die Doppelten Konfigurationen)
                    {
                        config.Objekttyp = GipsObjekttyp.Value;
                    }
                }
                config.DeleteLabelsWithoutContent();
                config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(entity_PropertyChanged);
            }
        }

        /// <summary>
        /// Sets default Properties after Creating a new Object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnNeu_Click(object sender, EventArgs e)
        {
            base.btnNeu_Click(sender, e);

            GipsAreaConfigurationDO config = bindingSource1.Current as GipsAreaConfigurationDO;
            if (GipsObjekttyp.HasValue)
            {
                config.Objekttyp = GipsObjekttyp.Value;
            }
            // A new configuration starts with redraw switched off. Assigning to the checkbox
            // raises CheckedChanged, which writes the same value back to the configuration.
            chkNeuzeichnen.Checked = config.Neuzeichnen = false;
        }

        /// <summary>
        /// FÜgt den Konfigurationen die gelöscht werden sollten aber für Objekte noch verwendet werden der Liste _deletedConfigs hinzu
        /// welche obwohl die Objekte gelöscht wurden nicht von der Datenbank gelöscht wurden.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="id"></param>
        private void ExtranSystem_DeletedEntity(object sender, int id)
        {
            // Deletions that happen while an import runs are not tracked as deleted
            // configurations.
            if (importLaeuft)
            {
                return;
            }

            GipsAreaConfigurationDO delConfig = null;
            foreach (GipsAreaConfigurationDO config in liste)
            {
                if (config.Id == id)
                {
                    delConfig = config;
                    break;
                }
            }

            // Only configurations that were in the list when Init ran are recorded. A
            // configuration created and deleted within this session never reaches DeletedConfigs.
            if (delConfig != null && _listConfigsStart != null && _listConfigsStart.Contains(delConfig))
            {
                _deletedConfigs.Add(delConfig);
            }
        }

        /// <summary>
        /// Saves the Value of the CheckBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkNeuzeichnen_CheckedChanged(object sender, EventArgs e)
        {
            GipsAreaConfigurationDO config= bindingSource1.Current as GipsAreaConfigurationDO;
            if(config != null) {
                config.Neuzeichnen = chkNeuzeichnen.Checked;
                SetNeuzeichnen();
            }
        }

        /// <summary>
        /// Remove the EventHandler, if this Dialog will close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmGipsAreaConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The handler must be removed here because ExtranSystem outlives the dialog. Otherwise
            // it would keep the closed form alive and keep calling it.
            ExtranSystem.DeletedEntity -= new EvdaniaSystem.EntityListChangedEventHandler(ExtranSystem_DeletedEntity);
            foreach (GipsAreaConfigurationDO config in liste)
            {
                config.ValidateClass();
            }
        }

        /// <summary>
        /// Shows the Help for the of this Dialog
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsFlaechenKonfiguration);
        }

        #endregion
    }
}
