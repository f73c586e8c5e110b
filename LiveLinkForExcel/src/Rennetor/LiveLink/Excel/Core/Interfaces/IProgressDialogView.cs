/*
 * Declares a read-write title, icon and label text, plus an int progress-bar value whose type sets
 * no range on it.
 */
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IProgressDialogView
    {
        string Title { get; set; }

        Icon FormIcon { get; set; }

        string LabelText { get; set; }

        int ProgressBarValue { get; set; }
    }
}
