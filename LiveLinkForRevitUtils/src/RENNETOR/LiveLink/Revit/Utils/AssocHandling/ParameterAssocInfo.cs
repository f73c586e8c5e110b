/*
 * Holds one parameter entry with id, name, transfer name, unit and value, built either empty or
 * from XML.
 */
using System.Xml.Linq;

namespace RENNETOR.LiveLink.Revit.Utils.AssocHandling
{
    public class ParameterAssocInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Name in RENNETOR Multiphysics. 
        /// </summary>
        public string TransferName { get; set; }

        public string Unit { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Empty strings rather than null, so comparisons on Id and TransferName work on a fresh
        /// instance.
        /// </summary>
        public ParameterAssocInfo()
        {
            Id = string.Empty;
            Name = string.Empty;
            TransferName = string.Empty;
            Unit = string.Empty;
            Value = string.Empty;
        }

        /// <summary>
        /// All five child elements must exist, or .Value on a null element throws.
        /// </summary>
        public ParameterAssocInfo(XElement element)
        {
            Name = element.Element("Name").Value;
            Id = element.Element("Id").Value;
            TransferName = element.Element("TransferName").Value;
            Unit = element.Element("Unit").Value;
            Value = element.Element("Value").Value;
        }
    }
}
