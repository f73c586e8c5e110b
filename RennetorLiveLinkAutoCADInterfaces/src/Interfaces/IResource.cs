/*
 * Looks up resource strings by id; MEF exports each implementer.
 */
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport(typeof(IResource))]
    public interface IResource
    {
        string GetResourceString(string id);
    }
}
