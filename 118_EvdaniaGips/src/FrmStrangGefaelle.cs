/*
 * Dialog that collects everything a slope run needs before any change is made. The pipe chain
 * comes either from direct selection in the drawing, or from a path found between two picked
 * shafts; a path containing anything other than pipes is rejected. The mode is read from the
 * checked radio button's Tag, and the slope from the spinner. Once a chain is held, both pick
 * buttons are disabled until it is discarded. Only OK fills Config, which the caller reads after
 * the dialog closes.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Base;
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    internal partial class FrmStrangGefaelle : Form
    {
        private readonly GipsProject projekt;
        internal StrangGefaelleConfig Config { get; private set; }

        internal FrmStrangGefaelle(GipsProject projekt)
        {
            this.projekt = projekt;
            InitializeComponent();
            SetPathLabel(false);

            // Entering the spinner, like changing its value, selects radioButton1, whose Tag is
            // GefaelleNachVorgabe. Touching the slope field therefore switches to given-slope
            // mode.
            gefaelle.Enter += gefaelle_ValueChanged;
        }

        internal CmdStrangGefaelle.StrangGefaelleModus GetGefaelleModus()
        {
            // Each radio button's Tag must be an enum member name, or Enum.Parse throws. First()
            // throws if no button in groupBox1 is checked.
            string gewaehlt = groupBox1.Controls.OfType<RadioButton>().First(rb => rb.Checked).Tag as string;
            return (CmdStrangGefaelle.StrangGefaelleModus)System.Enum.Parse(typeof(CmdStrangGefaelle.StrangGefaelleModus), gewaehlt);
        }

        internal double? GefaelleVorgabe
        {
            get
            {
                // The spinner value is divided by 10, so a shown 25.0 yields 2.5. The getter never
                // returns null.
                return (double)gefaelle.Value / 10d;
            }
        }

        internal List<RohrDO> Haltungen { get; private set; }

        private void btnStrangWaehlen_Click(object sender, EventArgs e)
        {
            // Formular nach hinten holen, damit Benutzer im CAD-Fenster klicken kann
            SendToBack();

            Selection sel = new Selection(projekt.Netz);
            Haltungen = sel.GetObjectsByUser<RohrDO>(false, Resources.BitteEineHaltungWaehlen, null);

           
            // Formular wieder in den Vordergrund holen
            BringToFront();

            // An empty selection leaves the label red and the OK button disabled.
            if (Haltungen.Count == 0) return; // Benutzer hat nichts oder die falschen Objekte ausgewählt

            SetPathLabel(true);
            btnOK.Enabled = true;
            btnPickStartEnd.Enabled = false;
            btnStrangWaehlen.Enabled = false;
            btnDiscard.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // DialogResult is set and Config captured before Close, so the caller finds both once
            // ShowDialog returns.
            Config = new StrangGefaelleConfig { projekt = projekt, haltungen = Haltungen, modus = GetGefaelleModus(), gefaelleVorgabe = GefaelleVorgabe };
            Close();
        }   
        
        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsStrangGefaelle);
        }

        private void btnPickStartEnd_Click(object sender, EventArgs e)
        {
            Selection selection = new Selection(projekt.Netz);
            
            KnotenDO startschacht = selection.GetKnotenByUser(Resources.FrmStrangGefaelleOberenSchachtAuswaehlen);
            KnotenDO endschacht = selection.GetKnotenByUser(Resources.FrmStrangGefaelleUnterenSchachtAuswaehlen);
            if (startschacht == null || endschacht == null) return;

            Pathfinder pathfinder = new Pathfinder(projekt);
            List<KanteDO> pfad = pathfinder.FindPath(startschacht, endschacht);
            // This check must come before the Cast below, which would throw on any edge that is
            // not a RohrDO. One such edge rejects the whole path.
            if (ContainsSonderbauwerke(pfad))
            {
                MessageBox.Show(Resources.FrmStrangGefaellePfadEnthaeltSonderbauwerke);
                return;
            }

            Haltungen = pfad.Cast<RohrDO>().ToList();

            if (Haltungen.Count == 0) return; // Pfad vom Startschacht zum Endschacht gibt es nicht

            SetPathLabel(true);
            btnOK.Enabled = true;
            btnPickStartEnd.Enabled = false;
            btnStrangWaehlen.Enabled = false;
            btnDiscard.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A running background worker is only asked to cancel; the form closes without waiting
            // for it.
            if(backgroundWorker1.IsBusy) backgroundWorker1.CancelAsync();
            Close();
        }

        private bool ContainsSonderbauwerke(IEnumerable<KanteDO> pfad)
        {
            return pfad.Any(e => !(e is RohrDO));
        }

        private void SetPathLabel(bool ok)
        {
            if (ok)
            {
                lblPath.ForeColor = System.Drawing.Color.Green;
                lblPath.Text = CompactPath();
                toolTip1.SetToolTip(lblPath, PathToString());
            }
            else
            {
                lblPath.ForeColor = System.Drawing.Color.Red;
                lblPath.Text = Resources.FrmStrangGefaelleKeiner;
                toolTip1.SetToolTip(lblPath, "");
            }

        }

        private string PathToString()
        {
            string pfad = "";
            pfad = Haltungen.Aggregate(pfad, (current, haltung) => current + (((EvdaniaObjektDO)haltung).Name + " -> "));
            // Removes the trailing " -> " (4 characters). An empty list would make the length
            // negative and throw, so this is only reached after a non-empty chain was set.
            pfad = pfad.Substring(0, pfad.Length - 4);
            return pfad;
        }

        private string CompactPath()
        {
            if (Haltungen == null) return Resources.Fehler;
            string compact = "";
            // Up to four pipes are listed in full. Longer chains show the first two and last two;
            // for pipes A to F this gives "A -> B -> ... -> E -> F". The tooltip keeps the full
            // list.
            if (Haltungen.Count < 5)
            {
                compact = PathToString();
            }
            else
            {
                  compact += ((EvdaniaObjektDO)Haltungen.ElementAt(0)).Name + " -> ";
                  compact += ((EvdaniaObjektDO)Haltungen.ElementAt(1)).Name + " -> ";
                  compact += "... -> ";
                  compact += ((EvdaniaObjektDO)Haltungen.ElementAt(Haltungen.Count-2)).Name + " -> ";
                  compact += ((EvdaniaObjektDO)Haltungen.ElementAt(Haltungen.Count-1)).Name;
            }

            return compact;
        }

        private void btnDiscard_Click(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            SetPathLabel(false);

            // After this, CompactPath returns the error text until a new chain is picked.
            Haltungen = null;

            btnPickStartEnd.Enabled = true;
            btnStrangWaehlen.Enabled = true;
        }

        internal class StrangGefaelleConfig
        {
            public GipsProject projekt;
            public List<RohrDO> haltungen;
            public CmdStrangGefaelle.StrangGefaelleModus modus;
            public double? gefaelleVorgabe;
        }

        private void gefaelle_ValueChanged(object sender, EventArgs e)
        {
            // Any change to the slope value switches the dialog to given-slope mode.
            radioButton1.Checked = true;
        }
    }
}
