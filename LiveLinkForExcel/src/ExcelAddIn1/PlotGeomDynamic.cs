/*
 * Ribbon command that plots the geometry named by the tag it was built with, instead of the
 * model's first geometry. Execute checks the server, shows a status message, runs a
 * GeometryPlotter for that tag and records the resulting plot tag on the ribbon. Errors go to an
 * error dialog. In all cases the status is cleared and the owned services are disposed, so an
 * instance serves one Execute.
 */
using System;
using System.Windows.Forms;
using LLutil;

namespace ExcelAddIn1
{
    public class PlotGeomDynamic : ICommand
	{
		private readonly ICommonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly ILiveLinkRibbon _Ribbon;
        private IExcelUtil _ExcelUtil;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly string _Tag;
		private readonly IExcelAddinSettings _Settings;
		private readonly IRennetorModelService _RennetorModelService;
 
        public PlotGeomDynamic(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, string controlTag, IExcelAddinSettings settings)
		{
			if (commonServiceBuilder == null)
				throw new ArgumentNullException("commonServiceBuilder");
			if (rennetorModelService == null)
				throw new ArgumentNullException("rennetorModelService");
			if (ribbon == null)
				throw new ArgumentNullException("ribbon");
			// An empty control tag is rejected as well as null, since it names the geometry to
			// plot; both cases raise ArgumentNullException.
			if (String.IsNullOrEmpty(controlTag))
				throw new ArgumentNullException("controlTag");
			if (settings == null)
				throw new ArgumentNullException("settings");
			
			_Builder = commonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Ribbon = ribbon;
			_Tag = controlTag;
			_Settings = settings;
			
			_Localisation = _Builder.CreateLocalisationResolver();
			_ExcelUtil = _Builder.CreateExcelUtil();
			_Rennetor = _Builder.CreateRennetorDiagnostics();
			_Dialog = _Builder.CreateDialogService();
		}
 
		public void Execute()
		{
			try
			{
				// If the server check fails, nothing is plotted and the ribbon's plot tag stays
				// unchanged.
				if (!_Rennetor.IsServerRunning(_Ribbon, true))
				{
					return;
				}
				_ExcelUtil.SetStatus("Geometry");

                IGeometryPlotter plotter = new GeometryPlotter(_Builder, _RennetorModelService, _Tag, _Settings);
                plotter.Execute();

                _Ribbon.PlotGroupTag = plotter.PlotGeomTag;
			}
			catch (Exception ex)
			{
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				_ExcelUtil.ClearStatus();
                
                // Each field is set to null after disposal, so the null checks keep it from being
                // disposed a second time.
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
                if (_Rennetor != null)
                {
                    _Rennetor.Dispose();
                    _Rennetor = null;
                }
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
			}
		}
	}
}
