/*
 * Entry points that build the dialogs of this module from a network system, a user selection and
 * an optional network updater. The renaming and transfer commands are cached in static fields and
 * reused by every later form, so their state carries over between dialogs. The gradient and
 * crown-level commands are created fresh. Only the gradient entry shows its dialog itself; the
 * others return the form to the caller unshown.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;

namespace Evdania.Gips.Core;

public static class Starter
{
    /// <summary>
    /// Created on first use and never reset, so one instance serves every later form of its kind.
    /// </summary>
    private static CmdHaltungsstrangUmbenennen cmdHaltungsstrangUmbenennen;
    private static CmdObjekteUebertragenHaltung cmdObjekteUebertragen;
    private static CmdObjekteUebertragenHaltung cmdObjekteUebertragenHaltung;

    /// <summary>
    /// Shows the gradient dialog modally. On any result other than OK it returns an empty list and
    /// changes nothing. Otherwise it applies the chosen gradient to the chosen pipes and returns
    /// those pipes plus their distinct manholes, passing the same list to the updater when one is
    /// given.
    /// </summary>
    public static List<EvdaniaObjektDO> DoHaltungsStrangGefaelleAnpassen(ExtranSystem system, ISelection selection,
        INetzUpdate netzUpdate)
    {
        StrangAuswahl auswahl = new StrangAuswahl(system){selection = selection};
        FrmStrangGefaelle frm = new FrmStrangGefaelle(system, auswahl);

        if (frm.ShowDialog() != DialogResult.OK)
            return new List<EvdaniaObjektDO>();

        CmdStrangGefaelle cmdStrangGefaelle = new CmdStrangGefaelle(frm.Config.modus);

        cmdStrangGefaelle.DoGefaelleSetzen(frm.Config.haltungen, frm.Config.gefaelleVorgabe);

        List<EvdaniaObjektDO> netzUpdateObj = new List<EvdaniaObjektDO>(frm.Config.haltungen);
        // Contains keeps shared manholes single. For example, pipes A (S1 to S2) and B (S2 to S3)
        // yield A, B, S1, S3, S2.
        frm.Config.haltungen.ForEach(ent =>
        {
            if (ent.SchachtObenRef != null && !netzUpdateObj.Contains(ent.SchachtObenRef))
            {
                netzUpdateObj.Add(ent.SchachtObenRef);
            }

            if (ent.SchachtUntenRef != null && !netzUpdateObj.Contains(ent.SchachtUntenRef))
            {
                netzUpdateObj.Add(ent.SchachtUntenRef);
            }
        });

        if (netzUpdate != null)
            netzUpdate.UpdateEntities(netzUpdateObj, true);

        // Shown after the update step, even when no updater was passed.
        MessageBox.Show(Properties.Resources.FrmStrangGefaelleErfolgreich);

        return netzUpdateObj;
    }

    /// <summary>
    /// Both renaming overloads share one cached command. They differ only in whether the selection
    /// is wrapped for pipes or for manholes.
    /// </summary>
    public static Form HaltungsstrangUmbenennen(ExtranSystem system, ISelection selection, INetzUpdate netzUpdate)
    {
        if (cmdHaltungsstrangUmbenennen == null)
            cmdHaltungsstrangUmbenennen = new CmdHaltungsstrangUmbenennen();

        StrangAuswahl auswahl = new StrangAuswahl(system){selection = selection};

        var frm = new FrmHaltungsstrangUmbenennen(cmdHaltungsstrangUmbenennen, auswahl, netzUpdate);
        return frm;
    }
    public static Form HaltungsstrangUmbenennen(ExtranSystem system, ISelectionKnoten selection, INetzUpdate netzUpdate)
    {
        if (cmdHaltungsstrangUmbenennen == null)
            cmdHaltungsstrangUmbenennen = new CmdHaltungsstrangUmbenennen();

        StrangAuswahlKnoten auswahl = new StrangAuswahlKnoten(system){selectionKnoten = selection};

        var frm = new FrmHaltungsstrangUmbenennen(cmdHaltungsstrangUmbenennen, auswahl, netzUpdate);
        return frm;
    }

    public static Form ObjekteUebertragen(ISelection selection, INetzUpdate netzUpdate)
    {
        // This overload keeps its own cached instance created with flag true.
        if (cmdObjekteUebertragen == null)
            cmdObjekteUebertragen = new CmdObjekteUebertragenHaltung(true);

        var frm = new FrmObjekteUebertragen(cmdObjekteUebertragen, selection, netzUpdate);

        return frm;
    }

    /// <summary>
    /// Creates a new command for each form, so nothing carries over between dialogs.
    /// </summary>
    public static Form ScheitelgleichAnschliessen(ISelection selection, INetzUpdate netzUpdate)
    {
        var frm = new FrmScheitelgleichAnschliessen(new CmdScheitelgleichAnschliessen(), selection, netzUpdate);

        return frm;
    }

    public static Form ObjekteUebertragen(ISelectionHaltung selection, INetzUpdate netzUpdate)
    {
        // This overload keeps its own cached instance created with flag false.
        if (cmdObjekteUebertragenHaltung == null)
            cmdObjekteUebertragenHaltung = new CmdObjekteUebertragenHaltung(false);

        FrmObjekteUebertragen frm = new FrmObjekteUebertragen(cmdObjekteUebertragenHaltung, selection, netzUpdate);

        return frm;
    }
}
