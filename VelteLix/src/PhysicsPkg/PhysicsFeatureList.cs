/*
 * Declares the feature list and narrows both create overloads so that they return PhysicsFeature.
 */
using System;

namespace VelteLix.PhysicsPkg
{
    public interface PhysicsFeatureList : ModelEntityList<PhysicsFeature>, IListMove
    {
        new PhysicsFeature create(String tag, String feature);

        new PhysicsFeature create(String tag, String feature, int dim);

    }
}
