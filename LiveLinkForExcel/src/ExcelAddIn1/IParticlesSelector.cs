/*
 * Declares two particles types. The internal controller has OK, data set change and expression
 * check handlers. The command exposes data sets, the particle total, an expression, an evaluation
 * limit and the position, velocity and expression choices.
 */
using System.Windows.Forms;

using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

using Util;
using RallaVik; 



namespace ExcelAddIn1
{
    internal interface IParticlesFormController : IFormController
    {
        void OnOkClick();
        void OnParticlesDatasetChanged();
        void OnExpressionChecked();
    }


    public interface IParticlesSelector : ICommand 
    {
        void RetrieveNumberOfParticles();

        bool IsSelected {get;}
        string[] DataSets {get;}
        bool DataSetEnabled { get; set; }
        int DataSetSelected { get; set; }
        int ParticlesTotal { get; }
        string Expression { get; set; }
        /// <summary>
        /// The evaluation limit is kept as a string, unlike the int ParticlesTotal.
        /// </summary>
        string ParticlesEvaluationLimit { get; set;}
        bool PositionChecked { get; }
        bool VelocityChecked { get; }
        bool ExpressionChecked { get; }
    }
}
