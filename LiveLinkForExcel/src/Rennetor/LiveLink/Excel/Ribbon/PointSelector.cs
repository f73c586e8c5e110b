/*
 * Shows a modal SelectPoint dialog for evaluating an expression at chosen points of a solution
 * data set, prefilled from the active cell. If the cell comment holds a saved "RENNETOR EvalPoint"
 * property string, its expression, data set and point indices restore the earlier choice;
 * otherwise the defaults from the constants apply. Stored point indices are one-based and the list
 * uses zero-based ones, so they are converted on the way in and back on OK, when
 * RennetorPointsSelected holds the result. The dialog and Excel helpers are disposed when Execute
 * ends, so an instance supports one Execute call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Microsoft.Office.Interop.Excel;
using System.Linq;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Excel = Microsoft.Office.Interop.Excel;

    public class PointSelector : IPointSelector, ICommand
    {
        #region Fields

        private readonly IConstants _Constants;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IRennetorModelService _RennetorModelService;
        /// <summary>
        /// Not readonly because Execute disposes and clears it, like _ExcelUtil.
        /// </summary>
        private IDialogService _Dialog;
        private SelectPoint _Form;

        #endregion

        #region Constructors

        public PointSelector(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            this._Builder = ribbonServiceBuilder;
            this._RennetorModelService = rennetorModelService;
            this._Localisation = this._Builder.CreateLocalisationResolver();
            this._ExcelUtil = this._Builder.CreateExcelUtil();
            this._Active = this._Builder.CreateExcelActive();
            this._Dialog = this._Builder.CreateDialogService();
            this._Constants = this._Builder.CreateConstants();
        }

        #endregion

        #region Properties

        public IDialogProperties DialogProperties { get; set; }

        public bool IsSelected { get; private set; }

        public string DataSetLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Data_set")) : string.Empty;
            }
        }

        public string SelectionLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Selection")) : string.Empty;
            }
        }

        public string ExpressionLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Expression")) : string.Empty;
            }
        }

        public string OkButton
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("OK") : string.Empty;
            }
        }

        public string CancelButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Cancel") : string.Empty;
            }
        }

        public Icon FormIcon
        {
            get
            {
					return Icon.FromHandle(Rennetor.LiveLink.Excel.Ribbon.Properties.Resources.llexcel_dice.GetHicon());
            }
        }

        public string Title
        {
            get
            {
                return this._Localisation != null ? this._Localisation.LocalizeAndCapitalize("Point_evaluation", false) : string.Empty;
            }
        }

        public string NoExpression
        {
            get
            {
                return this._Localisation != null ? this._Localisation.LocalizeError("Expression_can_not_be_empty") : string.Empty;
            }
        }

        public string NoPointsSelected
        {
            get
            {
                return this._Localisation != null ? this._Localisation.LocalizeError("No_points_selected") : string.Empty;
            }
        }

        /// <summary>
        /// Lets the user pick several points with Shift and Ctrl.
        /// </summary>
        public SelectionMode PointsListSelectionMode
        {
            get
            {
                return SelectionMode.MultiExtended;
            }
        }

        public int DataSetSelected { get; set; }

        public string DataSet { get; set; }

        public string Expression { get; set; }

        public string[] PointsDataSet { get; set; }

        public string[] Tags { get; set; }

        /// <summary>
        /// Index of DataSet within Tags.
        /// </summary>
        public int PointsDataSetSelected { get; set; }

        public string[] PointsDataSetList { get; set; }

        /// <summary>
        /// Zero-based indices selected in the points list.
        /// </summary>
        public int[] PointsDataSetListSelected { get; set; }

        /// <summary>
        /// One-based point indices, as stored in the cell comment and returned after OK.
        /// </summary>
        public int[] RennetorPointsSelected { get; private set; }

        #endregion

        #region Public Methods

        public void Execute()
        {
            try
            {
                this.IsSelected = false;
                Excel.Range cell = this._Active.GetActiveCell();

                string comment = this._ExcelUtil.GetComment(cell);

                // Starts from default properties; a comment from an earlier evaluation overwrites
                // them.
                var dialogProperties = new DialogProperties(this._Constants.PropertiesEvalpoint);

                // Only comments containing the marker are parsed, so ordinary cell comments are
                // ignored.
                if (!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR EvalPoint"))
                {
                    dialogProperties.SetFromString(comment);
                }

                //Point selection
                this.Tags = this._RennetorModelService.GetTags("Solution");
                this.Expression = dialogProperties.GetString("expr");
                string expressedTag = dialogProperties.GetString("dataset");
                // Must run before the points are loaded because it sets DataSet.
                this.SetPointsDataSetSelectedIndex(expressedTag);
                this.PointsDataSetList = this._RennetorModelService.GetPoints(this.DataSet);
                // Runs before the null check below, but skips the conversion itself when the list
                // is null or empty.
                this.SetPointsListSelectedIndex(dialogProperties.GetIntArray("idx"));

                // With no points, the dialog is not shown and IsSelected stays false.
                if (this.PointsDataSetList == null)
                {
                    this._Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                using (this._Form = new SelectPoint(this))
                {
                    if (this._Form.ShowDialog() == DialogResult.OK)
                    {
                        // Converts the dialog's selection back to one-based indices before the
                        // result is confirmed.
                        this.SetRennetorPoints();
                        this.IsSelected = true;
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early return for missing points.
                if (this._Dialog != null)
                {
                    this._Dialog.Dispose();
                    this._Dialog = null;
                }

                if (this._ExcelUtil != null)
                {
                    this._ExcelUtil.Dispose();
                    this._ExcelUtil = null;
                }
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Chooses the data set from a saved tag. An empty tag selects Tags[0] but leaves
        /// PointsDataSetSelected unchanged. A tag found in Tags is selected at its index, and an
        /// unknown tag falls back to index 0. Tags must hold at least one entry.
        /// </summary>
        private void SetPointsDataSetSelectedIndex(string tag)
        {
            if (tag == "")
            {
                this.DataSet = this.Tags[0];
                return;
            }

            var tagindex = this.Tags.ToList().IndexOf(tag);
            if (tagindex >= 0)
            {
                this.PointsDataSetSelected = tagindex;
                this.DataSet = tag;
            }
            else
            {
                this.PointsDataSetSelected = 0;
                this.DataSet = this.Tags[0];
            }
        }

        private void SetPointsListSelectedIndex(int[] index)
        {
            // With no saved indices, the list selection is left untouched.
            if (index == null || index.Length == 0)
            {
                return;
            }

            if (index.Length > 0 && this.PointsDataSetList != null && this.PointsDataSetList.Count() > 0)
            {
                this.RennetorPointsSelected = index;
                this.SetPointsDataSetSelected();
            }
        }

        /// <summary>
        /// Replaces the points list for another data set without changing any selection.
        /// </summary>
        public void GetPoints(string dataset)
        {
            this.PointsDataSetList = this._RennetorModelService.GetPoints(dataset);
        }

        /// <summary>
        /// Converts one-based to zero-based: saved {1, 3} becomes {0, 2}.
        /// </summary>
        private void SetPointsDataSetSelected()
        {
            this.PointsDataSetListSelected = new int[this.RennetorPointsSelected.Length];
            for (var i = 0; i < this.RennetorPointsSelected.Length; i++)
            {
                this.PointsDataSetListSelected[i] = this.RennetorPointsSelected[i] - 1;
            }
        }

        /// <summary>
        /// Inverse of SetPointsDataSetSelected: list selection {0, 2} becomes {1, 3}.
        /// PointsDataSetListSelected must be non-null here.
        /// </summary>
        private void SetRennetorPoints()
        {
            this.RennetorPointsSelected = new int[this.PointsDataSetListSelected.Length];
            for (var i = 0; i < this.PointsDataSetListSelected.Length; i++)
            {
                this.RennetorPointsSelected[i] = this.PointsDataSetListSelected[i] + 1;
            }
        }

        #endregion
    }
}
