using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;

using ILogger = RENNETOR.LiveLink.Revit.Interfaces.ILogger;

namespace LiveLinkForRevitUtils
{

	/// <summary>
	/// Each value picks one kind of adjacent boundary to query; calls below pair Ceiling with
	/// OST_Ceilings and Columns with OST_StructuralColumns.
	/// </summary>
	public enum SpatialBoundaryType
	{
		Walls, Floors, Ceiling, Roofs, Windows, Columns, CurtainWalls
	}

	#region ViewUtils,  A utility class for 3D view elements.
	public class ViewUtils : ViewUtilsBase, IViewUtils
	{

		#region Properties
		/// <summary>
		/// Shared by all instances and read in every catch block, so it must be assigned before any
		/// call that can fail.
		/// </summary>
		public static ILogger Logger { get; set; }

		#endregion //Properties


		#region GetViewFamilyType

		public static ViewFamilyType GetViewFamilyType(Document document, View view)
		{
			ViewFamilyType viewFamilyType = null;

			ElementId viewTypeId = view.GetTypeId();
			// Returns null for the invalid id (-1) and for ids 0 and 1, not only when the type
			// lookup fails.
			if (viewTypeId.IntegerValue > 1)
			{
				viewFamilyType = document.GetElement(viewTypeId) as ViewFamilyType;
			}
			return viewFamilyType;
		}

		#endregion //GetViewFamilyType


		#region GetView

