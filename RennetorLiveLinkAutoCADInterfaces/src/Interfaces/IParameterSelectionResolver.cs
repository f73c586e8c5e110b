using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// API for resolving parameter selections that are made both from the Rennetor Multiphysics
    /// and the Cad program.
    /// </summary>
    public interface IParameterSelectionResolver
    {
        /// <summary>
        /// Selections can come from either program; parameterNames are the names requested by the
        /// simulation side.
        /// </summary>
        IEnumerable<IParameterEntity> AddRennetorSpecifiedParameters(IEnumerable<IParameterEntity> parameterSelection,
            string[] parameterNames);
        /// <summary>
        /// Returns names that occur more than once in the input.
        /// </summary>
        IEnumerable<string> GetDuplicateNames(string[] names);
        IEnumerable<IParameterEntity> RefreshConfirmedSelection(IEnumerable<IParameterEntity> oldList,
            IEnumerable<IParameterEntity> newList);
        /// <summary>
        /// The confirmed selection dictionary is keyed by name, the same key passed as the first
        /// argument.
        /// </summary>
        IEnumerable<IParameterEntity> MergeSelection(string name,
            IDictionary<string, IEnumerable<IParameterEntity>> confirmedSelection, IEnumerable<IParameterEntity> parameters);
    }
}
