/*
 * Derives flow-time parameters for surfaces, either from each surface alone or, in the Haltung
 * mode, from totals pooled over all surfaces of the same RohrDO. Calculate first builds the
 * working list and clamps each Neigungsklasse into eins..fuenf. It then runs
 * CalculateAbflussParamKonzentration per surface while the system's error criterion is forced on.
 * Under the Aubach method a surface gets flow times from a lookup table. Otherwise a rectangle
 * derived from the area and the X/Y ratio feeds one of two Schwerpunktlaufzeit formulas, chosen by
 * parameter set type, and the result is split over three stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    public class AbflusskonzParameterEmpirischAssistent
    {
        private readonly EvdaniaSystem m_extranSystem;
        /// <summary>
        /// Rebuilt by each Calculate. In the Haltung mode it is a fresh list of the pipes'
        /// surfaces; otherwise it is the caller's list itself, so clamping and results land on the
        /// caller's objects.
        /// </summary>
        private List<FlaecheDO> m_flaechen;
        private readonly List<FlaecheDO> m_flaechenOrig;
        private readonly List<RohrDO> m_haltungen;

        /// <summary>
        /// Filled only in the Haltung mode by Calculate. The per-surface calculation and
        /// CalcQuergefaelle read it in that mode, so they rely on Calculate having run first.
        /// </summary>
        private Dictionary<RohrDO, Haltungsflaeche> m_haltungsflaechen;
        private Dictionary<FlaecheDO, RohrDO> m_flaechenHaltungen;

        /// <summary>
        /// GeometrieX and GeometrieY set the ratio fZ = Y / X of the assumed rectangle. Only the
        /// width depends on it, because the length always comes out as the square root of area ×
        /// 10000. The defaults give a square.
        /// </summary>
        public double GeometrieX { get; set; } = 1;

        public double GeometrieY { get; set; } = 1;

        /// <summary>
        /// Read only by the Aubach method, which stores a null value as 0.
        /// </summary>
        public double? FliesszeitKanal { get; set; }

        public EBerechnungSpeicherkonstante BerechnungSpeicherkonstante { get; set; } = EBerechnungSpeicherkonstante.Empirisch;

        public bool HaltungsFlaechenAnsatz { get; set; }

        public AbflusskonzParameterEmpirischAssistent(EvdaniaSystem extranSystem, List<FlaecheDO> flaechen, List<RohrDO> haltungen)
        {
            m_extranSystem = extranSystem;
            m_flaechenOrig = flaechen;
            m_haltungen = haltungen;
        }

        /// <summary>
        /// Returns how many surfaces finished without a caught exception, including surfaces
        /// skipped for a tiny area. NotSupportedException and any other uncaught exception leave
        /// the loop, but the finally block still restores the criterion.
        /// </summary>
        public int Calculate()
        {
            if (HaltungsFlaechenAnsatz)
            {
                m_haltungsflaechen = new Dictionary<RohrDO, Haltungsflaeche>();
                m_flaechenHaltungen = new Dictionary<FlaecheDO, RohrDO>();
                m_flaechen = new List<FlaecheDO>();

                foreach (var haltung in m_haltungen)
                {
                    var haltungsflaechen = haltung.GetListOf<FlaecheDO>().Cast<FlaecheDO>().ToList();
                    // A surface may belong to only one pipe here. A second Add for the same
                    // surface throws ArgumentException out of Calculate.
                    haltungsflaechen.ForEach(fl => m_flaechenHaltungen.Add(fl, haltung));
                    CorrectNeigungsKlasse(haltungsflaechen);

                    if ((!m_haltungsflaechen.ContainsKey(haltung)))
                    {
                        m_haltungsflaechen.Add(haltung, new Haltungsflaeche(haltung, haltungsflaechen));
                    }

                    m_flaechen.AddRange(haltungsflaechen);
                }
            }
            else
            {
                m_flaechen = m_flaechenOrig;
                CorrectNeigungsKlasse(m_flaechen);
            }

            var anzahlBerechnung = 0;

            // The error criterion is forced to true for the loop and put back afterwards, also
            // when a non-caught exception leaves the loop.
            var fehlerkriteriumFlaecheAbflussvorgang =
                (m_extranSystem as ExtranSystem).Fehlerkriterien.FlaechenOhneAbflussParameter;
            (m_extranSystem as ExtranSystem).Fehlerkriterien.FlaechenOhneAbflussParameter = true;
            try
            {
            foreach (var flaeche in m_flaechen)
            {
                try
                {
                    CalculateAbflussParamKonzentration(flaeche);
                    anzahlBerechnung++;
                }
                catch (FlaecheAbflussParameterMissedException)
                {
                    // Fehlerkriterium_FlaecheOhneAbflussparameter false
                    // -> keine Berechung   
                }
                catch (HaltungsflaechenAnsatzNichtAnwendbarException)
                {
                    // Flaeche besitzt keine Haltung
                    // -> Haltungsflaechenansatz nicht anwendbar
                }
            }
            }
            finally
            {
            (m_extranSystem as ExtranSystem).Fehlerkriterien.FlaechenOhneAbflussParameter =
                fehlerkriteriumFlaecheAbflussvorgang;
            }

            return anzahlBerechnung;
        }

        /// <summary>
        /// Clamps in place so that the later table lookups, which use the class's integer value,
        /// stay within their rows.
        /// </summary>
        private void CorrectNeigungsKlasse(List<FlaecheDO> listFlaechen)
        {
            foreach (var fl in listFlaechen)
            {
                if (fl.Neigungsklasse < ENeigungsklasse.eins)
                    fl.Neigungsklasse = ENeigungsklasse.eins;
                else if (fl.Neigungsklasse > ENeigungsklasse.fuenf)
                    fl.Neigungsklasse = ENeigungsklasse.fuenf;
            }
        }

        private void CalculateAbflussParamKonzentration(FlaecheDO flaeche)
        {
            // A failed check throws; Calculate catches it and skips the surface without counting
            // it.
            var checkOK = flaeche.CheckAbflussparameter();
            if (!checkOK)
            {
                throw new FlaecheAbflussParameterMissedException();
            }

            if (BerechnungSpeicherkonstante == EBerechnungSpeicherkonstante.Aubach)
            {
                if (HaltungsFlaechenAnsatz)
                {
                    // This exception is not caught by Calculate, so the Aubach method cannot be
                    // combined with the Haltung mode.
                    throw new NotSupportedException();
                }
                else
                {
                    flaeche.LaengsteFliesszeitKanal = FliesszeitKanal ?? 0.0;

                    // The row index is the class's integer value minus one. Column 0 serves a
                    // Befestigt parameter set and column 1 any other type. Example: class value 3
                    // on a non-Befestigt set reads [2,1] = 5.
                    int[,] laufzeitKlassen =

                    {
                        {5, 10},
                        {4, 7},
                        {3, 5},
                        {2, 4},
                        {1, 3}
                    };

                    var iTyp = 0;

                    switch (flaeche.ParametersatzRef.Typ)
                    {
                        case ETypFlaechenArt.Befestigt:
                            iTyp = 0;
                            break;
                        default:
                            iTyp = 1;
                            break;
                    }

                    flaeche.FliesszeitOberflaeche =
                        laufzeitKlassen[(int) flaeche.Neigungsklasse - 1, iTyp];
                }
            }
            else
            {
                var groesse = 0.0;

				if (!HaltungsFlaechenAnsatz)
				{
					groesse = flaeche.Groesse;
				}
				else
				{
					// In the Haltung mode the size is the pooled paved or unpaved total of the
					// surface's pipe, not the surface's own Groesse. A Typ that is neither leaves
					// the size at 0, so the method returns below.
					var haltung = m_flaechenHaltungen[flaeche];
					if (haltung == null)
						throw new HaltungsflaechenAnsatzNichtAnwendbarException();
					else
					{
						var haltungsflaeche = m_haltungsflaechen[haltung];
						if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
						{
							groesse = haltungsflaeche.FlaecheBefestigt;
						}
						else if (flaeche.Typ == ETypFlaechenArt2.Unbefestigt)
						{
							groesse = haltungsflaeche.FlaecheUnbefestigt;
						}
					}
				}

                // Returns before BerechnungSpeicherkonstante is set. Such a surface keeps its
                // previous values, yet Calculate still counts it.
                if ((groesse < 0.0001))
                {
                    return;
                }

                // These are fixed indices, so both formulas always read iE[2,3], which is 4 in
                // each table.
                var iCs = 2;
                var iCw = 3;
                var fZ = GeometrieY / GeometrieX;

                // Example: X = Y = 1 and groesse 1 give fZ 1, breite = √10000 = 100 and laenge
                // 100. With Y = 2 the width doubles to 200 while the length stays 100.
                var breite = fZ * Math.Sqrt(groesse * 10000);
                var laenge = breite / fZ;

                var schwerpunktlaufzeit = CalculateSchwerpunktlaufzeit(flaeche, iCs, iCw, breite, laenge, groesse);
                // Raises negative results, and the 0 the formulas return when laengsterWeg or
                // kWert is 0, to 0.01.
                schwerpunktlaufzeit = Math.Max(0.01, schwerpunktlaufzeit);

                SetSchwerpunktlaufzeit(flaeche, schwerpunktlaufzeit);
            }

            flaeche.BerechnungSpeicherkonstante = BerechnungSpeicherkonstante;
        }

        /// <summary>
        /// The formula is chosen by the parameter set's ETypFlaechenArt, not by the surface's own
        /// Typ used for the pooled areas. Any other type throws NotSupportedException out of
        /// Calculate.
        /// </summary>
        private double CalculateSchwerpunktlaufzeit(FlaecheDO flaeche, int iCs, int iCw, double breite, double laenge, double groesse)
        {
            var schwerpunktlaufzeit = 0.0;

            switch (flaeche.ParametersatzRef.Typ)
            {
                case ETypFlaechenArt.Befestigt:
                    schwerpunktlaufzeit = CalculateSchwerpunktlaufzeitUndurchlaessig(flaeche, iCs, iCw, breite, laenge,
                        groesse);
                    break;
                case ETypFlaechenArt.Unbefestigt:
                    var dQuergefaelle = CalcQuergefaelle(flaeche);
                    schwerpunktlaufzeit = CalcSchwerpunktlaufzeitDurchlaessig(flaeche, iCs, iCw, breite, laenge,
                        dQuergefaelle);
                    break;
                default:
                    throw new NotSupportedException();
            }

            return schwerpunktlaufzeit;
        }

        private static double CalculateSchwerpunktlaufzeitUndurchlaessig(FlaecheDO flaeche, int iCs, int iCw, double breite, double laenge, double groesse)
        {
            int[,] iE =
            {
                {0, 0, 0, 0, 0, 0},
                {0, 4, 2, 3, 4, 2},
                {0, 8, 3, 4, 5, 4},
                {0, 12, 4, 5, 6, 6},
                {0, 8, 2, 4, 6, 4}
            };

            var iE0 = iE[iCs, iCw];

            // Worked example: breite = laenge = 100, groesse 1 and iE0 4 give √(50² + 25²) ≈
            // 55.90. Then fTod = 11 + 0.87·ln 1 − 3·(100/55.90) ≈ 5.63.
            var laengsterWeg = Math.Sqrt(Math.Pow((laenge / 2), 2) + Math.Pow((iE0 * breite / 16), 2));
            var fTod = 0.0;

            if ((laengsterWeg > 0))
            {
                // Any groesse that reaches this line is at least 0.0001, so the logarithm is
                // finite. It is negative for sizes below 1 and lowers the time.
                fTod = 11 + 0.87 * Math.Log(groesse) - 3 * (laenge / laengsterWeg);
            }

            return fTod;
        }

        private static double CalcSchwerpunktlaufzeitDurchlaessig(FlaecheDO flaeche, int iCs, int iCw, double breite, double laenge, double dQuergefaelle)
        {
            int[,] iE =

            {
                {0, 0, 0, 0, 0, 0},
                {0, 12, 6, 5, 4, 5},
                {0, 8, 5, 4, 2, 4},
                {0, 4, 4, 2, 2, 3},
                {0, 8, 5, 4, 3, 4}
            };

            var iE0 = iE[iCs, iCw];
            var dAt = 4;
            var dAd = 0.6;

            var laengsterWeg = Math.Sqrt(Math.Pow((laenge / 2), 2) + Math.Pow((iE0 * breite / 16), 2));
            var fTod = 0.0;
            const double Factor = 2.3;

            // A slope of 0 makes kWert 0, so the division is skipped and the result stays 0.
            var kWert = Math.Pow(dQuergefaelle / 100, 0.38) * Math.Pow(dAt, 0.605) * Math.Pow(dAd, 0.388);

            if ((kWert != 0))
            {
                fTod = Factor + 0.4 * Math.Pow(laengsterWeg, 0.593) / kWert;
            }

            return fTod;
        }

        private double CalcQuergefaelle(FlaecheDO flaeche)
        {
            double[] neigungsklassen =

            {
                0,
                0.5,
                2.5,
                7,
                12,
                20
            };

            var dQuergefaelle = 0.0;

            if (!HaltungsFlaechenAnsatz)
            {
                // The slope is read from the table by the class's integer value; for example,
                // value 2 gives 2.5.
                dQuergefaelle = neigungsklassen[(int) flaeche.Neigungsklasse];

            }
            else
            {
                var haltung = flaeche.HaltungRef;
                if ((haltung == null))
                    throw new HaltungsflaechenAnsatzNichtAnwendbarException();

                // Computes an area-weighted mean over classes 1..5 of the pipe's surfaces with the
                // same Typ. Example: 2 units in class 2 (2.5) and 1 unit in class 4 (12) give (5 +
                // 12) / 3 ≈ 5.67.
                var haltungsflaeche = m_haltungsflaechen[haltung];
                var groesse = 0.0;
                for (var i = 1; i <= 5; i++)
                {
                    var neigungsklasse = (ENeigungsklasse) i;
                    var flaecheNachNeigungsklasse =
                        haltungsflaeche.GetFlaecheNachNeigungsklasse(neigungsklasse, flaeche.Typ);
                    groesse += flaecheNachNeigungsklasse;
                    dQuergefaelle += flaecheNachNeigungsklasse * neigungsklassen[(int) neigungsklasse];
                }
                dQuergefaelle = dQuergefaelle / groesse;
            }

            return dQuergefaelle;
        }

        /// <summary>
        /// The time is split over three stores, and each store constant is rounded to three
        /// decimals. For example, 5.633 gives 1.878.
        /// </summary>
        private static void SetSchwerpunktlaufzeit(FlaecheDO flaeche, double schwerpunktlaufzeit)
        {
            const int iNRegen = 3;
            flaeche.AnzahlSpeicher = iNRegen;
            flaeche.Speicherkonstante = Math.Round(schwerpunktlaufzeit / flaeche.AnzahlSpeicher, 3);
            flaeche.Schwerpunktlaufzeit = schwerpunktlaufzeit;
        }

        /// <summary>
        /// Sums paved and unpaved Groesse for one pipe, both overall and per Neigungsklasse.
        /// Surfaces of any other Typ are left out of every total.
        /// </summary>
        private class Haltungsflaeche
        {
            private readonly List<FlaecheDO> m_flaechen;

            private readonly Dictionary<ENeigungsklasse, double> m_flaecheNachNeigungsklasseBefestigt;
            private readonly Dictionary<ENeigungsklasse, double> m_flaecheNachNeigungsklasseUnbefestigt;

            public Haltungsflaeche(RohrDO haltung, List<FlaecheDO> lstFlaechen)
            {
                m_flaechen = lstFlaechen;
                m_flaecheNachNeigungsklasseBefestigt = new Dictionary<ENeigungsklasse, double>();
                m_flaecheNachNeigungsklasseUnbefestigt = new Dictionary<ENeigungsklasse, double>();

                FlaecheBefestigt = 0.0;
                FlaecheUnbefestigt = 0.0;

                foreach (var flaeche in m_flaechen)
                {
                    if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                    {
                        FlaecheBefestigt += flaeche.Groesse;

                        if ((m_flaecheNachNeigungsklasseBefestigt.ContainsKey(flaeche.Neigungsklasse)))
                        {
                            m_flaecheNachNeigungsklasseBefestigt[flaeche.Neigungsklasse] += flaeche.Groesse;
                        }
                        else
                        {
                            m_flaecheNachNeigungsklasseBefestigt[flaeche.Neigungsklasse] = flaeche.Groesse;
                        }
                    }
                    else if (flaeche.Typ == ETypFlaechenArt2.Unbefestigt)
                    {
                        FlaecheUnbefestigt += flaeche.Groesse;

                        if ((m_flaecheNachNeigungsklasseUnbefestigt.ContainsKey(flaeche.Neigungsklasse)))
                        {
                            m_flaecheNachNeigungsklasseUnbefestigt[flaeche.Neigungsklasse] += flaeche.Groesse;
                        }
                        else
                        {
                            m_flaecheNachNeigungsklasseUnbefestigt[flaeche.Neigungsklasse] = flaeche.Groesse;
                        }
                    }
                }
            }

            public double FlaecheBefestigt { get; private set; }

            public double FlaecheUnbefestigt { get; private set; }

            /// <summary>
            /// Returns 0 for a class or type with no recorded area.
            /// </summary>
            public double GetFlaecheNachNeigungsklasse(ENeigungsklasse neigungsklasse, ETypFlaechenArt2 typ)
            {
                if (typ == ETypFlaechenArt2.Befestigt)
                {
                    if (m_flaecheNachNeigungsklasseBefestigt.ContainsKey(neigungsklasse))
                        return m_flaecheNachNeigungsklasseBefestigt[neigungsklasse];
                }
                else if (typ == ETypFlaechenArt2.Unbefestigt)
                {
                    if (m_flaecheNachNeigungsklasseUnbefestigt.ContainsKey(neigungsklasse))
                        return m_flaecheNachNeigungsklasseUnbefestigt[neigungsklasse];
                }

                return 0;
            }
        }
    }
}
