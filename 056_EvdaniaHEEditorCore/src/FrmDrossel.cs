/*
 * A property dialog edits one DrosselDO entity, the current item of the base dialog's data source,
 * which the base class exposes as currentEntity. The base class drives the lifecycle, and the
 * overrides hook into it. Enabling the controls, moving to another record and some property
 * changes all re-run the same refreshes: which input fields are visible for the Typ, the table's
 * column captions for TypWasserstand, and the event balance control. A shaft control also receives
 * every property change, and undo resets the table grid after the base undo.
 */
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Basestructures;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Dialog für die Eigenschaften des Entity: Drossel
    /// </summary>
    public partial class FrmDrossel : ObjectDrosselDO
    {
        public FrmDrossel()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            base.Init();
            ucZugeordneteGruppen1.Init(bindingSource1);
            // The characteristic-curve button is made visible only when HE7intern returns true;
            // otherwise it keeps the visibility from the designer resources.
            if (HelperClassBase.HE7intern())
                btnKennlinie.Visible = true;
        }

        protected override void FrmObjektdialog_Load(object sender, System.EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);

            // The shaft control's set button is disabled only when the dialog is shown modally and
            // IsFogPro is false.
            if (Modal && !EditorManager.Manager.IsFogPro)
                ucSchachtObenUnten.DisableSetButton();

        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            InitTyp();
            InitGridSpalten();
            ucEreignisbilanzierung1.Init();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == "Typ")
                InitTyp();

            if (e.PropertyName == "TypWasserstand")
                InitGridSpalten();

            if (e.PropertyName == "Ereignisbilanzierung"
                || e.PropertyName == "EreignisIndividuell")
                ucEreignisbilanzierung1.Init();

            ucSchachtObenUnten.OnEntityPropertyChanged(sender, e);
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            InitTyp();
            InitGridSpalten();
            ucEreignisbilanzierung1.Init();
            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        protected override void btnUndo_Click(object sender, System.EventArgs e)
        {
            base.btnUndo_Click(sender, e);
            // The grid is reset after the base undo has run.
            gridTabelle.ResetGridValues();
        }

        /// <summary>
        /// Spaltenbeschriftungen aktualisieren.
        /// </summary>
        private void InitGridSpalten()
        {
            DrosselDO drosselDO = currentEntity;

            // With no current entity, the captions keep their previous values.
            if (drosselDO == null)
                return;

            gridTabelle.EvdaniaCaptions[0] = Resources.NummerAbk;
            // If TypWasserstand is true, the second column reads as impoundment height; if false,
            // it reads as pressure difference.
            gridTabelle.EvdaniaCaptions[1] = drosselDO.TypWasserstand
                ? Resources.DrosselTabelle_Einstauhoehe
                : Resources.DrosselTabelle_Druckdifferenz;
            gridTabelle.EvdaniaCaptions[2] = Resources.DrosselTabelle_Durchfluss;
            // The captions are edited in the array first and take effect only through SetCaptions.
            gridTabelle.SetCaptions();
            gridTabelle.SetColHeaderHeight(ColumnCaptionHeightFaktor.Doppelt);
        }

        private void InitTyp()
        {
            if (currentEntity != null)
            {
                DrosselDO drosselDO = currentEntity;

                // Funktional shows the exponent and coefficient fields and hides the table, and
                // any other Typ does the reverse. With no entity, only the table is hidden.
                if (drosselDO.Typ == EDrossel.Funktional)
                {
                    ucExponent.Visible = true;
                    ucKoeffizient.Visible = true;
                    gridTabelle.Visible = false;
                }
                else
                {
                    ucKoeffizient.Visible = false;
                    ucExponent.Visible = false;
                    gridTabelle.Visible = true;
                }
            }
            else
                gridTabelle.Visible = false;
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.DrosselnDefinieren);
        }

        private void btnKennlinie_Click(object sender, System.EventArgs e)
        {
            if (currentEntity != null)
            {
                KanteDO baseColumn = currentEntity;
                
                // Each click opens another non-modal window with this dialog's icon.
                new FrmKennlinieSonderbauwerke(baseColumn) { Icon = Icon }.Show();
            }
        }
    }

    public class ObjectDrosselDO : FrmObjektdialog<DrosselDO> { }
}
