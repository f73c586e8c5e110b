/*
 * Builds AutoCAD-aware parameter entities from plain ones by copying every shared property, then
 * resolving the string handle and object id through two lookup tables supplied at construction.
 * The tables are held by reference, so entries their owner adds later are seen by later
 * conversions. The reverse direction does no copying: an AutoCAD entity already is a parameter
 * entity and is returned as it is. The list overloads apply the single-item conversion to each
 * element in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public class ParameterEntityConverter : IParameterEntityConverter
  {
    /// <summary>
    /// Keyed by the string form of a drawing entity's handle; a key with no entry leaves the
    /// result's AcadHandle at its default value.
    /// </summary>
    private readonly IDictionary<String, Handle> _HandleLookup;

    /// <summary>
    /// Keyed by the string form of a drawing entity's object id; a key with no entry leaves
    /// AcadObjectId at ObjectId's default.
    /// </summary>
    private readonly IDictionary<String, ObjectId> _ObjectIdLookup;

    public ParameterEntityConverter(IDictionary<String, Handle> handlelookup, IDictionary<String, ObjectId> objectidlookup)
    {
      this._HandleLookup = handlelookup;
      this._ObjectIdLookup = objectidlookup;
    }

    /// <summary>
    /// Returns null, not an empty list, for a null input; otherwise the output has one item per
    /// input, in the same order.
    /// </summary>
    public IEnumerable<IAutocadParameterEntity> ConvertToAcadParameterEntity(IEnumerable<IParameterEntity> entities)
    {
      if (entities == null)
      {
        return null;
      }

      List<IAutocadParameterEntity> result = new List<IAutocadParameterEntity>();
      entities.ToList().ForEach(x => result.Add(this.ConvertToAcadParameterEntity(x)));
      return result;
    }

    /// <summary>
    /// Builds a new object on each call, so changes to the result do not flow back into the input
    /// entity.
    /// </summary>
    public IAutocadParameterEntity ConvertToAcadParameterEntity(IParameterEntity entity)
    {
      // The cast requires every incoming parameter entity to also implement IDrawingEntity; one
      // that does not throws InvalidCastException here.
      IDrawingEntity drawingentity = (IDrawingEntity)entity;

      IAutocadParameterEntity result = new AutocadParameterEntity()
      {
        AutocadExpression = entity.AutocadExpression,
        AutocadUnit = entity.AutocadUnit,
        RennetorExpression = entity.RennetorExpression,
        RennetorName = entity.RennetorName,
        RennetorUnit = entity.RennetorUnit,
        Handle = drawingentity.Handle,
        HasExtensionDictionary = drawingentity.HasExtensionDictionary,
        HasSynchronizationTag = drawingentity.HasSynchronizationTag,
        IsSelectableForTransfer = entity.IsSelectableForTransfer,
        IsSelectedForTransfer = entity.IsSelectedForTransfer,
        IsUserParameter = entity.IsUserParameter,
        Name = entity.Name,
        NominalValue = entity.NominalValue,
        ObjectID = drawingentity.ObjectID,
        ParameterType = entity.ParameterType,
        RoundedExpression = entity.RoundedExpression,
        SynchronizationVersion = drawingentity.SynchronizationVersion
      };

      // Both lookups are skipped for null or empty keys, since a Dictionary throws on a null key.
      // An unmatched key just leaves the AutoCAD field unset instead of failing.
      if (!String.IsNullOrEmpty(drawingentity.Handle) && this._HandleLookup.ContainsKey(drawingentity.Handle))
      {
        result.AcadHandle = this._HandleLookup[drawingentity.Handle];
      }

      if (!String.IsNullOrEmpty(drawingentity.ObjectID) && this._ObjectIdLookup.ContainsKey(drawingentity.ObjectID))
      {
        result.AcadObjectId = this._ObjectIdLookup[drawingentity.ObjectID];
      }

      return result;
    }

    /// <summary>
    /// Mirrors the forward list overload: null gives null, and each element is passed through
    /// unchanged in order.
    /// </summary>
    public IEnumerable<IParameterEntity> ConvertToParameterEntity(IEnumerable<IAutocadParameterEntity> entities)
    {
      if (entities == null)
      {
        return null;
      }

      List<IParameterEntity> result = new List<IParameterEntity>();
      entities.ToList().ForEach(x => result.Add(this.ConvertToParameterEntity(x)));
      return result;
    }

    /// <summary>
    /// Upcast only: the same object is returned, so changes made through either reference affect
    /// both.
    /// </summary>
    public IParameterEntity ConvertToParameterEntity(IAutocadParameterEntity entity)
    {
      IParameterEntity result = entity;
      return result;
    }
  }
}
