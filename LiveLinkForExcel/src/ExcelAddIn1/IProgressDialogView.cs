/*
 * Exposes a progress dialog's title, icon, label text and integer bar position, all as get/set
 * properties.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ExcelAddIn1
{
    public interface IProgressDialogView
    {
        string Title { get; set; }
        Icon FormIcon { get; set; }
        string LabelText { get; set; }
        int ProgressBarValue { get; set; }
    }
}
