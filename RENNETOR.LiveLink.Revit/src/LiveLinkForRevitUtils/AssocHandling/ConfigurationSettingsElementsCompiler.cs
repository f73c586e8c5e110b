/*
 * Gathers the elements and rooms picked for synchronization from one Revit document. AddElements
 * sorts the selected element ids into lists by detail level and records which elements are also
 * marked for creation. AddRooms picks spatial elements by unique id and level and works out their
 * boundary adjacency. The read-only properties then expose these results. Dispose also disposes
 * the Document given to the constructor.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;

#endregion

namespace LiveLinkForRevitUtils.AssocHandling
{
	public class
		ConfigurationSettingsElementsCompiler : IConfigurationSettingsElementsCompiler, IDisposable
	{
		private bool containsElementsForSynchronization;
		private List<string> spatialElementsIds;

		public void Dispose()
		{
			// After Dispose, the caller must not use the Document passed to the constructor.
			if (null != document) document.Dispose();
		}

		private List<ElementId> boundingBoxSimplifiedElements = new List<ElementId>();

		private readonly Document document;
		private List<ElementId> nonSimplifiedElements = new List<ElementId>();

		private List<ElementId> simplifiedElements = new List<ElementId>();

		private List<SpatialElement> spatialElements = new List<SpatialElement>();

		private ISpatialElementsBoundaryAdjacency spatialElementsBoundaryAdjacency;
		private List<string> createElementSelections = new List<string>();

		public ConfigurationSettingsElementsCompiler(Document document)
		{
			this.document = document;
		}		
		public List<string> CreateElementSelections
		{
			get { return createElementSelections; }
			set { createElementSelections = value; }
		}

		/// <summary>
		/// Null until AddRooms or the setter assigns it.
		/// </summary>
		public List<string> SpatialElementsIds
		{
			get { return spatialElementsIds; }
			set { spatialElementsIds = value; }
		}

		/// <summary>
		/// Selected ids are unique-id strings passed to GetElement; ids that do not resolve are
		/// skipped. The createElementSelections parameter shares the field's name, so here the bare
		/// name means the parameter, and matches are added through the CreateElementSelections
		/// property.
		/// </summary>
		public void AddElements(
			List<string> selectedElements,
			List<int> selectedCategories,
			List<Tuple<string, DetailLevel>> SelectedElementDetails,
			List<string> createElementSelections,
			List<int> createCategorySelections)
		{
			// Keyed by the tuple's element id, and ToDictionary throws if the same id appears
			// twice.
			var selectedElementDetails =
				SelectedElementDetails.ToDictionary(tuple => tuple.Item1);
			foreach (var selectedElement in selectedElements)
			{
				var element = document.GetElement(selectedElement);
				if (element == null) continue;
				var category = element.Category;
				var categoryIntId = category.Id.IntegerValue;
				if (selectedCategories.Contains(categoryIntId))
				{
					// Set by any element whose category passes the filter, even one whose detail
					// level adds it to neither list below.
					containsElementsForSynchronization = true;

					// An element with no detail entry defaults to BoundingBox; for example, a
					// selected element without a tuple ends up in boundingBoxSimplifiedElements.
					DetailLevel detailLevel = 
						selectedElementDetails.ContainsKey(selectedElement)
						? selectedElementDetails[selectedElement].Item2
						: DetailLevel.BoundingBox;

					switch (detailLevel)
					{
						case DetailLevel.BoundingBox:
							boundingBoxSimplifiedElements.Add(element.Id);
							break;
						case DetailLevel.Original:
							nonSimplifiedElements.Add(element.Id);
							break;
					}

					// Both its category and its own id must be in the create selections.
					if (createCategorySelections.Contains(categoryIntId) && createElementSelections.Contains(selectedElement))
					{
						CreateElementSelections.Add(element.UniqueId);
					}
				}
			}
		}

		/// <summary>
		/// Each call replaces the rooms, their ids and the adjacency rather than adding to them.
		/// For example, with selectedLevels [311], a room on level 400 is dropped.
		/// </summary>
		public void AddRooms(List<string> selectedRooms, List<int> selectedLevels)
		{
			spatialElements = SpatialElementUtils.GetSpatialElementsByUniqueIds(document, selectedRooms, true)
				.Where(se => selectedLevels.Contains(se.LevelId.IntegerValue)).ToList();
			// Taken after the level filter, so the ids line up with SpatialElements.
			SpatialElementsIds = spatialElements.Select(se => se.UniqueId).ToList();
			spatialElementsBoundaryAdjacency =
				SpatialElementUtils.GetAdjacentBoundaries(document, spatialElements);
		}

		public List<ElementId> NonSimplifiedElements
		{
			get { return nonSimplifiedElements; }
		}

		public List<ElementId> BoundingBoxSimplifiedElements
		{
			get { return boundingBoxSimplifiedElements; }
		}

		public List<ElementId> SimplifiedElements
		{
			get { return simplifiedElements; }
		}

		public  List<SpatialElement> SpatialElements
		{
			get { return spatialElements; }
		}

		/// <summary>
		/// Null until AddRooms has run.
		/// </summary>
		public ISpatialElementsBoundaryAdjacency SpatialElementsBoundaryAdjacency
		{
			get { return spatialElementsBoundaryAdjacency; }
		}

		public bool ContainsElementsForSynchronization
		{
			get { return containsElementsForSynchronization; }
		}

		public IMassSynchronization MassSynchronization { get; set; }
	}
}
