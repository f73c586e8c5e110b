namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System.Linq;

    using Microsoft.Office.Interop.Excel;

    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;
    using Rennetor.LiveLink.Excel.Ribbon.Properties;

    /// <summary>
    /// Interpolation selector.
    /// </summary>
    public class InterpolationSelector : IInterpolationSelector
    {
        /// <summary>
        /// The localisation.
        /// </summary>
        private readonly ILocalisationResolver _Localisation;

        /// <summary>
        /// The excel range util.
        /// </summary>
        private readonly IExcelRangeUtil _RangeUtil;

        /// <summary>
        /// The rennetor model service.
        /// </summary>
        private readonly IRennetorModelService _RennetorModelService;

        /// <summary>
        /// The ribbon service builder.
        /// </summary>
        private readonly IRibbonServiceBuilder _Builder;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.InterpolationSelector"/> class.
        /// </summary>
        /// <param name='ribbonServiceBuilder'>
        /// Ribbon service builder.
        /// </param>
        public InterpolationSelector(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IInterpolationCommentData interpolationData)
        {
            // Validate
            if (ribbonServiceBuilder == null)
            {
                throw new System.ArgumentNullException("ribbonServiceBuilder");
            }

            if (rennetorModelService == null)
            {
                throw new System.ArgumentNullException("rennetorModelService");
            }

            if (interpolationData == null)
            {
                throw new System.ArgumentNullException("interpolationData");
            }

            // Assign
            _RennetorModelService = rennetorModelService;
            _Builder = ribbonServiceBuilder;

            // IMPLEMENTERS NOTE: Localisation has to be done before the form is created
            _InterpolationCommentData = interpolationData;
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _Localisation = (_Builder as ICoreServiceBuilder).CreateLocalisationResolver();
            // Tags and data set names are read once per instance, so later model changes are not
            // seen until a new selector is built.
            Tags = _RennetorModelService.GetTags("Solution");
            DataSet = _RennetorModelService.GetResultDatasetNames("Solution");
            ParameterSweepInfo = new Core.ParamSweepInfo(_RennetorModelService);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets title.
        /// </summary>
        public string Title
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.LocalizeAndCapitalize("Interpolation", false);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets title for data set.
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

        /// <summary>
        /// Gets title for parameter.
        /// </summary>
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

        /// <summary>
        /// Gets title for expression.
        /// </summary>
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

        /// <summary>
        /// Gets title for coordinates.
        /// </summary>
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

        /// <summary>
        /// Gets text on the ok button.
        /// </summary>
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

        /// <summary>
        /// Gets text on cancel button.
        /// </summary>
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
        /// Gets icon.
        /// </summary>
        public System.Drawing.Icon FormIcon
        {
            // A new icon handle is made on each read of this property.
            get { return System.Drawing.Icon.FromHandle(Resources.llexcel_dice.GetHicon()); }
        }

        /// <summary>
        /// Gets text on include header checkbox.
        /// </summary>
        public string IncludeHeaderCheckboxText
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.LocalizeAndCapitalize("Include_header", false);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the select range text.
        /// </summary>
        /// <value>
        /// The select range text.
        /// </value>
        public string SelectRangeText{ get; private set; }

        /// <summary>
        /// Gets interpolated function name text.
        /// </summary>
        /// <value>
        /// Interpolated function name.
        /// </value>
        public string InterpolationText
        {
            get { return Title; }
        }

        /// <summary>
        /// Gets or sets the data set name.
        /// </summary>
        /// <value>
        /// List of datasetnames.
        /// </value>
        public string [] DataSet { get; set; }

        /// <summary>
        /// Gets or sets the data set selected.
        /// </summary>
        /// <value>
        /// Index of selected datasetname.
        /// </value>
        public int DataSetSelected { get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether data set enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if data set is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool DataSetEnabled { get; set;}

        /// <summary>
        /// Gets or sets the expression.
        /// </summary>
        /// <value>
        /// The expression.
        /// </value>
        public string Expression { get; set;}

        /// <summary>
        /// Gets or sets the coordinates.
        /// </summary>
        /// <value>
        /// Chosen coordinates as string.
        /// </value>
        public string Range { get; set;}

        /// <summary>
        /// Gets or sets the parameter set.
        /// </summary>
        /// <value>
        /// List of paramsets.
        /// </value>
        public string [] ParamSet { get; set;}

        /// <summary>
        /// Gets or sets the parameter set selected.
        /// </summary>
        /// <value>
        /// Index of selected paramset.
        /// </value>
        public int ParamSetSelected { get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether parameter set enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if parameter set is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool ParamSetEnabled { get; set;}

        /// <summary>
        /// Gets or sets the current name of the data set.
        /// </summary>
        /// <value>
        /// Current selected datasetname.
        /// </value>
        public string CurrentDataSet { get; set;}

        /// <summary>
        /// Gets or sets the tags.
        /// </summary>
        /// <value>
        /// The tags.
        /// </value>
        public string[] Tags { get; set; }

        /// <summary>
        /// Gets or sets the current tag.
        /// </summary>
        /// <value>
        /// The current tag container.
        /// </value>
        public string CurrentTag { get; set; }

        /// <summary>
        /// Gets or sets the parameter sweep info.
        /// </summary>
        /// <value>
        /// Information about all paramsets and datasets.
        /// </value>
        public IParamSweepInfo ParameterSweepInfo { get; private set;}

        /// <summary>
        /// Gets or sets a value indicating whether is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected { get; private set;}

        /// <summary>
        /// Gets or sets a value indicating whether include header checkbox is checked.
        /// </summary>
        /// <value>
        /// <c>true</c> if include header; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeHeader { get; set;}

        #endregion

        #region Member functions
        /// <summary>
        /// Execute this instance.
        /// </summary>
        public void Execute()
        {

            Range = string.IsNullOrEmpty(_InterpolationCommentData.Range) ?
                string.Empty : _InterpolationCommentData.Range;
            SelectRangeText = !string.IsNullOrEmpty(Range) ?
                Range : _Localisation.Localize("Select_range[excel]");
            Expression = string.IsNullOrEmpty(_InterpolationCommentData.Expression) ?
                string.Empty : _InterpolationCommentData.Expression;
            ParamSetSelected = _InterpolationCommentData.ParameterSetSelected;
            // The data set index resets to the first entry unless a stored name matches below.
            DataSetSelected = 0;
            IncludeHeader = _InterpolationCommentData.IncludeHeader;
            // With no data set names, ParamSet stays unset and the form opens with only the stored
            // range, expression and header flag.
            if (DataSet != null)
            {
                // The stored data set name is matched by substring, so the first entry that
                // contains it is selected, not necessarily an exact match.
                if (!string.IsNullOrEmpty(_InterpolationCommentData.DataSet) && DataSet.Where(x => x.Contains(_InterpolationCommentData.DataSet)).Any())
                {
                    DataSetSelected = DataSet.Select((d, i) => new {dataset=d, index=i})
                        .First(x => x.dataset.Contains(_InterpolationCommentData.DataSet)).index;
                    // Sweep info is loaded for the stored data set so the parameter list matches
                    // it before the form opens.
                    ParameterSweepInfo.GetSweepInfo(_InterpolationCommentData.DataSet);
                    ParamSet = ParameterSweepInfo.ParamStrings;
                }
            }

            // IsSelected is reset on every run, so a cancelled dialog never keeps an earlier OK.
            IsSelected = false;
            // The form is kept in a field while shown because SelectRange passes it to the range
            // picker.
            using (_Form = new SelectInterp(this))
            {
                if (_Form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Selects the data set.
        /// </summary>
        /// <param name='tag'>
        /// Tag.
        /// </param>
        public void SelectDataSet(string tag)
        {
            // An empty tag selects the first tag as current without changing DataSetSelected; this
            // throws if Tags is empty.
            if (tag == "")
            {
                CurrentDataSet = Tags[0];
                return;
            }

            // An unknown tag falls back to index 0 and the first tag, so the selection is never
            // left at -1.
            int index = Tags.ToList().IndexOf(tag);
            if (index >= 0)
            {
                DataSetSelected = index;
                CurrentDataSet = tag;
            }
            else
            {
                DataSetSelected = 0;
                CurrentDataSet = Tags[0];
            }
        }

        /// <summary>
        /// Selects the range.
        /// </summary>
        /// <returns>
        /// The range.
        /// </returns>
        public Range SelectRange()
        {
            return _RangeUtil.DoSelect(Title, InterpolationText, SelectRangeText, _Form);
        }

        /// <summary>
        /// Gets the range address.
        /// </summary>
        /// <returns>
        /// The address.
        /// </returns>
        /// <param name='range'>
        /// Range.
        /// </param>
        public string GetRangeAddress(Range range)
        {
            return _RangeUtil.Range2String(range);
        }
        #endregion

        /// <summary>
        /// The form the interpolation selector is containing.
        /// </summary>
        private SelectInterp _Form;

        private readonly IInterpolationCommentData _InterpolationCommentData;
    }
}
