// Plain stand-in for the AutoCAD host's drawing database (Autodesk.AutoCAD.DatabaseServices),
// written for this project's code: only the members it calls. AutoCAD is a host program and is not
// rebuilt. A Database holds its objects in memory under ObjectIds: a block table with model space,
// a layer table with layer "0", a linetype table, a text style table and the registered
// applications ("ACAD") for extended data. Transactions hand out the stored objects themselves,
// so changes take effect at once; Abort does not roll them back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    public enum DxfCode : short { Operator = -4, Start = 0, Text = 1, LayerName = 8, ExtendedDataRegAppName = 1001, ExtendedDataAsciiString = 1000, ExtendedDataHandle = 1005,
        ExtendedDataInteger16 = 1070, ExtendedDataInteger32 = 1071 }

    public struct ObjectId
    {
        internal ObjectId(Database db, long handle) { Database = db; Handle = new Handle(handle); }
        public static ObjectId Null => new ObjectId();
        public Database Database { get; }
        public Handle Handle { get; }
        public bool IsNull => Handle.Value == 0;
        public bool IsValid => Database != null && Database.Contains(this);
        public bool IsErased => IsValid && Database.Get(this).IsErased;
        public static bool operator ==(ObjectId a, ObjectId b) => a.Database == b.Database && a.Handle.Value == b.Handle.Value;
        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);
        public override bool Equals(object o) => o is ObjectId id && id == this;
        public override int GetHashCode() => Handle.GetHashCode();
    }

    /// <summary>The number an object is known by in its drawing.</summary>
    public struct Handle
    {
        public Handle(long value) { Value = value; }
        public long Value { get; }
        public override int GetHashCode() => Value.GetHashCode();
    }

    public class ObjectIdCollection : List<ObjectId>
    {
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) : base(ids) { }
    }

    public class DBObjectCollection : List<DBObject>
    {
        public bool IsDisposed => false;
    }

    public partial class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private long nextHandle = 1;

        public Database()
        {
            TransactionManager = new TransactionManager(this);
            BlockTable bt = new BlockTable();
            BlockTableId = AddObject(bt);
            bt.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            LinetypeTable ltt = new LinetypeTable();
            LinetypeTableId = AddObject(ltt);
            ObjectId continuous = ltt.Add(new LinetypeTableRecord { Name = "Continuous" });
            LayerTable lt = new LayerTable();
            LayerTableId = AddObject(lt);
            lt.Add(new LayerTableRecord { Name = "0", LinetypeObjectId = continuous });
            TextStyleTable tst = new TextStyleTable();
            TextStyleTableId = AddObject(tst);
            tst.Add(new TextStyleTableRecord { Name = "Standard" });
            RegAppTable rat = new RegAppTable();
            RegAppTableId = AddObject(rat);
            rat.Add(new RegAppTableRecord { Name = "ACAD" });
            NamedObjectsDictionaryId = AddObject(new DBDictionary());
        }

        public ObjectId BlockTableId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId LinetypeTableId { get; }
        public ObjectId TextStyleTableId { get; }
        public ObjectId RegAppTableId { get; }
        /// <summary>The drawing's root dictionary of named objects (applications file their own data there).</summary>
        public ObjectId NamedObjectsDictionaryId { get; }
        /// <summary>The space new entities go to: model space (the stand-in has no layouts).</summary>
        public ObjectId CurrentSpaceId => SymbolUtilityServices.GetBlockModelSpaceId(this);

        /// <summary>Copies the entities of ids into the block record owner (of this drawing), pairing each
        /// source with its copy in mapping.</summary>
        public void DeepCloneObjects(ObjectIdCollection ids, ObjectId owner, IdMapping mapping, bool deferXlation) =>
            CloneInto(ids, owner, mapping);

        /// <summary>As DeepCloneObjects, into a block record of another drawing; the copies' layers are created
        /// there when missing (a record of the same name is kept). Into a symbol table (a text style into the
        /// text style table) the records are copied; a record of the same name there is kept (Ignore) or
        /// replaced by the copy.</summary>
        public void WblockCloneObjects(ObjectIdCollection ids, ObjectId owner, IdMapping mapping,
            DuplicateRecordCloning cloning, bool deferXlation)
        {
            if (owner.Database.Get(owner) is SymbolTable table)
            {
                foreach (ObjectId id in ids)
                {
                    var copy = (SymbolTableRecord)Get(id).Clone();
                    if (table.Has(copy.Name) && cloning == DuplicateRecordCloning.Ignore)
                    {
                        mapping.Add(new IdPair(id, table[copy.Name], false));
                        continue;
                    }
                    if (table.Has(copy.Name))
                        owner.Database.Get(table[copy.Name]).Erase();
                    mapping.Add(new IdPair(id, table.Add(copy), true));
                }
                return;
            }
            CloneInto(ids, owner, mapping);
        }

        private void CloneInto(ObjectIdCollection ids, ObjectId owner, IdMapping mapping)
        {
            Database target = owner.Database;
            BlockTableRecord record = (BlockTableRecord)target.Get(owner);
            LayerTable layers = (LayerTable)target.Get(target.LayerTableId);
            foreach (ObjectId id in ids)
            {
                Entity copy = (Entity)Get(id).Clone();
                if (target != this && !layers.Has(copy.Layer))
                    layers.Add(new LayerTableRecord { Name = copy.Layer });
                mapping.Add(new IdPair(id, record.AppendEntity(copy), true));
            }
        }

        /// <summary>Leaves in ids those that may be purged: the stand-in keeps a layer that an entity is on
        /// (and layer "0"); nothing else refers to other objects.</summary>
        public void Purge(ObjectIdCollection ids)
        {
            var used = new HashSet<string>(objects.Values.OfType<Entity>().Where(e => !e.IsErased).Select(e => e.Layer),
                StringComparer.OrdinalIgnoreCase) { "0" };
            ids.RemoveAll(id => Contains(id) && Get(id) is LayerTableRecord layer && used.Contains(layer.Name));
        }

        // The drawings saved in this session by their full file name (see SaveAs).
        private static readonly Dictionary<string, Database> saved = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Saves the drawing under fileName. The DWG format is the host's: the stand-in's file holds only the
        /// version header a DWG file starts with ("AC1032"), and the drawing itself is kept in memory for the session,
        /// so opening that file again (DocumentCollection.Open) gives this drawing.</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            string path = System.IO.Path.GetFullPath(fileName);
            System.IO.File.WriteAllText(path, "AC1032");
            saved[path] = this;
            Filename = path;
            RaiseSaveComplete(path);
        }

        /// <summary>The drawing saved in this session under fileName, or null.</summary>
        internal static Database Saved(string fileName) =>
            saved.TryGetValue(System.IO.Path.GetFullPath(fileName), out Database db) ? db : null;
        public TransactionManager TransactionManager { get; }

        internal ObjectId AddObject(DBObject obj)
        {
            if (!obj.ObjectId.IsNull)
                return obj.ObjectId;
            ObjectId id = new ObjectId(this, nextHandle++);
            objects[id.Handle.Value] = obj;
            obj.ObjectId = id;
            ObjectAppended?.Invoke(this, new ObjectEventArgs(obj));
            return id;
        }

        /// <summary>An object was added to the drawing (for 101's SymbolNamesManager, built into 102).</summary>
        public event ObjectEventHandler ObjectAppended;

        internal bool Contains(ObjectId id) => objects.ContainsKey(id.Handle.Value);

        /// <summary>The object of a handle; an unknown handle throws (no objects are created).</summary>
        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            if (!objects.ContainsKey(objHandle.Value))
                throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.UnknownHandle, "eUnknownHandle");
            return new ObjectId(this, objHandle.Value);
        }

        internal DBObject Get(ObjectId id)
        {
            if (id.Database != this || !objects.TryGetValue(id.Handle.Value, out DBObject obj))
                throw new InvalidOperationException("eInvalidObjectId");
            return obj;
        }

        /// <summary>Drops the erased objects among ids from the database.</summary>
        public void ReclaimMemoryFromErasedObjects(ObjectIdCollection ids)
        {
            foreach (ObjectId id in ids)
                if (Contains(id) && Get(id).IsErased)
                {
                    foreach (DBObject owner in objects.Values)
                        (owner as IOwner)?.Remove(id);
                    objects.Remove(id.Handle.Value);
                }
        }

        public void Dispose() { }
    }

    public enum DwgVersion { AC1032 = 33, Current = 33, Newest = 33 }
    public enum DuplicateRecordCloning { NotApplicable = 0, Ignore = 1, Replace = 2 }

    /// <summary>A source object and its copy.</summary>
    public struct IdPair
    {
        public IdPair(ObjectId key, ObjectId value, bool isCloned) { Key = key; Value = value; IsCloned = isCloned; }
        public ObjectId Key { get; }
        public ObjectId Value { get; }
        public bool IsCloned { get; }
    }

    /// <summary>The pairs of a copy operation.</summary>
    public partial class IdMapping : IEnumerable<IdPair>, IDisposable
    {
        private readonly List<IdPair> pairs = new List<IdPair>();
        public void Add(IdPair pair) { pairs.Add(pair); }
        public IEnumerator<IdPair> GetEnumerator() => pairs.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public static class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database db) =>
            ((BlockTable)db.Get(db.BlockTableId))[BlockTableRecord.ModelSpace];
    }

    internal interface IOwner
    {
        void Remove(ObjectId id);
    }

    /// <summary>The database the host works on: the active drawing's unless set.</summary>
    public static partial class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    public partial class TransactionManager
    {
        private readonly Database db;
        internal TransactionManager(Database db) { this.db = db; }
        public Transaction StartTransaction() => new Transaction(db);
        public OpenCloseTransaction StartOpenCloseTransaction() => new OpenCloseTransaction(db);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => new Transaction(db).GetObject(id, mode, openErased);
    }

    public partial class Transaction : IDisposable
    {
        private readonly Database db;
        internal Transaction(Database db) { this.db = db; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) =>
            GetObject(id, mode, openErased);

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            DBObject obj = db.Get(id);
            if (obj.IsErased && !openErased)
                throw new InvalidOperationException("eWasErased");
            obj.IsWriteEnabled = mode == OpenMode.ForWrite;
            if (obj.IsWriteEnabled && !openedForWrite.Contains(obj))
            {
                openedForWrite.Add(obj);
                db.OnOpenedForModify(obj);
            }
            return obj;
        }

        private readonly List<DBObject> openedForWrite = new List<DBObject>();

        /// <summary>The object was already stored when it was appended to its owner.</summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add)
                db.AddObject(obj);
        }

        /// <summary>Each object opened for write is closed: the database tells it was modified (as the host does on closing it).</summary>
        public void Commit()
        {
            foreach (DBObject obj in openedForWrite)
                if (!obj.IsErased)
                    db.OnModified(obj);
            openedForWrite.Clear();
        }
        public void Abort() { openedForWrite.Clear(); }
        public void Dispose() { }
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        /// <summary>A value of its type code alone (nil, a list's begin or end).</summary>
        public TypedValue(int typeCode) : this(typeCode, null) { }
        public short TypeCode { get; }
        public object Value { get; }
    }

    public class ResultBuffer : IEnumerable<TypedValue>, IDisposable
    {
        private readonly List<TypedValue> values = new List<TypedValue>();
        public ResultBuffer(params TypedValue[] values) { this.values.AddRange(values); }
        public void Add(TypedValue value) { values.Add(value); }
        public TypedValue[] AsArray() => values.ToArray();
        /// <summary>The host's native resbuf chain; the stand-in has no native side, so none.</summary>
        public IntPtr UnmanagedObject => IntPtr.Zero;
        public IEnumerator<TypedValue> GetEnumerator() => values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public class DBObject : Autodesk.AutoCAD.GraphicsInterface.Drawable, IDisposable
    {
        public ObjectId ObjectId { get; internal set; }
        public override ObjectId Id => ObjectId;
        public ObjectId OwnerId { get; internal set; }
        public Database Database => ObjectId.Database;
        public bool IsDisposed { get; private set; }
        /// <summary>A disposed object has no drawing object behind it any more.</summary>
        public bool IsNull => IsDisposed;
        public bool IsErased { get; private set; }
        // A new object, not yet in a database, is open for write until it is opened again.
        public bool IsWriteEnabled { get; internal set; } = true;
        // Extended data by application name, in the order the names were first set.
        private List<KeyValuePair<string, List<TypedValue>>> xdata = new List<KeyValuePair<string, List<TypedValue>>>();

        /// <summary>All extended data, each application's group led by its name (1001); null when there is none.
        /// Setting it replaces the groups of the applications it names (a name alone removes that group) and
        /// keeps the others. An application must be registered in the drawing's RegAppTable.</summary>
        public ResultBuffer XData
        {
            get
            {
                if (xdata.Count == 0)
                    return null;
                ResultBuffer rb = new ResultBuffer();
                foreach (var group in xdata)
                {
                    rb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, group.Key));
                    foreach (TypedValue value in group.Value)
                        rb.Add(value);
                }
                return rb;
            }
            set
            {
                var groups = new List<KeyValuePair<string, List<TypedValue>>>();
                foreach (TypedValue item in value?.AsArray() ?? new TypedValue[0])
                {
                    if (item.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                        groups.Add(new KeyValuePair<string, List<TypedValue>>((string)item.Value, new List<TypedValue>()));
                    else if (groups.Count == 0)
                        throw new InvalidOperationException("eBadDxfSequence");
                    else
                        groups[groups.Count - 1].Value.Add(item);
                }
                if (!ObjectId.IsNull)
                {
                    RegAppTable apps = (RegAppTable)Database.Get(Database.RegAppTableId);
                    if (groups.Any(g => !apps.Has(g.Key)))
                        throw new InvalidOperationException("eRegAppIdNotFound");
                }
                foreach (var group in groups)
                {
                    int index = xdata.FindIndex(g => string.Equals(g.Key, group.Key, StringComparison.OrdinalIgnoreCase));
                    if (group.Value.Count == 0)
                    {
                        if (index >= 0)
                            xdata.RemoveAt(index);
                    }
                    else if (index >= 0)
                        xdata[index] = group;
                    else
                        xdata.Add(group);
                }
            }
        }

        /// <summary>One application's group, led by its name; null when the object has none.</summary>
        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            var group = xdata.FirstOrDefault(g => string.Equals(g.Key, applicationName, StringComparison.OrdinalIgnoreCase));
            if (group.Key == null)
                return null;
            ResultBuffer rb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, group.Key));
            foreach (TypedValue value in group.Value)
                rb.Add(value);
            return rb;
        }
        public override Extents3d? Bounds => null;

        public void UpgradeOpen() { IsWriteEnabled = true; }
        public void Erase() { Erase(true); }
        public void Erase(bool erasing)
        {
            bool changed = IsErased != erasing;
            IsErased = erasing;
            if (changed && !ObjectId.IsNull)
                Database?.OnErased(this, erasing);
        }

        /// <summary>A copy that belongs to no database.</summary>
        public virtual object Clone()
        {
            DBObject copy = (DBObject)MemberwiseClone();
            copy.ObjectId = ObjectId.Null;
            copy.OwnerId = ObjectId.Null;
            copy.IsErased = false;
            copy.xdata = xdata.Select(g => new KeyValuePair<string, List<TypedValue>>(g.Key, new List<TypedValue>(g.Value))).ToList();
            return copy;
        }

        public override void Dispose() { IsDisposed = true; }
    }

    public partial class Entity : DBObject
    {
        // Copies of an entity's properties (ConvertTo, ConvertFrom, CopyFrom) take the layer as it is, as the host does.
        internal string layer = "0";

        /// <summary>The name of a layer of the entity's drawing (of the working drawing while the entity is in none). As
        /// the host, a null name (eInvalidInput) and a name missing from the layer table (eKeyNotFound) are refused.</summary>
        public string Layer
        {
            get => layer;
            set
            {
                if (value == null)
                    throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "eInvalidInput");
                Database db = ObjectId.IsNull ? HostApplicationServices.WorkingDatabase : Database;
                if (db != null && !((LayerTable)db.Get(db.LayerTableId)).Has(value))
                    throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound, "eKeyNotFound: " + value);
                layer = value;
            }
        }
        /// <summary>256 is ByLayer.</summary>
        public int ColorIndex { get; set; } = 256;
        /// <summary>The entity's name in a selection filter (DXF group 0).</summary>
        internal virtual string DxfName => GetType().Name.ToUpperInvariant();
        /// <summary>Entities of applications not loaded; the stand-in has none.</summary>
        public bool IsAProxy => false;
    }

    public partial class Curve : Entity { }

    /// <summary>A lightweight polyline of straight segments; bulges and widths are kept but not drawn.</summary>
    public partial class Polyline : Curve
    {
        private List<Point2d> vertices = new List<Point2d>();
        private List<double> bulges = new List<double>();
        public bool Closed { get; set; }
        public double Elevation { get; set; }
        public int NumberOfVertices => vertices.Count;

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            vertices.Insert(index, pt);
            bulges.Insert(index, bulge);
        }

        public Point2d GetPoint2dAt(int index) => vertices[index];
        public void RemoveVertexAt(int index) { vertices.RemoveAt(index); bulges.RemoveAt(index); }
        /// <summary>Whether a segment is an arc (a vertex with a bulge).</summary>
        public bool HasBulges => bulges.Any(b => b != 0);
        internal override string DxfName => "LWPOLYLINE";
        internal override List<Point3d> Points => vertices.Select(v => new Point3d(v.X, v.Y, Elevation)).ToList();
        internal override bool IsClosedCurve => Closed;

        /// <summary>The same outline as a 2D polyline, not in a database.</summary>
        public Polyline2d ConvertTo(bool transferId) =>
            new Polyline2d(Points, Closed) { layer = layer, ColorIndex = ColorIndex };

        /// <summary>Takes the vertices of a 2D polyline.</summary>
        public void ConvertFrom(Entity entity, bool transferId)
        {
            Polyline2d poly = (Polyline2d)entity;
            vertices = poly.Points.Select(p => new Point2d(p.X, p.Y)).ToList();
            bulges = vertices.Select(v => 0.0).ToList();
            Closed = poly.Closed;
            layer = poly.layer;
            ColorIndex = poly.ColorIndex;
        }
        public Point3d GetPoint3dAt(int index) => new Point3d(vertices[index].X, vertices[index].Y, Elevation);

        /// <summary>Whether pt lies on segment index (vertex index to the next one, the last wrapping
        /// to the first when closed), within 1e-10 of the drawing unit.</summary>
        public bool OnSegmentAt(int index, Point2d pt, double value)
        {
            if (index < 0 || index >= vertices.Count)
                return false;
            if (index == vertices.Count - 1 && !Closed)
                return false;
            Point2d a = vertices[index];
            Point2d b = vertices[(index + 1) % vertices.Count];
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            if (len2 == 0)
                return a.GetDistanceTo(pt) <= 1e-10;
            double t = ((pt.X - a.X) * dx + (pt.Y - a.Y) * dy) / len2;
            if (t < 0 || t > 1)
                return pt.GetDistanceTo(a) <= 1e-10 || pt.GetDistanceTo(b) <= 1e-10;
            return new Point2d(a.X + t * dx, a.Y + t * dy).GetDistanceTo(pt) <= 1e-10;
        }

        public override Extents3d? Bounds
        {
            get
            {
                if (vertices.Count == 0)
                    return null;
                Extents3d e = new Extents3d();
                for (int i = 0; i < vertices.Count; i++)
                    e.AddPoint(GetPoint3dAt(i));
                return e;
            }
        }

        public override object Clone()
        {
            Polyline copy = (Polyline)base.Clone();
            copy.vertices = new List<Point2d>(vertices);
            copy.bulges = new List<double>(bulges);
            return copy;
        }
    }

    public partial class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }
        public Point3d Position { get; set; }
        public ObjectId BlockTableRecord { get; }
    }

    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class SymbolTableEnumerator : IEnumerator<ObjectId>
    {
        private readonly IEnumerator<ObjectId> inner;
        internal SymbolTableEnumerator(IEnumerable<ObjectId> ids) { inner = ids.ToList().GetEnumerator(); }
        public ObjectId Current => inner.Current;
        object IEnumerator.Current => Current;
        public bool MoveNext() => inner.MoveNext();
        public void Reset() => inner.Reset();
        public void Dispose() { }
    }

    /// <summary>Records by name; names compare without case. Erased records are neither found nor
    /// enumerated.</summary>
    public class SymbolTable : DBObject, IEnumerable<ObjectId>, IOwner
    {
        private readonly List<ObjectId> records = new List<ObjectId>();

        private SymbolTableRecord Find(string name) => records.Select(id => (SymbolTableRecord)Database.Get(id))
            .FirstOrDefault(r => !r.IsErased && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Has(string name) => Find(name) != null;

        public ObjectId this[string name] => Find(name)?.ObjectId ?? throw new InvalidOperationException("eKeyNotFound");

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Has(record.Name))
                throw new InvalidOperationException("eDuplicateRecordName");
            ObjectId id = Database.AddObject(record);
            records.Add(id);
            return id;
        }

        void IOwner.Remove(ObjectId id) { records.Remove(id); }

        public SymbolTableEnumerator GetEnumerator() => new SymbolTableEnumerator(records.Where(id => !id.IsErased));
        IEnumerator<ObjectId> IEnumerable<ObjectId>.GetEnumerator() => GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Objects filed under names (case-insensitive, as in the host); setting a name that is taken
    /// erases the object it held.</summary>
    public class DBDictionary : DBObject
    {
        private readonly Dictionary<string, ObjectId> entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Contains(string name) => entries.TryGetValue(name, out ObjectId id) && !id.IsErased;

        public ObjectId GetAt(string name) =>
            Contains(name) ? entries[name] : throw new InvalidOperationException("eKeyNotFound");

        public ObjectId SetAt(string name, DBObject value)
        {
            ObjectId id = Database.AddObject(value);
            value.OwnerId = ObjectId;
            if (entries.TryGetValue(name, out ObjectId old) && old != id && !old.IsErased)
                Database.Get(old).Erase();
            entries[name] = id;
            return id;
        }
    }

    /// <summary>A record of typed values kept in a dictionary.</summary>
    public class Xrecord : DBObject
    {
        public ResultBuffer Data { get; set; }
    }

    public class BlockTable : SymbolTable { }
    public class LayerTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }
    public class TextStyleTable : SymbolTable { }
    /// <summary>The application names that extended data (XData) may be filed under.</summary>
    public class RegAppTable : SymbolTable { }

    /// <summary>A block definition; model space holds the drawing's entities. Erased ones are not
    /// enumerated.</summary>
    public partial class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>, IOwner
    {
        public const string ModelSpace = "*Model_Space";
        private readonly List<ObjectId> entities = new List<ObjectId>();

        public ObjectId AppendEntity(Entity entity)
        {
            ObjectId id = Database.AddObject(entity);
            entity.OwnerId = ObjectId;
            entities.Add(id);
            return id;
        }

        void IOwner.Remove(ObjectId id) { entities.Remove(id); }

        public IEnumerator<ObjectId> GetEnumerator() => entities.Where(id => !id.IsErased).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class LinetypeTableRecord : SymbolTableRecord { }
    public partial class TextStyleTableRecord : SymbolTableRecord { }
    public class RegAppTableRecord : SymbolTableRecord { }

    public class LayerTableRecord : SymbolTableRecord
    {
        public bool IsLocked { get; set; }
        public bool IsHidden { get; set; }
        public bool IsFrozen { get; set; }
        public bool IsOff { get; set; }
        public string Description { get; set; } = "";
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
        public Transparency Transparency { get; set; }
        public ObjectId LinetypeObjectId { get; set; }
    }

}

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>Alpha 0 (clear) to 255 (opaque); a new one is ByLayer, not by alpha.</summary>
    public struct Transparency
    {
        public Transparency(byte alpha) { Alpha = alpha; IsByAlpha = true; }
        public byte Alpha { get; }
        public bool IsByAlpha { get; }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices.Filters
{
    /// <summary>Base of the host's spatial filters; nothing here filters.</summary>
    public abstract class Filter : Autodesk.AutoCAD.DatabaseServices.DBObject { }
}
