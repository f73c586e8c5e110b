/*
 * A GeomObjectSelectionFeature subtype that declares no further members.
 */
namespace VelteLix
{
	public interface CumulativeSelection : GeomObjectSelectionFeature
	{
	}
}

