/*
 * Declares the study collection, whose create takes only a tag and returns a Study.
 */
namespace VelteLix
{
    public interface StudyList : GenericModelEntityList<Study>
    {
        new Study create(string tag);

    }
}
