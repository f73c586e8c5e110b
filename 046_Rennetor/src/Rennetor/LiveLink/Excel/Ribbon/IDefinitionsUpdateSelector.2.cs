namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for the class which handles update parameters
    /// </summary>
    public interface IDefinitionsUpdateSelector : Core.Interfaces.ICommand
    {

    }
}
