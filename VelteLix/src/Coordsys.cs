/*
 * Feature contract exposing a string array from coord(), the boolean checks isOrthonormal and
 * isLinear, and feature information as a list or by tag. Child creation and lookup are typed as
 * Coordsys and CoordsysList.
 */
using System;
using VelteLix.PhysicsPkg;
namespace VelteLix
{
    public interface Coordsys : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.Coordsys methods
        //

        System.String [] coord();
        bool isOrthonormal();
        bool isLinear();
        FeatureInfoList featureInfo();
        FeatureInfo featureInfo( System.String  tag);
        Coordsys create(string tag, string type);
        CoordsysList feature();
        Coordsys feature(string tag);
    }
}
