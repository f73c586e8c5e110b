/*
 * Geometry feature contract that combines build status from GeomMeshFeature with object names,
 * named GeomObjectSelection access, problem features, a detail group selection and editing by
 * vertex and edge index.
 */
using System;

namespace VelteLix
{
    public interface GeomFeature : GeomMeshFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.GeomFeature methods
        //

        GeomObjectGroupSelection detail();
        GeomFeature find();
        GeomSequence geom();
        System.String [] objectNames();
        GeomProblemFeatureList problem();
        GeomProblemFeature problem(System.String  fTag);
        GeomObjectSelection selection(System.String  name);
        System.String [] outputSelection();
        /// <summary>
        /// vertexNew and edgeNew return an int; the delete, snap and disconnect methods take an int
        /// vertex or edge and return void, and disconnection comes as separate start and end calls
        /// on an edge.
        /// </summary>
        int  vertexNew();
        void vertexDelete(int   vertex);
        void vertexSnap(int   vertex);
        void startVertexDisconnect(int   edge);
        void endVertexDisconnect(int   edge);
        int   edgeNew();
        void edgeDelete(int   edge);
        void importToTable();
        void updateCadParamTable( bool  addParameters,  bool  overwriteValues);
        /// <summary>
        /// importData is also declared on GeomMeshFeature with the same signature and return type,
        /// so one public implementation satisfies both.
        /// </summary>
        void importData();
    		 /// <summary>
    		 /// create and feature repeat the list-level contract here, typed as GeomFeature and
    		 /// GeomFeatureList.
    		 /// </summary>
    		 GeomFeature create(string featureTag, string featureType);
		 GeomFeatureList feature();
		 GeomFeature feature(string tag);
};
};
