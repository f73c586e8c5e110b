/*
 * Shows a modal WPF dialog, owned by the Revit window, where the user ticks which parameters to
 * use. Execute filters and deduplicates the given items, marks those already enabled, wires the
 * OK, Cancel and Help callbacks into the view model and blocks in ShowDialog. OnOk fills
 * ParametersToAdd and sets ApplySettings before closing, so callers read those two properties
 * after Execute returns. GetSaveSettings reports the dialog's save-settings choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.WPF;
using RENNETOR.LiveLink.Revit.WPF.ViewModels;

namespace RENNETOR.LiveLink.Revit.UI
{
	public class ParameterSelectionsWindowCommand
	{
		private readonly List<IParameterItem> enabledParameters;
        private readonly List<IParameterItem> parameterItems;
		private ParameterSelectionsViewModel parameterSelectionsViewModel;
		private Window window;

		public static IDialogUtils DialogsUtils { get; set; }
		public static ILocalization Localization { get; set; }

		public bool ApplySettings { get; set; }
		public IList<IParameterItem> ParametersToAdd { get; set; }

        public ParameterSelectionsWindowCommand(List<IParameterItem> parametersItems, List<IParameterItem> enabledParameters, bool? saveSettings)
		{
			this.enabledParameters = enabledParameters;
			ApplySettings = false;
			ParametersToAdd = new List<IParameterItem>();
            parameterItems = parametersItems;
			parameterSelectionsViewModel = new ParameterSelectionsViewModel();
            // A null saveSettings falls back to the stored SaveSelectedByDefault setting as the
            // initial value.
            if (saveSettings != null)
			{
				parameterSelectionsViewModel.SaveSettings = (bool) saveSettings;
			}
			else
			{
                parameterSelectionsViewModel.SaveSettings = Properties.Settings.Default.SaveSelectedByDefault;
			}
		}

		public CommandResult Execute()
		{
			ParameterItemComparer parameterItemComparer;
			IEnumerable<IParameterItem> parameterItems;
			Dictionary<IParameterItem, bool> parameterItemsToParameters;

			try
			{
				window = WindowsUtils.CreateRennetorGuiWindow(Localization.LocalizeAndCapitalizeAll("RENNETOR_parameter_selection"));
				window.SizeToContent = SizeToContent.WidthAndHeight;


				//creating the parameter view
				parameterSelectionsViewModel.Localize(Localization);
				parameterItemComparer = new ParameterItemComparer();
				// Drops identity-data parameters, then keeps one item per Id and TransferName
				// pair; the query is deferred and is enumerated again by AddParameters.
				parameterItems =
                    this.parameterItems.Where(pi=>!pi.BuiltInParameterGroup.IsIdentityDataParameter).Distinct(parameterItemComparer);

				parameterItemsToParameters = new Dictionary<IParameterItem, bool>(parameterItemComparer);
				foreach (var parameterItem in parameterItems)
				{
					// List.Contains uses the items' own equality rather than the Id and
					// TransferName comparer, while the dictionary keys use that comparer; the
					// Distinct above keeps Add from meeting a duplicate key.
					if (enabledParameters.Contains(parameterItem))
					{
						parameterItemsToParameters.Add(parameterItem, true);
					}
					else
					{
						parameterItemsToParameters.Add(parameterItem, false);
					}
				}

				parameterSelectionsViewModel.AddParameters(parameterItems, parameterItemsToParameters);
				parameterSelectionsViewModel.InizializeParametersView();

				parameterSelectionsViewModel.OnOk = OnOk;
				parameterSelectionsViewModel.OnCancel = OnCancel;
				parameterSelectionsViewModel.OnHelp = OnHelp;

				var parameterSelectionsView = new ParameterSelectionsView(parameterSelectionsViewModel);

				window.Content = parameterSelectionsView;
				var wih = new WindowInteropHelper(window) {Owner = ViewUtilsBase.RevitWindowHandle};
				// Blocks until OnOk or OnCancel closes the window; Succeeded is returned for
				// either button, so ApplySettings is what tells whether OK was pressed.
				window.ShowDialog();
				
				return CommandResult.Succeeded;
			}
			catch (Exception exception)
			{
				if (Localization.Logger != null)
				{
					Localization.Logger.LogException(exception);
				}
			}
			return CommandResult.Cancelled;
		}

		private void OnOk()
		{
			var parameterViewModels = parameterSelectionsViewModel.Parameters.Where(p => p.Enabled);

			foreach (var parameter in parameterViewModels)
			{
				// Searches the full list given to the constructor, not the filtered query, by
				// TransferName and Id; if nothing matches, FirstOrDefault adds null.
				var parameterItem = parameterItems.Where(pi => pi.TransferName == parameter.Name && pi.Id == parameter.Id).
					FirstOrDefault();
				ParametersToAdd.Add(parameterItem);
			}
			ApplySettings = true;
			window.Close();
		}

        /// <returns>true or false depending if the user has chosen to save the settings as the default behaviour.</returns>
        public bool GetSaveSettings()
		{
			return (bool) parameterSelectionsViewModel.SaveSettings;
		}

		private void OnCancel()
		{
			window.Close();
		}

		/// <summary>
		/// Help failures are logged and swallowed, so the dialog stays open.
		/// </summary>
		private void OnHelp()
		{
			try
			{
                HelpContents.OpenHelpDesk("livelinkrevit_parameters");
			}
			catch (Exception exception)
			{
				if ((Localization != null) && (Localization.Logger != null))
				{
					Localization.Logger.LogException(exception);
				}
			}
		}


	}
}
