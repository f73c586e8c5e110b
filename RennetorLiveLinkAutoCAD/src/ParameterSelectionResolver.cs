namespace Rennetor.LiveLink.AutoCAD
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// This class takes a parameter list (from a dll) and an old (list selected by user)
    /// selection and sets "IsSelectedForTransfer" property in the newer list to the same as
    /// the older list
    /// </summary>
    public class ParameterSelectionResolver : IParameterSelectionResolver
    {
        /// <summary>
        /// Update confirmed selection using the current drawing parameter list
        /// </summary>
        /// <param name="oldList">Confirmed selection</param>
        /// <param name="newList">Drawing parameter list</param>
        /// <returns>Updated selection</returns>
        public IEnumerable<IParameterEntity> RefreshConfirmedSelection(IEnumerable<IParameterEntity> oldList, IEnumerable<IParameterEntity> newList)
        {
            // An empty or missing old selection leaves nothing to carry over, so the new list is
            // returned unchanged (even when it is null).
            if (oldList == null || oldList.Count() == 0)
            {
                return newList;
            }
            else if (newList == null || newList.Count() == 0)
            {
                // With an old selection but no current parameters, the result is null rather than
                // an empty list; callers must handle null.
                return null;
            }

            // Only names matter here, so an entry that was selected before is matched by name in
            // the new list, not by reference.
            List<string> selectedOld = oldList.Where(x => x.IsSelectedForTransfer).Select(x => x.Name).ToList();
            // ToList forces the lazy Select to run; without it no flag would be set. Entries that
            // are no longer selectable stay unselected even if picked before.
            newList.Where(x => selectedOld.Contains(x.Name) && x.IsSelectableForTransfer).Select(z => { z.IsSelectedForTransfer = true; return z; }).ToList();

            return newList;
        }

        /// <summary>
        /// Select additional parameters as defined by the <paramref name="parameterNames"/> argument
        /// </summary>
        /// <param name="parameterSelection">Complete parameter selection</param>
        /// <param name="parameterNames">Additional parameter names</param>
        /// <returns>Updated selection</returns>
        public IEnumerable<IParameterEntity> AddRennetorSpecifiedParameters(IEnumerable<IParameterEntity> parameterSelection, string[] parameterNames)
        {
            if (parameterNames == null || parameterNames.Count() == 0)
            {
                return parameterSelection;
            }

            // GetDuplicateNames returns null for fewer than two names, so the count is only taken
            // when there are at least two.
            if (parameterNames.Count() > 1)
            {
                var dupes = this.GetDuplicateNames(parameterNames);
                System.Diagnostics.Debug.WriteLineIf(dupes.Count() > 0, "duplicate parameters found");
            }

            // warn about unknown parameters
            // Parameter list from RENNETOR is not matched to a parameter in the drawing
            List<string> namesInDrawing = parameterSelection.Select(x => x.Name).ToList();
            // Names the simulation side asks for but the drawing lacks are only reported to the
            // debug output; they are never added to the selection.
            List<string> unknownParameters = parameterNames.ToList().Except(namesInDrawing).ToList();
            System.Diagnostics.Debug.WriteLineIf(unknownParameters.Count() > 0, "unknown parameters found");
            // The result is lazy: flags are set only when the caller enumerates it, and again on
            // each enumeration. It keeps only requested selectable entries plus ones already
            // selected, so unselected entries are dropped. The || binds loosest, so an already
            // selected entry is kept even if not selectable.
            var updatedParameterSelection =
                parameterSelection.Where(x => parameterNames.Contains(x.Name) && x.IsSelectableForTransfer || x.IsSelectedForTransfer)
                .Select(
                    z => { z.IsSelectedForTransfer = true; return z; });
  
            return updatedParameterSelection;
        }

        /// <summary>
        /// Return duplicated <paramref name="names"/>
        /// </summary>
        /// <param name="names">List of names</param>
        /// <returns>List of duplicated names</returns>
        public IEnumerable<string> GetDuplicateNames(string[] names)
        {
            IEnumerable<string> result = null;
            // Null for zero or one name, not an empty sequence.
            if (names == null || names.Count() <= 1)
            {
                return null;
            }

            result = names.ToList().GroupBy(x => x).Where(g => g.Count() > 1).Select(y => y.Key).ToList();
            return result;
        }

        public IEnumerable<IParameterEntity> MergeSelection(string name, IDictionary<string, IEnumerable<IParameterEntity>> confirmedSelection, IEnumerable<IParameterEntity> parameters)
        {
            IEnumerable<IParameterEntity> updatedParameters = null;
            if (confirmedSelection.ContainsKey(name) && confirmedSelection[name] != null && confirmedSelection[name].Count() > 0)
            {
                // ToDictionary throws if two selected entries in the stored selection share a
                // name.
                Dictionary<string, IParameterEntity> previous = confirmedSelection[name].Where(x => x.IsSelectedForTransfer).Select(x => x).ToDictionary(x => x.Name, x => x);
                if (previous != null && previous.Count() > 0)
                {
                    // Previously selected names are flagged in place on the new entries; all other
                    // entries follow unchanged. Names selected before but absent now are dropped.
                    updatedParameters = parameters.Where(x => previous.ContainsKey(x.Name)).Select(x => { x.IsSelectedForTransfer = true; return x; }).Union(parameters.Where(x => !previous.ContainsKey(x.Name)).Select(x => x)).ToList();
                    // Non-user parameters sort before user parameters, each group by name.
                    updatedParameters = updatedParameters.OrderBy(x => x.IsUserParameter).ThenBy(x => x.Name);
                    return updatedParameters;
                }
            }

            // Returned as given, without sorting, when nothing was confirmed or nothing in it was
            // selected.
            return parameters;
        }  
    }
}
