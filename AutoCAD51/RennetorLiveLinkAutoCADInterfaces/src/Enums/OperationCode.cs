namespace Rennetor.LiveLink.AutoCAD.Enums
{
    /// <summary>
    /// Members after OperationError take implicit values in declaration order. Inserting a member
    /// shifts every later number, which changes any stored or compared ReturnCode.
    /// </summary>
    public enum OperationCode
    {
        /// <summary>
        /// Catch all item denoting an error. (General purpose code).
        /// </summary>
        OperationError = 0,

        /// <summary>
        /// AutoCAD raised an exception during the operation.
        /// </summary>
        OperationErrorAutocadException,
        
        /// <summary>
        /// A RENNETOR model did not execute because autocad was in an incorrect state.
        /// </summary>
        OperationErrorAutocadExceptionIncorrectContext,

        /// <summary>
        /// A RENNETOR model failed to find a named instance of a file, e.g. A file path supplied was incorrect.
        /// </summary>
        OperationErrorAutocadObjectNotFound,

        /// <summary>
        /// Failure while writing to an entity's extension dictionary, where synchronization tags
        /// are kept.
        /// </summary>
        OperationErrorFailWritingToExtensionDictionary,
        
        /// <summary>
        /// No information was provided to the requested operation.
        /// </summary>
        OperationErrorFileNoContent,

        /// <summary>
        /// No dwg file found.
        /// </summary>
        OperationErrorFileNotFound,
        
        /// <summary>
        /// A change to the specified model failed to change any of the design parameters.
        /// </summary>
        OperationErrorNoChangesMade,
        
        /// <summary>
        /// A RENNETOR model failed to find a specific instance of a connection,
        /// e.g. the user has not connected RENNETOR to a model.
        /// </summary>
        OperationErrorOperationUndefined,
        
        /// <summary>
        /// A RENNETOR model failed to respond to the task due to a failure of the supporting module instructions or the module failed to load.
        /// </summary>
        OperationErrorUnknown,
           
        /// <summary>
        /// The supplied task returned a successful operation.
        /// </summary>
        OperationSuccess        
    }    
}
