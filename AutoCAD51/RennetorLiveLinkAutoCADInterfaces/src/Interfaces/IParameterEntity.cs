/*
 * Describes one constraint parameter as a drawing entity. It pairs the AutoCAD name, expression
 * and unit with their RENNETOR counterparts, and adds the type, nominal value, rounded expression
 * and flags for whether the parameter can be, or is, selected for transfer.
 */
namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IParameterEntity : IDrawingEntity
    {
        string Name { get; set; }
        
        string AutocadExpression { get; set; }
        
        string RennetorExpression { get; set; }
        
        string AutocadUnit { get; set; }
        
        string RennetorUnit { get; set; }
        
        string ParameterType { get; set; }
        
        string RennetorName { get; set; }
   
        string NominalValue { get; set; }

        bool IsSelectedForTransfer { get; set; }
        
        bool IsUserParameter { get; set; }

        bool IsSelectableForTransfer { get; set; }

        string RoundedExpression { get; set; }
    }
}
