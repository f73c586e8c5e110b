using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    /// <summary>
    /// Encapsulates a parameter of an element
    /// </summary>
    internal class ParameterInfo
    {
        /// <summary>
        /// Constructor: Create a ParameterInfo object with the given values for name, unit and value
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <param name="unit">Unit of the parameter</param>
        /// <param name="value">Value of the parameter</param>
        public ParameterInfo(string name, string unit, string value)
        {
            Value = value;
            Unit = unit;
            Name = name;
            TransferName = name;
        }

        /// <summary>
        /// Constructor: Create a ParameterInfo object with the given values for name, unit, value and transfer name
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <param name="unit">Unit of the parameter</param>
        /// <param name="value">Value of the parameter</param>
        /// <param name="transferName">Name used when transferring the parameter</param>
        public ParameterInfo(string name, string unit, string value, string transferName)
        {
            Value = value;
            Unit = unit;
            Name = name;
            TransferName = transferName;
        }

        /// <summary>
        /// Constructor: Creates a ParameterInfo from a Revit parameter
        /// </summary>
        /// <param name="name">Name of the parameter</param>
        /// <param name="parameter">The Revit parameter the information shall be copied from</param>
        public ParameterInfo(String name, Parameter parameter)
        {
            Value = String.Empty;
            Unit = String.Empty;
            Name = name;
            TransferName = GetTransferName(parameter);

            string[] extractedNumberAndUnit = null;
            // AsValueString gives the formatted value with its unit, e.g. "12.5 m²" splits into
            // "12.5" and "m²". If the string has more than two tokens, only the first is kept as
            // the value and the unit stays empty. A missing, empty or all-blank string yields no
            // tokens, so value and unit stay empty.
            extractedNumberAndUnit = (parameter.AsValueString() ?? String.Empty).Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            Value = extractedNumberAndUnit.FirstOrDefault() ?? String.Empty;
            if (extractedNumberAndUnit.Count() == 2)
            {
                // The middle dot and superscripts become ASCII, e.g. "W/m²·K" becomes "W/m^2*K".
                Unit = extractedNumberAndUnit[1].Replace("·", "*").Replace("²", "^2").Replace("³", "^3");
            }
        }

        /// <summary>
        /// Sets or gets the name of the parameter
        /// </summary>
        public String Name { get; private set; }

        /// <summary>
        /// Sets or gets the unit of the parameter
        /// </summary>
        public String Unit { get; private set; }

        /// <summary>
        /// Sets or gets the value of the parameter
        /// </summary>
        public String Value { get; private set; }

        /// <summary>
        /// Sets or gets the name used when transferring the parameter
        /// </summary>
        public String TransferName { get; set; }

        /// <summary>
        /// Builds the transfer name of a parameter from its definition name and its owning element
        /// </summary>
        /// <param name="parameter">The Revit parameter</param>
        /// <returns>The transfer name</returns>
        public static string GetTransferName(Parameter parameter)
        {
            string transferName = parameter.Definition.Name;
            if (parameter.Element != null && parameter.Element is FamilyInstance)
            {
                // The definition name comes first and the element id is appended, so instances
                // sharing a name stay distinct. For example, "Width" on an instance named "Door"
                // with id 12345 gives "Width>Door[12345]".
                transferName = String.Format("{1}>{0}[{2}]", parameter.Element.Name, parameter.Definition.Name,
                    parameter.Element.Id.IntegerValue);
            }
            else if (parameter.Element != null)
            {
                // For other elements there is no id suffix, e.g. "Area>Level 1". A parameter
                // without an element keeps its definition name alone.
                transferName = String.Format("{1}>{0}", parameter.Element.Name, parameter.Definition.Name);
            }

            return transferName;
        }

        /// <summary>
        /// Together with RemoveEmptyEntries, runs of spaces produce no empty tokens.
        /// </summary>
        private static String[] splitter = new string[] { " " };

    }
}
