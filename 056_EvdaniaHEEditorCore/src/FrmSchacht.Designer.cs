using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public class FrmSchacht : ObjectSchachtDO
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLage;
        private Evdania.Gui.Forms.EvdaniaUserControl txtGelaendehoehe;
        private Evdania.Gui.Forms.EvdaniaUserControl txtSohlhoehe;
        private System.Windows.Forms.TabPage tabBautechnik;
        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl txtDeckelhoehe;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl6;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl5;
        private UCAngeschlosseneKanten ucKantenOben;
        private UCAngeschlosseneKanten ucKantenUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKanalart;
        private Evdania.Gui.Forms.EvdaniaUserControl ucUeberstauflaeche;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDruckdichterDeckel;
        private System.Windows.Forms.TabPage tabHydZustand;
        private UCXYKoordinate ucxyKoordinate1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucOberflaeche;
        private UCSchachtLangzeitExt ucSchachtLangzeitExt1;
        private System.Windows.Forms.Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDurchmesser;
        private System.Windows.Forms.Button btnInterpolateGelaendehoehe;
        private System.Windows.Forms.Button btnHaltungen;
        private System.Windows.Forms.TabPage tabAussengebiet;
        private UCListeAngeschlAussengebiete ucListeAngeschlAussengebiete1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGesamtflaeche;
        private System.Windows.Forms.Button btnGHUndDHAusDEM;
        private System.Windows.Forms.TabPage tabZusatztext;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel ucSonderschacht;
        private Evdania.Gui.Forms.EvdaniaCheckBox chkSonderschacht;
        private Evdania.Gui.Forms.EvdaniaLabel_Name lblNameSonderschacht;
        private System.Windows.Forms.TabPage tabBehandlung;
        private UCBehandlung ucBehandlung;

        // tab for 2D network elements
        private System.Windows.Forms.TabPage tab2D;
        private UC2DKnotenKopplung uc2DKnotenKopplung;
        private UCZusatztext ucZusatztext1;

        #region Konstruktor und Dispose

        public FrmSchacht()
        {
            InitializeComponent();
        }

        #endregion Konstruktor und Dispose

        #region Methodenaufrufe für Controls

        #region von ObjektDialog überschrieben

        protected override void Init()
        {
            _EntityPendingChangedEventHandling = netzansichtOwner?.GetEntityPendingChangedEventHandling<SchachtDO>();

            base.Init();

            this.ucListeAngeschlAussengebiete1.Init(this.currentEntity as SchachtDO, ExtranSystem, bindingSource1);
            this.ucZugeordneteGruppen1.Init(bindingSource1);
            this.ucBehandlung.Init(this.bindingSource1);
            this.uc2DKnotenKopplung.Init(this.bindingSource1);

            this.btnInterpolateGelaendehoehe.Visible = EditorManager.Manager.IsAcad;
            this.btnGHUndDHAusDEM.Visible = EditorManager.Manager.IsAcad;
            this.btnHaltungen.Visible = EditorManager.Manager.IsAcad;
            if (!EditorManager.Manager.IsFogPro)
            {
                tabControl1.TabPages.Remove(this.tab2D);
            }
        }

        protected override void FrmObjektdialog_Load(object sender, System.EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);

            if (base.Modal)
            {
                this.ucxyKoordinate1.DisableSetButton();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            this.InitDruckdichterDeckel();

            if (this.currentEntity == null)
                return;

            this.ucListeAngeschlAussengebiete1.EntityChanged(this.currentEntity as SchachtDO);
            this.ucZugeordneteGruppen1.DataSourcePositionChanged();

            ucBehandlung.DataSourcePositionChanged();
            uc2DKnotenKopplung.DataSourcePositionChanged();
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            if (bEnable)
            {
                this.InitDruckdichterDeckel();
                this.InitKopplung();
            }
        }

        protected override void OnEntityPropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == "DruckdichterDeckel" ||
                e.PropertyName == "Planungsstatus")
            {
                this.InitDruckdichterDeckel();
            }

            this.ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        private void InitDruckdichterDeckel()
        {
            if (this.currentEntity != null)
            {
                SchachtDO schacht = this.currentEntity as SchachtDO;
                this.ucUeberstauflaeche.Enabled = !schacht.DruckdichterDeckel;
                this.ucDruckdichterDeckel.Enabled = schacht.Planungsstatus != Evdania.Extran.Simulation.EPlanungsstatus.DependentStatus;
            }
        }

        private void InitKopplung()
        {
            uc2DKnotenKopplung.UpdateEnabledState();
        }

        protected override void ShowExtension(string name, bool OnOff)
        {
            if (name == "SchachtLangzeitExt")
            {
                if (OnOff)
                {
                    if (!tabControl1.TabPages.Contains(this.tabHydZustand))
                    {
                        this.tabControl1.TabPages.Add(this.tabHydZustand);
                    }
                }
                else
                {
                    this.tabControl1.TabPages.Remove(this.tabHydZustand);
                }
            }

            base.ShowExtension(name, OnOff);
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SchaechteDefinieren);
        }

        #endregion von ObjektDialog überschrieben

        #region Toolstripbuttons

        private void btnInterpolateGelaendehoehe_Click(object sender, System.EventArgs e)
        {
            if (!(netzansichtOwner is IGipsManager gipsManager))
                return;

            this.SendToBack();
            gipsManager.DoGelaendehoehenInterpolation(GetCurrentEntity() as KnotenDO);
            this.BringToFront();
        }

        private void btnHaltungen_Click(object sender, System.EventArgs e)
        {
            if (this.currentEntity is SchachtDO)
            {
                ((SchachtDO)this.currentEntity).HaltungssohlenAnpassen();
            }
        }

        private void btnGHUndDHAusDEM_Click(object sender, System.EventArgs e)
        {
            using (new ResourceSwitcherGips())
            {
                if (!(netzansichtOwner is IGipsManager gipsManager))
                    return;

                KnotenDO knoten = GetCurrentEntity() as KnotenDO;
                if (knoten == null)
                    return;
                if (!knoten.XKoordinate.HasValue || !knoten.YKoordinate.HasValue)
                    return;

                double? z = gipsManager.GetDHAndDHFromDEM(knoten);
                if (z != null)
                {
                    knoten.Gelaendehoehe = z.Value;
                    if (z != null && knoten is SchachtDO)
                        ((SchachtDO)knoten).Deckelhoehe = z.Value;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.FrmKnotenKeineDEMHoehendaten);
                }
            }
        }

        #endregion Toolstripbuttons

        #endregion Methodenaufrufe für Controls

        #region Windows Form-Designer-generierter Code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!tabControl1.TabPages.Contains(this.tabHydZustand))
                {
                    this.tabHydZustand.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchacht));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLage = new System.Windows.Forms.TabPage();
            this.btnGHUndDHAusDEM = new System.Windows.Forms.Button();
            this.btnHaltungen = new System.Windows.Forms.Button();
            this.btnInterpolateGelaendehoehe = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            this.ucxyKoordinate1 = new UCXYKoordinate();
            this.evdaniaUserControl6 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl5 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKantenOben = new UCAngeschlosseneKanten();
            this.ucKantenUnten = new UCAngeschlosseneKanten();
            this.txtDeckelhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtGelaendehoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtSohlhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabBautechnik = new System.Windows.Forms.TabPage();
            this.ucSonderschacht = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.chkSonderschacht = new Evdania.Gui.Forms.EvdaniaCheckBox();
            this.lblNameSonderschacht = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.ucDurchmesser = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucOberflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUeberstauflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDruckdichterDeckel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKanalart = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabHydZustand = new System.Windows.Forms.TabPage();
            this.ucSchachtLangzeitExt1 = new UCSchachtLangzeitExt();
            this.tabBehandlung = new System.Windows.Forms.TabPage();
            this.ucBehandlung = new Evdania.HE_Editor.Core.UCBehandlung();
            this.tabAussengebiet = new System.Windows.Forms.TabPage();
            this.ucGesamtflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucListeAngeschlAussengebiete1 = new UCListeAngeschlAussengebiete();
            this.tabZusatztext = new System.Windows.Forms.TabPage();
            this.ucZusatztext1 = new UCZusatztext();
            this.tab2D = new System.Windows.Forms.TabPage();
            this.uc2DKnotenKopplung = new Evdania.HE_Editor.Core.UC2DKnotenKopplung();
            this.ucNameKommentar1 = new UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabLage.SuspendLayout();
            this.tabBautechnik.SuspendLayout();
            this.ucSonderschacht.SuspendLayout();
            this.tabHydZustand.SuspendLayout();
            this.tabBehandlung.SuspendLayout();
            this.tabAussengebiet.SuspendLayout();
            this.tabZusatztext.SuspendLayout();
            this.tab2D.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.tabControl1.Controls.Add(this.tabLage);
            this.tabControl1.Controls.Add(this.tabBautechnik);
            this.tabControl1.Controls.Add(this.tabHydZustand);
            this.tabControl1.Controls.Add(this.tabBehandlung);
            this.tabControl1.Controls.Add(this.tabAussengebiet);
            this.tabControl1.Controls.Add(this.tabZusatztext);
            this.tabControl1.Controls.Add(this.tab2D);
            this.warningProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment1"))));
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            //
            // tabLage
            //
            this.tabLage.Controls.Add(this.btnGHUndDHAusDEM);
            this.tabLage.Controls.Add(this.btnHaltungen);
            this.tabLage.Controls.Add(this.btnInterpolateGelaendehoehe);
            this.tabLage.Controls.Add(this.label1);
            this.tabLage.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabLage.Controls.Add(this.ucxyKoordinate1);
            this.tabLage.Controls.Add(this.evdaniaUserControl6);
            this.tabLage.Controls.Add(this.evdaniaUserControl5);
            this.tabLage.Controls.Add(this.ucKantenOben);
            this.tabLage.Controls.Add(this.ucKantenUnten);
            this.tabLage.Controls.Add(this.txtDeckelhoehe);
            this.tabLage.Controls.Add(this.txtGelaendehoehe);
            this.tabLage.Controls.Add(this.txtSohlhoehe);
            this.warningProvider.SetIconAlignment(this.tabLage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabLage.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.tabLage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabLage.IconAlignment1"))));
            resources.ApplyResources(this.tabLage, "tabLage");
            this.tabLage.Name = "tabLage";
            this.tabLage.UseVisualStyleBackColor = true;
            //
            // btnGHUndDHAusDEM
            //
            resources.ApplyResources(this.btnGHUndDHAusDEM, "btnGHUndDHAusDEM");
            this.warningProvider.SetIconAlignment(this.btnGHUndDHAusDEM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnGHUndDHAusDEM.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.btnGHUndDHAusDEM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnGHUndDHAusDEM.IconAlignment1"))));
            this.btnGHUndDHAusDEM.Name = "btnGHUndDHAusDEM";
            this.toolTip1.SetToolTip(this.btnGHUndDHAusDEM, resources.GetString("btnGHUndDHAusDEM.ToolTip"));
            this.btnGHUndDHAusDEM.UseVisualStyleBackColor = true;
            this.btnGHUndDHAusDEM.Click += new System.EventHandler(this.btnGHUndDHAusDEM_Click);
            //
            // btnHaltungen
            //
            resources.ApplyResources(this.btnHaltungen, "btnHaltungen");
            this.warningProvider.SetIconAlignment(this.btnHaltungen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHaltungen.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.btnHaltungen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHaltungen.IconAlignment1"))));
            this.btnHaltungen.Name = "btnHaltungen";
            this.toolTip1.SetToolTip(this.btnHaltungen, resources.GetString("btnHaltungen.ToolTip"));
            this.btnHaltungen.UseVisualStyleBackColor = true;
            this.btnHaltungen.Click += new System.EventHandler(this.btnHaltungen_Click);
            //
            // btnInterpolateGelaendehoehe
            //
            this.warningProvider.SetIconAlignment(this.btnInterpolateGelaendehoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnInterpolateGelaendehoehe.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.btnInterpolateGelaendehoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnInterpolateGelaendehoehe.IconAlignment1"))));
            this.btnInterpolateGelaendehoehe.Image = global::Evdania.HE_Editor.Core.Properties.Resources.schachthoeheninterpolation;
            resources.ApplyResources(this.btnInterpolateGelaendehoehe, "btnInterpolateGelaendehoehe");
            this.btnInterpolateGelaendehoehe.Name = "btnInterpolateGelaendehoehe";
            this.toolTip1.SetToolTip(this.btnInterpolateGelaendehoehe, resources.GetString("btnInterpolateGelaendehoehe.ToolTip"));
            this.btnInterpolateGelaendehoehe.UseVisualStyleBackColor = true;
            this.btnInterpolateGelaendehoehe.Click += new System.EventHandler(this.btnInterpolateGelaendehoehe_Click);
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.warningProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment1"))));
            this.label1.Name = "label1";
            //
            // ucZugeordneteGruppen1
            //
            this.ucZugeordneteGruppen1.CustomActions = null;
            this.ucZugeordneteGruppen1.DialogIsClosed = false;
            this.errorProvider1.SetIconAlignment(this.ucZugeordneteGruppen1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucZugeordneteGruppen1.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucZugeordneteGruppen1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucZugeordneteGruppen1.IconAlignment1"))));
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            //
            // ucxyKoordinate1
            //
            this.errorProvider1.SetIconAlignment(this.ucxyKoordinate1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucxyKoordinate1.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucxyKoordinate1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucxyKoordinate1.IconAlignment1"))));
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            //
            // evdaniaUserControl6
            //
            this.evdaniaUserControl6.ControlPosition = 93;
            this.evdaniaUserControl6.DataClass = "SchachtDO";
            this.evdaniaUserControl6.DataMember = "Strasse";
            resources.ApplyResources(this.evdaniaUserControl6, "evdaniaUserControl6");
            this.evdaniaUserControl6.DisplayNameLabel = "Straße";
            this.evdaniaUserControl6.FillComboWithChild = false;
            this.evdaniaUserControl6.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.evdaniaUserControl6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("evdaniaUserControl6.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.evdaniaUserControl6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("evdaniaUserControl6.IconAlignment1"))));
            this.evdaniaUserControl6.IndexDataControl = 1;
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
            this.evdaniaUserControl6.ReferenzAlsCombobox = true;
            this.evdaniaUserControl6.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl6.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl6.StringAlsCombobox = false;
            this.evdaniaUserControl6.UseCompatibleTextRendering = false;
            //
            // evdaniaUserControl5
            //            
            this.evdaniaUserControl5.DataClass = "SchachtDO";
            this.evdaniaUserControl5.DataMember = "Art";
            resources.ApplyResources(this.evdaniaUserControl5, "evdaniaUserControl5");
            this.evdaniaUserControl5.DisplayNameLabel = "Position im Netz";
            this.evdaniaUserControl5.FillComboWithChild = false;
            this.evdaniaUserControl5.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.evdaniaUserControl5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("evdaniaUserControl5.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.evdaniaUserControl5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("evdaniaUserControl5.IconAlignment1"))));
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
            // ucKantenOben
            //
            this.warningProvider.SetIconAlignment(this.ucKantenOben, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucKantenOben.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.ucKantenOben, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucKantenOben.IconAlignment1"))));
            resources.ApplyResources(this.ucKantenOben, "ucKantenOben");
            this.ucKantenOben.Name = "ucKantenOben";
            this.ucKantenOben.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Oben;
            //
            // ucKantenUnten
            //
            this.warningProvider.SetIconAlignment(this.ucKantenUnten, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucKantenUnten.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.ucKantenUnten, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucKantenUnten.IconAlignment1"))));
            resources.ApplyResources(this.ucKantenUnten, "ucKantenUnten");
            this.ucKantenUnten.Name = "ucKantenUnten";
            this.ucKantenUnten.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Unten;
            //
            // txtDeckelhoehe
            //
            this.txtDeckelhoehe.DataMember = "Deckelhoehe0";
            resources.ApplyResources(this.txtDeckelhoehe, "txtDeckelhoehe");
            this.txtDeckelhoehe.DisplayNameLabel = "Deckelhoehe0";
            this.txtDeckelhoehe.FillComboWithChild = false;
            this.txtDeckelhoehe.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.txtDeckelhoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDeckelhoehe.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.txtDeckelhoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDeckelhoehe.IconAlignment1"))));
            this.txtDeckelhoehe.IndexDataControl = 3;
            this.txtDeckelhoehe.IstDateinameExport = false;
            this.txtDeckelhoehe.IstDateinameImport = false;
            this.txtDeckelhoehe.IstVerzeichnis = false;
            this.txtDeckelhoehe.Isy_DisplayMember = "WertBedeutung";
            this.txtDeckelhoehe.Isy_Nullable = true;
            this.txtDeckelhoehe.Isy_TypeName = null;
            this.txtDeckelhoehe.Isy_ValueMember = null;
            this.txtDeckelhoehe.KeineEinheit = false;
            this.txtDeckelhoehe.Multiline = false;
            this.txtDeckelhoehe.Name = "txtDeckelhoehe";
            this.txtDeckelhoehe.RefCombo_EntityInListCondition = null;
            this.txtDeckelhoehe.ReferenzAlsCombobox = false;
            this.txtDeckelhoehe.ReferenzAlsComboboxNullable = false;
            this.txtDeckelhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.txtDeckelhoehe.StringAlsCombobox = false;
            this.txtDeckelhoehe.UseCompatibleTextRendering = false;
            //
            // txtGelaendehoehe
            //
            this.txtGelaendehoehe.DataMember = "Gelaendehoehe0";
            resources.ApplyResources(this.txtGelaendehoehe, "txtGelaendehoehe");
            this.txtGelaendehoehe.DisplayNameLabel = "Gelaendehoehe0";
            this.txtGelaendehoehe.FillComboWithChild = false;
            this.txtGelaendehoehe.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.txtGelaendehoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtGelaendehoehe.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.txtGelaendehoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtGelaendehoehe.IconAlignment1"))));
            this.txtGelaendehoehe.IndexDataControl = 3;
            this.txtGelaendehoehe.IstDateinameExport = false;
            this.txtGelaendehoehe.IstDateinameImport = false;
            this.txtGelaendehoehe.IstVerzeichnis = false;
            this.txtGelaendehoehe.Isy_DisplayMember = "WertBedeutung";
            this.txtGelaendehoehe.Isy_Nullable = true;
            this.txtGelaendehoehe.Isy_TypeName = null;
            this.txtGelaendehoehe.Isy_ValueMember = null;
            this.txtGelaendehoehe.KeineEinheit = false;
            this.txtGelaendehoehe.Multiline = false;
            this.txtGelaendehoehe.Name = "txtGelaendehoehe";
            this.txtGelaendehoehe.RefCombo_EntityInListCondition = null;
            this.txtGelaendehoehe.ReferenzAlsCombobox = false;
            this.txtGelaendehoehe.ReferenzAlsComboboxNullable = false;
            this.txtGelaendehoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.txtGelaendehoehe.StringAlsCombobox = false;
            this.txtGelaendehoehe.UseCompatibleTextRendering = false;
            //
            // txtSohlhoehe
            //
            this.txtSohlhoehe.DataMember = "Sohlhoehe0";
            resources.ApplyResources(this.txtSohlhoehe, "txtSohlhoehe");
            this.txtSohlhoehe.DisplayNameLabel = "Sohlhoehe0";
            this.txtSohlhoehe.FillComboWithChild = false;
            this.txtSohlhoehe.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.txtSohlhoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtSohlhoehe.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.txtSohlhoehe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtSohlhoehe.IconAlignment1"))));
            this.txtSohlhoehe.IndexDataControl = 3;
            this.txtSohlhoehe.IstDateinameExport = false;
            this.txtSohlhoehe.IstDateinameImport = false;
            this.txtSohlhoehe.IstVerzeichnis = false;
            this.txtSohlhoehe.Isy_DisplayMember = "WertBedeutung";
            this.txtSohlhoehe.Isy_Nullable = true;
            this.txtSohlhoehe.Isy_TypeName = null;
            this.txtSohlhoehe.Isy_ValueMember = null;
            this.txtSohlhoehe.KeineEinheit = false;
            this.txtSohlhoehe.Multiline = false;
            this.txtSohlhoehe.Name = "txtSohlhoehe";
            this.txtSohlhoehe.RefCombo_EntityInListCondition = null;
            this.txtSohlhoehe.ReferenzAlsCombobox = false;
            this.txtSohlhoehe.ReferenzAlsComboboxNullable = false;
            this.txtSohlhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.txtSohlhoehe.StringAlsCombobox = false;
            this.txtSohlhoehe.UseCompatibleTextRendering = false;
            //
            // tabBautechnik
            //
            this.tabBautechnik.Controls.Add(this.ucSonderschacht);
            this.tabBautechnik.Controls.Add(this.ucDurchmesser);
            this.tabBautechnik.Controls.Add(this.ucOberflaeche);
            this.tabBautechnik.Controls.Add(this.ucUeberstauflaeche);
            this.tabBautechnik.Controls.Add(this.ucDruckdichterDeckel);
            this.tabBautechnik.Controls.Add(this.ucPlanungsstatus);
            this.tabBautechnik.Controls.Add(this.ucKanalart);
            this.warningProvider.SetIconAlignment(this.tabBautechnik, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabBautechnik.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.tabBautechnik, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabBautechnik.IconAlignment1"))));
            resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
            this.tabBautechnik.Name = "tabBautechnik";
            this.tabBautechnik.UseVisualStyleBackColor = true;
            //
            // ucSonderschacht
            //
            this.ucSonderschacht.Controls.Add(this.chkSonderschacht);
            this.ucSonderschacht.Controls.Add(this.lblNameSonderschacht);
            this.ucSonderschacht.DataMember = "Sonderschacht";
            resources.ApplyResources(this.ucSonderschacht, "ucSonderschacht");
            this.ucSonderschacht.FillComboWithChild = false;
            this.ucSonderschacht.IstDateinameExport = false;
            this.ucSonderschacht.IstDateinameImport = false;
            this.ucSonderschacht.Isy_DisplayMember = "WertBedeutung";
            this.ucSonderschacht.Isy_Nullable = true;
            this.ucSonderschacht.Isy_TypeName = null;
            this.ucSonderschacht.Isy_ValueMember = null;
            this.ucSonderschacht.Name = "ucSonderschacht";
            this.ucSonderschacht.RefCombo_EntityInListCondition = null;
            this.ucSonderschacht.ReferenzAlsCombobox = false;
            this.ucSonderschacht.StringAlsCombobox = false;
            this.ucSonderschacht.UseCompatibleTextRendering = false;
            //
            // chkSonderschacht
            //
            resources.ApplyResources(this.chkSonderschacht, "chkSonderschacht");
            this.chkSonderschacht.Name = "chkSonderschacht";
            this.chkSonderschacht.NameEvdaniaComponent = null;
            this.chkSonderschacht.UseVisualStyleBackColor = true;
            //
            // lblNameSonderschacht
            //
            resources.ApplyResources(this.lblNameSonderschacht, "lblNameSonderschacht");
            this.lblNameSonderschacht.DataMember = null;
            this.lblNameSonderschacht.Name = "lblNameSonderschacht";
            this.lblNameSonderschacht.NameEvdaniaComponent = null;
            //
            // ucDurchmesser
            //
            this.ucDurchmesser.DataClass = "SchachtDO";
            this.ucDurchmesser.DataMember = "Durchmesser";
            resources.ApplyResources(this.ucDurchmesser, "ucDurchmesser");
            this.ucDurchmesser.DisplayNameLabel = "Durchmesser";
            this.ucDurchmesser.FillComboWithChild = false;
            this.ucDurchmesser.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.ucDurchmesser, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucDurchmesser.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucDurchmesser, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucDurchmesser.IconAlignment1"))));
            this.ucDurchmesser.IndexDataControl = 4;
            this.ucDurchmesser.IstDateinameExport = false;
            this.ucDurchmesser.IstDateinameImport = false;
            this.ucDurchmesser.IstVerzeichnis = false;
            this.ucDurchmesser.Isy_DisplayMember = "WertBedeutung";
            this.ucDurchmesser.Isy_Nullable = true;
            this.ucDurchmesser.Isy_TypeName = null;
            this.ucDurchmesser.Isy_ValueMember = null;
            this.ucDurchmesser.KeineEinheit = false;
            this.ucDurchmesser.Multiline = false;
            this.ucDurchmesser.Name = "ucDurchmesser";
            this.ucDurchmesser.RefCombo_EntityInListCondition = null;
            this.ucDurchmesser.ReferenzAlsCombobox = false;
            this.ucDurchmesser.ReferenzAlsComboboxNullable = false;
            this.ucDurchmesser.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDurchmesser.StringAlsCombobox = false;
            this.ucDurchmesser.UseCompatibleTextRendering = false;
            //
            // ucOberflaeche
            //
            this.ucOberflaeche.DataClass = "SchachtDO";
            this.ucOberflaeche.DataMember = "Oberflaeche";
            resources.ApplyResources(this.ucOberflaeche, "ucOberflaeche");
            this.ucOberflaeche.DisplayNameLabel = "Oberfläche";
            this.ucOberflaeche.FillComboWithChild = false;
            this.ucOberflaeche.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.ucOberflaeche, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucOberflaeche.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucOberflaeche, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucOberflaeche.IconAlignment1"))));
            this.ucOberflaeche.IndexDataControl = 4;
            this.ucOberflaeche.IstDateinameExport = false;
            this.ucOberflaeche.IstDateinameImport = false;
            this.ucOberflaeche.IstVerzeichnis = false;
            this.ucOberflaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucOberflaeche.Isy_Nullable = true;
            this.ucOberflaeche.Isy_TypeName = null;
            this.ucOberflaeche.Isy_ValueMember = null;
            this.ucOberflaeche.KeineEinheit = false;
            this.ucOberflaeche.Multiline = false;
            this.ucOberflaeche.Name = "ucOberflaeche";
            this.ucOberflaeche.RefCombo_EntityInListCondition = null;
            this.ucOberflaeche.ReferenzAlsCombobox = false;
            this.ucOberflaeche.ReferenzAlsComboboxNullable = false;
            this.ucOberflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucOberflaeche.StringAlsCombobox = false;
            this.ucOberflaeche.UseCompatibleTextRendering = false;
            //
            // ucUeberstauflaeche
            //
            this.ucUeberstauflaeche.DataClass = "SchachtDO";
            this.ucUeberstauflaeche.DataMember = "Ueberstauflaeche";
            resources.ApplyResources(this.ucUeberstauflaeche, "ucUeberstauflaeche");
            this.ucUeberstauflaeche.DisplayNameLabel = "Überstaufläche";
            this.ucUeberstauflaeche.FillComboWithChild = false;
            this.ucUeberstauflaeche.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.ucUeberstauflaeche, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucUeberstauflaeche.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucUeberstauflaeche, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucUeberstauflaeche.IconAlignment1"))));
            this.ucUeberstauflaeche.IndexDataControl = 4;
            this.ucUeberstauflaeche.IstDateinameExport = false;
            this.ucUeberstauflaeche.IstDateinameImport = false;
            this.ucUeberstauflaeche.IstVerzeichnis = false;
            this.ucUeberstauflaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucUeberstauflaeche.Isy_Nullable = true;
            this.ucUeberstauflaeche.Isy_TypeName = null;
            this.ucUeberstauflaeche.Isy_ValueMember = null;
            this.ucUeberstauflaeche.KeineEinheit = false;
            this.ucUeberstauflaeche.Multiline = false;
            this.ucUeberstauflaeche.Name = "ucUeberstauflaeche";
            this.ucUeberstauflaeche.RefCombo_EntityInListCondition = null;
            this.ucUeberstauflaeche.ReferenzAlsCombobox = false;
            this.ucUeberstauflaeche.ReferenzAlsComboboxNullable = false;
            this.ucUeberstauflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucUeberstauflaeche.StringAlsCombobox = false;
            this.ucUeberstauflaeche.UseCompatibleTextRendering = false;
            //
            // ucDruckdichterDeckel
            //
            this.ucDruckdichterDeckel.DataClass = "SchachtDO";
            this.ucDruckdichterDeckel.DataMember = "DruckdichterDeckel";
            resources.ApplyResources(this.ucDruckdichterDeckel, "ucDruckdichterDeckel");
            this.ucDruckdichterDeckel.DisplayNameLabel = "Druckdichter Deckel";
            this.ucDruckdichterDeckel.FillComboWithChild = false;
            this.ucDruckdichterDeckel.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.ucDruckdichterDeckel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucDruckdichterDeckel.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucDruckdichterDeckel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucDruckdichterDeckel.IconAlignment1"))));
            this.ucDruckdichterDeckel.IndexDataControl = 4;
            this.ucDruckdichterDeckel.IstDateinameExport = false;
            this.ucDruckdichterDeckel.IstDateinameImport = false;
            this.ucDruckdichterDeckel.IstVerzeichnis = false;
            this.ucDruckdichterDeckel.Isy_DisplayMember = "WertBedeutung";
            this.ucDruckdichterDeckel.Isy_Nullable = true;
            this.ucDruckdichterDeckel.Isy_TypeName = null;
            this.ucDruckdichterDeckel.Isy_ValueMember = null;
            this.ucDruckdichterDeckel.KeineEinheit = false;
            this.ucDruckdichterDeckel.Multiline = false;
            this.ucDruckdichterDeckel.Name = "ucDruckdichterDeckel";
            this.ucDruckdichterDeckel.RefCombo_EntityInListCondition = null;
            this.ucDruckdichterDeckel.ReferenzAlsCombobox = false;
            this.ucDruckdichterDeckel.ReferenzAlsComboboxNullable = false;
            this.ucDruckdichterDeckel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDruckdichterDeckel.StringAlsCombobox = false;
            this.ucDruckdichterDeckel.UseCompatibleTextRendering = false;
            //
            // ucPlanungsstatus
            //
            this.ucPlanungsstatus.ControlPosition = 141;
            this.ucPlanungsstatus.DataClass = "SchachtDO";
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
            this.ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
            this.ucPlanungsstatus.FillComboWithChild = false;
            this.ucPlanungsstatus.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.ucPlanungsstatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucPlanungsstatus.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucPlanungsstatus, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucPlanungsstatus.IconAlignment1"))));
            this.ucPlanungsstatus.IndexDataControl = 1;
            this.ucPlanungsstatus.IstDateinameExport = false;
            this.ucPlanungsstatus.IstDateinameImport = false;
            this.ucPlanungsstatus.IstVerzeichnis = false;
            this.ucPlanungsstatus.Isy_DisplayMember = "WertBedeutung";
            this.ucPlanungsstatus.Isy_Nullable = true;
            this.ucPlanungsstatus.Isy_TypeName = null;
            this.ucPlanungsstatus.Isy_ValueMember = null;
            this.ucPlanungsstatus.KeineEinheit = false;
            this.ucPlanungsstatus.Multiline = false;
            this.ucPlanungsstatus.Name = "ucPlanungsstatus";
            this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            this.ucPlanungsstatus.ReferenzAlsCombobox = false;
            this.ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
            this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucPlanungsstatus.StringAlsCombobox = false;
            this.ucPlanungsstatus.UseCompatibleTextRendering = false;
            //
            // ucKanalart
            //
            this.ucKanalart.DataClass = "SchachtDO";
            this.ucKanalart.DataMember = "Kanalart";
            resources.ApplyResources(this.ucKanalart, "ucKanalart");
            this.ucKanalart.DisplayNameLabel = "Kanalart";
            this.ucKanalart.FillComboWithChild = false;
            this.ucKanalart.GesamteBreite = false;
            this.errorProvider1.SetIconAlignment(this.ucKanalart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucKanalart.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucKanalart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucKanalart.IconAlignment1"))));
            this.ucKanalart.IndexDataControl = 4;
            this.ucKanalart.IstDateinameExport = false;
            this.ucKanalart.IstDateinameImport = false;
            this.ucKanalart.IstVerzeichnis = false;
            this.ucKanalart.Isy_DisplayMember = "WertBedeutung";
            this.ucKanalart.Isy_Nullable = true;
            this.ucKanalart.Isy_TypeName = null;
            this.ucKanalart.Isy_ValueMember = null;
            this.ucKanalart.KeineEinheit = false;
            this.ucKanalart.Multiline = false;
            this.ucKanalart.Name = "ucKanalart";
            this.ucKanalart.RefCombo_EntityInListCondition = null;
            this.ucKanalart.ReferenzAlsCombobox = false;
            this.ucKanalart.ReferenzAlsComboboxNullable = false;
            this.ucKanalart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKanalart.StringAlsCombobox = false;
            this.ucKanalart.UseCompatibleTextRendering = false;
            //
            // tabHydZustand
            //
            this.tabHydZustand.Controls.Add(this.ucSchachtLangzeitExt1);
            this.warningProvider.SetIconAlignment(this.tabHydZustand, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabHydZustand.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.tabHydZustand, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabHydZustand.IconAlignment1"))));
            resources.ApplyResources(this.tabHydZustand, "tabHydZustand");
            this.tabHydZustand.Name = "tabHydZustand";
            this.tabHydZustand.Tag = "SchachtLangzeitExt";
            this.tabHydZustand.UseVisualStyleBackColor = true;
            //
            // ucSchachtLangzeitExt1
            //
            this.errorProvider1.SetIconAlignment(this.ucSchachtLangzeitExt1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucSchachtLangzeitExt1.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucSchachtLangzeitExt1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucSchachtLangzeitExt1.IconAlignment1"))));
            resources.ApplyResources(this.ucSchachtLangzeitExt1, "ucSchachtLangzeitExt1");
            this.ucSchachtLangzeitExt1.Name = "ucSchachtLangzeitExt1";
            //
            // tabBehandlung
            //
            this.tabBehandlung.Controls.Add(this.ucBehandlung);
            resources.ApplyResources(this.tabBehandlung, "tabBehandlung");
            this.tabBehandlung.Name = "tabBehandlung";
            this.tabBehandlung.UseVisualStyleBackColor = true;
            //
            // ucBehandlung
            //
            this.ucBehandlung.CustomActions = null;
            this.ucBehandlung.DialogIsClosed = false;
            resources.ApplyResources(this.ucBehandlung, "ucBehandlung");
            this.ucBehandlung.Name = "ucBehandlung";
            //
            // tabAussengebiet
            //
            this.tabAussengebiet.Controls.Add(this.ucGesamtflaeche);
            this.tabAussengebiet.Controls.Add(this.ucListeAngeschlAussengebiete1);
            resources.ApplyResources(this.tabAussengebiet, "tabAussengebiet");
            this.tabAussengebiet.Name = "tabAussengebiet";
            this.tabAussengebiet.UseVisualStyleBackColor = true;
            //
            // ucGesamtflaeche
            //
            this.ucGesamtflaeche.DataClass = "SchachtDO";
            this.ucGesamtflaeche.DataMember = "Gesamtflaeche";
            resources.ApplyResources(this.ucGesamtflaeche, "ucGesamtflaeche");
            this.ucGesamtflaeche.DisplayNameLabel = "Gesamtfläche";
            this.ucGesamtflaeche.FillComboWithChild = false;
            this.ucGesamtflaeche.GesamteBreite = false;
            this.ucGesamtflaeche.IndexDataControl = 4;
            this.ucGesamtflaeche.IstDateinameExport = false;
            this.ucGesamtflaeche.IstDateinameImport = false;
            this.ucGesamtflaeche.IstVerzeichnis = false;
            this.ucGesamtflaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucGesamtflaeche.Isy_Nullable = true;
            this.ucGesamtflaeche.Isy_TypeName = null;
            this.ucGesamtflaeche.Isy_ValueMember = null;
            this.ucGesamtflaeche.KeineEinheit = false;
            this.ucGesamtflaeche.Multiline = false;
            this.ucGesamtflaeche.Name = "ucGesamtflaeche";
            this.ucGesamtflaeche.RefCombo_EntityInListCondition = null;
            this.ucGesamtflaeche.ReferenzAlsCombobox = false;
            this.ucGesamtflaeche.ReferenzAlsComboboxNullable = false;
            this.ucGesamtflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGesamtflaeche.StringAlsCombobox = false;
            this.ucGesamtflaeche.UseCompatibleTextRendering = false;
            //
            // ucListeAngeschlAussengebiete1
            //
            resources.ApplyResources(this.ucListeAngeschlAussengebiete1, "ucListeAngeschlAussengebiete1");
            this.ucListeAngeschlAussengebiete1.Name = "ucListeAngeschlAussengebiete1";
            //
            // tabZusatztext
            //
            this.tabZusatztext.Controls.Add(this.ucZusatztext1);
            resources.ApplyResources(this.tabZusatztext, "tabZusatztext");
            this.tabZusatztext.Name = "tabZusatztext";
            this.tabZusatztext.UseVisualStyleBackColor = true;
            //
            // ucZusatztext1
            //
            resources.ApplyResources(this.ucZusatztext1, "ucZusatztext1");
            this.ucZusatztext1.Name = "ucZusatztext1";
            //
            // tab2D
            //
            this.tab2D.Controls.Add(this.uc2DKnotenKopplung);
            resources.ApplyResources(this.tab2D, "tab2D");
            this.tab2D.Name = "tab2D";
            this.tab2D.UseVisualStyleBackColor = true;
            //
            // uc2DKnotenKopplung
            //
            resources.ApplyResources(this.uc2DKnotenKopplung, "uc2DKnotenKopplung");
            this.uc2DKnotenKopplung.Name = "uc2DKnotenKopplung";
            //
            // ucNameKommentar1
            //
            this.errorProvider1.SetIconAlignment(this.ucNameKommentar1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucNameKommentar1.IconAlignment"))));
            this.warningProvider.SetIconAlignment(this.ucNameKommentar1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucNameKommentar1.IconAlignment1"))));
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            //
            // FrmSchacht
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSchacht";
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabLage.ResumeLayout(false);
            this.tabLage.PerformLayout();
            this.tabBautechnik.ResumeLayout(false);
            this.ucSonderschacht.ResumeLayout(false);
            this.ucSonderschacht.PerformLayout();
            this.tabHydZustand.ResumeLayout(false);
            this.tabBehandlung.ResumeLayout(false);
            this.tabAussengebiet.ResumeLayout(false);
            this.tabZusatztext.ResumeLayout(false);
            this.tab2D.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form-Designer-generierter Code
    }
}
