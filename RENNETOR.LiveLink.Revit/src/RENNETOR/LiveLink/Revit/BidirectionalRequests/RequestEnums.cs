namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// The bridge operations that run as requests on the host's UI thread.
    /// </summary>
    public enum RequestedOperation
    {
        SetEquations,
        ExportModel,
        GetParameterInformation,
        SetActiveDocument,
        OpenModel,
        SaveModel,
        CloseDocument,
        ExitRevit
    }

    /// <summary>
    /// A request moves from Requested to Waiting (its event raised), Running and Finished.
    /// </summary>
    public enum OperationStatus
    {
        Requested,
        Waiting,
        Running,
        Finished
    }
}
