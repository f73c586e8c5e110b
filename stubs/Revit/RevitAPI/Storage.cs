// Stand-in for the host's extensible storage: schemas registered by id, entities holding one
// value per field, attached to elements; DataStorage is an element that only holds entities.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public, Vendor, Application }

    public class Schema : IDisposable
    {
        private static readonly Dictionary<Guid, Schema> schemas = new Dictionary<Guid, Schema>();
        internal readonly List<Field> fields = new List<Field>();
        internal Schema(Guid guid, string name) { GUID = guid; SchemaName = name; }
        public Guid GUID { get; }
        public string SchemaName { get; }
        public static Schema Lookup(Guid guid) => schemas.TryGetValue(guid, out var schema) ? schema : null;
        internal static void Register(Schema schema) { schemas[schema.GUID] = schema; }
        public Field GetField(string name) => fields.FirstOrDefault(f => f.FieldName == name);
        public IList<Field> ListFields() => fields;
        public void Dispose() { }
    }

    public class Field
    {
        internal Field(Schema schema, string name, Type valueType) { Schema = schema; FieldName = name; ValueType = valueType; }
        public Schema Schema { get; }
        public string FieldName { get; }
        public Type ValueType { get; }
    }

    public class FieldBuilder
    {
        internal FieldBuilder(string name, Type type) { Name = name; Type = type; }
        internal string Name { get; }
        internal Type Type { get; }
        public string Documentation { get; private set; }
        public FieldBuilder SetDocumentation(string documentation) { Documentation = documentation; return this; }
    }

    public class SchemaBuilder
    {
        private readonly Guid guid;
        private readonly List<FieldBuilder> fieldBuilders = new List<FieldBuilder>();
        private string name;
        public SchemaBuilder(Guid guid) { this.guid = guid; }
        public SchemaBuilder SetSchemaName(string schemaName) { name = schemaName; return this; }
        /// <summary>
        /// This and the next three setters ignore their argument; Revit records the vendor id,
        /// access levels and documentation on the schema and enforces the access levels when
        /// entities are read or written.
        /// </summary>
        public SchemaBuilder SetVendorId(string vendorId) { return this; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel level) { return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) { return this; }
        public SchemaBuilder SetDocumentation(string documentation) { return this; }
        public FieldBuilder AddSimpleField(string fieldName, Type type)
        {
            var builder = new FieldBuilder(fieldName, type);
            fieldBuilders.Add(builder);
            return builder;
        }
        public Schema Finish()
        {
            var schema = new Schema(guid, name);
            schema.fields.AddRange(fieldBuilders.Select(b => new Field(schema, b.Name, b.Type)));
            Schema.Register(schema);
            return schema;
        }
    }

    public class Entity
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Entity(Guid guid) { Schema = Schema.Lookup(guid); }
        public Schema Schema { get; }
        public bool IsValid() => Schema != null;
        public T Get<T>(string fieldName) => values.TryGetValue(fieldName, out var v) ? (T)v : default(T);
        public T Get<T>(Field field) => Get<T>(field.FieldName);
        public void Set<T>(string fieldName, T value)
        {
            // Only the field's presence is checked, not that T matches the field's value type,
            // which Revit also requires.
            if (Schema?.GetField(fieldName) == null) throw new Exceptions.ArgumentException();
            values[fieldName] = value;
        }
        public void Set<T>(Field field, T value) { Set(field.FieldName, value); }
    }

    public class DataStorage : Autodesk.Revit.DB.Element
    {
        public static DataStorage Create(Autodesk.Revit.DB.Document document) => document.Create(new DataStorage());
    }
}
