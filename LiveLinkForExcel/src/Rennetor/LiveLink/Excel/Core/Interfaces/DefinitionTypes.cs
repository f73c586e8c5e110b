/*
 * Fixed values 0 to 4 name kinds of definition, one of them covering variables and functions
 * together.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public enum DefinitionTypes
    {
        Variables = 0,
        Functions = 1,
        AnyVariablesOrFunctions = 2,
        Parameters = 3, 
        Undefined = 4
    

    }
}
