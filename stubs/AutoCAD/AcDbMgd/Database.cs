// Stand-in for AutoCAD's drawing database (AcDbMgd): object ids, handles, transactions and the
// drawing file. A saved drawing is the database graph written to the file; opening reads it back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Autodesk.AutoCAD.Runtime;

[assembly: InternalsVisibleTo("AcCoreMgd")]

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite, ForNotify }

    public enum DwgVersion { Current }

    /// <summary>Drawing units, numbered as the INSUNITS system variable.</summary>
    public enum UnitsValue
    {
        Undefined, Inches, Feet, Miles, Millimeters, Centimeters, Meters, Kilometers, Microinches, Mils,
        Yards, Angstroms, Nanometers, Microns, Decimeters, Dekameters, Hectometers, Gigameters,
        Astronomical, LightYears, Parsecs
    }

    [Serializable]
    public struct ObjectId : IEquatable<ObjectId>
    {
        private readonly Database _Database;
        private readonly long _Id;

        internal ObjectId(Database database, long id)
        {
            _Database = database;
            _Id = id;
        }

        public static ObjectId Null { get { return default(ObjectId); } }

        public bool IsNull { get { return _Database == null; } }

        public Database Database { get { return _Database; } }

        public RXClass ObjectClass { get { return IsNull ? null : _Database.Get(_Id).GetRXClass(); } }

        internal DBObject Object { get { return IsNull ? null : _Database.Get(_Id); } }

        public bool Equals(ObjectId other) { return other._Database == _Database && other._Id == _Id; }

        public override bool Equals(object obj) { return obj is ObjectId && Equals((ObjectId)obj); }

        public override int GetHashCode() { return _Id.GetHashCode(); }

        public static bool operator ==(ObjectId a, ObjectId b) { return a.Equals(b); }

        public static bool operator !=(ObjectId a, ObjectId b) { return !a.Equals(b); }

        /// <summary>Unique in the session, like a native pointer: the database's number, then the id.</summary>
        public override string ToString()
        {
            return "(" + (IsNull ? 0 : ((long)_Database.Instance << 32) + _Id) + ")";
        }
    }

    [Serializable]
    public struct Handle
    {
        private readonly long _Value;

        public Handle(long value) { _Value = value; }

        public long Value { get { return _Value; } }

        public override string ToString() { return _Value.ToString("X"); }
    }

    [Serializable]
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; private set; }

        public object Value { get; private set; }
    }

    [Serializable]
    public sealed class ResultBuffer : IEnumerable<TypedValue>, IDisposable
    {
        private readonly List<TypedValue> _Values = new List<TypedValue>();

        public ResultBuffer(params TypedValue[] values) { _Values.AddRange(values); }

        public void Add(TypedValue value) { _Values.Add(value); }

        public TypedValue[] AsArray() { return _Values.ToArray(); }

        public IEnumerator<TypedValue> GetEnumerator() { return _Values.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>
        /// Disposing frees nothing here, whereas AutoCAD's ResultBuffer releases its native value
        /// chain on Dispose.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class DBObjectCollection : IEnumerable
    {
        private readonly List<DBObject> _Objects = new List<DBObject>();

        public int Count { get { return _Objects.Count; } }

        public void Add(DBObject value) { _Objects.Add(value); }

        public IEnumerator GetEnumerator() { return _Objects.GetEnumerator(); }
    }

    [Serializable]
    public sealed class ObjectIdCollection : IEnumerable
    {
        private readonly List<ObjectId> _Ids = new List<ObjectId>();

        public int Count { get { return _Ids.Count; } }

        public void Add(ObjectId value) { _Ids.Add(value); }

        public IEnumerator GetEnumerator() { return _Ids.GetEnumerator(); }
    }

    [Serializable]
    public sealed class Database
    {
        private static int _Instances;
        [NonSerialized] private int _Instance;
        [NonSerialized] private TransactionManager _TransactionManager;
        private readonly Dictionary<long, DBObject> _Objects = new Dictionary<long, DBObject>();
        private long _NextId = 1;

        /// <summary>
        /// The noDocument argument is ignored. A default drawing here holds only a model-space
        /// block, three materials and layer 0, while AutoCAD's default drawing also has paper
        /// space, linetypes, text styles and its other tables.
        /// </summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            _Instance = Interlocked.Increment(ref _Instances);
            if (!buildDefaultDrawing)
                return;
            var blocks = new BlockTable();
            BlockTableId = Add(blocks);
            CurrentSpaceId = blocks.AddRecord(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            var materials = new DBDictionary();
            MaterialDictionaryId = Add(materials);
            foreach (var name in new[] { "ByLayer", "ByBlock", "Global" })
                materials.Put(name, new Material { Name = name });
            var layers = new LayerTable();
            LayerTableId = Add(layers);
            layers.AddRecord(new LayerTableRecord { Name = "0", MaterialId = materials.GetAt("Global") });
        }

        internal int Instance { get { return _Instance; } }

        public ObjectId BlockTableId { get; private set; }

        public ObjectId LayerTableId { get; private set; }

        public ObjectId MaterialDictionaryId { get; private set; }

        public ObjectId CurrentSpaceId { get; private set; }

        public UnitsValue Insunits { get; set; }

        public int Aunits { get; set; }

        public string Filename { get; private set; }

        public TransactionManager TransactionManager
        {
            get { return _TransactionManager ?? (_TransactionManager = new TransactionManager(this)); }
        }

        /// <summary>
        /// The version argument is ignored, and the file written is the BinaryFormatter image of
        /// this object graph rather than a DWG file, so only this stub's ReadFrom reads it back.
        /// </summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            Filename = fileName;
            using (var stream = File.Create(fileName))
                new BinaryFormatter().Serialize(stream, this);
        }

        internal static Database ReadFrom(string fileName)
        {
            if (!File.Exists(fileName))
                throw new Runtime.Exception(ErrorStatus.FileNotFound);
            using (var stream = File.OpenRead(fileName))
            {
                var database = (Database)new BinaryFormatter().Deserialize(stream);
                database.Filename = fileName;
                return database;
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            _Instance = Interlocked.Increment(ref _Instances);
        }

        public ObjectId AddDBObject(DBObject obj) { return Add(obj); }

        internal ObjectId Add(DBObject value)
        {
            long id = _NextId++;
            _Objects[id] = value;
            value.Attach(this, id);
            return new ObjectId(this, id);
        }

        internal DBObject Get(long id) { return _Objects[id]; }

        internal IEnumerable<DBObject> Objects { get { return _Objects.Values; } }
    }

    public sealed class TransactionManager
    {
        private readonly Database _Database;
        private int _Active;

        internal TransactionManager(Database database) { _Database = database; }

        public Transaction StartTransaction()
        {
            _Active++;
            return new Transaction(this);
        }

        /// <summary>When the outermost transaction ends, every object is closed again.</summary>
        internal void End()
        {
            if (--_Active == 0)
                foreach (var value in _Database.Objects)
                    value.IsWriteEnabled = false;
        }
    }

    /// <summary>Objects are opened in place. Abort ends the transaction; the stand-in keeps no undo record.</summary>
    public sealed class Transaction : IDisposable
    {
        private readonly TransactionManager _Manager;
        private bool _Ended;

        internal Transaction(TransactionManager manager) { _Manager = manager; }

        public DBObject GetObject(ObjectId id, OpenMode mode) { return GetObject(id, mode, false); }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (id.IsNull)
                throw new Runtime.Exception(ErrorStatus.NullObjectId);
            DBObject value = id.Object;
            if (value.IsErased && !openErased)
                throw new Runtime.Exception(ErrorStatus.WasErased);
            if (mode == OpenMode.ForWrite)
                value.IsWriteEnabled = true;
            return value;
        }

        /// <summary>
        /// This only checks that the object already has a database. AutoCAD's transaction also
        /// takes the object into its keeping, so that it is closed on commit and removed again on
        /// abort.
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject value, bool add)
        {
            if (add && value.Database == null)
                throw new Runtime.Exception(ErrorStatus.NullObjectId);
        }

        public void Commit() { Dispose(); }

        public void Abort() { Dispose(); }

        public void Dispose()
        {
            if (_Ended)
                return;
            _Ended = true;
            _Manager.End();
        }
    }
}
