/*
 * Central factory for the DWG-side services. It keeps the handle and object id lookup tables
 * passed in and hands the same two instances to every synchronization tagger and parameter
 * converter it creates, so they all resolve entities against one shared set of entries. The other
 * services are created fresh on each call, while the error message resource is the single object
 * given at construction and returned every time.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public class ServiceBuilder : IDwgServiceBuilder
  {
    private readonly IResource _Resource;

    public IDictionary<String, Handle> HandleLookup { get; private set; }

    public IDictionary<String, ObjectId> ObjectIdLookup { get; private set; }

    /// <summary>
    /// Takes concrete Dictionary instances but exposes them as IDictionary; the caller keeps its
    /// own references and can keep filling the tables after construction.
    /// </summary>
    public ServiceBuilder(Dictionary<String, Handle> handlelookup, Dictionary<String, ObjectId> objectidlookup, IResource resource)
    {
      this.HandleLookup = handlelookup;
      this.ObjectIdLookup = objectidlookup;
      this._Resource = resource;
    }

    public ISynchronizationTagger CreateSynchronizationTagger()
    {
      return new SynchronizationTagger(this.HandleLookup, this.ObjectIdLookup);
    }

    public IDwgUnitResolver CreateDwgUnitResolver()
    {
      return new DwgUnitResolver();
    }

    public IMeasurementUnitConverter CreateMeasurementUnitConverter()
    {
      return new MeasurementUnitConverter();
    }

    public IParameterEntityConverter CreateParameterEntityConverter()
    {
      return new ParameterEntityConverter(this.HandleLookup, this.ObjectIdLookup);
    }

    public IResource CreateErrorMessageResource()
    {
      return this._Resource;
    }

    /// <summary>
    /// The database and length string go straight into the new extractor; nothing is cached between
    /// calls.
    /// </summary>
    public IGeometryExtractor CreateGeometryExtractor(Database database, String length)
    {
      return new GeometryExtractor(database, length);
    }

    public IUnitsConverter CreateUnitsConverter()
    {
      return new UnitsConverter();
    }
  }
}
