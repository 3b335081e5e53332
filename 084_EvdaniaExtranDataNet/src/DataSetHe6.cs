using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Typisiertes DataSet über einer HE6-Datenbank (Access, über OLE DB), in das der HE6-Export schreibt: je Tabelle
    /// die Zeilen der Datenbank, neue und geänderte Zeilen werden mit den UpdateXxx-Methoden zurückgeschrieben.
    /// Die Spalten kommen aus dem Schema der Datenbank; eine Eigenschaft "Schacht_oben" einer Zeile steht für die
    /// Spalte "Schacht oben", wenn die Tabelle keine Spalte "Schacht_oben" hat.
    /// </summary>
    public partial class DataSetHe6 : DataSet
    {
        private OleDbConnection connection;

        public AuslaßDataTable Auslaß { get; } = new AuslaßDataTable();
        public Elemente2GruppeDataTable Elemente2Gruppe { get; } = new Elemente2GruppeDataTable();
        public GruppeDataTable Gruppe { get; } = new GruppeDataTable();
        public HaltungDataTable Haltung { get; } = new HaltungDataTable();
        public Haltung2GruppeDataTable Haltung2Gruppe { get; } = new Haltung2GruppeDataTable();
        public Haltung_VerlustDataTable Haltung_Verlust { get; } = new Haltung_VerlustDataTable();
        public ProfileDataTable Profile { get; } = new ProfileDataTable();
        public PumpeDataTable Pumpe { get; } = new PumpeDataTable();
        public RegenschreiberDataTable Regenschreiber { get; } = new RegenschreiberDataTable();
        public SchachtDataTable Schacht { get; } = new SchachtDataTable();
        public SchieberDataTable Schieber { get; } = new SchieberDataTable();
        public SpeicherschachtDataTable Speicherschacht { get; } = new SpeicherschachtDataTable();
        public StraßeDataTable Straße { get; } = new StraßeDataTable();
        public TeileinzugsgebietDataTable Teileinzugsgebiet { get; } = new TeileinzugsgebietDataTable();
        public TideDataTable Tide { get; } = new TideDataTable();
        public WehrDataTable Wehr { get; } = new WehrDataTable();
        public _Grund__SeitenauslaßDataTable _Grund__Seitenauslaß { get; } = new _Grund__SeitenauslaßDataTable();

        public DataSetHe6()
        {
            DataSetName = "DataSetHe6";
            foreach (var table in AlleTabellen)
            {
                Tables.Add((DataTable)table);
            }
        }

        private IEnumerable<IHe6Table> AlleTabellen => new IHe6Table[] { Auslaß, Elemente2Gruppe, Gruppe, Haltung, Haltung2Gruppe, Haltung_Verlust, Profile, Pumpe, Regenschreiber, Schacht, Schieber, Speicherschacht, Straße, Teileinzugsgebiet, Tide, Wehr, _Grund__Seitenauslaß };

        /// <summary>Öffnet die Datenbank und liest alle Tabellen des Exports.</summary>
        public void Open(string datei)
        {
            connection = ConnectionFactory.GetNewConnection(datei);
            foreach (var table in AlleTabellen)
            {
                table.Laden(connection);
            }
        }

        /// <summary>Öffnet die Datenbank und liest nur die Sonderprofile.</summary>
        public void Open4SonderprofilExport(string datei)
        {
            connection = ConnectionFactory.GetNewConnection(datei);
            Profile.Laden(connection);
        }

        public void Close()
        {
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        public bool UpdateStrasse(bool neuLaden) => Straße.Speichern(neuLaden);
        public bool UpdateRegenschreiber(bool neuLaden) => Regenschreiber.Speichern(neuLaden);
        public bool UpdateGruppe(bool neuLaden) => Gruppe.Speichern(neuLaden);
        public bool UpdateProfile(bool neuLaden) => Profile.Speichern(neuLaden);

        /// <summary>Schreibt eine Zeile der Gruppenzuordnung der Haltungen sofort in die Datenbank.</summary>
        public bool UpdateTableHalt2Gruppe(Haltung2GruppeRow row) => Haltung2Gruppe.Speichern(row);

        /// <summary>Schreibt alle noch nicht gespeicherten Zeilen aller geladenen Tabellen.</summary>
        public bool UpdateAll()
        {
            bool ok = true;
            foreach (var table in AlleTabellen.Where(t => t.Geladen))
            {
                ok &= table.Speichern(false);
            }
            return ok;
        }

        /// <summary>Id der Straße mit dem Namen, null wenn es sie (noch) nicht in der Datenbank gibt.</summary>
        public int? GetStrasseId(string name)
        {
            var row = Straße.FirstOrDefault(r => r.Name == name && !r.IsNull("Id"));
            return row == null ? null : row.Id;
        }

        public bool RegenschreiberExists(string name) => Regenschreiber.Any(r => r.Name == name);

        /// <summary>Tabelle "Auslaß".</summary>
        public class AuslaßDataTable : He6Table<AuslaßRow>
        {
            public AuslaßDataTable() : base("Auslaß", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Auslaß".</summary>
        public class AuslaßRow : He6Row
        {
            internal AuslaßRow(DataRowBuilder rb) : base(rb) { }
            public double Außenwasserstand { get => Get<double>(nameof(Außenwasserstand)); set => Set(nameof(Außenwasserstand), value); }
            public short Außenwasserstandskennziffer { get => Get<short>(nameof(Außenwasserstandskennziffer)); set => Set(nameof(Außenwasserstandskennziffer), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public int Color { get => Get<int>(nameof(Color)); set => Set(nameof(Color), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public byte Typ { get => Get<byte>(nameof(Typ)); set => Set(nameof(Typ), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
        }

        /// <summary>Tabelle "Elemente2Gruppe".</summary>
        public class Elemente2GruppeDataTable : He6Table<Elemente2GruppeRow>
        {
            public Elemente2GruppeDataTable() : base("Elemente2Gruppe", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Elemente2Gruppe".</summary>
        public class Elemente2GruppeRow : He6Row
        {
            internal Elemente2GruppeRow(DataRowBuilder rb) : base(rb) { }
            public int AuswahlId { get => Get<int>(nameof(AuswahlId)); set => Set(nameof(AuswahlId), value); }
            public double Typ { get => Get<double>(nameof(Typ)); set => Set(nameof(Typ), value); }
        }

        /// <summary>Tabelle "Gruppe".</summary>
        public class GruppeDataTable : He6Table<GruppeRow>
        {
            public GruppeDataTable() : base("Gruppe", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Gruppe".</summary>
        public class GruppeRow : He6Row
        {
            internal GruppeRow(DataRowBuilder rb) : base(rb) { }
            public int AutoId { get => Get<int>(nameof(AutoId)); set => Set(nameof(AutoId), value); }
            public string Bemerkung { get => Get<string>(nameof(Bemerkung)); set => Set(nameof(Bemerkung), value); }
            public string Name { get => Get<string>(nameof(Name)); set => Set(nameof(Name), value); }
        }

        /// <summary>Tabelle "Haltung".</summary>
        public class HaltungDataTable : He6Table<HaltungRow>
        {
            public HaltungDataTable() : base("Haltung", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Haltung".</summary>
        public class HaltungRow : He6Row
        {
            internal HaltungRow(DataRowBuilder rb) : base(rb) { }
            public double Abschreibungsdauer { get => Get<double>(nameof(Abschreibungsdauer)); set => Set(nameof(Abschreibungsdauer), value); }
            public double Abschreibungsprozentsatz { get => Get<double>(nameof(Abschreibungsprozentsatz)); set => Set(nameof(Abschreibungsprozentsatz), value); }
            public double Abschreibungsverfahren { get => Get<double>(nameof(Abschreibungsverfahren)); set => Set(nameof(Abschreibungsverfahren), value); }
            public double AlphaDurchlaessig { get => Get<double>(nameof(AlphaDurchlaessig)); set => Set(nameof(AlphaDurchlaessig), value); }
            public double AlphaUndurchlaessig { get => Get<double>(nameof(AlphaUndurchlaessig)); set => Set(nameof(AlphaUndurchlaessig), value); }
            public double Art_RW_Zufluß { get => Get<double>(nameof(Art_RW_Zufluß)); set => Set(nameof(Art_RW_Zufluß), value); }
            public double Art_SW_Zufluß { get => Get<double>(nameof(Art_SW_Zufluß)); set => Set(nameof(Art_SW_Zufluß), value); }
            public double AufschlagBefestigt { get => Get<double>(nameof(AufschlagBefestigt)); set => Set(nameof(AufschlagBefestigt), value); }
            public double Baujahr { get => Get<double>(nameof(Baujahr)); set => Set(nameof(Baujahr), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public string Bemerkung { get => Get<string>(nameof(Bemerkung)); set => Set(nameof(Bemerkung), value); }
            public double Bewertung { get => Get<double>(nameof(Bewertung)); set => Set(nameof(Bewertung), value); }
            public int Color { get => Get<int>(nameof(Color)); set => Set(nameof(Color), value); }
            public short Csenkrecht { get => Get<short>(nameof(Csenkrecht)); set => Set(nameof(Csenkrecht), value); }
            public short Cwaagerecht { get => Get<short>(nameof(Cwaagerecht)); set => Set(nameof(Cwaagerecht), value); }
            public double DefaultAdach { get => Get<double>(nameof(DefaultAdach)); set => Set(nameof(DefaultAdach), value); }
            public double DefaultAund { get => Get<double>(nameof(DefaultAund)); set => Set(nameof(DefaultAund), value); }
            public double DefaultCs { get => Get<double>(nameof(DefaultCs)); set => Set(nameof(DefaultCs), value); }
            public double DefaultCw { get => Get<double>(nameof(DefaultCw)); set => Set(nameof(DefaultCw), value); }
            public double DefaultNeigkl { get => Get<double>(nameof(DefaultNeigkl)); set => Set(nameof(DefaultNeigkl), value); }
            public byte Einheit_Rauhigkeit { get => Get<byte>(nameof(Einheit_Rauhigkeit)); set => Set(nameof(Einheit_Rauhigkeit), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public double FlaecheDach { get => Get<double>(nameof(FlaecheDach)); set => Set(nameof(FlaecheDach), value); }
            public double FlaecheGesamt { get => Get<double>(nameof(FlaecheGesamt)); set => Set(nameof(FlaecheGesamt), value); }
            public double FlaecheOhneAufschlag { get => Get<double>(nameof(FlaecheOhneAufschlag)); set => Set(nameof(FlaecheOhneAufschlag), value); }
            public double FlaecheUndurchlaessig { get => Get<double>(nameof(FlaecheUndurchlaessig)); set => Set(nameof(FlaecheUndurchlaessig), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public double Gefaelle { get => Get<double>(nameof(Gefaelle)); set => Set(nameof(Gefaelle), value); }
            public double Gewaessertyp { get => Get<double>(nameof(Gewaessertyp)); set => Set(nameof(Gewaessertyp), value); }
            public double Herstellungskosten { get => Get<double>(nameof(Herstellungskosten)); set => Set(nameof(Herstellungskosten), value); }
            public double Hydraulische_Haltungsklasse { get => Get<double>(nameof(Hydraulische_Haltungsklasse)); set => Set(nameof(Hydraulische_Haltungsklasse), value); }
            public double ISYAbwasserart { get => Get<double>(nameof(ISYAbwasserart)); set => Set(nameof(ISYAbwasserart), value); }
            public double ISYBodenart { get => Get<double>(nameof(ISYBodenart)); set => Set(nameof(ISYBodenart), value); }
            public double ISYFremdwasserZufluss { get => Get<double>(nameof(ISYFremdwasserZufluss)); set => Set(nameof(ISYFremdwasserZufluss), value); }
            public double ISYGewerblicherZufluss { get => Get<double>(nameof(ISYGewerblicherZufluss)); set => Set(nameof(ISYGewerblicherZufluss), value); }
            public double ISYGrundwasserabstand { get => Get<double>(nameof(ISYGrundwasserabstand)); set => Set(nameof(ISYGrundwasserabstand), value); }
            public double ISYHaeuslicherZufluss { get => Get<double>(nameof(ISYHaeuslicherZufluss)); set => Set(nameof(ISYHaeuslicherZufluss), value); }
            public double ISYHoehengenauigkeitBisSchacht { get => Get<double>(nameof(ISYHoehengenauigkeitBisSchacht)); set => Set(nameof(ISYHoehengenauigkeitBisSchacht), value); }
            public double ISYHoehengenauigkeitVonSchacht { get => Get<double>(nameof(ISYHoehengenauigkeitVonSchacht)); set => Set(nameof(ISYHoehengenauigkeitVonSchacht), value); }
            public int ISYHydZklassZebAuto { get => Get<int>(nameof(ISYHydZklassZebAuto)); set => Set(nameof(ISYHydZklassZebAuto), value); }
            public int ISYHydZklassZebMan { get => Get<int>(nameof(ISYHydZklassZebMan)); set => Set(nameof(ISYHydZklassZebMan), value); }
            public double ISYIndustriellerZufluss { get => Get<double>(nameof(ISYIndustriellerZufluss)); set => Set(nameof(ISYIndustriellerZufluss), value); }
            public int ISYOrtSchadensPot { get => Get<int>(nameof(ISYOrtSchadensPot)); set => Set(nameof(ISYOrtSchadensPot), value); }
            public double ISYRegSpenHfgk_erf { get => Get<double>(nameof(ISYRegSpenHfgk_erf)); set => Set(nameof(ISYRegSpenHfgk_erf), value); }
            public double ISYTrockenwetterZufluss { get => Get<double>(nameof(ISYTrockenwetterZufluss)); set => Set(nameof(ISYTrockenwetterZufluss), value); }
            public bool Individualkonzept { get => Get<bool>(nameof(Individualkonzept)); set => Set(nameof(Individualkonzept), value); }
            public string Kanalart { get => Get<string>(nameof(Kanalart)); set => Set(nameof(Kanalart), value); }
            public double Länge { get => Get<double>(nameof(Länge)); set => Set(nameof(Länge), value); }
            public double MuldenverlustDach { get => Get<double>(nameof(MuldenverlustDach)); set => Set(nameof(MuldenverlustDach), value); }
            public double MuldenverlustDurchlaessig { get => Get<double>(nameof(MuldenverlustDurchlaessig)); set => Set(nameof(MuldenverlustDurchlaessig), value); }
            public double MuldenverlustUndurchlaessig { get => Get<double>(nameof(MuldenverlustUndurchlaessig)); set => Set(nameof(MuldenverlustUndurchlaessig), value); }
            public short Neigungsklasse { get => Get<short>(nameof(Neigungsklasse)); set => Set(nameof(Neigungsklasse), value); }
            public byte Planungsstatus { get => Get<byte>(nameof(Planungsstatus)); set => Set(nameof(Planungsstatus), value); }
            public int Profilbreite { get => Get<int>(nameof(Profilbreite)); set => Set(nameof(Profilbreite), value); }
            public int Profilbreite_2 { get => Get<int>(nameof(Profilbreite_2)); set => Set(nameof(Profilbreite_2), value); }
            public int Profilhöhe { get => Get<int>(nameof(Profilhöhe)); set => Set(nameof(Profilhöhe), value); }
            public int Profilhöhe_2 { get => Get<int>(nameof(Profilhöhe_2)); set => Set(nameof(Profilhöhe_2), value); }
            public short Profiltyp { get => Get<short>(nameof(Profiltyp)); set => Set(nameof(Profiltyp), value); }
            public double Q_voll { get => Get<double>(nameof(Q_voll)); set => Set(nameof(Q_voll), value); }
            public double Querschnittsfläche { get => Get<double>(nameof(Querschnittsfläche)); set => Set(nameof(Querschnittsfläche), value); }
            public double RW_Zufluß { get => Get<double>(nameof(RW_Zufluß)); set => Set(nameof(RW_Zufluß), value); }
            public double Rauheit_alt { get => Get<double>(nameof(Rauheit_alt)); set => Set(nameof(Rauheit_alt), value); }
            public double Rauhigkeitsbeiwert { get => Get<double>(nameof(Rauhigkeitsbeiwert)); set => Set(nameof(Rauhigkeitsbeiwert), value); }
            public double Rauhigkeitsbeiwert_2 { get => Get<double>(nameof(Rauhigkeitsbeiwert_2)); set => Set(nameof(Rauhigkeitsbeiwert_2), value); }
            public string Regenschreiber { get => Get<string>(nameof(Regenschreiber)); set => Set(nameof(Regenschreiber), value); }
            public double Rohrverbindung { get => Get<double>(nameof(Rohrverbindung)); set => Set(nameof(Rohrverbindung), value); }
            public string Rohrwerkstoff { get => Get<string>(nameof(Rohrwerkstoff)); set => Set(nameof(Rohrwerkstoff), value); }
            public double Rueckhalteparameter { get => Get<double>(nameof(Rueckhalteparameter)); set => Set(nameof(Rueckhalteparameter), value); }
            public double SW_Zufluß { get => Get<double>(nameof(SW_Zufluß)); set => Set(nameof(SW_Zufluß), value); }
            public double Sanierungsstatus { get => Get<double>(nameof(Sanierungsstatus)); set => Set(nameof(Sanierungsstatus), value); }
            public string Schacht_oben { get => Get<string>(nameof(Schacht_oben)); set => Set(nameof(Schacht_oben), value); }
            public string Schacht_unten { get => Get<string>(nameof(Schacht_unten)); set => Set(nameof(Schacht_unten), value); }
            public double Schutzanstrich { get => Get<double>(nameof(Schutzanstrich)); set => Set(nameof(Schutzanstrich), value); }
            public double Sohle_oben { get => Get<double>(nameof(Sohle_oben)); set => Set(nameof(Sohle_oben), value); }
            public double Sohle_unten { get => Get<double>(nameof(Sohle_unten)); set => Set(nameof(Sohle_unten), value); }
            public int Straße { get => Get<int>(nameof(Straße)); set => Set(nameof(Straße), value); }
            public string Tezg { get => Get<string>(nameof(Tezg)); set => Set(nameof(Tezg), value); }
            public double Trapez_links { get => Get<double>(nameof(Trapez_links)); set => Set(nameof(Trapez_links), value); }
            public double Trapez_links_2 { get => Get<double>(nameof(Trapez_links_2)); set => Set(nameof(Trapez_links_2), value); }
            public double Trapez_rechts { get => Get<double>(nameof(Trapez_rechts)); set => Set(nameof(Trapez_rechts), value); }
            public double Trapez_rechts_2 { get => Get<double>(nameof(Trapez_rechts_2)); set => Set(nameof(Trapez_rechts_2), value); }
            public double V_voll { get => Get<double>(nameof(V_voll)); set => Set(nameof(V_voll), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
            public double berechnete_Länge { get => Get<double>(nameof(berechnete_Länge)); set => Set(nameof(berechnete_Länge), value); }
            public double p1X { get => Get<double>(nameof(p1X)); set => Set(nameof(p1X), value); }
            public double p2X { get => Get<double>(nameof(p2X)); set => Set(nameof(p2X), value); }
            public double p1Y { get => Get<double>(nameof(p1Y)); set => Set(nameof(p1Y), value); }
            public double p2Y { get => Get<double>(nameof(p2Y)); set => Set(nameof(p2Y), value); }
            public double p1Z { get => Get<double>(nameof(p1Z)); set => Set(nameof(p1Z), value); }
            public double p2Z { get => Get<double>(nameof(p2Z)); set => Set(nameof(p2Z), value); }
        }

        /// <summary>Tabelle "Haltung2Gruppe".</summary>
        public class Haltung2GruppeDataTable : He6Table<Haltung2GruppeRow>
        {
            public Haltung2GruppeDataTable() : base("Haltung2Gruppe", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Haltung2Gruppe".</summary>
        public class Haltung2GruppeRow : He6Row
        {
            internal Haltung2GruppeRow(DataRowBuilder rb) : base(rb) { }
            public int AuswahlId { get => Get<int>(nameof(AuswahlId)); set => Set(nameof(AuswahlId), value); }
            public double Typ { get => Get<double>(nameof(Typ)); set => Set(nameof(Typ), value); }
        }

        /// <summary>Tabelle "Haltung_Verlust".</summary>
        public class Haltung_VerlustDataTable : He6Table<Haltung_VerlustRow>
        {
            public Haltung_VerlustDataTable() : base("Haltung_Verlust", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Haltung_Verlust".</summary>
        public class Haltung_VerlustRow : He6Row
        {
            internal Haltung_VerlustRow(DataRowBuilder rb) : base(rb) { }
            public double Einzelrohr { get => Get<double>(nameof(Einzelrohr)); set => Set(nameof(Einzelrohr), value); }
            public double EinzelrohrAnzahl { get => Get<double>(nameof(EinzelrohrAnzahl)); set => Set(nameof(EinzelrohrAnzahl), value); }
            public double FaktorVoll { get => Get<double>(nameof(FaktorVoll)); set => Set(nameof(FaktorVoll), value); }
            public double HausAnschlAnzahl { get => Get<double>(nameof(HausAnschlAnzahl)); set => Set(nameof(HausAnschlAnzahl), value); }
            public double HausAnschlDurchmesser { get => Get<double>(nameof(HausAnschlDurchmesser)); set => Set(nameof(HausAnschlDurchmesser), value); }
            public string Name { get => Get<string>(nameof(Name)); set => Set(nameof(Name), value); }
            public double RauheitRohr { get => Get<double>(nameof(RauheitRohr)); set => Set(nameof(RauheitRohr), value); }
            public bool Regelschacht { get => Get<bool>(nameof(Regelschacht)); set => Set(nameof(Regelschacht), value); }
            public double RohrverbAnzahl { get => Get<double>(nameof(RohrverbAnzahl)); set => Set(nameof(RohrverbAnzahl), value); }
            public double StrassenEinlAnzahl { get => Get<double>(nameof(StrassenEinlAnzahl)); set => Set(nameof(StrassenEinlAnzahl), value); }
            public double StrassenEinlDurchmesser { get => Get<double>(nameof(StrassenEinlDurchmesser)); set => Set(nameof(StrassenEinlDurchmesser), value); }
            public double SummeRaubeiwert { get => Get<double>(nameof(SummeRaubeiwert)); set => Set(nameof(SummeRaubeiwert), value); }
            public double VerlBeiWertStrEinlauf { get => Get<double>(nameof(VerlBeiWertStrEinlauf)); set => Set(nameof(VerlBeiWertStrEinlauf), value); }
            public double VerlBeiwEinzelrohr { get => Get<double>(nameof(VerlBeiwEinzelrohr)); set => Set(nameof(VerlBeiwEinzelrohr), value); }
            public double VerlBeiwertHausAnschl { get => Get<double>(nameof(VerlBeiwertHausAnschl)); set => Set(nameof(VerlBeiwertHausAnschl), value); }
            public double VerlBeiwertRohr { get => Get<double>(nameof(VerlBeiwertRohr)); set => Set(nameof(VerlBeiwertRohr), value); }
            public double VerlBeiwertRohrverb { get => Get<double>(nameof(VerlBeiwertRohrverb)); set => Set(nameof(VerlBeiwertRohrverb), value); }
            public double VerlBeiwertSchacht { get => Get<double>(nameof(VerlBeiwertSchacht)); set => Set(nameof(VerlBeiwertSchacht), value); }
            public double WinkelSchacht { get => Get<double>(nameof(WinkelSchacht)); set => Set(nameof(WinkelSchacht), value); }
        }

        /// <summary>Tabelle "Profile".</summary>
        public class ProfileDataTable : He6Table<ProfileRow>
        {
            public ProfileDataTable() : base("Profile", "Nummer") { }
        }

        /// <summary>Zeile der Tabelle "Profile".</summary>
        public class ProfileRow : He6Row
        {
            internal ProfileRow(DataRowBuilder rb) : base(rb) { }
            public string Bezeichnung { get => Get<string>(nameof(Bezeichnung)); set => Set(nameof(Bezeichnung), value); }
            public string Lang { get => Get<string>(nameof(Lang)); set => Set(nameof(Lang), value); }
            public bool Norm { get => Get<bool>(nameof(Norm)); set => Set(nameof(Norm), value); }
            public bool Offen { get => Get<bool>(nameof(Offen)); set => Set(nameof(Offen), value); }
        }

        /// <summary>Tabelle "Pumpe".</summary>
        public class PumpeDataTable : He6Table<PumpeRow>
        {
            public PumpeDataTable() : base("Pumpe", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Pumpe".</summary>
        public class PumpeRow : He6Row
        {
            internal PumpeRow(DataRowBuilder rb) : base(rb) { }
            public double Anfangsvolumen { get => Get<double>(nameof(Anfangsvolumen)); set => Set(nameof(Anfangsvolumen), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public int Color { get => Get<int>(nameof(Color)); set => Set(nameof(Color), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public double Gesamtvolumen { get => Get<double>(nameof(Gesamtvolumen)); set => Set(nameof(Gesamtvolumen), value); }
            public double Leistungsstufe_0 { get => Get<double>(nameof(Leistungsstufe_0)); set => Set(nameof(Leistungsstufe_0), value); }
            public double Leistungsstufe_1 { get => Get<double>(nameof(Leistungsstufe_1)); set => Set(nameof(Leistungsstufe_1), value); }
            public double Leistungsstufe_2 { get => Get<double>(nameof(Leistungsstufe_2)); set => Set(nameof(Leistungsstufe_2), value); }
            public double Leistungsstufe_3 { get => Get<double>(nameof(Leistungsstufe_3)); set => Set(nameof(Leistungsstufe_3), value); }
            public double Leistungsstufe_4 { get => Get<double>(nameof(Leistungsstufe_4)); set => Set(nameof(Leistungsstufe_4), value); }
            public double Leistungsstufe_5 { get => Get<double>(nameof(Leistungsstufe_5)); set => Set(nameof(Leistungsstufe_5), value); }
            public double Leistungsstufe_6 { get => Get<double>(nameof(Leistungsstufe_6)); set => Set(nameof(Leistungsstufe_6), value); }
            public double Leistungsstufe_7 { get => Get<double>(nameof(Leistungsstufe_7)); set => Set(nameof(Leistungsstufe_7), value); }
            public double Länge { get => Get<double>(nameof(Länge)); set => Set(nameof(Länge), value); }
            public string Schacht_oben { get => Get<string>(nameof(Schacht_oben)); set => Set(nameof(Schacht_oben), value); }
            public string Schacht_unten { get => Get<string>(nameof(Schacht_unten)); set => Set(nameof(Schacht_unten), value); }
            public double Schaltstufe_0 { get => Get<double>(nameof(Schaltstufe_0)); set => Set(nameof(Schaltstufe_0), value); }
            public double Schaltstufe_1 { get => Get<double>(nameof(Schaltstufe_1)); set => Set(nameof(Schaltstufe_1), value); }
            public double Schaltstufe_2 { get => Get<double>(nameof(Schaltstufe_2)); set => Set(nameof(Schaltstufe_2), value); }
            public double Schaltstufe_3 { get => Get<double>(nameof(Schaltstufe_3)); set => Set(nameof(Schaltstufe_3), value); }
            public double Schaltstufe_4 { get => Get<double>(nameof(Schaltstufe_4)); set => Set(nameof(Schaltstufe_4), value); }
            public double Schaltstufe_5 { get => Get<double>(nameof(Schaltstufe_5)); set => Set(nameof(Schaltstufe_5), value); }
            public double Schaltstufe_6 { get => Get<double>(nameof(Schaltstufe_6)); set => Set(nameof(Schaltstufe_6), value); }
            public double Schaltstufe_7 { get => Get<double>(nameof(Schaltstufe_7)); set => Set(nameof(Schaltstufe_7), value); }
            public double Sohlhöhe { get => Get<double>(nameof(Sohlhöhe)); set => Set(nameof(Sohlhöhe), value); }
            public string Steuerschacht { get => Get<string>(nameof(Steuerschacht)); set => Set(nameof(Steuerschacht), value); }
            public byte Typ { get => Get<byte>(nameof(Typ)); set => Set(nameof(Typ), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
            public double p1X { get => Get<double>(nameof(p1X)); set => Set(nameof(p1X), value); }
            public double p2X { get => Get<double>(nameof(p2X)); set => Set(nameof(p2X), value); }
            public double p1Y { get => Get<double>(nameof(p1Y)); set => Set(nameof(p1Y), value); }
            public double p2Y { get => Get<double>(nameof(p2Y)); set => Set(nameof(p2Y), value); }
            public double p1Z { get => Get<double>(nameof(p1Z)); set => Set(nameof(p1Z), value); }
            public double p2Z { get => Get<double>(nameof(p2Z)); set => Set(nameof(p2Z), value); }
        }

        /// <summary>Tabelle "Regenschreiber".</summary>
        public class RegenschreiberDataTable : He6Table<RegenschreiberRow>
        {
            public RegenschreiberDataTable() : base("Regenschreiber", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Regenschreiber".</summary>
        public class RegenschreiberRow : He6Row
        {
            internal RegenschreiberRow(DataRowBuilder rb) : base(rb) { }
            public string Name { get => Get<string>(nameof(Name)); set => Set(nameof(Name), value); }
            public double X { get => Get<double>(nameof(X)); set => Set(nameof(X), value); }
            public double Y { get => Get<double>(nameof(Y)); set => Set(nameof(Y), value); }
            public double Z { get => Get<double>(nameof(Z)); set => Set(nameof(Z), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
        }

        /// <summary>Tabelle "Schacht".</summary>
        public class SchachtDataTable : He6Table<SchachtRow>
        {
            public SchachtDataTable() : base("Schacht", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Schacht".</summary>
        public class SchachtRow : He6Row
        {
            internal SchachtRow(DataRowBuilder rb) : base(rb) { }
            public double Abschreibungsdauer { get => Get<double>(nameof(Abschreibungsdauer)); set => Set(nameof(Abschreibungsdauer), value); }
            public double Abschreibungsprozentsatz { get => Get<double>(nameof(Abschreibungsprozentsatz)); set => Set(nameof(Abschreibungsprozentsatz), value); }
            public double Abschreibungsverfahren { get => Get<double>(nameof(Abschreibungsverfahren)); set => Set(nameof(Abschreibungsverfahren), value); }
            public double Art { get => Get<double>(nameof(Art)); set => Set(nameof(Art), value); }
            public double Baujahr { get => Get<double>(nameof(Baujahr)); set => Set(nameof(Baujahr), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public string Bemerkung { get => Get<string>(nameof(Bemerkung)); set => Set(nameof(Bemerkung), value); }
            public int Color { get => Get<int>(nameof(Color)); set => Set(nameof(Color), value); }
            public double Deckelhöhe { get => Get<double>(nameof(Deckelhöhe)); set => Set(nameof(Deckelhöhe), value); }
            public bool Druckdichter_Deckel { get => Get<bool>(nameof(Druckdichter_Deckel)); set => Set(nameof(Druckdichter_Deckel), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public double Geländehöhe { get => Get<double>(nameof(Geländehöhe)); set => Set(nameof(Geländehöhe), value); }
            public double Herstellungskosten { get => Get<double>(nameof(Herstellungskosten)); set => Set(nameof(Herstellungskosten), value); }
            public double ISYAnzahlAnschluesse { get => Get<double>(nameof(ISYAnzahlAnschluesse)); set => Set(nameof(ISYAnzahlAnschluesse), value); }
            public double ISYBaustoffSchachtGerinne { get => Get<double>(nameof(ISYBaustoffSchachtGerinne)); set => Set(nameof(ISYBaustoffSchachtGerinne), value); }
            public double ISYBaustoffSchachtUnterteil { get => Get<double>(nameof(ISYBaustoffSchachtUnterteil)); set => Set(nameof(ISYBaustoffSchachtUnterteil), value); }
            public double ISYBaustoffSchachthals { get => Get<double>(nameof(ISYBaustoffSchachthals)); set => Set(nameof(ISYBaustoffSchachthals), value); }
            public double ISYBreiteDeckel { get => Get<double>(nameof(ISYBreiteDeckel)); set => Set(nameof(ISYBreiteDeckel), value); }
            public double ISYBreiteSchachtunterteil { get => Get<double>(nameof(ISYBreiteSchachtunterteil)); set => Set(nameof(ISYBreiteSchachtunterteil), value); }
            public double ISYGerinneform { get => Get<double>(nameof(ISYGerinneform)); set => Set(nameof(ISYGerinneform), value); }
            public double ISYHoeheSchachtunterteil { get => Get<double>(nameof(ISYHoeheSchachtunterteil)); set => Set(nameof(ISYHoeheSchachtunterteil), value); }
            public double ISYHoehengenauigkeitDeckel { get => Get<double>(nameof(ISYHoehengenauigkeitDeckel)); set => Set(nameof(ISYHoehengenauigkeitDeckel), value); }
            public double ISYHoehengenauigkeitSchachtsohle { get => Get<double>(nameof(ISYHoehengenauigkeitSchachtsohle)); set => Set(nameof(ISYHoehengenauigkeitSchachtsohle), value); }
            public int ISYHydZklassESimUf_auto { get => Get<int>(nameof(ISYHydZklassESimUf_auto)); set => Set(nameof(ISYHydZklassESimUf_auto), value); }
            public int ISYHydZklassESimUf_man { get => Get<int>(nameof(ISYHydZklassESimUf_man)); set => Set(nameof(ISYHydZklassESimUf_man), value); }
            public int ISYHydZklassESimUs_auto { get => Get<int>(nameof(ISYHydZklassESimUs_auto)); set => Set(nameof(ISYHydZklassESimUs_auto), value); }
            public int ISYHydZklassESimUs_man { get => Get<int>(nameof(ISYHydZklassESimUs_man)); set => Set(nameof(ISYHydZklassESimUs_man), value); }
            public int ISYHydZklassLzUf_auto { get => Get<int>(nameof(ISYHydZklassLzUf_auto)); set => Set(nameof(ISYHydZklassLzUf_auto), value); }
            public int ISYHydZklassLzUf_man { get => Get<int>(nameof(ISYHydZklassLzUf_man)); set => Set(nameof(ISYHydZklassLzUf_man), value); }
            public int ISYHydZklassLzUs_auto { get => Get<int>(nameof(ISYHydZklassLzUs_auto)); set => Set(nameof(ISYHydZklassLzUs_auto), value); }
            public int ISYHydZklassLzUs_man { get => Get<int>(nameof(ISYHydZklassLzUs_man)); set => Set(nameof(ISYHydZklassLzUs_man), value); }
            public double ISYLaengeDeckel { get => Get<double>(nameof(ISYLaengeDeckel)); set => Set(nameof(ISYLaengeDeckel), value); }
            public double ISYLaengeSchachtunterteil { get => Get<double>(nameof(ISYLaengeSchachtunterteil)); set => Set(nameof(ISYLaengeSchachtunterteil), value); }
            public double ISYLagegenauigkeitDeckel { get => Get<double>(nameof(ISYLagegenauigkeitDeckel)); set => Set(nameof(ISYLagegenauigkeitDeckel), value); }
            public int ISYOrtSchadensPot { get => Get<int>(nameof(ISYOrtSchadensPot)); set => Set(nameof(ISYOrtSchadensPot), value); }
            public double ISYSteigeisengaenge { get => Get<double>(nameof(ISYSteigeisengaenge)); set => Set(nameof(ISYSteigeisengaenge), value); }
            public double ISYUfHfgkt_erf { get => Get<double>(nameof(ISYUfHfgkt_erf)); set => Set(nameof(ISYUfHfgkt_erf), value); }
            public string Kanalart { get => Get<string>(nameof(Kanalart)); set => Set(nameof(Kanalart), value); }
            public byte Planungsstatus { get => Get<byte>(nameof(Planungsstatus)); set => Set(nameof(Planungsstatus), value); }
            public double Sanierungsstatus { get => Get<double>(nameof(Sanierungsstatus)); set => Set(nameof(Sanierungsstatus), value); }
            public string Schachtbaustoff { get => Get<string>(nameof(Schachtbaustoff)); set => Set(nameof(Schachtbaustoff), value); }
            public double Schachtbreite { get => Get<double>(nameof(Schachtbreite)); set => Set(nameof(Schachtbreite), value); }
            public double Schachtdurchmesser { get => Get<double>(nameof(Schachtdurchmesser)); set => Set(nameof(Schachtdurchmesser), value); }
            public double Schachtform { get => Get<double>(nameof(Schachtform)); set => Set(nameof(Schachtform), value); }
            public double Sohlhöhe { get => Get<double>(nameof(Sohlhöhe)); set => Set(nameof(Sohlhöhe), value); }
            public int Straße { get => Get<int>(nameof(Straße)); set => Set(nameof(Straße), value); }
            public double Typ { get => Get<double>(nameof(Typ)); set => Set(nameof(Typ), value); }
            public double Ueberstauhaeufigkeit_zul { get => Get<double>(nameof(Ueberstauhaeufigkeit_zul)); set => Set(nameof(Ueberstauhaeufigkeit_zul), value); }
            public double Ueberstauvolumen_max_zul { get => Get<double>(nameof(Ueberstauvolumen_max_zul)); set => Set(nameof(Ueberstauvolumen_max_zul), value); }
            public double X { get => Get<double>(nameof(X)); set => Set(nameof(X), value); }
            public double Y { get => Get<double>(nameof(Y)); set => Set(nameof(Y), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
            public double Überstauhäufigkeit { get => Get<double>(nameof(Überstauhäufigkeit)); set => Set(nameof(Überstauhäufigkeit), value); }
        }

        /// <summary>Tabelle "Schieber".</summary>
        public class SchieberDataTable : He6Table<SchieberRow>
        {
            public SchieberDataTable() : base("Schieber", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Schieber".</summary>
        public class SchieberRow : He6Row
        {
            internal SchieberRow(DataRowBuilder rb) : base(rb) { }
            public double Breite { get => Get<double>(nameof(Breite)); set => Set(nameof(Breite), value); }
            public double Hubhoehe { get => Get<double>(nameof(Hubhoehe)); set => Set(nameof(Hubhoehe), value); }
            public double Länge { get => Get<double>(nameof(Länge)); set => Set(nameof(Länge), value); }
            public double Nullage { get => Get<double>(nameof(Nullage)); set => Set(nameof(Nullage), value); }
            public string Schacht_oben { get => Get<string>(nameof(Schacht_oben)); set => Set(nameof(Schacht_oben), value); }
            public string Schacht_unten { get => Get<string>(nameof(Schacht_unten)); set => Set(nameof(Schacht_unten), value); }
            public short SchieberTyp { get => Get<short>(nameof(SchieberTyp)); set => Set(nameof(SchieberTyp), value); }
            public double Schieberanfangsstellung { get => Get<double>(nameof(Schieberanfangsstellung)); set => Set(nameof(Schieberanfangsstellung), value); }
            public double Schieberverfahrgeschwindigkeit { get => Get<double>(nameof(Schieberverfahrgeschwindigkeit)); set => Set(nameof(Schieberverfahrgeschwindigkeit), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
            public double p1X { get => Get<double>(nameof(p1X)); set => Set(nameof(p1X), value); }
            public double p2X { get => Get<double>(nameof(p2X)); set => Set(nameof(p2X), value); }
            public double p1Y { get => Get<double>(nameof(p1Y)); set => Set(nameof(p1Y), value); }
            public double p2Y { get => Get<double>(nameof(p2Y)); set => Set(nameof(p2Y), value); }
            public double p1Z { get => Get<double>(nameof(p1Z)); set => Set(nameof(p1Z), value); }
            public double p2Z { get => Get<double>(nameof(p2Z)); set => Set(nameof(p2Z), value); }
            public double Überfallbeiwert { get => Get<double>(nameof(Überfallbeiwert)); set => Set(nameof(Überfallbeiwert), value); }
        }

        /// <summary>Tabelle "Speicherschacht".</summary>
        public class SpeicherschachtDataTable : He6Table<SpeicherschachtRow>
        {
            public SpeicherschachtDataTable() : base("Speicherschacht", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Speicherschacht".</summary>
        public class SpeicherschachtRow : He6Row
        {
            internal SpeicherschachtRow(DataRowBuilder rb) : base(rb) { }
            public double Anfangswasserstand { get => Get<double>(nameof(Anfangswasserstand)); set => Set(nameof(Anfangswasserstand), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public double Höhe_1 { get => Get<double>(nameof(Höhe_1)); set => Set(nameof(Höhe_1), value); }
            public double Höhe_2 { get => Get<double>(nameof(Höhe_2)); set => Set(nameof(Höhe_2), value); }
            public double Höhe_3 { get => Get<double>(nameof(Höhe_3)); set => Set(nameof(Höhe_3), value); }
            public double Höhe_4 { get => Get<double>(nameof(Höhe_4)); set => Set(nameof(Höhe_4), value); }
            public double Höhe_5 { get => Get<double>(nameof(Höhe_5)); set => Set(nameof(Höhe_5), value); }
            public double Höhe_6 { get => Get<double>(nameof(Höhe_6)); set => Set(nameof(Höhe_6), value); }
            public double Höhe_7 { get => Get<double>(nameof(Höhe_7)); set => Set(nameof(Höhe_7), value); }
            public double Höhe_8 { get => Get<double>(nameof(Höhe_8)); set => Set(nameof(Höhe_8), value); }
            public double Oberfläche_1 { get => Get<double>(nameof(Oberfläche_1)); set => Set(nameof(Oberfläche_1), value); }
            public double Oberfläche_2 { get => Get<double>(nameof(Oberfläche_2)); set => Set(nameof(Oberfläche_2), value); }
            public double Oberfläche_3 { get => Get<double>(nameof(Oberfläche_3)); set => Set(nameof(Oberfläche_3), value); }
            public double Oberfläche_4 { get => Get<double>(nameof(Oberfläche_4)); set => Set(nameof(Oberfläche_4), value); }
            public double Oberfläche_5 { get => Get<double>(nameof(Oberfläche_5)); set => Set(nameof(Oberfläche_5), value); }
            public double Oberfläche_6 { get => Get<double>(nameof(Oberfläche_6)); set => Set(nameof(Oberfläche_6), value); }
            public double Oberfläche_7 { get => Get<double>(nameof(Oberfläche_7)); set => Set(nameof(Oberfläche_7), value); }
            public double Oberfläche_8 { get => Get<double>(nameof(Oberfläche_8)); set => Set(nameof(Oberfläche_8), value); }
        }

        /// <summary>Tabelle "Straße".</summary>
        public class StraßeDataTable : He6Table<StraßeRow>
        {
            public StraßeDataTable() : base("Straße", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Straße".</summary>
        public class StraßeRow : He6Row
        {
            internal StraßeRow(DataRowBuilder rb) : base(rb) { }
            public double Area { get => Get<double>(nameof(Area)); set => Set(nameof(Area), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public int Color { get => Get<int>(nameof(Color)); set => Set(nameof(Color), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public int Id { get => Get<int>(nameof(Id)); set => Set(nameof(Id), value); }
            public string Kuerzel { get => Get<string>(nameof(Kuerzel)); set => Set(nameof(Kuerzel), value); }
            public double Muldenverlust { get => Get<double>(nameof(Muldenverlust)); set => Set(nameof(Muldenverlust), value); }
            public string Name { get => Get<string>(nameof(Name)); set => Set(nameof(Name), value); }
            public double Neigungsklasse { get => Get<double>(nameof(Neigungsklasse)); set => Set(nameof(Neigungsklasse), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
        }

        /// <summary>Tabelle "Teileinzugsgebiet".</summary>
        public class TeileinzugsgebietDataTable : He6Table<TeileinzugsgebietRow>
        {
            public TeileinzugsgebietDataTable() : base("Teileinzugsgebiet", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Teileinzugsgebiet".</summary>
        public class TeileinzugsgebietRow : He6Row
        {
            internal TeileinzugsgebietRow(DataRowBuilder rb) : base(rb) { }
            public double Abflußspende { get => Get<double>(nameof(Abflußspende)); set => Set(nameof(Abflußspende), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public double Einwohnerdichte { get => Get<double>(nameof(Einwohnerdichte)); set => Set(nameof(Einwohnerdichte), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public double Fremdwasserzuschlag { get => Get<double>(nameof(Fremdwasserzuschlag)); set => Set(nameof(Fremdwasserzuschlag), value); }
            public double Stundenmittel { get => Get<double>(nameof(Stundenmittel)); set => Set(nameof(Stundenmittel), value); }
            public double Wasserverbrauch { get => Get<double>(nameof(Wasserverbrauch)); set => Set(nameof(Wasserverbrauch), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
        }

        /// <summary>Tabelle "Tide".</summary>
        public class TideDataTable : He6Table<TideRow>
        {
            public TideDataTable() : base("Tide", "Nummer") { }
        }

        /// <summary>Zeile der Tabelle "Tide".</summary>
        public class TideRow : He6Row
        {
            internal TideRow(DataRowBuilder rb) : base(rb) { }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public string Bezeichnung { get => Get<string>(nameof(Bezeichnung)); set => Set(nameof(Bezeichnung), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public double Koeffizientenberechnung { get => Get<double>(nameof(Koeffizientenberechnung)); set => Set(nameof(Koeffizientenberechnung), value); }
            public double Kotide { get => Get<double>(nameof(Kotide)); set => Set(nameof(Kotide), value); }
            public short Nitide { get => Get<short>(nameof(Nitide)); set => Set(nameof(Nitide), value); }
            public double Nummer { get => Get<double>(nameof(Nummer)); set => Set(nameof(Nummer), value); }
            public double Tidenkoeffizient_0 { get => Get<double>(nameof(Tidenkoeffizient_0)); set => Set(nameof(Tidenkoeffizient_0), value); }
            public double Tidenkoeffizient_1 { get => Get<double>(nameof(Tidenkoeffizient_1)); set => Set(nameof(Tidenkoeffizient_1), value); }
            public double Tidenkoeffizient_2 { get => Get<double>(nameof(Tidenkoeffizient_2)); set => Set(nameof(Tidenkoeffizient_2), value); }
            public double Tidenkoeffizient_3 { get => Get<double>(nameof(Tidenkoeffizient_3)); set => Set(nameof(Tidenkoeffizient_3), value); }
            public double Tidenkoeffizient_4 { get => Get<double>(nameof(Tidenkoeffizient_4)); set => Set(nameof(Tidenkoeffizient_4), value); }
            public double Tidenkoeffizient_5 { get => Get<double>(nameof(Tidenkoeffizient_5)); set => Set(nameof(Tidenkoeffizient_5), value); }
            public double Tidenkoeffizient_6 { get => Get<double>(nameof(Tidenkoeffizient_6)); set => Set(nameof(Tidenkoeffizient_6), value); }
            public double Tidenperiode { get => Get<double>(nameof(Tidenperiode)); set => Set(nameof(Tidenperiode), value); }
            public double Wasserstand_1 { get => Get<double>(nameof(Wasserstand_1)); set => Set(nameof(Wasserstand_1), value); }
            public double Wasserstand_2 { get => Get<double>(nameof(Wasserstand_2)); set => Set(nameof(Wasserstand_2), value); }
            public double Wasserstand_3 { get => Get<double>(nameof(Wasserstand_3)); set => Set(nameof(Wasserstand_3), value); }
            public double Wasserstand_4 { get => Get<double>(nameof(Wasserstand_4)); set => Set(nameof(Wasserstand_4), value); }
            public double Wasserstand_5 { get => Get<double>(nameof(Wasserstand_5)); set => Set(nameof(Wasserstand_5), value); }
            public double Wasserstand_6 { get => Get<double>(nameof(Wasserstand_6)); set => Set(nameof(Wasserstand_6), value); }
            public double Wasserstand_7 { get => Get<double>(nameof(Wasserstand_7)); set => Set(nameof(Wasserstand_7), value); }
            public double Wasserstand_8 { get => Get<double>(nameof(Wasserstand_8)); set => Set(nameof(Wasserstand_8), value); }
            public double Wasserstand_9 { get => Get<double>(nameof(Wasserstand_9)); set => Set(nameof(Wasserstand_9), value); }
            public double Wasserstand_10 { get => Get<double>(nameof(Wasserstand_10)); set => Set(nameof(Wasserstand_10), value); }
            public double Wasserstand_11 { get => Get<double>(nameof(Wasserstand_11)); set => Set(nameof(Wasserstand_11), value); }
            public double Wasserstand_12 { get => Get<double>(nameof(Wasserstand_12)); set => Set(nameof(Wasserstand_12), value); }
            public double Wasserstand_13 { get => Get<double>(nameof(Wasserstand_13)); set => Set(nameof(Wasserstand_13), value); }
            public double Wasserstand_14 { get => Get<double>(nameof(Wasserstand_14)); set => Set(nameof(Wasserstand_14), value); }
            public double Wasserstand_15 { get => Get<double>(nameof(Wasserstand_15)); set => Set(nameof(Wasserstand_15), value); }
            public double Wasserstand_16 { get => Get<double>(nameof(Wasserstand_16)); set => Set(nameof(Wasserstand_16), value); }
            public double Wasserstand_17 { get => Get<double>(nameof(Wasserstand_17)); set => Set(nameof(Wasserstand_17), value); }
            public double Wasserstand_18 { get => Get<double>(nameof(Wasserstand_18)); set => Set(nameof(Wasserstand_18), value); }
            public double Wasserstand_19 { get => Get<double>(nameof(Wasserstand_19)); set => Set(nameof(Wasserstand_19), value); }
            public double Wasserstand_20 { get => Get<double>(nameof(Wasserstand_20)); set => Set(nameof(Wasserstand_20), value); }
            public double Wasserstand_21 { get => Get<double>(nameof(Wasserstand_21)); set => Set(nameof(Wasserstand_21), value); }
            public double Wasserstand_22 { get => Get<double>(nameof(Wasserstand_22)); set => Set(nameof(Wasserstand_22), value); }
            public double Wasserstand_23 { get => Get<double>(nameof(Wasserstand_23)); set => Set(nameof(Wasserstand_23), value); }
            public double Wasserstand_24 { get => Get<double>(nameof(Wasserstand_24)); set => Set(nameof(Wasserstand_24), value); }
            public double Wasserstand_25 { get => Get<double>(nameof(Wasserstand_25)); set => Set(nameof(Wasserstand_25), value); }
            public double Wasserstand_26 { get => Get<double>(nameof(Wasserstand_26)); set => Set(nameof(Wasserstand_26), value); }
            public double Wasserstand_27 { get => Get<double>(nameof(Wasserstand_27)); set => Set(nameof(Wasserstand_27), value); }
            public double Wasserstand_28 { get => Get<double>(nameof(Wasserstand_28)); set => Set(nameof(Wasserstand_28), value); }
            public double Wasserstand_29 { get => Get<double>(nameof(Wasserstand_29)); set => Set(nameof(Wasserstand_29), value); }
            public double Wasserstand_30 { get => Get<double>(nameof(Wasserstand_30)); set => Set(nameof(Wasserstand_30), value); }
            public double Wasserstand_31 { get => Get<double>(nameof(Wasserstand_31)); set => Set(nameof(Wasserstand_31), value); }
            public double Wasserstand_32 { get => Get<double>(nameof(Wasserstand_32)); set => Set(nameof(Wasserstand_32), value); }
            public double Wasserstand_33 { get => Get<double>(nameof(Wasserstand_33)); set => Set(nameof(Wasserstand_33), value); }
            public double Wasserstand_34 { get => Get<double>(nameof(Wasserstand_34)); set => Set(nameof(Wasserstand_34), value); }
            public double Wasserstand_35 { get => Get<double>(nameof(Wasserstand_35)); set => Set(nameof(Wasserstand_35), value); }
            public double Wasserstand_36 { get => Get<double>(nameof(Wasserstand_36)); set => Set(nameof(Wasserstand_36), value); }
            public double Wasserstand_37 { get => Get<double>(nameof(Wasserstand_37)); set => Set(nameof(Wasserstand_37), value); }
            public double Wasserstand_38 { get => Get<double>(nameof(Wasserstand_38)); set => Set(nameof(Wasserstand_38), value); }
            public double Wasserstand_39 { get => Get<double>(nameof(Wasserstand_39)); set => Set(nameof(Wasserstand_39), value); }
            public double Wasserstand_40 { get => Get<double>(nameof(Wasserstand_40)); set => Set(nameof(Wasserstand_40), value); }
            public double Wasserstand_41 { get => Get<double>(nameof(Wasserstand_41)); set => Set(nameof(Wasserstand_41), value); }
            public double Wasserstand_42 { get => Get<double>(nameof(Wasserstand_42)); set => Set(nameof(Wasserstand_42), value); }
            public double Wasserstand_43 { get => Get<double>(nameof(Wasserstand_43)); set => Set(nameof(Wasserstand_43), value); }
            public double Wasserstand_44 { get => Get<double>(nameof(Wasserstand_44)); set => Set(nameof(Wasserstand_44), value); }
            public double Wasserstand_45 { get => Get<double>(nameof(Wasserstand_45)); set => Set(nameof(Wasserstand_45), value); }
            public double Wasserstand_46 { get => Get<double>(nameof(Wasserstand_46)); set => Set(nameof(Wasserstand_46), value); }
            public double Wasserstand_47 { get => Get<double>(nameof(Wasserstand_47)); set => Set(nameof(Wasserstand_47), value); }
            public double Wasserstand_48 { get => Get<double>(nameof(Wasserstand_48)); set => Set(nameof(Wasserstand_48), value); }
            public double Wtide { get => Get<double>(nameof(Wtide)); set => Set(nameof(Wtide), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
            public double Zeit_1 { get => Get<double>(nameof(Zeit_1)); set => Set(nameof(Zeit_1), value); }
            public double Zeit_2 { get => Get<double>(nameof(Zeit_2)); set => Set(nameof(Zeit_2), value); }
            public double Zeit_3 { get => Get<double>(nameof(Zeit_3)); set => Set(nameof(Zeit_3), value); }
            public double Zeit_4 { get => Get<double>(nameof(Zeit_4)); set => Set(nameof(Zeit_4), value); }
            public double Zeit_5 { get => Get<double>(nameof(Zeit_5)); set => Set(nameof(Zeit_5), value); }
            public double Zeit_6 { get => Get<double>(nameof(Zeit_6)); set => Set(nameof(Zeit_6), value); }
            public double Zeit_7 { get => Get<double>(nameof(Zeit_7)); set => Set(nameof(Zeit_7), value); }
            public double Zeit_8 { get => Get<double>(nameof(Zeit_8)); set => Set(nameof(Zeit_8), value); }
            public double Zeit_9 { get => Get<double>(nameof(Zeit_9)); set => Set(nameof(Zeit_9), value); }
            public double Zeit_10 { get => Get<double>(nameof(Zeit_10)); set => Set(nameof(Zeit_10), value); }
            public double Zeit_11 { get => Get<double>(nameof(Zeit_11)); set => Set(nameof(Zeit_11), value); }
            public double Zeit_12 { get => Get<double>(nameof(Zeit_12)); set => Set(nameof(Zeit_12), value); }
            public double Zeit_13 { get => Get<double>(nameof(Zeit_13)); set => Set(nameof(Zeit_13), value); }
            public double Zeit_14 { get => Get<double>(nameof(Zeit_14)); set => Set(nameof(Zeit_14), value); }
            public double Zeit_15 { get => Get<double>(nameof(Zeit_15)); set => Set(nameof(Zeit_15), value); }
            public double Zeit_16 { get => Get<double>(nameof(Zeit_16)); set => Set(nameof(Zeit_16), value); }
            public double Zeit_17 { get => Get<double>(nameof(Zeit_17)); set => Set(nameof(Zeit_17), value); }
            public double Zeit_18 { get => Get<double>(nameof(Zeit_18)); set => Set(nameof(Zeit_18), value); }
            public double Zeit_19 { get => Get<double>(nameof(Zeit_19)); set => Set(nameof(Zeit_19), value); }
            public double Zeit_20 { get => Get<double>(nameof(Zeit_20)); set => Set(nameof(Zeit_20), value); }
            public double Zeit_21 { get => Get<double>(nameof(Zeit_21)); set => Set(nameof(Zeit_21), value); }
            public double Zeit_22 { get => Get<double>(nameof(Zeit_22)); set => Set(nameof(Zeit_22), value); }
            public double Zeit_23 { get => Get<double>(nameof(Zeit_23)); set => Set(nameof(Zeit_23), value); }
            public double Zeit_24 { get => Get<double>(nameof(Zeit_24)); set => Set(nameof(Zeit_24), value); }
            public double Zeit_25 { get => Get<double>(nameof(Zeit_25)); set => Set(nameof(Zeit_25), value); }
            public double Zeit_26 { get => Get<double>(nameof(Zeit_26)); set => Set(nameof(Zeit_26), value); }
            public double Zeit_27 { get => Get<double>(nameof(Zeit_27)); set => Set(nameof(Zeit_27), value); }
            public double Zeit_28 { get => Get<double>(nameof(Zeit_28)); set => Set(nameof(Zeit_28), value); }
            public double Zeit_29 { get => Get<double>(nameof(Zeit_29)); set => Set(nameof(Zeit_29), value); }
            public double Zeit_30 { get => Get<double>(nameof(Zeit_30)); set => Set(nameof(Zeit_30), value); }
            public double Zeit_31 { get => Get<double>(nameof(Zeit_31)); set => Set(nameof(Zeit_31), value); }
            public double Zeit_32 { get => Get<double>(nameof(Zeit_32)); set => Set(nameof(Zeit_32), value); }
            public double Zeit_33 { get => Get<double>(nameof(Zeit_33)); set => Set(nameof(Zeit_33), value); }
            public double Zeit_34 { get => Get<double>(nameof(Zeit_34)); set => Set(nameof(Zeit_34), value); }
            public double Zeit_35 { get => Get<double>(nameof(Zeit_35)); set => Set(nameof(Zeit_35), value); }
            public double Zeit_36 { get => Get<double>(nameof(Zeit_36)); set => Set(nameof(Zeit_36), value); }
            public double Zeit_37 { get => Get<double>(nameof(Zeit_37)); set => Set(nameof(Zeit_37), value); }
            public double Zeit_38 { get => Get<double>(nameof(Zeit_38)); set => Set(nameof(Zeit_38), value); }
            public double Zeit_39 { get => Get<double>(nameof(Zeit_39)); set => Set(nameof(Zeit_39), value); }
            public double Zeit_40 { get => Get<double>(nameof(Zeit_40)); set => Set(nameof(Zeit_40), value); }
            public double Zeit_41 { get => Get<double>(nameof(Zeit_41)); set => Set(nameof(Zeit_41), value); }
            public double Zeit_42 { get => Get<double>(nameof(Zeit_42)); set => Set(nameof(Zeit_42), value); }
            public double Zeit_43 { get => Get<double>(nameof(Zeit_43)); set => Set(nameof(Zeit_43), value); }
            public double Zeit_44 { get => Get<double>(nameof(Zeit_44)); set => Set(nameof(Zeit_44), value); }
            public double Zeit_45 { get => Get<double>(nameof(Zeit_45)); set => Set(nameof(Zeit_45), value); }
            public double Zeit_46 { get => Get<double>(nameof(Zeit_46)); set => Set(nameof(Zeit_46), value); }
            public double Zeit_47 { get => Get<double>(nameof(Zeit_47)); set => Set(nameof(Zeit_47), value); }
            public double Zeit_48 { get => Get<double>(nameof(Zeit_48)); set => Set(nameof(Zeit_48), value); }
        }

        /// <summary>Tabelle "Wehr".</summary>
        public class WehrDataTable : He6Table<WehrRow>
        {
            public WehrDataTable() : base("Wehr", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Wehr".</summary>
        public class WehrRow : He6Row
        {
            internal WehrRow(DataRowBuilder rb) : base(rb) { }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public int Color { get => Get<int>(nameof(Color)); set => Set(nameof(Color), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public double Kammerhöhe { get => Get<double>(nameof(Kammerhöhe)); set => Set(nameof(Kammerhöhe), value); }
            public double Länge { get => Get<double>(nameof(Länge)); set => Set(nameof(Länge), value); }
            public string Schacht_oben { get => Get<string>(nameof(Schacht_oben)); set => Set(nameof(Schacht_oben), value); }
            public string Schacht_unten { get => Get<string>(nameof(Schacht_unten)); set => Set(nameof(Schacht_unten), value); }
            public double Schwellenhöhe { get => Get<double>(nameof(Schwellenhöhe)); set => Set(nameof(Schwellenhöhe), value); }
            public double Schwellenlänge { get => Get<double>(nameof(Schwellenlänge)); set => Set(nameof(Schwellenlänge), value); }
            public double Wehrtyp { get => Get<double>(nameof(Wehrtyp)); set => Set(nameof(Wehrtyp), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
            public double p1X { get => Get<double>(nameof(p1X)); set => Set(nameof(p1X), value); }
            public double p2X { get => Get<double>(nameof(p2X)); set => Set(nameof(p2X), value); }
            public double p1Y { get => Get<double>(nameof(p1Y)); set => Set(nameof(p1Y), value); }
            public double p2Y { get => Get<double>(nameof(p2Y)); set => Set(nameof(p2Y), value); }
            public double p1Z { get => Get<double>(nameof(p1Z)); set => Set(nameof(p1Z), value); }
            public double p2Z { get => Get<double>(nameof(p2Z)); set => Set(nameof(p2Z), value); }
            public double Überfallbeiwert { get => Get<double>(nameof(Überfallbeiwert)); set => Set(nameof(Überfallbeiwert), value); }
        }

        /// <summary>Tabelle "Grund-/Seitenauslaß".</summary>
        public class _Grund__SeitenauslaßDataTable : He6Table<_Grund__SeitenauslaßRow>
        {
            public _Grund__SeitenauslaßDataTable() : base("Grund-/Seitenauslaß", "Name") { }
        }

        /// <summary>Zeile der Tabelle "Grund-/Seitenauslaß".</summary>
        public class _Grund__SeitenauslaßRow : He6Row
        {
            internal _Grund__SeitenauslaßRow(DataRowBuilder rb) : base(rb) { }
            public double Auslaßbeiwert { get => Get<double>(nameof(Auslaßbeiwert)); set => Set(nameof(Auslaßbeiwert), value); }
            public byte Auslaßtyp { get => Get<byte>(nameof(Auslaßtyp)); set => Set(nameof(Auslaßtyp), value); }
            public bool Bearbeitet { get => Get<bool>(nameof(Bearbeitet)); set => Set(nameof(Bearbeitet), value); }
            public int Color { get => Get<int>(nameof(Color)); set => Set(nameof(Color), value); }
            public bool Exportmarkierung { get => Get<bool>(nameof(Exportmarkierung)); set => Set(nameof(Exportmarkierung), value); }
            public int Flags { get => Get<int>(nameof(Flags)); set => Set(nameof(Flags), value); }
            public double Laenge { get => Get<double>(nameof(Laenge)); set => Set(nameof(Laenge), value); }
            public double Querschnittsfläche { get => Get<double>(nameof(Querschnittsfläche)); set => Set(nameof(Querschnittsfläche), value); }
            public string Schacht_oben { get => Get<string>(nameof(Schacht_oben)); set => Set(nameof(Schacht_oben), value); }
            public string Schacht_unten { get => Get<string>(nameof(Schacht_unten)); set => Set(nameof(Schacht_unten), value); }
            public double Unterkante { get => Get<double>(nameof(Unterkante)); set => Set(nameof(Unterkante), value); }
            public DateTime Zeit { get => Get<DateTime>(nameof(Zeit)); set => Set(nameof(Zeit), value); }
            public double p1X { get => Get<double>(nameof(p1X)); set => Set(nameof(p1X), value); }
            public double p2X { get => Get<double>(nameof(p2X)); set => Set(nameof(p2X), value); }
            public double p1Y { get => Get<double>(nameof(p1Y)); set => Set(nameof(p1Y), value); }
            public double p2Y { get => Get<double>(nameof(p2Y)); set => Set(nameof(p2Y), value); }
            public double p1Z { get => Get<double>(nameof(p1Z)); set => Set(nameof(p1Z), value); }
            public double p2Z { get => Get<double>(nameof(p2Z)); set => Set(nameof(p2Z), value); }
        }
    }

    internal interface IHe6Table
    {
        bool Geladen { get; }
        void Laden(OleDbConnection connection);
        bool Speichern(bool neuLaden);
    }

    /// <summary>
    /// Tabelle einer HE6-Datenbank: Zeilen über ihren Schlüssel (Name oder Nummer) holen oder neu anlegen, speichern.
    /// </summary>
    public class He6Table<TRow> : DataTable, IHe6Table, IEnumerable<TRow> where TRow : He6Row
    {
        private readonly string schluessel;
        private OleDbDataAdapter adapter;

        public He6Table(string name, string schluessel) : base(name)
        {
            this.schluessel = schluessel;
        }

        /// <summary>Meldung des letzten Fehlers beim Speichern.</summary>
        public string ErrorMessage { get; private set; } = string.Empty;

        public bool Geladen => adapter != null;

        void IHe6Table.Laden(OleDbConnection connection) => Laden(connection);

        internal void Laden(OleDbConnection connection)
        {
            adapter = new OleDbDataAdapter("SELECT * FROM [" + TableName + "]", connection);
            new OleDbCommandBuilder(adapter) { QuotePrefix = "[", QuoteSuffix = "]" };
            adapter.FillSchema(this, SchemaType.Source);
            adapter.Fill(this);
        }

        /// <summary>Schreibt die neuen und geänderten Zeilen; neuLaden liest die Tabelle danach neu (Autowerte).</summary>
        public bool Speichern(bool neuLaden)
        {
            try
            {
                adapter.Update(this);
                if (neuLaden)
                {
                    Clear();
                    adapter.Fill(this);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }

        internal bool Speichern(TRow row)
        {
            try
            {
                adapter.Update(new DataRow[] { row });
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }

        public TRow ImportRow(object key) => ImportRow(key, (int)UpdateOption.NeuUndUpdate);

        public TRow ImportRow(object key, UpdateOption option, ref bool zeitGesetzt) => ImportRow(key, (int)option, ref zeitGesetzt);

        public TRow ImportRow(object key, int option, ref bool zeitGesetzt)
        {
            zeitGesetzt = true;
            return ImportRow(key, option);
        }

        /// <summary>
        /// Die Zeile mit dem Schlüssel; fehlt sie, eine neue (noch nicht in der Tabelle, <see cref="SaveRow"/> fügt sie
        /// an). NurNeu gibt für eine vorhandene, NurUpdate für eine fehlende Zeile null.
        /// </summary>
        public TRow ImportRow(object key, int option)
        {
            var row = this.FirstOrDefault(r => Equals(Convert.ToString(r[schluessel]), Convert.ToString(key)));
            if (row != null)
            {
                return option == (int)UpdateOption.NurNeu ? null : row;
            }
            if (option == (int)UpdateOption.NurUpdate)
            {
                return null;
            }
            row = (TRow)NewRow();
            row[schluessel] = key;
            return row;
        }

        /// <summary>Übernimmt eine neue Zeile in die Tabelle; false mit <see cref="ErrorMessage"/>, wenn sie nicht passt.</summary>
        public bool SaveRow(TRow row)
        {
            try
            {
                if (row.RowState == DataRowState.Detached)
                {
                    Rows.Add(row);
                }
                row.EndEdit();
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
        }

        protected override Type GetRowType() => typeof(TRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) =>
            (TRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { builder }, null);

        public IEnumerator<TRow> GetEnumerator() => Rows.Cast<TRow>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Zeile einer HE6-Tabelle; die Eigenschaften der Zeilenklassen lesen und schreiben ihre Spalte.</summary>
    public class He6Row : DataRow
    {
        protected He6Row(DataRowBuilder rb) : base(rb) { }

        private string Spalte(string eigenschaft) =>
            Table.Columns.Contains(eigenschaft) ? eigenschaft : eigenschaft.Replace('_', ' ');

        protected T Get<T>(string eigenschaft)
        {
            object wert = this[Spalte(eigenschaft)];
            if (wert == DBNull.Value)
            {
                return default(T);
            }
            var typ = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(wert, typ);
        }

        protected void Set(string eigenschaft, object wert)
        {
            this[Spalte(eigenschaft)] = wert ?? DBNull.Value;
        }
    }
}
