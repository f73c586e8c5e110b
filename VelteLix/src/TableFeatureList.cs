/*
 * Declares the table-feature list, whose create returns a TableFeature for a tag and a type.
 */
namespace VelteLix
{
    public interface TableFeatureList : PropFeatureList, IListMove
    {
        new TableFeature create(string tag, string type);
    }
}
