/*
 * Keeps a timestamp of the last model change and keeps the per-document spatial-element cache in
 * SpatialElementUtils.Cache in step with element deletions, additions and modifications. Each
 * change method does nothing when Enabled is false or its id collection is null or empty. If the
 * document has no cache entry, the method only raises CacheRequireReset. Otherwise it updates that
 * entry: deleted ids leave the cached calculations, added spatial elements are queued for
 * recalculation, and modified ones are both dropped and queued. CacheRequireReset stays set until
 * ClearTrackedChanges is called.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

#endregion

namespace LiveLinkForRevitUtils.AssocHandling
{
	public class BIMChangeHandler
	{
		/// <summary>
		/// When false, all three change methods ignore their input, and LastBIMChange is not
		/// updated either.
		/// </summary>
		private bool _Enabled = true;

		public BIMChangeHandler()
		{
			LastBIMChange = System.DateTime.Now;
			// Starts true, so a new handler reports that the cache needs a rebuild until
			// ClearTrackedChanges runs.
			CacheRequireReset = true;
		}

		public System.DateTime LastBIMChange { get; private set; }

		public bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}

		public bool CacheRequireReset { get; set; }

		public void ClearTrackedChanges()
		{
			CacheRequireReset = false;
		}

		/// <summary>
		/// Ids are removed whether or not they belong to spatial elements; an id with no cached
		/// calculation is simply skipped.
		/// </summary>
		public void DeletedElementIds(ICollection<ElementId> deletedElementIds, Document document)
		{
			if (Enabled && null != deletedElementIds && deletedElementIds.Count > 0)
			{
				LastBIMChange = System.DateTime.Now;

				if (!SpatialElementUtils.Cache.ContainsKey(document))
				{
					CacheRequireReset = true;
				}
				else
				{
					// remove deleted elements from cache
					foreach (var id in deletedElementIds)
					{
						if (SpatialElementUtils.Cache[document].SpatialElementsCachedCalculations.ContainsKey(id))
						{
							SpatialElementUtils.Cache[document].SpatialElementsCachedCalculations.Remove(id);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only added ids that resolve to SpatialElement instances are queued. For example, adding
		/// a wall and a room queues just the room, although the wall still updates LastBIMChange.
		/// </summary>
		public void AddedElementIds(ICollection<ElementId> addedElementIds, Document document)
		{
			if (Enabled && null != addedElementIds && addedElementIds.Count > 0)
			{
				LastBIMChange = System.DateTime.Now;

				if (!SpatialElementUtils.Cache.ContainsKey(document))
				{
					CacheRequireReset = true;
				}
				else
				{
					foreach (var spatialElement in
						new FilteredElementCollector(document)
							.OfClass(typeof(SpatialElement))
							.Where(se => addedElementIds.Contains(se.Id))
							.Where(se => addedElementIds.Contains(se.Id))
							.Cast<SpatialElement>())
					{
						SpatialElementUtils.Cache[document].SpatialElementsToRecalculate.Add(spatialElement);
					}
				}
			}
		}

		/// <summary>
		/// Dropping the stale cached result before queuing makes the next recalculation produce a
		/// fresh value rather than reuse the old one.
		/// </summary>
		public void ModifiedElementIds(ICollection<ElementId> modifiedElementIds, Document document)
		{
			if (Enabled && null != modifiedElementIds && modifiedElementIds.Count > 0)
			{
				LastBIMChange = System.DateTime.Now;

				if (!SpatialElementUtils.Cache.ContainsKey(document))
				{
					CacheRequireReset = true;
				}
				else
				{
					foreach (var spatialElement in new FilteredElementCollector(document).OfClass(typeof(SpatialElement)).
						Where(se => modifiedElementIds.Contains(se.Id)).Where(se => modifiedElementIds.Contains(se.Id)).Cast<SpatialElement>())
					{
						if (SpatialElementUtils.Cache[document].SpatialElementsCachedCalculations.ContainsKey(spatialElement.Id))
						{
							SpatialElementUtils.Cache[document].SpatialElementsCachedCalculations.Remove(spatialElement.Id);
						}
						SpatialElementUtils.Cache[document].SpatialElementsToRecalculate.Add(spatialElement);
					}
				}
			}
		}
	}
}
