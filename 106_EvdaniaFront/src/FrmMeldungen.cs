// Added with the build: the message window of the simulation front, written from its callers
// (FrmFront): lists the errors, warnings and information of the model's validator.
using System.Windows.Forms;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;

namespace Evdania.Front
{
    internal class FrmMeldungen : Form
    {
        private readonly ListView lvMeldungen;
        private readonly Button cmdNeuPruefen;

        public FrmMeldungen(bool bNeuPruefeSichtbar)
        {
            Text = Properties.Resources.Meldungen;
            Size = new System.Drawing.Size(700, 400);
            lvMeldungen = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvMeldungen.Columns.Add(Properties.Resources.MeldungArt, 90);
            lvMeldungen.Columns.Add(Properties.Resources.MeldungKategorie, 120);
            lvMeldungen.Columns.Add(Properties.Resources.MeldungText, 460);
            cmdNeuPruefen = new Button { Dock = DockStyle.Bottom, Text = Properties.Resources.Aktualisieren, Visible = bNeuPruefeSichtbar };
            cmdNeuPruefen.Click += (s, e) => Aktualisieren();
            Controls.Add(lvMeldungen);
            Controls.Add(cmdNeuPruefen);
        }

        /// <summary>
        /// The system whose validator messages are listed.
        /// </summary>
        public EvdaniaSystem ExtranSystem { get; set; }

        public bool NeuPruefeSichtbar
        {
            get { return cmdNeuPruefen.Visible; }
            set { cmdNeuPruefen.Visible = value; }
        }

        /// <summary>
        /// Fills the list from the validator: errors first, then warnings, then information.
        /// </summary>
        public void Aktualisieren()
        {
            lvMeldungen.Items.Clear();
            if (ExtranSystem == null)
            {
                return;
            }

            foreach (ValidationType typ in new[] { ValidationType.Fatal, ValidationType.Error, ValidationType.Warning, ValidationType.Information })
            {
                foreach (ValidateResult meldung in ExtranSystem.Validator.GetList(typ))
                {
                    lvMeldungen.Items.Add(new ListViewItem(new[] { typ.ToString(), meldung.Category, meldung.Message }));
                }
            }
        }
    }
}
