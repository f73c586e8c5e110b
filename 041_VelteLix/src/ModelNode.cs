using Rennetor;
using RallaVik;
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
