/*
 * Contract for checking, adding and removing a synchronization mark on a drawing object. Each
 * method returns a Boolean result for the given database and parameter entity.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public interface ISynchronizationTagger
  {
    Boolean IsEntityTaggedForSynchronization(Database database, IParameterEntity entity);

    Boolean TagEntityForSynchronization(Database database, IParameterEntity entity);

    Boolean UnTagEntityForSynchronization(Database database, IParameterEntity entity);
  }
}
