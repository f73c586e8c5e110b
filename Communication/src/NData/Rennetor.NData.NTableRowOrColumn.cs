/*
 * Data for one added row or column: its cell strings, editable flags, cell foregrounds, tooltips
 * and choices. The lists start empty, but Editable starts null.
 */
using System.Collections.Generic;
namespace Rennetor.NData
{
    public class NTableRowOrColumn{
        public List<string> Data {get;set;}
        public bool[] Editable {get;set;}
        public List<NTableCellForeground> Foregrounds {get;set;}
        public List<NTableCellToolTip> ToolTips {get; set;}

        public List<NTableColumnChoices> Choices {get;set;}
        public NTableRowOrColumn():base(){
            this.Data = new List<string>();
            this.Foregrounds = new List<NTableCellForeground>();
            this.ToolTips = new List<NTableCellToolTip>();
            this.Choices = new List<NTableColumnChoices>();
        }
    }
}
