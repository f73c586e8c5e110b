/*
 * Classifies property values into three kinds, and PropString comes first, so it is the zero
 * default.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public enum PropTypes
    {
        PropString, // string
        PropInt, // int
        PropIntArray // int[]
    }
}
