/*
 * MEF-exported contract over an open CAD session: opening, saving and closing files, reading and
 * writing parameters, holding confirmed parameter selections under string keys, and reporting
 * errors, warnings, theme and read-only state through properties and PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport(typeof(ITransactionManager))]
    public interface ITransactionManager
    {
        /// <summary>
        /// Its type matches the confirmedSelection argument of
        /// IParameterSelectionResolver.MergeSelection.
        /// </summary>
        IDictionary<string, IEnumerable<IParameterEntity>> ConfirmedSelection { get; }

        event PropertyChangedEventHandler PropertyChanged;

        string LastError { get; }
        string LastErrorDetails { get; }
        string LastWarnings { get; }
        bool IsDarkTheme { get; }
        bool IsActiveDocumentReadOnly { get; }

        /// <summary>
        /// Like OpenFile and SaveFile, returns an int code, while CloseProgram returns nothing.
        /// </summary>
        int CloseFile();
        int OpenFile(string model);        
        void CloseProgram();
        int SaveFile(string fileName);
        void SetParameters(string[] names, string[] values);
        string GetAngularUnit();
        string GetLengthUnit();
        string GetFileName();
        string GetDocumentName();
        /// <summary>
        /// Same signature as in IDwgOperations, as are ActivateSpecifiedDocument, GetGeometry,
        /// SendMessage, GetFileName and GetDocumentName.
        /// </summary>
        bool IsDocumentOpen(string fileName, bool isInTestMode);
        bool ActivateSpecifiedDocument(string fileName, bool isInTestMode);

        void CreateParameterSelection(IEnumerable<IParameterEntity> parameters);
        IEnumerable<IParameterEntity> GetSelectedParameters(string[] parameterNames);        
        void SaveSelectionToExternalModel(bool save);
        IEnumerable<IParameterEntity> GetParameters();

        IEnumerable<IParameterEntity> MergeConfirmedSelection(IEnumerable<IParameterEntity> parameters);

        IEnumerable<string> GetGeometry(string fileName);
        void SendMessage(string message);
    }
}
