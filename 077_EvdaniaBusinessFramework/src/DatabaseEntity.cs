using Evdania.Extran.Database;
using System;
using System.Threading;


namespace Evdania.Business.Framework
{
    /// <summary>
    /// Basisklasse für alle Objekte, die direkt mit der Modell- und 
    /// Ergebnisdatenbank kommunizieren.
    /// Jedes dieser Objekte hat einen numerischen Schlüssel.
    /// </summary>
    public abstract class DatabaseEntity : BaseEntity
    {
        /// <summary>
        /// Liest die Zeilen der Tabelle der Klasse T (Tabellenname aus ihrem Attribut der Art DBAttributeTyp) als
        /// Objekte ohne System; fehlt die Tabelle, ist die Liste leer.
        /// </summary>
        public static System.Collections.Generic.List<T> FillFromDatabase<DBAttributeTyp, T>(DirectDatabase db)
            where DBAttributeTyp : DBAttribute where T : BaseEntity
        {
            var liste = new System.Collections.Generic.List<T>();
            var att = (DBAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(DBAttributeTyp), false);
            if (att == null || !db.GetTableNames().Contains(att.Hinweis.ToUpper()))
            {
                return liste;
            }
            foreach (System.Data.DataRow row in db.GetTable(att.Hinweis).Rows)
            {
                var entity = (T)Activator.CreateInstance(typeof(T), true);
                entity.ReadFromDataRow<DBAttributeTyp>(row);
                liste.Add(entity);
            }
            return liste;
        }

        /// <summary>
        /// Der numerische Schlüssel dieses Objekts (eindeutig in der aktuellen (n-ten) Iteration).
        /// Durch setzen auf -1 wird ein neuer Schlüssel erzeugt.
        /// </summary>
        [DBModel("int")]
        [ResultOutput("int")]
        public override int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// -1 marks an entity without an id yet. CheckId replaces it with the next free id.
        /// </summary>
        private int id = -1;

        /// <summary>
        /// Erzeugt die nächste Datenbank-ID
        /// </summary>
        /// <returns></returns>
        static int GetNextId()
        {
            // Ids are counted downward and start from -2, so the first generated id is -3 and the
            // marker -1 never repeats. Decrement and return are one atomic step, so each thread
            // gets its own value.
            return Interlocked.Decrement(ref nextId);
        }

        /// <summary>
        /// Die aktuell vergebene ID. Neu vergebene IDs sind ab dem nächsten Wert
        /// kleiner bzw.Alle Ids müssen eindeutig und kleiner oder gleich dem Wert
        /// in NextDBId sein.
        /// 
        /// Dies ist für den Import von Berechnungsdaten notwendig!
        /// Bei der alten Datenimport-Funktion wird die maximale Modell-ID ermittelt
        /// und anschließend gesetzt.
        /// </summary>
        public static Int32 NextDBId
        {
            get
            {
                return nextId;
            }
            // Set it to the lowest id in use when importing, so new ids do not clash with existing
            // ones.
            set
            {
                nextId = value;
            }
        }
        private static Int32 nextId = -2;

        /// <summary>
        /// Only entities still marked -1 get a new id. An id set explicitly is kept.
        /// </summary>
        protected override void CheckId()
        {
            if (this.id == -1)
            {
                this.id = GetNextId();
            }
        }

        public virtual void FillFromDB(DirectDatabase db)
        {
        }
    }
}
