/*
 * Outcome codes for an operation result held in IOperationReturn.OperationCode: ten error cases
 * and one success value.
 */
namespace Rennetor.LiveLink.AutoCAD.Enums
{
	public enum OperationCode
	{
		OperationError,

		OperationErrorAutocadException,

		OperationErrorAutocadExceptionIncorrectContext,

		OperationErrorAutocadObjectNotFound,

		OperationErrorFailWritingToExtensionDictionary,

		OperationErrorFileNoContent,

		OperationErrorFileNotFound,

		OperationErrorNoChangesMade,

		OperationErrorOperationUndefined,

		OperationErrorUnknown,

		OperationSuccess
	}
}
