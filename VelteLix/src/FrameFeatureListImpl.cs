/*
 * Creates frame features in the engine's list: create sends tag and type as 0-prefixed strings and
 * returns the reply cast to FrameFeature.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class FrameFeatureListImpl : ModelEntityListImpl<FrameFeature>, FrameFeatureList
    {
        internal FrameFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }

        public FrameFeature create(string tag,string type)
        {
            return (FrameFeature) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,type});
        }
    }
}
