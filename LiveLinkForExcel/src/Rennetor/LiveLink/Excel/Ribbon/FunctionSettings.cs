namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;

    /// <summary>
    /// Function settings.
    /// </summary>
    public class FunctionSettings : ICommand
    {
        /// <summary>
        /// The ribbon service builder.
        /// </summary>
        private readonly IRibbonServiceBuilder _Builder;

        /// <summary>
        /// The localisation.
        /// </summary>
        private readonly ILocalisationResolver _Localisation;

        /// <summary>
        /// The functions namelist, displayed in select function dialog.
        /// </summary>
        private string[] _NamesList;

        /// <summary>
        /// The function selector.
        /// </summary>
        private IFunctionSelector _Selector;

        /// <summary>
        /// The command that sets the function feature values.
        /// </summary>
        private ICommand _SetFunctionFeature;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.FunctionSettings"/> class.
        /// </summary>
        /// <param name="ribbonServiceBuilder">
        /// The ribbon service builder.
        /// </param>
        /// <param name="rennetorModelService">
        /// The rennetor model service.
        /// </param>
        public FunctionSettings(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            // Validate
            if (ribbonServiceBuilder == null)
            {
                throw new System.ArgumentNullException("ribbonServiceBuilder");
            }

            if (rennetorModelService == null)
            {
                throw new System.ArgumentNullException("rennetorModelService");
            }

            // Assign
            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            // The builder must also implement ICoreServiceBuilder; otherwise the cast yields null
            // and this call throws.
            _Localisation = (_Builder as ICoreServiceBuilder).CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();

            _Function = _Builder.CreateRennetorModelFunction(_RennetorModelService);
        }
        #endregion

        /// <summary>
        /// Gets the names list.
        /// </summary>
        /// <value>
        /// The names list.
        /// </value>
        public string[] NamesList
        {
            get { return _NamesList; }
        }


        #region Member functions
        /// <summary>
        /// Execute this command instance.
        /// </summary>
        public void Execute()
        {
            IExcelUtil excelUtil = null;
            if (_Dialog == null)
            {
                _Dialog = _Builder.CreateDialogService();
            }

            try
            {
                // The tags list is kept because the index chosen in the selector is mapped back
                // through it, so it must stay in the same order as the names returned for it.
                System.Collections.Generic.List<string> tags = _RennetorModelService.GetSupportedTags();
                _NamesList = _RennetorModelService.GetSupportedFeatures(tags);
                // An empty or null feature list ends the command with a warning before any
                // selector or Excel helper is created.
                if (_NamesList == null || _NamesList.Length == 0)
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                _Selector = _Builder.CreateFunctionSelector(_NamesList);
                _Selector.Execute();
                // A cancelled selection returns quietly; the finally block still disposes the
                // dialog service.
                if (!_Selector.IsSelected)
                {
                    return;
                }

                // SelectedName is used as an index into tags, so it assumes one feature name per
                // tag, in the same order.
                string tag = tags[_Selector.SelectedName];
                VelteLix.FunctionFeature functionFeature = _Function.GetFunctionFeature(tag);

                excelUtil = _Builder.CreateExcelUtil();
                // The Excel helper is created only after a feature is chosen, so a cancel or
                // warning never opens one.
                _SetFunctionFeature = new Core.SetFunctionFeature(functionFeature, _Localisation, excelUtil,tag);
                _SetFunctionFeature.Execute();
            }
            catch (System.Exception e)
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                // The dialog service is disposed and cleared after every run; the next Execute
                // on the same instance creates a new one.
                if (_Dialog != null)
                {
                    (_Dialog as System.IDisposable).Dispose();
                    _Dialog = null;
                }

                if (excelUtil != null)
                {
                    (excelUtil as System.IDisposable).Dispose();
                    excelUtil = null;
                }
            }
        }
        #endregion

        private readonly IRennetorModelService _RennetorModelService;
        private IDialogService _Dialog;
        private readonly IRennetorModelFunction _Function;
    }
}
