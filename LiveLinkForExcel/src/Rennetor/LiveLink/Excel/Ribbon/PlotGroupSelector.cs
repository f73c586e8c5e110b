/*
 * Prepares and shows a modal PlotSettingsDialog describing one plot group of the model held by the
 * model service. Execute reads the plot group's name and data set, then follows the data set to
 * its solution. It stops without a dialog when the data set is "none", has no solution, or the
 * solution type is "None". Otherwise it collects the solution tags, expanding them through a
 * matching parametric sweep when batches exist, formats their parameter values and loads plot type
 * data. It then derives the preselected indices from the group's one-based outersolnum and solnum
 * settings. The dialog binds to this object and can call UpdatePlotTypeData; IsSelected becomes
 * true only on OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core;
using Microsoft.Office.Interop.Excel;
using System.Linq;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Excel = Microsoft.Office.Interop.Excel;

    public class PlotGroupSelector : IPlotGroupSelector, ICommand
    {

        #region Constructor

        private PlotSettingsDialog _Form;
        private readonly ICoreServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        /// <summary>
        /// Tag of the plot group in the model; every plot-group lookup in this class starts from
        /// it.
        /// </summary>
        private readonly string _PlotGroupTag;

        public PlotGroupSelector(ICoreServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, string plotGroupTag)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            // An empty tag is rejected like null, with the same exception type.
            if (string.IsNullOrEmpty(plotGroupTag))
            {
                throw new ArgumentNullException("plotgrouptag");
            }

            this._Builder = commonServiceBuilder;
            this._RennetorModelService = rennetorModelService;
            this._PlotGroupTag = plotGroupTag;

            this._Localisation = this._Builder.CreateLocalisationResolver();
        }

        #endregion

        #region Public Properties

        public string Title
        {
            get
            {
                return this._Localisation != null ? this._Localisation.LocalizeAndCapitalize("Plot_settings", false) : string.Empty;
            }
        }

        public Icon FormIcon
        {
            get
            {
					return Icon.FromHandle(Rennetor.LiveLink.Excel.Ribbon.Properties.Resources.llexcel_dice.GetHicon());
            }
        }

        public string PlotGroupInfoText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Plot_group_information") : string.Empty;
            }
        }

        public string PlotGroupSettingsText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Plot_group_settings") : string.Empty;
            }
        }

        public string PlotGroupLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Plot_group")) : string.Empty;
            }
        }

        public string DataSetLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Data_set")) : string.Empty;
            }
        }

        public string PlotButton
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Plot") : string.Empty;
            }
        }

        public string CloseButton
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Close") : string.Empty;
            }
        }

        public string ParameterValueLabel
        {
            get { return this._Localisation != null ? this._Localisation.Localize("Parameter_value") : string.Empty; }
        }

        /// <summary>
        /// The dialog-bound state below is filled by Execute; any property it never sets keeps its
        /// default.
        /// </summary>
        public string PlotGroupTextBox { get; set; }

        public bool PlotGroupTextBoxEnabled { get; set; }

        public string DataSetTextBox { get; set; }

        public bool DataSetTextBoxEnabled { get; set; }

        public bool ParametersEnabled { get; set; }

        public string[] Parameters { get; set; }

        public int ParametersSelected { get; set; }

        public string PlotTypeLabel { get; set; }

        public bool PlotTypeLabelEnabled { get; set; }

        public bool PlotTypeLabelVisible { get; set; }

        public string[] PlotTypeData { get; set; }

        public int PlotTypeSelected { get; set; }

        public bool PlotTypeEnabled { get; set; }

        public bool PlotTypeVisible { get; set; }

        /// <summary>
        /// Solution tags that the parameter entries and plot type data come from; null when batches
        /// exist but no parametric sweep matched.
        /// </summary>
        public string[] Sol { get; set; }

        public bool IsSelected { get; private set; }

        #endregion

        #region Methods

        public void Execute()
        {
            // Reset first so an early return leaves the result unconfirmed.
            this.IsSelected = false;
            // Default label kept when Execute returns before the solution type is known.
            var plotType = this._Localisation.Localize("Time");
            this.PlotTypeLabel = string.Format("{0}:", plotType);
            // Shown as "name (tag)", for example "Stress (pg1)" for a group named Stress with tag
            // pg1.
            this.PlotGroupTextBox = string.Format("{0} ({1})", this._RennetorModelService.Model.result(this._PlotGroupTag).name(), this._PlotGroupTag);
            this.PlotGroupTextBoxEnabled = false;
            this.DataSetTextBox = this._RennetorModelService.Model.result(this._PlotGroupTag).getString("data");

            // A plot group with no data set has nothing to configure, so no dialog is shown.
            if (this.DataSetTextBox == "none")
            {
                return;
            }

            this.DataSetTextBoxEnabled = false;

            // A data set without a solution property also returns here without a dialog.
            if (!this._RennetorModelService.Model.result().dataset(this.DataSetTextBox).hasProperty("solution"))
            {
                return;
            }

            var solTag = this._RennetorModelService.Model.result().dataset(this.DataSetTextBox).getString("solution");
            // Temporarily holds the raw solution type; the switch below replaces it with localized
            // text.
            this.PlotTypeLabel = this._RennetorModelService.Model.sol(solTag).getType();

            if (this.PlotTypeLabel == "None")
            {
                return;
            }

            this.Sol = this.GetSol(solTag);
            this.Parameters = this.GetParameters(this.Sol);
            var plotTypeText = string.Empty;

            // Plot type data starts from the first solution, index 0.
            this.PlotTypeData = this._RennetorModelService.GetPlotTypeData(0, this.Sol);
            this.PlotTypeEnabled = true;

            // Maps the raw type to a localized label; Stationary also disables the plot type
            // choice. Any other type leaves plotTypeText empty, so the label becomes empty.
            switch (this.PlotTypeLabel)
            {
                case "Eigenfrequency":
                    {
                        plotTypeText = this._Localisation.Localize("Eigenfrequency");
                        break;
                    }
                case "Stationary":
                    {
                        plotTypeText = this._Localisation.Localize("Stationary");
                        this.PlotTypeEnabled = false;
                        break;
                    }
                case "Time":
                    {
                        plotTypeText = this._Localisation.Localize("Time");
                        break;
                    }
                case "Parametric":
                    {
                        plotTypeText = this._Localisation.Localize("Parameter_value");
                        break;
                    }
            }

            this.PlotTypeLabel = plotTypeText;
            this.PlotTypeLabelVisible = true;
            this.PlotTypeLabelEnabled = true;

            // Sol is null when batches exist but none matched, which gives -1.
            this.ParametersSelected = this.Sol == null ? -1 : this.GetSelectedParameter(this._PlotGroupTag, this.Sol.Length);
            // The parameter list is enabled only if at least one solution reported parameter
            // names.
            this.ParametersEnabled = this.Parameters == null || this.Parameters.Length == 0 ? false : true;

            // Receives the localized label, not the raw type.
            this.PlotTypeSelected = this.GetSelectedType(this._PlotGroupTag, this.PlotTypeLabel);

            // The dialog binds to this object and may call UpdatePlotTypeData while it is open.
            using (this._Form = new PlotSettingsDialog(this))
            {
                if (this._Form.ShowDialog() == DialogResult.OK)
                {
                    this.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Resolves a solution tag to the list of solutions to offer. With no batches at all, the
        /// result is just the tag itself. Otherwise only batches of type Parametric are checked,
        /// and only their first feature: if its psol equals solTag, its sol array becomes the
        /// result. A later match overwrites an earlier one, and no match leaves null.
        /// </summary>
        public string[] GetSol(string solTag)
        {
            var btags = this._RennetorModelService.Model.batch().tags();
            string[] sol = null;

            // The assertion is checked only in debug builds.
            System.Diagnostics.Debug.Assert(btags != null, "btags != null");

            if (btags.Length != 0)
            {
                foreach (var btag in btags)
                {
                    if (this._RennetorModelService.Model.batch(btag).getType() != "Parametric")
                    {
                        continue;
                    }

                    var ptags = this._RennetorModelService.Model.batch(btag).feature().tags();
                    System.Diagnostics.Debug.Assert(ptags != null, "tags != null");

                    // A parametric batch without features cannot name a solution, so it is
                    // skipped.
                    if (ptags.Length == 0)
                        continue;

                    if (this._RennetorModelService.Model.batch(btag).feature(ptags[0]).hasProperty("psol"))
                    {
                        var psol = this._RennetorModelService.Model.batch(btag).feature(ptags[0]).getString("psol");
                        if (psol == solTag)
                        {
                            sol = this._RennetorModelService.Model.batch(btag).feature(ptags[0]).getStringArray("sol");
                        }
                    }
                }
            }
            else
            {
                sol = new string[] { solTag };
            }

            return sol;
        }

        /// <summary>
        /// Builds one display line per solution, listing each parameter as name = value separated
        /// by spaces; names a and b with values 1 and 2 give "a = 1 b = 2". Null or empty input
        /// returns an empty array. A solution with no parameter names adds no line, so the result
        /// can be shorter than sol.
        /// </summary>
        public string[] GetParameters(string[] sol)
        {
            if (sol == null || sol.Length == 0)
            {
                return new string[] { };
            }

            var parameters = new List<string>();

            foreach (var sl in sol)
            {
                var paramName = this._RennetorModelService.Model.sol(sl).getParamNames();
                var values = this._RennetorModelService.Model.sol(sl).getParamVals();

                var param = string.Empty;
                for (var i = 0; i < paramName.Length; i++)
                {
                    // Values are matched to names by position.
                    param = string.Format("{0}{1} = {2}", param, paramName[i], values[i]);
                    if (i < paramName.Length - 1)
                    {
                        param += " ";
                    }
                }

                if (!string.IsNullOrEmpty(param))
                {
                    parameters.Add(param);
                }
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Both forms of outersolnum have one subtracted, giving a zero-based index for
        /// callers.
        /// </summary>
        public int GetSelectedParameter(string plotGroupTag, int solLength)
        {
            // Returns -1, meaning nothing to select, when there are no solutions.
            if (solLength < 1)
            {
                return -1;
            }

            // Stays 0 when the setting is an empty array, which selects the first entry.
            var outersolnum = 0;

            // The setting may be stored as an int array or a single int, and only the first
            // element of an array is used; an array {3} gives 2. The returned index is not
            // compared with solLength.
            if (this._RennetorModelService.Model.result(plotGroupTag).getValueType("outersolnum") == "IntArray")
            {
                var arr = this._RennetorModelService.Model.result(plotGroupTag).getIntArray("outersolnum");
                if (arr.Length > 0)
                {
                    outersolnum = arr[0] - 1;
                }
            }
            else
            {
                outersolnum = this._RennetorModelService.Model.result(plotGroupTag).getInt("outersolnum") - 1;
            }

            //Display a selected result corresponding to the solnum and outersolnum settings
            return outersolnum;
        }

        /// <summary>
        /// Returns the zero-based selected step from the group's solnum setting, read the same way
        /// as outersolnum: {4} or 4 gives 3, and an empty array gives -1. A type equal to
        /// "Stationary" returns -1 without reading the setting.
        /// </summary>
        public int GetSelectedType(string plotgrouptag, string type)
        {
            var solnum = -1;
            if (type.Equals("Stationary"))
            {
                return solnum;
            }

            if (this._RennetorModelService.Model.result(plotgrouptag).getValueType("solnum") == "IntArray")
            {
                var arr = this._RennetorModelService.Model.result(plotgrouptag).getIntArray("solnum");
                if (arr.Length > 0)
                {
                    solnum = arr[0] - 1;
                }
            }
            else
            {
                solnum = this._RennetorModelService.Model.result(plotgrouptag).getInt("solnum") - 1;
            }

            return solnum;
        }

        /// <summary>
        /// Reloads plot type data for the solution at the given index. When data exist, the choice
        /// is enabled with its first entry selected; otherwise it is disabled with -1.
        /// </summary>
        public void UpdatePlotTypeData(int index, string[] sol)
        {
            this.PlotTypeData = this._RennetorModelService.GetPlotTypeData(index, sol);
            this.PlotTypeEnabled = this.PlotTypeData != null && this.PlotTypeData.Length > 0 ? true : false;
            this.PlotTypeSelected = this.PlotTypeData != null && this.PlotTypeData.Length > 0 ? 0 : -1;
        }

        #endregion
    }
}
