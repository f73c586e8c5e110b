/*
 * Factory contract for the DWG-side services. It also exposes two lookup tables that map string
 * keys to AutoCAD handles and object ids, so that services built from it can resolve entities
 * against the drawing.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public interface IDwgServiceBuilder
  {
    IDictionary<String, Handle> HandleLookup { get; }
    IDictionary<String, ObjectId> ObjectIdLookup { get; }

    IDwgUnitResolver CreateDwgUnitResolver();

    IResource CreateErrorMessageResource();

    IMeasurementUnitConverter CreateMeasurementUnitConverter();

    IParameterEntityConverter CreateParameterEntityConverter();

    ISynchronizationTagger CreateSynchronizationTagger();

    IGeometryExtractor CreateGeometryExtractor(Database database, String length);
    IUnitsConverter CreateUnitsConverter();
  }
}
