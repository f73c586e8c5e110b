/*
 * Contract for setting angular units on parameter entities in both directions, returning the
 * processed sequence.
 */
using System.Collections.Generic;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public interface IUnitsConverter
  {
    IEnumerable<T> SetAcadAngularUnit<T>(IEnumerable<T> parameters) where T : IAutocadParameterEntity;

    IEnumerable<T> SetRennetorAngularUnit<T>(IEnumerable<T> parameters) where T : IAutocadParameterEntity;
  }
}
