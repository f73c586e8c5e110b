/*
 * Export options for synchronization: three read-only members for energy analysis, mapping and
 * mapping output, five settable flags, and a settable list of parameter groups to include.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface ISynchronizationOptions
    {
        bool ExportEnergyAnalys {get;}
        bool ExportMapping { get; }
        string MappingOutput { get; }
        bool ExportMullions { get; set; }
        bool IncludeShadingSurfaces { get; set; }
        bool SimplyCurtainSystems { get; set; }
        bool SynchronizeMaterialSelections { get; set; }
        bool SynchronizeElementTypeSelections { get; set; }
        List<string> ParameterGroupsToInclude { get; set; }
    }
}
