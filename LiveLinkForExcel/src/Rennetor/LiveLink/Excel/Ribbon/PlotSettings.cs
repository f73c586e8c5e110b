/*
 * Ribbon command that lets the user pick the parameter value and solution index shown by an
 * existing result plot group, and then redraws that group. Execute does nothing when no plot group
 * tag was given. Otherwise it asks the builder for a plot group selector and runs it. If a
 * selection was made, it writes the chosen indices into the plot group and refreshes the plot.
 * Server errors are shown with a localised message looked up from their resource key, other
 * exceptions as they are, and the dialog service is disposed at the end of each Execute.
 */
using System;

namespace Rennetor.LiveLink.Excel.Ribbon {
	public class PlotSettings : Core.Interfaces.ICommand {
		private readonly IRibbonServiceBuilder _Builder;
		private Core.Interfaces.IDialogService _Dialog;
		/// <summary>
		/// May be null or blank, because the constructor does not check it; Execute treats that
		/// case as nothing to do.
		/// </summary>
		private readonly string _PlotGroupTag;
		private IPlotGroupSelector _PlotGroupSelector;
		private readonly Core.Interfaces.IRennetorModelService _RennetorModelService;
		private readonly Core.Util.ILocalisationResolver _Localisation;

		/// <exception cref="ArgumentNullException"><paramref name="ribbonServiceBuilder"/> is null.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="rennetorModelService"/> is null.</exception>
		public PlotSettings(IRibbonServiceBuilder ribbonServiceBuilder, Core.Interfaces.IRennetorModelService rennetorModelService, string plotGroupTag) {
			if(ribbonServiceBuilder == null)
				throw new ArgumentNullException("ribbonServiceBuilder");

			if(rennetorModelService == null)
				throw new ArgumentNullException("rennetorModelService");

			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_PlotGroupTag = plotGroupTag;
			_Dialog = _Builder.CreateDialogService();
			_Localisation = _Builder.CreateLocalisationResolver();
		}

		public void Execute() {
			try {
					
					if(string.IsNullOrWhiteSpace(_PlotGroupTag))
						return;

					_PlotGroupSelector = _Builder.CreatePlotGroupSelector(_RennetorModelService, _PlotGroupTag);
					_PlotGroupSelector.Execute();
					// When IsSelected is false, the plot group is left untouched and is not
					// re-run.
					if(_PlotGroupSelector.IsSelected) {
						System.Diagnostics.Debug.WriteLine($"paramidx: {_PlotGroupSelector.ParametersSelected}");
						System.Diagnostics.Debug.WriteLine($"pidx: {_PlotGroupSelector.PlotTypeSelected}");
						System.Diagnostics.Debug.Assert(_PlotGroupSelector.Sol != null, "_PlotGroupSelector.Sol != null");
						// The order is parameter, then solution number, then refresh, so both
						// settings are in place before the plot group is run.
						SetSelectedParameter(_PlotGroupSelector.Sol.Length, _PlotGroupSelector.ParametersSelected, _RennetorModelService, _PlotGroupTag);
						SetSolnum(_PlotGroupSelector.PlotTypeLabel, _PlotGroupSelector.PlotTypeSelected, _RennetorModelService, _PlotGroupTag);
						RefreshPlot(_RennetorModelService, _PlotGroupTag);
					}
				
			} catch(RallaVik.CsServerException cse) {
				System.Diagnostics.Debug.WriteLine($"PlotSettings threw a CsServerException: {cse.MessageResource} : {cse.Message}");
				var msg = _Localisation.LocalizeError(cse.MessageResource);
				_Dialog.ShowErrorDialog(msg);
			}
			catch(Exception ex) {
				_Dialog.ShowErrorDialog(ex);
			}
			finally {
				if(_Dialog != null) {
					_Dialog.Dispose();
					_Dialog = null;
				}
			}
		}

		/// <summary>
		/// The first run comes before the title is read and the second comes after windowtitle is
		/// set, so the window title is taken from the title as it stands after the new settings
		/// were applied.
		/// </summary>
		private void RefreshPlot(Core.Interfaces.IRennetorModelService rennetorModelService, string plotGroupTag) {
			rennetorModelService.Model.result(plotGroupTag).run();
			var title = rennetorModelService.Model.result(plotGroupTag).getString("title");
			rennetorModelService.Model.result(plotGroupTag).set("windowtitle", title);
			rennetorModelService.Model.result(plotGroupTag).run();
		}

		private void SetSolnum(string plotType, int selected, Core.Interfaces.IRennetorModelService rennetorModelService, string plotGroupTag) {
			// Stationary plot types skip solnum, and negative indices are skipped too. The
			// selector index is 0-based and solnum is 1-based: selected 2 writes solnum 3.
			if(plotType != "Stationary" && selected >= 0) {
				rennetorModelService.Model.result(plotGroupTag).set("solnum", selected + 1);
			}
		}

		private void SetSelectedParameter(int solLength, int selected, Core.Interfaces.IRennetorModelService rennetorModelService, string plotGroupTag) {
			// outersolnum is written only when there is more than one solution, so with a
			// Sol.Length of 1 the selection is ignored. Index 0 becomes outersolnum 1.
			if(solLength > 1 && selected >= 0) {
				rennetorModelService.Model.result(plotGroupTag).set("outersolnum", selected + 1);
			}
		}
	}
}
