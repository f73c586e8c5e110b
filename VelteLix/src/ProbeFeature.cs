/*
 * Declares a probe feature that nests child probes created by tag and oper, generates results for
 * a named solution, and exposes feature info.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ProbeFeature : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 ProbeFeatureList feature();
		 ProbeFeature feature(string tag);
		 void genResult(string solution);
		 LocalSelection selection(string name);
		 ProbeFeature create(string tag, string oper);
		 PhysicsPkg.FeatureInfoList featureInfo();
		 PhysicsPkg.FeatureInfo featureInfo(string tag);
	}
}
