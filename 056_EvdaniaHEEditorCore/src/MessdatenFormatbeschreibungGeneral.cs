/*
 * Describes the layout of a delimited measurement-data text file: the column and decimal
 * separators, the line holding the headings, where data starts, and one column type per column.
 * The column types live in an array whose length follows ColCount. Changing ColCount resizes that
 * array through InitializeSpaltendefinitionen, which keeps existing entries and fills new ones.
 * The indexer writes single types and raises ColTypeChanged. Consumers read the data-column
 * selection through the two GetFinale methods and the date column through GetDatumSpaltenIndex.
 * GetStandardMessdatenBeschreibung builds a preset; Clone shares the column array with its source,
 * while DeepCopy copies it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using System.Xml.Serialization;
using static Evdania.ImportExport.MessdatenImport.MessdatenEnums;
using Evdania.Gui.Forms;
using System.Globalization;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    [Serializable]
    public class MessdatenFormatbeschreibungGeneral
    {
        private string _Name;
        private EMessdatenSpaltenTyp[] _SpaltenDefinitionen;
        private NamenAusSpaltenueberschriften _SpaltenUeberschriftDefinition;        
        

        #region Methoden

        /// <summary>
        /// Order matters here: ColCount must already be 1 when InitializeSpaltendefinitionen(true)
        /// runs, because that call builds an array of _ColCount entries and writes index 0. The
        /// result is a one-column array holding DatumZeit.
        /// </summary>
        public MessdatenFormatbeschreibungGeneral()
        {
            m_bCopyConstructor = false;
            SpaltenUeberschriftDefinition = new NamenAusSpaltenueberschriften();
            // Because _ColCount is still 0 and this is not a copy, the setter takes its else
            // branch and stores 1 whatever value is passed, without touching the array.
            ColCount = 1; //is = 0 at start
            StartOfData = 0;
            HeaderRowLineNumber = 0;
            // Separators default to the first character of the current thread culture's list
            // separator and decimal separator, e.g. ';' and ',' under a German culture.
            ColSeperator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0];
            DecSeperator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            Comment = "";
            InitializeSpaltendefinitionen(true);
        }

        /// <summary>
        /// Builds its own copy of the column types, but the heading rule object and the Header
        /// array are still shared with the source.
        /// </summary>
        public MessdatenFormatbeschreibungGeneral (MessdatenFormatbeschreibungGeneral messdatenFormatbeschreibung)
        {
            // Must be set before ColCount: it lets the setter resize from 0, so the source's
            // column count is taken instead of being forced to 1.
            m_bCopyConstructor = true;
            // With a source of 291 columns this grows from 0 to 291; because the old count is 0,
            // the new entries keep the enum's default value rather than Ignorieren, and the array
            // copy below replaces them anyway.
            ColCount = messdatenFormatbeschreibung.ColCount;
            StartOfData = messdatenFormatbeschreibung.StartOfData;
            HeaderRowLineNumber = messdatenFormatbeschreibung.HeaderRowLineNumber;
            Name = messdatenFormatbeschreibung.Name;
            ColSeperator = messdatenFormatbeschreibung.ColSeperator;
            DecSeperator = messdatenFormatbeschreibung.DecSeperator;
            Comment = messdatenFormatbeschreibung.Comment;
            SpaltenUeberschriftDefinition = messdatenFormatbeschreibung.SpaltenUeberschriftDefinition;
            Header = messdatenFormatbeschreibung.Header;
            // Replaces the array built by the ColCount setter above with a copy of the source's
            // array, so the copy does not share it.
            SpaltenDefinitionen = messdatenFormatbeschreibung.SpaltenDefinitionen?.ToArray();
            
        }

        /// <summary>
        /// Raised only by the indexer setter; resizing, direct writes to SpaltenDefinitionen and
        /// GetDatumSpaltenIndex change types without raising it.
        /// </summary>
        public event EventHandler ColTypeChanged;
        
        /// <summary>
        /// The actual Array of already allocated Columns
        /// </summary>
        public EMessdatenSpaltenTyp[] SpaltenDefinitionen
        {
            get { return _SpaltenDefinitionen; }
            set { _SpaltenDefinitionen = value; }
        }


        /// <summary>
        /// returns, how many cols the decription has/needs
        /// </summary>
        public int ColCount
        {
            get { return _ColCount; }
            // While _ColCount is 0 on a non-copy, any assigned value becomes 1. After that, the
            // value is stored first and the array is then resized, since
            // InitializeSpaltendefinitionen allocates with _ColCount.
            set
            {
                if (_ColCount > 0 || m_bCopyConstructor)
                {
                    int oldValue = _ColCount;
                    int newValue = value;

                    _ColCount = value;

                    //existing SpaltenDefinition will be saved and extended
                    InitializeSpaltendefinitionen(false, oldValue, newValue);
                }
                else _ColCount = 1;
            }
        }

        public int StartOfData
        {
            get { return _SkipLineCount; }
            set { _SkipLineCount = value; }
        }


        public int HeaderRowLineNumber
        {
            get { return _HeaderRowLineNumber; }
            set { _HeaderRowLineNumber = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public char ColSeperator
        {
            get { return _ColSeperator; }
            set { _ColSeperator = value; }
        }

        public char DecSeperator
        {
            get { return _DecSeperator; }
            set { _DecSeperator = value; }
        }

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        public NamenAusSpaltenueberschriften SpaltenUeberschriftDefinition
        {
            get { return _SpaltenUeberschriftDefinition; }
            set { _SpaltenUeberschriftDefinition = value; }
        }

        private int _ColCount;
        private int _SkipLineCount;
        private int _HeaderRowLineNumber;
        private char _ColSeperator;
        private char _DecSeperator;
        private string _Comment;
        
        //for internal use, not to be serialized
        [XmlIgnore]
        private string[] _Header;
        /// <summary>
        /// True only on instances made by the copy constructor; it stays true, so their ColCount
        /// setter never takes the force-to-1 branch.
        /// </summary>
        private bool m_bCopyConstructor;
        [XmlIgnore]
        public string[] Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        
        /// <summary>
        /// Typesafe Accessor to the Items, get sets only when in valid range, set calls ColTypeChanged
        /// </summary>
        /// <param name="index">column index</param>
        /// <returns></returns>
        public EMessdatenSpaltenTyp this[int index]
        {
            // Indices at or beyond the array's length read as Ignorieren, so callers may ask for
            // columns the description does not cover.
            get{
                if (index < _SpaltenDefinitionen.Count()) return _SpaltenDefinitionen[index];
                else return EMessdatenSpaltenTyp.Ignorieren;       
                }
            // Writes beyond the array are dropped without error and raise no event; only an
            // accepted write raises ColTypeChanged.
            set{
                if (index < _SpaltenDefinitionen.Count())
                {
                    _SpaltenDefinitionen[index] = value; 
                    ColTypeChanged?.Invoke(this, new EventArgs());
                }
                }
            
        }


        /// <summary>
        /// Keeps only columns whose type has a numeric value from 1 to 99, keyed by column index;
        /// all other types are left out.
        /// </summary>
        public Dictionary<int, EMessdatenSpaltenTyp> GetFinaleFormatbeschreibungOhneDatumZeit()
        {
            Dictionary<int, EMessdatenSpaltenTyp> msBeschr = new Dictionary<int, EMessdatenSpaltenTyp>();
            for (int i = 0; i < SpaltenDefinitionen.Length; i++)
            {
                if (((int)SpaltenDefinitionen[i] > 0) && ((int)SpaltenDefinitionen[i] < 100))
                {
                    msBeschr.Add(i, SpaltenDefinitionen[i]);
                }
            }
            return msBeschr;
        }

        /// <summary>
        /// Applies the same filter as GetFinaleFormatbeschreibungOhneDatumZeit but returns only the
        /// indices, in ascending order, so both results line up.
        /// </summary>
        public int[] GetFinaleIndecesOhneDatumZeit()
        {
            List<int> indices = new List<int>();

            for (int i = 0; i < SpaltenDefinitionen.Length; i++)
            {
                if (((int)SpaltenDefinitionen[i] > 0) && ((int)SpaltenDefinitionen[i] < 100))
                {
                    indices.Add(i);
                }
            }
            return indices.ToArray();
        }

        #endregion
        public override string ToString()
        {            
            return Name;
        }

        /// <summary>
        /// Setting ColCount to 291 grows the one-entry array, keeping DatumZeit at index 0 and
        /// filling 1 to 290 with Ignorieren. Name stays null, so ToString returns null.
        /// </summary>
        public static MessdatenFormatbeschreibungGeneral GetStandardMessdatenBeschreibung()
        {
            MessdatenFormatbeschreibungGeneral SRm = new MessdatenFormatbeschreibungGeneral();
            SRm.HeaderRowLineNumber = 8;
            SRm.StartOfData = 8;
            SRm.ColSeperator = ';';
            SRm.DecSeperator = ',';
            SRm.Comment = "Standard-Beschreibung";
            SRm.ColCount = 291;
            SRm.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Vorne = 9;
            SRm.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Hinten = 4;
            SRm.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Vorne = "(";
            SRm.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Hinten = ")";
            // Regel is assigned twice and the second assignment wins, so headings are trimmed by a
            // fixed 9 front and 4 back characters. The bracket markers stay stored but are unused
            // under that rule.
            SRm.SpaltenUeberschriftDefinition.Regel = NamenAusSpaltenueberschriften.ERegeln.BisZuEinemBestimmtenZeichenLoeschen;
            SRm.SpaltenUeberschriftDefinition.Regel = NamenAusSpaltenueberschriften.ERegeln.FesteAnzahlZeichenLoeschen;

            // Column 0 loses its DatumZeit type and column 2 becomes the date column.
            SRm[0] = EMessdatenSpaltenTyp.Ignorieren;
            SRm[2] = EMessdatenSpaltenTyp.DatumZeit;

            // Fills groups of four starting at column 5: coz runs 5, 9, ... 285, and the last
            // group ends at 288. This gives 71 groups of Wasserstand, Ignorieren, Durchfluss,
            // Ignorieren; columns 1, 3, 4, 289 and 290 stay Ignorieren.
            for (int coz = 5; coz < SRm.ColCount - 3; coz = coz + 4)
            {
                SRm[coz] = EMessdatenSpaltenTyp.Wasserstand;
                SRm[coz + 1] = EMessdatenSpaltenTyp.Ignorieren;
                SRm[coz + 2] = EMessdatenSpaltenTyp.Durchfluss;
                SRm[coz + 3] = EMessdatenSpaltenTyp.Ignorieren;
            }
            return SRm;
        }

        /// <summary>
        /// Shallow copy: after ColCount resizes the clone's own array, SpaltenDefinitionen is
        /// replaced by the source's array reference, so column type changes through either object
        /// show in both. Event subscribers are not copied.
        /// </summary>
        public MessdatenFormatbeschreibungGeneral Clone()
        {
            MessdatenFormatbeschreibungGeneral clone = new MessdatenFormatbeschreibungGeneral();
            clone.ColCount = this.ColCount;
            clone.StartOfData = this.StartOfData;
            clone.HeaderRowLineNumber = this.HeaderRowLineNumber;
            clone.Name = this.Name;
            clone.ColSeperator = this.ColSeperator;
            clone.DecSeperator = this.DecSeperator;
            clone.Comment = this.Comment;
            clone.SpaltenUeberschriftDefinition = this.SpaltenUeberschriftDefinition;
            clone.Header = this.Header;
            clone.SpaltenDefinitionen = this.SpaltenDefinitionen;

            return clone;
        }
        /// <summary>
        /// 
        /// method to correct an error in the beschreibung: no Datetime-Col selected
        /// index of time/date is first non standard 
        /// </summary>
        /// <param name="erzeugeDatumSpalteWennNichtExistent">if false, then -1 is returned</param>
        public int GetDatumSpaltenIndex(bool erzeugeDatumSpalteWennNichtExistent = true)
        {
            // With the flag set and no DatumZeit column, column 0 is overwritten whatever type it
            // held, and no ColTypeChanged is raised. An empty array returns -1 in both modes.
            int index = Array.IndexOf(SpaltenDefinitionen, EMessdatenSpaltenTyp.DatumZeit);
            if((index == -1)&&(SpaltenDefinitionen.Length!=0))
            {
                if (erzeugeDatumSpalteWennNichtExistent)
                {
                    SpaltenDefinitionen[0] = EMessdatenSpaltenTyp.DatumZeit;
                    return 0;
                }
                else return -1;
            }
            return index;
        }



        /// <summary>
        /// method that encapsulates the function initialization of the Coldifinitions
        /// also prevents over- and underbound initialization of the definition array if coloffsets are changing
        /// </summary>
        /// <param name="firstTime">external imput that indetifies, that the first calls initializes array</param>
        /// <param name="oldValue_ColCount"> value before change</param>
        /// <param name="newValue_ColCount"> value after change</param>
        /// <returns></returns>
        private void InitializeSpaltendefinitionen(bool firstTime, int? oldValue_ColCount = null,int? newValue_ColCount = null)
        {
            int oldValue = oldValue_ColCount.GetValueOrDefault();
            int newValue= newValue_ColCount.GetValueOrDefault();
            //initialize array if empty
            if (firstTime)
            {
                // Needs _ColCount of at least 1, since index 0 is written right after.
                SpaltenDefinitionen = new EMessdatenSpaltenTyp[_ColCount];
                SpaltenDefinitionen[0] = EMessdatenSpaltenTyp.DatumZeit;
                for (int i = 1; i < _ColCount; i++)
                {
                    SpaltenDefinitionen[i] = EMessdatenSpaltenTyp.Ignorieren;
                }
            }
            else
            {
                //save allocation
                if(!oldValue_ColCount.HasValue || !newValue_ColCount.HasValue || oldValue == newValue) return;
                // Nothing happens when either count is missing or both are equal, so setting the
                // same ColCount again leaves the array untouched. A missing array is treated as
                // all default entries.
                EMessdatenSpaltenTyp[] tempValue = (SpaltenDefinitionen != null) ? SpaltenDefinitionen.ToArray() : new EMessdatenSpaltenTyp[_ColCount];

                //allocate new array
                SpaltenDefinitionen = new EMessdatenSpaltenTyp[_ColCount];

                //fill new setting with old value and optionally new null-allocations
                if (oldValue < newValue)
                {
                    //copy all old settings to the new array
                    Array.Copy(tempValue, SpaltenDefinitionen, Convert.ToInt32(oldValue_ColCount));
                    //paint the rest of the array with KeineDatenSpalte
                    if (oldValue_ColCount > 0)
                    {
                        for (int i = oldValue_ColCount.Value; i < newValue_ColCount; i++)
                        {
                            SpaltenDefinitionen[i] = EMessdatenSpaltenTyp.Ignorieren;
                        }
                    }

                    //in case the col number decreases, an old value bigger then the new value could be saved
                    //prevention: it cant result in an overbound error

                }
                else if (newValue_ColCount < oldValue_ColCount)
                {
                    // Shrinking keeps the first newValue entries and drops the rest, e.g. going
                    // from 5 to 2 keeps indices 0 and 1.
                    Array.Copy(tempValue, SpaltenDefinitionen, Convert.ToInt32(newValue_ColCount));
                }

            }
        }
        /// <summary>
        /// creates a new empty dictionary, containing the Messdatenspaltentypes from EMessdatenSpaltenTyp
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, int> LoadTargetTablesDict()
        {
            Dictionary<string, int> TargerTableNames = new Dictionary<string, int>();
            if (EditorManager.Manager.Katalog!=null)
            {
                foreach (var name in Enum.GetValues(typeof(EMessdatenSpaltenTyp)))
                {
                    TargerTableNames.Add(EditorManager.Manager.Katalog.GetEnumString(typeof(EMessdatenSpaltenTyp), (int)name), (int)name);
                }
            }
            return TargerTableNames;
        }

        /// <summary>
        /// erstellt eine tiefe Kopie des Objektes
        /// </summary>
        /// <returns></returns>
        public MessdatenFormatbeschreibungGeneral DeepCopy()
        {
            // Goes through the copy constructor, so unlike Clone the column array is copied.
            return new MessdatenFormatbeschreibungGeneral(this);
        }
    }
}
