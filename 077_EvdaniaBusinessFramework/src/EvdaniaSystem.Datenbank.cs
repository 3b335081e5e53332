using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Laden der Objekte aus der Datenbank und Nachführen ihres Schemas.
    /// </summary>
    public abstract partial class EvdaniaSystem
    {
        /// <summary>
        /// Legt fehlende Tabellen und Spalten der Klassen mit dem Attribut an und setzt die Schemaversion.
        /// </summary>
        private void CheckDatabaseSchema<DBAttributeTyp>(DirectDatabase db, bool model, int version) where DBAttributeTyp : DBAttribute
        {
            HashSet<string> vorhanden = db.GetTableNames();
            foreach (var table in BaseEntity.TablesOf<DBAttributeTyp>())
            {
                if (!vorhanden.Contains(table.Key.ToUpper()))
                {
                    db.CreateTable<DBAttributeTyp>(table.Value, table.Key, true);
                    continue;
                }
                DataTable leer = db.GetTableBySQL("SELECT * FROM " + table.Key + " WHERE 1=0");
                foreach (var p in table.Value.GetProperties())
                {
                    if (p.GetCustomAttributes(typeof(DBAttributeTyp), false).Any() && !leer.Columns.Contains(p.Name))
                    {
                        db.AddColumn<DBAttributeTyp>(p, table.Key);
                    }
                }
            }
            UpdateDBVersion<DBAttributeTyp>(db, version);
        }

        /// <summary>
        /// Liest die Objekte der Klasse T aus der Datenbank als Liste, ohne sie in das System aufzunehmen; Geschäftsobjekte
        /// kennen das System und lesen nach, was nicht in ihrer Zeile steht (z. B. Zeitreihen).
        /// </summary>
        public List<T> GetListFromDatabase<DBAttributeTyp, T>(DirectDatabase db) where DBAttributeTyp : DBAttribute where T : BaseEntity
        {
            List<T> liste = DatabaseEntity.FillFromDatabase<DBAttributeTyp, T>(db);
            foreach (var entity in liste.OfType<BusinessEntity>())
            {
                entity.EvdaniaSystem = this;
                entity.FillFromDB(db);
            }
            return liste;
        }

        /// <summary>
        /// Lädt nur die Objekte der Klasse T.
        /// </summary>
        private void FillFromDatabase<DBAttributeTyp, T>(DirectDatabase db) where DBAttributeTyp : DBAttribute
        {
            FillFromDatabaseInner<DBAttributeTyp>(db, new List<string> { typeof(T).Name }, null, null);
        }

        /// <summary>
        /// Legt für jede Zeile der Tabellen der Geschäftsklassen ein Objekt mit der gespeicherten Id an, hängt seine
        /// Erweiterungen an und nimmt es auf. Mit nurFehlendeKlassen werden Klassen, von denen schon Objekte da sind,
        /// übergangen.
        /// </summary>
        private void FillFromDatabaseInner<DBAttributeTyp>(DirectDatabase db, List<string> klassenliste,
            List<string> klassenExclude, bool? nurFehlendeKlassen) where DBAttributeTyp : DBAttribute
        {
            var extTables = GetExtensionTables<DBAttributeTyp>(db, klassenliste);
            HashSet<string> vorhanden = db.GetTableNames();
            foreach (Type te in Typenliste())
            {
                if (!te.IsClass || te.IsAbstract || !typeof(BusinessEntity).IsAssignableFrom(te)
                    || (klassenliste != null && !klassenliste.Contains(te.Name))
                    || (klassenExclude != null && klassenExclude.Contains(te.Name))
                    || (nurFehlendeKlassen == true && idEntity.Values.Any(e => e.GetType() == te)))
                {
                    continue;
                }
                var att = te.GetCustomAttributes(typeof(DBAttributeTyp), false).OfType<DBAttribute>().FirstOrDefault();
                if (att == null || !vorhanden.Contains(att.Hinweis.ToUpper()))
                {
                    continue;
                }
                foreach (DataRow row in db.GetTable(att.Hinweis).Rows)
                {
                    var entity = (BusinessEntity)Activator.CreateInstance(te);
                    entity.EvdaniaSystem = this;
                    entity.ReadFromDataRow<DBAttributeTyp>(row);
                    entity.FillExtensionsFromDB(extTables);
                    // Das Objekt liest nach, was nicht in seiner Zeile steht (Tabellen, serialisierte Reihen).
                    entity.FillFromDB(db);
                    AddCopy(entity);
                    if (entity.Id > nextId)
                    {
                        nextId = entity.Id;
                    }
                }
            }
        }
    }
}
