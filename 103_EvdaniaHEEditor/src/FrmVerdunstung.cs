/*
 * Provides an editor dialog for evaporation entities of type VerdunstungDO. On the parameter tab,
 * five controls are bound through verdunstungDOBindingSource to the entity's Typ,
 * Verdunstungshoehe, VerdunstungBeiRegen, Jahresgang and Tagesgang properties. A second tab shows
 * a reference grid of AbflussParameterDO entities. InitTyp enables the Jahresgang and Tagesgang
 * controls only for a non-constant Typ, and it is re-run when controls are enabled, when Typ
 * changes and when the data position moves.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Non-generic class that fixes the generic object dialog to VerdunstungDO; FrmVerdunstung
    /// derives from it.
    /// </summary>
    public class ObjectVerdunstungDO : FrmObjektdialog<VerdunstungDO>
    {
    }
    public class FrmVerdunstung : ObjectVerdunstungDO
    {
        private IContainer components;
        private UCNameKommentar ucNameKommentar1;
        private EvdaniaUserControl ucJahresgang;
        private BindingSource verdunstungDOBindingSource;
        private EvdaniaUserControl ucTagesgang;
        private EvdaniaUserControl ucTyp;
        private EvdaniaUserControl ucVerdBeiRegen;
        private EvdaniaUserControl ucVerdHoehe;
        private TabControl tabControl1;
        private TabPage tabParameter;
        private TabPage tabAbfluss;
        private EvdaniaRefGrid evdaniaRefGridAbflussparameter;
        /// <summary>
        /// Holds the last value passed to EnableUserControls, so that a position change does not
        /// run InitTyp, which can re-enable controls, while the dialog's controls are disabled.
        /// </summary>
        private bool userControlsEnabled = true;

        public FrmVerdunstung()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            base.Init();
            // The grid reads from the base dialog's bindingSource1, and the predicate keeps only
            // AbflussParameterDO entities.
            evdaniaRefGridAbflussparameter.Init(bindingSource1, delegate(BusinessEntity e) { return e is AbflussParameterDO; }, false, null);
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            userControlsEnabled = bEnable;

            if (bEnable)
                InitTyp();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == "Typ")
                InitTyp();
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            if (userControlsEnabled)
                InitTyp();
        }

        private void InitTyp()
        {
            VerdunstungDO verd = currentEntity as VerdunstungDO;
            if (verd != null)
            {
                // When Typ is Konstant, both controls are disabled; any other Typ enables both. A
                // null or non-VerdunstungDO current entity leaves them unchanged.
                ucJahresgang.Enabled = ucTagesgang.Enabled = verd.Typ != EVerdunstung.Konstant;
            }
        }

        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Evdania.HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.VerdunstungDefinieren);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmVerdunstung));
            ucNameKommentar1 = new UCNameKommentar();
            ucJahresgang = new EvdaniaUserControl();
            verdunstungDOBindingSource = new BindingSource(components);
            ucTagesgang = new EvdaniaUserControl();
            ucTyp = new EvdaniaUserControl();
            ucVerdBeiRegen = new EvdaniaUserControl();
            ucVerdHoehe = new EvdaniaUserControl();
            tabControl1 = new TabControl();
            tabParameter = new TabPage();
            tabAbfluss = new TabPage();
            evdaniaRefGridAbflussparameter = new EvdaniaRefGrid(components);
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)errorProvider1).BeginInit();
            ((ISupportInitialize)warningProvider).BeginInit();
            ((ISupportInitialize)verdunstungDOBindingSource).BeginInit();
            tabControl1.SuspendLayout();
            tabParameter.SuspendLayout();
            tabAbfluss.SuspendLayout();
            ((ISupportInitialize)evdaniaRefGridAbflussparameter).BeginInit();
            SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucJahresgang
            // 
            ucJahresgang.DataBindings.Add(new Binding("Tag", verdunstungDOBindingSource, "Jahresgang", true));
            ucJahresgang.DataMember = "Jahresgang";
            ucJahresgang.DisplayName = null;
            ucJahresgang.FillComboWithChild = false;
            ucJahresgang.GesamteBreite = false;
            ucJahresgang.IndexDataControl = 4;
            ucJahresgang.IstDateinameExport = false;
            ucJahresgang.IstDateinameImport = false;
            ucJahresgang.KeineEinheit = false;
            resources.ApplyResources(ucJahresgang, "ucJahresgang");
            ucJahresgang.Multiline = false;
            ucJahresgang.Name = "ucJahresgang";
            ucJahresgang.RefCombo_EntityInListCondition = null;
            ucJahresgang.ReferenzAlsCombobox = false;
            ucJahresgang.ScrollbarsBeiTextfeld = ScrollBars.None;
            // 
            // verdunstungDOBindingSource
            // 
            verdunstungDOBindingSource.DataSource = typeof(VerdunstungDO);
            // 
            // ucTagesgang
            // 
            ucTagesgang.DataBindings.Add(new Binding("Tag", verdunstungDOBindingSource, "Tagesgang", true));
            ucTagesgang.DataMember = "Tagesgang";
            ucTagesgang.DisplayName = null;
            ucTagesgang.FillComboWithChild = false;
            ucTagesgang.GesamteBreite = false;
            ucTagesgang.IndexDataControl = 4;
            ucTagesgang.IstDateinameExport = false;
            ucTagesgang.IstDateinameImport = false;
            ucTagesgang.KeineEinheit = false;
            resources.ApplyResources(ucTagesgang, "ucTagesgang");
            ucTagesgang.Multiline = false;
            ucTagesgang.Name = "ucTagesgang";
            ucTagesgang.RefCombo_EntityInListCondition = null;
            ucTagesgang.ReferenzAlsCombobox = false;
            ucTagesgang.ScrollbarsBeiTextfeld = ScrollBars.None;
            // 
            // ucTyp
            // 
            ucTyp.DataBindings.Add(new Binding("Tag", verdunstungDOBindingSource, "Typ", true));
            ucTyp.DataMember = "Typ";
            ucTyp.DisplayName = null;
            ucTyp.FillComboWithChild = false;
            ucTyp.GesamteBreite = false;
            ucTyp.IndexDataControl = 4;
            ucTyp.IstDateinameExport = false;
            ucTyp.IstDateinameImport = false;
            ucTyp.KeineEinheit = false;
            resources.ApplyResources(ucTyp, "ucTyp");
            ucTyp.Multiline = false;
            ucTyp.Name = "ucTyp";
            ucTyp.RefCombo_EntityInListCondition = null;
            ucTyp.ReferenzAlsCombobox = false;
            ucTyp.ScrollbarsBeiTextfeld = ScrollBars.None;
            // 
            // ucVerdBeiRegen
            // 
            ucVerdBeiRegen.DataBindings.Add(new Binding("Tag", verdunstungDOBindingSource, "VerdunstungBeiRegen", true));
            ucVerdBeiRegen.DataMember = "VerdunstungBeiRegen";
            ucVerdBeiRegen.DisplayName = null;
            ucVerdBeiRegen.FillComboWithChild = false;
            ucVerdBeiRegen.GesamteBreite = false;
            ucVerdBeiRegen.IndexDataControl = 4;
            ucVerdBeiRegen.IstDateinameExport = false;
            ucVerdBeiRegen.IstDateinameImport = false;
            ucVerdBeiRegen.KeineEinheit = false;
            resources.ApplyResources(ucVerdBeiRegen, "ucVerdBeiRegen");
            ucVerdBeiRegen.Multiline = false;
            ucVerdBeiRegen.Name = "ucVerdBeiRegen";
            ucVerdBeiRegen.RefCombo_EntityInListCondition = null;
            ucVerdBeiRegen.ReferenzAlsCombobox = false;
            ucVerdBeiRegen.ScrollbarsBeiTextfeld = ScrollBars.None;
            // 
            // ucVerdHoehe
            // 
            ucVerdHoehe.DataBindings.Add(new Binding("Tag", verdunstungDOBindingSource, "Verdunstungshoehe", true));
            ucVerdHoehe.DataMember = "Verdunstungshoehe";
            ucVerdHoehe.DisplayName = null;
            ucVerdHoehe.FillComboWithChild = false;
            ucVerdHoehe.GesamteBreite = false;
            ucVerdHoehe.IndexDataControl = 4;
            ucVerdHoehe.IstDateinameExport = false;
            ucVerdHoehe.IstDateinameImport = false;
            ucVerdHoehe.KeineEinheit = false;
            resources.ApplyResources(ucVerdHoehe, "ucVerdHoehe");
            ucVerdHoehe.Multiline = false;
            ucVerdHoehe.Name = "ucVerdHoehe";
            ucVerdHoehe.RefCombo_EntityInListCondition = null;
            ucVerdHoehe.ReferenzAlsCombobox = false;
            ucVerdHoehe.ScrollbarsBeiTextfeld = ScrollBars.None;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabParameter);
            tabControl1.Controls.Add(tabAbfluss);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // 
            // tabParameter
            // 
            tabParameter.Controls.Add(ucVerdHoehe);
            tabParameter.Controls.Add(ucJahresgang);
            tabParameter.Controls.Add(ucVerdBeiRegen);
            tabParameter.Controls.Add(ucTagesgang);
            tabParameter.Controls.Add(ucTyp);
            resources.ApplyResources(tabParameter, "tabParameter");
            tabParameter.Name = "tabParameter";
            tabParameter.UseVisualStyleBackColor = true;
            // 
            // tabAbfluss
            // 
            tabAbfluss.Controls.Add(evdaniaRefGridAbflussparameter);
            resources.ApplyResources(tabAbfluss, "tabAbfluss");
            tabAbfluss.Name = "tabAbfluss";
            tabAbfluss.UseVisualStyleBackColor = true;
            // 
            // evdaniaRefGridAbflussparameter
            // 
            resources.ApplyResources(evdaniaRefGridAbflussparameter, "evdaniaRefGridAbflussparameter");
            evdaniaRefGridAbflussparameter.CellTips = CellTipEnum.Anchored;
            evdaniaRefGridAbflussparameter.Images.Add((Image)resources.GetObject("evdaniaRefGridAbflussparameter.Images"));
            evdaniaRefGridAbflussparameter.Name = "evdaniaRefGridAbflussparameter";
            evdaniaRefGridAbflussparameter.PreviewInfo.Location = new Point(0, 0);
            evdaniaRefGridAbflussparameter.PreviewInfo.Size = new Size(0, 0);
            evdaniaRefGridAbflussparameter.PreviewInfo.ZoomFactor = 75D;
            evdaniaRefGridAbflussparameter.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("evdaniaRefGridAbflussparameter.PrintInfo.PageSettings");
            evdaniaRefGridAbflussparameter.PropBag = resources.GetString("evdaniaRefGridAbflussparameter.PropBag");
            // 
            // FrmVerdunstung
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Controls.Add(ucNameKommentar1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FrmVerdunstung";
            Controls.SetChildIndex(ucNameKommentar1, 0);
            Controls.SetChildIndex(tabControl1, 0);
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)errorProvider1).EndInit();
            ((ISupportInitialize)warningProvider).EndInit();
            ((ISupportInitialize)verdunstungDOBindingSource).EndInit();
            tabControl1.ResumeLayout(false);
            tabParameter.ResumeLayout(false);
            tabAbfluss.ResumeLayout(false);
            ((ISupportInitialize)evdaniaRefGridAbflussparameter).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
    /// <summary>
    /// Non-generic class that fixes the generic object dialog to WehrDO.
    /// </summary>
    public class ObjectWehrDO : FrmObjektdialog<WehrDO>
    {

    }
}
