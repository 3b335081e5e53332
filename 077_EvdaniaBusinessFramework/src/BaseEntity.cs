/*
 * Gives data entities a shared base that tracks record state, writes them to a model database and
 * a report database, reads them back, and collects validation errors and GUI metadata. Callers
 * mark an entity with SetCreated, SetModified or SetDeleted. ExportToModelDB and ExportToResultDB
 * then choose the table through the ModelOutput and ResultOutput getters and pass the matching
 * state field by reference to ExportToDB, which runs an insert, update or delete. Reading maps
 * columns onto properties through a per-type reflection schema, converts raw values, resets the
 * state and calls Accept. A static table registry with row counts and a static schema cache are
 * shared by all instances.
 */
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework.Properties;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;
using Point = NetTopologySuite.Geometries.Point;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Evdania.Business.Framework
{
    /// <summary>
    ///     Basis-Klasse des Framework zu alle Entitäten.
    /// </summary>
    public abstract partial class BaseEntity : INotifyPropertyChanged, IDataErrorInfo, IAcceptPendingChange, INotifyDataErrorInfo
    {
        /// <summary>
        /// One entry of the static table registry. Tabelle is the table name, output tells whether
        /// SaveRowCounts writes the entry, and rowCount is the running row count that ExportToDB
        /// changes and SaveRowCounts corrects and stores.
        /// </summary>
        private class OutputInfo
        {
            public string Tabelle;
            public bool output;
            public int rowCount;
        }
        /// <summary>
        ///     Der Zustand des Datensatzes.
        /// </summary>
        public enum ERecordState
        {
            /// <summary>
            ///     Das Objekt ist gerae neu erzeugt worden.
            /// </summary>
            Created,
            /// <summary>
            ///     Die Objekt wurden verändert.
            /// </summary>
            Modified,
            /// <summary>
            ///     Es liegt immer noch der Urzustand vor.
            /// </summary>
            Unchanged,
            /// <summary>
            ///     Das Objekt soll gelöscht werden.
            /// </summary>
            Deleted,
            // Names 118/119's code uses from older schemes
            eChanged = 4
            // Name 084 uses
        }

        /// <summary>
        /// Raised by NotifyPropertyChanged before the InternalPropertyChanged hook runs.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangedEventHandler PropertyChangedFinished;
        /// <summary>
        /// CallerMemberName fills info with the name of the calling member, so a property setter
        /// can call this without arguments and subscribers get that property's name.
        /// </summary>
        public void NotifyPropertyChangedFinished([System.Runtime.CompilerServices.CallerMemberName] string info = null)
        {
            PropertyChangedFinished?.Invoke(this, new PropertyChangedEventArgs(info));
        }
        public event PropertyChangedEventHandler PropertyChangedStarted;
        /// <summary>
        /// Raises PropertyChangedStarted with the caller's member name. With no subscribers, the
        /// null-conditional call does nothing.
        /// </summary>
        public void NotifyPropertyChangedStarted([System.Runtime.CompilerServices.CallerMemberName] string info = null)
        {
            PropertyChangedStarted?.Invoke(this, new PropertyChangedEventArgs(info));
        }


        /// <summary>
        ///     Der Zustand des Datensatzes auf der Modelldatenbank.
        /// </summary>
        protected ERecordState stateModelDB;
        /// <summary>
        ///     Der Zustand des Datensatzes auf der Reportdatenbank.
        /// </summary>
        protected ERecordState stateReportDB;
        /// <summary>
        ///     Ist eine Protokollierung des Objektes notwendig.
        /// </summary>
        protected bool export = true;
        /// <summary>
        /// Table used by ExportToModelDB, ExportToResultDB and ReadFromDB, shared by both output
        /// kinds. The ModelOutput getter sets it to the model table and the ResultOutput getter
        /// sets it to the result table, so its value depends on which getter ran last.
        /// </summary>
        private string m_ResultTable = string.Empty;
        /// <summary>
        /// Per-instance caches for ModelOutput and ResultOutput; null means the value has not yet
        /// been worked out for this instance.
        /// </summary>
        private bool? m_StammOutput;
        private bool? m_ResultOutput;
        /// <summary>
        /// Remembered model table name. The ModelOutput getter copies it back into m_ResultTable on
        /// later reads that find model output on.
        /// </summary>
        private string m_StammTable;
        private string m_ResultOutputTable;
        /// <summary>
        /// True while a snapshot of old values exists, and also during loading. SetModified calls
        /// Copy2Old only while this is false, and Accept and Undo clear it again.
        /// </summary>
        private bool copyOld;
        /// <summary>
        /// Static registry shared by every entity type. Keys are type names (looked up by
        /// ModelOutput and ResultOutput, added by ResultOutput) and table names (added by CheckType
        /// and the row-count methods), so a type whose name equals a table name shares one entry.
        /// </summary>
        private static Dictionary<string, OutputInfo> listeTabelleName =
            new Dictionary<string, OutputInfo>();

        /// <summary>
        /// Static cache of the reflection schema per runtime type. GetSchema fills it lazily, so
        /// the property scan runs once per type and attribute kind.
        /// </summary>
        private static Dictionary<Type, SchemaDefinition> schemaListe =
            new Dictionary<Type, SchemaDefinition>();

        /// <summary>
        /// Validation results keyed by ValidateResult.HashCodePart, holding one result per key;
        /// InternalAddError replaces an existing entry that has the same key.
        /// </summary>
        private readonly BaseEntityValidateResultDictionary errorList = new BaseEntityValidateResultDictionary();
        /// <summary>
        ///     Konstruktur  im BaseEntity
        /// </summary>
        protected BaseEntity() { }

        /// <summary>
        ///     Die Id der Entität.
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        public virtual int Id { get => 0; set { } }


        /// <summary>
        ///     Es ist notwendig eine Protokollierung von Änderungen vorzunehmen.
        /// </summary>
        public bool Export { get => export; set => export = value; }

        /// <summary>
        ///     Die Id der Entität prüfen.
        /// </summary>
        protected virtual void CheckId()
        {
        }

        /// <summary>
        ///     Löscht die Entität unwiederbringlich.
        /// </summary>
        public virtual void Delete()
        {
        }

        /// <summary>
        ///     Namen ändern.
        /// </summary>
        public virtual void DoRename()
        {
        }

        /// <summary>
        ///     Löschungen Rückgänig machen.
        /// </summary>
        public virtual void UnDelete()
        {
            // Both states go back to Unchanged whatever they were before, so ExportToDB writes
            // nothing for this entity until a later SetCreated, SetModified or SetDeleted.
            stateReportDB = ERecordState.Unchanged;
            stateModelDB = ERecordState.Unchanged;
        }

        /// <summary>
        /// Counts one inserted row for the given table. An unknown table gets a new registry entry
        /// with output on and a count of 1. Any exception is swallowed, so a counting failure does
        /// not reach ExportToDB.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        protected void DoIncrementRowCount(string tabelle)
        {
            try
            {
                if (listeTabelleName.ContainsKey(tabelle))
                {
                    listeTabelleName[tabelle].rowCount++;
                }
                else
                {
                    OutputInfo info = new OutputInfo();
                    info.Tabelle = tabelle;
                    info.output = true;
                    info.rowCount = 1;
                    listeTabelleName.Add(tabelle, info);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Counts one deleted row. An unknown table is added exactly as in DoIncrementRowCount,
        /// with output on and a count of 1, and exceptions are swallowed the same way.
        /// </summary>
        protected void DoDecrementRowCount(string tabelle)
        {
            try
            {
                if (listeTabelleName.ContainsKey(tabelle))
                {
                    listeTabelleName[tabelle].rowCount--;
                }
                else
                {
                    OutputInfo info = new OutputInfo();
                    info.Tabelle = tabelle;
                    info.output = true;
                    info.rowCount = 1;
                    listeTabelleName.Add(tabelle, info);
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        ///     Exportiert die Daten der Entität auf die Datenbank.
        /// </summary>
        /// <param name="db">Datenbank</param>
        public void ExportToDB<DBAttributeTyp>(DirectDatabase db, ref ERecordState state, string tabelle) where DBAttributeTyp : DBAttribute
        {
            // datenbank auf und noch nicht closed? 
            if (db.IsOpen)
            {
                // When db is not open, nothing is written and state keeps its value. Any failure,
                // including one from CheckId or from the command, is caught and wrapped below.
                try
                {
                    // CheckId runs before every write, so a subclass can assign or check the Id
                    // first. For Unchanged and eChanged no case matches and nothing is sent.
                    CheckId();
                    switch (state)
                    {
                        // Example: an entity in state Created with table T runs the insert. Its
                        // state field then becomes Unchanged, and the registry count for T goes up
                        // by one.
                        case ERecordState.Created:
                            {
                                DbCommand cmd = db.GetInsertCommand(tabelle);
                                ExecuteDbCommand<DBAttributeTyp>(cmd);
                                state = ERecordState.Unchanged;
                                DoIncrementRowCount(tabelle);
                            }
                            break;
                        // The update fills its parameters the same way as the insert; the row
                        // count is not touched.
                        case ERecordState.Modified:
                            {
                                DbCommand cmd = db.GetUpdateCommand(tabelle);
                                ExecuteDbCommand<DBAttributeTyp>(cmd);
                                state = ERecordState.Unchanged;
                            }
                            break;
                        // Only @Original_Id is filled here instead of going through
                        // ExecuteDbCommand, and only when the command declares it. The state is
                        // left at Deleted afterwards, so a later export runs the delete and the
                        // decrement again.
                        case ERecordState.Deleted:
                            {
                                DbCommand cmd = db.GetDeleteCommand(tabelle);
                                if (cmd.Parameters.IndexOf("@Original_Id") >= 0)
                                {
                                    cmd.Parameters["@Original_Id"].Value = Id;
                                }

                                cmd.ExecuteNonQuery();
                                DoDecrementRowCount(tabelle);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Resources.FehlerBeimSpeichern is formatted with the display name (by default
                    // the class name), the Id and the inner message, and the original exception is
                    // kept as the inner exception. State is assigned only after a command returns,
                    // so a failed write leaves the caller's state field unchanged.
                    throw new EvdaniaDatabaseException(string.Format(Resources.FehlerBeimSpeichern,
                        this.GetDisplayName(string.Empty), Id, ex.Message), ex);
                }
            }
        }

        /// <summary>
        /// Writes to the report database only when ResultOutput is true and Export is on. Reading
        /// ResultOutput first also sets m_ResultTable to the result table, and ResultTable is read
        /// after that within the same call.
        /// </summary>
        public virtual void ExportToResultDB(DirectDatabase db)
        {
            if (ResultOutput && export)
            {
                ExportToDB<ResultOutputAttribute>(db, ref stateReportDB, ResultTable);
            }
        }

        /// <summary>
        /// Export is not checked here, only ModelOutput. Evaluating ModelOutput resets
        /// m_ResultTable to the model table before ResultTable is passed, so the same property
        /// serves both databases.
        /// </summary>
        public virtual void ExportToModelDB(DirectDatabase db)
        {
            if (ModelOutput)
            {
                ExportToDB<DBModelAttribute>(db, ref stateModelDB, ResultTable);
            }
        }

        /// <summary>
        /// Forces result output on for this instance and fixes the table, both in m_ResultTable now
        /// and in the value the ResultOutput getter restores later. A later ModelOutput read that
        /// finds model output on still switches m_ResultTable to the model table.
        /// </summary>
        public void SetTable(string tabelle)
        {
            m_ResultOutput = true;
            m_ResultTable = tabelle;
            m_ResultOutputTable = tabelle;
        }

        /// <summary>
        ///     Die Entität aus der Datenbank mit angebenen Schlüssel laden.
        /// </summary>
        /// <param name="db">Datenbank</param>
        /// <param name="keyName">Name des Schlüssels</param>
        /// <param name="keyValue">Wert des Schlüssels</param>
        public virtual void ReadFromDB<DBAttributeTyp>(DirectDatabase db, string keyName, object keyValue)
            where DBAttributeTyp : DBAttribute
        {
            // The table comes from ResultTable as it stands now, so it depends on whether
            // ModelOutput, ResultOutput or SetTable set it last. Only the first row is read; with
            // no rows, the entity is left unchanged.
            DataTable table = db.GetTable(ResultTable, keyName, keyValue);
            if (table.Rows.Count > 0)
            {
                ReadFromDataRow<DBAttributeTyp>(table.Rows[0]);
            }
        }

        /// <summary>
        /// Maps upper-cased property names to properties that carry DBAttributeTyp, and builds the
        /// map once per runtime type. ResultOutputAttribute uses the ResultProperties slot, and any
        /// other attribute type uses the ModellProperties slot.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetSchema<DBAttributeTyp>()
            where DBAttributeTyp : DBAttribute
        {

            SchemaDefinition def = null;
            // The runtime type, not BaseEntity, is the cache key, so each subclass gets its own
            // definition.
            if (schemaListe.ContainsKey(GetType()))
            {
                def = schemaListe[GetType()];
            }
            else
            {
                def = new SchemaDefinition();
                schemaListe.Add(GetType(), def);
            }

            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                if (def.ResultProperties == null)
                {

                    def.ResultProperties = new Dictionary<string, PropertyInfo>();
                    PropertyInfo[] infos = GetType().GetProperties();
                    foreach (PropertyInfo p in infos)
                    {
                        // Id is left out because both readers set it separately, and read-only
                        // properties are left out because they cannot be filled.
                        if (p.Name != "Id" && p.CanWrite)
                        {
                            // A property is skipped only when its name ends in Ref and its type
                            // name ends in DO; either condition alone keeps it. Example: OwnerRef
                            // of type PersonDO is skipped, while OwnerRef of type int is kept.
                            if (!p.Name.EndsWith("Ref") || !p.PropertyType.Name.EndsWith("DO"))
                            {
                                // Keys are upper-cased so that column names can be matched against
                                // them after upper-casing.
                                foreach (object attrib in p.GetCustomAttributes(typeof(DBAttributeTyp), false))
                                {
                                    def.ResultProperties.Add(p.Name.ToUpper(), p);
                                }
                            }
                        }
                    }
                }
                return def.ResultProperties;
            }
            else
            {
                // Same filter for the model attribute, stored separately so that a type can have
                // different result columns and model columns.
                if (def.ModellProperties == null)
                {

                    def.ModellProperties = new Dictionary<string, PropertyInfo>();
                    PropertyInfo[] infos = GetType().GetProperties();
                    foreach (PropertyInfo p in infos)
                    {
                        if (p.Name != "Id" && p.CanWrite)
                        {
                            if (!p.Name.EndsWith("Ref") || !p.PropertyType.Name.EndsWith("DO"))
                            {
                                foreach (object attrib in p.GetCustomAttributes(typeof(DBAttributeTyp), false))
                                {
                                    def.ModellProperties.Add(p.Name.ToUpper(), p);
                                }
                            }
                        }
                    }
                }
                return def.ModellProperties;
            }
        }

        /// <summary>
        /// Fills the entity from the reader's current row. columnList must list the reader's
        /// columns in reader order and already in upper case, because pos follows the list and the
        /// names are looked up in the schema unchanged. idPos gives the Id column, which is read
        /// with GetInt32.
        /// </summary>
        public virtual void ReadFromDataReader<DBAttributeTyp>(DbDataReader reader, List<string> columnList,
            int idPos) where DBAttributeTyp : DBAttribute
        {
            // Setting copyOld keeps SetModified from taking a Copy2Old snapshot if property
            // setters call it during loading. Accept at the end clears the flag again.
            copyOld = true;
            SetPropertyValue(GetType().GetProperty("Id"), reader.GetInt32(idPos));
            int pos = 0;
            var properties = GetSchema<DBAttributeTyp>();
            foreach (string columnName in columnList)
            {
                // A column with no matching writable, attributed property is skipped, but pos
                // still advances so later columns stay aligned with the reader.
                if (columnName != "ID" && properties.TryGetValue(columnName, out PropertyInfo p))
                {
                    object wert = reader.GetValue(pos);
                    SetProperty(p, wert);
                }
                pos++;
            }

            // Only the state for the database that was read is reset; the other state field keeps
            // its value.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                stateReportDB = ERecordState.Unchanged;
            }

            if (typeof(DBAttributeTyp) == typeof(DBModelAttribute))
            {
                stateModelDB = ERecordState.Unchanged;
            }
            Accept();
        }

        /// <summary>
        /// Converts a raw database value to the property's type before setting it. Binary columns
        /// for lists, char arrays, geometries, time series and bitmaps must arrive as byte[],
        /// because any other type makes the cast throw InvalidCastException, which is not caught
        /// here.
        /// </summary>
        public void SetProperty(PropertyInfo p, object wert)
        {
            if (wert == DBNull.Value)
            {
                SetPropertyValue(p, null);
                return;
            }

            if (p.PropertyType == typeof(List<string>))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2ListString((byte[])wert));
            }
            else if (p.PropertyType == typeof(char[]))
            {
                SetPropertyValue(p, BLOBConverter.Blob2CharArray((byte[])wert));
            }
            else if (p.PropertyType == typeof(List<double>))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2ListDouble((byte[])wert));
            }
            else if (p.PropertyType == typeof(List<int>))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2ListInt((byte[])wert));
            }
            else if (p.PropertyType == typeof(Polygon))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2Polygon((byte[])wert));
            }
            else if (p.PropertyType == typeof(MultiPolygon))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2MultiPolygon((byte[])wert));
            }
            else if (p.PropertyType == typeof(LineString))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2LineString((byte[])wert));
            }
            else if (p.PropertyType == typeof(Point))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2Point((byte[])wert));
            }
            else if (p.PropertyType == typeof(List<EvdaniaKeyValuePair<TimeSpan, double>>))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2ListTimeSpanDouble((byte[])wert));
            }
            else if (p.PropertyType == typeof(FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2FullyObservableCollectionTimeSpanDouble((byte[])wert));
            }
            else if (p.PropertyType == typeof(Bitmap) && !(wert is int))
            {
                SetPropertyValue(p, BLOBConverter.BLOB2Bitmap((byte[])wert));
            }
            else if (p.PropertyType == typeof(TimeSpan))
            {
                // The stored value is minutes and must be a boxed double for the unboxing cast.
                // Example: 90.0 becomes 1 hour 30 minutes.
                SetPropertyValue(p, TimeSpan.FromMinutes((double)wert));
            }
            else if (p.PropertyType == typeof(byte) || p.PropertyType == typeof(byte?))
            {
                SetPropertyValueByte(p, wert);
            }
            else if (wert is int && p.PropertyType == typeof(double?))
            {
                SetPropertyValue(p, Convert.ToDouble(wert));
            }
            else if (p.PropertyType.IsEnum && wert is long)
            {
                SetPropertyValue(p, Convert.ToInt32(wert));
            }
            else if (p.PropertyType == typeof(DateTime))
            {
                // Dates go through EvdaniaDateTimeConverter, with a separate call for DateTime? so
                // that the nullable form is kept.
                SetPropertyValue(p, EvdaniaDateTimeConverter.ToDateTime(wert));
            }
            else if (p.PropertyType == typeof(DateTime?))
            {
                SetPropertyValue(p, EvdaniaDateTimeConverter.ToNullableDateTime(wert));
            }
            else
            {
                // Everything else is passed as is, and SetPropertyValue makes its own bool, double
                // and long adjustments.
                SetPropertyValue(p, wert);
            }
        }

        /// <summary>
        ///      Liest die Daten aus einem DataRow.
        /// </summary>
        /// <param name="row"></param>
        public virtual void ReadFromDataRow<DBAttributeTyp>(DataRow row)
            where DBAttributeTyp : DBAttribute
        {
            // Same flow as ReadFromDataReader, but the names come from the row's table and are
            // upper-cased here, so any casing matches. The row must have a column named Id,
            // because row["Id"] throws when it is missing.
            copyOld = true;
            SetPropertyValue(GetType().GetProperty("Id"), row["Id"]);
            int pos = 0;
            var properties = GetSchema<DBAttributeTyp>();
            foreach (DataColumn column in row.Table.Columns)
            {
                // The comparison with ID is case-sensitive, but an Id column in any casing is
                // still skipped, because the schema never holds Id.
                if (column.ColumnName != "ID" && properties.TryGetValue(column.ColumnName.ToUpper(), out PropertyInfo p))
                {
                    // pos counts every column, including skipped ones, so reading by position
                    // returns the value of this column.
                    object wert = row[pos];
                    SetProperty(p, wert);
                }
                pos++;
            }

            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                stateReportDB = ERecordState.Unchanged;
            }

            if (typeof(DBAttributeTyp) == typeof(DBModelAttribute))
            {
                stateModelDB = ERecordState.Unchanged;
            }
            Accept();
        }

        private void SetPropertyValueByte(PropertyInfo p, object wert)
        {
            // A null value clears the property; DBNull never arrives here, because SetProperty
            // handles it first.
            if (wert == null)
            {
                SetPropertyValue(p, null);
                return;
            }

            // The value must be a boxed short here, because unboxing any other type throws
            // InvalidCastException, and a null value was already handled above. When the short
            // equals its own low four bits, which means a value from 0 to 15, those bits are used.
            // Any other value is cast to a byte.
            FromShort((short)wert, out byte b1, out byte b2);

            // Example: 9 splits into a high part of 0 and a low part of 9, which equals the value,
            // so 9 is set.
            SetPropertyValue(p, (short)wert == b1 ? b1 : (byte)(short)wert);
        }

        /// <summary>
        /// Splits number into its low four bits (byte1) and the rest shifted right by four (byte2).
        /// Example: 37 gives byte2 = 2, temp = 32 and byte1 = 5, since 2 * 16 + 5 = 37.
        /// </summary>
        private void FromShort(short number, out byte byte1, out byte byte2)
        {
            byte2 = (byte)(number >> 4);
            short temp = (short)(byte2 << 4);
            byte1 = (byte)(number - temp);
        }

        /// <summary>
        ///     Prüft ob die notwendigen anderen Objekte gesetzt sind referenziert werden.
        /// </summary>
        public virtual void CheckReferences()
        {
        }

        /// <summary>
        ///     Löscht die Referenz zu anderen Entitäten.
        /// </summary>
        /// <param name="be">Entität</param>
        public void ClearReference(IBusinessEntity be)
        {
            // Walks every public property and sets to null each writable one that holds exactly
            // be, comparing by reference. A property qualifies if its type is be's own class or
            // one of its base classes; a property typed as an interface fails IsSubclassOf and is
            // left alone.
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.CanWrite)
                {
                    if (p.PropertyType == be.GetType() || be.GetType().IsSubclassOf(p.PropertyType))
                    {
                        if (p.GetValue(this, null) == be)
                        {
                            p.SetValue(this, null, null);
                        }
                    }
                }
            }
            // CheckReferences runs once, after every matching property has been cleared.
            CheckReferences();
        }

        /// <summary>
        ///     Ausführung des DB Commands
        /// </summary>
        /// <typeparam name="DBAttributeTyp"></typeparam>
        /// <param name="command"></param>
        protected virtual void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
            where DBAttributeTyp : DBAttribute
        {
            // Every public property carrying DBAttributeTyp is copied into a parameter named @
            // plus the property name, so the prepared command must already contain a parameter for
            // each of them. Values are passed exactly as the getters return them.
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.GetCustomAttributes(typeof(DBAttributeTyp), false).Length > 0)
                {
                    string name = string.Format("@{0}", p.Name);
                    command.Parameters[name].Value = p.GetValue(this, null);
                }
            }

            // @Original_Id is filled from Id only when the command declares it, so commands
            // without it are not affected.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        ///     Gibt die Standardausgabe wider.
        /// </summary>
        public bool ModelOutputFogPro => ModelOutput;

        /// <summary>
        ///     Gibt die Standardausgabe wider.
        /// </summary>
        protected virtual bool ModelOutput
        {
            get
            {
                // Worked out once per instance. The registry is tried under the runtime type's
                // name first; otherwise the loop calls CheckType on each type from the runtime
                // type upward and stops early only when a base type's name is already a registry
                // key. CheckType does not stop the loop, so a model attribute further up
                // overwrites the table found lower down. Example: Derived with table A over Middle
                // with table B ends with B.
                if (!m_StammOutput.HasValue)
                {
                    // Starting from false means that a type chain with no model attribute and no
                    // registry entry reports no model output.
                    m_StammOutput = false;
                    Type t = GetType();
                    OutputInfo info = null;

                    if (!listeTabelleName.TryGetValue(t.Name, out info))
                    {
                        while (t != null)
                        {
                            CheckType(t);
                            t = t.BaseType;

                            if (t != null && listeTabelleName.TryGetValue(t.Name, out info))
                            {
                                m_StammOutput = info.output;
                                m_ResultTable = info.Tabelle;
                                break;
                            }
                        }
                    }
                    else
                    {
                        m_StammOutput = info.output;
                        m_ResultTable = info.Tabelle;
                    }
                    // The table found is remembered so that later reads can restore m_ResultTable
                    // after ResultOutput or SetTable changed it. When output is false, the stored
                    // value is whatever m_ResultTable held at that point, and it is not restored
                    // later.
                    m_StammTable = m_ResultTable;
                }
                else if (m_StammOutput.Value)
                {
                    m_ResultTable = m_StammTable;
                }
                return m_StammOutput.Value;
            }
        }

        /// <summary>
        /// Reads the DBModel attribute declared directly on t (inherit false). If present, it turns
        /// model output on, takes Hinweis as the table, and registers that table name (not the type
        /// name) with output on if the name is new.
        /// </summary>
        private void CheckType(Type t)
        {
            object[] atts = t.GetCustomAttributes(typeof(DBModelAttribute), false);
            if (atts.Any())
            {
                m_StammOutput = true;
                m_ResultTable = (atts[0] as DBModelAttribute).Hinweis;
                if (!listeTabelleName.ContainsKey(m_ResultTable))
                {
                    OutputInfo info = null;
                    info = new OutputInfo();
                    info.Tabelle = m_ResultTable;
                    info.output = m_StammOutput.Value;
                    listeTabelleName.Add(m_ResultTable, info);
                }
            }
        }

        /// <summary>
        ///     Gibt die Standardausgabe wider.
        /// </summary>
        protected virtual bool ResultOutput
        {
            get
            {
                // Same caching as ModelOutput, but the walk stops at the first type carrying
                // ResultOutputAttribute and registers that type's name, so the nearest declaration
                // wins. Example: Derived without the attribute over Middle with table R adds the
                // key Middle and uses R. The next Derived instance finds Middle in the registry
                // after one step and takes R from there.
                if (!m_ResultOutput.HasValue)
                {
                    m_ResultOutput = false;
                    Type t = GetType();
                    OutputInfo info = null;
                    
                    if (!listeTabelleName.TryGetValue(t.Name, out info))
                    {
                        while (t != null)
                        {
                            object[] atts = t.GetCustomAttributes(typeof(ResultOutputAttribute), false);
                            if (atts.Any())
                            {
                                m_ResultOutput = true;
                                m_ResultTable = (atts[0] as ResultOutputAttribute).Hinweis;
                                info = new OutputInfo();
                                info.Tabelle = m_ResultTable;
                                info.output = m_ResultOutput.Value;
                                listeTabelleName.Add(t.Name, info);
                                break;
                            }
                            t = t.BaseType;

                            if (t != null && listeTabelleName.TryGetValue(t.Name, out info))
                            {
                                m_ResultOutput = info.output;
                                m_ResultTable = info.Tabelle;
                                break;
                            }
                        }
                    }
                    else
                    {
                        m_ResultOutput = info.output;
                        m_ResultTable = info.Tabelle;
                    }
                    // As in ModelOutput, the table is remembered for later reads that find output
                    // on.
                    m_ResultOutputTable = m_ResultTable;
                }
                else if (m_ResultOutput.Value)
                {
                    m_ResultTable = m_ResultOutputTable;
                }
                return m_ResultOutput.Value;
            }
        }

        /// <summary>
        ///     Gibt die Resultat-Tabelle wider.
        /// </summary>
        public string ResultTableFogPro => ResultTable;


        /// <summary>
        ///     Gibt die Resultat-Tabelle wider.
        /// </summary>
        protected virtual string ResultTable => m_ResultTable;

        /// <summary>
        ///     Die Werte der Entität wurden verändert.
        /// </summary>
        public virtual void SetModified()
        {
            // Only Unchanged moves to Modified. Created stays Created, so a new record is still
            // inserted, and Deleted stays Deleted.
            if (stateModelDB == ERecordState.Unchanged)
            {
                stateModelDB = ERecordState.Modified;
            }
            if (stateReportDB == ERecordState.Unchanged)
            {
                stateReportDB = ERecordState.Modified;
            }

            // A snapshot is taken once per editing round, through Copy2Old, when the entity is not
            // new or is new and accepted. Setting isAccepted to false afterwards is what lets Undo
            // restore the snapshot.
            if (!copyOld)
            {
                if (!IsNew() || (IsNew() && IsAccepted))
                {
                    copyOld = true;
                    Copy2Old();
                    isAccepted = false;
                }
            }
        }


        /// <summary>
        ///     Report-Datenbank erzeugt
        /// </summary>
        public virtual void SetReportDbCreated()
        {
            // Marks only the report side for insert, and does not override a pending delete there.
            if (stateReportDB != ERecordState.Deleted)
            {
                stateReportDB = ERecordState.Created;
            }
        }
        /// <summary>
        ///     Die Entität wurde erzeugt.
        /// </summary>
        public virtual void SetCreated()
        {
            // A pending delete wins over creation, on each side independently.
            if (stateModelDB != ERecordState.Deleted)
            {
                stateModelDB = ERecordState.Created;
            }
            if (stateReportDB != ERecordState.Deleted)
            {
                stateReportDB = ERecordState.Created;
            }
        }

        /// <summary>
        ///     Die Entität ist gelöscht.
        /// </summary>
        public virtual void SetDeleted()
        {
            // Both sides are marked whatever their earlier state was, including Created.
            stateReportDB = ERecordState.Deleted;
            stateModelDB = ERecordState.Deleted;
        }

        /// <summary>
        ///     Prüft ob das Objekt gelöscht ist.
        /// </summary>
        /// <returns>true, wenn gelöscht</returns>
        public bool IsDeleted()
        {
            // Only the model state decides this.
            return stateModelDB == ERecordState.Deleted;
        }

        /// <summary>
        ///     Prüft ob dieses Objekt neu ist.
        /// </summary>
        /// <returns>true, wenn neu</returns>
        public bool IsNew()
        {
            // Both states must be Created, so once either side has been exported and set to
            // Unchanged, the entity no longer counts as new.
            return stateModelDB == ERecordState.Created && stateReportDB == ERecordState.Created;
        }

        /// <summary>
        ///     Der Zustand der Entität bezogen auf die Reportdatenbank.
        /// </summary>
        public ERecordState StateReportDB => stateReportDB;

        /// <summary>
        ///     Der Zustand der Entität bezogen auf die Modelldatenbank.
        /// </summary>
        [EvdaniaMetaData("BaseEntity_StateModelDB", -1, false, false, true, false, false, -1, false)]
        public ERecordState StateModelDB => stateModelDB;

        /// <summary>
        ///     Teile den Entitäts-Objekten mit welche Eigenschaften geändert wurden.
        /// </summary>
        /// <param name="info">
        ///     Eigenschafts-Name
        /// </param>
        public void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string info = null)
        {
            // Subscribers are called first, then the InternalPropertyChanged hook; info is the
            // caller's member name unless one is given.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
            InternalPropertyChanged(info);
        }

        /// <summary>
        /// Empty hook called after PropertyChanged subscribers, so a subclass can react to a change
        /// without subscribing.
        /// </summary>
        protected virtual void InternalPropertyChanged(string property)
        {

        }


        /// <summary>
        ///     Liefert den Wert einer Eigenschaft (Property).
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>Wert</returns>
        public object GetPropertyValue(string property)
        {
            // Looks the property up by exact, case-sensitive name on the runtime type. An unknown
            // name returns null, the same result as a property whose value is null.
            PropertyInfo propertyInfo = GetType().GetProperty(property);

            if (propertyInfo != null)
            {
                return propertyInfo.GetValue(this, null);
            }
            return null;
        }

        /// <summary>
        ///     Setzen der Property der Entität.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <param name="val">Wert</param>
        public void SetPropertyValue(string property, object val)
        {
            // An unknown name gives a null PropertyInfo, which the private overload ignores.
            PropertyInfo propertyInfo = GetType().GetProperty(property);
            SetPropertyValue(propertyInfo, val);
        }

        /// <summary>
        /// Assigns through reflection after a few type adjustments and swallows any failure, so a
        /// value that cannot be assigned leaves the property unchanged instead of throwing. Missing
        /// and read-only properties are skipped.
        /// </summary>
        private void SetPropertyValue(PropertyInfo propertyInfo, object val)
        {
            if (propertyInfo == null || !propertyInfo.CanWrite)
            {
                return;
            }
            try
            {
                if (val == DBNull.Value)
                {
                    val = null;
                }
                else if (val != null)
                {
                    // Short values for bool and bool? properties map 1 to true and every other
                    // number to false; for example, 0 and 2 both give false.
                    if ((propertyInfo.PropertyType == typeof(bool)) && (val is short))
                    {
                        val = (((short)val) == 1);
                    }
                    else if ((propertyInfo.PropertyType == typeof(bool?)) && (val is short))
                    {
                        val = (((short)val) == 1);
                    }
                    else if (val is double)
                    {
                        int newVal = 0;
                        if ((propertyInfo.PropertyType.IsValueType) && 
                            (propertyInfo.PropertyType.FullName.Contains("System.Int32")) && 
                            (int.TryParse(val.ToString(), out newVal)))
                        {
                            val = newVal;
                        }
                    }
                    else if (val is long)
                    {
                        // Convert.ToInt32 throws OverflowException outside the int range; that
                        // exception is swallowed too, and the property keeps its value.
                        if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?))
                        {
                            val = Convert.ToInt32(val);
                        }
                    }
                }
                propertyInfo.SetValue(this, val, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///       Erzeugt die Datenbank der Ergebnisse
        /// </summary>
        /// <param name="db"></param>
        public static void CreateReportDatabase(DirectDatabase db)
        {
            CreateDatabase<ResultOutputAttribute>(db);
        }

        /// <summary>
        ///       Erzeugt die Datenbank des Models
        /// </summary>
        /// <param name="db"></param>
        public static void CreateModelDatabase(DirectDatabase db)
        {
            CreateDatabase<DBModelAttribute>(db);
        }

        /// <summary>
        ///     Factory Methode zum erzeugen einer Entität.
        /// </summary>
        /// <typeparam name="T">Entität</typeparam>
        /// <returns>erzeugten Entität</returns>
        public static T CreateEntity<T>() where T : BaseEntity
        {
            // T needs a public parameterless constructor. The static metadata helpers below create
            // a throwaway instance this way.
            return Activator.CreateInstance<T>();
        }

        /// <summary>
        ///     Factory Methode zum erzeugen einer Entität aus Type.
        /// </summary>
        /// <param name="typ">Entität als Type</param>
        /// <returns>erzeugten Entität</returns>
        public static BaseEntity CreateEntity(Type typ)
        {
            // Returns null instead of throwing when typ produces an object that is not a
            // BaseEntity.
            return Activator.CreateInstance(typ) as BaseEntity;
        }

        public static BaseEntity CreateEntity(string className)
        {
            Type t = GetType(className);
            // An unresolved class name returns null instead of throwing.
            if (t == null)
            {
                return null;
            }
            return CreateEntity(t);
        }

        public static Type GetType(string className)
        {
            // Builds an assembly-qualified name. For className Node, it asks for
            // Evdania.Extran.Data.DataObjects.Node in the assembly Extran.Data.DataObjects, and
            // Type.GetType returns null when that cannot be found.
            return Type.GetType("Evdania.Extran.Data.DataObjects." + className + ",Extran.Data.DataObjects");
        }

        /// <summary>
        ///     Fragt die Einheit einer angegebene Eigenschaft einer Entität ab.
        /// </summary>
        /// <typeparam name="T">Entität</typeparam>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>Einheite der Eigenschaft</returns>
        public static string GetUnit<T>(string property) where T : BaseEntity
        {
            // A new instance of T is created only to call the virtual instance method, so
            // overrides in T take effect.
            return CreateEntity<T>().GetUnit(property);
        }

        /// <summary>
        ///     Fragt den lesbaren Namen einer angegebene Eigenschaft einer Entität ab.
        /// </summary>
        /// <typeparam name="T">Entität</typeparam>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>lesbare Namen</returns>
        public static string GetDisplayName<T>(string property = null) where T : BaseEntity
        {
            return CreateEntity<T>().GetDisplayName(property);
        }

        /// <summary>
        ///     Fragt die Beschreibung einer angegebene Eigenschaft einer Entität ab.
        /// </summary>
        /// <typeparam name="T">Entität</typeparam>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>Beschreibung</returns>
        public static string GetDescription<T>(string property) where T : BaseEntity
        {
            return CreateEntity<T>().GetDescription(property);
        }

        /// <summary>
        ///     Fragt die Beschreibung einer angegebene Eigenschaft einer Entität ab.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>Beschreibung</returns>
        public virtual string GetDescription(string property)
        {
            // With a property name, this reads that property's DescriptionAttribute; without one,
            // it reads the class's. An unknown property, or any other failure, ends in the catch
            // and gives an empty string.
            try
            {
                if (!string.IsNullOrEmpty(property))
                {
                    return (TypeDescriptor.GetProperties(this)[property]?.Attributes[typeof(DescriptionAttribute)] as
                        DescriptionAttribute).Description;
                }
                return (TypeDescriptor.GetAttributes(this)[typeof(DescriptionAttribute)] as DescriptionAttribute).
                    Description;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     Fragt die Einheit einer angegebene Eigenschaft einer Entität ab.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>Einheit</returns>
        public virtual string GetUnit(string property)
        {
            // Empty or null names give an empty string, as does any failure in the lookup, such as
            // an unknown property name.
            try
            {
                if (!string.IsNullOrEmpty(property))
                {
                    try
                    {
                        return (TypeDescriptor.GetProperties(this)[property].Attributes[typeof(UnitAttribute)] as
                            UnitAttribute).Text;
                    }
                    catch (Exception)
                    {
                        return string.Empty;
                    }
                }
            }
            catch { return string.Empty; }
            return string.Empty;
        }

        /// <summary>
        ///     Fragt den lesbaren Namen einer angegebene Eigenschaft einer Entität ab.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>lesbare Namen</returns>
        public virtual string GetDisplayName(string property)
        {
            // Returns the property name unchanged, or, for an empty or null name, the class name
            // reported by TypeDescriptor.
            string name = string.Empty;
            if (!string.IsNullOrEmpty(property))
            {
                name = property;
            }
            else
            {
                name = TypeDescriptor.GetClassName(this);
            }
            return name;
        }

        /// <summary>
        /// Display name of the entity itself, obtained by passing a null property name.
        /// </summary>
        [EvdaniaMetaData("BaseEntity_Objektart", -1, false, false, true, false, false, -1, false)]
        public string Objektart => GetDisplayName(null);

        /// <summary>
        ///       Rückgabe des Typen
        /// </summary>
        /// <returns></returns>
        public virtual string GetClassName()
        {
            return GetType().Name;
        }

        /// <summary>
        ///     Gibt die Helpseite im online Handbuch an.
        /// </summary>
        /// <returns></returns>
        public virtual int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        ///     Fragt die Anzahl der Nachkommastellen einer angegebene Eigenschaft einer Entität ab.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>Anzahl der Nachkommastellen, -1 wenn nicht angegeben</returns>
        public int GetFractionalDigits(string property)
        {
            // -1 means no digits were given: the name is empty, the property is unknown,
            // EvdaniaMetaData is missing, or the lookup failed.
            int fractionalDigits = -1;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {
                        fractionalDigits = att.FractionalDigits;
                    }
                }
                catch (Exception)
                {
                    fractionalDigits = -1;
                }
            }
            return fractionalDigits;
        }

        public string GetDoubleFormatString(string property)
        {
            string formatString = string.Empty;
            int numOfDigits = GetFractionalDigits(property);
            if (numOfDigits != -1)
            {
                // PadRight on an empty string gives numOfDigits zeros. Example: 2 gives
                // ###################,0.00, 0 gives ###################,0. with a bare point, and
                // -1 gives an empty string.
                string temp = string.Empty.PadRight(numOfDigits, '0');
                formatString = "###################,0." + temp;
            }
            return formatString;
        }

        /// <summary>
        ///     Fragt ab ob diese Eigenschaft nicht veränderbar der Eigenschaft einer Entität ab.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>true, wenn Eigenschaft nicht veränderbar ist</returns>
        public bool GetGUIReadOnly(string property)
        {
            // A property counts as read-only when its metadata marks the editor read-only or,
            // failing that, when GetCalculated reports it as calculated, so calculated values are
            // reported read-only.
            bool readOnly = false;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {
                        readOnly = att.ReadOnlyEditor;
                    }
                }
                catch (Exception)
                {
                    readOnly = false;
                }
            }
            if (!readOnly)
            {
                return GetCalculated(property);
            }
            return readOnly;
        }

        /// <summary>
        ///     Fragt die Sichtbarkeit der Eigenschaft einer Entität ab.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>false, wenn Eigenschaft nicht angezeigt werden soll</returns>
        public virtual bool GetGUIVisibility(string property)
        {
            // Visibility starts as false, so only properties whose EvdaniaMetaData sets Visible
            // are reported visible.
            bool visible = false;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {
                        visible = att.Visible;
                    }
                    else
                    {
                        // A property without EvdaniaMetaData is never shown. An empty or null
                        // name also gives false.
                        return false;
                    }
                }
                catch (Exception)
                {
                    visible = false;
                }
            }
            return visible;
        }

        /// <summary>
        ///     Fragt ab ob diese Eigenschaft für eine Mehrfachzuweisung verwendet wird.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>true, wenn Eigenschaft bei Mehrfachzuweisung benutzt wird</returns>
        public bool GetGUIMultipleAssign(string property)
        {
            // Gives false for empty names, unknown properties, missing metadata and lookup errors;
            // otherwise it gives the MultipleAssign flag.
            bool multipleAssign = false;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {
                        multipleAssign = att.MultipleAssign;
                    }
                }
                catch (Exception)
                {
                    multipleAssign = false;
                }
            }
            return multipleAssign;
        }

        /// <summary>
        ///     Fragt ob diese Eigenschaft einen Objektverweis nutzt
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>true, wenn Eigenschaft einen Objektverweis nutzt</returns>
        public bool HasReference(string property)
        {
            // Gives false unless the property's EvdaniaMetaData sets HasReference; lookup errors
            // also give false.
            bool hasReference = false;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {
                        hasReference = att.HasReference;
                    }
                }
                catch (Exception)
                {
                    hasReference = false;
                }
            }
            return hasReference;
        }

        /// <summary>
        ///     Fragt die ob die Eigenschaft berechnet wird.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>ob berechnet wird</returns>
        public bool GetCalculated(string property)
        {
            // Also the fallback that GetGUIReadOnly uses when the editor is not marked read-only.
            bool calculated = false;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {
                        calculated = att.Calculated;
                    }
                }
                catch (Exception)
                {
                    calculated = false;
                }
            }
            return calculated;
        }

        /// <summary>
        ///     Fragt die ob die Eigenschaft die Eigenschaft optional ist.
        /// </summary>
        /// <param name="property">Name der Eigenschaft</param>
        /// <returns>true, wenn optional</returns>
        public bool GetOptional(string property)
        {
            // Gives false for empty names, unknown properties, missing metadata and lookup errors.
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {
                        return att.Optional;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        ///     Fragt die Länge im Property ab.
        /// </summary>
        /// <param name="property">Name des Property</param>
        /// <returns>
        ///     die maximale Länge, -1 wenn nicht angegeben
        /// </returns>
        public int GetMaxLength(string property)
        {
            // -1 is returned when no length is given or the lookup fails.
            int length = -1;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    var attributes = TypeDescriptor.GetProperties(this)[property]?.Attributes[
                        typeof(EvdaniaMetaDataAttribute)];
                    if (attributes is EvdaniaMetaDataAttribute att)
                    {

                        length = att.MaxLength;
                    }
                }
                catch (Exception)
                {
                }
            }
            return length;
        }

        /// <summary>
        ///       Schreibt die Zeilen - Anzahl der veränderten Sätze aus.
        /// </summary>
        /// <param name="db"></param>
        public static void SaveRowCounts(DirectDatabase db)
        {
            // For each registry entry with output on whose key has no $, the tracked count is
            // replaced by a fresh count when that query succeeds, and is then stored with
            // SetRowCountTable. A failed count query keeps the tracked number. A table registered
            // under both a type name and its own name is stored once for each key.
            foreach (var t in listeTabelleName)
            {
                if (t.Value.output && !t.Key.Contains("$"))
                {
                    try
                    {
                        var count = db.GetRowCountFromSelectCount(t.Value.Tabelle);
                        if (count != t.Value.rowCount)
                        {
                            t.Value.rowCount = count;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    db.SetRowCountTable(t.Value.Tabelle, t.Value.rowCount);
                }
            }
        }

        public BaseEntityValidateResultDictionary ErrorList => errorList;

        internal void InternalClearErrors()
        {
            // Values are copied before clearing, so ErrorsChanged fires once per removed result
            // after the list is already empty; handlers that call GetErrors then see no errors.
            var copy = errorList.Values.ToList();
            errorList.Clear();
            foreach (ValidateResult validateResult in copy)
            {
                OnErrorsChanged(validateResult.PropertyName);
            }
        }

        internal ValidateResult InternalFindError(int hashcodePart)
        {
            // Returns null instead of throwing when no result has that key.
            if (errorList.TryGetValue(hashcodePart, out ValidateResult result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Empty hook called by InternalAddError after the result is stored and before
        /// ErrorsChanged fires.
        /// </summary>
        public virtual void ValidationFailed(ValidateResult result)
        {

        }

        internal void InternalAddError(ValidateResult result)
        {
            // Removing first lets a new result replace one with the same key. If an old result
            // existed, ErrorsChanged fires for it before the event for the new one.
            InternalRemoveError(result.HashCodePart);
            errorList.Add(result.HashCodePart, result);
            ValidationFailed(result);
            OnErrorsChanged(result.PropertyName);
        }


        /// <summary>
        /// ErrorsChanged is raised while the result is still in the list, so handlers that call
        /// GetErrors still see the old entry. An unknown key raises nothing.
        /// </summary>
        internal void InternalRemoveError(int hashCode)
        {
            if (errorList.ContainsKey(hashCode))
            {
                var validator = errorList[hashCode];
                OnErrorsChanged(validator.PropertyName);
            }
            errorList.Remove(hashCode);

        }

        public int GetErrorCount(ValidationType includingAndAboveLevel)
        {
            // Counts results at or above the given level, relying on the numeric order of
            // ValidationType.
            return errorList.
                Count(e => e.Value.Typ >= includingAndAboveLevel);
        }

        /// <summary>
        /// True for any entry, warnings and information included, whereas HasFatalErrors counts
        /// only Error and Fatal.
        /// </summary>
        public bool HasErrors => errorList.Count > 0;

        public bool HasFatalErrors =>
            errorList.Any(e => e.Value.Typ == ValidationType.Error || e.Value.Typ == ValidationType.Fatal);

        public int LargestMessageSeverity
        {
            get
            {
                // With no results, this returns Information's numeric value; otherwise it returns
                // the numeric value of the highest Typ plus one.
                if (ErrorList.Any() == false)
                {
                    return (int)ValidationType.Information;
                }

                return (int)(ErrorList.Max(e => e.Value.Typ) + 1);
            }
        }

        private string GetColumnError(string property)
        {
            // A subclass can map a shown property name onto the name its errors are stored under;
            // null keeps the name as given.
            string originalProperty = GetOriginalProperty(property);
            if (originalProperty != null)
            {
                property = originalProperty;
            }

            StringBuilder errorStrings = new StringBuilder();
            // An empty name selects all Error and Fatal results, each prefixed by its Property and
            // a colon, and joined with newlines. Example: errors on Length and Width give "Length:
            // msg1", a newline, then "Width: msg2".
            foreach (var error in
                errorList.Where(error => (error.Value.PropertyName == property || property.Length == 0) &&
                                        (error.Value.Typ == ValidationType.Error ||
                                         error.Value.Typ == ValidationType.Fatal)))
            {
                if (errorStrings.Length > 0)
                {
                    errorStrings.Append("\n");
                }

                if (property.Length == 0)
                {
                    errorStrings.Append(error.Value.Property);
                    errorStrings.Append(": ");
                }

                errorStrings.Append(error.Value.Message);
            }
            return errorStrings.ToString();
        }

        protected virtual string GetOriginalProperty(string property)
        {
            return null;
        }

        /// <summary>
        /// Mirror of GetColumnError for Warning and Information results, but without the
        /// GetOriginalProperty mapping, so the name must match PropertyName directly.
        /// </summary>
        public virtual string GetColumnWarning(string property)
        {
            StringBuilder errorStrings = new StringBuilder();
            foreach (var error in
                errorList.Where(error => (error.Value.PropertyName == property || property.Length == 0) &&
                                        (error.Value.Typ == ValidationType.Warning ||
                                         error.Value.Typ == ValidationType.Information)))
            {
                if (errorStrings.Length > 0)
                {
                    errorStrings.Append("\n");
                }
                if (property.Length == 0)
                {
                    errorStrings.Append(error.Value.Property);
                    errorStrings.Append(": ");
                }
                errorStrings.Append(error.Value.Message);
            }
            return errorStrings.ToString();
        }

        /// <summary>
        /// Whole-entity texts: Warning collects warnings and information, while Error and RowError
        /// both collect errors and fatal errors for every property.
        /// </summary>
        public string Warning => GetColumnWarning(string.Empty);

        public string Error => GetColumnError(string.Empty);

        public string RowError => GetColumnError(string.Empty);

        /// <summary>
        /// IDataErrorInfo lookup per property; an empty string means no error for that property.
        /// </summary>
        public virtual string this[string property] => GetColumnError(property);

        public virtual bool Validate()
        {
            // CheckReferences runs before ValidateCalculation, and the method returns true
            // whatever either one does.
            CheckReferences();
            ValidateCalculation();
            return true;
        }

        public virtual bool ValidateClass()
        {
            // Like Validate, but without CheckReferences.
            ValidateCalculation();
            return true;
        }

        /// <summary>
        ///     Berechnungen validieren
        /// </summary>
        protected virtual void ValidateCalculation()
        {

        }

        /// <summary>
        /// isAccepted starts as true, so a fresh entity counts as accepted until SetModified takes
        /// its first snapshot.
        /// </summary>
        public bool IsAccepted => isAccepted;

        [EvdaniaMetaData("PendingChange", -1, true, false, false, false, false, -1, false)]
        public AcceptPendingChangeHandler PendingChange { get; set; }

        protected virtual bool RaiseAcceptPendingChange(string propertyName, object newValue = null)
        {
            // Returns the CancelPendingChange flag as left by the PendingChange handlers; with no
            // handlers, the flag is returned as AcceptPendingChangeEventArgs set it.
            AcceptPendingChangeEventArgs args = new AcceptPendingChangeEventArgs(propertyName);
            PendingChange?.Invoke(this, args);
            return args.CancelPendingChange;
        }

        public virtual void Accept()
        {
            // Marks the current values as accepted and lets the next SetModified take a fresh
            // snapshot.
            isAccepted = true;
            copyOld = false;
        }
        public virtual void Undo()
        {
            // Does nothing when already accepted. Otherwise it restores the snapshot with
            // CopyFromOld and resets the flags as Accept does; the record states are not touched,
            // so a Modified state stays Modified.
            if (!isAccepted)
            {
                isAccepted = true;
                CopyFromOld();
                copyOld = false;
            }
        }

        /// <summary>
        /// Empty by default. SetModified calls Copy2Old to save values, and Undo calls CopyFromOld
        /// to restore them.
        /// </summary>
        protected virtual void Copy2Old()
        {
        }

        protected virtual void CopyFromOld()
        {
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected void OnErrorsChanged(string propertyName)
        {
            // Raised for each add, removal and clear of a validation result, with the affected
            // property name.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            // An empty or null name returns results for all properties, and the (int)Typ >= 0 test
            // keeps only results whose level is zero or above. A new list is returned, so later
            // changes to errorList do not alter it.
            return errorList.Where(error => ((error.Value.PropertyName == propertyName || string.IsNullOrEmpty(propertyName)) &&
                                            (int)error.Value.Typ >= 0)).Select(error => error.Value).ToList();
        }

        protected bool isAccepted = true;
    }
}
