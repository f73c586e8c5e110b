/*
 * Pairs a parameter entity with the AutoCAD Handle and ObjectId that it was resolved to in the
 * drawing.
 */
using Autodesk.AutoCAD.DatabaseServices;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public interface IAutocadParameterEntity : IParameterEntity, IDrawingEntity
  {
    Handle AcadHandle { get; set; }
    ObjectId AcadObjectId { get; set; }
  }
}
