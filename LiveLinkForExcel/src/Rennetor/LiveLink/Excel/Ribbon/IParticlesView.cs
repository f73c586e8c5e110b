/*
 * Lets a controller fill the particles form's captions and controls and read back the choices.
 * Each check box appears as a caption string plus a Boolean checked state, and the dataset and
 * expression controls also carry Enabled flags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IParticlesView
    {
		string OkButton { get; set; }
		string CancelButtonText { get; set; }
		string Title { get; set; }
		Icon FormIcon { get; set; }
		string EvaluateGroupBox { get; set; }
		string LimitGroupBox { get; set; }
		string InfoLabel { get; set; }
		string ParticleNumberLabel { get; set; }
		string DataSetLabel { get; set; }
		string[] DataSetComboBox { get; set; }
		Int32 DataSetSelected { get; set; }
        Boolean DataSetEnabled { get; set; }
		string ParticlesTotalText { get; set; }
        /// <summary>
        /// ParticlesTotal holds the number, while ParticlesTotalText is its separate caption
        /// string.
        /// </summary>
        Int32 ParticlesTotal { get; set; }
		string ExpressionText { get; set; }
		Boolean ExpressionEnabled { get; set; }
		string ParticlesEvaluationLimit { get; set; }
		string CheckPosition { get; set; }
        Boolean PositionChecked { get; set; }
		string CheckVelocity { get; set; }
		Boolean VelocityChecked { get; set; }
		string CheckExpression { get; set; }
		Boolean ExpressionChecked { get; set; }
    }
}
