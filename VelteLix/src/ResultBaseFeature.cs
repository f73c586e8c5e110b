using System;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// Type interface for PostProc elements that contain plot groups. Allows the plot group contents to be shared between multiple plot groups. Example node: the title for the Line Graph plot group.
	public interface ResultBaseFeature : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 /// <summary>
		 /// ResultFeature, ReportFeature and NumericalFeature inherit this and may declare a
		 /// narrower feature().
		 /// </summary>
		 PropFeatureList feature();
	}
}
