// Stand-in for AutoCAD's database objects (AcDbMgd): tables, dictionaries, Xrecords, materials,
// layers, blocks and the entities the add-in exports. Each keeps what is set on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public class DBObject : RXObject
    {
        private long _Id;

        /// <summary>A new object is open for write until the transaction that adds it ends.</summary>
        public DBObject() { IsWriteEnabled = true; }

        public Database Database { get; private set; }

        public ObjectId ObjectId { get { return Database == null ? ObjectId.Null : new ObjectId(Database, _Id); } }

        public Handle Handle { get { return new Handle(_Id); } }

        public ObjectId OwnerId { get; internal set; }

        public ObjectId ExtensionDictionary { get; private set; }

        public bool IsWriteEnabled { get; internal set; }

        public bool IsErased { get; private set; }

        internal void Attach(Database database, long id)
        {
            Database = database;
            _Id = id;
        }

        public void UpgradeOpen() { IsWriteEnabled = true; }

        public void CreateExtensionDictionary()
        {
            CheckWrite();
            if (ExtensionDictionary.IsNull)
                ExtensionDictionary = AddOwned(new DBDictionary());
        }

        protected void CheckWrite()
        {
            if (!IsWriteEnabled)
                throw new Runtime.Exception(ErrorStatus.NotOpenForWrite);
        }

        internal ObjectId AddOwned(DBObject value)
        {
            ObjectId id = value.Database == null ? Database.Add(value) : value.ObjectId;
            value.OwnerId = ObjectId;
            return id;
        }
    }

    [Serializable]
    public sealed class DBDictionary : DBObject, IEnumerable
    {
        private readonly Dictionary<string, ObjectId> _Entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Contains(string entryName) { return _Entries.ContainsKey(entryName); }

        public ObjectId GetAt(string entryName)
        {
            ObjectId id;
            if (!_Entries.TryGetValue(entryName, out id))
                throw new Runtime.Exception(ErrorStatus.KeyNotFound);
            return id;
        }

        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            CheckWrite();
            return Put(searchKey, newValue);
        }

        public ObjectId Remove(string key)
        {
            CheckWrite();
            ObjectId id = GetAt(key);
            _Entries.Remove(key);
            return id;
        }

        internal ObjectId Put(string key, DBObject value)
        {
            return _Entries[key] = AddOwned(value);
        }

        /// <summary>
        /// Yields KeyValuePair&lt;string, ObjectId&gt; items in this stub, unlike AutoCAD's
        /// DBDictionary, whose enumeration gives DBDictionaryEntry values.
        /// </summary>
        public IEnumerator GetEnumerator() { return _Entries.GetEnumerator(); }
    }

    [Serializable]
    public sealed class Xrecord : DBObject
    {
        private TypedValue[] _Data = new TypedValue[0];

        public ResultBuffer Data
        {
            get { return new ResultBuffer(_Data); }
            set
            {
                CheckWrite();
                _Data = value == null ? new TypedValue[0] : value.AsArray();
            }
        }
    }

    [Serializable]
    public sealed class Material : DBObject
    {
        public string Name { get; set; }
    }

    [Serializable]
    public abstract class SymbolTable : DBObject, IEnumerable
    {
        private readonly Dictionary<string, ObjectId> _Records = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public ObjectId this[string key]
        {
            get
            {
                ObjectId id;
                if (!_Records.TryGetValue(key, out id))
                    throw new Runtime.Exception(ErrorStatus.KeyNotFound);
                return id;
            }
        }

        public bool Has(string key) { return _Records.ContainsKey(key); }

        protected ObjectId AddNamed(string name, DBObject record)
        {
            CheckWrite();
            return AddRecord(name, record);
        }

        internal ObjectId AddRecord(string name, DBObject record)
        {
            return _Records[name] = AddOwned(record);
        }

        public IEnumerator GetEnumerator() { return _Records.Values.GetEnumerator(); }
    }

    [Serializable]
    public sealed class BlockTable : SymbolTable
    {
        public ObjectId Add(BlockTableRecord value) { return AddNamed(value.Name, value); }

        internal ObjectId AddRecord(BlockTableRecord value) { return AddRecord(value.Name, value); }
    }

    [Serializable]
    public sealed class LayerTable : SymbolTable
    {
        public ObjectId Add(LayerTableRecord value) { return AddNamed(value.Name, value); }

        internal ObjectId AddRecord(LayerTableRecord value) { return AddRecord(value.Name, value); }
    }

    [Serializable]
    public sealed class LayerTableRecord : DBObject
    {
        public string Name { get; set; }

        public bool IsLocked { get; set; }

        public bool IsOff { get; set; }

        public bool IsHidden { get; set; }

        public ObjectId MaterialId { get; set; }
    }

    [Serializable]
    public sealed class BlockTableRecord : DBObject, IEnumerable
    {
        public const string ModelSpace = "*Model_Space";

        private readonly List<ObjectId> _Entities = new List<ObjectId>();

        public string Name { get; set; }

        public ObjectId AppendEntity(Entity entity)
        {
            CheckWrite();
            ObjectId id = AddOwned(entity);
            _Entities.Add(id);
            return id;
        }

        public IEnumerator GetEnumerator()
        {
            return _Entities.Where(x => !x.Object.IsErased).GetEnumerator();
        }

        /// <summary>
        /// Both flags are ignored in this stub, and only references whose BlockTableRecord is this
        /// block are found, unlike AutoCAD, where directOnly false also gathers references nested
        /// in other blocks.
        /// </summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            var result = new ObjectIdCollection();
            foreach (var reference in Database.Objects.OfType<BlockReference>())
                if (reference.BlockTableRecord == ObjectId)
                    result.Add(reference.ObjectId);
            return result;
        }
    }

    public enum SubentityType { Null, Face, Edge, Vertex }

    [Serializable]
    public struct SubentityId
    {
        public SubentityId(SubentityType type, IntPtr index)
        {
            Type = type;
            IndexPtr = index;
        }

        public static SubentityId Null { get { return default(SubentityId); } }

        public SubentityType Type { get; private set; }

        public IntPtr IndexPtr { get; private set; }
    }

    /// <summary>
    /// An entity on a layer with a material. Solids and surfaces have numbered faces and edges
    /// whose colours and materials can be set one by one.
    /// </summary>
    [Serializable]
    public class Entity : DBObject
    {
        private ObjectId _MaterialId;
        private int _Faces, _Edges;
        private readonly Dictionary<long, Color> _Colours = new Dictionary<long, Color>();
        private readonly Dictionary<long, ObjectId> _FaceMaterials = new Dictionary<long, ObjectId>();

        public Entity() { Layer = "0"; }

        public string Layer { get; set; }

        public ObjectId MaterialId
        {
            get
            {
                if (_MaterialId.IsNull && Database != null)
                    return ((DBDictionary)Database.MaterialDictionaryId.Object).GetAt("ByLayer");
                return _MaterialId;
            }
            set { _MaterialId = value; }
        }

        public string Material
        {
            get { return ((DatabaseServices.Material)MaterialId.Object).Name; }
            set { _MaterialId = ((DBDictionary)Database.MaterialDictionaryId.Object).GetAt(value); }
        }

        public ObjectId BlockId { get { return OwnerId; } }

        public string BlockName { get { return OwnerId.IsNull ? string.Empty : ((BlockTableRecord)OwnerId.Object).Name; } }

        /// <summary>What Body.AcisOut writes for this entity.</summary>
        protected string Shape { get; set; }

        protected void SetTopology(string shape, int faces, int edges)
        {
            CheckWrite();
            Shape = shape;
            _Faces = faces;
            _Edges = edges;
        }

        public override IntPtr QueryX(RXClass protocolClass)
        {
            if (_Faces + _Edges > 0 && protocolClass == GetClass(typeof(AssocPersSubentityIdPE)))
                return AssocPersSubentityIdPE.Instance.Pointer;
            return IntPtr.Zero;
        }

        internal SubentityId[] GetSubentities(SubentityType type)
        {
            int count = type == SubentityType.Face ? _Faces : type == SubentityType.Edge ? _Edges : 0;
            return Enumerable.Range(1, count).Select(i => new SubentityId(type, new IntPtr(i))).ToArray();
        }

        private long Key(SubentityId id)
        {
            long index = id.IndexPtr.ToInt64();
            int count = id.Type == SubentityType.Face ? _Faces : id.Type == SubentityType.Edge ? _Edges : 0;
            if (index < 1 || index > count)
                throw new Runtime.Exception(ErrorStatus.InvalidInput);
            return (long)id.Type << 32 | index;
        }

        public void SetSubentityColor(SubentityId subentityId, Color color)
        {
            CheckWrite();
            _Colours[Key(subentityId)] = color;
        }

        public Color GetSubentityColor(SubentityId subentityId)
        {
            Color colour;
            return _Colours.TryGetValue(Key(subentityId), out colour) ? colour : Color.FromColorIndex(ColorMethod.ByLayer, 256);
        }

        public void SetSubentityMaterial(SubentityId subentityId, ObjectId materialId)
        {
            CheckWrite();
            _FaceMaterials[Key(subentityId)] = materialId;
        }

        public ObjectId GetSubentityMaterial(SubentityId subentityId)
        {
            ObjectId id;
            return _FaceMaterials.TryGetValue(Key(subentityId), out id) ? id : MaterialId;
        }

        internal string AcisText()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} material {3} layer {4}",
                GetType().Name, Handle, Shape, Material, Layer);
        }
    }

    [Serializable]
    public class Solid3d : Entity
    {
        public void CreateBox(double xLen, double yLen, double zLen)
        {
            SetTopology(string.Format(CultureInfo.InvariantCulture, "box {0} {1} {2}", xLen, yLen, zLen), 6, 12);
        }
    }

    [Serializable]
    public class Surface : Entity
    {
        /// <summary>A flat rectangle: one face with four edges.</summary>
        public void CreatePlane(double width, double height)
        {
            SetTopology(string.Format(CultureInfo.InvariantCulture, "plane {0} {1}", width, height), 1, 4);
        }

        /// <summary>A flat rectangle split into rows by columns faces, with the edges of that grid.</summary>
        public void CreatePlane(double width, double height, int rows, int columns)
        {
            SetTopology(string.Format(CultureInfo.InvariantCulture, "plane {0} {1} {2}x{3}", width, height, rows, columns),
                rows * columns, rows * (columns + 1) + columns * (rows + 1));
        }
    }

    /// <summary>
    /// Has no members of its own in this stub, unlike AutoCAD's Region, which adds Area and a
    /// CreateFromCurves factory.
    /// </summary>
    [Serializable]
    public class Region : Entity
    {
    }

    [Serializable]
    public class Body : Entity
    {
        /// <summary>Writes the entities as text, one line each: type, handle, shape, material and layer.</summary>
        public static void AcisOut(string fileName, DBObjectCollection entities)
        {
            var lines = new List<string> { "ACIS stand-in 1" };
            foreach (Entity entity in entities)
                lines.Add(entity.AcisText());
            File.WriteAllLines(fileName, lines);
        }
    }

    [Serializable]
    public class BlockReference : Entity
    {
        public BlockReference() { BlockTransform = Matrix3d.Identity; }

        public ObjectId BlockTableRecord { get; set; }

        public Matrix3d BlockTransform { get; set; }
    }
}
