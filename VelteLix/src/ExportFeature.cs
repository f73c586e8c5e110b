/*
 * Runnable export feature contract. run and showFrame return nothing, while child lookup and
 * create are typed as ExportFeature and ExportFeatureList.
 */
using System;
namespace VelteLix
{
    public interface ExportFeature : ResultBaseFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.ExportFeature methods
        //
        
        ExportFeatureList feature();
        ExportFeature feature( System.String  tag);
        void run();

        //
        // VelteLix.PropFeature methods
        //

        ExportFeature create(System.String  tag, System.String  oper);

        void showFrame();
    };
};
