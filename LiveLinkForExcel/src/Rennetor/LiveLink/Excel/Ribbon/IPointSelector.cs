using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Chooses points from a dataset; RennetorPointsSelected holds the chosen point indices.
    /// </summary>
    public interface IPointSelector : ICommand
    {
        string DataSet { get; set; }
        string Expression { get; set; }
        string[] PointsDataSetList { get; set; }
        Int32[] PointsDataSetListSelected { get; set; }
        Int32[] RennetorPointsSelected { get; }
        IDialogProperties DialogProperties { get; set; }
        Boolean IsSelected { get; }
        /// <summary>
        /// Fills the point list for the named dataset; call it before reading the selection.
        /// </summary>
        void GetPoints(string dataset);
        string[] Tags { get; set; }
    }
}
