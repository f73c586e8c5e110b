using System;

namespace ExcelAddIn1.Interfaces
{
    /// <summary>
    /// This interface is to be implemented by a class which has a list of applications current on the server, 
    /// this data will need to be provided by the RibbonBuilder
    /// </summary>
    internal interface IModelApplicationsOnServerView
    {
        /// <summary>
        /// called by the controller to access the selected application
        /// </summary>
        /// <returns>tags of the selected applications</returns>
        string[] GetSelectedApplications();

        /// <summary>
        /// The current applications on the server
        /// </summary>
        string[] AvailableModels { get; set; }

        /// <summary>
        /// the dialog title
        /// </summary>
        string TitleLabel { get; set; }

        /// <summary>
        /// the ok button text 
        /// </summary>
        string OkText { get; set; }

        /// <summary>
        /// the cancel button text
        /// </summary>
        string CancelText { get; set; }

        /// <summary>
        /// the model list label text
        /// </summary>
        string ModelListLabel { get; set; }

        /// <summary>
        /// the OK action
        /// </summary>
        Action OnOK { get; set; }

        /// <summary>
        /// whether the dialog is in multi select mode
        /// </summary>
        bool IsMultiSelect { get; set; }
    }
}
