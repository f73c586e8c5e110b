/*
 * Gathers variables through one void call whose ta argument defaults to null, so callers may omit
 * it.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IVariablesExtractor
    {
        void GetVariables(bool onlyExtern, string[] ta = null);
    }
}
