/*
 * Target of AddStoredDataCommand: configurations keyed by their Id, parameter entries, and an
 * optional callback run on each newly added configuration.
 */
using System;
using System.Collections.Generic;
using RENNETOR.LiveLink.Revit.Utils.AssocHandling;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
    public class CurrentAssoc
    {
        public IDictionary<string, LiveLinkForRevitUtils.AssocHandling.Configuration> Configurations { get; set; }

        public IList<ParameterAssocInfo> Parameters { get; set; }

        public Action<LiveLinkForRevitUtils.AssocHandling.Configuration> AddSpatialElementsBoundaryAdjacencyForSelectedRooms { get; set; }
    }
}
