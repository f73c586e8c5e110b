/*
 * Supplies the title, button texts, icon, node names, result tags and single-choice selection mode
 * that DerivedValuesForm reads to build its dialog, and shows that form modally when run as a
 * command. Labels are localised on each read, the tag list is read from the model's numerical
 * results on each access, and the names list is the array given to the constructor. The form
 * receives this object, and the chosen index comes back through NamesListSelectedSingle.
 * IsSelected only records that the dialog was closed with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Ribbon.Properties;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class DerivedValuesSelector : IDerivedValuesSelector, ICommand
    {
        private readonly ILocalisationResolver _Localisation;
        private readonly String[] _NamesList;
        private readonly IRennetorModelService _RennetorModelService;

        public string Title
        {
            // Each label getter calls the resolver on every read. The null check yields an empty
            // string, although the constructor already rejects a null resolver.
            get { return _Localisation != null ? _Localisation.Localize("Derived_values") : string.Empty; }
        }

        public Icon FormIcon
        {
            // Builds a new Icon from the embedded bitmap's handle on every read.
            get { return Icon.FromHandle(Resources.llexcel_dice.GetHicon()); }
        }

        public string OkButton
        {
            get { return _Localisation != null ? _Localisation.Localize("OK") : string.Empty; }
        }

        public string CancelButtonText
        {
            get { return _Localisation != null ? _Localisation.Localize("Cancel") : string.Empty; }
        }

        public string DerivedValuesLabel
        {
            get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Derived_values_nodes")) : string.Empty; }
        }

        public String[] NamesList
        {
            get { return _NamesList; }
        }

        public string[] TagsList
        {
            get
            {
                if (_RennetorModelService != null)
                {
                    // Queried on every access, so the tags reflect the model's current numerical
                    // results rather than a snapshot taken at construction.
                    return _RennetorModelService.Model.result().numerical().tags();
                }
                return new string[] {};
            }
        }

        public SelectionMode NamesListSelectionMode
        {
            get { return SelectionMode.One; }
        }

        /// <summary>
        /// Written from outside the class; nothing here assigns it, so it starts at zero.
        /// </summary>
        public int NamesListSelectedSingle { get; set; }

        public IDialogProperties DialogProperties { get; private set; }

        public bool IsSelected { get; private set; }

        /// <summary>
        /// All four arguments are required. A null throws ArgumentNullException before any field is
        /// assigned.
        /// </summary>
        public DerivedValuesSelector(ILocalisationResolver localisation, IDialogProperties dialogProperties, String[] namesList, IRennetorModelService rennetorModelService)
        {
            if (localisation == null)
            {
                throw new ArgumentNullException("localisation");
            }

            if (dialogProperties == null)
            {
                throw new ArgumentNullException("dialogproperties");
            }

            if (namesList == null)
            {
                throw new ArgumentNullException("nameslist");
            }

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            _Localisation = localisation;
            DialogProperties = dialogProperties;
            _NamesList = namesList;
            _RennetorModelService = rennetorModelService;
        }

        public void Execute()
        {
            using (var namesSelectBox = new DerivedValuesForm(this))
            {
                DialogResult dr = namesSelectBox.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // This is the only assignment, and it is never reset to false. After one OK, a
                    // later cancelled Execute on the same instance still reports true.
                    IsSelected = true;
                }
            }
        }
    }
}
