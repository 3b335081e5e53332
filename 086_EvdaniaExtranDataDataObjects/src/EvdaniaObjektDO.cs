using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using NetTopologySuite.Geometries;
using Gips.Interface;
using System.Globalization;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// EvdaniaObjektDO IwhObjekt, von welchem alle Objekte abgeleitet sind; dies kann aber so nicht direkt verwendet werden
    /// Entität für die Extran.wdb.
    /// </summary>
    public class EvdaniaObjektDO : BusinessEntity
    {
        public INetzobjektDTO DTO { get; set; }

        // The dot and the comma are interchanged in .NET3.1. We need the .NET3 behavior.
        public static System.Globalization.NumberFormatInfo nfiNetzplan =
            new CultureInfo("en-US").NumberFormat;

        protected string m_Kommentar;
        protected string m_KommentarOld;
        // The comment and its saved copy are read under these other names as well.
        protected string sp { get { return m_Kommentar; } set { m_Kommentar = value; } }
        protected string sq { get { return m_KommentarOld; } set { m_KommentarOld = value; } }
        protected string KommentarOld { get { return m_KommentarOld; } set { m_KommentarOld = value; } }
        protected string kommentarOld { get { return m_KommentarOld; } set { m_KommentarOld = value; } }
        protected string _comment { get { return m_Kommentar; } set { m_Kommentar = value; } }
        protected string _commentOld { get { return m_KommentarOld; } set { m_KommentarOld = value; } }

        protected string m_NameOld;

        private static ValidationRule<EvdaniaObjektDO> ruleEvdaniaObjektDOName = new ValidationRule<EvdaniaObjektDO>(
            delegate(EvdaniaObjektDO entity) { return ruleEvdaniaObjektDOName.Validate(entity, entity.Name); },
            new CheckElement[] { new CheckLength { Laenge = 30, Typ = ValidationType.Warning } }, "EvdaniaObjektDOName".GetHashCode(), "Name");

        private static ValidationRule<EvdaniaObjektDO> ruleEvdaniaObjektKommentar = new ValidationRule<EvdaniaObjektDO>(
            delegate(EvdaniaObjektDO entity) { return ruleEvdaniaObjektKommentar.Validate(entity, entity.Kommentar); },
            new CheckElement[] { new CheckLength { Laenge = 200, Typ = ValidationType.Warning } }, "ruleEvdaniaObjektKommentar".GetHashCode(), "Kommentar");

        public static short GIPSNO = -1;

        #region AddedToGroup
        /// <summary>
        /// Wird aufgerufen, wenn das Objekt einer Gruppe zugeordnet wird.
        /// <param name="sender">Das Objekt.</param>
        /// <param name="e">Weitere Parameter.</param>
        /// </summary>
        public event PropertyChangedEventHandler AddedToGroup;
        #endregion AddedToGroup
        #region RemovedFromGroup
        /// <summary>
        /// Wird aufgerufen, wenn das Objekt aus einer Gruppe entfernt wird.
        /// <param name="sender">Das Objekt.</param>
        /// <param name="e">Weitere Parameter.</param>
        /// </summary>
        public event PropertyChangedEventHandler RemovedFromGroup;
        #endregion AddedToGroup

        #region Validate
        public override bool Validate()
        {
            bool gueltig = base.Validate();

            gueltig &= ValidateName();
            gueltig &= ruleEvdaniaObjektKommentar.IsValid(this);

            return gueltig;
        }
        #endregion Validate

        #region ValidateName
        protected virtual bool ValidateName()
        {
            return ruleEvdaniaObjektDOName.IsValid(this);
        }
        #endregion ValidateName

        #region CanBePartOfGroup
        public virtual bool CanBePartOfGroup()
        {
            return false;
        }
        #endregion CanBePartOfGroup
        #region CanBeCreatedFrom
        public virtual bool CanBeCreatedFrom(Type geometryType)
        {
            return false;
        }
        #endregion CanBeCreatedFrom



        #region GetListOf<STyp>()

        /// <summary>
        /// Get all ListRefs members that are of a given type.
        /// </summary>
        public IEntityList<IBusinessEntity> GetListOf<T>() where T : BusinessEntity
        {
            IEntityList<IBusinessEntity> li = new EntityList<IBusinessEntity>();

            // Only direct children of type T are taken here; ExpandList then follows their T-typed
            // children recursively.
            var children = ListRefs.Where(d => d is T);
            if (children.Any())
                foreach (var c in children)
                {
                    li.Add(c);
                    ExpandList<T>(li, c);
                }

            return li;
        }

        #endregion GetListOf<STyp>()

        #region ExpandList
        public void ExpandList<T>(IEntityList<IBusinessEntity> li, IBusinessEntity ent) where T : BusinessEntity
        {
            if (ent is T tEnt)
            {
                li.Add(tEnt);
                var children = tEnt.ListRefs.Where(d => d is T);
                if (children.Any())
                    foreach (var c in children)
                    {
                        // The Contains check stops endless recursion when references form a cycle.
                        // The element passed into ExpandList is added before that check, so
                        // elements can appear more than once in the list.
                        if (!li.Contains(c))
                        {
                            li.Add(c);
                            ExpandList<T>(li, c);
                        }
                    }
            }
        }
        #endregion ExpandList

        #region AddedToGroup
        /// <summary>
        /// Wird ausgeführt, wenn das Objekt einer Gruppe zugeordnet wird.
        /// </summary>
        public void NotifyAddedToGroup()
        {
            AddedToGroup?.Invoke(this, new PropertyChangedEventArgs(""));
        }
        #endregion NotifyAddedToGroup

        #region RemovedFromGroup
        /// <summary>
        /// Wird ausgeführt, wenn das Objekt aus einer Gruppe entfernt wird.
        /// </summary>
        public void NotifyRemovedFromGroup()
        {
            RemovedFromGroup?.Invoke(this, new PropertyChangedEventArgs(""));
        }
        #endregion RemovedFromGroup

        #region Name
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaData("EvdaniaObjektDO_Name", -1, false, true, false, false, false, 30, false)]
        public string Name
        {
            get { return m_Name; }

            set
            {
                bool changed = false;
                if (value == null)
                {
                    value = string.Empty;
                }
                // An incoming null has already become the empty string here. Assigning null to an
                // empty name therefore counts as no change and fires no events.
                if (value != m_Name)
                {
                    // Trailing whitespace is trimmed only after the comparison. A value that
                    // differs from the current name only by trailing blanks still runs the whole
                    // rename, and the trimmed result may equal the old name.
                    if (evdaniaSystem != null && evdaniaSystem.TrimEnd) { value = value.TrimEnd(); }
                    SetModified();
                    changed = true;
                    // even if we were already modified expansions might have added to ListRefs
                    // so we have to tell everybody we are about to rename
                    NotifyPropertyChanged("$StartRename$");
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("Name");
                    // The system is told about the new name before m_Name changes. References are
                    // updated only after the field holds the new value. Swapping these two calls
                    // changes what each one sees as the current name.
                    if (EvdaniaSystem != null)
                        EvdaniaSystem.ChangeName(this, value);

                    m_Name = value;

                    if (EvdaniaSystem != null)
                        EvdaniaSystem.ChangeNameReferences(this, value);

                }

                // Validation runs even when nothing changed, so assigning the same name again
                // still re-evaluates the length rule.
                ValidateName();

                if (changed)
                {
                    // DoRename and the change notifications come only after the name and all
                    // references are updated.
                    DoRename();
                    NotifyPropertyChanged("Name");
                    NotifyPropertyChangedFinished("Name");
                }
            }
        }
        #endregion Name
        #region LastModified
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        [EvdaniaMetaData("EvdaniaObjektDO_LastModified", -1, false, true, true, false, false, -1, false)]
        public DateTime LastModified
        {
            get { return lastModified; }
            set
            {
                DateTime tm = value;
                lastModified = tm;
                NotifyPropertyChangedStarted("LastModified");
                NotifyPropertyChanged("LastModified");
                NotifyPropertyChangedFinished("LastModified");
            }
        }
        #endregion LastModified
        #region Kommentar
        [ResultOutput(200)]
        [DBModel(200)]
        [EvdaniaMetaData("EvdaniaObjektDO_Kommentar", -1, true, true, false, false, false, 200, true)]
        public string Kommentar
        {
            get { return sp; }

            set
            {
                bool changed = false;
                // Unlike Name, null is stored as given here and not turned into an empty string.
                if (value != sp)
                {
                    SetModified();
                    sp = value; changed = true;
                }
                // for the HTML editor we cannot check the result correctly; the string is longer
                // than the storage possibilities in the database; we need a new approach for these values
                ruleEvdaniaObjektKommentar.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChangedStarted("Kommentar");
                    NotifyPropertyChanged("Kommentar");
                    NotifyPropertyChangedFinished("Kommentar");
                }
            }
        }
        #endregion Kommentar
        /// <summary>Der alte Kommentar unter dem Namen, den BauwerkKanteDO liest (dasselbe Feld wie sq).</summary>
        protected string oldKommentar { get { return sq; } set { sq = value; } }

        #region GetDisplayNameOfClass
        /// <summary>
        /// Liefert den lokalisierten DisplayName einer Klasse. Funktioniert auch,
        /// wenn das Objekt nicht existiert.
        /// </summary>
        /// <param name="typeName">Name der Klasse des Objektes</param>
        /// <returns>Der lokalisierte Display-Name des Objektes, wenn vorhanden, ansonsten typeName</returns>
        public static string GetDisplayNameOfClass(string typeName)
        {
            string name = GetResourceString(typeName + "_ClassName");
            return name ?? typeName;
        }
        #endregion GetDisplayNameOfClass

        #region GetResourceString
        /// <summary>
        /// Looks the key up in each resource set in turn and returns the first hit. A later set is
        /// asked only when every earlier one returned null. Null comes back when no set defines the
        /// key.
        /// </summary>
        public static string GetResourceString(string resourceName)
        {
            string result = Evdania.Extran.Data.DataObjects.ExtranDataModel_resx.ResourceManager.GetString(resourceName);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.RechenlaufParameter_resx.ResourceManager.GetString(resourceName);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.ReportDBModell_resx.ResourceManager.GetString(resourceName);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.ExtensionDataModel_resx.ResourceManager.GetString(resourceName);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.GipsDataModel_resx.ResourceManager.GetString(resourceName);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.IsyLtgDataModel_resx.ResourceManager.GetString(resourceName);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.Properties.Resources.ResourceManager.GetString(resourceName);
            return result;
        }
        #endregion GetResourceString

        #region GetResourceString
        public static string GetResourceString(string resourceName, System.Globalization.CultureInfo culture)
        {
            string result = Evdania.Extran.Data.DataObjects.ExtranDataModel_resx.ResourceManager.GetString(resourceName, culture);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.RechenlaufParameter_resx.ResourceManager.GetString(resourceName, culture);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.ReportDBModell_resx.ResourceManager.GetString(resourceName, culture);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.ExtensionDataModel_resx.ResourceManager.GetString(resourceName, culture);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.GipsDataModel_resx.ResourceManager.GetString(resourceName, culture);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.IsyLtgDataModel_resx.ResourceManager.GetString(resourceName, culture);
            if (result == null)
                result = Evdania.Extran.Data.DataObjects.Properties.Resources.ResourceManager.GetString(resourceName, culture);
            return result;
        }
        #endregion GetResourceString

        /// <summary>
        /// Liefert die lokalisierte Beschreibung der gegebenen Eigenschaft bzw. des
        /// Objektes (bei leerer Eigenschaft). Wenn keine Beschreibung definiert ist, dann "".
        /// </summary>
        public override String GetDescription(String property)
        {
            string result = "";
            // Calling this with a null property throws here, before any try block, and nothing
            // catches it.
            if (property.Length > 0)
            {
                try
                {
                    // Wenn die Eigenschaft eine Selbstreferenz ist, arbeiten wir direkt auf dem Attribut.
                    // In allen anderen Fällen muss der Umweg über die Typ-Deskription gegangen werden.
                    EvdaniaMetaDataAttribute attr = TypeDescriptor.GetProperties(this)[property].Attributes[typeof(EvdaniaMetaDataAttribute)] as EvdaniaMetaDataAttribute;
                    string name = attr.RessourceName + "_Description";

                    // GetResourceString can return null: a missing description yields "".
                    result = GetResourceString(name) ?? "";
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    EvdaniaMetaDataAttribute attr = TypeDescriptor.GetAttributes(this)[typeof(EvdaniaMetaDataAttribute)] as EvdaniaMetaDataAttribute;
                    string name = attr.RessourceName + "_Description";

                    result = GetResourceString(name);
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        #region GetUnit
        /// <summary>
        /// Liefert die Einheit der gegebenen Eigenschaft.
        /// Wenn nicht definiert, dann ""
        /// </summary>
        public override String GetUnit(String property)
        {
            string result = "";
            try
            {
                // Wenn die Eigenschaft eine Selbstreferenz ist, arbeiten wir direkt auf dem Attribut.
                // In allen anderen Fällen muss der Umweg über die Typ-Deskription gegangen werden.
                PropertyDescriptor propDesc = TypeDescriptor.GetProperties(this)[property];
                if (propDesc == null)
                    return result;

                if (TypeDescriptor.GetProperties(this)[property].Attributes[typeof(EvdaniaMetaDataAttribute)] is EvdaniaMetaDataAttribute attr)
                {
                    string unitName = attr.RessourceName + "_Unit";

                    result = GetResourceString(unitName);

                    var unitAttr = TypeDescriptor.GetProperties(this)[property].Attributes[typeof(UnitAttribute)] as UnitAttribute;

                    // For units marked "m_NN", a resource unit that is found and non-empty is
                    // replaced by the object's height reference system. The global one is used
                    // when the object has no system. If the property has no UnitAttribute, the
                    // exception is swallowed and the resource unit read just before is returned.
                    if (!string.IsNullOrEmpty(result) && unitAttr.Name == "m_NN")
                        result = evdaniaSystem != null ? evdaniaSystem.Hoehenbezugssystem : EvdaniaSystem.HoehenbezugssystemGlobal;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        #endregion GetUnit

        #region GetDisplayName
        /// <summary>
        /// Liefert den für Anzeigezwecke geeigneten Namen des Objektes (das aktuelle Objekt) bzw.
        /// der gegebenen Eigenschaft (wenn so gewünscht). Wenn kein DisplayName definiert
        /// ist, dann wird der reine Klassen- oder Eigenschaftsname zurückgegeben.
        /// </summary>
        public override String GetDisplayName(String property = null)
        {
            string result = "";
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    // These two names are answered straight from the resources, with no attribute
                    // lookup.
                    if (property == "Objektart")
                        return Evdania.Extran.Data.DataObjects.Properties.Resources.Objektart;
                    else if (property == "StateModelDB")
                        return Evdania.Extran.Data.DataObjects.Properties.Resources.Status;

                    string name = property;
                    // Names ending in "_ClassName" are already resource keys and are looked up
                    // unchanged.
                    if (!property.EndsWith("_ClassName"))
                    {
                        // Wenn die Eigenschaft eine Selbstreferenz ist, arbeiten wir direkt auf dem Attribut.
                        // In allen anderen Fällen muss der Umweg über die Typ-Deskription gegangen werden.
                        PropertyDescriptor propDesc = TypeDescriptor.GetProperties(this)[property];
                        if (propDesc == null)
                            return result;

                        if (propDesc.Attributes[typeof(EvdaniaMetaDataAttribute)] is EvdaniaMetaDataAttribute attr)
                        {
                            name = attr.RessourceName;
                            // An empty resource name on the attribute means the raw property name
                            // is shown.
                            if (name.Length == 0)
                                return property;
                        }
                    }

                    result = GetResourceString(name);
                    if (string.IsNullOrEmpty(result))
                        result = property;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    string typeName = base.GetType().Name;
                    result = GetResourceString(typeName + "_ClassName");
                    // Only null falls back to the type name; an empty resource string is returned
                    // as is.
                    if (result == null)
                        result = typeName;
                }
                catch (Exception)
                {
                }
            }
            return result;
        }
        #endregion GetDisplayName

        #region ExportToResultDB
        /// <summary>
        /// Die konkreten Tabellennamen steuert den Export.
        /// In der Basisklasse ist das Verhalten nicht definiert.
        /// </summary>
        public override void ExportToResultDB(DirectDatabase db)
        {
            base.ExportToResultDB(db);
            if (this is ITabelle)
            {
                Tabelleninhalte.ExportToResultDB(db, this.Id, (this as ITabelle).Tabelle);
            }
        }
        #endregion ExportToResultDB
        #region ExportToModelDB
        /// <summary>
        /// Die konkreten Tabellennamen steuert den Export.
        /// In der Basisklasse ist das Verhalten nicht definiert.
        /// </summary>
        public override void ExportToModelDB(DirectDatabase db)
        {
            base.ExportToModelDB(db);
            if (this is ITabelle)
            {
                Tabelleninhalte.ExportToModelDB(db, this.Id, (this as ITabelle).Tabelle);
            }
        }
        #endregion ExportToModelDB

        #region FillFromDB
        /// <summary>
        /// Die konkreten Tabellennamen steuert den Export.
        /// In der Basisklasse ist das Verhalten nicht definiert.
        /// </summary>
        public override void FillFromDB(DirectDatabase db)
        {
            base.FillFromDB(db);
            // The ITabelleKommentar flag tells the reader whether the stored table carries
            // comments.
            if (this is ITabelle seg)
                seg.Tabelle = Tabelleninhalte.ReadFromDB(db, this.Id, this is ITabelleKommentar);
        }
        #endregion FillFromDB

        public override T Convert<T>()
        {
            List<GruppenzuordnungDO> oldGz = null;

            // Group assignments must be read before base.Convert, because afterwards the lookup
            // matches ElementRef against this old entity.
            if (CanBePartOfGroup())
            {
                oldGz = GetGruppenzuordnungen();
            }

            T newEnt = base.Convert<T>();

            if (newEnt is EvdaniaObjektDO objekt)
            {
                if (objekt is IGipsObjectExt gipsExt)
                {
                    // The converted object starts with no map configuration, so a configuration
                    // that belongs to the old type is not carried over.
                    gipsExt.GipsObjectExt_ConfigurationObj = null;
                    gipsExt.GipsObjectExt_ConfigurationId = null;
                }

                // Old assignments are always removed from their groups. They are added back only
                // when the new type can itself be part of a group; otherwise the object just
                // leaves all its groups.
                CleanOldGruppenzuordnungen(oldGz);

                if (objekt.CanBePartOfGroup() && oldGz != null && oldGz.Any())
                {
                    RestoreGruppenzuordnungen(oldGz, objekt);
                }
            }

            return newEnt;
        }

        private List<GruppenzuordnungDO> GetGruppenzuordnungen()
        {
            // Null is returned when the object has no system, and CleanOldGruppenzuordnungen
            // treats null as nothing to remove.
            IEnumerable<GruppenzuordnungDO> gruppenzuordnungenEnum = evdaniaSystem?.GetEnum<GruppenzuordnungDO>();

            if (gruppenzuordnungenEnum == null)
            {
                return null;
            }

            return gruppenzuordnungenEnum.Where(gz => gz.ElementRef == this).ToList();
        }

        private void RestoreGruppenzuordnungen(List<GruppenzuordnungDO> gruppenzuordnungen, EvdaniaObjektDO objekt)
        {
            foreach (GruppenzuordnungDO gz in gruppenzuordnungen)
            {
                // Ohne die explizite Validierung und den PropertyChanged kann dieses Objekt in einer WDO
                // übernommen werden, falls es keine weiteren Properties hat, die geändert werden (siehe Ticket#174103)
                gz.GruppeRef.TryAddEntity(objekt);
                // Explicit validation and the ListRefs notification mark the group as changed even
                // if TryAddEntity alone would not.
                gz.GruppeRef.Validate();
                gz.GruppeRef.NotifyPropertyChanged("ListRefs");
            }
        }

        private void CleanOldGruppenzuordnungen(List<GruppenzuordnungDO> gruppenzuordnungen)
        {
            if (gruppenzuordnungen == null)
            {
                return;
            }

            foreach (GruppenzuordnungDO gz in gruppenzuordnungen)
            {
                gz.GruppeRef.ListRefs.Remove(gz);
                gz.GruppeRef.Validate();
            }
        }

        public virtual short GipsNo
        {
            get
            {
                return EvdaniaObjektDO.GIPSNO;
            }
        }

        [EvdaniaMetaData("EvdaniaObjektDO_Handle", -1, true, false, true, false, false, -1, false)]
        public long? Handle
        {
            get
            {
                if (this is IGipsObjectExt gipsObjectExt)
                {
                    return gipsObjectExt.GipsObjectExt_Handle;
                }

                return null;
            }
            set
            {
                if (this is IGipsObjectExt gipsObjectExt)
                {
                    gipsObjectExt.GipsObjectExt_Handle = value;
                }
            }
        }

        [EvdaniaMetaData("EvdaniaObjektDO_Redraw", -1, false, false, false, false, false, -1, true)]
        public bool Redraw
        {
            get
            {
                if (this is IGipsObjectExt gipsObjectExt)
                {
                    return gipsObjectExt.GipsObjectExt_Redraw;
                }

                return false;
            }
            set
            {
                if (this is IGipsObjectExt gipsObjectExt)
                {
                    gipsObjectExt.GipsObjectExt_Redraw = value;
                }
            }
        }

        [EvdaniaMetaData("EvdaniaObjektDO_Konfiguration", -1, true, true, false, false, false, -1, true)]
        public string Konfiguration
        {
            get
            {
                if (this is IGipsObjectExt gipsObjectExt)
                {
                    return gipsObjectExt.GipsObjectExt_Configuration;
                }

                return null;
            }
            set
            {
                if (this is IGipsObjectExt gipsObjectExt)
                {
                    // The extension is looked up by IGipsObjectExt2 and created on first use.
                    // Configuration and SetGipsConfiguration therefore share one extension per
                    // object.
                    ExtensionObject existingGipsObjectExtension = Extensions.Find(ext => ext is IGipsObjectExt2);
                    if (existingGipsObjectExtension == null)
                    {
                        existingGipsObjectExtension = new GipsObjectExt(this);
                        gipsObjectExt.SetGipsObjectExt(existingGipsObjectExtension as GipsObjectExt);
                    }

                    ((IGipsObjectExt2)existingGipsObjectExtension)?.SetConfiguration(value);
                }
            }
        }

        public void SetGipsConfiguration(GipsObjectConfigurationDO config)
        {
            if (this is IGipsObjectExt gipsObjectExt)
            {
                ExtensionObject existingGipsObjectExtension = Extensions.Find(ext => ext is IGipsObjectExt2);
                if (existingGipsObjectExtension == null)
                {
                    existingGipsObjectExtension = new GipsObjectExt(this);
                    gipsObjectExt.SetGipsObjectExt(existingGipsObjectExtension as GipsObjectExt);
                }

                ((IGipsObjectExt2)existingGipsObjectExtension)?.SetConfiguration(config);
            }
        }

        public virtual string GetGipsProperty(string content)
        {
            return "";
        }

        #region Freistellungsmanager

        public override void SetDeleted()
        {
            base.SetDeleted();
            // Only map objects have clearance entries, so only they are cleaned up on deletion.
            if (this is IGipsObjectExt)
            {
                FreistellungsManager.RemoveFreistellungen(Id);
            }
        }

        /// <summary>
        /// Returns the GipsFreistellungen of the GipsObject
        /// </summary>
        /// <returns></returns>
        public GipsFreistellungen GetFreistellungen()
        {
            return FreistellungsManager.GetFreistellungen(Id);
        }

        /// <summary>
        /// Returns the GipsFreistellung of the GipsObject by it's BeschriftungsNr
        /// </summary>
        /// <param name="beschriftungsNr"></param>
        /// <returns></returns>
        public GipsFreistellungDO GetGipsFreistellungByBeschriftungsNr(short beschriftungsNr)
        {
            GipsFreistellungen freistellungen = GetFreistellungen();
            if (freistellungen != null)
            {
                return freistellungen.GetGipsFreistellungByBeschriftungsNr(beschriftungsNr);
            }
            return null;
        }

        /// <summary>
        /// Updates the ZusatzNr-Property of all Freistellungs of the GipsObject according to the Freistellungstabelle in an OutputDB.
        /// </summary>
        public void UpdateFreistellungenZusatzNr(GipsFreistellungen freistellungen)
        {
            this.Redraw = true;
            FreistellungsManager.UpdateFreistellungenZusatzNr(Id, freistellungen);
        }

        /// <summary>
        /// Updates the BeschriftungsNr-Property of all Freistellungs of the GipsObject according to the Freistellungstabelle in an OutputDB.
        /// </summary>
        public void UpdateFreistellungenBeschriftungsNr(GipsFreistellungen freistellungen)
        {
            this.Redraw = true;
            FreistellungsManager.UpdateFreistellungenBeschriftungsNr(Id, freistellungen);
        }

        /// <summary>
        /// Removes the Freistellungen of the GipsObject.
        /// </summary>
        public void RemoveFreistellungen()
        {
            FreistellungsManager.RemoveFreistellungen(Id);
            this.Redraw = true;
        }

        /// <summary>
        /// Checks if the GipsObject is already regarded in the Freistellungstabelle.
        /// </summary>
        /// <returns></returns>
        public bool HasFreistellungen()
        {
            return FreistellungsManager.HasFreistellungen(Id);
        }

        private GipsFreistellungsManagerDO FreistellungsManager
        {
            get
            {
                // This throws when the object has no system or the system is not an ExtranSystem.
                return ((ExtranSystem)this.EvdaniaSystem).FreistellungsManager;
            }
        }
        #endregion Freistellungsmanager

        public void AppendKommentar(string comment, string delim)
        {
            if (string.IsNullOrWhiteSpace(comment))
                return;
            // The delimiter is put in only between two non-blank parts. A blank new comment is
            // ignored, and a blank existing comment is simply followed by the new text, with no
            // delimiter.
            if (!string.IsNullOrWhiteSpace(Kommentar))
                Kommentar += delim;
            Kommentar += comment;
        }

        /// <summary>
        /// Creates a copy of the object and adds the copy to the copy list.
        /// </summary>
        /// <param name="className">Class name of the copy.</param>
        /// <returns>The copy of this object or 'null' in case of error</returns>
        public virtual Evdania.Business.Framework.BusinessEntity Copy(string className)
        {
            if (evdaniaSystem is ExtranSystem es)
            {
                // The as-cast gives null when the class name does not create a BusinessEntity, and
                // that null reaches DoInnerCopy.
                BusinessEntity copy = ExtranSystem.CreateEntityRaw(className) as BusinessEntity;
                DoInnerCopy(this.EvdaniaSystem, copy, true);
                // Unlike CopyRaw, the copy is registered with the system's copy list.
                evdaniaSystem.AddCopy(copy);

                return copy;
            }

            return null;
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        /// <param name="className">Class name of the copy.</param>
        /// <returns>The copy of this object or 'null' in case of error</returns>
        public virtual BusinessEntity CopyRaw(string className)
        {
            if (evdaniaSystem is ExtranSystem es)
            {
                BusinessEntity copy = ExtranSystem.CreateEntityRaw(className) as BusinessEntity;
                DoInnerCopy(this.EvdaniaSystem, copy, true);

                return copy;
            }

            return null;
        }

        public virtual EvdaniaObjektDOHec GetDataObjectHec()
        {
            return GetDataObjectHecGenerated();
        }
        public virtual bool SetFromDataObjectHec(EvdaniaObjektDOHec itwhhec)
        {
            return SetFromDataObjectHecGenerated(itwhhec);
        }
        public virtual EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            return null;
        }

        public virtual bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            return true;
        }

        public static Geometry GetValidGeometryOrNull(Geometry geometry)
        {
            if (geometry == null)
            {
                return null;
            }

            // A single NaN coordinate in X or Y makes the whole geometry count as invalid. Z is
            // not checked.
            foreach (Coordinate coordinate in geometry.Coordinates)
            {
                if (double.IsNaN(coordinate.X) || double.IsNaN(coordinate.Y))
                {
                    return null;
                }
            }

            return geometry;
        }

        public virtual string GetClassNameInGroup()
        {
            return this.GetClassName();
        }

        public virtual ModellObjektDO GetModellObjekt()
        {
            return null;
        }

        public virtual Type GetTypeNotizFilter()
        {
            return GetType();
        }

        public virtual void OnShapeImportGeometrySet()
        {
        }

        // *********************************************************************** //
        //                           Namensvergabe
        // *********************************************************************** //

        // Ausgelagert in die Klasse "NewName"

        public bool NewNamePossible()
        {
            // can't assign new name to element that isn't in a system
            if (base.EvdaniaSystem == null)
                return false;

            // don't change name of elements with names, because new names
            // are only supposed to be set where there is no name yet
            if (!string.IsNullOrEmpty(Name))
                return false;

            return true;
        }

        /// <summary>
        /// This does nothing for objects outside a system or ones that already have a name, so an
        /// existing name is never overwritten.
        /// </summary>
        public virtual void NewName()
        {
            if (!NewNamePossible())
                return;

            Name = GetNewName();
        }

        /// <summary>
        /// Ermittelt, welche Name das Element erhalten sollte.
        /// </summary>
        /// <returns>Der neue Name des Elements</returns>
        public string GetNewName()
        {
            return Evdania.Extran.Data.DataObjects.NewName.GetNewName(this);
        }

        public static string NewNamePrefix = "New";

        public virtual string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }
    }
}
