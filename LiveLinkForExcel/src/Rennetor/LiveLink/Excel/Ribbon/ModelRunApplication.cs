/*
 * Ribbon command that starts an application through ApplicationsUtil. It passes the installation
 * path returned by a path resolver, created once from the builder, and null as the second
 * argument.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching;
using Rennetor.LiveLink.Excel.Core.Interfaces;
#pragma warning disable 1591

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ModelRunApplication : ICommand
    {
        private IRennetorPathResolver _RennetorPathResolver;

        public ModelRunApplication(IRibbonServiceBuilder builder, ILiveLinkRibbon ribbon,
                                   IExcelAddinGlobals globals, IExcelAddinSettings settings)
        {
            // Debug.Assert is compiled only into debug builds. In other builds a null builder
            // reaches the next line unchecked.
            Debug.Assert(builder != null, "builder is null.");
            _RennetorPathResolver = builder.CreateRennetorPathResolver();
        }

        public void Execute()
        {
            ApplicationsUtil.RunMphApplication(_RennetorPathResolver.GetRennetorPath(), null);
        }
    }
}
