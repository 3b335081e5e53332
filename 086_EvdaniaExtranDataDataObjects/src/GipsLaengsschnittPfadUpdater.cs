using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjectsEnums;
using NodaTime;
using System;
using Evdania.Basestructures;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Keeps the stored path of every GipsLaengsschnittDO in step with pipe merges and splits, and
    /// recomputes the reference height of each changed section.
    /// </summary>
    public static class GipsLaengsschnittPfadUpdater
    {
        /// <summary>
        /// Falls Leitungen zusammengefasst werden wird der Pfad der betroffenen GipsLaengsschnittDO aktualisiert.
        /// </summary>
        /// <param name="extranSystem"></param>
        /// <param name="args"></param>
        /// <returns>Anzahl der aktualisierten Einträge.</returns>
        public static int HaltungenZusammenfassen(
            ExtranSystem extranSystem,
            MergePipesArgs args)
        {
            // The null check on args runs before any section is touched, so a missing argument
            // never leaves some sections changed and others not.
            if (args == null) throw new ArgumentNullException(nameof(args));
            return Aktualisieren(extranSystem, (pfad) =>
                {
                    if(pfad.TryHaltungenZusammenfassen(args, out var neuerPfad))
                        return neuerPfad;
                    // Returning null tells Aktualisieren that this path is unaffected, so the
                    // section is neither marked modified nor counted.
                    return null;
                });
        }

        /// <summary>
        /// Falls eine Leitung geteilt wird wird der Pfad der betroffenen GipsLaengsschnittDO aktualisiert.
        /// </summary>
        /// <param name="extranSystem"></param>
        /// <param name="args"></param>
        /// <returns>Anzahl der aktualisierten Einträge.</returns>
        public static int HaltungTeilen(
            ExtranSystem extranSystem,
            SplitPipeArgs args)
        {
            if (args == null) throw new ArgumentNullException(nameof(args));
            return Aktualisieren(extranSystem, (pfad) =>
                {
                    if (pfad.TryHaltungTeilen(args, out var neuerPfad))
                        return neuerPfad;
                    return null;
                });
        }

        /// <summary>
        /// Applies the update function to every section that has a path; a null result means no
        /// change. Returns how many sections got a new path.
        /// </summary>
        private static int Aktualisieren(
            ExtranSystem extranSystem,
            Func<GipsLaengsschnittPfad, GipsLaengsschnittPfad> pfadAktualisieren)
        {
            if (extranSystem is null)
                throw new ArgumentNullException(nameof(extranSystem));

            int count = 0;
            var liste = extranSystem.GetList<GipsLaengsschnittDO>();
            foreach (var laengsschnitt in liste)
            {
                // Sections without a path are skipped and the update function is never called with
                // null.
                if (laengsschnitt.Pfad != null)
                {
                    var pfad = pfadAktualisieren(laengsschnitt.Pfad);
                    if(pfad != null)
                    {
                        // SetModified comes before the new path is assigned, so the change is
                        // recorded for saving.
                        laengsschnitt.SetModified();
                        laengsschnitt.Pfad = pfad;
                        // Must run after the new path is set, because the lowest node is searched
                        // along the updated node list.
                        ReferenzhoeheAktualisieren(extranSystem, laengsschnitt);
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Sets the reference height from the node with the lowest invert (Sohlhoehe) on the path,
        /// unless the section uses a reference height of its own.
        /// </summary>
        private static void ReferenzhoeheAktualisieren(
            ExtranSystem extranSystem,
            GipsLaengsschnittDO laengsschnitt)
        {
            if (laengsschnitt.UseReferenzHeight)
                return;

            if (laengsschnitt.Pfad.Empty)
                return;

            KnotenDO tiefsterKnoten = null;
            foreach (var knotenname in laengsschnitt.Pfad.Knotenliste)
            {
                var knoten = extranSystem.GetByName<KnotenDO>(knotenname);
                // Names with no KnotenDO in the system are ignored; if none resolve, the reference
                // height stays unchanged.
                if (knoten == null)
                    continue;

                // Strict less-than: with equal inverts the first node in path order wins.
                if (tiefsterKnoten == null ||
                    (tiefsterKnoten != null && knoten.Sohlhoehe < tiefsterKnoten.Sohlhoehe))
                {
                    tiefsterKnoten = knoten;
                }
            }
            if (tiefsterKnoten != null)
            {
                laengsschnitt.ReferenceHeight = GipsLaengsschnittDO.CalcReferenzHeight(tiefsterKnoten.Sohlhoehe);
            }
        }
    }
}
