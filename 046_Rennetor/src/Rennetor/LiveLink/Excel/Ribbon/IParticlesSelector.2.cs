namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for the class which handles selection of particle data sets to import. 
    /// </summary>
    public interface IParticlesSelector : Core.Interfaces.ICommand
    {
    }
}
