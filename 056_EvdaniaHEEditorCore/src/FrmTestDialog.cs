/*
 * Builds a test dialog for TestObjektDO data, with fields laid out on three tab pages and in two
 * top-level user controls, each bound through DataClass and DataMember strings. The constructor
 * runs InitializeComponent, which creates the shared components container and every control.
 * Later, Init calls AfterInitializeComponent, which walks the control tree and attaches named
 * controls to the matching EvdaniaComponent in that container, and only then hands over to the
 * base. Dispose releases that same container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Laengsschnitt;
using Evdania.Gui.Forms;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
    public class FrmTestDialog : ObjectTestObjektDo
    {

        // Members

        private IContainer components;
        private TabControl tcTest;
        private TabPage tabPage1;
        private EvdaniaUserControl evdaniaUserControl5;
        private EvdaniaUserControl evdaniaUserControl3;
        private EvdaniaUserControl evdaniaUserControl9;
        private EvdaniaUserControl evdaniaUserControl11;
        private EvdaniaUserControl evdaniaUserControl12;
        private EvdaniaUserControl evdaniaUserControl7;
        private EvdaniaUserControl evdaniaUserControl10;
        private EvdaniaTextBox evdaniaTextBox3;
        private EvdaniaTextBox evdaniaTextBox2;
        private EvdaniaCheckBox evdaniaCheckBox1;
        private EvdaniaTextBox evdaniaTextBox1;
        private EvdaniaTextBox evdaniaTextBox4;
        private EvdaniaTextBox evdaniaTextBox5;
        private EvdaniaTextBox evdaniaTextBox6;
        private EvdaniaPropertyPanel evdaniaPropertyPanel5;
        private EvdaniaLabel_Name evdaniaLabel_Name5;
        private EvdaniaPropertyPanel evdaniaPropertyPanel4;
        private EvdaniaLabel_Name evdaniaLabel_Name4;
        private EvdaniaPropertyPanel evdaniaPropertyPanel3;
        private EvdaniaCheckBox evdaniaCheckBox2;
        private EvdaniaLabel_Name evdaniaLabel_Name3;
        private EvdaniaPropertyPanel evdaniaPropertyPanel2;
        private EvdaniaLabel_Name evdaniaLabel_Name2;
        private EvdaniaPropertyPanel evdaniaPropertyPanel1;
        private EvdaniaLabel_Name evdaniaLabel_Name1;
        private EvdaniaComboBox evdaniaComboBox1;
        private EvdaniaLabel_Unit evdaniaLabel_Unit2;
        private EvdaniaLabel_Unit Unit1;
        private TabPage tabPage2;
        private EvdaniaUserControl evdaniaUserControl6;
        private EvdaniaUserControl evdaniaUserControl4;
        private EvdaniaUserControl evdaniaUserControl8;
        private EvdaniaUserControl evdaniaUserControl1;
        private EvdaniaUserControl evdaniaUserControl2;
        private EvdaniaTextBox evdaniaTextBox9;
        private EvdaniaTextBox evdaniaTextBox8;
        private EvdaniaTextBox evdaniaTextBox7;
        private EvdaniaPropertyPanel evdaniaPropertyPanel7;
        private EvdaniaComboBox evdaniaComboBox2;
        private EvdaniaLabel_Name evdaniaLabel_Name10;
        private TabPage tabPage3;
        /// <summary>
        /// This is the only component given a NameEvdaniaComponent. evdaniaTextBox10 and
        /// evdaniaLabel_Name6 on tabPage3 carry the same name, so they are the only controls
        /// AfterInitializeComponent can attach to it, and only if the container lookup by name
        /// finds it.
        /// </summary>
        private EvdaniaComponent icPropertyDouble1;
        private EvdaniaTextBox evdaniaTextBox10;
        private EvdaniaLabel_Name evdaniaLabel_Name6;

        #region Construction and Destruction

        public FrmTestDialog()
        {
            InitializeComponent();
            this.tcTest.Parent = this;
        }

        protected override void Init()
        {
            // Linking happens before base.Init, so the base initialisation runs with the controls
            // already attached to their components; reversing the two calls would change that.
            AfterInitializeComponent();
            base.Init();
        }

        /// <summary>
        /// Links every control that names a EvdaniaComponent to the component of that name in the
        /// form's container, so a control only gets its data binding when its NameEvdaniaComponent
        /// matches a component registered in InitializeComponent. Controls whose
        /// NameEvdaniaComponent is null or whitespace are skipped, and so are names with no
        /// matching component.
        /// </summary>
        public void AfterInitializeComponent()
        {
            if (components == null) return;

            List<IEvdaniaComponentControl> listEvdaniaControls = new();

            if (!(components is Container)) return;

            FindEvdaniaControls(this, listEvdaniaControls);

            // jetzt sind alle EvdaniaControls in der liste
            foreach (IEvdaniaComponentControl evdaniaControl in listEvdaniaControls)
            {
                if (evdaniaControl != null && !string.IsNullOrWhiteSpace(evdaniaControl.NameEvdaniaComponent))
                {
                    EvdaniaComponent evdaniaComponent = components.Components[evdaniaControl.NameEvdaniaComponent] as EvdaniaComponent;
                    if (evdaniaComponent != null)
                        evdaniaComponent.AddControl((Control)evdaniaControl);
                }
            }
        }

        /// <summary>
        /// The search stops at the first IEvdaniaComponentControl on each branch and does not
        /// descend into it, so controls nested inside such a control are never linked here.
        /// </summary>
        private void FindEvdaniaControls(Control ctl, List<IEvdaniaComponentControl> listEvdaniaControls)
        {
            // For example, the walk from the form goes through tcTest and tabPage3. If
            // evdaniaTextBox10 implements the interface, it is added and its children are not
            // visited. The recursion depth equals the nesting depth of the control tree.
            if (ctl is IEvdaniaComponentControl evdaniaControl)
            {
                listEvdaniaControls.Add(evdaniaControl);
                return;
            }
            foreach (Control childCtl in ctl.Controls)
            {
                FindEvdaniaControls(childCtl, listEvdaniaControls);
            }

        }

        public override void ShowHelp()
        {
            // The box offers only an OK button, so its return value is ignored.
            MessageBox.Show("(Platzhalter der) Hilfe fuer Testobjekt wurde erfolgreich geoeffnet", "Hilfe", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void Unit1_Click(object sender, EventArgs e)
        {

        }

        #endregion Construction and Destruction

        /// <summary>
        /// disposing is false on the finalizer path, where the container is left alone;
        /// base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every BeginInit and SuspendLayout opened at the top is closed at the end, so the
        /// property values take effect together. Each SetChildIndex(…, 0) call moves a control to
        /// the front, leaving the z-order as evdaniaUserControl11, tcTest, evdaniaUserControl9,
        /// bindingNavigator1. That order is also the order in which any docked controls are laid
        /// out.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmTestDialog));
            this.evdaniaUserControl3 = new EvdaniaUserControl();
            this.evdaniaUserControl5 = new EvdaniaUserControl();
            this.evdaniaUserControl9 = new EvdaniaUserControl();
            this.tcTest = new TabControl();
            this.tabPage1 = new TabPage();
            this.evdaniaPropertyPanel7 = new EvdaniaPropertyPanel(this.components);
            this.evdaniaComboBox2 = new EvdaniaComboBox();
            this.evdaniaLabel_Name10 = new EvdaniaLabel_Name(this.components);
            this.evdaniaPropertyPanel1 = new EvdaniaPropertyPanel(this.components);
            this.evdaniaLabel_Name1 = new EvdaniaLabel_Name(this.components);
            this.evdaniaComboBox1 = new EvdaniaComboBox();
            this.evdaniaPropertyPanel5 = new EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox9 = new EvdaniaTextBox();
            this.evdaniaLabel_Unit2 = new EvdaniaLabel_Unit(this.components);
            this.evdaniaLabel_Name5 = new EvdaniaLabel_Name(this.components);
            this.evdaniaPropertyPanel4 = new EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox8 = new EvdaniaTextBox();
            this.Unit1 = new EvdaniaLabel_Unit(this.components);
            this.evdaniaLabel_Name4 = new EvdaniaLabel_Name(this.components);
            this.evdaniaPropertyPanel3 = new EvdaniaPropertyPanel(this.components);
            this.evdaniaCheckBox2 = new EvdaniaCheckBox();
            this.evdaniaLabel_Name3 = new EvdaniaLabel_Name(this.components);
            this.evdaniaPropertyPanel2 = new EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox7 = new EvdaniaTextBox();
            this.evdaniaLabel_Name2 = new EvdaniaLabel_Name(this.components);
            this.evdaniaUserControl12 = new EvdaniaUserControl();
            this.evdaniaUserControl7 = new EvdaniaUserControl();
            this.evdaniaUserControl10 = new EvdaniaUserControl();
            this.tabPage2 = new TabPage();
            this.evdaniaUserControl6 = new EvdaniaUserControl();
            this.evdaniaUserControl4 = new EvdaniaUserControl();
            this.evdaniaUserControl8 = new EvdaniaUserControl();
            this.evdaniaUserControl1 = new EvdaniaUserControl();
            this.evdaniaUserControl2 = new EvdaniaUserControl();
            this.tabPage3 = new TabPage();
            this.evdaniaTextBox10 = new EvdaniaTextBox();
            this.evdaniaLabel_Name6 = new EvdaniaLabel_Name(this.components);
            this.evdaniaTextBox3 = new EvdaniaTextBox();
            this.evdaniaTextBox2 = new EvdaniaTextBox();
            this.evdaniaCheckBox1 = new EvdaniaCheckBox();
            this.evdaniaTextBox1 = new EvdaniaTextBox();
            this.evdaniaUserControl11 = new EvdaniaUserControl();
            this.evdaniaTextBox4 = new EvdaniaTextBox();
            this.evdaniaTextBox5 = new EvdaniaTextBox();
            this.evdaniaTextBox6 = new EvdaniaTextBox();
            this.icPropertyDouble1 = new Evdania.Gui.Forms.EvdaniaComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tcTest.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.evdaniaPropertyPanel7.SuspendLayout();
            this.evdaniaPropertyPanel1.SuspendLayout();
            this.evdaniaPropertyPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox9)).BeginInit();
            this.evdaniaPropertyPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox8)).BeginInit();
            this.evdaniaPropertyPanel3.SuspendLayout();
            this.evdaniaPropertyPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox7)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            // 
            // evdaniaUserControl3
            // 
            this.evdaniaUserControl3.DataClass = "TestObjektDO";
            this.evdaniaUserControl3.DataMember = "PropertyString1";
            resources.ApplyResources(this.evdaniaUserControl3, "evdaniaUserControl3");
            this.evdaniaUserControl3.DisplayNameLabel = "String 1";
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
            this.evdaniaUserControl5.ControlPosition = 95;
            this.evdaniaUserControl5.DataClass = "TestObjektDO";
            this.evdaniaUserControl5.DataMember = "Schalter";
            resources.ApplyResources(this.evdaniaUserControl5, "evdaniaUserControl5");
            this.evdaniaUserControl5.DisplayNameLabel = "Schalter";
            this.evdaniaUserControl5.FillComboWithChild = false;
            this.evdaniaUserControl5.GesamteBreite = false;
            this.evdaniaUserControl5.IndexDataControl = 1;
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
            // evdaniaUserControl9
            // 
            this.evdaniaUserControl9.DataClass = "TestObjektDO";
            this.evdaniaUserControl9.DataMember = "Name";
            resources.ApplyResources(this.evdaniaUserControl9, "evdaniaUserControl9");
            this.evdaniaUserControl9.DisplayNameLabel = "Name";
            this.evdaniaUserControl9.FillComboWithChild = false;
            this.evdaniaUserControl9.GesamteBreite = false;
            this.evdaniaUserControl9.IndexDataControl = 2;
            this.evdaniaUserControl9.IstDateinameExport = false;
            this.evdaniaUserControl9.IstDateinameImport = false;
            this.evdaniaUserControl9.IstVerzeichnis = false;
            this.evdaniaUserControl9.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl9.Isy_Nullable = true;
            this.evdaniaUserControl9.Isy_TypeName = null;
            this.evdaniaUserControl9.Isy_ValueMember = null;
            this.evdaniaUserControl9.KeineEinheit = false;
            this.evdaniaUserControl9.Multiline = false;
            this.evdaniaUserControl9.Name = "evdaniaUserControl9";
            this.evdaniaUserControl9.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl9.ReferenzAlsCombobox = false;
            this.evdaniaUserControl9.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl9.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl9.StringAlsCombobox = false;
            this.evdaniaUserControl9.UseCompatibleTextRendering = false;
            // 
            // tcTest
            // 
            this.tcTest.Controls.Add(this.tabPage1);
            this.tcTest.Controls.Add(this.tabPage2);
            this.tcTest.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tcTest, "tcTest");
            this.tcTest.Name = "tcTest";
            this.tcTest.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.evdaniaPropertyPanel7);
            this.tabPage1.Controls.Add(this.evdaniaPropertyPanel1);
            this.tabPage1.Controls.Add(this.evdaniaPropertyPanel5);
            this.tabPage1.Controls.Add(this.evdaniaPropertyPanel4);
            this.tabPage1.Controls.Add(this.evdaniaPropertyPanel3);
            this.tabPage1.Controls.Add(this.evdaniaPropertyPanel2);
            this.tabPage1.Controls.Add(this.evdaniaUserControl12);
            this.tabPage1.Controls.Add(this.evdaniaUserControl5);
            this.tabPage1.Controls.Add(this.evdaniaUserControl7);
            this.tabPage1.Controls.Add(this.evdaniaUserControl10);
            this.tabPage1.Controls.Add(this.evdaniaUserControl3);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // evdaniaPropertyPanel7
            // 
            this.evdaniaPropertyPanel7.Controls.Add(this.evdaniaComboBox2);
            this.evdaniaPropertyPanel7.Controls.Add(this.evdaniaLabel_Name10);
            this.evdaniaPropertyPanel7.DataClass = "TestObjektDO";
            this.evdaniaPropertyPanel7.DataMember = "Kanalart";
            resources.ApplyResources(this.evdaniaPropertyPanel7, "evdaniaPropertyPanel7");
            this.evdaniaPropertyPanel7.FillComboWithChild = false;
            this.evdaniaPropertyPanel7.IstDateinameExport = false;
            this.evdaniaPropertyPanel7.IstDateinameImport = false;
            this.evdaniaPropertyPanel7.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel7.Isy_Nullable = true;
            this.evdaniaPropertyPanel7.Isy_TypeName = null;
            this.evdaniaPropertyPanel7.Isy_ValueMember = null;
            this.evdaniaPropertyPanel7.Name = "evdaniaPropertyPanel7";
            this.evdaniaPropertyPanel7.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel7.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel7.StringAlsCombobox = false;
            this.evdaniaPropertyPanel7.UseCompatibleTextRendering = false;
            // 
            // evdaniaComboBox2
            // 
            this.evdaniaComboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.evdaniaComboBox2, "evdaniaComboBox2");
            this.evdaniaComboBox2.Name = "evdaniaComboBox2";
            this.evdaniaComboBox2.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name10
            // 
            resources.ApplyResources(this.evdaniaLabel_Name10, "evdaniaLabel_Name10");
            this.evdaniaLabel_Name10.DataClass = null;
            this.evdaniaLabel_Name10.DataMember = null;
            this.evdaniaLabel_Name10.Name = "evdaniaLabel_Name10";
            this.evdaniaLabel_Name10.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel1
            // 
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaLabel_Name1);
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaComboBox1);
            this.evdaniaPropertyPanel1.DataClass = "TestObjektDO";
            this.evdaniaPropertyPanel1.DataMember = "Kanalart";
            resources.ApplyResources(this.evdaniaPropertyPanel1, "evdaniaPropertyPanel1");
            this.evdaniaPropertyPanel1.FillComboWithChild = false;
            this.evdaniaPropertyPanel1.IstDateinameExport = false;
            this.evdaniaPropertyPanel1.IstDateinameImport = false;
            this.evdaniaPropertyPanel1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel1.Isy_Nullable = true;
            this.evdaniaPropertyPanel1.Isy_TypeName = null;
            this.evdaniaPropertyPanel1.Isy_ValueMember = null;
            this.evdaniaPropertyPanel1.Name = "evdaniaPropertyPanel1";
            this.evdaniaPropertyPanel1.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel1.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel1.StringAlsCombobox = false;
            this.evdaniaPropertyPanel1.UseCompatibleTextRendering = false;
            // 
            // evdaniaLabel_Name1
            // 
            resources.ApplyResources(this.evdaniaLabel_Name1, "evdaniaLabel_Name1");
            this.evdaniaLabel_Name1.DataMember = null;
            this.evdaniaLabel_Name1.Name = "evdaniaLabel_Name1";
            this.evdaniaLabel_Name1.NameEvdaniaComponent = null;
            // 
            // evdaniaComboBox1
            // 
            this.evdaniaComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.evdaniaComboBox1, "evdaniaComboBox1");
            this.evdaniaComboBox1.Name = "evdaniaComboBox1";
            this.evdaniaComboBox1.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel5
            // 
            this.evdaniaPropertyPanel5.Controls.Add(this.evdaniaTextBox9);
            this.evdaniaPropertyPanel5.Controls.Add(this.evdaniaLabel_Unit2);
            this.evdaniaPropertyPanel5.Controls.Add(this.evdaniaLabel_Name5);
            this.evdaniaPropertyPanel5.DataClass = "TestObjektDO";
            this.evdaniaPropertyPanel5.DataMember = "Y_Koordinate";
            resources.ApplyResources(this.evdaniaPropertyPanel5, "evdaniaPropertyPanel5");
            this.evdaniaPropertyPanel5.FillComboWithChild = false;
            this.evdaniaPropertyPanel5.IstDateinameExport = false;
            this.evdaniaPropertyPanel5.IstDateinameImport = false;
            this.evdaniaPropertyPanel5.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel5.Isy_Nullable = true;
            this.evdaniaPropertyPanel5.Isy_TypeName = null;
            this.evdaniaPropertyPanel5.Isy_ValueMember = null;
            this.evdaniaPropertyPanel5.Name = "evdaniaPropertyPanel5";
            this.evdaniaPropertyPanel5.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel5.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel5.StringAlsCombobox = false;
            this.evdaniaPropertyPanel5.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox9
            // 
            resources.ApplyResources(this.evdaniaTextBox9, "evdaniaTextBox9");
            this.evdaniaTextBox9.Name = "evdaniaTextBox9";
            this.evdaniaTextBox9.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit2
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit2, "evdaniaLabel_Unit2");
            this.evdaniaLabel_Unit2.DataMember = null;
            this.evdaniaLabel_Unit2.Name = "evdaniaLabel_Unit2";
            this.evdaniaLabel_Unit2.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name5
            // 
            resources.ApplyResources(this.evdaniaLabel_Name5, "evdaniaLabel_Name5");
            this.evdaniaLabel_Name5.DataMember = null;
            this.evdaniaLabel_Name5.Name = "evdaniaLabel_Name5";
            this.evdaniaLabel_Name5.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel4
            // 
            this.evdaniaPropertyPanel4.Controls.Add(this.evdaniaTextBox8);
            this.evdaniaPropertyPanel4.Controls.Add(this.Unit1);
            this.evdaniaPropertyPanel4.Controls.Add(this.evdaniaLabel_Name4);
            this.evdaniaPropertyPanel4.DataClass = "TestObjektDO";
            this.evdaniaPropertyPanel4.DataMember = "X_Koordinate";
            resources.ApplyResources(this.evdaniaPropertyPanel4, "evdaniaPropertyPanel4");
            this.evdaniaPropertyPanel4.FillComboWithChild = false;
            this.evdaniaPropertyPanel4.IstDateinameExport = false;
            this.evdaniaPropertyPanel4.IstDateinameImport = false;
            this.evdaniaPropertyPanel4.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel4.Isy_Nullable = true;
            this.evdaniaPropertyPanel4.Isy_TypeName = null;
            this.evdaniaPropertyPanel4.Isy_ValueMember = null;
            this.evdaniaPropertyPanel4.Name = "evdaniaPropertyPanel4";
            this.evdaniaPropertyPanel4.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel4.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel4.StringAlsCombobox = false;
            this.evdaniaPropertyPanel4.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox8
            // 
            resources.ApplyResources(this.evdaniaTextBox8, "evdaniaTextBox8");
            this.evdaniaTextBox8.Name = "evdaniaTextBox8";
            this.evdaniaTextBox8.NameEvdaniaComponent = null;
            // 
            // Unit1
            // 
            resources.ApplyResources(this.Unit1, "Unit1");
            this.Unit1.DataMember = null;
            this.Unit1.Name = "Unit1";
            this.Unit1.NameEvdaniaComponent = null;
            this.Unit1.Click += new System.EventHandler(this.Unit1_Click);
            // 
            // evdaniaLabel_Name4
            // 
            resources.ApplyResources(this.evdaniaLabel_Name4, "evdaniaLabel_Name4");
            this.evdaniaLabel_Name4.DataMember = null;
            this.evdaniaLabel_Name4.Name = "evdaniaLabel_Name4";
            this.evdaniaLabel_Name4.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel3
            // 
            this.evdaniaPropertyPanel3.Controls.Add(this.evdaniaCheckBox2);
            this.evdaniaPropertyPanel3.Controls.Add(this.evdaniaLabel_Name3);
            this.evdaniaPropertyPanel3.DataClass = "TestObjektDO";
            this.evdaniaPropertyPanel3.DataMember = "Schalter";
            resources.ApplyResources(this.evdaniaPropertyPanel3, "evdaniaPropertyPanel3");
            this.evdaniaPropertyPanel3.FillComboWithChild = false;
            this.evdaniaPropertyPanel3.IstDateinameExport = false;
            this.evdaniaPropertyPanel3.IstDateinameImport = false;
            this.evdaniaPropertyPanel3.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel3.Isy_Nullable = true;
            this.evdaniaPropertyPanel3.Isy_TypeName = null;
            this.evdaniaPropertyPanel3.Isy_ValueMember = null;
            this.evdaniaPropertyPanel3.Name = "evdaniaPropertyPanel3";
            this.evdaniaPropertyPanel3.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel3.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel3.StringAlsCombobox = false;
            this.evdaniaPropertyPanel3.UseCompatibleTextRendering = false;
            // 
            // evdaniaCheckBox2
            // 
            resources.ApplyResources(this.evdaniaCheckBox2, "evdaniaCheckBox2");
            this.evdaniaCheckBox2.Name = "evdaniaCheckBox2";
            this.evdaniaCheckBox2.NameEvdaniaComponent = null;
            this.evdaniaCheckBox2.UseVisualStyleBackColor = true;
            // 
            // evdaniaLabel_Name3
            // 
            resources.ApplyResources(this.evdaniaLabel_Name3, "evdaniaLabel_Name3");
            this.evdaniaLabel_Name3.DataMember = null;
            this.evdaniaLabel_Name3.Name = "evdaniaLabel_Name3";
            this.evdaniaLabel_Name3.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel2
            // 
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaTextBox7);
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaLabel_Name2);
            this.evdaniaPropertyPanel2.DataClass = "TestObjektDO";
            this.evdaniaPropertyPanel2.DataMember = "PropertyString1";
            resources.ApplyResources(this.evdaniaPropertyPanel2, "evdaniaPropertyPanel2");
            this.evdaniaPropertyPanel2.FillComboWithChild = false;
            this.evdaniaPropertyPanel2.IstDateinameExport = false;
            this.evdaniaPropertyPanel2.IstDateinameImport = false;
            this.evdaniaPropertyPanel2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel2.Isy_Nullable = true;
            this.evdaniaPropertyPanel2.Isy_TypeName = null;
            this.evdaniaPropertyPanel2.Isy_ValueMember = null;
            this.evdaniaPropertyPanel2.Name = "evdaniaPropertyPanel2";
            this.evdaniaPropertyPanel2.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel2.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel2.StringAlsCombobox = false;
            this.evdaniaPropertyPanel2.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox7
            // 
            resources.ApplyResources(this.evdaniaTextBox7, "evdaniaTextBox7");
            this.evdaniaTextBox7.Name = "evdaniaTextBox7";
            this.evdaniaTextBox7.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name2
            // 
            resources.ApplyResources(this.evdaniaLabel_Name2, "evdaniaLabel_Name2");
            this.evdaniaLabel_Name2.DataMember = null;
            this.evdaniaLabel_Name2.Name = "evdaniaLabel_Name2";
            this.evdaniaLabel_Name2.NameEvdaniaComponent = null;
            // 
            // evdaniaUserControl12
            // 
            this.evdaniaUserControl12.ControlPosition = 95;
            this.evdaniaUserControl12.DataClass = "TestObjektDO";
            this.evdaniaUserControl12.DataMember = "Kanalart";
            resources.ApplyResources(this.evdaniaUserControl12, "evdaniaUserControl12");
            this.evdaniaUserControl12.DisplayNameLabel = "Kanalart";
            this.evdaniaUserControl12.FillComboWithChild = false;
            this.evdaniaUserControl12.GesamteBreite = false;
            this.evdaniaUserControl12.IndexDataControl = 1;
            this.evdaniaUserControl12.IstDateinameExport = false;
            this.evdaniaUserControl12.IstDateinameImport = false;
            this.evdaniaUserControl12.IstVerzeichnis = false;
            this.evdaniaUserControl12.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl12.Isy_Nullable = true;
            this.evdaniaUserControl12.Isy_TypeName = null;
            this.evdaniaUserControl12.Isy_ValueMember = null;
            this.evdaniaUserControl12.KeineEinheit = false;
            this.evdaniaUserControl12.Multiline = false;
            this.evdaniaUserControl12.Name = "evdaniaUserControl12";
            this.evdaniaUserControl12.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl12.ReferenzAlsCombobox = false;
            this.evdaniaUserControl12.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl12.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl12.StringAlsCombobox = false;
            this.evdaniaUserControl12.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl7
            // 
            resources.ApplyResources(this.evdaniaUserControl7, "evdaniaUserControl7");
            this.evdaniaUserControl7.DataClass = "TestObjektDO";
            this.evdaniaUserControl7.DataMember = "X_Koordinate";
            this.evdaniaUserControl7.DisplayNameLabel = "X-Koordinate";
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
            // evdaniaUserControl10
            // 
            this.evdaniaUserControl10.DataClass = "TestObjektDO";
            this.evdaniaUserControl10.DataMember = "Y_Koordinate";
            resources.ApplyResources(this.evdaniaUserControl10, "evdaniaUserControl10");
            this.evdaniaUserControl10.DisplayNameLabel = "Y-Koordinate";
            this.evdaniaUserControl10.FillComboWithChild = false;
            this.evdaniaUserControl10.GesamteBreite = false;
            this.evdaniaUserControl10.IndexDataControl = 3;
            this.evdaniaUserControl10.IstDateinameExport = false;
            this.evdaniaUserControl10.IstDateinameImport = false;
            this.evdaniaUserControl10.IstVerzeichnis = false;
            this.evdaniaUserControl10.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl10.Isy_Nullable = true;
            this.evdaniaUserControl10.Isy_TypeName = null;
            this.evdaniaUserControl10.Isy_ValueMember = null;
            this.evdaniaUserControl10.KeineEinheit = false;
            this.evdaniaUserControl10.Multiline = false;
            this.evdaniaUserControl10.Name = "evdaniaUserControl10";
            this.evdaniaUserControl10.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl10.ReferenzAlsCombobox = false;
            this.evdaniaUserControl10.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl10.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl10.StringAlsCombobox = false;
            this.evdaniaUserControl10.UseCompatibleTextRendering = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.evdaniaUserControl6);
            this.tabPage2.Controls.Add(this.evdaniaUserControl4);
            this.tabPage2.Controls.Add(this.evdaniaUserControl8);
            this.tabPage2.Controls.Add(this.evdaniaUserControl1);
            this.tabPage2.Controls.Add(this.evdaniaUserControl2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // evdaniaUserControl6
            // 
            this.evdaniaUserControl6.DataClass = "TestObjektDO";
            this.evdaniaUserControl6.DataMember = "PropertyString2";
            resources.ApplyResources(this.evdaniaUserControl6, "evdaniaUserControl6");
            this.evdaniaUserControl6.DisplayNameLabel = "String 2";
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
            // evdaniaUserControl4
            // 
            this.evdaniaUserControl4.DataClass = "TestObjektDO";
            this.evdaniaUserControl4.DataMember = "PropertyInteger";
            resources.ApplyResources(this.evdaniaUserControl4, "evdaniaUserControl4");
            this.evdaniaUserControl4.DisplayNameLabel = "Int-Wert";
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
            // evdaniaUserControl8
            // 
            this.evdaniaUserControl8.DataClass = "TestObjektDO";
            this.evdaniaUserControl8.DataMember = "OptionalerSchalter";
            resources.ApplyResources(this.evdaniaUserControl8, "evdaniaUserControl8");
            this.evdaniaUserControl8.DisplayNameLabel = "Optionaler Schalter";
            this.evdaniaUserControl8.FillComboWithChild = false;
            this.evdaniaUserControl8.GesamteBreite = false;
            this.evdaniaUserControl8.IndexDataControl = 3;
            this.evdaniaUserControl8.IstDateinameExport = false;
            this.evdaniaUserControl8.IstDateinameImport = false;
            this.evdaniaUserControl8.IstVerzeichnis = false;
            this.evdaniaUserControl8.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl8.Isy_Nullable = true;
            this.evdaniaUserControl8.Isy_TypeName = null;
            this.evdaniaUserControl8.Isy_ValueMember = null;
            this.evdaniaUserControl8.KeineEinheit = false;
            this.evdaniaUserControl8.Multiline = false;
            this.evdaniaUserControl8.Name = "evdaniaUserControl8";
            this.evdaniaUserControl8.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl8.ReferenzAlsCombobox = false;
            this.evdaniaUserControl8.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl8.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl8.StringAlsCombobox = false;
            this.evdaniaUserControl8.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.DataClass = "TestObjektDO";
            this.evdaniaUserControl1.DataMember = "PropertyDouble1";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.DisplayNameLabel = "Ein langer Double 1";
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 3;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.IstVerzeichnis = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.DataClass = "TestObjektDO";
            this.evdaniaUserControl2.DataMember = "PropertyDouble2";
            resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
            this.evdaniaUserControl2.DisplayNameLabel = "Ein langer Double 2";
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
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.evdaniaTextBox10);
            this.tabPage3.Controls.Add(this.evdaniaLabel_Name6);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // evdaniaTextBox10
            // 
            resources.ApplyResources(this.evdaniaTextBox10, "evdaniaTextBox10");
            this.evdaniaTextBox10.Name = "evdaniaTextBox10";
            this.evdaniaTextBox10.NameEvdaniaComponent = "icPropertyDouble1";
            // 
            // evdaniaLabel_Name6
            // 
            resources.ApplyResources(this.evdaniaLabel_Name6, "evdaniaLabel_Name6");
            this.evdaniaLabel_Name6.DataClass = "TestObjektDO";
            this.evdaniaLabel_Name6.DataMember = "PropertyDouble1";
            this.evdaniaLabel_Name6.Name = "evdaniaLabel_Name6";
            this.evdaniaLabel_Name6.NameEvdaniaComponent = "icPropertyDouble1";
            this.evdaniaLabel_Name6.UseCompatibleTextRendering = true;
            // 
            // evdaniaTextBox3
            // 
            resources.ApplyResources(this.evdaniaTextBox3, "evdaniaTextBox3");
            this.evdaniaTextBox3.Name = "evdaniaTextBox3";
            this.evdaniaTextBox3.NameEvdaniaComponent = null;
            // 
            // evdaniaTextBox2
            // 
            resources.ApplyResources(this.evdaniaTextBox2, "evdaniaTextBox2");
            this.evdaniaTextBox2.Name = "evdaniaTextBox2";
            this.evdaniaTextBox2.NameEvdaniaComponent = null;
            // 
            // evdaniaCheckBox1
            // 
            resources.ApplyResources(this.evdaniaCheckBox1, "evdaniaCheckBox1");
            this.evdaniaCheckBox1.Name = "evdaniaCheckBox1";
            this.evdaniaCheckBox1.NameEvdaniaComponent = null;
            this.evdaniaCheckBox1.UseVisualStyleBackColor = true;
            // 
            // evdaniaTextBox1
            // 
            resources.ApplyResources(this.evdaniaTextBox1, "evdaniaTextBox1");
            this.evdaniaTextBox1.Name = "evdaniaTextBox1";
            this.evdaniaTextBox1.NameEvdaniaComponent = null;
            // 
            // evdaniaUserControl11
            // 
            this.evdaniaUserControl11.DataClass = "TestObjektDO";
            this.evdaniaUserControl11.DataMember = "Kommentar";
            resources.ApplyResources(this.evdaniaUserControl11, "evdaniaUserControl11");
            this.evdaniaUserControl11.DisplayNameLabel = "Kommentar";
            this.evdaniaUserControl11.FillComboWithChild = false;
            this.evdaniaUserControl11.GesamteBreite = false;
            this.evdaniaUserControl11.IndexDataControl = 2;
            this.evdaniaUserControl11.IstDateinameExport = false;
            this.evdaniaUserControl11.IstDateinameImport = false;
            this.evdaniaUserControl11.IstVerzeichnis = false;
            this.evdaniaUserControl11.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl11.Isy_Nullable = true;
            this.evdaniaUserControl11.Isy_TypeName = null;
            this.evdaniaUserControl11.Isy_ValueMember = null;
            this.evdaniaUserControl11.KeineEinheit = false;
            this.evdaniaUserControl11.Multiline = false;
            this.evdaniaUserControl11.Name = "evdaniaUserControl11";
            this.evdaniaUserControl11.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl11.ReferenzAlsCombobox = false;
            this.evdaniaUserControl11.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl11.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl11.StringAlsCombobox = false;
            this.evdaniaUserControl11.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox4
            // 
            resources.ApplyResources(this.evdaniaTextBox4, "evdaniaTextBox4");
            this.evdaniaTextBox4.Name = "evdaniaTextBox4";
            this.evdaniaTextBox4.NameEvdaniaComponent = null;
            // 
            // evdaniaTextBox5
            // 
            resources.ApplyResources(this.evdaniaTextBox5, "evdaniaTextBox5");
            this.evdaniaTextBox5.Name = "evdaniaTextBox5";
            this.evdaniaTextBox5.NameEvdaniaComponent = null;
            // 
            // evdaniaTextBox6
            // 
            resources.ApplyResources(this.evdaniaTextBox6, "evdaniaTextBox6");
            this.evdaniaTextBox6.Name = "evdaniaTextBox6";
            this.evdaniaTextBox6.NameEvdaniaComponent = null;
            // 
            // icPropertyDouble1
            // 
            this.icPropertyDouble1.BackColor = System.Drawing.Color.Empty;
            this.icPropertyDouble1.DataClass = "TestObjektDO";
            this.icPropertyDouble1.DataMember = "PropertyDouble1";
            resources.ApplyResources(this.icPropertyDouble1, "icPropertyDouble1");
            this.icPropertyDouble1.Enabled = true;
            this.icPropertyDouble1.FillComboWithChild = false;
            this.icPropertyDouble1.IstDateinameExport = false;
            this.icPropertyDouble1.IstDateinameImport = false;
            this.icPropertyDouble1.Isy_DisplayMember = "WertBedeutung";
            this.icPropertyDouble1.Isy_Nullable = true;
            this.icPropertyDouble1.Isy_TypeName = null;
            this.icPropertyDouble1.Isy_ValueMember = null;
            this.icPropertyDouble1.NameEvdaniaComponent = "icPropertyDouble1";
            this.icPropertyDouble1.RefCombo_EntityInListCondition = null;
            this.icPropertyDouble1.ReferenzAlsCombobox = false;
            this.icPropertyDouble1.ReferenzAlsComboboxNullable = false;
            this.icPropertyDouble1.StringAlsCombobox = false;
            this.icPropertyDouble1.UseCompatibleTextRendering = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.evdaniaUserControl11);
            this.Controls.Add(this.tcTest);
            this.Controls.Add(this.evdaniaUserControl9);
            this.Name = "FrmTestDialog";
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.evdaniaUserControl9, 0);
            this.Controls.SetChildIndex(this.tcTest, 0);
            this.Controls.SetChildIndex(this.evdaniaUserControl11, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tcTest.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.evdaniaPropertyPanel7.ResumeLayout(false);
            this.evdaniaPropertyPanel7.PerformLayout();
            this.evdaniaPropertyPanel1.ResumeLayout(false);
            this.evdaniaPropertyPanel1.PerformLayout();
            this.evdaniaPropertyPanel5.ResumeLayout(false);
            this.evdaniaPropertyPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox9)).EndInit();
            this.evdaniaPropertyPanel4.ResumeLayout(false);
            this.evdaniaPropertyPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox8)).EndInit();
            this.evdaniaPropertyPanel3.ResumeLayout(false);
            this.evdaniaPropertyPanel3.PerformLayout();
            this.evdaniaPropertyPanel2.ResumeLayout(false);
            this.evdaniaPropertyPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox7)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
