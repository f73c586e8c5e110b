/*
 * Declares a report node that can be run and holds nested report features created by tag and type.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ReportFeature : ResultBaseFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 ReportFeatureList feature();
		 ReportFeature feature(string tag);
		 void run();
		 ReportFeature create(string tag, string type);
	}
}
