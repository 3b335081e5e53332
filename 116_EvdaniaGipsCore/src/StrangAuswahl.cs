/*
 * Drives the strand-picking part of a dialog. The user either picks start and end manholes, from
 * which a shortest path is computed, or picks pipes directly; the result becomes a NetzStrang
 * shown in a label. The buttons, label, tooltip, form and selection are assigned through setters
 * and must be set before any handler runs. A successful pick enables OK and Discard and disables
 * both pick buttons; Discard reverses this.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;

namespace Evdania.Gips.Core;

class StrangAuswahl : IStrangAuswahl
{
    public ExtranSystem extranSystem;

    /// <summary>
    /// Ausgewählte Haltungen im NetzStrang
    /// </summary>
    public List<RohrDO> Haltungen { get; set; }

    /// <summary>
    /// Der aktuell gewählte Strang
    /// </summary>
    public NetzStrang Strang { get; protected set; }

    public ISelection selection { protected get; set; }

    public virtual Button btnStrangWaehlen { protected get; set; }

    public virtual Button btnPickStartEnd { protected get; set; }

    public Button btnDiscard { protected get; set; }

    public Button btnOK { protected get; set; }

    public Label lblPath { protected get; set; }

    public ToolTip toolTip1 { protected get; set; }

    public Form form { protected get; set; }

    public StrangAuswahl(ExtranSystem extranSystem)
    {
        this.extranSystem = extranSystem;
    }

    /// <summary>
    /// Clears the strand first, so a cancelled or rejected pick leaves Strang null. Pathfinder
    /// treats every pipe as usable in both directions, so the path may run against flow direction.
    /// </summary>
    public virtual void btnPickStartEnd_Click(object sender, EventArgs e)
    {
        Strang = null;

        var schachtOben = selection.GetKnotenByUser(Properties.Resources.FrmStrangGefaelleOberenSchachtAuswaehlen);
        var schachtUnten = selection.GetKnotenByUser(Properties.Resources.FrmStrangGefaelleUnterenSchachtAuswaehlen);
        if (schachtOben == null || schachtUnten == null) return;

        var pathfinder = new Pathfinder(extranSystem);
        var pfad = pathfinder.FindPath(schachtOben, schachtUnten);
        // One non-pipe edge rejects the whole path.
        if (ContainsSonderbauwerke(pfad))
        {
            MessageBox.Show(Properties.Resources.FrmStrangGefaellePfadEnthaeltSonderbauwerke);
            return;
        }

        Haltungen = pfad.Cast<RohrDO>().ToList();

        // An unreachable end manhole gives an empty path. The handler then returns here, leaving
        // the buttons and label as they were.
        if (Haltungen.Count == 0) return;
        Strang = new NetzStrang(Haltungen);
        SetPathLabel(true);

        btnOK.Enabled = true;
        btnPickStartEnd.Enabled = false;
        btnStrangWaehlen.Enabled = false;
        btnDiscard.Enabled = true;
    }

    /// <summary>
    /// Prüft ob der Pfad Kanten enthält, die keine Haltungen sind.
    /// </summary>
    /// <param name="pfad"></param>
    /// <returns></returns>
    protected bool ContainsSonderbauwerke(IEnumerable<KanteDO> pfad)
    {
        // True when any edge is not a pipe. An empty path gives false.
        return pfad.Any(e => e is not RohrDO);
    }

    /// <summary>
    /// Green shows the compact path with the full path as a tooltip. Red shows the no-selection
    /// text and clears the tooltip.
    /// </summary>
    public void SetPathLabel(bool ok)
    {
        if (ok)
        {
            lblPath.ForeColor = Color.Green;
            lblPath.Text = CompactPath();
            toolTip1.SetToolTip(lblPath, PathToString());
        }
        else
        {
            lblPath.ForeColor = Color.Red;
            lblPath.Text = Properties.Resources.FrmStrangGefaelleKeiner;
            toolTip1.SetToolTip(lblPath, "");
        }
    }

    /// <summary>
    /// Joins the names with arrow separators and cuts off the trailing four characters. Needs at
    /// least one pipe, or Substring gets a negative length.
    /// </summary>
    protected string PathToString()
    {
        string path = "";

        path = Haltungen.Aggregate(path, (current, haltung) => current + (haltung.Name + " -> "));

        return path.Substring(0, path.Length - 4);
    }

    /// <summary>
    /// Up to four pipes are listed in full. Five or more show the first two, an ellipsis and the
    /// last two; for example, A to F gives A -&gt; B -&gt; ... -&gt; E -&gt; F.
    /// </summary>
    protected string CompactPath()
    {
        if (Haltungen == null)
            return Properties.Resources.Fehler;

        string path = "";
        if (Haltungen.Count < 5)
            path = PathToString();
        else
        {
            path += Haltungen.ElementAt(0).Name + " -> ";
            path += Haltungen.ElementAt(1).Name + " -> ";
            path += "... -> ";
            path += Haltungen.ElementAt(Haltungen.Count - 2).Name + " -> ";
            path += Haltungen.ElementAt(Haltungen.Count - 1).Name;
        }

        return path;
    }

    /// <summary>
    /// Leaves Haltungen as an empty list and Strang as an empty strand rather than null. Discard
    /// itself stays enabled.
    /// </summary>
    public virtual void btnDiscard_Click(object sender, EventArgs e)
    {
        btnOK.Enabled = false;
        SetPathLabel(false);
        Haltungen = new List<RohrDO>();
        Strang = new NetzStrang(extranSystem);
        btnPickStartEnd.Enabled = true;
        btnStrangWaehlen.Enabled = true;
    }

    /// <summary>
    /// The form goes to the back during the pick and comes forward again afterwards. The pipes keep
    /// the order the selection returns, and an empty pick changes nothing.
    /// </summary>
    public virtual void btnStrangWaehlen_Click(object sender, EventArgs e)
    {
        form.SendToBack();
        Haltungen = selection.GetObjectsByUser<RohrDO>(false, Properties.Resources.BitteEineHaltungWaehlen);
        form.BringToFront();
        if (Haltungen.Count == 0) return;
        Strang = new NetzStrang(Haltungen);
        SetPathLabel(true);

        btnOK.Enabled = true;
        btnPickStartEnd.Enabled = false;
        btnStrangWaehlen.Enabled = false;
        btnDiscard.Enabled = true;
    }
}
