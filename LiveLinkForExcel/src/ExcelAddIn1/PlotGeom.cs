/*
 * Ribbon command that plots the first geometry of the current model. Execute checks the server,
 * takes the first geometry tag, shows a status message, runs a GeometryPlotter and stores the plot
 * tag it reports on the ribbon. Errors are shown in an error dialog. The status and services are
 * released afterwards, so each instance runs Execute once.
 */
using System;
using LLutil;
 
namespace ExcelAddIn1
{
    public class PlotGeom : ICommand
    {
		private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly ILocalisationResolver _Localisation;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private IExcelUtil _ExcelUtil;
		private readonly IExcelAddinSettings _Settings;
		private readonly IRennetorModelService _RennetorModelService;
 
        public PlotGeom(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
			if (commonServiceBuilder == null)
				throw new ArgumentNullException("commonServiceBuilder");
			if (rennetorModelService == null)
				throw new ArgumentNullException("rennetorModelService");
			if (ribbon == null)
				throw new ArgumentNullException("ribbon");
			if (settings == null)
				throw new ArgumentNullException("settings");
			
			_Builder = commonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Ribbon = ribbon;
			_Settings = settings;
 
			// The services built here are owned by this command and disposed at the end of
			// Execute.
			_Localisation = _Builder.CreateLocalisationResolver();
			_Rennetor = _Builder.CreateRennetorDiagnostics();
			_ExcelUtil = _Builder.CreateExcelUtil();
			_Dialog = _Builder.CreateDialogService();
        }
 
		public void Execute()
		{
			try
			{
				// When the server check fails or the model has no geometry tags, Execute returns
				// quietly; the finally block still clears the status and disposes the services.
				if (!_Rennetor.IsServerRunning(_Ribbon, true))
				{
					return;
				}
				var model = _RennetorModelService.Model;
				var tags = model.geom().tags();
				if (tags.Length == 0)
				{
					return;
				}
				var tag = tags[0];
				// Display feedback information
				_ExcelUtil.SetStatus("Geometry");

                IGeometryPlotter plotter = new GeometryPlotter(_Builder, _RennetorModelService, tag, _Settings);
                plotter.Execute();
                _Ribbon.PlotGroupTag = plotter.PlotGeomTag;
			}
			catch (Exception ex)
			{
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				// ClearStatus runs before the disposals because it is called on _ExcelUtil, which
				// is released last.
				_ExcelUtil.ClearStatus();
                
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
