namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    /// <summary>
    /// ICoreServiceBuilder.CreateRennetorModelFunction builds this for one given model service.
    /// </summary>
    public interface IRennetorModelFunction
    {
 	  VelteLix.FunctionFeature GetFunctionFeature(string tag);
    }
}
