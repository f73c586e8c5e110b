/*
 * Stores four object-type filter flags for points, curves, surfaces and solids, taken from the
 * constructor, together with a MaterialSelectionUtil created at the same time. All of these fields
 * are public, so callers read the flags and call the util directly. Disposal runs an empty
 * ReleaseResources and leaves the util undisposed.
 */
using System;
using System.Windows.Forms;
using msclr;

namespace CsMaterialSelection
{
    public class MaterialSelectionHandling : IDisposable
    {
        /// <summary>
        /// Constructor
        /// Created instance of the MaterialSelectionUtil
        /// </summary>
        /// 
        public MaterialSelectionHandling(bool objectTypeFilterPoints, bool objectTypeFilterCurves, bool objectTypeFilterSurfaces, bool objectTypefilterSolids)
        {
            this.m_ObjectTypeFilterPoints = objectTypeFilterPoints;
            this.m_ObjectTypeFilterCurves = objectTypeFilterCurves;
            this.m_ObjectTypeFilterSurfaces = objectTypeFilterSurfaces;
            this.m_ObjectTypeFilterSolids = objectTypefilterSolids;
            this.m_MaterialSelectionUtil = new MaterialSelectionUtil();
        }

        public bool m_ObjectTypeFilterPoints;
        public bool m_ObjectTypeFilterCurves;
        public bool m_ObjectTypeFilterSurfaces;
        public bool m_ObjectTypeFilterSolids;

        /// <summary>
        /// Variabel to hold the material selection util
        /// </summary>
        public MaterialSelectionUtil m_MaterialSelectionUtil;

        private void ReleaseResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Calling Dispose more than once causes no harm here, because ReleaseResources does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
