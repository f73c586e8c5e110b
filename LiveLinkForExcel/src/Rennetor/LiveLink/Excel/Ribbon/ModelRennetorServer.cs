/*
 * Ribbon command that opens the external server browser window. The constructor resolves the
 * installation path once through the builder, and `Execute` forwards to `ApplicationsUtil` with
 * fixed arguments.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.ApplicationsLaunching;
using Rennetor.LiveLink.Excel.Core.Util;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public class ModelRennetorServer : ICommand
  {
    public IRennetorPathResolver _RennetorPathResolver { get; set; }
    private ApplicationsUtil _ApplicationsUtil;
    
    public ModelRennetorServer(IRibbonServiceBuilder builder)
    {
      // `Debug.Assert` runs only in debug builds. In a release build a null builder fails on the
      // next line with `NullReferenceException`.
      System.Diagnostics.Debug.Assert(builder != null, "builder is null.");

      _RennetorPathResolver = builder.CreateRennetorPathResolver();
      _ApplicationsUtil = new ApplicationsUtil(_RennetorPathResolver.GetRennetorPath());
    }

    public void Execute()
    {
      _ApplicationsUtil.ConnectToServerBrowserExternWindow(false, true, null);
    }
  }
}
