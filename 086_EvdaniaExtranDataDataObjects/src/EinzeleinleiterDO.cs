/*
 * Models one point discharger attached to a pipe. It holds the inputs for where its inflow comes
 * from (direct value, residents, fresh-water use or a measured series), turns them into a
 * dry-weather base flow, and during simulation turns that into a time-dependent inflow and
 * substance loads. BerechneZuflussModell fills schmutzwasserZufluss, fremdwasserZufluss, Zufluss
 * and ZuflussModell whenever a relevant property changes or validation runs. Per time step, the
 * simulation first updates the cached factors with TagesganglinieBerechnen,
 * TagesganglinieMaximalwertBerechnen or MessdatenBerechnen. Then BerechneGesamtZufluss sets
 * m_dZuflussZeit, which TWFrachten and the rain-dependent extraneous flow read afterwards. The
 * point geometry backs the X/Y properties, GIPS display settings live in a GipsObjectExt, and the
 * lower region holds setters, validation rules, database parameter filling, old-value snapshots
 * and HEC conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Evdania.Extran.Database;
using System.Drawing;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Simulation;
using NetTopologySuite.IO;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using IMapObjekt = Evdania.Gis.Interfaces.IMapObjekt;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Einzeleinleiter
    /// </summary>
    [Serializable]
    [HEConnect(true)]
    [Description("")]
    [ResultOutput("Einzeleinleiter", true)]
    [DBModelAttribute("Einzeleinleiter", true)]
    public class EinzeleinleiterDO : ElementDO, IProjectableGeometry, IPunctualGeometry, IGipsObjectExt, IExtendedObject, IGeometrieObjekt, IMapObjekt, IProducesSchmutzfracht
    {
        #region Private Felder

        /// <summary>
        /// Inflow override for the simulation: a value of zero or more replaces the computed inflow
        /// in BerechneGesamtZufluss. Starting at double.MinValue keeps the override off until a
        /// caller sets a real value.
        /// </summary>
        private double _status = double.MinValue;

        /// <summary>
        /// Last factor read during simulation, shared by two paths. TagesganglinieBerechnen stores
        /// the time-pattern factor here, and MessdatenBerechnen stores the measured inflow itself.
        /// BerechneGesamtZufluss either multiplies the sewage share by it or uses it as the flow,
        /// so it has to be updated before that call. The start value 1 means no scaling until the
        /// first update.
        /// </summary>
        double m_dLastFaktor = 1;
        /// <summary>
        /// Last daily-maximum factor of the time pattern, written by
        /// TagesganglinieMaximalwertBerechnen and read only by
        /// FremdwasserZuflussNiederschlagsabhaengig; 1 until the first update.
        /// </summary>
        double m_dLastTagesmaximumFaktor = 1;

        /// <summary>
        /// Property names whose change makes InternalPropertyChanged rerun BerechneZuflussModell.
        /// They are matched as plain strings against the name passed in. Renaming one of these
        /// properties without updating this set silently stops the recalculation for it.
        /// </summary>
        private readonly HashSet<string> m_zuflussRelevanteProperties = new HashSet<string> { 
            "Herkunft", 
            "ZuflussDirekt", 
            "Fremdwasserzuschlag", 
            "Einwohner", 
            "Wasserverbrauch", 
            "Abzug", 
            "Stundenmittel", 
            "Frischwasserverbrauch", 
            "Abrechnungszeitraum", 
            "Faktor", 
            "Zeitmuster"
        };

        /// <summary>
        /// Reentrancy guard for BerechneZuflussModell. It is true while a calculation runs, so a
        /// nested call started by a property change made inside it returns at once instead of
        /// recursing.
        /// </summary>
        private bool m_bOnBerechneZuflussModell;

        /// <summary>
        /// Extraneous-water share of the base inflow in l/s. BerechneZuflussModell computes it as a
        /// percentage of the sewage share, and the simulation formulas add it without the
        /// time-pattern factor.
        /// </summary>
        private double fremdwasserZufluss;
        /// <summary>
        /// Sewage share of the base inflow in l/s. With a time pattern it is the daily mean.
        /// Without one, in the residents case, it already contains the peak derived from
        /// Stundenmittel.
        /// </summary>
        private double schmutzwasserZufluss;

        /// <summary>
        /// Value of FremdwasserZuflussNiederschlagsabhaengig at the last check, kept so
        /// FremdwasserZuflussNiederschlagsabhaengigChanged reports only real changes.
        /// </summary>
        private double _lastFremdwasserZuflussNiederschlagsabhaengig;

        /// <summary>
        /// Inflow in l/s at the current simulation time, written by BerechneGesamtZufluss.
        /// TWFrachten and FremdwasserZuflussNiederschlagsabhaengig read it, so for the same time
        /// step they have to run after that method.
        /// </summary>
        private double m_dZuflussZeit;

        /// <summary>
        /// Lazily filled cache of this discharger's substance entries, built by the Stoffzuordnung
        /// getter and replaced by ResetStoffgroesse.
        /// </summary>
        private List<StoffEinzeleinleiterDO> m_Stoffzuordnung;

        private static List<StoffgroesseDO> _stoffListenCache;

        #endregion Private Felder

        #region Öffentliche Eigenschaften

        /// <summary>
        /// X coordinate taken from the point geometry. It reads null when there is no point, the
        /// point is empty or X is NaN; otherwise it is X rounded to 4 decimals, so 3512345.678912
        /// reads as 3512345.6789.
        /// </summary>
        [Description("X-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("EinzeleinleiterDO_XKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? XKoordinate
        {
            get
            {
                if (Geometry == null || Geometry.IsEmpty || double.IsNaN(Geometry.X)) { return null; }
                return Math.Round(Geometry.X, 4);
            }
            set
            {
                // The comparison is against the rounded current value, so a value that differs
                // only beyond the fourth decimal still replaces the geometry. A null value becomes
                // NaN, and the point is rebuilt from the new X and the current Y. Setting only X
                // on a discharger without coordinates therefore gives a point with NaN as Y, and
                // YKoordinate still reads null.
                if (XKoordinate.Equals(value)) { return; }
                var x = value ?? double.NaN;
                var y = YKoordinate ?? double.NaN;
                this.Geometry = GeometryUtils.CreatePoint(x, y);
                // The Geometry setter raises its own notification as well; this one names the
                // coordinate property itself.
                NotifyPropertyChanged(nameof(XKoordinate));
            }
        }

        /// <summary>
        /// Y counterpart of XKoordinate, with the same null, NaN and 4-decimal rules. Its setter
        /// keeps the current X and rebuilds the whole point.
        /// </summary>
        [Description("Y-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("EinzeleinleiterDO_YKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? YKoordinate
        {
            get
            {
                if (this.Geometry == null || this.Geometry.IsEmpty || double.IsNaN(this.Geometry.Y)) { return null; }
                return Math.Round(this.Geometry.Y, 4);
            }
            set
            {
                if (YKoordinate.Equals(value)) { return; }
                var y = value ?? double.NaN;
                var x = XKoordinate ?? double.NaN;
                this.Geometry = GeometryUtils.CreatePoint(x, y);
                NotifyPropertyChanged(nameof(YKoordinate));
            }
        }

        #endregion Öffentliche Eigenschaften

        /// <summary>
        /// A point discharger has no length, so the base class's length-information check always
        /// passes for it.
        /// </summary>
        protected override bool CheckLaengeInfo()
        {
            return true;
        }

        /// <summary>
        /// Takes the total connected area from the attached pipe. The pipe's value is copied only
        /// when its own recalculation reports success; if that returns false, the previous
        /// Gesamtflaeche stays. Without a pipe the area becomes 0.
        /// </summary>
        public void BerechneGesamtflaeche()
        {
            if (RohrRef != null)
            {
                if (RohrRef.BerechneGesamtflaeche())
                {
                    Gesamtflaeche = RohrRef.Gesamtflaeche;
                }
            }
            else
            {
                Gesamtflaeche = 0;
            }
        }

        /// <summary>
        /// Runs the base checks first and then rebuilds the inflow model, so Zufluss and
        /// ZuflussModell are up to date after every validation pass.
        /// </summary>
        protected override void ValidateCalculation()
        {
            base.ValidateCalculation();
            BerechneZuflussModell();
        }

        /// <summary>
        /// Methode zur Berechnung des Zuflussmodells.
        /// Zur nächsten Simulation kann diese Methode auch im Fenster aufgerufen werden.
        /// </summary>
        public void BerechneZuflussModell()
        {
            if (m_bOnBerechneZuflussModell)
            {
                // Die Methode BerechneZuflussModell() kann fälschlicherweise aus einer InternalPropertyChanged() Methode heraus im Berechnungsteil heraus aufgerufen werden.
                // z.B. in der RohrDO der InternalPropertyChanged() wird BerechneKonstantenzufluss() aufgerufen.
                // Um zu verhindern, dass diese Methode sich selbst in einer Endlos-Schleife wieder und wieder aufruft, wird dieses Flag geprüft und ggf. die Methode verlassen.
                return;
            }

            // Falls Herkunft auf direkt gesetzt ist aber noch kein direkter Zufluss gesetzt ist, dann setze ZuflussDirekt auf Zufluss
            // ist erforderlich für Werte aus ALT-Versionen
            if (Herkunft == EHerkunft.Direkt)
            {
                // Only the direct origin needs this fallback, because only its branch below reads
                // ZuflussDirekt.
                if (ZuflussDirekt == null)
                {
                    // The field is written instead of the property. This fallback therefore skips
                    // SetModified, validation and change notifications, and the branch below
                    // starts from the stored Zufluss.
                    m_ZuflussDirekt = Zufluss;
                }
            }

            // The guard is set only after the fallback and cleared at the very end. Everything in
            // between, including the Zufluss and ZuflussModell setters, runs under it.
            m_bOnBerechneZuflussModell = true;

            // The area is refreshed on every run, whatever the origin.
            BerechneGesamtflaeche();

            // Both shares are reset, so an origin whose inputs are missing ends with 0 rather than
            // keeping an earlier result.
            schmutzwasserZufluss = 0;
            fremdwasserZufluss = 0;

            switch (Herkunft)
            {
                // Direct origin: the entered l/s value is the sewage share, and the extraneous
                // share is Fremdwasserzuschlag percent of it. Example: ZuflussDirekt 2.0 and a
                // surcharge of 25 give 0.5, so Zufluss becomes 2.5. A null ZuflussDirekt counts as
                // 0.
                case EHerkunft.Direkt:
                    schmutzwasserZufluss = ZuflussDirekt ?? 0;

                    if (Fremdwasserzuschlag != null)
                    {
                        fremdwasserZufluss = schmutzwasserZufluss * ((double)Fremdwasserzuschlag) / 100;
                    }

                    break;

                // Residents origin: residents times consumption in l/(E*d), divided by 86400
                // seconds, gives the mean flow. Example: 1000 residents at 130 give 130000 / 86400
                // ≈ 1.5046 l/s. The extraneous share is always taken from this mean, never from
                // the peak; a surcharge of 50 gives ≈ 0.7523 l/s. If residents or consumption is
                // null, both shares stay 0.
                case EHerkunft.Einwohner:

                    if (Einwohner != null)
                    {
                        if (Wasserverbrauch != null)
                        {
                            var taeglSW = ((double)Einwohner) * ((double)Wasserverbrauch) / (3600 * 24);

                            if (Fremdwasserzuschlag != null)
                            {
                                fremdwasserZufluss = taeglSW * ((double)Fremdwasserzuschlag) / 100;
                            }

                            // With a time pattern the mean is kept, because the pattern factor is
                            // applied later in BerechneGesamtZufluss. Without one, Stundenmittel
                            // spreads the daily volume over that many hours: 1.5046 × 24 / 10 ≈
                            // 3.611 l/s for the default of 10. A null or non-positive
                            // Stundenmittel leaves the sewage share at 0 while the extraneous
                            // share can still be set.
                            if (ZeitmusterRef != null)
                            {
                                schmutzwasserZufluss = taeglSW;
                            }
                            else if (Stundenmittel != null)
                            {
                                if (Stundenmittel > 0.0)
                                {
                                    schmutzwasserZufluss = taeglSW * (24.0 / (double)Stundenmittel);
                                }
                            }
                        }
                    }

                    break;

                // Fresh-water origin: the sewage share is computed only when consumption, billing
                // period and deduction are all set. Otherwise it stays 0, and so does the
                // extraneous share derived from it.
                case EHerkunft.Frischwasserverbrauch:

                    if (Frischwasserverbrauch != null)
                    {
                        if (Abrechnungszeitraum != null)
                        {
                            if (Abzug != null)
                            {
                                schmutzwasserZufluss = BerechneFrischwasserverbrauchZufluss((double)Frischwasserverbrauch, (int)Abrechnungszeitraum, (double)Abzug);
                            }
                        }
                    }

                    fremdwasserZufluss = 0;
                    if (Fremdwasserzuschlag != null)
                    {
                        fremdwasserZufluss = schmutzwasserZufluss * ((double)Fremdwasserzuschlag) / 100;
                    }

                    break;

                // Measured origin: no base flow is derived here. The flow comes from the series
                // during simulation, through MessdatenBerechnen and BerechneGesamtZufluss, so
                // Zufluss and ZuflussModell become 0.
                case EHerkunft.eMessdaten:
                    schmutzwasserZufluss = 0;
                    fremdwasserZufluss = 0;
                    break;
            }

            // This goes through the Zufluss setter, which rounds the sum to 4 decimals before
            // CalcZuflussModell reads it back.
            Zufluss = schmutzwasserZufluss + fremdwasserZufluss;

            // Has to follow the Zufluss assignment, because ZuflussModell is derived from Zufluss.
            CalcZuflussModell();

            m_bOnBerechneZuflussModell = false;
        }

        /// <summary>
        /// Berechnet Zufluss aus Frischwasserverbrauch [cbm]
        /// </summary>
        /// <param name="frischwasserverbrauch"></param>
        /// <param name="abrechnungszeitraum"></param>
        /// <param name="abzug"></param>
        /// <returns></returns>
        public static double BerechneFrischwasserverbrauchZufluss(double frischwasserverbrauch, double abrechnungszeitraum, double abzug)
        {
            // Converts a consumption in m³ per billing period of T days into l/s, less the
            // deduction percentage. The two 365 terms cancel, which leaves 1000 × F / (T × 86400)
            // × (100 − Abzug) / 100. Example: 864 m³ over 100 days with a 20 % deduction give 1000
            // × 864 / 8640000 = 0.1 l/s, times 0.8 = 0.08 l/s. A period of zero or less returns 0
            // instead of dividing by zero.
            if (abrechnungszeitraum > 0)
            {
                // m^3 pro Abrechnungszeitraum (cbm) -> l/s
                return 1000.0 * (frischwasserverbrauch / (365.0 * 24.0 * 3600.0)) * (365.0 / abrechnungszeitraum) * ((100.0 - abzug) / 100.0);
            }
            else
                return 0;
        }

        public override void Delete()
        {
            // Set before anything else, so code reacting to the deletions below can tell that this
            // object is on its way out.
            IsBeingDeleted = true;
            // The substance entries are collected into a list first, so the loop deleting them
            // does not iterate over ListRefs itself.
            List<IBusinessEntity> list = (from s in ListRefs where s is StoffEinzeleinleiterDO select s).ToList();
            foreach (BusinessEntity blo in list)
            {
                this.evdaniaSystem.Delete(blo);
            }
            // The pipe is captured before base.Delete so that, once this discharger is gone, the
            // pipe's constant inflow can be recomputed.
            var rohrDO = RohrRef;

            base.Delete();

            if (rohrDO != null)
            {
                RohrRef.KonstanterZufluss = rohrDO.GetKonstantenZufluss();
            }
        }

        /// <summary>
        /// Reads the time-pattern factor for the given time into m_dLastFaktor and reports whether
        /// it differs, by exact comparison, from the stored one. Without a time pattern it returns
        /// false and leaves the factor as it was. Example: stored 1, pattern gives 1.8, so it
        /// returns true and stores 1.8; a later call that again gets 1.8 returns false.
        /// </summary>
        public bool TagesganglinieBerechnen(DateTime zeitpunkt)
        {
            bool bChanged = false;

            if (this.ZeitmusterRef != null)
            {
                double faktor = this.ZeitmusterRef.GetFaktor(zeitpunkt);
                if (faktor != m_dLastFaktor)
                {
                    bChanged = true;
                    m_dLastFaktor = faktor;
                }
            }

            return bChanged;
        }

        /// <summary>
        /// Same scheme as TagesganglinieBerechnen, but for the daily maximum factor in
        /// m_dLastTagesmaximumFaktor, which only the rain-dependent extraneous flow uses.
        /// </summary>
        public bool TagesganglinieMaximalwertBerechnen(DateTime zeitpunkt)
        {
            bool bChanged = false;

            if (this.ZeitmusterRef != null)
            {
                double faktor = this.ZeitmusterRef.GetTagesgangMaximalFaktor(zeitpunkt);
                if (faktor != m_dLastTagesmaximumFaktor)
                {
                    bChanged = true;
                    m_dLastTagesmaximumFaktor = faktor;
                }
            }

            return bChanged;
        }


        /// <summary>
        /// Stores the measured value for the time in m_dLastFaktor, the same field the time-pattern
        /// path uses; BerechneGesamtZufluss then takes it as the inflow itself rather than as a
        /// factor. The series' null marker is treated as 0, so gaps in the series give no inflow.
        /// Returns whether the stored value changed.
        /// </summary>
        public bool MessdatenBerechnen(DateTime zeitpunkt)
        {
            var changed = false;

            var faktor = MessdatenRef.GetValueByTime(zeitpunkt);
            if (faktor == MessdatenDO.nullValue)
            {
                faktor = 0.0;
            }

            if (faktor != m_dLastFaktor)
            {
                changed = true;
                m_dLastFaktor = faktor;
            }

            return changed;
        }

        /// <summary>
        /// Returns true once per change of the rain-dependent extraneous flow and stores the new
        /// value, so repeated calls at an unchanged value return false.
        /// </summary>
        public bool FremdwasserZuflussNiederschlagsabhaengigChanged()
        {
            if (_lastFremdwasserZuflussNiederschlagsabhaengig != FremdwasserZuflussNiederschlagsabhaengig)
            {
                _lastFremdwasserZuflussNiederschlagsabhaengig = FremdwasserZuflussNiederschlagsabhaengig;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the inflow for the current time divided by 1000, turning l/s into m³/s, plus the
        /// rain-dependent extraneous term. On the first inflow step the base model is rebuilt
        /// first. m_dZuflussZeit is set before the final sum, because
        /// FremdwasserZuflussNiederschlagsabhaengig reads it there when there is no time pattern.
        /// </summary>
        public double BerechneGesamtZufluss(bool firstinflow, DateTime zeit)
        {
            if (firstinflow)
            {
                BerechneZuflussModell();
            }

            // A non-negative Status overrides everything: 50 returns 0.05, stores 50 as the
            // current flow for TWFrachten and clears StatusChanged. On this path the
            // rain-dependent term is not added.
            if (this.Status >= 0.0)
            {
                StatusChanged = false;
                m_dZuflussZeit = this.Status;
                return this.Status / 1000.0;
            }

            // aus Zeitmuster, Zufluss/Zeitreihe
            switch (Herkunft)
            {
                // With a time pattern, the sewage share is scaled by the last pattern factor, the
                // extraneous share is added unscaled, and Faktor multiplies both. Example: 1.5 l/s
                // sewage, factor 1.8, 0.75 l/s extraneous and Faktor 1.0 give (2.7 + 0.75) × 1.0 =
                // 3.45 l/s. Without a pattern, the precomputed ZuflussModell (Zufluss × Faktor) is
                // used.
                case EHerkunft.Einwohner:
                case EHerkunft.Frischwasserverbrauch:
                case EHerkunft.Direkt:
                    if (ZeitmusterRef != null)
                    {
                        var überhoehung = 1.0;
                        if(Faktor != null)
                        {
                            überhoehung = Faktor.Value;
                        }

                        m_dZuflussZeit = (schmutzwasserZufluss * m_dLastFaktor + fremdwasserZufluss) * überhoehung;
                    }
                    else
                    {
                        m_dZuflussZeit = ZuflussModell;
                    }
                    break;
                // Measured origin: the last series value is the flow, scaled by Faktor when one is
                // set; with no series linked the flow is 0.
                case EHerkunft.eMessdaten:

                    if (MessdatenRef != null)
                    {
                        m_dZuflussZeit = m_dLastFaktor;

                        if (Faktor != null)
                        {
                            m_dZuflussZeit *= Faktor.Value;
                        }
                    }
                    else
                    {
                        m_dZuflussZeit = 0.0;
                    }
                    break;

                // Any other origin keeps m_dZuflussZeit from the previous call.
                default:
                    break;
            }

            return m_dZuflussZeit / 1000.0 + FremdwasserZuflussNiederschlagsabhaengig;
        }

        /// <summary>
        /// Berechnung der Konzentrationen an den Einleitungspunkten
        /// </summary>
        /// <param name="zeit"></param>
        /// <returns></returns>
        public List<double> TWFrachten(DateTime zeit, EKanalart Kanalart)
        {
            // Builds one load value per substance entry, in Stoffzuordnung order, for the flow
            // stored by the last BerechneGesamtZufluss call. Callers therefore have to call that
            // method first for the same time.
            if (Stoffzuordnung == null)
            {
                return null;
            }

            // The result is pre-filled with zeros so the rain-water loop below can add to any
            // slot.
            List<double> chconversions = null;
            var act = Stoffzuordnung;
            var itemcount = act.Count;
            chconversions = new List<double>();
            for (int itemcountcheck = 0; itemcountcheck < itemcount; itemcountcheck++)
            {
                chconversions.Add(0.0);
            }

            // Dictionary 'Stoff-DO' - 'Index'
            var dictionary = new Dictionary<StoffgroesseDO, int>();
            // The map from substance to slot lets the rain-water loop find where each substance's
            // load goes. If two entries share a substance, the later slot wins.
            int index = 0;
            foreach (var steinzStoffgroesse in act)
            {
                // Wenn gestimmt, dann gestimmte Konzentration verwenden, sonst Standardkonzentrationen
                // einlesen.

                double zFaktor = 1;
                // Each entry's own time pattern scales its load; without one the factor is 1.
                if (steinzStoffgroesse.ZeitmusterRef != null)
                {
                    zFaktor = steinzStoffgroesse.ZeitmusterRef.GetFaktor(zeit);
                }

                // Bekannt ist die Stoffmasse. Falls vorhanden, Konzentration berechnen
                if (steinzStoffgroesse.Fracht != null)
                {
                    // When a mass per time is given, the entry's Konzentration is overwritten on
                    // the entry itself as 1000 × Fracht / flow. The load line then gives
                    // Konzentration × flow / 1000 × pattern factor. Example: Fracht 0.002 at 4 l/s
                    // gives 0.5, and the load is 0.5 × 0.004 × 1 = 0.002, the given mass again. At
                    // zero or negative flow the concentration is set to 0.
                    if (m_dZuflussZeit > 0)
                    {
                        // konversion von kg/l in mg/l
                        steinzStoffgroesse.Konzentration = 1000 * ((double)steinzStoffgroesse.Fracht) / m_dZuflussZeit;  // B38: F39/V
                    }
                    else
                    {
                        steinzStoffgroesse.Konzentration = 0;
                    }
                }

                // Frachtberechnung (Stoffmasse pro Zeiteinheit)
                chconversions[index] = steinzStoffgroesse.Konzentration * (m_dZuflussZeit / 1000) * zFaktor;

                // Recorded after the load so the rain-water loop can reach the same slot.
                dictionary[steinzStoffgroesse.StoffRef] = index;

                index++;
            }

            // Falls Regenwasserabfluss Teil des Fremdwasser berücksichtigt werden soll
            // werden Stofffrachten aus Parametertabelle hinzugefügt
            var abflussparameter = this.FremdwasserparameterRef?.AbflussparameterRef;
            // Only when the extraneous-water parameters link a runoff parameter set: for each
            // substance parameter of that set, its rain-water concentration times the
            // rain-dependent extraneous flow is added to that substance's slot. Each such
            // substance has to be among this discharger's entries, because the map's indexer is
            // used for the lookup.
            if (abflussparameter != null)
            {
                // Stofffrachten werden aus einafchem Abfluss bestimmt
                //   Fracht pro Zeiteinheit (Stoffmasse)  = Abfluss*Konzentration
                foreach (var stoffNZ in EvdaniaSystem.GetList<StoffgroesseParameterDO>(p => p.AbflussParameterRef == abflussparameter))
                {
                    index = dictionary[stoffNZ.StoffgroesseRef];
                    double concentration = stoffNZ.Regenwasserkonzentration;
                    chconversions[index] += concentration * FremdwasserZuflussNiederschlagsabhaengig;
                }
            }

            return chconversions;
        }

        /// <summary>
        /// Sets ZuflussModell to Zufluss × Faktor, or to 0 when either is null. Example: Zufluss
        /// 2.5 and Faktor 1.2 give 3.0 l/s, which the setter rounds to 4 decimals.
        /// </summary>
        private void CalcZuflussModell()
        {
            if (Zufluss != null)
            {
                if (Faktor != null)
                {
                    ZuflussModell = ((double)Zufluss) * ((double)Faktor);
                    return;
                }
            }
            ZuflussModell = 0.0;
        }

        /// <summary>
        /// Liefert niederschlagsabhängiges Fremdwasser
        /// </summary>
        /// <returns></returns>
        public double FremdwasserZuflussNiederschlagsabhaengig
        {
            get
            {
                // Non-zero only when extraneous-water parameters are linked and flagged for
                // surface runoff. With a time pattern it uses the daily maximum factor instead of
                // the current one: (sewage × max factor + extraneous) × Faktor × 1e-3. Example:
                // 1.5, 2.2, 0.75 and Faktor 1 give 4.05 × 1e-3 = 0.00405. Without a pattern it is
                // m_dZuflussZeit × 1e-3, so it depends on BerechneGesamtZufluss having run first.
                if ((FremdwasserparameterRef != null) && (FremdwasserparameterRef.OberflaechenAbfluss))
                {
                    if (ZeitmusterRef != null)
                    {
                        var überhoehung = 1.0;
                        if (Faktor != null)
                        {
                            überhoehung = Faktor.Value;
                        }

                        return (schmutzwasserZufluss * m_dLastTagesmaximumFaktor + fremdwasserZufluss) * überhoehung * 1e-3;
                    }
                    else
                    {
                        return m_dZuflussZeit * 1e-3;
                    }
                }

                return 0.0;
            }
        }

        /// <summary>
        /// CheckZufluss and most of the following check methods are conditions for the validation
        /// rules. Each passes unless the origin that needs its value is selected and that value is
        /// null; for any other origin a missing value is accepted.
        /// </summary>
        private bool CheckZufluss()
        {
            if (Herkunft == EHerkunft.Direkt)
            {
                if (Zufluss == null)
                {
                    return false;
                }
            }

            return true;
        }

        private bool CheckZuflussdirekt()
        {
            if (Herkunft == EHerkunft.Direkt)
            {
                if (ZuflussDirekt == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike the origin-dependent checks, Faktor is required for every origin, because both
        /// ZuflussModell and the simulation multiply by it.
        /// </summary>
        private bool CheckFaktor()
        {
            if (Faktor == null)
            {
                return false;
            }

            return true;
        }

        private bool CkeckFrischwasserverbrauch()
        {
            if (Herkunft == EHerkunft.Frischwasserverbrauch)
            {
                if (Frischwasserverbrauch == null)
                {
                    return false;
                }
            }

            return true;
        }

        private bool CkeckAbrechnungszeitraum()
        {
            if (Herkunft == EHerkunft.Frischwasserverbrauch)
            {
                if (Abrechnungszeitraum == null)
                {
                    return false;
                }
            }

            return true;
        }

        private bool CkeckAbzug()
        {
            if (Herkunft == EHerkunft.Frischwasserverbrauch)
            {
                if (Abzug == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks only that a pipe name is entered; whether it resolves to a pipe is left to
        /// ruleEinzeleinleiterRohrRef.
        /// </summary>
        private bool CkeckReferenceObject()
        {
            if (String.IsNullOrEmpty(Rohr))
            {
                return false;
            }

            return true;
        }

        private bool CkeckEinwohner()
        {
            if (Herkunft == EHerkunft.Einwohner)
            {
                if (Einwohner == null)
                {
                    return false;
                }
            }

            return true;
        }

        private bool CkeckWasserverbrauch()
        {
            if (Herkunft == EHerkunft.Einwohner)
            {
                if (Wasserverbrauch == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fails only when the origin is measured data and a series is linked whose type is not
        /// Zufluss. A missing series passes here and is reported by CheckMessdaten through the
        /// class rule.
        /// </summary>
        private bool CheckMessdatenTyp()
        {
            if(Herkunft == EHerkunft.eMessdaten && MessdatenRef != null 
                && MessdatenRef.Typ != EZeitreihe.Zufluss)
            {
                return false;
            }

            return true;
        }

        private bool CheckMessdaten()
        {
            if (Herkunft == EHerkunft.eMessdaten)
            {
                if (MessdatenRef == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Warns when the wastewater type does not suit the pipe's sewer type: household wastewater
        /// into a rain-water pipe, or any other type into a sewage pipe. The check passes whenever
        /// the system's error criteria switch this warning off, and also when no pipe is linked.
        /// </summary>
        private bool CheckKanalartRohr()
        {
            if (((ExtranSystem)this.evdaniaSystem).Fehlerkriterien.KanalartRohrTypWarnung == false)
            {
                return true;
            }

            if (this.RohrRef != null)
            {
                if (Abwasserart == EAbwasserArt.haeuslich)
                {
                    if (RohrRef.Kanalart == EKanalart.Regenwasser)
                    {
                        return false;
                    }
                }
                else
                {
                    if (RohrRef.Kanalart == EKanalart.Schmutzwasser)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Required only for the residents origin, even when a time pattern is set and
        /// BerechneZuflussModell does not read Stundenmittel.
        /// </summary>
        private bool CkeckStundenmittel()
        {
            if (Herkunft == EHerkunft.Einwohner)
            {
                if (Stundenmittel == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Required only for the residents origin; for the direct and fresh-water origins a null
        /// surcharge just means no extraneous share.
        /// </summary>
        private bool CkeckFremdwasserzuschlag()
        {
            if (Herkunft == EHerkunft.Einwohner)
            {
                if (Fremdwasserzuschlag == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The Abwasserart rule reports its CheckKanalartRohr warning with a placeholder message;
        /// this replaces it with the resource text for the current wastewater type. The match is on
        /// that exact placeholder string, so the rule's message and this comparison have to be
        /// changed together.
        /// </summary>
        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);

            if (result.Message == "Me.CheckKanalartRohr()"
                && result.Typ == ValidationType.Warning)
            {
                if (Abwasserart == EAbwasserArt.haeuslich)
                {
                    result.Message = Properties.Resources.WarnungKanalartRohrSW;
                }
                else
                {
                    result.Message = Properties.Resources.WarnungKanalartRohrRW;
                }
            }
        }

        public List<StoffEinzeleinleiterDO> Stoffzuordnung
        {
            // Loaded once from the system's entries that point at this discharger, ordered by
            // Stoff. Later calls return the same list until ResetStoffgroesse replaces it.
            get
            {
                // Zuweisung an StoffgroesseRef (geht nicht mit create from gui, daher ergaenzt)
                if (m_Stoffzuordnung == null)
                {
                    m_Stoffzuordnung = evdaniaSystem.GetEnum<StoffEinzeleinleiterDO>(z => z.EinzeleinleiterRef == this).OrderBy(x => x.Stoff).ToList();
                }

                return m_Stoffzuordnung;
            }
        }

        /// <summary>
        /// Read-only views of the shares from the last BerechneZuflussModell run; both stay 0 until
        /// it has run.
        /// </summary>
        public double SchmutzwasserZufluss
        {
            get
            {
                return schmutzwasserZufluss;
            }
        }

        public double FremdwasserZufluss
        {
            get
            {
                return fremdwasserZufluss;
            }
        }

        /// <summary>
        /// Deletes every substance entry in ListRefs, collected into a separate list first so the
        /// loop does not iterate over ListRefs while deleting.
        /// </summary>
        public void DeleteStoffgroessen()
        {
            List<IBusinessEntity> list = (from s in ListRefs where s is StoffEinzeleinleiterDO select s).ToList();
            foreach (BusinessEntity blo in list)
            {
                this.evdaniaSystem.Delete(blo);
            }
        }

        /// <summary>
        /// Resets against the full substance list of the system.
        /// </summary>
        public void ResetStoffgroesse(bool aktualisieren)
        {
            ResetStoffgroesse(aktualisieren, null);
        }

        /// <summary>
        /// Brings the entries in line with a substance list. Entries for substances not in the list
        /// are deleted, kept ones are reset when aktualisieren is true, and standard entries are
        /// created for substances without one. Example: list A, B, C and existing entries B, D: D
        /// is deleted, B is kept, and A and C get new entries. The cache is then rebuilt from
        /// ListRefs.
        /// </summary>
        public void ResetStoffgroesse(bool aktualisieren, List<StoffgroesseDO> stofflisteBasis)
        {
            // A given list is copied so the Remove calls below do not change the caller's list;
            // without one, all substances of the system are taken in name order.
            var stoffliste = (stofflisteBasis != null) ? new List<StoffgroesseDO>(stofflisteBasis) : evdaniaSystem.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();
            var stofflisteSteuerung = (from s in ListRefs where s is StoffEinzeleinleiterDO select s).ToList();
            foreach (StoffEinzeleinleiterDO stein in stofflisteSteuerung)
            {
                if (stoffliste.Contains(stein.StoffRef) == false)
                {
                    this.evdaniaSystem.Delete(stein);
                }
                else
                {
                    // Removing matched substances leaves only those that still lack an entry for
                    // the creation loop.
                    stoffliste.Remove(stein.StoffRef);
                    if (aktualisieren)
                    {
                        stein.Reset();
                    }
                }
            }
            // The cache is replaced and filled from ListRefs after creation, sorted by Stoff like
            // the lazy getter, so both ways of loading give the same order.
            m_Stoffzuordnung = new List<StoffEinzeleinleiterDO>();
            foreach (StoffgroesseDO stZeronverw1 in stoffliste)
            {
                StoffEinzeleinleiterDO.CreateStandardParametersatz(this.evdaniaSystem, stZeronverw1, this);
            }
            stofflisteSteuerung = (from s in ListRefs where s is StoffEinzeleinleiterDO select s).OrderBy(s => (s as StoffEinzeleinleiterDO).Stoff).ToList();
            foreach (StoffEinzeleinleiterDO stein in stofflisteSteuerung)
            {
                m_Stoffzuordnung.Add(stein);
            }
        }

        public override bool CanBePartOfGroup()
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the inflow model of every discharger in the system, for example after shared
        /// inputs such as time patterns have changed.
        /// </summary>
        public static void AktualisiereZuflussModelle(EvdaniaSystem evdaniaSystem)
        {
            List<EinzeleinleiterDO> einzeleinleiter = evdaniaSystem.GetList<EinzeleinleiterDO>();

            einzeleinleiter.ForEach(el => { el.BerechneZuflussModell(); });
        }

        /// <summary>
        /// Gibt die Koordinaten eines Einleiters zurück die beim Erstellen dieses errechnet wurden.
        /// </summary>
        /// <returns></returns>
        public System.Drawing.PointF GetKoords()
        {
            //Einleiter mit festen Koordinaten liefern von dort ihre Koordinaten.
            PointF koords = RohrRef.GetEinleiterKoordinaten(5, false);

            // Unlike BerechneKoordinaten, the position is only returned and not written into the
            // geometry.
            return koords;
        }

        /// <summary>
        /// Places the discharger at the position the pipe computes for it and returns true. It
        /// returns false when there is no pipe or any step throws. X and Y are assigned one after
        /// the other, so the point geometry is replaced twice.
        /// </summary>
        public bool BerechneKoordinaten()
        {
            try
            {
                //Einleiter mit festen Koordinaten liefern von dort ihre Koordinaten.
                if (this.RohrRef != null)
                {
                    PointF koords = RohrRef.GetEinleiterKoordinaten(5, false);
                    XKoordinate = koords.X;
                    YKoordinate = koords.Y;
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Returns the pipe only when its GIPS configuration is a line configuration flagged as a
        /// discharger dependency; otherwise null.
        /// </summary>
        public RohrDO GetGipsDependency()
        {
            if (RohrRef != null)
            {
                var gipsLineConfig = (RohrRef.GipsObjectExt_ConfigurationObj as GipsLineConfigurationDO);
                if (gipsLineConfig != null && gipsLineConfig.IsEELDependeny)
                {
                    return this.RohrRef;
                }
            }
            return null;
        }

        protected override void InternalPropertyChanged(string property)
        {
            // Base handling runs first; the reactions below depend only on the property name.
            base.InternalPropertyChanged(property);

            // Any change to an input of the inflow model rebuilds it; the guard in
            // BerechneZuflussModell stops nested calls.
            if (m_zuflussRelevanteProperties.Contains(property))
            {
                BerechneZuflussModell();
            }

            // A new ZuflussModell changes the pipe's constant inflow, so the pipe recomputes it.
            if (property == nameof(ZuflussModell))
            {
                RohrRef?.BerechneKonstantenZufluss();
            }

            // After a pipe change both pipes recompute their constant inflow. The new one gains
            // this discharger; the old one is looked up by the name held in m_RohrOld, which
            // Copy2Old saves.
            if (property == nameof(Rohr))
            {
                RohrRef?.BerechneKonstantenZufluss();

                // evtl. Standort auf alter Haltung berichtigen
                if (!string.IsNullOrEmpty(m_RohrOld))
                {
                    var oldRohr = this.evdaniaSystem.GetByName<RohrDO>(m_RohrOld);
                    oldRohr?.BerechneKonstantenZufluss();
                }
            }

            if (property == nameof(XKoordinate) || property == nameof(YKoordinate))
            {
                // Coordinates extend the system's boundaries only while validation is switched on.
                if (evdaniaSystem != null && evdaniaSystem.DoValidation)
                {
                    evdaniaSystem.SystemBoundaries.AddCoordinate(XKoordinate, YKoordinate);
                }
            }

            if (property == nameof(Geometry))
            {
                // Coordinates are derived from Geometry, so a new point also notifies listeners
                // bound to X and Y.
                NotifyPropertyChanged(nameof(XKoordinate));
                NotifyPropertyChanged(nameof(YKoordinate));
            }
        }

        public NetTopologySuite.Geometries.Geometry GetGeometry()
        {
            // Hands out the point only if the base helper accepts it as valid; otherwise null.
            return EvdaniaObjektDO.GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// Eigenschaft des IProjectableGeometry Interfaces.
        /// Reprojeziert die Koordinaten
        /// </summary>
        /// <param name="pSource"></param>
        /// <param name="pTarget"></param>
        /// <param name="ignore0Coords"></param>
        public Action ReprojectGeometry(
            ProjectionInfo pSource,
            ProjectionInfo pTarget,
            DatumTransform dt,
            bool ignore0Coords)
        {
            // Without both coordinates there is nothing to project, so no action is returned.
            if (XKoordinate == null || YKoordinate == null)
                return null;

            // With ignore0Coords, a point with either coordinate exactly 0 is treated as unplaced
            // and skipped.
            if (ignore0Coords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d))
                    return null;
            }

            double[] xyCoords = { (double)XKoordinate, (double)YKoordinate };
            // Transforms the single point in place in xyCoords; the one-element array takes the z
            // value.
            DotSpatial.Projections.Reproject.ReprojectPoints(xyCoords, new double[1], pSource, 0, pTarget, 0, dt, 0, 1);

            // The result is computed now but written only when the caller runs the returned
            // action, so a caller can project many objects first and apply the results afterwards.
            return () =>
            {
                XKoordinate = xyCoords[0];
                YKoordinate = xyCoords[1];
            };
        }

        #region IPunctualGeometry Members

        /// <summary>
        /// Setzt die Koordinaten des Einleiters
        /// </summary>
        /// <param name="xCoord">Rechtswert</param>
        /// <param name="yCoord">Hochwert</param>
        public void SetCoords(double xCoord, double yCoord)
        {
            // Replaces the point directly, without rounding or an equality check; the coordinate
            // notifications come through the Geometry change.
            this.Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
        }

        #endregion IPunctualGeometry Members

        /// <summary>
        /// Prüfung im Rahmen der Validierung, ob die
        /// angeschlossene Haltung nicht auch noch weitere Einleiter angeschlossen hat.
        /// </summary>
        /// <returns></returns>
        public bool CheckHaltungDoesNotHaveTwoOutlets()
        {
            // Passes when there is no pipe; otherwise fails if the pipe reports two outlets.
            return this.RohrRef == null || !this.RohrRef.HasTwoOutlets;
        }

        /// <summary>
        /// Mit Punkt-Geometrien erstellbar
        /// </summary>
        /// <param name="geometryType"></param>
        /// <returns></returns>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only the exact Point type qualifies; any other geometry type is rejected.
            if (geometryType == typeof(NetTopologySuite.Geometries.Point)) { return true; }

            return false;
        }

        /// <summary>
        /// Eigenschaft Status:
        /// - im Status ist der gewünschte Zufluss codiert
        /// - liegt im Status ein negativer Wert so wird der Zuflusswert von Zufluss/Zeitmuster aus ermittelt
        /// </summary>
        public double Status
        {
            get { return _status; }
            set
            {
                // Changes below 0.0001 are ignored and do not set StatusChanged. Example: 5.00005
                // over 5 keeps 5, while 5.0002 is stored. BerechneGesamtZufluss clears the flag
                // again when it uses the override.
                if (Math.Abs(Status - value) >= 0.0001)
                {
                    _status = value;
                    StatusChanged = true;
                }
            }
        }

        /// <summary>
        /// Extra-Eigenschaft; wurde Status auf einen anderen Wert gesetzt?
        /// </summary>
        /// <remarks>Über Eigenschaft soll Datenbank-Lese-Zugriff vermieden werden</remarks>
        public bool StatusChanged { get; private set; }

        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            // Base extensions are filled first; the GIPS extension is rebuilt only when its table
            // has a row for this Id.
            base.FillExtensionsFromDB(myExtTables);

            if (myExtTables.ContainsKey("GipsObjectExt") && myExtTables["GipsObjectExt"].ContainsKey(Id))
            {
                var dataRow = myExtTables["GipsObjectExt"][Id];
                // The previous extension is detached from Extensions before a fresh one is created
                // and filled from the row.
                if (m_GipsObjectExt != null)
                {
                    // von vorhandene Extension lösen
                    Extensions.Remove(m_GipsObjectExt);
                }
                m_GipsObjectExt = new GipsObjectExt(this);
                if (dataRow != null)
                {
                    m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(dataRow);
                }
            }
        }

        /// <summary>
        /// Makes ext the only GIPS extension: a different earlier one is detached, and ext is added
        /// only if Extensions does not already hold it, so repeated calls cause no duplicates.
        /// </summary>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            if (m_GipsObjectExt != null && Extensions.Contains(m_GipsObjectExt))
            {
                // von vorhandene Extension lösen
                Extensions.Remove(m_GipsObjectExt);
            }

            if (!Extensions.Contains(ext))
            {
                Extensions.Add(ext);
            }

            this.m_GipsObjectExt = ext;
        }

        #region GipsObjectExt

        /// <summary>
        /// Null, or the shared StandardObjekt, until a setter below needs an instance of its own.
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt;

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        public long? GipsObjectExt_Handle
        {
            get
            {
                // Getters in this region fall back to the shared default object, so reading never
                // creates a per-object extension.
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.Handle;
            }
            set
            {
                // Setters in this region first replace the shared default with an extension of
                // their own, so a write never reaches the default that other objects read. They
                // mark the object modified and raise notifications only when the system runs in
                // GIPS mode.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.Handle != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.Handle = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_Handle));
                    }
                }
            }
        }

        [Description("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        public string GipsObjectExt_Configuration
        {
            // Read-only; the name comes from the extension, or from the shared default when none
            // has been set.
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.Configuration;
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false, -1, true)]
        public bool GipsObjectExt_Redraw
        {
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.Redraw;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.Redraw != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.Redraw = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_Redraw));
                    }
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
        public int? GipsObjectExt_ConfigurationId
        {
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.ConfigurationId;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.ConfigurationId != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.ConfigurationId = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_ConfigurationId));
                    }
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.ConfigurationObj;
            }
            set
            {
                // Unlike most setters in this region, this one does not mark the object modified.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.ConfigurationObj != value)
                {
                    m_GipsObjectExt.ConfigurationObj = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));
                    }
                }
            }
        }

        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
        public short? GipsObjectExt_ColorIndex
        {
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.ColorIndex;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.ColorIndex != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.ColorIndex = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_ColorIndex));
                    }
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
        public bool GipsObjectExt_ZusatzInfo
        {
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.ZusatzInfo;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.ZusatzInfo != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.ZusatzInfo = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));
                    }
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
        public string GipsObjectExt_ZusatzInfo2
        {
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.ZusatzInfo2;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.ZusatzInfo2 = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));
                    }
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
        public long? GipsObjectExt_LastHandle
        {
            get
            {
                if (m_GipsObjectExt == null) { m_GipsObjectExt = GipsObjectExt.StandardObjekt; }
                return m_GipsObjectExt.LastHandle;
            }
            set
            {
                // Like the configuration object setter, this one does not mark the object
                // modified.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt) { m_GipsObjectExt = new GipsObjectExt(this); }
                if (m_GipsObjectExt.LastHandle != value)
                {
                    m_GipsObjectExt.LastHandle = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged(nameof(GipsObjectExt_LastHandle));
                    }
                }
            }
        }
        #endregion GipsObjectExt

        public override int GetHelpId()
        {
            return 0;
        }


        #region Eigenschaften

        /// <summary>
        /// Name-based reference property. The value is trimmed at the end when the system asks for
        /// it, and is stored and marked modified only on change. The StrasseRef object is looked up
        /// by name on every assignment, even an unchanged one, and both rules run afterwards.
        /// Notifications fire only when the value changed.
        /// </summary>
        [ResultOutput(80)]
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Strasse", -1, true, true, false, false, true, 80, true)]
        public string Strasse
        {
            get { return m_Strasse; }
            set
            {
                bool bChanged = false;
                // change 8.6
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    // Leerstellen am Schluss abschneiden
                    value = value.TrimEnd();
                }
                // bis hier
                if (value != m_Strasse)
                {
                    SetModified();
                    m_Strasse = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Strasse"); }
                SetReferenceName<StrasseDO>(ref m_StrasseRef, m_Strasse);
                ruleEinzeleinleiterStrasse.IsValid(this);
                ruleEinzeleinleiterStrasseRef.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Strasse");
                    NotifyPropertyChanged(nameof(StrasseRef));
                    NotifyPropertyChangedFinished("Strasse");
                }
            }
        }
        
        protected string m_Strasse;
        protected string m_StrasseOld;
        
        /// <summary>
        /// Error if the street name is longer than 80 characters. The lambda reads this static
        /// field itself; that works because it runs only after the field has been assigned.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterStrasse = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterStrasse.Validate<string>(entity, entity.Strasse), new CheckElement[]{new CheckLength{ Laenge = 80, Typ = ValidationType.Error }}, "ruleEinzeleinleiterStrasse".GetHashCode(), "Strasse");

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public StrasseDO StrasseRef
        {
            // Setting the object updates the name field through SetReference; the name
            // notification fires only when the name actually changed.
            get { return m_StrasseRef; }
            set
            {
                bool bChanged = value != m_StrasseRef;
                if (bChanged) { NotifyPropertyChangedStarted("StrasseRef"); }
                var id = m_Strasse;
                SetReference<StrasseDO>(ref m_StrasseRef, ref m_Strasse, value);
                ruleEinzeleinleiterStrasseRef.IsValid(this);
                if (bChanged)
                {
                    SetModified();
                    NotifyPropertyChanged(nameof(StrasseRef));
                    NotifyPropertyChangedFinished("StrasseRef");
                    if (id != m_Strasse)
                    {
                        NotifyPropertyChanged("Strasse");
                    }
                    
                }
            }
        }
        

        private StrasseDO m_StrasseRef;
        
        /// <summary>
        /// Optional reference: a warning when a street name is given but does not resolve.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterStrasseRef = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterStrasseRef.Validate<StrasseDO>(entity, entity.m_StrasseRef), new CheckElement[]{new CheckReference{ Typ = ValidationType.Warning, Reference = "Strasse", Optional = true, Category = "",ErrorNumber = ""}}, "ruleEinzeleinleiterStrasseRef".GetHashCode(), "Strasse");

        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Zuordnung gesperrt")]
        [EvdaniaMetaData("EinzeleinleiterDO_ZuordnungGesperrt", -1, false, false, false, false, false, -1, true)]
        public bool ZuordnungGesperrt
        {
            // Plain flag with no rule; notifications fire only on change.
            get { return m_ZuordnungGesperrt; }
            set
            {
                bool bChanged = false;
                
                if (value != m_ZuordnungGesperrt)
                {
                    SetModified();
                    m_ZuordnungGesperrt = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("ZuordnungGesperrt"); }
                if (bChanged)
                {
                    NotifyPropertyChanged("ZuordnungGesperrt");
                    NotifyPropertyChangedFinished("ZuordnungGesperrt");
                }
            }
        }
        
        protected bool m_ZuordnungGesperrt;
        protected bool m_ZuordnungGesperrtOld;
        
        
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Zuordnung unabhängig vom Einzugsgebiet")]
        [EvdaniaMetaData("EinzeleinleiterDO_ZuordnUnabhEZG", -1, false, false, false, false, false, -1, true)]
        public bool ZuordnUnabhEZG
        {
            get { return m_ZuordnUnabhEZG; }
            set
            {
                bool bChanged = false;
                if (value != m_ZuordnUnabhEZG)
                {
                    SetModified();
                    m_ZuordnUnabhEZG = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("ZuordnUnabhEZG"); }
                if (bChanged)
                {
                    NotifyPropertyChanged("ZuordnUnabhEZG");
                    NotifyPropertyChangedFinished("ZuordnUnabhEZG");
                }
            }
        }
        
        /// <summary>
        /// Defaults to true.
        /// </summary>
        protected bool m_ZuordnUnabhEZG = true;
        protected bool m_ZuordnUnabhEZGOld;
        
        
        /// <summary>
        /// Changing the pipe name also resolves RohrRef again. InternalPropertyChanged reacts to
        /// this notification by recomputing the constant inflow of the new and the old pipe.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Rohr", -1, false, true, false, false, true, 30, true)]
        public string Rohr
        {
            get { return m_Rohr; }
            set
            {
                bool bChanged = false;
                // change 8.6
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    // Leerstellen am Schluss abschneiden
                    value = value.TrimEnd();
                }
                // bis hier
                if (value != m_Rohr)
                {
                    SetModified();
                    m_Rohr = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Rohr"); }
                SetReferenceName<RohrDO>(ref m_RohrRef, m_Rohr);
                ruleEinzeleinleiterRohr.IsValid(this);
                ruleEinzeleinleiterRohrRef.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Rohr");
                    NotifyPropertyChanged(nameof(RohrRef));
                    NotifyPropertyChangedFinished("Rohr");
                }
            }
        }
        
        protected string m_Rohr;
        protected string m_RohrOld;
        
        /// <summary>
        /// Two warnings: a pipe name has to be present, and the linked pipe must not report two
        /// outlets.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterRohr = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterRohr.Validate<string>(entity, entity.Rohr), new CheckElement[]{new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckReferenceObject(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Rohr_ConditionValidator1"), Typ = ValidationType.Warning, Category = "EXTRAN"}, new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CheckHaltungDoesNotHaveTwoOutlets(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Rohr_ConditionValidator2"), Typ = ValidationType.Warning, Category = "Hystem"}}, "ruleEinzeleinleiterRohr".GetHashCode(), "Rohr");

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public RohrDO RohrRef
        {
            // Setting the object updates the name field through SetReference; the name
            // notification fires only when the name actually changed.
            get { return m_RohrRef; }
            set
            {
                bool bChanged = value != m_RohrRef;
                if (bChanged) { NotifyPropertyChangedStarted("RohrRef"); }
                var id = m_Rohr;
                SetReference<RohrDO>(ref m_RohrRef, ref m_Rohr, value);
                ruleEinzeleinleiterRohrRef.IsValid(this);
                if (bChanged)
                {
                    SetModified();
                    NotifyPropertyChanged(nameof(RohrRef));
                    NotifyPropertyChangedFinished("RohrRef");
                    if (id != m_Rohr)
                    {
                        NotifyPropertyChanged("Rohr");
                    }
                    
                }
            }
        }
        

        private RohrDO m_RohrRef;
        
        /// <summary>
        /// Optional reference: a warning when the pipe name does not resolve.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterRohrRef = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterRohrRef.Validate<RohrDO>(entity, entity.m_RohrRef), new CheckElement[]{new CheckReference{ Typ = ValidationType.Warning, Reference = "Rohr", Optional = true, Category = "Extran",ErrorNumber = ""}}, "ruleEinzeleinleiterRohrRef".GetHashCode(), "Rohr");

        [ResultOutput("EAbwasserArt")]
        [DBModel("EAbwasserArt")]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Abwasserart", -1, true, true, false, false, false, -1, true)]
        public EAbwasserArt Abwasserart
        {
            get { return m_Abwasserart; }
            set
            {
                bool bChanged = false;
                
                if (value != m_Abwasserart)
                {
                    SetModified();
                    m_Abwasserart = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Abwasserart"); }
                ruleEinzeleinleiterAbwasserart.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Abwasserart");
                    NotifyPropertyChangedFinished("Abwasserart");
                }
            }
        }
        
        protected EAbwasserArt m_Abwasserart;
        protected EAbwasserArt m_AbwasserartOld;
        
        /// <summary>
        /// The enum value must not be negative, and CheckKanalartRohr adds a warning whose
        /// placeholder message ValidationFailed replaces.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterAbwasserart = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterAbwasserart.Validate<EAbwasserArt>(entity, entity.Abwasserart), new CheckElement[]{new CheckInt{ Typ = ValidationType.Error, Lower = 0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CheckKanalartRohr(); }, Message = "Me.CheckKanalartRohr()", Typ = ValidationType.Warning, Category = "EXTRAN"}}, "ruleEinzeleinleiterAbwasserart".GetHashCode(), "Abwasserart");

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("EinzeleinleiterDO_Frischwasserverbrauch", 4, true, true, false, false, false, -1, true)]
        public double? Frischwasserverbrauch
        {
            get { return m_Frischwasserverbrauch; }
            set
            {
                bool bChanged = false;
                

                // Rounded to 4 decimals before the comparison, so 12.34561 over a stored 12.3456
                // counts as unchanged and raises nothing.
                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 4);
                }
                if (value != m_Frischwasserverbrauch)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Frischwasserverbrauch = value;
                    }
                    else
                    {
                        m_Frischwasserverbrauch = (double)Math.Round((double)(value), 4);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Frischwasserverbrauch"); }
                ruleEinzeleinleiterFrischwasserverbrauch.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Frischwasserverbrauch");
                    NotifyPropertyChangedFinished("Frischwasserverbrauch");
                }
            }
        }
        
        protected double? m_Frischwasserverbrauch;
        protected double? m_FrischwasserverbrauchOld;
        
        /// <summary>
        /// Must not be negative, and is required for the fresh-water origin.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterFrischwasserverbrauch = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterFrischwasserverbrauch.Validate<double?>(entity, entity.Frischwasserverbrauch), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckFrischwasserverbrauch(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Frischwasserverbrauch_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterFrischwasserverbrauch".GetHashCode(), "Frischwasserverbrauch");

        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [Unit("d", "d", "Tag")]
        [EvdaniaMetaData("EinzeleinleiterDO_Abrechnungszeitraum", -1, true, true, false, false, false, -1, true)]
        public int? Abrechnungszeitraum
        {
            get { return m_Abrechnungszeitraum; }
            set
            {
                bool bChanged = false;
                

                if (value != m_Abrechnungszeitraum)
                {
                    SetModified();
                    m_Abrechnungszeitraum = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Abrechnungszeitraum"); }
                ruleEinzeleinleiterAbrechnungszeitraum.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Abrechnungszeitraum");
                    NotifyPropertyChangedFinished("Abrechnungszeitraum");
                }
            }
        }
        
        /// <summary>
        /// Default billing period of 365 days.
        /// </summary>
        protected int? m_Abrechnungszeitraum = 365;
        protected int? m_AbrechnungszeitraumOld;
        
        /// <summary>
        /// Zero passes this rule; BerechneFrischwasserverbrauchZufluss then returns 0 l/s instead
        /// of dividing.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterAbrechnungszeitraum = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterAbrechnungszeitraum.Validate<int?>(entity, entity.Abrechnungszeitraum), new CheckElement[]{new CheckInt{ Typ = ValidationType.Error, Lower = 0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckAbrechnungszeitraum(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Abrechnungszeitraum_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterAbrechnungszeitraum".GetHashCode(), "Abrechnungszeitraum");

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("EinzeleinleiterDO_Abzug", 1, true, true, false, false, false, -1, true)]
        public double? Abzug
        {
            get { return m_Abzug; }
            set
            {
                bool bChanged = false;
                

                // Rounded to one decimal, so 12.36 becomes 12.4.
                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 1);
                }
                if (value != m_Abzug)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Abzug = value;
                    }
                    else
                    {
                        m_Abzug = (double)Math.Round((double)(value), 1);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Abzug"); }
                ruleEinzeleinleiterAbzug.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Abzug");
                    NotifyPropertyChangedFinished("Abzug");
                }
            }
        }
        
        /// <summary>
        /// Default of no deduction.
        /// </summary>
        protected double? m_Abzug = 0.0;
        protected double? m_AbzugOld;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterAbzug = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterAbzug.Validate<double?>(entity, entity.Abzug), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckAbzug(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Abzug_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterAbzug".GetHashCode(), "Abzug");

        /// <summary>
        /// Base inflow in l/s that BerechneZuflussModell writes as sewage plus extraneous share.
        /// For the direct origin it also serves as the source of the ZuflussDirekt fallback.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("EinzeleinleiterDO_Zufluss", 4, true, true, true, false, false, -1, true)]
        public double? Zufluss
        {
            get { return m_Zufluss; }
            set
            {
                bool bChanged = false;
                
                // Rounded to 4 decimals, which is the value CalcZuflussModell later multiplies.
                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 4);
                }
                if (value != m_Zufluss)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Zufluss = value;
                    }
                    else
                    {
                        m_Zufluss = (double)Math.Round((double)(value), 4);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Zufluss"); }
                ruleEinzeleinleiterZufluss.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Zufluss");
                    NotifyPropertyChangedFinished("Zufluss");
                }
            }
        }
        
        protected double? m_Zufluss;
        protected double? m_ZuflussOld;
        
        /// <summary>
        /// Must not be negative, and may not be null for the direct origin.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterZufluss = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterZufluss.Validate<double?>(entity, entity.Zufluss), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CheckZufluss(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Zufluss_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterZufluss".GetHashCode(), "Zufluss");

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Einwohner", 2, true, true, false, false, false, -1, true)]
        public double? Einwohner
        {
            get { return m_Einwohner; }
            set
            {
                bool bChanged = false;

                // Rounded to 2 decimals, so fractional residents are allowed.
                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 2);
                }
                if (value != m_Einwohner)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Einwohner = value;
                    }
                    else
                    {
                        m_Einwohner = (double)Math.Round((double)(value), 2);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Einwohner"); }
                ruleEinzeleinleiterEinwohner.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Einwohner");
                    NotifyPropertyChangedFinished("Einwohner");
                }
            }
        }
        
        protected double? m_Einwohner;
        protected double? m_EinwohnerOld;
        
        /// <summary>
        /// Must not be negative, and is required for the residents origin.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterEinwohner = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterEinwohner.Validate<double?>(entity, entity.Einwohner), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckEinwohner(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Einwohner_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterEinwohner".GetHashCode(), "Einwohner");

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("l_pro_E_d", "l/(E*d)", "Liter pro Einwohner und Tag")]
        [EvdaniaMetaData("EinzeleinleiterDO_Wasserverbrauch", 2, true, true, false, false, false, -1, true)]
        public double? Wasserverbrauch
        {
            get { return m_Wasserverbrauch; }
            set
            {
                bool bChanged = false;

                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 2);
                }
                if (value != m_Wasserverbrauch)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Wasserverbrauch = value;
                    }
                    else
                    {
                        m_Wasserverbrauch = (double)Math.Round((double)(value), 2);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Wasserverbrauch"); }
                ruleEinzeleinleiterWasserverbrauch.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Wasserverbrauch");
                    NotifyPropertyChangedFinished("Wasserverbrauch");
                }
            }
        }
        
        /// <summary>
        /// Default consumption of 130 l/(E*d), the figure used in the residents example in
        /// BerechneZuflussModell.
        /// </summary>
        protected double? m_Wasserverbrauch = 130.0;
        protected double? m_WasserverbrauchOld;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterWasserverbrauch = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterWasserverbrauch.Validate<double?>(entity, entity.Wasserverbrauch), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckWasserverbrauch(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Wasserverbrauch_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterWasserverbrauch".GetHashCode(), "Wasserverbrauch");

        /// <summary>
        /// Selects the branch in BerechneZuflussModell and BerechneGesamtZufluss and decides which
        /// inputs the check methods require. It is in the set of properties that trigger a
        /// recalculation.
        /// </summary>
        [ResultOutput("EHerkunft")]
        [DBModel("EHerkunft")]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Herkunft", -1, false, true, false, false, false, -1, true)]
        public EHerkunft Herkunft
        {
            get { return m_Herkunft; }
            set
            {
                bool bChanged = false;
                
                if (value != m_Herkunft)
                {
                    SetModified();
                    m_Herkunft = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Herkunft"); }
                ruleEinzeleinleiterHerkunft.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Herkunft");
                    NotifyPropertyChangedFinished("Herkunft");
                }
            }
        }
        
        /// <summary>
        /// New dischargers start with the direct origin.
        /// </summary>
        protected EHerkunft m_Herkunft = EHerkunft.Direkt;
        protected EHerkunft m_HerkunftOld;
        
        /// <summary>
        /// Only checks that the enum value is not negative.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterHerkunft = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterHerkunft.Validate<EHerkunft>(entity, entity.Herkunft), new CheckElement[]{new CheckInt{ Typ = ValidationType.Error, Lower = 0, IncludeBoundaries = true }}, "ruleEinzeleinleiterHerkunft".GetHashCode(), "Herkunft");

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("h_d", "h/d", "Stundenmittel")]
        [EvdaniaMetaData("EinzeleinleiterDO_Stundenmittel", 2, true, true, false, false, false, -1, true)]
        public double? Stundenmittel
        {
            get { return m_Stundenmittel; }
            set
            {
                bool bChanged = false;

                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 2);
                }
                if (value != m_Stundenmittel)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Stundenmittel = value;
                    }
                    else
                    {
                        m_Stundenmittel = (double)Math.Round((double)(value), 2);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Stundenmittel"); }
                ruleEinzeleinleiterStundenmittel.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Stundenmittel");
                    NotifyPropertyChangedFinished("Stundenmittel");
                }
            }
        }
        
        /// <summary>
        /// Default of 10 hours over which the daily volume is spread when there is no time pattern.
        /// </summary>
        protected double? m_Stundenmittel = (double)10.0;
        protected double? m_StundenmittelOld;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterStundenmittel = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterStundenmittel.Validate<double?>(entity, entity.Stundenmittel), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckStundenmittel(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Stundenmittel_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterStundenmittel".GetHashCode(), "Stundenmittel");

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("EinzeleinleiterDO_Fremdwasserzuschlag", -1, true, true, false, false, false, -1, true)]
        public double? Fremdwasserzuschlag
        {
            get { return m_Fremdwasserzuschlag; }
            set
            {
                bool bChanged = false;
                
                // Unlike the other numeric inputs, the surcharge is stored without rounding.
                if (value != m_Fremdwasserzuschlag)
                {
                    SetModified();
                    m_Fremdwasserzuschlag = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Fremdwasserzuschlag"); }
                ruleEinzeleinleiterFremdwasserzuschlag.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Fremdwasserzuschlag");
                    NotifyPropertyChangedFinished("Fremdwasserzuschlag");
                }
            }
        }
        
        /// <summary>
        /// Default surcharge of 0, which means no extraneous share.
        /// </summary>
        protected double? m_Fremdwasserzuschlag = 0.0;
        protected double? m_FremdwasserzuschlagOld;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterFremdwasserzuschlag = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterFremdwasserzuschlag.Validate<double?>(entity, entity.Fremdwasserzuschlag), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CkeckFremdwasserzuschlag(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Fremdwasserzuschlag_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterFremdwasserzuschlag".GetHashCode(), "Fremdwasserzuschlag");

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Faktor", 2, true, true, false, false, false, -1, true)]
        public double? Faktor
        {
            get { return m_Faktor; }
            set
            {
                bool bChanged = false;
                
                // Rounded to 2 decimals, so 1.234 becomes 1.23 before it scales the inflow.
                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 2);
                }
                if (value != m_Faktor)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Faktor = value;
                    }
                    else
                    {
                        m_Faktor = (double)Math.Round((double)(value), 2);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Faktor"); }
                ruleEinzeleinleiterFaktor.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Faktor");
                    NotifyPropertyChangedFinished("Faktor");
                }
            }
        }
        
        /// <summary>
        /// Default of 1, which leaves the inflow unscaled.
        /// </summary>
        protected double? m_Faktor = (double)1;
        protected double? m_FaktorOld;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterFaktor = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterFaktor.Validate<double?>(entity, entity.Faktor), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true },new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CheckFaktor(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Faktor_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterFaktor".GetHashCode(), "Faktor");

        /// <summary>
        /// Written by BerechneGesamtflaeche from the pipe's area; rounded to 4 decimals and never
        /// negative under its rule.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Berechneter Wert aus den angeschlossenen Flächen")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("EinzeleinleiterDO_Gesamtflaeche", 4, true, true, true, false, false, -1, true)]
        public double? Gesamtflaeche
        {
            get { return m_Gesamtflaeche; }
            set
            {
                bool bChanged = false;
                

                if (value != null)
                {
                    value = (double)Math.Round((double)(value), 4);
                }
                if (value != m_Gesamtflaeche)
                {
                    SetModified();
                    if (value == null)
                    {
                        m_Gesamtflaeche = value;
                    }
                    else
                    {
                        m_Gesamtflaeche = (double)Math.Round((double)(value), 4);
                    }
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Gesamtflaeche"); }
                ruleEinzeleinleiterGesamtflaeche.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Gesamtflaeche");
                    NotifyPropertyChangedFinished("Gesamtflaeche");
                }
            }
        }
        
        protected double? m_Gesamtflaeche;
        protected double? m_GesamtflaecheOld;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterGesamtflaeche = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterGesamtflaeche.Validate<double?>(entity, entity.Gesamtflaeche), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true }}, "ruleEinzeleinleiterGesamtflaeche".GetHashCode(), "Gesamtflaeche");

        /// <summary>
        /// Name-based reference following the same pattern as Strasse, with only the reference rule
        /// run on assignment.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("[Nicht mehr benutzen]")]
        [EvdaniaMetaData("EinzeleinleiterDO_Teileinzugsgebiet", -1, true, false, false, false, true, 30, true)]
        public string Teileinzugsgebiet
        {
            get { return m_Teileinzugsgebiet; }
            set
            {
                bool bChanged = false;
                // change 8.6
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    // Leerstellen am Schluss abschneiden
                    value = value.TrimEnd();
                }
                // bis hier
                if (value != m_Teileinzugsgebiet)
                {
                    SetModified();
                    m_Teileinzugsgebiet = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Teileinzugsgebiet"); }
                SetReferenceName<TeileinzugsgebietDO>(ref m_TeileinzugsgebietRef, m_Teileinzugsgebiet);
                ruleEinzeleinleiterTeileinzugsgebietRef.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Teileinzugsgebiet");
                    NotifyPropertyChanged(nameof(TeileinzugsgebietRef));
                    NotifyPropertyChangedFinished("Teileinzugsgebiet");
                }
            }
        }
        
        protected string m_Teileinzugsgebiet;
        protected string m_TeileinzugsgebietOld;
        

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public TeileinzugsgebietDO TeileinzugsgebietRef
        {
            get { return m_TeileinzugsgebietRef; }
            set
            {
                bool bChanged = value != m_TeileinzugsgebietRef;
                if (bChanged) { NotifyPropertyChangedStarted("TeileinzugsgebietRef"); }
                var id = m_Teileinzugsgebiet;
                SetReference<TeileinzugsgebietDO>(ref m_TeileinzugsgebietRef, ref m_Teileinzugsgebiet, value);
                ruleEinzeleinleiterTeileinzugsgebietRef.IsValid(this);
                if (bChanged)
                {
                    SetModified();
                    NotifyPropertyChanged(nameof(TeileinzugsgebietRef));
                    NotifyPropertyChangedFinished("TeileinzugsgebietRef");
                    if (id != m_Teileinzugsgebiet)
                    {
                        NotifyPropertyChanged("Teileinzugsgebiet");
                    }
                    
                }
            }
        }
        

        private TeileinzugsgebietDO m_TeileinzugsgebietRef;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterTeileinzugsgebietRef = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterTeileinzugsgebietRef.Validate<TeileinzugsgebietDO>(entity, entity.m_TeileinzugsgebietRef), new CheckElement[]{new CheckReference{ Typ = ValidationType.Warning, Reference = "Teileinzugsgebiet", Optional = true, Category = "Extran",ErrorNumber = ""}}, "ruleEinzeleinleiterTeileinzugsgebietRef".GetHashCode(), "Teileinzugsgebiet");

        /// <summary>
        /// Free text with no trimming, reference or rule; notifications fire only on change.
        /// </summary>
        [ResultOutput(10)]
        [DBModel(10)]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Hausnummer", -1, true, true, false, false, false, 10, true)]
        public string Hausnummer
        {
            get { return m_Hausnummer; }
            set
            {
                bool bChanged = false;
                if (value != m_Hausnummer)
                {
                    SetModified();
                    m_Hausnummer = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Hausnummer"); }
                if (bChanged)
                {
                    NotifyPropertyChanged("Hausnummer");
                    NotifyPropertyChangedFinished("Hausnummer");
                }
            }
        }
        
        protected string m_Hausnummer;
        protected string m_HausnummerOld;
        
        
        /// <summary>
        /// Naming a time pattern resolves ZeitmusterRef, which switches BerechneZuflussModell and
        /// BerechneGesamtZufluss to the pattern path. The name is in the set of properties that
        /// trigger a recalculation.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Zeitmuster", -1, true, true, false, false, true, 30, true)]
        public string Zeitmuster
        {
            get { return m_Zeitmuster; }
            set
            {
                bool bChanged = false;
                // change 8.6
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    // Leerstellen am Schluss abschneiden
                    value = value.TrimEnd();
                }
                // bis hier
                if (value != m_Zeitmuster)
                {
                    SetModified();
                    m_Zeitmuster = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Zeitmuster"); }
                SetReferenceName<ZeitmusterDO>(ref m_ZeitmusterRef, m_Zeitmuster);
                ruleEinzeleinleiterZeitmusterRef.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Zeitmuster");
                    NotifyPropertyChanged(nameof(ZeitmusterRef));
                    NotifyPropertyChangedFinished("Zeitmuster");
                }
            }
        }
        
        protected string m_Zeitmuster;
        protected string m_ZeitmusterOld;
        

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public ZeitmusterDO ZeitmusterRef
        {
            get { return m_ZeitmusterRef; }
            set
            {
                // Assigning the object notifies "Zeitmuster" only when the name changed, and only
                // that notification is in the recalculation set.
                bool bChanged = value != m_ZeitmusterRef;
                if (bChanged) { NotifyPropertyChangedStarted("ZeitmusterRef"); }
                var id = m_Zeitmuster;
                SetReference<ZeitmusterDO>(ref m_ZeitmusterRef, ref m_Zeitmuster, value);
                ruleEinzeleinleiterZeitmusterRef.IsValid(this);
                if (bChanged)
                {
                    SetModified();
                    NotifyPropertyChanged(nameof(ZeitmusterRef));
                    NotifyPropertyChangedFinished("ZeitmusterRef");
                    if (id != m_Zeitmuster)
                    {
                        NotifyPropertyChanged("Zeitmuster");
                    }
                    
                }
            }
        }
        

        private ZeitmusterDO m_ZeitmusterRef;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterZeitmusterRef = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterZeitmusterRef.Validate<ZeitmusterDO>(entity, entity.m_ZeitmusterRef), new CheckElement[]{new CheckReference{ Typ = ValidationType.Warning, Reference = "Zeitmuster", Optional = true, Category = "",ErrorNumber = ""}}, "ruleEinzeleinleiterZeitmusterRef".GetHashCode(), "Zeitmuster");

        /// <summary>
        /// Derived value Zufluss × Faktor in l/s, never null, rounded to 4 decimals. Its change
        /// notification leads InternalPropertyChanged to update the pipe's constant inflow.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("EinzeleinleiterDO_ZuflussModell", 4, false, true, true, false, false, -1, true)]
        public double ZuflussModell
        {
            get { return m_ZuflussModell; }
            set
            {
                bool bChanged = false;
                
                value = (double)Math.Round((double)(value), 4);
                if (value != m_ZuflussModell)
                {
                    SetModified();
                    m_ZuflussModell = (double)Math.Round((double)(value), 4);
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("ZuflussModell"); }
                if (bChanged)
                {
                    NotifyPropertyChanged("ZuflussModell");
                    NotifyPropertyChangedFinished("ZuflussModell");
                }
            }
        }
        
        protected double m_ZuflussModell;
        protected double m_ZuflussModellOld;
        
        
        /// <summary>
        /// Entered inflow for the direct origin in l/s; stored without rounding and defaulting to
        /// 0.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("EinzeleinleiterDO_ZuflussDirekt", -1, true, true, false, false, false, -1, true)]
        public double? ZuflussDirekt
        {
            get { return m_ZuflussDirekt; }
            set
            {
                bool bChanged = false;
                
                if (value != m_ZuflussDirekt)
                {
                    SetModified();
                    m_ZuflussDirekt = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("ZuflussDirekt"); }
                ruleEinzeleinleiterZuflussDirekt.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("ZuflussDirekt");
                    NotifyPropertyChangedFinished("ZuflussDirekt");
                }
            }
        }
        
        protected double? m_ZuflussDirekt = 0.0;
        protected double? m_ZuflussDirektOld;
        
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterZuflussDirekt = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterZuflussDirekt.Validate<double?>(entity, entity.ZuflussDirekt), new CheckElement[]{new CheckDouble{ Typ = ValidationType.Error, Lower = 0.0, IncludeBoundaries = true, Category = "EXTRAN"},new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CheckZuflussdirekt(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_ZuflussDirekt_ConditionValidator1"), Typ = ValidationType.Error, Category = "EXTRAN"}}, "ruleEinzeleinleiterZuflussDirekt".GetHashCode(), "ZuflussDirekt");

        /// <summary>
        /// Naming a series resolves MessdatenRef and runs both the type rule and the reference
        /// rule.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Messdaten", -1, true, true, false, false, true, 30, true)]
        public string Messdaten
        {
            get { return m_Messdaten; }
            set
            {
                bool bChanged = false;
                // change 8.6
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    // Leerstellen am Schluss abschneiden
                    value = value.TrimEnd();
                }
                // bis hier
                if (value != m_Messdaten)
                {
                    SetModified();
                    m_Messdaten = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Messdaten"); }
                SetReferenceName<MessdatenDO>(ref m_MessdatenRef, m_Messdaten);
                ruleEinzeleinleiterMessdaten.IsValid(this);
                ruleEinzeleinleiterMessdatenRef.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Messdaten");
                    NotifyPropertyChanged(nameof(MessdatenRef));
                    NotifyPropertyChangedFinished("Messdaten");
                }
            }
        }
        
        protected string m_Messdaten;
        protected string m_MessdatenOld;
        
        /// <summary>
        /// Error when the origin is measured data and the linked series is not of type Zufluss.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterMessdaten = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterMessdaten.Validate<string>(entity, entity.Messdaten), new CheckElement[]{new CheckCondition<EinzeleinleiterDO>{Condition = (EinzeleinleiterDO Me) => { return Me.CheckMessdatenTyp(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_Messdaten_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}}, "ruleEinzeleinleiterMessdaten".GetHashCode(), "Messdaten");

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public MessdatenDO MessdatenRef
        {
            get { return m_MessdatenRef; }
            set
            {
                bool bChanged = value != m_MessdatenRef;
                if (bChanged) { NotifyPropertyChangedStarted("MessdatenRef"); }
                var id = m_Messdaten;
                SetReference<MessdatenDO>(ref m_MessdatenRef, ref m_Messdaten, value);
                ruleEinzeleinleiterMessdatenRef.IsValid(this);
                if (bChanged)
                {
                    SetModified();
                    NotifyPropertyChanged(nameof(MessdatenRef));
                    NotifyPropertyChangedFinished("MessdatenRef");
                    if (id != m_Messdaten)
                    {
                        NotifyPropertyChanged("Messdaten");
                    }
                    
                }
            }
        }
        

        private MessdatenDO m_MessdatenRef;
        
        /// <summary>
        /// Unlike the other reference rules, an unresolved series name is an error rather than a
        /// warning.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterMessdatenRef = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterMessdatenRef.Validate<MessdatenDO>(entity, entity.m_MessdatenRef), new CheckElement[]{new CheckReference{ Typ = ValidationType.Error, Reference = "Messdaten", Optional = true, Category = "Extran",ErrorNumber = ""}}, "ruleEinzeleinleiterMessdatenRef".GetHashCode(), "Messdaten");

        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_ZuflussObererSchacht", -1, false, true, false, false, false, -1, true)]
        public bool ZuflussObererSchacht
        {
            // Plain flag with no rule; notifications fire only on change.
            get { return m_ZuflussObererSchacht; }
            set
            {
                bool bChanged = false;
                
                if (value != m_ZuflussObererSchacht)
                {
                    SetModified();
                    m_ZuflussObererSchacht = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("ZuflussObererSchacht"); }
                if (bChanged)
                {
                    NotifyPropertyChanged("ZuflussObererSchacht");
                    NotifyPropertyChangedFinished("ZuflussObererSchacht");
                }
            }
        }
        
        protected bool m_ZuflussObererSchacht;
        protected bool m_ZuflussObererSchachtOld;
        
        
        [ResultOutput("NetTopologySuite.Geometries.Point")]
        [DBModel("NetTopologySuite.Geometries.Point")]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Geometry", -1, true, true, false, false, false, -1, true)]
        public NetTopologySuite.Geometries.Point Geometry
        {
            get { return m_Geometry; }
            set
            {
                bool bChanged = false;
                
                // Compared by reference, so a new point with the same coordinates still counts as
                // a change and marks the object modified.
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Geometry"); }
                if (bChanged)
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }
        
        protected NetTopologySuite.Geometries.Point m_Geometry;
        protected NetTopologySuite.Geometries.Point m_GeometryOld;
        
        
        /// <summary>
        /// Naming a parameter set resolves FremdwasserparameterRef, which decides whether a
        /// rain-dependent extraneous flow and rain-water loads exist.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("EinzeleinleiterDO_Fremdwasserparameter", -1, false, true, false, false, true, 30, false)]
        public string Fremdwasserparameter
        {
            get { return m_Fremdwasserparameter; }
            set
            {
                bool bChanged = false;
                // change 8.6
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    // Leerstellen am Schluss abschneiden
                    value = value.TrimEnd();
                }
                // bis hier
                if (value != m_Fremdwasserparameter)
                {
                    SetModified();
                    m_Fremdwasserparameter = value;
                    bChanged = true;
                }
                if (bChanged) { NotifyPropertyChangedStarted("Fremdwasserparameter"); }
                SetReferenceName<FremdwasserParameterDO>(ref m_FremdwasserparameterRef, m_Fremdwasserparameter);
                ruleEinzeleinleiterFremdwasserparameterRef.IsValid(this);
                if (bChanged)
                {
                    NotifyPropertyChanged("Fremdwasserparameter");
                    NotifyPropertyChanged(nameof(FremdwasserparameterRef));
                    NotifyPropertyChangedFinished("Fremdwasserparameter");
                }
            }
        }
        
        protected string m_Fremdwasserparameter;
        protected string m_FremdwasserparameterOld;
        
        
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public FremdwasserParameterDO FremdwasserparameterRef
        {
            get { return m_FremdwasserparameterRef; }
            set
            {
                bool bChanged = value != m_FremdwasserparameterRef;
                if (bChanged) { NotifyPropertyChangedStarted("FremdwasserparameterRef"); }
                var id = m_Fremdwasserparameter;
                SetReference<FremdwasserParameterDO>(ref m_FremdwasserparameterRef, ref m_Fremdwasserparameter, value);
                ruleEinzeleinleiterFremdwasserparameterRef.IsValid(this);
                if (bChanged)
                {
                    SetModified();
                    NotifyPropertyChanged(nameof(FremdwasserparameterRef));
                    NotifyPropertyChangedFinished("FremdwasserparameterRef");
                    if (id != m_Fremdwasserparameter)
                    {
                        NotifyPropertyChanged("Fremdwasserparameter");
                    }
                    
                }
            }
        }
        

        private FremdwasserParameterDO m_FremdwasserparameterRef;
        
        /// <summary>
        /// Optional reference: a warning when the parameter set name does not resolve.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiterFremdwasserparameterRef = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiterFremdwasserparameterRef.Validate<FremdwasserParameterDO>(entity, entity.m_FremdwasserparameterRef), new CheckElement[]{new CheckReference{ Typ = ValidationType.Warning, Reference = "Fremdwasserparameter", Optional = true, Category = "",ErrorNumber = ""}}, "ruleEinzeleinleiterFremdwasserparameterRef".GetHashCode(), "Fremdwasserparameter");

        /// <summary>
        /// Both result and model output are enabled for this class; results go to the table named
        /// below.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Einzeleinleiter"; }
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Fills the result command's parameters from the current values. Each reference column
        /// gets the Id of the linked object, or DBNull when there is none, while the name columns
        /// keep the entered text. The Geometry is stored as a BLOB.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null) { command.Parameters["@StrasseRef"].Value = StrasseRef.Id; } else { command.Parameters["@StrasseRef"].Value = DBNull.Value; }
            command.Parameters["@ZuordnungGesperrt"].Value = ZuordnungGesperrt;
            command.Parameters["@ZuordnUnabhEZG"].Value = ZuordnUnabhEZG;
            command.Parameters["@Rohr"].Value = Rohr;
            if (RohrRef != null) { command.Parameters["@RohrRef"].Value = RohrRef.Id; } else { command.Parameters["@RohrRef"].Value = DBNull.Value; }
            command.Parameters["@Abwasserart"].Value = Abwasserart;
            command.Parameters["@Frischwasserverbrauch"].Value = Frischwasserverbrauch;
            command.Parameters["@Abrechnungszeitraum"].Value = Abrechnungszeitraum;
            command.Parameters["@Abzug"].Value = Abzug;
            command.Parameters["@Zufluss"].Value = Zufluss;
            command.Parameters["@Einwohner"].Value = Einwohner;
            command.Parameters["@Wasserverbrauch"].Value = Wasserverbrauch;
            command.Parameters["@Herkunft"].Value = Herkunft;
            command.Parameters["@Stundenmittel"].Value = Stundenmittel;
            command.Parameters["@Fremdwasserzuschlag"].Value = Fremdwasserzuschlag;
            command.Parameters["@Faktor"].Value = Faktor;
            command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
            command.Parameters["@Teileinzugsgebiet"].Value = Teileinzugsgebiet;
            if (TeileinzugsgebietRef != null) { command.Parameters["@TeileinzugsgebietRef"].Value = TeileinzugsgebietRef.Id; } else { command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value; }
            command.Parameters["@Hausnummer"].Value = Hausnummer;
            command.Parameters["@Zeitmuster"].Value = Zeitmuster;
            if (ZeitmusterRef != null) { command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id; } else { command.Parameters["@ZeitmusterRef"].Value = DBNull.Value; }
            command.Parameters["@ZuflussModell"].Value = ZuflussModell;
            command.Parameters["@ZuflussDirekt"].Value = ZuflussDirekt;
            command.Parameters["@Messdaten"].Value = Messdaten;
            if (MessdatenRef != null) { command.Parameters["@MessdatenRef"].Value = MessdatenRef.Id; } else { command.Parameters["@MessdatenRef"].Value = DBNull.Value; }
            command.Parameters["@ZuflussObererSchacht"].Value = ZuflussObererSchacht;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Fremdwasserparameter"].Value = Fremdwasserparameter;
            if (FremdwasserparameterRef != null) { command.Parameters["@FremdwasserparameterRef"].Value = FremdwasserparameterRef.Id; } else { command.Parameters["@FremdwasserparameterRef"].Value = DBNull.Value; }
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Present only in commands that identify the row by its previous Id, so this is
            // skipped for commands without that parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Same mapping as ExecuteDbCommandResult, plus the colour columns Color, ColorIndex and
        /// ColorLayerName that only the model table has.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null) { command.Parameters["@StrasseRef"].Value = StrasseRef.Id; } else { command.Parameters["@StrasseRef"].Value = DBNull.Value; }
            command.Parameters["@ZuordnungGesperrt"].Value = ZuordnungGesperrt;
            command.Parameters["@ZuordnUnabhEZG"].Value = ZuordnUnabhEZG;
            command.Parameters["@Rohr"].Value = Rohr;
            if (RohrRef != null) { command.Parameters["@RohrRef"].Value = RohrRef.Id; } else { command.Parameters["@RohrRef"].Value = DBNull.Value; }
            command.Parameters["@Abwasserart"].Value = Abwasserart;
            command.Parameters["@Frischwasserverbrauch"].Value = Frischwasserverbrauch;
            command.Parameters["@Abrechnungszeitraum"].Value = Abrechnungszeitraum;
            command.Parameters["@Abzug"].Value = Abzug;
            command.Parameters["@Zufluss"].Value = Zufluss;
            command.Parameters["@Einwohner"].Value = Einwohner;
            command.Parameters["@Wasserverbrauch"].Value = Wasserverbrauch;
            command.Parameters["@Herkunft"].Value = Herkunft;
            command.Parameters["@Stundenmittel"].Value = Stundenmittel;
            command.Parameters["@Fremdwasserzuschlag"].Value = Fremdwasserzuschlag;
            command.Parameters["@Faktor"].Value = Faktor;
            command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
            command.Parameters["@Teileinzugsgebiet"].Value = Teileinzugsgebiet;
            if (TeileinzugsgebietRef != null) { command.Parameters["@TeileinzugsgebietRef"].Value = TeileinzugsgebietRef.Id; } else { command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value; }
            command.Parameters["@Hausnummer"].Value = Hausnummer;
            command.Parameters["@Zeitmuster"].Value = Zeitmuster;
            if (ZeitmusterRef != null) { command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id; } else { command.Parameters["@ZeitmusterRef"].Value = DBNull.Value; }
            command.Parameters["@ZuflussModell"].Value = ZuflussModell;
            command.Parameters["@ZuflussDirekt"].Value = ZuflussDirekt;
            command.Parameters["@Messdaten"].Value = Messdaten;
            if (MessdatenRef != null) { command.Parameters["@MessdatenRef"].Value = MessdatenRef.Id; } else { command.Parameters["@MessdatenRef"].Value = DBNull.Value; }
            command.Parameters["@ZuflussObererSchacht"].Value = ZuflussObererSchacht;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Fremdwasserparameter"].Value = Fremdwasserparameter;
            if (FremdwasserparameterRef != null) { command.Parameters["@FremdwasserparameterRef"].Value = FremdwasserparameterRef.Id; } else { command.Parameters["@FremdwasserparameterRef"].Value = DBNull.Value; }
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            command.ExecuteNonQuery();
        }

        protected override void Copy2Old()
        {
            // Saves every persisted value into its Old field as a snapshot.
            // InternalPropertyChanged uses m_RohrOld to find the previous pipe.
            m_StrasseOld = m_Strasse;
            m_ZuordnungGesperrtOld = m_ZuordnungGesperrt;
            m_ZuordnUnabhEZGOld = m_ZuordnUnabhEZG;
            m_RohrOld = m_Rohr;
            m_AbwasserartOld = m_Abwasserart;
            m_FrischwasserverbrauchOld = m_Frischwasserverbrauch;
            m_AbrechnungszeitraumOld = m_Abrechnungszeitraum;
            m_AbzugOld = m_Abzug;
            m_ZuflussOld = m_Zufluss;
            m_EinwohnerOld = m_Einwohner;
            m_WasserverbrauchOld = m_Wasserverbrauch;
            m_HerkunftOld = m_Herkunft;
            m_StundenmittelOld = m_Stundenmittel;
            m_FremdwasserzuschlagOld = m_Fremdwasserzuschlag;
            m_FaktorOld = m_Faktor;
            m_GesamtflaecheOld = m_Gesamtflaeche;
            m_TeileinzugsgebietOld = m_Teileinzugsgebiet;
            m_HausnummerOld = m_Hausnummer;
            m_ZeitmusterOld = m_Zeitmuster;
            m_ZuflussModellOld = m_ZuflussModell;
            m_ZuflussDirektOld = m_ZuflussDirekt;
            m_MessdatenOld = m_Messdaten;
            m_ZuflussObererSchachtOld = m_ZuflussObererSchacht;
            m_GeometryOld = m_Geometry;
            m_FremdwasserparameterOld = m_Fremdwasserparameter;
            m_PlanungsstatusOld = Planungsstatus;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = Kommentar;
        }
        
        protected override void CopyFromOld()
        {
            // Restores the snapshot through the property setters, so rounding, reference lookup,
            // validation and notifications all run as for a normal edit.
            Strasse = m_StrasseOld;
            ZuordnungGesperrt = m_ZuordnungGesperrtOld;
            ZuordnUnabhEZG = m_ZuordnUnabhEZGOld;
            Rohr = m_RohrOld;
            Abwasserart = m_AbwasserartOld;
            Frischwasserverbrauch = m_FrischwasserverbrauchOld;
            Abrechnungszeitraum = m_AbrechnungszeitraumOld;
            Abzug = m_AbzugOld;
            Zufluss = m_ZuflussOld;
            Einwohner = m_EinwohnerOld;
            Wasserverbrauch = m_WasserverbrauchOld;
            Herkunft = m_HerkunftOld;
            Stundenmittel = m_StundenmittelOld;
            Fremdwasserzuschlag = m_FremdwasserzuschlagOld;
            Faktor = m_FaktorOld;
            Gesamtflaeche = m_GesamtflaecheOld;
            Teileinzugsgebiet = m_TeileinzugsgebietOld;
            Hausnummer = m_HausnummerOld;
            Zeitmuster = m_ZeitmusterOld;
            ZuflussModell = m_ZuflussModellOld;
            ZuflussDirekt = m_ZuflussDirektOld;
            Messdaten = m_MessdatenOld;
            ZuflussObererSchacht = m_ZuflussObererSchachtOld;
            Geometry = m_GeometryOld;
            Fremdwasserparameter = m_FremdwasserparameterOld;
            Planungsstatus = m_PlanungsstatusOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // The attribute type decides the target: result output fills the result parameters,
            // anything else the model parameters.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        public override bool Validate()
        {
            // Uses &= rather than &&, so every rule runs and records its result even after an
            // earlier one has failed. The reference rules are not in this list; CheckReferences
            // runs them.
            bool valid = base.Validate();
            valid &= ruleEinzeleinleiterStrasse.IsValid(this);
            valid &= ruleEinzeleinleiterRohr.IsValid(this);
            valid &= ruleEinzeleinleiterAbwasserart.IsValid(this);
            valid &= ruleEinzeleinleiterFrischwasserverbrauch.IsValid(this);
            valid &= ruleEinzeleinleiterAbrechnungszeitraum.IsValid(this);
            valid &= ruleEinzeleinleiterAbzug.IsValid(this);
            valid &= ruleEinzeleinleiterZufluss.IsValid(this);
            valid &= ruleEinzeleinleiterEinwohner.IsValid(this);
            valid &= ruleEinzeleinleiterWasserverbrauch.IsValid(this);
            valid &= ruleEinzeleinleiterHerkunft.IsValid(this);
            valid &= ruleEinzeleinleiterStundenmittel.IsValid(this);
            valid &= ruleEinzeleinleiterFremdwasserzuschlag.IsValid(this);
            valid &= ruleEinzeleinleiterFaktor.IsValid(this);
            valid &= ruleEinzeleinleiterGesamtflaeche.IsValid(this);
            valid &= ruleEinzeleinleiterZuflussDirekt.IsValid(this);
            valid &= ruleEinzeleinleiterMessdaten.IsValid(this);
            valid &= ruleEinzeleinleiter.IsValid(this);
            return valid;
        }

        public override bool ValidateClass()
        {
            // Class-level check only: unique name and the measured-data warning.
            bool valid = base.ValidateClass();
            valid &= ruleEinzeleinleiter.IsValid(this);
            return valid;
        }

        public override void CheckReferences()
        {
            // Resolves each name again into its reference object and runs the matching reference
            // rule, for example after all objects have been loaded.
            base.CheckReferences();
            SetReferenceName<StrasseDO>(ref m_StrasseRef, m_Strasse);
            ruleEinzeleinleiterStrasseRef.IsValid(this);
            SetReferenceName<RohrDO>(ref m_RohrRef, m_Rohr);
            ruleEinzeleinleiterRohrRef.IsValid(this);
            SetReferenceName<TeileinzugsgebietDO>(ref m_TeileinzugsgebietRef, m_Teileinzugsgebiet);
            ruleEinzeleinleiterTeileinzugsgebietRef.IsValid(this);
            SetReferenceName<ZeitmusterDO>(ref m_ZeitmusterRef, m_Zeitmuster);
            ruleEinzeleinleiterZeitmusterRef.IsValid(this);
            SetReferenceName<MessdatenDO>(ref m_MessdatenRef, m_Messdaten);
            ruleEinzeleinleiterMessdatenRef.IsValid(this);
            SetReferenceName<FremdwasserParameterDO>(ref m_FremdwasserparameterRef, m_Fremdwasserparameter);
            ruleEinzeleinleiterFremdwasserparameterRef.IsValid(this);
        }

        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // Returns false for anything that is not an EinzeleinleiterHec. Otherwise values are
            // copied through the setters, so rounding and validation run as for normal edits. The
            // HEC object carries no inflow, model inflow or area; those keep their values here.
            var hec = itwhhec as EinzeleinleiterHec;
            if (hec == null)
            {
                return false;
            }

            Strasse = hec.Strasse;
            Rohr = hec.Rohr;
            Abwasserart = hec.Abwasserart;
            Frischwasserverbrauch = hec.Frischwasserverbrauch;
            Abrechnungszeitraum = hec.Abrechnungszeitraum;
            Abzug = hec.Abzug;
            Einwohner = hec.Einwohner;
            Wasserverbrauch = hec.Wasserverbrauch;
            Herkunft = hec.Herkunft;
            Stundenmittel = hec.Stundenmittel;
            Fremdwasserzuschlag = hec.Fremdwasserzuschlag;
            Faktor = hec.Faktor;
            Teileinzugsgebiet = hec.Teileinzugsgebiet;
            Hausnummer = hec.Hausnummer;
            ZuflussDirekt = hec.ZuflussDirekt;
            Messdaten = hec.Messdaten;
            ZuflussObererSchacht = hec.ZuflussObererSchacht;
            Planungsstatus = hec.Planungsstatus;
            Name = hec.Name;
            Id = hec.Id;
            Kommentar = hec.Kommentar;
            LastModified = hec.LastModified;

            // This class always implements IPunctualGeometry, so the coordinates are copied
            // whenever the HEC object carries point coordinates. The line and polygon branches
            // only run when it does not.
            IPunctualGeometry punctual = this;
            var punctualHec = itwhhec as IPunctualGeometryHec;
            var lineHec = itwhhec as ILineGeometryHec;
            var polygonHec = itwhhec as IMultiPolygonGeometryHec;
            if (punctual != null && punctualHec != null)
            {
                punctual.XKoordinate = punctualHec.XKoordinate;
                punctual.YKoordinate = punctualHec.YKoordinate;
            }
            else if (this is ILineGeometry line && lineHec != null)
            {
                HECConverterLineGeometry.Set(line, lineHec);
            }
            else if (this is IMultiPolygonGeometry polygon && polygonHec != null)
            {
                HECConverterMultiPolygonGeometry.Set(polygon, polygonHec, false);
            }

            return true;
        }

        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Builds a HEC object from the same set of values that SetFromDataObjectHecGenerated
            // reads back, followed by the geometry.
            var hec = new EinzeleinleiterHec();
            hec.Strasse = Strasse;
            hec.Rohr = Rohr;
            hec.Abwasserart = Abwasserart;
            hec.Frischwasserverbrauch = Frischwasserverbrauch;
            hec.Abrechnungszeitraum = Abrechnungszeitraum;
            hec.Abzug = Abzug;
            hec.Einwohner = Einwohner;
            hec.Wasserverbrauch = Wasserverbrauch;
            hec.Herkunft = Herkunft;
            hec.Stundenmittel = Stundenmittel;
            hec.Fremdwasserzuschlag = Fremdwasserzuschlag;
            hec.Faktor = Faktor;
            hec.Teileinzugsgebiet = Teileinzugsgebiet;
            hec.Hausnummer = Hausnummer;
            hec.ZuflussDirekt = ZuflussDirekt;
            hec.Messdaten = Messdaten;
            hec.ZuflussObererSchacht = ZuflussObererSchacht;
            hec.Planungsstatus = Planungsstatus;
            hec.Name = Name;
            hec.Id = Id;
            hec.Kommentar = Kommentar;
            hec.LastModified = LastModified;

            EvdaniaObjektDOHec result = hec;
            IPunctualGeometry punctual = this;
            var punctualHec = result as IPunctualGeometryHec;
            var lineHec = result as ILineGeometryHec;
            var polygonHec = result as IMultiPolygonGeometryHec;
            // The coordinates go out as the rounded values from XKoordinate and YKoordinate, or as
            // null when the point has none.
            if (punctual != null && punctualHec != null)
            {
                punctualHec.XKoordinate = punctual.XKoordinate;
                punctualHec.YKoordinate = punctual.YKoordinate;
            }
            else if (this is ILineGeometry line && lineHec != null)
            {
                HECConverterLineGeometry.Get(line, lineHec);
            }
            else if (this is IMultiPolygonGeometry polygon && polygonHec != null)
            {
                HECConverterMultiPolygonGeometry.Get(polygon, polygonHec);
            }

            return result;
        }

        #endregion Eigenschaften

        /// <summary>
        /// Class rule: the name must be unique (error), and CheckMessdaten warns when the measured
        /// origin has no series.
        /// </summary>
        public static ValidationRule<EinzeleinleiterDO> ruleEinzeleinleiter = new ValidationRule<EinzeleinleiterDO>(entity => ruleEinzeleinleiter.Validate<string>(entity, entity.Name), new CheckElement[] { new CheckUnique<EinzeleinleiterDO>{Typ = ValidationType.Error}, new CheckCondition<EinzeleinleiterDO> { Condition = (EinzeleinleiterDO Me) => { return Me.CheckMessdaten(); }, Message = EvdaniaObjektDO.GetResourceString("EinzeleinleiterDO_CV_ConditionClassValidator1"), Typ = ValidationType.Warning } }, "ruleEinzeleinleiter".GetHashCode(), "");

        /// <summary>
        /// Static and writable, so a change affects every instance through GipsNo.
        /// </summary>
        public static short GIPSNO = 15;
        /// <summary>
        /// Prefix the framework uses for names of newly created dischargers.
        /// </summary>
        public static string NewNamePrefix = "EEL";

        public override short GipsNo => GIPSNO;
        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }

        /// <summary>
        /// Exposes the inherited Objektart through the GIS interface.
        /// </summary>
        string IGeometrieObjekt.Objektart => this.Objektart;
    }
}
