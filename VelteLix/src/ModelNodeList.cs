/*
 * Lists ModelNode entries and creates one by tag, optionally with a type string or a bool, or
 * through createExtraDim.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ModelNodeList : ModelEntityList<ModelNode>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<ModelNode>, System.Collections.IEnumerable
	{
		 ModelNode create(string tag);
		 ModelNode create(string tag, string type);
		 ModelNode createExtraDim(string tag);
		 ModelNode create(string arg1, bool arg2);
	}
}
