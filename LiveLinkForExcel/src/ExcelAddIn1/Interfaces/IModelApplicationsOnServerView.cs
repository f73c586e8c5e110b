namespace ExcelAddIn1.Interfaces
{
    using System;

    /// <summary>
    /// Interface for the form that is displayed when clicking the list applications on server button.
    /// </summary>
    public interface IModelApplicationsOnServerView
    {
        /// <summary>
        /// Gets or sets the title of the form.
        /// </summary>
        string TitleLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the OK button text.
        /// </summary>
        string OkText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the cancel text. 
        /// </summary>
        string CancelText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the label of the list.
        /// </summary>
        string ModelListLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the OK method which will be called when clicking the OK button.
        /// </summary>
        Action OnOK
        {
            // May be null; ApplicationsOnServerForm then ignores the OK click.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the available models. 
        /// </summary>
        string[] AvailableModels
        {
            // Setting replaces the whole list; ApplicationsOnServerForm throws on null.
            get;
            set;
        }

        /// <summary>
        /// Returns a string array of selected applications
        /// </summary>
        /// <returns>string array of selected applications in the list box</returns>
        string[] GetSelectedApplications();

        /// <summary>
        /// Gets or sets a value indicating whether the list of applications on the server is multi-select. 
        /// </summary>
        bool IsMultiSelect
        {
            // In ApplicationsOnServerForm, true means single selection and false means multiple
            // selection.
            get;
            set;
        }
    }
}
