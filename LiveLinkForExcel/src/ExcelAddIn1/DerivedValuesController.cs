namespace ExcelAddIn1
{
    /// <summary>
    /// This is a MVC controller for the DerivedValues form
    /// </summary>
    internal class DerivedValuesController : IFormController
    {
        /// <summary>
        /// Holds a reference to the DerivedValues form
        /// </summary>
        private readonly IDerivedValuesView _View;
        /// <summary>
        /// Holds a reference to the command object holding all the properties for the DerivedValues parameters.
        /// </summary>
        private readonly ICommand _Command;

        /// <summary>
        /// Construct with references to the DerivedValues form
        /// </summary>
        /// <param name="derivedvalues">DerivedValues form containing the views</param>
        /// <param name="command">Command used to bind views</param>
        public DerivedValuesController(IDerivedValuesView derivedvalues, ICommand command)
        {
            if (derivedvalues == null)
                throw new System.ArgumentNullException(nameof(derivedvalues));
            if (command == null)
                throw new System.ArgumentNullException(nameof(command));
            _View = derivedvalues;
            _Command = command;
            Bind();
        }

        /// <summary>
        /// Required by IFormController
        /// </summary>
        public void Bind()
        {
            // The command must be a DerivedValuesSelector. Any other type gives a null here and a
            // NullReferenceException on the next line.
            DerivedValuesSelector dvSelector = _Command as DerivedValuesSelector;
            _View.Title = dvSelector.Title;
            _View.OkButton = dvSelector.OkButton;
            _View.CancelButtonText = dvSelector.CancelButtonText;
            _View.DerivedValuesLabel = dvSelector.DerivedValuesLabel;
            _View.FormIcon = dvSelector.FormIcon;
            _View.NamesList = dvSelector.NamesList;
            _View.NamesListSelectionMode = dvSelector.NamesListSelectionMode;
            _View.TagsList = dvSelector.TagsList;
        }

        /// <summary>
        /// This method sets the command parameters according to views when the user approves.
        /// </summary>
        public void OnOkClick()
        {
            DerivedValuesSelector dvSelector = _Command as DerivedValuesSelector;
            dvSelector.NamesListSelectedSingle = _View.NamesListSelectedSingle;
            // Granted, the only way to access the derived value is through the tag.
            dvSelector.DialogProperties.Set("tag", dvSelector.TagsList[dvSelector.NamesListSelectedSingle]);
        }
    }
}
