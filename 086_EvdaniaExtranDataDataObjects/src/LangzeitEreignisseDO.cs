/*
 * Holds one long-term rain event with its rainfall sum and return period per duration step. The
 * values live in two places: fifteen fixed properties for durations from 5 to 1440 minutes, and
 * profile element objects that GetWiederkehrzeitprofil collects from ListRefs.
 * RecreateWiederkehrzeitprofil builds a temporary series from the parameter set's rain series and
 * feeds its 5-minute values into the caller's duration steps. SetRegenstufe and SetWiederkehrzeit
 * then write each value into both places. The maximum and completeness values are computed from
 * the profile whenever they are read, and two writers fill result and model table commands. Almost
 * every computation needs LangzeitParametersatzRef to be set.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using System.Linq;
using Evdania.Extran.Database;
using Evdania.IO.Logger;

#endregion

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Event record built on RegenEreignisDO. Its attributes map it to the LangzeitEreignisse table
    /// for both the model and the result output. The fixed per-duration properties and the profile
    /// elements are separate copies of the same values. SetRegenstufe, SetWiederkehrzeit and
    /// CopyWiederkehrzeitprofil are the members here that write both copies at once.
    /// </summary>
    [Serializable]
    [Description("")]
    [Database.DBModelAttribute("LangzeitEreignisse", true)]
    [ResultOutput("LangzeitEreignisse", true)]
    public class LangzeitEreignisseDO : RegenEreignisDO
    {
        #region Fields

        /// <summary>
        /// Optional lookup from duration step in minutes to rainfall sum. Only
        /// InitHilfsstrukturInEreignislisteForSort fills it, and only the default branch of
        /// GetRegenstufe reads it; while it is null, that branch scans the profile instead.
        /// SetRegenstufe resets it to null whenever it changes a stored sum. Changes made to
        /// profile elements by any other path are not seen until the lookup is rebuilt.
        /// </summary>
        private Dictionary<int, double?> m_dictRegensummeInDauerstufe = null;

        /// <summary>
        /// Name of the referenced parameter set as stored in the database. The
        /// LangzeitParametersatz setter resolves this name into m_LangzeitParametersatzRef.
        /// </summary>
        protected string m_LangzeitParametersatz;
        /// <summary>
        /// The Old fields here and below hold the snapshot taken by Copy2Old. CopyFromOld writes
        /// them back through the property setters.
        /// </summary>
        protected string m_LangzeitParametersatzOld;

        /// <summary>
        /// Resolved parameter set object. CalcIsProfilVollstaendig and the database writers test it
        /// for null. EndeExtran, Ergebnisdatenbank, GetNameSerienparametersatz,
        /// CalcMaxWiederkehrzeit and CreateTempRegenreihe dereference it directly and throw when it
        /// is missing.
        /// </summary>
        private LangzeitParametersatzDO m_LangzeitParametersatzRef;

        /// <summary>
        /// Shared validation rule built in the static constructor. Both reference setters and
        /// CheckReferences run it after every resolution, so its result follows the current
        /// reference.
        /// </summary>
        public static ValidationRule<LangzeitEreignisseDO>
            ruleLangzeitEreignisseLangzeitParametersatzRef;

        /// <summary>
        /// Total rainfall of the event, stored rounded to two decimals.
        /// RecreateWiederkehrzeitprofil uses it as the upper limit for every duration step sum it
        /// stores.
        /// </summary>
        protected double m_Regensumme;
        protected double m_RegensummeOld;

        protected double m_Regenspende;
        protected double m_RegenspendeOld;

        /// <summary>
        /// These fifteen fields cover durations from 5 to 1440 minutes and mirror the Regensumme of
        /// the profile element with the same Dauerstufe. SetRegenstufe writes both copies, and
        /// GetRegenstufe prefers these fields for the listed durations.
        /// </summary>
        protected double m_Regensumme5;
        protected double m_Regensumme5Old;

        protected double m_Regensumme10;
        protected double m_Regensumme10Old;

        protected double m_Regensumme15;
        protected double m_Regensumme15Old;

        protected double m_Regensumme20;
        protected double m_Regensumme20Old;

        protected double m_Regensumme30;
        protected double m_Regensumme30Old;

        protected double m_Regensumme45;
        protected double m_Regensumme45Old;

        protected double m_Regensumme60;
        protected double m_Regensumme60Old;

        protected double m_Regensumme90;
        protected double m_Regensumme90Old;

        protected double m_Regensumme120;
        protected double m_Regensumme120Old;

        protected double m_Regensumme180;
        protected double m_Regensumme180Old;

        protected double m_Regensumme240;
        protected double m_Regensumme240Old;

        protected double m_Regensumme360;
        protected double m_Regensumme360Old;

        protected double m_Regensumme480;
        protected double m_Regensumme480Old;

        protected double m_Regensumme720;
        protected double m_Regensumme720Old;

        protected double m_Regensumme1440;
        protected double m_Regensumme1440Old;

        /// <summary>
        /// These fifteen fields mirror WiederkehrzeitBerechnet of the profile elements for the same
        /// durations. One difference: where SetWiederkehrzeit hands NaN to the element, it stores
        /// 0.0 here.
        /// </summary>
        protected double m_Wiederkehrzeit5;
        protected double m_Wiederkehrzeit5Old;

        protected double m_Wiederkehrzeit10;
        protected double m_Wiederkehrzeit10Old;

        protected double m_Wiederkehrzeit15;
        protected double m_Wiederkehrzeit15Old;

        protected double m_Wiederkehrzeit20;
        protected double m_Wiederkehrzeit20Old;

        protected double m_Wiederkehrzeit30;
        protected double m_Wiederkehrzeit30Old;

        protected double m_Wiederkehrzeit45;
        protected double m_Wiederkehrzeit45Old;

        protected double m_Wiederkehrzeit60;
        protected double m_Wiederkehrzeit60Old;

        protected double m_Wiederkehrzeit90;
        protected double m_Wiederkehrzeit90Old;

        protected double m_Wiederkehrzeit120;
        protected double m_Wiederkehrzeit120Old;

        protected double m_Wiederkehrzeit180;
        protected double m_Wiederkehrzeit180Old;

        protected double m_Wiederkehrzeit240;
        protected double m_Wiederkehrzeit240Old;

        protected double m_Wiederkehrzeit360;
        protected double m_Wiederkehrzeit360Old;

        protected double m_Wiederkehrzeit480;
        protected double m_Wiederkehrzeit480Old;

        protected double m_Wiederkehrzeit720;
        protected double m_Wiederkehrzeit720Old;

        protected double m_Wiederkehrzeit1440;
        protected double m_Wiederkehrzeit1440Old;

        /// <summary>
        /// Frequency value stored with three decimals. This class only reads and writes it as a
        /// plain value.
        /// </summary>
        protected double m_Haeufigkeit;
        protected double m_HaeufigkeitOld;

        /// <summary>
        /// Name of a rain series held as a plain string. Unlike LangzeitParametersatz, it is never
        /// resolved into a reference object.
        /// </summary>
        protected string m_Regenreihe;
        protected string m_RegenreiheOld;

        #endregion Fields

        #region Properties

        /// <summary>
        /// End of the event extended by the parameter set's Leerlaufzeit, which the TimeSpan(hours,
        /// minutes, seconds) constructor takes as minutes. For example, Ende 12:00 with
        /// Leerlaufzeit 90 gives 13:30. A null LangzeitParametersatzRef makes the getter throw.
        /// </summary>
        public DateTime EndeExtran
        {
            get
            {
                return Ende + new TimeSpan(0, LangzeitParametersatzRef.Leerlaufzeit, 0);
            }
        }

        /// <summary>
        /// Builds the result file name for this event. The base name comes from the Zebev reference
        /// when the parameter set's Art is ZebevSerie, and from the Extran reference otherwise. If
        /// the chosen reference is null, the base name stays the empty string and CreateFilename is
        /// still called with it and the event number Nr.
        /// </summary>
        public override string Ergebnisdatenbank()
        {
            string basename = "";
            if (LangzeitParametersatzRef.Art == ELangzeitArt.ZebevSerie)
            {
                if (LangzeitParametersatzRef.ZebevRef != null)
                {
                    basename = LangzeitParametersatzRef.ZebevRef.ErgebnisAusgabedatei;
                }
            }
            else
            {
                if (LangzeitParametersatzRef.ExtranRef != null)
                {
                    basename = LangzeitParametersatzRef.ExtranRef.ErgebnisAusgabedatei;
                }
            }

            return LangzeitParametersatzRef.CreateFilename(basename, Nr);
        }

        /// <summary>
        /// Returns the rainfall sum for a duration step in minutes. The fifteen standard durations
        /// come straight from the fixed properties, never from the profile elements. Any other
        /// duration is looked up in the sort lookup if it exists, otherwise in the profile. When
        /// nothing is found the result is 0.0; for example, GetRegenstufe(25) with no 25-minute
        /// element returns 0.0.
        /// </summary>
        public double GetRegenstufe(int stufe)
        {
            switch (stufe)
            {
                case 5:
                   return Regensumme5;

                case 10:
                    return Regensumme10;

                case 15:
                    return Regensumme15;

                case 20:
                    return Regensumme20;

                case 30:
                    return Regensumme30;

                case 45:
                    return Regensumme45;

                case 60:
                    return Regensumme60;

                case 90:
                    return Regensumme90;

                case 120:
                    return Regensumme120;

                case 180:
                    return Regensumme180;

                case 240:
                    return Regensumme240;

                case 360:
                    return Regensumme360;

                case 480:
                    return Regensumme480;

                case 720:
                    return Regensumme720;

                case 1440:
                    return Regensumme1440;

                default:
                    {
                        double regensumme = 0.0;
                        if (m_dictRegensummeInDauerstufe != null)
                        {
                            double? regensummeUncast;
                            // TryGetValue leaves the out value at its default null when the key is
                            // missing. A missing duration and a stored null sum therefore both
                            // fall through to 0.0.
                            m_dictRegensummeInDauerstufe.TryGetValue(stufe, out regensummeUncast);
                            if (regensummeUncast.HasValue)
                            {
                                regensumme = regensummeUncast.Value;
                            }
                        }
                        else
                        {
                            // Without the lookup, the profile list is rebuilt from ListRefs and
                            // scanned. The first element of the duration that has a value wins,
                            // and elements of the duration whose sum is null are passed over.
                            var liste = GetWiederkehrzeitprofil();
                            foreach (var wkzp in liste)
                            {
                                if (wkzp.Dauerstufe == stufe)
                                {
                                    if (wkzp.Regensumme.HasValue)
                                    {
                                        regensumme = wkzp.Regensumme.Value;
                                        break;
                                    }
                                }
                            }
                        }
                        return regensumme;
                    }
            }
        }

        /// <summary>
        /// After the base handling, this looks at any property whose upper-cased name starts with
        /// WIEDERKEHRZEIT. It reads that property back by reflection and, if it is a double holding
        /// NaN, sets it to 0.0. The write goes through the public setter, so it counts as a
        /// modification and raises that property's notifications again.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            if (property.ToUpper().StartsWith("WIEDERKEHRZEIT"))
            {
                var info = GetType().GetProperty(property);
                if (info.PropertyType == typeof(double))
                {
                    var value = info.GetValue(this) as double?;
                    // NaN never compares equal to anything, including itself, so IsNaN is the test
                    // that detects it.
                    if (!value.HasValue || (double.IsNaN(value.Value)))
                    {
                        info.SetValue(this, 0.0);
                    }
                }
            }
        }

        /// <summary>
        /// Stores a duration step's rainfall sum in two places. The first is the profile element
        /// with that Dauerstufe, created through InitNewWiederkehrzeitprofilElement when the
        /// profile has none. The second is the fixed property, for the fifteen standard durations
        /// only. Other durations live only in the profile, and only the first matching element is
        /// updated.
        /// </summary>
        public void SetRegenstufe(int stufe, double regensummeDerDauerstufe)
        {
            var liste = GetWiederkehrzeitprofil();

            bool einWkzpElementFuerStufe = false;
            bool wertGeaendert = false;

            foreach (var wkzp in liste)
            {
                if (wkzp.Dauerstufe == stufe)
                {
                    // Regensumme on the element is nullable, so a null sum compares unequal and is
                    // overwritten. An equal value leaves wertGeaendert false, so the sort lookup
                    // is kept.
                    if (wkzp.Regensumme != regensummeDerDauerstufe)
                    {
                        wkzp.Regensumme = regensummeDerDauerstufe;
                        wertGeaendert = true;
                    }
                    einWkzpElementFuerStufe = true;
                    break;
                }
            }

            // The new element gets the duration and the back-reference to this event before its
            // sum is set. A later call finds it in the profile only if that back-reference makes
            // it appear in ListRefs.
            if (!einWkzpElementFuerStufe)
            {
                var wkzp = InitNewWiederkehrzeitprofilElement(stufe);
                wkzp.Regensumme = regensummeDerDauerstufe;
                wertGeaendert = true;
            }

            // Dropping the lookup sends GetRegenstufe back to the profile scan, so it cannot
            // return a sum from before this call.
            if (wertGeaendert)
            {
                m_dictRegensummeInDauerstufe = null;
            }

            // The fixed property setter rounds to two decimals; for example, 12.345678 is stored
            // there as 12.35. A duration outside the fifteen cases matches no branch, so nothing
            // is written here.
            switch (stufe)
            {
                case 5:
                    Regensumme5 = regensummeDerDauerstufe;
                    break;

                case 10:
                    Regensumme10 = regensummeDerDauerstufe;
                    break;

                case 15:
                    Regensumme15 = regensummeDerDauerstufe;

                    break;

                case 20:
                    Regensumme20 = regensummeDerDauerstufe;
                    break;

                case 30:
                    Regensumme30 = regensummeDerDauerstufe;
                    break;

                case 45:
                    Regensumme45 = regensummeDerDauerstufe;
                    break;

                case 60:
                    Regensumme60 = regensummeDerDauerstufe;
                    break;

                case 90:
                    Regensumme90 = regensummeDerDauerstufe;
                    break;

                case 120:
                    Regensumme120 = regensummeDerDauerstufe;
                    break;

                case 180:
                    Regensumme180 = regensummeDerDauerstufe;
                    break;

                case 240:
                    Regensumme240 = regensummeDerDauerstufe;
                    break;

                case 360:
                    Regensumme360 = regensummeDerDauerstufe;
                    break;

                case 480:
                    Regensumme480 = regensummeDerDauerstufe;
                    break;

                case 720:
                    Regensumme720 = regensummeDerDauerstufe;
                    break;

                case 1440:
                    Regensumme1440 = regensummeDerDauerstufe;
                    break;
            }
        }

        /// <summary>
        /// Follows the same pattern as SetRegenstufe for the computed return period. The profile
        /// element receives the value unchanged, NaN included, while the fixed property receives
        /// 0.0 instead of NaN. The sort lookup is not touched, since it holds only sums.
        /// </summary>
        public void SetWiederkehrzeit(int stufe, double wiederkehrzeitDerDauerstufe)
        {
            var liste = GetWiederkehrzeitprofil();

            bool einWkzpElementFuerStufe = false;

            foreach (var wkzp in liste)
            {
                if (wkzp.Dauerstufe == stufe)
                {
                    wkzp.WiederkehrzeitBerechnet = wiederkehrzeitDerDauerstufe;
                    einWkzpElementFuerStufe = true;
                    break;
                }
            }

            if (!einWkzpElementFuerStufe)
            {
                var wkzp = InitNewWiederkehrzeitprofilElement(stufe);
                wkzp.WiederkehrzeitBerechnet = wiederkehrzeitDerDauerstufe;
            }

            // NaN would compare unequal on every write in the property setter, so it is mapped to
            // 0.0 first. For example, SetWiederkehrzeit(60, double.NaN) leaves NaN on the element
            // and 0.0 in Wiederkehrzeit60.
            double val = double.IsNaN(wiederkehrzeitDerDauerstufe) ? 0.0 : wiederkehrzeitDerDauerstufe;
            switch (stufe)
            {
                case 5:
                    Wiederkehrzeit5 = val;
                    break;

                case 10:
                    Wiederkehrzeit10 = val;
                    break;

                case 15:
                    Wiederkehrzeit15 = val;

                    break;

                case 20:
                    Wiederkehrzeit20 = val;
                    break;

                case 30:
                    Wiederkehrzeit30 = val;
                    break;

                case 45:
                    Wiederkehrzeit45 = val;
                    break;

                case 60:
                    Wiederkehrzeit60 = val;
                    break;

                case 90:
                    Wiederkehrzeit90 = val;
                    break;

                case 120:
                    Wiederkehrzeit120 = val;
                    break;

                case 180:
                    Wiederkehrzeit180 = val;
                    break;

                case 240:
                    Wiederkehrzeit240 = val;
                    break;

                case 360:
                    Wiederkehrzeit360 = val;
                    break;

                case 480:
                    Wiederkehrzeit480 = val;
                    break;

                case 720:
                    Wiederkehrzeit720 = val;
                    break;

                case 1440:
                    Wiederkehrzeit1440 = val;
                    break;
            }
        }

        /// <summary>
        /// Returns the return period for a duration step. For the fifteen standard durations it
        /// returns the stored fixed property, and the art argument does not change the result. For
        /// any other duration it returns CalcWiederkehrzeit(art) of the first profile element with
        /// that duration that yields a value, or 0.0 if there is none.
        /// </summary>
        public double GetWiederkehrzeit(int stufe, EArtEreignisauswahl art)
        {
            double rueckwert = 0.0;
            var liste = GetWiederkehrzeitprofil();
            foreach (var wkzp in liste)
            {
                // CalcWiederkehrzeit runs for every element visited, before the duration test,
                // until the loop stops at the first match that has a value.
                var wert = wkzp.CalcWiederkehrzeit(art);
                if (wkzp.Dauerstufe == stufe)
                {
                    if (wert.HasValue)
                    {
                        rueckwert = wert.Value;
                        break;
                    }
                }
            }

            switch (stufe)
            {
                case 5:
                    return Wiederkehrzeit5;

                case 10:
                    return Wiederkehrzeit10;

                case 15:
                    return Wiederkehrzeit15;

                case 20:
                    return Wiederkehrzeit20;

                case 30:
                    return Wiederkehrzeit30;

                case 45:
                    return Wiederkehrzeit45;

                case 60:
                    return Wiederkehrzeit60;

                case 90:
                    return Wiederkehrzeit90;

                case 120:
                    return Wiederkehrzeit120;

                case 180:
                    return Wiederkehrzeit180;

                case 240:
                    return Wiederkehrzeit240;

                case 360:
                    return Wiederkehrzeit360;

                case 480:
                    return Wiederkehrzeit480;

                case 720:
                    return Wiederkehrzeit720;

                case 1440:
                    return Wiederkehrzeit1440;

                default:
                    return rueckwert;
            }
        }

        /// <summary>
        /// Supplies the parameter set's name to the base class; LangzeitParametersatzRef must be
        /// set for this to work.
        /// </summary>
        protected override string GetNameSerienparametersatz()
        {
            return (LangzeitParametersatzRef.Name);
        }

        /// <summary>
        /// Decides whether the event counts as complete by comparing Dauer in minutes against a
        /// limit chosen by the parameter set's ArtEreignisauswahl. A missing parameter set, Art
        /// Statistik, or a selection kind without a case here all count as complete. Example: an
        /// event of 3000 minutes is incomplete under Standardregen, with limit 1440. It is complete
        /// under KostraStatistik with a non-KostraTS dataset, where the limit is 4320.
        /// </summary>
        private bool CalcIsProfilVollstaendig()
        {
            if (LangzeitParametersatzRef == null || LangzeitParametersatzRef.Art == ELangzeitArt.Statistik) return true;
            
            bool dauerInBereich = true;
            switch (LangzeitParametersatzRef.ArtEreignisauswahl)
            {
                case EArtEreignisauswahl.Standardregen:
                case EArtEreignisauswahl.WiederkehrzeitSpezial:
                    dauerInBereich = Dauer.TotalMinutes <= 1440;
                    break;

                case EArtEreignisauswahl.KostraStatistik:
                    int maxlang = 4320;
                    // KostraStatistik needs the Kostra dataset to choose its limit, so a missing
                    // dataset throws. IsProfilVollstaendig is read when result rows are written,
                    // so the exception surfaces there as well.
                    if (LangzeitParametersatzRef.KostraDatensatzRef == null) throw new Exception("Kostradatensatz nicht gesetzt");
                    if (LangzeitParametersatzRef.KostraDatensatzRef.Typ == EKostraTyp.KostraTS)
                    {
                        maxlang = 10080;
                    }
                    dauerInBereich = Dauer.TotalMinutes <= maxlang;
                    break;
            }
            return dauerInBereich;
        }

        /// <summary>
        /// Caps the computed maximum at 100, but only for KostraStatistik; other selection kinds
        /// return it unchanged. With a computed maximum of 250, MaxWiederkehrzeit is 100 under
        /// KostraStatistik, while IsTMaxGroesser100 still reports true.
        /// </summary>
        private double CalcMaxWiederkehrzeit()
        {
            double wiederkehrzeit = CalcMaxWiederkehrzeitCalculated();
            if (LangzeitParametersatzRef.ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik)
            {
                if(wiederkehrzeit > 100) wiederkehrzeit = 100;
            }
            return wiederkehrzeit;
        }

        /// <summary>
        /// Reads the uncapped maximum, so it shows whether the KostraStatistik cap in
        /// CalcMaxWiederkehrzeit cut the value.
        /// </summary>
        private bool CalcIsTMaxGroesser100()
        {
            double wiederkehrzeit = CalcMaxWiederkehrzeitCalculated();
            return (wiederkehrzeit > 100);
        }

        /// <summary>
        /// Returns the largest WiederkehrzeitBerechnet among profile elements whose Dauerstufe does
        /// not exceed the event's Dauer in minutes. Because the start value is 0.0, negative
        /// values, an empty profile or no eligible element all give 0.0. NaN values are passed over
        /// because comparisons with NaN are false. Example: elements (5, 2.0), (60, 12.5) and (120,
        /// 30.0) with Dauer 90 minutes give 12.5, since 120 is longer than the event.
        /// </summary>
        private double CalcMaxWiederkehrzeitCalculated()
        {
            double wiederkehrzeit = 0.0;
            foreach (var wkzpElement in GetWiederkehrzeitprofil())
            {
                if (wkzpElement.WiederkehrzeitBerechnet.HasValue)
                {
                    if (wkzpElement.WiederkehrzeitBerechnet.Value > wiederkehrzeit)
                    {
                        if (wkzpElement.Dauerstufe <= Dauer.TotalMinutes)
                        {
                            wiederkehrzeit = wkzpElement.WiederkehrzeitBerechnet.Value;
                        }
                    }
                }
            }
            return wiederkehrzeit;
        }

        /// <summary>
        /// Returns the Dauerstufe belonging to the maximum, using the same eligibility rule. It
        /// starts from double.MinValue, so even a maximum of 0.0 or below yields its duration. It
        /// returns 0 when no eligible element has a value. The strict comparison keeps the first of
        /// equal maxima in profile order; with the example above, the result is 60.
        /// </summary>
        private int CalcDauerstufeMaxWiederkehrzeit()
        {
            int dauerstufe = 0;
            double wiederkehrzeit = double.MinValue;
            foreach (var wkzpElement in GetWiederkehrzeitprofil())
            {
                if (wkzpElement.WiederkehrzeitBerechnet.HasValue)
                {
                    if (wkzpElement.WiederkehrzeitBerechnet.Value > wiederkehrzeit)
                    {
                        if (wkzpElement.Dauerstufe <= Dauer.TotalMinutes)
                        {
                            wiederkehrzeit = wkzpElement.WiederkehrzeitBerechnet.Value;
                            dauerstufe = wkzpElement.Dauerstufe;
                        }
                    }
                }
            }
            return dauerstufe;
        }

        /// <summary>
        /// Creates the element for d.Dauer first, then lets SetRegenstufe look it up by duration,
        /// store the sum and mirror it into the fixed property. If that lookup does not find the
        /// new element, SetRegenstufe creates another element for the same duration itself.
        /// </summary>
        internal void InitNewWiederkehrzeitprofilElement(LangzeitDauerstufe d, double regensumme)
        {
            InitNewWiederkehrzeitprofilElement(d.Dauer);
            SetRegenstufe(d.Dauer, regensumme);
        }

        /// <summary>
        /// Creates an element through EvdaniaSystem.CreateEntity, sets its duration and its
        /// back-reference to this event, and returns it. Sum and return period are left as they
        /// come from creation. It does not check whether the profile already has an element for
        /// this duration.
        /// </summary>
        public LangzeitWkzpElementDO InitNewWiederkehrzeitprofilElement(int dauerstufe)
        {
            var ret = EvdaniaSystem.CreateEntity<LangzeitWkzpElementDO>();
            ret.Dauerstufe = dauerstufe;
            ret.LangzeitEreignisRef = this;
            return ret;
        }

        /// <summary>
        /// Rebuilds the profile for the given duration steps. Old elements are deleted first, then
        /// the steps are fed with the event's 5-minute values. Next, one element per step is
        /// created with the step's Maximum, limited by the event's total Regensumme; for example, a
        /// step with Maximum 14.2 in an event with Regensumme 12.8 gets 12.8. Reset runs on each
        /// step right after its Maximum is read.
        /// </summary>
        public void RecreateWiederkehrzeitprofil(List<LangzeitDauerstufe> stufenListe)
        {
            DeleteWiederkehrzeitprofil();

            FillStufenlisteWithRegensummen(stufenListe);

            stufenListe.ForEach(d =>
            {
                double regensumme = Math.Min(d.Maximum, Regensumme);
                InitNewWiederkehrzeitprofilElement(d, regensumme);
                d.Reset();
            });
        }

        /// <summary>
        /// Walks the event in 5-minute steps from Beginn up to Ende minus 5 minutes. At each step,
        /// the value found at exactly that time is passed, in time order, to Next of every duration
        /// step. Times with no matching entry are skipped rather than passed as zero. Example:
        /// Beginn 10:00 and Ende 10:30 visit 10:00 through 10:25, six times in all.
        /// </summary>
        private void FillStufenlisteWithRegensummen(List<LangzeitDauerstufe> stufenListe)
        {
            var tempRegenreihe = CreateTempRegenreihe();
            tempRegenreihe.SortDaten();
            DateTime timeStep = Beginn;
            DateTime ende = Ende.AddMinutes(-5);
            // The lookup below compares exact DateTime values, so a value is only used if its key
            // lies at Beginn plus a whole multiple of 5 minutes. For example, a key at 10:02 for
            // an event starting at 10:00 is never matched.
            List<EvdaniaKeyValuePair<DateTime, double>> niederschlag = tempRegenreihe.Niederschlag5Min(true);
            bool regensummeWurdeGefunden = false;
            while (timeStep <= ende)
            {
                // FirstOrDefault searches the whole list for each time step, so the walk costs the
                // number of steps times the list length. A null result means no entry for that
                // time, and Next is not called.
                var intervall = niederschlag.FirstOrDefault(kvp => kvp.Key == timeStep);
                if (intervall != null)
                {
                    stufenListe.ForEach(d => d.Next(intervall.Value));
                    regensummeWurdeGefunden = true;
                }
                timeStep = timeStep.AddMinutes(5);
            }

            // When no time step matched at all, the steps stay unfed. A message with the database
            // name and the event number is logged instead, and RecreateWiederkehrzeitprofil still
            // creates elements from whatever the steps report.
            if (!regensummeWurdeGefunden)
            {
                Log.Message($"Datenbank: {EvdaniaSystem.ModelDatabase.Basename}\n" +
                                   $"Ereignis-Nr: {Nr}; Stufenliste wurde nicht gefüllt und damit fehlt das Wiederkehrzeitprofil.");
            }
        }

        /// <summary>
        /// Erzeugt eine Regenreihe für das Ereignis. In den Daten der Regenreihe sind die 
        /// Dauer-Intervalle enthalten, um die Wiederkehrzeiten zu ermitteln. Wenn Daten außerhalb
        /// des Ereignisses vorhanden sind, werden noch 0-Werte eingefügt, um zweifelsfrei den Anfang 
        /// und das Ende des Ereignisses zu erkennen.
        /// </summary>
        private RegenreiheDO CreateTempRegenreihe()
        {
            // init regenreihe
            RegenreiheDO tempRegenreihe = new RegenreiheDO
            {
                Intervallbreite = LangzeitParametersatzRef.RegenreiheRef.Intervallbreite,
                Regenbeginn = Beginn,
                Regenende = Ende
            };
            // The new series may come without a value list, so one is created before any value is
            // added.
            if (tempRegenreihe.Niederschlag == null)
            {
                tempRegenreihe.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            }

            tempRegenreihe.PrepareAddDatensatz();

            // add data
            EvdaniaKeyValuePair<DateTime, double?> dataBefore = new EvdaniaKeyValuePair<DateTime, double?>(DateTime.MinValue, null);
            // Source entries are taken in their stored order. Entries inside Beginn to Ende,
            // inclusive, are copied, and the last entry seen before Beginn is remembered as
            // dataBefore. FillStufenlisteWithRegensummen sorts the result afterwards.
            foreach (var interval in LangzeitParametersatzRef.RegenreiheRef.Niederschlag)
            {
                if (interval.Key >= Beginn && interval.Key <= Ende)
                {
                    // Sonderfall: dataBefore hat möglicherweise nicht den Abstand 5 min - muss eingefügt / geändert werden.
                    if (tempRegenreihe.Niederschlag.Count == 0 && interval.Key > Beginn && dataBefore.Key != DateTime.MinValue)
                    {
                        // meta is the gap in whole minutes between the remembered value and
                        // Beginn. A gap of 3 (value at 09:57, Beginn 10:00) adds (09:55, null) and
                        // then the 09:57 value before the first in-range entry. A gap of exactly 5
                        // adds only the remembered value. A gap above 5 takes the branch below.
                        var meta = (int)Math.Round((Beginn - dataBefore.Key).TotalMinutes, 0);
                        if (meta > 5)
                        {
                            // The gap is wider than one 5-minute step, so only a null value at
                            // Beginn is inserted and the earlier value is left out.
                            tempRegenreihe.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(Beginn, null));
                        }
                        else
                        {
                            if (meta < 5)
                            {
                                DateTime dtValue = Beginn.AddMinutes(-5);
                                tempRegenreihe.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(dtValue, null));
                            }
                            tempRegenreihe.Niederschlag.Add(dataBefore);
                        }
                    }

                    tempRegenreihe.Niederschlag.Add(interval);
                }
                else if (interval.Key < Beginn)
                {
                    // Only entries before Beginn reach this branch; entries after Ende match
                    // neither test and are dropped.
                    dataBefore = interval;
                }
            }

            return tempRegenreihe;
        }

        /// <summary>
        /// Collects the profile elements from ListRefs into a new list on every call. The list
        /// itself can be changed freely, but its elements are the same objects the event refers to.
        /// </summary>
        private List<LangzeitWkzpElementDO> GetWiederkehrzeitprofil()
        {
            List<LangzeitWkzpElementDO> rem = ListRefs.Where(l => l is LangzeitWkzpElementDO).Cast<LangzeitWkzpElementDO>().ToList();
            return rem;
        }

        /// <summary>
        /// Each read builds a fresh list through GetWiederkehrzeitprofil, so a loop that reads it
        /// once per iteration rebuilds it every time.
        /// </summary>
        public List<LangzeitWkzpElementDO> Wiederkehrzeitprofil
        {
            get
            {
                return GetWiederkehrzeitprofil();
            }
        }

        /// <summary>
        /// Scans a freshly built profile and returns true as soon as any element has the duration.
        /// </summary>
        public bool IstDauerstufeInWiederkehrzeitprofilEnthalten(int dauerstufe)
        {
            bool ret = false;
            foreach (var element in Wiederkehrzeitprofil)
            {
                if (element.Dauerstufe == dauerstufe)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies the matching references first, so the deletes run on that copy rather than while
        /// ListRefs is being enumerated.
        /// </summary>
        private void DeleteWiederkehrzeitprofil()
        {
            List<IBusinessEntity> rem = new List<IBusinessEntity>(ListRefs.Where(l => l is LangzeitWkzpElementDO));
            foreach (BusinessEntity item in rem)
            {
                // it is necessary to delete/(undelete) via evdaniaSystem because ModelDO does not know the DO-definitions
                evdaniaSystem.Delete(item);
            }

        }

        /// <summary>
        /// Copies sum and return period per duration from the source event to the target through
        /// SetRegenstufe and SetWiederkehrzeit. The target's elements are updated or created, and
        /// its fixed properties follow. Source elements lacking either value are skipped entirely.
        /// Target elements for durations absent from the source stay as they are.
        /// </summary>
        public static void CopyWiederkehrzeitprofil(LangzeitEreignisseDO lzEreignisQuelle, LangzeitEreignisseDO lzEreignisZiel)
        {
            List<LangzeitWkzpElementDO> liste = lzEreignisQuelle.Wiederkehrzeitprofil;
            foreach (var wkzp in liste)
            {
                if (wkzp.Regensumme.HasValue)
                {
                    if (wkzp.WiederkehrzeitBerechnet.HasValue)
                    {
                        lzEreignisZiel.SetRegenstufe(wkzp.Dauerstufe, wkzp.Regensumme.Value);
                        lzEreignisZiel.SetWiederkehrzeit(wkzp.Dauerstufe, wkzp.WiederkehrzeitBerechnet.Value);
                    }
                }
            }
        }

        public override void Delete()
        {
            // IsBeingDeleted-Property wird für die Methode DeleteWiederkehrzeitprofil deshalb vorher gesetzt, weil 
            // diese Methode indirekt über ModelDO->DeleteDO->ListDOs->Delete aufgerufen wird. Nach dem Aufruf von
            // DeleteWiederkehrzeitprofil wird dieses Flag wieder überschrieben und damit außer Kraft gesetzt, 
            // was zu einem Fehler führt.
            IsBeingDeleted = true;
            // The profile elements are removed through the system before base.Delete removes the
            // event itself.
            DeleteWiederkehrzeitprofil();

            base.Delete();
        }

        /// <summary>
        /// Restores the event first, then every deleted profile element whose LangzeitEreignis
        /// equals this event's Name. Matching is by the name string, so it depends on Name being
        /// the same as when the elements were deleted.
        /// </summary>
        public override void UnDelete()
        {
            base.UnDelete();

            List<IBusinessEntity> rem = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.
                Where(ib => ib is LangzeitWkzpElementDO && (ib as LangzeitWkzpElementDO).LangzeitEreignis == Name));
            foreach (var item in rem)
            {
                // it is necessary to delete/undelete via evdaniaSystem because ModelDO does not know the DO-definitions
                evdaniaSystem.UnDelete(item);
            }
        }

        /// <summary>
        /// Builds the duration-to-sum lookup that GetRegenstufe uses for non-standard durations.
        /// Call it before work that calls GetRegenstufe often, such as a sort, and call
        /// DestroyHilfsstrukturInEreignisliste afterwards. Dictionary.Add throws ArgumentException
        /// when an event's profile has two elements with the same Dauerstufe. A null sum is stored
        /// as null and later read as 0.0.
        /// </summary>
        public static void InitHilfsstrukturInEreignislisteForSort(List<LangzeitEreignisseDO> ereignisliste)
        {
            foreach (var ereignis in ereignisliste)
            {
                ereignis.m_dictRegensummeInDauerstufe = new Dictionary<int, double?>();
                foreach (var wkzp in ereignis.Wiederkehrzeitprofil)
                {
                    ereignis.m_dictRegensummeInDauerstufe.Add(wkzp.Dauerstufe, wkzp.Regensumme);
                }
            }
        }

        /// <summary>
        /// Sets every event's lookup back to null, so GetRegenstufe scans the current profile
        /// again. A lookup left in place keeps serving the sums from when it was built, unless
        /// SetRegenstufe changed one and dropped it.
        /// </summary>
        public static void DestroyHilfsstrukturInEreignisliste(List<LangzeitEreignisseDO> ereignisliste)
        {
            foreach (var ereignis in ereignisliste)
            {
                ereignis.m_dictRegensummeInDauerstufe = null;
            }
        }
        #endregion Properties

        public override int GetHelpId()
        {
            return 0;
        }

        #region Attributes

        #region LangzeitParametersatz

        /// <summary>
        /// Name of the parameter set. Trimming, SetModified and the notifications depend on the
        /// value, but the reference is resolved by name and the validation rule rerun on every
        /// assignment, even an unchanged one.
        /// </summary>
        [Database.DBModelAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_LangzeitParametersatz", -1, false, true, true, false, true, 30, true)]
        [ResultOutput(30)]
        public string LangzeitParametersatz
        {
            get { return m_LangzeitParametersatz; }
            set
            {
                bool raise = false;
                if (evdaniaSystem != null)
                {
                    // With TrimEnd on, trimming happens before the comparison, so "A " and "A"
                    // count as the same name and raise nothing.
                    if (evdaniaSystem.TrimEnd && value != null)
                    {
                        value = value.TrimEnd();
                    }
                }
                if (value != m_LangzeitParametersatz)
                {
                    SetModified();
                    m_LangzeitParametersatz = value;
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("LangzeitParametersatz");
                }

                // Resolution and validation happen between the Started and the Changed
                // notifications, so handlers of LangzeitParametersatzRef already see the resolved
                // object.
                SetReferenceName(ref m_LangzeitParametersatzRef, m_LangzeitParametersatz);
                ruleLangzeitEreignisseLangzeitParametersatzRef.IsValid(this);

                if (raise)
                {
                    NotifyPropertyChanged("LangzeitParametersatz");
                    NotifyPropertyChanged("LangzeitParametersatzRef");
                    NotifyPropertyChangedFinished("LangzeitParametersatz");
                }
            }
        }

        /// <summary>
        /// Assigning the object lets SetReference update both the object and the stored name.
        /// SetModified and the notifications run only when the object differs from the current one.
        /// The name notification runs only when the name actually changed.
        /// </summary>
        [Database.DBModelAttribute("int?")]
        [Description("Referenz")]
        [ResultOutput("int?")]
        public LangzeitParametersatzDO LangzeitParametersatzRef
        {
            get
            {
                return m_LangzeitParametersatzRef;
            }
            set
            {
                bool raise = (value != m_LangzeitParametersatzRef);
                if (raise)
                {
                    NotifyPropertyChangedStarted("LangzeitParametersatzRef");
                }
                // The old name is kept so the name notification can be skipped when a different
                // object carries the same name.
                string oldName = m_LangzeitParametersatz;

                SetReference(ref m_LangzeitParametersatzRef, ref m_LangzeitParametersatz, value);
                ruleLangzeitEreignisseLangzeitParametersatzRef.IsValid(this);

                if (raise)
                {
                    SetModified();

                    NotifyPropertyChanged("LangzeitParametersatzRef");
                    NotifyPropertyChangedFinished("LangzeitParametersatzRef");
                    if (oldName != m_LangzeitParametersatz)
                    {
                        NotifyPropertyChanged("LangzeitParametersatz");
                    }
                }
            }
        }
        #endregion LangzeitParametersatz

        #region Regensumme

        /// <summary>
        /// Total rainfall in mm, rounded to two decimals before the comparison, so a smaller change
        /// does not count. For example, a stored 12.34 and a new 12.3449 round to the same value,
        /// and nothing is marked or raised. A NaN input always compares unequal and therefore
        /// always counts as a change.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme", 2, false, true, true, false, false, -1, true)]
        [ResultOutput("double")]
        public double Regensumme
        {
            get { return m_Regensumme; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme)
                {
                    SetModified();
                    m_Regensumme = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    // Started is raised only after the field already holds the new value, followed
                    // directly by Changed and Finished.
                    NotifyPropertyChangedStarted("Regensumme");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme");
                    NotifyPropertyChangedFinished("Regensumme");
                }
            }
        }
        #endregion Regensumme

        #region Regenspende

        /// <summary>
        /// Follows the same pattern as Regensumme but with four decimals; for example, 123.45678 is
        /// stored as 123.4568.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("Regenspende", "l/(s*ha)", "")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regenspende", 4, false, true, true, false, false, -1, true)]
        [ResultOutput("double")]
        public double Regenspende
        {
            get { return m_Regenspende; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Regenspende)
                {
                    SetModified();
                    m_Regenspende = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regenspende");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regenspende");
                    NotifyPropertyChangedFinished("Regenspende");
                }
            }
        }
        #endregion Regenspende

        #region Regensumme5

        /// <summary>
        /// Sum for the 5-minute step. SetRegenstufe(5, …) writes it, and GetRegenstufe(5) returns
        /// it directly without looking at the profile element.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme5", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme5
        {
            get { return m_Regensumme5; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme5)
                {
                    SetModified();
                    m_Regensumme5 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme5");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme5");
                    NotifyPropertyChangedFinished("Regensumme5");
                }
            }
        }
        #endregion Regensumme5

        #region Regensumme10

        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme10", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme10
        {
            get { return m_Regensumme10; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme10)
                {
                    SetModified();
                    m_Regensumme10 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme10");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme10");
                    NotifyPropertyChangedFinished("Regensumme10");
                }
            }
        }
        #endregion Regensumme10

        #region Regensumme15

        /// <summary>
        /// Sum for the 15-minute step. CopyFromOld restores it through this setter, so a restore
        /// also rounds it and raises its notifications.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme15", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme15
        {
            get { return m_Regensumme15; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme15)
                {
                    SetModified();
                    m_Regensumme15 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme15");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme15");
                    NotifyPropertyChangedFinished("Regensumme15");
                }
            }
        }
        #endregion Regensumme15

        #region Regensumme20

        /// <summary>
        /// Sum for the 20-minute step. The maximum calculations read only the profile elements,
        /// never this field.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme20", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme20
        {
            get { return m_Regensumme20; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme20)
                {
                    SetModified();
                    m_Regensumme20 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme20");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme20");
                    NotifyPropertyChangedFinished("Regensumme20");
                }
            }
        }
        #endregion Regensumme20

        #region Regensumme30

        /// <summary>
        /// Sum for the 30-minute step. A value assigned here directly does not reach the profile
        /// element; only SetRegenstufe updates both copies.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme30", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme30
        {
            get { return m_Regensumme30; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme30)
                {
                    SetModified();
                    m_Regensumme30 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme30");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme30");
                    NotifyPropertyChangedFinished("Regensumme30");
                }
            }
        }
        #endregion Regensumme30

        #region Regensumme45

        /// <summary>
        /// Sum for the 45-minute step. A double field starts at 0.0, so GetRegenstufe(45) returns
        /// 0.0 when nothing was ever set.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme45", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme45
        {
            get { return m_Regensumme45; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme45)
                {
                    SetModified();
                    m_Regensumme45 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme45");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme45");
                    NotifyPropertyChangedFinished("Regensumme45");
                }
            }
        }
        #endregion Regensumme45

        #region Regensumme60

        /// <summary>
        /// Sum for the 60-minute step. The sort lookup is never consulted for this duration, so
        /// InitHilfsstrukturInEreignislisteForSort does not affect what GetRegenstufe(60) returns.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme60", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme60
        {
            get { return m_Regensumme60; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme60)
                {
                    SetModified();
                    m_Regensumme60 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme60");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme60");
                    NotifyPropertyChangedFinished("Regensumme60");
                }
            }
        }
        #endregion Regensumme60

        #region Regensumme90

        /// <summary>
        /// Sum for the 90-minute step, rounded to two decimals; for example, 20.004 is stored as
        /// 20.0.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme90", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme90
        {
            get { return m_Regensumme90; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme90)
                {
                    SetModified();
                    m_Regensumme90 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme90");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme90");
                    NotifyPropertyChangedFinished("Regensumme90");
                }
            }
        }
        #endregion Regensumme90

        #region Regensumme120

        /// <summary>
        /// Sum for the 120-minute step. Copy2Old saves it into m_Regensumme120Old for a later
        /// restore.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme120", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme120
        {
            get { return m_Regensumme120; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme120)
                {
                    SetModified();
                    m_Regensumme120 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme120");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme120");
                    NotifyPropertyChangedFinished("Regensumme120");
                }
            }
        }
        #endregion Regensumme120

        #region Regensumme180

        /// <summary>
        /// Sum for the 180-minute step. GetRegenstufe(180) returns this field even when the profile
        /// element for 180 holds a different value.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme180", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme180
        {
            get { return m_Regensumme180; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme180)
                {
                    SetModified();
                    m_Regensumme180 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme180");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme180");
                    NotifyPropertyChangedFinished("Regensumme180");
                }
            }
        }
        #endregion Regensumme180

        #region Regensumme240

        /// <summary>
        /// Sum for the 240-minute step. SetRegenstufe assigns it even when the element already held
        /// the same value; the setter then finds no change and raises nothing.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme240", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme240
        {
            get { return m_Regensumme240; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme240)
                {
                    SetModified();
                    m_Regensumme240 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme240");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme240");
                    NotifyPropertyChangedFinished("Regensumme240");
                }
            }
        }
        #endregion Regensumme240

        #region Regensumme360

        /// <summary>
        /// Sum for the 360-minute step. Its notifications run only when the rounded value differs
        /// from the stored one.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme360", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme360
        {
            get { return m_Regensumme360; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme360)
                {
                    SetModified();
                    m_Regensumme360 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme360");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme360");
                    NotifyPropertyChangedFinished("Regensumme360");
                }
            }
        }
        #endregion Regensumme360

        #region Regensumme480

        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme480", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme480
        {
            get { return m_Regensumme480; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme480)
                {
                    SetModified();
                    m_Regensumme480 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme480");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme480");
                    NotifyPropertyChangedFinished("Regensumme480");
                }
            }
        }
        #endregion Regensumme480

        #region Regensumme720

        /// <summary>
        /// Sum for the 720-minute step. RecreateWiederkehrzeitprofil reaches it through
        /// SetRegenstufe when its step list contains 720.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme720", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme720
        {
            get { return m_Regensumme720; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme720)
                {
                    SetModified();
                    m_Regensumme720 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme720");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme720");
                    NotifyPropertyChangedFinished("Regensumme720");
                }
            }
        }
        #endregion Regensumme720

        #region Regensumme1440

        /// <summary>
        /// Sum for the 1440-minute step, the longest duration with a fixed property. Any longer
        /// step is kept only in the profile elements.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regensumme1440", 2, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Regensumme1440
        {
            get { return m_Regensumme1440; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 2);
                if (value != m_Regensumme1440)
                {
                    SetModified();
                    m_Regensumme1440 = System.Math.Round(value, 2);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regensumme1440");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regensumme1440");
                    NotifyPropertyChangedFinished("Regensumme1440");
                }
            }
        }
        #endregion Regensumme1440

        #region Wiederkehrzeit5

        /// <summary>
        /// Return period for the 5-minute step, rounded to four decimals. GetWiederkehrzeit(5, art)
        /// returns it whatever art is passed.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit5", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit5
        {
            get { return m_Wiederkehrzeit5; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit5)
                {
                    SetModified();
                    m_Wiederkehrzeit5 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit5");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit5");
                    NotifyPropertyChangedFinished("Wiederkehrzeit5");
                }
            }
        }
        #endregion Wiederkehrzeit5

        #region Wiederkehrzeit10

        /// <summary>
        /// Return period for the 10-minute step. SetWiederkehrzeit(10, NaN) stores 0.0 here while
        /// the element keeps NaN.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit10", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit10
        {
            get { return m_Wiederkehrzeit10; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit10)
                {
                    SetModified();
                    m_Wiederkehrzeit10 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit10");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit10");
                    NotifyPropertyChangedFinished("Wiederkehrzeit10");
                }
            }
        }
        #endregion Wiederkehrzeit10

        #region Wiederkehrzeit15

        /// <summary>
        /// Return period for the 15-minute step. If it ever holds NaN, InternalPropertyChanged
        /// replaces it with 0.0.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit15", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit15
        {
            get { return m_Wiederkehrzeit15; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit15)
                {
                    SetModified();
                    m_Wiederkehrzeit15 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit15");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit15");
                    NotifyPropertyChangedFinished("Wiederkehrzeit15");
                }
            }
        }
        #endregion Wiederkehrzeit15

        #region Wiederkehrzeit20

        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit20", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit20
        {
            get { return m_Wiederkehrzeit20; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit20)
                {
                    SetModified();
                    m_Wiederkehrzeit20 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit20");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit20");
                    NotifyPropertyChangedFinished("Wiederkehrzeit20");
                }
            }
        }
        #endregion Wiederkehrzeit20

        #region Wiederkehrzeit30

        /// <summary>
        /// Return period for the 30-minute step. CopyFromOld restores it through this setter, so
        /// rounding and notifications apply again.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit30", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit30
        {
            get { return m_Wiederkehrzeit30; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit30)
                {
                    SetModified();
                    m_Wiederkehrzeit30 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit30");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit30");
                    NotifyPropertyChangedFinished("Wiederkehrzeit30");
                }
            }
        }
        #endregion Wiederkehrzeit30

        #region Wiederkehrzeit45

        /// <summary>
        /// Return period for the 45-minute step. MaxWiederkehrzeit and DauerstufeMaxWiederkehrzeit
        /// ignore this field and read WiederkehrzeitBerechnet of the elements instead.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit45", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit45
        {
            get { return m_Wiederkehrzeit45; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit45)
                {
                    SetModified();
                    m_Wiederkehrzeit45 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit45");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit45");
                    NotifyPropertyChangedFinished("Wiederkehrzeit45");
                }
            }
        }
        #endregion Wiederkehrzeit45

        #region Wiederkehrzeit60

        /// <summary>
        /// Return period for the 60-minute step, rounded to four decimals; for example, 12.345678
        /// is stored as 12.3457.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit60", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit60
        {
            get { return m_Wiederkehrzeit60; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit60)
                {
                    SetModified();
                    m_Wiederkehrzeit60 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit60");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit60");
                    NotifyPropertyChangedFinished("Wiederkehrzeit60");
                }
            }
        }
        #endregion Wiederkehrzeit60

        #region Wiederkehrzeit90

        /// <summary>
        /// Return period for the 90-minute step. Assigning it directly leaves the profile element
        /// unchanged.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit90", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit90
        {
            get { return m_Wiederkehrzeit90; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit90)
                {
                    SetModified();
                    m_Wiederkehrzeit90 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit90");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit90");
                    NotifyPropertyChangedFinished("Wiederkehrzeit90");
                }
            }
        }
        #endregion Wiederkehrzeit90

        #region Wiederkehrzeit120

        /// <summary>
        /// Return period for the 120-minute step. Copy2Old saves it into m_Wiederkehrzeit120Old.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit120", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit120
        {
            get { return m_Wiederkehrzeit120; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit120)
                {
                    SetModified();
                    m_Wiederkehrzeit120 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit120");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit120");
                    NotifyPropertyChangedFinished("Wiederkehrzeit120");
                }
            }
        }
        #endregion Wiederkehrzeit120

        #region Wiederkehrzeit180

        /// <summary>
        /// Return period for the 180-minute step. CopyWiederkehrzeitprofil sets it on the target
        /// only when the source element for 180 has both a sum and a return period.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit180", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit180
        {
            get { return m_Wiederkehrzeit180; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit180)
                {
                    SetModified();
                    m_Wiederkehrzeit180 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit180");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit180");
                    NotifyPropertyChangedFinished("Wiederkehrzeit180");
                }
            }
        }
        #endregion Wiederkehrzeit180

        #region Wiederkehrzeit240

        /// <summary>
        /// Return period for the 240-minute step. A new value equal after rounding raises nothing.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit240", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit240
        {
            get { return m_Wiederkehrzeit240; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit240)
                {
                    SetModified();
                    m_Wiederkehrzeit240 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit240");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit240");
                    NotifyPropertyChangedFinished("Wiederkehrzeit240");
                }
            }
        }
        #endregion Wiederkehrzeit240

        #region Wiederkehrzeit360

        /// <summary>
        /// Return period for the 360-minute step. SetWiederkehrzeit writes it after it has updated
        /// or created the profile element.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit360", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit360
        {
            get { return m_Wiederkehrzeit360; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit360)
                {
                    SetModified();
                    m_Wiederkehrzeit360 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit360");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit360");
                    NotifyPropertyChangedFinished("Wiederkehrzeit360");
                }
            }
        }
        #endregion Wiederkehrzeit360

        #region Wiederkehrzeit480

        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit480", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit480
        {
            get { return m_Wiederkehrzeit480; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit480)
                {
                    SetModified();
                    m_Wiederkehrzeit480 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit480");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit480");
                    NotifyPropertyChangedFinished("Wiederkehrzeit480");
                }
            }
        }
        #endregion Wiederkehrzeit480

        #region Wiederkehrzeit720

        /// <summary>
        /// Return period for the 720-minute step. Its setter follows the same rounding and
        /// notification pattern as the other return periods.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit720", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit720
        {
            get { return m_Wiederkehrzeit720; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit720)
                {
                    SetModified();
                    m_Wiederkehrzeit720 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit720");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit720");
                    NotifyPropertyChangedFinished("Wiederkehrzeit720");
                }
            }
        }
        #endregion Wiederkehrzeit720

        #region Wiederkehrzeit1440

        /// <summary>
        /// Return period for the 1440-minute step, the longest fixed duration. GetWiederkehrzeit
        /// for longer durations falls back to the profile.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Wiederkehrzeit1440", 4, false, true, true, false, false, -1, false)]
        [ResultOutput("double")]
        public double Wiederkehrzeit1440
        {
            get { return m_Wiederkehrzeit1440; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 4);
                if (value != m_Wiederkehrzeit1440)
                {
                    SetModified();
                    m_Wiederkehrzeit1440 = System.Math.Round(value, 4);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Wiederkehrzeit1440");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Wiederkehrzeit1440");
                    NotifyPropertyChangedFinished("Wiederkehrzeit1440");
                }
            }
        }
        #endregion Wiederkehrzeit1440

        #region Haeufigkeit

        /// <summary>
        /// Frequency in 1/a, rounded to three decimals before the comparison; for example, 0.12345
        /// is stored as 0.123.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [Description("")]
        [Database.UnitAttribute("1_a", "1/a", "")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Haeufigkeit", 3, false, true, true, false, false, -1, true)]
        [ResultOutput("double")]
        public double Haeufigkeit
        {
            get { return m_Haeufigkeit; }
            set
            {
                bool raise = false;
                value = System.Math.Round(value, 3);
                if (value != m_Haeufigkeit)
                {
                    SetModified();
                    m_Haeufigkeit = System.Math.Round(value, 3);
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Haeufigkeit");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Haeufigkeit");
                    NotifyPropertyChangedFinished("Haeufigkeit");
                }
            }
        }
        #endregion Haeufigkeit

        #region IsProfilVollstaendig

        /// <summary>
        /// Computed from Dauer and the parameter set on every read, with no field and no setter. It
        /// throws when KostraStatistik lacks its Kostra dataset.
        /// </summary>
        [EvdaniaMetaData("LangzeitEreignisseDO_IsProfilVollstaendig", -1, false, true, true, true, false, -1, false)]
        [Description("")]
        [ResultOutput("bool")]
        public bool IsProfilVollstaendig
        {
            get { return CalcIsProfilVollstaendig(); }
        }
        #endregion IsProfilVollstaendig

        #region MaxWiederkehrzeit

        /// <summary>
        /// Computed from the profile on every read, with the KostraStatistik cap at 100 applied.
        /// Both database writers pass the computed value.
        /// </summary>
        [Database.DBModelAttribute("double")]
        [EvdaniaMetaData("LangzeitEreignisseDO_MaxWiederkehrzeit", 1, false, true, true, true, false, -1, false)]
        [Description("Maximale Wiederkehrzeit des Ereignisses")]
        [ResultOutput("double")]
        public double MaxWiederkehrzeit
        {
            get { return CalcMaxWiederkehrzeit(); }
        }
        #endregion MaxWiederkehrzeit

        #region DauerstufeMaxWiederkehrzeit

        /// <summary>
        /// Duration in minutes of the maximum, recomputed on every read. If every eligible element
        /// holds 0.0, this reports the first such duration while MaxWiederkehrzeit is 0.0.
        /// </summary>
        [Database.DBModelAttribute("int")]
        [EvdaniaMetaData("LangzeitEreignisseDO_DauerstufeMaxWiederkehrzeit", -1, false, true, true, true, false, -1, false)]
        [Description("")]
        [Database.UnitAttribute("min", "min", "Minuten")]
        [ResultOutput("int")]
        public int DauerstufeMaxWiederkehrzeit
        {
            get { return CalcDauerstufeMaxWiederkehrzeit(); }
        }
        #endregion DauerstufeMaxWiederkehrzeit

        #region IsTMaxGroesser100

        /// <summary>
        /// Reads the uncapped maximum, so it can be true while MaxWiederkehrzeit shows the capped
        /// 100.
        /// </summary>
        [EvdaniaMetaData("LangzeitEreignisseDO_IsTMaxGroesser100", -1, false, true, true, true, false, -1, false)]
        [Description("Ist die berechnete maximale Wiederkehrzeit größer als 100?")]
        [ResultOutput("bool")]
        public bool IsTMaxGroesser100
        {
            get { return CalcIsTMaxGroesser100(); }
        }
        #endregion IsTMaxGroesser100

        #region Regenreihe

        /// <summary>
        /// Name of the series as a plain string, assigned without rounding or trimming.
        /// </summary>
        [Database.DBModelAttribute("string")]
        [Description("Regenreihe mit max. Wiederkehrzeit")]
        [EvdaniaMetaData("LangzeitEreignisseDO_Regenreihe", -1, true, true, false, false
, false, -1, true)]
        [ResultOutput("string")]
        public string Regenreihe
        {
            get { return m_Regenreihe; }
            set
            {
                bool raise = false;
                if (value != m_Regenreihe)
                {
                    SetModified();
                    m_Regenreihe = value;
                    raise = true;
                }
                if (raise)
                {
                    NotifyPropertyChangedStarted("Regenreihe");
                }
                if (raise)
                {
                    NotifyPropertyChanged("Regenreihe");
                    NotifyPropertyChangedFinished("Regenreihe");
                }
            }
        }
        #endregion Regenreihe

        #endregion Attributes

        #region private methods

        /// <summary>
        /// Returns true, so this type reports that it has result output; ResultTable gives
        /// LangzeitEreignisse as the table.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get
            {
                return "LangzeitEreignisse";
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@LangzeitParametersatz"].Value = LangzeitParametersatz;

            // A missing reference is written as DBNull instead of an id.
            if (LangzeitParametersatzRef != null)
            {
                command.Parameters["@LangzeitParametersatzRef"].Value = LangzeitParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@LangzeitParametersatzRef"].Value = DBNull.Value;
            }

            command.Parameters["@Regensumme"].Value = Regensumme;
            command.Parameters["@Regenspende"].Value = Regenspende;
            command.Parameters["@Regensumme5"].Value = Regensumme5;
            command.Parameters["@Regensumme10"].Value = Regensumme10;
            command.Parameters["@Regensumme15"].Value = Regensumme15;
            command.Parameters["@Regensumme20"].Value = Regensumme20;
            command.Parameters["@Regensumme30"].Value = Regensumme30;
            command.Parameters["@Regensumme45"].Value = Regensumme45;
            command.Parameters["@Regensumme60"].Value = Regensumme60;
            command.Parameters["@Regensumme90"].Value = Regensumme90;
            command.Parameters["@Regensumme120"].Value = Regensumme120;
            command.Parameters["@Regensumme180"].Value = Regensumme180;
            command.Parameters["@Regensumme240"].Value = Regensumme240;
            command.Parameters["@Regensumme360"].Value = Regensumme360;
            command.Parameters["@Regensumme480"].Value = Regensumme480;
            command.Parameters["@Regensumme720"].Value = Regensumme720;
            command.Parameters["@Regensumme1440"].Value = Regensumme1440;
            command.Parameters["@Wiederkehrzeit5"].Value = Wiederkehrzeit5;
            command.Parameters["@Wiederkehrzeit10"].Value = Wiederkehrzeit10;
            command.Parameters["@Wiederkehrzeit15"].Value = Wiederkehrzeit15;
            command.Parameters["@Wiederkehrzeit20"].Value = Wiederkehrzeit20;
            command.Parameters["@Wiederkehrzeit30"].Value = Wiederkehrzeit30;
            command.Parameters["@Wiederkehrzeit45"].Value = Wiederkehrzeit45;
            command.Parameters["@Wiederkehrzeit60"].Value = Wiederkehrzeit60;
            command.Parameters["@Wiederkehrzeit90"].Value = Wiederkehrzeit90;
            command.Parameters["@Wiederkehrzeit120"].Value = Wiederkehrzeit120;
            command.Parameters["@Wiederkehrzeit180"].Value = Wiederkehrzeit180;
            command.Parameters["@Wiederkehrzeit240"].Value = Wiederkehrzeit240;
            command.Parameters["@Wiederkehrzeit360"].Value = Wiederkehrzeit360;
            command.Parameters["@Wiederkehrzeit480"].Value = Wiederkehrzeit480;
            command.Parameters["@Wiederkehrzeit720"].Value = Wiederkehrzeit720;
            command.Parameters["@Wiederkehrzeit1440"].Value = Wiederkehrzeit1440;
            command.Parameters["@Haeufigkeit"].Value = Haeufigkeit;
            command.Parameters["@IsProfilVollstaendig"].Value = IsProfilVollstaendig;
            command.Parameters["@MaxWiederkehrzeit"].Value = MaxWiederkehrzeit;
            command.Parameters["@DauerstufeMaxWiederkehrzeit"].Value = DauerstufeMaxWiederkehrzeit;
            command.Parameters["@IsTMaxGroesser100"].Value = IsTMaxGroesser100;
            command.Parameters["@Regenreihe"].Value = Regenreihe;
            command.Parameters["@Auswerten"].Value = Auswerten;
            command.Parameters["@Berechnen"].Value = Berechnen;
            command.Parameters["@Dauer"].Value = Dauer.TotalMinutes;
            // Date values are converted through EvdaniaDateTimeConverter with the command, while
            // Dauer is passed as total minutes.
            command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Ende);
            command.Parameters["@ErgebnisVorhanden"].Value = ErgebnisVorhanden;
            command.Parameters["@Nr"].Value = Nr;
            command.Parameters["@Beginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Beginn);
            command.Parameters["@EinzelRegel"].Value = EinzelRegel;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            // Executes without reading any rows; the returned row count is not used.
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Model-table counterpart of the result writer. It sets the same parameters except
        /// IsProfilVollstaendig, IsTMaxGroesser100 and Auswerten. It still computes
        /// MaxWiederkehrzeit, which needs LangzeitParametersatzRef.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@LangzeitParametersatz"].Value = LangzeitParametersatz;

            if (LangzeitParametersatzRef != null)
            {
                command.Parameters["@LangzeitParametersatzRef"].Value = LangzeitParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@LangzeitParametersatzRef"].Value = DBNull.Value;
            }

            command.Parameters["@Regensumme"].Value = Regensumme;
            command.Parameters["@Regenspende"].Value = Regenspende;
            command.Parameters["@Regensumme5"].Value = Regensumme5;
            command.Parameters["@Regensumme10"].Value = Regensumme10;
            command.Parameters["@Regensumme15"].Value = Regensumme15;
            command.Parameters["@Regensumme20"].Value = Regensumme20;
            command.Parameters["@Regensumme30"].Value = Regensumme30;
            command.Parameters["@Regensumme45"].Value = Regensumme45;
            command.Parameters["@Regensumme60"].Value = Regensumme60;
            command.Parameters["@Regensumme90"].Value = Regensumme90;
            command.Parameters["@Regensumme120"].Value = Regensumme120;
            command.Parameters["@Regensumme180"].Value = Regensumme180;
            command.Parameters["@Regensumme240"].Value = Regensumme240;
            command.Parameters["@Regensumme360"].Value = Regensumme360;
            command.Parameters["@Regensumme480"].Value = Regensumme480;
            command.Parameters["@Regensumme720"].Value = Regensumme720;
            command.Parameters["@Regensumme1440"].Value = Regensumme1440;
            command.Parameters["@Wiederkehrzeit5"].Value = Wiederkehrzeit5;
            command.Parameters["@Wiederkehrzeit10"].Value = Wiederkehrzeit10;
            command.Parameters["@Wiederkehrzeit15"].Value = Wiederkehrzeit15;
            command.Parameters["@Wiederkehrzeit20"].Value = Wiederkehrzeit20;
            command.Parameters["@Wiederkehrzeit30"].Value = Wiederkehrzeit30;
            command.Parameters["@Wiederkehrzeit45"].Value = Wiederkehrzeit45;
            command.Parameters["@Wiederkehrzeit60"].Value = Wiederkehrzeit60;
            command.Parameters["@Wiederkehrzeit90"].Value = Wiederkehrzeit90;
            command.Parameters["@Wiederkehrzeit120"].Value = Wiederkehrzeit120;
            command.Parameters["@Wiederkehrzeit180"].Value = Wiederkehrzeit180;
            command.Parameters["@Wiederkehrzeit240"].Value = Wiederkehrzeit240;
            command.Parameters["@Wiederkehrzeit360"].Value = Wiederkehrzeit360;
            command.Parameters["@Wiederkehrzeit480"].Value = Wiederkehrzeit480;
            command.Parameters["@Wiederkehrzeit720"].Value = Wiederkehrzeit720;
            command.Parameters["@Wiederkehrzeit1440"].Value = Wiederkehrzeit1440;
            command.Parameters["@Haeufigkeit"].Value = Haeufigkeit;
            command.Parameters["@MaxWiederkehrzeit"].Value = MaxWiederkehrzeit;
            command.Parameters["@DauerstufeMaxWiederkehrzeit"].Value = DauerstufeMaxWiederkehrzeit;
            command.Parameters["@Regenreihe"].Value = Regenreihe;
            command.Parameters["@Berechnen"].Value = Berechnen;
            command.Parameters["@Dauer"].Value = Dauer.TotalMinutes;
            command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Ende);
            command.Parameters["@ErgebnisVorhanden"].Value = ErgebnisVorhanden;
            command.Parameters["@Nr"].Value = Nr;
            command.Parameters["@Beginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Beginn);
            command.Parameters["@EinzelRegel"].Value = EinzelRegel;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }

        #endregion private methods

        #region Copy2/CopyFrom

        /// <summary>
        /// Snapshots the persisted values, including the inherited base fields, into the Old
        /// fields. Only the parameter set's name is stored, not the reference object.
        /// </summary>
        protected override void Copy2Old()
        {
            m_LangzeitParametersatzOld = m_LangzeitParametersatz;
            m_RegensummeOld = m_Regensumme;
            m_RegenspendeOld = m_Regenspende;
            m_Regensumme5Old = m_Regensumme5;
            m_Regensumme10Old = m_Regensumme10;
            m_Regensumme15Old = m_Regensumme15;
            m_Regensumme20Old = m_Regensumme20;
            m_Regensumme30Old = m_Regensumme30;
            m_Regensumme45Old = m_Regensumme45;
            m_Regensumme60Old = m_Regensumme60;
            m_Regensumme90Old = m_Regensumme90;
            m_Regensumme120Old = m_Regensumme120;
            m_Regensumme180Old = m_Regensumme180;
            m_Regensumme240Old = m_Regensumme240;
            m_Regensumme360Old = m_Regensumme360;
            m_Regensumme480Old = m_Regensumme480;
            m_Regensumme720Old = m_Regensumme720;
            m_Regensumme1440Old = m_Regensumme1440;
            m_Wiederkehrzeit5Old = m_Wiederkehrzeit5;
            m_Wiederkehrzeit10Old = m_Wiederkehrzeit10;
            m_Wiederkehrzeit15Old = m_Wiederkehrzeit15;
            m_Wiederkehrzeit20Old = m_Wiederkehrzeit20;
            m_Wiederkehrzeit30Old = m_Wiederkehrzeit30;
            m_Wiederkehrzeit45Old = m_Wiederkehrzeit45;
            m_Wiederkehrzeit60Old = m_Wiederkehrzeit60;
            m_Wiederkehrzeit90Old = m_Wiederkehrzeit90;
            m_Wiederkehrzeit120Old = m_Wiederkehrzeit120;
            m_Wiederkehrzeit180Old = m_Wiederkehrzeit180;
            m_Wiederkehrzeit240Old = m_Wiederkehrzeit240;
            m_Wiederkehrzeit360Old = m_Wiederkehrzeit360;
            m_Wiederkehrzeit480Old = m_Wiederkehrzeit480;
            m_Wiederkehrzeit720Old = m_Wiederkehrzeit720;
            m_Wiederkehrzeit1440Old = m_Wiederkehrzeit1440;
            m_HaeufigkeitOld = m_Haeufigkeit;
            m_RegenreiheOld = m_Regenreihe;
            m_BerechnenOld = m_Berechnen;
            m_DauerOld = m_Dauer;
            m_ErgebnisVorhandenOld = m_ErgebnisVorhanden;
            m_NrOld = m_Nr;
            m_BeginnOld = m_Beginn;
            m_EinzelRegelOld = m_EinzelRegel;
            m_NameOld = m_Name;
            this.m_KommentarOld = this.m_Kommentar;
        }

        /// <summary>
        /// Restores the snapshot through the setters, so rounding, modification marking and
        /// notifications run again. The LangzeitParametersatz setter also re-resolves the reference
        /// from the restored name.
        /// </summary>
        protected override void CopyFromOld()
        {
            LangzeitParametersatz = m_LangzeitParametersatzOld;
            Regensumme = m_RegensummeOld;
            Regenspende = m_RegenspendeOld;
            Regensumme5 = m_Regensumme5Old;
            Regensumme10 = m_Regensumme10Old;
            Regensumme15 = m_Regensumme15Old;
            Regensumme20 = m_Regensumme20Old;
            Regensumme30 = m_Regensumme30Old;
            Regensumme45 = m_Regensumme45Old;
            Regensumme60 = m_Regensumme60Old;
            Regensumme90 = m_Regensumme90Old;
            Regensumme120 = m_Regensumme120Old;
            Regensumme180 = m_Regensumme180Old;
            Regensumme240 = m_Regensumme240Old;
            Regensumme360 = m_Regensumme360Old;
            Regensumme480 = m_Regensumme480Old;
            Regensumme720 = m_Regensumme720Old;
            Regensumme1440 = m_Regensumme1440Old;
            Wiederkehrzeit5 = m_Wiederkehrzeit5Old;
            Wiederkehrzeit10 = m_Wiederkehrzeit10Old;
            Wiederkehrzeit15 = m_Wiederkehrzeit15Old;
            Wiederkehrzeit20 = m_Wiederkehrzeit20Old;
            Wiederkehrzeit30 = m_Wiederkehrzeit30Old;
            Wiederkehrzeit45 = m_Wiederkehrzeit45Old;
            Wiederkehrzeit60 = m_Wiederkehrzeit60Old;
            Wiederkehrzeit90 = m_Wiederkehrzeit90Old;
            Wiederkehrzeit120 = m_Wiederkehrzeit120Old;
            Wiederkehrzeit180 = m_Wiederkehrzeit180Old;
            Wiederkehrzeit240 = m_Wiederkehrzeit240Old;
            Wiederkehrzeit360 = m_Wiederkehrzeit360Old;
            Wiederkehrzeit480 = m_Wiederkehrzeit480Old;
            Wiederkehrzeit720 = m_Wiederkehrzeit720Old;
            Wiederkehrzeit1440 = m_Wiederkehrzeit1440Old;
            Haeufigkeit = m_HaeufigkeitOld;
            Regenreihe = m_RegenreiheOld;
            Berechnen = m_BerechnenOld;
            Dauer = m_DauerOld;
            ErgebnisVorhanden = m_ErgebnisVorhandenOld;
            Nr = m_NrOld;
            Beginn = m_BeginnOld;
            EinzelRegel = m_EinzelRegelOld;
            Name = m_NameOld;
            Kommentar = this.m_KommentarOld;

        }

        #endregion Copy2/CopyFrom - RegenEreignis
        /// <summary>
        /// Chooses the writer by the type argument: ResultOutputAttribute goes to the result
        /// writer, and any other type goes to the model writer.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }


        #region methods

        /// <summary>
        /// After the base checks, re-resolves the parameter set from its stored name and reruns the
        /// validation rule.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();

            SetReferenceName(ref m_LangzeitParametersatzRef, m_LangzeitParametersatz);
            ruleLangzeitEreignisseLangzeitParametersatzRef.IsValid(this);
        }
        #endregion methods

        /// <summary>
        /// Builds the shared validation rule once per type. Its delegate passes the entity and its
        /// current reference to Validate against one required reference check of type Warning in
        /// category Langzeit. The delegate reads the static field it is assigned to, which works
        /// because it only runs after this assignment.
        /// </summary>
        static LangzeitEreignisseDO()
        {
            ruleLangzeitEreignisseLangzeitParametersatzRef = new ValidationRule<LangzeitEreignisseDO>(delegate (LangzeitEreignisseDO entity)
            {
                return ruleLangzeitEreignisseLangzeitParametersatzRef.Validate(entity, entity.m_LangzeitParametersatzRef);
            }, new CheckElement[] { new CheckReference { Reference = "LangzeitParametersatz", Typ = Evdania.Basestructures.Enums.ValidationType.Warning, Optional = false, Category = "Langzeit", ErrorNumber = "" } }
                      , "ruleLangzeitEreignisseLangzeitParametersatzRef".GetHashCode(), "LangzeitParametersatz"
                );
        }
    } // end of LangzeitEreignisseDO
} // end of Evdania.Extran.Data.DataObjects
