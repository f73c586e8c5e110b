/*
 * Holds shared data: units, geometry strings, parameter lists and the last operation result, with
 * an event for signalling updates.
 */
using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
	public interface IDataBag
	{
		event System.EventHandler LastOperationUpdate;

		string AngularUnit { get; set; }

		List<string> Geometry { get; set; }

		IOperationReturn LastOperation { get; set; }

		string LengthUnit { get; set; }

		List<IParameterEntity> Parameters { get; set; }

		List<IParameterEntity> UpdateParameters { get; set; }
	}
}
