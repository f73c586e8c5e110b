/*
 * Adds selection lookup by name to an ExtraDim feature, returning the engine's reply cast to
 * LocalSelection.
 */
using VelteLix.Engine;
using System;

namespace VelteLix
{
    public class ExtraDimFeatureImpl : PropFeatureImpl, ExtraDimFeature
    {
        internal ExtraDimFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        { }

        public LocalSelection selection(string name)
        {
            return (LocalSelection) APIEngine.RunMethod(this,"selection",new Object[]{0,name});
        }
    }
}
