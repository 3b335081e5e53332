/*
 * Holds one mapping row as five public string fields. ReferenzlistenZuordnung looks rows up by
 * Type and Property, and LoadIsyLtg fills them through the five-argument constructor.
 */
namespace Evdania.Extran.Data.DataObjects
{
    public class RefListZuord
    {
        #region Fields

        public string Type;
        public string Property;
        public string Referenzliste;
        public string ValueMember;
        public string DisplayMember;

        #endregion
        #region Constructors

        /// <summary>
        /// Leaves every field null. LoadIsyLtg adds one such row as its first entry.
        /// </summary>
        public RefListZuord()
        {

        }

        public RefListZuord(string type, string property, string referenzliste, string valueMember, string displayMember)
        {
            Type = type;
            Property = property;
            Referenzliste = referenzliste;
            ValueMember = valueMember;
            DisplayMember = displayMember;
        }

        #endregion

    }
}
