/*
 * Adds handlers for OK, dataset changes and the expression check box to Bind for the particles
 * form.
 */
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    interface IParticlesFormController : IFormController
    {
        void OnOkClick();
        void OnParticlesDatasetChanged();
        void OnExpressionChecked();
    }
}
