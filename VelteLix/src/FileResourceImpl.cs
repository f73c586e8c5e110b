/*
 * Reads and writes the two string properties of a file resource, resource and archive. The getters
 * return the engine's string. The setters discard the engine's reply and return nothing, so they
 * cannot be chained.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class FileResourceImpl : ModelEntityImpl, FileResource
    {
        internal FileResourceImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public string resource()
        {
            return (string) APIEngine.RunMethod(this,"resource",new Object[]{});
        }
        public void resource(string name)
        {
            APIEngine.RunMethod(this,"resource",new Object[]{0,name});
        }
        public string archive()
        {
            return (string) APIEngine.RunMethod(this,"archive",new Object[]{});
        }
        public void archive(string name)
        {
            APIEngine.RunMethod(this,"archive",new Object[]{0,name});
        }
    }
}
