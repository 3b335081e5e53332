using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Frm Schieber.
    /// </summary>
    public partial class FrmSchieber : ObjectSchieberDO
    {
        #region constructor
        /// <summary>
        /// Frm Schieber.
        /// </summary>
        public FrmSchieber()
        {
            InitializeComponent();
        }
        #endregion constructor

        /// <summary>
        /// ShowHelp() - Anzeige der Online-Hilfe zur Objektdefinition
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SchieberDefinieren);
        }

        /// <summary>
        /// Init user controls fro this dialog.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            InitProfil();

            ucZugeordneteGruppen1.Init(this.bindingSource1);
            ucEreignisbilanzierung1.Init();

            // The characteristic curve button stays hidden unless HE7intern() holds.
            if (HelperClassBase.HE7intern())
                btnKennlinie.Visible = true;
        }

        /// <summary>
        /// FrmObjektdialog_Load 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);
            // In a modal dialog the set button of the location control is disabled, unless the
            // editor runs as FogPro.
            if (this.Modal && !EditorManager.Manager.IsFogPro)
                this.ucSchachtObenUnten1.DisableSetButton();
        }

        /// <summary>
        /// Das Aktivieren/Deaktivieren der Controls.
        /// </summary>
        /// <param name="bEnable">true = Daten sind bearbeitbar.</param>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // Enabling resets the width field by the profile rule again, which
            // base.EnableUserControls may have overridden.
            InitProfil();
            ucEreignisbilanzierung1.Init();
        }

        /// <summary>
        /// OnDataSourcePositionChanged
        /// </summary>
        /// <param name="bSetLastPosition">set last position</param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            InitProfil();
            ucZugeordneteGruppen1.DataSourcePositionChanged();
            ucEreignisbilanzierung1.Init();
        }

        /// <summary>
        /// Propertyänderung im Entity
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            // Any property whose name contains "Geometrie" re-runs InitProfil, including
            // Geometrie2MM itself, so a width typed for a round profile is cleared again at once.
            if (e.PropertyName == "Profiltyp" || e.PropertyName.Contains("Geometrie"))
                InitProfil();

            if (e.PropertyName == "Ereignisbilanzierung" || e.PropertyName == "EreignisIndividuell")
                ucEreignisbilanzierung1.Init();

            // Forwarded unconditionally, so the location control sees every entity change, not
            // just the filtered ones.
            this.ucSchachtObenUnten1.OnEntityPropertyChanged(sender, e);
        }

        /// <summary>
        /// Initialisiert das Profil, z. B. bei ändern der Daten oder einem neuen Datensatz.
        /// </summary>
        private void InitProfil()
        {
            // Without a current SchieberDO there is nothing to adjust, so the width control keeps
            // its previous enabled state.
            if (!(this.currentEntity is SchieberDO schieber))
                return;

            // A round profile has no separate width, so the width field is disabled and its value
            // cleared to null; any stored width is lost when the profile switches to round.
            bool rundesProfil = schieber.Profiltyp == EProfiltyp.Kreis;
            this.ucGeometrie2.Enabled = !rundesProfil;
            if (rundesProfil)
                schieber.Geometrie2MM = null;
        }

        private void btnKennlinie_Click(object sender, EventArgs e)
        {
            if (this.currentEntity == null)
                return;
            // Opened modeless, so several curve windows can be open at once; the cast yields null
            // if the entity is not a SchieberDO.
            var form = new FrmKennlinieSonderbauwerke(currentEntity)
            {
                Icon = this.Icon
            };
            form.Show();
        }
    }
}
