/*
 * Interpolates a model expression at coordinates read from a worksheet range and writes the
 * results starting at the active cell. Execute requires solution data and prefills a selector
 * dialog from key-value settings in the active cell's comment, using GetSelectedParameterSet. It
 * then copies the user's choices into the public properties, checks the input range against the
 * dataset's geometry and the output cell, and hands everything to the result action. The dialog,
 * Excel and result-action services are built in the constructor and disposed at the end of
 * Execute, so each instance serves a single run.
 */
using VelteLix;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using System;
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using Excel = Microsoft.Office.Interop.Excel;
    
    public class ResultsInterpolation : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        /// <summary>
        /// _ExcelUtil, _ResultAction and _Dialog are not readonly because Execute disposes and
        /// clears them in its finally block.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private IResultAction _ResultAction;
        private IDialogService _Dialog;
        private readonly ILocalisationResolver _Localisation;
        private readonly IPropertiesUtil _PropertiesUtil;
        /// <summary>
        /// Created anew in each Execute from the comment data; it holds the user's choices once its
        /// dialog closes.
        /// </summary>
        private IInterpolationSelector _InterpolationSelector;
        private readonly IRennetorModelService _RennetorModelService;

        public string Expression { get; set; }
        public string Range { get; set; }
        public int ParamSetSelected { get; set; }
        public IParamSweepInfo ParameterSweepInfo { get; set; }
        public string CurrentTag { get; set; }
        public bool IncludeHeader { get; set; }

        public ResultsInterpolation(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            if (ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");
            if (rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");
            
            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _ResultAction = _Builder.CreateResultAction();
            _Dialog = _Builder.CreateDialogService();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
        }
    
        public void Execute()
        {
            try
            {
                #region    Evaluate Data Selection and Input Range Selection
                
                // The command warns and stops when the model has no solution data, before any
                // dialog is shown.
                if(_RennetorModelService.AnySolutionData(true) == false)
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }
                
                // If the active cell's comment came from an earlier run, it prefills the
                // selector's fields.
                IInterpolationCommentData interpolationCommentData = GetSelectedParameterSet();
                                    
                _InterpolationSelector = _Builder.CreateInterpolationSelector(_RennetorModelService, interpolationCommentData);
                _InterpolationSelector.Execute();
                
                // Cancelling the dialog ends the command without a message.
                if(_InterpolationSelector.IsSelected == false)
                    return;
                
                #endregion
                
                Range = _InterpolationSelector.Range;
                Expression = _InterpolationSelector.Expression;
                ParameterSweepInfo = _InterpolationSelector.ParameterSweepInfo;
                ParamSetSelected = _InterpolationSelector.ParamSetSelected;
                CurrentTag = _InterpolationSelector.CurrentTag;
                IncludeHeader = _InterpolationSelector.IncludeHeader;
                
                // An empty range or expression also ends the command without a message.
                if(string.IsNullOrEmpty(Range) || string.IsNullOrEmpty(Expression))
                    return;
                
                #region Export Data
                var solution = ParameterSweepInfo.Sol;
                // The chosen dataset names its geometry, and that geometry's space dimension sets
                // how many coordinate columns the input range must have.
                string geomTag = ((PropFeature)_RennetorModelService.Model.result().dataset(CurrentTag)).getString("geom");
                int spaceDimension = ((GeomInfo)_RennetorModelService.Model.geom(geomTag)).getSDim();
                
                Excel.Worksheet active_worksheet = _Active.GetOrAddActiveSheet();
                Excel.Range active_sheet_range = _Active.GetActiveCell();
                
                object test = null;
               
                try
                {
                    // Value2 of a multi-cell range is a two-dimensional object array, but a single
                    // cell yields a scalar, so a one-cell range ends the command here silently. An
                    // empty cell gives null, so GetType throws and the failure is reported as an
                    // illegal range, the same as an unparsable address.
                    test = active_worksheet.get_Range(Range).Value2;
                    if(!test.GetType().IsArray)
                        return;
                }
                catch(Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("Interpolation: {0}", ex));
                    throw new LiveLinkException(string.Format("{0}: {1}", _Localisation.LocalizeError("Illegal_range"), Range));
                }
                
                // Each row is one point: in a 3D geometry the range must have exactly three
                // columns, and the '#' in the message is replaced with 3.
                object[,] x_coords = (object[,])test;
                if( x_coords.GetLength(1) != spaceDimension)
                    throw new LiveLinkException(_Localisation.LocalizeError("x_columns_are_required").Replace("#", spaceDimension.ToString()));
                
                // Output is written starting at the active cell, so that cell must not lie inside
                // the input range: with input A1:C10, active cell B4 is refused and E1 is allowed.
                Excel.Range intersection = _RangeUtil.GetIntersection(active_worksheet.get_Range(Range), active_sheet_range);
                if(intersection != null)
                    throw new LiveLinkException(_Localisation.LocalizeError("Overlapping_ranges_are_not_permitted"));
                
                
                // Arguments go in this order: input range, dataset tag, expression, parameter
                // index, header flag. ResultsUpdate replays the same order from a stored comment.
                _ResultAction.InterpolationAction(active_sheet_range, _RennetorModelService, Range, CurrentTag, Expression, ParamSetSelected, IncludeHeader);
                #endregion
            }
            catch(Exception ex)
            {
                // Any failure above, including the LiveLinkException checks, is shown in an error
                // dialog instead of propagating.
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                if(_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
                if(_ExcelUtil != null)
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
        
        /// <summary>
        /// Get the selected parameter set from the comment in the active cell
        /// </summary>
        /// <returns></returns>
        private IInterpolationCommentData GetSelectedParameterSet()
        {
            // Builds the comment data from the keys expr, dataset, range, paramidx and header. A
            // key missing from the StringDictionary comes back as null.
            IInterpolationCommentData interpolationCommentData = new InterpolationCommentData();
            string comment = _ExcelUtil.GetComment(_Active.GetActiveCell());

            // parse into kvp's
            System.Collections.Specialized.StringDictionary cpl = _PropertiesUtil.ExtractValues(comment);
            
            interpolationCommentData.Expression = cpl["expr"];
            interpolationCommentData.DataSet = cpl["dataset"];
            interpolationCommentData.Range = cpl["range"];
            
            // Index of parameter set (-1 means deselected)
            string stringValue = cpl["paramidx"];
            // paramidx is stored 1-based, so '3' gives index 2, while '0' or an empty or missing
            // value gives -1. A non-numeric value makes int.Parse throw, and Execute reports that
            // in its error dialog.
            int dummy = (stringValue != null && stringValue.Length > 0) ? int.Parse(stringValue) : -1;
            
            // -1 means deselected
            interpolationCommentData.ParameterSetSelected = -1;
            if(dummy > 0)
                interpolationCommentData.ParameterSetSelected = (dummy-1);
            
            // Only the exact value 'yes' turns the header on; any other value, or a missing key,
            // leaves it off.
            interpolationCommentData.IncludeHeader = (cpl["header"] == "yes") ? true : false;
            
            return interpolationCommentData;
        }
    }
}
