/*
 * Declares a nested physics feature that holds child features of its own type, feature info and a
 * local selection. It creates children by tag and type, optionally with a dimension.
 */
using System;

namespace VelteLix.PhysicsPkg
{
    public interface PhysicsFeature : ParameterEntity, SelectionEntity, StudyContainer
    {
        PhysicsFeatureList feature();

        PhysicsFeature feature(String tag);

        String getType();

        FeatureInfoList featureInfo();

        FeatureInfo featureInfo(String tag);

        XDLocalSelection selection();

        new PhysicsFeature create(String tag, String feature);

        new PhysicsFeature create(String tag, String feature, int dim);
    		 void discardData();
		 void importData();
    }
}
