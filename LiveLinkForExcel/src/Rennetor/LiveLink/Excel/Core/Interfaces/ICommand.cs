/*
 * A single Execute call, with no arguments and no result, is the whole contract.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface ICommand
    {
        void Execute();
    }
}
