namespace MineLia
{
    /// <summary>
    /// Sends the CAD host's geometry requests (selection, geometry transfer, parameters, units) to
    /// the desktop as bridge commands. Booleans travel as "true" or "false".
    /// </summary>
    public class GeomCommunicator
    {
        private IDesktopUtils desktopUtils;

        public GeomCommunicator(IDesktopUtils desktopUtils)
        {
            this.desktopUtils = desktopUtils;
        }

        public void ClearSelection()
        {
            desktopUtils.RunBridgeCommand("ClearSelection", new string[0]);
        }

        public void SetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities,
            bool doSelect, bool clearFirst)
        {
            desktopUtils.RunBridgeCommand("SetSelection",
                "PointEntities", pointEntities,
                "EdgeEntities", edgeEntities,
                "BoundaryEntities", boundaryEntities,
                "DomainEntities", domainEntities,
                "DoSelect", doSelect ? "true" : "false",
                "ClearFirst", clearFirst ? "true" : "false");
        }

        public string SwSetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities)
        {
            return desktopUtils.RunBridgeCommandAndWait("SwSetSelection",
                "PointEntities", pointEntities,
                "EdgeEntities", edgeEntities,
                "BoundaryEntities", boundaryEntities,
                "DomainEntities", domainEntities);
        }

        /// <summary>
        /// Returns the desktop's answer: the path of the converted geometry file.
        /// </summary>
        public string ConvertFinalizedGeometry(bool exportFinalized)
        {
            return desktopUtils.RunBridgeCommandAndWait("ConvertFinalizedGeometry",
                "ExportFinalized", exportFinalized ? "true" : "false");
        }

        public void TransferGeom(bool triggerTransfer, int renderMode)
        {
            desktopUtils.RunBridgeCommand("TransferGeom",
                "TriggerTransfer", triggerTransfer ? "true" : "false",
                "RenderMode", renderMode.ToString());
        }

        public bool RefreshCadParameters()
        {
            return desktopUtils.RunBridgeCommandAndWait("RefreshCadParameters", new string[0]).Equals("true");
        }

        /// <summary>
        /// The desktop answers the unit names separated by commas.
        /// </summary>
        public string[] GetUnitsInRennetor()
        {
            return desktopUtils.RunBridgeCommandAndWait("GetUnitsInRennetor", new string[0]).Split(',');
        }
    }
}
