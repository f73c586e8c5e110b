/*
 * One parameter described as text: owning element, names, unit, value, formula and id. UnitLabel,
 * ParameterGroupLabel and BuiltInParameterGroup are read-only.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IParameterItem
    {
        string ElementName { get; set; }
        string ElementUniqueId { get; set; }
        IBuiltInParameterGroup BuiltInParameterGroup { get; }
        string Name { get; set; }
        string TransferName { get; set; }
        string Unit { get; set; }
        string UnitLabel { get; }
        string Value { get; set; }
        string Formula { get; set; }
        string Id { get; set; }
        string ParameterGroupLabel { get; }
    }
}
