/*
 * Edits a StrassenablaufDO through the generic FrmObjektdialog base, with bound user controls for
 * Anschlussschacht, Oberflaeche, Schluckvermoegen and Strasse plus a name/comment control. The
 * base supplies the current entity, binding and help hooks, and InitializeComponent builds the
 * layout. The button picks the shaft reference for the current entity, either through
 * CustomActions or through a helper dialog.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    public class FrmStrassenablauf : ObjectStrassenablaufDO
    {
        private IContainer components;
        private BindingSource evdaniaObjektDOBindingSource;
        private BindingSource evdaniaObjektDOBindingSource1;
        private BindingSource strasseDOBindingSource;
        private EvdaniaUserControl ucAnschlussschacht;
        private EvdaniaUserControl ucOberflaeche;
        private EvdaniaUserControl ucSchluckvermoegen;
        private EvdaniaUserControl ucStrasse;
        private UCNameKommentar ucNameKommentar1;
        private Button btnTakeSchacht;

        public FrmStrassenablauf()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            base.Init();
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
        }
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.StrassenablaufDefinieren);
        }

        /// <summary>
        /// This is an async void handler, so the catch block logs failures that would otherwise
        /// escape with no caller to observe them, including a failed cast or dialog error.
        /// </summary>
        private async void btnTakeSchacht_Click(object sender, EventArgs e)
        {
            try
            {
                Business.Framework.BusinessEntity entity = GetCurrentEntity();
                if (entity == null)
                {
                    return;
                }

                // With CustomActions present, the choice is deferred: the lambda writes the picked
                // KnotenDO into AnschlussschachtRef later, and the helper dialog is skipped.
                if (CustomActions is not null)
                {
                    var oberflaeche = (StrassenablaufDO)entity;
                    CustomActions.StartAssignment<KnotenDO>(schacht => oberflaeche.AnschlussschachtRef = schacht);
                    return;
                }

                await HelperClassDialog.SetSchachtRef(entity, "Anschlussschacht", this);
            }
            catch (Exception ex)
            {
                IO.Logger.Log.Message(ex);
            }


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) moves that control to the front in turn, so btnTakeSchacht, set
        /// last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmStrassenablauf));
            evdaniaObjektDOBindingSource = new BindingSource(components);
            evdaniaObjektDOBindingSource1 = new BindingSource(components);
            strasseDOBindingSource = new BindingSource(components);
            ucAnschlussschacht = new EvdaniaUserControl();
            ucOberflaeche = new EvdaniaUserControl();
            ucSchluckvermoegen = new EvdaniaUserControl();
            ucStrasse = new EvdaniaUserControl();
            ucNameKommentar1 = new UCNameKommentar();
            btnTakeSchacht = new Button();
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)errorProvider1).BeginInit();
            ((ISupportInitialize)warningProvider).BeginInit();
            ((ISupportInitialize)evdaniaObjektDOBindingSource).BeginInit();
            ((ISupportInitialize)evdaniaObjektDOBindingSource1).BeginInit();
            ((ISupportInitialize)strasseDOBindingSource).BeginInit();
            SuspendLayout();
            // 
            // evdaniaObjektDOBindingSource
            // 
            evdaniaObjektDOBindingSource.DataSource = typeof(EvdaniaObjektDO);
            // 
            // evdaniaObjektDOBindingSource1
            // 
            evdaniaObjektDOBindingSource1.DataSource = typeof(EvdaniaObjektDO);
            // 
            // strasseDOBindingSource
            // 
            strasseDOBindingSource.DataSource = typeof(StrasseDO);
            // 
            // ucAnschlussschacht
            // 
            ucAnschlussschacht.DataClass = "StrassenablaufDO";
            ucAnschlussschacht.DataMember = "Anschlussschacht";
            resources.ApplyResources(ucAnschlussschacht, "ucAnschlussschacht");
            ucAnschlussschacht.DisplayNameLabel = "Anschlussschacht";
            ucAnschlussschacht.FillComboWithChild = false;
            ucAnschlussschacht.GesamteBreite = false;
            ucAnschlussschacht.IndexDataControl = 4;
            ucAnschlussschacht.IstDateinameExport = false;
            ucAnschlussschacht.IstDateinameImport = false;
            ucAnschlussschacht.Isy_DisplayMember = "WertBedeutung";
            ucAnschlussschacht.Isy_Nullable = true;
            ucAnschlussschacht.Isy_TypeName = null;
            ucAnschlussschacht.Isy_ValueMember = null;
            ucAnschlussschacht.KeineEinheit = false;
            ucAnschlussschacht.Multiline = false;
            ucAnschlussschacht.Name = "ucAnschlussschacht";
            ucAnschlussschacht.RefCombo_EntityInListCondition = null;
            ucAnschlussschacht.ReferenzAlsCombobox = false;
            ucAnschlussschacht.ReferenzAlsComboboxNullable = false;
            ucAnschlussschacht.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucAnschlussschacht.StringAlsCombobox = false;
            ucAnschlussschacht.UseCompatibleTextRendering = false;
            // 
            // ucOberflaeche
            // 
            ucOberflaeche.DataClass = "StrassenablaufDO";
            ucOberflaeche.DataMember = "Oberflaeche";
            resources.ApplyResources(ucOberflaeche, "ucOberflaeche");
            ucOberflaeche.DisplayNameLabel = "Oberfläche";
            ucOberflaeche.FillComboWithChild = false;
            ucOberflaeche.GesamteBreite = false;
            ucOberflaeche.IndexDataControl = 4;
            ucOberflaeche.IstDateinameExport = false;
            ucOberflaeche.IstDateinameImport = false;
            ucOberflaeche.Isy_DisplayMember = "WertBedeutung";
            ucOberflaeche.Isy_Nullable = true;
            ucOberflaeche.Isy_TypeName = null;
            ucOberflaeche.Isy_ValueMember = null;
            ucOberflaeche.KeineEinheit = false;
            ucOberflaeche.Multiline = false;
            ucOberflaeche.Name = "ucOberflaeche";
            ucOberflaeche.RefCombo_EntityInListCondition = null;
            ucOberflaeche.ReferenzAlsCombobox = false;
            ucOberflaeche.ReferenzAlsComboboxNullable = false;
            ucOberflaeche.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucOberflaeche.StringAlsCombobox = false;
            ucOberflaeche.UseCompatibleTextRendering = false;
            // 
            // ucSchluckvermoegen
            // 
            ucSchluckvermoegen.DataClass = "StrassenablaufDO";
            ucSchluckvermoegen.DataMember = "Schluckvermoegen";
            resources.ApplyResources(ucSchluckvermoegen, "ucSchluckvermoegen");
            ucSchluckvermoegen.DisplayNameLabel = "Schluckvermögen";
            ucSchluckvermoegen.FillComboWithChild = false;
            ucSchluckvermoegen.GesamteBreite = false;
            ucSchluckvermoegen.IndexDataControl = 4;
            ucSchluckvermoegen.IstDateinameExport = false;
            ucSchluckvermoegen.IstDateinameImport = false;
            ucSchluckvermoegen.Isy_DisplayMember = "WertBedeutung";
            ucSchluckvermoegen.Isy_Nullable = true;
            ucSchluckvermoegen.Isy_TypeName = null;
            ucSchluckvermoegen.Isy_ValueMember = null;
            ucSchluckvermoegen.KeineEinheit = false;
            ucSchluckvermoegen.Multiline = false;
            ucSchluckvermoegen.Name = "ucSchluckvermoegen";
            ucSchluckvermoegen.RefCombo_EntityInListCondition = null;
            ucSchluckvermoegen.ReferenzAlsCombobox = false;
            ucSchluckvermoegen.ReferenzAlsComboboxNullable = false;
            ucSchluckvermoegen.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucSchluckvermoegen.StringAlsCombobox = false;
            ucSchluckvermoegen.UseCompatibleTextRendering = false;
            // 
            // ucStrasse
            // 
            ucStrasse.DataClass = "StrassenablaufDO";
            ucStrasse.DataMember = "Strasse";
            resources.ApplyResources(ucStrasse, "ucStrasse");
            ucStrasse.DisplayNameLabel = "Straße";
            ucStrasse.FillComboWithChild = true;
            ucStrasse.GesamteBreite = false;
            ucStrasse.IndexDataControl = 4;
            ucStrasse.IstDateinameExport = false;
            ucStrasse.IstDateinameImport = false;
            ucStrasse.Isy_DisplayMember = "WertBedeutung";
            ucStrasse.Isy_Nullable = true;
            ucStrasse.Isy_TypeName = null;
            ucStrasse.Isy_ValueMember = null;
            ucStrasse.KeineEinheit = false;
            ucStrasse.Multiline = false;
            ucStrasse.Name = "ucStrasse";
            ucStrasse.RefCombo_EntityInListCondition = null;
            ucStrasse.ReferenzAlsCombobox = true;
            ucStrasse.ReferenzAlsComboboxNullable = false;
            ucStrasse.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucStrasse.StringAlsCombobox = false;
            ucStrasse.UseCompatibleTextRendering = false;
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // btnTakeSchacht
            // 
            resources.ApplyResources(btnTakeSchacht, "btnTakeSchacht");
            btnTakeSchacht.Name = "btnTakeSchacht";
            btnTakeSchacht.Tag = "DoSetEnable";
            toolTip1.SetToolTip(btnTakeSchacht, resources.GetString("btnTakeSchacht.ToolTip"));
            btnTakeSchacht.UseVisualStyleBackColor = true;
            btnTakeSchacht.Click += new EventHandler(btnTakeSchacht_Click);
            // 
            // FrmStrassenablauf
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(btnTakeSchacht);
            Controls.Add(ucNameKommentar1);
            Controls.Add(ucStrasse);
            Controls.Add(ucSchluckvermoegen);
            Controls.Add(ucOberflaeche);
            Controls.Add(ucAnschlussschacht);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FrmStrassenablauf";
            Controls.SetChildIndex(ucAnschlussschacht, 0);
            Controls.SetChildIndex(ucOberflaeche, 0);
            Controls.SetChildIndex(ucSchluckvermoegen, 0);
            Controls.SetChildIndex(ucStrasse, 0);
            Controls.SetChildIndex(ucNameKommentar1, 0);
            Controls.SetChildIndex(btnTakeSchacht, 0);
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)errorProvider1).EndInit();
            ((ISupportInitialize)warningProvider).EndInit();
            ((ISupportInitialize)evdaniaObjektDOBindingSource).EndInit();
            ((ISupportInitialize)evdaniaObjektDOBindingSource1).EndInit();
            ((ISupportInitialize)strasseDOBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
    /// <summary>
    /// Fixes the base dialog's generic argument to StrassenablaufDO, so FrmStrassenablauf can
    /// derive from a non-generic type.
    /// </summary>
    public class ObjectStrassenablaufDO : FrmObjektdialog<StrassenablaufDO>
    {
        public ObjectStrassenablaufDO()
        {
        }
    }
}
