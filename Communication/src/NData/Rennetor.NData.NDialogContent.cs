namespace Rennetor.NData {
	/// <summary>
	/// Holds at most one dialog. Every setter replaces it, so the last one assigned wins, and each
	/// typed getter returns null unless the stored dialog is of that type.
	/// </summary>
	public class NDialogContent {
        private NDialog dialog;
        
        /// <summary>
        ///  returns null if not QuestionDialog
        /// </summary>
        public NQuestionDialog QuestionDialog {
            private get { return this.dialog as NQuestionDialog; }
            set { this.dialog = value; }
        }

        /// <summary>
        ///  returns null if not RequestDialog
        /// </summary>
        public NRequestDialog RequestDialog {
            private get { return this.dialog as NRequestDialog; }
            set { this.dialog = value; }
        }

        /// <summary>
        ///  returns null if not FileDialog
        /// </summary>
        public NFileDialog FileDialog {
            private get { return this.dialog as NFileDialog; }
            set { this.dialog = value; }
        }
        /// <summary>
        ///  returns null if not DirectoryDialog
        /// </summary>
        public NDirectoryDialog DirectoryDialog {
            private get { return this.dialog as NDirectoryDialog; }
            set { this.dialog = value; }
        }
        
        /// <summary>
        ///  returns null if not MessageDialog
        /// </summary>
        public NMessageDialog MessageDialog {
            private get { return this.dialog as NMessageDialog; }
            set { this.dialog = value; }
        }

        /// <summary>
        ///  returns null if not ErrorDialog
        /// </summary>
        public NErrorDialog ErrorDialog {
            get { return this.dialog as NErrorDialog; }
            set { this.dialog = value; }
        }

        /// <summary>
        ///  returns null if not DialogView
        /// </summary>
        public NDialogView DialogView {
            get { return this.dialog as NDialogView; }
            set { this.dialog = value; }
        }        

        /// <summary>
        /// False until one of the setters has been given a non-null dialog.
        /// </summary>
        public bool HasDialog() {
            return this.dialog != null;
        }

        public NDialog GetDialog() {
            return dialog;
        }

        /// <summary>
        /// The HasDialog call is redundant, since "is" already returns false for null.
        /// </summary>
        public bool IsDialogView() {
            return this.HasDialog() && this.dialog is NDialogView;
        }
    }

    
}
