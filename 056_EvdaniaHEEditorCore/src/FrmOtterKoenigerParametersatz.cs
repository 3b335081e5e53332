using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using PelraRo;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Dialog for editing of Otter-Königer parameter sets: method, settings, model rain events, simulation preparation
    /// and evaluation, one step at a time.
    /// </summary>
    public partial class FrmOtterKoenigerParametersatz : ObjectOtterKoenigerParametersatzDO, IFrmSerienParametersatz
    {
        /// <summary>
        /// Current view state of form = content display
        /// </summary>
        private EViewState currentViewState;

        //-------------------------------------------------------------------

        #region Constructor

        /// <summary>
        /// basic constructor
        /// </summary>
        public FrmOtterKoenigerParametersatz()
        {
            InitializeComponent();

            isUndoAllowed = false;
        }
        #endregion

        //-------------------------------------------------------------------

        #region Init Data
        /// <summary>
        /// Initialize editing controls.
        /// </summary>
        protected override void Init()
        {
            // call base class Init!
            base.Init();

            InitVorgaben();
            InitEreignisse();
            InitErgebnisanzeige();

            // Set display of window
            SetViewState();
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            // The base enables every step button; the steps the set cannot go to yet are disabled again.
            SetViewState();
        }

        /// <summary>
        /// Event-handler for event DataSource-PositionChanged
        /// </summary>
        /// <param name="bSetLastPosition"></param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // A set that has events opens on its events, any other on the method.
            currentViewState = HasEreignisse() ? EViewState.e2EreignisAnzeige : EViewState.e0Art;

            InitVorgaben();
            ucLzParamSimVorbSerieEinzel1.Init();
            InitEreignisse();
            ucOtterKoenigerErgebnis1.Init();

            // Set display of window
            SetViewState();
        }

        /// <summary>
        /// Event-handling for changes to the underlying entity.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == "Wiederkehrzeit" || e.PropertyName == "KostraDatensatz" || e.PropertyName == "ArtBestimmungNiederschlagshoehe")
            {
                ucOtterKoenigerVorgaben1.InitButtonErzeugen();
                ucOtterKoenigerEreignisseAnzeigen1.UpdateColumnModellregenRegensumme();
            }
            else if (e.PropertyName == "Regenreihe")
            {
                ucOtterKoenigerVorgabenModellregengruppen1.EntityChanged();
            }
            else if (e.PropertyName == "ErgebnisAusgabedatei")
            {
                ucOtterKoenigerErgebnis1.EntityChanged(currentEntity);
            }
        }
        #endregion

        //-------------------------------------------------------------------

        #region Validate

        /// <summary>
        /// Validierung der Eingabefelder
        /// </summary>
        public override void ValidateCurrentEntity()
        {
            // call base class
            base.ValidateCurrentEntity();

            if (ucLzParamSimVorbSerieEinzel1.EntityValidated != null)
                ucLzParamSimVorbSerieEinzel1.EntityValidated();
        }
        #endregion

        //-------------------------------------------------------- Internal Stuff -
        #region Internal Stuff
        private bool HasEreignisse()
        {
            return currentEntity != null && currentEntity.GetSimpleEreignisListe().Count > 0;
        }

        /// <summary>
        /// Init input of the set's method and of the settings of both methods.
        /// </summary>
        private void InitVorgaben()
        {
            ucOtterKoenigerMethode1.InitMethode();
            ucOtterKoenigerVorgaben1.InitVorgaben();
            ucOtterKoenigerVorgaben1.InitButtonErzeugen();
            ucOtterKoenigerVorgabenModellregengruppen1.EntityChanged();
        }

        /// <summary>
        /// Init display of the model rain events.
        /// </summary>
        private void InitEreignisse()
        {
            ucOtterKoenigerEreignisseAnzeigen1.InitEreignisse();
            ucOtterKoenigerEreignisseAnzeigen1.UpdateColumnModellregenRegensumme();
        }

        /// <summary>
        /// Set display of window according with current state.
        /// </summary>
        private void SetViewState()
        {
            bool bHasEntity = (currentEntity != null);
            bool hasEreignisse = HasEreignisse();
            if (!bHasEntity)
                currentViewState = EViewState.e0Art;

            // The method can be chosen only while the set has no events; events, preparation and evaluation only
            // once it has.
            SetStateButtonDefault(btnState0, bHasEntity && !hasEreignisse);
            SetStateButtonDefault(btnState1, bHasEntity);
            SetStateButtonDefault(btnState2, hasEreignisse);
            SetStateButtonDefault(btnState3, hasEreignisse);
            SetStateButtonDefault(btnState4, hasEreignisse);

            bool otterKoeniger = ucOtterKoenigerMethode1.ModellregengruppenMethode == EModellregengruppenMethode.OTTER_KOENIGER;
            ucOtterKoenigerMethode1.Visible = currentViewState == EViewState.e0Art;
            ucOtterKoenigerVorgaben1.Visible = currentViewState == EViewState.e1EreignisAuswahl && otterKoeniger;
            ucOtterKoenigerVorgabenModellregengruppen1.Visible = currentViewState == EViewState.e1EreignisAuswahl && !otterKoeniger;
            ucOtterKoenigerEreignisseAnzeigen1.Visible = currentViewState == EViewState.e2EreignisAnzeige;
            ucLzParamSimVorbSerieEinzel1.Visible = currentViewState == EViewState.e3SimVorbereitung;
            ucOtterKoenigerErgebnis1.Visible = currentViewState == EViewState.e4Auswertung;

            if (bHasEntity)
            {
                SetStateButtonPushed(new[] { btnState0, btnState1, btnState2, btnState3, btnState4 }[(int)currentViewState]);
            }
        }

        /// <summary>
        /// Set option button to default style.
        /// </summary>
        private void SetStateButtonDefault(Button b, bool enabled)
        {
            b.Enabled = enabled;
            b.FlatStyle = FlatStyle.Standard;
            b.Font = new Font(b.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Set option button to pushed style.
        /// </summary>
        private void SetStateButtonPushed(Button b)
        {
            // A flat style marks the step currently shown; a click on it is ignored.
            b.FlatStyle = FlatStyle.Flat;
            b.Font = new Font(b.Font, FontStyle.Underline);
        }

        private void btnState_Click(object sender, EventArgs e)
        {
            Button b = sender as Button;
            if (b.FlatStyle == FlatStyle.Flat)
                return;

            if (b == btnState4)
            {
                currentEntity.GetAnzahlBerechnung();
                ucOtterKoenigerErgebnis1.Init();
            }
            currentViewState = (EViewState)Array.IndexOf(new[] { btnState0, btnState1, btnState2, btnState3, btnState4 }, b);
            SetViewState();
        }

        public void DoSerieErzeugen(bool? stayInViewVorgaben)
        {
            if (currentEntity == null)
                return;

            // Only the Otter-Königer unit model rains are generated here; model rain groups from a rain series are not.
            if (currentEntity.ArtModellregengruppenMethode != EModellregengruppenMethode.OTTER_KOENIGER)
            {
                MessageBox.Show(Properties.Resources.NichtVorhanden + ": " + EModellregengruppenMethode.STATISTIK_AUS_REGENREIHE);
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                RegenutilOtterKoeniger.CreateModellregenEreignisse(currentEntity);
            }
            catch (Exception ex)
            {
                // A KOSTRA record whose depths the statistic cannot take (KOSTRA-DWD 2020) is refused in a message;
                // the events made before it go again.
                currentEntity.DeleteEreignisse();
                Cursor = Cursors.Default;
                MessageBox.Show(this, ex.Message);
            }
            InitEreignisse();
            ValidateCurrentEntity();
            Cursor = Cursors.Default;

            // null leaves the step as it is.
            if (stayInViewVorgaben == false && HasEreignisse())
                currentViewState = EViewState.e2EreignisAnzeige;
            SetViewState();
        }

        public void InitErgebnisanzeige()
        {
            ucOtterKoenigerErgebnis1.Init();
            // Moves to the evaluation only from the preparation (a started batch).
            if (currentEntity != null && currentViewState == EViewState.e3SimVorbereitung)
            {
                currentViewState = EViewState.e4Auswertung;
                SetViewState();
            }
        }

        /// <summary>
        /// Check the name of the current entity.
        /// </summary>
        /// <returns>result of the base class check</returns>
        public bool CheckEntityName()
        {
            return base.CheckEntityName();
        }
        #endregion
    }
}
