/*
 * An update to one table cell, where Type is a bit mask of the flag constants that says which
 * parts of the update apply. Flags combine with OR, so VALUE | TOOLTIP is 0x9. A new update has
 * Type VALUE alone and starts with empty Values and Descriptions lists.
 */
using System.Collections.Generic;
namespace Rennetor.NData
{
    public class NTableCellUpdate{
        public static readonly int VALUE = 0x1;
        public static readonly int EDITABLE = 0x2;
        public static readonly int FOREGROUND = 0x4;
        public static readonly int TOOLTIP = 0x8;
        public static readonly int CHOICES = 0x10;
        public int Row{get;set;}
        public int Col{get;set;}
        public int Type{get;set;}
        public string Value{get;set;}
        public bool Editable{get;set;}
        public NColor Foreground{get;set;}
        public string ToolTip{get;set;}
        public List<string> Values {get;set;}
        public List<string> Descriptions {get;set;}

        public NTableCellUpdate():base(){
            this.Type = VALUE;
            this.Values = new List<string>();
            this.Descriptions = new List<string>();
        }
    }
}
