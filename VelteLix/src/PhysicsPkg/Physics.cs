/*
 * Declares a physics entity that reports its geometry as a string. It exposes property, feature,
 * field and feature-info collections, each as a whole list or as one item looked up by string.
 */
using System;

namespace VelteLix.PhysicsPkg
{
    public interface Physics : SelectionEntity, StudyContainer
    {
        String geom();

        PhysicsPropList prop();

        PhysicsFeatureList feature();

        PhysicsFeature feature(String tag);

        PhysicsField field(String field);

        PhysicsProp prop(String propname);

        PhysicsFieldList field();

        String getType();

        Diagram diagram();

        FeatureInfoList featureInfo();

        FeatureInfo featureInfo(String tag);

        /// <summary>
        /// Declared with new, so calls through this interface return a PhysicsFeature. The second
        /// overload adds an integer dimension.
        /// </summary>
        new PhysicsFeature create(String tag, String feature);

        new PhysicsFeature create(String tag, String feature, int dim);
    }
}
