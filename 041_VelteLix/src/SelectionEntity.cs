using Rennetor;
using RallaVik;
using RallaVik.Math;
using RallaVik.UI;
using RallaVik.Java;
using RallaVik.Struct.Container;
using RallaVik.Struct.Base;
namespace VelteLix
{
	public interface SelectionEntity : ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 /// <summary>
		 /// Every selection-bearing entity exposes its default LocalSelection here.
		 /// </summary>
		 LocalSelection selection();
	}
}
