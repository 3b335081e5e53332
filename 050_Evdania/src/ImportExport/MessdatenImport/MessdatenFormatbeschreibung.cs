/*
 * Describes how a measurement-data text file is laid out: separators, header and data start rows,
 * time zone, the rule for turning column headers into names, and one EMessdatenSpaltenTyp per
 * column. The ColCount setter keeps SpaltenDefinitionen at ColCount entries by resizing it while
 * keeping existing types. The indexer changes single entries and raises ColTypeChanged. The query
 * methods pick the date/time columns and the measurement columns out of that array. DeepCopy gives
 * the copy its own column array, whereas Clone shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using static Evdania.ImportExport.MessdatenImport.MessdatenEnums;

namespace Evdania.ImportExport.MessdatenImport
{
    [Serializable]
    public class MessdatenFormatbeschreibung
    {
        public event EventHandler ColTypeChanged;
        
        /// <summary>
        /// Set only by the copy constructor. It lets the first ColCount assignment there take the
        /// source's count instead of being forced to 1.
        /// </summary>
        private bool m_bCopyConstructor;

        private int _ColCount;
        /// <summary>
        /// While _ColCount is still 0 and no copy is being built, any assigned value is replaced by
        /// 1. Later assignments store the value and resize SpaltenDefinitionen: for example, going
        /// from 1 to 291 keeps entry 0 and fills entries 1 to 290 with Ignorieren.
        /// </summary>
        public int ColCount { get => _ColCount;
            set
            {
                if (_ColCount > 0 || m_bCopyConstructor)
                {
                    var oldValue = _ColCount;
                    var newValue = value;
                    _ColCount = value;
                    InitializeSpaltendefinitionen(false, oldValue, newValue);
                }
                else { _ColCount = 1; }
            }
        }

        public int StartOfData { get; set; }
        public int HeaderRowLineNumber { get; set; }
        public string Name { get; set; }
        public char ColSeperator { get; set; }
        public char DecSeperator { get; set; }
        public string Comment { get; set; }
        public string TimeZone { get; set; }
        public NamenAusSpaltenueberschriften SpaltenUeberschriftDefinition { get; set; }
        [XmlIgnore]
        private string[] _Header;   private EMessdatenDatumZeitTyp m_DatumZeitTyp = EMessdatenDatumZeitTyp.Zusammen;
        /// <summary>
        /// Marked XmlIgnore on both the property and its backing field, so Header is not part of
        /// the XML form.
        /// </summary>
        [XmlIgnore] public string[] Header { get => _Header; set { _Header = value; } }
        /// <summary>
        /// One entry per column, with index 0 for the first column.
        /// </summary>
        public EMessdatenSpaltenTyp[] SpaltenDefinitionen { get; set; }  
        public EMessdatenDatumZeitTyp DatumZeitTyp { get => m_DatumZeitTyp; set => m_DatumZeitTyp = value; }

        public MessdatenFormatbeschreibung()
        {
            m_bCopyConstructor = false;
            SpaltenUeberschriftDefinition = new NamenAusSpaltenueberschriften();
            // The setter turns this into _ColCount = 1 without touching SpaltenDefinitionen; the
            // array is built at the end of the constructor.
            ColCount = 1;
            StartOfData = 0;
            HeaderRowLineNumber = 0;
            // Both separators default to the first character of the current culture's list
            // separator and decimal separator, for example ',' and '.' under en-US.
            ColSeperator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0];
            DecSeperator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            Comment = "";
            TimeZone = "UTC";
            InitializeSpaltendefinitionen(true);
        }

        public MessdatenFormatbeschreibung(MessdatenFormatbeschreibung messdatenFormatbeschreibung)
        {
            m_bCopyConstructor = true;
            // Because m_bCopyConstructor is set, this resizes from 0 to the source's count and
            // creates an array of unset (0) entries. That array is replaced further down by the
            // copy of the source's array.
            ColCount = messdatenFormatbeschreibung.ColCount;
            StartOfData = messdatenFormatbeschreibung.StartOfData;
            HeaderRowLineNumber = messdatenFormatbeschreibung.HeaderRowLineNumber;
            Name = messdatenFormatbeschreibung.Name;
            ColSeperator = messdatenFormatbeschreibung.ColSeperator;
            DecSeperator = messdatenFormatbeschreibung.DecSeperator;
            Comment = messdatenFormatbeschreibung.Comment;
            SpaltenUeberschriftDefinition = messdatenFormatbeschreibung.SpaltenUeberschriftDefinition;
            // Header and SpaltenUeberschriftDefinition are assigned by reference, so the copy
            // shares these objects with the source; SpaltenDefinitionen gets its own array.
            Header = messdatenFormatbeschreibung.Header;
            SpaltenDefinitionen = messdatenFormatbeschreibung.SpaltenDefinitionen?.ToArray();
            DatumZeitTyp = messdatenFormatbeschreibung.DatumZeitTyp;
            TimeZone = messdatenFormatbeschreibung.TimeZone;
        }

        /// <summary>
        /// With firstTime, _ColCount must be at least 1, or setting index 0 throws. Otherwise
        /// nothing happens unless both counts are given and differ. When growing from 0, the new
        /// entries stay at the unset value 0 rather than Ignorieren. For example, shrinking from 5
        /// to 3 keeps entries 0 to 2.
        /// </summary>
        private void InitializeSpaltendefinitionen(bool firstTime, int? oldValue_ColCount = null, int? newValue_ColCount = null)
        {
            /** Setzt die SpaltenDefinition (EMessdatenSpaltenTyp[]): 
             * - Falls die ColCount-Eigenschaft noch nicht gesetzt ist (=null): Setzt die SpaltenDefinitionen auf 0 = DatumZeit und alle weiteren auf 'Ignorieren'
             * - Falls die ColCount-Eigenschaft größer wird: Versucht die vorhandenen vordefinierten Einstellungen beizubehalten und füllt die zusätzlichen hinten mit 'Ignorieren'-Werten auf.
             * - Falls die ColCount-Eigenschaft kleiner wird: Schneidet die Spaltendefinition nach hinten entsprechend ab.
             */
            if (firstTime)
            {
                SpaltenDefinitionen = new EMessdatenSpaltenTyp[_ColCount];
                SpaltenDefinitionen[0] = EMessdatenSpaltenTyp.DatumZeit;
                for (int i = 1; i < _ColCount; i++)
                {
                    SpaltenDefinitionen[i] = EMessdatenSpaltenTyp.Ignorieren;
                }
            }
            else if (oldValue_ColCount == null || newValue_ColCount == null || oldValue_ColCount == newValue_ColCount)
            {
                return;
            }
            else
            {
                // The old entries are saved before SpaltenDefinitionen is replaced. This is needed
                // because the setter has already changed _ColCount, which sizes the new array.
                var spaltenDefinitionenClone = SpaltenDefinitionen is not null ? SpaltenDefinitionen.ToArray() : new EMessdatenSpaltenTyp[_ColCount];
                SpaltenDefinitionen = new EMessdatenSpaltenTyp[_ColCount];

                if (oldValue_ColCount < newValue_ColCount)
                {
                    Array.Copy(spaltenDefinitionenClone, SpaltenDefinitionen, (int)oldValue_ColCount);
                    if (oldValue_ColCount > 0)
                    {
                        for (int i = (int)oldValue_ColCount; i < newValue_ColCount; i++)
                        {
                            SpaltenDefinitionen[i] = EMessdatenSpaltenTyp.Ignorieren;
                        }
                    }
                }
                else if (newValue_ColCount < oldValue_ColCount)
                {
                    Array.Copy(spaltenDefinitionenClone, SpaltenDefinitionen, (int)newValue_ColCount);
                }
            }
        }

        /// <summary>
        /// Reads past the end return Ignorieren, and writes past the end are dropped without an
        /// event. Every in-range write raises ColTypeChanged, even when the value does not change.
        /// </summary>
        public EMessdatenSpaltenTyp this[int index]
        {
            get 
            { 
                if (index < SpaltenDefinitionen.Count()) { return SpaltenDefinitionen[index]; }
                else { return EMessdatenSpaltenTyp.Ignorieren; }
            }

            set
            {
                if (index < SpaltenDefinitionen.Count())
                {
                    SpaltenDefinitionen[index] = value;
                    ColTypeChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Keeps only types with values 1 to 99, that is, the measurement columns. Ignorieren (-1),
        /// unset entries (0) and the date/time types (101 to 103) are left out. For example,
        /// [DatumZeit, Wasserstand, Ignorieren, Durchfluss] gives {1: Wasserstand, 3: Durchfluss}.
        /// </summary>
        public Dictionary<int, EMessdatenSpaltenTyp> GetFinaleFormatbeschreibungOhneDatumZeit()
        {
            Dictionary<int, EMessdatenSpaltenTyp> results = new Dictionary<int, EMessdatenSpaltenTyp>();
            for (int i = 0; i < SpaltenDefinitionen.Length; i++)
            {
                if ((int)SpaltenDefinitionen[i] > 0 && (int)SpaltenDefinitionen[i] < 100)
                {
                    results.Add(i, SpaltenDefinitionen[i]);
                }
            }
            return results;
        }

        /// <summary>
        /// Uses the same 1-to-99 filter but returns only the column indexes, in ascending order.
        /// For example, [DatumZeit, Wasserstand, Ignorieren, Durchfluss] gives [1, 3].
        /// </summary>
        public int[] GetFinaleIndecesOhneDatumZeit()
        {
            List<int> results = new List<int>();
            for (int i = 0; i < SpaltenDefinitionen.Length; i++)
            {
                if ((int)SpaltenDefinitionen[i] > 0 && (int)SpaltenDefinitionen[i] < 100)
                {
                    results.Add(i);
                }
            }
            return results.ToArray();
        }

        public override string ToString()
        {
            return Name;
        }

        public static MessdatenFormatbeschreibung GetStandardMessdatenBeschreibung()
        {
            MessdatenFormatbeschreibung format = new MessdatenFormatbeschreibung();

            // StdMaße für das Messdaten-Standard-Format.
            format.HeaderRowLineNumber = 8;
            format.StartOfData = 8;
            format.ColSeperator = ';';
            format.DecSeperator = ',';
            format.Comment = "Standard-Beschreibung";
            // Grows the array from 1 to 291 entries: index 0 keeps DatumZeit and indexes 1 to 290
            // become Ignorieren, before the specific columns are set below.
            format.ColCount = 291;
            format.TimeZone = "UTC";

            format.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Vorne = 9;
            format.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Hinten = 4;
            format.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Vorne = "(";
            format.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Hinten = ")";
            format.SpaltenUeberschriftDefinition.Regel = NamenAusSpaltenueberschriften.ERegeln.BisZuEinemBestimmtenZeichenLoeschen;
            // The second assignment overrides the first, so the preset removes 9 characters at the
            // front and 4 at the end. The '(' and ')' markers stay stored but are not applied.
            format.SpaltenUeberschriftDefinition.Regel = NamenAusSpaltenueberschriften.ERegeln.FesteAnzahlZeichenLoeschen;

            // Date/time sits in column 2. Column 0, which the constructor set to DatumZeit,
            // becomes Ignorieren so that only one DatumZeit column remains. A fresh instance has
            // no ColTypeChanged handlers yet.
            format[0] = EMessdatenSpaltenTyp.Ignorieren;
            format[2] = EMessdatenSpaltenTyp.DatumZeit;

            // From index 5 the columns repeat in groups of four: Wasserstand, Ignorieren,
            // Durchfluss, Ignorieren. The bound i < 288 keeps i + 3 inside the array. The last
            // group starts at 285 and fills 285 to 288, which leaves 289 and 290 as Ignorieren.
            for (int i = 5; i < format.ColCount - 3; i += 4)
            {
                format[i] = EMessdatenSpaltenTyp.Wasserstand;
                format[i + 1] = EMessdatenSpaltenTyp.Ignorieren;
                format[i + 2] = EMessdatenSpaltenTyp.Durchfluss;
                format[i + 3] = EMessdatenSpaltenTyp.Ignorieren;
            }

            return format;
        }

        /// <summary>
        /// Starts from the default constructor, so setting ColCount first resizes that instance's
        /// one-entry array. SpaltenDefinitionen, Header and SpaltenUeberschriftDefinition are then
        /// assigned by reference, so changing a column type through the clone also changes this
        /// instance.
        /// </summary>
        public MessdatenFormatbeschreibung Clone()
        {
            return new MessdatenFormatbeschreibung
            {
                ColCount = this.ColCount,
                StartOfData = this.StartOfData,
                HeaderRowLineNumber = this.HeaderRowLineNumber,
                Name = this.Name,
                ColSeperator = this.ColSeperator,
                DecSeperator = this.DecSeperator,
                Comment = this.Comment,
                TimeZone = this.TimeZone,
                SpaltenUeberschriftDefinition = this.SpaltenUeberschriftDefinition,
                Header = this.Header,
                SpaltenDefinitionen = this.SpaltenDefinitionen,
                DatumZeitTyp = this.DatumZeitTyp,
            };
        }

        /// <summary>
        /// Gets the index of the column definition for the DateTime column.
        /// If none is found -1 is returned.
        /// </summary>
        public int GetDatumSpaltenIndex(bool erzeugeDatumSpalteWennNichtExistent = true)
        {
            // When no DatumZeit entry exists and the array is not empty, the default argument
            // makes this overwrite column 0 with DatumZeit and return 0, which changes the
            // description in place. With an empty array the result is -1 either way.
            int indexDatSpalte = System.Array.IndexOf(SpaltenDefinitionen, EMessdatenSpaltenTyp.DatumZeit);
            if ((indexDatSpalte == -1) && (SpaltenDefinitionen.Length > 0))
            {
                if (erzeugeDatumSpalteWennNichtExistent)
                {
                    SpaltenDefinitionen[0] = EMessdatenSpaltenTyp.DatumZeit;
                    return 0;
                }

                return -1;
            }

            return indexDatSpalte;
        }

        /// <summary>
        /// Without arguments, the query follows DatumZeitTyp: either the DatumZeit column or the
        /// Datum and Zeit columns. Results are grouped by query type in query order and are
        /// ascending within each group. For example, Getrennt with Zeit at 1 and Datum at 3 gives
        /// [3, 1]. A type listed twice contributes its indexes twice.
        /// </summary>
        public int[] GetSpaltenIndecesFromSpaltenTyp(params EMessdatenSpaltenTyp[] spaltenTypen)
        {
            int[] ergs = new int[] { };

            // Wenn es sich um Daten handelt, die bereits umgewandelt worden sind, muss Datum und Zeit ggf. getrennt werden.
            EMessdatenSpaltenTyp[] query = new EMessdatenSpaltenTyp[] { };
            if (spaltenTypen == null || spaltenTypen.Length == 0)
            {
                if (DatumZeitTyp == EMessdatenDatumZeitTyp.Zusammen)
                {
                    query = new EMessdatenSpaltenTyp[] { EMessdatenSpaltenTyp.DatumZeit };
                }
                else if (DatumZeitTyp == EMessdatenDatumZeitTyp.Getrennt)
                {
                    query = new EMessdatenSpaltenTyp[] { EMessdatenSpaltenTyp.Datum, EMessdatenSpaltenTyp.Zeit };
                }
            }
            else
            {
                query = spaltenTypen.ToArray();
            }

            int[] index = new int[] { };
            foreach (EMessdatenSpaltenTyp spaltenTyp in query) 
            {
                // Maps each entry to its index on a match and to -1 otherwise, then drops the -1s,
                // which leaves every index of spaltenTyp.
                index = SpaltenDefinitionen.Select((typ, index) => typ == spaltenTyp ? index : -1)
                            .Where(index => index != -1)
                            .ToArray();

                if (index != null && index.Length > 0)
                {
                    ergs = ergs.Concat(index).ToArray();
                }
            }

            return ergs;
        }

        /// <summary>
        /// Unlike Clone, this goes through the copy constructor, so the copy gets its own column
        /// array.
        /// </summary>
        public MessdatenFormatbeschreibung DeepCopy()
        {
            return new MessdatenFormatbeschreibung(this);
        }
    }
}
