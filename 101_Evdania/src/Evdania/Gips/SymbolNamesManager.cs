using System.Collections.Generic;
using System.Linq;
using Teigha.Runtime;
using Teigha.DatabaseServices;

namespace Evdania.Gips
{
    /// <summary>
    /// Manager that keeps tract of all symbol table records in the AutoCAD database
    /// and provides additional functionality for accessing these records.
    /// </summary>
    public class SymbolNamesManager
    {
        /// <summary>
        /// Event is raised when the symbol table changes.
        /// </summary>
        public event SymbolNamesChangedEventHandler? SymbolNamesChanged;

        /// <summary>
        /// Default names of symbol table records.
        /// </summary>
        private Dictionary<ObjectId, List<string>> dictOidToDefaultNames;

        /// <summary>
        /// Database for the AutoCAD document to be handeled by this class.
        /// </summary>
        private Database? acadDatabase;

        /// <summary>
        /// Constructor for a SymbolNamesManager instance.
        /// </summary>
        /// <remarks>
        /// Requires a database where the symbol names are registered.
        /// </remarks>
        public SymbolNamesManager(Database db)
        {
            dictOidToDefaultNames = new Dictionary<ObjectId, List<string>>();
            acadDatabase = db;
        }

        /// <summary>
        /// Database in the AutoCAD document being observed by this class.
        /// </summary>
        public Database? AcadDatabase
        {
            get { return acadDatabase; }
            set
            {
                // Setting the database connects its events (and null disconnects them), as the drawings'
                // ConnectSymbolNamesManager expects; nothing else called RegisterDatabase.
                RegisterDatabase(false);
                acadDatabase = value;
                RegisterDatabase(true);
            }
        }

        /// <summary>
        /// Returns the list of names available for a specific symbol table.
        /// </summary>
        /// <param name="oid">OID indicating symbol table for which names should be returned.</param>
        /// <returns>List of String containing available names.</returns>
        public List<string>? GetNamesList(ObjectId oid)
        {
            List<string>? listNames = GetNamesListFromDatabase(oid);

            // The defaults are rebuilt on every call from the current AcadDatabase, so the table
            // ids stay correct after the property is reassigned; without the Clear the Add calls
            // in SetDefaultNames would throw on the duplicate key.
            dictOidToDefaultNames.Clear();
            SetDefaultNames(AcadDatabase != null);

            // Remove default names: 
            if (dictOidToDefaultNames.ContainsKey(oid))
            {
                List<string>? listDefaultnames = dictOidToDefaultNames[oid];
                if (listNames != null && listDefaultnames != null)
                {
                    foreach (var defaultname in listDefaultnames)
                    {
                        // The match is a case-insensitive suffix test, not equality, so any name
                        // ending in a default entry is dropped too; for example "My*Paper_Space"
                        // would be removed along with "*Paper_Space".
                        listNames.FindAll(ent => ent.EndsWith(defaultname, true, System.Globalization.CultureInfo.CurrentCulture)).ForEach
                            (
                                ent => { listNames.Remove(ent); }
                            );
                    }
                }
            }

            return listNames;
        }

        /// <summary>
        /// Connect/disconnect the database.
        /// </summary>
        private void RegisterDatabase(bool connect)
        {
            // Defaults and event handlers are only set up when a database is present; both called
            // methods dereference AcadDatabase without a null check.
            if (acadDatabase != null)
            {
                SetDefaultNames(connect);
                RegisterDatabaseEvents(connect);
            }
        }

        /// <summary>
        /// Prepare default symbol names.
        /// </summary>
        private void SetDefaultNames(bool connect)
        {
            if (connect == true)
            {
                string[] blockDefList = { "*Model_Space", "*Paper_Space", "*Paper_Space0" };
                string[] linetypeDefList = { "ByBlock", "ByLayer" };

                // Only the block and line type tables have defaults, so the layer and text style
                // lists come back unfiltered. AcadDatabase must be non-null here, or the
                // dereference throws.
                dictOidToDefaultNames.Add(AcadDatabase!.BlockTableId, new List<string>(blockDefList.ToList()));
                dictOidToDefaultNames.Add(AcadDatabase.LinetypeTableId, new List<string>(linetypeDefList.ToList()));
            }
            else
            {
                // Disconnecting clears every table's defaults, not just those of one database.
                dictOidToDefaultNames.Clear();
            }
        }

