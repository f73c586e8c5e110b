/*
 * Fills the derived-values dialog from a DerivedValuesSelector command and writes the user's
 * choice back to it. Bind copies the labels, the icon, the names list with its selection mode and
 * the parallel tags list to the view. On OK, the single selected index is stored, and the tag at
 * that same index is saved in the command's dialog properties under "tag".
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using Core.Interfaces;

    internal class DerivedValuesController : IFormController
    {
        private readonly IDerivedValuesView _View;
        private readonly ICommand _Command;

        public DerivedValuesController(IDerivedValuesView derivedvalues, ICommand command)
        {
            if (derivedvalues == null)
            {
                throw new ArgumentNullException("derivedvalues");
            }

            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            _View = derivedvalues;
            _Command = command;
            //phase I
            Bind();
        }

        public void Bind()
        {
            var command = _Command as DerivedValuesSelector;
            //1
            _View.Title = command.Title;
            _View.OkButton = command.OkButton;
            _View.CancelButtonText = command.CancelButtonText;
            _View.DerivedValuesLabel = command.DerivedValuesLabel;
            _View.FormIcon = command.FormIcon;
            //2
            _View.NamesList = command.NamesList;
            _View.NamesListSelectionMode = command.NamesListSelectionMode;

            _View.TagsList = command.TagsList;
        }

        // phase II
        public void OnOkClick()
        {
            var command = _Command as DerivedValuesSelector;
            command.NamesListSelectedSingle = _View.NamesListSelectedSingle;
            // Names and tags are paired by index: selecting index 1 stores TagsList[1].
            command.DialogProperties.Set("tag", command.TagsList[command.NamesListSelectedSingle]);
        }
    }
}
