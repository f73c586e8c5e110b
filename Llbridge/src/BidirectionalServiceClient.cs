// The WCF client of the LiveLink bridge's pipe, in the form the service reference generator
// gives it for the IBidirectionalService contract in Llbridge.cs.

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class BidirectionalServiceClient : System.ServiceModel.ClientBase<IBidirectionalService>, IBidirectionalService
{
    public BidirectionalServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
    {
    }

    public int setEquations(int nEquations, string[] names, string[] values)
    {
        return base.Channel.setEquations(nEquations, names, values);
    }

    public string[] exportModel2(string assocFileName)
    {
        return base.Channel.exportModel2(assocFileName);
    }

    public string[] exportModel3(string cadIdsFile, int needAllBodies)
    {
        return base.Channel.exportModel3(cadIdsFile, needAllBodies);
    }

    public string getGeomUnit(int type)
    {
        return base.Channel.getGeomUnit(type);
    }

    public string queryFeatureType(string featStr)
    {
        return base.Channel.queryFeatureType(featStr);
    }

    public string getLastError()
    {
        return base.Channel.getLastError();
    }

    public string getLastErrorDetails()
    {
        return base.Channel.getLastErrorDetails();
    }

    public string getLastWarnings()
    {
        return base.Channel.getLastWarnings();
    }

    public int openModel(string model)
    {
        return base.Channel.openModel(model);
    }

    public int saveModel(string filename)
    {
        return base.Channel.saveModel(filename);
    }

    public int close()
    {
        return base.Channel.close();
    }

    public void quit()
    {
        base.Channel.quit();
    }

    public string[] getParameterInfo(string[] inNames, ref string warning)
    {
        return base.Channel.getParameterInfo(inNames, ref warning);
    }

    public void setAssocFlags(int assocFlags)
    {
        base.Channel.setAssocFlags(assocFlags);
    }

    public void setObjectTypeFilter(int objectTypeFilterFlag)
    {
        base.Channel.setObjectTypeFilter(objectTypeFilterFlag);
    }

    public int selectDocument(int arrayLength, string[] document)
    {
        return base.Channel.selectDocument(arrayLength, document);
    }

    public string getActiveDocument(int oneWindow)
    {
        return base.Channel.getActiveDocument(oneWindow);
    }

    public int setTempDir(string tempDir)
    {
        return base.Channel.setTempDir(tempDir);
    }
}
