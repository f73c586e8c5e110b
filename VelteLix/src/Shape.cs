/*
 * Configures a shape by frame, value type, element set, upward and downward flux names, a domain
 * flux matrix with a frame tag, and boundary flux smoothing. Its shape features are created by tag
 * and sfname. Setters share the getter's name and return a Shape.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface to the Shape section. Creates shape elements.
	public interface Shape : SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer, StudyContainer
	{
		 ShapeFeatureList feature();
		 string frame();
		 Shape frame(string frameTag);
		 string valuetype();
		 Shape valuetype(string type);
		 ShapeFeature feature(string tag);
		 string[] fieldVariable();
		 string elementSet();
		 Shape elementSet(string expr);
		 LocalSelection slits();
		 string upFlux();
		 Shape upFlux(string fluxName);
		 string downFlux();
		 Shape downFlux(string fluxName);
		 Shape domainFlux(string[][] domFlux, string frameTag);
		 bool smoothBoundaryFlux();
		 Shape smoothBoundaryFlux(bool smooth);
		 XDLocalSelection selection();
		 ShapeFeature create(string tag, string sfname);
	}
}
