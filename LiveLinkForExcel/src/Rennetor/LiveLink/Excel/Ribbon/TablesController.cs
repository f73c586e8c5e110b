using Rennetor.LiveLink.Excel.Core.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Drives the table picking dialog for a TablesFormSelector command.
    /// </summary>
    public class TablesController : ITablesFormController, IFormController
    {
        private readonly ITablesView _View;

        private readonly ICommand _Command;

        /// <summary>
        /// Reads the add-in settings directly rather than taking them as a parameter.
        /// </summary>
        private readonly IExcelAddinSettings _Settings = new ExcelAddinSettings();

        /// <summary>
        /// The form constructor
        /// </summary>
        public TablesController(ITablesView tables, ICommand command)
        {
            if (tables == null) throw new ArgumentNullException("tables");
            if (command == null) throw new ArgumentNullException("command");

            _View = tables;
            _Command = command;
            Bind();
        }

        public void SetLocation()
        {
            Point p = _Settings.DialogLocation;

            // (-1, -1) marks a location that has not been stored

            if (p.X == -1 && p.Y == -1)
            {
                return; // the same as defaults - let Windows place the form
            }

            // A stored point on a monitor that is no longer attached would put the form out of
            // view, so it is ignored.
            if (!SystemInformation.VirtualScreen.Contains(p))
            {
                return; // if stored location is off the screen use default behavior
            }

            _View.FormLocation = p;
        }

        /// <summary>
        /// The user has selected a different table name
        /// </summary>
        public void OnTableNamesSelectedIndexChanged()
        {
            TablesFormSelector tf = _Command as TablesFormSelector;

            tf.TableNamesSelected = _View.TableNamesSelected;
            // The size must be fetched after the new selection is set, or it would describe the
            // old table.
            tf.RetrieveTableSize();

            _View.TableSize = tf.TableSize;
        }

        /// <summary>
        /// Bind the command and view
        /// </summary>
        public void Bind()
        {
            TablesFormSelector tf = _Command as TablesFormSelector;

            _View.FormIcon = tf.FormIcon;
            _View.CancelButtonText = tf.CancelButtonText;
            _View.OkButton = tf.OkButton;
            _View.SizeLabel = tf.SizeLabel;
            _View.TableLabel = tf.TableLabel;
            _View.TableNames = tf.TableNames;
            _View.TableNamesSelected = tf.TableNamesSelected;
            _View.FormText = tf.FormText;

            _View.TableSize = tf.TableSize;
        }

        /// <summary>
        /// The ok button has been clicked
        /// </summary>
        public void OnOkClick()
        {
            // Only the chosen table is copied back; the size is left as last retrieved.
            TablesFormSelector tf = _Command as TablesFormSelector;

            tf.TableNamesSelected = _View.TableNamesSelected;

        }
    }
}
