/*
 * Per-element association data with ids, name, solid count and two flags, written with ToXml;
 * UpdateOldLabels takes an XDocument.
 */
using System.Xml.Linq;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IElementAssocInfo
    {
        string UniqueId { get; set; }
        int NumberOfSolids { get; set; }
        string InstanceID { get; }
        string Name { get; set; }
        bool IsSymbolGeoemtetry { get; set; }
        bool IsSimplified { get; set; }
        void UpdateOldLabels(XDocument xmlAssocInformation);
        string ToString();
        XElement ToXml();
    }
}