		/// <summary>
		/// Returns the first view of any type with this exact name, so an existing non-3D view with
		/// that name is returned as is. Creating a view needs an open transaction.
		/// </summary>
		public static View GetView(string viewName, Document document, ViewDetailLevel viewDetailLevel = ViewDetailLevel.Medium)
		{
			// Find the view by name, or make one if there is no view callled 'viewName' yet.
			var viewCollector = from Element v in new FilteredElementCollector(document).OfClass(typeof(View))
								where v is View && v.Name == viewName
								select v as View;

			// If there is no existing view create an export view
			View exportView = viewCollector.FirstOrDefault();

			if (exportView == null)
			{
				try
				{
					// Create a new view named viewName and put it in the current document
					var view3DTypes = from Element e in new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType))
									  where e.Name == "3D View"
									  select e;

					// First() throws when no ViewFamilyType is named exactly "3D View"; the catch
					// logs it and rethrows, so the caller gets the exception.
					ElementId typeId = view3DTypes.First().Id;
					exportView = View3D.CreateIsometric(document, typeId);
					// Up (1,1,1) and forward (1,1,-2) must be perpendicular: 1*1 + 1*1 + 1*(-2) =
					// 0.
					var viewOrientation3D = new ViewOrientation3D(new XYZ(1, -1, -1), new XYZ(1, 1, 1), new XYZ(1, 1, -2)); //the isometric normal computed as a vector pointing from the eye to origin

					View3D view3D = exportView as View3D;
					view3D.SetOrientation(viewOrientation3D);
					view3D.SaveOrientation();
					view3D.DetailLevel = viewDetailLevel;
					// Naming comes last, after the lookup above found no view with this name.
					exportView.Name = viewName;
				}
				catch (Exception e)
				{
					Logger.Log("Exception while creating view: " + viewName);
					Logger.LogException(e);
					throw;
				}
			}
			return exportView;
		}

		#endregion //GetView


		#region GetDefault3DView

		/// <summary>
		/// Returns null when no view is named "{3D}", and also when that view is not a View3D.
		/// </summary>
		public static View3D GetDefault3DView(Document document)
		{
			// Find the default 3D view by name.
			var viewCollector = from Element v in new FilteredElementCollector(document).OfClass(typeof(View))
								where v is View && v.Name == "{3D}"
								select v as View;

			// If there is no default 3D view return null
			View defaultView3D = viewCollector.FirstOrDefault();

			if (defaultView3D == null)
			{
				return null;
			}

			try
			{
				return defaultView3D as View3D;
			}
			catch (Exception e)
			{
				Logger.Log("Exception while retrieving default 3D view: ");
				Logger.LogException(e);
				throw;
			}
		}

		#endregion //GetDefault3DView


		#region GetViews

		/// <summary>
		/// This method returns all the Revit views of the given type.
		/// </summary>
		/// <param name="document"></param>
		/// <param name="viewType"></param>
		/// <returns></returns>
		public static List<View> GetViews(Document document, ViewType viewType)
		{
			// Matches on ViewType only, so view templates of that type are included.
			var elements = (from Element e in new FilteredElementCollector(document).OfClass(typeof(View))
							where e is View && ((View)e).ViewType == viewType
							select e as View);
			return elements.ToList();
		}

		#endregion //GetViews


		#region HideAnnotationsInFamilyDocumentView3D

		/// <summary>
		/// The three steps have separate try blocks so a failure in one is logged and the later
		/// steps still run.
		/// </summary>
		public static void HideAnnotationsInFamilyDocumentView3D(Document familyDocument, View3D view3D)
		{
			//Revit has different default visibility settings for the 'Family Types' and 'Elevations' categories 
			//when using the default template file versus the generic metric template file.

			Category annotationCategory = familyDocument.Settings.Categories.get_Item(BuiltInCategory.OST_DoorTags);

			//hide the {3D} view that comes with the generic metric template
			try
			{
				var collector = new FilteredElementCollector(familyDocument);
				var view3DTypes = from Element e in collector.OfClass(typeof(View3D))
								  where e.Name == "{3D}"
								  select e as View3D;

				// First() throws when the family has no "{3D}" view; that is logged and the method
				// goes on to the passed view.
				View3D defaultView3D = view3DTypes.First() as View3D;

				if (defaultView3D != null)
				{
					// set_Visible is only used on categories that allow visibility control in this
					// view.
					if (annotationCategory.get_AllowsVisibilityControl(defaultView3D))
					{
						annotationCategory.set_Visible(defaultView3D, false);
					}
				}
			}
			catch (Exception e)
			{
				Logger.LogException(e);
			}

			//hide annotations in our set of {3D} exported views
			try
			{
				if ((view3D != null) && annotationCategory.get_AllowsVisibilityControl(view3D))
				{
					annotationCategory.set_Visible(view3D, false);

					view3D.SetVisibility(familyDocument.Settings.Categories.get_Item(BuiltInCategory.OST_DoorTags), false);

				}
			}
			catch (Exception e)
			{
				Logger.LogException(e);
			}

			// additional annotations & categories which may require removal if using the metric generic template or default empty template

			//hide additional categories in our set of {3D} exported views
			try
			{
				// Temporary hiding only, so the view's saved visibility settings stay as they
				// were. A null view3D throws here and is logged.
				view3D.HideCategoryTemporary(familyDocument.Settings.Categories.get_Item(BuiltInCategory.OST_Views).Id);
				view3D.HideCategoryTemporary(familyDocument.Settings.Categories.get_Item(BuiltInCategory.OST_Levels).Id);
				view3D.HideCategoryTemporary(familyDocument.Settings.Categories.get_Item(BuiltInCategory.OST_Cameras).Id);
			}
			catch (Exception e)
			{
				Logger.LogException(e);
			}
		}

		#endregion //HideAnnotationsInFamilyDocumentView3D


		#region CreateViewForSynchronization
		/// <summary>
		/// Handles the visibility settings of the target view. It takes into account the synchronization settings.
		/// </summary>
		/// <param name="view"></param>
		/// <param name="configurationSettings"></param>
		public static View CreateViewForSynchronization(Document document, View view, ConfigurationSettings configurationSettings)
		{
			try
			{
				ConfigurationSettingsElementsCompiler compiler = configurationSettings.CompiledElements as ConfigurationSettingsElementsCompiler;

				// hide all
				foreach (Category category in document.Settings.Categories)
				{
					if (category.get_AllowsVisibilityControl(view))
					{
						category.set_Visible(view, false);
					}
				}

				//unhide Room or Space boundary elements adjacent to boundary room elements and check if annotation category Windows are visible in the synchronization view
				bool boundaryElementsAlreadyVisisble = false;
				if (configurationSettings.SynchronizeRoomBoundingElements && (compiler.SpatialElementsIds.Count > 0))
				{
					HideAllBoundariesNotAdjacent(view, compiler.SpatialElementsBoundaryAdjacency);
					// Tells the element pass to leave other floors and windows visible, so
					// boundaries shown above are not hidden again.
					boundaryElementsAlreadyVisisble = true; //used to not hide all elements of this category
				}

				//hide all other elements
				HideAllOtherElements(view, compiler.NonSimplifiedElements, boundaryElementsAlreadyVisisble);
			}
			catch (Exception e)
			{
				Logger.LogException(e);
			}

			return view;
		}

		/// <summary>
		/// Hides every category, then shows only the mass categories chosen in the settings.
		/// </summary>
		public static View CreateViewForMassSynchronization(Document document, View view, IMassSynchronization massSynchronization)
		{
			try
			{
				// hide all
				foreach (Category category in document.Settings.Categories)
				{
					if (category.get_AllowsVisibilityControl(view))
					{
						category.set_Visible(view, false);
					}
				}

				//unhide only Mass, etc
				UnhideSelectedMassingCategories(document, view, massSynchronization);
			}
			catch (Exception e)
			{
				Logger.LogException(e);
			}

			return view;
		}

		/// <summary>
		/// Mass is shown first, then mass floors are hidden again unless they are synchronized.
		/// </summary>
		private static void UnhideSelectedMassingCategories(Document document, View view, IMassSynchronization massSynchronization)
		{
			Category massCategory = document.Settings.Categories.get_Item(BuiltInCategory.OST_Mass);
			if (massCategory.get_AllowsVisibilityControl(view))
				massCategory.set_Visible(view, true);

			if (!massSynchronization.SynchronizeMassFloors)
			{
				Category massFloorsCategory = document.Settings.Categories.get_Item(BuiltInCategory.OST_MassFloor);
				if (massFloorsCategory.get_AllowsVisibilityControl(view))
					massFloorsCategory.set_Visible(view, false);
			}
		}

		/// <summary>
		/// Uses the default flag false, so for every listed category all unlisted elements are
		/// hidden.
		/// </summary>
		public static View CreateViewForSynchronization(Document document, View view, List<ElementId> elementsToDisplay)
		{
			try
			{
				// hide all
				foreach (Category category in document.Settings.Categories)
				{
					if (category.get_AllowsVisibilityControl(view))
					{
						category.set_Visible(view, false);
					}
				}

				//hide all other elements
				HideAllOtherElements(view, elementsToDisplay);
			}
			catch (Exception e)
			{
				Logger.LogException(e);
			}

			return view;
		}

		/// <summary>
		/// Shows the union of non-simplified, simplified and bounding-box-simplified elements, plus
		/// synchronized masses when mass sync is on.
		/// </summary>
		public static View CreateViewForPreview(Document document, View view, IConfigurationSettings configurationSettings)
		{
			try
			{
				ConfigurationSettingsElementsCompiler compiler = configurationSettings.CompiledElements as ConfigurationSettingsElementsCompiler;

				//hide all
				foreach (Category category in document.Settings.Categories)
				{
					if (category.get_AllowsVisibilityControl(view))
					{
						category.set_Visible(view, false);
					}
				}

				//unhide Room or Space boundary elements adjacent to boundary room elements and check if annotation category Windows are visible in the synchronization view
				if ((compiler.SpatialElementsIds != null) && (compiler.SpatialElementsIds.Count > 0))
				{
					HideAllBoundariesNotAdjacent(view, compiler.SpatialElementsBoundaryAdjacency);
				}

				//create the list with elements to unhide
				List<ElementId> elementsToDisplay = new List<ElementId>();
				elementsToDisplay.AddRange(compiler.NonSimplifiedElements);
				elementsToDisplay.AddRange(compiler.SimplifiedElements);
				elementsToDisplay.AddRange(compiler.BoundingBoxSimplifiedElements);
				if (elementsToDisplay.Count > 0)
				{
					HideAllOtherElements(view, elementsToDisplay);
				}
				//unhide materials synchronized
                if (configurationSettings.MassSynchronization != null && configurationSettings.MassSynchronization.Synchronize && configurationSettings.MassSynchronization.MassElements != null
                    && configurationSettings.MassSynchronization.MassElements.Count() > 0)
				{
					// Mass ids are rebuilt from stored integer values; they are unhidden after the
					// element pass, so it cannot hide them again.
					var toDisplay = configurationSettings.MassSynchronization.MassElements.Select(me => new ElementId(me.ElementId));

					view.UnhideElements(toDisplay.ToList());
					UnhideSelectedMassingCategories(document, view, configurationSettings.MassSynchronization);
				}
			}
			catch (Exception e)
			{
				Logger.LogException(e);
			}

			return view;
		}



		#region HideAllBoundariesNotAdjacent

		/// <summary>
		/// No caller passes includeWindows, so window boundaries are never handled here.
		/// </summary>
		private static void HideAllBoundariesNotAdjacent(View view, ISpatialElementsBoundaryAdjacency spatialElementsBoundaryAdjacencyImplementer, bool includeWindows = false)
		{
			SpatialElementsBoundaryAdjacency spatialElementsBoundaryAdjacency = spatialElementsBoundaryAdjacencyImplementer as SpatialElementsBoundaryAdjacency;

			List<ElementId> boundingWalls = spatialElementsBoundaryAdjacency.GetAllAdjacents(SpatialBoundaryType.Walls).ToList();
			HideAllOtherBoundaryElements(boundingWalls, view, BuiltInCategory.OST_Walls);

			List<ElementId> boundingRoofs = spatialElementsBoundaryAdjacency.GetAllAdjacents(SpatialBoundaryType.Roofs).ToList();
			HideAllOtherBoundaryElements(boundingRoofs, view, BuiltInCategory.OST_Roofs);

			List<ElementId> boundingFloors = spatialElementsBoundaryAdjacency.GetAllAdjacents(SpatialBoundaryType.Floors).ToList();
			HideAllOtherBoundaryElements(boundingFloors, view, BuiltInCategory.OST_Floors);

			List<ElementId> boundingCeilings = spatialElementsBoundaryAdjacency.GetAllAdjacents(SpatialBoundaryType.Ceiling).ToList();
			HideAllOtherBoundaryElements(boundingCeilings, view, BuiltInCategory.OST_Ceilings);

			List<ElementId> boundingColumns = spatialElementsBoundaryAdjacency.GetAllAdjacents(SpatialBoundaryType.Columns).ToList();
			HideAllOtherBoundaryElements(boundingColumns, view, BuiltInCategory.OST_StructuralColumns);

			if (includeWindows)
			{
				List<ElementId> boundingWindows = spatialElementsBoundaryAdjacency.GetAllAdjacents(SpatialBoundaryType.Windows).ToList();
				HideAllOtherBoundaryElements(boundingWindows, view, BuiltInCategory.OST_Windows);
			}
		}

		#endregion //HideAllBoundariesNotAdjacent


		#region HideAllOtherBoundaryElements

		/// <summary>
		/// Hides all other boundary elements of a specific BuiltInCategory that might not pertain to the visibility setup of the export view.
		/// </summary>
		/// <param name="boundaryElementsToShow"></param>
		/// <param name="view"></param>
		/// <param name="builtInCategory"></param>
		private static void HideAllOtherBoundaryElements(List<ElementId> boundaryElementsToShow, View view, BuiltInCategory builtInCategory)
		{
			// An empty list hides the whole category. Otherwise the category is shown, the listed
			// elements are unhidden and every other element of the category in the document is
			// hidden.
			if (boundaryElementsToShow.Count > 0)
			{
				view.Document.Settings.Categories.get_Item(builtInCategory).set_Visible(view, true);
				view.UnhideElements(boundaryElementsToShow);

				FilteredElementCollector collector = new FilteredElementCollector(view.Document).OfCategory(builtInCategory);
				ElementFilter filter = new ExclusionFilter(boundaryElementsToShow);
				ICollection<ElementId> elementIdsToHideInView = collector.WherePasses(filter).ToElementIds();
				view.HideElements(elementIdsToHideInView);

				return;
			}
			view.Document.Settings.Categories.get_Item(builtInCategory).set_Visible(view, false);
		}

		#endregion //HideAllOtherBoundaryElements


		#region HideAllOtherElements

		/// <summary>
		/// Makes all the given elementsToDisplay visible and hides the rest.
		/// </summary>
		/// <param name="view">The given export view</param>
		/// <param name="elementsToDisplay">The list with all the simple geoemtric elements ready to be exported that need to be unhidden in the export view</param>
		/// <param name="boundaryElementsAlreadyVisisble">Used to not hide all elements of an already visible category</param>
		private static void HideAllOtherElements(View view, Dictionary<ElementId, List<ElementId>> elementsToDisplay, bool boundaryElementsAlreadyVisisble)
		{
			//used for never hiding boundary category when user needs to be visible because 
			//hiding all boundaryelements of a category and unhiding the specific ones generates problems in RENNETOR
			List<ElementId> boundaryElementsCategoriesToNotAlwaysHide = new List<ElementId>
			{
				view.Document.Settings.Categories.get_Item(BuiltInCategory.OST_Floors).Id,
				view.Document.Settings.Categories.get_Item(BuiltInCategory.OST_Windows).Id
			};

			// Each list must be non-empty and hold elements of one category, because the category
			// is read from its first element.
			foreach (KeyValuePair<ElementId, List<ElementId>> keyValuePair in elementsToDisplay)
			{
				Category elementCategory = view.Document.GetElement(keyValuePair.Value[0]).Category;
				elementCategory.set_Visible(view, true);
				view.UnhideElements(keyValuePair.Value);

				// Other elements are hidden unless boundaries are already visible and the category
				// is floors or windows. Hiding those would undo the boundary elements shown
				// before.
				if ((boundaryElementsAlreadyVisisble == false) || (boundaryElementsCategoriesToNotAlwaysHide.Contains(elementCategory.Id) == false))
				{
					//Hide all the rest elements of that category, that might not be in the list, but are in the document
					FilteredElementCollector collector = new FilteredElementCollector(view.Document).OfCategoryId(elementCategory.Id);
					ElementFilter filter = new ExclusionFilter(keyValuePair.Value);
					ICollection<ElementId> elementIdsToHideInView = collector.WherePasses(filter).ToElementIds();
					view.HideElements(elementIdsToHideInView);
				}
			}
		}

		/// <summary>
		/// Groups ids by category id in input order, so every list passed on has at least one
		/// element. Each id must resolve to an element with a category, or this throws.
		/// </summary>
		private static void HideAllOtherElements(View view, List<ElementId> elementsToDisplay, bool boundaryElementsAlreadyVisisble = false)
		{
			Dictionary<ElementId, List<ElementId>> elementCategoryNameToElementListMap = new Dictionary<ElementId, List<ElementId>>();

			foreach (ElementId elementIdToDisplay in elementsToDisplay)
			{
				Element element = view.Document.GetElement(elementIdToDisplay);
				Category elementCategory = element.Category;
				ElementId elementCategoryId = elementCategory.Id;
				if (!elementCategoryNameToElementListMap.ContainsKey(elementCategoryId))
				{
					elementCategoryNameToElementListMap.Add(elementCategoryId, new List<ElementId>());
				}
				elementCategoryNameToElementListMap[elementCategoryId].Add(elementIdToDisplay);
			}

			HideAllOtherElements(view, elementCategoryNameToElementListMap, boundaryElementsAlreadyVisisble);
		}

		#endregion //HideAllOtherElements

		#endregion //HideAndUnhideElements


		#region IsPointInside

		/// <summary>
		/// This method return a bool according to whether a given 3D point is inside the bounds of a given bounding box.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="bounds"></param>
		/// <returns></returns>
		public static bool IsPointInside(XYZ point, BoundingBoxXYZ bounds)
		{
			// Bounds are inclusive on all axes. With Min (0,0,0) and Max (10,10,3), point (10,5,3)
			// is inside and (10.1,5,3) is not. A null box contains nothing.
			if (bounds == null)
			{
				return false;
			}

			if ((bounds.Min.X > point.X || bounds.Max.X < point.X))
			{
				return false;
			}

			if ((bounds.Min.Y > point.Y || bounds.Max.Y < point.Y))
			{
				return false;
			}

			if ((bounds.Min.Z > point.Z || bounds.Max.Z < point.Z))
			{
				return false;
			}

			return true;
		}

		#endregion //IsPointInside


		#region GetVisibleElementsInView

		/// <summary>
		/// Returns a Dictionary which maps category ids with a List of visible element ids in the given view
		/// used in UI for syncronization settings
		/// </summary>
		/// <param name="view"></param>
		public static Dictionary<int, List<string>> GetVisibleElementsInView(View view, List<SpatialElement> spatialElements)
		{
			//will contain all categories of the export view
			Document document = view.Document;
			Dictionary<int, List<string>> categoriesToElementIdsMap = new Dictionary<int, List<string>>();
			Dictionary<Room, List<ElementId>> roomsToFamilyInstancesMap = SpatialElementUtils.GetFamilyInstancesContainedInRooms(view.Document, spatialElements.Cast<Room>().ToList());

			//if view is 3D type, we only chose the family instances in the room that are located inside the view Section Box
			if (view.ViewType == ViewType.ThreeD)
			{
				// In 3D views only instances in the section box stay. A point location must be
				// inside, and for a curve location either end point is enough. Elements with other
				// or no location are dropped, and so are rooms left with none.
				Dictionary<Room, List<ElementId>> roomsToFamilyInstancesInSectionBoxMap = new Dictionary<Room, List<ElementId>>();
				View3D view3D = view as View3D;
				if (view3D != null)
				{
					BoundingBoxXYZ sectionBoundingBox = view3D.GetSectionBox();
					Transform sectionBoxInverse = sectionBoundingBox != null ? sectionBoundingBox.Transform.Inverse : Transform.Identity;

					foreach (KeyValuePair<Room, List<ElementId>> roomToFamilyInstances in roomsToFamilyInstancesMap)
					{
						foreach (ElementId elementId in roomToFamilyInstances.Value)
						{
							Element familyInstance = view.Document.GetElement(elementId);
							if (familyInstance != null)
							{
								Location location = familyInstance.Location;
								LocationPoint locationPoint = location as LocationPoint;
								LocationCurve locationCurve = location as LocationCurve;
								if (locationPoint != null)
								{
									if (IsPointInside(sectionBoxInverse.OfPoint(locationPoint.Point), sectionBoundingBox))
									{
										//room to element Id mapping only for element located in the section box of the 3D view
										if (!roomsToFamilyInstancesInSectionBoxMap.ContainsKey(roomToFamilyInstances.Key))
										{
											roomsToFamilyInstancesInSectionBoxMap.Add(roomToFamilyInstances.Key, new List<ElementId>());
										}
										roomsToFamilyInstancesInSectionBoxMap[roomToFamilyInstances.Key].Add(elementId);
									}
								}
								else if (locationCurve != null)
								{
									if (IsPointInside(sectionBoxInverse.OfPoint(locationCurve.Curve.GetEndPoint(0)), sectionBoundingBox)
										|| IsPointInside(sectionBoxInverse.OfPoint(locationCurve.Curve.GetEndPoint(1)), sectionBoundingBox))
									{
										//room to element Id mapping only for element located in the section box of the 3D view
										if (!roomsToFamilyInstancesInSectionBoxMap.ContainsKey(roomToFamilyInstances.Key))
										{
											roomsToFamilyInstancesInSectionBoxMap.Add(roomToFamilyInstances.Key, new List<ElementId>());
										}
										roomsToFamilyInstancesInSectionBoxMap[roomToFamilyInstances.Key].Add(elementId);
									}
								}
							}
						}
					}
					// Replaces the room map, so the loop below only sees instances in the section
					// box.
					roomsToFamilyInstancesMap = roomsToFamilyInstancesInSectionBoxMap;
				}
			}


			//Load visible elements (per category) into the map
			foreach (KeyValuePair<Room, List<ElementId>> roomToFamilyInstances in roomsToFamilyInstancesMap)
			{
				foreach (ElementId elementId in roomToFamilyInstances.Value)
				{
					Element element = document.GetElement(elementId);
					if (element != null)
					{
						string uniqueId = element.UniqueId;
						ElementId categoryId = element.Category.Id;

						int category = categoryId.IntegerValue;
						if (!categoriesToElementIdsMap.ContainsKey(category))
						{
							categoriesToElementIdsMap.Add(categoryId.IntegerValue, new List<string>());
						}

						//make sure it is visible and does not exist already
						bool isVisible = view.GetVisibility(element.Category);
						bool isHidden = element.IsHidden(view);
						bool isAlreadyAdded = categoriesToElementIdsMap[category].Contains(uniqueId);
						if (isVisible && !isHidden && !isAlreadyAdded)
						{
							categoriesToElementIdsMap[category].Add(uniqueId);
						}
					}
				}
			}

			return categoriesToElementIdsMap;
		}

		#endregion //GetVisibleElementsInView


		#region ActivateRevitApplication
		public IntPtr GetRevitWindowHandle()
		{
			// The add-in runs in the host process, so its main window is the host window. This is
			// IntPtr.Zero when the process has no main window.
			return Process.GetCurrentProcess().MainWindowHandle;
		}

		public void ActivateRevitApplication()
		{
			try
			{
				// The handle is looked up only while it is still zero, then reused.
				if (RevitWindowHandle == IntPtr.Zero)
				{
					RevitWindowHandle = GetRevitWindowHandle();
				}
				ActivateApplication(RevitWindowHandle);
			}
			catch (Exception exc)
			{
				// Activation failures are logged, not thrown.
				Logger.LogException(exc);
			} 
		}
		#endregion //ActivateRevitApplication

	}
	#endregion //ViewUtil
}
