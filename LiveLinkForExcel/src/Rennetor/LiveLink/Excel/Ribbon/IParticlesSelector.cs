/*
 * Gathers a particle request as an ICommand: the dataset choice, an expression and an
 * evaluation-limit string, plus read-only checks for position, velocity and expression.
 */
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IParticlesSelector : ICommand
    {
        /// <summary>
        /// Returns void; the only particle count on this contract is the read-only ParticlesTotal.
        /// </summary>
        void RetrieveNumberOfParticles();
        bool IsSelected { get; }
        string[] DataSets { get; }
        
        bool DataSetEnabled { get; set; }
        int DataSetSelected { get; set; }
        int ParticlesTotal { get; }
        string Expression { get; set; }
        string ParticlesEvaluationLimit { get; set; }
        bool PositionChecked { get; }
        bool VelocityChecked { get; }
        bool ExpressionChecked { get; }
    }
}
