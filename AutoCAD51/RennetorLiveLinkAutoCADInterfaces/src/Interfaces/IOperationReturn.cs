using Rennetor.LiveLink.AutoCAD.Enums;
using System;
using System.IO;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Default return type for bridge operations. This interface provides access to the
    /// status codes, description, exceptions, and warnings / error information.
    /// </summary>
    public interface IOperationReturn
    {
        /// <summary>
        /// ErrorDescription, LastError and LastWarning are separate fields, so one result can carry
        /// both an error and a warning.
        /// </summary>
        string ErrorDescription { get; set; }
        Exception Exception { get; set; }
        bool IsLiveLinkInternalOperation { get; set; }
        int ItemsUpdated { get; set; }
        string LastError { get; set; }
        string LastWarning { get; set; }
        string Operation { get; set; }
        OperationCode OperationCode { get; set; }
        /// <summary>
        /// Read-only. Worked out by the implementation, most likely from OperationCode.
        /// </summary>
        int ReturnCode { get; }
        string ReturnDescription { get; set; }
        /// <summary>
        /// Read-only, so callers test this instead of comparing codes themselves.
        /// </summary>
        bool Success { get; }
        /// <summary>
        /// The overload without a writer picks its own target. The other two write one part each
        /// into a writer the caller supplies.
        /// </summary>
        void WriteToFile();
        void WriteHeaderToFile(StreamWriter streamWriter);
        void WriteDetailToFile(StreamWriter streamWriter);
    }
}
