/*
 * Keeps a parameter-set form and its current entity in step in both directions: the Init methods
 * read the entity and set radio buttons, enabled states and colours, while the CheckedChanged
 * handlers write the user's choice back into the entity. A write to the entity raises
 * OnEntityPropertyChanged, which reruns only the Init method for that property and then
 * InitButtons. Setting a radio button's Checked inside an Init method fires its CheckedChanged
 * handler, which writes the same value back into the entity. The buttons start a simulation, open
 * the result database or open the transfer dialog, each acting on currentEntity and doing nothing
 * when it is null.
 */
namespace Evdania.HE_Editor
{
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Gui.Controls;
    using Evdania.Gui.Forms;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Formular für den Zeitbeiwert-Parametersatz.
    /// </summary>
    public partial class FrmZebevParametersatz : ObjectZebevParameter
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public FrmZebevParametersatz()
        {
            // Builds the controls and wires the event handlers declared in the designer part; the
            // entity-dependent state is applied later by the Init methods.
            InitializeComponent();
        }

        /// <summary>
        /// Initialisierungsmethode des Frontends.
        /// </summary>
        protected override void Init()
        {
            // Unlike OnDataSourcePositionChanged, this does not call InitButtons,
            // InitErgebnisausgabe or InitRegenspende.
            base.Init();
            this.InitBerechnenAls();
            this.InitEckdaten();
            this.InitRegendauer();
            this.InitNeubemessung();
            this.InitProfil();
        }

        /// <summary>
        /// Setzt Eigenschaften der UserControls abhängig vom übergebenen <paramref name="bEnable"/>.
        /// </summary>
        /// <param name="bEnable">Enable-Flag</param>
        protected override void EnableUserControls(bool bEnable)
        {
            // The dependent states are applied after the base call, so on the same controls they
            // override whatever the base method set.
            base.EnableUserControls(bEnable);

            // When disabling, nothing is reapplied, so every control keeps the state the base
            // method gave it.
            if (bEnable)
            {
                this.InitBerechnenAls();
                this.InitEckdaten();
                this.InitRegendauer();
                this.InitNeubemessung();
                this.InitProfil();
                this.InitButtons();
                this.InitErgebnisausgabe();
            }
        }

