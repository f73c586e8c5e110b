/*
 * A tree widget with its root items, selected entries and size settings. SelectionMode arrives as
 * the string "SINGLE" or "MULTIPLE", and GetSelectionMode maps it to the nested enum. Any other
 * value, including null or lower case, throws ArgumentException. Children and Selection start
 * empty and MinHeight starts at -1.
 */
using System;
using System.Collections.Generic;
namespace Rennetor.NData
{
    public class NTree : NWidget{
        public string SelectionMode{get;set;}
        public int Height {get;set;}
        public int Width {get;set;}
        public int  MinHeight {get;set;}
        public bool ExtendedTreeItem {get;set;}
        public bool UseToolTips { get;set;}
        public bool ReselectOnFocus {get;set;}
        public List<NTreeItem> Children {get;set;}
        public List<string> Selection {get;set;}

        public NTree():base(){
            this.Children = new List<NTreeItem>();
            this.Selection = new List<string>();
            this.MinHeight = -1;
        }

        public enum TreeSelectionMode{Single, Multiple};

        public TreeSelectionMode GetSelectionMode(){
            switch(this.SelectionMode){
                case "SINGLE":
                    return TreeSelectionMode.Single;
                case "MULTIPLE":
                    return TreeSelectionMode.Multiple;
                default:
                    throw new ArgumentException("Unknown selection mode.");
            }
        }
    }
}
