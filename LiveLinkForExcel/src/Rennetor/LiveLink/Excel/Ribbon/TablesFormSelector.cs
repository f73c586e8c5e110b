/*
 * Lets the user choose a result table from the model in TablesForm and reports its tag. Execute
 * reads all table tags, builds display names of the form "tag (name)", and computes the first
 * table's size. When the active cell's comment carries the tables marker, it preselects the table
 * whose tag is stored in that comment. If the dialog closes with OK and a valid index, TableTag
 * holds the chosen tag and IsSelected is true. RetrieveTableSize works from TableNamesSelected, so
 * that index must be set before it is called.
 */
using System;
using System.Drawing;
using System.Linq;
using VelteLix;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Ribbon.Properties;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class TablesFormSelector : ITablesFormSelector, ICommand
    {
        /// <summary>
        /// Parallel to TableNames: entry k of one matches entry k of the other, which lets
        /// TableNamesSelected map back to a tag.
        /// </summary>
        private string[] Tags;
        private readonly IConstants _Constants;
        private TablesForm _Form;
        private readonly ILocalisationResolver _Localisation;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly IRibbonServiceBuilder _Builder;
        private IDialogProperties _DialogProperties;

        /// <summary>
        ///   the dialog title
        /// </summary>
        public string FormText
        {
            get { return _Localisation != null ? _Localisation.LocalizeAndCapitalize("Tables", false) : string.Empty; }
        }

        public string TableLabel
        {
            get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Table_name")) : string.Empty; }
        }

        public string SizeLabel
        {
            get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Size")) : string.Empty; }
        }

        public string OkButton
        {
            get { return _Localisation != null ? _Localisation.Localize("OK") : string.Empty; }
        }

        public string CancelButtonText
        {
            get { return _Localisation != null ? _Localisation.Localize("Cancel") : string.Empty; }
        }

        public Icon FormIcon
        {
            get { return Icon.FromHandle(Resources.llexcel_dice.GetHicon()); }
        }

        public string[] TableNames { get; private set; }
        /// <summary>
        /// Index shared by TableNames and Tags. A value of -1 means the remembered table was not
        /// found.
        /// </summary>
        public int TableNamesSelected { get; set; }

        public string TableTag { get; private set; }
        public string TableSize { get; private set; }

        public bool IsSelected { get; private set; }

        public TablesFormSelector(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;

            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
            _Constants = _Builder.CreateConstants();
        }

        public void Execute()
        {
            try
            {
                // Reset at the start of every run, so an earlier OK does not carry over.
                IsSelected = false;
                // The utility is disposed and nulled in the finally block, so every run after the
                // first creates it again here.
                if (_ExcelUtil == null)
                {
                    _ExcelUtil = _Builder.CreateExcelUtil();
                }
                RetrieveTablesDataSet();

                // With no tables, the index is left as it was and TableSize keeps any earlier
                // value.
                if (TableNames != null && TableNames.Length > 0)
                {
                    TableNamesSelected = 0;
                    RetrieveTableSize();
                }

                _DialogProperties = new DialogProperties(_Constants.PropertiesTables);
                string comment = _ExcelUtil.GetComment(_Active.GetActiveCell());
                // A comment marked "RENNETOR Tables" means the cell was filled before. Its tag is
                // used to preselect the same table.
                if (!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR Tables"))
                {
                    // The comment text is parsed into dialog properties, and its "tag" entry names
                    // the table chosen earlier.
                    _DialogProperties.SetFromString(comment);
                    TableTag = _DialogProperties.GetString("tag");
                    var selected = Tags.ToList();
                    var tags = Tags.ToList();

                    // The index of the matching tag, for example 1 for a stored "t2" among tags
                    // {"t1", "t2"}. When the stored tag is no longer present, the result is -1,
                    // and TableTag still holds the remembered value.
                    TableNamesSelected = selected.IndexOf(tags.FirstOrDefault(x => x == TableTag));
                }

                using (_Form = new TablesForm(this))
                {
                    // Opens the dialog
                    if (_Form.ShowDialog() == System.Windows.Forms.DialogResult.OK
                        && TableNamesSelected > -1 && TableNamesSelected < Tags.Length)
                    {
                        // Selects the currently selected item in names list
                        TableTag = Tags[TableNamesSelected];
                        // Reached only after OK with an index inside Tags. With two tags, index 1
                        // passes while -1 or 2 does not.
                        IsSelected = true;
                    }
                }
            }
            finally
            {
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }


        /// <summary>
        ///  Retrieves all the Tables from the model
        /// </summary>
        public void RetrieveTablesDataSet()
        {
            Tags = _RennetorModelService.Model.result().table().tags();
            string[] nametags = new String[Tags.Length];
            for (int i = 0; i < Tags.Length; i++)
            {
                // Each display name combines a tag with its table's name, in the same order as
                // Tags, for example "t1 (Temperature)".
                nametags[i] = string.Format("{0} ({1})", Tags[i], _RennetorModelService.Model.result().table(Tags[i]).name());
            }
            TableNames = nametags;
        }

        /// <summary>
        ///  Retrieves table data size (rows x cols)
        /// </summary>
        public void RetrieveTableSize()
        {
            // Only the -1 case is filtered out. Callers must keep the index below Tags.Length,
            // since it is used directly as an array index.
            if (TableNamesSelected > -1)
            {
                string tag = Tags[TableNamesSelected];
                int rows = _RennetorModelService.Model.result().table(tag).getNRows();
               
                // A table with no rows leaves TableSize unchanged. Otherwise the column count is
                // taken from the first row, so 12 rows with a first row of 3 reals gives "12 x 3".
                if (rows > 0)
                {
                    var oneRow = _RennetorModelService.Model.result().table(tag).getRealRow(0);
                    var size = string.Format("{0} x {1}", rows, oneRow.Length);
                    TableSize = size;
                }
            }
        }
    }
}
