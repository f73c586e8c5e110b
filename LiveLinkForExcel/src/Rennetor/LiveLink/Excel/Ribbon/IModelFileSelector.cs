/*
 * Turns a filename into a model filename through one string-to-string call.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IModelFileSelector
    {
        string GetModelFilename(string filename);
    }
}
