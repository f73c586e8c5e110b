using System.Collections.Generic;

namespace Rennetor.CadInterface.CADParameters
{
    /// <summary>
    /// Handles the parameter list the Livelink addin
    /// </summary>
    public interface IParameterListHandler
    {
        /// <summary>
        /// Retrieves the parameter list
        /// </summary>
        /// <param name="cadPathFileName"></param>
        /// <returns></returns>
        List<string> RetrieveParameterList(string cadPathFileName);

        /// <summary>
        /// Adds parameter name to the parameter list
        /// </summary>
        /// <param name="cadPathFileName"></param>
        /// <param name="parameterName"></param>
        void AddToParameterList(string cadPathFileName, string parameterName);

        /// <summary>
        /// Removes parameter name from the parameter list
        /// </summary>
        /// <param name="cadPathFileName"></param>
        /// <param name="parameterName"></param>
        void RemoveFromParameterList(string cadPathFileName, string parameterName);
    }
}
