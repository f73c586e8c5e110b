/*
 * Declares drawing-level operations over an AutoCAD Database: reading associative networks,
 * constraint parameters, units and geometry, tagging entities for synchronization, setting
 * parameter expressions, and opening, saving and closing drawings. Several of these methods return
 * void, while units, geometry names, parameters and the last operation result are exposed as
 * read-only properties. LastOperationUpdate announces changes to LastOperation. MEF exports every
 * implementing type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface IDwgOperations
    {
        IEnumerable<AssocNetwork> GetAssociativeNetwork(Database database);

        void GetConstraintParameters(Database database);

        /// <summary>
        /// Takes a set of constraint parameters and returns the drawing entities that depend on
        /// them in the given database.
        /// </summary>
        IEnumerable<IDrawingEntity> GetDependentDrawingEntities(Database database, IEnumerable<IParameterEntity> constraintParameters);

        /// <summary>
        /// This check works with the tag and untag methods below, and all three act on a single
        /// parameter entity within the given database.
        /// </summary>
        bool IsEntityTaggedForSynchronization(Database database, IParameterEntity entity);

        void TagEntityForSynchronization(Database database, IParameterEntity entity);

        void UnTagEntityForSynchronization(Database database, IParameterEntity entity);

        void GetMeasurementUnits(Database database);

        void SetConstraintParameterExpressions(Database database, IEnumerable<IParameterEntity> constraintParameters);

        void CloseDwg(Document document);

        void OpenFile(string model);

        void CloseAutoCad();

        void SaveDwgDatabase(string fileName);

        bool IsDocumentOpen(string fileName, bool isInTestMode);

        bool ActivateSpecifiedDocument(string fileName, bool isInTestMode);

        IOperationReturn LastOperation { get; }

        string LengthUnit { get; }
        
        string AngularUnit { get; }

        IEnumerable<string> Geometry { get; }

        IEnumerable<IParameterEntity> Parameters { get; }   
        
        void GetGeometry(Database database, string fileName);

        event System.EventHandler LastOperationUpdate;

        void UndoGeometryColouring();
    }
}
