/*
 * Keeps the outlet form's type-dependent controls in step with the current record.
 * AuslassTypChanged runs on load, on every record position change and whenever the entity's Typ
 * property changes; it shows the support-point grid, the time-series grid or neither, and enables
 * the constant-water-level field only for that type. Init hands the form's binding source to the
 * group control, which is refreshed after each position change. Undo resets both grids once the
 * base undo has run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public partial class FrmAuslass : ObjectAuslassDO
    {
        public FrmAuslass()
        {
            InitializeComponent();
        }

        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);

            if (currentEntity != null)
            {
                AuslassTypChanged();
            }
        }

        protected override void Init()
        {
            base.Init();

            // The group control shares the form's binding source, so the DataSourcePositionChanged
            // call below follows the same record.
            ucZugeordneteGruppen1.Init(bindingSource1);
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            AuslassTypChanged();

            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Only a change to Typ affects grid visibility; other property changes leave the
            // layout as it is.
            if (e.PropertyName == "Typ")
            {
                AuslassTypChanged();
            }
        }

        private void AuslassTypChanged()
        {
            if (currentEntity == null)
                return;

            // A Typ matching none of the five tested values leaves both grids as they were for the
            // previous record.
            if ((currentEntity as AuslassDO).Typ == EAuslasstyp.wehr ||
                (currentEntity as AuslassDO).Typ == EAuslasstyp.konstanterWasserspiegel ||
                (currentEntity as AuslassDO).Typ == EAuslasstyp.schuetz)
            {
                gridStuetzpunkte.Visible = false;
                gridZeitreihe.Visible = false;
            }

            if ((currentEntity as AuslassDO).Typ == EAuslasstyp.tabelle)
            {
                gridStuetzpunkte.Visible = true;
                gridZeitreihe.Visible = false;
            }

            if ((currentEntity as AuslassDO).Typ == EAuslasstyp.zeitreihe)
            {
                gridStuetzpunkte.Visible = false;
                gridZeitreihe.Visible = true;
            }

            // For example, wehr hides both grids and disables this field, while
            // konstanterWasserspiegel hides both grids and enables it.
            if ((currentEntity as AuslassDO).Typ == EAuslasstyp.konstanterWasserspiegel)
                ucKonstanterWasserspiegel.Enabled = true;
            else
                ucKonstanterWasserspiegel.Enabled = false;
        }

        /// <summary>
        /// Überladen, weil beim Undo der Stützpunktgrid und die Zeitreihe wiederhergestellt werden muss
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnUndo_Click(object sender, System.EventArgs e)
        {
            base.btnUndo_Click(sender, e);

            gridStuetzpunkte.ResetGridValues();
            gridZeitreihe.ResetGridValues();
        }

        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.AuslassschaechteDefinieren);
        }
    }
}
