/*
 * A single read-only flag, reached through IParameterItem.BuiltInParameterGroup.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IBuiltInParameterGroup
    {
        bool IsIdentityDataParameter { get; }
    }
}
