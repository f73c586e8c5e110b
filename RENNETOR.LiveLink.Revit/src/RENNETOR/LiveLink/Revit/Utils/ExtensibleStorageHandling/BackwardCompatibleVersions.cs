/*
 * Declares a single internal enumeration with two members, V50 and V51, in the extensible storage
 * handling namespace.
 */
using System.Security;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

using RENNETOR.LiveLink.Revit.Interfaces;
using Utilities = RENNETOR.LiveLink.Revit.VersionHandling.GlobalDefaults;
using RENNETOR.LiveLink.Revit.VersionHandling;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
	/// <summary>
	/// Being internal, this enum is usable only within its own assembly.
	/// </summary>
	internal enum BackwardCompatibleVersions { V50, V51 }

}
