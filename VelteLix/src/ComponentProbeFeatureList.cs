/*
 * A ProbeFeatureList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentProbeFeatureList : ProbeFeatureList
	{
	}
}
