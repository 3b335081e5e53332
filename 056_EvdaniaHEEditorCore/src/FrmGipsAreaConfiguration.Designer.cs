using System.Collections.Generic;
using System.Drawing;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    partial class FrmGipsAreaConfiguration
    {
        /// <summary>
        /// Gets or sets the Gips Object Type
        /// </summary>
        public global::Gips.Interface.Gips7Classes? GipsObjekttyp { get; set; }

        /// <summary>
        /// Gets the List of Deleted Configs
        /// </summary>
        public List<GipsObjectConfigurationDO> DeletedConfigs
        {
            get
            {
                return _deletedConfigs;
            }
        }

        /// <summary>
        /// Gets the Dialog Name (with extra information)
        /// </summary>
        public string FensterText
        {
            get
            {
                if (GipsObjekttyp.HasValue)
                {
                    if (singleEntity != null)
                    {
                        return GipsObjectConfigurationDO.GetResourceString(GipsObjekttyp.ToString() + "_ClassName") + " " + Properties.Resources.Konfiguration + ": " + singleEntity.Name;
                    }
                    else
                    {
                        return Text;
                    }
                }
                else
                {
                    return Text;
                }
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler;
        private EvdaniaUserControl ucObjekttyp;
        private System.Windows.Forms.Label lblNetzplan;
        private Color neuzeichnenBackColor;
        private System.Windows.Forms.CheckBox chkNeuzeichnen;
        private System.Windows.Forms.Label lblKommentar;
        private EvdaniaUserControl ucKommentar;
        private EvdaniaUserControl ucName;
        private System.Windows.Forms.TabPage tabPageInfobox;
        private UcGipsLabelConfiguration ucGipsLabelConfInfobox;
        private System.Windows.Forms.TabPage tabPageAllgemein;
        private System.Windows.Forms.TextBox txtColorIndex;
        private System.Windows.Forms.Label lblColorIndex;
        private EvdaniaUserControl ucLayer;
        private System.Windows.Forms.TabControl tabControl;
        private BusinessEntity singleEntity;
        private EvdaniaUserControl evdaniaUserControl6;
        private EvdaniaUserControl evdaniaUserControl5;
        private EvdaniaUserControl evdaniaUserControl4;
        private EvdaniaUserControl evdaniaUserControl3;
        private EvdaniaUserControl evdaniaUserControl2;
        private System.Windows.Forms.GroupBox grpMPolygon;
        private EvdaniaUserControl evdaniaUserControl7;
        private System.Windows.Forms.TextBox txtMusterfuellfarbe;
        private System.Windows.Forms.Label lblMusterfuellfarbe;
        private List<GipsObjectConfigurationDO> _listConfigsStart;
        private List<GipsObjectConfigurationDO> _deletedConfigs;
        private CtrlColorPicker colorPicker;
        private CtrlColorPicker colorPickerMuster;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGipsAreaConfiguration));
            this.ucObjekttyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblNetzplan = new System.Windows.Forms.Label();
            this.chkNeuzeichnen = new System.Windows.Forms.CheckBox();
            this.lblKommentar = new System.Windows.Forms.Label();
            this.ucKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageInfobox = new System.Windows.Forms.TabPage();
            this.ucGipsLabelConfInfobox = new Evdania.HE_Editor.Core.UcGipsLabelConfiguration();
            this.tabPageAllgemein = new System.Windows.Forms.TabPage();
            this.grpMPolygon = new System.Windows.Forms.GroupBox();
            this.txtMusterfuellfarbe = new System.Windows.Forms.TextBox();
            this.lblMusterfuellfarbe = new System.Windows.Forms.Label();
            this.evdaniaUserControl7 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl6 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl3 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl5 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl4 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtColorIndex = new System.Windows.Forms.TextBox();
            this.lblColorIndex = new System.Windows.Forms.Label();
            this.ucLayer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabPageInfobox.SuspendLayout();
            this.tabPageAllgemein.SuspendLayout();
            this.grpMPolygon.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucObjekttyp
            // 
            this.ucObjekttyp.DataClass = "GipsAreaConfigurationDO";
            this.ucObjekttyp.DataMember = "AreaObjekttyp";
            resources.ApplyResources(this.ucObjekttyp, "ucObjekttyp");
            this.ucObjekttyp.DisplayNameLabel = "Objekttyp";
            this.ucObjekttyp.FillComboWithChild = false;
            this.ucObjekttyp.GesamteBreite = false;
            this.ucObjekttyp.IndexDataControl = 2;
            this.ucObjekttyp.IstDateinameExport = false;
            this.ucObjekttyp.IstDateinameImport = false;
            this.ucObjekttyp.IstVerzeichnis = false;
            this.ucObjekttyp.Isy_DisplayMember = "WertBedeutung";
            this.ucObjekttyp.Isy_Nullable = true;
            this.ucObjekttyp.Isy_TypeName = null;
            this.ucObjekttyp.Isy_ValueMember = null;
            this.ucObjekttyp.KeineEinheit = false;
            this.ucObjekttyp.Multiline = false;
            this.ucObjekttyp.Name = "ucObjekttyp";
            this.ucObjekttyp.RefCombo_EntityInListCondition = null;
            this.ucObjekttyp.ReferenzAlsCombobox = false;
            this.ucObjekttyp.ReferenzAlsComboboxNullable = false;
            this.ucObjekttyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucObjekttyp.StringAlsCombobox = false;
            this.ucObjekttyp.UseCompatibleTextRendering = false;
            // 
            // lblNetzplan
            // 
            resources.ApplyResources(this.lblNetzplan, "lblNetzplan");
            this.lblNetzplan.Name = "lblNetzplan";
            // 
            // chkNeuzeichnen
            // 
            resources.ApplyResources(this.chkNeuzeichnen, "chkNeuzeichnen");
            this.chkNeuzeichnen.Name = "chkNeuzeichnen";
            this.toolTip1.SetToolTip(this.chkNeuzeichnen, resources.GetString("chkNeuzeichnen.ToolTip"));
            this.chkNeuzeichnen.UseVisualStyleBackColor = true;
            this.chkNeuzeichnen.CheckedChanged += new System.EventHandler(this.chkNeuzeichnen_CheckedChanged);
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // ucKommentar
            // 
            this.ucKommentar.DataClass = "GipsLineConfigurationDO";
            this.ucKommentar.DataMember = "Kommentar";
            resources.ApplyResources(this.ucKommentar, "ucKommentar");
            this.ucKommentar.DisplayNameLabel = "Kommentar";
            this.ucKommentar.FillComboWithChild = false;
            this.ucKommentar.GesamteBreite = true;
            this.ucKommentar.IndexDataControl = 2;
            this.ucKommentar.IstDateinameExport = false;
            this.ucKommentar.IstDateinameImport = false;
            this.ucKommentar.IstVerzeichnis = false;
            this.ucKommentar.Isy_DisplayMember = "WertBedeutung";
            this.ucKommentar.Isy_Nullable = true;
            this.ucKommentar.Isy_TypeName = null;
            this.ucKommentar.Isy_ValueMember = null;
            this.ucKommentar.KeineEinheit = true;
            this.ucKommentar.Multiline = true;
            this.ucKommentar.Name = "ucKommentar";
            this.ucKommentar.RefCombo_EntityInListCondition = null;
            this.ucKommentar.ReferenzAlsCombobox = false;
            this.ucKommentar.ReferenzAlsComboboxNullable = false;
            this.ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKommentar.StringAlsCombobox = false;
            this.ucKommentar.UseCompatibleTextRendering = false;
            // 
            // ucName
            // 
            this.ucName.DataClass = "GipsLineConfigurationDO";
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
            // tabPageInfobox
            // 
            this.tabPageInfobox.Controls.Add(this.ucGipsLabelConfInfobox);
            resources.ApplyResources(this.tabPageInfobox, "tabPageInfobox");
            this.tabPageInfobox.Name = "tabPageInfobox";
            this.tabPageInfobox.UseVisualStyleBackColor = true;
            // 
            // ucGipsLabelConfInfobox
            // 
            resources.ApplyResources(this.ucGipsLabelConfInfobox, "ucGipsLabelConfInfobox");
            this.ucGipsLabelConfInfobox.Name = "ucGipsLabelConfInfobox";
            this.ucGipsLabelConfInfobox.No = 0;
            this.ucGipsLabelConfInfobox.Property = "infobox";
            this.ucGipsLabelConfInfobox.WinkelAnzeigen = true;
            // 
            // tabPageAllgemein
            // 
            this.tabPageAllgemein.Controls.Add(this.grpMPolygon);
            this.tabPageAllgemein.Controls.Add(this.txtColorIndex);
            this.tabPageAllgemein.Controls.Add(this.lblColorIndex);
            this.tabPageAllgemein.Controls.Add(this.ucLayer);
            resources.ApplyResources(this.tabPageAllgemein, "tabPageAllgemein");
            this.tabPageAllgemein.Name = "tabPageAllgemein";
            this.tabPageAllgemein.UseVisualStyleBackColor = true;
            // 
            // grpMPolygon
            // 
            this.grpMPolygon.Controls.Add(this.txtMusterfuellfarbe);
            this.grpMPolygon.Controls.Add(this.lblMusterfuellfarbe);
            this.grpMPolygon.Controls.Add(this.evdaniaUserControl7);
            this.grpMPolygon.Controls.Add(this.evdaniaUserControl2);
            this.grpMPolygon.Controls.Add(this.evdaniaUserControl6);
            this.grpMPolygon.Controls.Add(this.evdaniaUserControl3);
            this.grpMPolygon.Controls.Add(this.evdaniaUserControl5);
            this.grpMPolygon.Controls.Add(this.evdaniaUserControl4);
            resources.ApplyResources(this.grpMPolygon, "grpMPolygon");
            this.grpMPolygon.Name = "grpMPolygon";
            this.grpMPolygon.TabStop = false;
            // 
            // txtMusterfuellfarbe
            // 
            resources.ApplyResources(this.txtMusterfuellfarbe, "txtMusterfuellfarbe");
            this.txtMusterfuellfarbe.Name = "txtMusterfuellfarbe";
            // 
            // lblMusterfuellfarbe
            // 
            resources.ApplyResources(this.lblMusterfuellfarbe, "lblMusterfuellfarbe");
            this.lblMusterfuellfarbe.Name = "lblMusterfuellfarbe";
            // 
            // evdaniaUserControl7
            // 
            this.evdaniaUserControl7.DataClass = "GipsAreaConfigurationDO";
            this.evdaniaUserControl7.DataMember = "MusterDoppelt";
            resources.ApplyResources(this.evdaniaUserControl7, "evdaniaUserControl7");
            this.evdaniaUserControl7.DisplayNameLabel = "Doppelt";
            this.evdaniaUserControl7.FillComboWithChild = false;
            this.evdaniaUserControl7.GesamteBreite = false;
            this.evdaniaUserControl7.IndexDataControl = 3;
            this.evdaniaUserControl7.IstDateinameExport = false;
            this.evdaniaUserControl7.IstDateinameImport = false;
            this.evdaniaUserControl7.IstVerzeichnis = false;
            this.evdaniaUserControl7.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl7.Isy_Nullable = true;
            this.evdaniaUserControl7.Isy_TypeName = null;
            this.evdaniaUserControl7.Isy_ValueMember = null;
            this.evdaniaUserControl7.KeineEinheit = false;
            this.evdaniaUserControl7.Multiline = false;
            this.evdaniaUserControl7.Name = "evdaniaUserControl7";
            this.evdaniaUserControl7.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl7.ReferenzAlsCombobox = false;
            this.evdaniaUserControl7.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl7.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl7.StringAlsCombobox = false;
            this.evdaniaUserControl7.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.DataClass = "GipsAreaConfigurationDO";
            this.evdaniaUserControl2.DataMember = "Mustertyp";
            resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
            this.evdaniaUserControl2.DisplayNameLabel = "Mustertyp";
            this.evdaniaUserControl2.FillComboWithChild = false;
            this.evdaniaUserControl2.GesamteBreite = false;
            this.evdaniaUserControl2.IndexDataControl = 3;
            this.evdaniaUserControl2.IstDateinameExport = false;
            this.evdaniaUserControl2.IstDateinameImport = false;
            this.evdaniaUserControl2.IstVerzeichnis = false;
            this.evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl2.Isy_Nullable = true;
            this.evdaniaUserControl2.Isy_TypeName = null;
            this.evdaniaUserControl2.Isy_ValueMember = null;
            this.evdaniaUserControl2.KeineEinheit = false;
            this.evdaniaUserControl2.Multiline = false;
            this.evdaniaUserControl2.Name = "evdaniaUserControl2";
            this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl2.ReferenzAlsCombobox = false;
            this.evdaniaUserControl2.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl2.StringAlsCombobox = false;
            this.evdaniaUserControl2.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl6
            // 
            this.evdaniaUserControl6.DataClass = "GipsAreaConfigurationDO";
            this.evdaniaUserControl6.DataMember = "MusterAbstand";
            resources.ApplyResources(this.evdaniaUserControl6, "evdaniaUserControl6");
            this.evdaniaUserControl6.DisplayNameLabel = "Abstand";
            this.evdaniaUserControl6.FillComboWithChild = false;
            this.evdaniaUserControl6.GesamteBreite = false;
            this.evdaniaUserControl6.IndexDataControl = 3;
            this.evdaniaUserControl6.IstDateinameExport = false;
            this.evdaniaUserControl6.IstDateinameImport = false;
            this.evdaniaUserControl6.IstVerzeichnis = false;
            this.evdaniaUserControl6.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl6.Isy_Nullable = true;
            this.evdaniaUserControl6.Isy_TypeName = null;
            this.evdaniaUserControl6.Isy_ValueMember = null;
            this.evdaniaUserControl6.KeineEinheit = false;
            this.evdaniaUserControl6.Multiline = false;
            this.evdaniaUserControl6.Name = "evdaniaUserControl6";
            this.evdaniaUserControl6.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl6.ReferenzAlsCombobox = false;
            this.evdaniaUserControl6.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl6.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl6.StringAlsCombobox = false;
            this.evdaniaUserControl6.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl3
            // 
            this.evdaniaUserControl3.DataClass = "GipsAreaConfigurationDO";
            this.evdaniaUserControl3.DataMember = "Mustername";
            resources.ApplyResources(this.evdaniaUserControl3, "evdaniaUserControl3");
            this.evdaniaUserControl3.DisplayNameLabel = "Name";
            this.evdaniaUserControl3.FillComboWithChild = false;
            this.evdaniaUserControl3.GesamteBreite = false;
            this.evdaniaUserControl3.IndexDataControl = 3;
            this.evdaniaUserControl3.IstDateinameExport = false;
            this.evdaniaUserControl3.IstDateinameImport = false;
            this.evdaniaUserControl3.IstVerzeichnis = false;
            this.evdaniaUserControl3.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl3.Isy_Nullable = true;
            this.evdaniaUserControl3.Isy_TypeName = null;
            this.evdaniaUserControl3.Isy_ValueMember = null;
            this.evdaniaUserControl3.KeineEinheit = false;
            this.evdaniaUserControl3.Multiline = false;
            this.evdaniaUserControl3.Name = "evdaniaUserControl3";
            this.evdaniaUserControl3.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl3.ReferenzAlsCombobox = false;
            this.evdaniaUserControl3.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl3.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl3.StringAlsCombobox = false;
            this.evdaniaUserControl3.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl5
            // 
            this.evdaniaUserControl5.DataClass = "GipsAreaConfigurationDO";
            this.evdaniaUserControl5.DataMember = "MusterMasssstab";
            resources.ApplyResources(this.evdaniaUserControl5, "evdaniaUserControl5");
            this.evdaniaUserControl5.DisplayNameLabel = "Maßstab";
            this.evdaniaUserControl5.FillComboWithChild = false;
            this.evdaniaUserControl5.GesamteBreite = false;
            this.evdaniaUserControl5.IndexDataControl = 3;
            this.evdaniaUserControl5.IstDateinameExport = false;
            this.evdaniaUserControl5.IstDateinameImport = false;
            this.evdaniaUserControl5.IstVerzeichnis = false;
            this.evdaniaUserControl5.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl5.Isy_Nullable = true;
            this.evdaniaUserControl5.Isy_TypeName = null;
            this.evdaniaUserControl5.Isy_ValueMember = null;
            this.evdaniaUserControl5.KeineEinheit = false;
            this.evdaniaUserControl5.Multiline = false;
            this.evdaniaUserControl5.Name = "evdaniaUserControl5";
            this.evdaniaUserControl5.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl5.ReferenzAlsCombobox = false;
            this.evdaniaUserControl5.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl5.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl5.StringAlsCombobox = false;
            this.evdaniaUserControl5.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl4
            // 
            this.evdaniaUserControl4.DataClass = "GipsAreaConfigurationDO";
            this.evdaniaUserControl4.DataMember = "MusterWinkel";
            resources.ApplyResources(this.evdaniaUserControl4, "evdaniaUserControl4");
            this.evdaniaUserControl4.DisplayNameLabel = "Winkel";
            this.evdaniaUserControl4.FillComboWithChild = false;
            this.evdaniaUserControl4.GesamteBreite = false;
            this.evdaniaUserControl4.IndexDataControl = 3;
            this.evdaniaUserControl4.IstDateinameExport = false;
            this.evdaniaUserControl4.IstDateinameImport = false;
            this.evdaniaUserControl4.IstVerzeichnis = false;
            this.evdaniaUserControl4.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl4.Isy_Nullable = true;
            this.evdaniaUserControl4.Isy_TypeName = null;
            this.evdaniaUserControl4.Isy_ValueMember = null;
            this.evdaniaUserControl4.KeineEinheit = false;
            this.evdaniaUserControl4.Multiline = false;
            this.evdaniaUserControl4.Name = "evdaniaUserControl4";
            this.evdaniaUserControl4.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl4.ReferenzAlsCombobox = false;
            this.evdaniaUserControl4.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl4.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl4.StringAlsCombobox = false;
            this.evdaniaUserControl4.UseCompatibleTextRendering = false;
            // 
            // txtColorIndex
            // 
            resources.ApplyResources(this.txtColorIndex, "txtColorIndex");
            this.txtColorIndex.Name = "txtColorIndex";
            // 
            // lblColorIndex
            // 
            resources.ApplyResources(this.lblColorIndex, "lblColorIndex");
            this.lblColorIndex.Name = "lblColorIndex";
            // 
            // ucLayer
            // 
            this.ucLayer.DataClass = "GipsAreaConfigurationDO";
            this.ucLayer.DataMember = "Layer";
            resources.ApplyResources(this.ucLayer, "ucLayer");
            this.ucLayer.DisplayNameLabel = "Layer";
            this.ucLayer.FillComboWithChild = false;
            this.ucLayer.GesamteBreite = false;
            this.ucLayer.IndexDataControl = 2;
            this.ucLayer.IstDateinameExport = false;
            this.ucLayer.IstDateinameImport = false;
            this.ucLayer.IstVerzeichnis = false;
            this.ucLayer.Isy_DisplayMember = "WertBedeutung";
            this.ucLayer.Isy_Nullable = true;
            this.ucLayer.Isy_TypeName = null;
            this.ucLayer.Isy_ValueMember = null;
            this.ucLayer.KeineEinheit = false;
            this.ucLayer.Multiline = false;
            this.ucLayer.Name = "ucLayer";
            this.ucLayer.RefCombo_EntityInListCondition = null;
            this.ucLayer.ReferenzAlsCombobox = false;
            this.ucLayer.ReferenzAlsComboboxNullable = false;
            this.ucLayer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLayer.StringAlsCombobox = false;
            this.ucLayer.UseCompatibleTextRendering = false;
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPageAllgemein);
            this.tabControl.Controls.Add(this.tabPageInfobox);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // FrmGipsAreaConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblNetzplan);
            this.Controls.Add(this.chkNeuzeichnen);
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.ucKommentar);
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.ucObjekttyp);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmGipsAreaConfiguration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGipsAreaConfiguration_FormClosed);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.ucObjekttyp, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.ucKommentar, 0);
            this.Controls.SetChildIndex(this.lblKommentar, 0);
            this.Controls.SetChildIndex(this.chkNeuzeichnen, 0);
            this.Controls.SetChildIndex(this.lblNetzplan, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabPageInfobox.ResumeLayout(false);
            this.tabPageAllgemein.ResumeLayout(false);
            this.tabPageAllgemein.PerformLayout();
            this.grpMPolygon.ResumeLayout(false);
            this.grpMPolygon.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
