/*
 * Lets the user pick which parameter tables to update, and whether to update variable and function
 * definitions, through a modal DefinitionsUpdateForm that binds to this object. Execute turns each
 * candidate Excel range into a text listing built from properties stored in its cell comment. It
 * preselects the listings that the last confirmed run saved in the add-in settings, shows the
 * dialog, and on OK stores the chosen listings back to settings. While the form is open it reads
 * the labels and flags set here and can call the highlight and state methods. The Excel helper is
 * disposed when Execute ends, so an instance supports one Execute call.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Collections.Specialized;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Excel = Microsoft.Office.Interop.Excel;

    public class DefinitionsUpdateSelector : IDefinitionsUpdateSelector, ICommand
    {

        #region Fields

        /// <summary>
        /// Service factory; the constructor creates every helper below from it once.
        /// </summary>
        private readonly IRibbonServiceBuilder _Builder;
        /// <summary>
        /// Not readonly because Execute disposes it and sets it to null in its finally block;
        /// Execute and HighlightSelectedRange read cell comments through it.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private readonly ILocalisationResolver _Localisation;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _ExcelRange;
        private DefinitionsUpdateForm _Form;
        /// <summary>
        /// Persisted add-in settings that hold the last selected parameter listings and the dialog
        /// position.
        /// </summary>
        private readonly ExcelAddinSettings _Settings;

        #endregion

        #region Constructors

        public DefinitionsUpdateSelector(IRibbonServiceBuilder ribbonServiceBuilder, Excel.Range[] ranges)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (ranges == null)
            {
                throw new ArgumentNullException("ranges");
            }

            // Tooltips start empty so the form never binds null; Execute overwrites them when
            // localisation is available.
            this.ParamtersTooltip = string.Empty;
            this.VariablesTooltip = string.Empty;
            this.FunctionsTooltip = string.Empty;

            this._Builder = ribbonServiceBuilder;
            this.Ranges = ranges;
            this._ExcelUtil = this._Builder.CreateExcelUtil();
            this._ExcelRange = this._Builder.CreateExcelRangeUtil();
            this._Localisation = this._Builder.CreateLocalisationResolver();
            this._Active = this._Builder.CreateExcelActive();
            this._Settings = new ExcelAddinSettings();
        }

        #endregion

        #region Properties

        public Icon FormIcon
        {
            get
            {
					// Builds a new Icon from the embedded bitmap's handle on every read.
					return Icon.FromHandle(Rennetor.LiveLink.Excel.Ribbon.Properties.Resources.llexcel_dice.GetHicon());
            }
        }

        public string Title
        {
            get
            {
                // Each localized text falls back to an empty string when no resolver was created.
                return this._Localisation != null ? this._Localisation.LocalizeAndCapitalize("Update_multiple", false) : string.Empty;
            }
        }

        public string ParameterRangesLabel
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Parameters") : string.Empty;
            }
        }

        /// <summary>
        /// Execute sets this only when zero or several tables are found; with exactly one table it
        /// keeps its previous value.
        /// </summary>
        public string ParamtersTooltip { get; private set; }

        public string OkButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Update") : string.Empty;
            }
        }

        public string CancelButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Cancel") : string.Empty;
            }
        }

        /// <summary>
        /// Listings shown in the dialog, in the same order as the accepted entries of Ranges.
        /// </summary>
        public string[] ParamRanges { get; set; }

        /// <summary>
        /// Indices into ParamRanges that start selected.
        /// </summary>
        public int[] ParamRangesSelected { get; set; }

        public string VariableDefinitionsLabel
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Variables") : string.Empty;
            }
        }

        public bool UpdateVariableDefinitions { get; set; }

        public string UpdateVariableDefinitionsText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Update") : string.Empty;
            }
        }

        public bool UpdateVariableDefinitionsEnabled { get; set; }

        public string VariablesTooltip { get; private set; }

        public string FunctionDefinitionsLabel
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Functions") : string.Empty;
            }
        }

        public bool UpdateFunctionDefinitions { get; set; }

        public string UpdateFunctionDefinitionsText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Update") : string.Empty;
            }
        }

        public bool UpdateFunctionDefinitionsEnabled { get; set; }

        public string FunctionsTooltip { get; private set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Filled while the dialog is open; after OK, Execute reads it to record which listings
        /// were chosen.
        /// </summary>
        public Excel.Range[] SelectedRange { get; set; }

        public Excel.Range[] Ranges { get; private set; }

        /// <summary>
        /// Maps a listing back to its range; when listings are duplicated, only the first range is
        /// kept.
        /// </summary>
        public Dictionary<string, Excel.Range> RangeLookup { get; private set; }

        public IExcelRangeUtil RangeUtil
        {
            get
            {
                return this._ExcelRange;
            }
        }

        #endregion

        #region Methods

        public void Execute()
        {
            try
            {

                //Reset pl data
                this.IsSelected = false;
                // Rebuilt on every run so no listing from an earlier run survives.
                this.RangeLookup = new Dictionary<string, Excel.Range>();

                List<string> rangeList = new List<string>();
                List<int> selectedIndexList = new List<int>();

                // pos counts only accepted ranges, so it equals the index the listing gets in
                // ParamRanges. For ranges A, B, C where B's comment yields no listing, A gets 0
                // and C gets 1.
                int pos = 0;
                foreach (var range in this.Ranges)
                {
                    var comment = this._ExcelUtil.GetComment(range);
                    var listing = GetRangeListing(comment);

                    // A range whose comment lacks StartRange or EndRange produces an empty listing
                    // and is left out of the dialog entirely.
                    if (!string.IsNullOrWhiteSpace(listing))
                    {
                        // Duplicates are still added here, so the list can show the same listing
                        // twice.
                        rangeList.Add(listing);

                        if (!this.RangeLookup.ContainsKey(listing))
                        {
                            this.RangeLookup.Add(listing, range);
                        }

                        // Preselects the listings saved by the previous confirmed run; when no
                        // settings are saved, nothing matches.
                        if (_Settings.SelectedParameterUpdateRanges != null && _Settings.SelectedParameterUpdateRanges.Contains(listing))
                        {
                            selectedIndexList.Add(pos);
                        }

                        pos++;
                    }
                }

                //Cant use Select(), because we don't know how many of the ranges were accepted into rangeList

                this.ParamRanges = rangeList.ToArray();
                // If nothing matched, index 0 is preselected, even when the list is empty.
                this.ParamRangesSelected = selectedIndexList.Any() ? selectedIndexList.ToArray() : new int[] { 0 };

                // The variable and function options are enabled only when the workbook holds
                // tables of those types.
                this.UpdateVariableDefinitionsEnabled = this._ExcelRange.HasDefinitionTypes(DefinitionTypes.Variables);
                this.UpdateFunctionDefinitionsEnabled = this._ExcelRange.HasDefinitionTypes(DefinitionTypes.Functions);

                if (this._Localisation != null)
                {
                    // Exactly one table needs no tooltip; zero tables and several tables get
                    // different messages.
                    if (rangeList.Count() != 1)
                    {
                        this.ParamtersTooltip = rangeList.Count() > 1 ? this._Localisation.Localize("Multiple_parameter_tables_detected_Please_select_how_you_wish_to_update_the_RENNETOR_model")
                                                : this._Localisation.Localize("No_parameter_tables_detected");
                    }

                    this.VariablesTooltip = this.UpdateVariableDefinitionsEnabled ? string.Empty : this._Localisation.Localize("No_variable_tables_detected");
                    this.FunctionsTooltip = this.UpdateFunctionDefinitionsEnabled ? string.Empty : this._Localisation.Localize("No_function_tables_detected");
                }

                // The form binds to this object and is kept in _Form while open; ShowDialog blocks
                // until the user closes it.
                using (this._Form = new DefinitionsUpdateForm(this))
                {
                    if (this._Form.ShowDialog() == DialogResult.OK)
                    {
                        this.IsSelected = true;

                        //Save which ranges were used for our next update
                        this._Settings.SelectedParameterUpdateRanges = new StringCollection();
                        // Turns each chosen range back into its listing through its comment,
                        // exactly as the listings were built, so the next run can match them;
                        // SelectedRange must be non-null here.
                        this._Settings.SelectedParameterUpdateRanges.AddRange(this.SelectedRange.Select(r => this.GetRangeListing(this._ExcelUtil.GetComment(r))).ToArray());
                        this._Settings.Save();
                    }
                }
            }
            finally
            {
                // Runs whether the dialog was confirmed, cancelled or threw.
                if (this._ExcelUtil != null)
                {
                    this._ExcelUtil.Dispose();
                    this._ExcelUtil = null;
                }
            }
        }

        /// <summary>
        /// Builds the text a range is listed under from key/value properties in its cell comment.
        /// With StartRange "$B$2", EndRange "$D$10" and NamedRange "Params", the result is "B2:D10
        /// (Params)". If either end is missing the result is an empty string, which Execute treats
        /// as no table.
        /// </summary>
        public string GetRangeListing(string comment)
        {
            Rennetor.LiveLink.Excel.Core.PropertiesUtil util = new Rennetor.LiveLink.Excel.Core.PropertiesUtil(comment);

            string listing = string.Empty;

            var startRange = util.Get("StartRange");
            var endRange = util.Get("EndRange");
            if (!string.IsNullOrEmpty(startRange) &&
                !string.IsNullOrEmpty(endRange))
            {
                // Removes absolute-reference markers so the listing reads as a plain address.
                endRange = endRange.Replace("$", "");
                startRange = startRange.Replace("$", "");
                // NamedRange is not checked, so the parentheses hold whatever Get returns for it.
                var namedRange = util.Get("NamedRange");
                listing = string.Format("{0}:{1} ({2})", startRange, endRange, namedRange);
            }

            return listing;
        }

        /// <summary>
        /// Re-queries the workbook for variable and function tables with the same checks Execute
        /// uses for the enable flags, and returns the results without changing any property.
        /// </summary>
        public void SetOtherDefinitionTypesEnableStates(out bool hasVariables, out bool hasFunctions)
        {
            hasVariables = this._ExcelRange.HasDefinitionTypes(DefinitionTypes.Variables);
            hasFunctions = this._ExcelRange.HasDefinitionTypes(DefinitionTypes.Functions);
        }

        public void HighlightSelectedRange()
        {
            // Each range is resolved through its comment to the range it describes. Range.Select
            // replaces the current Excel selection, so when several ranges resolve, the last one
            // ends up selected. This relies on _ExcelUtil, which exists only until Execute
            // returns.
            foreach (var sRange in this.SelectedRange)
            {
                string rangeComment = this._ExcelUtil.GetComment(sRange);
                Excel.Range range = this._ExcelRange.GetRangeFromComment(rangeComment);

                if (range != null)
                    range.Select();
            }
        }

        public void DeHighlightRanges()
        {
            // Moves the selection to A1 of the active sheet, which clears any range highlighted by
            // HighlightSelectedRange.
            var ws = this._Active.GetOrAddActiveSheet();
            var cell = ws.Range["A1"];
            cell.Select();
        }

        public System.Drawing.Point DialogLocation
        {
            get
            {
                return this._Settings.DialogLocation;
            }
            set
            {
                // Each assignment saves settings immediately, so a moved dialog reopens in the
                // same place.
                this._Settings.DialogLocation = value;
                this._Settings.Save();
            }
        }

        #endregion
    }
}
