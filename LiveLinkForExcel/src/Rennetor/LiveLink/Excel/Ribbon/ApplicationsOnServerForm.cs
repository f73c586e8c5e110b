/*
 * A Windows Forms list dialog that implements IModelApplicationsOnServerView so a controller can
 * set its texts, the list of applications and the selection mode. Properties forward to the
 * caption, the label, the buttons and the list box. On Load the dialog sets its icon and
 * preselects the first entry if there is one. Clicking OK runs the OnOK delegate, and callers read
 * the choice through GetSelectedApplications.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using Rennetor.LiveLink.Excel.Core.Interfaces;

    using Properties;

    using ExcelAddIn1.Interfaces;

    public partial class ApplicationsOnServerForm : Form, IModelApplicationsOnServerView
    {
        private readonly ICommand _importApplicationCommand;

        public string TitleLabel
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        public string OkText
        {
            get
            {
                return this.okButton.Text;
            }
            set
            {
                this.okButton.Text = value;
            }
        }

        public string CancelText
        {
            get
            {
                return this.cancelButton.Text;
            }
            set
            {
                this.cancelButton.Text = value;
            }
        }

        public string ModelListLabel
        {
            get
            {
                return this.selectApplicationsLabel.Text;
            }
            set
            {
                this.selectApplicationsLabel.Text = value;
            }
        }

        public Action OnOK { get; set; }

        /// <summary>
        /// The getter casts every list item to string. The setter clears the list and then adds all
        /// the given names, so assigning it discards any current selection.
        /// </summary>
        public string[] AvailableModels
        {
            get
            {
                return this.applicationsListBox.Items.Cast<string>().ToArray();
            }

            set
            {
                this.applicationsListBox.Items.Clear();
                this.applicationsListBox.Items.AddRange(value);
            }
        }

        /// <summary>
        /// Returns the selected names in list order, or an empty array when nothing is selected.
        /// </summary>
        public string[] GetSelectedApplications()
        {
            return this.applicationsListBox.SelectedItems.Cast<string>().ToArray();
        }

        /// <summary>
        /// true lets the user select several applications (MultiSimple), false one (One).
        /// </summary>
        public bool IsMultiSelect
        {
            // Any mode other than One counts as multi-select, so None and MultiExtended also give
            // true. The designer's MultiSimple also gives true.
            get
            {
                return this.applicationsListBox.SelectionMode != SelectionMode.One;
            }

            // Only two modes are ever written here: MultiSimple for true and One for false.
            set
            {
                if (value)
                {
                    this.applicationsListBox.SelectionMode = SelectionMode.MultiSimple;
                }
                else
                {
                    this.applicationsListBox.SelectionMode = SelectionMode.One;
                }
            }
        }

        public ApplicationsOnServerForm(ICommand importApplicationCommand)
        {
            // Controls must exist before the properties are used, because every property forwards
            // to one of them.
            InitializeComponent();
            this._importApplicationCommand = importApplicationCommand;
        }

        /// <summary>
        /// The OK button sets no DialogResult, so the form closes only if the delegate closes it.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.OnOK != null)
            {
                this.OnOK();
            }
        }

        private void ApplicationsOnServerForm_Load(object sender, EventArgs e)
        {
            this.Icon = System.Drawing.Icon.FromHandle(Resources.rennetor_medium.GetHicon());
            // Preselecting the first entry means pressing OK straight away returns one
            // application. An empty list leaves nothing selected.
            if(this.applicationsListBox.Items.Count >= 1)
            {
                this.applicationsListBox.SelectedIndex = 0;
            }
        }
    }
}
