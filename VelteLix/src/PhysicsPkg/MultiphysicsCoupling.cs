/*
 * Declares a coupling entity that exposes its feature-info list and one entry by tag.
 */
using System;

namespace VelteLix.PhysicsPkg
{
    public interface MultiphysicsCoupling : ParameterEntity, SelectionEntity, StudyContainer
    {
        FeatureInfoList featureInfo();

        FeatureInfo featureInfo(String tag);
    }
}
