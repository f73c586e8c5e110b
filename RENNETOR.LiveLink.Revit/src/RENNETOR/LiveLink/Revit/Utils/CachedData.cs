/*
 * Caches Revit spatial geometry results for the rooms and spaces of one document. ResetCache
 * queues every spatial element and drops earlier results. CacheAllUncachedSpatialElements then
 * works through the queue inside SpatialElementUtils.RunEnsureVolumeComputation, calculating
 * results and storing them by element id. GetCalculation reads them back and returns null for
 * elements that were not cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using LiveLinkForRevitUtils; 
namespace RENNETOR.LiveLink.Revit.Utils
{
    internal class CachedData
    {
        private readonly Document _Document;
        /// <summary>
        /// Created on first use with the shared boundary option, and set to null on reset.
        /// </summary>
        internal SpatialElementGeometryCalculator SpatialElementGeometryCalculator;
        internal List<SpatialElement> SpatialElementsToRecalculate = new List<SpatialElement>();
        internal Dictionary<ElementId, SpatialElementGeometryResults> SpatialElementsCachedCalculations = new Dictionary<ElementId, SpatialElementGeometryResults>();
      
        public CachedData(Document document)
        {
            this._Document = document;
        }

        public void ResetCache()
        {
            SpatialElementsToRecalculate.Clear();
            SpatialElementsToRecalculate.AddRange(SpatialElementUtils.GetSpatialElements(_Document));
            // A new dictionary is assigned instead of clearing the old one, so references held
            // elsewhere keep their entries. The calculator is dropped so a fresh one is created.
            SpatialElementsCachedCalculations = new Dictionary<ElementId, SpatialElementGeometryResults>();
            SpatialElementGeometryCalculator = null;
        }

        public void CacheSpatialElement(SpatialElement spatialElement)
        {
            AreaVolumeSettings areaVolumeSettings = AreaVolumeSettings.GetAreaVolumeSettings(_Document);
            // This is the static Revit check, so it runs even while the calculator field is still
            // null. Elements that fail it, or that are neither a Room nor a Space, are skipped and
            // stay uncached.
            if (!SpatialElementGeometryCalculator.CanCalculateGeometry(spatialElement))
                return;

            if (!(spatialElement is Room || spatialElement is Space))
                return;
            
            if(this.SpatialElementGeometryCalculator == null)
            {
                this.SpatialElementGeometryCalculator = new SpatialElementGeometryCalculator(_Document
                    , SpatialElementUtils.SpatialElementBoundaryOption);
            }
            SpatialElementGeometryResults result  = SpatialElementGeometryCalculator.CalculateSpatialElementGeometry(spatialElement);
            // Calculating the same element again replaces its earlier result.
            SpatialElementsCachedCalculations[spatialElement.Id] = result;

        }

        public void CacheAllUncachedSpatialElements()
        {
            if (SpatialElementsToRecalculate.Any())
            {
                // The queue is cleared inside the delegate after the loop, so it is emptied only
                // when RunEnsureVolumeComputation runs the delegate to its end.
                Action calcAction = delegate
                {
                    foreach (SpatialElement spatialElement in SpatialElementsToRecalculate)
                    {
                        this.CacheSpatialElement(spatialElement);
                    }
                    SpatialElementsToRecalculate.Clear();
                };
                SpatialElementUtils.RunEnsureVolumeComputation(calcAction, _Document);
            }

        }

        public IEnumerable<SpatialElement> UncachedSpatialElements()
        {
            return SpatialElementsToRecalculate.AsEnumerable();
        }


        /// <summary>
        /// Returns null for elements that were skipped or not yet calculated, so callers must check
        /// the result.
        /// </summary>
        public SpatialElementGeometryResults GetCalculation(SpatialElement spatialElement)
        {
            if (!SpatialElementsCachedCalculations.ContainsKey(spatialElement.Id))
                return null;

            return SpatialElementsCachedCalculations[spatialElement.Id];
        }
    }
}
