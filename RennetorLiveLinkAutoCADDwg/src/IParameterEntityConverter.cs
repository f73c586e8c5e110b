/*
 * Contract for mapping plain parameter entities to AutoCAD-aware ones and back. Each direction has
 * a single-item overload and a sequence overload, so callers can convert one entity or a whole
 * list.
 */
using System.Collections.Generic;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public interface IParameterEntityConverter
  {
    IEnumerable<IAutocadParameterEntity> ConvertToAcadParameterEntity(IEnumerable<IParameterEntity> entities);

    IAutocadParameterEntity ConvertToAcadParameterEntity(IParameterEntity entity);

    IEnumerable<IParameterEntity> ConvertToParameterEntity(IEnumerable<IAutocadParameterEntity> entities);

    IParameterEntity ConvertToParameterEntity(IAutocadParameterEntity entity);
  }
}
