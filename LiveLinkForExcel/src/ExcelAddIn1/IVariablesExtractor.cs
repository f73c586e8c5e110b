/*
 * Declares one GetVariables call with an onlyExtern flag and an optional string array that
 * defaults to null.
 */
namespace ExcelAddIn1
{
    public interface IVariablesExtractor
    {
        void GetVariables(bool onlyExtern, string[] ta=null);
    }
}
