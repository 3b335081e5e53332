using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Berechnete Werte der Haltung, die ihre Eigenschaften und die anderen Objekte des Modells lesen:
    /// Längen, Gefälle, angeschlossene Flächen und Trockenwetterzuflüsse.
    /// </summary>
    public partial class RohrDO
    {
        /// <summary>
        /// Mindestwandschubspannung in N/m², auf die sich FaktorTauMin bezieht.
        /// </summary>
        private const double TauMin = 1.0;

        /// <summary>
        /// Anteil des Zuflusses, der dem unteren Schacht zugeschlagen wird (0 bis 1); setzt die Simulation.
        /// </summary>
        public double AnteilSchachtUntenExtran { get; set; }

        /// <summary>
        /// Vorübergehende Markierung der Haltung, die ein Assistent während seiner Auswertung setzt.
        /// </summary>
        public bool FlagTmp { get; set; }

        /// <summary>
        /// Eine Haltung ohne oberen und unteren Schacht ist nur ein Platzhalter im Netz.
        /// </summary>
        public bool IsDummy
        {
            get { return SchachtObenRef == null && SchachtUntenRef == null; }
        }

        /// <summary>
        /// Anzahl der an die Haltung angeschlossenen Flächen.
        /// </summary>
        public int AnzahlFlaechen
        {
            get { return GetListRefsFlaechen().Count; }
        }

        private bool CalcHatFlaeche()
        {
            return GetListRefsFlaechen().Count > 0;
        }

        /// <summary>
        /// Gefälle in Prozent aus den Sohlhöhen und der Länge; 0 bei einer Länge von 0.
        /// </summary>
        private double CalcGefaelle()
        {
            if (Laenge <= 0)
                return 0;
            return (SohlhoeheOben - SohlhoeheUnten) / Laenge * 100;
        }

        private bool CalcHasGegengefaelle()
        {
            return SohlhoeheUnten > SohlhoeheOben;
        }

        /// <summary>
        /// Abstand der beiden Schächte im Plan; null, solange einem Schacht eine Koordinate fehlt.
        /// </summary>
        public double? CalcBerechneteLaenge()
        {
            if (SchachtObenRef == null || SchachtUntenRef == null)
                return null;
            double? x1 = SchachtObenRef.XKoordinate, y1 = SchachtObenRef.YKoordinate;
            double? x2 = SchachtUntenRef.XKoordinate, y2 = SchachtUntenRef.YKoordinate;
            if (x1 == null || y1 == null || x2 == null || y2 == null)
                return null;
            double dx = x2.Value - x1.Value, dy = y2.Value - y1.Value;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Mittel der Tiefen der Rohrsohle unter dem Gelände an beiden Schächten; null ohne beide Schächte.
        /// </summary>
        private double? CalcMittlereEinbautiefe()
        {
            if (SchachtObenRef == null || SchachtUntenRef == null)
                return null;
            return ((SchachtObenRef.Gelaendehoehe - SohlhoeheOben) + (SchachtUntenRef.Gelaendehoehe - SohlhoeheUnten)) / 2;
        }

        /// <summary>
        /// Wandschubspannung bei Vollfüllung (rho * g * rhy * I) im Verhältnis zur Mindestwandschubspannung.
        /// </summary>
        private double CalcFaktorTauMin()
        {
            double tau = 1000.0 * 9.81 * HydraulischerRadius * Math.Abs(CalcGefaelle()) / 100;
            return tau / TauMin;
        }

        private double CalcKonstanterZuflussLiter()
        {
            return KonstanterZufluss * 1000;
        }

        private double CalcKonstanterZuflussTezgLiter()
        {
            return KonstanterZuflussTezg * 1000;
        }

        private double CalcKonstanterZuflussGesamtLiter()
        {
            return (KonstanterZufluss + KonstanterZuflussTezg) * 1000;
        }

        /// <summary>
        /// Merkt die aktuelle Geometrie als alte, damit eine folgende Änderung mit ihr verglichen wird.
        /// </summary>
        public void SetGeometryAlt()
        {
            m_GeometryOld = Geometry;
        }

        /// <summary>
        /// Gesamt-, befestigte und unbefestigte Fläche aus den angeschlossenen Flächen (ha); true, sobald sie neu berechnet sind.
        /// </summary>
        public bool BerechneGesamtflaeche()
        {
            double gesamt = 0, befestigt = 0, unbefestigt = 0, nichtAngeschl = 0;
            foreach (FlaecheDO flaeche in GetListRefsFlaechen().OfType<FlaecheDO>())
            {
                gesamt += flaeche.Groesse;
                if (flaeche.ParametersatzRef?.Typ == ETypFlaechenArt.Befestigt)
                    befestigt += flaeche.Groesse;
                else if (flaeche.ParametersatzRef?.Typ == ETypFlaechenArt.Unbefestigt)
                    unbefestigt += flaeche.Groesse;
                else
                    nichtAngeschl += flaeche.Groesse;
            }
            Gesamtflaeche = gesamt;
            BefestigteFlaeche = befestigt;
            UnbefestigteFlaeche = unbefestigt;
            NichtAngeschlflaeche = nichtAngeschl;
            return true;
        }

        /// <summary>
        /// Überträgt die Flächen der Haltung (Gesamt- und befestigte Fläche in ha, Anzahl) in ihren Hystem-Datensatz.
        /// </summary>
        public void CalcHaltungsflaeche(HaltungHystemDO haltung)
        {
            BerechneGesamtflaeche();
            haltung.Gesamtflaeche = Gesamtflaeche;
            haltung.UndurchlaessigeFlaeche = BefestigteFlaeche;
            haltung.AnzahlFlaechen = GetListRefsFlaechen().OfType<FlaecheDO>().Count();
        }

        /// <summary>
        /// Fläche der angeschlossenen Flächen, die weder befestigt noch unbefestigt abfließen (ha),
        /// nach der letzten BerechneGesamtflaeche.
        /// </summary>
        public double NichtAngeschlflaeche { get; private set; }

        private IEnumerable<EinzeleinleiterDO> Einzeleinleiter
        {
            get { return ListRefs.OfType<EinzeleinleiterDO>().Where(e => e.RohrRef == this); }
        }

        /// <summary>
        /// Zufluss der Einzeleinleiter der Haltung in m³/s.
        /// </summary>
        public double GetKonstantenZufluss()
        {
            return Einzeleinleiter.Sum(e => e.ZuflussModell) / 1000;
        }

        /// <summary>
        /// Schmutzwasseranteil des Zuflusses der Einzeleinleiter in m³/s.
        /// </summary>
        public double GetKonstantenSchmutzZufluss()
        {
            return Einzeleinleiter.Sum(e => e.SchmutzwasserZufluss) / 1000;
        }

        /// <summary>
        /// Der Teil des Zuflusses der Einzeleinleiter, der kein Schmutzwasser ist, in m³/s (Regenabfluss der Zebev-Bemessung).
        /// </summary>
        public double GetKonstantenRegenZufluss()
        {
            return GetKonstantenZufluss() - GetKonstantenSchmutzZufluss();
        }

        /// <summary>
        /// Setzt den Anteil des konstanten Zuflusses, der dem unteren Schacht zugeschlagen wird.
        /// </summary>
        public void WasserverteilungKonstanterZufluss(double anteilSchachtUnten)
        {
            AnteilSchachtUntenExtran = anteilSchachtUnten;
        }

        /// <summary>
        /// Fremdwasseranteil des Zuflusses der Einzeleinleiter in l/s.
        /// </summary>
        public double GetFwZuflussEelLiter()
        {
            return Einzeleinleiter.Sum(e => e.FremdwasserZufluss);
        }

        /// <summary>
        /// Trockenwetterzufluss aus Siedlungstyp und Einzugsgebiet in m³/s.
        /// </summary>
        public double GetKonstantenZuflussTezg()
        {
            if (TeileinzugsgebietRef == null)
                return 0;
            return TeileinzugsgebietRef.GetAbfluss() * Einzugsgebiet;
        }

        public void BerechneKonstantenZufluss()
        {
            KonstanterZufluss = GetKonstantenZufluss();
        }

        public void BerechneKonstantenZuflussTezg()
        {
            KonstanterZuflussTezg = GetKonstantenZuflussTezg();
        }

        /// <summary>
        /// Zufluss der Haltung zum Zeitpunkt, der dem oberen oder unteren Schacht zugeschlagen wird (m³/s).
        /// Einleiter, die in den oberen Schacht einleiten, gehen ganz an ihn, ist er ein Auslass, an den unteren;
        /// alle anderen Zuflüsse werden mit dem Anteil des Schachts gewichtet.
        /// </summary>
        public double Gesamtzufluss(bool firstInflow, DateTime zeit, bool oben, bool auslass, double anteil)
        {
            double summe = 0;
            bool obenIstAuslass = SchachtObenRef != null && SchachtObenRef.ElementTyp == EElementtypKnoten.Auslass;
            foreach (EinzeleinleiterDO einleiter in Einzeleinleiter)
            {
                if (!einleiter.PlanungsstatusAktiv)
                    continue;
                double zufluss = einleiter.BerechneGesamtZufluss(firstInflow, zeit);
                if (einleiter.ZuflussObererSchacht)
                {
                    if ((oben && !auslass) || (!oben && obenIstAuslass))
                        summe += zufluss;
                }
                else
                {
                    summe += zufluss * anteil;
                }
            }
            return summe + GetKonstantenZuflussTezg() * anteil;
        }

        /// <summary>
        /// Trockenwetterfrachten der Einleiter und des Siedlungstyps je Stoff, die dem Schacht zugeschlagen werden.
        /// </summary>
        public List<double> TWFrachten(DateTime zeit, bool firstInflow, bool oben, double anteil)
        {
            var frachten = new List<double>();
            bool obenIstAuslass = SchachtObenRef != null && SchachtObenRef.ElementTyp == EElementtypKnoten.Auslass;
            foreach (EinzeleinleiterDO einleiter in Einzeleinleiter)
            {
                if (!einleiter.PlanungsstatusAktiv)
                    continue;
                double faktor = anteil;
                if (einleiter.ZuflussObererSchacht)
                    faktor = (oben && !obenIstAuslass) || (!oben && obenIstAuslass) ? 1.0 : 0.0;
                Addiere(frachten, einleiter.TWFrachten(zeit, Kanalart), faktor);
            }
            if (TeileinzugsgebietRef != null)
            {
                double zufluss = GetKonstantenZuflussTezg();
                Addiere(frachten, TeileinzugsgebietRef.TWKonzentration(zeit), zufluss * anteil);
            }
            return frachten;
        }

        /// <summary>
        /// Bildet das Doppeltrapez der Haltung als offenes Sonderprofil mit 8 Stützstellen (Key = Abstand, Value = Höhe
        /// über Sohle): das Hauptgerinne aus Geometrie1 (Höhe H), der gelesenen Breite (Sohlbreite K:
        /// TemporProfilWidth, sonst Geometrie2), Geometrie3/4 (Böschungen
        /// JL/JR), darüber das Vorland mit der Höhe <paramref name="hoehe"/> (B), der Breite <paramref name="breite"/> (C,
        /// unten, mittig über dem Gerinne) und den Böschungen <paramref name="boeschungLinks"/>/<paramref name="boeschungRechts"/>
        /// (DL/DR). Der HE6-Export liest dieselben Größen aus den Stützstellen zurück.
        /// </summary>
        /// <param name="system">Modell, in dem das Sonderprofil (Name der Haltung) angelegt wird</param>
        /// <param name="rauigkeit">Rauheitsbeiwert des Vorlands nach Manning-Strickler (n)</param>
        public void DoppeltrapezBerechnen(EvdaniaSystem system, double rauigkeit, double hoehe, double breite, double boeschungLinks, double boeschungRechts)
        {
            double h = Geometrie1;
            // die Breite, wie der Import sie gelesen hat (Geometrie2 folgt beim Doppeltrapez dem Sonderprofil)
            double k = TemporProfilWidth ?? Geometrie2 ?? 0.0;
            double jl = Geometrie3 ?? 0.0;
            double jr = Geometrie4 ?? 0.0;
            double berme = (breite - (k + (jl + jr) * h)) / 2;

            // x von der Sohle links aus, danach so verschoben, dass der erste Punkt bei 0 liegt
            double x3 = 0, x4 = k, x2 = -jl * h, x5 = k + jr * h;
            double x1 = x2 - berme, x6 = x5 + berme;
            double x0 = x1 - boeschungLinks * hoehe, x7 = x6 + boeschungRechts * hoehe;
            double[] x = { x0, x1, x2, x3, x4, x5, x6, x7 };
            double[] y = { h + hoehe, h, h, 0, 0, h, h, h + hoehe };

            var tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            for (int i = 0; i < 8; i++)
            {
                tabelle.Add(new EvdaniaKeyValuePair<double, double>(x[i] - x0, y[i]));
            }

            var profil = system.GetByName<OffenesSonderprofilDO>(Name, true);
            profil.Tabelle = tabelle;
            profil.UebergangLinks = x2 - x0;
            profil.UebergangRechts = x5 - x0;
            profil.NLinks = rauigkeit;
            profil.NRechts = rauigkeit;
            // Hauptgerinne mit dem Rauheitsbeiwert der Haltung (Kst); NKanalAnzeige folgt NKanal
            profil.NKanal = RauhigkeitAnzeige > 0 ? 1 / RauhigkeitAnzeige : rauigkeit;
            SonderprofilbezeichnungRef = profil;
        }

        private static void Addiere(List<double> summe, List<double> werte, double faktor)
        {
            if (werte == null)
                return;
            for (int i = 0; i < werte.Count; i++)
            {
                if (i < summe.Count)
                    summe[i] += werte[i] * faktor;
                else
                    summe.Add(werte[i] * faktor);
            }
        }
    }
}
