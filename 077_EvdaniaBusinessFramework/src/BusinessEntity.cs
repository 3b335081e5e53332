using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Evdania.Basestructures;
using Evdania.Business.Framework.Properties;
using Evdania.Extran.Database;
using System.Data;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Basisklasse für alle Objekte, die über die Bentuzeroberfläche anlegbar und editierbar sind und für die eine Validierung außerhalb der dedizierten Speicherorte (z.B. Temporalstring der Wellenabbildungen) nötig ist.
    /// <para>
    /// Diese Datenobjekte können im EvdaniaSystem in der Regel per Id und nach neu berechneten Objektnamen gesucht werden können.
    /// </para>
    /// <para>
    /// !!! Bei jeder Überschreibung von Validate() und ValidateClass() MUSS bei Erfolg die base.Validate() bzw. base.ValidateClass() aufgerufen werden !!!
    /// </para>
    /// </summary>
    public abstract class BusinessEntity : DatabaseEntity, IBusinessEntity, IValidateObject
    {
        /// <summary>Für die Erweiterung des Systemtyps für firmenspezifische Daten. Muss von System geerbt werden.
        /// <para>(System wird nicht verwendet, da es die Validierung nur für ein EvdaniaSystem anbietet.)</para></summary>
        protected EvdaniaSystem evdaniaSystem;

        /// <summary>
        /// Hier liegt der komplette Satz von Extensions.
        /// </summary>
        private List<ExtensionObject> extensions = new List<ExtensionObject>();

        /// <summary>
        /// Name des Objekts.
        /// </summary>
        protected string m_Name = "";

        /// <summary>
        /// Zeitpunkt der letzten Änderung.
        /// </summary>
        protected DateTime lastModified = DateTime.Now;

        /// <summary>
        /// Event handler to directly handle the PropertyChanged event of Extensions
        /// </summary>
        private PropertyChangedEventHandler extensionPropertyChanged;

        /// <summary>
        /// Kennzeichnet das Objekt als Kopie.
        /// </summary>
        public bool IsCopy;

        /// <summary>
        /// System
        /// </summary>
        public EvdaniaSystem EvdaniaSystem
        {
            get { return evdaniaSystem; }
            set { evdaniaSystem = value; }
        }

        /// <summary>
        /// Extendsion Container
        /// </summary>
        public List<ExtensionObject> Extensions
        {
            get
            {
                return extensions;
            }
        }

        /// <summary>
        /// Getter für im ValidateString enthalteten Laufzeitobjekte, BusinessEntities verwalten ihren ValidateString selbst
        /// </summary>
        public BusinessEntity ValidationEntity
        {
            get { return this; }
        }

        /// <summary>
        /// Method to indicate whether a certain validation shall be ignored.
        /// Must be overridden if methods ValidateXXX() are overridden.
        /// The BusinessEntity implementation always returns false.
        /// </summary>
        /// <param name="property">the name of the validated method</param>
        /// <returns>true if this method is disabled, false otherwise</returns>
        public virtual bool IgnoresValidationOfProperty(string property)
        {
            return false;
        }

        /// <summary>
        /// Event handler for Extension PropertyChanged events
        /// </summary>
        /// <param name="sender">The Extension that fired the event</param>
        /// <param name="e">The EventArgs for the PropertyChanged event</param>
        private void extension_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var extensionObject = sender as ExtensionObject;
            // Events from extensions no longer in the list are ignored, so a detached extension
            // cannot raise change notifications on this entity.
            if (extensionObject != null && extensions.Contains(extensionObject))
            {
                // The notified name is the extension class name plus "_" plus its property, the
                // same form FindReferenceEntity splits apart with Replace(name + "_", "").
                var n = sender.GetType().Name + "_" + e.PropertyName;
                NotifyPropertyChangedStarted(n);
                NotifyPropertyChanged(n);
                NotifyPropertyChangedFinished(n);
            }
        }

        /// <summary>
        /// Zusätzliches Objekt zum BE hinzufügen
        /// </summary>
        /// <param name="ext">Zu hinzufügendes BE</param>
        public void AddExtension(ExtensionObject ext)
        {
            // No duplicate check: adding the same extension twice subscribes it twice and makes it
            // export, validate and undo twice.
            Extensions.Add(ext);

            // One handler instance is created once and reused, so every extension subscribes the
            // same delegate and it could be removed again with -=.
            if (extensionPropertyChanged == null)
            {
                extensionPropertyChanged = extension_PropertyChanged;
            }
            ext.PropertyChanged += extensionPropertyChanged;
        }

        #region IDatabaseEntity

        /// <summary>
        /// Markiert das Objekt als aus der DatenBank gelöscht. Muss für alle davon abhängigen Daten ebenso werden.
        /// </summary>
        public override void SetDeleted()
        {
            base.SetDeleted();
            foreach (ExtensionObject ext in Extensions)
            {
                ext.SetDeleted();
            }
        }

        /// <summary>
        /// Markiert das Objekt als eben erst in der Datenbank angelegt. Muss für alle davon abhängigen Daten ebenso werden.
        /// </summary>
        public override void SetCreated()
        {
            base.SetCreated();
            foreach (ExtensionObject ext in Extensions)
            {
                ext.SetCreated();
            }
        }

        #endregion

        #region IBusinessEntity

        /// <summary>
        /// Name des Objekts. Ist im System TrimEnd gesetzt, werden abschließende Leerzeichen entfernt.
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        public string Name
        {
            get { return m_Name; }
            set
            {
                var trimmedName = value;
                // Trimming only happens while an owning system is set and asks for it; a detached
                // entity keeps trailing blanks.
                bool doTrim = evdaniaSystem != null && evdaniaSystem.TrimEnd;
                if (doTrim)
                {
                    // The null-conditional keeps a null name from throwing; null is stored as is.
                    trimmedName = trimmedName?.TrimEnd();
                }

                // Indizierten Namen anpassen, falls das underlying System dieses implementiert.

                EvdaniaSystem?.ChangeName(this, trimmedName);

                // Must sit between ChangeName and ChangeNameReferences: the first needs the old
                // name, the second needs the new one.
                m_Name = trimmedName;

                // Namen in indizierten Zeigern dieses Objekts anpassen, falls das underlying System dieses implementiert.

                EvdaniaSystem?.ChangeNameReferences(this, trimmedName);

                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Konkrete Entityart mit einmalig in der Sprachbezeichnung vorhandenem Wert
        /// </summary>
        public string TypeDisplayName
        {
            get
            {
                return this.GetDisplayName(null);
            }
        }

        /// <summary>
        /// Name für den Merge, bei gesonderter Implementierung kann der angepasste Name unterschiedlich vom orginalen Name sein.
        /// </summary>
        public virtual string MergeName { get { return Name; } }

        /// <summary>
        /// Zeitpunkt der letzten Änderung
        /// </summary>
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        public DateTime LastModified
        {
            get
            {
                return lastModified;
            }
            set
            {
                var neu = value;
                lastModified = neu;
                NotifyPropertyChanged("LastModified");
            }
        }

        /// <summary>
        /// Liste der Objekte, die dieses Objekt referenzieren
        /// </summary>
        public IEntityList<IBusinessEntity> ListRefs
        {
            get
            {
                // Created lazily on first access, so entities never referenced carry no list.
                if (m_ListRefs == null)
                {
                    m_ListRefs = new EntityList<IBusinessEntity>();
                }
                return m_ListRefs;
            }
        }
        private EntityList<IBusinessEntity> m_ListRefs;

        /// <summary>
        /// Is set to true just before it is deleted from the EvdaniaSystem.
        /// </summary>
        public bool IsBeingDeleted { get; protected set; }

        /// <summary>
        /// Status des Objekts in Bezug auf den Synccheck im central Server für FogPro Mobile
        /// </summary>
        public EFogProSyncStates FogProSyncState { get; set; }

        #endregion
        #region Database

        /// <summary>
        /// Markiert alles in diesem Objekt als gelöscht und behandelt die Referenzen dieses Objekts.
        /// <para>(Entfernt dieses Objekt aus den Referenzlisten der von ihm referenzierten Objekte.)</para>
        /// </summary>
        public override void Delete()
        {
            // Set before any reference is released so referenced entities that are themselves
            // being deleted skip the ListRefs notification below.
            IsBeingDeleted = true;

            base.Delete();
            // Relies on the naming rule that every writable property ending in "Ref" holds a
            // referenced entity; other names are not released.
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                if (pi.CanWrite && pi.Name.EndsWith("Ref"))
                {
                    object referenced = pi.GetValue(this, null);
                    if (referenced is BusinessEntity entity)
                    {
                        // Removes this entity from the back-reference list of each object it
                        // points to, keeping ListRefs in step with the forward references.
                        entity.RemoveRef(this);

                        if (!entity.IsBeingDeleted)
                        {
                            entity.NotifyPropertyChanged("ListRefs");
                        }
                    }
                }
            }
        }

        #endregion

        #region Object References

        /// <summary>
        /// Zur Einstellung von Referenzen auf andere Business Objekte.
        /// </summary>
        /// <typeparam name="T">Objekttyp</typeparam>
        /// <param name="refVariable">zu setzende variable Referenz</param>
        /// <param name="nameVariable">variabler (Merk-)Name des referenzierten Objekts</param>
        /// <param name="neu">das Referenzierte Business-Datenobjekt</param>
        public void SetReference<T>(ref T refVariable, ref string nameVariable, T neu) where T : BusinessEntity
        {
            // With validation switched off in the owning system the reference is not changed at
            // all, neither the field nor the remembered name.
            if (evdaniaSystem != null && !evdaniaSystem.DoValidation)
            {
                return;
            }

            // Ref entkoppeln

            if (refVariable != null)
            {
                // The old target must drop its back-reference before the field is overwritten,
                // otherwise its ListRefs would keep pointing here.
                refVariable.RemoveRef(this);
            }

            refVariable = neu;
            if (refVariable != null)
            {
                refVariable.AddRef(this);
                // The remembered name follows the target so the reference can later be re-resolved
                // by name from the database.
                nameVariable = neu.Name;
            }
            else
            {
                nameVariable = null;
            }
        }

        #endregion

        public void AddRef(BusinessEntity item)
        {
            ListRefs.Add(item);
        }

        public void RemoveRef(BusinessEntity item)
        {
            ListRefs.Remove(item);
        }

        #region Db/Referenzen

        /// <summary>
        /// Zur Einstellung von Datenbankreferenzen nach objekt mit name.
        /// </summary>
        /// <typeparam name="T">Objekttyp</typeparam>
        /// <param name="refVariable">zu setzende variable Referenz</param>
        /// <param name="name">Name des referenzierten Business-Datenobjekts</param>
        public virtual void SetReferenceName<T>(ref T refVariable, string name) where T : BusinessEntity
        {
            // Without an owning system there is nothing to look names up in, so the reference
            // stays unchanged.
            if (evdaniaSystem == null)
            {
                return;
            }

            // wenn Namen nicht gesetzt werden sollen

            if (!evdaniaSystem.SetReferences)
            {
                return;
            }

            if (refVariable != null)
            {
                // A deleted target is not told to remove the back-reference; the reference is
                // simply re-resolved by name below.
                if (!refVariable.IsDeleted())
                {
                    // wenn sich der Name gleicht und die Datenbanken gleichen und es ist kein gelöscht

                    if (refVariable.Name == name && refVariable.evdaniaSystem == evdaniaSystem)
                    {
                        if (!refVariable.ListRefs.Contains(this))
                        {
                            refVariable.AddRef(this);
                        }
                        return;
                    }

                    // Ref entkoppeln
                    refVariable.RemoveRef(this);
                }
            }

            // Empty or null name clears the reference; otherwise a failed lookup also leaves it
            // null.
            if (!string.IsNullOrEmpty(name))
            {
                // holt aus der Datenbank
                refVariable = evdaniaSystem.GetByName<T>(name);
            }
            else
            {
                refVariable = null;
            }

            if (refVariable != null)
            {
                refVariable.AddRef(this);
            }
        }
        #endregion
        #region Validierung

        /// <summary>
        /// Löscht aus der Fehlerliste alles, was mit diesem Objekt zu tun hat
        /// </summary>
        public void ClearErrors()
        {
            // Throws if no system is set; the validator is reached through the owning system only.
            evdaniaSystem.Validator.Clear(this);
        }
        #endregion

        #region DatabaseEntity

        /// <summary>
        /// Exportiert das Objekt und seine Extensions in die Ergebnisdatenbank.
        /// </summary>
        /// <param name="db">DB in die die Ergebnisse geschrieben werden sollen.</param>
        public override void ExportToResultDB(DirectDatabase db)
        {
            base.ExportToResultDB(db);
            foreach (ExtensionObject ext in extensions)
            {
                ext.ExportToResultDB(db);
            }
        }

        /// <summary>
        /// Exportiert das Objekt und seine Extensions in die Modelldatenbank, bei Änderung wird der Änderungszeitpunkt aktualisiert.
        /// </summary>
        /// <param name="db">Die zu aktualisierende Datenbank.</param>
        public override void ExportToModelDB(DirectDatabase db)
        {
            // The timestamp is refreshed only for modified records, and before base export so the
            // new value is the one written.
            if (stateModelDB == ERecordState.Modified)
            {
                // Assigns the field directly so no PropertyChanged is raised during export.
                lastModified = System.DateTime.Now;
            }
            base.ExportToModelDB(db);
            foreach (ExtensionObject ext in extensions)
            {
                ext.ExportToModelDB(db);
            }
        }

        /// <summary>
        /// Empty hook; derived types override it to load their extension rows from the given
        /// tables.
        /// </summary>
        public virtual void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
        }
        #endregion

        /// <summary>
        /// Convert the actual object into an other type
        /// </summary>
        /// <typeparam name="T">new type for conversion</typeparam>
        /// <returns>converted object</returns>
        public virtual T Convert<T>() where T : BusinessEntity
        {
            // Copies into the new type keeping name and id, since newName is false.
            T newObject = this.InnerCopy<T>(false);
            // The referrers are snapshotted before Delete, which may change ListRefs while
            // removing this entity.
            var refs = ListRefs.ToList();
            // The old object must leave the system before the copy is added, because both carry
            // the same name and id.
            this.evdaniaSystem.Delete(this, false);

            this.evdaniaSystem.Add(newObject);

            // Sets the copy's stored original values to its current ones, so the converted values
            // are not reported as pending changes.
            newObject.Copy2Old();
            foreach (BusinessEntity item in refs)
            {
                // Each former referrer re-resolves its references, which now find the converted
                // object under the unchanged name.
                item.CheckReferences();
                item.NotifyPropertyChanged("undefinedReference");
            }

            return newObject;
        }

        /// <summary>
        /// Erzeugt einen generischen Namen aus der Objektart (höchstens 15 Zeichen) und der Id.
        /// </summary>
        public void GenericName()
        {
            // Example: Objektart "Wasserversorgungsleitung" with Id 42 gives "Wasserversorgung42";
            // only the first 15 characters of the type name are kept.
            string s = Objektart;
            if (s.Length > 15)
            {
                s = s.Substring(0, 15);
            }

            // Writes the field directly, bypassing trimming, system re-indexing and change
            // notification.
            m_Name = s + Id.ToString();
        }

        /// <summary>
        /// Generiert den Namen und stellt sicher, dass der Name nicht bereits in der DB vorhanden ist.
        /// </summary>
        /// <param name="suggestedName">
        /// Vorgeschlagener Name, bei Bedarf wird eine laufende Nummer angehängt.
        /// </param>
        public void FindUnusedName(string suggestedName)
        {
            // Lookup is per runtime type, so the same name may exist on objects of other types.
            if (evdaniaSystem.GetByName(suggestedName, GetType()) == null)
            {
                Name = suggestedName;
                return;
            }

            string name = suggestedName;
            // Example: if "Pumpe" and "Pumpe 1" exist, the loop ends with "Pumpe 2". Numbering
            // restarts at 1 each call.
            for (int i = 1; evdaniaSystem.GetByName(name, GetType()) != null; i++)
            {
                name = suggestedName + " " + i.ToString();
            }

            Name = name;
        }

        /// <summary>
        /// Generiert den Namen beim Kopieren - an den (gekürzten) Originalnamen wird -Kopie bzw. -Kopie(Anzahl) angehängt, bis der Name noch nicht vorhanden ist.
        /// Der erzeugte Name ist höchstens 30 Zeichen lang.
        /// </summary>
        /// <param name="nameOrigin">Name des Objekts, von dem die Kopie erzeugt wurde.</param>
        public void CreateCopyName(string nameOrigin)
        {
            string name;
            int count = 0;
            do
            {
                // Count 0 gives just the suffix, later rounds "-<Kopie>(1)", "-<Kopie>(2)" and so
                // on, with the resource text as the word.
                string strCount = count > 0 ? string.Format("-{0}({1})", Evdania.Business.Framework.Properties.Resources.Kopie, count) : "-" + Evdania.Business.Framework.Properties.Resources.Kopie;
                // The prefix length shrinks as the suffix grows so the total stays at most 30
                // characters, before the Trim below makes it shorter.
                int existingNameLength = 30 - strCount.Length;
                string fileNamePrefix = nameOrigin.Length > existingNameLength ? nameOrigin.Substring(0, existingNameLength) : nameOrigin;
                name = fileNamePrefix.Trim() + strCount;
                count++;
            }
            while (EvdaniaSystem.GetEnumByName<BusinessEntity>(name) != null);

            // Assigned to the field so the system's name index and notifications are not touched
            // here.
            m_Name = name;
        }

        /// <summary>
        /// Übernimmt die Werte von <paramref name="entityNew"/> in dieses Objekt; alle Felder werden übernommen, auch Null-Werte.
        /// </summary>
        /// <param name="entityNew">Das Objekt mit den eingehenden Daten</param>
        public virtual void Merge(BusinessEntity entityNew)
        {
            // Overwrites every field, null included, with no newer-only check; validation results
            // are merged too.
            Merge(entityNew, false, false, true);
        }

        /// <summary>
        /// Übernimmt die Werte von <paramref name="entityNew"/> in dieses Objekt. Name, Id, Referenzen und Handles werden nicht übernommen.
        /// </summary>
        /// <param name="entityNew">Das Objekt mit den eingehenden Daten</param>
        /// <param name="bOnlyEmptyFields">Nur leere Felder dürfen gemerged werden</param>
        /// <param name="bOnlyNewer">Nur wenn die neue Instanz nicht älter als die lokale Instanz ist, wird gemerged</param>
        /// <param name="bAllowSetNull">Null-Werte des eingehenden Objekts werden ebenfalls gesetzt</param>
        /// <param name="bMergeValidation">Die Validierungsergebnisse werden ebenfalls gemerged</param>
        public virtual void Merge(BusinessEntity entityNew, bool bOnlyEmptyFields, bool bOnlyNewer, bool bAllowSetNull, bool bMergeValidation = true)
        {
            Type myType = GetType();

            PropertyInfo[] myPropertyInfo = myType.GetProperties();

            // Properties are read from this type and applied to entityNew, so only identical
            // runtime types can be merged.
            if (myType != entityNew.GetType())
            {
                throw new Exception("Merging not possibel, different Types.");
            }

            // Equal timestamps still merge; only a strictly newer local object is kept.
            if (bOnlyNewer && LastModified > entityNew.lastModified)
            {
                return;
            }

            // Wenn hier nicht gemerged wird, bleiben die bisherigen Objektfehler nach dem Merge erhalten.

            if (bMergeValidation)
            {
                // Validation results are merged before the properties, taken from the other
                // system's validator under the incoming Id.
                EvdaniaSystem.Validator.Merge(entityNew.EvdaniaSystem.Validator, entityNew.Id, this);
            }
            for (int i = 0; i < myPropertyInfo.Length; i++)
            {
                PropertyInfo myProp = myPropertyInfo[i];
                string pn = myProp.Name;
                // Identity, the owning system, indexers and handles are never taken over so the
                // local object keeps its place in its own system.
                if ((pn != "Item") && (pn != "Name") && (pn != "Id") && (pn != "EvdaniaSystem") && !pn.EndsWith("Handle") && myProp.CanWrite && myProp.CanRead)
                {
                    // vorsichtshalber alle Referenzobjekte nicht berühren

                    if (pn.Length > 3 && pn.Substring(pn.Length - 3) == "Ref")
                    {
                        continue;
                    }

                    object qwert = myProp.GetValue(entityNew, null);
                    object wert = myProp.GetValue(this, null);

                    // Switch is on the incoming value, so a null incoming value of any type falls
                    // to default, where bAllowSetNull and bOnlyEmptyFields decide whether it is
                    // written.
                    switch (qwert)
                    {
                        case List<double> _:
                            {
                                var l = qwert as List<double>;
                                // Lists are copied so both objects never share one mutable list;
                                // the elements themselves are not duplicated.
                                var ll = new List<double>(l);
                                myProp.SetValue(this, ll, null);
                                break;
                            }

                        case List<int> _:
                            {
                                var l = qwert as List<int>;
                                var ll = new List<int>(l);
                                myProp.SetValue(this, ll, null);
                                break;
                            }

                        case List<EvdaniaKeyValuePair<double, double>> _:
                            {
                                var l = qwert as List<EvdaniaKeyValuePair<double, double>>;
                                var ll = new List<EvdaniaKeyValuePair<double, double>>(l);
                                myProp.SetValue(this, ll, null);
                                break;
                            }

                        case List<EvdaniaKeyValuePair<TimeSpan, double>> _:
                            {
                                var l = qwert as List<EvdaniaKeyValuePair<TimeSpan, double>>;
                                var ll = new List<EvdaniaKeyValuePair<TimeSpan, double>>(l);
                                myProp.SetValue(this, ll, null);
                                break;
                            }

                        case List<EvdaniaKeyValuePair<DateTime, double?>> _:
                            {
                                var l = qwert as List<EvdaniaKeyValuePair<DateTime, double?>>;
                                var ll = new List<EvdaniaKeyValuePair<DateTime, double?>>(l);
                                myProp.SetValue(this, ll, null);
                                break;
                            }
                        case double _:
                            {
                                // A boxed value type matched here is never null, so HasValue is
                                // always true and the bAllowSetNull check has no effect in this
                                // branch.
                                if ((qwert as double?).HasValue || bAllowSetNull)
                                {
                                    // The current value is read as a nullable so a null or
                                    // non-double current value counts as empty.
                                    if (!(wert as double?).HasValue)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                    else if (!bOnlyEmptyFields)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                }

                                break;
                            }

                        case int _:
                            {
                                if ((qwert as int?).HasValue || bAllowSetNull)
                                {
                                    if (!(wert as int?).HasValue)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                    else if (!bOnlyEmptyFields)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                }

                                break;
                            }

                        case short _:
                            {
                                if ((qwert as short?).HasValue || bAllowSetNull)
                                {
                                    if (!(wert as short?).HasValue)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                    else if (!bOnlyEmptyFields)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                }

                                break;
                            }

                        case long _:
                            {
                                if ((qwert as long?).HasValue || bAllowSetNull)
                                {
                                    if (!(wert as long?).HasValue)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                    else if (!bOnlyEmptyFields)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                }

                                break;
                            }

                        case float _:
                            {
                                if ((qwert as float?).HasValue || bAllowSetNull)
                                {
                                    if (!(wert as float?).HasValue)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                    else if (!bOnlyEmptyFields)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                }

                                break;
                            }

                        case string _:
                            {
                                if (qwert != null || bAllowSetNull)
                                {
                                    // For strings both null and "" count as empty and are always
                                    // filled.
                                    if (string.IsNullOrEmpty(wert as string))
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                    else if (!bOnlyEmptyFields)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                }

                                break;
                            }

                        case DateTime _:
                            {
                                if ((qwert as DateTime?).HasValue || bAllowSetNull)
                                {
                                    if (!(wert as DateTime?).HasValue)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                    else if (!bOnlyEmptyFields)
                                    {
                                        myProp.SetValue(this, qwert, null);
                                    }
                                }

                                break;
                            }

                        default: // alle anderen Typen bekomme hier reingegeben
                            {
                                // Reference types other than the listed lists are assigned as is,
                                // so both objects share the same instance afterwards.
                                if (qwert != null || (bAllowSetNull && (wert == null || !bOnlyEmptyFields)))
                                {
                                    myProp.SetValue(this, qwert, null);
                                }
                                break;
                            }
                    }
                }
            }
        }
        #region Kopiermethoden

        /// <summary>
        /// Erzeugt eine innere Kopie eines BusinessEntities
        /// </summary>
        /// <param name="system">das gewünschte neue EvdaniaSystem des Objektes</param>
        /// <param name="entityNew">das kopierte Objekt</param>
        /// <param name="newName">Neue Id und neuen Kopienamen erzeugen; Name, Id und Handles werden dann nicht kopiert</param>
        protected virtual void DoInnerCopy(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            // The system is set first so CreateCopyName below already searches names in the target
            // system.
            entityNew.EvdaniaSystem = system;
            Type typeNew = entityNew.GetType();
            Type type = GetType();

            if (newName)
            {
                // The new Id comes from this object's system, not from the target system given as
                // parameter.
                entityNew.Id = evdaniaSystem.GetNextId();
                entityNew.CreateCopyName(Name);
            }

            PropertyInfo[] myPropertyInfo = type.GetProperties();
            PropertyInfo[] myPropertyInfoNew = typeNew.GetProperties();
            // Properties are matched by name only; one missing on the new type or read-only there
            // is skipped, which lets Convert copy between unrelated subtypes.
            for (int i = 0; i < myPropertyInfo.Length; i++)
            {
                string pn = myPropertyInfo[i].Name;
                if ((pn != "Item") && (pn != "EvdaniaSystem"))
                {
                    // With newName the fresh Id and copy name set above must not be overwritten;
                    // handles are left out too.
                    if (!newName || (pn != "Name" && pn != "Id" && !pn.EndsWith("Handle")))
                    {
                        for (int j = 0; j < myPropertyInfoNew.Length; j++)
                        {
                            if ((pn == myPropertyInfoNew[j].Name) && myPropertyInfoNew[j].CanWrite && (myPropertyInfo[i]).CanRead)
                            {
                                object wert = myPropertyInfo[i].GetValue(this, null);

                                switch (wert)
                                {
                                    case List<double> _:
                                        {
                                            var l = wert as List<double>;
                                            var ll = new List<double>(l);
                                            myPropertyInfoNew[j].SetValue(entityNew, ll, null);
                                            break;
                                        }

                                    case List<int> _:
                                        {
                                            var l = wert as List<int>;
                                            var ll = new List<int>(l);
                                            myPropertyInfoNew[j].SetValue(entityNew, ll, null);
                                            break;
                                        }

                                    case List<string> _:
                                        {
                                            var l = wert as List<string>;
                                            var ll = new List<string>(l);
                                            myPropertyInfoNew[j].SetValue(entityNew, ll, null);
                                            break;
                                        }

                                    case List<EvdaniaKeyValuePair<double, double>> _:
                                    {
                                        // Each pair is rebuilt so the copy holds its own pair
                                        // objects and editing them does not change the original.
                                        var ll = new List<EvdaniaKeyValuePair<double, double>>();
                                        foreach (EvdaniaKeyValuePair<double, double> ikvp in (wert as List<EvdaniaKeyValuePair<double, double>>))
                                        {
                                            var nikvp = new EvdaniaKeyValuePair<double, double>(ikvp.Key, ikvp.Value);
                                            ll.Add(nikvp);
                                        }

                                        myPropertyInfoNew[j].SetValue(entityNew, ll, null);
                                        break;
                                    }

                                    case List<EvdaniaKeyValuePair<TimeSpan, double>> _:
                                    {
                                        var ll = new List<EvdaniaKeyValuePair<TimeSpan, double>>();
                                        foreach (EvdaniaKeyValuePair<TimeSpan, double> ikvp in (wert as List<EvdaniaKeyValuePair<TimeSpan, double>>))
                                        {
                                            var nikvp = new EvdaniaKeyValuePair<TimeSpan, double>(ikvp.Key, ikvp.Value);
                                            ll.Add(nikvp);
                                        }

                                        myPropertyInfoNew[j].SetValue(entityNew, ll, null);
                                        break;
                                    }
                                    case List<EvdaniaKeyValuePair<DateTime, double?>> _:
                                    {
                                        var ll = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                                        foreach (EvdaniaKeyValuePair<DateTime, double?> ikvp in (wert as List<EvdaniaKeyValuePair<DateTime, double?>>))
                                        {
                                            var nikvp = new EvdaniaKeyValuePair<DateTime, double?>(ikvp.Key, ikvp.Value);
                                            ll.Add(nikvp);
                                        }

                                        myPropertyInfoNew[j].SetValue(entityNew, ll, null);
                                        break;
                                    }
                                    default:
                                        {
                                            // This includes "Ref" properties, so the copy points
                                            // to the same referenced objects as the original. A
                                            // property of the same name but another type (the
                                            // weir's EWehr Typ and the gate's ESchieber Typ) is
                                            // not copied.
                                            if (wert == null || myPropertyInfoNew[j].PropertyType.IsInstanceOfType(wert))
                                            {
                                                myPropertyInfoNew[j].SetValue(entityNew, wert, null);
                                            }
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Erzeugt eine innere Kopie eines BusinessEntities anderer Klasse mit neuem Namensvorschlag.
        /// </summary>
        /// <typeparam name="T">Neuer Typ der Kopie</typeparam>
        /// <returns>Getypte kopierte Instanz mit neuem Namensvorschlag.</returns>
        private T InnerCopy<T>(bool newName) where T : BusinessEntity
        {
            // Typ muss public parameterlosen Konstruktor haben

            T entityNew = EvdaniaEntityFactory.Create<T>();
            // Copies within this object's own system.
            DoInnerCopy(EvdaniaSystem, entityNew, newName);
            return entityNew;
        }

        public virtual T Copy<T>() where T : BusinessEntity
        {
            var entityNew = InnerCopy<T>(true);
            // Marked as a copy before the system receives it, so AddCopy can already see the flag.
            entityNew.IsCopy = true;
            evdaniaSystem.AddCopy(entityNew);

            return entityNew;
        }

        /// <summary>
        /// Only special Cases need a clone with a new Name. There is no need to put the clone into database.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public virtual T Clone<T>() where T : BusinessEntity
        {
            var entityNew = InnerCopy<T>(true);
            // The clone is detached before Name is set so the setter neither trims nor updates any
            // system index.
            entityNew.EvdaniaSystem = null;
            // Overrides the generated copy name with the original name; the clone keeps the fresh
            // Id.
            entityNew.Name = Name;
            return entityNew;
        }

        /// <summary>
        /// Vollständig clone auf ein fremdes System in eine Instanz derselben Klasse.
        /// </summary>
        /// <param name="system">EvdaniaSystem in das geclont werden soll.</param>
        /// <returns></returns>
        public virtual BusinessEntity Clone(EvdaniaSystem system)
        {
            // Needs a public parameterless constructor on the runtime type; the result has the
            // same class, not a chosen one.
            var entityNew = Activator.CreateInstance(GetType()) as BusinessEntity;

            // Name, Id and handles are copied unchanged, so the clone is an exact twin in the
            // other system.
            DoInnerCopy(system, entityNew, false);
            return entityNew;
        }

        public virtual void ExportToModelDB()
        {
            // Skipped without an owning system, since the database is taken from it.
            if (ModelOutput && evdaniaSystem != null)
            {
                ExportToModelDB(evdaniaSystem.ModelDatabase);
            }
        }

        public virtual void ExportToResultDB()
        {
            if (ResultOutput && evdaniaSystem != null)
            {
                ExportToResultDB(evdaniaSystem.ReportDatabase);
            }
        }

        /// <summary>
        /// Aufruf für Tabellenangezeigt, zu dem dieses BusinessEntity gehört
        /// </summary>
        public void ShowTable()
        {
            // Throws if no system is set; nothing happens if no callback is registered.
            if (evdaniaSystem.ShowObjectTableFunction != null)
            {
                evdaniaSystem.ShowObjectTableFunction(GetType());
            }
        }

        /// <summary>
        /// Aufruf für Tabellenangezeigt, zu dem dieses BusinessEntity gehört, filtert über die Id
        /// </summary>
        public void ShowTableFilterCurrent()
        {
            if (evdaniaSystem.ShowObjectTableSelectFunction != null)
            {
                evdaniaSystem.ShowObjectTableSelectFunction(GetType(), Id.ToString());
            }
        }

        /// <summary>
        /// Aufruf Eigenschaftsdialog, Rückgabe ist das UIControl des Dialogs
        /// </summary>
        public virtual object ShowDialog()
        {
            if (evdaniaSystem.ShowObjectDialogFunction != null)
            {
                return evdaniaSystem.ShowObjectDialogFunction(this);
            }

            return null;
        }

        /// <summary>
        /// Aufruf Eigenschaftsdialog, Rückgabe ist das UIControl des Dialogs
        /// </summary>
        public virtual object GetDialog()
        {
            if (evdaniaSystem.GetObjectDialogFunction != null)
            {
                return evdaniaSystem.GetObjectDialogFunction(this);
            }

            return null;
        }

        /// <summary>
        /// Aufruf Propertyseiten als Dialogfensterinhalt
        /// </summary>
        public virtual void ShowDialog(object obj)
        {
            if (evdaniaSystem.ShowFormObjektDialogFunction != null)
            {
                evdaniaSystem.ShowFormObjektDialogFunction(obj);
            }
        }

        public virtual void ShowHelp()
        {
            if (evdaniaSystem.ShowObjectTableHelpFunction != null)
            {
                evdaniaSystem.ShowObjectTableHelpFunction(this);
            }
        }

        /// <summary>
        /// Aufruf Eigenschaftsdialog modal, Rückgabe ist Bestätigung
        /// </summary>
        public bool ShowModalDialog()
        {
            // Without a registered callback the result is false, as if the dialog had been
            // cancelled.
            return evdaniaSystem.ShowObjectModalDialogFunction != null && evdaniaSystem.ShowObjectModalDialogFunction(this);
        }

        /// <summary>
        /// Aufruf Eigenschaftsdialog des referenzierten Objekts, Rückgabe ist das UIControl des Dialogs
        /// </summary>
        public object ShowReferenceDialog(string property)
        {
            var referencedEntity = FindReferenceEntity(property);
            if (referencedEntity != null)
            {
                return referencedEntity.ShowDialog();
            }
            else
            {
                // Entität ist nicht existent
                string propertyDisplayName = this.GetDisplayName(property);
                // No referenced object found: the message names the property by its display name.
                throw new InvalidOperationException(string.Format(Resources.KeineObjektReferenz, propertyDisplayName));
            }
        }

        /// <summary>
        /// Aufruf Eigenschaftsdialog des referenzierten Objekts modal, Rückgabe ist Bestätigung
        /// </summary>
        public bool ShowReferenceDialogModal(string property)
        {
            var referencedEntity = FindReferenceEntity(property);
            if (referencedEntity != null)
            {
                return referencedEntity.ShowModalDialog();
            }
            else
            {
                // Entität ist nicht existent
                string propertyDisplayName = this.GetDisplayName(property);
                throw new InvalidOperationException(string.Format(Resources.KeineObjektReferenz, propertyDisplayName));
            }
        }

        /// <summary>
        /// BusinessEntity-Referenz zu Property suchen
        /// </summary>
        public BusinessEntity FindReferenceEntity(string property)
        {
            // The reference is looked up as the property name plus "Ref", the naming rule also
            // used by Delete and Merge.
            BusinessEntity entity = GetPropertyValue(property + "Ref") as BusinessEntity;

            // Extension lookup only happens when this entity implements IExtendedObject.
            if (entity == null && this is IExtendedObject) // Wenn das direkte Object die Referenz nicht hat, nach extension Objekten suchen!
            {
                foreach (var ext in Extensions)
                {
                    try
                    {
                        string name = ext.GetType().Name;
                        // Matches any extension whose class name is contained in the property, and
                        // later matches overwrite earlier ones, including with null.
                        if (property.Contains(name))
                        {
                            // Example: property "GipsObjectExt_Owner" with extension
                            // "GipsObjectExt" reads "OwnerRef" on the extension.
                            string propertyExt = property.Replace(name + "_", "") + "Ref";
                            entity = ext.GetPropertyValue(propertyExt) as BusinessEntity;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// Überschriebene Methode. Dabei wird die ursprüngliche SetModified-Methode aufgerufen, falls das nicht im FillFromDatabase-Mode ist,
        /// um überflüssige Änderungsmeldungen zu vermeiden. Falls das BE geändert ist, wird die Modelldatenbank als geändert markiert.
        /// </summary>
        public override void SetModified()
        {
            // Loading from the database must not mark objects as changed.
            if (evdaniaSystem != null && evdaniaSystem.FillingFromDatabase)
            {
                return;
            }

            base.SetModified();

            // in den ModelDatenbestand ändern, um Auswirkungen zu erkennen

            if (stateModelDB == ERecordState.Modified && evdaniaSystem != null)
            {
                // Flags the model database as changed so the change is picked up, which happens
                // only when this record has become modified.
                if ((evdaniaSystem.ModelDatabase != null) && !evdaniaSystem.ModelDatabase.HasChanged)
                {
                    evdaniaSystem.ModelDatabase.HasChanged = true;
                }
            }
        }

        /// <summary>
        /// DefaultValue auslesen
        /// </summary>
        /// <param name="property">Propertyname</param>
        /// <returns></returns>
        public virtual object GetDefaultValue(string property)
        {
            object retVal = null;

            try
            {
                if (!string.IsNullOrEmpty(property))
                {
                    // Reads attributes through TypeDescriptor, so descriptors added there are
                    // considered besides plain reflection.
                    PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this)[property];
                    if (descriptor != null)
                    {
                        AttributeCollection attributes = descriptor.Attributes;

                        if (attributes.Count > 0)
                        {
                            var defAttr = attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
                            if (defAttr != null)
                            {
                                retVal = defAttr.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Alle Werte auf ihren Default setzen, welche diesen definiert haben
        /// </summary>
        public virtual void SetDefaultValues()
        {
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                try
                {
                    object defValue = GetDefaultValue(pi.Name);
                    // Properties without a DefaultValue attribute or with a null default are left
                    // unchanged.
                    if (defValue != null)
                    {
                        pi.SetValue(this, defValue, null);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// DataColumn für ein Property erstellen für DataTable Represantiation des BE
        /// </summary>
        /// <returns></returns>
        public DataColumn CreateDataColumn(string property)
        {
            return CreateDataColumn(property, false);
        }

        /// <summary>
        /// DataColumn für ein Property erstellen für DataTable Represantiation des BE
        /// </summary>
        /// <returns></returns>
        public DataColumn CreateDataColumn(string property, bool withunit)
        {
            DataColumn dc = new DataColumn();
            // Throws if the property name does not exist on the runtime type.
            dc.DataType = GetType().GetProperty(property).PropertyType;
            dc.Caption = this.GetDisplayName(property);
            if (withunit)
            {
                dc.Caption = dc.Caption + " [" + this.GetUnit(property) + "]";
            }

            dc.ColumnName = property;
            return dc;
        }

        #endregion
        #region IValidateObject

        /// <summary>
        /// Validieren
        /// !!! Bei jeder Überschreibung von Validate() und ValidateClass() MUSS bei Erfolg die base.Validate() bzw.
        /// base.ValidateClass() aufgerufen werden !!!
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            base.Validate();

            foreach (ExtensionObject ext in extensions)
            {
                ext.Validate();

                // A modified extension marks the owning entity as modified, so it is written
                // together with its extensions.
                if (ext.StateModelDB == ERecordState.Modified)
                {
                    stateModelDB = ERecordState.Modified;
                }
            }

            // Records that validation changed data while the system was opening; throws if no
            // system is set.
            if (stateModelDB == ERecordState.Modified && EvdaniaSystem.FillingFromDatabase)
            {
                EvdaniaSystem.ChangedWhileOpening = true;
            }

            // Always reports success; actual problems are collected by the validator, not returned
            // here.
            return true;
        }

        /// <summary>
        /// Objekt neu Validieren, Fehlerliste zu diesem Objekt vorher löschen.
        /// </summary>
        public void ReValidate()
        {
            // Errors are cleared first so results from the previous run do not survive.
            ClearErrors();
            Validate();
        }

        /// <summary>
        /// Validierung der Klasse einschließlich der Extensions.
        /// !!! Bei jeder Überschreibung von Validate() und ValidateClass() MUSS bei Erfolg die base.Validate() bzw. base.ValidateClass() aufgerufen werden !!!
        /// </summary>
        /// <returns></returns>
        public override bool ValidateClass()
        {
            base.ValidateClass();
            foreach (ExtensionObject ext in extensions)
            {
                ext.ValidateClass();
            }

            return true;
        }

        /// <summary>
        /// Objekt und Extensions gehen auf den Zustand vor den Änderungen zurück, danach wird Undone ausgelöst.
        /// </summary>
        public sealed override void Undo()
        {
            // Sealed so derived types cannot skip the extensions or the event; the event fires
            // only after everything is restored.
            base.Undo();
            foreach (ExtensionObject ext in extensions)
            {
                ext.Undo();
            }

            Undone?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Änderungen an Objekt und Extensions werden akzeptiert, danach wird Accepted ausgelöst.
        /// </summary>
        public sealed override void Accept()
        {
            base.Accept();
            foreach (ExtensionObject ext in extensions)
            {
                ext.Accept();
            }
            Accepted?.Invoke(this, new EventArgs());
        }

        public event EventHandler Accepted;
        public event EventHandler Undone;
        #endregion

        /// <summary>
        /// Remove error from worklist
        /// </summary>
        /// <param name="hashcodeRule">HashCodePart of the rule to remove</param>
        public void ClearError(int hashcodeRule)
        {
            this.EvdaniaSystem.Validator.Clear(this, hashcodeRule);
        }

        /// <summary>
        /// GIPS-FOGPRO
        /// Dazugehörige, optionale Objektextensions für FogPro als Kurzbezeichnung und Langbezeichnung
        /// </summary>
        public virtual Dictionary<string, string> GetExtensionMap(bool isGips)
        {
            // ExtensionMap builds a new dictionary on each read, so removing an entry does not
            // change later results.
            Dictionary<string, string> extension = this.ExtensionMap;

            if (!isGips && extension.ContainsKey("GipsObjectExt"))
            {
                extension.Remove("GipsObjectExt");
            }

            return extension;
        }

        /// <summary>
        /// Dazugehörige, optionale Objektextensions für FogPro als Kurzbezeichnung und Langbezeichnung
        /// </summary>
        protected virtual Dictionary<string, string> ExtensionMap
        {
            get
            {
                // ordnet der Extensionbezeichnung die Länderspezifische Anzeigebezeichnung zu
                var extension = new Dictionary<string, string>();
                foreach (Type type in GetType().GetInterfaces())
                {
                    // Interfaces that themselves derive from IExtendedObject count as extensions,
                    // matched by interface name only.
                    if (type.GetInterface(typeof(IExtendedObject).Name) != null)
                    {
                        // Drops the leading interface prefix character, e.g. "IGipsObjectExt"
                        // becomes "GipsObjectExt"; duplicate names would make Add throw.
                        string name = type.Name.Substring(1);
                        string nameExtended = name + "_ClassName";
                        extension.Add(type.Name.Substring(1), this.GetDisplayName(nameExtended));
                    }
                }

                return extension;
            }
        }

        /// <summary>
        /// GIPS-FOGPRO
        /// liefert die zum Interface und in ein Control einstellbaren Namen zurück
        /// </summary>
        /// <param name="nameExtension">Objekt</param>
        /// <returns>Propertynamen des Interface</returns>
        public virtual List<string> GetPropertyNames(string nameExtension)
        {
            List<string> liste = new List<string>();

            // The interface is looked up by name with an "I" prefix; no match returns an empty
            // list.
            string interfacName = "I" + nameExtension;

            Type itype = GetType().GetInterface(interfacName);

            if (itype == null)
            {
                return liste;
            }

            var imap = GetType().GetInterfaceMap(itype);
            foreach (MethodInfo mi in imap.TargetMethods)
            {
                // Only properties with a setter in the implementing type are listed, taken from
                // their set_ accessors.
                if (mi.Name.StartsWith("set_"))
                {
                    liste.Add(mi.Name.Substring(4));
                }
            }

            return liste;
        }

        /// <summary>
        /// GIPS-FOGPRO
        /// liefert die zum Interface und in ein Control einstellbaren Anzeigenamen zurück
        /// </summary>
        /// <param name="nameExtension">Objekt</param>
        /// <returns>Anzeigenamen der Properties des Interface</returns>
        public virtual List<string> GetPropertyDisplayNames(string nameExtension)
        {
            List<string> liste = new List<string>();

            string interfacName = "I" + nameExtension;

            Type itype = GetType().GetInterface(interfacName);

            if (itype == null)
            {
                return liste;
            }

            var imap = GetType().GetInterfaceMap(itype);
            foreach (MethodInfo mi in imap.TargetMethods)
            {
                if (mi.Name.StartsWith("set_"))
                {
                    liste.Add(this.GetDisplayName(mi.Name.Substring(4)));
                }
            }

            return liste;
        }

        /// <summary>
        /// Check a Value for beeing in an enumeration
        /// </summary>
        /// <param name="wert">Value to check</param>
        /// <param name="typ">Type of the Enumeration</param>
        /// <returns>true if value in enumeration</returns>
        public bool CheckEnum(int wert, Type typ)
        {
            // Compared as int, so an enum with another underlying type makes the cast throw.
            Array array = Enum.GetValues(typ);
            foreach (object item in array)
            {
                if ((int)item == wert)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
