/*
 * Refreshes the linked results on the active sheet by replaying the settings stored in each cell's
 * comment. Execute gets the link cells from the Excel utility and temporarily switches off the
 * overwrite check. For each cell whose comment is named RENNETOR, it dispatches on the comment's
 * kind to the matching result-action method, with that cell as the output. It then restores the
 * overwrite setting and the original selection and disposes the Excel and result-action services,
 * so each instance serves a single run. No error dialog is shown here: an exception from an action
 * reaches the caller after the finally blocks run.
 */
using VelteLix;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Excel = Microsoft.Office.Interop.Excel;

    public class ResultsUpdate : ICommand
    {
        /// <summary>
        /// Shared add-in settings passed in by the caller. Execute changes OverWriteCheck only for
        /// the duration of the loop.
        /// </summary>
        private readonly IExcelAddinSettings _Settings;
        private readonly IConstants _Constants;
        private readonly IRibbonServiceBuilder _Builder;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private IResultAction _ResultAction;
        private readonly IRennetorModelService _RennetorModelService;
        /// <summary>
        /// Assigning its Property to a comment makes the following GetName, GetKind and Get calls
        /// read that comment, so it must be set for each cell before those calls.
        /// </summary>
        private readonly IPropertiesUtil _PropertiesUtil;

        public ResultsUpdate(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");
            if (rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");
            if (settings == null)
                throw new ArgumentNullException("settings");
           
            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Settings = settings;

            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();            
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _ResultAction = _Builder.CreateResultAction();
            
            _PropertiesUtil = _Builder.CreatePropertyUtil();
            _Constants = _Builder.CreateConstants();
        }
     
        public void Execute()
        {
            try
            {
                Excel.Worksheet ws = _Active.GetOrAddActiveSheet();
                // The active cell is saved here so it can be reselected after the loop.
                Excel.Range ar = _Active.GetActiveCell();
                Excel.Range[] cells = null;
            
                // Every cell returned here is visited, but only those whose comments pass the name
                // check below are refreshed.
                cells = _ExcelUtil.GetLinkCells(ws);

                // The overwrite check is turned off so that refreshing cells which already hold
                // results does not prompt. It is restored after the loop, even when an action
                // throws.
                bool check = _Settings.OverWriteCheck;
                _Settings.OverWriteCheck = false;
                try
                {
            
                _ExcelUtil.SetStatus("Updating");

                foreach(Excel.Range cell in cells)
                {
                    // The cell's address is used only for debug output.
                    string range = _RangeUtil.Range2String(cell);
                    System.Diagnostics.Debug.WriteLine(range);

                    string comment = _ExcelUtil.GetComment(cell);
                    _PropertiesUtil.Property = comment;
                    
                    // Cells whose comment name is not "RENNETOR" are skipped.
                    if(!string.IsNullOrEmpty(_PropertiesUtil.GetName()) && _PropertiesUtil.GetName().Equals("RENNETOR"))
                    {
                        // Each kind replays a different result action. 'Model' and 'Sweep' are
                        // recognised but do nothing, and any other kind is only written to the
                        // debug output.
                        switch (_PropertiesUtil.GetKind())
                        {
                            case "Tables":
                            
                                DialogProperties props_tables = new DialogProperties(_Constants.PropertiesTables);
                                // Each kind starts from its own default properties. The comment
                                // overrides them only when it carries the matching "RENNETOR
                                // <kind>" marker.
                                if(!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR Tables"))
                                    props_tables.SetFromString(comment);
                            
                                // The table tag comes from the comment, or from the default table
                                // properties when the marker is absent.
                                _ResultAction.TableAction(cell, _RennetorModelService, props_tables.GetString("tag"));
                                break;
                            case "DerivedValues":
                            
                                DialogProperties props_deriv = new DialogProperties(_Constants.PropertiesDerived);
                                if(!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR DerivedValues"))
                                    props_deriv.SetFromString(comment);
                            
                                _ResultAction.DerivedAction(cell, _RennetorModelService, props_deriv.GetString("tag"));
                                break;
                            case "EvalPoint":

                                DialogProperties props_eval = new DialogProperties(_Constants.PropertiesEvalpoint);
                                if(!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR EvalPoint"))
                                    props_eval.SetFromString(comment);
                            
                                // The dataset tag, index array and expression stored for the point
                                // evaluation are passed to EvalPointAction unchanged.
                                string dataset = props_eval.GetString("dataset");
                                int[] idx = props_eval.GetIntArray("idx");
                                string expression_eval = props_eval.GetString("expr");
                            
                                _ResultAction.EvalPointAction(cell, _RennetorModelService, expression_eval, dataset, idx);
                                break;
                            
                            case "Interpolation":
                                DialogProperties props = new DialogProperties(_Constants.PropertiesInterpolation);
                                if(!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR Interpolation"))
                                    props.SetFromString(comment);
                            
                                // Despite the local names, the values are passed in the order
                                // ResultsInterpolation uses: the stored input range, then the
                                // dataset tag, then the expression, then the parameter index.
                                string expression = props.GetString("range");
                                string set = props.GetString("dataset");
                                string rows = props.GetString("expr");
                                int paramset = props.GetInt("paramidx");
                            
                                // The header flag is read from the raw comment through the
                                // properties util, not from props, so a comment without a header
                                // key means no header. Only 'yes' turns the header on.
                                string header = _PropertiesUtil.Get("header");
                                bool include = (header == "yes") ? true : false;
                                _ResultAction.InterpolationAction(cell, _RennetorModelService, expression, set, rows, paramset, include);
                            
                                break;
                            
                            case "Particle":
                            
                                DialogProperties props_prt = new DialogProperties(_Constants.PropertiesParticle);
                                if(!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR Particle"))
                                    props_prt.SetFromString(comment);
                            
                               // Number, position and velocity are read as integers, matching the
                               // 1 or 0 flags and the evaluation count that ResultsParticle passes
                               // to ParticleAction.
                               string expression_prt = props_prt.GetString("expr");
                               string dataset_prt = props_prt.GetString("dataset");
                               int number = props_prt.GetInt("number");
                               int position = props_prt.GetInt("position");
                               int velocity = props_prt.GetInt("velocity");

                               _ResultAction.ParticleAction(cell, _RennetorModelService, dataset_prt, position, velocity, expression_prt, number);

                                break;
                            
                            case "Model":
                                break;
                            
                            case "Sweep":
                                break;
                            
                            default:
                                System.Diagnostics.Debug.WriteLine("results_update_Click: Unknown kind: {1}", 1, _PropertiesUtil.GetKind());
                                break;
                        }
                        // The status bar is cleared after each RENNETOR cell, even though it was
                        // set only once before the loop.
                        _ExcelUtil.ClearStatus();
                    }
                }
                // Returns the selection to the cell that was active when the update began.
                ar.Select();
                }
                finally
                {
                    _Settings.OverWriteCheck = check;
                }
            }
            finally
            {
                // Only the Excel utility and the result action are disposed here; the settings and
                // model service were passed in and are left alone.
                if( _ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
                if(_ResultAction != null)
                {
                    _ResultAction.Dispose();
                    _ResultAction = null;
                }
            }
        }
    }
}
