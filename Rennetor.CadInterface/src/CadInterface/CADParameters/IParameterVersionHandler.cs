namespace Rennetor.CadInterface.CADParameters
{
    /// <summary>
    /// Provides methods to handle the version of the LiveLink addin
    /// </summary>
    public interface IParameterVersionHandler
    {

        /// <summary>
        /// Takes an object, not an IParameterListHandler, because handlers come from other add-in
        /// assemblies and are only called by reflection.
        /// </summary>
        void SetActiveParameterListHandler(object activeParameterListHandler);

        object GetParameterListHandler();
    }
}
