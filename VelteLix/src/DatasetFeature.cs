/*
 * Result feature contract that can be run and exposes createDeformedConfig, which takes two tags.
 * Child lookup and creation are redeclared with DatasetFeature and DatasetFeatureList types.
 */
using System;
namespace VelteLix
{
    public interface DatasetFeature : ResultBaseFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.DatasetFeature methods
        //

        
        DatasetFeatureList feature();
        DatasetFeature feature( System.String  tag);
        void run();
        void createDeformedConfig(System.String  gtag,  System.String  mtag);

        //
        // VelteLix.PropFeature methods
        //

        DatasetFeature create(System.String  tag, System.String  oper);
    };
};
