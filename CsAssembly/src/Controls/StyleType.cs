/*
 * Names three kinds of style: tag, content and symbol.
 */
namespace IxteTia.Controls
{
    internal enum StyleType
    {
        Tag,

        Content,

        Symbol
    }
}
