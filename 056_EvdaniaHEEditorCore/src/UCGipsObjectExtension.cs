/*
 * A WinForms panel that edits the GIPS-side settings of the entity in CurrentEntity: a bound
 * handle field, a colour picker, a configuration combo box, and two buttons that queue a redraw or
 * clear the object's Freistellungen. The constructor binds the handle field to the caller's
 * binding source. Load then adds the colour picker and fills the combo, keeping the configuration
 * list so that a chosen name can be mapped back to its configuration object. Colour and combo
 * changes are written straight into CurrentEntity. _initColor blocks that write-back while the
 * stored colour is being shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Gips.Interface;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public class UCGipsObjectExtension : EvdaniaControlContainer
    {
        /// <summary>
        /// Type handed to the constructor; it is passed on to the handle field's data binding.
        /// </summary>
        private Type t;
        /// <summary>
        /// Filled by PopulateConfigCombobox at load. It stays null when there is no entity or no
        /// configuration name; combo changes then write nothing.
        /// </summary>
        private List<GipsObjectConfigurationDO> _availableConfigurations;
        // True while the picker is set to the stored colour: the change event then writes nothing back.
        private bool _initColor;

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        private EvdaniaUserControl ucTbHandle;
        private Button btnClearFreistellungen;
        private Button btnRedrawElement;
        private ComboBox cmboKonfiguration;
        private Label lblKonfiguration;
        private Label lblColor;
        private Label lblDummy;
        private GroupBox groupBox1;
        private Button btnKonfiguration;
        private ErrorProvider errorProvider;
        private ErrorProvider warningProvider;

        public UCGipsObjectExtension(System.Type t,
            System.Windows.Forms.BindingSource bs
            )
        {
            // InitializeComponent must run before SetDataBinding, because it creates ucTbHandle
            // and the tooltip and error providers passed to it.
            this.t = t;
            InitializeComponent();
            ((IEvdaniaUserControl)this.ucTbHandle).SetDataBinding(bs, t, toolTip1, errorProvider, warningProvider);
        }

        private void UCGipsObjectExtension_Load(object sender, EventArgs e)
        {
            // The combo is filled after the picker. PopulateConfigCombobox may preselect an item
            // and fire SelectedIndexChanged while _availableConfigurations is still null, so that
            // preselection is not written back to the entity.
            InitAcadColorPicker();
            _availableConfigurations = PopulateConfigCombobox(cmboKonfiguration, CurrentEntity); 
        }

        void InitAcadColorPicker()
        {
            // The picker comes from the network view owner and takes the place of the lblDummy
            // placeholder label.
            CtrlColorPicker picker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();
            picker.Location = lblDummy.Location;
            picker.ByLayer = true;

            // The handler is attached before the stored colour is set, so setting it raises
            // ColorChanged; the _initColor flag around that step keeps it from counting as a user
            // change.
            picker.ColorChanged += new PropertyChangedEventHandler(colorPicker_ColorChanged);

            Controls.Add(picker);

            if (null == this.CurrentEntity)
                return;

            ModellObjektDO objekt = this.CurrentEntity as ModellObjektDO;
            if (null == objekt)
                return;

            int? c = objekt.Color;
            _initColor = true;
            // A null stored colour is shown as index 256, which the change handler maps back to a
            // layer colour (SetColor with a null layer).
            if (null == c)
                picker.ColorIndex = 256;
            else
                picker.Color = Color.FromArgb((int)c);
            _initColor = false;
        }

        /// <summary>
        /// Keeps only point configurations whose PointObjekttyp equals the enum member named
        /// exactly like the entity's class (case-sensitive TryParse). If no member has that name,
        /// the input is returned unfiltered.
        /// </summary>
        private static IEnumerable<GipsPointConfigurationDO> DropNonMatchingConfigs(Type t, IEnumerable<GipsPointConfigurationDO> configs)
        {
            EPointConfigObjekttyp pkt;
            if (!Enum.TryParse(t.Name, out pkt))
                // nicht einschränken, falls der Typname nicht gefunden werden kann
                return configs;

            List <GipsPointConfigurationDO> konfigsPunkt = new List<GipsPointConfigurationDO>();

            foreach (GipsPointConfigurationDO c in configs)
            {
                if (c.PointObjekttyp.Equals(pkt))
                    konfigsPunkt.Add(c);
            }

            return konfigsPunkt;
        }
        /// <summary>
        /// Line variant of the filter: the class name is parsed as ELineConfigObjekttyp and matched
        /// against LineObjekttyp. An unknown name returns all configurations.
        /// </summary>
        private static IEnumerable<GipsLineConfigurationDO> DropNonMatchingConfigs(Type t, IEnumerable<GipsLineConfigurationDO> configs)
        {
            ELineConfigObjekttyp lkt;
            if (!Enum.TryParse(t.Name, out lkt))
                // nicht einschränken, falls der Typname nicht gefunden werden kann
                return configs;

            List<GipsLineConfigurationDO> konfigsLinien = new List<GipsLineConfigurationDO>();

            foreach (GipsLineConfigurationDO c in configs)
            {
                if (c.LineObjekttyp.Equals(lkt))
                    konfigsLinien.Add(c);
            }

            return konfigsLinien;
        }

        /// <summary>
        /// Chooses the configuration family by entity kind, appends each name to the box (existing
        /// items are kept), and preselects the entity's stored configuration. Returns the list in
        /// combo order, or null when ent is null or the box ends up empty.
        /// </summary>
        public static List<GipsObjectConfigurationDO> PopulateConfigCombobox(ComboBox box, BusinessEntity ent)
        {
            if (null == ent)
                return null;

            List<GipsObjectConfigurationDO> konfigsTypHinzugefuegt = new List<GipsObjectConfigurationDO>();

            if (ent is KnotenDO || ent is IsyStammKnotenTypeDO)
            {
                IEnumerable<GipsPointConfigurationDO> configsU = EditorManager.Manager.ExtranSystem.GetEnum<GipsPointConfigurationDO>();
                konfigsTypHinzugefuegt.AddRange(DropNonMatchingConfigs(ent.GetType(), configsU));
            }
            else if (ent is KanteDO || ent is IsyLeitungDO)
            {
                IEnumerable<GipsLineConfigurationDO> configs = EditorManager.Manager.ExtranSystem.GetEnum<GipsLineConfigurationDO>();
                konfigsTypHinzugefuegt.AddRange(DropNonMatchingConfigs(ent.GetType(), configs));
            }
            else if (ent is RegenschreiberDO || ent is BauwerkDO ||  ent is RegenwasserbehandlungDO)
            {
                // Für Gips: die Extran-Bauwerke enummern auch nach den GIPS-Punktkonfigurationen
                IEnumerable<GipsPointConfigurationDO> configs = EditorManager.Manager.ExtranSystem.GetEnum<GipsPointConfigurationDO>();
                konfigsTypHinzugefuegt.AddRange(DropNonMatchingConfigs(ent.GetType(), configs));
            }
            else if (ent is IFlaeche)
            {
                // Area configurations are matched on GipsNo cast to Gips7Classes. The entity must
                // also be an EvdaniaObjektDO, or the cast throws.
                IEnumerable<GipsAreaConfigurationDO> configs = EditorManager.Manager.ExtranSystem.GetEnum<GipsAreaConfigurationDO>(
                    delegate(GipsAreaConfigurationDO konfig) { return konfig.Objekttyp == (Gips7Classes)((EvdaniaObjektDO)ent).GipsNo; }
                    );
                konfigsTypHinzugefuegt.AddRange(configs);
            }
            else
                box.Enabled = false;

            foreach (GipsObjectConfigurationDO konfig in konfigsTypHinzugefuegt)
                box.Items.Add(konfig.Name);

            // This counts every item in the box, including any that were there before the call.
            if (box.Items.Count <= 0)
                return null;

            // Only these concrete types get a preselection. An area that is not FlaecheDO,
            // GipsEinzugsflaecheDO or FlurstueckDO is listed but left unselected.
            if ((ent is KnotenDO) || (ent is KanteDO) ||
                (ent is RegenschreiberDO) || (ent is BauwerkDO) ||
                (ent is FlaecheDO) || (ent is GipsEinzugsflaecheDO) ||
                (ent is IsyLeitungDO) || (ent is IsyStammKnotenTypeDO) ||
                (ent is RegenwasserbehandlungDO) || (ent is FlurstueckDO))
            {
                IGipsObjectExt gipsObj = ent as IGipsObjectExt;
                if (null != gipsObj)
                {
                    try
                    {
                        // Items are plain names, so the stored configuration name is looked up as
                        // a string. A null name ends in the catch below and leaves nothing
                        // selected.
                        int z = box.Items.IndexOf(gipsObj.GipsObjectExt_Configuration);
                        if (-1 != z)
                            box.SelectedIndex = z;
                    }
                    catch (ArgumentNullException) { }
                }

            }
            return konfigsTypHinzugefuegt; 
        }

        /// <summary>
        /// Writes the picker's choice to the entity and flags it for redraw. Nothing is written if
        /// the entity is not a ModellObjektDO or the sender is not a CtrlColorPicker; those cases
        /// are only logged.
        /// </summary>
        private void colorPicker_ColorChanged(object sender, PropertyChangedEventArgs e)
        {
            // Showing the stored colour at load is no change by the user.
            if (_initColor)
                return;
            ModellObjektDO objekt = this.CurrentEntity as ModellObjektDO;
            if (null == objekt)
            {
                Logger.Log.Message("Fehler beim Setzen der Farbe für das aktuelle Objekt.");
            }
            else
            {
                CtrlColorPicker cp = sender as CtrlColorPicker;
                if (null == cp)
                {
                    Logger.Log.Message("Fehler beim Setzen der Farbe.");
                }
                else
                {
                    // Example: picking index 256 stores no explicit colour. Picking index 3 stores
                    // EvdaniaColor(3) and clears ColorLayerName, so the object no longer follows a
                    // named layer.
                    if (256 == cp.ColorIndex)
                        objekt.SetColor((NamedColoredLayer)null);
                    else
                    {
                        objekt.SetColor(new EvdaniaColor(cp.ColorIndex));
                        objekt.ColorLayerName = null;
                    }

                    objekt.Redraw = true;
                }
            }
        }

        /// <summary>
        /// Same provider instance that was given to the handle field's data binding.
        /// </summary>
        public ErrorProvider WarningProvider
        {
            get { return this.warningProvider; }
        }

        public ErrorProvider ErrorProvider
        {
            get { return this.errorProvider; }
        }

        /// <summary>
        /// Freistellungen are removed from the object at once. The button is then disabled, so each
        /// instance of this panel allows only one click.
        /// </summary>
        private void btnClearFreistellungen_Click(object sender, EventArgs e)
        {
            ModellObjektDO objekt = this.CurrentEntity as ModellObjektDO;
            if (null == objekt)
            {
                Logger.Log.Message("Fehler beim Zurücksetzen der Freistellungen vom aktuellen Objekt.");
            }
            else
            {
                objekt.RemoveFreistellungen();
                MessageBox.Show("Die Freistellungen werden nach dem Schließen des Dialogs zurückgesetzt.");
                this.btnClearFreistellungen.Enabled = false;
            }
        }
        /// <summary>
        /// Only the Redraw flag is set here; the message says the drawing happens after the dialog
        /// closes. The button is then disabled.
        /// </summary>
        private void btnRedrawElement_Click(object sender, EventArgs e)
        {
            ModellObjektDO objekt = this.CurrentEntity as ModellObjektDO;
            if (null == objekt)
            {
                Logger.Log.Message("Fehler beim Neuzeichnen des aktuellen Objekts.");
            }
            else
            {
                objekt.Redraw = true;
                MessageBox.Show("Das Objekt wird nach dem Schließen des Dialogs neu gezeichnet.");
                this.btnRedrawElement.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the selected name back to its configuration object. If two configurations share a
        /// name, Find returns the first. Entities that are not EvdaniaObjektDO are skipped by the
        /// null-conditional call.
        /// </summary>
        private void cmboKonfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_availableConfigurations != null)
            {
                string selectedConfiguration = (cmboKonfiguration.SelectedItem as string);
                GipsObjectConfigurationDO selectedEntity = _availableConfigurations.Find(
                    delegate(GipsObjectConfigurationDO ent)
                    {
                        return ent.Name == selectedConfiguration;
                    });

                if ((null != selectedEntity) && (null != this.CurrentEntity))
                {
                    (this.CurrentEntity as EvdaniaObjektDO)?.SetGipsConfiguration(selectedEntity);
                }
            }
        }

        /// <summary>
        /// Opens the configuration's own dialog only when the combo shows the name of the
        /// configuration object the entity currently holds. A mismatch, or no configuration object,
        /// does nothing.
        /// </summary>
        private void btnKonfiguration_Click(object sender, EventArgs e)
        {
            IGipsObjectExt gipsEnt = this.CurrentEntity as IGipsObjectExt;
            if (gipsEnt != null && gipsEnt.GipsObjectExt_ConfigurationObj != null && (cmboKonfiguration.SelectedItem as string) == gipsEnt.GipsObjectExt_ConfigurationObj.Name)
                EditorManager.Manager.ShowObjectDialog(gipsEnt.GipsObjectExt_ConfigurationObj);
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns the tooltip and both error providers, because they were created with
            // it in InitializeComponent.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (UCGipsObjectExtension));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucTbHandle = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnClearFreistellungen = new System.Windows.Forms.Button();
            this.btnRedrawElement = new System.Windows.Forms.Button();
            this.cmboKonfiguration = new System.Windows.Forms.ComboBox();
            this.lblKonfiguration = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblDummy = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnKonfiguration = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucTbHandle
            // 
            this.ucTbHandle.ControlPosition = 85;
            this.ucTbHandle.DataClass = null;
            this.ucTbHandle.DataMember = "GipsObjectExt_Handle";
            resources.ApplyResources(this.ucTbHandle, "ucTbHandle");
            this.ucTbHandle.DisplayNameLabel = "Handle";
            this.ucTbHandle.FillComboWithChild = false;
            this.ucTbHandle.GesamteBreite = false;
            this.ucTbHandle.IndexDataControl = 1;
            this.ucTbHandle.IstDateinameExport = false;
            this.ucTbHandle.IstDateinameImport = false;
            this.ucTbHandle.IstVerzeichnis = false;
            this.ucTbHandle.Isy_DisplayMember = "WertBedeutung";
            this.ucTbHandle.Isy_Nullable = true;
            this.ucTbHandle.Isy_TypeName = null;
            this.ucTbHandle.Isy_ValueMember = null;
            this.ucTbHandle.KeineEinheit = false;
            this.ucTbHandle.Multiline = false;
            this.ucTbHandle.Name = "ucTbHandle";
            this.ucTbHandle.RefCombo_EntityInListCondition = null;
            this.ucTbHandle.ReferenzAlsCombobox = false;
            this.ucTbHandle.ReferenzAlsComboboxNullable = false;
            this.ucTbHandle.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTbHandle.StringAlsCombobox = false;
            this.ucTbHandle.UseCompatibleTextRendering = false;
            // 
            // btnClearFreistellungen
            // 
            resources.ApplyResources(this.btnClearFreistellungen, "btnClearFreistellungen");
            this.btnClearFreistellungen.Name = "btnClearFreistellungen";
            this.btnClearFreistellungen.UseVisualStyleBackColor = true;
            this.btnClearFreistellungen.Click += new System.EventHandler(this.btnClearFreistellungen_Click);
            // 
            // btnRedrawElement
            // 
            resources.ApplyResources(this.btnRedrawElement, "btnRedrawElement");
            this.btnRedrawElement.Name = "btnRedrawElement";
            this.btnRedrawElement.UseVisualStyleBackColor = true;
            this.btnRedrawElement.Click += new System.EventHandler(this.btnRedrawElement_Click);
            // 
            // cmboKonfiguration
            // 
            this.cmboKonfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboKonfiguration.FormattingEnabled = true;
            resources.ApplyResources(this.cmboKonfiguration, "cmboKonfiguration");
            this.cmboKonfiguration.Name = "cmboKonfiguration";
            this.cmboKonfiguration.SelectedIndexChanged += new System.EventHandler(this.cmboKonfiguration_SelectedIndexChanged);
            // 
            // lblKonfiguration
            // 
            resources.ApplyResources(this.lblKonfiguration, "lblKonfiguration");
            this.lblKonfiguration.Name = "lblKonfiguration";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // lblDummy
            // 
            resources.ApplyResources(this.lblDummy, "lblDummy");
            this.lblDummy.Name = "lblDummy";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRedrawElement);
            this.groupBox1.Controls.Add(this.btnClearFreistellungen);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnKonfiguration
            // 
            this.btnKonfiguration.Image = Evdania.HE_Editor.Core.Properties.Resources.InformationButton;
            resources.ApplyResources(this.btnKonfiguration, "btnKonfiguration");
            this.btnKonfiguration.Name = "btnKonfiguration";
            this.btnKonfiguration.UseVisualStyleBackColor = true;
            this.btnKonfiguration.Click += new System.EventHandler(this.btnKonfiguration_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            // 
            // UCGipsObjectExtension
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnKonfiguration);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblDummy);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblKonfiguration);
            this.Controls.Add(this.cmboKonfiguration);
            this.Controls.Add(this.ucTbHandle);
            this.Name = "UCGipsObjectExtension";
            this.Load += new System.EventHandler(this.UCGipsObjectExtension_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
