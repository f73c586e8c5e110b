/*
 * Frame contract exposing a geometry tag, coordinate names, an sorder integer and sshape features;
 * coord is set whole or at one position. The checks isGeometryFrame, isMaterialFrame, isMeshFrame
 * and isSpatialFrame sit beside accessors that return the matching Frame, and identifier,
 * varNameSuffix and inPlaneCoord are read-only strings.
 */
using System;
namespace VelteLix
{
    public interface Frame : ModelEntity, PrimitiveModelEntity
    {
        FrameFeature sshape( string tag);
        FrameFeatureList sshape();
        Frame geom( System.String  gtag);
        System.String  geom();
        System.String [] coord();
        Frame coord( System.String [] coordlist);
        Frame coord( int pos, System.String  coord);
        bool isGeometryFrame();
        int sorder();
        Frame sorder( int  order);
        Frame geometryFrame();
        System.String  identifier();
        System.String  varNameSuffix();
        bool isMaterialFrame();
        bool isMeshFrame();
        Frame materialFrame();
        Frame meshFrame();
        bool isSpatialFrame();
        Frame spatialFrame();
        System.String [] inPlaneCoord();
    };
};
