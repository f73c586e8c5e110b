/*
 * Exposes a status form's title, icon, image, description, key/value table, label and button text.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ExcelAddIn1
{
    public interface IStatusView
    {
        string Title { get; set; }
        Icon FormIcon { get; set; }
        Bitmap Image { get; set; }
        string Description { get; set; }
        List<KeyValue> TableData { get; set; }
        string OkButton { get; set; }
        string Label { get; set; }
    }
}
