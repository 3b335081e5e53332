// Written for 122 from its callers (the KOSIM data library with the namespace Evdania.Kosim.Data.Inventory is not in
// this repository): the KOSIM inventory as a typed DataSet. It is written as the kdtx project file (root "invent",
// header element "kosim" with the attribute "version", one element per row of each table).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Inventar eines KOSIM-Projekts: je Objektart eine Tabelle, die Spalten sind die Eigenschaften der Zeilenklasse.
    /// </summary>
    public partial class KosimInventory : DataSet
    {
        public KosimInventory()
        {
            DataSetName = "invent";
            kosim = Add(new KosimTable<kosimRow>("kosim"));
            foreach (DataColumn col in kosim.Columns)
            {
                col.ColumnMapping = MappingType.Attribute;
            }
            Periode = Add(new KosimTable<PeriodeRow>("Periode"));
            GenerierungGebietsdaten = Add(new KosimTable<GenerierungGebietsdatenRow>("GenerierungGebietsdaten"));
            Stoffgroessen = Add(new KosimTable<StoffgroessenRow>("Stoffgroessen"));
            ParametersatzAbflussBefestigt = Add(new KosimTable<ParametersatzAbflussBefestigtRow>("ParametersatzAbflussBefestigt"));
            ParametersatzAbflussUnbefestigt = Add(new KosimTable<ParametersatzAbflussUnbefestigtRow>("ParametersatzAbflussUnbefestigt"));
            ParametersatzAbflussNatuerlich = Add(new KosimTable<ParametersatzAbflussNatuerlichRow>("ParametersatzAbflussNatuerlich"));
            ParametersatzTWAbflussspende = Add(new KosimTable<ParametersatzTWAbflussspendeRow>("ParametersatzTWAbflussspende"));
            StoffRW = Add(new KosimTable<StoffRWRow>("StoffRW"));
            StoffRWElement = Add(new KosimTable<StoffRWElementRow>("StoffRWElement"));
            StoffTW = Add(new KosimTable<StoffTWRow>("StoffTW"));
            StoffTWElement = Add(new KosimTable<StoffTWElementRow>("StoffTWElement"));
            Mischwasserbauwerk = Add(new KosimTable<MischwasserbauwerkRow>("Mischwasserbauwerk"));
            Regenrueckhaltebecken = Add(new KosimTable<RegenrueckhaltebeckenRow>("Regenrueckhaltebecken"));
            Regenwasserbehandlung = Add(new KosimTable<RegenwasserbehandlungRow>("Regenwasserbehandlung"));
            Klaeranlage = Add(new KosimTable<KlaeranlageRow>("Klaeranlage"));
            Gebiet = Add(new KosimTable<GebietRow>("Gebiet"));
            Flaeche = Add(new KosimTable<FlaecheRow>("Flaeche"));
            Aussengebiet = Add(new KosimTable<AussengebietRow>("Aussengebiet"));
            Einzeleinleiter = Add(new KosimTable<EinzeleinleiterRow>("Einzeleinleiter"));
            Transport = Add(new KosimTable<TransportRow>("Transport"));
            SystemScreen = Add(new KosimTable<SystemScreenRow>("SystemScreen"));
        }

        private KosimTable<T> Add<T>(KosimTable<T> table) where T : KosimRow
        {
            Tables.Add(table);
            return table;
        }

        public KosimTable<kosimRow> kosim { get; }
        public KosimTable<PeriodeRow> Periode { get; }
        public KosimTable<GenerierungGebietsdatenRow> GenerierungGebietsdaten { get; }
        public KosimTable<StoffgroessenRow> Stoffgroessen { get; }
        public KosimTable<ParametersatzAbflussBefestigtRow> ParametersatzAbflussBefestigt { get; }
        public KosimTable<ParametersatzAbflussUnbefestigtRow> ParametersatzAbflussUnbefestigt { get; }
        public KosimTable<ParametersatzAbflussNatuerlichRow> ParametersatzAbflussNatuerlich { get; }
        public KosimTable<ParametersatzTWAbflussspendeRow> ParametersatzTWAbflussspende { get; }
        public KosimTable<StoffRWRow> StoffRW { get; }
        public KosimTable<StoffRWElementRow> StoffRWElement { get; }
        public KosimTable<StoffTWRow> StoffTW { get; }
        public KosimTable<StoffTWElementRow> StoffTWElement { get; }
        public KosimTable<MischwasserbauwerkRow> Mischwasserbauwerk { get; }
        public KosimTable<RegenrueckhaltebeckenRow> Regenrueckhaltebecken { get; }
        public KosimTable<RegenwasserbehandlungRow> Regenwasserbehandlung { get; }
        public KosimTable<KlaeranlageRow> Klaeranlage { get; }
        public KosimTable<GebietRow> Gebiet { get; }
        public KosimTable<FlaecheRow> Flaeche { get; }
        public KosimTable<AussengebietRow> Aussengebiet { get; }
        public KosimTable<EinzeleinleiterRow> Einzeleinleiter { get; }
        public KosimTable<TransportRow> Transport { get; }
        public KosimTable<SystemScreenRow> SystemScreen { get; }

        /// <summary>
        /// Zeile mit Id (Spalte "id"); die Spalten folgen den Eigenschaften der Zeilenklasse, Zahlen und Schalter mit 0/false vorbelegt.
        /// </summary>
        public abstract class KosimRow : DataRow
        {
            protected KosimRow(DataRowBuilder rb) : base(rb) { }

            protected T Get<T>([CallerMemberName] string spalte = null) => this[spalte] is T wert ? wert : default(T);

            protected void Set(object wert, [CallerMemberName] string spalte = null) => this[spalte] = wert ?? DBNull.Value;

            public int id { get => Get<int>(); set => Set(value); }

            public string Bezeichnung { get => Get<string>(); set => Set(value); }
        }

        /// <summary>Systemelement mit Datenart, Lage und Ziel (Id des unterhalb liegenden Elements).</summary>
        public abstract class ElementRow : KosimRow
        {
            protected ElementRow(DataRowBuilder rb) : base(rb) { }
            public int Datenart { get => Get<int>(); set => Set(value); }
            public double GKKHoch { get => Get<double>(); set => Set(value); }
            public double GKKRechts { get => Get<double>(); set => Set(value); }
            public int IDZiel { get => Get<int>(); set => Set(value); }
        }

        public class kosimRow : KosimRow
        {
            internal kosimRow(DataRowBuilder rb) : base(rb) { }
            public string version { get => Get<string>(); set => Set(value); }
            public bool fracht { get => Get<bool>(); set => Set(value); }
            public bool kfwert { get => Get<bool>(); set => Set(value); }
            public bool versickerung { get => Get<bool>(); set => Set(value); }
        }

        public class PeriodeRow : KosimRow
        {
            internal PeriodeRow(DataRowBuilder rb) : base(rb) { }
        }

        public class GenerierungGebietsdatenRow : KosimRow
        {
            internal GenerierungGebietsdatenRow(DataRowBuilder rb) : base(rb) { }
            public int FlaecheBefestigtAnlegen { get => Get<int>(); set => Set(value); }
            public bool FlaecheNatuerlichAnlegen { get => Get<bool>(); set => Set(value); }
            public bool FlaecheTeilbefestigtAnlegen { get => Get<bool>(); set => Set(value); }
            public bool FlaecheUnbefestigtAnlegen { get => Get<bool>(); set => Set(value); }
        }

        public class StoffgroessenRow : KosimRow
        {
            internal StoffgroessenRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>Regenwetter-Parametersatz befestigter Flächen.</summary>
        public class ParametersatzAbflussBefestigtRow : KosimRow
        {
            internal ParametersatzAbflussBefestigtRow(DataRowBuilder rb) : base(rb) { }
            public int Datenart { get => Get<int>(); set => Set(value); }
            public int Flaechentyp { get => Get<int>(); set => Set(value); }
            public double VBen { get => Get<double>(); set => Set(value); }
            public double VMuld { get => Get<double>(); set => Set(value); }
            public double StartwertBenetzungspeicher { get => Get<double>(); set => Set(value); }
            public double StartwertMuldenauffuellgrad { get => Get<double>(); set => Set(value); }
            public double PsiA { get => Get<double>(); set => Set(value); }
            public double PsiE { get => Get<double>(); set => Set(value); }
            public bool SpeicherkonstanteKonstant { get => Get<bool>(); set => Set(value); }
            public double CharakteristischeRegenspende { get => Get<double>(); set => Set(value); }
            public double SpeicherkonstanteMax { get => Get<double>(); set => Set(value); }
            public double SpeicherkonstanteMin { get => Get<double>(); set => Set(value); }
        }

        /// <summary>Regenwetter-Parametersatz unbefestigter Flächen (mit Versickerung).</summary>
        public class ParametersatzAbflussUnbefestigtRow : ParametersatzAbflussBefestigtRow
        {
            internal ParametersatzAbflussUnbefestigtRow(DataRowBuilder rb) : base(rb) { }
            public int TypBoden { get => Get<int>(); set => Set(value); }
            public double Anfangsinfiltrationsrate { get => Get<double>(); set => Set(value); }
            public double Endinfiltrationsrate { get => Get<double>(); set => Set(value); }
            public double StartwertInfiltrationsrate { get => Get<double>(); set => Set(value); }
            public double Regenerationskonstante { get => Get<double>(); set => Set(value); }
            public double Rueckgangskonstante { get => Get<double>(); set => Set(value); }
        }

        public class ParametersatzAbflussNatuerlichRow : KosimRow
        {
            internal ParametersatzAbflussNatuerlichRow(DataRowBuilder rb) : base(rb) { }
            public int Datenart { get => Get<int>(); set => Set(value); }
            public double CurveNumber { get => Get<double>(); set => Set(value); }
            public double Basisabflussspende { get => Get<double>(); set => Set(value); }
            public double CharakteristischeRegenspende1 { get => Get<double>(); set => Set(value); }
        }

        /// <summary>Trockenwetter-Gebietsabflussspende (Siedlungstyp).</summary>
        public class ParametersatzTWAbflussspendeRow : KosimRow
        {
            internal ParametersatzTWAbflussspendeRow(DataRowBuilder rb) : base(rb) { }
            public int Datenart { get => Get<int>(); set => Set(value); }
            public int TypSpezifischerWasserverbrauch { get => Get<int>(); set => Set(value); }
            public double SpezifischerWasserverbrauch { get => Get<double>(); set => Set(value); }
            public int IDPeriodeWasserverbrauch { get => Get<int>(); set => Set(value); }
            public int TypSpezFremdwasseranfall { get => Get<int>(); set => Set(value); }
            public double SpezifischerFremdwasseranfall { get => Get<double>(); set => Set(value); }
            public int IDPeriodeFremdwasserganglinie { get => Get<int>(); set => Set(value); }
        }

        /// <summary>Stofftabelle eines Regenwetter-Parametersatzes (IDRW).</summary>
        public class StoffRWRow : KosimRow
        {
            internal StoffRWRow(DataRowBuilder rb) : base(rb) { }
            public int IDRW { get => Get<int>(); set => Set(value); }
        }

        public class StoffRWElementRow : KosimRow
        {
            internal StoffRWElementRow(DataRowBuilder rb) : base(rb) { }
            public int IDStoffRW { get => Get<int>(); set => Set(value); }
            public int IDStoff { get => Get<int>(); set => Set(value); }
            public int modus { get => Get<int>(); set => Set(value); }
            public double CrConst { get => Get<double>(); set => Set(value); }
            public double Pab { get => Get<double>(); set => Set(value); }
            public double AbtragK2 { get => Get<double>(); set => Set(value); }
            public double Pmax { get => Get<double>(); set => Set(value); }
            public double AkkuK1 { get => Get<double>(); set => Set(value); }
            public double PvtNull { get => Get<double>(); set => Set(value); }
        }

        /// <summary>Stofftabelle einer Trockenwetter-Gebietsabflussspende (IDTW).</summary>
        public class StoffTWRow : KosimRow
        {
            internal StoffTWRow(DataRowBuilder rb) : base(rb) { }
            public int IDTW { get => Get<int>(); set => Set(value); }
        }

        public class StoffTWElementRow : KosimRow
        {
            internal StoffTWElementRow(DataRowBuilder rb) : base(rb) { }
            public int IDStoffTW { get => Get<int>(); set => Set(value); }
            public int IDStoff { get => Get<int>(); set => Set(value); }
            public int TypVerschmutzung { get => Get<int>(); set => Set(value); }
            public double Verschmutzung { get => Get<double>(); set => Set(value); }
            public int IDPeriode { get => Get<int>(); set => Set(value); }
        }

        /// <summary>Becken (Länge, Breite, Tiefe, Volumen).</summary>
        public abstract class BeckenRow : ElementRow
        {
            protected BeckenRow(DataRowBuilder rb) : base(rb) { }
            public double Laenge { get => Get<double>(); set => Set(value); }
            public double Breite { get => Get<double>(); set => Set(value); }
            public double Volumen { get => Get<double>(); set => Set(value); }
            public double Boeschungsneigung { get => Get<double>(); set => Set(value); }
        }

        public class MischwasserbauwerkRow : BeckenRow
        {
            internal MischwasserbauwerkRow(DataRowBuilder rb) : base(rb) { }
            public int mischwasserbauwerktyp { get => Get<int>(); set => Set(value); }
            public bool BeckenOffen { get => Get<bool>(); set => Set(value); }
            public double Tiefe { get => Get<double>(); set => Set(value); }
            public int TypDrosselabfluss { get => Get<int>(); set => Set(value); }
            public double DrosselleistungKonstant { get => Get<double>(); set => Set(value); }
        }

        public class RegenrueckhaltebeckenRow : BeckenRow
        {
            internal RegenrueckhaltebeckenRow(DataRowBuilder rb) : base(rb) { }
            public bool BeckenOffen { get => Get<bool>(); set => Set(value); }
            public double Tiefe { get => Get<double>(); set => Set(value); }
            public int QabDrosselArt1 { get => Get<int>(); set => Set(value); }
            public double DrosselleistungKonstantDrossel1 { get => Get<double>(); set => Set(value); }
        }

        public class RegenwasserbehandlungRow : BeckenRow
        {
            internal RegenwasserbehandlungRow(DataRowBuilder rb) : base(rb) { }
            public int TypUeberlauf { get => Get<int>(); set => Set(value); }
            public double Porenvolumen { get => Get<double>(); set => Set(value); }
            public double HoeheFilterkoerper { get => Get<double>(); set => Set(value); }
            public double HoeheRetRaum { get => Get<double>(); set => Set(value); }
            public int TypAblaufleistung { get => Get<int>(); set => Set(value); }
            public double Ablaufleistung { get => Get<double>(); set => Set(value); }
        }

        public class KlaeranlageRow : ElementRow
        {
            internal KlaeranlageRow(DataRowBuilder rb) : base(rb) { }
        }

        public class GebietRow : ElementRow
        {
            internal GebietRow(DataRowBuilder rb) : base(rb) { }
            public int TypEinwohnerwerte { get => Get<int>(); set => Set(value); }
            public double Einwohnerwerte { get => Get<double>(); set => Set(value); }
            public int Neigungsgruppe { get => Get<int>(); set => Set(value); }
            public bool NiederschlagsbedingtesFW { get => Get<bool>(); set => Set(value); }
            public int IDParametersatzTWAbflussspende { get => Get<int>(); set => Set(value); }
        }

        /// <summary>Teilfläche eines Gebiets oder Außengebiets (IDGebiet).</summary>
        public class FlaecheRow : KosimRow
        {
            internal FlaecheRow(DataRowBuilder rb) : base(rb) { }
            public int Datenart { get => Get<int>(); set => Set(value); }
            public int IDGebiet { get => Get<int>(); set => Set(value); }
            public int flaechentyp { get => Get<int>(); set => Set(value); }
            public int TypFlaeche { get => Get<int>(); set => Set(value); }
            public double Flaeche { get => Get<double>(); set => Set(value); }
            public int TypFliesszeitOberflaeche { get => Get<int>(); set => Set(value); }
            public double FliesszeitOberflaeche { get => Get<double>(); set => Set(value); }
            public int TypLaengsteFliesszeitKanal { get => Get<int>(); set => Set(value); }
            public double LaengsteFliesszeitKanal { get => Get<double>(); set => Set(value); }
            public int IDParametersatzAbfluss { get => Get<int>(); set => Set(value); }
        }

        public class AussengebietRow : ElementRow
        {
            internal AussengebietRow(DataRowBuilder rb) : base(rb) { }
            public double Laenge { get => Get<double>(); set => Set(value); }
            public double HoeheOben { get => Get<double>(); set => Set(value); }
            public double HoeheUnten { get => Get<double>(); set => Set(value); }
            public double Gefaelle { get => Get<double>(); set => Set(value); }
        }

        public class EinzeleinleiterRow : ElementRow
        {
            internal EinzeleinleiterRow(DataRowBuilder rb) : base(rb) { }
            public bool PeriodischeEinleitung { get => Get<bool>(); set => Set(value); }
            public int TypWasserverbrauch { get => Get<int>(); set => Set(value); }
            public double Wasserverbrauch { get => Get<double>(); set => Set(value); }
            public double Einwohnerwerte { get => Get<double>(); set => Set(value); }
        }

        /// <summary>Transportstrecke zum Ziel (IDZiel).</summary>
        public class TransportRow : ElementRow
        {
            internal TransportRow(DataRowBuilder rb) : base(rb) { }
            public int transporttyp { get => Get<int>(); set => Set(value); }
            public int TypTranslation { get => Get<int>(); set => Set(value); }
            public bool FliesszeitBerechnen { get => Get<bool>(); set => Set(value); }
            public double Fliesszeit { get => Get<double>(); set => Set(value); }
        }

        /// <summary>Lage und Beschriftung eines Elements im Systemplan (IDElement).</summary>
        public class SystemScreenRow : KosimRow
        {
            internal SystemScreenRow(DataRowBuilder rb) : base(rb) { }
            public int IDElement { get => Get<int>(); set => Set(value); }
            public double X { get => Get<double>(); set => Set(value); }
            public double Y { get => Get<double>(); set => Set(value); }
            public int LabelOrientierung { get => Get<int>(); set => Set(value); }
            public int TextOrientierung { get => Get<int>(); set => Set(value); }
            public double Schriftgroesse { get => Get<double>(); set => Set(value); }
            public int LabelModus { get => Get<int>(); set => Set(value); }
        }
    }

    /// <summary>
    /// Tabelle einer Zeilenart: die Spalten sind die Eigenschaften der Zeilenklasse (Basisklassen zuerst).
    /// </summary>
    public class KosimTable<TRow> : DataTable where TRow : KosimInventory.KosimRow
    {
        internal KosimTable(string name) : base(name)
        {
            var typen = new List<Type>();
            for (Type t = typeof(TRow); t != typeof(DataRow); t = t.BaseType)
            {
                typen.Insert(0, t);
            }
            foreach (PropertyInfo pi in typen.SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
            {
                DataColumn col = Columns.Add(pi.Name, pi.PropertyType);
                if (pi.PropertyType.IsValueType)
                {
                    col.DefaultValue = Activator.CreateInstance(pi.PropertyType);
                }
            }
        }

        protected override Type GetRowType() => typeof(TRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (TRow)Activator.CreateInstance(typeof(TRow), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { builder }, null);
        }

        public new TRow NewRow() => (TRow)base.NewRow();

        public IEnumerable<TRow> Zeilen => Rows.Cast<TRow>();

        /// <summary>Zeile mit der Id oder null.</summary>
        public TRow FindById(int id) => Zeilen.FirstOrDefault(r => r.id == id);
    }
}
