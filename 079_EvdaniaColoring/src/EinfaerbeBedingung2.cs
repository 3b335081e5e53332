/*
 * Holds one colouring condition: a colour, a condition type and its values (Von/Bis range, Enum,
 * String60, Bool), plus links to its colouring and to a data row. CheckBedingung validates the
 * condition. ReadFromRow and SetRow hand the row conversion to EinfaerbeBedingung2Row.
 */
using Evdania.Extran.Database.Coloring;
using Evdania.Basestructures;
using System.Data;

namespace Evdania.Coloring
{
    internal class EinfaerbeBedingung2 : IEinfaerbeBedingung
    {
        #region member
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
        public int Id { get; set; }
        public int EinfaerbungId { get; set; }
        public IEinfaerbung Einfaerbung { get; set; }
        /// <summary>
        /// A new condition starts with the current Einfaerbung2.VersionNr. ReadFromRow overwrites
        /// this with the stored version.
        /// </summary>
        private int _version = Einfaerbung2.VersionNr;
        public EvdaniaColor EvdaniaColor { get; set; }
        public ETypBedingung TypBedingung { get; set; }
        public double Von { get; set; }
        public double Bis { get; set; }
        public int Enum { get; set; }
        public string String60 { get; set; }
        public bool Bool { get; set; }
        public int AnzahlObjekte { get; set; }

        /// <summary>
        /// Prüft, ob die Parameter korrekt gesetzt sind, und liefert
        /// andernfalls den Fehlercode
        /// </summary>
        /// <returns></returns>
        public EFehlerEinfaerbeBedingung CheckBedingung()
        {
            // The checks run in this order, so a missing colour is reported before a missing
            // value. The value check applies only to String conditions. For example, type String
            // with String60 "" returns KeinWertDefiniert, while a range condition with Von greater
            // than Bis still returns Ok.
            if (EvdaniaColor == null)
                return EFehlerEinfaerbeBedingung.KeineFarbeDefiniert;
            // An EvdaniaColor with neither an ARGB colour nor an index colour counts as no colour.
            if ((EvdaniaColor.Color == null) && (EvdaniaColor.ColorIndex == null))
                return EFehlerEinfaerbeBedingung.KeineFarbeDefiniert;
            if (TypBedingung == ETypBedingung.String && string.IsNullOrEmpty(String60))
                return EFehlerEinfaerbeBedingung.KeinWertDefiniert;
            return EFehlerEinfaerbeBedingung.Ok;
        }

        public object DataRow { get; set; }
        public object Tag { get; set; }
        #endregion
        #region action
        public bool ReadFromRow(DataRow row)
        {
            return EinfaerbeBedingung2Row.ReadFromRow(this, row);
        }

        public bool SetRow(DataRow row)
        {
            return EinfaerbeBedingung2Row.SetRow(this, row);
        }
        #endregion

        public NamedColoredLayer NamedColoredLayer { get; set; }
    }
}
