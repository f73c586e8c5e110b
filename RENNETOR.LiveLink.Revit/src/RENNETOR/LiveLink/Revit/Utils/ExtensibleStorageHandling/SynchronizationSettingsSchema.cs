/*
 * Supplies the one-string-field schema used for synchronization settings. The GUID comes from the
 * caller, so each settings version gets its own schema with the same name and field.
 */
#region Using directives
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.Exceptions;
#endregion // Using directives

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
	/// <summary>
	/// Schema with one string field holding the synchronization settings.
	/// </summary>
	class SynchronizationSettingsSchema
	{
		private static readonly string schemaName = "SynchronizationSettingsSchema";
		internal static string fieldName = "data";
		private static readonly String fieldDocumentation = "Synchronization settings";

        public static Schema GetSchema(Guid schemaIdentifier)
		{
			// An already registered schema is reused, which keeps the builder from running twice
			// for the same GUID.
			Schema schema = Schema.Lookup(schemaIdentifier);
			if (schema != null)
			{
				return schema;
			}

			SchemaBuilder sb = new SchemaBuilder(schemaIdentifier);
			sb.SetReadAccessLevel(AccessLevel.Vendor);
			sb.SetWriteAccessLevel(AccessLevel.Vendor);
			sb.SetVendorId(ExtensibleStorageHandler.VendorId);

            FieldBuilder fb = sb.AddSimpleField(fieldName, typeof(string));
			fb.SetDocumentation(fieldDocumentation);
			sb.SetSchemaName(schemaName);
			schema = sb.Finish();
			return schema;
		}
	}
}
