/*
 * Declares a SelectionFeature subtype with no members of its own.
 */
namespace VelteLix
{
	public interface SavePointSelection : SelectionFeature
	{
	}
}

