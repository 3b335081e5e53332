/*
 * Splits a plot (FlurstueckDO) into one paved and one unpaved sub-area (FlaecheDO) that are kept
 * up to date automatically. Their sizes come from the plot's geometric size, its paved percentage
 * and an optional surcharge. InternalPropertyChanged reacts to changes of those inputs and of the
 * runoff parameters by calling ReInitTeilflaechen, which reuses or creates the two sub-areas and
 * deletes every other area of the plot. While that runs, the plot's
 * IsReInitBefGradTeilflaechenRunning flag is set, so change notifications raised in the meantime
 * do not start it again. The unpaved target reads the paved value cached by the last paved
 * calculation, so the paved target must be computed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{

    public class FlaecheBefGrad : IFlurstueckInternal
    {
        FlurstueckDO flurstueck;
        EvdaniaSystem evdaniaSystem;

        /// <summary>
        /// Tolerance in area units: results at or below it count as zero, and results within it of
        /// the full size count as the full size.
        /// </summary>
        private const double MinFlaechenGroesse = 0.0001;

        /// <summary>
        /// Holds the plot and the system it belongs to; the system is used to create and delete
        /// sub-areas.
        /// </summary>
        public FlaecheBefGrad(FlurstueckDO flaecheAgg, EvdaniaSystem evdaniaSystem)
        {
            this.flurstueck = flaecheAgg;
            this.evdaniaSystem = evdaniaSystem;
        }

        /// <summary>
        /// Recomputed on every read, which also refreshes the cache that SollAnteilUnbefFlaeche
        /// depends on.
        /// </summary>
        public double SollAnteilBefFlaeche
        {
            get { return CalcSollBefestigteFlaeche();}
        }

        /// <summary>
        /// Cache of the last paved target, read by CalcSollUnbefestigteFlaeche; it is null until a
        /// paved calculation has run with a percentage present.
        /// </summary>
        double? m_anteilBefFlaeche;
        /// <summary>
        /// Example: GroesseGeom 1000, percentage 40 and surcharge 10 give 400, then 400 + 40 = 440.
        /// With percentage 95 and the same surcharge, 950 + 95 = 1045 exceeds 1000 and is capped to
        /// 1000.
        /// </summary>
        internal double CalcSollBefestigteFlaeche()
        {
            // Cleared first, so a missing percentage leaves the cache null instead of keeping an
            // older value.
            m_anteilBefFlaeche = null; // cached Wert löschen
            if (!flurstueck.BefestigteFlaecheProzent.HasValue)
                return 0;
            var befProz = flurstueck.BefestigteFlaecheProzent.Value;
            if (befProz <= 0)
                m_anteilBefFlaeche = 0;
            else if (befProz >= 100)
                m_anteilBefFlaeche = flurstueck.GroesseGeom;
            else
            {
                var befFlaeche = flurstueck.GroesseGeom * befProz / 100;
                if (flurstueck.BefestigterAufschlag.HasValue)
                {
                    // The surcharge is a percentage of the paved area itself, not of the whole
                    // plot.
                    var f = befFlaeche + befFlaeche*flurstueck.BefestigterAufschlag.Value / 100;

                    if (f > flurstueck.GroesseGeom)
                        m_anteilBefFlaeche = flurstueck.GroesseGeom;
                    else
                        m_anteilBefFlaeche = f;
                }
                else
                    m_anteilBefFlaeche = befFlaeche;

                // Snapping only runs for percentages strictly between 0 and 100; for example,
                // 999.99995 of 1000 becomes 1000.
                if (m_anteilBefFlaeche <= MinFlaechenGroesse)
                    m_anteilBefFlaeche = 0;
                else if (m_anteilBefFlaeche > flurstueck.GroesseGeom - MinFlaechenGroesse)
                    m_anteilBefFlaeche = flurstueck.GroesseGeom;
            }
            return m_anteilBefFlaeche.Value;
        }

        /// <summary>
        /// Unlike the paved target, this does not recompute anything itself; it depends on the last
        /// paved calculation.
        /// </summary>
        public double SollAnteilUnbefFlaeche
        {
            get { return CalcSollUnbefestigteFlaeche();}
        }

        /// <summary>
        /// Without a cached paved value, the whole GroesseGeom counts as unpaved; with GroesseGeom
        /// 1000 and a cached 440 it returns 560.
        /// </summary>
        private double CalcSollUnbefestigteFlaeche()
        {
            if (!flurstueck.BefestigteFlaecheProzent.HasValue)
                return 0;

            double befAnteil = 0;
            
            if (m_anteilBefFlaeche.HasValue)
                befAnteil = m_anteilBefFlaeche.Value;
            
            return flurstueck.GroesseGeom - befAnteil;
        }

        /// <summary>
        /// This variant always reports no remaining area.
        /// </summary>
        public double CalcRestflaeche()
        {
            return 0;
        }

        /// <summary>
        /// Returns at once while a re-initialization is running, so the property changes it
        /// triggers do not re-enter it. Every listed property leads to the same rebuild; any other
        /// property only recomputes the plot size.
        /// </summary>
        public void InternalPropertyChanged(string property)
        {
            if (flurstueck.IsReInitBefGradTeilflaechenRunning)
                return;
            if (property == "Geometry" 
                || property == "GroesseGeom" 
                || property == "BefestigteFlaecheProzent"
                || property == "BefestigterAufschlag"
                )
            {
                ReInitTeilflaechen();
                flurstueck.UpdateTeilgroessen();
            }
            else if (property == "AbflussparameterBef" 
                    || property == "AbflussparameterBefRef")
            {
                ReInitTeilflaechen();
                flurstueck.UpdateTeilgroessen();
            }
            else if (property == "AbflussparameterUnbef"
                 || property == "AbflussparameterUnbefRef")
            {
                ReInitTeilflaechen();
                flurstueck.UpdateTeilgroessen();
            }
            flurstueck.CalcGroesse();
        }

        internal void ReInitTeilflaechen()
        {
            // A plot that is being deleted gets no rebuild and no deletions, and its running flag
            // is left untouched.
            if (flurstueck.IsBeingDeleted)
                return;
            flurstueck.IsReInitBefGradTeilflaechenRunning = true;
            var restflaechen = new List<FlaecheDO>();
            // Sub-areas are kept only when the plot has a non-negligible size, a paved percentage
            // and both runoff parameter sets; otherwise every area of the plot is deleted below.
            if (Math.Abs(flurstueck.GroesseGeom) >= MinFlaechenGroesse
                && flurstueck.BefestigteFlaecheProzent.HasValue 
                && flurstueck.AbflussparameterBefRef != null 
                && flurstueck.AbflussparameterUnbefRef != null)
            {
                FlaecheDO flBef = null;
                FlaecheDO flUnbef = null;
                // The first paved and the first unpaved area are kept for reuse; further areas of
                // the same type, and areas of any other type, are collected for deletion.
                foreach (var f in flurstueck.Flaechen)
                {
                    if (flBef == null && f.Typ == ETypFlaechenArt2.Befestigt)
                    { flBef = f; }
                    else if(flUnbef == null && f.Typ == ETypFlaechenArt2.Unbefestigt)
                    { flUnbef = f; }
                    else
                    { restflaechen.Add(f); }
                }

                // The paved target is read before the unpaved one because the unpaved one uses the
                // value cached by the paved calculation.
                var soll = SollAnteilBefFlaeche;
                var sollUnbef = SollAnteilUnbefFlaeche;
                // A target below the tolerance means there is no sub-area of that kind: an
                // existing one is queued for deletion instead of being resized.
                if (soll >= MinFlaechenGroesse)
                {
                    CreateOrAdjustBefestigteTeilflaeche(flBef);
                }
                else if (flBef != null)
                {
                    restflaechen.Add(flBef);
                }

                if (sollUnbef >= MinFlaechenGroesse)
                {
                    CreateOrAdjustUnbefestigteTeilflaeche(flUnbef);
                }
                else if (flUnbef != null)
                {
                    restflaechen.Add(flUnbef);
                }
            }
            else
            {
                foreach(var f in flurstueck.Flaechen)
                {
                    restflaechen.Add(f);
                }
            }

            // Deletion runs over a separate list, after the loop over Flaechen has finished.
            while (restflaechen.Count > 0)
            {
                var delete = restflaechen.FirstOrDefault();
                restflaechen.Remove(delete);
                evdaniaSystem.Delete(delete);
            }

            // The flag is cleared only after the final size calculation, so
            // InternalPropertyChanged still returns early if CalcGroesse leads back into it.
            flurstueck.CalcGroesse();
            flurstueck.IsReInitBefGradTeilflaechenRunning = false;
        }

        /// <summary>
        /// An existing sub-area is resized and relinked to the plot's current unpaved parameter set
        /// and references; a missing one is created.
        /// </summary>
        private void CreateOrAdjustUnbefestigteTeilflaeche(FlaecheDO f)
        {
            if (f == null)
            {
                CreateUnbefestigteTeilflaeche();
            }
            else
            {
                f.Groesse = SollAnteilUnbefFlaeche;
                f.ParametersatzRef = flurstueck.AbflussparameterUnbefRef;
                f.RegenschreiberRef = flurstueck.RegenschreiberRef;
                f.HaltungRef = flurstueck.HaltungRef;
                f.RegenwasserbehandlungRef = flurstueck.RegenwasserbehandlungRef;
            }
        }

        /// <summary>
        /// Same as the unpaved variant, but uses the paved target and the paved parameter set.
        /// </summary>
        private void CreateOrAdjustBefestigteTeilflaeche(FlaecheDO f)
        {
            if (f == null)
            {
                CreateBefestigteTeilflaeche();
            }
            else
            {
                f.Groesse = SollAnteilBefFlaeche;
                f.ParametersatzRef = flurstueck.AbflussparameterBefRef;
                f.RegenschreiberRef = flurstueck.RegenschreiberRef;
                f.HaltungRef = flurstueck.HaltungRef;
                f.RegenwasserbehandlungRef = flurstueck.RegenwasserbehandlungRef;
            }
        }

        string m_kommentar_Teilflaechen = "Automatisch erzeugte Teilfläche einer FlächeBefGrad";

        /// <summary>
        /// No sub-area is created for a plot without a name; the name follows the pattern
        /// Name_Id_Unbef, for example A_7_Unbef.
        /// </summary>
        private void CreateUnbefestigteTeilflaeche()
        {
            if (string.IsNullOrEmpty(flurstueck.Name))
                return;
            var neu = evdaniaSystem.CreateEntity<FlaecheDO>();
            neu.Name = flurstueck.Name + "_" + flurstueck.Id + "_Unbef";
            neu.Kommentar = m_kommentar_Teilflaechen;
            neu.ParametersatzRef = flurstueck.AbflussparameterUnbefRef;
            neu.RegenschreiberRef = flurstueck.RegenschreiberRef;
            neu.Groesse = SollAnteilUnbefFlaeche;
            neu.HaltungRef = flurstueck.HaltungRef;
            neu.RegenwasserbehandlungRef = flurstueck.RegenwasserbehandlungRef;
            AddFlaeche(neu);
        }

        /// <summary>
        /// Same as the unpaved creation, with the paved parameter set and the suffix _Bef.
        /// </summary>
        private void CreateBefestigteTeilflaeche()
        {
            if (string.IsNullOrEmpty(flurstueck.Name))
                return;

            var neu = evdaniaSystem.CreateEntity<FlaecheDO>();
            neu.Name = flurstueck.Name + "_" + flurstueck.Id + "_Bef";
            neu.Kommentar = m_kommentar_Teilflaechen;
            neu.ParametersatzRef = flurstueck.AbflussparameterBefRef;
            neu.RegenschreiberRef = flurstueck.RegenschreiberRef;
            neu.Groesse = SollAnteilBefFlaeche;
            neu.HaltungRef = flurstueck.HaltungRef;
            neu.RegenwasserbehandlungRef = flurstueck.RegenwasserbehandlungRef;
            AddFlaeche(neu);
        }

        /// <summary>
        /// Links the new area to the plot, marks it as a sub-area and adds it to HierList only if
        /// it is not already there; HierList is only notified when the area was added.
        /// </summary>
        private void AddFlaeche(FlaecheDO neu)
        {
            neu.Haltung = flurstueck.Haltung;
            neu.Regenschreiber = flurstueck.Regenschreiber;
            neu.Regenwasserbehandlung = flurstueck.Regenwasserbehandlung;
            neu.FlurstueckRef = flurstueck;
            neu.GipsFlaechentyp = Gips.Interface.EFlaechentyp.Teilflaeche;
            neu.CheckReferences();
            if (!flurstueck.HierList.Contains(neu))
            {
                flurstueck.HierList.Add(neu);
                flurstueck.NotifyPropertyChanged("HierList");
            }
        }

        public void SetCreated()
        {
            if (evdaniaSystem.FillingFromDatabase)
                return;

            if (string.IsNullOrEmpty(flurstueck.Name))
                return;
        }

        /// <summary>
        /// The Haltung total is recalculated in any case, while the area notifications are
        /// suppressed during a re-initialization.
        /// </summary>
        public virtual void BerechneFlaechenwerte()
        {
            if (flurstueck.HaltungRef != null)
            {
                flurstueck.HaltungRef.BerechneGesamtflaeche();
            }
            if (!flurstueck.IsReInitBefGradTeilflaechenRunning)
            {
                flurstueck.NotifyPropertyChanged("BefestigteFlaeche");
                flurstueck.NotifyPropertyChanged("UnbefestigteFlaeche");
            }
        }
	}

    /// <summary>
    /// Exception type with only a parameterless constructor.
    /// </summary>
    public class FlaecheAbflussParameterMissedException : Exception
    {
        public FlaecheAbflussParameterMissedException()
            : base()
        {

        }
    }
}
