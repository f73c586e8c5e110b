using Rennetor;
using RallaVik;
using RallaVik.Math;
using RallaVik.UI;
using RallaVik.Java;
using RallaVik.Struct.Container;
using RallaVik.Struct.Base;
namespace VelteLix
{
	/// <summary>
	/// The setters return ModelNode, matching the pattern in Model.baseSystem.
	/// </summary>
	public interface ModelNode : ModelEntity, PrimitiveModelEntity
	{
		 UnitSystem baseSystem();
		 ModelNode baseSystem(string name);
		 string sorder();
		 ModelNode sorder(string sorder);
		 bool defineLocalCoord();
		 ModelNode defineLocalCoord(bool define);
	}
}
