/*
 * Wraps a Revit built-in parameter group so interface users can test it without Revit types. The
 * group is fixed at construction, and every group other than identity data answers false.
 */
using Autodesk.Revit.DB;

using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
    public class RevitBuiltInParameterGroup : IBuiltInParameterGroup
    {
        public BuiltInParameterGroup BuiltInParameterGroup
        {
            get;
            private set;
        }

        public RevitBuiltInParameterGroup(BuiltInParameterGroup builtInParameterGroup)
        {
            BuiltInParameterGroup = builtInParameterGroup;
        }

        public bool IsIdentityDataParameter
        {
            get
            {
                return BuiltInParameterGroup == BuiltInParameterGroup.PG_IDENTITY_DATA;
            }
        }
    }
}
