/*
 * Looks up a resource string by its id; MEF exports every implementing type.
 */
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface IResource
    {
        string GetResourceString(string id);
    }
}
