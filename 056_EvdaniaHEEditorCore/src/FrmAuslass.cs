/*
 * Edits an outlet record and adapts its controls to the host mode and to the outlet's Typ. The
 * constructor sets the host-dependent buttons and tabs once. Load, record navigation and a change
 * of the Typ property all call AuslassTypChanged, which decides which grids, pickers and fields
 * apply. The button handlers pass the current node either to the owner view, when it is an
 * IGipsManager, or to the entity's own methods.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmAuslass : ObjectAuslassDO
    {
        public FrmAuslass()
        {
            InitializeComponent();

            // This only ever sets Visible to true; outside Acad mode the value from the resources
            // stays in effect.
            if (EditorManager.Manager.IsAcad)
            {
                btnInterpolateGelaendehoehe.Visible = true;
            }

            btnHaltungen.Visible = EditorManager.Manager.IsAcad;
            btnGHAusDEM.Visible = EditorManager.Manager.IsAcad;

            if (!EditorManager.Manager.IsFogPro)
            {
                // Removing the page takes it off the tab strip, while the field still holds the
                // page.
                tabControl1.TabPages.Remove(tab2D);
            }
        }

        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);
            // The measured-data picker lists only MessdatenDO entries whose Typ is one value per
            // time point.
            ucMessdaten.RefCombo_EntityInListCondition =
                (ent) => ent is MessdatenDO dat && dat.Typ == EZeitreihe.ZeitreiheEinWertProZeitpunkt;
            // With no current record the type-dependent layout is skipped, so controls keep their
            // designer state.
            if (currentEntity != null)
            {
                AuslassTypChanged();
            }
            if (Modal)
            {
                ucxyKoordinate1.DisableSetButton();
            }
        }

        protected override void Init()
        {
            // Assigned before base.Init runs and left null when there is no owner view.
            _EntityPendingChangedEventHandling = netzansichtOwner?.GetEntityPendingChangedEventHandling<AuslassDO>();

            base.Init();

            ucZugeordneteGruppen1.Init(bindingSource1);
            ucBehandlung.Init(bindingSource1);
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            // Re-evaluated on each move so the visible grids match the newly selected record's
            // Typ.
            AuslassTypChanged();
            ucZugeordneteGruppen1.DataSourcePositionChanged();
            ucBehandlung.DataSourcePositionChanged();
        }

        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            if (e.PropertyName == "Typ")
            {
                AuslassTypChanged();
            }
        }

        private void AuslassTypChanged()
        {
            var singleAuslassDO = currentEntity;

            if (singleAuslassDO == null)
            {
                return;
            }

            // Example: Typ Tide shows only the support-point grid, hides the measured-data picker
            // and disables the constant water level. A Typ matching none of the five branches
            // leaves both grids as the previous record left them.
            if (singleAuslassDO.Typ == EAuslasstyp.Konstant
                || singleAuslassDO.Typ == EAuslasstyp.Frei || singleAuslassDO.Typ == EAuslasstyp.Abflussmengen)
            {
                gridStuetzpunkte.Visible = false;
                gridZeitreihe.Visible = false;
            }

            if (singleAuslassDO.Typ == EAuslasstyp.Tide)
            {
                gridStuetzpunkte.Visible = true;
                gridZeitreihe.Visible = false;
            }

            if (singleAuslassDO.Typ == EAuslasstyp.Zeitreihe)
            {
                gridStuetzpunkte.Visible = false;
                gridZeitreihe.Visible = true;
            }

            // Measured data (Abflussmengen) also matches the hide-both-grids branch above, so it shows only the
            // measured-data picker.
            if (singleAuslassDO.Typ == EAuslasstyp.Abflussmengen)
            {
                ucMessdaten.Visible = true;
            }
            else
            {
                ucMessdaten.Visible = false;
            }

            if (singleAuslassDO.Typ == EAuslasstyp.Konstant)
            {
                ucKonstanterWasserspiegel.Enabled = true;
            }
            else
            {
                ucKonstanterWasserspiegel.Enabled = false;
            }
        }

        protected override void btnUndo_Click(object sender, EventArgs e)
        {
            base.btnUndo_Click(sender, e);
            // After the base undo, both grids reload their values so they show the restored data.
            gridStuetzpunkte.ResetGridValues();
            gridZeitreihe.ResetGridValues();
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.AuslassschaechteDefinieren);
        }

        private void btnInterpolateGelaendehoehe_Click(object sender, EventArgs e)
        {
            if (!(netzansichtOwner is IGipsManager manager))
            {
                return;
            }
            // The form goes behind other windows while the interpolation runs and returns to the
            // front afterwards.
            SendToBack();
            manager.DoGelaendehoehenInterpolation(GetCurrentEntity() as KnotenDO);
            BringToFront();
        }

        private void btnHaltungen_Click(object sender, EventArgs e)
        {
            if (currentEntity is KnotenDO knotenDO)
            {
                knotenDO.HaltungssohlenAnpassen();
            }
        }

        private void btnGHAusDEM_Click(object sender, EventArgs e)
        {
            // The using block disposes the switcher on every path, including both early returns.
            using (new ResourceSwitcherGips())
            {
                if (!(netzansichtOwner is IGipsManager manager))
                {
                    return;
                }
                var knotenDO = GetCurrentEntity() as KnotenDO;
                // Without both coordinates the handler returns silently, with no message.
                if (knotenDO is null || knotenDO.XKoordinate == null || knotenDO.YKoordinate == null)
                {
                    return;
                }
                var result = manager.GetDHAndDHFromDEM(knotenDO);
                // A null result means no elevation was found, so the user gets a message and
                // Gelaendehoehe is left unchanged.
                if (result != null)
                {
                    knotenDO.Gelaendehoehe = result.Value;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.FrmKnotenKeineDEMHoehendaten);
                }
            }
        }
    }
}
