/*
 * Returns mass entries, and is reached through IModelDataProvider.MassUtils.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IMassUtils
    {
        IEnumerable<IMassElementForExport> GetMasses();
    }
}
