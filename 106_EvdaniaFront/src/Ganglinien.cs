// Added with the build: the kinds of objects, hydrographs and filters of the hydrograph windows and
// their observer interface, written from their callers (GanglinienReporter, GanglinienStore,
// FrmDiagramm, FrmGanglinieNeu, Form_Ganglinien).
using System;

namespace EvdaniaClassLibrary.Business
{
    /// <summary>
    /// Object a hydrograph belongs to: a node (manhole, outlet) or an element (pipe, weir, pump …).
    /// </summary>
    public enum ObjektTyp
    {
        Knoten,
        Element
    }

    /// <summary>
    /// Quantity of a hydrograph: nodes have water level, inflow and overflow, elements flow,
    /// velocity and the water levels at both ends.
    /// </summary>
    public enum GanglinienArt
    {
        Wasserstand,
        Zufluss,
        Ueberstau,
        Durchfluss,
        Geschwindigkeit,
        WasserstandOben,
        WasserstandUnten
    }
}

namespace Evdania.Front
{
    /// <summary>
    /// Filter of the hydrograph selection list.
    /// </summary>
    internal enum GanglinienFilter
    {
        Alle,
        Parameterdatei,
        Schaechte,
        Auslaesse,
        SpSchaechte,
        SteuerVonPumpen,
        Haltungen,
        Wehre,
        GsAuslaesse,
        Pumpen,
        Schieber
    }

    /// <summary>
    /// A window that the GanglinienReporter tells about new values and the end of the run.
    /// </summary>
    internal interface IGangLinienObserver
    {
        void ObservedObjectGanglinieUpdated(DateTime dtCurrent);

        void SimulationFinished();

        bool DisposedOrDisposing();
    }
}
