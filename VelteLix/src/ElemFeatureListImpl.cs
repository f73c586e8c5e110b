/*
 * Creates element features in the engine: both create overloads forward their strings to
 * APIEngine.RunMethod as "create" and cast the reply to ElemFeature.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ElemFeatureListImpl : ModelEntityListImpl<ElemFeature>, ElemFeatureList
    {
        internal ElemFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }
        public VelteLix.ElemFeature create(string tag,string type)
        {
            return (VelteLix.ElemFeature) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,type});
        }
        public VelteLix.ElemFeature create(string type)
        {
            // This overload sends only the type string, after a 0, instead of both tag and type.
            return (VelteLix.ElemFeature) APIEngine.RunMethod(this,"create",new Object[]{0,type});
        }
    }
}
