using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using RENNETOR.LiveLink.Revit.VersionHandling;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
}
