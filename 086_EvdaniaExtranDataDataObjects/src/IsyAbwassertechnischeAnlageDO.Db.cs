// Added with the build: what the ISYBAU line exchange (112) calls on the drainage objects and no file
// held: the ISYBAU Objektart, storing an imported object in the model and finding one by name.
using System.Reflection;

namespace Evdania.Extran.Data.DataObjects
{
    public abstract partial class IsyAbwassertechnischeAnlageDO
    {
        /// <summary>
        /// Objektart nach ISYBAU: 1 = Kante (Leitung), 2 = Knoten (Schacht, Anschlusspunkt, Bauwerk).
        /// </summary>
        public byte? IsyObjektart
        {
            get
            {
                if (this is IsyStammKanteTypeDO)
                    return 1;
                if (this is IsyStammKnotenTypeDO)
                    return 2;
                return null;
            }
        }

        /// <summary>
        /// Speichert das Objekt im Modell. Gibt es dort schon ein Objekt vom Typ T mit diesem Namen, werden
        /// dessen ISYBAU-Daten überschrieben (leere Werte nur mit updateWithNull) und das Objekt erhält
        /// dessen Id; sonst wird es neu angelegt.
        /// </summary>
        public bool WriteDb<T>(ExtranSystem system, bool updateWithNull) where T : IsyAbwassertechnischeAnlageDO
        {
            T vorhanden = system.GetByName(Name, typeof(T)) as T;
            if (vorhanden == null)
            {
                system.AddNew(this);
                return true;
            }
            if (vorhanden == this)
                return true;
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0
                    || !typeof(IsyAbwassertechnischeAnlageDO).IsAssignableFrom(property.DeclaringType))
                    continue;
                object wert = property.GetValue(this, null);
                if (wert != null || updateWithNull)
                    property.SetValue(vorhanden, wert, null);
            }
            Id = vorhanden.Id;
            return true;
        }

        /// <summary>
        /// Liefert das Objekt vom Typ T mit diesem Namen aus dem Modell, oder null.
        /// </summary>
        public static T ReadDb<T>(ExtranSystem system, string name) where T : IsyAbwassertechnischeAnlageDO
        {
            return system.GetByName(name, typeof(T)) as T;
        }
    }
}
