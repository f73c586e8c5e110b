/*
 * Holds resource and archive names, each with a string getter and a void setter.
 */
namespace VelteLix
{
    public interface FileResource : ModelEntity, PrimitiveModelEntity
    {
        string resource();
        void resource( string name);
        string archive();
        void archive( string name);
    }
}
