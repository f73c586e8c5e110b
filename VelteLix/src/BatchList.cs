/*
 * Contract for a batch container keyed by string tags, with create, get, remove, tags, size and
 * clear, plus a BatchFeatureList view through feature().
 */
namespace VelteLix
{
    public interface BatchList : ModelEntity, PrimitiveModelEntity
    {

        BatchFeature create(string tag, string type);
        void remove(string tag);
        BatchFeatureList feature();
        string[] tags();
        int size();
        BatchFeature get(string tag);
    		 void clear();
};
};
