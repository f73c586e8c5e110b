/*
 * Lists the three value kinds an entry can hold. default(PropTypes) is PropString.
 */
namespace ExcelAddIn1
{
    public enum PropTypes
    {
        PropString,
        PropInt,
        PropIntArray
    }
}
