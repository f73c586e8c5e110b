/*
 * Fills a shared selection-list view at construction from one of two command types. A
 * FunctionSelector supplies the title, button texts, icon, list and selection mode. A
 * VariablesSelector supplies only the title, list and mode, so the buttons and icon keep the
 * view's own values. Any other command leaves the view unchanged.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class SelectBoxController : IFormController
    {
        private readonly ISelectBoxView _SelectBox;
        private readonly ICommand _Command;

        public SelectBoxController(ISelectBoxView selectBox, ICommand command)
        {
            if (selectBox == null) throw new ArgumentNullException("selectBox");
            if (command == null) throw new ArgumentNullException("command");

            _SelectBox = selectBox;
            _Command = command;

            Bind();
        }


        public void Bind()
        {
            if (_Command is FunctionSelector) 
            {
                FunctionSelector f = _Command as FunctionSelector;
                _SelectBox.Title = f.Title;
                _SelectBox.OkButton = f.OkButton;
                _SelectBox.CancelButtonText = f.CancelButtonText;
                _SelectBox.FormIcon = f.FormIcon;
                _SelectBox.NamesList = f.NamesList;
                _SelectBox.NamesListSelectionMode = f.NamesListSelectionMode;
            } 
            else if (_Command is VariablesSelector) 
            {
                VariablesSelector v = _Command as VariablesSelector;
                _SelectBox.Title = v.Title;
                _SelectBox.NamesList = v.NamesList;
                _SelectBox.NamesListSelectionMode = v.NamesListSelectionMode;
            }
        }
    }
}