        /// <summary>
        /// Wird nach Änderungen an der DataSource aufgerufen
        /// </summary>
        /// <param name="bSetLastPosition">Wird auf <c>True</c> gesetzt, wenn die letzte Position wieder aufgerufen werden soll.</param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            // A new record is shown, so every dependent state is rebuilt from it, including the
            // button states and the background colours.
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            this.InitBerechnenAls();
            this.InitEckdaten();
            this.InitRegendauer();
            this.InitNeubemessung();
            this.InitProfil();
            this.InitButtons();
            this.InitErgebnisausgabe();
            this.InitRegenspende();
        }

        /// <summary>
        /// Triggert das Prüfen der aktuell angezeigten Daten.
        /// </summary>
        public override void ValidateCurrentEntity()
        {
            base.ValidateCurrentEntity();
            // The simulation button depends on entity.Error, so the buttons are refreshed after
            // each validation.
            this.InitButtons();
        }

        #region --- Binding Events ---

        /// <summary>
        /// Wird bei OnPropertyChanged aufgerufen.
        /// </summary>
        /// <param name="sender">Objekt, das das Event auslöst</param>
        /// <param name="e">Änderungen an den Eigenschaften eines Objekts</param>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Only the Init method for the changed property runs; for example, a change to
            // "Kostra" re-enables either ucKostraDatensatz or ucRegenspende.
            if (e.PropertyName == "System")
            {
                this.InitBerechnenAls();
            }
            else if (e.PropertyName == "Kostra")
            {
                this.InitEckdaten();
            }
            else if (e.PropertyName == "MinRegendauer")
            {
                this.InitRegendauer();
            }
            else if (e.PropertyName == "Neubemessung")
            {
                this.InitNeubemessung();
            }
            else if (e.PropertyName == "Standardprofile")
            {
                this.InitProfil();
            }
            else if (e.PropertyName == "AlteAusgabe")
            {
                this.InitErgebnisausgabe();
            }

            // These two properties decide which of the two input fields is required, so their
            // background colours are set again.
            if (e.PropertyName == "MinRegendauer" || e.PropertyName == "Kostra")
            {
                this.InitRegenspende();
            }

            // Runs for every property, because Neubemessung and the validation errors decide which
            // buttons are enabled.
            this.InitButtons();
        }
        #endregion --- Binding Events ---

        /// <summary>
        /// Marks the active input as required and the inactive one as disabled by colour; it reads
        /// the radio buttons rather than the entity, so it must run after InitEckdaten has set
        /// them.
        /// </summary>
        protected void InitRegenspende()
        {
            if (this.currentEntity != null)
            {
                this.ucRegenspende.SetControlBackColor(this.rbReinhold.Checked ? EvdaniaUserControl.NotOptionalColor : EvdaniaUserControl.DisabledBackColor);
                this.ucKostraDatensatz.SetControlBackColor(this.rbKostra.Checked ? EvdaniaUserControl.NotOptionalColor : EvdaniaUserControl.DisabledBackColor);

            }
        }

        /// <summary>
        /// Initialisiert den Reiter Ergebnisausgabe.
        /// </summary>
        private void InitErgebnisausgabe()
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;
                // A missing AlteAusgabe value counts as true, so on a new record the five
                // output-file fields start enabled.
                bool alteAusgabe = true;
                if (entity.AlteAusgabe.HasValue)
                {
                    alteAusgabe = entity.AlteAusgabe.Value;
                }

                this.ucZebevCSVAusgabedatei.Enabled = alteAusgabe;
                this.ucLaufendeAusgabedateiCSV.Enabled = alteAusgabe;
                this.ucLaufendeAusgabedateiIsybauEY.Enabled = alteAusgabe;
                this.ucSeriensimulationAusgabedatei.Enabled = alteAusgabe;
                this.ucLaufendeAusgabedateiAlt2.Enabled = alteAusgabe;
            }
        }

        /// <summary>
        /// Initialisiert die Buttons im Formular.
        /// </summary>
        private void InitButtons()
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;
                // The transfer button requires both an existing result database and the
                // Neubemessung mode.
                this.btnResult.Enabled = entity.ErgebnisdatenbankExistiert();
                this.btnÜbernehmen.Enabled = (this.btnResult.Enabled && entity.Neubemessung);
                // A simulation can only be started when the entity reports no errors, that is,
                // when Error is an empty string.
                this.btnSimulation.Enabled = (entity.Error.Length == 0);
            }
            else
            {
                this.btnResult.Enabled = false;
                this.btnÜbernehmen.Enabled = false;
                this.btnSimulation.Enabled = false;
            }
        }

        /// <summary>
        /// Initialisierungsmethode des Frontends.
        /// Initialisiert die Obergruppe Bemessung.
        /// </summary>
        private void InitNeubemessung()
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;

                // The Neubemessung group is enabled only for new design; Nachrechnung disables all
                // five fields in it.
                if (entity.Neubemessung)
                {
                    this.rbNeubemessung.Checked = true;
                    this.grpNeubemessung.Enabled = true;
                }
                else
                {
                    this.rbNachrechnung.Checked = true;
                    this.grpNeubemessung.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Initialisierungsmethode des Frontends.
        /// Initialisiert das Optionsbuttons im Bereich berechnen als.
        /// </summary>
        private void InitBerechnenAls()
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;
                // For an EKanalart value not listed here, the radio buttons keep their previous
                // state.
                switch (entity.System)
                {
                    case EKanalart.Mischwasser:
                        this.rbMischsystem.Checked = true;
                        break;
                    case EKanalart.Regenwasser:
                        this.rbRegenwasser.Checked = true;
                        break;
                    case EKanalart.Schmutzwasser:
                        this.rbSchmutzwasser.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Initialisierungsmethode des Frontends.
        /// Initialisiert das Optionsbuttons im Bereich Statistische Eckdaten.
        /// </summary>
        private void InitEckdaten()
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;

                // Kostra and the fixed rain intensity (Regenspende) exclude each other: exactly
                // one of the two inputs is enabled.
                if (entity.Kostra)
                {
                    this.ucRegenspende.Enabled = false;
                    this.ucKostraDatensatz.Enabled = true;
                    this.rbKostra.Checked = true;
                }
                else
                {
                    this.ucRegenspende.Enabled = true;
                    this.ucKostraDatensatz.Enabled = false;
                    this.rbReinhold.Checked = true;
                }
            }
        }

        /// <summary>
        /// Initialisierungsmethode des Frontends.
        /// Initialisiert das Optionsbuttons im Bereich Regendauer.
        /// </summary>
        private void InitRegendauer()
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;

                // Manual mode is shown only while a minimum duration is stored. After the user
                // picks Manuell without entering a value, a later re-init selects Automatisch
                // again.
                if (entity.MinRegendauer != null)
                {
                    this.rbManuell.Checked = true;
                    this.ucMinRegendauer.Enabled = true;
                }
                else
                {
                    this.rbAutomatisch.Checked = true;
                    this.ucMinRegendauer.Enabled = false;
                }

                // This uses the radio state set just above, so the colour matches the mode that
                // was decided.
                this.ucMinRegendauer.SetControlBackColor(this.rbManuell.Checked ? EvdaniaUserControl.NotOptionalColor : EvdaniaUserControl.DisabledBackColor);
            }
        }

        /// <summary>
        /// Initialisierungsmethode des Frontends.
        /// Initialisiert das Optionsbuttons im Bereich Profil.
        /// </summary>
        private void InitProfil()
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;

                // With Standardprofile set, the custom profile list cannot be edited.
                if (entity.Standardprofile)
                {
                    this.ucProfilListe.Enabled = false;
                }
                else
                {
                    this.ucProfilListe.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Öffnet den Frage-Dialog ob die Simulation ausgeführt werden soll.
        /// Anschließend wird die Datenbank gespeichert und im Erfolgsfall die Simulation gestartet.
        /// </summary>
        private void btnSimulation_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the entity name passes CheckEntityName and the user confirms
            // the dialog.
            if (this.currentEntity != null && this.CheckEntityName())
            {
                if (HelperClassDialog.SimulationAusfuehren())
                {
                    // The database is saved before the Zebev run is started.
                    EditorManager.MainWindow.SaveDB();
                    ZebevParametersatzDO entity = currentEntity;
                    entity.SimulationStarten(RechenlaufParametersatzDO.EStartTyp.Zebev);
                }
            }
        }

        /// <summary>
        /// Öffnet die Ergebnisdatenbank.
        /// </summary>
        private void btnResult_Click(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;
                entity.ErgebnisdatenbankOeffnen();
            }
        }

        /// <summary>
        /// Öffnet den Übernahmedialog
        /// </summary>
        private void btnÜbernehmen_Click(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                // Any exception from building or showing the dialog is shown as a message instead
                // of being passed to the caller.
                try
                {
                    FrmZebevUebernahme uebernimmDlg = new FrmZebevUebernahme();
                    // The dialog gets its parameter set before it is shown.
                    uebernimmDlg.zebpar = currentEntity;
                    uebernimmDlg.ShowDialog();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
        }

        /// <summary>
        /// Wird bei Checked-Changed aufgerufen.
        /// Setzt die Eigenschaft im Objekt.
        /// </summary>
        /// <param name="sender">Änderungsobjekt</param>
        /// <param name="e">Eventargument zur Initialisierung der <see cref="Control"/> </param>
        private void rbMischsystem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;

                // The designer wires all three system radio buttons here, so this fires for both
                // the button being unchecked and the one being checked. It reads which button is
                // checked instead of the sender; if none is checked, System stays unchanged.
                if (this.rbMischsystem.Checked == true)
                {
                    entity.System = EKanalart.Mischwasser;
                }
                else if (this.rbRegenwasser.Checked == true)
                {
                    entity.System = EKanalart.Regenwasser;
                }
                else if (this.rbSchmutzwasser.Checked == true)
                {
                    entity.System = EKanalart.Schmutzwasser;
                }
            }
        }

        /// <summary>
        /// Wird bei Checked-Changed aufgerufen.
        /// Setzt die Eigenschaft im Objekt.
        /// </summary>
        /// <param name="sender">Änderungsobjekt</param>
        /// <param name="e">Eventargument zur Initialisierung der <see cref="Control"/> </param>
        private void rbKostra_CheckedChanged(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;

                // This is shared by rbKostra and rbReinhold, so any change that leaves rbKostra
                // unchecked stores false.
                if (this.rbKostra.Checked == true)
                {
                    entity.Kostra = true;
                }
                else
                {
                    entity.Kostra = false;
                }
            }
        }

        /// <summary>
        /// Wird bei Checked-Changed aufgerufen.
        /// Setzt die Eigenschaft der Regendauer im Objekt.
        /// </summary>
        /// <param name="sender">Änderungsobjekt</param>
        /// <param name="e">Eventargument zur Initialisierung der <see cref="Control"/> </param>
        private void rbAutomatisch_CheckedChanged(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;

                // This is shared by rbManuell and rbAutomatisch. Switching to Automatisch clears
                // the stored duration; switching to Manuell only enables the field, and the value
                // stays null until one is entered.
                if (this.rbAutomatisch.Checked == true)
                {
                    this.ucMinRegendauer.Enabled = false;
                    entity.MinRegendauer = null;
                }
                else
                {
                    this.ucMinRegendauer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Wird bei Checked-Changed aufgerufen.
        /// </summary>
        /// <param name="sender">Änderungsobjekt</param>
        /// <param name="e">Eventargument zur Initialisierung der <see cref="Control"/> </param>
        private void rbNeubemessung_CheckedChanged(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                ZebevParametersatzDO entity = currentEntity;
                // This is shared by both Bemessung radio buttons. The entity takes the state of
                // rbNeubemessung, so both events of one switch store the same value.
                entity.Neubemessung = rbNeubemessung.Checked;
            }
        }

        public override void ShowHelp()
        {
            // Opens the application's help file at the topic for this parameter set.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.Zebevparameter);
        }

        private void tabErgebnisausgabe_Enter(object sender, EventArgs e)
        {
            if (this.currentEntity == null)
            {
                return;
            }

            ZebevParametersatzDO entity = currentEntity;

            // Entering the output tab with no result file name set fills in the entity's default
            // name, so the field is not left empty.
            if (String.IsNullOrEmpty(entity.ErgebnisAusgabedatei))
            {
                entity.SetDefaultNameErgebnisAusgabedatei();
            }
        }

    }
}
