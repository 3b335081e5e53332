/*
 * Exposes the settings of a GipsLaengsschnittDO and resolves its path's node and edge names into
 * data objects through the ExtranSystem. The node and edge lists are looked up anew on each
 * access. ElementRefs interleaves them in path order, and the lowest sole heights feed
 * CalcBezugshoehe. A referenced background section is wrapped on first use and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt;
#nullable enable

/// <summary>
/// Wrapper um das GipsLaengsschnittDO-Objekt, das benötigte Folgeobjekte aus dem Datenbestand bereitstellt
/// </summary>
public class GipsLaengsschnittDOWrapper
{
    private readonly ExtranSystem _extranSystem;
    /// <summary>
    /// Cached wrapper for the background section, created on first access.
    /// </summary>
    private GipsLaengsschnittDOWrapper? _hintergrundLaengsschnitt = null;


    public GipsLaengsschnittDO Inner { get; }

    public GipsLaengsschnittDOWrapper(GipsLaengsschnittDO inner, ExtranSystem extranSystem)
    {
        Inner = inner;
        _extranSystem = extranSystem;
    }

    public bool ShowCrossings => Inner.ShowCrossings;
    public bool ShowProfileCaption => Inner.ShowProfileCaption;
    public bool ShowComputingCaption => Inner.ShowComputingCaption;

    public Dictionary<short, GipsRechenlaufDO> Rechenlaeufe => Inner.Rechenlaeufe;

    /// <summary>
    /// Each access resolves every name again and returns a new list.
    /// </summary>
    public List<KanteDO> KantenRefs => Inner.Pfad.Kantenliste.Select(name => _extranSystem.GetByName<KanteDO>(name)).ToList();
    public List<KnotenDO> KnotenRefs => Inner.Pfad.Knotenliste.Select(name => _extranSystem.GetByName<KnotenDO>(name)).ToList();

    /// <summary>
    /// Interleaves nodes and edges: with 3 nodes and 2 edges the order is node0, edge0, node1,
    /// edge1, node2. Edges beyond the node count are left out.
    /// </summary>
    public List<ElementDO> ElementRefs
    {
        get
        {
            List<KnotenDO> knotenList = KnotenRefs.ToList();
            List<KanteDO> kantenList = KantenRefs.ToList();

            int knotenCount = knotenList.Count;
            int kantenCount = kantenList.Count;

            List<ElementDO> result = new(knotenCount + kantenCount);

            for (int i = 0; i < knotenCount; i++)
            {
                result.Add(knotenList[i]);
                if (i < kantenCount)
                {
                    result.Add(kantenList[i]);
                }
            }

            return result;
        }
    }

    public GipsLaengsschnittPfad Pfad => Inner.Pfad;

    public double? ReferenceHeight => Inner.ReferenceHeight;

    public GipsLaengsschnittDOWrapper? HintergrundLaengsschnitt
    {
        get
        {
            if (Inner.HintergrundLSDefinitionRef == null)
            {
                return null;
            }
            return _hintergrundLaengsschnitt ??= new GipsLaengsschnittDOWrapper(Inner.HintergrundLSDefinitionRef, _extranSystem);
        }
    }

    public double StartOfPositioning => Inner.StartOfPositioning;

    /// <summary>
    /// Rounds the lowest sole down to a whole number, and subtracts one more when it is already
    /// whole, so the reference lies strictly below it: 12.3 gives 12, 12.0 gives 11, and -3.4 gives
    /// -4.
    /// </summary>
    public double CalcBezugshoehe()
    {
        double tiefsteSohle = TiefsteSohle;
        double abgerundet = Math.Floor(tiefsteSohle);
        if (abgerundet.Equals(tiefsteSohle))
        {
            return abgerundet - 1.0;
        }
        return abgerundet;
    }

    public double TiefsteSohle => Math.Min(TiefsteRohrsohle, TiefsteSchachtsohle);

    public double TiefsteSchachtsohle => KnotenRefs.Min((KnotenDO k) => k.Sohlhoehe);

    /// <summary>
    /// Takes both ends of every edge. Enumerable.Min throws on an empty edge or node list.
    /// </summary>
    public double TiefsteRohrsohle => Math.Min(KantenRefs.Min((KanteDO k) => k.GetRohrSohle(oben: false)), KantenRefs.Min((KanteDO k) => k.GetRohrSohle(oben: true)));

    /// <summary>
    /// In these result maps, the short run keys are widened to int.
    /// </summary>
    public Dictionary<int, string> GetDefinedResultDBs() => Inner.Rechenlaeufe.ToDictionary(kvp => (int)kvp.Key, kvp => kvp.Value.Rechenlauf);

    public Dictionary<int, string> GetResultDBGLType() => Inner.Rechenlaeufe.ToDictionary(kvp => (int)kvp.Key, kvp => kvp.Value.GipsGanglinienTyp.ToString());

    public Dictionary<int, bool> GetResultDBActiveState() => Inner.Rechenlaeufe.ToDictionary(kvp => (int)kvp.Key, kvp => kvp.Value.Schriftband);



    public double? HintergrundLSOffsetLinks => Inner.HintergrundLSOffsetLinks;

    public double? HintergrundLSOffsetRechts => Inner.HintergrundLSOffsetRechts;

    public bool UseMaximum
    {
        get => Inner.UseMaximum;
        set => Inner.UseMaximum = value;
    }

    public bool ConnectHeights
    {
        get => Inner.ConnectHeights;
        set => Inner.ConnectHeights = value;
    }
}
