/*
 * Test-automation contract: open, close, save-as and exit Revit, with integer results and a
 * settable logger.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces.Test
{
    public interface ITestAutomation
    {
        ILogger Logger { get; set; }
        int OpenFile(string filename);
        int CloseDocument();
        int SaveAs(string fileName);
        void ExitRevit();
    }
}
