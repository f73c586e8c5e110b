using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
	/// <summary>
	/// Deletes only the inaccurate massing sketch line warning, since the mass is still created;
	/// every other failure is left for Revit to handle.
	/// </summary>
	class SwallowMassLineInaccuracyWarnings : IFailuresPreprocessor
	{
		public Autodesk.Revit.DB.FailureProcessingResult PreprocessFailures(Autodesk.Revit.DB.FailuresAccessor failuresAccessor)
		{
			IList<FailureMessageAccessor> failureList = failuresAccessor.GetFailureMessages();
			FailureDefinitionId id;
			foreach (FailureMessageAccessor fa in failureList)
			{
				// inquire failure identifier from one failure instance
				id = fa.GetFailureDefinitionId();
				// check if this failure is we want to handle
				if (id == BuiltInFailures.InaccurateFailures.InaccurateMassingSketchLine)
				{
					// Mass creation is successful and Revit shows a message about the rounding issue. Delete the failure message
					failuresAccessor.DeleteWarning(fa);
				}
			}
			return FailureProcessingResult.Continue;
		}
	}
}
