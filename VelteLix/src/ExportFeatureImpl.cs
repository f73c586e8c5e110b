/*
 * Works with one export feature in the engine. Sub-features are reached through feature(), either
 * as the whole ExportFeatureList or one by tag. run and showFrame ignore whatever the engine
 * returns.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExportFeatureImpl : ResultBaseFeatureImpl, ExportFeature
    {
        internal ExportFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }

        public VelteLix.ExportFeatureList feature()
        {
            return (VelteLix.ExportFeatureList) APIEngine.RunMethod(this,"feature",new Object[]{});
        }
        public VelteLix.ExportFeature feature(string tag)
        {
            return (VelteLix.ExportFeature) APIEngine.RunMethod(this,"feature",new Object[]{0,tag});
        }
        public void run()
        {
            APIEngine.RunMethod(this,"run",new Object[]{});
        }
        public VelteLix.ExportFeature create(string tag,string oper)
        {
            // create sits on the feature itself, sending tag and operation name and returning an
            // ExportFeature.
            return (VelteLix.ExportFeature) APIEngine.RunMethod(this,"create",new Object[]{0,tag,0,oper});
        }
        public void showFrame()
        {
            APIEngine.RunMethod(this,"showFrame",new Object[]{});
        }
    }
}
