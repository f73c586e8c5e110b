/*
 * Connects the interpolation dialog to the InterpolationSelector command. Bind copies labels,
 * range, datasets and parameter values from the command into the view. The handlers reload the
 * parameter list when the dataset changes and let the user pick a range on a sheet, and OnOkClick
 * writes the view's state back. The view's dataset index is used as an index into the command's
 * Tags array, so both must keep the same order.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Microsoft.Office.Interop.Excel;
using System;
using System.Diagnostics;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class SelectInterpolationController : IFormController
    {
        private readonly ISelectInterpView _View;

        private readonly ICommand _Command;

        public SelectInterpolationController(ISelectInterpView view, ICommand command)
        {
            if (view == null) throw new ArgumentNullException("selectinterpview");
            if (command == null) throw new ArgumentNullException("command");

            _View = view;
            _Command = command;

            Bind();
        }

        public void Bind()
        {
            InterpolationSelector ip = _Command as InterpolationSelector;

            _View.Title = ip.Title;
            _View.OkButton = ip.OkButton;
            _View.CancelButtonText = ip.CancelButtonText;
            _View.CoordinatesLabel = ip.CoordinatesLabel;
            _View.DataSetLabel = ip.DataSetLabel;
            _View.Expression = ip.Expression;
            _View.ExpressionLabel = ip.ExpressionLabel;
            _View.FormIcon = ip.FormIcon;
            _View.InterpolationText = ip.InterpolationText;
            _View.ParameterLabel = ip.ParameterLabel;
            _View.SelectRangeText = ip.SelectRangeText;

            _View.Range = ip.Range;
            // A null array becomes empty, so the Length test below cannot fail, and an empty list
            // disables its combo box.
            _View.ParamSet = ip.ParamSet ?? new string[] { };
            _View.ParamSetEnabled = _View.ParamSet.Length > 0;
            _View.ParamSetSelected = ip.ParamSetSelected;
            _View.CurrentDataSet = ip.CurrentDataSet;

            _View.DataSet = ip.DataSet ?? new string[] { };
            _View.DataSetSelected = ip.DataSetSelected;
            _View.DataSetEnabled = _View.DataSet.Length > 0;


            _View.IncludeHeader = ip.IncludeHeader;
            _View.IncludeHeaderCheckboxText = ip.IncludeHeaderCheckboxText;
        }


        public void OnDataSetSelectedIndexChanged()
        {
            InterpolationSelector ip = _Command as InterpolationSelector;

            // The view index picks the matching tag: for example, the second dataset (index 1)
            // gives Tags[1]. This handler assumes a dataset is selected.
            ip.CurrentDataSet = ip.Tags[_View.DataSetSelected];
            ip.ParameterSweepInfo.GetSweepInfo(ip.CurrentDataSet);

            // A dataset without a parameter sweep gets a single empty entry, selection -1 and a
            // disabled box; otherwise, the first parameter value is selected.
            if (ip.ParameterSweepInfo.ParamStrings == null)
            {
                string [] l={""};
                ip.ParamSet = l;
                ip.ParamSetSelected = -1;
                ip.ParamSetEnabled = false;
            }
            else
            {
                ip.ParamSet = ip.ParameterSweepInfo.ParamStrings;
                ip.ParamSetEnabled = true;
                ip.ParamSetSelected = 0;
            }

            _View.ParamSet = ip.ParamSet;
            _View.ParamSetEnabled = ip.ParamSetEnabled;
            _View.ParamSetSelected = ip.ParamSetSelected;
        }

        public void OnRangeButtonClick()
        {
            InterpolationSelector ip = _Command as InterpolationSelector;

            string range = _View.SelectRangeText;
            // SelectRange returns null when the user cancels, and the text box then keeps its
            // previous value.
            Range rangeobj = ip.SelectRange();

            if (rangeobj == null) 
            {
                // User clicked cancel, just ignore the click
                return;
            } 
            else 
            {
                range = ip.GetRangeAddress(rangeobj);
                // The address and the parent sheet's name go to the debug trace only; just the
                // address reaches the view.
                Debug.WriteLine(range);

                object parentO = rangeobj.Parent;
                Debug.WriteLine(((Worksheet)parentO).Name);                                                                   
            }

            _View.SelectRangeText = range;
        }

        public void OnOkClick()
        {
            InterpolationSelector ip = _Command as InterpolationSelector;

            ip.Expression = _View.Expression.Trim();
            ip.Range = _View.SelectRangeText.Trim();
            // With no dataset selected (-1), CurrentTag keeps its earlier value.
            if (_View.DataSetSelected >= 0)
                ip.CurrentTag = ip.Tags[_View.DataSetSelected];
            // The view index is zero-based, and the command stores it one higher: the first
            // parameter (0) becomes 1, and no selection (-1) becomes 0.
            ip.ParamSetSelected = _View.ParamSetSelected + 1;
            ip.IncludeHeader = _View.IncludeHeader;
        }   
    }
}
