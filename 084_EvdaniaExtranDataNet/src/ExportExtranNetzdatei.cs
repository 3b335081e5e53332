using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Schreibt das Kanalnetz als Netzdatei in den festen Spalten, die ImportExtranNetzdatei liest: Überschrift,
    /// Zeile der Satzlängen, Zeile von Rauigkeitsansatz und Kennzeichnung, dann die Abschnitte in der Reihenfolge des
    /// Imports, jeder mit so vielen Kopfzeilen, wie ein Satz Zeilen hat, und mit "**********" abgeschlossen.
    /// </summary>
    public class ExportExtranNetzdatei : ExportBasis
    {
        private FortranWriter datei;
        private const string Endekennung = "**********";

        // Zeilen je Satz der Abschnitte; sie stehen in der zweiten Zeile, der Import überspringt danach so viele Kopfzeilen
        private const int ZeilenTeileinzugsgebiet = 1;
        private const int ZeilenHaltung = 4;
        private const int ZeilenGrundSeitenauslass = 1;
        private const int ZeilenPumpe = 4;
        private const int ZeilenWehr = 1;
        private const int ZeilenSpeicherschacht = 2;
        private const int ZeilenFreierAuslass = 1;
        private const int ZeilenAuslassMitTidetor = 1;

        // Tidenummer je Tabellenname; 0 und 1 sind die Kennziffern Überfall und Wasserspiegel, die Tiden zählen ab 2
        private Dictionary<string, int> listeTideExport;

        public ExportExtranNetzdatei(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        {
            Ausgabedatei = true;
        }

        protected override void WriteFile()
        {
            listeTideExport = new Dictionary<string, int>();
            using (this.datei = new FortranWriter(Dateiname, true))
            {
                datei.WriteLine(" TEZG HALT GSAU PUMP WEHR SPSC FRAU TTOR");
                datei.I(5, ZeilenTeileinzugsgebiet);
                datei.I(5, ZeilenHaltung);
                datei.I(5, ZeilenGrundSeitenauslass);
                datei.I(5, ZeilenPumpe);
                datei.I(5, ZeilenWehr);
                datei.I(5, ZeilenSpeicherschacht);
                datei.I(5, ZeilenFreierAuslass);
                datei.I(5, ZeilenAuslassMitTidetor);
                datei.NextLine();
                datei.WriteLine("RKENNZEICHNUNG");
                // 1: die Rauigkeitsbeiwerte der Haltungen gelten wie geschrieben (0 setzte sie beim Import auf 1,5 mm)
                datei.I(1, 1);
                datei.A(79, VariablenDO.GetVariable(extranSystem, "Kommentar") ?? string.Empty);
                datei.NextLine();

                datei.WriteLine("     TEZG EW/H WVER STDM FWAN");
                foreach (var tezg in extranSystem.GetList<TeileinzugsgebietDO>())
                {
                    datei.X(5);
                    datei.A(5, tezg.Name);
                    Zahl(5, 2, tezg.Einwohnerdichte);
                    Zahl(5, 2, tezg.Wasserverbrauch);
                    Zahl(5, 2, tezg.Stundenmittel);
                    Zahl(5, 2, tezg.Fremdwasseranteil);
                    datei.NextLine();
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("HALTUNG   SCHACHTO  SCHACHTU  SOHLO SOHLU GELO GELU LAEN  KB  PROF  H    B");
                datei.WriteLine("          TEZG QKON AGES AU   QU  RNKCC TFU  TFD  MVU  MVD  MEM  RHP");
                datei.WriteLine("          J L  J R  RR   HU   B1   B2   B3");
                datei.WriteLine("          X OBEN    Y OBEN    X UNTEN   Y UNTEN");
                foreach (var rohr in extranSystem.GetList<RohrDO>())
                {
                    WriteHaltung(rohr);
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("AUSLASS   SCHACHTO  SCHACHTU  TYP FLAE  MUE  HUK");
                foreach (var auslass in extranSystem.GetList<GrundSeitenauslassDO>())
                {
                    datei.A(10, auslass.Name);
                    datei.A(10, auslass.SchachtOben);
                    datei.A(10, auslass.SchachtUnten);
                    datei.I(5, (int)auslass.Typ);
                    // Der Import rechnet die Öffnungsfläche in den Durchmesser des flächengleichen Kreises um
                    Zahl(5, 2, Math.PI * auslass.Geometrie1 * auslass.Geometrie1 / 4.0, 3);
                    Zahl(5, 2, auslass.Auslassbeiwert);
                    Zahl(5, 2, auslass.HoeheUnterkante);
                    datei.NextLine();
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("PUMPE     SCHACHTO  SCHACHTU  TYP SAUGVOL   STARTVOL  SNZH STEUERS");
                datei.WriteLine("          Q1   Q2   Q3   Q4   Q5   Q6   Q7   Q8");
                datei.WriteLine("          EIN 1     EIN 2     EIN 3     EIN 4");
                datei.WriteLine("          AUS 1     AUS 2     AUS 3     AUS 4");
                foreach (var pumpe in extranSystem.GetList<PumpeDO>())
                {
                    WritePumpe(pumpe);
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("     NR   KOEF INTP ANZ PERIODE");
                foreach (var auslass in extranSystem.GetList<AuslassDO>())
                {
                    WriteTide(auslass);
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("WEHR      SCHACHTO  SCHACHTU  TYP SCHW OK   B    MUE  KZ  WSP  ANF  VGES");
                foreach (var wehr in extranSystem.GetList<WehrDO>())
                {
                    WriteWehr(wehr);
                }
                foreach (var schieber in extranSystem.GetList<SchieberDO>())
                {
                    WriteSchieber(schieber);
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("SPEICHER  H1   A1        H2   A2        H3   A3        H4   A4");
                datei.WriteLine("          H5   A5        H6   A6        H7   A7        H8   A8");
                foreach (var schacht in extranSystem.GetList<SpeicherschachtDO>())
                {
                    WriteSpeicherschacht(schacht);
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("AUSLASS    KZ  WSP");
                foreach (var auslass in extranSystem.GetList<AuslassDO>(a => !a.Rueckschlagklappe))
                {
                    WriteAuslass(auslass);
                }
                datei.WriteLine(Endekennung);

                datei.WriteLine("AUSLASS    KZ  WSP");
                foreach (var auslass in extranSystem.GetList<AuslassDO>(a => a.Rueckschlagklappe))
                {
                    WriteAuslass(auslass);
                }
                datei.WriteLine(Endekennung);

                // Freie Schächte: die Knoten, die keine Haltung trägt (deren Höhen und Koordinaten stehen sonst nirgends)
                var haltungsknoten = new HashSet<string>();
                foreach (var rohr in extranSystem.GetList<RohrDO>())
                {
                    haltungsknoten.Add(rohr.SchachtOben ?? string.Empty);
                    haltungsknoten.Add(rohr.SchachtUnten ?? string.Empty);
                }
                datei.WriteLine("SCHACHT   GELAENDE  SOHLE     X              Y");
                foreach (var knoten in extranSystem.GetList<KnotenDO>(k => !haltungsknoten.Contains(k.Name)))
                {
                    datei.A(10, knoten.Name);
                    Zahl(10, 2, Hoehe(knoten.Gelaendehoehe), 3);
                    Zahl(10, 2, Hoehe(knoten.Sohlhoehe), 3);
                    Zahl(15, 2, knoten.XKoordinate ?? 0.0, 3);
                    Zahl(15, 2, knoten.YKoordinate ?? 0.0, 3);
                    datei.NextLine();
                }
                datei.WriteLine(Endekennung);

                this.datei.Close();
            }
        }

        /// <summary>
        /// Eine Haltung in vier Zeilen: Verbindung und Geometrie, Fläche und Zufluss, Zusatzmaße der Profile 900/901,
        /// Koordinaten der beiden Schächte.
        /// </summary>
        private void WriteHaltung(RohrDO rohr)
        {
            var oben = rohr.SchachtObenRef;
            var unten = rohr.SchachtUntenRef;

            datei.A(10, rohr.Name);
            datei.A(10, rohr.SchachtOben);
            datei.A(10, rohr.SchachtUnten);
            Zahl(5, 2, rohr.SohlhoeheObenOr0);
            Zahl(5, 2, rohr.SohlhoeheUntenOr0);
            Zahl(5, 2, oben != null ? Hoehe(oben.Gelaendehoehe) : 0.0);
            Zahl(5, 2, unten != null ? Hoehe(unten.Gelaendehoehe) : 0.0);
            Zahl(5, 2, rohr.Laenge);
            Zahl(5, 2, rohr.Rauigkeitsbeiwert);
            // Sonderprofile liest der Import aus Profilnummern ab 100 (außer 900/901) in die Sonderprofilbezeichnung
            int profil = (int)rohr.Profiltyp;
            int sonderprofil;
            if (profil != (int)EProfiltyp.Trapez && profil != (int)EProfiltyp.Doppeltrapez
                && int.TryParse(rohr.Sonderprofilbezeichnung, out sonderprofil) && sonderprofil >= 100)
            {
                profil = sonderprofil;
            }
            datei.I(5, profil);
            Zahl(5, 2, rohr.Geometrie1);
            Zahl(5, 2, rohr.Geometrie2 ?? 0.0);
            datei.X(5);
            datei.NextLine();

            datei.X(10);
            datei.A(5, rohr.Teileinzugsgebiet);
            // Der Import liest den konstanten Zufluss in l/s und speichert ihn mal 0,001
            Zahl(5, 2, rohr.KonstanterZufluss * 1000.0);
            Zahl(5, 2, rohr.Gesamtflaeche);
            var hystem = extranSystem.GetByName<HaltungHystemDO>(rohr.Name);
            if (hystem != null)
            {
                Zahl(5, 2, hystem.UndurchlaessigeFlaeche);
                datei.X(5); // Abfluss undurchlässig: berechnet der Import
                datei.I(2, hystem.RegenschreiberNr ?? 0);
                datei.I(1, (int)hystem.Neigungsklasse);
                datei.I(1, hystem.csWert);
                datei.I(1, hystem.cwWert);
                Zahl(5, 2, hystem.FliesszeitUndurchlaessig);
                Zahl(5, 2, hystem.FliesszeitDurchlaessig);
                Zahl(5, 2, hystem.MuldenverlustUndurchlaessig);
                Zahl(5, 2, hystem.MuldenverlustDurchlaessig);
                datei.X(5); // MemBereich
                Zahl(5, 2, hystem.Rueckhalteparameter);
            }
            datei.NextLine();

            datei.X(10);
            if (rohr.Profiltyp == EProfiltyp.Trapez || rohr.Profiltyp == EProfiltyp.Doppeltrapez)
            {
                Zahl(5, 2, rohr.Geometrie3 ?? 0.0);
                Zahl(5, 2, rohr.Geometrie4 ?? 0.0);
            }
            if (rohr.Profiltyp == EProfiltyp.Doppeltrapez)
            {
                WriteDoppeltrapez(rohr);
            }
            datei.NextLine();

            datei.X(10);
            Zahl(10, 3, oben?.XKoordinate ?? 0.0);
            Zahl(10, 3, oben?.YKoordinate ?? 0.0);
            Zahl(10, 3, unten?.XKoordinate ?? 0.0);
            Zahl(10, 3, unten?.YKoordinate ?? 0.0);
            datei.NextLine();
        }

        /// <summary>
        /// Das Vorland des Doppeltrapezes (Rauigkeit, Höhe, Breite, Böschungen) aus den 8 Stützstellen des offenen
        /// Sonderprofils, die RohrDO.DoppeltrapezBerechnen beim Import daraus bildet.
        /// </summary>
        private void WriteDoppeltrapez(RohrDO rohr)
        {
            var profil = rohr.SonderprofilbezeichnungRef as OffenesSonderprofilDO;
            if (profil == null || profil.Tabelle == null || profil.Tabelle.Count != 8)
            {
                return;
            }
            var t = profil.Tabelle;
            double hoehe = t[0].Value - t[1].Value;
            double breite = t[6].Key - t[1].Key;
            double boeschungLinks = hoehe != 0 ? (t[1].Key - t[0].Key) / hoehe : 0.0;
            double boeschungRechts = hoehe != 0 ? (t[7].Key - t[6].Key) / hoehe : 0.0;
            Zahl(5, 2, profil.NLinks ?? 0.0, 3);
            Zahl(5, 2, hoehe);
            Zahl(5, 2, breite);
            Zahl(5, 2, boeschungLinks);
            Zahl(5, 2, boeschungRechts);
        }

        /// <summary>
        /// Eine Pumpe in vier Zeilen: Kopf, acht Förderstufen, vier Einschalt- und vier Ausschaltschwellen. T4/T6: die
        /// erste Stufe gilt unterhalb aller Schwellen, Tabelle und TabelleRunter geben die Schwellen der Stufen 2 bis 5;
        /// T7: die Tabelle steht Zeile für Zeile. Leere Schwellen erhalten 9999 (der Import übergeht sie).
        /// </summary>
        private void WritePumpe(PumpeDO pumpe)
        {
            double[] stufen = new double[8];
            double[] schwellen = Enumerable.Repeat(9999.0, 8).ToArray();
            var tabelle = pumpe.Tabelle ?? new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            var runter = pumpe.TabelleRunter ?? new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            if (pumpe.Typ == EPumpentyp.T7)
            {
                for (int i = 0; i < 8 && i < tabelle.Count; i++)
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
                for (int i = 1; i < 5 && i < tabelle.Count; i++)
                {
                    schwellen[i - 1] = tabelle[i].Key;
                    stufen[i] = tabelle[i].Value;
                }
                for (int i = 1; i < 5 && i < runter.Count; i++)
                {
                    schwellen[i + 3] = runter[i].Key;
                }
            }
            // Grenze der Schwellen bei T6 (bei T4 und T7 nimmt der Import die Geländehöhe des Steuerschachts)
            double grenze = schwellen.Where(s => s != 9999.0).DefaultIfEmpty(0.0).Max();

            datei.A(10, pumpe.Name);
            datei.A(10, pumpe.SchachtOben);
            datei.A(10, pumpe.SchachtUnten);
            datei.I(5, (int)pumpe.Typ);
            datei.X(10); // Saugvolumen
            Zahl(10, 2, grenze, 3);
            datei.X(5); // S_NZh
            datei.A(10, pumpe.Steuerschacht);
            datei.NextLine();
            datei.X(10);
            for (int i = 0; i < 8; i++)
            {
                Zahl(5, 2, stufen[i]);
            }
            datei.NextLine();
            for (int zeile = 0; zeile < 2; zeile++)
            {
                datei.X(10);
                for (int i = 0; i < 4; i++)
                {
                    Zahl(10, 2, schwellen[zeile * 4 + i], 3);
                }
                datei.NextLine();
            }
        }

        /// <summary>
        /// Die Tabelle eines Auslasses mit Tidekurve als Tide mit Wertepaaren (acht je Zeile); gleiche Tabellen
        /// werden einmal geschrieben.
        /// </summary>
        private void WriteTide(AuslassDO auslass)
        {
            if (auslass.Typ != EAuslasstyp.Tide || auslass.Tabelle == null || auslass.Tabelle.Count == 0
                || string.IsNullOrEmpty(auslass.NameTabelle) || listeTideExport.ContainsKey(auslass.NameTabelle))
            {
                return;
            }
            int nummer = listeTideExport.Count + 2;
            listeTideExport.Add(auslass.NameTabelle, nummer);

            datei.X(5);
            datei.I(5, nummer);
            datei.I(5, 0); // 0: Wertepaare statt Fourierkoeffizienten
            datei.I(5, 1); // Interpolation
            datei.I(5, auslass.Tabelle.Count);
            Zahl(7, 2, 0.0);
            datei.NextLine();
            datei.X(5);
            datei.I(5, 0);
            datei.NextLine();
            int anzahl = auslass.Tabelle.Count;
            for (int i = 0; i < anzahl; i++)
            {
                Zahl(5, 2, auslass.Tabelle[i].Key);
                Zahl(5, 2, auslass.Tabelle[i].Value);
                if ((i + 1) % 8 == 0 && i != anzahl - 1)
                {
                    datei.NextLine();
                }
            }
            datei.NextLine();
        }

        /// <summary>
        /// Typ 1/2: seitlicher Leistenüberfall ohne/mit Rückschlagklappe, 3/4: Leistenüberfall ohne/mit, 12/13 die
        /// verfahrbaren; die Oberkante steht absolut in der Datei.
        /// </summary>
        private void WriteWehr(WehrDO wehr)
        {
            bool seitlich = wehr.Typ == EWehr.SeitlicherLeistenueberfall;
            int typ;
            if (wehr.Verfahrbar)
            {
                typ = seitlich ? 12 : 13;
            }
            else if (seitlich)
            {
                typ = wehr.Rueckschlagklappe ? 2 : 1;
            }
            else
            {
                typ = wehr.Rueckschlagklappe ? 4 : 3;
            }
            datei.A(10, wehr.Name);
            datei.A(10, wehr.SchachtOben);
            datei.A(10, wehr.SchachtUnten);
            datei.I(5, typ);
            Zahl(5, 2, wehr.Schwellenhoehe);
            Zahl(5, 2, wehr.Geometrie1 + wehr.Schwellenhoehe);
            Zahl(5, 2, wehr.Geometrie2 ?? 0.0);
            Zahl(5, 2, wehr.Ueberfallbeiwert);
            datei.I(5, 0);
            Zahl(5, 2, 0.0);
            if (wehr.Verfahrbar)
            {
                Zahl(5, 2, wehr.Anfangsstellung ?? 0.0);
                Zahl(5, 2, wehr.Verfahrgeschwindigkeit ?? 0.0);
            }
            datei.NextLine();
        }

        /// <summary>
        /// Schieber stehen bei den Wehren als Typ 20 (Rechteckschieber).
        /// </summary>
        private void WriteSchieber(SchieberDO schieber)
        {
            datei.A(10, schieber.Name);
            datei.A(10, schieber.SchachtOben);
            datei.A(10, schieber.SchachtUnten);
            datei.I(5, 20);
            Zahl(5, 2, schieber.Nulllage);
            Zahl(5, 2, schieber.MaximaleHubhoehe);
            Zahl(5, 2, schieber.Geometrie2 ?? 0.0);
            Zahl(5, 2, schieber.Auslassbeiwert);
            datei.X(5);
            datei.X(5);
            Zahl(5, 2, schieber.Anfangsstellung);
            Zahl(5, 2, schieber.Verfahrgeschwindigkeit);
            datei.NextLine();
        }

        /// <summary>
        /// Bis zu acht Paare absolute Höhe / Fläche in zwei Zeilen; leere Paare bleiben leer (der Import übergeht sie).
        /// </summary>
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
                    Zahl(5, 2, tabelle[i].Key + Hoehe(schacht.Sohlhoehe));
                    Zahl(10, 2, tabelle[i].Value, 3);
                }
                else
                {
                    datei.X(15);
                }
            }
            datei.NextLine();
        }

        /// <summary>
        /// Kennziffer 0 Überfall, 1 Wasserspiegel (Höhe im folgenden Feld), ab 2 die Nummer der Tide.
        /// </summary>
        private void WriteAuslass(AuslassDO auslass)
        {
            int kennziffer = 0;
            double wasserspiegel = 0.0;
            int nummer;
            if (auslass.Typ == EAuslasstyp.Wasserspiegel)
            {
                kennziffer = 1;
                wasserspiegel = auslass.KonstanterWasserspiegel ?? 0.0;
            }
            else if (auslass.Typ == EAuslasstyp.Tide && auslass.NameTabelle != null
                && listeTideExport.TryGetValue(auslass.NameTabelle, out nummer))
            {
                kennziffer = nummer;
            }
            datei.A(10, auslass.Name);
            datei.I(5, kennziffer);
            Zahl(5, 2, wasserspiegel);
            datei.NextLine();
        }

        /// <summary>
        /// Eine nicht gesetzte Höhe (Double.MaxValue) wird 0.
        /// </summary>
        private static double Hoehe(double wert)
        {
            return wert == double.MaxValue ? 0.0 : wert;
        }

        /// <summary>
        /// Schreibt eine Zahl in ein Feld der Breite, die der Import mit F(breite, nenner) liest: mit Punkt und
        /// nachkomma bis nenner Stellen, wenn sie passt, sonst ohne Punkt (der Import nimmt dann die letzten nenner
        /// Ziffern als Nachkommastellen, z. B. 10050 als 100.50), sonst mit weniger Stellen.
        /// </summary>
        private void Zahl(int breite, int nenner, double wert, int nachkomma = -1)
        {
            for (int n = Math.Max(nachkomma, nenner); n >= nenner; n--)
            {
                string text = wert.ToString("F" + n, CultureInfo.InvariantCulture);
                if (text.Length <= breite)
                {
                    datei.A(breite, text.PadLeft(breite));
                    return;
                }
            }
            string ohnePunkt = Math.Round(wert * Math.Pow(10, nenner)).ToString("F0", CultureInfo.InvariantCulture);
            if (ohnePunkt.Length <= breite)
            {
                datei.A(breite, ohnePunkt.PadLeft(breite));
                return;
            }
            for (int n = nenner - 1; n > 0; n--)
            {
                string text = wert.ToString("F" + n, CultureInfo.InvariantCulture);
                if (text.Length <= breite)
                {
                    datei.A(breite, text.PadLeft(breite));
                    return;
                }
            }
            string ganz = Math.Round(wert).ToString("F0", CultureInfo.InvariantCulture) + ".";
            if (ganz.Length <= breite)
            {
                datei.A(breite, ganz.PadLeft(breite));
                return;
            }
            datei.F(breite, nenner, wert);
        }

        public override void Close()
        {
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }
    }
}
