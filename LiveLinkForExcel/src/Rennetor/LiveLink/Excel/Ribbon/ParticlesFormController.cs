/*
 * Connects the particle-evaluation dialog (IParticlesView) to the ParticlesSelector command that
 * holds its data. The constructor fills the view from the command at once through Bind. The
 * handlers then refresh the particle count or the expression field's enabled state, and OnOkClick
 * copies the user's choices back into the command. Every method treats the command as a
 * ParticlesSelector, so another ICommand type cannot be used here.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{

    class ParticlesFormController : IParticlesFormController, IFormController
    {
        private readonly IParticlesView _View;

        private readonly ICommand _Command;

        public ParticlesFormController(IParticlesView view, ICommand command)
        {
            if (view == null) throw new ArgumentNullException("particles");
            if (command == null) throw new ArgumentNullException("command");

            _View = view;
            _Command = command;

            Bind();
        }

        /// <summary>
        /// Bind the command and the gui view
        /// </summary>
        public void Bind()
        {
            // The "as" cast yields null for any other ICommand type, so the first member access
            // below needs the command to be a ParticlesSelector.
            ParticlesSelector ps = _Command as ParticlesSelector;

            _View.FormIcon = ps.FormIcon;
            _View.Title = ps.Title;
            _View.CancelButtonText = ps.CancelButtonText;
            _View.OkButton = ps.OkButton;
            _View.InfoLabel = ps.InfoLabel;
            _View.LimitGroupBox = ps.LimitGroupBox;
            _View.DataSetLabel = ps.DataSetLabel;
            _View.EvaluateGroupBox = ps.EvaluateGroupBox;
            _View.ParticleNumberLabel = ps.ParticleNumberLabel;
            _View.DataSetComboBox = ps.DataSets;
            _View.DataSetSelected = ps.DataSetSelected;
            _View.CheckExpression = ps.CheckExpression;
            _View.CheckPosition = ps.CheckPosition;
            _View.CheckVelocity = ps.CheckVelocity;


            // update the number of entries first so that the view has the most current
            // information
            ps.RetrieveNumberOfParticles();
            
            // Null strings become empty, so the view's text fields never receive null.
            _View.ParticlesEvaluationLimit = ps.ParticlesEvaluationLimit ?? string.Empty;
            _View.ParticlesTotal = ps.ParticlesTotal;
            _View.ParticlesTotalText = ps.ParticlesTotalText ?? string.Empty;
            
            _View.ExpressionText = ps.Expression ?? string.Empty;
            _View.ExpressionEnabled = ps.ExpressionEnabled;
        }

        /// <summary>
        /// The ok button was clicked
        /// </summary>
        public void OnOkClick()
        {
            // When the dataset holds no particles, nothing is copied, and the command keeps the
            // values it had when Bind ran.
            if (_View.ParticlesTotal > 0)
            {
                ParticlesSelector ps = _Command as ParticlesSelector;
                
                ps.DataSetSelected = _View.DataSetSelected;
                ps.ExpressionChecked = _View.ExpressionChecked;
                ps.VelocityChecked = _View.VelocityChecked;
                ps.PositionChecked = _View.PositionChecked;

                ps.Expression = _View.ExpressionText;
                ps.ParticlesEvaluationLimit = _View.ParticlesEvaluationLimit;
            }
        }

        public void OnParticlesDatasetChanged()
        {
            ParticlesSelector ps = _Command as ParticlesSelector;
            
            // Recounts the particles, then refreshes only the total and its text; the limit and
            // expression fields keep their values.
            ps.RetrieveNumberOfParticles();
            
            _View.ParticlesTotal = ps.ParticlesTotal;
            _View.ParticlesTotalText = ps.ParticlesTotalText;
        }

        public void OnExpressionChecked()
        {
            ParticlesSelector ps = _Command as ParticlesSelector;
            
            // The command stores the checkbox state, and the view's enabled flag is then read back
            // from the command, so the two stay equal.
            ps.ExpressionEnabled = _View.ExpressionChecked;
            _View.ExpressionEnabled = ps.ExpressionEnabled;
        }
    }
}
