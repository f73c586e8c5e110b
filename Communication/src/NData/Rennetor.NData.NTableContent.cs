/*
 * A full table snapshot: cell data as a list of string arrays with a parallel list of editable
 * flags, plus foregrounds, tooltips and choice columns for single cells, all starting as empty
 * lists.
 */
using System.Collections.Generic;
using Util;
namespace Rennetor.NData
{
    public class NTableContent{
        public List<string[]> Data {get;set;}
        public List<bool[]> Editable {get;set;}
        public List<NTableCellForeground> Foregrounds {get;set;}
        public List<NTableCellToolTip> ToolTips {get; set;}
        public List<NTableChoiceColumn> ChoiceData {get; set;}


        public NTableContent(): base() {
            Data = new List<string[]>();
            Editable = new List<bool[]>();
            Foregrounds = new List<NTableCellForeground>();
            ToolTips = new List<NTableCellToolTip>();
            ChoiceData = new List<NTableChoiceColumn>();
        }
    }
}
