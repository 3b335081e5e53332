using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Hilfsklasse für die Auswahlboxen, um auch einen Auswahlwert anzeigen zu lassen und dann z.B. die Werte der Übergebenen
    /// Enumeration auszugeben.
    /// </summary>
    public class ComboObjekt<T>
    {
        #region Felder

        T _enWert;

        string _displayString;

        #endregion

        #region Konstruktors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ComboObjekt(T enWert, string displayString)
        {
            _enWert = enWert;
            _displayString = displayString;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt an, um welches Objekt des Enums es sich handelt.
        /// </summary>
        public T EnumValue
        {
            // Read-only, so the wrapped value is fixed at construction while the display text is
            // shown separately.
            get { return _enWert; }
        }

        #endregion

        #region Überschreibungen

        /// <summary>
        /// Methode, die den display String ausgibt.
        /// </summary>
        public override string ToString()
        {
            // Selection boxes show an item through ToString, so this returns the display text
            // rather than the wrapped value.
            return _displayString;
        }

        #endregion
    }

    /// <summary>
    /// Klasse für die ListViewItem, die pro Item das zugehörige Importobjekt,
    /// den Anzeigetext sowie den Auswahl- und Fettdruckstatus enthält.
    /// </summary>
    internal class ListViewItemDef
    {
        #region Properties

        /// <summary>
        /// Identifies which import object the entry stands for, independent of its shown text.
        /// </summary>
        internal ENetzImportObjekte ImportObjekt { get; set; }
        
        internal string Text { get; set; }

        internal bool Checked { get; set; }

        internal bool Bold { get; set; }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Describes one list entry; Checked sets the initial tick and Bold the emphasis for that
        /// import object.
        /// </summary>
        public ListViewItemDef(ENetzImportObjekte importObjekt, string text, bool isChecked, bool bold)
        {
            ImportObjekt = importObjekt;
            Text = text;
            Checked = isChecked;
            Bold = bold;
        }

        #endregion
    }
}
