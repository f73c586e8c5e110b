using System.Collections.Generic;
using System.Windows;


using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.VersionHandling;

namespace LiveLinkForRevitUtils
{
	using ElementId2InstanceFacingMap = Dictionary<ElementId, Dictionary<string, double[]>>;
}
