/*
 * Holds one Revit parameter's display data, which the caller fills in through plain settable
 * properties. The parameter group is kept wrapped in RevitBuiltInParameterGroup, so callers reach
 * it through IBuiltInParameterGroup without touching the Revit enum. The group label that ToString
 * and ParameterGroupLabel show is looked up from Revit through LabelUtils on each call.
 */
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
    public class ParameterDisplay : IParameterItem
    {
        public string Name { get; set; }
        public string TransferName { get; set; }
        public string Unit { get; set; }
        public string Value { get; set; }
        public string ElementUniqueId { get; set; }
        public string ElementName { get; set; }

        /// <summary>
        /// These three start as empty strings, unlike the auto-properties above, which stay null
        /// until set.
        /// </summary>
        private string unitLabel = string.Empty;
        private string formula = string.Empty;
        private string id = string.Empty;

        RevitBuiltInParameterGroup builtInParameterGroup;

        public ParameterDisplay(Autodesk.Revit.DB.BuiltInParameterGroup builtInParameterGroup)
        {
            // The wrapper is created once here, and BuiltInParameterGroup returns this same
            // instance on every read.
            this.builtInParameterGroup = new RevitBuiltInParameterGroup(builtInParameterGroup);
        }

        public IBuiltInParameterGroup BuiltInParameterGroup
        {
            get { return builtInParameterGroup; }
        }
       
        public override string ToString()
        {
            // Formats a one-line summary of the parameter; null properties print as empty text.
            return string.Format("Element: {0}({1}), Parameter name: {2}, Value: {3}, Unit:{4}, BuiltInParameterGroup:{5}",
                                   ElementName,
                                   ElementUniqueId,
                                   Name,
                                   Value,
                                   Unit,
                                   Autodesk.Revit.DB.LabelUtils.GetLabelFor(builtInParameterGroup.BuiltInParameterGroup));
        }

        /// <summary>
        /// Get and set the parameter Id, the integer value of the parameter's element id
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string ParameterGroupLabel
        {
            get
            {
                // Computed on every read, not cached.
                return Autodesk.Revit.DB.LabelUtils.GetLabelFor(builtInParameterGroup.BuiltInParameterGroup);
            }
        }

        public string UnitLabel
        {
            get
            {
                return this.unitLabel;
            }
            set
            {
                this.unitLabel = value;
            }
        }

        public string Formula
        {
            get
            {
                return this.formula;
            }
            set
            {
                this.formula = value;
            }
        }
    }

    public class RevitBuiltInParameterGroup : IBuiltInParameterGroup
    {
        /// <summary>
        /// Set only in the constructor, so the wrapped group never changes.
        /// </summary>
        public Autodesk.Revit.DB.BuiltInParameterGroup BuiltInParameterGroup { get; private set; }

        public RevitBuiltInParameterGroup(Autodesk.Revit.DB.BuiltInParameterGroup builtInParameterGroup)
        {
            this.BuiltInParameterGroup = builtInParameterGroup;
        }

        public bool IsIdentityDataParameter
        {
            get
            {
                // True only for the Identity Data group; every other group gives false.
                return this.BuiltInParameterGroup == Autodesk.Revit.DB.BuiltInParameterGroup.PG_IDENTITY_DATA;
            }
        }
    }

}
