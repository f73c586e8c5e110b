/*
 * Records when the model last changed: each of the three notification methods stamps LastBIMChange
 * with the local clock when it gets a non-null, non-empty id collection, and ignores null or empty
 * ones.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace LiveLinkForRevitUtils.AssocHandling
{
    public class BIMChangeHandler
    {
        /// <summary>
        /// Stays at DateTime.MinValue until the first non-empty collection arrives, and only this
        /// class can set it.
        /// </summary>
        public DateTime LastBIMChange { get; private set; }

        public void ClearTrackedChanges()
        {
        }

        public void DeletedElementIds(ICollection<ElementId> deletedElementIds)
        {
            if (deletedElementIds != null &&
                deletedElementIds.Count > 0)
            {
                LastBIMChange = DateTime.Now;
            }
        }
        public void AddedElementIds(ICollection<ElementId> addedElementIds)
        {
            if (addedElementIds != null &&
                addedElementIds.Count > 0)
            {
                LastBIMChange = DateTime.Now;
            }
        }
        public void ModifiedElementIds(ICollection<ElementId> modifiedElementIds)
        {
            if (modifiedElementIds != null &&
                modifiedElementIds.Count > 0)
            {
                LastBIMChange = DateTime.Now;
            }
        }
    }
}
