namespace Rennetor.LiveLink.ApplicationsLaunching.Interfaces
{
    /// <summary>
    /// An interface in the command design pattern
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Execute the command
        /// </summary>
        void Execute();
    }
}
