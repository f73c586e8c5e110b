/*
 * Declares the step list, whose create returns a StudyFeature for a tag and a type.
 */
namespace VelteLix
{
    public interface StudyFeatureList : PropFeatureList, IListMove
    {
        new StudyFeature create(string tag, string type);
    }
}
