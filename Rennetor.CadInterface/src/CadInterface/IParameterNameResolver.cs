using System.Linq;

namespace Rennetor.CadInterface
{
    /// <summary>
    /// Resolve _long_parameter_names from CAD.
    /// A long parameter name is constructed by concatenating the CAD-module name and the parameter name delimited by _long_name_delimiter_
    /// </summary>
    public interface IParameterNameResolver
    {
        /// <summary>
        /// Extracts the document name from a long parameter name
        /// </summary>
        /// <param name="longParameterName"></param>
        /// <returns></returns>
        string ExtractDocumentName(string longParameterName);

        /// <summary>
        /// Determines if the parameter name is a long parameter name. This check is does not validate the existance of the CAD module in CADEnvironment.ModuleNames
        /// </summary>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        bool IsLongParameterName(string parameterName);

        /// <summary>
        /// Determines if the long parameter name is a long parameter for the given module name
        /// </summary>
        /// <param name="activeDocName"></param>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        bool IsTopLevelDocumentParameter(string activeDocName, string parameterName);

        /// <summary>
        /// Extracts the parameter name part from a long parameter name
        /// </summary>
        /// <param name="longParameterName"></param>
        /// <returns></returns>
        string ExtractShortParameterName(string longParameterName);
    }
}
