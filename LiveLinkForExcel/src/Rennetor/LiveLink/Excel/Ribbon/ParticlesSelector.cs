/*
 * Holds the state for the particle-selection dialog. Execute loads the previous choices from the
 * dialog properties and asks the model service for the particle count of the chosen dataset. It
 * then opens a ParticlesForm built from this object and records whether the user confirmed. The
 * label properties turn localisation keys into display text, and some of them add a trailing
 * colon. The constructor needs every dependency and the dataset tag list, and Execute fills the
 * remaining properties before the form is constructed, so the form sees them already set.
 */
using System;
using System.Linq;
using System.Text;
using Rennetor.LiveLink.Excel.Core.Util;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Ribbon.Properties;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ParticlesSelector
        : IParticlesSelector, ICommand
    {
        private readonly ILocalisationResolver _Localisation;
        private readonly IDialogProperties _DialogProperties;
        private readonly IRennetorModelService _RennetorModelService;


        // Frontend properties
        public string OkButton
        {
            get
            {
                // Each label returns an empty string, without calling the resolver, when no
                // resolver is held.
                if (_Localisation != null)
                {
                    return _Localisation.Localize("OK");
                }
                return string.Empty;
            }

        }
        public string CancelButtonText
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Cancel");
                }
                return string.Empty;
            }
        }
        public string CheckPosition
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Position");
                }
                return string.Empty;
            }
        }
        public string CheckVelocity
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Velocity");
                }
                return string.Empty;
            }
        }
        public string CheckExpression
        {
            get
            {
                if (_Localisation != null)
                {
                    // Appends a colon to the localised word, so "Expression" becomes the
                    // translated text followed by ":".
                    return String.Format("{0}:", _Localisation.Localize("Expression"));
                }
                return string.Empty;
            }
        }
        public string EvaluateGroupBox
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Evaluate");
                }
                return string.Empty;
            }
        }
        public string LimitGroupBox
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Limit");
                }
                return string.Empty;
            }
        }
        public string InfoLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return String.Format("{0}:", _Localisation.Localize("Info"));
                }
                return string.Empty;
            }
        }
        public string ParticleNumberLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return String.Format("{0}:", _Localisation.Localize("Number_of_particles"));
                }
                return string.Empty;
            }
        }
        public string DataSetLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    // Unlike the other field labels, no colon is appended here.
                    return String.Format("{0}", _Localisation.Localize("Data_set"));
                }
                return string.Empty;
            }
        }
        public string Title
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.LocalizeAndCapitalize("Particles", false);
                }
                return string.Empty;
            }
        }
        public System.Drawing.Icon FormIcon
        {
            get
            {
                // Builds a new Icon from the embedded bitmap's handle on every read.
                return System.Drawing.Icon.FromHandle(Resources.llexcel_dice.GetHicon());
            }
        }


        public string[] DataSets { get; private set; }
        public bool DataSetEnabled { get; set; }
        /// <summary>
        /// Index into DataSets. RetrieveNumberOfParticles reads DataSets at this index, so it must
        /// be in range before that call.
        /// </summary>
        public int DataSetSelected { get; set; }
        /// <summary>
        /// Set only by RetrieveNumberOfParticles; until then the text is null and the total is 0.
        /// </summary>
        public string ParticlesTotalText { get; private set; }
        public int ParticlesTotal { get; private set; }


        // Expression properties
        public string Expression { get; set; }
        public bool ExpressionEnabled { get; set; }


        // Other controls
        public string ParticlesEvaluationLimit { get; set; }
        public bool PositionChecked { get; set; }
        public bool VelocityChecked { get; set; }
        public bool ExpressionChecked { get; set; }


        // Form result
        public bool IsSelected { get; private set; }

        public ParticlesSelector(ILocalisationResolver localisation, IRennetorModelService rennetorModelService, IDialogProperties dialogProperties, string[] particleResultsDatasetTags)
        {
            if (localisation == null) { throw new ArgumentNullException("localisation"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (dialogProperties == null) { throw new ArgumentNullException("dialogProperties"); }
            if (particleResultsDatasetTags == null) { throw new ArgumentNullException("particleResultsDatasetTags"); }

            _Localisation = localisation;
            _RennetorModelService = rennetorModelService;
            _DialogProperties = dialogProperties;

            // The caller's array is stored by reference, not copied, so changes the caller makes
            // to it later show up here.
            DataSets = particleResultsDatasetTags; // Get all the suitable datasets (ie particle trace results) available in the current model.

            IsSelected = false;
        }

        public void Execute()
        {
            if (_DialogProperties != null)
            {
                // Get the expression parameter
                Expression = _DialogProperties.GetString("expr");
                // A null or empty stored expression leaves both the checkbox and the expression
                // field off.
                ExpressionChecked = !String.IsNullOrEmpty(Expression);
                ExpressionEnabled = ExpressionChecked;

                // Get the position parameters
                var integerValue = _DialogProperties.GetInt("position");
                // Only a stored value of exactly 1 counts as checked; 0 or any other number leaves
                // it unchecked.
                PositionChecked = integerValue == 1;

                // Get the velocity parameter
                integerValue = _DialogProperties.GetInt("velocity");
                VelocityChecked = integerValue == 1;

                // Get the datasets and retain the seleted dataset
                string stringValue = _DialogProperties.GetString("dataset");
                // A null or unknown stored tag takes the else branch, which picks index 0 without
                // fetching a particle count, so ParticlesTotal and its text keep their earlier
                // values.
                if (DataSets.Contains(stringValue))
                {
                    // IndexOf returns the first match, so with duplicate tags the earliest is
                    // chosen; for example, tags {"a","b","b"} with stored "b" give index 1.
                    DataSetSelected = DataSets.ToList().IndexOf(stringValue);
                    RetrieveNumberOfParticles(); // Set particles total and its corresponding display text.
                }
                else
                {
                    // Index 0 is the default and is a valid index only when DataSets holds at
                    // least one tag.
                    DataSetSelected = 0;
                }
                DataSetEnabled = true;
            }

            // Build and open the dialog
            using (ParticlesForm dialog = new ParticlesForm(this))
            {
                // Any result other than OK, such as Cancel or closing the window, leaves
                // IsSelected as it was.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    IsSelected = true;
                    return;
                }
            }
        }

        public void RetrieveNumberOfParticles()
        {
            // Get the number of Particles in the dataset
            int particlesTotal = _RennetorModelService.GetNumberofParticlesInDataset(DataSets[DataSetSelected]);
            ParticlesTotal = particlesTotal;
            // For 250 particles the text becomes "250 points"; the word "points" is not localised.
            ParticlesTotalText = String.Format("{0} {1}", particlesTotal, "points");
        }
    }
}
