/*
 * Status contract shared by GeomFeature and MeshFeature. It has built, error, problem and warning
 * checks, message and status strings, importData, and string arrays of errors, problems and
 * warnings.
 */
using System;
namespace VelteLix
{
    public interface GeomMeshFeature : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        bool isBuilt();
        bool hasError();
        bool hasProblem();
        bool hasWarning();
        System.String message();
        System.String  status();
        void importData();
    		 string[] errors();
		 string[] problems();
		 string[] warnings();
};
};
