/*
 * Computes rainfall heights per duration step and inverts them to return periods, using several
 * KOSTRA variants. The first three classes work from the base arrays m_werte1a and m_werte100a.
 * They treat a height as U(D) + W(D)·ln T, so T = 1 gives the 1-year value and T = 100 gives the
 * 100-year value. Each class fits U and W per duration range and evaluates them for durations
 * m_iDeltaT, 2·m_iDeltaT, … into m_alHn in Create. CalculateWiederkehrzeit solves the same
 * relation for T. The 2020 variant instead hands the lookup to DauerstufenDictionary for a
 * KostraDO.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Expects six support values per array at 15, 60, 720, 1440, 2880 and 4320 min. Create must
    /// run U, W and Parameterausgleich in that order, because each step reads the arrays the step
    /// before filled. CalculateWiederkehrzeit reads the same arrays, so it is only meaningful after
    /// Create.
    /// </summary>
    internal sealed class RegenstatistikDWDKostra : Regenstatistik, IRegenstatistikDWDKostra
    {
        /// <summary>
        /// Scratch values of the last short or 60–720 min step in Create; nothing else reads them.
        /// </summary>
        private double m_fU;
        private double m_fW;

        /// <summary>
        /// Index k holds the support segment from duration k to duration k+1, so m_fUOben[k] equals
        /// m_fUUnten[k+1].
        /// </summary>
        private readonly double[] m_fUUnten = new double[5];
        private readonly double[] m_fUOben = new double[5];
        private readonly double[] m_fWUnten = new double[5];
        private readonly double[] m_fWOben = new double[5];

        /// <summary>
        /// Only index 0 (5–60 min) and index 1 (60–720 min) are written by Parameterausgleich.
        /// </summary>
        private readonly double[] m_fBu = new double[3];
        private readonly double[] m_fAu = new double[3];
        private readonly double[] m_fBw = new double[3];
        private readonly double[] m_fAw = new double[3];

        public RegenstatistikDWDKostra(long lRegendauer, double fT,
            int lDeltaT, double[] daWerte)
            : base(lRegendauer, fT, lDeltaT, daWerte) { }

        /// <summary>
        /// The local i and j are reset before the loop below, so these first values are never read.
        /// </summary>
        public override void Create()
        { 
            int i = 0;
            int j = m_iDeltaT;

            U(); // U im kurz und langzeitbereich

            W(); // W im kurz und langzeitbereich

            Parameterausgleich(); // Parameter
            // des Ausgleichs im kurz und langzeitbereich

            // Berechnung der Wiederkehrzeiten
            i = 0;
            j = m_iDeltaT;
            // Step i evaluates the duration j = (i+1)·m_iDeltaT minutes.
            while (i < m_iIntervalle)
            {
                // Math.Log of a non-positive j would give NaN or -Infinity, so such a j uses 0
                // instead.
                double fLnD = j > 0 ? Math.Log(j) : 0.0;
                double fLnT = Math.Log(m_fT);

                if (j >= 5 && j <= 60)
                { // kurzzeitbereich
                    m_fU = m_fAu[0] * j / (j + m_fBu[0]);
                    // W is multiplied by ln T here already, so the height is U + W with no further
                    // factor.
                    m_fW = Math.Exp(m_fAw[0] + m_fBw[0] * fLnD) * fLnT;
                    double dArg = m_fU + m_fW;
                    m_alHn[i] = dArg;
                }
                else if (j > 60 && j <= 720)
                { // 1. bereich langzeitbereich
                    double dArg = m_fAu[1] + m_fBu[1] * fLnD;
                    // An exponent of zero or below yields U = 0, not a value between 0 and 1.
                    m_fU = dArg > 0 ? Math.Exp(dArg) : 0.0;
                    dArg = m_fAw[1] + m_fBw[1] * fLnD;
                    m_fW = dArg > 0 ? Math.Exp(dArg) : 0.0;
                    // A non-positive return period gives a height of 0 for this step.
                    dArg = m_fT > 0 ? m_fU + m_fW * fLnT : 0.0;
                    m_alHn[i] = dArg;
                }
                else if (j > 720 && j <= 1440)
                { // schnittbereich 720-1440 min
                    // Straight-line interpolation between the heights at 720 and 1440 min; e.g. j
                    // = 1080 lies halfway and gets the mean of the two.
                    double dUUnten720 = m_fUUnten[2] + m_fWUnten[2] * fLnT;
                    double dUOben1440 = m_fUOben[2] + m_fWOben[2] * fLnT;
                    m_alHn[i] = ((j - 720) * (dUOben1440 - dUUnten720) /
                                 720) + dUUnten720;
                } 
                else if (j > 1440 && j <= 2880)
                { // schnittbereich 1440-2880 min
                    double dUUnten1440 = m_fUUnten[3] + m_fWUnten[3] * fLnT;
                    double dUOben2880 = m_fUOben[3] + m_fWOben[3] * fLnT;
                    m_alHn[i] = ((j - 1440) * (dUOben2880 - dUUnten1440) /
                                 1440) + dUUnten1440;
                } 
                else if (j > 2880 && j <= 4320)
                { // schnittbereich 2880-4320 min
                    double dUUnten2880 = m_fUUnten[4] + m_fWUnten[4] * fLnT;
                    double dUOben4320 = m_fUOben[4] + m_fWOben[4] * fLnT;
                    // The segment is 1440 min wide (2880 to 4320), hence the same divisor as
                    // above.
                    m_alHn[i] = ((j - 2880) * (dUOben4320 - dUUnten2880) /
                                 1440) + dUUnten2880;
                }

                // Durations below 5 or above 4320 min match no branch and leave m_alHn[i] as it
                // was.
                i++;
                j = j + m_iDeltaT;
            }
        }

        /// <summary>
        /// Same hyperbola as the 5–60 min step in Create, without the ln T factor.
        /// </summary>
        private double Get_Bereich1_U(int iZeitpunkt)
        {
            return m_fAu[0] * iZeitpunkt / (iZeitpunkt + m_fBu[0]);
        }

        private double Get_Bereich1_W(int iZeitpunkt)
        {
            double fLnD =
                iZeitpunkt > 0 ? Math.Log(iZeitpunkt) : 0.0;
            return Math.Exp(m_fAw[0] + m_fBw[0] * fLnD);
        }

        private double Get_Bereich2_U(int iZeitpunkt)
        {
            double dArg = iZeitpunkt > 0 ? Math.Log(iZeitpunkt) : 0.0;
            dArg = m_fAu[1] + m_fBu[1] * dArg;

            return dArg > 0 ? Math.Exp(dArg) : 0.0;
        }

        private double Get_Bereich2_W(int iZeitpunkt)
        {
            double dArg = iZeitpunkt > 0 ? Math.Log(iZeitpunkt) : 0.0;
            dArg = m_fAw[1] + m_fBw[1] * dArg;

            return dArg > 0 ? Math.Exp(dArg) : 0.0;
        }

        /// <summary>
        /// The upper value of segment 1 is the 720-min support value m_werte1a[2]; the other
        /// accessors follow the same shift by one.
        /// </summary>
        private double Get_Bereich3_u720()
        {
            return m_fUOben[1];
        }
        private double Get_Bereich3_w720()
        {
            return m_fWOben[1];
        }

        private double Get_Bereich3_u1440()
        {
            return m_fUOben[2];
        }

        private double Get_Bereich3_w1440()
        {
            return m_fWOben[2];
        }

        private double Get_Bereich3_u2880()
        {
            return m_fUOben[3];
        }

        private double Get_Bereich3_w2880()
        {
            return m_fWOben[3];
        }

        private double Get_Bereich3_u4320()
        {
            return m_fUOben[4];
        }

        private double Get_Bereich3_w4320()
        {
            return m_fWOben[4];
        }

        // Ermittlung der Achsenabschnitte U der DWD-Grenzfunktionen
        private void U()
        {
            // Consecutive entries of m_werte1a become the lower and upper end of each segment.
            m_fUUnten[0] = m_werte1a[0];
            m_fUOben[0] = m_werte1a[1];

            m_fUUnten[1] = m_werte1a[1];
            m_fUOben[1] = m_werte1a[2];

            m_fUUnten[2] = m_werte1a[2];
            m_fUOben[2] = m_werte1a[3];

            m_fUUnten[3] = m_werte1a[3];
            m_fUOben[3] = m_werte1a[4];

            m_fUUnten[4] = m_werte1a[4];
            m_fUOben[4] = m_werte1a[5];
        }

        // Ermittlung der Steigungen W der DWD-Grenzfunktionen
        private void W()
        {
            // W = (h100 − h1) / ln 100 makes U + W·ln T hit the 1-year value at T = 1 and the
            // 100-year value at T = 100.
            double fLn100 = Math.Log(100);

            m_fWUnten[0] = (m_werte100a[0] - m_fUUnten[0]) / fLn100;
            m_fWOben[0] = (m_werte100a[1] - m_fUOben[0]) / fLn100;

            m_fWUnten[1] = (m_werte100a[1] - m_fUUnten[1]) / fLn100;
            m_fWOben[1] = (m_werte100a[2] - m_fUOben[1]) / fLn100;

            m_fWUnten[2] = (m_werte100a[2] - m_fUUnten[2]) / fLn100;
            m_fWOben[2] = (m_werte100a[3] - m_fUOben[2]) / fLn100;

            m_fWUnten[3] = (m_werte100a[3] - m_fUUnten[3]) / fLn100;
            m_fWOben[3] = (m_werte100a[4] - m_fUOben[3]) / fLn100;

            m_fWUnten[4] = (m_werte100a[4] - m_fUUnten[4]) / fLn100;
            m_fWOben[4] = (m_werte100a[5] - m_fUOben[4]) / fLn100;
        }

        // Ermittlung der Parameter der Ausgleichsfunktion.
        // Die Parameter B sind die Steigungen in der halblogarithmischen Darstellung der
        // Grenzwert-Funktionen und die Parameter A die Achsenabschnitten .
        private void Parameterausgleich()
        {
            double fLd15 = Math.Log(15.0);   // = 2.7
            double fLd60 = Math.Log(60.0);   // = 4.1
            double fLd720 = Math.Log(720.0); // = 6.58
            double fLn15 = Math.Log(15);

            // Fits U(D) = Au·D/(D + Bu) through the 15- and 60-min values. E.g. U15 = 10, U60 = 20
            // gives Bu = 60·10/20 = 30, Au = 10·45/15 = 30 and U(60) = 30·60/90 = 20.
            m_fBu[0] = 60 * ((m_fUOben[0] - m_fUUnten[0]) / (4 * m_fUUnten[0] - m_fUOben[0]));

            double dArg;
            if (fLd60 - fLd15 != 0)
            {
                // Both W values must be positive for the logarithms. Equal values give a slope of
                // 0 and thus a constant W.
                dArg = Math.Log(m_fWOben[0]) - Math.Log(m_fWUnten[0]);
                m_fBw[0] = dArg != 0 ? dArg / (fLd60 - fLd15) : 0.0;
            }
            else
                m_fBw[0] = 0;
            // Der Achsenabschnitt berechnet sich aus der Steigung und Aus den Wiederkehrhöhen des 
            // 1jährigen Regens der Dauerstufe 15 min
            m_fAu[0] = m_fUUnten[0] * ((15.0 + m_fBu[0]) / 15.0);
            // Intercept chosen so that exp(Aw + Bw·ln 15) reproduces the 15-min W exactly.
            m_fAw[0] = Math.Log(m_fWUnten[0]) - m_fBw[0] * fLn15;
            if (fLd720 - fLd60 != 0)
            {
                // Power law through the 60- and 720-min values, i.e. a straight line in ln U over
                // ln D.
                m_fBu[1] = (Math.Log(m_fUOben[1]) - Math.Log(m_fUUnten[1])) / (fLd720 - fLd60);
                m_fBw[1] = (Math.Log(m_fWOben[1]) - Math.Log(m_fWUnten[1])) / (fLd720 - fLd60);
            }
            else
            {
                m_fBu[0] = 0;
                m_fBw[0] = 0;
            }

            // Parameter Au und Aw berechnen
            m_fAu[1] = Math.Log(m_fUUnten[1]) - m_fBu[1] * fLd60;
            // Intercept anchored at 60 min, so Create reproduces the 60-min support values
            // exactly.
            m_fAw[1] = Math.Log(m_fWUnten[1]) - m_fBw[1] * fLd60;
        }

        /// <summary>
        /// Inverts h = U + W·ln T to T = exp((h − U)/W) with the same U and W that Create uses.
        /// Durations are in minutes, and a duration below 5 returns 0.
        /// </summary>
        public double CalculateWiederkehrzeit(int dauerstufe, double regensumme)
        {
            double wkz = 0.0, fU = 0.0, fW = 0.0;

            if (dauerstufe >= 5 && dauerstufe <= 60)
            { // kurzzeitbereich
                fU = Get_Bereich1_U(dauerstufe);
                fW = Get_Bereich1_W(dauerstufe);
                // E.g. U = 10, W = 5, h = 15 gives exp(1), about 2.72 years.
                wkz = Math.Exp((regensumme - fU) / fW);

            }
            else if (dauerstufe > 60 && dauerstufe <= 720)
            { //1. bereich langzeitbereich
                fU = Get_Bereich2_U(dauerstufe);
                fW = Get_Bereich2_W(dauerstufe);
                wkz = Math.Exp((regensumme - fU) / fW);
            }
            else if (dauerstufe > 720)
            {
                // Above 720 min the height was interpolated linearly between two support
                // durations, so U and W are taken at both ends.
                int nDaueruntergr = 0;
                int nDauerobergr = 0;
                double fUUnten = 0.0;
                double fUOben = 0.0;
                double fWUnten = 0.0;
                double fWOben = 0.0;

                if (dauerstufe <= 1440)
                {
                    nDaueruntergr = 720;
                    nDauerobergr = 1440;
                    fUUnten = Get_Bereich3_u720();
                    fUOben = Get_Bereich3_u1440();
                    fWUnten = Get_Bereich3_w720();
                    fWOben = Get_Bereich3_w1440();
                }
                else if (dauerstufe <= 2880)
                {
                    nDaueruntergr = 1440;
                    nDauerobergr = 2880;
                    fUUnten = Get_Bereich3_u1440();
                    fUOben = Get_Bereich3_u2880();
                    fWUnten = Get_Bereich3_w1440();
                    fWOben = Get_Bereich3_w2880();
                }
                else if (dauerstufe <= 4320)
                {
                    nDaueruntergr = 2880;
                    nDauerobergr = 4320;
                    fUUnten = Get_Bereich3_u2880();
                    fUOben = Get_Bereich3_u4320();
                    fWUnten = Get_Bereich3_w2880();
                    fWOben = Get_Bereich3_w4320();
                }

                // Width of the chosen segment: 720 min for 720–1440, else 1440.
                int lTotal = nDauerobergr - nDaueruntergr;

                // LinearInterpolationrueckwaerts
                double fArg = (double)lTotal / (dauerstufe - nDaueruntergr) * regensumme - fUOben + fUUnten - (double)lTotal /
                                (dauerstufe - nDaueruntergr) * fUUnten;

                //aus funktion Wiederkehrzeit
                double fWArg = fWOben - fWUnten + (double)lTotal / (dauerstufe - nDaueruntergr) * fWUnten;

                // With k = lTotal/(d − d0), solving h = (Uu + Wu·lnT) + ((Uo + Wo·lnT) − (Uu +
                // Wu·lnT))/k gives lnT = (k·h − Uo + Uu − k·Uu)/(Wo − Wu + k·Wu). At d = 1440, k =
                // 1 and this reduces to (h − Uo)/Wo.
                wkz = Math.Exp(fArg / fWArg);
            }
            return wkz;
        }

    }

    /// <summary>
    /// Holds no fitted state. Each call derives U and W again from m_werte1a and m_werte100a, read
    /// as support values at 15, 60, 720 and 4320 min.
    /// </summary>
    internal sealed class RegenstatistikDWDKostra2010 : Regenstatistik, IRegenstatistikDWDKostra
    {
        public RegenstatistikDWDKostra2010(long lRegendauer,
            double fT, int lDeltaT, double[] daWerte)
            : base(lRegendauer, fT, lDeltaT, daWerte) { }

        /// <summary>
        /// Same 15/60-min fit as the class above: a hyperbola for U and a power law for W.
        /// </summary>
        private void CalcU_w_1(double D, out double ud, out double wd)
        {
            double dUUnten_D15min = m_werte1a[0];
            double dUOben_D60min = m_werte1a[1];

            double dW_D15min = (m_werte100a[0] - dUUnten_D15min) / Math.Log(100);
            // Slope of ln W over ln D between 15 and 60 min, not a W value.
            double dW_D60min = (Math.Log((m_werte100a[1] - dUOben_D60min) / Math.Log(100)) - Math.Log(dW_D15min)) / (Math.Log(60) - Math.Log(15));
            double lInterceptW = Math.Log(dW_D15min) - dW_D60min * Math.Log(15);
            double lSlopeU_D15min = 60 * ((dUOben_D60min - dUUnten_D15min) / (4 * dUUnten_D15min - dUOben_D60min));
            double lRainAmountD15 = dUUnten_D15min * ((15.0 + lSlopeU_D15min) / 15);

            // The 15-min value is met exactly, because lRainAmountD15·15/(15 + slope) equals
            // dUUnten_D15min.
            ud = lRainAmountD15 * D / (D + lSlopeU_D15min);
            wd = Math.Exp(lInterceptW + dW_D60min * Math.Log(D));
        }

        /// <summary>
        /// Power laws for U and W through the 60- and 720-min support values.
        /// </summary>
        private void CalcU_w_2(double D, out double ud, out double wd)
        {
            double dUUnten_D60min = m_werte1a[1];
            double dUOben_D720min = m_werte1a[2];

            double dWUnten_D60min = m_werte100a[1];
            double dWOben_D720min = m_werte100a[2];

            double dW_D60min = (dWUnten_D60min - dUUnten_D60min) / Math.Log(100);
            double dW_D720min = (dWOben_D720min - dUOben_D720min) / Math.Log(100);

            double dU_D60mt720min = (Math.Log(dUOben_D720min) - Math.Log(dUUnten_D60min)) / (Math.Log(720) - Math.Log(60));
            double dU_D720min = Math.Log(dUUnten_D60min) - dU_D60mt720min * Math.Log(60);
            double dW_D60mt720min = (Math.Log(dW_D720min) - Math.Log(dW_D60min)) / (Math.Log(720) - Math.Log(60));
            double dW_D720min2 = Math.Log(dW_D60min) - dW_D60mt720min * Math.Log(60);

            ud = Math.Exp(dU_D720min + dU_D60mt720min * Math.Log(D));
            wd = Math.Exp(dW_D720min2 + dW_D60mt720min * Math.Log(D));
        }

        /// <summary>
        /// U follows a power law through 720 and 4320 min. W, unlike the other ranges, is linear in
        /// ln D and is not exponentiated.
        /// </summary>
        private void CalcU_w_3(double D, out double ud, out double wd)
        {
            double dUUnten_D720min = m_werte1a[2];
            double dUOben_D4320min = m_werte1a[3];

            double dWUnten_D720min = m_werte100a[2];
            double dWOben_D4320min = m_werte100a[3];

            double dWUnten = (dWUnten_D720min - dUUnten_D720min) / Math.Log(100);
            double dWOben = (dWOben_D4320min - dUOben_D4320min) / Math.Log(100);

            double dSchichtungU_D720min = (Math.Log(dUOben_D4320min) - Math.Log(dUUnten_D720min)) / (Math.Log(4320) - Math.Log(720));
            // Achsenabschnitt der Regressionsgeraden
            double dAchsenU_D720min = Math.Log(dUUnten_D720min) - dSchichtungU_D720min * Math.Log(720);

            double dSchichtungW_D720min = (dWOben - dWUnten) / (Math.Log(4320) - Math.Log(720));
            double dAchsenW_D720min = dWUnten - dSchichtungW_D720min * Math.Log(720);

            ud = Math.Exp(dAchsenU_D720min + dSchichtungU_D720min * Math.Log(D));
            wd = dAchsenW_D720min + dSchichtungW_D720min * Math.Log(D);
        }

        /// <summary>
        /// Same stepping as the class above: step i uses the duration (i+1)·m_iDeltaT minutes.
        /// </summary>
        public override void Create()
        {
            int lIntervalNr;
            double lLogDeltaT = 0.0;
            double dLogT;

            lIntervalNr = 0;

            lLogDeltaT = m_iDeltaT;
            while (lIntervalNr < m_iIntervalle)
            {
                dLogT = Math.Log(m_fT);

                double ud = 0.0;
                double wd = 0.0;

                // Outside 5–4320 min, ud and wd stay 0, so the stored height is 0.
                if (lLogDeltaT >= 5.0 && lLogDeltaT <= 60.0)
                {
                    CalcU_w_1(lLogDeltaT, out ud, out wd); /* fU ist UD und fW ist wD */
                }
                else
                {
                    if (lLogDeltaT > 60 && lLogDeltaT <= 720)
                    {
                        CalcU_w_2(lLogDeltaT, out ud, out wd); /* fU ist UD und fW ist wD */
                    }
                    else if (lLogDeltaT > 720 && lLogDeltaT <= 4320)
                    {
                        CalcU_w_3(lLogDeltaT, out ud, out wd); /* fU ist UD und fW ist wD */
                    }
                }

                // Height for return period m_fT: ud + wd·ln T.
                m_alHn[lIntervalNr] = ud + wd * dLogT;
                lIntervalNr++;
                lLogDeltaT = lLogDeltaT + m_iDeltaT;
            }
        }

        /// <summary>
        /// Picks the same range function as Create and inverts h = ud + wd·ln T.
        /// </summary>
        public double CalculateWiederkehrzeit(int dauerstufe, double regensumme)
        {
            double wkz = 0.0;
            double fU = 0.0;
            double fW = 0.0;

            if (dauerstufe >= 5 && dauerstufe <= 60)
            { // kurzzeitbereich
                CalcU_w_1(dauerstufe, out fU, out fW);
            }
            else if (dauerstufe > 60 && dauerstufe <= 720)
            { // 1. bereich langzeitbereich
                CalcU_w_2(dauerstufe, out fU, out fW);
            }
            else if (dauerstufe > 720 && dauerstufe <= 4320)
            {
                CalcU_w_3(dauerstufe, out fU, out fW);
            }

            // W is 0 outside 5–4320 min, and then 0 is returned instead of dividing by zero.
            if (fW != 0)
            {
                wkz = Math.Exp((regensumme - fU) / fW);
            }
            return wkz;
        }
    }

    /// <summary>
    /// Same scheme as the 2010 class, except the third support value is read at 1440 min, so the
    /// middle range runs from 60 to 1440 min.
    /// </summary>
    internal sealed class RegenstatistikDWDKostra2010R : Regenstatistik, IRegenstatistikDWDKostra
    {
        public RegenstatistikDWDKostra2010R(long lRegendauer,
            double fT, int lDeltaT, double[] daWerte)
            : base(lRegendauer, fT, lDeltaT, daWerte) { }

        #region Private Memberfunktionen 

        // Berechnung von ud und wd
        private void CalcU_w_1(double D, out double ud, out double wd)
        {
            // Identical to the 2010 variant for 5–60 min.
            double dUUnten_D15min = m_werte1a[0];
            double dUOben_D60min = m_werte1a[1];

            double dW_D15min = (m_werte100a[0] - dUUnten_D15min) / Math.Log(100);
            double dW_D60min = (Math.Log((m_werte100a[1] - dUOben_D60min) / Math.Log(100)) - Math.Log(dW_D15min)) / (Math.Log(60) - Math.Log(15));
            double lInterceptW = Math.Log(dW_D15min) - dW_D60min * Math.Log(15);

            double lSlopeU_D15min = 60 * ((dUOben_D60min - dUUnten_D15min) / (4 * dUUnten_D15min - dUOben_D60min));
            double lRainAmountD15 = dUUnten_D15min *
                                    ((15 + lSlopeU_D15min) / 15);

            ud = lRainAmountD15 * D / (D + lSlopeU_D15min);
            wd = Math.Exp(lInterceptW + dW_D60min * Math.Log(D));
        }

        // Berechnung von ud und wd
        private void CalcU_w_2(double D, out double ud, out double wd)
        {
            // The middle range ends at 1440 min here instead of 720.
            double dUUnten_D60min = m_werte1a[1];
            double dUOben_D1440min = m_werte1a[2];

            double dWUnten_D60min = m_werte100a[1];
            double dWOben_D1440min = m_werte100a[2];

            double dW_D60min = (dWUnten_D60min - dUUnten_D60min) / Math.Log(100);
            double dW_D1440min = (dWOben_D1440min - dUOben_D1440min) / Math.Log(100);

            double dU_D60mt1440min = (Math.Log(dUOben_D1440min) - Math.Log(dUUnten_D60min)) / (Math.Log(1440) - Math.Log(60));    //Steigung der Regressionsgeraden
            double dU_D1440min = Math.Log(dUUnten_D60min) - dU_D60mt1440min * Math.Log(60);   //Achsenabschnitt der Regressionsgeraden
            double dW_D60mt1440min = (Math.Log(dW_D1440min) - Math.Log(dW_D60min)) / (Math.Log(1440) - Math.Log(60));    //Steigung der Regressionsgeraden
            double dW_D1440min2 = Math.Log(dW_D60min) - dW_D60mt1440min * Math.Log(60);    //Achsenabschnitt der Regressionsgeraden

            ud = Math.Exp(dU_D1440min + dU_D60mt1440min * Math.Log(D));
            wd = Math.Exp(dW_D1440min2 + dW_D60mt1440min * Math.Log(D));
        }

        //Berechnung von ud und wd
        private void CalcU_w_3(double D, out double ud, out double wd)
        {
            // The last range spans 1440 to 4320 min.
            double dUUnten_D1440min = m_werte1a[2];
            double dUOben_D4320min = m_werte1a[3];

            double dWUnten_D1440min = m_werte100a[2];
            double dWOben_D4320min = m_werte100a[3];

            double dWUnten = (dWUnten_D1440min - dUUnten_D1440min) / Math.Log(100);
            double dWOben = (dWOben_D4320min - dUOben_D4320min) / Math.Log(100);

            double dSchichtungU_D1440min = (Math.Log(dUOben_D4320min) - Math.Log(dUUnten_D1440min)) / (Math.Log(4320) - Math.Log(1440));    //Steigung der Regressionsgeraden
            double dAchsenU_D1440min = Math.Log(dUUnten_D1440min) - dSchichtungU_D1440min * Math.Log(1440);   //Achsenabschnitt der Regressionsgeraden

            double dSchichtungW_D1440min = (dWOben - dWUnten) / (Math.Log(4320) - Math.Log(1440));    //Steigung der Regressionsgeraden
            double dAchsenW_D1440min = dWUnten - dSchichtungW_D1440min * Math.Log(1440);    //Achsenabschnitt der Regressionsgeraden

            ud = Math.Exp(dAchsenU_D1440min + dSchichtungU_D1440min * Math.Log(D));
            // As in the 2010 variant, W is linear in ln D in this range.
            wd = dAchsenW_D1440min + dSchichtungW_D1440min * Math.Log(D);
        }

        #endregion

        /// <summary>
        /// Erzeugt KOSTRA-Funktionen nach DWD-Methode 2010-R.
        /// </summary>
        public override void Create()
        {
            // Durations outside 5–4320 min get ud = wd = 0 and thus a height of 0.
            int lIntervalNr;
            double lLogDeltaT = 0.0;
            double dLogT;

            lIntervalNr = 0;

            lLogDeltaT = m_iDeltaT;
            while (lIntervalNr < m_iIntervalle)
            {
                dLogT = Math.Log(m_fT);

                double ud = 0.0;
                double wd = 0.0;

                if (lLogDeltaT >= 5.0 && lLogDeltaT <= 60.0)
                { // kurzzeitbereich
                    CalcU_w_1(lLogDeltaT, out ud, out wd);  /* fU ist UD und fW ist wD */
                }
                else
                {
                    // 1440 min itself still belongs to the middle range.
                    if (lLogDeltaT > 60 && lLogDeltaT <= 1440)
                    { // 1. bereich langzeitbereich
                        CalcU_w_2(lLogDeltaT, out ud, out wd);  /* fU ist UD und fW ist wD */
                    }
                    else if (lLogDeltaT > 1440 && lLogDeltaT <= 4320)
                    {
                        CalcU_w_3(lLogDeltaT, out ud, out wd);  /* fU ist UD und fW ist wD */
                    }
                }
                // Wiederkehrhöhe hn
                m_alHn[lIntervalNr] = ud + wd * dLogT;
                lIntervalNr++;
                lLogDeltaT = lLogDeltaT + m_iDeltaT;
            }
        }

        /// <summary>
        /// Ermittelt die Wiederkehrzeit zu einer Regensumme einer Dauerstufe.
        /// </summary>
        /// <param name="dauerstufe">[min]</param>
        /// <param name="regensumme">[mm]</param>
        /// <returns>Wiederkehrzeit [Jahre]</returns>
        public double CalculateWiederkehrzeit(int dauerstufe, double regensumme)
        {
            // Returns 0 when the duration lies outside 5–4320 min, because fW then stays 0.
            double wkz = 0.0;
            double fU = 0.0;
            double fW = 0.0;

            if (dauerstufe >= 5 && dauerstufe <= 60)
            {
                CalcU_w_1(dauerstufe, out fU, out fW);
            }
            else if (dauerstufe > 60 && dauerstufe <= 1440)
            {
                CalcU_w_2(dauerstufe, out fU, out fW);
            }
            else if (dauerstufe > 1440 && dauerstufe <= 4320)
            {
                CalcU_w_3(dauerstufe, out fU, out fW);
            }

            if (fW != 0)
            {
                wkz = Math.Exp((regensumme - fU) / fW);
            }
            return wkz;
        }
    }

    /// <summary>
    /// Implementierung des Regenstatistik nach 
    /// KOSTRA 2020.
    /// </summary>
    internal sealed class RegenstatistikDWDKostra2020 : RegenstatistikDirekteingabe,
        IRegenstatistikDWDKostra
    {

        /// <summary>
        /// Source of the KOSTRA 2020 data and of the validator used for error reporting.
        /// </summary>
        private readonly KostraDO _kostra;

        /// <summary>
        /// Seven days in minutes: 10080.
        /// </summary>
        private const int MAXKOSTRAREGENDAUER = 7 * 24 * 60;

        /// <summary>
        /// Per instance, the warning about too long durations is reported only once.
        /// </summary>
        private bool _ErrorMaxWkzLogged;

        public RegenstatistikDWDKostra2020(long lRegendauer, double fT,
            int lDeltaT, double[] daWerte, KostraDO kostra)
            : base(lRegendauer, fT, lDeltaT, daWerte)
        {
            _kostra = kostra;
            _ErrorMaxWkzLogged = false;
        }

        public double CalculateWiederkehrzeit(int dauerstufe, double regensumme)
        {
            // The first duration over 10080 min writes a log line and a validation error. Later
            // calls skip both but are still clamped.
            if (dauerstufe > MAXKOSTRAREGENDAUER && _ErrorMaxWkzLogged == false)
            {
                Evdania.IO.Logger.Log.Message(
                    Evdania.Langzeit.Properties.Resources.KOSTRA2020keineDauernGroesser7Tage);

                _kostra.EvdaniaSystem.Validator.AddErrorMessage(
                    Evdania.Basestructures.Enums.ValidationType.Error, "",
                    Evdania.Langzeit.Properties.Resources.Wiederkehrzeit,
                    Evdania.Langzeit.Properties.Resources.KOSTRA2020keineDauernGroesser7Tage,
                    "LANGZEIT");

                _ErrorMaxWkzLogged = true;
            }

            // Keeps the duration within 5 to 10080 min; e.g. 2 becomes 5 and 20000 becomes 10080.
            dauerstufe = Math.Max(5, Math.Min(
                MAXKOSTRAREGENDAUER, dauerstufe));

            // The return period itself comes from DauerstufenDictionary for the clamped duration.
            return DauerstufenDictionary.GetWiederkehrzeit(_kostra,
                Evdania.Libs.KOSTRA2020.Core.Dauer.Create(dauerstufe), regensumme);
        }
    }
}
