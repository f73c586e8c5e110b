/*
 * Feature contract that adds a LocalSelection accessor by name to the inherited property feature.
 */
using System;
namespace VelteLix
{
    public interface ExtraDimFeature : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.ExtraDimFeature methods
        //

        LocalSelection selection(System.String  name);
    };
};
