/*
 * Connects the point-evaluation dialog to a PointSelector command. The constructor fills labels,
 * datasets and the point list from the command. Changing the dataset reloads the points for that
 * dataset, and OK copies the chosen dataset, points and expression back. The view's dataset list
 * is the command's Tags, so a view index selects the matching tag.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class SelectPointController : IFormController
    {
        private readonly ISelectPointView _View;

        private readonly ICommand _Command;

        public SelectPointController(ISelectPointView view, ICommand command)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (command == null) throw new ArgumentNullException("command");

            _View = view;
            _Command = command;

            Bind();
        }

        public void Bind()
        {
            PointSelector p = _Command as PointSelector;

            _View.Title = p.Title;
            _View.OkButton = p.OkButton;
            _View.CancelButtonText = p.CancelButtonText;
            _View.DataSetLabel = p.DataSetLabel;
            _View.ExpressionLabel = p.ExpressionLabel;
            _View.SelectionLabel = p.SelectionLabel;
            _View.FormIcon = p.FormIcon;
            _View.NoExpression = p.NoExpression;
            _View.NoPointsSelected = p.NoPointsSelected;

            _View.Expression = p.Expression;

            _View.DataSets = p.Tags;
            _View.DataSetsSelected = p.PointsDataSetSelected;
            _View.PointsDataSetList = p.PointsDataSetList;
            _View.PointsListSelectionMode = p.PointsListSelectionMode;

            // A null selection is not passed on, so the view keeps its own initial selection.
            if (p.PointsDataSetListSelected != null)
                _View.PointsListSelectedMulti = p.PointsDataSetListSelected;
        }

        public void OnOkClick()
        {
            PointSelector p = _Command as PointSelector;

            p.DataSetSelected = _View.DataSetsSelected;
            // The dataset name is taken from the view's list at the selected index, so a selection
            // is expected here; an index of -1 would throw.
            p.DataSet = _View.DataSets[_View.DataSetsSelected];

            p.PointsDataSetListSelected= _View.PointsListSelectedMulti;

            p.Expression = _View.Expression;
        }

        public void OnDataSetSelectedIndexChanged()
        {
            PointSelector p = _Command as PointSelector;
            int dataSetsSelected = _View.DataSetsSelected;
            p.DataSet = p.Tags[dataSetsSelected];

            // After GetPoints, the command's point list is read again and pushed to the view; no
            // earlier point selection is reapplied.
            p.GetPoints(p.DataSet);
            _View.PointsDataSetList = p.PointsDataSetList;
        }

    }
}
