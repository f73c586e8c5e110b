/*
 * Lists Physics entries and creates one from a tag and a physIntID string. A geometry tag and
 * default field names, as a string array or a string matrix, can optionally be added.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// <summary>Interface to access the individual physics fields in the model. </summary>
	public interface PhysicsList : ModelEntityList<PhysicsPkg.Physics>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PhysicsPkg.Physics>, System.Collections.IEnumerable, IListMove
	{
		 PhysicsPkg.Physics create(string tag, string physIntID);
		 PhysicsPkg.Physics create(string tag, string physIntID, string geom);
		 PhysicsPkg.Physics create(string tag, string physIntID, string geom, string[] defaultFieldNames);
		 PhysicsPkg.Physics create(string tag, string physIntID, string geom, string[][] defaultFieldNames);
	}
}
