/*
 * Handles a SaveImage element. It reads the type attribute (graphics when absent) and the required
 * filename, then sends the filename to x's desktop, main-axis or feature-view image call, or to
 * the context dialog's image call. For graphics images it also reads size, graphicsonly,
 * zoomextents, insert and modelthumbnail, and records in the XInfo that a thumbnail was saved, so
 * later SaveImage elements in the same run do not save it again.
 */
using System;
using System.Windows;
using System.Xml.Linq;
using MineLia;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// 
    /// <SaveImage filename="SelectSubgeometryCylCoord_startMode1.png" type="desktop" />
    /// <SaveImage filename="DisplaySelectionRectangle_showSelectionRectangle1.png" type="dialog" />
    /// </summary>
    class XMLPlayerSaveImage : XMLPlayerStatement
    {
        /// <summary>
        /// Parsed case-insensitively from the size attribute and passed on as its lowercase name,
        /// e.g. size="Medium" becomes "medium".
        /// </summary>
        public enum DocImageSize
        {
            SMALL,
            MEDIUM,
            LARGE
        };

        private enum Type
        {
            DESKTOP,
            DIALOG,
            GRAPHICS,
            SETTINGS
        }

        private static Type DEFAULT_TYPE = Type.GRAPHICS;

        public override void run(XElement element, XMLPlayerContext context)
        {

            Type type = DEFAULT_TYPE;
            XAttribute attribute = element.Attribute(GetXMLXName("type"));
            if (attribute != null)
            {
                try
                {
                    // Parsing ignores case, so type="dialog" gives DIALOG; Enum.Parse also accepts
                    // a numeric string, and one outside 0-3 yields an undefined value that reaches
                    // the default case below.
                    type = (Type)Enum.Parse(typeof(Type), attribute.Value, true);
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException("Invalid 'SaveImage' instruction: Invalid value of 'type' attribute in XML X-file: '" + attribute + "'; default value: " + DEFAULT_TYPE.ToString().ToLowerInvariant() + ").");
                }
            }
            XAttribute filenameAttribute = element.Attribute(GetXMLXName("filename"));
            // An empty filename is rejected the same way as a missing one.
            if (filenameAttribute == null || filenameAttribute.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'SaveImage' instruction: Required 'filename' attribute missing.");
            }

            string filename = filenameAttribute.Value;

            // modelThumbnail attribute determines whether or not to save model
            // model thumbnail and how to rename the image
            bool saveModelImage = false;
            bool saveOnlyModelImage = false;
            XAttribute modelThumbnailAttribute = element.Attribute(GetXMLXName("modelthumbnail"));
            String saveModelThumbnailArgument = (modelThumbnailAttribute != null ? 
                                                        modelThumbnailAttribute.Value.ToLowerInvariant() : "false");
            // The thumbnail flags stay false unless this is a graphics image and no thumbnail has
            // been saved yet for this XInfo; then "only" sets both flags, "true" sets just
            // saveModelImage, and any other value sets neither.
            if (type == Type.GRAPHICS && !x.XInfo.IsModelThumbnailSaved)
            {
                saveOnlyModelImage = saveModelThumbnailArgument.Equals("only"); 
                saveModelImage = saveOnlyModelImage || saveModelThumbnailArgument.Equals("true"); 
            }

            switch (type)
            {
                case Type.DESKTOP:
                    x.docImage(filenameAttribute.Value);
                    break;
                case Type.DIALOG:
                    // A dialog image needs a dialog in the player context; without one the
                    // instruction fails instead of using another image type.
                    if (context.XDlg == null)
                    {
                        throw new ArgumentException("Invalid 'SaveImage' instruction of type 'dialog': No dialog context.");
                    }
                    context.XDlg.docImage(filenameAttribute.Value);
                    break;
                case Type.GRAPHICS:
                    XAttribute sizeAttribute = element.Attribute(GetXMLXName("size"));
                    DocImageSize size;
                    // size is required for graphics images: a missing attribute makes
                    // sizeAttribute.Value throw, and this catch turns that into the same
                    // ArgumentException as an unknown value.
                    try
                    {
                        size = (DocImageSize)Enum.Parse(typeof(DocImageSize), sizeAttribute.Value, true);
                    }
                    catch (Exception)
                    {
                        throw new ArgumentException("Invalid 'SaveImage' instruction: Invalid value of 'size' attribute in XML X-file: '" + sizeAttribute + "'.");
                    }
                    XAttribute graphicsOnlyAttribute = element.Attribute(GetXMLXName("graphicsonly"));
                    bool graphicsOnly = (graphicsOnlyAttribute != null ? graphicsOnlyAttribute.Value.ToLowerInvariant().Equals("true") : false);
                    XAttribute zoomExtents = element.Attribute(GetXMLXName("zoomextents"));
                    // Zoom defaults to saveModelImage, so modelthumbnail="true" without a
                    // zoomextents attribute zooms to extents.
                    bool zoomFlag = (zoomExtents != null ? zoomExtents.Value.ToLowerInvariant().Equals("true") : saveModelImage);
                    XAttribute insertAttribute = element.Attribute(GetXMLXName("insert"));
                    // insert defaults to true and is forced to false when only the thumbnail is
                    // wanted, e.g. modelthumbnail="only" gives insert false and zoom true.
                    bool insert = !saveOnlyModelImage && (insertAttribute == null || !insertAttribute.Value.ToLowerInvariant().Equals("false"));

                    x.docMainAxisImage(filename, size.ToString().ToLowerInvariant(), graphicsOnly, 
                                       saveModelThumbnailArgument, insert, zoomFlag, saveOnlyModelImage);
                    // The flag is set only after docMainAxisImage returns, so if that call throws,
                    // a later graphics SaveImage element can still save the thumbnail.
                    if (saveModelImage)
                    {
                        x.getXInfo().IsModelThumbnailSaved = true;
                    }
                    break;
                case Type.SETTINGS:
                    x.docFeatureViewImage(filename);
                    break;
                default:
                    throw new Exception("No 'SaveImage' support implemented for image type '" + attribute + "'.");
            }
        }
    }
}
