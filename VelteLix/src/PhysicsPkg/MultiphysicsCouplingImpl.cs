/*
 * Forwards a coupling's featureInfo queries to APIEngine.RunMethod with this proxy and casts the
 * returned object; the tagged overload sends the tag behind string code 0.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of MultiphysicsCoupling: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class MultiphysicsCouplingImpl : ParameterEntityImpl, MultiphysicsCoupling
	{
		internal MultiphysicsCouplingImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public FeatureInfoList featureInfo() {
			return (FeatureInfoList) APIEngine.RunMethod(this, "featureInfo");
		}
		public FeatureInfo featureInfo(string tag) {
			return (FeatureInfo) APIEngine.RunMethod(this, "featureInfo", 0, tag);
		}
	}
}
