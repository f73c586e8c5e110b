/*
 * A mass entry holds an element id, a unique id and a selection flag. The mass settings add three
 * flags over a list of such entries, which ConfigurationSettings copies and writes under Masses.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IMassElementForExport
    {
        int ElementId { get; set; }
        bool CreateSelection { get; set; }
        string UniqueId { get; set; }
    }

    public interface IMassSynchronization
    {
        IList<IMassElementForExport> MassElements { get; set; }
        bool Synchronize { get; set; }
        bool SynchronizeMassFloors { get; set; }
        bool CreateSelections { get; set; }
    }
    
}
