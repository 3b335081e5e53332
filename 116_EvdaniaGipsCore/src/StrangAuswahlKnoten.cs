using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;

namespace Evdania.Gips.Core;

/// <summary>
/// Strangauswahl über Start- und Endschacht, für Aufrufer, die nur Knoten wählen lassen
/// (ISelectionKnoten, z. B. die Netzansicht des HE-Editors). Eine Haltungsauswahl gibt es hier nicht.
/// </summary>
class StrangAuswahlKnoten : StrangAuswahl
{
    public ISelectionKnoten selectionKnoten { protected get; set; }

    public StrangAuswahlKnoten(ExtranSystem extranSystem) : base(extranSystem)
    {
    }

    public override Button btnStrangWaehlen
    {
        protected get => base.btnStrangWaehlen;
        set
        {
            base.btnStrangWaehlen = value;
            // Haltungen können über ISelectionKnoten nicht gewählt werden.
            if (value != null)
                value.Visible = false;
        }
    }

    public override void btnPickStartEnd_Click(object sender, EventArgs e)
    {
        Strang = null;

        var schachtOben = KnotenWaehlen(Properties.Resources.FrmStrangGefaelleOberenSchachtAuswaehlen, null);
        if (schachtOben == null) return;
        var schachtUnten = KnotenWaehlen(Properties.Resources.FrmStrangGefaelleUnterenSchachtAuswaehlen, schachtOben);
        if (schachtUnten == null) return;

        var pathfinder = new Pathfinder(extranSystem);
        var pfad = pathfinder.FindPath(schachtOben, schachtUnten);
        if (ContainsSonderbauwerke(pfad))
        {
            MessageBox.Show(Properties.Resources.FrmStrangGefaellePfadEnthaeltSonderbauwerke);
            return;
        }

        Haltungen = pfad.Cast<RohrDO>().ToList();
        if (Haltungen.Count == 0) return;
        Strang = new NetzStrang(Haltungen);
        SetPathLabel(true);

        btnOK.Enabled = true;
        btnPickStartEnd.Enabled = false;
        btnDiscard.Enabled = true;
    }

    /// <summary>
    /// Zeigt die Aufforderung im Pfad-Label und wartet, bis in der Netzansicht ein Knoten gewählt
    /// ist, der nicht <paramref name="ausser"/> ist. GetKnoten antwortet sofort mit der aktuellen
    /// Auswahl (ein schon gewählter Knoten gilt als oberer Schacht), daher wird sie abgefragt,
    /// während die Oberfläche weiter Nachrichten verarbeitet, bis der Dialog geschlossen wird.
    /// </summary>
    private KnotenDO KnotenWaehlen(string meldung, KnotenDO ausser)
    {
        lblPath.ForeColor = System.Drawing.Color.Black;
        lblPath.Text = meldung;
        while (!form.IsDisposed && form.Visible)
        {
            Task<KnotenDO> task = selectionKnoten.GetKnoten();
            while (!task.IsCompleted)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            KnotenDO knoten = task.Status == TaskStatus.RanToCompletion ? task.Result : null;
            if (knoten != null && knoten != ausser)
                return knoten;
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return null;
    }
}
