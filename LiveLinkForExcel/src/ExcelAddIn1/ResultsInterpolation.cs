/*
 * A ribbon command that interpolates an expression at coordinates taken from a worksheet range and
 * writes the result at the active cell. It requires a running server and solution data. Earlier
 * settings are parsed from the active cell's comment and used to prefill the interpolation
 * selector. After a selection, the chosen values are copied into the public properties. The range
 * must hold several cells, with one column per space dimension of the dataset's geometry, and must
 * not overlap the active cell. InterpolationAction then does the work. Every exception becomes an
 * error dialog, and the finally block disposes the services, so an instance runs once.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using VelteLix;
using ExcelAddIn1.llex;
using LLbl;
using LLrg;
using LLutil;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ExcelAddIn1
{
    public class ResultsInterpolation : ICommand
    {

        /// <summary>
        /// These properties are filled from the selector during Execute and passed on from there.
        /// </summary>
        public string Expression { get; set; }

        public string Range { get; set; }

        public int ParamSetSelected { get; set; }

        public IParamSweepInfo ParameterSweepInfo { get; set; }

        public string CurrentTag { get; set; }

        public bool IncludeHeader { get; set; }

        #region field members

        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private IResultAction _ResultAction;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly ILocalisationResolver _Localisation;
        private readonly IPropertiesUtil _PropertiesUtil;
        private IInterpolationSelector _InterpolationSelector;
        private readonly IRennetorModelService _RennetorModelService;

        #endregion

        #region constructors

        public ResultsInterpolation(
            ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;

            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _ResultAction = _Builder.CreateResultAction();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
        }

        #endregion

        #region Public members

        public void Execute()
        {
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }

                // check solutions data available
                if (!_RennetorModelService.AnySolutionData(true))
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                Range activeRange = _Active.GetActiveCell();
                IInterpolationCommentData commentData = GetSelectedParameterSet();
                _InterpolationSelector = _Builder.CreateInterpolationSelector(_RennetorModelService, commentData);

                _InterpolationSelector.Execute();
                if (!_InterpolationSelector.IsSelected)
                {
                    return;
                }

                // The selector's choices are copied into the public properties before validation,
                // so they hold the selection even when validation fails.
                Range = _InterpolationSelector.Range;
                Expression = _InterpolationSelector.Expression;
                ParameterSweepInfo = _InterpolationSelector.ParameterSweepInfo;
                ParamSetSelected = _InterpolationSelector.ParamSetSelected;
                CurrentTag = _InterpolationSelector.CurrentTag;
                IncludeHeader = _InterpolationSelector.IncludeHeader;

                // An empty range or expression ends the command silently, without a warning.
                if (string.IsNullOrEmpty(Range) || string.IsNullOrEmpty(Expression))
                {
                    return;
                }

                string[] solutions = ParameterSweepInfo.Sol;

                string geomtag = _RennetorModelService.Model.result().dataset(CurrentTag).getString("geom");
                int sdim = _RennetorModelService.Model.geom(geomtag).getSDim();

                // check ranges
                Worksheet sheet = _Active.GetOrAddActiveSheet();
                Range activeRng = _Active.GetActiveCell();
                object val;
                Range data;
                // Any failure while reading the range, such as a malformed address, is logged to
                // debug output. It is rethrown as a localized Illegal_range error that names the
                // range. A single cell's value is not an array, so the command returns without
                // output.
                try
                {
                    data = sheet.get_Range(Range);
                    val = data.Value2;
                    if (!val.GetType().IsArray)
                    {
                        return;
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine(string.Format("Interpolation: {0}", e));
                    throw new Exception(string.Format("{0}: {1}", _Localisation.LocalizeError("Illegal_range"), Range));
                }

                object[,] vals = (object[,])val;
                // The column count must equal the space dimension; for example, a 3D geometry
                // needs three columns. The "#" in the localized message is replaced by that
                // number.
                if (vals.GetLength(1) != sdim)
                {
                    throw new Exception(
                        _Localisation.LocalizeError("x_columns_are_required").Replace("#", sdim.ToString(CultureInfo.InvariantCulture)));
                }

                // The results start at the active cell, so an active cell inside the coordinate
                // range is rejected. A null intersection means there is no overlap.
                Range overlap = _RangeUtil.GetIntersection(sheet.get_Range(Range), activeRng);
                if (overlap != null)
                {
                    throw new Exception(_Localisation.LocalizeError("Overlapping_ranges_are_not_permitted"));
                }

                _ResultAction.InterpolationAction(activeRng, _RennetorModelService, Range, CurrentTag, Expression, ParamSetSelected, IncludeHeader);
            }
#pragma warning disable 168
            catch (Exception e)
#pragma warning restore 168
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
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
                if (_ResultAction != null)
                {
                    _ResultAction.Dispose();
                    _ResultAction = null;
                }
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds the selector's initial values from key/value pairs in the active cell's comment.
        /// Missing keys give null through StringDictionary.
        /// </summary>
        private IInterpolationCommentData GetSelectedParameterSet()
        {
            IInterpolationCommentData result = new InterpolationCommentData();
            string txt = _ExcelUtil.GetComment(_Active.GetActiveCell());
            StringDictionary values = _PropertiesUtil.ExtractValues(txt);
            result.Expression = values["expr"];
            result.DataSet = values["dataset"];
            result.Range = values["range"];
            string paramidx = values["paramidx"];
            // paramidx is stored 1-based and converted to 0-based; for example, "3" becomes 2. An
            // absent, empty or non-positive value gives -1. Non-numeric text makes int.Parse
            // throw, and Execute reports that through its error dialog.
            int iparamidx = paramidx != null && paramidx.Length > 0 ? int.Parse(paramidx, CultureInfo.InvariantCulture) : -1;
            result.ParameterSetSelected = -1;
            if (iparamidx > 0)
            {
                result.ParameterSetSelected = iparamidx - 1;
            }
            // Only the exact value "yes" turns the header on.
            result.IncludeHeader = values["header"] == "yes";
            return result;
        }

        #endregion


    }
}
