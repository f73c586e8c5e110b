/*
 * Supplies the localized captions and the editable state for the interpolation dialog, and runs
 * that dialog. The constructor reads tag and result data-set names for "Solution" from the model
 * service and creates the sweep helper. Execute restores the last expression, range, parameter
 * index, header flag and data set from the comment data, then shows SelectInterp modally with this
 * object as its source and reports the outcome through IsSelected. While the dialog is open,
 * SelectRange and GetRangeAddress delegate to the range utility, and SelectDataSet keeps
 * CurrentDataSet and DataSetSelected in step with Tags.
 */
using System;
using System.Drawing;
using System.Linq;
using LLutil;
using Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class InterpolationSelector : IInterpolationSelector, ICommand
    {

		private readonly ILocalisationResolver _Localisation;
        private readonly IExcelRangeUtil _RangeUtil;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ICommonServiceBuilder _Builder;
        /// <summary>
        /// Set only inside Execute's using block, and SelectRange passes it to the range utility,
        /// so SelectRange hands over a live form only while the dialog is shown; afterwards the
        /// field still refers to the disposed form.
        /// </summary>
        private SelectInterp _Form;
        private readonly IInterpolationCommentData _InterpolationCommentData;

        #region Property Signatures

        public string Title
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.LocalizeAndCapitalize("Interpolation");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Like every caption here, this falls back to an empty string when no localisation
        /// resolver is present; it appends a colon to the localized text, so a localized result X
        /// becomes "X:".
        /// </summary>
        public string DataSetLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Data_set"));
                }
                return string.Empty;
            }
        }

        public string ParameterLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Parameter"));
                }
                return string.Empty;
            }
        }

        public string ExpressionLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Expression"));
                }
                return string.Empty;
            }
        }

        public string CoordinatesLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Coordinates_from_cell_range"));
                }
                return string.Empty;
            }
        }

        public string OkButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("OK");
                }
                return string.Empty;
            }
        }

        public string CancelButtonText
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Cancel");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Each read builds a new Icon from a fresh HICON taken from the embedded bitmap.
        /// </summary>
        public Icon FormIcon
        {
            get
            {
                return Icon.FromHandle(ExcelAddIn1.Properties.Resources.llexcel_dice.GetHicon());
            }
        }

        public string IncludeHeaderCheckboxText
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.LocalizeAndCapitalize("Include_header");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Set by Execute to the stored range address when one exists, otherwise to the localized
        /// select-range prompt.
        /// </summary>
        public string SelectRangeText { get; private set; }

        #endregion

        #region Property Values

        public string InterpolationText
        {
            get
            {
                return Title;
            }
        }

        public string[] DataSet { get; set; }
        public int DataSetSelected { get; set; }
        public bool DataSetEnabled { get; set; }
        public string Expression { get; set; }
        public string Range { get; set; }
        public string[] ParamSet { get; set; }
        public int ParamSetSelected { get; set; }
        public bool ParamSetEnabled { get; set; }
        public string CurrentDataSet { get; set; }
		public string[] Tags { get; set; }
		public string CurrentTag { get; set; }
        /// <summary>
        /// Loaded with sweep data in Execute only when a stored data set matches; ParamSet is
        /// copied from its ParamStrings at that point.
        /// </summary>
        public IParamSweepInfo ParameterSweepInfo { get; private set; }
        public bool IsSelected { get; private set; }
        public bool IncludeHeader { get; set; }

        #endregion

        #region Controller Implementation

        /// <summary>
        /// All three dependencies are required. The range utility and localisation resolver come
        /// from the builder, and Tags and DataSet are read only here, not on each Execute.
        /// </summary>
        public InterpolationSelector(IRennetorModelService rennetorModelService, ICommonServiceBuilder commonServiceBuilder, IInterpolationCommentData interpolationData)
        {
            if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
            if (commonServiceBuilder == null) throw new ArgumentNullException("commonServiceBuilder");
            if (interpolationData == null) throw new ArgumentNullException("interpolationData");
            _RennetorModelService = rennetorModelService;
            _Builder = commonServiceBuilder;
            _InterpolationCommentData = interpolationData;
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _Localisation = _Builder.CreateLocalisationResolver();
            Tags = _RennetorModelService.GetTags("Solution");
            DataSet = _RennetorModelService.GetResultDatasetNames("Solution");
            ParameterSweepInfo = new ParamSweepInfo(_RennetorModelService);
        }

        #endregion


        #region Methods

        public void Execute()
        {
            // Null or empty stored values become empty strings, so the dialog gets no null text
            // for range or expression.
            Range = string.IsNullOrEmpty(_InterpolationCommentData.Range) ? string.Empty : _InterpolationCommentData.Range;
            SelectRangeText = !string.IsNullOrEmpty(Range) ? Range : _Localisation.Localize("Select_range[excel]");

            Expression = string.IsNullOrEmpty(_InterpolationCommentData.Expression) ? string.Empty : _InterpolationCommentData.Expression;
            ParamSetSelected = _InterpolationCommentData.ParameterSetSelected;
            // Reset to the first entry before matching, so a missing or unmatched stored data set
            // falls back to index 0.
            DataSetSelected = 0;
            IncludeHeader = _InterpolationCommentData.IncludeHeader;

            // The match uses substring containment, not equality, and the first hit wins: with
            // DataSet {"set10", "set1"} and a stored name "set1", index 0 is chosen. ParamSet is
            // refreshed only on a match and otherwise keeps its previous value.
            if (DataSet != null && !string.IsNullOrEmpty(_InterpolationCommentData.DataSet) && DataSet.Where(x => x.Contains(_InterpolationCommentData.DataSet)).Any())
            {
                DataSetSelected = DataSet.Select((d, i) => new { dataset = d, index = i }).First(x => x.dataset.Contains(_InterpolationCommentData.DataSet)).index;
                ParameterSweepInfo.GetSweepInfo(_InterpolationCommentData.DataSet);
                ParamSet = ParameterSweepInfo.ParamStrings; 
            }

            // Cleared before showing, so any dialog result other than OK, including closing the
            // window, leaves IsSelected false.
            IsSelected = false;
            using (_Form = new SelectInterp(this))
            {
                if (_Form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    IsSelected = true;
                }
            }
        }

        /// <summary>
        /// An empty tag selects the first tag and leaves DataSetSelected unchanged. A known tag
        /// stores its position within Tags as DataSetSelected. An unknown or null tag falls back to
        /// position 0 and the first tag. With Tags {"a","b"}, "b" gives index 1, and "c" gives 0
        /// and "a". An empty Tags array makes the fallback branches throw.
        /// </summary>
        public void SelectDataSet(string tag)
        {

			if (tag == "")
			{
				CurrentDataSet = Tags[0];
			}
			else {
				int index = Tags.ToList().IndexOf(tag);
				if (index >= 0)
				{
					DataSetSelected = index;
					CurrentDataSet = tag;

				}
				else {
					DataSetSelected = 0;
					CurrentDataSet = Tags[0];
				}
			}
        }

        /// <summary>
        /// Passes the dialog title, caption, prompt text and the open form to the range utility and
        /// returns the range it yields.
        /// </summary>
        public Range SelectRange()
        {
            return _RangeUtil.DoSelect(Title, InterpolationText, SelectRangeText, _Form);
        }

        public string GetRangeAddress(Range range)
        {
            return _RangeUtil.Range2String(range);
        }

        #endregion

    }
}
