/*
 * Handles a SaveModelThumbnail element by calling saveModelImage on x, reading neither the element
 * nor the context.
 */
using System.Xml.Linq;


namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// 
    /// <SaveModelThumbnail />
    /// </summary>
    class XMLPlayerSaveModelThumbnail : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            x.saveModelImage();
        }
    }
}
