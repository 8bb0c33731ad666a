// Stand-in for AutoCAD's .NET API, namespace Autodesk.AutoCAD.DatabaseServices: a plain in-memory
// drawing. A database holds objects by handle: the block table (model space first), the layer table,
// the registered application table, and entities with XData. Transactions commit or roll back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    public enum FileOpenMode
    {
        OpenForReadAndReadShare = 1
    }

    public enum Poly3dType
    {
        SimplePoly = 0
    }

    public enum DxfCode
    {
        ExtendedDataAsciiString = 1000,
        ExtendedDataRegAppName = 1001
    }

    public struct ObjectId
    {
        internal ObjectId(Database database, long handle)
        {
            Database = database;
            Handle = handle;
        }

        public Database Database { get; }
        internal long Handle { get; }

        public static ObjectId Null
        {
            get { return new ObjectId(); }
        }

        public bool IsNull
        {
            get { return Database == null; }
        }
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }
        public object Value { get; }
    }

    public sealed class ResultBuffer
    {
        internal readonly TypedValue[] Values;

        public ResultBuffer(params TypedValue[] values)
        {
            Values = values;
        }

        public TypedValue[] AsArray()
        {
            return (TypedValue[])Values.Clone();
        }
    }

    public sealed class ObjectIdCollection : IEnumerable<ObjectId>
    {
        private readonly List<ObjectId> _ids;

        internal ObjectIdCollection(IEnumerable<ObjectId> ids)
        {
            _ids = ids.ToList();
        }

        public int Count
        {
            get { return _ids.Count; }
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return _ids.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class HostApplicationServices
    {
        /// <summary>
        /// The database of the active document.
        /// </summary>
        public static Database WorkingDatabase
        {
            get { return Application.DocumentManager.MdiActiveDocument.Database; }
        }
    }

    public sealed class Database : IDisposable
    {
        internal Dictionary<long, DBObject> Objects = new Dictionary<long, DBObject>();
        private long _nextHandle;

        /// <summary>
        /// Always starts with the tables a drawing needs: a block table whose first record is model
        /// space, a layer table with layer 0 and a registered application table with ACAD.
        /// </summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            BuildDefaults();
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; private set; }

        /// <summary>
        /// The stand-in keeps no dimension styles, so this is the null id.
        /// </summary>
        public ObjectId Dimstyle
        {
            get { return ObjectId.Null; }
        }
        public ObjectId LayerTableId { get; private set; }
        public ObjectId RegAppTableId { get; private set; }
        internal ObjectId ModelSpaceId { get; private set; }

        internal BlockTableRecord ModelSpace
        {
            get { return (BlockTableRecord)Get(ModelSpaceId); }
        }

        private void BuildDefaults()
        {
            Objects.Clear();
            _nextHandle = 1;
            BlockTableId = Add(new BlockTable());
            LayerTableId = Add(new LayerTable());
            RegAppTableId = Add(new RegAppTable());
            ModelSpaceId = ((BlockTable)Get(BlockTableId)).Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            ((LayerTable)Get(LayerTableId)).Add(new LayerTableRecord { Name = "0", Color = Color.FromIndex(7) });
            ((RegAppTable)Get(RegAppTableId)).Add(new RegAppTableRecord { Name = "ACAD" });
        }

        /// <summary>
        /// Reads a drawing in the stand-in's own text format (see DrawingFile); the mode, code page
        /// flag and password do not apply to it.
        /// </summary>
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
        {
            BuildDefaults();
            DrawingFile.Read(this, fileName);
        }

        /// <summary>
        /// Gives the object the next handle, or the one it asks for when that is free.
        /// </summary>
        internal ObjectId Add(DBObject obj, long handle = 0)
        {
            if (handle <= 0 || Objects.ContainsKey(handle))
                handle = _nextHandle;
            _nextHandle = Math.Max(_nextHandle, handle + 1);
            obj.Database = this;
            obj.Handle = handle;
            Objects.Add(handle, obj);
            return obj.ObjectId;
        }

        internal DBObject Get(ObjectId id)
        {
            DBObject obj;
            if (id.Database != this || !Objects.TryGetValue(id.Handle, out obj))
                throw new Runtime.Exception(ErrorStatus.NullObjectId);
            return obj;
        }

        internal bool IsRegisteredApplication(string name)
        {
            return ((RegAppTable)Get(RegAppTableId)).Has(name);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Objects are opened through the newest transaction that is still open.
    /// </summary>
    public class TransactionManager
    {
        private readonly Database _database;
        internal readonly Stack<Transaction> Open = new Stack<Transaction>();

        internal TransactionManager(Database database)
        {
            _database = database;
        }

        public Transaction StartTransaction()
        {
            var transaction = new Transaction(this, _database);
            Open.Push(transaction);
            return transaction;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            if (Open.Count == 0)
                throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);
            return _database.Get(id);
        }
    }

    /// <summary>
    /// Takes a copy of every object when it starts. Abort, or Dispose without Commit, puts the
    /// copies back and drops objects added since; after Commit or Abort, Dispose does nothing.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly TransactionManager _manager;
        private readonly Database _database;
        private readonly Dictionary<long, DBObject> _saved;
        private bool _ended;

        internal Transaction(TransactionManager manager, Database database)
        {
            _manager = manager;
            _database = database;
            _saved = database.Objects.ToDictionary(pair => pair.Key, pair => pair.Value.Copy());
        }

        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return _manager.GetObject(id, mode);
        }

        /// <summary>
        /// A record is part of the database once its table has added it, so there is nothing
        /// more to do.
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
        }

        public void Commit()
        {
            End();
        }

        public void Abort()
        {
            if (_ended)
                return;
            foreach (var handle in _database.Objects.Keys.Where(handle => !_saved.ContainsKey(handle)).ToList())
                _database.Objects.Remove(handle);
            foreach (var pair in _saved)
            {
                DBObject live;
                if (_database.Objects.TryGetValue(pair.Key, out live))
                    live.CopyFrom(pair.Value);
                else
                    _database.Objects.Add(pair.Key, pair.Value);
            }
            End();
        }

        private void End()
        {
            if (_ended)
                return;
            _ended = true;
            while (_manager.Open.Count > 0 && _manager.Open.Pop() != this)
            {
            }
        }

        public void Dispose()
        {
            Abort();
        }
    }

    public abstract class DBObject : IDisposable
    {
        internal Database Database;
        internal long Handle;
        private ResultBuffer _xData;

        internal ObjectId ObjectId
        {
            get { return new ObjectId(Database, Handle); }
        }

        /// <summary>
        /// Every application name in the XData must be registered in the drawing.
        /// </summary>
        public ResultBuffer XData
        {
            get { return _xData; }
            set
            {
                if (value != null && Database != null)
                    foreach (var typedValue in value.Values)
                        if (typedValue.TypeCode == (int)DxfCode.ExtendedDataRegAppName && !Database.IsRegisteredApplication((string)typedValue.Value))
                            throw new Runtime.Exception(ErrorStatus.RegisteredApplicationIdNotFound);
                _xData = value;
            }
        }

        /// <summary>
        /// The object stays in its database and keeps its changes.
        /// </summary>
        public void Dispose()
        {
        }

        internal DBObject Copy()
        {
            var copy = (DBObject)MemberwiseClone();
            copy.CopyFrom(this);
            return copy;
        }

        /// <summary>
        /// Copies every field, giving lists and dictionaries new instances so the two objects do not
        /// share them.
        /// </summary>
        internal void CopyFrom(DBObject source)
        {
            for (var type = source.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(source);
                    if (value != null && field.FieldType.IsGenericType && value is ICollection)
                        value = Activator.CreateInstance(field.FieldType, value);
                    field.SetValue(this, value);
                }
        }
    }

    public abstract class Entity : DBObject
    {
        private string _layer = "0";

        /// <summary>
        /// The DXF entity name that selection filters match with code 0.
        /// </summary>
        internal abstract string DxfName { get; }

        public string Layer
        {
            get { return _layer; }
            set
            {
                var database = Database ?? HostApplicationServices.WorkingDatabase;
                if (!((LayerTable)database.Get(database.LayerTableId)).Has(value))
                    throw new Runtime.Exception(ErrorStatus.KeyNotFound);
                _layer = value;
            }
        }

        /// <summary>
        /// 256 is ByLayer.
        /// </summary>
        public int ColorIndex { get; set; } = 256;

        internal void SetLayerUnchecked(string layer)
        {
            _layer = layer;
        }
    }

    public class Polyline3d : Entity
    {
        internal List<Point3d> Vertices = new List<Point3d>();

        internal Polyline3d()
        {
        }

        public Polyline3d(Poly3dType polyType, Point3dCollection vertices, bool closed)
        {
            Vertices.AddRange(vertices);
            Closed = closed;
        }

        internal override string DxfName
        {
            get { return "POLYLINE"; }
        }

        public bool Closed { get; set; }

        /// <summary>
        /// The sum of the segment lengths, the closing segment included when the polyline is closed.
        /// </summary>
        public double Length
        {
            get
            {
                double length = 0;
                for (int i = 1; i < Vertices.Count; i++)
                    length += Vertices[i - 1].DistanceTo(Vertices[i]);
                if (Closed && Vertices.Count > 2)
                    length += Vertices[Vertices.Count - 1].DistanceTo(Vertices[0]);
                return length;
            }
        }
    }

    public abstract class Dimension : Entity
    {
        internal override string DxfName
        {
            get { return "DIMENSION"; }
        }

        /// <summary>
        /// The normal of the dimension's plane.
        /// </summary>
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;

        public abstract double Measurement { get; }
    }

    /// <summary>
    /// A linear dimension: the two measured points, a point on the dimension line and the angle of
    /// the dimension line in radians, from the X axis of the dimension's plane.
    /// </summary>
    public class RotatedDimension : Dimension
    {
        internal RotatedDimension()
        {
        }

        public RotatedDimension(double rotation, Point3d xLine1Point, Point3d xLine2Point, Point3d dimensionLinePoint, string dimensionText, ObjectId dimensionStyle)
        {
            Rotation = rotation;
            XLine1Point = xLine1Point;
            XLine2Point = xLine2Point;
            DimLinePoint = dimensionLinePoint;
        }

        public Point3d XLine1Point { get; set; }
        public Point3d XLine2Point { get; set; }
        public Point3d DimLinePoint { get; set; }
        public double Rotation { get; set; }

        /// <summary>
        /// The distance of the two points along the dimension line.
        /// </summary>
        public override double Measurement
        {
            get
            {
                var plane = new Plane(new Point3d(), Normal);
                var along = Math.Cos(Rotation) * plane.XAxis + Math.Sin(Rotation) * plane.YAxis;
                return Math.Abs((XLine2Point - XLine1Point).DotProduct(along));
            }
        }
    }

    public class BlockReference : Entity
    {
        /// <summary>
        /// The block's definition.
        /// </summary>
        public ObjectId BlockTableRecord { get; internal set; }

        internal override string DxfName
        {
            get { return "INSERT"; }
        }

        public Point3d Position { get; internal set; }

        /// <summary>
        /// The angle of the block's X axis in the world XY plane, in radians.
        /// </summary>
        public double Rotation { get; internal set; }

        public Scale3d ScaleFactors { get; internal set; } = new Scale3d(1, 1, 1);
    }

    public class AttributeDefinition : Entity
    {
        public string Tag { get; internal set; }

        internal override string DxfName
        {
            get { return "ATTDEF"; }
        }

        public string TextString { get; internal set; }
    }

    /// <summary>
    /// Records keep the order they were added in; names compare without case.
    /// </summary>
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        internal List<ObjectId> Records = new List<ObjectId>();

        private IEnumerable<SymbolTableRecord> Items
        {
            get { return Records.Select(id => (SymbolTableRecord)Database.Get(id)); }
        }

        public bool Has(string name)
        {
            return Items.Any(record => string.Equals(record.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public ObjectId this[string name]
        {
            get
            {
                var found = Items.FirstOrDefault(record => string.Equals(record.Name, name, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                    throw new Runtime.Exception(ErrorStatus.KeyNotFound);
                return found.ObjectId;
            }
        }

        /// <summary>
        /// Adding alone makes the record part of the database.
        /// </summary>
        public ObjectId Add(SymbolTableRecord record)
        {
            var id = Database.Add(record);
            Records.Add(id);
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public sealed class BlockTable : SymbolTable
    {
    }

    public sealed class LayerTable : SymbolTable
    {
    }

    public sealed class RegAppTable : SymbolTable
    {
    }

    public sealed class RegAppTableRecord : SymbolTableRecord
    {
    }

    /// <summary>
    /// Enumerates the ids of its entities in the order they were appended.
    /// </summary>
    public sealed class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        internal List<ObjectId> Entities = new List<ObjectId>();

        public ObjectId AppendEntity(Entity entity)
        {
            return AppendEntity(entity, 0);
        }

        internal ObjectId AppendEntity(Entity entity, long handle)
        {
            var id = Database.Add(entity, handle);
            Entities.Add(id);
            return id;
        }

        /// <summary>
        /// The references to this block from model space and from other block definitions.
        /// </summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            var id = ObjectId;
            return new ObjectIdCollection(Database.Objects.Values.OfType<BlockReference>()
                .Where(reference => reference.BlockTableRecord.Equals(id))
                .Select(reference => reference.ObjectId));
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class LayerTableRecord : SymbolTableRecord
    {
        public bool IsFrozen { get; set; }
        public bool IsOff { get; set; }
        public bool ViewportVisibilityDefault { get; set; }
        public bool IsLocked { get; set; }
        public Color Color { get; set; } = Color.FromIndex(7);
    }
}
