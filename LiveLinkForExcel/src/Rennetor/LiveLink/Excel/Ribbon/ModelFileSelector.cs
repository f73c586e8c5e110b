namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;

    /// <summary>
    /// Selector for the model file.
    /// </summary>
    internal class ModelFileSelector : IModelFileSelector
    {
        /// <summary>
        /// Localizationm resolver instance.
        /// </summary>
        private readonly ILocalisationResolver _Localisation;

        /// <summary>
        /// The dialog service instance.
        /// </summary>
        private IDialogService _Dialog;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.ModelFileSelector"/> class.
        /// </summary>
        /// <param name='localisationResolver'>
        /// Localisation resolver.
        /// </param>
        /// <param name='dialogService'>
        /// Dialog service.
        /// </param>
        public ModelFileSelector(ILocalisationResolver localisationResolver, IDialogService dialogService)
        {
            // Validate
            if (localisationResolver == null)
            {
                throw new System.ArgumentNullException("localisationResolver");
            }

            if (dialogService == null)
            {
                throw new System.ArgumentNullException("dialogService");
            }

            // Assign
            _Localisation = localisationResolver;
            _Dialog = dialogService;
        }
        #endregion

        /// <summary>
        /// Gets a filename.
        /// </summary>
        /// <returns>Filename.</returns>
        public string GetModelFilename(string filename)
        {
            string modelFile = string.Empty;

            // Compose filter
            string filter = _Localisation.LocalizeAndCapitalize("RENNETOR_Multiphysics_model_file", false);
            // The filter takes the form "label|*.mph", so the dialog shows only model files.
            filter = string.Format("{0}|*.mph", filter);
            string title = _Localisation.LocalizeAndCapitalize("Open_model", false);

            // Open File Dialog
            try
            {
                _Dialog.ShowOpenFileDialog(title, filter, filename);
                // Any result other than OK returns an empty string, and the finally block still
                // disposes the dialog service.
                if (_Dialog.OpenFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return modelFile;
                }

                modelFile = _Dialog.OpenFileDialog.FileName;
            }
            finally
            {
                // The dialog service is disposed after the first call, so this selector can pick a
                // file only once.
                if (_Dialog != null)
                {
                    (_Dialog as System.IDisposable).Dispose();
                    _Dialog = null;
                }
            }

            return modelFile;
        }
    }
}
