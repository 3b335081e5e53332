/*
 * Builds a strand of alternating manholes and pipes from an ordered list of pipes and checks that
 * neighbours connect. The list constructor adds each pipe's upper manhole, when it has one, before
 * the pipe itself, so pipes A (S1 to S2) and B (S2 to S3) become S1, A, S2, B. Pruefen then walks
 * adjacent pairs: each node must be followed by the pipe starting at it, and each pipe by the node
 * it ends at. The lower manhole of the last pipe is not added, so the strand ends with a pipe.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.Core;

public class NetzStrang : Strang
{
    private ExtranSystem extranSystem;

    /// <summary>
    /// Creates an empty strand for the given system.
    /// </summary>
    public NetzStrang(ExtranSystem extranSystem)
    {
        this.extranSystem = extranSystem;
    }

    /// <summary>
    /// Expects the pipes in flow order. The system is taken from the first pipe; a null or empty
    /// list leaves the strand empty and the system unset.
    /// </summary>
    public NetzStrang(List<RohrDO> haltungen)
    {
        if (haltungen != null && haltungen?.Count > 0)
        {
            extranSystem = haltungen[0].EvdaniaSystem as ExtranSystem;

            for (int i = 0; i < haltungen.Count; i++)
            {
                var haltung = haltungen[i];

                if (haltung.SchachtObenRef != null)
                {
                    Add(new StrangObjekt
                    {
                        Element = haltung.SchachtObenRef,
                        Name = haltung.SchachtOben,
                        IsKnoten = true,
                        TypName = haltung.SchachtObenRef.GetDisplayName("")
                    });
                }

                Add(new StrangObjekt
                {
                    Element = haltung,
                    Name = haltung.Name,
                    IsKnoten = false,
                    TypName = haltung.GetDisplayName("")
                });
            }
        }

        // The result of the check is not stored, so callers that need it must call Pruefen again.
        Pruefen();
    }

    /// <summary>
    /// Stops at the first failing pair. An empty or one-element strand returns true because the
    /// loop never runs. Every entry must be a StrangObjekt, or the cast throws.
    /// </summary>
    public override bool Pruefen()
    {
        var ok = true;
        for (int i = 0; i < Count - 1 && ok; i++)
        {
            if (this[i].IsKnoten)
            {
                ok = KnotenPruefen((StrangObjekt)this[i], (StrangObjekt)this[i+1]);
            }
            else
            {
                ok = KantePruefen((StrangObjekt)this[i], (StrangObjekt)this[i + 1]);
            }
        }

        return ok;
    }

    /// <summary>
    /// A node passes only when the next entry is an edge whose upper manhole reference equals this
    /// node's element.
    /// </summary>
    private bool KnotenPruefen(StrangObjekt objekt, StrangObjekt nachfolger)
    {
        if (nachfolger.IsKnoten)
            return false;

        if (nachfolger.Element is not KanteDO kante)
            return false;

        if (kante.SchachtObenRef == objekt.Element)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// An edge passes only when the next entry is a node equal to its lower manhole reference. An
    /// element that is not a KanteDO fails.
    /// </summary>
    private bool KantePruefen(StrangObjekt objekt, StrangObjekt nachfolger)
    {
        if (!nachfolger.IsKnoten)
            return false;

        if (objekt.Element is KanteDO kante)
        {
            if (kante.SchachtUntenRef == nachfolger.Element)
            {
                return true;
            }
        }

        return false;
    }
}
