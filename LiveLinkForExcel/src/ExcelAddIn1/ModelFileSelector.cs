/*
 * Asks for a model file with an open-file dialog set up with a title, an .mph filter and a
 * suggested filename. It returns the chosen path, or an empty string when the user does not
 * confirm. The dialog service is disposed after the first call, so each instance serves a single
 * prompt.
 */
#define DEBUG
using System.Windows.Forms;
using System;
using LLutil;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ExcelAddIn1
{
    /// <summary>
    /// Selects a model file. If the filename has been given then that file is returned otherwise
    /// this class prompts the user to browse for the model file. 
    /// </summary>
    internal class ModelFileSelector : IModelFileSelector
    {

        #region Private Fields

        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        
        #endregion

        #region Constructors
        public ModelFileSelector(ILocalisationResolver localisationResolver, IDialogService dialogService)
        {
            if (localisationResolver == null)
            {
                throw new ArgumentNullException("localisationResolver");
            }
            if (dialogService == null)
            {
                throw new ArgumentNullException("dialogService");
            }

            _Localisation = localisationResolver;
            _Dialog = dialogService;
        }
        #endregion
        #region Public Methods

        public string GetModelFilename(string filename)
        {
            var result = string.Empty;
            string capDialogTitle = _Localisation.LocalizeAndCapitalize("RENNETOR_Multiphysics_model_file", false);
            // The localized label and the pattern are joined in the description|pattern form that
            // Windows Forms file dialogs use for filters, so only .mph files are listed.
            capDialogTitle = string.Format("{0}|*.mph", capDialogTitle);
            string capOpenModel = _Localisation.LocalizeAndCapitalize("Open_model", false);

            try
            {
                _Dialog.ShowOpenFileDialog(capOpenModel, capDialogTitle, filename);
                // display the file open dialog
                if (_Dialog.OpenFileDialog.ShowDialog() != DialogResult.OK)
                {
                    // Any result other than OK, including Cancel, gives the empty string. The
                    // finally block still disposes the dialog service.
                    return result;
                }

                result = _Dialog.OpenFileDialog.FileName;
            }
            finally
            {
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
            }

            return result;
        }
        #endregion

    }
}
