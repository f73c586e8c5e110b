/*
 * Gives callers drawing work in one place: opening, saving and closing files, querying units and
 * names, reading constraint parameters, setting their expressions, and tracking which parameters
 * the user selected. The file and expression calls return IOperationReturn, whose Success and
 * OperationCode report the outcome. UserSelection maps a string key to a set of chosen parameters.
 * The shared IDataBag is exposed for other parts to read. MEF exports every implementing type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface ITransactionManager
    {
        IDataBag DataBag { get; }
        
        IDictionary<string, IEnumerable<IParameterEntity>> UserSelection { get; }

        IOperationReturn GetOperationResult();
        IOperationReturn CloseFile();
        IOperationReturn OpenFile(string model);
        IOperationReturn CloseProgram();
        IOperationReturn SaveFile(string fileName);
        /// <summary>
        /// The names and values arrays pair up by index, so values[i] is the expression for
        /// names[i], as in the single-name overload below.
        /// </summary>
        IOperationReturn SetConstraintParameterExpressions(string[] names, string[] values);
        IOperationReturn SetConstraintParameterExpression(string name, string expression);
        string GetAngularUnit();
        string GetLengthUnit();
        string GetFileName();
        string GetDocumentName();
        bool IsDocumentOpen(string fileName, bool isInTestMode);
        bool ActivateSpecifiedDocument(string fileName, bool isInTestMode);

        void CreateParameterSelection(IEnumerable<IParameterEntity> parameters);
        IEnumerable<IParameterEntity> GetSelectedParameters(string[] parameterNames);
        void SaveSelectionToExternalModel(bool save);
        IEnumerable<IParameterEntity> GetConstraintParameters();
        void SetDefaultParameterSelection();
        IEnumerable<IParameterEntity> UpdateParameterSelection(IEnumerable<IParameterEntity> parameters);
        IEnumerable<string> GetGeometry(string fileName);        
        void ShowDialog(Window window);
        void OpenDocumentation();

        void UndoGeometryColouring();
    }
}
