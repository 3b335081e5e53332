/*
 * Filters the pipes of a system into a working list and writes a catchment value into each listed
 * pipe by one of four rules. The pipe collection is read once at construction. Each time the group
 * predicate or the transport-pipe predicate changes, both are applied again and the result
 * replaces Liste. The four calculation methods work only on Liste and round each result to stellen
 * decimal places.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Hilfsobjekt für das Erstellen von Einzugsgebieten in Zusammenarbeit mit
    /// Extran.Data.ActiveX.
    /// </summary>
    public class EinzugsgebietAssistent
    {
        private EvdaniaSystem system;
        IReadOnlyCollection<RohrDO> _basisliste;
        List<RohrDO> _liste;

        /// <summary>
        /// Liste der bearbeiteten Datenobjekte vom Typ RohrDO.
        /// Der Setter ist nur für Testzwecke vorgesehen.
        /// </summary>
        public List<RohrDO> Liste
        {
            get { return _liste; }

            // Der Setter ist nur für Testzwecke vorgesehen.
            set
            {
                // Keeps AnzahlBearbeitet in step with the list. A null list counts as zero, so
                // Arithmetisch and Laengenproportional then return without changes.
                _liste = value;
                if (_liste == null)
                    AnzahlBearbeitet = 0;
                else
                    AnzahlBearbeitet = _liste.Count;
            }
        }

        /// <summary>
        /// Anzahl bearbeiteter Entitäten.
        /// </summary>
        public int AnzahlBearbeitet { get; private set; }

        private readonly Func<RohrDO, bool> AlwaysTruePredicate = rohr => true;
        const int stellen = 4;

        Func<RohrDO, bool> IsRohrInGruppePredicate;
        Func<RohrDO, bool> IsRohrTransportkanalPredicate;

        public EinzugsgebietAssistent(EvdaniaSystem extranSystem, string gruppenfilter)
        {
            system = extranSystem;
            // Filter changes always start again from this collection, not from the current Liste.
            _basisliste = new ReadOnlyCollection<RohrDO>(system.GetList<RohrDO>());

            // Both predicates must be non-null before SetGruppenfilter runs, because it applies
            // both in its Where calls. The call after it then narrows the default so that
            // transport pipes are excluded.
            IsRohrInGruppePredicate = AlwaysTruePredicate;
            IsRohrTransportkanalPredicate = AlwaysTruePredicate;
            SetGruppenfilter(gruppenfilter);
            SetMitTransportkanaelen(false);
        }

        public void SetGruppenfilter(string gruppenfilter)
        {
            if (String.IsNullOrEmpty(gruppenfilter))
            {
                IsRohrInGruppePredicate = AlwaysTruePredicate;
            }
            else
            {
                // The lambda captures gruppenfilter. A pipe passes when any of its
                // GruppenzuordnungDO references names exactly this group; a null entry fails.
                IsRohrInGruppePredicate = rohr =>
                {
                    if (rohr == null)
                        return false;
                    else
                        return rohr.ListRefs.OfType<GruppenzuordnungDO>().Any(gzo => gzo.Gruppe == gruppenfilter);
                };
            }
            // Rebuilding from _basisliste with both predicates makes the two setters independent
            // of their call order.
            Liste = _basisliste
                .Where(IsRohrInGruppePredicate)
                .Where(IsRohrTransportkanalPredicate)
                .ToList();
        }

        public void SetMitTransportkanaelen(bool mitTransportkanaelen)
        {
            if (mitTransportkanaelen)
            {
                IsRohrTransportkanalPredicate = AlwaysTruePredicate;
            }
            else
            {
                IsRohrTransportkanalPredicate = rohr => !rohr.Transporthaltung;
            }
            Liste = _basisliste
                .Where(IsRohrInGruppePredicate)
                .Where(IsRohrTransportkanalPredicate)
                .ToList();
        }

        public void Flaechensumme(double zuschlagfaktor)
        {
            foreach (RohrDO rohr in Liste)
            {
                // Example: Gesamtflaeche 1.23456 with zuschlagfaktor 1.1 gives 1.358016, stored as
                // 1.358.
                rohr.Einzugsgebiet = Math.Round(rohr.Gesamtflaeche * zuschlagfaktor, stellen);
            }
        }

        public void Entwaesserungstiefe(double tiefe)
        {
            foreach (RohrDO rohr in Liste)
            {
                // Example: Laenge 50 and tiefe 10 give 50 * 2 * 10 * 0.0001 = 0.1.
                rohr.Einzugsgebiet = Math.Round(rohr.Laenge * 2 * tiefe * 0.0001, stellen);
            }
        }

        public void Arithmetisch(double gebiet)
        {
            if (AnzahlBearbeitet == 0)
                return;

            // The total is split evenly: gebiet 10 over 4 pipes gives 2.5 each.
            double gebietsmittel = gebiet / AnzahlBearbeitet;

            foreach (RohrDO rohr in Liste)
            {
                rohr.Einzugsgebiet = Math.Round(gebietsmittel, stellen);
            }
        }

        public void Laengenproportional(double gebiet)
        {
            if (AnzahlBearbeitet == 0)
                return;

            double gesamtlaenge = 0.0;
            var rohrListeLinq = Liste.ToList();
            foreach (RohrDO rohr in rohrListeLinq)
            {
                gesamtlaenge += rohr.Laenge;
            }

            // If all lengths are zero, the division below would be by zero, so nothing is written.
            if (gesamtlaenge == 0.0)
                return;

            foreach (RohrDO rohr in rohrListeLinq)
            {
                // Example: lengths 30 and 70 with gebiet 5 give 5 * 30 / 100 = 1.5 and 3.5.
                rohr.Einzugsgebiet = Math.Round(gebiet * rohr.Laenge / gesamtlaenge, stellen);
            }
        }
    }
}
