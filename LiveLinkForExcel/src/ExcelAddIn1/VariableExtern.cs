/*
 * Three ribbon commands and a selection dialog model, all working against a model service. Each
 * command first asks a diagnostics service, built from the builder in its constructor, whether the
 * server is running for the ribbon, and does nothing more if it is not. VariableExtern and
 * VariableSettings then call a VariablesExtractor and differ only in the flag they pass to
 * GetVariables. VariableSelect lists the model's variable tags, lets the user pick some through a
 * VariablesSelector, and passes the chosen tags to GetRennetorVariables. Each of the three
 * commands shows any exception through its dialog service and disposes both services in finally.
 */
using System;
using System.Windows.Forms;
using VelteLix;

namespace ExcelAddIn1
{
    /// <summary>
    /// Command that runs the extractor with GetVariables(true) once the server check passes. The
    /// diagnostics and dialog services are disposed and set to null in finally, so an instance
    /// serves a single Execute call.
    /// </summary>
    public class VariableExtern : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly IVariablesExtractor _Extractor;
        private readonly IExcelAddinSettings _Settings;

        /// <summary>
        /// All four arguments are checked before any service is created. The diagnostics, dialog
        /// and extractor instances are built here, so each command has its own and disposes the
        /// first two itself.
        /// </summary>
        public VariableExtern(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService,
            ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;

            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _Extractor = new VariablesExtractor(_Builder, _Settings, _RennetorModelService);
        }

        public void Execute()
        {
            try
            {
                // Returning here still passes through finally, so both services are disposed on
                // this path too.
                if (!_Rennetor.IsServerRunning(_Ribbon))
                {
                    return;
                }
                _Extractor.GetVariables(true);
            }
            catch (Exception ex)
            {
                // Errors from the check or the extraction are shown to the user instead of
                // reaching the caller.
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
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
    }

    /// <summary>
    /// Command that lets the user choose variables from the model and then fetches the chosen ones.
    /// NamesList holds the display strings of the last run and stays null until Execute gets past
    /// the server check.
    /// </summary>
    public class VariableSelect : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private IRennetorDiagnostics _Rennetor;
        private readonly ILiveLinkRibbon _Ribbon;
        private IDialogService _Dialog;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly IExcelAddinSettings _Settings;
        private IVariablesSelector _Selector;

        private string[] _NamesList;

        public string[] NamesList 
        {
            get 
            {
                return _NamesList;
            }
        }

        public VariableSelect(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService,
            ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;

            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
        }

        public void Execute()
        {
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon))
                {
                    return;
                }

                // The order of these tags is the order in which rows are shown and in which the
                // dialog reports selected positions.
                string[] tags = _RennetorModelService.Model.variable().tags();




                //prevent iExpr to be colected


                System.Collections.Generic.List<string> conteiner = new System.Collections.Generic.List<string>();

                for (int k = 0; k < tags.Length; k++)
                {
                    // Tags beginning with "iexpr" are dropped before any display string is built,
                    // so the shown list and the tags array keep the same length and order.
                    // Example: tags {"a", "iexpr1", "b"} become {"a", "b"}.
                    if (!tags[k].StartsWith("iexpr"))
                    {
                        conteiner.Add(tags[k]);
                    }
                }

                tags = conteiner.ToArray();





                // Each row shows the variable's name followed by its tag in brackets. For example,
                // a variable named Speed with tag t3 appears as "Speed (t3)".
                _NamesList = new string[tags.Length];
                for (int k = 0; k < tags.Length; k++)
                {
                    _NamesList[k] = String.Format("{0} ({1})",
                    _RennetorModelService.Model.variable(tags[k]).name(), tags[k]);
                }



                // The selector reports positions in _NamesList, and these line up with the
                // filtered tags array built above.
                _Selector = _Builder.CreateVariablesSelector(_NamesList);
                _Selector.Execute();

                // Nothing is fetched when the dialog was cancelled or closed with no rows chosen.
                if (_Selector.IsSelected)
                {
                    // The tags, not the display strings, go to GetRennetorVariables.
                    string[] names = GetSelectedNames(tags, _Selector.SelectedNames);

                    // The selected tags and the false flag go to a new GetRennetorVariables
                    // command, which runs at once.
                    var cmd = new GetRennetorVariables(_RennetorModelService, _Builder, false, _Settings,names);
                    cmd.Execute();
                }
            }
            catch (Exception ex)
            {
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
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

        /// <summary>
        /// Maps the selected positions back to tags by index. With tags {"a", "b", "c"} and idx {0,
        /// 2} it returns {"a", "c"}. An index at or past tags.Length throws, and Execute's catch
        /// handles it.
        /// </summary>
        private string[] GetSelectedNames(string[] tags, int[] idx)
        {
            string[] names = new string[idx.Length];
            for (int k = 0; k < idx.Length; k++)
            {
                names[k] = tags[idx[k]];
            }

            return names;
        }
    }

    /// <summary>
    /// Same flow as VariableExtern, but calls GetVariables(false), and it too disposes its services
    /// after one Execute.
    /// </summary>
    public class VariableSettings : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly IVariablesExtractor _Extractor;
        private readonly IExcelAddinSettings _Settings;
        private readonly IRennetorModelService _RennetorModelService;

        public VariableSettings(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, 
            ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;

            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _Extractor = new VariablesExtractor(_Builder, _Settings, _RennetorModelService);
        }



        public void Execute()
        {
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon))
                {
                    return;
                }
                _Extractor.GetVariables(false);
            }
            catch (Exception ex)
            {
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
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
    }

    /// <summary>
    /// Model for the variable picker. SelectBox is given this object, and on OK the chosen
    /// positions are read back into SelectedNames. MultiExtended lets the user pick several rows
    /// with Shift and Ctrl.
    /// </summary>
    public class VariablesSelector : IVariablesSelector, ICommand
    {
        public string Title 
        {
            get
            {
                return "Variables";
            }
        }

        public SelectionMode NamesListSelectionMode
        {
            get
            {
                return SelectionMode.MultiExtended;
            }
        }

        public string[] NamesList {get; private set;}

        public int[] SelectedNames { get; private set; }

        public bool IsSelected { get; private set; }

        /// <summary>
        /// A null list is rejected. An empty list is accepted.
        /// </summary>
        public VariablesSelector(string[] namesList)
        {
            if (namesList == null)
            {
                throw new ArgumentNullException("nameslist");
            }

            NamesList = namesList;
        }

        /// <summary>
        /// Shows the dialog modally and disposes it on return. Only an OK result updates
        /// SelectedNames and IsSelected. On cancel both keep their previous values, which for a new
        /// instance are null and false.
        /// </summary>
        public void Execute()
        {

            using (var dialog = new SelectBox(this))
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SelectedNames = dialog.NamesListSelectedMulti;
                    // IsSelected is true only if at least one row was chosen, so callers can test
                    // it instead of the array length.
                    IsSelected = SelectedNames.Length > 0 ? true : false;
                }
            }
        }
    }
}
