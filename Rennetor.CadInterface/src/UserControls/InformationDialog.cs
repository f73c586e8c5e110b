/*
 * Shows a fixed localized message that only selections whose entities share one type can be
 * merged, with an OK button that closes the form. Texts are localized in the constructor once the
 * designer controls exist, and the window icon is loaded from an embedded image when the form
 * loads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Rennetor.CadInterface.UserControls
{
    public partial class InformationDialog : Form
    {
        public InformationDialog()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the label and button that this fills
            // in.
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            Text = LocalizationHelper.LocalizeAndCapitalizeAll("RENNETOR");
            ok_Btn.Text = LocalizationHelper.LocalizeAndCapitalizeAll("Ok");
            informationLabel.Text = LocalizationHelper.Localize("It_is_only_possible_to_merge_selections_that_contain_entities_of_the_same_type");
        }

        private void InformationDialog_Load(object sender, EventArgs e)
        {
            Bitmap img = null;

            using (Stream rennetorPngStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Rennetor.CadInterface.Images.rennetor_small.png"))
            {
                // If the embedded resource is absent, the form keeps its default icon.
                if (rennetorPngStream != null)
                {
                    img = new Bitmap(rennetorPngStream);
                    Icon icon = Icon.FromHandle(img.GetHicon());
                    Icon = icon;
                }
            }

            // The bitmap is released once the icon has been built from its handle.
            if (img != null)
            { 
                img.Dispose();
                img = null;
            }
        }

        private void ok_btn_click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
