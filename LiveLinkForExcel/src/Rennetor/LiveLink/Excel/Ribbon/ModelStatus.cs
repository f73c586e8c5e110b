/*
 * Backs the Model Status ribbon command. Execute shows one of two things. If no model is loaded,
 * it shows a message box with the no-model text, the configured connection string and the server
 * state. Otherwise it fills Image from the current model info and opens a StatusForm, passing this
 * instance to it, as a dialog owned by Excel's main window. The localized properties,
 * GetStatusData, GetServerLabel and GetPortLabel supply the text and rows offered to that form.
 * Every service and the current model info are obtained once, in the constructor.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Rennetor.LiveLink.Excel.Core;
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;
    using Rennetor.LiveLink.Excel.Ribbon.Properties;

    /// <summary>
    /// Implements the command behind the Model Status button
    /// </summary>
    public class ModelStatus : ICommand
    {
        /// <summary>
        /// Not checked by the constructor, so it may be null; Execute treats a null service the
        /// same as having no loaded model.
        /// </summary>
        private readonly IRennetorModelService _RennetorModelService;
        private readonly IRibbonServiceBuilder _Builder;
        private IRennetorServerService _RennetorServerService;
        /// <summary>
        /// Used only to ask whether the server is running when Execute reports that no model is
        /// loaded.
        /// </summary>
        private RennetorConnectionService _RennetorConnectionService;
        /// <summary>
        /// Captured once at construction, so Execute takes the image from the model that was
        /// current then, not from a fresh lookup.
        /// </summary>
        private readonly IRennetorModelInfo _Current;
        private readonly ILocalisationResolver _Localisation;
        /// <summary>
        /// Disposed and set to null in the finally block of Execute.
        /// </summary>
        private IDialogService _Dialog;
        private IRennetorPathResolver _PathResolver;
        private readonly IConstants _Constants;
        private readonly IExcelAddinGlobals _Globals;

        /// <summary>
        /// Initializes a new instance of the ModelStatus class
        /// </summary>
        /// <param name="ribbonServiceBuilder">interface of a class Builder for the Ribbon services</param>
        /// <param name="rennetorModelService">interface of RennetorModelService</param>
        /// <param name="globals">interface of service layer for COM type library</param>
        public ModelStatus(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinGlobals globals)
        {
            // Only the builder and the globals are required; a null model service is accepted.
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (globals == null)
            {
                throw new ArgumentNullException("globals");
            }

            this._Builder = ribbonServiceBuilder;
            this._Globals = globals;
            this._RennetorModelService = rennetorModelService;
            this._Localisation = this._Builder.CreateLocalisationResolver();
            this._Dialog = this._Builder.CreateDialogService();
            this._PathResolver = this._Builder.CreateRennetorPathResolver();
            // The result may be null, and Execute allows for that before reading the image.
            this._Current = this._Globals.RennetorModels.GetCurrentModelInfo();
            this._Constants = this._Builder.CreateConstants();
            this._RennetorServerService = this._Builder.CreateRennetorServerService();
            this._RennetorConnectionService = this._Builder.CreateRennetorConnectionService();
        }

        /// <summary>
        /// Gets the title of the form
        /// </summary>
        public string Title
        {
            get
            {
                // Falls back to an empty string if the builder returned no localisation resolver;
                // Label and OkButton follow the same rule.
                return this._Localisation != null ? this._Localisation.LocalizeAndCapitalize("RENNETOR_status", false) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the description of the model
        /// </summary>
        public string Description
        {
            get
            {
                // Assumes a model is loaded, which holds on the branch of Execute that opens the
                // status form.
                return this._RennetorModelService.Model.comments();
            }
        }

        /// <summary>
        /// Gets the icon to be used for the model status form
        /// </summary>
        public Icon FormIcon
        {
            get
            {
                // Creates a new Icon from the embedded dice bitmap on every read.
                return System.Drawing.Icon.FromHandle(Resources.llexcel_dice.GetHicon());
            }
        }

        /// <summary>
        /// Gets the image (of the model) to be used for the model status form
        /// </summary>
        public Bitmap Image { get; private set; }

        /// <summary>
        /// Gets the text for the description label
        /// </summary>
        public string Label
        {
            get
            {
                if (this._Localisation != null)
                {
                    // Gives the localized Model_description text followed by a colon, for use as a
                    // field caption.
                    return string.Format("{0}:", this._Localisation.Localize("Model_description"));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the text for the OK button
        /// </summary>
        public string OkButton
        {
            get
            {
                if (this._Localisation != null)
                {
                    return this._Localisation.Localize("OK");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The functionality fired when the Model Status button is clicked
        /// </summary>
        public void Execute()
        {
            // Declared outside the try so that the finally block can release the window handle
            // even when ShowDialog throws.
            StatusForm _NewStatus = null;
            NativeWindow _HWND = null;

            try
            {
                if (this._RennetorModelService == null || this._RennetorModelService.Model == null)
                {
                    Debug.WriteLine("model is null");

                    // Three text blocks are built: the no-model message, the configured connection
                    // string, and a server block.
                    string currentModel = this._Localisation.LocalizeError("No_model_is_currently_loaded");
                    string connectionString = this._Constants.RennetorConnectString;
                    string rennetor = string.Empty;

                    // Not running gives the not-connected message. Running with a server service
                    // gives host and port. Running without a server service leaves the block
                    // empty.
                    if (!this._RennetorConnectionService.IsServerRunning(false))
                    {
                        rennetor = this._Localisation.LocalizeError("Not_connected_to_a_server");
                    }
                    else if (this._RennetorServerService != null)
                    {
                        // Yields text of the form "Server: <host> Port: <port>", using the
                        // localized words and the API engine's values.
                        rennetor = string.Format("{0}: {1} {2}: {3}", this._Localisation.Localize("Server"), this._RennetorServerService.APIEngine.Host(), this._Localisation.Localize("Port"), this._RennetorServerService.APIEngine.Port());
                    }

                    // The blocks are separated by blank lines; an empty server block still leaves
                    // its separator at the end.
                    string messages = string.Format("{0}\n\n{1}\n\n{2}", currentModel, connectionString, rennetor);
                    this._Dialog.ShowMessageBox(messages, this._Localisation.LocalizeAndCapitalize("RENNETOR_status", false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // If there is no model info or no image, Image keeps its previous value, which
                    // is null on first use.
                    if (this._Current != null)
                    {
                        if (this._Current.ModelImage != null && this._Current.ModelImage.Image != null)
                        {
                            this.Image = this._Current.ModelImage.Image;
                        }
                    }

                    Debug.WriteLine("model OK");
                    // The form receives this instance, so the properties and label methods must be
                    // usable from this point on.
                    _NewStatus = new StatusForm(this);
                    _HWND = new NativeWindow();
                    // Wraps Excel's main window handle so that the status form is shown modally
                    // with Excel as its owner.
                    _HWND.AssignHandle(new IntPtr(this._Globals.ThisAddIn.Application.Hwnd));
                    _NewStatus.ShowDialog(_HWND);
                }
            }
            catch (Exception ex)
            {
                // Any exception from either branch, including one raised while building the
                // message, is shown in an error dialog and not rethrown.
                this._Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                if (_HWND != null)
                {
                    // ReleaseHandle detaches the wrapper from Excel's window without destroying
                    // that window.
                    _HWND.ReleaseHandle();
                    _HWND = null;
                }

                if (this._Dialog != null)
                {
                    // The dialog service is disposed after every run, whichever branch ran and
                    // whether or not it failed.
                    this._Dialog.Dispose();
                    this._Dialog = null;
                }
            }
        }

        /// <summary>
        /// Gets the details for the model information
        /// </summary>
        /// <returns>key value pair with name/value of each model item</returns>
        public List<KeyValue> GetStatusData()
        {
            List<KeyValue> items = new List<KeyValue>();
            // Name is the file-name part of the path, so a path ending in folder\model.ext gives
            // model.ext for Name and the full path for Path.
            string path = this._RennetorModelService.Model.getFilePath();
            items.Add(new KeyValue(this._Localisation.Localize("Name"), Path.GetFileName(path)));
            items.Add(new KeyValue(this._Localisation.Localize("Path"), path));
            items.Add(new KeyValue(this._Localisation.Localize("Author"), this._RennetorModelService.Model.author()));
            items.Add(new KeyValue(this._Localisation.Localize("Date_created"), this._RennetorModelService.Model.dateCreated()));
            items.Add(new KeyValue(this._Localisation.Localize("Date_modified"), this._RennetorModelService.Model.dateModified()));
            items.Add(new KeyValue(this._Localisation.Localize("Last_modified_by"), this._RennetorModelService.Model.lastModifiedBy()));

            // Products are joined with ", ", so products A and B show as "A, B", and an empty
            // collection gives an empty string.
            var products = this._RennetorModelService.Model.getUsedProducts();
            items.Add(new KeyValue(this._Localisation.Localize("Used_products"), string.Join(", ", products)));
            items.Add(new KeyValue(this._Localisation.Localize("RENNETOR_version"), this._RennetorModelService.Model.version()));

            return items;
        }

        /// <summary>
        /// Gets the port number label
        /// </summary>
        /// <returns>string value of label</returns>
        public string GetPortLabel()
        {
            // Reads the API engine of the server service created in the constructor, which must
            // not be null here; GetServerLabel has the same need.
            return string.Format("{0}: {1}", this._Localisation.Localize("Port"), this._RennetorServerService.APIEngine.Port());
        }

        /// <summary>
        /// Gets the server label
        /// </summary>
        /// <returns>string value of label</returns>
        public string GetServerLabel()
        {
            return string.Format("{0}: {1}", this._Localisation.Localize("Server"), this._RennetorServerService.APIEngine.Host());
        }
    }
}
