/*
 * Handles a CadClose element by calling cadClose on x; neither the element nor the context is
 * read.
 */
using System.Xml.Linq;


namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// 
    /// <CadClose />
    /// </summary>

    class XMLPlayerCadClose : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            x.cadClose();
        }

    }
}
