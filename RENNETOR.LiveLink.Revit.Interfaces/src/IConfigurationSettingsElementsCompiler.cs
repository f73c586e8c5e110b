/*
 * Collects what ConfigurationSettings.CompileElementsForSynchronization hands over: rooms with
 * levels, elements with their categories, detail levels and selection targets, plus the mass
 * settings.
 */
using System;
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IConfigurationSettingsElementsCompiler
    {
        bool ContainsElementsForSynchronization { get; }
        ISpatialElementsBoundaryAdjacency SpatialElementsBoundaryAdjacency { get; }
        List<string> SpatialElementsIds { get; set; }
        void AddRooms(List<string> selectedRooms, List<int> selectedLevels);

        /// <summary>
        /// Argument order matches the call in ConfigurationSettings: elements, categories, details,
        /// then element and category selection targets.
        /// </summary>
        void AddElements(List<string> SelectedElements, List<int> SelectedCategories, List<Tuple<string, DetailLevel>> SelectedElementDetails,  List<string> createElementSelections, List<int> createCategorySelections);

        IMassSynchronization MassSynchronization { get; set; }
    }
}
