/*
 * Queries a document for mass and mass zone instances and wraps each mass as an export record
 * holding its ids, with CreateSelection set to false. The instance owns the document passed in:
 * Dispose disposes it, so nothing else should use that document afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.Utils
{
    public class MassUtils : IDisposable, IMassUtils
    {
        private readonly Document document;
        
        public MassUtils(Document document)
        {
            this.document = document;
        }


        /// <summary>
        /// Disposes the document given to the constructor, even though the caller created it.
        /// </summary>
        public void Dispose()
        {
            if(document != null)
            {
                document.Dispose();
            }
        }

        /// <summary>
        /// Queries the document passed as an argument, not the field. Type elements are excluded.
        /// </summary>
        public IList<Element> GetMasses(Autodesk.Revit.DB.Document document)
        {
            FilteredElementCollector massesCollector = new FilteredElementCollector(document);
            massesCollector.OfCategory(BuiltInCategory.OST_Mass);
            massesCollector.WhereElementIsNotElementType();
            return massesCollector.ToElements() as IList<Element>;
        }

        public IList<Element> GetMassZones()
        {
            FilteredElementCollector massZonesCollector = new FilteredElementCollector(document);
            massZonesCollector.OfCategory(BuiltInCategory.OST_MassZone);
            massZonesCollector.WhereElementIsNotElementType();
            return massZonesCollector.ToElements();
        }

        /// <summary>
        /// Returns the elements of Mass category prepared for export
        /// </summary>
        /// <returns>returns an IEnumerable of the masses for export</returns>
        public IEnumerable<IMassElementForExport> GetMasses()
        {
            // The collector runs immediately, but the projection is lazy, so every enumeration
            // creates new export objects from the elements fetched here.
            return GetMasses(document).Select(e => new MassElementForExport() {
                ElementId = e.Id.IntegerValue,
                UniqueId = e.UniqueId,
                CreateSelection = false
            });
        }
    }
}
