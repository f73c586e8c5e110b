namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentProbeFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentProbeFeatureListImpl : ProbeFeatureListImpl, ComponentProbeFeatureList
	{
		internal ComponentProbeFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
