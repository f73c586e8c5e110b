/*
 * Asks the user to confirm when a model file path lies under the installation root taken from the
 * constants.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Core
{
    public class ModelLibraryPathResolver : IModelLibraryPathResolver
    {
        private IDialogService _Dialog;
        private readonly ILocalisationResolver _Localisation;
        private readonly IConstants _Constants = new Constants();


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dialogService"></param>
        /// <param name="localisationResolver"></param>
        public ModelLibraryPathResolver(IDialogService dialogService, ILocalisationResolver localisationResolver)
        {

            // Both services are required, and a null one throws ArgumentNullException.
            if (dialogService == null)
            {
                throw new ArgumentNullException("dialogService");
            }
            if (localisationResolver == null)
            {
                throw new ArgumentNullException("localisationResolver");
            }
            _Dialog = dialogService;
            _Localisation = localisationResolver;
        }

        /// <summary>
        /// Check model path
        /// </summary>
        /// <param name="filename">The model lib path</param>
        /// <returns>A boolean True/False</returns>
        public bool CheckModelLibPath(string filename)
        {
            // Returns false only when the path matches and the user answers No; any other answer,
            // or any path outside the root, returns true.
            try
            {
                string root = _Constants.RennetorInstalledRoot;
                // One trailing backslash is dropped so the root compares like a folder from
                // Path.GetDirectoryName; e.g. "C:\Models\" becomes "C:\Models", and
                // "c:\models\lib\a.dat" then matches.
                if( root.EndsWith("\\"))
                {
                    root = root.Remove(root.Length - 1);
                }
                Debug.WriteLine(root);
                string filepath = Path.GetDirectoryName(filename);
                Debug.WriteLine(filepath);

                // This is a case-insensitive comparison of the first root.Length characters. Any
                // folder whose name starts with the root matches, for example a folder named
                // "RennetorX" for a root named "Rennetor".
                int result = String.Compare(filepath, 0, root, 0, root.Length,  true);
                if (result == 0)
                {
                    string message =
                        _Localisation.Localize("Overwrite_Model_Library_model");
                    // The answer is read from the service's MessageBoxDialogResult after the call,
                    // so these two steps must stay in this order.
                    _Dialog.ShowMessageBox(message, "RENNETOR", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_Dialog.MessageBoxDialogResult == DialogResult.No)
                    {
                        return false;
                    }
                }
                return true;
            }
            finally
            {
                // The dialog service is disposed on every exit from this method, including when an
                // exception escapes.
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                }
            }
        }
    }
}
