using System.Collections.Generic;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Klasse die eine Einfärbung beschreibt
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.Description("Einfärbungsobjekt")]
    [DBModel("Einfaerbung2", true)]
    [ResultOutput("Einfaerbung2", true)]
    public class Einfaerbung2DO : EvdaniaObjektDO, IEinfaerbung
    {

        #region lists of dependend items
        List<IEinfaerbeBedingung> _listEinfaerbeBedingung;

        /// <summary>
        /// liste der bediingungen
        /// </summary>
        public List<IEinfaerbeBedingung> EinfaerbeBedingungen
        {
            get
            {
                // The list is built once on first access and cached. Later changes to ListRefs or
                // to the system's objects are not picked up until the field is reset.
                if (_listEinfaerbeBedingung == null)
                {
                    _listEinfaerbeBedingung = new List<IEinfaerbeBedingung>();

                    // Preloaded references win over a lookup in the system. The system query
                    // returns only conditions that point back to this object and are not marked
                    // deleted.
                    if (ListRefs != null && ListRefs.Count > 0)
                        ListRefs.ForEach(ent => _listEinfaerbeBedingung.Add(ent as EinfaerbeBedingung2DO));
                    else if (EvdaniaSystem != null)
                        _listEinfaerbeBedingung.AddRange(EvdaniaSystem.GetList<EinfaerbeBedingung2DO>(ent => ent.Einfaerbung2Ref == this && !ent.IsDeleted()));

                }

                // Without ListRefs and without a system this returns an empty list rather than
                // null, so callers can always add to it.
                return _listEinfaerbeBedingung;
            }
        }

        public string DisplayName { get; set; }

        public object Tag { get; set; }

        public object DataTable { get; set; }

        /// <summary>
        /// neue Einfärbebedingung wird hinzugefügt
        /// </summary>
        /// <returns>
        /// neu Einfärbebedingungsdaten objekt
        ///</returns>
        public IEinfaerbeBedingung AddNewBedingung()
        {
            // The condition is registered with the system before its Name is set, because the name
            // is taken from its Id. Without a system the condition gets no name here.
            EinfaerbeBedingung2DO ebd = new EinfaerbeBedingung2DO();

            if (EvdaniaSystem != null)
            {
                EvdaniaSystem.AddNew(ebd);
                ebd.Name = ebd.Id.ToString();
            }

            // The back reference is set before the condition goes into the list. The system lookup
            // in EinfaerbeBedingungen matches conditions by this owner.
            ebd.Einfaerbung = this;
            // Going through the property builds the list first if needed, so the new condition
            // joins the loaded ones and does not replace them.
            EinfaerbeBedingungen.Add(ebd);

            return ebd;
        }

        /// <summary>
        /// Lösche die angegebenen Einfärbebedingung
        /// </summary>
        public void RemoveBedingung(IEinfaerbeBedingung bedingung)
        {
            // Removal from the list comes first, so the condition is gone from the list even when
            // it is not an EinfaerbeBedingung2DO. Only that concrete type is then deleted in the
            // system.
            EinfaerbeBedingungen.Remove(bedingung);

            EinfaerbeBedingung2DO ebd = bedingung as EinfaerbeBedingung2DO;

            if (ebd != null && EvdaniaSystem != null)
            {
                EvdaniaSystem.Delete(ebd);

            }
        }

        /// <summary>
        /// Lösche alle Einfärbebedingungen
        /// </summary>
        public void ClearBedingungen()
        {
            // Reading the property here builds the list if it was not loaded yet, so
            // _listEinfaerbeBedingung is non-null for the Clear below. Every entry is cast
            // directly, so each must be an EinfaerbeBedingung2DO.
            EinfaerbeBedingungen.ForEach(ent => { if (EvdaniaSystem != null) EvdaniaSystem.Delete((EinfaerbeBedingung2DO)ent); });
            _listEinfaerbeBedingung.Clear();
        }

        #endregion


        /// <summary>
        /// lese attribute aus row
        /// </summary>
        /// <returns>true</returns>
        public bool ReadFromRow(System.Data.DataRow row)
        {
            // Only members marked with DBAttribute are read from the row.
            ReadFromDataRow<DBAttribute>(row);
            return true;
        }

        /// <summary>
        /// schreibe attribute in row
        /// </summary>
        /// <returns>true</returns>
        public bool SetRow(System.Data.DataRow row)
        {
            // On any failure the error is logged and false is returned. Columns written before the
            // failing one keep their new values in the row.
            try
            {
                row["Id"] = Id;
                row["InternerName"] = this.InternerName;
                row["TypBedingung"] = this.TypBedingung;
                row["NameEinfaerbung"] = this.NameEinfaerbung;
                row["Modus"] = this.Modus;
                // Kategorie, SubKategorie and Program are stored as their integer values.
                row["Kategorie"] = (int)this.Kategorie;
                row["SubKategorie"] = (int)this.SubKategorie;
                row["Program"] = (int)this.Program;
            }
            catch (System.Exception e)
            {
                IO.Logger.Log.Message("Einfaerbung2:SetRow folgende Exception:");
                IO.Logger.Log.Message(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// hat sich die Einfärbung geändert
        /// </summary>
        public bool HasChanged { get; set; }

        /// <summary>
        /// Hilfe-Id
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #region databasemapping
        /// <summary>
        ///  Version
        /// </summary>
        protected int? m_Version = 0;

        /// <summary>
        ///  Version
        /// </summary>
        protected int? m_VersionOld = null;

        /// <summary>
        ///  Version <value>Default: 0</value> 
        /// </summary>
        [DBModel("int")]
        [ResultOutput("int")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_Version", -1, true, true, false, false, false, -1, false)]
        public int? Version
        {
            // The setter pattern below is the same for every mapped property. SetModified runs
            // only on a real change, and all notifications follow the assignment, so subscribers
            // always read the new value.
            get { return m_Version; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                // Nullable comparison: null to 0, or 0 to null, counts as a change.
                if (value != m_Version)
                {
                    SetModified();

                    // set new value
                    m_Version = value;
                    hasChanged = true;
                }
                //entity property 'Version' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("Version");

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("Version");
                    NotifyPropertyChangedFinished("Version");
                }

            }
        }

        /// <summary>
        /// Erweiterte Variablenbezeichnung
        /// </summary>
        protected string m_InternerName;

        /// <summary>
        ///  InternerName
        /// </summary>
        protected string m_InternerNameOld;

        /// <summary>
        /// Validierungsregel in der Prüffunktion
        /// </summary>
        public static Evdania.Business.Framework.ValidationRule<Einfaerbung2DO> ruleEinfaerbung2InternerName =
                // create validation rule for class 
                // lambda function to create new Validation Rule
                // assignement of metadata storage (used to store rule messages per property)
                new Business.Framework.ValidationRule<Einfaerbung2DO>(
                    (Einfaerbung2DO entity) => ruleEinfaerbung2InternerName.Validate<string>(entity, entity.InternerName)
                    , new Evdania.Business.Framework.CheckElement[] { new Business.Framework.CheckLength() { Laenge = 60, Typ = Evdania.Basestructures.Enums.ValidationType.Error } }
                    , "ruleEinfaerbung2InternerName".GetHashCode(), "InternerName"
                );

        /// <summary>
        /// Erweiterte Variablenbezeichnung <value>Default: null</value> 
        /// </summary>
        [DBModel(60)]
        [ResultOutput(60)]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_InternerName", -1, false, true, false, false, false, 60, true)]
        public string InternerName
        {
            get { return m_InternerName; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                // Setting the same value raises no notifications and does not mark the object
                // modified.
                if (value != m_InternerName)
                {
                    SetModified();

                    // set new value
                    m_InternerName = value;
                    hasChanged = true;
                }
                //entity property 'InternerName' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("InternerName");

                // calculate validation for changed value
                ruleEinfaerbung2InternerName.IsValid(this);

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("InternerName");
                    NotifyPropertyChangedFinished("InternerName");
                }

            }
        }
        /// <summary>
        /// Name der Einfärbung
        /// </summary>
        protected string m_NameEinfaerbung;

        /// <summary>
        ///  NameEinfaerbung
        /// </summary>
        protected string m_NameEinfaerbungOld;

        /// <summary>
        /// Validierungsregel in der Prüffunktion
        /// </summary>
        public static Evdania.Business.Framework.ValidationRule<Einfaerbung2DO> ruleEinfaerbung2NameEinfaerbung =
                // create validation rule for class 
                // lambda function to create new Validation Rule
                // assignement of metadata storage (used to store rule messages per property)
                new Business.Framework.ValidationRule<Einfaerbung2DO>(
                    (Einfaerbung2DO entity) => ruleEinfaerbung2NameEinfaerbung.Validate<string>(entity, entity.NameEinfaerbung)
                    , new Evdania.Business.Framework.CheckElement[] { new Business.Framework.CheckLength() { Laenge = 200, Typ = Evdania.Basestructures.Enums.ValidationType.Error } }
                    , "ruleEinfaerbung2NameEinfaerbung".GetHashCode(), "NameEinfaerbung"
                );

        /// <summary>
        /// Name der Einfärbung <value>Default: null</value> 
        /// </summary>
        [DBModel(200)]
        [ResultOutput(200)]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_NameEinfaerbung", -1, false, true, false, false, false, 200, true)]
        public string NameEinfaerbung
        {
            get { return m_NameEinfaerbung; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                if (value != m_NameEinfaerbung)
                {
                    SetModified();

                    // set new value
                    m_NameEinfaerbung = value;
                    hasChanged = true;
                }
                //entity property 'NameEinfaerbung' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("NameEinfaerbung");

                // calculate validation for changed value
                ruleEinfaerbung2NameEinfaerbung.IsValid(this);

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("NameEinfaerbung");
                    NotifyPropertyChangedFinished("NameEinfaerbung");
                }

            }
        }
        /// <summary>
        /// Modus
        /// </summary>
        protected string m_Modus = "BESTAND";

        /// <summary>
        ///  Modus
        /// </summary>
        protected string m_ModusOld;

        /// <summary>
        /// Modus <value>Default: "BESTAND"</value> 
        /// </summary>
        [DBModel("string")]
        [ResultOutput("string")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_Modus", -1, false, true, false, false, false, -1, true)]
        public string Modus
        {
            get { return m_Modus; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                if (value != m_Modus)
                {
                    SetModified();

                    // set new value
                    m_Modus = value;
                    hasChanged = true;
                }
                //entity property 'Modus' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("Modus");

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("Modus");
                    NotifyPropertyChangedFinished("Modus");
                }

            }
        }
        protected EKategorie m_Kategorie;

        protected EKategorie m_KategorieOld;

        /// <summary>
        ///  Kategorie <value>Default: Evdania.Extran.Database.Coloring.EKategorie</value> 
        /// </summary>
        [DBModel("Evdania.Extran.Database.Coloring.EKategorie")]
        [ResultOutput("Evdania.Extran.Database.Coloring.EKategorie")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_Kategorie", -1, false, true, false, false, false, -1, true)]
        public EKategorie Kategorie
        {
            get { return m_Kategorie; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                if (value != m_Kategorie)
                {
                    SetModified();

                    // set new value
                    m_Kategorie = value;
                    hasChanged = true;
                }
                //entity property 'Kategorie' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("Kategorie");

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("Kategorie");
                    NotifyPropertyChangedFinished("Kategorie");
                }

            }
        }
        /// <summary>
        /// SubKategorie
        /// </summary>
        protected ESubKategorie m_SubKategorie = ESubKategorie.Keine;

        /// <summary>
        ///  SubKategorie
        /// </summary>
        protected ESubKategorie m_SubKategorieOld;

        /// <summary>
        /// SubKategorie <value>Default: Evdania.Extran.Database.Coloring.ESubKategorie.Keine</value> 
        /// </summary>
        [DBModel("Evdania.Extran.Database.Coloring.ESubKategorie")]
        [ResultOutput("Evdania.Extran.Database.Coloring.ESubKategorie")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_SubKategorie", -1, false, true, false, false, false, -1, true)]
        public ESubKategorie SubKategorie
        {
            get { return m_SubKategorie; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                if (value != m_SubKategorie)
                {
                    SetModified();

                    // set new value
                    m_SubKategorie = value;
                    hasChanged = true;
                }
                //entity property 'SubKategorie' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("SubKategorie");

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("SubKategorie");
                    NotifyPropertyChangedFinished("SubKategorie");
                }

            }
        }
        protected EExecutingProgram m_Program;

        protected EExecutingProgram m_ProgramOld;

        /// <summary>
        ///  Program <value>Default: Evdania.Extran.Database.Coloring.EExecutingProgram</value> 
        /// </summary>
        [DBModel("Evdania.Extran.Database.Coloring.EExecutingProgram")]
        [ResultOutput("Evdania.Extran.Database.Coloring.EExecutingProgram")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_Program", -1, false, true, false, false, false, -1, true)]
        public EExecutingProgram Program
        {
            get { return m_Program; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                if (value != m_Program)
                {
                    SetModified();

                    // set new value
                    m_Program = value;
                    hasChanged = true;
                }
                //entity property 'Program' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("Program");

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("Program");
                    NotifyPropertyChangedFinished("Program");
                }

            }
        }
        /// <summary>
        /// TypBedingung
        /// </summary>
        protected ETypBedingung m_TypBedingung = ETypBedingung.VergleichGleich;

        /// <summary>
        ///  TypBedingung
        /// </summary>
        protected ETypBedingung m_TypBedingungOld;

        /// <summary>
        /// TypBedingung <value>Default: Evdania.Extran.Database.Coloring.ETypBedingung.VergleichGleich</value> 
        /// </summary>
        [DBModel("Evdania.Extran.Database.Coloring.ETypBedingung")]
        [ResultOutput("Evdania.Extran.Database.Coloring.ETypBedingung")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_TypBedingung", -1, false, true, false, false, false, -1, true)]
        public ETypBedingung TypBedingung
        {
            get { return m_TypBedingung; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                if (value != m_TypBedingung)
                {
                    SetModified();

                    // set new value
                    m_TypBedingung = value;
                    hasChanged = true;
                }
                //entity property 'TypBedingung' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("TypBedingung");

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("TypBedingung");
                    NotifyPropertyChangedFinished("TypBedingung");
                }

            }
        }
        /// <summary>
        /// Data
        /// </summary>
        protected List<string> m_Data;

        /// <summary>
        ///  Data
        /// </summary>
        protected List<string> m_DataOld;

        /// <summary>
        ///  Data
        /// </summary>
        [DBModel("List<string>")]
        [ResultOutput("List<string>")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("Einfaerbung2DO_Data", -1, false, true, false, false, false, -1, false)]
        public List<string> Data
        {
            get { return m_Data; }
            set
            {
                // test if new value is neq the actual (old) one
                bool hasChanged = false;
                // This compares references only. Changing the list in place does not mark the
                // object modified and raises no notification. Assign a new list to get that.
                if (value != m_Data)
                {
                    SetModified();

                    // set new value
                    m_Data = value;
                    hasChanged = true;
                }
                //entity property 'Data' has changed

                // all event (notify *) have to be called after internal variable changed to emit 
                // the right one (new) value 
                if (hasChanged) NotifyPropertyChangedStarted("Data");

                // call property changed event for any subscribed gui element and entity property 
                // subscribers (the other entities in system) if value has changed
                if (hasChanged)
                {
                    // end of value changes
                    // subject this to change notification
                    NotifyPropertyChanged("Data");
                    NotifyPropertyChangedFinished("Data");
                }

            }
        }

        /// <summary>
        ///  resultoutput
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }
        /// <summary>
        /// ResultTable
        /// </summary>
        protected override string ResultTable
        {
            // Must match the table name in the ResultOutput attribute on the class.
            get { return "Einfaerbung2"; }
        }
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // The parameter names must exist in the command. A missing one throws in the indexer.
            // Only @Original_Id is optional.
            command.Parameters["@Version"].Value = Version;
            command.Parameters["@InternerName"].Value = InternerName;
            command.Parameters["@NameEinfaerbung"].Value = NameEinfaerbung;
            command.Parameters["@Modus"].Value = Modus;
            command.Parameters["@Kategorie"].Value = Kategorie;
            command.Parameters["@SubKategorie"].Value = SubKategorie;
            command.Parameters["@Program"].Value = Program;
            command.Parameters["@TypBedingung"].Value = TypBedingung;
            // The list is stored as one binary value.
            command.Parameters["@Data"].Value = BLOBConverter.ToBLOB(Data);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The date is converted for the command's own provider.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id exists only in commands that address an existing row. Insert commands
            // do not have it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            command.ExecuteNonQuery();
        }
        /// <summary>
        ///  modeloutput
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }
        /// <summary>
        /// These are the same values as in ExecuteDbCommandResult. This command targets the model
        /// tables instead of the result table.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Version"].Value = Version;
            command.Parameters["@InternerName"].Value = InternerName;
            command.Parameters["@NameEinfaerbung"].Value = NameEinfaerbung;
            command.Parameters["@Modus"].Value = Modus;
            command.Parameters["@Kategorie"].Value = Kategorie;
            command.Parameters["@SubKategorie"].Value = SubKategorie;
            command.Parameters["@Program"].Value = Program;
            command.Parameters["@TypBedingung"].Value = TypBedingung;
            command.Parameters["@Data"].Value = BLOBConverter.ToBLOB(Data);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Store current values in old values
        /// </summary>
        protected override void Copy2Old()
        {
            m_VersionOld = m_Version;
            m_InternerNameOld = m_InternerName;
            m_NameEinfaerbungOld = m_NameEinfaerbung;
            m_ModusOld = m_Modus;
            m_KategorieOld = m_Kategorie;
            m_SubKategorieOld = m_SubKategorie;
            m_ProgramOld = m_Program;
            m_TypBedingungOld = m_TypBedingung;
            // m_DataOld holds the same list instance as m_Data, not a copy. In-place edits to the
            // list show up in both.
            m_DataOld = m_Data;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restore internal old values
        /// </summary>
        protected override void CopyFromOld()
        {
            // Values are restored through the setters, not the fields, so the object is marked
            // modified, notifications are raised and length validation runs again.
            Version = m_VersionOld;
            InternerName = m_InternerNameOld;
            NameEinfaerbung = m_NameEinfaerbungOld;
            Modus = m_ModusOld;
            Kategorie = m_KategorieOld;
            SubKategorie = m_SubKategorieOld;
            Program = m_ProgramOld;
            TypBedingung = m_TypBedingungOld;
            Data = m_DataOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// ExecuteDbCommand
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // The attribute type chooses the target. ResultOutputAttribute writes to the result
            // table, and any other type writes to the model tables.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute)) ExecuteDbCommandResult(command);

            else ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>true</returns>
        public override bool Validate()
        {
            // run inital methods
            bool result = base.Validate();

            // run validation rules for each attribute
            result &= ruleEinfaerbung2InternerName.IsValid(this);
            // Uses &= rather than && so every rule runs and records its messages even after an
            // earlier one has failed.
            result &= ruleEinfaerbung2NameEinfaerbung.IsValid(this);
            return result;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Einfaerbung2DO()
            : base()
        {
        }
        #endregion

    }

}
