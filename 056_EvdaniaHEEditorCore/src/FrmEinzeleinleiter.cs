/*
 * Edits one discharge entity in a three-tab dialog for location, origin and substances, and keeps
 * the bound controls in step with the entity's origin value (Herkunft). The base class supplies
 * currentEntity, bindingSource1 and the lifecycle hooks. This class reacts to Init, to record
 * position changes and to property changes by doing three things: it rebuilds the substance grid
 * for the current entity, it enables only the input controls that belong to the chosen origin, and
 * it recomputes the derived inflow model. The five control lists are filled once in the
 * constructor and shared by every enable pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Every override casts currentEntity to EinzeleinleiterDO after checking it for null.
    /// </summary>
    public class FrmEinzeleinleiter : ObjectEinzeleinleiterDO
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLage;
        private System.Windows.Forms.TabPage tabHerkunft;
        private System.Windows.Forms.TabPage tabStoffe;
        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaGrid gridStoffe;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStrasse;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHausnummer;
        private UCXYKoordinate ucxyKoordinate1;
        private System.Windows.Forms.Button btnTakeKnoten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHaltung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZeitmuster;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuordnungEzg;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuordngGesperrt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucArt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZufluss;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFaktor;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFrischwasserverbrauch;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAbzug;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAbrechnungszeitraum;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasserzuschlag;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStundenmittel;
        private Evdania.Gui.Forms.EvdaniaUserControl ucWasserverbrauch;
        private Evdania.Gui.Forms.EvdaniaUserControl ucEinwohner;
        private System.Windows.Forms.Label lblHerkFrischwasser;
        private System.Windows.Forms.Label lblHerkEinwohner;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuflussModell;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHerkunft;
        private System.Windows.Forms.Panel panelStoffe;
        private System.Windows.Forms.Button cmdAutoposition;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Label label1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuflussdirekt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMessdaten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuflussObererSchacht;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasserParameter;

        /// <summary>
        /// Each origin has its own list, and the lists overlap; ucFaktor and
        /// ucZuflussObererSchacht, for example, appear in all four. EnableControls therefore
        /// disables listCtlAll first and then enables exactly one list.
        /// </summary>
        private List<EvdaniaUserControl> listCtlDirekt = new List<EvdaniaUserControl>();
        private List<EvdaniaUserControl> listCtlFrischW = new List<EvdaniaUserControl>();
        private List<EvdaniaUserControl> listCtlEinwohner = new List<EvdaniaUserControl>();
        private List<EvdaniaUserControl> listCtlMessdaten = new List<EvdaniaUserControl>();
        /// <summary>
        /// Holds every control of the four origin lists plus ucZufluss. ucZufluss is in no origin
        /// list, so it ends up disabled after every EnableControls pass. A control added to an
        /// origin list must also go here, or it stays enabled after the origin changes.
        /// </summary>
        private List<EvdaniaUserControl> listCtlAll = new List<EvdaniaUserControl>();
        #endregion Fields

        #region Ctor
        public FrmEinzeleinleiter()
        {
            InitializeComponent();

            // The lists are filled after InitializeComponent because the control fields are still
            // null before it runs.
            listCtlDirekt.AddRange(new EvdaniaUserControl[] {ucFaktor, ucZeitmuster, ucArt, ucZuflussdirekt,
                                                              ucFremdwasserzuschlag, ucZuflussObererSchacht});
            listCtlFrischW.AddRange(new EvdaniaUserControl[] { ucFrischwasserverbrauch, ucZeitmuster, ucFaktor, ucAbrechnungszeitraum, ucAbzug,
                                                            ucArt, ucFremdwasserzuschlag, ucZuflussObererSchacht });
            listCtlEinwohner.AddRange(new EvdaniaUserControl[] { ucEinwohner, ucWasserverbrauch, ucZeitmuster, ucFaktor, ucStundenmittel,
                                                              ucFremdwasserzuschlag, ucZuflussObererSchacht });
            listCtlMessdaten.AddRange(new EvdaniaUserControl[] { ucFaktor, ucMessdaten, ucZuflussObererSchacht, ucArt });
            listCtlAll.AddRange(new EvdaniaUserControl[]{ucFrischwasserverbrauch, ucAbrechnungszeitraum,ucEinwohner,ucWasserverbrauch,ucZufluss,ucZeitmuster,
                                                   ucFaktor,ucStundenmittel,ucFremdwasserzuschlag,ucAbzug,ucArt, ucZuflussdirekt, ucZuflussObererSchacht, ucMessdaten });

            // Nachziehen der Datenänderungen in Stoffe; Handshake ist durch registrierten BindingSource gegeben!
            gridStoffe.BeforeColUpdate += (sender, args) => { base.UserInteractionStarted(Properties.Resources.AenderungTabellenwert); };
            // Together with the BeforeColUpdate handler, this wraps each grid cell edit in a
            // Started/Ended pair that uses the same resource text.
            gridStoffe.AfterColUpdate += (sender, args) => { base.UserInteractionEnded(Properties.Resources.AenderungTabellenwert); };
        }
        #endregion Ctor

        #region Methods

        /// <summary>
        /// In a modal dialog, the pipe-pick button and the coordinate set button are disabled
        /// unless the editor manager reports IsAcad or IsFogPro.
        /// </summary>
        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);
            if (Modal && !EditorManager.Manager.IsAcad && !EditorManager.Manager.IsFogPro)
            {
                btnTakeKnoten.Enabled = false;
                ucxyKoordinate1.DisableSetButton();
            }
        }

        /// <summary>
        /// Assigns the pipe reference by one of two routes: through CustomActions.StartAssignment
        /// with a callback, or by awaiting HelperClassDialog.SetHaltungRef. As an async void
        /// handler, it catches and logs every exception itself, because nothing awaits it.
        /// </summary>
        private async void btnTakeKnoten_Click(object sender, EventArgs e)
        {
            try
            {
                BusinessEntity ent = GetCurrentEntity();
                if (ent == null) return;

                if (CustomActions != null)
                {
                    // The lambda captures this entity, so the callback sets RohrRef on the record
                    // that was current when the assignment started.
                    EinzeleinleiterDO eel = (EinzeleinleiterDO)ent;
                    CustomActions.StartAssignment<RohrDO>(rohr => {
                        eel.RohrRef = rohr;
                    } );
                }
                else
                {
                    await HelperClassDialog.SetHaltungRef(ent, "Rohr", this);
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Recomputes the inflow model on the entity; with no current entity it does nothing.
        /// </summary>
        private void UpdateBerechneteFelder()
        {
            if (currentEntity == null) return;

            EinzeleinleiterDO par = currentEntity as EinzeleinleiterDO;
            par.BerechneZuflussModell();
        }

        /// <summary>
        /// Parameter visibility and the grid's default entity are set whether or not an entity is
        /// current. The substance grid and the recompute only run once an entity exists.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            ucFremdwasserParameter.Visible = HelperClassBase.HE7intern();

            gridStoffe.DefaultEntity = (EvdaniaObjektDO)BaseEntity.CreateEntity<StoffEinzeleinleiterDO>();
            // The group control is bound even with no current entity, so it follows one added or
            // selected later.
            ucZugeordneteGruppen1.Init(bindingSource1);

            if (currentEntity == null) return;

            InitStoffe();
            UpdateBerechneteFelder();
        }

        /// <summary>
        /// After the base class enables the controls, the origin rules narrow that set again; a
        /// disable request skips this step.
        /// </summary>
        protected override void EnableUserControls(Boolean bEnable)
        {
            base.EnableUserControls(bEnable);

            if (currentEntity == null || !bEnable) return;

            EnableControls(
                (currentEntity as EinzeleinleiterDO).Herkunft
                );
        }

        /// <summary>
        /// Rebuilds the substance grid on every call: a new BindingSource over only the substances
        /// whose EinzeleinleiterRef is this entity, the back-reference column hidden, the
        /// time-pattern dropdown refilled, and rows sorted by Stoff.
        /// </summary>
        private void InitStoffe()
        {
            if (currentEntity != null)
            {
                EinzeleinleiterDO eel = currentEntity as EinzeleinleiterDO;

                gridStoffe.EditActive = false;

                eel.ResetStoffgroesse(false);
                BindingSource bind = new BindingSource();
                bind.DataSource = base.ExtranSystem.GetBindingList<StoffEinzeleinleiterDO>(sp => sp.EinzeleinleiterRef == eel);
                gridStoffe.DataSource = bind;
                gridStoffe.SetColumnVisible("Einzeleinleiter", false);

                List<ZeitmusterDO> muster = base.ExtranSystem.GetList<ZeitmusterDO>();
                var vc = gridStoffe.Columns["Zeitmuster"].ValueItems;
                // Clearing first keeps repeated calls, one per origin or position change, from
                // stacking duplicate dropdown entries.
                vc.Values.Clear();
                foreach (ZeitmusterDO m in muster)
                    vc.Values.Add(new C1.Win.TrueDBGrid.ValueItem(m.Name, m.Name));
                // The empty entry lets a substance row carry no time pattern.
                vc.Values.Add(new C1.Win.TrueDBGrid.ValueItem("", ""));
                vc.Presentation = C1.Win.TrueDBGrid.PresentationEnum.ComboBox;

                gridStoffe.SetSort("Stoff");
            }

        }

        /// <summary>
        /// Runs in two passes. The first disables all listed controls, the second enables the
        /// origin's list. For example, switching from Frischwasserverbrauch to Direkt disables
        /// ucAbzug in the first pass and leaves it off. The substance panel is shown for every
        /// origin.
        /// </summary>
        private void EnableControls(EHerkunft herkunft)
        {
            panelStoffe.Visible = true;

            EnableControlsList(listCtlAll, false);

            this.SuspendLayout();
            switch (herkunft)
            {
                case EHerkunft.Direkt:
                    EnableControlsList(listCtlDirekt, true);
                    break;

                case EHerkunft.Einwohner:
                    EinzeleinleiterDO el = currentEntity as EinzeleinleiterDO;
                    // Choosing the Einwohner origin forces the waste-water type to haeuslich and
                    // overwrites any other value. The write happens only when the value differs.
                    if (el.Abwasserart != EAbwasserArt.haeuslich)
                        el.Abwasserart = EAbwasserArt.haeuslich;

                    EnableControlsList(listCtlEinwohner, true);
                    // Stundenmittel is editable only while no time pattern is referenced.
                    // OnEntityPropertyChanged applies the same rule when the pattern changes.
                    if (el.ZeitmusterRef != null)
                        EnableControl(ucStundenmittel, false);
                    else
                        EnableControl(ucStundenmittel, true);
                    break;

                case EHerkunft.Frischwasserverbrauch:
                    EnableControlsList(listCtlFrischW, true);
                    break;

                case EHerkunft.eMessdaten:
                    EnableControlsList(listCtlMessdaten, true);
                    break;

                default:
                    // An unknown origin shows its enum name in a message box and leaves every
                    // listed control disabled.
                    System.Windows.Forms.MessageBox.Show("Unbekannter HerkunftsTyp: " + herkunft.ToString());
                    break;
            }

            this.ResumeLayout();
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.Einzeleinleiter);
        }

        /// <summary>
        /// Writes only when the state actually changes. Enabled controls get NotOptionalColor as
        /// background, disabled ones the system control color.
        /// </summary>
        private void EnableControl(EvdaniaUserControl iuc, Boolean bEnable)
        {
            if (iuc.Enabled != bEnable)
            {
                iuc.Enabled = bEnable;
                iuc.BackColor = bEnable ? EvdaniaUserControl.NotOptionalColor : SystemColors.Control;
            }
        }

        private void EnableControlsList(List<EvdaniaUserControl> list, Boolean bEnable)
        {
            foreach (EvdaniaUserControl iuc in list)
            {
                EnableControl(iuc, bEnable);
            }
        }
        #endregion Methods


        /// <summary>
        /// Dispatches on the changed property's name. A Herkunft change re-runs the enable rules
        /// and rebuilds the grid. A pattern change under the Einwohner origin toggles
        /// Stundenmittel. A Rohr change may generate a name. Most other properties trigger a
        /// recompute.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (currentEntity == null) return;

            if (e.PropertyName.Equals("Herkunft"))
            {
                EnableControls((currentEntity as EinzeleinleiterDO).Herkunft);
                InitStoffe();
            }

            if (e.PropertyName == "Zeitmuster" || e.PropertyName == "ZeitmusterRef")
            {
                if ((currentEntity as EinzeleinleiterDO).Herkunft == EHerkunft.Einwohner)
                {
                    if ((currentEntity as EinzeleinleiterDO).ZeitmusterRef != null)
                        EnableControl(ucStundenmittel, false);
                    else
                        EnableControl(ucStundenmittel, true);
                }
            }

            if (e.PropertyName == "Rohr")
                SetNameFromHerkunft();

            // Name, Kommentar, ZuflussModell and names starting with "Zuord" (such as
            // ZuordnUnabhEZG and ZuordnungGesperrt) skip the recompute. A change to ZuflussModell
            // therefore never starts another recompute.
            if (!e.PropertyName.Equals("Name") && !e.PropertyName.Equals("Kommentar") && !e.PropertyName.StartsWith("Zuord")
                 && !e.PropertyName.Equals("ZuflussModell"))
                UpdateBerechneteFelder();
        }

        /// <summary>
        /// After the base close handling, it recalculates the constant inflow on the referenced
        /// pipe; without an entity or a pipe it does nothing.
        /// </summary>
        protected override void OnCloseClicked()
        {
            base.OnCloseClicked();

            if (currentEntity == null || (currentEntity as EinzeleinleiterDO).RohrRef == null) return;

            (currentEntity as EinzeleinleiterDO).RohrRef.BerechneKonstantenZuflussTezg();
        }

        /// <summary>
        /// Order on a record switch: grid, then enable rules, then recompute, then the group
        /// control is told about the new position.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref Boolean bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            if (currentEntity == null) return;

            InitStoffe();
            EnableControls((currentEntity as EinzeleinleiterDO).Herkunft);
            UpdateBerechneteFelder();

            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        /// <summary>
        /// Generates a name only when the entity has none and its pipe has a non-empty name. The
        /// suffix depends on the origin; an origin without a case leaves the name empty.
        /// </summary>
        private void SetNameFromHerkunft()
        {
            if (currentEntity == null) return;

            EinzeleinleiterDO eel = currentEntity as EinzeleinleiterDO;
            if (string.IsNullOrEmpty(eel.Name) && eel.RohrRef != null && !string.IsNullOrEmpty(eel.RohrRef.Name))
            {
                switch (eel.Herkunft)
                {
                    case EHerkunft.Direkt:
                        eel.Name = GetEinleiterAutoName(eel.RohrRef, "_DIR");
                        break;

                    case EHerkunft.Einwohner:
                        eel.Name = GetEinleiterAutoName(eel.RohrRef, "_EWW");
                        break;

                    case EHerkunft.Frischwasserverbrauch:
                        eel.Name = GetEinleiterAutoName(eel.RohrRef, "_FWV");
                        break;

                    case EHerkunft.eMessdaten:
                        eel.Name = GetEinleiterAutoName(eel.RohrRef, "_MD");
                        break;
                    default:

                        break;
                }

            }
        }

        /// <summary>
        /// Appends the first free counter, starting at 1, to the pipe name plus suffix. Only
        /// entities referencing the same pipe are checked. Example: pipe "R12", suffix "_DIR",
        /// existing R12_DIR1 and R12_DIR2 gives R12_DIR3.
        /// </summary>
        private String GetEinleiterAutoName(RohrDO rohr, string strPostfix)
        {
            string strNameBasis = rohr.Name + strPostfix;
            List<EinzeleinleiterDO> eels = base.ExtranSystem.GetList<EinzeleinleiterDO>(el => el.RohrRef == rohr);

            Boolean bTry = true;
            int iCounter = 1;
            string strName = string.Empty;
            while (bTry)
            {
                strName = strNameBasis + iCounter.ToString();
                if (eels.Find(el => el.Name == strName) == null)
                {
                    bTry = false;
                }
                // The counter also advances after a match is found, but strName already holds the
                // accepted name and the loop ends.
                iCounter++;
            }
            return strName;
        }

        /// <summary>
        /// Places the entity at coordinates derived from its pipe. Without an entity or pipe it
        /// returns. Confirmation is asked only when both X and Y already have values, and answering
        /// No keeps them.
        /// </summary>
        private void cmdAutoposition_Click(object sender, EventArgs e)
        {
            if (currentEntity == null) return;
            EinzeleinleiterDO Eel = currentEntity as EinzeleinleiterDO;
            if (Eel.RohrRef == null) return;

            if (Eel.XKoordinate.HasValue)
            {
                if (Eel.YKoordinate.HasValue && 
                    MessageBox.Show(this, Properties.Resources.ReplaceExistingValues, "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            PointF koord = Eel.GetKoords();
            // A zero in either axis counts as failure; for example (0, 5400) shows the information
            // message and writes nothing.
            if (koord.X == 0 || koord.Y == 0)
            {
                MessageBox.Show(this, Properties.Resources.NotPossibleGettinKoordinates, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The button's tooltip text labels the Started/Ended pair around the two coordinate
            // writes.
            String strTooltip = toolTip1.GetToolTip(cmdAutoposition);
            base.UserInteractionStarted(strTooltip);
            Eel.XKoordinate = koord.X;
            Eel.YKoordinate = koord.Y;
            base.UserInteractionEnded(strTooltip);
        }

        private void FrmEinzeleinleiter_Load(object sender, EventArgs e)
        {
            // Restricts the measurement-data combo to MessdatenDO entries whose Typ is Ganglinie.
            ucMessdaten.RefCombo_EntityInListCondition = ent => (ent is MessdatenDO && (ent as MessdatenDO).Typ == Extran.Simulation.EZeitreihe.Ganglinie); 
        }

        /// <summary>
        /// Disposes the component container before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the three tabs. Each EvdaniaUserControl binds to the entity property named in its
        /// DataMember. It also wires FrmEinzeleinleiter_Load, which runs in addition to the
        /// overridden FrmObjektdialog_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinzeleinleiter));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLage = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            this.cmdAutoposition = new System.Windows.Forms.Button();
            this.ucZuordnungEzg = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZuordngGesperrt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTakeKnoten = new System.Windows.Forms.Button();
            this.ucHaltung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucxyKoordinate1 = new UCXYKoordinate();
            this.ucHausnummer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStrasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabHerkunft = new System.Windows.Forms.TabPage();
            this.ucFremdwasserParameter = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZuflussObererSchacht = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMessdaten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label3 = new System.Windows.Forms.Label();
            this.ucZuflussdirekt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label2 = new System.Windows.Forms.Label();
            this.ucHerkunft = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZuflussModell = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblHerkFrischwasser = new System.Windows.Forms.Label();
            this.lblHerkEinwohner = new System.Windows.Forms.Label();
            this.ucFremdwasserzuschlag = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStundenmittel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucWasserverbrauch = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEinwohner = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbzug = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbrechnungszeitraum = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFrischwasserverbrauch = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFaktor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZufluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucArt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZeitmuster = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabStoffe = new System.Windows.Forms.TabPage();
            this.panelStoffe = new System.Windows.Forms.Panel();
            this.gridStoffe = new Evdania.Gui.Forms.EvdaniaGrid();
            this.ucNameKommentar1 = new UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabLage.SuspendLayout();
            this.tabHerkunft.SuspendLayout();
            this.tabStoffe.SuspendLayout();
            this.panelStoffe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabLage);
            this.tabControl1.Controls.Add(this.tabHerkunft);
            this.tabControl1.Controls.Add(this.tabStoffe);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabLage
            // 
            this.tabLage.Controls.Add(this.label1);
            this.tabLage.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabLage.Controls.Add(this.cmdAutoposition);
            this.tabLage.Controls.Add(this.ucZuordnungEzg);
            this.tabLage.Controls.Add(this.ucZuordngGesperrt);
            this.tabLage.Controls.Add(this.btnTakeKnoten);
            this.tabLage.Controls.Add(this.ucHaltung);
            this.tabLage.Controls.Add(this.ucxyKoordinate1);
            this.tabLage.Controls.Add(this.ucHausnummer);
            this.tabLage.Controls.Add(this.ucStrasse);
            resources.ApplyResources(this.tabLage, "tabLage");
            this.tabLage.Name = "tabLage";
            this.tabLage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // cmdAutoposition
            // 
            resources.ApplyResources(this.cmdAutoposition, "cmdAutoposition");
            this.cmdAutoposition.Name = "cmdAutoposition";
            this.cmdAutoposition.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.cmdAutoposition, resources.GetString("cmdAutoposition.ToolTip"));
            this.cmdAutoposition.UseVisualStyleBackColor = true;
            this.cmdAutoposition.Click += new System.EventHandler(this.cmdAutoposition_Click);
            // 
            // ucZuordnungEzg
            // 
            this.ucZuordnungEzg.DataMember = "ZuordnUnabhEZG";
            resources.ApplyResources(this.ucZuordnungEzg, "ucZuordnungEzg");
            this.ucZuordnungEzg.DisplayNameLabel = "ZuordnUnabhEZG";
            this.ucZuordnungEzg.FillComboWithChild = false;
            this.ucZuordnungEzg.GesamteBreite = false;
            this.ucZuordnungEzg.IndexDataControl = 7;
            this.ucZuordnungEzg.IstDateinameExport = false;
            this.ucZuordnungEzg.IstDateinameImport = false;
            this.ucZuordnungEzg.IstVerzeichnis = false;
            this.ucZuordnungEzg.Isy_DisplayMember = "WertBedeutung";
            this.ucZuordnungEzg.Isy_Nullable = true;
            this.ucZuordnungEzg.Isy_TypeName = null;
            this.ucZuordnungEzg.Isy_ValueMember = null;
            this.ucZuordnungEzg.KeineEinheit = true;
            this.ucZuordnungEzg.Multiline = false;
            this.ucZuordnungEzg.Name = "ucZuordnungEzg";
            this.ucZuordnungEzg.RefCombo_EntityInListCondition = null;
            this.ucZuordnungEzg.ReferenzAlsCombobox = false;
            this.ucZuordnungEzg.ReferenzAlsComboboxNullable = false;
            this.ucZuordnungEzg.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuordnungEzg.StringAlsCombobox = false;
            this.ucZuordnungEzg.UseCompatibleTextRendering = false;
            // 
            // ucZuordngGesperrt
            // 
            this.ucZuordngGesperrt.DataMember = "ZuordnungGesperrt";
            resources.ApplyResources(this.ucZuordngGesperrt, "ucZuordngGesperrt");
            this.ucZuordngGesperrt.DisplayNameLabel = "ZuordnungGesperrt";
            this.ucZuordngGesperrt.FillComboWithChild = false;
            this.ucZuordngGesperrt.GesamteBreite = false;
            this.ucZuordngGesperrt.IndexDataControl = 7;
            this.ucZuordngGesperrt.IstDateinameExport = false;
            this.ucZuordngGesperrt.IstDateinameImport = false;
            this.ucZuordngGesperrt.IstVerzeichnis = false;
            this.ucZuordngGesperrt.Isy_DisplayMember = "WertBedeutung";
            this.ucZuordngGesperrt.Isy_Nullable = true;
            this.ucZuordngGesperrt.Isy_TypeName = null;
            this.ucZuordngGesperrt.Isy_ValueMember = null;
            this.ucZuordngGesperrt.KeineEinheit = true;
            this.ucZuordngGesperrt.Multiline = false;
            this.ucZuordngGesperrt.Name = "ucZuordngGesperrt";
            this.ucZuordngGesperrt.RefCombo_EntityInListCondition = null;
            this.ucZuordngGesperrt.ReferenzAlsCombobox = false;
            this.ucZuordngGesperrt.ReferenzAlsComboboxNullable = false;
            this.ucZuordngGesperrt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuordngGesperrt.StringAlsCombobox = false;
            this.ucZuordngGesperrt.UseCompatibleTextRendering = false;
            // 
            // btnTakeKnoten
            // 
            resources.ApplyResources(this.btnTakeKnoten, "btnTakeKnoten");
            this.btnTakeKnoten.Name = "btnTakeKnoten";
            this.btnTakeKnoten.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnoten, resources.GetString("btnTakeKnoten.ToolTip"));
            this.btnTakeKnoten.UseVisualStyleBackColor = true;
            this.btnTakeKnoten.Click += new System.EventHandler(this.btnTakeKnoten_Click);
            // 
            // ucHaltung
            // 
            this.ucHaltung.DataMember = "Rohr";
            resources.ApplyResources(this.ucHaltung, "ucHaltung");
            this.ucHaltung.DisplayNameLabel = "Rohr";
            this.ucHaltung.FillComboWithChild = false;
            this.ucHaltung.GesamteBreite = false;
            this.ucHaltung.IndexDataControl = 3;
            this.ucHaltung.IstDateinameExport = false;
            this.ucHaltung.IstDateinameImport = false;
            this.ucHaltung.IstVerzeichnis = false;
            this.ucHaltung.Isy_DisplayMember = "WertBedeutung";
            this.ucHaltung.Isy_Nullable = true;
            this.ucHaltung.Isy_TypeName = null;
            this.ucHaltung.Isy_ValueMember = null;
            this.ucHaltung.KeineEinheit = false;
            this.ucHaltung.Multiline = false;
            this.ucHaltung.Name = "ucHaltung";
            this.ucHaltung.RefCombo_EntityInListCondition = null;
            this.ucHaltung.ReferenzAlsCombobox = false;
            this.ucHaltung.ReferenzAlsComboboxNullable = false;
            this.ucHaltung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHaltung.StringAlsCombobox = false;
            this.ucHaltung.UseCompatibleTextRendering = false;
            // 
            // ucxyKoordinate1
            // 
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // ucHausnummer
            // 
            this.ucHausnummer.DataMember = "Hausnummer";
            resources.ApplyResources(this.ucHausnummer, "ucHausnummer");
            this.ucHausnummer.DisplayNameLabel = "Hausnummer";
            this.ucHausnummer.FillComboWithChild = false;
            this.ucHausnummer.GesamteBreite = false;
            this.ucHausnummer.IndexDataControl = 3;
            this.ucHausnummer.IstDateinameExport = false;
            this.ucHausnummer.IstDateinameImport = false;
            this.ucHausnummer.IstVerzeichnis = false;
            this.ucHausnummer.Isy_DisplayMember = "WertBedeutung";
            this.ucHausnummer.Isy_Nullable = true;
            this.ucHausnummer.Isy_TypeName = null;
            this.ucHausnummer.Isy_ValueMember = null;
            this.ucHausnummer.KeineEinheit = true;
            this.ucHausnummer.Multiline = false;
            this.ucHausnummer.Name = "ucHausnummer";
            this.ucHausnummer.RefCombo_EntityInListCondition = null;
            this.ucHausnummer.ReferenzAlsCombobox = false;
            this.ucHausnummer.ReferenzAlsComboboxNullable = false;
            this.ucHausnummer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHausnummer.StringAlsCombobox = false;
            this.ucHausnummer.UseCompatibleTextRendering = false;
            // 
            // ucStrasse
            // 
            this.ucStrasse.DataClass = "EinzeleinleiterDO";
            this.ucStrasse.DataMember = "Strasse";
            resources.ApplyResources(this.ucStrasse, "ucStrasse");
            this.ucStrasse.DisplayNameLabel = "Straße";
            this.ucStrasse.FillComboWithChild = false;
            this.ucStrasse.GesamteBreite = false;
            this.ucStrasse.IndexDataControl = 3;
            this.ucStrasse.IstDateinameExport = false;
            this.ucStrasse.IstDateinameImport = false;
            this.ucStrasse.IstVerzeichnis = false;
            this.ucStrasse.Isy_DisplayMember = "WertBedeutung";
            this.ucStrasse.Isy_Nullable = true;
            this.ucStrasse.Isy_TypeName = null;
            this.ucStrasse.Isy_ValueMember = null;
            this.ucStrasse.KeineEinheit = false;
            this.ucStrasse.Multiline = false;
            this.ucStrasse.Name = "ucStrasse";
            this.ucStrasse.RefCombo_EntityInListCondition = null;
            this.ucStrasse.ReferenzAlsCombobox = true;
            this.ucStrasse.ReferenzAlsComboboxNullable = false;
            this.ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStrasse.StringAlsCombobox = false;
            this.ucStrasse.UseCompatibleTextRendering = false;
            // 
            // tabHerkunft
            // 
            this.tabHerkunft.Controls.Add(this.ucFremdwasserParameter);
            this.tabHerkunft.Controls.Add(this.ucZuflussObererSchacht);
            this.tabHerkunft.Controls.Add(this.ucMessdaten);
            this.tabHerkunft.Controls.Add(this.label3);
            this.tabHerkunft.Controls.Add(this.ucZuflussdirekt);
            this.tabHerkunft.Controls.Add(this.label2);
            this.tabHerkunft.Controls.Add(this.ucHerkunft);
            this.tabHerkunft.Controls.Add(this.ucZuflussModell);
            this.tabHerkunft.Controls.Add(this.lblHerkFrischwasser);
            this.tabHerkunft.Controls.Add(this.lblHerkEinwohner);
            this.tabHerkunft.Controls.Add(this.ucFremdwasserzuschlag);
            this.tabHerkunft.Controls.Add(this.ucStundenmittel);
            this.tabHerkunft.Controls.Add(this.ucWasserverbrauch);
            this.tabHerkunft.Controls.Add(this.ucEinwohner);
            this.tabHerkunft.Controls.Add(this.ucAbzug);
            this.tabHerkunft.Controls.Add(this.ucAbrechnungszeitraum);
            this.tabHerkunft.Controls.Add(this.ucFrischwasserverbrauch);
            this.tabHerkunft.Controls.Add(this.ucFaktor);
            this.tabHerkunft.Controls.Add(this.ucZufluss);
            this.tabHerkunft.Controls.Add(this.ucArt);
            this.tabHerkunft.Controls.Add(this.ucZeitmuster);
            resources.ApplyResources(this.tabHerkunft, "tabHerkunft");
            this.tabHerkunft.Name = "tabHerkunft";
            this.tabHerkunft.UseVisualStyleBackColor = true;
            // 
            // ucFremdwasserParameter
            // 
            this.ucFremdwasserParameter.ControlPosition = 128;
            this.ucFremdwasserParameter.DataMember = "Fremdwasserparameter";
            resources.ApplyResources(this.ucFremdwasserParameter, "ucFremdwasserParameter");
            this.ucFremdwasserParameter.DisplayNameLabel = "Fremdwasserparameter";
            this.ucFremdwasserParameter.FillComboWithChild = false;
            this.ucFremdwasserParameter.GesamteBreite = false;
            this.ucFremdwasserParameter.IndexDataControl = 1;
            this.ucFremdwasserParameter.IstDateinameExport = false;
            this.ucFremdwasserParameter.IstDateinameImport = false;
            this.ucFremdwasserParameter.IstVerzeichnis = false;
            this.ucFremdwasserParameter.Isy_DisplayMember = "WertBedeutung";
            this.ucFremdwasserParameter.Isy_Nullable = true;
            this.ucFremdwasserParameter.Isy_TypeName = null;
            this.ucFremdwasserParameter.Isy_ValueMember = null;
            this.ucFremdwasserParameter.KeineEinheit = false;
            this.ucFremdwasserParameter.Multiline = false;
            this.ucFremdwasserParameter.Name = "ucFremdwasserParameter";
            this.ucFremdwasserParameter.RefCombo_EntityInListCondition = null;
            this.ucFremdwasserParameter.ReferenzAlsCombobox = true;
            this.ucFremdwasserParameter.ReferenzAlsComboboxNullable = true;
            this.ucFremdwasserParameter.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFremdwasserParameter.StringAlsCombobox = false;
            this.ucFremdwasserParameter.UseCompatibleTextRendering = false;
            // 
            // ucZuflussObererSchacht
            // 
            this.ucZuflussObererSchacht.DataMember = "ZuflussObererSchacht";
            resources.ApplyResources(this.ucZuflussObererSchacht, "ucZuflussObererSchacht");
            this.ucZuflussObererSchacht.DisplayNameLabel = "ZuflussObererSchacht";
            this.ucZuflussObererSchacht.FillComboWithChild = false;
            this.ucZuflussObererSchacht.GesamteBreite = false;
            this.ucZuflussObererSchacht.IndexDataControl = 4;
            this.ucZuflussObererSchacht.IstDateinameExport = false;
            this.ucZuflussObererSchacht.IstDateinameImport = false;
            this.ucZuflussObererSchacht.IstVerzeichnis = false;
            this.ucZuflussObererSchacht.Isy_DisplayMember = "WertBedeutung";
            this.ucZuflussObererSchacht.Isy_Nullable = true;
            this.ucZuflussObererSchacht.Isy_TypeName = null;
            this.ucZuflussObererSchacht.Isy_ValueMember = null;
            this.ucZuflussObererSchacht.KeineEinheit = false;
            this.ucZuflussObererSchacht.Multiline = false;
            this.ucZuflussObererSchacht.Name = "ucZuflussObererSchacht";
            this.ucZuflussObererSchacht.RefCombo_EntityInListCondition = null;
            this.ucZuflussObererSchacht.ReferenzAlsCombobox = false;
            this.ucZuflussObererSchacht.ReferenzAlsComboboxNullable = false;
            this.ucZuflussObererSchacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuflussObererSchacht.StringAlsCombobox = false;
            this.ucZuflussObererSchacht.UseCompatibleTextRendering = false;
            // 
            // ucMessdaten
            // 
            this.ucMessdaten.ControlPosition = 128;
            this.ucMessdaten.DataMember = "Messdaten";
            resources.ApplyResources(this.ucMessdaten, "ucMessdaten");
            this.ucMessdaten.DisplayNameLabel = "Messdaten";
            this.ucMessdaten.FillComboWithChild = false;
            this.ucMessdaten.GesamteBreite = false;
            this.ucMessdaten.IndexDataControl = 1;
            this.ucMessdaten.IstDateinameExport = false;
            this.ucMessdaten.IstDateinameImport = false;
            this.ucMessdaten.IstVerzeichnis = false;
            this.ucMessdaten.Isy_DisplayMember = "WertBedeutung";
            this.ucMessdaten.Isy_Nullable = true;
            this.ucMessdaten.Isy_TypeName = null;
            this.ucMessdaten.Isy_ValueMember = null;
            this.ucMessdaten.KeineEinheit = false;
            this.ucMessdaten.Multiline = false;
            this.ucMessdaten.Name = "ucMessdaten";
            this.ucMessdaten.RefCombo_EntityInListCondition = null;
            this.ucMessdaten.ReferenzAlsCombobox = true;
            this.ucMessdaten.ReferenzAlsComboboxNullable = false;
            this.ucMessdaten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMessdaten.StringAlsCombobox = false;
            this.ucMessdaten.UseCompatibleTextRendering = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucZuflussdirekt
            // 
            this.ucZuflussdirekt.DataMember = "ZuflussDirekt";
            resources.ApplyResources(this.ucZuflussdirekt, "ucZuflussdirekt");
            this.ucZuflussdirekt.DisplayNameLabel = "ZuflussDirekt";
            this.ucZuflussdirekt.FillComboWithChild = false;
            this.ucZuflussdirekt.GesamteBreite = false;
            this.ucZuflussdirekt.IndexDataControl = 4;
            this.ucZuflussdirekt.IstDateinameExport = false;
            this.ucZuflussdirekt.IstDateinameImport = false;
            this.ucZuflussdirekt.IstVerzeichnis = false;
            this.ucZuflussdirekt.Isy_DisplayMember = "WertBedeutung";
            this.ucZuflussdirekt.Isy_Nullable = true;
            this.ucZuflussdirekt.Isy_TypeName = null;
            this.ucZuflussdirekt.Isy_ValueMember = null;
            this.ucZuflussdirekt.KeineEinheit = false;
            this.ucZuflussdirekt.Multiline = false;
            this.ucZuflussdirekt.Name = "ucZuflussdirekt";
            this.ucZuflussdirekt.RefCombo_EntityInListCondition = null;
            this.ucZuflussdirekt.ReferenzAlsCombobox = false;
            this.ucZuflussdirekt.ReferenzAlsComboboxNullable = false;
            this.ucZuflussdirekt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuflussdirekt.StringAlsCombobox = false;
            this.ucZuflussdirekt.UseCompatibleTextRendering = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucHerkunft
            // 
            this.ucHerkunft.DataMember = "Herkunft";
            resources.ApplyResources(this.ucHerkunft, "ucHerkunft");
            this.ucHerkunft.DisplayNameLabel = "Herkunft";
            this.ucHerkunft.FillComboWithChild = false;
            this.ucHerkunft.GesamteBreite = false;
            this.ucHerkunft.IndexDataControl = 3;
            this.ucHerkunft.IstDateinameExport = false;
            this.ucHerkunft.IstDateinameImport = false;
            this.ucHerkunft.IstVerzeichnis = false;
            this.ucHerkunft.Isy_DisplayMember = "WertBedeutung";
            this.ucHerkunft.Isy_Nullable = true;
            this.ucHerkunft.Isy_TypeName = null;
            this.ucHerkunft.Isy_ValueMember = null;
            this.ucHerkunft.KeineEinheit = false;
            this.ucHerkunft.Multiline = false;
            this.ucHerkunft.Name = "ucHerkunft";
            this.ucHerkunft.RefCombo_EntityInListCondition = null;
            this.ucHerkunft.ReferenzAlsCombobox = true;
            this.ucHerkunft.ReferenzAlsComboboxNullable = false;
            this.ucHerkunft.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHerkunft.StringAlsCombobox = false;
            this.ucHerkunft.UseCompatibleTextRendering = false;
            // 
            // ucZuflussModell
            // 
            this.ucZuflussModell.DataMember = "ZuflussModell";
            resources.ApplyResources(this.ucZuflussModell, "ucZuflussModell");
            this.ucZuflussModell.DisplayNameLabel = "ZuflussModell";
            this.ucZuflussModell.FillComboWithChild = false;
            this.ucZuflussModell.GesamteBreite = false;
            this.ucZuflussModell.IndexDataControl = 4;
            this.ucZuflussModell.IstDateinameExport = false;
            this.ucZuflussModell.IstDateinameImport = false;
            this.ucZuflussModell.IstVerzeichnis = false;
            this.ucZuflussModell.Isy_DisplayMember = "WertBedeutung";
            this.ucZuflussModell.Isy_Nullable = true;
            this.ucZuflussModell.Isy_TypeName = null;
            this.ucZuflussModell.Isy_ValueMember = null;
            this.ucZuflussModell.KeineEinheit = false;
            this.ucZuflussModell.Multiline = false;
            this.ucZuflussModell.Name = "ucZuflussModell";
            this.ucZuflussModell.RefCombo_EntityInListCondition = null;
            this.ucZuflussModell.ReferenzAlsCombobox = false;
            this.ucZuflussModell.ReferenzAlsComboboxNullable = false;
            this.ucZuflussModell.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuflussModell.StringAlsCombobox = false;
            this.ucZuflussModell.UseCompatibleTextRendering = false;
            // 
            // lblHerkFrischwasser
            // 
            resources.ApplyResources(this.lblHerkFrischwasser, "lblHerkFrischwasser");
            this.lblHerkFrischwasser.Name = "lblHerkFrischwasser";
            // 
            // lblHerkEinwohner
            // 
            resources.ApplyResources(this.lblHerkEinwohner, "lblHerkEinwohner");
            this.lblHerkEinwohner.Name = "lblHerkEinwohner";
            // 
            // ucFremdwasserzuschlag
            // 
            this.ucFremdwasserzuschlag.DataMember = "Fremdwasserzuschlag";
            resources.ApplyResources(this.ucFremdwasserzuschlag, "ucFremdwasserzuschlag");
            this.ucFremdwasserzuschlag.DisplayNameLabel = "Fremdwasserzuschlag";
            this.ucFremdwasserzuschlag.FillComboWithChild = false;
            this.ucFremdwasserzuschlag.GesamteBreite = false;
            this.ucFremdwasserzuschlag.IndexDataControl = 4;
            this.ucFremdwasserzuschlag.IstDateinameExport = false;
            this.ucFremdwasserzuschlag.IstDateinameImport = false;
            this.ucFremdwasserzuschlag.IstVerzeichnis = false;
            this.ucFremdwasserzuschlag.Isy_DisplayMember = "WertBedeutung";
            this.ucFremdwasserzuschlag.Isy_Nullable = true;
            this.ucFremdwasserzuschlag.Isy_TypeName = null;
            this.ucFremdwasserzuschlag.Isy_ValueMember = null;
            this.ucFremdwasserzuschlag.KeineEinheit = false;
            this.ucFremdwasserzuschlag.Multiline = false;
            this.ucFremdwasserzuschlag.Name = "ucFremdwasserzuschlag";
            this.ucFremdwasserzuschlag.RefCombo_EntityInListCondition = null;
            this.ucFremdwasserzuschlag.ReferenzAlsCombobox = false;
            this.ucFremdwasserzuschlag.ReferenzAlsComboboxNullable = false;
            this.ucFremdwasserzuschlag.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFremdwasserzuschlag.StringAlsCombobox = false;
            this.ucFremdwasserzuschlag.UseCompatibleTextRendering = false;
            // 
            // ucStundenmittel
            // 
            this.ucStundenmittel.DataMember = "Stundenmittel";
            resources.ApplyResources(this.ucStundenmittel, "ucStundenmittel");
            this.ucStundenmittel.DisplayNameLabel = "Stundenmittel";
            this.ucStundenmittel.FillComboWithChild = false;
            this.ucStundenmittel.GesamteBreite = false;
            this.ucStundenmittel.IndexDataControl = 4;
            this.ucStundenmittel.IstDateinameExport = false;
            this.ucStundenmittel.IstDateinameImport = false;
            this.ucStundenmittel.IstVerzeichnis = false;
            this.ucStundenmittel.Isy_DisplayMember = "WertBedeutung";
            this.ucStundenmittel.Isy_Nullable = true;
            this.ucStundenmittel.Isy_TypeName = null;
            this.ucStundenmittel.Isy_ValueMember = null;
            this.ucStundenmittel.KeineEinheit = false;
            this.ucStundenmittel.Multiline = false;
            this.ucStundenmittel.Name = "ucStundenmittel";
            this.ucStundenmittel.RefCombo_EntityInListCondition = null;
            this.ucStundenmittel.ReferenzAlsCombobox = false;
            this.ucStundenmittel.ReferenzAlsComboboxNullable = false;
            this.ucStundenmittel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStundenmittel.StringAlsCombobox = false;
            this.ucStundenmittel.UseCompatibleTextRendering = false;
            // 
            // ucWasserverbrauch
            // 
            this.ucWasserverbrauch.DataMember = "Wasserverbrauch";
            resources.ApplyResources(this.ucWasserverbrauch, "ucWasserverbrauch");
            this.ucWasserverbrauch.DisplayNameLabel = "Wasserverbrauch";
            this.ucWasserverbrauch.FillComboWithChild = false;
            this.ucWasserverbrauch.GesamteBreite = false;
            this.ucWasserverbrauch.IndexDataControl = 4;
            this.ucWasserverbrauch.IstDateinameExport = false;
            this.ucWasserverbrauch.IstDateinameImport = false;
            this.ucWasserverbrauch.IstVerzeichnis = false;
            this.ucWasserverbrauch.Isy_DisplayMember = "WertBedeutung";
            this.ucWasserverbrauch.Isy_Nullable = true;
            this.ucWasserverbrauch.Isy_TypeName = null;
            this.ucWasserverbrauch.Isy_ValueMember = null;
            this.ucWasserverbrauch.KeineEinheit = false;
            this.ucWasserverbrauch.Multiline = false;
            this.ucWasserverbrauch.Name = "ucWasserverbrauch";
            this.ucWasserverbrauch.RefCombo_EntityInListCondition = null;
            this.ucWasserverbrauch.ReferenzAlsCombobox = false;
            this.ucWasserverbrauch.ReferenzAlsComboboxNullable = false;
            this.ucWasserverbrauch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucWasserverbrauch.StringAlsCombobox = false;
            this.ucWasserverbrauch.UseCompatibleTextRendering = false;
            // 
            // ucEinwohner
            // 
            this.ucEinwohner.DataMember = "Einwohner";
            resources.ApplyResources(this.ucEinwohner, "ucEinwohner");
            this.ucEinwohner.DisplayNameLabel = "Einwohner";
            this.ucEinwohner.FillComboWithChild = false;
            this.ucEinwohner.GesamteBreite = false;
            this.ucEinwohner.IndexDataControl = 4;
            this.ucEinwohner.IstDateinameExport = false;
            this.ucEinwohner.IstDateinameImport = false;
            this.ucEinwohner.IstVerzeichnis = false;
            this.ucEinwohner.Isy_DisplayMember = "WertBedeutung";
            this.ucEinwohner.Isy_Nullable = true;
            this.ucEinwohner.Isy_TypeName = null;
            this.ucEinwohner.Isy_ValueMember = null;
            this.ucEinwohner.KeineEinheit = false;
            this.ucEinwohner.Multiline = false;
            this.ucEinwohner.Name = "ucEinwohner";
            this.ucEinwohner.RefCombo_EntityInListCondition = null;
            this.ucEinwohner.ReferenzAlsCombobox = false;
            this.ucEinwohner.ReferenzAlsComboboxNullable = false;
            this.ucEinwohner.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucEinwohner.StringAlsCombobox = false;
            this.ucEinwohner.UseCompatibleTextRendering = false;
            // 
            // ucAbzug
            // 
            this.ucAbzug.DataMember = "Abzug";
            resources.ApplyResources(this.ucAbzug, "ucAbzug");
            this.ucAbzug.DisplayNameLabel = "Abzug";
            this.ucAbzug.FillComboWithChild = false;
            this.ucAbzug.GesamteBreite = false;
            this.ucAbzug.IndexDataControl = 4;
            this.ucAbzug.IstDateinameExport = false;
            this.ucAbzug.IstDateinameImport = false;
            this.ucAbzug.IstVerzeichnis = false;
            this.ucAbzug.Isy_DisplayMember = "WertBedeutung";
            this.ucAbzug.Isy_Nullable = true;
            this.ucAbzug.Isy_TypeName = null;
            this.ucAbzug.Isy_ValueMember = null;
            this.ucAbzug.KeineEinheit = false;
            this.ucAbzug.Multiline = false;
            this.ucAbzug.Name = "ucAbzug";
            this.ucAbzug.RefCombo_EntityInListCondition = null;
            this.ucAbzug.ReferenzAlsCombobox = false;
            this.ucAbzug.ReferenzAlsComboboxNullable = false;
            this.ucAbzug.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbzug.StringAlsCombobox = false;
            this.ucAbzug.UseCompatibleTextRendering = false;
            // 
            // ucAbrechnungszeitraum
            // 
            this.ucAbrechnungszeitraum.DataMember = "Abrechnungszeitraum";
            resources.ApplyResources(this.ucAbrechnungszeitraum, "ucAbrechnungszeitraum");
            this.ucAbrechnungszeitraum.DisplayNameLabel = "Abrechnungszeitraum";
            this.ucAbrechnungszeitraum.FillComboWithChild = false;
            this.ucAbrechnungszeitraum.GesamteBreite = false;
            this.ucAbrechnungszeitraum.IndexDataControl = 4;
            this.ucAbrechnungszeitraum.IstDateinameExport = false;
            this.ucAbrechnungszeitraum.IstDateinameImport = false;
            this.ucAbrechnungszeitraum.IstVerzeichnis = false;
            this.ucAbrechnungszeitraum.Isy_DisplayMember = "WertBedeutung";
            this.ucAbrechnungszeitraum.Isy_Nullable = true;
            this.ucAbrechnungszeitraum.Isy_TypeName = null;
            this.ucAbrechnungszeitraum.Isy_ValueMember = null;
            this.ucAbrechnungszeitraum.KeineEinheit = false;
            this.ucAbrechnungszeitraum.Multiline = false;
            this.ucAbrechnungszeitraum.Name = "ucAbrechnungszeitraum";
            this.ucAbrechnungszeitraum.RefCombo_EntityInListCondition = null;
            this.ucAbrechnungszeitraum.ReferenzAlsCombobox = false;
            this.ucAbrechnungszeitraum.ReferenzAlsComboboxNullable = false;
            this.ucAbrechnungszeitraum.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbrechnungszeitraum.StringAlsCombobox = false;
            this.ucAbrechnungszeitraum.UseCompatibleTextRendering = false;
            // 
            // ucFrischwasserverbrauch
            // 
            this.ucFrischwasserverbrauch.DataMember = "Frischwasserverbrauch";
            resources.ApplyResources(this.ucFrischwasserverbrauch, "ucFrischwasserverbrauch");
            this.ucFrischwasserverbrauch.DisplayNameLabel = "Frischwasserverbrauch";
            this.ucFrischwasserverbrauch.FillComboWithChild = false;
            this.ucFrischwasserverbrauch.GesamteBreite = false;
            this.ucFrischwasserverbrauch.IndexDataControl = 4;
            this.ucFrischwasserverbrauch.IstDateinameExport = false;
            this.ucFrischwasserverbrauch.IstDateinameImport = false;
            this.ucFrischwasserverbrauch.IstVerzeichnis = false;
            this.ucFrischwasserverbrauch.Isy_DisplayMember = "WertBedeutung";
            this.ucFrischwasserverbrauch.Isy_Nullable = true;
            this.ucFrischwasserverbrauch.Isy_TypeName = null;
            this.ucFrischwasserverbrauch.Isy_ValueMember = null;
            this.ucFrischwasserverbrauch.KeineEinheit = false;
            this.ucFrischwasserverbrauch.Multiline = false;
            this.ucFrischwasserverbrauch.Name = "ucFrischwasserverbrauch";
            this.ucFrischwasserverbrauch.RefCombo_EntityInListCondition = null;
            this.ucFrischwasserverbrauch.ReferenzAlsCombobox = false;
            this.ucFrischwasserverbrauch.ReferenzAlsComboboxNullable = false;
            this.ucFrischwasserverbrauch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFrischwasserverbrauch.StringAlsCombobox = false;
            this.ucFrischwasserverbrauch.UseCompatibleTextRendering = false;
            // 
            // ucFaktor
            // 
            this.ucFaktor.DataMember = "Faktor";
            resources.ApplyResources(this.ucFaktor, "ucFaktor");
            this.ucFaktor.DisplayNameLabel = "Faktor";
            this.ucFaktor.FillComboWithChild = false;
            this.ucFaktor.GesamteBreite = false;
            this.ucFaktor.IndexDataControl = 4;
            this.ucFaktor.IstDateinameExport = false;
            this.ucFaktor.IstDateinameImport = false;
            this.ucFaktor.IstVerzeichnis = false;
            this.ucFaktor.Isy_DisplayMember = "WertBedeutung";
            this.ucFaktor.Isy_Nullable = true;
            this.ucFaktor.Isy_TypeName = null;
            this.ucFaktor.Isy_ValueMember = null;
            this.ucFaktor.KeineEinheit = false;
            this.ucFaktor.Multiline = false;
            this.ucFaktor.Name = "ucFaktor";
            this.ucFaktor.RefCombo_EntityInListCondition = null;
            this.ucFaktor.ReferenzAlsCombobox = false;
            this.ucFaktor.ReferenzAlsComboboxNullable = false;
            this.ucFaktor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFaktor.StringAlsCombobox = false;
            this.ucFaktor.UseCompatibleTextRendering = false;
            // 
            // ucZufluss
            // 
            this.ucZufluss.DataMember = "Zufluss";
            resources.ApplyResources(this.ucZufluss, "ucZufluss");
            this.ucZufluss.DisplayNameLabel = " ";
            this.ucZufluss.FillComboWithChild = false;
            this.ucZufluss.GesamteBreite = false;
            this.ucZufluss.IndexDataControl = 4;
            this.ucZufluss.IstDateinameExport = false;
            this.ucZufluss.IstDateinameImport = false;
            this.ucZufluss.IstVerzeichnis = false;
            this.ucZufluss.Isy_DisplayMember = "WertBedeutung";
            this.ucZufluss.Isy_Nullable = true;
            this.ucZufluss.Isy_TypeName = null;
            this.ucZufluss.Isy_ValueMember = null;
            this.ucZufluss.KeineEinheit = false;
            this.ucZufluss.Multiline = false;
            this.ucZufluss.Name = "ucZufluss";
            this.ucZufluss.RefCombo_EntityInListCondition = null;
            this.ucZufluss.ReferenzAlsCombobox = false;
            this.ucZufluss.ReferenzAlsComboboxNullable = false;
            this.ucZufluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZufluss.StringAlsCombobox = false;
            this.ucZufluss.UseCompatibleTextRendering = false;
            // 
            // ucArt
            // 
            this.ucArt.DataMember = "Abwasserart";
            resources.ApplyResources(this.ucArt, "ucArt");
            this.ucArt.DisplayNameLabel = "Abwasserart";
            this.ucArt.FillComboWithChild = false;
            this.ucArt.GesamteBreite = false;
            this.ucArt.IndexDataControl = 3;
            this.ucArt.IstDateinameExport = false;
            this.ucArt.IstDateinameImport = false;
            this.ucArt.IstVerzeichnis = false;
            this.ucArt.Isy_DisplayMember = "WertBedeutung";
            this.ucArt.Isy_Nullable = true;
            this.ucArt.Isy_TypeName = null;
            this.ucArt.Isy_ValueMember = null;
            this.ucArt.KeineEinheit = false;
            this.ucArt.Multiline = false;
            this.ucArt.Name = "ucArt";
            this.ucArt.RefCombo_EntityInListCondition = null;
            this.ucArt.ReferenzAlsCombobox = true;
            this.ucArt.ReferenzAlsComboboxNullable = false;
            this.ucArt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucArt.StringAlsCombobox = false;
            this.ucArt.UseCompatibleTextRendering = false;
            // 
            // ucZeitmuster
            // 
            this.ucZeitmuster.ControlPosition = 128;
            this.ucZeitmuster.DataMember = "Zeitmuster";
            resources.ApplyResources(this.ucZeitmuster, "ucZeitmuster");
            this.ucZeitmuster.DisplayNameLabel = "Zeitmuster";
            this.ucZeitmuster.FillComboWithChild = false;
            this.ucZeitmuster.GesamteBreite = false;
            this.ucZeitmuster.IndexDataControl = 1;
            this.ucZeitmuster.IstDateinameExport = false;
            this.ucZeitmuster.IstDateinameImport = false;
            this.ucZeitmuster.IstVerzeichnis = false;
            this.ucZeitmuster.Isy_DisplayMember = "WertBedeutung";
            this.ucZeitmuster.Isy_Nullable = true;
            this.ucZeitmuster.Isy_TypeName = null;
            this.ucZeitmuster.Isy_ValueMember = null;
            this.ucZeitmuster.KeineEinheit = false;
            this.ucZeitmuster.Multiline = false;
            this.ucZeitmuster.Name = "ucZeitmuster";
            this.ucZeitmuster.RefCombo_EntityInListCondition = null;
            this.ucZeitmuster.ReferenzAlsCombobox = true;
            this.ucZeitmuster.ReferenzAlsComboboxNullable = false;
            this.ucZeitmuster.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZeitmuster.StringAlsCombobox = false;
            this.ucZeitmuster.UseCompatibleTextRendering = false;
            // 
            // tabStoffe
            // 
            this.tabStoffe.Controls.Add(this.panelStoffe);
            resources.ApplyResources(this.tabStoffe, "tabStoffe");
            this.tabStoffe.Name = "tabStoffe";
            this.tabStoffe.UseVisualStyleBackColor = true;
            // 
            // panelStoffe
            // 
            this.panelStoffe.Controls.Add(this.gridStoffe);
            resources.ApplyResources(this.panelStoffe, "panelStoffe");
            this.panelStoffe.Name = "panelStoffe";
            // 
            // gridStoffe
            // 
            resources.ApplyResources(this.gridStoffe, "gridStoffe");
            this.gridStoffe.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.gridStoffe.DefaultEntity = null;
            this.gridStoffe.DefaultEntity2 = null;
            this.gridStoffe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStoffe.Images"))));
            this.gridStoffe.KatalogdefinitionTabelle = null;
            this.gridStoffe.Name = "gridStoffe";
            this.gridStoffe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridStoffe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridStoffe.PreviewInfo.ZoomFactor = 75D;
            this.gridStoffe.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridStoffe.PrintInfo.MeasurementPrinterName = null;
            this.gridStoffe.ShowObjectType = false;
            this.gridStoffe.ShowState = false;
            this.gridStoffe.PropBag = resources.GetString("gridStoffe.PropBag");
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // FrmEinzeleinleiter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmEinzeleinleiter";
            this.Load += new System.EventHandler(this.FrmEinzeleinleiter_Load);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabLage.ResumeLayout(false);
            this.tabLage.PerformLayout();
            this.tabHerkunft.ResumeLayout(false);
            this.tabHerkunft.PerformLayout();
            this.tabStoffe.ResumeLayout(false);
            this.panelStoffe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
