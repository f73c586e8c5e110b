/*
 * Describes a question dialog: its text, which buttons to show, default and escape answers given
 * as enum names, custom button names and an icon name. QuestionType goes through a fixed switch,
 * while the icon and answers go through case-sensitive Enum.Parse, which throws on unknown names.
 * For a custom dialog, GetCustomResult turns the client's Yes, No or Cancel result into the
 * matching entry of ButtonNames.
 */
using System;
namespace Rennetor.NData {
    
    public class NQuestionDialog : NDialog {
        public string Title{get;set;}
        public string Question{get; set;}
        public string QuestionType {get;set;}
        public string EscapeAnswer{get;set;}
        public string DefaultAnswer{get;set;}
        public string[] ButtonNames { get; set; }
        public string[] ButtonDescriptions { get; set; }
        public string Icon {get;set;}
        
        public enum Button {
                YES_NO,
                YES_NO_CANCEL,
                OK_CANCEL,
                Custom
        };
        
        public enum Result {
                YES,
                NO,
                OK,
                CANCEL,
                CUSTOM1,
                CUSTOM2,
                CUSTOM3
        };
        
                
        public enum DlgImage {
                ERROR,
                INFORMATION,
                QUESTION,
                WARNING,
                NO_IMAGE
        };
        
        public NQuestionDialog():base() {
            
        }

        /// <summary>
        /// A null Icon falls back to QUESTION. Any other value must exactly match a DlgImage name,
        /// such as "WARNING", or the parse throws.
        /// </summary>
        public NQuestionDialog.DlgImage GetIcon (){
            return this.Icon == null ? NQuestionDialog.DlgImage.QUESTION :
                (NQuestionDialog.DlgImage) System.Enum.Parse (typeof (NQuestionDialog.DlgImage), this.Icon);
        }
        
        /// <summary>
        /// "NO_YES" gives the same YES_NO buttons. A null or unknown QuestionType falls through to
        /// default and throws, with a message that shows the value.
        /// </summary>
        public NQuestionDialog.Button GetButton(){
            switch (this.QuestionType){
                    
                case "YES_NO":
                case "NO_YES":
                    return NQuestionDialog.Button.YES_NO;
                case "YES_NO_CANCEL":
                    return NQuestionDialog.Button.YES_NO_CANCEL;
                case "OK_CANCEL":
                    return NQuestionDialog.Button.OK_CANCEL;
		case "CUSTOM":
	    	    return NQuestionDialog.Button.Custom;
                default:
                    throw new ArgumentException (this.QuestionType != null ? "Unknown question type: '" + this.QuestionType + "'." : "Question type is null.");
            }
        }
        
        /// <summary>
        /// DefaultAnswer must be an exact Result name such as "YES"; null or "yes" throws.
        /// </summary>
        public NQuestionDialog.Result GetDefaultAnswer (){
            return (NQuestionDialog.Result) System.Enum.
                Parse (typeof (NQuestionDialog.Result), this.DefaultAnswer);
        }

        public NQuestionDialog.Result GetEscapeAnswer (){
            return (NQuestionDialog.Result) System.Enum.
                Parse (typeof (NQuestionDialog.Result), this.EscapeAnswer);
        }

        /// <summary>
        /// Matches only the exact string "CUSTOM", the same value that GetButton maps to
        /// Button.Custom.
        /// </summary>
        public bool IsCustomDialog (){
            return this.QuestionType.Equals ("CUSTOM");
        }

        /// <summary>
        /// For example, "No" returns ButtonNames[1]; "Cancel" needs at least three button names,
        /// and any other result string throws ArgumentException.
        /// </summary>
        public string GetCustomResult (string dialogResult){            
            switch (dialogResult){                
                case "Yes": return this.ButtonNames [0];
                case "No": return this.ButtonNames [1];
                case "Cancel": return this.ButtonNames [2];
                default: throw new ArgumentException ("Unknown dialog result type: '" + dialogResult + "'.");                
            }            
        }        
    }
}		
