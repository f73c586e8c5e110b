/*
 * Describes a file open or save dialog: a title, a start folder, an operation name and parallel
 * filter arrays. GetOperationType maps the operation name to the Type enum. GetFilter joins the
 * descriptions and extensions into the pipe-separated filter string that .NET file dialogs use.
 */
using System;
namespace Rennetor.NData {
    public class NFileDialog : NDialog {
        public string Title {get;set;}
        public string StartLocation{get;set;}
        public string Operation {private get; set;}
        public string[] FilterExtensions { get; set; }
        public string[] FilterDescriptions { get; set; }
        public string[] FilterNames {get; set;}
        public int FilterIndex { get; set; }

        public enum Type{Open, Save, SaveAndOverwrite};
        
        public NFileDialog():base() {
            this.Title = "";
            this.StartLocation = "";
            this.Operation = "";
            this.FilterDescriptions = new String[] {};
            this.FilterExtensions = new String[] {};
            this.FilterNames = new String[] {};
        }

        /// <summary>
        /// Only the exact, case-sensitive names match; any other value, such as "open", throws
        /// ArgumentException.
        /// </summary>
        public NFileDialog.Type GetOperationType() {
            if(this.Operation.Equals("Open")) {
                return NFileDialog.Type.Open;
            } else if(this.Operation.Equals("Save")) {
                return NFileDialog.Type.Save;
            } else if(this.Operation.Equals("SaveAndOverwrite")) {
                return NFileDialog.Type.SaveAndOverwrite;
            } else {
                throw new ArgumentException("Undefined NFileDialog operation type");
            }
        }


        /// <summary>
        /// Loops over FilterDescriptions and reads FilterExtensions at the same index, so the
        /// extensions array must be at least as long; FilterNames is not used. For example,
        /// {"Text","All"} with {"*.txt","*.*"} gives "Text|*.txt|All|*.*", and empty arrays give
        /// "".
        /// </summary>
        public String GetFilter() {
            System.Text.StringBuilder filter = new System.Text.StringBuilder();
            for(int i= 0; i < this.FilterDescriptions.Length; i++) {
                // A bar goes between pairs but never before the first one.
                if(filter.Length != 0) {
                    filter.Append("|");
                }
                filter.Append(this.FilterDescriptions[i]);
                filter.Append("|");
                filter.Append(this.FilterExtensions[i]);
            }
            return filter.ToString();
        }
    }
}
