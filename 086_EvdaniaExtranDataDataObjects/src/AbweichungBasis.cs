/*
 * Compares a curve of simulated points, collected with AddWert, against the measurement series
 * held by a MessdatenDO, and keeps the resulting quality figures as change-notifying properties.
 * BerechneNashSutcliffe hands the whole curve to Messdaten and then copies R2, Ausfallzeit and,
 * for an AbweichungKante, the volume figures back from it. BerechneDYMax compares the peaks of
 * both series within a time window. Both calculations read the same curve, so all points should be
 * added before either is called, and ClearGanglinie empties it for a new run. Derived classes
 * decide how the results reach the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Resources;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.IO.Logger;
using Evdania.Extran.Data.DataObjects.Properties;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    public abstract class AbweichungBasis : DatabaseEntity
    {
        #region Abbruchkriterien

        /// <summary>
        /// Offset subtracted from both peaks in BerechneDYMax before the relative difference is
        /// taken; it is zero unless a derived constructor passes a value.
        /// </summary>
        private readonly double _baselevel;

        #region Variablen

        protected string m_Name;
        protected double m_NashSutcliffe;
        protected double m_R2;
        protected double m_Ausfallzeit;
        protected double m_DYMax;
        protected double m_DYMaxOld;
        #endregion

        /// <summary>
        /// Source of the measured series and of the figures copied by BerechneNashSutcliffe. It
        /// stays null after the parameterless constructor, and BerechneDYMax then returns without
        /// doing anything.
        /// </summary>
        public MessdatenDO Messdaten { get; }

        #endregion

        #region Konstruktoren

        protected AbweichungBasis(MessdatenDO messdaten, double baselevel = 0.0)
        {
            Messdaten = messdaten;
            _baselevel = baselevel;
        }

        /// <summary>
        /// Leaves Messdaten null and the base level at zero.
        /// </summary>
        protected AbweichungBasis()
        {
            _baselevel = 0.0f;
        }

        #endregion

        #region Datenzugriff

        /// <summary>
        /// After this call ganglinie is empty, and new points can be added again with AddWert.
        /// </summary>
        public void ClearGanglinie()
        {
            ganglinie.Clear();
        }
        /// <summary>
        /// Points are appended in call order, without sorting or any check for duplicate
        /// timestamps. GetMax only looks at the values inside its window, so the order of the
        /// points does not affect DYMax.
        /// </summary>
        public void AddWert(DateTime zeitpunkt, double wert)
        {
            ganglinie.Add(new KeyValuePair<DateTime, double>(zeitpunkt, wert));
        }
        #endregion

        #region Berechnung

        /// <summary>
        /// The simulated curve read by both calculations below; it is private to this instance and
        /// is changed only through AddWert and ClearGanglinie.
        /// </summary>
        private List<KeyValuePair<DateTime, double>> ganglinie = new List<KeyValuePair<DateTime, double>>();

        public void BerechneNashSutcliffe(DateTime von, DateTime bis)
        {
            // The value is whatever Messdaten.BerechneAbweichung returns for this curve and
            // window.
            NashSutcliffe = Messdaten.BerechneAbweichung(von, bis, ganglinie);
            // The volume figures, R2 and Ausfallzeit are read from Messdaten after
            // BerechneAbweichung returns; keep this order if those Messdaten values depend on that
            // call.
            if (this is AbweichungKante k)
            {
                k.VolumendifferenzCbm = Messdaten.Volumendifferenz;
                k.Volumendifferenz = Messdaten.Volumenfehler;
            }
            R2 = Messdaten.R2;
            Ausfallzeit = Messdaten.Ausfallzeit;
        }

        public void BerechneDYMax(DateTime von, DateTime bis)
        {
            // Without measurement data the method returns and DYMax keeps its previous value.
            if (Messdaten == null)
            {
                return;
            }
            try
            {
                // Messdaten is prepared for the window before MessdatenVorhanden and AktuelleListe
                // are read below.
                Messdaten.PrepareMessdatenSimulation(von, bis);
                if (!Messdaten.MessdatenVorhanden())
                {
                    // Negative infinity is the marker for "no result", the same value that GetMax
                    // uses for an empty window.
                    DYMax = double.NegativeInfinity;
                    return;
                }

                double maxGanglinie = GetMax(ganglinie, von, bis);
                double maxMesswerte = GetMax(Messdaten.AktuelleListe, von, bis);
                // If either series has no point inside the window, no ratio is computed.
                if (double.IsNegativeInfinity(maxMesswerte) || double.IsNegativeInfinity(maxGanglinie))
                {
                    DYMax = double.NegativeInfinity;
                    return;
                }
                maxGanglinie -= _baselevel;
                maxMesswerte -= _baselevel;
                // Gives the percent deviation of the simulated peak from the measured peak, both
                // taken above the base level. Example: base 2, simulated peak 5 and measured peak
                // 4 become 3 and 2, so 100 * (3 - 2) / 2 = 50. When the measured peak equals the
                // base level, the division is skipped and only the simulated excess is scaled,
                // e.g. 100 * 3 = 300.
                DYMax = maxMesswerte == 0 ? 100 * maxGanglinie : 100 * (maxGanglinie - maxMesswerte) / maxMesswerte;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the log is the caller's only sign of
                // a failure.
                Log.Message("Could not calculate DYMax.");
                Log.Message(ex.ToString());
            }
        }

        private double GetMax(List<KeyValuePair<DateTime, double>> list, DateTime von, DateTime bis)
        {
            // Both ends of the window are inclusive. An empty match yields negative infinity
            // instead of the exception that Max throws on an empty sequence.
            return list.Where(kvp => kvp.Key >= von && kvp.Key <= bis).Select(kvp => kvp.Value).DefaultIfEmpty(double.NegativeInfinity).Max();
        }

        #endregion

        #region Öffentliche Methoden

        public override int GetHelpId()
        {
            return 0;
        }

        #region Properties

        [ResultOutput(30)]
        [Description("")]
        [EvdaniaMetaData(nameof(Resources.AbweichungBasis_Name), -1, false, true, false, false, false, 30, true)]
        public string Name
        {
            get { return m_Name; }
            // Only a differing value marks the entity modified and raises the started, changed and
            // finished notifications, in that order; assigning an equal value does nothing. The
            // result properties below follow the same pattern.
            set
            {
                var change = false;
                if (value != m_Name)
                {
                    SetModified();
                    m_Name = value;
                    change = true;
                }
                if (change)
                {
                    NotifyPropertyChangedStarted(nameof(Name));
                }
                if (change)
                {
                    NotifyPropertyChanged(nameof(Name));
                    NotifyPropertyChangedFinished(nameof(Name));
                }
            }
        }

        [ResultOutput(typeof(double))]
        [Description("")]
        [EvdaniaMetaData(nameof(Resources.AbweichungBasis_NashSutcliffe))]
        public double NashSutcliffe
        {
            get { return m_NashSutcliffe; }
            // NaN never equals itself, so assigning NaN to a double property counts as a change
            // every time, while repeated negative infinity does not.
            set
            {
                var change = false;
                if (value != m_NashSutcliffe)
                {
                    SetModified();
                    m_NashSutcliffe = value;
                    change = true;
                }
                if (change)
                {
                    NotifyPropertyChangedStarted(nameof(NashSutcliffe));
                }
                if (change)
                {
                    NotifyPropertyChanged(nameof(NashSutcliffe));
                    NotifyPropertyChangedFinished(nameof(NashSutcliffe));
                }
            }
        }
        [ResultOutput(typeof(double))]
        [Description("")]
        [EvdaniaMetaData(nameof(Resources.AbweichungBasis_R2))]
        public double R2
        {
            get { return m_R2; }
            set
            {
                var change = false;
                if (value != m_R2)
                {
                    SetModified();
                    m_R2 = value;
                    change = true;
                }
                if (change)
                {
                    NotifyPropertyChangedStarted(nameof(R2));
                }
                if (change)
                {
                    NotifyPropertyChanged(nameof(R2));
                    NotifyPropertyChangedFinished(nameof(R2));
                }
            }
        }
        [ResultOutput(typeof(double))]
        [Description("")]
        [Unit("Prozent", "%","")]
        [EvdaniaMetaData(nameof(Resources.AbweichungBasis_Ausfallzeit))]
        public double Ausfallzeit
        {
            get { return m_Ausfallzeit; }
            set
            {
                var change = false;
                if (value != m_Ausfallzeit)
                {
                    SetModified();
                    m_Ausfallzeit = value;
                    change = true;
                }
                if (change)
                {
                    NotifyPropertyChangedStarted(nameof(Ausfallzeit));
                }
                if (change)
                {
                    NotifyPropertyChanged(nameof(Ausfallzeit));
                    NotifyPropertyChangedFinished(nameof(Ausfallzeit));
                }
            }
        }

        /// <summary>
        /// Negative infinity here means that BerechneDYMax could not compare the peaks.
        /// </summary>
        [ResultOutput(typeof(double))]
        [Description("")]
        [DBModel(typeof(double))]
        [EvdaniaMetaData(nameof(Resources.AbweichungBasis_DYMax))]
        public double DYMax
        {
            get
            {
                return m_DYMax;
            }
            set
            {
                var change = false;
                if (value != m_DYMax)
                {
                    SetModified();
                    m_DYMax = value;
                    change = true;
                }
                if (change)
                {
                    NotifyPropertyChangedStarted(nameof(DYMax));
                }
                if (change)
                {
                    NotifyPropertyChanged(nameof(DYMax));
                    NotifyPropertyChangedFinished(nameof(DYMax));
                }
            }
        }

        #endregion
        #endregion

        #region DB Schnittstelle


        /// <summary>
        /// The base class writes no result or model rows and names no result table; the derived
        /// classes override these members.
        /// </summary>
        protected override bool ResultOutput => false;

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        protected override bool ModelOutput => false;

        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        protected override string ResultTable => string.Empty;

        #endregion
    }
}
