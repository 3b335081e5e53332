using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Schreibt das Netz als Extran-Netzdatei mit festen Spalten, so wie <see cref="ImportExtranNetzdatei"/> sie liest:
    /// Titelzeile, eine Zeile mit der Zeilenzahl je Datensatz der Abschnitte, eine leere Zeile, Rauheitsansatz und Kommentar, dann die Abschnitte Teileinzugsgebiete,
    /// Haltungen, Grund-/Seitenauslässe, Pumpen, Tiden, Wehre und Schieber, Speicherschächte, freie Auslässe, Auslässe
    /// mit Tidetor und Schächte; vor jedem Abschnitt so viele Überschriftzeilen, wie ein Datensatz Zeilen hat, nach
    /// jedem die Endekennung.
    /// </summary>
    public class ExportExtranNetzdatei : ExportBasis
    {
        private const string Endekennung = "**********";
        private FortranWriter datei;

        /// <summary>Nummer der Tide (ab 2) je Tabellenname der Auslässe mit Tidekurve.</summary>
        private readonly Dictionary<string, int> tiden = new Dictionary<string, int>();

        public ExportExtranNetzdatei(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        { }

        protected override void WriteFile()
        {
            using (datei = new FortranWriter(Dateiname, true))
            {
                datei.A(80, "EXTRAN-NETZDATEI " + DateTime.Now.ToString("dd.MM.yyyy HH:mm"));
                datei.NextLine();
                // Zeilen je Datensatz: Teileinzugsgebiet, Haltung, Grund-/Seitenauslass, Pumpe, Wehr, Speicherschacht,
                // freier Auslass, Auslass mit Tidetor
                foreach (int zeilen in new[] { 1, 4, 1, 4, 1, 2, 1, 1 })
                {
                    datei.I(5, zeilen);
                }
                datei.NextLine();
                datei.NextLine();
                // Rauheiten wie angegeben (1)
                datei.I(1, 1);
                datei.A(79, Kommentar(VariablenDO.GetVariable(extranSystem, "Kommentar")));
                datei.NextLine();

                Abschnitt("TEILEINZUGSGEBIETE", 1);
                extranSystem.GetList<TeileinzugsgebietDO>().ForEach(WriteTeileinzugsgebiet);
                Ende();

                Abschnitt("HALTUNGEN", 4);
                extranSystem.GetList<RohrDO>().ForEach(WriteHaltung);
                Ende();

                Abschnitt("GRUND-/SEITENAUSLAESSE", 1);
                extranSystem.GetList<GrundSeitenauslassDO>().ForEach(WriteGrundSeitenauslass);
                Ende();

                Abschnitt("PUMPEN", 4);
                extranSystem.GetList<PumpeDO>().ForEach(WritePumpe);
                Ende();

                Abschnitt("TIDEN", 1);
                foreach (var auslass in extranSystem.GetList<AuslassDO>().Where(a => a.Typ == EAuslasstyp.Tide && a.Tabelle != null && a.Tabelle.Count > 0))
                {
                    string name = auslass.NameTabelle ?? auslass.Name;
                    if (!tiden.ContainsKey(name))
                    {
                        tiden.Add(name, tiden.Count + 2);
                        WriteTide(tiden[name], auslass.Tabelle);
                    }
                }
                Ende();

                Abschnitt("WEHRE", 1);
                extranSystem.GetList<WehrDO>().ForEach(WriteWehr);
                extranSystem.GetList<SchieberDO>().ForEach(WriteSchieber);
                Ende();

                Abschnitt("SPEICHERSCHAECHTE", 2);
                extranSystem.GetList<SpeicherschachtDO>().ForEach(WriteSpeicherschacht);
                Ende();

                Abschnitt("FREIE AUSLAESSE", 1);
                extranSystem.GetList<AuslassDO>().Where(a => !a.Rueckschlagklappe).ToList().ForEach(WriteAuslass);
                Ende();

                Abschnitt("AUSLAESSE MIT TIDETOR", 1);
                extranSystem.GetList<AuslassDO>().Where(a => a.Rueckschlagklappe).ToList().ForEach(WriteAuslass);
                Ende();

                Abschnitt("SCHAECHTE", 1);
                extranSystem.GetList<KnotenDO>().ForEach(WriteSchacht);
                Ende();

                datei.Close();
            }
        }

        private static string Kommentar(string text) =>
            string.IsNullOrEmpty(text) ? string.Empty : text.Replace("\n", " ").Replace("\r", "");

        private void Abschnitt(string titel, int zeilen)
        {
            datei.A(80, "C " + titel);
            datei.NextLine();
            for (int i = 1; i < zeilen; i++)
            {
                datei.A(1, "C");
                datei.NextLine();
            }
        }

        private void Ende()
        {
            datei.A(10, Endekennung);
            datei.NextLine();
        }

        /// <summary>
        /// Eine Zahl im Feld: mit Dezimalpunkt (weniger Nachkommastellen, wo keine verloren geht; mit genauer so viele
        /// Stellen mehr, wie der Import mit Punkt ja liest); passt sie so nicht, ohne Punkt mit den gedachten
        /// Nachkommastellen (1234 in F5.2 ist 12.34), wie der Import es liest.
        /// </summary>
        private void F(int breite, int nachkomma, double? wert, int genauer = 0)
        {
            double w = wert ?? 0.0;
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            for (int n = nachkomma + genauer; n > 0; n--)
            {
                if (w.ToString("F" + n, inv).Length <= breite && Math.Round(w, n) == Math.Round(w, nachkomma + genauer))
                {
                    datei.F(breite, n, w);
                    return;
                }
            }
            long ganz = (long)Math.Round(w * Math.Pow(10, nachkomma));
            if (ganz.ToString(inv).Length <= breite)
            {
                datei.I(breite, ganz);
                return;
            }
            for (int n = nachkomma - 1; n > 0; n--)
            {
                if (w.ToString("F" + n, inv).Length <= breite)
                {
                    datei.F(breite, n, w);
                    return;
                }
            }
            datei.F(breite, nachkomma, w);
        }

        private void WriteTeileinzugsgebiet(TeileinzugsgebietDO tezg)
        {
            datei.X(5);
            datei.A(5, tezg.Name);
            F(5, 2, tezg.Einwohnerdichte);
            F(5, 2, tezg.Wasserverbrauch);
            F(5, 2, tezg.Stundenmittel);
            F(5, 2, tezg.Fremdwasseranteil);
            datei.NextLine();
        }

        private void WriteHaltung(RohrDO rohr)
        {
            datei.A(10, rohr.Name);
            datei.A(10, rohr.SchachtOben);
            datei.A(10, rohr.SchachtUnten);
            F(5, 2, rohr.SohlhoeheObenOr0);
            F(5, 2, rohr.SohlhoeheUntenOr0);
            F(5, 2, rohr.SchachtObenRef?.Gelaendehoehe0);
            F(5, 2, rohr.SchachtUntenRef?.Gelaendehoehe0);
            F(5, 2, rohr.Laenge);
            F(5, 2, rohr.Rauigkeitsbeiwert);
            // Sonderprofile stehen mit ihrer Nummer (ab 100) als Profiltyp
            int profiltyp = (int)rohr.Profiltyp;
            if (rohr.Profiltyp == EProfiltyp.Sonderprofil && rohr.SonderprofilbezeichnungRef != null && rohr.SonderprofilbezeichnungRef.Nummer >= 100)
            {
                profiltyp = rohr.SonderprofilbezeichnungRef.Nummer;
            }
            datei.I(5, profiltyp);
            var doppeltrapez = rohr.Profiltyp == EProfiltyp.Doppeltrapez ? rohr.SonderprofilbezeichnungRef as OffenesSonderprofilDO : null;
            if (doppeltrapez?.Tabelle != null && doppeltrapez.Tabelle.Count == 8)
            {
                // Hauptgerinne: Höhe und Sohlbreite aus den Stützstellen (Geometrie2 ist die Breite des Sonderprofils)
                F(5, 2, doppeltrapez.Tabelle[2].Value - doppeltrapez.Tabelle[3].Value);
                F(5, 2, doppeltrapez.Tabelle[4].Key - doppeltrapez.Tabelle[3].Key);
            }
            else
            {
                F(5, 2, rohr.Geometrie1);
                F(5, 2, rohr.Geometrie2);
            }
            datei.NextLine();

            datei.X(10);
            datei.A(5, rohr.Teileinzugsgebiet);
            F(5, 2, rohr.KonstanterZufluss * 1000.0);
            var hystem = extranSystem.GetByName<HaltungHystemDO>(rohr.Name);
            F(5, 2, rohr.Gesamtflaeche);
            if (hystem != null)
            {
                F(5, 2, hystem.UndurchlaessigeFlaeche);
                F(5, 2, 0.0);
                datei.I(2, hystem.RegenschreiberNr ?? 0);
                datei.I(1, (int)hystem.Neigungsklasse);
                datei.I(1, hystem.csWert);
                datei.I(1, hystem.cwWert);
                F(5, 2, hystem.FliesszeitUndurchlaessig);
                F(5, 2, hystem.FliesszeitDurchlaessig);
                F(5, 2, hystem.MuldenverlustUndurchlaessig);
                F(5, 2, hystem.MuldenverlustDurchlaessig);
                F(5, 2, 0.0);
                F(5, 2, hystem.Rueckhalteparameter);
            }
            datei.NextLine();

            datei.X(10);
            if (rohr.Profiltyp == EProfiltyp.Trapez || rohr.Profiltyp == EProfiltyp.Doppeltrapez)
            {
                F(5, 2, rohr.Geometrie3);
                F(5, 2, rohr.Geometrie4);
            }
            if (rohr.Profiltyp == EProfiltyp.Doppeltrapez)
            {
                WriteDoppeltrapez(doppeltrapez);
            }
            datei.NextLine();

            datei.X(10);
            F(10, 3, rohr.SchachtObenRef?.XKoordinate);
            F(10, 3, rohr.SchachtObenRef?.YKoordinate);
            F(10, 3, rohr.SchachtUntenRef?.XKoordinate);
            F(10, 3, rohr.SchachtUntenRef?.YKoordinate);
            datei.NextLine();
        }

        /// <summary>
        /// Vorland des Doppeltrapezes aus den 8 Stützstellen seines Sonderprofils (wie RohrDO.DoppeltrapezBerechnen sie
        /// bildet): Rauheit (n), Höhe, untere Breite und Böschungen links und rechts.
        /// </summary>
        private void WriteDoppeltrapez(OffenesSonderprofilDO profil)
        {
            if (profil == null || profil.Tabelle == null || profil.Tabelle.Count != 8)
            {
                return;
            }
            var t = profil.Tabelle;
            double hoehe = t[0].Value - t[1].Value;
            F(5, 2, profil.NLinks);
            F(5, 2, hoehe);
            F(5, 2, t[6].Key - t[1].Key);
            F(5, 2, hoehe != 0 ? (t[1].Key - t[0].Key) / hoehe : 0.0);
            F(5, 2, hoehe != 0 ? (t[7].Key - t[6].Key) / hoehe : 0.0);
        }

        private void WriteGrundSeitenauslass(GrundSeitenauslassDO auslass)
        {
            datei.A(10, auslass.Name);
            datei.A(10, auslass.SchachtOben);
            datei.A(10, auslass.SchachtUnten);
            datei.I(5, (int)auslass.Typ);
            F(5, 2, auslass.Geometrie1 * auslass.Geometrie1 / 4.0 * Math.PI);
            F(5, 2, auslass.Auslassbeiwert);
            F(5, 2, auslass.HoeheUnterkante);
            datei.NextLine();
        }

        /// <summary>
        /// Pumpe: Förderstufen (8 Werte) und Schaltschwellen (Einschalten 4, Ausschalten 4); T7 mit den Schwellen der
        /// Tabelle der Reihe nach, die anderen mit der ersten Förderstufe unter allen Schwellen. Freie Schwellen stehen
        /// auf 9999.
        /// </summary>
        private void WritePumpe(PumpeDO pumpe)
        {
            var stufen = new double[8];
            var schwellen = Enumerable.Repeat(9999.0, 8).ToArray();
            var tabelle = pumpe.Tabelle ?? new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            var runter = pumpe.TabelleRunter ?? new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            double start = 0.0;
            if (pumpe.Typ == EPumpentyp.T7)
            {
                for (int i = 0; i < Math.Min(8, tabelle.Count); i++)
                {
                    schwellen[i] = tabelle[i].Key;
                    stufen[i] = tabelle[i].Value;
                }
            }
            else
            {
                if (tabelle.Count > 0)
                {
                    stufen[0] = tabelle[0].Value;
                }
                for (int i = 1; i < Math.Min(5, tabelle.Count); i++)
                {
                    schwellen[i - 1] = tabelle[i].Key;
                    stufen[i] = tabelle[i].Value;
                }
                for (int i = 1; i < Math.Min(5, runter.Count); i++)
                {
                    schwellen[i + 3] = runter[i].Key;
                }
                // Startvolumen: die höchste benutzte Schwelle, so dass der Import alle übernimmt
                start = schwellen.Where(s => s != 9999.0).DefaultIfEmpty(0.0).Max();
            }

            datei.A(10, pumpe.Name);
            datei.A(10, pumpe.SchachtOben);
            datei.A(10, pumpe.SchachtUnten);
            datei.I(5, (int)pumpe.Typ);
            F(10, 2, 0.0);
            F(10, 2, start);
            F(5, 2, 0.0);
            datei.A(10, pumpe.Steuerschacht);
            datei.NextLine();
            datei.X(10);
            foreach (var stufe in stufen)
            {
                F(5, 2, stufe);
            }
            datei.NextLine();
            for (int zeile = 0; zeile < 2; zeile++)
            {
                datei.X(10);
                for (int i = 0; i < 4; i++)
                {
                    F(10, 2, schwellen[zeile * 4 + i]);
                }
                datei.NextLine();
            }
        }

        /// <summary>Tide als Wertetabelle (Zeit, Wasserstand; 8 Paare je Zeile).</summary>
        private void WriteTide(int nummer, IList<EvdaniaKeyValuePair<double, double>> tabelle)
        {
            datei.X(5);
            datei.I(5, nummer);
            // 1: keine Fourierkoeffizienten (bei 0 liest der Import sie und setzt 48 berechnete Werte davor)
            datei.I(5, 1);
            datei.I(5, 1);
            datei.I(5, tabelle.Count);
            F(7, 2, tabelle.Last().Key);
            datei.NextLine();
            datei.X(5);
            datei.I(5, 0);
            datei.NextLine();
            for (int i = 0; i < tabelle.Count; i++)
            {
                F(5, 2, tabelle[i].Key);
                F(5, 2, tabelle[i].Value);
                if ((i + 1) % 8 == 0 || i == tabelle.Count - 1)
                {
                    datei.NextLine();
                }
            }
        }

        /// <summary>Wehr: 1/2 Seitenüberfall, 3/4 Leistenüberfall (gerade mit Rückschlagklappe), 12/13 verfahrbar.</summary>
        private void WriteWehr(WehrDO wehr)
        {
            bool seitlich = wehr.Typ == EWehr.Seitenwehr;
            int typ = seitlich ? 1 : 3;
            if (wehr.Verfahrbar)
            {
                typ = seitlich ? 12 : 13;
            }
            else if (wehr.Rueckschlagklappe)
            {
                typ++;
            }
            datei.A(10, wehr.Name);
            datei.A(10, wehr.SchachtOben);
            datei.A(10, wehr.SchachtUnten);
            datei.I(5, typ);
            F(5, 2, wehr.Schwellenhoehe);
            F(5, 2, wehr.Geometrie1 + wehr.Schwellenhoehe);
            F(5, 2, wehr.Geometrie2);
            F(5, 2, wehr.Ueberfallbeiwert);
            datei.I(5, 0);
            F(5, 2, 0.0);
            if (wehr.Verfahrbar)
            {
                F(5, 2, wehr.Anfangsstellung);
                F(5, 2, wehr.Verfahrgeschwindigkeit);
            }
            datei.NextLine();
        }

        /// <summary>Schieber: als Rechteckschieber (Wehrtyp 20).</summary>
        private void WriteSchieber(SchieberDO schieber)
        {
            datei.A(10, schieber.Name);
            datei.A(10, schieber.SchachtOben);
            datei.A(10, schieber.SchachtUnten);
            datei.I(5, 20);
            F(5, 2, schieber.Nulllage);
            F(5, 2, schieber.MaximaleHubhoehe);
            F(5, 2, schieber.Geometrie2);
            F(5, 2, schieber.Auslassbeiwert);
            datei.I(5, 0);
            F(5, 2, 0.0);
            F(5, 2, schieber.Anfangsstellung);
            F(5, 2, schieber.Verfahrgeschwindigkeit);
            datei.NextLine();
        }

        /// <summary>Speicherschacht: bis 8 Paare absolute Höhe und Fläche, 4 je Zeile.</summary>
        private void WriteSpeicherschacht(SpeicherschachtDO schacht)
        {
            var tabelle = schacht.Tabelle ?? new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            datei.A(10, schacht.Name);
            for (int i = 0; i < 8; i++)
            {
                if (i == 4)
                {
                    datei.NextLine();
                    datei.X(10);
                }
                if (i < tabelle.Count)
                {
                    F(5, 2, tabelle[i].Key + schacht.Sohlhoehe);
                    F(10, 2, tabelle[i].Value);
                }
                else
                {
                    F(5, 2, 0.0);
                    F(10, 2, 0.0);
                }
            }
            datei.NextLine();
        }

        /// <summary>Auslass: Kennziffer 0 freier Ablauf, 1 fester Wasserspiegel, ab 2 die Nummer der Tide.</summary>
        private void WriteAuslass(AuslassDO auslass)
        {
            int kennziffer = 0;
            if (auslass.Typ == EAuslasstyp.Konstant)
            {
                kennziffer = 1;
            }
            else if (auslass.Typ == EAuslasstyp.Tide && tiden.ContainsKey(auslass.NameTabelle ?? auslass.Name))
            {
                kennziffer = tiden[auslass.NameTabelle ?? auslass.Name];
            }
            datei.A(10, auslass.Name);
            datei.I(5, kennziffer);
            F(5, 2, kennziffer == 1 ? auslass.KonstanterWasserspiegel : 0.0);
            datei.NextLine();
        }

        private void WriteSchacht(KnotenDO knoten)
        {
            datei.A(10, knoten.Name);
            // mm wie im Modell (und wie die Koordinaten der Haltungszeilen); eine nicht gesetzte Höhe wird 0
            F(10, 2, knoten.Gelaendehoehe0, 1);
            F(10, 2, knoten.Sohlhoehe0, 1);
            F(15, 2, knoten.XKoordinate, 1);
            F(15, 2, knoten.YKoordinate, 1);
            datei.NextLine();
        }
    }
}
