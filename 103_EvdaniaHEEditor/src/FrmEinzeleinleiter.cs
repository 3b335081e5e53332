/*
 * Edits one Einzeleinleiter record, whose Herkunft decides which input fields are enabled and
 * which Stoff grid is shown. The constructor groups the input controls into one list per Herkunft
 * plus a list of all of them, and EnableControls first disables the full list and then enables the
 * group for the current Herkunft. InitStoffe binds either the record's own editable Stoff grid or
 * a read-only grid of the referenced Siedlungstyp's Stoffe. The base-class hooks for init,
 * position change, property change, enabling and closing rerun the enabling, the Stoff binding and
 * BerechneZuflussModell on the current record. Two further helpers derive an automatic name and a
 * position from the referenced Rohr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Extran.ToolsCommon;

using Evdania.HE_Editor.Properties;


namespace Evdania.HE_Editor
{
    /// <summary>
    /// Formular zur Eingabe einzelner Einleiter.
    /// </summary>
    public partial class FrmEinzeleinleiter : ObjectEinzeleinleiterDO
    {
        /// <summary>
        /// Each of the four lists below holds the fields enabled for one Herkunft; ucArt, ucFaktor
        /// and ucZeitmuster sit in more than one list.
        /// </summary>
        private List<EvdaniaUserControl> listCtlDirekt = new List<EvdaniaUserControl>();
        private List<EvdaniaUserControl> listCtlSTyp = new List<EvdaniaUserControl>();
        private List<EvdaniaUserControl> listCtlFrischW = new List<EvdaniaUserControl>();
        private List<EvdaniaUserControl> listCtlEinwohner = new List<EvdaniaUserControl>();
        /// <summary>
        /// Union of the four groups, with each control listed once; EnableControls disables this
        /// list first, so a control left out here would keep the enabled state an earlier Herkunft
        /// gave it.
        /// </summary>
        private List<EvdaniaUserControl> listCtlAll = new List<EvdaniaUserControl>();

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public FrmEinzeleinleiter()
        {
            // Must run first, because the lists below take the control fields that it creates.
            InitializeComponent();
            // --------------------------------- Registrieren der Eingabefelder ---------------------------------------------------

            // ---- Zufluss ex Tabsheet Direkteinleitung --------------------
            listCtlDirekt.AddRange(new EvdaniaUserControl[] { ucZufluss, ucFaktor, ucZeitmuster, ucArt });
            // ---- Ex Tabsheet Siedlungstyp --------------------------------
            listCtlSTyp.AddRange(new EvdaniaUserControl[] { ucTeileinzugsgebiet, ucArt, ucFaktor });
            // ---- Ex Tabsheet Frischwasser --------------------------------
            listCtlFrischW.AddRange(new EvdaniaUserControl[] { ucFrischwasserverbrauch, ucZeitmuster, ucFaktor, ucAbrechnungszeitraum, ucAbzug, ucArt });
            // ---- Ex Tabsheet Einwohner------------------------------------
            listCtlEinwohner.AddRange(new EvdaniaUserControl[] { ucEinwohner, ucWasserverbrauch, ucZeitmuster, ucFaktor, ucStundenmittel, ucFremdwasserzuschlag });

            // ---- ucEnableList einmal ex. jeweils ----
            listCtlAll.AddRange(new EvdaniaUserControl[] { ucFrischwasserverbrauch, ucAbrechnungszeitraum, ucEinwohner, ucWasserverbrauch, ucZufluss, ucZeitmuster, ucFaktor, ucStundenmittel, ucFremdwasserzuschlag, ucAbzug, ucTeileinzugsgebiet, ucArt});

            // Stoffgrids muessen eingeblendet werden
            panelTezgStoffe.Location = panelStoffe.Location;
            // The Siedlungstyp panel is laid over the own-Stoffe panel with the same bounds, and
            // EnableControls shows only one of the two at a time.
            panelTezgStoffe.Size     = panelStoffe.Size;
            // Widens the grid from its designer width of 305 to the 482 of gridStoffe, now that
            // its panel has grown from 176 to 485.
            gridTezgStoffe.Size      = gridStoffe.Size;
        }
        #region Events

        private void btnTakeKnoten_Click(object sender, EventArgs e)
        {
            BusinessEntity entity = GetCurrentEntity();
            // Without a current record the button does nothing.
            if (entity == null) return;
            // Fills the record's Rohr reference, which is the property ucHaltung is bound to.
            HelperClassDialog.SetHaltungRef(entity, "Rohr");
        }

        /// <summary>
        /// Eventhandler zur PositionsÄnderung des Datasource
        /// </summary>
        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            // Refreshes the field groups, the computed Zufluss model and the Stoff grids for the
            // newly current record.
            if (currentEntity == null) return;
            EnableControls((currentEntity as EinzeleinleiterDO).Herkunft);
            UpdateBerechneteFelder();
            InitStoffe();
        }
        /// <summary>
        /// Berechnete Felder und Feldinhalte aktualisieren
        /// </summary>
        private void UpdateBerechneteFelder()
        {
            if (currentEntity == null) return;
            EinzeleinleiterDO einzeleinleiterDO = currentEntity as EinzeleinleiterDO;
            // Changes to ZuflussModell itself are excluded in OnEntityPropertyChanged, so a change
            // this calculation raises on that property does not call it again.
            einzeleinleiterDO.BerechneZuflussModell();
        }
        #endregion // Events


        #region Overrides

        /// <summary>
        /// ClassInit: Initialisierung für die GUI-Klasse.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // Each grid gets a DefaultEntity of the Stoff type it lists.
            gridStoffe.DefaultEntity = BaseEntity.CreateEntity<StoffEinzeleinleiterDO>();
            gridTezgStoffe.DefaultEntity = BaseEntity.CreateEntity<StoffSiedlungstypDO>();
            // The group control is bound even with no current record, so it follows a record
            // added or selected later.
            ucZugeordneteGruppen1.Init(bindingSource1);
            // Without a current record the Stoff grids stay unbound and nothing is calculated; a
            // later position change does this work.
            if (currentEntity == null) return;

            InitStoffe();
            UpdateBerechneteFelder();
        }

        /// <summary>
        /// Veraenderung der Steuerelemente
        /// </summary>
        /// <param name="bEnable"></param>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // Without a record the state set by the base class is kept.
            if (currentEntity == null) return;
            // Nur nach Herkunft steuern
            EnableControls((currentEntity as EinzeleinleiterDO).Herkunft);
        }

        /// <summary>
        /// Initialisiere Stoffgrid für Einleiter
        /// </summary>
        private void InitStoffe()
        {
            if (currentEntity == null) return;
            // ---- Abhängig der Herkunft ----
            EinzeleinleiterDO einleiterDO = currentEntity as EinzeleinleiterDO;
            // Every Herkunft except Siedlungstyp carries its own Stoff values, which are edited in
            // gridStoffe.
            if (einleiterDO.Herkunft != EHerkunft.Siedlungstyp)
            {
                gridStoffe.EditActive = false;
                einleiterDO.ResetStoffgroesse(false);
                // Referenzen aufbauen
                BindingSource dsStoffe = new BindingSource();
                // Lists only the Stoff rows whose EinzeleinleiterRef is this record, wrapped in a
                // new BindingSource on every call.
                dsStoffe.DataSource = this.ExtranSystem.GetBindingList<StoffEinzeleinleiterDO>(sp => sp.EinzeleinleiterRef == einleiterDO);
                gridStoffe.DataSource = dsStoffe;
                // ---- Zeitmuster einlesen ----
                List<ZeitmusterDO> listZeitmuster = ExtranSystem.GetList<ZeitmusterDO>();
                C1.Win.C1TrueDBGrid.ValueItems zvi = gridStoffe.Columns["Zeitmuster"].ValueItems;
                // The list is cleared first because InitStoffe runs on every position and Herkunft
                // change. The trailing empty entry lets a row have no Zeitmuster, so Zeitmuster A
                // and B give a combo offering A, B and the empty value.
                zvi.Values.Clear();
                foreach (ZeitmusterDO zeit in listZeitmuster)
                    zvi.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem(zeit.Name, zeit.Name));
                zvi.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("", ""));
                zvi.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox;
            }
            else
            {
                // Runs on every call in this branch, including each move onto a record whose
                // Herkunft is already Siedlungstyp.
                einleiterDO.DeleteStoffgroessen();
                // Without a Siedlungstyp reference the read-only grid keeps whatever it was last
                // bound to.
                if (einleiterDO.TeileinzugsgebietRef != null)
                {
                    einleiterDO.TeileinzugsgebietRef.ResetStoffgroesse(false);
                    gridTezgStoffe.EditActive = false;
                    // Referenzen aufbauen
                    BindingSource dsTezgStoffe = new BindingSource();
                    // Rows are the Stoffe whose SiedlungstypRef is the record's
                    // TeileinzugsgebietRef, the field labelled Siedlungstyp.
                    dsTezgStoffe.DataSource = this.ExtranSystem.GetBindingList<StoffSiedlungstypDO>(sp => sp.SiedlungstypRef == einleiterDO.TeileinzugsgebietRef);
                    gridTezgStoffe.DataSource = dsTezgStoffe;
                    // nur Anzeige
                    gridTezgStoffe.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Veraendert Enable-Eigenschaften der Felder und Controls nach gewählter
        /// Herkünft des einzelnen Einleiters.
        /// </summary>
        /// <param name="herkunft"></param>
        private void EnableControls(EHerkunft herkunft)
        {
            // Starts from the default layout, with the own Stoffe panel shown and all Herkunft
            // fields disabled; only the Siedlungstyp case swaps the panels.
            panelStoffe.Visible = true;
            panelTezgStoffe.Visible = false;
            EnableControlsList(listCtlAll, false);
            this.SuspendLayout();
            switch (herkunft)
            {
                case EHerkunft.Direkt:
                    EnableControlsList(listCtlDirekt, true);
                    break;
                case EHerkunft.Einwohner:
                    EinzeleinleiterDO einleiterDO = currentEntity as EinzeleinleiterDO;
                    // Einwohner forces the Abwasserart to Schmutzwasser, and the check avoids a
                    // needless write when the value already matches.
                    if (einleiterDO.Abwasserart != EAbwasserArt.Schmutzwasser)
                            einleiterDO.Abwasserart = EAbwasserArt.Schmutzwasser;
                    // ucArt is not in this group, so the forced Abwasserart stays disabled here.
                    EnableControlsList(listCtlEinwohner, true);
                    break;
                case EHerkunft.Frischwasserverbrauch:
                    EnableControlsList(listCtlFrischW, true);
                    break;
                case EHerkunft.Siedlungstyp:
                    EnableControlsList(listCtlSTyp, true);
                    panelStoffe.Visible = false;
                    panelTezgStoffe.Visible = true;
                    break;
                default:
                    // An unknown value shows a message and leaves every field in listCtlAll
                    // disabled.
                    MessageBox.Show("Unbekannter HerkunftsTyp: " + herkunft.ToString());
                    break;
            }
            // Pairs with the SuspendLayout above.
            this.ResumeLayout();
        }

        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.Einzeleinleiter);
        }

        /// <summary>
        /// Touches only the controls whose state differs, so a control already in the target state
        /// keeps its colour. Enabled fields get NotOptionalColor and disabled ones the system
        /// control colour.
        /// </summary>
        private void EnableControlsList(List<EvdaniaUserControl> list, bool bEnable)
        {
            foreach (EvdaniaUserControl ctl in list)
            {
                if (ctl.Enabled != bEnable)
                {
                    ctl.Enabled = bEnable;
                    ctl.BackColor = bEnable ? EvdaniaUserControl.NotOptionalColor : SystemColors.Control;
                }
            }
        }


        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            if (currentEntity == null) return;
            // A Herkunft change reselects the field group and rebinds the Stoff grids at once.
            if (e.PropertyName.Equals("Herkunft"))
            {
                EnableControls((currentEntity as EinzeleinleiterDO).Herkunft);
                InitStoffe();
            }
            // Choosing a Rohr may give an unnamed record an automatic name.
            if(e.PropertyName == "Rohr")
            {
                SetNameFromHerkunft();
            }
            // The Zuord prefix covers the ZuordnungGesperrt and ZuordnUnabhEZG fields on the Lage
            // tab, and ZuflussModell is the result of the calculation itself.
            if (!e.PropertyName.Equals("Name")
                && !e.PropertyName.Equals("Kommentar")
                && !e.PropertyName.StartsWith("Zuord")
                && !e.PropertyName.Equals("ZuflussModell"))
            {
                // eventuell noch inkl. berechnete Felder NICHT auf ChangedState
                UpdateBerechneteFelder();
            }
        }

        protected override void OnCloseClicked()
        {
            base.OnCloseClicked();
            // Recalculates the referenced Rohr's constants only when there is a record with a
            // Rohr.
            if (currentEntity == null || (currentEntity as EinzeleinleiterDO).RohrRef == null)
                return;
            // Rohrkonstanten neu berechnen
            (currentEntity as EinzeleinleiterDO).RohrRef.BerechneKonstantenZuflussTezg();
        }
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            if (currentEntity == null) return;
            // Rebinds the Stoffe, sets the field groups and recalculates, then lets the group
            // control follow the new position.
            InitStoffe();
            EnableControls((currentEntity as EinzeleinleiterDO).Herkunft);
            UpdateBerechneteFelder();
            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }
        /// <summary>
        /// Name bei Direkteinleitern ggf setzen.
        /// </summary>
        private void SetNameFromHerkunft()
        {
            if (currentEntity == null) return;
            EinzeleinleiterDO einleiterDO = currentEntity as EinzeleinleiterDO;
            // ---- Name ist immer zu Setzen -------
            if (String.IsNullOrEmpty(einleiterDO.Name) && einleiterDO.RohrRef != null && !String.IsNullOrEmpty(einleiterDO.RohrRef.Name))
            {
                // Reached only when the record has no name and its Rohr has one, and the suffix
                // encodes the Herkunft; for example, Rohr R12 with Herkunft Direkt becomes
                // R12_DIR1 if that name is free.
                switch (einleiterDO.Herkunft)
                {
                    case EHerkunft.Siedlungstyp:
                        einleiterDO.Name = GetEinleiterAutoName(einleiterDO.RohrRef, "_STY");
                        break;
                    case EHerkunft.Direkt:
                        einleiterDO.Name = GetEinleiterAutoName(einleiterDO.RohrRef, "_DIR");
                        break;
                    case EHerkunft.Frischwasserverbrauch:
                        einleiterDO.Name = GetEinleiterAutoName(einleiterDO.RohrRef, "_FWV");
                        break;
                    case EHerkunft.Einwohner:
                        einleiterDO.Name = GetEinleiterAutoName(einleiterDO.RohrRef, "_EWW");
                        break;
                }
            }
        }

        /// <summary>
        /// Only names of Einzeleinleiter on the same Rohr are checked for clashes, and names on
        /// other Rohre are ignored.
        /// </summary>
        private string GetEinleiterAutoName(RohrDO rohr, string strPostfix)
        {
            string name = rohr.Name + strPostfix;
            List<EinzeleinleiterDO> list = ExtranSystem.GetList<EinzeleinleiterDO>(el => el.RohrRef == rohr);
            // so lange, bis ein Name zu finden ist, der noch nicht benutzt wird
            bool bSearch = true;
            int i = 1;
            string strName = string.Empty;
            // Counts up from 1 and returns the first unused name; with R12_DIR1 and R12_DIR2
            // taken, i runs 1, 2, 3 and R12_DIR3 is returned.
            while (bSearch)
            {
                strName = name + i.ToString();
                if (list.Find(el => el.Name == strName) == null)
                    bSearch = false;
                i++;
            }
            return strName;
        }
        #endregion // Overrides


        private void cmdAutoposition_Click(object sender, System.EventArgs e)
        {
            if (currentEntity == null)
                return;
            EinzeleinleiterDO einzeleinleiter = currentEntity as EinzeleinleiterDO;
            // Without a Rohr there is nothing to place the record on.
            if (einzeleinleiter.RohrRef == null)
                return;
            // Asks for confirmation only when both coordinates are set; with one or none set they
            // are overwritten silently.
            if (einzeleinleiter.XKoordinate != null)
            {
                if (einzeleinleiter.YKoordinate != null)
                {
                    if (MessageBox.Show(this, Evdania.HE_Editor.Properties.Resources.ReplaceExistingValues, "", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
            }
            // The second argument tells the Rohr whether the record has Herkunft Siedlungstyp.
            PointF ptf = einzeleinleiter.RohrRef.GetEinleiterKoordinaten (5, einzeleinleiter.Herkunft == EHerkunft.Siedlungstyp);
            // A point with X or Y equal to 0 is treated as failure, so no coordinate is written.
            if (ptf.X == 0 || ptf.Y == 0)
            {
                MessageBox.Show(this, Evdania.HE_Editor.Properties.Resources.NotPossibleGettinKoordinates, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            einzeleinleiter.XKoordinate = (double)ptf.X;
            einzeleinleiter.YKoordinate = (double)ptf.Y;
        }

        private void tabLage_Click(object sender, EventArgs e)
        {
        
        }

    }
}
