/*
 * Declares the particles dialog view. It holds captions, icon, the data set list and selection,
 * the particle total, expression text and evaluation limit. It also has three check boxes, each
 * with a caption and a checked flag. Every member is settable, unlike the partly read-only
 * IParticlesSelector.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ExcelAddIn1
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
        int DataSetSelected { get; set; }
        bool DataSetEnabled { get; set; }
        /// <summary>
        /// The particle total appears twice: ParticlesTotalText as text and ParticlesTotal as an
        /// int.
        /// </summary>
        string ParticlesTotalText { get; set; }
        int ParticlesTotal { get; set; }
        string ExpressionText { get; set; }
        bool ExpressionEnabled { get; set; }
        string ParticlesEvaluationLimit { get; set; }
        /// <summary>
        /// Each check box pairs a caption property named Check… with a bool named …Checked.
        /// </summary>
        string CheckPosition { get; set; }
        bool PositionChecked { get; set; }
        string CheckVelocity { get; set; }
        bool VelocityChecked { get; set; }
        string CheckExpression { get; set; }
        bool ExpressionChecked { get; set; }

    }
}
