/*
 * A drawing parameter prepared for exchange, extending IDrawingEntity's handle and synchronization
 * data with paired AutoCAD and Rennetor names, expressions and units, a nominal and a rounded
 * value, and flags for user parameters and transfer selection.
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
