/*
 * Shows a modal status window for the loaded model, or a message with connection details when no
 * model is loaded. The constructor builds its helpers and records the current model info from the
 * add-in globals. Execute copies that info's picture into Image, then opens StatusForm with this
 * object, owned by the Excel main window. The properties and GetStatusData supply texts and
 * name/value rows, read from the model each time they are called. The finally block detaches the
 * window wrapper and disposes the dialog and diagnostics helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ExcelAddIn1.Properties;
using LLutil;
using System.Diagnostics;
using System.IO;
using VelteLix;

namespace ExcelAddIn1
{
    public class ModelStatus : ICommand
    {
        private readonly IRennetorModelService  _RennetorModelService;
        private readonly ICommonServiceBuilder _Builder;
        /// <summary>
        /// Captured once in the constructor, so Execute uses the model info that was current when
        /// the command was created.
        /// </summary>
        private readonly IRennetorModelInfo     _Current;
        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        private IRennetorDiagnostics _Rennetor;
        private readonly IConstants _Constants;
        private readonly IExcelAddinGlobals _Globals;

        public string Title
        {
            // Title, Label and OkButton fall back to an empty string when no localisation resolver
            // is present.
            get { return (_Localisation != null) ? _Localisation.Localize("RENNETOR_status") : String.Empty; }
        }

        public Bitmap Image { get; private set; }

        public string Description
        {
            // Reads the model's comments on each access, so it needs a loaded model.
            get { return _RennetorModelService.Model.comments(); }
        }

        public Icon FormIcon
        {
            get { return Icon.FromHandle(Resources.llexcel_dice.GetHicon()); }
        }

        public string Label
        {
            get { return (_Localisation != null) ? String.Format("{0}:", _Localisation.Localize("Model_description")) : String.Empty; }
        }

        public string OkButton
        {
            get { return (_Localisation != null) ? _Localisation.Localize("OK") : String.Empty; }
        }

        /// <summary>
        /// A null rennetorModelService is accepted here; Execute answers it with a message instead
        /// of throwing.
        /// </summary>
        public ModelStatus(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinGlobals globals)
        {
            if (commonServiceBuilder == null) { throw new ArgumentNullException("commonServiceBuilder"); }
            if (globals              == null) { throw new ArgumentNullException("globals"); }
            _Builder = commonServiceBuilder;
            _Globals = globals;
            _RennetorModelService = rennetorModelService;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Current = _Globals.RennetorModels.GetCurrentModelInfo();
            _Constants = _Builder.CreateConstants();
        }

        public void Execute()
        {
            StatusForm frm = null;
            NativeWindow window = null;
            try
            {
                if (_RennetorModelService == null || _RennetorModelService.Model == null)
                {
                    Debug.WriteLine("model is null");
                    var noModel = _Localisation.LocalizeError("No_model_is_currently_loaded");
                    var exeFile = _Rennetor.GetExeFromRegistry();
                    var rennetorConnectString = _Constants.RennetorConnectString;

                    // The message puts the no-model text first, then a blank line, then the
                    // connect string and the executable path from the registry on separate lines.
                    var msg = String.Format(
                        "{0}\n\n{1}\n{2}"
                        , noModel
                        , rennetorConnectString
                        , exeFile
                        );
                    _Dialog.ShowMessageBox(msg, "RENNETOR Status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Image stays null unless the current model info, its image holder and the picture
                // all exist.
                if (_Current != null && _Current.ModelImage != null && _Current.ModelImage.Image != null)
                {
                    Image = _Current.ModelImage.Image;
                }
                Debug.WriteLine("model OK");

                frm = new StatusForm(this);
                window = new NativeWindow();
                // The NativeWindow wraps Excel's main window handle, so the form opens as a dialog
                // owned by Excel.
                window.AssignHandle(new System.IntPtr(_Globals.ThisAddIn.Application.Hwnd));
                frm.ShowDialog(window);
            }
            catch (Exception e)
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                if (window != null)
                {
                    // ReleaseHandle only detaches the wrapper; Excel's own window stays open.
                    window.ReleaseHandle();
                    window = null;
                }
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
                if (_Rennetor != null)
                {
                    _Rennetor.Dispose();
                    _Rennetor = null;
                }
            }
        }

        public List<KeyValue> GetStatusData()
        {
            // Rows come out in a fixed order: name, path, author, created, modified, last modified
            // by, used products, version.
            var data = new List<KeyValue>();
            var path = _RennetorModelService.Model.getFilePath();
            // The name row is the last part of the path, for example a.mph from C:\models\a.mph.
            data.Add(new KeyValue(_Localisation.Localize("Name"), Path.GetFileName(path)));
            data.Add(new KeyValue(_Localisation.Localize("Path"), path));
            data.Add(new KeyValue(_Localisation.Localize("Author"), _RennetorModelService.Model.author()));
            data.Add(new KeyValue(_Localisation.Localize("Date_created"), _RennetorModelService.Model.dateCreated()));
            data.Add(new KeyValue(_Localisation.Localize("Date_modified"), _RennetorModelService.Model.dateModified()));
            data.Add(new KeyValue(_Localisation.Localize("Last_modified_by"), _RennetorModelService.Model.lastModifiedBy()));
            var products = _RennetorModelService.Model.getUsedProducts();
            // Product names are joined into one value, so A and B become A, B.
            data.Add(new KeyValue(_Localisation.Localize("Used_products"), String.Join(", ", products)));
            data.Add(new KeyValue(_Localisation.Localize("RENNETOR_version"), _RennetorModelService.Model.version()));
            return data;
        }
    }
}
