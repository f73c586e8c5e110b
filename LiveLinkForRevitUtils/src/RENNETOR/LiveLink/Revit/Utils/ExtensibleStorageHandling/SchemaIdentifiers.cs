/*
 * Maps each older version to its fixed schema Guid and gives the current schema Guid.
 */
using System;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
    public class SchemaIdentifiers
    {
        /// <summary>
        /// Each listed version has its own Guid; any other value, such as an integer cast to the
        /// enum, throws with the value in the message.
        /// </summary>
        public Guid GetSchemaIdentifier(BackwardCompatibleVersions backwardCompatibleVersion)
        { 
            switch (backwardCompatibleVersion)
                {
                case BackwardCompatibleVersions.V50:
                return new Guid("{87764091-16B3-49D4-95B7-DC32EF970631}"); //Guid used for version 5.0
                case BackwardCompatibleVersions.V51:
                return new Guid("{17F96E77-4C56-4272-9AF8-B62F33F14958}"); //Guid used for version 5.1
                case BackwardCompatibleVersions.v52:
                return new Guid("{679B6417-00AA-4B43-A2E1-C345B7173D19}"); //Guid used for version 5.2
                    default:
                throw new Exception(string.Format("Schema for version {0} is missing.", backwardCompatibleVersion));
            }
        }

        /// <summary>
        /// Builds a new Guid on each call, but always with the same value.
        /// </summary>
        public Guid GetSchemaIdentifier()
        {
            var schemaIdentifier = new Guid("{A9CA1E75-B862-4477-9649-0786DFFD35F0}");
            return schemaIdentifier;
        }
    }
}
