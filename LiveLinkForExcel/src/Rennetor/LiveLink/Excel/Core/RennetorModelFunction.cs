using Rennetor.LiveLink.Excel.Core.Interfaces;
using VelteLix;

namespace Rennetor.LiveLink.Excel.Core
{
  public class RennetorModelFunction : IRennetorModelFunction
  {
    private IRennetorModelService _RennetorModelService;

    public RennetorModelFunction(IRennetorModelService rennetorModelService)
    {
      _RennetorModelService = rennetorModelService;
    }

    /// <summary>
    /// Resolves a function tag, where a dotted tag addresses a feature inside a function node.
    /// </summary>
    public FunctionFeature GetFunctionFeature(string tag)
    {
      FunctionFeature func;

      if (tag.Contains("."))
      {
        // Nested function name item
        // e.g. "Data.fitting1", where Data is the function section name, fitting1 is the specific name
        int pos = tag.IndexOf('.');
        func = _RennetorModelService.Model.func(tag.Substring(0, pos)).feature(tag.Substring(pos + 1));
      }
      else
      {
        // Default case
        func = _RennetorModelService.Model.func(tag);
      }

      return func;
    }
  }
}
