/*
 * Connects the add-in's parameter-list feature to Inventor through application events and a ribbon
 * button, keeping the parameter handler's per-document lists in step with files being opened,
 * copied and closed. The constructor stores the application, wraps its main window as a dialog
 * owner, creates the one InventorParameterhandler that every handler shares, and attaches events.
 * The first open or new document runs the version check and ribbon set-up under a lock, then
 * detaches the start-up events. The button shows a reused modal dialog, and SetSaveInCadFileFlag
 * writes or removes the list stored in the active file and saves the choice as a user setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.CadInterface.CADParameters;
using Inventor;

namespace Rennetor.CadInterface.CADParameters
{
    public partial class ParameterUI
    {
        private Inventor.Application m_inventorApplication;
        /// <summary>
        /// Created on the first button press and reused after that, so its contents are refreshed
        /// on every press.
        /// </summary>
        private Rennetor.CadInterface.UserControls.ParameterSelectionDialog _ParametersDialog = null;
        private InventorParameterhandler _ParameterHandler;
        private Inventor.ApplicationEvents _Events;
        /// <summary>
        /// Path of the document taken in the before-phase of a Save Copy As and read again in the
        /// after-phase as the key of the list to copy.
        /// </summary>
        private String _oldActiveDocPathFileName;
        /// <summary>
        /// Stays false until the first open or new document event has run; while false, those
        /// events redo the version check.
        /// </summary>
        private Boolean _IsInitialized;
        /// <summary>
        /// Starts true, so if the version check throws, the add-in keeps behaving as the highest
        /// version.
        /// </summary>
        private Boolean _IsHighestLiveLinkVersion;
        private string _AddInCLSIDString;
        private object _Addin;
        private WindowsWrapper _WindowsWrapper = null;
        /// <summary>
        /// The 16-suffixed definitions are the ones handed to SelectionUI together with the two
        /// ribbon panels.
        /// </summary>
        private ButtonDefinition _ParametersPartButtonDef = null;
        private ButtonDefinition _ParametersPartButtonDef16 = null;
        private ButtonDefinition _ParametersAssemblyButtonDef = null;
        private ButtonDefinition _ParametersAssemblyButtonDef16 = null;

        private RibbonPanel _ParametersPartRibbonPanel = null;
        private RibbonPanel _ParametersAssemblyRibbonPanel = null;
        public RibbonPanel ParametersPartRibbonPanel { get { return _ParametersPartRibbonPanel;} }
        public RibbonPanel ParametersAssemblyRibbonPanel { get { return _ParametersAssemblyRibbonPanel;} }
        public Action OnRennetorRibbonAdded { get; set; }
       public Boolean IsHighestLiveLinkVersion { get { return _IsHighestLiveLinkVersion; } }


        /// <summary>
        /// Image.FromFile throws FileNotFoundException when the path does not exist, so a missing
        /// image file fails the caller.
        /// </summary>
        private stdole.IPictureDisp RibbonLoadImage(string imageName)
        {
            return PictureConverter.ImageToPictureDisp(System.Drawing.Image.FromFile(imageName));
        }

        public ParameterUI(Inventor.Application inventorApp, String addInCLSIDString, Object addin)
        {
            m_inventorApplication = inventorApp;
            _Events = m_inventorApplication.ApplicationEvents;
            _IsInitialized = false;
            _IsHighestLiveLinkVersion = true;
            _AddInCLSIDString = addInCLSIDString;
            _Addin = addin;
            _IsHighestLiveLinkVersion = true;
            // Inventor's main frame handle is cast to IntPtr and wrapped so that modal dialogs can
            // be owned by the Inventor window.
            _WindowsWrapper = new WindowsWrapper((IntPtr)m_inventorApplication.MainFrameHWND);
            _ParameterHandler = new InventorParameterhandler(m_inventorApplication);
            
            AttachEvents();
            AttachCloseEvent();

        }

        public InventorParameterhandler ParameterHandler { get { return _ParameterHandler; } }

        /// <summary>
        /// Needs an active document, since both branches cast ActiveDocument. With true, the list
        /// stored in the file is compared with the in-memory list for the document's path and
        /// written only when they differ; with false, a stored list is removed only when it has
        /// entries. Marking the document dirty makes Inventor treat the change as unsaved, so the
        /// stored list reaches disk with the next save.
        /// </summary>
        public void SetSaveInCadFileFlag(Boolean flag)
        {
            if (flag)
            {
                List<String> compareList = ParameterHandler.GetParameterListFromInventorFile();
                List<String> parameterList = _ParameterHandler.RetrieveParameterList(((Document)m_inventorApplication.ActiveDocument).FullFileName);
                if (!_ParameterHandler.ParameterListEquals(parameterList, compareList))
                {
                    _ParameterHandler.SaveParameterListInInventorFile();
                    ((Document)m_inventorApplication.ActiveDocument).Dirty = true;
                }
            }
            else if ((_ParameterHandler.GetParameterListFromInventorFile().Count != 0))
            {
                _ParameterHandler.RemoveParameterListFromInventorFile();
                ((Document)m_inventorApplication.ActiveDocument).Dirty = true;
            }

            // The user-scoped setting (default False) is saved even when no file change was
            // needed, so the dialog's checkbox shows it next time.
            Rennetor.CadInterface.Properties.Settings.Default.SaveParameterListInInvFile = flag;
            Rennetor.CadInterface.Properties.Settings.Default.Save();
        }


        /// <summary>
        /// Both buttons are disabled while the modal dialog is open so a second press cannot open
        /// it again; any exception is swallowed so the re-enable steps below still run.
        /// </summary>
        void parametersPartButtonDef_OnExecute(NameValueMap context)
        {
            _ParametersPartButtonDef.Enabled = false;
            _ParametersAssemblyButtonDef.Enabled = false;

            try
            {
                if (_ParametersDialog == null)
                {
                    _ParametersDialog = new UserControls.ParameterSelectionDialog(this);
                }
                // The reused dialog's checkbox and table are reset from the current setting and
                // handler state before each showing.
                _ParametersDialog.SetSaveCheckBox(Rennetor.CadInterface.Properties.Settings.Default.SaveParameterListInInvFile);
                _ParametersDialog.ParamTreeDataGridView.ClearDataList();
                _ParameterHandler.PopulateTable(_ParametersDialog.ParamTreeDataGridView);
                // ShowDialog blocks until the user closes the dialog, so the buttons stay disabled
                // for that whole time.
                _ParametersDialog.ShowDialog(_WindowsWrapper);
            }
            catch (Exception)
            {
            }
            _ParametersPartButtonDef.Enabled = true;
            _ParametersAssemblyButtonDef.Enabled = true;
        }



        /// <summary>
        /// Runs in the after-phase only, once the file is open, so the list stored inside it can be
        /// read; kEventNotHandled leaves Inventor's own processing untouched.
        /// </summary>
        private void OnOpenDocumentLoadParameterList(Document doc, string FullDocumentName, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            if (BeforeOrAfter == EventTimingEnum.kAfter)
            {
                _ParameterHandler.LoadParameterListFromInventorFile();
            }
            HandlingCode = HandlingCodeEnum.kEventNotHandled;
        }


        /// <summary>
        /// After a close, the in-memory list keyed by the closed file's path is dropped.
        /// </summary>
        private void OnCloseDocument(Document DocumentObject, string FullDocumentName, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            if (BeforeOrAfter == EventTimingEnum.kAfter)
            {
                _ParameterHandler.ClearParameterList(FullDocumentName);
            }
            HandlingCode = HandlingCodeEnum.kEventNotHandled;
        }


        /// <summary>
        /// Shares its body with OnNewDocument; lock(this) keeps the two from running set-up at the
        /// same time, and whichever fires first does it. If this is not the highest version, the
        /// save and close handlers are detached so this instance stops tracking lists; in both
        /// cases start-up events are detached and _IsInitialized is set.
        /// </summary>
        private void OnOpenDocument(Document doc, string FullDocumentName, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            lock (this)
            {
                if (!_IsInitialized)
                {
                    try
                    {
                        // A failing check is swallowed and leaves the previous value, which is
                        // true unless SetState changed it.
                        _IsHighestLiveLinkVersion = VersionHandler.IsHighestLiveLinkVersion(_Addin, m_inventorApplication);
                    }
                    catch (Exception) { }
                }

                if (_IsHighestLiveLinkVersion)
                {
                    // With the classic interface no ribbon is added.
                    if (m_inventorApplication.UserInterfaceManager.InterfaceStyle == InterfaceStyleEnum.kRibbonInterface)
                    {
                        AddRennetorRibbon();
                        // The button definitions and panels are read only after AddRennetorRibbon
                        // returns.
                        Rennetor.CadInterface.Selections.SelectionUI selectionUI = new CadInterface.Selections.SelectionUI(m_inventorApplication, _AddInCLSIDString, this._Addin);
                        selectionUI.AddRennetorRibbon(this._ParametersPartButtonDef16, this._ParametersAssemblyButtonDef16, this._ParametersPartRibbonPanel, this._ParametersAssemblyRibbonPanel);
                    }
                }
                else
                {
                    DetachSaveEvents();
                    DetachCloseEvent();
                }
                DetachStartUpEvents();
                _IsInitialized = true;
                HandlingCode = HandlingCodeEnum.kEventNotHandled;
            }
        }


        /// <summary>
        /// Same steps as OnOpenDocument, so creating a new document first triggers the same
        /// one-time set-up.
        /// </summary>
        private void OnNewDocument(Document doc, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            lock (this)
            {
                if (!_IsInitialized)
                {
                    try
                    {
                        _IsHighestLiveLinkVersion = VersionHandler.IsHighestLiveLinkVersion(_Addin, m_inventorApplication);
                    }
                    catch (Exception) { }
                }

                if (_IsHighestLiveLinkVersion)
                {
                    if (m_inventorApplication.UserInterfaceManager.InterfaceStyle == InterfaceStyleEnum.kRibbonInterface)
                    {
                        AddRennetorRibbon();
                        Rennetor.CadInterface.Selections.SelectionUI selectionUI = new CadInterface.Selections.SelectionUI(m_inventorApplication, _AddInCLSIDString, this._Addin);
                        selectionUI.AddRennetorRibbon(this._ParametersPartButtonDef16, this._ParametersAssemblyButtonDef16, this._ParametersPartRibbonPanel, this._ParametersAssemblyRibbonPanel);
                    }
                }
                else
                {
                    DetachSaveEvents();
                    DetachCloseEvent();
                }
                DetachStartUpEvents();
                _IsInitialized = true;
                HandlingCode = HandlingCodeEnum.kEventNotHandled;
            }
        }


        /// <summary>
        /// Acts only on Save Copy As, recognized by the first entry of the context map being named
        /// SaveCopyAsFileName. Example: copying a.ipt to b.ipt stores a.ipt in the before-phase; in
        /// the after-phase a.ipt's list is copied to b.ipt, and since the document still sits at
        /// a.ipt, a.ipt's list is kept.
        /// </summary>
        private void OnSaveDocument(Document doc, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {

            try
            {
                if (Context.Count > 0 && Context.get_Name(1) == "SaveCopyAsFileName")
                {

                    if (BeforeOrAfter == EventTimingEnum.kBefore)
                    {
                        _oldActiveDocPathFileName = doc.FullFileName;
                    }
                    else if (BeforeOrAfter == EventTimingEnum.kAfter)
                    {
                        string newDocPathFileName = (string)Context.get_Value("SaveCopyAsFileName");
                        // The list is copied to the copy's path only when that path differs. The
                        // old entry is cleared only if the document no longer sits at the old path.
                        // Exceptions are swallowed so a save is never blocked.
                        if (doc.FullFileName != newDocPathFileName)
                        {
                            _ParameterHandler.CopyParameterList(_oldActiveDocPathFileName, newDocPathFileName);
                            if (doc.FullFileName != _oldActiveDocPathFileName)
                            {
                                _ParameterHandler.ClearParameterList(_oldActiveDocPathFileName);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            HandlingCode = HandlingCodeEnum.kEventNotHandled;
        }


        /// <summary>
        /// Overrides the version and initialization state; passing false for isInitialized makes
        /// the next open or new document rerun the version check.
        /// </summary>
        public void SetState(Boolean isHighestLiveLinkVerison, Boolean isInitialized)
        {
            _IsHighestLiveLinkVersion = isHighestLiveLinkVerison;
            _IsInitialized = isInitialized;
        }


        /// <summary>
        /// Derives from AxHost only to reach its protected static picture conversion methods; the
        /// private constructor means it is never instantiated, and String.Empty only satisfies the
        /// base constructor's CLSID parameter.
        /// </summary>
        internal class PictureConverter : System.Windows.Forms.AxHost
        {
            private PictureConverter() : base(String.Empty) { }
            /// <summary>
            /// Converts Image to a picture object for use in an ActiveX control.
            /// </summary>
            /// <param name="image">An Image.</param>
            /// <returns>An object that represents the converted image.</returns>
            public static stdole.IPictureDisp ImageToPictureDisp(System.Drawing.Image image)
            {
                return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture(image);
            }

            /// <summary>
            /// Converts Icon to a picture object for use in an ActiveX control.
            /// </summary>
            /// <param name="icon">An Icon.</param>
            /// <returns>An object that represents the converted icon.</returns>
            public static stdole.IPictureDisp IconToPictureDisp(System.Drawing.Icon icon)
            {
                // An icon goes through ToBitmap, so the result is a bitmap-backed picture.
                return ImageToPictureDisp(icon.ToBitmap());
            }

            /// <summary>
            /// Converts picture disp to an Image.
            /// </summary>
            /// <param name="picture">A picture object that represents the image to convert.</param>
            /// <returns>The converted image.</returns>
            public static System.Drawing.Image PictureDispToImage(stdole.IPictureDisp picture)
            {
                return AxHost.GetPictureFromIPicture(picture);
            }
        }

        /// <summary>
        /// Adapts a raw window handle to IWin32Window, the type ShowDialog accepts as its owner.
        /// </summary>
        private class WindowsWrapper : IWin32Window
        {
            private IntPtr _hwnd;

            public WindowsWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

    }
}