        /// <summary>
        /// Connect/disconnect the database events.
        /// </summary>
        private void RegisterDatabaseEvents(bool connect)
        {
            if (connect == true)
            {
                // Each subscription creates a new delegate, but removal matches on target and
                // method, so the -= calls below detach these handlers. Calling connect twice
                // without a disconnect would subscribe the handlers twice and raise each change
                // twice.
                AcadDatabase!.ObjectAppended += new ObjectEventHandler(callback_RecordInserted);
                AcadDatabase.ObjectErased += new ObjectErasedEventHandler(callback_RecordErased);
                AcadDatabase.ObjectModified += new ObjectEventHandler(callback_RecordChanged);
            }
            else
            {
                AcadDatabase!.ObjectAppended -= new ObjectEventHandler(callback_RecordInserted);
                AcadDatabase.ObjectErased -= new ObjectErasedEventHandler(callback_RecordErased);
                AcadDatabase.ObjectModified -= new ObjectEventHandler(callback_RecordChanged);
            }
        }

        /// <summary>
        /// Retrieve names for a symbol table from database.
        /// </summary>
        /// <param name="oid">OID indicating symbol table for which names should be returned.</param>
        /// <returns>List of String containing available names.</returns>
        private List<string>? GetNamesListFromDatabase(ObjectId oid)
        {
            // Stays null when there is no database, when oid is not a symbol table, or when
            // opening it throws before the list is created; callers must handle null as well as an
            // empty list.
            List<string>? listNames = null;
            if (AcadDatabase != null)
            {
                // iterate over tables...
                using (Teigha.DatabaseServices.Transaction t = AcadDatabase.TransactionManager.StartTransaction())
                {
                    try
                    {
                        DBObject dbo = t.GetObject(oid, OpenMode.ForRead);
                        if (dbo is SymbolTable)
                        {
                            SymbolTable headTable = (SymbolTable)dbo;
                            listNames = new List<string>();

                            // iterate over head table...
                            var it = headTable.GetEnumerator();
                            while (it.MoveNext())
                            {
                                // Any record that is not a SymbolTableRecord, or that has a null
                                // or empty name, is left out of the list.
                                SymbolTableRecord? table = t.GetObject(it.Current, OpenMode.ForRead) 
                                    as SymbolTableRecord;
                                if (table != null && table.Name != null && table.Name.Length > 0)
                                {
                                    listNames.Add(table.Name);
                                }
                            }
                        }
                    }
                    catch (System.Exception)
                    { }
                    finally
                    {
                        // The transaction only reads, and it is committed even after an exception,
                        // so it is always closed before the using block disposes it.
                        t.Commit();
                    }
                }
            }

            return listNames;
        }

        /// <summary>
        /// Callback handling deletion of records.
        /// </summary>
        private void callback_RecordErased(object sender, ObjectErasedEventArgs e)
        {
            NotifyChanges(e.DBObject);
        }

        /// <summary>
        /// Callback handling the modification of records.
        /// </summary>
        private void callback_RecordChanged(object sender, ObjectEventArgs e)
        {
            NotifyChanges(e.DBObject);
        }

        /// <summary>
        /// Callback handling the insertion of records.
        /// </summary>
        private void callback_RecordInserted(object sender, ObjectEventArgs e)
        {
            NotifyChanges(e.DBObject);
        }

        /// <summary>
        /// Determine the ObjectId of the symbol table holding a SymbolTableRecord.
        /// </summary>
        private ObjectId SymbolTableRecordToOid(SymbolTableRecord tableRecord)
        {
            // ObjectId.Null is returned for record types not listed below.
            ObjectId oid = ObjectId.Null;
            if (tableRecord is LinetypeTableRecord)
            {
                oid = AcadDatabase!.LinetypeTableId;
            }
            else if (tableRecord is BlockTableRecord)
            {
                oid = AcadDatabase!.BlockTableId;
            }
            else if (tableRecord is LayerTableRecord)
            {
                oid = AcadDatabase!.LayerTableId;
            }
            else if (tableRecord is TextStyleTableRecord)
            {
                oid = AcadDatabase!.TextStyleTableId;
            }

            return oid;
        }

        /// <summary>
        /// Handles and distributes events concerning modification of the symbol tables.
        /// </summary>
        private void NotifyChanges(DBObject dbo)
        {
            // The database raises these events for every object, so anything other than a symbol
            // table record is ignored here.
            if (dbo is SymbolTableRecord)
            {
                SymbolTableRecord record = (SymbolTableRecord)dbo;
                ObjectId oidTable = SymbolTableRecordToOid(record);

                // Records of any symbol table type not handled in SymbolTableRecordToOid map to
                // ObjectId.Null and raise no event. The event is raised with a null sender.
                if (oidTable != ObjectId.Null && SymbolNamesChanged != null)
                {
                    SymbolNamesChanged(null, new SymbolNamesChangedEventArgs(oidTable));
                }
            }
        }
    }
}
