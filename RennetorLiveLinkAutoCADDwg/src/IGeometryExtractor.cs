/*
 * Contract for writing entity geometry out and reading it back. ExportBody takes one object with
 * its block nesting level and transform, the other two methods return string sequences, and
 * LastError holds failure text.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public interface IGeometryExtractor
  {
    void ExportBody(Database database, ObjectId objectid, int blockReferenceLevel, Matrix3d transform, String handle, String folder, Dictionary<String, String> blockMaterialName, String blockLayerName);
    IEnumerable<String> ExportGeometry();
    IEnumerable<String> GetGeometry(String assocfilename);
    String LastError { get; }
  }
}
