/*
 * Root of the entity hierarchy: a display string and a container that is itself a
 * PrimitiveModelEntity.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface PrimitiveModelEntity
	{
		 string getDisplayString();
		 PrimitiveModelEntity getContainer();
	}
}
