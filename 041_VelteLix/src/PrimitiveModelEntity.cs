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
	/// Base of every entity. getContainer returns the parent as a PrimitiveModelEntity.
	/// </summary>
	public interface PrimitiveModelEntity
	{
		 string getDisplayString();
		 PrimitiveModelEntity getContainer();
	}
}
