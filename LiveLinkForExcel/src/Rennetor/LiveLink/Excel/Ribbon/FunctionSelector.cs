/*
 * Gives a SelectBox dialog its labels, icon and list of function names, then shows the dialog
 * modally and records which name was picked. The box is handed this object to read its display
 * properties. After OK, the box's selected index is copied into SelectedName, and IsSelected tells
 * whether an entry was actually chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Ribbon.Properties;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class FunctionSelector : IFunctionSelector, ICommand
    {
        private readonly ILocalisationResolver _Localisation;

        public string[] NamesList { get; private set; }
        public int SelectedName { get; private set; }
        public bool IsSelected { get; private set; }


        public Icon FormIcon
        {
            get { return Icon.FromHandle(Resources.llexcel_dice.GetHicon()); }
        }

        public string Title
        {
            // Uses LocalizeAndCapitalize with false, while the button texts use plain Localize.
            get { return _Localisation != null ? _Localisation.LocalizeAndCapitalize("Functions", false) : string.Empty; }
        }

        public string OkButton
        {
            get { return _Localisation != null ? _Localisation.Localize("OK") : string.Empty; }
        }

        public string CancelButtonText
        {
            get { return _Localisation != null ? _Localisation.Localize("Cancel") : string.Empty; }
        }
        
        public SelectionMode NamesListSelectionMode
        {
            get { return SelectionMode.One; }
        }

        public FunctionSelector(ILocalisationResolver localisation, string[] namesList)
        {
            if (localisation == null)
            {
                throw new ArgumentNullException("localisation");
            }

            if (namesList == null)
            {
                throw new ArgumentNullException("nameslist");
            }

            _Localisation = localisation;
            NamesList = namesList;
            IsSelected = false;
        }

        public void Execute()
        {
            // The box is disposed when the using block ends, so its selected index has to be read
            // inside the block, as below.
            using (var namesSelectBox = new SelectBox(this))
            {
                DialogResult dr = namesSelectBox.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    SelectedName = namesSelectBox.NamesListSelectedSingle;
                    // If OK is pressed with nothing chosen, the index is -1 and IsSelected stays
                    // false. A cancel leaves both SelectedName and IsSelected as they were.
                    IsSelected = SelectedName == -1 ? false : true;
                }
            }
        }
    }
}
