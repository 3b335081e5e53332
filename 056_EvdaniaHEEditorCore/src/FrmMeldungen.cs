// Written for the build from its caller (HbsHelper's list of the height transformation's messages):
// the editor's message window, the validator's messages of the model in 049's message grid.
namespace Evdania.HE_Editor.Core
{
    using System;
    using System.Windows.Forms;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Gui.Controls;
    using Evdania.Gui.Forms;
    using Evdania.HE_Editor.Core.Properties;

    /// <summary>
    /// Meldungsliste des Modells: ein Doppelklick führt zum Objekt der Meldung
    /// </summary>
    public class FrmMeldungen : Form
    {
        private readonly EvdaniaMeldungGrid grid;
        private readonly Button btnNeuPruefen;
        private ExtranSystem extranSystem;

        public FrmMeldungen(bool neuPruefenSichtbar)
        {
            Text = Resources.Meldungen;
            Size = new System.Drawing.Size(800, 400);
            grid = new EvdaniaMeldungGrid { Dock = DockStyle.Fill };
            grid.DoubleClick += (s, e) => ZumObjekt();

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var btnSchliessen = new Button { Text = Resources.Schließen, AutoSize = true };
            btnSchliessen.Click += (s, e) => Close();
            var btnEinstellungen = new Button { Text = Resources.MeldungenEinstellungen, AutoSize = true };
            btnEinstellungen.Click += (s, e) => ShowEinstellungenClick?.Invoke(this, EventArgs.Empty);
            btnNeuPruefen = new Button { Text = Resources.MeldungenAktualisieren, AutoSize = true, Visible = neuPruefenSichtbar };
            btnNeuPruefen.Click += (s, e) => Aktualisieren();
            buttons.Controls.Add(btnSchliessen);
            buttons.Controls.Add(btnEinstellungen);
            buttons.Controls.Add(btnNeuPruefen);

            Controls.Add(grid);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Die Einstellungen (der Prüfungen) sollen geöffnet werden; Sender ist das Fenster
        /// </summary>
        public event EventHandler ShowEinstellungenClick;

        /// <summary>
        /// Ein Doppelklick öffnet den Dialog des Objekts (sonst wird in der Netzansicht auf das Objekt gezoomt)
        /// </summary>
        public bool AllowEdit { get; set; }

        /// <summary>
        /// Das Modell, dessen Meldungen gezeigt werden
        /// </summary>
        public ExtranSystem ExtranSystem
        {
            get { return extranSystem; }
            set
            {
                extranSystem = value;
                Aktualisieren();
            }
        }

        public void SetNetzansichtOwner(INetzansichtOwner owner)
        {
            grid.SetNetzansichtOwner(owner);
        }

        /// <summary>
        /// Liest die Meldungen neu aus dem Validator des Modells
        /// </summary>
        public void Aktualisieren()
        {
            grid.MeldungsListe = extranSystem?.Validator.GetList();
        }

        private void ZumObjekt()
        {
            if (extranSystem == null)
                return;
            if (AllowEdit)
                grid.EditSelectedError(extranSystem);
            else
                grid.ZoomSelectedError(extranSystem);
        }
    }
}
